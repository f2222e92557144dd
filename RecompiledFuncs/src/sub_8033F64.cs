/*
 * Three routines, each of which keeps the return link on a simulated stack, calls a helper and
 * branches on a value. Depending on that value, each may then pass a state number in R0 to
 * SetFriendRescueMenuState before popping the link and returning to it. As they run, they add
 * estimated costs to Scheduler.Cycles, and on entry they call Recomp.HandleEvents once if the
 * count has reached Scheduler.NextEvent. After every nested call, the method returns at once when
 * Recomp.IsUnwinding is set and TryResumeAt fails for that call site. The first two share one
 * frame shape: a saved link plus one scratch word, whose address is handed to sub_80144A4.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {

public static partial class Original {
/// <summary>
/// Runs only on a zero result from sub_80144A4. If the scratch word it filled is 6, a word at a
/// loaded pointer plus 1320 is checked: 3 selects state 25 and 18 selects state 67. A scratch value
/// of 8 selects state 1. Any other value, or a nonzero result, selects no state.
/// </summary>
public static void sub_8033F64(RecompContext ctx) {
// Entry link with bit 0 cleared; the exit code compares the popped address with this to decide
// between a plain return and an indirect jump.
uint target = ctx.R14 & ~1u;
Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
Recomp.HandleEvents(ctx);
}
uint _t0_0 = ctx.R13;
// Pushes the link; the extra decrement below reserves the scratch word, so R13 sits 8 bytes under
// its entry value until the exit pops both words in order.
Memory.Write32(_t0_0 - 4, ctx.R14);
ctx.R13 = _t0_0 - 4;
ctx.R13 -= 4;
// The scratch word's address is the helper's only argument, so the helper can write its second
// result there.
ctx.R0 = ctx.R13;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// The link value handed to the callee is one above the value given to TryResumeAt below, so it
// carries bit 0 set.
ctx.R14 = 134430575u;
Funcs.sub_80144A4(ctx);
// On a failed resume the method returns without popping its frame, so nothing after the call runs.
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430574u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
uint t_1 = ctx.R0;
uint t_2 = 0;
uint r_3 = t_1 - t_2;
ctx.N = (int)r_3 < 0;
ctx.Z = r_3 == 0;
ctx.C = (t_1 >= t_2);
// With a zero operand C always ends up set and V clear; the branch uses only Z.
ctx.V = ((int)((t_1 ^ t_2) & (t_1 ^ r_3)) < 0);
if (!ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
// Reads the scratch word at the stack top, which the helper filled through the pointer passed in
// R0.
ctx.R0 = Loads.Word(ctx.R13, 3489845250u);
uint t_4 = ctx.R0;
uint t_5 = 6;
uint r_6 = t_4 - t_5;
// Only Z is refreshed here; N, C and V keep their values from the compare with zero.
ctx.Z = r_6 == 0;
if (ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
ctx.R0 = 33796924u;
ctx.R0 = Loads.Word(ctx.R0, 13172937u);
ctx.R1 = 165;
// 165 shifted left by 3 gives 1320, the byte offset added to the loaded pointer.
ctx.R1 <<= 3;
ctx.R0 += ctx.R1;
ctx.R0 = Loads.Word(ctx.R0, 3489976324u);
uint t_7 = ctx.R0;
uint t_8 = 3;
uint r_9 = t_7 - t_8;
ctx.Z = r_9 == 0;
ctx.C = (t_7 >= t_8);
ctx.V = ((int)((t_7 ^ t_8) & (t_7 ^ r_9)) < 0);
if (ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint t_16 = 25;
ctx.N = (int)t_16 < 0;
ctx.Z = t_16 == 0;
ctx.R0 = t_16;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430623u;
// Example: a loaded value of 3 reaches here with R0 = 25.
Funcs.SetFriendRescueMenuState(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430622u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
uint t_12 = ctx.R0;
uint t_13 = 18;
uint r_14 = t_12 - t_13;
ctx.N = (int)r_14 < 0;
ctx.Z = r_14 == 0;
ctx.C = (t_12 >= t_13);
ctx.V = ((int)((t_12 ^ t_13) & (t_12 ^ r_14)) < 0);
// Example: 18 sets Z and selects state 67; any value other than 3 or 18 falls to the else branch
// and changes no state.
if (ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint t_18 = 67;
ctx.N = (int)t_18 < 0;
ctx.Z = t_18 == 0;
ctx.R0 = t_18;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430631u;
Funcs.SetFriendRescueMenuState(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430630u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
}
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
uint t_23 = ctx.R0;
uint t_24 = 8;
uint r_25 = t_23 - t_24;
ctx.N = (int)r_25 < 0;
ctx.Z = r_25 == 0;
ctx.C = (t_23 >= t_24);
ctx.V = ((int)((t_23 ^ t_24) & (t_23 ^ r_25)) < 0);
// A scratch value of 8 selects state 1; values other than 6 and 8 skip the call entirely.
if (ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint t_19 = 1;
ctx.N = (int)t_19 < 0;
ctx.Z = t_19 == 0;
ctx.R0 = t_19;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430639u;
Funcs.SetFriendRescueMenuState(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430638u)) return;
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
}
}
// Every path merges here with R13 still 8 below entry, so the scratch slot is dropped before the
// link is popped.
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
ctx.R13 += 4;
uint t_20 = ctx.R13;
uint addr_21 = t_20;
// The popped link overwrites R0, so no value from the branches above survives in R0 on return.
ctx.R0 = Memory.Read32(addr_21, 3036722432u);
ctx.R13 = t_20 + 4;
uint target_22 = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(target_22, (target_22 & 1u) != 0u);
// A matching address returns normally. Otherwise the unsigned subtraction makes any target below
// the lower bound wrap to a large value. Only targets less than 78 above the bound raise
// Recomp.JumpError; all others go through Recomp.IndirectJump.
if ((target_22 & ~1u) != target) { if ((target_22 & ~1u) - 134430566u < 78u) throw Recomp.JumpError("sub_8033F64", 134430642u, target_22); Recomp.IndirectJump(ctx, target_22); }
}

/// <summary>
/// Uses the same frame and helper as sub_8033F64, but only on a zero result does the scratch value
/// pick a state. A value of 6 selects state 14, and 7 or 8 select state 1. Values below 6 or above
/// 8, in signed terms, skip the call.
/// </summary>
public static void sub_8033FB4(RecompContext ctx) {
uint target = ctx.R14 & ~1u;
Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
Recomp.HandleEvents(ctx);
}
uint _t0_0 = ctx.R13;
Memory.Write32(_t0_0 - 4, ctx.R14);
ctx.R13 = _t0_0 - 4;
ctx.R13 -= 4;
ctx.R0 = ctx.R13;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430655u;
Funcs.sub_80144A4(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430654u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
uint t_1 = ctx.R0;
uint t_2 = 0;
uint r_3 = t_1 - t_2;
ctx.N = (int)r_3 < 0;
ctx.Z = r_3 == 0;
ctx.C = (t_1 >= t_2);
ctx.V = ((int)((t_1 ^ t_2) & (t_1 ^ r_3)) < 0);
if (!ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
ctx.R0 = Loads.Word(ctx.R13, 3506688259u);
uint t_4 = ctx.R0;
uint t_5 = 6;
uint r_6 = t_4 - t_5;
ctx.Z = r_6 == 0;
ctx.C = (t_4 >= t_5);
ctx.V = ((int)((t_4 ^ t_5) & (t_4 ^ r_6)) < 0);
if (ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint t_7 = 14;
ctx.N = (int)t_7 < 0;
ctx.Z = t_7 == 0;
ctx.R0 = t_7;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430671u;
Funcs.SetFriendRescueMenuState(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430670u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
// The compare with 6 is repeated so that N and V are fresh for the signed less-than test.
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
uint t_9 = ctx.R0;
uint t_10 = 6;
uint r_11 = t_9 - t_10;
ctx.N = (int)r_11 < 0;
ctx.Z = r_11 == 0;
ctx.C = (t_9 >= t_10);
ctx.V = ((int)((t_9 ^ t_10) & (t_9 ^ r_11)) < 0);
// Signed less-than means N differs from V. Example: 5 minus 6 gives -1, with N set and V clear, so
// 5 skips.
if (ctx.N != ctx.V) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
uint t_13 = ctx.R0;
uint t_14 = 8;
uint r_15 = t_13 - t_14;
ctx.N = (int)r_15 < 0;
ctx.Z = r_15 == 0;
ctx.C = (t_13 >= t_14);
ctx.V = ((int)((t_13 ^ t_14) & (t_13 ^ r_15)) < 0);
// Signed greater-than means Z is clear and N equals V. Example: 9 minus 8 gives 1, so 9 skips,
// while 7 minus 8 sets N, so 7 goes on to state 1.
if (!ctx.Z && ctx.N == ctx.V) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint t_17 = 1;
ctx.N = (int)t_17 < 0;
ctx.Z = t_17 == 0;
ctx.R0 = t_17;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430687u;
Funcs.SetFriendRescueMenuState(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430686u)) return;
}
}
}
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
ctx.R13 += 4;
uint t_18 = ctx.R13;
uint addr_19 = t_18;
ctx.R0 = Memory.Read32(addr_19, 3039868208u);
ctx.R13 = t_18 + 4;
uint target_20 = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(target_20, (target_20 & 1u) != 0u);
// Same exit rule as sub_8033F64, with a 46-byte window for JumpError.
if ((target_20 & ~1u) != target) { if ((target_20 & ~1u) - 134430646u < 46u) throw Recomp.JumpError("sub_8033FB4", 134430690u, target_20); Recomp.IndirectJump(ctx, target_20); }
}

/// <summary>
/// Calls sub_8030768 with R0 = 1 and dispatches on its result. A result of 3 stores a byte from
/// sub_80307EC and selects state 30. A result of 4 runs a longer window sequence ending in state
/// 31. A result of 2 calls sub_803084C and selects state 1. Any other value (0, 1 or above 4)
/// selects no state.
/// </summary>
public static void sub_8033FE4(RecompContext ctx) {
uint target = ctx.R14 & ~1u;
Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
Recomp.HandleEvents(ctx);
}
uint _b5_sp = ctx.R13;
var _b5_t0 = _b5_sp - 12;
Memory.Write32(_b5_t0, ctx.R4);
Memory.Write32(_b5_t0 + 4, ctx.R5);
// R4 is at the lowest slot, then R5, then the link; the exit pops them in that same order.
Memory.Write32(_b5_t0 + 8, ctx.R14);
Scheduler.Cycles -= CPUTiming.SequentialSaving(_b5_t0, 3);
ctx.R13 = _b5_sp - 12;
uint t_0 = 1;
ctx.N = (int)t_0 < 0;
ctx.Z = t_0 == 0;
ctx.R0 = t_0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430701u;
Funcs.sub_8030768(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430700u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
uint t_1 = ctx.R0;
uint t_2 = 3;
uint r_3 = t_1 - t_2;
ctx.N = (int)r_3 < 0;
ctx.Z = r_3 == 0;
ctx.C = (t_1 >= t_2);
ctx.V = ((int)((t_1 ^ t_2) & (t_1 ^ r_3)) < 0);
if (ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430737u;
Funcs.sub_80307EC(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430736u)) return;
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
ctx.R1 = 33796924u;
ctx.R1 = Loads.Word(ctx.R1, 9568402u);
ctx.R2 = 134;
// 134 shifted left by 2 gives 536, the byte offset at which the result is stored.
ctx.R2 <<= 2;
uint t_19 = ctx.R1;
uint t_20 = ctx.R2;
uint r_21 = t_19 + t_20;
ctx.C = r_21 < t_19;
ctx.V = ((int)((t_19 ^ r_21) & (t_20 ^ r_21)) < 0);
ctx.R1 = r_21;
// Only the low byte of sub_80307EC's result in R0 is stored.
Memory.Write8(ctx.R1, (byte)ctx.R0);
uint t_22 = 30;
ctx.N = (int)t_22 < 0;
ctx.Z = t_22 == 0;
ctx.R0 = t_22;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430755u;
Funcs.SetFriendRescueMenuState(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430754u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
uint t_4 = ctx.R0;
uint t_5 = 3;
uint r_6 = t_4 - t_5;
ctx.Z = r_6 == 0;
ctx.C = (t_4 >= t_5);
// Unsigned greater-than needs C set and Z clear; values below 3 go to the else branch.
if (ctx.C && !ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
uint t_14 = ctx.R0;
uint t_15 = 4;
uint r_16 = t_14 - t_15;
ctx.N = (int)r_16 < 0;
ctx.Z = r_16 == 0;
ctx.C = (t_14 >= t_15);
ctx.V = ((int)((t_14 ^ t_15) & (t_14 ^ r_16)) < 0);
if (ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 1, 1);
// R4 keeps this address as the base for loads after the following calls, which works only while
// those callees leave R4 unchanged.
ctx.R4 = 33796924u;
ctx.R1 = Loads.Word(ctx.R4, 1615355976u);
uint t_23 = 29;
ctx.N = (int)t_23 < 0;
ctx.Z = t_23 == 0;
ctx.R0 = t_23;
// Writes 29 into the word at offset 4 of the pointer just loaded.
Memory.Write32(ctx.R1 + 4, ctx.R0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430773u;
Funcs.sub_80307EC(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430772u)) return;
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
ctx.R1 = Loads.Word(ctx.R4, 11337901u);
ctx.R5 = 134;
// R5 = 536 is kept for reuse after ShowWindows as the same byte offset.
ctx.R5 <<= 2;
ctx.R1 += ctx.R5;
Memory.Write8(ctx.R1, (byte)ctx.R0);
ctx.R0 = Loads.Word(ctx.R4, 8978569u);
ctx.R1 = 239;
// 239 shifted left by 2 gives 956, which is added to form RestoreSavedWindows's argument in R0.
ctx.R1 <<= 2;
uint t_24 = ctx.R0;
uint t_25 = ctx.R1;
uint r_26 = t_24 + t_25;
ctx.N = (int)r_26 < 0;
ctx.Z = r_26 == 0;
ctx.C = (r_26 < t_24);
ctx.V = ((int)((t_24 ^ r_26) & (t_25 ^ r_26)) < 0);
ctx.R0 = r_26;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430795u;
Funcs.RestoreSavedWindows(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430794u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430799u;
Funcs.ResetUnusedInputStruct(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430798u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
ctx.R0 = 0;
// ShowWindows receives R0 = 0, R1 = 1 and R2 = 1.
ctx.R1 = 1;
uint t_27 = 1;
ctx.N = (int)t_27 < 0;
ctx.Z = t_27 == 0;
ctx.R2 = t_27;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430809u;
Funcs.ShowWindows(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430808u)) return;
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
ctx.R0 = Loads.Word(ctx.R4, 2013296640u);
uint t_28 = ctx.R0;
uint t_29 = ctx.R5;
uint r_30 = t_28 + t_29;
ctx.C = r_30 < t_28;
ctx.V = ((int)((t_28 ^ r_30) & (t_29 ^ r_30)) < 0);
ctx.R0 = r_30;
// Reads the byte at the loaded pointer plus R5 (536) and passes it to sub_8030D40 with R1 = 0.
ctx.R0 = Memory.Read8(ctx.R0, 4160550908u);
uint t_31 = 0;
ctx.N = (int)t_31 < 0;
ctx.Z = t_31 == 0;
ctx.R1 = t_31;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430821u;
Funcs.sub_8030D40(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430820u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint t_32 = 31;
ctx.N = (int)t_32 < 0;
ctx.Z = t_32 == 0;
ctx.R0 = t_32;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430827u;
Funcs.SetFriendRescueMenuState(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430826u)) return;
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
uint t_7 = ctx.R0;
uint t_8 = 2;
uint r_9 = t_7 - t_8;
ctx.N = (int)r_9 < 0;
ctx.Z = r_9 == 0;
ctx.C = (t_7 >= t_8);
ctx.V = ((int)((t_7 ^ t_8) & (t_7 ^ r_9)) < 0);
if (ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430725u;
Funcs.sub_803084C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430724u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint t_11 = 1;
ctx.N = (int)t_11 < 0;
ctx.Z = t_11 == 0;
ctx.R0 = t_11;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134430731u;
Funcs.SetFriendRescueMenuState(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134430730u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
}
}
// Restores R4 and R5 on every path, then pops the link into R0 as the return target.
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
var _b5_t1 = ctx.R13;
ctx.R4 = Memory.Read32(_b5_t1, 1191200512u);
ctx.R5 = Memory.Read32(_b5_t1 + 4, 1191200512u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(_b5_t1, 2);
ctx.R13 = _b5_t1 + 8;
uint t_33 = ctx.R13;
uint addr_34 = t_33;
ctx.R0 = Memory.Read32(addr_34, 3007099708u);
ctx.R13 = t_33 + 4;
uint target_35 = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(target_35, (target_35 & 1u) != 0u);
// Same exit rule as the other two methods, with a 142-byte window for JumpError.
if ((target_35 & ~1u) != target) { if ((target_35 & ~1u) - 134430694u < 142u) throw Recomp.JumpError("sub_8033FE4", 134430830u, target_35); Recomp.IndirectJump(ctx, target_35); }
}
}
}
