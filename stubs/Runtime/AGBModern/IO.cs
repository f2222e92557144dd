// Stand-in for AGBModern (not to be had): the I/O registers, with the parts of the console behind them.
namespace AGBModern;

public sealed partial class Memory
{
    /// <summary>A 16-bit I/O register as stored.</summary>
    internal static ushort IOReg(uint offset) => (ushort)(IO[offset] | IO[offset + 1] << 8);

    internal static void SetIOReg(uint offset, ushort value)
    {
        IO[offset] = (byte)value;
        IO[offset + 1] = (byte)(value >> 8);
    }

    /// <summary>
    /// Puts memory and the I/O registers in the state the console's boot leaves them, drops every
    /// timed event and starts the video timing.
    /// </summary>
    public static void Reset()
    {
        foreach (var area in new[] { EWRAM, IWRAM, IO, Palette, VRAM, OAM }) Array.Clear(area);
        Scheduler.Reset();
        Timers.Reset();
        Interrupts.Reset();
        SetIOReg(0x020, 0x100); // BG2PA and BG2PD: the identity transform
        SetIOReg(0x026, 0x100);
        SetIOReg(0x030, 0x100); // BG3PA and BG3PD
        SetIOReg(0x036, 0x100);
        SetIOReg(0x088, 0x200); // SOUNDBIAS at its middle level
        SetIOReg(0x130, 0x3FF); // KEYINPUT: no button pressed
        IO[0x300] = 1;          // POSTFLG: past the first boot
        Video.Start();
    }

    private static partial uint ReadIO(uint offset, uint stored, int size)
    {
        if (offset is < 0x100 or >= 0x110) return stored;
        Timers.Refresh();
        uint value = 0;
        for (int i = 0; i < size; i++) value |= (uint)IO[offset + i] << (8 * i);
        return value;
    }

    private static partial bool WriteIO(uint offset, uint value, int size)
    {
        if (size == 4)
        {
            WriteRegister(offset, (ushort)value, 0xFFFF);
            WriteRegister(offset + 2, (ushort)(value >> 16), 0xFFFF);
        }
        else if (size == 2) WriteRegister(offset, (ushort)value, 0xFFFF);
        else
        {
            int shift = 8 * (int)(offset & 1);
            WriteRegister(offset & ~1u, (ushort)(value << shift), (ushort)(0xFF << shift));
        }
        return false;
    }

    /// <summary>A write of the bits in <paramref name="mask"/> to a 16-bit register.</summary>
    static void WriteRegister(uint offset, ushort value, ushort mask)
    {
        ushort old = IOReg(offset), merged = (ushort)((old & ~mask) | (value & mask));
        switch (offset)
        {
            case 0x004: SetIOReg(offset, (ushort)((old & 7) | (merged & ~7))); break; // DISPSTAT: its flags are the hardware's
            case 0x006: case 0x130: break; // VCOUNT and KEYINPUT are read-only
            case 0x202: SetIOReg(offset, (ushort)(old & ~(value & mask))); break; // IF: a 1 acknowledges
            case 0x200: case 0x208: SetIOReg(offset, merged); Interrupts.Changed(); break;
            case >= 0x100 and < 0x110: Timers.Write(offset, merged); break;
            case 0x0BA: case 0x0C6: case 0x0D2: case 0x0DE:
                SetIOReg(offset, merged);
                Dma.ControlWritten((int)(offset - 0xBA) / 12, old);
                break;
            default: SetIOReg(offset, merged); break;
        }
    }
}
