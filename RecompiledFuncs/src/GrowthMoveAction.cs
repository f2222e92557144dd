/*
 * Calls BoostOffensiveStat with the caller's R0 and R1 unchanged, a word loaded from 0x08106A50 in
 * R2 and 1 in R3, then returns 1 in R0 whatever the callee produced.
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
    public static void GrowthMoveAction(RecompContext ctx)
    {
    // The caller's return address with bit 0 cleared; the epilogue compares the popped address
    // against it to choose between a plain C# return and IndirectJump.
    uint Lr = ctx.R14 & ~1u;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
    Memory.Write32((ctx.R13 - 4), ctx.R14);
    ctx.R13 -= 4;
    ctx.R2 = 0x08106A50;
    ctx.R2 = Word(ctx.R2, 0xF01DF01D);
    ctx.N = (0x00000001u & 0x80000000) != 0;
    ctx.Z = 0x00000001 == 0;
    ctx.R3 = 0x00000001;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08059595;
    Funcs.BoostOffensiveStat(ctx);
    if (IsUnwinding && !TryResumeAt(0x08059594)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    ctx.N = (0x00000001u & 0x80000000) != 0;
    ctx.Z = 0x00000001 == 0;
    ctx.R0 = 0x00000001;
    uint _sp10 = ctx.R13;
    uint _r1 = _sp10;
    ctx.R1 = Memory.Read32(_r1, 0x00000000);
    ctx.R13 = _sp10 + 4;
    uint _lr = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(_lr, (_lr & 1) != 0);
    if ((_lr & ~1u) != Lr)
    {
        // Unsigned subtraction folds both bounds into one test: a target from 0x0805958A up to
        // 0x0805959F lies inside this routine and raises JumpError.
        if ((_lr & ~1u) - 0x0805958Au < 0x0016u) throw JumpError("GrowthMoveAction", 0x08059598, _lr);
        IndirectJump(ctx, _lr);
    }
    }
    }
}
