/*
 * Fills flag bytes in a grid of 32-byte entries, with rows of 15 entries 480 bytes apart, from a
 * shuffled 256-byte table on the stack. It applies the ARM Thumb register, flag and stack effects
 * to ctx, adds fetch costs to Cycles, and runs scheduler events when Cycles reaches NextEvent. The
 * count argument in R3 sets how many leading table bytes are 1. When R3 is not negative,
 * DungeonRandInt(3) is added to it; when it is negative, it is negated. Sixty-four random swaps
 * over the first rows×columns slots mix the table, and each entry whose byte 8 is zero takes the
 * next table byte as its byte-10 flag, while the word at 0x202F1CC counts the 1s. If that count
 * ends at 1 or less, up to 200 passes use DungeonRandInt(100) to try to flag one more entry, and
 * the byte at 0x202F1AD is cleared.
 */
using LibRecomp;
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Inputs arrive in R0 (grid base, kept at sp+0x100), R1 (row count, moved to R9), R2
            /// (entries per row, moved to R8) and R3 (count, moved to R4). R4-R7 and R8-R10 are
            /// saved on entry and restored before the return through the pushed R14.
            /// </summary>
            public static void AssignRooms(RecompContext ctx) {
                    // Bit 0 of R14 marks Thumb state; clearing it lets the popped return target be
                    // compared with the caller's address regardless of that bit.
                    uint savedR14 = ctx.R14 & ~1u;
                    // Charges the first fetch and runs due scheduler events before any guest state
                    // changes.
                    Cycles += ROMFetch(7, 3, 3, 0, 0);
                    if (Cycles >= NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // PUSH {R4-R7,LR}: five words are stored downward from sp, with the lowest
                    // register at the lowest address, and Cycles is reduced by the
                    // sequential-burst saving.
                    uint sp = ctx.R13;
                    Memory.Write32(sp - 20, ctx.R4);
                    Memory.Write32(sp - 16, ctx.R5);
                    Memory.Write32(sp - 12, ctx.R6);
                    Memory.Write32(sp - 8, ctx.R7);
                    Memory.Write32(sp - 4, ctx.R14);
                    Cycles -= SequentialSaving(sp - 20, 5);
                    ctx.R13 = sp - 20;
                    // Thumb PUSH can only name low registers, so R8-R10 are copied into R5-R7 and
                    // pushed as three more words. The epilogue pops them back through R3-R5 in the
                    // same order.
                    ctx.R7 = ctx.R10;
                    ctx.R6 = ctx.R9;
                    ctx.R5 = ctx.R8;
                    sp = ctx.R13;
                    Memory.Write32(sp - 12, ctx.R5);
                    Memory.Write32(sp - 8, ctx.R6);
                    Memory.Write32(sp - 4, ctx.R7);
                    Cycles -= SequentialSaving(sp - 12, 3);
                    ctx.R13 = sp - 12;
                    // Reserves 276 bytes. sp+0..0xFF is the 256-byte table, sp+0x100 holds R0,
                    // sp+0x104 the next row index, sp+0x108 and sp+0x10C hold R1 and R2 across a
                    // call, and sp+0x110 holds the row-count parity.
                    ctx.R13 = ctx.R13 - 276;
                    Memory.Write32(ctx.R13 + 256, ctx.R0);
                    ctx.R9 = ctx.R1;
                    ctx.R8 = ctx.R2;
                    // Adding zero copies R3 into R4 and sets C and V the way ADDS does, which
                    // leaves both clear. N and Z are not touched here.
                    uint lhs = ctx.R3;
                    uint rhs = 0U;
                    uint result = lhs + rhs;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R4 = result;
                    // A MOV immediate sets N and Z from the value. R0 carries the argument 3 into
                    // DungeonRandInt and its result back out.
                    uint value = 0x3U;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0U;
                    ctx.R0 = value;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // R14 gets the resume address with bit 0 set for Thumb, so the callee returns
                    // to the next instruction. TryResumeAt is given the same address without that
                    // bit.
                    ctx.R14 = 0x804D16FU;
                    Funcs.DungeonRandInt(ctx);
                    // If the callee left the runtime unwinding, TryResumeAt decides whether this
                    // frame goes on. On false, the method returns at once, with sp still lowered
                    // and the saved registers not restored.
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(0x804D16EU)) {
                            return;
                        }
                    }

                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = ctx.R0;
                    lhs = ctx.R4;
                    rhs = 0x0U;
                    // V is the signed overflow of lhs - rhs: it is set when the operands differ in
                    // sign and the result's sign differs from lhs. So N == V means lhs >= rhs as
                    // signed integers, which is the test used throughout.
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // A non-negative count gets the random value added. For example, a count of 5
                    // and a result of 2 give 7 ones in the table.
                    if (ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + ctx.R3;
                    } else {
                        // A negative count uses its magnitude and ignores the random value, so -4
                        // becomes 4.
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        // NEG R4,R4
                        ctx.R4 = 0x0U - ctx.R4;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }

                    // R2 becomes rows × entries per row, the number of grid cells. It later bounds
                    // the shuffle. R3 restarts at 0 as the table index.
                    Cycles += ROMFetch(4, 0, 1, 0, 1);
                    ctx.R3 = 0x0U;
                    ctx.R0 = ctx.R8;
                    ctx.R2 = ctx.R9;
                    // The multiply cost depends on the operand in R2. The product keeps only the
                    // low 32 bits.
                    Cycles += Multiply(ctx.R2);
                    uint product = ctx.R0 * ctx.R2;
                    ctx.R2 = product;
                    lhs = ctx.R3;
                    rhs = ctx.R4;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // 0 - R4 not negative means the count is zero or negative as a signed value,
                    // so no 1s are written.
                    if (ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 0x1U;
                        // This is a do-while loop that writes table[R3] = 1 and stops once R3
                        // reaches R4 (signed). For R4 = 7 it writes bytes 0 to 6 and leaves R3 at
                        // 7.
                        while (true) {
                            Cycles += ROMFetch(4, 1, 1, 0, 0);
                            if (Cycles >= NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // sp is reloaded as the table base on every pass, because the table
                            // starts at the bottom of the frame.
                            ctx.R5 = ctx.R13;
                            ctx.R0 = ctx.R5 + ctx.R3;
                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                            // ADD R3,R3,0x1
                            ctx.R3 = ctx.R3 + 0x1U;
                            lhs = ctx.R3;
                            rhs = ctx.R4;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }

                    // !Z && N == V is a signed greater-than, so the zero fill is skipped only when
                    // R3 is already above 255.
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R3;
                    rhs = 0xFFU;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0U;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 0x0U;
                        // Writes 0 from the current R3 through index 255 inclusive. With R3 = 7,
                        // bytes 7 to 255 become 0, and the table starts with exactly 7 ones.
                        while (true) {
                            Cycles += ROMFetch(4, 1, 1, 0, 0);
                            if (Cycles >= NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R6 = ctx.R13;
                            ctx.R0 = ctx.R6 + ctx.R3;
                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                            // ADD R3,R3,0x1
                            ctx.R3 = ctx.R3 + 0x1U;
                            lhs = ctx.R3;
                            rhs = 0xFFU;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0U;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                break;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }

                    // Shuffle setup: R5 keeps the cell count as DungeonRandInt's argument, and R6
                    // counts down from 63. Each pass draws two indices and swaps those table
                    // bytes, for 64 swaps in all as R6 goes from 63 down to -1.
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R5 = ctx.R2;
                    ctx.R6 = 0x3FU;
                    while (true) {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        if (Cycles >= NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // Adding zero is a flag-setting move of the cell count into R0 for the
                        // call.
                        lhs = ctx.R5;
                        rhs = 0x0U;
                        result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0U;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x804D1B7U;
                        Funcs.DungeonRandInt(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(0x804D1B6U)) {
                                return;
                            }
                        }

                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        // The first drawn index is kept in R4, because the second call's result
                        // replaces R0.
                        ctx.R4 = ctx.R0;
                        lhs = ctx.R5;
                        rhs = 0x0U;
                        result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0U;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x804D1BFU;
                        Funcs.DungeonRandInt(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(0x804D1BEU)) {
                                return;
                            }
                        }

                        // Swaps table[R4] with table[R0], and equal indices leave the byte
                        // unchanged. R3 ends up holding a table byte, which is why it is reset to
                        // 0 after the loop.
                        Cycles += 2 + ROMFetch(4, 0, 2, 2, 2);
                        ctx.R1 = ctx.R13;
                        ctx.R2 = ctx.R1 + ctx.R4;
                        ctx.R3 = Memory.Read8(ctx.R2, 2013820936U);
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = Memory.Read8(ctx.R1, 1879797771U);
                        Memory.Write8(ctx.R2, (byte)ctx.R0);
                        Memory.Write8(ctx.R1, (byte)ctx.R3);
                        // The loop ends when R6 goes negative as a signed value, so a count of 0
                        // still runs one more pass.
                        ctx.R6 = ctx.R6 - 0x1U;
                        lhs = ctx.R6;
                        rhs = 0x0U;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.N != ctx.V) {
                            break;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }

                    // Clears the word at 0x202F1CC, which then counts flags set to 1; R12 keeps
                    // its address for all later loops. R7 is the row index and R3 is the read
                    // position in the shuffled table.
                    Cycles += 1 + ROMFetch(5, 1, 1, 1, 1);
                    ctx.R3 = 0x0U;
                    ctx.R0 = 0x202F1CCU;
                    Memory.Write32(ctx.R0, ctx.R3);
                    ctx.R7 = 0x0U;
                    ctx.R12 = ctx.R0;
                    lhs = ctx.R7;
                    rhs = ctx.R9;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // A row count of zero or less (signed) skips the marking pass.
                    if (ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        while (true) {
                            Cycles += ROMFetch(3, 1, 1, 0, 0);
                            if (Cycles >= NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // R5 is the entry index within the row. R7 + 1 is parked at sp+0x104
                            // because R4 and R7-relative registers are reused inside, and the row
                            // loop reloads R7 from there.
                            ctx.R5 = 0x0U;
                            ctx.R4 = ctx.R7 + 0x1U;
                            Memory.Write32(ctx.R13 + 0x104U, ctx.R4);
                            lhs = ctx.R5;
                            rhs = ctx.R8;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.N == ctx.V) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // Row address: R7 × 480 is computed as ((R7 << 4) - R7) << 5, that
                                // is 15 entries of 32 bytes. R10 = base + R7×480 + 32 is entry 1
                                // of the row, and R2 = base + R7×480 + 8 is byte 8 of entry 0. For
                                // R7 = 2 and base B, R10 = B+992 and R2 = B+968.
                                Cycles += 1 + ROMFetch(15, 1, 2, 0, 1);
                                ctx.R2 = ctx.R7 << 4;
                                ctx.R2 = ctx.R2 - ctx.R7;
                                ctx.R2 = ctx.R2 << 5;
                                // Rereads the grid base that R0 carried on entry.
                                ctx.R6 = Loads.Word(ctx.R13 + 0x100U, 1179207241U);
                                ctx.R0 = ctx.R2 + ctx.R6;
                                ctx.R1 = ctx.R9;
                                ctx.R4 = 0x1U;
                                // R9 & 1 is stored at sp+0x110 as the row-count parity, tested
                                // later.
                                ctx.R1 = ctx.R1 & ctx.R4;
                                Memory.Write32(ctx.R13 + 0x110U, ctx.R1);
                                ctx.R1 = ctx.R9;
                                ctx.R1 = ctx.R1 - 0x1U;
                                ctx.R0 = ctx.R0 + 0x20U;
                                ctx.R10 = ctx.R0;
                                ctx.R0 = ctx.R6;
                                ctx.R0 = ctx.R0 + 0x8U;
                                ctx.R2 = ctx.R2 + ctx.R0;
                                // R1 = (R9 - 1) / 2 rounded toward zero; the sign bit is added
                                // before the arithmetic shift. R9 = 5 gives 2, which is the middle
                                // row, and R9 = 4 gives 1.
                                ctx.R0 = ctx.R1 >> 31;
                                ctx.R1 = ctx.R1 + ctx.R0;
                                ctx.R1 = (uint)((int)ctx.R1 >> 1);
                                while (true) {
                                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                    if (Cycles >= NextEvent) {
                                        Recomp.HandleEvents(ctx);
                                    }
                                    // Only entries whose byte 8 is zero take a flag. For those
                                    // entries R4 is 0 for the rest of the pass; other entries keep
                                    // byte 10 and do not advance R3.
                                    ctx.R4 = Memory.Read8(ctx.R2, 3508457758U);
                                    ctx.Z = ctx.R4 == 0U;
                                    if (!ctx.Z) {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                                        // When the counter is above 31 (signed), byte 10 is first
                                        // written with R4, which is zero here. The table test
                                        // below then writes byte 10 again on both of its paths.
                                        ctx.R6 = ctx.R12;
                                        ctx.R0 = Loads.Word(ctx.R6, 3707821312U);
                                        lhs = ctx.R0;
                                        rhs = 0x1FU;
                                        result = lhs - rhs;
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0U;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                        if (ctx.Z || ctx.N != ctx.V) {
                                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Cycles += ROMFetch(0, 1, 0, 0, 0);
                                            Memory.Write8(ctx.R2 + 0x2U, (byte)ctx.R4);
                                        }

                                        // Reads the next shuffled byte. A zero byte is copied into
                                        // byte 10; any other value sets byte 10 to 1 and
                                        // increments the counter at R12.
                                        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                                        ctx.R6 = ctx.R13;
                                        ctx.R0 = ctx.R6 + ctx.R3;
                                        ctx.R0 = Memory.Read8(ctx.R0, 3490893842U);
                                        ctx.Z = ctx.R0 == 0U;
                                        if (ctx.Z) {
                                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                                            Cycles += ROMFetch(0, 1, 0, 0, 0);
                                            Memory.Write8(ctx.R2 + 0x2U, (byte)ctx.R0);
                                        } else {
                                            Cycles += 2 + ROMFetch(2, 2, 3, 1, 1);
                                            ctx.R0 = 0x1U;
                                            Memory.Write8(ctx.R2 + 0x2U, (byte)ctx.R0);
                                            ctx.R6 = ctx.R12;
                                            ctx.R0 = Loads.Word(ctx.R6, 1613783088U);
                                            ctx.R0 = ctx.R0 + 0x1U;
                                            Memory.Write32(ctx.R6, ctx.R0);
                                            // With an odd row count, in the middle row (R7 equals
                                            // R1), at entry 1 (R5 is 1), byte 10 of entry 1 is
                                            // reached through R10. It is written with R4, which is
                                            // zero, so that entry's flag returns to 0 after it was
                                            // counted.
                                            ctx.R0 = Loads.Word(ctx.R13 + 0x110U, 3490369546U);
                                            ctx.Z = ctx.R0 == 0U;
                                            if (ctx.Z) {
                                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                Cycles += ROMFetch(2, 0, 0, 0, 0);
                                                // These tests compute only Z, which is all that an
                                                // equality branch reads; N, C and V keep their
                                                // earlier values.
                                                ctx.Z = ctx.R7 - ctx.R1 == 0U;
                                                if (!ctx.Z) {
                                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                                                    ctx.Z = ctx.R5 - 0x1U == 0U;
                                                    if (!ctx.Z) {
                                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                                    } else {
                                                        Cycles += ROMFetch(1, 1, 1, 0, 0);
                                                        ctx.R6 = ctx.R10;
                                                        Memory.Write8(ctx.R6 + 0xAU, (byte)ctx.R4);
                                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                }
                                            }
                                        }

                                        // R3 advances only for assigned entries, so entries with a
                                        // nonzero byte 8 do not consume table bytes.
                                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                                        // ADD R3,R3,0x1
                                        ctx.R3 = ctx.R3 + 0x1U;
                                    }

                                    // Moves to the next entry 32 bytes on. The row ends when R5
                                    // reaches R8 (signed).
                                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R2 = ctx.R2 + 0x20U;
                                    ctx.R5 = ctx.R5 + 0x1U;
                                    lhs = ctx.R5;
                                    rhs = ctx.R8;
                                    result = lhs - rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                    if (ctx.N == ctx.V) {
                                        break;
                                    }
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                            }

                            // Reloads the row index saved at sp+0x104. Rows stop once it reaches
                            // R9.
                            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                            ctx.R7 = Loads.Word(ctx.R13 + 0x104U, 3686718398U);
                            lhs = ctx.R7;
                            rhs = ctx.R9;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }

                    // Fallback when at most one flag was set, that is when counter - 1 is not
                    // positive. Up to 200 passes then try to flag one more entry.
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = ctx.R12;
                    ctx.R0 = Loads.Word(ctx.R1, 3693665320U);
                    lhs = ctx.R0;
                    rhs = 0x1U;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0U;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        // R1 counts passes and R2 stays 0, since it is restored to that value
                        // after each call. roomPicked carries the exit out through the nested
                        // loops.
                        ctx.R1 = 0x0U;
                        ctx.R2 = 0x0U;
                        bool roomPicked = false;
                        while (true) {
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            if (Cycles >= NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // R7 restarts at row 0 on every pass. The test compares R2, which is 0
                            // here, with R9, so the scan runs whenever the row count is positive.
                            ctx.R7 = 0x0U;
                            lhs = ctx.R2;
                            rhs = ctx.R9;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.N == ctx.V) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                // R6 is the index of the row's first entry and grows by 15 per
                                // row, matching the 480-byte row stride.
                                ctx.R6 = 0x0U;
                                while (true) {
                                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                                    if (Cycles >= NextEvent) {
                                        Recomp.HandleEvents(ctx);
                                    }
                                    ctx.R5 = 0x0U;
                                    lhs = ctx.R5;
                                    rhs = ctx.R8;
                                    result = lhs - rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                    if (ctx.N == ctx.V) {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                        // R4 = base + R6×32 is the row's first entry; it then
                                        // steps 32 bytes per entry.
                                        ctx.R0 = ctx.R6 << 5;
                                        ctx.R3 = Loads.Word(ctx.R13 + 0x100U, 2048948768U);
                                        ctx.R4 = ctx.R0 + ctx.R3;
                                        while (true) {
                                            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                            if (Cycles >= NextEvent) {
                                                Recomp.HandleEvents(ctx);
                                            }
                                            // Entries with a nonzero byte 8 are passed over
                                            // without drawing a random number.
                                            ctx.R0 = Memory.Read8(ctx.R4 + 0x8U, 3507081481U);
                                            lhs = ctx.R0;
                                            rhs = 0x0U;
                                            result = lhs - rhs;
                                            ctx.Z = result == 0U;
                                            ctx.C = lhs >= rhs;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                            if (!ctx.Z) {
                                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                // R1 and R2 are live across the call, so they are
                                                // saved to sp+0x108 and sp+0x10C. R0 carries 100 in
                                                // and the result out.
                                                Cycles += ROMFetch(1, 1, 2, 1, 0);
                                                value = 0x64U;
                                                ctx.N = (int)value < 0;
                                                ctx.Z = value == 0U;
                                                ctx.R0 = value;
                                                Memory.Write32(ctx.R13 + 0x108U, ctx.R1);
                                                Memory.Write32(ctx.R13 + 0x10CU, ctx.R2);
                                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x804D293U;
                                                Funcs.DungeonRandInt(ctx);
                                                if (Recomp.IsUnwinding) {
                                                    if (!Recomp.TryResumeAt(0x804D292U)) {
                                                        return;
                                                    }
                                                }

                                                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                                                ctx.R1 = Loads.Word(ctx.R13 + 0x108U, 674965563U);
                                                ctx.R2 = Loads.Word(ctx.R13 + 0x10CU, 3691043840U);
                                                // A result of 59 (0x3B) or less picks this entry and
                                                // leaves R4 pointing at it. A larger result moves on
                                                // to the next entry.
                                                lhs = ctx.R0;
                                                rhs = 0x3BU;
                                                result = lhs - rhs;
                                                ctx.N = (int)result < 0;
                                                ctx.Z = result == 0U;
                                                ctx.C = lhs >= rhs;
                                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                                if (!ctx.Z && ctx.N == ctx.V) {
                                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                                    roomPicked = true;
                                                    break;
                                                }
                                            }

                                            Cycles += ROMFetch(4, 0, 0, 0, 0);
                                            ctx.R4 = ctx.R4 + 0x20U;
                                            ctx.R5 = ctx.R5 + 0x1U;
                                            lhs = ctx.R5;
                                            rhs = ctx.R8;
                                            result = lhs - rhs;
                                            ctx.N = (int)result < 0;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                            if (ctx.N == ctx.V) {
                                                break;
                                            }
                                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        if (roomPicked) {
                                            break;
                                        }
                                    }

                                    // Adding 15 to R6 moves to the next row's first entry index.
                                    // The row scan ends when R7 reaches R9.
                                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R6 = ctx.R6 + 0xFU;
                                    ctx.R7 = ctx.R7 + 0x1U;
                                    lhs = ctx.R7;
                                    rhs = ctx.R9;
                                    result = lhs - rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                    if (ctx.N == ctx.V) {
                                        break;
                                    }
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                if (roomPicked) {
                                    break;
                                }
                            }

                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            lhs = ctx.R2;
                            rhs = 0x0U;
                            result = lhs - rhs;
                            ctx.Z = result == 0U;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (!ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }

                            // After a full scan with no pick, R1 grows. The loop stops once R1
                            // exceeds 199, so at most 200 passes run.
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R1 = ctx.R1 + 0x1U;
                            lhs = ctx.R1;
                            rhs = 0xC7U;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0U;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                break;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }

                        // Marks the chosen entry by setting byte 10 at R4 + 10 to 1. The counter
                        // at R12 is not incremented here.
                        if (roomPicked) {
                            Cycles += ROMFetch(1, 1, 1, 0, 0);
                            if (Cycles >= NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = 0x1U;
                            Memory.Write8(ctx.R4 + 0xAU, (byte)ctx.R0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }

                        // The byte at 0x202F1AD is cleared only on this fallback path, whether or
                        // not an entry was picked.
                        Cycles += 1 + ROMFetch(1, 2, 1, 0, 1);
                        ctx.R1 = 0x202F1ADU;
                        value = 0x0U;
                        ctx.N = (int)value < 0;
                        ctx.Z = value == 0U;
                        ctx.R0 = value;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                    }

                    // Releases the 276-byte frame, then pops the three saved words through R3-R5
                    // into R8-R10 in push order.
                    Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
                    ctx.R13 = ctx.R13 + 276;
                    // POP {R3-R5}
                    sp = ctx.R13;
                    ctx.R3 = Memory.Read32(sp, 1184974497U);
                    ctx.R4 = Memory.Read32(sp + 0x4U, 1184974497U);
                    ctx.R5 = Memory.Read32(sp + 0x8U, 1184974497U);
                    Cycles -= SequentialSaving(sp, 3);
                    ctx.R13 = sp + 0xCU;
                    ctx.R8 = ctx.R3;
                    ctx.R9 = ctx.R4;
                    ctx.R10 = ctx.R5;
                    // POP {R4-R7}
                    sp = ctx.R13;
                    ctx.R4 = Memory.Read32(sp, 1191200512U);
                    ctx.R5 = Memory.Read32(sp + 0x4U, 1191200512U);
                    ctx.R6 = Memory.Read32(sp + 0x8U, 1191200512U);
                    ctx.R7 = Memory.Read32(sp + 0xCU, 1191200512U);
                    Cycles -= SequentialSaving(sp, 4);
                    ctx.R13 = sp + 0x10U;
                    sp = ctx.R13;
                    ctx.R0 = Memory.Read32(sp, 4054708653U);
                    ctx.R13 = sp + 0x4U;
                    // JumpCycles charges the branch by target and Thumb bit. A target matching the
                    // masked saved R14 simply returns from this method.
                    uint target = ctx.R0;
                    Cycles += JumpCycles(target, (target & 1u) != 0u);
                    if ((target & ~1u) != savedR14) {
                        // The unsigned subtraction makes targets below 0x804D156 wrap high, so
                        // only 0x804D156 to 0x804D2CF, which holds every resume address used
                        // above, raises JumpError. Any other target goes through IndirectJump.
                        if ((target & ~1u) - 0x804D156U < 0x17AU) {
                            throw Recomp.JumpError("AssignRooms", 0x804D2CAU, target);
                        }
                        Recomp.IndirectJump(ctx, target);
                    }
            }
        }
    }
}
