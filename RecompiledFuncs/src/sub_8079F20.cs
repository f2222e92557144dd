using AGBModern;
using LibRecomp;
using System;
using System.Runtime.CompilerServices;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original {
        /// <summary>
        /// ra is the caller's return address with bit 0 cleared; the exit compares the popped
        /// return value against it to choose between a plain return and IndirectJump.
        /// </summary>
        public static void sub_8079F20(RecompContext ctx) { uint ra = ctx.R14 & ~1u;
// Charges fetch cycles and lets HandleEvents run before any state is touched if the running count
// has reached the next scheduled event.
Scheduler.Cycles += CPUTiming.ROMFetch(14, 3, 3, 0, (byte)0U);
if (Scheduler.Cycles >= Scheduler.NextEvent)
    HandleEvents(ctx);
// Pushes R4–R7 and R14 as five words below the old stack pointer, lowest address first, then
// lowers SP by 20; label1 pops them in the same order.
uint local20 = ctx.R13;
uint tmp346 = local20 - 20;
Memory.Write32(tmp346, ctx.R4);
Memory.Write32(tmp346 + 4, ctx.R5);
Memory.Write32(tmp346 + 8, ctx.R6);
Memory.Write32(tmp346 + 12, ctx.R7);
Memory.Write32(tmp346 + 16, ctx.R14);
Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp346, 5);
ctx.R13 = local20 - 20;
// R8–R10 are saved by copying them into R5–R7 and pushing those three words, so they can serve as
// scratch flags here and be restored at label1.
ctx.R7 = ctx.R10;
ctx.R6 = ctx.R9;
ctx.R5 = ctx.R8;
uint local24 = ctx.R13;
uint tmp347 = local24 - 12;
Memory.Write32(tmp347, ctx.R5);
Memory.Write32(tmp347 + 4, ctx.R6);
Memory.Write32(tmp347 + 8, ctx.R7);
Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp347, 3);
ctx.R13 = local24 - 12;
// Reserves one word at [SP] for the R2 byte, which is read again after the record loop.
ctx.R13 -= 4;
// R5 keeps the first argument and R4 the second; nearly every call below receives them as R0 and
// R1 in that order.
ctx.R5 = ctx.R0;
ctx.R4 = ctx.R1;
// Shifting left then right by 24 on an unsigned value keeps only the low byte, e.g. 0x12340101
// becomes 0x01; R3 gets the same treatment before it is parked in R10.
ctx.R2 <<= 24;
ctx.R2 >>= 24;
Memory.Write32(ctx.R13, ctx.R2);
ctx.R3 <<= 24;
ctx.R3 >>= 24;
ctx.R10 = ctx.R3;
// R8 and R9 start at zero; R8 becomes 1 when any change is made, and R9 only when the record loop
// clears a bit.
ctx.R0 = 0;
ctx.R8 = ctx.R0;
ctx.R9 = ctx.R0;
uint tmp348 = ctx.R4;
uint tmp349 = 0;
uint tmp350 = tmp348 + tmp349;
ctx.N = (int)tmp350 < 0;
ctx.Z = tmp350 == 0U;
ctx.C = tmp350 < tmp348;
ctx.V = (int)((tmp348 ^ tmp350) & (tmp349 ^ tmp350)) < 0;
ctx.R0 = tmp350;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// R14 is set to the resume address for the callee. After the call, if an unwind is in progress and
// TryResumeAt cannot resume at the address one below it, the method returns at once; every call
// below follows this pattern.
ctx.R14 = 134717257U;
Funcs.EntityIsValid(ctx);
if (IsUnwinding && !TryResumeAt(134717256U))
    return;
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// Only the low byte of the result counts, because shifting left by 24 discards the upper bits. A
// zero byte jumps straight to label1, so no state changes and UpdateStatusIconFlags is not called.
ctx.R0 <<= 24;
uint tmp351 = ctx.R0;
uint tmp352 = 0;
uint tmp353 = tmp351 - tmp352;
ctx.N = (int)tmp353 < 0;
ctx.Z = tmp353 == 0U;
ctx.C = tmp351 >= tmp352;
ctx.V = (int)((tmp351 ^ tmp352) & (tmp351 ^ tmp353)) < 0;
if (!ctx.Z)
{
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto label1;
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1U, (byte)0U, 1);
// R7 holds the word at R4+0x70; the offsets 245, 253, 260, 269–273 and 280 onward used below are
// all relative to it.
ctx.R7 = Loads.Word(ctx.R4 + /* 0x70 */ 112, 4160157686U);
uint tmp354 = ctx.R4;
uint tmp355 = 0;
uint tmp356 = tmp354 + tmp355;
ctx.N = (int)tmp356 < 0;
ctx.Z = tmp356 == 0U;
ctx.C = tmp356 < tmp354;
ctx.V = (int)((tmp354 ^ tmp356) & (tmp355 ^ tmp356)) < 0;
ctx.R0 = tmp356;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134717273U;
Funcs.MonsterHasNegativeStatus(ctx);
if (IsUnwinding && !TryResumeAt(134717272U))
    return;
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
ctx.R0 <<= 24;
uint tmp357 = ctx.R0;
ctx.Z = tmp357 == /* 0x0 */ 0;
if (ctx.Z)
{
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
    Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
    // Entering the chain counts as a change by itself: R8 is set to 1 before any helper runs, so
    // the later R8 test takes the nonzero path.
    ctx.R2 = /* 0x1 */ 1;
    ctx.R8 = ctx.R2;
    ctx.R0 = ctx.R5;
    uint tmp358 = ctx.R4;
    uint tmp359 = /* 0x0 */ 0;
    uint tmp360 = tmp358 + tmp359;
    ctx.C = tmp360 < tmp358;
    ctx.V = (int)((tmp358 ^ tmp360) & (tmp359 ^ tmp360)) < 0;
    ctx.R1 = tmp360;
    // EndSleepClassStatus receives R5, R4 and zero in both R2 and R3.
    ctx.R2 = /* 0x0 */ 0;
    uint tmp361 = /* 0x0 */ 0;
    ctx.N = (int)tmp361 < 0;
    ctx.Z = tmp361 == 0U;
    ctx.R3 = tmp361;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134717295U;
    Funcs.EndSleepClassStatus(ctx);
    if (IsUnwinding && !TryResumeAt(134717294U))
        return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    uint tmp362 = ctx.R4;
    uint tmp363 = 0;
    uint tmp364 = tmp362 + tmp363;
    ctx.N = (int)tmp364 < 0;
    ctx.Z = tmp364 == 0U;
    ctx.C = tmp364 < tmp362;
    ctx.V = (int)((tmp362 ^ tmp364) & (tmp363 ^ tmp364)) < 0;
    ctx.R0 = tmp364;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134717301U;
    // The entity is checked again after EndSleepClassStatus. If it is no longer valid, control
    // jumps to label1, which skips the rest of the chain, the speed and record steps and
    // UpdateStatusIconFlags.
    Funcs.EntityIsValid(ctx);
    if (IsUnwinding && !TryResumeAt(134717300U))
        return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 <<= 24;
    uint tmp365 = ctx.R0;
    uint tmp366 = 0;
    uint tmp367 = tmp365 - tmp366;
    ctx.N = (int)tmp367 < 0;
    ctx.Z = tmp367 == 0U;
    ctx.C = tmp365 >= tmp366;
    ctx.V = (int)((tmp365 ^ tmp366) & (tmp365 ^ tmp367)) < 0;
    if (!ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto label1;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    // Each helper from here to SendMuzzledEndMessage gets R5 in R0 and R4 in R1; only
    // EndCurseClassStatus also has R2 set, to zero.
    ctx.R0 = ctx.R5;
    uint tmp368 = ctx.R4;
    uint tmp369 = /* 0x0 */ 0;
    uint tmp370 = tmp368 + tmp369;
    ctx.N = (int)tmp370 < 0;
    ctx.Z = tmp370 == 0U;
    ctx.C = tmp370 < tmp368;
    ctx.V = (int)((tmp368 ^ tmp370) & (tmp369 ^ tmp370)) < 0;
    ctx.R1 = tmp370;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134717317U;
    Funcs.EndBurnClassStatus(ctx);
    if (IsUnwinding && !TryResumeAt(134717316U))
        return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = ctx.R5;
    uint tmp371 = ctx.R4;
    uint tmp372 = 0;
    uint tmp373 = tmp371 + tmp372;
    ctx.N = (int)tmp373 < 0;
    ctx.Z = tmp373 == 0U;
    ctx.C = tmp373 < tmp371;
    ctx.V = (int)((tmp371 ^ tmp373) & (tmp372 ^ tmp373)) < 0;
    ctx.R1 = tmp373;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134717325U;
    Funcs.EndFrozenClassStatus(ctx);
    if (IsUnwinding && !TryResumeAt(134717324U))
        return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = ctx.R5;
    uint tmp374 = ctx.R4;
    uint tmp375 = 0;
    uint tmp376 = tmp374 + tmp375;
    ctx.N = (int)tmp376 < 0;
    ctx.Z = tmp376 == 0U;
    ctx.C = tmp376 < tmp374;
    ctx.V = (int)((tmp374 ^ tmp376) & (tmp375 ^ tmp376)) < 0;
    ctx.R1 = tmp376;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134717333U;
    Funcs.EndCringeClassStatus(ctx);
    if (IsUnwinding && !TryResumeAt(134717332U))
        return;
    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    ctx.R0 = ctx.R5;
    uint tmp377 = ctx.R4;
    uint tmp378 = /* 0x0 */ 0;
    uint tmp379 = tmp377 + tmp378;
    ctx.C = tmp379 < tmp377;
    ctx.V = (int)((tmp377 ^ tmp379) & (tmp378 ^ tmp379)) < 0;
    ctx.R1 = tmp379;
    uint tmp380 = /* 0x0 */ 0;
    ctx.N = (int)tmp380 < 0;
    ctx.Z = tmp380 == 0U;
    ctx.R2 = tmp380;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134717343U;
    Funcs.EndCurseClassStatus(ctx);
    if (IsUnwinding && !TryResumeAt(134717342U))
        return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = ctx.R5;
    uint tmp381 = ctx.R4;
    uint tmp382 = /* 0x0 */ 0;
    uint tmp383 = tmp381 + tmp382;
    ctx.N = (int)tmp383 < 0;
    ctx.Z = tmp383 == 0U;
    ctx.C = tmp383 < tmp381;
    ctx.V = (int)((tmp381 ^ tmp383) & (tmp382 ^ tmp383)) < 0;
    ctx.R1 = tmp383;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134717351U;
    Funcs.EndLeechSeedClassStatus(ctx);
    if (IsUnwinding && !TryResumeAt(134717350U))
        return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = ctx.R5;
    uint tmp384 = ctx.R4;
    uint tmp385 = 0;
    uint tmp386 = tmp384 + tmp385;
    ctx.N = (int)tmp386 < 0;
    ctx.Z = tmp386 == 0U;
    ctx.C = tmp386 < tmp384;
    ctx.V = (int)((tmp384 ^ tmp386) & (tmp385 ^ tmp386)) < 0;
    ctx.R1 = tmp386;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134717359U;
    Funcs.SendMoveEndMessage(ctx);
    if (IsUnwinding && !TryResumeAt(134717358U))
        return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = ctx.R5;
    uint tmp387 = ctx.R4;
    uint tmp388 = 0;
    uint tmp389 = tmp387 + tmp388;
    ctx.N = (int)tmp389 < 0;
    ctx.Z = tmp389 == 0U;
    ctx.C = tmp389 < tmp387;
    ctx.V = (int)((tmp387 ^ tmp389) & (tmp388 ^ tmp389)) < 0;
    ctx.R1 = tmp389;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134717367U;
    Funcs.SendEyesightEndMessage(ctx);
    if (IsUnwinding && !TryResumeAt(134717366U))
        return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = ctx.R5;
    uint tmp390 = ctx.R4;
    uint tmp391 = 0;
    uint tmp392 = tmp390 + tmp391;
    ctx.N = (int)tmp392 < 0;
    ctx.Z = tmp392 == 0U;
    ctx.C = tmp392 < tmp390;
    ctx.V = (int)((tmp390 ^ tmp392) & (tmp391 ^ tmp392)) < 0;
    ctx.R1 = tmp392;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134717375U;
    Funcs.SendMuzzledEndMessage(ctx);
    if (IsUnwinding && !TryResumeAt(134717374U))
        return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1U, (byte)0U, 1);
    // If the byte at R7+253 is nonzero, it is reset to R9, which is still zero at this point.
    // TryDisplayDungeonLoggableMessage3_Async is then called with R5, R4 and, in R2, the word
    // loaded from a fixed address.
    ctx.R1 = ctx.R7;
    ctx.R1 += /* 0xFD */ 253;
    ctx.R0 = Memory.Read8(ctx.R1, 3490172935U);
    uint tmp393 = ctx.R0;
    ctx.Z = tmp393 == 0U;
    if (ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
        ctx.R0 = ctx.R9;
        Memory.Write8(ctx.R1, (byte)ctx.R0);
        ctx.R0 = /* 0x8100594 */ 135267732U;
        ctx.R2 = Loads.Word(ctx.R0, 471931937U);
        ctx.R0 = ctx.R5;
        uint tmp394 = ctx.R4;
        uint tmp395 = /* 0x0 */ 0;
        uint tmp396 = tmp394 + tmp395;
        ctx.N = (int)tmp396 < 0;
        ctx.Z = tmp396 == 0U;
        ctx.C = tmp396 < tmp394;
        ctx.V = (int)((tmp394 ^ tmp396) & (tmp395 ^ tmp396)) < 0;
        ctx.R1 = tmp396;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134717401U;
        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
        if (IsUnwinding && !TryResumeAt(134717400U))
            return;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1U, (byte)0U, 1);
    // Same pattern for the byte at R7+245, with a different fixed address supplying R2.
    ctx.R1 = ctx.R7;
    ctx.R1 += /* 0xF5 */ 245;
    ctx.R0 = Memory.Read8(ctx.R1, 3490172935U);
    uint tmp397 = ctx.R0;
    ctx.Z = tmp397 == 0U;
    if (ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
        ctx.R2 = ctx.R9;
        Memory.Write8(ctx.R1, (byte)ctx.R2);
        ctx.R0 = /* 0x81005B8 */ 135267768U;
        ctx.R2 = Loads.Word(ctx.R0, 471931937U);
        ctx.R0 = ctx.R5;
        uint tmp398 = ctx.R4;
        uint tmp399 = /* 0x0 */ 0;
        uint tmp400 = tmp398 + tmp399;
        ctx.N = (int)tmp400 < 0;
        ctx.Z = tmp400 == 0U;
        ctx.C = tmp400 < tmp398;
        ctx.V = (int)((tmp398 ^ tmp400) & (tmp399 ^ tmp400)) < 0;
        ctx.R1 = tmp400;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134717427U;
        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
        if (IsUnwinding && !TryResumeAt(134717426U))
            return;
    }
}
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint tmp401 = ctx.R4;
uint tmp402 = /* 0x0 */ 0;
uint tmp403 = tmp401 + tmp402;
ctx.N = (int)tmp403 < 0;
ctx.Z = tmp403 == 0U;
ctx.C = tmp403 < tmp401;
ctx.V = (int)((tmp401 ^ tmp403) & (tmp402 ^ tmp403)) < 0;
ctx.R0 = tmp403;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134717433U;
// The speed stage is read before and after the byte clearing below, and the two results are
// compared; R6 keeps the first result across the loop.
Funcs.CalcSpeedStage(ctx);
if (IsUnwinding && !TryResumeAt(134717432U))
    return;
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
ctx.R6 = ctx.R0;
// Clears five bytes, R7+273 down to R7+269. R3 is 4, 3, 2, 1, 0 at each write, and the loop exits
// only once the decremented count is negative (N != V), after the write made with R3 = 0.
ctx.R1 = /* 0x0 */ 0;
ctx.R3 = /* 0x4 */ 4;
ctx.R2 = /* 0x111 */ 273;
ctx.R0 = ctx.R7 + ctx.R2;
while (true)
{
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
    // Each loop pass re-checks the scheduler, so pending events are serviced during the loop as
    // well.
    if (Scheduler.Cycles >= Scheduler.NextEvent)
        HandleEvents(ctx);
    Memory.Write8(ctx.R0, (byte)ctx.R1);
    ctx.R0 -= 1;
    ctx.R3 -= 1;
    uint tmp404 = ctx.R3;
    uint tmp405 = 0;
    uint tmp406 = tmp404 - tmp405;
    ctx.N = (int)tmp406 < 0;
    ctx.V = (int)((tmp404 ^ tmp405) & (tmp404 ^ tmp406)) < 0;
    if (ctx.N != ctx.V)
        break;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint tmp407 = ctx.R4;
uint tmp408 = 0;
uint tmp409 = tmp407 + tmp408;
ctx.N = (int)tmp409 < 0;
ctx.Z = tmp409 == 0U;
ctx.C = tmp409 < tmp407;
ctx.V = (int)((tmp407 ^ tmp409) & (tmp408 ^ tmp409)) < 0;
ctx.R0 = tmp409;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134717459U;
Funcs.CalcSpeedStage(ctx);
if (IsUnwinding && !TryResumeAt(134717458U))
    return;
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
// Only inequality matters: if the second CalcSpeedStage result differs from R6, R8 is set and a
// message is shown.
uint tmp410 = ctx.R6 - ctx.R0;
ctx.Z = tmp410 == 0U;
if (ctx.Z)
{
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 1, 3U, (byte)0U, 3);
    ctx.R0 = /* 0x1 */ 1;
    ctx.R8 = ctx.R0;
    // The message argument comes from a table of 4-byte entries. The word at R7+260 (130<<1) is
    // multiplied by 4 and added to the table base, so an index of 3 reads the entry 12 bytes in.
    ctx.R1 = /* 0x80FA124 */ 135242020U;
    ctx.R2 = /* 0x82 */ 130;
    ctx.R2 <<= 1;
    ctx.R0 = ctx.R7 + ctx.R2;
    ctx.R0 = Loads.Word(ctx.R0, 406853696U);
    ctx.R0 <<= 2;
    ctx.R0 += ctx.R1;
    ctx.R2 = Loads.Word(ctx.R0, 471931937U);
    ctx.R0 = ctx.R5;
    uint tmp411 = ctx.R4;
    uint tmp412 = /* 0x0 */ 0;
    uint tmp413 = tmp411 + tmp412;
    ctx.N = (int)tmp413 < 0;
    ctx.Z = tmp413 == 0U;
    ctx.C = tmp413 < tmp411;
    ctx.V = (int)((tmp411 ^ tmp413) & (tmp412 ^ tmp413)) < 0;
    ctx.R1 = tmp413;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134717491U;
    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
    if (IsUnwinding && !TryResumeAt(134717490U))
        return;
}
Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
// Walks four 8-byte records starting at R7+280 (140<<1). R6 = 1 is the bit tested, and R7 is
// reused as the mask 0xFE from here on, so its pointer value is gone after this line.
ctx.R6 = /* 0x1 */ 1;
ctx.R0 = /* 0x8C */ 140;
ctx.R0 <<= 1;
ctx.R2 = ctx.R7 + ctx.R0;
ctx.R7 = /* 0xFE */ 254;
ctx.R3 = /* 0x3 */ 3;
while (true)
{
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent)
        HandleEvents(ctx);
    // Bit 0 of a record's first byte gates the check of its second byte. If bit 0 of the second
    // byte is also set, it is cleared with the 0xFE mask and both R8 and R9 become 1; for example,
    // a second byte of 0x05 is written back as 0x04.
    ctx.R1 = Memory.Read8(ctx.R2, 1074282504U);
    ctx.R0 = ctx.R6;
    ctx.R0 &= ctx.R1;
    uint tmp414 = ctx.R0;
    ctx.Z = tmp414 == 0U;
    if (ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        ctx.R1 = Memory.Read8(ctx.R2 + /* 0x1 */ 1, 1074282504U);
        ctx.R0 = ctx.R6;
        ctx.R0 &= ctx.R1;
        uint tmp415 = ctx.R0;
        ctx.Z = tmp415 == 0U;
        if (ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 0, 0, 0);
            ctx.R0 = /* 0x1 */ 1;
            ctx.R8 = ctx.R0;
            ctx.R9 = ctx.R0;
            ctx.R0 = ctx.R7;
            ctx.R0 &= ctx.R1;
            Memory.Write8(ctx.R2 + /* 0x1 */ 1, (byte)ctx.R0);
        }
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    // R3 runs 3, 2, 1, 0, so the records at offsets 280, 288, 296 and 304 are visited before the
    // count goes negative and the loop ends.
    ctx.R2 += /* 0x8 */ 8;
    ctx.R3 -= 1;
    uint tmp416 = ctx.R3;
    uint tmp417 = 0;
    uint tmp418 = tmp416 - tmp417;
    ctx.N = (int)tmp418 < 0;
    ctx.V = (int)((tmp416 ^ tmp417) & (tmp416 ^ tmp418)) < 0;
    if (ctx.N != ctx.V)
        break;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// With R8 nonzero, the stacked R2 byte decides whether sub_80420C8(R4) runs, and R9 decides
