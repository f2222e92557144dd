/*
 * Emulates a group of guest ARM Thumb routines that hand a message to DisplayMessageAddToLog_Async
 * with a third argument in R2 of 0 or 1. Most of them first call ShouldDisplayEntity, and some
 * also call a second check, before deciding whether to display; two pass their arguments straight
 * through. Each method works on the shared RecompContext registers and flags, the global Memory
 * and the Scheduler cycle counter. It charges fetch cycles, services due events on entry, pushes
 * registers onto the guest stack at R13, and sets R14 to a Thumb return address before each call.
 * After every call it checks Recomp.IsUnwinding, and on exit it pops the saved link into R0 and
 * either returns normally or throws or dispatches through Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes an argument pair in R0 and R1, saved in R4 and R5. It calls ShouldDisplayEntity
        /// with R0 and R1 untouched, and only when the low byte of that result is nonzero calls
        /// DisplayMessageAddToLog_Async with the same R0, R1 and R2 = 1.
        /// </summary>
        public static void LogMessageByIdWithPopupCheckUser_Async(RecompContext ctx)
        {
            // The entry link value with its Thumb bit cleared; the epilogue compares the popped
            // link against it to tell a plain return from a redirected one.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            // Entry cost is charged before the event check, so a scheduler event that falls due
            // here is serviced before the stack frame is built.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Builds a 12-byte frame with R4 at +0, R5 at +4 and the link R14 at +8; the epilogue
            // reads them back at the same offsets, so the two must stay in step.
            ctx.R13 = ctx.R13 - 12;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R14);
            // The three stores are charged as one burst by subtracting what
            // CPUTiming.SequentialSaving reports for R13 and three words.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // R4 and R5 are callee-saved under the ARM procedure call standard, so copying the
            // arguments here keeps them across the ShouldDisplayEntity call for the later display
            // call.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1 + 0;
            ctx.N = ((int)(ctx.R5) < 0);
            ctx.Z = ctx.R5 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The odd link value marks a Thumb return point; the resume address given to
            // TryResumeAt below is this value with bit 0 cleared, so 0x80522b3 becomes 0x80522b2.
            ctx.R14 = 0x80522b3;
            ShouldDisplayEntity(ctx);
            // If the context is unwinding and this frame cannot resume right after the call, the
            // method returns at once without running the epilogue, leaving the frame on the guest
            // stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80522b2))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the result's low byte, so the test treats it as an
            // 8-bit boolean. A result of 0x00000100 becomes zero and skips the display, while
            // 0x00000001 becomes 0x01000000 and shows it.
            ctx.R0 = ctx.R0 << 24;
            ctx.N = ((int)(ctx.R0) < 0);
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            // A zero low byte means nothing is displayed and control goes straight to the
            // epilogue.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Reloads the caller's R0 and R1 from R4 and R5, since ShouldDisplayEntity's
                // result has replaced R0.
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R5 + 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Passes 1 as the third argument; TryDisplayDungeonLoggableMessage2_Async follows
                // the same path with 0.
                ctx.R2 = 1;
                ctx.N = ((int)(ctx.R2) < 0);
                ctx.Z = ctx.R2 == 0;
                ctx.R14 = 0x80522c3;
                DisplayMessageAddToLog_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80522c2))
                {
                    return;
                }

            }

            // The epilogue charges the pop cost, restores R4 and R5 from +0 and +4, and moves R13
            // past them.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 0x47004700);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8;
            // The saved link is popped into R0, so R0 leaves holding the return address and no
            // result from DisplayMessageAddToLog_Async survives in it. R13 ends 12 bytes higher,
            // back at its entry value.
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 0xB530B530);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // When the popped link equals the entry link, the guest return lands where the C#
            // caller expects, so the method simply returns.
            if ((ctx.R0 & 0xFFFFFFFE) != returnAddress)
            {
                // A target inside this routine's own span, from 0x80522aa up to 0x80522c7 (offset
                // below 0x1E), is not dispatched; the exception built by Recomp.JumpError is
                // thrown instead.
                if ((ctx.R0 & 0xFFFFFFFE) >= 0x80522aa && (ctx.R0 & 0xFFFFFFFE) - 0x80522aa < 0x1E)
                {
                    throw Recomp.JumpError("LogMessageByIdWithPopupCheckUser_Async", 0x80522c6, ctx.R0);
                }
                // Any other target goes to Recomp.IndirectJump with the full R0, Thumb bit
                // included.
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Follows the same flow as LogMessageByIdWithPopupCheckUser_Async with its own addresses,
        /// but the display call gets R2 = 0.
        /// </summary>
        public static void TryDisplayDungeonLoggableMessage2_Async(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 = ctx.R13 - 12;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1 + 0;
            ctx.N = ((int)(ctx.R5) < 0);
            ctx.Z = ctx.R5 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80522d3;
            ShouldDisplayEntity(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80522d2))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.N = ((int)(ctx.R0) < 0);
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            // Only a nonzero low byte from ShouldDisplayEntity reaches the display call below.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R5 + 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The third display argument is 0 here rather than 1.
                ctx.R2 = 0;
                ctx.N = ((int)(ctx.R2) < 0);
                ctx.Z = ctx.R2 == 0;
                ctx.R14 = 0x80522e3;
                DisplayMessageAddToLog_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80522e2))
                {
                    return;
                }

            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 0x47004700);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8;
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 0xB500B500);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & 0xFFFFFFFE) != returnAddress)
            {
                // The self-span checked here runs from 0x80522ca up to 0x80522e7.
                if ((ctx.R0 & 0xFFFFFFFE) >= 0x80522ca && (ctx.R0 & 0xFFFFFFFE) - 0x80522ca < 0x1E)
                {
                    throw Recomp.JumpError("TryDisplayDungeonLoggableMessage2_Async", 0x80522e6, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Thin wrapper that keeps R0 and R1 as given, sets R2 = 0 and calls
        /// DisplayMessageAddToLog_Async, with no ShouldDisplayEntity check. Only the link register
        /// is saved, since no callee-saved register is used.
        /// </summary>
        public static void DisplayDungeonLoggableMessageFalse_Async(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 = ctx.R13 - 4;
            // This one-word frame holds only R14, and the epilogue pops it straight into R0.
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R2 = 0;
            ctx.N = ((int)(ctx.R2) < 0);
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The resume point 0x80522f0 passed below is this link value with bit 0 cleared.
            ctx.R14 = 0x80522f1;
            DisplayMessageAddToLog_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80522f0))
            {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // R0 is overwritten by the popped link, so DisplayMessageAddToLog_Async's R0 result
            // does not reach the caller in R0.
            ctx.R0 = Memory.Read32(ctx.R13, 0xB5F0B5F0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & 0xFFFFFFFE) != returnAddress)
            {
                // The self-span here is 10 bytes, from 0x80522ea up to 0x80522f3.
                if ((ctx.R0 & 0xFFFFFFFE) >= 0x80522ea && (ctx.R0 & 0xFFFFFFFE) - 0x80522ea < 0xA)
                {
                    throw Recomp.JumpError("DisplayDungeonLoggableMessageFalse_Async", 0x80522f2, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Takes three arguments: R0 and R2 go to the display call, while R1 is handed to
        /// sub_8052DC0. The message is shown with R2 = 1 when either ShouldDisplayEntity's low byte
        /// or sub_8052DC0's low byte is nonzero, and R5 carries that combined decision across the
        /// second call.
        /// </summary>
        public static void TryDisplayDungeonLoggableMessage3_Async(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Builds a 20-byte frame with R4 to R7 at +0 through +12 and the link at +16.
            ctx.R13 = ctx.R13 - 20;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // The arguments move into callee-saved registers (R6 = first, R4 = second, R7 =
            // third), so under the ARM procedure call standard they survive both calls.
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R7 = ctx.R2 + 0;
            ctx.N = ((int)(ctx.R7) < 0);
            ctx.Z = ctx.R7 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8052301;
            ShouldDisplayEntity(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052300))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
            // A left shift followed by a logical right shift of 24 zero-extends the result's low
            // byte, leaving R0 in the range 0 to 255.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            // (-x | x) has bit 31 set for every nonzero x, and the logical shift by 31 extracts
            // that bit, so R5 is 1 when the byte is nonzero and 0 otherwise. For x = 5, -5 is
            // 0xFFFFFFFB, OR 5 gives 0xFFFFFFFF, and the shift gives 1; for x = 0 every step gives
            // 0.
            ctx.R1 = 0 - ctx.R0;
            ctx.R1 = ctx.R1 | ctx.R0;
            ctx.R5 = ((uint)((int)(ctx.R1)) >> 31);
            // The second argument, kept in R4, becomes R0 for sub_8052DC0; ShouldDisplayEntity's
            // result is kept only through R5.
            ctx.R0 = ctx.R4 + 0;
            ctx.N = ((int)(ctx.R0) < 0);
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8052311;
            sub_8052DC0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052310))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of sub_8052DC0's result counts, as with the first check.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // A nonzero byte forces the decision to 1 whatever ShouldDisplayEntity returned,
                // giving a logical OR of the two checks.
                ctx.R5 = 1;
            }

            // Whichever branch ran, R5 now holds 0 or 1.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // This compares R5 with zero; Z set means neither check passed, and the display is
            // skipped.
            ctx.N = ((int)(ctx.R5) < 0);
            ctx.Z = ctx.R5 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // The first and third arguments from R6 and R7 become R0 and R1; the second
                // argument is not passed on.
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R7 + 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R2 = 1;
                ctx.N = ((int)(ctx.R2) < 0);
                ctx.Z = ctx.R2 == 0;
                ctx.R14 = 0x8052327;
                DisplayMessageAddToLog_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052326))
                {
                    return;
                }

            }

            // Restores R4 to R7 from +0 through +12, then pops the link at +16 into R0, so R13
            // returns to its entry value 20 bytes up.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 0x47004700);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(ctx.R13 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16;
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 0xB5F0B5F0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & 0xFFFFFFFE) != returnAddress)
            {
                // The self-span for this routine runs from 0x80522f6 up to 0x805232b.
                if ((ctx.R0 & 0xFFFFFFFE) >= 0x80522f6 && (ctx.R0 & 0xFFFFFFFE) - 0x80522f6 < 0x36)
                {
                    throw Recomp.JumpError("TryDisplayDungeonLoggableMessage3_Async", 0x805232a, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Makes the same decision as TryDisplayDungeonLoggableMessage3_Async, an OR of
        /// ShouldDisplayEntity on the first argument and sub_8052DC0 on the second, but the display
        /// call gets R2 = 0.
        /// </summary>
        public static void TryDisplayDungeonLoggableMessage4_Async(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 = ctx.R13 - 20;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R7 = ctx.R2 + 0;
            ctx.N = ((int)(ctx.R7) < 0);
            ctx.Z = ctx.R7 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8052339;
            ShouldDisplayEntity(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052338))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R1 = 0 - ctx.R0;
            ctx.R1 = ctx.R1 | ctx.R0;
            ctx.R5 = ((uint)((int)(ctx.R1)) >> 31);
            ctx.R0 = ctx.R4 + 0;
            ctx.N = ((int)(ctx.R0) < 0);
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8052349;
            sub_8052DC0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052348))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 1;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.N = ((int)(ctx.R5) < 0);
            ctx.Z = ctx.R5 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R7 + 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The third display argument is 0, which is what separates this path from the 3
                // variant.
                ctx.R2 = 0;
                ctx.N = ((int)(ctx.R2) < 0);
                ctx.Z = ctx.R2 == 0;
                ctx.R14 = 0x805235f;
                DisplayMessageAddToLog_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805235e))
                {
                    return;
                }

            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 0x47004700);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(ctx.R13 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16;
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 0xB5F0B5F0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & 0xFFFFFFFE) != returnAddress)
            {
                if ((ctx.R0 & 0xFFFFFFFE) >= 0x805232e && (ctx.R0 & 0xFFFFFFFE) - 0x805232e < 0x36)
                {
                    throw Recomp.JumpError("TryDisplayDungeonLoggableMessage4_Async", 0x8052362, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Has the same decision shape as TryDisplayDungeonLoggableMessage3_Async, with R2 = 1, but
        /// the second check is sub_803F428 on the second argument instead of sub_8052DC0.
        /// </summary>
        public static void LogMessageByIdWithPopupCheckUserUnknown_Async(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 = ctx.R13 - 20;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R7 = ctx.R2 + 0;
            ctx.N = ((int)(ctx.R7) < 0);
            ctx.Z = ctx.R7 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8052371;
            ShouldDisplayEntity(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052370))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R1 = 0 - ctx.R0;
            ctx.R1 = ctx.R1 | ctx.R0;
            ctx.R5 = ((uint)((int)(ctx.R1)) >> 31);
            ctx.R0 = ctx.R4 + 0;
            ctx.N = ((int)(ctx.R0) < 0);
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8052381;
            // The low byte of this result, tested below, can force the display even when
            // ShouldDisplayEntity's byte is zero.
            sub_803F428(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052380))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 1;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.N = ((int)(ctx.R5) < 0);
            ctx.Z = ctx.R5 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R7 + 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R2 = 1;
                ctx.N = ((int)(ctx.R2) < 0);
                ctx.Z = ctx.R2 == 0;
                ctx.R14 = 0x8052397;
                DisplayMessageAddToLog_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052396))
                {
                    return;
                }

            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 0x47004700);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(ctx.R13 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16;
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 0xB500B500);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & 0xFFFFFFFE) != returnAddress)
            {
                if ((ctx.R0 & 0xFFFFFFFE) >= 0x8052366 && (ctx.R0 & 0xFFFFFFFE) - 0x8052366 < 0x36)
                {
                    throw Recomp.JumpError("LogMessageByIdWithPopupCheckUserUnknown_Async", 0x805239a, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Counterpart of DisplayDungeonLoggableMessageFalse_Async that passes R0 and R1 through
        /// unchanged with R2 = 1 to DisplayMessageAddToLog_Async, without any display check.
        /// </summary>
        public static void DisplayDungeonLoggableMessageTrue_Async(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R2 = 1;
            ctx.N = ((int)(ctx.R2) < 0);
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80523a5;
            DisplayMessageAddToLog_Async(ctx);
            // The resume point 0x80523a4 is the link 0x80523a5 with bit 0 cleared.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80523a4))
            {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 0xB5F0B5F0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & 0xFFFFFFFE) != returnAddress)
            {
                // The self-span here runs from 0x805239e up to 0x80523a7.
                if ((ctx.R0 & 0xFFFFFFFE) >= 0x805239e && (ctx.R0 & 0xFFFFFFFE) - 0x805239e < 0xA)
                {
                    throw Recomp.JumpError("DisplayDungeonLoggableMessageTrue_Async", 0x80523a6, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

    }

}
