/*
 * Thumb routines manage a menu structure reached through the pointer stored at 0x203B238, charging
 * Cycles for each step and running scheduler events once Cycles reaches NextEvent. The structure's
 * first word is a state number. SetIQSkillMenuState writes it, sub_801BFCC rebuilds the four
 * 24-byte records at offset 196 according to it, and sub_801BF48 dispatches on it to one of three
 * handlers. CleanIQSkillMenu frees the structure and zeroes the pointer. Each call sets R14 to an
 * odd return address, and each method returns by popping its saved return address and checking it
 * against its entry R14.
 */
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Dispatches on the state word and leaves a code in R0. The code is 3 for the table entry
        /// 0x801BF7C and 0 for every other handled path, including any state above 4.
        /// </summary>
        public static void sub_801BF48(RecompContext ctx)
        {
            unchecked
            {
                // Bit 0 is stripped so the popped return address can later be compared without the
                // Thumb bit.
                uint retaddr = ctx.R14 & ~1u;
                Cycles += 3 + ROMFetch(2, 2, 1, 3, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R13 -= 4;
                // R14 is saved on the emulated stack because the handler calls below overwrite it;
                // it is popped back into R1 at the end.
                Write32(ctx.R13, ctx.R14);
                ctx.R0 = 0x203B238u;
                // There are two loads: first the structure pointer held at 0x203B238, then the
                // state word stored at the start of that structure.
                ctx.R0 = Word(ctx.R0, 0x28042804u);
                ctx.R0 = Word(ctx.R0, 0xD81DD81Du);
                {
                    uint v = ctx.R0;
                    uint lhs = v;
                    // This is an unsigned compare against 4. C set with Z clear means the state is
                    // above 4, e.g. 5, or 0xFFFFFFFF from a negative value.
                    uint rhs = (uint)(4 & 0xFF);
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = ((lhs ^ rhs) & (lhs ^ result)) >= 0x80000000u;
                }
                // An out-of-range state skips the table and falls through to L_0x801BF90, which
                // returns 0.
                if (ctx.C && !ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                    // The table index is the state times 4 bytes, added to the base 0x801BF68. For
                    // example, state 2 reads the entry at 0x801BF70, and states 0 to 4 give five
                    // entries.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 0x801BF68u;
                    {
                        uint lhs = ctx.R0;
                        uint rhs = ctx.R1;
                        uint result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000u;
                        ctx.R0 = result;
                    }
                    // The loaded word is a code address. The switch matches it, with bit 0
                    // ignored, against four known targets, so several table entries may share one
                    // target.
                    ctx.R0 = Word(ctx.R0, 0u);
                    uint tmp = ctx.R0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    switch (tmp & ~1u)
                    {
                        case 0x801BF7Cu:
                        {
                            goto L_0x801BF7C;
                        }
                        case 0x801BF80u:
                        {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // The odd value marks a Thumb return. After the handler, an unwind in
                            // progress that cannot resume at 0x801BF84 ends this method at once.
                            ctx.R14 = 0x801BF85u;
                            Funcs.HandleIQSkillMenuMain(ctx);
                            if (IsUnwinding && !TryResumeAt(0x801BF84u)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L_0x801BF90;
                        }
                        case 0x801BF86u:
                        {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x801BF8Bu;
                            Funcs.HandleIQSkillMenuAction(ctx);
                            if (IsUnwinding && !TryResumeAt(0x801BF8Au)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L_0x801BF90;
                        }
                        case 0x801BF8Cu:
                        {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x801BF91u;
                            Funcs.HandleIQSkillMenuInfo(ctx);
                            if (IsUnwinding && !TryResumeAt(0x801BF90u)) return;
                            goto L_0x801BF90;
                        }
                    }
                    // Reached only when the table holds an address other than the four handled
                    // targets.
                    throw SwitchError("sub_801BF48", 0x801BF5Cu, tmp);
                L_0x801BF7C:
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // This entry runs no handler and returns 3 instead of 0. N and Z are set as a
                    // flag-setting move would set them.
                    uint t_7 = 3u;
                    ctx.N = (int)(t_7) < 0;
                    ctx.Z = t_7 == 0;
                    ctx.R0 = t_7;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_0x801BF92;
                }
            L_0x801BF90:
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                // This is the shared exit for every handler path and for states above 4, leaving
                // R0 = 0.
                uint t_10 = 0u;
                ctx.N = (int)(t_10) < 0;
                ctx.Z = t_10 == 0;
                ctx.R0 = t_10;
            L_0x801BF92:
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                ctx.R1 = Read32(ctx.R13, 0u);
                ctx.R13 += 4;
                // The popped value, not R14, decides where control goes; in an ordinary return it
                // equals retaddr.
                uint target = ctx.R1;
                Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != retaddr)
                {
                    // A mismatched target inside this routine's own code range raises JumpError;
                    // any other mismatched target passes to IndirectJump.
                    if ((target & ~1u) is >= 0x801BF4Au and < 0x801BF96u)
                    {
                        throw JumpError("sub_801BF48", 0x801BF94u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }
        
        /// <summary>
        /// Frees the structure and sets the pointer at 0x203B238 to 0. When the pointer is already
        /// 0 nothing is freed, so a repeated call only returns.
        /// </summary>
        public static void CleanIQSkillMenu(RecompContext ctx)
        {
            unchecked
            {
                uint retaddr = ctx.R14 & ~1u;
                Cycles += 2 + ROMFetch(2, 2, 1, 2, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R13 -= 8;
                Write32(ctx.R13, ctx.R4);
                Write32(ctx.R13 + 4, ctx.R14);
                Cycles -= SequentialSaving(ctx.R13, 2);
                ctx.R4 = 0x203B238u;
                // R0 is both the pointer being tested and the argument MemoryFree receives.
                ctx.R0 = Word(ctx.R4, 0xD003D003u);
                {
                    uint v = ctx.R0;
                    uint lhs = v;
                    uint rhs = (uint)(0 & 0xFF);
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = ((lhs ^ rhs) & (lhs ^ result)) >= 0x80000000u;
                }
                // A nonzero pointer is freed first, then the global is cleared so later readers of
                // 0x203B238 find 0.
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801BFA7u;
                    Funcs.MemoryFree(ctx);
                    if (IsUnwinding && !TryResumeAt(0x801BFA6u)) return;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    uint t_7 = 0u;
                    ctx.N = (int)(t_7) < 0;
                    ctx.Z = t_7 == 0;
                    ctx.R0 = t_7;
                    // This write relies on R4 still holding 0x203B238 after MemoryFree, as the ARM
                    // calling convention preserves R4 across calls.
                    Write32(ctx.R4, ctx.R0);
                }
                else
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                // The caller's R4 is restored, then the return address is popped into R0, so R0
                // carries no result back.
                ctx.R4 = Read32(ctx.R13, 0x47004700u);
                ctx.R13 += 4;
                ctx.R0 = Read32(ctx.R13, 0xB238B238u);
                ctx.R13 += 4;
                uint target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != retaddr)
                {
                    if ((target & ~1u) is >= 0x801BF9Au and < 0x801BFB4u)
                    {
                        throw JumpError("CleanIQSkillMenu", 0x801BFAEu, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Takes the new state number in R0 and stores it as the structure's first word, then calls
        /// sub_801BFCC and HandleIQSkillMenuState. The write must come first because sub_801BFCC
        /// branches on that word.
        /// </summary>
        public static void SetIQSkillMenuState(RecompContext ctx)
        {
            unchecked
            {
                uint retaddr = ctx.R14 & ~1u;
                Cycles += 2 + ROMFetch(1, 2, 2, 3, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R13 -= 4;
                Write32(ctx.R13, ctx.R14);
                ctx.R1 = 0x203B238u;
                // Precondition: the pointer at 0x203B238 must already refer to the structure,
                // since it is not tested before the write below.
                ctx.R1 = Word(ctx.R1, 0xF000F000u);
                Write32(ctx.R1, ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801BFC1u;
                Funcs.sub_801BFCC(ctx);
                if (IsUnwinding && !TryResumeAt(0x801BFC0u)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801BFC5u;
                Funcs.HandleIQSkillMenuState(ctx);
                if (IsUnwinding && !TryResumeAt(0x801BFC4u)) return;
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                ctx.R0 = Read32(ctx.R13, 0xB238B238u);
                ctx.R13 += 4;
                uint target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != retaddr)
                {
                    if ((target & ~1u) is >= 0x801BFB6u and < 0x801BFCCu)
                    {
                        throw JumpError("SetIQSkillMenuState", 0x801BFC6u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }
        
        /// <summary>
        /// Refreshes the block at offset 196 from the constant data at 0x80DBD98 and 0x80DBDB0,
        /// choosing the fill by state. Both branches then call ResetUnusedInputStruct and pass the
        /// same block to ShowWindows.
        /// </summary>
        public static void sub_801BFCC(RecompContext ctx)
        {
            unchecked
            {
                uint retaddr = ctx.R14 & ~1u;
                Cycles += 2 + ROMFetch(3, 2, 1, 2, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R13 -= 20;
                Write32(ctx.R13, ctx.R4);
                Write32(ctx.R13 + 4, ctx.R5);
                Write32(ctx.R13 + 8, ctx.R6);
                Write32(ctx.R13 + 12, ctx.R7);
                Write32(ctx.R13 + 16, ctx.R14);
                Cycles -= SequentialSaving(ctx.R13, 5);
                ctx.R4 = 0x203B238u;
                // R0 becomes the structure pointer plus 196. This block is what
                // RestoreSavedWindows receives here and ShowWindows receives at the end.
                ctx.R0 = Word(ctx.R4, 0xF7EAF7EAu);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 196u;
                    uint result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000u;
                    ctx.R0 = result;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801BFD9u;
                Funcs.RestoreSavedWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x801BFD8u)) return;
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                ctx.R1 = Word(ctx.R4, 0x28022802u);
                // The state word is read again, and only state 2 takes the first branch.
                ctx.R0 = Word(ctx.R1, 0xD10BD10Bu);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 2u;
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                }
                if (ctx.Z)
                {
                    // In state 2 only the record at offset 244 (196 + 2 × 24) is replaced, with
                    // the 24 bytes at 0x80DBDB0. Those bytes lie directly after the 24-byte block
                    // at 0x80DBD98, and the other three records are left as they are.
                    Cycles += 3 + ROMFetch(2, 1, 1, 4, 1);
                    {
                        uint lhs = ctx.R1;
                        uint rhs = 244u;
                        uint result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000u;
                        ctx.R1 = result;
                    }
                    ctx.R0 = 0x80DBDB0u;
                    // The copy runs as two groups of three words, with both pointers advancing 12
                    // bytes per group, 24 bytes in all. R4 is used as scratch here and gets its
                    // caller value back from the stack on exit.
                    uint t_19 = ctx.R0;
                    uint t_20 = t_19;
                    ctx.R2 = Read32(t_20, 0xC8E0C8E0u);
                    ctx.R3 = Read32(t_20 + 4, 0xC8E0C8E0u);
                    ctx.R4 = Read32(t_20 + 8, 0xC8E0C8E0u);
                    Cycles -= SequentialSaving(t_20, 3);
                    ctx.R0 += 12;
                    uint t_24 = ctx.R1;
                    uint t_25 = t_24;
                    Write32(t_25, ctx.R2);
                    Write32(t_25 + 4, ctx.R3);
                    Write32(t_25 + 8, ctx.R4);
                    Cycles -= SequentialSaving(t_25, 3);
                    ctx.R1 += 12;
                    uint t_26 = ctx.R0;
                    uint t_27 = t_26;
                    ctx.R5 = Read32(t_27, 0xE015E015u);
                    ctx.R6 = Read32(t_27 + 4, 0xE015E015u);
                    ctx.R7 = Read32(t_27 + 8, 0xE015E015u);
                    Cycles -= SequentialSaving(t_27, 3);
                    ctx.R0 += 12;
                    uint t_31 = ctx.R1;
                    uint t_32 = t_31;
                    Write32(t_32, ctx.R5);
                    Write32(t_32 + 4, ctx.R6);
                    Write32(t_32 + 8, ctx.R7);
                    Cycles -= SequentialSaving(t_32, 3);
                    ctx.R1 += 12;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_0x801C01A;
                }
                else
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                    // For any other state, R12 keeps 0x203B238 because R4 now holds the source
                    // address 0x80DBD98. R3 is the byte offset into the block and R2 is the
                    // countdown.
                    ctx.R12 = ctx.R4;
                    ctx.R4 = 0x80DBD98u;
                    ctx.R3 = 0u;
                    ctx.R2 = 3u;
                    // Each pass rereads the structure pointer and copies the same 24-byte source
                    // to offset 196 + R3, so all four records end up identical.
                    do
                    {
                        Cycles += 3 + ROMFetch(6, 0, 2, 3, 2);
                        // Pending scheduler events may run between passes, since the check repeats
                        // inside the loop.
                        if (Cycles >= NextEvent) HandleEvents(ctx);
                        ctx.R0 = ctx.R12;
                        ctx.R1 = Word(ctx.R0, 0x31C431C4u);
                        ctx.R1 = ctx.R1 + ctx.R3;
                        ctx.R1 = ctx.R1 + 196u;
                        ctx.R0 = ctx.R4;
                        uint t_39 = ctx.R0;
                        uint t_40 = t_39;
                        ctx.R5 = Read32(t_40, 0xC8E0C8E0u);
                        ctx.R6 = Read32(t_40 + 4, 0xC8E0C8E0u);
                        ctx.R7 = Read32(t_40 + 8, 0xC8E0C8E0u);
                        Cycles -= SequentialSaving(t_40, 3);
                        ctx.R0 += 12;
                        uint t_44 = ctx.R1;
                        uint t_45 = t_44;
                        Write32(t_45, ctx.R5);
                        Write32(t_45 + 4, ctx.R6);
                        Write32(t_45 + 8, ctx.R7);
                        Cycles -= SequentialSaving(t_45, 3);
                        ctx.R1 += 12;
                        uint t_48 = ctx.R0;
                        uint t_49 = t_48;
                        ctx.R5 = Read32(t_49, 0x33183318u);
                        ctx.R6 = Read32(t_49 + 4, 0x33183318u);
                        ctx.R7 = Read32(t_49 + 8, 0x33183318u);
                        Cycles -= SequentialSaving(t_49, 3);
                        ctx.R0 += 12;
                        uint t_53 = ctx.R1;
                        uint t_54 = t_53;
                        Write32(t_54, ctx.R5);
                        Write32(t_54 + 4, ctx.R6);
                        Write32(t_54 + 8, ctx.R7);
                        Cycles -= SequentialSaving(t_54, 3);
                        ctx.R1 += 12;
                        ctx.R3 += 24;
                        ctx.R2 -= 1;
                        {
                            uint v = ctx.R2;
                            uint lhs = v;
                            uint rhs = (uint)(0 & 0xFF);
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = ((lhs ^ rhs) & (lhs ^ result)) >= 0x80000000u;
                        }
                        // The loop stops once R2 is signed-negative. R2 runs 2, 1, 0, −1, so four
                        // passes write offsets 196, 220, 244 and 268.
                        if (ctx.N != ctx.V) break;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } while (true);
                }
            L_0x801C01A:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801C01Fu;
                // Both branches meet here, so ResetUnusedInputStruct always runs after the records
                // are written and before they are shown.
                Funcs.ResetUnusedInputStruct(ctx);
                if (IsUnwinding && !TryResumeAt(0x801C01Eu)) return;
                Cycles += 2 + ROMFetch(5, 1, 1, 1, 1);
                ctx.R0 = 0x203B238u;
                ctx.R0 = Word(ctx.R0, 0x21012101u);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 196u;
                    uint result = lhs + rhs;
                    ctx.C = result < lhs;
                    ctx.V = ((lhs ^ result) & (rhs ^ result)) >= 0x80000000u;
                    ctx.R0 = result;
                }
                // The arguments for ShowWindows are R0 = the block at offset 196, R1 = 1 and R2 =
                // 1.
                ctx.R1 = 1u;
                {
                    uint t_85 = 1u;
                    ctx.N = (int)(t_85) < 0;
                    ctx.Z = t_85 == 0;
                    ctx.R2 = t_85;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801C02Du;
                Funcs.ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x801C02Cu)) return;
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                // R4 to R7 are restored from the entry save, and the return address is then popped
                // into R0.
                ctx.R4 = Read32(ctx.R13, 0x47004700u);
                ctx.R5 = Read32(ctx.R13 + 4, 0x47004700u);
                ctx.R6 = Read32(ctx.R13 + 8, 0x47004700u);
                ctx.R7 = Read32(ctx.R13 + 12, 0x47004700u);
                Cycles -= SequentialSaving(ctx.R13, 4);
                ctx.R13 += 16;
                ctx.R0 = Read32(ctx.R13, 0u);
                ctx.R13 += 4;
                uint target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != retaddr)
                {
                    // A mismatched target inside this routine's own code range raises JumpError,
                    // and any other target goes to IndirectJump.
                    if ((target & ~1u) is >= 0x801BFCEu and < 0x801C03Cu)
                    {
                        throw JumpError("sub_801BFCC", 0x801C030u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
