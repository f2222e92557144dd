/*
 * Runs a menu loop that redraws the hints menu, then polls a halfword block at R6 once per frame
 * to move a cursor until a confirm or cancel condition ends the inner loop. On confirm it opens
 * the hint window for the stored choice and redraws the menu. On cancel it plays the cancel sound
 * and sets R7, which ends the outer loop and leads to the epilogue. R5 and R4 hold the same base
 * passed to the cursor helpers, R8 holds a flag byte address and R7 is the exit flag. After every
 * call, an unwind that TryResumeAt rejects makes the method return at once.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void ShowHintsMenu(RecompContext ctx) {
            // Tests bit 31 by casting to signed, so 0x80000000 and above count as negative.
            static bool IsNegative(uint value) => (int) value < 0;

            // Sets flags the way a compare against zero does: C is always true because subtracting
            // zero never borrows, and V is always false.
            void CompareWithZero(uint value) {
                ctx.N = IsNegative(value);
                ctx.Z = value == 0u;
                ctx.C = true;
                ctx.V = false;
            }

            // Clears bit 0 of the link register, so an incoming R14 of 134634507 becomes
            // 134634506; the epilogue compares the popped target against this.
            uint return_address = ctx.R14 & 4294967294u;
            // Each block charges its fetch cost to Scheduler.Cycles, and pending events run as
            // soon as the count reaches NextEvent.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 4, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push { r4, r5, r6, r7, lr }
            uint temp_r13 = ctx.R13;
            // The five registers occupy 20 bytes, with R4 at the lowest address and the saved R14
            // at offset 16; the epilogue pops them back in that layout.
            uint temp_r13_1 = temp_r13 - 20u;
            Memory.Write32(temp_r13_1, ctx.R4);
            Memory.Write32(temp_r13_1 + 4u, ctx.R5);
            Memory.Write32(temp_r13_1 + 8u, ctx.R6);
            Memory.Write32(temp_r13_1 + 12u, ctx.R7);
            Memory.Write32(temp_r13_1 + 16u, ctx.R14);
            // Cycles saved by the sequential stores are subtracted after the full cost of the
            // block was added above.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_1, 5);
            ctx.R13 = temp_r13 - 20u;
            // R8 cannot be pushed directly, so it is copied through R7 and stored one word below
            // the first five; it is therefore the first word popped at the end.
            ctx.R7 = ctx.R8;
            uint temp_r13_2 = ctx.R13;
            Memory.Write32(temp_r13_2 - 4u, ctx.R7);
            ctx.R13 = temp_r13_2 - 4u;
            ctx.R5 = 33746448u;
            ctx.R6 = 33707504u;
            ctx.R0 = 42u;
            uint add_left = ctx.R0;
            uint add_right = ctx.R5;
            // 42 + 33746448 = 33746490, so with these operands C and V both come out false.
            uint var_R0_2 = add_left + add_right;
            ctx.C = var_R0_2 < add_left;
            ctx.V = (int) ((add_left ^ var_R0_2) & (add_right ^ var_R0_2)) < 0;
            ctx.R0 = var_R0_2;
            // R8 keeps the address 42 bytes past the R5 base, read later as a byte flag that also
            // ends the inner loop.
            ctx.R8 = ctx.R0;
            // Outer loop: one pass prints the menu, runs the input loop, then either shows a hint
            // and repeats or breaks out on cancel.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.N = false;
                ctx.Z = true;
                // R7 is cleared on every pass; only the cancel path sets it to 1, and the check
                // after the cursor redraw uses it to leave the loop.
                ctx.R7 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is the resume address plus one; TryResumeAt below receives the
                // even form, and the same pairing is used for every call.
                ctx.R14 = 134634507u;
                Funcs.PrintHintsMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634506u)) {
                    return;
                }
                // Distinguishes the confirm exit from the two cancel exits of the inner loop,
                // which share the same break.
                bool confirmed = false;
                // Inner loop: one pass per frame draws the cursor, advances a frame, applies up
                // and down moves, then tests for confirm and cancel.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    uint cursor_base = ctx.R5;
                    ctx.N = IsNegative(cursor_base);
                    ctx.Z = cursor_base == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = cursor_base;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134634513u;
                    Funcs.AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634512u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 36u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134634519u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634518u)) {
                        return;
                    }

                    // cursor down
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Bit 128 of the halfword at R6+4 selects a downward move; the up test reloads
                    // the same halfword, so both moves can apply in one frame.
                    ctx.R1 = Loads.Halfword(ctx.R6 + 4u, 1074282504u);
                    ctx.R0 = 128u & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 1u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134634535u;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634534u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R0 = ctx.R5;
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R1 = 1u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134634543u;
                        // R0 holds the R5 base and R1 the step of 1; the helper's name says the
                        // cursor wraps at the end of the list.
                        Funcs.MoveMenuCursorDownWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634542u)) {
                            return;
                        }
                    }

                    // cursor up
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Bit 64 of the same halfword selects an upward move, handled the same way as
                    // the downward branch.
                    ctx.R1 = Loads.Halfword(ctx.R6 + 4u, 1074282504u);
                    ctx.R0 = 64u & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 1u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134634559u;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634558u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R0 = ctx.R5;
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R1 = 1u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134634567u;
                        Funcs.MoveMenuCursorUpWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634566u)) {
                            return;
                        }
                    }

                    // confirm
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // R1 keeps this halfword from R6+2 until the cancel test, since the byte load
                    // in the else branch only overwrites R0.
                    ctx.R1 = Loads.Halfword(ctx.R6 + 2u, 1074282504u);
                    ctx.R0 = 1u & ctx.R1;
                    CompareWithZero(ctx.R0);
                    // Choose is true when bit 0 of the halfword is set, or otherwise when the byte
                    // at R5+41 is nonzero, so that byte can force a confirm without input.
                    bool choose = !ctx.Z;
                    if (choose) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R5 + 41u;
                        ctx.R0 = Memory.Read8(ctx.R0, 3490107398u);
                        CompareWithZero(ctx.R0);
                        choose = !ctx.Z;
                        if (!choose) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // Confirm plays its sound and leaves the inner loop with confirmed set, so R7
                    // stays 0 and the hint window is shown.
                    if (choose) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134634591u;
                        Funcs.PlayDungeonConfirmationSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634590u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        confirmed = true;
                        break;
                    }

                    // cancel
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Bit 2 of the halfword loaded at R6+2 cancels the menu.
                    ctx.R0 = 2u & ctx.R1;
                    CompareWithZero(ctx.R0);
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = ctx.R8;
                    // A nonzero byte at the R8 address also ends the inner loop and takes the same
                    // path as cancel.
                    ctx.R0 = Memory.Read8(ctx.R1, 3502821576u);
                    CompareWithZero(ctx.R0);
                    if (!ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both cancel exits arrive here; setting R7 to 1 makes the outer loop end after
                // the cursor is redrawn.
                if (!confirmed) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134634621u;
                    Funcs.PlayDungeonCancelSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634620u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R7 = 1u;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // R4 gets the same base as R5 and, being callee-saved, still holds it when the
                // hint index is read below.
                ctx.R4 = 33746448u;
                ctx.N = false;
                ctx.Z = false;
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = ctx.R4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134634631u;
                Funcs.AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634630u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 36u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134634637u;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634636u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R7 is nonzero only after a cancel, which skips the hint window and falls through
                // to the epilogue.
                CompareWithZero(ctx.R7);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = 24u;
                // The signed halfword at R4+24 goes to ShowChosenHintWindow in R0; the outer loop
                // then prints the menu again.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4170381458u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134634649u;
                Funcs.ShowChosenHintWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634648u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Epilogue: pops in reverse order of the pushes, first the word that holds R8, routed
            // through R3, then R4 to R7, then the saved link value into R0.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            uint temp_r13_3 = ctx.R13;
            ctx.R3 = Memory.Read32(temp_r13_3, 3169893616u);
            ctx.R13 = temp_r13_3 + 4u;
            ctx.R8 = ctx.R3;
            uint temp_r13_5 = ctx.R13;
            ctx.R4 = Memory.Read32(temp_r13_5, 1191200512u);
            ctx.R5 = Memory.Read32(temp_r13_5 + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(temp_r13_5 + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(temp_r13_5 + 12u, 1191200512u);
            // As in the prologue, the sequential-load saving is taken off after the cost was
            // charged.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_5, 4);
            ctx.R13 = temp_r13_5 + 16u;
            uint temp_r13_7 = ctx.R13;
            ctx.R0 = Memory.Read32(temp_r13_7, 0u);
            ctx.R13 = temp_r13_7 + 4u;
            uint jump_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1u) != 0u);
            // A popped target equal to the entry return address, ignoring bit 0, simply returns;
            // any other value is handled as an indirect jump.
            if ((jump_target & 4294967294u) != return_address) {
                // The unsigned subtraction wraps for targets below 134634486, so only the 180
                // bytes from there upward match; that span holds every resume address used here,
                // and a target inside it throws.
                if ((jump_target & 4294967294u) - 134634486u < 180u) {
                    throw Recomp.JumpError("ShowHintsMenu", 134634664u, jump_target);
                }
                // Targets outside that span continue through Recomp.IndirectJump with the full
                // value, including its low bit.
                Recomp.IndirectJump(ctx, jump_target);
            }
        }
    }
}
