/*
 * Three routines mirror Thumb subroutines step by step on the shared RecompContext registers and
 * flags. Each calls sub_80144A4 with a pointer to a 4-byte stack slot and does more only when it
 * returns zero. On zero, sub_8035018 sets menu state 118 and calls PrepareSavePakWrite.
 * sub_8035038 calls WriteSavePak, and if the low byte of its result is zero it calls
 * FinishWriteSavePak and then picks a state from a screen number loaded through a pointer.
 * sub_8035094 reads the stack slot back and picks state 1 or the same screen-based choice. Each
 * adds cycle costs to Scheduler.Cycles and ends by popping the saved return address, then either
 * returns to its C# caller or jumps indirectly.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls sub_80144A4 with R0 pointing at a fresh stack slot. When it returns zero, this
        /// sets menu state 118 and calls PrepareSavePakWrite with R0 = 0; otherwise it goes
        /// straight to the epilogue. R0 on exit is the popped return address, not a result.
        /// </summary>
        public static void sub_8035018(RecompContext ctx)
        {
            // Bit 0 of LR only carries the Thumb state, so it is cleared here and on the popped
            // value before the two are compared at the end.
            uint savedLr = ctx.R14 & 4294967294u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Events are handled only here, before the prologue. Cycles added later in this method
            // are not compared with NextEvent again inside it.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // push {lr}; sub sp, #4; mov r0, sp
            uint stackTop = ctx.R13;
            // Example with R13 = 1000: LR goes to 996, R13 ends at 992, and R0 = 992 is the
            // address of the 4-byte scratch slot handed to sub_80144A4. The epilogue undoes both
            // steps, so R13 must be 992 again when it runs.
            AGBModern.Memory.Write32(stackTop - 4u, ctx.R14);
            ctx.R13 = stackTop - 4u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return address with bit 0 set for Thumb. The resume address passed to
            // TryResumeAt below is the same value with bit 0 cleared, so 134434851 becomes
            // 134434850.
            ctx.R14 = 134434851u;
            Funcs.sub_80144A4(ctx);
            // If the callee left the runtime unwinding and TryResumeAt does not accept this point,
            // the method returns at once without its epilogue. R13 then stays 8 below its entry
            // value and the saved LR is not popped.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134434850u))
                return;

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint result = ctx.R0;
            // This is a compare with zero, so difference equals result. C always comes out true
            // and V always false, which leaves only Z (result == 0) to steer the branch; N is
            // still set from bit 31.
            uint difference = result - 0u;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0u;
            ctx.C = result >= 0u;
            ctx.V = (int)((result ^ 0u) & (result ^ difference)) < 0;
            // A nonzero result skips every further call and goes straight to the epilogue.
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The immediate move also sets N and Z, as a flag-setting move does. R0 is the
                // only argument passed to each callee here.
                ctx.R0 = 118u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134434861u;
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134434860u))
                    return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R0 = 0 is the argument to PrepareSavePakWrite.
                ctx.R0 = 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134434867u;
                Funcs.PrepareSavePakWrite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134434866u))
                    return;
            }

            // add sp, #4; pop {r0}; bx r0
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Discards the scratch slot and pops the LR saved on entry into R0. With entry R13 =
            // 1000, this reads address 996 and leaves R13 at 1000 again.
            ctx.R13 = ctx.R13 + 4u;
            uint popAddress = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(popAddress, 3036722432u);
            ctx.R13 = popAddress + 4u;
            uint returnAddress = ctx.R0;
            // The jump cost depends on the target and on whether bit 0 selects Thumb.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
            // When the popped address matches the entry LR, the method simply returns to its C#
            // caller. Otherwise, a target inside this routine's own 30-byte window starting at
            // 134434842 raises JumpError, and any other target goes to IndirectJump.
            if ((returnAddress & 4294967294u) != savedLr)
            {
                // The unsigned subtraction wraps for addresses below 134434842, so one comparison
                // covers both ends of the window. For example, 134434841 gives 4294967295, which
                // is not below 30.
                if ((returnAddress & 4294967294u) - 134434842u < 30u)
                    throw Recomp.JumpError("sub_8035018", 134434870u, returnAddress);
                // IndirectJump receives the unmasked address, so the Thumb bit still reaches it.
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }

        /// <summary>
        /// Uses the same prologue and zero test as sub_8035018, then calls WriteSavePak. If the low
        /// byte of its result is zero, it calls FinishWriteSavePak and picks a menu state from a
        /// screen number read through a pointer. A nonzero result at either test ends the routine
        /// early.
        /// </summary>
        public static void sub_8035038(RecompContext ctx)
        {
            uint savedLr = ctx.R14 & 4294967294u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // push {lr}; sub sp, #4; mov r0, sp
            uint stackTop = ctx.R13;
            // The stack layout matches sub_8035018: LR at entry R13 minus 4 and the scratch slot
            // at minus 8, with the slot's address passed in R0. The slot is never read back in
            // this method.
            AGBModern.Memory.Write32(stackTop - 4u, ctx.R14);
            ctx.R13 = stackTop - 4u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134434883u;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134434882u))
                return;

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint result = ctx.R0;
            uint difference = result - 0u;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0u;
            ctx.C = result >= 0u;
            ctx.V = (int)((result ^ 0u) & (result ^ difference)) < 0;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // WriteSavePak is called with the R0 that sub_80144A4 left, which is zero on this
                // path.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134434891u;
                Funcs.WriteSavePak(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134434890u))
                    return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 moves the low 8 bits of WriteSavePak's result into the top
                // byte and drops the rest, so Z tests just that byte. A result of 256 becomes 0
                // and counts as zero, while 1 becomes 16777216 and skips ahead.
                ctx.R0 = ctx.R0 << 24;
                uint writeResult = ctx.R0;
                uint writeDifference = writeResult - 0u;
                ctx.N = (int)writeDifference < 0;
                ctx.Z = writeDifference == 0u;
                ctx.C = writeResult >= 0u;
                ctx.V = (int)((writeResult ^ 0u) & (writeResult ^ writeDifference)) < 0;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134434901u;
                    // FinishWriteSavePak receives R0 = 0, the shifted value.
                    Funcs.FinishWriteSavePak(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134434900u))
                        return;

                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                    // Loads a word from the fixed address 33796924, adds 1316 to it and loads the
                    // word at that sum. The result is the screen number tested below.
                    ctx.R0 = 33796924u;
                    ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                    ctx.R1 = 1316u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 3490631694u);

                    uint menuScreen = ctx.R0;
                    uint screenDifference = menuScreen - 13u;
                    // This compare updates only Z, C and V; N keeps the value left by the previous
                    // flag-setting step.
                    ctx.Z = screenDifference == 0u;
                    ctx.C = menuScreen >= 13u;
                    ctx.V = (int)((menuScreen ^ 13u) & (menuScreen ^ screenDifference)) < 0;
                    // The dispatch works like this: 13 sets state 102, 11 or 12 sets 105, 14 sets
                    // 75, and any other value sets nothing. For example, 12 fails the equality
                    // test, passes the below-or-equal-13 test and then the >= 11 test, giving 105.
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 102u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134434951u;
                        Funcs.SetFriendRescueMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134434950u))
                            return;
                        // Extra fetch cycles after the call are added on the 13 and 11–12 paths;
                        // the 14 path in this method adds none after its call.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint screenAgain = ctx.R0;
                        uint againDifference = screenAgain - 13u;
                        ctx.Z = againDifference == 0u;
                        ctx.C = screenAgain >= 13u;
                        // The value is already known not to equal 13, so Z is false here and this
                        // branch is taken exactly for values below 13.
                        if (!ctx.C || ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint lowScreen = ctx.R0;
                            uint lowDifference = lowScreen - 11u;
                            ctx.N = (int)lowDifference < 0;
                            ctx.Z = lowDifference == 0u;
                            ctx.C = lowScreen >= 11u;
                            ctx.V = (int)((lowScreen ^ 11u) & (lowScreen ^ lowDifference)) < 0;
                            // Below 11 (unsigned), C is clear and no state is set.
                            if (!ctx.C)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 105u;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0u;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134434943u;
                                Funcs.SetFriendRescueMenuState(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134434942u))
                                    return;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint highScreen = ctx.R0;
                            uint highDifference = highScreen - 14u;
                            ctx.N = (int)highDifference < 0;
                            ctx.Z = highDifference == 0u;
                            ctx.C = highScreen >= 14u;
                            ctx.V = (int)((highScreen ^ 14u) & (highScreen ^ highDifference)) < 0;
                            // Above 13, only 14 leads to a call; 15 and up fall through to the
                            // epilogue.
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 75u;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0u;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134434959u;
                                Funcs.SetFriendRescueMenuState(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134434958u))
                                    return;
                            }
                            else
                            {
                                // A value above 14 only adds fetch cycles and then reaches the
                                // epilogue.
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                }
            }

            // add sp, #4; pop {r0}; bx r0
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4u;
            uint popAddress = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(popAddress, 3036722432u);
            ctx.R13 = popAddress + 4u;
            uint returnAddress = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
            if ((returnAddress & 4294967294u) != savedLr)
            {
                // The exit rule matches sub_8035018, with a 90-byte window starting at 134434874.
                if ((returnAddress & 4294967294u) - 134434874u < 90u)
                    throw Recomp.JumpError("sub_8035038", 134434962u, returnAddress);
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }

        /// <summary>
        /// After the shared prologue and zero test, reads back the stack slot passed to sub_80144A4
        /// and treats it as a choice. A choice of 8 sets menu state 1, and 22 runs the same
        /// screen-number dispatch as sub_8035038 without any save-pak calls. Other values do
        /// nothing.
        /// </summary>
        public static void sub_8035094(RecompContext ctx)
        {
            uint savedLr = ctx.R14 & 4294967294u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // push {lr}; sub sp, #4; mov r0, sp
            uint stackTop = ctx.R13;
            AGBModern.Memory.Write32(stackTop - 4u, ctx.R14);
            ctx.R13 = stackTop - 4u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134434975u;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134434974u))
                return;

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint result = ctx.R0;
            uint difference = result - 0u;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0u;
            ctx.C = result >= 0u;
            ctx.V = (int)((result ^ 0u) & (result ^ difference)) < 0;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // R13 still points at the scratch slot whose address sub_80144A4 received in R0,
                // so this reads whatever word that slot holds after the call.
                ctx.R0 = Loads.Word(ctx.R13, 3491745823u);
                uint choice = ctx.R0;
                uint choiceDifference = choice - 8u;
                ctx.Z = choiceDifference == 0u;
                ctx.C = choice >= 8u;
                ctx.V = (int)((choice ^ 8u) & (choice ^ choiceDifference)) < 0;
                // A value equal to 8 selects state 1; any other value moves on to the test against
                // 22.
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R0 = 1 is the state passed to SetFriendRescueMenuState.
                    ctx.R0 = 1u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134435055u;
                    Funcs.SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134435054u))
                        return;
                }
                else
                {
                    // Only a value of exactly 22 continues to the screen-number load; anything
                    // else goes to the epilogue.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint otherChoice = ctx.R0;
                    uint otherDifference = otherChoice - 22u;
                    ctx.N = (int)otherDifference < 0;
                    ctx.Z = otherDifference == 0u;
                    ctx.C = otherChoice >= 22u;
                    ctx.V = (int)((otherChoice ^ 22u) & (otherChoice ^ otherDifference)) < 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Uses the same fixed-address pointer load and 1316-byte offset as
                        // sub_8035038.
                        AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                        ctx.R0 = 33796924u;
                        ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                        ctx.R1 = 1316u;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = Loads.Word(ctx.R0, 3490631694u);

                        uint menuScreen = ctx.R0;
                        uint screenDifference = menuScreen - 13u;
                        ctx.Z = screenDifference == 0u;
                        ctx.C = menuScreen >= 13u;
                        ctx.V = (int)((menuScreen ^ 13u) & (menuScreen ^ screenDifference)) < 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 102u;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134435039u;
                            Funcs.SetFriendRescueMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134435038u))
                                return;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint screenAgain = ctx.R0;
                            uint againDifference = screenAgain - 13u;
                            ctx.Z = againDifference == 0u;
                            ctx.C = screenAgain >= 13u;
                            // Values below 13 go on to the >= 11 test; 14 and above go to the
                            // equality test with 14.
                            if (!ctx.C || ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint lowScreen = ctx.R0;
                                uint lowDifference = lowScreen - 11u;
                                ctx.N = (int)lowDifference < 0;
                                ctx.Z = lowDifference == 0u;
                                ctx.C = lowScreen >= 11u;
                                ctx.V = (int)((lowScreen ^ 11u) & (lowScreen ^ lowDifference)) < 0;
                                if (!ctx.C)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = 105u;
                                    ctx.N = (int)ctx.R0 < 0;
                                    ctx.Z = ctx.R0 == 0u;
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134435031u;
                                    Funcs.SetFriendRescueMenuState(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134435030u))
                                        return;
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint highScreen = ctx.R0;
                                uint highDifference = highScreen - 14u;
                                ctx.N = (int)highDifference < 0;
                                ctx.Z = highDifference == 0u;
                                ctx.C = highScreen >= 14u;
                                ctx.V = (int)((highScreen ^ 14u) & (highScreen ^ highDifference)) < 0;
                                // Unlike sub_8035038, the 14 path here adds fetch cycles after its
                                // call.
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = 75u;
                                    ctx.N = (int)ctx.R0 < 0;
                                    ctx.Z = ctx.R0 == 0u;
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134435047u;
                                    Funcs.SetFriendRescueMenuState(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134435046u))
                                        return;
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                        }
                    }
                }
            }

            // add sp, #4; pop {r0}; bx r0
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4u;
            uint popAddress = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(popAddress, 3036722432u);
            ctx.R13 = popAddress + 4u;
            uint returnAddress = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
            if ((returnAddress & 4294967294u) != savedLr)
            {
                // A 94-byte window starting at 134434966 marks targets inside this routine. Those
                // raise JumpError instead of being jumped to.
                if ((returnAddress & 4294967294u) - 134434966u < 94u)
                    throw Recomp.JumpError("sub_8035094", 134435058u, returnAddress);
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }
    }
}
