/*
 * Runs a fixed cutscene sequence with one branch. It keeps CutsceneGetLeader's result in R5 and
 * GetEntityFromMonsterBehavior's result for R0 = 28 in R4, then calls DungeonStopBGM, sub_80854D4
 * and sub_8085930 with R0 = 4. HasRecruitedMon with R0 = 410 chooses the branch: a zero low byte
 * sets the byte at offset 7 of the address held in the word at 33797144 and calls
 * SetFacingDirection, otherwise HandleFaint_Async runs. Both paths then pass two halfwords from R5
 * to sub_8085860, give sub_803F878 the camera X and a Y lowered by 4096, and call
 * CopyMonsterNameToBuffer twice. R4 and R5 are saved on entry and restored before the return
 * check.
 */
using AGBModern;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
namespace RecompiledFuncs;
public static partial class Funcs // Methods for Funcs.
{
    public static partial class Original // Original methods from recompilation. These may call recompiled code.
    {
        public static void sub_808C10C(LibRecomp.RecompContext ctx)
        {
            uint retaddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            { // push {r4, r5, lr}
                var def_R13_t0 = ctx.R13;
                var x = def_R13_t0 - 12;
                Memory.Write32(x, ctx.R4);
                Memory.Write32(x + 4, ctx.R5);
                Memory.Write32(x + 8, ctx.R14);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(x, 3);
                ctx.R13 = def_R13_t0 - 12;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134791443;

            Funcs.CutsceneGetLeader(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791442)) return;


            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Adding zero copies CutsceneGetLeader's result into R5. Under the ARM calling
            // convention the callees below preserve R5, so it is still valid when its halfwords
            // are read after the branch.
            var def_R0_t1 = ctx.R0;
            var def_R5_t1a = 0u;
            var def_R5_t1b = def_R0_t1 + def_R5_t1a;
            ctx.C = def_R5_t1b < def_R0_t1;
            ctx.V = (int)((def_R0_t1 ^ def_R5_t1b) & (def_R5_t1a ^ def_R5_t1b)) < 0;
            ctx.R5 = def_R5_t1b;
            {
                var def_R0_t1c = 28u;
                ctx.N = (int)def_R0_t1c < 0;
                ctx.Z = def_R0_t1c == 0;
                ctx.R0 = def_R0_t1c;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134791451;

            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791450)) return;


            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The result for R0 = 28 stays in R4 for whichever branch call follows; R4 is reused
            // for other values afterwards.
            var def_R0_t2 = ctx.R0;
            {
                var def_R4_t3a = 0u;
                var def_R4_t3 = def_R0_t2 + def_R4_t3a;
                ctx.N = (int)def_R4_t3 < 0;
                ctx.Z = def_R4_t3 == 0;
                ctx.C = def_R4_t3 < def_R0_t2;
                ctx.V = (int)((def_R0_t2 ^ def_R4_t3) & (def_R4_t3a ^ def_R4_t3)) < 0;
                ctx.R4 = def_R4_t3;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134791457;

            Funcs.DungeonStopBGM(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791456)) return;


            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134791461;

