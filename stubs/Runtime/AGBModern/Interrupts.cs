// Stand-in for AGBModern (not to be had): interrupts (IE, IF, IME) handed to the game's handler as the console's BIOS does.
using System.Reflection;
using LibRecomp;

namespace AGBModern;

public static class Interrupts
{
    /// <summary>The IRQ-mode stack the boot leaves, and where the BIOS's handler goes on after the game's.</summary>
    public const uint IrqStack = 0x03007FA0, BiosReturn = 0x00000138;

    /// <summary>The word where the game stores the address of its interrupt handler.</summary>
    public const uint HandlerAddress = 0x03007FFC;

    static readonly FieldInfo[] registers = typeof(RecompContext).GetFields();
    static bool handling;
    static long requests;

    static ushort Enabled => Memory.IOReg(0x200);
    static ushort Requested => Memory.IOReg(0x202);

    internal static void Reset() => handling = false;

    /// <summary>Sets bits of IF; an enabled one is taken at the next HandleEvents.</summary>
    internal static void Request(int bits)
    {
        Memory.SetIOReg(0x202, (ushort)(Requested | bits));
        if ((Enabled & bits) != 0) requests++;
        Changed();
    }

    /// <summary>IE, IF or IME changed: a pending interrupt is looked at when the routines next handle events.</summary>
    internal static void Changed() => Scheduler.Schedule(Scheduler.Cycles, Check);

    static void Check(RecompContext ctx)
    {
        // The processor takes no interrupt while it runs one (IRQ mode masks them).
        while (!handling && (Memory.IOReg(0x208) & 1) != 0 && (Enabled & Requested & 0x3FFF) != 0)
            Dispatch(ctx);
    }

    /// <summary>
    /// The BIOS's IRQ entry: in IRQ mode (its own R13 and R14, and SPSR holding the interrupted CPSR),
    /// pushes R0-R3, R12 and LR on the IRQ-mode stack, calls the routine whose address is at 0x03007FFC
    /// with LR at the BIOS, and on return has CPSR (from SPSR) and every register back as they were.
    /// </summary>
    static void Dispatch(RecompContext ctx)
    {
        var saved = Array.ConvertAll(registers, field => field.GetValue(ctx));
        uint stack = IrqStack - 24;
        uint[] pushed = [ctx.R0, ctx.R1, ctx.R2, ctx.R3, ctx.R12, ctx.R14];
        for (int i = 0; i < pushed.Length; i++) Memory.Write32(stack + 4 * (uint)i, pushed[i]);
        uint handler = Memory.Read32(HandlerAddress);
        if (!Recomp.TryFind(handler, out _))
            throw new RecompError("IRQ", HandlerAddress, handler, $"The interrupt handler at 0x{handler:X8} (stored at 0x{HandlerAddress:X8}) has no routine");
        uint cpsr = ctx.CPSR;
        ctx.WriteCPSR(0x92, 1); // IRQ mode, IRQs off
        ctx.WriteSPSR(cpsr, 9);
        ctx.R0 = 0x04000000;
        ctx.R13 = stack;
        ctx.R14 = BiosReturn;
        handling = true;
        try { Recomp.IndirectJump(ctx, handler); }
        finally { handling = false; }
        ctx.WriteCPSR(ctx.SPSR, 9);
        for (int i = 0; i < registers.Length; i++) registers[i].SetValue(ctx, saved[i]);
    }

    /// <summary>Runs the next timed event, moving the cycle count on to it.</summary>
    static void Step(RecompContext ctx)
    {
        if (Scheduler.NextEvent == long.MaxValue)
            throw new RecompError("Halt", ctx.R14, 0, "The processor waits for an interrupt with nothing scheduled");
        Scheduler.Cycles = Math.Max(Scheduler.Cycles, Scheduler.NextEvent);
        Recomp.HandleEvents(ctx);
    }

    /// <summary>BIOS Halt: the processor sleeps until an enabled interrupt is requested (and taken, with IME on).</summary>
    internal static void Halt(RecompContext ctx)
    {
        long seen = requests;
        Recomp.HandleEvents(ctx);
        while (requests == seen && (Enabled & Requested & 0x3FFF) == 0) Step(ctx);
    }

    /// <summary>
    /// BIOS IntrWait: turns IME on and halts until the game's handler has marked one of
    /// <paramref name="mask"/> in the flags at 0x03007FF8, then clears them; with
    /// <paramref name="discard"/>, flags already set are cleared first.
    /// </summary>
    internal static void IntrWait(RecompContext ctx, bool discard, ushort mask)
    {
        const uint flags = 0x03007FF8;
        Memory.Write16(0x04000208, 1);
        if (discard) Memory.Write16(flags, (ushort)(Memory.Read16(flags) & ~mask));
        while ((Memory.Read16(flags) & mask) == 0) Halt(ctx);
        Memory.Write16(flags, (ushort)(Memory.Read16(flags) & ~mask));
    }

    /// <summary>BIOS Stop: the console sleeps, frames stop, until the keypad interrupt's keys are pressed.</summary>
    internal static void Stop(RecompContext ctx)
    {
        while (!Keypad.InterruptCondition)
        {
            if (Video.WaitForHost != null) Video.WaitForHost();
            else Thread.Sleep(16);
        }
        Request(1 << 12);
        Recomp.HandleEvents(ctx);
    }
}
