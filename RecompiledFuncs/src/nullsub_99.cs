/*
 * Does nothing but charge one fetch, service any pending events and return through the link
 * register, jumping indirectly only if R14 was changed meanwhile.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void nullsub_99(LibRecomp.RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }

            // HandleEvents may alter R14, so the target is re-read rather than reused.
            uint target = ctx.R14;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress)
            {
                IndirectJump(ctx, target);
            }
        }
    }
}
