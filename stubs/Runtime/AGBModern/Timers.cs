// Stand-in for AGBModern (not to be had): the four timers at 0x04000100, counting from the cycle counter.
namespace AGBModern;

internal static class Timers
{
    static readonly int[] Prescale = [1, 64, 256, 1024];
    static readonly ushort[] reload = new ushort[4], counter = new ushort[4];
    static readonly long[] start = new long[4];
    static readonly int[] generation = new int[4];

    static ushort Control(int n) => Memory.IOReg(0x102u + 4u * (uint)n);

    /// <summary>A timer counts cycles when it is on and not counting the overflows of the one before.</summary>
    static bool Running(int n, ushort control) => (control & 0x80) != 0 && (n == 0 || (control & 4) == 0);

    /// <summary>The count now: the count at <c>start</c> plus the ticks since, past an overflow from the reload value.</summary>
    static ushort Current(int n)
    {
        var control = Control(n);
        if (!Running(n, control)) return counter[n];
        long value = counter[n] + (Scheduler.Cycles - start[n]) / Prescale[control & 3];
        return value < 0x10000 ? (ushort)value : (ushort)(reload[n] + (value - 0x10000) % (0x10000 - reload[n]));
    }

    internal static void Reset()
    {
        Array.Clear(reload);
        Array.Clear(counter);
        for (int n = 0; n < 4; n++) generation[n]++;
    }

    /// <summary>Puts the counts into their registers, for a read.</summary>
    internal static void Refresh()
    {
        for (int n = 0; n < 4; n++) Memory.SetIOReg(0x100u + 4u * (uint)n, Current(n));
    }

    /// <summary>A write to TMxCNT_L sets the reload value; to TMxCNT_H, the control (turning a timer on loads the reload value).</summary>
    internal static void Write(uint offset, ushort value)
    {
        int n = (int)(offset - 0x100) / 4;
        if ((offset & 2) == 0) { reload[n] = value; return; }
        ushort old = Control(n);
        counter[n] = Current(n);
        if ((old & 0x80) == 0 && (value & 0x80) != 0) counter[n] = reload[n];
        Memory.SetIOReg(offset, value);
        Count(n, Scheduler.Cycles);
    }

    /// <summary>Counts from <paramref name="at"/> and schedules the next overflow; an earlier schedule is dropped.</summary>
    static void Count(int n, long at)
    {
        int current = ++generation[n];
        start[n] = at;
        var control = Control(n);
        if (!Running(n, control)) return;
        long due = at + (0x10000L - counter[n]) * Prescale[control & 3];
        Scheduler.Schedule(due, _ =>
        {
            if (generation[n] != current) return;
            counter[n] = reload[n];
            Count(n, due);
            Overflowed(n);
        });
    }

    /// <summary>An overflow requests the timer's interrupt and counts one on a next timer that counts overflows.</summary>
    static void Overflowed(int n)
    {
        if ((Control(n) & 0x40) != 0) Interrupts.Request(1 << (3 + n));
        if (n == 3 || (Control(n + 1) & 0x84) != 0x84) return;
        if (++counter[n + 1] != 0) return;
        counter[n + 1] = reload[n + 1];
        Overflowed(n + 1);
    }
}
