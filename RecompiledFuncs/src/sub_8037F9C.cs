/*
 * Three emulated CPU routines share one pattern: charge fetch cycles to the scheduler, service
 * pending events once on entry, push registers onto the emulated stack, do their work, then pop
 * the saved link value and return through it. sub_8037F9C reads an index in R0, looks up a handler
 * address in a word table and calls the matching routine. sub_8038014 and sub_8038078 each choose
 * between the records passed in R0 and R1 using calls to sub_800D588, read fields from them, and
 * leave a small status code in R0. Each method keeps its own local helpers for setting the N, Z, C
 * and V flags.
 */
#pragma warning disable CS8625

using Scheduler = AGBModern.Scheduler;
using Memory = AGBModern.Memory;
using CPUTiming = LibRecomp.CPUTiming;
using Loads = LibRecomp.Loads;
using Recomp = LibRecomp.Recomp;
using RecompContext = LibRecomp.RecompContext;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {

        /// <summary>
        /// Dispatches on the index in R0. An index above 10 skips straight to the epilogue.
        /// Otherwise a handler is chosen from the table and called with the entry R1 in R0 and R2
        /// in R1.
        /// </summary>
        public static void sub_8037F9C(RecompContext ctx) {
            // Captured before any call overwrites R14, so the epilogue can tell a normal return to
            // the caller apart from a jump elsewhere.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Events are serviced only here, once per entry, not after each later cycle charge.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint stackPointer = ctx.R13;
            // Pushes the link value with a pre-decrement of 4; the epilogue pops this same slot
            // into R0 as the return target.
            Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            // R1 is parked in R3 because the table lookup below overwrites R1; PrepareHandlerCall
            // later moves it back into R0.
            ctx.R3 = ctx.R1;
            // Only the flags are kept. C set and Z clear means R0 is above 10 as an unsigned
            // value, so any negative index also lands on the skip path.
            SubtractWithFlags(ctx, ctx.R0, 10u);
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Table lookup: the index is scaled by 4 and added to the base in R1, and the word
                // there is the handler address. For R0 = 3 the word read is at base + 12.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134447028u;
                ctx.R0 = AddWithFlags(ctx, ctx.R0, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint handlerAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 of the loaded address is cleared before matching. Only the listed
                // addresses are accepted, and any other table word throws.
                switch (handlerAddress & ~1u) {
                case 134447072u:
                    PrepareHandlerCall(ctx);
                    // R14 is set to an odd resume address. The callee's own epilogue then finds
                    // that its popped target equals its return address and simply returns here.
                    ctx.R14 = 134447081u;
                    Funcs.sub_8037E38(ctx);
                    // If an unwind is in progress and cannot resume at this call site, the method
                    // exits at once, skipping its own stack pop.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134447080u))
                        return;
                    FinishHandlerCall();
                    break;
                case 134447082u:
                    PrepareHandlerCall(ctx);
                    ctx.R14 = 134447091u;
                    Funcs.sub_8037F4C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134447090u))
                        return;
                    FinishHandlerCall();
                    break;
                case 134447092u:
                    PrepareHandlerCall(ctx);
                    ctx.R14 = 134447101u;
                    Funcs.sub_8037E90(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134447100u))
                        return;
                    FinishHandlerCall();
                    break;
                case 134447102u:
                    PrepareHandlerCall(ctx);
                    ctx.R14 = 134447111u;
                    Funcs.sub_8037EBC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134447110u))
                        return;
                    FinishHandlerCall();
                    break;
                case 134447112u:
                    PrepareHandlerCall(ctx);
                    ctx.R14 = 134447121u;
                    // This handler is followed by no FinishHandlerCall charge, unlike the other
                    // four.
                    Funcs.nullsub_53(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134447120u))
                        return;
                    break;
                // This table entry calls nothing and goes straight to the epilogue.
                case 134447120u:
                    break;
                default:
                    // Reports the offending handler address so a bad table word is not silently
                    // ignored.
                    throw Recomp.SwitchError("sub_8037F9C", 134447020u, handlerAddress);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint savedStackPointer = ctx.R13;
            // Pops the link value pushed on entry, and R13 is restored by the same 4 bytes.
            ctx.R0 = Memory.Read32(savedStackPointer, 3044062576u);
            ctx.R13 = savedStackPointer + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // Reaching the caller's return address needs no further action; the method just
            // returns.
            if ((target & ~1u) != returnAddress) {
                // A single unsigned compare checks both bounds. A target below 134447006 wraps to
                // a huge difference, so only targets in [134447006, 134447124) throw, and all
                // others go through IndirectJump.
                if ((target & ~1u) - 134447006u < 118u)
                    throw Recomp.JumpError("sub_8037F9C", 134447122u, target);
                Recomp.IndirectJump(ctx, target);
            }

            // Sets the handler's arguments: R0 gets the saved entry R1, and R1 gets R2 through a
            // flag-setting add of zero.
            static void PrepareHandlerCall(RecompContext context) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                context.R0 = context.R3;
                context.R1 = AddWithFlags(context, context.R2, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Only charges the fetch cycles that follow a handler's return; no register changes.
            static void FinishHandlerCall() {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Adds and sets flags as a 32-bit add. Adding 0 works as a flag-setting move: C and V
            // end up clear, and N and Z follow the value.
            static uint AddWithFlags(RecompContext context, uint left, uint right) {
                uint result = left + right;
                context.N = (int)result < 0;
                context.Z = result == 0u;
                // Unsigned carry out: the sum wrapped below left. For example, 0xFFFFFFFF + 2
                // gives 1, so C is set.
                context.C = result < left;
                // Signed overflow occurs when both operands' sign bits differ from the result's.
                // For example, 0x7FFFFFFF + 1 gives 0x80000000, so V is set.
                context.V = (int)((left ^ result) & (right ^ result)) < 0;
                return result;
            }

            // Subtracts and sets flags as a 32-bit compare; the callers here use only the flags.
            static uint SubtractWithFlags(RecompContext context, uint left, uint right) {
                uint result = left - right;
                context.N = (int)result < 0;
                context.Z = result == 0u;
                // C means no borrow, so 5 - 5 sets C and 4 - 5 clears it.
                context.C = left >= right;
                // Overflow needs operands of opposite signs and a result whose sign differs from
                // left. For example, 0x80000000 - 1 gives 0x7FFFFFFF, so V is set.
                context.V = (int)((left ^ right) & (left ^ result)) < 0;
                return result;
            }
        }

        /// <summary>
        /// Picks records from R0 and R1 by two calls to sub_800D588, looks up a halfword by a byte
        /// index, and adds a word from the record. It returns 6 in R0 if that total is above 999,
        /// else 0.
        /// </summary>
        public static void sub_8038014(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint stackPointer = ctx.R13;
            uint frame = stackPointer - 16u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R14);
            // Removes the cycles saved because the four stores hit consecutive addresses.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = stackPointer - 16u;
            ctx.R6 = ctx.R0;
            // R6 keeps the entry R0 and R5 the entry R1 across the calls below.
            ctx.R5 = AddWithFlags(ctx, ctx.R1, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134447135u;
            // Only the low byte of the result matters, because it is shifted left by 24 before the
            // zero test.
            Funcs.sub_800D588(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134447134u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R4 = ctx.R6;
            SubtractWithFlags(ctx, ctx.R0, 0u);
            // Nonzero low byte keeps R4 as the entry R0; zero switches R4 to the entry R1.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = AddWithFlags(ctx, ctx.R5, 0u);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134447149u;
            // This call gets the shifted first result in R0. Its own low byte picks R3 the
            // opposite way: nonzero gives the entry R1, zero the entry R0.
            Funcs.sub_800D588(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134447148u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R3 = ctx.R5;
            ctx.Z = ctx.R0 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = ctx.R6;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Reads the first byte of each chosen record. Either branch below ends with that byte
            // of a record in R0 and a word loaded from 33797216 in R1.
            ctx.R0 = Memory.Read8(ctx.R4, 1116226184u);
            ctx.R1 = Memory.Read8(ctx.R3, 3506884870u);
            ctx.Z = ctx.R0 - ctx.R1 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 0, 2, 1);
                ctx.R0 = 33797216u;
                ctx.R1 = Loads.Word(ctx.R0, 4194368u);
                ctx.R0 = Memory.Read8(ctx.R3, 827339088u);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
                ctx.R0 = 33797216u;
                ctx.R1 = Loads.Word(ctx.R0, 3758481413u);
                ctx.R0 = Memory.Read8(ctx.R4, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // The halfword is at R1 + 80 + 2 × byte, and the word at R3 + 4 is added to it.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R1 + 80u;
            ctx.R1 = ctx.R1 + ctx.R0;
            // For example, a halfword of 900 plus a word of 150 gives 1050.
            ctx.R2 = Loads.Halfword(ctx.R1, 403838994u);
            ctx.R0 = Loads.Word(ctx.R3 + 4u, 1208305669u);
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R0 = 999u;
            ctx.R1 = 0u;
            uint total = ctx.R2;
            uint limit = ctx.R0;
            uint difference = total - limit;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0u;
            ctx.V = (int)((total ^ limit) & (total ^ difference)) < 0;
            // Z or N ≠ V is a signed less-or-equal test. A total of 999 or less keeps R1 at 0;
            // 1050 takes the other path and sets 6.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 6u;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = AddWithFlags(ctx, ctx.R1, 0u);
            uint savedStackPointer = ctx.R13;
            // Restores R4–R6 from the frame, then pops the saved link value into R1, because R0
            // already holds the result.
            ctx.R4 = Memory.Read32(savedStackPointer, 1191724808u);
            ctx.R5 = Memory.Read32(savedStackPointer + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(savedStackPointer + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedStackPointer, 3);
            ctx.R13 = savedStackPointer + 12u;
            uint linkSlot = ctx.R13;
            ctx.R1 = Memory.Read32(linkSlot, 3026236512u);
            ctx.R13 = linkSlot + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress) {
                // Same one-compare range check as in sub_8037F9C, covering [134447126, 134447224).
                if ((target & ~1u) - 134447126u < 98u)
                    throw Recomp.JumpError("sub_8038014", 134447214u, target);
                Recomp.IndirectJump(ctx, target);
            }

            // Same flag rules as the helpers in sub_8037F9C.
            static uint AddWithFlags(RecompContext context, uint left, uint right) {
                uint result = left + right;
                context.N = (int)result < 0;
                context.Z = result == 0u;
                context.C = result < left;
                context.V = (int)((left ^ result) & (right ^ result)) < 0;
                return result;
            }

            static uint SubtractWithFlags(RecompContext context, uint left, uint right) {
                uint result = left - right;
                context.N = (int)result < 0;
                context.Z = result == 0u;
                context.C = left >= right;
                context.V = (int)((left ^ right) & (left ^ result)) < 0;
                return result;
            }
        }

        /// <summary>
        /// Picks one record, then compares its word at offset 40 with a reference value when
        /// HasMail reports nonzero. It returns 0 in R0 on a match and 11 in every other case.
        /// </summary>
        public static void sub_8038078(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint stackPointer = ctx.R13;
            uint frame = stackPointer - 16u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = stackPointer - 16u;
            // R5 keeps the entry R0 and R4 the entry R1.
            ctx.R5 = ctx.R0;
            ctx.R4 = AddWithFlags(ctx, ctx.R1, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134447235u;
            Funcs.sub_800D588(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134447234u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A zero low byte from sub_800D588 switches R4 to the entry R0; otherwise R4 stays the
            // entry R1.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = ctx.R5;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
            // R6 gets the word at offset 16 of the chosen record; it is passed as R1 to HasMail.
            ctx.R6 = Loads.Word(ctx.R4 + 16u, 1744857088u);
            ctx.R0 = 33796484u;
            ctx.R0 = Loads.Word(ctx.R0, 3489910787u);
            SubtractWithFlags(ctx, ctx.R0, 0u);
            // If the word at 33796484 is zero, the reference value in R5 comes from sub_8011C34.
            // Otherwise it is the word 80 bytes past that pointer.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134447265u;
                Funcs.sub_8011C34(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134447264u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = ctx.R0;
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                ctx.R5 = Loads.Word(ctx.R0 + 80u, 2978263428u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 4u;
            ctx.R1 = AddWithFlags(ctx, ctx.R6, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134447275u;
            // Called with R0 = 4 and R1 = R6. Only the low byte of its result is tested.
            Funcs.HasMail(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134447274u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint hasMailResult = ctx.R0;
            uint noMail = 0u;
            uint mailDifference = hasMailResult - noMail;
            ctx.Z = mailDifference == 0u;
            ctx.C = hasMailResult >= noMail;
            ctx.V = (int)((hasMailResult ^ noMail) & (hasMailResult ^ mailDifference)) < 0;
            // Tracks whether the zero-result path was taken, so the fallback of 11 below is
            // skipped only then.
            bool mailMatches = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 40u, 3506557185u);
                uint storedValue = ctx.R0;
                uint expectedValue = ctx.R5;
                uint valueDifference = storedValue - expectedValue;
                ctx.Z = valueDifference == 0u;
                ctx.C = storedValue >= expectedValue;
                ctx.V = (int)((storedValue ^ expectedValue) & (storedValue ^ valueDifference)) < 0;
                // For example, a stored word of 7 with R5 = 7 returns 0; 7 against 8 falls through
                // to 11.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint matchResult = 0u;
                    ctx.N = (int)matchResult < 0;
                    ctx.Z = matchResult == 0u;
                    ctx.R0 = matchResult;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    mailMatches = true;
                }
            }
            // Reached when HasMail's low byte is zero or the words differ; both give 11.
            if (!mailMatches) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint fallbackResult = 11u;
                ctx.N = (int)fallbackResult < 0;
                ctx.Z = fallbackResult == 0u;
                ctx.R0 = fallbackResult;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint savedStackPointer = ctx.R13;
            ctx.R4 = Memory.Read32(savedStackPointer, 1191724808u);
            ctx.R5 = Memory.Read32(savedStackPointer + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(savedStackPointer + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedStackPointer, 3);
            ctx.R13 = savedStackPointer + 12u;
            uint linkSlot = ctx.R13;
            // The popped link value becomes the return target, with R0 holding the status code.
            ctx.R1 = Memory.Read32(linkSlot, 0u);
            ctx.R13 = linkSlot + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress) {
                // Rejects targets in [134447226, 134447298) by the same wrapped unsigned compare;
                // other non-return targets go through IndirectJump.
                if ((target & ~1u) - 134447226u < 72u)
                    throw Recomp.JumpError("sub_8038078", 134447296u, target);
                Recomp.IndirectJump(ctx, target);
            }

            static uint AddWithFlags(RecompContext context, uint left, uint right) {
                uint result = left + right;
                context.N = (int)result < 0;
                context.Z = result == 0u;
                context.C = result < left;
                context.V = (int)((left ^ result) & (right ^ result)) < 0;
                return result;
            }

            static uint SubtractWithFlags(RecompContext context, uint left, uint right) {
                uint result = left - right;
                context.N = (int)result < 0;
                context.Z = result == 0u;
                context.C = left >= right;
                context.V = (int)((left ^ right) & (left ^ result)) < 0;
                return result;
            }
        }
    }
}
