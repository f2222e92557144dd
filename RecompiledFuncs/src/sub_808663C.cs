/*
 * Runs a group of routines against an emulated CPU context: arguments, results and kept values
 * live in the registers and flags of RecompContext and on an emulated stack addressed by R13. Each
 * routine charges fetch cycles to the shared Cycles counter and lets Recomp.HandleEvents run once
 * Cycles reaches NextEvent. It pushes the registers it must keep plus R14, and sets R14 to a
 * resume value before each call. At the end it pops those registers back and checks the popped
 * return target against the R14 it was entered with. Four of the routines are frame loops that
 * call DungeonRunFrameActions with 70 once per pass, stepping a counter or colour value until a
 * signed compare ends the loop.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls sub_80855E4 with one constant, then runs 16 passes that read the camera position
        /// and pass it to sub_803F878. Each pass also calls sub_80855E4 twice with the R6 constant
        /// and runs one frame. After the loop it calls sub_80855E4 with a second constant. R4 to R6
        /// are the caller's values again on return.
        /// </summary>
        public static void sub_808663C(RecompContext ctx)
        {
            // The entry link value with bit 0 cleared, kept so the epilogue can tell a normal
            // return from a jump elsewhere.
            var __savedRet = ctx.R14 & ~1u;
            Cycles += (int)(1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0));
            // Events are serviced before the push, so a handler sees the stack as the caller left
            // it.
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var r13 = ctx.R13;
            #region STM block (STMDB root)
            {
                // Full-descending push: the lowest register goes at the lowest address, and the
                // R13 update comes only after all four writes. The LDM block below reads them back
                // in the same order.
                var addr = r13 - 16;
                Write32(addr + 0, ctx.R4);
                Write32(addr + 4, ctx.R5);
                Write32(addr + 8, ctx.R6);
                Write32(addr + 12, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(addr, 4);
            }
            #endregion
            // From here until the LDM block, R13 points at the saved R4, so any call made in
            // between must leave R13 as it found it.
            ctx.R13 = r13 - 16;
            ctx.R0 = 134767593;
            Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            // The link value is the resume point plus one; TryResumeAt below gets the same point
            // with bit 0 clear. This pairing repeats at every call in the file.
            ctx.R14 = 134768197;
            Funcs.sub_80855E4(ctx);
            // After a callee returns while the runtime is unwinding, this method continues only if
            // the unwind can resume at this call's return point; otherwise it returns at once,
            // leaving its pushed registers on the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768196)) return;
            Cycles += (int)(1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1));
                // R6 is set once outside the loop, so the loop relies on its callees leaving R6
                // unchanged across both sub_80855E4 calls.
                ctx.R6 = 134767653;
                // Counts down from 15 to 0 inclusive, giving 16 passes.
                ctx.R5 = 15;
                ctx.N = (int)ctx.R5 < 0;
                ctx.Z = ctx.R5 == 0;
            // Loop top: events are checked once per pass, so a long run of frames still lets
            // scheduled work run.
            while (true)
            {
                Cycles += (int)(CPUTiming.ROMFetch(2, 0, 0, 0, 0));
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx); // periodic event handling
                Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768205;
                Funcs.GetCameraXPos(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768204)) return;
                Cycles += (int)(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                {
                    // Adding zero copies the X result into R4 and sets flags as an ADDS would; R4
                    // keeps X alive across the GetCameraYPos call.
                    var r0v = ctx.R0; var r1v = 0u; var sum = r0v + r1v;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < r0v;
                    ctx.V = (int)((r0v ^ sum) & (r1v ^ sum)) < 0;
                    ctx.R4 = sum;
                }
                Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768211;
                Funcs.GetCameraYPos(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768210)) return;
                Cycles += (int)(CPUTiming.ROMFetch(7, 0, 0, 0, 0));
                    ctx.R1 = ctx.R0;
                    ctx.R0 = 128;
                    // 128 << 2 = 512, so R1 becomes the camera Y value plus 512; for example a Y
                    // of 40 gives 552.
                    ctx.R0 <<= 2;
                    ctx.R1 += ctx.R0;
                {
                    // Moves the saved X into R0, so sub_803F878 gets X in R0 and the adjusted Y in
                    // R1.
                    var r4v = ctx.R4; var r0v = 0u; var sum = r4v + r0v;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < r4v;
                    ctx.V = (int)((r4v ^ sum) & (r0v ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768225;
                Funcs.sub_803F878(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768224)) return;
                Cycles += (int)(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                {
                    // R0 is reloaded from R6 before each sub_80855E4 call, because the previous
                    // call may have changed R0.
                    var r6v = ctx.R6; var r0v = 0u; var sum = r6v + r0v;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < r6v;
                    ctx.V = (int)((r6v ^ sum) & (r0v ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768231;
                Funcs.sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768230)) return;
                Cycles += (int)(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                {
                    var r6v = ctx.R6; var r0v = 0u; var sum = r6v + r0v;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < r6v;
                    ctx.V = (int)((r6v ^ sum) & (r0v ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768237;
                Funcs.sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768236)) return;
                Cycles += (int)(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                // 70 is the argument for DungeonRunFrameActions; the same value is used by every
                // frame loop in this file.
                ctx.R0 = 70;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768243;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768242)) return;
                Cycles += (int)(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                    // Decrement then compare with 0. The loop ends when N differs from V, which
                    // means the signed result is below zero. Trace: on the pass where R5 is 0 it
                    // becomes -1, N=1 and V=0, so the loop breaks after 16 passes.
                    ctx.R5 -= 1;
                {
                    var lhs = ctx.R5; var rhs = 0u; var diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                }
                if (ctx.N != ctx.V) break;
                // Charges the cost of the backward branch, which is taken only when the loop goes
                // on.
                Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            Cycles += (int)(1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1));
                // A second, different constant for the closing sub_80855E4 call.
                ctx.R0 = 134767609;
            Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768255;
                Funcs.sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768254)) return;
            Cycles += (int)(2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
            // Restores R4 to R6 from the slots the STM block wrote, then moves R13 past them to
            // reach the saved return value.
            var __ldm0 = ctx.R13;
            #region LDM block (LDMIA root)
            {
                var addr = __ldm0;
                ctx.R4 = Read32(addr + 0, 1191200512u);
                ctx.R5 = Read32(addr + 4, 1191200512u);
                ctx.R6 = Read32(addr + 8, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(addr, 3);
            }
            #endregion
            ctx.R13 = __ldm0 + 12;
            #region POP {pc}
            var __pop1 = ctx.R13;
            // The saved R14 slot is read into R0 as the jump target. The second Read32 argument is
            // passed as given.
            ctx.R0 = Read32(__pop1, 1676239849u);
            ctx.R13 = __pop1 + 4;
            Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
            #endregion
            // When the popped target matches the entry link value, the method just returns to its
            // C# caller. Any other target is handled inside this block.
            if ((ctx.R0 & ~1u) != __savedRet)
            {
                // A target inside this routine's own address range cannot be reached by a plain
                // return, so it raises a JumpError naming the routine.
                if (ctx.R0 >= 134768190 && ctx.R0 < 134768272) throw Recomp.JumpError("sub_808663C", 134768258, ctx.R0);
                // A target outside that range is handed to the runtime's indirect jump dispatcher.
                Recomp.IndirectJump(ctx, ctx.R0); // bx to external address
            }
        }
        /// <summary>
        /// Calls sub_80855E4 with one constant, then runs 48 frames that each call sub_80855E4 with
        /// a second constant before DungeonRunFrameActions, and ends with a third sub_80855E4 call.
        /// Only R4 and R14 are pushed, because R4 is the only kept register it uses.
        /// </summary>
        public static void sub_8086690(RecompContext ctx)
        {
            var __savedRet = ctx.R14 & ~1u;
            Cycles += (int)(1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0));
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var r13 = ctx.R13;
            #region STM block (STMDB root)
            {
                var addr = r13 - 8;
                Write32(addr + 0, ctx.R4);
                Write32(addr + 4, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(addr, 2);
            }
            #endregion
            ctx.R13 = r13 - 8;
            ctx.R0 = 134767577;
            Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134768281;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768280)) return;
                Cycles += (int)(CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                // Counts from 47 down to 0, giving 48 passes; the loop ends after the pass where
                // R4 is 0, when it drops to -1.
                ctx.R4 = 47;
                ctx.N = (int)ctx.R4 < 0;
                ctx.Z = ctx.R4 == 0;
            while (true)
            {
                Cycles += (int)(1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1));
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx); // periodic event handling
                // Loaded inside the loop rather than held in a kept register, so no extra register
                // has to be saved.
                ctx.R0 = 134767669;
                Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768289;
                Funcs.sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768288)) return;
                Cycles += (int)(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                ctx.R0 = 70;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768295;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768294)) return;
                Cycles += (int)(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                    ctx.R4 -= 1;
                {
                    var lhs = ctx.R4; var rhs = 0u; var diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                }
                // Same signed below-zero exit as the 16-pass loop above: N differs from V once R4
                // turns negative.
                if (ctx.N != ctx.V) break;
                Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            Cycles += (int)(1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1));
                ctx.R0 = 134767621;
            Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768307;
                Funcs.sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768306)) return;
            Cycles += (int)(2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
            var __ldm0 = ctx.R13;
            #region LDM block (LDMIA root)
            {
                var addr = __ldm0;
                ctx.R4 = Read32(addr + 0, 1191200512u);
                // R13 is moved past the restored R4 before the return slot is read, keeping the
                // pop order of the push.
                ctx.R13 = __ldm0 + 4;
                #region POP {pc}
                var __pop2 = ctx.R13;
                ctx.R0 = Read32(__pop2, 1675191257u);
                ctx.R13 = __pop2 + 4;
                Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
                #endregion
            }
            #endregion
            // Same return check as above, using this routine's own address range for the JumpError
            // case.
            if ((ctx.R0 & ~1u) != __savedRet)
            {
                if (ctx.R0 >= 134768274 && ctx.R0 < 134768324) throw Recomp.JumpError("sub_8086690", 134768310, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0); // bx to external address
            }
        }
        /// <summary>
        /// Runs a short cutscene step. It saves its R0 argument in R4 and calls CutsceneGetLeader,
        /// then passes R0 on unchanged to CutsceneLookAroundEffect_Async. It waits, shows dialogue
        /// using the saved argument, and waits again. It then calls sub_8086494 and writes 1 into a
        /// byte of a structure reached through a pointer in memory.
        /// </summary>
        public static void sub_80866C4(RecompContext ctx)
        {
            var __savedRet = ctx.R14 & ~1u;
            Cycles += (int)(CPUTiming.ROMFetch(2, 1, 1, 0, 0));
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var r13 = ctx.R13;
            #region STM block (STMDB root)
            {
                var addr = r13 - 8;
                Write32(addr + 0, ctx.R4);
                Write32(addr + 4, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(addr, 2);
            }
            #endregion
            ctx.R13 = r13 - 8;
            {
                // Copies the incoming R0 into R4 so it outlives the calls that follow; R4 was
                // pushed first, so the caller's value is restored on exit.
                var r0v = ctx.R0; var r1v = 0u; var sum = r0v + r1v;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < r0v;
                ctx.V = (int)((r0v ^ sum) & (r1v ^ sum)) < 0;
                ctx.R4 = sum;
            }
            Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134768333;
            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768332)) return;
            Cycles += (int)(CPUTiming.ROMFetch(2, 0, 0, 0, 0));
            Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134768337;
            // R0 still holds whatever CutsceneGetLeader left in it, since nothing changes R0
            // between the two calls.
            Funcs.CutsceneLookAroundEffect_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768336)) return;
            Cycles += (int)(CPUTiming.ROMFetch(4, 0, 0, 0, 0));
                // Both DungeonWaitFrames_Async calls get 10 in R0 and 70 in R1.
                ctx.R0 = 10;
                ctx.R1 = 70;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
            Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768345;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768344)) return;
            Cycles += (int)(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
            {
                // Passes the argument saved at entry to DisplayDungeonDialogue_Async.
                var r4v = ctx.R4; var r0v = 0u; var sum = r4v + r0v;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < r4v;
                ctx.V = (int)((r4v ^ sum) & (r0v ^ sum)) < 0;
                ctx.R0 = sum;
            }
            Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768351;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768350)) return;
            Cycles += (int)(CPUTiming.ROMFetch(4, 0, 0, 0, 0));
                ctx.R0 = 10;
                ctx.R1 = 70;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
            Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768359;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768358)) return;
            Cycles += (int)(CPUTiming.ROMFetch(2, 0, 0, 0, 0));
            Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768363;
                Funcs.sub_8086494(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768362)) return;
            Cycles += (int)(4 + CPUTiming.ROMFetch(1, 2, 2, 3, 1));
                ctx.R0 = 33797144;
                // Reads a pointer word from the fixed address held in R0; the following store goes
                // through that pointer, not through the fixed address.
                ctx.R1 = Loads.Word(ctx.R0, 1887989896u);
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                // Stores the low byte of R0, which is 1, at offset 2 from the loaded pointer.
                Write8(ctx.R1 + 2, (byte)ctx.R0);
            var __ldm1 = ctx.R13;
            #region LDM block (LDMIA root)
            {
                var addr = __ldm1;
                ctx.R4 = Read32(addr + 0, 1191200512u);
                ctx.R13 = __ldm1 + 4;
                #region POP {pc}
                var __pop3 = ctx.R13;
                ctx.R0 = Read32(__pop3, 3021517848u);
                ctx.R13 = __pop3 + 4;
                Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
                #endregion
            }
            #endregion
            if ((ctx.R0 & ~1u) != __savedRet)
            {
                if (ctx.R0 >= 134768326 && ctx.R0 < 134768380) throw Recomp.JumpError("sub_80866C4", 134768374, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0); // bx to external address
            }
        }
        /// <summary>
        /// Steps a background colour from 0 down to -250 in steps of 10, one frame per step: 26
        /// passes with values 0, -10, and so on to -250. Each pass passes the value as all three
        /// colour arguments, 1 in R3 and 0 in a stack slot.
        /// </summary>
        public static void sub_80866FC(RecompContext ctx)
        {
            var __savedRet = ctx.R14 & ~1u;
            Cycles += (int)(CPUTiming.ROMFetch(4, 1, 1, 0, 0));
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var r13 = ctx.R13;
            #region STM block (STMDB root)
            {
                var addr = r13 - 16;
                Write32(addr + 0, ctx.R4);
                Write32(addr + 4, ctx.R5);
                Write32(addr + 8, ctx.R6);
                Write32(addr + 12, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(addr, 4);
            }
            #endregion
            ctx.R13 = r13 - 16;
                // Reserves one stack word below the saved registers for the stack argument; it is
                // released before the registers are popped.
                ctx.R13 -= 4;
                ctx.R4 = 0;
                ctx.R6 = 0;
                ctx.R5 = 250;
                // R5 becomes -250 as a two's-complement value and serves as the signed lower bound
                // for the loop.
                ctx.R5 = 0u - ctx.R5;
            while (true)
            {
                Cycles += (int)(CPUTiming.ROMFetch(5, 1, 1, 0, 0));
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx); // periodic event handling
                #region STR {r6}
                // The stack slot holds the fifth argument for SetDungeonBGColorRGB; it is
                // rewritten each pass, since the callee may change the slot.
                var __str0 = ctx.R13;
                Write32(__str0, ctx.R6);
                #endregion
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                {
                    // R0, R1 and R2 all get the current R4, so one value is used for each colour
                    // argument. N and Z end up reflecting R3, which is set last.
                    var r4v = ctx.R4; var r0v = 0u; var sum = r4v + r0v;
                    ctx.C = sum < r4v;
                    ctx.V = (int)((r4v ^ sum) & (r0v ^ sum)) < 0;
                    ctx.R2 = sum;
                    ctx.R3 = 1;
                    ctx.N = (int)ctx.R3 < 0;
                    ctx.Z = ctx.R3 == 0;
                }
                Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768407;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768406)) return;
                Cycles += (int)(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                ctx.R0 = 70;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768413;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768412)) return;
                Cycles += (int)(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                    // Step down by 10 and compare signed against -250. Trace: after the pass at
                    // -240, R4 is -250, the difference is 0 and the loop goes on. After the pass
                    // at -250, R4 is -260, which is below the bound, so the loop breaks.
                    ctx.R4 -= 10;
                {
                    var lhs = ctx.R4; var rhs = ctx.R5; var diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                }
                // N differing from V means R4 is below R5 as signed values; signed compare is
                // needed because both values are negative.
                if (ctx.N != ctx.V) break;
                Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            Cycles += (int)(2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1));
                // Drops the argument slot, so R13 points at the saved R4 again before the LDM
                // block reads it.
                ctx.R13 += 4;
            var __ldm0 = ctx.R13;
            #region LDM block (LDMIA root)
            {
                var addr = __ldm0;
                ctx.R4 = Read32(addr + 0, 1191200512u);
                ctx.R5 = Read32(addr + 4, 1191200512u);
                ctx.R6 = Read32(addr + 8, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(addr, 3);
            }
            #endregion
            ctx.R13 = __ldm0 + 12;
            #region POP {pc}
            var __pop1 = ctx.R13;
            // The second Read32 argument is passed as given.
            ctx.R0 = Read32(__pop1, 0u);
            ctx.R13 = __pop1 + 4;
            Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
            #endregion
            if ((ctx.R0 & ~1u) != __savedRet)
            {
                if (ctx.R0 >= 134768382 && ctx.R0 < 134768426) throw Recomp.JumpError("sub_80866FC", 134768424, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0); // bx to external address
            }
        }
        /// <summary>
        /// Calls sub_803E748 with the registers as received and then returns. R14 is saved on the
        /// stack because the call overwrites it.
        /// </summary>
        public static void sub_808627C(RecompContext ctx)
        {
            var __savedRet = ctx.R14 & ~1u;
            Cycles += (int)(CPUTiming.ROMFetch(0, 1, 2, 0, 0));
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var r13 = ctx.R13;
            #region STR {r14}
            // Pushes only R14: the write goes below R13 and R13 is lowered afterwards, matching a
            // one-register push.
            var __str0 = r13 - 4;
            Write32(__str0, ctx.R14);
            #endregion
                ctx.R13 -= 4;
            Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768435;
                Funcs.sub_803E748(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768434)) return;
            Cycles += (int)(1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
            var r13b = ctx.R13;
            #region POP {pc}
            var __pop2 = r13b;
            // Reads the saved R14 back as the return target; R13 goes back to its value at entry.
            ctx.R0 = Read32(__pop2, 0u);
            ctx.R13 = r13b + 4;
            Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
            #endregion
            // Same return check as the other routines, limited to this routine's short address
            // range.
            if ((ctx.R0 & ~1u) != __savedRet)
            {
                if (ctx.R0 >= 134768430 && ctx.R0 < 134768438) throw Recomp.JumpError("sub_808627C", 134768436, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0); // bx to external address
            }
        }
        /// <summary>
        /// Raises a background colour from 0 to 240 in steps of 10, one frame per step: 25 passes.
        /// Each pass sets R0 to R2 to the same value, 1 in R3 and 0 in a stack slot. R5 is kept at
        /// 0 and is the value stored into the stack argument slot.
        /// </summary>
        public static void sub_8086738(RecompContext ctx)
        {
            var __savedRet = ctx.R14 & ~1u;
            Cycles += (int)(CPUTiming.ROMFetch(2, 1, 1, 0, 0));
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var r13 = ctx.R13;
            #region STM block (STMDB root)
            {
                var addr = r13 - 12;
                Write32(addr + 0, ctx.R4);
                Write32(addr + 4, ctx.R5);
                Write32(addr + 8, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(addr, 3);
            }
            #endregion
            ctx.R13 = r13 - 12;
                // One extra word below the saved registers holds the stack argument for
                // SetDungeonBGColorRGB.
                ctx.R13 -= 4;
                ctx.R4 = 0;
                ctx.R5 = 0;
            while (true)
            {
                Cycles += (int)(CPUTiming.ROMFetch(5, 1, 1, 0, 0));
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx); // periodic event handling
                #region STR {r5}
                // Writes R5, which stays 0, as the fifth argument on each pass.
                var __str0 = ctx.R13;
                Write32(__str0, ctx.R5);
                #endregion
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                {
                    var r4v = ctx.R4; var r0v = 0u; var sum = r4v + r0v;
                    ctx.C = sum < r4v;
                    ctx.V = (int)((r4v ^ sum) & (r0v ^ sum)) < 0;
                    ctx.R2 = sum;
                    ctx.R3 = 1;
                    ctx.N = (int)ctx.R3 < 0;
                    ctx.Z = ctx.R3 == 0;
                }
                Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768463;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768462)) return;
                Cycles += (int)(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                ctx.R0 = 70;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134768469;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768468)) return;
                Cycles += (int)(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                    // Step up by 10 and compare with 249. Trace: after the pass at 240, R4 becomes
                    // 250, which is signed greater than 249, so the loop ends after 25 passes. A
                    // pass at 250 never runs.
                    ctx.R4 += 10;
                {
                    var lhs = ctx.R4; var rhs = 249u; var diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                }
                // Signed greater-than test: the result is not zero and N equals V.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Cycles += (int)(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            Cycles += (int)(2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1));
                // Releases the argument slot before restoring R4 and R5, so the LDM reads the
                // right words.
                ctx.R13 += 4;
            var __ldm0 = ctx.R13;
            #region LDM block (LDMIA root)
            {
                var addr = __ldm0;
                ctx.R4 = Read32(addr + 0, 1191200512u);
                ctx.R5 = Read32(addr + 4, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(addr, 2);
            }
            #endregion
            ctx.R13 = __ldm0 + 8;
            #region POP {pc}
            var __pop1 = ctx.R13;
            ctx.R0 = Read32(__pop1, 0u);
            ctx.R13 = __pop1 + 4;
            Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
            #endregion
            // The popped target is compared with the entry link value. A mismatch inside this
            // routine's range raises JumpError; any other mismatch goes through IndirectJump.
            if ((ctx.R0 & ~1u) != __savedRet)
            {
                if (ctx.R0 >= 134768442 && ctx.R0 < 134768482) throw Recomp.JumpError("sub_8086738", 134768480, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0); // bx to external address
            }
        }
    }
}
