/*
 * Fills a 23-entry vertical strip of a 32-by-32 halfword buffer at 0x0202C838, then calls
 * ScheduleBgTilemapCopy with 3. The two signed inputs in R0 and R1 are added to signed halfwords
 * read through the pointer at 0x0203B418. Each sum is turned into a column and a row by an
 * arithmetic shift of 3. Two halfword tables at 0x080F6A4A and 0x080F6C06, indexed by column + 30
 * and row + 29, give a position inside an 18-byte record and the arguments for GetTile. Each
 * GetTile result selects a record through flag bits, saved bytes or GetEntityType, and the loop
 * copies one halfword per row, fetching a new tile whenever R8 reaches 3.
 */
using LibRecomp;
using System;

using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;
using Loads = LibRecomp.Loads;
using Stores = LibRecomp.Stores;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs are R0 and R1. The 24-byte local frame holds: sp+0 and sp+4, two saved bytes;
        /// sp+8, the loop counter; sp+0x0c, the first GetTile argument; sp+0x10, the column inside
        /// a record; and sp+0x14, the buffer column. R4-R10 and LR are restored before the final
        /// jump.
        /// </summary>
        public static void sub_804A1F0(RecompContext ctx) {
            {
                // Keeps the caller's return address with bit 0 cleared, so the closing bx can tell
                // a plain return apart from any other target.
                var old_r14 = ctx.R14 & ~1u;
                // Charges the entry cycles and services any scheduler event already due before the
                // body starts changing emulated memory.
                Scheduler.Cycles += 17 + CPUTiming.ROMFetch(30, 9, 15, 9, 12);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Emulated push of R4-R7 and LR into 20 bytes, lowest address first. The LR word
                // at offset 16 is what the epilogue later loads into R0 as the jump target.
                ctx.R13 = ctx.R13 - 20;
                var _guardLoadStore = ctx.R13;
                Memory.Write32(_guardLoadStore + 0, ctx.R4);
                Memory.Write32(_guardLoadStore + 4, ctx.R5);
                Memory.Write32(_guardLoadStore + 8, ctx.R6);
                Memory.Write32(_guardLoadStore + 12, ctx.R7);
                Memory.Write32(_guardLoadStore + 16, ctx.R14);
                // The five stores count as one sequential burst, so the saving reported for that
                // burst is taken back off the cycle total.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_guardLoadStore, 5);
                // Thumb push accepts only low registers and LR, so R8-R10 are first copied into
                // R5-R7 and pushed as a second 12-byte block.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                ctx.R13 = ctx.R13 - 12;
                var _guardLoadStore1 = ctx.R13;
                Memory.Write32(_guardLoadStore1 + 0, ctx.R5);
                Memory.Write32(_guardLoadStore1 + 4, ctx.R6);
                Memory.Write32(_guardLoadStore1 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_guardLoadStore1, 3);
                // Reserves the 24 bytes of locals described above. Every later sp-relative access
                // in this function falls inside this block.
                ctx.R13 = ctx.R13 - 24;
                // R7 is loaded from the word at 0x0203B418 and is never changed afterwards. Every
                // record address below is R7 plus an offset.
                ctx.R2 = 0x0203B418u;
                ctx.R7 = Loads.Word(ctx.R2 + 0, 419043578u);
                // The byte at base+98832 is kept at sp+0. When it is nonzero, the record is chosen
                // by the tile's byte at +8, and the entity word is not examined.
                ctx.R3 = 98832;
                ctx.R2 = ctx.R7;
                ctx.R2 = ctx.R2 + ctx.R3;
                ctx.R2 = Memory.Read8(ctx.R2 + 0x0u, 1277185056u);
                Memory.Write32(ctx.R13 + 0x0, ctx.R2);
                // The byte at base+98831 is kept at sp+4. It is read only for a type-2 entity
                // whose byte at +32 is zero.
                ctx.R4 = 98831;
                ctx.R2 = ctx.R7;
                ctx.R2 = ctx.R2 + ctx.R4;
                ctx.R2 = Memory.Read8(ctx.R2 + 0x0u, 1293896991u);
                Memory.Write32(ctx.R13 + 0x4, ctx.R2);
                // R2 becomes the signed halfword at base+98800 plus the caller's R0. Sign
                // extension lets this value be negative.
                ctx.R5 = 98800;
                ctx.R2 = ctx.R7;
                ctx.R2 = ctx.R2 + ctx.R5;
                ctx.R3 = 0;
                ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 1008548893u);
                ctx.R2 = ctx.R2 + ctx.R0;
                // 98831 - 29 = 98802, so R0 becomes the signed halfword at base+98802 plus the
                // caller's R1.
                ctx.R4 = ctx.R4 - 29;
                ctx.R0 = ctx.R7;
                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.R5 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R5, 281022656u);
                ctx.R0 = ctx.R0 + ctx.R1;
{
    // A signed shift of 3 divides by 8 rounding toward minus infinity. For example, -1 gives -1
    // and 17 gives 2, so negative sums stay negative instead of turning into huge unsigned values.
    var _value = (uint)((int)ctx.R0 >> 3);
    ctx.R0 = _value;
}
{
    var _value = (uint)((int)ctx.R2 >> 3);
    ctx.R2 = (uint)_value;
}
                // The column stored at sp+0x14 is only masked inside the loop and never advanced,
                // so every write lands in the same buffer column.
                Memory.Write32(ctx.R13 + 0x14, ctx.R2);
                // R9, the first buffer row written, starts one row above the shifted row value.
                ctx.R1 = ctx.R0 - 1;
                ctx.R9 = ctx.R1;
                // The byte offset into the first table is (column + 30) * 2. Column 2 reads the
                // halfword at 0x080F6A4A + 64, and the result is kept at sp+0x10.
                ctx.R3 = 0x080F6A4Au;
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 30;
                ctx.R1 = ctx.R1 << 1;
                ctx.R2 = ctx.R1;
                ctx.R2 = ctx.R2 + ctx.R3;
                ctx.R5 = 0;
                ctx.R4 = Loads.SignedHalfword(ctx.R2 + ctx.R5, 1242974742u);
                Memory.Write32(ctx.R13 + 0x10, ctx.R4);
                // The same index into the table at 0x080F6C06 gives the value passed as GetTile's
                // first argument on every call.
                ctx.R2 = 0x080F6C06u;
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R5 = 0;
                ctx.R4 = Loads.SignedHalfword(ctx.R1 + ctx.R5, 807219229u);
                Memory.Write32(ctx.R13 + 0x0c, ctx.R4);
                // The row index is the unadjusted row + 29, which equals R9 + 30. Row 4 gives R9 =
                // 3 and byte offset (4 + 29) * 2 = 66.
                ctx.R0 = ctx.R0 + 29;
                ctx.R0 = ctx.R0 << 1;
                ctx.R3 = ctx.R0 + ctx.R3;
                ctx.R4 = 0;
                ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R4, 411048064u);
                // R8 is the row inside the current record, taken from the first table. R10, from
                // the second table, is GetTile's second argument and grows by one per new tile.
                ctx.R8 = ctx.R1;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R1 = 0;
                ctx.R5 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 1178748482u);
                ctx.R10 = ctx.R5;
                // Shift and add give R0 = R8 * 3.
                ctx.R2 = ctx.R8;
                ctx.R0 = ctx.R2 << 1;
                ctx.R0 = ctx.R0 + ctx.R8;
                // R6 = column + 3 * row is a halfword index into an 18-byte, nine-halfword record.
                // Column 1 and row 2 give index 7, byte offset 14.
                ctx.R3 = Loads.Word(ctx.R13 + 0x10, 2550372355u);
                {
                    var _a = ctx.R3;
                    var _b = ctx.R0;
                    var _sum = (uint)_a + _b;
                    ctx.N = (int)_sum < 0;
                    ctx.Z = _sum == 0;
                    ctx.C = _sum < _a;
                    ctx.V = (((uint)_a ^ _sum) & ((uint)_b ^ _sum) & 0x80000000) != 0;
                    ctx.R6 = _sum;
                }
                // GetTile receives the saved first argument in R0 and R10 in R1. R14 holds the
                // return address with bit 0 set.
                ctx.R0 = Loads.Word(ctx.R13 + 0x0c, 4160747519u);
                ctx.R1 = ctx.R10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804A26Fu;
                Funcs.GetTile(ctx);
                // If the runtime is unwinding and cannot resume at this return point, the function
                // leaves at once, without running its epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804A26Eu)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                {
                    // R5 keeps the pointer GetTile returned. The halfword at its offset 0 holds
                    // flags, tested in order 0x20, 0x1000 and then 0x200 in the no-entity case.
                    var _value = ctx.R0;
                    ctx.R5 = _value;
                }
                ctx.R1 = Loads.Halfword(ctx.R5 + 0x0u, 1074282504u);
                ctx.R0 = 32;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0;
                // With bit 0x20 set, the fixed record at base+76762 is used at entry R6.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R4 = 76762;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R2 = ctx.R7;
                    ctx.R2 = ctx.R2 + ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // 128 << 5 is 0x1000. When that bit is set, the fixed record at base+76780 is
                // used, which is the 18 bytes right after the 0x20 record.
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 << 5;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R5 = 76780;
                    ctx.R0 = ctx.R0 + ctx.R5;
                    ctx.R2 = ctx.R7;
                    ctx.R2 = ctx.R2 + ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A nonzero byte at sp+0 picks the record numbered by the tile's byte at +8. The
                // shifts compute byte * 18: (b << 3) + b = 9b, doubled. Byte 5 gives 90 + 71812 =
                // 71902.
                ctx.R0 = Loads.Word(ctx.R13 + 0x0, 3490238472u);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                    ctx.R0 = Memory.Read8(ctx.R5 + 0x8u, 403249161u);
                    ctx.R1 = ctx.R0;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R2 = 71812;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A nonzero word at tile+0x14 is passed to GetEntityType as the entity. A zero
                // word skips to the 0x200 test.
                ctx.R4 = Loads.Word(ctx.R5 + 0x14u, 3491811360u);
                ctx.Z = ctx.R4 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // Adding zero copies R4 into R0 as GetEntityType's argument and sets the
                        // flags.
                        var _a = ctx.R4;
                        var _b = 0u;
                        var _sum = (uint)_a + _b;
                        ctx.N = (int)_sum < 0;
                        ctx.Z = _sum == 0;
                        ctx.C = _sum < _a;
                        ctx.V = (((uint)_a ^ _sum) & ((uint)_b ^ _sum) & 0x80000000) != 0;
                        ctx.R0 = _sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0804A2DDu;
                    Funcs.GetEntityType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804A2DCu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Only type 2 goes on to the entity-record path. Any other type falls
                        // through to L0.
                        var _diff = ctx.R0 - 2u;
                        ctx.Z = _diff == 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R4;
                        ctx.R0 = ctx.R0 + 32;
                        // A nonzero byte at entity+32 goes straight to the entity record. A zero
                        // byte lets the byte saved at sp+4 decide.
                        ctx.R0 = Memory.Read8(ctx.R0 + 0x0u, 3506622722u);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R3 = Loads.Word(ctx.R13 + 0x4, 3490304009u);
                            ctx.Z = ctx.R3 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L0;
                            }
                        }
                        // The entity record uses the word at entity+0x70 as a pointer to a byte.
                        // Then byte * 18 + 76312 is the record offset, and L1 finishes the
                        // address.
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                        ctx.R0 = Loads.Word(ctx.R4 + 0x70u, 13107400u);
                        ctx.R1 = Memory.Read8(ctx.R0 + 0x0u, 406853696u);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 << 3;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R4 = 76312;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
