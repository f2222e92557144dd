/*
 * Turns an index in R0 into the address of a 12-byte entry in a table at 0x80C183C and returns it
 * in R0, with flags set from the add. It calls nothing, returns through R14, and uses all 32 bits
 * of the index.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_800ECD0(RecompContext ctx) {
                uint pcNext = ctx.R14 & ~1u;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = ctx.R0;
                // (x << 1) + x is 3x, and the shift by 2 makes 12x. Index 3 gives 36, so R0
                // becomes 0x80C1860.
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x80C183Cu;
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
                // Any return address other than the entry R14 goes to Recomp.IndirectJump, unless
                // it lies in 0x800ECD2 to 0x800ECE3, which raises a jump error.
                if ((branchTarget & ~1u) != pcNext) {
                    if ((branchTarget & ~1u) - 0x800ECD2u < 18u) {
                        throw Recomp.JumpError("sub_800ECD0", 0x800ECDCu, branchTarget);
                    }
                    Recomp.IndirectJump(ctx, branchTarget);
                }
            }
        }
    }
}
