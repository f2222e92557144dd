/*
 * Runs a guest routine that passes sub_80144A4 the address of a one-word stack slot in R0. When
 * that call returns 0, it passes 5 to SetWonderMailMainMenuState; a nonzero result leaves the
 * state alone. The slot is then dropped, the saved return address popped into R0, and control
 * returns through it.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        public static void HandleWonderMailAddedScreen(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes the link register and then reserves a 4-byte slot. R0 points at that slot for
            // the call, and the routine never reads it.
            var btmp189950 = ctx.R13;
            Memory.Write32(btmp189950 - 4, ctx.R14);
            ctx.R13 = btmp189950 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8039DD7;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039DD6)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var tmp189951 = ctx.R0;
            var tmp189952 = 0u;
            var result189950 = tmp189951 - tmp189952;
            ctx.N = (int)result189950 < 0;
            ctx.Z = result189950 == 0;
            ctx.C = tmp189951 >= tmp189952;
            ctx.V = (int)((tmp189951 ^ tmp189952) & (tmp189951 ^ result189950)) < 0;
            // Only a return value of 0 sets Z and leads to state 5; comparing with 0 always leaves
            // C set and V clear.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var tmp189953 = 5u;
                ctx.N = (int)tmp189953 < 0;
                ctx.Z = tmp189953 == 0;
                ctx.R0 = tmp189953;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8039DE1;
                SetWonderMailMainMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039DE0)) return;
            }
            // Adding 4 drops the slot, and the pop of the saved link register into R0 restores R13
            // to its entry value.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            var btmp189954 = ctx.R13;
            var sptmp189954 = btmp189954;
            ctx.R0 = Memory.Read32(sptmp189954, 0u);
            ctx.R13 = btmp189954 + 4;
            var jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // A target equal to the caller's return address ends the method. A target inside this
            // routine raises JumpError, and any other is passed to IndirectJump.
            if ((jumpTarget & ~1u) != returnAddr)
            {
                switch (jumpTarget & ~1u)
                {
                    case 0x8039DCE or 0x8039DD0 or 0x8039DD2 or 0x8039DD4 or 0x8039DD6 or 0x8039DD8 or 0x8039DDA or 0x8039DDC or 0x8039DDE or 0x8039DE0 or 0x8039DE2 or 0x8039DE4: throw Recomp.JumpError("HandleWonderMailAddedScreen", 0x8039DE4, jumpTarget);
                    default: Recomp.IndirectJump(ctx, jumpTarget); break;
                }
            }
        }
    }
}
