/*
 * Stores its R0 argument in the word at 33715372, the same word LoadCharmaps zeroes, and returns.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void SelectCharmap(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            ctx.R1 = 33715372u;
            Memory.Write32(ctx.R1, ctx.R0);

            // Returns through R14 with no stack frame; while R14 is unchanged, the target equals
            // the entry value and no jump is taken.
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            uint targetAddress = target & ~1u;
            if (targetAddress != returnAddress) {
                if (targetAddress - 134243278u < 10u) {
                    throw Recomp.JumpError("SelectCharmap", 134243280u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
