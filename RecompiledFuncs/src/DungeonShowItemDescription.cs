/*
 * Shows an item description in the dungeon and waits until it is dismissed. GetLeader's result
 * goes to sub_8044D90 with r1=0 and r2=0xB, and the value it returns is kept in r4. After
 * DungeonShowWindows(0, 0), that value initialises the item description window. A loop then runs
 * DungeonRunFrameActions(22) and polls sub_801B410 until it returns nonzero. Finally the window is
 * freed and sub_803EAF0(0, 0) is called before returning through the popped address.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
public static partial class Funcs {
public static partial class Original {
public static void DungeonShowItemDescription(RecompContext ctx) {
    // The Thumb bit is masked off so the popped target can be compared with it at the end; a match
    // returns normally.
    uint returnAddress = ctx.R14 & 0xFFFFFFFEU;
    Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
    if (Cycles >= NextEvent) HandleEvents(ctx);
    {uint addr = ctx.R13 - 8; Write32(addr, ctx.R4); Write32(addr + 4, ctx.R14); Cycles -= CPUTiming.SequentialSaving(addr, 2);}
    ctx.R13 -= 8;
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08060D2B;
    Funcs.GetLeader(ctx);
    // After each call, an unwind that cannot resume at that call's return address minus the Thumb
    // bit ends this method, e.g. 0x08060D2B gives 0x08060D2A.
    if (IsUnwinding && !TryResumeAt(0x08060D2A)) return;
    // movs r1, #0
    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    ctx.R1 = 0;
    // movs r2, #0xb
    uint _tmp_0 = 0xb;
    ctx.N = (int)_tmp_0 < 0;
    ctx.Z = _tmp_0 == 0U;
    ctx.R2 = (uint)_tmp_0;
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08060D33;
    Funcs.sub_8044D90(ctx);
    if (IsUnwinding && !TryResumeAt(0x08060D32)) return;
    // adds r4, r0, #0
    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    {uint value = ctx.R0; uint addend = 0U; uint result = value + addend; ctx.C = result < value; ctx.V = (int)((value ^ result) & (addend ^ result)) < 0; ctx.R4 = result;}
    // movs r0, #0
    ctx.R0 = 0;
    // movs r1, #0
    uint _tmp_2 = 0;
    ctx.N = (int)_tmp_2 < 0;
    ctx.Z = _tmp_2 == 0U;
    ctx.R1 = (uint)_tmp_2;
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08060D3D;
    Funcs.DungeonShowWindows(ctx);
    if (IsUnwinding && !TryResumeAt(0x08060D3C)) return;
    // adds r0, r4, #0
    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    {uint value = ctx.R4; uint addend = 0U; uint result = value + addend; ctx.N = (int)result < 0; ctx.Z = result == 0U; ctx.C = result < value; ctx.V = (int)((value ^ result) & (addend ^ result)) < 0; ctx.R0 = result;}
    // r0 was reloaded from r4, which is callee-saved and so kept sub_8044D90's result across
    // DungeonShowWindows.
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08060D43;
    Funcs.InitItemDescriptionWindow(ctx);
    if (IsUnwinding && !TryResumeAt(0x08060D42)) return;
    while (true) {
        // movs r0, #0x16
        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // Checking events on every pass lets scheduled work run while the loop waits.
        if (Cycles >= NextEvent) HandleEvents(ctx);
        uint _tmp_4 = 22;
        ctx.N = (int)_tmp_4 < 0;
        ctx.Z = _tmp_4 == 0U;
        ctx.R0 = (uint)_tmp_4;
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08060D49;
        Funcs.DungeonRunFrameActions(ctx);
        if (IsUnwinding && !TryResumeAt(0x08060D48)) return;
        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08060D4D;
        Funcs.sub_801B410(ctx);
        if (IsUnwinding && !TryResumeAt(0x08060D4C)) return;
        // cmp r0, #0x0
        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        {uint value = ctx.R0; uint operand = 0U; uint result = value - operand; ctx.N = (int)result < 0; ctx.Z = result == 0U; ctx.C = value >= operand; ctx.V = (int)((value ^ operand) & (value ^ result)) < 0;}
        // A nonzero result from sub_801B410 ends the wait; zero runs another frame.
        if (!ctx.Z) break;
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08060D55;
    Funcs.FreeItemDescriptionWindow(ctx);
    if (IsUnwinding && !TryResumeAt(0x08060D54)) return;
    // movs r0, #0
    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = 0;
    // movs r1, #0
    uint _tmp_6 = 0;
    ctx.N = (int)_tmp_6 < 0;
    ctx.Z = _tmp_6 == 0U;
    ctx.R1 = (uint)_tmp_6;
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08060D5D;
    Funcs.sub_803EAF0(ctx);
    if (IsUnwinding && !TryResumeAt(0x08060D5C)) return;
    Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    // pop {r0, r4}
    {uint addr = ctx.R13; ctx.R4 = Read32(addr, 0x47004700); ctx.R13 = addr + 4;}
    {uint addr = ctx.R13; ctx.R0 = Read32(addr, 0U); ctx.R13 = addr + 4;}
    uint target = ctx.R0;
    Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
    if ((target & 0xFFFFFFFEU) != returnAddress) {
        // A target from 0x08060D26 up to 0x08060D61 lies inside this function but is not the
        // return address, so it is reported as a jump error instead of being dispatched.
        if ((target & 0xFFFFFFFEU) - 0x08060D26U < 60U) throw JumpError("DungeonShowItemDescription", 0x08060D60U, target);
        IndirectJump(ctx, target);
    }
}
}
}
}
