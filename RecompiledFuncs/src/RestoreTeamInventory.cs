/*
 * Builds a state block in a 16-byte local area on the emulated stack with InitBitReader. It then
 * fills the structure whose address is stored at 0x203b460, one field at a time, and calls
 * FinishBitSerializer. The pointer at 0x203b460 is reloaded before every read, and each helper
 * gets the local area's address in R0. The fixed order is 20 four-byte slots from offset 0, 240
 * two-byte fields from 0x50, 8 and then 4 four-byte entries from 0x230 and 0x250, and two ReadBits
 * calls with 0x18 at 0x260 and 0x264. On return R0 holds the word at offset 8 of the local area.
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
public static void RestoreTeamInventory(RecompContext ctx) {
uint returnAddress = ctx.R14 & ~1U;
Cycles += ROMFetch(6, 1, 1, 0, 0);
if (Cycles >= NextEvent) {
    HandleEvents(ctx);
}
uint stackBottom = ctx.R13;
uint stackTop = stackBottom - 16;
Write32(stackTop, ctx.R4);
Write32(stackTop + 4, ctx.R5);
Write32(stackTop + 8, ctx.R6);
Write32(stackTop + 12, ctx.R14);
Cycles -= SequentialSaving(stackTop, 4);
ctx.R13 = stackBottom - 16;
// A second 16-byte drop, below the saved registers, reserves the local state. SP is its address
// for every later call.
ctx.R13 -= 16;
// The original R0 is staged in R3 so that InitBitReader receives SP, the original R0 and the
// original R1 in R0, R1 and R2.
ctx.R3 = ctx.R0;
ctx.R2 = ctx.R1;
ctx.R0 = ctx.R13;
{
    ConditionalResult _cond_0 = AddS(ctx, ctx.R3, 0);
    ctx.R1 = _cond_0.Value;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8091d25;
Funcs.InitBitReader(ctx);
if (IsUnwinding && !TryResumeAt(0x8091d24)) {
    return;
}
Cycles += 1 + ROMFetch(2, 1, 0, 0, 1);
ctx.R4 = 0;
ctx.R5 = 0x203b460;
while (true) {
    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
    if (Cycles >= NextEvent) {
        HandleEvents(ctx);
    }
    // Each slot is four bytes, so index 19 lands at offset 0x4c.
    ctx.R0 = ctx.R4 << 2;
    ctx.R1 = Word(ctx.R5, 0x46684668);
    {
        ConditionalResult _cond_1 = AddS(ctx, ctx.R1, ctx.R0);
        ctx.R1 = _cond_1.Value;
    }
    ctx.R0 = ctx.R13;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8091d35;
    Funcs.ReadItemSlotBits(ctx);
    if (IsUnwinding && !TryResumeAt(0x8091d34)) {
        return;
    }
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R4 = ctx.R4 + 1U;
    {
        ConditionalResult _cond_2 = SubS(ctx, ctx.R4, 0x13);
    }
    // SubS against 0x13, followed by a break on "not (Z or N≠V)", is a signed greater-than test.
    // The loop therefore runs for R4 = 0 through 19 and stops at 20, which makes 20 calls.
    if (!(ctx.Z || ctx.N != ctx.V)) {
        break;
    }
    Cycles += ROMFetch(1, 1, 0, 0, 0);
}
Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
ctx.R6 = 0x203b460;
// Offset 0x50 is just past the 20 four-byte slots (20 × 4 = 0x50).
ctx.R5 = 0x50;
// R4 counts down from 0xef (239).
ctx.R4 = 0xef;
while (true) {
    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
    if (Cycles >= NextEvent) {
        HandleEvents(ctx);
    }
    ctx.R1 = Word(ctx.R6, 0x46684668);
    {
        ConditionalResult _cond_3 = AddS(ctx, ctx.R1, ctx.R5);
        ctx.R1 = _cond_3.Value;
    }
    ctx.R0 = ctx.R13;
    {
        // 0xa is passed in R2 for every two-byte field.
        ConditionalResult _cond_4 = MovsZ(ctx, 0xa);
        ctx.R2 = _cond_4.Value;
    }
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8091d4d;
    Funcs.ReadBits(ctx);
    if (IsUnwinding && !TryResumeAt(0x8091d4c)) {
        return;
    }
    Cycles += ROMFetch(4, 0, 0, 0, 0);
    ctx.R5 = ctx.R5 + 2U;
    ctx.R4 = ctx.R4 - 1U;
    {
        ConditionalResult _cond_5 = SubS(ctx, ctx.R4, 0x0);
    }
    // Exiting on N≠V after a compare with zero stops the loop once R4 goes negative. Counting 239
    // down to 0 gives 240 calls over offsets 0x50 to 0x22e.
    if (ctx.N != ctx.V) {
        break;
    }
    Cycles += ROMFetch(1, 1, 0, 0, 0);
}
Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
ctx.R6 = 0x203b460;
ctx.R5 = 0x8c;
// 0x8c shifted left by 2 is 0x230, directly after the last two-byte field (0x22e + 2).
ctx.R5 = ctx.R5 << 2;
// With the same negative-exit test, R4 = 7 gives 8 calls at 0x230 to 0x24c in steps of 4.
ctx.R4 = 0x7;
while (true) {
    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
    if (Cycles >= NextEvent) {
        HandleEvents(ctx);
    }
    ctx.R1 = Word(ctx.R6, 0x46684668);
    {
        ConditionalResult _cond_6 = AddS(ctx, ctx.R1, ctx.R5);
        ctx.R1 = _cond_6.Value;
    }
    ctx.R0 = ctx.R13;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8091d67;
    Funcs.ReadHeldItemBits(ctx);
    if (IsUnwinding && !TryResumeAt(0x8091d66)) {
        return;
    }
    Cycles += ROMFetch(4, 0, 0, 0, 0);
    ctx.R5 = ctx.R5 + 4U;
    ctx.R4 = ctx.R4 - 1U;
    {
        ConditionalResult _cond_7 = SubS(ctx, ctx.R4, 0x0);
    }
    if (ctx.N != ctx.V) {
        break;
    }
    Cycles += ROMFetch(1, 1, 0, 0, 0);
}
Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
ctx.R6 = 0x203b460;
ctx.R5 = 0x94;
// 0x94 << 2 = 0x250 follows the previous block. R4 = 3 gives 4 entries, ending at 0x25c.
ctx.R5 = ctx.R5 << 2;
ctx.R4 = 0x3;
while (true) {
    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
    if (Cycles >= NextEvent) {
        HandleEvents(ctx);
    }
    ctx.R1 = Word(ctx.R6, 0x46684668);
    {
        ConditionalResult _cond_8 = AddS(ctx, ctx.R1, ctx.R5);
        ctx.R1 = _cond_8.Value;
    }
    ctx.R0 = ctx.R13;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8091d81;
    Funcs.ReadHeldItemBits(ctx);
    if (IsUnwinding && !TryResumeAt(0x8091d80)) {
        return;
    }
    Cycles += ROMFetch(4, 0, 0, 0, 0);
    ctx.R5 = ctx.R5 + 4U;
    ctx.R4 = ctx.R4 - 1U;
    {
        ConditionalResult _cond_9 = SubS(ctx, ctx.R4, 0x0);
    }
    if (ctx.N != ctx.V) {
        break;
    }
    Cycles += ROMFetch(1, 1, 0, 0, 0);
}
Cycles += 2 + ROMFetch(7, 1, 1, 1, 1);
// R4 is callee-saved, so it still holds 0x203b460 after the first ReadBits and the pointer can be
// reloaded from it for the second read.
ctx.R4 = 0x203b460;
ctx.R1 = Word(ctx.R4, 0x800080);
ctx.R0 = 0x98;
// 0x98 << 2 = 0x260.
ctx.R0 = ctx.R0 << 2;
{
    ConditionalResult _cond_10 = AddS(ctx, ctx.R1, ctx.R0);
    ctx.R1 = _cond_10.Value;
}
ctx.R0 = ctx.R13;
{
    ConditionalResult _cond_11 = MovsZ(ctx, 0x18);
    ctx.R2 = _cond_11.Value;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8091d9b;
Funcs.ReadBits(ctx);
if (IsUnwinding && !TryResumeAt(0x8091d9a)) {
    return;
}
Cycles += 1 + ROMFetch(6, 0, 1, 0, 1);
ctx.R1 = Word(ctx.R4, 0x800080);
ctx.R0 = 0x99;
// 0x99 << 2 = 0x264, four bytes after the previous field.
ctx.R0 = ctx.R0 << 2;
{
    ConditionalResult _cond_12 = AddS(ctx, ctx.R1, ctx.R0);
    ctx.R1 = _cond_12.Value;
}
ctx.R0 = ctx.R13;
{
    ConditionalResult _cond_13 = MovsZ(ctx, 0x18);
    ctx.R2 = _cond_13.Value;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8091dab;
Funcs.ReadBits(ctx);
if (IsUnwinding && !TryResumeAt(0x8091daa)) {
    return;
}
Cycles += ROMFetch(3, 0, 0, 0, 0);
ctx.R0 = ctx.R13;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8091db1;
Funcs.FinishBitSerializer(ctx);
if (IsUnwinding && !TryResumeAt(0x8091db0)) {
    return;
}
Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
// The word at SP+8 is read before the local area is released and becomes the value left in R0.
ctx.R0 = Word(ctx.R13 + 8, 0xbc70bc70);
ctx.R13 = ctx.R13 + 16;
uint popFrom_4 = ctx.R13;
uint popMask_5 = popFrom_4;
ctx.R4 = Read32(popMask_5, 0x47084708);
ctx.R5 = Read32(popMask_5 + 4, 0x47084708);
ctx.R6 = Read32(popMask_5 + 8, 0x47084708);
Cycles -= SequentialSaving(popMask_5, 3);
ctx.R13 = popFrom_4 + 12;
uint popFrom_6 = ctx.R13;
uint popMask_7 = popFrom_6;
// The return target is popped into R1 rather than R0, so the value just loaded into R0 survives.
ctx.R1 = Read32(popMask_7, 0);
ctx.R13 = popFrom_6 + 4;
uint returnTarget_8 = ctx.R1;
Cycles += JumpCycles(returnTarget_8, (returnTarget_8 & 1) != 0);
if ((returnTarget_8 & ~1U) != returnAddress) {
    // Only targets inside this routine, 0x8091d16 up to but not including 0x8091dc0, throw.
    // Anything else that differs from the entry link address goes to IndirectJump.
    if ((returnTarget_8 & ~1U) - 0x8091d16 < 0xAA) {
        throw JumpError("RestoreTeamInventory", 0x08091db8, returnTarget_8);
    }
    IndirectJump(ctx, returnTarget_8);
}
}
}
}
