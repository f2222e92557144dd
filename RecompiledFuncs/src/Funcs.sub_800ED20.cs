/*
 * Returns in R0 the word at offset 12 of the 36-byte record for a 16-bit index. The record comes
 * from the same table at 0x80BDBC4 that sub_800ECB8 addresses. The index is cut to 16 bits and
 * scaled by 36, the base is moved on by 12, and Loads.Word reads the field.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_800ED20(RecompContext ctx) {
                uint pcNext = ctx.R14 & ~1u;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Only the low 16 bits of R0 are used. Index 1 gives 36 past 0x80BDBC4 + 0xC, so
                // the word is read at 0x80BDBF4.
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R2 = 0x80BDBC4u;
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 2;
                ctx.R2 = ctx.R2 + 0xCu;
                uint lhs = ctx.R1;
                uint rhs = ctx.R2;
                uint sum = lhs + rhs;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R1 = sum;
                ctx.R0 = Loads.Word(ctx.R1, 3687111620u);
                uint branchTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
                // A target in 0x800ED22 to 0x800ED37 raises a jump error, and any other mismatch
                // goes through Recomp.IndirectJump.
                if ((branchTarget & ~1u) != pcNext) {
                    if ((branchTarget & ~1u) - 0x800ED22u < 22u) {
                        throw Recomp.JumpError("sub_800ED20", 0x800ED32u, branchTarget);
                    }
                    Recomp.IndirectJump(ctx, branchTarget);
                }
            }
        }
    }
}
