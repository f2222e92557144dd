/*
 * nullsub_17 only charges one fetch, runs events if they are due, and returns through R14;
 * IndirectJump is reached only if ctx.R14 changed during HandleEvents, because otherwise the
 * target is the saved address itself.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void nullsub_17(LibRecomp.RecompContext ctx) {
            uint var_R14_800BBE6 = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint target = ctx.R14;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, ((target & 1) != 0));
            if ((target & ~1u) != var_R14_800BBE6) {
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
