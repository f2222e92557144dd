/*
 * Emulates a set of guest ARM routines on a RecompContext. The registers and flags live in ctx,
 * guest memory is reached through Memory and Loads, and Scheduler.Cycles is counted against
 * Scheduler.NextEvent so that pending events run at each routine's entry. sub_809B57C_Async reads
 * a state word through the pointer stored at 0x3001B64, may call sub_80144A4, GroundScriptLock or
 * GroundScriptLockJumpZero and update that state, then calls CopyWindowBgBuffer with a mode picked
 * from the sign of the word at offset 0x434. The other routines wrap ToggleWindowBgBuffer or
 * xxx_call_update_bg_vram, or just return. After each call, a routine stops at once if an unwind
 * is under way and cannot resume there.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
public static partial class Funcs {

public static partial class Original {

public static void sub_809B57C_Async(RecompContext ctx) {
// Bit 0 of a return address marks Thumb state, so it is cleared here and in the comparison with
// the popped return target at exit.
uint savedReturnAddress = ctx.R14 & ~1U;
// Cycles are charged per block of instructions, and pending scheduler events are handled here at
// entry once the count has reached NextEvent.
Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
Recomp.HandleEvents(ctx);
}
// Pushes R4, R5 and the return address into the 12 bytes below SP, then reserves 8 more bytes for
// locals at SP and SP+4, which sub_80144A4 receives by address.
var tmpR13 = ctx.R13;
uint tmpEA;
tmpEA = (uint)(tmpR13 - 0xC);
Memory.Write32(tmpEA, ctx.R4);
Memory.Write32(tmpEA + 4, ctx.R5);
Memory.Write32(tmpEA + 8, ctx.R14);
Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpEA, 3);
ctx.R13 = (uint)(tmpR13 - 0xC);
ctx.R13 = (uint)(ctx.R13 - 8);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// The link value is the address after the call with bit 0 set; the resume check below uses the
// same address with bit 0 clear, 0x809B584.
ctx.R14 = (uint)(0x809b585U);
Funcs.DrawDialogueBoxString_Async(ctx);
// If an unwind is in progress and cannot resume at this return point, the rest of the routine is
// skipped and control goes back up.
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B584U)) { return; }
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
ctx.R5 = (uint)(0x3001B64);
// R0 gets the pointer stored at 0x3001B64 and R1 gets the state word at offset 0 of the block it
// points to.
ctx.R0 = Loads.Word(ctx.R5, 688072963u);
ctx.R1 = Loads.Word(ctx.R0, 3626686506u);
{
var tmp3 = ctx.R1;
var tmp1 = 0x3U;
var tmpResult = (uint)(tmp3 - tmp1);
ctx.Z = (bool)(tmpResult == 0);
ctx.C = (bool)(tmp3 >= tmp1);
}
// Unsigned compare with 3. States above 3 go straight to the window copy at label809b618, state 0
// does the same through the branch below, and states 1 to 3 go on.
if (!(ctx.C && !ctx.Z)) {
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
var tmp4 = ctx.R1;
var tmp5 = 0x1U;
ctx.C = (bool)(tmp4 >= tmp5);
if (!ctx.C) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
goto label809b618;
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
ctx.R4 = (uint)0x84;
// 0x84 << 3 = 0x420, the offset of a second word in the block; R4 keeps it for the later store of
// 3.
ctx.R4 = ctx.R4 << 3;
ctx.R0 = (uint)(ctx.R0 + ctx.R4);
ctx.R0 = Loads.Word(ctx.R0, 3491155990u);
var tmp7 = ctx.R0;
var tmp8 = 0U;
var tmpResult1 = (uint)(tmp7 - tmp8);
{ // Update condition registers
ctx.N = ((int)tmpResult1 < 0);
ctx.Z = (tmpResult1 == 0);
ctx.C = (bool)(tmp7 >= tmp8);
ctx.V = (bool)(((int)((tmp7 ^ tmp8) & (tmp7 ^ tmpResult1)) < 0));
}
// A zero word at offset 0x420 and the value 3 both fall through to the second sub_80144A4 call;
// any other value tries the first call.
if (!ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
var tmp9 = ctx.R0;
var tmp10 = 0x3U;
var tmpResult2 = (uint)(tmp9 - tmp10);
{ // Update condition registers
ctx.N = ((int)tmpResult2 < 0);
ctx.Z = (tmpResult2 == 0);
ctx.C = (bool)(tmp9 >= tmp10);
ctx.V = (bool)(((int)((tmp9 ^ tmp10) & (tmp9 ^ tmpResult2)) < 0));
}
if (!ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// Passes the address of the local at SP; when the call returns zero, that local is read back and
// used below.
ctx.R0 = (uint)(ctx.R13);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = (uint)(0x809b5a9U);
Funcs.sub_80144A4(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B5A8U)) { return; }
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
var tmp16 = ctx.R0;
var tmp17 = 0x0U;
var tmpResult3 = (uint)(tmp16 - tmp17);
ctx.Z = (bool)(tmpResult3 == 0);
ctx.C = (bool)(tmp16 >= tmp17);
ctx.V = (bool)(((int)((tmp16 ^ tmp17) & (tmp16 ^ tmpResult3)) < 0));
// A nonzero result leaves the block unchanged and goes to the window copy.
if (ctx.Z) {
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
ctx.R1 = Loads.Word(ctx.R13, 4026724354u);
var tmp18 = (uint)0x1;
{ // Update condition registers
ctx.N = ((int)tmp18 < 0);
ctx.Z = (tmp18 == 0);
}
// GroundScriptLock is called with R0 = 1 and R1 = the value read from the local.
ctx.R0 = tmp18;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = (uint)(0x809b5b5U);
Funcs.GroundScriptLock(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B5B4U)) { return; }
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 1, 2);
// Reloads the block pointer through R5, set to 0x3001B64 before the calls, then writes 3 at offset
// 0x420 and the local's value at offset 0x430 (0x86 << 3).
ctx.R1 = Loads.Word(ctx.R5, 537075715u);
ctx.R2 = (uint)(ctx.R1 + ctx.R4);
ctx.R0 = (uint)0x3;
Memory.Write32(ctx.R2, ctx.R0);
ctx.R0 = (uint)0x86;
ctx.R0 = ctx.R0 << 3;
ctx.R1 = (uint)(ctx.R1 + ctx.R0);
ctx.R0 = Loads.Word(ctx.R13, 3759005709u);
Memory.Write32(ctx.R1, ctx.R0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
goto label809b618;
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
goto label809b618;
}
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// Passes the second local at SP+4; the result is kept in R4.
ctx.R0 = (uint)(ctx.R13 + 4);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = (uint)(0x809b5d3U);
Funcs.sub_80144A4(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B5D2U)) { return; }
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
ctx.R4 = ctx.R0;
var tmp21 = ctx.R4;
var tmp22 = 0x0U;
var tmpResult4 = (uint)(tmp21 - tmp22);
ctx.Z = (bool)(tmpResult4 == 0);
ctx.C = (bool)(tmp21 >= tmp22);
ctx.V = (bool)(((int)((tmp21 ^ tmp22) & (tmp21 ^ tmpResult4)) < 0));
// Only a zero result calls GroundScriptLockJumpZero with R0 = 0 and then writes R4, the tested
// result, to offset 0 of the block, the state word read at entry.
if (!ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
var tmp23 = (uint)0x0;
{ // Update condition registers
ctx.N = ((int)tmp23 < 0);
ctx.Z = (tmp23 == 0);
}
ctx.R0 = tmp23;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = (uint)(0x809b5dfU);
Funcs.GroundScriptLockJumpZero(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B5DEU)) { return; }
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 2, 1);
ctx.R0 = (uint)(0x3001B64);
ctx.R0 = Loads.Word(ctx.R0, 1208305669u);
Memory.Write32(ctx.R0, ctx.R4);
}
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
label809b618:
Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
ctx.R0 = (uint)0x3001B64;
// Loads the word at offset 0x434 of the block; only N, C and V are set because the signed test
// below needs only N == V.
ctx.R0 = Loads.Word(ctx.R0, 406853696u);
ctx.R1 = (uint)0x434;
ctx.R0 = (uint)(ctx.R0 + ctx.R1);
ctx.R0 = Loads.Word(ctx.R0, 3658013192u);
var tmp27 = ctx.R0;
var tmp28 = 0x0U;
var tmpResult5 = (uint)(tmp27 - tmp28);
{ // Update condition registers
ctx.N = ((int)tmpResult5 < 0);
ctx.C = (bool)(tmp27 >= tmp28);
ctx.V = (bool)(((int)((tmp27 ^ tmp28) & (tmp27 ^ tmpResult5)) < 0));
}
// N == V after subtracting 0 means the word is non-negative as a signed value, so 7 selects R1 = 5
// and 0xFFFFFFFF (-1) selects R1 = 0; CopyWindowBgBuffer gets R0 = 0 either way.
if (ctx.N == ctx.V) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
goto label809b638;
}
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = (uint)0x0;
var tmp29 = (uint)0x0;
{ // Update condition registers
ctx.N = ((int)tmp29 < 0);
ctx.Z = (tmp29 == 0);
}
ctx.R1 = tmp29;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = (uint)(0x809b5fbU);
Funcs.CopyWindowBgBuffer(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B5FAU)) { return; }
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
goto label809b640;
label809b638:
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = (uint)0x0;
var tmp30 = (uint)0x5;
{ // Update condition registers
ctx.N = ((int)tmp30 < 0);
ctx.Z = (tmp30 == 0);
}
ctx.R1 = tmp30;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = (uint)(0x809b60dU);
Funcs.CopyWindowBgBuffer(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B60CU)) { return; }
label809b640:
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
// Frees the 8 bytes of locals, restores R4 and R5, then pops the return address into R0.
ctx.R13 = (uint)(ctx.R13 + 8);
uint tmpEA8;
tmpEA8 = (uint)(ctx.R13);
ctx.R4 = Memory.Read32(tmpEA8, 1191200512u);
ctx.R5 = Memory.Read32(tmpEA8 + 4, 1191200512u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpEA8, 2);
ctx.R13 = (uint)(ctx.R13 + 8);
uint tmpEA9;
tmpEA9 = (uint)(ctx.R13);
ctx.R0 = Memory.Read32(tmpEA9, 3036722432u);
ctx.R13 = (uint)(ctx.R13 + 4);
var tmpBranchTarget = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(tmpBranchTarget, (tmpBranchTarget & 1u) != 0);
// A target that differs from the entry R14 goes to Recomp.IndirectJump, except one inside this
// routine's body, 0x809B57E up to 0x809B614, which throws a JumpError.
if ((tmpBranchTarget & ~1U) != savedReturnAddress) {
if ((tmpBranchTarget & ~1U) >= 134854014U && (tmpBranchTarget & ~1U) < 134854014U +  (uint)(150)) {
    throw Recomp.JumpError("sub_809B57C_Async", 0x809B612U, tmpBranchTarget);
}
Recomp.IndirectJump(ctx, tmpBranchTarget);
}
}
/// <summary>
/// Saves the return address, calls ToggleWindowBgBuffer, then copies the halfword at 0x20399DC to
/// 0x20399DE and clears bit 1 of the one at 0x20399DC.
/// </summary>
public static void sub_809B614(RecompContext ctx) {
uint savedReturnAddress = ctx.R14 & ~1U;
Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
Recomp.HandleEvents(ctx);
}
var tmpR13 = ctx.R13;
uint tmpEA;
tmpEA = (uint)(tmpR13 - 4);
Memory.Write32(tmpEA, ctx.R14);
ctx.R13 = (uint)(tmpR13 - 4);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = (uint)(0x809b61bU);
Funcs.ToggleWindowBgBuffer(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B61AU)) { return; }
Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 4, 2, 5, 1);
ctx.R0 = (uint)0x20399DE;
ctx.R2 = (uint)0x20399DC;
ctx.R1 = Loads.Halfword(ctx.R2, 1208240132u);
// The copy is taken before the mask, so 0x20399DE keeps bit 1 intact: 0x0007 is copied as is and
// written back to 0x20399DC as 0x0005.
Memory.Write16(ctx.R0, (ushort)(ctx.R1));
ctx.R0 = (uint)0xFFFD;
var tmp11 = (uint)(ctx.R0 & ctx.R1);
{ // Update condition registers
ctx.N = ((int)tmp11 < 0);
ctx.Z = (tmp11 == 0);
}
ctx.R0 = tmp11;
Memory.Write16(ctx.R2, (ushort)(ctx.R0));
uint tmpEA12;
tmpEA12 = (uint)(ctx.R13);
ctx.R0 = Memory.Read32(tmpEA12, 2581502430u);
ctx.R13 = (uint)(ctx.R13 + 4);
var tmpBranchTarget = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(tmpBranchTarget, (tmpBranchTarget & 1u) != 0);
if ((tmpBranchTarget & ~1U) != savedReturnAddress) {
// The range covers 0x809B616 up to 0x809B638, the body after the entry instruction.
if ((tmpBranchTarget & ~1U) >= 134854166U && (tmpBranchTarget & ~1U) < 134854166U +  (uint)(34)) {
    throw Recomp.JumpError("sub_809B614", 0x809B62A, tmpBranchTarget);
}
Recomp.IndirectJump(ctx, tmpBranchTarget);
}
}
/// <summary>
/// Saves the return address, calls xxx_call_update_bg_vram, then pops the saved address and returns
/// through it.
/// </summary>
public static void sub_809B638(RecompContext ctx) {
uint savedReturnAddress = ctx.R14 & ~1U;
Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
Recomp.HandleEvents(ctx);
}
var tmpR13 = ctx.R13;
uint tmpEA;
tmpEA = (uint)(tmpR13 - 4);
Memory.Write32(tmpEA, ctx.R14);
ctx.R13 = (uint)(tmpR13 - 4);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = (uint)(0x809b63fU);
Funcs.xxx_call_update_bg_vram(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809B63EU)) { return; }
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
var tmp12 = ctx.R13;
uint tmpEA13;
tmpEA13 = (uint)(tmp12);
ctx.R0 = Memory.Read32(tmpEA13, 0u);
ctx.R13 = (uint)(tmp12 + 4);
var tmpBranchTarget = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(tmpBranchTarget, (tmpBranchTarget & 1u) != 0);
if ((tmpBranchTarget & ~1U) != savedReturnAddress) {
// The range covers 0x809B63A up to 0x809B642.
if ((tmpBranchTarget & ~1U) >= 134854202U && (tmpBranchTarget & ~1U) < 134854202U +  (uint)(8)) {
    throw Recomp.JumpError("sub_809B638", 0x809B640, tmpBranchTarget);
}
Recomp.IndirectJump(ctx, tmpBranchTarget);
}
}
/// <summary>
/// Returns straight to the caller through R14 after the cycle charge and event check, without
/// touching the stack.
/// </summary>
public static void nullsub_210(RecompContext ctx) {
uint savedReturnAddress = ctx.R14 & ~1U;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
Recomp.HandleEvents(ctx);
}
var tmpBranchTarget = ctx.R14;
Scheduler.Cycles += CPUTiming.JumpCycles(tmpBranchTarget, (tmpBranchTarget & 1u) != 0);
if ((tmpBranchTarget & ~1U) != savedReturnAddress) {
Recomp.IndirectJump(ctx, tmpBranchTarget);
}
}

}

}

}
