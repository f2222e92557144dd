/*
 * Pushes the link, calls BlindTarget with R0–R3 unchanged, then pops the saved link into R0 and
 * returns through it, adding emulated cycle costs along the way.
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
        public static void BlinkerSeedItemAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Pending scheduler events are handled once the prologue's fetch cycles reach
            // NextEvent, before any register or stack change.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080483FB;
            Funcs.BlindTarget(ctx);
            // During an unwind, the epilogue runs only if the unwind resumes at this call's return
            // point; otherwise the pushed link stays on the stack.
            if (IsUnwinding && !TryResumeAt(0x080483FA))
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
                // The window covers 0x80483F6 through 0x80483FD; a target inside it raises
                // JumpError instead of being dispatched.
                if ((target & ~1u) - 0x80483F6 < 8u) throw JumpError("BlinkerSeedItemAction", 0x80483FC, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
