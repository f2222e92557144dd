/*
 * Divides two signed 24.8 fixed-point values on the emulated CPU: R0 by R1, with the quotient
 * returned in R0. A zero divisor yields 0x7fffffff, and a zero dividend yields 0, both without a
 * call. Otherwise it records both sign bits, turns each operand into its magnitude and calls
 * u24_8_div with R4 and R5 holding the signs. If the signs differ, it negates R0 afterwards. R4,
 * R5 and R14 are kept on the emulated stack, and the popped R14 decides how control leaves.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void s24_8_div(RecompContext ctx) {
            // Bit 0 is cleared so that it matches the same masked comparison on the popped value
            // at exit, which picks between a plain return and an indirect jump.
            uint returnAddress = ctx.R14 & ~1u;
            // Cycles are charged and pending events are serviced before any register or stack
            // change, so event handlers see the state at entry.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // The 12-byte push keeps the caller's R4 and R5, which are reused for the signs, and
            // R14, which the call below overwrites. Every exit pops these same three words.
            ctx.R13 = ctx.R13 - 12u;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // Each shift keeps only the sign bit. For example, R0 = 0xFFFFFE00 (−2.0) gives R2 =
            // R5 = 1. R2 and R3 steer the negations before the call, and R4 and R5 are compared
            // after it.
            ctx.R2 = ctx.R0 >> 31;
            ctx.R5 = ctx.R2;
            ctx.R3 = ctx.R1 >> 31;
            ctx.R4 = ctx.R3;
            {
                // A compare with zero always leaves C set and V clear, so only N and Z depend on
                // R1.
                uint _value = ctx.R1;
                ctx.N = ((int)_value < 0);
                ctx.Z = (_value == 0x00000000u);
                ctx.C = (_value >= 0x00000000u);
                ctx.V = (((_value ^ 0x00000000u) & (_value ^ (uint)((int)_value - 0x00000000u))) & 0x80000000u) != 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_s24_8_div_f0;
                }
            }
            // Division by zero returns 0x7fffffff whatever the dividend's sign, then skips
            // straight to the restore path.
            Scheduler.Cycles += (1) + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 0x7fffffffu;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_u24_8_div;
        L_s24_8_div_f0:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // A zero dividend gives 0 directly, without reaching the unsigned routine.
                uint _value = ctx.R0;
                ctx.Z = (_value == 0x00000000u);
                ctx.C = (_value >= 0x00000000u);
                ctx.V = (((_value ^ 0x00000000u) & (_value ^ (uint)((int)_value - 0x00000000u))) & 0x80000000u) != 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_s24_8_div_f1;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 0x00000000u;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = ctx.R0 == 0x00000000u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_u24_8_div;
        L_s24_8_div_f1:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // A negative dividend is negated to its magnitude. 0x80000000 negates to itself.
                uint _value = ctx.R2;
                ctx.Z = (_value == 0x00000000u);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_u24_8_div_f2;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0x00000000u - ctx.R0;
        L_u24_8_div_f2:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _value = ctx.R3;
                ctx.N = ((int)_value < 0);
                ctx.Z = (_value == 0x00000000u);
                ctx.C = (_value >= 0x00000000u);
                ctx.V = (((_value ^ 0x00000000u) & (_value ^ (uint)((int)_value - 0x00000000u))) & 0x80000000u) != 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_u24_8_div_f4;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                // The divisor gets the same treatment. The flags set here are overwritten before
                // they are read.
                uint _result = 0x00000000u - ctx.R1;
                ctx.N = ((int)_result < 0);
                ctx.Z = (_result == 0x00000000u);
                ctx.C = (0x00000000u >= ctx.R1);
                ctx.V = (((0x00000000u ^ ctx.R1) & (0x00000000u ^ _result)) & 0x80000000u) != 0u;
                ctx.R1 = _result;
            }
        L_u24_8_div_f4:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set, while the resume check below uses the
            // even address.
            ctx.R14 = 0x08009e09u;
            Funcs.u24_8_div(ctx);
            // If an unwind is in progress and cannot resume here, the method returns at once,
            // leaving the three pushed words on the stack and R0 unsigned.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08009e08u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // R5 − R4 is zero when both operands had the same sign. For −2.0 / 1.0, it is 1 −
                // 0 = 1, so the result from the unsigned routine is negated.
                uint _rsrc = ctx.R5;
                uint _result = _rsrc - ctx.R4;
                ctx.N = ((int)_result < 0);
                ctx.Z = (_result == 0x00000000u);
                ctx.C = (_rsrc >= ctx.R4);
                ctx.V = (((_rsrc ^ ctx.R4) & (_rsrc ^ _result)) & 0x80000000u) != 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_u24_8_div;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                uint _result = 0x00000000u - ctx.R0;
                ctx.N = ((int)_result < 0);
                ctx.Z = (_result == 0x00000000u);
                ctx.C = (0x00000000u >= ctx.R0);
                ctx.V = (((0x00000000u ^ ctx.R0) & (0x00000000u ^ _result)) & 0x80000000u) != 0u;
                ctx.R0 = _result;
            }
        L_u24_8_div:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // This restore is shared by all three paths. It puts back R4 and R5, then pops the
            // saved R14 into R1, so R1 ends up holding the return address and not the divisor.
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 0x47084708u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8u;
            ctx.R1 = Memory.Read32(ctx.R13 + 0, 0xb5f0b5f0u);
            ctx.R13 = ctx.R13 + 4u;
            {
                uint _restoreValue = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(_restoreValue, (_restoreValue & 1u) != 0u);
                // If the popped address matches the one at entry, the C# method simply returns.
                // Otherwise a target within 0x3a bytes from 0x08009dda throws JumpError. The
                // unsigned subtraction makes addresses below that base wrap to large values, so
                // they fail this test and go to IndirectJump.
                if ((_restoreValue & ~1u) != returnAddress) {
                    if (((_restoreValue & ~1u) - 0x08009ddau) < 0x3au) {
                        throw Recomp.JumpError("s24_8_div", 0x08009e12u, _restoreValue);
                    }
                    Recomp.IndirectJump(ctx, _restoreValue);
                }
            }
        }
    }
}
