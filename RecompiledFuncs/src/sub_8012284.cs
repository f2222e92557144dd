/*
 * Runs sub_80122D0, sub_80122F4 and InitializePlayerData in that order without setting any
 * arguments, keeping only R14 on the stack across the calls. The saved R14 is popped into R0 and
 * used as the return target. sub_80122A8 runs the same three calls and adds sub_8012240.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8012284(RecompContext ctx) {
            uint return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 becomes the next resume address plus one; if unwinding cannot resume there, the
            // method returns without popping.
            ctx.R14 = 134292107;
            {
                Funcs.sub_80122D0(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292106U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292111;
            {
                Funcs.sub_80122F4(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292110U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292115;
            {
                Funcs.InitializePlayerData(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292114U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                // Popping into R0 overwrites any result from InitializePlayerData, so this routine
                // returns nothing in R0.
                ctx.R0 = Memory.Read32(ctx.R13, 0);
                ctx.R13 += 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & 4294967294U) != return_address) {
                if ((ctx.R0 & 4294967294U) - 134292102U < 16U) {
                    throw Recomp.JumpError("sub_8012284", 134292116U, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
