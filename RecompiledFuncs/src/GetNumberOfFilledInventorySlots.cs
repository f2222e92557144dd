/*
 * Counts how many of the 20 four-byte entries behind the pointer stored at 0x0203B460 have bit 0
 * of their first byte set, and returns the count in R0. R4, R5 and the link register are pushed as
 * a 12-byte frame. The loop walks the entries with R2 as the cursor and R3 as a down-counter. The
 * frame is then popped, with the saved link value landing in R1 as the return target.
 */
using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void GetNumberOfFilledInventorySlots(RecompContext ctx)
        {
            uint ENTRY_RA = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 0, 2); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint RSP = ctx.R13;
            uint SP = RSP - 12;
            Write32(SP + 0x0000, ctx.R4);
            Write32(SP + 0x0004, ctx.R5);
            Write32(SP + 0x0008, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(SP, 3);
            ctx.R13 = RSP - 12;
            ctx.R4 = 0;
            ctx.R0 = 0x0203B460;
            ctx.R5 = 1;
            ctx.R2 = Loads.Word(ctx.R0, 2014410769u);
            // R3 starts at 19 and the loop exits once it drops below zero, so the body runs 20
            // times: 19 down to 0, then -1 breaks.
            ctx.R3 = 0x00000013;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // Only bit 0 of the entry's first byte is tested; R5 holds the mask 1 for the
                // whole loop.
                ctx.R1 = Read8(ctx.R2, 1074282504u);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint inUse = ctx.R0;
                ctx.Z = inUse == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 0x00000001;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 0x00000004;
                ctx.R3 = ctx.R3 - 0x00000001;
                uint remaining = ctx.R3;
                uint zero = 0;
                uint remainingDiff = remaining - zero;
                ctx.N = (int)remainingDiff < 0;
                ctx.V = (int)((remaining ^ zero) & (remaining ^ remainingDiff)) < 0;
                // N differing from V means the signed result is negative, so the exit happens on
                // the step from 0 to -1, not at 0.
                if (ctx.N != ctx.V)
                {
                    break;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint count = ctx.R4;
            uint addend = 0;
            // Adding zero copies the count into R0 as the return value while setting the flags
            // from it.
            uint result = count + addend;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < count;
            ctx.V = (int)((count ^ result) & (addend ^ result)) < 0;
            ctx.R0 = result;
            RSP = ctx.R13;
            SP = RSP;
            ctx.R4 = Read32(SP, 1191724808u);
            ctx.R5 = Read32(SP + 0x0004, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(SP, 2);
            ctx.R13 = RSP + 8;
            SP = ctx.R13;
            // The slot that held R14 on entry is popped into R1 and used as the return target.
            ctx.R1 = Read32(SP, 3026236512u);
            ctx.R13 = SP + 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1U) != ENTRY_RA)
            {
                if ((target & ~1U) - 0x08090A36 < 0x2A)
                    throw Recomp.JumpError("GetNumberOfFilledInventorySlots", 0x08090A5A, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
