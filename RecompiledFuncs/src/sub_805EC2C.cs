/*
 * Packs the low halves of R1 and R2 into one word on the stack and calls sub_8070564 with R1
 * pointing at that word. It then keeps only the low byte of R0 as the result and returns through
 * the saved R14. Cycle costs are added throughout, and pending events run before the body.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_805EC2C(RecompContext ctx)
        {
            // Bit 0 is cleared so the comparison at the end ignores the mode bit carried in R14.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            // Pushes R14, then reserves a second 4-byte slot for the packed argument.
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.R13 -= 4u;
            // Packs R2's low half above R1's low half: R1=0x00001234 and R2=0x00000005 give
            // 0x00051234.
            ctx.R1 <<= 16;
            ctx.R2 <<= 16;
            uint result = ctx.R1 >> 16;
            ctx.C = (ctx.R1 & 0x8000) != 0;
            ctx.R1 = result;
            result = ctx.R1 | ctx.R2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R1 = result;
            // Stores the word and passes its address, so the callee receives a pointer rather than
            // the value.
            Write32(ctx.R13, ctx.R1);
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0u, 0u);
            ctx.R14 = 134605889u;
            Funcs.sub_8070564(ctx);
            // During unwinding, execution continues only if it can resume at this call's return
            // point, the R14 value without bit 0.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605888u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0u, 1u);
            // Zero-extends the low byte, so R0=0x1FF becomes 0xFF.
            ctx.R0 <<= 24;
            result = ctx.R0 >> 24;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = (ctx.R0 & 0x800000) != 0;
            ctx.R0 = result;
            ctx.R13 += 4u;
            uint stackPointer = ctx.R13;
            uint address = stackPointer;
            ctx.R1 = Read32(address, 0u);
            ctx.R13 = stackPointer + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A popped address other than the entry R14 is an error if it falls within the 28
            // bytes from 134605870, and is dispatched indirectly otherwise.
            if ((target & 0xFFFFFFFEu) != returnAddress)
            {
                if ((target & 0xFFFFFFFEu) - (uint)134605870 < 28)
                {
                    throw Recomp.JumpError("sub_805EC2C", 134605896u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
