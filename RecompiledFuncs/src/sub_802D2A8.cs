/*
 * Runs one guest routine against the shared CPU context. It saves R4 and the return address on the
 * emulated stack, reads an index through a fixed base pointer, and dispatches through a 17-entry
 * table of code addresses to one handler. Handlers call helper routines (dialogue and menu boxes,
 * job-slot updates, rescue-scenario marking, further state changes through sub_802D1A0), passing
 * arguments in R0–R3 and, for some, in a 20-byte outgoing stack area. Apart from the SwitchError
 * throw, each path either returns at once when a callee leaves the runtime unwinding elsewhere, or
 * ends in the common epilogue, which restores R4 and jumps to the saved return address. Cycle
 * costs are added to the scheduler block by block, and pending events are handled only on entry.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics;
#pragma warning disable CS1591
#pragma warning disable CS0414 // suppress warning about things unused
#pragma warning disable CS0162 // suppress warning about unreachable code
#pragma warning disable CS0164 // suppress warning abouts labels not referenced
#pragma warning disable CS0219 // suppress warning about things set and never used


namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
public static void sub_802D2A8(LibRecomp.RecompContext ctx) {
    // The low bit of the incoming link register is cleared so that it can be compared, in the
    // epilogue, with the popped return address after that value's low bit is also masked off.
    uint returnAddress = ctx.R14 & ~(uint)1;
// Entry cost is charged first; if that reaches the scheduler's next event time, HandleEvents runs
// before any guest state is touched.
AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 2, 1);
    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
    LibRecomp.Recomp.HandleEvents(ctx);
    }
    // R4 and R14 are pushed as a pair: R4 at the lower address (sp−8) and R14 at sp−4. The
    // epilogue pops them in that same order, so the layout must stay matched.
    uint sp = ctx.R13;
    uint pushBase = sp - 8u;
    AGBModern.Memory.Write32(pushBase, ctx.R4);
    AGBModern.Memory.Write32(pushBase + 4u, ctx.R14);
    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushBase, 2);
    ctx.R13 = sp - 8u;
    // Reserves 20 bytes below the saved pair. showMenuDialogue fills exactly five words (R13+0 to
    // R13+16) and the sub_8012D60 calls use two, so stacked arguments never reach the saved R4.
    ctx.R13 -= 20u;
    // R1 becomes a fixed base address. The index is found by loading a pointer from it and then a
    // word from that pointer.
    ctx.R1 = 33796856u;
    ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 470555660u);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 672147472u);
    // R4 keeps the base for the handlers that read through ctx.R4. Because R4 is saved and
    // restored, it survives the helper calls within this method.
    ctx.R4 = ctx.R1;
    {
        // Flag blocks like this one compute the subtraction a compare performs: C is set when no
        // unsigned borrow occurs, and V when the signed result overflows. The branches below test
        // only these flags.
        uint tmp_0 = ctx.R0;
        uint tmp_1 = 16u;
        uint tmp_2 = tmp_0 - tmp_1;
        ctx.N = (int)tmp_2 < 0;
        ctx.Z = tmp_2 == 0;
        ctx.C = tmp_0 >= tmp_1;
        ctx.V = (int)((tmp_0 ^ tmp_1) & (tmp_0 ^ tmp_2)) < 0;
    }
    // Unsigned bounds check. With R0 = 16 the difference is 0, so Z is set and dispatch continues.
    // With R0 = 17, C is set and Z is clear, so control goes to the epilogue. A negative index
    // such as 0xFFFFFFFF is also above 16 unsigned and takes the epilogue path, so only 0 to 16
    // reach the table.
    if (!ctx.C || ctx.Z)
    {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto epilogue;
    }
AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
    // Scales the index by 4 and adds the table base, then loads the entry. For example, index 3
    // reads the word 12 bytes past the base.
    ctx.R0 = ctx.R0 << 0x00000002;
    ctx.R1 = 134402764u;
    {
        uint tmp_3 = ctx.R0;
        uint tmp_4 = ctx.R1;
        uint tmp_5 = tmp_3 + tmp_4;
        ctx.N = (int)tmp_5 < 0;
        ctx.Z = tmp_5 == 0;
        ctx.C = tmp_5 < tmp_3;
        ctx.V = (int)((tmp_3 ^ tmp_5) & (tmp_4 ^ tmp_5)) < 0;
        ctx.R0 = tmp_5;
    }
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3002643192u);
    uint jumpValue = ctx.R0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // The entry's low bit is cleared before matching, so the same address with or without the low
    // bit set selects the same label. 0x802D59A leads straight to the epilogue with nothing done.
    uint switchTarget = jumpValue & ~(uint)1;
    switch (switchTarget) {
        case 0x802D310:
            goto label_802D310;
        case 0x802D398:
            goto label_802D398;
        case 0x802D3B4:
            goto label_802D3B4;
        case 0x802D3C4:
            goto label_802D3C4;
        case 0x802D3D4:
            goto label_802D3D4;
        case 0x802D3E4:
            goto label_802D3E4;
        case 0x802D3F4:
            goto label_802D3F4;
        case 0x802D404:
            goto label_802D404;
        case 0x802D498:
            goto label_802D498;
        case 0x802D4C8:
            goto label_802D4C8;
        case 0x802D4E4:
            goto label_802D4E4;
        case 0x802D4F0:
            goto label_802D4F0;
        case 0x802D4F8:
            goto label_802D4F8;
        case 0x802D524:
            goto label_802D524;
        case 0x802D558:
            goto label_802D558;
        case 0x802D576:
            goto label_802D576;
        case 0x802D59A:
            goto epilogue;
    }
    // Reached only when the loaded entry matches none of the listed addresses. The raw entry,
    // including its low bit, goes into the error.
    throw LibRecomp.Recomp.SwitchError("sub_802D2A8", 134402754u, jumpValue);
label_802D310:
AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 1, 1);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4033474665u);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 12u, 4207737548u);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // Each call first puts an odd return address in R14. After the call, if the runtime is
    // unwinding and TryResumeAt, given that address minus one, does not resume here, the method
    // returns immediately. The epilogue is skipped on that path, so the stack is not restored
    // here.
    ctx.R14 = 134402841u;
    Funcs.IsMailinJobSlot(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134402840u))
        return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Shifting left by 24 keeps only the low byte of the helper's result for the zero test. A
    // return of 0x100 becomes 0 and counts as false, while 0x01 becomes 0x01000000 and counts as
    // true.
    ctx.R0 = ctx.R0 << 0x00000018;
    {
        uint tmp_6 = ctx.R0;
        uint tmp_7 = 0u;
        uint tmp_8 = tmp_6 - tmp_7;
        ctx.N = (int)tmp_8 < 0;
        ctx.Z = tmp_8 == 0;
        ctx.C = tmp_6 >= tmp_7;
        ctx.V = (int)((tmp_6 ^ tmp_7) & (tmp_6 ^ tmp_8)) < 0;
    }
    // A zero low byte continues with the next check at sub_8096F50. A non-zero byte passes 3 to
    // sub_802D1A0 and leaves.
    if (ctx.Z)
    {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.N = (int)((ctx.R0 = 3u)) < 0;
        ctx.Z = ctx.R0 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134402853u;
        Funcs.sub_802D1A0(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134402852u))
            return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto epilogue;
    }
// Second check in the chain. A non-zero low byte from sub_8096F50 passes 4 to sub_802D1A0 and
// leaves.
AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 1, 1);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4033474665u);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 12u, 4262592017u);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134402863u;
    Funcs.sub_8096F50(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134402862u))
        return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 0x00000018;
    {
        uint tmp_9 = ctx.R0;
        uint tmp_10 = 0u;
        uint tmp_11 = tmp_9 - tmp_10;
        ctx.Z = tmp_11 == 0;
        ctx.C = tmp_9 >= tmp_10;
        ctx.V = (int)((tmp_9 ^ tmp_10) & (tmp_9 ^ tmp_11)) < 0;
    }
    if (ctx.Z)
    {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.N = (int)((ctx.R0 = 4u)) < 0;
        ctx.Z = ctx.R0 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134402875u;
        Funcs.sub_802D1A0(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134402874u))
            return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto epilogue;
    }
// R1 keeps the loaded pointer so that, when the byte matches, R1+16 can be passed to sub_8096C08
// without another load.
AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 2, 1);
    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 2021685376u);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R1 + 12u, 671361028u);
    ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 0x00000002, 3507736851u);
    {
        uint tmp_12 = ctx.R0;
        uint tmp_13 = 4u;
        uint tmp_14 = tmp_12 - tmp_13;
        ctx.N = (int)tmp_14 < 0;
        ctx.Z = tmp_14 == 0;
        ctx.C = tmp_12 >= tmp_13;
        ctx.V = (int)((tmp_12 ^ tmp_13) & (tmp_12 ^ tmp_14)) < 0;
    }
    // Unless the byte at offset 2 equals 4, this block is skipped and flow goes to the
    // accepted-job count check. When it equals 4, the outcome depends on sub_8096C08 and, if that
    // returns non-zero, on sub_802DAA8.
    if (!ctx.Z)
    {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = ctx.R1;
        {
            uint tmp_15 = ctx.R0;
            uint tmp_16 = 16u;
            uint tmp_17 = tmp_15 + tmp_16;
            ctx.N = (int)tmp_17 < 0;
            ctx.Z = tmp_17 == 0;
            ctx.C = tmp_17 < tmp_15;
            ctx.V = (int)((tmp_15 ^ tmp_17) & (tmp_16 ^ tmp_17)) < 0;
            ctx.R0 = tmp_17;
        }
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134402895u;
        // A zero low byte from sub_8096C08 falls through to the accepted-job count check instead
        // of ending here.
        Funcs.sub_8096C08(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134402894u))
            return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R0 << 0x00000018;
        {
            uint tmp_18 = ctx.R0;
            uint tmp_19 = 0u;
            uint tmp_20 = tmp_18 - tmp_19;
            ctx.N = (int)tmp_20 < 0;
            ctx.Z = tmp_20 == 0;
            ctx.C = tmp_18 >= tmp_19;
            ctx.V = (int)((tmp_18 ^ tmp_19) & (tmp_18 ^ tmp_20)) < 0;
        }
        if (ctx.Z)
        {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134402905u;
            // The value passed on depends on this result: a non-zero low byte passes 9 to
            // sub_802D1A0, a zero byte passes 5. Both paths then leave.
            Funcs.sub_802DAA8(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134402904u))
                return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 0x00000018;
            {
                uint tmp_21 = ctx.R0;
                uint tmp_22 = 0u;
                uint tmp_23 = tmp_21 - tmp_22;
                ctx.Z = tmp_23 == 0;
                ctx.C = tmp_21 >= tmp_22;
                ctx.V = (int)((tmp_21 ^ tmp_22) & (tmp_21 ^ tmp_23)) < 0;
            }
            if (ctx.Z)
            {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = (int)((ctx.R0 = 9u)) < 0;
                ctx.Z = ctx.R0 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134402917u;
                Funcs.sub_802D1A0(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134402916u))
                    return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            }
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = (int)((ctx.R0 = 5u)) < 0;
            ctx.Z = ctx.R0 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134402925u;
            Funcs.sub_802D1A0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134402924u))
                return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto epilogue;
        }
    }
// GetNumAcceptedJobs takes no argument set here, so R0 still holds whatever the previous step left
// in it.
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134402931u;
    Funcs.GetNumAcceptedJobs(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134402930u))
        return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    {
        uint tmp_24 = ctx.R0;
        uint tmp_25 = 7u;
        uint tmp_26 = tmp_24 - tmp_25;
        ctx.N = (int)tmp_26 < 0;
        ctx.Z = tmp_26 == 0;
        ctx.C = tmp_24 >= tmp_25;
        ctx.V = (int)((tmp_24 ^ tmp_25) & (tmp_24 ^ tmp_26)) < 0;
    }
    // Signed test for count ≤ 7. A count of 7 sets Z, and a count of 3 makes N equal V with Z
    // clear only after the signed compare... In effect, any count of 7 or less goes on to pass 8
    // to sub_802D1A0. A count of 8 or more calls sub_802DADC, whose low byte then selects 10
    // (non-zero) or 6 (zero).
    if (ctx.Z || ctx.N != ctx.V)
    {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134402939u;
        Funcs.sub_802DADC(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134402938u))
            return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R0 << 0x00000018;
        {
            uint tmp_27 = ctx.R0;
            uint tmp_28 = 0u;
            uint tmp_29 = tmp_27 - tmp_28;
            ctx.Z = tmp_29 == 0;
            ctx.C = tmp_27 >= tmp_28;
            ctx.V = (int)((tmp_27 ^ tmp_28) & (tmp_27 ^ tmp_29)) < 0;
        }
        if (ctx.Z)
        {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = (int)((ctx.R0 = 10u)) < 0;
            ctx.Z = ctx.R0 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134402951u;
            Funcs.sub_802D1A0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134402950u))
                return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto epilogue;
        }
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.N = (int)((ctx.R0 = 6u)) < 0;
        ctx.Z = ctx.R0 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134402959u;
        Funcs.sub_802D1A0(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134402958u))
            return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto epilogue;
    }
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Final fallback of the chain: reached when every earlier test fell through and the accepted
    // count is 7 or less.
    ctx.N = (int)((ctx.R0 = 8u)) < 0;
    ctx.Z = ctx.R0 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134402967u;
    Funcs.sub_802D1A0(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134402966u))
        return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto epilogue;
label_802D398:
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134402973u;
    // The value sub_802D73C returns in R0 is discarded. R0 is overwritten below with the first
    // argument for the menu box.
    Funcs.sub_802D73C(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134402972u))
        return;
AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 3, 1);
    ctx.R0 = 135134796u;
    ctx.R1 = 33796856u;
    ctx.R3 = LibRecomp.Loads.Word(ctx.R1, 564928940u);
    ctx.R2 = LibRecomp.Loads.Word(ctx.R3 + 112u, 4784201u);
    // 172 shifted left by 1 is 344, so R3 points 344 bytes past the loaded structure. R2 holds the
    // word at offset 112 of the same structure.
    ctx.R1 = 172u;
    ctx.R1 = ctx.R1 << 0x00000001;
    {
        uint tmp_30 = ctx.R3;
        uint tmp_31 = ctx.R1;
        uint tmp_32 = tmp_30 + tmp_31;
        ctx.C = tmp_32 < tmp_30;
        ctx.V = (int)((tmp_30 ^ tmp_32) & (tmp_31 ^ tmp_32)) < 0;
        ctx.R3 = tmp_32;
    }
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto showMenuDialogue;
label_802D3B4:
AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 1, 1);
    // The four handlers from here to label_802D404 share one shape. Each stores a word (2, or 12
    // in the last) at offset 4 of the structure reached through R4, sets R0 to a fixed value, and
    // goes to showDialogue.
    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 1615355976u);
    ctx.R0 = 2u;
    AGBModern.Memory.Write32((ctx.R1 + 0x00000004), ctx.R0);
    ctx.R0 = 135134876u;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto showDialogue;
label_802D3C4:
AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 1, 1);
    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 1615355976u);
    ctx.R0 = 2u;
    AGBModern.Memory.Write32((ctx.R1 + 0x00000004), ctx.R0);
    ctx.R0 = 135134928u;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto showDialogue;
label_802D3D4:
AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 1, 1);
    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 1615355976u);
    ctx.R0 = 2u;
    AGBModern.Memory.Write32((ctx.R1 + 0x00000004), ctx.R0);
    ctx.R0 = 135135020u;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto showDialogue;
label_802D3E4:
AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 1, 1);
    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 1615355976u);
    ctx.R0 = 2u;
    AGBModern.Memory.Write32((ctx.R1 + 0x00000004), ctx.R0);
    ctx.R0 = 135135140u;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto showDialogue;
label_802D3F4:
AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 1, 1);
    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 1615355976u);
    ctx.R0 = 12u;
    AGBModern.Memory.Write32((ctx.R1 + 0x00000004), ctx.R0);
    ctx.R0 = 135135248u;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto showDialogue;
label_802D404:
AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(1, 2, 3, 3, 1);
    // R4 is reloaded with the same base rather than relying on the value set before dispatch.
    // Later loads in this handler read through it.
    ctx.R4 = 33796856u;
    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 1913156104u);
    ctx.N = (int)((ctx.R0 = 1u)) < 0;
    ctx.Z = ctx.R0 == 0;
    // Only the low byte of R0 (1) is stored at offset 8. The flags set just above are not read
    // before the next compare.
    AGBModern.Memory.Write8((ctx.R1 + 0x00000008), (byte)ctx.R0);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4033474665u);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 12u, 4214422322u);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403093u;
    // The three job-slot calls run in this order, each taking whatever R0 the previous call
    // returned: AcceptJob first, then ShiftJobSlotsDown, then SortJobSlots.
    Funcs.AcceptJob(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403092u))
        return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403097u;
    Funcs.ShiftJobSlotsDown(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403096u))
        return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403101u;
    Funcs.SortJobSlots(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403100u))
        return;
AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 2, 1);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 2021685376u);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 12u, 671361028u);
    ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 0x00000002, 3507474703u);
    {
        uint tmp_33 = ctx.R0;
        uint tmp_34 = 4u;
        uint tmp_35 = tmp_33 - tmp_34;
        ctx.N = (int)tmp_35 < 0;
        ctx.Z = tmp_35 == 0;
        ctx.C = tmp_33 >= tmp_34;
        ctx.V = (int)((tmp_33 ^ tmp_34) & (tmp_33 ^ tmp_35)) < 0;
    }
    // The same offset-2 byte test as in the first handler. Only when it equals 4 do the two copy
    // sequences below run.
    if (!ctx.Z)
    {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134403115u;
        Funcs.sub_8096DD8(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403114u))
            return;
AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 2, 1);
        ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 1766418761u);
        ctx.R1 = LibRecomp.Loads.Word(ctx.R1 + 12u, 573055528u);
        ctx.R1 = LibRecomp.Loads.Word(ctx.R1 + 20u, 4157994965u);
        // R0 still holds sub_8096DD8's return value and goes to MemoryCopy8 as its first argument.
        // R1 is a word loaded through a chain of pointers, and R2 is 40.
        ctx.N = (int)((ctx.R2 = 40u)) < 0;
        ctx.Z = ctx.R2 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134403127u;
        Funcs.MemoryCopy8(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403126u))
            return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134403131u;
        Funcs.sub_8096DE8(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403130u))
            return;
AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 2, 1);
        ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 1770613129u);
        ctx.R1 = LibRecomp.Loads.Word(ctx.R1 + 12u, 578298488u);
        ctx.R1 = LibRecomp.Loads.Word(ctx.R1 + 24u, 4157994965u);
        // Second copy with the same pattern: R0 comes from sub_8096DE8, R1 from the pointer at
        // offset 24 rather than 20, and R2 is 120.
        ctx.N = (int)((ctx.R2 = 120u)) < 0;
        ctx.Z = ctx.R2 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134403143u;
        Funcs.MemoryCopy8(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403142u))
            return;
    }
// Reads the byte at offset 4 and, for values 43 to 46, calls SetRescueScenarioConquered with R1 =
// 1 and R0 one less than the byte. So 43 gives 42, 44 gives 43, 45 gives 44 and 46 gives 45. Any
// other value skips straight to afterScenario.
AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 2, 1);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 2030074112u);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 12u, 673982508u);
    ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 0x00000004, 3490631694u);
    {
        uint tmp_36 = ctx.R0;
        uint tmp_37 = 44u;
        uint tmp_38 = tmp_36 - tmp_37;
        ctx.Z = tmp_38 == 0;
        ctx.C = tmp_36 >= tmp_37;
        ctx.V = (int)((tmp_36 ^ tmp_37) & (tmp_36 ^ tmp_38)) < 0;
    }
    // An exact match on 44 continues past this block to the code that passes 43.
    if (ctx.Z)
    {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        {
            uint tmp_39 = ctx.R0;
            uint tmp_40 = 44u;
            uint tmp_41 = tmp_39 - tmp_40;
            ctx.N = (int)tmp_41 < 0;
            ctx.Z = tmp_41 == 0;
            ctx.V = (int)((tmp_39 ^ tmp_40) & (tmp_39 ^ tmp_41)) < 0;
        }
        // Values signed-greater than 44 go on to the tests against 45 and 46. Smaller values are
        // tested only against 43.
        if (!ctx.Z && ctx.N == ctx.V)
        {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint tmp_42 = ctx.R0;
                uint tmp_43 = 43u;
                uint tmp_44 = tmp_42 - tmp_43;
                ctx.Z = tmp_44 == 0;
                ctx.C = tmp_42 >= tmp_43;
                ctx.V = (int)((tmp_42 ^ tmp_43) & (tmp_42 ^ tmp_44)) < 0;
            }
            if (ctx.Z)
            {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto conquerScenario42;
            }
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto afterScenario;
        }
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        {
            uint tmp_45 = ctx.R0;
            uint tmp_46 = 45u;
            uint tmp_47 = tmp_45 - tmp_46;
            ctx.Z = tmp_47 == 0;
            ctx.C = tmp_45 >= tmp_46;
            ctx.V = (int)((tmp_45 ^ tmp_46) & (tmp_45 ^ tmp_47)) < 0;
        }
        if (ctx.Z)
        {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto conquerScenario44;
        }
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        {
            uint tmp_48 = ctx.R0;
            uint tmp_49 = 46u;
            uint tmp_50 = tmp_48 - tmp_49;
            ctx.Z = tmp_50 == 0;
            ctx.C = tmp_48 >= tmp_49;
            ctx.V = (int)((tmp_48 ^ tmp_49) & (tmp_48 ^ tmp_50)) < 0;
        }
        if (ctx.Z)
        {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto conquerScenario45;
        }
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto afterScenario;
    // Reachable only through the goto from the equal-to-43 test. It passes 42 through the shared
    // call at conquerScenario.
    conquerScenario42:
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.R0 = 42u;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto conquerScenario;
    }
// Reached only when the byte equals 44.
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    ctx.R0 = 43u;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto conquerScenario;
// Falls directly into conquerScenario, which sets R1 and makes the call.
conquerScenario44:
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    ctx.R0 = 44u;
conquerScenario:
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.N = (int)((ctx.R1 = 1u)) < 0;
    ctx.Z = ctx.R1 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403195u;
    Funcs.SetRescueScenarioConquered(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403194u))
        return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto afterScenario;
// This path makes its own call and then falls into afterScenario rather than jumping to it.
conquerScenario45:
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = 45u;
    ctx.N = (int)((ctx.R1 = 1u)) < 0;
    ctx.Z = ctx.R1 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403205u;
    Funcs.SetRescueScenarioConquered(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403204u))
        return;
// Every handler path that runs the job-slot calls ends here, whether or not a scenario was marked.
// It stores 2 at offset 4 and shows a dialogue box with a fixed R0.
afterScenario:
AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 3, 2, 2, 1);
    ctx.R0 = 33796856u;
    ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 1615355976u);
    ctx.R0 = 2u;
    AGBModern.Memory.Write32((ctx.R1 + 0x00000004), ctx.R0);
    ctx.R0 = 135135348u;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto showDialogue;
label_802D498:
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403229u;
    Funcs.sub_802D690(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403228u))
        return;
// Same shape as the label_802D398 tail, but it reads offset 116 and uses R4 to hold 344. R4 is
// overwritten again at showMenuDialogue.
AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(4, 2, 1, 3, 1);
    ctx.R0 = 135135380u;
    ctx.R1 = 33796856u;
    ctx.R3 = LibRecomp.Loads.Word(ctx.R1, 615261356u);
    ctx.R2 = LibRecomp.Loads.Word(ctx.R3 + 116u, 6553700u);
    ctx.R4 = 172u;
    ctx.R4 = ctx.R4 << 0x00000001;
    {
        uint tmp_51 = ctx.R3;
        uint tmp_52 = ctx.R4;
        uint tmp_53 = tmp_51 + tmp_52;
        ctx.C = tmp_53 < tmp_51;
        ctx.V = (int)((tmp_51 ^ tmp_53) & (tmp_52 ^ tmp_53)) < 0;
        ctx.R3 = tmp_53;
    }
// Fills the whole 20-byte outgoing area as five words: 0, 4, 0, 0, 0 at R13+0 to R13+16. It then
// clears R1, while R0, R2 and R3 keep the values set by the jumping handler.
showMenuDialogue:
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 3, 0);
    ctx.R4 = 0u;
    AGBModern.Memory.Write32((ctx.R13 + 0x00000000), ctx.R4);
    ctx.R1 = 4u;
    AGBModern.Memory.Write32((ctx.R13 + 0x00000004), ctx.R1);
    AGBModern.Memory.Write32((ctx.R13 + 0x00000008), ctx.R4);
    AGBModern.Memory.Write32((ctx.R13 + 0x0000000c), ctx.R4);
    AGBModern.Memory.Write32((ctx.R13 + 0x00000010), ctx.R4);
    ctx.N = (int)((ctx.R1 = 0u)) < 0;
    ctx.Z = ctx.R1 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403263u;
    Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403262u))
        return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto epilogue;
label_802D4C8:
AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 1, 1, 1);
    // Stores 11 at offset 4, then falls straight into showDialogue with its own R0.
    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 1615355976u);
    ctx.R0 = 11u;
    AGBModern.Memory.Write32((ctx.R1 + 0x00000004), ctx.R0);
    ctx.R0 = 135135496u;
// Shared dialogue tail. R0 comes from the handler that reached it; R1 = 0, R2 = 0 and R3 = 257 are
// fixed. No stack words are written, so the outgoing area holds whatever it held before.
showDialogue:
AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
    ctx.R3 = 257u;
    ctx.R1 = 0u;
    ctx.N = (int)((ctx.R2 = 0u)) < 0;
    ctx.Z = ctx.R2 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403291u;
    Funcs.CreateDialogueBoxAndPortrait(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403290u))
        return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto epilogue;
label_802D4E4:
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    ctx.R0 = 0u;
    ctx.R1 = 0u;
    ctx.N = (int)((ctx.R2 = 4u)) < 0;
    ctx.Z = ctx.R2 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403311u;
    Funcs.sub_802C4C8(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403310u))
        return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto epilogue;
label_802D4F0:
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.N = (int)((ctx.R0 = 1u)) < 0;
    ctx.Z = ctx.R0 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403319u;
    Funcs.sub_802C640(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403318u))
        return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto epilogue;
label_802D4F8:
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403325u;
    Funcs.DrawJobListMenu(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403324u))
        return;
// After the menu is drawn, this builds arguments from one loaded pointer P. R0 = P+120, R1 = P+280
// (140 shifted left by 1), R3 = P+408 (204 shifted left by 1), and R2 ends as 0.
AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(10, 2, 3, 2, 2);
    ctx.R0 = 33796856u;
    ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 813183096u);
    ctx.R0 = ctx.R2;
    ctx.R0 = ctx.R0 + 120u;
    ctx.R3 = 140u;
    ctx.R3 = ctx.R3 << 0x00000001;
    ctx.R1 = ctx.R2 + ctx.R3;
    ctx.R4 = 204u;
    ctx.R4 = ctx.R4 << 0x00000001;
    {
        uint tmp_54 = ctx.R2;
        uint tmp_55 = ctx.R4;
        uint tmp_56 = tmp_54 + tmp_55;
        ctx.C = tmp_56 < tmp_54;
        ctx.V = (int)((tmp_54 ^ tmp_56) & (tmp_55 ^ tmp_56)) < 0;
        ctx.R3 = tmp_56;
    }
    ctx.R2 = LibRecomp.Loads.Word(ctx.R2 + 108u, 570565122u);
    // Two stacked arguments for sub_8012D60: the word at P+108 at R13+0 and the value 2 at R13+4.
    // R2 is reused for both stores before being cleared.
    AGBModern.Memory.Write32((ctx.R13 + 0x00000000), ctx.R2);
    ctx.R2 = 2u;
    AGBModern.Memory.Write32((ctx.R13 + 0x00000004), ctx.R2);
    ctx.N = (int)((ctx.R2 = 0u)) < 0;
    ctx.Z = ctx.R2 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403359u;
    Funcs.sub_8012D60(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403358u))
        return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto epilogue;
label_802D524:
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403369u;
    Funcs.DrawJobListMenu(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403368u))
        return;
// Calls sub_8012EA4 with R0 = P+120 and R1 = 0. R4 is reloaded with the base so that the pointer
// can be read again after the call.
AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
    ctx.R4 = 33796856u;
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 553656576u);
    {
        uint tmp_57 = ctx.R0;
        uint tmp_58 = 120u;
        uint tmp_59 = tmp_57 + tmp_58;
        ctx.C = tmp_59 < tmp_57;
        ctx.V = (int)((tmp_57 ^ tmp_59) & (tmp_58 ^ tmp_59)) < 0;
        ctx.R0 = tmp_59;
    }
    ctx.N = (int)((ctx.R1 = 0u)) < 0;
    ctx.Z = ctx.R1 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403381u;
    Funcs.sub_8012EA4(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403380u))
        return;
// Argument set for the second sub_8012D60 call, with Q as the newly loaded pointer: R0 = Q+200, R1
// = Q+344 (172 shifted left by 1), R2 = R3 = 0, and stacked words 4 and 3.
AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(8, 2, 3, 0, 1);
    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 818426056u);
    ctx.R0 = ctx.R1;
    ctx.R0 = ctx.R0 + 200u;
    ctx.R2 = 172u;
    ctx.R2 = ctx.R2 << 0x00000001;
    {
        uint tmp_60 = ctx.R1;
        uint tmp_61 = ctx.R2;
        uint tmp_62 = tmp_60 + tmp_61;
        ctx.C = tmp_62 < tmp_60;
        ctx.V = (int)((tmp_60 ^ tmp_62) & (tmp_61 ^ tmp_62)) < 0;
        ctx.R1 = tmp_62;
    }
    ctx.R2 = 4u;
    AGBModern.Memory.Write32((ctx.R13 + 0x00000000), ctx.R2);
    ctx.R2 = 3u;
    AGBModern.Memory.Write32((ctx.R13 + 0x00000004), ctx.R2);
    ctx.R2 = 0u;
    ctx.N = (int)((ctx.R3 = 0u)) < 0;
    ctx.Z = ctx.R3 == 0;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403409u;
    Funcs.sub_8012D60(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403408u))
        return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto epilogue;
label_802D558:
AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 1, 1);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4033474665u);
    ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 0x00000010, 4205509290u);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403425u;
    Funcs.GetJobSlotInfo(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403424u))
        return;
AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
    // R1 becomes the loaded pointer plus 20, the second argument to sub_803B35C.
    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 4027445261u);
    {
        uint tmp_63 = ctx.R1;
        uint tmp_64 = 20u;
        uint tmp_65 = tmp_63 + tmp_64;
        ctx.N = (int)tmp_65 < 0;
        ctx.Z = tmp_65 == 0;
        ctx.C = tmp_65 < tmp_63;
        ctx.V = (int)((tmp_63 ^ tmp_65) & (tmp_64 ^ tmp_65)) < 0;
        ctx.R1 = tmp_65;
    }
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403433u;
    Funcs.sub_803B35C(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403432u))
        return;
AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 1);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1631674689u);
    ctx.R1 = 3u;
    // Stores 3 at offset 20 (0x14) of the structure, then passes that same offset-20 address to
    // sub_802DE84.
    AGBModern.Memory.Write32((ctx.R0 + 0x00000014), ctx.R1);
    {
        uint tmp_66 = ctx.R0;
        uint tmp_67 = 20u;
        uint tmp_68 = tmp_66 + tmp_67;
        ctx.N = (int)tmp_68 < 0;
        ctx.Z = tmp_68 == 0;
        ctx.C = tmp_68 < tmp_66;
        ctx.V = (int)((tmp_66 ^ tmp_68) & (tmp_67 ^ tmp_68)) < 0;
        ctx.R0 = tmp_68;
    }
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403445u;
    Funcs.sub_802DE84(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403444u))
        return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto epilogue;
label_802D576:
AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 823406868u);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R1 + 12u, 4027445261u);
    {
        uint tmp_69 = ctx.R1;
        uint tmp_70 = 20u;
        uint tmp_71 = tmp_69 + tmp_70;
        ctx.N = (int)tmp_71 < 0;
        ctx.Z = tmp_71 == 0;
        ctx.C = tmp_71 < tmp_69;
        ctx.V = (int)((tmp_69 ^ tmp_71) & (tmp_70 ^ tmp_71)) < 0;
        ctx.R1 = tmp_71;
    }
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403457u;
    Funcs.sub_803B35C(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403456u))
        return;
AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 2, 3, 4, 1);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1631674689u);
    ctx.R1 = 3u;
    AGBModern.Memory.Write32((ctx.R0 + 0x00000014), ctx.R1);
    // Advances R0 by 88 so that a single zero byte can be stored at offset 88. R0 is then reloaded
    // from the base.
    ctx.R0 = ctx.R0 + 88u;
    ctx.R1 = 0u;
    AGBModern.Memory.Write8((ctx.R0 + 0x00000000), (byte)ctx.R1);
    // Copies the word found at offset 24 of the object pointed to by offset 12 into offset 100
    // (0x64) of the same structure. It then passes the structure's offset-20 address to
    // sub_802DE84 and falls into the epilogue.
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1770613129u);
    ctx.R1 = LibRecomp.Loads.Word(ctx.R0 + 12u, 1715562049u);
    ctx.R1 = LibRecomp.Loads.Word(ctx.R1 + 24u, 806629396u);
    AGBModern.Memory.Write32((ctx.R0 + 0x00000064), ctx.R1);
    {
        uint tmp_72 = ctx.R0;
        uint tmp_73 = 20u;
        uint tmp_74 = tmp_72 + tmp_73;
        ctx.N = (int)tmp_74 < 0;
        ctx.Z = tmp_74 == 0;
        ctx.C = tmp_74 < tmp_72;
        ctx.V = (int)((tmp_72 ^ tmp_74) & (tmp_73 ^ tmp_74)) < 0;
        ctx.R0 = tmp_74;
    }
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134403483u;
    Funcs.sub_802DE84(ctx);
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134403482u))
        return;
epilogue:
AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    // Releases the 20-byte outgoing area, then pops R4 and the saved return address in push order.
    ctx.R13 += 20u;
    uint r13_0 = ctx.R13;
    ctx.R4 = AGBModern.Memory.Read32(r13_0, 1191200512u);
    ctx.R13 = r13_0 + 4u;
    uint r13_1 = ctx.R13;
    // The return address is popped into R0. Any value left in R0 by the handlers is therefore
    // replaced before control leaves.
    ctx.R0 = AGBModern.Memory.Read32(r13_1, 0u);
    ctx.R13 = r13_1 + 4u;
    uint jump_target = ctx.R0;
// The jump's cycle cost is charged from the target and its low bit.
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(jump_target, (jump_target & 1u) != 0u);
    // When the popped target matches the masked entry link register, the method simply returns to
    // its caller.
    if ((jump_target & ~(uint)1) != returnAddress)
    {
        // A different target falling within the fixed 760-byte window starting at 134402730 throws
        // JumpError. Any other target is passed to IndirectJump.
        if ((jump_target & ~(uint)1) - 134402730u < 760u)
            throw LibRecomp.Recomp.JumpError("sub_802D2A8", 134403488u, jump_target);
        LibRecomp.Recomp.IndirectJump(ctx, jump_target);
    }
}
    }
}