// L0 uses the record picked by the tile byte at +8 from the 71812 family. It serves non-type-2
// entities and type 2 when both checked bytes are zero.
L0:
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                    ctx.R0 = Memory.Read8(ctx.R5 + 0x8u, 403249161u);
                    ctx.R1 = ctx.R0;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R5 = 71812;
                    ctx.R1 = ctx.R1 + ctx.R5;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // With no entity, 128 << 2 gives bit 0x200. When it is clear, L2 falls back to the
                // tile-byte record.
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 3, 0, 3);
                // With bit 0x200 set, the signed halfword at base+14866 numbers a record in the
                // 76312 family, at 18 bytes each.
                ctx.R1 = 14866;
                ctx.R0 = ctx.R7;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = 0;
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 406853696u);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 1;
                ctx.R3 = 76312;
                ctx.R0 = ctx.R0 + ctx.R3;
// L1 forms R2 = base + record offset + R6 * 2, the address of the first halfword to copy.
L1:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R7 + ctx.R0;
                ctx.R1 = ctx.R6;
                ctx.R1 = ctx.R1 << 1;
                ctx.R2 = ctx.R0;
                ctx.R2 = ctx.R2 + ctx.R1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
// L2 is reached with no entity and bit 0x200 clear. It computes the same 71812-family offset as
// L0.
L2:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                ctx.R0 = Memory.Read8(ctx.R5 + 0x8u, 403249161u);
                ctx.R1 = ctx.R0;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 1;
                ctx.R4 = 71812;
                ctx.R1 = ctx.R1 + ctx.R4;
