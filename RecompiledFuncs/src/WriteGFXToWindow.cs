/*
 * Guest routines translated to C# that each take a RecompContext holding the emulated registers
 * and flags, read and write emulated memory through Memory and Loads, and charge their estimated
 * cost to Scheduler.Cycles, calling Recomp.HandleEvents whenever the count reaches
 * Scheduler.NextEvent. WriteGFXToWindow copies a rectangle of 32-byte blocks into a buffer
 * described by a 72-byte record and rewrites bits 12 and up of matching 16-bit map entries.
 * FlipPixelsHorizontally reverses the nibbles of a word, sub_8007FEC forwards its arguments two
 * slots later to sub_8008030, and nullsub_161 only returns. WriteGFXToWindow and sub_8007FEC save
 * registers on the emulated stack through R13 and restore them in reverse order before returning.
 * Each routine ends by comparing its return target with the R14 it was entered with and sends any
 * other target through Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes R0 as the base of an array of 72-byte records, R2 as the index, R1 as the map base
        /// and R3 as the start column. Five stack arguments give the start row, column count, row
        /// count, source pointer and a value for the high map bits; the column, row and both counts
        /// are divided by 8 before use.
        /// </summary>
        public static void WriteGFXToWindow(RecompContext ctx) {
            // Bit 0 is cleared so the epilogue can compare the popped target against this value
            // whatever that target's low bit is.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // The prologue's cost is charged and pending events are handled before any emulated
            // memory is touched.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 3, 5, 3, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // R4–R7 and R14 are pushed as one 20-byte block in ascending address order, and the
            // sequential-access saving is taken off the cycle count.
            uint stackTop = ctx.R13;
            uint pushBase = stackTop - 20u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R6);
            Memory.Write32(pushBase + 12u, ctx.R7);
            Memory.Write32(pushBase + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = stackTop - 20u;
            // R8–R10 are copied into R5–R7 and pushed as a second 12-byte block; the epilogue pops
            // this block first.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint highTop = ctx.R13;
            uint highBase = highTop - 12u;
            Memory.Write32(highBase, ctx.R5);
            Memory.Write32(highBase + 4u, ctx.R6);
            Memory.Write32(highBase + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highBase, 3);
            ctx.R13 = highTop - 12u;
            // 16 bytes of locals: sp+0 keeps the map base from R1, sp+4 the column (later its
            // divided value), sp+8 the row counter and sp+12 the next row.
            ctx.R13 = ctx.R13 - 16u;
            Memory.Write32(ctx.R13, ctx.R1);
            Memory.Write32(ctx.R13 + 4u, ctx.R3);
            // The caller's stack arguments lie above 16+12+20 = 48 bytes of frame: sp+48 is the
            // start row, +52 the column count, +56 the row count, +60 the source pointer and +64
            // the map value.
            ctx.R7 = Loads.Word(ctx.R13 + 48u, 1183401609u);
            ctx.R1 = Loads.Word(ctx.R13 + 52u, 2567870734u);
            ctx.R9 = ctx.R1;
            ctx.R1 = Loads.Word(ctx.R13 + 56u, 2635046159u);
            ctx.R10 = ctx.R1;
            ctx.R5 = Loads.Word(ctx.R13 + 60u, 411637897u);
            // R4 = R0 + R2*72, computed as ((R2<<3)+R2)<<3; for R2 = 3 that is (24+3)*8 = 216.
            ctx.R1 = ctx.R2 << 3;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = ctx.R1 << 3;
            ctx.R4 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R3;
            // Signed division by 8 rounding toward zero: a negative value gets 7 added before the
            // arithmetic shift, so -9 becomes -2 and then -1, where -9>>3 alone would give -2. N
            // equal to V means the value is not negative.
            uint r3Value = ctx.R0;
            uint r3Diff = r3Value - 0u;
            ctx.N = (int)r3Diff < 0;
            ctx.V = (int)((r3Value ^ 0u) & (r3Value ^ r3Diff)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 7u;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            ctx.R0 = (uint)((int)ctx.R0 >> 3);
            // The divided column replaces the saved R3 at sp+4, and each row's column loop
            // restarts from it.
            Memory.Write32(ctx.R13 + 4u, ctx.R0);
            ctx.R0 = ctx.R7;
            uint r7Value = ctx.R7;
            uint r7Diff = r7Value - 0u;
            ctx.N = (int)r7Diff < 0;
            ctx.V = (int)((r7Value ^ 0u) & (r7Value ^ r7Diff)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R7 + 7u;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R7 = (uint)((int)ctx.R0 >> 3);
            ctx.R0 = ctx.R9;
            uint r9Value = ctx.R0;
            uint r9Diff = r9Value - 0u;
            ctx.N = (int)r9Diff < 0;
            ctx.V = (int)((r9Value ^ 0u) & (r9Value ^ r9Diff)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 7u;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = (uint)((int)ctx.R0 >> 3);
            ctx.R9 = ctx.R0;
            ctx.R0 = ctx.R10;
            uint r10Value = ctx.R0;
            uint r10Diff = r10Value - 0u;
            ctx.N = (int)r10Diff < 0;
            ctx.V = (int)((r10Value ^ 0u) & (r10Value ^ r10Diff)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 7u;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 0, 2);
            ctx.R0 = (uint)((int)ctx.R0 >> 3);
            ctx.R10 = ctx.R0;
            // The map value is shifted left 12 and written back to sp+64, so every map update ORs
            // in the same already-shifted bits.
            ctx.R2 = Loads.Word(ctx.R13 + 64u, 2450559504u);
            ctx.R2 = ctx.R2 << 12;
            Memory.Write32(ctx.R13 + 64u, ctx.R2);
            ctx.R1 = 8u;
            // The signed halfword at record+8 is a row limit; a start row at or above it skips the
            // whole body and goes straight to the epilogue.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3664370281u);
            uint rowLhs = ctx.R7;
            uint rowRhs = ctx.R0;
            uint rowDiff = rowLhs - rowRhs;
            ctx.N = (int)rowDiff < 0;
            ctx.Z = rowDiff == 0u;
            ctx.C = rowLhs >= rowRhs;
            ctx.V = (int)((rowLhs ^ rowRhs) & (rowLhs ^ rowDiff)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 2, 2);
                ctx.R2 = 4u;
                // Destination start = word at record+24 + (row * halfword at record+4 + column) *
                // 32; row 2, width 30 and column 5 give (60+5)*32 = 2080 bytes past that base.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 2567018753u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = ctx.R7 * ctx.R0;
                ctx.R1 = Loads.Word(ctx.R13 + 4u, 20971840u);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 5;
                ctx.R1 = Loads.Word(ctx.R4 + 24u, 1183336072u);
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R8 = ctx.R1;
                // R2 counts rows from 0 and is spilled to sp+8 on each pass, because R2 is reused
                // as scratch inside the loop.
                ctx.R2 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    Memory.Write32(ctx.R13 + 8u, ctx.R2);
                    uint loopLhs = ctx.R2;
                    uint loopRhs = ctx.R10;
                    uint loopDiff = loopLhs - loopRhs;
                    ctx.N = (int)loopDiff < 0;
                    ctx.Z = loopDiff == 0u;
                    ctx.C = loopLhs >= loopRhs;
                    ctx.V = (int)((loopLhs ^ loopRhs) & (loopLhs ^ loopDiff)) < 0;
                    // The outer loop exits once the counter reaches the row count (signed), so a
                    // zero or negative row count copies nothing.
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                    // Checking events on every row keeps a long copy from holding back scheduled
                    // events.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Each row restarts at the divided column, writes from the row start in R8,
                    // and stores row+1 at sp+12 for the next pass.
                    ctx.R6 = Loads.Word(ctx.R13 + 4u, 477633656u);
                    ctx.R3 = ctx.R8;
                    ctx.R0 = ctx.R7 + 1u;
                    Memory.Write32(ctx.R13 + 12u, ctx.R0);
                    ctx.R1 = ctx.R9;
                    uint countValue = ctx.R1;
                    uint countDiff = countValue - 0u;
                    ctx.N = (int)countDiff < 0;
                    ctx.Z = countDiff == 0u;
                    ctx.V = (int)((countValue ^ 0u) & (countValue ^ countDiff)) < 0;
                    // A zero or negative column count skips the column loop; otherwise R12 counts
                    // the columns down.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R12 = ctx.R9;
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R2 = 4u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 3661290042u);
                            uint colLhs = ctx.R6;
                            uint colRhs = ctx.R0;
                            uint colDiff = colLhs - colRhs;
                            ctx.N = (int)colDiff < 0;
                            ctx.V = (int)((colLhs ^ colRhs) & (colLhs ^ colDiff)) < 0;
                            // A column at or beyond the signed halfword at record+4 is not
                            // written, but both pointers still advance 32 so the source stays
                            // aligned with the columns.
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R3 = ctx.R3 + 32u;
                                ctx.R5 = ctx.R5 + 32u;
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                // The word at record+60 tracks the lowest destination address
                                // written; it is replaced by R3 only when the stored value is
                                // strictly greater (unsigned).
                                ctx.R0 = Loads.Word(ctx.R4 + 60u, 3640711424u);
                                uint lowBound = ctx.R0;
                                uint lowCurrent = ctx.R3;
                                uint lowDiff = lowBound - lowCurrent;
                                ctx.Z = lowDiff == 0u;
                                ctx.C = lowBound >= lowCurrent;
                                if (!ctx.C || ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    Memory.Write32(ctx.R4 + 60u, ctx.R3);
                                }
                                // Eight words are copied from R5 to R3. R5 advances 28 here and 4
                                // more after the bound check, so each pointer moves 32 per block.
                                Scheduler.Cycles += 9 + CPUTiming.ROMFetch(1, 0, 1, 16, 1);
                                ctx.R0 = Memory.Read32(ctx.R5, 3439447297u);
                                ctx.R5 = ctx.R5 + 4u;
                                Memory.Write32(ctx.R3, ctx.R0);
                                ctx.R3 = ctx.R3 + 4u;
                                ctx.R0 = Memory.Read32(ctx.R5, 3439447297u);
                                ctx.R5 = ctx.R5 + 4u;
                                Memory.Write32(ctx.R3, ctx.R0);
                                ctx.R3 = ctx.R3 + 4u;
                                ctx.R0 = Memory.Read32(ctx.R5, 3439447297u);
                                ctx.R5 = ctx.R5 + 4u;
                                Memory.Write32(ctx.R3, ctx.R0);
                                ctx.R3 = ctx.R3 + 4u;
                                ctx.R0 = Memory.Read32(ctx.R5, 3439447297u);
                                ctx.R5 = ctx.R5 + 4u;
                                Memory.Write32(ctx.R3, ctx.R0);
                                ctx.R3 = ctx.R3 + 4u;
                                ctx.R0 = Memory.Read32(ctx.R5, 3439447297u);
                                ctx.R5 = ctx.R5 + 4u;
                                Memory.Write32(ctx.R3, ctx.R0);
                                ctx.R3 = ctx.R3 + 4u;
                                ctx.R0 = Memory.Read32(ctx.R5, 3439447297u);
                                ctx.R5 = ctx.R5 + 4u;
                                Memory.Write32(ctx.R3, ctx.R0);
                                ctx.R3 = ctx.R3 + 4u;
                                ctx.R0 = Memory.Read32(ctx.R5, 1747478568u);
                                ctx.R5 = ctx.R5 + 4u;
                                Memory.Write32(ctx.R3, ctx.R0);
                                ctx.R3 = ctx.R3 + 4u;
                                ctx.R0 = Loads.Word(ctx.R5, 1814064160u);
                                Memory.Write32(ctx.R3, ctx.R0);
                                ctx.R3 = ctx.R3 + 4u;
                                // The word at record+64 tracks the end address after the highest
                                // block written; it is raised when R3, already advanced 32, lies
                                // above it (unsigned).
                                ctx.R0 = Loads.Word(ctx.R4 + 64u, 3523269120u);
                                uint highBound = ctx.R0;
                                uint highCurrent = ctx.R3;
                                ctx.C = highBound >= highCurrent;
                                if (ctx.C) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    Memory.Write32(ctx.R4 + 64u, ctx.R3);
                                }
                                Scheduler.Cycles += 10 + CPUTiming.ROMFetch(11, 3, 10, 2, 8);
                                ctx.R5 = ctx.R5 + 4u;
                                ctx.R1 = 2u;
                                // Map entry address = [sp+0] + (row + halfword at record+2)*64 +
                                // (column + halfword at record+0)*2, i.e. 32 halfword entries per
                                // row; row 1 with offset 2 and column 4 with offset 0 give 3*64 +
                                // 8 = 200.
                                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 570434048u);
                                ctx.R0 = ctx.R0 + ctx.R7;
                                ctx.R2 = 0u;
                                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4784201u);
                                ctx.R1 = ctx.R1 + ctx.R6;
                                ctx.R1 = ctx.R1 << 1;
                                ctx.R0 = ctx.R0 << 6;
                                ctx.R2 = Loads.Word(ctx.R13, 403249161u);
                                ctx.R0 = ctx.R0 + ctx.R2;
                                ctx.R1 = ctx.R1 + ctx.R0;
                                ctx.R2 = Loads.Halfword(ctx.R1, 1074806800u);
                                // First pass keeps only the low 12 bits of the entry, clearing
                                // bits 12–15.
                                ctx.R0 = 4095u;
                                ctx.R0 = ctx.R0 & ctx.R2;
                                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                                // The address is rebuilt from the record because R1 and R2 were
                                // overwritten; the second pass ORs the shifted value from sp+64
                                // into the cleared entry.
                                ctx.R1 = 2u;
                                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 570434048u);
                                ctx.R0 = ctx.R0 + ctx.R7;
                                ctx.R2 = 0u;
                                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4784201u);
                                ctx.R1 = ctx.R1 + ctx.R6;
                                ctx.R1 = ctx.R1 << 1;
                                ctx.R0 = ctx.R0 << 6;
                                ctx.R2 = Loads.Word(ctx.R13, 403249161u);
                                ctx.R0 = ctx.R0 + ctx.R2;
                                ctx.R1 = ctx.R1 + ctx.R0;
                                ctx.R2 = Loads.Halfword(ctx.R1, 1125139216u);
                                ctx.R0 = Loads.Word(ctx.R13 + 64u, 2148040712u);
                                ctx.R0 = ctx.R0 | ctx.R2;
                                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                            // The column advances and R12 is decremented by adding 0-1
                            // (0xFFFFFFFF); the loop ends when R12 reaches zero, so it runs
                            // exactly the column count.
                            ctx.R6 = ctx.R6 + 1u;
                            ctx.R0 = 1u;
                            ctx.R0 = 0u - ctx.R0;
                            ctx.R12 = ctx.R12 + ctx.R0;
                            ctx.R1 = ctx.R12;
                            uint remaining = ctx.R1;
                            ctx.Z = remaining == 0u;
                            if (ctx.Z) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
                    ctx.R7 = Loads.Word(ctx.R13 + 12u, 8388736u);
                    // Next row start = R8 + (word at record+32)*4 + 32; a word of 28 moves R8 on
                    // by 112+32 = 144 bytes.
                    ctx.R0 = Loads.Word(ctx.R4 + 32u, 1149256832u);
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R8 = ctx.R8 + ctx.R0;
                    ctx.R2 = 32u;
                    ctx.R8 = ctx.R8 + ctx.R2;
                    ctx.R1 = 8u;
                    // The loop also stops once the next row reaches the signed limit at record+8,
                    // so it ends at the row count or that limit, whichever comes first.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3657751044u);
                    uint nextRowLhs = ctx.R7;
                    uint nextRowRhs = ctx.R0;
                    uint nextRowDiff = nextRowLhs - nextRowRhs;
                    ctx.N = (int)nextRowDiff < 0;
                    ctx.Z = nextRowDiff == 0u;
                    ctx.C = nextRowLhs >= nextRowRhs;
                    ctx.V = (int)((nextRowLhs ^ nextRowRhs) & (nextRowLhs ^ nextRowDiff)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    // The row counter is reloaded from sp+8 and incremented before the count check
                    // at the top of the loop.
                    ctx.R2 = Loads.Word(ctx.R13 + 8u, 2449641986u);
                    ctx.R2 = ctx.R2 + 1u;
                }
            }
            // The epilogue frees the 16 bytes of locals, pops the high block through R3–R5 into
            // R8–R10, pops R4–R7, then loads the saved return address into R0.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 16u;
            uint highPopBase = ctx.R13;
            ctx.R3 = Memory.Read32(highPopBase, 1184974497u);
            ctx.R4 = Memory.Read32(highPopBase + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(highPopBase + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 3);
            ctx.R13 = highPopBase + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint lowPopBase = ctx.R13;
            ctx.R4 = Memory.Read32(lowPopBase, 1191200512u);
            ctx.R5 = Memory.Read32(lowPopBase + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(lowPopBase + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(lowPopBase + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPopBase, 4);
            ctx.R13 = lowPopBase + 16u;
            uint returnSlot = ctx.R13;
            ctx.R0 = Memory.Read32(returnSlot, 469965827u);
            ctx.R13 = returnSlot + 4u;
            uint target = ctx.R0;
            // The jump cost depends on the target and its bit 0. A target other than the entry
            // return address that lies in the 322 bytes from 134250086 throws a JumpError; any
            // other target goes to Recomp.IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 134250086u < 322u) {
                    throw Recomp.JumpError("WriteGFXToWindow", 134250406u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        
        /// <summary>
        /// Reverses the order of the eight 4-bit fields of R0 and returns the result in R0;
        /// 0x12345678 becomes 0x87654321.
        /// </summary>
        public static void FlipPixelsHorizontally(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(34, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Adding zero copies R0 into R3; since the result equals the input, the computed V is
            // always false.
            uint val_04008530 = ctx.R0;
            uint ct_04008530 = 0u;
            uint res_04008530 = val_04008530 + ct_04008530;
            ctx.V = (int)((val_04008530 ^ res_04008530) & (ct_04008530 ^ res_04008530)) < 0;
            ctx.R3 = res_04008530;
            // Each step shifts one nibble to its mirrored position and masks it: 0x12345678 >> 20
            // is 0x123, which masked with 0xF0 gives 0x20; shifting left 20 gives 0x67800000,
            // which masked with 0x0F000000 gives 0x07000000.
            ctx.R0 = (uint)(ctx.R3 >> 28);
            ctx.R1 = (uint)(ctx.R3 >> 20);
            ctx.R2 = 0x000000F0;
            ctx.R1 = ctx.R1 & ctx.R2;
            ctx.R0 = ctx.R0 | ctx.R1;
            ctx.R1 = (uint)(ctx.R3 >> 12);
            ctx.R2 = 0x000000F0;
            ctx.R2 = (uint)(ctx.R2 << 4);
            ctx.R1 = ctx.R1 & ctx.R2;
            ctx.R0 = ctx.R0 | ctx.R1;
            ctx.R1 = (uint)(ctx.R3 >> 4);
            ctx.R2 = 0x000000F0;
            ctx.R2 = (uint)(ctx.R2 << 8);
            ctx.R1 = ctx.R1 & ctx.R2;
            ctx.R0 = ctx.R0 | ctx.R1;
            ctx.R1 = (uint)(ctx.R3 << 4);
            ctx.R2 = 0x000000F0;
            ctx.R2 = (uint)(ctx.R2 << 12);
            ctx.R1 = ctx.R1 & ctx.R2;
            ctx.R0 = ctx.R0 | ctx.R1;
            ctx.R1 = (uint)(ctx.R3 << 12);
            ctx.R2 = 0x000000F0;
            ctx.R2 = (uint)(ctx.R2 << 16);
            ctx.R1 = ctx.R1 & ctx.R2;
            ctx.R0 = ctx.R0 | ctx.R1;
            ctx.R1 = (uint)(ctx.R3 << 20);
            ctx.R2 = 0x000000F0;
            ctx.R2 = (uint)(ctx.R2 << 20);
            ctx.R1 = ctx.R1 & ctx.R2;
            ctx.R0 = ctx.R0 | ctx.R1;
            // The lowest nibble moves to the top with a left shift of 28; C takes bit 4 of the
            // input as the last bit shifted out, and N and Z are then set from the final result.
            uint lowNibble = ctx.R3 << 28;
            ctx.C = (ctx.R3 & 16u) != 0u;
            ctx.R3 = lowNibble;
            uint flipped = ctx.R0 | ctx.R3;
            ctx.N = (int)flipped < 0;
            ctx.Z = flipped == 0u;
            ctx.R0 = flipped;
            // Returns straight through R14; a differing target inside this routine's 66-byte span
            // throws instead of being dispatched.
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 134250410u < 66u) {
                    throw Recomp.JumpError("FlipPixelsHorizontally", 134250474u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Calls sub_8008030 with R0 and R1 set to two fixed constants and the original R0 and R1
        /// in R2 and R3. The original R2, R3 and this routine's three stack arguments become the
        /// callee's five stack arguments.
        /// </summary>
        public static void sub_8007FEC(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 4, 3, 9, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stackTop = ctx.R13;
            uint pushBase = stackTop - 16u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R6);
            Memory.Write32(pushBase + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 4);
            ctx.R13 = stackTop - 16u;
            // R8 and R9 are pushed through R5 and R6 because they are used to hold the incoming R0
            // and R1.
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint highTop = ctx.R13;
            uint highBase = highTop - 8u;
            Memory.Write32(highBase, ctx.R5);
            Memory.Write32(highBase + 4u, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highBase, 2);
            ctx.R13 = highTop - 8u;
            // A 20-byte outgoing area holds the five words passed on the stack.
            ctx.R13 = ctx.R13 - 20u;
            ctx.R8 = ctx.R0;
            ctx.R9 = ctx.R1;
            // The incoming stack arguments lie 20+8+16 = 44 bytes above the new stack pointer.
            ctx.R4 = Loads.Word(ctx.R13 + 44u, 2651692557u);
            ctx.R5 = Loads.Word(ctx.R13 + 48u, 1208502280u);
            ctx.R6 = Loads.Word(ctx.R13 + 52u, 1225345289u);
            ctx.R0 = 33715056u;
            ctx.R1 = 33730616u;
            Memory.Write32(ctx.R13, ctx.R2);
            Memory.Write32(ctx.R13 + 4u, ctx.R3);
            Memory.Write32(ctx.R13 + 8u, ctx.R4);
            Memory.Write32(ctx.R13 + 12u, ctx.R5);
            Memory.Write32(ctx.R13 + 16u, ctx.R6);
            ctx.R2 = ctx.R8;
            ctx.R3 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the return point with bit 0 set. If the callee leaves Recomp unwinding
            // and TryResumeAt cannot resume here, the routine returns at once and its epilogue
            // does not run.
            ctx.R14 = 134250519u;
            Funcs.sub_8008030(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134250518u)) {
                return;
            }
            // Frees the outgoing area, then pops R8 and R9 through R3 and R4, pops R4–R6, and
            // loads the return address into R0.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 20u;
            uint highPopBase = ctx.R13;
            ctx.R3 = Memory.Read32(highPopBase, 1184974497u);
            ctx.R4 = Memory.Read32(highPopBase + 4u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 2);
            ctx.R13 = highPopBase + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint lowPopBase = ctx.R13;
            ctx.R4 = Memory.Read32(lowPopBase, 1191200512u);
            ctx.R5 = Memory.Read32(lowPopBase + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(lowPopBase + 8u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPopBase, 3);
            ctx.R13 = lowPopBase + 12u;
            uint returnSlot = ctx.R13;
            ctx.R0 = Memory.Read32(returnSlot, 1936749424u);
            ctx.R13 = returnSlot + 4u;
            uint target = ctx.R0;
            // Same return check as the other routines, with a 62-byte span for this routine.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 134250478u < 62u) {
                    throw Recomp.JumpError("sub_8007FEC", 134250530u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        
        /// <summary>
        /// Charges one fetch and the jump cost, handles due events, and returns through R14 without
        /// touching registers or memory.
        /// </summary>
        public static void nullsub_161(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
