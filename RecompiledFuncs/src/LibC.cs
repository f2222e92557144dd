using System.Numerics;
using System.Text;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

// The C library's formatted output and its double tests that no file of the first commit holds. An
// argument list is a pointer to the arguments' words: an int or pointer is one word, a long long two
// (low word first) and a double two (high word first, as a double lies in memory on this console).
public static partial class Funcs
{
    public static partial class Original
    {
        // The FILE flag of a stream that writes into memory (sprintf's FILE has 0x208: this and "writing").
        const ushort StringFile = 0x200;

        /// <summary>Formats the format at R1 with the argument list at R2 into the buffer at R0, ends it with a 0 and returns the count in R0.</summary>
        public static void vsprintf(RecompContext ctx)
        {
            var text = Format(ctx.R1, ctx.R2);
            WriteBytes(ctx.R0, text);
            Write8(ctx.R0 + (uint)text.Length, 0);
            ctx.R0 = (uint)text.Length;
        }

        /// <summary>
        /// Formats the format at R1 with the argument list at R2 onto the FILE at R0 and returns the count
        /// in R0. A string FILE (sprintf's) takes the text at its write pointer (+0), up to the space it has
        /// left (+8), and both move on; any other FILE's text goes out through the C library's _write on its
        /// descriptor (+14), giving -1 when that fails.
        /// </summary>
        public static void vfprintf(RecompContext ctx)
        {
            uint file = ctx.R0;
            var text = Format(ctx.R1, ctx.R2);
            if ((Read16(file + 12) & StringFile) != 0)
            {
                uint at = Read32(file);
                int space = (int)Read32(file + 8), count = Math.Clamp(space, 0, text.Length);
                WriteBytes(at, text.AsSpan(0, count));
                Write32(file, at + (uint)count);
                Write32(file + 8, (uint)(space - count));
                ctx.R0 = (uint)text.Length;
                return;
            }
            // The text is put on the stack for the write.
            uint stack = ctx.R13, buffer = (stack - (uint)text.Length) & ~3u;
            WriteBytes(buffer, text);
            ctx.R13 = buffer;
            (ctx.R0, ctx.R1, ctx.R2) = ((uint)(short)Read16(file + 14), buffer, (uint)text.Length);
            Funcs._write(ctx);
            if (Recomp.IsUnwinding) return;
            ctx.R13 = stack;
            ctx.R0 = (int)ctx.R0 < 0 ? uint.MaxValue : (uint)text.Length;
        }

        /// <summary>vfprintf with the C library's reentrancy record in R0 ahead of its arguments.</summary>
        public static void _vfprintf_r(RecompContext ctx)
        {
            (ctx.R0, ctx.R1, ctx.R2) = (ctx.R1, ctx.R2, ctx.R3);
            vfprintf(ctx);
        }

        /// <summary>1 in R0 when the double R0:R1 is not a number, else 0.</summary>
        public static void isnan(RecompContext ctx) => ctx.R0 = (ctx.R0 & 0x7FFFFFFF | (ctx.R1 != 0 ? 1u : 0)) > 0x7FF00000 ? 1u : 0;

        /// <summary>1 in R0 when the double R0:R1 is infinite, either sign, else 0.</summary>
        public static void isinf(RecompContext ctx) => ctx.R0 = (ctx.R0 & 0x7FFFFFFF) == 0x7FF00000 && ctx.R1 == 0 ? 1u : 0;

        static void WriteBytes(uint address, ReadOnlySpan<byte> bytes)
        {
            for (int i = 0; i < bytes.Length; i++) Write8(address + (uint)i, bytes[i]);
        }

