/*
 * Two routines that carry out ARM Thumb code on the registers held in a RecompContext. Each step's
 * fetch cost is added to Scheduler.Cycles, and Recomp.HandleEvents runs whenever that count
 * reaches Scheduler.NextEvent. sub_8021664 reads a mode word from memory, walks indices 1 through
 * 57 (0x39), writes each index that qualifies as a byte into a buffer and returns how many it
 * wrote. sub_8021700 takes the mode in R0 and runs the same per-mode tests, returning 1 only when
 * sub_8021664 under that mode would write nothing (given the same memory and the same results from
 * the routines it calls). Both read the byte table whose address is the word at 0x0203B468, and in
 * mode 2 both call GetFriendAreaUnlockCondition and CheckQuest; if an unwind cannot resume after
 * either call, the method returns at once.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Mode 0 writes all 57 indices, mode 1 writes indices whose table byte is non-zero, mode 2
        /// writes zero-byte indices that pass the unlock checks, and any higher mode writes none;
        /// R0 returns the count kept in R5.
        /// </summary>
        public static void sub_8021664(RecompContext ctx) {
            // R14 is captured before the calls below overwrite it, so the final branch can tell a
            // plain return from a jump elsewhere.
            uint argRegister = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // The four registers go below the old stack pointer in ascending order, and R13 is
            // moved only after all four stores.
            uint sp4 = ctx.R13 - 0x10;
            // push {r4, r5, r6, lr}
            Memory.Write32(sp4 + 0, ctx.R4);
            Memory.Write32(sp4 + 4, ctx.R5);
            Memory.Write32(sp4 + 8, ctx.R6);
            Memory.Write32(sp4 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp4, 4);
            ctx.R13 = sp - 0x10;

            // R5 counts the indices written and is also the next write offset into the buffer.
            ctx.R5 = 0;
            ctx.R1 = 0x0203B280;
            ctx.R0 = Loads.Word(ctx.R1, 0x28012801);
            // The mode is the word at offset 0x3C from the pointer stored at 0x0203B280; that same
            // pointer is later used as the start of the output buffer.
            ctx.R0 = Loads.Word(ctx.R0 + 0x3C, 0xD00FD00F);
            ctx.Z = ctx.R0 - 1 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
                ctx.R4 = 1;
                ctx.R2 = 0x0203B468;
                // The body runs for R4 = 1 through 57; the exit test fires only when R4, after
                // being incremented, is signed-greater than 0x39.
                while (true) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // The table's base address is read again on every pass instead of being held
                    // in a register.
                    ctx.R0 = Loads.Word(ctx.R2, 0x78007800);
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD003D003);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                        // The buffer pointer is read again at each write, so the byte for the nth
                        // qualifying index lands at pointer + n - 1.
                        ctx.R0 = Loads.Word(ctx.R1, 0x70047004);
                        ctx.R0 = ctx.R0 + ctx.R5;
                        Memory.Write8(ctx.R0, (byte)(ctx.R4));
                        ctx.R5 = ctx.R5 + 1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1;
                    uint index = ctx.R4;
                    uint diff = index - 0x39;
                    // N, Z and V are computed exactly as for the compare so that the break
                    // condition (Z clear and N equal to V) matches a signed greater-than; with R4
                    // = 0x3A the difference is 1, so the loop exits.
                    ctx.N = (int)diff < 0; ctx.Z = diff == 0; ctx.V = (((index ^ 0x39) & (index ^ diff)) & 0x80000000) != 0;
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Carry clear on a compare with 1 means the unsigned mode is below 1, so this
                // branch handles only mode 0.
                ctx.C = ctx.R0 >= 1u;
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 1;
                    // Every index is written without any test, so R5 finishes at 57.
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = Loads.Word(ctx.R1, 0x70047004);
                        ctx.R0 = ctx.R0 + ctx.R5;
                        Memory.Write8(ctx.R0, (byte)(ctx.R4));
                        ctx.R5 = ctx.R5 + 1;
                        ctx.R4 = ctx.R4 + 1;
                        uint index = ctx.R4;
                        uint diff = index - 0x39;
                        ctx.N = (int)diff < 0; ctx.Z = diff == 0; ctx.V = (((index ^ 0x39) & (index ^ diff)) & 0x80000000) != 0;
                        if (!ctx.Z && ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Reaching here means the mode is at least 2; exactly 2 runs the unlock checks
                    // and anything larger falls through with R5 still 0.
                    ctx.Z = ctx.R0 - 2 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = 1;
                        // The buffer pointer's address is kept in R6 because R1 is not preserved
                        // across calls under the ARM calling convention.
                        ctx.R6 = ctx.R1;
                        while (true) {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R0 = 0x0203B468;
                            ctx.R0 = Loads.Word(ctx.R0, 0x78007800);
                            ctx.R0 = ctx.R0 + ctx.R4;
                            ctx.R0 = Memory.Read8(ctx.R0, 0xD113D113);
                            ctx.Z = ctx.R0 == 0;
                            ctx.V = false;
                            // A non-zero table byte skips the index, the opposite of the mode 1
                            // test.
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                // Shifting left then right by 24 keeps only the low byte; since R4
                                // never exceeds 57, the value is unchanged, for example 0x39
                                // becomes 0x39000000 and then 0x39 again. Carry takes bit 23 of
                                // the shifted value, which is always 0 here.
                                ctx.R0 = ctx.R4 << 24;
                                uint areaId = ctx.R0 >> 24;
                                ctx.N = (int)areaId < 0; ctx.Z = areaId == 0; ctx.C = (ctx.R0 & 0x00800000) != 0;
                                ctx.R0 = areaId;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // R14 is given the return address with bit 0 set to mark Thumb
                                // state, while TryResumeAt is passed the even address.
                                ctx.R14 = 0x080216CD; Funcs.GetFriendAreaUnlockCondition(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080216CC)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                // The callee's result is cut to its low byte, so a return of 0x101
                                // counts as condition 1.
                                ctx.R0 = ctx.R0 << 24;
                                ctx.R0 = ctx.R0 >> 24;
                                ctx.Z = ctx.R0 == 0;
                                bool addArea;
                                // Condition 0 writes the index, condition 1 depends on CheckQuest,
                                // and any other value skips it.
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    addArea = true;
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    uint condition = ctx.R0;
                                    uint conditionDiff = condition - 1;
                                    ctx.Z = conditionDiff == 0; ctx.C = condition >= 1u; ctx.V = (((condition ^ 1) & (condition ^ conditionDiff)) & 0x80000000) != 0;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        addArea = false;
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = 6;
                                        ctx.N = false; ctx.Z = false;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x080216DF; Funcs.CheckQuest(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080216DE)) { return; }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        // Only the low byte of CheckQuest's result is tested; for
                                        // example 0x100 shifts to zero and the index is skipped.
                                        ctx.R0 = ctx.R0 << 24;
                                        ctx.Z = ctx.R0 == 0;
                                        if (ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            addArea = false;
                                        } else {
                                            addArea = true;
                                        }
                                    }
                                }
                                if (addArea) {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                                    ctx.R0 = Loads.Word(ctx.R6, 0x70047004);
                                    ctx.R0 = ctx.R0 + ctx.R5;
                                    Memory.Write8(ctx.R0, (byte)(ctx.R4));
                                    ctx.R5 = ctx.R5 + 1;
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R4 = ctx.R4 + 1;
                            uint index = ctx.R4;
                            uint diff = index - 0x39;
                            ctx.N = (int)diff < 0; ctx.Z = diff == 0; ctx.V = (((index ^ 0x39) & (index ^ diff)) & 0x80000000) != 0;
                            if (!ctx.Z && ctx.N == ctx.V) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        // A mode above 2 runs no loop, so the count returned is 0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // adds r0, r5, #0
            ctx.R0 = ctx.R5;
            // The flags match an add of zero, so callers can test Z for an empty result.
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
            // pop {r4, r5, r6}
            uint popSp = ctx.R13;
            // The saved R4–R6 are restored from the three lowest slots, leaving the saved return
            // address at the new R13.
            ctx.R4 = Memory.Read32(popSp + 0, 0x47084708);
            ctx.R5 = Memory.Read32(popSp + 4, 0x47084708);
            ctx.R6 = Memory.Read32(popSp + 8, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popSp, 3);
            ctx.R13 = popSp + 12;
            // pop {r1}
            ctx.R1 = Memory.Read32(ctx.R13, 0);
            ctx.R13 += 4;
            // bx r1
            uint jumpAddr = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 1) != 0);
            // A target equal to the entry R14 is an ordinary return from this C# method. A target
            // inside this routine's own span, 0x08021666 up to 0x08021700, raises JumpError, and
            // any other target goes through Recomp.IndirectJump.
            if ((jumpAddr & ~1u) != argRegister) {
                if ((jumpAddr & ~1u) - 0x08021666u < 0x9Au)
                    throw Recomp.JumpError("sub_8021664", 0x080216F8, jumpAddr);
                Recomp.IndirectJump(ctx, jumpAddr);
            }
        }

        /// <summary>
        /// Mode 1 returns 0 on the first non-zero table byte, mode 0 always returns 0, mode 2
        /// returns 0 on the first index that sub_8021664 would write, and modes above 2 return 1.
        /// Every full scan that finds nothing returns 1.
        /// </summary>
        public static void sub_8021700(RecompContext ctx) {
            uint argRegister = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint sp4 = ctx.R13 - 0x8;
            // push {r4, lr}
            Memory.Write32(sp4 + 0, ctx.R4);
            Memory.Write32(sp4 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp4, 2);
            ctx.R13 = sp - 0x8;

            bool returnZero;
            // Unlike sub_8021664, the mode comes from R0 as passed by the caller instead of being
            // read from memory.
            ctx.Z = ctx.R0 - 1 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 0, 1, 1);
                ctx.R4 = 1;
                ctx.R0 = 0x0203B468;
                // The table base is read once before the loop and kept in R1, because this loop
                // makes no calls that could disturb it.
                ctx.R1 = Loads.Word(ctx.R0, 0x78007800);
                returnZero = false;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R1 + ctx.R4;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD11AD11A);
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = true;
                    ctx.V = false;
                    // One non-zero byte is enough to return 0; the scan stops there and skips the
                    // exit fetch costs at the end of the loop.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        returnZero = true;
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1;
                    uint index = ctx.R4;
                    uint diff = index - 0x39;
                    ctx.N = (int)diff < 0; ctx.Z = diff == 0; ctx.C = index >= 0x39u; ctx.V = (((index ^ 0x39) & (index ^ diff)) & 0x80000000) != 0;
                    // The exit test is the same signed greater-than as in sub_8021664, so a scan
                    // with nothing found covers indices 1 through 57 and falls through to return
                    // 1.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                if (!returnZero) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint mode = ctx.R0;
                uint modeDiff = mode - 1;
                ctx.C = mode >= 1u; ctx.V = (((mode ^ 1) & (mode ^ modeDiff)) & 0x80000000) != 0;
                // Carry clear here means mode 0, which always returns 0 because sub_8021664 would
                // write all 57 indices.
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    returnZero = true;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    modeDiff = mode - 2;
                    ctx.Z = modeDiff == 0; ctx.C = mode >= 2u; ctx.V = (((mode ^ 2) & (mode ^ modeDiff)) & 0x80000000) != 0;
                    // A mode above 2 returns 1 with no scan, matching an empty list.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        returnZero = false;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // The table base is reloaded on every pass here because R1 is not
                        // preserved across the calls inside the loop.
                        ctx.R4 = 1;
                        returnZero = false;
                        while (true) {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R0 = 0x0203B468;
                            ctx.R0 = Loads.Word(ctx.R0, 0x78007800);
                            ctx.R0 = ctx.R0 + ctx.R4;
                            ctx.R0 = Memory.Read8(ctx.R0, 0xD114D114);
                            ctx.Z = ctx.R0 == 0;
                            ctx.V = false;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R4 << 24;
                                uint areaId = ctx.R0 >> 24;
                                ctx.N = (int)areaId < 0; ctx.Z = areaId == 0; ctx.C = (ctx.R0 & 0x00800000) != 0;
                                ctx.R0 = areaId;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // As in sub_8021664, R14 carries the odd return address and the
                                // even one is used for resuming.
                                ctx.R14 = 0x08021743; Funcs.GetFriendAreaUnlockCondition(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08021742)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                ctx.R0 = ctx.R0 >> 24;
                                ctx.Z = ctx.R0 == 0;
                                ctx.C = true;
                                ctx.V = false;
                                // Condition 0 means sub_8021664 would write this index, so the
                                // list is not empty and 0 is returned at once.
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    returnZero = true;
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint condition = ctx.R0;
                                uint conditionDiff = condition - 1;
                                ctx.Z = conditionDiff == 0; ctx.C = condition >= 1u; ctx.V = (((condition ^ 1) & (condition ^ conditionDiff)) & 0x80000000) != 0;
                                // A condition other than 0 or 1 lets the scan go on to the next
                                // index.
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = 6;
                                    ctx.N = false; ctx.Z = false;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x0802175F; Funcs.CheckQuest(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802175E)) { return; }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.Z = ctx.R0 == 0;
                                    ctx.C = true;
                                    ctx.V = false;
                                    // A non-zero low byte from CheckQuest means sub_8021664 would
                                    // write this index, so 0 is returned.
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        returnZero = true;
                                        break;
                                    }
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R4 = ctx.R4 + 1;
                            uint index = ctx.R4;
                            uint diff = index - 0x39;
                            ctx.N = (int)diff < 0; ctx.Z = diff == 0; ctx.C = index >= 0x39u; ctx.V = (((index ^ 0x39) & (index ^ diff)) & 0x80000000) != 0;
                            // This is the same signed greater-than test written as the negation of
                            // less-than-or-equal.
                            if (!(ctx.Z || ctx.N != ctx.V)) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }

            // Only this path checks for pending events before setting R0.
            if (returnZero) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 0;
                ctx.N = false; ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // The flags match a move of 1, with Z clear and N clear.
                ctx.R0 = 1;
                ctx.N = false; ctx.Z = false;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4}
            uint popSp = ctx.R13;
            // Only R4 was saved, so a single word is restored before the return address.
            ctx.R4 = Memory.Read32(popSp, 0x47084708);
            ctx.R13 = popSp + 4;
            // pop {r1}
            ctx.R1 = Memory.Read32(ctx.R13, 0);
            ctx.R13 += 4;
            // bx r1
            uint jumpAddr = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 1) != 0);
            // The return check matches sub_8021664, but here the forbidden span is 0x08021702 up
            // to 0x08021772.
            if ((jumpAddr & ~1u) != argRegister) {
                if ((jumpAddr & ~1u) - 0x08021702u < 0x70u)
                    throw Recomp.JumpError("sub_8021700", 0x08021770, jumpAddr);
                Recomp.IndirectJump(ctx, jumpAddr);
            }
        }
    }
}
