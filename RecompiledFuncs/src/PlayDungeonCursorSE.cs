/*
 * Decides from the low byte of the argument in R0 whether to call PlayFanfareSE with R0 = 301 and
 * R1 = 256. When that byte is zero the call always happens. Otherwise it happens only if the
 * signed halfword at 33746448 + 26 is greater than 1. In both cases the saved return address is
 * popped into R0 and used to return. Cycle costs are added per branch taken.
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
        public static void PlayDungeonCursorSE(RecompContext ctx)
        {
            uint lr = ctx.R14 & 4294967294u;
            Scheduler.Cycles += /* BL */ CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                uint addr_3000012 = ctx.R13;
                Memory.Write32(addr_3000012 - 4u, ctx.R14);
                ctx.R13 = addr_3000012 - 4u;
            }
            // Shifting left by 24 keeps only the low byte of the argument, so a value such as
            // 0x100 counts as zero.
            ctx.R0 = ctx.R0 << 24;
            {
                uint tmp13 = ctx.R0;
                uint tmp14 = 0u;
                uint tmp15 = tmp13 - tmp14;
                ctx.Z = tmp15 == 0u;
                ctx.V = (int)((tmp13 ^ tmp14) & (tmp13 ^ tmp15)) < 0;
                if ((ctx.Z))
                {
                    // A zero byte skips the halfword check and falls straight into the sound call
                    // below.
                    Scheduler.Cycles += /* BEQ T */ CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += /* BEQ */ 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R0 = 33746448u;
                    ctx.R1 = 26u;
                    // R0 and R1 are overwritten here, so the argument is no longer available past
                    // this point.
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3708083460u);
                    uint tmp16 = ctx.R0;
                    uint tmp17 = 1u;
                    uint tmp18 = tmp16 - tmp17;
                    ctx.N = (int)tmp18 < 0;
                    ctx.Z = tmp18 == 0u;
                    ctx.C = tmp16 >= tmp17;
                    ctx.V = (int)((tmp16 ^ tmp17) & (tmp16 ^ tmp18)) < 0;
                    // Z or N != V means signed less-or-equal. A halfword of 1 gives 0 and Z, so it
                    // skips. A halfword of -1 gives -2 with N set and V clear, so it skips too. A
                    // halfword of 2 gives 1 and falls through to play the sound.
                    if ((ctx.Z || ctx.N != ctx.V))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto addr_80830A6;
                    }
                }
            }
            Scheduler.Cycles += /* BNE T */ 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R0 = 301u;
            ctx.R1 = 128u;
            {
                uint tmp19 = ctx.R1 << 1;
                ctx.N = (int)tmp19 < 0;
                ctx.Z = tmp19 == 0u;
                ctx.C = (ctx.R1 & 2147483648u) != 0u;
                ctx.R1 = tmp19;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134757629u;
            // The call's odd return address 134757629 matches the resume point 134757628 once bit
            // 0 is cleared.
            Funcs.PlayFanfareSE(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134757628u))
            {
                return;
            }
            // The skip path joins here, so both paths pop the same single saved word.
            addr_80830A6:
            Scheduler.Cycles += /* Epilogue */ 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint addr_3000048 = ctx.R13;
            ctx.R0 = Memory.Read32(addr_3000048, 3994086928u);
            ctx.R13 = addr_3000048 + 4u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            if ((ctx.R0 & 4294967294u) != lr)
            {
                // Only targets in [134757602, 134757640) throw JumpError. Other addresses that
                // differ from the caller's go to IndirectJump.
                if ((ctx.R0 & 4294967294u) - 134757602u < 38u)
                {
                    throw Recomp.JumpError("PlayDungeonCursorSE", 134757630u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