// whether the message built from a fixed-address word is shown. Both outcomes then jump to label0,
// which skips the R10 check.
ctx.R2 = ctx.R8;
uint tmp419 = ctx.R2;
ctx.Z = tmp419 == /* 0x0 */ 0;
if (ctx.Z)
{
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1U, (byte)0U, 1);
    // Reads the word at [SP], which holds the zero-extended R2 byte stored on entry.
    ctx.R0 = Loads.Word(ctx.R13, 3489845250U);
    uint tmp420 = ctx.R0;
    ctx.Z = tmp420 == 0U;
    if (ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        uint tmp421 = ctx.R4;
        uint tmp422 = 0;
        uint tmp423 = tmp421 + tmp422;
        ctx.N = (int)tmp423 < 0;
        ctx.Z = tmp423 == 0U;
        ctx.C = tmp423 < tmp421;
        ctx.V = (int)((tmp421 ^ tmp423) & (tmp422 ^ tmp423)) < 0;
        ctx.R0 = tmp423;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134717561U;
        Funcs.sub_80420C8(ctx);
        if (IsUnwinding && !TryResumeAt(134717560U))
            return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R2 = ctx.R9;
    uint tmp424 = ctx.R2;
    ctx.Z = tmp424 == /* 0x0 */ 0;
    if (ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto label0;
    }
    else
    {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, (byte)1U, (byte)1U, 1);
        ctx.R0 = /* 0x81005DC */ 135267804U;
        ctx.R2 = Loads.Word(ctx.R0, 471931937U);
        ctx.R0 = ctx.R5;
        uint tmp425 = ctx.R4;
        uint tmp426 = /* 0x0 */ 0;
        uint tmp427 = tmp425 + tmp426;
        ctx.N = (int)tmp427 < 0;
        ctx.Z = tmp427 == 0U;
        ctx.C = tmp427 < tmp425;
        ctx.V = (int)((tmp425 ^ tmp427) & (tmp426 ^ tmp427)) < 0;
        ctx.R1 = tmp427;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134717579U;
        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
        if (IsUnwinding && !TryResumeAt(134717578U))
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto label0;
    }
}
// Reached only when R8 is still zero, meaning nothing was changed. A zero R3 byte (saved in R10)
// then shows a message; a nonzero one stays silent.
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
ctx.R0 = ctx.R10;
uint tmp428 = ctx.R0;
ctx.Z = tmp428 == /* 0x0 */ 0;
if (!ctx.Z)
{
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, (byte)1U, (byte)1U, 1);
    ctx.R0 = /* 0x81004E8 */ 135267560U;
    ctx.R2 = Loads.Word(ctx.R0, 471931937U);
    ctx.R0 = ctx.R5;
    uint tmp429 = ctx.R4;
    uint tmp430 = /* 0x0 */ 0;
    uint tmp431 = tmp429 + tmp430;
    ctx.N = (int)tmp431 < 0;
    ctx.Z = tmp431 == 0U;
    ctx.C = tmp431 < tmp429;
    ctx.V = (int)((tmp429 ^ tmp431) & (tmp430 ^ tmp431)) < 0;
    ctx.R1 = tmp431;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134717619U;
    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
    if (IsUnwinding && !TryResumeAt(134717618U))
        return;
}
// Every path that passes both validity checks calls UpdateStatusIconFlags(R4) exactly once here
// before the exit.
label0:
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint tmp432 = ctx.R4;
uint tmp433 = /* 0x0 */ 0;
uint tmp434 = tmp432 + tmp433;
ctx.N = (int)tmp434 < 0;
ctx.Z = tmp434 == 0U;
ctx.C = tmp434 < tmp432;
ctx.V = (int)((tmp432 ^ tmp434) & (tmp433 ^ tmp434)) < 0;
ctx.R0 = tmp434;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134717625U;
Funcs.UpdateStatusIconFlags(ctx);
if (IsUnwinding && !TryResumeAt(134717624U))
    return;
