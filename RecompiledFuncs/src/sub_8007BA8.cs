/*
 * Three routines that work on an emulated register context (`ctx`), emulated memory and a shared
 * cycle counter. sub_8007BA8 takes a record at R0 + R1*72 and walks a rectangle of 32-bit words in
 * a buffer described by that record. It replaces every zero 4-bit nibble of each word with 0xE and
 * widens the lowest and highest written-address fields kept in the record. sub_8007CD4 moves its
 * register arguments up one slot, puts a fixed value in R0, passes R3 and its own first stack
 * argument as two stack arguments, and calls sub_8007D00. nullsub_159 only charges one fetch and
 * returns. Each routine adds instruction costs to Scheduler.Cycles, services events once the count
 * reaches Scheduler.NextEvent, and leaves through the saved link value.
 */
using System;
using LibRecomp;
using Scheduler = AGBModern.Scheduler;
using Memory = AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs: R0 is the record table base, R1 the record index, R2 a column and R3 a starting
        /// row. The row count and the width are read from the caller's stack.
        /// </summary>
        public static void sub_8007BA8(RecompContext ctx) {
            // The return address with bit 0 cleared; the exit compares the popped link value
            // against it to choose a plain return over an indirect jump.
            uint branch_ra = ctx.R14 & ~1u;
            uint lhs, rhs, diff;
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 3, 3, 0, 0);
            // Pending events are serviced here and again at the head of each loop, so long loops
            // still let scheduled events run.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // R4–R7 and LR are pushed 20 bytes below sp, with the lowest register at the lowest
            // address, as the epilogue's pops expect.
            uint pushBase = sp - 20;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4, ctx.R5);
            Memory.Write32(pushBase + 8, ctx.R6);
            Memory.Write32(pushBase + 12, ctx.R7);
            Memory.Write32(pushBase + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = sp - 20;
            // R8–R10 are copied into R5–R7 so they can be pushed; the epilogue restores them in
            // reverse through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            sp = ctx.R13;
            pushBase = sp - 12;
            Memory.Write32(pushBase, ctx.R5);
            Memory.Write32(pushBase + 4, ctx.R6);
            Memory.Write32(pushBase + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
            ctx.R13 = sp - 12;
            // The frame is 64 bytes in all, so the caller's stack arguments sit at sp+64 (width)
            // and sp+68 (row count). Locals: [sp] column, [sp+4] rows done, [sp+8] block row,
            // [sp+12] next row, [sp+16] next block column, [sp+20] next row pointer, [sp+24] next
            // word pointer, [sp+28] fill mask.
            ctx.R13 = ctx.R13 - 32;
            Memory.Write32(ctx.R13, ctx.R2);
            // R2 = ((R1*8)+R1)*8 = R1*72, so R12 points at record R1; for example, R1=3 gives an
            // offset of 216.
            ctx.R2 = ctx.R1 << 3;
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R2 = ctx.R2 << 3;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R12 = ctx.R0;
            ctx.R0 = ctx.R3;
            // A signed compare with zero. N==V means R3 >= 0, and V is always false when 0 is
            // subtracted.
            lhs = ctx.R3;
            rhs = 0;
            diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Adding 7 before the arithmetic shift makes the divide by 8 round toward zero.
                // R3=-5 gives 2>>3 = 0, where -5>>3 alone would give -1; R3=13 gives 1.
                ctx.R0 = ctx.R3 + 7;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
            ctx.R0 = (uint)((int)ctx.R0 >> 3);
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            ctx.R1 = ctx.R12;
            ctx.R2 = 8;
            // The signed halfword at record+8 is the block-row limit; record+4 (read below) is the
            // block-column limit.
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 1115964036u);
            ctx.R4 = Loads.Word(ctx.R13 + 8, 3665156725u);
            lhs = ctx.R4;
            rhs = ctx.R0;
            diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            // If the starting block row is already at or past the limit, nothing is touched and
            // control goes straight to the epilogue.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                ctx.R7 = 4;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R7, 1128350529u);
                ctx.R1 = ctx.R4;
                // The multiply cost is charged from R1 before R1 is overwritten by the product.
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                ctx.R1 = ctx.R0 * ctx.R1;
                ctx.R0 = Loads.Word(ctx.R13, 3657488896u);
                lhs = ctx.R0;
                rhs = 0;
                diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 7;
                }
                // The costs for the whole straight-line address calculation below are charged at
                // once.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 1, 3, 1, 2);
                ctx.R0 = (uint)((int)ctx.R0 >> 3);
                ctx.R0 = ctx.R1 + ctx.R0;
                ctx.R0 = ctx.R0 << 5;
                ctx.R2 = ctx.R12;
                ctx.R1 = Loads.Word(ctx.R2 + 24, 2667749122u);
                ctx.R4 = ctx.R1 + ctx.R0;
                ctx.R7 = Loads.Word(ctx.R13 + 8, 437787160u);
                ctx.R0 = ctx.R7 << 3;
                ctx.R0 = ctx.R3 - ctx.R0;
                ctx.R0 = ctx.R0 << 2;
                // R4 = [record+24] + ([record+4]*(R3/8) + R2/8)*32 + (R3 − (R3/8)*8)*4. For
                // example, [record+4]=10, R3=13 and R2=20 give (10+2)*32 + 5*4 = 404 bytes past
                // the base.
                ctx.R4 = ctx.R4 + ctx.R0;
                ctx.R0 = 0;
                Memory.Write32(ctx.R13 + 4, ctx.R0);
                // The rows-done counter at [sp+4] starts at 0. If the row count at sp+68 is zero
                // or negative (signed), the loop is skipped.
                ctx.R1 = Loads.Word(ctx.R13 + 68, 3663583837u);
                lhs = ctx.R0;
                rhs = ctx.R1;
                diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // One pass per row. R2 holds the address of the row's first word, and R4 is
                    // advanced by 4 for the next row.
                    for (;;) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R2 = ctx.R4;
                        ctx.R0 = Loads.Word(ctx.R13, 3657488896u);
                        lhs = ctx.R0;
                        rhs = 0;
                        diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 + 7;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 1, 0);
                        // The starting block column is recomputed from [sp] for every row, so each
                        // row begins at the same column.
                        ctx.R1 = (uint)((int)ctx.R0 >> 3);
                        ctx.R7 = 0;
                        ctx.R8 = ctx.R7;
                        ctx.R3 = ctx.R3 + 1;
                        // The next row and next row pointer go to the stack because R3 and R4 are
                        // reused for the word value in the inner loop.
                        Memory.Write32(ctx.R13 + 12, ctx.R3);
                        ctx.R4 = ctx.R4 + 4;
                        Memory.Write32(ctx.R13 + 20, ctx.R4);
                        // R8 counts pixels in steps of 8 against the width, so a positive width
                        // gives ceil(width/8) columns. Width 20 gives R8 = 8, 16, 24: three
                        // columns.
                        ctx.R0 = Loads.Word(ctx.R13 + 64, 3661027894u);
                        lhs = ctx.R8;
                        rhs = ctx.R0;
                        diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            for (;;) {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                ctx.R3 = ctx.R12;
                                ctx.R4 = 4;
                                // Clipping: the row stops early once the block column R1 reaches
                                // the signed halfword at record+4.
                                ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R4, 3660700209u);
                                lhs = ctx.R1;
                                rhs = ctx.R0;
                                diff = lhs - rhs;
                                ctx.N = (int)diff < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                if (ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(11, 3, 5, 1, 2);
                                // R6 = 0xF0000000 selects the top nibble, and R5 = 0xE0000000 is
                                // the fill value for that same nibble.
                                ctx.R6 = 240;
                                ctx.R6 = ctx.R6 << 24;
                                ctx.R5 = 224;
                                ctx.R5 = ctx.R5 << 24;
                                ctx.R7 = 0;
                                // The fill mask is reset for each word before its nibbles are
                                // tested.
                                Memory.Write32(ctx.R13 + 28, ctx.R7);
                                ctx.R4 = Loads.Word(ctx.R2, 1180714592u);
                                ctx.R3 = ctx.R4;
                                ctx.R0 = ctx.R12;
                                ctx.R0 = Loads.Word(ctx.R0 + 60, 1181173351u);
                                // R9 and R10 snapshot the low and high address fields at record+60
                                // and record+64 before this word is written.
                                ctx.R9 = ctx.R0;
                                ctx.R7 = ctx.R12;
                                ctx.R7 = Loads.Word(ctx.R7 + 64, 822161665u);
                                ctx.R10 = ctx.R7;
                                ctx.R1 = ctx.R1 + 1;
                                Memory.Write32(ctx.R13 + 16, ctx.R1);
                                ctx.R0 = ctx.R2;
                                ctx.R0 = ctx.R0 + 32;
                                // The next word of the row is 32 bytes further on, which moves to
                                // the same row of the next block.
                                Memory.Write32(ctx.R13 + 24, ctx.R0);
                                ctx.R1 = 8;
                                ctx.R8 = ctx.R8 + ctx.R1;
                                ctx.R1 = 7;
                                // The nibble loop runs eight times: R1 counts down from 7, and the
                                // loop exits once the decrement makes it -1.
                                for (;;) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                    ctx.R0 = ctx.R4;
                                    ctx.R0 = ctx.R0 & ctx.R6;
                                    ctx.Z = ctx.R0 == 0;
                                    // A zero nibble gets the matching bits of R5 ORed into the
                                    // fill mask.
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                                        ctx.R7 = Loads.Word(ctx.R13 + 28, 2533857031u);
                                        ctx.R7 = ctx.R7 | ctx.R5;
                                        Memory.Write32(ctx.R13 + 28, ctx.R7);
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                    // Logical shifts move both masks to the next lower nibble,
                                    // keeping the fill value aligned with the tested nibble.
                                    ctx.R6 = ctx.R6 >> 4;
                                    ctx.R5 = ctx.R5 >> 4;
                                    ctx.R1 = ctx.R1 - 1;
                                    lhs = ctx.R1;
                                    rhs = 0;
                                    diff = lhs - rhs;
                                    ctx.N = (int)diff < 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                    if (ctx.N != ctx.V) {
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                                ctx.R0 = Loads.Word(ctx.R13 + 28, 1611882515u);
                                // Only bits of zero nibbles are ORed in, so non-zero nibbles are
                                // kept. For example, 0x10203000 becomes 0x1E2E3EEE.
                                ctx.R3 = ctx.R3 | ctx.R0;
                                Memory.Write32(ctx.R2, ctx.R3);
                                lhs = ctx.R9;
                                rhs = ctx.R2;
                                diff = lhs - rhs;
                                ctx.Z = diff == 0;
                                ctx.C = lhs >= rhs;
                                // This is an unsigned compare. Only when record+60 is above R2
                                // does it get R2, so it tracks the lowest written address.
                                if (!ctx.C || ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R1 = ctx.R12;
                                    Memory.Write32(ctx.R1 + 60, ctx.R2);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                lhs = ctx.R10;
                                rhs = ctx.R2;
                                ctx.C = lhs >= rhs;
                                // Unsigned: when record+64 is below R2 it gets R2, so it tracks
                                // the highest written address.
                                if (ctx.C) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R3 = ctx.R12;
                                    Memory.Write32(ctx.R3 + 64, ctx.R2);
                                }
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                                // The column index and next word pointer are restored, and the
                                // width is reloaded. The row ends when R8 >= width (signed).
                                ctx.R1 = Loads.Word(ctx.R13 + 16, 2618334224u);
                                ctx.R2 = Loads.Word(ctx.R13 + 24, 1168131488u);
                                ctx.R4 = Loads.Word(ctx.R13 + 64, 3687373768u);
                                lhs = ctx.R8;
                                rhs = ctx.R4;
                                diff = lhs - rhs;
                                ctx.N = (int)diff < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                if (ctx.N == ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                        // After a row, the next row number and row pointer are reloaded. When the
                        // row number becomes a multiple of 8, the walk moves down one block row.
                        ctx.R3 = Loads.Word(ctx.R13 + 12, 537337863u);
                        ctx.R4 = Loads.Word(ctx.R13 + 20, 1075331096u);
                        ctx.R0 = 7;
                        ctx.R0 = ctx.R0 & ctx.R3;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 4, 1, 3);
                            ctx.R7 = ctx.R12;
                            ctx.R0 = Loads.Word(ctx.R7 + 32, 405018660u);
                            ctx.R0 = ctx.R0 << 2;
                            // R4 has already moved 8×4 = 32 bytes through the block; [record+32]*4
                            // more bytes are added on top.
                            ctx.R4 = ctx.R4 + ctx.R0;
                            ctx.R0 = Loads.Word(ctx.R13 + 8, 2416087042u);
                            ctx.R0 = ctx.R0 + 1;
                            // The block row is incremented. If it reaches the halfword at
                            // record+8, the break ends the whole walk without updating the
                            // rows-done counter.
                            Memory.Write32(ctx.R13 + 8, ctx.R0);
                            ctx.R1 = 8;
                            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 1115832962u);
                            ctx.R2 = Loads.Word(ctx.R13 + 8, 3657816581u);
                            lhs = ctx.R2;
                            rhs = ctx.R0;
                            diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.Z = diff == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                        ctx.R7 = Loads.Word(ctx.R13 + 4, 2533463809u);
                        ctx.R7 = ctx.R7 + 1;
                        // The rows-done counter is incremented; the walk ends once it reaches the
                        // row count at sp+68 (signed).
                        Memory.Write32(ctx.R13 + 4, ctx.R7);
                        ctx.R0 = Loads.Word(ctx.R13 + 68, 3684817825u);
                        lhs = ctx.R7;
                        rhs = ctx.R0;
                        diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Epilogue: the 32-byte frame is dropped, then the pushed high registers are popped
            // into R3–R5 and moved back to R8–R10.
            ctx.R13 = ctx.R13 + 32;
            sp = ctx.R13;
            ctx.R3 = Memory.Read32(sp, 1184974497u);
            ctx.R4 = Memory.Read32(sp + 4, 1184974497u);
            ctx.R5 = Memory.Read32(sp + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            sp = ctx.R13;
            ctx.R4 = Memory.Read32(sp, 1191200512u);
            ctx.R5 = Memory.Read32(sp + 4, 1191200512u);
            ctx.R6 = Memory.Read32(sp + 8, 1191200512u);
            ctx.R7 = Memory.Read32(sp + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16;
            sp = ctx.R13;
            // The saved link value is popped into R0 and becomes the jump target.
            ctx.R0 = Memory.Read32(sp, 3044062576u);
            ctx.R13 = sp + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target matching the entry return address just returns. Otherwise a target inside
            // this routine's range, checked with one unsigned subtract-and-compare that wraps
            // below the start, raises JumpError; any other target goes to IndirectJump.
            if ((target & ~1u) != branch_ra) {
                if ((target & ~1u) - 0x08007BAAu < 0x12Au) throw Recomp.JumpError("sub_8007BA8", 0x08007CD2u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Calls sub_8007D00 with R0 set to a fixed value, the incoming R0–R2 in R1–R3, and the
        /// incoming R3 and first stack argument as two stack arguments.
        /// </summary>
        public static void sub_8007CD4(RecompContext ctx) {
            uint branch_ra = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 2, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // R4–R6 and LR are pushed, then 8 bytes are reserved for the two outgoing stack
            // arguments.
            uint pushBase = sp - 16;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4, ctx.R5);
            Memory.Write32(pushBase + 8, ctx.R6);
            Memory.Write32(pushBase + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 4);
            ctx.R13 = sp - 16;
            ctx.R13 = ctx.R13 - 8;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R6 = ctx.R2;
            // With 16 bytes pushed and 8 reserved, [sp+24] is the caller's first stack argument.
            ctx.R1 = Loads.Word(ctx.R13 + 24, 2466288384u);
            ctx.R0 = 33715056;
            // The incoming R3 and that stack argument are placed at [sp] and [sp+4], where the
            // callee finds its stack arguments.
            Memory.Write32(ctx.R13, ctx.R3);
            Memory.Write32(ctx.R13 + 4, ctx.R1);
            ctx.R1 = ctx.R4;
            ctx.R2 = ctx.R5;
            // Adding 0 copies R2 into R3 and sets N and Z from it. C and V both come out false,
            // because the sum never wraps and the overflow expression is zero.
            uint addend = ctx.R6;
            uint immediate = 0;
            uint sum = addend + immediate;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < addend;
            ctx.V = (int)((addend ^ sum) & (immediate ^ sum)) < 0;
            ctx.R3 = sum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address just past the call with bit 0 set; the callee's exit compares
            // its popped target against this value.
            ctx.R14 = 0x08007CF1u;
            Funcs.sub_8007D00(ctx);
            // While unwinding, if resuming at this call site fails, it returns at once without
            // popping the frame or restoring registers.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08007CF0u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The two outgoing argument slots are released before R4–R6 are popped.
            ctx.R13 = ctx.R13 + 8;
            sp = ctx.R13;
            ctx.R4 = Memory.Read32(sp, 1191200512u);
            ctx.R5 = Memory.Read32(sp + 4, 1191200512u);
            ctx.R6 = Memory.Read32(sp + 8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp + 12;
            sp = ctx.R13;
            ctx.R0 = Memory.Read32(sp, 1936749424u);
            ctx.R13 = sp + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != branch_ra) {
                // As in sub_8007BA8: a non-matching target inside this routine's range raises
                // JumpError, and any other goes to IndirectJump.
                if ((target & ~1u) - 0x08007CD6u < 0x26u) throw Recomp.JumpError("sub_8007CD4", 0x08007CF6u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Charges one fetch, services any due events, and returns through R14.
        /// </summary>
        public static void nullsub_159(RecompContext ctx) {
            uint branch_ra = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != branch_ra) Recomp.IndirectJump(ctx, target);
        }
    }
}
