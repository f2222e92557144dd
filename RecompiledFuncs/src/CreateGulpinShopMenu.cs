/*
 * Three routines share one emulated CPU context. Each saves registers on the emulated stack, then
 * calls MemoryFill16 with R0 set 188 bytes past a record pointer read through a fixed address held
 * in R4, R1 = 0 and R2 = 16. It then stores a fixed set of words into that record, starting at
 * offset 124. The two sub_ routines go on to copy one word from a table of 8-byte entries at
 * offset 128 into offset 112 or 116, guided by halfword flags starting at offset 188. Throughout,
 * costs are added to Scheduler.Cycles, pending events run once Cycles reaches NextEvent, and each
 * routine exits by popping the saved link value and returning or dispatching through
 * Recomp.IndirectJump.
 */
namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects the return address in R14 and a stack pointer in R13 with room for two words
        /// below it.
        /// </summary>
        public static void CreateGulpinShopMenu(RecompContext ctx) {
            // Bit 0 of the link value is the ARM Thumb-state bit; clearing it lets the exit check
            // compare bare addresses, since the popped target is masked the same way.
            uint returnTarget = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);;
            // Pending scheduler events are serviced once on entry, before the stack is written.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint stackPointer = ctx.R13;
            // R4 goes to the lower address and the link value sits just above it, the order the
            // pops at the end read them back: R4 first, then the return target into R0.
            uint pushAddress = (uint)(stackPointer - 8u);
            Memory.Write32(pushAddress, ctx.R4);
            Memory.Write32(pushAddress + 4, ctx.R14);
            // The two-word store is charged as sequential accesses, so the saving SequentialSaving
            // reports for the block is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 2);
            ctx.R13 = (uint)(stackPointer - 8u);
            ctx.R4 = 33796732u;
            ctx.R0 = Loads.Word(ctx.R4, 553656576u);
            uint fillBase = ctx.R0;
            uint fillOffset = 188u;
            uint fillStart = fillBase + fillOffset;
            // Carry is an unsigned wrap test (sum below an operand). V is set only when both
            // operands share a sign the result lacks: a base of 0x7FFFFF50 plus 188 gives
            // 0x8000000C, which sets V.
            ctx.C = fillStart < fillBase;
            ctx.V = (int)((fillBase ^ fillStart) & (fillOffset ^ fillStart)) < 0;
            ctx.R0 = fillStart;
            ctx.R1 = 0u;
            uint fillSize = 16u;
            // N and Z come from the 16 moved into R2, not from the add, so both end up false.
            ctx.N = (int)fillSize < 0;
            ctx.Z = fillSize == 0;
            ctx.R2 = fillSize;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
            // R14 holds the address after the call with bit 0 set, so MemoryFill16 returns in
            // Thumb state; TryResumeAt below uses that address with bit 0 cleared.
            ctx.R14 = 134350213u;
            Funcs.MemoryFill16(ctx);
            // When an unwind is in progress and execution should not resume here, the routine
            // returns at once so the unwind keeps moving up the host call stack; the pushed words
            // stay on the emulated stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134350212u))
                return;
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(8, 8, 9, 6, 4);;
            // R4 is replaced by the record pointer read through it, so from here R4 addresses the
            // record until the pop restores the caller's R4.
            ctx.R4 = Loads.Word(ctx.R4, 1208895502u);
            ctx.R3 = 0u;
            ctx.R0 = 135119812u;
            // Offsets 124 to 152 are written as follows: constants at 124 and 132, 2 at 128, 11 at
            // 136, a word read from a fixed address at 140, 1 at 144 and 152, and 0 at 148.
            Memory.Write32(ctx.R4 + 124, ctx.R0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 128u;
            ctx.R0 = 2u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R2 = 1u;
            ctx.R1 = ctx.R1 + 4u;
            ctx.R0 = 135119820u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 4u;
            ctx.R0 = 11u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 4u;
            ctx.R0 = 135088436u;
            ctx.R0 = Loads.Word(ctx.R0, 471866400u);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 144u;
            Memory.Write32(ctx.R0, ctx.R2);
            ctx.R0 = ctx.R0 + 4u;
            Memory.Write32(ctx.R0, ctx.R3);
            // The final step is an add that updates all four flags from the 148 + 4 address step;
            // the pops below leave flags alone, so this is the flag state on return.
            uint fieldPointer = ctx.R0;
            uint fieldStep = 4u;
            uint nextField = fieldPointer + fieldStep;
            ctx.N = (int)nextField < 0;
            ctx.Z = nextField == 0;
            ctx.C = nextField < fieldPointer;
            ctx.V = (int)((fieldPointer ^ nextField) & (fieldStep ^ nextField)) < 0;
            ctx.R0 = nextField;
            Memory.Write32(ctx.R0, ctx.R2);
            uint popAddress = ctx.R13;
            // R4 is popped first from the lower slot, then the saved link value is read into R0
            // rather than into the program counter, leaving R13 back at its entry value.
            ctx.R4 = Memory.Read32(popAddress, 1191200512u);
            ctx.R13 = popAddress + 4;
            uint returnPop = ctx.R13;
            ctx.R0 = Memory.Read32(returnPop, 0u);
            ctx.R13 = returnPop + 4;
            uint jumpTarget = ctx.R0;
            // Jump cost depends on the target and on whether bit 0 requests Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            // Popping the same address the caller passed in R14 is a plain return; any other value
            // continues execution at that target.
            if ((jumpTarget & ~1u) != returnTarget) {
                // The unsigned subtraction folds both bounds into one compare, because a target
                // below 134350198 wraps to a huge value. Only targets from 134350198 to 134350287,
                // inside this body, are reported through JumpError instead of being dispatched.
                if ((jumpTarget & ~1u) - 134350198u < 90u)
                    throw Recomp.JumpError("CreateGulpinShopMenu", 134350268u, jumpTarget);
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
        /// <summary>
        /// Builds a larger record than CreateGulpinShopMenu. It then makes sure the word at record
        /// offset 112 matches a zero-flagged entry among the words at offsets 128, 136, 144 and
        /// 152, falling back to the first zero-flagged entry when none matches.
        /// </summary>
        public static void sub_80205D0(RecompContext ctx) {
            uint returnTarget = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);;
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint stackPointer = ctx.R13;
            // Five words are pushed 20 bytes below the entry R13: R4 to R7 in ascending address
            // order, then the link value at the top.
            uint pushAddress = (uint)(stackPointer - 20u);
            Memory.Write32(pushAddress, ctx.R4);
            Memory.Write32(pushAddress + 4, ctx.R5);
            Memory.Write32(pushAddress + 8, ctx.R6);
            Memory.Write32(pushAddress + 12, ctx.R7);
            Memory.Write32(pushAddress + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 5);
            ctx.R13 = (uint)(stackPointer - 20u);
            ctx.R4 = 33796732u;
            ctx.R0 = Loads.Word(ctx.R4, 553656576u);
            uint fillBase = ctx.R0;
            uint fillOffset = 188u;
            uint fillStart = fillBase + fillOffset;
            ctx.C = fillStart < fillBase;
            ctx.V = (int)((fillBase ^ fillStart) & (fillOffset ^ fillStart)) < 0;
            ctx.R0 = fillStart;
            ctx.R1 = 0u;
            uint fillSize = 16u;
            ctx.N = (int)fillSize < 0;
            ctx.Z = fillSize == 0;
            ctx.R2 = fillSize;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
            ctx.R14 = 134350305u;
            Funcs.MemoryFill16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134350304u))
                return;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(14, 11, 12, 3, 5);;
            // R4 keeps the fixed address in this routine, so the fallback search can reload the
            // record pointer through it; R12 holds the copy used by the setup and the first scan.
            ctx.R0 = Loads.Word(ctx.R4, 620766464u);
            ctx.R12 = ctx.R0;
            ctx.R5 = 0u;
            ctx.R0 = 135119832u;
            ctx.R1 = ctx.R12;
            // Offsets 124 to 160 are written as follows: constants at 124, 132, 140 and 148; 4 at
            // 128, 11 at 136 and 12 at 144; then 3 at 152, 0 at 156 and 1 at 160.
            Memory.Write32(ctx.R1 + 124, ctx.R0);
            ctx.R2 = ctx.R12;
            ctx.R2 = ctx.R2 + 128u;
            ctx.R0 = 4u;
            Memory.Write32(ctx.R2, ctx.R0);
            ctx.R3 = 1u;
            ctx.R1 = ctx.R1 + 132u;
            ctx.R0 = 135119840u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 4u;
            ctx.R0 = 11u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 4u;
            ctx.R0 = 135119848u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 4u;
            ctx.R0 = 12u;
            Memory.Write32(ctx.R1, ctx.R0);
            // R6 holds 3 only long enough to be stored at offset 152, then becomes 4, the number
            // of slots both scans walk.
            ctx.R6 = 3u;
            ctx.R1 = ctx.R1 + 4u;
            ctx.R0 = 135119860u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = ctx.R12;
            ctx.R0 = ctx.R0 + 152u;
            Memory.Write32(ctx.R0, ctx.R6);
            ctx.R6 = 4u;
            ctx.R0 = ctx.R0 + 4u;
            Memory.Write32(ctx.R0, ctx.R5);
            ctx.R0 = ctx.R0 + 4u;
            Memory.Write32(ctx.R0, ctx.R3);
            ctx.R3 = ctx.R12;
            // R3 walks the halfword flags from offset 188 in step with R2, which walks the entries
            // from offset 128, so slot i pairs the flag at 188 + 2*i with the word at 128 + 8*i.
            ctx.R3 = ctx.R3 + 188u;
            bool finished = false;
            // The first scan looks for a slot whose flag is zero and whose entry word already
            // equals the word at offset 112; finding one ends the routine with nothing changed.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);;
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = Loads.Halfword(ctx.R3, 3506753796u);
                uint slotFlag = ctx.R0;
                ctx.Z = slotFlag == 0;
                // A nonzero flag skips the comparison entirely and moves on to the next slot.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);;
                    ctx.R1 = Loads.Word(ctx.R2, 1865969464u);
                    ctx.R7 = ctx.R12;
                    ctx.R0 = Loads.Word(ctx.R7 + 112, 3492663341u);
                    uint slotValue = ctx.R1;
                    uint savedValue = ctx.R0;
                    uint valueDifference = slotValue - savedValue;
                    ctx.N = (int)valueDifference < 0;
                    ctx.Z = valueDifference == 0;
                    ctx.C = slotValue >= savedValue;
                    ctx.V = (int)((slotValue ^ savedValue) & (slotValue ^ valueDifference)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
                        finished = true;
                        break;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);;
                ctx.R2 = ctx.R2 + 8u;
                ctx.R3 = ctx.R3 + 2u;
                ctx.R5 = ctx.R5 + 1u;
                uint slotIndex = ctx.R5;
                uint slotCount = ctx.R6;
                uint slotDifference = slotIndex - slotCount;
                ctx.N = (int)slotDifference < 0;
                ctx.V = (int)((slotIndex ^ slotCount) & (slotIndex ^ slotDifference)) < 0;
                // N equal to V is the signed greater-or-equal test, so the loop stops once R5
                // reaches R6. For example, R5 = 4 and R6 = 4 give a difference of 0 with N and V
                // both clear.
                if (ctx.N == ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
            }
            // Reached only when no slot matched. The word at offset 112 then receives the entry
            // word of the lowest-index slot whose flag is zero, or stays unchanged if every flag
            // is nonzero.
            if (!finished) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);;
                ctx.R5 = 0u;
                uint startIndex = ctx.R5;
                uint entryCount = ctx.R6;
                uint startDifference = startIndex - entryCount;
                ctx.N = (int)startDifference < 0;
                ctx.Z = startDifference == 0;
                ctx.C = startIndex >= entryCount;
                ctx.V = (int)((startIndex ^ entryCount) & (startIndex ^ startDifference)) < 0;
                // Signed test of 0 against the slot count: a count of zero or less skips the
                // fallback, and with R6 at 4 the search runs.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);;
                    // The record pointer is read again through R4 rather than taken from R12.
                    ctx.R1 = Loads.Word(ctx.R4, 817639612u);
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 + 188u;
                    ctx.R0 = Loads.Halfword(ctx.R0, 3507409166u);
                    uint firstFlag = ctx.R0;
                    ctx.Z = firstFlag == 0;
                    // Slot 0 is checked apart from the loop: a zero flag at offset 188 copies the
                    // word at offset 128 to offset 112 and ends the routine.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);;
                        ctx.R0 = ctx.R1;
                        uint menuBase = ctx.R0;
                        uint entriesOffset = 128u;
                        uint entriesAddress = menuBase + entriesOffset;
                        ctx.N = (int)entriesAddress < 0;
                        ctx.Z = entriesAddress == 0;
                        ctx.C = entriesAddress < menuBase;
                        ctx.V = (int)((menuBase ^ entriesAddress) & (entriesOffset ^ entriesAddress)) < 0;
                        ctx.R0 = entriesAddress;
                        ctx.R0 = Loads.Word(ctx.R0, 3759857690u);
                        Memory.Write32(ctx.R1 + 112, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
                        finished = true;
                    }
                    if (!finished) {
                        // The remaining slots run from 1 to R6 - 1. R5 is incremented before the
                        // bound test, so slot 0 is not visited twice, and the loop ends with
                        // nothing written once the index reaches R6.
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);;
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R5 = ctx.R5 + 1u;
                            uint searchIndex = ctx.R5;
                            uint searchCount = ctx.R6;
                            uint searchDifference = searchIndex - searchCount;
                            ctx.N = (int)searchDifference < 0;
                            ctx.Z = searchDifference == 0;
                            ctx.C = searchIndex >= searchCount;
                            ctx.V = (int)((searchIndex ^ searchCount) & (searchIndex ^ searchDifference)) < 0;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
                                finished = true;
                                break;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);;
                            // Each pass rereads the record pointer into R2 and checks the flag at
                            // 188 + 2*R5; R5 = 2, for example, gives offset 192.
                            ctx.R2 = Loads.Word(ctx.R4, 470883345u);
                            ctx.R0 = ctx.R5 << 1;
                            ctx.R1 = ctx.R2;
                            ctx.R1 = ctx.R1 + 188u;
                            ctx.R1 = ctx.R1 + ctx.R0;
                            ctx.R0 = Loads.Halfword(ctx.R1, 3522482676u);
                            uint entryFlag = ctx.R0;
                            ctx.Z = entryFlag == 0;
                            // The first zero flag leaves the loop with R5 holding the chosen slot.
                            if (ctx.Z)
                                break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
                        }
                        if (!finished) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 0, 1, 1);;
                            // The entry address is 128 + 8*R5; for slot 2 that is offset 144,
                            // whose word is copied to offset 112.
                            ctx.R0 = ctx.R5 << 3;
                            ctx.R1 = ctx.R2;
                            ctx.R1 = ctx.R1 + 128u;
                            uint entryBase = ctx.R1;
                            uint entryOffset = ctx.R0;
                            uint entryAddress = entryBase + entryOffset;
                            ctx.N = (int)entryAddress < 0;
                            ctx.Z = entryAddress == 0;
                            ctx.C = entryAddress < entryBase;
                            ctx.V = (int)((entryBase ^ entryAddress) & (entryOffset ^ entryAddress)) < 0;
                            ctx.R1 = entryAddress;
                            ctx.R0 = Loads.Word(ctx.R1, 3169893616u);
                            Memory.Write32(ctx.R2 + 112, ctx.R0);
                        }
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);;
            uint popAddress = ctx.R13;
            // R4 to R7 come back from the four lower slots, then the link value is read from the
            // fifth into R0, leaving R13 at its entry value.
            ctx.R4 = Memory.Read32(popAddress, 1191200512u);
            ctx.R5 = Memory.Read32(popAddress + 4, 1191200512u);
            ctx.R6 = Memory.Read32(popAddress + 8, 1191200512u);
            ctx.R7 = Memory.Read32(popAddress + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 4);
            ctx.R13 = (uint)(popAddress + 16u);
            uint returnPop = ctx.R13;
            ctx.R0 = Memory.Read32(returnPop, 3052451312u);
            ctx.R13 = returnPop + 4;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & ~1u) != returnTarget) {
                // This body spans 134350290 to 134350491, so a popped target in that range is
                // reported rather than dispatched.
                if ((jumpTarget & ~1u) - 134350290u < 202u)
                    throw Recomp.JumpError("sub_80205D0", 134350490u, jumpTarget);
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
        /// <summary>
        /// Uses the same scheme as sub_80205D0 with a two-slot table, and the matched word is kept
        /// at offset 116 instead of 112. Here R3 walks the entries and R2 walks the flags, the
        /// reverse of sub_80205D0.
        /// </summary>
        public static void sub_802069C(RecompContext ctx) {
            uint returnTarget = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);;
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint stackPointer = ctx.R13;
            uint pushAddress = (uint)(stackPointer - 20u);
            Memory.Write32(pushAddress, ctx.R4);
            Memory.Write32(pushAddress + 4, ctx.R5);
            Memory.Write32(pushAddress + 8, ctx.R6);
            Memory.Write32(pushAddress + 12, ctx.R7);
            Memory.Write32(pushAddress + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 5);
            ctx.R13 = (uint)(stackPointer - 20u);
            ctx.R4 = 33796732u;
            ctx.R0 = Loads.Word(ctx.R4, 553656576u);
            uint fillBase = ctx.R0;
            uint fillOffset = 188u;
            uint fillStart = fillBase + fillOffset;
            ctx.C = fillStart < fillBase;
            ctx.V = (int)((fillBase ^ fillStart) & (fillOffset ^ fillStart)) < 0;
            ctx.R0 = fillStart;
            ctx.R1 = 0u;
            uint fillSize = 16u;
            ctx.N = (int)fillSize < 0;
            ctx.Z = fillSize == 0;
            ctx.R2 = fillSize;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
            ctx.R14 = 134350509u;
            Funcs.MemoryFill16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134350508u))
                return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 7, 8, 2, 3);;
            ctx.R0 = Loads.Word(ctx.R4, 620766464u);
            ctx.R12 = ctx.R0;
            ctx.R5 = 0u;
            ctx.R0 = 135119860u;
            ctx.R1 = ctx.R12;
            // Offsets 124 to 144 are written as follows: a constant at 124, 3 at 128, a word read
            // from a fixed address at 132, 11 at 136, 0 at 140 and 1 at 144.
            Memory.Write32(ctx.R1 + 124, ctx.R0);
            ctx.R3 = ctx.R12;
            ctx.R3 = ctx.R3 + 128u;
            ctx.R0 = 3u;
            Memory.Write32(ctx.R3, ctx.R0);
            ctx.R2 = 1u;
            ctx.R1 = ctx.R1 + 132u;
            ctx.R0 = 135088496u;
            ctx.R0 = Loads.Word(ctx.R0, 822358276u);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 4u;
            ctx.R0 = 11u;
            Memory.Write32(ctx.R1, ctx.R0);
            // R6 = 2 sets the number of slots both scans walk, so only the entries at offsets 128
            // and 136 and the flags at 188 and 190 are examined.
            ctx.R6 = 2u;
            ctx.R0 = ctx.R12;
            ctx.R0 = ctx.R0 + 140u;
            Memory.Write32(ctx.R0, ctx.R5);
            ctx.R0 = ctx.R0 + 4u;
            Memory.Write32(ctx.R0, ctx.R2);
            ctx.R2 = ctx.R12;
            ctx.R2 = ctx.R2 + 188u;
            bool finished = false;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);;
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = Loads.Halfword(ctx.R2, 3506753796u);
                uint slotFlag = ctx.R0;
                ctx.Z = slotFlag == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);;
                    ctx.R1 = Loads.Word(ctx.R3, 1870163832u);
                    ctx.R7 = ctx.R12;
                    // Each zero-flagged entry is compared with the word at offset 116, where the
                    // chosen value lives in this routine.
                    ctx.R0 = Loads.Word(ctx.R7 + 116, 3492466730u);
                    uint slotValue = ctx.R1;
                    uint savedValue = ctx.R0;
                    uint valueDifference = slotValue - savedValue;
                    ctx.N = (int)valueDifference < 0;
                    ctx.Z = valueDifference == 0;
                    ctx.C = slotValue >= savedValue;
                    ctx.V = (int)((slotValue ^ savedValue) & (slotValue ^ valueDifference)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
                        finished = true;
                        break;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);;
                ctx.R3 = ctx.R3 + 8u;
                ctx.R2 = ctx.R2 + 2u;
                ctx.R5 = ctx.R5 + 1u;
                uint slotIndex = ctx.R5;
                uint slotCount = ctx.R6;
                uint slotDifference = slotIndex - slotCount;
                ctx.N = (int)slotDifference < 0;
                ctx.V = (int)((slotIndex ^ slotCount) & (slotIndex ^ slotDifference)) < 0;
                if (ctx.N == ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
            }
            // When neither slot matched, the fallback writes offset 116 from the first
            // zero-flagged slot, or leaves it unchanged when both flags are nonzero.
            if (!finished) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);;
                ctx.R5 = 0u;
                uint startIndex = ctx.R5;
                uint entryCount = ctx.R6;
                uint startDifference = startIndex - entryCount;
                ctx.N = (int)startDifference < 0;
                ctx.Z = startDifference == 0;
                ctx.C = startIndex >= entryCount;
                ctx.V = (int)((startIndex ^ entryCount) & (startIndex ^ startDifference)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);;
                    // The record pointer is reread through R4, which still holds the fixed
                    // address.
                    ctx.R1 = Loads.Word(ctx.R4, 817639612u);
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 + 188u;
                    ctx.R0 = Loads.Halfword(ctx.R0, 3507212555u);
                    uint firstFlag = ctx.R0;
                    ctx.Z = firstFlag == 0;
                    // A zero flag at offset 188 copies the word at offset 128 into offset 116 and
                    // ends the routine.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);;
                        ctx.R0 = ctx.R1;
                        uint menuBase = ctx.R0;
                        uint entriesOffset = 128u;
                        uint entriesAddress = menuBase + entriesOffset;
                        ctx.N = (int)entriesAddress < 0;
                        ctx.Z = entriesAddress == 0;
                        ctx.C = entriesAddress < menuBase;
                        ctx.V = (int)((menuBase ^ entriesAddress) & (entriesOffset ^ entriesAddress)) < 0;
                        ctx.R0 = entriesAddress;
                        ctx.R0 = Loads.Word(ctx.R0, 3759661079u);
                        Memory.Write32(ctx.R1 + 116, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
                        finished = true;
                    }
                    if (!finished) {
                        // With R6 at 2, only slot 1 can be visited: R5 reaches 2 on the next pass
                        // and ends the search.
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);;
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R5 = ctx.R5 + 1u;
                            uint searchIndex = ctx.R5;
                            uint searchCount = ctx.R6;
                            uint searchDifference = searchIndex - searchCount;
                            ctx.N = (int)searchDifference < 0;
                            ctx.Z = searchDifference == 0;
                            ctx.C = searchIndex >= searchCount;
                            ctx.V = (int)((searchIndex ^ searchCount) & (searchIndex ^ searchDifference)) < 0;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
                                finished = true;
                                break;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);;
                            ctx.R2 = Loads.Word(ctx.R4, 470883345u);
                            ctx.R0 = ctx.R5 << 1;
                            ctx.R1 = ctx.R2;
                            ctx.R1 = ctx.R1 + 188u;
                            ctx.R1 = ctx.R1 + ctx.R0;
                            ctx.R0 = Loads.Halfword(ctx.R1, 3522482676u);
                            uint entryFlag = ctx.R0;
                            ctx.Z = entryFlag == 0;
                            if (ctx.Z)
                                break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
                        }
                        if (!finished) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 0, 1, 1);;
                            // For slot 1 the entry address is 128 + 8 = 136, whose word goes to
                            // offset 116.
                            ctx.R0 = ctx.R5 << 3;
                            ctx.R1 = ctx.R2;
                            ctx.R1 = ctx.R1 + 128u;
                            uint entryBase = ctx.R1;
                            uint entryOffset = ctx.R0;
                            uint entryAddress = entryBase + entryOffset;
                            ctx.N = (int)entryAddress < 0;
                            ctx.Z = entryAddress == 0;
                            ctx.C = entryAddress < entryBase;
                            ctx.V = (int)((entryBase ^ entryAddress) & (entryOffset ^ entryAddress)) < 0;
                            ctx.R1 = entryAddress;
                            ctx.R0 = Loads.Word(ctx.R1, 3169893616u);
                            Memory.Write32(ctx.R2 + 116, ctx.R0);
                        }
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);;
            uint popAddress = ctx.R13;
            ctx.R4 = Memory.Read32(popAddress, 1191200512u);
            ctx.R5 = Memory.Read32(popAddress + 4, 1191200512u);
            ctx.R6 = Memory.Read32(popAddress + 8, 1191200512u);
            ctx.R7 = Memory.Read32(popAddress + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 4);
            ctx.R13 = (uint)(popAddress + 16u);
            uint returnPop = ctx.R13;
            ctx.R0 = Memory.Read32(returnPop, 3052451312u);
            ctx.R13 = returnPop + 4;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & ~1u) != returnTarget) {
                // This body spans 134350494 to 134350667, and the same single unsigned compare
                // covers both ends of that range.
                if ((jumpTarget & ~1u) - 134350494u < 174u)
                    throw Recomp.JumpError("sub_802069C", 134350666u, jumpTarget);
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
