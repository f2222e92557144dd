/*
 * Reads the second halfword of a 4-byte entry in the table at 0x80CE37C, picked by the low byte of
 * R0, and returns it in R0. It shares its indexing with sub_800ECF8, which reads offset 0 of the
 * same entry.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_800ED0C(RecompContext ctx) {
                uint pcNext = ctx.R14 & ~1u;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // The low byte times 4 picks the entry. Byte 3 gives 0x80CE388, and the added
                // offset of 2 moves the read to 0x80CE38A.
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = 0x80CE37Cu;
                ctx.R0 = ctx.R0 >> 22;
                uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint sum = lhs + rhs;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R0 = sum;
                // Offset 2 selects the second halfword. Because this constant is nonzero, Z ends
                // up clear.
                uint offset = 2u;
                ctx.N = (int)offset < 0;
                ctx.Z = offset == 0u;
                ctx.R1 = offset;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0u);
                uint branchTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
                if ((branchTarget & ~1u) != pcNext) {
                    if ((branchTarget & ~1u) - 0x800ED0Eu < 18u) {
                        throw Recomp.JumpError("sub_800ED0C", 0x800ED18u, branchTarget);
                    }
                    Recomp.IndirectJump(ctx, branchTarget);
                }
            }
        }
    }
}
