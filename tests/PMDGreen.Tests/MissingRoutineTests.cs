/*
 * The tests call routines of RecompiledFuncs directly on a RecompContext, with arguments in R0 to
 * R3 and then on the stack at R13, and read results from R0, R1 for a double's low word, and
 * Memory. The helpers below build such contexts and move zero-terminated byte strings in and out
 * of Memory. The cases cover a call of a missing routine, integer, float and double arithmetic
 * helpers, and the printf family, down to a string file that keeps only what fits.
 */
using AGBModern;
using LibRecomp;
using RecompiledFuncs;

namespace PMDGreen.Tests;

[Collection("Runtime")]
public class MissingRoutineTests
{
    /// <summary>
    /// Bit 0 of this return address is set; the first test shows that the error message names the
    /// call site with that bit cleared.
    /// </summary>
    static RecompContext NewContext() => new() { R13 = Game.StackPointer, R14 = 0x08000001 };

    [Fact]
    public void ACallOfAMissingRoutineStopsTheGameNamingIt()
    {
        var ctx = NewContext();
        ctx.R14 = 0x08012345;
        // The expected site 0x08012344 is R14 0x08012345 with bit 0 cleared.
        var error = Assert.Throws<RecompError>(() => Funcs.AbilityIsActive(ctx));
        Assert.Equal("AbilityIsActive", error.Routine);
        Assert.Contains("AbilityIsActive", error.Message);
        Assert.Contains("0x08012344", error.Message);
    }

    static uint Bits(float value) => BitConverter.SingleToUInt32Bits(value);

    static RecompContext Doubles(double a, double b = 0)
    {
        // The high word goes first, in R0 and R2: 1.5 is 0x3FF8000000000000, so R0 = 0x3FF80000
        // and R1 = 0.
        ulong x = BitConverter.DoubleToUInt64Bits(a), y = BitConverter.DoubleToUInt64Bits(b);
        var ctx = NewContext();
        (ctx.R0, ctx.R1, ctx.R2, ctx.R3) = ((uint)(x >> 32), (uint)x, (uint)(y >> 32), (uint)y);
        return ctx;
    }

    static double Double(RecompContext ctx) => BitConverter.UInt64BitsToDouble((ulong)ctx.R0 << 32 | ctx.R1);

    static uint Call(Action<RecompContext> routine, uint r0, uint r1 = 0)
    {
        var ctx = NewContext();
        (ctx.R0, ctx.R1) = (r0, r1);
        routine(ctx);
        return ctx.R0;
    }

    [Fact]
    public void IntegerHelpersDivideTowardZero()
    {
        // Quotients truncate: 7 / -2 = -3.5 gives -3. 0x80000000 / -1 overflows and gives
        // 0x80000000 back, and a zero divisor gives 0.
        Assert.Equal(unchecked((uint)-3), Call(Funcs.__divsi3, 7, unchecked((uint)-2)));
        Assert.Equal(unchecked((uint)-3), Call(Funcs.__divsi3, unchecked((uint)-7), 2));
        Assert.Equal(0x80000000u, Call(Funcs.__divsi3, 0x80000000, uint.MaxValue));
        Assert.Equal(0u, Call(Funcs.__divsi3, 5, 0));
        // 0xFFFFFFFF squared is 0xFFFFFFFE00000001, whose high word is returned.
        Assert.Equal(0xFFFFFFFEu, Call(Funcs.umul3232H32, uint.MaxValue, uint.MaxValue));
    }

    [Fact]
    public void FloatHelpersRoundTheQuotientAndTruncateTheConversion()
    {
        // The 1/3 quotient's last bit rounds up to B, and 0/0 gives the quiet NaN 0x7FC00000.
        Assert.Equal(0x3EAAAAABu, Call(Funcs.__divsf3, Bits(1f), Bits(3f)));
        Assert.Equal(0x7FC00000u, Call(Funcs.__divsf3, Bits(0f), Bits(0f)));
        Assert.Equal(2u, Call(Funcs.__fixunssfsi, Bits(2.75f)));
        // 3e9 is above int's range but fits an unsigned word; a negative input gives all ones.
        Assert.Equal(3000000000u, Call(Funcs.__fixunssfsi, Bits(3e9f)));
        Assert.Equal(uint.MaxValue, Call(Funcs.__fixunssfsi, Bits(-1.5f)));
        // __addsf3 and __subsf3 add through _fpadd_parts.
        Assert.Equal(Bits(3.75f), Call(Funcs.__addsf3, Bits(1.5f), Bits(2.25f)));
        Assert.Equal(Bits(0.25f), Call(Funcs.__addsf3, Bits(1f), Bits(-0.75f)));
        Assert.Equal(Bits(-1.25f), Call(Funcs.__subsf3, Bits(1f), Bits(2.25f)));
    }