            Funcs.sub_80854D4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791460)) return;


            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                var def_R0_t4 = 4u;
                ctx.N = (int)def_R0_t4 < 0;
                ctx.Z = def_R0_t4 == 0;
                ctx.R0 = def_R0_t4;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134791467;

            Funcs.sub_8085930(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791466)) return;


            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 205 shifted left by 1 gives 410, the same value later passed as R1 to the first
            // CopyMonsterNameToBuffer call.
            ctx.R0 = 205;
            {
                var def_R0_t5 = ctx.R0 << 1;
                ctx.N = (int)def_R0_t5 < 0;
                ctx.Z = def_R0_t5 == 0;
                ctx.C = (ctx.R0 & 0x80000000) != 0;
                ctx.R0 = def_R0_t5;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134791475;

            Funcs.HasRecruitedMon(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791474)) return;


            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result is tested: the shift by 24 gives zero exactly when
            // that byte is 0, so a return of 256 also counts as zero.
            var def_R0_t6 = ctx.R0 << 24;
            ctx.R0 = def_R0_t6;
            {
                var cond_t7 = def_R0_t6 == 0;
                ctx.Z = cond_t7;
                if (cond_t7)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                    ctx.R0 = 33797144;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 1908961736u);
                    ctx.R0 = 1;
                    // Writes 1 to the same byte that sub_808C0CC clears, then calls
                    // SetFacingDirection with R0 = the entity in R4 and R1 = 0.
                    Memory.Write8(ctx.R1 + 7, (byte)ctx.R0);
                    var def_R4_t12 = ctx.R4;
                    var def_R4_t13 = 0u;
                    var def_R4_t14 = def_R4_t12 + def_R4_t13;
                    ctx.C = def_R4_t14 < def_R4_t12;
                    ctx.V = (int)((def_R4_t12 ^ def_R4_t14) & (def_R4_t13 ^ def_R4_t14)) < 0;
                    ctx.R0 = def_R4_t14;
                    var def_R1_t15 = 0u;
                    ctx.N = (int)def_R1_t15 < 0;
                    ctx.Z = def_R1_t15 == 0;
                    ctx.R1 = def_R1_t15;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134791511;

                    Funcs.SetFacingDirection(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791510)) return;
                }
                else
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // 135 shifted left by 2 gives R1 = 540 for HandleFaint_Async, alongside R0 =
                    // the entity in R4 and R2 = 0.
                    ctx.R1 = 135;
                    ctx.R1 = ctx.R1 << 2;
                    var def_R4_t8 = ctx.R4;
                    var def_R4_t9 = 0u;
                    var def_R4_t10 = def_R4_t8 + def_R4_t9;
                    ctx.C = def_R4_t10 < def_R4_t8;
                    ctx.V = (int)((def_R4_t8 ^ def_R4_t10) & (def_R4_t9 ^ def_R4_t10)) < 0;
                    ctx.R0 = def_R4_t10;
                    var def_R2_t11 = 0u;
                    ctx.N = (int)def_R2_t11 < 0;
                    ctx.Z = def_R2_t11 == 0;
                    ctx.R2 = def_R2_t11;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134791493;

                    Funcs.HandleFaint_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791492)) return;


                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // Both branches continue here.
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 3, 0, 2);
            ctx.R1 = 4;
            // Reads signed 16-bit values at offsets 4 and 6 of the object in R5 into R0 and R1. R2
            // keeps the 6 used as the second offset, so sub_8085860 also receives R2 = 6.
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
            var def_R1_t16 = 6u;
            ctx.N = (int)def_R1_t16 < 0;
            ctx.Z = def_R1_t16 == 0;
            ctx.R2 = def_R1_t16;
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R5 + def_R1_t16, 4219468671u);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134791523;

            Funcs.sub_8085860(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791522)) return;


            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134791527;

            Funcs.GetCameraXPos(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791526)) return;


            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // GetCameraXPos's result moves to R4 because the next call returns its own result in
            // R0.
            var def_R0_t17 = ctx.R0;
            {
                var def_R4_t18 = def_R0_t17;
                var def_R4_t19 = 0u;
                var def_R4_t20 = def_R4_t18 + def_R4_t19;
                ctx.N = (int)def_R4_t20 < 0;
                ctx.Z = def_R4_t20 == 0;
                ctx.C = def_R4_t20 < def_R4_t18;
                ctx.V = (int)((def_R4_t18 ^ def_R4_t20) & (def_R4_t19 ^ def_R4_t20)) < 0;
                ctx.R4 = def_R4_t20;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134791533;

            Funcs.GetCameraYPos(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791532)) return;


            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            var def_R0_t21 = ctx.R0;
            ctx.R1 = def_R0_t21;
            // 4294963200 equals 2^32 − 4096, so the addition lowers the Y position by 4096 with
            // 32-bit wraparound, e.g. Y = 10000 gives 5904. R0 then takes the X kept in R4.
            ctx.R0 = 4294963200;
            ctx.R1 = ctx.R1 + ctx.R0;
            var def_R4_t22 = ctx.R4;
            var def_R4_t23 = 0u;
            var def_R4_t24 = def_R4_t22 + def_R4_t23;
            ctx.N = (int)def_R4_t24 < 0;
            ctx.Z = def_R4_t24 == 0;
            ctx.C = def_R4_t24 < def_R4_t22;
            ctx.V = (int)((def_R4_t22 ^ def_R4_t24) & (def_R4_t23 ^ def_R4_t24)) < 0;
            ctx.R0 = def_R4_t24;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134791545;

            Funcs.sub_803F878(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791544)) return;


            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            // R4 holds the first destination address; the code relies on R4 surviving the call to
            // derive the second destination from it.
            ctx.R4 = 33742904;
            ctx.R1 = 205;
            ctx.R1 = ctx.R1 << 1;
            var def_R4_t25 = ctx.R4;
            var def_R4_t26 = 0u;
            var def_R4_t27 = def_R4_t25 + def_R4_t26;
            ctx.N = (int)def_R4_t27 < 0;
            ctx.Z = def_R4_t27 == 0;
            ctx.C = def_R4_t27 < def_R4_t25;
            ctx.V = (int)((def_R4_t25 ^ def_R4_t27) & (def_R4_t26 ^ def_R4_t27)) < 0;
            ctx.R0 = def_R4_t27;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134791557;

            Funcs.CopyMonsterNameToBuffer(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791556)) return;


            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            {
                // The second destination is 80 bytes past the first, with R1 = 411, one more than
                // the first call's 410.
                var def_R4_t28 = ctx.R4 + 80;
                ctx.R4 = def_R4_t28;
                ctx.R1 = 411;
                var def_R4_t29 = 0u;
                var def_R4_t30 = def_R4_t28 + def_R4_t29;
                ctx.N = (int)def_R4_t30 < 0;
                ctx.Z = def_R4_t30 == 0;
                ctx.C = def_R4_t30 < def_R4_t28;
                ctx.V = (int)((def_R4_t28 ^ def_R4_t30) & (def_R4_t29 ^ def_R4_t30)) < 0;
                ctx.R0 = def_R4_t30;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134791567;

            Funcs.CopyMonsterNameToBuffer(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791566)) return;


            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var def_R13_t31 = ctx.R13;
            var def_R13_t32 = def_R13_t31;
            // Restores R4 and R5 from the two lowest saved slots, with the same sequential
            // discount for two words, then pops the saved link word into R0 for the return check.
            ctx.R4 = Memory.Read32(def_R13_t32, 1191200512u);
            ctx.R5 = Memory.Read32(def_R13_t32 + 4, 1191200512u);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(def_R13_t32, 2);
            ctx.R13 = def_R13_t31 + 8;
            var def_R13_t33 = ctx.R13;
            var def_R13_t34 = def_R13_t33;
            ctx.R0 = Memory.Read32(def_R13_t34, 3021517848u);
            ctx.R13 = def_R13_t33 + 4;
            var def_R0_t35 = ctx.R0;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(def_R0_t35, (def_R0_t35 & 1u) != 0);
            // A mismatched target inside the 150-byte window from 134791438 throws JumpError; any
            // other is passed to IndirectJump.
            if ((def_R0_t35 & 0xFFFFFFFEu) != retaddr)
            {
                if ((def_R0_t35 & 0xFFFFFFFEu) - 134791438u < 150)
                {
                    throw LibRecomp.Recomp.JumpError(nameof(sub_808C10C), 134791570, def_R0_t35);
                }
                LibRecomp.Recomp.IndirectJump(ctx, def_R0_t35);
            }
        }
    }
}
