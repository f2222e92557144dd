/*
 * Does nothing but return. It charges the cycles for one branch to R14 and runs any due events. It
 * then returns normally unless R14 no longer matches the value captured on entry, in which case
 * control goes through Recomp.IndirectJump.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        public static void nullsub_120(RecompContext ctx) {
            uint jumpTarget = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // bx lr
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // R14 is read again after Recomp.HandleEvents may have run, so the comparison uses its
            // current value.
            uint targetAddress = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0); // possible thumb switch: (targetAddress & 1) != 0
            if ((targetAddress & ~1U) != jumpTarget) {
                Recomp.IndirectJump(ctx, targetAddress);
            }
        }
    }
}
