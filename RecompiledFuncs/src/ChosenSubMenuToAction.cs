using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
public static partial class Funcs {
public static partial class Original {
public static void ChosenSubMenuToAction(RecompContext ctx) {
    // The Thumb bit is cleared so the final check matches the caller's address whether or not the
    // popped value has bit 0 set.
    uint returnAddress = ctx.R14 & 0xFFFFFFFEU;
    Cycles += 4 + CPUTiming.ROMFetch(5, 3, 4, 1, 3);
    if (Cycles >= NextEvent) HandleEvents(ctx);
    {uint addr = ctx.R13 - 8; Write32(addr, ctx.R4); Write32(addr + 4, ctx.R14); Cycles -= CPUTiming.SequentialSaving(addr, 2);}
    ctx.R13 -= 8;
    ctx.R4 = ctx.R0;
    // Table entries are 4 bytes apart, indexed by the signed halfword at 0x0202EE10+0x18; index 3
    // reads 0x0202EE50. Only the entry's low halfword becomes the second argument.
    ctx.R1 = 0x0202EE44;
    ctx.R0 = 0x0202EE10;
    ctx.R2 = 0x18;
    // ldrsh r0, [r0, r2]
    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x18401840);
    // lsls r0, r0, #2
    ctx.R0 = ctx.R0 << 2;
    // adds r0, r0, r1
    ctx.R0 = ctx.R0 + ctx.R1;
    // ldrh r1, [r0]
    ctx.R1 = Loads.Halfword(ctx.R0, 0xF7E3F7E3);
    // adds r0, r4, #0
    {uint value = ctx.R4; uint addend = 0U; uint result = value + addend; ctx.N = (int)result < 0; ctx.Z = result == 0U; ctx.C = result < value; ctx.V = (int)((value ^ result) & (addend ^ result)) < 0; ctx.R0 = result;}
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08060D01;
    Funcs.SetMonsterActionFields(ctx);
    // While unwinding, execution goes on only if TryResumeAt accepts this call's return point.
    if (IsUnwinding && !TryResumeAt(0x08060D00)) return;
    Cycles += 5 + CPUTiming.ROMFetch(1, 2, 2, 8, 1);
    ctx.R0 = 0x0202F238;
    // ldr r1, [r0, #0x4]
    ctx.R1 = Loads.Word(ctx.R0 + 4, 0x60606060);
    // ldr r0, [r0]
    ctx.R0 = Loads.Word(ctx.R0, 0x60A160A1);
    // str r0, [r4, #0x4]
    Write32(ctx.R4 + 4, ctx.R0);
    // str r1, [r4, #0x8]
    Write32(ctx.R4 + 8, ctx.R1);
    // This one zero fills the byte at +12 and both halfwords at +16 and +18.
    uint _tmp_1 = 0;
    ctx.N = (int)_tmp_1 < 0;
    ctx.Z = _tmp_1 == 0U;
    ctx.R0 = (uint)_tmp_1;
    // strb r0, [r4, #0xc]
    Write8(ctx.R4 + 12, (byte)ctx.R0);
    // strh r0, [r4, #0x10]
    Write16(ctx.R4 + 16, (ushort)ctx.R0);
    // strh r0, [r4, #0x12]
    Write16(ctx.R4 + 18, (ushort)ctx.R0);
    // pop {r0, r4}
    {uint addr = ctx.R13; ctx.R4 = Read32(addr, 0x47004700); ctx.R13 = addr + 4;}
    {uint addr = ctx.R13; ctx.R0 = Read32(addr, 0xEE44EE44); ctx.R13 = addr + 4;}
    uint target = ctx.R0;
    Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
    if ((target & 0xFFFFFFFEU) != returnAddress) {
        // A return landing inside this routine's own range, other than the caller's address,
        // raises JumpError instead of being dispatched.
        if ((target & 0xFFFFFFFEU) - 0x08060CEAU < 58U) throw JumpError("ChosenSubMenuToAction", 0x08060D16U, target);
        IndirectJump(ctx, target);
    }
}
}
}
}
