/*
 * Returns straight to the caller without changing any register or memory, only charging the fetch
 * cost and the BX jump cost to the scheduler.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void HandleCelebiBossFaint(RecompContext ctx) {
            // LR holds return address (naked function)
            uint savedReturn = ctx.R14 & ~1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

            // Events due by this point run before the jump cost is added.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // BX R14
            uint r14val = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(r14val, (r14val & 1u) != 0);
            if ((r14val & ~1u) != savedReturn)
            {
                Recomp.IndirectJump(ctx, r14val);
            }
        }
    }
}
