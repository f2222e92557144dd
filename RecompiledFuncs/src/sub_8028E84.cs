/*
 * Calls sub_80144A4 with a pointer to a 4-byte stack slot but never reads that slot. If R0 comes
 * back zero, it runs three calls in order: SetFriendRescueCounterState with 24, sub_8011C28 with
 * 1, then PrepareSavePakWrite with 0. A nonzero R0 skips all three. Each call is preceded by
 * setting R14 and followed by the unwinding check, and the exit pops the saved return address to
 * return or dispatch.
 */
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8028E84(LibRecomp.RecompContext ctx) {
            // Entry return address without the Thumb bit, compared against the popped target at
            // the exit.
            uint __calleeAddr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint __sp = ctx.R13;
            // Pushes R14 so the exit can pop it; the extra 4 bytes below it serve as the output
            // slot.
            Memory.Write32(__sp - 4, ctx.R14);
            ctx.R13 = __sp - 4;
            ctx.R13 = ctx.R13 - 4;
            // R0 points at the new slot and is the only argument sub_80144A4 receives.
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028e8f;
            Funcs.sub_80144A4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028e8e)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint __lhs = ctx.R0;
                uint __rhs = 0;
                uint __res = __lhs - __rhs;
                ctx.N = (int)(__res) < 0;
                ctx.Z = __res == 0;
                ctx.C = __lhs >= __rhs;
                ctx.V = ((int)(((__lhs ^ __rhs) & (__lhs ^ __res))) < 0);
            }
            // Nonzero R0 bypasses the whole sequence below.
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l08028ea4;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // First argument in the chain: state 24 for SetFriendRescueCounterState.
            ctx.R0 = 24;
            {
                uint __res = ctx.R0;
                ctx.N = ((int)(__res) < 0);
                ctx.Z = __res == 0;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028e99;
            Funcs.SetFriendRescueCounterState(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028e98)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R0 is reloaded before each call because the callee's result in R0 is not kept.
            ctx.R0 = 1;
            {
                uint __res = ctx.R0;
                ctx.N = ((int)(__res) < 0);
                ctx.Z = __res == 0;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028e9f;
            Funcs.sub_8011C28(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028e9e)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Zero is the argument passed to PrepareSavePakWrite.
            ctx.R0 = 0;
            {
                uint __res = ctx.R0;
                ctx.N = ((int)(__res) < 0);
                ctx.Z = __res == 0;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028ea5;
            Funcs.PrepareSavePakWrite(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028ea4)) return;
            l08028ea4:
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Frees the local slot, leaving the stack pointer on the saved return address.
            ctx.R13 = ctx.R13 + 4;
            uint __ra = ctx.R13;
            ctx.R0 = Memory.Read32(__ra, 0);
            ctx.R13 = __ra + 4;
            {
                uint __target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__target, (__target & 1u) != 0);
                // Returns normally when control goes back to the recorded caller.
                if ((__target & ~1u) == __calleeAddr) return;
                // Targets within this routine throw; all others go through the indirect-jump
                // dispatcher.
                if ((__target & ~1u) is >= 0x08028e86 and <= 0x08028ea9) throw LibRecomp.Recomp.JumpError("sub_8028E84", 0x08028ea8, __target);
                LibRecomp.Recomp.IndirectJump(ctx, __target);
            }
        }
    }
}
