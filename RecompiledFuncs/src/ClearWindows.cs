/*
 * Saves the return link on the emulated stack, calls ShowWindows with R0 = 0, R1 = 1 and R2 = 1,
 * then pops the saved link and leaves through it. Cycle totals are charged along the way, and due
 * scheduler events run before the body starts.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void ClearWindows(RecompContext ctx) {
                // This is the return address with the low bit cleared; the exit compares the
                // popped link against it to decide whether a plain C# return is enough.
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                Memory.Write32(sp - 4u, ctx.R14);
                ctx.R13 -= 4;
                ctx.R0 = 0x0;
                ctx.R1 = 0x1;
                uint result = 1;
                ctx.N = (int) result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801095C + 1;
                ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801095C)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint sp1 = ctx.R13;
                uint sp2 = sp1;
                ctx.R0 = Memory.Read32(sp2, 3044062576);
                ctx.R13 = sp1 + 4;
                uint tailCallAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(tailCallAddr, (tailCallAddr & 1) != 0);
                if ((tailCallAddr & ~1u) != ra) {
                    // Unsigned wrap lets one check cover 0x08010952 through 0x0801095F: a target
                    // below the start wraps to a huge value and fails the test.
                    if ((tailCallAddr & ~1u) - 0x08010952u < 14u) {
                        throw Recomp.JumpError("ClearWindows", 0x0801095Eu, tailCallAddr);
                    }
                    Recomp.IndirectJump(ctx, tailCallAddr);
                }
            }
        }
    }
}
