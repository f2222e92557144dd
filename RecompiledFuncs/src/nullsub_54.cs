/*
 * Adds one fetch's cycles, runs any scheduler events that are due, and then returns through R14.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        public static void nullsub_54(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // The target is R14 as it stands after the event check. IndirectJump is taken only if
            // R14, ignoring bit 0, no longer matches its value on entry.
            var jumpTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget & ~1u) != returnAddr)
            {
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
