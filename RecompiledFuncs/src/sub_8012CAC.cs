/*
 * Finds the widest line in a list of 8-byte entries that ends at the first entry whose first word
 * is zero. It stores a size derived from that width as a halfword in the structure passed in R0,
 * then passes that structure and the entry count to sub_8012D08. The list arrives in R1, and each
 * entry's first word is handed to GetStringLineWidth. Cycle costs are charged to Scheduler, and
 * pending events are serviced at entry and on each pass.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8012CAC(RecompContext ctx)
        {
            // Entry return address with the Thumb bit cleared, compared with the popped return
            // value at the end.
            uint targetAddress = ctx.R14 & ~1U; // For indirect jumps.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R4–R7 and R14, then pushes R8 through R7, because R8 is about to hold the
            // structure pointer across the calls.
            ctx.R13 = ctx.R13 - 20U;
            Write32(ctx.R13, ctx.R4);
            Write32(ctx.R13 + 4U, ctx.R5);
            Write32(ctx.R13 + 8U, ctx.R6);
            Write32(ctx.R13 + 12U, ctx.R7);
            Write32(ctx.R13 + 16U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            ctx.R7 = ctx.R8;
            ctx.R13 = ctx.R13 - 4U;
            Write32(ctx.R13, ctx.R7);
            ctx.R8 = ctx.R0;
            ctx.R4 = ctx.R1;
            // R7 will count the entries and R6 will track the largest width; both stay 0 for an
            // empty list.
            ctx.R7 = 0U;
            ctx.R6 = 0U;
            ctx.R0 = Word(ctx.R4, 3490893842U);
            ctx.Z = ctx.R0 == 0U;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R5 is a counter stepping by 0x10000 (128 << 9). Each pass takes its high half
                // into R7 before advancing, so after n entries R7 = n; for example, 3 entries
                // leave R7 = 3.
                ctx.R5 = 128U;
                ctx.R5 = ctx.R5 << 9;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 2, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R0 = ctx.R5;
                    ctx.R1 = 128U;
                    ctx.R1 = ctx.R1 << 9;
                    uint nextLine = ctx.R5 + ctx.R1;
                    ctx.V = (int)((ctx.R5 ^ nextLine) & (ctx.R1 ^ nextLine)) < 0;
                    ctx.R5 = nextLine;
                    uint lineIndex = (uint)((int)ctx.R0 >> 16);
                    ctx.N = (int)lineIndex < 0;
                    ctx.Z = lineIndex == 0U;
                    ctx.C = (ctx.R0 & 0x8000U) != 0U;
                    ctx.R7 = lineIndex;
                    ctx.R0 = Word(ctx.R4, 4177459454U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134294741U; Funcs.GetStringLineWidth(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294740U)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Sign-extends the 16-bit width and replaces R6 only when the width is greater
                    // (signed). Since R6 starts at 0, negative widths never count and R6 stays at
                    // 0 or above.
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    uint valueAJ = ctx.R0;
                    uint valueBJ = ctx.R6;
                    uint resultJ = valueAJ - valueBJ;
                    ctx.N = (int)resultJ < 0;
                    ctx.Z = resultJ == 0U;
                    ctx.V = (int)((valueAJ ^ valueBJ) & (valueAJ ^ resultJ)) < 0;
                    if (ctx.Z || (ctx.N != ctx.V))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R6 = ctx.R0;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // Advances to the next 8-byte entry; a zero first word ends the list.
                    ctx.R4 = ctx.R4 + 8U;
                    ctx.R0 = Word(ctx.R4, 3522089454U);
                    ctx.Z = ctx.R0 == 0U;
                    if (ctx.Z) { break; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Adding 7 before the arithmetic shift would round a negative value toward zero. R6 is
            // never negative here, so that branch is not taken.
            ctx.R0 = ctx.R6;
            ctx.N = (int)ctx.R0 < 0;
            ctx.V = false;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 7U;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // Stores width / 8 + 2 as a halfword at offset 12 of the structure. Width 45 gives 5 +
            // 2 = 7, and an empty list gives 2.
            ctx.R0 = (uint)((int)ctx.R0 >> 3);
            ctx.R0 = ctx.R0 + 2U;
            ctx.R1 = ctx.R8;
            Write16(ctx.R1 + 12U, (ushort)ctx.R0);
            ctx.R0 = ctx.R8;
            // sub_8012D08 receives the structure pointer in R0 and the entry count in R1.
            ctx.N = (int)(ctx.R1 = ctx.R7 + 0U) < 0;
            ctx.Z = ctx.R1 == 0U;
            ctx.C = ctx.R1 < ctx.R7;
            ctx.V = (int)((ctx.R7 ^ ctx.R1) & (0U ^ ctx.R1)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294783U; Funcs.sub_8012D08(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294782U)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // Pops the saved R8 through R3, then R4–R7, then the saved R14 into R0 as the return
            // target.
            uint targetAddressF = ctx.R13;
            ctx.R3 = Read32(targetAddressF, 3169893616U);
            ctx.R13 = ctx.R13 + 4U;
            ctx.R8 = ctx.R3;
            uint targetAddressG = ctx.R13;
            uint workingValueG = targetAddressG;
            ctx.R4 = Read32(workingValueG, 1191200512U); workingValueG += 4U;
            ctx.R5 = Read32(workingValueG, 1191200512U); workingValueG += 4U;
            ctx.R6 = Read32(workingValueG, 1191200512U); workingValueG += 4U;
            ctx.R7 = Read32(workingValueG, 1191200512U); workingValueG += 4U;
            Scheduler.Cycles -= CPUTiming.SequentialSaving(targetAddressG, 4);
            ctx.R13 = ctx.R13 + 16U;
            uint targetAddressH = ctx.R13;
            ctx.R0 = Read32(targetAddressH, 3037771024U);
            ctx.R13 = ctx.R13 + 4U;
            uint targetH = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetH, (targetH & 1U) != 0U);
            // A target equal to the entry return address returns normally. Targets from 134294702
            // to 134294791 throw JumpError; all others go to Recomp.IndirectJump.
            if ((targetH & ~1U) != targetAddress)
            {
                if ((targetH & ~1U) - 134294702U < 90U)
                {
                    throw Recomp.JumpError("sub_8012CAC", 134294790U, targetH);
                }
                Recomp.IndirectJump(ctx, targetH);
            }
        }
    }
}
