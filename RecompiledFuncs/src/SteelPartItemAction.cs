/*
 * Logs one message for the caller. It pushes the return address, loads R1 from a word at a fixed
 * address, and calls LogMessageByIdWithPopupCheckUser_Async with the caller's R0. It then pops the
 * return address into R0 and returns through it, taking an indirect jump if it differs from the
 * caller's R14.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // SteelPartItemAction
        public static void SteelPartItemAction(RecompContext ctx) {
            // Return address with the mode bit cleared, compared against the popped address at
            // exit.
            uint __target = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint temp_r13 = ctx.R13;
                Memory.Write32(temp_r13 - 4u, ctx.R14);
                ctx.R13 = temp_r13 - 4u;
            }
            ctx.R1 = 135267368u;
            // R1 comes from memory at a fixed address; the caller's R0 passes through to the
            // logging call unchanged.
            ctx.R1 = Loads.Word(ctx.R1, 4192467427u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134516451u;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            // During an unwind that does not resume here, the frame returns before popping R14.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134516450u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint temp_r13 = ctx.R13;
                ctx.R0 = Memory.Read32(temp_r13 + 0u, 0u);
                ctx.R13 = temp_r13 + 4u;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            if ((ctx.R0 & ~1u) != __target) {
                // Rejects return targets that land inside this function's 18 addresses, 134516442
                // to 134516459. Lower addresses wrap to large unsigned values and are not
                // rejected.
                if ((ctx.R0 & ~1u) - 134516442u < 18u) {
                    throw Recomp.JumpError("SteelPartItemAction", 134516452u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
