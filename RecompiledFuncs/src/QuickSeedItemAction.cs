/*
 * Calls BoostSpeed with R0 and R1 as received, R2 set to 0 and R3 set to 1, keeping the link on
 * the stack during the call. It then pops the link into R0 and leaves through it.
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
        public static void QuickSeedItemAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // R2 is set without touching flags; only the move of 1 into R3 updates N and Z.
            ctx.R2 = 0;
            // Both N and Z come out false for the value 1.
            uint local_r3 = 1u;
            ctx.N = (int)local_r3 < 0;
            ctx.Z = local_r3 == 0;
            ctx.R3 = local_r3;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048417;
            Funcs.BoostSpeed(ctx);
            if (IsUnwinding && !TryResumeAt(0x08048416))
            {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp_offset_0 = ctx.R13;
            uint pop_0 = sp_offset_0;
            ctx.R0 = Read32(pop_0, 0u);
            ctx.R13 = sp_offset_0 + 4;
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress)
            {
                // The window spans 12 bytes starting at 0x804840E; for example, 0x8048416 gives 8,
                // which is below 12, so it throws.
                if ((target & ~1u) - 0x804840E < 12u) throw JumpError("QuickSeedItemAction", 0x8048418, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