// L3 adds the base and the R6 entry to the offset in R1, giving the same final address form as L1.
L3:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + ctx.R7;
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 << 1;
                ctx.R2 = ctx.R1;
                ctx.R2 = ctx.R2 + ctx.R0;
// Every selection path reaches this point with R2 pointing at the source halfword. The counter at
// sp+8 starts at 22.
L4:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R5 = 22;
                Memory.Write32(ctx.R13 + 0x8, ctx.R5);
                while (true) {
                    // Events are serviced on each pass, so a long strip cannot hold back scheduled
                    // work.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(13, 2, 4, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // The column and row are masked to 0-31 before the address is formed. A row
                    // that was incremented to 32 on the last pass therefore wraps to 0 here.
                    ctx.R0 = 31;
                    ctx.R1 = Loads.Word(ctx.R13 + 0x14, 2433061125u);
                    ctx.R1 = ctx.R1 & ctx.R0;
                    Memory.Write32(ctx.R13 + 0x14, ctx.R1);
                    ctx.R3 = ctx.R9;
                    ctx.R3 = ctx.R3 & ctx.R0;
                    ctx.R9 = ctx.R3;
                    ctx.R1 = ctx.R1 << 1;
                    // The destination is 0x0202C838 + row * 64 + column * 2, a 32-halfword row.
                    // Row 3, column 5 lands at offset 202.
                    ctx.R0 = ctx.R3 << 6;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R4 = 0x0202C838u;
                    ctx.R1 = ctx.R1 + ctx.R4;
                    ctx.R0 = Loads.Halfword(ctx.R2 + 0x0u, 839266822u);
                    Memory.Write16(ctx.R1 + 0x0u, (ushort)(ctx.R0 & 0xFFFF));
                    // Adding 6 bytes (three halfwords) moves to the same column one row down in
                    // the record. R9 and R8 advance in step.
                    ctx.R2 = ctx.R2 + 6;
                    ctx.R5 = 1;
                    ctx.R9 = ctx.R9 + ctx.R5;
                    ctx.R8 = ctx.R8 + ctx.R5;
                    ctx.R0 = ctx.R8;
                    {
                        // Only Z decides here. Until R8 equals 3, L9 keeps using the current
                        // record.
                        ctx.Z = (uint)ctx.R0 == 3u;
                        ctx.C = (uint)ctx.R0 >= 3u;
                        ctx.V = ((((uint)ctx.R0 ^ 3u) & ((uint)ctx.R0 ^ ((uint)ctx.R0 - 3u))) & 0x80000000) != 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L9;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                    // When R8 reaches 3, it resets to 0 and R10 steps to the next tile. R6 is
                    // reloaded from sp+0x10 alone, because the row term is now zero.
                    ctx.R0 = 0;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    {
                        var _value = ctx.R0;
                        ctx.R1 = _value;
                    }
{
    var _value = ctx.R1;
    ctx.R8 = _value;
}
                    ctx.R10 = ctx.R10 + ctx.R5;
                    ctx.R6 = Loads.Word(ctx.R13 + 0x10, 1179731537u);
                    ctx.R0 = Loads.Word(ctx.R13 + 0x0c, 4160747519u);
                    ctx.R1 = ctx.R10;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0804A397u;
                    // This repeats the GetTile call and the record selection done before the loop.
                    // L5-L8 play the roles of L0-L3.
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804A396u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    {
                        var _value = ctx.R0;
                        ctx.R5 = _value;
                    }
                    // The flag order is the same as before the loop: 0x20 jumps to L9 with the
                    // 76762 record, and 0x1000 with the 76780 record.
                    ctx.R1 = Loads.Halfword(ctx.R5 + 0x0u, 1074282504u);
                    ctx.R0 = 32;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        ctx.R0 = ctx.R6;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R2 = 76762;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R2 = ctx.R7;
                        ctx.R2 = ctx.R2 + ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L9;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R3 = 128;
                    ctx.R3 = ctx.R3 << 5;
                    ctx.R0 = ctx.R3;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        ctx.R0 = ctx.R6;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R4 = 76780;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R2 = ctx.R7;
                        ctx.R2 = ctx.R2 + ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L9;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // A nonzero byte at sp+0 again selects the tile-byte record in the 71812
                    // family, finished at L8.
                    ctx.R0 = Loads.Word(ctx.R13 + 0x0, 3490238472u);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                        ctx.R0 = Memory.Read8(ctx.R5 + 0x8u, 403249161u);
                        ctx.R1 = ctx.R0;
                        ctx.R1 = ctx.R1 << 3;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R2 = 71812;
                        ctx.R1 = ctx.R1 + ctx.R2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L8;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The entity checks follow the same rules as before the loop: type 2 plus
                    // either the +32 byte or the sp+4 byte leads to the entity record.
                    ctx.R4 = Loads.Word(ctx.R5 + 0x14u, 3491811360u);
                    ctx.Z = ctx.R4 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            var _a = ctx.R4;
                            var _b = 0u;
                            var _sum = (uint)_a + _b;
                            ctx.N = (int)_sum < 0;
                            ctx.Z = _sum == 0;
                            ctx.C = _sum < _a;
                            ctx.V = (((uint)_a ^ _sum) & ((uint)_b ^ _sum) & 0x80000000) != 0;
                            ctx.R0 = _sum;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0804A3F9u;
                        Funcs.GetEntityType(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804A3F8u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            var _diff = ctx.R0 - 2u;
                            ctx.Z = _diff == 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R4;
                            ctx.R0 = ctx.R0 + 32;
                            ctx.R0 = Memory.Read8(ctx.R0 + 0x0u, 3506622722u);
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R3 = Loads.Word(ctx.R13 + 0x4, 3490304009u);
                                ctx.Z = ctx.R3 == 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L5;
                                }
                            }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                            // The entity record comes from the byte pointed to by entity+0x70,
                            // times 18, plus 76312. L6 completes the address.
                            ctx.R0 = Loads.Word(ctx.R4 + 0x70u, 13107400u);
                            ctx.R1 = Memory.Read8(ctx.R0 + 0x0u, 406853696u);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = ctx.R0 << 3;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R0 = ctx.R0 << 1;
                            ctx.R4 = 76312;
                            ctx.R0 = ctx.R0 + ctx.R4;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L6;
                        }
