/*
 * Two routines share one record table. The first one's base is the pointer stored at 0x0203B270,
 * and each entry is 8 bytes long. sub_801F280 first prepares and fills a primary window. It copies
 * a short name into the buffer at 0x0202DF98 and prints a header. It then walks the entries,
 * building a 12-byte stack record for each one whose first byte has bit 0 set, and printing it at
 * a row position. Last, it may fill a second window when both a stored string pointer and its byte
 * argument are nonzero. sub_801F3F8 counts the same kind of flagged entries among the first eight.
 * Both methods emulate Thumb register and stack use on a shared RecompContext, charging every step
 * to the scheduler's Cycles counter.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes a byte argument in R0, draws the window at pointer field 0x50 and optionally the
        /// one at 0x54, and returns to the address saved from R14. It restores R4 to R10 and SP on
        /// exit.
        /// </summary>
        public static void sub_801F280(RecompContext ctx) {
            // The return target as it arrived, with the Thumb bit cleared, so the final pop can
            // tell a plain return from a jump elsewhere.
            uint __uncondret = ctx.R14 & ~1u;
            // Charges entry cycles before anything else runs, and lets pending scheduler events
            // run once the budget reaches NextEvent.
            Cycles += 3 + CPUTiming.ROMFetch(6, 3, 4, 2, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Stores the five registers below the current SP in ascending order, so R4 ends up
                // at the lowest address. The popped order in the epilogue depends on this layout.
                uint addr = ctx.R13;
                // Push R4, R5, R6, R7, R14
                Write32(addr - 20, ctx.R4);
                Write32(addr - 16, ctx.R5);
                Write32(addr - 12, ctx.R6);
                Write32(addr - 8, ctx.R7);
                Write32(addr - 4, ctx.R14);
                // Subtracts the saving for a sequential burst of five word writes, after the
                // per-instruction fetch costs were already added.
                Cycles -= CPUTiming.SequentialSaving(addr - 20, 5);
                ctx.R13 = ctx.R13 - 20;
            }
            // R8 to R10 cannot be pushed directly, so they are copied into R5 to R7 and pushed as
            // a second group. The epilogue reverses this through R3 to R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                uint addr = ctx.R13;
                // Push R5, R6, R7
                Write32(addr - 12, ctx.R5);
                Write32(addr - 8, ctx.R6);
                Write32(addr - 4, ctx.R7);
                Cycles -= CPUTiming.SequentialSaving(addr - 12, 3);
                ctx.R13 = ctx.R13 - 12;
            }
            // Reserves a 40-byte frame. SP+0 holds the stacked fifth argument for the print and
            // underline calls, SP+4 holds the 10-byte name buffer, SP+24 holds the per-entry
            // record, and SP+36 holds a spilled pointer.
            ctx.R13 = ctx.R13 - 40;
            // Keeps only the low byte of the argument. For example, 0x1234 shifted left 24 gives
            // 0x34000000, and shifting right 24 gives 0x34. C takes bit 23 of the shifted value,
            // which is the last bit shifted out.
            ctx.R0 = ctx.R0 << 24;
            {
                uint temp = ctx.R0 >> 24;
                ctx.N = (int)temp < 0;
                ctx.Z = temp == 0;
                ctx.C = (ctx.R0 & 0x00800000) != 0;
                ctx.R0 = temp;
            }
            // R10 holds the byte argument through every call below until the test near the end.
            // The epilogue restores the caller's R10.
            ctx.R10 = ctx.R0;
            // R4 holds the address 0x0203B270 itself. Each Word(R4, …) re-reads the pointer stored
            // there, so a pointer changed by a called routine is picked up on the next read.
            ctx.R4 = 0x0203B270;
            ctx.R0 = Word(ctx.R4, 0xF7E9F7E9);
            ctx.R0 = Word(ctx.R0 + 0x50, 0xFCDCFCDC);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Every outgoing call loads R14 with the address after the call with bit 0 set. That
            // marks a Thumb return, as the ARM convention requires.
            ctx.R14 = 0x0801F29D;
            Funcs.CallPrepareTextbox_8008C54(ctx);
            // After each call, if the scheduler is unwinding and TryResumeAt does not accept this
            // return point, the method returns at once and the rest of the body does not run.
            if (IsUnwinding && !TryResumeAt(0x0801F29Cu)) {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            ctx.R0 = Word(ctx.R4, 0xF7E8F7E8);
            ctx.R0 = Word(ctx.R0 + 0x50, 0xF88AF88A);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801F2A5;
            // Receives the same window field (+0x50) as the preceding CallPrepareTextbox_8008C54
            // call. The two calls run in that order before any text is printed.
            Funcs.sub_80073B8(ctx);
            if (IsUnwinding && !TryResumeAt(0x0801F2A4)) {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
            ctx.R0 = Word(ctx.R4, 0x314C314C);
            // The copy source is the word at base+8 plus 0x4C. The add uses the sign-extended
            // immediate, so 0x4C stays positive 76.
            ctx.R1 = Word(ctx.R0 + 0x8, 0xA801A801);
            {
                uint reg = ctx.R1;
                uint val = (uint)(sbyte)0x4C;
                uint res = reg + val;
                ctx.C = res < reg;
                ctx.V = (int)((reg ^ res) & (val ^ res)) < 0;
                ctx.R1 = res;
            }
            // StrncpyCustom gets destination SP+4, the source from R1, and a count of 10 in R2.
            // The buffer at SP+4 is 20 bytes long, which fits that count.
            ctx.R0 = ctx.R13 + 4;
            ctx.R2 = 0x0000000A;
            {
                uint reg = ctx.R2;
                ctx.N = (int)reg < 0;
                ctx.Z = reg == 0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801F2B3;
            Funcs.StrncpyCustom(ctx);
            if (IsUnwinding && !TryResumeAt(0x0801F2B2)) {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // strcpy then copies the stack buffer into 0x0202DF98, so it must run after
            // StrncpyCustom has filled SP+4.
            ctx.R0 = 0x0202DF98;
            ctx.R1 = ctx.R13 + 4;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801F2BB;
            Funcs.strcpy(ctx);
            if (IsUnwinding && !TryResumeAt(0x0801F2BA)) {
                return;
            }
            Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
            // Header print: R0=12 and R1=0 go in the first two argument slots, R2 points to the
            // data at 0x080DC28C, R3 is the window field at +0x50, and the zero stored at [SP] is
            // the fifth argument.
            ctx.R2 = 0x080DC28C;
            ctx.R0 = Word(ctx.R4, 0x20002000);
            ctx.R3 = Word(ctx.R0 + 0x50, 0x90009000);
            ctx.R0 = 0x00000000;
            Write32(ctx.R13, ctx.R0);
            ctx.R0 = 0x0000000C;
            ctx.R1 = 0x00000000;
            {
                uint reg = ctx.R1;
                ctx.N = (int)reg < 0;
                ctx.Z = reg == 0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801F2CD;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (IsUnwinding && !TryResumeAt(0x0801F2CC)) {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            // R7 is the entry index, starting at 0. The limit is the signed halfword at base+0x36,
            // so a negative limit behaves like zero.
            ctx.R7 = 0x00000000;
            ctx.R0 = Word(ctx.R4, 0x5E405E40);
            ctx.R1 = 0x00000036;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xDA5DDA5D);
            {
                uint reg = ctx.R7;
                uint val = ctx.R0;
                uint res = reg - val;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = reg >= val;
                ctx.V = (int)((reg ^ val) & (reg ^ res)) < 0;
            }
            // N equal to V after 0 minus limit means signed "index >= limit". For example, a limit
            // of 0 skips the loop, while a limit of 3 gives N=1 and V=0 and enters it.
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R5 points at the 12-byte record at SP+24, R8 keeps the base address, and R9
                // holds the constant 1. These registers survive the calls inside the loop.
                ctx.R5 = ctx.R13 + 24;
                ctx.R8 = ctx.R4;
                ctx.R0 = 0x00000001;
                ctx.R9 = ctx.R0;
                do {
                    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Pending events are serviced once per iteration, so a long entry list still
                    // yields to the scheduler.
                    if (Cycles >= NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    {
                        // Adding zero moves R5 into R0 as memset's destination. Only C and V are
                        // updated here.
                        uint reg = ctx.R5;
                        uint val = 0x00000000;
                        uint res = reg + val;
                        ctx.C = res < reg;
                        ctx.V = (int)((reg ^ res) & (val ^ res)) < 0;
                        ctx.R0 = res;
                    }
                    ctx.R1 = 0x00000000;
                    ctx.R2 = 0x0000000C;
                    {
                        uint reg = ctx.R2;
                        ctx.N = (int)reg < 0;
                        ctx.Z = reg == 0;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801F2EB;
                    // Clears all 12 record bytes on each pass, so flags written for an earlier
                    // entry never carry into the next one.
                    Funcs.memset(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0801F2EA)) {
                        return;
                    }
                    Cycles += 3 + CPUTiming.ROMFetch(4, 1, 4, 0, 3);
                    // The word at record+4 is set to 0x6A on every pass, whether or not the entry
                    // is flagged.
                    ctx.R0 = 0x0000006A;
                    Write32(ctx.R5 + 4, ctx.R0);
                    ctx.R1 = ctx.R8;
                    // Entry address = word at (base pointer + 0x10) + index×8. For example, index
                    // 2 lands 16 bytes past the table start. R2 keeps the base pointer for the
                    // +0xC read.
                    ctx.R2 = Word(ctx.R1, 0x69106910);
                    ctx.R1 = ctx.R7 << 3;
                    ctx.R0 = Word(ctx.R2 + 0x10, 0x78217821);
                    ctx.R4 = ctx.R0 + ctx.R1;
                    // Only entries whose first byte has bit 0 set are built and printed. Otherwise
                    // control drops straight to the index increment.
                    ctx.R1 = Memory.Read8(ctx.R4, 0x40084008);
                    ctx.R0 = ctx.R9;
                    {
                        uint reg = ctx.R0;
                        uint reg2 = ctx.R1;
                        uint res = reg & reg2;
                        ctx.R0 = res;
                        ctx.Z = res == 0;
                    }
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // The first record word is 4 when the byte at base+0xC is zero and 2
                        // otherwise.
                        ctx.R0 = Memory.Read8(ctx.R2 + 0xC, 0xD007D007);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = 0x00000004;
                        } else {
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R0 = 0x00000002;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                        Write32(ctx.R13 + 24, ctx.R0);
                        ctx.R1 = ctx.R8;
                        ctx.R0 = Word(ctx.R1, 0x28002800);
                        // When the byte at base+6 is zero, R0 already holds 0, so record+9 gets 0.
                        // Any nonzero byte stores R9, which is 1.
                        ctx.R0 = Memory.Read8(ctx.R0 + 0x6, 0xD000D000);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = ctx.R9;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        Memory.Write8(ctx.R5 + 9, (byte)ctx.R0);
                        {
                            // R7 - 3 with the Z or N≠V test means signed "index <= 3". So record+8
                            // becomes 1 only from index 4 on; for example, index 4 sets it and
                            // index 3 leaves the zero from memset.
                            uint reg = ctx.R7;
                            uint val = 0x00000003;
                            uint res = reg - val;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.V = (int)((reg ^ val) & (reg ^ res)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R1 = ctx.R9;
                            Write8(ctx.R5 + 8, (byte)ctx.R1);
                        }
                        Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        // BufferDefaultMoveName receives the buffer 0x0202DE58 in R0, the entry
                        // address in R1, and the filled record at SP+24 in R2.
                        ctx.R0 = 0x0202DE58;
                        ctx.R1 = ctx.R4;
                        {
                            uint reg = ctx.R5;
                            uint val = 0x00000000;
                            uint res = reg + val;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = res < reg;
                            ctx.V = (int)((reg ^ res) & (val ^ res)) < 0;
                            ctx.R2 = res;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0801F33D;
                        Funcs.BufferDefaultMoveName(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0801F33C)) {
                            return;
                        }
                        Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 1, 1);
                        // The base address is spilled to SP+36 because R2 is an argument register
                        // and is not kept across GetMenuEntryYCoord. It is reloaded after the
                        // call.
                        ctx.R2 = 0x0203B270;
                        ctx.R0 = Word(ctx.R2, 0x1C391C39);
                        // GetMenuEntryYCoord gets base pointer + 28 in R0 and the index in R1. Its
                        // result in R0 is kept in R6 as the row value for this entry.
                        ctx.R0 = ctx.R0 + 28;
                        {
                            uint reg = ctx.R7;
                            uint val = 0x00000000;
                            uint res = reg + val;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = res < reg;
                            ctx.V = (int)((reg ^ res) & (val ^ res)) < 0;
                            ctx.R1 = res;
                        }
                        Write32(ctx.R13 + 36, ctx.R2);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0801F34B;
                        Funcs.GetMenuEntryYCoord(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0801F34A)) {
                            return;
                        }
                        Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                        ctx.R6 = ctx.R0;
                        // R4 still points at the entry, so its first byte is read again for bit 1.
                        // When bit 1 is set, the print's first argument is 13; when it is clear,
                        // it is 8.
                        ctx.R1 = Memory.Read8(ctx.R4, 0x40084008);
                        ctx.R0 = 0x00000002;
                        {
                            uint reg = ctx.R0;
                            uint reg2 = ctx.R1;
                            uint res = reg & reg2;
                            ctx.R0 = res;
                        }
                        ctx.R4 = 0x0000000D;
                        ctx.R2 = Word(ctx.R13 + 36, 0xD10BD10B);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R4 = 0x00000008;
                            // With bit 1 clear, every entry except index 0 gets
                            // AddUnderScoreHighlight before the print.
                            ctx.Z = ctx.R7 == 0;
                            if (ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
                                ctx.R0 = Word(ctx.R2, 0x1EB21EB2);
                                ctx.R0 = Word(ctx.R0 + 0x50, 0x21072107);
                                {
                                    // Underline arguments: the window field at +0x50, R1=12,
                                    // R2=row-2, R3=120, and 7 as the stacked fifth argument. For
                                    // example, row 40 gives R2=38.
                                    uint reg = ctx.R6;
                                    uint val = 0x00000002;
                                    uint res = reg - val;
                                    ctx.C = reg >= val;
                                    ctx.V = (int)((reg ^ val) & (reg ^ res)) < 0;
                                    ctx.R2 = res;
                                }
                                ctx.R1 = 0x00000007;
                                Write32(ctx.R13, ctx.R1);
                                ctx.R1 = 0x0000000C;
                                {
                                    uint reg = 120;
                                    ctx.N = (int)reg < 0;
                                    ctx.Z = reg == 0;
                                    ctx.R3 = reg;
                                }
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0801F373;
                                Funcs.AddUnderScoreHighlight(ctx);
                                if (IsUnwinding && !TryResumeAt(0x0801F372)) {
                                    return;
                                }
                            }
                        }
                        // Prints the entry with R0 set to 13 or 8, R1 set to the row, R2 set to
                        // 0x080DC2A0, R3 set to the window field at +0x50, and 0 on the stack. The
                        // same format serves every entry.
                        Cycles += 3 + CPUTiming.ROMFetch(3, 2, 4, 1, 2);
                        ctx.R1 = ctx.R8;
                        ctx.R0 = Word(ctx.R1, 0x20002000);
                        ctx.R3 = Word(ctx.R0 + 0x50, 0x90009000);
                        ctx.R0 = 0x00000000;
                        Write32(ctx.R13, ctx.R0);
                        ctx.R0 = ctx.R4;
                        {
                            uint reg = ctx.R6;
                            uint val = 0x00000000;
                            uint res = reg + val;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = res < reg;
                            ctx.V = (int)((reg ^ res) & (val ^ res)) < 0;
                            ctx.R1 = res;
                        }
                        ctx.R2 = 0x080DC2A0;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0801F387;
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0801F386)) {
                            return;
                        }
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    // The limit at base+0x36 is re-read on every pass, so a count changed by a
                    // called routine affects when the loop stops.
                    ctx.R7 = ctx.R7 + 1;
                    ctx.R1 = ctx.R8;
                    ctx.R0 = Word(ctx.R1, 0x5E405E40);
                    ctx.R1 = 0x00000036;
                    ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xDBA5DBA5);
                    {
                        uint reg = ctx.R7;
                        uint val = ctx.R0;
                        uint res = reg - val;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = reg >= val;
                        ctx.V = (int)((reg ^ val) & (reg ^ res)) < 0;
                    }
                    // Leaves once index >= limit (signed). Otherwise the fetch cost of the
                    // backward branch is charged and the loop repeats.
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
            }
            Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            // R4 is reset to the base address because the loop reused R4 for entry pointers.
            // sub_80073E0 then finishes the primary window at +0x50.
            ctx.R4 = 0x0203B270;
            ctx.R0 = Word(ctx.R4, 0xF7E8F7E8);
            ctx.R0 = Word(ctx.R0 + 0x50, 0xF821F821);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801F39F;
            Funcs.sub_80073E0(ctx);
            if (IsUnwinding && !TryResumeAt(0x0801F39E)) {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            // The word at base pointer + 0xB8 gates the second window. A zero word skips that
            // whole block.
            ctx.R1 = Word(ctx.R4, 0x30B830B8);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 184;
            ctx.R0 = Word(ctx.R0, 0xD018D018);
            {
                uint reg = ctx.R0;
                uint val = 0x00000000;
                uint res = reg - val;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = reg >= val;
                ctx.V = (int)((reg ^ val) & (reg ^ res)) < 0;
            }
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The byte argument saved in R10 must also be nonzero for the second window to be
                // drawn.
                ctx.R0 = ctx.R10;
                {
                    uint reg = ctx.R0;
                    uint val = 0x00000000;
                    uint res = reg - val;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = reg >= val;
                    ctx.V = (int)((reg ^ val) & (reg ^ res)) < 0;
                }
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // The second window, field +0x54, goes through the same prepare, sub_80073B8,
                    // print and sub_80073E0 order as the primary one.
                    ctx.R0 = Word(ctx.R1 + 0x54, 0xFC4FFC4F);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801F3B7;
                    Funcs.CallPrepareTextbox_8008C54(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0801F3B6)) {
                        return;
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                    ctx.R0 = Word(ctx.R4, 0xF7E7F7E7);
                    ctx.R0 = Word(ctx.R0 + 0x54, 0xFFFDFFFD);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801F3BF;
                    Funcs.sub_80073B8(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0801F3BE)) {
                        return;
                    }
                    Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 1, 2);
                    // Here the print's R2 is the word at base pointer + 0xB8 itself, R3 is the
                    // +0x54 window field, and the arguments are R0=8, R1=0 and a stacked 0.
                    ctx.R1 = Word(ctx.R4, 0x30B830B8);
                    ctx.R0 = ctx.R1;
                    {
                        uint reg = ctx.R0;
                        uint val = 0x000000B8;
                        uint res = reg + val;
                        ctx.C = res < reg;
                        ctx.V = (int)((reg ^ res) & (val ^ res)) < 0;
                        ctx.R0 = res;
                    }
                    ctx.R2 = Word(ctx.R0, 0x20002000);
                    ctx.R3 = Word(ctx.R1 + 0x54, 0x90009000);
                    ctx.R0 = 0x00000000;
                    Write32(ctx.R13, ctx.R0);
                    ctx.R0 = 0x00000008;
                    ctx.R1 = 0x00000000;
                    {
                        uint reg = ctx.R1;
                        ctx.N = (int)reg < 0;
                        ctx.Z = reg == 0;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801F3D5;
                    Funcs.PrintFormattedStringOnWindow(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0801F3D4)) {
                        return;
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                    ctx.R0 = Word(ctx.R4, 0xF7E8F7E8);
                    ctx.R0 = Word(ctx.R0 + 0x54, 0xF802F802);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801F3DD;
                    Funcs.sub_80073E0(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0801F3DC)) {
                        return;
                    }
                }
            }
            Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the 40-byte frame so SP again points at the saved R8 to R10 copies.
            ctx.R13 = ctx.R13 + 40;
            {
                uint addr = ctx.R13;
                // Pop R3, R4, R5
                ctx.R3 = Read32(addr, 0x46A146A1);
                ctx.R4 = Read32(addr + 4, 0x46A146A1);
                ctx.R5 = Read32(addr + 8, 0x46A146A1);
                Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 = ctx.R13 + 12;
            }
            // Moves the popped copies back into R8, R9 and R10, giving the caller its high
            // registers unchanged.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint addr = ctx.R13;
                // Pop R4, R5, R6, R7
                ctx.R4 = Read32(addr, 0x47004700);
                ctx.R5 = Read32(addr + 4, 0x47004700);
                ctx.R6 = Read32(addr + 8, 0x47004700);
                ctx.R7 = Read32(addr + 12, 0x47004700);
                Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = ctx.R13 + 16;
            }
            {
                uint addr = ctx.R13;
                // Pop R0
                ctx.R0 = Read32(addr, 0xDE58DE58);
                ctx.R13 = addr + 4;
                uint target = ctx.R0;
                Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A matching target is a normal return. A target inside this method's own address
                // span raises JumpError, and any other target goes through IndirectJump.
                if ((target & ~1u) != __uncondret) {
                    if ((target & ~1u) - 0x0801F282 < 0x176) {
                        throw JumpError(nameof(sub_801F280), 0x0801F3EA, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Counts, among eight table entries, those whose first byte has bit 0 set, and returns the
        /// count in R0. The table is the one at base pointer + 16. R4 and R5 are restored.
        /// </summary>
        public static void sub_801F3F8(RecompContext ctx) {
            // Saved so the final pop can compare against the incoming return address.
            uint __uncondret = ctx.R14 & ~1u;
            Cycles += 3 + CPUTiming.ROMFetch(1, 2, 3, 1, 2);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint addr = ctx.R13;
                // Push R4, R5, R14
                Write32(addr - 12, ctx.R4);
                Write32(addr - 8, ctx.R5);
                Write32(addr - 4, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(addr - 12, 3);
                ctx.R13 = ctx.R13 - 12;
            }
            // R4 is the count, R5 is the bit mask 1, R2 walks the table and R3 counts down from 7.
            ctx.R4 = 0x00000000;
            ctx.R0 = 0x0203B270;
            ctx.R0 = Word(ctx.R0, 0x69026902);
            ctx.R5 = 0x00000001;
            ctx.R2 = Word(ctx.R0 + 16, 0x78117811);
            ctx.R3 = 0x00000007;
            while (true) {
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Each entry's first byte is tested against mask 1. A set bit increments the
                // count.
                ctx.R1 = Memory.Read8(ctx.R2, 0x40084008);
                ctx.R0 = ctx.R5;
                {
                    uint reg = ctx.R0;
                    uint reg2 = ctx.R1;
                    uint res = reg & reg2;
                    ctx.R0 = res;
                    ctx.Z = res == 0;
                }
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1;
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Steps to the next 8-byte entry and decrements the remaining counter.
                ctx.R2 = ctx.R2 + 8;
                ctx.R3 = ctx.R3 - 1;
                {
                    // With a zero subtrahend V is always false, so the loop stops when R3 goes
                    // negative. Starting from 7, that makes exactly eight passes, for R3 from 7
                    // down to 0.
                    uint reg = ctx.R3;
                    uint val = 0x00000000;
                    uint res = reg - val;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((reg ^ val) & (reg ^ res)) < 0;
                }
                if (ctx.N != ctx.V) {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            {
                // Copies the count into R0 and sets flags from it. A count of 0 sets Z.
                uint reg = ctx.R4;
                uint val = 0x00000000;
                uint res = reg + val;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < reg;
                ctx.V = (int)((reg ^ res) & (val ^ res)) < 0;
                ctx.R0 = res;
            }
            {
                uint addr = ctx.R13;
                // Pop R4, R5
                ctx.R4 = Read32(addr, 0x47084708);
                ctx.R5 = Read32(addr + 4, 0x47084708);
                Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = ctx.R13 + 8;
            }
            {
                uint addr = ctx.R13;
                // Pop R1
                ctx.R1 = Read32(addr, 0u);
                ctx.R13 = addr + 4;
                uint target = ctx.R1;
                Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A matching target returns normally. A target inside this routine's span raises
                // JumpError, and any other target is followed through IndirectJump.
                if ((target & ~1u) != __uncondret) {
                    if ((target & ~1u) - 0x0801F3FA < 0x2E) {
                        throw JumpError(nameof(sub_801F3F8), 0x0801F420, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
