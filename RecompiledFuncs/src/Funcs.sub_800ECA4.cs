/*
 * Turns an index in R0 into the address of a 36-byte record in a table at 0x80B9CC4 and returns it
 * in R0, with N, Z, C and V set from the final add. Unlike sub_800ECB8, it scales all 32 bits of
 * R0 and does not cut the index to 16 bits.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_800ECA4(RecompContext ctx) {
                uint pcNext = ctx.R14 & ~1u;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = ctx.R0;
                // (x << 3) + x is 9x, and the shift by 2 makes 36x. Index 2 gives 72, so R0
                // becomes 0x80B9D0C.
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x80B9CC4u;
                uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint sum = lhs + rhs;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R0 = sum;
                uint branchTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
                if ((branchTarget & ~1u) != pcNext) {
                    if ((branchTarget & ~1u) - 0x800ECA6u < 18u) {
                        throw Recomp.JumpError("sub_800ECA4", 0x800ECB0u, branchTarget);
                    }
                    Recomp.IndirectJump(ctx, branchTarget);
                }
            }
        }
    }
}
