/*
 * Writes 0xFFFF as a halfword at the address in R0 and returns, leaving R0 unchanged and R1 set to
 * 65535. It uses no stack and calls nothing, so it returns straight to R14. InitAction calls it
 * with its record address plus 12.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        public static void sub_809D520(RecompContext ctx) {
            uint jumpTarget = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 1); // mov r1, #1; neg r1, r1
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R1 = 65535U;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            uint targetAddress = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0); // possible thumb switch: (targetAddress & 1) != 0
            if ((targetAddress & ~1U) != jumpTarget) {
                if ((targetAddress & ~1U) >= 0x809d522 && (targetAddress & ~1U) < 0x809d52c) {
                    throw Recomp.JumpError("sub_809D520", 0x809d524, targetAddress);
                }
                Recomp.IndirectJump(ctx, targetAddress);
            }
        }
    }
}
