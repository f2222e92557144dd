/*
 * Swaps the byte at 33730612, which LoadCharmaps sets to 1: it stores the low byte of R0 there and
 * returns the old byte in R0, returning through R14 without a stack frame.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void UnusedSetTextShadow(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            ctx.R1 = 33730612u;
            // The old byte is read before the write, so passing the returned value back restores
            // the previous setting.
            ctx.R2 = Memory.Read8(ctx.R1, 470817808u);
            Memory.Write8(ctx.R1, (byte)ctx.R0);

            // Return the previous shadow value.
            uint previous = ctx.R2;
            // Adding zero sets N and Z from the old byte; as a zero-extended byte it never sets N,
            // and C and V end false.
            uint result = previous + 0u;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < previous;
            ctx.V = (int)((previous ^ result) & (0u ^ result)) < 0;
            ctx.R0 = result;

            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            uint targetAddress = target & ~1u;
            if (targetAddress != returnAddress) {
                if (targetAddress - 134243262u < 14u) {
                    throw Recomp.JumpError("UnusedSetTextShadow", 134243268u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
