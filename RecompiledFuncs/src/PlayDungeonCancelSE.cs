/*
 * Saves the link register on the emulated stack and calls PlayFanfareSE with R0 = 303 and R1 =
 * 256. It then pops the saved return address into R0 and continues there. Cycles are charged to
 * Scheduler.Cycles throughout, and pending events are handled first once the count reaches
 * Scheduler.NextEvent.
 */
using AGBModern;
using LibRecomp;
using System;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void PlayDungeonCancelSE(RecompContext ctx)
        {
            // Bit 0 is cleared so the popped return address can later be compared with the
            // caller's address whatever its low bit holds.
            uint lr = ctx.R14 & 4294967294u;
            Scheduler.Cycles += /* BL */ 1 + CPUTiming.ROMFetch(4, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                uint addr_3000012 = ctx.R13;
                Memory.Write32(addr_3000012 - 4u, ctx.R14);
                ctx.R13 = addr_3000012 - 4u;
            }
            ctx.R0 = 303u;
            ctx.R1 = 128u;
            {
                // 128 shifted left once gives 256. C takes bit 31 of the old R1, which is 0 for
                // 128.
                uint tmp22 = ctx.R1 << 1;
                ctx.N = (int)tmp22 < 0;
                ctx.Z = tmp22 == 0u;
                ctx.C = (ctx.R1 & 2147483648u) != 0u;
                ctx.R1 = tmp22;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The odd value is the return address handed to the callee. The resume point checked
            // below is this value minus one.
            ctx.R14 = 134757693u;
            Funcs.PlayFanfareSE(ctx);
            // If the callee is unwinding and TryResumeAt rejects this point, the method returns at
            // once and the pushed word stays on the emulated stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134757692u))
            {
                return;
            }
            Scheduler.Cycles += /* Epilogue */ 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint addr_3000048 = ctx.R13;
            ctx.R0 = Memory.Read32(addr_3000048, 19857711u);
            ctx.R13 = addr_3000048 + 4u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            // A popped address below 134757682 wraps to a huge unsigned difference, so only
            // targets in [134757682, 134757700) throw. Other mismatches go through IndirectJump.
            if ((ctx.R0 & 4294967294u) != lr)
            {
                if ((ctx.R0 & 4294967294u) - 134757682u < 18u)
                {
                    throw Recomp.JumpError("PlayDungeonCancelSE", 134757694u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
