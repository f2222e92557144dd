/*
 * Manages a table of 32 slots of 208 bytes each, based at the pointer stored at 0x203B0CC, with a
 * running counter at offset 0x1A00 just past the last slot. sub_800E208 claims the first slot
 * whose word at offset 4 is -1. It opens a resource through OpenEffectFile, stamps the slot with
 * an ID taken from sub_800E2F0, and copies 40 bytes of the caller's record into the slot.
 * sub_800E2C0 maps such an ID back to its slot index, and sub_800E2B8 follows one pointer from its
 * argument. Each routine charges emulated cycles, lets the scheduler run pending events once
 * Cycles reaches NextEvent, and returns through the saved link register, dispatching any other
 * target indirectly.
 */
using LibRecomp;

using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

#pragma warning disable IDE1006 // Naming Styles
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes a value in R0, kept in word 0 of the claimed slot, and a record pointer in R1.
        /// Returns the new slot's ID in R0, or -1 (0xFFFFFFFF) when the record's first word is
        /// zero, no slot is free, a mode check fails or OpenEffectFile returns 0.
        /// </summary>
        public static void sub_800E208(RecompContext ctx)
        {
            // ra is the caller's return address with the Thumb bit cleared; the epilogue compares
            // the popped target against it to decide whether a plain return suffices.
            var ra = ctx.R14 & ~1u;
            Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Pushes R4-R7 and LR as a 20-byte frame; the sequential saving is deducted because
            // the five stores form one burst.
            ctx.R13 -= 20;
            Write32(ctx.R13 + 0, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R6);
            Write32(ctx.R13 + 12, ctx.R7);
            Write32(ctx.R13 + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // R7 and R6 keep both arguments across the calls below, since every callee may
            // overwrite R0-R3.
            ctx.R7 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R0 = 33796300; // (0x203B0CC)
            // R4 starts at the slot table base and walks it in 208-byte steps.
            ctx.R4 = Word(ctx.R0, 671098880);
            // A zero first word in the record skips the search and goes straight to the -1 return.
            ctx.R0 = Word(ctx.R6, 3506819333);
            ctx.Z = ctx.R0 == 0;
            var failed = ctx.Z;
            if (!failed)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 0; // (0x0)
                while (true)
                {
                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    // A word of -1 at offset 4 marks a free slot; any other value is the ID of an
                    // occupied one.
                    ctx.R5 = Word(ctx.R4 + 4, 1111507520);
                    ctx.R0 = 1; // (0x1)
                    ctx.R0 = 0u - ctx.R0;
                    ctx.Z = ctx.R5 == ctx.R0;
                    if (!ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        ctx.C = false;
                        ctx.V = false;
                        // MemoryClear8 gets the slot address in R0 and the slot size, 208, in R1.
                        ctx.R1 = 208; // (0xd0)
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 holds the odd Thumb return address; if the scheduler is unwinding
                        // and cannot resume at that address with the Thumb bit cleared, this
                        // routine returns at once.
                        ctx.R14 = 134275641;
                        Funcs.MemoryClear8(ctx);
                        if (IsUnwinding && !TryResumeAt(134275640)) return;

                        Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // sub_800ECA4 receives the record's first word; its result points at a
                        // type code and a second word that later goes to OpenEffectFile.
                        ctx.R0 = Word(ctx.R6, 4248042803);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134275647;
                        Funcs.sub_800ECA4(ctx);
                        if (IsUnwinding && !TryResumeAt(134275646)) return;

                        Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = ctx.R0;
                        ctx.R2 = Word(ctx.R1, 3506884870);
                        // Type 2 needs the word at table base + 0x1A04 to equal 1, and type 1
                        // (tested next) needs it to be 0; a mismatch leaves through the -1 return.
                        ctx.Z = ctx.R2 == 2;
                        if (!ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                            ctx.R0 = 33796300; // (0x203B0CC)
                            ctx.R0 = Word(ctx.R0, 415242432);
                            // 6660 is 0x1A04, four bytes past the counter at 0x1A00 that follows
                            // the 32 slots.
                            ctx.R3 = 6660; // (0x1a04)
                            ctx.R0 = ctx.R0 + ctx.R3;
                            ctx.R0 = Word(ctx.R0, 3521237473);
                            ctx.Z = ctx.R0 == 1;
                            if (!ctx.Z)
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                failed = true;
                                break;
                            }
                        }

                        // Reached when the type is not 2 or after a passing type-2 check; R2 still
                        // holds the type, so a type of 2 simply fails the type-1 test.
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R2 == 1;
                        if (!ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                            ctx.R0 = 33796300; // (0x203B0CC)
                            ctx.R0 = Word(ctx.R0, 415242432);
                            ctx.R3 = 6660; // (0x1a04)
                            ctx.R0 = ctx.R0 + ctx.R3;
                            ctx.R0 = Word(ctx.R0, 3520647640);
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z)
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                failed = true;
                                break;
                            }
                        }

                        Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // OpenEffectFile receives the type in R0 and the second word of
                        // sub_800ECA4's record in R1.
                        ctx.R1 = Word(ctx.R1 + 4, 4026593280);
                        ctx.R0 = ctx.R2;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = false;
                        ctx.V = false;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134275695;
                        Funcs.OpenEffectFile(ctx);
                        if (IsUnwinding && !TryResumeAt(134275694)) return;

                        Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        ctx.R1 = ctx.R4;
                        // The result of OpenEffectFile is stored at slot offset 184 (0xB8) before
                        // it is tested, so a zero result is written there too before the failure
                        // exit.
                        ctx.R1 = ctx.R1 + 184; // (0xb8)
                        Write32(ctx.R1, ctx.R0);
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            failed = true;
                            break;
                        }

                        Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                        // Word 0 of the slot takes the first argument.
                        Write32(ctx.R4, ctx.R7);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134275711;
                        // sub_800E2F0 returns the counter value from before its increment, which
                        // becomes the slot's ID at offset 4. For example, a counter of 5 gives ID
                        // 5 and leaves 6 for the next claim.
                        Funcs.sub_800E2F0(ctx);
                        if (IsUnwinding && !TryResumeAt(134275710)) return;

                        Cycles += 4 + CPUTiming.ROMFetch(4, 1, 2, 7, 1);
                        Write32(ctx.R4 + 4, ctx.R0);
                        ctx.R1 = ctx.R4;
                        ctx.R1 = ctx.R1 + 12; // (0xc)
                        // Copies ten words (40 bytes) from the caller's record into slot offsets
                        // 12 to 51. Three three-word load/store bursts each advance both pointers
                        // by 12, then one last word moves from record offset 36 to slot offset 48.
                        ctx.R0 = ctx.R6;
                        {
                            var addr = ctx.R0;
                            ctx.R2 = Read32(addr, 3358378028);
                            ctx.R3 = Read32(addr + 4, 3358378028);
                            ctx.R5 = Read32(addr + 8, 3358378028);
                            Cycles -= CPUTiming.SequentialSaving(addr, 3);
                            ctx.R0 = addr + 12;
                        }
                        {
                            var addr = ctx.R1;
                            Write32(addr, ctx.R2);
                            Write32(addr + 4, ctx.R3);
                            Write32(addr + 8, ctx.R5);
                            Cycles -= CPUTiming.SequentialSaving(addr, 3);
                            ctx.R1 = addr + 12;
                        }
                        {
                            var addr = ctx.R0;
                            ctx.R2 = Read32(addr, 3358378028);
                            ctx.R3 = Read32(addr + 4, 3358378028);
                            ctx.R5 = Read32(addr + 8, 3358378028);
                            Cycles -= CPUTiming.SequentialSaving(addr, 3);
                            ctx.R0 = addr + 12;
                        }
                        {
                            var addr = ctx.R1;
                            Write32(addr, ctx.R2);
                            Write32(addr + 4, ctx.R3);
                            Write32(addr + 8, ctx.R5);
                            Cycles -= CPUTiming.SequentialSaving(addr, 3);
                            ctx.R1 = addr + 12;
                        }
                        {
                            var addr = ctx.R0;
                            ctx.R2 = Read32(addr, 1744857088);
                            ctx.R3 = Read32(addr + 4, 1744857088);
                            ctx.R5 = Read32(addr + 8, 1744857088);
                            Cycles -= CPUTiming.SequentialSaving(addr, 3);
                            ctx.R0 = addr + 12;
                        }
                        {
                            var addr = ctx.R1;
                            Write32(addr, ctx.R2);
                            Write32(addr + 4, ctx.R3);
                            Write32(addr + 8, ctx.R5);
                            Cycles -= CPUTiming.SequentialSaving(addr, 3);
                            ctx.R1 = addr + 12;
                        }
                        ctx.R0 = Word(ctx.R0, 471866400);
                        Write32(ctx.R1, ctx.R0);
                        // sub_800E0B4 receives the filled slot in R0.
                        ctx.R0 = ctx.R4;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = false;
                        ctx.V = false;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134275741;
                        Funcs.sub_800E0B4(ctx);
                        if (IsUnwinding && !TryResumeAt(134275740)) return;

                        Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                        // Returns the slot's ID, reloaded from offset 4 after sub_800E0B4 has run.
                        ctx.R0 = Word(ctx.R4 + 4, 2966204620);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }

                    // Advances to the next slot. The signed exit fires once the index exceeds 31,
                    // so indexes 0 to 31 (32 slots) are tested. On that path failed stays false,
                    // but R0 still holds -1 from the free-slot test, so the caller gets -1 anyway.
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = ctx.R1 + 1;
                    ctx.R4 = ctx.R4 + 208; // (0xd0)
                    var index = ctx.R1;
                    var limit = 31u; // (0x1f)
                    var difference = index - limit;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0;
                    ctx.C = index >= limit;
                    ctx.V = (int)((index ^ limit) & (index ^ difference)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // Each failure path loads -1 into R0 and sets the flags as a NEG of 1 would: N set, Z
            // clear, C clear, V clear.
            if (failed)
            {
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = 1; // (0x1)
                var operand = ctx.R0;
                var result = 0u - operand;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = 0u >= operand;
                ctx.V = (int)((0u ^ operand) & (0u ^ result)) < 0;
                ctx.R0 = result;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Pops R4-R7, then pops the saved LR into R1 as the return target; a target equal to
            // ra returns normally.
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var frame = ctx.R13;
            ctx.R4 = Read32(frame, 1191724808);
            ctx.R5 = Read32(frame + 4, 1191724808);
            ctx.R6 = Read32(frame + 8, 1191724808);
            ctx.R7 = Read32(frame + 12, 1191724808);
            Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = frame + 16;
            ctx.R1 = Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            var target = ctx.R1;
            Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            // A different target inside this routine's own code range raises JumpError; any other
            // target is dispatched through IndirectJump.
            if ((target & ~1u) != ra)
            {
                if ((target & ~1u) - 134275594u < 172u)
                    throw JumpError("sub_800E208", 134275764, target);
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Returns in R0 the word at offset 8 of the object whose address is at offset 4 of the
        /// object R0 points to. It builds no stack frame and returns straight through R14.
        /// </summary>
        public static void sub_800E2B8(RecompContext ctx)
        {
            var ra = ctx.R14 & ~1u;
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R0 = Word(ctx.R0 + 4, 1198540656);
            ctx.R0 = Word(ctx.R0 + 8, 0);
            var target = ctx.R14;
            Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != ra)
            {
                if ((target & ~1u) - 134275770u < 4u)
                    throw JumpError("sub_800E2B8", 134275772, target);
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Looks up the ID in R0 among the 32 slots and returns its index 0-31, or -1. An input of
        /// -1 is rejected first, because free slots carry that value at offset 4 and would
        /// otherwise match.
        /// </summary>
        public static void sub_800E2C0(RecompContext ctx)
        {
            var ra = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            ctx.R3 = ctx.R0;
            ctx.R0 = 1; // (0x1)
            ctx.R0 = 0u - ctx.R0;
            ctx.Z = ctx.R3 == ctx.R0;
            var found = false;
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                ctx.R0 = 33796300; // (0x203B0CC)
                ctx.R1 = Word(ctx.R0, 1749575752);
                ctx.R2 = 0; // (0x0)
                while (true)
                {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    // Compares the slot's ID at offset 4 with the wanted ID; for example, a match
                    // in the third slot, at base + 416, returns 2.
                    ctx.R0 = Word(ctx.R1 + 4, 3506688259);
                    ctx.Z = ctx.R0 == ctx.R3;
                    if (!ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = ctx.R2;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = false;
                        ctx.V = false;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        found = true;
                        break;
                    }

                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 = ctx.R2 + 1;
                    ctx.R1 = ctx.R1 + 208; // (0xd0)
                    // Same signed exit as the allocation loop, so indexes 0 to 31 are scanned.
                    var index = ctx.R2;
                    var limit = 31u; // (0x1f)
                    var difference = index - limit;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0;
                    ctx.V = (int)((index ^ limit) & (index ^ difference)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // Both a -1 input and an exhausted scan end here with R0 = 0xFFFFFFFF.
            if (!found)
            {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1; // (0x1)
                var operand = ctx.R0;
                var result = 0u - operand;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = 0u >= operand;
                ctx.V = (int)((0u ^ operand) & (0u ^ result)) < 0;
                ctx.R0 = result;
            }

            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R1 = Read32(ctx.R13, 1208240132);
            ctx.R13 = ctx.R13 + 4;
            var target = ctx.R1;
            Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != ra)
            {
                if ((target & ~1u) - 134275778u < 46u)
                    throw JumpError("sub_800E2C0", 134275822, target);
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Returns in R0 the counter at table base + 0x1A00 and writes back the counter plus one,
        /// with flags set as an ADDS would; a counter of 0xFFFFFFFF wraps to 0 with C set.
        /// </summary>
        public static void sub_800E2F0(RecompContext ctx)
        {
            var ra = ctx.R14 & ~1u;
            Cycles += 3 + CPUTiming.ROMFetch(3, 2, 3, 1, 2);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R0 = 33796300; // (0x203B0CC)
            ctx.R1 = Word(ctx.R0, 20971840);
            ctx.R0 = 208; // (0xd0)
            // 208 << 5 is 6656 (0x1A00), which is 32 slots times 208 bytes, so the counter sits
            // directly after the last slot.
            ctx.R0 = ctx.R0 << 5;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = Word(ctx.R1, 1611292682);
            var counter = ctx.R0;
            var next = counter + 1;
            ctx.N = (int)next < 0;
            ctx.Z = next == 0;
            ctx.C = next < counter;
            // Signed overflow happens only when adding 1 carries into the sign bit; for example,
            // 0x7FFFFFFF becomes 0x80000000 and sets V.
            ctx.V = (int)((counter ^ next) & (1u ^ next)) < 0;
            ctx.R2 = next;
            Write32(ctx.R1, ctx.R2);
            var target = ctx.R14;
            Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != ra)
            {
                if ((target & ~1u) - 134275826u < 22u)
                    throw JumpError("sub_800E2F0", 134275840, target);
                IndirectJump(ctx, target);
            }
        }

    }
}
#pragma warning restore IDE1006 // Naming Styles
