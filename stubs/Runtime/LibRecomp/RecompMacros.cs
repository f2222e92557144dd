// Stand-in for LibRecomp (not to be had): the stack, compare and jump macros of the routines written in macro form.
using AGBModern;

namespace LibRecomp;

public static partial class RecompMacros
{
    public static uint Sum(uint a, uint b) => Arithmetic.Add(a, b);

    /// <summary>The Z flag of a compare: a equals b.</summary>
    public static bool Cmp(uint a, uint b) => Flags.Z(a - b);

    public static int s2i(uint value) => Flags.Signed(value);

    /// <summary>PUSH: the registers go below the stack pointer, the first at the lowest address.</summary>
    public static void Push(ref uint sp, ReadOnlySpan<uint> registers)
    {
        uint address = sp - 4 * (uint)registers.Length;
        for (int i = 0; i < registers.Length; i++)
            Memory.Write32(address + 4 * (uint)i, registers[i]);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(address, registers.Length);
        sp = address;
    }

    /// <summary>POP: the registers come from the stack pointer up, the first from the lowest address.</summary>
    public static void Pop(ref uint sp, out uint r0)
    {
        r0 = Memory.Read32(sp);
        sp += 4;
    }

    public static void Pop(ref uint sp, out uint r0, out uint r1)
    {
        r0 = Memory.Read32(sp);
        r1 = Memory.Read32(sp + 4);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
        sp += 8;
    }

    public static void Pop(ref uint sp, out uint r0, out uint r1, out uint r2, out uint r3)
    {
        r0 = Memory.Read32(sp);
        r1 = Memory.Read32(sp + 4);
        r2 = Memory.Read32(sp + 8);
        r3 = Memory.Read32(sp + 12);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
        sp += 16;
    }

    /// <summary>The return address a routine keeps on entry for JumpReg: R14 without the Thumb bit.</summary>
    public static uint SaveR14(RecompContext ctx) => ctx.R14 & ~1u;

    /// <summary>BX to a register: a plain return when it goes to the saved return address, else an indirect jump.</summary>
    public static void JumpReg(RecompContext ctx, uint target, uint returnAddress)
    {
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
        if ((target & ~1u) != returnAddress) Recomp.IndirectJump(ctx, target);
    }
}
