/*
 * Reads the word 112 bytes past R0 into R0, charging fetch and return-jump cycles. Pending
 * scheduler events run first if the cycle counter has reached NextEvent.
 */
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void GetTrapData_1(RecompContext ctx) {
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Loads.Word(ctx.R0 + 112u, 0x6F006F00u);
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
                // A return target that no longer matches the entry R14 throws if it lies in
                // 0x0804510E to 0x0804510F. Any other target goes through Recomp.IndirectJump.
                if ((ctx.R14 & 0xFFFFFFFE) != returnAddress) {
                        if ((ctx.R14 & 0xFFFFFFFE) >= 0x0804510Eu && (ctx.R14 & 0xFFFFFFFE) <= 0x0804510Fu) {
                            throw Recomp.JumpError("GetTrapData_1", 0x0804510Eu, ctx.R14);
                        }
                        Recomp.IndirectJump(ctx, ctx.R14);
                }
            }
        }
    }
}
