/*
 * Loads the fixed value 0x2039448 into R0 as the result, adds this routine's cycle cost to the
 * scheduler, and returns to the address held in R14.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void GetMailInfo(RecompContext ctx)
        {
            uint origR14 = ctx.R14 & ~1u; // Everything but the thumb bit
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                 Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 0x2039448u;
          label_0_10:;
            var __target = (ctx.R14 & ~1u);
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) > 0);
            // If the target is the entry R14, the method simply ends. A target from 0x80958FA to
            // 0x80958FF raises JumpError, and any other target goes through IndirectJump.
            if (__target != origR14)
            {
                if (__target is >= 0x80958FA and <= 0x80958FF)
                {
                    throw LibRecomp.Recomp.JumpError("GetMailInfo", 0x80958FAu, ctx.R14);
                }
                Recomp.IndirectJump(ctx, ctx.R14);
                return;
            }
        }
    }
}
