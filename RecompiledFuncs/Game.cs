using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using AGBModern;
using LibRecomp;
using LibRecomp.Attributes;

namespace RecompiledFuncs;

/// <summary>
/// The game's start: the ROM in memory, the console as its boot leaves it, the routines under their
/// addresses, and AgbMain on a thread of its own until the game stops.
/// </summary>
public static class Game
{
    /// <summary>The stack pointer the boot leaves for the game (the IRQ-mode one is Interrupts.IrqStack).</summary>
    public const uint StackPointer = 0x03007F00;

    /// <summary>Raised on the game's thread when the game stops, with why, naming routine and address.</summary>
    public static event Action<string> Stopped;

    /// <summary>
    /// Starts the game in <paramref name="rom"/>, with its save memory kept in the file at
    /// <paramref name="savePath"/>. <paramref name="applyMods"/> runs once the routines are in
    /// place, before the first one runs. Recomp.CurrentGame is the game's thread until it stops.
    /// </summary>
    public static Thread Start(byte[] rom, string savePath, Action applyMods = null)
    {
        Memory.LoadROM(rom);
        Memory.Reset();
        Memory.LoadSave(savePath);
        Recomp.JumpTable.Clear();
        Cache.Original.RegisterFunctions(new Memory(), Recomp.JumpTable);
        RegisterFunctions();
        applyMods?.Invoke();
        var ctx = new RecompContext { R13 = StackPointer, R15 = 0x08000000 };
        var thread = new Thread(() => Run(ctx), 64 << 20) { IsBackground = true, Name = "Game" };
        Recomp.CurrentGame = thread;
        thread.Start();
        return thread;
    }

    /// <summary>Routines whose address the code states, as the start of the code it copies to RAM and runs there.</summary>
    static readonly (uint Address, Action<RecompContext> Routine)[] StatedAddresses =
    [
        (0x08000104, Funcs.IntrMain), // Init's interrupt handler; InitIntrTable copies it to EWRAM
        (0x080AE2F8, Funcs.SoundMainRAM), // m4aSoundInit copies it to IWRAM
        (0x080B0644, Funcs.ReadFlash1), // SetReadFlash1 copies it
        (0x080B0688, Funcs.ReadFlash_Core), // ReadFlash copies it onto the stack
        (0x080B0748, Funcs.VerifyFlashSector_Core), // VerifyFlashSector copies it onto the stack
    ];

    /// <summary>
    /// Registers each routine whose name carries its address (sub_XXXXXXX) under that address, and
    /// those whose address a [RecompiledFunction] attribute or the code states.
    /// </summary>
    static void RegisterFunctions()
    {
        foreach (var method in typeof(Funcs).GetMethods(BindingFlags.Public | BindingFlags.Static))
        {
            if (method.Name.StartsWith("sub_") && uint.TryParse(method.Name[4..], NumberStyles.HexNumber, null, out var address))
                Recomp.JumpTable.Register(address, method.CreateDelegate<Action<RecompContext>>());
        }
        foreach (var method in typeof(Funcs.Original).GetMethods(BindingFlags.Public | BindingFlags.Static))
        {
            if (method.GetCustomAttribute<RecompiledFunctionAttribute>() is { } stated)
                Recomp.JumpTable.Register(stated.Address, typeof(Funcs).GetMethod(method.Name).CreateDelegate<Action<RecompContext>>());
        }
        foreach (var (address, routine) in StatedAddresses) Recomp.JumpTable.Register(address, routine);
    }

    static void Run(RecompContext ctx)
    {
        string reason = "AgbMain returned";
        try
        {
            Recomp.Run(ctx, Funcs.AgbMain);
        }
        catch (RecompError e)
        {
            reason = e.Message.Contains(e.Routine) ? e.Message : $"{e.Routine}: {e.Message}";
        }
        catch (Exception e)
        {
            string routine = new StackTrace(e).GetFrame(0)?.GetMethod()?.Name;
            reason = $"{e.GetType().Name} in {routine} (return address 0x{ctx.R14 & ~1u:X8}): {e.Message}";
        }
        Memory.CloseSave();
        Recomp.CurrentGame = null;
        Stopped?.Invoke(reason);
    }
}
