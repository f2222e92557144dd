// Stand-in for LibRecomp (not to be had): jumps, non-local returns, events and errors of the recompiled routines.
using AGBModern;

namespace LibRecomp;

/// <summary>A recompiled routine went where it can't: a jump or switch with no known target.</summary>
public sealed class RecompError(string routine, uint address, uint target, string message) : Exception(message)
{
    public string Routine { get; } = routine;
    public uint Address { get; } = address;
    public uint Target { get; } = target;
}

public static partial class Recomp
{
    public static readonly JumpTable JumpTable = new();

    /// <summary>The game that runs now; null while none does.</summary>
    public static object CurrentGame { get; set; }

    /// <summary>True while the code running was copied to EWRAM rather than IWRAM.</summary>
    public static bool IsCopyInEWRAM { get; set; }

    /// <summary>How far the copy of the code that runs now lies from its place in the ROM.</summary>
    public static uint CopyOffset { get; set; }

    static uint unwindTarget;

    /// <summary>
    /// True while a jump to an address in the middle of a routine unwinds the C# calls: each routine
    /// returns at once unless TryResumeAt finds the address is one of its own.
    /// </summary>
    public static bool IsUnwinding { get; private set; }

    /// <summary>Ends the unwinding when it is headed for <paramref name="address"/>, so the routine goes on from there.</summary>
    public static bool TryResumeAt(uint address)
    {
        if (unwindTarget != (address & ~1u)) return false;
        IsUnwinding = false;
        return true;
    }

    /// <summary>
    /// Runs the routine registered for the address; an address with none is a return into a routine
    /// further up, so the calls unwind until one resumes there.
    /// </summary>
    public static void IndirectJump(RecompContext ctx, uint target)
    {
        if (TryFind(target, out var routine)) { routine(ctx); return; }
        unwindTarget = target & ~1u;
        IsUnwinding = true;
    }

    /// <summary>The routine at an address: registered there, or the one whose code was copied there.</summary>
    public static Action<RecompContext> LookupFunc(uint target) =>
        TryFind(target, out var routine) ? routine
            : throw new RecompError("", target, target, $"No routine at 0x{target:X8}");

    // Code copied into work RAM: the copy's address, the ROM address of the routine copied there and how many bytes match.
    static readonly Dictionary<uint, (uint Rom, int Length)> copies = [];

    /// <summary>
    /// The routine at an address: the one registered there, or in work RAM the copy of a registered
    /// ROM routine (the one whose bytes match the most, at least 4 and no tie; kept while they
    /// still match), run with CopyOffset and IsCopyInEWRAM set.
    /// </summary>
    internal static bool TryFind(uint target, out Action<RecompContext> routine)
    {
        if (JumpTable.TryGet(target, out routine) || (target >> 24) is not (2 or 3)) return routine != null;
        uint at = target & ~1u;
        if (!copies.TryGetValue(at, out var copy) || Matching(at, copy.Rom) < copy.Length || !JumpTable.TryGet(copy.Rom, out _))
        {
            copy = default;
            bool tie = false;
            foreach (uint rom in JumpTable.Addresses)
            {
                int length = Matching(at, rom);
                if (length > copy.Length) (copy, tie) = ((rom, length), false);
                else if (length == copy.Length) tie = true;
            }
            if (copy.Length < 4 || tie) return false;
            copies[at] = copy;
        }
        JumpTable.TryGet(copy.Rom, out var original);
        (uint offset, bool ewram) = (at - copy.Rom, at >> 24 == 2);
        routine = ctx =>
        {
            var outer = (CopyOffset, IsCopyInEWRAM);
            (CopyOffset, IsCopyInEWRAM) = (offset, ewram);
            try { original(ctx); }
            finally { (CopyOffset, IsCopyInEWRAM) = outer; }
        };
        return true;
    }

    /// <summary>How many bytes (up to 256) at an address in work RAM equal those at a ROM address.</summary>
    static int Matching(uint at, uint rom)
    {
        var ram = at >> 24 == 2 ? Memory.EWRAM.AsSpan((int)(at & 0x3FFFF)) : Memory.IWRAM.AsSpan((int)(at & 0x7FFF));
        uint offset = rom - 0x08000000;
        if (offset >= Memory.ROM.Length) return 0;
        return ram[..Math.Min(ram.Length, 256)].CommonPrefixLength(Memory.ROM.AsSpan((int)offset));
    }

    /// <summary>Runs a routine from outside the game's code; a jump that no routine took is an error naming its address.</summary>
    public static void Run(RecompContext ctx, Action<RecompContext> routine)
    {
        routine(ctx);
        if (!IsUnwinding) return;
        IsUnwinding = false;
        throw new RecompError(routine.Method.Name, unwindTarget, unwindTarget, $"No routine at 0x{unwindTarget:X8}");
    }

    /// <summary>Runs the timed events that have fallen due.</summary>
    public static void HandleEvents(RecompContext ctx) => Scheduler.RunDue(ctx);

    public static Exception JumpError(string routine, uint address, uint target) =>
        new RecompError(routine, address, target, $"{routine} at 0x{address:X8} jumped to 0x{target:X8}, which it has no label for");

    public static Exception SwitchError(string routine, uint address, uint value) =>
        new RecompError(routine, address, value, $"{routine} at 0x{address:X8} switched on {value}, which it has no case for");
}
