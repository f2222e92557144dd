using System;
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs {
public static partial class Original {
/// <summary>
/// R0 and R1 pass through unchanged. R2 is half of the signed halfword at +0x10 of [R1+0x70], R3 is
/// 0 and the stack argument is 1. Always returns 1.
/// </summary>
public static void sub_8058EE0(RecompContext ctx) {
uint savedLR = ctx.R14 & 0xFFFFFFFEu;
// 8058ee0: push {lr}
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 4, 0, 2);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
Recomp.HandleEvents(ctx);
}
{
uint oldSP = ctx.R13;
Memory.Write32(oldSP - 4, ctx.R14);
ctx.R13 = oldSP - 4;
}
// 8058ee2: sub sp, sp, #0x4
{
// This one-word slot carries the stack argument 1 to HealTargetHP.
uint oldSP = ctx.R13;
uint newSP = oldSP - 4;
ctx.R13 = newSP;
}
// 8058ee4: ldr r2, [r1, #0x70]
ctx.R2 = Loads.Word((ctx.R1 + 112), 1590845138u);
// 8058ee6: mov r3, #0x10
ctx.R3 = 16;
// 8058ee8: ldrsh r2, [r2, r3]
ctx.R2 = Loads.SignedHalfword((ctx.R2 + ctx.R3), 416422098u);
// 8058eea: lsr r3, r2, #0x1f
ctx.R3 = ctx.R2 >> 31;
// 8058eec: add r2, r2, r3
{
// lsr #31 adds 1 only to a negative value, so the following asr #1 rounds toward zero. For
// example, -7 gives -3 and 7 gives 3.
uint r2Val = ctx.R2;
uint r3Val = ctx.R3;
uint sum = r2Val + r3Val;
ctx.V = ((r2Val ^ sum) & (r3Val ^ sum)) >> 31 != 0;
ctx.R2 = sum;
}
uint r2val = ctx.R2;
// 8058eee: asr r2, r2, #0x1
ctx.R2 = (uint)((int)ctx.R2 >> 1);
// C takes the bit shifted out of the value after the adjustment.
ctx.C = (r2val & 1) != 0;
// 8058ef0: mov r3, #0x1
ctx.R3 = 1;
// 8058ef2: str r3, [sp]
Memory.Write32(ctx.R13, ctx.R3);
// 8058ef4: mov r3, #0x0
ctx.R3 = 0;
ctx.N = (int)ctx.R3 < 0; ctx.Z = ctx.R3 == 0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// 8058ef6: bl HealTargetHP
ctx.R14 = 134582011;
Funcs.HealTargetHP(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134582010)) return;
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
// 8058efa: mov r0, #0x1
ctx.R0 = 1;
ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
// 8058efc: add sp, #0x4
{
uint oldSP = ctx.R13;
uint newSP = oldSP + 4;
ctx.R13 = newSP;
}
// 8058efe: pop {r1}
{
uint oldSP = ctx.R13;
ctx.R1 = Memory.Read32(oldSP, 0u);
ctx.R13 = oldSP + 4;
}
// 8058f00: bx r1
{
uint pcTarget = ctx.R1;
Scheduler.Cycles += CPUTiming.JumpCycles(pcTarget, (pcTarget & 1) != 0);
if ((pcTarget & 0xFFFFFFFEu) != savedLR) {
if ((pcTarget & 0xFFFFFFFEu) >= 134581986u && (pcTarget & 0xFFFFFFFEu) < 134582018u) { throw LibRecomp.Recomp.JumpError("sub_8058EE0", 134582016u, pcTarget); }
LibRecomp.Recomp.IndirectJump(ctx, pcTarget);
}
}
return;
}
}
}
