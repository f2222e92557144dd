using LibRecomp;
using System;
using AGBModern;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static AGBModern.Memory;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Works entirely on ctx's ARM registers and flags. R4-R10 and R13 come back to their entry
        /// values, R0 carries the result, and R1-R3 and R12 are left clobbered. The method does not
        /// end with a plain C# return path alone: when the popped return address differs from the
        /// entry R14, control is passed on through Recomp.IndirectJump before the method returns.
        /// </summary>
        public static void sub_80A5204(RecompContext ctx) {
            // Entry return address with bit 0 masked off. The epilogue compares the address it
            // pops against this value to tell an ordinary return to the caller from any other
            // target.
            uint temp_r14 = ctx.R14 & (uint)0xFFFFFFFE;
            uint lhs, rhs, res;
            // Each block adds its own fetch cost to Scheduler.Cycles this way. When the total
            // reaches Scheduler.NextEvent, the pending events are handled before any more emulated
            // work is done.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,4,5,1,1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_sp;
            // Saves R4-R7 and R14 as five consecutive words in the 0x14 bytes below R13, in
            // register order. The epilogue reads them back from the same offsets, so the order of
            // these stores must match the order of the later reads.
            temp_sp = (ctx.R13 - 0x14);
            Write32(temp_sp, ctx.R4);
            Write32(temp_sp + 4, ctx.R5);
            Write32(temp_sp + 8, ctx.R6);
            Write32(temp_sp + 12, ctx.R7);
            Write32(temp_sp + 16, ctx.R14);
            // The five stores form one sequential burst, so the cycles this saves are credited
            // back against the running total.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp,5);
            ctx.R13 = ctx.R13 - 0x14;
            // R8-R10 are saved by copying them into R5-R7, whose own values are already on the
            // stack, and then storing those three words below the first group.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint temp_sp_2;
            temp_sp_2 = (ctx.R13 - 0xC);
            Write32(temp_sp_2, ctx.R5);
            Write32(temp_sp_2 + 4, ctx.R6);
            Write32(temp_sp_2 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp_2,3);
            ctx.R13 = ctx.R13 - 0xC;
            // Reserves a 0x18-byte frame. The slots are: +0 destination, +4 descriptor, +8 padding
            // row target (the R3 argument), +12 a halfword copy of descriptor+10, +16 row count,
            // and +20 the next row index during the first pass.
            ctx.R13 = ctx.R13 - 0x18;
            Write32(ctx.R13, ctx.R0);
            // R8 holds the encoded source pointer across the whole method. Each pass that consumes
            // input works on a copy, writes the advanced value back to R8, and R8 becomes the
            // return value.
            ctx.R8 = ctx.R1;
            Write32((ctx.R13 + 4), ctx.R2);
            Write32((ctx.R13 + 8), ctx.R3);
            ctx.R1 = 8;
            // The signed halfword at descriptor+8 selects how the first pass fills data bytes. A
            // value greater than zero decodes them from the source stream. Zero or a negative
            // value writes zeros and reads no input at all.
            ctx.R0 = SignedHalfword((ctx.R2 + ctx.R1),0xDC00DC00);
            lhs = ctx.R0;
            rhs = 0;
            res = lhs - rhs;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            // !Z && N==V after a subtraction is the signed greater-than test. Later blocks use
            // N!=V for signed less-than, N==V for greater-or-equal, and Z || N!=V for
            // less-or-equal. Every comparison in the method follows one of these four patterns.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2,1,3,4,2);
                // In this branch R5 walks the encoded source and R12 walks the destination. Both
                // only move forward.
                ctx.R5 = ctx.R8;
                ctx.R2 = Word(ctx.R13,0x20002000);
                ctx.R12 = ctx.R2;
                ctx.R0 = 0;
                ctx.R3 = Word((ctx.R13 + 4),0x93049304);
                // Byte 1 of the descriptor is the row count, so it is 0-255. It is kept at [sp+16]
                // and read back from there at the end of each row, because every register is
                // reused inside the row body.
                ctx.R3 = Memory.Read8((ctx.R3 + 1),0x99019901);
                Write32((ctx.R13 + 16),ctx.R3);
                ctx.R1 = Word((ctx.R13 + 4),0x46694669);
                // The halfword at descriptor+10 is parked at [sp+12]. After this pass it decides
                // whether the bit-7 and bit-6 overlay passes run.
                ctx.R2 = Halfword((ctx.R1 + 10),0x818A818A);
                ctx.R1 = ctx.R13;
                Write16((ctx.R1 + 12),(ushort)ctx.R2);
                // Top margin. The outer loop raises R0 from 1 to 4, and each round the inner loop
                // writes 256 bytes of 0xFF, 1024 bytes in all. R0 ends at 4 and keeps counting
                // emitted rows so the bottom padding knows how many are still needed.
                ctx.R1 = 0xFF;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                    // Events are checked at the head of each loop iteration. Long fills and
                    // decodes therefore cannot run far past NextEvent without the scheduler being
                    // serviced.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R0 + 1;
                    ctx.R10 = ctx.R0;
                    ctx.R3 = 0xFF;
                    ctx.R9 = ctx.R3;
                    // R9 starts at 255 and the exit test runs after the write and decrement,
                    // looping until R9 goes negative. That gives 256 writes: one for each value
                    // from 255 down to 0.
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(8,1,1,0,0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = ctx.R12;
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R2 = 1;
                        ctx.R12 = ctx.R12 + ctx.R2;
                        ctx.R3 = 1;
                        // R3 becomes 0xFFFFFFFF, so adding it to R9 decrements R9 by one. The
                        // signed test that follows sees the result go negative after the last
                        // write.
                        ctx.R3 = (uint)0 - ctx.R3;
                        ctx.R9 = ctx.R9 + ctx.R3;
                        ctx.R0 = ctx.R9;
                        lhs = ctx.R0;
                        rhs = 0;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.N != ctx.V) {
                            break;
                        }
                        // Looping back adds a further fetch charge, so an iteration's cost depends
                        // on whether it exits or repeats. This pattern recurs at every loop tail
                        // below.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                    // The inner loop overwrote R0 with R9, so the row counter is restored from R10
                    // before the exit test. The test leaves the loop once the counter is above 3.
                    ctx.R0 = ctx.R10;
                    lhs = ctx.R0;
                    rhs = 3;
                    res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                // Compares 0 with the row count at [sp+16]. A count of zero skips decoding
                // entirely, which leaves R0 at 4 and R1 at 0.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
                ctx.R1 = 0;
                ctx.R2 = Word((ctx.R13 + 16),0xDB00DB00);
                lhs = ctx.R1;
                rhs = ctx.R2;
                res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,0,1,1);
                    ctx.R3 = Word((ctx.R13 + 4),0x30013001);
                    // R7 is the row width, byte 0 of the descriptor, read once for the whole pass.
                    // It bounds the number of data bytes decoded per row and sizes the right-hand
                    // padding.
                    ctx.R7 = Memory.Read8(ctx.R3,0x46824682);
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5,1,1,0,0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // R0/R10 counts rows emitted so far, including the four margin rows. The
                        // next row index goes to [sp+20] because the copy loops below overwrite
                        // R1.
                        ctx.R0 = ctx.R0 + 1;
                        ctx.R10 = ctx.R0;
                        ctx.R0 = ctx.R1 + 1;
                        Write32((ctx.R13 + 20),ctx.R0);
                        ctx.R0 = 0xFF;
                        // Left margin. R9 runs from 4 down to 0, so five 0xFF bytes start every
                        // row.
                        ctx.R2 = 4;
                        ctx.R9 = ctx.R2;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(8,1,1,0,0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R3 = ctx.R12;
                            Memory.Write8(ctx.R3, (byte)ctx.R0);
                            ctx.R2 = 1;
                            ctx.R12 = ctx.R12 + ctx.R2;
                            ctx.R3 = 1;
                            ctx.R3 = (uint)0 - ctx.R3;
                            ctx.R9 = ctx.R9 + ctx.R3;
                            ctx.R2 = ctx.R9;
                            lhs = ctx.R2;
                            rhs = 0;
                            res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            if (ctx.N != ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
                        // R9 = 5 is the column where data starts; it grows by the width later to
                        // find where right-hand padding begins. R0 restarts at 0 and counts data
                        // columns covered by runs in this row.
                        ctx.R3 = 5;
                        ctx.R9 = ctx.R3;
                        ctx.R0 = 0;
                        // Row index 0 has no row above it, so it takes the literal branch further
                        // down. Every later row is decoded as a delta against the row written just
                        // before it.
                        ctx.Z = ctx.R1 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,1,1,0,1);
                            ctx.R4 = 0xFFFFFF00;
                            // R4 = R12 - 256 points at the same column of the previous row. This
                            // holds because each previous row advanced R12 by exactly 256 bytes
                            // when its runs added up to the width and the width was at most 251.
                            ctx.R4 = ctx.R4 + ctx.R12;
                            lhs = ctx.R0;
                            rhs = ctx.R7;
                            res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            // Width zero skips decoding. R7 comes from a byte, so it is never
                            // negative, and any width from 1 up runs the loop at least once.
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            } else {
                                while (true) {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                        Recomp.HandleEvents(ctx);
                                    }
                                    // Each control byte C read from R5 picks an operation by
                                    // range. 0-127 copies C+1 bytes from the row above. 128-191
                                    // copies C-127 bytes from the row above, XORed with one key
                                    // byte that follows C. 192-255 XORs C-191 bytes from the row
                                    // above with the same number of literal bytes that follow C.
                                    ctx.R3 = Memory.Read8(ctx.R5,0x2BBF2BBF);
                                    ctx.R5 = ctx.R5 + 1;
                                    lhs = ctx.R3;
                                    rhs = 191;
                                    res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    if (ctx.Z || ctx.N != ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                        lhs = ctx.R3;
                                        rhs = 127;
                                        res = lhs - rhs;
                                        ctx.N = (int)res < 0;
                                        ctx.Z = res == 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                        if (ctx.Z || ctx.N != ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            // R6 = column + 1, and after the branch the column
                                            // becomes R6 + C, so the column advances by C+1. That
                                            // matches the number of bytes copied.
                                            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                            ctx.R2 = 0;
                                            ctx.R6 = ctx.R0 + 1;
                                            lhs = ctx.R2;
                                            rhs = ctx.R3;
                                            res = lhs - rhs;
                                            ctx.N = (int)res < 0;
                                            ctx.Z = res == 0;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                            // 0 greater than C never holds for a byte value, so
                                            // the copy always runs C+1 times. For example, C = 3
                                            // copies 4 bytes from the row above unchanged.
                                            if (!ctx.Z && ctx.N == ctx.V) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            } else {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                                ctx.R2 = ctx.R3 + 1;
                                                while (true) {
                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5,1,2,0,1);
                                                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                        Recomp.HandleEvents(ctx);
                                                    }
                                                    // The copy loop clobbers R0 and R1. Afterwards the
                                                    // column is rebuilt from R6, and R1 is reloaded from
                                                    // [sp+20] at the end of the row.
                                                    ctx.R0 = Memory.Read8(ctx.R4,0x70087008);
                                                    ctx.R1 = ctx.R12;
                                                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                                                    ctx.R4 = ctx.R4 + 1;
                                                    ctx.R0 = 1;
                                                    ctx.R12 = ctx.R12 + ctx.R0;
                                                    ctx.R2 = ctx.R2 - 1;
                                                    ctx.Z = ctx.R2 == 0;
                                                    if (ctx.Z) {
                                                        break;
                                                    }
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                                }
                                            }
                                        } else {
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5,0,1,0,1);
                                            // The byte after C is the XOR key for this run, held
                                            // in R8. R8 is free here because R5, not R8, is
                                            // carrying the source pointer during this pass.
                                            ctx.R2 = Memory.Read8(ctx.R5,0x35013501);
                                            ctx.R8 = ctx.R2;
                                            ctx.R5 = ctx.R5 + 1;
                                            ctx.R6 = ctx.R0;
                                            // R6 = column - 127, so adding C after the branch
                                            // advances the column by C-127. For example, C = 130
                                            // covers 3 bytes.
                                            ctx.R6 = ctx.R6 - 127;
                                            lhs = ctx.R3;
                                            rhs = 127;
                                            res = lhs - rhs;
                                            ctx.N = (int)res < 0;
                                            ctx.Z = res == 0;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                            // On this path C is above 127, so this skip never
                                            // happens. The loop below runs C-127 times, at least
                                            // once.
                                            if (ctx.Z || ctx.N != ctx.V) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            } else {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                                ctx.R2 = ctx.R3;
                                                ctx.R2 = ctx.R2 - 127;
                                                while (true) {
                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7,1,2,0,1);
                                                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                        Recomp.HandleEvents(ctx);
                                                    }
                                                    // Writes the previous-row byte XORed with the key.
                                                    // With a key of 0 the run is a plain copy of the
                                                    // bytes above.
                                                    ctx.R1 = Memory.Read8(ctx.R4,0x40484048);
                                                    ctx.R0 = ctx.R8;
                                                    ctx.R0 = ctx.R0 ^ ctx.R1;
                                                    ctx.R1 = ctx.R12;
                                                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                                                    ctx.R4 = ctx.R4 + 1;
                                                    ctx.R0 = 1;
                                                    ctx.R12 = ctx.R12 + ctx.R0;
                                                    ctx.R2 = ctx.R2 - 1;
                                                    ctx.Z = ctx.R2 == 0;
                                                    if (ctx.Z) {
                                                        break;
                                                    }
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                                }
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            }
                                        }
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                        ctx.R6 = ctx.R0;
                                        // R6 = column - 191, so the column advances by C-191. For
                                        // example, C = 200 consumes 9 literal bytes and XORs each
                                        // with the byte directly above it.
                                        ctx.R6 = ctx.R6 - 191;
                                        lhs = ctx.R3;
                                        rhs = 191;
                                        res = lhs - rhs;
                                        ctx.N = (int)res < 0;
                                        ctx.Z = res == 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                        if (ctx.Z || ctx.N != ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                            ctx.R2 = ctx.R3;
                                            ctx.R2 = ctx.R2 - 191;
                                            while (true) {
                                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7,1,2,1,1);
                                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                    Recomp.HandleEvents(ctx);
                                                }
                                                // R4 and R5 advance together, so each output byte
                                                // uses exactly one literal from the source and one
                                                // byte from the row above.
                                                ctx.R1 = Memory.Read8(ctx.R5,0x40414041);
                                                ctx.R0 = Memory.Read8(ctx.R4,0x46604660);
                                                ctx.R1 = ctx.R1 ^ ctx.R0;
                                                ctx.R0 = ctx.R12;
                                                Memory.Write8(ctx.R0, (byte)ctx.R1);
                                                ctx.R4 = ctx.R4 + 1;
                                                ctx.R5 = ctx.R5 + 1;
                                                ctx.R1 = 1;
                                                ctx.R12 = ctx.R12 + ctx.R1;
                                                ctx.R2 = ctx.R2 - 1;
                                                ctx.Z = ctx.R2 == 0;
                                                if (ctx.Z) {
                                                    break;
                                                }
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                        }
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                                    // The new column is R6 + C. The row ends once the column
                                    // reaches or passes the width (signed >=). A final run that
                                    // goes past the width still writes all its bytes, and the
                                    // padding below is sized from the width, not from R12.
                                    ctx.R0 = ctx.R6 + ctx.R3;
                                    lhs = ctx.R0;
                                    rhs = ctx.R7;
                                    res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    if (ctx.N == ctx.V) {
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                }
                            }
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                            // First row. It is skipped entirely when the width is zero, leaving
                            // only the margin and padding bytes.
                            lhs = ctx.R1;
                            rhs = ctx.R7;
                            res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            } else {
                                while (true) {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                        Recomp.HandleEvents(ctx);
                                    }
                                    // Same three control ranges as later rows, but with nothing
                                    // above. 0-127 writes C+1 zero bytes. 128-191 repeats the next
                                    // source byte C-127 times. 192-255 copies C-191 source bytes
                                    // straight through.
                                    ctx.R1 = Memory.Read8(ctx.R5,0x29BF29BF);
                                    ctx.R5 = ctx.R5 + 1;
                                    lhs = ctx.R1;
                                    rhs = 191;
                                    res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    if (ctx.Z || ctx.N != ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                        lhs = ctx.R1;
                                        rhs = 127;
                                        res = lhs - rhs;
                                        ctx.N = (int)res < 0;
                                        ctx.Z = res == 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                        if (ctx.Z || ctx.N != ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                            ctx.R2 = 0;
                                            // R6 = column + 1, so the column grows by C+1 once C
                                            // is added after the branch.
                                            ctx.R6 = ctx.R0 + 1;
                                            lhs = ctx.R2;
                                            rhs = ctx.R1;
                                            res = lhs - rhs;
                                            ctx.N = (int)res < 0;
                                            ctx.Z = res == 0;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                            if (!ctx.Z && ctx.N == ctx.V) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            } else {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                                // R0 is reused as the zero byte being stored, which
                                                // is why the column must come from R6, set just
                                                // above, rather than from R0.
                                                ctx.R0 = 0;
                                                ctx.R2 = ctx.R1 + 1;
                                                while (true) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(5,1,1,0,0);
                                                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                        Recomp.HandleEvents(ctx);
                                                    }
                                                    ctx.R3 = ctx.R12;
                                                    Memory.Write8(ctx.R3, (byte)ctx.R0);
                                                    ctx.R3 = 1;
                                                    ctx.R12 = ctx.R12 + ctx.R3;
                                                    ctx.R2 = ctx.R2 - 1;
                                                    ctx.Z = ctx.R2 == 0;
                                                    if (ctx.Z) {
                                                        break;
                                                    }
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                                }
                                            }
                                        } else {
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4,0,1,0,1);
                                            // R4 takes the fill byte for this run. R4 is free in
                                            // this branch because the first row has no
                                            // previous-row pointer.
                                            ctx.R4 = Memory.Read8(ctx.R5,0x1C061C06);
                                            ctx.R5 = ctx.R5 + 1;
                                            ctx.R6 = ctx.R0;
                                            // R6 = column - 127, so adding C later advances the
                                            // column by C-127. For example, C = 128 writes the
                                            // fill byte once.
                                            ctx.R6 = ctx.R6 - 127;
                                            lhs = ctx.R1;
                                            rhs = 127;
                                            res = lhs - rhs;
                                            ctx.N = (int)res < 0;
                                            ctx.Z = res == 0;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                            if (ctx.Z || ctx.N != ctx.V) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            } else {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                                ctx.R2 = ctx.R1;
                                                ctx.R2 = ctx.R2 - 127;
                                                while (true) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(5,1,1,0,0);
                                                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                        Recomp.HandleEvents(ctx);
                                                    }
                                                    ctx.R3 = ctx.R12;
                                                    Memory.Write8(ctx.R3, (byte)ctx.R4);
                                                    ctx.R0 = 1;
                                                    ctx.R12 = ctx.R12 + ctx.R0;
                                                    ctx.R2 = ctx.R2 - 1;
                                                    ctx.Z = ctx.R2 == 0;
                                                    if (ctx.Z) {
                                                        break;
                                                    }
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                                }
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            }
                                        }
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                        ctx.R6 = ctx.R0;
                                        ctx.R6 = ctx.R6 - 191;
                                        lhs = ctx.R1;
                                        rhs = 191;
                                        res = lhs - rhs;
                                        ctx.N = (int)res < 0;
                                        ctx.Z = res == 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                        if (ctx.Z || ctx.N != ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                            ctx.R2 = ctx.R1;
                                            ctx.R2 = ctx.R2 - 191;
                                            while (true) {
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5,1,2,0,1);
                                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                    Recomp.HandleEvents(ctx);
                                                }
                                                // Literal bytes are copied unchanged, the same as
                                                // XORing them with an all-zero row above.
                                                ctx.R0 = Memory.Read8(ctx.R5,0x70187018);
                                                ctx.R3 = ctx.R12;
                                                Memory.Write8(ctx.R3, (byte)ctx.R0);
                                                ctx.R5 = ctx.R5 + 1;
                                                ctx.R0 = 1;
                                                ctx.R12 = ctx.R12 + ctx.R0;
                                                ctx.R2 = ctx.R2 - 1;
                                                ctx.Z = ctx.R2 == 0;
                                                if (ctx.Z) {
                                                    break;
                                                }
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                        }
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                                    // Updates the column and tests it against the width with the
                                    // same signed >= rule as later rows.
                                    ctx.R0 = ctx.R6 + ctx.R1;
                                    lhs = ctx.R0;
                                    rhs = ctx.R7;
                                    res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    if (ctx.N == ctx.V) {
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                        // R9 = 5 + width marks the first padding column. If that is 255 or less,
                        // 0xFF is written until R9 passes 255, which is 251 - width bytes. For
                        // example, width 240 gives 11 bytes, and 5 + 240 + 11 = 256. A width of
                        // 251 or more writes no padding.
                        ctx.R9 = ctx.R9 + ctx.R7;
                        ctx.R1 = ctx.R9;
                        lhs = ctx.R1;
                        rhs = 255;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                            ctx.R0 = 255;
                            while (true) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(6,1,1,0,0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                ctx.R2 = ctx.R12;
                                Memory.Write8(ctx.R2, (byte)ctx.R0);
                                ctx.R3 = 1;
                                ctx.R12 = ctx.R12 + ctx.R3;
                                ctx.R9 = ctx.R9 + ctx.R3;
                                ctx.R1 = ctx.R9;
                                lhs = ctx.R1;
                                rhs = 255;
                                res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            }
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,0,2,0,2);
                        // Reloads the next row index from [sp+20] and the emitted-row counter from
                        // R10. The loop stops once the index reaches the row count, leaving R0 = 4
                        // + row count.
                        ctx.R1 = Word((ctx.R13 + 20),0x9A049A04);
                        ctx.R0 = ctx.R10;
                        ctx.R2 = Word((ctx.R13 + 16),0xDA00DA00);
                        lhs = ctx.R1;
                        rhs = ctx.R2;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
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
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                // Bottom padding. While R0 (four margin rows plus the data rows) is below the R3
                // argument saved at [sp+8], more 256-byte 0xFF rows are appended. For example, 4 +
                // 20 rows against R3 = 32 appends 8 rows; if R3 is 24 or less, none are appended.
                ctx.R3 = Word((ctx.R13 + 8),0xDA12DA12);
                lhs = ctx.R0;
                rhs = ctx.R3;
                res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                    // R1 is the fill byte 0xFF here. R0 is incremented and mirrored into R10 at
                    // the top of each round because the inner loop overwrites R0.
                    ctx.R1 = 0xFF;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = ctx.R0 + 1;
                        ctx.R10 = ctx.R0;
                        ctx.R0 = 0xFF;
                        ctx.R9 = ctx.R0;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(8,1,1,0,0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R2 = ctx.R12;
                            Memory.Write8(ctx.R2, (byte)ctx.R1);
                            ctx.R3 = 1;
                            ctx.R12 = ctx.R12 + ctx.R3;
                            ctx.R0 = 1;
                            ctx.R0 = (uint)0 - ctx.R0;
                            ctx.R9 = ctx.R9 + ctx.R0;
                            ctx.R2 = ctx.R9;
                            lhs = ctx.R2;
                            rhs = 0;
                            res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            if (ctx.N != ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
                        ctx.R0 = ctx.R10;
                        // The padding target is reloaded from [sp+8] each round rather than kept
                        // in a register.
                        ctx.R3 = Word((ctx.R13 + 8),0xDBEDDBED);
                        lhs = ctx.R0;
                        rhs = ctx.R3;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                // Stores the advanced source pointer in R8, so the overlay passes read their runs
                // directly after this pass's stream.
                ctx.R8 = ctx.R5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                // Descriptor+8 is zero or negative. The same frame slots are filled, but no source
                // bytes are read. R1 walks the destination, and R8 still holds the original source
                // pointer.
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(0,1,3,4,2);
                ctx.R1 = Word(ctx.R13,0x9A019A01);
                ctx.R0 = 0;
                ctx.R2 = Word((ctx.R13 + 4),0x92049204);
                ctx.R2 = Memory.Read8((ctx.R2 + 1),0x9B019B01);
                Write32((ctx.R13 + 16),ctx.R2);
                ctx.R3 = Word((ctx.R13 + 4),0x466B466B);
                ctx.R2 = Halfword((ctx.R3 + 10),0x819A819A);
                ctx.R3 = ctx.R13;
                Write16((ctx.R3 + 12),(ushort)ctx.R2);
                // Top margin, as in the decoding branch: four 256-byte rows of 0xFF, with R0
                // ending at 4.
                ctx.R6 = 0xFF;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R5 = ctx.R0 + 1;
                    ctx.R4 = 0xFF;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3,1,1,0,0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // R4 counts from 255 down past zero, giving 256 writes of R6 (0xFF) per
                        // margin row.
                        Memory.Write8(ctx.R1, (byte)ctx.R6);
                        ctx.R1 = ctx.R1 + 1;
                        ctx.R4 = ctx.R4 - 1;
                        lhs = ctx.R4;
                        rhs = 0;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.N != ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                    ctx.R0 = ctx.R5;
                    lhs = ctx.R0;
                    rhs = 3;
                    res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
                // Row loop with R4 as the row index, compared with the row count at [sp+16]. A
                // zero count skips all data rows.
                ctx.R4 = 0;
                ctx.R3 = Word((ctx.R13 + 16),0xDA22DA22);
                lhs = ctx.R4;
                rhs = ctx.R3;
                res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,1,1,1);
                    ctx.R2 = Word((ctx.R13 + 4),0x23FF23FF);
                    // R7 is the width (byte 0 of the descriptor), and R3 holds 0xFF for the
                    // left-margin writes of every row.
                    ctx.R7 = Memory.Read8(ctx.R2,0x1C451C45);
                    ctx.R3 = 0xFF;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // R5 tracks rows emitted for the bottom padding and R2 the next row index,
                        // because R4 is reused as the left-margin counter and then as the padding
                        // column.
                        ctx.R5 = ctx.R0 + 1;
                        ctx.R2 = ctx.R4 + 1;
                        ctx.R4 = 4;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3,1,1,0,0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            Memory.Write8(ctx.R1, (byte)ctx.R3);
                            ctx.R1 = ctx.R1 + 1;
                            ctx.R4 = ctx.R4 - 1;
                            lhs = ctx.R4;
                            rhs = 0;
                            res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            if (ctx.N != ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        // R4 = 5 is the column after the left margin. When the width is nonzero,
                        // R7 zero bytes follow; when it is zero, the row has only margin and
                        // padding.
                        ctx.R4 = 5;
                        ctx.Z = ctx.R7 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                            ctx.R6 = 0;
                            ctx.R0 = ctx.R7;
                            while (true) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3,1,1,0,0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                Memory.Write8(ctx.R1, (byte)ctx.R6);
                                ctx.R1 = ctx.R1 + 1;
                                ctx.R0 = ctx.R0 - 1;
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        // R4 = 5 + width, and 0xFF is written until R4 exceeds 255. That brings
                        // the row to 256 bytes whenever the width is 251 or less.
                        ctx.R4 = ctx.R4 + ctx.R7;
                        lhs = ctx.R4;
                        rhs = 255;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                            ctx.R0 = 255;
                            while (true) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3,1,1,0,0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                Memory.Write8(ctx.R1, (byte)ctx.R0);
                                ctx.R1 = ctx.R1 + 1;
                                ctx.R4 = ctx.R4 + 1;
                                lhs = ctx.R4;
                                rhs = 255;
                                res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,0,1,0,1);
                        // Restores the row index and the emitted-row count, then stops once the
                        // index reaches the row count at [sp+16].
                        ctx.R4 = ctx.R2;
                        ctx.R0 = ctx.R5;
                        ctx.R2 = Word((ctx.R13 + 16),0xDBDFDBDF);
                        lhs = ctx.R4;
                        rhs = ctx.R2;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                // Bottom padding up to the R3 argument, as in the decoding branch. R6 is set back
                // to 0xFF because the row body may have set it to zero.
                ctx.R3 = Word((ctx.R13 + 8),0xDA0BDA0B);
                lhs = ctx.R0;
                rhs = ctx.R3;
                res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                    ctx.R6 = 0xFF;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R5 = ctx.R0 + 1;
                        ctx.R4 = 0xFF;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3,1,1,0,0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            Memory.Write8(ctx.R1, (byte)ctx.R6);
                            ctx.R1 = ctx.R1 + 1;
                            ctx.R4 = ctx.R4 - 1;
                            lhs = ctx.R4;
                            rhs = 0;
                            res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            if (ctx.N != ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
                        ctx.R0 = ctx.R5;
                        ctx.R2 = Word((ctx.R13 + 8),0xDBF4DBF4);
                        lhs = ctx.R0;
                        rhs = ctx.R2;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,0,1,0,1);
            ctx.R3 = ctx.R13;
            // The halfword from [sp+12] is shifted left 16 bits so the signed test sees it as a
            // 16-bit signed value. Greater than zero enables the bit-7 overlay pass. For example,
            // 0x0002 runs it, while 0x8001 is negative and skips it.
            ctx.R3 = Halfword((ctx.R3 + 12),0x28002800);
            ctx.R0 = ctx.R3 << 16;
            lhs = ctx.R0;
            rhs = 0;
            res = lhs - rhs;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5,0,2,0,2);
                // R6 takes over as the source pointer, because R8 is used for the 0x80 mask inside
                // this pass. R6 is copied back to R8 when the pass ends.
                ctx.R6 = ctx.R8;
                ctx.R0 = Word(ctx.R13,0x00C900C9);
                ctx.R1 = 0x80;
                // 0x80 << 3 = 0x400, so R2 starts 1024 bytes into the destination, at the first
                // data row just past the four margin rows.
                ctx.R1 = ctx.R1 << 3;
                ctx.R2 = ctx.R0 + ctx.R1;
                ctx.R0 = 0;
                // The row loop runs only for a nonzero row count. R0 is the row index and starts
                // at 0.
                ctx.R3 = Word((ctx.R13 + 16),0xDA74DA74);
                lhs = ctx.R0;
                rhs = ctx.R3;
                res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                    // R10 = 251 = 256 - 5. After each row, R2 advances by 251 - width, which
                    // together with the five-byte margin skip moves R2 by 256 whenever the runs
                    // cover exactly the width.
                    ctx.R1 = 0xFB;
                    ctx.R10 = ctx.R1;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // Skips the left margin. R4 restarts at 0 and counts the columns covered
                        // by runs in this row.
                        ctx.R2 = ctx.R2 + 5;
                        ctx.R4 = 0;
                        ctx.Z = ctx.R0 == 0;
                        // Row 0 has nothing above it and takes the literal branch. Other rows test
                        // bit 7 of the byte 256 bytes earlier, read through R12.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5,1,2,1,2);
                            ctx.R1 = 0xFFFFFF00;
                            ctx.R1 = ctx.R1 + ctx.R2;
                            ctx.R12 = ctx.R1;
                            ctx.R3 = Word((ctx.R13 + 4),0x30013001);
                            ctx.R7 = Memory.Read8(ctx.R3,0x46814681);
                            // R0 and R9 become the next row index. R9 is used to restore R0 after
                            // the row, because the bit loops overwrite R0.
                            ctx.R0 = ctx.R0 + 1;
                            ctx.R9 = ctx.R0;
                            lhs = ctx.R4;
                            rhs = ctx.R7;
                            res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            } else {
                                while (true) {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                        Recomp.HandleEvents(ctx);
                                    }
                                    // Control byte C from R6. 0-127 copies bit 7 from the row
                                    // above for C+1 bytes. 128-255 sets bit 7 where the byte above
                                    // has it clear, for C-127 bytes. Bits are only ORed in, so
                                    // bits written by the first pass are kept.
                                    ctx.R5 = Memory.Read8(ctx.R6,0x2D7F2D7F);
                                    ctx.R6 = ctx.R6 + 1;
                                    lhs = ctx.R5;
                                    rhs = 127;
                                    res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    if (ctx.Z || ctx.N != ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                        ctx.R3 = 0;
                                        // R4 += 1 here and R4 += C after the branch, so the column
                                        // advances by C+1. For example, C = 0 covers one byte.
                                        ctx.R4 = ctx.R4 + 1;
                                        lhs = ctx.R3;
                                        rhs = ctx.R5;
                                        res = lhs - rhs;
                                        ctx.N = (int)res < 0;
                                        ctx.Z = res == 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                        if (!ctx.Z && ctx.N == ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                            // R7 and R8 both hold the 0x80 mask. Because R7 now
                                            // holds the mask, the width has to be reloaded from
                                            // the descriptor before the row-end test.
                                            ctx.R7 = 0x80;
                                            ctx.R3 = 0x80;
                                            ctx.R8 = ctx.R3;
                                            ctx.R3 = ctx.R5 + 1;
                                            while (true) {
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6,0,1,0,1);
                                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                    Recomp.HandleEvents(ctx);
                                                }
                                                ctx.R0 = ctx.R12;
                                                ctx.R1 = Memory.Read8(ctx.R0,0x40084008);
                                                ctx.R0 = ctx.R8;
                                                // Tests bit 7 of the byte above. Only when it is set
                                                // does the current byte get bit 7 ORed in; a clear
                                                // bit above leaves the current byte as it was.
                                                ctx.R0 = ctx.R0 & ctx.R1;
                                                ctx.R1 = 1;
                                                ctx.R12 = ctx.R12 + ctx.R1;
                                                ctx.Z = ctx.R0 == 0;
                                                if (ctx.Z) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                                } else {
                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,1,1,0,1);
                                                    ctx.R0 = Memory.Read8(ctx.R2,0x70107010);
                                                    ctx.R0 = ctx.R0 | ctx.R7;
                                                    Memory.Write8(ctx.R2, (byte)ctx.R0);
                                                }
                                                Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                                ctx.R2 = ctx.R2 + 1;
                                                ctx.R3 = ctx.R3 - 1;
                                                ctx.Z = ctx.R3 == 0;
                                                if (ctx.Z) {
                                                    break;
                                                }
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            }
                                        }
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                                        // R4 -= 127 here and R4 += C after the branch, so the
                                        // column advances by C-127. For example, C = 140 covers 13
                                        // bytes.
                                        ctx.R4 = ctx.R4 - 127;
                                        lhs = ctx.R5;
                                        rhs = 127;
                                        res = lhs - rhs;
                                        ctx.N = (int)res < 0;
                                        ctx.Z = res == 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                        if (ctx.Z || ctx.N != ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
                                            ctx.R7 = 0x80;
                                            ctx.R0 = 0x80;
                                            ctx.R8 = ctx.R0;
                                            ctx.R3 = ctx.R5;
                                            ctx.R3 = ctx.R3 - 127;
                                            while (true) {
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6,0,1,0,1);
                                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                    Recomp.HandleEvents(ctx);
                                                }
                                                ctx.R0 = ctx.R12;
                                                ctx.R1 = Memory.Read8(ctx.R0,0x40084008);
                                                ctx.R0 = ctx.R8;
                                                ctx.R0 = ctx.R0 & ctx.R1;
                                                ctx.R1 = 1;
                                                ctx.R12 = ctx.R12 + ctx.R1;
                                                ctx.Z = ctx.R0 == 0;
                                                // Inverted test: bit 7 is set in the current byte
                                                // only where the byte above has it clear.
                                                if (!ctx.Z) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                                } else {
                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,1,1,0,1);
                                                    ctx.R0 = Memory.Read8(ctx.R2,0x70107010);
                                                    ctx.R0 = ctx.R0 | ctx.R7;
                                                    Memory.Write8(ctx.R2, (byte)ctx.R0);
                                                }
                                                Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                                ctx.R2 = ctx.R2 + 1;
                                                ctx.R3 = ctx.R3 - 1;
                                                ctx.Z = ctx.R3 == 0;
                                                if (ctx.Z) {
                                                    break;
                                                }
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                        }
                                    }
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,0,1,1,1);
                                    ctx.R4 = ctx.R4 + ctx.R5;
                                    // R4 += C finishes the column update. The width is re-read
                                    // into R7 because the bit loops replaced it with the mask, and
                                    // the row ends once the covered columns reach it.
                                    ctx.R3 = Word((ctx.R13 + 4),0x42BC42BC);
                                    ctx.R7 = Memory.Read8(ctx.R3,0xDBC4DBC4);
                                    lhs = ctx.R4;
                                    rhs = ctx.R7;
                                    res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    if (ctx.N == ctx.V) {
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                }
                            }
                        } else {
                            // First row. R1 and R9 hold 1 as the next row index, and R0 is still
                            // 0, so comparing it with R7 skips the row when the width is zero.
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3,0,1,1,1);
                            ctx.R3 = Word((ctx.R13 + 4),0x21012101);
                            ctx.R7 = Memory.Read8(ctx.R3,0x46894689);
                            ctx.R1 = 1;
                            ctx.R9 = ctx.R1;
                            lhs = ctx.R0;
                            rhs = ctx.R7;
                            res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            } else {
                                while (true) {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                        Recomp.HandleEvents(ctx);
                                    }
                                    // Row 0 with an implicit clear row above. 0-127 leaves C+1
                                    // bytes untouched by only advancing R2. 128-255 sets bit 7 on
                                    // C-127 bytes.
                                    ctx.R1 = Memory.Read8(ctx.R6,0x297F297F);
                                    ctx.R6 = ctx.R6 + 1;
                                    lhs = ctx.R1;
                                    rhs = 127;
                                    res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    if (ctx.Z || ctx.N != ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                        // R2 += C+1 skips the bytes, and R4 becomes R4 + 1 + C to
                                        // count them. For example, C = 4 skips 5 bytes.
                                        ctx.R0 = ctx.R1 + 1;
                                        ctx.R2 = ctx.R2 + ctx.R0;
                                        ctx.R0 = ctx.R4 + 1;
                                        ctx.R4 = ctx.R0 + ctx.R1;
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                                        ctx.R4 = ctx.R4 - 127;
                                        lhs = ctx.R1;
                                        rhs = 127;
                                        res = lhs - rhs;
                                        ctx.N = (int)res < 0;
                                        ctx.Z = res == 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                        if (ctx.Z || ctx.N != ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                                            // R5 holds the 0x80 mask here, so R7 keeps the width
                                            // during this loop.
                                            ctx.R5 = 0x80;
                                            ctx.R3 = ctx.R1;
                                            ctx.R3 = ctx.R3 - 127;
                                            while (true) {
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,1,2,0,1);
                                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                    Recomp.HandleEvents(ctx);
                                                }
                                                ctx.R0 = Memory.Read8(ctx.R2,0x70107010);
                                                ctx.R0 = ctx.R0 | ctx.R5;
                                                Memory.Write8(ctx.R2, (byte)ctx.R0);
                                                ctx.R2 = ctx.R2 + 1;
                                                ctx.R3 = ctx.R3 - 1;
                                                ctx.Z = ctx.R3 == 0;
                                                if (ctx.Z) {
                                                    break;
                                                }
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            }
                                        }
                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,0,1,1,1);
                                        ctx.R4 = ctx.R4 + ctx.R1;
                                        ctx.R3 = Word((ctx.R13 + 4),0xE003E003);
                                        ctx.R7 = Memory.Read8(ctx.R3,0x1C481C48);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                    lhs = ctx.R4;
                                    rhs = ctx.R7;
                                    res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    if (ctx.N == ctx.V) {
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            }
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5,0,1,2,1);
                        // R2 += 251 - width finishes the row step, and R0 = R9 is the next row
                        // index. Byte 1 of the descriptor is read again into [sp+16], and the loop
                        // ends once the index reaches it.
                        ctx.R1 = ctx.R10;
                        ctx.R0 = ctx.R1 - ctx.R7;
                        ctx.R2 = ctx.R2 + ctx.R0;
                        ctx.R0 = ctx.R9;
                        ctx.R3 = Word((ctx.R13 + 4),0x93049304);
                        ctx.R3 = Memory.Read8((ctx.R3 + 1),0x42984298);
                        Write32((ctx.R13 + 16),ctx.R3);
                        lhs = ctx.R0;
                        rhs = ctx.R3;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,1,1,1,1);
                // The advanced source pointer goes back to R8. The halfword at descriptor+10 is
                // re-read into [sp+12] for the test that follows.
                ctx.R8 = ctx.R6;
                ctx.R0 = Word((ctx.R13 + 4),0x46684668);
                ctx.R1 = Halfword((ctx.R0 + 10),0x81818181);
                ctx.R0 = ctx.R13;
                Write16((ctx.R0 + 12),(ushort)ctx.R1);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4,0,1,0,1);
            ctx.R2 = ctx.R13;
            // The halfword from [sp+12] is sign-extended and compared with 1. Only values of 2 or
            // more run the bit-6 pass, so 1 enables bit 7 alone and 2 enables both overlays.
            ctx.R2 = Halfword((ctx.R2 + 12),0x14001400);
            ctx.R0 = ctx.R2 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            lhs = ctx.R0;
            rhs = 1;
            res = lhs - rhs;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5,0,1,0,1);
                // Same setup as the bit-7 pass: R6 reads the source, R2 starts at destination +
                // 1024, and R0 is the row index starting at 0.
                ctx.R6 = ctx.R8;
                ctx.R3 = Word(ctx.R13,0x00C000C0);
                ctx.R0 = 0x80;
                ctx.R0 = ctx.R0 << 3;
                ctx.R2 = ctx.R3 + ctx.R0;
                ctx.R0 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                    // The row test sits at the loop head. The pass ends once R0 reaches the row
                    // count at [sp+16], so a zero count runs no rows.
                    ctx.R1 = Word((ctx.R13 + 16),0xDB8FDB8F);
                    lhs = ctx.R0;
                    rhs = ctx.R1;
                    res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Skips the five-byte left margin. R4 restarts at 0 and counts columns covered
                    // by runs.
                    ctx.R2 = ctx.R2 + 5;
                    ctx.R4 = 0;
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5,1,2,1,2);
                        // R12 = R2 - 256 reads the row above, and R10 takes the next row index.
                        // The 0x40 mask lives in R8 and R9, so unlike the bit-7 pass R7 keeps the
                        // width for the whole row.
                        ctx.R3 = 0xFFFFFF00;
                        ctx.R3 = ctx.R3 + ctx.R2;
                        ctx.R12 = ctx.R3;
                        ctx.R1 = Word((ctx.R13 + 4),0x30013001);
                        ctx.R7 = Memory.Read8(ctx.R1,0x46824682);
                        ctx.R0 = ctx.R0 + 1;
                        ctx.R10 = ctx.R0;
                        lhs = ctx.R4;
                        rhs = ctx.R7;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        } else {
                            while (true) {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                // Same control ranges as the bit-7 pass, applied to bit 6. 0-127
                                // copies bit 6 from above for C+1 bytes. 128-255 sets bit 6 where
                                // the byte above has it clear, for C-127 bytes.
                                ctx.R5 = Memory.Read8(ctx.R6,0x2D7F2D7F);
                                ctx.R6 = ctx.R6 + 1;
                                lhs = ctx.R5;
                                rhs = 127;
                                res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                    ctx.R3 = 0;
                                    // The column grows by 1 here and by C after the branch, so it
                                    // advances by C+1.
                                    ctx.R4 = ctx.R4 + 1;
                                    lhs = ctx.R3;
                                    rhs = ctx.R5;
                                    res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
                                        ctx.R3 = 0x40;
                                        ctx.R8 = ctx.R3;
                                        ctx.R0 = 0x40;
                                        ctx.R9 = ctx.R0;
                                        ctx.R3 = ctx.R5 + 1;
                                        while (true) {
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6,0,1,0,1);
                                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                Recomp.HandleEvents(ctx);
                                            }
                                            ctx.R0 = ctx.R12;
                                            ctx.R1 = Memory.Read8(ctx.R0,0x40084008);
                                            ctx.R0 = ctx.R9;
                                            // Tests bit 6 of the byte above. Only when it is set
                                            // is bit 6 ORed into the current byte, so bit 7 and
                                            // the lower bits stay as earlier passes left them.
                                            ctx.R0 = ctx.R0 & ctx.R1;
                                            ctx.R1 = 1;
                                            ctx.R12 = ctx.R12 + ctx.R1;
                                            ctx.Z = ctx.R0 == 0;
                                            if (ctx.Z) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            } else {
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,1,1,0,1);
                                                ctx.R0 = Memory.Read8(ctx.R2,0x43084308);
                                                ctx.R1 = ctx.R8;
                                                ctx.R0 = ctx.R0 | ctx.R1;
                                                Memory.Write8(ctx.R2, (byte)ctx.R0);
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                            ctx.R2 = ctx.R2 + 1;
                                            ctx.R3 = ctx.R3 - 1;
                                            ctx.Z = ctx.R3 == 0;
                                            if (ctx.Z) {
                                                break;
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                        }
                                    }
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                                    // The column shrinks by 127 here and grows by C after the
                                    // branch, so it advances by C-127.
                                    ctx.R4 = ctx.R4 - 127;
                                    lhs = ctx.R5;
                                    rhs = 127;
                                    res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    if (ctx.Z || ctx.N != ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(6,0,0,0,0);
                                        ctx.R3 = 0x40;
                                        ctx.R8 = ctx.R3;
                                        ctx.R0 = 0x40;
                                        ctx.R9 = ctx.R0;
                                        ctx.R3 = ctx.R5;
                                        ctx.R3 = ctx.R3 - 127;
                                        while (true) {
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6,0,1,0,1);
                                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                Recomp.HandleEvents(ctx);
                                            }
                                            ctx.R0 = ctx.R12;
                                            ctx.R1 = Memory.Read8(ctx.R0,0x40084008);
                                            ctx.R0 = ctx.R9;
                                            ctx.R0 = ctx.R0 & ctx.R1;
                                            ctx.R1 = 1;
                                            ctx.R12 = ctx.R12 + ctx.R1;
                                            ctx.Z = ctx.R0 == 0;
                                            // Inverted test: bit 6 is set only where the byte
                                            // above has it clear.
                                            if (!ctx.Z) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                            } else {
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,1,1,0,1);
                                                ctx.R0 = Memory.Read8(ctx.R2,0x43084308);
                                                ctx.R1 = ctx.R8;
                                                ctx.R0 = ctx.R0 | ctx.R1;
                                                Memory.Write8(ctx.R2, (byte)ctx.R0);
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                            ctx.R2 = ctx.R2 + 1;
                                            ctx.R3 = ctx.R3 - 1;
                                            ctx.Z = ctx.R3 == 0;
                                            if (ctx.Z) {
                                                break;
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                                // Adds C and ends the row once the covered columns reach the width
                                // in R7 (signed >=).
                                ctx.R4 = ctx.R4 + ctx.R5;
                                lhs = ctx.R4;
                                rhs = ctx.R7;
                                res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                if (ctx.N == ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            }
                        }
                    } else {
                        // First row. R10 = 1 is the next row index, and the row is skipped when
                        // the width is zero. Runs of 0-127 skip C+1 bytes, and runs of 128-255 set
                        // bit 6 on C-127 bytes.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3,0,1,1,1);
                        ctx.R3 = Word((ctx.R13 + 4),0x21012101);
                        ctx.R7 = Memory.Read8(ctx.R3,0x468A468A);
                        ctx.R1 = 1;
                        ctx.R10 = ctx.R1;
                        lhs = ctx.R0;
                        rhs = ctx.R7;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        } else {
                            while (true) {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                ctx.R1 = Memory.Read8(ctx.R6,0x297F297F);
                                ctx.R6 = ctx.R6 + 1;
                                lhs = ctx.R1;
                                rhs = 127;
                                res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                    ctx.R0 = ctx.R1 + 1;
                                    // R2 += C+1 skips the bytes untouched, and R4 becomes R4 + 1 +
                                    // C to count them.
                                    ctx.R2 = ctx.R2 + ctx.R0;
                                    ctx.R0 = ctx.R4 + 1;
                                    ctx.R4 = ctx.R0 + ctx.R1;
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                                    ctx.R4 = ctx.R4 - 127;
                                    lhs = ctx.R1;
                                    rhs = 127;
                                    res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    if (ctx.Z || ctx.N != ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                                        // R5 holds the 0x40 mask used to set bit 6 on each byte of
                                        // this run.
                                        ctx.R5 = 0x40;
                                        ctx.R3 = ctx.R1;
                                        ctx.R3 = ctx.R3 - 127;
                                        while (true) {
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,1,2,0,1);
                                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                                Recomp.HandleEvents(ctx);
                                            }
                                            ctx.R0 = Memory.Read8(ctx.R2,0x70107010);
                                            ctx.R0 = ctx.R0 | ctx.R5;
                                            Memory.Write8(ctx.R2, (byte)ctx.R0);
                                            ctx.R2 = ctx.R2 + 1;
                                            ctx.R3 = ctx.R3 - 1;
                                            ctx.Z = ctx.R3 == 0;
                                            if (ctx.Z) {
                                                break;
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                        }
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                    ctx.R4 = ctx.R4 + ctx.R1;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                lhs = ctx.R4;
                                rhs = ctx.R7;
                                res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                if (ctx.N == ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                    // R2 += 251 - width closes the row, and R0 takes the next row index before the
                    // loop-head test.
                    ctx.R3 = 0xFB;
                    ctx.R0 = ctx.R3 - ctx.R7;
                    ctx.R2 = ctx.R2 + ctx.R0;
                    ctx.R0 = ctx.R10;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                // The source pointer after the bit-6 data goes back to R8, which becomes the
                // return value.
                ctx.R8 = ctx.R6;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4,0,2,1,2);
            // R0 = R8, the source pointer past everything consumed. If no pass read input, this is
            // the original R1.
            ctx.R0 = ctx.R8;
            // Releases the 0x18-byte frame, then reads back the three words holding R8-R10 through
            // R3-R5 and copies them into the high registers.
            ctx.R13 = ctx.R13 + 0x18;
            temp_sp = ctx.R13;
            ctx.R3 = Read32(temp_sp,0x46A146A1);
            ctx.R4 = Read32(temp_sp + 4,0x46A146A1);
            ctx.R5 = Read32(temp_sp + 8,0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp,3);
            ctx.R13 = ctx.R13 + 0xC;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            temp_sp_2 = ctx.R13;
            // Reads back R4-R7 from the first save area, in the same order they were stored at
            // entry.
            ctx.R4 = Read32(temp_sp_2,0x47084708);
            ctx.R5 = Read32(temp_sp_2 + 4,0x47084708);
            ctx.R6 = Read32(temp_sp_2 + 8,0x47084708);
            ctx.R7 = Read32(temp_sp_2 + 12,0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp_2,4);
            ctx.R13 = ctx.R13 + 0x10;
            uint temp_sp_3 = ctx.R13;
            // Pops the saved return address into R1 and charges branch cycles for jumping to it.
            ctx.R1 = Read32(temp_sp_3,0);
            ctx.R13 = ctx.R13 + 4;
            uint temp_r1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r1,((temp_r1) & (1)) != 0);
            // A match with the entry R14 is an ordinary return to the caller. Otherwise, a target
            // inside this method's own address range, from 0x80A5206 up to 0x498 bytes beyond it,
            // raises a JumpError. Any other target is dispatched through Recomp.IndirectJump.
            if ((temp_r1 & 0xFFFFFFFE) != temp_r14) {
                if ((temp_r1 & 0xFFFFFFFE) - 0x80A5206 < 0x498) {
                    throw Recomp.JumpError("sub_80A5204",0x80A569C,temp_r1);
                }
                Recomp.IndirectJump(ctx, temp_r1);
            }
        }
    }
}
