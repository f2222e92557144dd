/*
 * Zeroes selected words of the block whose pointer is kept at 0x203B0D0. It clears the word at
 * offset 0 first, then three words in each of two 36-byte strides starting at offset 4. The
 * pointer is read again from 0x203B0D0 on each pass through the loop. Cycles are charged per pass
 * and pending events are handled inside the loop.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_800ED80(RecompContext ctx) {
                uint pcNext = ctx.R14 & ~1u;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 2, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint oldSp = ctx.R13;
                uint saveBase = oldSp - 8u;
                Memory.Write32(saveBase, ctx.R4);
                Memory.Write32(saveBase + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(saveBase, 2);
                ctx.R13 = oldSp - 8u;
                // The pointer is used as read, with no test for zero, so the block from
                // sub_800ED38 needs to exist before this runs.
                ctx.R2 = 0x203B0D0u;
                ctx.R1 = Loads.Word(ctx.R2, 1611161608u);
                ctx.R0 = 0u;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R4 = ctx.R2;
                // R3 is the zero value to write, R2 is the byte offset starting at 4, and R1 is a
                // counter starting at 1.
                ctx.R3 = 0u;
                ctx.R2 = 4u;
                ctx.R1 = 1u;
                uint lhs, rhs, result;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 2, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = Loads.Word(ctx.R4, 1610833923u);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Memory.Write32(ctx.R0, ctx.R3);
                    Memory.Write32(ctx.R0 + 4u, ctx.R3);
                    Memory.Write32(ctx.R0 + 8u, ctx.R3);
                    // Each pass moves the offset on by 36 and lowers the counter by 1.
                    ctx.R2 = ctx.R2 + 0x24u;
                    ctx.R1 = ctx.R1 - 1u;
                    lhs = ctx.R1;
                    rhs = 0u;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // The loop continues while the counter is at least 0 as a signed value. R1
                    // goes from 1 to 0 (N and V clear, continue), then from 0 to -1 (N set, V
                    // clear, exit). That gives exactly two passes, clearing offsets 4, 8, 12 and
                    // then 40, 44, 48.
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // R4 is popped, then the return address goes into R0. A target in 0x800ED82 to
                // 0x800EDAF raises a jump error.
                uint oldSp1 = ctx.R13;
                ctx.R4 = Memory.Read32(oldSp1, 1191200512u);
                ctx.R13 = oldSp1 + 4u;
                uint oldSp2 = ctx.R13;
                ctx.R0 = Memory.Read32(oldSp2, 0u);
                ctx.R13 = oldSp2 + 4u;
                uint branchTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
                if ((branchTarget & ~1u) != pcNext) {
                    if ((branchTarget & ~1u) - 0x800ED82u < 46u) {
                        throw Recomp.JumpError("sub_800ED80", 0x800EDA8u, branchTarget);
                    }
                    Recomp.IndirectJump(ctx, branchTarget);
                }
            }
        }
    }
}
