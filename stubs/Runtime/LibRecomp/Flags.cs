// Stand-in for LibRecomp (not to be had): the condition flags of the processor's ALU operations,
// under the names the routines call them by. Each rule is written once; the other names use it.
namespace LibRecomp;

/// <summary>The value a flag-setting operation gives; its flags are left in the context.</summary>
public readonly record struct ConditionalResult(uint Value);

public static partial class Flags
{
    public const uint BIT_31 = 1u << 31;
    public const uint BIT_23 = 1u << 23;

    /// <summary>N: the result is negative as a signed number.</summary>
    public static bool N(int result) => result < 0;

    /// <summary>Z: the result is zero.</summary>
    public static bool Z(uint result) => result == 0;

    /// <summary>C of an add: a carry out of bit 31 (also right when a carry in was added to the result).</summary>
    public static bool AddCarry(uint a, uint b, uint result) => (int)((a & b) | ((a | b) & ~result)) < 0;

    /// <summary>V of an add: both operands have the sign the result lacks.</summary>
    public static bool AddOverflow(uint a, uint b, uint result) => (int)((a ^ result) & (b ^ result)) < 0;

    /// <summary>C of a subtract: set when nothing is borrowed, that is a &gt;= b unsigned.</summary>
    public static bool NotBorrow(uint a, uint b) => a >= b;

    /// <summary>V of a subtract: the operands differ in sign and the result's sign differs from a's.</summary>
    public static bool SubOverflow(uint a, uint b, uint result) => (int)((a ^ b) & (a ^ result)) < 0;

    public static int Signed(uint value) => (int)value;

    public static bool SignedLT(uint a, uint b) => (int)a < (int)b;

    /// <summary>N and Z of a logical operation or a move.</summary>
    public static (bool N, bool Z) Logical(uint result) => (N((int)result), Z(result));

    public static bool SetIfNeg(uint result) => N((int)result);
    public static bool SetIfZero(uint result) => Z(result);

    public static bool BinArithUpdateN(uint result) => N((int)result);
    public static bool BinArithUpdateZ(uint result) => Z(result);
    public static bool BinArithUpdateSubC(uint a, uint b) => NotBorrow(a, b);
    public static bool BinArithUpdateSubV(uint a, uint b, uint result) => SubOverflow(a, b, result);

    public static bool CarryFromAdd(uint a, uint b, uint result) => AddCarry(a, b, result);
    public static bool OverflowFromAdd(uint a, uint b, uint result) => AddOverflow(a, b, result);
    public static bool BorrowFromSub(uint a, uint b, uint result) => !NotBorrow(a, b);
    public static bool OverflowFromSub(uint a, uint b, uint result) => SubOverflow(a, b, result);

    public static bool TestCarryAdd(uint a, uint b) => AddCarry(a, b, a + b);
    public static bool TestOverflowAdd(uint a, uint b, uint result) => AddOverflow(a, b, result);
    public static bool TestCarrySub(uint a, uint b) => NotBorrow(a, b);
    public static bool TestOverflowSub(uint a, uint b, uint result) => SubOverflow(a, b, result);

    /// <summary>ADDS: a + b with N, Z, C and V set.</summary>
    public static ConditionalResult AddS(RecompContext ctx, uint a, uint b)
    {
        uint result = a + b;
        (ctx.N, ctx.Z) = Logical(result);
        ctx.C = AddCarry(a, b, result);
        ctx.V = AddOverflow(a, b, result);
        return new(result);
    }

    /// <summary>SUBS (and CMP, which drops the value): a - b with N, Z, C and V set.</summary>
    public static ConditionalResult SubS(RecompContext ctx, uint a, uint b)
    {
        uint result = a - b;
        (ctx.N, ctx.Z) = Logical(result);
        ctx.C = NotBorrow(a, b);
        ctx.V = SubOverflow(a, b, result);
        return new(result);
    }

    /// <summary>MOVS of an immediate: N and Z set, C and V kept.</summary>
    public static ConditionalResult MovsZ(RecompContext ctx, uint value)
    {
        (ctx.N, ctx.Z) = Logical(value);
        return new(value);
    }
}
