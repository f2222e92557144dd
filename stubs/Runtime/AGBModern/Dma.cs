// Stand-in for AGBModern (not to be had): the four DMA channels at 0x040000B0, started at once, at VBlank or at HBlank.
namespace AGBModern;

internal static class Dma
{
    static readonly uint[] source = new uint[4], destination = new uint[4];

    static uint Base(int n) => 0xB0u + 12u * (uint)n;

    static uint Register32(uint offset) => Memory.IOReg(offset) | (uint)Memory.IOReg(offset + 2) << 16;

    /// <summary>Turning a channel on takes its addresses; one that starts at once transfers now.</summary>
    internal static void ControlWritten(int n, ushort old)
    {
        ushort control = Memory.IOReg(Base(n) + 10);
        if ((old & 0x8000) != 0 || (control & 0x8000) == 0) return;
        source[n] = Register32(Base(n)) & (n == 0 ? 0x07FFFFFFu : 0x0FFFFFFFu);
        destination[n] = Register32(Base(n) + 4) & (n == 3 ? 0x0FFFFFFFu : 0x07FFFFFFu);
        if ((control >> 12 & 3) == 0) Transfer(n);
    }

    /// <summary>Runs the channels that wait for <paramref name="timing"/>: 1 VBlank, 2 HBlank.</summary>
    internal static void Trigger(int timing)
    {
        for (int n = 0; n < 4; n++)
        {
            ushort control = Memory.IOReg(Base(n) + 10);
            if ((control & 0x8000) != 0 && (control >> 12 & 3) == timing) Transfer(n);
        }
    }

    // The sound FIFO channels (timing 3 on channels 1 and 2) are taken and left waiting: no sound is played.
    static void Transfer(int n)
    {
        ushort control = Memory.IOReg(Base(n) + 10);
        bool words = (control & 0x400) != 0;
        int unit = words ? 4 : 2;
        int count = Memory.IOReg(Base(n) + 8);
        if (count == 0) count = n == 3 ? 0x10000 : 0x4000;
        int[] step = [unit, -unit, 0, unit];
        int sourceStep = step[control >> 7 & 3], destinationStep = step[control >> 5 & 3];
        uint from = source[n] & ~(uint)(unit - 1), to = destination[n] & ~(uint)(unit - 1);
        for (int i = 0; i < count; i++)
        {
            if (words) Memory.Write32(to, Memory.Read32(from));
            else Memory.Write16(to, Memory.Read16(from));
            from += (uint)sourceStep;
            to += (uint)destinationStep;
        }
        Scheduler.Cycles += 4 + 2L * count * (unit / 2); // about two cycles a halfword read and written
        source[n] = from;
        destination[n] = (control >> 5 & 3) == 3 ? Register32(Base(n) + 4) : to;
        if ((control & 0x4000) != 0) Interrupts.Request(1 << (8 + n));
        if ((control & 0x200) == 0 || (control >> 12 & 3) == 0) Memory.SetIOReg(Base(n) + 10, (ushort)(control & 0x7FFF));
    }
}
