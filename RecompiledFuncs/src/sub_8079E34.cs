/*
 * Sets a group of fields, reached through a pointer an entity holds at offset 0x70, to fixed
 * values, then makes a fixed series of follow-up calls on that entity. It runs one Thumb routine
 * on the shared RecompContext registers and adds its cost to Scheduler.Cycles. The inputs are r0
 * (kept in r8 for the later message call), r1 as the entity (kept in r5) and the low byte of r2
 * (kept in r9). If EntityIsValid gives a zero low byte, the routine goes straight to the epilogue.
 * Otherwise six halfwords are forced to 10 and four words to 0x100, and r6 records whether any of
 * them was written. That flag picks whether sub_80420C8 must run and which ROM word goes to
 * TryDisplayDungeonLoggableMessage3_Async.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8079E34(RecompContext ctx)
        {
// Bit 0 of the link register is the Thumb state bit, so it is cleared here; the epilogue compares
// the popped address against this to tell a plain return from an indirect jump.
uint returnAddress = ctx.R14 & 0xFFFFFFFE;
Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
// Pushes r4–r7 and the link register as five words, with r4 at the lowest address; the epilogue
// pops them back in the same layout.
ctx.R13 = (ctx.R13 - 20) & 0xFFFFFFFF;
Memory.Write32(ctx.R13, ctx.R4);
Memory.Write32(ctx.R13 + 4, ctx.R5);
Memory.Write32(ctx.R13 + 8, ctx.R6);
Memory.Write32(ctx.R13 + 12, ctx.R7);
Memory.Write32(ctx.R13 + 16, ctx.R14);
Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
// The high registers r8 and r9 are copied into r6 and r7 first and pushed from there, because
// Thumb push takes only low registers.
ctx.R7 = ctx.R9;
ctx.R6 = ctx.R8;
ctx.R13 = (ctx.R13 - 8) & 0xFFFFFFFF;
Memory.Write32(ctx.R13, ctx.R6);
Memory.Write32(ctx.R13 + 4, ctx.R7);
Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
ctx.R8 = ctx.R0;
ctx.R5 = ctx.R1;
// The left and then right shift by 24 keeps only the low byte, so an input of 0x1FF becomes 0xFF
// before it is kept in r9.
ctx.R2 = ctx.R2 << 24;
ctx.R2 = ctx.R2 >> 24;
ctx.R9 = ctx.R2;
ctx.R6 = 0;
// Adding zero copies the entity into r0 for the call and sets the flags as a flag-setting move
// would.
uint entity = ctx.R5;
uint addend = 0;
uint sum = entity + addend;
ctx.N = (int)sum < 0;
ctx.Z = sum == 0;
ctx.C = sum < entity;
ctx.V = ((int)((entity ^ sum) & (addend ^ sum))) < 0;
ctx.R0 = sum;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08079E4F;
Funcs.EntityIsValid(ctx);  if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x08079E4E)) return;

Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// Only the low byte of the result decides validity: a return of 0x100 shifts to 0 and takes the
// invalid path.
ctx.R0 = ctx.R0 << 24;
uint valid = ctx.R0;
uint compareZero = 0;
uint validDiff = valid - compareZero;
ctx.N = (int)validDiff < 0;
ctx.Z = validDiff == 0;
ctx.C = valid >= compareZero;
ctx.V = ((int)((valid ^ compareZero) & (valid ^ validDiff))) < 0;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
// Every field below lies at a fixed offset from this loaded pointer, indexed by the loop counter
// r4.
ctx.R0 = Loads.Word(ctx.R5 + 0x70, 0x24002400);
ctx.R12 = ctx.R0;
ctx.R4 = 0;
// r7 holds 10, the value written into any of the three halfword slots that does not already hold
// it.
ctx.R7 = 0xA;
while (true)
{
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
// Halfword offsets use r4 times 2; r2 is reused as a zero index at the third slot and as the
// constant 0x100 later, so it is rebuilt each pass.
ctx.R2 = ctx.R4 << 1;
ctx.R0 = ctx.R12;
ctx.R0 = ctx.R0 + 28;
ctx.R1 = ctx.R0 + ctx.R2;
ctx.R3 = 0;
ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0xD001D001);
uint firstDiff = ctx.R0 - 0xA;
ctx.Z = firstDiff == 0;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
// Writes to a field only when it differs from the target, and sets r6 so the code after the loop
// knows something changed.
Memory.Write16(ctx.R1, (ushort)ctx.R7);
ctx.R6 = 1;
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
ctx.R0 = ctx.R12;
ctx.R0 = ctx.R0 + 32;
ctx.R1 = ctx.R0 + ctx.R2;
ctx.R3 = 0;
ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0xD001D001);
uint secondDiff = ctx.R0 - 0xA;
ctx.Z = secondDiff == 0;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
Memory.Write16(ctx.R1, (ushort)ctx.R7);
ctx.R6 = 1;
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
ctx.R0 = ctx.R12;
ctx.R0 = ctx.R0 + 36;
ctx.R1 = ctx.R0 + ctx.R2;
ctx.R2 = 0;
ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0xD001D001);
uint thirdDiff = ctx.R0 - 0xA;
ctx.Z = thirdDiff == 0;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
Memory.Write16(ctx.R1, (ushort)ctx.R7);
ctx.R6 = 1;
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
// The word fields step by r4 times 4, and r2 becomes 0x80 shifted left by 1, which is 256.
ctx.R3 = ctx.R4 << 2;
ctx.R0 = ctx.R12;
ctx.R0 = ctx.R0 + 44;
ctx.R1 = ctx.R0 + ctx.R3;
ctx.R0 = Loads.Word(ctx.R1, 0x00520052);
ctx.R2 = 0x80;
ctx.R2 = ctx.R2 << 1;
uint fourthDiff = ctx.R0 - ctx.R2;
ctx.Z = fourthDiff == 0;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
Memory.Write32(ctx.R1, ctx.R2);
ctx.R6 = 1;
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
ctx.R0 = ctx.R12;
ctx.R0 = ctx.R0 + 52;
ctx.R1 = ctx.R0 + ctx.R3;
ctx.R0 = Loads.Word(ctx.R1, 0xD001D001);
uint fifthDiff = ctx.R0 - ctx.R2;
ctx.Z = fifthDiff == 0;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
Memory.Write32(ctx.R1, ctx.R2);
ctx.R6 = 1;
}
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
ctx.R4 = ctx.R4 + 1;
uint counter = ctx.R4;
uint step = 1;
uint counterDiff = counter - step;
ctx.N = (int)counterDiff < 0;
ctx.Z = counterDiff == 0;
ctx.V = ((int)((counter ^ step) & (counter ^ counterDiff))) < 0;
// The loop breaks when r4 is greater than 1 as a signed number. Trace: after the first pass r4 is
// 1, the difference is 0 and the loop goes on; after the second pass r4 is 2 and it stops. Exactly
// two passes run.
if (!ctx.Z && ctx.N == ctx.V)
{
break;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
uint changed = ctx.R6;
ctx.Z = changed == 0;
// r6 is zero only if all ten fields already held their targets.
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// If nothing changed, sub_80420C8 runs only when the saved low byte of the entry r2 is nonzero; if
// something changed it always runs.
ctx.R3 = ctx.R9;
uint redraw = ctx.R3;
ctx.Z = redraw == 0;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint source = ctx.R5;
uint zeroOffset = 0;
uint result = source + zeroOffset;
ctx.N = (int)result < 0;
ctx.Z = result == 0;
ctx.C = result < source;
ctx.V = ((int)((source ^ result) & (zeroOffset ^ result))) < 0;
ctx.R0 = result;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08079ED9;
Funcs.sub_80420C8(ctx);  if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x08079ED8)) return;

}
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint source = ctx.R5;
uint zeroOffset = 0;
uint result = source + zeroOffset;
ctx.N = (int)result < 0;
ctx.Z = result == 0;
ctx.C = result < source;
ctx.V = ((int)((source ^ result) & (zeroOffset ^ result))) < 0;
ctx.R0 = result;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08079ECB;
Funcs.sub_80420C8(ctx);  if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x08079ECA)) return;

Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
// Passes a fixed RAM address in r0, the entity in r1 and zero in r2; the flags are set as a move
// of zero would set them.
ctx.R0 = 0x0202DF98;
uint target = ctx.R5;
uint targetOffset = 0;
uint targetSum = target + targetOffset;
ctx.C = targetSum < target;
ctx.V = ((int)((target ^ targetSum) & (targetOffset ^ targetSum))) < 0;
ctx.R1 = targetSum;
uint cleared = 0;
ctx.N = (int)cleared < 0;
ctx.Z = cleared == 0;
ctx.R2 = cleared;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08079EE3;
Funcs.SubstitutePlaceholderStringTags(ctx);  if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x08079EE2)) return;

Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
uint changedFlag = ctx.R6;
ctx.Z = changedFlag == 0;
// Both branches pass the original r0 and the entity; they differ only in the ROM word loaded into
// r2, taken from 0x080FBD3C when nothing changed and from 0x080FBD18 otherwise.
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
ctx.R0 = 0x080FBD3C;
ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29);
ctx.R0 = ctx.R8;
uint source = ctx.R5;
uint zeroOffset = 0;
uint result = source + zeroOffset;
ctx.N = (int)result < 0;
ctx.Z = result == 0;
ctx.C = result < source;
ctx.V = ((int)((source ^ result) & (zeroOffset ^ result))) < 0;
ctx.R1 = result;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08079F09;
Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);  if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x08079F08)) return;

}
else
{
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
ctx.R0 = 0x080FBD18;
ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29);
ctx.R0 = ctx.R8;
uint source = ctx.R5;
uint zeroOffset = 0;
uint result = source + zeroOffset;
ctx.N = (int)result < 0;
ctx.Z = result == 0;
ctx.C = result < source;
ctx.V = ((int)((source ^ result) & (zeroOffset ^ result))) < 0;
ctx.R1 = result;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08079EF3;
Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);  if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x08079EF2)) return;

Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint statusEntity = ctx.R5;
uint statusOffset = 0;
uint statusSum = statusEntity + statusOffset;
ctx.N = (int)statusSum < 0;
ctx.Z = statusSum == 0;
ctx.C = statusSum < statusEntity;
ctx.V = ((int)((statusEntity ^ statusSum) & (statusOffset ^ statusSum))) < 0;
ctx.R0 = statusSum;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08079F0F;
Funcs.UpdateStatusIconFlags(ctx);  if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x08079F0E)) return;

}
// The epilogue undoes the prologue in reverse order: r8 and r9 come back through r3 and r4 before
// r4–r7 are reloaded.
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
uint highBase = ctx.R13;
ctx.R3 = Memory.Read32(highBase, 0x46A146A1);
ctx.R4 = Memory.Read32(highBase + 4, 0x46A146A1);
Scheduler.Cycles -= CPUTiming.SequentialSaving(highBase, 2);
ctx.R13 = highBase + 8;
ctx.R8 = ctx.R3;
ctx.R9 = ctx.R4;
uint lowBase = ctx.R13;
ctx.R4 = Memory.Read32(lowBase, 0x47004700);
ctx.R5 = Memory.Read32(lowBase + 4, 0x47004700);
ctx.R6 = Memory.Read32(lowBase + 8, 0x47004700);
ctx.R7 = Memory.Read32(lowBase + 12, 0x47004700);
Scheduler.Cycles -= CPUTiming.SequentialSaving(lowBase, 4);
ctx.R13 = lowBase + 16;
uint linkBase = ctx.R13;
// The saved link register is popped into r0 and used as the branch target.
ctx.R0 = Memory.Read32(linkBase, 0);
ctx.R13 = linkBase + 4;
uint jumpTarget = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
// A target equal to the entry return address returns normally. For any other target, unsigned
// subtraction makes addresses below 0x08079E36 wrap to large values, so only targets from
// 0x08079E36 to 0x08079F1F throw JumpError; any target outside that range goes to IndirectJump.
if ((jumpTarget & ~1u) != returnAddress)
{
if ((jumpTarget & ~1u) - 0x08079E36 < 0xEA)
throw Recomp.JumpError("sub_8079E34", 0x08079F18, jumpTarget);
Recomp.IndirectJump(ctx, jumpTarget);
}
        }
    }
}
