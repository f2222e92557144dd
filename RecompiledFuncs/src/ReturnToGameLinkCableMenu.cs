/*
 * Runs a guest routine that passes sub_80144A4 the address of a one-word stack slot in R0. When
 * that call returns 0, it passes 8 to SetWonderMailMainMenuState; any other result sets nothing.
 * The slot is then dropped, and the saved return address is popped into R0 and jumped to.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        public static void ReturnToGameLinkCableMenu(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes the link register and then reserves the 4-byte slot whose address becomes R0
            // for sub_80144A4.
            var btmp189930 = ctx.R13;
            Memory.Write32(btmp189930 - 4, ctx.R14);
            ctx.R13 = btmp189930 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8039D93;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039D92)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var tmp189931 = ctx.R0;
            var tmp189932 = 0u;
            var result189930 = tmp189931 - tmp189932;
            ctx.N = (int)result189930 < 0;
            ctx.Z = result189930 == 0;
            ctx.C = tmp189931 >= tmp189932;
            ctx.V = (int)((tmp189931 ^ tmp189932) & (tmp189931 ^ result189930)) < 0;
            // Z is set only for a return value of 0. For example, 0 gives 0 - 0 = 0 and leads to
            // state 8, while 1 skips to the exit.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var tmp189933 = 8u;
                ctx.N = (int)tmp189933 < 0;
                ctx.Z = tmp189933 == 0;
                ctx.R0 = tmp189933;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8039D9D;
                SetWonderMailMainMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039D9C)) return;
            }
            // Adding 4 drops the slot, and the pop of the saved link register into R0 brings R13
            // back to its entry value.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            var btmp189934 = ctx.R13;
            var sptmp189934 = btmp189934;
            ctx.R0 = Memory.Read32(sptmp189934, 0u);
            ctx.R13 = btmp189934 + 4;
            var jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // A match with the caller's return address ends the method. A target inside this
            // routine raises JumpError, and any other target goes to IndirectJump.
            if ((jumpTarget & ~1u) != returnAddr)
            {
                switch (jumpTarget & ~1u)
                {
                    case 0x8039D8A or 0x8039D8C or 0x8039D8E or 0x8039D90 or 0x8039D92 or 0x8039D94 or 0x8039D96 or 0x8039D98 or 0x8039D9A or 0x8039D9C or 0x8039D9E or 0x8039DA0: throw Recomp.JumpError("ReturnToGameLinkCableMenu", 0x8039DA0, jumpTarget);
                    default: Recomp.IndirectJump(ctx, jumpTarget); break;
                }
            }
        }
    }
}
