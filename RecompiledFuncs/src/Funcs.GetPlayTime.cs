/*
 * Leaf function that returns in R0 the fixed address 0x02038C80. InitializePlayTime stores this
 * same address at 0x0203B47C and passes it to ResetPlayTime. It uses no stack.
 */
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void GetPlayTime(RecompContext ctx)
        {
            // Bit 0 is cleared so that an unchanged R14 at the bx matches ra and returns natively.
            uint ra = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // ldr r0, =0x02038c80
            ctx.R0 = 0x2038C80u;
            // bx r14
            { uint __t = ctx.R14; AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0); if ((__t & ~1u) != ra) { if ((__t & ~1u) - 0x08094FA2u < 0x6u) throw Recomp.JumpError("GetPlayTime", 0x8094FA2u, __t); Recomp.IndirectJump(ctx, __t); } }
        }
    }
}
