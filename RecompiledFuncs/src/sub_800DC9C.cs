/*
 * Calls sub_800E900 with the link register saved on the stack, then returns to the popped address.
 * The return target is popped into R1 rather than R0, so whatever sub_800E900 leaves in R0 reaches
 * this method's caller unchanged.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_800DC9C(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            if(Cycles >= NextEvent) HandleEvents(ctx);
            {
                uint address = ctx.R13;
                Write32(address - 4, ctx.R14);
                ctx.R13 = address - 4;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134274211;
            Funcs.sub_800E900(ctx);
            // If the callee is unwinding and TryResumeAt cannot resume here, the method returns
            // without popping its stack slot.
            if(IsUnwinding && !TryResumeAt(134274210)) return;
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            // Pop ret
            {
                uint address = ctx.R13;
                uint addr = address;
                ctx.R1 = Read32(addr, 0);
                ctx.R13 = address + 4;
            }
            uint target = ctx.R1;
            // A target other than ret goes to IndirectJump, unless it lies within the 8 bytes from
            // 134274206, which throws JumpError.
            Cycles += JumpCycles(target, (target & 1) != 0);
            if((target & ~1u) != ret) {
                if((target & ~1u) - 134274206u < 8u) throw JumpError("sub_800DC9C", 134274212, target);
                IndirectJump(ctx, target); return;
            }
        }
    }
}
