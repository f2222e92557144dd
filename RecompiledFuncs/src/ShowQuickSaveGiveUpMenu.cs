/*
 * Runs three dungeon menu routines over a register context: each keeps CPU-style registers and
 * flags in ctx, adds cycle costs to Scheduler.Cycles, checks pending events at loop heads, and
 * pushes and pops its stack through Memory. ShowQuickSaveGiveUpMenu loops drawing the Save/Give Up
 * options, moving the cursor and waiting for confirm or cancel input, then calls AskToQuickSave or
 * AskToGiveUp for the chosen row. Every callee goes through Call, and a false result makes the
 * caller return at once. Each routine ends with JumpBack, which either returns normally or
 * redirects to the popped link address.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>ShowQuickSaveGiveUpMenu — displays Save/Give Up menu with cursor movement.</summary>
        public static void ShowQuickSaveGiveUpMenu(RecompContext ctx) {
            // Bit 0 is cleared because Call stores link values with bit 0 set; JumpBack compares
            // against this cleared value to detect a plain return.
            uint returnAddress = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 4, 3, 1, 1);
            CheckEvents(ctx);

            // Pushes R4–R7 and the link register as a 20-byte block, lowest register at the lowest
            // address; the epilogue reads them back in the same layout.
            uint stack = ctx.R13;
            uint frame = stack - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stack - 20u;

            // R8 and R9 are copied into R6 and R7 and pushed as a second 8-byte block below the
            // first; the epilogue must pop this block first and move the values back into R8 and
            // R9.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            stack = ctx.R13;
            frame = stack - 8u;
            Memory.Write32(frame, ctx.R6);
            Memory.Write32(frame + 4u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = stack - 8u;

            // R9 starts at zero and is tested after each menu pass; R5 holds a base address, and
            // R8 points 42 bytes past it, next to the byte at offset 41 that is read as a second
            // confirm condition.
            ctx.R0 = 0u;
            ctx.R9 = ctx.R0;
            ctx.R5 = 33746448u;
            ctx.R6 = 33707504u;
            ctx.R1 = 42u;
            ctx.R1 = AddWithCarry(ctx, ctx.R1, ctx.R5);
            ctx.R8 = ctx.R1;

            // One full menu pass, from printing the options to acting on the chosen row; it
            // repeats until cancel, or until GetLeaderActionId reports a nonzero action.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                CheckEvents(ctx);
                // R7 is the cancel flag for this pass; it becomes 1 only on the cancel path below.
                ctx.R7 = 0u;
                SetNZ(ctx, ctx.R7);
                if (!Call(ctx, 134631644u, Funcs.PrintQuickSaveMenuOptions)) {
                    return;
                }

                bool cancelled;
                // One frame of cursor drawing, frame processing and key handling; it exits with
                // cancelled set once a confirm or cancel condition is seen.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    CheckEvents(ctx);
                    ctx.R0 = AddWithCarry(ctx, ctx.R5, 0u);
                    SetNZ(ctx, ctx.R0);
                    if (!Call(ctx, 134631650u, Funcs.AddMenuCursorSprite)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 36u;
                    SetNZ(ctx, ctx.R0);
                    if (!Call(ctx, 134631656u, Funcs.DungeonRunFrameActions)) {
                        return;
                    }

                    // Mask 128 is tested first, then 64, against the halfword at R6+4; a set bit
                    // plays the cursor sound and moves the cursor with wrap-around.
                    if (!HandleCursorKey(ctx, 128u, 134631672u, 134631680u, Funcs.MoveMenuCursorDownWrapAround)) {
                        return;
                    }
                    if (!HandleCursorKey(ctx, 64u, 134631696u, 134631704u, Funcs.MoveMenuCursorUpWrapAround)) {
                        return;
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // The halfword at R6+2 stays in R1 for the cancel test below, so nothing
                    // between here and that test may overwrite R1.
                    ctx.R1 = Loads.Halfword(ctx.R6 + 2u, 1074282504u);
                    // Bit 0 of the halfword confirms; if it is clear, a nonzero byte at R5+41 also
                    // confirms. For example, a halfword of 2 with that byte zero falls through to
                    // the cancel test.
                    ctx.R0 = 1u & ctx.R1;
                    CompareWithZero(ctx, ctx.R0, true);
                    bool confirmed = !ctx.Z;
                    if (confirmed) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R5 + 41u, 3490172935u);
                        CompareWithZero(ctx, ctx.R0, true);
                        confirmed = !ctx.Z;
                        if (!confirmed) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }

                    if (confirmed) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        if (!Call(ctx, 134631728u, Funcs.PlayDungeonConfirmationSE)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        cancelled = false;
                        break;
                    }

                    // Bit 1 of the same halfword cancels; otherwise a nonzero byte at R8 (R5+42)
                    // cancels too, and if neither holds the frame repeats.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 2u & ctx.R1;
                    CompareWithZero(ctx, ctx.R0, true);
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        cancelled = true;
                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = ctx.R8;
                    ctx.R0 = Memory.Read8(ctx.R1, 3502756039u);
                    CompareWithZero(ctx, ctx.R0, true);
                    if (!ctx.Z) {
                        cancelled = true;
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // Only the cancel path plays the cancel sound and sets R7, which ends the outer
                // loop below instead of acting on a row.
                if (cancelled) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (!Call(ctx, 134631760u, Funcs.PlayDungeonCancelSE)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R7 = 1u;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // R4 receives the same base address as R5 and keeps it for the row read at R4+24
                // below.
                ctx.R4 = 33746448u;
                ctx.R0 = AddWithCarry(ctx, ctx.R4, 0u);
                SetNZ(ctx, ctx.R0);
                if (!Call(ctx, 134631770u, Funcs.AddMenuCursorSprite)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 36u;
                SetNZ(ctx, ctx.R0);
                if (!Call(ctx, 134631776u, Funcs.DungeonRunFrameActions)) {
                    return;
                }

                // A nonzero R9 skips both the cancel check and the row action and reprints the
                // menu.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                CompareWithZero(ctx, ctx.R0, false);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                CompareWithZero(ctx, ctx.R7, true);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }

                // The signed halfword at R4+24 selects the action: 0 calls AskToQuickSave, 1 calls
                // AskToGiveUp, and any other value, negative included, calls neither.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 24u;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3506753796u);
                CompareWithZero(ctx, ctx.R0, true);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (!Call(ctx, 134631798u, Funcs.AskToQuickSave)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CompareWithOne sets Z only when the value is exactly 1, so, for example, 2
                    // or -1 falls through with no prompt.
                    CompareWithOne(ctx, ctx.R0);
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        if (!Call(ctx, 134631812u, Funcs.AskToGiveUp)) {
                            return;
                        }
                    }
                }

                // Only the low 16 bits of the returned action id are tested, by shifting them to
                // the top; for example 0x10000 shifts to zero and the menu runs again, while 5
                // ends the loop.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (!Call(ctx, 134631816u, Funcs.GetLeaderActionId)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 16;
                CompareWithZero(ctx, ctx.R0, true);
                if (!ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // The epilogue undoes the prologue in reverse: the 8-byte block restores R8 and R9
            // through R3 and R4, then R4–R7 are reloaded.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            stack = ctx.R13;
            ctx.R3 = Memory.Read32(stack, 1184974497u);
            ctx.R4 = Memory.Read32(stack + 4u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 2);
            ctx.R13 = stack + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;

            stack = ctx.R13;
            ctx.R4 = Memory.Read32(stack, 1191200512u);
            ctx.R5 = Memory.Read32(stack + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(stack + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(stack + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
            ctx.R13 = stack + 16u;

            stack = ctx.R13;
            // The saved link value is popped into R0 and handed to JumpBack as the jump target, so
            // R0 holds no result on exit.
            ctx.R0 = Memory.Read32(stack, 0u);
            ctx.R13 = stack + 4u;
            JumpBack(ctx, returnAddress, ctx.R0, "ShowQuickSaveGiveUpMenu", 134631618u, 216u, 134631832u);
        }

        /// <summary>
        /// Pushes only the link register, passes two bytes read through a loaded pointer plus a
        /// zero R2 to sub_80319A4, then runs frames until sub_80319F8 returns nonzero, and finishes
        /// with sub_8031A3C.
        /// </summary>
        public static void ShowMissionObjectivesMenu(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 3, 2, 2);
            CheckEvents(ctx);

            uint stack = ctx.R13;
            Memory.Write32(stack - 4u, ctx.R14);
            ctx.R13 = stack - 4u;

            ctx.R0 = 33797144u;
            ctx.R1 = Loads.Word(ctx.R0, 13762770u);
            ctx.R2 = 207u;
            // 207 << 3 is 1656, the offset of the first byte read; subtracting 52 then gives 1604
            // for the second byte, which goes in R1 while the first stays in R0.
            ctx.R2 = ctx.R2 << 3;
            ctx.R0 = Memory.Read8(ctx.R1 + ctx.R2, 411637897u);
            ctx.R2 = ctx.R2 - 52u;
            ctx.R1 = AddWithCarry(ctx, ctx.R1, ctx.R2);
            ctx.R1 = Memory.Read8(ctx.R1, 4157405132u);
            ctx.R2 = 0u;
            SetNZ(ctx, ctx.R2);
            if (!Call(ctx, 134631862u, Funcs.sub_80319A4)) {
                return;
            }

            // Each pass runs frame actions with argument 71 before polling sub_80319F8; a zero
            // result keeps waiting.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                CheckEvents(ctx);
                ctx.R0 = 71u;
                SetNZ(ctx, ctx.R0);
                if (!Call(ctx, 134631868u, Funcs.DungeonRunFrameActions)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (!Call(ctx, 134631872u, Funcs.sub_80319F8)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                CompareWithZero(ctx, ctx.R0, true);
                if (!ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (!Call(ctx, 134631880u, Funcs.sub_8031A3C)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            stack = ctx.R13;
            // Popping the link into R0 overwrites whatever sub_8031A3C left there.
            ctx.R0 = Memory.Read32(stack, 3021517848u);
            ctx.R13 = stack + 4u;
            JumpBack(ctx, returnAddress, ctx.R0, "ShowMissionObjectivesMenu", 134631838u, 50u, 134631882u);
        }

        /// <summary>
        /// Shows a yes/no message with R0 and R2 zero and R1 loaded as a word from a fixed address;
        /// returns 0 in R0 when the answer is 1, after passing 43 to SetMonsterActionFields, or 1
        /// for any other answer.
        /// </summary>
        public static void AskToQuickSave(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 2, 0);
            CheckEvents(ctx);

            uint stack = ctx.R13;
            Memory.Write32(stack - 4u, ctx.R14);
            ctx.R13 = stack - 4u;

            ctx.R0 = 135257708u;
            ctx.R1 = Loads.Word(ctx.R0, 570434048u);
            ctx.R0 = 0u;
            ctx.R2 = 0u;
            SetNZ(ctx, ctx.R2);
            if (!Call(ctx, 134631902u, Funcs.DisplayDungeonYesNoMessage_Async)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Only an exact 1 takes the action path; any other result, including 0, returns 1
            // without touching the leader's action.
            CompareWithOne(ctx, ctx.R0);
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1u;
                SetNZ(ctx, ctx.R0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // SetMonsterActionFields receives R0 as left by GetLeaderActionContainer, with R1
                // set to 43.
                if (!Call(ctx, 134631910u, Funcs.GetLeaderActionContainer)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 43u;
                SetNZ(ctx, ctx.R1);
                if (!Call(ctx, 134631916u, Funcs.SetMonsterActionFields)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0u;
                SetNZ(ctx, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            stack = ctx.R13;
            // The link is popped into R1, not R0, so the 0 or 1 result in R0 reaches the caller
            // intact.
            ctx.R1 = Memory.Read32(stack, 0u);
            ctx.R13 = stack + 4u;
            JumpBack(ctx, returnAddress, ctx.R1, "AskToQuickSave", 134631890u, 40u, 134631928u);
        }

        /// <summary>
        /// Events are handled only once the cycle count reaches Scheduler.NextEvent, so loops call
        /// this at their heads to let pending events run.
        /// </summary>
        private static void CheckEvents(RecompContext ctx) {
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
        }

        /// <summary>
        /// Sets the link register to returnAddress with bit 0 set, runs target, and reports whether
        /// the caller may go on: true when no unwind is in progress, or when Recomp.TryResumeAt
        /// accepts this return address.
        /// </summary>
        private static bool Call(RecompContext ctx, uint returnAddress, Action<RecompContext> target) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress | 1u;
            target(ctx);
            return !Recomp.IsUnwinding || Recomp.TryResumeAt(returnAddress);
        }

        /// <summary>
        /// Reads the key halfword at R6+4, so R6 and R5 must already hold the menu addresses;
        /// returns true at once when no bit of keyMask is set, and otherwise returns false only
        /// when a call tells the caller to stop.
        /// </summary>
        private static bool HandleCursorKey(RecompContext ctx, uint keyMask, uint soundReturn, uint moveReturn, Action<RecompContext> move) {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Loads.Halfword(ctx.R6 + 4u, 1074282504u);
            ctx.R0 = keyMask & ctx.R1;
            CompareWithZero(ctx, ctx.R0, false);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1u;
            SetNZ(ctx, ctx.R0);
            if (!Call(ctx, soundReturn, Funcs.PlayDungeonCursorSE)) {
                return false;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The move routine receives R0 = R5 and R1 = 1; adding zero also clears C and V.
            ctx.R0 = AddWithCarry(ctx, ctx.R5, 0u);
            ctx.R1 = 1u;
            SetNZ(ctx, ctx.R1);
            return Call(ctx, moveReturn, move);
        }

        /// <summary>
        /// Updates only N and Z; C and V keep their previous values.
        /// </summary>
        private static void SetNZ(RecompContext ctx, uint value) {
            ctx.N = (int)value < 0;
            ctx.Z = value == 0u;
        }

        /// <summary>
        /// C marks unsigned overflow and V signed overflow. For example, 0x7FFFFFFF + 1 gives
        /// 0x80000000 with C false and V true, while 0xFFFFFFFF + 1 gives 0 with C true and V
        /// false.
        /// </summary>
        private static uint AddWithCarry(RecompContext ctx, uint left, uint right) {
            uint sum = left + right;
            ctx.C = sum < left;
            ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
            return sum;
        }

        /// <summary>
        /// Matches subtracting zero: no borrow, so C is set and V cleared; with setNegative false,
        /// N keeps its old value.
        /// </summary>
        private static void CompareWithZero(RecompContext ctx, uint value, bool setNegative) {
            if (setNegative) {
                ctx.N = (int)value < 0;
            }
            ctx.Z = value == 0u;
            ctx.C = true;
            ctx.V = false;
        }

        /// <summary>
        /// Flags as for value minus 1, with C set when no borrow occurs. For example, 0 gives N set
        /// with Z and C clear, and 0x80000000 gives 0x7FFFFFFF with V set.
        /// </summary>
        private static void CompareWithOne(RecompContext ctx, uint value) {
            uint difference = value - 1u;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0u;
            ctx.C = value >= 1u;
            ctx.V = (int)((value ^ 1u) & (value ^ difference)) < 0;
        }

        /// <summary>
        /// Adds jump cycles, then returns normally when the target, with bit 0 cleared, equals the
        /// caller's return address.
        /// </summary>
        private static void JumpBack(RecompContext ctx, uint returnAddress, uint target, string name, uint start, uint length, uint site) {
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            uint address = target & 4294967294u;
            if (address == returnAddress) {
                return;
            }
            // The unsigned subtraction wraps for addresses below start, so only start <= address <
            // start + length counts as inside the routine and raises Recomp.JumpError; any other
            // address goes to Recomp.IndirectJump. For example, with start 134631618 and length
            // 216, address 134631700 is 82 past start and throws.
            if (address - start < length) {
                throw Recomp.JumpError(name, site, target);
            }
            Recomp.IndirectJump(ctx, target);
        }
    }
}
