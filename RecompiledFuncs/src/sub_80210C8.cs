/*
 * Calls sub_801F890, and when it leaves R0 equal to 2 or 3 also calls sub_801F8D0 and then
 * sub_801FDA8 with R0 = 0x1f. The link register is pushed on entry and popped into R0 on exit. If
 * the popped address equals the entry R14, the method simply returns; if it lies inside this
 * routine it throws; any other address becomes an indirect jump. Each call sets R14 to its resume
 * address with bit 0 set, and an unwinding callee makes this method return early unless resuming
 * at that address succeeds.
 */
using LibRecomp;
using AGBModern;
using System.Runtime.CompilerServices;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void sub_80210C8(RecompContext ctx) {
            var original = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var sp = ctx.R13;
            Memory.Write32(sp - 4U, ctx.R14);
            ctx.R13 = sp - 4U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80210cfU;
            Funcs.sub_801F890(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80210ceU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var temp_0 = ctx.R0;
            var temp_1 = 1U;
            var temp_2 = temp_0 - temp_1;
            ctx.N = (int)temp_2 < 0;
            ctx.Z = temp_2 == 0U;
            ctx.C = temp_0 >= temp_1;
            ctx.V = (int)((temp_0 ^ temp_1) & (temp_0 ^ temp_2)) < 0;
            // Unsigned R0 - 1 leaves C clear for R0 = 0 and sets Z for R0 = 1, so 0 and 1 skip
            // both calls.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var temp_0_1 = ctx.R0;
                var temp_1_1 = 3U;
                var temp_2_1 = temp_0_1 - temp_1_1;
                ctx.N = (int)temp_2_1 < 0;
                ctx.Z = temp_2_1 == 0U;
                ctx.C = temp_0_1 >= temp_1_1;
                ctx.V = (int)((temp_0_1 ^ temp_1_1) & (temp_0_1 ^ temp_2_1)) < 0;
                // C set with Z clear means R0 > 3 unsigned, so only 2 and 3 reach the calls. R0 =
                // 5 gives 5 - 3 = 2 and skips, while R0 = 2 wraps below zero, clears C and falls
                // through.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80210dbU;
                    Funcs.sub_801F8D0(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80210daU)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    var temp_1_3 = 0x1fU;
                    ctx.N = (int)temp_1_3 < 0;
                    ctx.Z = temp_1_3 == 0U;
                    ctx.R0 = temp_1_3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80210e1U;
                    Funcs.sub_801FDA8(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80210e0U)) { return; }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var sp_1 = ctx.R13;
            var rSp_4 = sp_1;
            ctx.R0 = Memory.Read32(rSp_4, 0xb500b500U);
            ctx.R13 = sp_1 + 4U;
            var temp_3 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_3, (temp_3 & 1) != 0);
            if ((temp_3 & ~1U) != original) {
                // Unsigned subtraction makes addresses below 0x80210CA wrap high, so only targets
                // from 0x80210CA through 0x80210E3 count as inside this routine and throw.
                if ((temp_3 & ~1U) - 0x80210caU < 26U) {
                    throw Recomp.JumpError("sub_80210C8", 0x80210e2U, temp_3);
                }
                Recomp.IndirectJump(ctx, temp_3);
            }
        }
    }
}
