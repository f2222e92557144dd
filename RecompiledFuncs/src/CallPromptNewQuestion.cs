/*
 * Calls PromptNewQuestion as a nested call, then writes 2 to offset 52 of the block whose pointer
 * Loads.Word returns for 33797120. Registers, stack and cycle count are kept in step throughout.
 * R14 is pushed on entry and popped into R0 on exit, and that popped value decides where control
 * goes.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        #region Function: CallPromptNewQuestion

        public static void CallPromptNewQuestion(RecompContext ctx) {
            // Caller's return point with its low bit cleared, matched against the popped value at
            // the end.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            Memory.Write32(stack - 4u, ctx.R14);
            ctx.R13 = stack - 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134465807u;
            Funcs.PromptNewQuestion(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134465806u)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 2, 1);
            ctx.R0 = 33797120u;
            ctx.R1 = Loads.Word(ctx.R0, 1665688392u);
            ctx.R0 = 2u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            Memory.Write32(ctx.R1 + 52u, ctx.R0);
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry return point simply returns. One inside this function's
            // own 22-byte range throws JumpError, and any other goes to IndirectJump.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 134465802u < 22u) {
                    throw Recomp.JumpError("CallPromptNewQuestion", 134465816u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        #endregion
    }
}
