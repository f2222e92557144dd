/*
 * Calls sub_8086448 with the registers it received, then calls sub_80866C4 with a fixed value in
 * R0, and returns. Only R14 is saved across the two calls: it is pushed on entry and popped into
 * R0, which becomes the jump target.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;
    
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_808CD9C(RecompContext ctx) {
            uint NextFunc = ctx.R14 & 4294967294u;
            Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13_7 = ctx.R13;
            uint temp_r14_2 = ctx.R14;
            Memory.Write32(temp_r13_7 - 4u, temp_r14_2);
            ctx.R13 = temp_r13_7 - 4u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The return address has bit 0 set. If an unwind is in progress and TryResumeAt
            // rejects the address with that bit cleared, the method returns without making the
            // second call.
            ctx.R14 = 134794659u;
            // Branching to sub_8086448
            sub_8086448(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134794658u)) {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135293308u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134794665u;
            // Branching to sub_80866C4
            sub_80866C4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134794664u)) {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint temp_r13_8 = ctx.R13;
            // Because the popped R14 goes into R0, any value sub_80866C4 left in R0 is lost.
            ctx.R0 = Memory.Read32((temp_r13_8 + 0u), 1769761148u);
            ctx.R13 = temp_r13_8 + 4u;
            uint __target = ctx.R0;
            Scheduler.Cycles += JumpCycles(__target, (__target & 1u) != 0);
            if ((__target & ~1u) != NextFunc) {
                if ((__target & ~1u) is >= 134794654u and < 134794672u) {
                    throw Recomp.JumpError("sub_808CD9C", 134794666u, __target);
                }
                Recomp.IndirectJump(ctx, __target);
            }

        }
    }
}
