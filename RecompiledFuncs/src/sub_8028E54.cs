/*
 * Calls sub_80144A4 with the address of a 4-byte stack slot. When R0 comes back zero, it maps the
 * word stored in the slot to a SetFriendRescueCounterState argument: 8 gives 20, 10 gives 1, and
 * any other value gives no call. A nonzero R0 skips straight to the exit. Cycle costs accumulate
 * in the shared scheduler counter throughout, and the exit pops the saved return address and
 * either returns or dispatches through the indirect-jump handler.
 */
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8028E54(LibRecomp.RecompContext ctx) {
            // Records where the caller expects control back, without the Thumb bit, for the check
            // at the exit.
            uint __calleeAddr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Lets due scheduler events run before any guest work happens.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint __sp = ctx.R13;
            // Pushes the caller's R14; the pop at the exit depends on this exact slot.
            Memory.Write32(__sp - 4, ctx.R14);
            ctx.R13 = __sp - 4;
            // Opens a 4-byte local slot whose address becomes R0, the buffer sub_80144A4 fills.
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Odd return address marks Thumb mode. If unwinding is active and can't resume at the
            // even address, this method stops here.
            ctx.R14 = 0x08028e5f;
            Funcs.sub_80144A4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028e5e)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Zero test on R0: Z set means the call returned 0, and only that case reads the
                // buffer.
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
                goto l08028e7c;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Fetches the word written into the local slot by sub_80144A4.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 0xd002d002);
            {
                uint __lhs = ctx.R0;
                uint __rhs = 8;
                uint __res = __lhs - __rhs;
                ctx.Z = __res == 0;
                ctx.C = __lhs >= __rhs;
                ctx.V = ((int)(((__lhs ^ __rhs) & (__lhs ^ __res))) < 0);
            }
            // Not equal to 8 moves on to the test against 10; equal to 8 goes to the state-20
            // call.
            if (!ctx.Z) goto l08028e68;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l08028e6e;
            l08028e68:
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
            // Example: a slot value of 10 gives a zero difference and sets Z, so state 1 follows.
            // Any value other than 8 or 10 falls through to the exit.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l08028e76;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l08028e7c;
            l08028e6e:
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 20;
            {
                uint __res = ctx.R0;
                ctx.N = ((int)(__res) < 0);
                ctx.Z = __res == 0;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028e75;
            Funcs.SetFriendRescueCounterState(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028e74)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l08028e7c;
            l08028e76:
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            {
                uint __res = ctx.R0;
                ctx.N = ((int)(__res) < 0);
                ctx.Z = __res == 0;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028e7d;
            Funcs.SetFriendRescueCounterState(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028e7c)) return;
            l08028e7c:
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the local slot before the saved return address is popped.
            ctx.R13 = ctx.R13 + 4;
            uint __ra = ctx.R13;
            // R0 receives the popped return address, overwriting any earlier result.
            ctx.R0 = Memory.Read32(__ra, 0);
            ctx.R13 = __ra + 4;
            {
                uint __target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__target, (__target & 1u) != 0);
                // Matching the entry return address means a plain return is enough.
                if ((__target & ~1u) == __calleeAddr) return;
                // A jump back into this routine's own range is unsupported and throws; otherwise
                // the dispatcher takes over.
                if ((__target & ~1u) is >= 0x08028e56 and <= 0x08028e81) throw LibRecomp.Recomp.JumpError("sub_8028E54", 0x08028e80, __target);
                LibRecomp.Recomp.IndirectJump(ctx, __target);
            }
        }
    }
}
