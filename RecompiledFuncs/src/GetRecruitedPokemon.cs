/*
 * Returns a fixed value in R0 after charging its cycles and handling any due events.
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
        public static void GetRecruitedPokemon(RecompContext ctx) {
            uint NextFunc = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 33747968u;
            uint __target = ctx.R14;
            Scheduler.Cycles += JumpCycles(__target, (__target & 1u) != 0);
            // If the target with bit 0 cleared equals the entry R14 with bit 0 cleared, the method
            // simply returns to its C# caller. A target inside the window checked here throws a
            // JumpError, and any other target goes through IndirectJump.
            if ((__target & ~1u) != NextFunc) {
                if ((__target & ~1u) is >= 134794754u and < 134794760u) {
                    throw Recomp.JumpError("GetRecruitedPokemon", 134794754u, __target);
                }
                Recomp.IndirectJump(ctx, __target);
            }

        }
    }
}