// L5 is reached for non-type-2 entities, or type 2 with both bytes zero. It uses the tile-byte
// record.
L5:
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                        ctx.R0 = Memory.Read8(ctx.R5 + 0x8u, 403249161u);
                        ctx.R1 = ctx.R0;
                        ctx.R1 = ctx.R1 << 3;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R5 = 71812;
                        ctx.R1 = ctx.R1 + ctx.R5;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L8;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // With no entity, bit 0x200 selects the record numbered by the signed halfword
                    // at base+14866. A clear bit goes to L7.
                    ctx.R2 = 128;
                    ctx.R2 = ctx.R2 << 2;
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L7;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 3, 0, 3);
                    ctx.R3 = 14866;
                    ctx.R0 = ctx.R7;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R4 = 0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 406853696u);
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R5 = 76312;
                    ctx.R0 = ctx.R0 + ctx.R5;
// L6 gives R2 = base + record offset + R6 * 2.
L6:
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R7 + ctx.R0;
                    ctx.R1 = ctx.R6;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R2 = ctx.R0;
                    ctx.R2 = ctx.R2 + ctx.R1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L9;
// L7 is the no-entity fallback that uses the tile byte at +8.
L7:
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                    ctx.R0 = Memory.Read8(ctx.R5 + 0x8u, 403249161u);
                    ctx.R1 = ctx.R0;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R0 = 71812;
                    ctx.R1 = ctx.R1 + ctx.R0;
