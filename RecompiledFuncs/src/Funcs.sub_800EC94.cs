/*
 * Returns in R0 the byte at offset 9 of the 36-byte record that sub_800ECB8 finds for the low 16
 * bits of R0. It works like EffectiveMoveHasSineWobble but reads the byte after the one that
 * method reads. R14 is pushed around the call and popped into R1 to decide how to return.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_800EC94(RecompContext ctx) {
                uint pcNext = ctx.R14 & ~1u;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint oldSp = ctx.R13;
                Memory.Write32(oldSp - 4u, ctx.R14);
                ctx.R13 = oldSp - 4u;
                // For R0 = 0x10002 the index is 2, the record is at 0x80BDC0C, and the byte is
                // read from 0x80BDC15.
                ctx.R0 = ctx.R0 << 16;
                uint shifted = ctx.R0 >> 16;
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0u;
                ctx.C = (ctx.R0 & 0x8000u) != 0u;
                ctx.R0 = shifted;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800EC9Fu;
                Funcs.sub_800ECB8(ctx);
                // While unwinding, execution goes on here only if TryResumeAt accepts the resume
                // address; otherwise the method returns at once.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EC9Eu)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                ctx.R0 = Memory.Read8(ctx.R0 + 9u, 1191724808u);
                uint oldSp1 = ctx.R13;
                ctx.R1 = Memory.Read32(oldSp1, 469834753u);
                ctx.R13 = oldSp1 + 4u;
                uint branchTarget = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
                // A popped target equal to the entry R14 is a plain return. One in 0x800EC96 to
                // 0x800ECA3 raises a jump error, and any other goes to Recomp.IndirectJump.
                if ((branchTarget & ~1u) != pcNext) {
                    if ((branchTarget & ~1u) - 0x800EC96u < 14u) {
                        throw Recomp.JumpError("sub_800EC94", 0x800ECA2u, branchTarget);
                    }
                    Recomp.IndirectJump(ctx, branchTarget);
                }
            }
        }
    }
}
