/*
 * Applies a damaging move via HandleDamagingMove, then, only when that returns nonzero, calls
 * sub_805727C with the caller's R0 and R1 and a signed halfword from 0x080F4DC4. If the low byte
 * of that answer is nonzero, it calls PoisonedStatusTarget with R0, R1 and 0 in R2. R5 and R6
 * carry the incoming R0 and R1 across the calls. R7 starts at 0 and becomes 1 once damage is
 * handled, and that is the value returned.
 */
using System;
using System.Runtime.CompilerServices;
using System.Numerics;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Wasm;
using System.Runtime.Intrinsics.Arm;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
    public static void SmogMoveAction(RecompContext ctx)
    {
    uint Lr = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
    Memory.Write32((ctx.R13 - 20), ctx.R4);
    Memory.Write32((ctx.R13 - 16), ctx.R5);
    Memory.Write32((ctx.R13 - 12), ctx.R6);
    Memory.Write32((ctx.R13 - 8), ctx.R7);
    Memory.Write32((ctx.R13 - 4), ctx.R14);
    // SequentialSaving adjusts the cost of the five back-to-back stores just made.
    Scheduler.Cycles -= CPUTiming.SequentialSaving((ctx.R13 - 20), 5);
    ctx.R13 -= 20;
    ctx.R13 -= 4;
    ctx.R5 = ctx.R0;
    ctx.R6 = ctx.R1;
    ctx.R7 = 0x00000000;
    ctx.R4 = 0x00000080;
    ctx.R4 = ctx.R4 << 1;
    // HandleDamagingMove gets the incoming R0 to R2, 0x100 (0x80 shifted left once) in R3, and the
    // caller's R3 in the extra stack word reserved just before.
    Memory.Write32(ctx.R13, ctx.R3);
    uint _r1 = ctx.R4;
    uint _r2 = 0x00000000;
    uint _r0 = _r1 + _r2;
    ctx.N = (int)_r0 < 0;
    ctx.Z = _r0 == 0;
    ctx.C = _r0 < _r1;
    ctx.V = (int)((_r1 ^ _r0) & (_r2 ^ _r0)) < 0;
    ctx.R3 = _r0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08059557;
    Funcs.HandleDamagingMove(ctx);
    if (IsUnwinding && !TryResumeAt(0x08059556)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    uint _result = ctx.R0;
    ctx.Z = _result == 0;
    if (ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
        // Set before the later checks, so the return value is 1 even when no poison is applied.
        ctx.R7 = 0x00000001;
        ctx.R0 = 0x080F4DC4;
        ctx.R1 = 0x00000000;
        ctx.R2 = SignedHalfword(ctx.R0 + ctx.R1, 0x1C311C31);
        ctx.R0 = ctx.R5;
        uint _r6 = ctx.R6;
        uint _zero = 0x00000000;
        uint _sum = _r6 + _zero;
        ctx.N = (int)_sum < 0;
        ctx.Z = _sum == 0;
        ctx.C = _sum < _r6;
        ctx.V = (int)((_r6 ^ _sum) & (_zero ^ _sum)) < 0;
        ctx.R1 = _sum;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0805956B;
        Funcs.sub_805727C(ctx);
        if (IsUnwinding && !TryResumeAt(0x0805956A)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // Only the low byte of sub_805727C's answer counts: 0x00000100 shifted left by 24 is 0, so
        // that answer skips the poison call.
        ctx.R0 = ctx.R0 << 24;
        uint _shifted = ctx.R0;
        ctx.Z = _shifted == 0;
        if (ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            uint _arg = ctx.R6;
            uint _argZero = 0x00000000;
            uint _argSum = _arg + _argZero;
            ctx.C = _argSum < _arg;
            ctx.V = (int)((_arg ^ _argSum) & (_argZero ^ _argSum)) < 0;
            ctx.R1 = _argSum;
            ctx.N = (0x00000000u & 0x80000000) != 0;
            ctx.Z = 0x00000000 == 0;
            ctx.R2 = 0x00000000;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805957B;
            Funcs.PoisonedStatusTarget(ctx);
            if (IsUnwinding && !TryResumeAt(0x0805957A)) return;
        }
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
    ctx.R0 = ctx.R7;
    uint _r7 = ctx.R7;
    uint _r3 = 0x00000000;
    uint _ret = _r7 + _r3;
    ctx.N = (int)_ret < 0;
    ctx.Z = _ret == 0;
    ctx.C = _ret < _r7;
    ctx.V = (int)((_r7 ^ _ret) & (_r3 ^ _ret)) < 0;
    // Drops the stack-argument word before the pops so SP points at the saved R4.
    ctx.R13 += 4;
    uint _sp22 = ctx.R13;
    ctx.R4 = Memory.Read32(_sp22, 0x47084708); // pop slot 0
    ctx.R5 = Memory.Read32(_sp22 + 4, 0x47084708); // pop slot 1
    ctx.R6 = Memory.Read32(_sp22 + 8, 0x47084708); // pop slot 2
    ctx.R7 = Memory.Read32(_sp22 + 12, 0x47084708); // pop slot 3
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp22, 4);
    ctx.R13 = _sp22 + 16;
    uint _sp23 = ctx.R13;
    uint _slot = _sp23;
    ctx.R1 = Memory.Read32(_slot, 0x4DC44DC4);
    ctx.R13 = _sp23 + 4;
    uint _lr = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(_lr, (_lr & 1) != 0);
    if ((_lr & ~1u) != Lr)
    {
        // With base 0x08059542 and span 0x46, targets 0x08059542 to 0x08059587 count as inside
        // this routine and throw; a value below the base wraps to a huge unsigned number and
        // passes on to IndirectJump.
        if ((_lr & ~1u) - 0x08059542u < 0x0046u) throw JumpError("SmogMoveAction", 0x08059582, _lr);
        IndirectJump(ctx, _lr);
    }
    }
    }
}
