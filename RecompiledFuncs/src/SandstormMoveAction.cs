/*
 * Stores a byte at an offset from a base address, then asks sub_807EAA0 a yes/no question with
 * arguments 1 and 0. Only when the low byte of its answer is zero does it display a message
 * through TryDisplayDungeonLoggableMessage3_Async, passing the caller's R0 and R1 (kept in R4 and
 * R5 across the first call) and a word from 0x080FCF78. It returns 1 in R0 on every path.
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
    public static void SandstormMoveAction(RecompContext ctx)
    {
    uint Lr = ctx.R14 & ~1u;
    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 5, 3, 4, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
    Memory.Write32((ctx.R13 - 12), ctx.R4);
    Memory.Write32((ctx.R13 - 8), ctx.R5);
    Memory.Write32((ctx.R13 - 4), ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving((ctx.R13 - 12), 3);
    ctx.R13 -= 12;
    ctx.R4 = ctx.R0;
    ctx.R5 = ctx.R1;
    // The word at 0x0203B418 is used as a base address; the byte goes to base plus 0xE269, and its
    // value is the low 8 bits of the halfword read from 0x080F4F42.
    ctx.R0 = 0x0203B418;
    ctx.R0 = Word(ctx.R0, 0x88098809);
    ctx.R1 = 0x080F4F42;
    ctx.R1 = Halfword(ctx.R1, 0x18801880);
    ctx.R2 = 0x0000E269;
    uint _r0 = ctx.R0;
    uint _r2 = ctx.R2;
    uint _r3 = _r0 + _r2;
    // Only C and V are updated by this add; N and Z are set afterwards, when R1 is loaded with 0.
    ctx.C = _r3 < _r0;
    ctx.V = (int)((_r0 ^ _r3) & (_r2 ^ _r3)) < 0;
    ctx.R0 = _r3;
    Memory.Write8(ctx.R0, (byte)ctx.R1);
    ctx.R0 = 0x00000001;
    ctx.N = (0x00000000u & 0x80000000) != 0;
    ctx.Z = 0x00000000 == 0;
    ctx.R1 = 0x00000000;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x080594FD;
    Funcs.sub_807EAA0(ctx);
    if (IsUnwinding && !TryResumeAt(0x080594FC)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Only the low byte of sub_807EAA0's answer survives the shift, so 0x100 and 0 are both
    // treated as zero.
    ctx.R0 = ctx.R0 << 24;
    uint _cmpA = ctx.R0;
    uint _cmpB = 0x00000000;
    uint _cmpRes = _cmpA - _cmpB;
    ctx.Z = _cmpRes == 0;
    ctx.C = _cmpA >= _cmpB;
    ctx.V = (int)((_cmpA ^ _cmpB) & (_cmpA ^ _cmpRes)) < 0;
    // Comparing against zero always leaves C set; Z alone picks the path, and a nonzero low byte
    // skips the message.
    if (!ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
        ctx.R0 = 0x080FCF78;
        ctx.R2 = Word(ctx.R0, 0x1C291C29);
        ctx.R0 = ctx.R4;
        uint _r5 = ctx.R5;
        uint _zero = 0x00000000;
        uint _sum = _r5 + _zero;
        ctx.N = (int)_sum < 0;
        ctx.Z = _sum == 0;
        ctx.C = _sum < _r5;
        ctx.V = (int)((_r5 ^ _sum) & (_zero ^ _sum)) < 0;
        ctx.R1 = _sum;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0805950F;
        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
        if (IsUnwinding && !TryResumeAt(0x0805950E)) return;
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    // R0 is reset to 1 after the message path, so neither callee's result reaches the caller.
    ctx.R0 = 0x00000001;
    ctx.N = (0x00000001u & 0x80000000) != 0;
    ctx.Z = 0x00000001 == 0;
    uint _sp22 = ctx.R13;
    ctx.R4 = Memory.Read32(_sp22, 0x47084708); // pop slot 0
    ctx.R5 = Memory.Read32(_sp22 + 4, 0x47084708); // pop slot 1
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp22, 2);
    ctx.R13 = _sp22 + 8;
    uint _sp23 = ctx.R13;
    uint _r1 = _sp23;
    ctx.R1 = Memory.Read32(_r1, 0x00000000);
    ctx.R13 = _sp23 + 4;
    uint _lr = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(_lr, (_lr & 1) != 0);
    if ((_lr & ~1u) != Lr)
    {
        // Targets from 0x080594E2 to 0x08059527 lie inside this routine and raise JumpError
        // instead of jumping.
        if ((_lr & ~1u) - 0x080594E2u < 0x0046u) throw JumpError("SandstormMoveAction", 0x08059514, _lr);
        IndirectJump(ctx, _lr);
    }
    }
    }
}
