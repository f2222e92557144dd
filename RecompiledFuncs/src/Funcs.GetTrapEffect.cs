/*
 * Reads a halfword from a table at 0x80CE73C, picked by the low byte of R0, and returns it in R0.
 * It calls nothing and uses only R0 and R1, so it returns straight through R14. Pending scheduler
 * events run first if the added cycles reach Scheduler.NextEvent.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void GetTrapEffect(RecompContext ctx) {
                uint pcNext = ctx.R14 & ~1u;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Left by 24 then right by 23 keeps the low byte and doubles it, giving 2-byte
                // entries. For R0 = 0x105 the offset is 10, so the read is at 0x80CE746.
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = 0x80CE73Cu;
                ctx.R0 = ctx.R0 >> 23;
                uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint sum = lhs + rhs;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R0 = sum;
                uint offset = 0u;
                ctx.N = (int)offset < 0;
                ctx.Z = offset == 0u;
                ctx.R1 = offset;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0u);
                uint branchTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
                if ((branchTarget & ~1u) != pcNext) {
                    if ((branchTarget & ~1u) - 0x800ECE6u < 18u) {
                        throw Recomp.JumpError("GetTrapEffect", 0x800ECF0u, branchTarget);
                    }
                    Recomp.IndirectJump(ctx, branchTarget);
                }
            }
        }
    }
}
