/*
 * Runs a sequence of calls: CutsceneGetLeader's result is kept in R5 and the entity
 * GetEntityFromMonsterBehavior returns for 30 in R4, then DungeonStartNewBGM gets 127, sub_80854D4
 * runs, sub_8085930 gets 4 and SetFacingDirection gets the entity and 0. Signed halfwords at
 * offsets 4 and 6 of the R5 address go to sub_8085860, camera X and camera Y minus 0x1000 to
 * sub_803F878, and 0x202E038 with 276 to CopyMonsterNameToBuffer. R4 and R5 are pushed with LR on
 * entry, so both survive the calls and return to the caller. After every call, an unwind that
 * cannot resume at the next address ends the method early.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Original function: 0x808C5C0
        /// </summary>
        public static void sub_808C5C0(RecompContext ctx) {
            uint savedReturn = ctx.R14 & ~1u;

            // Prologue
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);

            // Scheduler events are checked only here, before anything is pushed.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // PUSH {R4-R5, R14}
            uint sp = ctx.R13;
            // R4 lands at SP-12, R5 at SP-8 and LR at SP-4, the order the epilogue pops them back.
            uint pushAddr = sp - 12;
            Memory.Write32(pushAddr, ctx.R4);
            Memory.Write32(pushAddr + 4, ctx.R5);
            Memory.Write32(pushAddr + 8, ctx.R14);
            // Subtracts what SequentialSaving gives for the three consecutive stores from
            // pushAddr.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 3);
            ctx.R13 = sp - 12;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // BL CutsceneGetLeader
            ctx.R14 = 0x808C5C7; // next instruction
            // Each BL sets R14 to the next instruction's address with bit 0 set, here 0x808C5C6 +
            // 1, and the unwind check below resumes at the even address.
            Funcs.CutsceneGetLeader(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C5C6))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

            // MOV R5, R0
            uint movSrc1 = ctx.R0;

            // ADDS R0, #0
            uint movImm2 = 0u;
            // Adding 0 can't carry or overflow, so C and V end up false and R5 equals R0; N and Z
            // keep their earlier values.
            uint addImm3 = movSrc1;
            uint addResult = addImm3 + movImm2;
            ctx.C = addResult < addImm3;
            ctx.V = (int)((addImm3 ^ addResult) & (movImm2 ^ addResult)) < 0;
            ctx.R5 = addResult;

            // MOVS R0, #30
            uint imm4 = 30;
            // MOVS sets only N and Z, both false for 30; C and V stay as the zero-add left them.
            ctx.N = (int)imm4 < 0; ctx.Z = imm4 == 0;
            ctx.R0 = imm4;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // BL GetEntityFromMonsterBehavior
            ctx.R14 = 0x808C5CF; // next instruction
            Funcs.GetEntityFromMonsterBehavior(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C5CE))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

            // MOV R4, R0
            uint movSrc5 = ctx.R0;

            // ADDS R0, #0
            uint movImm6 = 0u;
            // Same zero-add move; R4 keeps the entity until it is handed to SetFacingDirection.
            uint addImm7 = movSrc5;
            uint addResult8 = addImm7 + movImm6;
            ctx.C = addResult8 < addImm7;
            ctx.V = (int)((addImm7 ^ addResult8) & (movImm6 ^ addResult8)) < 0;
            ctx.R4 = addResult8;

            // MOVS R0, #127
            uint imm9 = 127;
            ctx.N = (int)imm9 < 0; ctx.Z = imm9 == 0;
            ctx.R0 = imm9;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // BL DungeonStartNewBGM
            ctx.R14 = 0x808C5D7; // next instruction
            Funcs.DungeonStartNewBGM(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C5D6))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // BL sub_80854D4
            ctx.R14 = 0x808C5DB; // next instruction
            Funcs.sub_80854D4(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C5DA))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            // MOVS R0, #4
            uint imm10 = 4;
            ctx.N = (int)imm10 < 0; ctx.Z = imm10 == 0;
            ctx.R0 = imm10;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // BL sub_8085930
            ctx.R14 = 0x808C5E1; // next instruction
            Funcs.sub_8085930(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C5E0))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

            // MOV R0, R4
            uint movSrc11 = ctx.R4;

            // ADDS R0, #0
            uint movImm12 = 0u;
            // R0 takes the entity back from R4 and R1 becomes 0, the two arguments for
            // SetFacingDirection.
            uint addImm13 = movSrc11;
            uint addResult14 = addImm13 + movImm12;
            ctx.C = addResult14 < addImm13;
            ctx.V = (int)((addImm13 ^ addResult14) & (movImm12 ^ addResult14)) < 0;
            ctx.R0 = addResult14;

            // MOVS R1, #0
            uint imm15 = 0;
            ctx.N = (int)imm15 < 0; ctx.Z = imm15 == 0;
            ctx.R1 = imm15;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // BL SetFacingDirection
            ctx.R14 = 0x808C5E9; // next instruction
            Funcs.SetFacingDirection(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C5E8))
                return;

            // R0 and R1 become the sign-extended halfwords at R5 + 4 and R5 + 6, R5 holding
            // CutsceneGetLeader's result; a stored 0xFFFE loads as 0xFFFFFFFE, that is -2.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);

            // MOV R1, #4
            ctx.R1 = 4u;

            // LDRSH R0, [R5, R1]
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);

            // MOVS R2, #6
            uint imm23 = 6;
            // R2 is still 6 when sub_8085860 is called, since nothing resets it after this offset
            // use.
            ctx.N = (int)imm23 < 0; ctx.Z = imm23 == 0;
            ctx.R2 = imm23;

            // LDRSH R1, [R5, R2]
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4181129526u);

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // BL sub_8085860
            ctx.R14 = 0x808C5F5; // next instruction
            Funcs.sub_8085860(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C5F4))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // BL GetCameraXPos
            ctx.R14 = 0x808C5F9; // next instruction
            Funcs.GetCameraXPos(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C5F8))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            // MOV R4, R0
            uint movSrc34 = ctx.R0;

            // ADDS R0, #0
            uint movImm35 = 0u;
            // This zero-add also sets N and Z from camera X; R4 now holds camera X, no longer the
            // entity.
            uint addImm36 = movSrc34;
            uint addResult37 = addImm36 + movImm35;
            ctx.N = (int)addResult37 < 0; ctx.Z = addResult37 == 0;
            ctx.C = addResult37 < addImm36;
            ctx.V = (int)((addImm36 ^ addResult37) & (movImm35 ^ addResult37)) < 0;
            ctx.R4 = addResult37;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // BL GetCameraYPos
            ctx.R14 = 0x808C5FF; // next instruction
            Funcs.GetCameraYPos(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C5FE))
                return;

            // The Y from GetCameraYPos plus 0xFFFFF000 is Y minus 0x1000 modulo 2^32: 0x5000
            // becomes 0x4000, and any Y under 0x1000 wraps to a large unsigned value.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);

            // MOVS R1, R0
            ctx.R1 = ctx.R0;

            // LDR R0, =0xFFFFF000
            ctx.R0 = 0xFFFFF000;

            // ADDS R1, R1, R0
            ctx.R1 = ctx.R1 + ctx.R0;

            // MOVS R0, R4
            uint movSrc46 = ctx.R4;

            // ADDS R0, #0
            uint movImm47 = 0u;
            // R0 gets camera X back from R4, so sub_803F878 receives X in R0 and the shifted Y in
            // R1.
            uint addImm48 = movSrc46;
            uint addResult49 = addImm48 + movImm47;
            ctx.N = (int)addResult49 < 0; ctx.Z = addResult49 == 0;
            ctx.C = addResult49 < addImm48;
            ctx.V = (int)((addImm48 ^ addResult49) & (movImm47 ^ addResult49)) < 0;
            ctx.R0 = addResult49;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // BL sub_803F878
            ctx.R14 = 0x808C60B; // next instruction
            Funcs.sub_803F878(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C60A))
                return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);

            // LDR R0, =0x202E038
            ctx.R0 = 0x202E038;

            // MOVS R1, #138
            uint imm56 = 138;
            ctx.N = (int)imm56 < 0; ctx.Z = imm56 == 0;
            ctx.R1 = imm56;

            // LSLS R1, R1, #1
            uint lslSrc57 = ctx.R1;
            // 138 shifted left once is 276 (0x114); C takes bit 31 of the unshifted 138, which is
            // 0.
            uint lslShift58 = 1;
            uint lslResult59 = lslSrc57 << (int)lslShift58;
            ctx.N = (int)lslResult59 < 0; ctx.Z = lslResult59 == 0;
            ctx.C = (ctx.R1 & 0x80000000u) != 0;
            ctx.R1 = lslResult59;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // BL CopyMonsterNameToBuffer
            ctx.R14 = 0x808C615; // next instruction
            Funcs.CopyMonsterNameToBuffer(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C614))
                return;

            // Epilogue
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint spPop = ctx.R13;
            // The first two pushed words restore R4 and R5 for the caller.
            ctx.R4 = Memory.Read32(spPop, 1191200512u);
            ctx.R5 = Memory.Read32(spPop + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spPop, 2);
            ctx.R13 = spPop + 8;
            uint spPop2 = ctx.R13;
            // The third word, the LR saved on entry, is popped into R0 and used as the return
            // target.
            ctx.R0 = Memory.Read32(spPop2, 0u);
            ctx.R13 = spPop2 + 4;

            // Return via indirect jump
            uint retAddr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(retAddr, (retAddr & 1u) != 0);
            // When the popped address equals the saved one, the method simply returns to its C#
            // caller; otherwise the jump goes through IndirectJump.
            if ((retAddr & ~1u) != savedReturn)
            {
                // Targets inside 0x808C5C2 to 0x808C623 would land within this function and throw
                // a jump error reported at the BX at 0x808C618.
                if ((retAddr & ~1u) is >= 0x808C5C2u and <= 0x808C623u)
                    throw Recomp.JumpError("sub_808C5C0", 0x808C618, retAddr);
                Recomp.IndirectJump(ctx, retAddr);
            }
        }
    }
}
