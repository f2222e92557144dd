/*
 * Runs three guest routines against a shared RecompContext register file, emulated memory and the
 * scheduler's cycle counter. Each method charges fetch cycles per block, calls HandleEvents once
 * Cycles reaches NextEvent, saves the registers it uses on the emulated stack, does its work and
 * then returns through the saved link value. sub_8007D00 walks a rectangle of packed 4-bit values
 * stored in 32-byte blocks located through a 72-byte record; it clears every nibble equal to 0xE
 * and widens the lowest and highest written addresses kept in that record. WriteGFXToBG0Window
 * reorders its arguments, adds two fixed values and calls WriteGFXToWindow. nullsub_160 only
 * charges cycles and returns.
 */
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Inputs: R0 points to an array of 72-byte records and R1 selects one. R2 is a start
            /// column and R3 a start row, both counted in nibbles. The first caller stack word
            /// (read at SP+64) is the width and the second (SP+68) is the row count. Record fields
            /// read: halfword +4 (block-column limit), halfword +8 (block-row limit), word +24
            /// (data base), word +32 (extra stride), words +60/+64 (low/high write marks).
            /// </summary>
            public static void sub_8007D00(global::LibRecomp.RecompContext ctx)
            {
                // The link value with bit 0 cleared is kept so the exit path can tell a normal
                // return from a redirected one.
                uint targetReturnAddress = ctx.R14 & ~1u;
                // Cycles for the entry block are charged before any register is touched, so events
                // due by now are handled with the caller's state still intact.
                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(9, 3, 3, 0, 0);
                if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent)
                {
                    global::LibRecomp.Recomp.HandleEvents(ctx);
                }
                // Pushes R4-R7 and R14 full-descending, with the lowest register at the lowest
                // address. SP is lowered only after all five writes.
                uint pushBase = ctx.R13;
                uint pushAddress = pushBase - 20u;
                global::AGBModern.Memory.Write32(pushAddress, ctx.R4);
                global::AGBModern.Memory.Write32(pushAddress + 4u, ctx.R5);
                global::AGBModern.Memory.Write32(pushAddress + 8u, ctx.R6);
                global::AGBModern.Memory.Write32(pushAddress + 12u, ctx.R7);
                global::AGBModern.Memory.Write32(pushAddress + 16u, ctx.R14);
                global::AGBModern.Scheduler.Cycles -= global::LibRecomp.CPUTiming.SequentialSaving(pushAddress, 5);
                ctx.R13 = pushBase - 20u;
                // R8-R10 are copied through R5-R7 so they can be stored with the same kind of
                // push. The epilogue pops them back through R3-R5.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                pushBase = ctx.R13;
                pushAddress = pushBase - 12u;
                global::AGBModern.Memory.Write32(pushAddress, ctx.R5);
                global::AGBModern.Memory.Write32(pushAddress + 4u, ctx.R6);
                global::AGBModern.Memory.Write32(pushAddress + 8u, ctx.R7);
                global::AGBModern.Scheduler.Cycles -= global::LibRecomp.CPUTiming.SequentialSaving(pushAddress, 3);
                ctx.R13 = pushBase - 12u;
                // 32-byte frame: SP+0 R2 argument, +4 row counter, +8 current block row, +12 next
                // row, +16 next block column, +20 next row address, +24 next block address, +28
                // word being edited. Total drop is 20+12+32=64, which is why caller stack words
                // sit at SP+64 and SP+68.
                ctx.R13 = ctx.R13 - 32u;
                global::AGBModern.Memory.Write32(ctx.R13, ctx.R2);
                // Computes ((R1<<3)+R1)<<3 = 72·R1. For example, R1=3 gives 216, so R12 = R0+216
                // points to the fourth record.
                ctx.R2 = ctx.R1 << 3;
                ctx.R2 = ctx.R2 + ctx.R1;
                ctx.R2 = ctx.R2 << 3;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R12 = ctx.R0;
                // A signed compare with 0: N==V means R3 >= 0. For negative R3, 7 is added before
                // the arithmetic shift so the division by 8 rounds toward zero. For example, -9
                // becomes -2 and then -1, instead of -2. For R3=20 the result is 2.
                ctx.R0 = ctx.R3;
                uint lhs = ctx.R3;
                uint rhs = 0u;
                uint diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                if (ctx.N == ctx.V)
                {
                    global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R3 + 7u;
                }
                global::AGBModern.Scheduler.Cycles += 2 + global::LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                ctx.R0 = (uint)((int)ctx.R0 >> 3);
                // The block row is kept in the frame because R0 is reused and it is updated as
                // rows cross block boundaries.
                global::AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R0);
                ctx.R1 = ctx.R12;
                ctx.R2 = 8u;
                // If the start block row is at or past the signed limit at record +8, nothing is
                // edited and control goes straight to the epilogue.
                ctx.R0 = global::LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 1115964036u);
                ctx.R4 = global::LibRecomp.Loads.Word(ctx.R13 + 8u, 3664697966u);
                lhs = ctx.R4;
                rhs = ctx.R0;
                diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                if (ctx.N == ctx.V)
                {
                    global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    global::AGBModern.Scheduler.Cycles += 2 + global::LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                    ctx.R5 = 4u;
                    // Offset = (halfword +4 · blockRow + R2/8) · 32. For example, limit 30, R3=20
                    // (block row 2) and R2=16 (block column 2) give (60+2)·32 = 1984 bytes past
                    // the base word at +24.
                    ctx.R0 = global::LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R5, 1128350529u);
                    ctx.R1 = ctx.R4;
                    global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.Multiply(ctx.R1);
                    uint product = ctx.R0 * ctx.R1;
                    ctx.R1 = product;
                    // R2 goes through the same round-toward-zero division by 8 as R3.
                    ctx.R0 = global::LibRecomp.Loads.Word(ctx.R13, 3657488896u);
                    lhs = ctx.R0;
                    rhs = 0u;
                    diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 7u;
                    }
                    global::AGBModern.Scheduler.Cycles += 2 + global::LibRecomp.CPUTiming.ROMFetch(9, 0, 2, 0, 2);
                    ctx.R0 = (uint)((int)ctx.R0 >> 3);
                    ctx.R0 = ctx.R1 + ctx.R0;
                    ctx.R0 = ctx.R0 << 5;
                    ctx.R2 = ctx.R12;
                    ctx.R1 = global::LibRecomp.Loads.Word(ctx.R2 + 24u, 2634194178u);
                    ctx.R4 = ctx.R1 + ctx.R0;
                    // R3 − 8·(R3/8) is the row inside the block, and each row is 4 bytes. With
                    // R3=20 this gives 4·4 = 16, so R4 = base+1984+16.
                    ctx.R5 = global::LibRecomp.Loads.Word(ctx.R13 + 8u, 437787160u);
                    ctx.R0 = ctx.R5 << 3;
                    ctx.R0 = ctx.R3 - ctx.R0;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R4 = ctx.R4 + ctx.R0;
                    // The counter starts at 0 and control jumps to the test at L1 first, so a row
                    // count of 0 or less edits nothing.
                    ctx.R0 = 0u;
                    global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                // Per-row body. R4 holds this row's address in the first block, and every event
                // check here may yield to the scheduler.
                L0:
                    global::AGBModern.Scheduler.Cycles += 1 + global::LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent)
                    {
                        global::LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    ctx.R2 = ctx.R4;
                    // The start block column is recomputed from the saved R2 for every row because
                    // the inner loop advances R1.
                    ctx.R0 = global::LibRecomp.Loads.Word(ctx.R13, 3657488896u);
                    lhs = ctx.R0;
                    rhs = 0u;
                    diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 7u;
                    }
                    global::AGBModern.Scheduler.Cycles += 1 + global::LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 1, 0);
                    ctx.R1 = (uint)((int)ctx.R0 >> 3);
                    // R8 counts nibble columns covered in this row and starts at 0.
                    ctx.R5 = 0u;
                    ctx.R8 = ctx.R5;
                    // The next row number and next row address are saved to the frame because the
                    // inner loop overwrites R3 and R4.
                    ctx.R3 = ctx.R3 + 1u;
                    global::AGBModern.Memory.Write32(ctx.R13 + 12u, ctx.R3);
                    ctx.R4 = ctx.R4 + 4u;
                    global::AGBModern.Memory.Write32(ctx.R13 + 20u, ctx.R4);
                    // If the width at SP+64 is 0 or negative (signed), the block loop is skipped
                    // entirely.
                    ctx.R0 = global::LibRecomp.Loads.Word(ctx.R13 + 64u, 3660831283u);
                    lhs = ctx.R8;
                    rhs = ctx.R0;
                    diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // One pass per 32-byte block along the row. R2 points to the row's word in
                        // the current block.
                        while (true)
                        {
                            global::AGBModern.Scheduler.Cycles += 1 + global::LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent)
                            {
                                global::LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            ctx.R3 = ctx.R12;
                            ctx.R4 = 4u;
                            // The loop stops once the block column reaches the signed limit at
                            // record +4, so rows are clipped at that edge even when width remains.
                            ctx.R0 = global::LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R4, 3660503598u);
                            lhs = ctx.R1;
                            rhs = ctx.R0;
                            diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                            if (ctx.N == ctx.V)
                            {
                                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            global::AGBModern.Scheduler.Cycles += 3 + global::LibRecomp.CPUTiming.ROMFetch(11, 2, 5, 1, 3);
                            // R4 is the nibble mask 0xF0000000, R6 the matching pattern
                            // 0xE0000000, and R7 collects the masks of nibbles to clear.
                            ctx.R4 = 0xF0;
                            ctx.R4 = ctx.R4 << 24;
                            ctx.R6 = 0xE0;
                            ctx.R6 = ctx.R6 << 24;
                            ctx.R7 = 0;
                            // A copy of the word is kept at SP+28 because the nibble loop reuses
                            // R0 and R1.
                            ctx.R5 = global::LibRecomp.Loads.Word(ctx.R2, 472587307u);
                            global::AGBModern.Memory.Write32(ctx.R13 + 28u, ctx.R5);
                            ctx.R3 = ctx.R5;
                            ctx.R0 = ctx.R12;
                            // The current low and high marks are read once per block, before the
                            // word is written.
                            ctx.R0 = global::LibRecomp.Loads.Word(ctx.R0 + 60u, 1181042277u);
                            ctx.R9 = ctx.R0;
                            ctx.R5 = ctx.R12;
                            ctx.R5 = global::LibRecomp.Loads.Word(ctx.R5 + 64u, 822161665u);
                            ctx.R10 = ctx.R5;
                            // The next column and next block address (R2+32) are saved since R0-R2
                            // are reused below.
                            ctx.R1 = ctx.R1 + 1u;
                            global::AGBModern.Memory.Write32(ctx.R13 + 16u, ctx.R1);
                            ctx.R0 = ctx.R2;
                            ctx.R0 = ctx.R0 + 32u;
                            global::AGBModern.Memory.Write32(ctx.R13 + 24u, ctx.R0);
                            ctx.R1 = 8u;
                            // Width is consumed 8 nibbles per block. For example, width 20 runs
                            // blocks while R8 < 20, that is 3 blocks covering 24 columns.
                            ctx.R8 = ctx.R8 + ctx.R1;
                            ctx.R1 = 7u;
                            // R1 counts 7 down to 0 and the loop exits when it turns negative,
                            // giving 8 passes from the top nibble down. For example, 0x12E4E0F0
                            // yields R7 = 0x00F0F000 and is later written as 0x120400F0.
                            while (true)
                            {
                                global::AGBModern.Scheduler.Cycles += 1 + global::LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent)
                                {
                                    global::LibRecomp.Recomp.HandleEvents(ctx);
                                }
                                ctx.R0 = global::LibRecomp.Loads.Word(ctx.R13 + 28u, 1118847664u);
                                ctx.R0 = ctx.R0 & ctx.R4;
                                // Only equality is tested: a masked nibble equal to 0xE adds its
                                // mask to R7.
                                diff = ctx.R0 - ctx.R6;
                                ctx.Z = diff == 0u;
                                if (!ctx.Z)
                                {
                                    global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R7 = ctx.R7 | ctx.R4;
                                }
                                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                // R4 and R6 are uint, so the shifts are logical and both move to
                                // the next lower nibble together.
                                ctx.R4 = ctx.R4 >> 4;
                                ctx.R6 = ctx.R6 >> 4;
                                ctx.R1 = ctx.R1 - 1u;
                                lhs = ctx.R1;
                                rhs = 0u;
                                diff = lhs - rhs;
                                ctx.N = (int)diff < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                // N!=V after comparing R1 with 0 means R1 is signed negative, so
                                // all 8 nibbles are done.
                                if (ctx.N != ctx.V)
                                {
                                    break;
                                }
                                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                            // Clears the collected nibbles in the copy held in R3 and stores the
                            // word back at the same address.
                            ctx.R3 = ctx.R3 & ~ctx.R7;
                            global::AGBModern.Memory.Write32(ctx.R2, ctx.R3);
                            // C set and Z clear means the low mark is unsigned greater than R2, so
                            // the mark at record +60 is lowered to R2.
                            lhs = ctx.R9;
                            rhs = ctx.R2;
                            diff = lhs - rhs;
                            ctx.Z = diff == 0u;
                            ctx.C = lhs >= rhs;
                            if (!ctx.C || ctx.Z)
                            {
                                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R3 = ctx.R12;
                                global::AGBModern.Memory.Write32(ctx.R3 + 60u, ctx.R2);
                            }
                            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // C clear means the high mark is unsigned below R2, so record +64 is
                            // raised to R2. The two marks thus bound every written address.
                            lhs = ctx.R10;
                            rhs = ctx.R2;
                            ctx.C = lhs >= rhs;
                            if (ctx.C)
                            {
                                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R4 = ctx.R12;
                                global::AGBModern.Memory.Write32(ctx.R4 + 64u, ctx.R2);
                            }
                            global::AGBModern.Scheduler.Cycles += 3 + global::LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                            // Restores next column, next block address and width. Signed R8 >=
                            // width ends the row.
                            ctx.R1 = global::LibRecomp.Loads.Word(ctx.R13 + 16u, 2635111696u);
                            ctx.R2 = global::LibRecomp.Loads.Word(ctx.R13 + 24u, 1168655784u);
                            ctx.R5 = global::LibRecomp.Loads.Word(ctx.R13 + 64u, 3687570379u);
                            lhs = ctx.R8;
                            rhs = ctx.R5;
                            diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                            if (ctx.N == ctx.V)
                            {
                                break;
                            }
                            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // Reloads the row number and next row address saved before the block loop.
                    global::AGBModern.Scheduler.Cycles += 2 + global::LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                    ctx.R3 = global::LibRecomp.Loads.Word(ctx.R13 + 12u, 537337863u);
                    ctx.R4 = global::LibRecomp.Loads.Word(ctx.R13 + 20u, 1075331096u);
                    // A row number that is a multiple of 8 means the 8th row of a block row has
                    // just finished. R4 then sits 32 bytes past its block start and is moved
                    // 4·(word +32) bytes further. For example, R3=20 reaches 24 after four rows
                    // with R4 = base+2016.
                    ctx.R0 = 7u;
                    ctx.R0 = ctx.R0 & ctx.R3;
                    lhs = ctx.R0;
                    ctx.Z = lhs == 0u;
                    if (!ctx.Z)
                    {
                        global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        global::AGBModern.Scheduler.Cycles += 3 + global::LibRecomp.CPUTiming.ROMFetch(3, 1, 4, 0, 3);
                        ctx.R1 = ctx.R12;
                        ctx.R0 = global::LibRecomp.Loads.Word(ctx.R1 + 32u, 405018660u);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R4 = ctx.R4 + ctx.R0;
                        // The block row advances. Once it reaches the signed limit at record +8,
                        // the whole walk stops even if rows remain.
                        ctx.R2 = global::LibRecomp.Loads.Word(ctx.R13 + 8u, 2449641986u);
                        ctx.R2 = ctx.R2 + 1u;
                        global::AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R2);
                        ctx.R5 = 8u;
                        ctx.R0 = global::LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R5, 3657816581u);
                        lhs = ctx.R2;
                        rhs = ctx.R0;
                        diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto breakLoop1;
                        }
                    }
                    // Reached both when the row stays inside a block and when a new block row is
                    // still within the limit.
                    global::AGBModern.Scheduler.Cycles += 1 + global::LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    ctx.R0 = global::LibRecomp.Loads.Word(ctx.R13 + 4u, 2416021505u);
                    ctx.R0 = ctx.R0 + 1u;
                // Stores the counter and continues while it is signed-below the row count at
                // SP+68.
                L1:
                    global::AGBModern.Scheduler.Cycles += 1 + global::LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 1, 0);
                    global::AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R0);
                    ctx.R1 = global::LibRecomp.Loads.Word(ctx.R13 + 68u, 3685079973u);
                    lhs = ctx.R0;
                    rhs = ctx.R1;
                    diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    if (ctx.N != ctx.V)
                    {
                        global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                }
            // Epilogue. It drops the 32-byte frame, pops three words into R3-R5 and moves them to
            // R8-R10, then pops R4-R7 and finally the saved link value into R0.
            breakLoop1:
                global::AGBModern.Scheduler.Cycles += 3 + global::LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 32u;
                {
                    uint spBase = ctx.R13;
                    ctx.R3 = global::AGBModern.Memory.Read32(spBase, 1184974497u);
                    ctx.R4 = global::AGBModern.Memory.Read32(spBase + 4u, 1184974497u);
                    ctx.R5 = global::AGBModern.Memory.Read32(spBase + 8u, 1184974497u);
                    global::AGBModern.Scheduler.Cycles -= global::LibRecomp.CPUTiming.SequentialSaving(spBase, 3);
                    ctx.R13 = spBase + 12u;
                }
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                {
                    uint spBase = ctx.R13;
                    ctx.R4 = global::AGBModern.Memory.Read32(spBase, 1191200512u);
                    ctx.R5 = global::AGBModern.Memory.Read32(spBase + 4u, 1191200512u);
                    ctx.R6 = global::AGBModern.Memory.Read32(spBase + 8u, 1191200512u);
                    ctx.R7 = global::AGBModern.Memory.Read32(spBase + 12u, 1191200512u);
                    global::AGBModern.Scheduler.Cycles -= global::LibRecomp.CPUTiming.SequentialSaving(spBase, 4);
                    ctx.R13 = spBase + 16u;
                }
                {
                    uint spBase = ctx.R13;
                    ctx.R0 = global::AGBModern.Memory.Read32(spBase, 0u);
                    ctx.R13 = spBase + 4u;
                }
                // Bit 0 of the return value is passed to JumpCycles as a separate flag. A value
                // matching the entry link returns to the C# caller.
                uint returnAddress = ctx.R0;
                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
                if ((returnAddress & ~1u) != targetReturnAddress)
                {
                    // A mismatched target within the 284 bytes starting at 134249730 raises
                    // JumpError. Any other mismatch is handed to IndirectJump.
                    if ((returnAddress & ~1u) - 134249730u < 284u)
                    {
                        throw global::LibRecomp.Recomp.JumpError("sub_8007D00", 134250012U, returnAddress);
                    }
                    // Indirect jump
                    global::LibRecomp.Recomp.IndirectJump(ctx, returnAddress);
                }
            }

            /// <summary>
            /// Calls WriteGFXToWindow with two fixed values in R0/R1 and its own R0/R1 in R2/R3. It
            /// passes its own R2, R3 and its three caller stack words as five outgoing stack words,
            /// then restores registers and returns.
            /// </summary>
            public static void WriteGFXToBG0Window(global::LibRecomp.RecompContext ctx)
            {
                // The entry link is kept for the check at the exit.
                uint targetReturnAddress = ctx.R14 & ~1u;
                global::AGBModern.Scheduler.Cycles += 5 + global::LibRecomp.CPUTiming.ROMFetch(8, 4, 3, 9, 1);
                if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent)
                {
                    global::LibRecomp.Recomp.HandleEvents(ctx);
                }
                // Pushes R4-R6 and R14, then R8/R9 through R5/R6. With the 20-byte area below, the
                // caller's stack words start at SP+44.
                uint pushBase = ctx.R13;
                uint pushAddress = pushBase - 16u;
                global::AGBModern.Memory.Write32(pushAddress, ctx.R4);
                global::AGBModern.Memory.Write32(pushAddress + 4u, ctx.R5);
                global::AGBModern.Memory.Write32(pushAddress + 8u, ctx.R6);
                global::AGBModern.Memory.Write32(pushAddress + 12u, ctx.R14);
                global::AGBModern.Scheduler.Cycles -= global::LibRecomp.CPUTiming.SequentialSaving(pushAddress, 4);
                ctx.R13 = pushBase - 16u;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                pushBase = ctx.R13;
                pushAddress = pushBase - 8u;
                global::AGBModern.Memory.Write32(pushAddress, ctx.R5);
                global::AGBModern.Memory.Write32(pushAddress + 4u, ctx.R6);
                global::AGBModern.Scheduler.Cycles -= global::LibRecomp.CPUTiming.SequentialSaving(pushAddress, 2);
                ctx.R13 = pushBase - 8u;
                ctx.R13 = ctx.R13 - 20;
                // R0/R1 are parked in R8/R9 because R0-R3 are reloaded for the call.
                ctx.R8 = ctx.R0;
                ctx.R9 = ctx.R1;
                // The three caller stack words are read before the outgoing area is filled, and
                // they are copied into SP+8 to SP+16.
                ctx.R4 = global::LibRecomp.Loads.Word(ctx.R13 + 44u, 2651692557u);
                ctx.R5 = global::LibRecomp.Loads.Word(ctx.R13 + 48u, 1208502280u);
                ctx.R6 = global::LibRecomp.Loads.Word(ctx.R13 + 52u, 1225345289u);
                ctx.R0 = 0x2027370;
                ctx.R1 = 0x202B038;
                // The outgoing stack area holds R2 and R3 at SP+0 and SP+4, followed by the three
                // caller words.
                global::AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R2);
                global::AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R3);
                global::AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R4);
                global::AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R5);
                global::AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R6);
                ctx.R2 = ctx.R8;
                ctx.R3 = ctx.R9;
                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value for the callee has bit 0 set. 134250058 in the resume check
                // equals 0x8007E4A, the same value with bit 0 cleared.
                ctx.R14 = 0x8007E4B;
                global::RecompiledFuncs.Funcs.WriteGFXToWindow(ctx);
                // While the runtime is unwinding and cannot resume here, the method returns at
                // once and skips its own epilogue.
                if (global::LibRecomp.Recomp.IsUnwinding && !global::LibRecomp.Recomp.TryResumeAt(134250058u)) return;
                global::AGBModern.Scheduler.Cycles += 3 + global::LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                // Releases the 20-byte area, then pops R8/R9 through R3/R4, then R4-R6, then the
                // saved link into R0.
                ctx.R13 = ctx.R13 + 20;
                {
                    uint spBase = ctx.R13;
                    ctx.R3 = global::AGBModern.Memory.Read32(spBase, 1184974497u);
                    ctx.R4 = global::AGBModern.Memory.Read32(spBase + 4u, 1184974497u);
                    global::AGBModern.Scheduler.Cycles -= global::LibRecomp.CPUTiming.SequentialSaving(spBase, 2);
                    ctx.R13 = spBase + 8;
                }
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                {
                    uint spBase = ctx.R13;
                    ctx.R4 = global::AGBModern.Memory.Read32(spBase, 1191200512u);
                    ctx.R5 = global::AGBModern.Memory.Read32(spBase + 4u, 1191200512u);
                    ctx.R6 = global::AGBModern.Memory.Read32(spBase + 8u, 1191200512u);
                    global::AGBModern.Scheduler.Cycles -= global::LibRecomp.CPUTiming.SequentialSaving(spBase, 3);
                    ctx.R13 = spBase + 12;
                }
                {
                    uint spBase = ctx.R13;
                    ctx.R0 = global::AGBModern.Memory.Read32(spBase, 1936749424u);
                    ctx.R13 = spBase + 4;
                }
                // Same exit rule as sub_8007D00. A mismatched target in the 0x3E bytes from
                // 0x8007E22 raises JumpError, and other mismatches go to IndirectJump.
                uint returnAddress = ctx.R0;
                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
                if ((returnAddress & ~1U) != targetReturnAddress)
                {
                    if ((returnAddress & ~1U) - 0x8007E22 < 0x3E)
                    {
                        throw global::LibRecomp.Recomp.JumpError("WriteGFXToBG0Window", 134250070U, returnAddress);
                    }
                    // Indirect jump
                    global::LibRecomp.Recomp.IndirectJump(ctx, returnAddress);
                }
            }

            /// <summary>
            /// Uses no stack and changes no general register. It charges one fetch, services due
            /// events and returns through R14.
            /// </summary>
            public static void nullsub_160(global::LibRecomp.RecompContext ctx)
            {
                uint targetReturnAddress = ctx.R14 & ~1u;
                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent)
                {
                    global::LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint returnAddress = ctx.R14;
                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
                if ((returnAddress & ~1U) != targetReturnAddress)
                {
                    // Indirect jump
                    global::LibRecomp.Recomp.IndirectJump(ctx, returnAddress);
                }
            }

        }
    }
}
