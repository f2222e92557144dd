/*
 * Emulates four ARM Thumb routines on the shared RecompContext registers and condition flags,
 * writing stack frames through Memory and charging the Scheduler's Cycles counter for fetches,
 * stores and jumps. Each method saves its callee-saved registers and link value below R13, runs
 * pending events once Cycles reaches NextEvent, calls helper routines with arguments in R0–R3 plus
 * stack slots, and leaves its result in R0. After each call, if Recomp is unwinding and cannot
 * resume at the given address, the method returns at once. The epilogue pops the saved link into
 * R1 and either returns to the C# caller or dispatches through Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Runs HandleDamagingMove. If that returns nonzero, it calls sub_805727C, and if that
        /// call's low byte is nonzero, it calls LowerDefensiveStat. R0 ends as 1 whenever
        /// HandleDamagingMove returned nonzero, even when the stat call was skipped, and as 0
        /// otherwise.
        /// </summary>
        public static void DamageLowerDefMoveAction(RecompContext ctx)
        {
            // Clearing bit 0 of the incoming link lets the epilogue compare it with the popped
            // value regardless of the Thumb bit.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Cycles += 1 + CPUTiming.ROMFetch(7, 2, 3, 0, 1);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            uint entrySp = ctx.R13;
            // Five words (R4–R7, then R14) are stored upward from entrySp-20 like a Thumb PUSH;
            // the epilogue reads them back from the same offsets.
            uint pushBase = (entrySp - 0x14);
            Write32(pushBase, (uint)(ctx.R4));
            Write32(pushBase + 4, (uint)(ctx.R5));
            Write32(pushBase + 8, (uint)(ctx.R6));
            Write32(pushBase + 12, (uint)(ctx.R7));
            Write32(pushBase + 16, (uint)(ctx.R14));
            Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = (entrySp - 20);
            // Eight more bytes reserve two outgoing argument words at R13 and R13+4.
            ctx.R13 = ctx.R13 - 8;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R7 = ctx.R3;
            // R13+28 equals entrySp, so this reads the first stack argument this routine received,
            // and the store below passes it on as the callee's first stack argument.
            ctx.R0 = Loads.Word(ctx.R13 + 28, 595600256);
            ctx.R6 = 0;
            ctx.R3 = 128;
            // R3 becomes 128<<1 = 256, passed as the fourth register argument.
            ctx.R3 = ctx.R3 << 1;
            Write32(ctx.R13, (uint)(ctx.R0));
            // Adding zero copies R4 into R0 while setting N and Z from it; C and V always end
            // clear, since a sum with zero cannot carry or overflow.
            uint r0 = ctx.R4;
            uint r0_2 = (uint)(0);
            uint r0_3 = r0 + r0_2;
            ctx.N = (int)r0_3 < 0;
            ctx.Z = r0_3 == 0;
            ctx.C = r0_3 < r0;
            ctx.V = (int)(((r0 ^ r0_3) & (r0_2 ^ r0_3)) & 0x80000000) != 0;
            ctx.R0 = r0_3;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The odd link value is one above the address later given to TryResumeAt, so bit 0
            // marks a Thumb return point.
            ctx.R14 = 134581427;
            HandleDamagingMove(ctx);
            // On a failed resume the method returns without its epilogue, so R13 stays lowered and
            // R4–R7 are not restored.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581426)) return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r0_4 = (uint)(ctx.R0);
            ctx.Z = r0_4 == 0;
            // A zero result from HandleDamagingMove skips both further calls and leaves R6 at 0.
            if (ctx.Z)
            {
                // skip_lower_def
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else
            {
                Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                // R6 is set to 1 before the secondary check, so the final result is 1 even if
                // sub_805727C later yields zero.
                ctx.R6 = 1;
                ctx.R0 = 135220672;
                ctx.R1 = 0;
                // R2 receives a sign-extended halfword from a fixed address, while R0 and R1 carry
                // the caller's first two arguments, kept in R4 and R5.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 472456233);
                ctx.R0 = ctx.R4;
                uint r1 = ctx.R5;
                uint r1_2 = (uint)(0);
                uint r1_3 = r1 + r1_2;
                ctx.N = (int)r1_3 < 0;
                ctx.Z = r1_3 == 0;
                ctx.C = r1_3 < r1;
                ctx.V = (int)(((r1 ^ r1_3) & (r1_2 ^ r1_3)) & 0x80000000) != 0;
                ctx.R1 = r1_3;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134581447;
                sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581446)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte for the zero test; a result of
                // 0x100, for example, counts as zero.
                ctx.R0 = ctx.R0 << 24;
                uint r0_5 = (uint)(ctx.R0);
                ctx.Z = r0_5 == 0;
                if (ctx.Z)
                {
                    // skip_lower_def
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else
                {
                    Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
                    // Stack arguments are 1 (from R6) and 0. The register arguments are the
                    // caller's R0, R1 and R3 (kept in R4, R5, R7), with 1 in R3.
                    Write32(ctx.R13, (uint)(ctx.R6));
                    ctx.R0 = (uint)(0);
                    Write32(ctx.R13 + 4, (uint)(ctx.R0));
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R5;
                    uint r2 = ctx.R7;
                    uint r2_2 = (uint)(0);
                    uint r2_3 = r2 + r2_2;
                    ctx.C = r2_3 < r2;
                    ctx.V = (int)(((r2 ^ r2_3) & (r2_2 ^ r2_3)) & 0x80000000) != 0;
                    ctx.R2 = r2_3;
                    uint r3 = 1;
                    ctx.N = (int)r3 < 0;
                    ctx.Z = r3 == 0;
                    ctx.R3 = r3;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134581471;
                    LowerDefensiveStat(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581470)) return;
                    // skip_lower_def
                }
            }
            // skip_lower_def
            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // Copying R6 into R0 produces the 0 or 1 result, with flags set as for any add of
            // zero.
            uint r6 = ctx.R6;
            uint r0_6 = (uint)(0);
            uint r0_7 = r6 + r0_6;
            ctx.N = (int)r0_7 < 0;
            ctx.Z = r0_7 == 0;
            ctx.C = r0_7 < r6;
            ctx.V = (int)(((r6 ^ r0_7) & (r0_6 ^ r0_7)) & 0x80000000) != 0;
            ctx.R0 = r0_7;
            // Releasing the two argument words leaves R13 pointing at the saved R4.
            ctx.R13 = ctx.R13 + 8;
            uint popBase = ctx.R13;
            uint r13 = popBase;
            ctx.R4 = Read32(r13, 1191724808);
            ctx.R5 = Read32(r13 + 4, 1191724808);
            ctx.R6 = Read32(r13 + 8, 1191724808);
            ctx.R7 = Read32(r13 + 12, 1191724808);
            Cycles -= CPUTiming.SequentialSaving(r13, 4);
            ctx.R13 = (popBase + 16);
            uint pcBase = ctx.R13;
            uint r13_2 = pcBase;
            // The saved link goes into R1 rather than straight to PC, so R1 is overwritten on
            // every return path.
            ctx.R1 = Read32(r13_2, 1304448448);
            ctx.R13 = (pcBase + 4);
            uint r1_4 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(r1_4, (r1_4 & 1) != 0);
            // A popped address that matches the entry link, ignoring bit 0, simply returns to the
            // C# caller. Otherwise, a target inside the listed address range throws
            // Recomp.JumpError, and any other target goes through Recomp.IndirectJump.
            if ((r1_4 & 0xFFFFFFFE) != returnAddress)
            {
                if ((r1_4 & 0xFFFFFFFE) >= 0x08058c9a && (r1_4 & 0xFFFFFFFE) < 0x08058cec)
                    throw Recomp.JumpError("DamageLowerDefMoveAction", 134581478, r1_4);
                Recomp.IndirectJump(ctx, r1_4);
            }
        }
        /// <summary>
        /// Calls HandleDamagingMove with R0–R2 passed through, the caller's R3 moved to the first
        /// stack slot, and 256 in R3. If that returns nonzero, it calls RollSecondaryEffect, and on
        /// a nonzero low byte it calls LowerOffensiveStat. R0 returns 1 when HandleDamagingMove was
        /// nonzero and 0 otherwise.
        /// </summary>
        public static void PsychoBoostMoveAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            uint entrySp = ctx.R13;
            // Four words (R4–R6, then R14) are pushed; the eight bytes reserved after them hold
            // outgoing stack arguments.
            uint pushBase = (entrySp - 0x10);
            Write32(pushBase, (uint)(ctx.R4));
            Write32(pushBase + 4, (uint)(ctx.R5));
            Write32(pushBase + 8, (uint)(ctx.R6));
            Write32(pushBase + 12, (uint)(ctx.R14));
            Cycles -= CPUTiming.SequentialSaving(pushBase, 4);
            ctx.R13 = (entrySp - 16);
            ctx.R13 = ctx.R13 - 8;
            ctx.R5 = ctx.R0;
            ctx.R6 = 0;
            ctx.R4 = 128;
            ctx.R4 = ctx.R4 << 1;
            // The caller's R3 becomes the callee's first stack argument before R3 is replaced with
            // 256.
            Write32(ctx.R13, (uint)(ctx.R3));
            uint r0 = ctx.R4;
            uint r0_2 = (uint)(0);
            uint r0_3 = r0 + r0_2;
            ctx.N = (int)r0_3 < 0;
            ctx.Z = r0_3 == 0;
            ctx.C = r0_3 < r0;
            ctx.V = (int)(((r0 ^ r0_3) & (r0_2 ^ r0_3)) & 0x80000000) != 0;
            ctx.R3 = r0_3;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134581505;
            HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581504)) return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r0_4 = (uint)(ctx.R0);
            ctx.Z = r0_4 == 0;
            if (ctx.Z)
            {
                // skip_lower_spatk
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else
            {
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R6 = 1;
                // RollSecondaryEffect receives the entry R0 (kept in R5) and 0 in R1.
                uint r0_5 = ctx.R5;
                uint r0_6 = (uint)(0);
                uint r0_7 = r0_5 + r0_6;
                ctx.C = r0_7 < r0_5;
                ctx.V = (int)(((r0_5 ^ r0_7) & (r0_6 ^ r0_7)) & 0x80000000) != 0;
                ctx.R0 = r0_7;
                uint r1 = 0;
                ctx.N = (int)r1 < 0;
                ctx.Z = r1 == 0;
                ctx.R1 = r1;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134581519;
                RollSecondaryEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581518)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // As in the routine above, only the low byte of the callee's result decides
                // whether the stat call runs.
                ctx.R0 = ctx.R0 << 24;
                uint r0_8 = (uint)(ctx.R0);
                ctx.Z = r0_8 == 0;
                if (ctx.Z)
                {
                    // skip_lower_spatk
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else
                {
                    Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
                    ctx.R0 = 135293520;
                    // R2 is a word loaded from a fixed address, and both stack slots are zeroed.
                    // R0 and R1 both receive the entry R0, and R3 is 2.
                    ctx.R2 = Loads.Word(ctx.R0, 2415955968);
                    ctx.R0 = (uint)(0);
                    Write32(ctx.R13, (uint)(ctx.R0));
                    Write32(ctx.R13 + 4, (uint)(ctx.R0));
                    ctx.R0 = ctx.R5;
                    uint r1_2 = ctx.R5;
                    uint r1_3 = (uint)(0);
                    uint r1_4 = r1_2 + r1_3;
                    ctx.C = r1_4 < r1_2;
                    ctx.V = (int)(((r1_2 ^ r1_4) & (r1_3 ^ r1_4)) & 0x80000000) != 0;
                    ctx.R1 = r1_4;
                    uint r3 = 2;
                    ctx.N = (int)r3 < 0;
                    ctx.Z = r3 == 0;
                    ctx.R3 = r3;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134581545;
                    LowerOffensiveStat(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581544)) return;
                    // skip_lower_spatk
                }
            }
            // skip_lower_spatk
            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            uint r6 = ctx.R6;
            uint r0_9 = (uint)(0);
            uint r0_10 = r6 + r0_9;
            ctx.N = (int)r0_10 < 0;
            ctx.Z = r0_10 == 0;
            ctx.C = r0_10 < r6;
            ctx.V = (int)(((r6 ^ r0_10) & (r0_9 ^ r0_10)) & 0x80000000) != 0;
            ctx.R0 = r0_10;
            ctx.R13 = ctx.R13 + 8;
            uint popBase = ctx.R13;
            uint r13 = popBase;
            ctx.R4 = Read32(r13, 1191724808);
            ctx.R5 = Read32(r13 + 4, 1191724808);
            ctx.R6 = Read32(r13 + 8, 1191724808);
            Cycles -= CPUTiming.SequentialSaving(r13, 3);
            ctx.R13 = (popBase + 12);
            uint pcBase = ctx.R13;
            uint r13_2 = pcBase;
            // Only three registers were saved here, so the link is read from popBase+12.
            ctx.R1 = Read32(r13_2, 0);
            ctx.R13 = (pcBase + 4);
            uint r1_5 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(r1_5, (r1_5 & 1) != 0);
            if ((r1_5 & 0xFFFFFFFE) != returnAddress)
            {
                if ((r1_5 & 0xFFFFFFFE) >= 0x08058cee && (r1_5 & 0xFFFFFFFE) < 0x08058d38)
                    throw Recomp.JumpError("PsychoBoostMoveAction", 134581552, r1_5);
                Recomp.IndirectJump(ctx, r1_5);
            }
        }
        /// <summary>
        /// Calls SleeplessStatusTarget with R0–R3 exactly as received, then sets R0 to 1 on normal
        /// completion, whatever the callee left there.
        /// </summary>
        public static void UproarMoveAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            uint entrySp = ctx.R13;
            // Only the link word is pushed, because no callee-saved register is modified.
            uint pushBase = (entrySp - 0x04);
            Write32(pushBase, (uint)(ctx.R14));
            ctx.R13 = (entrySp - 4);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134581567;
            SleeplessStatusTarget(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581566)) return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            uint r0 = 1;
            ctx.N = (int)r0 < 0;
            ctx.Z = r0 == 0;
            ctx.R0 = r0;
            uint pcBase = ctx.R13;
            uint r13 = pcBase;
            // The saved link is popped into R1, and the same return check as the routines above
            // follows, using this routine's own address range.
            ctx.R1 = Read32(r13, 3052451312);
            ctx.R13 = (pcBase + 4);
            uint r1 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(r1, (r1 & 1) != 0);
            if ((r1 & 0xFFFFFFFE) != returnAddress)
            {
                if ((r1 & 0xFFFFFFFE) >= 0x08058d3a && (r1 & 0xFFFFFFFE) < 0x08058d44)
                    throw Recomp.JumpError("UproarMoveAction", 134581570, r1);
                Recomp.IndirectJump(ctx, r1);
            }
        }
        /// <summary>
        /// Picks a tier from 0 to 3 by comparing one signed halfword against a quarter, a half and
        /// three quarters of another. It loads a word from a four-entry table at that tier and
        /// passes it as the fourth argument of HandleDamagingMove, together with the caller's
        /// R0–R2. R0 returns 1 if that call gave nonzero and 0 otherwise.
        /// </summary>
        public static void WaterSpoutMoveAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Cycles += 2 + CPUTiming.ROMFetch(6, 1, 3, 0, 2);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            uint entrySp = ctx.R13;
            uint pushBase = (entrySp - 0x14);
            Write32(pushBase, (uint)(ctx.R4));
            Write32(pushBase + 4, (uint)(ctx.R5));
            Write32(pushBase + 8, (uint)(ctx.R6));
            Write32(pushBase + 12, (uint)(ctx.R7));
            Write32(pushBase + 16, (uint)(ctx.R14));
            Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = (entrySp - 20);
            ctx.R13 = ctx.R13 - 4;
            // The entry arguments are parked in R4, R6, R12 and R5 so they survive the loads and
            // the tier selection below.
            ctx.R4 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R12 = ctx.R2;
            ctx.R5 = ctx.R3;
            // R2 points to a structure found at offset 112 of the first argument. Offset 16
            // supplies the base value in R3, and offset 14 supplies the compared value in R1, both
            // sign-extended.
            ctx.R2 = Loads.Word(ctx.R4 + 112, 1578327571);
            ctx.R0 = 16;
            ctx.R3 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 721431296);
            ctx.R0 = ctx.R3;
            uint r0 = ctx.R3;
            uint r0_2 = (uint)(0);
            uint r0_3 = r0 - r0_2;
            ctx.N = (int)r0_3 < 0;
            ctx.V = (int)(((r0 ^ r0_2) & (r0 ^ r0_3)) & 0x80000000) != 0;
            // Adding 3 before the arithmetic shift by 2 rounds negative values toward zero; -5,
            // for example, becomes (-2)>>2 = -1 rather than -2.
            if (ctx.N == ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else
            {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R3 + 3;
            }
            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R7 = 14;
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R7, 1115767425);
            ctx.R0 = (uint)((int)(ctx.R0) >> 2);
            uint r1 = ctx.R1;
            uint r0_4 = ctx.R0;
            uint r0_5 = r1 - r0_4;
            ctx.N = (int)r0_5 < 0;
            ctx.Z = r0_5 == 0;
            ctx.V = (int)(((r1 ^ r0_4) & (r1 ^ r0_5)) & 0x80000000) != 0;
            // Only a strictly greater R1 (Z clear and N equal to V) moves on to the next
            // threshold; otherwise the tier is 0.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = 14;
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 404232216);
                ctx.R0 = ctx.R3;
                // Adding the sign bit before shifting by 1 gives R3/2 truncated toward zero.
                ctx.R0 = ctx.R0 >> 31;
                ctx.R0 = ctx.R3 + ctx.R0;
                ctx.R0 = (uint)((int)(ctx.R0) >> 1);
                uint r1_2 = ctx.R1;
                uint r0_6 = ctx.R0;
                uint r0_7 = r1_2 - r0_6;
                ctx.N = (int)r0_7 < 0;
                ctx.Z = r0_7 == 0;
                ctx.V = (int)(((r1_2 ^ r0_6) & (r1_2 ^ r0_7)) & 0x80000000) != 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // R0 becomes 3*R3 and is then divided by 4 with the same negative rounding as
                    // the first threshold.
                    ctx.R0 = ctx.R3 << 1;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    uint r0_8 = ctx.R0;
                    uint r0_9 = (uint)(0);
                    uint r0_10 = r0_8 - r0_9;
                    ctx.N = (int)r0_10 < 0;
                    ctx.V = (int)(((r0_8 ^ r0_9) & (r0_8 ^ r0_10)) & 0x80000000) != 0;
                    if (ctx.N == ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 3;
                    }
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = (uint)((int)(ctx.R0) >> 2);
                    ctx.R3 = 3;
                    uint r1_3 = ctx.R1;
                    uint r0_11 = ctx.R0;
                    uint r0_12 = r1_3 - r0_11;
                    ctx.N = (int)r0_12 < 0;
                    ctx.Z = r0_12 == 0;
                    ctx.V = (int)(((r1_3 ^ r0_11) & (r1_3 ^ r0_12)) & 0x80000000) != 0;
                    // With R3 = 100 the thresholds are 25, 50 and 75. R1 = 80 yields 3, 60 yields
                    // 2 and 40 yields 1. R1 = 25 yields 0, because equality never passes.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R3 = 2;
                    }
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R3 = 1;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else
            {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = 0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        // spout_happy
            Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
            ctx.R1 = 135221684;
            // The tier times 4 indexes a table of words at a fixed address, and the chosen word
            // becomes R3.
            ctx.R0 = ctx.R3 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R3 = Loads.Word(ctx.R0, 471866400);
            // The caller's R3 (kept in R5) is the single stack argument, and the caller's R0–R2
            // are restored from R4, R6 and R12.
            Write32(ctx.R13, (uint)(ctx.R5));
            ctx.R0 = ctx.R4;
            uint r1_4 = ctx.R6;
            uint r1_5 = (uint)(0);
            uint r1_6 = r1_4 + r1_5;
            ctx.N = (int)r1_6 < 0;
            ctx.Z = r1_6 == 0;
            ctx.C = r1_6 < r1_4;
            ctx.V = (int)(((r1_4 ^ r1_6) & (r1_5 ^ r1_6)) & 0x80000000) != 0;
            ctx.R1 = r1_6;
            ctx.R2 = ctx.R12;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134581671;
            HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581670)) return;
            Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
            ctx.R1 = ctx.R0;
            uint r1_7 = ctx.R1;
            uint r1_8 = (uint)(0);
            // Computing (-x | x) >> 31 turns any nonzero result into 1 and zero into 0, because x
            // or -x has bit 31 set whenever x is nonzero; 5, for example, gives -5 | 5 with bit 31
            // set, so 1.
            uint r1_9 = r1_8 - r1_7;
            ctx.V = (int)(((r1_8 ^ r1_7) & (r1_8 ^ r1_9)) & 0x80000000) != 0;
            ctx.R0 = r1_9;
            ctx.R0 = ctx.R0 | ctx.R1;
            uint r0_13 = ctx.R0;
            uint r0_14 = r0_13 >> 31;
            ctx.N = ((int)r0_14) < 0;
            ctx.Z = r0_14 == 0;
            ctx.C = (ctx.R0 & 0x40000000) != 0;
            ctx.R0 = r0_14;
            // Only four bytes were reserved in this routine, so adding 4 brings R13 back to the
            // saved R4.
            ctx.R13 = ctx.R13 + 4;
            uint popBase = ctx.R13;
            uint r13 = popBase;
            ctx.R4 = Read32(r13, 1191724808);
            ctx.R5 = Read32(r13 + 4, 1191724808);
            ctx.R6 = Read32(r13 + 8, 1191724808);
            ctx.R7 = Read32(r13 + 12, 1191724808);
            Cycles -= CPUTiming.SequentialSaving(r13, 4);
            ctx.R13 = (popBase + 16);
            uint pcBase = ctx.R13;
            uint r13_2 = pcBase;
            ctx.R1 = Read32(r13_2, 0);
            ctx.R13 = (pcBase + 4);
            uint r1_10 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(r1_10, (r1_10 & 1) != 0);
            // This is the same return check as the other routines, with this routine's own address
            // range.
            if ((r1_10 & 0xFFFFFFFE) != returnAddress)
            {
                if ((r1_10 & 0xFFFFFFFE) >= 0x08058d46 && (r1_10 & 0xFFFFFFFE) < 0x08058dbc)
                    throw Recomp.JumpError("WaterSpoutMoveAction", 134581684, r1_10);
                Recomp.IndirectJump(ctx, r1_10);
            }
        }
    }
}
