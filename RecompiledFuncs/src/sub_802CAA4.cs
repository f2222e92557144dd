/*
 * Three routines work on a shared register context (R0–R14 plus the N, Z, C and V flags). Each
 * adds the cost of its steps to Scheduler.Cycles and calls HandleEvents once that total reaches
 * Scheduler.NextEvent. sub_802CAA4 and sub_802CBAC fill a table of 8-byte entries inside a
 * structure whose address Word loads from 33796848; each entry pairs a first word at offset 268
 * with an id word at offset 272. sub_802CAA4 builds a list of variable length and resets the
 * structure's word at +104 to 7 when that word matches no listed id. sub_802CBAC writes fixed
 * entries 8 to 10. sub_802CC00 dispatches on the result of sub_802C598 to store a slot byte at +12
 * and call SetJobListState.
 */
using System;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// R7 counts the table entries written so far. When the list is finished it holds the index
        /// of the closing (0, 1) entry.
        /// </summary>
        public static void sub_802CAA4(RecompContext ctx) {
            // Kept before any call overwrites R14, so the final pop can be checked against the
            // caller's address.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            // Cost is charged before the steps run, and HandleEvents runs only once the total
            // reaches NextEvent.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Reserves 20 bytes and stores R4–R7 and R14 at increasing offsets. The epilogue reads
            // them back from the same offsets.
            ctx.R13 = (ctx.R13 - 20) & 0xFFFFFFFF;
            Memory.Write32((ctx.R13 + 0) & 0xFFFFFFFF, ctx.R4);
            Memory.Write32((ctx.R13 + 4) & 0xFFFFFFFF, ctx.R5);
            Memory.Write32((ctx.R13 + 8) & 0xFFFFFFFF, ctx.R6);
            Memory.Write32((ctx.R13 + 12) & 0xFFFFFFFF, ctx.R7);
            Memory.Write32((ctx.R13 + 16) & 0xFFFFFFFF, ctx.R14);
            // Subtracts SequentialSaving(sp, 5) for the five stores to consecutive words.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // Sets R7 to 0 and updates N and Z from it. At most one optional entry is added before
            // the two fixed ones.
            ctx.N = (((int)(ctx.R7 = 0))) < 0;
            ctx.Z = 0 == ctx.R7;
            ctx.R5 = 33796848;
            // Loads the structure pointer and reads its byte at offset 12. That is the same byte
            // sub_802CC00 stores a slot index into, and it is passed in R0 to GetJobSlotInfo.
            ctx.R0 = Word(ctx.R5, 4033540202);
            ctx.R0 = Memory.Read8((uint)(ctx.R0 + 12), 4160878593);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address after the call. When unwinding, TryResumeAt decides whether
            // execution continues here or the method returns.
            ctx.R14 = 134400691;
            GetJobSlotInfo(ctx);
            if (IsUnwinding && !TryResumeAt(134400690)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // The result of GetJobSlotInfo is kept in R4 and later read as a byte address at
            // offsets 0 and 4.
            ctx.R4 = ctx.R0;
            ctx.R2 = Word(ctx.R5, 671098880);
            // If the structure's first word is nonzero, no optional entry is written and R7 stays
            // 0.
            ctx.R0 = Word(ctx.R2, 3509899572);
            ctx.Z = 0 == ctx.R0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The byte at R4 selects the optional entry: 5 and 6 each add one entry, and any
                // other value adds none.
                ctx.R0 = Memory.Read8(ctx.R4, 3489976324);
                ctx.Z = 5 == ctx.R0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = 6 == ctx.R0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 2, 1, 1);
                        // 134 << 1 = 268, so R1 points at entry 0's first word. Entry 0 is used
                        // because R7 is still 0 here.
                        ctx.R0 = 134;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R1 = ctx.R2 + ctx.R0;
                        ctx.R0 = 135134588;
                        Memory.Write32(ctx.R1, ctx.R0);
                        // 136 << 1 = 272, the id word of entry 0, which is set to 3 in this case.
                        ctx.R0 = 136;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R1 = ctx.R2 + ctx.R0;
                        ctx.R0 = 3;
                        Memory.Write32(ctx.R1, ctx.R0);
                        ctx.R7 = 1;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                    // Entry 0 gets a different first word than in the value-6 case. Its id is
                    // chosen below by the two calls.
                    ctx.R0 = 134;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = ctx.R2 + ctx.R0;
                    ctx.R0 = 135134576;
                    Memory.Write32(ctx.R1, ctx.R0);
                    // Copies R4 into R0 as the call argument while setting flags as an add of zero
                    // would. Because the sum equals R4, C and V end false.
                    ctx.R0 = ctx.R4;
                    uint augend = ctx.R0;
                    uint addend = 0;
                    uint sum = augend + addend;
                    ctx.N = (int)sum < 0;
                    ctx.Z = 0 == sum;
                    ctx.C = sum < augend;
                    ctx.V = (int)((augend ^ sum) & (addend ^ sum)) < 0;
                    ctx.R0 = sum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134400733;
                    sub_809693C(ctx);
                    if (IsUnwinding && !TryResumeAt(134400732)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the result, so Z tests that
                    // byte alone. For example, 0x100 becomes 0 and counts as zero.
                    ctx.R0 <<= 24;
                    uint compared = ctx.R0;
                    uint zero = 0;
                    uint difference = compared - zero;
                    ctx.N = (int)difference < 0;
                    ctx.Z = 0 == difference;
                    ctx.C = compared >= zero;
                    ctx.V = (int)((compared ^ zero) & (compared ^ difference)) < 0;
                    bool storeTwo = false;
                    // A nonzero byte from sub_809693C skips the second check and leads to id −1.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // Otherwise the byte at R4+4 is passed to sub_80A2824, and a nonzero low
                        // byte from that call sets the id to 2.
                        ctx.R0 = Memory.Read8((uint)(ctx.R4 + 4), 4271832734);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134400745;
                        sub_80A2824(ctx);
                        if (IsUnwinding && !TryResumeAt(134400744)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        ctx.Z = 0 == ctx.R0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            storeTwo = true;
                        }
                    }
                    if (!storeTwo) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        // Reloads the structure pointer through R5 rather than R2, so R0 ends at
                        // entry 0's id word at offset 272.
                        ctx.R0 = Word(ctx.R5, 4784201);
                        ctx.R1 = 136;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R0 += ctx.R1;
                        ctx.R1 = 1;
                        // 0 − 1 gives 0xFFFFFFFF, the id value the search loop below skips.
                        ctx.R1 = 0 - ctx.R1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = Word(ctx.R5, 4784201);
                        ctx.R1 = 136;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R0 += ctx.R1;
                        ctx.R1 = 2;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    Memory.Write32(ctx.R0, ctx.R1);
                    // R7 becomes 1 after the optional entry.
                    ctx.R7++;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(21, 7, 7, 5, 3);
            // The fixed entries start at index R7, and R7 << 3 turns the index into a byte offset
            // for 8-byte entries. For example, R7 = 1 gives 8, so the first word lands at +276 and
            // the id at +280.
            ctx.R4 = 33796848;
            ctx.R6 = Word(ctx.R4, 545661062);
            ctx.R1 = ctx.R7 << 3;
            ctx.R0 = 134;
            ctx.R0 = ctx.R0 << 1;
            ctx.R3 = ctx.R6 + ctx.R0;
            ctx.R2 = ctx.R3 + ctx.R1;
            // First fixed entry: its first word is read from 135088460 and its id is 4.
            ctx.R0 = 135088460;
            ctx.R0 = Word(ctx.R0, 545792136);
            Memory.Write32(ctx.R2, ctx.R0);
            ctx.R0 = 136;
            ctx.R0 = ctx.R0 << 1;
            ctx.R5 = ctx.R6 + ctx.R0;
            ctx.R1 = ctx.R5 + ctx.R1;
            ctx.R0 = 4;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R7++;
            ctx.R1 = ctx.R7 << 3;
            ctx.R2 = ctx.R3 + ctx.R1;
            // Second fixed entry: its first word is read from 135088496 and its id is 7.
            ctx.R0 = 135088496;
            ctx.R0 = Word(ctx.R0, 409540713);
            Memory.Write32(ctx.R2, ctx.R0);
            ctx.R1 = ctx.R5 + ctx.R1;
            ctx.R0 = 7;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R7++;
            // The closing entry gets first word 0 and id 1. R7 is not incremented after it, so the
            // search below never examines it.
            ctx.R1 = ctx.R7 << 3;
            ctx.R3 = ctx.R3 + ctx.R1;
            ctx.R0 = 0;
            Memory.Write32(ctx.R3, ctx.R0);
            ctx.R1 = ctx.R5 + ctx.R1;
            ctx.R0 = 1;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R3 = 0;
            // R12 keeps 33796848 because R4 is reused as the structure pointer inside the loop.
            ctx.R12 = ctx.R4;
            // Signed check of 0 < R7 before the first pass. R7 is 2 or 3 here, so the loop body
            // always runs.
            uint index = ctx.R3;
            uint count = ctx.R7;
            uint remaining = index - count;
            ctx.N = (int)remaining < 0;
            ctx.C = index >= count;
            ctx.V = (int)((index ^ count) & (index ^ remaining)) < 0;
            bool found = false;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 = ctx.R6;
                ctx.R1 = ctx.R5;
                // R5 becomes 0xFFFFFFFF, and R1 walks the id column from offset 272 in steps of 8.
                ctx.R5 = 1;
                ctx.R5 = 0 - ctx.R5;
                do {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    // Ids equal to 0xFFFFFFFF are skipped. Any other id is compared with the
                    // structure's word at +104.
                    ctx.R2 = Word(ctx.R1, 3489845250);
                    ctx.Z = ctx.R2 == ctx.R5;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Word(ctx.R4 + 104, 3490172935);
                        uint entry = ctx.R2;
                        uint current = ctx.R0;
                        uint entryDifference = entry - current;
                        ctx.N = (int)entryDifference < 0;
                        ctx.Z = 0 == entryDifference;
                        ctx.C = entry >= current;
                        ctx.V = (int)((entry ^ current) & (entry ^ entryDifference)) < 0;
                        // A match leaves +104 unchanged and ends the search.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            found = true;
                            break;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 += 8;
                    // The loop ends once R3 reaches R7 in a signed compare. For example, with R7 =
                    // 3 the ids at indices 0, 1 and 2 are checked.
                    ctx.R3++;
                    uint nextIndex = ctx.R3;
                    uint total = ctx.R7;
                    uint left = nextIndex - total;
                    ctx.N = (int)left < 0;
                    ctx.C = nextIndex >= total;
                    ctx.V = (int)((nextIndex ^ total) & (nextIndex ^ left)) < 0;
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
            }
            // With no match, the word at +104 is set to 7, the id of the second fixed entry, so it
            // then holds an id present in the list.
            if (!found) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = ctx.R12;
                ctx.R1 = Word(ctx.R0, 1720215176);
                ctx.N = (((int)(ctx.R0 = 7)) < 0);
                ctx.Z = 0 == ctx.R0;
                Memory.Write32((uint)(ctx.R1 + 104), ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4–R7 from the frame written at entry and subtracts SequentialSaving for
            // the four sequential loads.
            uint savedSp = ctx.R13;
            ctx.R4 = Memory.Read32(savedSp, 1191200512);
            ctx.R5 = Memory.Read32(savedSp + 4, 1191200512);
            ctx.R6 = Memory.Read32(savedSp + 8, 1191200512);
            ctx.R7 = Memory.Read32(savedSp + 12, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedSp, 4);
            ctx.R13 = savedSp + 16;
            uint returnSlot = ctx.R13;
            // The saved R14 is popped into R0, not R14, and used as the return target.
            ctx.R0 = Memory.Read32(returnSlot, 0);
            ctx.R13 = returnSlot + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to the incoming return address just returns. Otherwise, a target
            // inside the checked range throws JumpError and any other target goes to IndirectJump.
            if ((target & 0xFFFFFFFE) != returnAddress) {
                if ((target & 0xFFFFFFFE) >= 134400678 && (target & 0xFFFFFFFE) <= 134400939) {
                    throw Recomp.JumpError("sub_802CAA4", 134400920, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Makes no calls and writes no stack frame, so it returns through R14 directly.
        /// </summary>
        public static void sub_802CBAC(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(20, 7, 7, 5, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // R12 holds the structure pointer loaded from 33796848.
            ctx.R0 = 33796848;
            ctx.R0 = Word(ctx.R0, 587211520);
            ctx.R12 = ctx.R0;
            ctx.R3 = 0;
            // 166 << 1 = 332 = 268 + 8 × 8, so these writes fill entries 8, 9 and 10 of the table
            // that sub_802CAA4 fills from index 0.
            ctx.R1 = 166;
            ctx.R1 = ctx.R1 << 1;
            ctx.R1 += ctx.R12;
            ctx.R0 = 135088416;
            ctx.R0 = Word(ctx.R0, 564666792);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = 168;
            ctx.R1 = ctx.R1 << 1;
            ctx.R1 += ctx.R12;
            // Entry 8 gets id 5, and entry 9 below gets id 6.
            ctx.R0 = 5;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R2 = 1;
            ctx.R1 = 170;
            ctx.R1 = ctx.R1 << 1;
            ctx.R1 += ctx.R12;
            ctx.R0 = 135088424;
            ctx.R0 = Word(ctx.R0, 564928940);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = 172;
            ctx.R1 = ctx.R1 << 1;
            ctx.R1 += ctx.R12;
            ctx.R0 = 6;
            Memory.Write32(ctx.R1, ctx.R0);
            // Entry 10 gets first word 0 from R3 and id 1 from R2, the same closing pair
            // sub_802CAA4 writes. Here 174 << 1 = 348 and 176 << 1 = 352.
            ctx.R0 = 174;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 += ctx.R12;
            Memory.Write32(ctx.R0, ctx.R3);
            ctx.R0 = 176;
            uint shifted = ctx.R0 << 1;
            ctx.N = (int)shifted < 0;
            ctx.Z = 0 == shifted;
            // C takes bit 31 of 176 before the shift; that bit is clear, so C ends false.
            ctx.C = (ctx.R0 & 0x80000000) != 0;
            ctx.R0 = shifted;
            ctx.R0 += ctx.R12;
            Memory.Write32(ctx.R0, ctx.R2);
            // Returns through R14 with the same range check as the other routines.
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != returnAddress) {
                if ((target & 0xFFFFFFFE) >= 134400942 && (target & 0xFFFFFFFE) <= 134401023) {
                    throw Recomp.JumpError("sub_802CBAC", 134401010, target);
                }
                IndirectJump(ctx, target);
            }
        }

        public static void sub_802CC00(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Only R14 is pushed, four bytes, because R4–R7 are not touched.
            uint oldSp = ctx.R13;
            uint newSp = oldSp - 4;
            Memory.Write32(newSp, ctx.R14);
            ctx.R13 = oldSp - 4;
            // R0 = 1 is the argument to sub_802C598, whose result selects the action.
            ctx.N = (((int)(ctx.R0 = 1)) < 0);
            ctx.Z = 0 == ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134401033;
            sub_802C598(ctx);
            if (IsUnwinding && !TryResumeAt(134401032)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Unsigned compare with 4: C set and Z clear means above 4. Results over 4, including
            // values that would be negative if signed, do nothing.
            uint choice = ctx.R0;
            uint limit = 4;
            uint choiceDifference = choice - limit;
            ctx.N = (int)choiceDifference < 0;
            ctx.Z = 0 == choiceDifference;
            ctx.C = choice >= limit;
            ctx.V = (int)((choice ^ limit) & (choice ^ choiceDifference)) < 0;
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Indexes a table of 4-byte words at 134401052 as result × 4 + base. For example,
                // 3 gives base + 12, and the loaded word is the dispatch target.
                ctx.R0 <<= 2;
                ctx.R1 = 134401052 + 0;
                uint offset = ctx.R0;
                uint tableBase = ctx.R1;
                uint entryAddress = offset + tableBase;
                ctx.N = (int)entryAddress < 0;
                ctx.Z = 0 == entryAddress;
                ctx.C = entryAddress < offset;
                ctx.V = (int)((offset ^ entryAddress) & (tableBase ^ entryAddress)) < 0;
                ctx.R0 = entryAddress;
                ctx.R0 = Word(ctx.R0, 0);
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Four targets are handled, and any other word loaded from the table throws
                // SwitchError.
                switch (target & 0xFFFFFFFE) {
                    case 134401072 + 0x0:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134401077;
                        // The slot index from GetPelipperBoardSlotIndex is stored as a byte at
                        // structure offset 12, the byte sub_802CAA4 passes to GetJobSlotInfo.
                        GetPelipperBoardSlotIndex(ctx);
                        if (IsUnwinding && !TryResumeAt(134401076)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                        ctx.R1 = 33796848;
                        ctx.R1 = Word(ctx.R1, 537010178);
                        Memory.Write8((uint)(ctx.R1 + 12), (byte)ctx.R0);
                        // SetJobListState is then called with 2 here, and with 4 in the next case.
                        ctx.R0 = 2;
                        ctx.N = (((int)ctx.R0) < 0);
                        ctx.Z = 0 == ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134401089;
                        SetJobListState(ctx);
                        if (IsUnwinding && !TryResumeAt(134401088)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134401072 + 0x18:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134401101;
                        GetPelipperBoardSlotIndex(ctx);
                        if (IsUnwinding && !TryResumeAt(134401100)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                        ctx.R1 = 33796848;
                        ctx.R1 = Word(ctx.R1, 537141252);
                        Memory.Write8((uint)(ctx.R1 + 12), (byte)ctx.R0);
                        ctx.R0 = 4;
                        ctx.N = (((int)ctx.R0) < 0);
                        ctx.Z = 0 == ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134401113;
                        SetJobListState(ctx);
                        if (IsUnwinding && !TryResumeAt(134401112)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134401072 + 0x30:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134401125;
                        // This case stores no slot byte and calls SetJobListState with 5 after
                        // sub_802C688.
                        sub_802C688(ctx);
                        if (IsUnwinding && !TryResumeAt(134401124)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 5;
                        ctx.N = (((int)ctx.R0) < 0);
                        ctx.Z = 0 == ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134401131;
                        SetJobListState(ctx);
                        if (IsUnwinding && !TryResumeAt(134401130)) return;
                        break;
                    // This target does nothing and goes straight to the return.
                    case 134401072 + 0x3a:
                        break;
                    default:
                        throw Recomp.SwitchError("sub_802CC00", 134401044u, target);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint savedSp = ctx.R13;
            // Pops the saved R14 into R0 and returns through it with the same check as
            // sub_802CAA4.
            ctx.R0 = Memory.Read32(savedSp, 0);
            ctx.R13 = savedSp + 4;
            uint returnTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            if ((returnTarget & 0xFFFFFFFE) != returnAddress) {
                if ((returnTarget & 0xFFFFFFFE) >= 134401026 && (returnTarget & 0xFFFFFFFE) <= 134401133) {
                    throw Recomp.JumpError("sub_802CC00", 134401132, returnTarget);
                }
                IndirectJump(ctx, returnTarget);
            }
        }
    }
}
