/*
 * Builds a dungeon floor layout in a 7344-byte stack frame, keeping the two grid dimensions from
 * R0 and R1 in R5 and R4 throughout. It fills two 60-byte position arrays, initializes a grid of
 * 32-byte cells at sp+16 with rows 480 bytes apart, and assigns rooms. It then marks cells, picks
 * a random cell, and creates rooms and anchors. Grid-cell connections are built unless the grid is
 * 1 × 1, and the chosen cell goes to sub_8051438. Before each call, R14 is set to a resume
 * address, and after it the function returns early if unwinding cannot resume there. Cycle costs
 * accumulate as it runs, and pending events are serviced at the entry and at loop heads.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_804C790(RecompContext ctx) {
        // Caller's return address with the Thumb bit cleared. The epilogue compares the popped
        // return address against it to choose between a plain C# return and an indirect jump.
        var l_Entry = ctx.R14 & ~1u;
        Cycles += 5 + CPUTiming.ROMFetch(15, 9, 7, 2, 3);
        if (Cycles >= NextEvent) { HandleEvents(ctx); }
        // Emulates a push of R4–R7 and LR: 20 bytes below the old stack pointer, with LR in the
        // highest slot.
        var r13_0 = unchecked(ctx.R13 - 20);
        Write32(r13_0 + 0x0, ctx.R4);
        Write32(r13_0 + 0x4, ctx.R5);
        Write32(r13_0 + 0x8, ctx.R6);
        Write32(r13_0 + 0xc, ctx.R7);
        Write32(r13_0 + 0x10, ctx.R14);
        Cycles -= CPUTiming.SequentialSaving(r13_0, 5);
        ctx.R13 = unchecked(ctx.R13 - 20);
        // R8–R10 are staged through R5–R7 so the following low-register push can save them. The
        // two pushes together hold 32 bytes of saved state.
        ctx.R7 = ctx.R10;
        ctx.R6 = ctx.R9;
        ctx.R5 = ctx.R8;
        var r13_1 = unchecked(ctx.R13 - 12);
        Write32(r13_1 + 0x0, ctx.R5);
        Write32(r13_1 + 0x4, ctx.R6);
        Write32(r13_1 + 0x8, ctx.R7);
        Cycles -= CPUTiming.SequentialSaving(r13_1, 3);
        ctx.R13 = unchecked(ctx.R13 - 12);
        // ~7343 is -7344, so this reserves the frame. Above the 32 saved bytes, the caller's stack
        // arguments sit at sp+7376 and sp+7380. Layout: sp+0..15 holds outgoing stack words,
        // sp+16..7215 the grid (7200 bytes = 15 rows of 480), sp+7216 and sp+7276 two 60-byte
        // arrays, and sp+7336 and sp+7340 the spilled R2 and R3.
        ctx.R4 = unchecked(~7343u);
        ctx.R13 = unchecked(ctx.R13 + ctx.R4);
        // R2 and R3 are parked in the frame because later calls reuse those registers, while their
        // values are needed again only as stack words for CreateRoomsAndAnchorsForFixedFloor.
        ctx.R5 = ctx.R0;
        ctx.R4 = ctx.R1;
        ctx.R0 = 7336;
        ctx.R0 = unchecked(ctx.R0 + ctx.R13);
        Write32(ctx.R0, ctx.R2);
        ctx.R1 = 7340;
        ctx.R1 = unchecked(ctx.R1 + ctx.R13);
        Write32(ctx.R1, ctx.R3);
        // R8 and R10 start at zero. R10 later becomes the linear number of the randomly picked
        // cell, and R8 its second coordinate.
        ctx.R2 = 0;
        ctx.R10 = ctx.R2;
        ctx.R8 = ctx.R2;
        ctx.R0 = 7216;
        ctx.R0 = unchecked(ctx.R0 + ctx.R13);
        ctx.R1 = 7276;
        ctx.R1 = unchecked(ctx.R1 + ctx.R13);
        ctx.R2 = ctx.R5;
        ctx.R3 = unchecked(ctx.R4 + 0);
        ctx.N = unchecked((int)ctx.R3) < 0; ctx.Z = ctx.R3 == 0; ctx.C = ctx.R3 < ctx.R4; ctx.V = ((ctx.R4 ^ ctx.R3) & (0u ^ ctx.R3)) >> 31 != 0; 
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // LR gets the resume address with bit 0 set. TryResumeAt receives the same address without
        // that bit, so after an unwinding callee this method either continues or returns at once.
        ctx.R14 = 134531013u;
        Funcs.GetGridPositions(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134531012u)) { return; }
        Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        ctx.R0 = unchecked((uint)(ctx.R13 - -16));
        ctx.R1 = ctx.R5;
        ctx.R2 = unchecked(ctx.R4 + 0);
        ctx.N = unchecked((int)ctx.R2) < 0; ctx.Z = ctx.R2 == 0; ctx.C = ctx.R2 < ctx.R4; ctx.V = ((ctx.R4 ^ ctx.R2) & (0u ^ ctx.R2)) >> 31 != 0; 
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134531023u;
        Funcs.InitDungeonGrid(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134531022u)) { return; }
        Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 0, 3);
        ctx.R0 = 7380;
        ctx.R0 = unchecked(ctx.R0 + ctx.R13);
        // Loads the caller's second stack argument (sp+7380) and sign-extends the byte at offset 1
        // of what it points to. That byte becomes AssignRooms' fourth argument in R3.
        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1455642307u);
        ctx.R3 = 1;
        ctx.R3 = unchecked((uint)(int)(sbyte)Read8(ctx.R0 + ctx.R3, 472456233u));
        ctx.R0 = unchecked((uint)(ctx.R13 - -16));
        ctx.R1 = ctx.R5;
        ctx.R2 = unchecked(ctx.R4 + 0);
        ctx.N = unchecked((int)ctx.R2) < 0; ctx.Z = ctx.R2 == 0; ctx.C = ctx.R2 < ctx.R4; ctx.V = ((ctx.R4 ^ ctx.R2) & (0u ^ ctx.R2)) >> 31 != 0; 
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134531043u;
        Funcs.AssignRooms(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134531042u)) { return; }
        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // The outer loop runs R6 from 0 while R6 < R5 (signed), so a zero or negative R5 skips the
        // whole marking pass.
        ctx.R6 = ctx.R8;
        var r2_41 = ctx.R8;
        var r0_42 = ctx.R5;
        var r6_43 = unchecked(r2_41 - r0_42);
        ctx.N = unchecked((int)r6_43) < 0; ctx.V = ((r2_41 ^ r0_42) & (r2_41 ^ r6_43)) >> 31 != 0; 
        if (ctx.N == ctx.V) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            while (true) {
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                if (Cycles >= NextEvent) { HandleEvents(ctx); }
                ctx.R1 = 0;
                ctx.R8 = ctx.R1;
                // R2 carries R6+1 through the inner loop and is copied back into R6 at the bottom
                // of the outer loop.
                ctx.R2 = unchecked(ctx.R6 + 1);
                var r0_49 = ctx.R8;
                var r1_51 = ctx.R4;
                var r3_52 = unchecked(r0_49 - r1_51);
                ctx.N = unchecked((int)r3_52) < 0; ctx.V = ((r0_49 ^ r1_51) & (r0_49 ^ r3_52)) >> 31 != 0; 
                // A zero or negative R4 (signed) skips the row, leaving R8 at 0.
                if (ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    // Row address is sp+16 + 480*R6: shifting and subtracting gives 15*R6, and the
                    // shift by 5 multiplies by 32. For example, R6 = 2 gives 960, so the row
                    // starts at sp+976.
                    ctx.R0 = unchecked(ctx.R6 << 4);
                    ctx.R0 = unchecked(ctx.R0 - ctx.R6);
                    ctx.R1 = 1;
                    ctx.R0 = unchecked(ctx.R0 << 5);
                    ctx.R0 = unchecked(ctx.R0 + ctx.R13);
                    ctx.R0 = unchecked((uint)(ctx.R0 - -16));
                    ctx.R8 = ctx.R4;
                    // Counts R8 down from R4 to zero, writing 1 to byte 27 of each successive
                    // 32-byte cell. Cells 0..R4-1 of the row are marked, and R8 is reset to R4
                    // afterwards.
                    while (true) {
                        Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                        if (Cycles >= NextEvent) { HandleEvents(ctx); }
                        Write8(unchecked(ctx.R0 + 27), (byte)ctx.R1);
                        ctx.R0 = unchecked(ctx.R0 + 32);
                        ctx.R3 = 1;
                        ctx.R3 = unchecked(0u - ctx.R3);
                        ctx.R8 = unchecked(ctx.R8 + ctx.R3);
                        ctx.R3 = ctx.R8;
                        ctx.Z = ctx.R3 == 0;
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            continue;
                        }
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R8 = ctx.R4;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R6 = ctx.R2;
                var r0_107 = ctx.R6;
                var r1_108 = ctx.R5;
                var r6_109 = unchecked(r0_107 - r1_108);
                ctx.N = unchecked((int)r6_109) < 0; ctx.V = ((r0_107 ^ r1_108) & (r0_107 ^ r6_109)) >> 31 != 0; 
                if (ctx.N != ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                break;
            }
        }
        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // Makes up to 64 attempts (R7 = 0..63) to draw a cell whose byte 10 is nonzero.
        ctx.R7 = 0;
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        while (true) {
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var r2_138 = ctx.R7;
            var r3_139 = 63u;
            var r6_140 = unchecked(r2_138 - r3_139);
            ctx.N = unchecked((int)r6_140) < 0; ctx.Z = r6_140 == 0; ctx.V = ((r2_138 ^ r3_139) & (r2_138 ^ r6_140)) >> 31 != 0; 
            // Stops once R7 exceeds 63 (signed). After 64 failed attempts, the last drawn
            // coordinates are kept and used anyway.
            if (!ctx.Z && ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.N = unchecked((int)(ctx.R0 + 0)) < 0; ctx.Z = unchecked(ctx.R0 + 0) == 0; ctx.C = unchecked(ctx.R0 + 0) < ctx.R0; ctx.V = ((ctx.R0 ^ (ctx.R0 + 0)) & (0u ^ (ctx.R0 + 0))) >> 31 != 0; 
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134531137u;
                // DungeonRandInt takes its bound in R0 and returns its result in R0. The draw
                // bounded by R5 becomes R6, and the one bounded by R4 becomes R8.
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134531136u)) { return; }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R6 = ctx.R0;
                ctx.R0 = ctx.R4;
                ctx.N = unchecked((int)(ctx.R0 + 0)) < 0; ctx.Z = unchecked(ctx.R0 + 0) == 0; ctx.C = unchecked(ctx.R0 + 0) < ctx.R0; ctx.V = ((ctx.R0 ^ (ctx.R0 + 0)) & (0u ^ (ctx.R0 + 0))) >> 31 != 0; 
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134531145u;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134531144u)) { return; }
                Cycles += 1 + CPUTiming.ROMFetch(10, 0, 2, 0, 2);
                ctx.R8 = ctx.R0;
                ctx.R0 = ctx.R8;
                Cycles += CPUTiming.Multiply(ctx.R0);
                // R10 = R5*R8 + R6, a linear cell number; for example, R5 = 4, R6 = 1, R8 = 2
                // gives 9. The flag byte is read from sp+16 + (15*R6 + R8)*32 + 10.
                ctx.R0 = unchecked(ctx.R5 * ctx.R0);
                ctx.R0 = unchecked(ctx.R0 + ctx.R6);
                ctx.R10 = ctx.R0;
                ctx.R0 = unchecked(ctx.R6 << 4);
                ctx.R0 = unchecked(ctx.R0 - ctx.R6);
                ctx.R0 = unchecked(ctx.R0 + ctx.R8);
                ctx.R0 = unchecked(ctx.R0 << 5);
                ctx.R0 = unchecked(ctx.R0 + ctx.R13);
                ctx.R0 = unchecked((uint)(ctx.R0 - -16));
                ctx.R0 = (uint)Read8(unchecked(ctx.R0 + 10), 3504853223u);
                ctx.Z = ctx.R0 == 0;
                // A zero flag byte counts the attempt and draws again. A nonzero byte ends the
                // search, with R6, R8 and R10 describing the chosen cell.
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) { HandleEvents(ctx); }
                    ctx.R7 = unchecked(ctx.R7 + 1);
                    continue;
                }
            }
            break;
        }
        Cycles += 6 + CPUTiming.ROMFetch(10, 6, 6, 4, 4);
        ctx.R0 = 7216;
        ctx.R0 = unchecked(ctx.R0 + ctx.R13);
        // R9 keeps sp+7216 and R7 keeps sp+7276 so that the later connection calls can pass the
        // two arrays again.
        ctx.R9 = ctx.R0;
        ctx.R7 = 7276;
        ctx.R7 = unchecked(ctx.R7 + ctx.R13);
        // Writes four outgoing stack words: the second array, the picked cell number R10, and the
        // spilled R2 and R3. The grid, both dimensions and the first array go in R0–R3.
        Write32(ctx.R13, ctx.R7);
        ctx.R1 = ctx.R10;
        Write32(unchecked(ctx.R13 + 4), ctx.R1);
        ctx.R2 = 7336;
        ctx.R2 = unchecked(ctx.R2 + ctx.R13);
        ctx.R2 = LibRecomp.Loads.Word(ctx.R2, 1260538658u);
        Write32(unchecked(ctx.R13 + 8), ctx.R2);
        ctx.R3 = 7340;
        ctx.R3 = unchecked(ctx.R3 + ctx.R13);
        ctx.R3 = LibRecomp.Loads.Word(ctx.R3, 2818877444u);
        Write32(unchecked(ctx.R13 + 12), ctx.R3);
        ctx.R0 = unchecked((uint)(ctx.R13 - -16));
        ctx.R1 = ctx.R5;
        ctx.R2 = unchecked(ctx.R4 + 0);
        ctx.N = unchecked((int)ctx.R2) < 0; ctx.Z = ctx.R2 == 0; ctx.C = ctx.R2 < ctx.R4; ctx.V = ((ctx.R4 ^ ctx.R2) & (0u ^ ctx.R2)) >> 31 != 0; 
        ctx.R3 = ctx.R9;
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134531217u;
        Funcs.CreateRoomsAndAnchorsForFixedFloor(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134531216u)) { return; }
        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // Connection building is skipped only when both dimensions equal 1. The subtraction result
        // is discarded, so R6 still holds the random first coordinate.
        var r6_299 = unchecked(ctx.R5 - 1);
        ctx.Z = r6_299 == 0; 
        var skipConnections = false;
        if (!ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var r5_306 = unchecked(ctx.R4 - 1);
            ctx.Z = r5_306 == 0; 
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                skipConnections = true;
            }
        }
        if (!skipConnections) {
            Cycles += 2 + CPUTiming.ROMFetch(7, 2, 2, 2, 1);
            // AssignGridCellConnections receives the grid, both dimensions and R6 in registers.
            // Its stack words are the picked second coordinate R8 and the caller's second stack
            // argument.
            ctx.R0 = ctx.R8;
            Write32(ctx.R13, ctx.R0);
            ctx.R1 = 7380;
            ctx.R1 = unchecked(ctx.R1 + ctx.R13);
            ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 2818877444u);
            Write32(unchecked(ctx.R13 + 4), ctx.R1);
            ctx.R0 = unchecked((uint)(ctx.R13 - -16));
            ctx.R1 = ctx.R5;
            ctx.R2 = ctx.R4;
            ctx.R3 = unchecked(ctx.R6 + 0);
            ctx.N = unchecked((int)ctx.R3) < 0; ctx.Z = ctx.R3 == 0; ctx.C = ctx.R3 < ctx.R6; ctx.V = ((ctx.R6 ^ ctx.R3) & (0u ^ ctx.R3)) >> 31 != 0; 
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134531249u;
            Funcs.AssignGridCellConnections(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134531248u)) { return; }
            Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            // CreateGridCellConnections receives the second array and the value 1 as stack words.
            // EnsureConnectedGrid rewrites only the first stack word before its call.
            Write32(ctx.R13, ctx.R7);
            ctx.R0 = 1;
            Write32(unchecked(ctx.R13 + 4), ctx.R0);
            ctx.R0 = unchecked((uint)(ctx.R13 - -16));
            ctx.R1 = ctx.R5;
            ctx.R2 = unchecked(ctx.R4 + 0);
            ctx.N = unchecked((int)ctx.R2) < 0; ctx.Z = ctx.R2 == 0; ctx.C = ctx.R2 < ctx.R4; ctx.V = ((ctx.R4 ^ ctx.R2) & (0u ^ ctx.R2)) >> 31 != 0; 
            ctx.R3 = ctx.R9;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134531267u;
            Funcs.CreateGridCellConnections(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134531266u)) { return; }
            Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            Write32(ctx.R13, ctx.R7);
            ctx.R0 = unchecked((uint)(ctx.R13 - -16));
            ctx.R1 = ctx.R5;
            ctx.R2 = unchecked(ctx.R4 + 0);
            ctx.N = unchecked((int)ctx.R2) < 0; ctx.Z = ctx.R2 == 0; ctx.C = ctx.R2 < ctx.R4; ctx.V = ((ctx.R4 ^ ctx.R2) & (0u ^ ctx.R2)) >> 31 != 0; 
            ctx.R3 = ctx.R9;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134531281u;
            Funcs.EnsureConnectedGrid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134531280u)) { return; }
        }
        Cycles += 2 + CPUTiming.ROMFetch(9, 1, 3, 0, 2);
        // Recomputes the picked cell's address, sp+16 + 480*R6 + 32*R8; for example, R6 = 1 and R8
        // = 2 gives sp+560. That address and the caller's first stack argument (sp+7376) are then
        // passed to sub_8051438.
        ctx.R0 = unchecked(ctx.R6 << 4);
        ctx.R0 = unchecked(ctx.R0 - ctx.R6);
        ctx.R0 = unchecked(ctx.R0 << 5);
        ctx.R0 = unchecked(ctx.R0 + ctx.R13);
        ctx.R0 = unchecked((uint)(ctx.R0 - -16));
        ctx.R2 = ctx.R8;
        ctx.R1 = unchecked(ctx.R2 << 5);
        var r0_356 = unchecked(ctx.R0 + ctx.R1);
        ctx.N = unchecked((int)r0_356) < 0; ctx.Z = r0_356 == 0; ctx.C = r0_356 < ctx.R0; ctx.V = ((ctx.R0 ^ r0_356) & (ctx.R1 ^ r0_356)) >> 31 != 0; 
        ctx.R0 = r0_356;
        ctx.R3 = 7376;
        ctx.R3 = unchecked(ctx.R3 + ctx.R13);
        ctx.R1 = LibRecomp.Loads.Word(ctx.R3, 4255645095u);
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134531307u;
        Funcs.sub_8051438(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134531306u)) { return; }
        Cycles += 4 + CPUTiming.ROMFetch(3, 1, 3, 1, 3);
        // Mirrors the prologue: releases the 7344-byte frame, pops three words back into R8–R10 by
        // way of R3–R5, restores R4–R7, then pops the return address into R0.
        ctx.R3 = 7344;
        var r13_383 = ctx.R13 = unchecked(ctx.R13 + ctx.R3);
        uint r13_384 = r13_383;
        ctx.R3 = Read32(r13_384, 1184974497u);
        ctx.R4 = Read32((r13_384)+4, 1184974497u);
        ctx.R5 = Read32((r13_384)+8, 1184974497u);
        Cycles -= CPUTiming.SequentialSaving(r13_384, 3);
        ctx.R13 = unchecked(r13_383 + 12);
        ctx.R8 = ctx.R3;
        ctx.R9 = ctx.R4;
        ctx.R10 = ctx.R5;
        var r13_413 = ctx.R13;
        uint r13_414 = r13_413;
        ctx.R4 = Read32(r13_414, 1191200512u);
        ctx.R5 = Read32((r13_414)+4, 1191200512u);
        ctx.R6 = Read32((r13_414)+8, 1191200512u);
        ctx.R7 = Read32((r13_414)+12, 1191200512u);
        Cycles -= CPUTiming.SequentialSaving(r13_414, 4);
        ctx.R13 = unchecked(r13_413 + 16);
        var r13_444 = ctx.R13;
        uint r13_445 = r13_444;
        ctx.R0 = Read32(r13_445, 472914992u);
        ctx.R13 = unchecked(r13_444 + 4);
        var retaddr_463 = ctx.R0;
        Cycles += CPUTiming.JumpCycles(retaddr_463, (retaddr_463 & 1) != 0);
        // A return to the caller's own LR ends this C# method directly. A target inside the bounds
        // checked here raises JumpError. Any other target is dispatched through IndirectJump.
        if ((retaddr_463 & ~1u) != l_Entry) {
            if ((retaddr_463 & ~1u) >= 134530962 && (retaddr_463 & ~1u) <= 134531351) {
                throw Recomp.JumpError("sub_804C790", 134531322u, retaddr_463);
            }
            Recomp.IndirectJump(ctx, retaddr_463);
        }
        return;
        }
    }
}
