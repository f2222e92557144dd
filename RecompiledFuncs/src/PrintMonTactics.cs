/*
 * Draws a list of tactic names on a window and records which ones are shown. It saves the
 * callee-saved registers and reserves 20 stack bytes: a stack-argument slot at sp, a 12-byte
 * tactic list at sp+4, and the third argument at sp+16. All drawing happens between calls to
 * sub_80073B8 and sub_80073E0, and each of those gets the fourth argument in R0. After printing a
 * header, it fills nine bytes of the second argument's buffer with 11 and has
 * GetAvailTacticsforLvl fill the local list. It then walks that list from index arg0-1, printing
 * one row per step and storing the visible entries' ids into the buffer.
 */
using AGBModern;
using LibRecomp;
#nullable enable
#pragma warning disable CS0164
#pragma warning disable CS0219
#pragma warning disable CS1717
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void PrintMonTactics(RecompContext ctx)
            {
            // This is the return address with the Thumb bit cleared. The epilogue compares the
            // popped address against it to tell a normal return from a redirected jump.
            uint return_address = ctx.R14 &~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 3, 3, 0, 0);
            // Pending scheduler events are serviced whenever the cycle count reaches the next
            // event time. The same check repeats at each loop head.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes r4-r7 and lr (20 bytes). The following block saves r8-r10 by first copying
            // them into r5-r7. The epilogue restores these two groups in the reverse order.
            ctx.R13 = ctx.R13 - 20;
            AGBModern.Memory.Write32(ctx.R13, ctx.R4);
            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R5);
            AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R6);
            AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R7);
            AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 = ctx.R13 - 12;
            AGBModern.Memory.Write32(ctx.R13, ctx.R5);
            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R6);
            AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // Reserves the 20-byte locals area described in the overview.
            ctx.R13 = ctx.R13 - 20;
            // R5 takes the first argument as the list index and R9 the second argument as the
            // output buffer. The third argument is parked at sp+16. R7 keeps the fourth argument,
            // which is passed in R3 to every print call.
            ctx.R5 = ctx.R0;
            ctx.R9 = ctx.R1;
            AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R2);
            ctx.R7 = ctx.R3;
            // The index starts one entry early because the row counter starts at -1. For example,
            // with arg0 = 2, the first pass draws list[1] and the next pass draws list[2].
            ctx.R5 = ctx.R5 - 1;
            {uint _lhs = ctx.R7; uint _rhs = 0u; uint _res = _lhs + _rhs; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _lhs; ctx.V = ((int)((_lhs ^ _res) & (_rhs ^ _res)) < 0);  ctx.R0 = _res;}
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The Thumb return address is set before each call. TryResumeAt receives the same
            // address without the low bit, so an unwinding call can resume here; otherwise the
            // method returns at once.
            ctx.R14 = 134617465u;
            sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134617464u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            ctx.R0 = 135260500;
            // R2 is a pointer read from a literal address and serves as the header string. It is
            // printed with R0=16, R1=0, R3=R7 and a zero stored in the stack-argument slot.
            ctx.R2 = Loads.Word(ctx.R0, 2415955968u);
            ctx.R0 = 0;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = 16;
            ctx.R1 = 0;
            ctx.R14 = 134617483u;
            {uint _lhs = ctx.R7; uint _rhs = 0u; uint _res = _lhs + _rhs; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _lhs; ctx.V = ((int)((_lhs ^ _res) & (_rhs ^ _res)) < 0);  ctx.R3 = _res;}
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134617482u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R8 carries the second print argument for each row. It starts at 20 and grows by 12
            // per step.
            ctx.R0 = 20;
            ctx.R8 = ctx.R0;
            ctx.R1 = 11;
            ctx.R0 = ctx.R9;
            ctx.R0 = ctx.R0 + 8;
            // Writes 11 to bytes R9+8 down to R9+0. The loop stops once R0 falls below R9 in a
            // signed comparison, so nine bytes are written. 11 is also the value that ends the
            // list walk below.
            while(true)
            {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = ctx.R0 - 1;
            {uint _lhs = ctx.R0; uint _rhs = ctx.R9; uint _res = _lhs - _rhs; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _lhs >= _rhs; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;}; if (ctx.N != ctx.V) { break; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } // end do/while loop
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134617505u;
            GetLeaderInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134617504u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The byte at offset 9 of the record returned by GetLeaderInfo becomes R1. The local
            // list at sp+4 is passed in R0.
            ctx.R1 = AGBModern.Memory.Read8(ctx.R0 + 9, 4029542445u);
            ctx.R0 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134617513u;
            GetAvailTacticsforLvl(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134617512u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R6 is the row counter and starts at -1. R10 stays 0 and is stored as the stack
            // argument of every row print.
            ctx.R6 = 1;
            ctx.R6 = 0 - ctx.R6;
            ctx.R1 = 0;
            ctx.R10 = ctx.R1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
            L0:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Copies the name of tactic R4 into a buffer at a fixed address before the row is
            // formatted.
            ctx.R0 = 33742744;
            {uint _lhs = ctx.R4; uint _rhs = 0u; uint _res = _lhs + _rhs; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _lhs; ctx.V = ((int)((_lhs ^ _res) & (_rhs ^ _res)) < 0);  ctx.R1 = _res;}
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134617537u;
            CopyTacticsNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134617536u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            // Compares the tactic id with the byte at offset 148 of the structure the third
            // argument points to. A match selects the format at 135293932, and any other id
            // selects the one at 135293940. Both calls otherwise take the same arguments.
            ctx.R0 = Loads.Word(ctx.R13 + 16, 2013296640u);
            ctx.R0 = ctx.R0 + 148;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3507278092u);
            {uint _lhs = ctx.R0; uint _rhs = ctx.R4; uint _res = _lhs - _rhs; ctx.Z = _res == 0;};
            if (!ctx.Z)
            {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
            ctx.R0 = ctx.R10;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = 16;
            ctx.R1 = ctx.R8;
            ctx.R2 = 135293932;
            {uint _lhs = ctx.R7; uint _rhs = 0u; uint _res = _lhs + _rhs; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _lhs; ctx.V = ((int)((_lhs ^ _res) & (_rhs ^ _res)) < 0);  ctx.R3 = _res;}
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134617563u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134617562u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1;
            } // else
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
            ctx.R1 = ctx.R10;
            AGBModern.Memory.Write32(ctx.R13, ctx.R1);
            ctx.R0 = 16;
            ctx.R1 = ctx.R8;
            ctx.R2 = 135293940;
            {uint _lhs = ctx.R7; uint _rhs = 0u; uint _res = _lhs + _rhs; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _lhs; ctx.V = ((int)((_lhs ^ _res) & (_rhs ^ _res)) < 0);  ctx.R3 = _res;}
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134617589u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134617588u)) { return; }
            L1:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // The counter, row position and list index advance together. Skipped indexes therefore
            // still use up a row position.
            ctx.R6 = ctx.R6 + 1;
            ctx.R0 = 12;
            ctx.R8 = ctx.R8 + ctx.R0;
            ctx.R5 = ctx.R5 + 1;
            L2:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {uint _lhs = ctx.R6; uint _rhs = 9u; uint _res = _lhs - _rhs; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;};
            if (!ctx.Z && ctx.N == ctx.V)
            {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {uint _lhs = ctx.R5; uint _rhs = 0u; uint _res = _lhs - _rhs; ctx.N = (int)_res < 0; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;};
            if (ctx.N != ctx.V)
            {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {uint _lhs = ctx.R5; uint _rhs = 11u; uint _res = _lhs - _rhs; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;};
            if (!ctx.Z && ctx.N == ctx.V)
            {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R13;
            ctx.R0 = ctx.R0 + ctx.R5;
            ctx.R0 = ctx.R0 + 4;
            // This is an unsigned test, so only R6 values 0 through 8 store the id into buf[R6].
            // R6 = -1 reads as a huge unsigned value, so the row drawn before those is printed but
            // not recorded. The same holds for row 9.
            ctx.R4 = AGBModern.Memory.Read8(ctx.R0, 3624065026u);
            {uint _lhs = ctx.R6; uint _rhs = 8u; uint _res = _lhs - _rhs; ctx.Z = _res == 0; ctx.C = _lhs >= _rhs;};
            if (ctx.C && !ctx.Z)
            {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
            ctx.R1 = ctx.R9;
            ctx.R0 = ctx.R1 + ctx.R6;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R4);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {uint _lhs = ctx.R4; uint _rhs = 11u; uint _res = _lhs - _rhs; ctx.Z = _res == 0;};
            if (!ctx.Z)
            {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L0;
            }
            } // else
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {uint _lhs = ctx.R7; uint _rhs = 0u; uint _res = _lhs + _rhs; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _lhs; ctx.V = ((int)((_lhs ^ _res) & (_rhs ^ _res)) < 0);  ctx.R0 = _res;};
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134617637u;
            sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134617636u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the locals, then restores r8-r10 through r3-r5 and then r4-r7. The saved lr is
            // popped into R0 for the return branch.
            ctx.R13 = ctx.R13 + 20;
            {
                uint _addr = ctx.R13;
                ctx.R3 = AGBModern.Memory.Read32(_addr, 1184974497u);
                ctx.R4 = AGBModern.Memory.Read32(_addr + 4, 1184974497u);
                ctx.R5 = AGBModern.Memory.Read32(_addr + 8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
            }
            ctx.R13 = ctx.R13 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint _addr = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(_addr, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(_addr + 4, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(_addr + 8, 1191200512u);
                ctx.R7 = AGBModern.Memory.Read32(_addr + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
            }
            ctx.R13 = ctx.R13 + 16;
            ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 1811180532u);
            ctx.R13 = ctx.R13 + 4;
            // BX r0
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // A popped address equal to the entry return address is a plain return and needs no
            // further handling.
            if ((ctx.R0 & ~1u) != (return_address & ~1u))
            {
            // The unsigned subtraction wraps lower addresses to large values. One comparison
            // therefore tests whether the target lies in [134617438, 134617656), the range that
            // holds this method's own resume points. Such a target throws an error; any other
            // target is dispatched through IndirectJump.
            if ((ctx.R0 & ~1u) - 134617438u < 218u)
            {
            throw Recomp.JumpError("PrintMonTactics", 134617650u, ctx.R0);
            }
            Recomp.IndirectJump(ctx, ctx.R0);
            }
            }
        }
    }
}
