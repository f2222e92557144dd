/*
 * Calls HandlePounceOrb with 8 placed in R2, while R0 and R1 pass through from the caller, then
 * returns 1 in R0. The link register is saved on the guest stack around the call and popped into
 * R1 for the return, so the stack is balanced on the normal path.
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
        public static void PounceOrbAction(RecompContext ctx)
        {
            var return_address = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint r13 = ctx.R13;
            Write32(r13 - 4, ctx.R14);
            ctx.R13 = r13 - 4;
            // The move of 8 also sets N and Z as a flag-setting move would: 8 gives N false and Z
            // false.
            var temp_r0 = 0x8u;
            ctx.N = (int)temp_r0 < 0;
            ctx.Z = temp_r0 == 0;
            ctx.R2 = temp_r0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
            ctx.R14 = 0x805bec1;
            Funcs.HandlePounceOrb(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805bec0u))
                return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            var temp_r01 = 0x1u;
            ctx.N = (int)temp_r01 < 0;
            ctx.Z = temp_r01 == 0;
            ctx.R0 = temp_r01;
            var temp_r02 = ctx.R13;
            var temp_r03 = temp_r02;
            ctx.R1 = Read32(temp_r03, 0u);
            ctx.R13 = temp_r02 + 4;
            var temp_r04 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(temp_r04, (temp_r04 & 1u) != 0);
            // Matching the caller's address just ends the method. A target between 0x805beba and
            // 0x805bec5 throws JumpError, and anything else is handed to IndirectJump.
            if ((temp_r04 & ~1u) != return_address) {
                if (((temp_r04 & ~1u) - 0x805beba) < 0xcu)
                    throw Recomp.JumpError(nameof(PounceOrbAction), 0x805bec4u, temp_r04);
                Recomp.IndirectJump(ctx, temp_r04);
            }
        }
    }
}
