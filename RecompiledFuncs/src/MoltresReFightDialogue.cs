/*
 * Runs a fixed cutscene sequence on the register context. It saves R4–R6 and the return address on
 * the emulated stack, then fetches three entities and plays a chain of screen effects, waits,
 * facing changes and dialogue calls. It ends with SetupBossFightHP and ShiftCameraToPosition. Each
 * helper takes its arguments in R0–R3 and returns in R0, and the three fetched results stay in R5,
 * R4 and R6 throughout because those registers are restored only at exit. Before every call, R14
 * is set to a return point inside this routine, and afterwards an unwinding check decides whether
 * to go on or bail out. Scheduler.Cycles is charged for each fetch and memory access, and exit
 * jumps through the saved return address.
 */
using AGBModern;
using LibRecomp;

// Auto-generated LibRecomp output.
// Recompiled C# source for the target ROM.

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Reads R13 and R14 on entry. On a normal return, R4–R6 and R13 are back at their entry
        /// values, while R0 holds the loaded return address and R1–R3 and the flags are as the last
        /// callee left them.
        /// </summary>
        public static void MoltresReFightDialogue(RecompContext ctx)
        {
            // Keeps the caller's return address with bit 0 cleared, so the exit can tell a plain
            // return from any other jump target. The exit compare masks bit 0 the same way.
            uint _RA = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Pending scheduler events are serviced here at entry, once the accumulated cycle
            // count reaches NextEvent; the body of this method does not check again.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and R14 at ascending addresses below the stack pointer, which is
            // the layout the epilogue reads back. For example, with R13 = S, R4 goes to S−16 and
            // the saved R14 to S−4.
            Memory.Write32((ctx.R13 - 16u), ctx.R4);
            Memory.Write32(((ctx.R13 - 16u + 4)), ctx.R5);
            Memory.Write32(((ctx.R13 - 16u + 8)), ctx.R6);
            Memory.Write32(((ctx.R13 - 16u + 12)), ctx.R14);
            // SequentialSaving is subtracted, reducing the charge for the four consecutive stores.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 16u, 4);
            // R13 is lowered only after the stores, so all four addresses are computed from the
            // entry value.
            ctx.R13 = ctx.R13 - 16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each call sets R14 to an address in this routine with bit 0 set, the ARM Thumb-state
            // marker. The matching TryResumeAt check uses that address minus one, for example R14
            // = 134773542 + 7 and a resume point of 134773542 + 6.
            ctx.R14 = 134773542 + 1;
            CutsceneGetLeader(ctx);
            // If the callee leaves the context unwinding and TryResumeAt rejects this point, the
            // method returns at once without its epilogue, so the pushed words stay on the
            // emulated stack. The same check follows every call below.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The first call's R0 result is kept in R5 for the rest of the sequence. The flag
            // writes mirror a flag-setting register move: N and Z come from the value, and C and V
            // are cleared.
            ctx.R5 = ctx.R0;
            ctx.N = (int)ctx.R5 < 0;
            ctx.Z = ctx.R5 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 7;
            CutsceneGetPartner(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 6u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The second call's result is kept in R4. The only argument to
            // GetEntityFromMonsterBehavior is R0 = 9, and its result is kept in R6 below.
            ctx.R4 = ctx.R0;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = 9u;
            // N and Z are forced false because the moved constant 9 is neither negative nor zero.
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 15;
            GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 14u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R6 = ctx.R0;
            ctx.C = false;
            ctx.V = false;
            // MoltresScreenFlash1 receives R0 = 10 and R1 = 5.
            ctx.R0 = 10u;
            ctx.R1 = 5u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 25;
            MoltresScreenFlash1(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 24u))
            {
                return;
            }
            // Only cycles are charged between these two calls, so sub_8086500 receives R0–R3
            // exactly as MoltresScreenFlash1 left them.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 29;
            sub_8086500(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 28u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R0 = 10 and R1 = 70 form the usual argument pair for DungeonWaitFrames_Async in this
            // sequence; one later wait uses R0 = 4 instead.
            ctx.R0 = 10u;
            ctx.R1 = 70u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 37;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 36u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The second fetched entity, held in R4, is the sole argument to
            // CutsceneLookAroundEffect_Async.
            ctx.R0 = ctx.R4;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 43;
            CutsceneLookAroundEffect_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 42u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            ctx.R1 = 70u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 51;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 50u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // Each DisplayDungeonDialogue_Async call receives only a constant in R0, and that
            // constant differs for each of the four dialogue calls. The extra charge above covers
            // the fetch that loads it.
            ctx.R0 = 135274840u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 57;
            DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 56u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            ctx.R1 = 70u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 65;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 64u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // CutsceneLookDir_Async takes an entity in R0 and three values in R1–R3. Here it is R4
            // with 4, 1, 2, then R5 with 4, 2, 6; both later calls use 4, 2, 6.
            ctx.R0 = ctx.R4;
            ctx.C = false;
            ctx.V = false;
            ctx.R1 = 4u;
            ctx.R2 = 1u;
            ctx.R3 = 2u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 77;
            CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 76u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            ctx.C = false;
            ctx.V = false;
            ctx.R1 = 4u;
            ctx.R2 = 2u;
            ctx.R3 = 6u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 89;
            CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 88u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135274896u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 95;
            DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 94u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            ctx.R1 = 70u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 103;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 102u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            ctx.C = false;
            ctx.V = false;
            ctx.R1 = 4u;
            ctx.R2 = 2u;
            ctx.R3 = 6u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 115;
            CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 114u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            ctx.C = false;
            ctx.V = false;
            ctx.R1 = 4u;
            ctx.R2 = 2u;
            ctx.R3 = 6u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 127;
            CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 126u))
            {
                return;
            }
            // sub_8086690 and then MoltresScreenDarken are called with no registers set in
            // between, so each sees what the previous callee returned.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 131;
            sub_8086690(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 130u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 135;
            MoltresScreenDarken(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 134u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            ctx.R1 = 70u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 143;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 142u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // sub_8085930 is called twice, first with R0 = 5 and then with R0 = 4, with a wait of
            // R0 = 4, R1 = 70 between the two calls.
            ctx.R0 = 5u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 149;
            sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 148u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 4u;
            ctx.R1 = 70u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 157;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 156u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 4u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 163;
            sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 162u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R6, the GetEntityFromMonsterBehavior result, is the argument to MoltresDropInEffect.
            // The flags again mirror a flag-setting move.
            ctx.R0 = ctx.R6;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 169;
            MoltresDropInEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 168u))
            {
                return;
            }
            // sub_808663C and MoltresScreenFlash3 follow with no argument setup, passing on
            // whatever registers the previous call left.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 173;
            sub_808663C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 172u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 177;
            MoltresScreenFlash3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 176u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135275008u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 183;
            DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 182u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            ctx.R1 = 70u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 191;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 190u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // MoltresScreenFlash2 receives R0 = 11 and R1 = 6.
            ctx.R0 = 11u;
            ctx.R1 = 6u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 199;
            MoltresScreenFlash2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 198u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135275092u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 205;
            DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 204u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            ctx.R1 = 70u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 213;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 212u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135275256u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 219;
            DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 218u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            ctx.R1 = 70u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 227;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 226u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R1 is built as 200 shifted left once, giving 400. SetupBossFightHP therefore
            // receives R0 = R6, R1 = 400 and R2 = 11.
            ctx.R1 = 200u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 11u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 239;
            SetupBossFightHP(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 238u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R5 changes here for the first time since it was filled: the first result plus 12
            // goes to ShiftCameraToPosition with R1 = 16. The epilogue restores the caller's R5,
            // so this change does not leak out.
            ctx.R5 = ctx.R5 + 12;
            ctx.R0 = ctx.R5;
            ctx.C = false;
            ctx.V = false;
            ctx.R1 = 16u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134773542 + 249;
            ShiftCameraToPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134773542 + 248u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4–R6 from the three lowest words of the frame. After R13 += 12, the saved R14
            // sits at R13 and is loaded into R0. The final += 4 returns R13 to its entry value, a
            // net +16.
            ctx.R4 = Memory.Read32(ctx.R13, 1191200512);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191200512);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 = ctx.R13 + 12;
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 559423832);
            ctx.R13 = ctx.R13 + 4;
            uint _JumpAddr = ctx.R0;
            // JumpCycles charges for the target, with bit 0 telling whether it is a Thumb-state
            // target.
            Scheduler.Cycles += CPUTiming.JumpCycles(_JumpAddr, ((_JumpAddr) & 1) != 0);
            // Both sides are masked, so a saved R14 of X+1 matches _RA = X and the method falls
            // through to a plain return.
            if ((_JumpAddr & ~1u) != _RA)
            {
                // Jumping to another recompiled function
                if ((_JumpAddr & ~1u) >= (134773542 - 4u) && (_JumpAddr & ~1u) < (134773542 + 274u))
                {
                    // A target inside this routine's span, from 134773542 − 4 up to but excluding
                    // 134773542 + 274, is an internal jump that this method cannot continue at. It
                    // throws JumpError naming the routine and the exit address 134773542 + 252.
                    throw Recomp.JumpError("MoltresReFightDialogue", 134773542 + 252u, _JumpAddr);
                }
                else
                {
                    // Any other target is dispatched through IndirectJump with the current
                    // context.
                    Recomp.IndirectJump(ctx, _JumpAddr);
                }
            }
            // Both the matching-return case and the IndirectJump case end here.
            return;
        }
    }
}
