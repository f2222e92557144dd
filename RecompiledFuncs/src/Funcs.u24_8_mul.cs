/*
 * Multiplies two unsigned 24.8 fixed-point values in R0 and R1, returning the rounded product in
 * R0. It builds a 64-bit product in R6:R4 by shift-and-add over 64 iterations, then shifts it
 * right by 8 and rounds on bit 7. R4–R7 and R14 are pushed, and R8 and R9 are copied through R6
 * and R7 and pushed too, because the loop uses them as a mask and a counter. The exit pops
 * everything in reverse order and returns through the saved R14.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void u24_8_mul(RecompContext ctx) {
            // The masked entry R14 is compared with the popped value at exit to choose between a
            // normal return and an indirect jump.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // The five words pushed here are popped by the second read group at exit, and the
            // saved R14 is read last.
            ctx.R13 = ctx.R13 - 20u;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // R8 and R9 can only be pushed by copying them into low registers first. The exit
            // reverses this through R3 and R4.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            ctx.R13 = ctx.R13 - 8u;
            Memory.Write32(ctx.R13 + 0, ctx.R6);
            Memory.Write32(ctx.R13 + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            {
                // A zero in either operand gives 0. A zero R1 falls through into the zero label.
                uint _value = ctx.R0;
                ctx.Z = (_value == 0x00000000u);
                ctx.C = (_value >= 0x00000000u);
                ctx.V = (((_value ^ 0x00000000u) & (_value ^ (uint)((int)_value - 0x00000000u))) & 0x80000000u) != 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_u24_8_mul_zero;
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
                    goto L_u24_8_mul_f0;
                }
            }
        L_u24_8_mul_zero:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 0x00000000u;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = ctx.R0 == 0x00000000u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_u24_8_mul_ret;
        L_u24_8_mul_f0:
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
            // The multiplicand is the 64-bit pair R5:R3 and starts as 0:R0. The multiplier is
            // R12:R1 with R12 starting at 0. The accumulator is R6:R4, starting at 0.
            ctx.R5 = 0x00000000u;
            ctx.R3 = ctx.R0;
            ctx.R12 = ctx.R5;
            ctx.R6 = 0x00000000u;
            ctx.R4 = 0x00000000u;
            // R8 = 0x80000000, which serves as the top-bit mask for both shifts inside the loop.
            ctx.R0 = 0x80u;
            ctx.R0 = ctx.R0 << 24;
            ctx.R8 = ctx.R0;
            // R9 counts down from 63. The loop exits once it goes negative, which gives 64
            // iterations, one for each bit of the 64-bit multiplier.
            ctx.R7 = 0x3fu;
            ctx.R9 = ctx.R7;
        L_u24_8_mul_f1:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // The old low accumulator is kept in R2 so the carry out of the low add can be
            // detected.
            ctx.R2 = ctx.R4;
            ctx.R0 = 0x00000001u;
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                uint _value = ctx.R0;
                ctx.Z = (_value == 0x00000000u);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_u24_8_mul_f2;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The multiplicand is added in two halves, because the two 32-bit adds have no shared
            // carry.
            ctx.R4 = ctx.R4 + ctx.R3;
            ctx.R6 = ctx.R6 + ctx.R5;
            {
                // The low sum wrapped exactly when the old low word is strictly greater than the
                // new one, so 1 is carried into R6. For example, 0xFFFFFF00 + 0x200 = 0x100, and
                // 0xFFFFFF00 > 0x100.
                uint _rsrc = ctx.R2;
                uint _result = _rsrc - ctx.R4;
                ctx.Z = (_result == 0x00000000u);
                ctx.C = (_rsrc >= ctx.R4);
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 = ctx.R6 + 1u;
                    goto L_u24_8_mul_f2;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        L_u24_8_mul_f2:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The multiplier shifts right by one across both words: bit 0 of R12 moves into bit 31
            // of R1. R2 = 1 here stays set for the OR at 411 and the rounding at the end.
            ctx.R1 = ctx.R1 >> 1;
            ctx.R2 = 0x00000001u;
            ctx.R0 = ctx.R12;
            ctx.R0 = ctx.R0 & ctx.R2;
            {
                uint _value = ctx.R0;
                ctx.Z = (_value == 0x00000000u);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_u24_8_mul_f4;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            ctx.R1 = ctx.R1 | ctx.R0;
        L_u24_8_mul_f4:
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
            ctx.R7 = ctx.R12;
            // R12 takes its own right shift after its low bit has been moved into R1.
            ctx.R7 = ctx.R7 >> 1;
            ctx.R12 = ctx.R7;
            // The multiplicand shifts left across both words: bit 31 of R3 is carried into bit 0
            // of R5 before R3 itself is shifted.
            ctx.R5 = ctx.R5 << 1;
            ctx.R0 = ctx.R3;
            ctx.R7 = ctx.R8;
            ctx.R0 = ctx.R0 & ctx.R7;
            {
                uint _value = ctx.R0;
                ctx.Z = (_value == 0x00000000u);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_u24_8_mul_f6;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R5 = ctx.R5 | ctx.R2;
        L_u24_8_mul_f6:
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            ctx.R3 = ctx.R3 << 1;
            ctx.R0 = 0x00000001u;
            ctx.R0 = 0x00000000u - ctx.R0;
            ctx.R9 = ctx.R9 + ctx.R0;
            ctx.R7 = ctx.R9;
            {
                // Subtracting zero leaves V clear, so N != V reduces to R9 < 0, and the loop ends
                // after the iteration that takes R9 from 0 to −1.
                uint _rsrc = ctx.R7;
                uint _result = _rsrc - 0x00000000u;
                ctx.N = ((int)_result < 0);
                ctx.V = (((_rsrc ^ 0x00000000u) & (_rsrc ^ _result)) & 0x80000000u) != 0u;
                if (ctx.N != ctx.V) {
                    goto L_u24_8_mul;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_u24_8_mul_f1;
        L_u24_8_mul:
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            // R1 gets bit 7 of the low product, using R2 = 1 left from the loop. R4 becomes the
            // 64-bit product shifted right by 8, with the low byte of R6 filling the top byte.
            ctx.R1 = ctx.R4 >> 7;
            ctx.R1 = ctx.R1 & ctx.R2;
            ctx.R4 = ctx.R4 >> 8;
            ctx.R0 = ctx.R6 << 24;
            ctx.R4 = ctx.R4 | ctx.R0;
            {
                uint _value = ctx.R1;
                ctx.Z = (_value == 0x00000000u);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_u24_8_mul_f7;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Bit 7 rounds half up. For example, 0x1 × 0x80 = 0x80 shifts to 0, and bit 7 lifts it
            // to 1. For 0x180 × 0x200 = 0x30000, it gives 0x300 with no rounding.
            ctx.R4 = ctx.R4 + ctx.R2;
        L_u24_8_mul_f7:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                // Adding zero only moves R4 into R0, with N and Z taken from the result.
                uint _result = ctx.R4 + 0x00000000u;
                ctx.N = ((int)_result < 0);
                ctx.Z = (_result == 0x00000000u);
                ctx.C = (_result < ctx.R4);
                ctx.V = (((ctx.R4 ^ _result) & (0x00000000u ^ _result)) & 0x80000000u) != 0u;
                ctx.R0 = _result;
            }
        L_u24_8_mul_ret:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // The zero path also lands here. Saved R8 and R9 are popped into R3 and R4 and moved
            // back before R4–R7 are reloaded, which mirrors the push order.
            ctx.R3 = Memory.Read32(ctx.R13 + 0, 0x46a146a1u);
            ctx.R4 = Memory.Read32(ctx.R13 + 4, 0x46a146a1u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 0x47084708u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47084708u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47084708u);
            ctx.R7 = Memory.Read32(ctx.R13 + 12, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16u;
            // R1 is loaded last with the saved R14, so the caller sees R1 holding the return
            // address.
            ctx.R1 = Memory.Read32(ctx.R13 + 0, 0xb5f0b5f0u);
            ctx.R13 = ctx.R13 + 4u;
            {
                uint _restoreValue = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(_restoreValue, (_restoreValue & 1u) != 0u);
                // A matching address returns normally. A target within 0x8a bytes from 0x08009e16
                // throws JumpError, and any other target goes through IndirectJump.
                if ((_restoreValue & ~1u) != returnAddress) {
                    if (((_restoreValue & ~1u) - 0x08009e16u) < 0x8au) {
                        throw Recomp.JumpError("u24_8_mul", 0x08009e9eu, _restoreValue);
                    }
                    Recomp.IndirectJump(ctx, _restoreValue);
                }
            }
        }
    }
}
