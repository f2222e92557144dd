/*
 * Copies a rectangle of 32-byte blocks into a destination area with the blocks of each row in
 * reverse order, and rewrites bits 12 to 15 of the matching 16-bit entries in a map laid out 64
 * bytes per row, while charging emulated CPU cycles as it goes. The caller passes a descriptor
 * address in R0, a map base in R1, a descriptor index in R2, a column value in R3 and five stack
 * words. The function picks a 72-byte descriptor entry and turns several inputs into counts by
 * signed division by 8. It then runs an outer loop over rows and an inner loop over columns, and
 * passes every source word through FlipPixelsHorizontally before storing it. The lowest and
 * highest destination addresses written are recorded in the descriptor at offsets 60 and 64, and
 * R4–R10 and the return address are restored on exit.
 */
using System;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;


namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            // sub_8008030
            public static void sub_8008030(RecompContext ctx) {
                // origSp holds the incoming return address with its Thumb bit cleared. The
                // epilogue compares the popped return target against it to choose between a plain
                // return and an indirect jump.
                var origSp = ctx.R14 & ~1u;
                // Charges the prologue's cycles first. When the running total reaches NextEvent,
                // pending scheduler events are handled before any guest register or memory
                // changes.
                Cycles += 2 + ROMFetch(8, 3, 4, 1, 1);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and LR as a 20-byte block, with R4 at the lowest address and the
                // return address at R13+16. SequentialSaving then gives back cycles for the
                // sequential stores.
                ctx.R13 -= 20;
                Write32(ctx.R13, ctx.R4);
                Write32(ctx.R13 + 4, ctx.R5);
                Write32(ctx.R13 + 8, ctx.R6);
                Write32(ctx.R13 + 12, ctx.R7);
                Write32(ctx.R13 + 16, ctx.R14);
                Cycles -= SequentialSaving(ctx.R13, 5);

                // R8–R10 are copied into R5–R7 and pushed as a 12-byte block. The epilogue
                // reverses this by popping into R3–R5 and moving the values back.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                ctx.R13 -= 12;
                Write32(ctx.R13, ctx.R5);
                Write32(ctx.R13 + 4, ctx.R6);
                Write32(ctx.R13 + 8, ctx.R7);
                Cycles -= SequentialSaving(ctx.R13, 3);

                // Reserves 16 bytes of locals: [sp] keeps the incoming R1 map base, [sp+4] the
                // rows-done counter, [sp+8] the next row index and [sp+12] the end column. The
                // saved registers and locals take 48 bytes in all, so the caller's stack arguments
                // start at R13+48.
                ctx.R13 -= 16;
                Write32(ctx.R13, ctx.R1);
                ctx.R1 = Word(ctx.R13 + 48, 2651823631u);
                ctx.R8 = ctx.R1;
                // The fourth stack argument, at R13+60, is the source pointer. It moves forward 32
                // bytes for every column, whether that column's block is written or clipped.
                ctx.R6 = Word(ctx.R13 + 60, 411637897u);
                // R5 = R0 + R2*72. (R2<<3)+R2 is 9*R2, and the second shift by 3 gives 72*R2. For
                // R2 = 2: 16+2 = 18, and 18<<3 = 144. R5 points at the selected descriptor entry
                // for the rest of the function.
                ctx.R1 = ctx.R2 << 3;
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R1 = ctx.R1 << 3;
                ctx.R5 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R3;
                {
                    // Signed division of R3 by 8, rounding toward zero: 7 is added to negative
                    // values before the arithmetic shift. Because b_val is 0, V is always false
                    // and GE only tests the sign bit. Example: -9 becomes -2, and -2>>3 = -1; 9>>3
                    // = 1.
                    var a_val = ctx.R3;
                    var b_val = 0u;
                    var sub_result = unchecked(a_val - b_val);
                    ctx.N = (int) sub_result < 0;
                    ctx.V = (int)((a_val ^ b_val) & (a_val ^ sub_result)) < 0;
                    if (ctx.N == ctx.V) {              //GE
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R3 + 7;
                    }
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // R3 now holds the starting column offset in blocks.
                ctx.R3 = (uint) ((int) ctx.R0 >> 3);
                // The first stack argument goes through the same divide-by-8 and stays in R8 as
                // the current row index.
                ctx.R0 = ctx.R8;
                {
                    var a_val = ctx.R0;
                    var b_val = 0u;
                    var sub_result = unchecked(a_val - b_val);
                    ctx.N = (int) sub_result < 0;
                    ctx.V = (int)((a_val ^ b_val) & (a_val ^ sub_result)) < 0;
                    if (ctx.N == ctx.V) {              //GE
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 += 7;
                    }
                }
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = (uint) ((int) ctx.R0 >> 3);
                ctx.R8 = ctx.R0;
                // The second stack argument is divided by 8 and written back in place. It becomes
                // the column count of the inner loop.
                ctx.R0 = Word(ctx.R13 + 52, 3657488896u);
                {
                    var a_val = ctx.R0;
                    var b_val = 0u;
                    var sub_result = unchecked(a_val - b_val);
                    ctx.N = (int) sub_result < 0;
                    ctx.V = (int)((a_val ^ b_val) & (a_val ^ sub_result)) < 0;
                    if (ctx.N == ctx.V) {              //GE
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 += 7;
                    }
                }
                Cycles += 1 + ROMFetch(2, 1, 1, 1, 0);
                ctx.R0 = (uint) ((int) ctx.R0 >> 3);
                Write32(ctx.R13 + 52, ctx.R0);
                // The third stack argument is divided by 8 and written back. It caps how many rows
                // the outer loop processes.
                ctx.R0 = Word(ctx.R13 + 56, 3657488896u);
                {
                    var a_val = ctx.R0;
                    var b_val = 0u;
                    var sub_result = unchecked(a_val - b_val);
                    ctx.N = (int) sub_result < 0;
                    ctx.V = (int)((a_val ^ b_val) & (a_val ^ sub_result)) < 0;
                    if (ctx.N == ctx.V) {              //GE
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 += 7;
                    }
                }
                Cycles += 2 + ROMFetch(2, 2, 3, 1, 1);
                ctx.R0 = (uint) ((int) ctx.R0 >> 3);
                Write32(ctx.R13 + 56, ctx.R0);
                // The fifth stack argument is shifted left by 12 and written back so that it sits
                // in bits 12 and up. Later it is ORed into map entries whose top four bits were
                // cleared. Example: 3 becomes 0x3000.
                ctx.R2 = Word(ctx.R13 + 64, 2450559504u);
                ctx.R2 = ctx.R2 << 12;
                Write32(ctx.R13 + 64, ctx.R2);
                ctx.R1 = 8u;
                // Compares the starting row R8 with the signed halfword at R5+8, which acts as a
                // row limit. If the row is not below that limit, nothing is copied and control
                // goes straight to the epilogue.
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 3674266368u);
                {
                    var a_val = ctx.R8;
                    var b_val = ctx.R0;
                    var sub_result = unchecked(a_val - b_val);
                    ctx.N = (int) sub_result < 0;
                    ctx.Z = sub_result == 0;
                    ctx.C = a_val >= b_val;
                    ctx.V = (int)((a_val ^ b_val) & (a_val ^ sub_result)) < 0;
                }
                if (ctx.N != ctx.V) {              //LT
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 4 + ROMFetch(6, 1, 5, 2, 4);
                    // Destination start: R10 = word at R5+24 + ((halfword at R5+4 * row) + column
                    // + width) * 32, so the halfword at R5+4 is blocks per row. R10 points one
                    // block past the row's last block because the inner loop decrements before it
                    // writes. Example: stride 30, row 2, column 1, width 4 gives (60+5)*32 = 2080.
                    ctx.R2 = 4u;
                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 1128350529u);
                    ctx.R1 = ctx.R8;
                    Cycles += Multiply(ctx.R1);
                    var imul_val_0 = ctx.R0 * ctx.R1;
                    ctx.R1 = (uint) imul_val_0;
                    ctx.R0 = ctx.R1;
                    ctx.R1 = Word(ctx.R13 + 52, 411048064u);
                    ctx.R2 = ctx.R3 + ctx.R1;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 << 5;
                    ctx.R1 = Word(ctx.R5 + 24, 1183467146u);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R10 = ctx.R1;
                    // [sp+4] counts finished rows starting from 0. [sp+12] keeps column+width, the
                    // column just past the last one, which is reloaded into R7 for every row.
                    ctx.R3 = 0u;
                    Write32(ctx.R13 + 4, ctx.R3);
                    Write32(ctx.R13 + 12, ctx.R2);
                    // If the row count at R13+56 is zero or negative, the whole loop is skipped.
                    ctx.R0 = Word(ctx.R13 + 56, 3664960114u);
                    {
                        var a_val = ctx.R3;
                        var b_val = ctx.R0;
                        var sub_result = unchecked(a_val - b_val);
                        ctx.N = (int) sub_result < 0;
                        ctx.Z = sub_result == 0;
                        ctx.C = a_val >= b_val;
                        ctx.V = (int)((a_val ^ b_val) & (a_val ^ sub_result)) < 0;
                    }
                    if (ctx.N == ctx.V) {              //GE
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Outer loop, one pass per row. Events are checked at the top of each pass
                        // so that long copies still let the scheduler run.
                        while (true) {
                            Cycles += 2 + ROMFetch(3, 1, 2, 1, 1);
                            if (Cycles >= NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // R7 and R4 restart at the right edge for this row. R8+1 is stored at
                            // [sp+8] because R8 must stay the current row while the inner loop
                            // updates map entries.
                            ctx.R7 = Word(ctx.R13 + 12, 1178682945u);
                            ctx.R4 = ctx.R10;
                            ctx.R1 = ctx.R8;
                            ctx.R1 = ctx.R1 + 1;
                            Write32(ctx.R13 + 8, ctx.R1);
                            // A column count of zero or less skips the inner loop, but the row
                            // step below still runs.
                            ctx.R2 = Word(ctx.R13 + 52, 3713654105u);
                            {
                                var a_val = ctx.R2;
                                var b_val = 0u;
                                var sub_result = unchecked(a_val - b_val);
                                ctx.N = (int) sub_result < 0;
                                ctx.Z = sub_result == 0;
                                ctx.V = (int)((a_val ^ b_val) & (a_val ^ sub_result)) < 0;
                            }
                            if (ctx.Z || ctx.N != ctx.V) {     //LE
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                // R9 counts the remaining columns and is decremented at the bottom
                                // of each pass. The loop ends when it reaches zero.
                                ctx.R9 = ctx.R2;
                                while (true) {
                                    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                                    if (Cycles >= NextEvent) {
                                        Recomp.HandleEvents(ctx);
                                    }
                                    // Steps one column left in both the column index and the
                                    // destination pointer before use. Blocks are written right to
                                    // left while the source R6 moves forward, which reverses the
                                    // order of blocks in the row.
                                    ctx.R7 = ctx.R7 - 1;
                                    ctx.R4 = ctx.R4 - 32;
                                    ctx.R3 = 4u;
                                    // Columns at or past the row width (signed halfword at R5+4)
                                    // are clipped: nothing is written and no map entry changes. R6
                                    // still skips the 32 source bytes so that later columns stay
                                    // paired with their own source data.
                                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R3, 3662404171u);
                                    {
                                        var a_val = ctx.R7;
                                        var b_val = ctx.R0;
                                        var sub_result = unchecked(a_val - b_val);
                                        ctx.N = (int) sub_result < 0;
                                        ctx.V = (int)((a_val ^ b_val) & (a_val ^ sub_result)) < 0;
                                    }
                                    if (ctx.N == ctx.V) {              //GE
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R6 = ctx.R6 + 32;
                                    } else {
                                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                        // The word at R5+60 holds the lowest destination address
                                        // written so far. It is replaced only when R4 is strictly
                                        // below it as an unsigned value.
                                        ctx.R0 = Word(ctx.R5 + 60, 3640711424u);
                                        {
                                            var a_val = ctx.R0;
                                            var b_val = ctx.R4;
                                            var sub_result = unchecked(a_val - b_val);
                                            ctx.N = (int) sub_result < 0;
                                            ctx.Z = sub_result == 0;
                                            ctx.C = a_val >= b_val;
                                            ctx.V = (int)((a_val ^ b_val) & (a_val ^ sub_result)) < 0;
                                        }
                                        if (!ctx.C || ctx.Z) {             //LS
                                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Cycles += ROMFetch(0, 1, 0, 0, 0);
                                            Write32(ctx.R5 + 60, ctx.R4);
                                        }
                                        Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                                        // Each of the block's eight words is read from R6 and
                                        // passed in R0 to FlipPixelsHorizontally. The R0 it
                                        // returns is stored at R4+0 through R4+28, and R14 is set
                                        // to the guest return address of each call site before the
                                        // call.
                                        var r6_35 = ctx.R6;
                                        var mem_36 = r6_35;
                                        ctx.R0 = Read32(mem_36, 4285005671u);
                                        ctx.R6 = r6_35 + 4;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x80080db;
                                        Funcs.FlipPixelsHorizontally(ctx);
                                        // If the callee started an unwind and execution can't
                                        // resume at this call site, the function returns at once,
                                        // skipping its epilogue and the rest of the block.
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80080da)) {
                                            return;
                                        }
                                        Cycles += 1 + ROMFetch(0, 1, 2, 1, 0);
                                        Write32(ctx.R4, ctx.R0);
                                        var r6_37 = ctx.R6;
                                        var mem_38 = r6_37;
                                        ctx.R0 = Read32(mem_38, 4284743523u);
                                        ctx.R6 = r6_37 + 4;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x80080e3;
                                        Funcs.FlipPixelsHorizontally(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80080e2)) {
                                            return;
                                        }
                                        Cycles += 1 + ROMFetch(0, 1, 2, 1, 0);
                                        Write32(ctx.R4 + 4, ctx.R0);
                                        var r6_39 = ctx.R6;
                                        var mem_40 = r6_39;
                                        ctx.R0 = Read32(mem_40, 4284481375u);
                                        ctx.R6 = r6_39 + 4;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x80080eb;
                                        Funcs.FlipPixelsHorizontally(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80080ea)) {
                                            return;
                                        }
                                        Cycles += 1 + ROMFetch(0, 1, 2, 1, 0);
                                        Write32(ctx.R4 + 8, ctx.R0);
                                        var r6_41 = ctx.R6;
                                        var mem_42 = r6_41;
                                        ctx.R0 = Read32(mem_42, 4284219227u);
                                        ctx.R6 = r6_41 + 4;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x80080f3;
                                        Funcs.FlipPixelsHorizontally(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80080f2)) {
                                            return;
                                        }
                                        Cycles += 1 + ROMFetch(0, 1, 2, 1, 0);
                                        Write32(ctx.R4 + 12, ctx.R0);
                                        var r6_43 = ctx.R6;
                                        var mem_44 = r6_43;
                                        ctx.R0 = Read32(mem_44, 4283957079u);
                                        ctx.R6 = r6_43 + 4;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x80080fb;
                                        Funcs.FlipPixelsHorizontally(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80080fa)) {
                                            return;
                                        }
                                        Cycles += 1 + ROMFetch(0, 1, 2, 1, 0);
                                        Write32(ctx.R4 + 16, ctx.R0);
                                        var r6_45 = ctx.R6;
                                        var mem_46 = r6_45;
                                        ctx.R0 = Read32(mem_46, 4283694931u);
                                        ctx.R6 = r6_45 + 4;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x8008103;
                                        Funcs.FlipPixelsHorizontally(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8008102)) {
                                            return;
                                        }
                                        Cycles += 1 + ROMFetch(0, 1, 2, 1, 0);
                                        Write32(ctx.R4 + 20, ctx.R0);
                                        var r6_47 = ctx.R6;
                                        var mem_48 = r6_47;
                                        ctx.R0 = Read32(mem_48, 4283432783u);
                                        ctx.R6 = r6_47 + 4;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x800810b;
                                        Funcs.FlipPixelsHorizontally(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800810a)) {
                                            return;
                                        }
                                        Cycles += 1 + ROMFetch(0, 1, 2, 1, 0);
                                        Write32(ctx.R4 + 24, ctx.R0);
                                        var r6_49 = ctx.R6;
                                        var mem_50 = r6_49;
                                        ctx.R0 = Read32(mem_50, 4283170635u);
                                        ctx.R6 = r6_49 + 4;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x8008113;
                                        Funcs.FlipPixelsHorizontally(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8008112)) {
                                            return;
                                        }
                                        Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
                                        Write32(ctx.R4 + 28, ctx.R0);
                                        // The word at R5+64 holds the highest end address written,
                                        // R4+32. It is raised only when the stored value is below
                                        // the new end, compared unsigned.
                                        ctx.R1 = ctx.R4;
                                        ctx.R1 = ctx.R1 + 32;
                                        ctx.R0 = Word(ctx.R5 + 64, 3523269120u);
                                        ctx.C = ctx.R0 >= ctx.R1;
                                        if (ctx.C) {                             //CS
                                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Cycles += ROMFetch(0, 1, 0, 0, 0);
                                            Write32(ctx.R5 + 64, ctx.R1);
                                        }
                                        Cycles += 10 + ROMFetch(11, 3, 10, 2, 8);
                                        // Map entry address = [sp] + ((halfword R5+2 + row) << 6)
                                        // + ((halfword R5+0 + column) << 1), which gives 64 bytes
                                        // per map row and 2 bytes per entry. Example: both offsets
                                        // 0, row 3, column 5 gives base + 192 + 10.
                                        ctx.R1 = 2u;
                                        ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 570434048u);
                                        ctx.R0 = ctx.R0 + ctx.R8;
                                        ctx.R2 = 0u;
                                        ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 4784201u);
                                        ctx.R1 = ctx.R1 + ctx.R7;
                                        ctx.R1 = ctx.R1 << 1;
                                        ctx.R0 = ctx.R0 << 6;
                                        ctx.R3 = Word(ctx.R13, 403249161u);
                                        ctx.R0 = ctx.R0 + ctx.R3;
                                        ctx.R1 = ctx.R1 + ctx.R0;
                                        ctx.R0 = Halfword(ctx.R1, 471473178u);
                                        // The mask 4095 clears bits 12 to 15 of the 16-bit entry,
                                        // and the cleared entry is written back.
                                        ctx.R3 = 4095u;
                                        ctx.R2 = ctx.R3;
                                        ctx.R0 = ctx.R0 & ctx.R2;
                                        Write16(ctx.R1, (ushort) ctx.R0);
                                        // Recomputes the same address, reads the entry again and
                                        // ORs in the shifted value from R13+64. Because the top
                                        // bits were just cleared, the entry ends up with exactly
                                        // that 4-bit value in bits 12 to 15.
                                        ctx.R1 = 2u;
                                        ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 570434048u);
                                        ctx.R0 = ctx.R0 + ctx.R8;
                                        ctx.R2 = 0u;
                                        ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 4784201u);
                                        ctx.R1 = ctx.R1 + ctx.R7;
                                        ctx.R1 = ctx.R1 << 1;
                                        ctx.R0 = ctx.R0 << 6;
                                        ctx.R3 = Word(ctx.R13, 403249161u);
                                        ctx.R0 = ctx.R0 + ctx.R3;
                                        ctx.R1 = ctx.R1 + ctx.R0;
                                        ctx.R2 = Halfword(ctx.R1, 1125139216u);
                                        ctx.R0 = Word(ctx.R13 + 64, 2148040712u);
                                        ctx.R0 = ctx.R0 | ctx.R2;
                                        Write16(ctx.R1, (ushort) ctx.R0);
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    // R9 += 0 - 1 decrements the column counter. When it hits zero
                                    // the Z test breaks out of the inner loop.
                                    Cycles += ROMFetch(6, 0, 0, 0, 0);
                                    ctx.R0 = 1u;
                                    ctx.R0 = 0u - ctx.R0;
                                    ctx.R9 = ctx.R9 + ctx.R0;
                                    ctx.R1 = ctx.R9;
                                    ctx.Z = ctx.R1 == 0;
                                    if (ctx.Z) {                       //EQ
                                        break;
                                    }
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            // Advances to the next row: R8 takes the saved row+1, and R10 moves by
                            // (word at R5+32)*4 + 32. The inner loop works on R4 and never changes
                            // R10, so this is the whole per-row step.
                            Cycles += 3 + ROMFetch(5, 0, 3, 0, 3);
                            ctx.R2 = Word(ctx.R13 + 8, 1781033512u);
                            ctx.R8 = ctx.R2;
                            ctx.R0 = Word(ctx.R5 + 32, 1149387906u);
                            ctx.R0 = ctx.R0 << 2;
                            ctx.R10 = ctx.R10 + ctx.R0;
                            ctx.R3 = 32u;
                            ctx.R10 = ctx.R10 + ctx.R3;
                            ctx.R1 = 8u;
                            // The outer loop stops when the next row index reaches the limit at
                            // R5+8 or when the row counter at R13+4 reaches the count at R13+56,
                            // whichever comes first.
                            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 3657816581u);
                            {
                                var a_val = ctx.R8;
                                var b_val = ctx.R0;
                                var sub_result = unchecked(a_val - b_val);
                                ctx.N = (int) sub_result < 0;
                                ctx.Z = sub_result == 0;
                                ctx.C = a_val >= b_val;
                                ctx.V = (int)((a_val ^ b_val) & (a_val ^ sub_result)) < 0;
                            }
                            if (ctx.N == ctx.V) {              //GE
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Cycles += 2 + ROMFetch(1, 1, 2, 1, 1);
                            ctx.R2 = Word(ctx.R13 + 4, 2449576449u);
                            ctx.R2 = ctx.R2 + 1;
                            Write32(ctx.R13 + 4, ctx.R2);
                            ctx.R3 = Word(ctx.R13 + 56, 3683441548u);
                            {
                                var a_val = ctx.R2;
                                var b_val = ctx.R3;
                                var sub_result = unchecked(a_val - b_val);
                                ctx.N = (int) sub_result < 0;
                                ctx.Z = sub_result == 0;
                                ctx.C = a_val >= b_val;
                                ctx.V = (int)((a_val ^ b_val) & (a_val ^ sub_result)) < 0;
                            }
                            if (ctx.N == ctx.V) {              //GE
                                break;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }

                // Epilogue: drops the 16 bytes of locals, pops three words into R3–R5 and moves
                // them back into R8–R10, pops R4–R7, then pops the saved return address into R0.
                Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 16;
                var pop_mem_0 = ctx.R13;
                var pop_mem_1 = pop_mem_0;
                ctx.R3 = Read32(pop_mem_1, 1184974497u);
                ctx.R4 = Read32(pop_mem_1 + 4, 1184974497u);
                ctx.R5 = Read32(pop_mem_1 + 8, 1184974497u);
                Cycles -= SequentialSaving(pop_mem_1, 3);
                ctx.R13 = pop_mem_0 + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                var pop_mem_2 = ctx.R13;
                var pop_mem_3 = pop_mem_2;
                ctx.R4 = Read32(pop_mem_3, 1191200512u);
                ctx.R5 = Read32(pop_mem_3 + 4, 1191200512u);
                ctx.R6 = Read32(pop_mem_3 + 8, 1191200512u);
                ctx.R7 = Read32(pop_mem_3 + 12, 1191200512u);
                Cycles -= SequentialSaving(pop_mem_3, 4);
                ctx.R13 = pop_mem_2 + 16;
                var pop_mem_4 = ctx.R13;
                var pop_mem_5 = pop_mem_4;
                ctx.R0 = Read32(pop_mem_5, 3052451312u);
                ctx.R13 = pop_mem_4 + 4;
                var pc_55 = ctx.R0;
                // Charges branch cycles using the target's Thumb bit. A target equal to the entry
                // return address ends the function with a plain return.
                Cycles += JumpCycles(pc_55, (pc_55 & 1) != 0);
                if ((pc_55 & ~1u) != origSp) {
                    // Any other target in the range 0x8008032 up to but not including 0x80081A4
                    // raises JumpError. Targets outside that range are dispatched through
                    // IndirectJump.
                    if ((pc_55 & ~1u) - 0x8008032u < 0x172u) {
                        throw Recomp.JumpError("sub_8008030", 0x80081a2, pc_55);
                    }
                    Recomp.IndirectJump(ctx, pc_55);
                    return;
                }
                return;
            }
        }
    }
}
