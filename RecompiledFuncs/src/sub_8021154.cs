/*
 * Passes sub_80144A4 the address of a 4-byte stack slot in R0. Only when that call returns exactly
 * 4, it loads the word at 0x203B27C, then the word 8 bytes past that address, and calls
 * sub_801FDA8 with it in R0. The link register is pushed on entry and popped into R0 on exit. A
 * popped address matching the entry R14 returns normally, one inside this routine throws, and any
 * other becomes an indirect jump.
 */
using LibRecomp;
using AGBModern;
using System.Runtime.CompilerServices;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void sub_8021154(RecompContext ctx) {
            var original = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var sp = ctx.R13;
            Memory.Write32(sp - 4U, ctx.R14);
            ctx.R13 = sp - 4U;
            // The extra slot below the saved R14 is only handed to the callee; this method never
            // reads it.
            var raw_temp_ext_1 = ctx.R13 = ctx.R13 - 4U;
            ctx.R0 = raw_temp_ext_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802115fU;
            Funcs.sub_80144A4(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802115eU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var temp_0 = ctx.R0;
            var temp_1 = 4U;
            var temp_2 = temp_0 - temp_1;
            ctx.N = (int)temp_2 < 0;
            ctx.Z = temp_2 == 0U;
            ctx.C = temp_0 >= temp_1;
            ctx.V = (int)((temp_0 ^ temp_1) & (temp_0 ^ temp_2)) < 0;
            // Z comes from R0 - 4, so only a result of 4 takes the call; 3 or 5 fall to the else
            // branch.
            if (ctx.Z) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                ctx.R0 = 0x203b27cU;
                ctx.R0 = Loads.Word(ctx.R0, 0xf7fef7feU);
                ctx.R0 = Loads.Word(ctx.R0 + 8U, 0xfe1efe1eU);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802116dU;
                Funcs.sub_801FDA8(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802116cU)) { return; }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Popping the slot first leaves R13 at the saved R14.
            var raw_temp_ext_1_1 = ctx.R13 = ctx.R13 + 4U;
            var rSp_4 = raw_temp_ext_1_1;
            ctx.R0 = Memory.Read32(rSp_4, 0U);
            ctx.R13 = raw_temp_ext_1_1 + 4U;
            var temp_3 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_3, (temp_3 & 1) != 0);
            if ((temp_3 & ~1U) != original) {
                // Addresses 0x8021156 through 0x8021177 count as inside this routine and throw.
                if ((temp_3 & ~1U) - 0x8021156U < 34U) {
                    throw Recomp.JumpError("sub_8021154", 0x8021170U, temp_3);
                }
                Recomp.IndirectJump(ctx, temp_3);
            }
        }
    }
}