    [Fact]
    public void DoubleHelpersKeepTheHighWordInR0AndRoundToEven()
    {
        var ctx = Doubles(1.5, -2);
        Funcs.__muldf3(ctx);
        // 1.5 * -2 = -3.0, which is 0xC008000000000000, high word in R0.
        Assert.Equal((0xC0080000u, 0u), (ctx.R0, ctx.R1));
        ctx = Doubles(1, 3);
        Funcs.__divdf3(ctx);
        Assert.Equal(1.0 / 3, Double(ctx));
        // __adddf3 unpacks both, adds the parts and packs the sum, rounding its guard bits.
        ctx = Doubles(0.1, 0.2);
        Funcs.__adddf3(ctx);
        Assert.Equal(0.1 + 0.2, Double(ctx));
        // 2^-53 is half an ulp of 1 + 2^-52, whose last mantissa bit is odd, so the tie rounds up
        // to the even 1 + 2^-51.
        ctx = Doubles(1 + Math.Pow(2, -52), Math.Pow(2, -53));
        Funcs.__adddf3(ctx);
        Assert.Equal(1 + Math.Pow(2, -51), Double(ctx));
        // Subnormals: 3 epsilon - epsilon is exactly 2 epsilon.
        ctx = Doubles(double.Epsilon * 3, -double.Epsilon);
        Funcs.__adddf3(ctx);
        Assert.Equal(double.Epsilon * 2, Double(ctx));
        ctx = Doubles(-2.5);
        Funcs.__fixdfsi(ctx);
        Assert.Equal(unchecked((uint)-2), ctx.R0);
        ctx = Doubles(double.NaN);
        Funcs.isnan(ctx);
        Assert.Equal(1u, ctx.R0);
        ctx = Doubles(double.NegativeInfinity);
        Funcs.isnan(ctx);
        Assert.Equal(0u, ctx.R0);
        ctx = Doubles(double.NegativeInfinity);
        Funcs.isinf(ctx);
        Assert.Equal(1u, ctx.R0);
        ctx = Doubles(double.MaxValue);
        Funcs.isinf(ctx);
        Assert.Equal(0u, ctx.R0);
    }

    static uint Put(uint address, string text)
    {
        // i runs one past the end to write the terminating 0; the address is returned so a call
        // can stand as an argument.
        for (int i = 0; i <= text.Length; i++) Memory.Write8(address + (uint)i, i < text.Length ? (byte)text[i] : (byte)0);
        return address;
    }

    static string Text(uint address)
    {
        var text = new System.Text.StringBuilder();
        for (byte b; (b = Memory.Read8(address)) != 0; address++) text.Append((char)b);
        return text.ToString();
    }

    [Fact]
    public void TheGamesSprintfWrapperFormatsThroughVsprintf()
    {
        var ctx = NewContext();
        (ctx.R0, ctx.R1, ctx.R2, ctx.R3) = (0x02001000, Put(0x02000F00, "%d %5s|%-3c|%04x %#X %u %%"), unchecked((uint)-42), Put(0x02000F80, "ab"));
        // These four words follow R3 on the stack for the fifth to eighth arguments.
        uint[] stacked = ['z', 0xBEE, 0xBEEF, 7];
        for (int i = 0; i < stacked.Length; i++) Memory.Write32(ctx.R13 + (uint)i * 4, stacked[i]);
        Funcs.sprintfStatic(ctx);
        Assert.Equal("-42    ab|z  |0bee 0XBEEF 7 %", Text(0x02001000));
        // 29 is the length of the expected text, without its terminating zero.
        Assert.Equal(29u, ctx.R0);
        Assert.Equal(Game.StackPointer, ctx.R13);
    }

    [Fact]
    public void VsprintfWritesDoublesRoundedToEven()
    {
        double[] values = [0.125, 1234.5, 0.0001, 1e-5, double.NegativeInfinity];
        for (int i = 0; i < values.Length; i++)
        {
            ulong bits = BitConverter.DoubleToUInt64Bits(values[i]);
            // The va_list at 0x02000E00 holds each double as two words, high first; the word after
            // the fifth, at 0x02000E28, is a null pointer for %s.
            Memory.Write32(0x02000E00 + (uint)i * 8, (uint)(bits >> 32));
            Memory.Write32(0x02000E04 + (uint)i * 8, (uint)bits);
        }
        Memory.Write32(0x02000E28, 0);
        var ctx = NewContext();
        (ctx.R0, ctx.R1, ctx.R2) = (0x02001000, Put(0x02000F00, "%.2f %e %g %g %5.1f|%s"), 0x02000E00);
        Funcs.vsprintf(ctx);
        // 0.125 with two places ties and rounds to even, giving 0.12, and 1e-5 is below 0.0001, so
        // %g turns to exponent form.
        Assert.Equal("0.12 1.234500e+03 0.0001 1e-05  -Inf|(null)", Text(0x02001000));
    }

    [Fact]
    public void SprintfFormatsThroughVfprintfOnAStringFile()
    {
        var ctx = NewContext();
        // Prefilled with 0xFF bytes, so the zero after "hp=7" can come only from sprintf.
        Memory.Write32(0x02001000, 0xFFFFFFFF);
        (ctx.R0, ctx.R1, ctx.R2, ctx.R3) = (0x02001000, Put(0x02000F00, "%s=%d"), Put(0x02000F80, "hp"), 7);
        Funcs.sprintf(ctx);
        Assert.Equal("hp=7", Text(0x02001000));
        Assert.Equal(4u, ctx.R0);
    }

    [Fact]
    public void AStringFileTakesWhatFitsInItsSpaceAndTheCountIsOfAll()
    {
        const uint file = 0x02000D00;
        // The file's word 0 points at the buffer and word +8 gives 3 bytes of space.
        Memory.Write32(file, 0x02001000);
        Memory.Write32(file + 8, 3);
        Memory.Write16(file + 12, 0x208);
        // "n=12345" is 7 characters, but only "n=1" fits; this zero word ends it for Text, and R0
        // still counts all 7.
        Memory.Write32(0x02001000, 0);
        Memory.Write32(0x02000E00, 12345);
        var ctx = NewContext();
        (ctx.R1, ctx.R2, ctx.R3) = (file, Put(0x02000F00, "n=%d"), 0x02000E00);
        Funcs._vfprintf_r(ctx);
        Assert.Equal(7u, ctx.R0);
        Assert.Equal("n=1", Text(0x02001000));
        Assert.Equal((0x02001003u, 0u), (Memory.Read32(file), Memory.Read32(file + 8)));
    }
}
