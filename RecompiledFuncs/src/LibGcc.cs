using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

// The compiler's runtime helpers that no file of the first commit holds. Arguments come in R0-R3 and
// results go back in R0 (R0:R1 for a double). A double travels with its high word first: in R0 (R2)
// and at the lower address in memory, as _b2d returns it and __fixdfsi stores it for __unpack_d.
public static partial class Funcs
{
    public static partial class Original
    {
        // The unpacked numbers of the soft-float routines: class word at +0, sign at +4, exponent at +8
        // and the fraction at +12 (a 32-bit word for a float; low and high words for a double).
        const uint ClassSNaN = 0, ClassQNaN = 1, ClassZero = 2, ClassNumber = 3, ClassInfinity = 4;

        // The unpacked not-a-number the float routines hand back for 0 * Inf or Inf - Inf (see __mulsf3).
        const uint TheNaNSF = 0x02039DF0;

        /// <summary>Signed R0 / R1, rounded toward zero, in R0. A zero divisor calls __div0 and gives 0.</summary>
        public static void __divsi3(RecompContext ctx)
        {
            if (ctx.R1 == 0)
            {
                Funcs.__div0(ctx);
                if (Recomp.IsUnwinding) return;
                ctx.R0 = 0;
                return;
            }
            // 0x80000000 / -1 wraps back to 0x80000000.
            ctx.R0 = ctx.R1 == uint.MaxValue ? 0u - ctx.R0 : (uint)((int)ctx.R0 / (int)ctx.R1);
        }

        /// <summary>The divide-by-zero hook of the division helpers: it only returns.</summary>
        public static void __div0(RecompContext ctx) { }

        /// <summary>The high word of the unsigned 64-bit product R0 * R1, in R0.</summary>
        public static void umul3232H32(RecompContext ctx) => ctx.R0 = (uint)((ulong)ctx.R0 * ctx.R1 >> 32);

        /// <summary>The float R0 / R1, in R0.</summary>
        public static void __divsf3(RecompContext ctx) =>
            ctx.R0 = FloatResult(BitConverter.UInt32BitsToSingle(ctx.R0) / BitConverter.UInt32BitsToSingle(ctx.R1), ctx.R0, ctx.R1);

        /// <summary>
        /// The float R0 as an unsigned int, rounded toward zero. From 2^31 up it is converted less 2^31;
        /// below that as a signed int, so a negative float wraps and NaN gives 0; each saturates.
        /// </summary>
        public static void __fixunssfsi(RecompContext ctx)
        {
            float a = BitConverter.UInt32BitsToSingle(ctx.R0);
            ctx.R0 = a >= 2147483648f ? (uint)FixSF(a - 2147483648f) + 0x80000000u : (uint)FixSF(a);
        }

        static int FixSF(float a) =>
            float.IsNaN(a) ? 0 : a >= 2147483648f ? int.MaxValue : a <= -2147483648f ? int.MinValue : (int)a;

        /// <summary>The double R0:R1 * R2:R3, in R0:R1.</summary>
        public static void __muldf3(RecompContext ctx) => SetDouble(ctx, DoubleResult(GetDouble(ctx.R0, ctx.R1) * GetDouble(ctx.R2, ctx.R3), ctx));

        /// <summary>The double R0:R1 / R2:R3, in R0:R1.</summary>
        public static void __divdf3(RecompContext ctx) => SetDouble(ctx, DoubleResult(GetDouble(ctx.R0, ctx.R1) / GetDouble(ctx.R2, ctx.R3), ctx));

        static double GetDouble(uint high, uint low) => BitConverter.UInt64BitsToDouble((ulong)high << 32 | low);

        static void SetDouble(RecompContext ctx, ulong bits) { ctx.R0 = (uint)(bits >> 32); ctx.R1 = (uint)bits; }

        // A NaN result is a NaN operand made quiet, or else the library's own NaN, whatever the host gives.
        static uint FloatResult(float result, uint a, uint b) =>
            !float.IsNaN(result) ? BitConverter.SingleToUInt32Bits(result)
            : ((a & 0x7FFFFFFF) > 0x7F800000 ? a : (b & 0x7FFFFFFF) > 0x7F800000 ? b : 0x7F800000) | 0x00400000;

        static ulong DoubleResult(double result, RecompContext ctx)
        {
            if (!double.IsNaN(result)) return BitConverter.DoubleToUInt64Bits(result);
            ulong a = (ulong)ctx.R0 << 32 | ctx.R1, b = (ulong)ctx.R2 << 32 | ctx.R3;
            const ulong Inf = 0x7FF0000000000000, Quiet = 0x0008000000000000;
            return ((a & long.MaxValue) > Inf ? a : (b & long.MaxValue) > Inf ? b : Inf) | Quiet;
        }

        /// <summary>
        /// Unpacks the double at R0 into the number at R1. A number's fraction carries the leading one at
        /// bit 60 and 8 guard bits below the 52 stored ones; a NaN keeps its stored fraction.
        /// </summary>
        public static void __unpack_d(RecompContext ctx)
        {
            uint high = Read32(ctx.R0), low = Read32(ctx.R0 + 4), to = ctx.R1;
            ulong fraction = (ulong)(high & 0xFFFFF) << 32 | low;
            int exp = (int)(high >> 20 & 0x7FF);
            Write32(to + 4, high >> 31);
            if (exp == 0 && fraction == 0) { Write32(to, ClassZero); return; }
            if (exp == 0x7FF)
            {
                if (fraction == 0) { Write32(to, ClassInfinity); return; }
                Write32(to, (fraction & 1UL << 51) != 0 ? ClassQNaN : ClassSNaN);
                WriteFraction(to, fraction);
                return;
            }
            fraction <<= 8;
            if (exp == 0)
            {
                // A denormal is normalised, its exponent falling below -1022.
                exp = -1022;
                while (fraction < 1UL << 60) { fraction <<= 1; exp--; }
            }
            else { exp -= 1023; fraction |= 1UL << 60; }
            Write32(to, ClassNumber);
            Write32(to + 8, (uint)exp);
            WriteFraction(to, fraction);
        }

