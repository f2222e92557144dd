// Stand-in for AGBModern (not to be had): the cycle counter and the queue of timed events.
using LibRecomp;

namespace AGBModern;

public static partial class Scheduler
{
    /// <summary>Cycles run so far; the routines add what each instruction costs.</summary>
    public static long Cycles;

    /// <summary>The cycle at which the next event falls due; the routines call Recomp.HandleEvents when Cycles reaches it.</summary>
    public static long NextEvent = long.MaxValue;

    static readonly PriorityQueue<Action<RecompContext>, long> events = new();

    /// <summary>Runs <paramref name="action"/> once Cycles reaches <paramref name="at"/>.</summary>
    public static void Schedule(long at, Action<RecompContext> action)
    {
        lock (events)
        {
            events.Enqueue(action, at);
            NextEvent = Math.Min(NextEvent, at);
        }
    }

    /// <summary>Runs every event that has fallen due, in the order of their times.</summary>
    public static void RunDue(RecompContext ctx)
    {
        while (true)
        {
            Action<RecompContext> action;
            lock (events)
            {
                if (!events.TryPeek(out action, out var at) || at > Cycles) {
                    NextEvent = events.Count > 0 ? at : long.MaxValue;
                    return;
                }
                events.Dequeue();
            }
            action(ctx);
        }
    }

    /// <summary>Drops every event and starts the count again.</summary>
    public static void Reset()
    {
        lock (events) events.Clear();
        Cycles = 0;
        NextEvent = long.MaxValue;
    }
}
