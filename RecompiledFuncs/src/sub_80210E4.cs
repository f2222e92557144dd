/*
 * Passes sub_80144A4 a pointer to a fresh 4-byte stack slot in R0. Only when that call returns R0
 * = 0 does it read the slot back and act on the value. A value of 0x10 loads the word at
 * 0x203B27C, passes that word plus 0x24 in R0 and the word at its offset 0x18 in R1 to
 * RemoveLinkSequenceFromMoves8, then calls sub_801FDA8 with 0x23. Values 1 and 0x11 call
 * sub_801FDA8 with 0x1f, and any other value does nothing. On exit the slot and the pushed link
 * register are released and the return address is popped into R0.
 */
using LibRecomp;
using AGBModern;
using System.Runtime.CompilerServices;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void sub_80210E4(RecompContext ctx) {
            var original = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var sp = ctx.R13;
            Memory.Write32(sp - 4U, ctx.R14);
            ctx.R13 = sp - 4U;
            // Reserves a second slot below the saved R14 and hands its address to the callee in
            // R0. The slot is read back only on the zero-result path.
            var raw_temp_ext_2 = ctx.R13 = ctx.R13 - 4U;
            ctx.R0 = raw_temp_ext_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80210efU;
            Funcs.sub_80144A4(ctx);
            // Each call sets R14 to the resume address with bit 0 set. While unwinding, a failed
            // resume at the even address makes this method return at once.
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80210eeU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var temp_0 = ctx.R0;
            var temp_1 = 0U;
            var temp_2 = temp_0 - temp_1;
            ctx.N = (int)temp_2 < 0;
            ctx.Z = temp_2 == 0U;
            ctx.C = temp_0 >= temp_1;
            ctx.V = (int)((temp_0 ^ temp_1) & (temp_0 ^ temp_2)) < 0;
            // A nonzero result skips straight to the epilogue without reading the slot.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13, 0xd007d007U);
                var temp_0_1 = ctx.R0 - 0x10U;
                // Only Z is updated here, and it is set only for a slot value of exactly 0x10.
                ctx.Z = temp_0_1 == 0U;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 3, 1, 2);
                    ctx.R0 = 0x203b27cU;
                    ctx.R1 = Loads.Word(ctx.R0, 0x30243024U);
                    ctx.R0 = ctx.R1;
                    var temp_0_6 = ctx.R0;
                    var temp_1_6 = 0x24U;
                    var temp_2_6 = temp_0_6 + temp_1_6;
                    ctx.N = (int)temp_2_6 < 0;
                    ctx.Z = temp_2_6 == 0U;
                    ctx.C = temp_2_6 < temp_0_6;
                    ctx.V = (int)((temp_0_6 ^ ~temp_1_6) & (temp_0_6 ^ temp_2_6)) < 0;
                    ctx.R0 = temp_2_6;
                    // R1 still holds the word loaded from 0x203B27C, so this reads offset 0x18 of
                    // the same base while R0 carries base + 0x24.
                    ctx.R1 = Loads.Word(ctx.R1 + 0x18U, 0xfdf1fdf1U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8021117U;
                    Funcs.RemoveLinkSequenceFromMoves8(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021116U)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    var temp_0_7 = 0x23U;
                    ctx.N = (int)temp_0_7 < 0;
                    ctx.Z = temp_0_7 == 0U;
                    ctx.R0 = temp_0_7;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802111dU;
                    Funcs.sub_801FDA8(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802111cU)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var temp_0_2 = ctx.R0;
                    var temp_1_2 = 0x10U;
                    var temp_2_2 = temp_0_2 - temp_1_2;
                    ctx.N = (int)temp_2_2 < 0;
                    ctx.Z = temp_2_2 == 0U;
                    // C is not recomputed for this compare; only N, Z and V feed the signed
                    // greater-than test below.
                    ctx.V = (int)((temp_0_2 ^ temp_1_2) & (temp_0_2 ^ temp_2_2)) < 0;
                    bool matched;
                    // Z is always clear here because the value 0x10 took the branch above, so this
                    // splits on the signed value: greater than 0x10 tests for 0x11, smaller tests
                    // for 1. For example, -1 gives 0xFFFFFFEF with N set and V clear, goes to the
                    // test for 1 and does not match.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        var temp_0_4 = ctx.R0;
                        var temp_1_4 = 0x11U;
                        var temp_2_4 = temp_0_4 - temp_1_4;
                        ctx.N = (int)temp_2_4 < 0;
                        ctx.Z = temp_2_4 == 0U;
                        ctx.C = temp_0_4 >= temp_1_4;
                        ctx.V = (int)((temp_0_4 ^ temp_1_4) & (temp_0_4 ^ temp_2_4)) < 0;
                        matched = ctx.Z;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        var temp_0_3 = ctx.R0;
                        var temp_1_3 = 1U;
                        var temp_2_3 = temp_0_3 - temp_1_3;
                        ctx.N = (int)temp_2_3 < 0;
                        ctx.Z = temp_2_3 == 0U;
                        ctx.C = temp_0_3 >= temp_1_3;
                        ctx.V = (int)((temp_0_3 ^ temp_1_3) & (temp_0_3 ^ temp_2_3)) < 0;
                        matched = ctx.Z;
                    }
                    // matched holds Z from whichever compare ran, so only exactly 1 and 0x11 reach
                    // sub_801FDA8.
                    if (matched) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        var temp_0_9 = 0x1fU;
                        ctx.N = (int)temp_0_9 < 0;
                        ctx.Z = temp_0_9 == 0U;
                        ctx.R0 = temp_0_9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802112bU;
                        Funcs.sub_801FDA8(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802112aU)) { return; }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releasing the slot first leaves R13 at the saved R14, which the pop then reads.
            var raw_temp_ext_1 = ctx.R13 = ctx.R13 + 4U;
            var rSp_4 = raw_temp_ext_1;
            ctx.R0 = Memory.Read32(rSp_4, 0xb500b500U);
            ctx.R13 = raw_temp_ext_1 + 4U;
            var temp_3 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_3, (temp_3 & 1) != 0);
            if ((temp_3 & ~1U) != original) {
                // Unsigned wrap limits the throwing range to 0x80210E6 through 0x802112F.
                if ((temp_3 & ~1U) - 0x80210e6U < 74U) {
                    throw Recomp.JumpError("sub_80210E4", 0x802112eU, temp_3);
                }
                Recomp.IndirectJump(ctx, temp_3);
            }
        }
    }
}
