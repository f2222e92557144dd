// Stand-in for AGBModern (not to be had): the video timing (scanlines, HBlank, VBlank, VCOUNT, DISPSTAT); no picture is drawn.
using LibRecomp;

namespace AGBModern;

public static class Video
{
    /// <summary>Cycles a scanline takes, of which the first 960 draw and the rest are the HBlank.</summary>
    public const int LineCycles = 1232, HBlankStart = 960, Lines = 228, VBlankLine = 160;

    /// <summary>Frames ended so far; each VBlank ends one.</summary>
    public static long Frame { get; private set; }

    /// <summary>Raised on the game's thread at each VBlank with the frame count.</summary>
    public static event Action<long> FrameEnded;

    /// <summary>The host's hook: called at each VBlank after FrameEnded, returns when the host's next frame is due.</summary>
    public static Action WaitForHost { get; set; }

    static long lineStart;

    static ushort Status { get => Memory.IOReg(4); set => Memory.SetIOReg(4, value); }

    internal static void Start()
    {
        Frame = 0;
        lineStart = Scheduler.Cycles;
        Scheduler.Schedule(lineStart + HBlankStart, HBlank);
    }

    static void HBlank(RecompContext ctx)
    {
        Status |= 2;
        if ((Status & 0x10) != 0) Interrupts.Request(1 << 1);
        if (Memory.IOReg(6) < VBlankLine) Dma.Trigger(2);
        Scheduler.Schedule(lineStart + LineCycles, NextLine);
    }

    static void NextLine(RecompContext ctx)
    {
        lineStart += LineCycles;
        ushort line = (ushort)((Memory.IOReg(6) + 1) % Lines);
        Memory.SetIOReg(6, line);
        int status = Status & ~2;
        bool match = line == status >> 8;
        status = match ? status | 4 : status & ~4;
        if (line == VBlankLine) status |= 1;
        else if (line == Lines - 1) status &= ~1;
        Status = (ushort)status;
        if (match && (status & 0x20) != 0) Interrupts.Request(1 << 2);
        if (line == VBlankLine)
        {
            if ((status & 8) != 0) Interrupts.Request(1 << 0);
            Dma.Trigger(1);
            Keypad.Check();
            Frame++;
            FrameEnded?.Invoke(Frame);
            WaitForHost?.Invoke();
        }
        Scheduler.Schedule(lineStart + HBlankStart, HBlank);
    }
}
