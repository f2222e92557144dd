/*
 * Resets the unused input struct and then shows the menu's windows. ShowWindows receives the
 * window data at offset 124 of the menu, with 1 and 1 as its other arguments. It reads the menu
 * pointer from the global slot without checking for zero, so it expects the menu to exist. Only LR
 * is pushed, because no callee-saved register is used.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs;


public static partial class Funcs {
    public static partial class Original {
        public static void sub_8021878(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~1u;
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint tmp1 = ctx.R13;
            Write32(tmp1 - 4, ctx.R14);
            ctx.R13 = tmp1 - 4;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0802187F;
            // This call comes first, so R0 to R2 are set up only after it returns.
            Funcs.ResetUnusedInputStruct(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0802187E)) return;
            Cycles += 2 + ROMFetch(5, 1, 1, 1, 1);
            ctx.R0 = 0x0203B28C;
            // Loads the menu base, and the next block adds 124 to give the first window entry.
            // Only C and V are updated there.
            ctx.R0 = Word(ctx.R0, 553722113u);
            {
                uint tmp2 = ctx.R0;
                uint tmp3 = 0x7c;
                uint tmp4 = tmp2 + tmp3;
                ctx.C = tmp4 < tmp2;
                ctx.V = (((tmp2 ^ tmp4) & (tmp3 ^ tmp4)) >> 31) != 0;
                ctx.R0 = tmp4;
            }
            // R1 = 1 and R2 = 1 are the second and third arguments to ShowWindows.
            ctx.R1 = (1 + 0u);
            {
                uint tmp5 = (1 + 0u);
                ctx.N = ((int)tmp5 < 0);
                ctx.Z = tmp5 == 0;
                ctx.R2 = tmp5;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0802188D;
            Funcs.ShowWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0802188C)) return;
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint tmp6 = ctx.R13;
            // Pops the saved LR into R0.
            ctx.R0 = Read32(tmp6, 2995565196u);
            ctx.R13 = tmp6 + 4;
            {
                uint tmp14 = ctx.R0;
                Cycles += JumpCycles(tmp14, (tmp14 & 1) != 0);
                if ((tmp14 & ~1u) != savedLR) {
                    // A target in the fixed nearby range raises JumpError. Any other mismatch with
                    // savedLR goes through IndirectJump.
                    if ((tmp14 & ~1u) - 134355066 < 26) throw LibRecomp.Recomp.JumpError("sub_8021878", 134355086, tmp14);
                    LibRecomp.Recomp.IndirectJump(ctx, tmp14);
                }
            }
        }
    }
}
