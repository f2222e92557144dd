/*
 * Places rooms and single-tile anchors on a grid of 32-byte cells stored at the address in R0,
 * then stamps the covered tiles through GetTileMut. Each cell's tile bounds come from two boundary
 * arrays: the word array at R3, indexed by column j, and the array whose address is the first
 * caller stack word, indexed by row i. R1 gives the column count and R2 the row count. A cell
 * whose byte +10 is nonzero gets a rectangle, either random or fixed-size; any other cell gets a
 * 1×1 anchor. Registers live in ctx, locals live in emulated stack memory, cycle costs go to
 * Scheduler, and any callee may request an unwind that ends this method early.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// On entry R0 is the cell grid base, R1 the column count, R2 the row count and R3 the
        /// address of the column boundary words. Four more words wait on the caller's stack: the
        /// row boundary array, a cell number that selects the fixed-size room, and that room's
        /// width and height. The method returns through the saved link register popped in the
        /// epilogue.
        /// </summary>
        public static void CreateRoomsAndAnchorsForFixedFloor(RecompContext ctx)
        {
            // Keeps the caller's return address with the Thumb bit cleared, so the epilogue can
            // tell a plain return from a jump somewhere else.
            uint _origAddr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3,5,5,3,0);
            // Pending scheduler events run whenever the accumulated cycles reach NextEvent. The
            // same check repeats at the head of every loop below.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4–R7 and LR as five words with R4 at the lowest address. SP is lowered
                // only after all five writes are done.
                uint _sp = ctx.R13;
                uint _push_addr = _sp - 20U;
                Memory.Write32(_push_addr, ctx.R4);
                Memory.Write32(_push_addr + 4U, ctx.R5);
                Memory.Write32(_push_addr + 8U, ctx.R6);
                Memory.Write32(_push_addr + 12U, ctx.R7);
                Memory.Write32(_push_addr + 16U, ctx.R14);
                // SequentialSaving takes cycles back off because the five stores form one
                // sequential burst.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_push_addr, 5);
                ctx.R13 = _sp - 20U;
            }
            // Thumb PUSH only takes R0–R7 and LR, so R8–R10 are copied into R5–R7 before they are
            // pushed. The epilogue undoes this in the reverse order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                uint _sp = ctx.R13;
                uint _push_addr = _sp - 12U;
                Memory.Write32(_push_addr, ctx.R5);
                Memory.Write32(_push_addr + 4U, ctx.R6);
                Memory.Write32(_push_addr + 8U, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_push_addr, 3);
                ctx.R13 = _sp - 12U;
            }
            // Reserves 60 bytes of locals. The layout is: +0..+12 the spilled R0–R3, +16 and +20
            // two counters, +24 the column index j, +28 the row index i, +32 and +36 staged
            // counter values, +40 i+1, +44 j*16, +48 i*32, +52 and +56 values kept across calls.
            // With the 32 saved bytes above, the caller's stack arguments start at +92.
            ctx.R13 = ctx.R13 - 60U;
            // The four register arguments are spilled here because every register is reused and
            // clobbered by the callees.
            Memory.Write32(ctx.R13, ctx.R0);
            Memory.Write32(ctx.R13 + 4U, ctx.R1);
            Memory.Write32(ctx.R13 + 8U, ctx.R2);
            Memory.Write32(ctx.R13 + 12U, ctx.R3);
            // The counter at +16 counts only cells that get a rectangle, and its low byte is
            // written into their tiles. The counter at +20 counts every cell visited and is
            // compared with the stack word at +96.
            ctx.R0 = 0U;
            Memory.Write32(ctx.R13 + 16U, ctx.R0);
            ctx.R1 = 0U;
            Memory.Write32(ctx.R13 + 20U, ctx.R1);
            // R2 carries the row index i into the loop; it starts at 0.
            ctx.R2 = 0U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,1,1,1,0);
                // i is kept in memory because DungeonRandRange, DungeonRandInt and GetTileMut all
                // run between uses.
                Memory.Write32(ctx.R13 + 28U, ctx.R2);
                ctx.R3 = Loads.Word(ctx.R13 + 8U, 3657488896U);
                {
                    uint _tmp1 = ctx.R2;
                    uint _tmp2 = ctx.R3;
                    uint _tmp3 = _tmp1 - _tmp2;
                    ctx.N = (int)_tmp3 < 0;
                    ctx.Z = _tmp3 == 0;
                    ctx.C = _tmp1 >= _tmp2;
                    ctx.V = (int)((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) < 0;
                }
                // Signed i >= row count ends the row loop, so a row count of zero or a negative
                // one skips all work and goes straight to the epilogue.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,2,2,2,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // The column index j starts at 0 for each row and lives at +24.
                ctx.R4 = 0U;
                Memory.Write32(ctx.R13 + 24U, ctx.R4);
                // +40 holds i+1. The bottom of the row loop reloads it into R2, which is how i
                // advances.
                ctx.R5 = Loads.Word(ctx.R13 + 28U, 2500498698U);
                ctx.R5 = ctx.R5 + 1U;
                Memory.Write32(ctx.R13 + 40U, ctx.R5);
                ctx.R6 = Loads.Word(ctx.R13 + 4U, 3674266368U);
                {
                    uint _tmp1 = ctx.R4;
                    uint _tmp2 = ctx.R6;
                    uint _tmp3 = _tmp1 - _tmp2;
                    ctx.N = (int)_tmp3 < 0;
                    ctx.V = (int)((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) < 0;
                }
                // The column loop runs only when 0 < column count (signed). Otherwise the row is
                // skipped.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    while (true) {
                        Scheduler.Cycles += 9 + CPUTiming.ROMFetch(7,0,9,0,9);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // Reads the column boundaries b[j] and b[j+1] from the array at +12. The
                        // start x = b[j]+2 is kept in R9.
                        ctx.R1 = Loads.Word(ctx.R13 + 24U, 2583927299U);
                        ctx.R0 = ctx.R1 << 2;
                        ctx.R2 = Loads.Word(ctx.R13 + 12U, 1745053699U);
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R3 = Loads.Word(ctx.R0, 1184974497U);
                        ctx.R4 = ctx.R3 + 2U;
                        ctx.R9 = ctx.R4;
                        // Reads the row boundaries the same way from the array at frame offset
                        // +92. The start y = b[i]+2 is kept in R10.
                        ctx.R5 = Loads.Word(ctx.R13 + 28U, 2652347927U);
                        ctx.R1 = ctx.R5 << 2;
                        ctx.R6 = Loads.Word(ctx.R13 + 92U, 1745512458U);
                        ctx.R1 = ctx.R1 + ctx.R6;
                        ctx.R2 = Loads.Word(ctx.R1, 1185040034U);
                        ctx.R4 = ctx.R2 + 2U;
                        ctx.R10 = ctx.R4;
                        // The usable span is the boundary gap minus a 2-tile margin on each side.
                        // For example, boundaries 0 and 20 give start 2 and span 20−0−4 = 16. R4
                        // holds the x span and R7 the y span.
                        ctx.R0 = Loads.Word(ctx.R0 + 4U, 520363780U);
                        ctx.R0 = ctx.R0 - ctx.R3;
                        ctx.R4 = ctx.R0 - 4U;
                        ctx.R0 = Loads.Word(ctx.R1 + 4U, 520560391U);
                        ctx.R0 = ctx.R0 - ctx.R2;
                        ctx.R7 = ctx.R0 - 4U;
                        // Default minimum sizes: R3 for width and R5 for height.
                        ctx.R3 = 5U;
                        ctx.R5 = 5U;
                        ctx.R6 = Loads.Word(ctx.R13 + 4U, 3691109377U);
                        {
                            uint _cmpA = ctx.R6;
                            uint _cmpB = 2U;
                            uint _cmpR = _cmpA - _cmpB;
                            ctx.N = (int)_cmpR < 0;
                            ctx.Z = _cmpR == 0;
                            ctx.V = (int)((_cmpA ^ _cmpB) & (_cmpA ^ _cmpR)) < 0;
                        }
                        // With more than two columns the values above stay. With one or two
                        // columns, the minimum width becomes 10 and the x span becomes 14,
                        // whatever the boundaries are.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                            ctx.R3 = 10U;
                            ctx.R4 = 14U;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                        ctx.R0 = Loads.Word(ctx.R13 + 8U, 3506557185U);
                        {
                            uint _tmp1 = ctx.R0 - 1U;
                            ctx.Z = _tmp1 == 0;
                        }
                        // Only a row count of exactly 1 changes the height values: minimum 16 and
                        // y span 24.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                            ctx.R5 = 16U;
                            ctx.R7 = 24U;
                        }
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4,0,4,2,4);
                        // Cell address = base + j*480 + i*32. Here j*480 is built as ((j<<4) − j)
                        // << 5. For example, i=2 and j=1 give base + 480 + 64 = base + 544. R6
                        // keeps this address, and i*32 and j*16 are saved at +48 and +44 so it can
                        // be rebuilt after calls.
                        ctx.R2 = Loads.Word(ctx.R13 + 28U, 2651233798U);
                        ctx.R1 = ctx.R2 << 5;
                        ctx.R6 = Loads.Word(ctx.R13 + 24U, 462429072U);
                        ctx.R2 = ctx.R6 << 4;
                        ctx.R0 = ctx.R2 - ctx.R6;
                        ctx.R0 = ctx.R0 << 5;
                        ctx.R6 = Loads.Word(ctx.R13, 403576846U);
                        ctx.R0 = ctx.R0 + ctx.R6;
                        ctx.R6 = ctx.R1 + ctx.R0;
                        ctx.R0 = Memory.Read8(ctx.R6 + 10U, 2450231819U);
                        Memory.Write32(ctx.R13 + 48U, ctx.R1);
                        Memory.Write32(ctx.R13 + 44U, ctx.R2);
                        {
                            uint _tmp1 = ctx.R0;
                            ctx.Z = _tmp1 == 0;
                        }
                        // A nonzero byte at cell+10 selects the rectangle path. Zero selects the
                        // single-tile anchor path in the else branch.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,0,1,1,1);
                            ctx.R0 = Loads.Word(ctx.R13 + 20U, 1116226184U);
                            ctx.R1 = Loads.Word(ctx.R13 + 96U, 3492925489U);
                            {
                                uint _tmp3 = ctx.R0 - ctx.R1;
                                ctx.Z = _tmp3 == 0;
                            }
                            // When the visited-cell counter equals the stack word at +96, the
                            // rectangle is placed at (start x, start y) with the width and height
                            // from stack words +100 and +104. No random calls are made on this
                            // path.
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,0,2,0,2);
                                ctx.R4 = ctx.R9;
                                ctx.R7 = ctx.R10;
                                ctx.R5 = Loads.Word(ctx.R13 + 100U, 2551879706U);
                                ctx.R3 = ctx.R4 + ctx.R5;
                                ctx.R0 = Loads.Word(ctx.R13 + 104U, 2567674123U);
                                ctx.R6 = ctx.R7 + ctx.R0;
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                // R0 gets the minimum and R1 the span; the flag-setting add of
                                // zero is just a copy. These are the two arguments to
                                // DungeonRandRange. The random width candidate returns in R0 and
                                // moves to R6.
                                ctx.R0 = ctx.R3;
                                {
                                    uint _tmp1 = ctx.R4;
                                    uint _tmp2 = 0;
                                    uint _tmp3 = _tmp1 + _tmp2;
                                    ctx.N = (int)_tmp3 < 0;
                                    ctx.Z = _tmp3 == 0;
                                    ctx.C = _tmp3 < _tmp1;
                                    ctx.V = (int)((_tmp1 ^ _tmp3) & (_tmp2 ^ _tmp3)) < 0;
                                    ctx.R1 = _tmp3;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                ctx.R14 = 134549553u;
                                Funcs.DungeonRandRange(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134549552u)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
                                ctx.R6 = ctx.R0;
                                // The height candidate is drawn from the minimum height in R5 and
                                // the y span in R7, and ends up in R5.
                                ctx.R0 = ctx.R5;
                                {
                                    uint _tmp1 = ctx.R7;
                                    uint _tmp2 = 0;
                                    uint _tmp3 = _tmp1 + _tmp2;
                                    ctx.N = (int)_tmp3 < 0;
                                    ctx.Z = _tmp3 == 0;
                                    ctx.C = _tmp3 < _tmp1;
                                    ctx.V = (int)((_tmp1 ^ _tmp3) & (_tmp2 ^ _tmp3)) < 0;
                                    ctx.R1 = _tmp3;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                ctx.R14 = 134549563u;
                                Funcs.DungeonRandRange(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134549562u)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(6,0,0,0,0);
                                ctx.R5 = ctx.R0;
                                ctx.R1 = 1U;
                                ctx.R0 = ctx.R6;
                                // Sets bit 0 to make the width odd, but only if the odd value is
                                // still below the span (signed). For example, 6 becomes 7 when the
                                // span is 8, but stays 6 when the span is 7.
                                ctx.R0 = ctx.R0 | ctx.R1;
                                {
                                    uint _tmp1 = ctx.R0;
                                    uint _tmp2 = ctx.R4;
                                    uint _tmp3 = _tmp1 - _tmp2;
                                    ctx.N = (int)_tmp3 < 0;
                                    ctx.V = (int)((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) < 0;
                                }
                                if (ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                    ctx.R6 = ctx.R0;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                ctx.R0 = ctx.R5;
                                // The same odd rounding is applied to the height, checked against
                                // the y span in R7.
                                ctx.R0 = ctx.R0 | ctx.R1;
                                {
                                    uint _tmp1 = ctx.R0;
                                    uint _tmp2 = ctx.R7;
                                    uint _tmp3 = _tmp1 - _tmp2;
                                    ctx.N = (int)_tmp3 < 0;
                                    ctx.V = (int)((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) < 0;
                                }
                                if (ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                    ctx.R5 = ctx.R0;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(7,0,0,0,0);
                                // R0 = height*3/2. Adding the sign bit before the arithmetic shift
                                // makes negative values round toward zero. For example, 7 → 21 →
                                // 10, and −3 → −9 → −8 → −4.
                                ctx.R0 = ctx.R5 << 1;
                                ctx.R0 = ctx.R0 + ctx.R5;
                                ctx.R1 = ctx.R0 >> 31;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                                {
                                    uint _tmp1 = ctx.R6;
                                    uint _tmp2 = ctx.R0;
                                    uint _tmp3 = _tmp1 - _tmp2;
                                    ctx.N = (int)_tmp3 < 0;
                                    ctx.Z = _tmp3 == 0;
                                    ctx.V = (int)((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) < 0;
                                }
                                // Width is clamped to 1.5× the height when it is larger (signed).
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                    ctx.R6 = ctx.R0;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(7,0,0,0,0);
                                // Height is then clamped to 1.5× the width that may already be
                                // clamped. Because of this order, the width check always uses the
                                // unclamped height.
                                ctx.R0 = ctx.R6 << 1;
                                ctx.R0 = ctx.R0 + ctx.R6;
                                ctx.R1 = ctx.R0 >> 31;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                                {
                                    uint _tmp1 = ctx.R5;
                                    uint _tmp2 = ctx.R0;
                                    uint _tmp3 = _tmp1 - _tmp2;
                                    ctx.N = (int)_tmp3 < 0;
                                    ctx.Z = _tmp3 == 0;
                                    ctx.V = (int)((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) < 0;
                                }
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                    ctx.R5 = ctx.R0;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                                {
                                    // The x offset is DungeonRandInt(span − width), added to the
                                    // start x to give the left edge in R4.
                                    uint _tmp1 = ctx.R4;
                                    uint _tmp2 = ctx.R6;
                                    uint _tmp3 = _tmp1 - _tmp2;
                                    ctx.N = (int)_tmp3 < 0;
                                    ctx.Z = _tmp3 == 0;
                                    ctx.C = _tmp1 >= _tmp2;
                                    ctx.V = (int)((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) < 0;
                                    ctx.R0 = _tmp3;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                ctx.R14 = 134549625u;
                                Funcs.DungeonRandInt(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134549624u)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
                                ctx.R2 = ctx.R9;
                                ctx.R4 = ctx.R0 + ctx.R2;
                                {
                                    // The y offset is drawn the same way from the y span minus the
                                    // height, and added to the start y to give the top edge in R7.
                                    uint _tmp1 = ctx.R7;
                                    uint _tmp2 = ctx.R5;
                                    uint _tmp3 = _tmp1 - _tmp2;
                                    ctx.N = (int)_tmp3 < 0;
                                    ctx.Z = _tmp3 == 0;
                                    ctx.C = _tmp1 >= _tmp2;
                                    ctx.V = (int)((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) < 0;
                                    ctx.R0 = _tmp3;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                ctx.R14 = 134549635u;
                                Funcs.DungeonRandInt(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134549634u)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
                                // Right edge = left + width in R3, and bottom = top + height in
                                // R6. Both rectangle paths arrive here with left, top, right and
                                // bottom in R4, R7, R3 and R6.
                                ctx.R3 = ctx.R10;
                                ctx.R7 = ctx.R0 + ctx.R3;
                                ctx.R3 = ctx.R4 + ctx.R6;
                                ctx.R6 = ctx.R7 + ctx.R5;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            }
                            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(4,3,7,6,4);
                            // Rebuilds the cell address from the saved j*16, j and i*32, because
                            // R6 now holds the bottom edge. The halfwords are stored as +0 left,
                            // +2 top, +4 right, +6 bottom.
                            ctx.R1 = Loads.Word(ctx.R13 + 44U, 445127304U);
                            ctx.R2 = Loads.Word(ctx.R13 + 24U, 20971840U);
                            ctx.R0 = ctx.R1 - ctx.R2;
                            ctx.R0 = ctx.R0 << 5;
                            ctx.R5 = Loads.Word(ctx.R13, 2567739660U);
                            ctx.R0 = ctx.R0 + ctx.R5;
                            ctx.R1 = Loads.Word(ctx.R13 + 48U, 2147778564U);
                            ctx.R0 = ctx.R1 + ctx.R0;
                            Memory.Write16(ctx.R0, (ushort)ctx.R4);
                            Memory.Write16(ctx.R0 + 4U, (ushort)ctx.R3);
                            Memory.Write16(ctx.R0 + 2U, (ushort)ctx.R7);
                            Memory.Write16(ctx.R0 + 6U, (ushort)ctx.R6);
                            // R5 becomes the x loop variable. The incremented counters go to +32
                            // and +36 and are written back only after the tile work is done. R10
                            // takes j+1.
                            ctx.R5 = ctx.R4;
                            ctx.R2 = Loads.Word(ctx.R13 + 16U, 2450035208U);
                            ctx.R2 = ctx.R2 + 1U;
                            Memory.Write32(ctx.R13 + 32U, ctx.R2);
                            ctx.R4 = Loads.Word(ctx.R13 + 20U, 2483655689U);
                            ctx.R4 = ctx.R4 + 1U;
                            Memory.Write32(ctx.R13 + 36U, ctx.R4);
                            ctx.R0 = Loads.Word(ctx.R13 + 24U, 1182942850U);
                            ctx.R0 = ctx.R0 + 1U;
                            ctx.R10 = ctx.R0;
                            {
                                uint _tmp1 = ctx.R5;
                                uint _tmp2 = ctx.R3;
                                uint _tmp3 = _tmp1 - _tmp2;
                                ctx.N = (int)_tmp3 < 0;
                                ctx.V = (int)((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) < 0;
                            }
                            // Tiles are marked only when left < right (signed). A zero or negative
                            // width writes no tiles, though the cell bounds above are already
                            // stored.
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            } else {
                                while (true) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                        Recomp.HandleEvents(ctx);
                                    }
                                    // Each column starts at the top edge in R4. R8 holds the next
                                    // x value, which is restored into R5 after the inner loop.
                                    ctx.R4 = ctx.R7;
                                    ctx.R1 = ctx.R5 + 1U;
                                    ctx.R8 = ctx.R1;
                                    {
                                        uint _tmp1 = ctx.R4;
                                        uint _tmp2 = ctx.R6;
                                        uint _tmp3 = _tmp1 - _tmp2;
                                        ctx.N = (int)_tmp3 < 0;
                                        ctx.V = (int)((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) < 0;
                                    }
                                    // A column is skipped when top >= bottom, so a zero height
                                    // marks nothing.
                                    if (ctx.N == ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                    } else {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,1,1,0,1);
                                        // 0xFFFC in R9 is the mask that clears the low two bits of
                                        // each tile's halfword.
                                        ctx.R2 = 65532U;
                                        ctx.R9 = ctx.R2;
                                        while (true) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2,1,2,0,0);
                                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                Recomp.HandleEvents(ctx);
                                            }
                                            ctx.R0 = ctx.R5;
                                            {
                                                uint _tmp1 = ctx.R4;
                                                uint _tmp2 = 0;
                                                uint _tmp3 = _tmp1 + _tmp2;
                                                ctx.N = (int)_tmp3 < 0;
                                                ctx.Z = _tmp3 == 0;
                                                ctx.C = _tmp3 < _tmp1;
                                                ctx.V = (int)((_tmp1 ^ _tmp3) & (_tmp2 ^ _tmp3)) < 0;
                                                ctx.R1 = _tmp3;
                                            }
                                            // The right edge is saved at +56 and reloaded after
                                            // the calls, because R3 is an argument/scratch
                                            // register under the Thumb calling convention.
                                            Memory.Write32(ctx.R13 + 56U, ctx.R3);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            ctx.R14 = 134549729u;
                                            // GetTileMut takes x in R0 and y in R1 and returns a
                                            // tile pointer in R0. The first halfword has its low
                                            // two bits cleared and bit 0 set; for example, 0x0036
                                            // becomes 0x0035.
                                            Funcs.GetTileMut(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134549728u)) {
                                                return;
                                            }
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6,1,2,0,1);
                                            ctx.R1 = Loads.Halfword(ctx.R0, 1074872337U);
                                            ctx.R2 = ctx.R9;
                                            ctx.R1 = ctx.R1 & ctx.R2;
                                            ctx.R2 = 1U;
                                            ctx.R1 = ctx.R1 | ctx.R2;
                                            Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                            ctx.R0 = ctx.R5;
                                            {
                                                uint _tmp1 = ctx.R4;
                                                uint _tmp2 = 0;
                                                uint _tmp3 = _tmp1 + _tmp2;
                                                ctx.N = (int)_tmp3 < 0;
                                                ctx.Z = _tmp3 == 0;
                                                ctx.C = _tmp3 < _tmp1;
                                                ctx.V = (int)((_tmp1 ^ _tmp3) & (_tmp2 ^ _tmp3)) < 0;
                                                ctx.R1 = _tmp3;
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            ctx.R14 = 134549749u;
                                            // The tile pointer is fetched again for the same
                                            // coordinates, since R0 was overwritten. The low byte
                                            // of the rectangle counter at +16 goes into tile+9; a
                                            // count of 300, for example, stores 44.
                                            Funcs.GetTileMut(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134549748u)) {
                                                return;
                                            }
                                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,0,2,1,2);
                                            ctx.R1 = ctx.R13;
                                            ctx.R1 = Memory.Read8(ctx.R1 + 16U, 872494081U);
                                            Memory.Write8(ctx.R0 + 9U, (byte)ctx.R1);
                                            // y advances until it reaches the bottom edge, and the
                                            // right edge is reloaded from +56 for the outer
                                            // comparison.
                                            ctx.R4 = ctx.R4 + 1U;
                                            ctx.R3 = Loads.Word(ctx.R13 + 56U, 3689536489U);
                                            {
                                                uint _tmp1 = ctx.R4;
                                                uint _tmp2 = ctx.R6;
                                                uint _tmp3 = _tmp1 - _tmp2;
                                                ctx.N = (int)_tmp3 < 0;
                                                ctx.V = (int)((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) < 0;
                                            }
                                            if (ctx.N == ctx.V) {
                                                break;
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                        }
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                                    // x advances to the saved next value until it reaches the
                                    // right edge.
                                    ctx.R5 = ctx.R8;
                                    {
                                        uint _tmp1 = ctx.R5;
                                        uint _tmp2 = ctx.R3;
                                        uint _tmp3 = _tmp1 - _tmp2;
                                        ctx.N = (int)_tmp3 < 0;
                                        ctx.V = (int)((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) < 0;
                                    }
                                    if (ctx.N == ctx.V) {
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                }
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,0,1,1,1);
                            // The visited-cell counter is still its old value here, because +20 is
                            // updated only after this cell. Every cell except the one matching
                            // stack word +96 gets byte 1 at cell+29.
                            ctx.R2 = Loads.Word(ctx.R13 + 20U, 1117405850U);
                            ctx.R3 = Loads.Word(ctx.R13 + 96U, 3490304009U);
                            {
                                uint _tmp3 = ctx.R2 - ctx.R3;
                                ctx.Z = _tmp3 == 0;
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            } else {
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2,1,3,1,3);
                                ctx.R4 = Loads.Word(ctx.R13 + 44U, 459283296U);
                                ctx.R5 = Loads.Word(ctx.R13 + 24U, 20971840U);
                                ctx.R0 = ctx.R4 - ctx.R5;
                                ctx.R0 = ctx.R0 << 5;
                                ctx.R6 = Loads.Word(ctx.R13, 2567739660U);
                                ctx.R0 = ctx.R0 + ctx.R6;
                                ctx.R1 = Loads.Word(ctx.R13 + 48U, 553722113U);
                                ctx.R0 = ctx.R1 + ctx.R0;
                                ctx.R1 = 1U;
                                Memory.Write8(ctx.R0 + 29U, (byte)ctx.R1);
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,0,1,1,1);
                            // Writes back the rectangle counter, incremented only on this path.
                            ctx.R2 = Loads.Word(ctx.R13 + 32U, 3762937929U);
                            Memory.Write32(ctx.R13 + 16U, ctx.R2);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5,0,1,0,1);
                            // Anchor margins: left 2 (R1), top 2 (R2), right 4 (R3) and bottom 4
                            // (R8). The first column and first row use 1 instead of 2, and the
                            // last column and last row use 2 instead of 4.
                            ctx.R1 = 2U;
                            ctx.R3 = 4U;
                            ctx.R2 = 2U;
                            ctx.R8 = ctx.R3;
                            ctx.R5 = Loads.Word(ctx.R13 + 24U, 3506491648U);
                            {
                                uint _tmp1 = ctx.R5;
                                ctx.Z = _tmp1 == 0;
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                ctx.R1 = 1U;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                            ctx.R0 = Loads.Word(ctx.R13 + 28U, 3506491648U);
                            {
                                uint _tmp1 = ctx.R0;
                                ctx.Z = _tmp1 == 0;
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                ctx.R2 = 1U;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,0,2,0,2);
                            ctx.R0 = Loads.Word(ctx.R13 + 4U, 2634456326U);
                            ctx.R0 = ctx.R0 - 1U;
                            ctx.R5 = Loads.Word(ctx.R13 + 24U, 3506491648U);
                            {
                                uint _tmp3 = ctx.R5 - ctx.R0;
                                ctx.Z = _tmp3 == 0;
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                ctx.R3 = 2U;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,0,2,0,2);
                            ctx.R0 = Loads.Word(ctx.R13 + 8U, 2634521863U);
                            ctx.R0 = ctx.R0 - 1U;
                            ctx.R5 = Loads.Word(ctx.R13 + 28U, 3506557185U);
                            {
                                uint _tmp3 = ctx.R5 - ctx.R0;
                                ctx.Z = _tmp3 == 0;
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                ctx.R0 = 2U;
                                ctx.R8 = ctx.R0;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4,1,2,0,0);
                            ctx.R5 = ctx.R9;
                            // The x bounds are start+left and start+span−right. For example, start
                            // 2, span 16 and a middle column give 4 and 14. The top margin is kept
                            // at +52 across the call.
                            ctx.R0 = ctx.R5 + ctx.R1;
                            ctx.R1 = ctx.R5 + ctx.R4;
                            {
                                uint _tmp1 = ctx.R1;
                                uint _tmp2 = ctx.R3;
                                uint _tmp3 = _tmp1 - _tmp2;
                                ctx.N = (int)_tmp3 < 0;
                                ctx.Z = _tmp3 == 0;
                                ctx.C = _tmp1 >= _tmp2;
                                ctx.V = (int)((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) < 0;
                                ctx.R1 = _tmp3;
                            }
                            Memory.Write32(ctx.R13 + 52U, ctx.R2);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            ctx.R14 = 134549873u;
                            Funcs.DungeonRandRange(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134549872u)) {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7,0,1,0,1);
                            ctx.R5 = ctx.R0;
                            ctx.R2 = Loads.Word(ctx.R13 + 52U, 411572360U);
                            ctx.R1 = ctx.R10;
                            // The y bounds come from the start y in R10 and the y span in R7, less
                            // the top and bottom margins.
                            ctx.R0 = ctx.R1 + ctx.R2;
                            ctx.R1 = ctx.R1 + ctx.R7;
                            ctx.R2 = ctx.R8;
                            {
                                uint _tmp1 = ctx.R1;
                                uint _tmp2 = ctx.R2;
                                uint _tmp3 = _tmp1 - _tmp2;
                                ctx.N = (int)_tmp3 < 0;
                                ctx.Z = _tmp3 == 0;
                                ctx.C = _tmp1 >= _tmp2;
                                ctx.V = (int)((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) < 0;
                                ctx.R1 = _tmp3;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            ctx.R14 = 134549891u;
                            Funcs.DungeonRandRange(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134549890u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4,3,3,1,0);
                            ctx.R4 = ctx.R0;
                            // R6 still holds the cell address from the start of this cell, since
                            // this branch never changes it. The anchor is stored as a 1×1
                            // rectangle: x, y, x+1, y+1.
                            Memory.Write16(ctx.R6, (ushort)ctx.R5);
                            ctx.R0 = ctx.R5 + 1U;
                            Memory.Write16(ctx.R6 + 4U, (ushort)ctx.R0);
                            Memory.Write16(ctx.R6 + 2U, (ushort)ctx.R4);
                            ctx.R0 = ctx.R4 + 1U;
                            Memory.Write16(ctx.R6 + 6U, (ushort)ctx.R0);
                            ctx.R0 = ctx.R5;
                            {
                                uint _tmp1 = ctx.R4;
                                uint _tmp2 = 0;
                                uint _tmp3 = _tmp1 + _tmp2;
                                ctx.N = (int)_tmp3 < 0;
                                ctx.Z = _tmp3 == 0;
                                ctx.C = _tmp3 < _tmp1;
                                ctx.V = (int)((_tmp1 ^ _tmp3) & (_tmp2 ^ _tmp3)) < 0;
                                ctx.R1 = _tmp3;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            ctx.R14 = 134549913u;
                            Funcs.GetTileMut(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134549912u)) {
                                return;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7,2,2,1,1);
                            // The anchor tile's halfword gets the same change as a rectangle tile:
                            // low two bits cleared, bit 0 set.
                            ctx.R1 = Loads.Halfword(ctx.R0, 471473178U);
                            ctx.R3 = 65532U;
                            ctx.R2 = ctx.R3;
                            ctx.R1 = ctx.R1 & ctx.R2;
                            ctx.R2 = 1U;
                            ctx.R1 = ctx.R1 | ctx.R2;
                            Memory.Write16(ctx.R0, (ushort)ctx.R1);
                            ctx.R0 = ctx.R5;
                            {
                                uint _tmp1 = ctx.R4;
                                uint _tmp2 = 0;
                                uint _tmp3 = _tmp1 + _tmp2;
                                ctx.N = (int)_tmp3 < 0;
                                ctx.Z = _tmp3 == 0;
                                ctx.C = _tmp3 < _tmp1;
                                ctx.V = (int)((_tmp1 ^ _tmp3) & (_tmp2 ^ _tmp3)) < 0;
                                ctx.R1 = _tmp3;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            ctx.R14 = 134549935u;
                            Funcs.GetTileMut(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134549934u)) {
                                return;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,2,2,2,0);
                            ctx.R1 = 255U;
                            // Anchor tiles get 255 at +9 instead of a counter value. The rectangle
                            // counter at +16 does not advance on this path.
                            Memory.Write8(ctx.R0 + 9U, (byte)ctx.R1);
                            // The visited-cell counter is staged at +36 and j+1 goes to R10,
                            // matching what the rectangle path leaves for the shared tail.
                            ctx.R4 = Loads.Word(ctx.R13 + 20U, 2483655689U);
                            ctx.R4 = ctx.R4 + 1U;
                            Memory.Write32(ctx.R13 + 36U, ctx.R4);
                            ctx.R5 = Loads.Word(ctx.R13 + 24U, 1185564330U);
                            ctx.R5 = ctx.R5 + 1U;
                            ctx.R10 = ctx.R5;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,1,2,2,1);
                        // Writes back the visited-cell counter and j+1. The column loop ends when
                        // j+1 >= column count (signed).
                        ctx.R6 = Loads.Word(ctx.R13 + 36U, 1179666000U);
                        Memory.Write32(ctx.R13 + 20U, ctx.R6);
                        ctx.R0 = ctx.R10;
                        Memory.Write32(ctx.R13 + 24U, ctx.R0);
                        ctx.R1 = Loads.Word(ctx.R13 + 4U, 3657488896U);
                        {
                            uint _tmp1 = ctx.R0;
                            uint _tmp2 = ctx.R1;
                            uint _tmp3 = _tmp1 - _tmp2;
                            ctx.N = (int)_tmp3 < 0;
                            ctx.V = (int)((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,0,0,0,1);
                // R2 = i+1, which is stored at +28 and tested at the top of the row loop.
                ctx.R2 = Loads.Word(ctx.R13 + 40U, 2600639234U);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3,0,2,1,2);
            // Releases the locals, pops the saved high registers through R3–R5 into R8–R10, then
            // pops the original R4–R7.
            ctx.R13 = ctx.R13 + 60U;
            {
                uint _pop_bundle_0 = ctx.R13;
                ctx.R3 = Memory.Read32(_pop_bundle_0, 1184974497U);
                ctx.R4 = Memory.Read32(_pop_bundle_0 + 4U, 1184974497U);
                ctx.R5 = Memory.Read32(_pop_bundle_0 + 8U, 1184974497U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_pop_bundle_0, 3);
                ctx.R13 = _pop_bundle_0 + 12U;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint _pop_bundle_0 = ctx.R13;
                ctx.R4 = Memory.Read32(_pop_bundle_0, 1191200512U);
                ctx.R5 = Memory.Read32(_pop_bundle_0 + 4U, 1191200512U);
                ctx.R6 = Memory.Read32(_pop_bundle_0 + 8U, 1191200512U);
                ctx.R7 = Memory.Read32(_pop_bundle_0 + 12U, 1191200512U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_pop_bundle_0, 4);
                ctx.R13 = _pop_bundle_0 + 16U;
            }
            {
                uint _pop_bundle_0 = ctx.R13;
                // The saved LR comes back in R0. If it matches the entry return address, the
                // method simply returns to its C# caller.
                ctx.R0 = Memory.Read32(_pop_bundle_0, 0U);
                ctx.R13 = _pop_bundle_0 + 4U;
                uint dest = ctx.R0;
                uint _target = dest & 0xFFFFFFFEu;
                Scheduler.Cycles += CPUTiming.JumpCycles(dest, (dest & 1) != 0);
                if (_target != _origAddr) {
                    // The unsigned subtraction makes targets below the window base wrap to large
                    // values, so a single compare catches both ends. A target inside the window
                    // throws; any other target goes to IndirectJump.
                    if (_target - 134549394u < 606u) {
                        throw Recomp.JumpError("CreateRoomsAndAnchorsForFixedFloor", 134549992u, dest);
                    }
                    Recomp.IndirectJump(ctx, dest);
                    return;
                }
            }
        }
    }
}
