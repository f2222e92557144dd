/*
 * Two methods run a scripted scene on a register context. Arguments and results pass through
 * ctx.R0–R2. R4–R6 and the link value in R14 are pushed to an emulated stack at entry and restored
 * at exit, and every instruction group adds its cost to Scheduler.Cycles.
 * GroudonPostStoryPreFightDialogue fetches two entities and asks sub_8086AE4 a yes/no question; it
 * then either hands off to sub_80866C4 or runs a sequence of dialogue boxes, waits, sounds,
 * flashes and two passes of SceneGroudonMovement, and ends by setting boss HP and moving the
 * camera. SceneGroudonMovement runs a 44-step frame loop that plays sounds and moves the entity on
 * fixed steps. After every call, an active unwind that cannot resume at that call's address makes
 * the method return at once.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;
using static LibRecomp.Loads;

namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Reads only R13 and R14 from the caller. R6 holds the CutsceneGetLeader result and R5 the
        /// entity from GetEntityFromMonsterBehavior for the rest of the routine, which is why both
        /// are pushed before being written.
        /// </summary>
        public static void GroudonPostStoryPreFightDialogue(RecompContext ctx)
        {
            // prologue
            uint r14 = ctx.R14 & ~1u;
            // The entry cost is charged before the event check, so a call that pushes Cycles past
            // NextEvent services pending events before any register is touched.
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(0, 1, 2, 0, 0));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            
            {
                uint sp = ctx.R13;
                uint ea;

                // Pushes four words below the stack pointer in ascending order: R4, R5, R6, R14.
                // The restore at label_8086700 reads the first three back in that order and takes
                // the fourth as the return target, so this layout and the 16-byte adjustment must
                // stay in step with it.
                ea = sp - 16;
                Memory.Write32(ea + 0, ctx.R4);
                Memory.Write32(ea + 4, ctx.R5);
                Memory.Write32(ea + 8, ctx.R6);
                Memory.Write32(ea + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((sp - 16), 4);

                ctx.R13 = sp - 16;
            }

            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            // Before each call R14 is set to the resume address plus one, and the TryResumeAt
            // argument after the call is that address with the low bit clear, e.g. 134777703 here
            // and 134777702 below.
            ctx.R14 = 134777703;
            RecompiledFuncs.Funcs.CutsceneGetLeader(ctx);
            // When an unwind is under way and this call site is not where it should resume, the
            // method returns immediately. It skips the register restore, so the pushed words stay
            // below R13.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777702))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(4, 0, 0, 0, 0));
            // Adding zero copies CutsceneGetLeader's R0 into R6; C and V come out false because
            // the addend is zero. R6 is read again only at the end, where R6 + 12 goes to
            // ShiftCameraToPosition.
            uint tmp13 = ctx.R0;
            uint tmp14 = 0;
            uint result14 = tmp13 + tmp14;
            ctx.C = result14 < tmp13;
            ctx.V = (int)((tmp13 ^ result14) & (tmp14 ^ result14)) < 0;
            ctx.R6 = result14;
            // Loads R0 with 14 as the argument for GetEntityFromMonsterBehavior; N and Z follow
            // the loaded constant, so both end clear.
            uint tmp15 = 14;
            ctx.N = (int)tmp15 < 0;
            ctx.Z = tmp15 == 0;
            ctx.R0 = tmp15;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777711;
            RecompiledFuncs.Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777710))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(3, 0, 0, 0, 0));
            // The returned entity is kept in R5, which is later passed as R0 to
            // SceneGroudonMovement and SetupBossFightHP. The N and Z set here are not read by any
            // branch before the next call.
            uint tmp16 = ctx.R0;
            uint tmp17 = 0;
            uint result15 = tmp16 + tmp17;
            ctx.N = (int)result15 < 0;
            ctx.Z = result15 == 0;
            ctx.C = result15 < tmp16;
            ctx.V = (int)((tmp16 ^ result15) & (tmp17 ^ result15)) < 0;
            ctx.R5 = result15;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777717;
            RecompiledFuncs.Funcs.sub_8086448(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777716))
                return;
            
            Scheduler.Cycles += unchecked((int)(1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1)));
            // 411 is passed to sub_8086AE4, whose R0 result picks which of the two paths below
            // runs.
            ctx.R0 = 411;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777723;
            RecompiledFuncs.Funcs.sub_8086AE4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777722))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(3, 0, 0, 0, 0));
            // Shifting left by 24 keeps only the low byte of the result, so the branch tests that
            // byte alone. A return of 0x100 becomes 0 and takes the dialogue path, while 0x01
            // becomes 0x01000000 and takes the other path.
            ctx.R0 = unchecked(ctx.R0 << 24);
            uint tmp18 = ctx.R0;
            uint tmp19 = 0;
            uint result16 = tmp18 - tmp19;
            ctx.N = (int)result16 < 0;
            ctx.Z = result16 == 0;
            ctx.C = tmp18 >= tmp19;
            ctx.V = (int)((tmp18 ^ tmp19) & (tmp18 ^ result16)) < 0;
            // Z set means the low byte was zero: only the fetch cost is charged and execution
            // falls through to the dialogue sequence.
            if (ctx.Z) {
                Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            } else {
                // Nonzero byte: sub_80866C4 is called with a constant in R0, then control jumps
                // straight to the register restore, skipping every dialogue, sound, HP and camera
                // step.
                Scheduler.Cycles += unchecked((int)(1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1)));
                ctx.R0 = 135279752;
                Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134777735;
                RecompiledFuncs.Funcs.sub_80866C4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777734))
                    return;
                
                // Two fetch charges cover the step after the call and the branch to label_8086700.
                Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                goto label_8086700;
            }
            
            // First dialogue box. Each DisplayDungeonDialogue_Async call gets its own constant in
            // R0 and is followed by the same unwind check as every other call.
            Scheduler.Cycles += unchecked((int)(1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1)));
            ctx.R0 = 135279520;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777751;
            RecompiledFuncs.Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777750))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(4, 0, 0, 0, 0));
            // Wait call with R0 = 10 and R1 = 70; the same pair is used again after the fourth
            // dialogue box and inside SceneGroudonMovement.
            ctx.R0 = 10;
            uint tmp20 = 70;
            ctx.N = (int)tmp20 < 0;
            ctx.Z = tmp20 == 0;
            ctx.R1 = tmp20;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777759;
            RecompiledFuncs.Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777758))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(3, 0, 0, 0, 0));
            // SceneGroudonMovement is called twice in a row on the entity from R5, so its 44-step
            // loop runs two times. R0 is reloaded from R5 before the second call because
            // SceneGroudonMovement exits with its popped return target in R0.
            uint tmp21 = ctx.R5;
            uint tmp22 = 0;
            uint result17 = tmp21 + tmp22;
            ctx.N = (int)result17 < 0;
            ctx.Z = result17 == 0;
            ctx.C = result17 < tmp21;
            ctx.V = (int)((tmp21 ^ result17) & (tmp22 ^ result17)) < 0;
            ctx.R0 = result17;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777765;
            RecompiledFuncs.Funcs.SceneGroudonMovement(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777764))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(3, 0, 0, 0, 0));
            uint tmp23 = ctx.R5;
            uint tmp24 = 0;
            uint result18 = tmp23 + tmp24;
            ctx.N = (int)result18 < 0;
            ctx.Z = result18 == 0;
            ctx.C = result18 < tmp23;
            ctx.V = (int)((tmp23 ^ result18) & (tmp24 ^ result18)) < 0;
            ctx.R0 = result18;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777771;
            RecompiledFuncs.Funcs.SceneGroudonMovement(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777770))
                return;
            
            Scheduler.Cycles += unchecked((int)(1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1)));
            ctx.R0 = 135279532;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777777;
            RecompiledFuncs.Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777776))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(5, 0, 0, 0, 0));
            // R4 = 251 << 1 = 502 becomes the PlaySoundEffect argument. The second PlaySoundEffect
            // call below reads it again from R4, which is why R4 was pushed on entry.
            ctx.R4 = 251;
            ctx.R4 = unchecked(ctx.R4 << 1);
            uint tmp25 = ctx.R4;
            uint tmp26 = 0;
            uint result19 = tmp25 + tmp26;
            ctx.N = (int)result19 < 0;
            ctx.Z = result19 == 0;
            ctx.C = result19 < tmp25;
            ctx.V = (int)((tmp25 ^ result19) & (tmp26 ^ result19)) < 0;
            ctx.R0 = result19;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777787;
            RecompiledFuncs.Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777786))
                return;
            
            // No argument register is loaded before GroudonScreenFlash; only the fetch costs are
            // charged.
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(2, 0, 0, 0, 0));
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777791;
            RecompiledFuncs.Funcs.GroudonScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777790))
                return;
            
            Scheduler.Cycles += unchecked((int)(1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1)));
            ctx.R0 = 135279676;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777797;
            RecompiledFuncs.Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777796))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(3, 0, 0, 0, 0));
            // Second sound with the same 502 taken from R4, followed by a second flash and the
            // fourth dialogue box.
            uint tmp27 = ctx.R4;
            uint tmp28 = 0;
            uint result20 = tmp27 + tmp28;
            ctx.N = (int)result20 < 0;
            ctx.Z = result20 == 0;
            ctx.C = result20 < tmp27;
            ctx.V = (int)((tmp27 ^ result20) & (tmp28 ^ result20)) < 0;
            ctx.R0 = result20;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777803;
            RecompiledFuncs.Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777802))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(2, 0, 0, 0, 0));
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777807;
            RecompiledFuncs.Funcs.GroudonScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777806))
                return;
            
            Scheduler.Cycles += unchecked((int)(1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1)));
            ctx.R0 = 135279740;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777813;
            RecompiledFuncs.Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777812))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(4, 0, 0, 0, 0));
            ctx.R0 = 10;
            uint tmp29 = 70;
            ctx.N = (int)tmp29 < 0;
            ctx.Z = tmp29 == 0;
            ctx.R1 = tmp29;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777821;
            RecompiledFuncs.Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777820))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(6, 0, 0, 0, 0));
            // Arguments for SetupBossFightHP: R0 = entity from R5, R1 = 250 << 1 = 500, R2 = 11.
            ctx.R1 = 250;
            ctx.R1 = unchecked(ctx.R1 << 1);
            uint tmp30 = ctx.R5;
            uint tmp31 = 0;
            uint result21 = tmp30 + tmp31;
            ctx.C = result21 < tmp30;
            ctx.V = (int)((tmp30 ^ result21) & (tmp31 ^ result21)) < 0;
            ctx.R0 = result21;
            uint tmp32 = 11;
            ctx.N = (int)tmp32 < 0;
            ctx.Z = tmp32 == 0;
            ctx.R2 = tmp32;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777833;
            RecompiledFuncs.Funcs.SetupBossFightHP(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777832))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(5, 0, 0, 0, 0));
            // R0 = leader result kept in R6 plus 12, and R1 = 16, for ShiftCameraToPosition. This
            // is the last step of the dialogue path before the shared restore.
            ctx.R0 = ctx.R6;
            uint tmp33 = ctx.R0;
            uint tmp34 = 12;
            uint result22 = tmp33 + tmp34;
            ctx.C = result22 < tmp33;
            ctx.V = (int)((tmp33 ^ result22) & (tmp34 ^ result22)) < 0;
            ctx.R0 = result22;
            uint tmp35 = 16;
            ctx.N = (int)tmp35 < 0;
            ctx.Z = tmp35 == 0;
            ctx.R1 = tmp35;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777843;
            RecompiledFuncs.Funcs.ShiftCameraToPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777842))
                return;
            
        // Both paths meet here; the cost line charges the multi-register load that follows.
        label_8086700:;
            Scheduler.Cycles += unchecked((int)(2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1)));
            {
                // Restores R4, R5 and R6 from the words pushed at entry and moves R13 up by 12,
                // leaving the saved R14 word on top of the stack.
                uint sp = ctx.R13;
                uint ea = sp;
                ctx.R4 = Memory.Read32(ea + 0, 1191200512u);
                ctx.R5 = Memory.Read32(ea + 4, 1191200512u);
                ctx.R6 = Memory.Read32(ea + 8, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((sp + 0), 3);
                ctx.R13 = sp + 12;
            }
            
            // The saved link value is read into R0 and becomes the jump target, so on exit R0
            // holds this address rather than any callee result.
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 866136992u);
            ctx.R13 += 4;
            uint tmp37 = ctx.R0;
            // Jump cost depends on the target and its low bit; the low bit is masked off for the
            // comparisons below.
            Scheduler.Cycles += unchecked((int)CPUTiming.JumpCycles(tmp37, (tmp37 & 1) != 0));
            // If the target equals the R14 the caller passed in (low bit cleared), the method just
            // returns to its C# caller.
            if ((tmp37 & ~1u) != r14) {
                // epilogue
                if ((tmp37 & ~1u) - 134777698u <= 165u) {
                    // Any other target is checked against the window 134777698 to 134777863.
                    // Unsigned subtraction wraps lower addresses to large values, so one compare
                    // covers both ends. A target inside the window throws a jump error naming this
                    // method; one outside is dispatched through Recomp.IndirectJump.
                    throw Recomp.JumpError(nameof(GroudonPostStoryPreFightDialogue), 134777846, tmp37);
                }
                
                Recomp.IndirectJump(ctx, tmp37);
            }
        }
        
        /// <summary>
        /// Takes an entity in R0 and keeps it in R5, and uses R4 as the loop counter. Pushes R4, R5
        /// and R14 (12 bytes) and pops them in the same order on exit.
        /// </summary>
        public static void SceneGroudonMovement(RecompContext ctx)
        {
            // prologue
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(4, 1, 1, 0, 0));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            
            {
                uint sp = ctx.R13;
                uint ea;

                ea = sp - 12;
                Memory.Write32(ea + 0, ctx.R4);
                Memory.Write32(ea + 4, ctx.R5);
                Memory.Write32(ea + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((sp - 12), 3);

                ctx.R13 = sp - 12;
            }

            // Copies the entity argument into R5 before R0 is overwritten. sub_8086848 then
            // receives R0 = 24 and R1 = 16.
            uint tmp40 = ctx.R0;
            uint tmp41 = 0;
            uint result25 = tmp40 + tmp41;
            ctx.C = result25 < tmp40;
            ctx.V = (int)((tmp40 ^ result25) & (tmp41 ^ result25)) < 0;
            ctx.R5 = result25;
            ctx.R0 = 24;
            uint tmp39 = 16;
            ctx.N = (int)tmp39 < 0;
            ctx.Z = tmp39 == 0;
            ctx.R1 = tmp39;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777877;
            RecompiledFuncs.Funcs.sub_8086848(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777876))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(5, 0, 0, 0, 0));
            // sub_806CDD4 receives the entity with R1 = 0 and R2 = 0.
            uint tmp42 = ctx.R5;
            uint tmp43 = 0;
            uint result26 = tmp42 + tmp43;
            ctx.C = result26 < tmp42;
            ctx.V = (int)((tmp42 ^ result26) & (tmp43 ^ result26)) < 0;
            ctx.R0 = result26;
            ctx.R1 = 0;
            uint tmp44 = 0;
            ctx.N = (int)tmp44 < 0;
            ctx.Z = tmp44 == 0;
            ctx.R2 = tmp44;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777887;
            RecompiledFuncs.Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777886))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 0, 0, 0, 0));
            // Counter R4 starts at 0; the loop below runs for R4 = 0 through 43, 44 passes in all.
            ctx.R4 = 0;
            
        label_8086858:;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(2, 0, 0, 0, 0));
            // The event check sits at the loop head, so events are serviced on each of the 44
            // passes and not only at entry.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            
            // Sound step. R4 equal to 10 falls through to the sound block. Otherwise R4 is
            // compared with 32: equality falls through, and any other value jumps to
            // label_8086902. So the sound block runs only at steps 10 and 32.
            uint tmp45 = ctx.R4;
            uint tmp46 = 10;
            uint result27 = tmp45 - tmp46;
            ctx.N = (int)result27 < 0;
            ctx.Z = result27 == 0;
            ctx.C = tmp45 >= tmp46;
            ctx.V = (int)((tmp45 ^ tmp46) & (tmp45 ^ result27)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            } else {
                Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(2, 0, 0, 0, 0));
                uint tmp47 = ctx.R4;
                uint tmp48 = 32;
                uint result28 = tmp47 - tmp48;
                ctx.N = (int)result28 < 0;
                ctx.Z = result28 == 0;
                ctx.C = tmp47 >= tmp48;
                ctx.V = (int)((tmp47 ^ tmp48) & (tmp47 ^ result28)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    goto label_8086902;
                }
            }
            
            Scheduler.Cycles += unchecked((int)(1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1)));
            // 505 is passed to PlaySoundEffect. Then sub_8086838 gets R0 = 0, R1 = 1, R2 = 0, and
            // sub_808680C is called with no registers loaded.
            ctx.R0 = 505;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777903;
            RecompiledFuncs.Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777902))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(5, 0, 0, 0, 0));
            ctx.R0 = 0;
            ctx.R1 = 1;
            uint tmp49 = 0;
            ctx.N = (int)tmp49 < 0;
            ctx.Z = tmp49 == 0;
            ctx.R2 = tmp49;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777913;
            RecompiledFuncs.Funcs.sub_8086838(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777912))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(2, 0, 0, 0, 0));
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777917;
            RecompiledFuncs.Funcs.sub_808680C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777916))
                return;
            
        label_8086902:;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(4, 0, 0, 0, 0));
            // Movement step. R0 = R4 - 10 is compared unsigned with 11; lower-or-same means R4 is
            // 10 through 21, which falls through to the move. Otherwise R4 is compared signed with
            // 31, and values up to 31 skip the move. For R4 = 5, R0 wraps to 0xFFFFFFFB, which is
            // higher than 11, and then 5 <= 31 skips.
            ctx.R0 = ctx.R4;
            ctx.R0 -= 10;
            uint tmp50 = ctx.R0;
            uint tmp51 = 11;
            uint result29 = tmp50 - tmp51;
            ctx.Z = result29 == 0;
            ctx.C = tmp50 >= tmp51;
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            } else {
                Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(2, 0, 0, 0, 0));
                uint tmp52 = ctx.R4;
                uint tmp53 = 31;
                uint result30 = tmp52 - tmp53;
                ctx.N = (int)result30 < 0;
                ctx.Z = result30 == 0;
                ctx.C = tmp52 >= tmp53;
                ctx.V = (int)((tmp52 ^ tmp53) & (tmp52 ^ result30)) < 0;
                // Together with the first test this moves the entity at R4 = 10–21 and 32–43,
                // twelve steps each, and skips it at 0–9 and 22–31.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    goto label_808693A;
                }
            }
            
            // Moves the entity with R0 = entity, R1 = 0 and R2 = 128 << 1 = 256. C takes the bit
            // shifted out of R2, which is clear.
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(6, 0, 0, 0, 0));
            uint tmp54 = ctx.R5;
            uint tmp55 = 0;
            uint result31 = tmp54 + tmp55;
            ctx.V = (int)((tmp54 ^ result31) & (tmp55 ^ result31)) < 0;
            ctx.R0 = result31;
            ctx.R1 = 0;
            ctx.R2 = 128;
            uint tmp56 = unchecked(ctx.R2 << 1);
            ctx.N = (int)tmp56 < 0;
            ctx.Z = tmp56 == 0;
            ctx.C = (ctx.R2 & 0x80000000u) != 0;
            ctx.R2 = tmp56;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777941;
            RecompiledFuncs.Funcs.IncreaseEntityPixelPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777940))
                return;
            
        label_808693A:;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(3, 0, 0, 0, 0));
            // Every pass, whether or not it moved or played a sound, ends with
            // DungeonRunFrameActions called with R0 = 70.
            uint tmp57 = 70;
            ctx.N = (int)tmp57 < 0;
            ctx.Z = tmp57 == 0;
            ctx.R0 = tmp57;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777947;
            RecompiledFuncs.Funcs.DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777946))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(3, 0, 0, 0, 0));
            // Increments R4 and loops while R4 <= 43 signed (Z or N != V). After the pass with R4
            // = 43 the counter becomes 44; 44 - 43 = 1 is positive and nonzero, so control falls
            // through.
            ctx.R4 = ctx.R4 + 1;
            uint tmp58 = ctx.R4;
            uint tmp59 = 43;
            uint result32 = tmp58 - tmp59;
            ctx.N = (int)result32 < 0;
            ctx.Z = result32 == 0;
            ctx.V = (int)((tmp58 ^ tmp59) & (tmp58 ^ result32)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                goto label_8086858;
            }
            
            Scheduler.Cycles += unchecked((int)(2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2)));
            ctx.R0 = 4;
            // Reads the signed 16-bit fields at entity offsets 4 and 6 into R1 and R2 and adds 1
            // to the second. Both are passed with the entity to sub_80856C8.
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R0, 1579834922u);
            ctx.R0 = 6;
            ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R0, 472390696u);
            ctx.R2 = ctx.R2 + 1;
            uint tmp60 = ctx.R5;
            uint tmp61 = 0;
            uint result33 = tmp60 + tmp61;
            ctx.N = (int)result33 < 0;
            ctx.Z = result33 == 0;
            ctx.C = result33 < tmp60;
            ctx.V = (int)((tmp60 ^ result33) & (tmp61 ^ result33)) < 0;
            ctx.R0 = result33;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777969;
            RecompiledFuncs.Funcs.sub_80856C8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777968))
                return;
            
            // Closing sequence: sub_80861D4(entity, 15, 0), a wait with 10 and 70, sub_808682C,
            // sub_8085930(4), then a wait with 34 and 70.
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(5, 0, 0, 0, 0));
            uint tmp62 = ctx.R5;
            uint tmp63 = 0;
            uint result34 = tmp62 + tmp63;
            ctx.C = result34 < tmp62;
            ctx.V = (int)((tmp62 ^ result34) & (tmp63 ^ result34)) < 0;
            ctx.R0 = result34;
            ctx.R1 = 15;
            uint tmp64 = 0;
            ctx.N = (int)tmp64 < 0;
            ctx.Z = tmp64 == 0;
            ctx.R2 = tmp64;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777979;
            RecompiledFuncs.Funcs.sub_80861D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777978))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(4, 0, 0, 0, 0));
            ctx.R0 = 10;
            uint tmp65 = 70;
            ctx.N = (int)tmp65 < 0;
            ctx.Z = tmp65 == 0;
            ctx.R1 = tmp65;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777987;
            RecompiledFuncs.Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777986))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(2, 0, 0, 0, 0));
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777991;
            RecompiledFuncs.Funcs.sub_808682C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777990))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(3, 0, 0, 0, 0));
            uint tmp66 = 4;
            ctx.N = (int)tmp66 < 0;
            ctx.Z = tmp66 == 0;
            ctx.R0 = tmp66;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134777997;
            RecompiledFuncs.Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777996))
                return;
            
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(4, 0, 0, 0, 0));
            ctx.R0 = 34;
            uint tmp67 = 70;
            ctx.N = (int)tmp67 < 0;
            ctx.Z = tmp67 == 0;
            ctx.R1 = tmp67;
            Scheduler.Cycles += unchecked((int)CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 134778005;
            RecompiledFuncs.Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134778004))
                return;
            
            Scheduler.Cycles += unchecked((int)(2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1)));
            {
                // Restores R4 and R5 and moves R13 up by 8 to the saved R14 word, which is then
                // popped into R0 as the return target.
                uint sp = ctx.R13;
                uint ea = sp;
                ctx.R4 = Memory.Read32(ea + 0, 1191200512u);
                ctx.R5 = Memory.Read32(ea + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((sp + 0), 2);
                ctx.R13 = sp + 8;
            }
            
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 0u);
            ctx.R13 += 4;
            uint tmp69 = ctx.R0;
            Scheduler.Cycles += unchecked((int)CPUTiming.JumpCycles(tmp69, (tmp69 & 1) != 0));
            if ((tmp69 & ~1u) != r14) {
                // epilogue
                if ((tmp69 & ~1u) - 134777866u <= 149u) {
                    throw Recomp.JumpError(nameof(SceneGroudonMovement), 134778008, tmp69);
                }
                
                Recomp.IndirectJump(ctx, tmp69);
            }
        }
    }
}
