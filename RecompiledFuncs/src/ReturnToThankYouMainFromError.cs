/*
 * Calls sub_80144A4 with R0 pointing at a 4-byte stack slot and, when it returns zero, calls
 * SetThankYouMailMenuState with R0 = 1. The slot's content is never read here. R14 is pushed first
 * with the slot below it, and both are released before the return jump.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;
using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        public static void ReturnToThankYouMainFromError(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint calleeSavedSP = ctx.R13;
            Memory.Write32(calleeSavedSP - 4u, ctx.R14);
            ctx.R13 = calleeSavedSP - 4u;
            // This reserves the slot, and R0 receives its address, so the callee gets a pointer
            // into this frame that stays valid only until the slot is released below.
            ctx.R13 -= 4u;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08029EB3u;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029EB2u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint result = ctx.R0;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = true;
            ctx.V = false;
            // A non-zero result skips the state change; only a zero result leads to
            // SetThankYouMailMenuState.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 0x00000001u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08029EBDu;
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029EBCu)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The slot is dropped first so that the next read takes the R14 word pushed on entry.
            ctx.R13 += 4u;
            uint stackTop = ctx.R13;
            ctx.R0 = Memory.Read32(stackTop, 0x00000000u);
            ctx.R13 = stackTop + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A matching target returns directly. A target inside 0x08029EAA..0x08029EC1 throws
            // JumpError, and any other target goes through IndirectJump.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 0x08029EAAu < 0x18u) throw Recomp.JumpError("ReturnToThankYouMainFromError", 0x08029EC0u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
