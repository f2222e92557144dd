using System;
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs {
public static partial class Original {
/// <summary>
/// Copies per-index stat fields from the target (R1) onto the user (R0). Both records are reached
/// through the word at +0x70. It then runs SubstitutePlaceholderStringTags and shows a message,
/// sets a byte flag on the user's record, and always returns 1.
/// </summary>
public static void PsychUpMoveAction(RecompContext ctx) {
// Bit 0 (the Thumb bit) is cleared so that the address popped at the end can be compared with the
// caller's return address whatever that bit holds.
uint savedLR = ctx.R14 & 0xFFFFFFFEu;
// 8058dbc: push {r4, r5, r6, r7, lr}
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
// Pending scheduler events are handled once on entry and again on every loop pass, before any
// guest state changes.
if (Scheduler.Cycles >= Scheduler.NextEvent) {
Recomp.HandleEvents(ctx);
}
{
uint oldSP = ctx.R13;
uint newSP = oldSP - 20;
// R4–R7 are stored at ascending offsets with LR last. The pops at the end read them back from the
// same offsets, so the two layouts must stay in step.
Memory.Write32(newSP, ctx.R4); Memory.Write32(newSP + 4, ctx.R5); Memory.Write32(newSP + 8, ctx.R6); Memory.Write32(newSP + 12, ctx.R7); Memory.Write32(newSP + 16, ctx.R14);
Scheduler.Cycles -= CPUTiming.SequentialSaving(newSP, 5);
ctx.R13 = newSP;
}
// 8058dbe: add r7, r0, #0
ctx.R7 = ctx.R0;
// 8058dc0: add r6, r1, #0
ctx.R6 = ctx.R1;
// 8058dc2: ldr r5, [r7, #0x70]
ctx.R5 = Loads.Word((ctx.R7 + 112), 472914992u);
// 8058dc4: ldr r4, [r6, #0x70]
ctx.R4 = Loads.Word((ctx.R6 + 112), 4159305705u);
// 8058dc6: add r0, r6, #0
{
uint r6Val = ctx.R6;
uint r2Val = (uint)0;
uint sum = r6Val + r2Val;
ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < r6Val; ctx.V = ((r6Val ^ sum) & (r2Val ^ sum)) >> 31 != 0;
ctx.R0 = sum;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// 8058dc8: bl nullsub_92
ctx.R14 = 134581709;
// R14 holds the address after the bl with bit 0 set for Thumb. When an unwind is in progress,
// execution goes on only if it can resume at the matching even address; otherwise this function
// returns at once.
Funcs.nullsub_92(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581708)) return;
// 8058dcc: mov r3, #0x0
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
ctx.R3 = 0;
// R5 is the user's record and R4 the target's. R3 takes the values 0 and 1. On each pass,
// halfwords at +0x1c, +0x20 and +0x24 are copied with stride 2, and words at +0x2c and +0x34 with
// stride 4. For example, when R3 = 1 the copies use +0x1e, +0x22, +0x26, +0x30 and +0x38.
while (true) {
Scheduler.Cycles += 5 + CPUTiming.ROMFetch(30, 0, 5, 5, 5);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
Recomp.HandleEvents(ctx);
}
// 8058dce: lsl r2, r3, #0x1
ctx.R2 = ctx.R3 << 1;
// 8058dd0: add r1, r5, #0
ctx.R1 = ctx.R5;
// 8058dd2: add r1, #0x1c
ctx.R1 = ctx.R1 + 28;
// 8058dd4: add r1, r1, r2
ctx.R1 = ctx.R1 + ctx.R2;
// 8058dd6: add r0, r4, #0
ctx.R0 = ctx.R4;
// 8058dd8: add r0, #0x1c
ctx.R0 = ctx.R0 + 28;
// 8058dda: add r0, r0, r2
ctx.R0 = ctx.R0 + ctx.R2;
// 8058ddc: ldrh r0, [r0]
ctx.R0 = Loads.Halfword((ctx.R0 + 0), 472456233u);
// 8058dde: strh r0, [r1]
Memory.Write16((ctx.R1 + 0), (ushort)ctx.R0);
// 8058de0: add r1, r5, #0
ctx.R1 = ctx.R5;
// 8058de2: add r1, #0x20
ctx.R1 = ctx.R1 + 32;
// 8058de4: add r1, r1, r2
ctx.R1 = ctx.R1 + ctx.R2;
// 8058de6: add r0, r4, #0
ctx.R0 = ctx.R4;
// 8058de8: add r0, #0x20
ctx.R0 = ctx.R0 + 32;
// 8058dea: add r0, r0, r2
ctx.R0 = ctx.R0 + ctx.R2;
// 8058dec: ldrh r0, [r0]
ctx.R0 = Loads.Halfword((ctx.R0 + 0), 472456233u);
// 8058dee: strh r0, [r1]
Memory.Write16((ctx.R1 + 0), (ushort)ctx.R0);
// 8058df0: add r1, r5, #0
ctx.R1 = ctx.R5;
// 8058df2: add r1, #0x24
ctx.R1 = ctx.R1 + 36;
// 8058df4: add r1, r1, r2
ctx.R1 = ctx.R1 + ctx.R2;
// 8058df6: add r0, r4, #0
ctx.R0 = ctx.R4;
// 8058df8: add r0, #0x24
ctx.R0 = ctx.R0 + 36;
// 8058dfa: add r0, r0, r2
ctx.R0 = ctx.R0 + ctx.R2;
// 8058dfc: ldrh r0, [r0]
ctx.R0 = Loads.Halfword((ctx.R0 + 0), 10092698u);
// 8058dfe: strh r0, [r1]
Memory.Write16((ctx.R1 + 0), (ushort)ctx.R0);
// 8058e00: lsl r2, r3, #0x2
ctx.R2 = ctx.R3 << 2;
// 8058e02: add r1, r5, #0
ctx.R1 = ctx.R5;
// 8058e04: add r1, #0x2c
ctx.R1 = ctx.R1 + 44;
// 8058e06: add r1, r1, r2
ctx.R1 = ctx.R1 + ctx.R2;
// 8058e08: add r0, r4, #0
ctx.R0 = ctx.R4;
// 8058e0a: add r0, #0x2c
ctx.R0 = ctx.R0 + 44;
// 8058e0c: add r0, r0, r2
ctx.R0 = ctx.R0 + ctx.R2;
// 8058e0e: ldr r0, [r0]
ctx.R0 = Loads.Word((ctx.R0 + 0), 472456233u);
// 8058e10: str r0, [r1]
Memory.Write32((ctx.R1 + 0), ctx.R0);
// 8058e12: add r1, r5, #0
ctx.R1 = ctx.R5;
// 8058e14: add r1, #0x34
ctx.R1 = ctx.R1 + 52;
// 8058e16: add r1, r1, r2
ctx.R1 = ctx.R1 + ctx.R2;
// 8058e18: add r0, r4, #0
ctx.R0 = ctx.R4;
// 8058e1a: add r0, #0x34
ctx.R0 = ctx.R0 + 52;
// 8058e1c: add r0, r0, r2
ctx.R0 = ctx.R0 + ctx.R2;
// 8058e1e: ldr r0, [r0]
ctx.R0 = Loads.Word((ctx.R0 + 0), 855716609u);
// 8058e20: str r0, [r1]
Memory.Write32((ctx.R1 + 0), ctx.R0);
// 8058e22: add r3, #0x1
ctx.R3 = ctx.R3 + 1;
// 8058e24: cmp r3, #0x1
uint r3 = ctx.R3;
// The C flag is not updated because ble reads only Z, N and V.
uint r1 = 1;
uint r0 = r3 - r1;
// The loop leaves when Z is clear and N == V, that is when R3 > 1 signed. So it runs exactly
// twice.
ctx.N = (int)r0 < 0; ctx.Z = r0 == 0; ctx.V = ((r3 ^ r1) & (r3 ^ r0)) >> 31 != 0;
// 8058e26: ble 0x8058dce
if (!ctx.Z && (ctx.N == ctx.V)) break;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
// 8058e28: ldr r0, =0x202df98
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
// The fixed address 0x202df98 goes in R0, with the target in R1 and 0 in R2.
ctx.R0 = 33742744;
// 8058e2a: add r1, r6, #0
{
uint r6Val = ctx.R6;
uint r0Val = 0;
uint sum = r6Val + r0Val;
ctx.C = sum < r6Val; ctx.V = ((r6Val ^ sum) & (r0Val ^ sum)) >> 31 != 0;
ctx.R1 = sum;
}
// 8058e2c: mov r2, #0x0
uint r0_2 = 0;
ctx.N = (int)r0_2 < 0; ctx.Z = r0_2 == 0;
ctx.R2 = r0_2;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// 8058e2e: bl SubstitutePlaceholderStringTags
ctx.R14 = 134581811;
Funcs.SubstitutePlaceholderStringTags(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581810)) return;
// 8058e32: ldr r0, =0x80fbd58
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
// The word stored at 0x80fbd58 becomes the third argument, after the user (R0) and the target
// (R1).
ctx.R0 = 135249240u;
// 8058e34: ldr r2, [r0]
ctx.R2 = Loads.Word(ctx.R0, 472980529u);
// 8058e36: add r0, r7, #0
ctx.R0 = ctx.R7;
// 8058e38: add r1, r6, #0
{
uint r6Val = ctx.R6;
uint r0Val = 0;
uint sum = r6Val + r0Val;
ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < r6Val; ctx.V = ((r6Val ^ sum) & (r0Val ^ sum)) >> 31 != 0;
ctx.R1 = sum;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// 8058e3a: bl TryDisplayDungeonLoggableMessage3_Async
ctx.R14 = 134581823;
Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581822)) return;
// 8058e3e: add r1, r5, #0
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
// The byte at +0xfb of the user's record is written as 1 only when it reads 0. Any nonzero value
// is left untouched.
ctx.R1 = ctx.R5;
// 8058e40: add r1, #0xfb
ctx.R1 = ctx.R1 + 251;
// 8058e42: ldrb r0, [r1]
ctx.R0 = Memory.Read8((ctx.R1 + 0), 3506557185u);
// 8058e44: cmp r0, #0x0
{
uint r0val = ctx.R0;
uint r0k = 0;
uint r0cmp = r0val - r0k;
ctx.Z = r0cmp == 0; ctx.C = r0val >= r0k; ctx.V = ((r0val ^ r0k) & (r0val ^ r0cmp)) >> 31 != 0;
}
// 8058e46: bne 0x8058e4c
if (!ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// 8058e48: mov r0, #0x1
ctx.R0 = 1;
// 8058e4a: strb r0, [r1]
Memory.Write8((ctx.R1 + 0), (byte)ctx.R0);
}
// 8058e4c: mov r0, #0x1
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
ctx.R0 = 1;
ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
// 8058e4e: pop {r4, r5, r6, r7}
{
uint oldSP = ctx.R13;
ctx.R4 = Memory.Read32(oldSP, 1191724808u); ctx.R5 = Memory.Read32(oldSP + 4, 1191724808u); ctx.R6 = Memory.Read32(oldSP + 8, 1191724808u); ctx.R7 = Memory.Read32(oldSP + 12, 1191724808u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(oldSP, 4);
ctx.R13 = oldSP + 16;
}
// 8058e50: pop {r1}
// 8058e52: bx r1
{
uint oldSP = ctx.R13;
ctx.R1 = Memory.Read32(oldSP, 3751337880u);
ctx.R13 = oldSP + 4;
uint pcTarget1 = ctx.R1;
Scheduler.Cycles += CPUTiming.JumpCycles(pcTarget1, (pcTarget1 & 1) != 0);
// A popped address different from the caller's return address goes through IndirectJump. A target
// from 0x8058dbe up to but not including 0x8058e5c throws instead.
if ((pcTarget1 & 0xFFFFFFFEu) != savedLR) {
if ((pcTarget1 & 0xFFFFFFFEu) >= 134581694u && (pcTarget1 & 0xFFFFFFFEu) < 134581852u) { throw LibRecomp.Recomp.JumpError("PsychUpMoveAction", 134581842u, pcTarget1); }
LibRecomp.Recomp.IndirectJump(ctx, pcTarget1);
}
}
return;
}
}
}
