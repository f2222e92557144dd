/*
 * Runs a dungeon cutscene on the emulated registers: it keeps the leader from CutsceneGetLeader in
 * R5 and the entity from GetEntityFromMonsterBehavior(17) in R4, calls sub_8086448, then tests
 * HasRecruitedMon(150). A nonzero low byte shows one dialogue through sub_80866C4 and exits. A
 * zero byte runs the long sequence: dialogue, BGM 35, sub_8086794, MewtwoDropInEffect on the
 * entity, a wait, then alternating dialogues and screen flashes. It ends with SetupBossFightHP and
 * a camera shift toward the leader. Both paths share one epilogue that restores R4 and R5 and
 * returns through the saved link value.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static unsafe void MewtwoReFightDialogue(RecompContext ctx) {
            // Entry return address without the Thumb bit, compared at the end to decide how to
            // leave.
            uint r_ret = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp_0 = ctx.R13;
            // Pushes R4, R5 and R14 as 12 bytes; both branches must reach L_8089B4E so this frame
            // is popped.
            uint sp_24 = sp_0 - 0xCu;
            Memory.Write32(sp_24, ctx.R4);
            Memory.Write32(sp_24 + 0x4u, ctx.R5);
            Memory.Write32(sp_24 + 0x8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_24, 3);
            ctx.R13 = sp_0 - 0xCu;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089ADBu;
            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089ADAu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Adding 0 copies the leader result into R5 so it survives the later calls; the result
            // is only used again for the camera target.
            uint r_1 = ctx.R0;
            uint r_0 = 0u;
            uint ret_u32_0 = r_1 + r_0;
            ctx.C = ret_u32_0 < r_1;
            ctx.V = (int)((r_1 ^ ret_u32_0) & (r_0 ^ ret_u32_0)) < 0;
            ctx.R5 = ret_u32_0;
            // Passes 17 to GetEntityFromMonsterBehavior; its result goes into R4 and is the entity
            // used for the drop-in effect and the HP setup.
            uint r_11 = 17u;
            ctx.N = (int)r_11 < 0;
            ctx.Z = r_11 == 0u;
            ctx.R0 = r_11;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089AE3u;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089AE2u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint r_10 = ctx.R0;
            uint r_2 = 0u;
            uint ret_u32_1 = r_10 + r_2;
            ctx.N = (int)ret_u32_1 < 0;
            ctx.Z = ret_u32_1 == 0u;
            ctx.C = ret_u32_1 < r_10;
            ctx.V = (int)((r_10 ^ ret_u32_1) & (r_2 ^ ret_u32_1)) < 0;
            ctx.R4 = ret_u32_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089AE9u;
            // R0 still holds the entity result here, so sub_8086448 receives the same value as R4.
            Funcs.sub_8086448(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089AE8u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Passes 150 to HasRecruitedMon.
            uint r_12 = 150u;
            ctx.N = (int)r_12 < 0;
            ctx.Z = r_12 == 0u;
            ctx.R0 = r_12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089AEFu;
            Funcs.HasRecruitedMon(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089AEEu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so upper bits of R0
            // cannot affect the branch.
            ctx.R0 = ctx.R0 << 0x18;
            uint r_13 = ctx.R0;
            uint r_3 = 0u;
            uint ret_u32_2 = r_13 - r_3;
            ctx.N = (int)ret_u32_2 < 0;
            ctx.Z = ret_u32_2 == 0u;
            ctx.C = r_13 >= r_3;
            ctx.V = (int)((r_13 ^ r_3) & (r_13 ^ ret_u32_2)) < 0;
            // A zero low byte falls through to the full sequence; any nonzero byte takes the short
            // path.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // Short path: passes 0x8104144 to sub_80866C4, then jumps straight to the shared
                // epilogue and skips every later call.
                ctx.R0 = 0x8104144u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8089AFBu;
                Funcs.sub_80866C4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089AFAu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8089B4E;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // Full path, first dialogue: R0 carries the address 0x8104044 into
            // DisplayDungeonDialogue_Async.
            ctx.R0 = 0x8104044u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089B07u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089B06u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Passes 35 to DungeonStartNewBGM.
            uint r_14 = 35u;
            ctx.N = (int)r_14 < 0;
            ctx.Z = r_14 == 0u;
            ctx.R0 = r_14;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089B0Du;
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089B0Cu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089B11u;
            // No argument is set up, so sub_8086794 receives whatever R0 DungeonStartNewBGM left
            // there.
            Funcs.sub_8086794(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089B10u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Copies the saved entity from R4 into R0, which MewtwoDropInEffect keeps in its R6.
            uint r_15 = ctx.R4;
            uint r_4 = 0u;
            uint ret_u32_3 = r_15 + r_4;
            ctx.N = (int)ret_u32_3 < 0;
            ctx.Z = ret_u32_3 == 0u;
            ctx.C = ret_u32_3 < r_15;
            ctx.V = (int)((r_15 ^ ret_u32_3) & (r_4 ^ ret_u32_3)) < 0;
            ctx.R0 = ret_u32_3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089B17u;
            Funcs.MewtwoDropInEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089B16u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // DungeonWaitFrames_Async gets 60 in R0 and 70 in R1.
            ctx.R0 = 0x3Cu;
            uint r_16 = 0x46u;
            ctx.N = (int)r_16 < 0;
            ctx.Z = r_16 == 0u;
            ctx.R1 = r_16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089B1Fu;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089B1Eu)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x8104050u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089B25u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089B24u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089B29u;
            // Each screen flash sits between two dialogue calls, and no arguments are loaded
            // before either flash.
            Funcs.MewtwoScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089B28u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x81040CCu;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089B2Fu;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089B2Eu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089B33u;
            Funcs.MewtwoScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089B32u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x8104114u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089B39u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089B38u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // 0xE1 << 2 = 900 goes in R1, the entity in R0 and 32 in R2 for SetupBossFightHP.
            ctx.R1 = 0xE1u;
            ctx.R1 = ctx.R1 << 0x2;
            uint r_5 = ctx.R4;
            uint r_6 = 0u;
            uint ret_u32_4 = r_5 + r_6;
            ctx.C = ret_u32_4 < r_5;
            ctx.V = (int)((r_5 ^ ret_u32_4) & (r_6 ^ ret_u32_4)) < 0;
            ctx.R0 = ret_u32_4;
            uint r_17 = 32u;
            ctx.N = (int)r_17 < 0;
            ctx.Z = r_17 == 0u;
            ctx.R2 = r_17;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089B45u;
            Funcs.SetupBossFightHP(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089B44u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The camera target is the leader value plus 12, with 16 in R1.
            ctx.R0 = ctx.R5;
            uint r_7 = ctx.R0;
            uint r_18 = 0xCu;
            uint ret_u32_5 = r_7 + r_18;
            ctx.C = ret_u32_5 < r_7;
            ctx.V = (int)((r_7 ^ ret_u32_5) & (r_18 ^ ret_u32_5)) < 0;
            ctx.R0 = ret_u32_5;
            uint r_19 = 16u;
            ctx.N = (int)r_19 < 0;
            ctx.Z = r_19 == 0u;
            ctx.R1 = r_19;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089B4Fu;
            Funcs.ShiftCameraToPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089B4Eu)) {
                return;
            }
        // Shared exit for both branches; it pops R4 and R5, then loads the saved link value into
        // R0.
        L_8089B4E:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp_1 = ctx.R13;
            uint sp_25 = sp_1;
            ctx.R4 = Memory.Read32(sp_25, 0x47004700u);
            ctx.R5 = Memory.Read32(sp_25 + 0x4u, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_25, 2);
            ctx.R13 = sp_1 + 0x8u;
            uint sp_2 = ctx.R13;
            uint sp_26 = sp_2;
            ctx.R0 = Memory.Read32(sp_26, 0x40444044u);
            ctx.R13 = sp_2 + 0x4u;
            uint r_20 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r_20, (r_20 & 1u) == 1u);
            // A plain return when the popped target matches the entry value; a target inside this
            // method's own range throws JumpError, and any other target goes through IndirectJump.
            if ((r_20 & ~1u) != r_ret) {
                if ((r_20 & ~1u) is >= 0x8089AD6 and <= 0x8089B63) {
                    throw Recomp.JumpError("MewtwoReFightDialogue", 0x8089B52u, r_20);
                }
                Recomp.IndirectJump(ctx, r_20);
                return;
            }
        }
    }
}
