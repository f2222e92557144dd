/*
 * Runs two Thumb routines against the AGBModern memory and scheduler, adding cycle costs as each
 * step runs. CountAvailableDungeons walks indices 0 through 45 and asks IsRescueDungeonAvailable
 * about each one. Each accepted index is appended as a halfword to a list reached through the word
 * stored at 0x0203B314, two per-entry byte flags are cleared and may then be set, and the number
 * of entries is returned in R0. HasZeroAvailableDungeons walks the same range with the same call
 * but stops at the first hit, returning 0 then and 1 if nothing hits. Both push their callee
 * registers on the emulated stack, pop them on exit, and return through the popped address, which
 * goes to Recomp.IndirectJump when it differs from the caller's R14. After every call out, an
 * unwind that cannot resume at the return point makes the method return at once.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void CountAvailableDungeons(RecompContext ctx)
        {
            // Clears bit 0, the Thumb state bit, of the link value so it can be compared with the
            // popped return address at exit; for example, 0x08001235 becomes 0x08001234.
            uint ReturnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 3, 2, 0, 0);
            // Services pending scheduler events once the entry cost has pushed the cycle count to
            // the next event; the loop head does the same on every pass.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint startingSP = ctx.R13;
            uint _callTargetForSaving = startingSP - 20;
            // Stores R4-R7 and R14 lowest register at lowest address, as a Thumb PUSH does, and
            // moves SP only after all five words are written.
            Memory.Write32(_callTargetForSaving, ctx.R4);
            Memory.Write32(_callTargetForSaving + 0x4, ctx.R5);
            Memory.Write32(_callTargetForSaving + 0x8, ctx.R6);
            Memory.Write32(_callTargetForSaving + 0xC, ctx.R7);
            Memory.Write32(_callTargetForSaving + 0x10, ctx.R14);
            // The timing saving for a burst of stores to consecutive addresses is subtracted after
            // the burst; each later push and pop follows the same pattern.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_callTargetForSaving, 5);
            ctx.R13 = startingSP - 20;
            // A Thumb PUSH takes only low registers and LR, so R8-R10 are copied into R5-R7 and
            // those are pushed; the epilogue undoes this through R3-R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            startingSP = ctx.R13;
            _callTargetForSaving = startingSP - 12;
            Memory.Write32(_callTargetForSaving, ctx.R5);
            Memory.Write32(_callTargetForSaving + 0x4, ctx.R6);
            Memory.Write32(_callTargetForSaving + 0x8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_callTargetForSaving, 3);
            ctx.R13 = startingSP - 12;
            // Reserves one stack word, which holds the loop index for the whole loop.
            ctx.R13 -= 4;
            ctx.R0 = 0;
            // R8 starts at 0 and becomes the returned count.
            ctx.R8 = ctx.R0;
            ctx.R1 = 0;
            Memory.Write32(ctx.R13, ctx.R1);
            uint left, right, result;
            bool markAvailable;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Reads the loop index back from its stack slot.
                ctx.R1 = Loads.Word(ctx.R13, 0x14041404);
                ctx.R0 = ctx.R1 << 16;
                ctx.R4 = (uint)((int)ctx.R0 >> 16);
                ctx.R10 = ctx.R4;
                // Adds zero only to copy R4 into R0 as the call argument; the flags set here are
                // overwritten before any branch reads them.
                left = ctx.R4;
                right = 0;
                result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // BL
                ctx.R14 = 0x0802FC16 + 1;
                Funcs.IsRescueDungeonAvailable(ctx);
                // During an unwind that cannot resume here, the method returns at once without
                // popping what it pushed.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802FC16)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the returned value; zero means
                // the index is skipped without being counted.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Index 19 is skipped even when available.
                    ctx.Z = ctx.R4 - 19 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Index 29 is skipped even when available.
                        ctx.Z = ctx.R4 - 29 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 4, 5, 3, 2);
                            // R1 becomes the list base read from the word at 0x0203B314.
                            ctx.R7 = 0x0203B314;
                            ctx.R1 = Loads.Word(ctx.R7, 0x00460046);
                            ctx.R0 = ctx.R8;
                            ctx.R6 = ctx.R0 << 1;
                            ctx.R0 = ctx.R1 + ctx.R6;
                            Memory.Write16(ctx.R0, (ushort)ctx.R4); // STRH
                            ctx.R1 = ctx.R1 + 92;
                            ctx.R1 = ctx.R1 + ctx.R8;
                            ctx.R0 = 0;
                            Memory.Write8(ctx.R1, (byte)ctx.R0); // STRB
                            // Reloads the base because R1 was advanced, then clears the byte at
                            // base+138+count.
                            ctx.R0 = Loads.Word(ctx.R7, 0x44404440);
                            ctx.R0 = ctx.R0 + 138;
                            ctx.R0 = ctx.R0 + ctx.R8;
                            ctx.R1 = 0;
                            Memory.Write8(ctx.R0, (byte)ctx.R1); // STRB
                            // Reads the byte at base+184. When it is zero, control goes straight
                            // to the count increment, leaving both flags cleared.
                            ctx.R0 = Loads.Word(ctx.R7, 0x78007800);
                            ctx.R0 = ctx.R0 + 184;
                            ctx.R0 = Memory.Read8(ctx.R0, 0xD03ED03E); // LDRB
                            uint l = ctx.R0;
                            ctx.Z = l == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // Index 13 also goes straight to the increment; its entry is kept
                                // with both flags cleared.
                                ctx.Z = ctx.R4 - 13 == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    // Again copies the index into R0 as the argument, this time
                                    // for RescueDungeonToDungeonId.
                                    left = ctx.R4;
                                    right = 0;
                                    result = left + right;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.C = result < left;
                                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                    ctx.R0 = result;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // BL
                                    ctx.R14 = 0x0802FC56 + 1;
                                    Funcs.RescueDungeonToDungeonId(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802FC56)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.R0 = ctx.R0 >> 24;
                                    ctx.R9 = ctx.R0;
                                    ctx.R5 = 0;
                                    left = ctx.R4;
                                    right = 30;
                                    result = left - right;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                    // A signed greater-than test. An index above 30 skips every
                                    // sub_8097384 check, so R5 stays 0; for example, 31-30=1 gives
                                    // N=V=0 and Z=0, so this branch is taken.
                                    if (!ctx.Z && ctx.N == ctx.V)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        // For indices 30 and below, the index itself is passed to
                                        // sub_8097384.
                                        left = ctx.R4;
                                        right = 0;
                                        result = left + right;
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0;
                                        ctx.C = result < left;
                                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                        ctx.R0 = result;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        // BL
                                        ctx.R14 = 0x0802FC68 + 1;
                                        Funcs.sub_8097384(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802FC68)) return;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R0 << 24;
                                        ctx.Z = ctx.R0 == 0;
                                        if (!ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            markAvailable = true;
                                        }
                                        else
                                        {
                                            // On a zero result, indices 6 and 10 get a second
                                            // chance, testing 19 and 29 respectively. Every other
                                            // index leaves markAvailable false.
                                            markAvailable = false;
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            left = ctx.R4;
                                            right = 6;
                                            result = left - right;
                                            ctx.Z = result == 0;
                                            ctx.C = left >= right;
                                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                            // Z clear means the index is not 6; that path goes on
                                            // to the check for 10.
                                            if (!ctx.Z)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                ctx.R0 = ctx.R10;
                                                left = ctx.R0;
                                                right = 10;
                                                result = left - right;
                                                ctx.Z = result == 0;
                                                ctx.C = left >= right;
                                                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                                if (!ctx.Z)
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                else
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                    // Passes the constant 29 to sub_8097384 in place of
                                                    // the index.
                                                    result = 29;
                                                    ctx.N = (int)result < 0;
                                                    ctx.Z = result == 0;
                                                    ctx.R0 = result;
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    // BL
                                                    ctx.R14 = 0x0802FC98 + 1;
                                                    Funcs.sub_8097384(ctx);
                                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802FC98)) return;
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                    ctx.R0 = ctx.R0 << 24;
                                                    ctx.Z = ctx.R0 == 0;
                                                    if (ctx.Z)
                                                    {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                    else
                                                    {
                                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                        ctx.R0 = Loads.Word(ctx.R7, 0x211D211D);
                                                        ctx.R0 = ctx.R0 + ctx.R6;
                                                        ctx.R1 = 0x1D;
                                                        markAvailable = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Index 6 path, which passes the constant 19 to
                                                // sub_8097384.
                                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                result = 19;
                                                ctx.N = (int)result < 0;
                                                ctx.Z = result == 0;
                                                ctx.R0 = result;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                // BL
                                                ctx.R14 = 0x0802FC78 + 1;
                                                Funcs.sub_8097384(ctx);
                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802FC78)) return;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                ctx.R0 = ctx.R0 << 24;
                                                ctx.Z = ctx.R0 == 0;
                                                if (ctx.Z)
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                else
                                                {
                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                                    ctx.R0 = Loads.Word(ctx.R7, 0x21132113);
                                                    ctx.R0 = ctx.R0 + ctx.R6;
                                                    ctx.R1 = 0x13;
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    markAvailable = true;
                                                }
                                            }
                                            // A single halfword store serves both fallbacks, using
                                            // the R0 and R1 set in whichever branch succeeded.
                                            if (markAvailable)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                                Memory.Write16(ctx.R0, (ushort)ctx.R1); // STRH
                                            }
                                        }
                                        // Either the direct check or a fallback succeeded, so the
                                        // flag value becomes 1.
                                        if (markAvailable)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R5 = 1;
                                        }
                                    }
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
                                    // R4 is free to reuse as the pointer register here, since the
                                    // loop head reloads the index from the stack.
                                    ctx.R4 = 0x0203B314;
                                    ctx.R0 = Loads.Word(ctx.R4, 0x44404440);
                                    ctx.R0 = ctx.R0 + 92;
                                    ctx.R0 = ctx.R0 + ctx.R8;
                                    // Writes R5, 0 or 1, into the byte at base+92+count.
                                    Memory.Write8(ctx.R0, (byte)ctx.R5); // STRB
                                    left = ctx.R5;
                                    right = 0;
                                    result = left - right;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.C = left >= right;
                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                    // When the flag was set, the job count is not consulted.
                                    if (!ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R9;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        // BL
                                        ctx.R14 = 0x0802FCBC + 1;
                                        Funcs.CountJobsinDungeon(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802FCBC)) return;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        left = ctx.R0;
                                        right = 0;
                                        result = left - right;
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0;
                                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                        // A signed less-or-equal test. A result of 0 or below
                                        // leaves the byte at base+138+count at 0. A result of 2
                                        // falls through and sets it to 1.
                                        if (ctx.Z || ctx.N != ctx.V)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                            ctx.R0 = Loads.Word(ctx.R4, 0x44404440);
                                            ctx.R0 = ctx.R0 + 138;
                                            ctx.R0 = ctx.R0 + ctx.R8;
                                            ctx.R1 = 0x1;
                                            // Sets the second per-entry flag to 1.
                                            Memory.Write8(ctx.R0, (byte)ctx.R1); // STRB
                                        }
                                    }
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R1 = 1;
                            ctx.R8 = ctx.R8 + ctx.R1;
                        }
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // Increments the index in its stack slot, not in a register, so the value survives
                // the calls.
                ctx.R0 = Loads.Word(ctx.R13, 0x90009000);
                ctx.R0 = ctx.R0 + 1;
                Memory.Write32(ctx.R13, ctx.R0);
                left = ctx.R0;
                right = 45;
                result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                // A signed greater-than test against 45. The index exits once it reaches 46,
                // giving 46 passes for indices 0 through 45.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                // Cost of the branch back to the loop head.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
            // The count becomes the return value, then the index slot is released.
            ctx.R0 = ctx.R8;
            ctx.R13 = ctx.R13 + 4;
            uint popBase = ctx.R13;
            ctx.R3 = Memory.Read32(popBase, 0x46A146A1);
            ctx.R4 = Memory.Read32(popBase + 0x4, 0x46A146A1);
            ctx.R5 = Memory.Read32(popBase + 0x8, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
            ctx.R13 = popBase + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            popBase = ctx.R13;
            // Pops R4-R7 from the first push.
            ctx.R4 = Memory.Read32(popBase, 0x47084708);
            ctx.R5 = Memory.Read32(popBase + 0x4, 0x47084708);
            ctx.R6 = Memory.Read32(popBase + 0x8, 0x47084708);
            ctx.R7 = Memory.Read32(popBase + 0xC, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 0x10;
            popBase = ctx.R13;
            // The return address is popped into R1 rather than the PC, so it can be checked before
            // control leaves.
            ctx.R1 = Memory.Read32(popBase, 0);
            ctx.R13 = popBase + 4;
            uint jumpTarget = ctx.R1;
            // Adds the jump cost, telling JumpCycles whether bit 0 selects Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget & 0xFFFFFFFE) != ReturnAddress)
            {
                // A target inside this routine's own span, 0x0802FBF6 up to 0x0802FCF0, throws.
                // Because the subtraction is unsigned, addresses below the start wrap to large
                // values and fail the test.
                if ((jumpTarget & 0xFFFFFFFE) - 0x0802FBF6 < 250)
                    throw Recomp.JumpError("CountAvailableDungeons", 0x0802FCE8, jumpTarget);
                // Any other mismatched target is left to Recomp.IndirectJump.
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
        /// <summary>
        /// Returns 0 in R0 as soon as one index from 0 to 45 is available, and 1 only when none is.
        /// </summary>
        public static void HasZeroAvailableDungeons(RecompContext ctx)
        {
            uint ReturnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint startingSP = ctx.R13;
            uint _callTargetForSaving = startingSP - 8;
            // Pushes R4 and R14, 8 bytes, so R4 can hold the index across the calls.
            Memory.Write32(_callTargetForSaving, ctx.R4);
            Memory.Write32(_callTargetForSaving + 0x4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_callTargetForSaving, 2);
            ctx.R13 = startingSP - 8;
            ctx.R4 = 0;
            uint left, right, result;
            // Both exits from the loop are breaks, so this flag records whether the exit came from
            // finding an available index.
            bool anyAvailable = false;
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R4 << 16;
                // Sign-extends bits 0-15 of the index into R0 as the argument. C takes bit 15, but
                // these flags are overwritten before any branch reads them.
                result = (uint)((int)ctx.R0 >> 16);
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = (ctx.R0 & 0x8000) != 0;
                ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // BL
                ctx.R14 = 0x0802FCFC + 1;
                Funcs.IsRescueDungeonAvailable(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802FCFC)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Tests only the low byte of the returned value.
                ctx.R0 = ctx.R0 << 24;
                left = ctx.R0;
                right = 0;
                result = left - right;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Sets the result to 0 and leaves the loop at the first available index.
                    result = 0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    anyAvailable = true;
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Advances the index; after 45 the loop ends, so at most 46 calls are made when
                // nothing is available.
                ctx.R4 = ctx.R4 + 1;
                left = ctx.R4;
                right = 45;
                result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Only a loop that ran out without a hit reaches this and returns 1.
            if (!anyAvailable)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                result = 1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popBase = ctx.R13;
            // Restores R4, then pops the return address into R1.
            ctx.R4 = Memory.Read32(popBase, 0x47084708);
            ctx.R13 = popBase + 4;
            popBase = ctx.R13;
            ctx.R1 = Memory.Read32(popBase, 0xB570B570);
            ctx.R13 = popBase + 4;
            uint jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget & 0xFFFFFFFE) != ReturnAddress)
            {
                // A target inside this routine's span, 0x0802FCF2 up to 0x0802FD14, throws; any
                // other mismatch goes to Recomp.IndirectJump.
                if ((jumpTarget & 0xFFFFFFFE) - 0x0802FCF2 < 34)
                    throw Recomp.JumpError("HasZeroAvailableDungeons", 0x0802FD12, jumpTarget);
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
