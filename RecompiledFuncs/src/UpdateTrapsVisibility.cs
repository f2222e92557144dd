/*
 * Fills a destination grid of halfword entries, one column at a time. There are 31 columns and
 * each gets 23 rows, and each entry is copied from a 3-by-3 block of halfwords. The block is
 * picked per tile: GetTile returns a record, and the record's flag halfword, a few bytes in it and
 * an optional word at offset 20 (checked with GetEntityType) choose which source table, offset
 * from the base pointer held in R6, supplies the block. Starting tile coordinates and positions
 * inside a block come from two signed halfword tables, indexed by positions read at offsets 98800
 * and 98802 from that base. Loop state lives in ctx registers and a 56-byte stack frame, and R3 is
 * spilled to the frame around every call. The function ends by calling ScheduleBgTilemapCopy with
 * 3 and then leaves through the return address it pushed on entry.
 */
using System;
using Static = RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Every input and output goes through ctx: R13 is the stack pointer and R14 the return
        /// address on entry. R4 through R10 and R13 get their entry values back before the exit
        /// jump, while R0 through R3 are left as scratch.
        /// </summary>
        public static void UpdateTrapsVisibility(LibRecomp.RecompContext ctx) {
            // Keeps the entry return address with bit 0 cleared. At exit the popped return address
            // is compared with it to choose between a plain return and an indirect jump.
            uint overrideCheck = ctx.R14 & 4294967294;
            // Each basic block charges its cost to Scheduler.Cycles. Pending events are handled as
            // soon as the total reaches NextEvent.
            AGBModern.Scheduler.Cycles += 12 + LibRecomp.CPUTiming.ROMFetch(14, 9, 10, 7, 8);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackValue = ctx.R13;
            // Pushes R4 to R7 and R14 as five words below the current stack pointer, with R14 at
            // the highest address. The cost of a sequential five-word run is then credited back.
            uint stackTmp = stackValue - 20;
            AGBModern.Memory.Write32(stackTmp, ctx.R4);
            AGBModern.Memory.Write32(stackTmp + 4, ctx.R5);
            AGBModern.Memory.Write32(stackTmp + 8, ctx.R6);
            AGBModern.Memory.Write32(stackTmp + 12, ctx.R7);
            AGBModern.Memory.Write32(stackTmp + 16, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackTmp, 5);
            ctx.R13 = ctx.R13 - 20;
            // R8 to R10 are copied into R5 to R7 and pushed as well, so this function can use R8,
            // R9 and R10 as loop state and restore them at exit.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint stackTmp2 = ctx.R13;
            uint stackTmp3 = stackTmp2 - 12;
            AGBModern.Memory.Write32(stackTmp3, ctx.R5);
            AGBModern.Memory.Write32(stackTmp3 + 4, ctx.R6);
            AGBModern.Memory.Write32(stackTmp3 + 8, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackTmp3, 3);
            ctx.R13 = stackTmp2 - 12;
            // Reserves a 56-byte frame. Offsets 0 and 4 hold two flag bytes, 8 the column counter,
            // 12 the row countdown, and 16 and 20 the two GetTile coordinates. Offsets 24 to 32
            // hold per-column source offsets, 36 to 48 hold next-column values, and 52 is the R3
            // spill slot.
            ctx.R13 = ctx.R13 - 56;
            ctx.R0 = 33797144;
            // R6 becomes the base pointer for the rest of the function; every source and state
            // address below is R6 plus an offset.
            ctx.R6 = LibRecomp.Loads.Word(ctx.R0, 409999472);
            ctx.R1 = 98832;
            ctx.R0 = ctx.R6 + ctx.R1;
            // The byte at base+98832 goes to frame offset 0. When it is nonzero, tiles without bit
            // 12 or bit 5 in their flags take their block from the table indexed by the record's
            // byte at offset 8.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 1243892260);
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            ctx.R2 = 98831;
            ctx.R0 = ctx.R6 + ctx.R2;
            // The byte at base+98831 goes to frame offset 4. It is read only when GetEntityType
            // returns 2 and the byte at offset 32 of that word is zero; if it is then also zero,
            // the record's byte-8 table is used.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 1277381667);
            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R0);
            ctx.R4 = 98800;
            ctx.R0 = ctx.R6 + ctx.R4;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0, 348329155);
            // Shifting left 16 and then arithmetic right 19 sign-extends the halfword and divides
            // by 8, rounding toward negative infinity: 80 gives 10 and 0xFFF8 (-8) gives -1.
            ctx.R0 = ctx.R0 << 16;
            ctx.R3 = (uint)((int)ctx.R0 >> 19);
            ctx.R1 = 135227978;
            ctx.R0 = ctx.R3;
            ctx.R0 = ctx.R0 + 30;
            // The index is (R3+30)*2 bytes into two parallel signed halfword tables, so R3 = 10
            // selects entry 40. The first table gives R10, the column inside a 3-wide block; the
            // second gives the first GetTile coordinate, kept at frame offset 16.
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R0 + ctx.R1;
            ctx.R4 = 0;
            ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R4, 1226787103);
            ctx.R10 = ctx.R2;
            ctx.R1 = 135228422;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R2 = 0;
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R2, 603988992);
            AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R1);
            ctx.R4 = 0;
            // The column counter at frame offset 8 starts at 0 and is raised once per outer pass.
            AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R4);
            // Each pass of this loop fills one destination column. It re-reads the row position
            // every time, so every column starts at the same row.
            while (true) {
                AGBModern.Scheduler.Cycles += 8 + LibRecomp.CPUTiming.ROMFetch(16, 3, 8, 3, 7);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.R1 = 98802;
                ctx.R0 = ctx.R6 + ctx.R1;
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0, 348132544);
                ctx.R0 = ctx.R0 << 16;
                // Same sign-extend-and-divide as for the column position. R9 becomes this value
                // minus 1 and is the first destination row of the column.
                ctx.R0 = (uint)((int)ctx.R0 >> 19);
                ctx.R2 = ctx.R0 - 1;
                ctx.R9 = ctx.R2;
                ctx.R1 = 31;
                // The destination column wraps into 0 to 31, so 33 becomes 1.
                ctx.R3 = ctx.R3 & ctx.R1;
                ctx.R1 = 135227978;
                ctx.R0 = ctx.R0 + 29;
                // The index is (row+29)*2, which equals (R9+30)*2, the same bias used for the
                // column. The first table gives R8, the row inside the block; the second gives the
                // GetTile coordinate kept at frame offset 20.
                ctx.R0 = ctx.R0 << 1;
                ctx.R1 = ctx.R0 + ctx.R1;
                ctx.R2 = 0;
                ctx.R4 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 1226000659);
                ctx.R8 = ctx.R4;
                ctx.R1 = 135228422;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 0;
                ctx.R4 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 1178748482);
                AGBModern.Memory.Write32(ctx.R13 + 20, ctx.R4);
                ctx.R2 = ctx.R8;
                ctx.R0 = ctx.R2 << 1;
                // R0 = 3*R8, so R7 = R10 + 3*R8 is the halfword index inside a block laid out
                // three halfwords per row. For example, R10 = 1 and R8 = 2 give 7, which is a byte
                // offset of 14.
                ctx.R0 = ctx.R0 + ctx.R8;
                ctx.R4 = ctx.R10;
                uint _08003a8e_key = ctx.R4;
                uint _08003a8e_val = ctx.R0;
                uint _08003a8e_result = _08003a8e_key + _08003a8e_val;
                ctx.N = (int)_08003a8e_result < 0;
                ctx.Z = _08003a8e_result == 0;
                ctx.C = _08003a8e_result < _08003a8e_key;
                ctx.V = (int)((_08003a8e_key ^ _08003a8e_result) & (_08003a8e_val ^ _08003a8e_result)) < 0;
                ctx.R7 = _08003a8e_result;
                // GetTile takes the coordinate at frame offset 16 in R0 and the one at offset 20
                // in R1, and returns a record pointer in R0.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 16, 2467140365);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 20, 4160747519);
                // R3 is spilled because the call may overwrite it; it is reloaded right after the
                // call returns.
                AGBModern.Memory.Write32(ctx.R13 + 52, ctx.R3);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set as the return address for the call. After the call, resumption is
                // tried at that value minus 1; if the runtime is unwinding and cannot resume here,
                // the function returns at once without restoring its frame or registers.
                ctx.R14 = 134520667;
                Funcs.GetTile(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134520666)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                ctx.R5 = ctx.R0;
                // R5 keeps the record pointer for the rest of this tile. R2 holds the record's
                // flag halfword, which the bit tests below examine in a fixed order.
                ctx.R2 = LibRecomp.Loads.Halfword(ctx.R5, 21561673);
                ctx.R1 = 128;
                // 128 shifted left 5 is 4096, bit 12. When it is set, the block source is base +
                // 76780 + R7*2, and the later tests are skipped.
                ctx.R1 = ctx.R1 << 5;
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 52, 3491090453);
                uint _08003a9c_value = ctx.R0;
                ctx.Z = _08003a9c_value == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R0 = ctx.R7 << 1;
                    ctx.R2 = 76780;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R2 = ctx.R6 + ctx.R0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_06;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Bit 5 (value 32) selects the table at offset 76762, finished at L_0b together
                // with the bit 2 case.
                ctx.R0 = 32;
                ctx.R0 = ctx.R0 & ctx.R2;
                uint _08003ab0_value = ctx.R0;
                ctx.Z = _08003ab0_value == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    ctx.R0 = ctx.R7 << 1;
                    ctx.R4 = 76762;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0b;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A nonzero flag byte at frame offset 0 takes the byte at offset 8 of the record,
                // times 18, plus 71812. For example, byte 3 gives 54 + 71812 = 71866, and L_0d
                // then adds base and R7*2.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 3490238472);
                uint _08003ac6_value = ctx.R0;
                ctx.Z = _08003ac6_value == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 8, 403249161);
                    // (x shifted left 3, plus x) shifted left 1 equals 18x: one 3-by-3 block of
                    // halfwords is 18 bytes. Every table index in this function is scaled the same
                    // way.
                    ctx.R1 = ctx.R0 << 3;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R2 = 71812;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0d;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Bit 2 of the record's halfword at offset 4 selects the table at offset 76798.
                // Otherwise control goes to L_0c.
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R5 + 4, 1074282504);
                ctx.R0 = 4;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint _08003ad6_value = ctx.R0;
                ctx.Z = _08003ad6_value == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0c;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 0, 0, 1);
                ctx.R0 = ctx.R7 << 1;
                ctx.R4 = 76798;
            // Shared tail for the table offsets left in R4: the source becomes base + table +
            // R7*2.
            L_0b:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.R2 = ctx.R6 + ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_06;
            L_0c:
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A zero word at offset 20 of the record skips the GetEntityType test and goes on
                // to the bit 9 test.
                ctx.R4 = LibRecomp.Loads.Word(ctx.R5 + 20, 3491942434);
                uint _08003ae0_value = ctx.R4;
                ctx.Z = _08003ae0_value == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                    uint _08003ae8_key = ctx.R4;
                    uint _08003ae8_val = 0;
                    // Copies R4 into R0 and sets the flags as an add of zero would; because the
                    // result always equals the key, C and V always come out false.
                    uint _08003ae8_result = _08003ae8_key + _08003ae8_val;
                    ctx.N = (int)_08003ae8_result < 0;
                    ctx.Z = _08003ae8_result == 0;
                    ctx.C = _08003ae8_result < _08003ae8_key;
                    ctx.V = (int)((_08003ae8_key ^ _08003ae8_result) & (_08003ae8_val ^ _08003ae8_result)) < 0;
                    ctx.R0 = _08003ae8_result;
                    AGBModern.Memory.Write32(ctx.R13 + 52, ctx.R3);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134520811;
                    Funcs.GetEntityType(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134520810)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 52, 3507605777);
                    // Only a GetEntityType result of exactly 2 goes on to the extra tests. Any
                    // other value falls back to the record's byte-8 table at L_00.
                    uint _08003afe_value = ctx.R0 - 2;
                    ctx.Z = _08003afe_value == 0;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R4;
                        ctx.R0 = ctx.R0 + 32;
                        // A nonzero byte at offset 32 of the word taken from the record goes
                        // straight to the offset-112 table. A zero byte defers to the flag byte at
                        // frame offset 4.
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3506622722);
                        uint _08003b0a_value = ctx.R0;
                        ctx.Z = _08003b0a_value == 0;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 4, 3490304009);
                            uint _08003b14_value = ctx.R0;
                            ctx.Z = _08003b14_value == 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_00;
                            }
                        }
                        AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                        // The word at offset 112 is itself a pointer; the byte it points to, times
                        // 18, plus 76312 gives the table offset that L_0f turns into a source
                        // address.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 112, 13107400);
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 406853696);
                        ctx.R0 = ctx.R1 << 3;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R1 = 76312;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0f;
                    }
                // Fallback shared by the GetEntityType paths: the table is chosen by the record's
                // byte at offset 8, as in the frame-offset-0 case.
                L_00:
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 8, 403249161);
                    ctx.R1 = ctx.R0 << 3;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R2 = 71812;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0d;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R4 = 128;
                // 128 shifted left 2 is 512, bit 9 of the flag halfword. This test is reached only
                // when the word at record offset 20 is zero.
                ctx.R4 = ctx.R4 << 2;
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 & ctx.R2;
                uint _08003b28_value = ctx.R0;
                ctx.Z = _08003b28_value == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0e;
                }
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 0, 3);
                ctx.R1 = 14866;
                ctx.R0 = ctx.R6 + ctx.R1;
                ctx.R2 = 0;
                // The index comes from the signed halfword at base+14866, not from the record, so
                // it is the same for every tile with bit 9. A value of -1 gives -18 + 76312 =
                // 76294.
                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R2, 406853696);
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 1;
                ctx.R4 = 76312;
                ctx.R0 = ctx.R0 + ctx.R4;
            // Shared tail for the 76312-based offsets in R0: the source becomes base + offset +
            // R7*2.
            L_0f:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R6 + ctx.R0;
                ctx.R1 = ctx.R7 << 1;
                ctx.R2 = ctx.R0 + ctx.R1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_06;
            // Reached when none of the earlier tests matched; the default table is chosen by the
            // record's byte at offset 8.
            L_0e:
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 8, 403249161);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = 71812;
                ctx.R1 = ctx.R1 + ctx.R0;
            // Shared tail for the 71812-based offsets in R1: the source becomes base + offset +
            // R7*2.
            L_0d:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R6 + ctx.R1;
                ctx.R0 = ctx.R7 << 1;
                ctx.R2 = ctx.R1 + ctx.R0;
            // Every tile choice above ends here with R2 pointing at the first source halfword.
            // From here the column's remaining state is set up before the row loop.
            L_06:
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(6, 11, 8, 3, 1);
                ctx.R1 = ctx.R3 << 1;
                // Destination byte offset of this column, such as 10 for column 5. R3 + 1 is saved
                // too, as the next column.
                AGBModern.Memory.Write32(ctx.R13 + 48, ctx.R1);
                ctx.R3 = ctx.R3 + 1;
                AGBModern.Memory.Write32(ctx.R13 + 44, ctx.R3);
                // R10 + 1 is saved and applied only after the column is done, so the row loop
                // keeps using the current block column.
                ctx.R4 = ctx.R10;
                ctx.R4 = ctx.R4 + 1;
                AGBModern.Memory.Write32(ctx.R13 + 40, ctx.R4);
                // The next value of the column counter is staged at frame offset 36 and written
                // back after the row loop.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 8, 2416545801);
                ctx.R0 = ctx.R0 + 1;
                AGBModern.Memory.Write32(ctx.R13 + 36, ctx.R0);
                ctx.R1 = ctx.R10;
                // Tiles fetched inside the row loop start at block row 0, so only R10*2 is needed.
                // The three table offsets plus R10*2 are stored at frame offsets 24, 28 and 32 to
                // avoid recomputing them per tile.
                ctx.R3 = ctx.R1 << 1;
                ctx.R4 = 76762;
                ctx.R4 = ctx.R3 + ctx.R4;
                AGBModern.Memory.Write32(ctx.R13 + 24, ctx.R4);
                ctx.R0 = 76780;
                ctx.R0 = ctx.R3 + ctx.R0;
                AGBModern.Memory.Write32(ctx.R13 + 28, ctx.R0);
                ctx.R1 = 76798;
                ctx.R1 = ctx.R3 + ctx.R1;
                AGBModern.Memory.Write32(ctx.R13 + 32, ctx.R1);
                // The countdown starts at 22 and the loop leaves once it goes below zero, so each
                // column gets 23 rows.
                ctx.R4 = 22;
                AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R4);
                // Each pass writes one halfword and moves down one destination row and one block
                // row.
                while (true) {
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(12, 1, 3, 1, 3);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = 31;
                    ctx.R1 = ctx.R9;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R9 = ctx.R1;
                    // Destination = 33736760 + column*2 + (R9 & 31)*64, so rows are 64 bytes apart
                    // and wrap after 32. For example, column 5 with R9 = 33 writes to 33736760 +
                    // 10 + 64 = 33736834.
                    ctx.R0 = ctx.R1 << 6;
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 48, 1226066196);
                    ctx.R0 = ctx.R4 + ctx.R0;
                    ctx.R1 = 33736760;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R2, 839266822);
                    AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    // Moves the source pointer by 6 bytes, one row of three halfwords within the
                    // block.
                    ctx.R2 = ctx.R2 + 6;
                    ctx.R4 = 1;
                    ctx.R9 = ctx.R9 + ctx.R4;
                    // R8 counts rows inside the current block. When it reaches 3 the block is used
                    // up and the tile below it is fetched.
                    ctx.R8 = ctx.R8 + ctx.R4;
                    ctx.R0 = ctx.R8;
                    uint _08003b42_value = ctx.R0 - 3;
                    ctx.Z = _08003b42_value == 0;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 5, 0, 2);
                        ctx.R1 = 0;
                        // Starts the next block at row 0, advances the second GetTile coordinate
                        // at frame offset 20, and sets R7 back to the block column alone.
                        ctx.R8 = ctx.R1;
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 20, 2449838597);
                        ctx.R2 = ctx.R2 + 1;
                        AGBModern.Memory.Write32(ctx.R13 + 20, ctx.R2);
                        ctx.R7 = ctx.R10;
                        // The next GetTile call uses the same first coordinate and the advanced
                        // second coordinate.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 16, 2467140365);
                        uint _08003b46_key = ctx.R2;
                        uint _08003b46_val = 0;
                        uint _08003b46_result = _08003b46_key + _08003b46_val;
                        ctx.N = (int)_08003b46_result < 0;
                        ctx.Z = _08003b46_result == 0;
                        ctx.C = _08003b46_result < _08003b46_key;
                        ctx.V = (int)((_08003b46_key ^ _08003b46_result) & (_08003b46_val ^ _08003b46_result)) < 0;
                        ctx.R1 = _08003b46_result;
                        AGBModern.Memory.Write32(ctx.R13 + 52, ctx.R3);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134521043;
                        Funcs.GetTile(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134521042)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        ctx.R5 = ctx.R0;
                        ctx.R2 = LibRecomp.Loads.Halfword(ctx.R5, 1074806800);
                        ctx.R0 = 32;
                        // Here bit 5 is tested before bit 12, the opposite order from the first
                        // tile of each column. A flags halfword with both bits set therefore picks
                        // the 76762 table here but the 76780 table there.
                        ctx.R0 = ctx.R0 & ctx.R2;
                        ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 52, 3490566157);
                        uint _08003b5a_value = ctx.R0;
                        ctx.Z = _08003b5a_value == 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // The precomputed offset already includes R10*2, so adding base gives
                            // the finished source pointer.
                            ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 24, 3764576354);
                            ctx.R2 = ctx.R6 + ctx.R4;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_13;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R1 = 128;
                        ctx.R1 = ctx.R1 << 5;
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 & ctx.R2;
                        uint _08003b6c_value = ctx.R0;
                        ctx.Z = _08003b6c_value == 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 28, 3763265614);
                            ctx.R2 = ctx.R6 + ctx.R4;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_13;
                        }
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // A nonzero flag byte at frame offset 0 skips the remaining tests and
                        // takes the record's byte-8 table.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 3510882627);
                        uint _08003b7c_value = ctx.R0;
                        ctx.Z = _08003b7c_value == 0;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R5 + 4, 1074282504);
                            ctx.R0 = 4;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            uint _08003b86_value = ctx.R0;
                            ctx.Z = _08003b86_value == 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 32, 3762544707);
                                ctx.R2 = ctx.R6 + ctx.R4;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_13;
                            }
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // As in the first tile's logic, a nonzero word at record offset 20
                            // goes to GetEntityType, and a zero word goes on to the bit 9 test.
                            ctx.R4 = LibRecomp.Loads.Word(ctx.R5 + 20, 3492073508);
                            uint _08003b96_value = ctx.R4;
                            ctx.Z = _08003b96_value == 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                                uint _08003b9e_key = ctx.R4;
                                uint _08003b9e_val = 0;
                                uint _08003b9e_result = _08003b9e_key + _08003b9e_val;
                                ctx.N = (int)_08003b9e_result < 0;
                                ctx.Z = _08003b9e_result == 0;
                                ctx.C = _08003b9e_result < _08003b9e_key;
                                ctx.V = (int)((_08003b9e_key ^ _08003b9e_result) & (_08003b9e_val ^ _08003b9e_result)) < 0;
                                ctx.R0 = _08003b9e_result;
                                AGBModern.Memory.Write32(ctx.R13 + 52, ctx.R3);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134521139;
                                Funcs.GetEntityType(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134521138)) {
                                    return;
                                }
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 52, 3507605777);
                                // A result other than 2 goes to L_14, which uses the record's
                                // byte-8 table.
                                uint _08003bb6_value = ctx.R0 - 2;
                                ctx.Z = _08003bb6_value == 0;
                                if (!ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R0 = ctx.R4;
                                    ctx.R0 = ctx.R0 + 32;
                                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3506622722);
                                    uint _08003bca_value = ctx.R0;
                                    ctx.Z = _08003bca_value == 0;
                                    if (!ctx.Z) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 4, 3490304009);
                                        uint _08003bd4_value = ctx.R0;
                                        ctx.Z = _08003bd4_value == 0;
                                        if (ctx.Z) {
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            goto L_14;
                                        }
                                    }
                                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 112, 13107400);
                                    // The byte behind the pointer at offset 112, times 18, is
                                    // combined with 76312 at L_12.
                                    ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 406853696);
                                    ctx.R0 = ctx.R1 << 3;
                                    ctx.R0 = ctx.R0 + ctx.R1;
                                    ctx.R0 = ctx.R0 << 1;
                                    ctx.R1 = 76312;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L_12;
                                }
                            // Builds the full source address directly, using R7, which equals R10
                            // at this point.
                            L_14:
                                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 2, 0, 2);
                                ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 8, 403249161);
                                ctx.R1 = ctx.R0 << 3;
                                ctx.R1 = ctx.R1 + ctx.R0;
                                ctx.R1 = ctx.R1 << 1;
                                ctx.R2 = 71812;
                                ctx.R1 = ctx.R1 + ctx.R2;
                                ctx.R1 = ctx.R6 + ctx.R1;
                                ctx.R0 = ctx.R7 << 1;
                                ctx.R2 = ctx.R1 + ctx.R0;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_13;
                            }
                            // Bit 9 with the shared halfword at base+14866 gives the table offset,
                            // the same as in the first tile's logic.
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            ctx.R4 = 128;
                            ctx.R4 = ctx.R4 << 2;
                            ctx.R0 = ctx.R4;
                            ctx.R0 = ctx.R0 & ctx.R2;
                            uint _08003bde_value = ctx.R0;
                            ctx.Z = _08003bde_value == 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(6, 2, 3, 0, 3);
                                ctx.R1 = 14866;
                                ctx.R0 = ctx.R6 + ctx.R1;
                                ctx.R2 = 0;
                                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R2, 406853696);
                                ctx.R0 = ctx.R1 << 3;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R0 = ctx.R0 << 1;
                                ctx.R4 = 76312;
                                ctx.R0 = ctx.R0 + ctx.R4;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_15;
                            }
                        }
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 2);
                        // Default case, and also where a nonzero flag byte at frame offset 0
                        // lands: the record's byte at offset 8, times 18, plus 71812.
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R5 + 8, 406853696);
                        ctx.R0 = ctx.R1 << 3;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R1 = 71812;
                    L_12:
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 + ctx.R1;
                    // R3 was reloaded from the spill slot and still holds R10*2 from the column
                    // setup, so the source is base + offset + R10*2.
                    L_15:
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = ctx.R6 + ctx.R0;
                        ctx.R2 = ctx.R0 + ctx.R3;
                    }
                L_13:
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    // Decrements the row countdown. Subtracting zero leaves V false, so the loop
                    // exits once the value is negative; 22 steps down to -1 after 23 rows.
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 12, 2483262467);
                    ctx.R4 = ctx.R4 - 1;
                    AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R4);
                    uint _08003bea_key = ctx.R4;
                    uint _08003bea_val = 0;
                    uint _08003bea_result = _08003bea_key - _08003bea_val;
                    ctx.N = (int)_08003bea_result < 0;
                    ctx.V = (int)((_08003bea_key ^ _08003bea_val) & (_08003bea_key ^ _08003bea_result)) < 0;
                    if (ctx.N != ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                // Takes the next destination column and the next block column saved before the row
                // loop.
                ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 44, 1182942850);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 40, 671295491);
                ctx.R10 = ctx.R0;
                // After block column 2 the block column wraps to 0 and the first GetTile
                // coordinate advances. Every three destination columns therefore move one tile
                // across.
                uint _08003bf2_value = ctx.R0 - 3;
                ctx.Z = _08003bf2_value == 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    ctx.R1 = 0;
                    ctx.R10 = ctx.R1;
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 16, 2449773060);
                    ctx.R2 = ctx.R2 + 1;
                    AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R2);
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // The counter is stored back, and the loop ends once it is greater than 30 as a
                // signed value (Z clear and N equal to V). Counting up from 0, that makes 31
                // columns.
                ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 36, 740174878);
                AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R4);
                uint _08003c24_key = ctx.R4;
                uint _08003c24_val = 30;
                uint _08003c24_value = _08003c24_key - _08003c24_val;
                ctx.N = (int)_08003c24_value < 0;
                ctx.Z = _08003c24_value == 0;
                ctx.C = _08003c24_key >= _08003c24_val;
                ctx.V = (int)((_08003c24_key ^ _08003c24_val) & (_08003c24_key ^ _08003c24_value)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _08003c2e_value = 3;
            ctx.N = (int)_08003c2e_value < 0;
            ctx.Z = _08003c2e_value == 0;
            // 3 goes in R0 as the argument to ScheduleBgTilemapCopy, with N and Z set from it.
            ctx.R0 = _08003c2e_value;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134521309;
            Funcs.ScheduleBgTilemapCopy(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134521308)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releases the 56-byte frame, then pops the three saved copies of R8 to R10 through R3
            // to R5 and moves them back.
            ctx.R13 = ctx.R13 + 56;
            uint stackValue2 = ctx.R13;
            uint stackTmp4 = stackValue2;
            ctx.R3 = AGBModern.Memory.Read32(stackTmp4, 1184974497);
            ctx.R4 = AGBModern.Memory.Read32(stackTmp4 + 4, 1184974497);
            ctx.R5 = AGBModern.Memory.Read32(stackTmp4 + 8, 1184974497);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackTmp4, 3);
            ctx.R13 = stackValue2 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint stackValue3 = ctx.R13;
            uint stackTmp5 = stackValue3;
            // Restores R4 to R7 from the first push.
            ctx.R4 = AGBModern.Memory.Read32(stackTmp5, 1191200512);
            ctx.R5 = AGBModern.Memory.Read32(stackTmp5 + 4, 1191200512);
            ctx.R6 = AGBModern.Memory.Read32(stackTmp5 + 8, 1191200512);
            ctx.R7 = AGBModern.Memory.Read32(stackTmp5 + 12, 1191200512);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackTmp5, 4);
            ctx.R13 = stackValue3 + 16;
            uint stackValue4 = ctx.R13;
            uint stackTmp6 = stackValue4;
            // The saved entry return address is popped into R0 as the exit target.
            ctx.R0 = AGBModern.Memory.Read32(stackTmp6, 411310212);
            ctx.R13 = stackValue4 + 4;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1) != 0);
            // When the target matches the entry return address, the method simply returns to its
            // caller. Otherwise the unsigned subtraction throws JumpError only for targets within
            // 794 bytes from 134520534, and any other target, including lower ones that wrap to
            // large values, is handed to IndirectJump.
            if ((target & ~(uint)1) != overrideCheck) {
                if ((target & ~(uint)1) - 134520534 < 794) {
                    throw LibRecomp.Recomp.JumpError("UpdateTrapsVisibility", 134521322, target);
                }

                LibRecomp.Recomp.IndirectJump(ctx, target);
                return;
            }
        }
    }
}
