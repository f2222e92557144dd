/*
 * Forwards R0–R3 unchanged to RestoreVisionTarget inside a one-word stack frame that holds the
 * link. It then pops that link into R0 and returns through it, or jumps indirectly if it no longer
 * matches the entry link.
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
        public static void EyedropSeedItemAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048423;
            Funcs.RestoreVisionTarget(ctx);
            if (IsUnwinding && !TryResumeAt(0x08048422))
            {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp_offset_0 = ctx.R13;
            uint pop_0 = sp_offset_0;
            // Reads back the word pushed at entry; R0 also becomes the jump target below.
            ctx.R0 = Read32(pop_0, 0u);
            ctx.R13 = sp_offset_0 + 4;
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress)
            {
                // Example: target 0x0804841F clears to 0x804841E and gives a difference of 0, so
                // it throws; addresses outside the 8-byte window go to IndirectJump.
                if ((target & ~1u) - 0x804841E < 8u) throw JumpError("EyedropSeedItemAction", 0x8048424, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
