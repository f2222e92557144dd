/*
 * Two scripted sequences run against an emulated CPU context, driving its registers, flags, stack
 * and the shared scheduler cycle counter. Each method saves R4, R5 and R14 on the stack. It then
 * gets a value from CutsceneGetLeader and an entity from GetEntityFromMonsterBehavior, and calls
 * dialogue, wait, sound, flash, drop-in, boss HP and camera helpers in a fixed order, passing
 * arguments in R0 to R2. ZapdosReFightDialogue has no branch, while
 * ZapdosPostStoryPreFightDialogue asks sub_8086AE4 first and either shows one message through
 * sub_80866C4 or plays a longer sequence. Both end by restoring R4 and R5, popping the saved R14
 * and either returning or passing that address to IndirectJump.
 */
namespace RecompiledFuncs;

using System;
using System.Runtime.CompilerServices;
using LibRecomp;

#pragma warning disable IDE1006

public static partial class Funcs {
    public static partial class Original {
        public static void ZapdosReFightDialogue(RecompContext ctx) {
            // Bit 0 of the incoming R14 is cleared so that the popped target can be compared with
            // it at the end regardless of that bit; JumpCycles later still receives the unmasked
            // target.
            uint returnAddress = ctx.R14 & ~1u;
            // The entry fetch cost is charged first, and pending scheduler events are handled here
            // once, before anything is pushed; the method itself does not check the event deadline
            // again.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint r13 = ctx.R13;
            // Pushes R4, R5 and R14 to SP-12, SP-8 and SP-4, lowest register at the lowest
            // address; the epilogue reads them back in the same layout, so these writes and those
            // reads must stay matched.
            uint r7 = r13 - 12;
            AGBModern.Memory.Write32(r7, ctx.R4);
            AGBModern.Memory.Write32(r7 + 4, ctx.R5);
            AGBModern.Memory.Write32(r7 + 8, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(r7, 3);
            // SP is lowered only after the stores and now points at the saved R4; the epilogue
            // reads the saved words at whatever R13 holds then, so the called helpers must leave
            // R13 at this value.
            ctx.R13 = r13 - 12;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Before each call R14 is set to the address after the call site with bit 0 set, and
            // the following TryResumeAt gets the same address with bit 0 clear, here 0x80875C7 and
            // 0x80875C6.
            ctx.R14 = 0x80875C7;
            Funcs.CutsceneGetLeader(ctx);
            // If the helper left the context unwinding and TryResumeAt does not accept this point,
            // the method returns at once, without restoring R4, R5 or SP; the same check follows
            // every call in this file.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80875C6)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R4 takes the value CutsceneGetLeader left in R0. Adding zero can never carry or
            // overflow: for 5 + 0 the sum 5 is not below 5, and 5 ^ 5 is 0, so C and V both come
            // out false.
            uint r6_2 = ctx.R0;
            uint r6_3 = 0;
            uint r6_4 = r6_2 + r6_3;
            ctx.C = r6_4 < r6_2;
            ctx.V = (int)((r6_2 ^ r6_4) & (r6_3 ^ r6_4)) < 0;
            ctx.R4 = r6_4;
            // R0 = 8 is the argument to GetEntityFromMonsterBehavior; N and Z are set from 8, so
            // both are false.
            r6_4 = 8;
            ctx.N = (int)r6_4 < 0;
            ctx.Z = r6_4 == 0;
            ctx.R0 = r6_4;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80875CF;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80875CE)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R5 keeps the entity result and R0 is left equal to it, so sub_8086448 receives the
            // same value as its argument; the N and Z set here are not read before later steps
            // overwrite them.
            uint r6_5 = ctx.R0;
            uint r6_6 = 0;
            uint r6_7 = r6_5 + r6_6;
            ctx.N = (int)r6_7 < 0;
            ctx.Z = r6_7 == 0;
            ctx.C = r6_7 < r6_5;
            ctx.V = (int)((r6_5 ^ r6_7) & (r6_6 ^ r6_7)) < 0;
            ctx.R5 = r6_7;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80875D5;
            Funcs.sub_8086448(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80875D4)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R0 = 10 and R1 = 0x46 (70) are the arguments to DungeonWaitFrames_Async; every wait
            // in this file is passed this same pair.
            ctx.R0 = 0xA;
            uint r1 = 0x46;
            ctx.N = (int)r1 < 0;
            ctx.Z = r1 == 0;
            ctx.R1 = r1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80875DD;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80875DC)) { return; }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // Only R0 is set before each DisplayDungeonDialogue_Async call, and the constant is
            // passed as it stands.
            ctx.R0 = 0x81017E4;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80875E3;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80875E2)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0xA;
            r1 = 0x46;
            ctx.N = (int)r1 < 0;
            ctx.Z = r1 == 0;
            ctx.R1 = r1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80875EB;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80875EA)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R0 = 0xED shifted left by one gives 0x1DA (474), the PlaySoundEffect argument; C
            // takes bit 31 of 0xED, which is 0.
            ctx.R0 = 0xED;
            uint r0_1 = ctx.R0;
            uint r6_11 = r0_1 << 1;
            ctx.N = (int)r6_11 < 0;
            ctx.Z = r6_11 == 0;
            ctx.C = ((ctx.R0 & 0x80000000) != 0);
            ctx.R0 = r6_11;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80875F3;
            Funcs.PlaySoundEffect(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80875F2)) { return; }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x81015A0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80875F9;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80875F8)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0xA;
            r1 = 0x46;
            ctx.N = (int)r1 < 0;
            ctx.Z = r1 == 0;
            ctx.R1 = r1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087601;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8087600)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R5 must still hold the entity after three more calls; the code relies on those
            // helpers preserving R5, as the ARM calling convention requires for R4 to R11.
            uint r6_12 = ctx.R5;
            uint r6_13 = 0;
            uint r6_14 = r6_12 + r6_13;
            ctx.N = (int)r6_14 < 0;
            ctx.Z = r6_14 == 0;
            ctx.C = r6_14 < r6_12;
            ctx.V = (int)((r6_12 ^ r6_14) & (r6_13 ^ r6_14)) < 0;
            ctx.R0 = r6_14;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087607;
            // ZapdosDropInEffect receives the entity in R0; the N and Z set from it are
            // overwritten by the R1 assignment that follows.
            Funcs.ZapdosDropInEffect(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8087606)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0xA;
            r1 = 0x46;
            ctx.N = (int)r1 < 0;
            ctx.Z = r1 == 0;
            ctx.R1 = r1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808760F;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808760E)) { return; }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x8101898;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087615;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8087614)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // ZapdosScreenFlash is called with R0 = 1 here and with R0 = 2 before the last
            // message.
            uint r0_2 = 1;
            ctx.N = (int)r0_2 < 0;
            ctx.Z = r0_2 == 0;
            ctx.R0 = r0_2;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808761B;
            Funcs.ZapdosScreenFlash(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808761A)) { return; }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x81018EC;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087621;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8087620)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint r0_3 = 2;
            ctx.N = (int)r0_3 < 0;
            ctx.Z = r0_3 == 0;
            ctx.R0 = r0_3;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087627;
            Funcs.ZapdosScreenFlash(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8087626)) { return; }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x8101918;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808762D;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808762C)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Sets the arguments for SetupBossFightHP: R0 = the entity from R5, R1 = 0x96 << 1 =
            // 0x12C (300), and R2 = 0xB (11). The shift on R1 leaves the flags untouched.
            ctx.R1 = 0x96;
            ctx.R1 = ctx.R1 << 1;
            uint r6_17 = ctx.R5;
            uint r6_18 = 0;
            uint r6_19 = r6_17 + r6_18;
            ctx.C = r6_19 < r6_17;
            ctx.V = (int)((r6_17 ^ r6_19) & (r6_18 ^ r6_19)) < 0;
            ctx.R0 = r6_19;
            r0_3 = 0xB;
            ctx.N = (int)r0_3 < 0;
            ctx.Z = r0_3 == 0;
            ctx.R2 = r0_3;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087639;
            Funcs.SetupBossFightHP(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8087638)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R4, the CutsceneGetLeader result, is raised by 12 in place without touching the
            // flags and copied to R0 as the ShiftCameraToPosition position. Changing R4 here is
            // harmless because the epilogue reloads it.
            ctx.R4 = ctx.R4 + 12;
            // Adding zero leaves C and V false, and N and Z are then taken from R1 = 16, the
            // second camera argument.
            uint r6_20 = ctx.R4;
            uint r6_21 = 0;
            uint r6_22 = r6_20 + r6_21;
            ctx.C = r6_22 < r6_20;
            ctx.V = (int)((r6_20 ^ r6_22) & (r6_21 ^ r6_22)) < 0;
            ctx.R0 = r6_22;
            r1 = 0x10;
            ctx.N = (int)r1 < 0;
            ctx.Z = r1 == 0;
            ctx.R1 = r1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087643;
            Funcs.ShiftCameraToPosition(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8087642)) { return; }
            // Epilogue: R4 and R5 are reloaded from SP and SP+4 and SP rises by 8. The saved R14
            // is then read into R0 from the new SP and SP rises another 4, so SP ends 12 higher,
            // back at its value on entry.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r6_23 = ctx.R13;
            uint r0_4 = r6_23;
            ctx.R4 = AGBModern.Memory.Read32(r0_4, 0x47004700u);
            ctx.R5 = AGBModern.Memory.Read32(r0_4 + 4, 0x47004700u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(r0_4, 2);
            ctx.R13 = r6_23 + 8;
            uint r2 = ctx.R13;
            uint r0_5 = r2;
            ctx.R0 = AGBModern.Memory.Read32(r0_5, 0x17E417E4u);
            ctx.R13 = r2 + 4;
            // The popped word is the jump target, and JumpCycles is told whether its bit 0 is set.
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1) != 0);
            // When the popped address matches the entry return address, the method simply returns
            // to its caller. Otherwise the unsigned subtraction turns one comparison into a range
            // test. A target from 0x80875C2 through 0x808765B (154 bytes), which holds every R14
            // value set above, throws JumpError. An address below 0x80875C2 wraps to a large
            // number and goes to IndirectJump.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 0x80875C2u < 154u) {
                    throw LibRecomp.Recomp.JumpError("ZapdosReFightDialogue", 0x8087646u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Uses the same frame and epilogue as ZapdosReFightDialogue, but here R5 holds the
        /// CutsceneGetLeader result and R4 holds the entity, the reverse of that method, and the
        /// result of sub_8086AE4 picks a short or a long path.
        /// </summary>
        public static void ZapdosPostStoryPreFightDialogue(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint r13 = ctx.R13;
            uint r7 = r13 - 12;
            AGBModern.Memory.Write32(r7, ctx.R4);
            AGBModern.Memory.Write32(r7 + 4, ctx.R5);
            AGBModern.Memory.Write32(r7 + 8, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(r7, 3);
            ctx.R13 = r13 - 12;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087663;
            Funcs.CutsceneGetLeader(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8087662)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R5 gets the CutsceneGetLeader result; adding zero leaves C and V false.
            uint r6_2 = ctx.R0;
            uint r6_3 = 0;
            uint r6_4 = r6_2 + r6_3;
            ctx.C = r6_4 < r6_2;
            ctx.V = (int)((r6_2 ^ r6_4) & (r6_3 ^ r6_4)) < 0;
            ctx.R5 = r6_4;
            r6_4 = 8;
            ctx.N = (int)r6_4 < 0;
            ctx.Z = r6_4 == 0;
            ctx.R0 = r6_4;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808766B;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808766A)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint r6_5 = ctx.R0;
            uint r6_6 = 0;
            uint r6_7 = r6_5 + r6_6;
            ctx.N = (int)r6_7 < 0;
            ctx.Z = r6_7 == 0;
            ctx.C = r6_7 < r6_5;
            ctx.V = (int)((r6_5 ^ r6_7) & (r6_6 ^ r6_7)) < 0;
            // R4 keeps the entity, and R0 still equals it as the argument for sub_8086448.
            ctx.R4 = r6_7;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087671;
            Funcs.sub_8086448(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8087670)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // sub_8086AE4 is called with R0 = 0x91; only the low byte of its returned R0 is used.
            uint r0_1 = 0x91;
            ctx.N = (int)r0_1 < 0;
            ctx.Z = r0_1 == 0;
            ctx.R0 = r0_1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087677;
            Funcs.sub_8086AE4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8087676)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 drops the upper 24 bits, so a result of 0x100 becomes 0 and
            // takes the long path, while 0x101 becomes 0x01000000 and takes the short one. The
            // compare with zero sets Z exactly when that byte is zero.
            ctx.R0 = ctx.R0 << 24;
            uint cmpVal_5 = ctx.R0;
            uint cmpVal_6 = 0;
            uint cmpRes_2 = cmpVal_5 - cmpVal_6;
            ctx.N = (int)cmpRes_2 < 0;
            ctx.Z = cmpRes_2 == 0;
            ctx.C = cmpVal_5 >= cmpVal_6;
            ctx.V = (int)((cmpVal_5 ^ cmpVal_6) & (cmpVal_5 ^ cmpRes_2)) < 0;
            // For a nonzero low byte, only sub_80866C4 is called, with R0 = 0x8101A38, and control
            // then goes to the shared epilogue.
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x8101A38;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8087683;
                Funcs.sub_80866C4(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8087682)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // For a zero low byte, the long path flashes and plays a sound, shows five
                // messages with the drop-in effect and three more flashes between them, waits,
                // sets up boss HP and moves the camera.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint r0_2 = 1;
                ctx.N = (int)r0_2 < 0;
                ctx.Z = r0_2 == 0;
                ctx.R0 = r0_2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808768F;
                Funcs.ZapdosScreenFlash(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808768E)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // This is the same sound argument as in the other method: 0xED << 1 = 0x1DA.
                ctx.R0 = 0xED;
                uint r0_3 = ctx.R0;
                uint r6_14 = r0_3 << 1;
                ctx.N = (int)r6_14 < 0;
                ctx.Z = r6_14 == 0;
                ctx.C = ((ctx.R0 & 0x80000000) != 0);
                ctx.R0 = r6_14;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8087697;
                Funcs.PlaySoundEffect(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8087696)) { return; }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x810193C;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808769D;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808769C)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // ZapdosDropInEffect receives the entity kept in R4 here, where the other method
                // passes R5; the register roles must not be mixed when editing either method.
                uint r6_15 = ctx.R4;
                uint r6_16 = 0;
                uint r6_17 = r6_15 + r6_16;
                ctx.N = (int)r6_17 < 0;
                ctx.Z = r6_17 == 0;
                ctx.C = r6_17 < r6_15;
                ctx.V = (int)((r6_15 ^ r6_17) & (r6_16 ^ r6_17)) < 0;
                ctx.R0 = r6_17;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80876A3;
                Funcs.ZapdosDropInEffect(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80876A2)) { return; }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x8101970;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80876A9;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80876A8)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                r0_2 = 1;
                ctx.N = (int)r0_2 < 0;
                ctx.Z = r0_2 == 0;
                ctx.R0 = r0_2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80876AF;
                Funcs.ZapdosScreenFlash(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80876AE)) { return; }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x8101994;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80876B5;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80876B4)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                r0_2 = 2;
                ctx.N = (int)r0_2 < 0;
                ctx.Z = r0_2 == 0;
                ctx.R0 = r0_2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80876BB;
                Funcs.ZapdosScreenFlash(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80876BA)) { return; }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x81019E4;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80876C1;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80876C0)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                r0_2 = 2;
                ctx.N = (int)r0_2 < 0;
                ctx.Z = r0_2 == 0;
                ctx.R0 = r0_2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80876C7;
                Funcs.ZapdosScreenFlash(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80876C6)) { return; }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x8101A04;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80876CD;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80876CC)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0xA;
                uint r1 = 0x46;
                ctx.N = (int)r1 < 0;
                ctx.Z = r1 == 0;
                ctx.R1 = r1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80876D5;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80876D4)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // SetupBossFightHP gets R0 = the entity from R4, R1 = 300 and R2 = 11, the same
                // values as in the other method.
                ctx.R1 = 0x96;
                ctx.R1 = ctx.R1 << 1;
                uint r6_21 = ctx.R4;
                uint r6_22 = 0;
                uint r6_23 = r6_21 + r6_22;
                ctx.C = r6_23 < r6_21;
                ctx.V = (int)((r6_21 ^ r6_23) & (r6_22 ^ r6_23)) < 0;
                ctx.R0 = r6_23;
                r0_2 = 0xB;
                ctx.N = (int)r0_2 < 0;
                ctx.Z = r0_2 == 0;
                ctx.R2 = r0_2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80876E1;
                Funcs.SetupBossFightHP(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80876E0)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // The camera target is R5 + 12, the CutsceneGetLeader result plus 12, computed in
                // R0 so that R5 itself is unchanged; R1 = 16 as in the other method.
                ctx.R0 = ctx.R5;
                uint cmpVal_3 = ctx.R0;
                uint cmpVal_4 = 0xC;
                r6_22 = cmpVal_3 + cmpVal_4;
                ctx.C = r6_22 < cmpVal_3;
                ctx.V = (int)((cmpVal_3 ^ r6_22) & (cmpVal_4 ^ r6_22)) < 0;
                ctx.R0 = r6_22;
                r1 = 0x10;
                ctx.N = (int)r1 < 0;
                ctx.Z = r1 == 0;
                ctx.R1 = r1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80876EB;
                Funcs.ShiftCameraToPosition(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80876EA)) { return; }
            }
            // Both paths join here, and the pop and the return check work as in the other method.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r6_25 = ctx.R13;
            uint r0_4 = r6_25;
            ctx.R4 = AGBModern.Memory.Read32(r0_4, 0x47004700u);
            ctx.R5 = AGBModern.Memory.Read32(r0_4 + 4, 0x47004700u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(r0_4, 2);
            ctx.R13 = r6_25 + 8;
            uint r2 = ctx.R13;
            uint r0_5 = r2;
            ctx.R0 = AGBModern.Memory.Read32(r0_5, 0x193C193Cu);
            ctx.R13 = r2 + 4;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1) != 0);
            // The range runs from 0x808765E through 0x8087703 (166 bytes) and holds every R14
            // value set in this method. A mismatched target inside it throws JumpError, and any
            // other mismatch goes to IndirectJump.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 0x808765Eu < 166u) {
                    throw LibRecomp.Recomp.JumpError("ZapdosPostStoryPreFightDialogue", 0x80876EEu, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
