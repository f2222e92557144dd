/*
 * Calls InvisibleStatusTarget with R1 set to a copy of R0, then reports 1 in R0. R14 is saved on
 * the emulated stack around the call and popped into R1 at the end. If it matches the entry return
 * address the method just returns; otherwise it is handed to an indirect jump.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.Intrinsics.X86;

namespace RecompiledFuncs
{
    public static partial class Funcs {
        public static partial class Original {
            public static void InvisifyOrbAction(RecompContext ctx)
            {
                uint r152 = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint r153 = ctx.R13;
                uint r154 = r153 - 4;
                Memory.Write32(r154, ctx.R14);
                ctx.R13 = r153 - 4;
                // Adding zero copies R0 into R1 and sets flags from the value. N and Z follow the
                // value, while C and V always come out false because the sum equals the operand.
                uint r162 = ctx.R0;
                uint r164 = 0;
                uint r163 = r162 + r164;
                ctx.N = (int)(r163) < 0;
                ctx.Z = r163 == 0;
                ctx.C = r163 < r162;
                ctx.V = (int)((r162 ^ r163) & (r164 ^ r163)) < 0;
                ctx.R1 = r163;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C130 | 1;
                Funcs.InvisibleStatusTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C130))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                uint r166 = 1;
                ctx.N = (int)(r166) < 0;
                ctx.Z = r166 == 0;
                ctx.R0 = r166;
                uint r167 = ctx.R13;
                uint r168 = r167;
                ctx.R1 = ((Memory.Read32(r168)));
                ctx.R13 = r167 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                if ((ctx.R1 & 0xFFFFFFFE) == r152) { /*tail*/return; }
                // A popped address inside this method's own span throws a jump error instead of
                // being dispatched.
                if ((ctx.R1 & 0xFFFFFFFE) >= 0x805C12A && (ctx.R1 & 0xFFFFFFFE) <= 0x805C135) throw Recomp.JumpError("InvisifyOrbAction", 0x805C134, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
