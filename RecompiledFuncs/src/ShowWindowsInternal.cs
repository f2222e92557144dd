/*
 * Copies window descriptors between caller memory and a 96-byte save area at 0x202AFC0, and
 * registers and draws each active one, all by driving guest ARM registers and flags held in a
 * RecompContext. ShowWindowsInternal fills the save area with four 24-byte entries, calls
 * AddWindow and DrawWindowBg for every entry whose halfword at offset 12 is nonzero, then stores
 * fixed values at 0x203B078 and 0x20274A5. RestoreSavedWindows copies the same 96 bytes back out
 * to a caller buffer, so it only returns meaningful data after ShowWindowsInternal has run. Every
 * method charges cycles, services due events, and leaves through a checked return jump.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects R0 = pointer to four consecutive 24-byte entries (or 0), R1 and R2 = byte
        /// arguments, R3 = a value passed on to every AddWindow and DrawWindowBg call; R4-R10 are
        /// preserved across the call.
        /// </summary>
        public static void ShowWindowsInternal(RecompContext ctx) {
            // The entry link register without its Thumb bit; the final popped return address is
            // compared against it to decide between a plain return and IndirectJump.
            uint pos = ctx.R14 & ~(uint)(1);// LR
            Cycles += ROMFetch(13, 2, 2, 0, 0);
            // Pending scheduler events are serviced as soon as the cycle counter reaches
            // NextEvent, before any guest state changes.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // push {r4, r5, r6, r7, lr}
            uint temp_13_1 = ctx.R13;
            uint temp_addr_6_1 = temp_13_1 - 0x14;
            Write32(temp_addr_6_1, ctx.R4);
            Write32(temp_addr_6_1 + 0x4, ctx.R5);
            Write32(temp_addr_6_1 + 0x8, ctx.R6);
            Write32(temp_addr_6_1 + 0xc, ctx.R7);
            Write32(temp_addr_6_1 + 0x10, ctx.R14);
            Cycles -= SequentialSaving(temp_addr_6_1, 5);
            ctx.R13 = temp_13_1 - 0x14;
            // The high registers R8-R10 cannot go in the first push, so they are copied into R5-R7
            // and pushed separately; the epilogue reverses this through R3-R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            // push {r5, r6, r7}
            uint temp_13_2 = ctx.R13;
            uint temp_addr_6_2 = temp_13_2 - 0xc;
            Write32(temp_addr_6_2, ctx.R5);
            Write32(temp_addr_6_2 + 0x4, ctx.R6);
            Write32(temp_addr_6_2 + 0x8, ctx.R7);
            Cycles -= SequentialSaving(temp_addr_6_2, 3);
            ctx.R13 = temp_13_2 - 0xc;
            // The extra 0x1C bytes hold six outgoing stack arguments for AddWindow at
            // sp+0x0..0x14, plus the running destination pointer into the save area at sp+0x18.
            ctx.R13 = ctx.R13 - 0x1c;
            ctx.R4 = ctx.R0;
            ctx.R8 = ctx.R3;
            // Shifting the unsigned value left then right by 24 keeps only the low byte, e.g.
            // 0x1FF becomes 0xFF; the result is kept in R10 for the whole loop.
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ctx.R1 >> 24;
            ctx.R10 = ctx.R1;
            ctx.R2 = ctx.R2 << 24;
            ctx.R2 = ctx.R2 >> 24;
            // R9 starts at 2 and grows by one product per active entry, so each AddWindow call
            // sees the running total of earlier entries.
            ctx.R0 = 2;
            ctx.R9 = ctx.R0;
            ctx.Z = ctx.R4 == 0;
            // A null entry pointer is replaced by the fixed table address 0x80B857C, so the loop
            // always has four entries to read.
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
                ctx.R4 = 0x80B857C;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // cmp r2, #0
            uint cmpValue_1 = ctx.R2;
            ctx.N = (int)cmpValue_1 < 0;
            ctx.Z = cmpValue_1 == 0;
            ctx.C = true;
            ctx.V = false;
            // sub_8009388 is called only when the second byte argument is nonzero; zero skips
            // straight to ResetWindowBgData.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8006465;
                Funcs.sub_8009388(ctx);
                // R14 was set to the call site plus the Thumb bit; if an unwind is in progress and
                // cannot resume at that site, this method returns at once without finishing.
                if (IsUnwinding && !TryResumeAt(0x8006464)) return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8006469;
            // ResetWindowBgData always runs before any entry is copied or drawn.
            Funcs.ResetWindowBgData(ctx);
            if (IsUnwinding && !TryResumeAt(0x8006468)) return;
            Cycles += 1 + ROMFetch(4, 1, 0, 1, 1);
            // R6 is the entry index, R5 points at the halfword fields at offset 12 of the current
            // entry, and sp+0x18 holds where the next 24-byte copy goes.
            ctx.R6 = 0;
            ctx.R5 = ctx.R4;
            ctx.R5 = ctx.R5 + 12;
            ctx.R1 = 0x202AFC0;
            Write32(ctx.R13 + 0x18, ctx.R1);
            // Runs for R6 = 0, 1, 2, 3: the exit test after incrementing only fires once R6
            // reaches 4, so four entries and 96 bytes are handled.
            while (true) {
                Cycles += 4 + ROMFetch(1, 0, 3, 3, 3);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                // Two three-word block transfers copy the whole 24-byte entry from R4 into the
                // save area, advancing both pointers by 12 each time.
                ctx.R0 = Word(ctx.R13 + 0x18, 3381447052u);
                ctx.R1 = ctx.R4;
                // ldmia r1!, {r2, r3, r7}
                uint srcAddr_1 = ctx.R1;
                ctx.R2 = Read32(srcAddr_1, 3381447052u);
                ctx.R3 = Read32(srcAddr_1 + 0x4, 3381447052u);
                ctx.R7 = Read32(srcAddr_1 + 0x8, 3381447052u);
                Cycles -= SequentialSaving(srcAddr_1, 3);
                ctx.R1 = srcAddr_1 + 0xc;
                // stmia r0!, {r2, r3, r7}
                uint dstAddr_1 = ctx.R0;
                Write32(dstAddr_1, ctx.R2);
                Write32(dstAddr_1 + 0x4, ctx.R3);
                Write32(dstAddr_1 + 0x8, ctx.R7);
                Cycles -= SequentialSaving(dstAddr_1, 3);
                ctx.R0 = dstAddr_1 + 0xc;
                // ldmia r1!, {r2, r3, r7}
                uint srcAddr_2 = ctx.R1;
                ctx.R2 = Read32(srcAddr_2, 553656576u);
                ctx.R3 = Read32(srcAddr_2 + 0x4, 553656576u);
                ctx.R7 = Read32(srcAddr_2 + 0x8, 553656576u);
                Cycles -= SequentialSaving(srcAddr_2, 3);
                ctx.R1 = srcAddr_2 + 0xc;
                // stmia r0!, {r2, r3, r7}
                uint dstAddr_2 = ctx.R0;
                Write32(dstAddr_2, ctx.R2);
                Write32(dstAddr_2 + 0x4, ctx.R3);
                Write32(dstAddr_2 + 0x8, ctx.R7);
                Cycles -= SequentialSaving(dstAddr_2, 3);
                ctx.R0 = dstAddr_2 + 0xc;
                ctx.R1 = 0;
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 3491680286u);
                ctx.Z = ctx.R0 == 0;
                // A zero halfword at offset 12 marks the entry inactive: it is still copied but
                // not added, drawn or counted into R9.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 5 + ROMFetch(6, 8, 8, 4, 3);
                    // Per-index word lookup from 0x80B8804; for R6 = 3 it reads the word at
                    // 0x80B8810, which becomes the first stack argument.
                    ctx.R1 = 0x80B8804;
                    ctx.R0 = ctx.R6 << 2;
                    uint addLeft_1 = ctx.R0;
                    uint addRight_1 = ctx.R1;
                    uint sum_1 = addLeft_1 + addRight_1;
                    ctx.V = (int)((addLeft_1 ^ sum_1) & (addRight_1 ^ sum_1)) < 0;
                    ctx.R0 = sum_1;
                    ctx.R0 = Word(ctx.R0, 2483131393u);
                    // Six stack arguments: the looked-up word, the entry pointer, the masked byte
                    // from R10, the running R9 total, the saved R3 value, and 0.
                    Write32(ctx.R13, ctx.R0);
                    Write32(ctx.R13 + 0x4, ctx.R4);
                    ctx.R2 = ctx.R10;
                    Write32(ctx.R13 + 0x8, ctx.R2);
                    ctx.R3 = ctx.R9;
                    Write32(ctx.R13 + 0xc, ctx.R3);
                    ctx.R7 = ctx.R8;
                    Write32(ctx.R13 + 0x10, ctx.R7);
                    ctx.R0 = 0;
                    Write32(ctx.R13 + 0x14, ctx.R0);
                    ctx.R0 = 0x2027370;
                    ctx.R1 = 192;
                    // 192 << 19 gives 0x6000000 in R1; the carry flag takes bit 13 of 192, which
                    // is clear.
                    uint shifted_1 = ctx.R1 << 19;
                    ctx.N = (int)shifted_1 < 0;
                    ctx.Z = shifted_1 == 0;
                    ctx.C = (ctx.R1 & 0x2000) != 0;
                    ctx.R1 = shifted_1;
                    ctx.R2 = 0x20274B4;
                    ctx.R3 = 0x202B038;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80064B1;
                    Funcs.AddWindow(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80064B0)) return;
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // add r0, r4, #0
                    uint sum_2 = ctx.R4;
                    ctx.N = (int)sum_2 < 0;
                    ctx.Z = sum_2 == 0;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = sum_2;
                    ctx.R1 = ctx.R8;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80064B9;
                    // DrawWindowBg receives the entry pointer in R0 and the caller's R3 value in
                    // R1.
                    Funcs.DrawWindowBg(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80064B8)) return;
                    Cycles += 2 + ROMFetch(1, 0, 2, 1, 2);
                    ctx.R0 = 0;
                    // Reads the signed halfwords at entry offsets 12 and 16 and adds their product
                    // to R9; values 10 and 4 add 40, and a negative halfword lowers the total.
                    ctx.R1 = SignedHalfword(ctx.R5 + ctx.R0, 1588092584u);
                    ctx.R2 = 4;
                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 1149322369u);
                    Cycles += Multiply(ctx.R0);
                    ctx.R0 = ctx.R1 * ctx.R0;
                    ctx.R9 = ctx.R9 + ctx.R0;
                }
                Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
                // Entry pointer, field pointer and save-area destination all advance by one
                // 24-byte entry; the destination is reloaded and written back so it survives the
                // calls.
                ctx.R5 = ctx.R5 + 24;
                ctx.R4 = ctx.R4 + 24;
                ctx.R3 = Word(ctx.R13 + 0x18, 2466681606u);
                ctx.R3 = ctx.R3 + 24;
                Write32(ctx.R13 + 0x18, ctx.R3);
                ctx.R6 = ctx.R6 + 1;
                // cmp r6, #3
                uint cmpValue_2 = ctx.R6;
                uint cmpResult_2 = cmpValue_2 - 3;
                ctx.N = (int)cmpResult_2 < 0;
                ctx.Z = cmpResult_2 == 0;
                ctx.C = cmpValue_2 >= 3;
                ctx.V = (int)((cmpValue_2 ^ 3) & (cmpValue_2 ^ cmpResult_2)) < 0;
                // Signed greater-than test: breaks only when R6 - 3 is positive, i.e. after the
                // fourth entry.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 6 + ROMFetch(5, 4, 4, 4, 3);
            // After the loop the word 0x3000E94 is stored at 0x203B078 and the byte 1 at
            // 0x20274A5, whatever the entries held.
            ctx.R2 = 0x203B078;
            ctx.R0 = 0x3000E94;
            ctx.R1 = 0x20274A5;
            Write32(ctx.R2, ctx.R0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 1;
            Write8(ctx.R1, (byte)ctx.R0);
            // Releasing the 0x1C local area must come before the pops so they find R8-R10 and then
            // R4-R7 in push order.
            ctx.R13 = ctx.R13 + 0x1c;
            // pop {r3, r4, r5}
            uint temp_13_3 = ctx.R13;
            ctx.R3 = Read32(temp_13_3, 1184974497u);
            ctx.R4 = Read32(temp_13_3 + 0x4, 1184974497u);
            ctx.R5 = Read32(temp_13_3 + 0x8, 1184974497u);
            Cycles -= SequentialSaving(temp_13_3, 3);
            ctx.R13 = temp_13_3 + 0xc;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            // pop {r4, r5, r6, r7}
            uint temp_13_4 = ctx.R13;
            ctx.R4 = Read32(temp_13_4, 1191200512u);
            ctx.R5 = Read32(temp_13_4 + 0x4, 1191200512u);
            ctx.R6 = Read32(temp_13_4 + 0x8, 1191200512u);
            ctx.R7 = Read32(temp_13_4 + 0xc, 1191200512u);
            Cycles -= SequentialSaving(temp_13_4, 4);
            ctx.R13 = temp_13_4 + 0x10;
            // pop {r0}
            uint temp_13_5 = ctx.R13;
            // The saved link register is popped into R0 and used as the return target.
            ctx.R0 = Read32(temp_13_5, 2239530364u);
            ctx.R13 = temp_13_5 + 4;
            uint jumpTmp_0 = ctx.R0;
            Cycles += JumpCycles(jumpTmp_0, (jumpTmp_0 & 1) != 0);
            if ((jumpTmp_0 & ~1u) != pos) {
                // Unsigned subtraction makes one compare cover both bounds: targets below
                // 0x800643A wrap to huge values, so only 0x800643A..0x8006513 raise JumpError;
                // e.g. 0x8006500 gives 0xC6 = 198 < 218 and throws.
                if ((jumpTmp_0 & ~1u) - 0x800643Au < 218) {
                    throw JumpError("ShowWindowsInternal", 0x80064EEu, jumpTmp_0);
                }
                IndirectJump(ctx, jumpTmp_0);
            }
        }

        /// <summary>
        /// Does no work: charges a single fetch, services due events, and returns through the link
        /// register.
        /// </summary>
        public static void nullsub_152(RecompContext ctx) {
            uint pos = ctx.R14 & ~(uint)(1);// LR
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint jumpTmp_1 = ctx.R14;
            Cycles += JumpCycles(jumpTmp_1, (jumpTmp_1 & 1) != 0);
            if ((jumpTmp_1 & ~1u) != pos) {
                IndirectJump(ctx, jumpTmp_1);
            }
        }

        /// <summary>
        /// Copies 96 bytes from the save area at 0x202AFC0 to the buffer in R0, as four 24-byte
        /// entries; R0 is not checked for zero.
        /// </summary>
        public static void RestoreSavedWindows(RecompContext ctx) {
            uint pos = ctx.R14 & ~(uint)(1);// LR
            Cycles += 1 + ROMFetch(2, 2, 1, 1, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // push {r4, r5, r6, r7, lr}
            uint temp_13_1 = ctx.R13;
            uint temp_addr_6_1 = temp_13_1 - 0x14;
            Write32(temp_addr_6_1, ctx.R4);
            Write32(temp_addr_6_1 + 0x4, ctx.R5);
            Write32(temp_addr_6_1 + 0x8, ctx.R6);
            Write32(temp_addr_6_1 + 0xc, ctx.R7);
            Write32(temp_addr_6_1 + 0x10, ctx.R14);
            Cycles -= SequentialSaving(temp_addr_6_1, 5);
            ctx.R13 = temp_13_1 - 0x14;
            // R4 is the source in the save area, R2 the caller's destination, and R3 a countdown
            // starting at 3.
            ctx.R4 = 0x202AFC0;
            ctx.R2 = ctx.R0;
            ctx.R3 = 3;
            // Runs for R3 = 3, 2, 1, 0; the counter is decremented before the test, so there are
            // four iterations and the exact reverse of the copy ShowWindowsInternal makes.
            while (true) {
                Cycles += 2 + ROMFetch(6, 0, 1, 3, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R1 = ctx.R2;
                ctx.R0 = ctx.R4;
                // ldmia r0!, {r5, r6, r7}
                uint srcAddr_1 = ctx.R0;
                ctx.R5 = Read32(srcAddr_1, 3370174688u);
                ctx.R6 = Read32(srcAddr_1 + 0x4, 3370174688u);
                ctx.R7 = Read32(srcAddr_1 + 0x8, 3370174688u);
                Cycles -= SequentialSaving(srcAddr_1, 3);
                ctx.R0 = srcAddr_1 + 0xc;
                // stmia r1!, {r5, r6, r7}
                uint dstAddr_1 = ctx.R1;
                Write32(dstAddr_1, ctx.R5);
                Write32(dstAddr_1 + 0x4, ctx.R6);
                Write32(dstAddr_1 + 0x8, ctx.R7);
                Cycles -= SequentialSaving(dstAddr_1, 3);
                ctx.R1 = dstAddr_1 + 0xc;
                // ldmia r0!, {r5, r6, r7}
                uint srcAddr_2 = ctx.R0;
                ctx.R5 = Read32(srcAddr_2, 874001432u);
                ctx.R6 = Read32(srcAddr_2 + 0x4, 874001432u);
                ctx.R7 = Read32(srcAddr_2 + 0x8, 874001432u);
                Cycles -= SequentialSaving(srcAddr_2, 3);
                ctx.R0 = srcAddr_2 + 0xc;
                // stmia r1!, {r5, r6, r7}
                uint dstAddr_2 = ctx.R1;
                Write32(dstAddr_2, ctx.R5);
                Write32(dstAddr_2 + 0x4, ctx.R6);
                Write32(dstAddr_2 + 0x8, ctx.R7);
                Cycles -= SequentialSaving(dstAddr_2, 3);
                ctx.R1 = dstAddr_2 + 0xc;
                ctx.R4 = ctx.R4 + 24;
                ctx.R2 = ctx.R2 + 24;
                ctx.R3 = ctx.R3 - 1;
                // cmp r3, #0
                uint cmpValue_1 = ctx.R3;
                ctx.N = (int)cmpValue_1 < 0;
                ctx.Z = cmpValue_1 == 0;
                ctx.C = true;
                ctx.V = false;
                // N differs from V only when R3 has gone negative, since V is forced false; the
                // loop ends after R3 drops from 0 to -1.
                if (ctx.N != ctx.V) {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // pop {r4, r5, r6, r7}
            uint temp_13_2 = ctx.R13;
            ctx.R4 = Read32(temp_13_2, 1191200512u);
            ctx.R5 = Read32(temp_13_2 + 0x4, 1191200512u);
            ctx.R6 = Read32(temp_13_2 + 0x8, 1191200512u);
            ctx.R7 = Read32(temp_13_2 + 0xc, 1191200512u);
            Cycles -= SequentialSaving(temp_13_2, 4);
            ctx.R13 = temp_13_2 + 0x10;
            // pop {r0}
            uint temp_13_3 = ctx.R13;
            // The pushed link register becomes the return target, checked against the entry value
            // in pos.
            ctx.R0 = Read32(temp_13_3, 2948640704u);
            ctx.R13 = temp_13_3 + 4;
            uint jumpTmp_2 = ctx.R0;
            Cycles += JumpCycles(jumpTmp_2, (jumpTmp_2 & 1) != 0);
            if ((jumpTmp_2 & ~1u) != pos) {
                // Targets 0x800651A..0x800653F, inside this routine, raise JumpError; the wrapping
                // unsigned subtraction also rejects anything below the start.
                if ((jumpTmp_2 & ~1u) - 0x800651Au < 38) {
                    throw JumpError("RestoreSavedWindows", 0x800653Au, jumpTmp_2);
                }
                IndirectJump(ctx, jumpTmp_2);
            }
        }

        /// <summary>
        /// Does no work: charges a single fetch, services due events, and returns through the link
        /// register.
        /// </summary>
        public static void nullsub_153(RecompContext ctx) {
            uint pos = ctx.R14 & ~(uint)(1);// LR
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint jumpTmp_3 = ctx.R14;
            Cycles += JumpCycles(jumpTmp_3, (jumpTmp_3 & 1) != 0);
            if ((jumpTmp_3 & ~1u) != pos) {
                IndirectJump(ctx, jumpTmp_3);
            }
        }

        /// <summary>
        /// Returns in R0 the word at 0x80B8814 + index * 4, taking the index from R0, with no
        /// bounds check; e.g. R0 = 2 reads the word at 0x80B881C.
        /// </summary>
        public static void sub_8006544(RecompContext ctx) {
            uint pos = ctx.R14 & ~(uint)(1);// LR
            Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R1 = 0x80B8814;
            // The shift scales the index to a 4-byte word offset; the add then sets all four flags
            // from the address sum.
            ctx.R0 = ctx.R0 << 2;
            // add r0, r0, r1
            uint addLeft_1 = ctx.R0;
            uint addRight_1 = ctx.R1;
            uint sum_1 = addLeft_1 + addRight_1;
            ctx.N = (int)sum_1 < 0;
            ctx.Z = sum_1 == 0;
            ctx.C = sum_1 < addLeft_1;
            ctx.V = (int)((addLeft_1 ^ sum_1) & (addRight_1 ^ sum_1)) < 0;
            ctx.R0 = sum_1;
            // The loaded word replaces the address in R0, and control goes straight back through
            // R14 with no stack frame.
            ctx.R0 = Word(ctx.R0, 0u);
            uint jumpTmp_4 = ctx.R14;
            Cycles += JumpCycles(jumpTmp_4, (jumpTmp_4 & 1) != 0);
            if ((jumpTmp_4 & ~1u) != pos) {
                if ((jumpTmp_4 & ~1u) - 0x8006546u < 14) {
                    throw JumpError("sub_8006544", 0x800654Cu, jumpTmp_4);
                }
                IndirectJump(ctx, jumpTmp_4);
            }
        }
    }
}
