/*
 * Runs an input loop over the message log on a register context: it pushes R4–R6 and the saved R14
 * to emulated memory, reserves a 12-byte stack buffer, and calls helpers by loading arguments into
 * ctx registers and setting R14 first. A first loop repeats frame actions until sub_8008D8C
 * returns a zero low byte, and then PutStringsOnMessageLog fills the log. A second loop scrolls,
 * redraws arrows from a flag byte, and leaves either on cancel or on confirm, calling
 * PlayDungeonCancelSE or PlayDungeonConfirmationSE. Each block adds its cost to Scheduler.Cycles.
 * The method returns 1 in R0, restores the stack and leaves through the saved link value.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {

    public static partial class Original {

        //DisplayMessageLog
        public static void DisplayMessageLog(RecompContext ctx) {
            // The caller's link value with bit 0 cleared; the exit code compares the popped target
            // against it to decide whether a plain return is enough.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Pending scheduler events are serviced only at block entry points like this one and
            // at the top of each loop, never mid-block, so cycle totals may overshoot NextEvent
            // slightly before events run.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes four words downward from SP in register order, so R4 is lowest and the saved
            // R14 sits at pushBase+12, which is where the final pop reads the jump target.
            uint savedSp = ctx.R13;
            uint pushBase = savedSp - 16u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R6);
            Memory.Write32(pushBase + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 4);
            ctx.R13 = savedSp - 16u;
            // Reserves a further 12 bytes below the saved registers as a scratch buffer; SP now
            // stays at savedSp-28 until the epilogue.
            ctx.R13 = ctx.R13 - 12u;
            // The scratch buffer's address is the argument, so the reset helper works on the same
            // bytes GetTouchScreenMenuInput later fills and the cancel check reads.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134558399u;
            Funcs.ResetTouchScreenMenuInput(ctx);
            // R14 is set just before each call to a value one above the address checked here; if a
            // callee starts an unwind and the resume point is not accepted, this method returns at
            // once, skipping the stack restore.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558398u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Arguments (9, 0) here and (0, 0) near the end are the only two calls to sub_803EAF0.
            ctx.R0 = 9u;
            uint menuArg = 0u;
            ctx.N = (int)(menuArg) < 0;
            ctx.Z = menuArg == 0u;
            ctx.R1 = menuArg;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134558407u;
            Funcs.sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558406u)) return;
            // Runs frame action 13 once per pass until sub_8008D8C yields zero in its low byte;
            // with a value such as 0x100, the shifts drop it to 0 and the loop ends.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint frameAction = 13u;
                ctx.N = (int)(frameAction) < 0;
                ctx.Z = frameAction == 0u;
                ctx.R0 = frameAction;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134558413u;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558412u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint pollArg = 0u;
                ctx.N = (int)(pollArg) < 0;
                ctx.Z = pollArg == 0u;
                ctx.R0 = pollArg;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134558419u;
                Funcs.sub_8008D8C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558418u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Shifting left then right by 24 keeps only the low byte in R1, so only bits 0–7
                // of the helper's result decide the exit.
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = ctx.R0 >> 24;
                uint pollResult = ctx.R1;
                uint pollZero = 0u;
                uint pollDiff = pollResult - pollZero;
                ctx.C = pollResult >= pollZero;
                ctx.V = (int)((pollResult ^ pollZero) & (pollResult ^ pollDiff)) < 0;
                ctx.N = (int)((pollDiff) & (1 << 31)) != 0;
                ctx.Z = pollDiff == 0u;
                // On exit R1 is zero, and that zero is what the two stores below write.
                if (ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 3, 1);
            ctx.R0 = 33747448u;
            // Clears a word and the byte four past it using R1, which the first loop's exit
            // guarantees is zero.
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R4 = 33747452u;
            // R4 keeps this byte's address so it can become R6, the flag byte the scroll loop
            // clears and tests each pass.
            Memory.Write8(ctx.R4, (byte)ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134558439u;
            // R4 is assumed unchanged across this call, since the next step copies it into R6.
            Funcs.PutStringsOnMessageLog(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558438u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint logBase = ctx.R4;
            uint logOffset = 0u;
            uint logAddress = logBase + logOffset;
            ctx.C = logAddress < logBase;
            ctx.V = (int)((logBase ^ logAddress) & (logOffset ^ logAddress)) < 0;
            ctx.R6 = logAddress;
            // Set only on the cancel path so the exit code can skip the confirmation sound; a
            // confirm break leaves it false.
            bool cancelled = false;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R5 = 0u;
                // The flag byte is cleared at the top of every pass, so the arrow bits tested
                // below reflect only writes made after this point in the same pass.
                Memory.Write8(ctx.R6, (byte)ctx.R5);
                // R0 points at the scratch buffer again; the touch helper fills it and byte 2 is
                // read in the cancel check.
                ctx.R0 = ctx.R13;
                uint inputArg = 0u;
                ctx.N = (int)(inputArg) < 0;
                ctx.Z = inputArg == 0u;
                ctx.R1 = inputArg;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134558453u;
                Funcs.GetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558452u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                uint arrowArg = 0u;
                ctx.N = (int)(arrowArg) < 0;
                ctx.Z = arrowArg == 0u;
                ctx.R0 = arrowArg;
                ctx.R1 = 135293328u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134558461u;
                Funcs.GetTouchScreenArrowPress(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558460u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The arrow press result is saved in R4 so both TryScrollLogUp (via R0, untouched)
                // and TryScrollLogDown get the same value.
                uint arrowPress = ctx.R0;
                uint arrowZero = 0u;
                uint arrowSum = arrowPress + arrowZero;
                ctx.N = (int)(arrowSum) < 0;
                ctx.Z = arrowSum == 0u;
                ctx.C = arrowSum < arrowPress;
                ctx.V = (int)((arrowPress ^ arrowSum) & (arrowZero ^ arrowSum)) < 0;
                ctx.R4 = arrowSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134558467u;
                Funcs.TryScrollLogUp(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558466u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                // Turns the up-scroll result into a 0/1 flag: the low byte is kept, and for any
                // nonzero byte x, (-x | x) has bit 31 set, so R5 becomes 1; for x = 0 it stays 0.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                ctx.R1 = 0u - ctx.R0;
                ctx.R1 = ctx.R1 | ctx.R0;
                ctx.R5 = ctx.R1 >> 31;
                uint pressValue = ctx.R4;
                uint pressZero = 0u;
                uint pressSum = pressValue + pressZero;
                ctx.N = (int)(pressSum) < 0;
                ctx.Z = pressSum == 0u;
                ctx.C = pressSum < pressValue;
                ctx.V = (int)((pressValue ^ pressSum) & (pressZero ^ pressSum)) < 0;
                // R0 is reloaded from R4 because TryScrollLogUp's return overwrote it.
                ctx.R0 = pressSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134558483u;
                Funcs.TryScrollLogDown(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558482u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint scrolledDown = ctx.R0;
                ctx.Z = scrolledDown == 0u;
                // A nonzero low byte from the down-scroll forces R5 to 1, so R5 ends up as "either
                // direction scrolled".
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 1u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint scrollFlag = ctx.R5;
                uint scrollZero = 0u;
                uint scrollDiff = scrollFlag - scrollZero;
                ctx.C = scrollFlag >= scrollZero;
                ctx.V = (int)((scrollFlag ^ scrollZero) & (scrollFlag ^ scrollDiff)) < 0;
                ctx.Z = scrollDiff == 0u;
                // Frame action 13 runs only on passes where neither scroll moved; a scrolling pass
                // skips it.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint idleFrameAction = 13u;
                    ctx.N = (int)(idleFrameAction) < 0;
                    ctx.Z = idleFrameAction == 0u;
                    ctx.R0 = idleFrameAction;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134558501u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558500u)) return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // R5 is reused from here as mask 1 and R4 as mask 2; both masks are reused later
                // for the confirm and cancel tests.
                ctx.R1 = Memory.Read8(ctx.R6, 472390696u);
                ctx.R5 = 1u;
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint upArrowBit = ctx.R0;
                ctx.Z = upArrowBit == 0u;
                // When mask 1 is set in the flag byte, CreateMessageLogArrow gets R0 = 1 and R1 =
                // 0 - 8, which is 0xFFFFFFF8, i.e. -8 as a signed value.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 1u;
                    ctx.R1 = 8u;
                    uint arrowOffset = ctx.R1;
                    uint arrowBase = 0u;
                    uint arrowY = arrowBase - arrowOffset;
                    ctx.C = arrowBase >= arrowOffset;
                    ctx.V = (int)((arrowBase ^ arrowOffset) & (arrowBase ^ arrowY)) < 0;
                    ctx.N = (int)((arrowY) & (1 << 31)) != 0;
                    ctx.Z = arrowY == 0u;
                    ctx.R1 = arrowY;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134558523u;
                    Funcs.CreateMessageLogArrow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558522u)) return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = Memory.Read8(ctx.R6, 471866400u);
                ctx.R4 = 2u;
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint downArrowBit = ctx.R0;
                uint downZero = 0u;
                uint downDiff = downArrowBit - downZero;
                ctx.N = (int)(downDiff) < 0;
                ctx.Z = downDiff == 0u;
                ctx.C = downArrowBit >= downZero;
                ctx.V = (int)((downArrowBit ^ downZero) & (downArrowBit ^ downDiff)) < 0;
                // When mask 2 is set, CreateMessageLogArrow gets R0 = 0 and R1 = 114.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    uint downArrowY = 114u;
                    ctx.N = (int)(downArrowY) < 0;
                    ctx.Z = downArrowY == 0u;
                    ctx.R1 = downArrowY;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134558543u;
                    Funcs.CreateMessageLogArrow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558542u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134558547u;
                // Cancel and confirm are examined only when this helper returns zero in its low
                // byte; otherwise the pass ends and the loop repeats.
                Funcs.sub_80048C8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558546u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint pendingResult = ctx.R0;
                uint pendingZero = 0u;
                uint pendingDiff = pendingResult - pendingZero;
                ctx.Z = pendingDiff == 0u;
                ctx.C = pendingResult >= pendingZero;
                ctx.V = (int)((pendingResult ^ pendingZero) & (pendingResult ^ pendingDiff)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 33707504u;
                    // Loads a halfword two bytes past the base; mask 2 (still in R4) tests it for
                    // cancel and mask 1 (in R5) for confirm.
                    ctx.R1 = Loads.Halfword((ctx.R0 + 2u), 1074282504u);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint cancelBits = ctx.R0;
                    uint cancelZero = 0u;
                    uint cancelDiff = cancelBits - cancelZero;
                    ctx.N = (int)(cancelDiff) < 0;
                    ctx.Z = cancelDiff == 0u;
                    ctx.C = cancelBits >= cancelZero;
                    ctx.V = (int)((cancelBits ^ cancelZero) & (cancelBits ^ cancelDiff)) < 0;
                    bool checkConfirm = false;
                    // Cancel wins when mask 2 is set in the halfword; failing that, a nonzero byte
                    // 2 of the scratch buffer also cancels, and only when that byte is zero does
                    // the confirm test run.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R0 = ctx.R13;
                        ctx.R0 = Memory.Read8((ctx.R0 + 2u), 3490435083u);
                        uint touchCancel = ctx.R0;
                        uint touchZero = 0u;
                        uint touchDiff = touchCancel - touchZero;
                        ctx.N = (int)(touchDiff) < 0;
                        ctx.Z = touchDiff == 0u;
                        ctx.C = touchCancel >= touchZero;
                        ctx.V = (int)((touchCancel ^ touchZero) & (touchCancel ^ touchDiff)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            checkConfirm = true;
                        }
                    }
                    if (!checkConfirm) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134558577u;
                        Funcs.PlayDungeonCancelSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558576u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Cancel sets the flag and leaves the loop; the cancel sound has already
                        // played, so the confirmation call below is skipped.
                        cancelled = true;
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // R1 still holds the halfword loaded above, so this tests mask 1 of the same
                    // sample used for the cancel test.
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint confirmBits = ctx.R0;
                    uint confirmZero = 0u;
                    uint confirmDiff = confirmBits - confirmZero;
                    ctx.N = (int)(confirmDiff) < 0;
                    ctx.Z = confirmDiff == 0u;
                    ctx.C = confirmBits >= confirmZero;
                    ctx.V = (int)((confirmBits ^ confirmZero) & (confirmBits ^ confirmDiff)) < 0;
                    // A set mask 1 ends the loop with cancelled false; if neither cancel nor
                    // confirm matched, the loop runs another pass.
                    if (!ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            if (!cancelled) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134558609u;
                Funcs.PlayDungeonConfirmationSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558608u)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Both exit paths meet here and call sub_803EAF0 with (0, 0) before returning.
            ctx.R0 = 0u;
            uint restoreArg = 0u;
            ctx.N = (int)(restoreArg) < 0;
            ctx.Z = restoreArg == 0u;
            ctx.R1 = restoreArg;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134558617u;
            Funcs.sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558616u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // The return value is always 1, whichever way the loop ended.
            uint returnValue = 1u;
            ctx.N = (int)(returnValue) < 0;
            ctx.Z = returnValue == 0u;
            ctx.R0 = returnValue;
            // Releases the 12-byte buffer, then pops R4–R6 from the words pushed at entry and
            // steps SP past them.
            ctx.R13 = ctx.R13 + 12u;
            uint popSp = ctx.R13;
            uint popBase = popSp;
            ctx.R4 = Memory.Read32(popBase, 1191724808u);
            ctx.R5 = Memory.Read32(popBase + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(popBase + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
            ctx.R13 = popSp + 12u;
            uint linkSp = ctx.R13;
            uint linkBase = linkSp;
            // The saved link value is popped into R1 rather than used directly, and SP ends at
            // savedSp, as on entry.
            ctx.R1 = Memory.Read32(linkBase, 0u);
            ctx.R13 = linkSp + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the caller's return address (bit 0 ignored) is a normal return.
            if ((target & ~1u) == returnAddress) return;
            // A target inside the 236-value window starting at 134558390 raises Recomp.JumpError;
            // the unsigned subtraction wraps lower targets to large values, so they fall outside
            // the window.
            if ((target & ~1u) - 134558390u < 236u) {
                throw Recomp.JumpError("DisplayMessageLog", 134558624u, target);
            }
            // Any other target is passed to Recomp.IndirectJump with the current context.
            Recomp.IndirectJump(ctx, target);
        }

    }

}
