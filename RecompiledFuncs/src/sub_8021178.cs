/*
 * Reserves a 0x340-byte stack buffer and calls sub_808E218 with the buffer's address in R0 and, in
 * R1, the word at offset 0x10 of the word stored at 0x203B27C. It returns R0 = 1 when that call
 * leaves R0 = 0, otherwise 0. The link register is pushed before the buffer and popped into R1
 * after the buffer is released, so R0 keeps the result. A popped address other than the entry R14
 * throws if it lies inside this routine and is otherwise an indirect jump.
 */
using LibRecomp;
using AGBModern;
using System.Runtime.CompilerServices;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void sub_8021178(RecompContext ctx) {
            var original = ctx.R14 & ~1U;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 3, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var sp = ctx.R13;
            Memory.Write32(sp - 4U, ctx.R14);
            ctx.R13 = sp - 4U;
            // R4 is parked in R12 so it can carry the constant -0x340 and be restored right after
            // the add, so R4 ends as it began while R12 keeps R4's value.
            ctx.R12 = ctx.R4;
            ctx.R4 = 0xfffffcc0U;
            ctx.R13 = ctx.R13 + ctx.R4;
            ctx.R4 = ctx.R12;
            ctx.R0 = 0x203b27cU;
            ctx.R0 = Loads.Word(ctx.R0, 0x46684668U);
            ctx.R1 = Loads.Word(ctx.R0 + 0x10U, 0xf06df06dU);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802118fU;
            Funcs.sub_808E218(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802118eU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var temp_0 = ctx.R0;
            var temp_1 = 0U;
            var temp_2 = temp_0 - temp_1;
            ctx.Z = temp_2 == 0U;
            ctx.V = (int)((temp_0 ^ temp_1) & (temp_0 ^ temp_2)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1U;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R3 = 0xd0U;
            var temp_1_3 = ctx.R3 << 2;
            ctx.N = (int)temp_1_3 < 0;
            ctx.Z = temp_1_3 == 0U;
            // As a left shift by 2, carry takes bit 30 of 0xD0, which is clear.
            ctx.C = (ctx.R3 & 0x40000000U) != 0U;
            ctx.R3 = temp_1_3;
            // 0xD0 << 2 is 0x340, exactly undoing the earlier reservation before the pop.
            var temp_1_4 = ctx.R13 + ctx.R3;
            ctx.R13 = temp_1_4;
            var raw_temp_ext_2 = temp_1_4;
            var rSp_3 = raw_temp_ext_2;
            ctx.R1 = Memory.Read32(rSp_3, 0xb570b570U);
            ctx.R13 = raw_temp_ext_2 + 4U;
            var temp_3 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_3, (temp_3 & 1) != 0);
            if ((temp_3 & ~1U) != original) {
                // Throwing range: 0x802117A through 0x80211AB.
                if ((temp_3 & ~1U) - 0x802117aU < 50U) {
                    throw Recomp.JumpError("sub_8021178", 0x80211aaU, temp_3);
                }
                Recomp.IndirectJump(ctx, temp_3);
            }
        }
    }
}
