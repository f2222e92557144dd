/*
 * Carries out four ARM Thumb routines on a shared RecompContext. Each routine takes its arguments
 * in R0–R3, uses R13 as the stack pointer and R14 as the return link, adds fetch and access timing
 * to Cycles, and calls HandleEvents once Cycles reaches NextEvent. sub_80A7524 and sub_80A7664
 * both call sub_80A7094 and then sub_80A7310. sub_80A7524 makes the second call only when the
 * first result's low byte is nonzero, and it also branches on fields at offsets 80, 92 and 96 of
 * its first argument. sub_80A75CC fills an 8-byte stack record from a table entry for sub_80A67CC,
 * and sub_80A7658 wraps sub_80A68A0. Each routine pushes R14 and the high registers it changes,
 * restores them on exit, and pops its return address into R0 before jumping there.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;
using System.Runtime.CompilerServices;
#pragma warning disable CS0626

namespace RecompiledFuncs;

public static partial class Funcs
{
public static partial class Original
{
public static void sub_80A7524(RecompContext ctx)
{
// lr keeps the caller's return address with the Thumb bit cleared, so the epilogue can tell a
// plain return from a jump elsewhere.
uint lr = ctx.R14 & ~1U;
Cycles += ROMFetch(9, 2, 2, 0, 0);
if (Cycles >= NextEvent) HandleEvents(ctx);
uint r13 = ctx.R13;
// Pushes R4–R7 and R14 as one 20-byte block; Cycles is reduced by SequentialSaving because the
// five stores are consecutive.
uint r13__4 = r13 - 20;
Write32(r13__4, ctx.R4);
Write32(r13__4 + 4, ctx.R5);
Write32(r13__4 + 8, ctx.R6);
Write32(r13__4 + 12, ctx.R7);
Write32(r13__4 + 16, ctx.R14);
Cycles -= SequentialSaving(r13__4, 5);
ctx.R13 = r13 - 20;
// Thumb PUSH cannot take R8, so it goes through the already saved R7; then 24 bytes of locals are
// reserved, for a 48-byte frame.
ctx.R7 = ctx.R8;
uint r13__8 = ctx.R13;
Write32(r13__8 - 4, ctx.R7);
ctx.R13 = r13__8 - 4;
ctx.R13 = ctx.R13 - 24;
// Arguments survive the calls in callee-saved registers: R5 holds the incoming R0, R6 the incoming
// R2 and R7 the incoming R3.
ctx.R5 = ctx.R0;
ctx.R6 = ctx.R2;
uint tmp1 = ctx.R3;
uint tmp2 = 0U;
uint tmp3 = tmp1 + tmp2;
// Adding zero leaves the value unchanged, so V always ends false; the same add-zero pattern below
// only copies a register.
ctx.V = (int)((tmp1 ^ tmp3) & (tmp2 ^ tmp3)) < 0;
ctx.R7 = tmp3;
// Sign-extends the low halfword of R1. For example, 0x0001FFFF becomes 0xFFFF0000 after the left
// shift and 0xFFFFFFFF (-1) after the arithmetic shift; the result is kept in R8 for
// AddShadowSprite.
ctx.R1 = ctx.R1 << 16;
uint tmp4 = (uint)((int)ctx.R1 >> 16);
ctx.N = ((int)tmp4) < 0;
ctx.Z = tmp4 == 0;
ctx.C = (ctx.R1 & 0x8000) != 0;
ctx.R1 = tmp4;
ctx.R8 = ctx.R1;
// sub_80A7094 gets the incoming R0, R2 and R3 unchanged, and in R1 the start of the 24-byte local
// area; the words read later at SP and SP+4 come from this area.
ctx.R1 = ctx.R13;
Cycles += ROMFetch(1, 1, 0, 0, 0);
// R14 carries the return point with its low bit set, and TryResumeAt gets the same value minus
// one. If unwinding is in progress and resuming here fails, the routine returns at once and skips
// everything after, including its epilogue.
ctx.R14 = 134903103U;
Funcs.sub_80A7094(ctx);
if (IsUnwinding && !TryResumeAt(134903102U)) return;
Cycles += ROMFetch(3, 0, 0, 0, 0);
// Only the low byte of the result is tested, because the shift left by 24 drops the rest; a result
// of 0x100 counts as zero and goes straight to the epilogue.
ctx.R0 = ctx.R0 << 24;
uint tmp5 = ctx.R0;
uint tmp6 = 0U;
uint tmp7 = tmp5 - tmp6;
ctx.N = ((int)tmp7) < 0;
ctx.Z = tmp7 == 0;
ctx.C = tmp5 >= tmp6;
ctx.V = (int)((tmp5 ^ tmp6) & (tmp5 ^ tmp7)) < 0;
uint tmp8, tmp9, tmp10, tmp11, tmp12, tmp13, tmp14, tmp15, tmp16, tmp17, tmp18, tmp19, tmp20, tmp21, tmp22, tmp23, tmp24, tmp25, tmp26, tmp27, tmp28, tmp29, tmp30, tmp31, tmp32;
if (ctx.Z)
{
Cycles += ROMFetch(1, 1, 0, 0, 0);
}
else
{
Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
// A word of -1 at R5+92 (R0 = 0 - 1) skips both sub_80A7310 calls in this block and goes to L0.
ctx.R1 = Word(ctx.R5 + 92, 1111507520U);
ctx.R0 = 1U;
ctx.R0 = 0U - ctx.R0;
tmp8 = ctx.R1;
tmp9 = ctx.R0;
tmp10 = tmp8 - tmp9;
ctx.Z = tmp10 == 0;
if (ctx.Z)
{
Cycles += ROMFetch(1, 1, 0, 0, 0);
}
else
{
Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
// The word at R5+96 is compared with 3 as a signed value. Values above 3 and negative values take
// the call at the end of this block with R2 = 0, while 0 to 3 take the record path below.
ctx.R2 = Word(ctx.R5 + 96, 3692420117U);
tmp11 = ctx.R2;
tmp12 = 3U;
tmp13 = tmp11 - tmp12;
ctx.N = ((int)tmp13) < 0;
ctx.Z = tmp13 == 0;
ctx.V = (int)((tmp11 ^ tmp12) & (tmp11 ^ tmp13)) < 0;
if (!ctx.Z && ctx.N == ctx.V)
{
Cycles += ROMFetch(1, 1, 0, 0, 0);
}
else
{
Cycles += ROMFetch(2, 0, 0, 0, 0);
tmp14 = ctx.R2;
tmp15 = 0U;
tmp16 = tmp14 - tmp15;
ctx.N = ((int)tmp16) < 0;
ctx.V = (int)((tmp14 ^ tmp15) & (tmp14 ^ tmp16)) < 0;
if (ctx.N != ctx.V)
{
Cycles += ROMFetch(1, 1, 0, 0, 0);
}
else
{
Cycles += ROMFetch(7, 0, 0, 0, 0);
// For 0–3, the value cut to its low byte goes in R2, R0 points at SP+8, and R1 holds R5 for
// sub_800569C.
ctx.R4 = ctx.R13 + 8;
ctx.R2 = ctx.R2 << 24;
ctx.R2 = ctx.R2 >> 24;
ctx.R0 = ctx.R4;
tmp17 = ctx.R5;
tmp18 = 0U;
tmp19 = tmp17 + tmp18;
ctx.N = ((int)tmp19) < 0;
ctx.Z = tmp19 == 0;
ctx.C = tmp19 < tmp17;
ctx.V = (int)((tmp17 ^ tmp19) & (tmp18 ^ tmp19)) < 0;
ctx.R1 = tmp19;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134903143U;
Funcs.sub_800569C(ctx);
if (IsUnwinding && !TryResumeAt(134903142U)) return;
// The two signed halfwords at SP+8 and SP+10 are widened into words at SP+12 and SP+16, and R2
// points at that pair for sub_80A7310. For example, halfword 0xFFF0 becomes word 0xFFFFFFF0 (-16).
Cycles += 2 + ROMFetch(5, 1, 3, 1, 2);
ctx.R1 = 0U;
ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 553787650U);
Write32(ctx.R13 + 12, ctx.R0);
ctx.R1 = 2U;
ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 1615880272U);
ctx.R2 = ctx.R13 + 12;
Write32(ctx.R2 + 4, ctx.R0);
ctx.R0 = ctx.R5;
ctx.R1 = ctx.R6;
tmp20 = ctx.R7;
tmp21 = 0U;
tmp22 = tmp20 + tmp21;
ctx.N = ((int)tmp22) < 0;
ctx.Z = tmp22 == 0;
ctx.C = tmp22 < tmp20;
ctx.V = (int)((tmp20 ^ tmp22) & (tmp21 ^ tmp22)) < 0;
ctx.R3 = tmp22;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134903167U;
Funcs.sub_80A7310(ctx);
if (IsUnwinding && !TryResumeAt(134903166U)) return;
Cycles += ROMFetch(1, 0, 0, 0, 0);
Cycles += ROMFetch(1, 1, 0, 0, 0);
// Skips the R2 = 0 call, so on this path sub_80A7310 runs once with the pair and again with R2 = 0
// after L0.
goto L0;
}
}
// Reached when the R5+96 value is above 3 or negative.
Cycles += ROMFetch(6, 0, 0, 0, 0);
ctx.R0 = ctx.R5;
ctx.R1 = ctx.R6;
ctx.R2 = 0U;
tmp23 = ctx.R7;
tmp24 = 0U;
tmp25 = tmp23 + tmp24;
ctx.N = ((int)tmp25) < 0;
ctx.Z = tmp25 == 0;
ctx.C = tmp25 < tmp23;
ctx.V = (int)((tmp23 ^ tmp25) & (tmp24 ^ tmp25)) < 0;
ctx.R3 = tmp25;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134903181U;
Funcs.sub_80A7310(ctx);
if (IsUnwinding && !TryResumeAt(134903180U)) return;
}
L0:
Cycles += 1 + ROMFetch(6, 0, 1, 0, 1);
ctx.R0 = ctx.R5;
ctx.R0 = ctx.R0 + 80;
// Tests bit 8 (128 << 1 = 0x100) of the halfword at R5+80; when it is clear, AddShadowSprite is
// skipped.
ctx.R1 = Halfword(ctx.R0, 4194368U);
ctx.R0 = 128U;
ctx.R0 = ctx.R0 << 1;
ctx.R0 = ctx.R0 & ctx.R1;
tmp26 = ctx.R0;
ctx.Z = tmp26 == 0;
if (ctx.Z)
{
Cycles += ROMFetch(1, 1, 0, 0, 0);
}
else
{
Cycles += 2 + ROMFetch(6, 1, 3, 0, 2);
// Packs the low halfwords of the words at SP and SP+4 into one word at SP+20, so 0x00010005 and
// 0x00000007 give 0x00070005. AddShadowSprite receives the sign-extended R8 value, a pointer to
// that word, and R5.
ctx.R0 = Word(ctx.R13, 2567018753U);
ctx.R0 = ctx.R0 << 16;
ctx.R1 = Word(ctx.R13 + 4, 201329664U);
ctx.R1 = ctx.R1 << 16;
ctx.R0 = ctx.R0 >> 16;
ctx.R0 = ctx.R0 | ctx.R1;
Write32(ctx.R13 + 20, ctx.R0);
ctx.R1 = ctx.R13 + 20;
ctx.R0 = ctx.R8;
tmp27 = ctx.R5;
tmp28 = 0U;
tmp29 = tmp27 + tmp28;
ctx.N = ((int)tmp29) < 0;
ctx.Z = tmp29 == 0;
ctx.C = tmp29 < tmp27;
ctx.V = (int)((tmp27 ^ tmp29) & (tmp28 ^ tmp29)) < 0;
ctx.R2 = tmp29;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134903221U;
Funcs.AddShadowSprite(ctx);
if (IsUnwinding && !TryResumeAt(134903220U)) return;
}
// Every path that reaches L0 ends with this sub_80A7310 call with R2 = 0.
Cycles += ROMFetch(6, 0, 0, 0, 0);
ctx.R0 = ctx.R5;
ctx.R1 = ctx.R6;
ctx.R2 = 0U;
tmp30 = ctx.R7;
tmp31 = 0U;
tmp32 = tmp30 + tmp31;
ctx.N = ((int)tmp32) < 0;
ctx.Z = tmp32 == 0;
ctx.C = tmp32 < tmp30;
ctx.V = (int)((tmp30 ^ tmp32) & (tmp31 ^ tmp32)) < 0;
ctx.R3 = tmp32;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134903233U;
Funcs.sub_80A7310(ctx);
if (IsUnwinding && !TryResumeAt(134903232U)) return;
}
// Frees the 24 local bytes, restores R8 through R3, then R4–R7, and then pops the saved return
// address into R0.
Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
ctx.R13 = ctx.R13 + 24;
uint tmp33 = ctx.R13;
uint tmp34 = tmp33;
ctx.R3 = Read32(tmp34, 3169893616U);
ctx.R13 = tmp33 + 4;
ctx.R8 = ctx.R3;
uint tmp35 = ctx.R13;
uint tmp36 = tmp35;
ctx.R4 = Read32(tmp36, 1191200512U);
ctx.R5 = Read32(tmp36 + 4, 1191200512U);
ctx.R6 = Read32(tmp36 + 8, 1191200512U);
ctx.R7 = Read32(tmp36 + 12, 1191200512U);
Cycles -= SequentialSaving(tmp36, 4);
ctx.R13 = tmp35 + 16;
uint tmp37 = ctx.R13;
uint tmp38 = tmp37;
ctx.R0 = Read32(tmp38, 3044062576U);
ctx.R13 = tmp37 + 4;
uint tmp39 = ctx.R0;
Cycles += JumpCycles(tmp39, (tmp39 & 1) != 0);
// A return address equal to lr is a plain return. An address inside the fixed 166-byte window
// starting at 134903078 throws a JumpError, and any other address goes to IndirectJump.
if ((tmp39 & ~1U) != lr)
{
if ((tmp39 & ~1U) - 134903078U < 166U) throw JumpError("sub_80A7524", 134903242U, tmp39);
IndirectJump(ctx, tmp39);
}
}
/// <summary>
/// Passes a stack record built from a table entry to sub_80A67CC, then stores the OpenFile result,
/// or 0, at R0+84.
/// </summary>
public static void sub_80A75CC(RecompContext ctx)
{
uint lr = ctx.R14 & ~1U;
Cycles += 7 + ROMFetch(13, 6, 7, 3, 4);
if (Cycles >= NextEvent) HandleEvents(ctx);
uint r13 = ctx.R13;
uint r13__4 = r13 - 16;
Write32(r13__4, ctx.R4);
Write32(r13__4 + 4, ctx.R5);
Write32(r13__4 + 8, ctx.R6);
Write32(r13__4 + 12, ctx.R14);
Cycles -= SequentialSaving(r13__4, 4);
ctx.R13 = r13 - 16;
ctx.R13 = ctx.R13 - 8;
ctx.R4 = ctx.R0;
ctx.R6 = ctx.R3;
// Sign-extends R2's low halfword and multiplies it by 8 (shift left 16, arithmetic shift right
// 13), so table entries are 8 bytes from base 135363300. R2 = 3 selects 135363324, and R2 = 0xFFFF
// selects 135363292.
ctx.R2 = ctx.R2 << 16;
ctx.R2 = (uint)((int)ctx.R2 >> 13);
ctx.R0 = 135363300U;
ctx.R2 = ctx.R2 + ctx.R0;
ctx.R5 = 0U;
ctx.R0 = 0U;
// The record's first word gets the entry's signed byte at offset 0 in its low halfword (byte 0xFE
// gives 0xFFFE) and the entry's halfword at offset 2 in its high halfword; the old contents at SP
// are masked away.
ctx.R0 = (uint)(sbyte)Read8(ctx.R2 + ctx.R0, 201329664U);
ctx.R0 = ctx.R0 << 16;
ctx.R0 = ctx.R0 >> 16;
ctx.R3 = 4294901760U;
ctx.R1 = Word(ctx.R13, 1124156161U);
ctx.R1 = ctx.R1 & ctx.R3;
ctx.R1 = ctx.R1 | ctx.R0;
Write32(ctx.R13, ctx.R1);
ctx.R3 = Halfword(ctx.R2 + 2, 1208633354U);
ctx.R3 = ctx.R3 << 16;
ctx.R0 = 65535U;
ctx.R0 = ctx.R0 & ctx.R1;
ctx.R0 = ctx.R0 | ctx.R3;
Write32(ctx.R13, ctx.R0);
// A zero word at entry+4 leaves R5 at 0, which becomes both the record's second word and the value
// stored at R4+84.
ctx.R0 = Word(ctx.R2 + 4, 3490893842U);
uint tmp1 = ctx.R0;
uint tmp2 = 0U;
uint tmp3 = tmp1 - tmp2;
ctx.N = ((int)tmp3) < 0;
ctx.Z = tmp3 == 0;
ctx.C = tmp1 >= tmp2;
ctx.V = (int)((tmp1 ^ tmp2) & (tmp1 ^ tmp3)) < 0;
uint tmp4, tmp5, tmp6, tmp7;
if (ctx.Z)
{
Cycles += ROMFetch(1, 1, 0, 0, 0);
}
else
{
Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
// Otherwise OpenFile gets the word in R0 and 166068224 in R1. Its result stays in R5 and is passed
// on in R0 to GetFileDataPtr with R1 = 0, and the word at result+4 becomes the record's second
// word.
ctx.R1 = 166068224U;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134903305U;
Funcs.OpenFile(ctx);
if (IsUnwinding && !TryResumeAt(134903304U)) return;
Cycles += ROMFetch(4, 0, 0, 0, 0);
tmp4 = ctx.R0;
tmp5 = 0U;
tmp6 = tmp4 + tmp5;
ctx.C = tmp6 < tmp4;
ctx.V = (int)((tmp4 ^ tmp6) & (tmp5 ^ tmp6)) < 0;
ctx.R5 = tmp6;
tmp7 = 0U;
ctx.N = ((int)tmp7) < 0;
ctx.Z = tmp7 == 0;
ctx.R1 = tmp7;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134903313U;
Funcs.GetFileDataPtr(ctx);
if (IsUnwinding && !TryResumeAt(134903312U)) return;
Cycles += 1 + ROMFetch(0, 0, 1, 1, 1);
ctx.R0 = Word(ctx.R5 + 4, 3758743561U);
Write32(ctx.R13 + 4, ctx.R0);
Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L0;
}
Cycles += ROMFetch(0, 1, 0, 0, 0);
Write32(ctx.R13 + 4, ctx.R5);
L0:
Cycles += ROMFetch(5, 0, 0, 0, 0);
// sub_80A67CC gets the incoming R0, a pointer to the record at SP, and the incoming R3.
ctx.R0 = ctx.R4;
ctx.R1 = ctx.R13;
uint tmp8 = ctx.R6;
uint tmp9 = 0U;
uint tmp10 = tmp8 + tmp9;
ctx.N = ((int)tmp10) < 0;
ctx.Z = tmp10 == 0;
ctx.C = tmp10 < tmp8;
ctx.V = (int)((tmp8 ^ tmp10) & (tmp9 ^ tmp10)) < 0;
ctx.R2 = tmp10;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134903349U;
Funcs.sub_80A67CC(ctx);
if (IsUnwinding && !TryResumeAt(134903348U)) return;
Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
Write32(ctx.R4 + 84, ctx.R5);
ctx.R0 = ctx.R4;
ctx.R0 = ctx.R0 + 82;
ctx.R1 = 0U;
// Only a zero or positive signed halfword at R4+82 leads to sub_80A6EFC, called with R4, 2048 (128
// << 4) and 0.
ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 3674594053U);
uint tmp11 = ctx.R0;
uint tmp12 = 0U;
uint tmp13 = tmp11 - tmp12;
ctx.N = ((int)tmp13) < 0;
ctx.Z = tmp13 == 0;
ctx.C = tmp11 >= tmp12;
ctx.V = (int)((tmp11 ^ tmp12) & (tmp11 ^ tmp13)) < 0;
uint tmp14, tmp15, tmp16, tmp17;
if (ctx.N != ctx.V)
{
Cycles += ROMFetch(1, 1, 0, 0, 0);
}
else
{
Cycles += ROMFetch(6, 0, 0, 0, 0);
ctx.R1 = 128U;
ctx.R1 = ctx.R1 << 4;
tmp14 = ctx.R4;
tmp15 = 0U;
tmp16 = tmp14 + tmp15;
ctx.C = tmp16 < tmp14;
ctx.V = (int)((tmp14 ^ tmp16) & (tmp15 ^ tmp16)) < 0;
ctx.R0 = tmp16;
tmp17 = 0U;
ctx.N = ((int)tmp17) < 0;
ctx.Z = tmp17 == 0;
ctx.R2 = tmp17;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134903375U;
Funcs.sub_80A6EFC(ctx);
if (IsUnwinding && !TryResumeAt(134903374U)) return;
}
Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
// Frees the record, restores R4–R6 and pops the return address; the return check works like
// sub_80A7524's but uses its own window.
ctx.R13 = ctx.R13 + 8;
uint tmp18 = ctx.R13;
uint tmp19 = tmp18;
ctx.R4 = Read32(tmp19, 1191200512U);
ctx.R5 = Read32(tmp19 + 4, 1191200512U);
ctx.R6 = Read32(tmp19 + 8, 1191200512U);
Cycles -= SequentialSaving(tmp19, 3);
ctx.R13 = tmp18 + 12;
uint tmp20 = ctx.R13;
uint tmp21 = tmp20;
ctx.R0 = Read32(tmp21, 0U);
ctx.R13 = tmp20 + 4;
uint tmp22 = ctx.R0;
Cycles += JumpCycles(tmp22, (tmp22 & 1) != 0);
if ((tmp22 & ~1U) != lr)
{
if ((tmp22 & ~1U) - 134903246U < 136U) throw JumpError("sub_80A75CC", 134903380U, tmp22);
IndirectJump(ctx, tmp22);
}
}
/// <summary>
/// Keeps R14 on the stack around sub_80A68A0, which receives R0–R3 exactly as they arrived.
/// </summary>
public static void sub_80A7658(RecompContext ctx)
{
uint lr = ctx.R14 & ~1U;
Cycles += ROMFetch(0, 1, 2, 0, 0);
if (Cycles >= NextEvent) HandleEvents(ctx);
uint r13 = ctx.R13;
Write32(r13 - 4, ctx.R14);
ctx.R13 = r13 - 4;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134903391U;
Funcs.sub_80A68A0(ctx);
if (IsUnwinding && !TryResumeAt(134903390U)) return;
Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
uint tmp1 = ctx.R13;
uint tmp2 = tmp1;
ctx.R0 = Read32(tmp2, 0U);
ctx.R13 = tmp1 + 4;
uint tmp3 = ctx.R0;
Cycles += JumpCycles(tmp3, (tmp3 & 1) != 0);
if ((tmp3 & ~1U) != lr)
{
if ((tmp3 & ~1U) - 134903386U < 8U) throw JumpError("sub_80A7658", 134903392U, tmp3);
IndirectJump(ctx, tmp3);
}
}
/// <summary>
/// Calls sub_80A7094 with the incoming R0, R1 = 0, and the incoming R1 and R2 moved into R2 and R3.
/// It then calls sub_80A7310 with R0, R1, R2 = 0, and the incoming R2 in R3.
/// </summary>
public static void sub_80A7664(RecompContext ctx)
{
uint lr = ctx.R14 & ~1U;
Cycles += ROMFetch(7, 1, 1, 0, 0);
if (Cycles >= NextEvent) HandleEvents(ctx);
uint r13 = ctx.R13;
uint r13__4 = r13 - 16;
Write32(r13__4, ctx.R4);
Write32(r13__4 + 4, ctx.R5);
Write32(r13__4 + 8, ctx.R6);
Write32(r13__4 + 12, ctx.R14);
Cycles -= SequentialSaving(r13__4, 4);
ctx.R13 = r13 - 16;
ctx.R4 = ctx.R0;
ctx.R5 = ctx.R1;
ctx.R6 = ctx.R2;
ctx.R1 = 0U;
ctx.R2 = ctx.R5;
uint tmp1 = ctx.R6;
uint tmp2 = 0U;
uint tmp3 = tmp1 + tmp2;
ctx.N = ((int)tmp3) < 0;
ctx.Z = tmp3 == 0;
ctx.C = tmp3 < tmp1;
ctx.V = (int)((tmp1 ^ tmp3) & (tmp2 ^ tmp3)) < 0;
ctx.R3 = tmp3;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134903415U;
Funcs.sub_80A7094(ctx);
if (IsUnwinding && !TryResumeAt(134903414U)) return;
Cycles += ROMFetch(6, 0, 0, 0, 0);
ctx.R0 = ctx.R4;
ctx.R1 = ctx.R5;
ctx.R2 = 0U;
uint tmp4 = ctx.R6;
uint tmp5 = 0U;
uint tmp6 = tmp4 + tmp5;
ctx.N = ((int)tmp6) < 0;
ctx.Z = tmp6 == 0;
ctx.C = tmp6 < tmp4;
ctx.V = (int)((tmp4 ^ tmp6) & (tmp5 ^ tmp6)) < 0;
ctx.R3 = tmp6;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134903427U;
Funcs.sub_80A7310(ctx);
if (IsUnwinding && !TryResumeAt(134903426U)) return;
Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
uint tmp7 = ctx.R13;
uint tmp8 = tmp7;
ctx.R4 = Read32(tmp8, 1191200512U);
ctx.R5 = Read32(tmp8 + 4, 1191200512U);
ctx.R6 = Read32(tmp8 + 8, 1191200512U);
Cycles -= SequentialSaving(tmp8, 3);
ctx.R13 = tmp7 + 12;
uint tmp9 = ctx.R13;
uint tmp10 = tmp9;
ctx.R0 = Read32(tmp10, 3044062576U);
ctx.R13 = tmp9 + 4;
uint tmp11 = ctx.R0;
Cycles += JumpCycles(tmp11, (tmp11 & 1) != 0);
if ((tmp11 & ~1U) != lr)
{
if ((tmp11 & ~1U) - 134903398U < 34U) throw JumpError("sub_80A7664", 134903430U, tmp11);
IndirectJump(ctx, tmp11);
}
}
}
}
