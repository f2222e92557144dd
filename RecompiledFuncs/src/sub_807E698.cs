/*
 * Fades 256 four-byte entries a step at a time toward a target table that GetApparentWeather
 * selects. The entries are found through a pointer stored at 0x203B418. In each entry, the first
 * three bytes move 10 toward their target, or are set to it once within 9. Before the loop, the
 * code calls sub_8042818 with the weather and the argument byte, then DungeonRunFrameActions(37)
 * and sub_804178C_Async(1), and sets the byte at 0x203B40D to 1. Each pass runs
 * DungeonRunFrameActions(37), adjusts every entry and calls sub_803E874. Passes repeat while any
 * byte took a 10-step, up to 64, and then the byte is restored and sub_807E7FC gets the argument
 * byte.
 */
using LibRecomp;
using AGBModern;

using static AGBModern.Memory;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes its argument in the low byte of R0. It returns by jumping to the address popped
        /// from the stack, which normally matches R14 on entry.
        /// </summary>
        public static void sub_807E698(RecompContext ctx)
        {
            // Bit 0 of R14 only marks the instruction set, so it is cleared to get the address
            // that the popped target is compared against at the end.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 3, 3, 0, 0);
            // Pending scheduler events are serviced before any work once the cycle count reaches
            // the next event time.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Saves R4–R7 and R14 in a 20-byte frame below the stack pointer, lowest register at
            // the lowest address, so the pops at the end read them back in the same order.
            var pushBase = ctx.R13;
            var pushFrame = pushBase - 20;
            Write32(pushFrame, ctx.R4);
            Write32(pushFrame + 4, ctx.R5);
            Write32(pushFrame + 8, ctx.R6);
            Write32(pushFrame + 12, ctx.R7);
            Write32(pushFrame + 16, ctx.R14);
            // The timing credit for the five sequential stores is taken off the running cycle
            // count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushFrame, 5);
            ctx.R13 = pushBase - 20;
            // R8–R10 are copied into R5–R7 and pushed as a second 12-byte frame, because the loop
            // below uses R8, R9 and R10 for its own state and they are restored on exit.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            var highPushBase = ctx.R13;
            var highPushFrame = highPushBase - 12;
            Write32(highPushFrame, ctx.R5);
            Write32(highPushFrame + 4, ctx.R6);
            Write32(highPushFrame + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushFrame, 3);
            ctx.R13 = highPushBase - 12;
            // Reserves 12 bytes of locals: [sp] holds the argument byte, [sp+4] the weather value
            // times 256, and [sp+8] the saved byte from 0x203B40D.
            ctx.R13 = ctx.R13 - 12;
            // Shifting left and then right by 24 keeps only the low byte of the argument, so
            // 0x1234 becomes 0x34. C takes bit 23 of the shifted value, the last bit shifted out.
            ctx.R0 = (uint)((uint)ctx.R0 << (int)24);
            var argumentByte = ((uint)ctx.R0 >> (int)24);
            ctx.C = ((uint)ctx.R0 >> (int)23 & 1) != 0;
            ctx.R0 = argumentByte;
            Write32(ctx.R13, ctx.R0);
            // The first GetApparentWeather call is made with R0 = 0.
            ctx.R0 = 0;
            ctx.N = ((int)(uint)ctx.R0) < 0;
            ctx.Z = (uint)ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807E6B1;
            Funcs.GetApparentWeather(ctx);
            // If an unwind is in progress and TryResumeAt refuses this return address, the
            // function returns at once without popping its frames. Every call below is followed by
            // the same check.
            if (IsUnwinding && !TryResumeAt(0x807E6B0)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 1, 3, 0);
            // Shifting left 24 and then right 16 turns the weather byte into weather × 256, so 3
            // becomes 768. Scaled by 4 later, this selects a 1024-byte block holding 256 four-byte
            // target entries.
            ctx.R0 = (uint)((uint)ctx.R0 << (int)24);
            var weatherOffset = ((uint)ctx.R0 >> (int)16);
            ctx.C = ((uint)ctx.R0 >> (int)15 & 1) != 0;
            ctx.R0 = weatherOffset;
            Write32(ctx.R13 + 4, ctx.R0);
            // Follows the pointer stored at 0x202ECA0 and loads the word 4 bytes into what it
            // points to. R10 keeps this value as the base of the target table for the whole loop.
            ctx.R0 = (uint)0x202ECA0;
            ctx.R0 = Loads.Word(ctx.R0, 0x46824682);
            ctx.R0 = Loads.Word(ctx.R0 + 4, 0x20002000);
            ctx.R10 = ctx.R0;
            ctx.R0 = 0;
            ctx.N = ((int)(uint)ctx.R0) < 0;
            ctx.Z = (uint)ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807E6C5;
            Funcs.GetApparentWeather(ctx);
            if (IsUnwinding && !TryResumeAt(0x807E6C4)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
            // The low byte of the second GetApparentWeather result goes to sub_8042818 in R0, with
            // the argument byte from [sp] in R1.
            ctx.R0 = (uint)((uint)ctx.R0 << (int)24);
            var weather = ((uint)ctx.R0 >> (int)24);
            ctx.N = ((int)(uint)weather) < 0;
            ctx.Z = weather == 0;
            ctx.C = ((uint)ctx.R0 >> (int)23 & 1) != 0;
            ctx.R0 = weather;
            ctx.R1 = Loads.Word(ctx.R13, 0xF8A5F8A5);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807E6CF;
            Funcs.sub_8042818(ctx);
            if (IsUnwinding && !TryResumeAt(0x807E6CE)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // DungeonRunFrameActions is run once with 37 here, and again with the same value at
            // the start of every pass.
            ctx.R0 = 37;
            ctx.N = ((int)(uint)ctx.R0) < 0;
            ctx.Z = (uint)ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807E6D5;
            Funcs.DungeonRunFrameActions(ctx);
            if (IsUnwinding && !TryResumeAt(0x807E6D4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = ((int)(uint)ctx.R0) < 0;
            ctx.Z = (uint)ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807E6DB;
            Funcs.sub_804178C_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x807E6DA)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 3, 2, 2);
            // The byte at 0x203B40D is saved in [sp+8] and held at 1 for the whole loop. It is
            // written back after the loop ends.
            ctx.R1 = 0x203B40D;
            ctx.R0 = (uint)Read8(ctx.R1, 0x20012001);
            Write32(ctx.R13 + 8, ctx.R0);
            ctx.R0 = 1;
            Write8(ctx.R1, (byte)ctx.R0);
            // R9 counts the passes that moved some byte. R8 holds the address 0x203B418, and the
            // pointer stored there is reloaded for every byte rather than cached.
            ctx.R1 = 0;
            ctx.R9 = ctx.R1;
            ctx.R2 = (uint)0x203B418;
            ctx.R8 = ctx.R2;
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // R7 is the changed flag for this pass; only a 10-step sets it, and setting a byte
                // within 9 straight to its target does not.
                ctx.R7 = 0;
                ctx.R0 = 37;
                ctx.N = ((int)(uint)ctx.R0) < 0;
                ctx.Z = (uint)ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807E6F5;
                Funcs.DungeonRunFrameActions(ctx);
                if (IsUnwinding && !TryResumeAt(0x807E6F4)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // R6 is the offset into the source entries. R5 = R10 + weather × 1024 points at
                // the first target entry. R12 = 255 counts down so the inner loop runs 256 times.
                ctx.R6 = 0;
                ctx.R1 = Loads.Word(ctx.R13 + 4, 0x46524652);
                ctx.R0 = ctx.R1 << 2;
                ctx.R2 = ctx.R10;
                ctx.R5 = ctx.R0 + ctx.R2;
                ctx.R0 = 255;
                ctx.R12 = ctx.R0;
                while (true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    ctx.R1 = ctx.R8;
                    ctx.R0 = Loads.Word(ctx.R1, 0x22BE22BE);
                    ctx.R0 = ctx.R0 + ctx.R6;
                    // 190 << 1 = 380, so the three bytes handled per entry lie 380, 381 and 382
                    // past the loaded pointer plus R6. They are matched with R5, R5+1 and R5+2.
                    ctx.R2 = 190;
                    ctx.R2 = (uint)((uint)ctx.R2 << (int)1);
                    ctx.R4 = ctx.R0 + ctx.R2;
                    ctx.R0 = (uint)Read8(ctx.R4, 0x1AC11AC1);
                    ctx.R3 = (uint)Read8(ctx.R5, 0x29002900);
                    // Current minus target lies in −255..255 because both are bytes. A negative
                    // result is negated below to give the gap, so 40 − 100 = −60 becomes 60.
                    ctx.R1 = ctx.R0 - ctx.R3;
                    var delta0 = ctx.R1;
                    var deltaTest0 = delta0 - 0u;
                    ctx.N = ((int)(uint)deltaTest0) < 0;
                    ctx.V = (int)((uint)((delta0 ^ 0u) & (delta0 ^ deltaTest0))) < 0;
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 0u - ctx.R1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var magnitude0 = ctx.R1;
                    // A gap greater than 9 takes the step path. A gap of 9 or less writes the
                    // target byte directly and leaves R7 untouched, so current 45 with target 50
                    // stores 50.
                    var limit0 = 9u;
                    var excess0 = magnitude0 - limit0;
                    ctx.N = ((int)(uint)excess0) < 0;
                    ctx.Z = excess0 == 0;
                    ctx.V = (int)((uint)((magnitude0 ^ limit0) & (magnitude0 ^ excess0))) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Write8(ctx.R4, (byte)ctx.R3);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // On the step path R7 is set and the current value moves 10 toward the target.
                    // Current 100 with target 50 stores 90, and current 20 with target 200 stores
                    // 30. The gap is at least 10 here, so a step never passes the target.
                    ctx.R7 = 1;
                    ctx.R2 = ctx.R0;
                    ctx.R1 = ctx.R3;
                    var current0 = ctx.R2;
                    var target0 = ctx.R1;
                    ctx.C = (uint)current0 >= target0;
                    if (ctx.C)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 10;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var currentAgain0 = ctx.R2;
                    var targetAgain0 = ctx.R1;
                    // Reached only when current ≥ target: equal values skip the write, and
                    // otherwise 10 is subtracted before the shared store at L0.
                    var remaining0 = currentAgain0 - targetAgain0;
                    ctx.Z = remaining0 == 0;
                    ctx.C = (uint)currentAgain0 >= targetAgain0;
                    if (!ctx.C || ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 - 10;
                L0:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Write8(ctx.R4, (byte)ctx.R0);
                L1:;
                    // Repeats the same test and step for the second byte, at offset 381, against
                    // target R5+1.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 3, 1, 3);
                    ctx.R1 = ctx.R8;
                    ctx.R0 = Loads.Word(ctx.R1, 0x4A054A05);
                    ctx.R0 = ctx.R0 + ctx.R6;
                    ctx.R2 = 381;
                    ctx.R4 = ctx.R0 + ctx.R2;
                    ctx.R0 = (uint)Read8(ctx.R4, 0x1AC11AC1);
                    ctx.R3 = (uint)Read8(ctx.R5 + 1, 0x29002900);
                    ctx.R1 = ctx.R0 - ctx.R3;
                    var delta1 = ctx.R1;
                    var deltaTest1 = delta1 - 0u;
                    ctx.N = ((int)(uint)deltaTest1) < 0;
                    ctx.V = (int)((uint)((delta1 ^ 0u) & (delta1 ^ deltaTest1))) < 0;
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 0u - ctx.R1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var magnitude1 = ctx.R1;
                    var limit1 = 9u;
                    var excess1 = magnitude1 - limit1;
                    ctx.N = ((int)(uint)excess1) < 0;
                    ctx.Z = excess1 == 0;
                    ctx.V = (int)((uint)((magnitude1 ^ limit1) & (magnitude1 ^ excess1))) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Write8(ctx.R4, (byte)ctx.R3);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L3;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R7 = 1;
                    ctx.R2 = ctx.R0;
                    ctx.R1 = ctx.R3;
                    var current1 = ctx.R2;
                    var target1 = ctx.R1;
                    ctx.C = (uint)current1 >= target1;
                    if (ctx.C)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 10;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var currentAgain1 = ctx.R2;
                    var targetAgain1 = ctx.R1;
                    var remaining1 = currentAgain1 - targetAgain1;
                    ctx.Z = remaining1 == 0;
                    ctx.C = (uint)currentAgain1 >= targetAgain1;
                    if (!ctx.C || ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L3;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 - 10;
                L2:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Write8(ctx.R4, (byte)ctx.R0);
                L3:;
                    // Repeats it for the third byte, at 191 << 1 = 382, against target R5+2.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 1, 2);
                    ctx.R1 = ctx.R8;
                    ctx.R0 = Loads.Word(ctx.R1, 0x22BF22BF);
                    ctx.R0 = ctx.R0 + ctx.R6;
                    ctx.R2 = 191;
                    ctx.R2 = (uint)((uint)ctx.R2 << (int)1);
                    ctx.R4 = ctx.R0 + ctx.R2;
                    ctx.R0 = (uint)Read8(ctx.R4, 0x1AC11AC1);
                    ctx.R3 = (uint)Read8(ctx.R5 + 2, 0x29002900);
                    ctx.R1 = ctx.R0 - ctx.R3;
                    var delta2 = ctx.R1;
                    var deltaTest2 = delta2 - 0u;
                    ctx.N = ((int)(uint)deltaTest2) < 0;
                    ctx.V = (int)((uint)((delta2 ^ 0u) & (delta2 ^ deltaTest2))) < 0;
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 0u - ctx.R1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var magnitude2 = ctx.R1;
                    var limit2 = 9u;
                    var excess2 = magnitude2 - limit2;
                    ctx.N = ((int)(uint)excess2) < 0;
                    ctx.Z = excess2 == 0;
                    ctx.V = (int)((uint)((magnitude2 ^ limit2) & (magnitude2 ^ excess2))) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Write8(ctx.R4, (byte)ctx.R3);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L5;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R7 = 1;
                    ctx.R2 = ctx.R0;
                    ctx.R1 = ctx.R3;
                    var current2 = ctx.R2;
                    var target2 = ctx.R1;
                    ctx.C = (uint)current2 >= target2;
                    if (ctx.C)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 10;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var currentAgain2 = ctx.R2;
                    var targetAgain2 = ctx.R1;
                    var remaining2 = currentAgain2 - targetAgain2;
                    ctx.Z = remaining2 == 0;
                    ctx.C = (uint)currentAgain2 >= targetAgain2;
                    if (!ctx.C || ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L5;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 - 10;
                L4:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Write8(ctx.R4, (byte)ctx.R0);
                L5:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                    // Advances source and target to the next 4-byte entry; the fourth byte of each
                    // entry is never read or written.
                    ctx.R6 = ctx.R6 + 4;
                    ctx.R5 = ctx.R5 + 4;
                    // Adding −1 decrements R12, and the loop exits once R12 goes negative.
                    // Starting at 255 this covers 256 entries, offsets 0 through 1020.
                    ctx.R0 = 1;
                    ctx.R0 = 0u - ctx.R0;
                    ctx.R12 = ctx.R12 + ctx.R0;
                    ctx.R1 = ctx.R12;
                    var colorsLeft = ctx.R1;
                    var colorsFloor = 0u;
                    var colorsTest = colorsLeft - colorsFloor;
                    ctx.N = ((int)(uint)colorsTest) < 0;
                    ctx.C = (uint)colorsLeft >= colorsFloor;
                    ctx.V = (int)((uint)((colorsLeft ^ colorsFloor) & (colorsLeft ^ colorsTest))) < 0;
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // After each full pass over the entries, sub_803E874 is called with R0 = 0 and R1
                // = 0.
                ctx.R0 = 0;
                ctx.N = ((int)(uint)ctx.R0) < 0;
                ctx.Z = (uint)ctx.R0 == 0;
                ctx.R1 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807E7CD;
                Funcs.sub_803E874(ctx);
                if (IsUnwinding && !TryResumeAt(0x807E7CC)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A pass with no 10-step (R7 = 0) ends the loop, since every byte was then within
                // 9 of its target and has been set to it.
                var changed = ctx.R7;
                var unchanged = 0u;
                var changedTest = changed - unchanged;
                ctx.N = ((int)(uint)changedTest) < 0;
                ctx.Z = changedTest == 0;
                ctx.C = (uint)changed >= unchanged;
                ctx.V = (int)((uint)((changed ^ unchanged) & (changed ^ changedTest))) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Otherwise the pass counter rises and the loop stops once it exceeds 63. At most
                // 64 passes therefore run, even if bytes are still moving.
                ctx.R2 = 1;
                ctx.R9 = ctx.R9 + ctx.R2;
                ctx.R0 = ctx.R9;
                var stepCount = ctx.R0;
                var stepLimit = 63u;
                var stepTest = stepCount - stepLimit;
                ctx.N = ((int)(uint)stepTest) < 0;
                ctx.Z = stepTest == 0;
                ctx.C = (uint)stepCount >= stepLimit;
                ctx.V = (int)((uint)((stepCount ^ stepLimit) & (stepCount ^ stepTest))) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Restores the byte at 0x203B40D from [sp+8] and passes the argument byte from [sp] to
            // sub_807E7FC.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 2, 2);
            ctx.R0 = 0x203B40D;
            ctx.R1 = ctx.R13;
            ctx.R1 = (uint)Read8(ctx.R1 + 8, 0x98009800);
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R13, 0xF80AF80A);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807E7E9;
            Funcs.sub_807E7FC(ctx);
            if (IsUnwinding && !TryResumeAt(0x807E7E8)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releases the locals and pops the high frame through R3–R5 back into R8–R10, then
            // pops R4–R7, reversing the pushes made on entry.
            ctx.R13 = ctx.R13 + 12;
            var highPopBase = ctx.R13;
            ctx.R3 = Read32(highPopBase, 0x46A146A1);
            ctx.R4 = Read32(highPopBase + 4, 0x46A146A1);
            ctx.R5 = Read32(highPopBase + 8, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 3);
            ctx.R13 = highPopBase + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var popBase = ctx.R13;
            ctx.R4 = Read32(popBase, 0x47004700);
            ctx.R5 = Read32(popBase + 4, 0x47004700);
            ctx.R6 = Read32(popBase + 8, 0x47004700);
            ctx.R7 = Read32(popBase + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 16;
            // The saved R14 is popped into R0 rather than straight into the program counter, so
            // control leaves through the jump check below.
            var returnSlot = ctx.R13;
            ctx.R0 = Read32(returnSlot, 0xB40DB40D);
            ctx.R13 = returnSlot + 4;
            var jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // A popped address different from the entry return address goes to IndirectJump. An
            // address inside this function's own range raises JumpError instead.
            if ((jumpTarget & ~1u) != returnAddress)
            {
                if ((jumpTarget & ~1u) >= 0x807E69A && (jumpTarget & ~1u) < 0x807E7FC)
                {
                    throw JumpError("sub_807E698", 0x807E7F6, jumpTarget);
                }
                IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
