/*
 * Has sub_80144A4 fill a word on the stack, and acts only when the call returns zero in R0. The
 * stored word is reduced to 0 or 1 and written as a word at offset 176 of the block Loads.Word
 * returns for 33797120. It is also written as a byte at offset 11 of the block reached from
 * 33797228. Then sub_8099690 is called with R0 = 0 and 4 is written to offset 52. A nonzero return
 * skips straight to the return.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        #region Function: SetPlayerGender

        public static void SetPlayerGender(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            Memory.Write32(stack - 4u, ctx.R14);
            ctx.R13 = stack - 4u;
            // Reserves one word; R0 passes its address to sub_80144A4 as the slot to fill.
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134465943u;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134465942u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            // Nonzero R0 from sub_80144A4 means nothing is written.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R13, 3506819333u);
                ctx.Z = ctx.R1 == 0u;
                // Worked example: a slot value of 5 takes this branch and R1 becomes 1. A value of
                // 0 takes the else branch, where R1 is already 0, so only 0 or 1 is stored.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = 33797120u;
                    ctx.R0 = Loads.Word(ctx.R0, 553722113u);
                    uint genderAddress = ctx.R0 + 176u;
                    ctx.C = genderAddress < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ genderAddress) & (176u ^ genderAddress)) < 0;
                    ctx.R0 = genderAddress;
                    ctx.R1 = 1u;
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = 33797120u;
                    ctx.R0 = Loads.Word(ctx.R0, 3758481413u);
                    uint genderAddress = ctx.R0 + 176u;
                    ctx.C = genderAddress < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ genderAddress) & (176u ^ genderAddress)) < 0;
                    ctx.R0 = genderAddress;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 3, 0);
                // The same 0 or 1 goes in as a word here and as a byte at offset 11 below.
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R0 = 33797228u;
                ctx.R0 = Loads.Word(ctx.R0, 536879104u);
                Memory.Write8(ctx.R0 + 11u, (byte)ctx.R1);
                ctx.R0 = 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134465987u;
                // R0 = 0 is the only argument set up for sub_8099690.
                Funcs.sub_8099690(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134465986u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                ctx.R0 = 33797120u;
                ctx.R1 = Loads.Word(ctx.R0, 1665688392u);
                ctx.R0 = 4u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                // 4 at offset 52 is written only on the zero-return path, after sub_8099690
                // returns.
                Memory.Write32(ctx.R1 + 52u, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Drops the one-word slot before popping the saved R14 into R0.
            ctx.R13 = ctx.R13 + 4u;
            ctx.R0 = Memory.Read32(ctx.R13, 3019944960u);
            ctx.R13 = ctx.R13 + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress) {
                // A popped target within this function's own 74 bytes throws JumpError; any other
                // mismatch goes to IndirectJump.
                if ((target & ~1u) - 134465934u < 74u) {
                    throw Recomp.JumpError("SetPlayerGender", 134465998u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        #endregion
    }
}
