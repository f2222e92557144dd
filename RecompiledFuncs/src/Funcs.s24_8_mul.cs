/*
 * Multiplies two signed 24.8 fixed-point values on the emulated CPU, returning the product in R0.
 * If either operand is zero, it returns 0 without a call. Otherwise it saves both sign bits in R5
 * and R4, passes the magnitudes to u24_8_mul and negates the result when the signs differ. Entry,
 * the stack layout and the exit sequence match s24_8_div: R4, R5 and R14 are pushed, and the
 * popped R14 is checked against the return address masked at entry.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void s24_8_mul(RecompContext ctx) {
            // This is compared against the popped return address at exit.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // R14 must be saved because the call below overwrites it, and R4 and R5 because they
            // carry the signs across that call.
            ctx.R13 = ctx.R13 - 12u;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // R5 = sign of R0 and R4 = sign of R1, each 0 or 1.
            ctx.R2 = ctx.R0 >> 31;
            ctx.R5 = ctx.R2;
            ctx.R3 = ctx.R1 >> 31;
            ctx.R4 = ctx.R3;
            {
                // A zero R0 jumps to the zero result. A zero R1 fails the next branch and falls
                // through into the same label, so either zero operand gives 0.
                uint _value = ctx.R0;
                ctx.Z = (_value == 0x00000000u);
                ctx.C = (_value >= 0x00000000u);
                ctx.V = (((_value ^ 0x00000000u) & (_value ^ (uint)((int)_value - 0x00000000u))) & 0x80000000u) != 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_s24_8_mul_zero;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _value = ctx.R1;
                ctx.Z = (_value == 0x00000000u);
                ctx.C = (_value >= 0x00000000u);
                ctx.V = (((_value ^ 0x00000000u) & (_value ^ (uint)((int)_value - 0x00000000u))) & 0x80000000u) != 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_s24_8_mul_f0;
                }
            }
        L_s24_8_mul_zero:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 0x00000000u;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = ctx.R0 == 0x00000000u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_u24_8_mul;
        L_s24_8_mul_f0:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // A negative multiplicand becomes its magnitude, for example 0xFFFFFF00 (−1.0)
                // becomes 0x100.
                uint _value = ctx.R2;
                ctx.Z = (_value == 0x00000000u);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_u24_8_mul_f1;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0x00000000u - ctx.R0;
        L_u24_8_mul_f1:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // A negative R1 is negated likewise. The flags this sets are not read before they
                // are overwritten.
                uint _value = ctx.R3;
                ctx.N = ((int)_value < 0);
                ctx.Z = (_value == 0x00000000u);
                ctx.C = (_value >= 0x00000000u);
                ctx.V = (((_value ^ 0x00000000u) & (_value ^ (uint)((int)_value - 0x00000000u))) & 0x80000000u) != 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_u24_8_mul_f3;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                uint _result = 0x00000000u - ctx.R1;
                ctx.N = ((int)_result < 0);
                ctx.Z = (_result == 0x00000000u);
                ctx.C = (0x00000000u >= ctx.R1);
                ctx.V = (((0x00000000u ^ ctx.R1) & (0x00000000u ^ _result)) & 0x80000000u) != 0u;
                ctx.R1 = _result;
            }
        L_u24_8_mul_f3:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the odd return address, while TryResumeAt receives the even one.
            ctx.R14 = 0x08009dcbu;
            Funcs.u24_8_mul(ctx);
            // If an unwind cannot resume here, the method returns immediately without popping its
            // frame.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08009dcau)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Equal signs give a zero difference and keep the product. For −1.5 × 2.0, R5 − R4
                // = 1, so R0 is negated.
                uint _rsrc = ctx.R5;
                uint _result = _rsrc - ctx.R4;
                ctx.N = ((int)_result < 0);
                ctx.Z = (_result == 0x00000000u);
                ctx.C = (_rsrc >= ctx.R4);
                ctx.V = (((_rsrc ^ ctx.R4) & (_rsrc ^ _result)) & 0x80000000u) != 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_u24_8_mul;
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
        L_u24_8_mul:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // All paths restore R4 and R5 here. Then the saved R14 is loaded into R1, which
            // overwrites the multiplier.
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 0x47084708u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8u;
            ctx.R1 = Memory.Read32(ctx.R13 + 0, 0x00000000u);
            ctx.R13 = ctx.R13 + 4u;
            {
                uint _restoreValue = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(_restoreValue, (_restoreValue & 1u) != 0u);
                // A matching address ends the method normally. A target within 0x30 bytes from
                // 0x08009da6 throws JumpError, and any other target goes through IndirectJump.
                if ((_restoreValue & ~1u) != returnAddress) {
                    if (((_restoreValue & ~1u) - 0x08009da6u) < 0x30u) {
                        throw Recomp.JumpError("s24_8_mul", 0x08009dd4u, _restoreValue);
                    }
                    Recomp.IndirectJump(ctx, _restoreValue);
                }
            }
        }
    }
}
