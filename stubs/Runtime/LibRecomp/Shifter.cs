// Stand-in for LibRecomp (not to be had): the barrel shifter with a register shift amount (0-255).
namespace LibRecomp;

public static partial class Shifter
{
    public static uint LSL(uint value, uint amount) => amount >= 32 ? 0 : value << (int)amount;

    public static uint LSR(uint value, uint amount) => amount >= 32 ? 0 : value >> (int)amount;

    public static uint ASR(uint value, uint amount) => (uint)((int)value >> (int)Math.Min(amount, 31u));

    public static uint ROR(uint value, uint amount) => uint.RotateRight(value, (int)(amount & 31));

    /// <summary>The carry out of LSL; a shift of 0 keeps the carry in.</summary>
    public static bool LSLCarry(uint value, uint amount, bool carry) =>
        amount == 0 ? carry : amount <= 32 && ((value >> (int)(32 - amount)) & 1) != 0;

    public static bool LSRCarry(uint value, uint amount, bool carry) =>
        amount == 0 ? carry : amount <= 32 && ((value >> (int)(amount - 1)) & 1) != 0;

    public static bool ASRCarry(uint value, uint amount, bool carry) =>
        amount == 0 ? carry : ((value >> (int)Math.Min(amount - 1, 31u)) & 1) != 0;

    public static bool RORCarry(uint value, uint amount, bool carry) =>
        amount == 0 ? carry : ((value >> (int)((amount - 1) & 31)) & 1) != 0;
}
