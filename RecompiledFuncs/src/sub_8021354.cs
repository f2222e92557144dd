/*
 * Runs a fixed sequence of setup calls against the structure whose pointer is stored at 33796736.
 * The low byte of the argument stays in R4 across every call, and R5 holds the fixed address so
 * the base can be reloaded after each call. The order is ResetUnusedInputStruct, then ShowWindows
 * on base+0x7C with R1 and R2 zero, then sub_8021664 with its result stored at base+0x62, then
 * MenuUpdatePagesData on base+0x40, sub_8021410 and sub_8021494. AddMenuCursorSprite on base+0x40
 * follows only when the kept byte is nonzero. R4 and R5 are restored on exit.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using Loads = LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8021354(RecompContext ctx)
        {
            uint targetFunction = ctx.R14 & ~1u; // Strip the thumb bit. This gets set when the game uses a branch instruction.

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // R4, R5 and the return address are pushed lowest address first, because the argument
            // byte and the fixed address live in R4 and R5 during the calls below.
            uint stackPointer = ctx.R13;
            uint stackAddress = stackPointer - 12;
            Memory.Write32(stackAddress, ctx.R4);
            Memory.Write32(stackAddress + 4, ctx.R5);
            Memory.Write32(stackAddress + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackAddress, 3);
            ctx.R13 = stackPointer - 12;

            // Adding 0 copies R0 into R4 as a Thumb ADDS would. The shift pair then keeps only the
            // low byte, so an argument of 0x100 counts as zero and skips the cursor sprite.
            uint _value = ctx.R0;
            uint _value2 = (uint)0x0;
            uint value = _value + _value2;

            ctx.V = (int)(((_value ^ value) & (_value2 ^ value)) & 0x80000000) != 0;

            ctx.R4 = value;
            ctx.R4 = (uint)ctx.R4 << 24;
            uint _value3 = (uint)ctx.R4 >> 24;
            uint value2 = _value3;

            ctx.N = ((int)value2) < 0;
            ctx.Z = value2 == 0;
            ctx.C = ((ctx.R4 & (1u << 23)) != 0);

            ctx.R4 = value2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8021361;
            Funcs.ResetUnusedInputStruct(ctx);
            // If the callee began an unwind and this address is not accepted for resuming, the
            // method returns at once with R4, R5 and SP not yet restored here.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021360)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // R5 is callee-saved under the ARM calling convention, so it still holds this address
            // after each of the calls that follow.
            ctx.R5 = 33796736;
            ctx.R0 = Loads.Word(ctx.R5, 553656576);
            uint _value4 = ctx.R0;
            uint _value5 = (uint)0x7c;
            uint value3 = _value4 + _value5;

            ctx.C = value3 < _value4;
            ctx.V = (int)(((_value4 ^ value3) & (_value5 ^ value3)) & 0x80000000) != 0;

            ctx.R0 = value3;
            ctx.R1 = 0;
            uint _value7 = (uint)0x0;
            value = _value7;

            ctx.N = ((int)value) < 0;
            ctx.Z = value == 0;

            ctx.R2 = value;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802136F;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802136E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8021373;
            Funcs.sub_8021664(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021372)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            // sub_8021664's result is moved to R1 before the base is reloaded into R0, and only
            // its low 16 bits are stored at base+0x62.
            ctx.R1 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R5, 845296226);
            ctx.R2 = ctx.R0;
            ctx.R2 = ctx.R2 + (uint)(0x62);

            Memory.Write16(ctx.R2, (ushort)ctx.R1);
            uint _value11 = ctx.R0;
            uint _value12 = (uint)0x40;
            uint value5 = _value11 + _value12;

            ctx.N = ((int)value5) < 0;
            ctx.Z = value5 == 0;
            ctx.C = value5 < _value11;
            ctx.V = (int)(((_value11 ^ value5) & (_value12 ^ value5)) & 0x80000000) != 0;

            ctx.R0 = value5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8021383;
            // MenuUpdatePagesData runs only after the halfword at base+0x62 has been written, and
            // sub_8021410 and sub_8021494 follow in that order.
            Funcs.MenuUpdatePagesData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021382)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8021387;
            Funcs.sub_8021410(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021386)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802138B;
            Funcs.sub_8021494(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802138A)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _value13 = ctx.R4;
            uint _value14 = (uint)0x0;
            uint value6 = _value13 - _value14;

            ctx.N = ((int)value6) < 0;
            ctx.Z = value6 == 0;
            ctx.C = _value13 >= _value14;
            ctx.V = (int)(((_value13 ^ _value14) & (_value13 ^ value6)) & 0x80000000) != 0;

            // A zero R4 skips AddMenuCursorSprite, and both paths meet at the restore below.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R5, 4159830001);
                uint _value8 = ctx.R0;
                uint _value9 = (uint)0x40;
                uint value4 = _value8 + _value9;

                ctx.N = ((int)value4) < 0;
                ctx.Z = value4 == 0;
                ctx.C = value4 < _value8;
                ctx.V = (int)(((_value8 ^ value4) & (_value9 ^ value4)) & 0x80000000) != 0;

                ctx.R0 = value4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8021397;
                Funcs.AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021396)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _stackPointer3 = ctx.R13;
            uint _stackAddress3 = _stackPointer3;
            // R4 and R5 are popped as a pair, with SequentialSaving taken off for the second read.
            // The return address is then popped into R0, so R0 ends up holding that address rather
            // than any value from the calls.
            ctx.R4 = Memory.Read32(_stackAddress3, 1191200512);
            uint _stackAddress4 = _stackPointer3 + 4;
            ctx.R5 = Memory.Read32(_stackAddress4, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_stackAddress3, 2);
            ctx.R13 = _stackPointer3 + 8;
            uint _stackPointer5 = ctx.R13;
            uint _stackAddress5 = _stackPointer5;
            ctx.R0 = Memory.Read32(_stackAddress5, 2994778752);
            ctx.R13 = _stackPointer5 + 4;
            uint returnAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
            // A return address that matches the entry value returns normally. An address inside
            // this body after the entry point raises JumpError, and any other address goes to
            // IndirectJump.
            if ((returnAddress & ~1u) != targetFunction)
            {
                if ((returnAddress & ~1u) is >= 0x8021356 and < 0x80213A0) // Native function
                {
                    throw Recomp.JumpError("sub_8021354", 0x802139A, returnAddress);
                }
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }
    }
}
