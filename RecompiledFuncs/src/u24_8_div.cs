/*
 * Two recompiled routines share one RecompContext register file, emulated memory and a cycle
 * scheduler. u24_8_div computes (dividend << 8) / divisor by a 64-step shift-and-subtract.
 * FP24_8_Pow raises a value to an integer power by repeated squaring through s24_8_mul, and takes
 * a reciprocal through s24_8_div when the exponent is negative. Arguments arrive in R0 and R1 and
 * the result leaves in R0. Each routine saves registers on the stack at R13, restores them on exit
 * and returns by jumping to the saved R14. Every block adds its fetch cost to Scheduler.Cycles,
 * and pending events are handled at entry and at loop heads.
 */
using System;
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes an unsigned dividend in R0 and an unsigned divisor in R1, and returns the
            /// quotient of the dividend shifted left by 8 in R0. For example, R0=768 and R1=512
            /// give (768&lt;&lt;8)/512 = 384. R1 is overwritten with the popped return address on
            /// exit.
            /// </summary>
            public static void u24_8_div(RecompContext ctx)
            {
                // The Thumb bit is cleared so the exit can compare the popped return target with
                // it; when they match, the routine simply returns to its C# caller.
                uint lr = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2);
                // Runs pending scheduler events once the cycle count has reached the next event
                // time.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Pushes R4–R7 and R14 as five consecutive words below R13, lowest register at
                    // the lowest address, and subtracts the SequentialSaving adjustment for the
                    // five-word run; the epilogue pops them in the same order.
                    uint _addr = (ctx.R13 - 20u);
                    Memory.Write32(_addr, ctx.R4);
                    Memory.Write32((_addr + 4), ctx.R5);
                    Memory.Write32((_addr + 8), ctx.R6);
                    Memory.Write32((_addr + 12), ctx.R7);
                    Memory.Write32((_addr + 16), ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((_addr + 0), 5);
                }
                ctx.R13 = (ctx.R13 - 20u);
                // R8–R10 are used as working registers by the loop, so their incoming values are
                // copied through R5–R7 and pushed as a second group of three for the epilogue to
                // restore.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                {
                    uint _addr = (ctx.R13 - 12u);
                    Memory.Write32(_addr, ctx.R5);
                    Memory.Write32((_addr + 4), ctx.R6);
                    Memory.Write32((_addr + 8), ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((_addr + 0), 3);
                }
                ctx.R13 = (ctx.R13 - 12u);
                // Reserves one stack word at the new R13, which holds the loop counter.
                ctx.R13 = (ctx.R13 - 4u);
                // Divisor test: compares R1 with zero and sets all four flags as a compare would;
                // only Z is used.
                uint ix_3 = ctx.R1;
                uint iy_3 = 0u;
                uint res_3 = (uint)(ix_3 - iy_3);
                ctx.N = (((int)res_3) < ((int)0u));
                ctx.Z = (res_3 == 0u);
                ctx.C = (ix_3 >= iy_3);
                ctx.V = (((int)((((ix_3) ^ (iy_3)) & ((ix_3) ^ (res_3)))))) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    goto l12;
                }
                // With a zero divisor, the result is 0x7FFFFFFF and the loop is skipped. This test
                // comes before the dividend test, so 0/0 also yields 0x7FFFFFFF.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 2147483647u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto l13;
            l12:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                // A zero dividend returns 0 directly.
                uint ix_5 = ctx.R0;
                uint iy_5 = 0u;
                uint res_5 = (uint)(ix_5 - iy_5);
                ctx.Z = (res_5 == 0u);
                ctx.C = (ix_5 >= iy_5);
                ctx.V = (((int)((((ix_5) ^ (iy_5)) & ((ix_5) ^ (res_5)))))) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    goto l17;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                uint v18_0 = 0u;
                ctx.N = (((int)v18_0) < ((int)0u));
                ctx.Z = (v18_0 == 0u);
                ctx.R0 = v18_0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto l13;
            l17:
                Scheduler.Cycles += CPUTiming.ROMFetch(10, 1, 0);
                // Sets up the 64-bit shifted dividend R7:R6 = dividend << 8, with R7 taking the
                // top 8 bits, so 0x12345678 gives R7=0x12 and R6=0x34567800. It also zeroes the
                // 64-bit remainder R5:R4 and the quotient R9, puts the constant 1 in R8 and the
                // divisor in R10, and stores the counter 63 at [R13].
                ctx.R7 = ctx.R0 >> 24;
                ctx.R6 = ctx.R0 << 8;
                ctx.R10 = ctx.R1;
                ctx.R0 = 0u;
                ctx.R9 = ctx.R0;
                ctx.R5 = 0u;
                ctx.R4 = 0u;
                ctx.R1 = 1u;
                ctx.R8 = ctx.R1;
                ctx.R2 = 63u;
                Memory.Write32(ctx.R13, ctx.R2);
            // Each pass shifts the chain R5:R4:R7:R6 left by one bit, carrying bit 31 of each
            // lower word into bit 0 of the word above it, so the next dividend bit moves into the
            // remainder.
            l34:
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // R5 receives the old top bit of R4 before R4 itself is shifted, which is why the
                // words are handled from the top down.
                ctx.R5 = ctx.R5 << 1;
                ctx.R0 = ctx.R4;
                ctx.R1 = 128u;
                ctx.R1 = ctx.R1 << 24;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint a0 = ctx.R0;
                ctx.Z = (a0 == 0u);
                if (!ctx.Z) goto l40;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto l43;
            l40:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                ctx.R2 = ctx.R8;
                ctx.R5 = ctx.R5 | ctx.R2;
            l43:
                Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0);
                ctx.R1 = 2u;
                // R1 becomes 0xFFFFFFFE, the mask applied to R6 after its shift.
                ctx.R1 = (uint)-((int)ctx.R1);
                ctx.R4 = ctx.R4 << 1;
                ctx.R0 = ctx.R7;
                ctx.R2 = 128u;
                ctx.R2 = ctx.R2 << 24;
                ctx.R0 = ctx.R0 & ctx.R2;
                uint a9 = ctx.R0;
                ctx.Z = (a9 == 0u);
                if (!ctx.Z) goto l50;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto l53;
            l50:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                ctx.R0 = ctx.R8;
                ctx.R4 = ctx.R4 | ctx.R0;
            l53:
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0);
                ctx.R7 = ctx.R7 << 1;
                ctx.R0 = ctx.R6;
                ctx.R2 = 128u;
                ctx.R2 = ctx.R2 << 24;
                ctx.R0 = ctx.R0 & ctx.R2;
                uint ae = ctx.R0;
                ctx.Z = (ae == 0u);
                if (!ctx.Z) goto l60;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto l63;
            l60:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                ctx.R0 = ctx.R8;
                ctx.R7 = ctx.R7 | ctx.R0;
            l63:
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0);
                ctx.R6 = ctx.R6 << 1;
                ctx.R6 = ctx.R6 & ctx.R1;
                // Compares the remainder pair R5:R4 (passed in R0, R1) with the pair 0:divisor
                // (passed in R2, R3) via u32_pair_less_than. After the shift by 24, only the low
                // byte of its R0 result decides the branch.
                ctx.R0 = ctx.R5;
                uint ix_68 = ctx.R4;
                uint iy_68 = 0u;
                uint res_68 = (uint)(ix_68 + iy_68);
                ctx.C = (res_68 < ix_68);
                ctx.V = (((int)((((ix_68) ^ (res_68)) & ((iy_68) ^ (res_68)))))) < 0;
                ctx.R1 = res_68;
                uint ir_70 = 0u;
                ctx.N = (((int)ir_70) < ((int)0u));
                ctx.Z = (ir_70 == 0u);
                ctx.R2 = ir_70;
                ctx.R3 = ctx.R10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // The return address is stored with its low bit set, and TryResumeAt gets the even
                // form. If an unwind is in progress and cannot resume here, this routine returns
                // at once.
                ctx.R14 = 0x8009f21;
                Funcs.u32_pair_less_than(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8009f20)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint aj = ctx.R0;
                ctx.Z = (aj == 0u);
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    goto l93;
                }
                // When the remainder is not below the divisor, the divisor is subtracted from the
                // 64-bit remainder. R0 keeps the old low word so a borrow shows up as old < new.
                // For example, R4=5 and R10=7 give R4=0xFFFFFFFE, and since 5 < 0xFFFFFFFE, R5 is
                // decremented. R1=1 marks a quotient bit of one.
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0);
                ctx.R0 = ctx.R4;
                ctx.R1 = 1u;
                ctx.R2 = ctx.R10;
                ctx.R4 = (uint)(ctx.R4 - ctx.R2);
                ctx.R2 = 0u;
                ctx.R5 = (uint)(ctx.R5 - ctx.R2);
                uint ix_92 = ctx.R0;
                uint iy_92 = ctx.R4;
                uint res_92 = (uint)(ix_92 - iy_92);
                ctx.C = (ix_92 >= iy_92);
                if (!ctx.C) goto l90;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto l96;
            l90:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                ctx.R5 = (uint)(ctx.R5 - 1u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto l96;
            l93:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                ctx.R1 = 0u;
            l96:
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0);
                // The quotient R9 shifts left and gets bit 0 from R8 when R1 is nonzero. Only 32
                // quotient bits are kept, so bits shifted out of the top of R9 are lost.
                ctx.R0 = ctx.R9;
                ctx.R0 = ctx.R0 << 1;
                ctx.R9 = ctx.R0;
                uint a97 = ctx.R1;
                ctx.Z = (a97 == 0u);
                if (!ctx.Z) goto l102;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto l105;
            l102:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                ctx.R1 = ctx.R8;
                ctx.R0 = ctx.R0 | ctx.R1;
                ctx.R9 = ctx.R0;
            l105:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // The counter is reloaded from its stack slot, decremented and stored back. The
                // loop repeats while the new value is signed ≥ 0 (N equals V), so starting at 63
                // gives 64 passes, one per bit of R7:R6.
                ctx.R2 = Loads.Word(ctx.R13, 0x92009200u);
                ctx.R2 = ctx.R2 - 1;
                Memory.Write32(ctx.R13, ctx.R2);
                uint ix_110 = ctx.R2;
                uint iy_110 = 0u;
                uint res_110 = (uint)(ix_110 - iy_110);
                ctx.N = (((int)res_110) < ((int)0u));
                ctx.Z = (res_110 == 0u);
                ctx.C = (ix_110 >= iy_110);
                ctx.V = (((int)((((ix_110) ^ (iy_110)) & ((ix_110) ^ (res_110)))))) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    goto l34;
                }
            l41:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                // The finished quotient becomes the result.
                ctx.R0 = ctx.R9;
            l13:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 4u;
                {
                    uint _addr = (ctx.R13 + 0u);
                    ctx.R3 = Memory.Read32(_addr, 0x46A146A1u);
                    ctx.R4 = Memory.Read32((_addr + 4), 0x46A146A1u);
                    ctx.R5 = Memory.Read32((_addr + 8), 0x46A146A1u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((_addr + 0), 3);
                through_12:
                    _addr += 12;
                    ctx.R13 += 12u;
                    ctx.R8 = ctx.R3;
                    ctx.R9 = ctx.R4;
                    ctx.R10 = ctx.R5;
                    ctx.R4 = Memory.Read32(_addr, 0x47084708u);
                    ctx.R5 = Memory.Read32((_addr + 4), 0x47084708u);
                    ctx.R6 = Memory.Read32((_addr + 8), 0x47084708u);
                    ctx.R7 = Memory.Read32((_addr + 12), 0x47084708u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((_addr + 0), 4);
                through_28:
                    _addr += 16;
                    ctx.R13 += 16u;
                    ctx.R1 = Memory.Read32(_addr, 0xB5F0B5F0u);
                    ctx.R13 += 4u;
                    uint _jmp = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_jmp, (_jmp & 1u) == 1);
                    // A target equal to lr ends the routine with a plain return. Any other target
                    // inside 0x8009ea2–0x8009f67, the range that holds this routine's own return
                    // points, raises JumpError; every other target goes through
                    // Recomp.IndirectJump.
                    if ((_jmp & ~1u) != lr)
                    {
                        if (((_jmp & ~1u) - 0x8009ea2) < (0x8009f67 + 1 - 0x8009ea2))
                        {
                            throw Recomp.JumpError("u24_8_div", 0x8009f66, _jmp);
                        }
                        Recomp.IndirectJump(ctx, _jmp);
                    }
                }
                return;
            }
            /// <summary>
            /// Takes a base in R0 and a signed integer exponent in R1. It runs square-and-multiply
            /// over the bits of the exponent's magnitude, using accumulator R7 and base R5, both
            /// updated through s24_8_mul.
            /// </summary>
            public static void FP24_8_Pow(RecompContext ctx)
            {
                uint lr = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    uint _addr = (ctx.R13 - 20u);
                    Memory.Write32(_addr, ctx.R4);
                    Memory.Write32((_addr + 4), ctx.R5);
                    Memory.Write32((_addr + 8), ctx.R6);
                    Memory.Write32((_addr + 12), ctx.R7);
                    Memory.Write32((_addr + 16), ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((_addr + 0), 5);
                }
                ctx.R13 = (ctx.R13 - 20u);
                // R5 holds the base, R6 keeps the signed exponent for the final sign test, and R4
                // gets the magnitude to be consumed bit by bit.
                ctx.R5 = ctx.R0;
                ctx.R6 = ctx.R1;
                ctx.R4 = ctx.R6;
                uint ix_9 = ctx.R6;
                uint iy_9 = 0u;
                uint res_9 = (uint)(ix_9 - iy_9);
                ctx.N = (((int)res_9) < ((int)0u));
                ctx.V = (((int)((((ix_9) ^ (iy_9)) & ((ix_9) ^ (res_9)))))) < 0;
                // A non-negative exponent (N equals V) keeps R4; a negative one is negated into
                // R4.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    goto l12;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                ctx.R4 = 0u - ctx.R6;
            l12:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
                // R7 starts at 128<<1 = 256. A zero exponent skips both the loop and the
                // reciprocal, so 256 is returned unchanged.
                ctx.R7 = 128u;
                ctx.R7 = ctx.R7 << 1;
                uint a20 = ctx.R4;
                ctx.Z = (a20 == 0u);
                if (!ctx.Z) goto l22;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto l48;
            l22:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
            l23:
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // When the low bit of R4 is set, the accumulator becomes s24_8_mul(R7, R5).
                ctx.R0 = 1u;
                ctx.R0 = ctx.R0 & ctx.R4;
                uint a26 = ctx.R0;
                ctx.Z = (a26 == 0u);
                if (!ctx.Z) goto l30;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto l37;
            l30:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
                ctx.R0 = ctx.R7;
                uint ix_35 = ctx.R5;
                uint iy_35 = 0u;
                uint res_35 = (uint)(ix_35 + iy_35);
                ctx.N = (((int)res_35) < ((int)0u));
                ctx.Z = (res_35 == 0u);
                ctx.C = (res_35 < ix_35);
                ctx.V = (((int)((((ix_35) ^ (res_35)) & ((iy_35) ^ (res_35)))))) < 0;
                ctx.R1 = res_35;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x8009f8f;
                Funcs.s24_8_mul(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8009f8e)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                ctx.R7 = ctx.R0;
            l37:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
                // The base is squared on every pass, including the last, whose square is never
                // used after the loop exits.
                ctx.R0 = ctx.R5;
                uint ix_41 = ctx.R5;
                uint iy_41 = 0u;
                uint res_41 = (uint)(ix_41 + iy_41);
                ctx.N = (((int)res_41) < ((int)0u));
                ctx.Z = (res_41 == 0u);
                ctx.C = (res_41 < ix_41);
                ctx.V = (((int)((((ix_41) ^ (res_41)) & ((iy_41) ^ (res_41)))))) < 0;
                ctx.R1 = res_41;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x8009f99;
                Funcs.s24_8_mul(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8009f98)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
                ctx.R5 = ctx.R0;
                // R4 is shifted right arithmetically and the loop ends when it reaches zero. For
                // exponent 3 (binary 11), pass one multiplies R7 by the base and squares the base,
                // and pass two multiplies R7 by the squared base. R4 is then 0, so R7 holds both
                // products as computed by s24_8_mul.
                ctx.R4 = (uint)((int)ctx.R4 >> 1);
                uint a42 = ctx.R4;
                ctx.Z = (a42 == 0u);
                if (ctx.Z) goto l48;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto l22;
            l48:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                uint ix_50 = ctx.R6;
                uint iy_50 = 0u;
                uint res_50 = (uint)(ix_50 - iy_50);
                ctx.N = (((int)res_50) < ((int)0u));
                ctx.V = (((int)((((ix_50) ^ (iy_50)) & ((ix_50) ^ (res_50)))))) < 0;
                // A negative exponent returns s24_8_div(256, R7), dividing the starting value 256
                // by the accumulator. A non-negative exponent returns R7 as is.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    goto l53;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0);
                ctx.R0 = 128u;
                ctx.R0 = ctx.R0 << 1;
                uint ix_57 = ctx.R7;
                uint iy_57 = 0u;
                uint res_57 = (uint)(ix_57 + iy_57);
                ctx.N = (((int)res_57) < ((int)0u));
                ctx.Z = (res_57 == 0u);
                ctx.C = (res_57 < ix_57);
                ctx.V = (((int)((((ix_57) ^ (res_57)) & ((iy_57) ^ (res_57)))))) < 0;
                ctx.R1 = res_57;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x8009faf;
                Funcs.s24_8_div(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8009fae)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto l67;
            l53:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                uint ix_59 = ctx.R7;
                uint iy_59 = 0u;
                uint res_59 = (uint)(ix_59 + iy_59);
                ctx.N = (((int)res_59) < ((int)0u));
                ctx.Z = (res_59 == 0u);
                ctx.C = (res_59 < ix_59);
                ctx.V = (((int)((((ix_59) ^ (res_59)) & ((iy_59) ^ (res_59)))))) < 0;
                ctx.R0 = res_59;
            // Pops R4–R7 and then the saved R14 into R1, and dispatches the return the same way as
            // u24_8_div, checking the range 0x8009f6a–0x8009fb7 instead.
            l67:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint _addr = (ctx.R13 + 0u);
                    ctx.R4 = Memory.Read32(_addr, 0x47084708u);
                    ctx.R5 = Memory.Read32((_addr + 4), 0x47084708u);
                    ctx.R6 = Memory.Read32((_addr + 8), 0x47084708u);
                    ctx.R7 = Memory.Read32((_addr + 12), 0x47084708u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((_addr + 0), 4);
                through_16:
                    _addr += 16;
                    ctx.R13 += 16u;
                    ctx.R1 = Memory.Read32(_addr, 0xB5F0B5F0u);
                    ctx.R13 += 4u;
                    uint _jmp = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_jmp, (_jmp & 1u) == 1);
                    if ((_jmp & ~1u) != lr)
                    {
                        if (((_jmp & ~1u) - 0x8009f6a) < (0x8009fb7 + 1 - 0x8009f6a))
                        {
                            throw Recomp.JumpError("FP24_8_Pow", 0x8009fb6, _jmp);
                        }
                        Recomp.IndirectJump(ctx, _jmp);
                    }
                }
                return;
            }
        }
    }
}
