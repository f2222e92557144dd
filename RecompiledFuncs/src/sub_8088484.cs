/*
 * Lowers a background colour level from 250 to 0 in steps of 5 for the entity passed in R0. It
 * first writes two flag bytes into a structure whose pointer sits at offset 112 of the entity,
 * then plays sound 490. It then loops 51 times: each pass stores the level shifted by 8 into that
 * structure, calls SetDungeonBGColorRGB, then calls DungeonRunFrameActions with 70. R4 and R5 are
 * saved on entry and restored before returning through the saved link register.
 */
using System;
using System.Runtime.CompilerServices;

using AGBModern;
using LibRecomp;

using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs {
public static partial class Funcs {

public static partial class Original {

[MethodImpl(MethodImplOptions.AggressiveOptimization)]
public static void sub_8088484(RecompContext ctx) {
    // Return target without the Thumb bit, compared at exit with the popped return address.
    uint r14_start = ctx.R14 & ~1u;
L100000:
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 3, 4, 1, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    ctx.R13 = (uint)(ctx.R13 - 12);
L100004:
    Memory.Write32(ctx.R13 + 0u, ctx.R4);
    Memory.Write32(ctx.R13 + 4u, ctx.R5);
    Memory.Write32(ctx.R13 + 8u, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
    // An extra word below the saved registers holds the stack-passed fifth argument for
    // SetDungeonBGColorRGB.
    ctx.R13 = (uint)(ctx.R13 - 4);
    // R5 keeps the entity so the pointer at offset 112 can be reloaded after each call.
    ctx.R5 = ctx.R0;
L80884B2:
    ctx.R0 = Loads.Word(ctx.R5 + 112u, 0x490049u);
    ctx.R1 = 0xAEu;
    ctx.R1 = ctx.R1 << 1;
    ctx.R0 = ctx.R0 + ctx.R1;
    ctx.R2 = 0x0u;
    ctx.R1 = 0x1u;
L80884B8_:
;
    Memory.Write8(ctx.R0, (byte)ctx.R1);
L80884B8:
    ctx.R0 = Loads.Word(ctx.R5 + 112u, 0x490049u);
    ctx.R1 = 0xAFu;
    ctx.R1 = ctx.R1 << 1;
    {
        uint cv = ctx.R0, co = ctx.R1;
        uint res = (uint)(cv + co);
        ctx.V = (int)((cv ^ res) & (co ^ res)) < 0;
        ctx.R0 = res;
    }
L80884BC_:
;
    Memory.Write8(ctx.R0, (byte)ctx.R2);
L80884BC:
    ctx.R0 = 0xF5u;
    ctx.R0 = ctx.R0 << 1;
    {
        uint val = ctx.R0;
        ctx.N = ((int)val) < 0; ctx.Z = (val) == 0;
        ctx.C = (ctx.R0 & 0x80000000u) != 0u;
        ctx.R0 = val;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80884ABu;
    Funcs.PlaySoundEffect(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775978u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
L80884D2:
    ctx.R4 = 0xFAu;
    while (true) {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 2, 3, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
L80884D8:
        ctx.R0 = Loads.Word(ctx.R5 + 112u, 0x490049u);
        ctx.R1 = 0xBAu;
        ctx.R1 = ctx.R1 << 1;
        ctx.R0 = ctx.R0 + ctx.R1;
        // Stores the level times 256 as a word at offset 0xBA << 1 = 372; for 250 this is 64000.
        ctx.R1 = ctx.R4 << 8;
L80884DE_:
;
        Memory.Write32(ctx.R0, ctx.R1);
L80884DE:
        ctx.R2 = ctx.R4 >> 31;
        ctx.R2 = (uint)(ctx.R4 + ctx.R2);
        ctx.R2 = (uint)((int)ctx.R2 >> 1);
        ctx.R0 = 0x0u;
        // The zero at the stack top is the fifth argument; R0 and R1 get the level, R2 half of it,
        // and R3 = 1.
        Memory.Write32(ctx.R13, ctx.R0);
        ctx.R0 = ctx.R4;
        {
            uint cv = ctx.R4, co = 0u;
            uint res = (uint)(cv + co);
            ctx.C = res < cv;
            ctx.V = (int)((cv ^ res) & (co ^ res)) < 0;
            ctx.R1 = res;
        }
        ctx.R3 = 0x1u;
        ctx.N = ((int)ctx.R3) < 0; ctx.Z = (ctx.R3) == 0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80884CDu;
        Funcs.SetDungeonBGColorRGB(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776012u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = 0x46u;
        ctx.N = ((short)ctx.R0) < 0; ctx.Z = (ctx.R0) == 0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80884D3u;
        Funcs.DungeonRunFrameActions(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776018u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
L80884F0:
        ctx.R4 = ctx.R4 - 5;
        {
            uint cv = ctx.R4, co = 0x0u;
            uint res = (uint)(cv - co);
            ctx.N = ((int)res) < 0; ctx.Z = res == 0;
            ctx.C = cv >= co;
            ctx.V = (int)((cv ^ co) & (cv ^ res)) < 0;
        }
        if (ctx.N == ctx.V) { // BGE
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            {
L80884F4_:
;
                continue;
            }
        }
        break;
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
L80884F8:
    ctx.R13 = (uint)(ctx.R13 + 4);
L80884FA:
    ctx.R4 = Memory.Read32(ctx.R13, 0x47004700u);
    ctx.R5 = Memory.Read32(ctx.R13 + 4u, 0x47004700u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
    ctx.R13 = (uint)(ctx.R13 + 8);
L80884FC:
    ctx.R0 = Memory.Read32(ctx.R13, 0xB530B530u);
    ctx.R13 = (uint)(ctx.R13 + 4);
L80884FE:
    Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (((ctx.R0 >> 0) & 1u) & 0x1) != 0);
    // A popped address equal to r14_start returns normally. Others go to IndirectJump unless they
    // fall in the 90-byte span from 134775942 (0x8088486), which throws JumpError.
    if (((ctx.R0 & ~1u)) != r14_start) {
        if (((ctx.R0 & ~1u) - 134775942u) < 90u) throw Recomp.JumpError("sub_8088484", 0x080884DEu, ctx.R0);
        Recomp.IndirectJump(ctx, ctx.R0);
        return;
    }
L8088508:
    return;
}

}

}

}
