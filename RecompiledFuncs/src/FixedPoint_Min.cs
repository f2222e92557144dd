/*
 * Implements small routines on a packed fixed-point word: the low signed halfword is the integer
 * part and the high halfword is a fraction in thousandths. The routines run against the emulated
 * CPU state in RecompContext and read their arguments from R0–R2. At entry each method charges
 * fetch cost to AGBModern.Scheduler.Cycles and calls Recomp.HandleEvents if the next event is due.
 * Callee-saved registers and the return address go on the emulated stack, and the result is
 * written through the pointer passed in R0 or returned in R0. Flags are set as the guest
 * instructions leave them, and control leaves through Recomp.IndirectJump only when the return
 * target differs from the caller's R14.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Writes the smaller of two packed values to the word at R0. It compares the integer
        /// halfwords first and uses the fraction halfwords only on a tie. R0 comes back as the
        /// destination pointer.
        /// </summary>
        public static void FixedPoint_Min(RecompContext ctx) {
            // Bit 0 is cleared so that the Thumb state bit of the return address does not affect
            // the comparison with the popped target at the end.
            uint R14pre = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4 and R14 as a two-word frame, with R4 at the lower address. The pop
            // sequence below reads them back in that order, so the layout must match.
            uint sp = ctx.R13;
            uint frame = sp - 8u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = sp - 8u;
            // R4 keeps the destination pointer and R3 keeps the first operand. R1 and R0 are then
            // rebuilt as the sign-extended low halfwords, which are the integer parts.
            ctx.R4 = ctx.R0;
            ctx.R3 = ctx.R1;
            ctx.R0 = ctx.R3 << 16;
            ctx.R1 = (uint)((int)ctx.R0 >> 16);
            ctx.R0 = ctx.R2 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            uint left = ctx.R1;
            uint right = ctx.R0;
            uint diff = left - right;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0u;
            // Signed overflow of left minus right: it is set only when the operands differ in sign
            // and the result's sign differs from left's. N and V together give the signed
            // ordering.
            ctx.V = (int)((left ^ right) & (left ^ diff)) < 0;
            bool storeSecond;
            // Z clear with N equal to V means left > right signed. For example, integer parts 5
            // and 3 send control straight to storing the second operand.
            if (!ctx.Z && ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                storeSecond = true;
            } else {
                // Repeats the subtraction to tell less-than from equal. Z is left from the first
                // compare, so it stays set only on an exact tie.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint recheckLeft = ctx.R1;
                uint recheckRight = ctx.R0;
                uint recheckDiff = recheckLeft - recheckRight;
                ctx.N = (int)recheckDiff < 0;
                ctx.V = (int)((recheckLeft ^ recheckRight) & (recheckLeft ^ recheckDiff)) < 0;
                // N not equal to V means left < right signed, so the first operand is already the
                // minimum.
                if (ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    storeSecond = false;
                } else {
                    // On equal integer parts, an arithmetic shift right by 16 of the whole words
                    // gives the signed fraction halfwords. These decide the result.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = (uint)((int)ctx.R3 >> 16);
                    ctx.R0 = (uint)((int)ctx.R2 >> 16);
                    uint highLeft = ctx.R1;
                    uint highRight = ctx.R0;
                    uint highDiff = highLeft - highRight;
                    ctx.N = (int)highDiff < 0;
                    ctx.Z = highDiff == 0u;
                    ctx.V = (int)((highLeft ^ highRight) & (highLeft ^ highDiff)) < 0;
                    // Z set or N not equal to V is signed less-or-equal. On a full tie the first
                    // operand is written, so Min returns the first argument when both are equal.
                    if (ctx.Z || ctx.N != ctx.V) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        storeSecond = false;
                    } else {
                        storeSecond = true;
                    }
                }
            }
            // Each of the two store paths charges its own fetch cost before the shared epilogue,
            // so the cycle totals differ by branch.
            if (storeSecond) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                AGBModern.Memory.Write32(ctx.R4, ctx.R2);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                AGBModern.Memory.Write32(ctx.R4, ctx.R3);
            }
            // Copies R4 into R0 as a flag-setting move. Adding zero leaves the value unchanged,
            // sets N and Z from it, and always leaves C and V clear.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint resultBase = ctx.R4;
            uint resultOffset = 0u;
            uint result = resultBase + resultOffset;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < resultBase;
            ctx.V = (int)((resultBase ^ result) & (resultOffset ^ result)) < 0;
            ctx.R0 = result;
            // Pops R4 and then the saved return address into R1, undoing the two-word push at
            // entry.
            uint popR4 = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popR4, 0x47084708);
            ctx.R13 = popR4 + 4u;
            uint popPc = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(popPc, 0xB510B510);
            ctx.R13 = popPc + 4u;
            uint target = ctx.R1;
            // A target equal to the caller's R14 simply returns. Any other target is dispatched
            // through Recomp.IndirectJump, except that a target inside the 0x2A-byte window at
            // 0x0809431A raises Recomp.JumpError.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFE) != R14pre) {
                if ((target & 0xFFFFFFFE) - 0x0809431A < 0x2A) throw Recomp.JumpError("FixedPoint_Min", 0x08094342, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Mirror of FixedPoint_Min that writes the larger packed value. The same three compares
        /// run, with the stores swapped.
        /// </summary>
        public static void FixedPoint_Max(RecompContext ctx) {
            uint R14pre = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint frame = sp - 8u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = sp - 8u;
            ctx.R4 = ctx.R0;
            ctx.R3 = ctx.R1;
            ctx.R0 = ctx.R3 << 16;
            ctx.R1 = (uint)((int)ctx.R0 >> 16);
            ctx.R0 = ctx.R2 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            uint left = ctx.R1;
            uint right = ctx.R0;
            uint diff = left - right;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0u;
            ctx.V = (int)((left ^ right) & (left ^ diff)) < 0;
            bool storeFirst;
            // Signed greater-than on the integer parts selects the first operand, for example 5
            // against 3.
            if (!ctx.Z && ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                storeFirst = true;
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint recheckLeft = ctx.R1;
                uint recheckRight = ctx.R0;
                uint recheckDiff = recheckLeft - recheckRight;
                ctx.N = (int)recheckDiff < 0;
                ctx.V = (int)((recheckLeft ^ recheckRight) & (recheckLeft ^ recheckDiff)) < 0;
                // A strictly smaller first integer part means the second operand is the maximum.
                if (ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    storeFirst = false;
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = (uint)((int)ctx.R3 >> 16);
                    ctx.R0 = (uint)((int)ctx.R2 >> 16);
                    uint highLeft = ctx.R1;
                    uint highRight = ctx.R0;
                    uint highDiff = highLeft - highRight;
                    ctx.N = (int)highDiff < 0;
                    ctx.Z = highDiff == 0u;
                    ctx.V = (int)((highLeft ^ highRight) & (highLeft ^ highDiff)) < 0;
                    // With equal integer parts, a first fraction less than or equal to the second
                    // selects the second operand. A full tie therefore writes the second argument,
                    // the opposite of Min.
                    if (ctx.Z || ctx.N != ctx.V) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        storeFirst = false;
                    } else {
                        storeFirst = true;
                    }
                }
            }
            // Writing R3 stores the first operand and writing R2 stores the second, the reverse of
            // the Min paths.
            if (storeFirst) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                AGBModern.Memory.Write32(ctx.R4, ctx.R3);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                AGBModern.Memory.Write32(ctx.R4, ctx.R2);
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint resultBase = ctx.R4;
            uint resultOffset = 0u;
            uint result = resultBase + resultOffset;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < resultBase;
            ctx.V = (int)((resultBase ^ result) & (resultOffset ^ result)) < 0;
            ctx.R0 = result;
            uint popR4 = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popR4, 0x47084708);
            ctx.R13 = popR4 + 4u;
            uint popPc = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(popPc, 0xB530B530);
            ctx.R13 = popPc + 4u;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFE) != R14pre) {
                if ((target & 0xFFFFFFFE) - 0x08094346 < 0x2A) throw Recomp.JumpError("FixedPoint_Max", 0x0809436E, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Builds a packed value from an integer in R1's low halfword and a fraction in R2's low
        /// halfword, and stores it at R0. A fraction above 999 is capped to 999, and R0 comes back
        /// as the destination pointer.
        /// </summary>
        public static void sub_8094370(RecompContext ctx) {
            uint R14pre = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 3, 3, 0, 2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint frame = sp - 12u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            AGBModern.Memory.Write32(frame + 8u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = sp - 12u;
            ctx.R5 = ctx.R0;
            ctx.R1 = ctx.R1 << 16;
            ctx.R2 = ctx.R2 << 16;
            // R3 is formed as R1's low halfword with R2's low halfword placed above it. R2 is then
            // sign-extended for the compare, and R0 becomes 0x03E7, which is 999.
            ctx.R4 = 0x0000FFFF;
            ctx.R3 = ctx.R1 >> 16;
            ctx.R3 = ctx.R3 | ctx.R2;
            ctx.R2 = (uint)((int)ctx.R2 >> 16);
            ctx.R1 = 0x03E70000;
            ctx.R0 = (uint)((int)ctx.R1 >> 16);
            uint left = ctx.R2;
            uint right = ctx.R0;
            uint diff = left - right;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0u;
            ctx.V = (int)((left ^ right) & (left ^ diff)) < 0;
            // The cap applies only when the signed fraction is greater than 999. Values of 999 or
            // below, negative ones included, are stored as given.
            if (ctx.Z || ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Keeps the integer halfword and replaces the fraction with 999. For example, R1 =
                // 7 and R2 = 1500 store 0x03E70007.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = ctx.R3 & ctx.R4;
                ctx.R3 = ctx.R3 | ctx.R1;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 2, 1, 1);
            AGBModern.Memory.Write32(ctx.R5, ctx.R3);
            uint resultBase = ctx.R5;
            uint resultOffset = 0u;
            uint result = resultBase + resultOffset;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < resultBase;
            ctx.V = (int)((resultBase ^ result) & (resultOffset ^ result)) < 0;
            ctx.R0 = result;
            // Pops R4 and R5 together, then the return address into R1, matching the three-word
            // push at entry.
            uint popBase = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popBase, 0x47084708);
            ctx.R5 = AGBModern.Memory.Read32(popBase + 4u, 0x47084708);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 2);
            ctx.R13 = popBase + 8u;
            uint popPc = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(popPc, 0u);
            ctx.R13 = popPc + 4u;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFE) != R14pre) {
                if ((target & 0xFFFFFFFE) - 0x08094372 < 0x2E) throw Recomp.JumpError("sub_8094370", 0x08094394, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Stores an integer as a packed value with a zero fraction at the word R0 points to. It is
        /// a leaf routine: it uses no stack and returns to R14 directly.
        /// </summary>
        public static void IntToFixedPoint(RecompContext ctx) {
            uint R14pre = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // The left-then-right shift keeps the low 16 bits zero-extended. For example, -5 is
            // stored as 0x0000FFFB, which readers that sign-extend the low halfword still see as
            // -5.
            ctx.R1 = ctx.R1 << 16;
            uint value = ctx.R1 >> 16;
            ctx.N = (int)value < 0;
            ctx.Z = value == 0u;
            ctx.C = (ctx.R1 & 0x8000u) != 0u;
            ctx.R2 = value;
            AGBModern.Memory.Write32(ctx.R0, ctx.R2);
            // The return target is the live R14, so it normally matches R14pre and no jump is
            // taken.
            uint target = ctx.R14;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFE) != R14pre) {
                if ((target & 0xFFFFFFFE) - 0x080943A2 < 0x06) throw Recomp.JumpError("IntToFixedPoint", 0x080943A6, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Converts a source value into packed form at R0. Only the word at R1+4 is read: its high
        /// halfword becomes the integer part, and its low halfword, taken as 1/65536 units, becomes
        /// thousandths.
        /// </summary>
        public static void FixedPoint_SetFromS48_16(RecompContext ctx) {
            uint R14pre = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(13, 4, 4, 3, 2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint frame = sp - 12u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            AGBModern.Memory.Write32(frame + 8u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = sp - 12u;
            // The integer part is the upper halfword of the source word.
            ctx.R3 = Loads.Word(ctx.R1 + 4u, 0x49094909);
            ctx.R2 = ctx.R3 >> 16;
            // R5 holds whatever the caller left in it. Only its low halfword is replaced here and
            // its high halfword is overwritten below, so the stale bits never reach memory.
            ctx.R1 = 0xFFFF0000;
            ctx.R5 = ctx.R5 & ctx.R1;
            ctx.R5 = ctx.R5 | ctx.R2;
            ctx.R4 = 0x0000FFFF;
            ctx.R2 = ctx.R4;
            // The shift-subtract-shift sequence gives 124 times the fraction. Adding the fraction
            // once more below makes it 125 times.
            ctx.R2 = ctx.R2 & ctx.R3;
            ctx.R1 = ctx.R2 << 5;
            ctx.R1 = ctx.R1 - ctx.R2;
            ctx.R1 = ctx.R1 << 2;
            uint scaled = ctx.R1;
            uint fraction = ctx.R2;
            uint sum = scaled + fraction;
            ctx.V = (int)((scaled ^ sum) & (fraction ^ sum)) < 0;
            ctx.R1 = sum;
            // Shifting left by 3 gives 1000 times the fraction, and shifting right by 16 divides
            // by 65536. For example, 0x8000 gives 32768000 >> 16 = 500. The largest fraction,
            // 65535, gives 65535000, which stays within 32 bits.
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 >> 16;
            uint shifted = ctx.R1 << 16;
            ctx.C = (ctx.R1 & 0x10000u) != 0u;
            ctx.R1 = shifted;
            // The integer halfword is combined with the thousandths placed in the high halfword,
            // then stored at the destination. R0 still holds the destination pointer on return.
            ctx.R5 = ctx.R5 & ctx.R4;
            uint packed = ctx.R5 | ctx.R1;
            ctx.N = (int)packed < 0;
            ctx.Z = packed == 0u;
            ctx.R5 = packed;
            AGBModern.Memory.Write32(ctx.R0, ctx.R5);
            uint popBase = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popBase, 0x47084708);
            ctx.R5 = AGBModern.Memory.Read32(popBase + 4u, 0x47084708);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 2);
            ctx.R13 = popBase + 8u;
            uint popPc = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(popPc, 0u);
            ctx.R13 = popPc + 4u;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFE) != R14pre) {
                if ((target & 0xFFFFFFFE) - 0x080943AA < 0x32) throw Recomp.JumpError("FixedPoint_SetFromS48_16", 0x080943D2, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Multiplies two packed values. Each is converted to a count of thousandths, multiplied,
        /// and divided back with __divsi3 and __modsi3. For example, 2.500 times 3.000 gives 2500 ×
        /// 3000 = 7500000, then 7500, which stores integer 7 and fraction 500.
        /// </summary>
        public static void FixedPoint_Div(RecompContext ctx) {
            uint R14pre = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(23, 2, 3, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint frame = sp - 16u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            AGBModern.Memory.Write32(frame + 8u, ctx.R6);
            AGBModern.Memory.Write32(frame + 12u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = sp - 16u;
            // R8 is a high register and cannot go in the same push, so it is copied through R6 and
            // pushed separately. It is restored through R3 in reverse order before the other
            // registers.
            ctx.R6 = ctx.R8;
            uint highSp = ctx.R13;
            AGBModern.Memory.Write32(highSp - 4u, ctx.R6);
            ctx.R13 = highSp - 4u;
            // The destination pointer moves to R8 so that it survives the helper calls.
            ctx.R8 = ctx.R0;
            ctx.R4 = ctx.R1;
            // Computes the first operand's signed integer halfword times 1000, built from shifts
            // as 125 × 8, plus its signed fraction halfword.
            ctx.R1 = ctx.R4 << 16;
            ctx.R1 = (uint)((int)ctx.R1 >> 16);
            ctx.R0 = ctx.R1 << 5;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = (uint)((int)ctx.R4 >> 16);
            ctx.R0 = ctx.R0 + ctx.R1;
            // The same thousandths count is built for the second operand in R2.
            ctx.R3 = ctx.R2 << 16;
            ctx.R3 = (uint)((int)ctx.R3 >> 16);
            ctx.R1 = ctx.R3 << 5;
            ctx.R1 = ctx.R1 - ctx.R3;
            ctx.R1 = ctx.R1 << 2;
            ctx.R1 = ctx.R1 + ctx.R3;
            ctx.R1 = ctx.R1 << 3;
            ctx.R2 = (uint)((int)ctx.R2 >> 16);
            ctx.R1 = ctx.R1 + ctx.R2;
            AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            // The product is kept in 32 bits, so it is exact only while its magnitude stays below
            // 2^31. For example, both factors must stay below about 46.34.
            uint product = ctx.R1 * ctx.R0;
            ctx.R0 = product;
            // 0xFA << 2 is 1000, the divisor for each scaling step. R5 keeps it across the calls.
            ctx.R5 = 0x000000FA;
            ctx.R5 = ctx.R5 << 2;
            uint divisor = ctx.R5;
            uint divisorOffset = 0u;
            uint divisorSum = divisor + divisorOffset;
            ctx.N = (int)divisorSum < 0;
            ctx.Z = divisorSum == 0u;
            ctx.C = divisorSum < divisor;
            ctx.V = (int)((divisor ^ divisorSum) & (divisorOffset ^ divisorSum)) < 0;
            ctx.R1 = divisorSum;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the guest return address so that the helper returns here. If an unwind
            // is in progress and cannot resume at this point, the method returns without storing
            // anything.
            ctx.R14 = 0x08094417;
            Funcs.__divsi3(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08094416)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The product divided by 1000 is saved in R6, because the next call consumes R0 and R6
            // is needed later for the remainder.
            ctx.R6 = ctx.R0;
            uint secondDivisor = ctx.R5;
            uint secondOffset = 0u;
            uint secondSum = secondDivisor + secondOffset;
            ctx.N = (int)secondSum < 0;
            ctx.Z = secondSum == 0u;
            ctx.C = secondSum < secondDivisor;
            ctx.V = (int)((secondDivisor ^ secondSum) & (secondOffset ^ secondSum)) < 0;
            ctx.R1 = secondSum;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The second division by 1000 yields the integer part.
            ctx.R14 = 0x0809441F;
            Funcs.__divsi3(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0809441E)) return;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 1, 0, 1);
            // The integer result's low halfword is placed into R4. Only that halfword is read
            // again later, so R4's upper bits do not matter.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            ctx.R1 = 0xFFFF0000;
            ctx.R4 = ctx.R4 & ctx.R1;
            ctx.R4 = ctx.R4 | ctx.R0;
            // The product divided by 1000, taken modulo 1000, gives the fraction in thousandths.
            // Signed remainder semantics give it the sign of the dividend.
            ctx.R0 = ctx.R6;
            uint modDivisor = ctx.R5;
            uint modOffset = 0u;
            uint modSum = modDivisor + modOffset;
            ctx.N = (int)modSum < 0;
            ctx.Z = modSum == 0u;
            ctx.C = modSum < modDivisor;
            ctx.V = (int)((modDivisor ^ modSum) & (modOffset ^ modSum)) < 0;
            ctx.R1 = modSum;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08094431;
            Funcs.__modsi3(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08094430)) return;
            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 4, 1, 3);
            // Packs the fraction into the high halfword and the integer into the low halfword,
            // stores the result through the saved pointer, and returns that pointer in R0.
            uint fractionBits = ctx.R0 << 16;
            ctx.C = (ctx.R0 & 0x10000u) != 0u;
            ctx.R0 = fractionBits;
            ctx.R1 = 0x0000FFFF;
            ctx.R1 = ctx.R1 & ctx.R4;
            uint packed = ctx.R0 | ctx.R1;
            ctx.N = (int)packed < 0;
            ctx.Z = packed == 0u;
            ctx.R0 = packed;
            ctx.R1 = ctx.R8;
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = ctx.R8;
            // Restores R8 first, since it was pushed last, then R4 to R6, then pops the return
            // address.
            uint popHigh = ctx.R13;
            ctx.R3 = AGBModern.Memory.Read32(popHigh, 0xBC70BC70);
            ctx.R13 = popHigh + 4u;
            ctx.R8 = ctx.R3;
            uint popBase = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popBase, 0x47084708);
            ctx.R5 = AGBModern.Memory.Read32(popBase + 4u, 0x47084708);
            ctx.R6 = AGBModern.Memory.Read32(popBase + 8u, 0x47084708);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
            ctx.R13 = popBase + 12u;
            uint popPc = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(popPc, 0u);
            ctx.R13 = popPc + 4u;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFE) != R14pre) {
                if ((target & 0xFFFFFFFE) - 0x080943DE < 114) throw Recomp.JumpError("FixedPoint_Div", 0x08094446, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Converts a packed value in R0 to an integer in R0, rounding up whenever the fraction
        /// halfword is nonzero. For example, 3.500 gives 4, 3.000 gives 3, 0.250 gives 1 and 0.000
        /// gives 0.
        /// </summary>
        public static void FixedPointToInt(RecompContext ctx) {
            uint R14pre = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // Only the return address is pushed, since no callee-saved register is used.
            AGBModern.Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            ctx.R1 = ctx.R0;
            ctx.R0 = ctx.R1 << 16;
            // R2 is the sign-extended integer part and R1 keeps the whole word for the fraction
            // test.
            ctx.R2 = (uint)((int)ctx.R0 >> 16);
            uint lowPart = ctx.R2;
            ctx.Z = lowPart == 0u;
            // A nonzero integer part is adjusted by the fraction below. A zero integer part goes
            // to the branch that returns 0 or 1.
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)((int)ctx.R1 >> 16);
                uint highPart = ctx.R0;
                ctx.Z = highPart == 0u;
                // The fraction is tested only for being nonzero, so a negative fraction also adds
                // one. For example, integer -3 with any fraction returns -2.
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint roundBase = ctx.R2;
                    uint roundStep = 1u;
                    uint rounded = roundBase + roundStep;
                    ctx.N = (int)rounded < 0;
                    ctx.Z = rounded == 0u;
                    ctx.C = rounded < roundBase;
                    ctx.V = (int)((roundBase ^ rounded) & (roundStep ^ rounded)) < 0;
                    ctx.R0 = rounded;
                } else {
                    // With a zero fraction, the integer part is returned unchanged through a
                    // flag-setting copy.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint copyBase = ctx.R2;
                    uint copyOffset = 0u;
                    uint copied = copyBase + copyOffset;
                    ctx.N = (int)copied < 0;
                    ctx.Z = copied == 0u;
                    ctx.C = copied < copyBase;
                    ctx.V = (int)((copyBase ^ copied) & (copyOffset ^ copied)) < 0;
                    ctx.R0 = copied;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                // Integer part zero: the result is 1 if the signed fraction is nonzero and 0
                // otherwise.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)((int)ctx.R1 >> 16);
                uint highValue = ctx.R0;
                uint zero = 0u;
                uint highDiff = highValue - zero;
                ctx.Z = highDiff == 0u;
                ctx.C = highValue >= zero;
                ctx.V = (int)((highValue ^ zero) & (highValue ^ highDiff)) < 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint one = 1u;
                    ctx.N = (int)one < 0;
                    ctx.Z = one == 0u;
                    ctx.R0 = one;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint none = 0u;
                    ctx.N = (int)none < 0;
                    ctx.Z = none == 0u;
                    ctx.R0 = none;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Pops the return address pushed at entry. If it differs from the caller's R14,
            // control goes through Recomp.IndirectJump.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint popPc = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(popPc, 0u);
            ctx.R13 = popPc + 4u;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFE) != R14pre) {
                if ((target & 0xFFFFFFFE) - 0x08094452 < 40) throw Recomp.JumpError("FixedPointToInt", 0x08094478, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
