/*
 * Returns the fixed address 0x020389A8 in R0, the same value LoadItemParameters stores at
 * 0x0203B460, after charging this routine's cycles to the scheduler.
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
        public static void GetMoneyItemsInfo(RecompContext ctx)
        {
            uint ENTRY_RA = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R0 = 0x020389A8;
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            // Returning to the caller's own link address just ends the method; any other target is
            // dispatched, and one inside this routine's address range raises a jump error.
            if ((target & ~1U) != ENTRY_RA)
            {
                if ((target & ~1U) - 0x080909D2 < 0x06)
                    throw Recomp.JumpError("GetMoneyItemsInfo", 0x080909D2, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
