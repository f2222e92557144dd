/*
 * Runs a Thumb routine that calls ReadBits twice with the same incoming R0, on the byte at R1 with
 * 8 in R2 and then on the byte at R1+1 with 7 in R2. R5 keeps the incoming R0 and R4 keeps the
 * address across both calls, because a callee may overwrite R0 to R3. The frame saves only R4, R5
 * and the link register. The final pop loads the return target into R0, so nothing is returned in
 * R0.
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
public static void ReadHeldItemBits(RecompContext ctx) {
// Clearing bit 0, the Thumb state bit, gives the address that the popped return target is compared
// with on exit.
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
ctx.R5 = ctx.R0;
{
    ConditionalResult _cond_0 = AddS(ctx, ctx.R1, 0);
    ctx.R4 = _cond_0.Value;
}
{
    ConditionalResult _movs_0 = MovsZ(ctx, 0x8);
    ctx.R2 = _movs_0.Value;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8091dcd;
Funcs.ReadBits(ctx);
// If ReadBits is unwinding and execution cannot resume at the instruction after the call, this
// method returns at once.
if (IsUnwinding && !TryResumeAt(0x8091dcc)) {
    return;
}
Cycles += ROMFetch(6, 0, 0, 0, 0);
ctx.R4 = ctx.R4 + 1U;
ctx.R0 = ctx.R5;
{
    ConditionalResult _cond_1 = AddS(ctx, ctx.R4, 0);
    ctx.R1 = _cond_1.Value;
}
{
    ConditionalResult _movs_1 = MovsZ(ctx, 0x7);
    ctx.R2 = _movs_1.Value;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8091dd9;
Funcs.ReadBits(ctx);
if (IsUnwinding && !TryResumeAt(0x8091dd8)) {
    return;
}
Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
uint popFrom_2 = ctx.R13;
uint popMask_3 = popFrom_2;
ctx.R4 = Read32(popMask_3, 0x47004700);
ctx.R5 = Read32(popMask_3 + 4, 0x47004700);
Cycles -= SequentialSaving(popMask_3, 2);
ctx.R13 = popFrom_2 + 8;
uint popFrom_4 = ctx.R13;
uint popMask_5 = popFrom_4;
ctx.R0 = Read32(popMask_5, 0);
ctx.R13 = popFrom_4 + 4;
uint returnTarget_6 = ctx.R0;
Cycles += JumpCycles(returnTarget_6, (returnTarget_6 & 1) != 0);
if ((returnTarget_6 & ~1U) != returnAddress) {
    // Unsigned subtraction makes this a range test for targets inside this routine, 0x8091dc2 up
    // to but not including 0x8091dde. For example, 0x8091dc5 masks to 0x8091dc4, gives 2 < 0x1c
    // and throws. An address below the start wraps to a huge value and goes to IndirectJump
    // instead.
    if ((returnTarget_6 & ~1U) - 0x8091dc2 < 0x1c) {
        throw JumpError("ReadHeldItemBits", 0x08091ddc, returnTarget_6);
    }
    IndirectJump(ctx, returnTarget_6);
}
}
}
}
