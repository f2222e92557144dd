/*
 * Writes out a partly filled output word. When the byte count at 0x202D4B4 is non-zero, it stores
 * the accumulator word at 0x202D4B0 through the destination pointer at 0x202D4A8, which
 * DecompressAT_AppendByte keeps up to date. A count of zero means the last word was completed and
 * reset, so nothing is written.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void DecompressAT_Finish(RecompContext ctx) {
            var addend = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(2, 2, 1, 2, 0);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            var tmp = ctx.R13;
            Memory.Write32(tmp - 4, ctx.R14);
            ctx.R13 = tmp - 4;
            ctx.R0 = 0x202D4B4u;
            ctx.R0 = Loads.Word(ctx.R0, 3489976324u);
            {
                // Subtracting zero only sets the flags, and Z is set exactly when the count is
                // zero.
                var val = ctx.R0;
                var m = 0x0u;
                var res = val - m;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = val >= m;
                ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 4 + ROMFetch(2, 2, 0, 4, 1);
                ctx.R0 = 0x202D4A8u;
                ctx.R1 = Loads.Word(ctx.R0, 1744857088u);
                ctx.R0 = 0x202D4B0u;
                ctx.R0 = Loads.Word(ctx.R0, 3154230273u);
                Memory.Write32(ctx.R1, ctx.R0);
            }
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            var tmp1 = ctx.R13;
            // The saved link register is popped into R0, so R0 carries the return target rather
            // than a result.
            ctx.R0 = Memory.Read32(tmp1, 3568620724u);
            ctx.R13 = tmp1 + 4;
            {
                var target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != addend) {
                    if ((target & ~1u) >= 0x0800B272 && (target & ~1u) <= 0x0800B293)
                        throw Recomp.JumpError("DecompressAT_Finish", 0x0800B286, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
