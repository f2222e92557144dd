/*
 * Calls LowerSpeed with R2 and R3 both set to 1 and the caller's R0 and R1 passed through, then
 * returns 1 in R0. The return address is pushed before the call and popped into R1 afterwards, so
 * the guest stack is balanced on the normal path.
 */
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        public static void SlowDownMoveAction(RecompContext ctx)
        {
            var return_address = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint r13 = ctx.R13;
            Write32(r13 - 4, ctx.R14);
            ctx.R13 = r13 - 4;
            // R2 is set without touching flags, while R3 is set through a flag-setting move, so N
            // and Z reflect the value 1 when LowerSpeed is entered.
            ctx.R2 = 0x1;
            var temp_r0 = 0x1u;
            ctx.N = (int)temp_r0 < 0;
            ctx.Z = temp_r0 == 0;
            ctx.R3 = temp_r0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
            ctx.R14 = 0x805be9b;
            Funcs.LowerSpeed(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805be9au))
                return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            var temp_r01 = 0x1u;
            ctx.N = (int)temp_r01 < 0;
            ctx.Z = temp_r01 == 0;
            ctx.R0 = temp_r01;
            var temp_r02 = ctx.R13;
            var temp_r03 = temp_r02;
            ctx.R1 = Read32(temp_r03, 3036722432u);
            ctx.R13 = temp_r02 + 4;
            var temp_r04 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(temp_r04, (temp_r04 & 1u) != 0);
            // Any popped target from 0x805be92 to 0x805be9f throws JumpError; other addresses
            // besides the caller's go through IndirectJump.
            if ((temp_r04 & ~1u) != return_address) {
                if (((temp_r04 & ~1u) - 0x805be92) < 0xeu)
                    throw Recomp.JumpError(nameof(SlowDownMoveAction), 0x805be9eu, temp_r04);
                Recomp.IndirectJump(ctx, temp_r04);
            }
        }
    }
}
