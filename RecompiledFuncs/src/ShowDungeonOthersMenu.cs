/*
 * Runs a dungeon menu loop over the register context. It saves R4–R10 and the link value on the
 * emulated stack, prints the options, then each frame draws the cursor, runs frame actions and
 * reads the input halfwords at R7+2 and R7+4 to move the cursor, confirm or back out. A confirmed
 * choice is stored as a word at 33747680 and sent to one of several submenu calls. After that the
 * options are printed again, unless a byte flag or GetLeaderActionId ends the menu. On leaving, it
 * calls UpdateMinimap and sub_803EAF0, reloads the saved registers and returns through the popped
 * link value, and after every call an unwinding check can end the method early.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Works only through ctx: registers and flags are read and changed in place, and there
            /// is no return value. On exit R8–R10 and R4–R7 are reloaded from the stack slots
            /// written on entry, and R3 is left holding the value popped for R8.
            /// </summary>
            public static void ShowDungeonOthersMenu(RecompContext ctx)
            {
                // Keeps the caller's link value with bit 0 cleared. The final jump compares its
                // target against this to decide whether it is a plain return.
                uint sp_0008_ = ctx.R14 & 0xFFFFFFFEu;
                // Each block adds its fetch and execute cost to Scheduler.Cycles. Once the count
                // reaches Scheduler.NextEvent, pending events run before going on; the same check
                // sits at the head of both loops, so events still fire while the menu waits.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 3, 3, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint spT0_;
                // Pushes R4–R7 and R14 as a 20-byte block below the current stack pointer, with
                // the lowest register at the lowest address, then lowers R13 by the same 20 bytes.
                uint spT1_ = ctx.R13;
                spT0_ = spT1_ - 20u;
                Memory.Write32(spT0_, ctx.R4);
                Memory.Write32(spT0_ + 4u, ctx.R5);
                Memory.Write32(spT0_ + 8u, ctx.R6);
                Memory.Write32(spT0_ + 12u, ctx.R7);
                Memory.Write32(spT0_ + 16u, ctx.R14);
                // A burst of sequential stores costs less than separate ones, so the saving for
                // the five words is taken off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spT0_, 5);
                ctx.R13 = spT1_ - 20u;
                // R8–R10 are copied into R5–R7, whose own values are already saved, and pushed as
                // a second 12-byte block. On exit they come back the same way in reverse.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint spT2_;
                uint spT3_ = ctx.R13;
                spT2_ = spT3_ - 12u;
                Memory.Write32(spT2_, ctx.R5);
                Memory.Write32(spT2_ + 4u, ctx.R6);
                Memory.Write32(spT2_ + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spT2_, 3);
                ctx.R13 = spT3_ - 12u;
                // Reads a pointer from the word at 33797144, adds 203 << 3 = 1624 and loads the
                // byte there. The same flag byte is read again during the confirm checks and the
                // dispatch.
                ctx.R0 = 33797144u;
                ctx.R0 = Loads.Word(ctx.R0, 13172937u);
                ctx.R1 = 203u;
                ctx.R1 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Memory.Read8(ctx.R0, 1183401609u);
                // R9 holds the choice value that opens ShowHintsMenu. It is 4 when the flag byte
                // is zero and 5 otherwise, which leaves value 4 for the ShowRecruitmentSearchMenu
                // branch. Example: flag 0 gives R9 = 4, and flag 3 gives R9 = 5.
                ctx.R1 = 4u;
                ctx.R9 = ctx.R1;
                uint tmp_00_;
                tmp_00_ = ctx.R0;
                ctx.Z = tmp_00_ == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 5u;
                    ctx.R9 = ctx.R0;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 4, 3, 1, 2);
                // Clears the word at 33747680, where a confirmed choice is stored later. Also
                // zeroes R10, which is tested after each decision to decide whether to print the
                // options again without dispatching.
                ctx.R1 = 33747680u;
                ctx.R0 = 0u;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R10 = ctx.R0;
                // R6 points at the menu state passed to the cursor calls, and R7 at the halfwords
                // read as input. R8 = 42 + R6, for example 42 + 33746448 = 33746490, addresses a
                // byte that is a second way out of the inner loop.
                ctx.R6 = 33746448u;
                ctx.R7 = 33707504u;
                ctx.R1 = 42u;
                uint tmp0_00_;
                uint tmp1_11_;
                uint tmp2_02_;
                tmp0_00_ = ctx.R1;
                tmp1_11_ = ctx.R6;
                tmp2_02_ = tmp0_00_ + tmp1_11_;
                ctx.C = tmp2_02_ < tmp0_00_;
                ctx.V = (int)((tmp0_00_ ^ tmp2_02_) & (tmp1_11_ ^ tmp2_02_)) < 0;
                ctx.R1 = tmp2_02_;
                ctx.R8 = ctx.R1;
                // Outer loop: each pass prints the options and waits for one decision. R5 records
                // whether that decision was to back out (1) or to pick an entry (0).
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // R5 starts each pass at 0 and is set to 1 only on the path that breaks out of
                    // the inner loop.
                    ctx.R5 = 0u;
                    ctx.N = (int)(0u) < 0;
                    ctx.Z = 0u == 0u;
                    ctx.R5 = 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 is set to a fixed value before each call. After the call, the method
                    // returns at once if an unwind is in progress that cannot resume at this call
                    // site.
                    ctx.R14 = 134630427u;
                    Funcs.PrintOthersMenuOptions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064C1Au)) {
                        return;
                    }
                    // Inner loop: one iteration per frame. It draws the cursor for R6, runs frame
                    // actions with argument 36, then reads input, and repeats until a confirm or
                    // back-out path leaves it.
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        uint tmp0__00;
                        uint tmp1__11;
                        uint tmp2__02;
                        // Adding 0 copies R6 into R0 as the menu argument and sets N and Z from
                        // it.
                        tmp0__00 = ctx.R6;
                        tmp1__11 = 0u;
                        tmp2__02 = tmp0__00 + tmp1__11;
                        ctx.N = (int)(tmp2__02) < 0;
                        ctx.Z = tmp2__02 == 0u;
                        ctx.C = tmp2__02 < tmp0__00;
                        ctx.V = (int)((tmp0__00 ^ tmp2__02) & (tmp1__11 ^ tmp2__02)) < 0;
                        ctx.R0 = tmp2__02;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134630433u;
                        // Drawing and frame actions come before the input read, so each frame's
                        // input is sampled after that frame has run.
                        Funcs.AddMenuCursorSprite(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064C20u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = (int)(36u) < 0;
                        ctx.Z = 36u == 0u;
                        ctx.R0 = 36u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134630439u;
                        // DungeonRunFrameActions gets 36 in R0 both here and in the shared tail
                        // after a decision.
                        Funcs.DungeonRunFrameActions(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064C26u)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Bit 0x80 of the halfword at R7+4 moves the cursor down. A sound is
                        // played with argument 1, then MoveMenuCursorDownWrapAround gets R0 = R6
                        // and R1 = 1.
                        ctx.R1 = Loads.Halfword(ctx.R7 + 4u, 1074282504u);
                        ctx.R0 = 128u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint tmp0_x0;
                        uint tmp1_x1;
                        uint tmp2_x2;
                        tmp0_x0 = ctx.R0;
                        tmp1_x1 = 0u;
                        tmp2_x2 = tmp0_x0 - tmp1_x1;
                        ctx.Z = tmp2_x2 == 0u;
                        ctx.C = tmp0_x0 >= tmp1_x1;
                        ctx.V = (int)((tmp0_x0 ^ tmp1_x1) & (tmp0_x0 ^ tmp2_x2)) < 0;
                        // With the bit clear, control goes straight to the bit 0x40 check, so both
                        // directions are tested in the same frame.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto l800421C;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = (int)(1u) < 0;
                        ctx.Z = 1u == 0u;
                        ctx.R0 = 1u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134630455u;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064C36u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // R0 and R1 are set again here because PlayDungeonCursorSE was called in
                        // between.
                        ctx.R0 = ctx.R6;
                        ctx.R1 = 0u;
                        uint tmp0_x3;
                        uint tmp1_x4;
                        uint tmp2_x5;
                        tmp0_x3 = ctx.R0;
                        tmp1_x4 = ctx.R1;
                        tmp2_x5 = tmp0_x3 + tmp1_x4;
                        ctx.C = tmp2_x5 < tmp0_x3;
                        ctx.V = (int)((tmp0_x3 ^ tmp2_x5) & (tmp1_x4 ^ tmp2_x5)) < 0;
                        ctx.R0 = tmp2_x5;
                        ctx.R1 = 1u;
                        ctx.N = (int)(1u) < 0;
                        ctx.Z = 1u == 0u;
                        ctx.R1 = 1u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134630463u;
                        Funcs.MoveMenuCursorDownWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064C3Eu)) {
                            return;
                        }
                        l800421C: ;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // The halfword is read again instead of reusing R1, which may have been
                        // set to 1 for the down move. Bit 0x40 moves the cursor up, with the same
                        // sound and arguments.
                        ctx.R1 = Loads.Halfword(ctx.R7 + 4u, 1074282504u);
                        ctx.R0 = 64u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint tmp0_x6;
                        uint tmp1_x7;
                        uint tmp2_x8;
                        tmp0_x6 = ctx.R0;
                        tmp1_x7 = 0u;
                        tmp2_x8 = tmp0_x6 - tmp1_x7;
                        ctx.Z = tmp2_x8 == 0u;
                        ctx.C = tmp0_x6 >= tmp1_x7;
                        ctx.V = (int)((tmp0_x6 ^ tmp1_x7) & (tmp0_x6 ^ tmp2_x8)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto l800427C;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = (int)(1u) < 0;
                        ctx.Z = 1u == 0u;
                        ctx.R0 = 1u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134630479u;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064C4Eu)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R6;
                        ctx.R1 = 0u;
                        uint tmp0_xA;
                        uint tmp1_xB;
                        uint tmp2_xC;
                        tmp0_xA = ctx.R0;
                        tmp1_xB = ctx.R1;
                        tmp2_xC = tmp0_xA + tmp1_xB;
                        ctx.C = tmp2_xC < tmp0_xA;
                        ctx.V = (int)((tmp0_xA ^ tmp2_xC) & (tmp1_xB ^ tmp2_xC)) < 0;
                        ctx.R0 = tmp2_xC;
                        ctx.R1 = 1u;
                        ctx.N = (int)(1u) < 0;
                        ctx.Z = 1u == 0u;
                        ctx.R1 = 1u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134630487u;
                        Funcs.MoveMenuCursorUpWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064C56u)) {
                            return;
                        }
                        l800427C: ;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Bit 0x01 of the halfword at R7+2 goes to the confirm checks. Without it,
                        // a nonzero byte at R6+41 also goes there, and a zero byte leads to the
                        // back-out checks instead.
                        ctx.R1 = Loads.Halfword(ctx.R7 + 2u, 1074282504u);
                        ctx.R0 = 1u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint tmp0_xF;
                        tmp0_xF = ctx.R0;
                        ctx.Z = tmp0_xF == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R6;
                            ctx.R0 = ctx.R0 + 41u;
                            // R1 still holds the halfword from R7+2 at this point, and the
                            // back-out checks at l8042C84 test it for bit 0x02.
                            ctx.R0 = Memory.Read8(ctx.R0, 3491745823u);
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto l8042C84;
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = 24u;
                        // Confirm checks: the signed halfword at R6+24 is compared with 4, and any
                        // other value is accepted at once. Value 4 is accepted only when the flag
                        // byte is nonzero and IsFloorwideFixedRoom returns zero in its low byte;
                        // otherwise the cancel sound is played.
                        ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 3507278092u);
                        uint tmp0_x12;
                        uint tmp1_x13;
                        uint tmp2_x14;
                        tmp0_x12 = ctx.R0;
                        tmp1_x13 = 4u;
                        tmp2_x14 = tmp0_x12 - tmp1_x13;
                        ctx.N = (int)(tmp2_x14) < 0;
                        ctx.Z = tmp2_x14 == 0u;
                        ctx.C = tmp0_x12 >= tmp1_x13;
                        ctx.V = (int)((tmp0_x12 ^ tmp1_x13) & (tmp0_x12 ^ tmp2_x14)) < 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                            ctx.R0 = 33797144u;
                            ctx.R0 = Loads.Word(ctx.R0, 13172937u);
                            ctx.R1 = 203u;
                            ctx.R1 = ctx.R1 << 3;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            // Re-reads the same flag byte as on entry, through the same pointer
                            // plus 1624.
                            ctx.R0 = Memory.Read8(ctx.R0, 3490762768u);
                            uint tmp0_x15;
                            uint tmp1_x16;
                            uint tmp2_x17;
                            tmp0_x15 = ctx.R0;
                            tmp1_x16 = 0u;
                            tmp2_x17 = tmp0_x15 - tmp1_x16;
                            ctx.N = (int)(tmp2_x17) < 0;
                            ctx.Z = tmp2_x17 == 0u;
                            ctx.C = tmp0_x15 >= tmp1_x16;
                            ctx.V = (int)((tmp0_x15 ^ tmp1_x16) & (tmp0_x15 ^ tmp2_x17)) < 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto l800433C;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134630535u;
                            Funcs.IsFloorwideFixedRoom(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064C86u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Shifting left by 24 keeps only the low byte of the result, so a
                            // return value such as 0x100 counts as zero.
                            ctx.R0 = ctx.R0 << 24;
                            uint tmp0_x1C;
                            uint tmp1_x1D;
                            uint tmp2_x1E;
                            tmp0_x1C = ctx.R0;
                            tmp1_x1D = 0u;
                            tmp2_x1E = tmp0_x1C - tmp1_x1D;
                            ctx.N = (int)(tmp2_x1E) < 0;
                            ctx.Z = tmp2_x1E == 0u;
                            ctx.C = tmp0_x1C >= tmp1_x1D;
                            ctx.V = (int)((tmp0_x1C ^ tmp1_x1D) & (tmp0_x1C ^ tmp2_x1E)) < 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto l800433C;
                            }
                        }
                        // Accepted: plays the confirmation sound and jumps to the shared tail at
                        // l8041808 with R5 still 0, which heads toward the dispatch.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134630545u;
                        Funcs.PlayDungeonConfirmationSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064C90u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l8041808;
                        l800433C: ;
                        // Value 4 not accepted: plays the cancel sound, then reaches the same tail
                        // as an accepted choice, also with R5 still 0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134630569u;
                        Funcs.PlayDungeonCancelSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064CA8u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l8041808;
                        l8042C84: ;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Back-out checks, reached only when bit 0x01 is clear and the byte at
                        // R6+41 is zero. Bit 0x02 of the R7+2 halfword in R1 leaves the inner
                        // loop, and so does a nonzero byte at R8; with neither, the next frame
                        // begins.
                        ctx.R0 = 2u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint tmp0_x20;
                        uint tmp1_x21;
                        uint tmp2_x22;
                        tmp0_x20 = ctx.R0;
                        tmp1_x21 = 0u;
                        tmp2_x22 = tmp0_x20 - tmp1_x21;
                        ctx.N = (int)(tmp2_x22) < 0;
                        ctx.Z = tmp2_x22 == 0u;
                        ctx.C = tmp0_x20 >= tmp1_x21;
                        ctx.V = (int)((tmp0_x20 ^ tmp1_x21) & (tmp0_x20 ^ tmp2_x22)) < 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = ctx.R8;
                        ctx.R0 = Memory.Read8(ctx.R1, 3501183151u);
                        uint tmp0_x23;
                        uint tmp1_x24;
                        uint tmp2_x25;
                        tmp0_x23 = ctx.R0;
                        tmp1_x24 = 0u;
                        tmp2_x25 = tmp0_x23 - tmp1_x24;
                        ctx.N = (int)(tmp2_x25) < 0;
                        ctx.Z = tmp2_x25 == 0u;
                        ctx.C = tmp0_x23 >= tmp1_x24;
                        ctx.V = (int)((tmp0_x23 ^ tmp1_x24) & (tmp0_x23 ^ tmp2_x25)) < 0;
                        if (!ctx.Z) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Back-out path: plays the cancel sound and sets R5 = 1, so the tail ends the
                    // outer loop instead of dispatching.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134630591u;
                    Funcs.PlayDungeonCancelSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064CBEu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 1u;
                    l8041808: ;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    // Shared tail: R4 gets the same address as R6 and is kept for reading the
                    // cursor value below. The cursor is drawn and frame actions run once more
                    // before the decision is acted on.
                    ctx.R4 = 33746448u;
                    uint tmp0_x33;
                    uint tmp1_x34;
                    uint tmp2_x35;
                    tmp0_x33 = ctx.R4;
                    tmp1_x34 = 0u;
                    tmp2_x35 = tmp0_x33 + tmp1_x34;
                    ctx.N = (int)(tmp2_x35) < 0;
                    ctx.Z = tmp2_x35 == 0u;
                    ctx.C = tmp2_x35 < tmp0_x33;
                    ctx.V = (int)((tmp0_x33 ^ tmp2_x35) & (tmp1_x34 ^ tmp2_x35)) < 0;
                    ctx.R0 = tmp2_x35;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134630601u;
                    Funcs.AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064CC8u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = (int)(36u) < 0;
                    ctx.Z = 36u == 0u;
                    ctx.R0 = 36u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134630607u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064CCEu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // A nonzero R10 restarts the outer loop and prints the options again without
                    // dispatching. R10 was set to 0 before the loop.
                    ctx.R0 = ctx.R10;
                    uint tmp0_x3C;
                    uint tmp1_x3D;
                    uint tmp2_x3E;
                    tmp0_x3C = ctx.R0;
                    tmp1_x3D = 0u;
                    tmp2_x3E = tmp0_x3C - tmp1_x3D;
                    ctx.Z = tmp2_x3E == 0u;
                    ctx.C = tmp0_x3C >= tmp1_x3D;
                    ctx.V = (int)((tmp0_x3C ^ tmp1_x3D) & (tmp0_x3C ^ tmp2_x3E)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R5 = 1 (back out) ends the outer loop and leads to the exit path.
                    ctx.R0 = ctx.R5;
                    uint tmp0_x3F;
                    uint tmp1_x40;
                    uint tmp2_x41;
                    tmp0_x3F = ctx.R0;
                    tmp1_x40 = 0u;
                    tmp2_x41 = tmp0_x3F - tmp1_x40;
                    ctx.N = (int)(tmp2_x41) < 0;
                    ctx.Z = tmp2_x41 == 0u;
                    ctx.C = tmp0_x3F >= tmp1_x40;
                    ctx.V = (int)((tmp0_x3F ^ tmp1_x40) & (tmp0_x3F ^ tmp2_x41)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                    // Stores the signed halfword at R4+24 as a word at 33747680, and R5 holds that
                    // address from here on. Value 0 calls ShowGameOptionsMenu.
                    ctx.R5 = 33747680u;
                    ctx.R1 = 24u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 671098880u);
                    Memory.Write32(ctx.R5, ctx.R0);
                    uint tmp0_x42;
                    uint tmp1_x43;
                    uint tmp2_x44;
                    tmp0_x42 = ctx.R0;
                    tmp1_x43 = 0u;
                    tmp2_x44 = tmp0_x42 - tmp1_x43;
                    ctx.N = (int)(tmp2_x44) < 0;
                    ctx.Z = tmp2_x44 == 0u;
                    ctx.C = tmp0_x42 >= tmp1_x43;
                    ctx.V = (int)((tmp0_x42 ^ tmp1_x43) & (tmp0_x42 ^ tmp2_x44)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l8041AC0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134630633u;
                    Funcs.ShowGameOptionsMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064CE8u)) {
                        return;
                    }
                    l8041AC0: ;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Each later test reloads the word at 33747680 instead of reusing R0, so it
                    // sees what the word holds after the previous submenu returns. Value 1 calls
                    // ShowQuickSaveGiveUpMenu.
                    ctx.R0 = Loads.Word(ctx.R5, 3506557185u);
                    uint tmp0_x53;
                    uint tmp1_x54;
                    uint tmp2_x55;
                    tmp0_x53 = ctx.R0;
                    tmp1_x54 = 1u;
                    tmp2_x55 = tmp0_x53 - tmp1_x54;
                    ctx.N = (int)(tmp2_x55) < 0;
                    ctx.Z = tmp2_x55 == 0u;
                    ctx.C = tmp0_x53 >= tmp1_x54;
                    ctx.V = (int)((tmp0_x53 ^ tmp1_x54) & (tmp0_x53 ^ tmp2_x55)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l8041AE2;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134630643u;
                    Funcs.ShowQuickSaveGiveUpMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064CF2u)) {
                        return;
                    }
                    l8041AE2: ;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Value 2 calls DisplayMessageLog.
                    ctx.R0 = Loads.Word(ctx.R5, 3506557185u);
                    uint tmp0_x66;
                    uint tmp1_x67;
                    uint tmp2_x68;
                    tmp0_x66 = ctx.R0;
                    tmp1_x67 = 2u;
                    tmp2_x68 = tmp0_x66 - tmp1_x67;
                    ctx.N = (int)(tmp2_x68) < 0;
                    ctx.Z = tmp2_x68 == 0u;
                    ctx.C = tmp0_x66 >= tmp1_x67;
                    ctx.V = (int)((tmp0_x66 ^ tmp1_x67) & (tmp0_x66 ^ tmp2_x68)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l8041B04;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134630653u;
                    Funcs.DisplayMessageLog(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064CFCu)) {
                        return;
                    }
                    l8041B04: ;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Value 3 calls ShowMissionObjectivesMenu.
                    ctx.R0 = Loads.Word(ctx.R5, 3506557185u);
                    uint tmp0_x79;
                    uint tmp1_x7A;
                    uint tmp2_x7B;
                    tmp0_x79 = ctx.R0;
                    tmp1_x7A = 3u;
                    tmp2_x7B = tmp0_x79 - tmp1_x7A;
                    ctx.N = (int)(tmp2_x7B) < 0;
                    ctx.Z = tmp2_x7B == 0u;
                    ctx.C = tmp0_x79 >= tmp1_x7A;
                    ctx.V = (int)((tmp0_x79 ^ tmp1_x7A) & (tmp0_x79 ^ tmp2_x7B)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l8041B26;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134630663u;
                    Funcs.ShowMissionObjectivesMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064D06u)) {
                        return;
                    }
                    l8041B26: ;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                    // Value 4 calls ShowRecruitmentSearchMenu only when the flag byte is nonzero
                    // and the low byte from IsFloorwideFixedRoom is zero. These are the same
                    // conditions under which the confirm checks accept 4.
                    ctx.R0 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R0, 13172937u);
                    ctx.R1 = 203u;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Memory.Read8(ctx.R0, 3490304009u);
                    uint tmp0_x7C;
                    uint tmp1_x7D;
                    uint tmp2_x7E;
                    tmp0_x7C = ctx.R0;
                    tmp1_x7D = 0u;
                    tmp2_x7E = tmp0_x7C - tmp1_x7D;
                    ctx.N = (int)(tmp2_x7E) < 0;
                    ctx.Z = tmp2_x7E == 0u;
                    ctx.C = tmp0_x7C >= tmp1_x7D;
                    ctx.V = (int)((tmp0_x7C ^ tmp1_x7D) & (tmp0_x7C ^ tmp2_x7E)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l8041BCA;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134630683u;
                    Funcs.IsFloorwideFixedRoom(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064D1Au)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result counts, as in the confirm checks.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l8041BCA;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5, 3506557185u);
                    uint tmp0_x81;
                    uint tmp1_x82;
                    uint tmp2_x83;
                    tmp0_x81 = ctx.R0;
                    tmp1_x82 = 4u;
                    tmp2_x83 = tmp0_x81 - tmp1_x82;
                    ctx.N = (int)(tmp2_x83) < 0;
                    ctx.Z = tmp2_x83 == 0u;
                    ctx.C = tmp0_x81 >= tmp1_x82;
                    ctx.V = (int)((tmp0_x81 ^ tmp1_x82) & (tmp0_x81 ^ tmp2_x83)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l8041BCA;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134630699u;
                    Funcs.ShowRecruitmentSearchMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064D2Au)) {
                        return;
                    }
                    l8041BCA: ;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = 33747680u;
                    // Compares the stored word with R9, set on entry to 4 or 5 from the flag byte,
                    // and a match calls ShowHintsMenu. Example: with the flag byte zero, R9 = 4,
                    // so a stored 4 opens ShowHintsMenu here while the value-4 branch above is
                    // skipped.
                    ctx.R0 = Loads.Word(ctx.R0, 3506557185u);
                    uint tmp0_x90;
                    uint tmp1_x91;
                    uint tmp2_x92;
                    tmp0_x90 = ctx.R0;
                    tmp1_x91 = ctx.R9;
                    tmp2_x92 = tmp0_x90 - tmp1_x91;
                    ctx.N = (int)(tmp2_x92) < 0;
                    ctx.Z = tmp2_x92 == 0u;
                    ctx.C = tmp0_x90 >= tmp1_x91;
                    ctx.V = (int)((tmp0_x90 ^ tmp1_x91) & (tmp0_x90 ^ tmp2_x92)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l8041BECu;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134630711u;
                    Funcs.ShowHintsMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064D36u)) {
                        return;
                    }
                    l8041BECu: ;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                    // After the dispatch, a nonzero byte at offset 4 of the structure pointed to
                    // by the word at 33797144 ends the menu.
                    ctx.R0 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R0, 671098880u);
                    ctx.R0 = Memory.Read8(ctx.R0 + 4u, 3506819333u);
                    uint tmp0_x93;
                    uint tmp1_x94;
                    uint tmp2_x95;
                    tmp0_x93 = ctx.R0;
                    tmp1_x94 = 0u;
                    tmp2_x95 = tmp0_x93 - tmp1_x94;
                    ctx.N = (int)(tmp2_x95) < 0;
                    ctx.Z = tmp2_x95 == 0u;
                    ctx.C = tmp0_x93 >= tmp1_x94;
                    ctx.V = (int)((tmp0_x93 ^ tmp1_x94) & (tmp0_x93 ^ tmp2_x95)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134630725u;
                    // Otherwise GetLeaderActionId is called, and the low 16 bits of its result (R0
                    // << 16) decide. Nonzero ends the menu; zero goes back to the top of the outer
                    // loop to print the options again.
                    Funcs.GetLeaderActionId(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064D44u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    uint tmp0_x96;
                    uint tmp1_x97;
                    uint tmp2_x98;
                    tmp0_x96 = ctx.R0;
                    tmp1_x97 = 0u;
                    tmp2_x98 = tmp0_x96 - tmp1_x97;
                    ctx.N = (int)(tmp2_x98) < 0;
                    ctx.Z = tmp2_x98 == 0u;
                    ctx.C = tmp0_x96 >= tmp1_x97;
                    ctx.V = (int)((tmp0_x96 ^ tmp1_x97) & (tmp0_x96 ^ tmp2_x98)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Exit path, reached by a back-out, a nonzero byte at offset 4 or a nonzero leader
                // action id. UpdateMinimap is called, then sub_803EAF0 with R0 = 0 and R1 = 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134630737u;
                Funcs.UpdateMinimap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064D50u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0u;
                uint tmp0_x9A;
                tmp0_x9A = 0u;
                ctx.N = (int)(tmp0_x9A) < 0;
                ctx.Z = tmp0_x9A == 0u;
                ctx.R1 = tmp0_x9A;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134630745u;
                Funcs.sub_803EAF0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064D58u)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                uint tmp0_x9B;
                uint tmp2_x9D;
                tmp0_x9B = ctx.R13;
                tmp2_x9D = tmp0_x9B;
                // Pops the 12-byte block into R3–R5 and moves it to R8–R10, undoing the second
                // push; R3 keeps the value it carried over.
                ctx.R3 = Memory.Read32(tmp2_x9D, 1184974497u);
                ctx.R4 = Memory.Read32(tmp2_x9D + 4u, 1184974497u);
                ctx.R5 = Memory.Read32(tmp2_x9D + 8u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp2_x9D, 3);
                ctx.R13 = tmp0_x9B + 12u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint tmp0_xA0;
                uint tmp2_xA2;
                tmp0_xA0 = ctx.R13;
                tmp2_xA2 = tmp0_xA0;
                // Pops the first block into R4–R7, then the saved link value into R0. R13 rises by
                // 12, 16 and 4, matching the 20 + 12 bytes pushed, so it is back at its value on
                // entry.
                ctx.R4 = Memory.Read32(tmp2_xA2, 1191200512u);
                ctx.R5 = Memory.Read32(tmp2_xA2 + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(tmp2_xA2 + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(tmp2_xA2 + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp2_xA2, 4);
                ctx.R13 = tmp0_xA0 + 16u;
                uint tmp0_xA4;
                uint tmp2_xA6;
                tmp0_xA4 = ctx.R13;
                tmp2_xA6 = tmp0_xA4;
                ctx.R0 = Memory.Read32(tmp2_xA6, 0u);
                ctx.R13 = tmp0_xA4 + 4u;
                // A target equal to the saved return address, bit 0 ignored, falls out of the
                // method as a normal return. A different target from 134630370 to 134630771 raises
                // Recomp.JumpError naming this method; any other target goes to
                // Recomp.IndirectJump, and the method returns.
                uint jmp_xA8 = ctx.R0;
                // JumpCycles is charged for every target, with bit 0 of the target passed as its
                // flag.
                Scheduler.Cycles += CPUTiming.JumpCycles(jmp_xA8, (jmp_xA8 & 1u) != 0u);
                if ((jmp_xA8 & ~1u) != sp_0008_) {
                    if ((jmp_xA8 & ~1u) >= 134630370u && (jmp_xA8 & ~1u) < 134630772u) throw Recomp.JumpError("ShowDungeonOthersMenu", 134630756u, jmp_xA8);
                    Recomp.IndirectJump(ctx, jmp_xA8);
                    return;
                }
            }
        }
    }
}
