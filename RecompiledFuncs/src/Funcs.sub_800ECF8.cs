/*
 * Reads the first halfword of a 4-byte entry in a table at 0x80CE37C, picked by the low byte of
 * R0, and returns it in R0. sub_800ED0C reads the second halfword of the same entry with identical
 * indexing, so the two stay paired.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_800ECF8(RecompContext ctx) {
                uint pcNext = ctx.R14 & ~1u;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Left by 24 then right by 22 keeps the low byte and multiplies it by 4. Byte 3
                // gives 12, so the read is at 0x80CE388.
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = 0x80CE37Cu;
                ctx.R0 = ctx.R0 >> 22;
                uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint sum = lhs + rhs;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R0 = sum;
                // Offset 0 selects the first halfword of the entry. The flags come from this moved
                // constant, so Z ends up set.
                uint offset = 0u;
                ctx.N = (int)offset < 0;
                ctx.Z = offset == 0u;
                ctx.R1 = offset;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0u);
                uint branchTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
                if ((branchTarget & ~1u) != pcNext) {
                    if ((branchTarget & ~1u) - 0x800ECFAu < 18u) {
                        throw Recomp.JumpError("sub_800ECF8", 0x800ED04u, branchTarget);
                    }
                    Recomp.IndirectJump(ctx, branchTarget);
                }
            }
        }
    }
}
