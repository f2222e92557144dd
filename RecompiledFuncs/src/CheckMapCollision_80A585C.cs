/*
 * Implements five routines that work on an emulated register context, charging every step to
 * AGBModern.Scheduler.Cycles and calling HandleEvents whenever Cycles reaches NextEvent.
 * CheckMapCollision_80A585C and sub_80A58C8 scan a rectangle of bytes in a map buffer and report
 * in R0 and Z whether any byte has one flag bit set. The other three routines shuffle their
 * arguments, put a word loaded from the fixed address 50338672 in R0, call one of the
 * sub_80A46xx/47xx helpers, and narrow its result. Each routine saves the registers it uses on the
 * emulated stack through Memory.Write32, restores them before returning, and pops the saved R14 to
 * decide how to return. A popped value equal to the entry R14 returns to the C# caller; any other
 * value goes through IndirectJump or raises JumpError. Callers must set R13 to a usable stack and
 * R14 to their return value before the call.
 */
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Tests the rectangle sized by the record at R1 against the map buffer for bit 128. R0
        /// points to a two-word position record. R1 points to a record whose first word is the
        /// column count and whose second word is the row count. The result is 1 in R0 with Z clear
        /// when some byte in the rectangle has bit 128 set or the buffer pointer is zero. It is 0
        /// with Z set when every scanned byte is clear, or when either count is zero or negative.
        /// </summary>
        public static void CheckMapCollision_80A585C(LibRecomp.RecompContext ctx) {
            // The entry R14 with bit 0 cleared. The epilogue compares the popped return value with
            // it to decide between a plain C# return and a dispatched jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            // Charges the entry cost first, then services any due scheduler events before the
            // routine touches memory.
            AGBModern.Scheduler.Cycles += 8 + LibRecomp.CPUTiming.ROMFetch(4, 4, 7, 2, 6);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 as five words below R13, lowest address first. The epilogue
            // reads R4–R7 back at the same offsets and then pops R14, so this order must not
            // change.
            uint stack = ctx.R13;
            uint frame = stack - 20u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            AGBModern.Memory.Write32(frame + 8u, ctx.R6);
            AGBModern.Memory.Write32(frame + 12u, ctx.R7);
            AGBModern.Memory.Write32(frame + 16u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 5);
            // R13 moves down by 20 only after the writes, so the frame base equals the new R13 and
            // the epilogue can read from R13 directly.
            ctx.R13 = stack - 20u;
            // R1 is reused as scratch below, so the size record pointer is kept in R7. Columns are
            // read from [R7] and rows from [R7+4].
            ctx.R7 = ctx.R1;
            ctx.R1 = 50338672u;
            // R2 becomes the word stored at 50338672 plus 1348. The word at that sum, loaded
            // below, is the map buffer base.
            ctx.R2 = LibRecomp.Loads.Word(ctx.R1, 408033362u);
            ctx.R1 = 1348u;
            ctx.R2 = ctx.R2 + ctx.R1;
            // The start offset is (word at R0+4) << 8, plus the word at R0, plus 1029. For
            // example, words 3 at R0 and 2 at R0+4 give 512 + 3 + 1029 = 1544 bytes into the
            // buffer. The shifted word therefore steps in whole 256-byte rows, matching the stride
            // in R12.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0 + 4u, 1744857088u);
            ctx.R1 = ctx.R1 << 8;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1208371206u);
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = 1029u;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 1752983676u);
            // R5 is the address of the first byte of the first row. It is advanced by one row
            // stride after each row.
            ctx.R5 = ctx.R0 + ctx.R1;
            // R4 holds the row count and is counted down by the outer loop.
            ctx.R4 = LibRecomp.Loads.Word(ctx.R7 + 4u, 3507015944u);
            uint mapBuffer = ctx.R0;
            // A zero buffer base skips the whole scan. Because blocked starts true, the routine
            // then returns 1.
            ctx.Z = mapBuffer == 0u;
            ctx.C = true;
            ctx.V = false;
            bool blocked = true;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                blocked = false;
                // The count is treated as signed. With V forced false, Z || N != V means the value
                // is zero or negative. For example, 0xFFFFFFFF is -1, so no rows are scanned and
                // the result is 0.
                uint rows = ctx.R4;
                ctx.N = (int)rows < 0;
                ctx.Z = rows == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z || ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The row stride is 128 << 1 = 256, kept in R12. R5 advances by this amount
                    // after each row, so row n starts 256*n bytes past the first row.
                    ctx.R1 = 128u;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R12 = ctx.R1;
                    while (true) {
                        // Events are polled once per row and once per byte, so a large rectangle
                        // cannot hold the scheduler past NextEvent for a whole scan.
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        // The column count is reloaded from [R7] on every row, because the inner
                        // loop counts R2 down to zero. R3 restarts at the current row start.
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R7, 704653824u);
                        ctx.R3 = ctx.R5;
                        uint columns = ctx.R2;
                        ctx.N = (int)columns < 0;
                        ctx.Z = columns == 0u;
                        ctx.V = false;
                        // A column count of zero or below scans no bytes in this row but still
                        // moves on to the next row.
                        if (ctx.Z || ctx.N != ctx.V) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // The bit tested in each byte. sub_80A58C8 is identical except that it
                            // tests 64.
                            ctx.R6 = 128u;
                            while (true) {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                                    LibRecomp.Recomp.HandleEvents(ctx);
                                }
                                // Reads the byte at R3, masks it with R6, and advances R3 by one.
                                // For example, byte 0x85 & 128 is nonzero, so the cell is blocked;
                                // byte 0x40 & 128 is 0, so the scan continues.
                                ctx.R1 = AGBModern.Memory.Read8(ctx.R3, 1074282504u);
                                ctx.R0 = ctx.R6;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.R3 = ctx.R3 + 1u;
                                uint masked = ctx.R0;
                                ctx.Z = masked == 0u;
                                ctx.C = true;
                                ctx.V = false;
                                // The first byte with the bit set sets blocked and leaves the
                                // inner loop. The check that follows the inner loop then leaves
                                // the row loop too, so no further bytes are read.
                                if (!ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    blocked = true;
                                    break;
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // Counts down the columns left. A count of 1 reads exactly one
                                // byte, then reaches 0 and ends the row.
                                ctx.R2 = ctx.R2 - 1u;
                                uint remainingColumns = ctx.R2;
                                ctx.N = (int)remainingColumns < 0;
                                ctx.Z = remainingColumns == 0u;
                                ctx.V = false;
                                if (ctx.Z || ctx.N != ctx.V) {
                                    break;
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        // Carries an inner-loop hit out of the row loop, skipping the row advance.
                        if (blocked) {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Moves R5 to the next row start and counts down R4. A row count of 2
                        // scans rows at offsets 0 and 256, then stops.
                        ctx.R5 = ctx.R5 + ctx.R12;
                        ctx.R4 = ctx.R4 - 1u;
                        uint remainingRows = ctx.R4;
                        ctx.N = (int)remainingRows < 0;
                        ctx.Z = remainingRows == 0u;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.Z || ctx.N != ctx.V) {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Sets both R0 and the flags, so callers can test either. When blocked is true, R0 is
            // 1 with N and Z clear. When it is false, R0 is 0 with Z set.
            if (blocked) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
            }
            // Restores R4–R7 from the four words at R13, then moves R13 up by 16 so it points at
            // the saved R14.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint saved = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(saved, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(saved + 4u, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(saved + 8u, 1191724808u);
            ctx.R7 = AGBModern.Memory.Read32(saved + 12u, 1191724808u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(saved, 4);
            ctx.R13 = saved + 16u;
            uint top = ctx.R13;
            // Pops the saved R14 into R1, leaving R13 equal to its value at entry.
            ctx.R1 = AGBModern.Memory.Read32(top, 0u);
            ctx.R13 = top + 4u;
            uint target = ctx.R1;
            // The jump cost depends on the target and on its bit 0.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // Bit 0 is ignored in the comparison. A match ends the routine with a normal C#
            // return. A target inside the 104-wide window starting at 134895710 raises JumpError
            // instead of being dispatched. Any other target goes to IndirectJump.
            if ((target & 0xFFFFFFFE) != returnAddress) {
                if ((target & 0xFFFFFFFE) - 134895710u < 104u) {
                    throw LibRecomp.Recomp.JumpError("CheckMapCollision_80A585C", 134895812u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Uses the same record layout, start offset, row stride, counting rules and R0/Z result as
        /// CheckMapCollision_80A585C, but tests bit 64 of each byte instead of bit 128. A zero
        /// buffer pointer again returns 1.
        /// </summary>
        public static void sub_80A58C8(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += 8 + LibRecomp.CPUTiming.ROMFetch(4, 4, 7, 2, 6);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            uint frame = stack - 20u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            AGBModern.Memory.Write32(frame + 8u, ctx.R6);
            AGBModern.Memory.Write32(frame + 12u, ctx.R7);
            AGBModern.Memory.Write32(frame + 16u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stack - 20u;
            ctx.R7 = ctx.R1;
            ctx.R1 = 50338672u;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R1, 408033362u);
            ctx.R1 = 1348u;
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0 + 4u, 1744857088u);
            ctx.R1 = ctx.R1 << 8;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1208371206u);
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = 1029u;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 1752983676u);
            ctx.R5 = ctx.R0 + ctx.R1;
            ctx.R4 = LibRecomp.Loads.Word(ctx.R7 + 4u, 3507015944u);
            uint mapBuffer = ctx.R0;
            ctx.Z = mapBuffer == 0u;
            ctx.C = true;
            ctx.V = false;
            bool blocked = true;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                blocked = false;
                uint rows = ctx.R4;
                ctx.N = (int)rows < 0;
                ctx.Z = rows == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z || ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = 128u;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R12 = ctx.R1;
                    while (true) {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R7, 704653824u);
                        ctx.R3 = ctx.R5;
                        uint columns = ctx.R2;
                        ctx.N = (int)columns < 0;
                        ctx.Z = columns == 0u;
                        ctx.V = false;
                        if (ctx.Z || ctx.N != ctx.V) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // With mask 64, a byte of 0x40 blocks here, while 0x80 passes here but
                            // would block in CheckMapCollision_80A585C.
                            ctx.R6 = 64u;
                            while (true) {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                                    LibRecomp.Recomp.HandleEvents(ctx);
                                }
                                ctx.R1 = AGBModern.Memory.Read8(ctx.R3, 1074282504u);
                                ctx.R0 = ctx.R6;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.R3 = ctx.R3 + 1u;
                                uint masked = ctx.R0;
                                ctx.Z = masked == 0u;
                                ctx.C = true;
                                ctx.V = false;
                                if (!ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // On the first matching byte, stops scanning both loops, so
                                    // the result is 1.
                                    blocked = true;
                                    break;
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R2 = ctx.R2 - 1u;
                                uint remainingColumns = ctx.R2;
                                ctx.N = (int)remainingColumns < 0;
                                ctx.Z = remainingColumns == 0u;
                                ctx.V = false;
                                if (ctx.Z || ctx.N != ctx.V) {
                                    break;
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        if (blocked) {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 + ctx.R12;
                        ctx.R4 = ctx.R4 - 1u;
                        uint remainingRows = ctx.R4;
                        ctx.N = (int)remainingRows < 0;
                        ctx.Z = remainingRows == 0u;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.Z || ctx.N != ctx.V) {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            if (blocked) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint saved = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(saved, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(saved + 4u, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(saved + 8u, 1191724808u);
            ctx.R7 = AGBModern.Memory.Read32(saved + 12u, 1191724808u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(saved, 4);
            ctx.R13 = saved + 16u;
            uint top = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(top, 0u);
            ctx.R13 = top + 4u;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFE) != returnAddress) {
                // This routine's JumpError window is the 104 values starting at 134895818.
                if ((target & 0xFFFFFFFE) - 134895818u < 104u) {
                    throw LibRecomp.Recomp.JumpError("sub_80A58C8", 134895920u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Narrows R0 to a byte and calls sub_80A4660. The arguments are the word at 50338672 in
        /// R0, that byte in R1, the entry R1 in R2 and the entry R2 in R3. It returns the helper's
        /// result narrowed to a byte in R0. R4 and R5 are used as temporaries and are restored from
        /// the frame before return.
        /// </summary>
        public static void sub_80A5934(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(8, 2, 2, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            uint frame = stack - 12u;
            // Saves R4, R5 and R14 in three words, since the argument shuffle below overwrites R4
            // and R5.
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            AGBModern.Memory.Write32(frame + 8u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = stack - 12u;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R3 = ctx.R2;
            // Shifting left and then right by 24 keeps only the low 8 bits. For example, 0x1FF
            // becomes 0xFF.
            ctx.R4 = ctx.R4 << 24;
            ctx.R4 = ctx.R4 >> 24;
            ctx.R0 = 50338672u;
            // R0 is overwritten here, which is why the entry R0 was first copied into R4.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 472521770u);
            ctx.R1 = ctx.R4;
            // Copies the entry R1 into R2 and sets N and Z from it as the move does. C and V are
            // cleared.
            uint sum = ctx.R5;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = sum;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set one above the value passed to TryResumeAt, so both refer to the same
            // resume point after the call.
            ctx.R14 = 134895949u;
            Funcs.sub_80A4660(ctx);
            // If an unwind is in progress and cannot resume here, the routine returns at once,
            // without restoring R4, R5 or R13. This lets the unwind continue up through the
            // callers.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134895948u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // Narrows the helper's result to its low byte. For example, 0x1234 becomes 0x34, and N
            // is always clear afterwards.
            ctx.R0 = ctx.R0 << 24;
            uint result = ctx.R0 >> 24;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = (ctx.R0 & 0x800000u) != 0u;
            ctx.R0 = result;
            // Restores R4 and R5, then pops the saved R14 into R1 for the return check.
            uint saved = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(saved, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(saved + 4u, 1191724808u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(saved, 2);
            ctx.R13 = saved + 8u;
            uint top = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(top, 0u);
            ctx.R13 = top + 4u;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFE) != returnAddress) {
                // Return handling matches the other routines, with a JumpError window of 38 values
                // starting at 134895926.
                if ((target & 0xFFFFFFFE) - 134895926u < 38u) {
                    throw LibRecomp.Recomp.JumpError("sub_80A5934", 134895956u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Has the same argument shuffling, byte narrowing of R0 and of the result, and return
        /// handling as sub_80A5934, but calls sub_80A46C0.
        /// </summary>
        public static void sub_80A595C(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(8, 2, 2, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            uint frame = stack - 12u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            AGBModern.Memory.Write32(frame + 8u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = stack - 12u;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R3 = ctx.R2;
            ctx.R4 = ctx.R4 << 24;
            ctx.R4 = ctx.R4 >> 24;
            ctx.R0 = 50338672u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 472521770u);
            ctx.R1 = ctx.R4;
            uint sum = ctx.R5;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = sum;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 again sits one above the resume value, so an unwind can reenter after the call
            // to sub_80A46C0.
            ctx.R14 = 134895989u;
            Funcs.sub_80A46C0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134895988u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = ctx.R0 << 24;
            uint result = ctx.R0 >> 24;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = (ctx.R0 & 0x800000u) != 0u;
            ctx.R0 = result;
            uint saved = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(saved, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(saved + 4u, 1191724808u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(saved, 2);
            ctx.R13 = saved + 8u;
            uint top = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(top, 0u);
            ctx.R13 = top + 4u;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFE) != returnAddress) {
                // The JumpError window for this routine is 38 values starting at 134895966.
                if ((target & 0xFFFFFFFE) - 134895966u < 38u) {
                    throw LibRecomp.Recomp.JumpError("sub_80A595C", 134895996u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Calls sub_80A4720 with the word at 50338672 in R0, the entry R0 in R1 and the entry R1
        /// in R2. It returns the low 16 bits of the result. Only R14 is saved, since R4–R7 are not
        /// touched.
        /// </summary>
        public static void sub_80A5984(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            AGBModern.Memory.Write32(stack - 4u, ctx.R14);
            ctx.R13 = stack - 4u;
            // The entry R0 is kept in R3 because R0 receives the loaded word before it can be
            // moved into R1.
            ctx.R3 = ctx.R0;
            ctx.R2 = ctx.R1;
            ctx.R0 = 50338672u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4160681982u);
            uint sum = ctx.R3;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R1 = sum;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134896021u;
            Funcs.sub_80A4720(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134896020u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Keeps the low 16 bits of the result. For example, 0x12345 becomes 0x2345, and the
            // flags follow the narrowed value.
            ctx.R0 = ctx.R0 << 16;
            uint result = ctx.R0 >> 16;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = (ctx.R0 & 0x8000u) != 0u;
            ctx.R0 = result;
            uint top = ctx.R13;
            // Only one word was pushed, so popping it restores R13 to its entry value.
            ctx.R1 = AGBModern.Memory.Read32(top, 460331888u);
            ctx.R13 = top + 4u;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFE) != returnAddress) {
                // The JumpError window here is 26 values starting at 134896006.
                if ((target & 0xFFFFFFFE) - 134896006u < 26u) {
                    throw LibRecomp.Recomp.JumpError("sub_80A5984", 134896026u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Calls sub_80A4740 with the word at 50338672 in R0, the entry R0 in R1, the entry R1 in
        /// R2 and the low 16 bits of the entry R2 in R3. Unlike the other wrappers, it does not
        /// narrow the helper's result.
        /// </summary>
        public static void sub_80A59A0(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 2, 2, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            uint frame = stack - 12u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            AGBModern.Memory.Write32(frame + 8u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = stack - 12u;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            // Keeps the low 16 bits of R2. For example, 0x10005 becomes 5.
            ctx.R3 = ctx.R2 << 16;
            ctx.R3 = ctx.R3 >> 16;
            ctx.R0 = 50338672u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 472521770u);
            ctx.R1 = ctx.R4;
            uint sum = ctx.R5;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = sum;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134896055u;
            Funcs.sub_80A4740(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134896054u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint saved = ctx.R13;
            // Restores R4 and R5 from the two saved words, then pops the saved R14 into R0 for the
            // return check.
            ctx.R4 = AGBModern.Memory.Read32(saved, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(saved + 4u, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(saved, 2);
            ctx.R13 = saved + 8u;
            uint top = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(top, 460331888u);
            ctx.R13 = top + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFE) != returnAddress) {
                // The JumpError window here is 30 values starting at 134896034.
                if ((target & 0xFFFFFFFE) - 134896034u < 30u) {
                    throw LibRecomp.Recomp.JumpError("sub_80A59A0", 134896058u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