// L8 adds the base and the R6 entry to the 71812-family offset.
L8:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R1 + ctx.R7;
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R2 = ctx.R1;
                    ctx.R2 = ctx.R2 + ctx.R0;
// The counter decrements before the test, and the loop stops when the result is signed negative (N
// != V). Starting at 22, it stops at -1, so 23 halfwords are written, in rows R9 to R9 + 22 modulo
// 32.
L9:
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R13 + 0x8, 2432864514u);
                    ctx.R1 = ctx.R1 - 1u;
                    Memory.Write32(ctx.R13 + 0x8, ctx.R1);
                    {
                        var _a = ctx.R1;
                        var _b = 0u;
                        var _sum = (uint)_a - (uint)_b;
                        ctx.N = (int)_sum < 0;
                        ctx.C = _a >= _b;
                        ctx.V = ((((uint)_a ^ (uint)_b) & ((uint)_a ^ _sum)) & 0x80000000) != 0;
                    }
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Once the strip is written, ScheduleBgTilemapCopy is called with R0 = 3.
                ctx.R6 = 3;
                ctx.N = (int)ctx.R6 < 0;
                ctx.Z = ctx.R6 == 0;
                {
                    var _value = ctx.R6;
                    ctx.R0 = _value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804A489u;
                Funcs.ScheduleBgTilemapCopy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804A488u)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Releasing the 24-byte frame comes first. The three words popped next are the
                // pushed R8-R10 values, moved back through R3-R5.
                ctx.R13 = ctx.R13 + 24;
                var _guardLoadStore2 = ctx.R13;
                var _guardTmp = Memory.Read32(_guardLoadStore2 + 0, 1184974497u);
                ctx.R3 = _guardTmp;
                _guardTmp = Memory.Read32(_guardLoadStore2 + 4, 1184974497u);
                ctx.R4 = _guardTmp;
                _guardTmp = Memory.Read32(_guardLoadStore2 + 8, 1184974497u);
                ctx.R5 = _guardTmp;
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_guardLoadStore2, 3);
                ctx.R13 = ctx.R13 + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                // This pops R4-R7. The saved LR is then loaded into R0 as the jump target, and the
                // stack ends at its entry value.
                var _guardLoadStore3 = ctx.R13;
                _guardTmp = Memory.Read32(_guardLoadStore3 + 0, 1191200512u);
                ctx.R4 = _guardTmp;
                _guardTmp = Memory.Read32(_guardLoadStore3 + 4, 1191200512u);
                ctx.R5 = _guardTmp;
                _guardTmp = Memory.Read32(_guardLoadStore3 + 8, 1191200512u);
                ctx.R6 = _guardTmp;
                _guardTmp = Memory.Read32(_guardLoadStore3 + 12, 1191200512u);
                ctx.R7 = _guardTmp;
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_guardLoadStore3, 4);
                ctx.R13 = ctx.R13 + 16;
                var _guardLoadStore4 = ctx.R13;
                ctx.R0 = Memory.Read32(_guardLoadStore4 + 0, 411310212u);
                ctx.R13 = ctx.R13 + 4;
                {
                    // A target equal to the entry return address is a plain return. A target
                    // inside this function's own address range raises JumpError, and any other
                    // target goes through IndirectJump.
                    var _target = ctx.R0;
                    // bx r0
                    Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
                    var _aligned = _target & ~1u;
                    if (_aligned != old_r14) {
                        if (_aligned >= 0x0804A1F2u && _aligned < 0x0804A49Cu)
                            throw Recomp.JumpError("sub_804A1F0", 0x0804A496u, _target);
                        Recomp.IndirectJump(ctx, _target);
                    }
                }
            }
        }
    }
}
