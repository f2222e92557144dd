/*
 * Returns straight to the caller through R14, doing nothing but charging one fetch and the jump
 * cost.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void nullsub_205(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint m = ctx.R14;
            Cycles += CPUTiming.JumpCycles(m, (m & 1) != 0);
            // IndirectJump runs only if R14 no longer matches the value captured at entry.
            if ((m & ~1u) != returnAddress)
            {
                IndirectJump(ctx, m);
            }
        }
    }
}
