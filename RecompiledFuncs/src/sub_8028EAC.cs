/*
 * Calls sub_80144A4 with a pointer to a 4-byte stack slot and proceeds only when R0 returns zero.
 * It then calls WriteSavePak. If the low byte of that call's result is zero, it calls
 * FinishWriteSavePak and then SetFriendRescueCounterState with 25. Any nonzero check skips to the
 * shared exit, which pops the saved return address and either returns or dispatches.
 */
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8028EAC(LibRecomp.RecompContext ctx) {
            // Caller's return address with bit 0 cleared, used at the exit to decide whether a
            // plain return suffices.
            uint __calleeAddr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint __sp = ctx.R13;
            // The saved R14 is later popped back as the jump target, so it must stay at this slot.
            Memory.Write32(__sp - 4, ctx.R14);
            ctx.R13 = __sp - 4;
            ctx.R13 = ctx.R13 - 4;
            // Reserves a 4-byte slot and hands its address to sub_80144A4 in R0.
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028eb7;
            Funcs.sub_80144A4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028eb6)) return;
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
            // A nonzero result ends the routine without touching the save calls.
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l08028ece;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028ebf;
            // R0 is known to be 0 here, since the branch above is taken for any other value, so
            // WriteSavePak receives 0.
            Funcs.WriteSavePak(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028ebe)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte for the zero test. Example: a result of
            // 0x100 becomes 0 and counts as success, while 0x01 becomes 0x01000000 and skips the
            // rest.
            ctx.R0 = ctx.R0 << 24;
            {
                uint __lhs = ctx.R0;
                uint __rhs = 0;
                uint __res = __lhs - __rhs;
                ctx.N = (int)(__res) < 0;
                ctx.Z = __res == 0;
                ctx.C = __lhs >= __rhs;
                ctx.V = ((int)(((__lhs ^ __rhs) & (__lhs ^ __res))) < 0);
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l08028ece;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028ec9;
            // R0 is again 0 here because the shifted value was zero, so FinishWriteSavePak is
            // called with 0.
            Funcs.FinishWriteSavePak(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028ec8)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // State 25 is recorded only after both save calls have run.
            ctx.R0 = 25;
            {
                uint __res = ctx.R0;
                ctx.N = ((int)(__res) < 0);
                ctx.Z = __res == 0;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028ecf;
            Funcs.SetFriendRescueCounterState(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028ece)) return;
            l08028ece:
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Drops the local slot before popping the return address.
            ctx.R13 = ctx.R13 + 4;
            uint __ra = ctx.R13;
            ctx.R0 = Memory.Read32(__ra, 0xb500b500);
            ctx.R13 = __ra + 4;
            {
                uint __target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__target, (__target & 1u) != 0);
                // Returns directly when the popped address is the caller's own.
                if ((__target & ~1u) == __calleeAddr) return;
                // Jumping into this routine's own range throws; other targets are dispatched
                // indirectly.
                if ((__target & ~1u) is >= 0x08028eae and <= 0x08028ed3) throw LibRecomp.Recomp.JumpError("sub_8028EAC", 0x08028ed2, __target);
                LibRecomp.Recomp.IndirectJump(ctx, __target);
            }
        }
    }
}
