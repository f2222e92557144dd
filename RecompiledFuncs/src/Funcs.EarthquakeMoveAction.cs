using System;
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs {
public static partial class Original {
/// <summary>
/// Passes R0, R1 and R2 on to HandleDamagingMove and moves the caller's R3 to [sp]. R3 becomes R6
/// &lt;&lt; 8. Beforehand it stores 12 at offset 0xc1 &lt;&lt; 9 = 0x18200 and 0 at 0x18204 of the
/// block whose address is read from 0x203b418. Returns 1 when HandleDamagingMove returns nonzero,
/// otherwise 0.
/// </summary>
public static void EarthquakeMoveAction(RecompContext ctx) {
uint savedLR = ctx.R14 & 0xFFFFFFFEu;
// 8058f04: push {r4, r5, r6, r7, lr}
Scheduler.Cycles += 5 + CPUTiming.ROMFetch(11, 5, 6, 2, 3);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
Recomp.HandleEvents(ctx);
}
{
uint oldSP = ctx.R13;
uint newSP = oldSP - 20;
Memory.Write32(newSP, ctx.R4); Memory.Write32(newSP + 4, ctx.R5); Memory.Write32(newSP + 8, ctx.R6); Memory.Write32(newSP + 12, ctx.R7); Memory.Write32(newSP + 16, ctx.R14);
Scheduler.Cycles -= CPUTiming.SequentialSaving(newSP, 5);
ctx.R13 = newSP;
}
// 8058f06: sub sp, sp, #0x4
{
uint oldSP = ctx.R13;
uint newSP = oldSP - 4;
ctx.R13 = newSP;
}
// 8058f08: add r7, r0, #0
ctx.R7 = ctx.R0;
// 8058f0a: add r4, r1, #0
ctx.R4 = ctx.R1;
// 8058f0c: mov r12, r2
ctx.R12 = ctx.R2;
// 8058f0e: add r5, r3, #0
ctx.R5 = ctx.R3;
// 8058f10: ldr r3, [r4, #0x70]
ctx.R3 = Loads.Word((ctx.R4 + 112), 1208895502u);
// 8058f12: mov r6, #0x1
ctx.R6 = 1;
// 8058f14: ldr r0, =0x203b418
ctx.R0 = 33797144;
// 8058f16: ldr r1, [r0]
ctx.R1 = Loads.Word((ctx.R0 + 0), 37749312u);
// 8058f18: mov r0, #0xc1
ctx.R0 = 193;
// 8058f1a: lsl r0, r0, #0x9
ctx.R0 = ctx.R0 << 9;
// 8058f1c: add r2, r1, r0
ctx.R2 = ctx.R1 + ctx.R0;
// 8058f1e: mov r0, #0xc
ctx.R0 = 12;
// 8058f20: str r0, [r2]
Memory.Write32((ctx.R2 + 0), ctx.R0);
// 8058f22: ldr r0, =0x18204
ctx.R0 = 98820;
// 8058f24: add r1, r1, r0
ctx.R1 = ctx.R1 + ctx.R0;
// 8058f26: mov r0, #0x0
ctx.R0 = 0;
// 8058f28: str r0, [r1]
Memory.Write32((ctx.R1 + 0), ctx.R0);
// 8058f2a: add r3, #0xc0
ctx.R3 = ctx.R3 + 192;
// 8058f2c: ldrb r0, [r3]
ctx.R0 = Memory.Read8((ctx.R3 + 0), 3506491648u);
// 8058f2e: cmp r0, #0xa
{
// R3 points at +0xc0 of [R1+0x70]. Only Z is computed because bne reads nothing else.
uint r0diff = ctx.R0 - 10;
ctx.Z = r0diff == 0;
}
// 8058f30: bne 0x8058f34
if (!ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
// 8058f32: mov r6, #0x2
ctx.R6 = 2;
}
// R6 is 1 by default and 2 when that byte equals 10, so R3 is 256 or 512.
Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
// 8058f34: lsl r3, r6, #0x8
ctx.R3 = ctx.R6 << 8;
// 8058f36: str r5, [sp]
Memory.Write32(ctx.R13, ctx.R5);
// 8058f38: add r0, r7, #0
ctx.R0 = ctx.R7;
// 8058f3a: add r1, r4, #0
{
// R2 was parked in R12 while R0–R2 served as scratch for the stores; it is restored just below.
uint r4Val = ctx.R4;
uint r0Val = 0;
uint sum = r4Val + r0Val;
ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < r4Val; ctx.V = ((r4Val ^ sum) & (r0Val ^ sum)) >> 31 != 0;
ctx.R1 = sum;
}
// 8058f3c: mov r2, r12
ctx.R2 = ctx.R12;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// 8058f3e: bl HandleDamagingMove
ctx.R14 = 134582083;
Funcs.HandleDamagingMove(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134582082)) return;
// 8058f42: cmp r0, #0x0
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
// Any nonzero result is normalized to exactly 1; zero is returned as is.
uint r0check = ctx.R0;
{
uint r0k = 0;
uint r0v = r0check - r0k;
ctx.N = (int)r0v < 0; ctx.Z = r0v == 0; ctx.C = r0check >= r0k; ctx.V = ((r0check ^ r0k) & (r0check ^ r0v)) >> 31 != 0;
}
// 8058f44: beq 0x8058f48
if (ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
// 8058f46: mov r0, #0x1
ctx.R0 = 1;
ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
}
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
// 8058f48: add sp, #0x4
{
uint oldSP = ctx.R13;
uint newSP = oldSP + 4;
ctx.R13 = newSP;
}
// 8058f4a: pop {r4, r5, r6, r7}
{
uint oldSP = ctx.R13;
ctx.R4 = Memory.Read32(oldSP, 1191724808u); ctx.R5 = Memory.Read32(oldSP + 4, 1191724808u); ctx.R6 = Memory.Read32(oldSP + 8, 1191724808u); ctx.R7 = Memory.Read32(oldSP + 12, 1191724808u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(oldSP, 4);
ctx.R13 = oldSP + 16;
}
// 8058f4c: pop {r1}
// 8058f4e: bx r1
{
uint oldSP = ctx.R13;
ctx.R1 = Memory.Read32(oldSP, 3021517848u);
ctx.R13 = oldSP + 4;
uint pcTarget = ctx.R1;
Scheduler.Cycles += CPUTiming.JumpCycles(pcTarget, (pcTarget & 1) != 0);
if ((pcTarget & 0xFFFFFFFEu) != savedLR) {
// A non-return target inside 0x8058f06 up to but not including 0x8058f58 throws; any other goes
// through IndirectJump.
if ((pcTarget & 0xFFFFFFFEu) >= 134582022u && (pcTarget & 0xFFFFFFFEu) < 134582104u) { throw LibRecomp.Recomp.JumpError("EarthquakeMoveAction", 134582094u, pcTarget); }
LibRecomp.Recomp.IndirectJump(ctx, pcTarget);
}
}
return;
}
}
}
