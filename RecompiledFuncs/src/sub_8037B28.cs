/*
 * Two routines that step through guest instructions on a shared RecompContext. Registers R0–R14
 * and the N/Z/C/V flags live in ctx, and guest memory goes through Memory and Loads. Each step
 * adds its cost to Scheduler.Cycles, and Recomp.HandleEvents runs once NextEvent is reached.
 * sub_8037B28 zeroes and fills a 20-byte stack buffer, then polls several callees in a loop
 * bounded by a counter in guest memory, and returns a small code in R0. sub_8037C10 returns one of
 * two adjacent guest words, chosen by its argument and a callee's result. After every call, both
 * check for unwinding, and both finish by comparing the popped return address with the R14 seen at
 * entry.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
/// <summary>
/// The entry R0 is kept in R4 and later written into the buffer. The result in R0 is 1 when the
/// input poll gives 2 or 3 or the status is 5. It is 2 for status 3, 3 for status 4, and 15 once
/// the retry counter passes its limit. After status 2, it is 5, 0 or 4, depending on two further
/// checks.
/// </summary>
public static void sub_8037B28(RecompContext ctx) {
    // The low mode bit is masked off so the exit compares only the address part of the popped
    // return value.
    uint entry_lr = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
    // Pending events are serviced before the body runs, so a long chain of calls cannot start past
    // the event deadline.
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    // Push of R4, R5 and R14: the lowest register goes to the lowest address, matching the order
    // the pops at L8 read them back.
    uint __addr = ctx.R13;
    Memory.Write32(__addr - 12, ctx.R4);
    Memory.Write32(__addr - 12 + 4, ctx.R5);
    Memory.Write32(__addr - 12 + 8, ctx.R14);
    // The timing helper's credit for three consecutive word stores is taken off the fetch cost
    // added above.
    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr - 12, 3);
    ctx.R13 = ctx.R13 - 12;
    // sub sp #20
    ctx.R13 = ctx.R13 - 20;
    // adds r4 r0 #0
    {
        // The argument is copied into R4, which the callees must preserve, so it survives the
        // calls until it is stored at offset 16 of the buffer.
        uint a = ctx.R0;
        uint b = 0u;
        uint result = (uint)(a + b);
        ctx.R4 = result;
        ctx.C = result < a;
        ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
    }
    // movs r5 #0
    {
        uint result = 0u;
        ctx.N = (((int)result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.R5 = result;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // bl sub_800D414
    ctx.R14 = 134445877;
    // R14 holds the resume address with its low bit set; TryResumeAt below gets the same address
    // without that bit.
    Funcs.sub_800D414(ctx);
    // If a callee started unwinding and execution cannot resume here, returning at once passes the
    // unwind up to the caller with the guest stack left as it is.
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134445876)) {
        return;
    }
    // The word at this fixed address becomes the retry counter that the L0 path compares and
    // increments; zeroing it here starts the count.
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 1, 2, 1);
    // ldr r0 38
    ctx.R0 = 33745976;
    // str r5 0(r0 #0)
    Memory.Write32(ctx.R0, ctx.R5);
    // ldr r5 L0+140
    ctx.R5 = 135163472;
    // mov r0 r13
    ctx.R0 = ctx.R13;
    // movs r1 #0
    {
        // MemoryFill8 gets R0 = SP, R1 = 0 and R2 = 20, which zeroes the whole local area reserved
        // by the sub of 20.
        uint result = 0u;
        ctx.N = (((int)result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.R1 = result;
    }
    // movs r2 #20
    {
        uint result = 20u;
        ctx.N = (((int)result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.R2 = result;
    }
    // bl MemoryFill8
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134445893;
    Funcs.MemoryFill8(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134445892)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    // mov r0 r13
    ctx.R0 = ctx.R13;
    // adds r1 r5 #0
    {
        // The strcpy source is the constant pointer loaded into R5 above, and the destination in
        // R0 is the freshly zeroed buffer at SP.
        uint a = ctx.R5;
        uint b = 0u;
        uint result = (uint)(a + b);
        ctx.R1 = result;
        ctx.N = (((int)result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.C = result < a;
        ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
    }
    // bl strcpy
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134445901;
    Funcs.strcpy(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134445900)) {
        return;
    }
    // After the copy, the argument overwrites offset 16, the last word of the 20-byte area, so
    // only bytes 0–15 keep copied text.
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
    // str r4 16(r13)
    Memory.Write32(ctx.R13 + 16, ctx.R4);
    // mov r0 r13
    ctx.R0 = ctx.R13;
    // movs r1 #20
    {
        // sub_800D59C gets the buffer address and its size, 20.
        uint result = 20u;
        ctx.N = (((int)result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.R1 = result;
    }
    // bl sub_800D59C
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134445911;
    Funcs.sub_800D59C(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134445910)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    // b L1
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // The first pass skips the status dispatch and the counter check and goes straight to the poll
    // at L1.
    goto L1;
// Reached only by the backward branch taken when the status is not 2; events are checked here
// because this is a loop head.
L0:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    // cmp r5 #3
    {
        // R5 holds the status from sub_800D33C. Statuses 3, 4 and 5 each leave through their own
        // exit path; any other value reaches the counter check.
        uint n = ctx.R5;
        uint m = 3u;
        uint result = (uint)(n - m);
        ctx.N = ((result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.C = n >= m;
        ctx.V = (int)((n ^ m) & (n ^ result)) < 0;
    }
    if (ctx.Z) {
        // beq L2
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L2;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // cmp r5 #4
    {
        uint n = ctx.R5;
        uint m = 4u;
        uint result = (uint)(n - m);
        ctx.N = ((result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.C = n >= m;
        ctx.V = (int)((n ^ m) & (n ^ result)) < 0;
    }
    if (ctx.Z) {
        // beq L3
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L3;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // cmp r5 #5
    {
        uint n = ctx.R5;
        uint m = 5u;
        uint result = (uint)(n - m);
        ctx.N = ((result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.C = n >= m;
        ctx.V = (int)((n ^ m) & (n ^ result)) < 0;
    }
    if (ctx.Z) {
        // beq L5
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L5;
    }
    // The counter is compared signed with the loaded limit 1799. Counts 0 through 1799 are
    // incremented and the poll repeats, so after the first pass at most 1800 retries happen before
    // a count of 1800 sends control to L4, unless a callee also writes that word.
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
    // ldr r2 38
    ctx.R2 = 33745976;
    // ldr r1 0(r2 #0)
    ctx.R1 = Loads.Word(ctx.R2, 1115767425);
    // ldr r0 L0+144
    ctx.R0 = 1799;
    // cmp r1 r0
    {
        uint n = ctx.R1;
        uint m = ctx.R0;
        uint result = (uint)(n - m);
        ctx.N = ((result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.C = n >= m;
        ctx.V = (int)((n ^ m) & (n ^ result)) < 0;
    }
    if (!ctx.Z && ctx.N == ctx.V) {
        // bgt L4
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L4;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // adds r0 r1 #1
    {
        // The incremented count is written back through R2, which still holds the counter's
        // address.
        uint a = ctx.R1;
        uint b = 1u;
        uint result = (uint)(a + b);
        ctx.R0 = result;
        ctx.C = result < a;
        ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
    }
    // str r0 0(r2 #0)
    Memory.Write32(ctx.R2, ctx.R0);
// R4 is reset on every entry, whether from the first pass or from a retry.
L1:
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    // movs r4 #0
    {
        uint result = 0u;
        ctx.N = (((int)result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.R4 = result;
    }
    uint __localif1;
    // R4 goes from 0 to 1 before the signed greater-than-zero test, so the break is taken on the
    // first pass. The body runs once per entry into L1 unless the 2-or-3 branch leaves it.
    while (true) {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        // bl sub_80373C4
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134445953;
        Funcs.sub_80373C4(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134445952)) {
            return;
        }
        // bl GetMenuInput
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134445957;
        // GetMenuInput's R0 result is tested right after this call, before any other call can
        // replace it.
        Funcs.GetMenuInput(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134445956)) {
            return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // cmp r0 #3
        {
            // Signed tests: results above 3 skip straight to the increment, and 2 or 3 jump to L5
            // and return 1. Below 2 falls through, including 0xFFFFFFFF, which compares as -1.
            uint n = ctx.R0;
            uint m = 3u;
            uint result = (uint)(n - m);
            ctx.N = ((result >> 31) & 1) != 0;
            ctx.Z = (result == 0);
            // C is left from the earlier add; the branch below reads only Z, N and V.
            ctx.V = (int)((n ^ m) & (n ^ result)) < 0;
        }
        if (!ctx.Z && ctx.N == ctx.V) {
            // bgt
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r0 #2
            {
                uint n = ctx.R0;
                uint m = 2u;
                uint result = (uint)(n - m);
                ctx.N = ((result >> 31) & 1) != 0;
                ctx.Z = (result == 0);
                ctx.C = n >= m;
                ctx.V = (int)((n ^ m) & (n ^ result)) < 0;
            }
            if (ctx.N == ctx.V) {
                // bge L5
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L5;
            }
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // adds r4 r4 #1
        {
            uint a = ctx.R4;
            uint b = 1u;
            uint result = (uint)(a + b);
            ctx.R4 = result;
            ctx.C = result < a;
            ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
        }
        // cmp r4 #0
        __localif1 = ctx.R4;
        uint m1 = 0u;
        uint n1 = __localif1 - m1;
        ctx.N = (((int)n1 >> 31) & 1) != 0;
        ctx.Z = (n1 == 0);
        ctx.C = __localif1 >= m1;
        ctx.V = (int)((__localif1 ^ m1) & (__localif1 ^ n1)) < 0;
        if (!ctx.Z && ctx.N == ctx.V) {
            break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    // bl sub_800D33C
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134445975;
    // The result of sub_800D33C is kept in R5 as the status across the sub_800D570 call.
    Funcs.sub_800D33C(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134445974)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // adds r5 r0 #0
    {
        uint n = ctx.R0;
        uint m = 0u;
        uint result = (uint)(n + m);
        ctx.N = (((int)result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.C = result < n;
        ctx.V = (int)((n ^ result) & (m ^ result)) < 0;
        ctx.R5 = result;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // bl sub_800D570
    ctx.R14 = 134445981;
    Funcs.sub_800D570(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134445980)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // cmp r5 #2
    {
        uint n = ctx.R5;
        uint m = 2u;
        uint result = (uint)(n - m);
        ctx.N = ((result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.C = n >= m;
        ctx.V = (int)((n ^ m) & (n ^ result)) < 0;
    }
    // bne L0
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L0;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // bl sub_800D600
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134445989;
    Funcs.sub_800D600(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134445988)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // lsls r0 r0 #24
    ctx.R0 = ctx.R0 << 24;
    // cmp r0 #0
    {
        uint n = ctx.R0;
        uint m = 0u;
        uint result = (uint)(n - m);
        ctx.N = ((result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.C = n >= m;
        ctx.V = (int)((n ^ m) & (n ^ result)) < 0;
    }
    // beq L6
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L6;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // bl sub_8037A48
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134445999;
    // A nonzero low byte from sub_8037A48 leads to L9 and a result of 0; zero gives a result of 4.
    Funcs.sub_8037A48(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134445998)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // lsls r0 r0 #24
    ctx.R0 = ctx.R0 << 24;
    // cmp r0 #0
    {
        uint n = ctx.R0;
        uint m = 0u;
        uint result = (uint)(n - m);
        // N is not updated here; only Z is tested below.
        ctx.Z = (result == 0);
        ctx.C = n >= m;
        ctx.V = (int)((n ^ m) & (n ^ result)) < 0;
    }
    // bne L9
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L9;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // movs r4 #4
    {
        // The result is parked in R4, which the two following calls preserve; L7 copies it into
        // R0.
        uint result = 4u;
        ctx.N = (((int)result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.R4 = result;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // bl sub_800D520
    ctx.R14 = 134446011;
    // Every exit path calls sub_800D520 and then sub_800D510, in this order, before the result is
    // set.
    Funcs.sub_800D520(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134446010)) {
        return;
    }
    // bl sub_800D510
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134446015;
    Funcs.sub_800D510(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134446014)) {
        return;
    }
    // b L7
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L7;
L9:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // bl sub_800D520
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134446021;
    Funcs.sub_800D520(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134446020)) {
        return;
    }
    // bl sub_800D510
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134446025;
    Funcs.sub_800D510(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134446024)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // movs r4 #0
    ctx.R4 = 0u;
    // b L7
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L7;
L2:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // bl sub_800D520
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134446033;
    Funcs.sub_800D520(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134446032)) {
        return;
    }
    // bl sub_800D510
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134446037;
    Funcs.sub_800D510(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134446036)) {
        return;
    }
    // Paths L2 through L5 put their result straight into R0 and jump to L8, skipping the copy at
    // L7 that would replace R0 with R4.
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // movs r0 #2
    {
        uint result = 2u;
        ctx.N = (((int)result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.R0 = result;
    }
    // b L8
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L8;
L3:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // bl sub_800D520
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134446045;
    Funcs.sub_800D520(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134446044)) {
        return;
    }
    // bl sub_800D510
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134446049;
    Funcs.sub_800D510(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134446048)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // movs r0 #3
    {
        uint result = 3u;
        ctx.N = (((int)result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.R0 = result;
    }
    // b L8
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L8;
// Reached when the retry counter exceeds the limit; the result is 15.
L4:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // bl sub_800D520
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134446057;
    Funcs.sub_800D520(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134446056)) {
        return;
    }
    // bl sub_800D510
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134446061;
    Funcs.sub_800D510(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134446060)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // movs r0 #15
    {
        uint result = 15u;
        ctx.N = (((int)result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.R0 = result;
    }
    // b L8
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L8;
// Shared by status 5 and by a poll result of 2 or 3.
L5:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // bl sub_800D520
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134446069;
    Funcs.sub_800D520(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134446068)) {
        return;
    }
    // bl sub_800D510
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134446073;
    Funcs.sub_800D510(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134446072)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // movs r0 #1
    {
        uint result = 1u;
        ctx.N = (((int)result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.R0 = result;
    }
    // b L8
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L8;
// Falls through into L7 without a branch after setting R4 to 5.
L6:
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // movs r4 #5
    {
        uint result = 5u;
        ctx.N = (((int)result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.R4 = result;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // bl sub_800D520
    ctx.R14 = 134446083;
    Funcs.sub_800D520(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134446082)) {
        return;
    }
    // bl sub_800D510
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134446087;
    Funcs.sub_800D510(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134446086)) {
        return;
    }
L7:
    // adds r0 r4 #0
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    {
        // Moves the result kept in R4 into R0, the return register.
        uint n = ctx.R4;
        uint result = (uint)(n + 0u);
        ctx.N = (((int)result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.C = result < n;
        ctx.V = (int)((n ^ result) & (0u ^ result)) < 0;
        ctx.R0 = result;
    }
// Releases the 20-byte buffer, restores the R4 and R5 saved at entry, and pops the return address
// into R1.
L8:
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    // add sp #20
    ctx.R13 = ctx.R13 + 20;
    uint __addr22 = ctx.R13;
    // pop {r4-r5}
    ctx.R4 = Memory.Read32(__addr22, 1191724808);
    ctx.R5 = Memory.Read32(__addr22 + 4, 1191724808);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr22, 2);
    ctx.R13 = __addr22 + 8;
    // pop {r1}
    ctx.R1 = Memory.Read32(ctx.R13, 3036722432);
    ctx.R13 += 4;
    // bx r1
    uint _dest1 = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(_dest1, (_dest1 & 1) != 0);
    // A matching address returns normally to the C# caller. Because the subtraction is unsigned,
    // addresses below the base wrap to large values, so this is a single range test. A target
    // inside the range raises JumpError, and any other target goes to IndirectJump and then
    // returns.
    if ((_dest1 & ~1u) != entry_lr) {
        bool local_funcs = (_dest1 & ~1u) - 134445866 < 230;
        if (local_funcs) {
            // No valid jump table.
            throw Recomp.JumpError("sub_8037B28", 134446094, _dest1);
        }
        Recomp.IndirectJump(ctx, _dest1);
        return;
    }
}

/// <summary>
/// Returns in R0 the word 4 bytes past a fixed address when exactly one of the argument's low byte
/// and sub_800D588's low byte is nonzero, and the word at that address otherwise. For example,
/// argument 1 with callee result 0 loads the second word, while 0 and 0 load the first.
/// </summary>
public static void sub_8037C10(RecompContext ctx) {
    uint entry_lr = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    uint __addr = ctx.R13;
    // Only R14 is pushed, because this routine keeps nothing else across its call.
    Memory.Write32(__addr - 4, ctx.R14);
    ctx.R13 = ctx.R13 - 4;
    // lsls r0 r0 #24
    ctx.R0 = ctx.R0 << 24;
    // cmp r0 #0
    {
        uint n = ctx.R0;
        uint m = 0u;
        uint result = (uint)(n - m);
        ctx.N = ((result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.C = n >= m;
        ctx.V = (int)((n ^ m) & (n ^ result)) < 0;
    }
    // beq L0
    uint _localif7;
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L0;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // bl sub_800D588
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134446109;
    // Both branches make the same call; only the sense of the test that follows is reversed.
    Funcs.sub_800D588(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134446108)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // lsls r0 r0 #24
    ctx.R0 = ctx.R0 << 24;
    // cmp r0 #0
    _localif7 = ctx.R0;
    uint m2 = 0u;
    uint n2 = _localif7 - m2;
    ctx.N = (((int)n2 >> 31) & 1) != 0;
    ctx.Z = (n2 == 0);
    ctx.C = _localif7 >= m2;
    ctx.V = (int)((_localif7 ^ m2) & (_localif7 ^ n2)) < 0;
    // bne L6
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L6;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    // b L1
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L1;
L0:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // bl sub_800D588
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134446121;
    Funcs.sub_800D588(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134446120)) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // lsls r0 r0 #24
    ctx.R0 = ctx.R0 << 24;
    // cmp r0 #0
    {
        uint n = ctx.R0;
        uint m = 0u;
        uint result = (uint)(n - m);
        ctx.N = ((result >> 31) & 1) != 0;
        ctx.Z = (result == 0);
        ctx.C = n >= m;
        ctx.V = (int)((n ^ m) & (n ^ result)) < 0;
    }
    // beq L6
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L6;
    }
L1:
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
    // ldr r0 r0 #4
    ctx.R0 = Loads.Word(33745984 + 4, 3963677760);
    // b L2
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L2;
L6:
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
    // ldr r0 r0 #0
    ctx.R0 = Loads.Word(33745984, 1191724808);
L2:
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    // pop {r1}
    uint __addr10 = ctx.R13;
    // R0 still holds the loaded word, which is the routine's result.
    ctx.R1 = Memory.Read32(__addr10, 3963677760);
    ctx.R13 = __addr10 + 4;
    // bx r1
    uint _dest2 = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(_dest2, (_dest2 & 1) != 0);
    if ((_dest2 & ~1u) != entry_lr) {
        // Same exit check as in sub_8037B28, over a range 50 wide.
        bool local_funcs = (_dest2 & ~1u) - 134446098 < 50;
        if (local_funcs) {
            // No valid jump table.
            throw Recomp.JumpError("sub_8037C10", 134446142, _dest2);
        }
        Recomp.IndirectJump(ctx, _dest2);
        return;
    }
}
        }
    }
}
