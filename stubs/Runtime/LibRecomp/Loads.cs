// Stand-in for LibRecomp (not to be had): the processor's loads, as the ARM7 does them, through Memory.
// The second argument is the value an unmapped read returns (open bus).
using AGBModern;

namespace LibRecomp;

public static partial class Loads
{
    /// <summary>A word; a misaligned address rotates the aligned word, as the processor does.</summary>
    public static uint Word(uint address, uint openBus = 0) =>
        uint.RotateRight(Memory.Read32(address, openBus), (int)(8 * (address & 3)));

    /// <summary>A halfword; a misaligned address rotates it by a byte.</summary>
    public static uint Halfword(uint address, uint openBus = 0) =>
        uint.RotateRight(Memory.Read16(address, openBus), (int)(8 * (address & 1)));

    /// <summary>A sign-extended halfword; at a misaligned address the processor sign-extends the byte.</summary>
    public static uint SignedHalfword(uint address, uint openBus = 0) =>
        (address & 1) != 0 ? SignedByte(address, openBus) : (uint)(short)Memory.Read16(address, openBus);

    public static uint Byte(uint address, uint openBus = 0) => Memory.Read8(address, openBus);

    public static uint SignedByte(uint address, uint openBus = 0) => (uint)(sbyte)Memory.Read8(address, openBus);
}

/// <summary>The routines store through Memory.Write8/16/32; files import this class beside Loads.</summary>
public static partial class Stores
{
}
