/*
 * Forwards to ShowWindowsInternal with R0 unchanged, R1 and R2 cut to their low 8 bits and R3
 * pointing at a zeroed stack word, then frees that word and returns through the saved link
 * register.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void ShowWindows(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // Save the link register and reserve one stack word.
            uint frame = ctx.R13 - 4u;
            Memory.Write32(frame, ctx.R14);
            ctx.R13 = frame;
            ctx.R13 = ctx.R13 - 4u;

            // Shifting left and then right by 24 keeps bits 0-7, so 0x1234 becomes 0x34; the right
            // shift is unsigned, so no sign bit spreads.
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ctx.R1 >> 24;
            ctx.R2 = ctx.R2 << 24;
            uint lowByte = ctx.R2 >> 24;
            ctx.C = (ctx.R2 & 8388608u) != 0u;
            ctx.R2 = lowByte;
            uint cleared = 0u;
            ctx.N = (int)cleared < 0;
            ctx.Z = cleared == 0u;
            ctx.R3 = cleared;
            // The reserved slot is zeroed before its address is passed in R3, so it holds 0 when
            // the callee starts.
            Memory.Write32(ctx.R13, ctx.R3);
            ctx.R3 = ctx.R13;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134243379u;
            Funcs.ShowWindowsInternal(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134243378u)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the reserved word so that R13 points at the saved link value again before
            // it is popped.
            ctx.R13 = ctx.R13 + 4u;

            uint savedReturn = ctx.R13;
            ctx.R0 = Memory.Read32(savedReturn, 3052451312u);
            ctx.R13 = savedReturn + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            uint targetAddress = target & ~1u;
            if (targetAddress != returnAddress) {
                if (targetAddress - 134243358u < 26u) {
                    throw Recomp.JumpError("ShowWindows", 134243382u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
