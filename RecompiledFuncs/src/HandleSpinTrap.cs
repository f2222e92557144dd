/*
 * Calls ConfuseStatusTarget with the incoming R0 and R1 plus R2 = 1, but only when R1 is nonzero.
 * Otherwise it only saves and restores the link register.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static void HandleSpinTrap(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint temp_r13 = ctx.R13;
                Memory.Write32(temp_r13 - 4, ctx.R14);
                ctx.R13 = temp_r13 - 4;
                uint temp_r1 = ctx.R1;
                // Compares R1 with zero. Zero goes straight to the return sequence.
                uint temp_r0 = 0 - 0;
                uint temp_r0_2 = temp_r1 - temp_r0;
                ctx.N = (int)(temp_r0_2) < 0;
                ctx.Z = temp_r0_2 == 0;
                ctx.C = temp_r1 >= temp_r0;
                ctx.V = (int)((temp_r1 ^ temp_r0) & (temp_r1 ^ temp_r0_2)) < 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_4;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R0 and R1 pass through unchanged as the first two arguments; only R2 is set.
                uint temp_r2 = 1;
                ctx.N = (int)(temp_r2) < 0;
                ctx.Z = temp_r2 == 0;
                ctx.R2 = temp_r2;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134742897;
                Funcs.ConfuseStatusTarget(ctx);
                // If an unwind cannot resume at this return point, the method ends without popping
                // the link value.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134742896)) return;
            block_4:
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint temp_r13_2 = ctx.R13;
                ctx.R0 = Memory.Read32(temp_r13_2 + 0, 3036722432u);
                ctx.R13 = temp_r13_2 + 4;
                uint ret_addr = ctx.R0;
                Cycles += CPUTiming.JumpCycles(ret_addr, (ret_addr & 1) != 0);
                var target = ret_addr & ~1u;
                // The method returns normally when the popped link value matches the entry return
                // address. Other values jump indirectly, and values inside this function's range
                // throw JumpError.
                if (target != ra) {
                    if (target == 134742886 || (target >= 134742886 && target < 134742900)) {
                        throw Recomp.JumpError("HandleSpinTrap", 134742898, ret_addr);
                    }
                    Recomp.IndirectJump(ctx, ret_addr);
                }
                return;
            }
        }
    }
}
