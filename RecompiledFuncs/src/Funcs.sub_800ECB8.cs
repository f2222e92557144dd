/*
 * Turns a 16-bit index in R0 into the address of its 36-byte record in a table at 0x80BDBC4 and
 * returns that address in R0. EffectiveMoveHasSineWobble and sub_800EC94 call it and then read
 * single bytes from the record. sub_800ED20 computes the same address itself to read the word at
 * offset 12.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_800ECB8(RecompContext ctx) {
                uint pcNext = ctx.R14 & ~1u;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = ctx.R0;
                // Only the low 16 bits count. 0x10002 becomes index 2, which is 2 * 36 = 72 past
                // the base, giving 0x80BDC0C.
                ctx.R1 = ctx.R1 << 16;
                ctx.R1 = ctx.R1 >> 16;
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x80BDBC4u;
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
                    if ((branchTarget & ~1u) - 0x800ECBAu < 22u) {
                        throw Recomp.JumpError("sub_800ECB8", 0x800ECC8u, branchTarget);
                    }
                    Recomp.IndirectJump(ctx, branchTarget);
                }
            }
        }
    }
}
