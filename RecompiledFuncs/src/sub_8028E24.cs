/*
 * Runs one guest routine on the emulated CPU state in ctx. It calls sub_80144A4 with a pointer to
 * a 4-byte stack slot. Only when that call leaves R0 at zero does it read the slot back: a stored
 * 8 leads to SetFriendRescueCounterState with 19, a stored 10 leads to it with 1, and any other
 * value changes nothing. Instruction cycle costs are added to AGBModern.Scheduler.Cycles as
 * execution proceeds, and each nested call sets R14 beforehand and checks for unwinding
 * afterwards.
 */
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8028E24(LibRecomp.RecompContext ctx) {
            // The caller's return address with bit 0, the Thumb state bit, cleared. The exit
            // compares the popped target against it, so an ordinary return needs no dispatch.
            uint __calleeAddr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Services any events already due before the body runs, so timers and interrupts see
            // the cycle count at entry.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint __sp = ctx.R13;
            // Saves the caller's R14 just below the stack pointer. The exit pops it back from this
            // slot, so the push and pop must stay paired.
            Memory.Write32(__sp - 4, ctx.R14);
            ctx.R13 = __sp - 4;
            // Reserves a second 4-byte slot and passes its address in R0 as the output buffer for
            // sub_80144A4.
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address with bit 0 set for Thumb. After the call, an unwind in progress that
            // can't resume at the matching even address ends this method at once.
            ctx.R14 = 0x08028e2f;
            Funcs.sub_80144A4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028e2e)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Compares R0 with 0. C means no borrow occurred and V follows the signed-overflow
                // rule, as the guest's flags do.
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
                goto l08028e4c;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Reads back the word that sub_80144A4 left in the local slot.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 0xd002d002);
            {
                uint __lhs = ctx.R0;
                uint __rhs = 8;
                uint __res = __lhs - __rhs;
                ctx.Z = __res == 0;
                ctx.C = __lhs >= __rhs;
                ctx.V = ((int)(((__lhs ^ __rhs) & (__lhs ^ __res))) < 0);
            }
            // A stored 8 goes to the state-19 call; any other value is tested against 10 next.
            if (!ctx.Z) goto l08028e38;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l08028e3e;
            l08028e38:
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
            // Example: a stored 10 sets Z and leads to state 1, while a stored 9 clears Z and
            // falls through to the exit with no call.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l08028e46;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l08028e4c;
            l08028e3e:
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 19;
            {
                uint __res = ctx.R0;
                ctx.N = ((int)(__res) < 0);
                ctx.Z = __res == 0;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028e45;
            Funcs.SetFriendRescueCounterState(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028e44)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l08028e4c;
            l08028e46:
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            {
                uint __res = ctx.R0;
                ctx.N = ((int)(__res) < 0);
                ctx.Z = __res == 0;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028e4d;
            Funcs.SetFriendRescueCounterState(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028e4c)) return;
            l08028e4c:
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Drops the local slot so the stack pointer again addresses the saved return address.
            ctx.R13 = ctx.R13 + 4;
            uint __ra = ctx.R13;
            // Pops the saved return address into R0, replacing whatever result R0 held.
            ctx.R0 = Memory.Read32(__ra, 0);
            ctx.R13 = __ra + 4;
            {
                uint __target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__target, (__target & 1u) != 0);
                // A target equal to the entry return address is an ordinary return to the C#
                // caller.
                if ((__target & ~1u) == __calleeAddr) return;
                // A target inside this routine's own address range can't be entered mid-method, so
                // it is raised as an error. Any other target goes to the indirect-jump dispatcher.
                if ((__target & ~1u) is >= 0x08028e26 and <= 0x08028e51) throw LibRecomp.Recomp.JumpError("sub_8028E24", 0x08028e50, __target);
                LibRecomp.Recomp.IndirectJump(ctx, __target);
            }
        }
    }
}
