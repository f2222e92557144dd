/*
 * Plays two scripted dialogue sequences that lead into a boss fight. Each statement carries out
 * one Thumb instruction against the registers in RecompContext and the emulated memory. Both
 * methods follow the same path: save R4, R5 and LR on the emulated stack, keep the cutscene leader
 * in R4 and the entity returned for behavior 0x13 in R5, and run a series of dialogue, flash and
 * wait calls. They then call SetupBossFightHP on R5 and ShiftCameraToPosition on R4 + 0xC, and
 * return through the popped link value. Cycle costs are added to AGBModern.Scheduler.Cycles around
 * each step, and pending events are handled at entry once the count reaches NextEvent. Every call
 * is followed by a resume check, so an unwind can leave either method partway through its
 * sequence.
 */
using System;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            // 0x808A020 | RaikouPreFightDialogue
            public static void RaikouPreFightDialogue(RecompContext ctx) {
                // On entry R14 holds the caller's return address. It is captured here, before the
                // first BL overwrites R14, with bit 0 (the Thumb state bit) cleared so it can be
                // compared with the popped target at the end. For example, R14 = 0x8012345 gives
                // retAddr = 0x8012344.
                uint retAddr = ctx.R14 & ~1u;
                /* 808A020: PUSH    {R4,R5,LR} */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx); uint access_0 = ctx.R13; uint store_0 = access_0 - 12u; Write32(store_0, ctx.R4); Write32(store_0 + 4u, ctx.R5); Write32(store_0 + 8u, ctx.R14); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(store_0, 3); ctx.R13 = access_0 - 12u;
                /* 808A022: BL      CutsceneGetLeader */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A027; Funcs.CutsceneGetLeader(ctx);
                // Safepoint 1
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A026))
                    return;
                // Each call sets R14 to the address after its BL with bit 0 set, here 0x808A027.
                // The resume check uses that same address with bit 0 cleared, 0x808A026. Past the
                // check, one lump of cycles is charged for the instructions that follow, before
                // they run; each BL adds its own fetch cost separately.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                /* 808A026: ADD     R4, R0, 0 */ uint src_0 = ctx.R0; uint r4_0 = src_0 + 0u; ctx.C = r4_0 < src_0; ctx.V = (int)((src_0 ^ r4_0) & r4_0) < 0; ctx.R4 = r4_0;
                /* 808A028: MOV     R0, 0x13 */ uint r0_0 = 0x13u; ctx.N = (int)r0_0 < 0; ctx.Z = r0_0 == 0u; ctx.R0 = r0_0;
                /* 808A02A: BL      GetEntityFromMonsterBehavior */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A02F; Funcs.GetEntityFromMonsterBehavior(ctx);
                // Safepoint 2
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A02E))
                    return;
                // R0 from GetEntityFromMonsterBehavior (called with R0 = 0x13) is kept in R5. R5
                // survives the calls that follow because it is callee-saved and was pushed at
                // entry. It is read only once more, as the first argument to SetupBossFightHP. The
                // ADD with 0 can never set C or V, so both come out clear.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                /* 808A02E: ADD     R5, R0, 0 */ uint src_1 = ctx.R0; uint r5_0 = src_1 + 0u; ctx.N = (int)r5_0 < 0; ctx.Z = r5_0 == 0u; ctx.C = r5_0 < src_1; ctx.V = (int)((src_1 ^ r5_0) & r5_0) < 0; ctx.R5 = r5_0;
                /* 808A030: LDR     R0, =0x8104450 */ ctx.R0 = 0x8104450u;
                /* 808A032: BL      DisplayDungeonDialogue_Async */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A037; Funcs.DisplayDungeonDialogue_Async(ctx);
                // Safepoint 3
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A036))
                    return;
                // Only the timing charge happens between these two calls, so RaikouScreenFlash is
                // entered with whatever registers DisplayDungeonDialogue_Async left.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* 808A036: BL      RaikouScreenFlash */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A03B; Funcs.RaikouScreenFlash(ctx);
                // Safepoint 4
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A03A))
                    return;
                // Before each DisplayDungeonDialogue_Async call, only R0 is set, to a ROM address
                // loaded from a literal. R1 and the other registers keep whatever the previous
                // call left in them.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                /* 808A03A: LDR     R0, =0x81044B4 */ ctx.R0 = 0x81044B4u;
                /* 808A03C: BL      DisplayDungeonDialogue_Async */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A041; Funcs.DisplayDungeonDialogue_Async(ctx);
                // Safepoint 5
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A040))
                    return;
                // The word at 0x203B418 is read and used as a base address, and the byte 4 is
                // stored at base + 0xE265. For example, if the word read is 0x2000000, the byte
                // lands at 0x200E265. The ADD updates only C and V, and MOV R1, 1 then sets N and
                // Z; nothing reads the flags before sub_807EAA0 is called with R0 = 0 and R1 = 1.
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 2, 2, 1);
                /* 808A040: LDR     R0, =0x203B418 */ ctx.R0 = 0x203B418u;
                /* 808A042: LDR     R0, [R0] */ ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                /* 808A044: LDR     R1, =0xE265 */ ctx.R1 = 0xE265u;
                /* 808A046: ADD     R0, R0, R1 */ uint lhs_0 = ctx.R0; uint rhs_0 = ctx.R1; uint r0_1 = lhs_0 + rhs_0; ctx.C = r0_1 < lhs_0; ctx.V = (int)((lhs_0 ^ r0_1) & (rhs_0 ^ r0_1)) < 0; ctx.R0 = r0_1;
                /* 808A048: MOV     R1, 4 */ ctx.R1 = 4u;
                /* 808A04A: STRB    R1, [R0] */ Write8(ctx.R0, (byte)(ctx.R1));
                /* 808A04C: MOV     R0, 0 */ ctx.R0 = 0u;
                /* 808A04E: MOV     R1, 1 */ uint r1_0 = 1u; ctx.N = (int)r1_0 < 0; ctx.Z = r1_0 == 0u; ctx.R1 = r1_0;
                /* 808A050: BL      sub_807EAA0 */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A055; Funcs.sub_807EAA0(ctx);
                // Safepoint 6
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A054))
                    return;
                // DungeonWaitFrames_Async is called with R0 = 0xA and R1 = 0x46. The same pair is
                // used before every wait in both methods.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                /* 808A054: MOV     R0, 0xA */ ctx.R0 = 0xAu;
                /* 808A056: MOV     R1, 0x46 */ uint r1_1 = 0x46u; ctx.N = (int)r1_1 < 0; ctx.Z = r1_1 == 0u; ctx.R1 = r1_1;
                /* 808A058: BL      DungeonWaitFrames_Async */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A05D; Funcs.DungeonWaitFrames_Async(ctx);
                // Safepoint 7
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A05C))
                    return;
                // The second stretch alternates dialogue and flash: dialogue at 0x8104510,
                // 0x810453C, 0x8104570 and 0x81045B0, with one flash between each pair, three
                // flashes in all.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                /* 808A05C: LDR     R0, =0x8104510 */ ctx.R0 = 0x8104510u;
                /* 808A05E: BL      DisplayDungeonDialogue_Async */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A063; Funcs.DisplayDungeonDialogue_Async(ctx);
                // Safepoint 8
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A062))
                    return;
                // A flash follows directly on the dialogue call, with no register set up in
                // between.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* 808A062: BL      RaikouScreenFlash */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A067; Funcs.RaikouScreenFlash(ctx);
                // Safepoint 9
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A066))
                    return;
                // Next dialogue entry, at 0x810453C.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                /* 808A066: LDR     R0, =0x810453C */ ctx.R0 = 0x810453Cu;
                /* 808A068: BL      DisplayDungeonDialogue_Async */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A06D; Funcs.DisplayDungeonDialogue_Async(ctx);
                // Safepoint 10
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A06C))
                    return;
                // Second of the three flashes in this stretch.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* 808A06C: BL      RaikouScreenFlash */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A071; Funcs.RaikouScreenFlash(ctx);
                // Safepoint 11
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A070))
                    return;
                // Next dialogue entry, at 0x8104570.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                /* 808A070: LDR     R0, =0x8104570 */ ctx.R0 = 0x8104570u;
                /* 808A072: BL      DisplayDungeonDialogue_Async */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A077; Funcs.DisplayDungeonDialogue_Async(ctx);
                // Safepoint 12
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A076))
                    return;
                // Third and last flash of this stretch; only dialogue and a wait remain before the
                // fight setup.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* 808A076: BL      RaikouScreenFlash */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A07B; Funcs.RaikouScreenFlash(ctx);
                // Safepoint 13
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A07A))
                    return;
                // Final dialogue entry, at 0x81045B0, before the closing wait.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                /* 808A07A: LDR     R0, =0x81045B0 */ ctx.R0 = 0x81045B0u;
                /* 808A07C: BL      DisplayDungeonDialogue_Async */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A081; Funcs.DisplayDungeonDialogue_Async(ctx);
                // Safepoint 14
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A080))
                    return;
                // The second wait uses the same arguments as the first and comes just before the
                // fight is set up.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                /* 808A080: MOV     R0, 0xA */ ctx.R0 = 0xAu;
                /* 808A082: MOV     R1, 0x46 */ uint r1_2 = 0x46u; ctx.N = (int)r1_2 < 0; ctx.Z = r1_2 == 0u; ctx.R1 = r1_2;
                /* 808A084: BL      DungeonWaitFrames_Async */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A089; Funcs.DungeonWaitFrames_Async(ctx);
                // Safepoint 15
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A088))
                    return;
                // SetupBossFightHP receives the entity kept in R5 as R0, 0x28A as R1 and 0xB as
                // R2. R1 is loaded from a literal because 0x28A is 650, beyond the 0–255 range
                // that a Thumb MOV immediate can carry.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                /* 808A088: LDR     R1, =0x28A */ ctx.R1 = 0x28Au;
                /* 808A08A: ADD     R0, R5, 0 */ uint src_2 = ctx.R5; uint r0_2 = src_2 + 0u; ctx.C = r0_2 < src_2; ctx.V = (int)((src_2 ^ r0_2) & r0_2) < 0; ctx.R0 = r0_2;
                /* 808A08C: MOV     R2, 0xB */ uint r2_0 = 0xBu; ctx.N = (int)r2_0 < 0; ctx.Z = r2_0 == 0u; ctx.R2 = r2_0;
                /* 808A08E: BL      SetupBossFightHP */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A093; Funcs.SetupBossFightHP(ctx);
                // Safepoint 16
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A092))
                    return;
                // R4 is advanced by 0xC in place, so the leader value itself is no longer held
                // after this step. R0 = leader + 0xC and R1 = 0x10 go to ShiftCameraToPosition;
                // for example, a leader of 0x2001000 gives R0 = 0x200100C. This ADD changes no
                // flags.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                /* 808A092: ADD     R4, 0xC */ ctx.R4 = ctx.R4 + 0xCu;
                /* 808A094: ADD     R0, R4, 0 */ uint src_3 = ctx.R4; uint r0_3 = src_3 + 0u; ctx.C = r0_3 < src_3; ctx.V = (int)((src_3 ^ r0_3) & r0_3) < 0; ctx.R0 = r0_3;
                /* 808A096: MOV     R1, 0x10 */ uint r1_3 = 0x10u; ctx.N = (int)r1_3 < 0; ctx.Z = r1_3 == 0u; ctx.R1 = r1_3;
                /* 808A098: BL      ShiftCameraToPosition */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A09D; Funcs.ShiftCameraToPosition(ctx);
                // Safepoint 17
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A09C))
                    return;
                // The teardown mirrors the PUSH. R4 and R5 are read back from SP and SP + 4, and
                // the saved LR at SP + 8 is popped into R0 rather than PC. SP ends 12 bytes
                // higher, back where it was at entry.
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                /* 808A09C: POP     {R4,R5} */ uint access_1 = ctx.R13; ctx.R4 = Read32(access_1, 1191200512u); ctx.R5 = Read32(access_1 + 4u, 1191200512u); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(access_1, 2); ctx.R13 = access_1 + 8u;
                /* 808A09E: POP     {R0} */ uint access_2 = ctx.R13; ctx.R0 = Read32(access_2, 0u); ctx.R13 = access_2 + 4u;
                /* 808A0A0: BX      R0 */ uint target_0 = ctx.R0; AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target_0, (target_0 & 1u) != 0u);
                // If the popped target with bit 0 cleared equals retAddr, the method simply
                // returns to its C# caller. Any other value means the stack held a different
                // return address, and control has to be moved by address instead.
                if ((target_0 & ~1u) != retAddr) {
                    // 134783010 to 134783176 is 0x808A022 up to 0x808A0C8: this method's body
                    // after its first instruction, up to the entry of RaikouReFightDialogue. A
                    // target inside that range raises Recomp.JumpError, with the method name and
                    // the BX address, instead of being dispatched.
                    if ((target_0 & ~1u) >= 134783010u && (target_0 & ~1u) < 134783176u) throw Recomp.JumpError("RaikouPreFightDialogue", 0x808A0A0, target_0);
                    // Any other mismatched target is handed to Recomp.IndirectJump together with
                    // ctx, with bit 0 still as popped.
                    Recomp.IndirectJump(ctx, target_0);
                }
            } // End of function RaikouPreFightDialogue

            // 0x808A0C8 | RaikouReFightDialogue
            public static void RaikouReFightDialogue(RecompContext ctx) {
                // Entry matches RaikouPreFightDialogue: retAddr is R14 with bit 0 cleared, taken
                // before the call to CutsceneGetLeader overwrites R14.
                uint retAddr = ctx.R14 & ~1u;
                /* 808A0C8: PUSH    {R4,R5,LR} */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx); uint access_3 = ctx.R13; uint store_1 = access_3 - 12u; Write32(store_1, ctx.R4); Write32(store_1 + 4u, ctx.R5); Write32(store_1 + 8u, ctx.R14); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(store_1, 3); ctx.R13 = access_3 - 12u;
                /* 808A0CA: BL      CutsceneGetLeader */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A0CF; Funcs.CutsceneGetLeader(ctx);
                // Safepoint 18
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A0CE))
                    return;
                // The leader goes to R4, and GetEntityFromMonsterBehavior is called with the same
                // 0x13 that RaikouPreFightDialogue uses.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                /* 808A0CE: ADD     R4, R0, 0 */ uint src_4 = ctx.R0; uint r4_1 = src_4 + 0u; ctx.C = r4_1 < src_4; ctx.V = (int)((src_4 ^ r4_1) & r4_1) < 0; ctx.R4 = r4_1;
                /* 808A0D0: MOV     R0, 0x13 */ uint r0_4 = 0x13u; ctx.N = (int)r0_4 < 0; ctx.Z = r0_4 == 0u; ctx.R0 = r0_4;
                /* 808A0D2: BL      GetEntityFromMonsterBehavior */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A0D7; Funcs.GetEntityFromMonsterBehavior(ctx);
                // Safepoint 19
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A0D6))
                    return;
                // Unlike RaikouPreFightDialogue, no dialogue or flash comes before the byte write.
                // R5 is set by a plain copy that leaves the flags as they were. Then byte 4 is
                // written at the word at 0x203B418 plus 0xE265, and sub_807EAA0 is called with R0
                // = 0 and R1 = 1, exactly as in the other method.
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 2, 2, 1);
                /* 808A0D6: ADD     R5, R0, 0 */ ctx.R5 = ctx.R0;
                /* 808A0D8: LDR     R0, =0x203B418 */ ctx.R0 = 0x203B418u;
                /* 808A0DA: LDR     R0, [R0] */ ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                /* 808A0DC: LDR     R1, =0xE265 */ ctx.R1 = 0xE265u;
                /* 808A0DE: ADD     R0, R0, R1 */ uint lhs_1 = ctx.R0; uint rhs_1 = ctx.R1; uint r0_5 = lhs_1 + rhs_1; ctx.C = r0_5 < lhs_1; ctx.V = (int)((lhs_1 ^ r0_5) & (rhs_1 ^ r0_5)) < 0; ctx.R0 = r0_5;
                /* 808A0E0: MOV     R1, 4 */ ctx.R1 = 4u;
                /* 808A0E2: STRB    R1, [R0] */ Write8(ctx.R0, (byte)(ctx.R1));
                /* 808A0E4: MOV     R0, 0 */ ctx.R0 = 0u;
                /* 808A0E6: MOV     R1, 1 */ uint r1_4 = 1u; ctx.N = (int)r1_4 < 0; ctx.Z = r1_4 == 0u; ctx.R1 = r1_4;
                /* 808A0E8: BL      sub_807EAA0 */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A0ED; Funcs.sub_807EAA0(ctx);
                // Safepoint 20
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A0EC))
                    return;
                // Flash and dialogue alternate three times each, starting with a flash: flash,
                // 0x81045F8, flash, 0x8104674, flash, 0x81046A0.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* 808A0EC: BL      RaikouScreenFlash */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A0F1; Funcs.RaikouScreenFlash(ctx);
                // Safepoint 21
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A0F0))
                    return;
                // First dialogue of this method, at 0x81045F8; R0 is its only argument set here.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                /* 808A0F0: LDR     R0, =0x81045F8 */ ctx.R0 = 0x81045F8u;
                /* 808A0F2: BL      DisplayDungeonDialogue_Async */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A0F7; Funcs.DisplayDungeonDialogue_Async(ctx);
                // Safepoint 22
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A0F6))
                    return;
                // Second flash, entered with the registers the dialogue call left.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* 808A0F6: BL      RaikouScreenFlash */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A0FB; Funcs.RaikouScreenFlash(ctx);
                // Safepoint 23
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A0FA))
                    return;
                // Second dialogue, at 0x8104674.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                /* 808A0FA: LDR     R0, =0x8104674 */ ctx.R0 = 0x8104674u;
                /* 808A0FC: BL      DisplayDungeonDialogue_Async */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A101; Funcs.DisplayDungeonDialogue_Async(ctx);
                // Safepoint 24
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A100))
                    return;
                // Third and last flash in this method.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* 808A100: BL      RaikouScreenFlash */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A105; Funcs.RaikouScreenFlash(ctx);
                // Safepoint 25
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A104))
                    return;
                // Last dialogue, at 0x81046A0, before the single wait.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                /* 808A104: LDR     R0, =0x81046A0 */ ctx.R0 = 0x81046A0u;
                /* 808A106: BL      DisplayDungeonDialogue_Async */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A10B; Funcs.DisplayDungeonDialogue_Async(ctx);
                // Safepoint 26
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A10A))
                    return;
                // This method has only one wait, with the same R0 = 0xA and R1 = 0x46 as the waits
                // in RaikouPreFightDialogue.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                /* 808A10A: MOV     R0, 0xA */ ctx.R0 = 0xAu;
                /* 808A10C: MOV     R1, 0x46 */ uint r1_5 = 0x46u; ctx.N = (int)r1_5 < 0; ctx.Z = r1_5 == 0u; ctx.R1 = r1_5;
                /* 808A10E: BL      DungeonWaitFrames_Async */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A113; Funcs.DungeonWaitFrames_Async(ctx);
                // Safepoint 27
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A112))
                    return;
                // From here on the ending matches RaikouPreFightDialogue step for step:
                // SetupBossFightHP on the entity in R5, with 0x28A and 0xB.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                /* 808A112: LDR     R1, =0x28A */ ctx.R1 = 0x28Au;
                /* 808A114: ADD     R0, R5, 0 */ uint src_5 = ctx.R5; uint r0_6 = src_5 + 0u; ctx.C = r0_6 < src_5; ctx.V = (int)((src_5 ^ r0_6) & r0_6) < 0; ctx.R0 = r0_6;
                /* 808A116: MOV     R2, 0xB */ uint r2_1 = 0xBu; ctx.N = (int)r2_1 < 0; ctx.Z = r2_1 == 0u; ctx.R2 = r2_1;
                /* 808A118: BL      SetupBossFightHP */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A11D; Funcs.SetupBossFightHP(ctx);
                // Safepoint 28
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A11C))
                    return;
                // R4 is advanced to leader + 0xC and passed with 0x10 to ShiftCameraToPosition, as
                // in the other method.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                /* 808A11C: ADD     R4, 0xC */ ctx.R4 = ctx.R4 + 0xCu;
                /* 808A11E: ADD     R0, R4, 0 */ uint src_6 = ctx.R4; uint r0_7 = src_6 + 0u; ctx.C = r0_7 < src_6; ctx.V = (int)((src_6 ^ r0_7) & r0_7) < 0; ctx.R0 = r0_7;
                /* 808A120: MOV     R1, 0x10 */ uint r1_6 = 0x10u; ctx.N = (int)r1_6 < 0; ctx.Z = r1_6 == 0u; ctx.R1 = r1_6;
                /* 808A122: BL      ShiftCameraToPosition */ AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x808A127; Funcs.ShiftCameraToPosition(ctx);
                // Safepoint 29
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808A126))
                    return;
                // R4 and R5 are restored, and the saved LR is popped into R0, leaving SP 12 bytes
                // higher than before this restore.
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                /* 808A126: POP     {R4,R5} */ uint access_4 = ctx.R13; ctx.R4 = Read32(access_4, 1191200512u); ctx.R5 = Read32(access_4 + 4u, 1191200512u); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(access_4, 2); ctx.R13 = access_4 + 8u;
                /* 808A128: POP     {R0} */ uint access_5 = ctx.R13; ctx.R0 = Read32(access_5, 3021517848u); ctx.R13 = access_5 + 4u;
                /* 808A12A: BX      R0 */ uint target_1 = ctx.R0; AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target_1, (target_1 & 1u) != 0u);
                // A popped target that equals retAddr once bit 0 is cleared ends the method with a
                // plain return.
                if ((target_1 & ~1u) != retAddr) {
                    // 134783178 to 134783300 is 0x808A0CA up to 0x808A144: this method's body
                    // after its first instruction. A target landing there raises Recomp.JumpError
                    // instead of being dispatched.
                    if ((target_1 & ~1u) >= 134783178u && (target_1 & ~1u) < 134783300u) throw Recomp.JumpError("RaikouReFightDialogue", 0x808A12A, target_1);
                    // Other mismatched targets go to Recomp.IndirectJump, with ctx and the target
                    // exactly as popped.
                    Recomp.IndirectJump(ctx, target_1);
                }
            } // End of function RaikouReFightDialogue

        }
    }
}
