/*
 * Carves a path through a tile grid two cells at a time, and separately rewrites a tile's low
 * bits, as ARM Thumb routines expressed in C# over a RecompContext register file. GenerateMazeLine
 * keeps the current first coordinate in R5 and the second in R4. It draws a starting direction
 * from DungeonRandInt and marks the current tile through GetTileMut and SetTerrainObstacleChecked.
 * It then tries up to four directions in turn, probing with GetTile the tile two cells away,
 * within bounds taken from R2, R3 and two stack words. On a match it marks the tile in between,
 * moves two cells and repeats; after four failures it restores registers and returns.
 */
using AGBModern;
using LibRecomp;
using System.Buffers.Binary;
using System.Diagnostics.CodeAnalysis;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // Recompiled from GenerateMazeLine
        public static void GenerateMazeLine(RecompContext ctx) {
            // Caller address with the Thumb bit cleared; the epilogue compares the popped return
            // address with it to choose between ending the method and an indirect jump.
            uint caller = ctx.R14 & ~1u;
            // Charges the prologue's fetch cost up front; if the running count has reached the
            // next scheduled event, events are handled before any register is changed.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 3, 3, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 to R7 and R14 as five words below the stack pointer, lowest register at
            // the lowest address, which is the layout the epilogue reads back.
            uint temp_r13 = ctx.R13;
            uint temp_r13_2 = temp_r13 - 20;
            Memory.Write32(temp_r13_2, ctx.R4);
            Memory.Write32(temp_r13_2 + 4, ctx.R5);
            Memory.Write32(temp_r13_2 + 8, ctx.R6);
            Memory.Write32(temp_r13_2 + 12, ctx.R7);
            Memory.Write32(temp_r13_2 + 16, ctx.R14);
            // The amount CPUTiming.SequentialSaving returns for the five consecutive stores is
            // taken off the charge.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2, 5);
            ctx.R13 = temp_r13 - 20;
            // Thumb push lists take only R0 to R7 and R14, so R8 to R10 are copied into R5 to R7
            // and pushed as a second three-word block; R8 to R10 then hold loop state.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint temp_r13_3 = ctx.R13;
            uint temp_r13_4 = temp_r13_3 - 12;
            Memory.Write32(temp_r13_4, ctx.R5);
            Memory.Write32(temp_r13_4 + 4, ctx.R6);
            Memory.Write32(temp_r13_4 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_4, 3);
            ctx.R13 = temp_r13_3 - 12;
            // Reserves two words for the R2 and R3 arguments, giving a 40-byte frame (8 + 12 +
            // 20), so the caller's stack arguments start at R13 + 40.
            ctx.R13 = ctx.R13 - 8;
            // R5 holds the first coordinate, passed as R0 to every tile lookup, for the whole
            // routine.
            ctx.R5 = ctx.R0;
            // Adding zero copies R1 into R4 while setting flags; with a zero operand the overflow
            // formula always yields false, so only the copy matters.
            uint temp_r1 = ctx.R1;
            uint temp_r0 = 0;
            uint temp_r0_2 = temp_r1 + temp_r0;
            ctx.V = (((int)((temp_r1) ^ (temp_r0_2)) & (int)((temp_r0) ^ (temp_r0_2))) < 0);
            ctx.R4 = temp_r0_2;
            // The lower bounds for the two coordinates are spilled to R13 and R13 + 4 and reloaded
            // at each bounds check, because R2 and R3 are overwritten by every call sequence.
            Memory.Write32(ctx.R13, ctx.R2);
            Memory.Write32(ctx.R13 + 4, ctx.R3);
            // Third and fourth stack arguments; the first two, at R13 + 40 and + 44, are the
            // exclusive upper bounds read during the search.
            ctx.R0 = Loads.Word(ctx.R13 + 48, 0x06000600u);
            ctx.R1 = Loads.Word(ctx.R13 + 52, 0x0E000E00u);
            // Shifting left then right by 24 keeps only the low byte: 0x1234ABCD becomes 0xCD,
            // which R9 later passes as R1 to SetTerrainObstacleChecked.
            ctx.R0 <<= 24;
            ctx.R0 >>= 24;
            ctx.R9 = ctx.R0;
            // R8 parks the other argument's low byte in its top byte, and each call site recovers
            // it with a shift right by 24, so 0xCD is held as 0xCD000000. C takes bit 8, the last
            // bit shifted out.
            uint temp_r1_2 = ctx.R1 << 24;
            ctx.C = (ctx.R1 & 0x100u) != 0;
            ctx.R1 = temp_r1_2;
            ctx.R8 = ctx.R1;
            // R10 is the mask 3, used both to reduce the direction counter to 0 to 3 and to test a
            // tile's low two bits.
            ctx.R0 = 3;
            ctx.R10 = ctx.R0;

            // Outer loop, one pass per cell: pick a random starting direction, mark the current
            // cell, then search for a neighbour two cells away. It exits only through L_Return
            // when a search fails.
            while (true) {
                // Each loop head charges its fetch cost and services pending events, so a long
                // walk still lets scheduled events run.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // DungeonRandInt is called with R0 = 4; its result seeds the direction counter, of
                // which only the low two bits are used.
                uint temp_r0_3 = 4;
                ctx.N = ((int)(temp_r0_3) < 0);
                ctx.Z = temp_r0_3 == 0;
                ctx.R0 = temp_r0_3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return address with the Thumb bit set; if an unwind is in progress
                // afterwards, execution continues only when TryResumeAt accepts that address minus
                // one, otherwise the method returns at once.
                ctx.R14 = 0x0804F4C1;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804F4C0)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R6 is the direction counter and R7 counts rejected attempts for this cell, reset
                // to 0 on each outer pass.
                ctx.R6 = ctx.R0;
                ctx.R7 = 0;
                // Looks up the current cell with R0 = R5 and R1 = R4 (another add-zero copy), then
                // marks it with the value GetTileMut leaves in R0 and the two saved argument bytes
                // in R1 and R2.
                ctx.R0 = ctx.R5;
                uint temp_r4 = ctx.R4;
                uint temp_r0_4 = 0;
                uint temp_r0_5 = temp_r4 + temp_r0_4;
                ctx.N = ((int)(temp_r0_5) < 0);
                ctx.Z = temp_r0_5 == 0;
                ctx.C = temp_r0_5 < temp_r4;
                ctx.V = (((int)((temp_r4) ^ (temp_r0_5)) & (int)((temp_r0_4) ^ (temp_r0_5))) < 0);
                ctx.R1 = temp_r0_5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804F4CD;
                Funcs.GetTileMut(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804F4CC)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R9;
                ctx.R3 = ctx.R8;
                // C takes bit 23, the last bit a shift right by 24 moves out.
                uint temp_r2 = ctx.R3 >> 24;
                ctx.N = ((int)(temp_r2) < 0);
                ctx.Z = temp_r2 == 0;
                ctx.C = (ctx.R3 & 0x00800000u) != 0;
                ctx.R2 = temp_r2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804F4D7;
                Funcs.SetTerrainObstacleChecked(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804F4D6)) { return; }

                // Inner search loop: tries direction R6 & 3, and each rejection increments R6 and
                // R7, so directions are visited cyclically from the random start; a start of 2
                // tries 2, 3, 0, then 1.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Dispatch on R6 & 3: 1 goes to L_StepOne, values above 1 to L_StepAboveOne
                    // (2, else 3), 0 to L_StepZero, and anything left to L_StepThree.
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R10;
                    ctx.R0 &= ctx.R1;
                    uint temp_r0_6 = ctx.R0 - 1;
                    ctx.Z = temp_r0_6 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_StepOne;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint temp_r0_7 = ctx.R0;
                    uint temp_r1_3 = 1;
                    uint temp_r2_2 = temp_r0_7 - temp_r1_3;
                    ctx.N = ((int)(temp_r2_2) < 0);
                    ctx.Z = temp_r2_2 == 0;
                    // Signed greater-than against 1: the branch is taken when the difference is
                    // non-zero and N equals V.
                    ctx.V = (((int)((temp_r0_7) ^ (temp_r1_3)) & (int)((temp_r0_7) ^ (temp_r2_2))) < 0);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_StepAboveOne;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint temp_r2_3 = ctx.R0;
                    ctx.Z = temp_r2_3 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_StepZero;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_StepThree;
                    L_StepAboveOne:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint temp_r2_4 = ctx.R0 - 2;
                    ctx.Z = temp_r2_4 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_StepTwo;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_StepThree;
                    // Each case loads the step as R0 for the first coordinate and R1 for the
                    // second: 0 gives (+2, 0), 1 gives (0, -2), 2 gives (-2, 0), 3 gives (0, +2).
                    L_StepZero:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 2;
                    ctx.R1 = 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_CheckBounds;
                    L_StepOne:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.R1 = 2;
                    // Negation yields 0xFFFFFFFE, which the two's-complement addition and signed
                    // compares below treat as -2.
                    ctx.R1 = 0 - ctx.R1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_CheckBounds;
                    L_StepTwo:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 2;
                    ctx.R0 = 0 - ctx.R0;
                    ctx.R1 = 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_CheckBounds;
                    L_StepThree:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.R1 = 2;
                    // All four bounds checks are signed: the candidate must be at least the saved
                    // lower bound and below the stack upper bound. With a lower bound of 1 and a
                    // current value of 1, a step of -2 gives -1, and 1 - (-1) = 2 is positive, so
                    // it is rejected.
                    L_CheckBounds:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = ctx.R5 + ctx.R0;
                    ctx.R2 = Loads.Word(ctx.R13, 0xDC10DC10u);
                    uint temp_r2_5 = ctx.R2;
                    uint temp_r0_8 = ctx.R0;
                    uint temp_r2_6 = temp_r2_5 - temp_r0_8;
                    ctx.N = ((int)(temp_r2_6) < 0);
                    ctx.Z = temp_r2_6 == 0;
                    ctx.V = (((int)((temp_r2_5) ^ (temp_r0_8)) & (int)((temp_r2_5) ^ (temp_r2_6))) < 0);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_NextAttempt;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The upper bound is exclusive: branching on Z or N != V rejects when bound <=
                    // candidate, so a bound of 10 rejects 10 but accepts 8.
                    ctx.R3 = Loads.Word(ctx.R13 + 40, 0xDD0DDD0Du);
                    uint temp_r3 = ctx.R3;
                    uint temp_r0_9 = ctx.R0;
                    uint temp_r3_2 = temp_r3 - temp_r0_9;
                    ctx.N = ((int)(temp_r3_2) < 0);
                    ctx.Z = temp_r3_2 == 0;
                    ctx.V = (((int)((temp_r3) ^ (temp_r0_9)) & (int)((temp_r3) ^ (temp_r3_2))) < 0);
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_NextAttempt;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // The same two checks for the second coordinate, with R4 as the base and the
                    // step in R1.
                    ctx.R1 = ctx.R4 + ctx.R1;
                    ctx.R2 = Loads.Word(ctx.R13 + 4, 0xDC09DC09u);
                    uint temp_r2_7 = ctx.R2;
                    uint temp_r1_4 = ctx.R1;
                    uint temp_r2_8 = temp_r2_7 - temp_r1_4;
                    ctx.N = ((int)(temp_r2_8) < 0);
                    ctx.Z = temp_r2_8 == 0;
                    ctx.V = (((int)((temp_r2_7) ^ (temp_r1_4)) & (int)((temp_r2_7) ^ (temp_r2_8))) < 0);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_NextAttempt;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R3 = Loads.Word(ctx.R13 + 44, 0xDD06DD06u);
                    uint temp_r3_3 = ctx.R3;
                    uint temp_r1_5 = ctx.R1;
                    uint temp_r3_4 = temp_r3_3 - temp_r1_5;
                    ctx.N = ((int)(temp_r3_4) < 0);
                    ctx.Z = temp_r3_4 == 0;
                    ctx.C = temp_r3_3 >= temp_r1_5;
                    ctx.V = (((int)((temp_r3_3) ^ (temp_r1_5)) & (int)((temp_r3_3) ^ (temp_r3_4))) < 0);
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_NextAttempt;
                    }
                    // R0 and R1 still hold the candidate coordinates, so GetTile reads the tile
                    // two cells away while R5 and R4 stay on the current cell.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0804F52B;
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804F52A)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // The search succeeds only when the candidate tile's halfword has low two bits
                    // equal to 1; any other value counts as a rejected attempt.
                    ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008u);
                    ctx.R0 = ctx.R10;
                    ctx.R0 &= ctx.R1;
                    uint temp_r0_10 = ctx.R0 - 1;
                    ctx.Z = temp_r0_10 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R6 is left unchanged on success, so the carve step below uses the
                        // direction that was accepted.
                        break;
                    }
                    L_NextAttempt:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Advances to the next direction and counts the attempt; once R7 exceeds 3,
                    // after four rejections, the routine returns, so a cell with no acceptable
                    // neighbour ends the line.
                    ctx.R6 = ctx.R6 + 1;
                    ctx.R7 = ctx.R7 + 1;
                    uint temp_r7 = ctx.R7;
                    uint temp_r1_6 = 3;
                    uint temp_r7_2 = temp_r7 - temp_r1_6;
                    ctx.N = ((int)(temp_r7_2) < 0);
                    ctx.Z = temp_r7_2 == 0;
                    ctx.C = temp_r7 >= temp_r1_6;
                    ctx.V = (((int)((temp_r7) ^ (temp_r1_6)) & (int)((temp_r7) ^ (temp_r7_2))) < 0);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // Carve dispatch on the same R6 & 3, so the tile between the cell and the accepted
                // neighbour is marked: 0 marks (R5 + 1, R4), 1 marks (R5, R4 - 1), 2 marks (R5 -
                // 1, R4), 3 marks (R5, R4 + 1).
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R10;
                ctx.R0 &= ctx.R6;
                uint temp_r0_11 = ctx.R0 - 1;
                ctx.Z = temp_r0_11 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_CarveStepOne;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r0_12 = ctx.R0;
                uint temp_r1_7 = 1;
                uint temp_r2_9 = temp_r0_12 - temp_r1_7;
                ctx.N = ((int)(temp_r2_9) < 0);
                ctx.Z = temp_r2_9 == 0;
                ctx.V = (((int)((temp_r0_12) ^ (temp_r1_7)) & (int)((temp_r0_12) ^ (temp_r2_9))) < 0);
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_CarveAboveOne;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r0_13 = ctx.R0;
                uint temp_r1_8 = 0;
                uint temp_r2_10 = temp_r0_13 - temp_r1_8;
                ctx.Z = temp_r2_10 == 0;
                ctx.C = temp_r0_13 >= temp_r1_8;
                ctx.V = (((int)((temp_r0_13) ^ (temp_r1_8)) & (int)((temp_r0_13) ^ (temp_r2_10))) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_CarveStepZero;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                continue;
                L_CarveAboveOne:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r0_14 = ctx.R0 - 2;
                ctx.Z = temp_r0_14 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_CarveStepTwo;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r0_15 = ctx.R0;
                uint temp_r1_9 = 3;
                uint temp_r2_11 = temp_r0_15 - temp_r1_9;
                ctx.Z = temp_r2_11 == 0;
                ctx.C = temp_r0_15 >= temp_r1_9;
                ctx.V = (((int)((temp_r0_15) ^ (temp_r1_9)) & (int)((temp_r0_15) ^ (temp_r2_11))) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_CarveStepThree;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                continue;
                // Marks the in-between tile with the same two argument bytes used for cells, then
                // moves R5 two cells so the next outer pass marks the accepted neighbour itself.
                L_CarveStepZero:;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5 + 1;
                uint temp_r4_2 = ctx.R4;
                uint temp_r0_16 = 0;
                uint temp_r0_17 = temp_r4_2 + temp_r0_16;
                ctx.N = ((int)(temp_r0_17) < 0);
                ctx.Z = temp_r0_17 == 0;
                ctx.C = temp_r0_17 < temp_r4_2;
                ctx.V = (((int)((temp_r4_2) ^ (temp_r0_17)) & (int)((temp_r0_16) ^ (temp_r0_17))) < 0);
                ctx.R1 = temp_r0_17;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804F563;
                Funcs.GetTileMut(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804F562)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R9;
                ctx.R3 = ctx.R8;
                uint temp_r2_12 = ctx.R3 >> 24;
                ctx.N = ((int)(temp_r2_12) < 0);
                ctx.Z = temp_r2_12 == 0;
                ctx.C = (ctx.R3 & 0x00800000u) != 0;
                ctx.R2 = temp_r2_12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804F56D;
                Funcs.SetTerrainObstacleChecked(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804F56C)) { return; }
                // With R5 = 4 and direction 0, tile (5, R4) was just marked and R5 becomes 6; the
                // outer loop then marks (6, R4) and draws a new direction.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r5 = ctx.R5;
                uint temp_r1_10 = 2;
                uint temp_r1_11 = temp_r5 + temp_r1_10;
                ctx.C = temp_r1_11 < temp_r5;
                ctx.V = (((int)((temp_r5) ^ (temp_r1_11)) & (int)((temp_r1_10) ^ (temp_r1_11))) < 0);
                ctx.R5 = temp_r1_11;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                continue;
                // Direction 1 marks (R5, R4 - 1) and then subtracts 2 from R4.
                L_CarveStepOne:;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R4 - 1;
                uint temp_r5_2 = ctx.R5;
                uint temp_r0_18 = 0;
                uint temp_r0_19 = temp_r5_2 + temp_r0_18;
                ctx.N = ((int)(temp_r0_19) < 0);
                ctx.Z = temp_r0_19 == 0;
                ctx.C = temp_r0_19 < temp_r5_2;
                ctx.V = (((int)((temp_r5_2) ^ (temp_r0_19)) & (int)((temp_r0_18) ^ (temp_r0_19))) < 0);
                ctx.R0 = temp_r0_19;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804F579;
                Funcs.GetTileMut(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804F578)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R9;
                ctx.R3 = ctx.R8;
                uint temp_r2_13 = ctx.R3 >> 24;
                ctx.N = ((int)(temp_r2_13) < 0);
                ctx.Z = temp_r2_13 == 0;
                ctx.C = (ctx.R3 & 0x00800000u) != 0;
                ctx.R2 = temp_r2_13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804F583;
                Funcs.SetTerrainObstacleChecked(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804F582)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r4_3 = ctx.R4;
                uint temp_r1_12 = 2;
                uint temp_r1_13 = temp_r4_3 - temp_r1_12;
                ctx.C = temp_r4_3 >= temp_r1_12;
                ctx.V = (((int)((temp_r4_3) ^ (temp_r1_12)) & (int)((temp_r4_3) ^ (temp_r1_13))) < 0);
                ctx.R4 = temp_r1_13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                continue;
                // Direction 2 marks (R5 - 1, R4) and then subtracts 2 from R5.
                L_CarveStepTwo:;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5 - 1;
                uint temp_r4_4 = ctx.R4;
                uint temp_r0_20 = 0;
                uint temp_r0_21 = temp_r4_4 + temp_r0_20;
                ctx.N = ((int)(temp_r0_21) < 0);
                ctx.Z = temp_r0_21 == 0;
                ctx.C = temp_r0_21 < temp_r4_4;
                ctx.V = (((int)((temp_r4_4) ^ (temp_r0_21)) & (int)((temp_r0_20) ^ (temp_r0_21))) < 0);
                ctx.R1 = temp_r0_21;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804F58F;
                Funcs.GetTileMut(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804F58E)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R9;
                ctx.R3 = ctx.R8;
                uint temp_r2_14 = ctx.R3 >> 24;
                ctx.N = ((int)(temp_r2_14) < 0);
                ctx.Z = temp_r2_14 == 0;
                ctx.C = (ctx.R3 & 0x00800000u) != 0;
                ctx.R2 = temp_r2_14;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804F599;
                Funcs.SetTerrainObstacleChecked(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804F598)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r5_3 = ctx.R5;
                uint temp_r1_14 = 2;
                uint temp_r1_15 = temp_r5_3 - temp_r1_14;
                ctx.C = temp_r5_3 >= temp_r1_14;
                ctx.V = (((int)((temp_r5_3) ^ (temp_r1_14)) & (int)((temp_r5_3) ^ (temp_r1_15))) < 0);
                ctx.R5 = temp_r1_15;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                continue;
                // Direction 3 marks (R5, R4 + 1) and adds 2 to R4; the closing brace loops back to
                // draw a fresh direction.
                L_CarveStepThree:;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R4 + 1;
                uint temp_r5_4 = ctx.R5;
                uint temp_r0_22 = 0;
                uint temp_r0_23 = temp_r5_4 + temp_r0_22;
                ctx.N = ((int)(temp_r0_23) < 0);
                ctx.Z = temp_r0_23 == 0;
                ctx.C = temp_r0_23 < temp_r5_4;
                ctx.V = (((int)((temp_r5_4) ^ (temp_r0_23)) & (int)((temp_r0_22) ^ (temp_r0_23))) < 0);
                ctx.R0 = temp_r0_23;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804F5A5;
                Funcs.GetTileMut(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804F5A4)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R9;
                ctx.R3 = ctx.R8;
                uint temp_r2_15 = ctx.R3 >> 24;
                ctx.N = ((int)(temp_r2_15) < 0);
                ctx.Z = temp_r2_15 == 0;
                ctx.C = (ctx.R3 & 0x00800000u) != 0;
                ctx.R2 = temp_r2_15;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804F5AF;
                Funcs.SetTerrainObstacleChecked(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804F5AE)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r4_5 = ctx.R4;
                uint temp_r1_16 = 2;
                uint temp_r1_17 = temp_r4_5 + temp_r1_16;
                ctx.C = temp_r1_17 < temp_r4_5;
                ctx.V = (((int)((temp_r4_5) ^ (temp_r1_17)) & (int)((temp_r1_16) ^ (temp_r1_17))) < 0);
                ctx.R4 = temp_r1_17;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Reached only from the attempt counter: releases the 8-byte argument area, pops three
            // words back into R8 to R10 through R3 to R5, then restores R4 to R7, undoing the two
            // pushes in reverse order.
            L_Return:;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 8;
            uint temp_r13_5 = ctx.R13;
            uint temp_r13_6 = temp_r13_5;
            ctx.R3 = Memory.Read32(temp_r13_6, 0x46A146A1u);
            ctx.R4 = Memory.Read32(temp_r13_6 + 4, 0x46A146A1u);
            ctx.R5 = Memory.Read32(temp_r13_6 + 8, 0x46A146A1u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_6, 3);
            ctx.R13 = temp_r13_5 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint temp_r13_7 = ctx.R13;
            uint temp_r13_8 = temp_r13_7;
            ctx.R4 = Memory.Read32(temp_r13_8, 0x47004700u);
            ctx.R5 = Memory.Read32(temp_r13_8 + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(temp_r13_8 + 8, 0x47004700u);
            ctx.R7 = Memory.Read32(temp_r13_8 + 12, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_8, 4);
            ctx.R13 = temp_r13_7 + 16;
            uint temp_r13_9 = ctx.R13;
            uint temp_r13_10 = temp_r13_9;
            // The last popped word is the R14 saved by the prologue; it is read into R0 and used
            // as the return target.
            ctx.R0 = Memory.Read32(temp_r13_10, 0);
            ctx.R13 = temp_r13_9 + 4;
            uint funcAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(funcAddress, (funcAddress & 1) != 0);
            // A target equal to the recorded caller just ends the method. The unsigned subtraction
            // makes one test cover 0x0804F496 up to 299 bytes past it, since lower addresses wrap
            // to large values; targets there throw, and others go through Recomp.IndirectJump.
            if ((funcAddress & ~1u) != caller) {
                if ((funcAddress & ~1u) - 0x0804F496u < 300) {
                    throw Recomp.JumpError(nameof(GenerateMazeLine), 0x0804F5C0u, funcAddress);
                }
                Recomp.IndirectJump(ctx, funcAddress);
            }
        }

        // Recompiled from SetTerrainSecondaryWithFlag
        public static void SetTerrainSecondaryWithFlag(RecompContext ctx) {
            // Caller address with the Thumb bit cleared, checked against R14 when the routine
            // returns.
            uint caller = ctx.R14 & ~1u;
            // Charges the routine's fetch cost in one step and services any due event before
            // touching memory.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Read-modify-write of the halfword at R0: the low two bits are forced to 2 and R1 is
            // ORed in, other bits kept. For 0x0041 with R1 = 0x0008 the result is 0x0040 | 2 | 8 =
            // 0x004A.
            ctx.R3 = Loads.Halfword(ctx.R0, 0x401A401Au);
            ctx.R2 = 0xfffc;
            ctx.R2 &= ctx.R3;
            ctx.R3 = 2;
            ctx.R2 |= ctx.R3;
            // R1 is ORed unmasked, so any set bits in its low two positions combine with the 2
            // instead of replacing it: R1 = 1 turns the low bits into 3.
            uint temp_r2 = ctx.R2 | ctx.R1;
            ctx.N = ((int)(temp_r2) < 0);
            ctx.Z = temp_r2 == 0;
            ctx.R2 = temp_r2;
            Memory.Write16(ctx.R0, (ushort)ctx.R2);
            // R14 is never saved here, so the routine returns straight to it; the same range check
            // as GenerateMazeLine applies, here the 18 bytes from 0x0804F5C6.
            uint funcAddress = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(funcAddress, (funcAddress & 1) != 0);
            if ((funcAddress & ~1u) != caller) {
                if ((funcAddress & ~1u) - 0x0804F5C6u < 18) {
                    throw Recomp.JumpError(nameof(SetTerrainSecondaryWithFlag), 0x0804F5D2u, funcAddress);
                }
                Recomp.IndirectJump(ctx, funcAddress);
            }
        }
    }
}
