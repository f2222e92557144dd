/*
 * Frees the block whose pointer is kept at 0x203B0D0 and then sets that word to zero, undoing the
 * allocation made by sub_800ED38. When the pointer is already zero nothing is freed, so a second
 * call in a row does nothing. R4 and the return address are pushed and popped around the work.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_800ED64(RecompContext ctx) {
                uint pcNext = ctx.R14 & ~1u;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // R4 and R14 are pushed, and R4 then holds 0x203B0D0 across the MemoryFree call.
                uint oldSp = ctx.R13;
                uint saveBase = oldSp - 8u;
                Memory.Write32(saveBase, ctx.R4);
                Memory.Write32(saveBase + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(saveBase, 2);
                ctx.R13 = oldSp - 8u;
                ctx.R4 = 0x203B0D0u;
                ctx.R0 = Loads.Word(ctx.R4, 3489910787u);
                uint lhs = ctx.R0;
                uint rhs = 0u;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // Z set by comparing the pointer with 0 means there is no block, so the free and
                // the store are skipped.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800ED73u;
                    // R0 still holds the pointer loaded above, so that is the block MemoryFree
                    // receives.
                    Funcs.MemoryFree(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800ED72u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Clearing the word afterwards lets sub_800ED38 see zero and allocate a new
                    // block on its next call.
                    uint zero = 0u;
                    ctx.N = (int)zero < 0;
                    ctx.Z = zero == 0u;
                    ctx.R0 = zero;
                    Memory.Write32(ctx.R4, ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint oldSp1 = ctx.R13;
                // R4 is restored first, then the saved return address is popped into R0 and jumped
                // to. A target in 0x800ED66 to 0x800ED7F raises a jump error.
                ctx.R4 = Memory.Read32(oldSp1, 1191200512u);
                ctx.R13 = oldSp1 + 4u;
                uint oldSp2 = ctx.R13;
                ctx.R0 = Memory.Read32(oldSp2, 2966466768u);
                ctx.R13 = oldSp2 + 4u;
                uint branchTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
                if ((branchTarget & ~1u) != pcNext) {
                    if ((branchTarget & ~1u) - 0x800ED66u < 26u) {
                        throw Recomp.JumpError("sub_800ED64", 0x800ED7Au, branchTarget);
                    }
                    Recomp.IndirectJump(ctx, branchTarget);
                }
            }
        }
    }
}
