/*
 * Models guest CPU routines that run against a shared RecompContext register file, the emulated
 * Memory and the global Scheduler cycle counter. Each routine charges cycles, services pending
 * events when the counter reaches NextEvent, and pushes R14 on the R13 stack. It then sets up
 * argument registers and calls another routine with R14 set to the return point. After each call
 * it checks Recomp.IsUnwinding, then pops the saved return address. It returns by falling back to
 * the caller or through Recomp.IndirectJump. __sinit fills fields at fixed offsets from the
 * pointer passed in R0, and _cleanup calls _cleanup_r.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void _cleanup_r(RecompContext ctx) {
            // The caller's return address is captured before R14 is overwritten by the call setup
            // below, so the final pop can be compared against it.
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R14 by pre-decrementing R13 by 4, so the word written sits at the new
                // stack top.
                uint addr = (ctx.R13 - 4u);
                Memory.Write32(addr, ctx.R14);
                ctx.R13 = (ctx.R13 - 4u);
            }
            // R0 arrives from the caller and is passed through unchanged as _fwalk's first
            // argument; R1 is its second.
            ctx.R1 = 134957621u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134957997u;
            Funcs._fwalk(ctx);
            // While unwinding, execution continues here only if TryResumeAt accepts the address
            // after the call; otherwise this routine returns at once.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134957996u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint tmp = 0;
            {
                tmp = Memory.Read32(ctx.R13, 1245006389u);
                ctx.R13 = (ctx.R13 + 4u);
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, true);
            if ((tmp & ~1u) != lr) {
                // Unsigned subtraction makes one compare cover both bounds: an address below
                // 134957990 wraps to a huge value and skips the throw, so only targets inside this
                // routine's own 14-byte range are treated as errors.
                if (((tmp & ~1u) - 134957990u) < 14u) {
                    throw Recomp.JumpError("_cleanup_r", 134957996u, tmp);
                }
                Recomp.IndirectJump(ctx, tmp);
            }
        }
        public static void _cleanup(RecompContext ctx) {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint addr = (ctx.R13 - 4u);
                Memory.Write32(addr, ctx.R14);
                ctx.R13 = (ctx.R13 - 4u);
            }
            ctx.R0 = 33798056u;
            // The word loaded from that fixed address becomes the R0 argument handed to
            // _cleanup_r.
            ctx.R0 = Loads.Word(ctx.R0, 4294180851u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134958015u;
            Funcs._cleanup_r(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134958014u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint tmp = 0;
            {
                tmp = Memory.Read32(ctx.R13, 33751555u);
                ctx.R13 = (ctx.R13 + 4u);
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, true);
            if ((tmp & ~1u) != lr) {
                if (((tmp & ~1u) - 134958006u) < 14u) {
                    throw Recomp.JumpError("_cleanup", 134958014u, tmp);
                }
                Recomp.IndirectJump(ctx, tmp);
            }
        }
        public static void __sinit(RecompContext ctx) {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 3, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Saves R4, R5 and R14 in ascending order; R4 and R5 are restored at the end, so
                // the caller keeps its values.
                uint addr = (ctx.R13 - 12u);
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4u, ctx.R5);
                Memory.Write32(addr + 8u, ctx.R14);
                // The three stores hit consecutive words, so SequentialSaving takes back part of
                // the cycles already charged for them.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 = (ctx.R13 - 12u);
            }
            // R5 keeps the incoming R0 as the base pointer for every offset below, because R0 is
            // reused as scratch.
            ctx.R5 = ctx.R0;
            ctx.R0 = 134957989u;
            Memory.Write32((ctx.R5 + 60u), ctx.R0);
            ctx.R0 = 1u;
            Memory.Write32((ctx.R5 + 56u), ctx.R0);
            ctx.R0 = 242u;
            ctx.R0 <<= (int)(1u & 31);
            // 242 shifted left by 1 gives 484, so R4 = base + 484; this is std's first argument
            // and is stored again near the end.
            ctx.R4 = (ctx.R5 + ctx.R0);
            ctx.R0 = ctx.R4;
            ctx.R1 = 4u;
            ctx.R2 = 0u;
            {
                // Adding zero copies R5 into R3 as std's fourth argument. C and V always end up
                // false, and N and Z follow the sign and zero-ness of the base.
                var n = ctx.R5;
                var m = 0u;
                ctx.N = (n + m) >> 31 != 0;
                ctx.Z = (n + m) == 0;
                ctx.C = ((ulong)n + m) >> 32 != 0;
                ctx.V = (((n ^ (n + m)) & (m ^ (n + m))) >> 31) != 0;
                ctx.R3 = (n + m);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134958051u;
            Funcs.std(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134958050u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
            ctx.R1 = 143u;
            ctx.R1 <<= (int)(2u & 31);
            // 143 shifted left by 2 gives base + 572 for the second std call, with R1 = 9 and R2 =
            // 1.
            ctx.R0 = (ctx.R5 + ctx.R1);
            ctx.R1 = 9u;
            ctx.R2 = 1u;
            {
                var n = ctx.R5;
                var m = 0u;
                ctx.N = (n + m) >> 31 != 0;
                ctx.Z = (n + m) == 0;
                ctx.C = ((ulong)n + m) >> 32 != 0;
                ctx.V = (((n ^ (n + m)) & (m ^ (n + m))) >> 31) != 0;
                ctx.R3 = (n + m);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134958067u;
            Funcs.std(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134958066u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
            ctx.R1 = 165u;
            ctx.R1 <<= (int)(2u & 31);
            // 165 shifted left by 2 gives base + 660 for the third std call, with R1 = 10 and R2 =
            // 2.
            ctx.R0 = (ctx.R5 + ctx.R1);
            ctx.R1 = 10u;
            ctx.R2 = 2u;
            {
                var n = ctx.R5;
                var m = 0u;
                ctx.N = (n + m) >> 31 != 0;
                ctx.Z = (n + m) == 0;
                ctx.C = ((ulong)n + m) >> 32 != 0;
                ctx.V = (((n ^ (n + m)) & (m ^ (n + m))) >> 31) != 0;
                ctx.R3 = (n + m);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134958083u;
            Funcs.std(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134958082u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 3, 3, 0, 0);
            // These stores write 0 at base + 472 (236 << 1) and 3 at base + 476 (238 << 1).
            ctx.R0 = 236u;
            ctx.R0 <<= (int)(1u & 31);
            ctx.R1 = (ctx.R5 + ctx.R0);
            ctx.R0 = 0u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = 238u;
            ctx.R0 <<= (int)(1u & 31);
            ctx.R1 = (ctx.R5 + ctx.R0);
            ctx.R0 = 3u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = 240u;
            ctx.R1 <<= (int)(1u & 31);
            {
                var n = ctx.R5;
                var m = (ctx.R1 + 0u);
                ctx.N = (n + m) >> 31 != 0;
                ctx.Z = (n + m) == 0;
                ctx.C = ((ulong)n + m) >> 32 != 0;
                ctx.V = (((n ^ (n + m)) & (m ^ (n + m))) >> 31) != 0;
                ctx.R0 = (n + m);
            }
            // Stores base + 484 (still in R4, which is callee-saved across the std calls) at base
            // + 480 (240 << 1).
            Memory.Write32(ctx.R0, ctx.R4);
            uint tmp = 0;
            {
                ctx.R4 = Memory.Read32((ctx.R13 + 0u), 134940683u);
                ctx.R5 = Memory.Read32((ctx.R13 + 4u), 134940683u);
                tmp = Memory.Read32((ctx.R13 + 8u), 134940683u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((ctx.R13 + 0u), 3);
                ctx.R13 = (ctx.R13 + 12u);
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, true);
            if ((tmp & ~1u) != lr) {
                // Same range check as in the other routines, here over this routine's 94 bytes
                // starting at 134958022.
                if (((tmp & ~1u) - 134958022u) < 94u) {
                    throw Recomp.JumpError("__sinit", 134958110u, tmp);
                }
                Recomp.IndirectJump(ctx, tmp);
            }
        }
    }
}
