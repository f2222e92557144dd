// Stand-in for LibRecomp (not to be had): the ALU's plain operations under the names the routines call them by.
namespace LibRecomp;

public static partial class Arithmetic
{
    public static uint Add(uint a, uint b) => a + b;

    /// <summary>An add that also gives its carry and overflow; the caller sets N and Z.</summary>
    public static uint Add(uint a, uint b, out bool carry, out bool overflow)
    {
        uint result = a + b;
        carry = Flags.AddCarry(a, b, result);
        overflow = Flags.AddOverflow(a, b, result);
        return result;
    }

    public static uint Sub(uint a, uint b) => a - b;

    public static uint And(uint a, uint b) => a & b;

    public static uint Shl(uint value, uint amount) => Shifter.LSL(value, amount);
    public static uint Shr(uint value, uint amount) => Shifter.LSR(value, amount);
    public static uint lsl32(uint value, uint amount) => Shifter.LSL(value, amount);
    public static uint asr32(uint value, uint amount) => Shifter.ASR(value, amount);
}
