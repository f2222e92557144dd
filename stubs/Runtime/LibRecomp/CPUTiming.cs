// Stand-in for LibRecomp (not to be had): cycle costs from the console's wait states (WAITCNT).
using AGBModern;

namespace LibRecomp;

public static partial class CPUTiming
{
    static uint WaitControl => (uint)(Memory.IO[0x204] | Memory.IO[0x205] << 8);

    /// <summary>Wait states of a non-sequential and a sequential 16-bit access to an address.</summary>
    static (int N, int S) WaitStates(uint address)
    {
        uint control = WaitControl;
        int[] first = [4, 3, 2, 8];
        switch (address >> 24)
        {
            case 0x2: return (2, 2);
            case 0x8: case 0x9: return (first[(control >> 2) & 3], (control & 0x10) != 0 ? 1 : 2);
            case 0xA: case 0xB: return (first[(control >> 5) & 3], (control & 0x80) != 0 ? 1 : 4);
            case 0xC: case 0xD: return (first[(control >> 8) & 3], (control & 0x400) != 0 ? 1 : 8);
            case 0xE: case 0xF: return (first[control & 3], first[control & 3]);
            default: return (0, 0);
        }
    }

    /// <summary>
    /// The cost of fetching code from the ROM: <paramref name="fetches"/> 16-bit fetches, of which
    /// <paramref name="nonSequential"/> start a new burst, then non-sequential and sequential data
    /// accesses to the ROM and internal cycles.
    /// </summary>
    public static int ROMFetch(uint fetches, uint nonSequential = 0, uint dataNonSequential = 0, uint dataSequential = 0, uint internalCycles = 0)
    {
        var (n, s) = WaitStates(0x08000000);
        return (int)(fetches * (1 + s) + nonSequential * (n - s) + dataNonSequential * (1 + n) + dataSequential * (1 + s) + internalCycles);
    }

    /// <summary>Cycles saved when <paramref name="count"/> words at an address go in one burst rather than one by one.</summary>
    public static int SequentialSaving(uint address, int count)
    {
        var (n, s) = WaitStates(address);
        return count > 1 ? (count - 1) * (n - s) : 0;
    }

    /// <summary>The pipeline refill after a jump: one non-sequential and one sequential fetch at the target.</summary>
    public static int JumpCycles(uint target, bool thumb)
    {
        var (n, s) = WaitStates(target);
        int fetch = 2 + n + s;
        return thumb ? fetch : 2 * fetch;
    }

    /// <summary>The internal cycles of a multiply, from how many top bytes of the operand are all zeros or all ones.</summary>
    public static int Multiply(uint operand)
    {
        if ((operand >> 8) is 0 or 0xFFFFFF) return 1;
        if ((operand >> 16) is 0 or 0xFFFF) return 2;
        if ((operand >> 24) is 0 or 0xFF) return 3;
        return 4;
    }

    /// <summary>The cost of code that runs from a copy in RAM: 16-bit and 32-bit fetches.</summary>
    public static int CopiedToRAMFetch(uint halfwords, uint words) =>
        (int)(Recomp.IsCopyInEWRAM ? 3 * halfwords + 6 * words : halfwords + words);
}
