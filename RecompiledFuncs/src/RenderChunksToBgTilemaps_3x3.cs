/*
 * Expands two grids of 16-bit chunk indices into two output buffers. Each index selects an 18-byte
 * block of 3x3 halfwords from a shared table whose base is the word at offset 28 of the structure
 * passed in R0. The start position in the grids comes from the words at offsets 64 and 68. The
 * signed remainder modulo 3 of the word at offset 56 decides how many columns of the first and
 * last chunk in each row are emitted, so each output row receives 32 halfwords for remainders 0, 1
 * and 2. Eight chunk rows are processed, each producing three output rows 64 bytes apart. Guest
 * registers, stack and cycles are emulated through ctx, Memory and Scheduler, and HandleEvents
 * runs whenever the cycle count reaches NextEvent.
 */
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void RenderChunksToBgTilemaps_3x3(LibRecomp.RecompContext ctx)
        {
            // The caller's link register with bit 0 cleared. The epilogue compares the popped
            // return target against it to choose between a plain return and an indirect jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 0, 1);
            // Each block charges its cycles first and runs pending events once the counter reaches
            // NextEvent. The same check repeats at the top of every loop iteration, so events are
            // also serviced during the long copies.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            #region Callstack
            // Emulates a push of R4-R7 and LR into the 20 bytes below the guest stack pointer,
            // with R4 at the lowest address. The SequentialSaving amount is then subtracted from
            // the cycle count.
            uint bp0 = ctx.R13 - 20;
            Memory.Write32(bp0, ctx.R4);
            Memory.Write32(bp0 + 4, ctx.R5);
            Memory.Write32(bp0 + 8, ctx.R6);
            Memory.Write32(bp0 + 12, ctx.R7);
            Memory.Write32(bp0 + 16, ctx.R14);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(bp0, 5);
            ctx.R13 = ctx.R13 - 20;
            // R8-R10 are copied into R5-R7 and pushed as a second 12-byte group, because Thumb
            // PUSH only accepts low registers and LR. The epilogue restores them through R3-R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint bp1 = ctx.R13 - 12;
            Memory.Write32(bp1, ctx.R5);
            Memory.Write32(bp1 + 4, ctx.R6);
            Memory.Write32(bp1 + 8, ctx.R7);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(bp1, 3);
            ctx.R13 = ctx.R13 - 12;
            // Layout of the 60-byte local frame: sp+0..8 hold the first output's row pointers and
            // sp+12..20 the second's. sp+24 holds the remainder, sp+28 the address sp+12, sp+32
            // the chunk table base, sp+36 and sp+40 the two output bases, sp+44 the chunk-row
            // counter, sp+48 and sp+52 the next source-row cursors, and sp+56 the running output
            // offset.
            ctx.R13 = ctx.R13 - 60;
            #endregion
            ctx.C = false;
            ctx.V = false;
            // The structure pointer is moved to R4 because R0 and R1 become the __modsi3
            // arguments.
            ctx.R4 = ctx.R0 + 0;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 56, 4027379724u);
            // Signed modulo of the word at offset 56 by 3, with the dividend in R0, the divisor in
            // R1 and the result returned in R0. For example, 7 gives 1 and 9 gives 0.
            ctx.R1 = 0x3;
            ctx.Z = ctx.R1 == 0;
            ctx.N = (int)ctx.R1 < 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume point with bit 0 set. If the callee unwinds,
            // TryResumeAt is asked to continue at that address with bit 0 cleared, and this method
            // returns if resumption is refused.
            ctx.R14 = 134890351;
            Funcs.__modsi3(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134890350u))
            {
                return;
            }
            Scheduler.Cycles += 7 + LibRecomp.CPUTiming.ROMFetch(3, 3, 6, 6, 4);

            // The remainder is kept at sp+24 and re-read before the first chunk and after the last
            // chunk of every row.
            Memory.Write32(ctx.R13 + 24, ctx.R0);
            // Byte offset into both source grids: ((word at 68) * 64 + word at 64) * 2, treating
            // each grid row as 64 halfword entries. For example, 2 and 5 give (128 + 5) * 2 = 266.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 68, 1814129697u);
            ctx.R0 = ctx.R0 << 6;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R4 + 64, 4194368u);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 1;
            // R2 starts in the grid based at offset 32 and R1 in the grid based at offset 36. Both
            // use the same start offset and the same chunk table.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R4 + 32, 1784769121u);
            ctx.R2 = ctx.R1 + ctx.R0;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R4 + 36, 536879104u);
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = 0;
            // The output bases at offsets 40 and 44 and the chunk table base at offset 28 are
            // cached in the frame, because R4 is reused once the structure has been read.
            ctx.R3 = LibRecomp.Loads.Word(ctx.R4 + 40, 1793420005u);
            Memory.Write32(ctx.R13 + 36, ctx.R3);
            ctx.R5 = LibRecomp.Loads.Word(ctx.R4 + 44, 1776576996u);
            Memory.Write32(ctx.R13 + 40, ctx.R5);
            ctx.R4 = LibRecomp.Loads.Word(ctx.R4 + 28, 1181435499u);
            Memory.Write32(ctx.R13 + 32, ctx.R4);
            // sp+28 holds the address of the second pointer array, so the copy loops can reach it
            // through a single loaded register.
            ctx.R3 = ctx.R13;
            ctx.R3 = ctx.R3 + 12;
            Memory.Write32(ctx.R13 + 28, ctx.R3);
            // sp+56 is the byte offset of the next output row, shared by both outputs. It grows by
            // 64 for each row pointer created.
            ctx.R4 = 0;
            Memory.Write32(ctx.R13 + 56, ctx.R4);
            // Each pass handles one chunk row in this order: set up three output row pointers,
            // emit the leading partial chunk, emit ten whole chunks, emit the trailing partial
            // chunk, then move both source cursors down one grid row.
            while (true)
            {
                Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(6, 3, 5, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // R12 and R8 are this row's read cursors in the two grids, each stepped by 2 per
                // index consumed. sp+48 and sp+52 keep cursor + 128, the start of the next grid
                // row, which is reloaded at the bottom of the pass.
                ctx.R12 = ctx.R2 + 0;
                ctx.R8 = ctx.R1 + 0;
                ctx.R5 = ctx.R12 + 0;
                ctx.R5 = ctx.R5 + 128;
                Memory.Write32(ctx.R13 + 48, ctx.R5);
                ctx.R1 = ctx.R1 + 128;
                Memory.Write32(ctx.R13 + 52, ctx.R1);
                // The counter is stored after the increment, so it reads 1 on the first pass, and
                // the bottom test sees 1 through 8.
                ctx.R0 = ctx.R0 + 1;
                Memory.Write32(ctx.R13 + 44, ctx.R0);
                ctx.R3 = ctx.R13 + 12;
                ctx.R2 = ctx.R13 + 0;
                // The first output rows of this pass are each base plus the running offset.
                ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 56, 425793889u);
                ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 40, 2634652937u);
                ctx.R1 = ctx.R4 + ctx.R5;
                ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 36, 620897538u);
                ctx.R0 = ctx.R4 + ctx.R5;
                // R5 counts 2, 1, 0 and the loop exits when it goes negative, giving three
                // iterations. Each iteration stores one row pointer per array, 64 bytes apart, and
                // adds 64 to sp+56, so sp+56 grows by 192 per chunk row.
                ctx.R5 = 0x2;
                while (true)
                {
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 2, 3, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    Memory.Write32(ctx.R2, ctx.R0);
                    ctx.R2 += 4;
                    Memory.Write32(ctx.R3, ctx.R1);
                    ctx.R3 += 4;
                    ctx.R1 = ctx.R1 + 64;
                    ctx.R0 = ctx.R0 + 64;
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 56, 2483983374u);
                    ctx.R4 = ctx.R4 + 64;
                    Memory.Write32(ctx.R13 + 56, ctx.R4);
                    ctx.R5 = ctx.R5 - 1;
                    ctx.N = (int)ctx.R5 < 0;
                    ctx.V = false;
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A remainder of 0 means the row starts on a chunk boundary, so no leading partial
                // chunk is emitted.
                ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 24, 3494039618u);
                ctx.Z = ctx.R5 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(11, 0, 5, 0, 5);
                    ctx.R0 = ctx.R12 + 0;
                    // Chunk address = table base + index * 18, computed as ((i << 3) + i) << 1,
                    // because a chunk holds three rows of three halfwords. For example, index 5
                    // gives an offset of 90.
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 406853696u);
                    ctx.R0 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 32, 587342594u);
                    ctx.R4 = ctx.R1 + ctx.R0;
                    ctx.R3 = 0x2;
                    ctx.R12 = ctx.R12 + ctx.R3;
                    ctx.R5 = ctx.R8 + 0;
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R5, 406853696u);
                    ctx.R0 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 32, 620897538u);
                    ctx.R3 = ctx.R1 + ctx.R0;
                    ctx.R5 = 0x2;
                    ctx.R8 = ctx.R8 + ctx.R5;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 24, 3508130073u);
                    // A remainder of 1 skips chunk column 0 (+2 bytes) and copies columns 1 and 2
                    // from each of the three chunk rows. Adding 6 to the source moves it to the
                    // next chunk row.
                    ctx.Z = ctx.R0 - 1 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R4 = ctx.R4 + 2;
                        ctx.R3 = ctx.R3 + 2;
                        ctx.R7 = LibRecomp.Loads.Word(ctx.R13 + 28, 1748068401u);
                        ctx.R6 = ctx.R13 + 0;
                        // Each pass loads the current row pointer of both outputs, writes the
                        // halfwords, and stores the advanced pointers back to the frame so the
                        // following chunks continue on the same rows.
                        while (true)
                        {
                            Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(4, 1, 5, 7, 4);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R6, 2283833376u);
                            ctx.R2 = LibRecomp.Loads.Word(ctx.R7, 2148040712u);
                            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4, 822227202u);
                            Memory.Write16(ctx.R1, (ushort)ctx.R0);
                            ctx.R1 = ctx.R1 + 2;
                            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4 + 2, 822227202u);
                            Memory.Write16(ctx.R1, (ushort)ctx.R0);
                            ctx.R1 = ctx.R1 + 2;
                            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3, 839004674u);
                            Memory.Write16(ctx.R2, (ushort)ctx.R0);
                            ctx.R2 = ctx.R2 + 2;
                            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3 + 2, 839004674u);
                            Memory.Write16(ctx.R2, (ushort)ctx.R0);
                            ctx.R2 = ctx.R2 + 2;
                            Memory.Write32(ctx.R6, ctx.R1);
                            ctx.R6 = ctx.R6 + 4;
                            Memory.Write32(ctx.R7, ctx.R2);
                            ctx.R7 = ctx.R7 + 4;
                            ctx.R4 = ctx.R4 + 6;
                            ctx.R3 = ctx.R3 + 6;
                            ctx.R5 = ctx.R5 - 1;
                            ctx.N = (int)ctx.R5 < 0;
                            ctx.V = false;
                            if (ctx.N != ctx.V)
                            {
                                break;
                            }
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Any other nonzero remainder (2, or a negative remainder from a negative
                        // dividend) copies only chunk column 2 (+4 bytes) into each of the three
                        // rows.
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R4 = ctx.R4 + 4;
                        ctx.R3 = ctx.R3 + 4;
                        ctx.R6 = LibRecomp.Loads.Word(ctx.R13 + 28, 620897538u);
                        ctx.R2 = ctx.R13 + 0;
                        ctx.R5 = 0x2;
                        while (true)
                        {
                            Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(4, 2, 3, 5, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R2, 2148040712u);
                            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4, 822227202u);
                            Memory.Write16(ctx.R1, (ushort)ctx.R0);
                            ctx.R1 = ctx.R1 + 2;
                            Memory.Write32(ctx.R2, ctx.R1);
                            ctx.R2 = ctx.R2 + 4;
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R6, 2148040712u);
                            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3, 822227202u);
                            Memory.Write16(ctx.R1, (ushort)ctx.R0);
                            ctx.R1 = ctx.R1 + 2;
                            Memory.Write32(ctx.R6, ctx.R1);
                            ctx.R6 = ctx.R6 + 4;
                            ctx.R4 = ctx.R4 + 6;
                            ctx.R3 = ctx.R3 + 6;
                            ctx.R5 = ctx.R5 - 1;
                            ctx.N = (int)ctx.R5 < 0;
                            ctx.V = false;
                            if (ctx.N != ctx.V)
                            {
                                break;
                            }
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Ten whole chunks per row. R2 counts 1 to 10 and is parked in R10 because the
                // inner loop reuses R2 as a destination pointer.
                ctx.R2 = 0x0;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 32, 1180911203u);
                ctx.R9 = ctx.R1 + 0;
                while (true)
                {
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(18, 0, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    ctx.R3 = ctx.R12 + 0;
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R3, 406853696u);
                    // Same index * 18 lookup as the leading chunk, with the table base held in R9
                    // for the whole loop.
                    ctx.R0 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R5 = ctx.R9 + 0;
                    ctx.R4 = ctx.R5 + ctx.R0;
                    ctx.R0 = 0x2;
                    ctx.R12 = ctx.R12 + ctx.R0;
                    ctx.R3 = ctx.R8 + 0;
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R3, 406853696u);
                    ctx.R0 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R3 = ctx.R5 + ctx.R0;
                    ctx.R5 = 0x2;
                    ctx.R8 = ctx.R8 + ctx.R5;
                    ctx.R5 = 0x0;
                    ctx.R2 = ctx.R2 + 1;
                    ctx.R10 = ctx.R2 + 0;
                    ctx.R7 = ctx.R13 + 0;
                    ctx.R6 = ctx.R13 + 12;
                    // R5 goes 1, 2, 3, giving three chunk rows. Each pass copies three halfwords
                    // from each chunk into the two outputs and moves each destination pointer on
                    // by 6 bytes.
                    while (true)
                    {
                        Scheduler.Cycles += 8 + LibRecomp.CPUTiming.ROMFetch(8, 1, 7, 9, 6);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R7, 2283833376u);
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R6, 2148040712u);
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4, 872559618u);
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R4 = ctx.R4 + 2;
                        ctx.R1 = ctx.R1 + 2;
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4, 872559618u);
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R4 = ctx.R4 + 2;
                        ctx.R1 = ctx.R1 + 2;
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4, 872559618u);
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R4 = ctx.R4 + 2;
                        ctx.R1 = ctx.R1 + 2;
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3, 855782146u);
                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                        ctx.R3 = ctx.R3 + 2;
                        ctx.R2 = ctx.R2 + 2;
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3, 855782146u);
                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                        ctx.R3 = ctx.R3 + 2;
                        ctx.R2 = ctx.R2 + 2;
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3, 855782146u);
                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                        ctx.R3 = ctx.R3 + 2;
                        ctx.R2 = ctx.R2 + 2;
                        Memory.Write32(ctx.R7, ctx.R1);
                        ctx.R7 = ctx.R7 + 4;
                        Memory.Write32(ctx.R6, ctx.R2);
                        ctx.R6 = ctx.R6 + 4;
                        ctx.R5 = ctx.R5 + 1;
                        uint column = ctx.R5;
                        uint columnDiff = column - 2;
                        ctx.N = (int)columnDiff < 0;
                        ctx.Z = columnDiff == 0;
                        // V is the signed overflow of column - 2. The exit condition (Z clear and
                        // N equal to V) is the ARM signed greater-than test.
                        ctx.V = (int)((column ^ 2u) & (column ^ columnDiff)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R2 = ctx.R10 + 0;
                    uint row = ctx.R2;
                    uint rowDiff = row - 9;
                    ctx.N = (int)rowDiff < 0;
                    ctx.Z = rowDiff == 0;
                    ctx.V = (int)((row ^ 9u) & (row ^ rowDiff)) < 0;
                    // Same greater-than test against 9, so the loop ends after the tenth chunk,
                    // once R2 reaches 10.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 24, 3492859952u);
                // A remainder of 1 needs no trailing chunk, because 2 + 30 halfwords already fill
                // the row. Remainder 0 gives 0 + 30 + 2 and remainder 2 gives 1 + 30 + 1.
                ctx.Z = ctx.R0 - 1 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(8, 0, 4, 0, 4);
                    // The trailing chunk is read at the cursors without advancing them, since the
                    // next pass reloads the cursors from sp+48 and sp+52.
                    ctx.R3 = ctx.R12 + 0;
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R3, 406853696u);
                    ctx.R0 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 32, 1178617408u);
                    ctx.R4 = ctx.R5 + ctx.R0;
                    ctx.R0 = ctx.R8 + 0;
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 406853696u);
                    ctx.R0 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R3 = ctx.R5 + ctx.R0;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 24, 3507671314u);
                    ctx.Z = ctx.R1 == 0;
                    // A remainder of 0 copies chunk columns 0 and 1. Any other value reaching this
                    // point copies column 0 only.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R7 = LibRecomp.Loads.Word(ctx.R13 + 28, 620897538u);
                        ctx.R6 = ctx.R13 + 0;
                        ctx.R5 = 0x2;
                        while (true)
                        {
                            Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 9, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            // Row pointers are read but not written back, because nothing else is
                            // emitted on these rows in this pass.
                            ctx.R1 = Memory.Read32(ctx.R6, 2283833376u);
                            ctx.R6 = ctx.R6 + 4;
                            ctx.R2 = Memory.Read32(ctx.R7, 2148040712u);
                            ctx.R7 = ctx.R7 + 4;
                            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4, 2288027744u);
                            Memory.Write16(ctx.R1, (ushort)ctx.R0);
                            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4 + 2, 2283309080u);
                            Memory.Write16(ctx.R1 + 2, (ushort)ctx.R0);
                            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3, 2287503448u);
                            Memory.Write16(ctx.R2, (ushort)ctx.R0);
                            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3 + 2, 872821766u);
                            Memory.Write16(ctx.R2 + 2, (ushort)ctx.R0);
                            ctx.R4 = ctx.R4 + 6;
                            ctx.R3 = ctx.R3 + 6;
                            ctx.R5 = ctx.R5 - 1;
                            ctx.N = (int)ctx.R5 < 0;
                            ctx.V = false;
                            if (ctx.N != ctx.V)
                            {
                                break;
                            }
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R6 = LibRecomp.Loads.Word(ctx.R13 + 28, 620897538u);
                        ctx.R2 = ctx.R13 + 0;
                        ctx.R5 = 0x2;
                        while (true)
                        {
                            Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 5, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            ctx.R1 = Memory.Read32(ctx.R2, 2148040712u);
                            ctx.R2 = ctx.R2 + 4;
                            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4, 3456290306u);
                            Memory.Write16(ctx.R1, (ushort)ctx.R0);
                            ctx.R1 = Memory.Read32(ctx.R6, 2148040712u);
                            ctx.R6 = ctx.R6 + 4;
                            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3, 872821766u);
                            Memory.Write16(ctx.R1, (ushort)ctx.R0);
                            ctx.R4 = ctx.R4 + 6;
                            ctx.R3 = ctx.R3 + 6;
                            ctx.R5 = ctx.R5 - 1;
                            ctx.N = (int)ctx.R5 < 0;
                            ctx.V = false;
                            if (ctx.N != ctx.V)
                            {
                                break;
                            }
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                // Reloads the next-row cursors and the chunk-row counter. The loop ends once the
                // counter exceeds 7, giving eight chunk rows, 24 output rows and a span of 1536
                // bytes per output.
                ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 48, 2550896651u);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 52, 671557639u);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 44, 3691043840u);
                uint chunkRow = ctx.R0;
                uint chunkDiff = chunkRow - 7;
                ctx.N = (int)chunkDiff < 0;
                ctx.Z = chunkDiff == 0;
                ctx.C = chunkRow >= 7;
                ctx.V = (int)((chunkRow ^ 7u) & (chunkRow ^ chunkDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releasing the frame and popping mirror the prologue: the 12-byte group returns
            // through R3-R5 into R8-R10, then R4-R7 are restored, then the saved LR is loaded into
            // R0 as the return target.
            ctx.R13 = ctx.R13 + 60;
            #region Callstack
            uint bp2 = ctx.R13 + 0;
            ctx.R3 = Memory.Read32(bp2, 1184974497u);
            ctx.R4 = Memory.Read32(bp2 + 4, 1184974497u);
            ctx.R5 = Memory.Read32(bp2 + 8, 1184974497u);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(bp2, 3);
            ctx.R13 = ctx.R13 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint bp3 = ctx.R13 + 0;
            ctx.R4 = Memory.Read32(bp3, 1191200512u);
            ctx.R5 = Memory.Read32(bp3 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(bp3 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(bp3 + 12, 1191200512u);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(bp3, 4);
            ctx.R13 = ctx.R13 + 16;
            uint bp4 = ctx.R13 + 0;
            ctx.R0 = Memory.Read32(bp4, 0u);
            ctx.R13 = ctx.R13 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1) != 0);
            #endregion
            // A target matching the entry LR is a normal return. Any other target within the 508
            // bytes starting at 134890330 raises JumpError naming this function, and every
            // remaining target is passed to IndirectJump.
            if ((target & 0xFFFFFFFEu) != returnAddress)
            {
                if ((target & 0xFFFFFFFEu) - 134890330u < 508u)
                {
                    throw LibRecomp.Recomp.JumpError("RenderChunksToBgTilemaps_3x3", 134890836u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
