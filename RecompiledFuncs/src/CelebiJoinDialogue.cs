/*
 * Plays a dungeon cutscene on an emulated ARM register context, with arguments and results passed
 * in ctx.R0 to R3 and the guest stack in memory addressed by ctx.R13. It gets a leader value and
 * an entity value, then runs two recruit checks. If the first check reports true or the second
 * reports false, it plays a short scene. Otherwise it runs a longer sequence driven by two
 * repeating menus and a small state value in R0. Every path ends in the same music fade and a
 * single byte write, then the saved registers are restored and control jumps to the popped return
 * address. Each block adds its cost to Scheduler.Cycles, and after every call the method may
 * return early while the runtime is unwinding.
 */
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;

public static partial class Funcs {
    public static partial class Original  {
        /// <summary>
        /// Keeps its working state in guest registers and on the guest stack. R7 holds the
        /// CutsceneGetLeader result, and the word at the final SP holds the
        /// GetEntityFromMonsterBehavior result. R4 to R8 and the caller's R14 are saved on entry
        /// and reloaded before the return jump. Control leaves either as a plain return when the
        /// popped target matches the entry R14, or through Recomp.IndirectJump.
        /// </summary>
        public static void CelebiJoinDialogue(RecompContext ctx) {
            // Prologue
            uint __return_address = ctx.R14 & 0xFFFFFFFEu;
            // Each basic block adds its fetch cost to Scheduler.Cycles as it starts. Once the
            // count reaches Scheduler.NextEvent, HandleEvents runs before any guest state is
            // touched.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            // Saves R4, R5, R6, R7 and R14 as five consecutive words just below the caller's SP,
            // lowest register at the lowest address, so SP drops by 0x14. The epilogue reads them
            // back in the same order.
            uint tmp_3 = ctx.R13;
            uint tmp_10 = tmp_3 - 0x00000014u;
            Memory.Write32(tmp_10, ctx.R4);
            Memory.Write32(tmp_10 + 0x00000004, ctx.R5);
            Memory.Write32(tmp_10 + 0x00000008, ctx.R6);
            Memory.Write32(tmp_10 + 0x0000000C, ctx.R7);
            Memory.Write32(tmp_10 + 0x00000010, ctx.R14);
            // The result of SequentialSaving for the five-word burst starting at tmp_10 is
            // subtracted from the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_10, 5);
            ctx.R13 = tmp_3 - 0x00000014u;
            // R8 is saved by copying it through R7 and storing it as a sixth word. R7 can be
            // overwritten here because its own value was already stored above.
            ctx.R7 = ctx.R8;
            uint tmp_12 = ctx.R13;
            Memory.Write32(tmp_12 - 0x00000004, ctx.R7);
            ctx.R13 = tmp_12 - 0x00000004u;
            // Reserves one more word at the new SP. The final layout is [SP] local slot, [SP+4]
            // saved R8, [SP+8] to [SP+0x14] saved R4 to R7, and [SP+0x18] saved R14. Every
            // Loads.Word(ctx.R13, ...) below reads the local slot.
            ctx.R13 = ctx.R13 - 0x00000004u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Every call in the method follows this pattern: R14 gets the return address with bit
            // 0 set, the callee runs, and TryResumeAt receives the same address with bit 0 clear.
            // Here those are 0x808C635 and 0x808C634.
            ctx.R14 = 0x808C635u;
            Funcs.CutsceneGetLeader(ctx);
            // While the runtime is unwinding, execution continues past the call only if
            // TryResumeAt accepts this resume address. Otherwise the method returns at once,
            // skipping the register reload and the return jump. The same guard follows every call
            // below.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C634u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Adds zero to move the CutsceneGetLeader result into R7, the register later passed to
            // the look-around, shock and join-sequence calls. Adding zero leaves the value
            // unchanged, and both C and V come out false.
            uint tmp_18 = ctx.R0;
            uint tmp_20 = 0x00000000u;
            uint tmp_22 = tmp_18 + tmp_20;
            ctx.C = tmp_22 < tmp_18;
            ctx.V = (int)((tmp_18 ^ tmp_22) & (tmp_20 ^ tmp_22)) < 0;
            ctx.R7 = tmp_22;
            // The constant 0x1E goes to GetEntityFromMonsterBehavior in R0. N and Z are set from
            // it, while C and V keep the values just computed.
            uint tmp_24 = 0x0000001Eu;
            ctx.N = (int)tmp_24 < 0;
            ctx.Z = tmp_24 == 0;
            ctx.R0 = tmp_24;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C63Du;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C63Cu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Stores the returned entity in the local slot. HandleFaint_Async,
            // CanEntityBeRecruited, sub_806CDD4, sub_806CE68, sub_80861D4, sub_80861F8,
            // HandleSpecialEntityJoinSequence and sub_808C8E0 all reload it from here.
            Memory.Write32(ctx.R13, ctx.R0);
            // 0x8A shifted left by one gives 0x114, the argument to HasRecruitedMon. C takes bit
            // 31 of the unshifted 0x8A, which is 0.
            ctx.R0 = 0x0000008Au;
            uint tmp_34 = ctx.R0 << 0x1;
            ctx.N = (int)tmp_34 < 0;
            ctx.Z = tmp_34 == 0;
            ctx.C = (ctx.R0 & 0x80000000u) != 0u;
            ctx.R0 = tmp_34;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C647u;
            Funcs.HasRecruitedMon(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C646u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so only that byte decides
            // the branch. For example, 0x00000001 becomes 0x01000000 and counts as true, while
            // 0x00000100 becomes 0 and counts as false.
            ctx.R0 = ctx.R0 << 0x18;
            uint tmp_38 = ctx.R0;
            uint tmp_40 = 0x00000000u;
            uint tmp_42 = tmp_38 - tmp_40;
            ctx.N = (int)tmp_42 < 0;
            ctx.Z = tmp_42 == 0;
            ctx.C = tmp_38 >= tmp_40;
            ctx.V = (int)((tmp_38 ^ tmp_40) & (tmp_38 ^ tmp_42)) < 0;
            // A nonzero low byte from HasRecruitedMon skips the recruit check and leads to the
            // short scene below. Only a zero byte goes on to CanEntityBeRecruited.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The entity is reloaded from the local slot because the HasRecruitedMon call
                // overwrote R0.
                ctx.R0 = Loads.Word(ctx.R13, 0xFB63FB63u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C653u;
                Funcs.CanEntityBeRecruited(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C652u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The same low-byte test is applied to the result of CanEntityBeRecruited.
                ctx.R0 = ctx.R0 << 0x18;
                uint tmp_44 = ctx.R0;
                uint tmp_45 = 0x00000000u;
                uint tmp_46 = tmp_44 - tmp_45;
                ctx.Z = tmp_46 == 0;
                ctx.V = (int)((tmp_44 ^ tmp_45) & (tmp_44 ^ tmp_46)) < 0;
                // A nonzero low byte jumps to label_0 and the full join sequence. Zero falls
                // through to the same short scene as the already-recruited case.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0;
                }
            }
            // Short scene. It calls HandleFaint_Async with R0 = the stored entity, R1 = 0x21C and
            // R2 = 0, then shows the look-around effect, waits, shows one dialogue and jumps to
            // the shared ending at label_6.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = 0x00000087u;
            // 0x87 shifted left by two gives 0x21C. C takes bit 30 of the unshifted value, the
            // last bit moved out, which is 0.
            uint tmp_47 = ctx.R1 << 0x2;
            ctx.C = (ctx.R1 & 0x40000000u) != 0u;
            ctx.R1 = tmp_47;
            ctx.R0 = Loads.Word(ctx.R13, 0xF7DCF7DCu);
            uint tmp_48 = 0x00000000u;
            ctx.N = (int)tmp_48 < 0;
            ctx.Z = tmp_48 == 0;
            ctx.R2 = tmp_48;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C665u;
            Funcs.HandleFaint_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C664u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Moves the R7 value into R0 by adding zero, which also sets N and Z from it.
            uint tmp_49 = ctx.R7;
            uint tmp_50 = 0x00000000u;
            uint tmp_51 = tmp_49 + tmp_50;
            ctx.N = (int)tmp_51 < 0;
            ctx.Z = tmp_51 == 0;
            ctx.C = tmp_51 < tmp_49;
            ctx.V = (int)((tmp_49 ^ tmp_51) & (tmp_50 ^ tmp_51)) < 0;
            ctx.R0 = tmp_51;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C66Bu;
            Funcs.CutsceneLookAroundEffect_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C66Au)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Every DungeonWaitFrames_Async call in the method passes R1 = 0x46; only R0 changes.
            // Besides 10 here, R0 is 0x14, 4, 0x37, 0x1A, 0x1C, 0x1B, 0x18, 0xE or 0x1E elsewhere.
            ctx.R0 = 0x0000000Au;
            uint tmp_52 = 0x00000046u;
            ctx.N = (int)tmp_52 < 0;
            ctx.Z = tmp_52 == 0;
            ctx.R1 = tmp_52;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C673u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C672u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // DisplayDungeonDialogue_Async takes a single address constant in R0. Each dialogue
            // shown in the method uses a different constant.
            ctx.R0 = 0x0810663Cu;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C679u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C678u)) {
                return;
            }
            // The short scene ends here and jumps past the whole menu section to the shared
            // ending.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_6;
// Full join sequence. It is reached only when HasRecruitedMon's low byte was zero and
// CanEntityBeRecruited's low byte was nonzero.
label_0:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint tmp_53 = ctx.R7;
            uint tmp_54 = 0x00000000u;
            uint tmp_55 = tmp_53 + tmp_54;
            ctx.N = (int)tmp_55 < 0;
            ctx.Z = tmp_55 == 0;
            ctx.C = tmp_55 < tmp_53;
            ctx.V = (int)((tmp_53 ^ tmp_55) & (tmp_54 ^ tmp_55)) < 0;
            ctx.R0 = tmp_55;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C687u;
            // The look-around effect gets the R7 value, as in the short scene.
            Funcs.CutsceneLookAroundEffect_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C686u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x0000000Au;
            uint tmp_56 = 0x00000046u;
            ctx.N = (int)tmp_56 < 0;
            ctx.Z = tmp_56 == 0;
            ctx.R1 = tmp_56;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C68Fu;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C68Eu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint tmp_57 = ctx.R7;
            uint tmp_58 = 0x00000000u;
            uint tmp_59 = tmp_57 + tmp_58;
            ctx.N = (int)tmp_59 < 0;
            ctx.Z = tmp_59 == 0;
            ctx.C = tmp_59 < tmp_57;
            ctx.V = (int)((tmp_57 ^ tmp_59) & (tmp_58 ^ tmp_59)) < 0;
            ctx.R0 = tmp_59;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C695u;
            // SpriteShockEffect also takes the R7 value in R0.
            Funcs.SpriteShockEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C694u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x0000000Au;
            uint tmp_60 = 0x00000046u;
            ctx.N = (int)tmp_60 < 0;
            ctx.Z = tmp_60 == 0;
            ctx.R1 = tmp_60;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C69Du;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C69Cu)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // First dialogue of the join sequence, followed by a wait with R0 = 10.
            ctx.R0 = 0x081063D0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C6A3u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C6A2u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x0000000Au;
            uint tmp_61 = 0x00000046u;
            ctx.N = (int)tmp_61 < 0;
            ctx.Z = tmp_61 == 0;
            ctx.R1 = tmp_61;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C6ABu;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C6AAu)) {
                return;
            }
            // sub_8086598 is called four times in a row with no registers set beforehand. Each
            // call therefore sees whatever R0 to R3 the previous call left behind.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C6AFu;
            Funcs.sub_8086598(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C6AEu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C6B3u;
            Funcs.sub_8086598(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C6B2u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C6B7u;
            Funcs.sub_8086598(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C6B6u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C6BBu;
            Funcs.sub_8086598(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C6BAu)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // Second dialogue of the join sequence, shown after the four sub_8086598 calls.
            ctx.R0 = 0x08106400u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C6C1u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C6C0u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // R4 gets 0x1C7 so the same value can be passed to PlaySoundEffect again after the
            // sub_806CE68 call without being rebuilt.
            ctx.R4 = 0x000001C7u;
            uint tmp_62 = ctx.R4;
            uint tmp_63 = 0x00000000u;
            uint tmp_64 = tmp_62 + tmp_63;
            ctx.N = (int)tmp_64 < 0;
            ctx.Z = tmp_64 == 0;
            ctx.C = tmp_64 < tmp_62;
            ctx.V = (int)((tmp_62 ^ tmp_64) & (tmp_63 ^ tmp_64)) < 0;
            ctx.R0 = tmp_64;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C6C9u;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C6C8u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // sub_806CDD4 gets R0 = the stored entity, R1 = 10 and R2 = 0. The same call is
            // repeated after the second 0x1C7 sound.
            ctx.R0 = Loads.Word(ctx.R13, 0x22002200u);
            ctx.R1 = 0x0000000Au;
            uint tmp_65 = 0x00000000u;
            ctx.N = (int)tmp_65 < 0;
            ctx.Z = tmp_65 == 0;
            ctx.R2 = tmp_65;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C6D3u;
            Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C6D2u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Waits with R0 = 0x14 (20) between the two entity calls.
            ctx.R0 = 0x00000014u;
            uint tmp_66 = 0x00000046u;
            ctx.N = (int)tmp_66 < 0;
            ctx.Z = tmp_66 == 0;
            ctx.R1 = tmp_66;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C6DBu;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C6DAu)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // sub_806CE68 gets R0 = the stored entity and R1 = 0, followed by a wait with R0 = 4.
            ctx.R0 = Loads.Word(ctx.R13, 0xF7E0F7E0u);
            uint tmp_67 = 0x00000000u;
            ctx.N = (int)tmp_67 < 0;
            ctx.Z = tmp_67 == 0;
            ctx.R1 = tmp_67;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C6E3u;
            Funcs.sub_806CE68(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C6E2u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x00000004u;
            uint tmp_68 = 0x00000046u;
            ctx.N = (int)tmp_68 < 0;
            ctx.Z = tmp_68 == 0;
            ctx.R1 = tmp_68;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C6EBu;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C6EAu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Plays 0x1C7 again from R4; R4 has not been written since it was set above.
            uint tmp_69 = ctx.R4;
            uint tmp_70 = 0x00000000u;
            uint tmp_71 = tmp_69 + tmp_70;
            ctx.N = (int)tmp_71 < 0;
            ctx.Z = tmp_71 == 0;
            ctx.C = tmp_71 < tmp_69;
            ctx.V = (int)((tmp_69 ^ tmp_71) & (tmp_70 ^ tmp_71)) < 0;
            ctx.R0 = tmp_71;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C6F1u;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C6F0u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R13, 0x22002200u);
            ctx.R1 = 0x0000000Au;
            uint tmp_72 = 0x00000000u;
            ctx.N = (int)tmp_72 < 0;
            ctx.Z = tmp_72 == 0;
            ctx.R2 = tmp_72;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C6FBu;
            Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C6FAu)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // Last dialogue before the menus, followed by a wait with R0 = 10.
            ctx.R0 = 0x0810643Cu;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C701u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C700u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x0000000Au;
            uint tmp_73 = 0x00000046u;
            ctx.N = (int)tmp_73 < 0;
            ctx.Z = tmp_73 == 0;
            ctx.R1 = tmp_73;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C709u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C708u)) {
                return;
            }
            // Sets up the menu loop. R0 = 0 is the starting state. R8 takes a copy of 0x1C7
            // because R4 is about to be overwritten by each menu result. R6 = 0x1D5 is the other
            // value the first scene passes to PlaySoundEffect.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 0, 0, 1);
            ctx.R0 = 0x00000000u;
            ctx.R8 = ctx.R4;
            ctx.R6 = 0x000001D5u;
            // R0 is the loop state: 0 shows the first menu, 1 shows the second menu, and 2 ends
            // the loop at label_5. For example, state 0 with answer 2 sets state 1, state 1 with
            // answer 1 sets state 0 again, and state 1 with answer 2 runs its scene and sets state
            // 2.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Checks for pending events once per pass, so scheduled events keep running while
                // the loop repeats.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                
                uint tmp_74 = ctx.R0;
                uint tmp_75 = 0x00000000u;
                uint tmp_76 = tmp_74 - tmp_75;
                ctx.Z = tmp_76 == 0;
                ctx.C = tmp_74 >= tmp_75;
                ctx.V = (int)((tmp_74 ^ tmp_75) & (tmp_74 ^ tmp_76)) < 0;
                // State 0 skips to the first menu below. Any other state is compared with 1 next.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_77 = ctx.R0;
                    uint tmp_78 = 0x00000001u;
                    uint tmp_79 = tmp_77 - tmp_78;
                    ctx.Z = tmp_79 == 0;
                    ctx.C = tmp_77 >= tmp_78;
                    ctx.V = (int)((tmp_77 ^ tmp_78) & (tmp_77 ^ tmp_79)) < 0;
                    // State 1 jumps to label_3 for the second menu. Any other nonzero state goes
                    // straight to the exit test at label_5 with R0 unchanged.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_3;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_5;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                // R5 holds the base address for the first menu. The word at R5 is passed as R1,
                // and R2 is the address four bytes past it: 0x081065A8 + 4 = 0x081065AC.
                ctx.R5 = 0x081065A8u;
                // Shows the menu with R0 = 0 and R3 = 0x701. The menu is shown again each time the
                // result in R4 is not greater than zero as a signed value.
                while (true) {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    
                    uint tmp_80 = 0x00000000u;
                    ctx.N = (int)tmp_80 < 0;
                    ctx.Z = tmp_80 == 0;
                    ctx.R0 = tmp_80;
                    ctx.R1 = Loads.Word(ctx.R5, 0x4B0A4B0Au);
                    ctx.R2 = 0x081065ACu;
                    ctx.R3 = 0x00000701u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C73Fu;
                    Funcs.DisplayDungeonMenuMessage(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C73Eu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The menu result is kept in R4 so it survives the wait below and can be
                    // compared with 1 afterwards.
                    ctx.R4 = ctx.R0;
                    uint tmp_81 = ctx.R4;
                    uint tmp_82 = 0x00000000u;
                    uint tmp_83 = tmp_81 - tmp_82;
                    ctx.N = (int)tmp_83 < 0;
                    ctx.Z = tmp_83 == 0;
                    ctx.C = tmp_81 >= tmp_82;
                    ctx.V = (int)((tmp_81 ^ tmp_82) & (tmp_81 ^ tmp_83)) < 0;
                    // After comparing R4 with 0, !Z && N == V is a signed greater-than test. A
                    // result of 2 breaks out, while 0 (Z set) and 0xFFFFFFFF (N set, V clear) both
                    // show the menu again.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x0000000Au;
                uint tmp_84 = 0x00000046u;
                ctx.N = (int)tmp_84 < 0;
                ctx.Z = tmp_84 == 0;
                ctx.R1 = tmp_84;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C74Du;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C74Cu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_85 = ctx.R4;
                uint tmp_86 = 0x00000001u;
                uint tmp_87 = tmp_85 - tmp_86;
                ctx.N = (int)tmp_87 < 0;
                ctx.Z = tmp_87 == 0;
                ctx.C = tmp_85 >= tmp_86;
                ctx.V = (int)((tmp_85 ^ tmp_86) & (tmp_85 ^ tmp_87)) < 0;
                // Answer 1 runs the join scene inside the else branch. Any larger answer skips it
                // and sets state 1, moving to the second menu.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C755u;
                    // DungeonStopBGM runs before PlaySoundEffect(0xCC). The loop below then polls
                    // IsFanfareSEPlaying_2 with the same 0xCC.
                    Funcs.DungeonStopBGM(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C754u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint tmp_88 = 0x000000CCu;
                    ctx.N = (int)tmp_88 < 0;
                    ctx.Z = tmp_88 == 0;
                    ctx.R0 = tmp_88;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C75Bu;
                    Funcs.PlaySoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C75Au)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Jumps into the middle of the polling loop so the first check runs before any
                    // DungeonRunFrameActions call.
                    goto label_2;
// Polling loop body. It checks for events, then calls DungeonRunFrameActions with R0 = 0x46 once
// per pass, until the poll at label_2 returns a zero low byte.
label_1:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    
                    uint tmp_89 = 0x00000046u;
                    ctx.N = (int)tmp_89 < 0;
                    ctx.Z = tmp_89 == 0;
                    ctx.R0 = tmp_89;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C76Fu;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C76Eu)) {
                        return;
                    }
