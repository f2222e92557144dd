/*
 * Builds a dungeon floor on a grid of 32-byte cells kept in a large stack frame, 5 cells wide and
 * 4 high, by driving the emulated CPU state in ctx: registers R0–R14, the N/Z/C/V flags and the
 * Scheduler cycle count. It calls InitDungeonGrid, flags the border cells and the four corners,
 * then gives each non-corner border cell a random rectangle of tiles and each interior cell a
 * single tile, using DungeonRandRange, DungeonRandInt and GetTileMut. It then sets link bytes
 * between neighbouring cells along the three inner columns and the two inner rows. The same grid
 * with width 5 and height 4 then goes in turn to CreateGridCellConnections, EnsureConnectedGrid,
 * GenerateKecleonShop, GenerateMonsterHouse, GenerateExtraHallways and GenerateRoomImperfections.
 * Before each call R14 is set to a resume address, and the method returns at once when Recomp is
 * unwinding and cannot resume there; the epilogue restores the saved registers and jumps to the
 * popped return address.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs arrive in ctx: R0 holds a pointer whose byte at offset 19 is later passed to
        /// GenerateExtraHallways, R13 is the stack and R14 the return address. R4–R10 are saved on
        /// entry and restored before the final jump.
        /// </summary>
        public static void GenerateCrossroadsFloor(RecompContext ctx) {
            // Holds the entry return address with bit 0 cleared; at the exit the popped target is
            // compared with it to choose between a plain C# return and an indirect jump.
            uint sp = ctx.R14 & ~1U;
            uint lhs, rhs, result;

            // Function body
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(13, 17, 15, 2, 1);

            // Pending events run only once the accumulated cycles reach NextEvent; the same check
            // sits at the head of every loop below, so events are also serviced during long loops.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            uint frame = ctx.R13;
            // The first saved block is five words, R4–R7 and then R14, written upward from 20
            // bytes below the current stack top.
            uint addr = frame - 20U;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4U, ctx.R5);
            Memory.Write32(addr + 8U, ctx.R6);
            Memory.Write32(addr + 12U, ctx.R7);
            Memory.Write32(addr + 16U, ctx.R14);
            // The cost returned for a run of consecutive word stores is subtracted from the cycle
            // count here, and the same adjustment is made for each multi-word save and restore.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
            // R13 is lowered only after all five stores, so every store is addressed from the old
            // top.
            ctx.R13 = frame - 20U;
            // R8–R10 are copied into R7, R6 and R5 and stored as a second 12-byte block; the
            // epilogue reads this block back into R8–R10 through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            frame = ctx.R13;
            addr = frame - 12U;
            Memory.Write32(addr, ctx.R5);
            Memory.Write32(addr + 4U, ctx.R6);
            Memory.Write32(addr + 8U, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
            ctx.R13 = frame - 12U;
            // 4294959928 is 2^32 − 7368, so this wrapping add lowers R13 by 7368 bytes; the
            // epilogue adds the same 7368 back before popping the saved blocks.
            ctx.R4 = 4294959928U;
            ctx.R13 += ctx.R4;
            ctx.R1 = 229U;
            // 229 << 5 = 7328, so the incoming R0 pointer is kept at sp+7328, because R0 is reused
            // for every call argument; C takes bit 27 of 229, the last bit shifted out, which is
            // clear, so C ends false.
            uint shifted = ctx.R1 << 5;
            ctx.C = (ctx.R1 & 134217728U) != 0U;
            ctx.R1 = shifted;
            ctx.R1 += ctx.R13;
            Memory.Write32(ctx.R1, ctx.R0);
            // From here on R4 = 1 and R5 = 0 are the flag values written by the marking loops;
            // those loops run after InitDungeonGrid returns and rely on R4 and R5 still holding
            // these values.
            ctx.R4 = 1U;
            ctx.R5 = 0U;
            // Column boundary table at sp+7208: six words 0, 11, 22, 33, 44, 56. Cell column x
            // uses entries x and x+1; for example column 1 lies between 11 and 22.
            ctx.R1 = 7208U;
            ctx.R1 += ctx.R13;
            Memory.Write32(ctx.R1, ctx.R5);
            ctx.R0 = 11U;
            Memory.Write32(ctx.R1 + 4U, ctx.R0);
            ctx.R0 = 22U;
            Memory.Write32(ctx.R1 + 8U, ctx.R0);
            ctx.R0 = 33U;
            Memory.Write32(ctx.R1 + 12U, ctx.R0);
            ctx.R0 = 44U;
            Memory.Write32(ctx.R1 + 16U, ctx.R0);
            ctx.R0 = 56U;
            Memory.Write32(ctx.R1 + 20U, ctx.R0);
            // Row boundary table at sp+7268: five words 1, 9, 16, 23, 31. Cell row y uses entries
            // y and y+1; for example row 0 lies between 1 and 9.
            ctx.R1 = 7268U;
            ctx.R1 += ctx.R13;
            Memory.Write32(ctx.R1, ctx.R4);
            ctx.R0 = 9U;
            Memory.Write32(ctx.R1 + 4U, ctx.R0);
            ctx.R0 = 16U;
            Memory.Write32(ctx.R1 + 8U, ctx.R0);
            ctx.R0 = 23U;
            Memory.Write32(ctx.R1 + 12U, ctx.R0);
            ctx.R0 = 31U;
            Memory.Write32(ctx.R1 + 16U, ctx.R0);
            // The grid starts at sp+8. Cells are 32 bytes and consecutive x are 480 bytes (15
            // cells) apart, so cell (x, y) sits at sp+8+480x+32y; the 7200 bytes before the tables
            // hold 225 cells. InitDungeonGrid receives this base with R1 = 5 and R2 = 4.
            ctx.R0 = ctx.R13 + 8U;
            ctx.R1 = 5U;
            // This is a flag-setting move of the constant 4 into R2, so N and Z both end false.
            result = 4U;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0U;
            ctx.R2 = result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Transfer control
            ctx.R14 = 134528213U | 1U;
            Funcs.InitDungeonGrid(ctx);
            // If an unwind is in progress and cannot resume at this return point, the method stops
            // here and changes no more state; every later call is followed by the same check.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134528212U)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R6 = sp+112 is byte 8 of cell (0,3); it is left alone until the corner marking after
            // the row loops.
            ctx.R6 = ctx.R13 + 112U;
            // R1 = sp+104 is cell (0,3) and R0 is cell (0,0). Five steps of 480 set byte 10 to 1
            // in cells (x,0) and (x,3) for x = 0..4, which are the top and bottom rows.
            ctx.R1 = ctx.R13 + 104U;
            ctx.R0 = ctx.R13 + 8U;
            ctx.R3 = 240U;
            ctx.R3 = ctx.R3 << 1;
            ctx.R2 = 5U;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Byte 10 is the border flag; later it decides whether a cell gets a random
                // rectangle (flag set) or a single tile (flag clear).
                Memory.Write8(ctx.R0 + 10U, (byte)ctx.R4);
                Memory.Write8(ctx.R1 + 10U, (byte)ctx.R4);
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R2 = ctx.R2 - 1U;
                ctx.Z = ctx.R2 == 0U;
                if (ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R3 = 5 − 1 = 4 is the last column index; it later bounds the interior-clearing loop.
            ctx.R3 = 5U;
            ctx.R3 = ctx.R3 - 1U;
            ctx.R2 = 4U;
            // R2 is the constant 4, so Z is false and the else branch always runs.
            ctx.Z = ctx.R2 == 0U;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                // R0 = (4·16 − 4)·32 = 1920 = 4·480, which with sp+8 is cell (4,0), while R1 is
                // cell (0,0). Four steps of 32 set byte 10 to 1 in columns 0 and 4 for y = 0..3.
                ctx.R0 = ctx.R3 << 4;
                ctx.R0 = ctx.R0 - ctx.R3;
                ctx.R0 <<= 5;
                ctx.R0 += ctx.R13;
                ctx.R0 += 8U;
                ctx.R1 = ctx.R13 + 8U;
                ctx.R10 = ctx.R2;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 1, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    Memory.Write8(ctx.R1 + 10U, (byte)ctx.R4);
                    Memory.Write8(ctx.R0 + 10U, (byte)ctx.R4);
                    ctx.R0 = ctx.R0 + 32U;
                    ctx.R1 = ctx.R1 + 32U;
                    ctx.R2 = 1U;
                    // Adding 0 − 1 = 0xFFFFFFFF decrements R10 with wrap-around; the loop ends
                    // when R10 reaches zero after four passes.
                    ctx.R2 = 0U - ctx.R2;
                    ctx.R10 = ctx.R10 + ctx.R2;
                    ctx.R2 = ctx.R10;
                    ctx.Z = ctx.R2 == 0U;
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R2 = 1U;
            lhs = ctx.R2;
            rhs = ctx.R3;
            // 1 − 4 = −3 sets N and leaves V clear, so N != V and the interior-clearing branch
            // always runs.
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R1 = 4 − 1 = 3 is the row count; the check below computes 3 − 1 = 2, which is
                // neither zero nor negative, so the inner loop always runs, twice per column.
                ctx.R1 = 3U;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // x+1 is stored at sp+7352 before the inner loop, because R2 becomes the loop
                    // counter and the next x is reloaded from memory.
                    ctx.R4 = ctx.R2 + 1U;
                    ctx.R0 = 7352U;
                    ctx.R0 = ctx.R0 + ctx.R13;
                    Memory.Write32(ctx.R0, ctx.R4);
                    lhs = ctx.R1;
                    rhs = 1U;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0U;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                        // R0 = 480x + sp+8 + 32 is cell (x,1). Two steps of 32 write R5 = 0 into
                        // byte 10 of rows 1 and 2; for x = 2 that is sp+8+992 and sp+8+1024.
                        ctx.R0 = ctx.R2 << 4;
                        ctx.R0 = ctx.R0 - ctx.R2;
                        ctx.R0 <<= 5;
                        ctx.R0 = ctx.R0 + ctx.R13;
                        ctx.R0 = ctx.R0 + 8U;
                        ctx.R0 = ctx.R0 + 32U;
                        ctx.R2 = ctx.R1 - 1U;
                        ctx.R10 = ctx.R2;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            Memory.Write8(ctx.R0 + 10U, (byte)ctx.R5);
                            ctx.R0 = ctx.R0 + 32U;
                            ctx.R4 = 1U;
                            ctx.R4 = 0U - ctx.R4;
                            ctx.R10 = ctx.R10 + ctx.R4;
                            ctx.R2 = ctx.R10;
                            ctx.Z = ctx.R2 == 0U;
                            if (ctx.Z) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R4 = 7352U;
                    ctx.R4 = ctx.R4 + ctx.R13;
                    // The next x is reloaded and the loop stops once it reaches 4, so x runs 1, 2,
                    // 3. Cells (1..3, 1..2) end with byte 10 = 0 and the border cells with 1.
                    ctx.R2 = Loads.Word(ctx.R4, 3689208804U);
                    lhs = ctx.R2;
                    rhs = ctx.R3;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 5, 5, 1, 1);
            ctx.R0 = ctx.R13 + 8U;
            ctx.R1 = 1U;
            // Byte 8 marks the four corner cells: cell (0,0) at sp+8, then 242<<3 = 1936 gives
            // sp+8+1928 = cell (4,0)+8, R6 gives cell (0,3)+8, and 254<<3 = 2032 gives sp+8+2024 =
            // cell (4,3)+8.
            Memory.Write8(ctx.R0 + 8U, (byte)ctx.R1);
            ctx.R0 = 242U;
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + ctx.R13;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            Memory.Write8(ctx.R6, (byte)ctx.R1);
            ctx.R0 = 254U;
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + ctx.R13;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // The counter at sp+7332 starts at 0. Each rectangle writes its low byte into tile
            // byte 9 and then raises it by one; the single-tile path writes 255 and leaves it
            // unchanged.
            ctx.R5 = 0U;
            ctx.R6 = 7332U;
            ctx.R6 = ctx.R6 + ctx.R13;
            Memory.Write32(ctx.R6, ctx.R5);
            // R10 is the row index y, from 0.
            ctx.R10 = ctx.R5;
            lhs = ctx.R5;
            rhs = 4U;
            // 0 − 4 is negative with no overflow, so this branch always runs.
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
                // sp+7360 (230·32) holds 4·(y+1), the byte offset of row-table entry y+1. It
                // starts at 4 and grows by 4 per row.
                ctx.R0 = 4U;
                ctx.R1 = 230U;
                ctx.R1 = ctx.R1 << 5;
                ctx.R1 = ctx.R1 + ctx.R13;
                Memory.Write32(ctx.R1, ctx.R0);
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // R2 is the column index x. The compare 0 − 5 is always negative, so the
                    // column loop is always entered.
                    ctx.R2 = 0U;
                    lhs = ctx.R2;
                    rhs = 5U;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 8, 6, 1, 4);
                        // Pointers to both tables are kept at sp+7336 and sp+7344, because R3–R6
                        // are overwritten across the random and tile calls and must be reloaded.
                        ctx.R3 = 7208U;
                        ctx.R3 = ctx.R3 + ctx.R13;
                        ctx.R4 = 7336U;
                        ctx.R4 = ctx.R4 + ctx.R13;
                        Memory.Write32(ctx.R4, ctx.R3);
                        ctx.R5 = 7268U;
                        ctx.R5 = ctx.R5 + ctx.R13;
                        ctx.R6 = 7344U;
                        ctx.R6 = ctx.R6 + ctx.R13;
                        Memory.Write32(ctx.R6, ctx.R5);
                        ctx.R1 = ctx.R10;
                        // &rowTable[y] is kept at sp+7348 for the row-boundary reads in both
                        // branches.
                        ctx.R0 = ctx.R1 << 2;
                        ctx.R0 = ctx.R5 + ctx.R0;
                        ctx.R3 = 7348U;
                        ctx.R3 = ctx.R3 + ctx.R13;
                        Memory.Write32(ctx.R3, ctx.R0);
                        while (true) {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 2, 3, 0, 2);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // R0 = (15x + y)·32 and R7 = sp+8+R0 is cell (x, y); for x = 1, y = 2
                            // that is offset (15+2)·32 = 544.
                            ctx.R0 = ctx.R2 << 4;
                            ctx.R0 = ctx.R0 - ctx.R2;
                            ctx.R0 = ctx.R0 + ctx.R10;
                            ctx.R0 = ctx.R0 << 5;
                            ctx.R7 = ctx.R13;
                            ctx.R7 = ctx.R7 + ctx.R0;
                            ctx.R7 = ctx.R7 + 8U;
                            // Byte 8 of the cell is read; a nonzero value (a corner) skips
                            // straight to the loop tail without placing tiles.
                            ctx.R0 = Memory.Read8(ctx.R7 + 8U, 1296387397U);
                            // x+1 goes to sp+7352 both to fetch table entries x+1 and to advance
                            // the loop, since R2 is clobbered in both branches.
                            ctx.R4 = ctx.R2 + 1U;
                            ctx.R5 = 7352U;
                            ctx.R5 = ctx.R5 + ctx.R13;
                            Memory.Write32(ctx.R5, ctx.R4);
                            ctx.Z = ctx.R0 == 0U;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                // Byte 10 chooses the branch: a border cell (nonzero) gets a
                                // random rectangle and an interior cell (zero) gets a single tile.
                                ctx.R0 = Memory.Read8(ctx.R7 + 10U, 3506491648U);
                                ctx.Z = ctx.R0 == 0U;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += 16 + CPUTiming.ROMFetch(16, 7, 15, 2, 14);
                                    // R1 = colTable[x], and R9 = colTable[x]+2 is the base for the
                                    // rectangle's starting x.
                                    ctx.R0 = ctx.R2 << 2;
                                    ctx.R6 = 7336U;
                                    ctx.R6 = ctx.R6 + ctx.R13;
                                    ctx.R6 = Loads.Word(ctx.R6, 1744922625U);
                                    ctx.R0 = ctx.R6 + ctx.R0;
                                    ctx.R1 = Loads.Word(ctx.R0, 1182877313U);
                                    ctx.R0 = ctx.R1 + 2U;
                                    ctx.R9 = ctx.R0;
                                    ctx.R3 = 7348U;
                                    ctx.R3 = ctx.R3 + ctx.R13;
                                    ctx.R3 = Loads.Word(ctx.R3, 479468692U);
                                    // R2 = rowTable[y], and rowTable[y]+2 is stored at sp+7340 as
                                    // the base for the starting y, because the registers are
                                    // reused by the calls.
                                    ctx.R2 = Loads.Word(ctx.R3, 1295994175U);
                                    ctx.R4 = ctx.R2 + 2U;
                                    ctx.R5 = 7340U;
                                    ctx.R5 = ctx.R5 + ctx.R13;
                                    Memory.Write32(ctx.R5, ctx.R4);
                                    ctx.R6 = 7352U;
                                    ctx.R6 = ctx.R6 + ctx.R13;
                                    ctx.R6 = Loads.Word(ctx.R6, 1261980472U);
                                    ctx.R0 = ctx.R6 << 2;
                                    ctx.R3 = 7336U;
                                    ctx.R3 = ctx.R3 + ctx.R13;
                                    ctx.R3 = Loads.Word(ctx.R3, 1745119236U);
                                    ctx.R0 = ctx.R3 + ctx.R0;
                                    // R4 = colTable[x+1] − colTable[x] − 3 is the horizontal space
                                    // left; for x = 0 it is 11 − 0 − 3 = 8.
                                    ctx.R4 = Loads.Word(ctx.R0, 1006844931U);
                                    ctx.R4 = ctx.R4 - ctx.R1;
                                    ctx.R4 = ctx.R4 - 3U;
                                    ctx.R5 = 7344U;
                                    ctx.R5 = ctx.R5 + ctx.R13;
                                    ctx.R5 = Loads.Word(ctx.R5, 24510838U);
                                    ctx.R6 = 230U;
                                    ctx.R6 = ctx.R6 << 5;
                                    ctx.R6 = ctx.R6 + ctx.R13;
                                    // The offset 4·(y+1) from sp+7360 selects rowTable[y+1], so R5
                                    // = rowTable[y+1] − rowTable[y] − 3; for y = 0 it is 9 − 1 − 3
                                    // = 5.
                                    ctx.R6 = Loads.Word(ctx.R6, 1745184773U);
                                    ctx.R0 = ctx.R5 + ctx.R6;
                                    ctx.R5 = Loads.Word(ctx.R0, 1023622403U);
                                    ctx.R5 = ctx.R5 - ctx.R2;
                                    ctx.R5 = ctx.R5 - 3U;
                                    // DungeonRandRange is called with R0 = 5 and R1 = the
                                    // horizontal space; adding 0 only copies R4 into R1 and sets
                                    // flags. The result is kept in R8 as the width.
                                    ctx.R0 = 5U;
                                    lhs = ctx.R4;
                                    rhs = 0U;
                                    result = lhs + rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0U;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R1 = result;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                    // Transfer control
                                    ctx.R14 = 134528557U | 1U;
                                    Funcs.DungeonRandRange(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134528556U)) {
                                        return;
                                    }

                                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                    ctx.R8 = ctx.R0;
                                    // The second DungeonRandRange call gets R0 = 4 and R1 = the
                                    // vertical space, and its result becomes the height in R6.
                                    ctx.R0 = 4U;
                                    lhs = ctx.R5;
                                    rhs = 0U;
                                    result = lhs + rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0U;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R1 = result;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                    // Transfer control
                                    ctx.R14 = 134528567U | 1U;
                                    Funcs.DungeonRandRange(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134528566U)) {
                                        return;
                                    }

                                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                    ctx.R6 = ctx.R0;
                                    ctx.R0 = ctx.R8;
                                    // The width is subtracted from the space before
                                    // DungeonRandInt; for a space of 8 and a width of 6 it
                                    // receives 2. Its result plus colTable[x]+2 becomes the
                                    // starting x.
                                    ctx.R4 = ctx.R4 - ctx.R0;
                                    lhs = ctx.R4;
                                    rhs = 0U;
                                    result = lhs + rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0U;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R0 = result;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                    // Transfer control
                                    ctx.R14 = 134528579U | 1U;
                                    Funcs.DungeonRandInt(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134528578U)) {
                                        return;
                                    }

                                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                    ctx.R4 = ctx.R0;
                                    ctx.R4 = ctx.R4 + ctx.R9;
                                    // In the same way, the vertical space minus the height goes to
                                    // DungeonRandInt, and that result plus the value at sp+7340
                                    // becomes the starting y.
                                    ctx.R5 = ctx.R5 - ctx.R6;
                                    lhs = ctx.R5;
                                    rhs = 0U;
                                    result = lhs + rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0U;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R0 = result;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                    // Transfer control
                                    ctx.R14 = 134528591U | 1U;
                                    Funcs.DungeonRandInt(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134528590U)) {
                                        return;
                                    }

                                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 5, 6, 4, 4);
                                    ctx.R2 = 7340U;
                                    ctx.R2 = ctx.R2 + ctx.R13;
                                    ctx.R1 = Loads.Word(ctx.R2, 1183401609U);
                                    ctx.R1 = ctx.R1 + ctx.R0;
                                    ctx.R9 = ctx.R1;
                                    ctx.R5 = ctx.R8;
                                    // The cell stores the rectangle as halfwords: start x at +0,
                                    // start y at +2, end x = start+width at +4, end y =
                                    // start+height at +6. The ends are exclusive in the fill loops
                                    // below.
                                    ctx.R3 = ctx.R4 + ctx.R5;
                                    ctx.R6 = ctx.R6 + ctx.R9;
                                    Memory.Write16(ctx.R7, (ushort)ctx.R4);
                                    Memory.Write16(ctx.R7 + 4U, (ushort)ctx.R3);
                                    Memory.Write16(ctx.R7 + 2U, (ushort)ctx.R1);
                                    Memory.Write16(ctx.R7 + 6U, (ushort)ctx.R6);
                                    ctx.R1 = 7332U;
                                    ctx.R1 = ctx.R1 + ctx.R13;
                                    // counter+1 is parked at sp+7356 while the fill loops write
                                    // the unchanged counter into each tile; it is copied back to
                                    // sp+7332 after the fill.
                                    ctx.R0 = Loads.Word(ctx.R1, 1226918177U);
                                    ctx.R0 = ctx.R0 + 1U;
                                    ctx.R1 = 7356U;
                                    ctx.R1 = ctx.R1 + ctx.R13;
                                    Memory.Write32(ctx.R1, ctx.R0);
                                    // When the start x is not below the end x, the fill is
                                    // skipped. Otherwise x runs from start to end−1, and R7, no
                                    // longer needed as the cell pointer, holds x+1.
                                    lhs = ctx.R4;
                                    rhs = ctx.R3;
                                    result = lhs - rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                    if (ctx.N == ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        while (true) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                Recomp.HandleEvents(ctx);
                                            }
                                            ctx.R5 = ctx.R9;
                                            ctx.R7 = ctx.R4 + 1U;
                                            lhs = ctx.R5;
                                            rhs = ctx.R6;
                                            // A row pass is skipped when the start y is not below
                                            // the end y.
                                            result = lhs - rhs;
                                            ctx.N = (int)result < 0;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                            if (ctx.N == ctx.V) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                                // 65532 is 0xFFFC; ANDing with it clears bits 0 and
                                                // 1 of the tile halfword, and bit 0 is then set.
                                                ctx.R2 = 65532U;
                                                ctx.R8 = ctx.R2;
                                                while (true) {
                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 3, 0, 1);
                                                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                        Recomp.HandleEvents(ctx);
                                                    }
                                                    ctx.R0 = ctx.R4;
                                                    lhs = ctx.R5;
                                                    rhs = 0U;
                                                    result = lhs + rhs;
                                                    ctx.N = (int)result < 0;
                                                    ctx.Z = result == 0U;
                                                    ctx.C = result < lhs;
                                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                                    ctx.R1 = result;
                                                    // The end x in R3 is saved at sp+7364 before the
                                                    // GetTileMut calls and reloaded after them.
                                                    ctx.R2 = 7364U;
                                                    ctx.R2 = ctx.R2 + ctx.R13;
                                                    Memory.Write32(ctx.R2, ctx.R3);
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                                    // Transfer control
                                                    ctx.R14 = 134528659U | 1U;
                                                    // GetTileMut receives x in R0 and y in R1 and
                                                    // returns a tile pointer in R0, which the halfword
                                                    // update uses.
                                                    Funcs.GetTileMut(ctx);
                                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134528658U)) {
                                                        return;
                                                    }

                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 0, 1);
                                                    ctx.R1 = Loads.Halfword(ctx.R0, 1074872337U);
                                                    ctx.R2 = ctx.R8;
                                                    ctx.R1 = ctx.R1 & ctx.R2;
                                                    ctx.R2 = 1U;
                                                    ctx.R1 = ctx.R1 | ctx.R2;
                                                    Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                                    ctx.R0 = ctx.R4;
                                                    lhs = ctx.R5;
                                                    rhs = 0U;
                                                    result = lhs + rhs;
                                                    ctx.N = (int)result < 0;
                                                    ctx.Z = result == 0U;
                                                    ctx.C = result < lhs;
                                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                                    ctx.R1 = result;
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                                    // Transfer control
                                                    ctx.R14 = 134528679U | 1U;
                                                    // GetTileMut is called again with the same x and y,
                                                    // because R0 was reset to x; the returned pointer is
                                                    // used for the byte 9 write.
                                                    Funcs.GetTileMut(ctx);
                                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134528678U)) {
                                                        return;
                                                    }

                                                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 4, 1, 4);
                                                    ctx.R1 = 7332U;
                                                    ctx.R1 = ctx.R1 + ctx.R13;
                                                    // Only the low byte of the counter is stored in tile
                                                    // byte 9; the first rectangle writes 0, the next one
                                                    // 1, and so on.
                                                    ctx.R1 = Memory.Read8(ctx.R1, 889271553U);
                                                    Memory.Write8(ctx.R0 + 9U, (byte)ctx.R1);
                                                    // y advances and the end x is reloaded; the row pass
                                                    // stops once y reaches the end y.
                                                    ctx.R5 = ctx.R5 + 1U;
                                                    ctx.R2 = 7364U;
                                                    ctx.R2 = ctx.R2 + ctx.R13;
                                                    ctx.R3 = Loads.Word(ctx.R2, 3689208804U);
                                                    lhs = ctx.R5;
                                                    rhs = ctx.R6;
                                                    result = lhs - rhs;
                                                    ctx.N = (int)result < 0;
                                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                                    if (ctx.N == ctx.V) {
                                                        break;
                                                    }
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            // x advances to the saved x+1, and the column pass
                                            // stops once x reaches the end x.
                                            ctx.R4 = ctx.R7;
                                            lhs = ctx.R4;
                                            rhs = ctx.R3;
                                            result = lhs - rhs;
                                            ctx.N = (int)result < 0;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                            if (ctx.N == ctx.V) {
                                                break;
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                    }
                                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 3, 3, 1, 2);
                                    ctx.R3 = 7356U;
                                    ctx.R3 = ctx.R3 + ctx.R13;
                                    // The counter at sp+7332 takes the counter+1 parked earlier.
                                    ctx.R3 = Loads.Word(ctx.R3, 1147946092U);
                                    ctx.R4 = 7332U;
                                    ctx.R4 = ctx.R4 + ctx.R13;
                                    Memory.Write32(ctx.R4, ctx.R3);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += 15 + CPUTiming.ROMFetch(14, 5, 14, 1, 14);
                                    // For an interior cell, R0 = colTable[x]+1, and R1 becomes
                                    // (colTable[x]+1) + (colTable[x+1] − colTable[x] − 3) =
                                    // colTable[x+1] − 2. For x = 1 DungeonRandRange gets 12 and
                                    // 20.
                                    ctx.R0 = ctx.R2 << 2;
                                    ctx.R4 = 7336U;
                                    ctx.R4 = ctx.R4 + ctx.R13;
                                    ctx.R4 = Loads.Word(ctx.R4, 1744988162U);
                                    ctx.R0 = ctx.R4 + ctx.R0;
                                    ctx.R2 = Loads.Word(ctx.R0, 1297960285U);
                                    ctx.R0 = ctx.R2 + 1U;
                                    ctx.R5 = 7348U;
                                    ctx.R5 = ctx.R5 + ctx.R13;
                                    ctx.R5 = Loads.Word(ctx.R5, 475929694U);
                                    // R8 = rowTable[y]+1 is the lower bound for the y pick and
                                    // survives the first call.
                                    ctx.R3 = Loads.Word(ctx.R5, 1185957552U);
                                    ctx.R6 = ctx.R3 + 1U;
                                    ctx.R8 = ctx.R6;
                                    ctx.R4 = 7352U;
                                    ctx.R4 = ctx.R4 + ctx.R13;
                                    ctx.R4 = Loads.Word(ctx.R4, 1297567063U);
                                    ctx.R1 = ctx.R4 << 2;
                                    ctx.R5 = 7336U;
                                    ctx.R5 = ctx.R5 + ctx.R13;
                                    ctx.R5 = Loads.Word(ctx.R5, 1745446921U);
                                    ctx.R1 = ctx.R5 + ctx.R1;
                                    ctx.R1 = Loads.Word(ctx.R1, 956512515U);
                                    ctx.R1 = ctx.R1 - ctx.R2;
                                    ctx.R1 = ctx.R1 - 3U;
                                    ctx.R6 = 7344U;
                                    ctx.R6 = ctx.R6 + ctx.R13;
                                    ctx.R6 = Loads.Word(ctx.R6, 23331172U);
                                    ctx.R4 = 230U;
                                    ctx.R4 = ctx.R4 << 5;
                                    ctx.R4 = ctx.R4 + ctx.R13;
                                    ctx.R4 = Loads.Word(ctx.R4, 1746167828U);
                                    ctx.R2 = ctx.R6 + ctx.R4;
                                    ctx.R4 = Loads.Word(ctx.R2, 1006844931U);
                                    // R4 = rowTable[y+1] − rowTable[y] − 3, and adding R8
                                    // afterwards gives rowTable[y+1] − 2; for y = 1 the bounds
                                    // passed are 10 and 14.
                                    ctx.R4 = ctx.R4 - ctx.R3;
                                    ctx.R4 = ctx.R4 - 3U;
                                    lhs = ctx.R0;
                                    rhs = ctx.R1;
                                    result = lhs + rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0U;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R1 = result;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                    // Transfer control
                                    ctx.R14 = 134528845U | 1U;
                                    Funcs.DungeonRandRange(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134528844U)) {
                                        return;
                                    }

                                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                    // The chosen x is kept in R5 for the cell bounds and the tile
                                    // calls.
                                    ctx.R5 = ctx.R0;
                                    ctx.R4 = ctx.R4 + ctx.R8;
                                    ctx.R0 = ctx.R8;
                                    lhs = ctx.R4;
                                    rhs = 0U;
                                    result = lhs + rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0U;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R1 = result;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                    // Transfer control
                                    ctx.R14 = 134528857U | 1U;
                                    Funcs.DungeonRandRange(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134528856U)) {
                                        return;
                                    }

                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 3, 3, 1, 0);
                                    // The chosen y goes to R4; the cell records a 1-by-1 area: x,
                                    // y at +0/+2 and x+1, y+1 at +4/+6.
                                    ctx.R4 = ctx.R0;
                                    Memory.Write16(ctx.R7, (ushort)ctx.R5);
                                    ctx.R0 = ctx.R5 + 1U;
                                    Memory.Write16(ctx.R7 + 4U, (ushort)ctx.R0);
                                    Memory.Write16(ctx.R7 + 2U, (ushort)ctx.R4);
                                    ctx.R0 = ctx.R4 + 1U;
                                    Memory.Write16(ctx.R7 + 6U, (ushort)ctx.R0);
                                    ctx.R0 = ctx.R5;
                                    lhs = ctx.R4;
                                    rhs = 0U;
                                    result = lhs + rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0U;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R1 = result;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                    // Transfer control
                                    ctx.R14 = 134528879U | 1U;
                                    Funcs.GetTileMut(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134528878U)) {
                                        return;
                                    }

                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 2, 1, 1);
                                    // The single tile gets the same update: bits 0 and 1 cleared
                                    // with 0xFFFC, then bit 0 set.
                                    ctx.R1 = Loads.Halfword(ctx.R0, 473046066U);
                                    ctx.R6 = 65532U;
                                    ctx.R2 = ctx.R6;
                                    ctx.R1 = ctx.R1 & ctx.R2;
                                    ctx.R2 = 1U;
                                    ctx.R1 = ctx.R1 | ctx.R2;
                                    Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                    ctx.R0 = ctx.R5;
                                    lhs = ctx.R4;
                                    rhs = 0U;
                                    result = lhs + rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0U;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R1 = result;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                    // Transfer control
                                    ctx.R14 = 134528901U | 1U;
                                    Funcs.GetTileMut(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134528900U)) {
                                        return;
                                    }

                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // Tile byte 9 is set to 255, not to the counter, and the
                                    // counter is not advanced on this path.
                                    ctx.R1 = 255U;
                                    Memory.Write8(ctx.R0 + 9U, (byte)ctx.R1);
                                }
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                            ctx.R0 = 7352U;
                            ctx.R0 = ctx.R0 + ctx.R13;
                            // The next x is reloaded from sp+7352 and the column loop stops once
                            // it reaches 5, so x runs 0..4.
                            ctx.R2 = Loads.Word(ctx.R0, 3657488896U);
                            lhs = ctx.R2;
                            rhs = 5U;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        // Unreachable in practice, because the preceding compare of 0 with 5
                        // always takes the other branch.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 2, 0, 1);
                    ctx.R2 = 230U;
                    ctx.R2 = ctx.R2 << 5;
                    ctx.R2 = ctx.R2 + ctx.R13;
                    // The row-table offset grows by 4 so that the next row reads rowTable[y+2].
                    ctx.R1 = Loads.Word(ctx.R2, 1611751441U);
                    ctx.R1 = ctx.R1 + 4U;
                    Memory.Write32(ctx.R2, ctx.R1);
                    ctx.R3 = 1U;
                    // y advances, and the row loop stops once it reaches 4, so y runs 0..3.
                    ctx.R10 = ctx.R10 + ctx.R3;
                    ctx.R4 = ctx.R10;
                    lhs = ctx.R4;
                    rhs = 4U;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                // Unreachable, since the compare of 0 with 4 above always enters the row loop.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Vertical links: R2 counts columns from 1, R3 = 15·x is the cell index of (x,0), and
            // R4 = sp+28 is byte 20 of cell (0,0).
            ctx.R2 = 1U;
            ctx.R1 = 1U;
            ctx.R3 = 15U;
            ctx.R4 = ctx.R13 + 28U;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R5 = 0U;
                ctx.R10 = ctx.R5;
                // R0 = 32·15x + sp+28 is byte 20 of cell (x,0); for x = 1 that is sp+508.
                ctx.R0 = ctx.R3 << 5;
                ctx.R0 = ctx.R0 + ctx.R4;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 1, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Byte 20 of cell (x,y) and, 31 bytes on, byte 19 of cell (x,y+1) are set to
                    // 1, which links each vertically adjacent pair.
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    Memory.Write8(ctx.R0 + 31U, (byte)ctx.R1);
                    ctx.R0 = ctx.R0 + 32U;
                    ctx.R6 = 1U;
                    ctx.R10 = ctx.R10 + ctx.R6;
                    ctx.R5 = ctx.R10;
                    lhs = ctx.R5;
                    rhs = 2U;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0U;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // The exit test is a signed greater-than: R10 takes 1, 2, 3 and stops at 3, so
                    // the pairs are rows 0–1, 1–2 and 2–3.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R0 = 480 is left in place as the x stride for the horizontal-link loops.
                ctx.R0 = 240U;
                ctx.R0 = ctx.R0 << 1;
                ctx.R3 = ctx.R3 + 15U;
                ctx.R2 = ctx.R2 + 1U;
                lhs = ctx.R2;
                rhs = 3U;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0U;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // R2 takes 2, 3, 4 and stops at 4, so the columns linked are 1, 2 and 3.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R10 takes R6, which the last inner pass left at 1, so the horizontal links start at
            // row 1. R6 becomes sp+8+480, which is cell (1,0).
            ctx.R10 = ctx.R6;
            ctx.R5 = 1U;
            ctx.R4 = ctx.R0;
            ctx.R6 = ctx.R13;
            ctx.R6 = ctx.R6 + ctx.R4;
            ctx.R6 = ctx.R6 + 8U;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R2 = 0U;
                ctx.R1 = ctx.R10;
                // For row y, R0 is cell (0,y) and R1 is cell (1,y); both step by 480 per pass.
                ctx.R0 = ctx.R1 << 5;
                ctx.R3 = ctx.R10;
                ctx.R3 = ctx.R3 + 1U;
                ctx.R1 = ctx.R0 + ctx.R6;
                ctx.R0 = ctx.R0 + ctx.R13;
                ctx.R0 = ctx.R0 + 8U;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 1, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Byte 22 of cell (x,y) and byte 21 of cell (x+1,y) are set to 1. R2 runs 0..3
                    // and stops once it exceeds 3, so the pairs are columns 0–1 through 3–4.
                    Memory.Write8(ctx.R0 + 22U, (byte)ctx.R5);
                    Memory.Write8(ctx.R1 + 21U, (byte)ctx.R5);
                    ctx.R1 = ctx.R1 + ctx.R4;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R2 = ctx.R2 + 1U;
                    lhs = ctx.R2;
                    rhs = 3U;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0U;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The next row is y+1, and the loop stops once it exceeds 2, so only rows 1 and 2
                // get horizontal links.
                ctx.R10 = ctx.R3;
                lhs = ctx.R3;
                rhs = 2U;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0U;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 4, 4, 0, 2);
            // Argument setup: R0 is the grid, R1 = 5, R2 = 4 and R3 = the column table; the word
            // at [sp] is the row table and the word at [sp+4] is 1.
            ctx.R5 = 7208U;
            ctx.R5 = ctx.R5 + ctx.R13;
            ctx.R4 = 7268U;
            ctx.R4 = ctx.R4 + ctx.R13;
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R0 = 1U;
            Memory.Write32(ctx.R13 + 4U, ctx.R0);
            ctx.R0 = ctx.R13 + 8U;
            ctx.R1 = 5U;
            ctx.R2 = 4U;
            lhs = ctx.R5;
            rhs = 0U;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0U;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R3 = result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Transfer control
            ctx.R14 = 134529059U | 1U;
            Funcs.CreateGridCellConnections(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134529058U)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            // For EnsureConnectedGrid the row table is written to [sp] again, while the word at
            // [sp+4] is not rewritten.
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R0 = ctx.R13 + 8U;
            ctx.R1 = 5U;
            ctx.R2 = 4U;
            lhs = ctx.R5;
            rhs = 0U;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0U;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R3 = result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Transfer control
            ctx.R14 = 134529073U | 1U;
            Funcs.EnsureConnectedGrid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134529072U)) {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            // GenerateKecleonShop receives the grid, 5, 4 and, in R3, the signed halfword read
            // from the fixed address 33747376.
            ctx.R0 = 33747376U;
            ctx.R2 = 0U;
            ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 553984261U);
            ctx.R0 = ctx.R13 + 8U;
            ctx.R1 = 5U;
            result = 4U;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0U;
            ctx.R2 = result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Transfer control
            ctx.R14 = 134529089U | 1U;
            Funcs.GenerateKecleonShop(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134529088U)) {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            // GenerateMonsterHouse receives the same first three arguments and, in R3, the signed
            // halfword at the next address, 33747378.
            ctx.R0 = 33747378U;
            ctx.R4 = 0U;
            ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 553984261U);
            ctx.R0 = ctx.R13 + 8U;
            ctx.R1 = 5U;
            result = 4U;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0U;
            ctx.R2 = result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Transfer control
            ctx.R14 = 134529105U | 1U;
            Funcs.GenerateMonsterHouse(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134529104U)) {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 1, 1, 1);
            // The entry R0 pointer saved at sp+7328 is reloaded, and its byte at offset 19 becomes
            // R3 for GenerateExtraHallways; C again takes clear bit 27 of 229.
            ctx.R5 = 229U;
            shifted = ctx.R5 << 5;
            ctx.C = (ctx.R5 & 134217728U) != 0U;
            ctx.R5 = shifted;
            ctx.R5 = ctx.R5 + ctx.R13;
            ctx.R5 = Loads.Word(ctx.R5, 2818746370U);
            ctx.R3 = Memory.Read8(ctx.R5 + 19U, 553984261U);
            ctx.R0 = ctx.R13 + 8U;
            ctx.R1 = 5U;
            result = 4U;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0U;
            ctx.R2 = result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Transfer control
            ctx.R14 = 134529125U | 1U;
            Funcs.GenerateExtraHallways(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134529124U)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // GenerateRoomImperfections receives only the grid, 5 and 4 in R0–R2.
            ctx.R0 = ctx.R13 + 8U;
            ctx.R1 = 5U;
            result = 4U;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0U;
            ctx.R2 = result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Transfer control
            ctx.R14 = 134529135U | 1U;
            Funcs.GenerateRoomImperfections(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134529134U)) {
                return;
            }

            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 3, 1, 3);
            // Adding 7368 releases the locals, so R13 points at the second saved block again.
            ctx.R3 = 7368U;
            ctx.R13 = ctx.R13 + ctx.R3;
            frame = ctx.R13;
            // The three words saved from R8–R10 are read through R3–R5 and moved back into R8, R9
            // and R10.
            ctx.R3 = Memory.Read32(frame, 1184974497U);
            ctx.R4 = Memory.Read32(frame + 4U, 1184974497U);
            ctx.R5 = Memory.Read32(frame + 8U, 1184974497U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame + 12U;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            frame = ctx.R13;
            // Next R4–R7 are restored from the first block, and R13 moves past those 16 bytes.
            ctx.R4 = Memory.Read32(frame, 1191200512U);
            ctx.R5 = Memory.Read32(frame + 4U, 1191200512U);
            ctx.R6 = Memory.Read32(frame + 8U, 1191200512U);
            ctx.R7 = Memory.Read32(frame + 12U, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = frame + 16U;
            frame = ctx.R13;
            // The last word is the R14 saved on entry. It is popped into R0 as the jump target,
            // and bit 0 selects the mode passed to JumpCycles.
            ctx.R0 = Memory.Read32(frame, 480779432U);
            ctx.R13 = frame + 4U;
            var tgt = ctx.R0;
            var cm = (tgt & 1U) != 0U;
            Scheduler.Cycles += CPUTiming.JumpCycles(tgt, cm);
            // A target equal to the entry return address needs no dispatch; the method just
            // returns to its C# caller.
            if ((tgt & ~1U) != sp) {
                // The unsigned subtraction makes a single compare cover the range from 134528130
                // up to 134529192, because lower targets wrap to large values; every resume
                // address in this method lies in that range, and a target there raises JumpError.
                if ((tgt & ~1U) - 134528130U < 1062U) {
                    throw Recomp.JumpError("GenerateCrossroadsFloor", 134529150U, tgt);
                }
                // Any other target is passed to Recomp.IndirectJump with the current ctx.
                Recomp.IndirectJump(ctx, tgt);
            }
        }
    }
}
