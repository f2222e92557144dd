/*
 * Runs one routine on the shared register context: it pushes R14 on the emulated stack, loads R2
 * from the word four bytes past R2, calls DecompressATGlobal, then pops the saved address and
 * returns or jumps through it, adding cycle counts to the scheduler.
 */
using System;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void DecompressATGlobalFile(RecompContext ctx)
            {
                // The low bit is cleared so the later comparison with the popped address ignores
                // it.
                uint callerLR = ctx.R14 & 0xFFFFFFFE;
                AGBModern.Scheduler.Cycles += 1 + ROMFetch(0, 1, 2, 1, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { HandleEvents(ctx); }
                uint r4 = ctx.R13;
                // Adding 4294967292 wraps to subtracting four, so this is a downward push.
                Write32(r4 + 4294967292, ctx.R14);
                ctx.R13 = r4 + 4294967292;
                ctx.R2 = Word(ctx.R2 + 4, 4160944130u);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134262321;
                Funcs.DecompressATGlobal(ctx);
                // When unwinding cannot resume here, the pop and return are skipped.
                if (IsUnwinding && !TryResumeAt(134262320))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                uint r3 = ctx.R13;
                uint r1_30 = r3;
                ctx.R1 = Read32(r1_30, 3052451312u);
                ctx.R13 = r3 + 4;
                uint r1_32 = ctx.R1;
                AGBModern.Scheduler.Cycles += JumpCycles(r1_32, (r1_32 & 1) != 0u);
                if ((r1_32 & 4294967294u) != callerLR)
                {
                    // Unsigned wrap makes this true only for addresses 134262314 through
                    // 134262323.
                    if (((r1_32 & 4294967294u) - 134262314u) < 10u)
                    {
                        throw JumpError("DecompressATGlobalFile", 134262322, r1_32);
                    }
                    IndirectJump(ctx, r1_32);
                }
            }
        }
    }
}
