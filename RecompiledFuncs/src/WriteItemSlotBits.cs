/*
 * Runs a Thumb routine that mirrors ReadItemSlotBits, but it calls WriteBits three times with the
 * incoming R0. The calls cover the bytes at R1, R1+1 and R1+2 and pass 8, 7 and 8 in R2. R4 holds
 * the incoming R0 and R5 the base address, because these callee-saved registers survive each call
 * while R0 to R2 may not. Entry pushes R4, R5 and the link register, and exit pops them back, with
 * the return target going into R0. A mismatched target inside this routine raises JumpError, and
 * any other target goes to IndirectJump.
 */
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;
using static LibRecomp.Flags;

namespace RecompiledFuncs;

public static partial class Funcs {
public static partial class Original {
public static void WriteItemSlotBits(RecompContext ctx) {
uint returnAddress = ctx.R14 & ~1U;
Cycles += ROMFetch(4, 1, 1, 0, 0);
if (Cycles >= NextEvent) {
    HandleEvents(ctx);
}
uint stackBottom = ctx.R13;
uint stackTop = stackBottom - 12;
Write32(stackTop, ctx.R4);
Write32(stackTop + 4, ctx.R5);
Write32(stackTop + 8, ctx.R14);
Cycles -= SequentialSaving(stackTop, 3);
ctx.R13 = stackBottom - 12;
ctx.R4 = ctx.R0;
{
    ConditionalResult _cond_0 = AddS(ctx, ctx.R1, 0);
    ctx.R5 = _cond_0.Value;
}
{
    ConditionalResult _movs_0 = MovsZ(ctx, 0x8);
    ctx.R2 = _movs_0.Value;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8091e35;
Funcs.WriteBits(ctx);
if (IsUnwinding && !TryResumeAt(0x8091e34)) {
    return;
}
Cycles += ROMFetch(5, 0, 0, 0, 0);
// R5 stays at the base so the third field can still be addressed from it.
ctx.R1 = ctx.R5 + 1U;
ctx.R0 = ctx.R4;
{
    // R0 is refilled from R4 because the previous WriteBits may have changed it.
    ConditionalResult _cond_1 = AddS(ctx, ctx.R0, 0);
    ctx.R0 = _cond_1.Value;
}
{
    ConditionalResult _movs_1 = MovsZ(ctx, 0x7);
    ctx.R2 = _movs_1.Value;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8091e3f;
Funcs.WriteBits(ctx);
if (IsUnwinding && !TryResumeAt(0x8091e3e)) {
    return;
}
Cycles += ROMFetch(6, 0, 0, 0, 0);
// The third field is two bytes past the base; a base of 0x2000100 gives 0x2000102.
ctx.R5 = ctx.R5 + 2U;
ctx.R0 = ctx.R4;
{
    ConditionalResult _cond_2 = AddS(ctx, ctx.R5, 0);
    ctx.R1 = _cond_2.Value;
}
{
    ConditionalResult _movs_2 = MovsZ(ctx, 0x8);
    ctx.R2 = _movs_2.Value;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8091e4b;
Funcs.WriteBits(ctx);
if (IsUnwinding && !TryResumeAt(0x8091e4a)) {
    return;
}
Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
uint popFrom_3 = ctx.R13;
uint popMask_4 = popFrom_3;
ctx.R4 = Read32(popMask_4, 0x47004700);
ctx.R5 = Read32(popMask_4 + 4, 0x47004700);
Cycles -= SequentialSaving(popMask_4, 2);
ctx.R13 = popFrom_3 + 8;
uint popFrom_5 = ctx.R13;
uint popMask_6 = popFrom_5;
ctx.R0 = Read32(popMask_6, 0x6000600);
ctx.R13 = popFrom_5 + 4;
uint returnTarget_7 = ctx.R0;
Cycles += JumpCycles(returnTarget_7, (returnTarget_7 & 1) != 0);
if ((returnTarget_7 & ~1U) != returnAddress) {
    // Only targets from 0x8091e2a up to but not including 0x8091e50 throw. Lower addresses wrap
    // around in the unsigned subtraction and reach IndirectJump.
    if ((returnTarget_7 & ~1U) - 0x8091e2a < 0x26) {
        throw JumpError("WriteItemSlotBits", 0x08091e4e, returnTarget_7);
    }
    IndirectJump(ctx, returnTarget_7);
}
}
}
}
