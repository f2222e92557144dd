/*
 * Returns in R0 the word at 33715376, the mode that UpdateFadeInTile stores there, without writing
 * any memory itself.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_80063B0(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            ctx.R0 = 33715376u;
            ctx.R0 = Loads.Word(ctx.R0, 0u);

            // Returns through R14 without a frame; while R14 is unchanged, the target matches the
            // entry value and IndirectJump is not reached.
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            uint targetAddress = target & ~1u;
            if (targetAddress != returnAddress) {
                if (targetAddress - 134243250u < 10u) {
                    throw Recomp.JumpError("sub_80063B0", 134243252u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
