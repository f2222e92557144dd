/*
 * Stores R0 as the first word of a 76-byte block whose pointer lives in the word at 0x203B0D0,
 * creating the block on first use. If that pointer is zero, MemoryAlloc is called with 76 in R0
 * and 11 in R1, and its result is saved at 0x203B0D0. MemoryClear8 then zeroes 76 bytes from that
 * address. sub_800ED64 frees the same block and sub_800ED80 clears parts of it. R4, R5 and the
 * return address are pushed before the work and popped after it.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_800ED38(RecompContext ctx) {
                uint pcNext = ctx.R14 & ~1u;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // R4, R5 and R14 go to the three words below SP. R5 keeps the argument across the
                // calls and R4 holds 0x203B0D0.
                uint oldSp = ctx.R13;
                uint saveBase = oldSp - 12u;
                Memory.Write32(saveBase, ctx.R4);
                Memory.Write32(saveBase + 4u, ctx.R5);
                Memory.Write32(saveBase + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(saveBase, 3);
                ctx.R13 = oldSp - 12u;
                ctx.R5 = ctx.R0;
                ctx.R4 = 0x203B0D0u;
                ctx.R0 = Loads.Word(ctx.R4, 3506950407u);
                uint lhs = ctx.R0;
                uint rhs = 0u;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // A nonzero pointer means the block already exists, so allocation and clearing are
                // skipped.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 76u;
                    uint allocArg = 11u;
                    ctx.N = (int)allocArg < 0;
                    ctx.Z = allocArg == 0u;
                    ctx.R1 = allocArg;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800ED4Du;
                    Funcs.MemoryAlloc(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800ED4Cu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    // The result of MemoryAlloc in R0 is stored at 0x203B0D0. It is also left in
                    // R0 as the start address that MemoryClear8 receives along with 76 in R1.
                    Memory.Write32(ctx.R4, ctx.R0);
                    uint clearSize = 76u;
                    ctx.N = (int)clearSize < 0;
                    ctx.Z = clearSize == 0u;
                    ctx.R1 = clearSize;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800ED55u;
                    Funcs.MemoryClear8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800ED54u)) {
                        return;
                    }
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 1, 3, 1);
                // The pointer is read again from 0x203B0D0 rather than taken from R0, because R0
                // after MemoryClear8 need not hold it. The same read also serves the path that
                // skipped allocation.
                ctx.R0 = Loads.Word(ctx.R4, 3157310512u);
                Memory.Write32(ctx.R0, ctx.R5);
                uint oldSp1 = ctx.R13;
                ctx.R4 = Memory.Read32(oldSp1, 1191200512u);
                ctx.R5 = Memory.Read32(oldSp1 + 4u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(oldSp1, 2);
                ctx.R13 = oldSp1 + 8u;
                uint oldSp2 = ctx.R13;
                // The saved R14 is popped into R0 and used as the return target. A target in
                // 0x800ED3A to 0x800ED63 raises a jump error.
                ctx.R0 = Memory.Read32(oldSp2, 0u);
                ctx.R13 = oldSp2 + 4u;
                uint branchTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
                if ((branchTarget & ~1u) != pcNext) {
                    if ((branchTarget & ~1u) - 0x800ED3Au < 42u) {
                        throw Recomp.JumpError("sub_800ED38", 0x800ED5Cu, branchTarget);
                    }
                    Recomp.IndirectJump(ctx, branchTarget);
                }
            }
        }
    }
}
