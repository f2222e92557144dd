/*
 * Runs a guest routine on the emulated registers in ctx. It keeps the caller's R0 and R1 in R5 and
 * R4 for later use as message arguments, then calls sub_8069D18 with the address of a four-byte
 * stack slot. If that call's low byte is nonzero, one message is shown. Otherwise sub_804AD34 is
 * called with the same slot, and one of two further messages is chosen by its low byte. Each
 * message word is read from a fixed address and passed to TryDisplayDungeonLoggableMessage3_Async.
 * R4–R6 and R14 are saved on entry and restored at the end, and R0 returns either 0 or the low
 * byte of sub_804AD34's result.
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
        public static void RockSmashMoveAction(RecompContext ctx)
        {
            // Bit 0 is cleared so that the return target popped at the end can be compared with
            // this value whatever that bit holds; a match means a plain return to the C# caller.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // Once the cycle count reaches the next event, pending scheduler events are serviced
            // before any register or memory work is done.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint addr = ctx.R13;
                // Stores R4, R5, R6 and R14 at increasing addresses below R13, then takes back the
                // cycles SequentialSaving gives for four consecutive stores; R13 itself is only
                // lowered afterwards.
                Write32(addr - 16, ctx.R4);
                Write32(addr - 12, ctx.R5);
                Write32(addr - 8, ctx.R6);
                Write32(addr - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 16, 4);
            }
            ctx.R13 = ctx.R13 - 16;
            // This second drop opens a four-byte slot at R13, and its address is passed to both
            // helper calls below.
            ctx.R13 = ctx.R13 - 4;
            ctx.R5 = ctx.R0;
            {
                // Adding zero just copies R1 into R4; C and V come out false for any input.
                uint op1 = ctx.R1;
                uint op2 = 0;
                uint result = op1 + op2;
                ctx.C = result < op1;
                ctx.V = (int)(~(op1 ^ op2) & (op1 ^ result)) < 0;
                ctx.R4 = result;
            }
            {
                // R6 starts at 0, which is the value returned on the path where sub_8069D18
                // reports nonzero.
                uint value = 0;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R6 = value;
            }
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x8069d18
            ctx.R14 = 0x0805B9F9;
            // R14 holds the resume address with bit 0 set; if an unwind is under way and execution
            // cannot resume at that point, the check after the call leaves the method at once.
            Funcs.sub_8069D18(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B9F8)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte for the zero test, so a result such as
            // 0x100 counts as zero and falls through to the sub_804AD34 path.
            ctx.R0 = ctx.R0 << 24;
            {
                uint op1 = ctx.R0;
                uint op2 = 0;
                uint result = op1 - op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = op1 >= op2;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                // Nonzero low byte: the first message address is chosen and R6 stays 0.
                ctx.R0 = 0x080FD430;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_805BA18;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x804ad34
            ctx.R14 = 0x0805BA0F;
            Funcs.sub_804AD34(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805BA0E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            // R6 becomes the zero-extended low byte of sub_804AD34's result (for example, 0x1234
            // gives 0x34); it is both the branch test and the value returned.
            ctx.R6 = ctx.R0 >> 24;
            {
                uint value = ctx.R6;
                ctx.Z = value == 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_805BA28;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 0x080FD3F0;
        l_805BA18:
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Reads the word at the chosen address into R2 and calls the message routine with
                // the caller's R0 and R1, which were kept in R5 and R4.
                uint value = Loads.Word(ctx.R0, 0x1C211C21);
                ctx.R2 = value;
            }
            ctx.R0 = ctx.R5;
            {
                uint op1 = ctx.R4;
                uint op2 = 0;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805BA23;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805BA22)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Skips the zero-result message block, so only one message is shown.
            goto l_805BA34;
        l_805BA28:
            {
                // Reached when sub_804AD34's low byte is 0; this path shows the message from
                // 0x080FD40C and returns 0.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x080FD40C;
                uint value = Loads.Word(ctx.R0, 0x1C211C21);
                ctx.R2 = value;
            }
            ctx.R0 = ctx.R5;
            {
                uint op1 = ctx.R4;
                uint op2 = 0;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805BA35;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805BA34)) return;
        l_805BA34:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = ctx.R6;
            {
                uint op1 = ctx.R0;
                uint op2 = 0;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R0 = result;
            }
            // Drops the four-byte slot before popping the three saved registers.
            ctx.R13 = ctx.R13 + 4;
            {
                uint addr = ctx.R13;
                ctx.R4 = Read32(addr + 0, 0x47084708);
                ctx.R5 = Read32(addr + 4, 0x47084708);
                ctx.R6 = Read32(addr + 8, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 = addr + 12;
            }
            {
                uint addr = ctx.R13;
                // Pops the saved R14 into R1 as the return target.
                ctx.R1 = Read32(addr + 0, 0x00000000);
                ctx.R13 = addr + 4;
            }
            {
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                var target = ctx.R1;
                // A target other than the caller's return address throws if it lies inside this
                // routine (0x0805B9EA up to 0x0805BA44), because unsigned wraparound makes lower
                // addresses fail the test; any other target goes through IndirectJump, and the
                // method then returns.
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) - 0x0805B9EAu < 90u) { throw Recomp.JumpError("RockSmashMoveAction", 0x0805BA3Cu, target); }
                    Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
        }
    }
}
