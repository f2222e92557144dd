/*
 * Takes a pointer in R0 and reads a column from its signed halfword at +4 and a row from +6. It
 * gives up early if the tile one row above lacks bit 0x1000, or if a flag byte at offset 0x3A09
 * behind the pointer stored at 0x203b418 is already set. Otherwise it walks a window of 41 rows by
 * 41 columns around the position twice. The first pass rewrites tiles that fall in an 8-by-8 block
 * anchored by words at base+0xE250 and base+0xE254; the second pass passes the same positions to
 * sub_80498A8. It then sets the flag byte, clears bits in the tile above, runs several follow-up
 * calls, logs a message and waits. Values pass through the ctx registers, emulated memory and a
 * 20-byte frame on the emulated stack, while every block charges its cost to Scheduler.Cycles.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;
using RecompiledFuncs;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// On exit R4–R10 hold their entry values again, restored from the pushes at entry by
            /// the pops at L_return. R0 ends up holding the popped return address rather than a
            /// result, and R1–R3 and the flags keep whatever the last steps left in them.
            /// </summary>
            public static void sub_8051E7C(RecompContext ctx) {
                // _funcPC is the caller's return address with bit 0 masked off. At the exit, the
                // popped return address is compared with it to choose between a plain return and
                // an indirect jump.
                uint _funcPC = ctx.R14 & ~1u;
                // Each block adds its cost to Scheduler.Cycles before it runs. Once the total
                // reaches Scheduler.NextEvent, pending events are handled, both here at entry and
                // at the top of each loop iteration, so the long tile loops below still let
                // scheduled events run.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 4, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and R14 as five words below the stack pointer, lowest register at
                // the lowest address. The pops at L_return read them back in this order. The local
                // named lr holds a copy of the stack pointer, not the link register.
                uint lr = ctx.R13;
                Memory.Write32(lr - 20, ctx.R4);
                Memory.Write32(lr - 20 + 0x4, ctx.R5);
                Memory.Write32(lr - 20 + 0x8, ctx.R6);
                Memory.Write32(lr - 20 + 0xc, ctx.R7);
                Memory.Write32(lr - 20 + 0x10, ctx.R14);
                // The cost of the five consecutive stores is adjusted through SequentialSaving,
                // which is subtracted from the running total; the same adjustment follows each
                // multi-word store or load in this method.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(lr - 20, 5);
                ctx.R13 = lr - 20;
                // R8–R10 are copied into R5–R7 and pushed as three more words. L_return pops them
                // into R3–R5 and moves them back, so all of R8–R10 survive the call even though
                // R8–R10 are used as scratch below.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                lr = ctx.R13;
                Memory.Write32(lr - 12, ctx.R5);
                Memory.Write32(lr - 12 + 0x4, ctx.R6);
                Memory.Write32(lr - 12 + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(lr - 12, 3);
                ctx.R13 = lr - 12;
                // Reserves a 20-byte local frame with these slots: [SP] holds the fifth argument
                // for PlaceFixedRoomTile, [SP+4] the packed position, [SP+8] the pointer to the
                // tile above the position, [SP+0xc] the room byte, and [SP+0x10] the next row
                // index.
                ctx.R13 = ctx.R13 - 20;
                // R9 keeps the argument pointer for the whole method, because R0 is reused for
                // every call's arguments and results and the position fields are reread from R9
                // many times.
                ctx.R9 = ctx.R0;
                ctx.R1 = 0x4;
                // The column from +4 becomes R0 and the row from +6 minus 1 becomes R1 for
                // GetTileMut, so the first lookup is for the tile one row above the position.
                // Example: column 10, row 5 looks up (10, 4).
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 587604742u);
                ctx.R2 = ctx.R9;
                ctx.R3 = 0x6;
                ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 4160223223u);
                // Each subtraction sets N, Z, C and V the way a flag-setting subtract does. The
                // branches below read those flags: N equal to V means signed greater-or-equal, and
                // N different from V means signed less-than.
                uint _rd = ctx.R1;
                uint _rm = 0x1;
                uint _res = _rd - _rm;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.C = _rd >= _rm;
                ctx.V = ((_rd ^ _rm) & (_rd ^ _res)) >> 31 != 0;
                ctx.R1 = _res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl GetTileMut
                ctx.R14 = 0x8051e9a + 1;
                GetTileMut(ctx);
                // After each call, if unwinding is in progress and TryResumeAt does not accept
                // this return address, the method returns at once. In that case it skips the rest
                // of its work and does not restore the saved registers or the frame.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8051e9a)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 1, 0);
                // The tile pointer is kept at [SP+8] because R0 is overwritten by the next steps.
                // It is reloaded near the end to clear bits in that same tile.
                Memory.Write32(ctx.R13 + 0x8, ctx.R0);
                // Bit 0x1000 (0x80 shifted left by 5) of the tile's first halfword picks the path.
                // When the bit is clear, the short branch logs a message and returns; when it is
                // set, the method goes on to the flag-byte check.
                ctx.R1 = Halfword(ctx.R0, 20971840u);
                ctx.R0 = 0x80;
                ctx.R0 = ctx.R0 << 5;
                ctx.R0 = ctx.R0 & ctx.R1;
                _rd = ctx.R0;
                _rm = 0x0;
                _res = _rd - _rm;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.C = _rd >= _rm;
                ctx.V = ((_rd ^ _rm) & (_rd ^ _res)) >> 31 != 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Bit clear: the word read from 0x80fddf0 goes in R1 with the argument pointer
                    // in R0 to the logging call. Control then jumps to L_return without touching
                    // any tile or the flag byte.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = 0x80fddf0;
                    ctx.R1 = Word(ctx.R0, 4026593280u);
                    ctx.R0 = ctx.R9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl LogMessageByIdWithPopupCheckUser
                    ctx.R14 = 0x8051eb2 + 1;
                    // As after every call here, the resume check follows the logging call. When it
                    // returns early, L_return is skipped along with the rest of the method.
                    LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8051eb2)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_return;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                // The byte at offset 0x3A09 behind the pointer stored at 0x203b418 acts as a
                // once-only flag. A nonzero value sends control to L_alreadyOpened. The end of the
                // main path writes 1 there, so any later call that passes the bit test takes the
                // short branch instead.
                ctx.R0 = 0x203b418;
                ctx.R0 = Word(ctx.R0, 406853696u);
                ctx.R1 = 0x3A09;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Memory.Read8(ctx.R0, 3489714176u);
                _rd = ctx.R0;
                _rm = 0x0;
                _res = _rd - _rm;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.C = _rd >= _rm;
                ctx.V = ((_rd ^ _rm) & (_rd ^ _res)) >> 31 != 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_alreadyOpened;
                }
                // Builds a packed position word. The low 16 bits are the unsigned halfword at +4
                // and the high 16 bits are the halfword at +6 minus 1. Example: column 10, row 5
                // gives 0x0004000A. It is stored at [SP+4], and its address is later handed to
                // sub_80429FC.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
                ctx.R2 = ctx.R9;
                ctx.R1 = Halfword(ctx.R2 + 0x6, 67699721u);
                _rd = ctx.R1;
                _rm = 0x1;
                _res = _rd - _rm;
                // Only V is updated by this subtraction; N and Z are set further down from the OR
                // result.
                ctx.V = ((_rd ^ _rm) & (_rd ^ _res)) >> 31 != 0;
                ctx.R1 = _res;
                uint _shifted = ctx.R1 << 16;
                // C takes bit 16 of the value before the shift, which is the last bit moved out by
                // a 16-place left shift.
                ctx.C = (ctx.R1 & 0x10000u) != 0;
                ctx.R1 = _shifted;
                ctx.R0 = Halfword(ctx.R2 + 0x4, 2416021505u);
                ctx.R0 = ctx.R0 | ctx.R1;
                _rd = ctx.R0;
                ctx.N = (int)_rd < 0;
                ctx.Z = _rd == 0;
                ctx.R0 = _rd;
                Memory.Write32(ctx.R13 + 0x4, ctx.R0);
                ctx.R0 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl GetEntityRoom
                ctx.R14 = 0x8051edc + 1;
                // GetEntityRoom receives the argument pointer. Only the low byte of its result is
                // kept, because shifting left then right by 24 zero-extends it. That byte is saved
                // at [SP+0xc] for the per-tile write at the end of the first pass.
                GetEntityRoom(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8051edc)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                Memory.Write32(ctx.R13 + 0xc, ctx.R0);
                ctx.R3 = ctx.R9;
                ctx.R1 = 0x6;
                // Sets up the row loop: R6 starts at row minus 21, and the check at
                // L_outerRowCheck repeats while R6 is at most row plus 19, which gives 41 rows.
                // For row 5 that covers rows -16 through 24; the arithmetic is unsigned but the
                // comparisons are signed.
                ctx.R0 = SignedHalfword(ctx.R3 + ctx.R1, 1041579541u);
                ctx.R6 = ctx.R0;
                ctx.R6 = ctx.R6 - 21;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Jumps to the bound check first, so the row body runs only when the start row
                // does not exceed the end row.
                goto L_outerRowCheck;
                L_outerRow: ;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Each row rereads the column from the argument. The columns then run from column
                // minus 20 to column plus 20, 41 in all, which is a different spread from the
                // rows.
                ctx.R2 = ctx.R9;
                ctx.R3 = 0x4;
                ctx.R0 = SignedHalfword(ctx.R2 + ctx.R3, 1024736532u);
                ctx.R5 = ctx.R0;
                ctx.R5 = ctx.R5 - 20;
                // R0 becomes the end column, column plus 20, for the entry test only; the
                // increment step rereads that bound from the argument every time.
                ctx.R0 = ctx.R0 + 20;
                ctx.R1 = ctx.R6 + 1;
                // The next row index, R6 plus 1, is saved at [SP+0x10]. After the column loop, R6
                // is reloaded from this slot rather than incremented in place.
                Memory.Write32(ctx.R13 + 0x10, ctx.R1);
                uint _rn = ctx.R5;
                _rm = ctx.R0;
                _res = _rn - _rm;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.V = ((_rn ^ _rm) & (_rn ^ _res)) >> 31 != 0;
                // Z clear with N equal to V means the start column is signed greater than the end
                // column, and in that case the column loop is skipped. Example: 3 minus 7 is
                // negative without overflow, so N is set, V is clear, and 3 counts as less than 7.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    // R10 holds the address 0x203b418 itself. Each iteration dereferences it again
                    // to get the current base pointer into R3.
                    ctx.R2 = 0x203b418;
                    ctx.R10 = ctx.R2;
                    while (true) {
                        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 2, 4, 1, 4);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = ctx.R10;
                        // R8 and R7 become the column and the row measured from the words at
                        // base+0xE250 and base+0xE254. Example: if those words are 12 and 30,
                        // column 15 and row 33 give offsets 3 and 3.
                        ctx.R3 = Word(ctx.R0, 408426584u);
                        ctx.R1 = 0xE250;
                        ctx.R0 = ctx.R3 + ctx.R1;
                        ctx.R1 = Word(ctx.R0, 1183860368u);
                        ctx.R2 = ctx.R5 - ctx.R1;
                        ctx.R8 = ctx.R2;
                        ctx.R2 = 0xE254;
                        ctx.R0 = ctx.R3 + ctx.R2;
                        ctx.R2 = Word(ctx.R0, 1178617408u);
                        ctx.R7 = ctx.R6 - ctx.R2;
                        ctx.R0 = ctx.R8;
                        _rd = ctx.R0;
                        _rm = 0x0;
                        _res = _rd - _rm;
                        ctx.N = (int)_res < 0;
                        ctx.V = ((_rd ^ _rm) & (_rd ^ _res)) >> 31 != 0;
                        // A tile gets through only if all of these hold: both offsets lie in 0 to
                        // 7, the column is at least the E250 word plus 1, the row is at least the
                        // E254 word plus 1, the column is below the E258 word minus 1, and the row
                        // is below the E25C word minus 1. Any failed test skips to the column
                        // increment. Taken together, these tests make both offsets at least 1.
                        if (ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            _rd = ctx.R7;
                            _rm = 0x0;
                            _res = _rd - _rm;
                            ctx.N = (int)_res < 0;
                            ctx.V = ((_rd ^ _rm) & (_rd ^ _res)) >> 31 != 0;
                            if (ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                _rd = ctx.R0;
                                _rm = 0x7;
                                _res = _rd - _rm;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.V = ((_rd ^ _rm) & (_rd ^ _res)) >> 31 != 0;
                                // Z clear with N equal to V means the offset is greater than 7, so
                                // offsets 0 through 7 continue and 8 or more are rejected.
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    _rd = ctx.R7;
                                    _rm = 0x7;
                                    _res = _rd - _rm;
                                    ctx.N = (int)_res < 0;
                                    ctx.Z = _res == 0;
                                    ctx.V = ((_rd ^ _rm) & (_rd ^ _res)) >> 31 != 0;
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        // Lower bound test on the absolute column: the column must
                                        // be at least the E250 word plus 1, and a smaller column
                                        // is rejected.
                                        ctx.R0 = ctx.R1 + 1;
                                        _rn = ctx.R5;
                                        _rm = ctx.R0;
                                        _res = _rn - _rm;
                                        ctx.N = (int)_res < 0;
                                        ctx.V = ((_rn ^ _rm) & (_rn ^ _res)) >> 31 != 0;
                                        if (ctx.N != ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            ctx.R0 = ctx.R2 + 1;
                                            _rn = ctx.R6;
                                            _rm = ctx.R0;
                                            _res = _rn - _rm;
                                            ctx.N = (int)_res < 0;
                                            ctx.V = ((_rn ^ _rm) & (_rn ^ _res)) >> 31 != 0;
                                            if (ctx.N != ctx.V) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                                                // Upper bound: the word at base+0xE258 minus 1 must
                                                // be greater than the column. Example: if the word
                                                // is 40, columns up to 38 pass and column 39 is
                                                // rejected.
                                                ctx.R1 = 0xE258;
                                                ctx.R0 = ctx.R3 + ctx.R1;
                                                ctx.R0 = Word(ctx.R0, 1116029573u);
                                                ctx.R0 = ctx.R0 - 1;
                                                _rn = ctx.R5;
                                                _rm = ctx.R0;
                                                _res = _rn - _rm;
                                                ctx.N = (int)_res < 0;
                                                ctx.V = ((_rn ^ _rm) & (_rn ^ _res)) >> 31 != 0;
                                                // N equal to V here means the column is greater than
                                                // or equal to the limit, so that case skips the
                                                // tile.
                                                if (ctx.N == ctx.V) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                                                    ctx.R2 = 0xE25C;
                                                    ctx.R0 = ctx.R3 + ctx.R2;
                                                    ctx.R0 = Word(ctx.R0, 1116095110u);
                                                    ctx.R0 = ctx.R0 - 1;
                                                    _rn = ctx.R6;
                                                    _rm = ctx.R0;
                                                    _res = _rn - _rm;
                                                    ctx.N = (int)_res < 0;
                                                    ctx.V = ((_rn ^ _rm) & (_rn ^ _res)) >> 31 != 0;
                                                    if (ctx.N == ctx.V) {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    } else {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                        // Adding zero copies the row into R1 and sets the
                                                        // flags. GetTileMut gets the column in R0 and the
                                                        // row in R1, and its returned pointer is kept in R4
                                                        // for every write that follows.
                                                        ctx.R0 = ctx.R5;
                                                        _rn = ctx.R6;
                                                        _rm = 0x0;
                                                        _res = _rn + _rm;
                                                        ctx.N = (int)_res < 0;
                                                        ctx.Z = _res == 0;
                                                        ctx.C = _res < _rn;
                                                        ctx.V = ((_rn ^ _res) & (_rm ^ _res)) >> 31 != 0;
                                                        ctx.R1 = _res;
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        // bl GetTileMut
                                                        ctx.R14 = 0x8051f64 + 1;
                                                        GetTileMut(ctx);
                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8051f64)) return;
                                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                                                        ctx.R4 = ctx.R0;
                                                        // Bit 0x100 (0x80 shifted left by 1) of the tile's
                                                        // first halfword gates the table copy. When the bit
                                                        // is clear, the tile keeps its halfwords at 0 and 4,
                                                        // but the later call and writes still apply.
                                                        ctx.R0 = Halfword(ctx.R4, 5963867u);
                                                        ctx.R3 = 0x80;
                                                        ctx.R3 = ctx.R3 << 1;
                                                        ctx.R1 = ctx.R3;
                                                        ctx.R0 = ctx.R0 & ctx.R1;
                                                        _rd = ctx.R0;
                                                        ctx.Z = _rd == 0;
                                                        if (ctx.Z) {
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        } else {
                                                            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(11, 2, 3, 3, 4);
                                                            // The record address is base + R7*24 + R8*192, built
                                                            // from shifts and adds as (R7*2+R7)<<3 and
                                                            // (R8*2+R8)<<6. That amounts to 24-byte records with
                                                            // 8 of them per column offset. Example: R8 2 and R7
                                                            // 3 give 384 + 72 = 456.
                                                            ctx.R0 = ctx.R10;
                                                            ctx.R2 = Word(ctx.R0, 432609737u);
                                                            ctx.R1 = ctx.R7 << 1;
                                                            ctx.R1 = ctx.R1 + ctx.R7;
                                                            ctx.R1 = ctx.R1 << 3;
                                                            ctx.R3 = ctx.R8;
                                                            ctx.R0 = ctx.R3 << 1;
                                                            ctx.R0 = ctx.R0 + ctx.R8;
                                                            ctx.R0 = ctx.R0 << 6;
                                                            ctx.R1 = ctx.R1 + ctx.R0;
                                                            ctx.R2 = ctx.R2 + ctx.R1;
                                                            ctx.R1 = 0xE27C;
                                                            ctx.R0 = ctx.R2 + ctx.R1;
                                                            // Halfwords at record+0xE27C and record+0xE280 are
                                                            // copied to tile offsets 0 and 4.
                                                            ctx.R0 = Halfword(ctx.R0, 1263618897u);
                                                            Memory.Write16(ctx.R4, (ushort)ctx.R0);
                                                            ctx.R3 = 0xE280;
                                                            ctx.R2 = ctx.R2 + ctx.R3;
                                                            ctx.R0 = Halfword(ctx.R2, 1179731537u);
                                                            Memory.Write16(ctx.R4 + 0x4, (ushort)ctx.R0);
                                                        }
                                                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 2, 4, 0, 3);
                                                        // Reads one byte at base + 0xE87C + R8*8 + R7, a
                                                        // byte table with 8 entries per column offset. For
                                                        // R8 2 and R7 3 the index is 19.
                                                        ctx.R1 = ctx.R10;
                                                        ctx.R0 = Word(ctx.R1, 13697233u);
                                                        ctx.R2 = ctx.R8;
                                                        ctx.R1 = ctx.R2 << 3;
                                                        ctx.R1 = ctx.R7 + ctx.R1;
                                                        ctx.R3 = 0xE87C;
                                                        ctx.R0 = ctx.R0 + ctx.R3;
                                                        ctx.R0 = ctx.R0 + ctx.R1;
                                                        ctx.R1 = Memory.Read8(ctx.R0, 2415955968u);
                                                        ctx.R0 = 0x1;
                                                        // Arguments for PlaceFixedRoomTile are R0 the tile,
                                                        // R1 the table byte, R2 the column and R3 the row.
                                                        // The value 1 is stored at [SP] as the fifth
                                                        // argument on the stack.
                                                        Memory.Write32(ctx.R13, ctx.R0);
                                                        ctx.R0 = ctx.R4;
                                                        ctx.R2 = ctx.R5;
                                                        _rn = ctx.R6;
                                                        _rm = 0x0;
                                                        _res = _rn + _rm;
                                                        ctx.N = (int)_res < 0;
                                                        ctx.Z = _res == 0;
                                                        ctx.C = _res < _rn;
                                                        ctx.V = ((_rn ^ _res) & (_rm ^ _res)) >> 31 != 0;
                                                        ctx.R3 = _res;
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        // bl PlaceFixedRoomTile
                                                        ctx.R14 = 0x8051fba + 1;
                                                        PlaceFixedRoomTile(ctx);
                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8051fba)) return;
                                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
                                                        // After the call, the low two bits of the halfword
                                                        // at tile+4 are set, leaving its other bits as they
                                                        // were.
                                                        ctx.R1 = Halfword(ctx.R4 + 0x4, 1124614920u);
                                                        ctx.R0 = 0x3;
                                                        ctx.R0 = ctx.R0 | ctx.R1;
                                                        Memory.Write16(ctx.R4 + 0x4, (ushort)ctx.R0);
                                                        // The room byte from [SP+0xc] is written to tile
                                                        // offset 9 unless it equals 0xFF; in that case the
                                                        // tile's byte at offset 9 is left unchanged.
                                                        ctx.R0 = Word(ctx.R13 + 0xc, 3489714176u);
                                                        _res = ctx.R0 - 0xFF;
                                                        ctx.Z = _res == 0;
                                                        if (ctx.Z) {
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        } else {
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                                            Memory.Write8(ctx.R4 + 0x9, (byte)ctx.R0);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Column step: R5 goes up by one, and the end bound (column plus 20) is
                        // reread from the argument each time. The loop leaves once R5 is signed
                        // greater than that bound.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R5 = ctx.R5 + 1;
                        ctx.R2 = ctx.R9;
                        ctx.R3 = 0x4;
                        ctx.R0 = SignedHalfword(ctx.R2 + ctx.R3, 1116029573u);
                        ctx.R0 = ctx.R0 + 20;
                        _rn = ctx.R5;
                        _rm = ctx.R0;
                        _res = _rn - _rm;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.V = ((_rn ^ _rm) & (_rn ^ _res)) >> 31 != 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Restores the next row from [SP+0x10] and rereads the row field, so that the
                // shared check below can add 19 to it.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 0, 2);
                ctx.R6 = Word(ctx.R13 + 0x10, 570827270u);
                ctx.R1 = ctx.R9;
                ctx.R2 = 0x6;
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 1116095110u);
                // Row loop test: repeat while R6 is at most row plus 19, since Z set or N
                // different from V means signed less-or-equal.
                L_outerRowCheck: ;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 19;
                _rn = ctx.R6;
                _rm = ctx.R0;
                _res = _rn - _rm;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.V = ((_rn ^ _rm) & (_rn ^ _res)) >> 31 != 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_outerRow;
                }
                // Second pass over the same 41-by-41 window with the same acceptance tests. This
                // time each accepted position goes to sub_80498A8 as column in R0 and row in R1,
                // and this pass neither reads nor writes the tile itself.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                ctx.R3 = ctx.R9;
                ctx.R1 = 0x6;
                ctx.R0 = SignedHalfword(ctx.R3 + ctx.R1, 1041579541u);
                ctx.R6 = ctx.R0;
                ctx.R6 = ctx.R6 - 21;
                ctx.R0 = ctx.R0 + 19;
                // R7 is set to 0x203b418 here and again in the column setup. The code after the
                // loops dereferences it to reach the flag byte.
                ctx.R7 = 0x203b418;
                _rn = ctx.R6;
                _rm = ctx.R0;
                _res = _rn - _rm;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.V = ((_rn ^ _rm) & (_rn ^ _res)) >> 31 != 0;
                // Skips the second pass if the start row exceeds the end row. For a row read as a
                // signed halfword, the start is always 40 below the end.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R2 = ctx.R9;
                        ctx.R3 = 0x4;
                        ctx.R0 = SignedHalfword(ctx.R2 + ctx.R3, 1024736532u);
                        ctx.R5 = ctx.R0;
                        ctx.R5 = ctx.R5 - 20;
                        ctx.R0 = ctx.R0 + 20;
                        ctx.R1 = ctx.R6 + 1;
                        Memory.Write32(ctx.R13 + 0x10, ctx.R1);
                        _rn = ctx.R5;
                        _rm = ctx.R0;
                        _res = _rn - _rm;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.V = ((_rn ^ _rm) & (_rn ^ _res)) >> 31 != 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                            ctx.R7 = 0x203b418;
                            while (true) {
                                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 3, 4, 2, 4);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                // In this pass the base pointer is read straight from 0x203b418
                                // into R4. The column offset goes in R1 and the row offset in R0,
                                // instead of R8 and R7.
                                ctx.R0 = 0x203b418;
                                ctx.R4 = Word(ctx.R0, 413145248u);
                                ctx.R2 = 0xE250;
                                ctx.R0 = ctx.R4 + ctx.R2;
                                ctx.R2 = Word(ctx.R0, 1261128491u);
                                ctx.R1 = ctx.R5 - ctx.R2;
                                ctx.R3 = 0xE254;
                                ctx.R0 = ctx.R4 + ctx.R3;
                                ctx.R3 = Word(ctx.R0, 687876352u);
                                ctx.R0 = ctx.R6 - ctx.R3;
                                _rd = ctx.R1;
                                _rm = 0x0;
                                _res = _rd - _rm;
                                ctx.N = (int)_res < 0;
                                ctx.V = ((_rd ^ _rm) & (_rd ^ _res)) >> 31 != 0;
                                // The same chain as the first pass: offsets 0 to 7, at least the
                                // E250 and E254 words plus 1, and below the E258 and E25C words
                                // minus 1.
                                if (ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    _rd = ctx.R0;
                                    _rm = 0x0;
                                    _res = _rd - _rm;
                                    ctx.N = (int)_res < 0;
                                    ctx.V = ((_rd ^ _rm) & (_rd ^ _res)) >> 31 != 0;
                                    if (ctx.N != ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        _rd = ctx.R1;
                                        _rm = 0x7;
                                        _res = _rd - _rm;
                                        ctx.N = (int)_res < 0;
                                        ctx.Z = _res == 0;
                                        ctx.V = ((_rd ^ _rm) & (_rd ^ _res)) >> 31 != 0;
                                        if (!ctx.Z && ctx.N == ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            _rd = ctx.R0;
                                            _rm = 0x7;
                                            _res = _rd - _rm;
                                            ctx.N = (int)_res < 0;
                                            ctx.Z = _res == 0;
                                            ctx.V = ((_rd ^ _rm) & (_rd ^ _res)) >> 31 != 0;
                                            if (!ctx.Z && ctx.N == ctx.V) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                ctx.R0 = ctx.R2 + 1;
                                                _rn = ctx.R5;
                                                _rm = ctx.R0;
                                                _res = _rn - _rm;
                                                ctx.N = (int)_res < 0;
                                                ctx.V = ((_rn ^ _rm) & (_rn ^ _res)) >> 31 != 0;
                                                if (ctx.N != ctx.V) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                    ctx.R0 = ctx.R3 + 1;
                                                    _rn = ctx.R6;
                                                    _rm = ctx.R0;
                                                    _res = _rn - _rm;
                                                    ctx.N = (int)_res < 0;
                                                    ctx.V = ((_rn ^ _rm) & (_rn ^ _res)) >> 31 != 0;
                                                    if (ctx.N != ctx.V) {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    } else {
                                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                                                        ctx.R1 = 0xE258;
                                                        ctx.R0 = ctx.R4 + ctx.R1;
                                                        ctx.R0 = Word(ctx.R0, 1116029573u);
                                                        ctx.R0 = ctx.R0 - 1;
                                                        _rn = ctx.R5;
                                                        _rm = ctx.R0;
                                                        _res = _rn - _rm;
                                                        ctx.N = (int)_res < 0;
                                                        ctx.V = ((_rn ^ _rm) & (_rn ^ _res)) >> 31 != 0;
                                                        if (ctx.N == ctx.V) {
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        } else {
                                                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                                                            ctx.R2 = 0xE25C;
                                                            ctx.R0 = ctx.R4 + ctx.R2;
                                                            ctx.R0 = Word(ctx.R0, 1116095110u);
                                                            ctx.R0 = ctx.R0 - 1;
                                                            _rn = ctx.R6;
                                                            _rm = ctx.R0;
                                                            _res = _rn - _rm;
                                                            ctx.N = (int)_res < 0;
                                                            ctx.V = ((_rn ^ _rm) & (_rn ^ _res)) >> 31 != 0;
                                                            if (ctx.N == ctx.V) {
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            } else {
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                                // Passes the absolute column in R0 and the absolute
                                                                // row in R1, copied through an add of zero that also
                                                                // sets the flags.
                                                                ctx.R0 = ctx.R5;
                                                                _rn = ctx.R6;
                                                                _rm = 0x0;
                                                                _res = _rn + _rm;
                                                                ctx.N = (int)_res < 0;
                                                                ctx.Z = _res == 0;
                                                                ctx.C = _res < _rn;
                                                                ctx.V = ((_rn ^ _res) & (_rm ^ _res)) >> 31 != 0;
                                                                ctx.R1 = _res;
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                // bl sub_80498A8
                                                                ctx.R14 = 0x805205e + 1;
                                                                Funcs.sub_80498A8(ctx);
                                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805205e)) return;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Column step for the second pass, with the same reread bound of
                                // column plus 20.
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                                ctx.R5 = ctx.R5 + 1;
                                ctx.R3 = ctx.R9;
                                ctx.R1 = 0x4;
                                ctx.R0 = SignedHalfword(ctx.R3 + ctx.R1, 1116029573u);
                                ctx.R0 = ctx.R0 + 20;
                                _rn = ctx.R5;
                                _rm = ctx.R0;
                                _res = _rn - _rm;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.V = ((_rn ^ _rm) & (_rn ^ _res)) >> 31 != 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        // Reloads the saved next row and leaves the row loop once it is signed
                        // greater than row plus 19.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        ctx.R6 = Word(ctx.R13 + 0x10, 587604742u);
                        ctx.R2 = ctx.R9;
                        ctx.R3 = 0x6;
                        ctx.R0 = SignedHalfword(ctx.R2 + ctx.R3, 1116095110u);
                        ctx.R0 = ctx.R0 + 19;
                        _rn = ctx.R6;
                        _rm = ctx.R0;
                        _res = _rn - _rm;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.V = ((_rn ^ _rm) & (_rn ^ _res)) >> 31 != 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Sets the flag byte at base+0x3A09 to 1, so the check near the start sends any
                // later call to L_alreadyOpened.
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(6, 4, 5, 4, 3);
                ctx.R0 = Word(ctx.R7, 406853696u);
                ctx.R1 = 0x3A09;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 0x1;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // Reloads the tile above the position from [SP+8] and ANDs its first halfword with
                // 0xEFEF, which clears bits 0x1000 and 0x0010. Bit 0x1000 is the one tested at the
                // start, so that tile no longer passes that test.
                ctx.R2 = Word(ctx.R13 + 0x8, 1209419798u);
                ctx.R1 = Halfword(ctx.R2, 1074282504u);
                ctx.R0 = 0xEFEF;
                ctx.R0 = ctx.R0 & ctx.R1;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                // sub_80498A8 is then called with column in R0 and row minus 1 in R1, the same
                // coordinates that GetTileMut received first.
                ctx.R3 = ctx.R9;
                ctx.R1 = 0x4;
                ctx.R0 = SignedHalfword(ctx.R3 + ctx.R1, 1587109529u);
                ctx.R2 = 0x6;
                ctx.R1 = SignedHalfword(ctx.R3 + ctx.R2, 4160223223u);
                _rd = ctx.R1;
                _rm = 0x1;
                _res = _rd - _rm;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.C = _rd >= _rm;
                ctx.V = ((_rd ^ _rm) & (_rd ^ _res)) >> 31 != 0;
                ctx.R1 = _res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_80498A8
                ctx.R14 = 0x805209e + 1;
                Funcs.sub_80498A8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805209e)) return;
                // sub_8049B8C and UpdateTrapsVisibility are called with whatever R0–R3 hold after
                // the previous call, since no arguments are loaded for them here.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_8049B8C
                ctx.R14 = 0x80520a2 + 1;
                Funcs.sub_8049B8C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80520a2)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl UpdateTrapsVisibility
                ctx.R14 = 0x80520a6 + 1;
                UpdateTrapsVisibility(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80520a6)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // sub_80429FC receives the address of the packed position word at [SP+4], not the
                // word itself.
                ctx.R0 = ctx.R13 + 0x4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_80429FC
                ctx.R14 = 0x80520ac + 1;
                Funcs.sub_80429FC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80520ac)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // The closing message takes its R1 value from the word at 0x80fddd0, while both
                // early-exit paths read it from 0x80fddf0. In each case R0 is the argument
                // pointer.
                ctx.R0 = 0x80fddd0;
                ctx.R1 = Word(ctx.R0, 4026593280u);
                ctx.R0 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl LogMessageByIdWithPopupCheckUser
                ctx.R14 = 0x80520b6 + 1;
                LogMessageByIdWithPopupCheckUser_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80520b6)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // DungeonWaitFrames gets 20 in R0 and 60 in R1. N and Z are set from the moved 60
                // the way a flag-setting move does.
                ctx.R0 = 0x14;
                uint _imm = 0x3c;
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R1 = _imm;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DungeonWaitFrames
                ctx.R14 = 0x80520be + 1;
                DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80520be)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_return;
                // Reached only from the flag-byte check. It logs with the word from 0x80fddf0, as
                // the bit-clear branch does, then falls into L_return.
                L_alreadyOpened: ;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = 0x80fddf0;
                ctx.R1 = Word(ctx.R0, 4026593280u);
                ctx.R0 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl LogMessageByIdWithPopupCheckUser
                ctx.R14 = 0x80520f6 + 1;
                LogMessageByIdWithPopupCheckUser_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80520f6)) return;
                // Every path meets here: the 20-byte frame is dropped, then the saved registers
                // and return address are popped in the reverse order of the pushes at entry.
                L_return: ;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 20;
                lr = ctx.R13;
                ctx.R3 = Memory.Read32(lr, 1184974497u);
                ctx.R4 = Memory.Read32(lr + 0x4, 1184974497u);
                ctx.R5 = Memory.Read32(lr + 0x8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(lr, 3);
                ctx.R13 = lr + 12;
                // The three words pushed from R5–R7 are popped into R3–R5 and moved back to
                // R8–R10, which overwrites the scratch values left in those registers.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                lr = ctx.R13;
                // R4–R7 come back from the first push, which restores the loop counters and
                // pointers the caller had in them.
                ctx.R4 = Memory.Read32(lr, 1191200512u);
                ctx.R5 = Memory.Read32(lr + 0x4, 1191200512u);
                ctx.R6 = Memory.Read32(lr + 0x8, 1191200512u);
                ctx.R7 = Memory.Read32(lr + 0xc, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(lr, 4);
                ctx.R13 = lr + 16;
                lr = ctx.R13;
                // The word pushed from R14 at entry is read into R0 and serves as the jump target,
                // so R0 does not carry a result back.
                ctx.R0 = Memory.Read32(lr, 0u);
                ctx.R13 = lr + 4;
                uint _target = ctx.R0;
                // The jump cost depends on the target and on whether its bit 0 is set.
                Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0);
                if ((_target & ~1u) != _funcPC) {
                    // If the target differs from the entry return address, a target from 0x8051e7e
                    // up to 0x28e bytes past it raises a JumpError. Lower addresses wrap to large
                    // unsigned values and go to IndirectJump, like any other outside target.
                    // Example: 0x8051f00 gives 0x82, which raises the error.
                    if ((_target & ~1u) - 0x8051e7e < 0x28e) {
                        throw Recomp.JumpError("sub_8051E7C", 0x8052104, _target);
                    }
                    Recomp.IndirectJump(ctx, _target);
                }
            }
        }
    }
}
