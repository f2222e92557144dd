/*
 * Two routines work on the emulated register context (RecompContext) and emulated memory, and
 * charge cycles to Scheduler as they run. SetInterruptCallback stores R1 into a word table at
 * 0x0202D5F0, at the slot indexed by R0, and returns the previous word in R0. sub_800B720 picks an
 * ID that none of the 8-byte entries at 0x0202D608 uses, inserts a new entry in order of its
 * 16-bit key and returns that ID. Each routine wraps its table update between DisableInterrupts
 * and EnableInterrupts, and calls EnableInterrupts only when the byte DisableInterrupts left in R0
 * is nonzero. Both save registers on the emulated stack at R13, then end by popping a return
 * address and checking it against the R14 captured at entry.
 */
using System;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Arguments: R0 is the table index and R1 the word to store. R4 to R6 and R14 are
            /// saved on the emulated stack and restored before return.
            /// </summary>
            public static void SetInterruptCallback(RecompContext ctx) {
                // This is the return address with its Thumb bit cleared. The target popped at the
                // end is compared against it to tell a plain return from a jump elsewhere.
                uint returnAddress = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // Pending scheduler events run once the cycle count reaches the next event time,
                // so they are serviced before the stack writes below.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // This pushes R4, R5, R6 and R14 as four words below R13, with the lowest register
                // at the lowest address. The pops at the end read them back in the same order.
                uint spBefore = ctx.R13;
                uint spAfterPush = spBefore - 16;
                Write32(spAfterPush, ctx.R4);
                Write32(spAfterPush + (uint)4, ctx.R5);
                Write32(spAfterPush + (uint)8, ctx.R6);
                Write32(spAfterPush + (uint)12, ctx.R14);
                // A run of sequential accesses costs less than the same accesses made separately,
                // so the saving for the four writes is subtracted.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spAfterPush, 4);
                ctx.R13 = spBefore - 16;
                // R0 and R1 are kept in R4 and R5 so they survive the DisableInterrupts call.
                // After that call, R0 is read as the call's result.
                ctx.R4 = ctx.R0;
                {
                    // Adding zero only copies R1 into R5 while setting flags from it. Nothing
                    // reads these flags before they are set again.
                    uint lhs = ctx.R1;
                    uint rhs = 0;
                    uint sum = lhs + rhs;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < lhs;
                    ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                    ctx.R5 = sum;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the address just past the call with bit 0 set. TryResumeAt receives the
                // same address with that bit cleared, so 0x0800B6FF becomes 0x0800B6FE.
                ctx.R14 = 0x0800B6FFu;
                Funcs.DisableInterrupts(ctx);
                // If an unwind is in progress and cannot resume here, the method returns at once
                // and leaves registers and the stack as they are.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B6FEu)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                // Shifting left by 24 keeps only the low byte of what DisableInterrupts left in
                // R0, so the zero test below ignores the upper 24 bits. For example, 0x00000101
                // becomes 0x01000000, which is nonzero.
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = 0x0202D5F0u;
                // The index times 4, plus the table base, gives the word slot. Index 3 addresses
                // 0x0202D5FC.
                ctx.R4 = ctx.R4 << 2;
                ctx.R4 = ctx.R4 + ctx.R1;
                // The old word is read before the new one is written so that it can be returned in
                // R0.
                ctx.R6 = Loads.Word(ctx.R4, 671098880u);
                Write32(ctx.R4, ctx.R5);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                }
                // A zero byte skips EnableInterrupts entirely.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800B713u;
                    Funcs.EnableInterrupts(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B712u)) return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                {
                    // Adding zero moves the old slot value into R0 as the result.
                    uint lhs = ctx.R6;
                    uint rhs = 0;
                    uint sum = lhs + rhs;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < lhs;
                    ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                // This restores R4 to R6 from the three lowest pushed words. The fourth word, the
                // saved R14, is popped separately into R1 as the return target.
                uint spBeforePop = ctx.R13;
                ctx.R4 = Read32(spBeforePop, 1191724808u);
                ctx.R5 = Read32(spBeforePop + (uint)4, 1191724808u);
                ctx.R6 = Read32(spBeforePop + (uint)8, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spBeforePop, 3);
                ctx.R13 = spBeforePop + 12;
                uint spBeforeReturnPop = ctx.R13;
                ctx.R1 = Read32(spBeforeReturnPop, 0u);
                ctx.R13 = spBeforeReturnPop + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the entry return address is an ordinary return, and nothing
                // more is done.
                if ((target & ~(uint)1) != returnAddress) {
                    // Unsigned subtraction wraps addresses below 0x0800B6F6 to large values, so
                    // this one test matches only targets from 0x0800B6F6 to 0x0800B71F, inside
                    // this routine. Those raise JumpError, and any other differing target goes
                    // through IndirectJump.
                    if ((target & ~(uint)1) - 0x0800B6F6u < 0x2Au) {
                        throw Recomp.JumpError("SetInterruptCallback", 0x0800B718u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            
            /// <summary>
            /// Arguments: R0 carries a key, of which only the low halfword is used, sign-extended.
            /// R1 carries a word to store in the new entry. R4 to R10 and R14 are preserved, and R0
            /// returns the assigned ID.
            /// </summary>
            public static void sub_800B720(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 4, 5, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint spBefore = ctx.R13;
                uint spAfterPush = spBefore - 20;
                Write32(spAfterPush, ctx.R4);
                Write32(spAfterPush + (uint)4, ctx.R5);
                Write32(spAfterPush + (uint)8, ctx.R6);
                Write32(spAfterPush + (uint)12, ctx.R7);
                Write32(spAfterPush + (uint)16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spAfterPush, 5);
                ctx.R13 = spBefore - 20;
                // R8 to R10 are moved through R5 to R7 and pushed as a second group. The end of
                // the routine reverses this through R3 to R5.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint spBeforeHighPush = ctx.R13;
                uint spAfterHighPush = spBeforeHighPush - 12;
                Write32(spAfterHighPush, ctx.R5);
                Write32(spAfterHighPush + (uint)4, ctx.R6);
                Write32(spAfterHighPush + (uint)8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spAfterHighPush, 3);
                ctx.R13 = spBeforeHighPush - 12;
                // This 20-byte frame holds the locals: [sp] the R1 argument, [sp+4] the byte from
                // DisableInterrupts, [sp+8] the key shifted left 16, [sp+12] the sign-extended key
                // and [sp+16] the retry flag.
                ctx.R13 = ctx.R13 - 20;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R0 << 16;
                // A left shift followed by an arithmetic right shift by 16 sign-extends the low
                // halfword. For example, 0x0001FFFF gives 0xFFFFFFFF (-1), and 0x00007FFF gives
                // 0x7FFF.
                uint shifted = (uint)((int)ctx.R0 >> 16);
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0;
                ctx.C = (ctx.R0 & 0x8000) != 0;
                ctx.R0 = shifted;
                Write32(ctx.R13 + (uint)12, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800B739u;
                Funcs.DisableInterrupts(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B738u)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 5, 4, 1, 3);
                // The left shift and logical right shift by 24 keep the low byte from
                // DisableInterrupts, which is saved at [sp+4] for the EnableInterrupts decision at
                // the end.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                Write32(ctx.R13 + (uint)4, ctx.R0);
                // Constants stay in high registers across the loops: R8 is the entry-count
                // halfword address, R10 the entry array base, R9 the 0x7FFF ID mask and R12 the
                // candidate-ID halfword address.
                ctx.R0 = 0x0203B0AAu;
                ctx.R8 = ctx.R0;
                ctx.R1 = 0x0202D608u;
                ctx.R10 = ctx.R1;
                ctx.R2 = 0x7FFFu;
                ctx.R9 = ctx.R2;
                ctx.R5 = 0x0203B0A8u;
                ctx.R12 = ctx.R5;
                // Each pass compares the candidate ID at 0x0203B0A8 with every entry's ID, the
                // signed halfword at offset 0. A match advances the candidate and starts another
                // pass, and the loop ends only on a pass that finds no match.
                while (true) {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 4, 4, 2, 2);
                    // Events are checked at the top of each pass, so long scans still let
                    // scheduled events run.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R7 = 0;
                    // The retry flag is cleared at the start of each pass, and only a match found
                    // in the inner scan sets it.
                    Write32(ctx.R13 + (uint)16, ctx.R7);
                    ctx.R4 = 0;
                    ctx.R3 = 0x0202D608u;
                    ctx.R1 = ctx.R8;
                    ctx.R2 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 2634259715u);
                    ctx.R6 = 0x0203B0A8u;
                    ctx.R5 = Loads.Word(ctx.R13 + (uint)12, 2499974402u);
                    // The key, shifted into the upper halfword, is saved at [sp+8]. The final
                    // store shifts it back down and writes the key's low 16 bits.
                    ctx.R5 = ctx.R5 << 16;
                    Write32(ctx.R13 + (uint)8, ctx.R5);
                    uint countLhs = ctx.R4;
                    uint countRhs = ctx.R0;
                    uint countDiff = countLhs - countRhs;
                    ctx.N = (int)countDiff < 0;
                    ctx.V = (int)((countLhs ^ countRhs) & (countLhs ^ countDiff)) < 0;
                    // N equal to V here means 0 >= count as signed numbers. A zero or negative
                    // count therefore skips the scan, and no retry happens.
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                        ctx.R7 = 0;
                        ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R7, 620766464u);
                        ctx.R2 = Loads.Halfword(ctx.R6, 1601199984u);
                        ctx.R5 = 0;
                        ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R5, 3507278092u);
                        // Entry 0 is checked on its own. A match there starts a new pass directly
                        // through continue, not through the retry flag.
                        uint idDiff = ctx.R1 - ctx.R0;
                        ctx.Z = idDiff == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            // The candidate advances by one and wraps within 15 bits, so 0x7FFF
                            // becomes 0.
                            ctx.R0 = ctx.R2 + 1;
                            ctx.R7 = ctx.R9;
                            ctx.R0 = ctx.R0 & ctx.R7;
                            Write16(ctx.R6, (ushort)ctx.R0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            continue;
                        }
                        bool idInUse = false;
                        // This scans entries 1 to count-1, re-reading the count at each step,
                        // while R3 advances 8 bytes per entry.
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R4 = ctx.R4 + 1;
                            ctx.R3 = ctx.R3 + 8;
                            ctx.R1 = ctx.R8;
                            ctx.R2 = 0;
                            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3658340877u);
                            uint indexLhs = ctx.R4;
                            uint indexRhs = ctx.R0;
                            uint indexDiff = indexLhs - indexRhs;
                            ctx.N = (int)indexDiff < 0;
                            ctx.V = (int)((indexLhs ^ indexRhs) & (indexLhs ^ indexDiff)) < 0;
                            // When the index reaches the count, by signed compare, the scan ends
                            // with no match.
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 3, 0, 3);
                            ctx.R5 = 0;
                            ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R5, 2285537338u);
                            // R12 still holds the candidate address, so the candidate is reloaded
                            // at each step. Nothing inside this scan changes it.
                            ctx.R7 = ctx.R12;
                            ctx.R2 = Loads.Halfword(ctx.R7, 1601724280u);
                            ctx.R5 = 0;
                            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R5, 3522220528u);
                            uint entryDiff = ctx.R1 - ctx.R0;
                            ctx.Z = entryDiff == 0;
                            if (ctx.Z) {
                                idInUse = true;
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        // A match advances the candidate as for entry 0 and sets the retry flag,
                        // so the outer loop checks the new value against all entries again.
                        if (idInUse) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 1, 0, 0);
                            ctx.R0 = ctx.R2 + 1;
                            ctx.R7 = ctx.R9;
                            ctx.R0 = ctx.R0 & ctx.R7;
                            Write16(ctx.R6, (ushort)ctx.R0);
                            ctx.R0 = 1;
                            Write32(ctx.R13 + (uint)16, ctx.R0);
                        }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The flag is reloaded from the frame. Zero means the candidate is unused and
                    // the search is over.
                    ctx.R1 = Loads.Word(ctx.R13 + (uint)16, 3519467974u);
                    uint retryFlag = ctx.R1;
                    ctx.Z = retryFlag == 0;
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                // This finds the insertion index R4: the first entry whose key, the signed
                // halfword at offset 2, is greater than the new key, or the count if there is
                // none. Equal keys stay ahead of the new entry, so with keys 1, 5, 5, 9 and new
                // key 5 the index is 3.
                ctx.R4 = 0;
                ctx.R3 = ctx.R10;
                ctx.R2 = 0x0203B0AAu;
                ctx.R5 = 0;
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R5, 3658340877u);
                uint startLhs = ctx.R4;
                uint startRhs = ctx.R1;
                uint startDiff = startLhs - startRhs;
                ctx.N = (int)startDiff < 0;
                ctx.V = (int)((startLhs ^ startRhs) & (startLhs ^ startDiff)) < 0;
                // A zero or negative count leaves the insertion index at 0.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    ctx.R7 = 2;
                    ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R7, 1116750480u);
                    ctx.R2 = Loads.Word(ctx.R13 + (uint)12, 3691568136u);
                    uint firstLhs = ctx.R0;
                    uint firstRhs = ctx.R2;
                    uint firstDiff = firstLhs - firstRhs;
                    ctx.N = (int)firstDiff < 0;
                    ctx.Z = firstDiff == 0;
                    ctx.V = (int)((firstLhs ^ firstRhs) & (firstLhs ^ firstDiff)) < 0;
                    // !Z && N == V is a signed greater-than test. If entry 0 is already larger
                    // than the key, the new entry goes at the front.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R4 = ctx.R4 + 1;
                            ctx.R3 = ctx.R3 + 8;
                            uint scanLhs = ctx.R4;
                            uint scanRhs = ctx.R1;
                            uint scanDiff = scanLhs - scanRhs;
                            ctx.N = (int)scanDiff < 0;
                            ctx.V = (int)((scanLhs ^ scanRhs) & (scanLhs ^ scanDiff)) < 0;
                            // Reaching the count, still held in R1, means no key is greater than
                            // the new key, so the entry goes last.
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                            ctx.R5 = 2;
                            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R5, 1119371960u);
                            ctx.R7 = Loads.Word(ctx.R13 + (uint)12, 3723943414u);
                            uint keyLhs = ctx.R0;
                            uint keyRhs = ctx.R7;
                            uint keyDiff = keyLhs - keyRhs;
                            ctx.N = (int)keyDiff < 0;
                            ctx.Z = keyDiff == 0;
                            ctx.V = (int)((keyLhs ^ keyRhs) & (keyLhs ^ keyDiff)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 2, 0, 2);
                ctx.R1 = 0x0203B0AAu;
                ctx.R2 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 13631696u);
                // R2 starts at the last index, count - 1, and R3 at that entry's address. R5 keeps
                // the insertion offset, which is the index times 8.
                ctx.R2 = ctx.R0 - 1;
                ctx.R0 = ctx.R2 << 3;
                ctx.R5 = ctx.R10;
                ctx.R3 = ctx.R0 + ctx.R5;
                ctx.R5 = ctx.R4 << 3;
                uint shiftLhs = ctx.R2;
                uint shiftRhs = ctx.R4;
                uint shiftDiff = shiftLhs - shiftRhs;
                ctx.N = (int)shiftDiff < 0;
                ctx.V = (int)((shiftLhs ^ shiftRhs) & (shiftLhs ^ shiftDiff)) < 0;
                // When count - 1 is below the insertion index, by signed compare, nothing moves.
                // This covers inserting at the end, including into an empty array.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // This moves entries from the insertion index through count - 1 up one slot,
                    // copying both words of each entry 8 bytes higher. It walks downward so no
                    // entry is overwritten before it is copied: for count 3 and index 1, entry 2
                    // moves to slot 3, then entry 1 to slot 2.
                    while (true) {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 3, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = Loads.Word(ctx.R3, 1620598936u);
                        ctx.R1 = Loads.Word(ctx.R3 + (uint)4, 1624858841u);
                        Write32(ctx.R3 + (uint)8, ctx.R0);
                        Write32(ctx.R3 + (uint)12, ctx.R1);
                        ctx.R2 = ctx.R2 - 1;
                        ctx.R3 = ctx.R3 - 8;
                        uint moveLhs = ctx.R2;
                        uint moveRhs = ctx.R4;
                        uint moveDiff = moveLhs - moveRhs;
                        ctx.N = (int)moveDiff < 0;
                        ctx.V = (int)((moveLhs ^ moveRhs) & (moveLhs ^ moveDiff)) < 0;
                        if (ctx.N != ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 3, 5, 5, 3);
                ctx.R7 = 0x0203B0AAu;
                // The count grows by one only after the shift, and it is read and written as an
                // unsigned halfword.
                ctx.R0 = Loads.Halfword(ctx.R7, 2151186488u);
                ctx.R0 = ctx.R0 + 1;
                Write16(ctx.R7, (ushort)ctx.R0);
                ctx.R0 = ctx.R10;
                ctx.R1 = ctx.R5 + ctx.R0;
                // The new entry gets the current candidate ID at offset 0, the key halfword at
                // offset 2 and the R1 argument word at offset 4.
                ctx.R0 = Loads.Halfword(ctx.R6, 2583861762u);
                Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R2 = Loads.Word(ctx.R13 + (uint)8, 2152235080u);
                ctx.R0 = ctx.R2 >> 16;
                Write16(ctx.R1 + (uint)2, (ushort)ctx.R0);
                ctx.R0 = ctx.R10;
                ctx.R0 = ctx.R0 + 4;
                ctx.R0 = ctx.R5 + ctx.R0;
                ctx.R5 = Loads.Word(ctx.R13, 2667683585u);
                Write32(ctx.R0, ctx.R5);
                ctx.R7 = Loads.Word(ctx.R13 + (uint)4, 3489779713u);
                uint flagLhs = ctx.R7;
                uint flagRhs = 0;
                uint flagDiff = flagLhs - flagRhs;
                ctx.N = (int)flagDiff < 0;
                ctx.Z = flagDiff == 0;
                ctx.C = flagLhs >= flagRhs;
                ctx.V = (int)((flagLhs ^ flagRhs) & (flagLhs ^ flagDiff)) < 0;
                // EnableInterrupts runs only when the byte saved at [sp+4] is nonzero.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800B839u;
                    Funcs.EnableInterrupts(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B838u)) return;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 0, 3, 1, 3);
                uint zero = 0;
                ctx.N = (int)zero < 0;
                ctx.Z = zero == 0;
                ctx.R1 = zero;
                // The result in R0 is the candidate halfword, re-read and sign-extended. This
                // routine does not advance it after the insertion.
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 3157834808u);
                // Dropping the 20-byte frame first leaves R13 pointing at the saved high
                // registers.
                ctx.R13 = ctx.R13 + 20;
                uint spBeforeHighPop = ctx.R13;
                ctx.R3 = Read32(spBeforeHighPop, 1184974497u);
                ctx.R4 = Read32(spBeforeHighPop + (uint)4, 1184974497u);
                ctx.R5 = Read32(spBeforeHighPop + (uint)8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spBeforeHighPop, 3);
                ctx.R13 = spBeforeHighPop + 12;
                // The restored values are moved from R3 to R5 back into R8 to R10 before the
                // low-register pop overwrites R4 and R5.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint spBeforePop = ctx.R13;
                ctx.R4 = Read32(spBeforePop, 1191724808u);
                ctx.R5 = Read32(spBeforePop + (uint)4, 1191724808u);
                ctx.R6 = Read32(spBeforePop + (uint)8, 1191724808u);
                ctx.R7 = Read32(spBeforePop + (uint)12, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spBeforePop, 4);
                ctx.R13 = spBeforePop + 16;
                uint spBeforeReturnPop = ctx.R13;
                ctx.R1 = Read32(spBeforeReturnPop, 2963976362u);
                ctx.R13 = spBeforeReturnPop + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~(uint)1) != returnAddress) {
                    // The same single unsigned range test applies here, covering 0x0800B722 to
                    // 0x0800B84F. A target in that range raises JumpError, and any other differing
                    // target goes through IndirectJump.
                    if ((target & ~(uint)1) - 0x0800B722u < 0x12Eu) {
                        throw Recomp.JumpError("sub_800B720", 0x0800B84Au, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
