/*
 * Fills a caller's destination buffer in one of two ways. It either copies a string of up to 80
 * bytes, or formats a number into the buffer with sprintfStatic after WriteHighDecimal has turned
 * that number into digit glyphs in a stack buffer. sub_8090F58 gets the number from
 * GetStackBuyValue or GetStackSellValue, chosen by the word at the start of a record passed in R3.
 * WriteHighDecimal builds each digit by repeated subtraction against a word table and writes two
 * glyph bytes per digit. Both functions share the RecompContext registers, the emulated memory
 * stack and Scheduler.Cycles. Each saves the registers from R4 up that it overwrites, restores
 * them before returning, and checks the popped return address against the caller's.
 */
using AGBModern;
using LibRecomp;
using System;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Inputs: R0 is the destination, R1 is the copy source and later a sprintfStatic
            /// argument, R2 is passed on to the value lookup, and R3 points to a record. A null
            /// record or a value of zero leads to a strncpy of R1. Otherwise the value is
            /// formatted.
            /// </summary>
            public static void sub_8090F58(RecompContext ctx) {
                // The caller's return address with the Thumb bit cleared. The epilogue compares
                // the popped LR against it to choose between a plain return and an indirect jump.
                uint ra = ctx.R14 & ~1u;
                // Charges the entry fetch cycles and services scheduler events once the count
                // reaches NextEvent, before any register or memory is changed.
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5, R6 and LR as one 16-byte block at ascending addresses from the
                // new SP. SequentialSaving then refunds the cost of the sequential accesses.
                uint temp_r13 = ctx.R13;
                uint temp_r13_2 = temp_r13 - 0x10;
                Memory.Write32(temp_r13_2, ctx.R4);
                Memory.Write32(temp_r13_2 + 4, ctx.R5);
                Memory.Write32(temp_r13_2 + 8, ctx.R6);
                Memory.Write32(temp_r13_2 + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2, 4);
                ctx.R13 = temp_r13 - 0x10;
                // Reserves 0x2C bytes of locals. The word at SP holds the stacked fifth argument
                // for sprintfStatic, and the 40 bytes from SP+4 receive WriteHighDecimal's output.
                ctx.R13 = ctx.R13 - 0x2C;
                // The arguments move into callee-saved registers because every call clobbers
                // R0-R3. R5 holds the destination, R6 the second argument and R4 the record. The
                // third argument sits in R0 so that it becomes the first argument of the value
                // lookup.
                ctx.R5 = ctx.R0;
                ctx.R6 = ctx.R1;
                ctx.R0 = ctx.R2;
                ctx.R4 = ctx.R3;
                // With a null record the lookup is skipped. R1 still holds the original second
                // argument, which then serves as the strncpy source.
                var var_r4 = ctx.R4; ctx.Z = var_r4 == 0;
                bool copyName;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The record's first word selects the value, compared unsigned: 0 gives no
                    // value, 1 or 2 calls GetStackBuyValue, 3 or 4 calls GetStackSellValue, and
                    // anything above 4 gives no value. The word stays in R1 during the call.
                    ctx.R1 = Loads.Word(ctx.R4, 0xD30BD30B);
                    var var_r1 = ctx.R1;
                    ctx.C = var_r1 >= 1u;
                    bool found = false;
                    if (!ctx.C) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        var var_r1_2 = ctx.R1;
                        uint diff_2 = var_r1_2 - 2u;
                        ctx.N = ((int)diff_2) < 0; ctx.Z = diff_2 == 0; ctx.C = var_r1_2 >= 2u; ctx.V = ((int)((var_r1_2 ^ 2u) & (var_r1_2 ^ diff_2))) < 0;
                        // Carry set and not zero means the word is above 2, so it moves on to the
                        // test against 4. Words 1 and 2 take the buy branch.
                        if (ctx.C && !ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            var var_r1_3 = ctx.R1;
                            uint diff_4 = var_r1_3 - 4u;
                            ctx.N = ((int)diff_4) < 0; ctx.Z = diff_4 == 0; ctx.C = var_r1_3 >= 4u; ctx.V = ((int)((var_r1_3 ^ 4u) & (var_r1_3 ^ diff_4))) < 0;
                            if (ctx.C && !ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // R14 carries the return address inside the original code, with
                                // the Thumb bit set. If the callee starts unwinding and execution
                                // cannot resume at this address, this function returns at once and
                                // skips its epilogue.
                                ctx.R14 = 0x8090F87;
                                Funcs.GetStackSellValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8090F86)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // The result moves into R1 so that it shares the zero test with
                                // the no-value path.
                                ctx.R1 = ctx.R0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                found = true;
                            }
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8090F7B;
                            Funcs.GetStackBuyValue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8090F7A)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R1 = ctx.R0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            found = true;
                        }
                    }
                    // Reached for a kind of 0 or above 4. The value is forced to zero so the copy
                    // path is taken.
                    if (!found) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var var_r1_4 = ctx.R1;
                    // A nonzero value goes to formatting. Zero, whether from a lookup or an
                    // unknown kind, falls back to copying the second argument.
                    ctx.Z = var_r1_4 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        copyName = false;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // R1 = R6 + 0 is a register move done as an add that also sets C and V.
                        // Only the R1 result is used afterwards.
                        ctx.R0 = ctx.R5;
                        uint var_r6 = ctx.R6;
                        uint var_imm = 0u;
                        uint var_sum = var_r6 + var_imm;
                        ctx.C = var_sum < var_r6;
                        ctx.V = ((int)((var_r6 ^ var_sum) & (var_imm ^ var_sum))) < 0;
                        ctx.R1 = var_sum;
                        copyName = true;
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Null-record path: the destination goes into R0 and R1 keeps the untouched
                    // second argument.
                    uint var_r5 = ctx.R5;
                    uint var_imm = 0u;
                    uint var_sum = var_r5 + var_imm;
                    ctx.C = var_sum < var_r5;
                    ctx.V = ((int)((var_r5 ^ var_sum) & (var_imm ^ var_sum))) < 0;
                    ctx.R0 = var_sum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    copyName = true;
                }
                if (copyName) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // strncpy(R0 destination, R1 source, 80).
                    ctx.R2 = 0x00000050;
                    ctx.N = ((int)ctx.R2) < 0; ctx.Z = ctx.R2 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8090F9B;
                    Funcs.strncpy(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8090F9A)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R2 = 6;
                    // R2 = 6 is the offset of a signed halfword in the record. Zero selects the
                    // short format with no padding. Nonzero selects padding and passes the
                    // halfword itself to sprintfStatic.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xD011D011);
                    var var_r0 = ctx.R0;
                    ctx.Z = var_r0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        uint var_r1_5 = ctx.R1;
                        uint var_imm = 0u;
                        uint var_sum = var_r1_5 + var_imm;
                        ctx.C = var_sum < var_r1_5;
                        ctx.V = ((int)((var_r1_5 ^ var_sum) & (var_imm ^ var_sum))) < 0;
                        ctx.R0 = var_sum;
                        // WriteHighDecimal(R0 value, R1 = SP+4 buffer, R2 = 0), so leading zeros
                        // are dropped rather than padded.
                        ctx.R1 = ctx.R13 + 4;
                        ctx.R2 = 0x00000000;
                        ctx.N = ((int)ctx.R2) < 0; ctx.Z = ctx.R2 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8090FD3;
                        Funcs.WriteHighDecimal(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8090FD2)) { return; }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                        // sprintfStatic(R0 destination, R1 format at 0x81097A4, R2 second
                        // argument, R3 pointer to the digit buffer at SP+4).
                        ctx.R1 = 0x81097A4;
                        ctx.R0 = ctx.R5;
                        uint var_r6 = ctx.R6;
                        uint var_sum_2 = var_r6 + var_imm;
                        ctx.N = ((int)var_sum_2) < 0; ctx.Z = var_sum_2 == 0; ctx.C = var_sum_2 < var_r6; ctx.V = ((int)((var_r6 ^ var_sum_2) & (var_imm ^ var_sum_2))) < 0;
                        ctx.R2 = var_sum_2;
                        ctx.R3 = ctx.R13 + 4;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8090FDF;
                        Funcs.sprintfStatic(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8090FDE)) { return; }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        uint var_r1_5 = ctx.R1;
                        uint var_imm = 0u;
                        uint var_sum = var_r1_5 + var_imm;
                        ctx.C = var_sum < var_r1_5;
                        ctx.V = ((int)((var_r1_5 ^ var_sum) & (var_imm ^ var_sum))) < 0;
                        ctx.R0 = var_sum;
                        ctx.R1 = ctx.R13 + 4;
                        // A flag of 1 makes WriteHighDecimal write one 0x60 byte for each leading
                        // zero.
                        ctx.R2 = 0x00000001;
                        ctx.N = ((int)ctx.R2) < 0; ctx.Z = ctx.R2 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8090FAF;
                        Funcs.WriteHighDecimal(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8090FAE)) { return; }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 0, 2);
                        ctx.R1 = 0x8109794;
                        ctx.R0 = 6;
                        // The halfword is reloaded because WriteHighDecimal clobbered R0-R3. R4
                        // survives the call because the callee saves it.
                        ctx.R3 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x92009200);
                        ctx.R2 = ctx.R13 + 4;
                        // The fifth argument is stacked at SP: a pointer to the digit buffer. R1
                        // holds the format at 0x8109794, R2 the second argument and R3 the
                        // halfword.
                        Memory.Write32(ctx.R13, ctx.R2);
                        ctx.R0 = ctx.R5;
                        uint var_r6 = ctx.R6;
                        uint var_sum_2 = var_r6 + var_imm;
                        ctx.N = ((int)var_sum_2) < 0; ctx.Z = var_sum_2 == 0; ctx.C = var_sum_2 < var_r6; ctx.V = ((int)((var_r6 ^ var_sum_2) & (var_imm ^ var_sum_2))) < 0;
                        ctx.R2 = var_sum_2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8090FC1;
                        Funcs.sprintfStatic(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8090FC0)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Frees the locals, then pops R4-R6 in the order the prologue stored them.
                ctx.R13 = ctx.R13 + 0x2C;
                uint temp_r13_3 = ctx.R13;
                uint temp_r13_4 = temp_r13_3;
                ctx.R4 = Memory.Read32(temp_r13_4, 0x47004700);
                ctx.R5 = Memory.Read32(temp_r13_4 + 4, 0x47004700);
                ctx.R6 = Memory.Read32(temp_r13_4 + 8, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_4, 3);
                ctx.R13 = temp_r13_3 + 12;
                uint temp_r13_5 = ctx.R13;
                uint temp_r13_6 = temp_r13_5;
                // The saved LR is popped into R0, so R0 does not carry a result from strncpy or
                // sprintfStatic back to the caller.
                ctx.R0 = Memory.Read32(temp_r13_6, 0x0);
                ctx.R13 = temp_r13_5 + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0);
                // A target equal to ra is an ordinary return. A target within 0x92 bytes above
                // 0x8090F5A raises JumpError, and any other target is dispatched through
                // IndirectJump.
                if ((target & ~1u) != ra) {
                    if ((target & ~1u) - 0x8090F5A < 0x92) {
                        throw Recomp.JumpError("sub_8090F58", 0x8090FE4, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Takes R0 as the value, R1 as the output pointer and the low byte of R2 as the
            /// padding flag. Five words from 0x81097B0 each yield one digit by repeated
            /// subtraction, and the remainder gives a final digit. Each digit d is written as the
            /// two bytes at 0x81097C4+2d, followed by a zero terminator. Returns in R0 the number
            /// of digit entries written.
            /// </summary>
            public static void WriteHighDecimal(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(12, 3, 3, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4-R7 and LR as a 20-byte block.
                uint temp_r13 = ctx.R13;
                uint temp_r13_2 = temp_r13 - 0x14;
                Memory.Write32(temp_r13_2, ctx.R4);
                Memory.Write32(temp_r13_2 + 4, ctx.R5);
                Memory.Write32(temp_r13_2 + 8, ctx.R6);
                Memory.Write32(temp_r13_2 + 12, ctx.R7);
                Memory.Write32(temp_r13_2 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2, 5);
                ctx.R13 = temp_r13 - 0x14;
                // R8-R10 cannot be pushed directly in Thumb code, so they are copied into R5-R7
                // and pushed as a second 12-byte block. The epilogue restores them in the reverse
                // order.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint temp_r13_3 = ctx.R13;
                uint temp_r13_4 = temp_r13_3 - 12;
                Memory.Write32(temp_r13_4, ctx.R5);
                Memory.Write32(temp_r13_4 + 4, ctx.R6);
                Memory.Write32(temp_r13_4 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_4, 3);
                ctx.R13 = temp_r13_3 - 12;
                // R5 becomes the running remainder and R4 the output cursor.
                ctx.R5 = ctx.R0;
                ctx.R4 = ctx.R1;
                // Shifting left and then right by 24 keeps only the low byte. For example, R2 =
                // 0x100 becomes 0 and disables padding.
                ctx.R2 = ctx.R2 << 24;
                ctx.R2 = ctx.R2 >> 24;
                ctx.R10 = ctx.R2;
                // R8 = 0 means no nonzero digit has been written yet. R6 counts digit entries and
                // R2 is the table index. R9 and R12 both hold the glyph table base, and R9 is the
                // one used after the loop.
                ctx.R0 = 0;
                ctx.R8 = ctx.R0;
                ctx.R6 = 0;
                ctx.R2 = 0;
                ctx.R1 = 0x81097C4;
                ctx.R9 = ctx.R1;
                ctx.R12 = ctx.R9;
                // Runs for indices 0 to 4. Each pass writes at most one two-byte digit entry or
                // one pad byte.
                while (true) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = 0;
                    // R3 is the byte offset of the current word, index*4, and is kept for the
                    // inner loop.
                    ctx.R3 = ctx.R2 << 2;
                    ctx.R7 = 0x81097B0;
                    ctx.R0 = ctx.R3 + ctx.R7;
                    ctx.R0 = Loads.Word(ctx.R0, 0x42854285);
                    ctx.R7 = ctx.R2 + 1;
                    uint var_r5 = ctx.R5;
                    uint var_r0 = ctx.R0;
                    uint diff = var_r5 - var_r0;
                    ctx.N = ((int)diff) < 0;
                    ctx.V = ((int)((var_r5 ^ var_r0) & (var_r5 ^ diff))) < 0;
                    // Signed compare. A value below the current word gives digit 0 without
                    // entering the subtraction loop, so a negative R5 gives zero in every pass.
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R2 = 0x81097B0;
                        // Subtracts the word from R5 and increments R1 until R5 falls below it.
                        // For example, R5 = 7 with a word of 3 subtracts twice, leaving R5 = 1 and
                        // R1 = 2.
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = ctx.R3 + ctx.R2;
                            ctx.R0 = Loads.Word(ctx.R0, 0x31013101);
                            ctx.R5 = ctx.R5 - ctx.R0;
                            ctx.R1 = ctx.R1 + 1;
                            uint var_r5_2 = ctx.R5;
                            uint var_r0_2 = ctx.R0;
                            uint diff_2 = var_r5_2 - var_r0_2;
                            ctx.N = ((int)diff_2) < 0;
                            ctx.V = ((int)((var_r5_2 ^ var_r0_2) & (var_r5_2 ^ diff_2))) < 0;
                            if (ctx.N != ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint var_r1 = ctx.R1;
                    uint diff_9 = var_r1 - 9u;
                    ctx.N = ((int)diff_9) < 0; ctx.Z = diff_9 == 0; ctx.V = ((int)((var_r1 ^ 9u) & (var_r1 ^ diff_9))) < 0;
                    // A count above 9 is clamped to 9 for the glyph lookup. R5 keeps whatever
                    // remainder the subtraction left.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 0x00000009;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var var_r1_2 = ctx.R1;
                    ctx.Z = var_r1_2 == 0;
                    bool writeDigit;
                    // A nonzero digit sets R8, so any later zero digit is written instead of being
                    // treated as leading.
                    if (!ctx.Z) {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 1, 3);
                        ctx.R0 = 1;
                        ctx.R8 = ctx.R0;
                        // Glyph entries are two bytes long, so the digit is doubled. The first
                        // byte is written here, and the byte at 0x81097C5+2d is loaded into R0 for
                        // the shared write below.
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R2 = ctx.R12;
                        ctx.R0 = ctx.R1 + ctx.R2;
                        ctx.R0 = Memory.Read8(ctx.R0, 0x34013401);
                        Memory.Write8(ctx.R4, (byte)ctx.R0);
                        ctx.R4 = ctx.R4 + 1;
                        ctx.R0 = 0x81097C5;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = Memory.Read8(ctx.R1, 0x0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        writeDigit = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // A zero after a nonzero digit writes glyph entry 0, the two bytes at the
                        // table base. A leading zero writes either nothing or a pad byte.
                        ctx.R1 = ctx.R8;
                        var var_r1_3 = ctx.R1;
                        ctx.Z = var_r1_3 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            writeDigit = false;
                        } else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 2);
                            ctx.R2 = ctx.R12;
                            ctx.R0 = Memory.Read8(ctx.R2, 0x34013401);
                            Memory.Write8(ctx.R4, (byte)ctx.R0);
                            ctx.R4 = ctx.R4 + 1;
                            ctx.R0 = Memory.Read8(ctx.R2 + 1, 0x34013401);
                            writeDigit = true;
                        }
                    }
                    // Writes the second glyph byte and counts the entry in R6. Pad bytes go
                    // through the other branch and are not counted.
                    if (writeDigit) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        Memory.Write8(ctx.R4, (byte)ctx.R0);
                        ctx.R4 = ctx.R4 + 1;
                        ctx.R6 = ctx.R6 + 1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Leading zero: if the flag is set, one 0x60 byte is written. Otherwise
                        // nothing is written, so the output starts at the first nonzero digit.
                        ctx.R0 = ctx.R10;
                        var var_r0_3 = ctx.R0;
                        ctx.Z = var_r0_3 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                            ctx.R0 = 0x00000060;
                            Memory.Write8(ctx.R4, (byte)ctx.R0);
                            ctx.R4 = ctx.R4 + 1;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R2 = ctx.R7;
                    uint var_r2 = ctx.R2;
                    uint diff_4 = var_r2 - 4u;
                    ctx.N = ((int)diff_4) < 0; ctx.Z = diff_4 == 0; ctx.V = ((int)((var_r2 ^ 4u) & (var_r2 ^ diff_4))) < 0;
                    // Stops once index+1 exceeds 4. Index 4 is still processed, because 4 - 4 sets
                    // Z and the signed greater-than test fails.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 1, 5, 3, 4);
                // The remainder's glyph is always written, even when every loop digit was zero, so
                // an input of 0 still yields one entry.
                ctx.R1 = ctx.R5 << 1;
                ctx.R2 = ctx.R9;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0, 0x34013401);
                Memory.Write8(ctx.R4, (byte)ctx.R0);
                ctx.R4 = ctx.R4 + 1;
                ctx.R0 = ctx.R9;
                ctx.R0 = ctx.R0 + 1;
                // R1 = 2*R5 + base + 1 addresses the second byte of the remainder's entry. R4 is
                // not advanced after this write, so the terminator goes to R4+1.
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R1, 0x36013601);
                Memory.Write8(ctx.R4, (byte)ctx.R0);
                ctx.R6 = ctx.R6 + 1;
                ctx.R0 = 0x00000000;
                Memory.Write8(ctx.R4 + 1, (byte)ctx.R0);
                uint var_r6 = ctx.R6;
                uint var_imm = 0u;
                uint var_sum = var_r6 + var_imm;
                ctx.N = ((int)var_sum) < 0; ctx.Z = var_sum == 0; ctx.C = var_sum < var_r6; ctx.V = ((int)((var_r6 ^ var_sum) & (var_imm ^ var_sum))) < 0;
                // The return value is R6. For example, one written loop digit plus the final digit
                // gives 2. Pad bytes and the terminator are not counted.
                ctx.R0 = var_sum;
                uint temp_r13_7 = ctx.R13;
                uint temp_r13_8 = temp_r13_7;
                // Pops the saved high-register values through R3-R5 and moves them back into
                // R8-R10 before the R4-R7 block is popped, mirroring the prologue.
                ctx.R3 = Memory.Read32(temp_r13_8, 0x46A146A1);
                ctx.R4 = Memory.Read32(temp_r13_8 + 4, 0x46A146A1);
                ctx.R5 = Memory.Read32(temp_r13_8 + 8, 0x46A146A1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_8, 3);
                ctx.R13 = temp_r13_7 + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint temp_r13_9 = ctx.R13;
                uint temp_r13_10 = temp_r13_9;
                ctx.R4 = Memory.Read32(temp_r13_10, 0x47084708);
                ctx.R5 = Memory.Read32(temp_r13_10 + 4, 0x47084708);
                ctx.R6 = Memory.Read32(temp_r13_10 + 8, 0x47084708);
                ctx.R7 = Memory.Read32(temp_r13_10 + 12, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_10, 4);
                ctx.R13 = temp_r13_9 + 16;
                uint temp_r13_11 = ctx.R13;
                uint temp_r13_12 = temp_r13_11;
                // The saved LR is popped into R1 rather than R0, so the count in R0 survives the
                // return.
                ctx.R1 = Memory.Read32(temp_r13_12, 0x0);
                ctx.R13 = temp_r13_11 + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0);
                // The same return check as sub_8090F58, with a JumpError range of 0xC4 bytes above
                // 0x8090FEE.
                if ((target & ~1u) != ra) {
                    if ((target & ~1u) - 0x8090FEE < 0xC4) {
                        throw Recomp.JumpError("WriteHighDecimal", 0x80910B0, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
