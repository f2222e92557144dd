/*
 * Runs a routine against the emulated CPU context in ctx. It saves R4–R6 and the link register on
 * the emulated stack, fetches the leader, then walks a chain of flag tables, asking
 * GetTutorialFlag about the first word of each until one answers zero. For the first unset flag it
 * marks that flag, calls sub_8083E28 and shows two dungeon messages taken from that table. The
 * second group of tables is tested only when a byte in memory equals 1, and a final table is
 * tested last. Any callee can start unwinding; each call site then either resumes or returns at
 * once without restoring the stack, and PopAndReturn otherwise restores registers and resolves the
 * return target.
 */
using LibRecomp;
using static AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void TryDisplayGeneralTutorialMessage(RecompContext ctx) {
            // Bit 0 of the link register is cleared so the saved value can later be compared with
            // the popped target whatever its instruction-set bit.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and R14 as one 16-byte block; SP moves only after all four writes,
            // and PopAndReturn reads them back in the same order.
            uint stackPointer = ctx.R13 - 16u;
            Write32(stackPointer, ctx.R4);
            Write32(stackPointer + 4u, ctx.R5);
            Write32(stackPointer + 8u, ctx.R6);
            Write32(stackPointer + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPointer, 4);
            ctx.R13 = stackPointer;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address plus 1, while TryResumeAt gets the even
            // address; every call below uses the same pattern.
            ctx.R14 = 134557143u;
            Funcs.GetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134557142u)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // R5 keeps GetLeader's result for the rest of the routine, because the last message
            // call takes it in R0.
            ctx.R5 = ctx.R0;

            // Each test runs only when the previous one returned true, so flagSet ends false at
            // the first unset flag, true if all three are set, or null if a callee unwound without
            // resuming, in which case the routine returns without popping.
            bool? flagSet = TestTutorialFlag(135262240u, 134557154u);
            if (flagSet == true) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                flagSet = TestTutorialFlag(135262336u, 134557170u);
            }
            if (flagSet == true) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                flagSet = TestTutorialFlag(135262424u, 134557186u);
            }
            if (flagSet == null) {
                return;
            }

            if (flagSet == true) {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                ctx.R0 = 33797144u;
                // Reads a word, adds 1604 and reads the byte there; only a byte equal to 1 lets
                // the second group of tables be tested. For a byte of 2, difference is 1, Z is
                // false, and the routine pops and returns.
                ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                ctx.R1 = 1604u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Read8(ctx.R0, 3511669071u);
                uint mode = ctx.R0;
                uint difference = mode - 1u;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.C = mode >= 1u;
                ctx.V = (int)((mode ^ 1u) & (mode ^ difference)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    PopAndReturn();
                    return;
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                flagSet = TestTutorialFlag(135262524u, 134557216u);
                if (flagSet == true) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    flagSet = TestTutorialFlag(135262644u, 134557232u);
                }
                if (flagSet == true) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    flagSet = TestTutorialFlag(135262764u, 134557248u);
                }
                if (flagSet == null) {
                    return;
                }
            }

            // R4 and R6 still hold the word and address of the table whose test failed, and
            // ShowTutorialMessage uses both.
            if (flagSet == false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!ShowTutorialMessage(134557260u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                flagSet = TestTutorialFlag(135262864u, 134557330u);
                if (flagSet == null) {
                    return;
                }
                // N, C and V are set as a compare of R0 against zero would set them, while Z keeps
                // the value from the last test, so a set flag skips the message and an unset one
                // shows it.
                ctx.N = (int)ctx.R0 < 0;
                ctx.C = true;
                ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else if (!ShowTutorialMessage(134557342u)) {
                    return;
                }
            }
            PopAndReturn();

            void SetAddFlags(uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                ctx.C = false;
                ctx.V = false;
            }

            // Puts the table's first word in R4 and R0 for GetTutorialFlag; only the low byte of
            // its result counts, since the shift by 24 drops the rest: 0x100 gives 0 and false,
            // 0x01 gives 0x01000000 and true. Returns null when unwinding does not resume here.
            bool? TestTutorialFlag(uint flagTable, uint resumeAddress) {
                ctx.R6 = flagTable;
                ctx.R4 = Loads.Word(ctx.R6, 4031115333u);
                SetAddFlags(ctx.R4);
                ctx.R0 = ctx.R4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = resumeAddress + 1u;
                Funcs.GetTutorialFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(resumeAddress)) {
                    return null;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                return !ctx.Z;
            }

            // Marks the flag named by R4, calls sub_8083E28, then loads the table's second word
            // into R4 and passes it to both message calls, the last with the leader from R5.
            // Resume addresses are the call site plus 0, 4, 16 and 24; false means unwinding
            // stopped and the caller must return at once.
            bool ShowTutorialMessage(uint callSite) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                SetAddFlags(ctx.R4);
                ctx.R0 = ctx.R4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = callSite + 1u;
                Funcs.SetTutorialFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(callSite)) {
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = callSite + 5u;
                Funcs.sub_8083E28(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(callSite + 4u)) {
                    return false;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R4 = Loads.Word(ctx.R6 + 4u, 471931937u);
                ctx.R0 = 0u;
                ctx.C = false;
                ctx.V = false;
                ctx.R1 = ctx.R4;
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = 1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = callSite + 17u;
                Funcs.DisplayDungeonMessage_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(callSite + 16u)) {
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                SetAddFlags(ctx.R4);
                ctx.R1 = ctx.R4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = callSite + 25u;
                Funcs.DisplayDungeonLoggableMessageFalse_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(callSite + 24u)) {
                    return false;
                }
                return true;
            }

            // Restores R4–R6, pops the saved link value into R0 and leaves SP 16 bytes higher,
            // undoing the push made at entry.
            void PopAndReturn() {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint stack = ctx.R13;
                ctx.R4 = Read32(stack, 1191200512u);
                ctx.R5 = Read32(stack + 4u, 1191200512u);
                ctx.R6 = Read32(stack + 8u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
                ctx.R13 = stack + 12u;
                ctx.R0 = Read32(ctx.R13, 4069585552u);
                ctx.R13 = ctx.R13 + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A target equal to the entry return address needs no action, since returning from
                // this method resumes the caller.
                if ((target & 0xFFFFFFFEu) != returnAddress) {
                    // The subtraction is unsigned, so a target below the first constant wraps to a
                    // large value and one compare covers both ends: the constant plus 10 gives 10
                    // and throws, the constant minus 2 gives 0xFFFFFFFE and jumps.
                    if ((target & 0xFFFFFFFEu) - 134557138u < 238u) {
                        throw Recomp.JumpError("TryDisplayGeneralTutorialMessage", 134557370u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
