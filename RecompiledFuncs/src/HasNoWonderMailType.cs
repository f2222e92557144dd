/*
 * Emulates two game routines one register-level step at a time, charging CPU cycles to a shared
 * scheduler and running pending events when the count reaches the next event. HasNoWonderMailType
 * checks a type code in R0 and, for codes 0 to 7, picks a case from a word table in memory; each
 * case scans the stored mail list through ScanMailSlots. It returns 0 in R0 when a slot passes the
 * case's test and 1 otherwise. sub_8030D40 allocates a 120-byte structure, stores its pointer at a
 * fixed address and fills a few fields. It calls three helpers, uses CopyThreeWords to copy 24
 * fixed bytes into an entry, and returns 1. Both routines pop the saved link register, then either
 * return plainly or hand the popped address to an indirect jump.
 */
using System;
using AGBModern;
using LibRecomp;

/// <summary>
/// Helpers shared by the two routines below; the file modifier keeps them visible only inside this
/// file.
/// </summary>
file static class MailRoutines {
    // Address of the pointer to the stored mail list
    public const uint MailListPointer = 33797248u;

    // Walks the 32 mail slots (48 bytes each) and reports whether one matches
    public static bool ScanMailSlots(RecompContext ctx, uint listKey, uint slotKey, uint mailType, bool matchWhenDifferent) {
        // R1 counts slots from zero and R2 points at the current slot, loaded from the word at
        // MailListPointer.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 0, 1, 1);
        ctx.R1 = 0u;
        ctx.R0 = MailListPointer;
        ctx.R2 = Loads.Word(ctx.R0, listKey);
        while (true) {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Pending events run between slot checks, so a long scan does not hold them back.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Only byte 0 of each slot is compared; the 48-byte stride skips the rest of the slot.
            ctx.R0 = Memory.Read8(ctx.R2, slotKey);
            uint slotType = ctx.R0;
            uint typeDifference = slotType - mailType;
            ctx.Z = typeDifference == 0u;
            ctx.C = slotType >= mailType;
            ctx.V = (int)((slotType ^ mailType) & (slotType ^ typeDifference)) < 0;
            // With matchWhenDifferent false, this returns on the first slot whose type equals
            // mailType; with true, it returns on the first slot whose type differs. Example:
            // mailType 6 and a slot byte of 6 give Z true, which differs from false, so the scan
            // stops with true.
            if (ctx.Z != matchWhenDifferent) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R2 = ctx.R2 + 48u;
            ctx.R1 = ctx.R1 + 1u;
            uint slotIndex = ctx.R1;
            uint lastSlot = 31u;
            uint indexDifference = slotIndex - lastSlot;
            ctx.N = (int)indexDifference < 0;
            ctx.Z = indexDifference == 0u;
            ctx.C = slotIndex >= lastSlot;
            ctx.V = (int)((slotIndex ^ lastSlot) & (slotIndex ^ indexDifference)) < 0;
            // Signed greater-than test, so indices 0 to 31 are all checked. After slot 31 the
            // index becomes 32; 32 minus 31 is 1, which leaves Z false and N equal to V, so the
            // scan returns false.
            if (!ctx.Z && ctx.N == ctx.V) {
                return false;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
    }

    // ldmia r0!, {r2, r3, r4} followed by stmia r1!, {r2, r3, r4}
    public static void CopyThreeWords(RecompContext ctx, uint readKey) {
        // R0 and R1 are source and destination cursors that each advance by 12, so two calls in a
        // row copy 24 contiguous bytes.
        uint source = ctx.R0;
        ctx.R2 = Memory.Read32(source, readKey);
        ctx.R3 = Memory.Read32(source + 4u, readKey);
        ctx.R4 = Memory.Read32(source + 8u, readKey);
        // Lowers the cycle charge by what SequentialSaving reports for three consecutive accesses
        // starting at this address.
        Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
        ctx.R0 = source + 12u;
        uint destination = ctx.R1;
        Memory.Write32(destination, ctx.R2);
        Memory.Write32(destination + 4u, ctx.R3);
        Memory.Write32(destination + 8u, ctx.R4);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
        ctx.R1 = destination + 12u;
    }
}

namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Leaves 0 in R0 if the mail list holds a slot that passes the selected case's test, and 1
        /// otherwise, including for every type above 7.
        /// </summary>
        public static void HasNoWonderMailType(RecompContext ctx) {
            // The caller's return address with bit 0 cleared; the final pop compares against it to
            // choose between a plain return and an indirect jump.
            uint returnTarget = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {lr}
            uint stackPointer = ctx.R13;
            Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            // cmp r0, #7
            uint mailType = ctx.R0;
            uint highestType = 7u;
            uint typeDifference = mailType - highestType;
            ctx.Z = typeDifference == 0u;
            ctx.C = mailType >= highestType;
            ctx.V = (int)((mailType ^ highestType) & (mailType ^ typeDifference)) < 0;
            bool found;
            // Unsigned compare, so only types 0 to 7 reach the table: C clear means below 7 and Z
            // means exactly 7. A negative R0 reads as a huge unsigned value and takes the else
            // branch.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Type times 4 indexes the word table, so type 3 reads the word at the table base
                // plus 12.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134417464u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint caseTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Set only by the case ending at the table's last target; a miss there skips the
                // extra branch cycles charged after the other cases.
                bool lastCase = false;
                // The table word, with bit 0 cleared, selects the case, and a word matching no
                // case throws through SwitchError.
                switch (caseTarget & 0xFFFFFFFEu) {
                    case 134417496u:
                        // This is the only case that passes matchWhenDifferent true, with type 0,
                        // so it succeeds on the first slot whose type byte is nonzero.
                        found = MailRoutines.ScanMailSlots(ctx, 671098880u, 3512455515u, 0u, true);
                        break;
                    case 134417524u:
                        found = MailRoutines.ScanMailSlots(ctx, 671492102u, 3494760525u, 6u, false);
                        break;
                    case 134417552u:
                        found = MailRoutines.ScanMailSlots(ctx, 671164417u, 3493843007u, 1u, false);
                        break;
                    case 134417580u:
                        found = MailRoutines.ScanMailSlots(ctx, 671229954u, 3492925489u, 2u, false);
                        break;
                    case 134417608u:
                        found = MailRoutines.ScanMailSlots(ctx, 671361028u, 3492007971u, 4u, false);
                        break;
                    case 134417636u:
                        found = MailRoutines.ScanMailSlots(ctx, 671295491u, 3491090453u, 3u, false);
                        break;
                    case 134417664u:
                        found = MailRoutines.ScanMailSlots(ctx, 671426565u, 3490172935u, 5u, false);
                        break;
                    case 134417696u:
                        found = MailRoutines.ScanMailSlots(ctx, 671557639u, 3505901815u, 7u, false);
                        lastCase = true;
                        break;
                    default:
                        throw Recomp.SwitchError("HasNoWonderMailType", 134417456u, caseTarget);
                }
                if (!found && !lastCase) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                found = false;
            }
            // A found slot gives 0 and a miss gives 1, with N and Z set from the result.
            if (found) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint result = 0u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint result = 1u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.R0 = result;
            }
            // pop {r1}; bx r1
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint popPointer = ctx.R13;
            ctx.R1 = Memory.Read32(popPointer, 0u);
            ctx.R13 = popPointer + 4u;
            uint jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            // A popped address other than the caller's is dispatched through IndirectJump, unless
            // it falls inside this routine's own range.
            if ((jumpTarget & 0xFFFFFFFEu) != returnTarget) {
                // The unsigned subtraction makes one compare cover the whole range, since targets
                // below the start wrap to large values and fail it.
                if ((jumpTarget & 0xFFFFFFFEu) - 134417442u < 286u) {
                    throw Recomp.JumpError("HasNoWonderMailType", 134417720u, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// Allocates a 120-byte structure aligned to 8 and records its pointer at the address held
        /// in R6. It stores R0's low byte at offset 12, R1 at offset 16 and an end pointer at
        /// offset 20, then returns 1.
        /// </summary>
        public static void sub_8030D40(RecompContext ctx) {
            uint returnTarget = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {r4, r5, r6, lr}
            uint stackPointer = ctx.R13;
            uint frameBase = stackPointer - 16u;
            Memory.Write32(frameBase, ctx.R4);
            Memory.Write32(frameBase + 4u, ctx.R5);
            Memory.Write32(frameBase + 8u, ctx.R6);
            Memory.Write32(frameBase + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frameBase, 4);
            ctx.R13 = stackPointer - 16u;
            ctx.R4 = ctx.R0;
            // adds r5, r1, #0
            uint count = ctx.R1;
            uint zero = 0u;
            uint countSum = count + zero;
            ctx.V = (int)((count ^ countSum) & (zero ^ countSum)) < 0;
            ctx.R5 = countSum;
            // lsls r4, r4, #24; lsrs r4, r4, #24
            ctx.R4 = ctx.R4 << 24;
            uint lowByte = ctx.R4 >> 24;
            // C takes bit 23 of the shifted value, the last bit pushed out by the right shift.
            ctx.C = (ctx.R4 & 8388608u) != 0u;
            ctx.R4 = lowByte;
            ctx.R6 = 33796900u;
            // MemoryAlloc receives size 120 in R0 and alignment 8 in R1, and its result comes back
            // in R0.
            ctx.R0 = 120u;
            uint alignment = 8u;
            ctx.N = (int)alignment < 0;
            ctx.Z = alignment == 0u;
            ctx.R1 = alignment;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134417749u;
            Funcs.MemoryAlloc(ctx);
            // If a callee left an unwind pending that cannot resume here, this routine stops at
            // once.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134417748u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 2, 0);
            // The pointer is stored through R6 before it is used, so every later reload through R6
            // finds this structure.
            Memory.Write32(ctx.R6, ctx.R0);
            Memory.Write8(ctx.R0 + 12u, (byte)ctx.R4);
            ctx.R0 = Loads.Word(ctx.R6, 4195351055u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134417759u;
            Funcs.ResetTouchScreenMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134417758u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            ctx.R0 = Loads.Word(ctx.R6, 6881385u);
            Memory.Write32(ctx.R0 + 16u, ctx.R5);
            // R1 becomes base + 24 + count × 24 by way of count × 3 × 8. Example: a count of 4
            // gives 96 + 24, so offset 20 holds base + 120.
            ctx.R1 = ctx.R5 << 1;
            ctx.R1 = ctx.R1 + ctx.R5;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + 24u;
            ctx.R1 = ctx.R0 + ctx.R1;
            Memory.Write32(ctx.R0 + 20u, ctx.R1);
            // adds r0, #24
            uint structBase = ctx.R0;
            uint headerOffset = 24u;
            // RestoreSavedWindows receives base + 24, the same address the end pointer at offset
            // 20 is measured from.
            uint windowsAddress = structBase + headerOffset;
            ctx.N = (int)windowsAddress < 0;
            ctx.Z = windowsAddress == 0u;
            ctx.C = windowsAddress < structBase;
            ctx.V = (int)((structBase ^ windowsAddress) & (headerOffset ^ windowsAddress)) < 0;
            ctx.R0 = windowsAddress;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134417781u;
            Funcs.RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134417780u)) {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 1, 3, 5, 2);
            // Reloads the structure and indexes a 24-byte entry by the word at offset 16: the
            // entry sits at base + 24 + value × 24.
            ctx.R1 = Loads.Word(ctx.R6, 5242960u);
            ctx.R2 = Loads.Word(ctx.R1 + 16u, 411048064u);
            ctx.R0 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            // adds r1, #24
            uint entryBase = ctx.R1;
            uint entryOffset = 24u;
            uint entryAddress = entryBase + entryOffset;
            ctx.N = (int)entryAddress < 0;
            ctx.Z = entryAddress == 0u;
            ctx.C = entryAddress < entryBase;
            ctx.V = (int)((entryBase ^ entryAddress) & (entryOffset ^ entryAddress)) < 0;
            ctx.R1 = entryAddress;
            // Two 12-byte copies move 24 bytes from this fixed source into the entry. They
            // overwrite R2 to R4, but R4's byte was already stored at offset 12.
            ctx.R0 = 135137564u;
            MailRoutines.CopyThreeWords(ctx, 3357329436u);
            MailRoutines.CopyThreeWords(ctx, 4026593280u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134417809u;
            Funcs.sub_8030DD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134417808u)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint result = 1u;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.R0 = result;
            // pop {r4, r5, r6}
            uint popPointer = ctx.R13;
            // Restores the caller's R4 to R6 in the order the push saved them.
            ctx.R4 = Memory.Read32(popPointer, 1191724808u);
            ctx.R5 = Memory.Read32(popPointer + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(popPointer + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popPointer, 3);
            ctx.R13 = popPointer + 12u;
            // pop {r1}; bx r1
            uint returnPointer = ctx.R13;
            ctx.R1 = Memory.Read32(returnPointer, 3005526820u);
            ctx.R13 = returnPointer + 4u;
            uint jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & 0xFFFFFFFEu) != returnTarget) {
                // Same range check as in HasNoWonderMailType, covering this routine's addresses.
                if ((jumpTarget & 0xFFFFFFFEu) - 134417730u < 94u) {
                    throw Recomp.JumpError("sub_8030D40", 134417814u, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
}
