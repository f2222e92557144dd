/*
 * Pushes R14, sets R0 to 152 shifted left once (304) and R1 to 256, and calls PlayFanfareSE. It
 * then pops the return address into R0 and jumps back. Scheduler.Cycles is charged for each stage,
 * and events are handled first once the count reaches Scheduler.NextEvent.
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
        public static void PlayDungeonStartButtonSE(RecompContext ctx)
        {
            // The caller's address with its low bit cleared is kept for the return check at the
            // end.
            uint lr = ctx.R14 & 4294967294u;
            Scheduler.Cycles += /* BL */ CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                uint addr_3000012 = ctx.R13;
                Memory.Write32(addr_3000012 - 4u, ctx.R14);
                ctx.R13 = addr_3000012 - 4u;
            }
            ctx.R0 = 152u;
            // 152 << 1 = 304, the value passed to PlayFanfareSE in R0.
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = 128u;
            {
                // 128 << 1 = 256 in R1. C is set from bit 31 of the original R1.
                uint tmp23 = ctx.R1 << 1;
                ctx.N = (int)tmp23 < 0;
                ctx.Z = tmp23 == 0u;
                ctx.C = (ctx.R1 & 2147483648u) != 0u;
                ctx.R1 = tmp23;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134757715u;
            Funcs.PlayFanfareSE(ctx);
            // When unwinding past this point, the method exits early with the pushed return
            // address still on the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134757714u))
            {
                return;
            }
            Scheduler.Cycles += /* Epilogue */ 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint addr_3000048 = ctx.R13;
            ctx.R0 = Memory.Read32(addr_3000048, 0u);
            ctx.R13 = addr_3000048 + 4u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            if ((ctx.R0 & 4294967294u) != lr)
            {
                // The test is true only for targets from 134757702 up to 134757717, which throw
                // JumpError. Other differing targets are dispatched through IndirectJump.
                if ((ctx.R0 & 4294967294u) - 134757702u < 16u)
                {
                    throw Recomp.JumpError("PlayDungeonStartButtonSE", 134757716u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
