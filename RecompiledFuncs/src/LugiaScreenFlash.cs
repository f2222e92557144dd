/*
 * Two recompiled Thumb routines share one pattern: each plays sound effect 502, steps R4 through
 * counted loops that call SetDungeonBGColorRGB and then DungeonRunFrameActions(70), calls
 * DungeonWaitFrames_Async between loop groups, and finishes with sub_8085EB0. All guest state
 * lives in the RecompContext: the prologue pushes R4, R5 and the return address on the emulated
 * stack, and a further 4-byte slot at R13 carries the fifth argument of every SetDungeonBGColorRGB
 * call. Scheduler.Cycles is charged for each block and compared with Scheduler.NextEvent at entry
 * and at the top of every loop pass. After each call the method checks Recomp.IsUnwinding and
 * stops unless Recomp.TryResumeAt accepts that call's return address. On exit, the popped return
 * address decides between a plain C# return and Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Runs three descending loops, each followed by a 10/70 wait: R2 steps 250 down to 150 (11
        /// calls), then R1 and R2 together step 250 down to 200 (6 calls), then R2 steps 250 down
        /// to 0 (26 calls).
        /// </summary>
        public static void LugiaScreenFlash(RecompContext ctx) {
            // Bit 0 is cleared so the final comparison ignores the Thumb bit; a popped target
            // equal to this value means a plain return to the C# caller is enough.
            uint savedLR = ctx.R14 & ~1u;
            // Charges the fetch cost of the entry block to the shared cycle counter before any
            // guest state changes.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // Pending events are serviced as soon as the charged cycles reach the scheduled event
            // time.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint SP = ctx.R13;
            // Emulates a push of R4, R5 and LR to SP-12, SP-8 and SP-4 in ascending register
            // order, so the LR word sits just below the caller's SP and is the one read back as
            // the return target.
            uint pushBase = SP - 12;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4, ctx.R5);
            Memory.Write32(pushBase + 8, ctx.R14);
            // The amount CPUTiming.SequentialSaving reports for three consecutive words is taken
            // off the running count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
            ctx.R13 = SP - 12;
            // Reserves one more word below the saved registers; each loop pass stores R5 there,
            // and the epilogue drops it with R13 += 4 before popping.
            ctx.R13 -= 4;
            ctx.R0 = 251;
            // Shift left by one with flags: 251 << 1 gives 502, so N and Z are false, and C takes
            // bit 31 of 251, which is 0.
            uint shifted = ctx.R0 << 1;
            ctx.N = (int)shifted < 0;
            ctx.Z = shifted == 0;
            ctx.C = (ctx.R0 & (1u << 31)) != 0;
            ctx.R0 = shifted;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address with bit 0 set for Thumb; the resume address checked below is the
            // same value with bit 0 cleared (0x808BFAC).
            ctx.R14 = 0x808BFAD;
            Funcs.PlaySoundEffect(ctx);
            // When a callee has started an unwind, the method continues only if TryResumeAt
            // accepts this call's address; otherwise it returns at once and skips the epilogue, so
            // the pushed words stay on the emulated stack.
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134791084u)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R4 holds the countdown and R5 the value stored as the fifth argument; neither is
            // reloaded after the calls inside the loop.
            ctx.R4 = 250;
            ctx.R5 = 1;
            while (true) {
                // Each pass is charged as one block and may service events before the stores
                // below, so scheduled events get a chance to run once per pass.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Fifth argument of SetDungeonBGColorRGB, written to the slot at the current R13.
                Memory.Write32(ctx.R13, ctx.R5);
                ctx.R0 = 0;
                ctx.R1 = 0;
                uint addLhs = ctx.R4;
                uint addRhs = 0;
                // An add with a zero operand copies R4 into R2 with flags, so C and V always come
                // out false here; the move into R3 just after overwrites N and Z.
                uint addResult = addLhs + addRhs;
                ctx.C = addResult < addLhs;
                // Signed overflow of an add happens only when both operands share a sign and the
                // result's sign differs, which is what this expression tests.
                ctx.V = (int)((addLhs ^ ~addRhs) & (addLhs ^ addResult)) < 0;
                ctx.R2 = addResult;
                uint movValue = 1;
                ctx.N = (int)movValue < 0;
                ctx.Z = movValue == 0;
                ctx.R3 = movValue;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // SetDungeonBGColorRGB receives R0 = 0, R1 = 0, R2 = R4, R3 = 1 and the stacked 1.
                ctx.R14 = 0x808BFBF;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134791102u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // DungeonRunFrameActions is called with 70 in R0 after every SetDungeonBGColorRGB
                // call.
                uint frameArg = 70;
                ctx.N = (int)frameArg < 0;
                ctx.Z = frameArg == 0;
                ctx.R0 = frameArg;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BFC5;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134791108u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The counter drops by 10 before the test, so the value just passed to
                // SetDungeonBGColorRGB is never compared.
                ctx.R4 -= 10;
                uint cmpLhs = ctx.R4;
                uint cmpRhs = 149;
                uint cmpResult = cmpLhs - cmpRhs;
                ctx.N = (int)cmpResult < 0;
                ctx.Z = cmpResult == 0;
                ctx.C = cmpLhs >= cmpRhs;
                // Signed overflow of a subtraction happens when the operands differ in sign and
                // the result's sign differs from the left operand.
                ctx.V = (int)((cmpLhs ^ cmpRhs) & (cmpLhs ^ cmpResult)) < 0;
                // Signed less-or-equal against 149. Calls use 250, 240, ..., 150; after the call
                // with 150, R4 becomes 140, and 140 <= 149 ends the loop after 11 calls.
                bool exitLoop = ctx.Z || (ctx.N != ctx.V);
                if (exitLoop) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // DungeonWaitFrames_Async is called with R0 = 10 and R1 = 70 between loop groups.
            ctx.R0 = 10;
            uint waitFrames1 = 70;
            ctx.N = (int)waitFrames1 < 0;
            ctx.Z = waitFrames1 == 0;
            ctx.R1 = waitFrames1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808BFD3;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134791122u)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R4 = 250;
            ctx.R5 = 1;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Memory.Write32(ctx.R13, ctx.R5);
                ctx.R0 = 0;
                // Unlike the first loop, R1 also follows R4, so R1 and R2 both carry the countdown
                // while R0 stays 0.
                ctx.R1 = ctx.R4;
                uint addLhs = ctx.R4;
                uint addRhs = 0;
                uint addResult = addLhs + addRhs;
                ctx.C = addResult < addLhs;
                ctx.V = (int)((addLhs ^ ~addRhs) & (addLhs ^ addResult)) < 0;
                ctx.R2 = addResult;
                uint movValue = 1;
                ctx.N = (int)movValue < 0;
                ctx.Z = movValue == 0;
                ctx.R3 = movValue;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BFE5;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134791140u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint frameArg = 70;
                ctx.N = (int)frameArg < 0;
                ctx.Z = frameArg == 0;
                ctx.R0 = frameArg;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BFEB;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134791146u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 -= 10;
                uint cmpLhs = ctx.R4;
                uint cmpRhs = 199;
                uint cmpResult = cmpLhs - cmpRhs;
                ctx.N = (int)cmpResult < 0;
                ctx.Z = cmpResult == 0;
                ctx.C = cmpLhs >= cmpRhs;
                ctx.V = (int)((cmpLhs ^ cmpRhs) & (cmpLhs ^ cmpResult)) < 0;
                // Signed less-or-equal against 199. Calls use 250, 240, 230, 220, 210 and 200;
                // after the call with 200, R4 drops to 190 and the loop ends after 6 calls.
                bool exitLoop = ctx.Z || (ctx.N != ctx.V);
                if (exitLoop) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            uint waitFrames2 = 70;
            ctx.N = (int)waitFrames2 < 0;
            ctx.Z = waitFrames2 == 0;
            ctx.R1 = waitFrames2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808BFF9;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134791160u)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R4 = 250;
            ctx.R5 = 1;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Memory.Write32(ctx.R13, ctx.R5);
                ctx.R0 = 0;
                ctx.R1 = 0;
                uint addLhs = ctx.R4;
                uint addRhs = 0;
                uint addResult = addLhs + addRhs;
                ctx.C = addResult < addLhs;
                ctx.V = (int)((addLhs ^ ~addRhs) & (addLhs ^ addResult)) < 0;
                ctx.R2 = addResult;
                uint movValue = 1;
                ctx.N = (int)movValue < 0;
                ctx.Z = movValue == 0;
                ctx.R3 = movValue;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C00B;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134791178u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint frameArg = 70;
                ctx.N = (int)frameArg < 0;
                ctx.Z = frameArg == 0;
                ctx.R0 = frameArg;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C011;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134791184u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 -= 10;
                uint cmpLhs = ctx.R4;
                // Only a signed less-than-zero test follows, so Z is neither needed nor updated
                // here.
                uint cmpRhs = 0;
                uint cmpResult = cmpLhs - cmpRhs;
                ctx.N = (int)cmpResult < 0;
                ctx.C = cmpLhs >= cmpRhs;
                ctx.V = (int)((cmpLhs ^ cmpRhs) & (cmpLhs ^ cmpResult)) < 0;
                // Calls use 250 down to 0 in steps of 10 (26 calls). After the call with 0, R4 is
                // 0xFFFFFFF6 (-10), so N is set, V is clear and the loop ends.
                bool exitLoop = ctx.N != ctx.V;
                if (exitLoop) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            uint waitFrames3 = 70;
            ctx.N = (int)waitFrames3 < 0;
            ctx.Z = waitFrames3 == 0;
            ctx.R1 = waitFrames3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C01F;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134791198u)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C023;
            // R0 to R3 are not set before this call, so it gets whatever they hold after the wait
            // returns.
            Funcs.sub_8085EB0(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134791202u)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The argument slot is released first, so R13 points back at the saved R4.
            ctx.R13 += 4;
            uint new_SP = ctx.R13;
            uint popAddr = new_SP;
            // R4 and R5 are restored from the words the prologue wrote at SP-12 and SP-8; the
            // second argument of Memory.Read32 is passed as given.
            ctx.R4 = Memory.Read32(popAddr, 0x47004700);
            ctx.R5 = Memory.Read32(popAddr + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr, 2);
            // Skips the two restored words, so R13 now addresses the saved LR slot.
            ctx.R13 = new_SP + 8;
            uint pcAddr = ctx.R13;
            // The saved return address is loaded into R0 and used as the branch target, so on exit
            // R0 holds that address.
            ctx.R0 = Memory.Read32(pcAddr, 0);
            ctx.R13 += 4;
            uint target = ctx.R0;
            // Branch cost depends on the target and on whether bit 0 selects Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target matching the caller's own return address needs no jump, and the method
            // simply returns.
            if ((target & ~1u) != savedLR) {
                // Unsigned subtraction folds both bounds into one test: targets below 0x0808BFA2
                // wrap to huge values. Only 0x0808BFA2 to 0x0808C029, which holds every resume
                // address above and the address given to JumpError, throws instead of jumping.
                if ((target & ~1u) - 0x0808BFA2u < 136) {
                    throw Recomp.JumpError("LugiaScreenFlash", 134791208u, target);
                }
                // Any other target is dispatched through Recomp.IndirectJump with the context as
                // it stands.
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same frame, sound, final call and epilogue as LugiaScreenFlash. Each loop passes R4 in
        /// R0, R1 and R2 with a stacked 0 and steps by 100: up through 0 and 100, down through 200,
        /// 100 and 0, a 4/70 wait, the same up and down pair again, then a 10/70 wait.
        /// </summary>
        public static void LugiaScreenFlash2(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint SP = ctx.R13;
            uint pushBase = SP - 12;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4, ctx.R5);
            Memory.Write32(pushBase + 8, ctx.R14);
            // Same three-word push and sequential discount as the first method.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
            ctx.R13 = SP - 12;
            // Reserves the argument slot that every loop pass fills from R5.
            ctx.R13 -= 4;
            ctx.R0 = 251;
            uint shifted = ctx.R0 << 1;
            ctx.N = (int)shifted < 0;
            ctx.Z = shifted == 0;
            ctx.C = (ctx.R0 & (1u << 31)) != 0;
            ctx.R0 = shifted;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C039;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding) {
                // The resume address equals the call's R14 with bit 0 cleared, the same rule as
                // every other call site here.
                if (!Recomp.TryResumeAt(134791224u)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R4 counts up from 0 here, and R5 = 0 becomes the stacked fifth argument.
            ctx.R4 = 0;
            ctx.R5 = 0;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Memory.Write32(ctx.R13, ctx.R5);
                // R0, R1 and R2 all get the current R4, so the three register arguments move
                // together.
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R4;
                uint addLhs = ctx.R4;
                uint addRhs = 0;
                uint addResult = addLhs + addRhs;
                ctx.C = addResult < addLhs;
                ctx.V = (int)((addLhs ^ ~addRhs) & (addLhs ^ addResult)) < 0;
                ctx.R2 = addResult;
                uint movValue = 1;
                ctx.N = (int)movValue < 0;
                ctx.Z = movValue == 0;
                ctx.R3 = movValue;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C04B;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134791242u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint frameArg = 70;
                ctx.N = (int)frameArg < 0;
                ctx.Z = frameArg == 0;
                ctx.R0 = frameArg;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C051;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134791248u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The counter rises by 100 before a signed greater-than test against 199; C is not
                // updated by this compare.
                ctx.R4 += 100;
                uint cmpLhs = ctx.R4;
                uint cmpRhs = 199;
                uint cmpResult = cmpLhs - cmpRhs;
                ctx.N = (int)cmpResult < 0;
                ctx.Z = cmpResult == 0;
                ctx.V = (int)((cmpLhs ^ cmpRhs) & (cmpLhs ^ cmpResult)) < 0;
                // The call with 0 leaves R4 = 100, which is not above 199, so the loop repeats.
                // The call with 100 leaves R4 = 200 > 199, and the loop ends after 2 calls.
                bool exitLoop = !ctx.Z && (ctx.N == ctx.V);
                if (exitLoop) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Counts back down from 200 in steps of 100.
            ctx.R4 = 200;
            ctx.R5 = 0;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Memory.Write32(ctx.R13, ctx.R5);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R4;
                uint addLhs = ctx.R4;
                uint addRhs = 0;
                uint addResult = addLhs + addRhs;
                ctx.C = addResult < addLhs;
                ctx.V = (int)((addLhs ^ ~addRhs) & (addLhs ^ addResult)) < 0;
                ctx.R2 = addResult;
                uint movValue = 1;
                ctx.N = (int)movValue < 0;
                ctx.Z = movValue == 0;
                ctx.R3 = movValue;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C069;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134791272u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint frameArg = 70;
                ctx.N = (int)frameArg < 0;
                ctx.Z = frameArg == 0;
                ctx.R0 = frameArg;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C06F;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134791278u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 -= 100;
                uint cmpLhs = ctx.R4;
                uint cmpRhs = 0;
                uint cmpResult = cmpLhs - cmpRhs;
                ctx.N = (int)cmpResult < 0;
                ctx.C = cmpLhs >= cmpRhs;
                ctx.V = (int)((cmpLhs ^ cmpRhs) & (cmpLhs ^ cmpResult)) < 0;
                // Signed less-than-zero. Calls use 200, 100 and 0; after the call with 0, R4 =
                // -100 sets N with V clear, and the loop ends after 3 calls.
                bool exitLoop = ctx.N != ctx.V;
                if (exitLoop) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // This wait passes 4 in R0, while the other waits in this file pass 10.
            ctx.R0 = 4;
            uint waitFrames1 = 70;
            ctx.N = (int)waitFrames1 < 0;
            ctx.Z = waitFrames1 == 0;
            ctx.R1 = waitFrames1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C07D;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134791292u)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Second up-ramp, identical to the first: calls with 0 and 100.
            ctx.R4 = 0;
            ctx.R5 = 0;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Memory.Write32(ctx.R13, ctx.R5);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R4;
                uint addLhs = ctx.R4;
                uint addRhs = 0;
                uint addResult = addLhs + addRhs;
                ctx.C = addResult < addLhs;
                ctx.V = (int)((addLhs ^ ~addRhs) & (addLhs ^ addResult)) < 0;
                ctx.R2 = addResult;
                uint movValue = 1;
                ctx.N = (int)movValue < 0;
                ctx.Z = movValue == 0;
                ctx.R3 = movValue;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C08F;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134791310u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint frameArg = 70;
                ctx.N = (int)frameArg < 0;
                ctx.Z = frameArg == 0;
                ctx.R0 = frameArg;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C095;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134791316u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 += 100;
                uint cmpLhs = ctx.R4;
                uint cmpRhs = 199;
                uint cmpResult = cmpLhs - cmpRhs;
                ctx.N = (int)cmpResult < 0;
                ctx.Z = cmpResult == 0;
                ctx.V = (int)((cmpLhs ^ cmpRhs) & (cmpLhs ^ cmpResult)) < 0;
                bool exitLoop = !ctx.Z && (ctx.N == ctx.V);
                if (exitLoop) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Second down-ramp, identical to the earlier one: calls with 200, 100 and 0.
            ctx.R4 = 200;
            ctx.R5 = 0;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Memory.Write32(ctx.R13, ctx.R5);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R4;
                uint addLhs = ctx.R4;
                uint addRhs = 0;
                uint addResult = addLhs + addRhs;
                ctx.C = addResult < addLhs;
                ctx.V = (int)((addLhs ^ ~addRhs) & (addLhs ^ addResult)) < 0;
                ctx.R2 = addResult;
                uint movValue = 1;
                ctx.N = (int)movValue < 0;
                ctx.Z = movValue == 0;
                ctx.R3 = movValue;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C0AD;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134791340u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint frameArg = 70;
                ctx.N = (int)frameArg < 0;
                ctx.Z = frameArg == 0;
                ctx.R0 = frameArg;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C0B3;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134791346u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 -= 100;
                uint cmpLhs = ctx.R4;
                uint cmpRhs = 0;
                uint cmpResult = cmpLhs - cmpRhs;
                ctx.N = (int)cmpResult < 0;
                ctx.C = cmpLhs >= cmpRhs;
                ctx.V = (int)((cmpLhs ^ cmpRhs) & (cmpLhs ^ cmpResult)) < 0;
                bool exitLoop = ctx.N != ctx.V;
                if (exitLoop) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            uint waitFrames2 = 70;
            ctx.N = (int)waitFrames2 < 0;
            ctx.Z = waitFrames2 == 0;
            ctx.R1 = waitFrames2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C0C1;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134791360u)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C0C5;
            // No argument registers are set before this call, as in the first method.
            Funcs.sub_8085EB0(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134791364u)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 += 4;
            uint new_SP = ctx.R13;
            uint popAddr = new_SP;
            ctx.R4 = Memory.Read32(popAddr, 0x47004700);
            ctx.R5 = Memory.Read32(popAddr + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr, 2);
            // Skips the restored R4 and R5 words to reach the saved LR slot.
            ctx.R13 = new_SP + 8;
            uint pcAddr = ctx.R13;
            // The return address comes from the saved LR slot; this read passes a different second
            // argument to Memory.Read32 than the register pops do, used as given.
            ctx.R0 = Memory.Read32(pcAddr, 0xB500B500);
            ctx.R13 += 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != savedLR) {
                // Checks 158 bytes from 0x0808C02E, up to 0x0808C0CB. The range covers every
                // resume address in this method and the address handed to JumpError.
                if ((target & ~1u) - 0x0808C02Eu < 158) {
                    throw Recomp.JumpError("LugiaScreenFlash2", 134791370u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
