/*
 * Draws a block of 16-bit entries, stored with run-length coding, into a buffer at 0x202B038 that
 * is 32 entries wide and 2048 bytes per layer. All work happens on the register context ctx, with
 * R13 as the stack pointer, and every step is charged to the shared Cycles counter. The caller
 * passes a table pointer in R0, an entry index in R1, a start column in R2 and a start row in R3,
 * plus three stack arguments: a byte that asks for rows 0..19 to be cleared first, and two
 * optional output pointers that receive header fields of the chosen entry. When the index passes
 * the table check, the routine may clear rows, then copies the header fields out, decodes the
 * entry's data row by row with clipping, passes the layer number stored at 0x202D2A0 to
 * ScheduleBgTilemapCopy and returns 1 in R0. Otherwise it returns 0 without writing the buffer.
 */
using System;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Stores;
using static LibRecomp.Loads;
using static AGBModern.Scheduler;
using Memory = AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8009A7C(RecompContext ctx) {

            // The return address is captured before R14 can change, so the epilogue can tell a
            // normal return from a redirected one.
            uint referenceAddress = ctx.R14 & ~1u;
            uint diff;
            // HandleEvents runs once the accumulated Cycles reach NextEvent. The same check is
            // repeated at the head of every loop, so a long loop cannot run past a scheduled
            // event.
            Cycles += 4 + CPUTiming.ROMFetch(5, 6, 6, 4, 1);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // The frame is 20 bytes for R4-R7 and R14, 12 bytes for R8-R10 and 24 bytes of locals,
            // 56 in all, so the caller's stack arguments start at R13+56. The local slots are: +0
            // table pointer, +4 start column, +8 start row, +12 row count, +16 first allowed
            // column, +20 current row.
            ctx.R13 -= 20u;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4u, ctx.R5);
            Memory.Write32(ctx.R13 + 8u, ctx.R6);
            Memory.Write32(ctx.R13 + 12u, ctx.R7);
            Memory.Write32(ctx.R13 + 16u, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // R8-R10 are copied into R5-R7 so they can be stored with the same sequential word
            // stores as the low registers.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 -= 12u;
            Memory.Write32(ctx.R13, ctx.R5);
            Memory.Write32(ctx.R13 + 4u, ctx.R6);
            Memory.Write32(ctx.R13 + 8u, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 -= 24u;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R5 = ctx.R1;
            Memory.Write32(ctx.R13 + 4u, ctx.R2);
            Memory.Write32(ctx.R13 + 8u, ctx.R3);
            // Shifting left and then right by 24 keeps only the low byte of the first stack
            // argument; for example 0x12340001 becomes 1. A nonzero byte requests the clearing
            // pass.
            ctx.R0 = Word(ctx.R13 + 56u, 0x6000600u);
            // R3 is reused for the third stack argument (R13+64), because the caller's R3 was
            // already saved at R13+8.
            ctx.R3 = Word(ctx.R13 + 64u, 0xE040E04u);
            ctx.R0 <<= 24;
            ctx.R4 = ctx.R0 >> 24;
            ctx.R0 = 0x202D2A0u;
            // The word at 0x202D2A0 selects the 2048-byte layer in every buffer address below.
            // When it is zero, slot +16 becomes 1, so column 0 is left untouched by both clearing
            // and drawing; otherwise the slot stays 0.
            ctx.R1 = Word(ctx.R0, 0x92049204u);
            ctx.R2 = 0u;
            Memory.Write32(ctx.R13 + 16u, ctx.R2);
            ctx.Z = ctx.R1 == 0u;
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R7 = 1u;
                Memory.Write32(ctx.R13 + 16u, ctx.R7);
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The first word of the table is compared with the index. Only a signed
            // index-less-than-word result (N != V) takes the drawing path.
            ctx.R1 = Word(ctx.R13, 0x42854285u);
            ctx.R0 = Word(ctx.R1, 0xDB03DB03u);
            diff = ctx.R5 - ctx.R0;
            ctx.N = (int)diff < 0;
            ctx.C = ctx.R5 >= ctx.R0;
            ctx.V = ((ctx.R5 ^ ctx.R0) & (ctx.R5 ^ diff)) >> 31 != 0;
            if (ctx.N != ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // index*4 is the byte offset into the pointer array at table+4. It is held in R8
                // until the entry lookup after the clearing pass.
                ctx.R5 <<= 2;
                ctx.R8 = ctx.R5;
                ctx.Z = ctx.R4 == 0u;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 3 + CPUTiming.ROMFetch(3, 2, 3, 0, 3);
                    // The clearing pass sets rows 0..19, columns first-allowed..29, to 0. R0 is
                    // the row, R10 the buffer base and R9 the address of the layer word.
                    ctx.R0 = 0u;
                    ctx.R2 = 0x202B038u;
                    ctx.R10 = ctx.R2;
                    ctx.R4 = 0x202D2A0u;
                    ctx.R9 = ctx.R4;
                    ctx.R1 = Word(ctx.R13 + 16u, 0x9A049A04u);
                    // R7 is the first allowed column converted to a byte offset.
                    ctx.R7 = ctx.R1 << 1;

                    while (true) {
                        Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        if (Cycles >= NextEvent) {
                            HandleEvents(ctx);
                        }
                        ctx.R2 = Word(ctx.R13 + 16u, 0x46A446A4u);
                        ctx.R4 = ctx.R0 + 1u;
                        ctx.R12 = ctx.R4;
                        // This is a signed greater-than-29 test on the starting column. Slot +16
                        // only ever holds 0 or 1, so the inner loop always runs.
                        diff = ctx.R2 - 29u;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0u;
                        ctx.V = ((ctx.R2 ^ 29u) & (ctx.R2 ^ diff)) >> 31 != 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R6 = ctx.R10;
                            ctx.R5 = ctx.R9;
                            ctx.R4 = 0u;
                            // Each row is 32 halfwords, so row*64 gives the row's byte offset.
                            ctx.R0 <<= 6;
                            ctx.R1 = ctx.R7 + ctx.R0;

                            while (true) {
                                Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                                if (Cycles >= NextEvent) {
                                    HandleEvents(ctx);
                                }
                                // The layer is reread for every store. The address is 0x202B038 +
                                // layer*2048 + row*64 + col*2; for example layer 1, row 2, column
                                // 3 gives 0x202B038 + 0x800 + 0x80 + 6 = 0x202B8BE.
                                ctx.R0 = Word(ctx.R5, 0x18081808u);
                                ctx.R0 <<= 11;
                                ctx.R0 = ctx.R1 + ctx.R0;
                                ctx.R0 += ctx.R6;
                                Memory.Write16(ctx.R0, (ushort)ctx.R4);
                                ctx.R1 += 2u;
                                ctx.R2 += 1u;
                                diff = ctx.R2 - 29u;
                                ctx.N = (int)diff < 0;
                                ctx.Z = diff == 0u;
                                ctx.V = ((ctx.R2 ^ 29u) & (ctx.R2 ^ diff)) >> 31 != 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    break;
                                }
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R12;
                        // R12 holds row+1, and the loop ends once it exceeds 19, after exactly 20
                        // rows.
                        diff = ctx.R0 - 19u;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0u;
                        ctx.V = ((ctx.R0 ^ 19u) & (ctx.R0 ^ diff)) >> 31 != 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Cycles += 6 + CPUTiming.ROMFetch(1, 0, 3, 4, 3);
                // The entry pointer is the word at (table+4) + index*4. Its header holds halfwords
                // at +4 (width, the columns per row), +6 (height, the rows), +8 and +10..+16
                // (copied out below), and the data starts at +20.
                ctx.R7 = Word(ctx.R13, 0x44404440u);
                ctx.R0 = Word(ctx.R7 + 4u, 0x68056805u);
                ctx.R0 += ctx.R8;
                ctx.R5 = Word(ctx.R0, 0x46814681u);
                ctx.R0 = Halfword(ctx.R5 + 4u, 0x88E988E9u);
                ctx.R9 = ctx.R0;
                ctx.R1 = Halfword(ctx.R5 + 6u, 0x9A0F9A0Fu);
                Memory.Write32(ctx.R13 + 12u, ctx.R1);
                // If the second stack argument (R13+60) is nonzero, it is used as an address and
                // receives the halfword at +8, stored as a full word.
                ctx.R2 = Word(ctx.R13 + 60u, 0xD001D001u);
                ctx.Z = ctx.R2 == 0u;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    ctx.R0 = Halfword(ctx.R5 + 8u, 0x2B002B00u);
                    Memory.Write32(ctx.R2, ctx.R0);
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // If the third stack argument is nonzero, it receives the four halfwords at
                // +10..+16 at offsets 0, 2, 4 and 6.
                ctx.Z = ctx.R3 == 0u;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 4 + CPUTiming.ROMFetch(0, 0, 0, 7, 1);
                    ctx.R0 = Halfword(ctx.R5 + 10u, 0x89A889A8u);
                    Memory.Write16(ctx.R3, (ushort)ctx.R0);
                    ctx.R0 = Halfword(ctx.R5 + 12u, 0x89E889E8u);
                    Memory.Write16(ctx.R3 + 2u, (ushort)ctx.R0);
                    ctx.R0 = Halfword(ctx.R5 + 14u, 0x8A288A28u);
                    Memory.Write16(ctx.R3 + 4u, (ushort)ctx.R0);
                    ctx.R0 = Halfword(ctx.R5 + 16u, 0x35143514u);
                    Memory.Write16(ctx.R3 + 6u, (ushort)ctx.R0);
                }
                Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R5 += 20u;
                // The current row starts at the caller's R3 and lives in slot +20. R6 is the count
                // of pending zeros, and it carries across row boundaries.
                ctx.R4 = Word(ctx.R13 + 8u, 0x26002600u);
                Memory.Write32(ctx.R13 + 20u, ctx.R4);
                ctx.R6 = 0u;
                ctx.R0 = 0u;
                ctx.R7 = Word(ctx.R13 + 12u, 0xDA45DA45u);
                diff = ctx.R0 - ctx.R7;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.C = ctx.R0 >= ctx.R7;
                ctx.V = ((ctx.R0 ^ ctx.R7) & (ctx.R0 ^ diff)) >> 31 != 0;
                // Drawing is skipped entirely when the height is 0 or negative (signed) or the
                // start row is above 19.
                if (ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    diff = ctx.R4 - 19u;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.C = ctx.R4 >= 19u;
                    ctx.V = ((ctx.R4 ^ 19u) & (ctx.R4 ^ diff)) >> 31 != 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        while (true) {
                            Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                            if (Cycles >= NextEvent) {
                                HandleEvents(ctx);
                            }
                            // Every row restarts at the caller's start column. R12 counts the rows
                            // done and R8 holds the next row number.
                            ctx.R3 = Word(ctx.R13 + 4u, 0x46844684u);
                            ctx.R0 += 1u;
                            ctx.R12 = ctx.R0;
                            ctx.R0 = Word(ctx.R13 + 20u, 0x46804680u);
                            ctx.R0 += 1u;
                            ctx.R8 = ctx.R0;
                            ctx.R1 = ctx.R9;
                            // A width of 0 consumes no data and writes nothing for the row.
                            ctx.Z = ctx.R1 == 0u;
                            if (ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                ctx.R2 = 0x202B038u;
                                ctx.R10 = ctx.R2;
                                ctx.R2 = ctx.R9;

                                while (true) {
                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    if (Cycles >= NextEvent) {
                                        HandleEvents(ctx);
                                    }
                                    // While a run is pending, 0 is produced without reading any
                                    // data.
                                    ctx.Z = ctx.R6 == 0u;
                                    if (!ctx.Z) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R4 = 0u;
                                    } else {
                                        Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                                        // Otherwise the next halfword is read. If any of its top
                                        // four bits (mask 0xF000) are set, the value is written as
                                        // is. If not, its low 10 bits become the run length and 0
                                        // is written instead.
                                        ctx.R1 = Halfword(ctx.R5, 0x1C081C08u);
                                        ctx.R5 += 2u;
                                        ctx.R0 = ctx.R1;
                                        ctx.R4 = 240u;
                                        ctx.R4 <<= 8;
                                        ctx.R0 &= ctx.R4;
                                        ctx.Z = ctx.R0 == 0u;
                                        if (!ctx.Z) {
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                            ctx.R6 = 1023u;
                                            ctx.R6 &= ctx.R1;
                                            ctx.R1 = 0u;
                                        }
                                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        ctx.R4 = ctx.R1;
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }

                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // The current column counts as the first zero of the run,
                                    // hence the decrement. For example, 0x0003 writes 0 here and
                                    // leaves 2, so the next two columns are also 0 without reading
                                    // data; 0x0000 gives a single 0, the same as 0x0001.
                                    ctx.Z = ctx.R6 == 0u;
                                    if (ctx.Z) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R6 -= 1u;
                                    }

                                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    // A value is stored only when the first allowed column <=
                                    // column <= 29 and the row >= 0, all signed. Decoding and
                                    // column advance happen either way, so clipped values are
                                    // still consumed and the data stays aligned with the columns.
                                    ctx.R7 = Word(ctx.R13 + 16u, 0xDB0EDB0Eu);
                                    diff = ctx.R3 - ctx.R7;
                                    ctx.N = (int)diff < 0;
                                    ctx.V = ((ctx.R3 ^ ctx.R7) & (ctx.R3 ^ diff)) >> 31 != 0;
                                    if (ctx.N != ctx.V) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        diff = ctx.R3 - 29u;
                                        ctx.N = (int)diff < 0;
                                        ctx.Z = diff == 0u;
                                        ctx.V = ((ctx.R3 ^ 29u) & (ctx.R3 ^ diff)) >> 31 != 0;
                                        if (!ctx.Z && ctx.N == ctx.V) {
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                            ctx.R0 = Word(ctx.R13 + 20u, 0xDB09DB09u);
                                            diff = ctx.R0 - 0u;
                                            ctx.N = (int)diff < 0;
                                            ctx.V = ((ctx.R0 ^ 0u) & (ctx.R0 ^ diff)) >> 31 != 0;
                                            if (ctx.N != ctx.V) {
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 1, 2);
                                                // This uses the same address formula as the clearing
                                                // pass, with the layer reread from 0x202D2A0.
                                                ctx.R0 = ctx.R3 << 1;
                                                ctx.R7 = Word(ctx.R13 + 20u, 0x18401840u);
                                                ctx.R1 = ctx.R7 << 6;
                                                ctx.R0 = ctx.R0 + ctx.R1;
                                                ctx.R7 = 0x202D2A0u;
                                                ctx.R1 = Word(ctx.R7, 0x18401840u);
                                                ctx.R1 <<= 11;
                                                ctx.R0 = ctx.R0 + ctx.R1;
                                                ctx.R0 += ctx.R10;
                                                Memory.Write16(ctx.R0, (ushort)ctx.R4);
                                            }
                                        }
                                    }
                                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    // R2 counts the width down, and the row ends when it reaches
                                    // zero.
                                    ctx.R2 -= 1u;
                                    ctx.R3 += 1u;
                                    ctx.Z = ctx.R2 == 0u;
                                    if (ctx.Z) {
                                        break;
                                    }
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }

                            Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                            ctx.R0 = ctx.R12;
                            ctx.R1 = ctx.R8;
                            Memory.Write32(ctx.R13 + 20u, ctx.R1);
                            ctx.R2 = Word(ctx.R13 + 12u, 0xDA01DA01u);
                            // Drawing stops after height rows or once the next row exceeds 19.
                            // Rows below 0 are still stepped through, so their data is consumed.
                            diff = ctx.R0 - ctx.R2;
                            ctx.N = (int)diff < 0;
                            ctx.Z = diff == 0u;
                            ctx.C = ctx.R0 >= ctx.R2;
                            ctx.V = ((ctx.R0 ^ ctx.R2) & (ctx.R0 ^ diff)) >> 31 != 0;
                            if (ctx.N == ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            diff = ctx.R1 - 19u;
                            ctx.N = (int)diff < 0;
                            ctx.Z = diff == 0u;
                            ctx.C = ctx.R1 >= 19u;
                            ctx.V = ((ctx.R1 ^ 19u) & (ctx.R1 ^ diff)) >> 31 != 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                break;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }

                Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R4 = 0x202D2A0u;
                // The layer number goes to ScheduleBgTilemapCopy in R0. R14 is set to the address
                // after the call with bit 0 set.
                ctx.R0 = Word(ctx.R4, 0xFE96FE96u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8009BCDu;
                ScheduleBgTilemapCopy(ctx);
                // If the call left the scheduler unwinding and execution cannot resume just after
                // the call, the routine exits at once without restoring registers or the stack.
                if (IsUnwinding && !TryResumeAt(0x8009BCCu)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // The result is 1, with N and Z set as a flag-setting move would leave them.
                ctx.R0 = 1u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            } else {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // When the index fails the table check, the result is 0 and nothing outside the
                // stack frame is written.
                ctx.R0 = 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // The frame is undone in reverse order: the 24 bytes of locals are dropped, R8-R10 are
            // restored through R3-R5, then R4-R7, and the saved return address is loaded into R1.
            ctx.R13 += 24u;
            ctx.R3 = Memory.Read32(ctx.R13, 0x46A146A1u);
            ctx.R4 = Memory.Read32(ctx.R13 + 4u, 0x46A146A1u);
            ctx.R5 = Memory.Read32(ctx.R13 + 8u, 0x46A146A1u);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 += 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            ctx.R4 = Memory.Read32(ctx.R13, 0x47084708u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4u, 0x47084708u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8u, 0x47084708u);
            ctx.R7 = Memory.Read32(ctx.R13 + 12u, 0x47084708u);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 += 16u;
            ctx.R1 = Memory.Read32(ctx.R13, 0x0u);
            ctx.R13 += 4u;
            Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
            // If the popped address differs from R14 at entry, control goes elsewhere. A target
            // inside 0x8009A7E..0x8009BE3 throws JumpError, and the unsigned subtraction makes
            // lower addresses wrap to large values so one comparison checks both ends. Any other
            // target goes to IndirectJump.
            if ((ctx.R1 & ~1u) != referenceAddress) {
                if ((ctx.R1 & ~1u) - 0x8009A7Eu < 0x166u) {
                    throw Recomp.JumpError("sub_8009A7C", 0x8009BDCu, ctx.R1);
                }
                IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
