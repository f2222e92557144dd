/*
 * Calls sub_80144A4 with a pointer to a 4-byte stack slot. When R0 comes back zero, it classifies
 * the stored word with signed comparisons: exactly 8 gives SetFriendRescueCounterState(11), and 9
 * or 10 gives SetFriendRescueCounterState(2). Values below 8 or above 10 make no call, and a
 * nonzero R0 skips everything. Each nested call sets R14 first and checks for unwinding
 * afterwards, and the exit pops the saved return address to return or dispatch.
 */
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8028ED4(LibRecomp.RecompContext ctx) {
            // Entry return address with the Thumb bit removed, checked against the popped target
            // at the end.
            uint __calleeAddr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Handles any event already due before the guest code continues.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint __sp = ctx.R13;
            // Pushes R14; the exit reads it back from this slot.
            Memory.Write32(__sp - 4, ctx.R14);
            ctx.R13 = __sp - 4;
            // The reserved 4-byte slot's address is passed to sub_80144A4 as its only argument.
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028edf;
            Funcs.sub_80144A4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028ede)) return;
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
            // Only a zero result goes on to inspect the slot.
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l08028efe;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Reads the word that sub_80144A4 placed in the local slot.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 0xd103d103);
            {
                uint __lhs = ctx.R0;
                uint __rhs = 8;
                uint __res = __lhs - __rhs;
                ctx.Z = __res == 0;
                ctx.C = __lhs >= __rhs;
                ctx.V = ((int)(((__lhs ^ __rhs) & (__lhs ^ __res))) < 0);
            }
            // A value other than 8 moves on to the range tests; exactly 8 sets state 11.
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l08028ef0;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 11;
            {
                uint __res = ctx.R0;
                ctx.N = ((int)(__res) < 0);
                ctx.Z = __res == 0;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028eef;
            Funcs.SetFriendRescueCounterState(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028eee)) return;
            // After state 11 the routine jumps to the exit and skips the range tests.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l08028efe;
            l08028ef0:
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Repeats the comparison with 8, this time setting N so the signed less-than test
                // below has a fresh N.
                uint __lhs = ctx.R0;
                uint __rhs = 8;
                uint __res = __lhs - __rhs;
                ctx.N = (int)(__res) < 0;
                ctx.Z = __res == 0;
                ctx.C = __lhs >= __rhs;
                ctx.V = ((int)(((__lhs ^ __rhs) & (__lhs ^ __res))) < 0);
            }
            // N differing from V means signed less than 8. Example: 5 minus 8 gives a negative
            // result with no overflow, so 5 exits with no call.
            if (ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l08028efe;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint __lhs = ctx.R0;
                uint __rhs = 10;
                uint __res = __lhs - __rhs;
                ctx.N = (int)(__res) < 0;
                ctx.Z = __res == 0;
                ctx.C = __lhs >= __rhs;
                ctx.V = ((int)(((__lhs ^ __rhs) & (__lhs ^ __res))) < 0);
            }
            // Signed greater than 10 exits. Example: 9 minus 10 gives -1, so N is set and V clear,
            // and 9 falls through to state 2. For 11, the difference is 1 with N and V both clear,
            // so it exits.
            if (!ctx.Z && ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l08028efe;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Reached only for slot values 9 or 10.
            ctx.R0 = 2;
            {
                uint __res = ctx.R0;
                ctx.N = ((int)(__res) < 0);
                ctx.Z = __res == 0;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028eff;
            Funcs.SetFriendRescueCounterState(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028efe)) return;
            l08028efe:
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Frees the local slot so the stack pointer reaches the saved return address.
            ctx.R13 = ctx.R13 + 4;
            uint __ra = ctx.R13;
            ctx.R0 = Memory.Read32(__ra, 0xb510b510);
            ctx.R13 = __ra + 4;
            {
                uint __target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__target, (__target & 1u) != 0);
                // An ordinary return when control goes back to the recorded caller.
                if ((__target & ~1u) == __calleeAddr) return;
                // A target inside this routine's own range throws; anything else is dispatched
                // indirectly.
                if ((__target & ~1u) is >= 0x08028ed6 and <= 0x08028f03) throw LibRecomp.Recomp.JumpError("sub_8028ED4", 0x08028f02, __target);
                LibRecomp.Recomp.IndirectJump(ctx, __target);
            }
        }
    }
}