// label1 undoes the prologue in reverse. It drops the local word, pops three words into R3–R5 and
// copies them back to R8–R10, pops R4–R7, then pops the saved return address into R0.
label1:
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0U, (byte)2U, (byte)1U, 2);
ctx.R13 += 4;
uint local160 = ctx.R13;
uint tmp435 = local160;
ctx.R3 = Memory.Read32(tmp435, 1184974497U);
ctx.R4 = Memory.Read32(tmp435 + 4, 1184974497U);
ctx.R5 = Memory.Read32(tmp435 + 8, 1184974497U);
Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp435, 3);
ctx.R13 = local160 + 12;
ctx.R8 = ctx.R3;
ctx.R9 = ctx.R4;
ctx.R10 = ctx.R5;
uint local164 = ctx.R13;
uint tmp436 = local164;
ctx.R4 = Memory.Read32(tmp436, 1191200512U);
ctx.R5 = Memory.Read32(tmp436 + 4, 1191200512U);
ctx.R6 = Memory.Read32(tmp436 + 8, 1191200512U);
ctx.R7 = Memory.Read32(tmp436 + 12, 1191200512U);
Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp436, 4);
ctx.R13 = local164 + 16;
uint local168 = ctx.R13;
uint tmp437 = local168;
ctx.R0 = Memory.Read32(tmp437, 82314472U);
ctx.R13 = local168 + 4;
uint tmp438 = ctx.R0;
// A popped address equal to ra, with bit 0 ignored, simply returns. Any other target inside the
// 426 bytes starting at 134717218 throws JumpError, and every remaining target goes to
// IndirectJump.
Scheduler.Cycles += CPUTiming.JumpCycles(tmp438, (tmp438 & 1) > 0U);
if ((tmp438 & ~1U) != ra)
{
    if ((tmp438 & ~1U) - 134717218 < 426U) {
        throw JumpError("sub_8079F20", 134717638, tmp438);
    }
    IndirectJump(ctx, tmp438);
}
        }
    }
}
