/*
 * Plays a fixed scripted sequence on emulated CPU state: it fetches the results of
 * CutsceneGetLeader and GetEntityFromMonsterBehavior, then alternates DungeonWaitFrames_Async
 * calls with dialogue, a screen flash, BGM stop, a sound effect and helper calls, and ends with
 * SetupBossFightHP and ShiftCameraToPosition. Each call follows the same pattern: arguments go in
 * ctx.R0–R2, R14 gets the resume address with bit 0 set, the callee runs, and the unwinding check
 * decides whether to continue. Instruction costs accumulate in Scheduler.Cycles. R4 and R5 are
 * pushed on the emulated stack at entry and popped at exit; between, R4 holds the
 * CutsceneGetLeader result and R5 the entity result.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        public static void GroudonReFightDialogue(RecompContext ctx) { // Address: 0x8088A9E
            // Bit 0 of the incoming link register is the instruction-set state bit, so it is
            // masked off here to let the exit compare only the address part of the popped return
            // value.
            uint saved_r14 = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Pending scheduler events run once, at entry, before any register or memory is
            // changed.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            var r13 = ctx.R13;
            var lr1 = ctx.R14;
            // Emulates a three-word push: R4 lands at the lowest address, then R5, then the link
            // register, and R13 drops by 12 before the writes.
            ctx.R13 -= 12;
            Memory.Write32(r13 - 12, ctx.R4);
            Memory.Write32(r13 - 8, ctx.R5);
            Memory.Write32(r13 - 4, lr1);
            // Three consecutive stores are cheaper than three separate ones, so the sequential
            // saving is subtracted from the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13 - 12, 3);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The resume address is one past the call site with bit 0 set, so a callee returning
            // through R14 stays in the same instruction state.
            ctx.R14 = 0x8088AA2 + 1;
            Funcs.CutsceneGetLeader(ctx);
            // If the callee is unwinding, execution continues here only when TryResumeAt accepts
            // this address; otherwise the method returns at once and the unwind carries on to its
            // caller.
            if (IsUnwinding && !TryResumeAt(0x8088AA2)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Adding zero copies R0 into R4; C and V always come out false, since the sum never
            // wraps and R0 XOR sum is zero, while N and Z are left as they were.
            var var_add_r0_0x0_r4 = ctx.R0 + (uint)0x0;
            ctx.C = var_add_r0_0x0_r4 < ctx.R0;
            ctx.V = (((ctx.R0 ^ var_add_r0_0x0_r4) & (0x0 ^ var_add_r0_0x0_r4)) >> 31) != 0;
            ctx.R4 = var_add_r0_0x0_r4;
            var var_mov_r0_0b1110 = (uint)0b1110;
            ctx.N = ((int)var_mov_r0_0b1110) < 0;
            ctx.Z = var_mov_r0_0b1110 == 0;
            ctx.R0 = var_mov_r0_0b1110;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088AAA + 1;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088AAA)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The entity result is kept in R5 because it is passed again later to sub_8086A54 and
            // SetupBossFightHP.
            var var_add_r0_0x0_r5 = ctx.R0 + (uint)0x0;
            ctx.C = var_add_r0_0x0_r5 < ctx.R0;
            ctx.V = (((ctx.R0 ^ var_add_r0_0x0_r5) & (0x0 ^ var_add_r0_0x0_r5)) >> 31) != 0;
            ctx.R5 = var_add_r0_0x0_r5;
            // All three argument registers are set to 1 for sub_8086838; only the last move
            // updates N and Z.
            ctx.R0 = (uint)0x1;
            ctx.R1 = (uint)0x1;
            var var_mov_r2_0x1 = (uint)0x1;
            ctx.N = ((int)var_mov_r2_0x1) < 0;
            ctx.Z = var_mov_r2_0x1 == 0;
            ctx.R2 = var_mov_r2_0x1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088AB6 + 1;
            Funcs.sub_8086838(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088AB6)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088ABA + 1;
            Funcs.sub_808680C(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088ABA)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Wait call with R0 = 60 and R1 = 70; later waits use the same R1 = 70 with R0 = 10,
            // 30 or 60.
            ctx.R0 = (uint)0x3C;
            var var_mov_r1_0x46 = (uint)0x46;
            ctx.N = ((int)var_mov_r1_0x46) < 0;
            ctx.Z = var_mov_r1_0x46 == 0;
            ctx.R1 = var_mov_r1_0x46;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088AC2 + 1;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088AC2)) return;
            // This step costs one extra cycle plus a data fetch, then loads a 32-bit pointer
            // constant into R0 as the dialogue argument.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x8103188;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088AC8 + 1;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088AC8)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = (uint)0xA;
            var var_mov_r1_0x46_1 = (uint)0x46;
            ctx.N = ((int)var_mov_r1_0x46_1) < 0;
            ctx.Z = var_mov_r1_0x46_1 == 0;
            ctx.R1 = var_mov_r1_0x46_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088AD0 + 1;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088AD0)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088AD4 + 1;
            Funcs.GroudonScreenFlash(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088AD4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = (uint)0x1E;
            var var_mov_r1_0x46_2 = (uint)0x46;
            ctx.N = ((int)var_mov_r1_0x46_2) < 0;
            ctx.Z = var_mov_r1_0x46_2 == 0;
            ctx.R1 = var_mov_r1_0x46_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088ADC + 1;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088ADC)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x8103228;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088AE2 + 1;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088AE2)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = (uint)0xA;
            var var_mov_r1_0x46_3 = (uint)0x46;
            ctx.N = ((int)var_mov_r1_0x46_3) < 0;
            ctx.Z = var_mov_r1_0x46_3 == 0;
            ctx.R1 = var_mov_r1_0x46_3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088AEA + 1;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088AEA)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x8103310;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088AF0 + 1;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088AF0)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = (uint)0xA;
            var var_mov_r1_0x46_4 = (uint)0x46;
            ctx.N = ((int)var_mov_r1_0x46_4) < 0;
            ctx.Z = var_mov_r1_0x46_4 == 0;
            ctx.R1 = var_mov_r1_0x46_4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088AF8 + 1;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088AF8)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088AFC + 1;
            Funcs.sub_808682C(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088AFC)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = (uint)0x3C;
            var var_mov_r1_0x46_5 = (uint)0x46;
            ctx.N = ((int)var_mov_r1_0x46_5) < 0;
            ctx.Z = var_mov_r1_0x46_5 == 0;
            ctx.R1 = var_mov_r1_0x46_5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088B04 + 1;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088B04)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088B08 + 1;
            Funcs.DungeonStopBGM(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088B08)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Shifting 0xFD left by one gives 0x1FA, or 506, as the PlaySoundEffect argument; C
            // becomes 0 because bit 31 of 0xFD is clear.
            ctx.R0 = (uint)0xFD;
            var var_lsl_r0_r0_0x1 = ctx.R0 << 0x1;
            ctx.N = ((int)var_lsl_r0_r0_0x1) < 0;
            ctx.Z = var_lsl_r0_r0_0x1 == 0;
            ctx.C = ((ctx.R0 >> (int)(32 - 0x1)) & 1) != 0;
            ctx.R0 = var_lsl_r0_r0_0x1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088B10 + 1;
            Funcs.PlaySoundEffect(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088B10)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088B14 + 1;
            Funcs.sub_8086738(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088B14)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x8103340;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088B1A + 1;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088B1A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = (uint)0xA;
            var var_mov_r1_0x46_6 = (uint)0x46;
            ctx.N = ((int)var_mov_r1_0x46_6) < 0;
            ctx.Z = var_mov_r1_0x46_6 == 0;
            ctx.R1 = var_mov_r1_0x46_6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088B22 + 1;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088B22)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The entity in R5 is copied into R0, so the callee gets the pointer returned by
            // GetEntityFromMonsterBehavior.
            var var_add_r0_r5_0x0 = ctx.R5 + (uint)0x0;
            ctx.N = ((int)var_add_r0_r5_0x0) < 0;
            ctx.Z = var_add_r0_r5_0x0 == 0;
            ctx.C = var_add_r0_r5_0x0 < ctx.R5;
            ctx.V = (((ctx.R5 ^ var_add_r0_r5_0x0) & (0x0 ^ var_add_r0_r5_0x0)) >> 31) != 0;
            ctx.R0 = var_add_r0_r5_0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088B28 + 1;
            Funcs.sub_8086A54(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088B28)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R0 = 4 is the only argument set up for sub_8085930.
            var var_mov_r0_0x4 = (uint)0x4;
            ctx.N = ((int)var_mov_r0_0x4) < 0;
            ctx.Z = var_mov_r0_0x4 == 0;
            ctx.R0 = var_mov_r0_0x4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088B2E + 1;
            Funcs.sub_8085930(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088B2E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088B32 + 1;
            Funcs.sub_8086764(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088B32)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // SetupBossFightHP gets R0 = the entity, R1 = 0xFA shifted left by one (500) and R2 =
            // 11; the shift result is written directly without touching flags.
            var var_mov_r1_0xFA = (uint)0xFA;
            ctx.R1 = var_mov_r1_0xFA << 0x1;
            var var_add_r0_r5_0x0_1 = ctx.R5 + (uint)0x0;
            ctx.C = var_add_r0_r5_0x0_1 < ctx.R5;
            ctx.V = (((ctx.R5 ^ var_add_r0_r5_0x0_1) & (0x0 ^ var_add_r0_r5_0x0_1)) >> 31) != 0;
            ctx.R0 = var_add_r0_r5_0x0_1;
            var var_mov_r2_0xB = (uint)0xB;
            ctx.N = ((int)var_mov_r2_0xB) < 0;
            ctx.Z = var_mov_r2_0xB == 0;
            ctx.R2 = var_mov_r2_0xB;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088B3E + 1;
            Funcs.SetupBossFightHP(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088B3E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R4 is advanced by 12 before being passed, so the camera call receives the leader
            // pointer plus 12; for example a result of 0x2000000 passes 0x200000C, with R1 = 16.
            ctx.R4 += (uint)12;
            var var_mov_r0_r4 = ctx.R4;
            var var_add_r0_0x0 = var_mov_r0_r4 + (uint)0x0;
            ctx.C = var_add_r0_0x0 < var_mov_r0_r4;
            ctx.V = (((var_mov_r0_r4 ^ var_add_r0_0x0) & (0x0 ^ var_add_r0_0x0)) >> 31) != 0;
            ctx.R0 = var_add_r0_0x0;
            var var_mov_r1_0x10 = (uint)0x10;
            ctx.N = ((int)var_mov_r1_0x10) < 0;
            ctx.Z = var_mov_r1_0x10 == 0;
            ctx.R1 = var_mov_r1_0x10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088B48 + 1;
            Funcs.ShiftCameraToPosition(ctx);
            if (IsUnwinding && !TryResumeAt(0x8088B48)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and R5 from where the entry push stored them, restoring the caller's values,
            // and moves R13 up by 8.
            var r13_1 = ctx.R13;
            ctx.R4 = Memory.Read32(r13_1, 0x47004700);
            ctx.R5 = Memory.Read32(r13_1 + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_1, 2);
            ctx.R13 = r13_1 + 8;
            // The saved link register is popped into R0, so R0 holds the return address afterwards
            // rather than any callee result.
            var r13_2 = ctx.R13;
            ctx.R0 = Memory.Read32(r13_2, 0x0);
            ctx.R13 = r13_2 + 4;
            var popRet = ctx.R0;
            // Jump cost depends on the target and on bit 0, which selects the instruction state of
            // the destination.
            Scheduler.Cycles += CPUTiming.JumpCycles(popRet, (popRet & 1) != 0);
            // When the popped address matches the entry link register, the method just returns to
            // its C# caller; only a changed return address needs special handling.
            if (((popRet & 0xFFFFFFFE)) != saved_r14) {
                // Unsigned subtraction makes addresses below the start wrap to large values, so
                // only targets inside this method's range (start to start + 0xC2) throw; for
                // example 0x8088AA3 masks to 0x8088AA2, offset 4, and throws.
                if (((popRet & 0xFFFFFFFE)) - 0x8088A9Eu < 0xC2) { throw JumpError("GroudonReFightDialogue", 0x8088B4C, popRet);}
                // Any other mismatched address is handed to IndirectJump, which receives both the
                // context and the full popped value including bit 0.
                IndirectJump(ctx, popRet);
            }
        }
    }
}
}
