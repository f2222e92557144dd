/*
 * Stores the argument in R0 into the first word of the block whose address is held at 0x0203B278,
 * then runs sub_801F930 and sub_801F9A4 in that order. sub_801F930 reads that first word to choose
 * which setup it performs, so the store must come before the calls. R14 is pushed at entry and
 * popped at exit, where it decides between returning and an indirect jump.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_801F918(RecompContext ctx) { // Address: 0x801F918
            var funcStart = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var rRL = ctx.R13;
            Write32(rRL - 4, ctx.R14);
            ctx.R13 = rRL - 4;
            ctx.R1 = 0x0203B278;
            ctx.R1 = Word(ctx.R1, 4026593280u);
            // The store goes through the pointer, not to 0x0203B278 itself: R1 holds the block
            // address by this point.
            Write32(ctx.R1, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801F925;
            Funcs.sub_801F930(ctx);
            // Each call stops this method early if an unwind is in progress and cannot resume at
            // its return point.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F924)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801F929;
            Funcs.sub_801F9A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F928)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var rRL0 = ctx.R13;
            var rAd0 = rRL0;
            ctx.R0 = Read32(rAd0, 2994254456u);
            ctx.R13 = rRL0 + 4;
            {
                var rRL1 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(rRL1, (rRL1 & 1U) != 0);
                if ((rRL1 & ~1U) != funcStart) {
                    if ((rRL1 & ~1U) is >= 0x0801F91A and <= 0x0801F92F) {
                        throw Recomp.JumpError("sub_801F918", 0x0801F92A, rRL1);
                    }
                    Recomp.IndirectJump(ctx, rRL1);
                }
            }
        }}
}
