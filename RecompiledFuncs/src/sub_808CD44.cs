/*
 * Makes nine calls in a fixed order, passing arguments in R0 to R2. It keeps the first call's
 * result in R5 and the second's in R4, and pushes both registers with R14 on entry and restores
 * them before returning. Before each call, R14 is set to a resume address. After each call, the
 * method stops if an unwind is in progress and cannot resume at that point. Cycles for each
 * straight run of code are charged before the next call.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;
    
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_808CD44(RecompContext ctx) {
            uint NextFunc = ctx.R14 & 4294967294u;
            Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13_3 = ctx.R13;
            uint temp_r4_4 = ctx.R4;
            Memory.Write32(temp_r13_3 - 12u, temp_r4_4);
            uint temp_r5_3 = ctx.R5;
            Memory.Write32((temp_r13_3 - 12u) + 4u, temp_r5_3);
            uint temp_r14_1 = ctx.R14;
            Memory.Write32((temp_r13_3 - 12u) + 8u, temp_r14_1);
            Scheduler.Cycles -= SequentialSaving((temp_r13_3 - 12u), 3);
            ctx.R13 = temp_r13_3 - 12u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134794571u;
            // Branching to CutsceneGetLeader
            CutsceneGetLeader(ctx);
            // If an unwind is under way and TryResumeAt rejects the address just after this call,
            // the method returns at once and skips the rest of the sequence.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134794570u)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            // Adding 0 copies the first call's result into R5 while setting C and V. R5 is used
            // because the ARM calling convention treats R4 to R11 as preserved across calls.
            uint temp_r0 = ctx.R0;
            uint temp_r5_8 = 0u;
            uint var_r0 = temp_r0 + temp_r5_8;
            ctx.C = var_r0 < temp_r0;
            ctx.V = ((int)((temp_r0 ^ var_r0) & (temp_r5_8 ^ var_r0))) < ((int)0u);
            ctx.R5 = var_r0;
            uint var_r0_2 = 31u;
            ctx.N = (int)(var_r0_2) < ((int)0u);
            ctx.Z = var_r0_2 == 0u;
            ctx.R0 = var_r0_2;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134794579u;
            // Branching to GetEntityFromMonsterBehavior
            GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134794578u)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            // The second call's result is kept in R4 the same way and is later passed to
            // HandleFaint_Async as R0.
            uint temp_r0_3 = ctx.R0;
            uint temp_r4_2 = 0u;
            uint var_r0_3 = temp_r0_3 + temp_r4_2;
            ctx.C = var_r0_3 < temp_r0_3;
            ctx.V = ((int)((temp_r0_3 ^ var_r0_3) & (temp_r4_2 ^ var_r0_3))) < ((int)0u);
            ctx.R4 = var_r0_3;
            uint var_r0_4 = 114u;
            ctx.N = (int)(var_r0_4) < ((int)0u);
            ctx.Z = var_r0_4 == 0u;
            ctx.R0 = var_r0_4;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134794587u;
            // Branching to DungeonStartNewBGM
            DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134794586u)) {
                return;
            }
            // No register is set before sub_80854D4, so it receives the registers exactly as
            // DungeonStartNewBGM left them.
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134794591u;
            // Branching to sub_80854D4
            sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134794590u)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // R0 = 4 is the only argument set up for sub_8085930.
            uint var_r0_5 = 4u;
            ctx.N = (int)(var_r0_5) < ((int)0u);
            ctx.Z = var_r0_5 == 0u;
            ctx.R0 = var_r0_5;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134794597u;
            // Branching to sub_8085930
            sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134794596u)) {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 134769213u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134794603u;
            // Branching to sub_80855E4
            sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134794602u)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
            // These are the arguments for HandleFaint_Async: R0 is the value kept in R4, R1 is 135
            // shifted left by 2 (540), and R2 is 0.
            ctx.R1 = 135u;
            ctx.R1 = (uint)(ctx.R1 << 2);
            uint temp_r4_3 = ctx.R4;
            uint temp_r0_6 = 0u;
            uint var_r0_6 = temp_r4_3 + temp_r0_6;
            ctx.C = var_r0_6 < temp_r4_3;
            ctx.V = ((int)((temp_r4_3 ^ var_r0_6) & (temp_r0_6 ^ var_r0_6))) < ((int)0u);
            ctx.R0 = var_r0_6;
            uint var_r2 = 0u;
            ctx.N = (int)(var_r2) < ((int)0u);
            ctx.Z = var_r2 == 0u;
            ctx.R2 = var_r2;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134794615u;
            // Branching to HandleFaint_Async
            HandleFaint_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134794614u)) {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 4u;
            // R0 and R1 are the sign-extended halfwords at offsets 4 and 6 of the first call's
            // result, and R1 then has 3 subtracted. A stored 10 gives 7, while a stored 1 gives
            // 0xFFFFFFFE, that is −2.
            ctx.R0 = SignedHalfword((ctx.R5 + ctx.R1), 1588158121u);
            ctx.R2 = 6u;
            ctx.R1 = SignedHalfword((ctx.R5 + ctx.R2), 4160288760u);
            uint var_r1 = ctx.R1;
            uint var_r2_2 = 3u;
            uint var_r1_2 = var_r1 - var_r2_2;
            ctx.N = (int)(var_r1_2) < ((int)0u);
            ctx.Z = var_r1_2 == 0u;
            ctx.C = var_r1 >= var_r2_2;
            ctx.V = ((int)((var_r1 ^ var_r2_2) & (var_r1 ^ var_r1_2))) < ((int)0u);
            ctx.R1 = var_r1_2;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134794629u;
            // Branching to sub_8085860
            sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134794628u)) {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            // CopyMonsterNameToBuffer gets the address 33742904 in R0 and 130 << 1 = 260 in R1.
            // The shift's carry comes from bit 31 of 130, which is clear.
            ctx.R0 = 33742904u;
            ctx.R1 = 130u;
            uint var_r1_3 = ctx.R1 << 1;
            ctx.N = (int)(var_r1_3) < ((int)0u);
            ctx.Z = var_r1_3 == 0u;
            ctx.C = ((ctx.R1 & 2147483648u) != 0u);
            ctx.R1 = var_r1_3;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134794639u;
            // Branching to CopyMonsterNameToBuffer
            CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134794638u)) {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint temp_r13_4 = ctx.R13;
            // Restores R4 and R5, then pops the saved R14 into R0 and returns through it, so any
            // R0 left by CopyMonsterNameToBuffer is not passed back.
            ctx.R4 = Memory.Read32(temp_r13_4 + 0u, 1191200512u);
            ctx.R5 = Memory.Read32((temp_r13_4 + 0u) + 4u, 1191200512u);
            Scheduler.Cycles -= SequentialSaving((temp_r13_4 + 0u), 2);
            ctx.R13 = temp_r13_4 + 8u;
            uint temp_r13_6 = ctx.R13;
            ctx.R0 = Memory.Read32((temp_r13_6 + 0u), 1782409789u);
            ctx.R13 = temp_r13_6 + 4u;
            uint __target = ctx.R0;
            Scheduler.Cycles += JumpCycles(__target, (__target & 1u) != 0);
            if ((__target & ~1u) != NextFunc) {
                if ((__target & ~1u) is >= 134794566u and < 134794652u) {
                    throw Recomp.JumpError("sub_808CD44", 134794642u, __target);
                }
                Recomp.IndirectJump(ctx, __target);
            }

        }
    }
}
