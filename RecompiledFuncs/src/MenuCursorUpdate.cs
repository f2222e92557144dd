/*
 * Emulates two guest menu routines on a shared register context, charging CPU cycles for each step
 * and servicing scheduler events on entry. Each routine saves its callee-saved registers on the
 * guest stack and keeps the menu pointer from R0 in a saved register. It then draws the cursor,
 * reads a key, dispatches to cursor or scroll handlers, and plays a sound when a watched halfword
 * of the menu has changed. Every guest call goes through helpers that load R0 and R14 first and
 * report whether execution may continue after an unwind; a false result makes the routine return
 * at once, skipping its epilogue. The exit restores registers and leaves through the popped link
 * value.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes the menu pointer in R0 and a flag in R1 whose low byte decides whether keys
            /// are handled; the halfwords at menu offsets 24 and 30 are sampled before any call so
            /// later comparisons can detect changes made by the handlers.
            /// </summary>
            public static void MenuCursorUpdate(LibRecomp.RecompContext ctx) {
                // Captured before anything touches R14, so the final jump can tell a normal return
                // from a redirected one; the low bit is cleared because targets are compared
                // without it.
                uint returnTarget = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
                // Pending events run before the body, once per entry, so a long chain of guest
                // calls still lets the scheduler catch up.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push {r4-r7,lr}
                uint stack = ctx.R13 - 20u;
                Memory.Write32(stack, ctx.R4);
                Memory.Write32(stack + 4u, ctx.R5);
                Memory.Write32(stack + 8u, ctx.R6);
                Memory.Write32(stack + 12u, ctx.R7);
                Memory.Write32(stack + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 5);
                ctx.R13 = stack;
                // R5 is callee-saved, so the menu pointer survives every call below that clobbers
                // R0.
                ctx.R5 = ctx.R0;
                // The shift pair keeps only the low byte of R1 as an unsigned value, e.g. 0x1FF
                // becomes 0xFF and 0x100 becomes 0, which then skips key handling entirely.
                ctx.R4 = ctx.R1 << 24;
                ctx.R4 = ctx.R4 >> 24;
                ctx.R0 = 30u;
                // R7 holds the sign-extended halfword at offset 30; it is compared after the
                // handlers run to choose whether sound 4 plays.
                ctx.R7 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 1584291438u);
                ctx.R1 = 24u;
                // R6 keeps the halfword at offset 24 for the row check done after an up or down
                // move.
                ctx.R6 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 4160747519u);
                // Draw menu cursor sprite
                if (!CallWithMenuArgument(ctx, ctx.R5, 0x080138CFu, Funcs.AddMenuCursorSprite)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // With a zero flag byte the routine goes straight to the offset-30 check at the
                // end; only the cycle cost of the taken branch is charged.
                ctx.Z = ctx.R4 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Get key press
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (!CallWithMenuArgument(ctx, ctx.R5, 0x080138D9u, Funcs.GetKeyPress)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Key codes map as 7 to CursorUp, 8 to CursorDown, 9 to ScrollLeft and 10 to
                    // ScrollRight; anything else yields NoMove.
                    const int NoMove = 0, CursorUp = 1, CursorDown = 2, ScrollLeft = 3, ScrollRight = 4;
                    uint key = ctx.R0;
                    int move;
                    ctx.Z = key - 8u == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        move = CursorDown;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint difference = key - 8u;
                        ctx.N = (int)difference < 0;
                        ctx.Z = difference == 0u;
                        // N and V are computed as a signed comparison of the key against 8, so the
                        // test below means signed greater-than.
                        ctx.V = (int)((key ^ 8u) & (key ^ difference)) < 0;
                        // Example: key 9 gives difference 1, N and V false, so this branch tests 9
                        // and 10; key 0xFFFFFFFF gives a negative difference with no overflow, so
                        // it takes the other branch and is only compared with 7.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = key - 9u == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                move = ScrollLeft;
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.Z = key - 10u == 0u;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    move = ScrollRight;
                                } else {
                                    // Two fetch charges here, against one on the matched paths,
                                    // reflect the extra instruction executed when no key matches.
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    move = NoMove;
                                }
                            }
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = key - 7u == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                move = CursorUp;
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                move = NoMove;
                            }
                        }
                    }
                    // Only vertical moves can change the row field, so only they set this; scroll
                    // moves skip the offset-24 comparison.
                    bool checkRow = false;
                    switch (move) {
                        case CursorUp:
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // A false result means an unwind is in progress and this frame cannot
                            // resume, so the routine returns immediately without restoring
                            // registers.
                            if (!CallWithMenuArgument(ctx, ctx.R5, 0x080138F7u, Funcs.MoveMenuCursorUp)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            checkRow = true;
                            break;
                        case CursorDown:
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            if (!CallWithMenuArgument(ctx, ctx.R5, 0x080138FFu, Funcs.MoveMenuCursorDown)) return;
                            checkRow = true;
                            break;
                        case ScrollLeft:
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            if (!CallWithMenuArgument(ctx, ctx.R5, 0x08013915u, Funcs.MenuScrollLeft)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case ScrollRight:
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            if (!CallWithMenuArgument(ctx, ctx.R5, 0x0801391Du, Funcs.MenuScrollRight)) return;
                            break;
                    }
                    if (checkRow) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = 24u;
                        // The offset-24 halfword is reloaded after the move handler, because the
                        // handler may have written it.
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 3490369546u);
                        // Z is set when the row is unchanged, in which case no sound plays.
                        SetFlagsCompare(ctx, ctx.R6, ctx.R0);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // Play menu sound effect
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Sound 3 marks a row change; sound 4 is reserved for a change of the
                            // offset-30 field below.
                            if (!PlayMenuSound(ctx, 3u, 0x0801390Du)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // This runs on every path, including the zero flag byte path, comparing the
                // offset-30 field with the value saved in R7 at entry.
                if (!PlaySoundIfFieldChanged(ctx, ctx.R7, ctx.R5, 0x0801392Fu)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4-r7}
                uint top = ctx.R13;
                // Reads start at the current R13 in the same order the prologue wrote them, so
                // each register gets back its own saved word.
                ctx.R4 = Memory.Read32(top, 1191724808u);
                ctx.R5 = Memory.Read32(top + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(top + 8u, 1191724808u);
                ctx.R7 = Memory.Read32(top + 12u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(top, 4);
                ctx.R13 = top + 16u;
                // pop {r1}
                ctx.R1 = Memory.Read32(ctx.R13, 0u);
                ctx.R13 = ctx.R13 + 4u;
                // bx r1
                ReturnToCaller(ctx, returnTarget, "MenuCursorUpdate", 0x080138BAu, 124u, 0x08013934u);
            }

            /// <summary>
            /// Unlike MenuCursorUpdate, this always handles input and reacts only to keys 9 and 10,
            /// and it has no row check; it takes the menu pointer in R0.
            /// </summary>
            public static void MenuCursorUpdateOnlyLeftRight(LibRecomp.RecompContext ctx) {
                uint returnTarget = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 3, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push {r4,r5,lr}
                uint stack = ctx.R13 - 12u;
                Memory.Write32(stack, ctx.R4);
                Memory.Write32(stack + 4u, ctx.R5);
                Memory.Write32(stack + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
                ctx.R13 = stack;
                ctx.R4 = ctx.R0;
                ctx.R0 = 30u;
                // R5 holds the offset-30 halfword from before the handlers, used later to decide
                // whether sound 4 plays.
                ctx.R5 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 2204140384u);
                ctx.R0 = 0u;
                // R0 is zero here, so both stores clear the halfwords at offsets 26 and 20 before
                // the cursor is drawn.
                Memory.Write16(ctx.R4 + 26u, (ushort)ctx.R0);
                Memory.Write16(ctx.R4 + 20u, (ushort)ctx.R0);
                // Draw menu cursor sprite
                if (!CallWithMenuArgument(ctx, ctx.R4, 0x0801394Du, Funcs.AddMenuCursorSprite)) return;
                // Get key press
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (!CallWithMenuArgument(ctx, ctx.R4, 0x08013953u, Funcs.GetKeyPress)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Key 9 scrolls left and key 10 scrolls right; every other key only costs the
                // fall-through cycles.
                ctx.Z = ctx.R0 - 9u == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Scroll menu left
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (!CallWithMenuArgument(ctx, ctx.R4, 0x08013963u, Funcs.MenuScrollLeft)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 10u == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Scroll menu right
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (!CallWithMenuArgument(ctx, ctx.R4, 0x0801396Bu, Funcs.MenuScrollRight)) return;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Runs whether or not a scroll happened, so an unchanged offset-30 field plays no
                // sound.
                if (!PlaySoundIfFieldChanged(ctx, ctx.R5, ctx.R4, 0x0801397Du)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4,r5}
                uint top = ctx.R13;
                ctx.R4 = Memory.Read32(top, 1191724808u);
                ctx.R5 = Memory.Read32(top + 4u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(top, 2);
                ctx.R13 = top + 8u;
                // pop {r1}
                ctx.R1 = Memory.Read32(ctx.R13, 3044062576u);
                ctx.R13 = ctx.R13 + 4u;
                // bx r1
                ReturnToCaller(ctx, returnTarget, "MenuCursorUpdateOnlyLeftRight", 0x0801393Au, 74u, 0x08013982u);
            }

            /// <summary>
            /// Performs an ARM-style add that sets all four flags and writes the sum to R0; C is
            /// the unsigned carry out, detected by wraparound. With operand 0, as every caller here
            /// passes, C and V always end up false and R0 becomes the value itself.
            /// </summary>
            private static void SetFlagsAdd(LibRecomp.RecompContext ctx, uint value, uint operand) {
                uint sum = value + operand;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < value;
                ctx.V = (int)((value ^ sum) & (operand ^ sum)) < 0;
                ctx.R0 = sum;
            }

            /// <summary>
            /// Sets only N and Z from the value and puts it in R0; C and V are left as they were.
            /// </summary>
            private static void SetFlagsMove(LibRecomp.RecompContext ctx, uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                ctx.R0 = value;
            }

            /// <summary>
            /// Sets Z, C and V from left minus right without storing the result; C means no
            /// unsigned borrow, e.g. 3 vs 5 gives C false.
            /// </summary>
            private static void SetFlagsCompare(LibRecomp.RecompContext ctx, uint left, uint right) {
                uint difference = left - right;
                ctx.Z = difference == 0u;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
            }

            /// <summary>
            /// Loads the menu pointer into R0 with flag effects, sets the link register to the odd
            /// return address, and then runs the callee.
            /// </summary>
            private static bool CallWithMenuArgument(LibRecomp.RecompContext ctx, uint menu, uint returnAddress, System.Action<LibRecomp.RecompContext> callee) {
                SetFlagsAdd(ctx, menu, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = returnAddress;
                callee(ctx);
                // True unless an unwind is active and resuming at the return address with its low
                // bit cleared fails; every return address passed here is odd, so subtracting 1
                // clears that bit.
                return !(Recomp.IsUnwinding && !Recomp.TryResumeAt(returnAddress - 1u));
            }

            /// <summary>
            /// Same call protocol as CallWithMenuArgument, but R0 carries the sound number instead
            /// of the menu pointer.
            /// </summary>
            private static bool PlayMenuSound(LibRecomp.RecompContext ctx, uint sound, uint returnAddress) {
                SetFlagsMove(ctx, sound);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = returnAddress;
                Funcs.PlayMenuSoundEffect(ctx);
                return !(Recomp.IsUnwinding && !Recomp.TryResumeAt(returnAddress - 1u));
            }

            /// <summary>
            /// Compares the saved value with the current signed halfword at menu offset 30. If they
            /// differ, it plays sound 4 and leaves 1 in R0; if they match, it leaves 0 in R0. It
            /// returns false only when the sound call's unwind cannot resume.
            /// </summary>
            private static bool PlaySoundIfFieldChanged(LibRecomp.RecompContext ctx, uint previousValue, uint menu, uint soundReturnAddress) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 30u;
                ctx.R0 = Loads.SignedHalfword(menu + ctx.R1, 3506557185u);
                SetFlagsCompare(ctx, previousValue, ctx.R0);
                if (ctx.Z) {
                    // The equal path charges a different fetch count than the sound path, keeping
                    // cycle totals per branch.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    SetFlagsMove(ctx, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Play menu sound effect
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (!PlayMenuSound(ctx, 4u, soundReturnAddress)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                SetFlagsMove(ctx, 1u);
                return true;
            }

            /// <summary>
            /// Jumps through the value popped into R1. When it matches the caller's return address,
            /// ignoring the low bit, the C# method simply returns.
            /// </summary>
            private static void ReturnToCaller(LibRecomp.RecompContext ctx, uint returnTarget, string functionName, uint bodyStart, uint bodyLength, uint jumpSite) {
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A mismatch means the saved link word was altered while on the stack, so the
                // target must be handled explicitly.
                if ((target & 0xFFFFFFFEu) != returnTarget) {
                    // The unsigned subtraction wraps for targets below bodyStart, e.g. 4 bytes
                    // below gives nearly 2^32, so only targets inside the body range count as
                    // internal.
                    if ((target & 0xFFFFFFFEu) - bodyStart < bodyLength) {
                        // A jump back into this function's own body cannot be continued from here,
                        // so it is raised as an error naming the function and the jump site.
                        throw Recomp.JumpError(functionName, jumpSite, target);
                    }
                    // Targets outside the body are handed to the general dispatcher, which
                    // receives the full value including the low bit.
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
