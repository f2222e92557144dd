/*
 * Registers the low 16 bits of the id in R1 in one of two four-byte slots, each an id halfword and
 * a signed count halfword. The slots sit at offsets 264 and 268 of a structure whose address is
 * the word stored at a fixed address. R0 is an optional record, and when it is non-zero its
 * halfword at offset 104 receives a result. An id with neither 0x100 nor 0x200 set only has that
 * value written to the record. Otherwise a slot already holding the id has its count raised by
 * one; failing that, a slot with count at or below zero is claimed, a file is opened, its data
 * goes to sub_80997F4 and sub_809971C, and the slot is set to the id with count 1. Bit 0x400
 * confines matching and claiming to the slot at offset 268, and finding no free slot ends in
 * FatalError.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void GroundSprite_ExtendPaletteAdd(RecompContext ctx)
        {
            // Entry return address with the Thumb bit cleared; the epilogue compares the popped
            // return address against it to choose between a plain return and a dispatched jump.
            var _ra = ctx.R14 & ~1u;
            // Charges the prologue's fetch cost, then lets pending scheduler events run once
            // Cycles reaches NextEvent, before any guest memory is touched.
            Cycles += ROMFetch(11, 2, 2, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and LR as five words below SP; SequentialSaving then subtracts the
            // saving it computes for five sequential stores.
            uint _sp = ctx.R13;
            uint _addr = _sp - 20;
            Write32(_addr, ctx.R4);
            Write32(_addr + 4, ctx.R5);
            Write32(_addr + 8, ctx.R6);
            Write32(_addr + 12, ctx.R7);
            Write32(_addr + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(_addr, 5);
            ctx.R13 = _sp - 20;
            // R8–R10 are copied into R5–R7 and pushed as three more words so the body may reuse
            // them as index, file pointer and record pointer; the epilogue pops them back in
            // reverse.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            _sp = ctx.R13;
            _addr = _sp - 12;
            Write32(_addr, ctx.R5);
            Write32(_addr + 4, ctx.R6);
            Write32(_addr + 8, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(_addr, 3);
            ctx.R13 = _sp - 12;
            // Reserves a 20-byte local frame: SP+0, +4 and +8 hold stack arguments for Log, SP+12
            // the slot number (29 + index) and SP+16 sixteen times that.
            ctx.R13 = ctx.R13 - 20;
            ctx.R10 = ctx.R0;
            // Shifting left then right by 16 keeps only the low half of the id; 0x12345105 becomes
            // 0x5105, which R5 holds for the rest of the call.
            ctx.R1 = ctx.R1 << 16;
            ctx.R2 = ctx.R1 >> 16;
            ctx.R5 = ctx.R2;
            // 192 << 2 is 0x300: an id with neither 0x100 nor 0x200 set goes straight to L4, which
            // touches no slot.
            ctx.R0 = 192;
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 & ctx.R2;
            uint _uncompare = ctx.R0;
            ctx.Z = _uncompare == 0u;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L4;
            }
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            // 128 << 3 is 0x400. With it set only the slot at offset 268 is examined: a match
            // bumps its count and returns, and a mismatch goes to L0 with R3 and R4 already set.
            ctx.R0 = 128;
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 & ctx.R2;
            uint _uncompare_2 = ctx.R0;
            ctx.Z = _uncompare_2 == 0u;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 3 + ROMFetch(5, 1, 2, 1, 2);
                // R3 keeps this fixed address because L0 reloads the structure address through it.
                ctx.R0 = 50338684;
                ctx.R1 = Loads.Word(ctx.R0, 5963867);
                ctx.R3 = 134;
                ctx.R3 = ctx.R3 << 1;
                ctx.R4 = ctx.R1 + ctx.R3;
                ctx.R1 = Loads.Halfword(ctx.R4, 1116816017);
                ctx.R3 = ctx.R0;
                uint _sum = ctx.R1 - ctx.R2;
                ctx.Z = _sum == 0u;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Cycles += 1 + ROMFetch(0, 1, 2, 0, 1);
                // Match: the count halfword after the id rises by one and the method returns
                // without opening any file.
                ctx.R0 = Loads.Halfword(ctx.R4 + 2, 2153807968);
                uint _op = ctx.R0;
                uint _op_2 = 1u;
                uint _res = _op + _op_2;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0u;
                ctx.C = _res < _op;
                ctx.V = (int)((_op ^ _res) & (_op_2 ^ _res)) < 0;
                ctx.R0 = _res;
                Write16(ctx.R4 + 2, (ushort)ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L5;
            }
            // Bit 0x400 clear: R8 indexes slots from 0, R4 walks them four bytes apart from offset
            // 264, and R1 starts at 0x1D0000 (232 << 13) so that its upper half is 29 + R8 on each
            // pass.
            Cycles += 2 + ROMFetch(8, 1, 1, 1, 1);
            ctx.R0 = 0;
            ctx.R8 = ctx.R0;
            ctx.R1 = 50338684;
            ctx.R0 = Loads.Word(ctx.R1, 5374034);
            ctx.R2 = 132;
            ctx.R2 = ctx.R2 << 1;
            ctx.R4 = ctx.R0 + ctx.R2;
            ctx.R3 = ctx.R1;
            ctx.R1 = 232;
            ctx.R1 = ctx.R1 << 13;
            while (true) {
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Compares each slot's id with the request; R3 still holds the fixed address on
                // every pass, ready for L0.
                ctx.R0 = Loads.Halfword(ctx.R4, 3508064536);
                uint _uncompare_5 = ctx.R0 - ctx.R5;
                ctx.Z = _uncompare_5 == 0u;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
                    // On a match R3 becomes 29 + R8, e.g. 30 for the slot at offset 268, and that
                    // slot's count rises by one.
                    ctx.R1 = ctx.R1 >> 16;
                    ctx.R3 = ctx.R1;
                    ctx.R0 = Loads.Halfword(ctx.R4 + 2, 2153807968);
                    ctx.R0 = ctx.R0 + 1;
                    Write16(ctx.R4 + 2, (ushort)ctx.R0);
                    ctx.R0 = ctx.R10;
                    uint _uncompare_2_2 = ctx.R0;
                    ctx.Z = _uncompare_2_2 == 0u;
                    // A zero R10 skips the record write; otherwise R10+104 receives R1 minus 16,
                    // which is 13 + R8.
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(2, 1, 0, 0, 0);
                        ctx.R1 = ctx.R1 - 16;
                        ctx.R0 = ctx.R0 + 104;
                        Write16(ctx.R0, (ushort)ctx.R1);
                    }
                    Cycles += 1 + ROMFetch(5, 2, 2, 1, 1);
                    // Stack arguments for Log: SP+0 gets the slot number minus 16 and SP+4 the id;
                    // the register arguments are 0, a fixed address in R1 and the slot index in
                    // R2.
                    ctx.R0 = ctx.R3;
                    uint _op_3 = ctx.R0;
                    uint _op_4 = 16u;
                    uint _sum_2 = _op_3 - _op_4;
                    ctx.C = _op_3 >= _op_4;
                    ctx.V = (int)((_op_3 ^ _op_4) & (_op_3 ^ _sum_2)) < 0;
                    ctx.R0 = _sum_2;
                    Write32(ctx.R13, ctx.R0);
                    Write32(ctx.R13 + 4, ctx.R5);
                    uint _val = 0u;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0u;
                    ctx.R0 = _val;
                    ctx.R1 = 135362548;
                    ctx.R2 = ctx.R8;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // R14 holds the guest return address. If the callee left Recomp unwinding and
                    // TryResumeAt rejects the given address, the method returns at once, skipping
                    // the rest of the body and the epilogue.
                    ctx.R14 = 134900507u;
                    Funcs.Log(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A6B1A)) {
                        return;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                Cycles += ROMFetch(9, 0, 0, 0, 0);
                // Miss: 128 << 9 is 0x10000, so R1's upper half advances with R8. The loop exits
                // once R8 - 1 is positive in signed terms, so at most two slots are checked: a
                // miss on index 0 leaves R8 at 1 and continues, a miss on index 1 makes it 2 and
                // exits.
                ctx.R2 = 128;
                ctx.R2 = ctx.R2 << 9;
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R0 = 1;
                ctx.R8 = ctx.R8 + ctx.R0;
                ctx.R4 = ctx.R4 + 4;
                ctx.R2 = ctx.R8;
                uint _op_5 = ctx.R2;
                uint _op_6 = 1u;
                uint _res_9 = _op_5 - _op_6;
                ctx.N = (int)_res_9 < 0;
                ctx.Z = _res_9 == 0u;
                ctx.V = (int)((_op_5 ^ _op_6) & (_op_5 ^ _res_9)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
// No slot holds the id, so a slot whose signed count is zero or negative is sought. With bit 0x400
// only index 1 at offset 268 qualifies, and a positive count there raises FatalError with the id
// in R2.
L0:
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 128;
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 & ctx.R5;
            uint _uncompare_6 = ctx.R0;
            ctx.Z = _uncompare_6 == 0u;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(6, 0, 2, 0, 2);
                ctx.R0 = 1;
                ctx.R8 = ctx.R0;
                ctx.R0 = Loads.Word(ctx.R3, 4784201);
                ctx.R1 = 134;
                ctx.R1 = ctx.R1 << 1;
                ctx.R4 = ctx.R0 + ctx.R1;
                ctx.R2 = 2;
                // Signed load of the count; Z set, or N differing from V, after comparing with 0
                // means count <= 0, so both 0 and -1 count as free.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 3710508329);
                uint _op_7 = ctx.R0;
                uint _op_8 = 0u;
                uint _res_10 = _op_7 - _op_8;
                ctx.N = (int)_res_10 < 0;
                ctx.Z = _res_10 == 0u;
                ctx.V = (int)((_op_7 ^ _op_8) & (_op_7 ^ _res_10)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                Cycles += 2 + ROMFetch(4, 2, 1, 1, 1);
                // Fatal path: R0 and R1 carry fixed addresses and R2 the id; the method returns
                // right after the call, with no resume check.
                ctx.R0 = 135362648;
                ctx.R1 = 135362660;
                uint _op_35 = ctx.R5;
                uint _op_36 = 0u;
                uint _res_24 = _op_35 + _op_36;
                ctx.N = (int)_res_24 < 0;
                ctx.Z = _res_24 == 0u;
                ctx.C = _res_24 < _op_35;
                ctx.V = (int)((_op_35 ^ _res_24) & (_op_36 ^ _res_24)) < 0;
                ctx.R2 = _res_24;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134900575u;
                Funcs.FatalError(ctx);
                return;
            }
            // Bit 0x400 clear: the scan starts from index 0 at offset 264 and stops at the first
            // free slot.
            Cycles += 2 + ROMFetch(6, 0, 2, 0, 2);
            ctx.R0 = 0;
            ctx.R8 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R3, 4784201);
            ctx.R1 = 132;
            ctx.R1 = ctx.R1 << 1;
            ctx.R4 = ctx.R0 + ctx.R1;
            ctx.R2 = 2;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 3708411145);
            uint _op_9 = ctx.R0;
            uint _op_10 = 0u;
            uint _res_11 = _op_9 - _op_10;
            ctx.N = (int)_res_11 < 0;
            ctx.Z = _res_11 == 0u;
            ctx.V = (int)((_op_9 ^ _op_10) & (_op_9 ^ _res_11)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Each pass steps to the next slot; stepping past index 1 means both counts are
                // positive and jumps to L1.
                while (true) {
                    Cycles += ROMFetch(6, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R3 = 1;
                    ctx.R8 = ctx.R8 + ctx.R3;
                    ctx.R4 = ctx.R4 + 4;
                    ctx.R0 = ctx.R8;
                    uint _op_11 = ctx.R0;
                    uint _op_12 = 1u;
                    uint _res_12 = _op_11 - _op_12;
                    ctx.N = (int)_res_12 < 0;
                    ctx.Z = _res_12 == 0u;
                    ctx.V = (int)((_op_11 ^ _op_12) & (_op_11 ^ _res_12)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 2;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3707100405);
                    uint _op_13 = ctx.R0;
                    uint _op_14 = 0u;
                    uint _res_13 = _op_13 - _op_14;
                    ctx.N = (int)_res_13 < 0;
                    ctx.Z = _res_13 == 0u;
                    ctx.V = (int)((_op_13 ^ _op_14) & (_op_13 ^ _res_13)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) {
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // R8 arrives as 0 or 1, and both go on to L2; only an R8 above 1 falls through into
            // L1.
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R2 = ctx.R8;
            uint _op_15 = ctx.R2;
            uint _op_16 = 1u;
            uint _res_14 = _op_15 - _op_16;
            ctx.N = (int)_res_14 < 0;
            ctx.Z = _res_14 == 0u;
            ctx.V = (int)((_op_15 ^ _op_16) & (_op_15 ^ _res_14)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
// No free slot: FatalError with a different fixed message address in R0 and the id in R2.
L1:
            Cycles += 2 + ROMFetch(4, 2, 1, 1, 1);
            ctx.R0 = 135362696;
            ctx.R1 = 135362660;
            uint _op_37 = ctx.R5;
            uint _op_38 = 0u;
            uint _res_25 = _op_37 + _op_38;
            ctx.N = (int)_res_25 < 0;
            ctx.Z = _res_25 == 0u;
            ctx.C = _res_25 < _op_37;
            ctx.V = (int)((_op_37 ^ _res_25) & (_op_38 ^ _res_25)) < 0;
            ctx.R2 = _res_25;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134900641u;
            Funcs.FatalError(ctx);
            return;
// R8 names the claimed slot. SP+12 gets 29 + R8 and SP+16 gets ((R8 << 20) + 0x1D00000) >> 16 =
// 464 + 16·R8, so index 0 gives 29 and 464, and index 1 gives 30 and 480.
L2:
            Cycles += ROMFetch(13, 2, 2, 0, 0);
            ctx.R0 = ctx.R8;
            ctx.R0 = ctx.R0 + 29;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            Write32(ctx.R13 + 12, ctx.R0);
            ctx.R3 = ctx.R8;
            ctx.R0 = ctx.R3 << 20;
            ctx.R1 = 232;
            ctx.R1 = ctx.R1 << 17;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 >> 16;
            Write32(ctx.R13 + 16, ctx.R0);
            // Bit 0x200 chooses how the file is found; ids with neither 0x100 nor 0x200 already
            // went to L4, so the other branch runs only for ids with 0x100 set.
            ctx.R0 = 128;
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 & ctx.R5;
            uint _op_17 = ctx.R0;
            uint _op_18 = 0u;
            uint _res_15 = _op_17 - _op_18;
            ctx.N = (int)_res_15 < 0;
            ctx.Z = _res_15 == 0u;
            ctx.C = _op_17 >= _op_18;
            ctx.V = (int)((_op_17 ^ _op_18) & (_op_17 ^ _res_15)) < 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
                // Opens a file from two fixed arguments; the returned pointer stays in R9 for
                // CloseFile, and the word at its offset 4 becomes the data pointer R7.
                ctx.R0 = 135362540;
                ctx.R1 = 139526144;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134900691u;
                Funcs.OpenFileAndGetFileDataPtr(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A6BD2)) {
                    return;
                }
                Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
                ctx.R9 = ctx.R0;
                ctx.R7 = Loads.Word(ctx.R0 + 4, 1076379688);
                // The id's low byte selects a 64-byte block in that data; a low byte of 3 adds 192
                // to R7.
                ctx.R0 = 255;
                ctx.R0 = ctx.R0 & ctx.R5;
                ctx.R0 = ctx.R0 << 6;
                ctx.R7 = ctx.R7 + ctx.R0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            Cycles += 3 + ROMFetch(5, 2, 3, 1, 2);
            // The low byte indexes a table of four-byte words at a fixed address; a low byte of 3
            // reads the word at table + 12, and that word is opened with a fixed second argument.
            // R7 then takes the result's word at offset 4 with no extra offset.
            ctx.R0 = 255;
            ctx.R0 = ctx.R0 & ctx.R5;
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 135362804;
            uint _op_19 = ctx.R0;
            uint _op_20 = ctx.R1;
            uint _res_16 = _op_19 + _op_20;
            ctx.N = (int)_res_16 < 0;
            ctx.Z = _res_16 == 0u;
            ctx.C = _res_16 < _op_19;
            ctx.V = (int)((_op_19 ^ _res_16) & (_op_20 ^ _res_16)) < 0;
            ctx.R0 = _res_16;
            ctx.R0 = Loads.Word(ctx.R0, 4150523747);
            ctx.R1 = 166068224;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134900731u;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A6BFA)) {
                return;
            }
            Cycles += 1 + ROMFetch(1, 0, 0, 0, 1);
            ctx.R9 = ctx.R0;
            ctx.R7 = Loads.Word(ctx.R0 + 4, 20971840);
// R6 becomes a two-bit value. Negating R5 & 0x1000 leaves bit 31 set only when that bit was set,
// which gives bit 0, and 0x2000 adds bit 1; id 0x3105 gives 3 and 0x1105 gives 1.
L3:
            Cycles += ROMFetch(12, 0, 0, 0, 0);
            ctx.R0 = 128;
            ctx.R0 = ctx.R0 << 5;
            ctx.R0 = ctx.R0 & ctx.R5;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            ctx.R0 = 0 - ctx.R0;
            ctx.R6 = ctx.R0 >> 31;
            ctx.R0 = 128;
            ctx.R0 = ctx.R0 << 6;
            ctx.R0 = ctx.R0 & ctx.R5;
            uint _uncompare_16 = ctx.R0;
            ctx.Z = _uncompare_16 == 0u;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 2;
                ctx.R6 = ctx.R6 | ctx.R0;
            }
            // The first call gets the slot number from SP+12 in R0 and the flag value R6 in R1.
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 12, 4159895538);
            uint _op_21 = ctx.R6;
            uint _op_22 = 0u;
            uint _res_17 = _op_21 + _op_22;
            ctx.N = (int)_res_17 < 0;
            ctx.Z = _res_17 == 0u;
            ctx.C = _res_17 < _op_21;
            ctx.V = (int)((_op_21 ^ _res_17) & (_op_22 ^ _res_17)) < 0;
            ctx.R1 = _res_17;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134900771u;
            Funcs.sub_80997F4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A6C22)) {
                return;
            }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // The second call gets 464 + 16·index from SP+16, the data pointer R7 and 16 in R2.
            ctx.R0 = Loads.Word(ctx.R13 + 16, 571482640);
            uint _op_23 = ctx.R7;
            uint _op_24 = 0u;
            uint _res_18 = _op_23 + _op_24;
            ctx.C = _res_18 < _op_23;
            ctx.V = (int)((_op_23 ^ _res_18) & (_op_24 ^ _res_18)) < 0;
            ctx.R1 = _res_18;
            uint _val_2 = 16u;
            ctx.N = (int)_val_2 < 0;
            ctx.Z = _val_2 == 0u;
            ctx.R2 = _val_2;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134900781u;
            Funcs.sub_809971C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A6C2C)) {
                return;
            }
            Cycles += 1 + ROMFetch(3, 2, 2, 1, 0);
            // Claims the slot R4 has addressed since L0, setting its id and a count of 1.
            Write16(ctx.R4, (ushort)ctx.R5);
            ctx.R0 = 1;
            Write16(ctx.R4 + 2, (ushort)ctx.R0);
            // When R10 is non-zero, R10+104 receives the slot number minus 16: 13 for index 0, 14
            // for index 1.
            ctx.R2 = Loads.Word(ctx.R13 + 12, 1179862611);
            ctx.R2 = ctx.R2 - 16;
            ctx.R3 = ctx.R10;
            uint _op_25 = ctx.R3;
            uint _op_26 = 0u;
            uint _res_19 = _op_25 - _op_26;
            ctx.Z = _res_19 == 0u;
            ctx.C = _op_25 >= _op_26;
            ctx.V = (int)((_op_25 ^ _op_26) & (_op_25 ^ _res_19)) < 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(2, 1, 0, 0, 0);
                ctx.R0 = ctx.R10;
                uint _op_27 = ctx.R0;
                uint _op_28 = 104u;
                uint _res_20 = _op_27 + _op_28;
                ctx.C = _res_20 < _op_27;
                ctx.V = (int)((_op_27 ^ _res_20) & (_op_28 ^ _res_20)) < 0;
                ctx.R0 = _res_20;
                Write16(ctx.R0, (ushort)ctx.R2);
            }
            Cycles += 2 + ROMFetch(2, 1, 3, 3, 2);
            // Log gets the slot number minus 16, the id and the flags at SP+0, +4 and +8, plus 0,
            // a fixed address, the index and the slot number in R0–R3.
            ctx.R1 = 135362708;
            Write32(ctx.R13, ctx.R2);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R6);
            _val_2 = 0u;
            ctx.N = (int)_val_2 < 0;
            ctx.Z = _val_2 == 0u;
            ctx.R0 = _val_2;
            ctx.R2 = ctx.R8;
            ctx.R3 = Loads.Word(ctx.R13 + 12, 4290183094);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134900821u;
            Funcs.Log(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A6C54)) {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // CloseFile receives the pointer OpenFileAndGetFileDataPtr returned, and is skipped
            // when that pointer is zero.
            ctx.R0 = ctx.R9;
            uint _op_29 = ctx.R0;
            uint _op_30 = 0u;
            uint _res_21 = _op_29 - _op_30;
            ctx.N = (int)_res_21 < 0;
            ctx.Z = _res_21 == 0u;
            ctx.C = _op_29 >= _op_30;
            ctx.V = (int)((_op_29 ^ _op_30) & (_op_29 ^ _res_21)) < 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L5;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134900831u;
            Funcs.CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A6C5E)) {
                return;
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L5;
// Neither 0x100 nor 0x200 set: the 16-bit id itself goes to R10+104 when R10 is non-zero.
L4:
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R10;
            uint _op_31 = ctx.R1;
            uint _op_32 = 0u;
            uint _res_22 = _op_31 - _op_32;
            ctx.N = (int)_res_22 < 0;
            ctx.Z = _res_22 == 0u;
            ctx.C = _op_31 >= _op_32;
            ctx.V = (int)((_op_31 ^ _op_32) & (_op_31 ^ _res_22)) < 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(2, 1, 0, 0, 0);
                ctx.R0 = ctx.R10;
                uint _op_33 = ctx.R0;
                uint _op_34 = 104u;
                uint _res_23 = _op_33 + _op_34;
                ctx.N = (int)_res_23 < 0;
                ctx.Z = _res_23 == 0u;
                ctx.C = _res_23 < _op_33;
                ctx.V = (int)((_op_33 ^ _res_23) & (_op_34 ^ _res_23)) < 0;
                ctx.R0 = _res_23;
                Write16(ctx.R0, (ushort)ctx.R5);
            }
// Shared exit: drops the 20-byte frame, pops the saved high registers through R3–R5 into R8–R10,
// then R4–R7, then the saved LR into R0.
L5:
            Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 20;
            _sp = ctx.R13;
            uint _addr_2 = _sp;
            ctx.R3 = Memory.Read32(_addr_2, 1184974497);
            ctx.R4 = Memory.Read32(_addr_2 + 4, 1184974497);
            ctx.R5 = Memory.Read32(_addr_2 + 8, 1184974497);
            Cycles -= CPUTiming.SequentialSaving(_addr_2, 3);
            ctx.R13 = _sp + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            _sp = ctx.R13;
            _addr_2 = _sp;
            ctx.R4 = Memory.Read32(_addr_2, 1191200512);
            ctx.R5 = Memory.Read32(_addr_2 + 4, 1191200512);
            ctx.R6 = Memory.Read32(_addr_2 + 8, 1191200512);
            ctx.R7 = Memory.Read32(_addr_2 + 12, 1191200512);
            Cycles -= CPUTiming.SequentialSaving(_addr_2, 4);
            ctx.R13 = _sp + 16;
            _sp = ctx.R13;
            _addr_2 = _sp;
            ctx.R0 = Memory.Read32(_addr_2, 3044062576);
            ctx.R13 = _sp + 4;
            // A popped address equal to the entry return address simply returns. A differing one
            // within 0x1F6 bytes above 0x080A6A92 throws JumpError, and any other goes through
            // Recomp.IndirectJump.
            uint _jmp = ctx.R0;
            Cycles += CPUTiming.JumpCycles(_jmp, (_jmp & 1u) != 0);
            if ((_jmp & ~1u) != _ra) {
                if ((_jmp & ~1u) - 0x080A6A92 < 0x1F6) {
                    throw Recomp.JumpError(nameof(GroundSprite_ExtendPaletteAdd), 0x080A6C86, _jmp);
                } else {
                    Recomp.IndirectJump(ctx, _jmp);
                }
            }
        }
    }
}
