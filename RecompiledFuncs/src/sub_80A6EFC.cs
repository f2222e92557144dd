/*
 * Two guest-CPU routines that run register code against emulated memory through RecompContext,
 * charging each fetch to Scheduler.Cycles and servicing due events on entry. The first takes an
 * object pointer in R0, a 16-bit value in R1 and an 8-bit value in R2. It checks signed halfwords
 * at offsets 82, 102 and 72 and may call sub_80A68F8 or sub_80A69FC. It may then return early,
 * clear a bit in the object's first halfword, or fill fields at 108 through 124 and call
 * AxResInit. The second, only when bit 9 of the halfword at offset 80 is set, either stores its
 * arguments at offsets 88, 90 and 96 or writes 448 at 88 after sub_80A68F8's sibling sub_80A671C
 * reports success. Both save callee registers on the guest stack, restore them on exit and return
 * by comparing the popped address with the caller's R14.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Arguments: R0 is the object pointer, kept in R4. R1 is narrowed to a signed 16-bit flag
        /// word in R7. R2 is narrowed to a signed byte in R6. AxResInit is reached only through L1
        /// with bit 10 of R7 clear.
        /// </summary>
        public static void sub_80A6EFC(RecompContext ctx) {
            // Caller's return address with bit 0 (the Thumb marker) cleared. The exit compares the
            // popped address against it to choose between a plain C# return and an indirect jump.
            uint returnTarget = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(8, 1, 2, 0, 1);
            // Events that came due are serviced once on entry, before any register is saved.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4-R7 and R14 as five consecutive words, 20 bytes below SP. The exit reads
            // them back from the same base in the same order.
            uint spBefore = ctx.R13;
            uint pushBase = spBefore - 20u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R6);
            Memory.Write32(pushBase + 12u, ctx.R7);
            Memory.Write32(pushBase + 16u, ctx.R14);
            // SequentialSaving is subtracted to lower the charge for the five back-to-back stores.
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = spBefore - 20u;
            // Reserves 12 bytes of locals. The words at SP, SP+4 and SP+8 are filled only just
            // before AxResInit.
            ctx.R13 = ctx.R13 - 12u;
            ctx.R4 = ctx.R0;
            // A left shift then an arithmetic right shift by 16 sign-extends the low half. For
            // example, R1 = 0x18000 gives R7 = 0xFFFF8000.
            ctx.R1 = ctx.R1 << 16;
            ctx.R7 = (uint)((int)ctx.R1 >> 16);
            // The same trick with 24 keeps a signed byte in R6, so R2 = 0x1FF gives R6 = -1. R2
            // itself keeps the shifted value, which is what sub_80A69FC receives in R2.
            ctx.R2 = ctx.R2 << 24;
            ctx.R6 = (uint)((int)ctx.R2 >> 24);
            ctx.R0 = ctx.R0 + 82u;
            ctx.R1 = 0u;
            // Signed halfword at object offset 82. A non-negative value takes the code after this
            // if, and a negative one takes the else branch.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3659127321u);
            uint cmp1Lhs = ctx.R0;
            uint cmp1Rhs = 0u;
            uint cmp1Res = cmp1Lhs - cmp1Rhs;
            // Only N and V feed the signed test. Subtracting 0 can never overflow, so V is false
            // here and the test reduces to the sign bit.
            ctx.N = (int)cmp1Res < 0;
            ctx.V = (int)((cmp1Lhs ^ cmp1Rhs) & (cmp1Lhs ^ cmp1Res)) < 0;
            uint cmp2Lhs, cmp2Rhs, cmp2Res, cmp3Lhs, cmp3Rhs, cmp3Res, add4Lhs, add4Rhs, add4Res, cmp5Lhs, cmp5Rhs, cmp5Res;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R5 = ctx.R4;
                ctx.R5 = ctx.R5 + 102u;
                ctx.R2 = 0u;
                // With +82 negative, this reads the signed halfword at offset 102. R5 keeps
                // object+102 for the later 0xFFFF store at it.
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 3674462979u);
                cmp2Lhs = ctx.R0;
                cmp2Rhs = 0u;
                cmp2Res = cmp2Lhs - cmp2Rhs;
                ctx.N = (int)cmp2Res < 0;
                ctx.V = (int)((cmp2Lhs ^ cmp2Rhs) & (cmp2Lhs ^ cmp2Res)) < 0;
                // If +102 is negative, control falls through to the +72 check. If it is
                // non-negative, control jumps to L0 with R1 = object+72 and R2 = the +102 value,
                // the same setup the other path builds.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    ctx.R1 = ctx.R1 + 72u;
                    ctx.R2 = ctx.R0;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 72u;
                ctx.R2 = 0u;
                // With both +82 and +102 negative, this reads the signed halfword at +72. Only a
                // strictly positive value (not zero, sign clear) goes on; anything else returns
                // via L5.
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3691043840u);
                cmp3Lhs = ctx.R0;
                cmp3Rhs = 0u;
                cmp3Res = cmp3Lhs - cmp3Rhs;
                ctx.N = (int)cmp3Res < 0;
                ctx.Z = cmp3Res == 0u;
                ctx.C = cmp3Lhs >= cmp3Rhs;
                ctx.V = (int)((cmp3Lhs ^ cmp3Rhs) & (cmp3Lhs ^ cmp3Res)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R2 = 1u;
                // R2 = 0 - 1 = 0xFFFFFFFF, so sub_80A68F8 gets R0 = object, R1 = object+72 and R2
                // = -1.
                ctx.R2 = 0u - ctx.R2;
                // Adding 0 copies R4 into R0 as the first argument and sets all four flags, as the
                // guest instruction does.
                add4Lhs = ctx.R4;
                add4Rhs = 0u;
                add4Res = add4Lhs + add4Rhs;
                ctx.N = (int)add4Res < 0;
                ctx.Z = add4Res == 0u;
                ctx.C = add4Res < add4Lhs;
                ctx.V = (int)((add4Lhs ^ add4Res) & (add4Rhs ^ add4Res)) < 0;
                ctx.R0 = add4Res;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the odd resume address for the callee. If the callee leaves Recomp
                // unwinding and resuming at that address minus one fails, this method returns at
                // once without restoring R4-R7 or SP.
                ctx.R14 = 134901569u;
                Funcs.sub_80A68F8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134901568u)) {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so the test is
                // whether that byte is zero: 0x100 counts as zero and 0x01 as non-zero.
                ctx.R0 = ctx.R0 << 24;
                cmp5Lhs = ctx.R0;
                cmp5Rhs = 0u;
                cmp5Res = cmp5Lhs - cmp5Rhs;
                ctx.N = (int)cmp5Res < 0;
                ctx.Z = cmp5Res == 0u;
                ctx.C = cmp5Lhs >= cmp5Rhs;
                ctx.V = (int)((cmp5Lhs ^ cmp5Rhs) & (cmp5Lhs ^ cmp5Res)) < 0;
                // A zero byte returns via L5. A non-zero byte goes to L1 without touching offset
                // 102.
                if (ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R5 = ctx.R4;
            ctx.R5 = ctx.R5 + 102u;
            ctx.R1 = 0u;
            // With +82 non-negative, this reads the signed halfword at +102. A negative value
            // skips straight to L1; otherwise sub_80A69FC runs first.
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 3675183886u);
            uint cmp6Lhs = ctx.R0;
            uint cmp6Rhs = 0u;
            uint cmp6Res = cmp6Lhs - cmp6Rhs;
            ctx.N = (int)cmp6Res < 0;
            ctx.V = (int)((cmp6Lhs ^ cmp6Rhs) & (cmp6Lhs ^ cmp6Res)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint add7Lhs = ctx.R4;
            uint add7Rhs = 0u;
            uint add7Res = add7Lhs + add7Rhs;
            ctx.N = (int)add7Res < 0;
            ctx.Z = add7Res == 0u;
            ctx.C = add7Res < add7Lhs;
            ctx.V = (int)((add7Lhs ^ add7Res) & (add7Rhs ^ add7Res)) < 0;
            ctx.R0 = add7Res;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134901595u;
            Funcs.sub_80A69FC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134901594u)) {
                return;
            }
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 1);
            // After sub_80A69FC returns, the halfword at R5 is read again into R2 rather than
            // reusing the earlier R0, and R1 is rebuilt as object+72.
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 72u;
            ctx.R0 = 0u;
            ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 4160747519u);
            // L0 is shared by both paths. It calls sub_80A68F8 with R0 = object, R1 = object+72
            // and R2 = the signed +102 value.
            L0:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint add8Lhs = ctx.R4;
            uint add8Rhs = 0u;
            uint add8Res = add8Lhs + add8Rhs;
            ctx.N = (int)add8Res < 0;
            ctx.Z = add8Res == 0u;
            ctx.C = add8Res < add8Lhs;
            ctx.V = (int)((add8Lhs ^ add8Res) & (add8Rhs ^ add8Res)) < 0;
            ctx.R0 = add8Res;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134901609u;
            Funcs.sub_80A68F8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134901608u)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint cmp9Lhs = ctx.R0;
            uint cmp9Rhs = 0u;
            uint cmp9Res = cmp9Lhs - cmp9Rhs;
            ctx.N = (int)cmp9Res < 0;
            ctx.Z = cmp9Res == 0u;
            ctx.C = cmp9Lhs >= cmp9Rhs;
            ctx.V = (int)((cmp9Lhs ^ cmp9Rhs) & (cmp9Lhs ^ cmp9Res)) < 0;
            // A zero low byte returns with no further writes. Otherwise offset 102 is set to
            // 0xFFFF, which is -1 as a signed halfword, so a later call finds +102 negative and
            // does not reach L0 through it.
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L5;
            }
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 1, 1);
            ctx.R0 = 65535u;
            Memory.Write16(ctx.R5, (ushort)ctx.R0);
            // L1 tests bit 10 (128 << 3 = 1024) of R7. If it is set, bit 12 of the object's first
            // halfword is cleared (61439 = 65535 - 4096) and the method returns. If it is clear,
            // R3 stays 0 and the setup below runs.
            L1:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            ctx.R0 = 128u;
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 & ctx.R7;
            ctx.R0 = ctx.R0 << 16;
            ctx.R3 = (uint)((int)ctx.R0 >> 16);
            uint cmp10Lhs = ctx.R3;
            uint cmp10Rhs = 0u;
            uint cmp10Res = cmp10Lhs - cmp10Rhs;
            ctx.Z = cmp10Res == 0u;
            ctx.C = cmp10Lhs >= cmp10Rhs;
            ctx.V = (int)((cmp10Lhs ^ cmp10Rhs) & (cmp10Lhs ^ cmp10Res)) < 0;
            uint andRes;
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                ctx.R1 = Loads.Halfword(ctx.R4, 1074282504u);
                ctx.R0 = 61439u;
                andRes = ctx.R0 & ctx.R1;
                ctx.N = (int)andRes < 0;
                ctx.Z = andRes == 0u;
                ctx.R0 = andRes;
                Memory.Write16(ctx.R4, (ushort)ctx.R0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L5;
            }
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(15, 3, 5, 0, 3);
            // R2 is the address of a pointer word. The loaded pointer plus 12 times the signed +82
            // halfword (x*2 + x, then *4) gives a 12-byte entry kept in R12; for example, index 3
            // adds 36.
            ctx.R2 = 50338684u;
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 82u;
            ctx.R5 = 0u;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R5, 406853696u);
            ctx.R0 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = Loads.Word(ctx.R2, 1183598220u);
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R12 = ctx.R1;
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 112u;
            // Sets byte +112 to 1 and word +124 to 1 - 2 = 0xFFFFFFFF.
            ctx.R0 = 1u;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = ctx.R0 - 2u;
            Memory.Write32(ctx.R4 + 124u, ctx.R0);
            // Bits 8-10 of R7 (224 << 3 = 1792) choose the value for halfword +108. With bit 10
            // known clear, only 0, 256, 512 and 768 reach here, and they map to 256, 128, 512 and
            // 0 respectively.
            ctx.R1 = 224u;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 & ctx.R7;
            ctx.R0 = 128u;
            ctx.R0 = ctx.R0 << 1;
            uint cmp11Res = ctx.R1 - ctx.R0;
            ctx.Z = cmp11Res == 0u;
            uint cmp12Lhs, cmp12Rhs, cmp12Res, cmp13Res, cmp14Res;
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                cmp12Lhs = ctx.R1;
                cmp12Rhs = ctx.R0;
                cmp12Res = cmp12Lhs - cmp12Rhs;
                ctx.N = (int)cmp12Res < 0;
                ctx.Z = cmp12Res == 0u;
                ctx.V = (int)((cmp12Lhs ^ cmp12Rhs) & (cmp12Lhs ^ cmp12Res)) < 0;
                // Since equality with 256 was already handled, a signed value at or below 256 here
                // means 0, which stores 256 at L2.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 128u;
                ctx.R0 = ctx.R0 << 2;
                cmp13Res = ctx.R1 - ctx.R0;
                ctx.Z = cmp13Res == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 192u;
                ctx.R0 = ctx.R0 << 2;
                cmp14Res = ctx.R1 - ctx.R0;
                ctx.Z = cmp14Res == 0u;
                // 768 stores R3, which is 0 because the bit-10 test passed. Any other value falls
                // back to L2.
                if (!ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 108u;
                Memory.Write16(ctx.R0, (ushort)ctx.R3);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
            }
            // Field bits equal to 256 store 128 at +108.
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 108u;
            ctx.R0 = 128u;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
            L2:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 108u;
            ctx.R0 = 128u;
            ctx.R0 = ctx.R0 << 1;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
            L3:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 0, 0, 0);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 108u;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            L4:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 1, 0);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 110u;
            ctx.R1 = 0u;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R5 = Loads.Word(ctx.R4 + 76u, 1077428280u);
            // R0 takes the low byte of R7, and R2 starts as the signed byte in R6.
            ctx.R0 = 255u;
            ctx.R0 = ctx.R0 & ctx.R7;
            ctx.R2 = ctx.R6;
            uint cmp15Lhs = ctx.R6;
            uint cmp15Rhs = 0u;
            uint cmp15Res = cmp15Lhs - cmp15Rhs;
            ctx.N = (int)cmp15Res < 0;
            ctx.V = (int)((cmp15Lhs ^ cmp15Rhs) & (cmp15Lhs ^ cmp15Res)) < 0;
            // Negative values get 7 added before the arithmetic shift by 3, so the shift divides
            // by 8 rounding toward zero. For example, -9 gives (-9 + 7) >> 3 = -1, and 9 gives 1.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = ctx.R6 + 7u;
            }
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(11, 1, 2, 2, 1);
            ctx.R2 = (uint)((int)ctx.R2 >> 3);
            // R2 becomes the low byte of R7 plus that quotient. R3 gets the low three bits of the
            // signed byte, so -9 & 7 = 7.
            ctx.R2 = ctx.R0 + ctx.R2;
            ctx.R3 = 7u;
            ctx.R3 = ctx.R3 & ctx.R6;
            ctx.R6 = ctx.R12;
            // Fills the stack arguments after R0-R3. SP gets word +4 of the 12-byte entry. SP+4
            // gets R1, still 0. SP+8 gets bit 11 of R7: a left shift by 16 moves it to bit 27, and
            // a logical right shift by 27 brings it to bit 0.
            ctx.R0 = Loads.Word(ctx.R6 + 4u, 2432798977u);
            Memory.Write32(ctx.R13, ctx.R0);
            Memory.Write32(ctx.R13 + 4u, ctx.R1);
            ctx.R0 = ctx.R7 << 16;
            ctx.R0 = ctx.R0 >> 27;
            ctx.R1 = 1u;
            ctx.R0 = ctx.R0 & ctx.R1;
            Memory.Write32(ctx.R13 + 8u, ctx.R0);
            // R0 = object and R1 = the word from +76, moved with an add of zero that also sets
            // flags. R2 and R3 are as computed above.
            ctx.R0 = ctx.R4;
            uint add16Lhs = ctx.R5;
            uint add16Rhs = 0u;
            uint add16Res = add16Lhs + add16Rhs;
            ctx.N = (int)add16Res < 0;
            ctx.Z = add16Res == 0u;
            ctx.C = add16Res < add16Lhs;
            ctx.V = (int)((add16Lhs ^ add16Res) & (add16Rhs ^ add16Res)) < 0;
            ctx.R1 = add16Res;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134901817u;
            Funcs.AxResInit(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134901816u)) {
                return;
            }
            // L5 is the common exit. It drops the 12 bytes of locals, so SP returns to the push
            // base, then reloads R4-R7.
            L5:
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 12u;
            uint spAfterLocals = ctx.R13;
            uint popBase = spAfterLocals;
            ctx.R4 = Memory.Read32(popBase, 1191200512u);
            ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(popBase + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(popBase + 12u, 1191200512u);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = spAfterLocals + 16u;
            uint spBeforeReturn = ctx.R13;
            uint returnSlot = spBeforeReturn;
            // The saved R14 is popped into R0, so any value a callee left in R0 is replaced by the
            // return address.
            ctx.R0 = Memory.Read32(returnSlot, 3039868208u);
            ctx.R13 = spBeforeReturn + 4u;
            uint returnAddress = ctx.R0;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
            // A match with the entry R14 returns normally to the C# caller. Otherwise, the
            // unsigned subtraction forms a single range check, because addresses below the start
            // wrap to large values. An address inside the 322-byte window throws JumpError, and
            // anything else goes to IndirectJump.
            if ((returnAddress & 4294967294u) != returnTarget) {
                if ((returnAddress & 4294967294u) - 134901502u < 322u) {
                    throw Recomp.JumpError("sub_80A6EFC", 134901822u, returnAddress);
                }
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }

        /// <summary>
        /// Arguments: R0 is the object, kept in R4. R1 is narrowed to signed 16 bits in R3. R2 is
        /// narrowed to a signed byte. R3 is kept whole in R5. Without bit 9 of the halfword at +80,
        /// the only memory writes are the register save.
        /// </summary>
        public static void sub_80A7040(RecompContext ctx) {
            uint returnTarget = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(10, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint spBefore = ctx.R13;
            // Saves R4, R5 and R14 as three words. No locals are reserved, so the exit pops from
            // this same base.
            uint pushBase = spBefore - 12u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R14);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushBase, 3);
            ctx.R13 = spBefore - 12u;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R3;
            ctx.R1 = ctx.R1 << 16;
            ctx.R3 = (uint)((int)ctx.R1 >> 16);
            ctx.R2 = ctx.R2 << 24;
            ctx.R2 = (uint)((int)ctx.R2 >> 24);
            ctx.R0 = ctx.R0 + 80u;
            // The unsigned halfword at +80 is masked with 128 << 2 = 512 (bit 9). A zero result
            // skips to L1.
            ctx.R1 = Loads.Halfword(ctx.R0, 8388736u);
            ctx.R0 = 128u;
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint cmp1Lhs = ctx.R0;
            uint cmp1Rhs = 0u;
            uint cmp1Res = cmp1Lhs - cmp1Rhs;
            ctx.N = (int)cmp1Res < 0;
            ctx.Z = cmp1Res == 0u;
            ctx.C = cmp1Lhs >= cmp1Rhs;
            ctx.V = (int)((cmp1Lhs ^ cmp1Rhs) & (cmp1Lhs ^ cmp1Res)) < 0;
            uint cmp2Value, cmp3Res, add4Lhs, add4Rhs, add4Res, cmp5Lhs, cmp5Rhs, cmp5Res, add6Lhs, add6Rhs, add6Res, shifted, add7Lhs, add7Rhs, add7Res;
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // An R3 of 0 or 448 (224 << 1) leads to the sub_80A671C call. Any other value
                // stores the arguments at L0.
                cmp2Value = ctx.R3;
                ctx.Z = cmp2Value == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 224u;
                    ctx.R0 = ctx.R0 << 1;
                    cmp3Res = ctx.R3 - ctx.R0;
                    ctx.Z = cmp3Res == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                add4Lhs = ctx.R4;
                add4Rhs = 0u;
                add4Res = add4Lhs + add4Rhs;
                ctx.N = (int)add4Res < 0;
                ctx.Z = add4Res == 0u;
                ctx.C = add4Res < add4Lhs;
                ctx.V = (int)((add4Lhs ^ add4Res) & (add4Rhs ^ add4Res)) < 0;
                ctx.R0 = add4Res;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // sub_80A671C receives R0 = object, R1 = the +80 halfword, R2 = the signed byte
                // and R3 = the signed 16-bit value. The same unwinding rule as in sub_80A6EFC
                // applies.
                ctx.R14 = 134901871u;
                Funcs.sub_80A671C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134901870u)) {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // A zero low byte of the result returns. A non-zero byte writes 448 into the
                // halfword at +88.
                ctx.R0 = ctx.R0 << 24;
                cmp5Lhs = ctx.R0;
                cmp5Rhs = 0u;
                cmp5Res = cmp5Lhs - cmp5Rhs;
                ctx.N = (int)cmp5Res < 0;
                ctx.Z = cmp5Res == 0u;
                ctx.C = cmp5Lhs >= cmp5Rhs;
                ctx.V = (int)((cmp5Lhs ^ cmp5Rhs) & (cmp5Lhs ^ cmp5Res)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                ctx.R1 = ctx.R4;
                add6Lhs = ctx.R1;
                add6Rhs = 88u;
                add6Res = add6Lhs + add6Rhs;
                ctx.V = (int)((add6Lhs ^ add6Res) & (add6Rhs ^ add6Res)) < 0;
                ctx.R1 = add6Res;
                ctx.R0 = 224u;
                shifted = ctx.R0 << 1;
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0u;
                ctx.C = (ctx.R0 & 2147483648u) != 0u;
                ctx.R0 = shifted;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
                L0:
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 1, 0);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 88u;
                Memory.Write16(ctx.R0, (ushort)ctx.R3);
                add7Lhs = ctx.R0;
                add7Rhs = 2u;
                add7Res = add7Lhs + add7Rhs;
                ctx.N = (int)add7Res < 0;
                ctx.Z = add7Res == 0u;
                ctx.C = add7Res < add7Lhs;
                ctx.V = (int)((add7Lhs ^ add7Res) & (add7Rhs ^ add7Res)) < 0;
                ctx.R0 = add7Res;
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                Memory.Write32(ctx.R4 + 96u, ctx.R5);
            }
            L1:
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint spAfterLocals = ctx.R13;
            uint popBase = spAfterLocals;
            ctx.R4 = Memory.Read32(popBase, 1191200512u);
            ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popBase, 2);
            ctx.R13 = spAfterLocals + 8u;
            uint spBeforeReturn = ctx.R13;
            uint returnSlot = spBeforeReturn;
            ctx.R0 = Memory.Read32(returnSlot, 0u);
            ctx.R13 = spBeforeReturn + 4u;
            uint returnAddress = ctx.R0;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
            // Same return check as in sub_80A6EFC, but with an 80-byte window for JumpError.
            if ((returnAddress & 4294967294u) != returnTarget) {
                if ((returnAddress & 4294967294u) - 134901826u < 80u) {
                    throw Recomp.JumpError("sub_80A7040", 134901904u, returnAddress);
                }
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }
    }
}