        static void WriteFraction(uint to, ulong fraction) { Write32(to + 12, (uint)fraction); Write32(to + 16, (uint)(fraction >> 32)); }

        /// <summary>
        /// Packs the number at R0 (as __unpack_d leaves it) into the double R0:R1, rounding the 8 guard
        /// bits to the nearest, ties to even; too large a number gives infinity, too small a denormal or 0.
        /// </summary>
        public static void __pack_d(RecompContext ctx)
        {
            uint from = ctx.R0, cls = Read32(from);
            ulong sign = (ulong)(Read32(from + 4) != 0 ? 1 : 0) << 63;
            ulong fraction = Read32(from + 12) | (ulong)Read32(from + 16) << 32;
            int normalExp = (int)Read32(from + 8);
            ulong exp;
            if (cls <= ClassQNaN) { exp = 0x7FF; fraction |= 1UL << 51; }
            else if (cls == ClassInfinity) { exp = 0x7FF; fraction = 0; }
            else if (cls == ClassZero || fraction == 0) { exp = 0; fraction = 0; }
            else if (normalExp < -1022)
            {
                // Too small for the exponent field: shifted right into a denormal, the lost bits kept as one.
                int shift = -1022 - normalExp;
                fraction = shift > 56 ? 0 : fraction >> shift | ((fraction & ((1UL << shift) - 1)) != 0 ? 1UL : 0);
                fraction = RoundGuardBits(fraction);
                exp = fraction >= 1UL << 60 ? 1UL : 0;
                fraction >>= 8;
            }
            else if (normalExp > 1023) { exp = 0x7FF; fraction = 0; }
            else
            {
                exp = (ulong)(normalExp + 1023);
                fraction = RoundGuardBits(fraction);
                if (fraction >= 1UL << 61) { fraction >>= 1; exp++; }
                fraction >>= 8;
            }
            SetDouble(ctx, sign | exp << 52 | fraction & 0xFFFFFFFFFFFFF);
        }

        // Halfway between two values rounds to the one whose last kept bit is 0.
        static ulong RoundGuardBits(ulong fraction) =>
            (fraction & 0xFF) == 0x80 ? fraction + ((fraction & 0x100) != 0 ? 0x80UL : 0) : fraction + 0x7F;

        /// <summary>
        /// Adds the unpacked floats at R0 and R1 (signs give subtraction). R0 returns the operand that is
        /// the answer as it stands (a NaN, an infinity, the other one of a zero), else the number at R2,
        /// which gets the sum before it is rounded: the fraction has its leading one at bit 30.
        /// </summary>
        public static void _fpadd_parts(RecompContext ctx)
        {
            uint a = ctx.R0, b = ctx.R1, tmp = ctx.R2;
            uint classA = Read32(a), classB = Read32(b), signA = Read32(a + 4), signB = Read32(b + 4);
            if (classA <= ClassQNaN) { ctx.R0 = a; return; }
            if (classB <= ClassQNaN) { ctx.R0 = b; return; }
            if (classA == ClassInfinity) { ctx.R0 = classB == ClassInfinity && signA != signB ? TheNaNSF : a; return; }
            if (classB == ClassInfinity) { ctx.R0 = b; return; }
            if (classB == ClassZero)
            {
                if (classA != ClassZero) { ctx.R0 = a; return; }
                for (uint i = 0; i < 16; i += 4) Write32(tmp + i, Read32(a + i));
                Write32(tmp + 4, signA & signB);
                ctx.R0 = tmp;
                return;
            }
            if (classA == ClassZero) { ctx.R0 = b; return; }

            int expA = (int)Read32(a + 8), expB = (int)Read32(b + 8);
            uint fracA = Read32(a + 12), fracB = Read32(b + 12);
            if (Math.Abs(expA - expB) < 32)
            {
                // The smaller is shifted down one bit at a time, a lost 1 kept in bit 0.
                while (expA > expB) { expB++; fracB = fracB >> 1 | fracB & 1; }
                while (expB > expA) { expA++; fracA = fracA >> 1 | fracA & 1; }
            }
            else if (expA > expB) fracB = 0;
            else { expA = expB; fracA = 0; }

            uint sign = signA, fraction;
            if (signA != signB)
            {
                int difference = signA != 0 ? (int)(fracB - fracA) : (int)(fracA - fracB);
                sign = difference < 0 ? 1u : 0u;
                fraction = (uint)Math.Abs((long)difference);
                while (fraction < 1u << 30 && fraction != 0) { fraction <<= 1; expA--; }
            }
            else fraction = fracA + fracB;
            if (fraction >= 1u << 31) { fraction = fraction >> 1 | fraction & 1; expA++; }
            Write32(tmp, ClassNumber);
            Write32(tmp + 4, sign);
            Write32(tmp + 8, (uint)expA);
            Write32(tmp + 12, fraction);
            ctx.R0 = tmp;
        }
    }
}
