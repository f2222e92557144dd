// Stand-in for LibRecomp (not to be had): the status registers (CPSR, SPSR) with the stack pointer and
// link register each processor mode keeps of its own, and the flag setters the routines call on the context.
namespace LibRecomp;

public sealed partial class RecompContext
{
    /// <summary>The control byte of CPSR: the mode (bits 0-4), Thumb (5) and the interrupt-disable bits (6, 7).</summary>
    uint control = 0x1F;

    // R13, R14 and SPSR of each mode, by the mode's low four bits; User and System (0x0 and 0xF) share one set.
    readonly uint[] bankedR13 = new uint[16], bankedR14 = new uint[16], spsr = new uint[16];

    static int Bank(uint mode) => (mode & 0xF) == 0xF ? 0 : (int)(mode & 0xF);

    public uint CPSR =>
        (N ? 1u << 31 : 0) | (Z ? 1u << 30 : 0) | (C ? 1u << 29 : 0) | (V ? 1u << 28 : 0) | control;

    /// <summary>The saved status of the current mode; User and System modes have none and read CPSR.</summary>
    public uint SPSR => Bank(control) == 0 ? CPSR : spsr[Bank(control)];

    /// <summary>MSR to CPSR: bit 0 of <paramref name="fields"/> writes the control byte (a new mode swaps in its R13 and R14), bit 3 the flags.</summary>
    public void WriteCPSR(uint value, int fields)
    {
        if ((fields & 8) != 0)
            (N, Z, C, V) = ((value & 1u << 31) != 0, (value & 1u << 30) != 0, (value & 1u << 29) != 0, (value & 1u << 28) != 0);
        if ((fields & 1) == 0) return;
        int from = Bank(control), to = Bank(value);
        if (from != to)
        {
            (bankedR13[from], bankedR14[from]) = (R13, R14);
            (R13, R14) = (bankedR13[to], bankedR14[to]);
        }
        control = value & 0xFF;
    }

    /// <summary>MSR to SPSR, with the same field bits as WriteCPSR; User and System modes have no SPSR.</summary>
    public void WriteSPSR(uint value, int fields)
    {
        int bank = Bank(control);
        if (bank == 0) return;
        uint mask = ((fields & 1) != 0 ? 0xFFu : 0) | ((fields & 8) != 0 ? 0xFF000000u : 0);
        spsr[bank] = (spsr[bank] & ~mask) | (value & mask);
    }

    /// <summary>N and Z of a result.</summary>
    public void SetNZFlags(uint result) => (N, Z) = Flags.Logical(result);

    /// <summary>N and Z of a logical operation or a move.</summary>
    public void SetFlagsLogical(uint result) => SetNZFlags(result);

    /// <summary>CMP: the flags of a - b.</summary>
    public void CompareAndSetFlags(uint a, uint b)
    {
        uint result = a - b;
        SetNZFlags(result);
        (C, V) = (Flags.NotBorrow(a, b), Flags.SubOverflow(a, b, result));
    }

    /// <summary>The flags of an add of a and b that gave result.</summary>
    public void SetFlagsAdd(uint a, uint b, uint result)
    {
        SetNZFlags(result);
        (C, V) = (Flags.AddCarry(a, b, result), Flags.AddOverflow(a, b, result));
    }
}
