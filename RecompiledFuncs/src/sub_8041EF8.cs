/*
 * Each routine runs a short guest-CPU subroutine against the register and flag fields of a
 * RecompContext. It adds instruction cycles to Scheduler.Cycles and calls Recomp.HandleEvents at
 * entry once the count reaches Scheduler.NextEvent. All but nullsub_90 push R14 onto the emulated
 * stack at R13, load fixed arguments, and call another routine with R14 set to a resume address.
 * Afterwards they check Recomp.IsUnwinding and pop the saved return address into R0. They then
 * either end the C# method, when that address matches the caller's R14, or pass it to
 * Recomp.IndirectJump. The seven Play... routines choose between two R1 values depending on
 * whether the incoming R1 is zero.
 */
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs {
public static partial class Funcs {
public static partial class Original {
/// <summary>
/// Calls sub_804151C with R1=15 and R2=1, then returns through the popped return address.
/// </summary>
public static void sub_8041EF8(RecompContext ctx) {
// The caller's return address with bit 0, the Thumb marker, cleared; the epilogue compares the
// popped address with it to choose between a plain C# return and an indirect jump.
uint __target_pc = ctx.R14 & 4294967294u;
Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
// Events are serviced only here at entry; cycles added later in the body wait for the next such
// check.
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
uint __sp_old = ctx.R13;
// Push of R14: the word goes just below the old stack pointer and R13 moves down by 4, so the pop
// at the end reads it back from the same address.
Memory.Write32(__sp_old - 4, ctx.R14);
ctx.R13 = __sp_old - 4;
ctx.R1 = 15;
uint __result_212 = 1;
// Flags are set as by a move of 1, so N and Z are both false when the callee starts.
ctx.N = ((int)(__result_212) < 0);
ctx.Z = __result_212 == 0;
ctx.R2 = 1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// The resume address has bit 0 set; the TryResumeAt below uses the same address with bit 0 clear,
// 0x08041F02.
ctx.R14 = 0x08041F03u;
Funcs.sub_804151C(ctx);
// If an unwind is in progress and cannot resume at this call site, the method returns at once,
// skipping the pop, so the pushed word stays on the emulated stack.
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041F02u)) return;
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
uint __pop_addr_213 = ctx.R13;
var t_213 = __pop_addr_213;
// The saved return address is popped into R0 rather than straight into PC, so on return R0 holds
// that address and not whatever sub_804151C left there.
ctx.R0 = Memory.Read32(t_213, 0u);
ctx.R13 = __pop_addr_213 + 4;
uint __target_213 = ctx.R0;
// The jump cost depends on the target and on whether its bit 0 marks a Thumb target.
Scheduler.Cycles += CPUTiming.JumpCycles(__target_213, (__target_213 & 1) != 0);
// A popped address equal to the caller's return address is a normal return, so the C# method
// simply ends; any other address is dispatched.
if ((__target_213 & ~1u) != __target_pc) {
// An address inside this routine's own body, from 0x08041EFA up to but not including 0x08041F06,
// raises a jump error tagged 0x08041F04 instead of being dispatched.
if ((__target_213 & ~1u) >= 0x08041EFAu && (__target_213 & ~1u) < 0x08041F06u) throw Recomp.JumpError("sub_8041EF8", 0x08041F04u, __target_213);
Recomp.IndirectJump(ctx, ctx.R0);
}
}
/// <summary>
/// Calls sub_8041550 with R1=21, R2=1 and R3=3, plus two more words, 2 and 0, passed on the
/// emulated stack.
/// </summary>
public static void sub_8041F08(RecompContext ctx) {
uint __target_pc = ctx.R14 & 4294967294u;
Scheduler.Cycles += CPUTiming.ROMFetch(5, 3, 3, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
uint __sp_old_2 = ctx.R13;
Memory.Write32(__sp_old_2 - 4, ctx.R14);
ctx.R13 = __sp_old_2 - 4;
// Eight more bytes below the saved R14 hold the stack arguments; the callee finds 2 at R13 and 0
// at R13+4.
ctx.R13 -= 8;
ctx.R1 = 2;
Memory.Write32(ctx.R13, ctx.R1);
ctx.R1 = 0;
Memory.Write32(ctx.R13 + 4, ctx.R1);
ctx.R1 = 21;
ctx.R2 = 1;
uint __result_214 = 3;
ctx.N = ((int)(__result_214) < 0);
// N and Z are set as by a move of 3, so both are false at the call.
ctx.Z = __result_214 == 0;
ctx.R3 = 3;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08041F1Fu;
Funcs.sub_8041550(ctx);
// The post-call address for the unwind check is the R14 value above with bit 0 cleared.
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041F1Eu)) return;
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
// The argument area is released before the pop so that R13 points back at the saved R14.
ctx.R13 += 8;
uint __pop_addr_215 = ctx.R13;
var t_215 = __pop_addr_215;
ctx.R0 = Memory.Read32(t_215, 0x47704770u);
ctx.R13 = __pop_addr_215 + 4;
uint __target_215 = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(__target_215, (__target_215 & 1) != 0);
if ((__target_215 & ~1u) != __target_pc) {
// Targets from 0x08041F0A up to but not including 0x08041F24 raise a jump error tagged 0x08041F22.
if ((__target_215 & ~1u) >= 0x08041F0Au && (__target_215 & ~1u) < 0x08041F24u) throw Recomp.JumpError("sub_8041F08", 0x08041F22u, __target_215);
Recomp.IndirectJump(ctx, ctx.R0);
}
}
/// <summary>
/// Charges one fetch, services due events, and returns to R14 without touching the stack or any
/// general register.
/// </summary>
public static void nullsub_90(RecompContext ctx) {
uint __target_pc = ctx.R14 & 4294967294u;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
uint __target_216 = ctx.R14;
Scheduler.Cycles += CPUTiming.JumpCycles(__target_216, (__target_216 & 1) != 0);
// With bit 0 cleared, the target equals __target_pc, so control goes back to the caller by ending
// the method.
if ((__target_216 & ~1u) != __target_pc) Recomp.IndirectJump(ctx, __target_216);
}
/// <summary>
/// Calls sub_804151C with R2=1 and an R1 chosen from the incoming R1: 404 when it is zero, 403
/// otherwise.
/// </summary>
public static void PlayOffensiveStatDownEffect(RecompContext ctx) {
uint __target_pc = ctx.R14 & 4294967294u;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
uint __sp_old_3 = ctx.R13;
Memory.Write32(__sp_old_3 - 4, ctx.R14);
ctx.R13 = __sp_old_3 - 4;
// Compare of R1 with 0: Z is set only when R1 is 0, C ends true because every unsigned value is at
// least 0, and V ends false because a minus 0 equals a.
uint __a_217 = ctx.R1;
uint __b_217 = 0;
uint __result_217 = __a_217 - __b_217;
ctx.Z = __result_217 == 0;
ctx.C = __a_217 >= __b_217;
ctx.V = (int)((__a_217 ^ __b_217) & (__a_217 ^ __result_217)) < 0;
if (ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
// 404 is built as 202 shifted left by one. C takes bit 31 of 202, which is clear, and the move of
// 1 below then sets N and Z, leaving both false.
ctx.R1 = 202;
uint __sv_218 = ctx.R1;
ctx.R1 = __sv_218 << 1;
ctx.C = (__sv_218 & 2147483648u) != 0;
uint __result_219 = 1;
ctx.N = ((int)(__result_219) < 0);
ctx.Z = __result_219 == 0;
ctx.R2 = 1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08041F39u;
Funcs.sub_804151C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041F38u)) return;
// This arm adds two more fetch charges after its call, which the other arm does not.
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// The non-zero arm charges its cycles before loading R1 and then loads 403 directly, with no
// shift.
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
ctx.R1 = 403;
uint __result_221 = 1;
ctx.N = ((int)(__result_221) < 0);
ctx.Z = __result_221 == 0;
ctx.R2 = 1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08041F43u;
Funcs.sub_804151C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041F42u)) return;
}
// Both arms rejoin here to pop the R14 pushed at entry.
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
uint __pop_addr_222 = ctx.R13;
var t_222 = __pop_addr_222;
ctx.R0 = Memory.Read32(t_222, 0u);
ctx.R13 = __pop_addr_222 + 4;
uint __target_222 = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(__target_222, (__target_222 & 1) != 0);
if ((__target_222 & ~1u) != __target_pc) {
// Targets from 0x08041F2A up to but not including 0x08041F4C raise a jump error tagged 0x08041F44.
if ((__target_222 & ~1u) >= 0x08041F2Au && (__target_222 & ~1u) < 0x08041F4Cu) throw Recomp.JumpError("PlayOffensiveStatDownEffect", 0x08041F44u, __target_222);
Recomp.IndirectJump(ctx, ctx.R0);
}
}
/// <summary>
/// Same shape as PlayOffensiveStatDownEffect: R1 becomes 399 when the incoming R1 is zero and 401
/// otherwise, with R2=1, before calling sub_804151C.
/// </summary>
public static void PlayDefensiveStatDownEffect(RecompContext ctx) {
uint __target_pc = ctx.R14 & 4294967294u;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
uint __sp_old_4 = ctx.R13;
Memory.Write32(__sp_old_4 - 4, ctx.R14);
ctx.R13 = __sp_old_4 - 4;
uint __a_223 = ctx.R1;
uint __b_223 = 0;
uint __result_223 = __a_223 - __b_223;
ctx.Z = __result_223 == 0;
ctx.C = __a_223 >= __b_223;
ctx.V = (int)((__a_223 ^ __b_223) & (__a_223 ^ __result_223)) < 0;
// Z here comes only from the compare with 0, so this arm runs exactly when the incoming R1 was 0.
if (ctx.Z) {
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
ctx.R1 = 399;
uint __result_224 = 1;
ctx.N = ((int)(__result_224) < 0);
ctx.Z = __result_224 == 0;
ctx.R2 = 1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08041F5Bu;
Funcs.sub_804151C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041F5Au)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
ctx.R1 = 401;
uint __result_226 = 1;
ctx.N = ((int)(__result_226) < 0);
ctx.Z = __result_226 == 0;
ctx.R2 = 1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08041F69u;
Funcs.sub_804151C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041F68u)) return;
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
uint __pop_addr_227 = ctx.R13;
var t_227 = __pop_addr_227;
ctx.R0 = Memory.Read32(t_227, 0x01910191u);
ctx.R13 = __pop_addr_227 + 4;
uint __target_227 = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(__target_227, (__target_227 & 1) != 0);
if ((__target_227 & ~1u) != __target_pc) {
// Targets from 0x08041F4E up to but not including 0x08041F70 raise a jump error tagged 0x08041F6A.
if ((__target_227 & ~1u) >= 0x08041F4Eu && (__target_227 & ~1u) < 0x08041F70u) throw Recomp.JumpError("PlayDefensiveStatDownEffect", 0x08041F6Au, __target_227);
Recomp.IndirectJump(ctx, ctx.R0);
}
}
/// <summary>
/// Calls sub_804151C with R2=1 and R1 set to 425 when the incoming R1 is zero, or to 402 otherwise.
/// </summary>
public static void PlayOffensiveStatUpEffect(RecompContext ctx) {
uint __target_pc = ctx.R14 & 4294967294u;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
uint __sp_old_5 = ctx.R13;
Memory.Write32(__sp_old_5 - 4, ctx.R14);
ctx.R13 = __sp_old_5 - 4;
uint __a_228 = ctx.R1;
uint __b_228 = 0;
uint __result_228 = __a_228 - __b_228;
ctx.Z = __result_228 == 0;
ctx.C = __a_228 >= __b_228;
ctx.V = (int)((__a_228 ^ __b_228) & (__a_228 ^ __result_228)) < 0;
if (ctx.Z) {
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
ctx.R1 = 425;
uint __result_229 = 1;
ctx.N = ((int)(__result_229) < 0);
ctx.Z = __result_229 == 0;
ctx.R2 = 1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08041F7Fu;
Funcs.sub_804151C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041F7Eu)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
// 201 shifted left by one gives 402; bit 31 of 201 is clear, so C ends false.
ctx.R1 = 201;
uint __sv_231 = ctx.R1;
ctx.R1 = __sv_231 << 1;
ctx.C = (__sv_231 & 2147483648u) != 0;
uint __result_232 = 1;
ctx.N = ((int)(__result_232) < 0);
ctx.Z = __result_232 == 0;
ctx.R2 = 1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08041F8Fu;
Funcs.sub_804151C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041F8Eu)) return;
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
uint __pop_addr_233 = ctx.R13;
var t_233 = __pop_addr_233;
ctx.R0 = Memory.Read32(t_233, 0u);
ctx.R13 = __pop_addr_233 + 4;
uint __target_233 = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(__target_233, (__target_233 & 1) != 0);
if ((__target_233 & ~1u) != __target_pc) {
// Targets from 0x08041F72 up to but not including 0x08041F92 raise a jump error tagged 0x08041F90.
if ((__target_233 & ~1u) >= 0x08041F72u && (__target_233 & ~1u) < 0x08041F92u) throw Recomp.JumpError("PlayOffensiveStatUpEffect", 0x08041F90u, __target_233);
Recomp.IndirectJump(ctx, ctx.R0);
}
}
/// <summary>
/// Calls sub_804151C with R2=1 and R1 set to 398 (199 shifted left by one) when the incoming R1 is
/// zero, or to 400 (200 shifted left by one) otherwise.
/// </summary>
public static void PlayDefensiveStatUpEffect(RecompContext ctx) {
uint __target_pc = ctx.R14 & 4294967294u;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
uint __sp_old_6 = ctx.R13;
Memory.Write32(__sp_old_6 - 4, ctx.R14);
ctx.R13 = __sp_old_6 - 4;
uint __a_234 = ctx.R1;
uint __b_234 = 0;
uint __result_234 = __a_234 - __b_234;
ctx.Z = __result_234 == 0;
// This compare updates only Z and V and leaves C as it was; Z alone decides the branch.
ctx.V = (int)((__a_234 ^ __b_234) & (__a_234 ^ __result_234)) < 0;
if (ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
ctx.R1 = 199;
uint __sv_235 = ctx.R1;
ctx.R1 = __sv_235 << 1;
ctx.C = (__sv_235 & 2147483648u) != 0;
uint __result_236 = 1;
ctx.N = ((int)(__result_236) < 0);
ctx.Z = __result_236 == 0;
ctx.R2 = 1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08041FA5u;
Funcs.sub_804151C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041FA4u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
ctx.R1 = 200;
uint __sv_238 = ctx.R1;
ctx.R1 = __sv_238 << 1;
ctx.C = (__sv_238 & 2147483648u) != 0;
uint __result_239 = 1;
ctx.N = ((int)(__result_239) < 0);
ctx.Z = __result_239 == 0;
ctx.R2 = 1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08041FB1u;
Funcs.sub_804151C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041FB0u)) return;
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
uint __pop_addr_240 = ctx.R13;
var t_240 = __pop_addr_240;
ctx.R0 = Memory.Read32(t_240, 0xB500B500u);
ctx.R13 = __pop_addr_240 + 4;
uint __target_240 = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(__target_240, (__target_240 & 1) != 0);
if ((__target_240 & ~1u) != __target_pc) {
// Targets from 0x08041F96 up to but not including 0x08041FB4 raise a jump error tagged 0x08041FB2.
if ((__target_240 & ~1u) >= 0x08041F96u && (__target_240 & ~1u) < 0x08041FB4u) throw Recomp.JumpError("PlayDefensiveStatUpEffect", 0x08041FB2u, __target_240);
Recomp.IndirectJump(ctx, ctx.R0);
}
}
/// <summary>
/// Passes the same R1 values as PlayOffensiveStatUpEffect, 425 for a zero R1 and 402 otherwise,
/// with R2=1, to sub_804151C.
/// </summary>
public static void PlayOffensiveStatMultiplierUpEffect(RecompContext ctx) {
uint __target_pc = ctx.R14 & 4294967294u;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
uint __sp_old_7 = ctx.R13;
Memory.Write32(__sp_old_7 - 4, ctx.R14);
ctx.R13 = __sp_old_7 - 4;
uint __a_241 = ctx.R1;
uint __b_241 = 0;
uint __result_241 = __a_241 - __b_241;
ctx.Z = __result_241 == 0;
ctx.C = __a_241 >= __b_241;
ctx.V = (int)((__a_241 ^ __b_241) & (__a_241 ^ __result_241)) < 0;
if (ctx.Z) {
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
ctx.R1 = 425;
uint __result_242 = 1;
ctx.N = ((int)(__result_242) < 0);
ctx.Z = __result_242 == 0;
ctx.R2 = 1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08041FC3u;
Funcs.sub_804151C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041FC2u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
ctx.R1 = 201;
uint __sv_244 = ctx.R1;
ctx.R1 = __sv_244 << 1;
ctx.C = (__sv_244 & 2147483648u) != 0;
uint __result_245 = 1;
ctx.N = ((int)(__result_245) < 0);
ctx.Z = __result_245 == 0;
ctx.R2 = 1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08041FD3u;
Funcs.sub_804151C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041FD2u)) return;
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
uint __pop_addr_246 = ctx.R13;
var t_246 = __pop_addr_246;
ctx.R0 = Memory.Read32(t_246, 0u);
ctx.R13 = __pop_addr_246 + 4;
uint __target_246 = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(__target_246, (__target_246 & 1) != 0);
if ((__target_246 & ~1u) != __target_pc) {
// Targets from 0x08041FB6 up to but not including 0x08041FD6 raise a jump error tagged 0x08041FD4.
if ((__target_246 & ~1u) >= 0x08041FB6u && (__target_246 & ~1u) < 0x08041FD6u) throw Recomp.JumpError("PlayOffensiveStatMultiplierUpEffect", 0x08041FD4u, __target_246);
Recomp.IndirectJump(ctx, ctx.R0);
}
}
/// <summary>
/// Passes the same R1 values as PlayOffensiveStatDownEffect, 404 for a zero R1 and 403 otherwise,
/// with R2=1, to sub_804151C.
/// </summary>
public static void PlayOffensiveStatMultiplierDownEffect(RecompContext ctx) {
uint __target_pc = ctx.R14 & 4294967294u;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
uint __sp_old_8 = ctx.R13;
Memory.Write32(__sp_old_8 - 4, ctx.R14);
ctx.R13 = __sp_old_8 - 4;
uint __a_247 = ctx.R1;
uint __b_247 = 0;
uint __result_247 = __a_247 - __b_247;
ctx.Z = __result_247 == 0;
ctx.C = __a_247 >= __b_247;
ctx.V = (int)((__a_247 ^ __b_247) & (__a_247 ^ __result_247)) < 0;
if (ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
ctx.R1 = 202;
uint __sv_248 = ctx.R1;
ctx.R1 = __sv_248 << 1;
ctx.C = (__sv_248 & 2147483648u) != 0;
uint __result_249 = 1;
ctx.N = ((int)(__result_249) < 0);
ctx.Z = __result_249 == 0;
ctx.R2 = 1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08041FE9u;
Funcs.sub_804151C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041FE8u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
ctx.R1 = 403;
uint __result_251 = 1;
ctx.N = ((int)(__result_251) < 0);
ctx.Z = __result_251 == 0;
ctx.R2 = 1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08041FF3u;
Funcs.sub_804151C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041FF2u)) return;
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
uint __pop_addr_252 = ctx.R13;
var t_252 = __pop_addr_252;
ctx.R0 = Memory.Read32(t_252, 0u);
ctx.R13 = __pop_addr_252 + 4;
uint __target_252 = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(__target_252, (__target_252 & 1) != 0);
if ((__target_252 & ~1u) != __target_pc) {
// Targets from 0x08041FDA up to but not including 0x08041FFC raise a jump error tagged 0x08041FF4.
if ((__target_252 & ~1u) >= 0x08041FDAu && (__target_252 & ~1u) < 0x08041FFCu) throw Recomp.JumpError("PlayOffensiveStatMultiplierDownEffect", 0x08041FF4u, __target_252);
Recomp.IndirectJump(ctx, ctx.R0);
}
}
/// <summary>
/// Passes the same R1 values as PlayDefensiveStatUpEffect, 398 for a zero R1 and 400 otherwise,
/// with R2=1. As there, the compare leaves C unchanged.
/// </summary>
public static void PlayDefensiveStatMultiplierUpEffect(RecompContext ctx) {
uint __target_pc = ctx.R14 & 4294967294u;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
uint __sp_old_9 = ctx.R13;
Memory.Write32(__sp_old_9 - 4, ctx.R14);
ctx.R13 = __sp_old_9 - 4;
uint __a_253 = ctx.R1;
uint __b_253 = 0;
uint __result_253 = __a_253 - __b_253;
ctx.Z = __result_253 == 0;
ctx.V = (int)((__a_253 ^ __b_253) & (__a_253 ^ __result_253)) < 0;
if (ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
ctx.R1 = 199;
uint __sv_254 = ctx.R1;
ctx.R1 = __sv_254 << 1;
ctx.C = (__sv_254 & 2147483648u) != 0;
uint __result_255 = 1;
ctx.N = ((int)(__result_255) < 0);
ctx.Z = __result_255 == 0;
ctx.R2 = 1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x0804200Du;
Funcs.sub_804151C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804200Cu)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
ctx.R1 = 200;
uint __sv_257 = ctx.R1;
ctx.R1 = __sv_257 << 1;
ctx.C = (__sv_257 & 2147483648u) != 0;
uint __result_258 = 1;
ctx.N = ((int)(__result_258) < 0);
ctx.Z = __result_258 == 0;
ctx.R2 = 1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08042019u;
Funcs.sub_804151C(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08042018u)) return;
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
uint __pop_addr_259 = ctx.R13;
var t_259 = __pop_addr_259;
ctx.R0 = Memory.Read32(t_259, 0xB500B500u);
ctx.R13 = __pop_addr_259 + 4;
uint __target_259 = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(__target_259, (__target_259 & 1) != 0);
if ((__target_259 & ~1u) != __target_pc) {
// Targets from 0x08041FFE up to but not including 0x0804201C raise a jump error tagged 0x0804201A.
if ((__target_259 & ~1u) >= 0x08041FFEu && (__target_259 & ~1u) < 0x0804201Cu) throw Recomp.JumpError("PlayDefensiveStatMultiplierUpEffect", 0x0804201Au, __target_259);
Recomp.IndirectJump(ctx, ctx.R0);
}
}
}
}
}
