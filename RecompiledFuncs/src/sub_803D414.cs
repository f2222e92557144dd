/*
 * Two routines that run on an emulated ARM register context. Each charges every fetch and memory
 * access to the shared Scheduler.Cycles counter and calls Recomp.HandleEvents once the counter
 * reaches Scheduler.NextEvent. sub_803D414 takes an output pointer in R0 and an input in R1,
 * serializes the input into a stack buffer behind a one-byte checksum, and passes that buffer to
 * sub_803D1A8. It then scatters the resulting 24 bytes through a ROM offset table and copies them
 * to the output. sub_803D4AC stores two fixed bytes through a pointer read from memory.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
public static partial class Original
{
public static void sub_803D414(RecompContext ctx)
{
// The caller's return address without the Thumb bit, kept so the final jump can be compared
// against it.
uint lr = ctx.R14 & ~1u;
Scheduler.Cycles += CPUTiming.ROMFetch(13, 2, 2, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent)
{
Recomp.HandleEvents(ctx);
}
// Saves R4-R7 and LR in a 20-byte frame below SP, lowest register at the lowest address.
uint r13_1 = ctx.R13;
uint r13_2 = r13_1 - 20U;
Memory.Write32(r13_2 + 0U, ctx.R4);
Memory.Write32(r13_2 + 4U, ctx.R5);
Memory.Write32(r13_2 + 8U, ctx.R6);
Memory.Write32(r13_2 + 12U, ctx.R7);
Memory.Write32(r13_2 + 16U, ctx.R14);
Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_2, 5);
ctx.R13 = r13_1 - 20U;
// R8 and R9 are staged through R6 and R7 and pushed as a second 8-byte block; the epilogue
// restores them in reverse order.
ctx.R7 = ctx.R9;
ctx.R6 = ctx.R8;
uint r13_3 = ctx.R13;
uint r13_4 = r13_3 - 8U;
Memory.Write32(r13_4, ctx.R6);
Memory.Write32(r13_4 + 4U, ctx.R7);
Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_4, 2);
ctx.R13 = r13_3 - 8U;
// 80 bytes of locals: SP+0 checksum, SP+1..14 serialized data, SP+16 a 24-byte area, SP+40 the
// 24-byte scatter target, and SP+64 the state passed to InitBitWriter and the next two calls.
ctx.R13 -= 80U;
// R9 keeps the output pointer and R6 the input across all the calls below.
ctx.R9 = ctx.R0;
ctx.R6 = ctx.R1;
ctx.R5 = 0U;
ctx.R4 = ctx.R13 + 64U;
ctx.R1 = ctx.R13;
ctx.R1++;
ctx.R7 = ctx.R13 + 16U;
ctx.R0 = ctx.R13 + 40U;
ctx.R8 = ctx.R0;
ctx.R2 = 0U;
ctx.R0 = ctx.R13;
ctx.R0 += 14U;
// Zeroes SP+14 down to SP+0; the loop ends once R0 - SP turns negative, so exactly 15 bytes are
// cleared.
do
{
Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent)
{
Recomp.HandleEvents(ctx);
}
Memory.Write8(ctx.R0, (byte)(ctx.R2));
ctx.R0--;
var result = ctx.R0 - ctx.R13;
ctx.N = (int)(result) < 0;
ctx.V = (int)((ctx.R0 ^ ctx.R13) & (ctx.R0 ^ result)) < 0;
if (ctx.N != ctx.V)
{
break;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} while (true);
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
var result7 = ctx.R4 + 0U;
ctx.C = result7 < ctx.R4;
ctx.V = (int)((ctx.R4 ^ result7) & (0U ^ result7)) < 0;
ctx.R0 = result7;
var result8 = ctx.R2 = 12U;
ctx.N = (int)(result8) < 0;
ctx.Z = result8 == 0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x803D447U;
// Called with R0 = SP+64, R1 = SP+1 and R2 = 12.
Funcs.InitBitWriter(ctx);
// If an unwind is in progress and TryResumeAt refuses the address after this call, the function
// returns at once; every call below follows the same rule.
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803D446U))
{
return;
}
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = ctx.R4;
var result10 = ctx.R6 + 0U;
ctx.N = (int)(result10) < 0;
ctx.Z = result10 == 0;
ctx.C = result10 < ctx.R6;
ctx.V = (int)((ctx.R6 ^ result10) & (0U ^ result10)) < 0;
ctx.R1 = result10;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x803D44FU;
// R0 is SP+64 again and R1 is the input pointer held in R6.
Funcs.WriteWonderMailBits(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803D44EU))
{
return;
}
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
var result11 = ctx.R4 + 0U;
ctx.N = (int)(result11) < 0;
ctx.Z = result11 == 0;
ctx.C = result11 < ctx.R4;
ctx.V = (int)((ctx.R4 ^ result11) & (0U ^ result11)) < 0;
ctx.R0 = result11;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x803D455U;
Funcs.FinishBitSerializer(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803D454U))
{
return;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
ctx.R2 = 1U;
// Checksum over bytes SP+1..SP+14: each step adds the byte and its index R2 and keeps the low 8
// bits, stopping once R2 passes 14. For an all-zero buffer the result is 1+2+...+14 = 105.
do
{
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
if (Scheduler.Cycles >= Scheduler.NextEvent)
{
Recomp.HandleEvents(ctx);
}
ctx.R1 = ctx.R13;
var result15 = ctx.R1 + ctx.R2;
ctx.R0 = Memory.Read8(result15, 405280808);
var result16 = ctx.R0 + ctx.R2;
var result17 = ctx.R0 = ctx.R5 + result16;
ctx.R0 = result17 << 24;
ctx.R5 = ctx.R0 >> 24;
var result18 = ctx.R2 = ctx.R2 + 1;
var result19 = ctx.R2 - 14U;
ctx.N = (int)(result19) < 0;
ctx.Z = result19 == 0;
ctx.V = (int)((ctx.R2 ^ 14U) & (ctx.R2 ^ result19)) < 0;
if (!ctx.Z && ctx.N == ctx.V)
{
break;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} while (true);
Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
ctx.R0 = ctx.R13;
// Stores the checksum in SP+0, ahead of the data.
Memory.Write8(ctx.R0, (byte)(ctx.R5));
var result22 = ctx.R7 + 0U;
ctx.C = result22 < ctx.R7;
ctx.V = (int)((ctx.R7 ^ result22) & (0U ^ result22)) < 0;
ctx.R0 = result22;
var result23 = ctx.R2 = 24U;
ctx.N = (int)(result23) < 0;
ctx.Z = result23 == 0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x803D477U;
// Called with R0 = SP+16, R1 = SP (left there by the checksum loop) and R2 = 24.
Funcs.sub_803D1A8(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803D476U))
{
return;
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
ctx.R2 = 0U;
ctx.R4 = ctx.R8;
ctx.R5 = 0x80F4426U;
ctx.R3 = ctx.R7;
// For R2 from 0 to 23, copies byte SP+16+R2 to SP+40 plus the offset read from the ROM table at
// 0x80F4426, index R2, so the table decides the byte order.
do
{
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
if (Scheduler.Cycles >= Scheduler.NextEvent)
{
Recomp.HandleEvents(ctx);
}
var result28 = ctx.R2 + ctx.R5;
ctx.R1 = Memory.Read8(result28, 412620952);
var result29 = ctx.R1 = ctx.R1 + ctx.R4;
var result30 = ctx.R3 + ctx.R2;
ctx.R0 = Memory.Read8(result30, 838939137);
Memory.Write8(result29, (byte)(ctx.R0));
var result31 = ctx.R2 = ctx.R2 + 1;
var result32 = ctx.R2 - 23U;
ctx.N = (int)(result32) < 0;
ctx.Z = result32 == 0;
ctx.C = ctx.R2 >= 23U;
ctx.V = (int)((ctx.R2 ^ 23U) & (ctx.R2 ^ result32)) < 0;
if (!ctx.Z && ctx.N == ctx.V)
{
break;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} while (true);
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
ctx.R0 = ctx.R9;
ctx.R1 = ctx.R8;
var result35 = ctx.R2 = 24U;
ctx.N = (int)(result35) < 0;
ctx.Z = result35 == 0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x803D49BU;
// R0 is the output pointer from R9, R1 is SP+40 and R2 is 24.
Funcs.MemoryCopy8(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803D49AU))
{
return;
}
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
// Releases the locals, then pops R8/R9 through R3/R4 and then R4-R7, matching the prologue order.
ctx.R13 += 80U;
uint r13_11 = ctx.R13;
uint r13_12 = r13_11;
ctx.R3 = Memory.Read32(r13_12 + 0U, 1184974497);
ctx.R4 = Memory.Read32(r13_12 + 4U, 1184974497);
Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_12, 2);
ctx.R13 = r13_11 + 8U;
ctx.R8 = ctx.R3;
ctx.R9 = ctx.R4;
uint r13_21 = ctx.R13;
uint r13_22 = r13_21;
ctx.R4 = Memory.Read32(r13_22 + 0U, 1191200512);
ctx.R5 = Memory.Read32(r13_22 + 4U, 1191200512);
ctx.R6 = Memory.Read32(r13_22 + 8U, 1191200512);
ctx.R7 = Memory.Read32(r13_22 + 12U, 1191200512);
Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_22, 4);
ctx.R13 = r13_21 + 16U;
uint r13_31 = ctx.R13;
uint r13_32 = r13_31;
// Pops the saved LR into R0 as the return target.
ctx.R0 = Memory.Read32(r13_32 + 0U, 1143358502);
ctx.R13 = r13_31 + 4U;
var result41 = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(result41, (result41 & 1U) != 0U);
if ((result41 & ~1U) != (lr & ~1U))
{
// A target inside this function's own 150 bytes raises JumpError; any other target that differs
// from lr goes to IndirectJump.
if (((result41 & ~1U) - (0x803D416U & ~1U)) < 150U)
{
throw Recomp.JumpError("sub_803D414", 0x803D4A6U, result41);
}
Recomp.IndirectJump(ctx, result41);
}
}
public static void sub_803D4AC(RecompContext ctx)
{
uint lr = ctx.R14 & ~1u;
Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 5, 3, 4, 1);
if (Scheduler.Cycles >= Scheduler.NextEvent)
{
Recomp.HandleEvents(ctx);
}
// Reads a pointer word from 33797144 and writes 99 at offset 116080 from it.
ctx.R2 = 33797144U;
ctx.R0 = Loads.Word(ctx.R2, 406853696U);
ctx.R1 = 116080U;
var result3 = ctx.R0 + ctx.R1;
ctx.R1 = 99U;
Memory.Write8(result3, (byte)(ctx.R1));
// Reloads the pointer before the second store, which writes 255 at offset 116081.
ctx.R0 = Loads.Word(ctx.R2, 406853696U);
ctx.R1 = 116081U;
var result5 = ctx.R0 + ctx.R1;
ctx.C = result5 < ctx.R0;
ctx.V = (int)((ctx.R0 ^ result5) & (ctx.R1 ^ result5)) < 0;
ctx.R0 = result5;
var result6 = ctx.R1 = 255U;
ctx.N = (int)(result6) < 0;
ctx.Z = result6 == 0;
Memory.Write8(result5, (byte)(ctx.R1));
// Returns through R14, with the same range check as sub_803D414 over this function's 34 bytes.
var result7 = ctx.R14;
Scheduler.Cycles += CPUTiming.JumpCycles(result7, (result7 & 1U) != 0U);
if ((result7 & ~1U) != (lr & ~1U))
{
if (((result7 & ~1U) - (0x803D4AEU & ~1U)) < 34U)
{
throw Recomp.JumpError("sub_803D4AC", 0x803D4C2U, result7);
}
Recomp.IndirectJump(ctx, result7);
}
}
}
}
