/*
 * Sign-extends the low 16 bits of R0 and R1 and forwards them to sub_809ABB4, saving only the
 * return address on the emulated stack.
 */
using System.Runtime;

using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80A2584(RecompContext ctx)
        {
            ulong startPc = ctx.R14 & ~1UL;
            Scheduler.Cycles += ROMFetch(5, 1, 1, 0, 0);
            if(Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint stackTop = ctx.R13;
            Write32(stackTop - 4, ctx.R14);
            ctx.R13 = stackTop - 4;
            // Both arguments are narrowed the same way, so 65535 becomes -1 and 32768 becomes
            // -32768.
            ctx.R1 <<= 16;
            ctx.R1 = (uint)((int)ctx.R1 >> 16);
            ctx.R0 <<= 16;
            uint extended = (uint)((int)ctx.R0 >> 16);
            ctx.N = (int)extended < 0;
            ctx.Z = extended == 0;
            ctx.C = (ctx.R0 & 0x8000) != 0;
            ctx.R0 = extended;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134882707;
            Funcs.sub_809ABB4(ctx);
            if (IsUnwinding)
            {
                // If the callee unwinds and TryResumeAt rejects the resume value, this method
                // returns without popping the saved return address.
                if (!TryResumeAt(134882706)) return;
            }
            Scheduler.Cycles += (1 + ROMFetch(0, 0, 1, 0, 1));
            uint returnSlot = ctx.R13;
            // The return address is popped into R0, so R0 holds it on return. Returning to startPc
            // ends the C# call, a target within the 16 bytes from 134882694 throws JumpError, and
            // any other target goes through IndirectJump.
            ctx.R0 = Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            uint aligned = target & ~1u;
            if (aligned != startPc)
            {
                if (aligned >= 134882694 && aligned < 134882694 + 16)
                {
                    throw Recomp.JumpError("sub_80A2584", 134882708u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        } /* end sub_80A2584(...) */
    } /* end class Original */
} /* end class Funcs */
