/*
 * Formats text into a 500-byte stack buffer with FormatString, then passes that buffer to
 * PrintStringOnWindow along with the incoming R0, R1, R3 and the caller's first stack argument.
 * R4–R6 and R14 are saved on entry, R8 below them, and all are restored in reverse order before
 * the return address is popped. Before each call R14 is set to a return address. If Recomp is
 * unwinding and cannot resume there, the method returns at once without restoring anything.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void PrintFormattedStringOnWindow(RecompContext ctx)
        {
            uint thisFuncPtr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 2, 3, 0, 1);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            uint sp = ctx.R13;
            uint pushBase = sp - 16u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R6);
            Memory.Write32(pushBase + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 4);
            ctx.R13 = sp - 16u;
            // R8 is pushed through R6, just below the four saved registers, and then 0x1F8 bytes
            // are reserved for locals.
            ctx.R6 = ctx.R8;
            uint highPushSp = ctx.R13;
            Memory.Write32(highPushSp - 4u, ctx.R6);
            ctx.R13 = highPushSp - 4u;
            ctx.R13 -= 0x1f8;
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            var r2 = ctx.R2;
            var r31 = 0u;
            var r0 = r2 + r31;
            ctx.C = r0 < r2;
            ctx.V = (int)((r2 ^ r0) & (r31 ^ r0)) < 0;
            ctx.R0 = r0;
            ctx.R8 = ctx.R3;
            // SP+0x20C is 0x1F8 of locals plus 4 for R8 plus 16 for the first push. That is the
            // word just above the saved registers, the caller's first stack argument.
            ctx.R4 = Loads.Word(ctx.R13 + 0x20c, 2835458305u);
            // FormatString gets the incoming R2 in R0, the buffer start SP+4 in R1, its end
            // SP+0x1F8 in R2, and 0 in R3.
            ctx.R2 = ctx.R13 + 0x1f8;
            ctx.R1 = ctx.R13 + 0x4;
            var num = 0u;
            ctx.N = (int)num < 0;
            ctx.Z = num == 0;
            ctx.R3 = num;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134303757u;
            FormatString(ctx);
            // TryResumeAt is given the address placed in R14, with bit 0 cleared.
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134303756u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 2, 1, 1);

            // Writes zero to SP+0x1F7, the last byte of the buffer, so the text is terminated even
            // if FormatString filled it completely.
            ctx.R1 = 0x1f7u;
            ctx.R1 += ctx.R13;
            ctx.R0 = 0;
            Memory.Write8(ctx.R1, (byte)ctx.R0);

            // The saved stack argument is placed at SP so PrintStringOnWindow finds it as its own
            // stack argument; R0, R1 and R3 get back the values the caller passed.
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R0 = ctx.R5;
            var r61 = ctx.R6;
            var r31_1 = 0u;
            var r11 = r61 + r31_1;
            ctx.N = (int)r11 < 0;
            ctx.Z = r11 == 0;
            ctx.C = r11 < r61;
            ctx.V = (int)((r61 ^ r11) & (r31_1 ^ r11)) < 0;
            ctx.R1 = r11;
            ctx.R2 = ctx.R13 + 0x4u;
            ctx.R3 = ctx.R8;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            
            ctx.R14 = 134303779u;
            PrintStringOnWindow(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134303778u)) return;

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);

            // Releases the buffer, restores R8 through R3, then R4–R6, and pops the return address
            // into R0.
            ctx.R13 += 0x1f8;
            uint highPopSp = ctx.R13;
            ctx.R3 = Memory.Read32(highPopSp, 3161504880u);
            ctx.R13 = highPopSp + 4u;
            ctx.R8 = ctx.R3;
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
                // Targets inside the 66-byte window from 134303730 raise a JumpError; other
                // targets that differ from the caller's return address go to Recomp.IndirectJump.
                if((destination & ~1u) - 134303730u < 66u)
                    throw Recomp.JumpError("PrintFormattedStringOnWindow", 134303788u, destination);
                Recomp.IndirectJump(ctx, destination);
            }
            
            return;
        }
    }
}
