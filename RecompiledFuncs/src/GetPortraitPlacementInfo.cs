/*
 * Turns the low byte of R0 into an address and returns it in R0. It first charges cycles and
 * handles any due events, then forms the address with an addition that also sets the N, Z, C and V
 * flags, and leaves through R14.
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
        public static void GetPortraitPlacementInfo(RecompContext ctx) {
            uint NextFunc = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // The two shifts keep only the low byte of R0 and scale it by 8, so R0 = 261 keeps 5
            // and yields 40, giving 135296324 + 40 = 135296364 after the addition.
            ctx.R0 = (uint)(ctx.R0 << 24);
            ctx.R0 = (uint)(ctx.R0 >> 21);
            ctx.R1 = 135296324u;
            uint temp_r0 = ctx.R0;
            uint temp_r1 = ctx.R1;
            uint var_r0 = temp_r0 + temp_r1;
            ctx.N = (int)(var_r0) < ((int)0u);
            ctx.Z = var_r0 == 0u;
            ctx.C = var_r0 < temp_r0;
            ctx.V = ((int)((temp_r0 ^ var_r0) & (temp_r1 ^ var_r0))) < ((int)0u);
            ctx.R0 = var_r0;
            uint __target = ctx.R14;
            Scheduler.Cycles += JumpCycles(__target, (__target & 1u) != 0);
            if ((__target & ~1u) != NextFunc) {
                if ((__target & ~1u) is >= 134794674u and < 134794688u) {
                    throw Recomp.JumpError("GetPortraitPlacementInfo", 134794680u, __target);
                }
                Recomp.IndirectJump(ctx, __target);
            }

        }
    }
}
