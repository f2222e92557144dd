/*
 * Saves the link register on the stack, calls CrossEyeVisionTarget with R0–R3 as received, then
 * pops the saved link into R0 and returns through it. Emulated cycles are charged at each stage.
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
        public static void AllureSeedItemAction(RecompContext ctx)
        {
            // Link with the Thumb bit cleared; if the popped address matches it, the final jump is
            // a plain C# return.
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The odd value marks a Thumb return; with bit 0 cleared it equals the resume address
            // checked below.
            ctx.R14 = 0x08048407;
            Funcs.CrossEyeVisionTarget(ctx);
            if (IsUnwinding && !TryResumeAt(0x08048406))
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
                // Unsigned window check: 0x8048404 gives 2 and throws, while 0x8048400 wraps to
                // 0xFFFFFFFE and goes to IndirectJump.
                if ((target & ~1u) - 0x8048402 < 8u) throw JumpError("AllureSeedItemAction", 0x8048408, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
