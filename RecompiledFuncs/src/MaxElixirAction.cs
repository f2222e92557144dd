/*
 * Calls RestorePPTarget with R0, R1 and R3 as received and R2 set to a constant, keeping the link
 * in a one-word stack frame. It then pops the link into R0 and returns or jumps through it.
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
        public static void MaxElixirAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // 0x3E7 is 999 in decimal.
            ctx.R2 = 0x3E7;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080483CD;
            Funcs.RestorePPTarget(ctx);
            // If an unwind is resuming somewhere else, the method returns here with the link still
            // pushed.
            if (IsUnwinding && !TryResumeAt(0x080483CC))
            {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp_offset_0 = ctx.R13;
            uint pop_0 = sp_offset_0;
            ctx.R0 = Read32(pop_0, 0x03E703E7u);
            ctx.R13 = sp_offset_0 + 4;
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress)
            {
                // The window runs from 0x80483C6 for 14 bytes, so 0x80483CC gives 6 and throws.
                if ((target & ~1u) - 0x80483C6 < 14u) throw JumpError("MaxElixirAction", 0x80483CE, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