        /// <summary>
        /// What printf writes for the format at <paramref name="format"/>: the flags - + space # 0, a width
        /// and precision (or * from the list), the sizes h, l, ll, q and L, and the conversions d i u o x X
        /// c s p n e E f g G and %. An infinite double prints as Inf and a NaN as NaN, as this console's
        /// library has it; a null string as (null); any other conversion character as itself.
        /// </summary>
        static byte[] Format(uint format, uint args)
        {
            var output = new List<byte>();
            uint Next() { uint word = Read32(args); args += 4; return word; }
            uint p = format;
            byte Read() => Read8(p++);
            static bool IsDigit(byte c) => c is >= (byte)'0' and <= (byte)'9';
            while (true)
            {
                byte c = Read();
                if (c == 0) return output.ToArray();
                if (c != '%') { output.Add(c); continue; }

                string flags = "";
                while ((c = Read()) is (byte)'-' or (byte)'+' or (byte)' ' or (byte)'#' or (byte)'0') flags += (char)c;
                int width = 0, precision = -1;
                if (c == '*')
                {
                    width = (int)Next();
                    if (width < 0) { flags += '-'; width = -width; }
                    c = Read();
                }
                else for (; IsDigit(c); c = Read()) width = width * 10 + c - '0';
                if (c == '.')
                {
                    precision = 0;
                    if ((c = Read()) == '*') { precision = Math.Max((int)Next(), -1); c = Read(); }
                    else for (; IsDigit(c); c = Read()) precision = precision * 10 + c - '0';
                }
                int size = 32;
                if (c == 'h') { size = 16; c = Read(); }
                else if (c is (byte)'q' or (byte)'L') { size = 64; c = Read(); }
                else if (c == 'l' && (c = Read()) == 'l') { size = 64; c = Read(); }
                if (c == 0) return output.ToArray();

                string sign = "", prefix = "";
                byte[] body;
                bool zeroPad = flags.Contains('0');
                char conversion = (char)c;
                switch (conversion)
                {
                    case 'd' or 'i':
                    {
                        long value = size == 64 ? (long)(Next() | (ulong)Next() << 32) : size == 16 ? (short)Next() : (int)Next();
                        sign = value < 0 ? "-" : flags.Contains('+') ? "+" : flags.Contains(' ') ? " " : "";
                        body = Digits(value < 0 ? unchecked((ulong)-value) : (ulong)value, 10, precision, false);
                        zeroPad &= precision < 0;
                        break;
                    }
                    case 'u' or 'o' or 'x' or 'X' or 'p':
                    {
                        ulong value = size == 64 && conversion != 'p' ? Next() | (ulong)Next() << 32 : size == 16 ? (ushort)Next() : Next();
                        body = Digits(value, conversion is 'u' ? 10 : conversion is 'o' ? 8 : 16, precision, conversion == 'X');
                        if (conversion == 'o' && flags.Contains('#') && (body.Length == 0 || body[0] != '0')) body = [(byte)'0', .. body];
                        if (conversion == 'p' || conversion != 'o' && conversion != 'u' && flags.Contains('#') && value != 0)
                            prefix = conversion == 'X' ? "0X" : "0x";
                        zeroPad &= precision < 0;
                        break;
                    }
                    case 'c':
                        body = [(byte)Next()];
                        zeroPad = false;
                        break;
                    case 's':
                    {
                        uint text = Next();
                        if (text == 0) body = Encoding.ASCII.GetBytes("(null)"[..(precision < 0 ? 6 : Math.Min(precision, 6))]);
                        else
                        {
                            var bytes = new List<byte>();
                            for (byte b; (precision < 0 || bytes.Count < precision) && (b = Read8(text)) != 0; text++) bytes.Add(b);
                            body = bytes.ToArray();
                        }
                        zeroPad = false;
                        break;
                    }
                    case 'n':
                    {
                        uint to = Next();
                        if (size == 16) Write16(to, (ushort)output.Count); else Write32(to, (uint)output.Count);
                        continue;
                    }
                    case 'e' or 'E' or 'f' or 'g' or 'G':
                    {
                        uint high = Next(), low = Next();
                        double value = BitConverter.UInt64BitsToDouble((ulong)high << 32 | low);
                        if (double.IsNaN(value)) { body = Encoding.ASCII.GetBytes("NaN"); zeroPad = false; break; }
                        sign = double.IsNegative(value) ? "-" : flags.Contains('+') ? "+" : flags.Contains(' ') ? " " : "";
                        if (double.IsInfinity(value)) { body = Encoding.ASCII.GetBytes("Inf"); zeroPad = false; break; }
                        body = Encoding.ASCII.GetBytes(FloatText(Math.Abs(value), conversion, precision < 0 ? 6 : precision, flags.Contains('#')));
                        break;
                    }
                    default:
                        body = [c];
                        zeroPad = false;
                        break;
                }

                int padding = Math.Max(0, width - sign.Length - prefix.Length - body.Length);
                if (flags.Contains('-'))
                {
                    output.AddRange(Encoding.ASCII.GetBytes(sign + prefix));
                    output.AddRange(body);
                    output.AddRange(Enumerable.Repeat((byte)' ', padding));
                }
                else
                {
                    if (!zeroPad) output.AddRange(Enumerable.Repeat((byte)' ', padding));
                    output.AddRange(Encoding.ASCII.GetBytes(sign + prefix));
                    if (zeroPad) output.AddRange(Enumerable.Repeat((byte)'0', padding));
                    output.AddRange(body);
                }
            }
        }

