using System;
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs {
public static partial class Original {
/// <summary>
/// Returns 0 when HandleDamagingMove returns 0 or EntityIsValid rejects R0. Otherwise it returns 1,
/// whether or not the extra effect is then skipped by AbilityIsActive(R0, 7) or
/// RollSecondaryEffect.
/// </summary>
public static void sub_8058E5C(RecompContext ctx) {
uint savedLR = ctx.R14 & 0xFFFFFFFEu;
// @ 0x8058e5c (size 132)
// 8058e5c: push {r4, r5, r6, r7, lr}
Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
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
// 8058e5e: sub sp, sp, #0x18
{
// These 24 bytes hold outgoing stack arguments. [sp] first carries the caller's R3 to
// HandleDamagingMove; later six words are filled for sub_806F370_Async.
uint oldSP = ctx.R13;
uint newSP = oldSP - 24;
ctx.R13 = newSP;
}
// 8058e60: add r5, r0, #0
ctx.R5 = ctx.R0;
// 8058e62: mov r7, #0x0
ctx.R7 = 0;
// 8058e64: mov r4, #0x80
ctx.R4 = 128;
// 8058e66: lsl r4, r4, #0x1
ctx.R4 = ctx.R4 << 1;
// 8058e68: str r3, [sp]
Memory.Write32(ctx.R13, ctx.R3);
// 8058e6a: add r3, r4, #0
{
// The caller's R3 has just been stored at [sp] as the fifth argument slot. R3 is then replaced
// with R4 = 0x80 << 1 = 256, because a Thumb mov immediate only reaches 255.
uint r4Val = ctx.R4;
uint r0Val = 0;
uint sum = r4Val + r0Val;
ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < r4Val; ctx.V = ((r4Val ^ sum) & (r0Val ^ sum)) >> 31 != 0;
ctx.R3 = sum;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// 8058e6c: bl HandleDamagingMove
ctx.R14 = 134581873;
Funcs.HandleDamagingMove(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581872)) return;
// 8058e70: cmp r0, #0x0
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
// Only Z is set because beq reads nothing else.
ctx.Z = ctx.R0 == 0;
// 8058e72: beq 0x8058ed0
if (ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
// 8058e74: add r0, r5, #0
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
{
uint r5Val = ctx.R5;
uint r0Val = 0;
uint sum = r5Val + r0Val;
ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < r5Val; ctx.V = ((r5Val ^ sum) & (r0Val ^ sum)) >> 31 != 0;
ctx.R0 = sum;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// 8058e76: bl EntityIsValid
ctx.R14 = 134581883;
Funcs.EntityIsValid(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581882)) return;
// 8058e7a: lsl r0, r0, #0x18
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// Shifting left by 24 keeps only the low byte of the result, so any upper bits returned are
// ignored.
ctx.R0 = ctx.R0 << 24;
// 8058e7c: cmp r0, #0x0
ctx.Z = ctx.R0 == 0;
// 8058e7e: beq 0x8058ed0
if (ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
// 8058e80: ldr r0, [r5, #0x70]
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
// The signed halfword at +0x10 of the entity's record is the base for the extra-effect amount.
ctx.R0 = Loads.Word((ctx.R5 + 112), 1581407810u);
// 8058e82: mov r1, #0x10
ctx.R1 = 16;
// 8058e84: ldrsh r2, [r0, r1]
ctx.R2 = Loads.SignedHalfword((ctx.R0 + ctx.R1), 3657488896u);
// 8058e86: cmp r2, #0x0
{
// This is a divide by 8 that rounds toward zero. A negative value gets +7 before the arithmetic
// shift. For example, -9 becomes -2 and then -1, while 20 becomes 2.
uint r2val = ctx.R2;
uint r1val = 0;
uint r2cmp = r2val - r1val;
ctx.N = (int)r2cmp < 0; ctx.V = ((r2val ^ r1val) & (r2val ^ r2cmp)) >> 31 != 0;
}
// 8058e88: bge 0x8058e8c
if (ctx.N == ctx.V) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
// 8058e8a: add r2, #0x7
ctx.R2 = ctx.R2 + 7;
}
// 8058e8c: asr r6, r2, #0x3
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
ctx.R6 = (uint)((int)ctx.R2 >> 3);
// 8058e8e: cmp r6, #0x0
ctx.Z = ctx.R6 == 0;
// 8058e90: bne 0x8058e94
if (!ctx.Z) {
// Only a zero quotient is raised to 1. Negative quotients pass through unchanged.
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
// 8058e92: mov r6, #0x1
ctx.R6 = 1;
}
// 8058e94: mov r7, #0x1
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
// R7 = 1 is the return value from this point on, so the later checks only decide whether
// sub_806F370_Async runs.
ctx.R7 = 1;
// 8058e96: add r0, r5, #0
{
uint r5Val = ctx.R5;
uint r0Val = 0;
uint sum = r5Val + r0Val;
ctx.C = sum < r5Val; ctx.V = ((r5Val ^ sum) & (r0Val ^ sum)) >> 31 != 0;
ctx.R0 = sum;
}
// 8058e98: mov r1, #0x7
ctx.R1 = 7;
ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// 8058e9a: bl AbilityIsActive
ctx.R14 = 134581919;
Funcs.AbilityIsActive(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581918)) return;
// 8058e9e: lsl r0, r0, #0x18
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// The byte is zero-extended into R4. On the path that continues, R4 is 0 and is reused as the zero
// stack arguments.
ctx.R0 = ctx.R0 << 24;
// 8058ea0: lsr r4, r0, #0x18
ctx.R4 = ctx.R0 >> 24;
// 8058ea2: cmp r4, #0x0
ctx.Z = ctx.R4 == 0;
// 8058ea4: bne 0x8058ed0
if (!ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
// 8058ea6: add r0, r5, #0
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
{
uint r5Val = ctx.R5;
uint r0Val = 0;
uint sum = r5Val + r0Val;
ctx.C = sum < r5Val; ctx.V = ((r5Val ^ sum) & (r0Val ^ sum)) >> 31 != 0;
ctx.R0 = sum;
}
// 8058ea8: mov r1, #0x0
ctx.R1 = 0;
ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// 8058eaa: bl RollSecondaryEffect
ctx.R14 = 134581935;
Funcs.RollSecondaryEffect(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581934)) return;
// 8058eae: lsl r0, r0, #0x18
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
ctx.R0 = ctx.R0 << 24;
// 8058eb0: cmp r0, #0x0
ctx.Z = ctx.R0 == 0;
// 8058eb2: beq 0x8058ed0
if (ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
// Stack arguments are [sp]=0, [sp+4]=0, [sp+8]=0x1fd (509), [sp+12]=20, [sp+16]=1 and [sp+20]=0.
// Both R0 and R1 are the entity, R2 is the computed amount, and R3 is 0.
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 3, 2, 5, 0);
// 8058eb4: str r4, [sp]
Memory.Write32(ctx.R13, ctx.R4);
// 8058eb6: str r4, [sp, #0x4]
Memory.Write32(ctx.R13 + 4, ctx.R4);
// 8058eb8: ldr r0, =0x1fd
ctx.R0 = 509;
// 8058eba: str r0, [sp, #0x8]
Memory.Write32(ctx.R13 + 8, ctx.R0);
// 8058ebc: mov r0, #0x14
ctx.R0 = 20;
// 8058ebe: str r0, [sp, #0xc]
Memory.Write32(ctx.R13 + 12, ctx.R0);
// 8058ec0: str r7, [sp, #0x10]
Memory.Write32(ctx.R13 + 16, ctx.R7);
// 8058ec2: str r4, [sp, #0x14]
Memory.Write32(ctx.R13 + 20, ctx.R4);
// 8058ec4: add r0, r5, #0
ctx.R0 = ctx.R5;
// 8058ec6: add r1, r5, #0
ctx.R1 = ctx.R5;
// 8058ec8: add r2, r6, #0
{
uint r6Val = ctx.R6;
uint r0Val = 0;
uint sum = r6Val + r0Val;
ctx.C = sum < r6Val; ctx.V = ((r6Val ^ sum) & (r0Val ^ sum)) >> 31 != 0;
ctx.R2 = sum;
}
// 8058eca: mov r3, #0x0
ctx.R3 = 0;
ctx.N = (int)ctx.R3 < 0; ctx.Z = ctx.R3 == 0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// 8058ecc: bl sub_806F370_Async
ctx.R14 = 134581969;
Funcs.sub_806F370_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581968)) return;
}
}
}
}
// 8058ed0: add r0, r7, #0
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
{
uint r7Val = ctx.R7;
uint r0Val = 0;
uint sum = r7Val + r0Val;
ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < r7Val; ctx.V = ((r7Val ^ sum) & (r0Val ^ sum)) >> 31 != 0;
ctx.R0 = sum;
}
// 8058ed2: add sp, #0x18
{
uint oldSP = ctx.R13;
uint newSP = oldSP + 24;
ctx.R13 = newSP;
}
// 8058ed4: pop {r4, r5, r6, r7}
{
uint oldSP = ctx.R13;
ctx.R4 = Memory.Read32(oldSP, 1191724808u); ctx.R5 = Memory.Read32(oldSP + 4, 1191724808u); ctx.R6 = Memory.Read32(oldSP + 8, 1191724808u); ctx.R7 = Memory.Read32(oldSP + 12, 1191724808u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(oldSP, 4);
ctx.R13 = oldSP + 16;
}
// 8058ed6: pop {r1}
// 8058ed8: bx r1
{
uint oldSP = ctx.R13;
ctx.R1 = Memory.Read32(oldSP, 0u);
ctx.R13 = oldSP + 4;
uint pcTarget = ctx.R1;
Scheduler.Cycles += CPUTiming.JumpCycles(pcTarget, (pcTarget & 1) != 0);
if ((pcTarget & 0xFFFFFFFEu) != savedLR) {
// Only a target inside 0x8058e5e up to but not including 0x8058ee0 throws; other non-return
// targets jump indirectly.
if ((pcTarget & 0xFFFFFFFEu) >= 134581854u && (pcTarget & 0xFFFFFFFEu) < 134581984u) { throw LibRecomp.Recomp.JumpError("sub_8058E5C", 134581976u, pcTarget); }
LibRecomp.Recomp.IndirectJump(ctx, pcTarget);
}
}
return;
}
}
}
