/*
 * Runs the Thumb routine at guest address 0x08050C32 on a RecompContext: it copies map tiles into
 * a 56-row by 32-column byte grid on the guest stack, floods outward from the cell given by R0
 * (row) and R1 (column), and returns 1 or 0 in R0. GetTileMut supplies the tile pointer for each
 * (row, column), both while the grid is built and while the result is checked. The flood only runs
 * when the two signed halfwords read through the pointer at 0x0203B418 equal the start row and
 * column; otherwise the result is 0. The low byte of R2 chooses how unreached cells are handled:
 * nonzero clears bit 15 of each tile first and later sets it on every unreached cell, while zero
 * fails on the first unreached cell whose tile lacks bit 8. Each block adds its cost to
 * Scheduler.Cycles, and HandleEvents runs whenever the count reaches NextEvent.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {

public static partial class Original {

// 0x08050C32
public static void StairsAlwaysReachable(RecompContext ctx) {
    // The Thumb bit is masked off so the popped LR at the end can be compared with the caller's
    // return address; a match means a plain return, anything else goes through the jump checks in
    // the epilogue.
    uint returnAddress = ctx.R14 & ~1u;
    // Each block adds its cost before running, and once Scheduler.Cycles reaches NextEvent,
    // HandleEvents services pending events before the block goes on; the same pair recurs at every
    // loop head.
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(15, 5, 3, 1, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
    // push {r4-r7, lr}
    uint stack = ctx.R13;
    // push {r4-r7, lr} stores five words below SP, lowest register at the lowest address; the
    // epilogue reads them back in the same order, so this layout must match those reads.
    uint frame = stack - 20;
    Memory.Write32(frame, ctx.R4);
    Memory.Write32(frame + 4, ctx.R5);
    Memory.Write32(frame + 8, ctx.R6);
    Memory.Write32(frame + 12, ctx.R7);
    Memory.Write32(frame + 16, ctx.R14);
    // SequentialSaving gives back cycles for the five back-to-back stores.
    Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
    ctx.R13 = stack - 20;
    // Thumb push cannot name r8-r10, so they are copied into r5-r7 and pushed from there; the
    // epilogue reverses this through r3-r5.
    ctx.R7 = ctx.R10;
    ctx.R6 = ctx.R9;
    ctx.R5 = ctx.R8;
    // push {r8-r10}
    stack = ctx.R13;
    frame = stack - 12;
    Memory.Write32(frame, ctx.R5);
    Memory.Write32(frame + 4, ctx.R6);
    Memory.Write32(frame + 8, ctx.R7);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
    ctx.R13 = stack - 12;
    // Adding 0xFFFFF8EC wraps to SP minus 0x714 (1812 bytes). The frame holds the grid at SP+0 (56
    // rows of 32 bytes, 0x700 bytes) and words at SP+0x700 (mode byte), SP+0x704 (cells processed
    // this pass), SP+0x708 (row minus one), SP+0x70C (row plus one) and SP+0x710 (start row times
    // 32).
    ctx.R4 = 0xFFFFF8EC;
    ctx.R13 += ctx.R4;
    // R8 and R9 keep the start row and column, because every GetTileMut call reuses R0 and R1.
    ctx.R8 = ctx.R0;
    ctx.R9 = ctx.R1;
    // The two shifts keep only the low byte of R2, so 0x1234 becomes 0x34; that byte is the mode
    // stored at SP+0x700, just past the grid (0xE0 shifted left by 3).
    ctx.R2 <<= 24;
    ctx.R2 >>= 24;
    ctx.R0 = 0xE0;
    ctx.R0 <<= 3;
    ctx.R0 += ctx.R13;
    Memory.Write32(ctx.R0, ctx.R2);
    ctx.R7 = 0;
    // Start row times 32 is that row's offset in the grid; row 3 gives 96. It is saved at SP+0x710
    // for marking the start cell after the build.
    ctx.R1 = ctx.R8;
    ctx.R1 <<= 5;
    ctx.R2 = 0xE2;
    ctx.R2 <<= 3;
    ctx.R2 += ctx.R13;
    Memory.Write32(ctx.R2, ctx.R1);

    // Build the scratch grid from the map tiles.
    while (true) {
        // The build walks every row and column once, asking GetTileMut for each tile and turning
        // it into one grid byte.
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        // Each row restarts the column in R6 at 0, points R4 at grid byte row*32 and keeps row
        // plus one in R10 for the row advance.
        ctx.R6 = 0;
        ctx.R2 = ctx.R7 << 5;
        ctx.R3 = ctx.R7 + 1;
        ctx.R10 = ctx.R3;
        ctx.R5 = ctx.R13;
        ctx.R4 = ctx.R2 + ctx.R5;
        while (true) {
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // GetTileMut takes the row in R0 and the column in R1 and returns a tile pointer in
            // R0. Adding zero copies the column into R1 and sets N, Z, C and V from it as a Thumb
            // adds would.
            ctx.R0 = ctx.R7;
            uint column = ctx.R6;
            uint sum = column + 0;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < column;
            ctx.V = (int)((column ^ sum) & sum) < 0;
            ctx.R1 = sum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call with the Thumb bit set, so GetTileMut sees a
            // normal return address.
            ctx.R14 = 0x08050C71; Funcs.GetTileMut(ctx);
            // If GetTileMut left the context unwinding and TryResumeAt refuses the address after
            // the call, the method returns at once, with SP still lowered and no saved registers
            // restored.
            if (IsUnwinding && !TryResumeAt(0x08050C70)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 3, 0, 2);
            ctx.R2 = ctx.R0;
            // Only the low two bits of the tile halfword are kept in R3; they decide which grid
            // bit, if any, this tile adds below.
            ctx.R0 = Loads.Halfword(ctx.R2, 1073954819u);
            ctx.R3 = 3;
            ctx.R3 &= ctx.R0;
            ctx.R0 = 0;
            // Each cell is zeroed before its bits are set, so the flood sees only bits written by
            // this call.
            Memory.Write8(ctx.R4, (byte)ctx.R0);
            ctx.R0 = 0xE0;
            ctx.R0 <<= 3;
            ctx.R0 += ctx.R13;
            // A nonzero mode clears bit 15 of every tile while the grid is built; the check pass
            // later sets it again only on tiles the flood did not reach.
            ctx.R0 = Loads.Word(ctx.R0, 3489976324u);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
                // AND with 0x7FFF and a halfword store back through the tile pointer clear bit 15
                // and keep the other 15 bits.
                ctx.R0 = Loads.Halfword(ctx.R2, 472456233u);
                ctx.R5 = 0x7FFF;
                ctx.R1 = ctx.R5;
                ctx.R0 &= ctx.R1;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Tiles whose low bits are 1 give grid bit 0x01 unless the halfword loaded again
            // through the tile pointer has bit 2 set; low bits 1 with bit 2 clear give cell 0x01.
            ctx.Z = ctx.R3 - 1 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u);
                ctx.R0 = 4;
                ctx.R0 &= ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    // The bit is OR-ed into the cell byte, so bits already in the cell are kept.
                    ctx.R0 = Memory.Read8(ctx.R4, 1124614920u);
                    ctx.R1 = 1;
                    ctx.R0 |= ctx.R1;
                    Memory.Write8(ctx.R4, (byte)ctx.R0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Low bits 2 give grid bit 0x02 under the same bit-2 test. Both 0x01 and 0x02 stop the
            // flood from entering a cell, but only 0x01 stops a diagonal step past a corner.
            ctx.Z = ctx.R3 - 2 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u);
                ctx.R0 = 4;
                ctx.R0 &= ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R4, 1124614920u);
                    ctx.R1 = 2;
                    ctx.R0 |= ctx.R1;
                    Memory.Write8(ctx.R4, (byte)ctx.R0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R4 and R6 move in step, so R4 stays the address of grid[row*32 + column].
            ctx.R4 += 1;
            ctx.R6 += 1;
            // SetCompareFlags leaves C alone; Z clear with N equal to V is signed greater-than, so
            // the loop ends only after column 31 (32 minus 31 gives 1, Z and N clear). Columns 0
            // to 31 are filled.
            ThumbFlags.SetCompareFlags(ctx, ctx.R6, 31);
            if (!ctx.Z && ctx.N == ctx.V) break;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // Rows advance through R10, saved before the calls; rows 0 to 55 are filled, 56 rows in
        // all.
        ctx.R7 = ctx.R10;
        ThumbFlags.SetCompareFlags(ctx, ctx.R7, 55);
        if (!ctx.Z && ctx.N == ctx.V) break;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }

    // Mark the start cell.
    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(10, 3, 4, 3, 3);
    // Start row*32 plus start column indexes the start cell; row 2, column 5 gives 69. OR-ing 0x50
    // sets 0x40, the pending mark that seeds the flood, and 0x10, which no neighbour mask tests.
    ctx.R1 = 0xE2;
    ctx.R1 <<= 3;
    ctx.R1 += ctx.R13;
    ctx.R0 = Loads.Word(ctx.R1, 1181435499u);
    ctx.R0 += ctx.R9;
    ctx.R3 = ctx.R13;
    ctx.R2 = ctx.R3 + ctx.R0;
    ctx.R1 = Memory.Read8(ctx.R2, 1124614920u);
    ctx.R0 = 0x50;
    ctx.R0 |= ctx.R1;
    Memory.Write8(ctx.R2, (byte)ctx.R0);
    // R1 keeps the word read at 0x0203B418 as a base; the signed halfword at offset 0xE21C is
    // compared with the start row, and only on a match the one at 0xE21E with the start column.
    ctx.R0 = 0x0203B418;
    ctx.R1 = Loads.Word(ctx.R0, 424155464u);
    ctx.R5 = 0xE21C;
    ctx.R0 = ctx.R1 + ctx.R5;
    ctx.R2 = 0;
    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3489714176u);
    uint left = ctx.R0;
    uint right = ctx.R8;
    uint diff = left - right;
    ctx.Z = diff == 0;
    ctx.C = left >= right;
    ctx.V = (int)((left ^ right) & (left ^ diff)) < 0;
    // If the row differs, reachable is false, the flood and the check are skipped and the method
    // returns 0.
    bool reachable = ctx.Z;
    if (reachable) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }

    if (reachable) {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
        // Reached only when the row matched; a column mismatch clears reachable the same way.
        ctx.R3 = 0xE21E;
        ctx.R0 = ctx.R1 + ctx.R3;
        ctx.R5 = 0;
        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R5, 3489714176u);
        left = ctx.R0;
        right = ctx.R9;
        diff = left - right;
        ctx.Z = diff == 0;
        ctx.C = left >= right;
        ctx.V = (int)((left ^ right) & (left ^ diff)) < 0;
        reachable = ctx.Z;
        if (reachable) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
    }

    if (reachable) {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1);
        // The word at 0x0202F1D4 is zeroed here and incremented once per flood pass, so afterwards
        // it holds the number of passes made.
        ctx.R1 = 0x0202F1D4;
        ctx.R0 = 0;
        Memory.Write32(ctx.R1, ctx.R0);
        // R9 now holds 0x40, the pending mark, for the rest of the flood; the start column it held
        // is not needed any more.
        ctx.R0 = 0x40;
        ctx.R9 = ctx.R0;

        // Spread reachability until a pass changes nothing.
        while (true) {
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 4, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Every pass zeroes the count at SP+0x704; each cell turned from pending to processed
            // adds one, and a pass that ends with zero stops the flood.
            ctx.R1 = 0;
            ctx.R2 = 0x704;
            ctx.R2 += ctx.R13;
            Memory.Write32(ctx.R2, ctx.R1);
            ctx.R3 = 0x0202F1D4;
            ctx.R0 = Loads.Word(ctx.R3, 1612210200u);
            ctx.R0 += 1;
            Memory.Write32(ctx.R3, ctx.R0);
            ctx.R7 = 0;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(17, 3, 3, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                // Per row the pointers are set so that R5+1 is the current cell, R5 and R5+2 its
                // left and right cells, R8 the cell above and R12 the cell below, all starting at
                // column 0. Row minus one and row plus one go to SP+0x708 and SP+0x70C for the
                // diagonal steps.
                ctx.R6 = 0;
                ctx.R2 = ctx.R7 << 5;
                ctx.R5 = ctx.R7 + 1;
                ctx.R10 = ctx.R5;
                // On row 0 this is 0xFFFFFFFF and R8 points before the grid, but the up and
                // diagonal-up steps are skipped on row 0, so it is not read there.
                ctx.R0 = ctx.R7 - 1;
                ctx.R1 = 0xE1;
                ctx.R1 <<= 3;
                ctx.R1 += ctx.R13;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 <<= 5;
                ctx.R1 = ctx.R13;
                // SP minus 1 puts R5 one byte left of the current cell; on column 0 that byte lies
                // outside the row, and every step that reads R5 is skipped there.
                ctx.R1 -= 1;
                ctx.R5 = ctx.R2 + ctx.R1;
                ctx.R0 += ctx.R13;
                ctx.R8 = ctx.R0;
                ctx.R2 = ctx.R10;
                ctx.R3 = 0x70C;
                ctx.R3 += ctx.R13;
                Memory.Write32(ctx.R3, ctx.R2);
                ctx.R0 = ctx.R2 << 5;
                ctx.R0 += ctx.R13;
                // R12 points at the row below; on row 55 it is SP+0x700, outside the grid, but
                // every downward step is skipped on that row.
                ctx.R12 = ctx.R0;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    // A cell spreads only when 0x80 is clear and 0x40 is set: 0x80 marks a
                    // processed cell, 0x40 a pending one. A cell of 0x40 or 0x41 spreads; 0xC0 or
                    // 0x00 does not.
                    ctx.R1 = Memory.Read8(ctx.R5 + 1, 1074282504u);
                    ctx.R0 = 0x80;
                    ctx.R0 &= ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    bool spread = ctx.Z;
                    if (spread) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // R3 is set to 0x40 for the up step and is not changed before that step
                        // uses it.
                        ctx.R3 = 0x40;
                        ctx.R0 = ctx.R9;
                        ctx.R0 &= ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        spread = !ctx.Z;
                        if (spread) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }

                    if (spread) {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 3, 4, 0, 2);
                        ctx.R2 = 0x704;
                        ctx.R2 += ctx.R13;
                        // Counting the processed cell keeps this pass from being the last.
                        ctx.R0 = Loads.Word(ctx.R2, 1611685904u);
                        ctx.R0 += 1;
                        Memory.Write32(ctx.R2, ctx.R0);
                        // (cell & 0xBF) | 0x80 clears the pending bit and sets the processed bit;
                        // the start cell's 0x50 becomes 0x90. No code clears 0x80 again, so each
                        // cell is processed at most once.
                        ctx.R0 = 0xBF;
                        ctx.R0 &= ctx.R1;
                        ctx.R2 = 0;
                        ctx.R1 = 0x80;
                        ctx.R0 |= ctx.R1;
                        Memory.Write8(ctx.R5 + 1, (byte)ctx.R0);

                        // Up
                        ThumbFlags.SetCompareFlags(ctx, ctx.R7, 0);
                        // Up is tried only for rows above 0; the cell above gets 0x40 only if none
                        // of 0x80, 0x02 or 0x01 is set, so processed and blocked cells are not
                        // marked.
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R0 = ctx.R8;
                            ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                            ctx.R0 = 0x83;
                            ctx.R0 &= ctx.R1;
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                                ctx.R0 = ctx.R1;
                                ctx.R0 |= ctx.R3;
                                ctx.R1 = ctx.R8;
                                Memory.Write8(ctx.R1, (byte)ctx.R0);
                            }
                        }

                        // Left
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Left reads R5, is skipped on column 0, and uses the same 0x83 test.
                        ThumbFlags.SetCompareFlags(ctx, ctx.R6, 0);
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R1 = Memory.Read8(ctx.R5, 1074282504u);
                            ctx.R0 = 0x83;
                            ctx.R0 &= ctx.R1;
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                                ctx.R0 = ctx.R9;
                                ctx.R0 |= ctx.R1;
                                Memory.Write8(ctx.R5, (byte)ctx.R0);
                            }
                        }

                        // Down
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Down is skipped for rows above 54, so row 55 never reads through R12.
                        ThumbFlags.SetCompareFlags(ctx, ctx.R7, 54);
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R2 = ctx.R12;
                            ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                            ctx.R0 = 0x83;
                            ctx.R0 &= ctx.R1;
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                                ctx.R0 = ctx.R9;
                                ctx.R0 |= ctx.R1;
                                Memory.Write8(ctx.R2, (byte)ctx.R0);
                            }
                        }

                        // Right
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Right is skipped for columns above 30, keeping R5+2 within the row.
                        ThumbFlags.SetCompareFlags(ctx, ctx.R6, 30);
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R1 = Memory.Read8(ctx.R5 + 2, 1074282504u);
                            ctx.R0 = 0x83;
                            ctx.R0 &= ctx.R1;
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                                ctx.R0 = ctx.R9;
                                ctx.R0 |= ctx.R1;
                                Memory.Write8(ctx.R5 + 2, (byte)ctx.R0);
                            }
                        }

                        // Up-left
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Diagonals need both bounds. The diagonal cell is marked only if none of
                        // 0x87 is set in it and both orthogonal cells between, here up and left,
                        // have 0x01 clear, so a step cannot cut a corner past a 0x01 cell.
                        ThumbFlags.SetCompareFlags(ctx, ctx.R7, 0);
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ThumbFlags.SetCompareFlags(ctx, ctx.R6, 0);
                            if (ctx.Z || ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 0, 2, 0, 2);
                                ctx.R3 = 0xE1;
                                ctx.R3 <<= 3;
                                ctx.R3 += ctx.R13;
                                // Row minus one comes back from SP+0x708; R1 = (row-1)*32 and R0 =
                                // R1 - 1 + column. Row 4, column 7 gives 96 - 1 + 7 = 102, the
                                // up-left cell.
                                ctx.R3 = Loads.Word(ctx.R3, 508042824u);
                                ctx.R1 = ctx.R3 << 5;
                                ctx.R0 = ctx.R1 - 1;
                                ctx.R0 = ctx.R6 + ctx.R0;
                                ctx.R2 = ctx.R13;
                                ctx.R4 = ctx.R2 + ctx.R0;
                                ctx.R3 = Memory.Read8(ctx.R4, 1075331096u);
                                ctx.R0 = 0x87;
                                ctx.R0 &= ctx.R3;
                                ctx.Z = ctx.R0 == 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                                    // Column plus (row-1)*32 is the cell straight above, tested
                                    // for 0x01 before the left cell at R5.
                                    ctx.R0 = ctx.R6 + ctx.R1;
                                    ctx.R0 += ctx.R13;
                                    ctx.R1 = Memory.Read8(ctx.R0, 470817808u);
                                    ctx.R2 = 1;
                                    ctx.R0 = ctx.R2;
                                    ctx.R0 &= ctx.R1;
                                    ctx.Z = ctx.R0 == 0;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                        ctx.R1 = Memory.Read8(ctx.R5, 1074282504u);
                                        ctx.R0 = ctx.R2;
                                        ctx.R0 &= ctx.R1;
                                        ctx.Z = ctx.R0 == 0;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                                            // The mark is OR-ed into the diagonal cell's own
                                            // value, still held in R3, and stored back through R4.
                                            ctx.R0 = ctx.R9;
                                            ctx.R0 |= ctx.R3;
                                            Memory.Write8(ctx.R4, (byte)ctx.R0);
                                        }
                                    }
                                }
                            }
                        }

                        // Down-left
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Down-left repeats the up-left test with row plus one from SP+0x70C,
                        // checking the down and left cells.
                        ThumbFlags.SetCompareFlags(ctx, ctx.R7, 54);
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ThumbFlags.SetCompareFlags(ctx, ctx.R6, 0);
                            if (ctx.Z || ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 1, 3, 0, 3);
                                ctx.R3 = 0x70C;
                                ctx.R3 += ctx.R13;
                                // R1 becomes (row+1)*32; row 4, column 7 gives 160 - 1 + 7 = 166,
                                // the down-left cell.
                                ctx.R3 = Loads.Word(ctx.R3, 508042824u);
                                ctx.R1 = ctx.R3 << 5;
                                ctx.R0 = ctx.R1 - 1;
                                ctx.R0 = ctx.R6 + ctx.R0;
                                ctx.R2 = ctx.R13;
                                ctx.R4 = ctx.R2 + ctx.R0;
                                ctx.R3 = Memory.Read8(ctx.R4, 1075331096u);
                                ctx.R0 = 0x87;
                                ctx.R0 &= ctx.R3;
                                ctx.Z = ctx.R0 == 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                                    ctx.R0 = ctx.R6 + ctx.R1;
                                    ctx.R0 += ctx.R13;
                                    ctx.R1 = Memory.Read8(ctx.R0, 470817808u);
                                    ctx.R2 = 1;
                                    ctx.R0 = ctx.R2;
                                    ctx.R0 &= ctx.R1;
                                    ctx.Z = ctx.R0 == 0;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                        ctx.R1 = Memory.Read8(ctx.R5, 1074282504u);
                                        ctx.R0 = ctx.R2;
                                        ctx.R0 &= ctx.R1;
                                        ctx.Z = ctx.R0 == 0;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                                            ctx.R0 = ctx.R9;
                                            ctx.R0 |= ctx.R3;
                                            Memory.Write8(ctx.R4, (byte)ctx.R0);
                                        }
                                    }
                                }
                            }
                        }

                        // Up-right
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Up-right uses R1 + 1 + column; row 4, column 7 gives 96 + 1 + 7 = 104,
                        // with the up and right cells as the corner checks.
                        ThumbFlags.SetCompareFlags(ctx, ctx.R7, 0);
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ThumbFlags.SetCompareFlags(ctx, ctx.R6, 30);
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 0, 2, 0, 2);
                                ctx.R3 = 0xE1;
                                ctx.R3 <<= 3;
                                ctx.R3 += ctx.R13;
                                ctx.R3 = Loads.Word(ctx.R3, 474487880u);
                                ctx.R1 = ctx.R3 << 5;
                                ctx.R0 = ctx.R1 + 1;
                                ctx.R0 = ctx.R6 + ctx.R0;
                                ctx.R2 = ctx.R13;
                                ctx.R4 = ctx.R2 + ctx.R0;
                                ctx.R3 = Memory.Read8(ctx.R4, 1075331096u);
                                ctx.R0 = 0x87;
                                ctx.R0 &= ctx.R3;
                                ctx.Z = ctx.R0 == 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                                    ctx.R0 = ctx.R6 + ctx.R1;
                                    ctx.R0 += ctx.R13;
                                    ctx.R1 = Memory.Read8(ctx.R0, 470817808u);
                                    ctx.R2 = 1;
                                    ctx.R0 = ctx.R2;
                                    ctx.R0 &= ctx.R1;
                                    ctx.Z = ctx.R0 == 0;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                        ctx.R1 = Memory.Read8(ctx.R5 + 2, 1074282504u);
                                        ctx.R0 = ctx.R2;
                                        ctx.R0 &= ctx.R1;
                                        ctx.Z = ctx.R0 == 0;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                                            ctx.R0 = ctx.R9;
                                            ctx.R0 |= ctx.R3;
                                            Memory.Write8(ctx.R4, (byte)ctx.R0);
                                        }
                                    }
                                }
                            }
                        }

                        // Down-right
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Down-right joins the down and right bounds and checks the down and right
                        // cells; row 4, column 7 gives 160 + 1 + 7 = 168.
                        ThumbFlags.SetCompareFlags(ctx, ctx.R7, 54);
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ThumbFlags.SetCompareFlags(ctx, ctx.R6, 30);
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 1, 3, 0, 3);
                                ctx.R3 = 0x70C;
                                ctx.R3 += ctx.R13;
                                ctx.R3 = Loads.Word(ctx.R3, 474487880u);
                                ctx.R1 = ctx.R3 << 5;
                                ctx.R0 = ctx.R1 + 1;
                                ctx.R0 = ctx.R6 + ctx.R0;
                                ctx.R2 = ctx.R13;
                                ctx.R4 = ctx.R2 + ctx.R0;
                                ctx.R3 = Memory.Read8(ctx.R4, 1075331096u);
                                ctx.R0 = 0x87;
                                ctx.R0 &= ctx.R3;
                                ctx.Z = ctx.R0 == 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                                    ctx.R0 = ctx.R6 + ctx.R1;
                                    ctx.R0 += ctx.R13;
                                    ctx.R1 = Memory.Read8(ctx.R0, 470817808u);
                                    ctx.R2 = 1;
                                    ctx.R0 = ctx.R2;
                                    ctx.R0 &= ctx.R1;
                                    ctx.Z = ctx.R0 == 0;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                        ctx.R1 = Memory.Read8(ctx.R5 + 2, 1074282504u);
                                        ctx.R0 = ctx.R2;
                                        ctx.R0 &= ctx.R1;
                                        ctx.Z = ctx.R0 == 0;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                                            ctx.R0 = ctx.R9;
                                            ctx.R0 |= ctx.R3;
                                            Memory.Write8(ctx.R4, (byte)ctx.R0);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // All grid pointers advance one byte per column. A mark on a cell later in
                    // scan order (right, or any row below) is processed in this same pass; marks
                    // above or to the left wait for the next pass.
                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    ctx.R5 += 1;
                    ctx.R3 = 1;
                    ctx.R8 += ctx.R3;
                    ctx.R12 += ctx.R3;
                    ctx.R6 += 1;
                    ThumbFlags.SetCompareFlags(ctx, ctx.R6, 31);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Same bounds as the build: columns 0 to 31, rows 0 to 55.
                ctx.R7 = ctx.R10;
                ThumbFlags.SetCompareFlags(ctx, ctx.R7, 55);
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R5 = 0x704;
            ctx.R5 += ctx.R13;
            // A zero count means no pending cell was left and the flood stops. Each other pass
            // processes at least one of the 1792 cells, and none twice, so the loop ends after at
            // most 1793 passes.
            ctx.R5 = Loads.Word(ctx.R5, 3489714176u);
            ctx.Z = ctx.R5 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }

        // Check every open tile against the result.
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        // The check walks the grid again with GetTileMut; a cell with none of 0x87 set was never
        // processed and is not blocked.
        ctx.R7 = 0;
        while (true) {
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            ctx.R6 = 0;
            ctx.R2 = ctx.R7 << 5;
            ctx.R0 = ctx.R13;
            ctx.R4 = ctx.R2 + ctx.R0;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R0 = ctx.R7;
                uint column = ctx.R6;
                uint sum = column + 0;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < column;
                ctx.V = (int)((column ^ sum) & sum) < 0;
                ctx.R1 = sum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08050F11; Funcs.GetTileMut(ctx);
                if (IsUnwinding && !TryResumeAt(0x08050F10)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // R2 keeps the tile pointer, since R0 is reused for the mask.
                ctx.R2 = ctx.R0;
                ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
                ctx.R0 = 0x87;
                ctx.R0 &= ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R1 = 0xE0;
                    ctx.R1 <<= 3;
                    ctx.R1 += ctx.R13;
                    // With a nonzero mode, bit 15 (0x80 shifted left by 8) is set on each
                    // unreached tile and the scan goes on, so this mode cannot turn the result to
                    // 0.
                    ctx.R1 = Loads.Word(ctx.R1, 3508130073u);
                    ctx.Z = ctx.R1 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        ctx.R1 = Loads.Halfword(ctx.R2, 35324443u);
                        ctx.R3 = 0x80;
                        ctx.R3 <<= 8;
                        ctx.R0 = ctx.R3;
                        ctx.R0 |= ctx.R1;
                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        // With mode zero the tile halfword is tested for bit 8 (0x80 shifted left
                        // by 1 is 0x100); an unreached tile without it makes the result 0.
                        ctx.R0 = Loads.Halfword(ctx.R2, 5374034u);
                        ctx.R2 = 0x80;
                        ctx.R2 <<= 1;
                        ctx.R1 = ctx.R2;
                        ctx.R0 &= ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.Z) {
                            // This break ends only the column loop; the row loop tests reachable
                            // right after and stops too.
                            reachable = false;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 += 1;
                ctx.R6 += 1;
                ThumbFlags.SetCompareFlags(ctx, ctx.R6, 31);
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                break;
            }
            if (!reachable) break;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R7 += 1;
            ThumbFlags.SetCompareFlags(ctx, ctx.R7, 55);
            // C is set as an unsigned compare would set it, since SetCompareFlags leaves C alone.
            ctx.C = ctx.R7 >= 55;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                continue;
            }
            break;
        }
    }

    if (reachable) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        // R0 returns 1 when the start matched and no tile failed the check, otherwise 0; N and Z
        // follow the value as a Thumb move would set them.
        ctx.R0 = 1;
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.R0 = 0;
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }

    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 3, 1, 3);
    // Adding 0x714 drops the grid and the five words, bringing SP back to the pushed r8-r10.
    ctx.R3 = 0x714;
    ctx.R13 += ctx.R3;
    // pop {r3-r5} into r8-r10
    stack = ctx.R13;
    // The words saved from r8-r10 come back through r3-r5 and are then moved up, mirroring the
    // prologue.
    ctx.R3 = Memory.Read32(stack, 1184974497u);
    ctx.R4 = Memory.Read32(stack + 4, 1184974497u);
    ctx.R5 = Memory.Read32(stack + 8, 1184974497u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
    ctx.R13 = stack + 12;
    ctx.R8 = ctx.R3;
    ctx.R9 = ctx.R4;
    ctx.R10 = ctx.R5;
    // pop {r4-r7}
    stack = ctx.R13;
    // r4-r7 are restored from the first push; the saved LR stays one word higher.
    ctx.R4 = Memory.Read32(stack, 1191724808u);
    ctx.R5 = Memory.Read32(stack + 4, 1191724808u);
    ctx.R6 = Memory.Read32(stack + 8, 1191724808u);
    ctx.R7 = Memory.Read32(stack + 12, 1191724808u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
    ctx.R13 = stack + 16;
    // pop {r1}; bx r1
    stack = ctx.R13;
    // The saved LR is popped into R1 and used as the branch target, as bx r1 would; bit 0 tells
    // JumpCycles whether the target is Thumb code.
    ctx.R1 = Memory.Read32(stack, 0u);
    ctx.R13 = stack + 4;
    uint target = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
    // A target equal to the caller's return address is an ordinary return to the C# caller and
    // needs no jump.
    if ((target & ~1u) != returnAddress) {
        // Unsigned subtraction wraps targets below 0x08050C32 to huge values, so one compare
        // checks both ends of this routine; 0x08050C40 gives 0xE and throws JumpError.
        if ((target & ~1u) - 0x08050C32 < 0x35E) {
            throw JumpError("StairsAlwaysReachable", 0x08050F88, target);
        }
        // Targets outside this routine go to IndirectJump.
        IndirectJump(ctx, target);
    }
}
} // class Original
} // partial class Funcs

// Flag helper of this file; other files define their own SetCompareFlags.
file static class ThumbFlags {
    /// <summary>
    /// Sets N, Z and V as a Thumb cmp of left with right would, leaving C alone. Callers read Z
    /// clear with N equal to V as signed greater-than; 31 minus 31 sets Z, so column 31 is not past
    /// the end, and row 0 against 0 skips the up steps.
    /// </summary>
    public static void SetCompareFlags(RecompContext ctx, uint left, uint right) {
        uint result = left - right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
    }
}
