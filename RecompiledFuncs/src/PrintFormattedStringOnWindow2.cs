/*
 * Formats text into a 500-byte stack buffer with FormatString, then hands it to
 * PrintStringOnWindow2 along with the incoming R0, R1 and R3 and the caller's first two stack
 * arguments. R4–R6 and R14 are saved on entry, and R8 and R9 as a second block below them. Both
 * blocks are restored in reverse order before the return address is popped and checked. Each call
 * first sets R14 to a return address. If Recomp is unwinding and cannot resume there, the method
 * returns immediately, leaving the stack and registers as they are.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void PrintFormattedStringOnWindow2(RecompContext ctx)
        {
            uint thisFuncPtr = ctx.R14 & ~1u; 
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 2, 3, 1, 1);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            uint sp = ctx.R13;
            uint pushBase = sp - 16u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R6);
            Memory.Write32(pushBase + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 4);
            ctx.R13 = sp - 16u;
            // R8 and R9 are pushed through R5 and R6 as an 8-byte block, R8 at the lower address,
            // and then 0x1FC bytes are reserved.
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint highPushSp = ctx.R13;
            uint highPushBase = highPushSp - 8u;
            Memory.Write32(highPushBase, ctx.R5);
            Memory.Write32(highPushBase + 4u, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushBase, 2);
            ctx.R13 = highPushSp - 8u;
            ctx.R13 -= 0x1fc;
            ctx.R6 = ctx.R0;
            ctx.R8 = ctx.R1;
            var r21 = ctx.R2;
            var r31 = 0u;
            var r0 = r21 + r31;
            ctx.C = r0 < r21;
            ctx.V = (int)((r21 ^ r0) & (r31 ^ r0)) < 0;
            ctx.R0 = r0;
            ctx.R9 = ctx.R3;
            // 0x1FC + 8 + 16 = 0x214, so R4 and R5 take the caller's first and second stack
            // arguments from just above the saved registers.
            ctx.R4 = Loads.Word(ctx.R13 + 0x214, 2860493439u);
            ctx.R5 = Loads.Word(ctx.R13 + 0x218, 2835523842u);
            // FormatString gets the incoming R2 as R0, the buffer from SP+8 up to SP+0x1FC (500
            // bytes) in R1 and R2, and 0 in R3.
            ctx.R2 = ctx.R13 + 0x1fc;
            ctx.R1 = ctx.R13 + 0x8;
            var r01 = 0u;
            ctx.N = (int)r01 < 0;
            ctx.Z = r01 == 0;
            ctx.R3 = r01;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134303829u;
            FormatString(ctx);
            // TryResumeAt is given the address placed in R14, with bit 0 cleared.
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134303828u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 2, 2, 1);

            // Zero at SP+0x1FB, the buffer's last byte, keeps the text terminated even when
            // FormatString filled the whole buffer.
            ctx.R1 = 0x1fb;
            ctx.R1 += ctx.R13;
            ctx.R0 = 0;
            Memory.Write8(ctx.R1, (byte)ctx.R0);

            // The two saved stack arguments go to SP and SP+4 as the outgoing stack arguments; R0,
            // R1 and R3 get the caller's original values back from R6, R8 and R9.
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4u, ctx.R5);
            var r61 = ctx.R6;
            var r31_1 = 0u;
            var r11 = r61 + r31_1;
            ctx.N = (int)r11 < 0;
            ctx.Z = r11 == 0;
            ctx.C = r11 < r61;
            ctx.V = (int)((r61 ^ r11) & (r31_1 ^ r11)) < 0;
            ctx.R0 = r11;
            ctx.R1 = ctx.R8;
            ctx.R2 = ctx.R13 + 0x8;
            ctx.R3 = ctx.R9;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134303853u;
            PrintStringOnWindow2(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134303852u)) return;

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);

            // Frees the buffer, pops the saved R8 and R9 through R3 and R4, then R4–R6, and
            // finally the return address into R0.
            ctx.R13 += 0x1fc;
            uint highPopSp = ctx.R13;
            ctx.R3 = Memory.Read32(highPopSp, 1184974497u);
            ctx.R4 = Memory.Read32(highPopSp + 4u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopSp, 2);
            ctx.R13 = highPopSp + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 1191200512u);
            ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(popBase + 8u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
            ctx.R13 = popBase + 12u;
            uint returnSp = ctx.R13;
            ctx.R0 = Memory.Read32(returnSp, 0u);
            ctx.R13 = returnSp + 4u;

            var destination = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(destination, (destination & 1u) != 0);

            if((destination & ~1u) != thisFuncPtr)
            {
                // Targets inside the 74-byte window from 134303798 raise a JumpError; other
                // targets that differ from the caller's return address go to Recomp.IndirectJump.
                if((destination & ~1u) - 134303798u < 74u)
                    throw Recomp.JumpError("PrintFormattedStringOnWindow2", 134303864u, destination);
                Recomp.IndirectJump(ctx, destination);
            }
            
            return;
        }
    }
}
