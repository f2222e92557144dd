/*
 * Runs a menu-update routine on an emulated CPU whose registers and flags live in the
 * RecompContext, charging instruction timing to Scheduler.Cycles as it goes. It saves R4, R5 and
 * the return register on the emulated stack, reserves a one-word slot holding 4, and calls
 * sub_8012FD8 twice on fields at offsets 84 and 164 from a word loaded via R4. If the second
 * call's low byte is zero, sub_8013114 gets that field plus the slot's address and may overwrite
 * the slot. The slot value, and for value 1 a second loaded word, then pick the code returned in
 * R0, sometimes after calling DeleteMailAtIndex or sub_80122A8. Finally the frame is popped and
 * control returns or jumps to the popped address.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes all inputs and outputs through ctx: R13 is the stack pointer, R14 the return
        /// address, R0 the result; R4 and R5 are restored from the stack before returning.
        /// </summary>
        public static void UpdateLoadScreenMenu(RecompContext ctx)
        {
            // Low bit cleared so the popped return target can be compared against it at the end; a
            // matching target means an ordinary return.
            uint savedLr = ctx.R14 & ~1u;

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 4, 3, 2, 1);
            // Pending scheduler events are serviced once at entry, before any guest memory is
            // touched.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            uint t1 = ctx.R13;
            uint ptr1 = t1 - 12u;
            // Pushes R4, R5 and R14 in ascending address order; the pop at the end reads them back
            // at the same offsets.
            Write32(ptr1, ctx.R4);
            Write32(ptr1 + 4u, ctx.R5);
            Write32(ptr1 + 8u, ctx.R14);
            // Three consecutive words cost less than three separate accesses, so the saving is
            // subtracted from the charged cycles.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr1, 3);
            ctx.R13 = t1 - 12u;

            // Reserves a one-word local slot at the new stack top; its address is later passed to
            // sub_8013114 in R1.
            ctx.R13 = ctx.R13 - 4u;
            // Default result, kept whenever no branch below overwrites R5.
            ctx.R5 = 65500u;
            ctx.R0 = 4u;
            // The slot starts at 4, so if sub_8013114 is not called, the later compare against 3
            // leaves R5 at 65500.
            Write32(ctx.R13, ctx.R0);
            // R4 stays fixed across the calls, so later loads reuse it as a base.
            ctx.R4 = 33796980u;
            ctx.R0 = Word(ctx.R4, 4158257113u);
            {
                // Adds 84 and sets N, Z, C, V as an ARM add would; C is the unsigned carry-out,
                // e.g. 0xFFFFFFF0 + 84 wraps to 0x44 and sets C.
                uint o = ctx.R0; uint c = 84u; uint r = o + c; ctx.N = (int)r < 0; ctx.Z = r == 0u; ctx.C = r < o;
                ctx.V = ((int)((o ^ r) & (c ^ r)) < 0); ctx.R0 = r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address handed to the callee; it equals the resume address checked below plus
            // one.
            ctx.R14 = 0x08039431u;

            Funcs.sub_8012FD8(ctx);
            // While an unwind is in progress, execution continues here only if the unwinder
            // accepts this resume point; otherwise the method exits at once and the rest is
            // skipped.
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08039430u)) return; }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R4, 4158257113u);
            {
                uint o = ctx.R0; uint c = 164u; uint r = o + c; ctx.N = (int)r < 0; ctx.Z = r == 0u; ctx.C = r < o;
                ctx.V = ((int)((o ^ r) & (c ^ r)) < 0); ctx.R0 = r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08039439u;

            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08039438u)) return; }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left 24 keeps only the low byte of the call's result; e.g. 0x100 becomes 0
            // and sets Z, so sub_8013114 runs.
            ctx.R0 = ctx.R0 << 24;
            {
                uint sh = ctx.R0;
                ctx.Z = sh == 0u;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R4, 1181304425u);
                {
                    uint o = ctx.R0; uint c = 164u; uint r = o + c; ctx.N = (int)r < 0; ctx.Z = r == 0u; ctx.C = r < o;
                    ctx.V = ((int)((o ^ r) & (c ^ r)) < 0); ctx.R0 = r;
                }
                // R1 points at the local slot, letting sub_8013114 store a value that is read back
                // below.
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08039449u;

                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08039448u)) return; }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Loads the slot, either still 4 or whatever sub_8013114 wrote there.
            ctx.R0 = Word(ctx.R13, 3626293284u);
            {
                uint o = ctx.R0; uint c = 3u; uint r = o - c; ctx.Z = r == 0u; ctx.C = o >= c;
            }
            // Unsigned greater-than 3: such values keep R5 at 65500; e.g. 5 - 3 = 2 with C set and
            // Z clear.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Only C is needed here; since the value is at most 3, C set means it is 2 or
                    // 3, which sets R5 to 1.
                    uint o = ctx.R0; uint c = 2u; ctx.C = o >= c;
                }
                if (ctx.C)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R5 = 1u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Reached with 0 or 1; Z means exactly 1, the only value that goes on to
                        // the second load.
                        uint o = ctx.R0; uint r = o - 1u; ctx.Z = r == 0u;
                    }
                    // Value 0 keeps the default 65500.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        ctx.R0 = Word(ctx.R4, 671557639u);
                        // Dereferences the word read through R4; the value found selects among 6,
                        // 7, 8 and 9.
                        ctx.R0 = Word(ctx.R0, 3490304009u);
                        {
                            uint o = ctx.R0; uint c = 7u; uint r = o - c; ctx.Z = r == 0u;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Equal to 7 returns 2.
                            ctx.R5 = 2u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint o = ctx.R0; uint c = 7u; uint r = o - c; ctx.Z = r == 0u; ctx.C = o >= c;
                            }
                            // Above 7 goes on to test 8 and 9; below 7 tests only 6.
                            if (ctx.C && !ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint o = ctx.R0; uint c = 8u; uint r = o - c; ctx.Z = r == 0u;
                                }
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // Equal to 8 returns 9.
                                    ctx.R5 = 9u;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    {
                                        uint o = ctx.R0; uint c = 9u; uint r = o - c; ctx.N = (int)r < 0; ctx.Z = r == 0u; ctx.C = o >= c;
                                        ctx.V = ((int)((o ^ c) & (o ^ r)) < 0);
                                    }
                                    // Only Z decides; any value above 9 keeps 65500.
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x08039497u;

                                        Funcs.sub_80122A8(ctx);
                                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08039496u)) return; }

                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        // Set after the call, so the result is 46 whatever
                                        // sub_80122A8 left in R5.
                                        ctx.R5 = 46u;
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint o = ctx.R0; uint c = 6u; uint r = o - c; ctx.Z = r == 0u; ctx.C = o >= c;
                                    ctx.V = ((int)((o ^ c) & (o ^ r)) < 0);
                                }
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    {
                                        // R0 = 0 is the argument passed to DeleteMailAtIndex.
                                        uint o = 0u; ctx.N = (int)o < 0; ctx.Z = o == 0u; ctx.R0 = o;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x0803948Bu;

                                    Funcs.DeleteMailAtIndex(ctx);
                                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0803948Au)) return; }

                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // After the deletion the result is 4; any other value below 7
                                    // skips this and keeps 65500.
                                    ctx.R5 = 4u;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                        }
                    }
                }
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            {
                // Moves R5 into R0 as the result, setting flags as an add of zero does: Z only for
                // 0, C and V always clear.
                uint o = ctx.R5; uint c = 0u; uint r = o + c; ctx.N = (int)r < 0; ctx.Z = r == 0u; ctx.C = r < o;
                ctx.V = ((int)((o ^ r) & (c ^ r)) < 0); ctx.R0 = r;
            }
            // Drops the local slot before restoring R4 and R5.
            ctx.R13 = ctx.R13 + 4u;
            uint t2 = ctx.R13;
            uint ptr2 = t2;
            ctx.R4 = Read32(ptr2, 1191724808u);
            ctx.R5 = Read32(ptr2 + 4u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr2, 2);
            ctx.R13 = t2 + 8u;
            uint t3 = ctx.R13;
            uint ptr3 = t3;

            // The saved R14 is popped into R1 rather than straight into the program counter, so
            // the return is handled as a jump below.
            ctx.R1 = Read32(ptr3, 0u);
            ctx.R13 = t3 + 4u;
            uint target = ctx.R1;
            // Bit 0 of the target is passed to JumpCycles along with the target itself.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != savedLr)
            {
                // A target other than the caller's address that falls inside this routine's own
                // address range cannot be followed from here and raises an error.
                if ((target & ~1u) >= 0x0803941Eu && (target & ~1u) < 0x080394A2u)
                {
                    throw Recomp.JumpError("UpdateLoadScreenMenu", 0x080394A0u, target);
                }
                else
                {
                    // Any other target is dispatched through the indirect jump handler instead of
                    // returning normally.
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
