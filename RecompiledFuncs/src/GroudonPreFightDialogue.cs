/*
 * Runs a fixed cutscene script as one guest routine working on the emulated CPU context. It saves
 * R4–R6, R8, R9 and the link register on the emulated stack, then fetches two cutscene
 * participants and two entities into registers it keeps for the whole run. It then makes a long
 * fixed series of calls that show dialogue, wait, play sounds, flash the screen and handle a
 * faint, and ends by setting up boss HP and shifting the camera. Every call charges fetch cycles
 * to Scheduler.Cycles, sets R14 to an odd return value, and is followed by an unwinding check that
 * can end the method early. At the end it pops the saved registers in reverse order and either
 * falls through, throws, or hands off to Recomp.IndirectJump, depending on the popped link value.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Works only on ctx registers and flags, the emulated stack through Memory, and the
            /// shared Scheduler cycle counter. Callee arguments go in R0–R2, and callee results are
            /// read back from R0.
            /// </summary>
            public unsafe static void GroudonPreFightDialogue(RecompContext ctx) {
                // Keeps the caller's link value with bit 0 cleared in a local, because ctx.R14 is
                // overwritten before every call below. The exit code compares the popped return
                // address against this copy to decide whether the jump is an ordinary return.
                uint r14 = ctx.R14 & 0xFFFFFFFEu;
                // Charges the first fetch, then runs pending scheduled events only if the counter
                // has reached NextEvent. This is the only event check in this method; every later
                // charge here only adds to Scheduler.Cycles.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    // SP = SP - 16
                    uint _addr = unchecked(ctx.R13 - 16u);
                    ctx.R13 = _addr;
                    Memory.Write32(_addr, ctx.R4);
                    Memory.Write32(_addr + 4u, ctx.R5);
                    Memory.Write32(_addr + 8u, ctx.R6);
                    Memory.Write32(_addr + 12u, ctx.R14);
                    // Subtracts the saving CPUTiming.SequentialSaving reports for four consecutive
                    // word stores starting at _addr, so one block store costs less than four
                    // separate stores.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
                }
                // Copies R9 into R6 and R8 into R5 so the next push, which stores only R5 and R6,
                // saves the caller's R8 and R9. R5 and R6 were already saved above, so overwriting
                // them loses nothing.
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                {
                    // SP = SP - 8
                    uint _addr = unchecked(ctx.R13 - 8u);
                    ctx.R13 = _addr;
                    Memory.Write32(_addr, ctx.R5);
                    Memory.Write32(_addr + 4u, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                }
                // Charges the fetch for the call itself. Every call site below adds this same
                // ROMFetch(1, 1, 0, 0, 0) just before setting R14, while the charge after each
                // call varies per block.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Link value handed to the callee. It is odd, and the resume address checked after
                // the call is that value minus one (134776929 gives 134776928). Every call below
                // follows the same pattern.
                ctx.R14 = 134776929u;
                Funcs.CutsceneGetLeader(ctx);
                // If a callee started unwinding, execution continues only when Recomp.TryResumeAt
                // accepts the address just past this call. Otherwise the method returns at once
                // without the epilogue, so SP stays 24 bytes below its entry value and the saved
                // registers are not restored by this method.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776928u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Adding zero only sets flags from the returned value. N and Z follow R0, C is
                // always false because an unsigned value is never below 0, and V is always false
                // because R0 ^ R0 is 0.
                ctx.R0 = unchecked(ctx.R0 + 0u);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < 0u;
                ctx.V = ((ctx.R0 ^ ctx.R0) & (0u ^ ctx.R0)) >> 31 != 0u;
                // R5 now holds the CutsceneGetLeader result. It is not read again until near the
                // end, where it is advanced by 12 and passed to ShiftCameraToPosition.
                ctx.R5 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776935u;
                Funcs.CutsceneGetPartner(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776934u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The CutsceneGetPartner result moves to R8 and is reused unchanged as the R0
                // argument of both CutsceneLookAroundEffect_Async calls. The method therefore
                // relies on every callee in between leaving R8 intact.
                ctx.R8 = ctx.R0;
                // Argument 10 for the first GetEntityFromMonsterBehavior lookup. Only N and Z are
                // updated by this move; C and V keep their values from the zero-add above.
                ctx.R0 = 10u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776943u;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776942u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Another zero-add used only for flags, so C and V end false. The returned entity
                // is then kept in R6 before R0 is reloaded with 14 for the second lookup.
                ctx.R0 = unchecked(ctx.R0 + 0u);
                ctx.C = ctx.R0 < 0u;
                ctx.V = ((ctx.R0 ^ ctx.R0) & (0u ^ ctx.R0)) >> 31 != 0u;
                ctx.R6 = ctx.R0;
                ctx.R0 = 14u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776951u;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776950u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The second entity goes into R9 and is later passed to sub_8086A54 and
                // SetupBossFightHP.
                ctx.R9 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776957u;
                // sub_8086448 receives the second entity in R0, because nothing reloads R0 after
                // the copy into R9.
                Funcs.sub_8086448(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776956u)) {
                    return;
                }

                // Every DisplayDungeonDialogue_Async step in this method charges one extra cycle
                // plus this fetch cost before loading its constant R0 argument.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // Constant passed unchanged in R0 as the only argument the dialogue call gets
                // here.
                ctx.R0 = 0x08102E70u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776963u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776962u)) {
                    return;
                }

                // Pause after the dialogue with R0 = 10 and R1 = 70. Each of the 14 dialogue calls
                // in this method is followed directly by this same wait. N and Z follow R1 because
                // it is the last register moved.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776971u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776970u)) {
                    return;
                }

                // A second wait runs right after the first, with R0 = 60 and no other call between
                // them. Across the method R1 is always 70 for DungeonWaitFrames_Async, while R0
                // takes 10, 30, 40 or 60.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 60u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776979u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776978u)) {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08102EBCu;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776985u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776984u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776993u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776992u)) {
                    return;
                }

                // sub_8086838 gets 1 in each of R0, R1 and R2. This triple-1 call appears three
                // times, and each time sub_808680C follows right after it.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 1u;
                ctx.R1 = 1u;
                ctx.R2 = 1u;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777003u;
                Funcs.sub_8086838(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777002u)) {
                    return;
                }

                // No argument register is set before sub_808680C, so it receives whatever
                // registers sub_8086838 left behind. Only the fetch cost is charged.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777007u;
                Funcs.sub_808680C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777006u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 60u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777015u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777014u)) {
                    return;
                }

                // sub_808682C is likewise called without any argument setup, here and at its two
                // later uses.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777019u;
                Funcs.sub_808682C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777018u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // A 30 wait, shorter than the 60 wait after the earlier sub_808680C, precedes the
                // next dialogue.
                ctx.R0 = 30u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777027u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777026u)) {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08102EE0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777033u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777032u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777041u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777040u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 1u;
                ctx.R1 = 1u;
                ctx.R2 = 1u;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777051u;
                Funcs.sub_8086838(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777050u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777055u;
                Funcs.sub_808680C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777054u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 60u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777063u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777062u)) {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08102EF8u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777069u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777068u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777077u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777076u)) {
                    return;
                }

                // GroudonScreenFlash runs between a wait and the next dialogue with no argument
                // setup of its own.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777081u;
                Funcs.GroudonScreenFlash(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777080u)) {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08102F30u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777087u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777086u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777095u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777094u)) {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08102F64u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777101u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777100u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777109u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777108u)) {
                    return;
                }

                // R4 = 469 + 0 sets R4 to 469 along with flags. N and Z are clear, C is false
                // because 469 is not below 469, and V is false. R4 keeps 469 so the later sound
                // call can reuse it without reloading.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R4 = unchecked(469u + 0u);
                ctx.N = (int)ctx.R4 < 0;
                ctx.Z = ctx.R4 == 0;
                ctx.C = ctx.R4 < 469u;
                ctx.V = ((469u ^ ctx.R4) & (0u ^ ctx.R4)) >> 31 != 0u;
                // PlaySoundEffect takes the sound value in R0, copied here from R4.
                ctx.R0 = ctx.R4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777117u;
                Funcs.PlaySoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777116u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Passes the partner value saved in R8 as the only argument.
                ctx.R0 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777123u;
                Funcs.CutsceneLookAroundEffect_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777122u)) {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08102F84u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777129u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777128u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777137u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777136u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777141u;
                Funcs.sub_808682C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777140u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 60u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777149u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777148u)) {
                    return;
                }

                // R0 = R6 + 0 copies the first entity into R0 with flags, leaving C and V false.
                // With R1 = 6 and R2 = 4 it forms the three arguments to sub_80861B8.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = unchecked(ctx.R6 + 0u);
                ctx.C = ctx.R0 < ctx.R6;
                ctx.V = ((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) >> 31 != 0u;
                ctx.R1 = 6u;
                ctx.R2 = 4u;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777159u;
                Funcs.sub_80861B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777158u)) {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // Sound value 517 is loaded straight into R0, unlike 469, which goes through R4.
                ctx.R0 = 517u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777165u;
                Funcs.PlaySoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777164u)) {
                    return;
                }

                // sub_8086738 is called with no argument setup, as it is again later after the 506
                // sound.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777169u;
                Funcs.sub_8086738(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777168u)) {
                    return;
                }

                // R1 = 135 << 2 = 540, R0 = first entity from R6, and R2 = 0 are the three
                // arguments for HandleFaint_Async. The shift sets no flags here; N and Z come from
                // moving 0 into R2, so Z ends true.
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = 135u;
                ctx.R1 = ctx.R1 << 2;
                ctx.R0 = unchecked(ctx.R6 + 0u);
                ctx.C = ctx.R0 < ctx.R6;
                ctx.V = ((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) >> 31 != 0u;
                ctx.R2 = 0u;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777181u;
                Funcs.HandleFaint_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777180u)) {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08102FACu;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777187u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777186u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777195u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777194u)) {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08102FC4u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777201u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777200u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777209u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777208u)) {
                    return;
                }

                // sub_8085930 gets 4 in R0. The same call appears three times in the sequence, and
                // twice it is followed directly by sub_8086764.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 4u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777215u;
                Funcs.sub_8085930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777214u)) {
                    return;
                }

                // sub_8086764 runs with no argument setup, so it sees the registers sub_8085930
                // left.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777219u;
                Funcs.sub_8086764(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777218u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 40u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777227u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777226u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R4 still holds 469 from the earlier sound, which works only because no callee in
                // between changed R4. The zero-add leaves C and V false, and R0 gets the same
                // value so the same sound plays again.
                ctx.R4 = unchecked(ctx.R4 + 0u);
                ctx.N = (int)ctx.R4 < 0;
                ctx.Z = ctx.R4 == 0;
                ctx.C = ctx.R4 < 0u;
                ctx.V = ((ctx.R4 ^ ctx.R4) & (0u ^ ctx.R4)) >> 31 != 0u;
                ctx.R0 = ctx.R4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777233u;
                Funcs.PlaySoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777232u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Second use of the partner value from R8, again right after the 469 sound.
                ctx.R0 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777239u;
                Funcs.CutsceneLookAroundEffect_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777238u)) {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08102FD8u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777245u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777244u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777253u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777252u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 1u;
                ctx.R1 = 1u;
                ctx.R2 = 1u;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777263u;
                Funcs.sub_8086838(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777262u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777267u;
                Funcs.sub_808680C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777266u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 60u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777275u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777274u)) {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08103054u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777281u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777280u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777289u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777288u)) {
                    return;
                }

                // DungeonStopBGM and GroudonScreenFlash2 run back to back, each with no argument
                // register set.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777293u;
                Funcs.DungeonStopBGM(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777292u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777297u;
                Funcs.GroudonScreenFlash2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777296u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 30u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777305u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777304u)) {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x081030D8u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777311u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777310u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777319u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777318u)) {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08103110u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777325u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777324u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777333u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777332u)) {
                    return;
                }

                // A 30 wait follows the 10 wait directly, with no call between them.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 30u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777341u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777340u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777345u;
                Funcs.sub_808682C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777344u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 60u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777353u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777352u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R0 = 253 << 1 = 506 for PlaySoundEffect. C is taken from bit 31 of 506, which is
                // clear, so C ends false; N and Z are also false.
                ctx.R0 = 253u;
                ctx.R0 = ctx.R0 << 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ((253u << 1) & (1u << (32 - 1))) != 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777361u;
                Funcs.PlaySoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777360u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777365u;
                Funcs.sub_8086738(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777364u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 4u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777371u;
                Funcs.sub_8085930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777370u)) {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08103140u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777377u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777376u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                ctx.R1 = 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777385u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777384u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Passes the second entity from R9 to sub_8086A54.
                ctx.R0 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777391u;
                Funcs.sub_8086A54(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777390u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 4u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777397u;
                Funcs.sub_8085930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777396u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777401u;
                Funcs.sub_8086764(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777400u)) {
                    return;
                }

                // Sets the arguments for SetupBossFightHP: R0 = second entity from R9, R1 = 250 <<
                // 1 = 500, and R2 = 11. C comes from bit 31 of 500, so it is false; N and Z come
                // from R2 = 11, so both are false.
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = 250u;
                ctx.R1 = ctx.R1 << 1;
                ctx.C = ((250u << 1) & (1u << (32 - 1))) != 0u;
                ctx.R0 = ctx.R9;
                ctx.R2 = 11u;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777413u;
                Funcs.SetupBossFightHP(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777412u)) {
                    return;
                }

                // R5 is advanced by 12 in place, then copied to R0 with flags (C and V false), and
                // R1 = 16 is the second argument to ShiftCameraToPosition. R5 is not read again,
                // since the epilogue restores it from the stack.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R5 = unchecked(ctx.R5 + 12u);
                ctx.R0 = unchecked(ctx.R5 + 0u);
                ctx.C = ctx.R0 < ctx.R5;
                ctx.V = ((ctx.R5 ^ ctx.R0) & (0u ^ ctx.R0)) >> 31 != 0u;
                ctx.R1 = 16u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134777423u;
                Funcs.ShiftCameraToPosition(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134777422u)) {
                    return;
                }

                // The epilogue begins. This charge covers the pops and the return jump together.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                {
                    // First pop reads the two words of the second push, old R8 and old R9, into R3
                    // and R4 and releases 8 bytes. The next two moves put them back into R8 and
                    // R9.
                    uint _addr = ctx.R13;
                    ctx.R3 = Memory.Read32(_addr, 1184974497u);
                    ctx.R4 = Memory.Read32(_addr + 4u, 1184974497u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                    ctx.R13 = unchecked(ctx.R13 + 8u);
                }
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                {
                    // Second pop restores R4, R5 and R6 from the first push and releases 12 bytes.
                    // R4 is reloaded here after serving as a temporary above, which is why R9 had
                    // to be restored from it first.
                    uint _addr = ctx.R13;
                    ctx.R4 = Memory.Read32(_addr, 1191200512u);
                    ctx.R5 = Memory.Read32(_addr + 4u, 1191200512u);
                    ctx.R6 = Memory.Read32(_addr + 8u, 1191200512u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                    ctx.R13 = unchecked(ctx.R13 + 12u);
                }
                {
                    // Pops the saved link value into R0 and releases the last 4 bytes, so SP is
                    // back at its entry value after 24 bytes in total. R0 therefore carries this
                    // link value on exit rather than the last callee's result.
                    uint _addr = ctx.R13;
                    ctx.R0 = Memory.Read32(_addr, 0u);
                    ctx.R13 = unchecked(ctx.R13 + 4u);
                }
                {
                    uint _t = ctx.R0;
                    // Charges the jump cost through JumpCycles, passing a flag that is true when
                    // bit 0 of the target is 1.
                    Scheduler.Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0);
                    // Clears bit 0 so the popped value can be compared with the masked entry copy.
                    // For example, a popped 0x08000101 and an entry R14 of 0x08000101 both mask to
                    // 0x08000100, so the values match and the method simply returns.
                    uint _t1 = _t & 0xFFFFFFFEu;
                    if (_t1 != r14) {
                        // A target that differs from the caller's return address but lies in
                        // [134776918, 134777500) raises the error built by Recomp.JumpError, with
                        // the method name and 134777432 as context. Any other target goes to
                        // Recomp.IndirectJump with the unmasked value, so bit 0 is kept.
                        if (_t1 >= 134776918u && _t1 < 134777500u) {
                            throw Recomp.JumpError("GroudonPreFightDialogue", 134777432u, _t);
                        }
                        Recomp.IndirectJump(ctx, _t);
                    }
                }
            }
        }
    }
}
