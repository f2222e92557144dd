/*
 * Computes a direction value from the signed 32-bit pair at ctx.R0 and returns it in R0 on the
 * emulated CPU context; the word at offset 4 goes to R2 and the word at offset 0 goes to R3. The
 * signs of the two words and a comparison of their magnitudes pick one of eight branches. Each
 * branch divides the magnitude that does not exceed the other by the larger one shifted right 8,
 * using __divsi3. It clamps the quotient to 255, reads a word from the table at 0x080B92E4,
 * combines it with a base of 0, 0x40, 0x80, 0xC0 or 0x100, and multiplies the result by 16. A zero
 * pair gives 0, and a larger magnitude under 256 short-circuits to one of four fixed values. Every
 * step charges Scheduler.Cycles, each divide call may unwind, and the exit pops the stacked link
 * value and jumps through it.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void Atan2_4096(RecompContext ctx)
            {
                // The entry link value with bit 0 cleared. At exit the popped return target is
                // compared against it to choose between a plain return and an indirect jump.
                uint saved_lr = ctx.R14 & ~1u;
                // Charges the entry cycles first, so pending scheduler events run as soon as the
                // count reaches NextEvent and before any register is changed.
                Scheduler.Cycles += 0x2 + ROMFetch(0x1, 0x1, 0x1, 0x2, 0x0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // Pushes R14 one word below the stack pointer and lowers R13 by 4. L_Return reads
                // the word back from R13 and adds 4, so R13 must be back at this value on every
                // path that reaches it.
                uint entry_sp = ctx.R13;
                Memory.Write32(entry_sp - 0x4, ctx.R14);
                ctx.R13 = entry_sp - 0x4;
                // Both words are treated as signed from here on. R0 is free after these two loads
                // and is later reused for the result.
                ctx.R2 = Loads.Word(ctx.R0 + 0x4, 0x2A002A00);
                ctx.R3 = Loads.Word(ctx.R0, 0xD103D103);
                {
                    // Z comes from R2 alone. A nonzero R2 skips the zero-pair test and goes
                    // straight to the sign tests.
                    uint vA = ctx.R2;
                    ctx.Z = vA == 0;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_NonZero;
                }
                Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
                {
                    // R2 is zero here, so R3 is compared with 0. Only a pair in which both words
                    // are zero falls through to the zero result.
                    uint vA = ctx.R3;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.Z = r == 0;
                    ctx.C = vA >= vB;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_NonZero;
                }
                Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
                // Both words are zero, so the result is 0 with N and Z set from it. This path
                // skips the divide, the table and the x16 scale.
                ctx.R0 = 0x0;
                ctx.N = ((int)(ctx.R0)) < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto L_Return;
                L_NonZero:
                Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
                {
                    // Signed test of R2 against 0. Z set, or N differing from V, means R2 <= 0,
                    // which sends the pair to L_YNotPositive, where R2 is negated.
                    uint vA = ctx.R2;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_YNotPositive;
                }
                Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
                {
                    // R2 is positive here. R3 <= 0 goes to L_XNotPositive, so falling through
                    // means both words are positive.
                    uint vA = ctx.R3;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_XNotPositive;
                }
                Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
                {
                    // Signed R2 - R3. N equal to V means R2 >= R3, which is handled at L_Octant1
                    // with R3 as the numerator. Otherwise R2 < R3 and R2 is divided below. Equal
                    // words take the L_Octant1 path.
                    uint vA = ctx.R2;
                    uint vB = ctx.R3;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant1;
                }
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // The divisor is R3 / 256; R3 is positive, so the arithmetic shift simply
                // truncates. A zero divisor (R3 < 256) goes to the fixed value at L_Diagonal45
                // without calling __divsi3, so the divide never sees a zero divisor.
                ctx.R1 = (uint)(((int)(ctx.R3)) >> 0x8);
                {
                    uint vA = ctx.R1;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Diagonal45;
                }
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                {
                    // R0 = R2 + 0 loads the numerator with add-style flags. __divsi3 divides R0 by
                    // R1 as signed values and returns the quotient in R0. Example: R2 = 3000 and
                    // R3 = 6000 give R1 = 23 and a quotient of 130.
                    uint vA = ctx.R2;
                    uint vB = 0x0;
                    uint r = vA + vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.C = r < vA;
                    ctx.V = ((int)((vA ^ r) & (vB ^ r))) < 0;
                    ctx.R0 = r;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                // R14 receives the odd return address expected by the callee. If the callee is
                // unwinding, execution carries on only when the even address 0x0800A0DA can be
                // resumed; otherwise this method returns at once without popping the stack.
                ctx.R14 = 0x0800A0DB;
                __divsi3(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(0x0800A0DA))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // Signed clamp, so that a quotient above 255 becomes 255 and the index stays
                // within 256 word entries. Example: R2 = 510 and R3 = 511 give a divisor of 1 and
                // a quotient of 510, which is clamped to 255.
                ctx.R2 = ctx.R0;
                {
                    uint vA = ctx.R2;
                    uint vB = 0xff;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant0Lookup;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R2 = 0xff;
                L_Octant0Lookup:
                Scheduler.Cycles += 0x2 + ROMFetch(0x2, 0x1, 0x2, 0x0, 0x2);
                // The index times 4, added to the base 0x080B92E4, addresses one word entry. Index
                // 130 reads the word at 0x080B94EC.
                ctx.R0 = 0x080B92E4;
                ctx.R1 = ctx.R2 << 0x2;
                {
                    uint rs = ctx.R1;
                    uint rn = ctx.R0;
                    uint rd = rs + rn;
                    ctx.V = ((int)((rs ^ rd) & (rn ^ rd))) < 0;
                    ctx.R1 = rd;
                }
                // On this branch the table word is the whole unscaled result with no base added.
                // L_ScaleResult then multiplies it by 16.
                ctx.R0 = Loads.Word(ctx.R1, 0x92E492E4);
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto L_ScaleResult;
                L_Octant1:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // Both words are positive and R2 >= R3, so R2 becomes the divisor source. The 0xff
                // add is applied only to a negative value, so the arithmetic shift rounds toward
                // zero like signed division by 256. For example, -300 becomes (-45) >> 8 = -1
                // rather than -300 >> 8 = -2.
                ctx.R1 = ctx.R2;
                {
                    uint vA = ctx.R2;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant1Shift;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R1 = ctx.R1 + 0xff;
                L_Octant1Shift:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // R1 = R2 / 256. A zero result (R2 < 256) falls through into L_Diagonal45;
                // otherwise R3 is divided by it.
                ctx.R1 = (uint)(((int)(ctx.R1)) >> 0x8);
                {
                    uint vA = ctx.R1;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant1Divide;
                }
                L_Diagonal45:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // Fixed result 0x80 << 2 = 0x200, which equals 0x20 after the x16 scale, so this
                // path skips L_ScaleResult. C takes bit 30 of 0x80, which is 0.
                ctx.R0 = 0x80;
                {
                    uint vB = ctx.R0 << 0x2;
                    ctx.N = ((int)(vB)) < 0;
                    ctx.Z = vB == 0;
                    ctx.C = (ctx.R0 & 0x40000000) != 0;
                    ctx.R0 = vB;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto L_Return;
                L_Octant1Divide:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                {
                    // R3 is the numerator this time, so R3 / (R2 >> 8) approximates 256 * R3 / R2
                    // with R3 <= R2. Example: R2 = 6000 and R3 = 3000 give 3000 / 23 = 130.
                    uint vA = ctx.R3;
                    uint vB = 0x0;
                    uint r = vA + vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.C = r < vA;
                    ctx.V = ((int)((vA ^ r) & (vB ^ r))) < 0;
                    ctx.R0 = r;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                // Same call and unwind handling as the first divide, resuming at 0x0800A10A.
                ctx.R14 = 0x0800A10B;
                __divsi3(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(0x0800A10A))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // Same signed 255 clamp as the first branch.
                ctx.R2 = ctx.R0;
                {
                    uint vA = ctx.R2;
                    uint vB = 0xff;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant1Lookup;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R2 = 0xff;
                L_Octant1Lookup:
                Scheduler.Cycles += 0x2 + ROMFetch(0x3, 0x1, 0x2, 0x0, 0x2);
                // The entry is loaded into R1 and the base 0x40 into R0. L_SubtractFromBase forms
                // 0x40 - entry, so this branch counts down from 0x40, while the R2 < R3 branch
                // uses the entry directly.
                ctx.R1 = 0x080B92E4;
                ctx.R0 = ctx.R2 << 0x2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Loads.Word(ctx.R0, 0xE098E098);
                ctx.R0 = 0x40;
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto L_SubtractFromBase;
                L_XNotPositive:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // R2 is positive and R3 <= 0, so R3 is negated to its magnitude. For int.MinValue
                // the negation leaves the value negative, and only that value can take the 0xff
                // rounding step below.
                ctx.R3 = (uint)(0 - ctx.R3);
                {
                    // R2 >= |R3| goes to L_Octant2. Otherwise |R3| is the larger magnitude and
                    // becomes the divisor source.
                    uint vA = ctx.R2;
                    uint vB = ctx.R3;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant2;
                }
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                ctx.R1 = ctx.R3;
                {
                    uint vA = ctx.R3;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant3Shift;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R1 = ctx.R1 + 0xff;
                L_Octant3Shift:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // R1 = |R3| / 256, rounded toward zero. Zero means |R3| < 256 and sends the pair
                // to L_Diagonal135.
                ctx.R1 = (uint)(((int)(ctx.R1)) >> 0x8);
                {
                    uint vA = ctx.R1;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Diagonal135;
                }
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                {
                    // The numerator is R2 and the divisor is |R3| >> 8, giving an index that
                    // approximates 256 * R2 / |R3|.
                    uint vA = ctx.R2;
                    uint vB = 0x0;
                    uint r = vA + vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.C = r < vA;
                    ctx.V = ((int)((vA ^ r) & (vB ^ r))) < 0;
                    ctx.R0 = r;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                // Resumes at 0x0800A13E if the divide unwinds.
                ctx.R14 = 0x0800A13F;
                __divsi3(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(0x0800A13E))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                ctx.R2 = ctx.R0;
                {
                    uint vA = ctx.R2;
                    uint vB = 0xff;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant3Lookup;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R2 = 0xff;
                L_Octant3Lookup:
                Scheduler.Cycles += 0x2 + ROMFetch(0x3, 0x1, 0x2, 0x0, 0x2);
                // The entry goes into R1 and the base 0x80 into R0, so the unscaled result is 0x80
                // - entry.
                ctx.R1 = 0x080B92E4;
                ctx.R0 = ctx.R2 << 0x2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Loads.Word(ctx.R0, 0xE07EE07E);
                ctx.R0 = 0x80;
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto L_SubtractFromBase;
                L_Octant2:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // R2 is positive and R2 >= |R3|, so R2, rounded toward zero and shifted right 8,
                // becomes the divisor. A zero divisor means R2 < 256 and falls into L_Diagonal135.
                ctx.R1 = ctx.R2;
                {
                    uint vA = ctx.R2;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant2Shift;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R1 = ctx.R1 + 0xff;
                L_Octant2Shift:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                ctx.R1 = (uint)(((int)(ctx.R1)) >> 0x8);
                {
                    uint vA = ctx.R1;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant2Divide;
                }
                L_Diagonal135:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // Fixed result 0xC0 << 3 = 0x600, which is 0x60 scaled by 16. It is reached from
                // both branches where R2 is positive and R3 is not. C is bit 29 of 0xC0, which is
                // 0.
                ctx.R0 = 0xc0;
                {
                    uint vB = ctx.R0 << 0x3;
                    ctx.N = ((int)(vB)) < 0;
                    ctx.Z = vB == 0;
                    ctx.C = (ctx.R0 & 0x20000000) != 0;
                    ctx.R0 = vB;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto L_Return;
                L_Octant2Divide:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                {
                    // The numerator is |R3| and the divisor is R2 >> 8. Example: R2 = 1024 and R3
                    // = -300 give 300 / 4 = 75.
                    uint vA = ctx.R3;
                    uint vB = 0x0;
                    uint r = vA + vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.C = r < vA;
                    ctx.V = ((int)((vA ^ r) & (vB ^ r))) < 0;
                    ctx.R0 = r;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                // Resumes at 0x0800A172 if the divide unwinds.
                ctx.R14 = 0x0800A173;
                __divsi3(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(0x0800A172))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                ctx.R2 = ctx.R0;
                {
                    uint vA = ctx.R2;
                    uint vB = 0xff;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant2Lookup;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R2 = 0xff;
                L_Octant2Lookup:
                Scheduler.Cycles += 0x2 + ROMFetch(0x3, 0x1, 0x2, 0x0, 0x2);
                // Unlike the 0x40 and 0x80 subtract branches, the entry here is added to 0x40.
                // With the example index 75, the unscaled result is 0x40 plus the word at
                // 0x080B9410.
                ctx.R0 = 0x080B92E4;
                ctx.R1 = ctx.R2 << 0x2;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R1, 0xE065E065);
                {
                    uint vA = ctx.R0;
                    uint vB = 0x40;
                    uint r = vA + vB;
                    ctx.V = ((int)((vA ^ r) & (vB ^ r))) < 0;
                    ctx.R0 = r;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto L_ScaleResult;
                L_YNotPositive:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // R2 <= 0 and the pair is not all zero, so R2 is negated to |R2|. A zero R2 stays
                // 0 and leaves R3 as the only nonzero word.
                ctx.R2 = (uint)(0 - ctx.R2);
                {
                    // A signed R3 <= 0 goes to L_BothNotPositive, so falling through means R3 is
                    // positive.
                    uint vA = ctx.R3;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_BothNotPositive;
                }
                Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
                {
                    // |R2| >= R3 goes to L_Octant6. When R2 was 0, 0 - R3 is negative, so a
                    // positive R3 always falls through here. It then gets L_Diagonal315 if R3 <
                    // 256, and index 0 otherwise.
                    uint vA = ctx.R2;
                    uint vB = ctx.R3;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant6;
                }
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // No rounding step is needed because R3 is positive. Zero (R3 < 256) takes
                // L_Diagonal315.
                ctx.R1 = (uint)(((int)(ctx.R3)) >> 0x8);
                {
                    uint vA = ctx.R1;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Diagonal315;
                }
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                {
                    // The numerator is |R2| and the divisor is R3 >> 8.
                    uint vA = ctx.R2;
                    uint vB = 0x0;
                    uint r = vA + vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.C = r < vA;
                    ctx.V = ((int)((vA ^ r) & (vB ^ r))) < 0;
                    ctx.R0 = r;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                // Resumes at 0x0800A1A2 if the divide unwinds.
                ctx.R14 = 0x0800A1A3;
                __divsi3(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(0x0800A1A2))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                ctx.R2 = ctx.R0;
                {
                    uint vA = ctx.R2;
                    uint vB = 0xff;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant7Lookup;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R2 = 0xff;
                L_Octant7Lookup:
                Scheduler.Cycles += 0x2 + ROMFetch(0x4, 0x1, 0x2, 0x0, 0x2);
                // R0 = 0x80 << 1 = 0x100 and the entry is in R1, so the unscaled result is 0x100 -
                // entry. After scaling this is 0x1000 - 16 * entry.
                ctx.R1 = 0x080B92E4;
                ctx.R0 = ctx.R2 << 0x2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Loads.Word(ctx.R0, 0x00400040);
                ctx.R0 = 0x80;
                ctx.R0 = ctx.R0 << 0x1;
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto L_SubtractFromBase;
                L_Octant6:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // |R2| >= R3 with R3 positive, so |R2|, rounded toward zero and shifted right 8,
                // becomes the divisor. Zero means |R2| < 256 and falls into L_Diagonal315.
                ctx.R1 = ctx.R2;
                {
                    uint vA = ctx.R2;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant6Shift;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R1 = ctx.R1 + 0xff;
                L_Octant6Shift:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                ctx.R1 = (uint)(((int)(ctx.R1)) >> 0x8);
                {
                    uint vA = ctx.R1;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant6Divide;
                }
                L_Diagonal315:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // Fixed result 0xE0 << 4 = 0xE00, which is 0xE0 scaled by 16. C is bit 28 of 0xE0,
                // which is 0.
                ctx.R0 = 0xe0;
                {
                    uint vB = ctx.R0 << 0x4;
                    ctx.N = ((int)(vB)) < 0;
                    ctx.Z = vB == 0;
                    ctx.C = (ctx.R0 & 0x10000000) != 0;
                    ctx.R0 = vB;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto L_Return;
                L_Octant6Divide:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                {
                    // The numerator is R3 and the divisor is |R2| >> 8.
                    uint vA = ctx.R3;
                    uint vB = 0x0;
                    uint r = vA + vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.C = r < vA;
                    ctx.V = ((int)((vA ^ r) & (vB ^ r))) < 0;
                    ctx.R0 = r;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                // Resumes at 0x0800A1D6 if the divide unwinds.
                ctx.R14 = 0x0800A1D7;
                __divsi3(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(0x0800A1D6))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                ctx.R2 = ctx.R0;
                {
                    uint vA = ctx.R2;
                    uint vB = 0xff;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant6Lookup;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R2 = 0xff;
                L_Octant6Lookup:
                Scheduler.Cycles += 0x2 + ROMFetch(0x3, 0x1, 0x2, 0x0, 0x2);
                ctx.R0 = 0x080B92E4;
                ctx.R1 = ctx.R2 << 0x2;
                ctx.R1 = ctx.R1 + ctx.R0;
                // The entry is added to 0xC0, so the unscaled result is 0xC0 + entry.
                ctx.R0 = Loads.Word(ctx.R1, 0xE033E033);
                {
                    uint vA = ctx.R0;
                    uint vB = 0xc0;
                    uint r = vA + vB;
                    ctx.V = ((int)((vA ^ r) & (vB ^ r))) < 0;
                    ctx.R0 = r;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto L_ScaleResult;
                L_BothNotPositive:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // Both words are <= 0 and not both zero, so R3 is negated too. R2 and R3 now hold
                // magnitudes, except where a word was int.MinValue.
                ctx.R3 = (uint)(0 - ctx.R3);
                {
                    // |R2| >= |R3| goes to L_Octant5. Otherwise |R3| is the larger magnitude and
                    // becomes the divisor source.
                    uint vA = ctx.R2;
                    uint vB = ctx.R3;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant5;
                }
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                ctx.R1 = ctx.R3;
                {
                    uint vA = ctx.R3;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant4Shift;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R1 = ctx.R1 + 0xff;
                L_Octant4Shift:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // R1 = |R3| / 256. Zero means |R3| < 256 and gives L_Diagonal225.
                ctx.R1 = (uint)(((int)(ctx.R1)) >> 0x8);
                {
                    uint vA = ctx.R1;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Diagonal225;
                }
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                {
                    // The numerator is |R2|. When R2 was 0 the quotient is 0, and index 0 is read.
                    uint vA = ctx.R2;
                    uint vB = 0x0;
                    uint r = vA + vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.C = r < vA;
                    ctx.V = ((int)((vA ^ r) & (vB ^ r))) < 0;
                    ctx.R0 = r;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                // Resumes at 0x0800A20A if the divide unwinds.
                ctx.R14 = 0x0800A20B;
                __divsi3(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(0x0800A20A))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                ctx.R2 = ctx.R0;
                {
                    uint vA = ctx.R2;
                    uint vB = 0xff;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant4Lookup;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R2 = 0xff;
                L_Octant4Lookup:
                Scheduler.Cycles += 0x2 + ROMFetch(0x3, 0x1, 0x2, 0x0, 0x2);
                ctx.R0 = 0x080B92E4;
                ctx.R1 = ctx.R2 << 0x2;
                ctx.R1 = ctx.R1 + ctx.R0;
                // The entry is added to 0x80, so the unscaled result is 0x80 + entry.
                ctx.R0 = Loads.Word(ctx.R1, 0xE019E019);
                {
                    uint vA = ctx.R0;
                    uint vB = 0x80;
                    uint r = vA + vB;
                    ctx.V = ((int)((vA ^ r) & (vB ^ r))) < 0;
                    ctx.R0 = r;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto L_ScaleResult;
                L_Octant5:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // Here R0 rather than R1 carries |R2| through the rounding step. R1 then receives
                // |R2| >> 8, and zero (|R2| < 256) falls into L_Diagonal225.
                ctx.R0 = ctx.R2;
                {
                    uint vA = ctx.R0;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant5Shift;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R0 = ctx.R0 + 0xff;
                L_Octant5Shift:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                ctx.R1 = (uint)(((int)(ctx.R0)) >> 0x8);
                {
                    uint vA = ctx.R1;
                    uint vB = 0x0;
                    uint r = vA - vB;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant5Divide;
                }
                L_Diagonal225:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                // Fixed result 0xA0 << 4 = 0xA00, which is 0xA0 scaled by 16. C is bit 28 of 0xA0,
                // which is 0.
                ctx.R0 = 0xa0;
                {
                    uint vB = ctx.R0 << 0x4;
                    ctx.N = ((int)(vB)) < 0;
                    ctx.Z = vB == 0;
                    ctx.C = (ctx.R0 & 0x10000000) != 0;
                    ctx.R0 = vB;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto L_Return;
                L_Octant5Divide:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                {
                    // The numerator is |R3| and the divisor is |R2| >> 8.
                    uint vA = ctx.R3;
                    uint vB = 0x0;
                    uint r = vA + vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.C = r < vA;
                    ctx.V = ((int)((vA ^ r) & (vB ^ r))) < 0;
                    ctx.R0 = r;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                // Resumes at 0x0800A23E if the divide unwinds.
                ctx.R14 = 0x0800A23F;
                __divsi3(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(0x0800A23E))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                ctx.R2 = ctx.R0;
                {
                    uint vA = ctx.R2;
                    uint vB = 0xff;
                    uint r = vA - vB;
                    ctx.N = ((int)(r)) < 0;
                    ctx.Z = r == 0;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_Octant5Lookup;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R2 = 0xff;
                L_Octant5Lookup:
                Scheduler.Cycles += 0x2 + ROMFetch(0x2, 0x1, 0x2, 0x0, 0x2);
                ctx.R1 = 0x080B92E4;
                ctx.R0 = ctx.R2 << 0x2;
                ctx.R0 = ctx.R0 + ctx.R1;
                // The entry goes into R1 and the base 0xC0 into R0. This path falls straight into
                // L_SubtractFromBase, giving 0xC0 - entry.
                ctx.R1 = Loads.Word(ctx.R0, 0x1A401A40);
                ctx.R0 = 0xc0;
                L_SubtractFromBase:
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                {
                    // Reached from the 0x40, 0x80, 0x100 and 0xC0 subtract branches, with the base
                    // in R0 and the entry in R1. Only V is updated here, and L_ScaleResult then
                    // rewrites N, Z and C.
                    uint vA = ctx.R0;
                    uint vB = ctx.R1;
                    uint r = vA - vB;
                    ctx.V = ((int)((vA ^ vB) & (vA ^ r))) < 0;
                    ctx.R0 = r;
                }
                L_ScaleResult:
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                {
                    // Multiplies the unscaled result by 16 with a logical shift. N and Z come from
                    // the new value, and C comes from bit 28, the last bit shifted out. For
                    // example, an unscaled 0x30 is returned as 0x300.
                    uint vA = ctx.R0;
                    uint vB = vA << 0x4;
                    ctx.N = ((int)(vB)) < 0;
                    ctx.Z = vB == 0;
                    ctx.C = (vA & 0x10000000) != 0;
                    ctx.R0 = vB;
                }
                L_Return:
                Scheduler.Cycles += 0x1 + ROMFetch(0x0, 0x0, 0x1, 0x0, 0x1);
                uint sp = ctx.R13;
                // Pops the word pushed at entry into R1 and restores R13 by 4. R1 then holds the
                // return target.
                ctx.R1 = Memory.Read32(sp, 0x92E492E4);
                ctx.R13 = sp + 0x4;
                // The jump cost depends on the target address and on its bit 0.
                Scheduler.Cycles += JumpCycles(ctx.R1, (ctx.R1 & 0x1) != 0);
                uint jump = ctx.R1 & ~1u;
                // A target equal to the entry link value is an ordinary return to the caller. The
                // unsigned subtraction wraps targets below 0x0800A0B2 to large values, so only
                // targets from 0x0800A0B2 up to 0x1AA bytes beyond it throw a JumpError naming
                // this routine. Any other target is passed to Recomp.IndirectJump.
                if (jump != saved_lr)
                {
                    if (jump - 0x0800A0B2 < 0x1aa)
                    {
                        throw Recomp.JumpError("Atan2_4096", 0x0800A256, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
    }
}
