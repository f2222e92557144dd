/*
 * Two routines operate on the guest register set held in RecompContext. Each adds cycle costs to
 * the scheduler's Cycles counter and calls Recomp.HandleEvents whenever Cycles reaches NextEvent.
 * sub_803F9CC reads fields through the pointer stored at 0x0203B418. It then either zeroes 29
 * halfwords from 0x0202B03A and calls sub_803F38C, or calls sub_803FB74, and finally sets the byte
 * at 0x020274A5 to 1. sub_803FA4C takes R0, R1 and a mode byte in R2 and returns early when R0 and
 * R1 match the halfwords it stored on an earlier call. Otherwise it builds 12 rows of 8 words at
 * 0x03001018 from a 9-word ROM table and passes a 384-byte copy of them to 0x06005980 to
 * ScheduleMemCopy. Both routines push registers on the emulated stack at R13 on entry, pop them
 * before leaving, and check Recomp unwinding after every call they make.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;

#pragma warning disable IDE1006
#pragma warning disable 164, 219, 1522

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// The sub_803FB74 path is chosen only when all of these hold: the bytes at offsets 79212
        /// and 98840 of the pointer at 0x0203B418 are both zero, sub_800EC74 returns a zero low
        /// byte, the word at offset 98808 is nonzero, and GetEntityType on that word returns 1. Any
        /// other outcome zeroes the halfword block and calls sub_803F38C.
        /// </summary>
        public static void sub_803F9CC(RecompContext ctx) {
            // This is the entry R14 with bit 0 cleared. The popped return address is compared with
            // it at the end to tell a plain return from a jump elsewhere.
            uint returnTarget = ctx.R14 & 0xFFFFFFFE;
            Cycles += 6 + CPUTiming.ROMFetch(4, 4, 4, 3, 3);
            // The fetch cost of this first block is charged before any guest state changes, so a
            // due event is handled before the pushes.
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint entrySp = ctx.R13;
            // Pushes R4, R5 and R14 as three words below the incoming stack pointer, with the
            // lowest register at the lowest address. The pops at the end read them back in the
            // same order.
            uint pushBase = entrySp - 12;
            Write32(pushBase, unchecked((uint)(ctx.R4)));
            Write32(pushBase + 4, unchecked((uint)(ctx.R5)));
            Write32(pushBase + 8, unchecked((uint)(ctx.R14)));
            Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
            ctx.R13 = entrySp - 12;
            ctx.R0 = unchecked((uint)(0x0203B418));
            // R1 is the pointer stored at 0x0203B418, and every field read below sits at a fixed
            // offset from it.
            ctx.R1 = Word(ctx.R0, 411572360u);
            ctx.R2 = unchecked((uint)(98808));
            ctx.R0 = (uint)((ctx.R1 + ctx.R2));
            // R4 is the word at offset 98808, later handed to GetEntityType. R5 starts at 0 and
            // becomes 1 only when that type is 1.
            ctx.R4 = Word(ctx.R0, 1242843668u);
            ctx.R5 = 0;
            ctx.R2 = unchecked((uint)(79212));
            ctx.R0 = (uint)((ctx.R1 + ctx.R2));
            // The byte at offset 79212 is the first gate: any nonzero value goes straight to the
            // clearing path.
            ctx.R0 = Memory.Read8(ctx.R0, 3507736851u);
            uint firstFlag = ctx.R0;
            ctx.Z = firstFlag == 0;
            bool skipClear = false;
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R2 = unchecked((uint)(98840));
                ctx.R0 = (uint)((ctx.R1 + ctx.R2));
                // The byte at offset 98840 is the second gate; a nonzero value also chooses the
                // clearing path.
                ctx.R0 = Memory.Read8(ctx.R0, 3507409166u);
                uint secondFlag = ctx.R0;
                uint secondRhs = 0;
                uint secondDiff = secondFlag - secondRhs;
                // The flags are set as a compare with zero would leave them, and only Z decides
                // the branch.
                ctx.N = unchecked((int)(secondDiff) < 0);
                ctx.Z = (secondDiff == 0);
                ctx.C = secondFlag >= secondRhs;
                ctx.V = unchecked((int)(((secondFlag) ^ (secondRhs)) & ((secondFlag) ^ (secondDiff))) < 0);
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The return address for the call, with bit 0 set. TryResumeAt below is given
                    // the same address with that bit cleared.
                    ctx.R14 = 0x0803F9F3;
                    Funcs.sub_800EC74(ctx);
                    // If an unwind is in progress and Recomp.TryResumeAt does not accept this
                    // call's return point, the method returns at once. That skips the rest,
                    // including the stack pops.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134478322)) { return; }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left 24 keeps only the low byte of the result for the zero test, so
                    // a return of 0x100 counts as zero.
                    ctx.R0 = (uint)(ctx.R0 << 24);
                    uint shiftedResult = ctx.R0;
                    ctx.Z = shiftedResult == 0;
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint entity = ctx.R4;
                        ctx.Z = entity == 0;
                        // A zero word at offset 98808 leaves R5 at 0, which selects the clearing
                        // path without calling GetEntityType.
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint addLhs = ctx.R4;
                            uint addRhs = 0;
                            // Adding 0 just moves R4 into R0 as the call argument. The flags it
                            // sets are not read before the call.
                            uint addSum = addLhs + addRhs;
                            ctx.N = unchecked((int)(addSum) < 0);
                            ctx.Z = (addSum == 0);
                            ctx.C = addSum < addLhs;
                            ctx.V = unchecked((int)(((addLhs) ^ (addSum)) & ((addRhs) ^ (addSum))) < 0);
                            ctx.R0 = addSum;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0803FA03;
                            Funcs.GetEntityType(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134478338)) { return; }
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Only a type of exactly 1 sets R5. A type of 2, for example, gives
                            // typeMinusOne 1 and leaves R5 at 0.
                            uint typeMinusOne = ctx.R0 - 1;
                            ctx.Z = typeMinusOne == 0;
                            if (!ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R5 = 1;
                            }
                        }
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint matchLhs = ctx.R5;
                        uint matchRhs = 0;
                        uint matchDiff = matchLhs - matchRhs;
                        ctx.N = unchecked((int)(matchDiff) < 0);
                        ctx.Z = (matchDiff == 0);
                        ctx.C = matchLhs >= matchRhs;
                        ctx.V = unchecked((int)(((matchLhs) ^ (matchRhs)) & ((matchLhs) ^ (matchDiff))) < 0);
                        // R5 nonzero means type 1 was seen. This is the one case that skips the
                        // clear and calls sub_803FB74 instead.
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            skipClear = true;
                        }
                    }
                }
            }
            // Clearing path: zero halfwords are written from 0x0202B03A, two bytes past
            // 0x0202B038.
            if (!skipClear) {
                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R0 = unchecked((uint)(0x0202B038));
                ctx.R2 = 0;
                ctx.R1 = 28;
                ctx.R0 += 2;
                // R1 counts down from 28, and the loop leaves once the decremented count is
                // negative (N != V after the compare with 0). Writes happen for counts 28 through
                // 0, so 29 halfwords are zeroed, from 0x0202B03A through 0x0202B072.
                while (true) {
                    Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    // Pending events are checked on each pass, as at entry.
                    if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                    Write16(ctx.R0, unchecked((ushort)(ctx.R2)));
                    ctx.R0 += 2;
                    ctx.R1 = ctx.R1 - 1;
                    uint counter = ctx.R1;
                    uint counterRhs = 0;
                    uint counterDiff = counter - counterRhs;
                    ctx.N = unchecked((int)(counterDiff) < 0);
                    ctx.Z = (counterDiff == 0);
                    ctx.C = counter >= counterRhs;
                    ctx.V = unchecked((int)(((counter) ^ (counterRhs)) & ((counter) ^ (counterDiff))) < 0);
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803FA23;
                // sub_803F38C runs only after the whole block has been zeroed.
                Funcs.sub_803F38C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134478370)) { return; }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803FA3D;
                // This is the alternative to the clear, reached only in the type-1 case.
                Funcs.sub_803FB74(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134478396)) { return; }
            }
            Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 2, 1);
            // Both paths join here. The byte at 0x020274A5 is set to 1, and N and Z are left as a
            // move of 1 leaves them.
            ctx.R1 = unchecked((uint)(0x020274A5));
            uint one = 1;
            ctx.N = unchecked((int)(one) < 0);
            ctx.Z = (one == 0);
            ctx.R0 = one;
            Memory.Write8(ctx.R1, unchecked((byte)(ctx.R0)));
            uint popSp = ctx.R13;
            uint popBase = popSp;
            // Restores R4 and R5 from the two lowest pushed words. The third word, the saved R14,
            // is then read as the jump target.
            ctx.R4 = Memory.Read32(popBase, 1191200512u);
            ctx.R5 = Memory.Read32(popBase + 4, 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(popBase, 2);
            ctx.R13 = popSp + 8;
            uint returnSp = ctx.R13;
            uint returnSlot = returnSp;
            ctx.R0 = Memory.Read32(returnSlot, 1957000357u);
            ctx.R13 = returnSp + 4;
            uint jumpTarget = ctx.R0;
            Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // A popped target equal to the entry return address is a plain return to the C#
            // caller. Otherwise, a target in this routine's own range throws Recomp.JumpError and
            // any other target goes to Recomp.IndirectJump. The unsigned subtraction covers both
            // ends with one test: a target below 134478286 wraps to a huge value and fails the <
            // 126 check.
            if ((jumpTarget & 0xFFFFFFFE) != returnTarget) {
                if ((jumpTarget & 0xFFFFFFFE) - 134478286 < 126) { throw Recomp.JumpError("sub_803F9CC", 134478406, jumpTarget); }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// If R0 equals the signed halfword at offset 98854 of the pointer at 0x0203B418 and R1
        /// equals the one at offset 98856, nothing is drawn. Otherwise both are stored, R1 values
        /// above 95 are scaled down to 96, 12 rows are written to 0x03001018, and a copy of them is
        /// scheduled.
        /// </summary>
        public static void sub_803FA4C(RecompContext ctx) {
            uint returnTarget = ctx.R14 & 0xFFFFFFFE;
            Cycles += 12 + CPUTiming.ROMFetch(14, 9, 8, 10, 5);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint entrySp = ctx.R13;
            // Pushes R4–R7 and R14 (20 bytes). R8–R10 are then moved into R5–R7 and pushed as a
            // second 12-byte group below them, which the end of the method pops first.
            uint pushBase = entrySp - 20;
            Write32(pushBase, unchecked((uint)(ctx.R4)));
            Write32(pushBase + 4, unchecked((uint)(ctx.R5)));
            Write32(pushBase + 8, unchecked((uint)(ctx.R6)));
            Write32(pushBase + 12, unchecked((uint)(ctx.R7)));
            Write32(pushBase + 16, unchecked((uint)(ctx.R14)));
            Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = entrySp - 20;
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint highSp = ctx.R13;
            uint highBase = highSp - 12;
            Write32(highBase, unchecked((uint)(ctx.R5)));
            Write32(highBase + 4, unchecked((uint)(ctx.R6)));
            Write32(highBase + 8, unchecked((uint)(ctx.R7)));
            Cycles -= CPUTiming.SequentialSaving(highBase, 3);
            ctx.R13 = highSp - 12;
            // Reserves 40 bytes of locals: sp+0 to sp+35 hold the 9-word table and sp+36 holds the
            // field base address.
            ctx.R13 = (uint)((ctx.R13 - 40));
            ctx.R4 = ctx.R0;
            ctx.R8 = ctx.R1;
            // Shifting left 24 and then logically right 24 keeps only the low byte of R2, so 0x1FF
            // becomes 0xFF. R12 holds this mode byte until the mode test.
            ctx.R2 = (uint)(ctx.R2 << 24);
            ctx.R2 = (uint)(ctx.R2 >> 24);
            ctx.R12 = ctx.R2;
            ctx.R0 = unchecked((uint)(0x0203B418));
            // R3 is the pointer stored at 0x0203B418. sp+36 receives R3 + 98792, the base for the
            // halfword at +62.
            ctx.R3 = Word(ctx.R0, 404232216u);
            ctx.R0 = unchecked((uint)(98792));
            ctx.R0 = (uint)((ctx.R3 + ctx.R0));
            Memory.Write32(ctx.R13 + 36, unchecked((uint)(ctx.R0)));
            // R7 is the write cursor for the row buffer at 0x03001018 and advances 4 bytes per
            // stored word.
            ctx.R7 = unchecked((uint)(0x03001018));
            ctx.R1 = ctx.R13;
            ctx.R0 = unchecked((uint)(0x080F6490));
            // Copies 36 bytes, three groups of three words, from ROM 0x080F6490 to sp+0. The row
            // loop reads these nine words as table[0] through table[8].
            uint source0 = ctx.R0;
            uint sourceAddr0 = source0;
            ctx.R2 = Memory.Read32(sourceAddr0, 3362048100u);
            ctx.R5 = Memory.Read32(sourceAddr0 + 4, 3362048100u);
            ctx.R6 = Memory.Read32(sourceAddr0 + 8, 3362048100u);
            Cycles -= CPUTiming.SequentialSaving(sourceAddr0, 3);
            ctx.R0 = (uint)(source0 + 12);
            uint dest0 = ctx.R1;
            uint destAddr0 = dest0;
            Memory.Write32(destAddr0, unchecked((uint)(ctx.R2)));
            Memory.Write32(destAddr0 + 4, unchecked((uint)(ctx.R5)));
            Memory.Write32(destAddr0 + 8, unchecked((uint)(ctx.R6)));
            Cycles -= CPUTiming.SequentialSaving(destAddr0, 3);
            ctx.R1 = (uint)(dest0 + 12);
            uint source1 = ctx.R0;
            uint sourceAddr1 = source1;
            ctx.R2 = Memory.Read32(sourceAddr1, 3362048100u);
            ctx.R5 = Memory.Read32(sourceAddr1 + 4, 3362048100u);
            ctx.R6 = Memory.Read32(sourceAddr1 + 8, 3362048100u);
            Cycles -= CPUTiming.SequentialSaving(sourceAddr1, 3);
            ctx.R0 = (uint)(source1 + 12);
            uint dest1 = ctx.R1;
            uint destAddr1 = dest1;
            Memory.Write32(destAddr1, unchecked((uint)(ctx.R2)));
            Memory.Write32(destAddr1 + 4, unchecked((uint)(ctx.R5)));
            Memory.Write32(destAddr1 + 8, unchecked((uint)(ctx.R6)));
            Cycles -= CPUTiming.SequentialSaving(destAddr1, 3);
            ctx.R1 = (uint)(dest1 + 12);
            uint source2 = ctx.R0;
            uint sourceAddr2 = source2;
            ctx.R2 = Memory.Read32(sourceAddr2, 1211582519u);
            ctx.R5 = Memory.Read32(sourceAddr2 + 4, 1211582519u);
            ctx.R6 = Memory.Read32(sourceAddr2 + 8, 1211582519u);
            Cycles -= CPUTiming.SequentialSaving(sourceAddr2, 3);
            ctx.R0 = (uint)(source2 + 12);
            uint dest2 = ctx.R1;
            uint destAddr2 = dest2;
            Memory.Write32(destAddr2, unchecked((uint)(ctx.R2)));
            Memory.Write32(destAddr2 + 4, unchecked((uint)(ctx.R5)));
            Memory.Write32(destAddr2 + 8, unchecked((uint)(ctx.R6)));
            Cycles -= CPUTiming.SequentialSaving(destAddr2, 3);
            ctx.R1 = (uint)(dest2 + 12);
            // R10 and R9 hold fill patterns that repeat one nibble in all eight positions. R9 is
            // replaced below when the mode byte is zero.
            ctx.R0 = 0x22222222;
            ctx.R10 = ctx.R0;
            ctx.R1 = 0x44444444;
            ctx.R9 = ctx.R1;
            ctx.R2 = Word(ctx.R13 + 36, 1599102800u);
            ctx.R5 = 62;
            // The signed halfword at base + 62 (offset 98854) is compared with R0. Equal values
            // lead to a second compare of R1 with the halfword at offset 98856.
            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R5, 3506819333u);
            uint firstDiff = ctx.R4 - ctx.R0;
            ctx.Z = firstDiff == 0;
            bool unchanged = false;
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                ctx.R6 = unchecked((uint)(98856));
                ctx.R0 = (uint)((ctx.R3 + ctx.R6));
                ctx.R1 = 0;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 3494826062u);
                uint secondLhs = ctx.R8;
                uint secondRhs = ctx.R0;
                uint secondDiff = secondLhs - secondRhs;
                ctx.N = unchecked((int)(secondDiff) < 0);
                ctx.Z = (secondDiff == 0);
                ctx.C = secondLhs >= secondRhs;
                ctx.V = unchecked((int)(((secondLhs) ^ (secondRhs)) & ((secondLhs) ^ (secondDiff))) < 0);
                // Both matching means the stored pair is unchanged, so the row build and the copy
                // are skipped entirely.
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    unchanged = true;
                }
            }
            if (!unchanged) {
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = ctx.R12;
                uint mode = ctx.R2;
                ctx.Z = mode == 0;
                // A mode byte of zero switches R9 to 0x55555555; any other value keeps 0x44444444.
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R5 = 0x55555555;
                    ctx.R9 = ctx.R5;
                }
                Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
                ctx.R6 = Word(ctx.R13 + 36, 1227770158u);
                // Stores R0 and R1 as halfwords so the next call with the same pair returns early.
                // Only the low 16 bits are kept and the compare reads them back sign-extended, so
                // a value outside -32768..32767 will not match its stored copy next time.
                Memory.Write16(ctx.R6 + 62, unchecked((ushort)(ctx.R4)));
                ctx.R1 = unchecked((uint)(98856));
                ctx.R0 = (uint)((ctx.R3 + ctx.R1));
                ctx.R2 = ctx.R8;
                Memory.Write16(ctx.R0, unchecked((ushort)(ctx.R2)));
                // R5 takes R1 as the row limit. R4 keeps R0 unless the scaling below replaces it.
                ctx.R5 = ctx.R8;
                uint limitLhs = ctx.R5;
                uint limitRhs = 95;
                uint limitDiff = limitLhs - limitRhs;
                ctx.N = unchecked((int)(limitDiff) < 0);
                ctx.Z = (limitDiff == 0);
                ctx.V = unchecked((int)(((limitLhs) ^ (limitRhs)) & ((limitLhs) ^ (limitDiff))) < 0);
                // A signed R1 of 95 or less leaves R4 and R5 as given. Larger values set R5 to 96
                // and scale R4 to match.
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    ctx.R5 = 96;
                    // Computes R0 = R4 * 2 + R4 and then shifts it left 5, giving R4 * 96; for R4
                    // = 50 that is 4800.
                    ctx.R0 = (uint)(ctx.R4 << 1);
                    uint doubled = ctx.R0;
                    uint original = ctx.R4;
                    uint tripled = doubled + original;
                    ctx.V = unchecked((int)(((doubled) ^ (tripled)) & ((original) ^ (tripled))) < 0);
                    ctx.R0 = tripled;
                    uint scaled = ctx.R0 << 5;
                    ctx.N = unchecked((int)(scaled) < 0);
                    ctx.Z = (scaled == 0);
                    // Carry is bit 27 of the unshifted value, the last bit pushed out by a shift
                    // left of 5.
                    ctx.C = (ctx.R0 & 0x8000000u) != 0;
                    ctx.R0 = scaled;
                    ctx.R1 = ctx.R8;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0803FAC7;
                    // __divsi3 divides R0 by R1 and returns the signed quotient in R0. With R4 =
                    // 50 and R1 = 200, the new R4 is 4800 / 200 = 24, the same share of 96.
                    Funcs.__divsi3(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134478534)) { return; }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = ctx.R0;
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R8 now holds 0, used for the first and last word of each row. R12 = 88 counts
                // the rows down by 8.
                ctx.R3 = 0;
                ctx.R8 = ctx.R3;
                ctx.R6 = unchecked((uint)(88));
                ctx.R12 = ctx.R6;
                // Each pass writes one 32-byte row and moves R4 and R5 down by 8. R12 runs 88, 80,
                // …, 0, -8, and the loop leaves once it is negative, so 12 rows (384 bytes) are
                // written.
                while (true) {
                    Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R6 = 0x77777777;
                    // R2 and R0 become R4 and R5 capped at 8 (a signed value above 7 gives 8).
                    // These are the table indices for this row.
                    ctx.R2 = ctx.R4;
                    ctx.R0 = ctx.R5;
                    uint firstIndex = ctx.R4;
                    uint firstLimit = 7;
                    uint firstIndexDiff = firstIndex - firstLimit;
                    ctx.N = unchecked((int)(firstIndexDiff) < 0);
                    ctx.Z = (firstIndexDiff == 0);
                    ctx.V = unchecked((int)(((firstIndex) ^ (firstLimit)) & ((firstIndex) ^ (firstIndexDiff))) < 0);
                    if (ctx.Z || ctx.N != ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 8;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint secondIndex = ctx.R5;
                    uint secondLimit = 7;
                    uint secondIndexDiff = secondIndex - secondLimit;
                    ctx.N = unchecked((int)(secondIndexDiff) < 0);
                    ctx.Z = (secondIndexDiff == 0);
                    ctx.V = unchecked((int)(((secondIndex) ^ (secondLimit)) & ((secondIndex) ^ (secondIndexDiff))) < 0);
                    if (ctx.Z || ctx.N != ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 8;
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(16, 1, 2, 8, 1);
                    // R1 = sp + 4 * capped R5 and R0 = sp + 4 * capped R4, so R3 =
                    // table[min(R5,8)] and R2 = table[min(R4,8)].
                    ctx.R0 = (uint)(ctx.R0 << 2);
                    ctx.R3 = ctx.R13;
                    ctx.R1 = (uint)((ctx.R3 + ctx.R0));
                    ctx.R0 = (uint)(ctx.R2 << 2);
                    ctx.R0 = (uint)((ctx.R0 + ctx.R13));
                    ctx.R2 = Word(ctx.R0, 471407641u);
                    ctx.R3 = Word(ctx.R1, 1133593489u);
                    ctx.R1 = ctx.R3;
                    // Bits set in R5's entry but not in R4's take the R10 pattern, bits set in
                    // R4's entry take the R9 pattern, and the two are merged into R0. R6 becomes
                    // R5's entry masked with 0x77777777.
                    ctx.R1 = (uint)(ctx.R1 & ~ctx.R2);
                    ctx.R0 = ctx.R10;
                    ctx.R1 = (uint)(ctx.R1 & ctx.R0);
                    ctx.R0 = ctx.R9;
                    ctx.R0 = (uint)(ctx.R0 & ctx.R2);
                    ctx.R0 = (uint)(ctx.R0 | ctx.R1);
                    ctx.R6 = (uint)(ctx.R6 & ctx.R3);
                    ctx.R1 = ctx.R8;
                    // Each row is laid out as 0, R6, R0, R0, R0, R0, R6, 0.
                    uint rowDest0 = ctx.R7;
                    Memory.Write32(rowDest0, unchecked((uint)(ctx.R1)));
                    ctx.R7 = (uint)(rowDest0 + 4);
                    uint rowDest1 = ctx.R7;
                    Memory.Write32(rowDest1, unchecked((uint)(ctx.R6)));
                    ctx.R7 = (uint)(rowDest1 + 4);
                    uint rowDest2 = ctx.R7;
                    Memory.Write32(rowDest2, unchecked((uint)(ctx.R0)));
                    ctx.R7 = (uint)(rowDest2 + 4);
                    uint rowDest3 = ctx.R7;
                    Memory.Write32(rowDest3, unchecked((uint)(ctx.R0)));
                    ctx.R7 = (uint)(rowDest3 + 4);
                    uint rowDest4 = ctx.R7;
                    Memory.Write32(rowDest4, unchecked((uint)(ctx.R0)));
                    ctx.R7 = (uint)(rowDest4 + 4);
                    uint rowDest5 = ctx.R7;
                    Memory.Write32(rowDest5, unchecked((uint)(ctx.R0)));
                    ctx.R7 = (uint)(rowDest5 + 4);
                    uint rowDest6 = ctx.R7;
                    Memory.Write32(rowDest6, unchecked((uint)(ctx.R6)));
                    ctx.R7 = (uint)(rowDest6 + 4);
                    uint rowDest7 = ctx.R7;
                    Memory.Write32(rowDest7, unchecked((uint)(ctx.R1)));
                    ctx.R7 = (uint)(rowDest7 + 4);
                    // Both counts step to the next row of 8 and are clamped to 0 if negative, so
                    // later rows use table[0]. For example, R4 = 20 and R5 = 40 give index pairs
                    // (8,8), (8,8), (4,8), (0,8), (0,8), then (0,0) for every remaining row.
                    ctx.R4 = (uint)((ctx.R4 - 8));
                    ctx.R5 = (uint)((ctx.R5 - 8));
                    uint firstRemaining = ctx.R4;
                    uint firstZero = 0;
                    uint firstRemainingDiff = firstRemaining - firstZero;
                    ctx.N = unchecked((int)(firstRemainingDiff) < 0);
                    ctx.V = unchecked((int)(((firstRemaining) ^ (firstZero)) & ((firstRemaining) ^ (firstRemainingDiff))) < 0);
                    if (ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 0;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint secondRemaining = ctx.R5;
                    uint secondZero = 0;
                    uint secondRemainingDiff = secondRemaining - secondZero;
                    ctx.N = unchecked((int)(secondRemainingDiff) < 0);
                    ctx.V = unchecked((int)(((secondRemaining) ^ (secondZero)) & ((secondRemaining) ^ (secondRemainingDiff))) < 0);
                    if (ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 0;
                    }
                    Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R2 = 8;
                    // R12 is reduced by 8 by adding -8.
                    ctx.R2 = 0 - ctx.R2;
                    ctx.R12 = (uint)((ctx.R12 + ctx.R2));
                    ctx.R3 = ctx.R12;
                    uint rowsLeft = ctx.R3;
                    uint rowsZero = 0;
                    uint rowsDiff = rowsLeft - rowsZero;
                    ctx.N = unchecked((int)(rowsDiff) < 0);
                    ctx.V = unchecked((int)(((rowsLeft) ^ (rowsZero)) & ((rowsLeft) ^ (rowsDiff))) < 0);
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 2 + CPUTiming.ROMFetch(3, 2, 3, 0, 2);
                // Schedules a copy from the row buffer at 0x03001018 to 0x06005980. R2 = 192 << 1
                // = 384 bytes, exactly the 12 rows just written.
                ctx.R0 = unchecked((uint)(0x06005980));
                ctx.R2 = 192;
                uint copySize = ctx.R2 << 1;
                ctx.N = unchecked((int)(copySize) < 0);
                ctx.Z = (copySize == 0);
                // Carry is bit 31 of the value before the shift by 1.
                ctx.C = (ctx.R2 & 0x80000000u) != 0;
                ctx.R2 = copySize;
                ctx.R1 = unchecked((uint)(0x03001018));
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803FB3B;
                Funcs.ScheduleMemCopy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134478650)) { return; }
            }
            Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Frees the 40 bytes of locals, pops the saved R8–R10 through R3–R5 and moves them
            // back, then restores R4–R7.
            ctx.R13 = (uint)((ctx.R13 + 40));
            uint highPopSp = ctx.R13;
            uint highPopBase = highPopSp;
            ctx.R3 = Memory.Read32(highPopBase, 1184974497u);
            ctx.R4 = Memory.Read32(highPopBase + 4, 1184974497u);
            ctx.R5 = Memory.Read32(highPopBase + 8, 1184974497u);
            Cycles -= CPUTiming.SequentialSaving(highPopBase, 3);
            ctx.R13 = highPopSp + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = unchecked((uint)(ctx.R4));
            ctx.R10 = unchecked((uint)(ctx.R5));
            uint popSp = ctx.R13;
            uint popBase = popSp;
            ctx.R4 = Memory.Read32(popBase, 1191200512u);
            ctx.R5 = Memory.Read32(popBase + 4, 1191200512u);
            ctx.R6 = Memory.Read32(popBase + 8, 1191200512u);
            ctx.R7 = Memory.Read32(popBase + 12, 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popSp + 16;
            uint returnSp = ctx.R13;
            uint returnSlot = returnSp;
            // The last pushed word, the entry R14, is read here as the return target.
            ctx.R0 = Memory.Read32(returnSlot, 0u);
            ctx.R13 = returnSp + 4;
            uint jumpTarget = ctx.R0;
            Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // This is the same return check as in sub_803F9CC. Here the jump-error range is the
            // 294 bytes starting at 134478414.
            if ((jumpTarget & 0xFFFFFFFE) != returnTarget) {
                if ((jumpTarget & 0xFFFFFFFE) - 134478414 < 294) { throw Recomp.JumpError("sub_803FA4C", 134478664, jumpTarget); }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
#pragma warning restore IDE1006
