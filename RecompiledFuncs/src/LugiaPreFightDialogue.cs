/*
 * Sequences a scene of calls and branches on whether HasRecruitedMon(274) returns a nonzero low
 * byte. The nonzero path calls only sub_8086448 and then sub_80866C4 with 0x8106068. The zero path
 * stops music and chains dialogue, screen flashes, waits, a sound effect and background colour
 * changes, then calls SetupBossFightHP, starts new music and shifts the camera. The results of
 * CutsceneGetLeader and GetEntityFromMonsterBehavior stay in R6 and R4 across the later calls, and
 * the 4-byte stack slot reserved after the push carries the one stack-passed argument. After every
 * call, unwinding can end the routine early.
 */
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs{
public static partial class Original {
    public static void LugiaPreFightDialogue(LibRecomp.RecompContext ctx) {
        // ra is the caller's return address with bit 0 cleared; the final exit compares the popped
        // target against it.
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        // PUSH {r4-r6,r14}
        {
            // R4, R5, R6 and R14 are stored upward from SP-16 in the order the epilogue's POP
            // reads them back; R4-R6 are saved because this routine keeps values in them across
            // calls.
            uint _spbase = ctx.R13 - 16u;
            Memory.Write32(_spbase, ctx.R4);
            Memory.Write32((uint)(_spbase + 4u), ctx.R5);
            Memory.Write32((uint)(_spbase + 8u), ctx.R6);
            Memory.Write32((uint)(_spbase + 12u), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_spbase, 4);
            ctx.R13 = _spbase;
        }
        // SUB SP, #4
        ctx.R13 -= 4u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL CutsceneGetLeader
        ctx.R14 = 0x808BE9Du;
        // Before each BL, R14 is set to the address after the call with bit 0 set for Thumb state,
        // the value a routine like this one turns into its own ra.
        Funcs.CutsceneGetLeader(ctx);
        // If an unwind is in progress and TryResumeAt does not accept this call's return address,
        // the method returns at once, skipping every later step including the epilogue.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BE9Cu)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // ADD R6, R0, #0
        {
            // R6 keeps CutsceneGetLeader's R0 result; under the ARM calling convention R4-R6 are
            // callee-saved, so the value survives the calls until the camera shift at the end.
            uint a=ctx.R0, b=0u, res=(uint)(a+b);
            ctx.C = res < a;
            ctx.V = (int)((a ^ res) & (b ^ res)) < 0;
            ctx.R6 = res;
        }
        // MOV R0, #0x1B ; set flags
        {
            // 0x1B (27) is GetEntityFromMonsterBehavior's argument; its result is copied into R4
            // and later becomes R0 for sub_80861D4, sub_80861B8 and SetupBossFightHP.
            uint res=27u;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.R0 = res;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL GetEntityFromMonsterBehavior
        ctx.R14 = 0x808BEA5u;
        Funcs.GetEntityFromMonsterBehavior(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BEA4u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // ADD R4, R0, #0
        {
            uint a=ctx.R0, b=0u, res=(uint)(a+b);
            ctx.V = (int)((a ^ res) & (b ^ res)) < 0;
            ctx.R4 = res;
        }
        // MOV R0, #0x89 ; set flags
        ctx.R0 = 0x89u;
        // LSL R0, R0, #1
        {
            // 0x89 shifted left once gives 0x112 (274), HasRecruitedMon's argument; it takes two
            // instructions because a Thumb MOV immediate only holds 0-255.
            uint res=ctx.R0<<1; ctx.N=(int)res<0; ctx.Z=res==0; ctx.C=(ctx.R0&0x80000000u)!=0; ctx.R0=res;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL HasRecruitedMon
        ctx.R14 = 0x808BEAFu;
        Funcs.HasRecruitedMon(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BEAEu)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // LSL R0, R0, #24
        ctx.R0 = (uint)((int)(ctx.R0 << 24));
        // LSR R5, R0, #24
        ctx.R5 = ctx.R0 >> 24;
        // CMP R5, #0 ; set flags
        {
            // R5 is HasRecruitedMon's result cut to its low byte (0x100 would become 0), so only
            // that byte decides the branch below.
            uint op1=ctx.R5, op2=0u, res=(uint)(op1-op2);
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = op1 >= op2;
            ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
        }
        // A nonzero R5 runs just these two calls and then joins the shared epilogue; a zero R5
        // takes the else arm with the long sequence.
        if (!(ctx.Z)) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL sub_8086448
        ctx.R14 = 0x808BEBBu;
        Funcs.sub_8086448(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BEBAu)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        // LDR R0, =0x8106068
        ctx.R0 = 0x8106068u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL sub_80866C4
        ctx.R14 = 0x808BEC1u;
        Funcs.sub_80866C4(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BEC0u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            // On this arm R5 is known to be 0, which matters for the stack argument written before
            // SetDungeonBGColorRGB.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL DungeonStopBGM
        ctx.R14 = 0x808BECDu;
        Funcs.DungeonStopBGM(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BECCu)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL sub_8086448
        ctx.R14 = 0x808BED1u;
        Funcs.sub_8086448(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BED0u)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        // LDR R0, =0x8105E88
        ctx.R0 = 0x8105E88u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL DisplayDungeonDialogue_Async
        ctx.R14 = 0x808BED7u;
        // Each DisplayDungeonDialogue_Async call here gets a different address in R0: 0x8105E88,
        // 0x8105EF8, 0x8105F38, 0x8105F74, 0x8105FA0, 0x8105FD8 and 0x8106024 in order.
        Funcs.DisplayDungeonDialogue_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BED6u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // MOV R0, #0x23
        ctx.R0 = 0x23u;
        // MOV R1, #0x3C ; set flags
        {
            // DungeonFadeInNewBGM receives R0 = 0x23 (35) and R1 = 0x3C (60); DungeonStartNewBGM
            // later gets the same 35.
            uint res=60u;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.R1 = res;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL DungeonFadeInNewBGM
        ctx.R14 = 0x808BEDFu;
        Funcs.DungeonFadeInNewBGM(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BEDEu)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL sub_808C0CC
        ctx.R14 = 0x808BEE3u;
        Funcs.sub_808C0CC(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BEE2u)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        // LDR R0, =0x8105EF8
        ctx.R0 = 0x8105EF8u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL DisplayDungeonDialogue_Async
        ctx.R14 = 0x808BEE9u;
        Funcs.DisplayDungeonDialogue_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BEE8u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL LugiaScreenFlash
        ctx.R14 = 0x808BEEDu;
        Funcs.LugiaScreenFlash(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BEECu)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        // LDR R0, =0x8105F38
        ctx.R0 = 0x8105F38u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL DisplayDungeonDialogue_Async
        ctx.R14 = 0x808BEF3u;
        Funcs.DisplayDungeonDialogue_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BEF2u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // MOV R0, #0xA
        ctx.R0 = 0xAu;
        // MOV R1, #0x46 ; set flags
        {
            // DungeonWaitFrames_Async receives R0 = 10 and R1 = 70 here; the later call passes
            // 0x2B (43) and 70.
            uint res=70u;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.R1 = res;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL DungeonWaitFrames_Async
        ctx.R14 = 0x808BEFBu;
        Funcs.DungeonWaitFrames_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BEFAu)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        // LDR R0, =0x8105F74
        ctx.R0 = 0x8105F74u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL DisplayDungeonDialogue_Async
        ctx.R14 = 0x808BF01u;
        Funcs.DisplayDungeonDialogue_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF00u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // MOV R0, #0xFC
        ctx.R0 = 0xFCu;
        // LSL R0, R0, #1
        {
            // 0xFC shifted left once gives 0x1F8 (504), PlaySoundEffect's argument, built with MOV
            // plus shift for the same 8-bit immediate limit.
            uint res=ctx.R0<<1; ctx.N=(int)res<0; ctx.Z=res==0; ctx.C=(ctx.R0&0x80000000u)!=0; ctx.R0=res;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL PlaySoundEffect
        ctx.R14 = 0x808BF09u;
        Funcs.PlaySoundEffect(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF08u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // ADD R0, R4, #0
        {
            // sub_80861D4 receives R4 in R0 with R1 = 13 and R2 = 0; the second call later passes
            // R1 = 7.
            uint a=ctx.R4, b=0u, res=(uint)(a+b); ctx.C=res<a; ctx.V=(int)((a^res)&(b^res))<0; ctx.R0=res;
        }
        // MOV R1, #0xD ; set flags
        ctx.R1 = 0xDu;
        // MOV R2, #0 ; set flags
        {
            uint res=0u;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.R2 = res;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL sub_80861D4
        ctx.R14 = 0x808BF13u;
        Funcs.sub_80861D4(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF12u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // MOV R0, #0x2B
        ctx.R0 = 0x2Bu;
        // MOV R1, #0x46 ; set flags
        {
            uint res=70u;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.R1 = res;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL DungeonWaitFrames_Async
        ctx.R14 = 0x808BF1Bu;
        Funcs.DungeonWaitFrames_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF1Au)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // ADD R0, R4, #0
        {
            // sub_80861B8 receives R4 in R0 with R1 = 0 and R2 = 0.
            uint a=ctx.R4, b=0u, res=(uint)(a+b); ctx.C=res<a; ctx.V=(int)((a^res)&(b^res))<0; ctx.R0=res;
        }
        // MOV R1, #0 ; set flags
        ctx.R1 = 0;
        // MOV R2, #0 ; set flags
        {
            uint res=0u;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.R2 = res;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL sub_80861B8
        ctx.R14 = 0x808BF25u;
        Funcs.sub_80861B8(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF24u)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        // LDR R0, =0x8105FA0
        ctx.R0 = 0x8105FA0u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL DisplayDungeonDialogue_Async
        ctx.R14 = 0x808BF2Bu;
        Funcs.DisplayDungeonDialogue_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF2Au)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL LugiaScreenFlash
        ctx.R14 = 0x808BF2Fu;
        Funcs.LugiaScreenFlash(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF2Eu)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        // LDR R0, =0x8105FD8
        ctx.R0 = 0x8105FD8u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL DisplayDungeonDialogue_Async
        ctx.R14 = 0x808BF35u;
        Funcs.DisplayDungeonDialogue_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF34u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL LugiaScreenFlash2
        ctx.R14 = 0x808BF39u;
        Funcs.LugiaScreenFlash2(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF38u)) return;
        // NEG of 0xFA yields 0xFFFFFF06, which is -250 as a signed word; R0, R1 and R2 all get it
        // and R3 = 1. STR R5,[SP] fills the slot reserved at entry, and this slot is the fifth,
        // stack-passed argument of SetDungeonBGColorRGB. Its value is 0 on this arm.
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
        // MOV R2, #0xFA
        ctx.R2 = 0xFAu;
        // NEG R2, R2
        ctx.R2 = 0u - ctx.R2;
        // STR R5, [SP]
        Memory.Write32(ctx.R13 + 0x0u, ctx.R5);
        // ADD R0, R2, #0
        ctx.R0 = ctx.R2;
        // ADD R1, R2, #0
        {
            uint a=ctx.R2, b=0u, res=(uint)(a+b); ctx.C=res<a; ctx.V=(int)((a^res)&(b^res))<0; ctx.R1=res;
        }
        // MOV R3, #0x1 ; set flags
        {
            uint res=1u;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.R3 = res;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL SetDungeonBGColorRGB
        ctx.R14 = 0x808BF49u;
        Funcs.SetDungeonBGColorRGB(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF48u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL DungeonStopBGM
        ctx.R14 = 0x808BF4Du;
        Funcs.DungeonStopBGM(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF4Cu)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // ADD R0, R4, #0
        {
            uint a=ctx.R4, b=0u, res=(uint)(a+b); ctx.C=res<a; ctx.V=(int)((a^res)&(b^res))<0; ctx.R0=res;
        }
        // MOV R1, #0x7 ; set flags
        ctx.R1 = 0x7u;
        // MOV R2, #0 ; set flags
        {
            uint res=0u;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.R2 = res;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL sub_80861D4
        ctx.R14 = 0x808BF57u;
        Funcs.sub_80861D4(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF56u)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        // LDR R0, =0x8106024
        ctx.R0 = 0x8106024u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL DisplayDungeonDialogue_Async
        ctx.R14 = 0x808BF5Du;
        Funcs.DisplayDungeonDialogue_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF5Cu)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL LugiaScreenFlash
        ctx.R14 = 0x808BF61u;
        Funcs.LugiaScreenFlash(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF60u)) return;
        // 0xC8 shifted left twice gives 0x320 (800) in R1; with R0 = R4 and R2 = 32, these are
        // SetupBossFightHP's arguments.
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        // MOV R1, #0xC8 ; set flags
        ctx.R1 = 0xC8u;
        // LSL R1, R1, #2
        ctx.R1 = ctx.R1 << 2;
        // ADD R0, R4, #0
        {
            uint a=ctx.R4, b=0u, res=(uint)(a+b); ctx.C=res<a; ctx.V=(int)((a^res)&(b^res))<0; ctx.R0=res;
        }
        // MOV R2, #0x20 ; set flags
        {
            uint res=32u;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.R2 = res;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL SetupBossFightHP
        ctx.R14 = 0x808BF6Du;
        Funcs.SetupBossFightHP(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF6Cu)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // MOV R0, #0x23 ; set flags
        {
            uint res=35u;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.R0 = res;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL DungeonStartNewBGM
        ctx.R14 = 0x808BF73u;
        Funcs.DungeonStartNewBGM(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF72u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // ADD R0, R6, #0
        ctx.R0 = ctx.R6;
        // ADD R0, #12
        {
            // ShiftCameraToPosition receives R0 = R6 + 12 (the CutsceneGetLeader result plus 12)
            // and R1 = 16.
            uint a=ctx.R0, b=12u, res=(uint)(a+b); ctx.C=res<a; ctx.V=(int)((a^res)&(b^res))<0; ctx.R0=res;
        }
        // MOV R1, #0x10 ; set flags
        {
            uint res=16u;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.R1 = res;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // BL ShiftCameraToPosition
        ctx.R14 = 0x808BF7Du;
        Funcs.ShiftCameraToPosition(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BF7Cu)) return;
        }
        // Both arms join here. SP must first move past the 4-byte argument slot so that the POP
        // lands on the saved R4-R6.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
        // ADD SP, #4
        ctx.R13 += 4u;
        // POP {r4-r6}
        {
            // All three saved words are read before any register changes; SP then rises by 12 and
            // points at the saved R14.
            uint _spbase = ctx.R13;
            uint _r4 = Memory.Read32(_spbase + 0u, 0x47004700u);
            uint _r5 = Memory.Read32(_spbase + 4u, 0x47004700u);
            uint _r6 = Memory.Read32(_spbase + 8u, 0x47004700u);
            ctx.R4 = _r4;
            ctx.R5 = _r5;
            ctx.R6 = _r6;
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_spbase, 3);
            ctx.R13 = _spbase + 12u;
        }
        // POP {r0}; BX R0
        {
            uint _pcaddr = ctx.R13;
            // The saved R14 is popped into R0, so R0 holds the return target rather than any
            // result when the routine exits.
            ctx.R0 = Memory.Read32(_pcaddr, 0x5E885E88u);
            ctx.R13 = _pcaddr + 4u;
            uint _pc = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_pc, (_pc & 1u) != 0u);
            // A target equal to ra just returns. Otherwise, targets from 0x808BE96 up to 0x808BF9F
            // throw JumpError, and anything else goes to IndirectJump.
            if ((_pc & ~1u) != ra) {
                if ((_pc & ~1u) >= 0x808BE96u && (_pc & ~1u) < 0x808BFA0u) throw Recomp.JumpError("LugiaPreFightDialogue", 0x808BF82u, _pc);
                Recomp.IndirectJump(ctx, _pc);
            }
        }
    }
}
}
