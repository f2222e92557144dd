/*
 * Calls HandleLuminousOrbAction with the caller's R0 and R1 unchanged and then returns 1 in R0.
 * The call overwrites R14, so the link register is pushed on the guest stack first. It is popped
 * into R1 afterwards, which leaves R13 at its entry value.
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
        public static void LuminousOrbAction(RecompContext ctx)
        {
            var return_address = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint r13 = ctx.R13;
            Write32(r13 - 4, ctx.R14);
            ctx.R13 = r13 - 4;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
            ctx.R14 = 0x805bea7;
            Funcs.HandleLuminousOrbAction(ctx);
            // When the callee leaves the context unwinding and resuming at 0x805bea6 fails, the
            // method returns at once and skips the pop.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805bea6u))
                return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            var temp_r0 = 0x1u;
            ctx.N = (int)temp_r0 < 0;
            ctx.Z = temp_r0 == 0;
            ctx.R0 = temp_r0;
            var temp_r01 = ctx.R13;
            var temp_r02 = temp_r01;
            ctx.R1 = Read32(temp_r02, 3036722432u);
            ctx.R13 = temp_r01 + 4;
            var temp_r03 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(temp_r03, (temp_r03 & 1u) != 0);
            if ((temp_r03 & ~1u) != return_address) {
                // The unsigned subtraction wraps addresses below 0x805bea2 to large values, so one
                // compare catches targets from 0x805bea2 to 0x805beab and throws; other targets go
                // to IndirectJump.
                if (((temp_r03 & ~1u) - 0x805bea2) < 0xau)
                    throw Recomp.JumpError(nameof(LuminousOrbAction), 0x805beaau, temp_r03);
                Recomp.IndirectJump(ctx, temp_r03);
            }
        }
    }
}
