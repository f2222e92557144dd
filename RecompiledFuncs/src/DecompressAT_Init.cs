/*
 * Sets up the shared decompression state. The pointer passed in R0 becomes both the destination
 * pointer at 0x202D4A8 and the source base at 0x202D4AC. The accumulator at 0x202D4B0 and the byte
 * count at 0x202D4B4 are cleared. It must run before the GetByte, AppendByte and Finish routines.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void DecompressAT_Init(RecompContext ctx) {
            var addend = ctx.R14 & ~1u;
            Cycles += 4 + ROMFetch(4, 5, 2, 6, 1);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R1 = 0x202D4A8u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = 0x202D4ACu;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = 0x202D4B0u;
            {
                var res = 0u;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.R1 = res;
            }
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R0 = 0x202D4B4u;
            Memory.Write32(ctx.R0, ctx.R1);
            {
                // No stack frame is pushed here, so the return target comes straight from R14.
                var target = ctx.R14;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != addend) {
                    if ((target & ~1u) >= 0x0800B1BE && (target & ~1u) <= 0x0800B1DF)
                        throw Recomp.JumpError("DecompressAT_Init", 0x0800B1CE, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
