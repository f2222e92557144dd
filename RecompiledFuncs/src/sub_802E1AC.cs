/*
 * Reads a value through two chained word loads starting from a fixed address and, when that value
 * is 11 or less, uses it to index a 12-entry word table of branch targets. Each target selects one
 * switch case, and each case sets up registers and outgoing stack arguments and calls one or more
 * routines. Before the dispatch, a prologue pushes R4 and the link register and reserves 8 bytes
 * of argument space. After it, an epilogue releases that space, pops both words and returns. The
 * return goes through an indirect jump when the popped address differs from the entry link
 * register.
 */
using System;
using LibRecomp;
using AGBModern;
using Load = LibRecomp.Loads;

namespace RecompiledFuncs;

/// <summary>
/// Generated functions grouped by their control-flow component.
/// </summary>
public static partial class Funcs {
/// <summary>
/// Original (but static-friendly) functions taken from the game binary.
/// </summary>
public static partial class Original {
public static void sub_802E1AC(RecompContext ctx) {
// Bit 0 of the link register is cleared so the target popped at the end can be compared with it
// after the same masking.
uint returnAddress = ctx.R14 & 0xFFFFFFFE;
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
// When the cycle count reaches the next scheduled event, pending events are handled before any
// memory work.
if (Scheduler.Cycles >= Scheduler.NextEvent) {
Recomp.HandleEvents(ctx);
}
uint stackTop = ctx.R13;
uint frame = stackTop - 8;
// R4 is saved because it is reused below to hold the fixed address across the calls. It is
// restored from this slot in the epilogue.
Memory.Write32(frame, ctx.R4);
Memory.Write32(frame + 4, ctx.R14);
Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
ctx.R13 = stackTop - 8;
// These 8 bytes hold the two outgoing stack arguments written at R13 and R13+4 before each
// sub_8012D60 call.
ctx.R13 = ctx.R13 - 8;
ctx.R1 = 33796868;
ctx.R0 = Load.Word(ctx.R1, 470555660);
ctx.R0 = Load.Word(ctx.R0, 671819787);
ctx.R4 = ctx.R1;
uint left = ctx.R0;
uint right = 11;
uint difference = left - right;
ctx.N = (((int)(difference)) < 0);
ctx.Z = ((difference) == 0);
// C is set and Z clear only when R0 > 11 as unsigned. A negative value read as unsigned is also
// higher than 11, so it skips the table. Valid indices are therefore 0 to 11.
ctx.C = (left >= right);
ctx.V = ((int)(((left) ^ (right)) & ((left) ^ (difference))) < 0);
if (ctx.C && !ctx.Z)
{
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
// Table entries are words, so the index is scaled by 4. For example, R0 = 3 gives offset 12, and
// the target is read from 134406608 + 12.
ctx.R0 = ctx.R0 << 2;
ctx.R1 = 134406608;
uint tableBase = ctx.R0;
uint tableOffset = ctx.R1;
uint value = tableBase + tableOffset;
ctx.N = (((int)(value)) < 0);
ctx.Z = ((value) == 0);
ctx.C = ((uint)(value) < (uint)(tableBase));
ctx.V = ((int)(((((tableBase) ^ (value)) & ((tableOffset) ^ (value))))) < 0);
ctx.R0 = value;
ctx.R0 = Load.Word(ctx.R0, 0);
uint switchValue = ctx.R0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// Bit 0 of the loaded target is masked off before matching. Any target that matches no case throws
// SwitchError.
switch ((switchValue & 0xFFFFFFFE)) {
case 134406656: {
AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 3, 1, 2);
// The word loaded here is a base pointer. The call receives base+108 in R0, base+188 in R1, 0 in
// R2 and base+252 in R3. The stack receives the word at base+100 and then the constant 2.
ctx.R2 = Load.Word(ctx.R4, 812396652);
ctx.R0 = ctx.R2;
ctx.R0 = ctx.R0 + 108;
ctx.R1 = ctx.R2;
ctx.R1 = ctx.R1 + 188;
ctx.R3 = ctx.R2;
uint operand = ctx.R3;
uint operand0 = 252;
uint result = operand + operand0;
ctx.C = ((uint)(result) < (uint)(operand));
ctx.V = (int)(((((operand) ^ (result)) & ((operand0) ^ (result))))) < 0;
ctx.R3 = result;
ctx.R2 = Load.Word(ctx.R2 + 100, 570565122);
AGBModern.Memory.Write32((ctx.R13), ctx.R2);
ctx.R2 = 2;
AGBModern.Memory.Write32((ctx.R13 + 4), ctx.R2);
uint value0 = 0;
ctx.N = (((int)(value0)) < 0);
ctx.Z = ((value0) == 0);
ctx.R2 = value0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// R14 is set to the odd address just past the call. If an unwind is in progress and TryResumeAt
// rejects the matching even address, the function returns at once and skips its epilogue.
ctx.R14 = 134406685;
Funcs.sub_8012D60(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406684)) { return; }
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} break;
case 134406686: {
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
ctx.R0 = 0;
ctx.R1 = 0;
uint value1 = 4;
ctx.N = (((int)(value1)) < 0);
ctx.Z = ((value1) == 0);
ctx.R2 = value1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134406697;
Funcs.sub_802BD14(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406696)) { return; }
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} break;
case 134406698: {
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint value1 = 1;
ctx.N = (((int)(value1)) < 0);
ctx.Z = ((value1) == 0);
ctx.R0 = value1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134406705;
Funcs.sub_802BE94(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406704)) { return; }
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} break;
case 134406706: {
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134406711;
Funcs.CreateMailMenu(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406710)) { return; }
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint value1 = 3;
ctx.N = (((int)(value1)) < 0);
ctx.Z = ((value1) == 0);
ctx.R0 = value1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134406717;
Funcs.CreateMailAcceptedStatusBox(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406716)) { return; }
AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 2, 2);
// The fixed address is reloaded here rather than read from R4. Compared with the first case, this
// call differs only in two inputs: the stack word comes from base+104 instead of base+100, and R3
// is 0 instead of base+252.
ctx.R0 = 33796868;
ctx.R2 = Load.Word(ctx.R0, 812396652);
ctx.R0 = ctx.R2;
ctx.R0 = ctx.R0 + 108;
ctx.R1 = ctx.R2;
uint operand = ctx.R1;
uint operand0 = 188;
uint result = operand + operand0;
ctx.C = ((uint)(result) < (uint)(operand));
ctx.V = (int)(((((operand) ^ (result)) & ((operand0) ^ (result))))) < 0;
ctx.R1 = result;
ctx.R2 = Load.Word(ctx.R2 + 104, 570565122);
AGBModern.Memory.Write32((ctx.R13), ctx.R2);
ctx.R2 = 2;
AGBModern.Memory.Write32((ctx.R13 + 4), ctx.R2);
ctx.R2 = 0;
uint value2 = 0;
ctx.N = (((int)(value2)) < 0);
ctx.Z = ((value2) == 0);
ctx.R3 = value2;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134406745;
Funcs.sub_8012D60(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406744)) { return; }
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} break;
case 134406752: {
AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
ctx.R0 = Load.Word(ctx.R4, 4033343591);
// The byte at offset 8 of the structure loaded through R4 becomes the argument to
// GetMailboxSlotInfo.
ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 8, 4274060992);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134406761;
Funcs.GetMailboxSlotInfo(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406760)) { return; }
AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
// R0 is left holding whatever GetMailboxSlotInfo returned. R1 is pointed 12 bytes into the
// structure loaded from R4.
ctx.R1 = Load.Word(ctx.R4, 4027445261);
uint operand = ctx.R1;
uint operand0 = 12;
uint result = operand + operand0;
ctx.N = (((int)(result)) < 0);
ctx.Z = ((result) == 0);
ctx.C = ((uint)(result) < (uint)(operand));
ctx.V = (int)(((((operand) ^ (result)) & ((operand0) ^ (result))))) < 0;
ctx.R1 = result;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134406769;
Funcs.sub_803B35C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406768)) { return; }
AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 3, 1, 1);
ctx.R0 = Load.Word(ctx.R4, 1623285953);
ctx.R1 = 3;
// In the reloaded structure, the word at offset 12 is set to 3 and the byte at offset 80 is
// cleared. Only then is a pointer to offset 12 passed to sub_802DE84.
AGBModern.Memory.Write32(ctx.R0 + 12, ctx.R1);
ctx.R0 = ctx.R0 + 80;
ctx.R1 = 0;
AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
ctx.R0 = Load.Word(ctx.R4, 4160747519);
uint addend = ctx.R0;
uint addend0 = 12;
uint sum = addend + addend0;
ctx.N = (((int)(sum)) < 0);
ctx.Z = ((sum) == 0);
ctx.C = ((uint)(sum) < (uint)(addend));
ctx.V = (int)(((((addend) ^ (sum)) & ((addend0) ^ (sum))))) < 0;
ctx.R0 = sum;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134406789;
Funcs.sub_802DE84(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406788)) { return; }
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} break;
case 134406790: {
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint value0 = 0;
ctx.N = (((int)(value0)) < 0);
ctx.Z = ((value0) == 0);
ctx.R0 = value0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134406797;
Funcs.InitializeJobListMenu(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406796)) { return; }
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} break;
case 134406798: {
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
ctx.R0 = 0;
ctx.R1 = 0;
uint value1 = 8;
ctx.N = (((int)(value1)) < 0);
ctx.Z = ((value1) == 0);
ctx.R2 = value1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134406809;
Funcs.sub_802B640(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406808)) { return; }
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} break;
case 134406810: {
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint value1 = 1;
ctx.N = (((int)(value1)) < 0);
ctx.Z = ((value1) == 0);
ctx.R0 = value1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134406817;
Funcs.sub_802B7D0(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406816)) { return; }
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} break;
case 134406818: {
AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
ctx.R0 = Load.Word(ctx.R4, 4160616445);
ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 9, 4222221225);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134406827;
Funcs.sub_802B9FC(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406826)) { return; }
} break;
// This case does nothing and falls straight through to the shared epilogue.
case 134406826: {
} break;
default: throw Recomp.SwitchError("sub_802E1AC", 134406596, switchValue);
}
}
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
// The argument area is released first so that R13 points at the saved R4 and then the saved link
// register.
ctx.R13 = ctx.R13 + 8;
uint address = ctx.R13;
uint address0 = address;
ctx.R4 = Memory.Read32(address0, 1191200512);
ctx.R13 = address + 4;
uint address1 = ctx.R13;
uint address2 = address1;
// The saved link register is popped into R0 and used as the jump target, so R0 does not keep any
// value returned by the calls above.
ctx.R0 = Memory.Read32(address2, 0);
ctx.R13 = address1 + 4;
uint pc = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(pc, (pc & 1) != 0);
// When the popped target equals the entry return address, the function simply returns.
if ((pc & ~1u) != returnAddress) {
// The unsigned subtraction makes any target below 134406574 wrap to a large value. Only targets
// from 134406574 up to 259 bytes beyond it raise JumpError, and every other target is passed to
// IndirectJump.
if (((pc & ~1u) - 134406574) < 260) { throw Recomp.JumpError("sub_802E1AC", 134406832, pc); }
Recomp.IndirectJump(ctx, pc);
}

}
}
}
