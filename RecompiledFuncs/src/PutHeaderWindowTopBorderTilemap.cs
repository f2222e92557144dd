/*
 * Draws a three-row border strip into two tile maps of 16-bit entries lying 0x800 bytes apart,
 * working only on the guest registers in ctx and the emulated stack. R0 points to signed halfwords
 * giving a start column (+0) and a span (+4). R1 is the row, and R2 is a running tile number where
 * zero means none. R3 points to bytes holding a column count, a special column index, that
 * column's inner width and a column bit mask. The first stack argument is the map base. The method
 * writes a left cap, one column per counted entry, filler up to start plus span, then a right cap.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// On return, R4–R10 and R13 hold their entry values again. R0 holds the popped link
            /// address, and R1–R3, R12 and the N/Z/C/V flags hold whatever the drawing left in
            /// them.
            /// </summary>
            public static void PutHeaderWindowTopBorderTilemap(RecompContext ctx) {
                // Keeps the entry link address with bit 0 cleared. The epilogue compares the
                // popped return address with it to choose between a plain C# return and an
                // indirect jump.
                uint ROM_TO_EXEC = ctx.R14 & ~1u;
                // Every emulated block is charged its fetch cost first. Once the cycle count
                // reaches NextEvent, pending scheduled events are handled before the body
                // continues.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 5, 6, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                {
                    // Stores R4–R7 and the link register at ascending addresses in the 20 bytes
                    // below the stack pointer, then lowers R13 by the same amount, like a
                    // full-descending push.
                    uint spBefore = ctx.R13;
                    uint pushAddress = spBefore - 20u;
                    Memory.Write32(pushAddress, ctx.R4);
                    Memory.Write32(pushAddress + 4u, ctx.R5);
                    Memory.Write32(pushAddress + 8u, ctx.R6);
                    Memory.Write32(pushAddress + 12u, ctx.R7);
                    Memory.Write32(pushAddress + 16u, ctx.R14);
                    // The five-word store was charged as individual accesses, so the saving for
                    // one sequential run of five words is subtracted from the cycle count.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 5);
                    ctx.R13 = spBefore - 20u;
                }
                // R8–R10 are copied into R5–R7 so the same low-register push can store them. The
                // epilogue pops them into R3–R5 and copies them back in the same order.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                {
                    // This 12-byte block puts R8, R9 and R10 at rising addresses. After the
                    // 48-byte reservation below, they sit at sp+48..59, the first push sits at
                    // sp+60..79, and the caller's first stack argument is at sp+80.
                    uint spBefore = ctx.R13;
                    uint pushAddress = spBefore - 12u;
                    Memory.Write32(pushAddress, ctx.R5);
                    Memory.Write32(pushAddress + 4u, ctx.R6);
                    Memory.Write32(pushAddress + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 3);
                    ctx.R13 = spBefore - 12u;
                }
                // Reserves 48 bytes of locals. sp+0 and sp+4 hold the R0 and R3 record pointers,
                // and sp+8 is the special-column flag. sp+12 is the inner-run counter, sp+16 and
                // sp+24 hold row×64, and sp+20 keeps the entry index. sp+28 is base+row×64, sp+32
                // the second-map top-row pointer, sp+36 the current column's byte offset, and
                // sp+44 the first-map third-row pointer during the inner run.
                ctx.R13 = (uint)(ctx.R13 - 48);
                Memory.Write32(ctx.R13 + 0, ctx.R0);
                // The row moves to R4 and the running tile number to R7, because R1 and R2 are
                // reused at once.
                ctx.R4 = ctx.R1;
                ctx.R7 = ctx.R2;
                Memory.Write32(ctx.R13 + 4, ctx.R3);
                ctx.R1 = 0 /* #0 */;
                // Reads the signed start column from offset 0 of the R0 record. It is kept in R10
                // and later copied into R12, which counts map columns as they are written.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 570499585u);
                ctx.R10 = ctx.R0;
                // R2 = start − 1, the column of the left cap. For a start of 5 the cap lands in
                // column 4.
                ctx.R2 = 1;
                ctx.R2 = 0 - ctx.R2;
                ctx.R2 = ctx.R2 + ctx.R10;
                ctx.R3 = 0 /* #0 */;
                // Clears the special-column flag at sp+8. Normal columns read it to choose between
                // the entries used before and after the special column.
                Memory.Write32(ctx.R13 + 8, ctx.R3);

                // skipToEnd sends control straight to the epilogue when the row is out of range,
                // so no map entry is written.
                bool skipToEnd = false;
                uint rowValue = ctx.R4;
                uint rowLimit = 28u;
                // Sets N, Z, C and V the way an ARM compare of the row against 28 would.
                // Continuing on Z or N≠V is the signed "less or equal" test. Row 28 sets Z and
                // draws rows 28–30. Row 29 gives a difference of 1 with N=V=0 and skips.
                uint rowDiff = rowValue - rowLimit;
                ctx.N = (int)rowDiff < 0;
                ctx.Z = rowDiff == 0u;
                ctx.C = rowValue >= rowLimit;
                ctx.V = (int)((rowValue ^ rowLimit) & (rowValue ^ rowDiff)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    // Each outcome is charged the fetch cost of that outcome's instructions, so
                    // timing depends on which branch is taken.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    skipToEnd = true;
                }
                if (!skipToEnd) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The second guard is a signed compare with 0, where N equal to V means row ≥
                    // 0. A row of 0xFFFFFFFF sets N without V, so it counts as −1 and is skipped.
                    // Together the two guards allow rows 0 through 28.
                    uint rowLowValue = ctx.R4;
                    uint rowLowLimit = 0u;
                    uint rowLowDiff = rowLowValue - rowLowLimit;
                    ctx.N = (int)rowLowDiff < 0;
                    ctx.Z = rowLowDiff == 0u;
                    ctx.C = rowLowValue >= rowLowLimit;
                    ctx.V = (int)((rowLowValue ^ rowLowLimit) & (rowLowValue ^ rowLowDiff)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        skipToEnd = true;
                    }
                }
                if (!skipToEnd) {
                    Scheduler.Cycles += 7 + CPUTiming.ROMFetch(17, 11, 12, 2, 5);
                    // A tilemap row here is 32 entries of 2 bytes, so row<<6 is the row's byte
                    // offset and (start−1)<<1 the column's. For row 3 and start 5, R1 = base + 192
                    // + 8.
                    ctx.R1 = ctx.R2 << 1;
                    ctx.R4 = ctx.R4 << 6;
                    // sp+80 is the caller's first stack argument, the map base. It is reached past
                    // the 48 bytes of locals and 32 bytes of saved registers.
                    ctx.R6 = Loads.Word(ctx.R13 + 80u, 424221001u);
                    ctx.R5 = ctx.R4 + ctx.R6;
                    ctx.R1 = ctx.R1 + ctx.R5;
                    ctx.R0 = 0xf278;
                    ctx.R3 = ctx.R0;
                    // Left cap: 0xF278 goes to first-map rows 0 and 1 and 0xF27A to the second map
                    // at offsets 0x800 and 0x840. Row 2 (+128) gets 0xF2D8, and second-map row 2
                    // (+0x880) gets 0xF2DB.
                    Memory.Write16(ctx.R1, (ushort)ctx.R3);
                    ctx.R2 = 128 /* #128 */;
                    ctx.R2 = ctx.R2 << 4;
                    ctx.R0 = ctx.R1 + ctx.R2;
                    ctx.R6 = 0xf27a;
                    ctx.R2 = ctx.R6;
                    Memory.Write16(ctx.R0, (ushort)ctx.R2);
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 + 64;
                    Memory.Write16(ctx.R0, (ushort)ctx.R3);
                    ctx.R0 = 132 /* #132 */;
                    ctx.R0 = ctx.R0 << 4;
                    ctx.R0 = ctx.R1 + ctx.R0;
                    Memory.Write16(ctx.R0, (ushort)ctx.R2);
                    ctx.R2 = ctx.R1;
                    ctx.R2 = ctx.R2 + 128;
                    ctx.R3 = 0xf2d8;
                    ctx.R0 = ctx.R3;
                    Memory.Write16(ctx.R2, (ushort)ctx.R0);
                    ctx.R6 = 136 /* #136 */;
                    ctx.R6 = ctx.R6 << 4;
                    ctx.R1 = ctx.R1 + ctx.R6;
                    ctx.R2 = 0xf2db;
                    ctx.R0 = ctx.R2;
                    Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    // R12 tracks the next map column to be written, starting at the start column.
                    // R3 is the entry index into the byte record.
                    ctx.R12 = ctx.R10;
                    ctx.R3 = 0 /* #0 */;
                    // row×64 is saved at sp+24 because R4 is about to hold the entry count.
                    Memory.Write32(ctx.R13 + 24, ctx.R4);
                    ctx.R4 = Loads.Word(ctx.R13 + 4u, 1117995683u);
                    // Byte 0 of the R3 record is the entry count. The signed test 0 < count (N≠V)
                    // enters the column loop. The byte is zero-extended, so only a count of 0
                    // skips straight to the filler check.
                    ctx.R4 = Memory.Read8(ctx.R4, 3674266368u);
                    uint columnStart = ctx.R3;
                    uint columnEnd = ctx.R4;
                    uint columnDiff = columnStart - columnEnd;
                    ctx.N = (int)columnDiff < 0;
                    ctx.V = (int)((columnStart ^ columnEnd) & (columnStart ^ columnDiff)) < 0;
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(17, 1, 6, 3, 6);
                        // Builds one pointer per row at column R12: R4 for first-map row 0, R8 row
                        // 1, R9 row 2, sp+32 for second-map row 0 and R10 for second-map row 1.
                        // Second-map row 2 is reached as R4+0x880. Every one of them moves forward
                        // 2 bytes per map column.
                        ctx.R2 = ctx.R5;
                        ctx.R5 = ctx.R12;
                        ctx.R1 = ctx.R5 << 1;
                        ctx.R0 = Loads.Word(ctx.R13 + 80u, 2651233798u);
                        ctx.R0 = ctx.R0 + 128;
                        ctx.R6 = Loads.Word(ctx.R13 + 24u, 406853696u);
                        ctx.R0 = ctx.R6 + ctx.R0;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R9 = ctx.R0;
                        ctx.R0 = Loads.Word(ctx.R13 + 80u, 405805104u);
                        ctx.R0 = ctx.R0 + 64;
                        ctx.R0 = ctx.R6 + ctx.R0;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R8 = ctx.R0;
                        ctx.R4 = Loads.Word(ctx.R13 + 80u, 19726637u);
                        ctx.R5 = 128 /* #128 */;
                        ctx.R5 = ctx.R5 << 4;
                        ctx.R0 = ctx.R4 + ctx.R5;
                        ctx.R0 = ctx.R6 + ctx.R0;
                        ctx.R0 = ctx.R1 + ctx.R0;
                        Memory.Write32(ctx.R13 + 32, ctx.R0);
                        ctx.R6 = 132 /* #132 */;
                        ctx.R6 = ctx.R6 << 4;
                        ctx.R0 = ctx.R4 + ctx.R6;
                        ctx.R4 = Loads.Word(ctx.R13 + 24u, 406853696u);
                        ctx.R0 = ctx.R4 + ctx.R0;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R10 = ctx.R0;
                        ctx.R4 = ctx.R1 + ctx.R2;
                        ctx.R5 = Loads.Word(ctx.R13 + 24u, 2449969671u);
                        // sp+16 (row×64), sp+28 (base+row×64) and sp+36 (column×2) let the
                        // special-column inner run rebuild its own pointers for the current
                        // column.
                        Memory.Write32(ctx.R13 + 16, ctx.R5);
                        Memory.Write32(ctx.R13 + 28, ctx.R2);
                        Memory.Write32(ctx.R13 + 36, ctx.R1);
                        // Runs once per byte-record entry, with R3 as the entry index. The index
                        // is also kept at sp+20 because the special-column path uses R3 as a
                        // pointer.
                        while (true) {
                            // Events are handled at each loop head, so a long strip does not hold
                            // back the scheduler.
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                Recomp.HandleEvents(ctx);
                            // Byte 1 of the record picks which entry is the special column. The
                            // body only runs with R3 below the count, so an index ≥ count never
                            // matches and every entry is then drawn as a normal column.
                            ctx.R6 = Loads.Word(ctx.R13 + 4u, 1119044275u);
                            ctx.R6 = Memory.Read8(ctx.R6 + 1u, 3506491648u);
                            uint leftDiff = ctx.R3 - ctx.R6;
                            ctx.Z = leftDiff == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                // The flag at sp+8 is zero before the special column has been
                                // drawn and 1 afterwards. Entries on either side of it therefore
                                // get different tile entries.
                                ctx.R0 = Loads.Word(ctx.R13 + 8u, 3511734608u);
                                uint drawnValue = ctx.R0;
                                uint drawnZero = 0u;
                                uint drawnDiff = drawnValue - drawnZero;
                                ctx.Z = drawnDiff == 0u;
                                ctx.C = drawnValue >= drawnZero;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 1, 2, 1);
                                    // Bit R3 of byte 3 selects between two tile pairs by shifting
                                    // right by the entry index and masking with 1. With byte 3 =
                                    // 0b0101 and entry 2, (5>>2)&1 = 1. The byte is zero-extended,
                                    // so the arithmetic shift acts as a logical one here.
                                    ctx.R5 = Loads.Word(ctx.R13 + 4u, 1092108568u);
                                    ctx.R0 = Memory.Read8(ctx.R5 + 3u, 553722113u);
                                    ctx.R0 = Shifter.ASR(ctx.R0, ctx.R3 & 255u);
                                    ctx.R1 = 1 /* #1 */;
                                    ctx.R0 = ctx.R0 & ctx.R1;
                                    uint shadowBit = ctx.R0;
                                    ctx.Z = shadowBit == 0u;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                                        ctx.R2 = Loads.Word(ctx.R13 + 4u, 939603969u);
                                        ctx.R0 = Memory.Read8(ctx.R2, 560669035u);
                                        ctx.R0 = ctx.R0 - 1 /* #1 */;
                                        // The row-0 tile is 107, or 103 on the record's last entry
                                        // (count−1). Adding 632 (158<<2) and ORing 0xFFFFF000
                                        // gives 0xF2E3 or 0xF2DF after the 16-bit store.
                                        ctx.R1 = 107 /* #107 */;
                                        uint lastColumnDiff = ctx.R3 - ctx.R0;
                                        ctx.Z = lastColumnDiff == 0u;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R1 = 103 /* #103 */;
                                        }
                                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 6, 3, 2, 1);
                                        ctx.R5 = 158 /* #158 */;
                                        ctx.R5 = ctx.R5 << 2;
                                        ctx.R0 = ctx.R1 + ctx.R5;
                                        ctx.R6 = 0xfffff000;
                                        ctx.R1 = ctx.R6;
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        Memory.Write16(ctx.R4, (ushort)ctx.R0);
                                        // For a clear bit after the special column, first-map row
                                        // 1 gets 0xF6EF and row 2 gets 0xF2D9.
                                        ctx.R1 = 0xf6ef;
                                        ctx.R0 = ctx.R1;
                                        ctx.R2 = ctx.R8;
                                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                                        ctx.R6 = 0xf2d9;
                                        ctx.R5 = ctx.R9;
                                        Memory.Write16(ctx.R5, (ushort)ctx.R6);
                                    } else {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                        // R5 still holds the byte-record pointer loaded for the
                                        // bit test, so byte 0 (the count) is read again through
                                        // it.
                                        ctx.R0 = Memory.Read8(ctx.R5, 555688223u);
                                        ctx.R0 = ctx.R0 - 1 /* #1 */;
                                        // For a set bit the row-0 tile is 31, or 27 on the last
                                        // entry. 31+632 = 663 stores as 0xF297, and 27+632 = 659
                                        // as 0xF293. Row 1 gets 0xF6B6.
                                        ctx.R1 = 31 /* #31 */;
                                        uint lastColumnDiff = ctx.R3 - ctx.R0;
                                        ctx.Z = lastColumnDiff == 0u;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R1 = 27 /* #27 */;
                                        }
                                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 6, 4, 2, 1);
                                        ctx.R6 = 158 /* #158 */;
                                        ctx.R6 = ctx.R6 << 2;
                                        ctx.R0 = ctx.R1 + ctx.R6;
                                        ctx.R2 = 0xfffff000;
                                        ctx.R1 = ctx.R2;
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        Memory.Write16(ctx.R4, (ushort)ctx.R0);
                                        ctx.R5 = 0xf6b6;
                                        ctx.R0 = ctx.R5;
                                        ctx.R6 = ctx.R8;
                                        Memory.Write16(ctx.R6, (ushort)ctx.R0);
                                        ctx.R1 = 0xf2d9;
                                        ctx.R0 = ctx.R9;
                                        Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    // Shared tail for columns after the special column: second-map
                                    // rows 0 and 1 get 0xF27A and 0xF6DB. R0 and R2 are set so the
                                    // store after the branch writes 0xF2DB at second-map row 2.
                                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 4, 3, 2, 3);
                                    ctx.R1 = 0xf27a;
                                    ctx.R0 = ctx.R1;
                                    ctx.R2 = Loads.Word(ctx.R13 + 32u, 1292913936u);
                                    Memory.Write16(ctx.R2, (ushort)ctx.R0);
                                    ctx.R5 = 0xf6db;
                                    ctx.R0 = ctx.R5;
                                    ctx.R6 = ctx.R10;
                                    Memory.Write16(ctx.R6, (ushort)ctx.R0);
                                    ctx.R1 = 136 /* #136 */;
                                    ctx.R1 = ctx.R1 << 4;
                                    ctx.R0 = ctx.R4 + ctx.R1;
                                    ctx.R2 = 0xf2db;
                                } else {
                                    // Before the special column the same bit test is used, but the
                                    // end tile is chosen on the first entry (R3 == 0) instead of
                                    // the last. The OR mask 0xFFFFF400 adds bit 0x400, so 107
                                    // becomes 0xF6E3 and 103 becomes 0xF6DF.
                                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 1, 2, 1);
                                    ctx.R1 = Loads.Word(ctx.R13 + 4u, 1092108568u);
                                    ctx.R0 = Memory.Read8(ctx.R1 + 3u, 553722113u);
                                    ctx.R0 = Shifter.ASR(ctx.R0, ctx.R3 & 255u);
                                    ctx.R1 = 1 /* #1 */;
                                    ctx.R0 = ctx.R0 & ctx.R1;
                                    uint shadowBit = ctx.R0;
                                    ctx.Z = shadowBit == 0u;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R1 = 107 /* #107 */;
                                        uint firstColumn = ctx.R3;
                                        ctx.Z = firstColumn == 0u;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R1 = 103 /* #103 */;
                                        }
                                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 6, 3, 2, 1);
                                        ctx.R6 = 158 /* #158 */;
                                        ctx.R6 = ctx.R6 << 2;
                                        ctx.R0 = ctx.R1 + ctx.R6;
                                        ctx.R2 = 0xfffff400;
                                        ctx.R1 = ctx.R2;
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        Memory.Write16(ctx.R4, (ushort)ctx.R0);
                                        // First-map row 1 gets 0xF2EF here, against 0xF6EF after
                                        // the special column. Row 2 is 0xF2D9 in both cases.
                                        ctx.R5 = 0xf2ef;
                                        ctx.R0 = ctx.R5;
                                        ctx.R6 = ctx.R8;
                                        Memory.Write16(ctx.R6, (ushort)ctx.R0);
                                        ctx.R1 = 0xf2d9;
                                        ctx.R0 = ctx.R9;
                                        Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                    } else {
                                        // A set bit before the special column gives 0xF697, or
                                        // 0xF693 on the first entry, with 0xF2B6 on row 1.
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R1 = 31 /* #31 */;
                                        uint firstColumn = ctx.R3;
                                        ctx.Z = firstColumn == 0u;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R1 = 27 /* #27 */;
                                        }
                                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 6, 4, 2, 1);
                                        ctx.R2 = 158 /* #158 */;
                                        ctx.R2 = ctx.R2 << 2;
                                        ctx.R0 = ctx.R1 + ctx.R2;
                                        ctx.R5 = 0xfffff400;
                                        ctx.R1 = ctx.R5;
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        Memory.Write16(ctx.R4, (ushort)ctx.R0);
                                        ctx.R6 = 0xf2b6;
                                        ctx.R0 = ctx.R6;
                                        ctx.R1 = ctx.R8;
                                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                                        ctx.R5 = 0xf2d9;
                                        ctx.R2 = ctx.R9;
                                        Memory.Write16(ctx.R2, (ushort)ctx.R5);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    // Second-map rows 0 and 1 get 0xF27A and 0xF2DB. R2 = 0xF27A +
                                    // 97 = 0xF2DB for second-map row 2, the same value the other
                                    // path writes.
                                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 3, 2, 2);
                                    ctx.R2 = 0xf27a;
                                    ctx.R0 = ctx.R2;
                                    ctx.R5 = Loads.Word(ctx.R13 + 32u, 1208436743u);
                                    Memory.Write16(ctx.R5, (ushort)ctx.R0);
                                    ctx.R0 = 0xf2db;
                                    ctx.R6 = ctx.R10;
                                    Memory.Write16(ctx.R6, (ushort)ctx.R0);
                                    ctx.R1 = 136 /* #136 */;
                                    ctx.R1 = ctx.R1 << 4;
                                    ctx.R0 = ctx.R4 + ctx.R1;
                                    ctx.R2 = ctx.R2 + 97;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                // Common end of a normal column: the pending second-map row-2
                                // store is done, then all six row pointers and sp+36 move forward
                                // one entry. R12 and the entry index each go up by one.
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 4, 6, 0, 2);
                                Memory.Write16(ctx.R0, (ushort)ctx.R2);
                                ctx.R5 = 2 /* #2 */;
                                ctx.R9 = ctx.R9 + ctx.R5;
                                ctx.R8 = ctx.R8 + ctx.R5;
                                ctx.R6 = Loads.Word(ctx.R13 + 32u, 2517145096u);
                                ctx.R6 = ctx.R6 + 2;
                                Memory.Write32(ctx.R13 + 32, ctx.R6);
                                ctx.R10 = ctx.R10 + ctx.R5;
                                ctx.R4 = ctx.R4 + 2;
                                ctx.R0 = Loads.Word(ctx.R13 + 36u, 2416545801u);
                                ctx.R0 = ctx.R0 + 2;
                                Memory.Write32(ctx.R13 + 36, ctx.R0);
                                ctx.R1 = 1 /* #1 */;
                                ctx.R12 = ctx.R12 + ctx.R1;
                                ctx.R3 = ctx.R3 + 1;
                                // The index is written to sp+20 because the loop's bottom reloads
                                // R3 from there.
                                Memory.Write32(ctx.R13 + 20, ctx.R3);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // Special column: the flag at sp+8 is set first. Its left piece
                                // then goes in: 0xF2E0, 0xF2DA and 0xF6E7 down first-map rows 0–2,
                                // and 0xF2E2, 0xF2DB and 0xF2DB down the second map. After that
                                // the column advances once.
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 9 + CPUTiming.ROMFetch(17, 13, 11, 7, 4);
                                ctx.R2 = 1 /* #1 */;
                                Memory.Write32(ctx.R13 + 8, ctx.R2);
                                ctx.R5 = 0xf2e0;
                                ctx.R0 = ctx.R5;
                                Memory.Write16(ctx.R4, (ushort)ctx.R0);
                                ctx.R6 = 0xf2e2;
                                ctx.R0 = ctx.R6;
                                ctx.R1 = Loads.Word(ctx.R13 + 32u, 1242909205u);
                                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                                ctx.R2 = 0xf2da;
                                ctx.R0 = ctx.R2;
                                ctx.R5 = ctx.R8;
                                Memory.Write16(ctx.R5, (ushort)ctx.R0);
                                ctx.R0 = 0xf2db;
                                ctx.R6 = ctx.R10;
                                Memory.Write16(ctx.R6, (ushort)ctx.R0);
                                ctx.R1 = 0xf6e7;
                                ctx.R0 = ctx.R1;
                                ctx.R2 = ctx.R9;
                                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                                ctx.R5 = 136 /* #136 */;
                                ctx.R5 = ctx.R5 << 4;
                                ctx.R0 = ctx.R4 + ctx.R5;
                                ctx.R6 = 0xf2db;
                                Memory.Write16(ctx.R0, (ushort)ctx.R6);
                                ctx.R0 = 2 /* #2 */;
                                ctx.R9 = ctx.R9 + ctx.R0;
                                ctx.R8 = ctx.R8 + ctx.R0;
                                ctx.R1 = Loads.Word(ctx.R13 + 32u, 2433257736u);
                                ctx.R1 = ctx.R1 + 2;
                                Memory.Write32(ctx.R13 + 32, ctx.R1);
                                ctx.R10 = ctx.R10 + ctx.R0;
                                ctx.R4 = ctx.R4 + 2;
                                ctx.R2 = Loads.Word(ctx.R13 + 36u, 2450100745u);
                                ctx.R2 = ctx.R2 + 2;
                                Memory.Write32(ctx.R13 + 36, ctx.R2);
                                ctx.R5 = 1 /* #1 */;
                                ctx.R12 = ctx.R12 + ctx.R5;
                                // R7 and R2 carry the tile numbers for first-map rows 1 and 2 in
                                // the inner run. If R7 is 0, R2 is 0 as well. Otherwise R7 is
                                // bumped first and R2 = R7 + the signed halfword at +4 of the R0
                                // record. For R7 = 0x40 and a halfword of 20, R7 becomes 0x41 and
                                // R2 0x55. An R7 that wraps to 0 also leaves R2 at 0.
                                bool secondTileLoaded = false;
                                uint firstTile = ctx.R7;
                                ctx.Z = firstTile == 0u;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R7 = ctx.R7 + 1;
                                    uint nextTile = ctx.R7;
                                    ctx.Z = nextTile == 0u;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                                        ctx.R6 = Loads.Word(ctx.R13, 1584422512u);
                                        ctx.R1 = 4 /* #4 */;
                                        ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 3758809098u);
                                        ctx.R2 = ctx.R7 + ctx.R0;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        secondTileLoaded = true;
                                    }
                                }
                                if (!secondTileLoaded) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R2 = 0 /* #0 */;
                                }
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 2, 0);
                                // sp+12 is the inner-run counter. R3 is advanced and saved now
                                // because it becomes a row pointer below.
                                ctx.R5 = 0 /* #0 */;
                                Memory.Write32(ctx.R13 + 12, ctx.R5);
                                ctx.R3 = ctx.R3 + 1;
                                Memory.Write32(ctx.R13 + 20, ctx.R3);
                                // Byte 2 of the record is the inner width. The signed test 0 <
                                // width enters the run, so a width of 0 draws only the left and
                                // right pieces.
                                ctx.R6 = Loads.Word(ctx.R13 + 4u, 1119175349u);
                                ctx.R6 = Memory.Read8(ctx.R6 + 2u, 3662207560u);
                                uint innerStart = ctx.R5;
                                uint innerEnd = ctx.R6;
                                uint innerDiff = innerStart - innerEnd;
                                ctx.N = (int)innerDiff < 0;
                                ctx.V = (int)((innerStart ^ innerEnd) & (innerStart ^ innerDiff)) < 0;
                                if (ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 1, 5, 1, 4);
                                    // Rebuilds pointers for the current column from sp+36: sp+44
                                    // for first-map row 2, R5 for row 1 and R3 for row 0.
                                    // Second-map rows are reached as R3 plus 0x800, 0x840 and
                                    // 0x880.
                                    ctx.R0 = Loads.Word(ctx.R13 + 80u, 2567215364u);
                                    ctx.R0 = ctx.R0 + 128;
                                    ctx.R1 = Loads.Word(ctx.R13 + 16u, 2601097993u);
                                    ctx.R0 = ctx.R1 + ctx.R0;
                                    ctx.R3 = Loads.Word(ctx.R13 + 36u, 2416676875u);
                                    ctx.R0 = ctx.R3 + ctx.R0;
                                    Memory.Write32(ctx.R13 + 44, ctx.R0);
                                    ctx.R0 = Loads.Word(ctx.R13 + 80u, 403183624u);
                                    ctx.R0 = ctx.R0 + 64;
                                    ctx.R0 = ctx.R1 + ctx.R0;
                                    ctx.R5 = ctx.R3 + ctx.R0;
                                    ctx.R6 = Loads.Word(ctx.R13 + 28u, 1231636841u);
                                    ctx.R3 = ctx.R3 + ctx.R6;
                                    while (true) {
                                        // Each inner column writes 0xF2E1 at first-map row 0 and
                                        // 0xF2E2 at second-map row 0, with events handled at each
                                        // pass.
                                        Scheduler.Cycles += 9 + CPUTiming.ROMFetch(20, 12, 15, 4, 8);
                                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                                            Recomp.HandleEvents(ctx);
                                        ctx.R1 = 0xf2e1;
                                        ctx.R0 = ctx.R1;
                                        Memory.Write16(ctx.R3, (ushort)ctx.R0);
                                        ctx.R6 = 128 /* #128 */;
                                        ctx.R6 = ctx.R6 << 4;
                                        ctx.R6 = ctx.R3 + ctx.R6;
                                        Memory.Write32(ctx.R13 + 40, ctx.R6);
                                        ctx.R1 = ctx.R1 + 1;
                                        ctx.R0 = ctx.R1;
                                        Memory.Write16(ctx.R6, (ushort)ctx.R0);
                                        ctx.R0 = ctx.R7;
                                        ctx.R6 = 0xfffff000;
                                        // First-map rows 1 and 2 get 0xF000 | (tile & 0x0FFF)
                                        // after the 16-bit store. For R7 = 0x41 the entry is
                                        // 0xF041, and a zero tile number gives 0xF000. Second-map
                                        // rows 1 and 2 get 0xF2DB.
                                        ctx.R0 = ctx.R0 | ctx.R6;
                                        Memory.Write16(ctx.R5, (ushort)ctx.R0);
                                        ctx.R1 = 132 /* #132 */;
                                        ctx.R1 = ctx.R1 << 4;
                                        ctx.R0 = ctx.R3 + ctx.R1;
                                        ctx.R6 = 0xf2db;
                                        Memory.Write16(ctx.R0, (ushort)ctx.R6);
                                        ctx.R0 = ctx.R2;
                                        ctx.R1 = 0xfffff000;
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        ctx.R6 = Loads.Word(ctx.R13 + 44u, 562569608u);
                                        Memory.Write16(ctx.R6, (ushort)ctx.R0);
                                        ctx.R1 = 136 /* #136 */;
                                        ctx.R1 = ctx.R1 << 4;
                                        ctx.R0 = ctx.R3 + ctx.R1;
                                        ctx.R6 = 0xf2db;
                                        Memory.Write16(ctx.R0, (ushort)ctx.R6);
                                        // Every per-column pointer moves forward one entry,
                                        // including those this loop does not write (R4, R8, R9,
                                        // R10 and sp+32). They must land on the column after the
                                        // run, where the right piece is written.
                                        ctx.R0 = Loads.Word(ctx.R13 + 44u, 2416676875u);
                                        ctx.R0 = ctx.R0 + 2;
                                        Memory.Write32(ctx.R13 + 44, ctx.R0);
                                        ctx.R5 = ctx.R5 + 2;
                                        ctx.R3 = ctx.R3 + 2;
                                        ctx.R1 = 2 /* #2 */;
                                        ctx.R9 = ctx.R9 + ctx.R1;
                                        ctx.R8 = ctx.R8 + ctx.R1;
                                        ctx.R6 = Loads.Word(ctx.R13 + 32u, 2517145096u);
                                        ctx.R6 = ctx.R6 + 2;
                                        Memory.Write32(ctx.R13 + 32, ctx.R6);
                                        ctx.R10 = ctx.R10 + ctx.R1;
                                        ctx.R4 = ctx.R4 + 2;
                                        ctx.R0 = Loads.Word(ctx.R13 + 36u, 2416545801u);
                                        ctx.R0 = ctx.R0 + 2;
                                        Memory.Write32(ctx.R13 + 36, ctx.R0);
                                        ctx.R1 = 1 /* #1 */;
                                        ctx.R12 = ctx.R12 + ctx.R1;
                                        // Nonzero tile numbers go up by one per inner column,
                                        // while zero stays zero, so "no tile" holds for the whole
                                        // run.
                                        uint innerFirstTile = ctx.R7;
                                        ctx.Z = innerFirstTile == 0u;
                                        if (ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R7 = ctx.R7 + 1;
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        uint innerSecondTile = ctx.R2;
                                        ctx.Z = innerSecondTile == 0u;
                                        if (ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R2 = ctx.R2 + 1;
                                        }
                                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                                        // The counter is compared, signed, against byte 2, which
                                        // is re-read each pass. The loop stops once counter ≥
                                        // width, so a width of 3 draws three inner columns.
                                        ctx.R6 = Loads.Word(ctx.R13 + 12u, 2516817411u);
                                        ctx.R6 = ctx.R6 + 1;
                                        Memory.Write32(ctx.R13 + 12, ctx.R6);
                                        ctx.R0 = Loads.Word(ctx.R13 + 4u, 1116095110u);
                                        ctx.R0 = Memory.Read8(ctx.R0 + 2u, 3687046083u);
                                        uint innerIndex = ctx.R6;
                                        uint innerLimit = ctx.R0;
                                        uint innerLoopDiff = innerIndex - innerLimit;
                                        ctx.N = (int)innerLoopDiff < 0;
                                        ctx.V = (int)((innerIndex ^ innerLimit) & (innerIndex ^ innerLoopDiff)) < 0;
                                        if (ctx.N == ctx.V)
                                            break;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                                // Right piece of the special column: 0xF6E0, 0xF6DA and 0xF2E7
                                // (0xF2E2 + 5) down the first map, and 0xF2E2, 0xF2DB and 0xF2DB
                                // down the second. A special entry thus takes width + 2 map
                                // columns while the entry index moves by one.
                                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(13, 11, 11, 4, 4);
                                ctx.R1 = 0xf6e0;
                                ctx.R0 = ctx.R1;
                                Memory.Write16(ctx.R4, (ushort)ctx.R0);
                                ctx.R2 = 0xf2e2;
                                ctx.R0 = ctx.R2;
                                ctx.R3 = Loads.Word(ctx.R13 + 32u, 1296911693u);
                                Memory.Write16(ctx.R3, (ushort)ctx.R0);
                                ctx.R5 = 0xf6da;
                                ctx.R0 = ctx.R5;
                                ctx.R6 = ctx.R8;
                                Memory.Write16(ctx.R6, (ushort)ctx.R0);
                                ctx.R1 = 0xf2db;
                                ctx.R0 = ctx.R10;
                                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                ctx.R2 = ctx.R2 + 5;
                                ctx.R0 = ctx.R2;
                                ctx.R3 = ctx.R9;
                                Memory.Write16(ctx.R3, (ushort)ctx.R0);
                                ctx.R5 = 136 /* #136 */;
                                ctx.R5 = ctx.R5 << 4;
                                ctx.R0 = ctx.R4 + ctx.R5;
                                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                ctx.R6 = 2 /* #2 */;
                                ctx.R9 = ctx.R9 + ctx.R6;
                                ctx.R8 = ctx.R8 + ctx.R6;
                                ctx.R0 = Loads.Word(ctx.R13 + 32u, 2416480264u);
                                ctx.R0 = ctx.R0 + 2;
                                Memory.Write32(ctx.R13 + 32, ctx.R0);
                                ctx.R10 = ctx.R10 + ctx.R6;
                                ctx.R4 = ctx.R4 + 2;
                                ctx.R1 = Loads.Word(ctx.R13 + 36u, 2433323273u);
                                ctx.R1 = ctx.R1 + 2;
                                Memory.Write32(ctx.R13 + 36, ctx.R1);
                                ctx.R2 = 1 /* #1 */;
                                ctx.R12 = ctx.R12 + ctx.R2;
                            }
                            // Both column kinds bump a nonzero R7 here. With the bumps in the
                            // special path, R7 ends up advanced once per map column written: 1 for
                            // a normal entry, width + 2 for the special one.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint tileAfterColumn = ctx.R7;
                            ctx.Z = tileAfterColumn == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R7 = ctx.R7 + 1;
                            }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                            // Reloads the entry index saved at sp+20, since R3 may hold a pointer.
                            // The loop ends once index ≥ count, compared signed.
                            ctx.R3 = Loads.Word(ctx.R13 + 20u, 2016245805u);
                            ctx.R5 = Loads.Word(ctx.R13 + 4u, 1118519979u);
                            ctx.R5 = Memory.Read8(ctx.R5, 3657488896u);
                            uint columnIndex = ctx.R3;
                            uint columnLimit = ctx.R5;
                            uint columnLoopDiff = columnIndex - columnLimit;
                            ctx.N = (int)columnLoopDiff < 0;
                            ctx.V = (int)((columnIndex ^ columnLimit) & (columnIndex ^ columnLoopDiff)) < 0;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // The end column is the signed halfword at +0 plus the one at +4 of the R0
                    // record. If R12 is still below it (signed), filler columns are written up to
                    // it. Otherwise no filler is written and the right cap goes at R12 itself.
                    // Example: start 5, span 20, 12 map columns drawn gives R12 = 17, filler 17–24
                    // and the cap at 25.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 3, 0, 3);
                    ctx.R6 = Loads.Word(ctx.R13, 1580293681u);
                    ctx.R0 = 0 /* #0 */;
                    ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 1588616880u);
                    ctx.R2 = 4 /* #4 */;
                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 1166296452u);
                    ctx.R0 = ctx.R1 + ctx.R0;
                    uint fillStart = ctx.R12;
                    uint fillEnd = ctx.R0;
                    uint fillDiff = fillStart - fillEnd;
                    ctx.N = (int)fillDiff < 0;
                    ctx.V = (int)((fillStart ^ fillEnd) & (fillStart ^ fillDiff)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Filler setup: R2, R3 and R5 point at first-map rows 0, 1 and 2 at column
                        // R12. R10 and R9 hold the offsets 0x800 and 0x840 to the second map. R12
                        // becomes the remaining count, end − R12, which is at least 1 here.
                        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(18, 1, 5, 0, 5);
                        ctx.R3 = 0xf278;
                        ctx.R4 = ctx.R3;
                        ctx.R8 = ctx.R0;
                        ctx.R5 = ctx.R12;
                        ctx.R1 = ctx.R5 << 1;
                        ctx.R0 = Loads.Word(ctx.R13 + 80u, 2651233798u);
                        ctx.R0 = ctx.R0 + 128;
                        ctx.R6 = Loads.Word(ctx.R13 + 24u, 403511309u);
                        ctx.R0 = ctx.R6 + ctx.R0;
                        ctx.R5 = ctx.R1 + ctx.R0;
                        ctx.R0 = Loads.Word(ctx.R13 + 80u, 405805104u);
                        ctx.R0 = ctx.R0 + 64;
                        ctx.R0 = ctx.R6 + ctx.R0;
                        ctx.R3 = ctx.R1 + ctx.R0;
                        ctx.R0 = Loads.Word(ctx.R13 + 80u, 428480906u);
                        ctx.R6 = ctx.R6 + ctx.R0;
                        ctx.R2 = ctx.R1 + ctx.R6;
                        ctx.R1 = 128 /* #128 */;
                        ctx.R1 = ctx.R1 << 4;
                        ctx.R10 = ctx.R1;
                        ctx.R6 = 132 /* #132 */;
                        ctx.R6 = ctx.R6 << 4;
                        ctx.R9 = ctx.R6;
                        ctx.R0 = ctx.R8;
                        ctx.R1 = ctx.R12;
                        ctx.R0 = ctx.R0 - ctx.R1;
                        ctx.R12 = ctx.R0;
                        while (true) {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(14, 6, 6, 2, 2);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                Recomp.HandleEvents(ctx);
                            // Each filler column writes 0xF278 in first-map rows 0–1, 0xF27A in
                            // second-map rows 0–1, 0xF2D9 (0xF27A + 95) in first-map row 2 and
                            // 0xF2DB in second-map row 2.
                            Memory.Write16(ctx.R2, (ushort)ctx.R4);
                            ctx.R6 = ctx.R10;
                            ctx.R0 = ctx.R2 + ctx.R6;
                            ctx.R1 = 0xf27a;
                            Memory.Write16(ctx.R0, (ushort)ctx.R1);
                            Memory.Write16(ctx.R3, (ushort)ctx.R4);
                            ctx.R6 = ctx.R9;
                            ctx.R0 = ctx.R2 + ctx.R6;
                            Memory.Write16(ctx.R0, (ushort)ctx.R1);
                            ctx.R1 = ctx.R1 + 95;
                            ctx.R0 = ctx.R1;
                            Memory.Write16(ctx.R5, (ushort)ctx.R0);
                            ctx.R6 = 136 /* #136 */;
                            ctx.R6 = ctx.R6 << 4;
                            ctx.R1 = ctx.R2 + ctx.R6;
                            ctx.R6 = 0xf2db;
                            ctx.R0 = ctx.R6;
                            Memory.Write16(ctx.R1, (ushort)ctx.R0);
                            ctx.R5 = ctx.R5 + 2;
                            ctx.R3 = ctx.R3 + 2;
                            ctx.R2 = ctx.R2 + 2;
                            ctx.R0 = 1 /* #1 */;
                            ctx.R0 = 0 - ctx.R0;
                            ctx.R12 = ctx.R12 + ctx.R0;
                            uint fillTile = ctx.R7;
                            ctx.Z = fillTile == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R7 = ctx.R7 + 1;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // The loop ends when the remaining count reaches zero. It is entered
                            // only with a count of at least 1, so it cannot start at zero and
                            // wrap.
                            ctx.R1 = ctx.R12;
                            uint fillRemaining = ctx.R1;
                            ctx.Z = fillRemaining == 0u;
                            if (ctx.Z)
                                break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // R12 becomes the end column, where the right cap is written.
                        ctx.R12 = ctx.R8;
                    }
                    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(15, 10, 10, 1, 5);
                    // Right cap at column R12 over rows row..row+2. It uses the left cap's
                    // entries, except that first-map row 2 gets 0xF6D8 instead of 0xF2D8.
                    ctx.R2 = ctx.R12;
                    ctx.R1 = ctx.R2 << 1;
                    ctx.R3 = Loads.Word(ctx.R13 + 24u, 421009688u);
                    ctx.R4 = Loads.Word(ctx.R13 + 80u, 403249161u);
                    ctx.R0 = ctx.R3 + ctx.R4;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R5 = 0xf278;
                    ctx.R3 = ctx.R5;
                    Memory.Write16(ctx.R1, (ushort)ctx.R3);
                    ctx.R6 = 128 /* #128 */;
                    ctx.R6 = ctx.R6 << 4;
                    ctx.R0 = ctx.R1 + ctx.R6;
                    ctx.R4 = 0xf27a;
                    ctx.R2 = ctx.R4;
                    Memory.Write16(ctx.R0, (ushort)ctx.R2);
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 + 64;
                    Memory.Write16(ctx.R0, (ushort)ctx.R3);
                    ctx.R5 = 132 /* #132 */;
                    ctx.R5 = ctx.R5 << 4;
                    ctx.R0 = ctx.R1 + ctx.R5;
                    Memory.Write16(ctx.R0, (ushort)ctx.R2);
                    ctx.R2 = ctx.R1;
                    ctx.R2 = ctx.R2 + 128;
                    ctx.R6 = 0xf6d8;
                    ctx.R0 = ctx.R6;
                    Memory.Write16(ctx.R2, (ushort)ctx.R0);
                    ctx.R0 = 136 /* #136 */;
                    ctx.R0 = ctx.R0 << 4;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R2 = 0xf2db;
                    // An add of zero that sets flags: R0 = 0xF2DB with N, Z, C and V all clear. R0
                    // is then stored at second-map row 2.
                    uint addLhs = ctx.R2;
                    uint addRhs = 0u;
                    uint addResult = addLhs + addRhs;
                    ctx.N = (int)addResult < 0;
                    ctx.Z = addResult == 0u;
                    ctx.C = addResult < addLhs;
                    ctx.V = (int)((addLhs ^ addResult) & (addRhs ^ addResult)) < 0;
                    ctx.R0 = addResult;
                    Memory.Write16(ctx.R1, (ushort)ctx.R0);
                }
                // Drops the 48 bytes of locals, then pops the saved R8–R10 through R3–R5, then
                // R4–R7, and finally the saved link address into R0. R13 ends 80 bytes above its
                // lowered value, back where it was at entry.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 48;
                uint _R13_tmp = ctx.R13;
                uint _addr_tmp = _R13_tmp;
                ctx.R3 = Memory.Read32(_addr_tmp, 1184974497u);
                ctx.R4 = Memory.Read32(_addr_tmp + 4, 1184974497u);
                ctx.R5 = Memory.Read32(_addr_tmp + 8, 1184974497u);
                // The three-word restore gets the same sequential-access deduction as the pushes.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_tmp, 3);
                ctx.R13 = _R13_tmp + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                _R13_tmp = ctx.R13;
                _addr_tmp = _R13_tmp;
                ctx.R4 = Memory.Read32(_addr_tmp, 1191200512u);
                ctx.R5 = Memory.Read32(_addr_tmp + 4, 1191200512u);
                ctx.R6 = Memory.Read32(_addr_tmp + 8, 1191200512u);
                ctx.R7 = Memory.Read32(_addr_tmp + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_tmp, 4);
                ctx.R13 = _R13_tmp + 16;
                _R13_tmp = ctx.R13;
                _addr_tmp = _R13_tmp;
                ctx.R0 = Memory.Read32(_addr_tmp, 0u);
                ctx.R13 = _R13_tmp + 4;
                uint _pc_tmp = ctx.R0;
                // If the popped address equals the entry link address, the method simply returns
                // to its C# caller. Otherwise it leaves through Recomp.IndirectJump, except that a
                // target inside the 1182-byte window starting at 134246038 throws a JumpError
                // instead.
                Scheduler.Cycles += CPUTiming.JumpCycles(_pc_tmp, (_pc_tmp & 1) != 0);
                if ((_pc_tmp & ~1u) != ROM_TO_EXEC) {
                    if ((_pc_tmp & ~1u) - 134246038u < 1182u) {
                        throw Recomp.JumpError("PutHeaderWindowTopBorderTilemap", 134247180u, _pc_tmp);
                    }
                    Recomp.IndirectJump(ctx, _pc_tmp);
                }
            }
        }
    }
}