label_2:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint tmp_90 = 0x000000CCu;
                    ctx.N = (int)tmp_90 < 0;
                    ctx.Z = tmp_90 == 0;
                    ctx.R0 = tmp_90;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C775u;
                    Funcs.IsFanfareSEPlaying_2(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C774u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the IsFanfareSEPlaying_2 result is tested.
                    ctx.R0 = ctx.R0 << 0x18;
                    uint tmp_91 = ctx.R0;
                    uint tmp_92 = 0x00000000u;
                    uint tmp_93 = tmp_91 - tmp_92;
                    ctx.Z = tmp_93 == 0;
                    ctx.C = tmp_91 >= tmp_92;
                    ctx.V = (int)((tmp_91 ^ tmp_92) & (tmp_91 ^ tmp_93)) < 0;
                    // A nonzero byte loops back to label_1. Zero leaves the loop and continues to
                    // DungeonStartNewBGM(0x7F).
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint tmp_94 = 0x0000007Fu;
                    ctx.N = (int)tmp_94 < 0;
                    ctx.Z = tmp_94 == 0;
                    ctx.R0 = tmp_94;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C781u;
                    Funcs.DungeonStartNewBGM(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C780u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R8 still holds the 0x1C7 copied before the loop, since R4 now holds the menu
                    // answer.
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C787u;
                    Funcs.PlaySoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C786u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // sub_80861D4 gets R0 = the stored entity, R1 = 0xD and R2 = 0, followed by a
                    // wait with R0 = 0x37.
                    ctx.R0 = Loads.Word(ctx.R13, 0x22002200u);
                    ctx.R1 = 0x0000000Du;
                    uint tmp_95 = 0x00000000u;
                    ctx.N = (int)tmp_95 < 0;
                    ctx.Z = tmp_95 == 0;
                    ctx.R2 = tmp_95;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C791u;
                    Funcs.sub_80861D4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C790u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0x00000037u;
                    uint tmp_96 = 0x00000046u;
                    ctx.N = (int)tmp_96 < 0;
                    ctx.Z = tmp_96 == 0;
                    ctx.R1 = tmp_96;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C799u;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C798u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R6 still holds 0x1D5 from the loop setup. It is played twice, with waits of
                    // R0 = 0x1A and then 0x1C.
                    uint tmp_97 = ctx.R6;
                    uint tmp_98 = 0x00000000u;
                    uint tmp_99 = tmp_97 + tmp_98;
                    ctx.N = (int)tmp_99 < 0;
                    ctx.Z = tmp_99 == 0;
                    ctx.C = tmp_99 < tmp_97;
                    ctx.V = (int)((tmp_97 ^ tmp_99) & (tmp_98 ^ tmp_99)) < 0;
                    ctx.R0 = tmp_99;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C79Fu;
                    Funcs.PlaySoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C79Eu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0x0000001Au;
                    uint tmp_100 = 0x00000046u;
                    ctx.N = (int)tmp_100 < 0;
                    ctx.Z = tmp_100 == 0;
                    ctx.R1 = tmp_100;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C7A7u;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C7A6u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint tmp_101 = ctx.R6;
                    uint tmp_102 = 0x00000000u;
                    uint tmp_103 = tmp_101 + tmp_102;
                    ctx.N = (int)tmp_103 < 0;
                    ctx.Z = tmp_103 == 0;
                    ctx.C = tmp_103 < tmp_101;
                    ctx.V = (int)((tmp_101 ^ tmp_103) & (tmp_102 ^ tmp_103)) < 0;
                    ctx.R0 = tmp_103;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C7ADu;
                    Funcs.PlaySoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C7ACu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0x0000001Cu;
                    uint tmp_104 = 0x00000046u;
                    ctx.N = (int)tmp_104 < 0;
                    ctx.Z = tmp_104 == 0;
                    ctx.R1 = tmp_104;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C7B5u;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C7B4u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    // Dialogue shown just before the join sequence call, followed by a wait with
                    // R0 = 10.
                    ctx.R0 = 0x08106468u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C7BBu;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C7BAu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0x0000000Au;
                    uint tmp_105 = 0x00000046u;
                    ctx.N = (int)tmp_105 < 0;
                    ctx.Z = tmp_105 == 0;
                    ctx.R1 = tmp_105;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C7C3u;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C7C2u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // HandleSpecialEntityJoinSequence gets R0 = the R7 value, R1 = the word in the
                    // local slot and R2 = SP, the address of that same slot.
                    ctx.R1 = Loads.Word(ctx.R13, 0x466A466Au);
                    uint tmp_106 = ctx.R7;
                    uint tmp_107 = 0x00000000u;
                    uint tmp_108 = tmp_106 + tmp_107;
                    ctx.N = (int)tmp_108 < 0;
                    ctx.Z = tmp_108 == 0;
                    ctx.C = tmp_108 < tmp_106;
                    ctx.V = (int)((tmp_106 ^ tmp_108) & (tmp_107 ^ tmp_108)) < 0;
                    ctx.R0 = tmp_108;
                    ctx.R2 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C7CDu;
                    Funcs.HandleSpecialEntityJoinSequence(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C7CCu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint tmp_109 = 0x0000007Fu;
                    ctx.N = (int)tmp_109 < 0;
                    ctx.Z = tmp_109 == 0;
                    ctx.R0 = tmp_109;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C7D3u;
                    // DungeonStartNewBGM(0x7F) runs again after the join sequence, and a dialogue
                    // and a wait follow.
                    Funcs.DungeonStartNewBGM(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C7D2u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 0x0810648Cu;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C7D9u;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C7D8u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0x0000000Au;
                    uint tmp_110 = 0x00000046u;
                    ctx.N = (int)tmp_110 < 0;
                    ctx.Z = tmp_110 == 0;
                    ctx.R1 = tmp_110;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C7E1u;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C7E0u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Repeats the earlier block: the 0x1C7 sound, sub_80861D4 with 0xD, a wait
                    // with R0 = 0x37, and two 0x1D5 sounds. The last wait here uses 0x1B instead
                    // of 0x1C.
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C7E7u;
                    Funcs.PlaySoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C7E6u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13, 0x22002200u);
                    ctx.R1 = 0x0000000Du;
                    uint tmp_111 = 0x00000000u;
                    ctx.N = (int)tmp_111 < 0;
                    ctx.Z = tmp_111 == 0;
                    ctx.R2 = tmp_111;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C7F1u;
                    Funcs.sub_80861D4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C7F0u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0x00000037u;
                    uint tmp_112 = 0x00000046u;
                    ctx.N = (int)tmp_112 < 0;
                    ctx.Z = tmp_112 == 0;
                    ctx.R1 = tmp_112;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C7F9u;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C7F8u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint tmp_113 = ctx.R6;
                    uint tmp_114 = 0x00000000u;
                    uint tmp_115 = tmp_113 + tmp_114;
                    ctx.N = (int)tmp_115 < 0;
                    ctx.Z = tmp_115 == 0;
                    ctx.C = tmp_115 < tmp_113;
                    ctx.V = (int)((tmp_113 ^ tmp_115) & (tmp_114 ^ tmp_115)) < 0;
                    ctx.R0 = tmp_115;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C7FFu;
                    Funcs.PlaySoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C7FEu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0x0000001Au;
                    uint tmp_116 = 0x00000046u;
                    ctx.N = (int)tmp_116 < 0;
                    ctx.Z = tmp_116 == 0;
                    ctx.R1 = tmp_116;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C807u;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C806u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint tmp_117 = ctx.R6;
                    uint tmp_118 = 0x00000000u;
                    uint tmp_119 = tmp_117 + tmp_118;
                    ctx.N = (int)tmp_119 < 0;
                    ctx.Z = tmp_119 == 0;
                    ctx.C = tmp_119 < tmp_117;
                    ctx.V = (int)((tmp_117 ^ tmp_119) & (tmp_118 ^ tmp_119)) < 0;
                    ctx.R0 = tmp_119;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C80Du;
                    Funcs.PlaySoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C80Cu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0x0000001Bu;
                    uint tmp_120 = 0x00000046u;
                    ctx.N = (int)tmp_120 < 0;
                    ctx.Z = tmp_120 == 0;
                    ctx.R1 = tmp_120;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C815u;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C814u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    // Loads this scene's closing dialogue address and jumps to label_4, which
                    // shows it, waits, and sets state 2 so the loop exits.
                    ctx.R0 = 0x081064BCu;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_4;
                }
                // Reached when the first menu returned a value greater than 1. State 1 sends the
                // next pass to the second menu.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0x00000001u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_5;
// Second menu, with the same shape as the first. R1 is the word at 0x0810660C, R2 = 0x0810660C + 4
// = 0x08106610, and R3 = 0x701. It repeats until the signed result is positive.
label_3:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R5 = 0x0810660Cu;
                while (true) {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    
                    uint tmp_121 = 0x00000000u;
                    ctx.N = (int)tmp_121 < 0;
                    ctx.Z = tmp_121 == 0;
                    ctx.R0 = tmp_121;
                    ctx.R1 = Loads.Word(ctx.R5, 0x4B064B06u);
                    ctx.R2 = 0x08106610u;
                    ctx.R3 = 0x00000701u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808C837u;
                    Funcs.DisplayDungeonMenuMessage(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C836u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R0;
                    uint tmp_122 = ctx.R4;
                    uint tmp_123 = 0x00000000u;
                    uint tmp_124 = tmp_122 - tmp_123;
                    ctx.N = (int)tmp_124 < 0;
                    ctx.Z = tmp_124 == 0;
                    ctx.C = tmp_122 >= tmp_123;
                    ctx.V = (int)((tmp_122 ^ tmp_123) & (tmp_122 ^ tmp_124)) < 0;
                    // Same signed greater-than test as in the first menu: zero and negative
                    // results show the menu again.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_125 = ctx.R4;
                uint tmp_126 = 0x00000001u;
                uint tmp_127 = tmp_125 - tmp_126;
                ctx.Z = tmp_127 == 0;
                ctx.C = tmp_125 >= tmp_126;
                ctx.V = (int)((tmp_125 ^ tmp_126) & (tmp_125 ^ tmp_127)) < 0;
                // Answer 1 sets state 0, so the next pass shows the first menu again.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x00000000u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_5;
                }
                // Any other answer runs the second scene: a wait, a dialogue, two sub_80861F8
                // calls, another dialogue, and sub_808C8E0.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x0000000Au;
                uint tmp_128 = 0x00000046u;
                ctx.N = (int)tmp_128 < 0;
                ctx.Z = tmp_128 == 0;
                ctx.R1 = tmp_128;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C859u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C858u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08106500u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C85Fu;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C85Eu)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // sub_80861F8 gets R0 = 0x3E, R1 = the stored entity and R2 = 1. It is called
                // twice, with waits of R0 = 0x18 and then 0xE after the calls.
                ctx.R1 = Loads.Word(ctx.R13, 0x22012201u);
                ctx.R0 = 0x0000003Eu;
                uint tmp_129 = 0x00000001u;
                ctx.N = (int)tmp_129 < 0;
                ctx.Z = tmp_129 == 0;
                ctx.R2 = tmp_129;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C869u;
                Funcs.sub_80861F8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C868u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x00000018u;
                uint tmp_130 = 0x00000046u;
                ctx.N = (int)tmp_130 < 0;
                ctx.Z = tmp_130 == 0;
                ctx.R1 = tmp_130;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C871u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C870u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R13, 0x22012201u);
                ctx.R0 = 0x0000003Eu;
                uint tmp_131 = 0x00000001u;
                ctx.N = (int)tmp_131 < 0;
                ctx.Z = tmp_131 == 0;
                ctx.R2 = tmp_131;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C87Bu;
                Funcs.sub_80861F8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C87Au)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x0000000Eu;
                uint tmp_132 = 0x00000046u;
                ctx.N = (int)tmp_132 < 0;
                ctx.Z = tmp_132 == 0;
                ctx.R1 = tmp_132;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C883u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C882u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08106534u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C889u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C888u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x0000000Au;
                uint tmp_133 = 0x00000046u;
                ctx.N = (int)tmp_133 < 0;
                ctx.Z = tmp_133 == 0;
                ctx.R1 = tmp_133;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C891u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C890u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // sub_808C8E0 takes the stored entity in R0 before the scene's closing dialogue.
                ctx.R0 = Loads.Word(ctx.R13, 0xF825F825u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C897u;
                Funcs.sub_808C8E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C896u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                // Loads this path's closing dialogue address and falls into label_4, sharing the
                // display-and-wait tail with the first scene.
                ctx.R0 = 0x08106560u;
// Shared tail for both scene paths. R0 already holds the dialogue address chosen by whichever path
// arrived here.
label_4:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C89Du;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C89Cu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x0000000Au;
                uint tmp_134 = 0x00000046u;
                ctx.N = (int)tmp_134 < 0;
                ctx.Z = tmp_134 == 0;
                ctx.R1 = tmp_134;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808C8A5u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C8A4u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // State 2 marks a finished scene and makes the test at label_5 leave the loop.
                ctx.R0 = 0x00000002u;
// Exit test for the state loop. Only R0 == 2 breaks out; states 0 and 1 go round again.
label_5:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_135 = ctx.R0;
                uint tmp_136 = 0x00000002u;
                uint tmp_137 = tmp_135 - tmp_136;
                ctx.Z = tmp_137 == 0;
                ctx.C = tmp_135 >= tmp_136;
                ctx.V = (int)((tmp_135 ^ tmp_136) & (tmp_135 ^ tmp_137)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
// Shared ending for the short scene and the menu loop. It calls DungeonFadeOutBGM with R0 = 0x1E,
// waits with R0 = 0x1E, then writes one byte.
label_6:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint tmp_386 = 0x0000001Eu;
            ctx.N = (int)tmp_386 < 0;
            ctx.Z = tmp_386 == 0;
            ctx.R0 = tmp_386;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C8B3u;
            Funcs.DungeonFadeOutBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C8B2u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x0000001Eu;
            uint tmp_392 = 0x00000046u;
            ctx.N = (int)tmp_392 < 0;
            ctx.Z = tmp_392 == 0;
            ctx.R1 = tmp_392;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808C8BBu;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C8BAu)) {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(1, 2, 4, 2, 3);
            // Reads the pointer word stored at 0x0203B418 and writes the byte 1 at offset 2 from
            // that pointer. Both routes into label_6 perform this write.
            ctx.R0 = 0x0203B418u;
            ctx.R1 = Loads.Word(ctx.R0, 0x70887088u);
            uint tmp_396 = 0x00000001u;
            ctx.N = (int)tmp_396 < 0;
            ctx.Z = tmp_396 == 0;
            ctx.R0 = tmp_396;
            Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
            // Drops the local slot, then pops the saved R8 by way of R3. R3 therefore holds the
            // old R8 value on return.
            ctx.R13 = ctx.R13 + 0x00000004u;
            uint tmp_404 = ctx.R13;
            uint tmp_406 = tmp_404;
            ctx.R3 = Memory.Read32(tmp_406, 0xBCF0BCF0u);
            ctx.R13 = tmp_404 + 0x00000004u;
            uint tmp_410 = ctx.R3;
            ctx.R8 = tmp_410;
            uint tmp_412 = ctx.R13;
            uint tmp_414 = tmp_412;
            // Reloads R4 to R7 from the four words the prologue stored, in the same order.
            ctx.R4 = Memory.Read32(tmp_414, 0x47004700u);
            ctx.R5 = Memory.Read32(tmp_414 + 0x00000004, 0x47004700u);
            ctx.R6 = Memory.Read32(tmp_414 + 0x00000008, 0x47004700u);
            ctx.R7 = Memory.Read32(tmp_414 + 0x0000000C, 0x47004700u);
            // The result of SequentialSaving for the four-word reload is subtracted from the cycle
            // count, matching the prologue.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_414, 4);
            ctx.R13 = tmp_412 + 0x00000010u;
            uint tmp_426 = ctx.R13;
            uint tmp_428 = tmp_426;
            // The word saved from the entry R14 is popped into R0 as the jump target, so R0 holds
            // that address when the method returns.
            ctx.R0 = Memory.Read32(tmp_428, 0x00000000u);
            ctx.R13 = tmp_426 + 0x00000004u;
            uint tmp_430 = ctx.R0;
            // JumpCycles receives the target and whether its bit 0 is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp_430, (tmp_430 & 1) != 0);
            // A target equal to the masked entry R14 is an ordinary return, so the method simply
            // ends.
            if (__return_address == (tmp_430 & ~1u)) {
                return;
            }
            // The unsigned subtraction tests 0x808C62A <= target < 0x808C8E0 in one compare,
            // because targets below the base wrap to large values. For example, 0x808C700 -
            // 0x808C62A = 0xD6 is caught, while 0x808C620 wraps to 0xFFFFFFF6 and is not. Every
            // resume address in this method lies in that range, and a jump there throws JumpError.
            if ((tmp_430 & ~1u) - 0x808C62Au < 0x2B6u) {
                throw Recomp.JumpError("CelebiJoinDialogue", 0x808C8CCu, tmp_430);
            }
            // Any other target is passed to Recomp.IndirectJump, and the method returns after it.
            Recomp.IndirectJump(ctx, tmp_430);
            return;
        }
    }
}