        // The digits of an unsigned number, at least precision of them; none for 0 at precision 0.
        static byte[] Digits(ulong value, int toBase, int precision, bool upper)
        {
            string digits = value == 0 && precision == 0 ? ""
                : toBase == 10 ? value.ToString() : toBase == 16 ? value.ToString(upper ? "X" : "x") : Convert.ToString((long)value, 8);
            return Encoding.ASCII.GetBytes(digits.PadLeft(Math.Max(precision, 0), '0'));
        }

        // A double of 0 or more as %f, %e or %g writes it, rounded to the nearest, ties to even.
        static string FloatText(double value, char conversion, int precision, bool alternate)
        {
            if (conversion is 'f') return FixedText(value, precision, alternate);
            if (conversion is 'e' or 'E') return Scientific(value, precision, conversion, alternate);
            // %g: the precision counts significant digits; %e style for small or large exponents, and
            // without '#' trailing zeros go.
            int significant = Math.Max(precision, 1), exponent = Exponent10(value, significant - 1);
            string text = exponent < -4 || exponent >= significant
                ? Scientific(value, significant - 1, conversion == 'G' ? 'E' : 'e', alternate)
                : FixedText(value, significant - 1 - exponent, alternate);
            if (alternate || !text.Contains('.')) return text;
            int end = text.IndexOfAny(['e', 'E']) is var e and >= 0 ? e : text.Length;
            return text[..end].TrimEnd('0').TrimEnd('.') + text[end..];
        }

        static string FixedText(double value, int precision, bool alternate)
        {
            string digits = Scaled(value, precision).ToString().PadLeft(precision + 1, '0');
            int point = digits.Length - precision;
            return digits[..point] + (precision > 0 || alternate ? "." : "") + digits[point..];
        }

        static string Scientific(double value, int precision, char e, bool alternate)
        {
            int exponent = Exponent10(value, precision);
            string digits = value == 0 ? new string('0', precision + 1) : Scaled(value, precision - exponent).ToString();
            return digits[..1] + (precision > 0 || alternate ? "." : "") + digits[1..]
                + e + (exponent < 0 ? "-" : "+") + Math.Abs(exponent).ToString("00");
        }

        // The power of ten of the first digit once the value is rounded to precision + 1 digits.
        static int Exponent10(double value, int precision)
        {
            if (value == 0) return 0;
            int exponent = (int)Math.Floor(Math.Log10(value));
            var limit = BigInteger.Pow(10, precision + 1);
            while (Scaled(value, precision - exponent) >= limit) exponent++;
            while (Scaled(value, precision - exponent) * 10 < limit) exponent--;
            return exponent;
        }

        // value * 10^power exactly, rounded to a whole number, ties to even.
        static BigInteger Scaled(double value, int power)
        {
            ulong bits = BitConverter.DoubleToUInt64Bits(value);
            int exponent = (int)(bits >> 52 & 0x7FF);
            BigInteger numerator = bits & 0xFFFFFFFFFFFFF, denominator = BigInteger.One;
            if (exponent == 0) exponent = 1; else numerator += BigInteger.One << 52;
            exponent -= 1075;
            if (exponent > 0) numerator <<= exponent; else denominator <<= -exponent;
            if (power > 0) numerator *= BigInteger.Pow(10, power); else denominator *= BigInteger.Pow(10, -power);
            var quotient = BigInteger.DivRem(numerator, denominator, out var remainder);
            int half = (remainder * 2).CompareTo(denominator);
            return half > 0 || half == 0 && !quotient.IsEven ? quotient + 1 : quotient;
        }
    }
}
