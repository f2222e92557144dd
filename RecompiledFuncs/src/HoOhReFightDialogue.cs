/*
 * Two emulated Thumb routines drive a scripted scene on a RecompContext register file. They charge
 * Scheduler.Cycles for each fetch and call Recomp.HandleEvents once the count reaches
 * Scheduler.NextEvent. HoOhReFightDialogue looks up the cutscene leader and the entity for
 * behavior 21, pans the camera and waits, then branches on HasRecruitedMon(275): a nonzero low
 * byte leads to a single call, while zero leads to a long run of dialogues, flashes and waits,
 * plus HoOhDropInEffect, boss HP setup and a second camera pan. HoOhDropInEffect plays a sound,
 * then writes a shrinking value into a field reached through the entity's word at 0x70, once per
 * frame, until the value goes negative. Both methods push callee-saved registers to emulated
 * memory on entry and pop them on exit, set R14 before each C# call, and can stop after any call
 * while the runtime is unwinding.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Expects R13 as the emulated stack pointer and R14 as the return address. It uses 20
        /// bytes of stack: 12 for the saved registers and an 8-byte local. R4 holds the leader and
        /// R5 the entity across all calls.
        /// </summary>
        public static void HoOhReFightDialogue(RecompContext ctx)
        {
            // Expected return address, compared with the popped one below.
            uint check = ctx.R14 & ~0x1u;

            // Charges the entry fetch, then lets pending events run before anything is written to
            // the stack.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // PUSH {r4, r5, lr}
            uint r13 = ctx.R13;
            // R4 goes to the lowest address and R14 to the highest, which is the order the
            // epilogue reads them back in.
            uint sp = r13 - 12;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32(sp + 4, ctx.R5);
            Memory.Write32(sp + 8, ctx.R14);
            // Subtracts the cycle amount CPUTiming computes for the three-word run that starts at
            // sp.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = r13 - 12;

            // SUB sp, #0x8
            ctx.R13 = ctx.R13 - 8;

            // BL CutsceneGetLeader
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set to mark Thumb, while TryResumeAt below
            // gets the same address with bit 0 clear, for example 134785073 and 134785072.
            ctx.R14 = 134785073u;
            Funcs.CutsceneGetLeader(ctx);
            // When unwinding and TryResumeAt rejects this call site, the method returns at once
            // and skips the rest of its body, including the register restore.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785072u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

            // ADD r4, r0, #0
            uint r0a = ctx.R0;
            // Adding 0 copies the leader pointer into R4 and updates C and V. R4 survives the
            // later calls only because its old value was pushed above.
            uint rsum = r0a + 0u;
            ctx.C = rsum < r0a;
            ctx.V = (int)((r0a ^ rsum) & (0u ^ rsum)) < 0;
            ctx.R4 = rsum;

            // MOV r0, #21
            uint pos21 = 21u;
            ctx.N = (int)pos21 < 0;
            ctx.Z = pos21 == 0;
            ctx.R0 = pos21;

            // BL GetEntityFromMonsterBehavior
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Gets the entity for behavior 21 and keeps it in R5 for the drop-in effect and HP
            // setup later.
            ctx.R14 = 134785081u;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785080u))
                return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 3, 1);

            // MOV r5, r0
            ctx.R5 = ctx.R0;

            // LDR r0, [r4, #0x0C]
            ctx.R0 = Loads.Word(ctx.R4 + 12u, 1763731744u);
            // Fills the first word of the 8-byte local at sp with the leader's word at offset 0xC.
            Memory.Write32(ctx.R13, ctx.R0);

            // LDR r0, [r4, #0x10]
            ctx.R0 = Loads.Word(ctx.R4 + 16u, 406853696u);

            // LDR r1, =0xFFFFF000 (-0x1000)
            ctx.R1 = 0xFFFFF000u;

            // ADD r0, r0, r1
            uint ry = ctx.R0;
            uint ry1 = ctx.R1;
            // Adding 0xFFFFF000 subtracts 0x1000 modulo 2^32. For example 0x5000 wraps to 0x4000,
            // and since 0x4000 < 0x5000, C becomes true.
            uint rysum = ry + ry1;
            ctx.C = rysum < ry;
            ctx.V = (int)((ry ^ rysum) & (ry1 ^ rysum)) < 0;
            ctx.R0 = rysum;
            // The adjusted word becomes the second word of the local, so the struct holds
            // {leader+0xC, leader+0x10 minus 0x1000}.
            Memory.Write32(ctx.R13 + 4, ctx.R0);

            // MOV r0, sp — r0 = pointer to struct on stack
            ctx.R0 = ctx.R13;

            // MOV r1, #136
            uint z136 = 136u;
            ctx.N = (int)z136 < 0;
            ctx.Z = z136 == 0;
            ctx.R1 = z136;

            // BL ShiftCameraToPosition
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Passes R0 as a pointer to the two-word local and R1 as 136.
            ctx.R14 = 134785103u;
            Funcs.ShiftCameraToPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785102u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

            // MOV r0, #64
            ctx.R0 = 64u;

            // MOV r1, #70
            uint r1_70 = 70u;
            ctx.N = (int)r1_70 < 0;
            ctx.Z = r1_70 == 0;
            ctx.R1 = r1_70;

            // BL DungeonWaitFrames_Async
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Waits with R0 = 64 and R1 = 70.
            ctx.R14 = 134785111u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785110u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);

            // MOV r0, #275
            ctx.R0 = 275u;

            // BL HasRecruitedMon
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134785117u;
            // Queries recruitment status with R0 = 275.
            Funcs.HasRecruitedMon(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785116u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            // LSL r0, r0, #0x18 — only the low byte of the result matters
            ctx.R0 = ctx.R0 << 24;

            // CMP r0, #0
            uint rstst = ctx.R0;
            // After the shift only the result's low byte survives, so Z is set exactly when that
            // byte is zero. For example, 1 becomes 0x01000000 (Z false), while 0x100 becomes 0 (Z
            // true).
            uint rstst0 = 0u;
            uint rstst_res = rstst - rstst0;
            ctx.N = (int)rstst_res < 0;
            ctx.Z = rstst_res == 0;
            ctx.C = rstst >= rstst0;
            ctx.V = (int)((rstst ^ rstst0) & (rstst ^ rstst_res)) < 0;

            // A nonzero low byte takes the short path, and both paths join at the stack release
            // below.
            if (!ctx.Z)
            {
                // Already recruited: one dialogue, then straight to the epilogue
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // Passes this constant to sub_80866C4 in R0.
                ctx.R0 = 135286356u;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785129u;
                Funcs.sub_80866C4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785128u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Not recruited: full scene
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // Passes this constant to the first dialogue call in R0.
                ctx.R0 = 135285996u;

                // BL DisplayDungeonDialogue_Async
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785151u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785150u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                // BL HoOhScreenFlash
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785155u;
                // Runs the first of three screen flashes, each of which follows a dialogue call.
                Funcs.HoOhScreenFlash(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785154u))
                    return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // Passes this constant to sub_80855E4, which is called again later with 134768913.
                ctx.R0 = 134768885u;

                // BL sub_80855E4
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785161u;
                Funcs.sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785160u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                // BL sub_808680C
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785165u;
                Funcs.sub_808680C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785164u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                // MOV r0, #10
                ctx.R0 = 10u;

                // MOV r1, #70
                uint r1_70b = 70u;
                ctx.N = (int)r1_70b < 0;
                ctx.Z = r1_70b == 0;
                ctx.R1 = r1_70b;

                // BL DungeonWaitFrames_Async
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785173u;
                // Waits with R0 = 10 and R1 = 70, the same pair used by the wait after the last
                // dialogue.
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785172u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                // MOV r0, r5
                ctx.R0 = ctx.R5;

                // ADD r0, r0, #0
                uint lug0 = ctx.R0;
                uint lug0_0 = 0u;
                // Copies the entity pointer into R0 and sets N, Z, C and V from it, like the other
                // ADD #0 copies.
                uint lug0_sum = lug0 + lug0_0;
                ctx.N = (int)lug0_sum < 0;
                ctx.Z = lug0_sum == 0;
                ctx.C = lug0_sum < lug0;
                ctx.V = (int)((lug0 ^ lug0_sum) & (lug0_0 ^ lug0_sum)) < 0;
                ctx.R0 = lug0_sum;

                // BL HoOhDropInEffect
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785179u;
                // Passes the entity to HoOhDropInEffect in R0. That method uses R4–R6 but restores
                // them before it returns, so R4 and R5 keep the leader and entity here.
                Funcs.HoOhDropInEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785178u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                // BL sub_808682C
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785183u;
                Funcs.sub_808682C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785182u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);

                ctx.R0 = 134768913u;

                // BL sub_80855E4
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785189u;
                Funcs.sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785188u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                // MOV r0, #4
                uint r0_4 = 4u;
                ctx.N = (int)r0_4 < 0;
                ctx.Z = r0_4 == 0;
                // Passes R0 = 4 to sub_8085930.
                ctx.R0 = r0_4;

                // BL sub_8085930
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785195u;
                Funcs.sub_8085930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785194u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);

                // Passes the second dialogue constant; the third and fourth follow after further
                // screen flashes.
                ctx.R0 = 135286112u;

                // BL DisplayDungeonDialogue_Async
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785201u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785200u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                // BL HoOhScreenFlash
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785205u;
                Funcs.HoOhScreenFlash(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785204u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);

                ctx.R0 = 135286236u;

                // BL DisplayDungeonDialogue_Async
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785211u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785210u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                // BL HoOhScreenFlash
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785215u;
                Funcs.HoOhScreenFlash(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785214u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);

                ctx.R0 = 135286284u;

                // BL DisplayDungeonDialogue_Async
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785221u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785220u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                // MOV r0, #10
                ctx.R0 = 10u;

                // MOV r1, #70
                uint r1_70c = 70u;
                ctx.N = (int)r1_70c < 0;
                ctx.Z = r1_70c == 0;
                ctx.R1 = r1_70c;

                // BL DungeonWaitFrames_Async
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785229u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785228u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);

                // MOV r1, #200
                ctx.R1 = 200u;

                // LSL r1, r1, #0x2 — r1 = 800 (0x320)
                ctx.R1 = ctx.R1 << 2;

                // ADD r0, r5, #0
                uint lug5 = ctx.R5;
                uint lug5_0 = 0u;
                // Adding 0 moves the entity into R0 as the first argument to SetupBossFightHP,
                // with R1 = 200 << 2 = 800.
                uint lug5_sum = lug5 + lug5_0;
                ctx.C = lug5_sum < lug5;
                ctx.V = (int)((lug5 ^ lug5_sum) & (lug5_0 ^ lug5_sum)) < 0;
                ctx.R0 = lug5_sum;

                // MOV r2, #32
                uint r2_32 = 32u;
                ctx.N = (int)r2_32 < 0;
                ctx.Z = r2_32 == 0;
                ctx.R2 = r2_32;

                // BL SetupBossFightHP
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Calls SetupBossFightHP with R0 = entity, R1 = 800 and R2 = 32.
                ctx.R14 = 134785241u;
                Funcs.SetupBossFightHP(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785240u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);

                // MOV r0, r4
                ctx.R0 = ctx.R4;

                // ADD r0, r0, #0xC
                uint r80 = ctx.R0;
                uint r80_0c = 12u;
                // R0 now points at the leader's own words at 0xC and 0x10. Unlike the first pan,
                // the second word is passed without the 0x1000 adjustment.
                uint r80_sum = r80 + r80_0c;
                ctx.C = r80_sum < r80;
                ctx.V = (int)((r80 ^ r80_sum) & (r80_0c ^ r80_sum)) < 0;
                ctx.R0 = r80_sum;

                // MOV r1, #16
                uint r1_16 = 16u;
                ctx.N = (int)r1_16 < 0;
                ctx.Z = r1_16 == 0;
                ctx.R1 = r1_16;

                // BL ShiftCameraToPosition
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Pans the camera again, this time with R1 = 16.
                ctx.R14 = 134785251u;
                Funcs.ShiftCameraToPosition(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785250u))
                    return;
            }

            // ADD sp, sp, #0x8
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the 8-byte local. Both branches reach this point unless an unwind has
            // already returned.
            ctx.R13 = ctx.R13 + 8;

            // POP {r4, r5}
            uint popSp = ctx.R13;
            uint popAddr = popSp;
            // Reads R4 and R5 back from the slots written at entry, because R13 is now back at the
            // bottom of the pushed block.
            ctx.R4 = Memory.Read32(popAddr, 1191200512u);
            ctx.R5 = Memory.Read32(popAddr + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr, 2);
            ctx.R13 = popSp + 8;

            // POP {pc}
            uint popSp2 = ctx.R13;
            uint popAddr2 = popSp2;
            ctx.R0 = Memory.Read32(popAddr2, 0u);
            ctx.R13 = popSp2 + 4;
            uint popAddr1 = ctx.R0;
            // Charges the jump, with the popped address's bit 0 selecting Thumb.
            Scheduler.Cycles += CPUTiming.JumpCycles(popAddr1, (popAddr1 & 1) != 0);
            // A popped address matching the caller's R14 becomes a plain C# return. A mismatched
            // address inside the 218-byte span from 134785066 throws JumpError; the unsigned
            // subtraction wraps addresses below the base to large values so they fail the check.
            // Any other address goes through IndirectJump.
            if ((popAddr1 & ~0x1u) != check)
            {
                // Popped return address differs from the caller's.
                if ((popAddr1 & ~0x1u) - 134785066u < 218u)
                    throw Recomp.JumpError("HoOhReFightDialogue", 134785256u, popAddr1);
                Recomp.IndirectJump(ctx, popAddr1);
                return;
            }
            return;

        }

        /// <summary>
        /// Takes an entity pointer in R0 and keeps it in R6. It reaches fields through the word at
        /// entity+0x70 and returns nothing in particular.
        /// </summary>
        public static void HoOhDropInEffect(RecompContext ctx)
        {
            // Expected return address, compared with the popped one below.
            uint check = ctx.R14 & ~0x1u;

            // Charges the entry fetch and lets pending events run before the push.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // PUSH {r4, r5, r6, lr}
            uint r13 = ctx.R13;
            // Pushes four words with R14 highest, so after popping three registers R13 points at
            // the saved return address.
            uint sp = r13 - 16;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32(sp + 4, ctx.R5);
            Memory.Write32(sp + 8, ctx.R6);
            Memory.Write32(sp + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = r13 - 16;
            // R6 keeps the entity across PlaySoundEffect and every loop call, because its own old
            // value was pushed above.
            ctx.R6 = ctx.R0;

            // LDR r0, [r6, #0x70]
            ctx.R0 = Loads.Word(ctx.R6 + 0x70, 5374034u);

            // MOV r2, #175; LSL r2, r2, #1 = 350 (0x15E)
            ctx.R2 = 175u;
            // 175 << 1 = 350, so the byte at (word at entity+0x70) + 350 is cleared before the
            // effect starts.
            ctx.R2 = ctx.R2 << 1;

            // ADD r1, r0, r2
            uint r0b = ctx.R0;
            uint r2b = ctx.R2;
            uint r0b_sum = r0b + r2b;
            ctx.V = (int)((r0b ^ r0b_sum) & (r2b ^ r0b_sum)) < 0;
            ctx.R1 = r0b_sum;

            // STRB r0 = 0, [r1]
            ctx.R0 = 0;
            Memory.Write8(ctx.R1, (byte)ctx.R0);

            // MOV r5, #200; LSL r5, r5, #0x8 = 51200 (0xC800)
            ctx.R5 = 200u;
            // R5 is the running value written each frame and R4 is the amount taken off it per
            // frame.
            ctx.R5 = ctx.R5 << 8;

            // MOV r4, #192; LSL r4, r4, #0x4 = 3072 (0xC00)
            ctx.R4 = 192u;
            ctx.R4 = ctx.R4 << 4;

            // MOV r0, #252; LSL r0, r0, #1 = 504
            ctx.R0 = 252u;
            uint r0shift = ctx.R0 << 1;
            ctx.N = (int)r0shift < 0;
            ctx.Z = r0shift == 0;
            // C takes the old bit 31 of R0. For 252 that bit is clear, so C is false.
            ctx.C = (ctx.R0 & 0x80000000u) != 0;
            ctx.R0 = r0shift;

            // BL PlaySoundEffect
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134785317u;
            // Plays sound 504 before the per-frame loop.
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785316u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Each pass subtracts R4 from R5, then lowers R4 by 96 with a floor of 20. The first
            // pass gives R5 = 51200 - 3072 = 48128 and R4 = 2976, the next gives R5 = 45152 and R4
            // = 2880.
            for (;;)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                // SUB r5, r5, r4; SUB r4, #96
                ctx.R5 = ctx.R5 - ctx.R4;
                ctx.R4 = ctx.R4 - 96;

                // CMP r4, #19
                uint r419 = ctx.R4;
                uint r4_19 = 19u;
                uint r4_19_res = r419 - r4_19;
                ctx.N = (int)r4_19_res < 0;
                ctx.Z = r4_19_res == 0;
                ctx.V = (int)((r419 ^ r4_19) & (r419 ^ r4_19_res)) < 0;

                // Branches on a signed greater-than: only R4 > 19 keeps the decremented step, and
                // anything else resets it to 20, so the step never drops below 20.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 20;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                // CMP r5, #0
                uint r5_cmp = ctx.R5;
                uint cmp0_res = r5_cmp - 0;
                ctx.N = (int)cmp0_res < 0;
                ctx.V = (int)((r5_cmp ^ 0) & (r5_cmp ^ cmp0_res)) < 0;

                // Leaves the loop as soon as R5 is negative as a signed value, so a negative value
                // is never written by the loop.
                if (ctx.N != ctx.V)
                    break;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Checks for pending events on each pass, not only at entry.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // LDR r0, [r6, #0x70]
                ctx.R0 = Loads.Word(ctx.R6 + 0x70, 4784201u);

                // MOV r1, #186; LSL r1, r1, #1; ADD r0, r0, r1
                ctx.R1 = 186u;
                // 186 << 1 = 372, so R5 is stored at (word at entity+0x70) + 372, the same field
                // that is zeroed after the loop.
                ctx.R1 = ctx.R1 << 1;
                uint r80b = ctx.R0;
                uint r1b = ctx.R1;
                uint r80b_sum = r80b + r1b;
                ctx.C = r80b_sum < r80b;
                ctx.V = (int)((r80b ^ r80b_sum) & (r1b ^ r80b_sum)) < 0;
                ctx.R0 = r80b_sum;

                // STR r5, [r0]
                Memory.Write32(ctx.R0, ctx.R5);

                // MOV r0, #70, BL DungeonRunFrameActions
                uint r0_70b = 70u;
                ctx.N = (int)r0_70b < 0;
                ctx.Z = r0_70b == 0;
                ctx.R0 = r0_70b;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785335u;
                // Runs one frame of actions with R0 = 70 before the next pass.
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134785334u))
                    return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 2, 1);
            // Reloads the base pointer from entity+0x70 and computes the same +372 address as in
            // the loop.
            ctx.R0 = Loads.Word(ctx.R6 + 0x70, 5374034u);

            ctx.R2 = 186u;
            ctx.R2 = ctx.R2 << 1;
            uint r0c = ctx.R0;
            uint r2c = ctx.R2;
            uint r0c_sum = r0c + r2c;
            ctx.C = r0c_sum < r0c;
            ctx.V = (int)((r0c ^ r0c_sum) & (r2c ^ r0c_sum)) < 0;
            ctx.R0 = r0c_sum;

            uint r1_0 = 0u;
            ctx.N = (int)r1_0 < 0;
            ctx.Z = r1_0 == 0;
            ctx.R1 = r1_0;
            // Zeroes the field after the last positive value, so the field ends at 0 rather than
            // keeping its final loop value.
            Memory.Write32(ctx.R0, ctx.R1);

            // POP {r4, r5, r6}
            uint r13b = ctx.R13;
            uint sp2 = r13b;
            // Restores R4–R6 from the first three pushed slots and leaves R13 on the saved return
            // address.
            ctx.R4 = Memory.Read32(sp2, 1191200512u);
            ctx.R5 = Memory.Read32(sp2 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(sp2 + 8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp2, 3);
            ctx.R13 = r13b + 12;

            // POP {pc}
            uint popSp = ctx.R13;
            uint popAddr = popSp;
            ctx.R0 = Memory.Read32(popAddr, 0u);
            ctx.R13 = popSp + 4;
            uint popAddr2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(popAddr2, (popAddr2 & 1) != 0);
            // A popped address matching the caller's R14 becomes a plain return. A mismatched
            // address within the 80 bytes from 134785286 throws JumpError, and any other address
            // is handed to IndirectJump.
            if ((popAddr2 & ~0x1u) != check)
            {
                // Popped return address differs from the caller's.
                if ((popAddr2 & ~0x1u) - 134785286u < 80u)
                    throw Recomp.JumpError("HoOhDropInEffect", 134785364u, popAddr2);
                Recomp.IndirectJump(ctx, popAddr2);
                return;
            }
            return;
        }

    }
}
