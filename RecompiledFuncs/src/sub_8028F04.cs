/*
 * Saves R4 and R14, reserves a 4-byte slot, and calls sub_80144A4 with the slot's address. Only a
 * zero R0 from that call continues: R4 then counts from 0 upward, and DeleteMailAtIndex is called
 * for indices 0 through 31, 32 calls in all, followed by SetFriendRescueCounterState with 21. The
 * exit restores R4, pops the return address, and returns or dispatches.
 */
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8028F04(LibRecomp.RecompContext ctx) {
            uint __calleeAddr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint __sp = ctx.R13;
            // The two saved registers occupy 8 bytes: R4 at the lower address and R14 above it,
            // matching the pop order at the exit.
            uint __spBase = __sp - 8;
            Memory.Write32(__spBase, ctx.R4);
Memory.Write32(__spBase + 4, ctx.R14);
            // Subtracts the sequential-store adjustment for the two back-to-back stores from the
            // cycle count.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__spBase, 2);
            ctx.R13 = __sp - 8;
            // The 4-byte slot below the saved pair receives sub_80144A4's output.
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028f0f;
            Funcs.sub_80144A4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028f0e)) return;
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
            // Nonzero result skips the deletion loop and state change.
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l08028f28;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R4 is callee-saved, so it keeps the loop index across each DeleteMailAtIndex call.
            ctx.R4 = 0;
            do {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Checking events on every pass keeps the scheduler serviced during the 32 calls.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R4 << 24;
                {
                    // Shifting left then right by 24 passes only the low byte of R4 as the index.
                    // C takes bit 23, the last bit shifted out.
                    uint __res = ctx.R0 >> 24;
                    ctx.N = ((int)(__res) < 0);
                    ctx.Z = __res == 0;
                    ctx.C = (ctx.R0 & 0x800000) != 0;
                    ctx.R0 = __res;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08028f1d;
                Funcs.DeleteMailAtIndex(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028f1c)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1;
                {
                    uint __lhs = ctx.R4;
                    uint __rhs = 31;
                    uint __res = __lhs - __rhs;
                    ctx.N = (int)(__res) < 0;
                    ctx.Z = __res == 0;
                    ctx.C = __lhs >= __rhs;
                    ctx.V = ((int)(((__lhs ^ __rhs) & (__lhs ^ __res))) < 0);
                }
                // The loop exits when R4 is signed greater than 31. Example: after index 31 is
                // deleted, R4 becomes 32, and 32 minus 31 gives 1 with Z clear and N equal to V,
                // so the loop ends. After index 30, R4 is 31, Z is set, and index 31 still runs.
                if (!ctx.Z && ctx.N == ctx.V) goto l08028f22;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while(true);
            l08028f22:
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // State 21 is set only after all 32 deletions.
            ctx.R0 = 21;
            {
                uint __res = ctx.R0;
                ctx.N = ((int)(__res) < 0);
                ctx.Z = __res == 0;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08028f29;
            Funcs.SetFriendRescueCounterState(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08028f28)) return;
            l08028f28:
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the local slot so the stack pointer is back on the saved R4.
            ctx.R13 = ctx.R13 + 4;
            uint __ra = ctx.R13;
            // Restores the caller's R4 from the lower saved word.
            ctx.R4 = Memory.Read32(__ra, 0x47004700);
            ctx.R13 = __ra + 4;
            // Pops the saved return address into R0, which becomes the jump target.
            ctx.R0 = Memory.Read32(ctx.R13, 0xb500b500);
            ctx.R13 = ctx.R13 + 4;
            {
                uint __target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__target, (__target & 1u) != 0);
                // Returns directly when the target is the caller's own return address.
                if ((__target & ~1u) == __calleeAddr) return;
                // A target inside this routine's own range throws; other targets go to the
                // indirect-jump dispatcher.
                if ((__target & ~1u) is >= 0x08028f06 and <= 0x08028f2f) throw LibRecomp.Recomp.JumpError("sub_8028F04", 0x08028f2e, __target);
                LibRecomp.Recomp.IndirectJump(ctx, __target);
            }
        }
    }
}
