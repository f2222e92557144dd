/*
 * Scans an 8×8 grid of 8-byte entries and copies up to eight present entries, in row-major order,
 * into a packed output array, rewriting a few flag bits on each copy. The grid base arrives in R1
 * and the output base in R0. A first pass gathers two per-row flag bytes into a 16-byte stack
 * table. A second pass does the copying and marks each copy from its column position and those row
 * flags. The emulated cycle count is charged as it goes, with pending scheduler events serviced at
 * the entry and at each loop head.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Emulated routine taking R0 = output base and R1 = grid base, with R14 = return
            /// address. Rows are 64 bytes, and bit 0 of an entry's first byte marks it present.
            /// R4–R10 are restored before returning, and the count of copied entries is held in R8
            /// across both loops.
            /// </summary>
            public static void unk_LinkedSequencesToMoves8(RecompContext ctx) {
                // Local variables
                uint jumpTarget_0 = (uint)ctx.R14 & ~1u;
                // Each block adds its fetch cost and then calls HandleEvents once the scheduler
                // deadline is reached, so events fire between blocks and never mid-block.
                Scheduler.Cycles += CPUTiming.ROMFetch(9, 3, 3, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Saves R4–R7 and the return address in a 20-byte frame; SequentialSaving refunds
                // the sequential-access discount for the five stores.
                ctx.R13 = ctx.R13 - 20;
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                Memory.Write32(ctx.R13 + 8, ctx.R6);
                Memory.Write32(ctx.R13 + 12, ctx.R7);
                Memory.Write32(ctx.R13 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                // R8–R10 are copied into R5–R7 and pushed as a second 12-byte block; the epilogue
                // pops them into R3–R5 and moves them back.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                ctx.R13 = ctx.R13 - 12;
                Memory.Write32(ctx.R13 + 0, ctx.R5);
                Memory.Write32(ctx.R13 + 4, ctx.R6);
                Memory.Write32(ctx.R13 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
                // 24-byte local frame: bytes 0–7 hold flag A per row, bytes 8–15 hold flag B per
                // row, word 16 holds the output base, and word 20 holds the running output byte
                // offset.
                ctx.R13 = ctx.R13 - 24;
                Memory.Write32(ctx.R13 + 16, ctx.R0);
                ctx.R9 = ctx.R1;
                // R8 counts copied entries from zero, R6 is the row index, R10 points at the
                // flag-B table, R12 is a zero source for clearing, and R3 = 1 is the value stored
                // into flag bytes.
                ctx.R0 = 0U;
                ctx.R8 = ctx.R0;
                ctx.R6 = 0U;
                ctx.R1 = ctx.R13 + 8;
                ctx.R10 = ctx.R1;
                ctx.R12 = ctx.R6;
                ctx.R3 = 1U;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(12, 2, 2, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Clears both flag bytes of the current row before it is scanned, so after
                    // eight rows all 16 table bytes hold either 0 or 1.
                    ctx.R2 = ctx.R13;
                    ctx.R0 = ctx.R2 + ctx.R6;
                    ctx.R7 = ctx.R12;
                    Memory.Write8(ctx.R0, (byte)ctx.R7);
                    ctx.R1 = ctx.R13;
                    ctx.R1 = ctx.R1 + ctx.R6;
                    ctx.R1 = ctx.R1 + 8;
                    ctx.R2 = ctx.R12;
                    Memory.Write8(ctx.R1, (byte)ctx.R2);
                    ctx.R7 = ctx.R0;
                    // Row offset is row × 64; for row 3 this gives 192, so R2 starts at grid +
                    // 192. R6 is incremented here, but R7 and R5 keep the addresses for the old
                    // row.
                    ctx.R0 = ctx.R6 << 6;
                    ctx.R6 = ctx.R6 + 1;
                    ctx.R5 = ctx.R1;
                    ctx.R1 = ctx.R9;
                    ctx.R2 = ctx.R0 + ctx.R1;
                    // Column countdown from 7 to 0; the loop exits when R4 goes negative, giving
                    // eight columns per row.
                    ctx.R4 = 7U;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // Only entries with bit 0 set are examined; absent entries skip straight
                        // to the next column.
                        ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                        ctx.R0 = ctx.R3;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0U;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // A present entry with bit 3 set marks flag A for its row.
                            ctx.R0 = 8U;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.Z = ctx.R0 == 0U;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                Memory.Write8(ctx.R7, (byte)ctx.R3);
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // The byte is reloaded, and a present entry with bit 2 set marks flag
                            // B for its row.
                            ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                            ctx.R0 = 4U;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.Z = ctx.R0 == 0U;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                Memory.Write8(ctx.R5, (byte)ctx.R3);
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 8;
                        ctx.R4 = ctx.R4 - 1;
                        // Decrementing from 0 gives 0xFFFFFFFF, which is negative as a signed
                        // value, so N differs from the cleared V and the column loop ends.
                        ctx.N = unchecked((int)ctx.R4) < 0;
                        ctx.V = false;
                        if (ctx.N != ctx.V) {
                            break;
                        }
                        // Branch taken
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Equivalent to `cmp r6, #7`
                    {
                        // Signed greater-than test against 7: with R6 already incremented, the row
                        // loop ends once R6 reaches 8, after rows 0–7.
                        ctx.N = unchecked((int)(ctx.R6 - 7U)) < 0;
                        ctx.Z = ctx.R6 == 7U;
                        ctx.V = (((int)ctx.R6 ^ (int)7U) & ((int)ctx.R6 ^ unchecked((int)(ctx.R6 - 7U)))) < 0;
                    }
                    if (!ctx.Z && (ctx.N == ctx.V)) {
                        break;
                    }
                    // Branch taken
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                // Starts the copy pass at row 0. R8 is still 0 here, so the output offset stored
                // at frame word 20 starts at 0.
                ctx.R6 = 0U;
                ctx.R2 = ctx.R8;
                ctx.R2 = ctx.R2 << 3;
                Memory.Write32(ctx.R13 + 20, ctx.R2);
                bool reachedEnd = false;
                while (true) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 1, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R4 = 0U;
                    // R5 walks the current row's entries, and R4 is the column index counting up
                    // from 0.
                    ctx.R0 = ctx.R6 << 6;
                    ctx.R7 = ctx.R9;
                    ctx.R5 = ctx.R0 + ctx.R7;
                    // Output address = base + offset; after three copies the offset is 24, so the
                    // next copy lands at base + 24.
                    ctx.R0 = Loads.Word(ctx.R13 + 20, 406984770u);
                    ctx.R1 = Loads.Word(ctx.R13 + 16, 1180124759u);
                    ctx.R2 = ctx.R0 + ctx.R1;
                    ctx.R7 = ctx.R10;
                    ctx.R7 = ctx.R7 + ctx.R6;
                    // R12 addresses this row's flag-B byte; this row's flag-A byte is read through
                    // SP + R6 below.
                    ctx.R12 = ctx.R7;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // Only present entries are copied; absent ones only advance the column.
                        ctx.R1 = Memory.Read8(ctx.R5, 1074282504u);
                        ctx.R0 = 1U;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0U;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 3, 1);
                            // Copies the whole 8-byte entry to the output slot as two words.
                            ctx.R0 = Loads.Word(ctx.R5, 1611685904u);
                            ctx.R1 = Loads.Word(ctx.R5 + 4, 1615945809u);
                            Memory.Write32(ctx.R2, ctx.R0);
                            Memory.Write32(ctx.R2 + 4, ctx.R1);
                            // On the copy, bit 1 is set for columns 1–7 and cleared (AND 253) for
                            // column 0.
                            ctx.Z = ctx.R4 == 0U;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = Memory.Read8(ctx.R2, 1124614920u);
                                ctx.R1 = 2U;
                                ctx.R0 = ctx.R0 | ctx.R1;
                            }
                            else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                                ctx.R0 = 253U;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 1, 1);
                            Memory.Write8(ctx.R2, (byte)ctx.R0);
                            // Bits 3 and 2 (masks 247 and 251) are cleared on every copy; they are
                            // re-set below only for a column-0 entry whose row flags are set.
                            ctx.R0 = Memory.Read8(ctx.R2, 1073954819u);
                            ctx.R3 = 247U;
                            ctx.R3 = ctx.R3 & ctx.R0;
                            ctx.R1 = 0U;
                            ctx.R0 = 251U;
                            ctx.R3 = ctx.R3 & ctx.R0;
                            Memory.Write8(ctx.R2, (byte)ctx.R3);
                            ctx.R7 = ctx.R13;
                            ctx.R0 = ctx.R7 + ctx.R6;
                            // Flag A sets bit 3 on the copy, but only when this entry is in column
                            // 0; R3 still holds the masked byte, so the OR builds on it.
                            ctx.R0 = Memory.Read8(ctx.R0, 3490041861u);
                            ctx.Z = ctx.R0 == 0U;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.Z = ctx.R4 == 0U;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                                    ctx.R1 = 8U;
                                    ctx.R0 = ctx.R3;
                                    ctx.R0 = ctx.R0 | ctx.R1;
                                    Memory.Write8(ctx.R2, (byte)ctx.R0);
                                }
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = ctx.R12;
                            // Flag B sets bit 2, again only for column 0. The byte is reread from
                            // memory, so a bit 3 set just above is kept.
                            ctx.R0 = Memory.Read8(ctx.R1, 3490041861u);
                            ctx.Z = ctx.R0 == 0U;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.Z = ctx.R4 == 0U;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                    ctx.R0 = Memory.Read8(ctx.R2, 1124614920u);
                                    ctx.R1 = 4U;
                                    ctx.R0 = ctx.R0 | ctx.R1;
                                    Memory.Write8(ctx.R2, (byte)ctx.R0);
                                }
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                            // Advances the output pointer and the stored offset together by one
                            // entry and counts the copy in R8.
                            ctx.R2 = ctx.R2 + 8;
                            ctx.R7 = Loads.Word(ctx.R13 + 20, 2533725957u);
                            ctx.R7 = ctx.R7 + 8;
                            Memory.Write32(ctx.R13 + 20, ctx.R7);
                            ctx.R0 = 1U;
                            ctx.R8 = ctx.R8 + ctx.R0;
                            ctx.R1 = ctx.R8;
                            // Equivalent to `cmp r1, #8`
                            {
                                ctx.N = unchecked((int)(ctx.R1 - 8U)) < 0;
                                ctx.Z = ctx.R1 == 8U;
                                ctx.C = ctx.R1 >= 8U;
                                ctx.V = (((int)ctx.R1 ^ (int)8U) & ((int)ctx.R1 ^ unchecked((int)(ctx.R1 - 8U)))) < 0;
                            }
                            // After the eighth copy R8 equals 8. The equality test stops all
                            // scanning, even mid-row, so the output never exceeds 64 bytes.
                            if (ctx.Z) {
                                // Branch taken
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                reachedEnd = true;
                                break;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Moves to the next grid entry whether or not this one was copied; the
                        // loop exits once R4 passes 7.
                        ctx.R5 = ctx.R5 + 8;
                        ctx.R4 = ctx.R4 + 1;
                        // Equivalent to `cmp r4, #7`
                        {
                            ctx.N = unchecked((int)(ctx.R4 - 7U)) < 0;
                            ctx.Z = ctx.R4 == 7U;
                            ctx.V = (((int)ctx.R4 ^ (int)7U) & ((int)ctx.R4 ^ unchecked((int)(ctx.R4 - 7U)))) < 0;
                        }
                        if (!ctx.Z && (ctx.N == ctx.V)) {
                            break;
                        }
                        // Branch taken
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Carries the eight-copy exit out of the row loop so that no further rows are
                    // scanned.
                    if (reachedEnd) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Next row; the pass also ends normally after row 7 if fewer than eight
                    // entries were present.
                    ctx.R6 = ctx.R6 + 1;
                    // Equivalent to `cmp r6, #7`
                    {
                        ctx.N = unchecked((int)(ctx.R6 - 7U)) < 0;
                        ctx.Z = ctx.R6 == 7U;
                        ctx.C = ctx.R6 >= 7U;
                        ctx.V = (((int)ctx.R6 ^ (int)7U) & ((int)ctx.R6 ^ unchecked((int)(ctx.R6 - 7U)))) < 0;
                    }
                    if (!ctx.Z && (ctx.N == ctx.V)) {
                        break;
                    }
                    // Branch taken
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Drops the 24-byte frame, then pops the three saved high registers into R3–R5.
                ctx.R13 = ctx.R13 + 24;
                // `pop` instruction
                {
                    ctx.R3 = Memory.Read32(ctx.R13 + 0, 1184974497u);
                    ctx.R4 = Memory.Read32(ctx.R13 + 4, 1184974497u);
                    ctx.R5 = Memory.Read32(ctx.R13 + 8, 1184974497u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
                    ctx.R13 = ctx.R13 + 12;
                }
                // Returns the saved values to R8–R10, undoing the earlier move-then-push.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                // `pop` instruction
                {
                    ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191200512u);
                    ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191200512u);
                    ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191200512u);
                    ctx.R7 = Memory.Read32(ctx.R13 + 12, 1191200512u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
                    ctx.R13 = ctx.R13 + 16;
                }
                // The saved R14 is popped into R0 as the branch target, and JumpCycles charges for
                // it.
                ctx.R0 = Memory.Read32(ctx.R13 + 0, 3052451312u);
                ctx.R13 = ctx.R13 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0U);
                // A target equal to the entry return address simply returns to the C# caller; any
                // other target is dispatched through IndirectJump.
                if ((ctx.R0 & ~1U) != jumpTarget_0) {
                    // A differing target inside the 0x112-byte window starting at 0x8093A2E raises
                    // JumpError instead of being dispatched.
                    if ((ctx.R0 & ~1U) - 0x8093A2EU < 0x112U) {
                        throw Recomp.JumpError("unk_LinkedSequencesToMoves8", 0x8093B40U, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                    return;
                }
            }
        }
    }
}
