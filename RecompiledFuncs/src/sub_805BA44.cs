/*
 * Runs a small guest routine on ctx: it saves R14 on the stack, calls sub_807D3CC, then returns 1
 * in R0 whatever that call left there.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_805BA44(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x807d3cc
            ctx.R14 = 0x0805BA4B;
            // If an unwind is in progress and execution cannot resume at 0x0805BA4A, the method
            // leaves at once.
            Funcs.sub_807D3CC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805BA4A)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            {
                uint value = 1;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R0 = value;
            }
            {
                uint addr = ctx.R13;
                // Pops the saved R14 as the return target. One that is not the caller's address
                // throws when it lies in 0x0805BA46 up to 0x0805BA50, and otherwise goes through
                // IndirectJump.
                ctx.R1 = Read32(addr + 0, 0xB5F0B5F0);
                ctx.R13 = addr + 4;
            }
            {
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                var target = ctx.R1;
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) - 0x0805BA46u < 10u) { throw Recomp.JumpError("sub_805BA44", 0x0805BA4Eu, target); }
                    Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
        }
    }
}
