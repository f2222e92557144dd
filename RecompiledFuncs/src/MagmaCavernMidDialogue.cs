using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedVariable
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Plays one scripted scene in a fixed order: it looks up the leader, the partner and the
        /// entities for behaviors 11 and 12, then runs dialogue, waits, facing changes, sounds and
        /// a camera pan. Any call can yield, and each return passes through the unwinding check
        /// before the scene continues. At the end it writes 1 to a byte reached through a pointer
        /// in work RAM and restores R4-R6, R8 and R9.
        /// </summary>
        public static void MagmaCavernMidDialogue(RecompContext ctx) {
            uint _T0;
            uint _T1;
            uint _T2;
            uint _savedTarget;
            uint _dispatch;
            // This is the return address with the Thumb bit cleared, taken before any call
            // overwrites R14. The final BX compares against it, so an ordinary return simply falls
            // out of this method instead of going through the indirect jump path.
            _savedTarget = ctx.R14 & 0xFFFFFFFE;
            
            // 0x08088EF4: PUSH {R4, R5, R6, LR}
            Cycles += ROMFetch(3, 2, 2, 0, 0);
            // Pending hardware events run once the cycle count reaches the next deadline. Without
            // this check, interrupts and timers would wait until some later check.
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            // After this push the stack holds, lowest address first, R4, R5, R6, R14. The last POP
            // {R0} reads R14 from the top slot, so this order must match the pops at the end.
            _T0 = ctx.R13;
            _T1 = _T0 - 4 * 4;
            Write32(_T1, ctx.R4);
            Write32(_T1 + 4, ctx.R5);
            Write32(_T1 + 8, ctx.R6);
            Write32(_T1 + 4 * 3, ctx.R14);
            Cycles -= SequentialSaving(_T1, 4);
            ctx.R13 = _T0 - 4 * 4;
            
            // 0x08088EF6: MOV R6, R9
            ctx.R6 = ctx.R9;
            
            // 0x08088EF8: MOV R5, R8
            ctx.R5 = ctx.R8;
            
            // 0x08088EFA: PUSH {R5, R6}
            _T0 = ctx.R13;
            // Thumb PUSH cannot name R8 or R9, so their values were first copied into R5 and R6.
            // These two words sit just below the first four and are read back through R3 and R4 at
            // the end.
            _T1 = _T0 - 4 * 2;
            Write32(_T1, ctx.R5);
            Write32(_T1 + 4, ctx.R6);
            Cycles -= SequentialSaving(_T1, 2);
            ctx.R13 = _T0 - 4 * 2;
            
            // 0x08088EFC: SUB SP, SP, #12
            ctx.R13 = ctx.R13 - 12;
            
            // 0x08088EFE: BL CutsceneGetLeader
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the next instruction's address with bit 0 set as the Thumb marker:
            // 0x08088F02 | 1 = 0x08088F03. A callee that returns by BX needs that bit to stay in
            // Thumb state.
            ctx.R14 = 0x08088F03;
            Funcs.CutsceneGetLeader(ctx);
            // While the host stack is unwinding, this method continues only if the resume point is
            // the instruction after this call. Otherwise it returns at once without running the
            // epilogue, and the same rule follows every call below.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F02)) return;
            
            // 0x08088F02: MOV R9, R0
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // R9 holds the leader for the rest of the scene. The caller's R9 was saved on the
            // stack and is put back before returning.
            ctx.R9 = ctx.R0;
            
            // 0x08088F04: BL CutsceneGetPartner
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F09;
            Funcs.CutsceneGetPartner(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F08)) return;
            
            // 0x08088F08: ADD R5, R0, #0
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            _T0 = ctx.R0;
            _T1 = (uint)0 /* 0x0 */;
            _T2 = _T0 + _T1;
            // Adding zero can never carry or overflow, so C and V always end up false. The add
            // works as a move that also touches flags.
            ctx.C = _T2 < _T0;
            ctx.V = (int)((_T0 ^ _T2) & (_T1 ^ _T2)) < 0;
            // R5 keeps the partner for the whole scene. As a callee-saved register it survives
            // every call below.
            ctx.R5 = _T2;
            
            // 0x08088F0A: MOV R0, #11
            _T0 = 11 /* 0xb */;
            // A MOV of an immediate sets only N and Z. C and V keep the values left by the add
            // above.
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R0 = _T0;
            
            // 0x08088F0C: BL GetEntityFromMonsterBehavior
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F11;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F10)) return;
            
            // 0x08088F10: MOV R8, R0
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // R8 and R6 hold the entities for behaviors 11 and 12. Both must stay in these
            // registers until the camera target is built after the dialogue.
            ctx.R8 = ctx.R0;
            
            // 0x08088F12: MOV R0, #12
            _T0 = 12 /* 0xc */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R0 = _T0;
            
            // 0x08088F14: BL GetEntityFromMonsterBehavior
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F19;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F18)) return;
            
            // 0x08088F18: MOV R6, R0
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R6 = ctx.R0;
            
            // 0x08088F1A: MOV R0, SP
            ctx.R0 = ctx.R13;
            
            // 0x08088F1C: MOV R1, R9
            ctx.R1 = ctx.R9;
            
            // 0x08088F1E: ADD R2, R5, #0
            _T0 = ctx.R5;
            _T1 = (uint)0 /* 0x0 */;
            _T2 = _T0 + _T1;
            ctx.N = (int)_T2 < 0;
            ctx.Z = _T2 == 0;
            ctx.C = _T2 < _T0;
            ctx.V = (int)((_T0 ^ _T2) & (_T1 ^ _T2)) < 0;
            ctx.R2 = _T2;
            
            // 0x08088F20: BL BufferCutsceneProtagonists
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R0 points at the 12 bytes reserved on the stack, R1 is the leader and R2 the
            // partner. The same stack area is later reused for the camera target.
            ctx.R14 = 0x08088F25;
            Funcs.BufferCutsceneProtagonists(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F24)) return;
            
            // 0x08088F24: BL sub_8086448
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F29;
            Funcs.sub_8086448(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F28)) return;
            
            // 0x08088F28: ADD R0, R5, #0
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            _T0 = ctx.R5;
            _T1 = (uint)0 /* 0x0 */;
            _T2 = _T0 + _T1;
            ctx.N = (int)_T2 < 0;
            ctx.Z = _T2 == 0;
            ctx.C = _T2 < _T0;
            ctx.V = (int)((_T0 ^ _T2) & (_T1 ^ _T2)) < 0;
            ctx.R0 = _T2;
            
            // 0x08088F2A: BL CutsceneLookAroundEffect_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F2F;
            Funcs.CutsceneLookAroundEffect_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F2E)) return;
            
            // 0x08088F2E: LDR R0, =0x08102B1C
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            // The dialogue argument is an address in the cartridge ROM area. Each
            // DisplayDungeonDialogue_Async call in this scene passes a different one.
            ctx.R0 = 0x08102B1C;
            
            // 0x08088F30: BL DisplayDungeonDialogue_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F35;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F34)) return;
            
            // 0x08088F34: MOV R0, #10
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // Every wait in this scene passes 70 in R1 and varies only the frame count in R0.
            ctx.R0 = 10 /* 0xa */;
            
            // 0x08088F36: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x08088F38: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F3D;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F3C)) return;
            
            // 0x08088F3C: ADD R0, R5, #0
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            _T0 = ctx.R5;
            _T1 = (uint)0 /* 0x0 */;
            _T2 = _T0 + _T1;
            ctx.C = _T2 < _T0;
            ctx.V = (int)((_T0 ^ _T2) & (_T1 ^ _T2)) < 0;
            // CutsceneLookDir_Async takes an entity in R0 and three constants in R1-R3. Every such
            // call here passes 4 in R1 and changes only R2 and R3.
            ctx.R0 = _T2;
            
            // 0x08088F3E: MOV R1, #4
            ctx.R1 = 4 /* 0x4 */;
            
            // 0x08088F40: MOV R2, #1
            ctx.R2 = 1 /* 0x1 */;
            
            // 0x08088F42: MOV R3, #2
            _T0 = 2 /* 0x2 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R3 = _T0;
            
            // 0x08088F44: BL CutsceneLookDir_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F49;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F48)) return;
            
            // 0x08088F48: MOV R0, R9
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            
            // 0x08088F4A: MOV R1, #4
            ctx.R1 = 4 /* 0x4 */;
            
            // 0x08088F4C: MOV R2, #2
            ctx.R2 = 2 /* 0x2 */;
            
            // 0x08088F4E: MOV R3, #6
            _T0 = 6 /* 0x6 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R3 = _T0;
            
            // 0x08088F50: BL CutsceneLookDir_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F55;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F54)) return;
            
            // 0x08088F54: LDR R0, =0x08102B54
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08102B54;
            
            // 0x08088F56: BL DisplayDungeonDialogue_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F5B;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F5A)) return;
            
            // 0x08088F5A: MOV R0, #10
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10 /* 0xa */;
            
            // 0x08088F5C: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x08088F5E: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F63;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F62)) return;
            
            // 0x08088F62: BL DungeonStopBGM
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F67;
            Funcs.DungeonStopBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F66)) return;
            
            // 0x08088F66: LDR R0, =0x080868F5
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            // Bit 0 of this constant is set, which marks a Thumb code address rather than a data
            // pointer. The second value given to sub_80855E4 later is odd in the same way.
            ctx.R0 = 0x080868F5;
            
            // 0x08088F68: BL sub_80855E4
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F6D;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F6C)) return;
            
            // 0x08088F6C: BL sub_808680C
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F71;
            Funcs.sub_808680C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F70)) return;
            
            // 0x08088F70: LDR R4, =0x1C5
            Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
            // R4 keeps this sound id because it is callee-saved. StopSoundEffect later uses the
            // same value, and adding 16 to it gives the second sound.
            ctx.R4 = 453 /* 0x1c5 */;
            
            // 0x08088F72: ADD R0, R4, #0
            _T0 = ctx.R4;
            _T1 = (uint)0 /* 0x0 */;
            _T2 = _T0 + _T1;
            ctx.N = (int)_T2 < 0;
            ctx.Z = _T2 == 0;
            ctx.C = _T2 < _T0;
            ctx.V = (int)((_T0 ^ _T2) & (_T1 ^ _T2)) < 0;
            ctx.R0 = _T2;
            
            // 0x08088F74: BL PlaySoundEffect
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F79;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F78)) return;
            
            // 0x08088F78: MOV R0, #40
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 40 /* 0x28 */;
            
            // 0x08088F7A: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x08088F7C: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F81;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F80)) return;
            
            // 0x08088F80: LDR R0, =0x08102BC4
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08102BC4;
            
            // 0x08088F82: BL DisplayDungeonDialogue_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F87;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F86)) return;
            
            // 0x08088F86: MOV R0, #120
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 120 /* 0x78 */;
            
            // 0x08088F88: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x08088F8A: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F8F;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F8E)) return;
            
            // 0x08088F8E: ADD R0, R4, #0
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // This stops the sound started earlier from the same R4 value, 453.
            _T0 = ctx.R4;
            _T1 = (uint)0 /* 0x0 */;
            _T2 = _T0 + _T1;
            ctx.N = (int)_T2 < 0;
            ctx.Z = _T2 == 0;
            ctx.C = _T2 < _T0;
            ctx.V = (int)((_T0 ^ _T2) & (_T1 ^ _T2)) < 0;
            ctx.R0 = _T2;
            
            // 0x08088F90: BL StopSoundEffect
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F95;
            Funcs.StopSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F94)) return;
            
            // 0x08088F94: BL sub_808682C
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F99;
            Funcs.sub_808682C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F98)) return;
            
            // 0x08088F98: LDR R0, =0x08086911
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08086911;
            
            // 0x08088F9A: BL sub_80855E4
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088F9F;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088F9E)) return;
            
            // 0x08088F9E: MOV R0, #20
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 20 /* 0x14 */;
            
            // 0x08088FA0: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x08088FA2: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088FA7;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088FA6)) return;
            
            // 0x08088FA6: MOV R0, #4
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            _T0 = 4 /* 0x4 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R0 = _T0;
            
            // 0x08088FA8: BL sub_8085930
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088FAD;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088FAC)) return;
            
            // 0x08088FAC: MOV R0, #10
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10 /* 0xa */;
            
            // 0x08088FAE: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x08088FB0: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088FB5;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088FB4)) return;
            
            // 0x08088FB4: LDR R0, =0x08102BE4
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08102BE4;
            
            // 0x08088FB6: BL DisplayDungeonDialogue_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088FBB;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088FBA)) return;
            
            // 0x08088FBA: MOV R0, #10
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10 /* 0xa */;
            
            // 0x08088FBC: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x08088FBE: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088FC3;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088FC2)) return;
            
            // 0x08088FC2: ADD R4, #16
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // 453 + 16 = 469. From here on R4 holds 469, so both later PlaySoundEffect calls made
            // from R4 play 469.
            ctx.R4 = ctx.R4 + 16;
            
            // 0x08088FC4: ADD R0, R4, #0
            _T0 = ctx.R4;
            _T1 = (uint)0 /* 0x0 */;
            _T2 = _T0 + _T1;
            ctx.N = (int)_T2 < 0;
            ctx.Z = _T2 == 0;
            ctx.C = _T2 < _T0;
            ctx.V = (int)((_T0 ^ _T2) & (_T1 ^ _T2)) < 0;
            ctx.R0 = _T2;
            
            // 0x08088FC6: BL PlaySoundEffect
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088FCB;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088FCA)) return;
            
            // 0x08088FCA: ADD R0, R5, #0
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            _T0 = ctx.R5;
            _T1 = (uint)0 /* 0x0 */;
            _T2 = _T0 + _T1;
            ctx.N = (int)_T2 < 0;
            ctx.Z = _T2 == 0;
            ctx.C = _T2 < _T0;
            ctx.V = (int)((_T0 ^ _T2) & (_T1 ^ _T2)) < 0;
            ctx.R0 = _T2;
            
            // 0x08088FCC: BL CutsceneLookAroundEffect_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088FD1;
            Funcs.CutsceneLookAroundEffect_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088FD0)) return;
            
            // 0x08088FD0: LDR R0, =0x1C7
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            // 455 is loaded directly instead of being derived from R4, so R4 keeps 469.
            ctx.R0 = 455 /* 0x1c7 */;
            
            // 0x08088FD2: BL PlaySoundEffect
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088FD7;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088FD6)) return;
            
            // 0x08088FD6: ADD R0, R5, #0
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            _T0 = ctx.R5;
            _T1 = (uint)0 /* 0x0 */;
            _T2 = _T0 + _T1;
            ctx.C = _T2 < _T0;
            ctx.V = (int)((_T0 ^ _T2) & (_T1 ^ _T2)) < 0;
            ctx.R0 = _T2;
            
            // 0x08088FD8: MOV R1, #4
            _T0 = 4 /* 0x4 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x08088FDA: BL sub_80856E0
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088FDF;
            Funcs.sub_80856E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088FDE)) return;
            
            // 0x08088FDE: LDR R0, =0x08102C30
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08102C30;
            
            // 0x08088FE0: BL DisplayDungeonDialogue_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08088FE5;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08088FE4)) return;
            
            // 0x08088FE4: MOV R1, R8
            Cycles += 6 + ROMFetch(16, 4, 7, 3, 3);
            // After this dialogue, the block clears one byte in each of the R8 and R6 entities.
            // The byte sits at offset 350 (175 << 1) from the pointer stored at word 112 of the
            // entity, and R2 and the zero in R1 are shared by both stores. The block then builds a
            // camera target on the stack. This cycle charge covers the whole straight-line run up
            // to the next call.
            ctx.R1 = ctx.R8;
            
            // 0x08088FE6: LDR R0, [R1, #112]
            ctx.R0 = Word(ctx.R1 + 112, 5374034u);
            
            // 0x08088FE8: MOV R2, #175
            ctx.R2 = 175 /* 0xaf */;
            
            // 0x08088FEA: LSL R2, R2, #1
            ctx.R2 = ctx.R2 << 1;
            
            // 0x08088FEC: ADD R0, R0, R2
            ctx.R0 = ctx.R0 + ctx.R2;
            
            // 0x08088FEE: MOV R1, #0
            ctx.R1 = 0 /* 0x0 */;
            
            // 0x08088FF0: STRB R1, [R0]
            Write8(ctx.R0, (byte)ctx.R1);
            
            // 0x08088FF2: LDR R0, [R6, #112]
            ctx.R0 = Word(ctx.R6 + 112, 1879142401u);
            
            // 0x08088FF4: ADD R0, R0, R2
            ctx.R0 = ctx.R0 + ctx.R2;
            
            // 0x08088FF6: STRB R1, [R0]
            Write8(ctx.R0, (byte)ctx.R1);
            
            // 0x08088FF8: MOV R1, R8
            ctx.R1 = ctx.R8;
            
            // 0x08088FFA: LDR R0, [R1, #12]
            ctx.R0 = Word(ctx.R1 + 12, 406853696u);
            
            // 0x08088FFC: LDR R1, [R6, #12]
            ctx.R1 = Word(ctx.R6 + 12, 264310721u);
            
            // 0x08088FFE: ADD R0, R0, R1
            ctx.R0 = ctx.R0 + ctx.R1;
            
            // 0x08089000: LSR R1, R0, #31
            ctx.R1 = ctx.R0 >> 31;
            
            // 0x08089002: ADD R0, R0, R1
            ctx.R0 = ctx.R0 + ctx.R1;
            
            // 0x08089004: ASR R0, R0, #1
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            
            // 0x08089006: STR R0, [SP, #4]
            Write32(ctx.R13 + 4, ctx.R0);
            
            // 0x08089008: MOV R0, R8
            ctx.R0 = ctx.R8;
            
            // 0x0808900A: LDR R1, [R0, #16]
            ctx.R1 = Word(ctx.R0 + 16, 403249161u);
            
            // 0x0808900C: LDR R0, [R6, #16]
            ctx.R0 = Word(ctx.R6 + 16, 264769480u);
            
            // 0x0808900E: ADD R1, R1, R0
            ctx.R1 = ctx.R1 + ctx.R0;
            
            // 0x08089010: LSR R0, R1, #31
            ctx.R0 = ctx.R1 >> 31;
            
            // 0x08089012: ADD R1, R1, R0
            ctx.R1 = ctx.R1 + ctx.R0;
            
            // 0x08089014: ASR R1, R1, #1
            ctx.R1 = (uint)((int)ctx.R1 >> 1);
            
            // 0x08089016: MOV R0, #128
            ctx.R0 = 128 /* 0x80 */;
            
            // 0x08089018: LSL R0, R0, #4
            ctx.R0 = ctx.R0 << 4;
            
            // 0x0808901A: ADD R1, R1, R0
            _T0 = ctx.R1;
            // The target is the midpoint of the two entities' words at offsets 12 and 16. Before
            // the arithmetic shift, the sign bit of each sum is added so the halving rounds toward
            // zero. A sum of -3 becomes -2 and then -1, where a plain shift would give -2, and 100
            // + 301 = 401 gives 200. The first midpoint goes to SP+4. The second also gets 128 <<
            // 4 = 2048 added and goes to SP+8.
            _T1 = ctx.R0;
            _T2 = _T0 + _T1;
            ctx.C = _T2 < _T0;
            ctx.V = (int)((_T0 ^ _T2) & (_T1 ^ _T2)) < 0;
            ctx.R1 = _T2;
            
            // 0x0808901C: ADD R0, SP, #4
            ctx.R0 = ctx.R13 + 4;
            
            // 0x0808901E: STR R1, [R0, #4]
            Write32(ctx.R0 + 4, ctx.R1);
            
            // 0x08089020: MOV R1, #32
            _T0 = 32 /* 0x20 */;
            // R0 points at SP+4, the two words of the target, and R1 = 32 is passed with it to
            // ShiftCameraToPosition.
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x08089022: BL ShiftCameraToPosition
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089027;
            Funcs.ShiftCameraToPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089026)) return;
            
            // 0x08089026: MOV R0, #60
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 60 /* 0x3c */;
            
            // 0x08089028: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x0808902A: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808902F;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808902E)) return;
            
            // 0x0808902E: BL sub_80891F0
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089033;
            Funcs.sub_80891F0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089032)) return;
            
            // 0x08089032: LDR R0, =0x08102C54
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08102C54;
            
            // 0x08089034: BL DisplayDungeonDialogue_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089039;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089038)) return;
            
            // 0x08089038: MOV R0, #10
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10 /* 0xa */;
            
            // 0x0808903A: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x0808903C: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089041;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089040)) return;
            
            // 0x08089040: LDR R0, =0x08102C98
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08102C98;
            
            // 0x08089042: BL DisplayDungeonDialogue_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089047;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089046)) return;
            
            // 0x08089046: MOV R0, #10
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10 /* 0xa */;
            
            // 0x08089048: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x0808904A: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808904F;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808904E)) return;
            
            // 0x0808904E: MOV R0, R9
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            
            // 0x08089050: MOV R1, #4
            ctx.R1 = 4 /* 0x4 */;
            
            // 0x08089052: MOV R2, #2
            ctx.R2 = 2 /* 0x2 */;
            
            // 0x08089054: MOV R3, #5
            _T0 = 5 /* 0x5 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R3 = _T0;
            
            // 0x08089056: BL CutsceneLookDir_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808905B;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808905A)) return;
            
            // 0x0808905A: LDR R0, =0x08102CB0
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08102CB0;
            
            // 0x0808905C: BL DisplayDungeonDialogue_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089061;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089060)) return;
            
            // 0x08089060: MOV R0, #10
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10 /* 0xa */;
            
            // 0x08089062: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x08089064: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089069;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089068)) return;
            
            // 0x08089068: LDR R0, =0x08102CF8
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08102CF8;
            
            // 0x0808906A: BL DisplayDungeonDialogue_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808906F;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808906E)) return;
            
            // 0x0808906E: MOV R0, #10
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10 /* 0xa */;
            
            // 0x08089070: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x08089072: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089077;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089076)) return;
            
            // 0x08089076: LDR R0, =0x08102D34
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08102D34;
            
            // 0x08089078: BL DisplayDungeonDialogue_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808907D;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808907C)) return;
            
            // 0x0808907C: MOV R0, #10
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10 /* 0xa */;
            
            // 0x0808907E: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x08089080: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089085;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089084)) return;
            
            // 0x08089084: MOV R0, R9
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            
            // 0x08089086: MOV R1, #4
            ctx.R1 = 4 /* 0x4 */;
            
            // 0x08089088: MOV R2, #1
            ctx.R2 = 1 /* 0x1 */;
            
            // 0x0808908A: MOV R3, #3
            _T0 = 3 /* 0x3 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R3 = _T0;
            
            // 0x0808908C: BL CutsceneLookDir_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089091;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089090)) return;
            
            // 0x08089090: ADD R0, R5, #0
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            _T0 = ctx.R5;
            _T1 = (uint)0 /* 0x0 */;
            _T2 = _T0 + _T1;
            ctx.C = _T2 < _T0;
            ctx.V = (int)((_T0 ^ _T2) & (_T1 ^ _T2)) < 0;
            ctx.R0 = _T2;
            
            // 0x08089092: MOV R1, #4
            ctx.R1 = 4 /* 0x4 */;
            
            // 0x08089094: MOV R2, #1
            ctx.R2 = 1 /* 0x1 */;
            
            // 0x08089096: MOV R3, #3
            _T0 = 3 /* 0x3 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R3 = _T0;
            
            // 0x08089098: BL CutsceneLookDir_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808909D;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808909C)) return;
            
            // 0x0808909C: LDR R0, =0x08102D4C
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08102D4C;
            
            // 0x0808909E: BL DisplayDungeonDialogue_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080890A3;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080890A2)) return;
            
            // 0x080890A2: MOV R0, #10
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10 /* 0xa */;
            
            // 0x080890A4: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x080890A6: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080890AB;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080890AA)) return;
            
            // 0x080890AA: ADD R0, R4, #0
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            _T0 = ctx.R4;
            _T1 = (uint)0 /* 0x0 */;
            _T2 = _T0 + _T1;
            ctx.N = (int)_T2 < 0;
            ctx.Z = _T2 == 0;
            ctx.C = _T2 < _T0;
            ctx.V = (int)((_T0 ^ _T2) & (_T1 ^ _T2)) < 0;
            ctx.R0 = _T2;
            
            // 0x080890AC: BL PlaySoundEffect
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080890B1;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080890B0)) return;
            
            // 0x080890B0: ADD R0, R5, #0
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            _T0 = ctx.R5;
            _T1 = (uint)0 /* 0x0 */;
            _T2 = _T0 + _T1;
            ctx.N = (int)_T2 < 0;
            ctx.Z = _T2 == 0;
            ctx.C = _T2 < _T0;
            ctx.V = (int)((_T0 ^ _T2) & (_T1 ^ _T2)) < 0;
            ctx.R0 = _T2;
            
            // 0x080890B2: BL CutsceneLookAroundEffect_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080890B7;
            Funcs.CutsceneLookAroundEffect_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080890B6)) return;
            
            // 0x080890B6: LDR R0, =0x08102D7C
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08102D7C;
            
            // 0x080890B8: BL DisplayDungeonDialogue_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080890BD;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080890BC)) return;
            
            // 0x080890BC: MOV R0, #30
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 30 /* 0x1e */;
            
            // 0x080890BE: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x080890C0: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080890C5;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080890C4)) return;
            
            // 0x080890C4: LDR R0, =0x08102DFC
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08102DFC;
            
            // 0x080890C6: BL DisplayDungeonDialogue_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080890CB;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080890CA)) return;
            
            // 0x080890CA: MOV R0, #10
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10 /* 0xa */;
            
            // 0x080890CC: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x080890CE: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080890D3;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080890D2)) return;
            
            // 0x080890D2: ADD R0, R5, #0
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            _T0 = ctx.R5;
            _T1 = (uint)0 /* 0x0 */;
            _T2 = _T0 + _T1;
            ctx.C = _T2 < _T0;
            ctx.V = (int)((_T0 ^ _T2) & (_T1 ^ _T2)) < 0;
            ctx.R0 = _T2;
            
            // 0x080890D4: MOV R1, #4
            ctx.R1 = 4 /* 0x4 */;
            
            // 0x080890D6: MOV R2, #1
            ctx.R2 = 1 /* 0x1 */;
            
            // 0x080890D8: MOV R3, #2
            _T0 = 2 /* 0x2 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R3 = _T0;
            
            // 0x080890DA: BL CutsceneLookDir_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080890DF;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080890DE)) return;
            
            // 0x080890DE: MOV R0, R9
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            
            // 0x080890E0: MOV R1, #4
            ctx.R1 = 4 /* 0x4 */;
            
            // 0x080890E2: MOV R2, #2
            ctx.R2 = 2 /* 0x2 */;
            
            // 0x080890E4: MOV R3, #6
            _T0 = 6 /* 0x6 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R3 = _T0;
            
            // 0x080890E6: BL CutsceneLookDir_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080890EB;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080890EA)) return;
            
            // 0x080890EA: LDR R0, =0x08102E2C
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08102E2C;
            
            // 0x080890EC: BL DisplayDungeonDialogue_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080890F1;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080890F0)) return;
            
            // 0x080890F0: BL sub_8089294
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080890F5;
            Funcs.sub_8089294(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080890F4)) return;
            
            // 0x080890F4: LDR R0, =0x08102E54
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08102E54;
            
            // 0x080890F6: BL DisplayDungeonDialogue_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080890FB;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080890FA)) return;
            
            // 0x080890FA: MOV R0, #10
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10 /* 0xa */;
            
            // 0x080890FC: MOV R1, #70
            _T0 = 70 /* 0x46 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R1 = _T0;
            
            // 0x080890FE: BL DungeonWaitFrames_Async
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089103;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089102)) return;
            
            // 0x08089102: LDR R0, =0x0203B418
            Cycles += 5 + ROMFetch(2, 2, 4, 2, 3);
            // 0x0203B418 lies in the external work RAM area. The word there is a pointer, and this
            // scene's last effect is setting the byte at offset 2 of its target to 1.
            ctx.R0 = 0x0203B418;
            
            // 0x08089104: LDR R1, [R0]
            ctx.R1 = Word(ctx.R0, 1887989896u);
            
            // 0x08089106: MOV R0, #1
            _T0 = 1 /* 0x1 */;
            ctx.N = (int)_T0 < 0;
            ctx.Z = _T0 == 0;
            ctx.R0 = _T0;
            
            // 0x08089108: STRB R0, [R1, #2]
            Write8(ctx.R1 + 2, (byte)ctx.R0);
            
            // 0x0808910A: ADD SP, SP, #12
            ctx.R13 = ctx.R13 + 12;
            
            // 0x0808910C: POP {R3, R4}
            _T0 = ctx.R13;
            // The 12 scratch bytes are released first, so SP points at the saved copies of R8 and
            // R9. They come back through R3 and R4 because Thumb POP cannot load R8 or R9
            // directly.
            _T1 = _T0;
            ctx.R3 = Read32(_T1, 1184974497u);
            ctx.R4 = Read32(_T1 + 4, 1184974497u);
            Cycles -= SequentialSaving(_T1, 2);
            ctx.R13 = _T0 + 8;
            
            // 0x0808910E: MOV R8, R3
            ctx.R8 = ctx.R3;
            
            // 0x08089110: MOV R9, R4
            ctx.R9 = ctx.R4;
            
            // 0x08089112: POP {R4, R5, R6}
            _T0 = ctx.R13;
            _T1 = _T0;
            // R4, R5 and R6 get the caller's values back, replacing the sound id and partner held
            // during the scene.
            ctx.R4 = Read32(_T1, 1191200512u);
            ctx.R5 = Read32(_T1 + 4, 1191200512u);
            ctx.R6 = Read32(_T1 + 8, 1191200512u);
            Cycles -= SequentialSaving(_T1, 3);
            ctx.R13 = _T0 + 12;
            
            // 0x08089114: POP {R0}
            _T0 = ctx.R13;
            _T1 = _T0;
            // The R14 saved by the first push lands in R0, which the caller does not expect
            // preserved, and becomes the branch target.
            ctx.R0 = Read32(_T1, 723266332u);
            ctx.R13 = _T0 + 4;
            
            // 0x08089116: BX R0
            _dispatch = ctx.R0;
            // Bit 0 of the target chooses Thumb or ARM state when the cost of the jump is counted.
            Cycles += JumpCycles(_dispatch, (((_dispatch & 1) != 0)));
            // In the usual case the popped address equals the R14 captured on entry, so the method
            // just returns to its C# caller.
            if ((_dispatch & 0xFFFFFFFE) != _savedTarget)
            {
                // Unsigned subtraction makes this a single range test. Targets from 0x08088EF6 up
                // to but not including 0x08089168 (0x08088EF6 + 0x272) lie inside this method's
                // own code and throw. Anything below the start wraps to a huge value and fails the
                // test, for example 0x08088E00 - 0x08088EF6 = 0xFFFFFF0A.
                if ((_dispatch & 0xFFFFFFFE) - 0x08088EF6 < 0x272u)
                    throw Recomp.JumpError(nameof(MagmaCavernMidDialogue), 0x08089116, _dispatch);
                // Any other address goes to the dispatcher, which carries on at that guest
                // address.
                Recomp.IndirectJump(ctx, _dispatch);
            }
        }
    }
}
