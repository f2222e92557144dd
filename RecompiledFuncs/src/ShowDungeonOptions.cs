/*
 * Runs the dungeon options menu on emulated ARM registers and memory held in ctx, charging cycle
 * costs to Scheduler and servicing due events at entry and at each loop head. Each outer pass
 * prints the options, then an inner per-frame loop polls input to move the cursor, change an
 * option, confirm or cancel. Option changes and a nonzero low byte from UnknownDungeonOption lead
 * to a reprint, while confirm and cancel end the menu. Saved registers go onto the emulated stack
 * first and come back in reverse order, and R0 returns 1 after cancel or 0 after confirm.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void ShowDungeonOptions(RecompContext ctx)
        {
            // Bit 0 of the link value only marks Thumb state, so it is cleared here. The final pop
            // compares against this value to choose between a plain host return and an indirect
            // jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 4, 4, 1, 2);
            // Events are serviced once the running cycle count reaches the next scheduled event,
            // so pending timers and interrupts are handled before the body runs.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // push {r4, r5, r6, r7, lr}
            uint stack = ctx.R13;
            // From low to high, the frame holds R4, R5, R6, R7 and then the link value at
            // frame+16, which the last pop reads back as the return target.
            uint frame = stack - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            // Five sequential stores cost less than five separate ones, so the saving computed for
            // this burst is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stack - 20u;

            // mov r7, r8; push {r7}
            ctx.R7 = ctx.R8;
            // R8 is copied through R7 and stored one word below the five-register frame. Because
            // it sits lowest, the epilogue pops it first.
            stack = ctx.R13;
            Memory.Write32(stack - 4u, ctx.R7);
            ctx.R13 = stack - 4u;

            // R7 holds the return value. It starts at 0 and is reset to 0 at the top of every
            // outer pass, so only a cancel in the final pass can leave it at 1.
            ctx.R7 = 0u;
            ctx.R0 = 33746448u;
            // This clears the halfword at R4+24 before the loop. The left and right handlers later
            // read that same field as a signed halfword and pass it in R0.
            Memory.Write16(ctx.R0 + 24u, (ushort)ctx.R7);
            // R4 keeps this base address for the whole method. It is passed in R0 to
            // AddMenuCursorSprite and serves as the base for the option-field reads.
            ctx.R4 = ctx.R0;
            // R6 is the base for the input halfwords that the frame loop reads at R6+2 and R6+4.
            ctx.R6 = 33707504u;
            ctx.R0 = 42u;
            {
                uint left = ctx.R0;
                uint right = ctx.R4;
                uint sum = left + right;
                // Carry is set only when the 32-bit add wraps, which shows as the sum being below
                // left. Here 42 plus the base does not wrap, so C ends false.
                ctx.C = sum < left;
                // Signed overflow is set when both inputs share a sign that the sum lacks. Two
                // positive operands here give V false.
                ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                ctx.R0 = sum;
            }
            // R8 = R4 + 42 is the byte the confirm test reads when the confirm button bit is
            // clear.
            ctx.R8 = ctx.R0;

            // Each outer pass prints the menu and runs frames until an input path leaves the inner
            // loop. The outer loop ends only when R5 is still 0 after the closing frame.
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Setting R5 to 0 means the menu will close after this pass, unless the inner loop
                // exits by a path that later sets R5 to 1.
                ctx.R7 = 0u;
                {
                    uint value = 0u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R5 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value has bit 0 set for Thumb state. The resume address given to
                // TryResumeAt is that value with bit 0 cleared, 134631047 minus 1.
                ctx.R14 = 134631047u;
                Funcs.PrintDungeonOptions(ctx);
                // During an unwind, if the call cannot resume at its own return point, this method
                // returns at once without running the epilogue, so the unwind carries on up the
                // host stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134631046u))
                {
                    return;
                }

                // After the inner loop, this is true when confirm or cancel ended it, and false
                // when an option change or a nonzero UnknownDungeonOption result did.
                bool leaveMenu = false;
                // Each iteration is one frame. It draws the cursor, runs frame actions with
                // argument 36, then tests down, up, left, right, confirm and cancel in that order.
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    {
                        uint left = ctx.R4;
                        uint right = 0u;
                        uint sum = left + right;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < left;
                        ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                        // R0 = R4 + 0 passes the menu base to AddMenuCursorSprite. Adding zero
                        // leaves C and V false.
                        ctx.R0 = sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134631053u;
                    Funcs.AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134631052u))
                    {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint value = 36u;
                        ctx.N = (int)value < 0;
                        ctx.Z = value == 0u;
                        ctx.R0 = value;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134631059u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134631058u))
                    {
                        return;
                    }

                    // down
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // The direction tests read the halfword at R6+4, where bit 128 is down, 64 is
                    // up, 32 is left and 16 is right.
                    ctx.R1 = Loads.Halfword(ctx.R6 + 4u, 1074282504u);
                    ctx.R0 = 128u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        uint value = ctx.R0;
                        uint operand = 0u;
                        uint difference = value - operand;
                        ctx.Z = difference == 0u;
                        // Comparing with 0 always sets C and clears V, so only Z decides the
                        // branch.
                        ctx.C = value >= operand;
                        ctx.V = (int)((value ^ operand) & (value ^ difference)) < 0;
                    }
                    // Z set means the bit was clear, so this handler is skipped and testing moves
                    // on to the next direction.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Down and up pass R0 = 1 to PlayDungeonCursorSE, while left and right
                        // pass 0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0u;
                            ctx.R0 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134631075u;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134631074u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            uint left = ctx.R4;
                            uint right = 0u;
                            uint sum = left + right;
                            ctx.C = sum < left;
                            ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                            ctx.R0 = sum;
                        }
                        {
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0u;
                            ctx.R1 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134631083u;
                        // The call gets R0 = menu base and R1 = 1. The frame continues afterwards,
                        // so if both the down and up bits are set, both moves run in the same
                        // frame.
                        Funcs.MoveMenuCursorDownWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134631082u))
                        {
                            return;
                        }
                    }

                    // up
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // The halfword is read again here because R1 is not kept across the calls in
                    // the down branch.
                    ctx.R1 = Loads.Halfword(ctx.R6 + 4u, 1074282504u);
                    ctx.R0 = 64u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        uint value = ctx.R0;
                        uint operand = 0u;
                        uint difference = value - operand;
                        ctx.Z = difference == 0u;
                        ctx.C = value >= operand;
                        ctx.V = (int)((value ^ operand) & (value ^ difference)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0u;
                            ctx.R0 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134631099u;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134631098u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            uint left = ctx.R4;
                            uint right = 0u;
                            uint sum = left + right;
                            ctx.C = sum < left;
                            ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                            ctx.R0 = sum;
                        }
                        {
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0u;
                            ctx.R1 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134631107u;
                        Funcs.MoveMenuCursorUpWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134631106u))
                        {
                            return;
                        }
                    }

                    // left
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = Loads.Halfword(ctx.R6 + 4u, 1074282504u);
                    ctx.R0 = 32u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        uint value = ctx.R0;
                        uint operand = 0u;
                        uint difference = value - operand;
                        ctx.Z = difference == 0u;
                        ctx.C = value >= operand;
                        ctx.V = (int)((value ^ operand) & (value ^ difference)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint value = 0u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0u;
                            ctx.R0 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134631123u;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134631122u))
                        {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                        {
                            uint value = 24u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0u;
                            ctx.R1 = value;
                        }
                        // With R1 = 24 as the offset, the option field at R4+24 is loaded as a
                        // signed halfword into R0, the argument for ChangeGameOptionLeft.
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4258921945u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134631131u;
                        Funcs.ChangeGameOptionLeft(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134631130u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // A left press ends the frame loop with leaveMenu false, so R5 becomes 1
                        // and the outer loop prints the menu again.
                        break;
                    }

                    // right
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 16u;
                    // R1 still holds the halfword loaded for the left test, because this point is
                    // reached only when the left branch was skipped.
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        uint value = ctx.R0;
                        uint operand = 0u;
                        uint difference = value - operand;
                        ctx.Z = difference == 0u;
                        ctx.C = value >= operand;
                        ctx.V = (int)((value ^ operand) & (value ^ difference)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint value = 0u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0u;
                            ctx.R0 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134631155u;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134631154u))
                        {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                        {
                            uint value = 24u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0u;
                            ctx.R2 = value;
                        }
                        // This is the same signed field the left handler reads, addressed here
                        // through R2 instead of R1.
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4263640609u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134631163u;
                        Funcs.ChangeGameOptionRight(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134631162u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Like left, a right press exits to the reprint path with leaveMenu false.
                        break;
                    }

                    // confirm
                    bool confirm;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Confirm and cancel read the halfword at R6+2 instead, where bit 1 is confirm
                    // and bit 2 is cancel.
                    ctx.R1 = Loads.Halfword(ctx.R6 + 2u, 1074282504u);
                    ctx.R0 = 1u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        uint value = ctx.R0;
                        uint operand = 0u;
                        uint difference = value - operand;
                        ctx.N = (int)difference < 0;
                        ctx.Z = difference == 0u;
                        ctx.C = value >= operand;
                        ctx.V = (int)((value ^ operand) & (value ^ difference)) < 0;
                    }
                    // Confirm fires when bit 1 is set, or else when the byte at R8 (base + 42) is
                    // nonzero. For example, a clear bit with byte 3 confirms, while a clear bit
                    // with byte 0 moves on to cancel.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        confirm = true;
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R2 = ctx.R8;
                        ctx.R0 = Memory.Read8(ctx.R2, 3489845250u);
                        {
                            uint value = ctx.R0;
                            uint operand = 0u;
                            uint difference = value - operand;
                            ctx.N = (int)difference < 0;
                            ctx.Z = difference == 0u;
                            ctx.C = value >= operand;
                            ctx.V = (int)((value ^ operand) & (value ^ difference)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            confirm = false;
                        }
                        else
                        {
                            confirm = true;
                        }
                    }
                    if (confirm)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134631187u;
                        // Confirm leaves R7 at 0, so a confirmed exit returns 0.
                        Funcs.PlayDungeonConfirmationSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134631186u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Setting leaveMenu true leaves R5 at 0, which ends the outer loop after
                        // the closing cursor draw and frame.
                        leaveMenu = true;
                        break;
                    }

                    // cancel
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 2u;
                    // R1 still holds the halfword from R6+2, because the path through the confirm
                    // test wrote only R0 and R2.
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        uint value = ctx.R0;
                        uint operand = 0u;
                        uint difference = value - operand;
                        ctx.N = (int)difference < 0;
                        ctx.Z = difference == 0u;
                        ctx.C = value >= operand;
                        ctx.V = (int)((value ^ operand) & (value ^ difference)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134631201u;
                        Funcs.PlayDungeonCancelSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134631200u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0u;
                            // Setting R7 = 1 makes the method return 1 for a cancelled exit.
                            ctx.R7 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        leaveMenu = true;
                        break;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134631209u;
                    // This call is reached only when no left or right press changed an option and
                    // neither confirm nor cancel fired.
                    Funcs.UnknownDungeonOption(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134631208u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the result. For example, 256
                    // tests as zero and the frame loop continues, while 1 breaks out to a reprint.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint value = ctx.R0;
                        uint operand = 0u;
                        uint difference = value - operand;
                        ctx.Z = difference == 0u;
                        ctx.C = value >= operand;
                        ctx.V = (int)((value ^ operand) & (value ^ difference)) < 0;
                    }
                    if (!ctx.Z)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // Option changes and the UnknownDungeonOption exit set R5 = 1 here so the options
                // are printed again. Confirm and cancel skip this step and leave R5 at 0.
                if (!leaveMenu)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint value = 1u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R5 = value;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // The menu base is loaded again as a constant. It is the same value R4 has held
                // since before the loop.
                ctx.R0 = 33746448u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134631223u;
                Funcs.AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134631222u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint value = 36u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R0 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134631229u;
                // One more frame runs after the final cursor draw, whichever way the inner loop
                // ended.
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134631228u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // This test reads R5 after two calls and relies on those calls leaving R5
                    // unchanged.
                    uint value = ctx.R5;
                    uint operand = 0u;
                    uint difference = value - operand;
                    ctx.Z = difference == 0u;
                    ctx.C = value >= operand;
                    ctx.V = (int)((value ^ operand) & (value ^ difference)) < 0;
                }
                // R5 equal to 0 means confirm or cancel ended the frame loop, so the menu closes.
                // Otherwise the outer loop prints the options again.
                if (ctx.Z)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            {
                uint left = ctx.R7;
                uint right = 0u;
                uint sum = left + right;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < left;
                ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                // This moves R7 into R0 as the return value: 1 after cancel, 0 after confirm.
                // Adding zero clears C and V and sets Z when the result is 0.
                ctx.R0 = sum;
            }

            // pop {r3}; mov r8, r3
            stack = ctx.R13;
            // The saved R8 was pushed last and sits at the lowest address, so it is popped first
            // and restored to R8 through R3.
            ctx.R3 = Memory.Read32(stack, 3169893616u);
            ctx.R13 = stack + 4u;
            ctx.R8 = ctx.R3;

            // pop {r4, r5, r6, r7}
            stack = ctx.R13;
            ctx.R4 = Memory.Read32(stack, 1191724808u);
            ctx.R5 = Memory.Read32(stack + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(stack + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(stack + 12u, 1191724808u);
            // As with the push, the four sequential loads take back their cycle saving.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
            ctx.R13 = stack + 16u;

            // pop {r1}; bx r1
            stack = ctx.R13;
            ctx.R1 = Memory.Read32(stack, 3994086928u);
            ctx.R13 = stack + 4u;
            uint target = ctx.R1;
            // The branch cost depends on the target address and on whether bit 0 selects Thumb
            // state.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry link value, ignoring bit 0, is a normal return and needs
            // nothing more from this method.
            if ((target & 0xFFFFFFFEu) != returnAddress)
            {
                // One unsigned compare checks both bounds, because targets below 134631018 wrap to
                // a large difference and fail. For example, target 134631028 gives 10, which is
                // under 230, so it throws; any other target goes to IndirectJump.
                if ((target & 0xFFFFFFFEu) - 134631018u < 230u)
                {
                    throw Recomp.JumpError("ShowDungeonOptions", 134631242u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
