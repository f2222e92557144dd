/*
 * Charges one fetch, runs due scheduler events, and returns to the caller through the address in
 * R14, doing no other work of its own.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void nullsub_24(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // The exit target is the link register itself, unmasked; its low bit is used only
                // by JumpCycles.
                uint tailCallAddr = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(tailCallAddr, (tailCallAddr & 1) != 0);
                if ((tailCallAddr & ~1u) != ra) {
                    Recomp.IndirectJump(ctx, tailCallAddr);
                }
            }
        }
    }
}
