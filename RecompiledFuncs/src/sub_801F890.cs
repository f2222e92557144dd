/*
 * Reads a state word from the block whose address is held at 0x0203B278 and dispatches on it. A
 * value of 1 calls sub_801FAD4 and a value of 0 calls sub_801FA58, and both of those paths return
 * 0 in R0; a value of 2 returns 2, 3 returns 3, and any other value returns 2. The code runs on
 * the emulated register file in ctx, with R13 as the stack pointer: entry pushes R14, and exit
 * pops it and either returns to the C# caller or hands off through Recomp.IndirectJump. Cycle
 * costs go into Scheduler.Cycles step by step, and pending events run once, at entry. Each nested
 * call sets R14 to its return point with bit 0 set and stops early if an unwind cannot resume
 * there.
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
        public static void sub_801F890(RecompContext ctx) { // Address: 0x801F890
            // funcStart is the incoming return address with bit 0 cleared; the exit compares the
            // popped address against it to tell a normal return from a jump elsewhere.
            var funcStart = ctx.R14 & ~1U;
            // The entry cost is charged before the event check so the check sees it; events are
            // handled only here, not after any later cycle additions.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Push R14 at R13-4; the same word is popped into R1 at the exit.
            var rRL = ctx.R13;
            Write32(rRL - 4, ctx.R14);
            ctx.R13 = rRL - 4;
            // R0 becomes the pointer stored at 0x0203B278, then the word at offset 0 of the block
            // it points to; this value drives every branch below.
            ctx.R0 = 0x0203B278;
            ctx.R0 = Word(ctx.R0, 671164417u);
            ctx.R0 = Word(ctx.R0, 3490697231u);
            {
                // Compare R0 with 1, setting N, Z, C and V as a subtraction would; only Z is
                // tested next.
                var rRL0 = ctx.R0;
                var rHv0 = 1U;
                var rVn0 = rRL0 - rHv0;
                ctx.N = (int)(rVn0) < 0;
                ctx.Z = rVn0 == 0;
                ctx.C = rRL0 >= rHv0;
                ctx.V = (int)((rRL0 ^ rHv0) & (rRL0 ^ rVn0)) < 0;
            }
            uint result;
            // A value of 1 calls sub_801FAD4 and gives result 0.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 of the return point is set; the callee masks it off as its own funcStart,
                // so when it pops this value it returns here instead of jumping.
                ctx.R14 = 0x0801F8C1;
                Funcs.sub_801FAD4(ctx);
                // If an unwind is in progress and cannot resume at the return point, this method
                // leaves at once without running the rest.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F8C0)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                result = 0;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Recomputes N, Z and V for R0 - 1 and leaves C from the first compare; the
                    // test below is a signed greater-than.
                    var rRL0 = ctx.R0;
                    var rHv0 = 1U;
                    var rVn0 = rRL0 - rHv0;
                    ctx.N = (int)(rVn0) < 0;
                    ctx.Z = rVn0 == 0;
                    ctx.V = (int)((rRL0 ^ rHv0) & (rRL0 ^ rVn0)) < 0;
                }
                // Signed R0 > 1 means Z is clear and N equals V: for example 5 passes, while 0 and
                // 0xFFFFFFFF (-1 signed) do not.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        var rRL0 = ctx.R0;
                        var rHv0 = 2U;
                        var rVn0 = rRL0 - rHv0;
                        ctx.Z = rVn0 == 0;
                        ctx.C = rRL0 >= rHv0;
                        ctx.V = (int)((rRL0 ^ rHv0) & (rRL0 ^ rVn0)) < 0;
                    }
                    // 2 gives result 2, 3 gives result 3, and any other value above 1 falls
                    // through to result 2 (for example 5 gives 2).
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        result = 2;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            var rRL0 = ctx.R0;
                            var rHv0 = 3U;
                            var rVn0 = rRL0 - rHv0;
                            ctx.Z = rVn0 == 0;
                            ctx.C = rRL0 >= rHv0;
                            ctx.V = (int)((rRL0 ^ rHv0) & (rRL0 ^ rVn0)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            result = 3;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            result = 2;
                        }
                    }
                } else {
                    // Here R0 is signed below 1, so comparing it with 0 separates zero from
                    // negative values.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        var rRL0 = ctx.R0;
                        var rHv0 = 0U;
                        var rVn0 = rRL0 - rHv0;
                        ctx.N = (int)(rVn0) < 0;
                        ctx.Z = rVn0 == 0;
                        ctx.C = rRL0 >= rHv0;
                        ctx.V = (int)((rRL0 ^ rHv0) & (rRL0 ^ rVn0)) < 0;
                    }
                    // Zero calls sub_801FA58 and gives result 0; negative values such as
                    // 0xFFFFFFFF give 2.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0801F8BB;
                        Funcs.sub_801FA58(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F8BA)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        result = 0;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        result = 2;
                    }
                }
            }
            // The remaining exit cost differs between the 0 result and the others.
            if (result == 0) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            // The result goes back in R0 with N and Z set from it; C and V keep whatever the last
            // compare or call left.
            ctx.R0 = result;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            if (result != 0) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Pop the return address pushed at entry into R1 and move R13 back up by 4.
            var rRL1 = ctx.R13;
            var rAd0 = rRL1;
            ctx.R1 = Read32(rAd0, 3039868208u);
            ctx.R13 = rRL1 + 4;
            {
                var rRL2 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(rRL2, (rRL2 & 1U) != 0);
                // A popped address equal to funcStart simply ends the C# method. A target inside
                // this function's own range throws JumpError, and any other target continues
                // through Recomp.IndirectJump.
                if ((rRL2 & ~1U) != funcStart) {
                    if ((rRL2 & ~1U) is >= 0x0801F892 and <= 0x0801F8CF) {
                        throw Recomp.JumpError("sub_801F890", 0x0801F8CE, rRL2);
                    }
                    Recomp.IndirectJump(ctx, rRL2);
                }
            }
        }}
}
