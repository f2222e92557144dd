/*
 * Runs a scripted pre-fight scene on a guest CPU context. It pushes R4–R7, LR and R8–R10 onto the
 * guest stack and reserves 112 bytes of locals. It then makes a fixed sequence of calls that turn
 * the actors kept in R9 (from CutsceneGetLeader) and R6 (from CutsceneGetPartner), show dialogue
 * from fixed addresses, wait frames, flash the screen, change music and set boss HP. Arguments
 * travel in R0–R3 and results come back in R0, following ARM procedure-call register use. Two
 * polling loops run frame actions until sub_8085B80 reports a zero low byte for a state block
 * built on the stack by sub_8085B4C. The epilogue restores the saved registers and returns through
 * the popped link value, or jumps to that value if it differs from the entry return address.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes all input from ctx registers and guest memory and returns nothing in C#. Its
        /// effects are the calls it makes, the byte writes through R6+112 and the restored register
        /// state.
        /// </summary>
        public static void ZapdosPreFightDialogue(RecompContext ctx)
        {
            // Bit 0 of the link value marks a Thumb return, so it is cleared so the final
            // comparison matches the popped value either way. It must be read here, because R14 is
            // overwritten before the first call.
            uint savedThumbJumpPc = ctx.R14 & ~1u;
            // Charges the prologue's fetch cost first, then services scheduler events if the cycle
            // count has reached the next one.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and LR as one 20-byte block. The lowest register goes to the lowest
            // address, so LR lands at the old SP-4, and SP drops by 20 only after all five stores.
            uint t0 = ctx.R13;
            uint t1 = t0 - 20;
            Memory.Write32(t1, ctx.R4);
            Memory.Write32(t1 + 4, ctx.R5);
            Memory.Write32(t1 + 8, ctx.R6);
            Memory.Write32(t1 + 12, ctx.R7);
            Memory.Write32(t1 + 16, ctx.R14);
            // The sequential-access saving for the five words written from t1 is taken back off
            // the cycle count. The same adjustment follows every multi-word load or store in this
            // method.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 5);
            ctx.R13 = t0 - 20;
            // R8–R10 are copied into R5–R7 so they can be pushed as a second 12-byte block; R10
            // ends up highest, at the old SP-4. Their old values are already saved, so all six
            // registers are free to reuse.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint t2 = ctx.R13;
            uint t3 = t2 - 12;
            Memory.Write32(t3, ctx.R5);
            Memory.Write32(t3 + 4, ctx.R6);
            Memory.Write32(t3 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t3, 3);
            ctx.R13 = t2 - 12;
            // Reserves 112 bytes of locals. From this SP, offsets 0–23 hold a copied table and 24
            // and 72 hold the two polled blocks. Offsets 40–71 hold a second copied table, 88–100
            // hold pointer slots, 104 holds an entity and 108 holds a pointer to slot 100.
            ctx.R13 = ctx.R13 - 112;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Every call follows this pattern: R14 gets the odd address of the next step, then the
            // callee runs. If the callee leaves the context unwinding, this method continues only
            // when TryResumeAt accepts that address with bit 0 cleared; otherwise it returns at
            // once, with no registers restored.
            ctx.R14 = 134771573U;
            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771572U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R9 keeps the value returned by CutsceneGetLeader for the rest of the scene, and the
            // epilogue restores its caller value.
            ctx.R9 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771579U;
            Funcs.CutsceneGetPartner(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771578U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Adding zero copies R0 into R6 while setting C and V as an add does. R6 keeps the
            // value from CutsceneGetPartner through every later call.
            uint t4 = ctx.R0;
            uint t5 = t4 + 0U;
            ctx.C = t5 < t4;
            ctx.V = (int)((t4 ^ t5) & (0U ^ t5)) < 0;
            ctx.R6 = t5;
            // Loading a constant sets N and Z from it, as the flag-setting move does. Here R0 = 8
            // is the only argument to GetEntityFromMonsterBehavior.
            uint t6 = 8U;
            ctx.N = (int)t6 < 0;
            ctx.Z = t6 == 0;
            ctx.R0 = t6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771587U;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771586U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // The entity is parked at SP+104 because R0 is overwritten by the next call. It is
            // reloaded later for ZapdosDropInEffect and SetupBossFightHP.
            Memory.Write32(ctx.R13 + 104, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771593U;
            Funcs.sub_8086448(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771592U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // DungeonWaitFrames_Async gets R0 = 10 and R1 = 70. Every wait in this scene uses that
            // pair except one later call that passes 60 in R0.
            ctx.R0 = 10U;
            uint t7 = 70U;
            ctx.N = (int)t7 < 0;
            ctx.Z = t7 == 0;
            ctx.R1 = t7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771601U;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771600U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Each CutsceneLookDir_Async call passes the actor in R0 (R6 or R9) and three small
            // constants in R1–R3. The constants differ from call to call and are taken as they
            // stand.
            uint t8 = ctx.R6;
            uint t9 = t8 + 0U;
            ctx.N = (int)t9 < 0;
            ctx.Z = t9 == 0;
            ctx.C = t9 < t8;
            ctx.V = (int)((t8 ^ t9) & (0U ^ t9)) < 0;
            ctx.R0 = t9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771607U;
            Funcs.CutsceneLookAroundEffect_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771606U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10U;
            uint t10 = 70U;
            ctx.N = (int)t10 < 0;
            ctx.Z = t10 == 0;
            ctx.R1 = t10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771615U;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771614U)) return;
            // The 6 charged here covers the six instructions that set R0–R3 before the next
            // branch-with-link, whose own cost is the separate ROMFetch(1, 1, 0, 0, 0) added just
            // before each call.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            uint t11 = ctx.R6;
            uint t12 = 0U;
            uint t13 = t11 + t12;
            ctx.C = t13 < t11;
            ctx.V = (int)((t11 ^ t13) & (t12 ^ t13)) < 0;
            ctx.R0 = t13;
            ctx.R1 = 4U;
            ctx.R2 = 1U;
            uint t14 = 2U;
            ctx.N = (int)t14 < 0;
            ctx.Z = t14 == 0;
            ctx.R3 = t14;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771627U;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771626U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            ctx.R1 = 4U;
            ctx.R2 = 2U;
            uint t15 = 6U;
            ctx.N = (int)t15 < 0;
            ctx.Z = t15 == 0;
            ctx.R3 = t15;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771639U;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771638U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // Dialogue calls take only a fixed address in R0. The leading 1 + in the cycle charge
            // above adds one cycle on top of the fetch cost of the literal load.
            ctx.R0 = 135271600U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771645U;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771644U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10U;
            uint t16 = 70U;
            ctx.N = (int)t16 < 0;
            ctx.Z = t16 == 0;
            ctx.R1 = t16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771653U;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771652U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            uint t17 = ctx.R6;
            uint t18 = 0U;
            uint t19 = t17 + t18;
            ctx.C = t19 < t17;
            ctx.V = (int)((t17 ^ t19) & (t18 ^ t19)) < 0;
            ctx.R0 = t19;
            ctx.R1 = 4U;
            ctx.R2 = 2U;
            uint t20 = 4U;
            ctx.N = (int)t20 < 0;
            ctx.Z = t20 == 0;
            ctx.R3 = t20;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771665U;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771664U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            ctx.R1 = 4U;
            ctx.R2 = 1U;
            uint t21 = 4U;
            ctx.N = (int)t21 < 0;
            ctx.Z = t21 == 0;
            ctx.R3 = t21;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771677U;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771676U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135271684U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771683U;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771682U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10U;
            uint t22 = 70U;
            ctx.N = (int)t22 < 0;
            ctx.Z = t22 == 0;
            ctx.R1 = t22;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771691U;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771690U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint t23 = 3U;
            ctx.N = (int)t23 < 0;
            ctx.Z = t23 == 0;
            ctx.R0 = t23;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771697U;
            // ZapdosScreenFlash gets R0 = 3 here. The later calls pass 3, then 1, then 2.
            Funcs.ZapdosScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771696U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771701U;
            Funcs.DungeonStopBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771700U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R0 = 237 << 1 = 474, passed to PlaySoundEffect. C takes bit 31 of 237, which is 0.
            ctx.R0 = 237U;
            uint t24 = ctx.R0 << 1;
            ctx.N = (int)t24 < 0;
            ctx.Z = t24 == 0;
            ctx.C = (ctx.R0 & (1U << 31)) != 0;
            ctx.R0 = t24;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771709U;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771708U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135271840U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771715U;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771714U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // Reloads the entity saved at SP+104 as the only argument to ZapdosDropInEffect.
            ctx.R0 = Loads.Word(ctx.R13 + 104U, 4185848190U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771721U;
            Funcs.ZapdosDropInEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771720U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint t25 = 9U;
            ctx.N = (int)t25 < 0;
            ctx.Z = t25 == 0;
            ctx.R0 = t25;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771727U;
            // R0 = 9 goes to DungeonStartNewBGM; the earlier DungeonStopBGM call had no register
            // set up for it.
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771726U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            uint t26 = ctx.R6;
            uint t27 = 0U;
            uint t28 = t26 + t27;
            ctx.C = t28 < t26;
            ctx.V = (int)((t26 ^ t28) & (t27 ^ t28)) < 0;
            ctx.R0 = t28;
            ctx.R1 = 6U;
            uint t29 = 4U;
            ctx.N = (int)t29 < 0;
            ctx.Z = t29 == 0;
            ctx.R2 = t29;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771737U;
            // sub_806CDD4 gets the R6 actor, 6 and 4 in R0–R2.
            Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771736U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135271892U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771743U;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771742U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10U;
            uint t30 = 70U;
            ctx.N = (int)t30 < 0;
            ctx.Z = t30 == 0;
            ctx.R1 = t30;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771751U;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771750U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            uint t31 = ctx.R6;
            uint t32 = 0U;
            uint t33 = t31 + t32;
            ctx.C = t33 < t31;
            ctx.V = (int)((t31 ^ t33) & (t32 ^ t33)) < 0;
            ctx.R0 = t33;
            ctx.R1 = 2U;
            ctx.R2 = 1U;
            uint t34 = 1U;
            ctx.N = (int)t34 < 0;
            ctx.Z = t34 == 0;
            ctx.R3 = t34;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771763U;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771762U)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 2, 2, 5, 1);
            // Copies 24 bytes from a fixed table to SP+0 as two 12-byte load/store-multiple pairs.
            // R0 and R1 advance by 12 after each pair, as writeback does.
            ctx.R1 = ctx.R13;
            ctx.R0 = 135296076U;
            uint t35 = ctx.R0;
            uint t36 = t35;
            ctx.R2 = Memory.Read32(t36, 3357329436U);
            ctx.R3 = Memory.Read32(t36 + 4, 3357329436U);
            ctx.R4 = Memory.Read32(t36 + 8, 3357329436U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t36, 3);
            ctx.R0 = t35 + 12;
            uint t37 = ctx.R1;
            uint t38 = t37;
            Memory.Write32(t38, ctx.R2);
            Memory.Write32(t38 + 4, ctx.R3);
            Memory.Write32(t38 + 8, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t38, 3);
            ctx.R1 = t37 + 12;
            uint t39 = ctx.R0;
            uint t40 = t39;
            ctx.R2 = Memory.Read32(t40, 1181238888U);
            ctx.R3 = Memory.Read32(t40 + 4, 1181238888U);
            ctx.R4 = Memory.Read32(t40 + 8, 1181238888U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t40, 3);
            ctx.R0 = t39 + 12;
            uint t41 = ctx.R1;
            uint t42 = t41;
            Memory.Write32(t42, ctx.R2);
            Memory.Write32(t42 + 4, ctx.R3);
            Memory.Write32(t42 + 8, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t42, 3);
            ctx.R1 = t41 + 12;
            ctx.R0 = ctx.R13;
            // Stores SP (the copied table) at SP+88 and R6 at SP+92. sub_8085B4C then gets R0 =
            // SP+24, R1 = SP+88, R2 = SP+92 and R3 = 1, so it receives pointers to those slots
            // rather than their values.
            Memory.Write32(ctx.R13 + 88, ctx.R0);
            Memory.Write32(ctx.R13 + 92, ctx.R6);
            ctx.R4 = ctx.R13 + 24;
            ctx.R1 = ctx.R13 + 88;
            ctx.R2 = ctx.R13 + 92;
            uint t43 = ctx.R4;
            uint t44 = 0U;
            uint t45 = t43 + t44;
            ctx.C = t45 < t43;
            ctx.V = (int)((t43 ^ t45) & (t44 ^ t45)) < 0;
            ctx.R0 = t45;
            uint t46 = 1U;
            ctx.N = (int)t46 < 0;
            ctx.Z = t46 == 0;
            ctx.R3 = t46;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771795U;
            Funcs.sub_8085B4C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771794U)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 3, 3, 1, 1);
            // Loads the word at R6+112 as a base and writes 1 to the byte at base+351. After the
            // loop the same byte is reset to the loop's exit value of 0.
            ctx.R0 = Loads.Word(ctx.R6 + 112U, 411113601U);
            ctx.R2 = 351U;
            ctx.R1 = ctx.R0 + ctx.R2;
            ctx.R0 = 1U;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // Sets R7 = SP+40, R8 = SP+72 and R10 = SP+96, and stores SP+100 at SP+108. These are
            // read after the loop's calls, so the code relies on callees preserving R7, R8 and
            // R10.
            ctx.R7 = ctx.R13 + 40;
            ctx.R3 = ctx.R13 + 72;
            ctx.R8 = ctx.R3;
            ctx.R0 = ctx.R13 + 96;
            ctx.R10 = ctx.R0;
            ctx.R1 = ctx.R13;
            ctx.R1 = ctx.R1 + 100;
            Memory.Write32(ctx.R13 + 108, ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Polls sub_8085B80 on the block at SP+24 (R4), then runs DungeonRunFrameActions with
            // R0 = 70, until the low byte of the poll result is zero. There is no pass limit, so
            // the loop ends only on that zero or on an unwind return.
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint t47 = ctx.R4;
                uint t48 = 0U;
                uint t49 = t47 + t48;
                ctx.N = (int)t49 < 0;
                ctx.Z = t49 == 0;
                ctx.C = t49 < t47;
                ctx.V = (int)((t47 ^ t49) & (t48 ^ t49)) < 0;
                ctx.R0 = t49;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134771861U;
                Funcs.sub_8085B80(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771860U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Shifting left then right by 24 keeps only the low byte. For example, 0x1FF gives
                // 0xFF and stays in the loop, while 0x100 gives 0 and leaves it, so R5 is 0 after
                // the loop.
                ctx.R0 = ctx.R0 << 24;
                ctx.R5 = ctx.R0 >> 24;
                uint t50 = ctx.R5;
                uint t51 = 0U;
                uint t52 = t50 - t51;
                ctx.Z = t52 == 0;
                ctx.C = t50 >= t51;
                ctx.V = (int)((t50 ^ t51) & (t50 ^ t52)) < 0;
                if (ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Each pass services due scheduler events before the frame work, so events are
                // handled between passes of a long wait.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint t53 = 70U;
                ctx.N = (int)t53 < 0;
                ctx.Z = t53 == 0;
                ctx.R0 = t53;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134771855U;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771854U)) return;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 4, 3, 3, 1);
            // Writes R5 (0 at this point) to base+351, clearing the 1 stored before the loop, then
            // sets base+349 to 1. The base is reloaded from R6+112 for each write rather than kept
            // in a register.
            ctx.R0 = Loads.Word(ctx.R6 + 112U, 411048064U);
            ctx.R2 = 351U;
            ctx.R0 = ctx.R0 + ctx.R2;
            Memory.Write8(ctx.R0, (byte)ctx.R5);
            ctx.R0 = Loads.Word(ctx.R6 + 112U, 419436800U);
            // R4 is repointed to 349 and reused as the offset when the same byte is cleared later,
            // which relies on the calls in between preserving R4.
            ctx.R4 = 349U;
            ctx.R0 = ctx.R0 + ctx.R4;
            ctx.R1 = 1U;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            uint t54 = ctx.R6;
            uint t55 = 0U;
            uint t56 = t54 + t55;
            ctx.C = t56 < t54;
            ctx.V = (int)((t54 ^ t56) & (t55 ^ t56)) < 0;
            ctx.R0 = t56;
            ctx.R1 = 2U;
            ctx.R2 = 2U;
            uint t57 = 4U;
            ctx.N = (int)t57 < 0;
            ctx.Z = t57 == 0;
            ctx.R3 = t57;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771899U;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771898U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135271912U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771905U;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771904U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 60U;
            uint t58 = 70U;
            ctx.N = (int)t58 < 0;
            ctx.Z = t58 == 0;
            ctx.R1 = t58;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771913U;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771912U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135271972U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771919U;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771918U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10U;
            uint t59 = 70U;
            ctx.N = (int)t59 < 0;
            ctx.Z = t59 == 0;
            ctx.R1 = t59;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771927U;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771926U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
            // Clears the byte at base+349 with R5, which still holds 0 from the first loop's exit.
            ctx.R0 = Loads.Word(ctx.R6 + 112U, 1879404549U);
            ctx.R0 = ctx.R0 + ctx.R4;
            Memory.Write8(ctx.R0, (byte)ctx.R5);
            uint t60 = ctx.R6;
            uint t61 = 0U;
            uint t62 = t60 + t61;
            ctx.C = t62 < t60;
            ctx.V = (int)((t60 ^ t62) & (t61 ^ t62)) < 0;
            ctx.R0 = t62;
            ctx.R1 = 2U;
            ctx.R2 = 2U;
            uint t63 = 5U;
            ctx.N = (int)t63 < 0;
            ctx.Z = t63 == 0;
            ctx.R3 = t63;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771945U;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771944U)) return;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 1, 2, 8, 2);
            // Copies 32 bytes (12 + 12 + 8) from another fixed table to SP+40 through R7. The last
            // block moves only R3 and R4, because two words remain.
            uint t64 = ctx.R7;
            uint t65 = 0U;
            uint t66 = t64 + t65;
            ctx.C = t66 < t64;
            ctx.V = (int)((t64 ^ t66) & (t65 ^ t66)) < 0;
            ctx.R1 = t66;
            ctx.R0 = 135296100U;
            uint t67 = ctx.R0;
            uint t68 = t67;
            ctx.R2 = Memory.Read32(t68, 3357329436U);
            ctx.R3 = Memory.Read32(t68 + 4, 3357329436U);
            ctx.R4 = Memory.Read32(t68 + 8, 3357329436U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t68, 3);
            ctx.R0 = t67 + 12;
            uint t69 = ctx.R1;
            uint t70 = t69;
            Memory.Write32(t70, ctx.R2);
            Memory.Write32(t70 + 4, ctx.R3);
            Memory.Write32(t70 + 8, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t70, 3);
            ctx.R1 = t69 + 12;
            uint t71 = ctx.R0;
            uint t72 = t71;
            ctx.R2 = Memory.Read32(t72, 3357067288U);
            ctx.R3 = Memory.Read32(t72 + 4, 3357067288U);
            ctx.R4 = Memory.Read32(t72 + 8, 3357067288U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t72, 3);
            ctx.R0 = t71 + 12;
            uint t73 = ctx.R1;
            uint t74 = t73;
            Memory.Write32(t74, ctx.R2);
            Memory.Write32(t74 + 4, ctx.R3);
            Memory.Write32(t74 + 8, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t74, 3);
            ctx.R1 = t73 + 12;
            uint t75 = ctx.R0;
            uint t76 = t75;
            ctx.R3 = Memory.Read32(t76, 2534971160U);
            ctx.R4 = Memory.Read32(t76 + 4, 2534971160U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t76, 2);
            ctx.R0 = t75 + 8;
            uint t77 = ctx.R1;
            uint t78 = t77;
            Memory.Write32(t78, ctx.R3);
            Memory.Write32(t78 + 4, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t78, 2);
            ctx.R1 = t77 + 8;
            // Builds the second block the same way as the first: SP+96 holds the SP+40 table
            // pointer and SP+100 holds R6. sub_8085B4C gets R0 = SP+72, R1 = SP+96, R2 = SP+100
            // (read back from SP+108) and R3 = 1.
            Memory.Write32(ctx.R13 + 96, ctx.R7);
            Memory.Write32(ctx.R13 + 100, ctx.R6);
            ctx.R0 = ctx.R8;
            ctx.R1 = ctx.R10;
            ctx.R2 = Loads.Word(ctx.R13 + 108U, 4160681982U);
            uint t79 = 1U;
            ctx.N = (int)t79 < 0;
            ctx.Z = t79 == 0;
            ctx.R3 = t79;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134771977U;
            Funcs.sub_8085B4C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771976U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R4 = R9 + 12 is computed before the loop and used after it as the argument to
            // ShiftCameraToPosition, so the loop's callees must preserve R4.
            ctx.R4 = ctx.R9;
            uint t80 = ctx.R4;
            uint t81 = 12U;
            uint t82 = t80 + t81;
            ctx.N = (int)t82 < 0;
            ctx.Z = t82 == 0;
            ctx.C = t82 < t80;
            ctx.V = (int)((t80 ^ t82) & (t81 ^ t82)) < 0;
            ctx.R4 = t82;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Same polling loop as above, now on the block at SP+72 via R8. The exit test is only
            // whether R0 << 24 is zero, so nothing is kept in R5 this time.
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134772017U;
                Funcs.sub_8085B80(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772016U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint t83 = ctx.R0;
                uint t84 = 0U;
                uint t85 = t83 - t84;
                ctx.Z = t85 == 0;
                ctx.C = t83 >= t84;
                ctx.V = (int)((t83 ^ t84) & (t83 ^ t85)) < 0;
                if (ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint t86 = 70U;
                ctx.N = (int)t86 < 0;
                ctx.Z = t86 == 0;
                ctx.R0 = t86;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134772011U;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772010U)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            uint t87 = ctx.R6;
            uint t88 = 0U;
            uint t89 = t87 + t88;
            ctx.C = t89 < t87;
            ctx.V = (int)((t87 ^ t89) & (t88 ^ t89)) < 0;
            ctx.R0 = t89;
            ctx.R1 = 2U;
            ctx.R2 = 1U;
            uint t90 = 3U;
            ctx.N = (int)t90 < 0;
            ctx.Z = t90 == 0;
            ctx.R3 = t90;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134772035U;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772034U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135272028U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134772041U;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772040U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10U;
            uint t91 = 70U;
            ctx.N = (int)t91 < 0;
            ctx.Z = t91 == 0;
            ctx.R1 = t91;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134772049U;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772048U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint t92 = 3U;
            ctx.N = (int)t92 < 0;
            ctx.Z = t92 == 0;
            ctx.R0 = t92;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134772055U;
            Funcs.ZapdosScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772054U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135272272U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134772061U;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772060U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10U;
            uint t93 = 70U;
            ctx.N = (int)t93 < 0;
            ctx.Z = t93 == 0;
            ctx.R1 = t93;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134772069U;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772068U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint t94 = 1U;
            ctx.N = (int)t94 < 0;
            ctx.Z = t94 == 0;
            ctx.R0 = t94;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134772075U;
            Funcs.ZapdosScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772074U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135272332U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134772081U;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772080U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10U;
            uint t95 = 70U;
            ctx.N = (int)t95 < 0;
            ctx.Z = t95 == 0;
            ctx.R1 = t95;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134772089U;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772088U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint t96 = 2U;
            ctx.N = (int)t96 < 0;
            ctx.Z = t96 == 0;
            ctx.R0 = t96;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134772095U;
            Funcs.ZapdosScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772094U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135272372U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134772101U;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772100U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10U;
            uint t97 = 70U;
            ctx.N = (int)t97 < 0;
            ctx.Z = t97 == 0;
            ctx.R1 = t97;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134772109U;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772108U)) return;
            // R1 = 150 << 1 = 300 and R2 = 11 are passed to SetupBossFightHP, with the entity
            // reloaded from SP+104 in R0.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = 150U;
            uint t98 = ctx.R1 << 1;
            ctx.C = (ctx.R1 & (1U << 31)) != 0;
            ctx.R1 = t98;
            ctx.R0 = Loads.Word(ctx.R13 + 104U, 4160747519U);
            uint t99 = 11U;
            ctx.N = (int)t99 < 0;
            ctx.Z = t99 == 0;
            ctx.R2 = t99;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134772121U;
            Funcs.SetupBossFightHP(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772120U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // ShiftCameraToPosition gets R4 (R9 + 12, set before the second loop) and R1 = 16.
            uint t100 = ctx.R4;
            uint t101 = 0U;
            uint t102 = t100 + t101;
            ctx.C = t102 < t100;
            ctx.V = (int)((t100 ^ t102) & (t101 ^ t102)) < 0;
            ctx.R0 = t102;
            uint t103 = 16U;
            ctx.N = (int)t103 < 0;
            ctx.Z = t103 == 0;
            ctx.R1 = t103;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134772129U;
            Funcs.ShiftCameraToPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134772128U)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // The epilogue undoes the prologue in reverse. It releases the 112 bytes, pops three
            // words into R3–R5 and moves them to R8–R10, then pops R4–R7. Finally it pops the
            // saved link value into R0, leaving SP at its entry value.
            ctx.R13 = ctx.R13 + 112U;
            uint t104 = ctx.R13;
            uint t105 = t104;
            ctx.R3 = Memory.Read32(t105, 1184974497U);
            ctx.R4 = Memory.Read32(t105 + 4, 1184974497U);
            ctx.R5 = Memory.Read32(t105 + 8, 1184974497U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t105, 3);
            ctx.R13 = t104 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint t106 = ctx.R13;
            uint t107 = t106;
            ctx.R4 = Memory.Read32(t107, 1191200512U);
            ctx.R5 = Memory.Read32(t107 + 4, 1191200512U);
            ctx.R6 = Memory.Read32(t107 + 8, 1191200512U);
            ctx.R7 = Memory.Read32(t107 + 12, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t107, 4);
            ctx.R13 = t106 + 16;
            uint t108 = ctx.R13;
            uint t109 = t108;
            ctx.R0 = Memory.Read32(t109, 375133788U);
            ctx.R13 = t108 + 4;
            uint t110 = ctx.R0;
            // If the popped target, ignoring bit 0, equals the entry return address, the method
            // simply returns to its C# caller. Otherwise the target goes to IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(t110, (t110 & 1U) != 0);
            if ((t110 & ~1u) != savedThumbJumpPc)
            {
                // Unsigned subtraction wraps targets below 134771558 to huge values, so one
                // compare tests the 602-byte range starting there. For example, 134771560 gives 2
                // and throws, while 134771500 wraps and goes to IndirectJump.
                if ((t110 & ~1u) - 134771558U < 602U)
                    throw Recomp.JumpError("ZapdosPreFightDialogue", 134772142U, t110);
                Recomp.IndirectJump(ctx, t110);
            }
        }
    }
}
