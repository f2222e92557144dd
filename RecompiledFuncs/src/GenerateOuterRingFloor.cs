/*
 * Builds one dungeon floor on a 6 by 4 grid of 32-byte cells held in a 7392-byte stack frame,
 * running on the emulated ARM registers, flags and cycle counter in ctx. First it sets byte 10 of
 * every cell: 0 for the outer ring (rows 0 and 3, columns 0 and 5) and 1 for the inner 4 by 2
 * block. It then walks all 24 cells. Inner cells get a rectangle of tiles sized and placed by
 * DungeonRandRange and DungeonRandInt within bounds from two local tables of cut points, and ring
 * cells get a single tile. Next it sets two of bytes 19 to 22 on each ring cell, pairing it with
 * its ring neighbours, and passes the grid, its size and those tables to a fixed series of
 * helpers. The routine ends by popping the saved return address and jumping to it.
 */
using System;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void GenerateOuterRingFloor(LibRecomp.RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared. The epilogue compares the
            // popped target against it to tell a plain return from a jump to some other place.
            uint callerFunctionAddress = ctx.R14 & ~1u;
            // Charges the entry cost. Once the running cycle total reaches the next scheduled
            // event, pending events are handled before the body runs. Every loop head below
            // repeats this same check, so long loops can't starve the scheduler.
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(14, 17, 15, 3, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }

            // Saves R4 to R7 and the link register as a five-word block just below SP, with the
            // link register in the highest word. The epilogue pops this block in the same layout
            // and takes that last word as its jump target.
            uint addrPush2Base = ctx.R13 - 20u;
            AGBModern.Memory.Write32(addrPush2Base, ctx.R4);
            AGBModern.Memory.Write32(addrPush2Base + 4u, ctx.R5);
            AGBModern.Memory.Write32(addrPush2Base + 8u, ctx.R6);
            AGBModern.Memory.Write32(addrPush2Base + 12u, ctx.R7);
            AGBModern.Memory.Write32(addrPush2Base + 16u, ctx.R14);
            // The cycle adjustment for the five-word store follows the writes. The matching pops
            // in the epilogue make the same adjustment.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addrPush2Base, 5);

            ctx.R13 = ctx.R13 - 20u;
            // Thumb push can't name R8 to R10 directly, so they are copied into R5 to R7 and saved
            // as a second three-word block below the first. The epilogue pops that block into R3
            // to R5 and moves it back up.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;

            uint addrPush3Base = ctx.R13 - 12u;
            AGBModern.Memory.Write32(addrPush3Base, ctx.R5);
            AGBModern.Memory.Write32(addrPush3Base + 4u, ctx.R6);
            AGBModern.Memory.Write32(addrPush3Base + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addrPush3Base, 3);

            ctx.R13 = ctx.R13 - 12u;
            // 0xFFFFE320 is -7392 as a signed word, so adding it to SP reserves a 7392-byte frame.
            // The epilogue adds 231 << 5 = 7392 back. Every local below is SP plus an offset
            // inside this frame: two outgoing stack words at SP+0, the grid from SP+8, and tables
            // and spill slots from SP+7208.
            ctx.R4 = 0xFFFFE320u;

            ctx.R13 = ctx.R13 + ctx.R4;
            // 229 << 5 = 7328. The incoming R0 is kept at SP+7328 so that it survives every call.
            // It is reloaded as R3 for AssignRandomGridCellConnections, and as the base of the
            // byte read before GenerateExtraHallways. C takes bit 27, which is the last bit
            // shifted out by a left shift of 5.
            ctx.R1 = 229u;
            uint tmpShift = ctx.R1 << 5;
            ctx.C = ((ctx.R1 & 0x08000000) != 0);
        
            ctx.R1 = tmpShift;
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            // R5 = 0 and R6 = 1 are the two values later written to byte 10 of the grid cells: 0
            // on the outer ring and 1 in the inner block.
            ctx.R5 = 0u;
            ctx.R6 = 1u;
            // Table at SP+7208 of seven words, {0, 5, 16, 28, 39, 51, 56}. The words are written
            // out of order, and the 16 comes from R2. Entries x and x+1 bound grid column x, which
            // is why the table has one entry more than the six columns.
            ctx.R1 = 7208u;
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write32(ctx.R1, ctx.R5);
            ctx.R0 = 5u;
            AGBModern.Memory.Write32(ctx.R1 + 4u, ctx.R0);
            ctx.R0 = 28u;
            AGBModern.Memory.Write32(ctx.R1 + 12u, ctx.R0);
            ctx.R0 = 51u;
            AGBModern.Memory.Write32(ctx.R1 + 20u, ctx.R0);
            ctx.R0 = 56u;
            AGBModern.Memory.Write32(ctx.R1 + 24u, ctx.R0);
            ctx.R2 = 16u;
            AGBModern.Memory.Write32(ctx.R1 + 8u, ctx.R2);
            ctx.R0 = 39u;
            AGBModern.Memory.Write32(ctx.R1 + 16u, ctx.R0);
            // Table at SP+7268 of five words, {2, 7, 16, 25, 30}. The 16 is reused from R2.
            // Entries y and y+1 bound grid row y, one entry more than the four rows.
            ctx.R1 = 7268u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            ctx.R0 = 2u;
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = 7u;
            AGBModern.Memory.Write32(ctx.R1 + 4u, ctx.R0);
            AGBModern.Memory.Write32(ctx.R1 + 8u, ctx.R2);
            ctx.R0 = 25u;
            AGBModern.Memory.Write32(ctx.R1 + 12u, ctx.R0);
            ctx.R0 = 30u;
            AGBModern.Memory.Write32(ctx.R1 + 16u, ctx.R0);
            // InitDungeonGrid gets R0 = grid base SP+8, R1 = 6 columns and R2 = 4 rows. The four
            // later grid helpers get these same three values. The move of 4 into R2 sets N and Z
            // the way a flag-setting move does.
            ctx.R0 = ctx.R13 + 8u;
            ctx.R1 = 6u;
            uint tmpMov = 4u;
            ctx.N = ((int)tmpMov < 0); ctx.Z = (tmpMov == 0); ctx.R2 = tmpMov;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with the Thumb bit set, as a branch-with-link would.
            // After the call, if the runtime is unwinding and can't resume at that address with
            // the bit cleared, this routine returns at once rather than continuing. Every call
            // below follows the same pattern.
            ctx.R14 = 0x0804B785u;
            Funcs.InitDungeonGrid(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B784u)) return;
            AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(19, 11, 11, 0, 5);
            // Precomputes six byte addresses inside the grid and parks them in frame slots 7380,
            // 7384, 7356, 7360, 7364 and 7368 for the ring-linking stores near the end. Cell (x,y)
            // is at SP+8 + (x*15 + y)*32. So SP+59 and SP+60 are bytes 19 and 20 of cell (0,1),
            // SP+91 and SP+92 are bytes 19 and 20 of cell (0,2), and SP+123 and SP+126 are bytes
            // 19 and 22 of cell (0,3).
            ctx.R2 = ctx.R13;
        
            ctx.R2 = ctx.R2 + 59u;
            ctx.R3 = 7380u;
            ctx.R3 = ctx.R3 + ctx.R13;
            AGBModern.Memory.Write32(ctx.R3, ctx.R2);
            ctx.R4 = ctx.R13;
            ctx.R4 = ctx.R4 + 60u;
            ctx.R0 = 7384u;
            ctx.R0 = ctx.R0 + ctx.R13;
            AGBModern.Memory.Write32(ctx.R0, ctx.R4);
            ctx.R1 = ctx.R13;
            ctx.R1 = ctx.R1 + 91u;
            ctx.R2 = 7356u;
            ctx.R2 = ctx.R2 + ctx.R13;
            AGBModern.Memory.Write32(ctx.R2, ctx.R1);
            ctx.R3 = ctx.R13;
            ctx.R3 = ctx.R3 + 92u;
            // 230 << 5 = 7360, one more slot in the same run of saved pointers.
            ctx.R4 = 230u;
            ctx.R4 = ctx.R4 << 5;
            ctx.R4 = ctx.R4 + ctx.R13;
            AGBModern.Memory.Write32(ctx.R4, ctx.R3);
            ctx.R0 = ctx.R13;
            ctx.R0 = ctx.R0 + 123u;
            ctx.R1 = 7364u;
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            ctx.R2 = ctx.R13;
            ctx.R2 = ctx.R2 + 126u;
            ctx.R3 = 7368u;
            ctx.R3 = ctx.R3 + ctx.R13;
            AGBModern.Memory.Write32(ctx.R3, ctx.R2);
            // Loop setup. R0 walks cell (x,0) and R1 walks cell (x,3), since SP+104 = SP+8 + 3*32.
            // R2 = 240 << 1 = 480 is the size of one column (15 cells of 32 bytes), and R4 = 6
            // counts the columns.
            ctx.R1 = ctx.R13 + 104u;
            ctx.R0 = ctx.R13 + 8u;
            ctx.R2 = 240u;
            ctx.R2 = ctx.R2 << 1;
        
            ctx.R4 = 6u;
            // Six passes, one per column x = 0 to 5, stepping both pointers by 480 bytes each
            // time.
            while (true) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }

                // Writes the low byte of R5 to byte 10 of the top and bottom cells of this column.
                // R5 was set to 0 before InitDungeonGrid and is callee-saved under the ARM calling
                // convention. After six passes, rows 0 and 3 hold 0 throughout.
                AGBModern.Memory.Write8(ctx.R0 + 10u, (byte)(ctx.R5 & 0xFFu));
                AGBModern.Memory.Write8(ctx.R1 + 10u, (byte)(ctx.R5 & 0xFFu));
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R2;
                // The count runs down from 6, and the loop exits when it reaches zero, after
                // column 5 is done.
                ctx.R4 = ctx.R4 - 1u;
                uint tmpSub = ctx.R4;
                ctx.Z = (tmpSub == 0);
                if (ctx.Z) break;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        
            // R2 = 5, the index of the last column. R2 also keeps this value as the bound of the
            // inner-block fill further down.
            ctx.R2 = 6u;
            ctx.R2 = ctx.R2 - 1u;
            // R4 = 4 is nonzero, so Z is false and the else path runs the row loop. Its count is
            // kept in memory slot SP+7332 and reloaded each pass.
            ctx.R4 = 4u;
            uint tmpMov0 = ctx.R4;
            ctx.Z = (tmpMov0 == 0);
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(7, 2, 1, 0, 1);
                // R0 = ((5 << 4) - 5) << 5 = 75*32 = 2400, plus SP+8, which is cell (5,0), the top
                // of the last column. R1 = SP+8 is cell (0,0).
                ctx.R0 = ctx.R2 << 4;
                ctx.R0 = ctx.R0 - ctx.R2;
                ctx.R0 = ctx.R0 << 5;
                ctx.R0 = ctx.R0 + ctx.R13;
                ctx.R0 = ctx.R0 + 8u;
                ctx.R1 = ctx.R13 + 8u;
        
                ctx.R3 = 7332u;
        
        
                ctx.R3 = ctx.R3 + ctx.R13;
                AGBModern.Memory.Write32(ctx.R3, ctx.R4);
                // Four passes, one for each row y = 0 to 3.
                while (true) {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 3, 4, 1, 2);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }

        
                    // Sets byte 10 of cells (0,y) and (5,y) to 0, then moves both pointers one
                    // 32-byte cell down the column. Together with the first loop, every ring cell
                    // now holds 0.
                    AGBModern.Memory.Write8(ctx.R1 + 10u, (byte)(ctx.R5 & 0xFFu));
                    AGBModern.Memory.Write8(ctx.R0 + 10u, (byte)(ctx.R5 & 0xFFu));
                    ctx.R0 = ctx.R0 + 32u;
                    ctx.R1 = ctx.R1 + 32u;
                    ctx.R3 = 7332u;
                    ctx.R3 = ctx.R3 + ctx.R13;
                    // The row count is reloaded from slot SP+7332, decremented and stored back.
                    // The loop ends when it reaches zero.
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R3, 0x601C601Cu);
                    ctx.R4 = ctx.R4 - 1u;
                    AGBModern.Memory.Write32(ctx.R3, ctx.R4);
                    uint tmpSub0 = ctx.R4;
                    ctx.Z = (tmpSub0 == 0);
                    if (ctx.Z) break;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        
            // Compares 1 with 5. N equals V only when 1 >= 5 as signed values, so the else path
            // runs and fills the inner block.
            ctx.R4 = 1u;
            uint lhsReg0 = ctx.R4;
            uint tmpSub1 = ctx.R2;
            ctx.N = (int)(lhsReg0 - tmpSub1) < 0;
            ctx.V = (int)((lhsReg0 ^ tmpSub1) & (lhsReg0 ^ (lhsReg0 - tmpSub1))) < 0;
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R1 = 3 bounds the rows. Each column gets R1 - 1 = 2 rows, namely y = 1 and y =
                // 2.
                ctx.R1 = 3u;
                while (true) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }

                    // x+1 is parked in R8, because the inner loop below reuses R5 and R4.
                    ctx.R5 = ctx.R4 + 1u;
                    ctx.R8 = ctx.R5;
                    uint lhsReg1 = ctx.R1;
                    uint tmpSub2 = 1u;
                    ctx.N = (int)(lhsReg1 - tmpSub2) < 0;
                    ctx.Z = (lhsReg1 - tmpSub2) == 0;
                    ctx.V = (int)((lhsReg1 ^ tmpSub2) & (lhsReg1 ^ (lhsReg1 - tmpSub2))) < 0;
                    // Z or N != V means R1 <= 1 as a signed value. With R1 = 3 this is false, so
                    // the row fill runs.
                    if (ctx.Z || ctx.N != ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(8, 2, 1, 0, 1);
                        // R0 = (x*15)*32 + SP+8 + 32, which is cell (x,1). For x = 1 that is 480 +
                        // 8 + 32 = SP+520.
                        ctx.R0 = ctx.R4 << 4;
                        ctx.R0 = ctx.R0 - ctx.R4;
                        ctx.R0 = ctx.R0 << 5;
                        ctx.R0 = ctx.R0 + ctx.R13;
                        ctx.R0 = ctx.R0 + 8u;
                        ctx.R0 = ctx.R0 + 32u;
                        ctx.R3 = ctx.R1 - 1u;
        
                        ctx.R4 = 7332u;
        
        
                        ctx.R4 = ctx.R4 + ctx.R13;
                        AGBModern.Memory.Write32(ctx.R4, ctx.R3);
                        // Two passes, one for row 1 and one for row 2, with the count held in slot
                        // SP+7332.
                        while (true) {
                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 3, 4, 0, 2);
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }

        
                            // Writes the low byte of R6, which is 1, to byte 10 of the cell, then
                            // moves the pointer to the next cell down.
                            AGBModern.Memory.Write8(ctx.R0 + 10u, (byte)(ctx.R6 & 0xFFu));
                            ctx.R0 = ctx.R0 + 32u;
                            ctx.R3 = 7332u;
                            ctx.R3 = ctx.R3 + ctx.R13;
        
                            ctx.R5 = LibRecomp.Loads.Word(ctx.R3, 0x601D601Du);
                            ctx.R5 = ctx.R5 - 1u;
                            AGBModern.Memory.Write32(ctx.R3, ctx.R5);
                            uint tmpSub3 = ctx.R5;
                            ctx.Z = (tmpSub3 == 0);
                            if (ctx.Z) break;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        
                    // Advances to the next column. The loop stops once x+1 >= 5 as a signed
                    // compare, so columns 1 to 4 get 1 in rows 1 and 2.
                    ctx.R4 = ctx.R8;
                    uint lhsReg2 = ctx.R4;
                    uint rhsReg2 = ctx.R2;
                    ctx.N = (int)(lhsReg2 - rhsReg2) < 0;
                    ctx.V = (int)((lhsReg2 ^ rhsReg2) & (lhsReg2 ^ (lhsReg2 - rhsReg2))) < 0;
                    if (ctx.N == ctx.V) break;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 4, 3, 1, 1);
            // Slot 7336 holds a running count that starts at 0. It goes into byte 9 of every tile
            // of an inner cell's rectangle and is incremented once per inner cell. Slot 7332 is
            // reused as the row index y, starting at 0.
            ctx.R4 = 0u;
            ctx.R5 = 7336u;
        
            ctx.R5 = ctx.R5 + ctx.R13;
            AGBModern.Memory.Write32(ctx.R5, ctx.R4);
            ctx.R0 = 7332u;
        
            ctx.R0 = ctx.R0 + ctx.R13;
            AGBModern.Memory.Write32(ctx.R0, ctx.R4);
            // N != V here means 0 < 4 as a signed compare, so the row loop is entered.
            uint lhsReg3 = ctx.R4;
            uint tmpSub4 = 4u;
            ctx.N = (int)(lhsReg3 - tmpSub4) < 0;
            ctx.V = (int)((lhsReg3 ^ tmpSub4) & (lhsReg3 ^ (lhsReg3 - tmpSub4))) < 0;
            if (ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Row loop over y = 0 to 3. Each pass resets x to 0 and then walks the six cells
                // of that row.
                while (true) {
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 3, 4, 0, 3);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }

                    // Per-row setup: x in R4 restarts at 0, and y+1 is stored in slot 7372. The
                    // row bounds and the end-of-row test both read it from there.
                    ctx.R4 = 0u;
                    ctx.R2 = 7332u;
        
        
                    ctx.R2 = ctx.R2 + ctx.R13;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R2, 0x4A5B4A5Bu);
                    ctx.R1 = ctx.R1 + 1u;
                    ctx.R2 = 7372u;
        
                    ctx.R2 = ctx.R2 + ctx.R13;
                    AGBModern.Memory.Write32(ctx.R2, ctx.R1);
                    // Compares x = 0 with 6. This is true on entry, so the cell loop runs.
                    uint lhsReg4 = ctx.R4;
                    uint tmpSub5 = 6u;
                    ctx.N = (int)(lhsReg4 - tmpSub5) < 0;
                    ctx.V = (int)((lhsReg4 ^ tmpSub5) & (lhsReg4 ^ (lhsReg4 - tmpSub5))) < 0;
                    if (ctx.N != ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += 8 + LibRecomp.CPUTiming.ROMFetch(6, 9, 8, 2, 6);
                        // Stores pointers to both tables, the x table in slot 7340 and the y table
                        // in slot 7348. It also stores &ytable[y] (the y table plus 4y) in slot
                        // 7352. The calls inside the cell loop clobber registers, so these values
                        // are reloaded from memory.
                        ctx.R3 = 7208u;
        
                        ctx.R3 = ctx.R3 + ctx.R13;
                        ctx.R5 = 7340u;
        
        
                        ctx.R5 = ctx.R5 + ctx.R13;
                        AGBModern.Memory.Write32(ctx.R5, ctx.R3);
                        ctx.R0 = 7268u;
        
        
                        ctx.R0 = ctx.R0 + ctx.R13;
                        ctx.R1 = 7348u;
                        ctx.R1 = ctx.R1 + ctx.R13;
                        AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                        ctx.R2 = 7332u;
        
                        ctx.R2 = ctx.R2 + ctx.R13;
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R2, 0x680B680Bu);
                        ctx.R0 = ctx.R2 << 2;
        
                        ctx.R3 = LibRecomp.Loads.Word(ctx.R1, 0x4B534B53u);
                        ctx.R0 = ctx.R3 + ctx.R0;
                        ctx.R3 = 7352u;
                        ctx.R3 = ctx.R3 + ctx.R13;
                        AGBModern.Memory.Write32(ctx.R3, ctx.R0);
                        // Cell loop over x = 0 to 5 for the current row y. Each pass writes the
                        // cell's bounds and marks tiles through GetTileMut.
                        while (true) {
                            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(8, 1, 3, 0, 3);
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }

        
                            // Address of cell (x,y): R0 = (x*16 - x + y)*32, so R7 = SP+8 + (x*15
                            // + y)*32. For x = 2, y = 1 that is SP+8 + 31*32 = SP+1000. R7 holds
                            // this pointer until the cell's bounds are written.
                            ctx.R0 = ctx.R4 << 4;
                            ctx.R0 = ctx.R0 - ctx.R4;
                            ctx.R5 = 7332u;
        
        
                            ctx.R5 = ctx.R5 + ctx.R13;
                            ctx.R5 = LibRecomp.Loads.Word(ctx.R5, 0x01400140u);
                            ctx.R0 = ctx.R0 + ctx.R5;
                            ctx.R0 = ctx.R0 << 5;
                            ctx.R7 = ctx.R13;
                            ctx.R7 = ctx.R7 + ctx.R0;
                            ctx.R7 = ctx.R7 + 8u;
                            // Byte 10 chooses the kind of cell. A nonzero value (the inner block
                            // set to 1 above) gets a rectangle. Zero (the outer ring) takes the
                            // else path and gets a single tile.
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 10u, 0xD100D100u);
                            uint lhsReg5 = ctx.R0;
                            ctx.Z = (lhsReg5 == 0);
                            if (!ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += 15 + LibRecomp.CPUTiming.ROMFetch(16, 7, 15, 1, 14);
                                // R10 = xtable[x] + 2 is the lowest x the rectangle may start at.
                                // Slot 7344 gets ytable[y] + 2 as the lowest y.
                                ctx.R0 = ctx.R4 << 2;
        
                                ctx.R1 = 7340u;
        
        
                                ctx.R1 = ctx.R1 + ctx.R13;
                                ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 0x68016801u);
                                ctx.R0 = ctx.R1 + ctx.R0;
                                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 0x46924692u);
                                ctx.R2 = ctx.R1 + 2u;
                                ctx.R10 = ctx.R2;
                                ctx.R3 = 7352u;
        
        
                                ctx.R3 = ctx.R3 + ctx.R13;
                                ctx.R3 = LibRecomp.Loads.Word(ctx.R3, 0x1C951C95u);
                                ctx.R2 = LibRecomp.Loads.Word(ctx.R3, 0x48454845u);
                                ctx.R5 = ctx.R2 + 2u;
                                ctx.R0 = 7344u;
                                ctx.R0 = ctx.R0 + ctx.R13;
                                AGBModern.Memory.Write32(ctx.R0, ctx.R5);
                                // x+1 is parked in R9 because R4 is reused for the available
                                // width.
                                ctx.R4 = ctx.R4 + 1u;
                                ctx.R9 = ctx.R4;
        
        
                                // Space for the rectangle: R4 = xtable[x+1] - xtable[x] - 3 and R5
                                // = ytable[y+1] - ytable[y] - 3. For cell (1,1) that gives R4 = 16
                                // - 5 - 3 = 8 and R5 = 16 - 7 - 3 = 6.
                                ctx.R0 = ctx.R4 << 2;
                                ctx.R3 = 7340u;
        
        
                                ctx.R3 = ctx.R3 + ctx.R13;
                                ctx.R3 = LibRecomp.Loads.Word(ctx.R3, 0x68046804u);
                                ctx.R0 = ctx.R3 + ctx.R0;
                                ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 0x3C033C03u);
                                ctx.R4 = ctx.R4 - ctx.R1;
                                ctx.R4 = ctx.R4 - 3u;
                                ctx.R5 = 7372u;
        
        
                                ctx.R5 = ctx.R5 + ctx.R13;
                                ctx.R5 = LibRecomp.Loads.Word(ctx.R5, 0x493A493Au);
                                ctx.R0 = ctx.R5 << 2;
        
                                ctx.R1 = 7348u;
        
        
                                ctx.R1 = ctx.R1 + ctx.R13;
                                ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 0x68056805u);
                                ctx.R0 = ctx.R1 + ctx.R0;
                                ctx.R5 = LibRecomp.Loads.Word(ctx.R0, 0x3D033D03u);
                                ctx.R5 = ctx.R5 - ctx.R2;
                                ctx.R5 = ctx.R5 - 3u;
        
                                // DungeonRandRange is called with R0 = 5 and R1 = the x space (8
                                // in the example). The result is kept in R8 and used as the width:
                                // it is subtracted from the space and added to the start. The
                                // flag-setting add of zero only copies R4 into R1, and C and V
                                // always come out false.
                                ctx.R0 = 5u;
                                uint lhsReg6 = ctx.R4;
                                uint rhsReg3 = 0u;
                                uint tmpAdd = lhsReg6 + rhsReg3;
                                ctx.N = (int)tmpAdd < 0;
                                ctx.Z = tmpAdd == 0;
                                ctx.C = tmpAdd < lhsReg6;
                                ctx.V = (int)((lhsReg6 ^ tmpAdd) & (rhsReg3 ^ tmpAdd)) < 0;
                                ctx.R1 = tmpAdd;
        
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804B907u;
                                Funcs.DungeonRandRange(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B906u)) return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        
                                ctx.R8 = ctx.R0;
                                // The height is chosen the same way. DungeonRandRange gets R0 = 4
                                // and R1 = the y space, and its result goes to R6.
                                ctx.R0 = 4u;
                                uint lhsReg7 = ctx.R5;
                                uint rhsReg4 = 0u;
                                uint tmpAdd0 = lhsReg7 + rhsReg4;
                                ctx.N = (int)tmpAdd0 < 0;
                                ctx.Z = tmpAdd0 == 0;
                                ctx.C = tmpAdd0 < lhsReg7;
                                ctx.V = (int)((lhsReg7 ^ tmpAdd0) & (rhsReg4 ^ tmpAdd0)) < 0;
                                ctx.R1 = tmpAdd0;
        
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804B911u;
                                Funcs.DungeonRandRange(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B910u)) return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        
                                // R4 = x space minus width is the slack passed to DungeonRandInt.
                                // The result plus R10 is the rectangle's first x. For example,
                                // space 8 and width 6 give slack 2, and first x = result + 7.
                                ctx.R6 = ctx.R0;
                                ctx.R2 = ctx.R8;
                                ctx.R4 = ctx.R4 - ctx.R2;
                                uint lhsReg8 = ctx.R4;
                                uint rhsReg5 = 0u;
                                uint tmpAdd1 = lhsReg8 + rhsReg5;
                                ctx.N = (int)tmpAdd1 < 0;
                                ctx.Z = tmpAdd1 == 0;
                                ctx.C = tmpAdd1 < lhsReg8;
                                ctx.V = (int)((lhsReg8 ^ tmpAdd1) & (rhsReg5 ^ tmpAdd1)) < 0;
                                ctx.R0 = tmpAdd1;
        
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804B91Du;
                                Funcs.DungeonRandInt(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B91Cu)) return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                ctx.R4 = ctx.R0;
                                ctx.R4 = ctx.R4 + ctx.R10;
        
                                // The y slack is computed the same way. DungeonRandInt's result
                                // plus ytable[y] + 2, read from slot 7344, becomes the first y in
                                // R10.
                                ctx.R5 = ctx.R5 - ctx.R6;
                                uint lhsReg9 = ctx.R5;
                                uint rhsReg6 = 0u;
                                uint tmpAdd2 = lhsReg9 + rhsReg6;
                                ctx.N = (int)tmpAdd2 < 0;
                                ctx.Z = tmpAdd2 == 0;
                                ctx.C = tmpAdd2 < lhsReg9;
                                ctx.V = (int)((lhsReg9 ^ tmpAdd2) & (rhsReg6 ^ tmpAdd2)) < 0;
                                ctx.R0 = tmpAdd2;
        
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804B929u;
                                Funcs.DungeonRandInt(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B928u)) return;
                                AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(8, 6, 8, 2, 5);
                                ctx.R5 = 7344u;
        
                                ctx.R5 = ctx.R5 + ctx.R13;
                                ctx.R3 = LibRecomp.Loads.Word(ctx.R5, 0x469A469Au);
                                ctx.R3 = ctx.R3 + ctx.R0;
                                ctx.R10 = ctx.R3;
                                // End coordinates are start plus size: R3 = first x + width and R6
                                // = first y + height. The cell then gets four halfwords: +0 first
                                // x, +2 first y, +4 end x, +6 end y.
                                ctx.R0 = ctx.R8;
                                ctx.R3 = ctx.R4 + ctx.R0;
                                ctx.R6 = ctx.R6 + ctx.R10;
                                AGBModern.Memory.Write16(ctx.R7, (ushort)(ctx.R4 & 0xFFFFu));
                                AGBModern.Memory.Write16(ctx.R7 + 4u, (ushort)(ctx.R3 & 0xFFFFu));
                                ctx.R1 = ctx.R10;
                                AGBModern.Memory.Write16(ctx.R7 + 2u, (ushort)(ctx.R1 & 0xFFFFu));
                                AGBModern.Memory.Write16(ctx.R7 + 6u, (ushort)(ctx.R6 & 0xFFFFu));
                                // x+1 moves back into R8, where the shared loop tail at the bottom
                                // reads it.
                                ctx.R8 = ctx.R9;
        
                                // Slot 7376 takes the running count plus one. It is copied into
                                // slot 7336 only after this cell's tiles are done, so every tile
                                // of one rectangle gets the same count.
                                ctx.R5 = 7336u;
        
        
                                ctx.R5 = ctx.R5 + ctx.R13;
                                ctx.R2 = LibRecomp.Loads.Word(ctx.R5, 0x4D264D26u);
                                ctx.R2 = ctx.R2 + 1u;
                                ctx.R5 = 7376u;
        
                                ctx.R5 = ctx.R5 + ctx.R13;
                                AGBModern.Memory.Write32(ctx.R5, ctx.R2);
                                // The fill walks x from first x while x < end x, and for each x
                                // walks y from first y while y < end y, using signed compares. A
                                // width or height of zero skips the tile writes, but the count
                                // still advances.
                                uint lhsReg10 = ctx.R4;
                                uint rhsReg7 = ctx.R3;
                                uint tmpSub7 = lhsReg10 - rhsReg7;
                                ctx.N = (int)tmpSub7 < 0;
                                ctx.V = (int)((lhsReg10 ^ rhsReg7) & (lhsReg10 ^ tmpSub7)) < 0;
                                if (ctx.N == ctx.V) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // Column loop of the rectangle fill. R5 restarts at the first
                                    // y from R10 on every pass.
                                    while (true) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                                            LibRecomp.Recomp.HandleEvents(ctx);
                                        }

        
                                        // R7 now takes x+1 for the next column. The cell pointer
                                        // it held was last needed for the bounds stores above.
                                        ctx.R5 = ctx.R10;
                                        ctx.R7 = ctx.R4 + 1u;
                                        uint lhsReg11 = ctx.R5;
                                        uint rhsReg8 = ctx.R6;
                                        uint tmpSub8 = lhsReg11 - rhsReg8;
                                        ctx.N = (int)tmpSub8 < 0;
                                        ctx.V = (int)((lhsReg11 ^ rhsReg8) & (lhsReg11 ^ tmpSub8)) < 0;
                                        if (ctx.N == ctx.V) {
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                            // R9 = 65532 = 0xFFFC, the mask that clears the two
                                            // low bits of each tile's first halfword.
                                            ctx.R0 = 65532u;
                                            ctx.R9 = ctx.R0;
                                            while (true) {
                                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 2, 3, 0, 1);
                                                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                                                    LibRecomp.Recomp.HandleEvents(ctx);
                                                }

                                                // GetTileMut(x, y) returns a tile pointer in R0. R3
                                                // (end x) is saved in slot 7388 before the call and
                                                // reloaded afterwards, because the call may change
                                                // it.
                                                ctx.R0 = ctx.R4;
                                                uint lhsReg12 = ctx.R5;
                                                uint rhsReg9 = 0u;
                                                uint tmpAdd3 = lhsReg12 + rhsReg9;
                                                ctx.N = (int)tmpAdd3 < 0;
                                                ctx.Z = tmpAdd3 == 0;
                                                ctx.C = tmpAdd3 < lhsReg12;
                                                ctx.V = (int)((lhsReg12 ^ tmpAdd3) & (rhsReg9 ^ tmpAdd3)) < 0;
                                                ctx.R1 = tmpAdd3;
        
                                                ctx.R2 = 7388u;
        
        
                                                ctx.R2 = ctx.R2 + ctx.R13;
                                                AGBModern.Memory.Write32(ctx.R2, ctx.R3);
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x0804B971u;
                                                Funcs.GetTileMut(ctx);
                                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B970u)) return;
                                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 1, 2, 0, 1);
                                                // Updates the tile's first halfword: bits 0 and 1
                                                // are cleared, then bit 0 is set.
                                                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 0x40114011u);
                                                ctx.R2 = ctx.R9;
                                                ctx.R1 = ctx.R1 & ctx.R2;
                                                ctx.R2 = 1u;
                                                ctx.R1 = ctx.R1 | ctx.R2;
                                                AGBModern.Memory.Write16(ctx.R0, (ushort)(ctx.R1 & 0xFFFFu));
                                                // Calls GetTileMut again for the same x and y. Byte
                                                // 9 of that tile then takes the low byte of the
                                                // running count from slot 7336.
                                                ctx.R0 = ctx.R4;
                                                uint lhsReg13 = ctx.R5;
                                                uint rhsReg10 = 0u;
                                                uint tmpAdd4 = lhsReg13 + rhsReg10;
                                                ctx.N = (int)tmpAdd4 < 0;
                                                ctx.Z = tmpAdd4 == 0;
                                                ctx.C = tmpAdd4 < lhsReg13;
                                                ctx.V = (int)((lhsReg13 ^ tmpAdd4) & (rhsReg10 ^ tmpAdd4)) < 0;
                                                ctx.R1 = tmpAdd4;
        
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x0804B985u;
                                                Funcs.GetTileMut(ctx);
                                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804B984u)) return;
                                                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 2, 4, 1, 4);
                                                ctx.R1 = 7336u;
        
                                                ctx.R1 = ctx.R1 + ctx.R13;
                                                ctx.R1 = AGBModern.Memory.Read8(ctx.R1, 0x35013501u);
                                                AGBModern.Memory.Write8(ctx.R0 + 9u, (byte)(ctx.R1 & 0xFFu));
                                                // Moves to the next y. The column ends once y >= end
                                                // y.
                                                ctx.R5 = ctx.R5 + 1u;
                                                ctx.R2 = 7388u;
        
        
                                                ctx.R2 = ctx.R2 + ctx.R13;
                                                ctx.R3 = LibRecomp.Loads.Word(ctx.R2, 0xDBE4DBE4u);
                                                uint lhsReg14 = ctx.R5;
                                                uint rhsReg11 = ctx.R6;
                                                uint tmpSub9 = lhsReg14 - rhsReg11;
                                                ctx.N = (int)tmpSub9 < 0;
                                                ctx.V = (int)((lhsReg14 ^ rhsReg11) & (lhsReg14 ^ tmpSub9)) < 0;
                                                if (ctx.N == ctx.V) break;
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                        }
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        // Moves to the next x, taken from R7. The fill ends once x
                                        // >= end x, with R3 restored from slot 7388.
                                        ctx.R4 = ctx.R7;
                                        uint lhsReg15 = ctx.R4;
                                        uint rhsReg12 = ctx.R3;
                                        uint tmpSub10 = lhsReg15 - rhsReg12;
                                        ctx.N = (int)tmpSub10 < 0;
                                        ctx.V = (int)((lhsReg15 ^ rhsReg12) & (lhsReg15 ^ tmpSub10)) < 0;
                                        if (ctx.N == ctx.V) break;
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 3, 3, 1, 2);
                                // Commits the incremented count, so the next inner cell's tiles
                                // get the next value.
                                ctx.R3 = 7376u;
        
                                ctx.R3 = ctx.R3 + ctx.R13;
                                ctx.R3 = LibRecomp.Loads.Word(ctx.R3, 0x446C446Cu);
                                ctx.R4 = 7336u;
        
                                ctx.R4 = ctx.R4 + ctx.R13;
                                AGBModern.Memory.Write32(ctx.R4, ctx.R3);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += 12 + LibRecomp.CPUTiming.ROMFetch(14, 4, 11, 1, 11);
                                // Ring-cell path, which picks one tile. R0 = xtable[x] + 1 and R6
                                // = ytable[y] + 1 are the low bounds. R2 and R3 keep xtable[x] and
                                // ytable[y] for the spans worked out next.
                                ctx.R0 = ctx.R4 << 2;
        
                                ctx.R5 = 7340u;
        
        
                                ctx.R5 = ctx.R5 + ctx.R13;
                                ctx.R5 = LibRecomp.Loads.Word(ctx.R5, 0x68026802u);
                                ctx.R0 = ctx.R5 + ctx.R0;
                                ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 0x497A497Au);
                                ctx.R0 = ctx.R2 + 1u;
                                ctx.R1 = 7352u;
        
                                ctx.R1 = ctx.R1 + ctx.R13;
                                ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 0x1C5E1C5Eu);
                                ctx.R3 = LibRecomp.Loads.Word(ctx.R1, 0x34013401u);
                                ctx.R6 = ctx.R3 + 1u;
                                // x+1 is parked in R8 for the loop tail.
                                ctx.R4 = ctx.R4 + 1u;
                                ctx.R8 = ctx.R4;
        
        
                                ctx.R1 = ctx.R4 << 2;
                                ctx.R1 = ctx.R5 + ctx.R1;
                                ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 0x39033903u);
                                ctx.R1 = ctx.R1 - ctx.R2;
                                ctx.R1 = ctx.R1 - 3u;
                                ctx.R5 = 7372u;
        
        
                                ctx.R5 = ctx.R5 + ctx.R13;
                                ctx.R5 = LibRecomp.Loads.Word(ctx.R5, 0x4C744C74u);
                                ctx.R2 = ctx.R5 << 2;
        
                                ctx.R4 = 7348u;
        
        
                                ctx.R4 = ctx.R4 + ctx.R13;
                                ctx.R4 = LibRecomp.Loads.Word(ctx.R4, 0x68146814u);
                                ctx.R2 = ctx.R4 + ctx.R2;
                                ctx.R4 = LibRecomp.Loads.Word(ctx.R2, 0x3C033C03u);
                                ctx.R4 = ctx.R4 - ctx.R3;
                                ctx.R4 = ctx.R4 - 3u;
                                // R1 = R0 + (xtable[x+1] - xtable[x] - 3) = xtable[x+1] - 2. The
                                // call is therefore DungeonRandRange(xtable[x] + 1, xtable[x+1] -
                                // 2), which is (1, 3) for x = 0 and (52, 54) for x = 5. The result
                                // is the tile's x, kept in R5.
                                uint lhsReg16 = ctx.R0;
                                uint rhsReg13 = ctx.R1;
                                uint tmpAdd5 = lhsReg16 + rhsReg13;
                                ctx.N = (int)tmpAdd5 < 0;
                                ctx.Z = tmpAdd5 == 0;
                                ctx.C = tmpAdd5 < lhsReg16;
                                ctx.V = (int)((lhsReg16 ^ tmpAdd5) & (rhsReg13 ^ tmpAdd5)) < 0;
                                ctx.R1 = tmpAdd5;
        
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804BA37u;
                                Funcs.DungeonRandRange(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804BA36u)) return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        
                                // R4 = ytable[y] + 1 + (ytable[y+1] - ytable[y] - 3) = ytable[y+1]
                                // - 2, so the y call gets (ytable[y] + 1, ytable[y+1] - 2). For y
                                // = 0 that is (3, 5). The result is the tile's y.
                                ctx.R5 = ctx.R0;
                                ctx.R4 = ctx.R6 + ctx.R4;
                                ctx.R0 = ctx.R6;
                                uint lhsReg17 = ctx.R4;
                                uint rhsReg14 = 0u;
                                uint tmpAdd6 = lhsReg17 + rhsReg14;
                                ctx.N = (int)tmpAdd6 < 0;
                                ctx.Z = tmpAdd6 == 0;
                                ctx.C = tmpAdd6 < lhsReg17;
                                ctx.V = (int)((lhsReg17 ^ tmpAdd6) & (rhsReg14 ^ tmpAdd6)) < 0;
                                ctx.R1 = tmpAdd6;
        
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804BA43u;
                                Funcs.DungeonRandRange(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804BA42u)) return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 3, 3, 1, 0);
                                ctx.R4 = ctx.R0;
                                // Bounds for a one-tile cell: +0 x, +4 x+1, +2 y, +6 y+1.
                                AGBModern.Memory.Write16(ctx.R7, (ushort)(ctx.R5 & 0xFFFFu));
                                ctx.R0 = ctx.R5 + 1u;
                                AGBModern.Memory.Write16(ctx.R7 + 4u, (ushort)(ctx.R0 & 0xFFFFu));
                                AGBModern.Memory.Write16(ctx.R7 + 2u, (ushort)(ctx.R4 & 0xFFFFu));
                                ctx.R0 = ctx.R4 + 1u;
                                AGBModern.Memory.Write16(ctx.R7 + 6u, (ushort)(ctx.R0 & 0xFFFFu));
                                ctx.R0 = ctx.R5;
                                uint lhsReg18 = ctx.R4;
                                uint rhsReg15 = 0u;
                                uint tmpAdd7 = lhsReg18 + rhsReg15;
                                ctx.N = (int)tmpAdd7 < 0;
                                ctx.Z = tmpAdd7 == 0;
                                ctx.C = tmpAdd7 < lhsReg18;
                                ctx.V = (int)((lhsReg18 ^ tmpAdd7) & (rhsReg15 ^ tmpAdd7)) < 0;
                                ctx.R1 = tmpAdd7;
        
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804BA59u;
                                Funcs.GetTileMut(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804BA58u)) return;
                                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 2, 2, 1, 1);
                                // Same tile update as in the rectangle fill: clear bits 0 and 1
                                // and set bit 0. The second GetTileMut then sets byte 9 to 255
                                // instead of a count, and slot 7336 is left unchanged.
                                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 0x1C1A1C1Au);
                                ctx.R3 = 65532u;
                                ctx.R2 = ctx.R3;
                                ctx.R1 = ctx.R1 & ctx.R2;
                                ctx.R2 = 1u;
                                ctx.R1 = ctx.R1 | ctx.R2;
                                AGBModern.Memory.Write16(ctx.R0, (ushort)(ctx.R1 & 0xFFFFu));
                                ctx.R0 = ctx.R5;
                                uint lhsReg19 = ctx.R4;
                                uint rhsReg16 = 0u;
                                uint tmpAdd8 = lhsReg19 + rhsReg16;
                                ctx.N = (int)tmpAdd8 < 0;
                                ctx.Z = tmpAdd8 == 0;
                                ctx.C = tmpAdd8 < lhsReg19;
                                ctx.V = (int)((lhsReg19 ^ tmpAdd8) & (rhsReg16 ^ tmpAdd8)) < 0;
                                ctx.R1 = tmpAdd8;
        
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804BA6Fu;
                                Funcs.GetTileMut(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804BA6Eu)) return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        
                                ctx.R1 = 255u;
                                AGBModern.Memory.Write8(ctx.R0 + 9u, (byte)(ctx.R1 & 0xFFu));
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        
                            // Loop tail shared by both kinds of cell: x = x+1 is taken from R8,
                            // and the row ends after column 5.
                            ctx.R4 = ctx.R8;
                            uint lhsReg20 = ctx.R4;
                            uint tmpSub11 = 6u;
                            ctx.N = (int)(lhsReg20 - tmpSub11) < 0;
                            ctx.V = (int)((lhsReg20 ^ tmpSub11) & (lhsReg20 ^ (lhsReg20 - tmpSub11))) < 0;
                            if (ctx.N == ctx.V) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 3, 3, 1, 2);
                    // Row tail: y+1 is taken from slot 7372 and written back to slot 7332. The
                    // walk ends after row 3, once all 24 cells have their bounds.
                    ctx.R4 = 7372u;
        
                    ctx.R4 = ctx.R4 + ctx.R13;
        
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R4, 0x446D446Du);
                    ctx.R5 = 7332u;
        
                    ctx.R5 = ctx.R5 + ctx.R13;
                    AGBModern.Memory.Write32(ctx.R5, ctx.R4);
                    uint lhsReg21 = ctx.R4;
                    uint tmpSub12 = 4u;
                    ctx.N = (int)(lhsReg21 - tmpSub12) < 0;
                    ctx.V = (int)((lhsReg21 ^ tmpSub12) & (lhsReg21 ^ (lhsReg21 - tmpSub12))) < 0;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 35 + LibRecomp.CPUTiming.ROMFetch(40, 54, 34, 34, 7);
            // Every store from here to the first call writes 1 into one of bytes 19 to 22 of a
            // ring cell. Byte 21 is set on a cell whose x-1 neighbour is also on the ring, 22
            // where x+1 is, 19 where y-1 is and 20 where y+1 is, so each of the 14 ring cells gets
            // exactly two. This first store is byte 22 of cell (0,0). R6 = 0 is kept for a later
            // stack argument.
            ctx.R1 = ctx.R13 + 8u;
            ctx.R6 = 0u;
            ctx.R0 = 1u;
            AGBModern.Memory.Write8(ctx.R1 + 22u, (byte)(ctx.R0 & 0xFFu));
            // 509 = 8 + 480 + 21, which is byte 21 of cell (1,0). The next store, at 255 << 1 =
            // 510, is its byte 22. The pairs that follow do the same for cells (2,0) to (4,0), and
            // then byte 21 of cell (5,0) at 2429.
            ctx.R1 = 509u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 255u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 989u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 990u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 1469u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 1470u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 1949u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 1950u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 2429u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            // Byte 20 of cell (0,0), pairing it with cell (0,1).
            ctx.R1 = ctx.R13 + 8u;
            AGBModern.Memory.Write8(ctx.R1 + 20u, (byte)(ctx.R0 & 0xFFu));
            // The six stores through the pointers saved earlier set bytes 19 and 20 of cells (0,1)
            // and (0,2), and bytes 19 and 22 of cell (0,3).
            ctx.R5 = 7380u;
        
        
        
            ctx.R5 = ctx.R5 + ctx.R13;
            ctx.R5 = LibRecomp.Loads.Word(ctx.R5, 0x49524952u);
            AGBModern.Memory.Write8(ctx.R5, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 7384u;
        
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 0x4A514A51u);
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R2 = 7356u;
        
        
        
            ctx.R2 = ctx.R2 + ctx.R13;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R2, 0x23E623E6u);
            AGBModern.Memory.Write8(ctx.R2, (byte)(ctx.R0 & 0xFFu));
            ctx.R3 = 230u;
            ctx.R3 = ctx.R3 << 5;
            ctx.R3 = ctx.R3 + ctx.R13;
            ctx.R3 = LibRecomp.Loads.Word(ctx.R3, 0x4C4E4C4Eu);
            AGBModern.Memory.Write8(ctx.R3, (byte)(ctx.R0 & 0xFFu));
            ctx.R4 = 7364u;
        
        
        
            ctx.R4 = ctx.R4 + ctx.R13;
            ctx.R4 = LibRecomp.Loads.Word(ctx.R4, 0x4D4D4D4Du);
            AGBModern.Memory.Write8(ctx.R4, (byte)(ctx.R0 & 0xFFu));
            ctx.R5 = 7368u;
        
        
        
            ctx.R5 = ctx.R5 + ctx.R13;
            ctx.R5 = LibRecomp.Loads.Word(ctx.R5, 0x494C494Cu);
            AGBModern.Memory.Write8(ctx.R5, (byte)(ctx.R0 & 0xFFu));
            // 605 = 8 + 480 + 96 + 21, which is bytes 21 and 22 of cell (1,3). The same pair
            // follows for cells (2,3) to (4,3), and then byte 21 of cell (5,3) at 2525.
            ctx.R1 = 605u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 606u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 1085u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 1086u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 1565u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 1566u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 2045u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 2046u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 2525u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            // 2428 = 8 + 2400 + 20, which is byte 20 of cell (5,0). Next come bytes 19 and 20 of
            // cells (5,1) and (5,2), and byte 19 of cell (5,3) at 2523.
            ctx.R1 = 2428u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 2459u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 2460u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 2491u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 2492u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            ctx.R1 = 2523u;
        
        
            ctx.R1 = ctx.R1 + ctx.R13;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFFu));
            // AssignRandomGridCellConnections gets the grid, 6 and 4. In R3 it gets the word saved
            // at SP+7328 from the incoming R0.
            ctx.R0 = ctx.R13 + 8u;
            ctx.R1 = 6u;
            ctx.R2 = 4u;
            ctx.R4 = 229u;
            uint lhsReg22 = ctx.R4 << 5;
            ctx.N = (int)lhsReg22 < 0; ctx.Z = (lhsReg22 == 0); ctx.C = ((ctx.R4 & 0x08000000) != 0);
            ctx.R4 = lhsReg22;
            ctx.R4 = ctx.R4 + ctx.R13;
            ctx.R3 = LibRecomp.Loads.Word(ctx.R4, 0xFD21FD21u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804BB6Fu;
            Funcs.AssignRandomGridCellConnections(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804BB6Eu)) return;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 3, 3, 1, 2);
            // R5 = x table at SP+7208 goes in R3. R4 = y table at SP+7268 goes in the first
            // outgoing stack word at SP, and R6 = 0 in the second at SP+4. These two words are why
            // the grid starts at SP+8. The call is CreateGridCellConnections(grid, 6, 4, x table,
            // y table, 0).
            ctx.R5 = 7208u;
        
            ctx.R5 = ctx.R5 + ctx.R13;
            ctx.R4 = 7268u;
        
            ctx.R4 = ctx.R4 + ctx.R13;
            AGBModern.Memory.Write32(ctx.R13, ctx.R4);
            AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R6);
            ctx.R0 = ctx.R13 + 8u;
            ctx.R1 = 6u;
            ctx.R2 = 4u;
            uint lhsReg23 = ctx.R5;
            uint rhsReg17 = 0u;
            uint tmpAdd9 = lhsReg23 + rhsReg17;
            ctx.N = (int)tmpAdd9 < 0;
            ctx.Z = tmpAdd9 == 0;
            ctx.C = tmpAdd9 < lhsReg23;
            ctx.V = (int)((lhsReg23 ^ tmpAdd9) & (rhsReg17 ^ tmpAdd9)) < 0;
            ctx.R3 = tmpAdd9;
        
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804BB87u;
            Funcs.CreateGridCellConnections(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804BB86u)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
        
            // The y table pointer is written to SP again before EnsureConnectedGrid, which gets
            // grid, 6, 4, the x table and that stack word. R4 and R5 are reused across the call
            // because they are callee-saved under the ARM calling convention.
            AGBModern.Memory.Write32(ctx.R13, ctx.R4);
            ctx.R0 = ctx.R13 + 8u;
            ctx.R1 = 6u;
            ctx.R2 = 4u;
            uint lhsReg24 = ctx.R5;
            uint rhsReg18 = 0u;
            uint tmpAdd10 = lhsReg24 + rhsReg18;
            ctx.N = (int)tmpAdd10 < 0;
            ctx.Z = tmpAdd10 == 0;
            ctx.C = tmpAdd10 < lhsReg24;
            ctx.V = (int)((lhsReg24 ^ tmpAdd10) & (rhsReg18 ^ tmpAdd10)) < 0;
            ctx.R3 = tmpAdd10;
        
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804BB95u;
            Funcs.EnsureConnectedGrid(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804BB94u)) return;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            // R3 = the signed halfword at absolute address 33747376, sign-extended. It is
            // GenerateKecleonShop's fourth argument, after grid, 6 and 4.
            ctx.R0 = 33747376u;
        
        
            ctx.R5 = 0u;
            ctx.R3 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R5, 0x21062106u);
            ctx.R0 = ctx.R13 + 8u;
            ctx.R1 = 6u;
            uint tmpMov1 = 4u;
            ctx.N = (int)tmpMov1 < 0; ctx.Z = (tmpMov1 == 0); ctx.R2 = tmpMov1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804BBA5u;
            Funcs.GenerateKecleonShop(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804BBA4u)) return;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            // Likewise, the signed halfword two bytes further on, at 33747378, is passed as
            // GenerateMonsterHouse's fourth argument.
            ctx.R0 = 33747378u;
            ctx.R1 = 0u;
            ctx.R3 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x21062106u);
            ctx.R0 = ctx.R13 + 8u;
            ctx.R1 = 6u;
            uint tmpMov2 = 4u;
            ctx.N = (int)tmpMov2 < 0; ctx.Z = (tmpMov2 == 0); ctx.R2 = tmpMov2;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804BBB5u;
            Funcs.GenerateMonsterHouse(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804BBB4u)) return;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 0, 1, 1, 1);
            // Reloads the pointer saved at SP+7328 from the incoming R0 and passes its byte at
            // offset 19 as GenerateExtraHallways' fourth argument.
            ctx.R2 = 229u;
            uint lhsReg25 = ctx.R2 << 5;
            ctx.C = ((ctx.R2 & 0x08000000) != 0);
        
            ctx.R2 = lhsReg25;
            ctx.R2 = ctx.R2 + ctx.R13;
        
            ctx.R2 = LibRecomp.Loads.Word(ctx.R2, 0xA802A802u);
            ctx.R3 = AGBModern.Memory.Read8(ctx.R2 + 19u, 0x21062106u);
            ctx.R0 = ctx.R13 + 8u;
            ctx.R1 = 6u;
            uint tmpMov3 = 4u;
            ctx.N = (int)tmpMov3 < 0; ctx.Z = (tmpMov3 == 0); ctx.R2 = tmpMov3;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804BBC9u;
            Funcs.GenerateExtraHallways(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804BBC8u)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // GenerateRoomImperfections gets only grid, 6 and 4. Any value still left in R3 is not
            // set up for it.
            ctx.R0 = ctx.R13 + 8u;
            ctx.R1 = 6u;
            uint tmpMov4 = 4u;
            ctx.N = (int)tmpMov4 < 0; ctx.Z = (tmpMov4 == 0); ctx.R2 = tmpMov4;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        
            ctx.R14 = 0x0804BBD3u;
            Funcs.GenerateRoomImperfections(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804BBD2u)) return;
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(5, 0, 2, 1, 2);
            // 231 << 5 = 7392 releases the frame reserved at entry.
            ctx.R3 = 231u;
            uint lhsReg26 = ctx.R3 << 5;
            ctx.N = (int)lhsReg26 < 0; ctx.Z = (lhsReg26 == 0); ctx.C = ((ctx.R3 & 0x08000000) != 0);
        
            ctx.R3 = lhsReg26;
            ctx.R13 = ctx.R13 + ctx.R3;
            // Pops the three-word block and moves it back into R8, R9 and R10, undoing the copy
            // through R5 to R7 made at entry.
            uint addrPop1Base = ctx.R13;
            uint addrPop1Start = addrPop1Base;
            ctx.R3 = AGBModern.Memory.Read32(addrPop1Start, 0x46A146A1u);
            ctx.R4 = AGBModern.Memory.Read32(addrPop1Start + 4u, 0x46A146A1u);
            ctx.R5 = AGBModern.Memory.Read32(addrPop1Start + 8u, 0x46A146A1u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addrPop1Start, 3);
            ctx.R13 = addrPop1Base + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            // Pops R4 to R7, then the saved link register into R0 as the return target. SP ends
            // back at its value on entry.
            uint addrPop2Base = ctx.R13;
            uint addrPop2Start = addrPop2Base;
            ctx.R4 = AGBModern.Memory.Read32(addrPop2Start, 0x47004700u);
            ctx.R5 = AGBModern.Memory.Read32(addrPop2Start + 4u, 0x47004700u);
            ctx.R6 = AGBModern.Memory.Read32(addrPop2Start + 8u, 0x47004700u);
            ctx.R7 = AGBModern.Memory.Read32(addrPop2Start + 12u, 0x47004700u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addrPop2Start, 4);
            ctx.R13 = addrPop2Base + 16u;
            uint addrPop3Base = ctx.R13;
        
            ctx.R0 = AGBModern.Memory.Read32(addrPop3Base, 0u);
            ctx.R13 = addrPop3Base + 4u;
        
            // Charges the branch cost. If the target is the caller's return address, the C# method
            // simply returns. A target inside this routine's own range 0x0804B72E to 0x0804BC80
            // raises JumpError, and any other target is handed to IndirectJump.
            uint targetAddress = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0);
            if ((targetAddress & ~1u) != callerFunctionAddress) {
                if ((targetAddress & ~1u) >= 0x0804B72Eu && (targetAddress & ~1u) < 0x0804BC80u) {
                    throw LibRecomp.Recomp.JumpError("GenerateOuterRingFloor", 0x0804BBE4u, targetAddress);
                }
                LibRecomp.Recomp.IndirectJump(ctx, targetAddress);
            }
        }
    }
}
