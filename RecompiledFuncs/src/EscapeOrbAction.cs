/*
 * Two action handlers run against a shared guest CPU context: each charges cycles to the
 * Scheduler, lets pending events run, saves registers on the guest stack held in R13, calls
 * helpers by loading argument registers and a return link into R14, then pops its saved link and
 * returns through it. EscapeOrbAction passes its two incoming arguments to a message routine,
 * choosing the message source by a byte flag, and returns 0. DroughtOrbAction delegates to
 * HandleDroughtOrb and returns 1. After each call, the handler stops if unwinding is in progress
 * and TryResumeAt rejects the resume point.
 */
using System;
using System.Numerics;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;

public static partial class Funcs {
public static partial class Original {
    public static void EscapeOrbAction(RecompContext ctx) {
        // The entry link with bit 0 cleared; the exit path compares the popped link against it to
        // choose between a plain C# return and a redirected jump.
        var returnAddress = ctx.R14 & ~1U;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        uint var_R13 = ctx.R13;
        // Pushes R4, R5, R6 and the link as one 16-byte frame, R4 at the lowest address;
        // SequentialSaving then takes back cycles for the sequential stores.
        uint var_R13_1 = var_R13 - 16;
        Memory.Write32(var_R13_1, ctx.R4);
        Memory.Write32(var_R13_1 + 4, ctx.R5);
        Memory.Write32(var_R13_1 + 8, ctx.R6);
        Memory.Write32(var_R13_1 + 12, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_1, 4);
        ctx.R13 = var_R13 - 16;
        // The incoming arguments in R0 and R1 are moved into R4 and R6, which are restored at exit
        // and so outlive the helper calls.
        ctx.R4 = ctx.R0;
        ctx.R6 = ctx.R1;
        ctx.R0 = 33742744U;
        uint var_R4 = ctx.R4;
        uint var_0U = 0U;
        uint var_R4_plus_0U = var_R4 + var_0U;
        // Adding zero leaves the value unchanged, so C and V always come out false; only R1 = R4
        // matters.
        ctx.C = ((var_R4_plus_0U) < (var_R4));
        ctx.V = (int)((((var_R4 ^ var_R4_plus_0U) & (var_0U ^ var_R4_plus_0U))) & 0x80000000) != 0;
        ctx.R1 = var_R4_plus_0U;
        uint var_0U_1 = 0U;
        ctx.N = (int)(var_0U_1) < 0;
        ctx.Z = var_0U_1 == 0;
        ctx.R2 = var_0U_1;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The link has bit 0 set as the return mode flag; TryResumeAt gets the same address with
        // that bit cleared.
        ctx.R14 = 134594277U;
        SubstitutePlaceholderStringTags(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134594276U)) return;
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
        ctx.R5 = 33797144U;
        // Follows the pointer stored at R5, offsets it by 1646 and reads one byte; a zero byte
        // selects the first branch.
        ctx.R0 = Loads.Word(ctx.R5, 406853696);
        ctx.R1 = 1646U;
        ctx.R0 = ctx.R0 + ctx.R1;
        ctx.R0 = Memory.Read8(ctx.R0, 3490631694);
        uint var_R0 = ctx.R0;
        ctx.Z = var_R0 == 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // The branches differ only in where R2 is loaded from; it becomes the third argument,
            // with R0 = first incoming argument and R1 = second.
            ctx.R0 = 135255236U;
            ctx.R2 = Loads.Word(ctx.R0, 472980529);
            ctx.R0 = ctx.R4;
            uint var_R6_1 = ctx.R6;
            uint var_0U_3 = 0U;
            uint var_R6_plus_0U_1 = var_R6_1 + var_0U_3;
            ctx.N = (int)(var_R6_plus_0U_1) < 0;
            ctx.Z = var_R6_plus_0U_1 == 0;
            ctx.C = ((var_R6_plus_0U_1) < (var_R6_1));
            ctx.V = (int)((((var_R6_1 ^ var_R6_plus_0U_1) & (var_0U_3 ^ var_R6_plus_0U_1))) & 0x80000000) != 0;
            ctx.R1 = var_R6_plus_0U_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134594333U;
            TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134594332U)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 1);
            ctx.R0 = Loads.Word(ctx.R5, 1895919873);
            ctx.R1 = 1U;
            // Only the zero-byte branch does this, writing 1 at offset 4 and offset 17 of two
            // structures reached through pointers at R5.
            Memory.Write8(ctx.R0 + 4, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R5, 536879104);
            Memory.Write8(ctx.R0 + 17, (byte)ctx.R1);
        } else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 135255260U;
            ctx.R2 = Loads.Word(ctx.R0, 472980529);
            ctx.R0 = ctx.R4;
            uint var_R6 = ctx.R6;
            uint var_0U_2 = 0U;
            uint var_R6_plus_0U = var_R6 + var_0U_2;
            ctx.N = (int)(var_R6_plus_0U) < 0;
            ctx.Z = var_R6_plus_0U == 0;
            ctx.C = ((var_R6_plus_0U) < (var_R6));
            ctx.V = (int)((((var_R6 ^ var_R6_plus_0U) & (var_0U_2 ^ var_R6_plus_0U))) & 0x80000000) != 0;
            ctx.R1 = var_R6_plus_0U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134594303U;
            TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134594302U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
        uint var_0U_4 = 0U;
        ctx.N = (int)(var_0U_4) < 0;
        ctx.Z = var_0U_4 == 0;
        ctx.R0 = var_0U_4;
        uint var_R13_2 = ctx.R13;
        uint var_R13_2_1 = var_R13_2;
        ctx.R4 = Memory.Read32(var_R13_2_1, 1191724808U);
        ctx.R5 = Memory.Read32(var_R13_2_1 + 4, 1191724808U);
        ctx.R6 = Memory.Read32(var_R13_2_1 + 8, 1191724808U);
        // R4 to R6 are restored from the frame, then the saved link is popped separately into R1,
        // leaving R13 where it stood at entry.
        Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_2_1, 3);
        ctx.R13 = var_R13_2 + 12;
        uint var_R13_3 = ctx.R13;
        uint var_R13_3_1 = var_R13_3;
        ctx.R1 = Memory.Read32(var_R13_3_1, 0U);
        ctx.R13 = var_R13_3 + 4;
        uint var_R1 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(var_R1, (var_R1 & 1) != 0);
        // A popped link equal to the entry link is a normal return. Otherwise the unsigned
        // subtraction tests for a target inside the 94 bytes from 134594262: 134594272 gives 10
        // and throws, while 134594261 wraps to 4294967295 and reaches IndirectJump.
        if ((var_R1 & ~1U) != returnAddress) {
            if ((var_R1 & ~1U) - 134594262U < 94U) {
                throw Recomp.JumpError("EscapeOrbAction", 134594348U, var_R1);
            }
            Recomp.IndirectJump(ctx, var_R1);
        }
    }

    public static void DroughtOrbAction(RecompContext ctx) {
        var returnAddress = ctx.R14 & ~1U;
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        uint var_R13 = ctx.R13;
        // Only the link is saved, one word below R13.
        Memory.Write32(var_R13 - 4, ctx.R14);
        ctx.R13 = var_R13 - 4;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134594363U;
        HandleDroughtOrb(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134594362U)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        uint var_1U = 1U;
        ctx.N = (int)(var_1U) < 0;
        ctx.Z = var_1U == 0;
        // Returns 1 in R0, replacing whatever HandleDroughtOrb left there.
        ctx.R0 = var_1U;
        uint var_R13_1 = ctx.R13;
        uint var_R13_1_1 = var_R13_1;
        ctx.R1 = Memory.Read32(var_R13_1_1, 3052451312U);
        ctx.R13 = var_R13_1 + 4;
        uint var_R1 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(var_R1, (var_R1 & 1) != 0);
        if ((var_R1 & ~1U) != returnAddress) {
            // The same exit check as EscapeOrbAction, over a 10-byte range from 134594358.
            if ((var_R1 & ~1U) - 134594358U < 10U) {
                throw Recomp.JumpError("DroughtOrbAction", 134594366U, var_R1);
            }
            Recomp.IndirectJump(ctx, var_R1);
        }
    }
}
}
