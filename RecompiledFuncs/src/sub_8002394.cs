/*
 * Maps a small integer in R0 to a 32-bit result returned in R0, working on the registers and flags
 * of a shared RecompContext and charging cycle costs to the global scheduler. Each method saves
 * R14 on the emulated stack, picks the result from a word table indexed by R0 when R0 is in range
 * or from a fixed constant otherwise, then pops the saved word into R1. If that word, with bit 0
 * cleared, matches the entry R14, the method simply returns; otherwise control is passed to an
 * indirect jump.
 */
using LibRecomp;
using System;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // Address: 0x8002394
        // Name: sub_8002394
        public static void sub_8002394(RecompContext ctx)
        {
            // Bit 0 is cleared so the return address can later be compared with the popped value
            // whatever that bit holds.
            var ra = ctx.R14 & 4294967294U;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Pending scheduler events are handled once the cycle count reaches NextEvent, before
            // any register is changed.
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var ptr_2 = ctx.R13;
            // Pushes R14 one word below R13 and moves R13 down, so the exit path at L_08002440 can
            // pop it back.
            global::AGBModern.Memory.Write32(ptr_2 - 4U, ctx.R14);
            ctx.R13 = ptr_2 - 4U;
            ctx.R1 = ctx.R0;
            // The subtraction is unsigned: R0 values below 18 wrap to large numbers, so one
            // unsigned comparison with 8 tests 18 <= R0 <= 26. For example, R0 = 5 gives
            // 4294967283, which is above 8.
            ctx.R1 -= 18U;
            {
                var temp_0 = ctx.R1;
                var temp_1 = 8U;
                var result = temp_0 - temp_1;
                ctx.Z = result == 0;
                ctx.C = temp_0 >= temp_1;
            }
            // Carry set with zero clear means R1 is above 8 unsigned, so the table is skipped and
            // R0 is compared with 15 instead.
            if (ctx.C && !ctx.Z)
            {
                global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                global::AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R0 = 134967628U;
                // Scales the index to a byte offset: for R0 = 20, R1 = 2 becomes 8, the third word
                // after the base held in R0.
                ctx.R1 <<= 2;
                {
                    var temp_0 = ctx.R1;
                    var temp_1 = ctx.R0;
                    var result = temp_0 + temp_1;
                    ctx.N = unchecked((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < temp_0;
                    ctx.V = unchecked((int)((temp_0 ^ result) & (temp_1 ^ result))) < 0;
                    ctx.R1 = result;
                }
                // The loaded word becomes the result in R0. The second argument of Loads.Word is
                // passed as given.
                ctx.R0 = Loads.Word(ctx.R1, 1900835148U);
                global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08002440;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var temp_0 = ctx.R0;
                var temp_1 = 15U;
                var result = temp_0 - temp_1;
                ctx.N = unchecked((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = temp_0 >= temp_1;
                ctx.V = unchecked((int)((temp_0 ^ temp_1) & (temp_0 ^ result))) < 0;
            }
            // Only R0 equal to 15 falls through to the constant at 75. Any other out-of-range
            // value takes the constant at 70.
            if (ctx.Z)
            {
                global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 134967620U;
                global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08002440;
            }
            global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 134968200U;
        L_08002440:
            global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var ptr_12 = ctx.R13;
            // Pops the word saved at entry into R1 and restores R13.
            ctx.R1 = global::AGBModern.Memory.Read32(ptr_12, 0U);
            ctx.R13 = ptr_12 + 4U;
            global::AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // A popped address that differs from the entry R14 throws a JumpError if it falls in
            // the 46-byte window starting at 134226838. Otherwise it goes to Recomp.IndirectJump.
            if ((ctx.R1 & 4294967294U) != ra)
            {
                if ((ctx.R1 & 4294967294U) - 134226838U < 46U)
                    throw Recomp.JumpError("sub_8002394", 134226876U, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
        
        // Address: 0x80023C4
        // Name: sub_80023C4
        public static void sub_80023C4(RecompContext ctx)
        {
            var ra = ctx.R14 & 4294967294U;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var ptr_2 = ctx.R13;
            global::AGBModern.Memory.Write32(ptr_2 - 4U, ctx.R14);
            ctx.R13 = ptr_2 - 4U;
            ctx.R1 = ctx.R0;
            {
                var temp_0 = ctx.R1;
                var temp_1 = 3U;
                var result = temp_0 - temp_1;
                ctx.N = unchecked((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = temp_0 >= temp_1;
                ctx.V = unchecked((int)((temp_0 ^ temp_1) & (temp_0 ^ result))) < 0;
                // Carry clear or zero set means R1 is at most 3 unsigned, so R0 values 0 to 3 use
                // the table. Larger values, including wrapped negatives, take the constant at 116.
                if (!ctx.C || ctx.Z)
                {
                    global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 134967620U;
                    global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080023DE;
                }
            }
            global::AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 0, 2);
            ctx.R0 = 134967712U;
            // For R0 = 2 the offset is 8, which selects the third word after the base loaded at
            // 122.
            ctx.R1 <<= 2;
            {
                var temp_0 = ctx.R1;
                var temp_1 = ctx.R0;
                var result = temp_0 + temp_1;
                ctx.N = unchecked((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < temp_0;
                ctx.V = unchecked((int)((temp_0 ^ result) & (temp_1 ^ result))) < 0;
                ctx.R1 = result;
            }
            ctx.R0 = Loads.Word(ctx.R1, 1191724808U);
        L_080023DE:
            global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var ptr_19 = ctx.R13;
            // Pops the saved R14 into R1. The second argument to Read32 is passed as given.
            ctx.R1 = global::AGBModern.Memory.Read32(ptr_19, 1906340256U);
            ctx.R13 = ptr_19 + 4U;
            global::AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // Follows the same exit rule as sub_8002394, but checks a 30-byte window before the
            // indirect jump.
            if ((ctx.R1 & 4294967294U) != ra)
            {
                if ((ctx.R1 & 4294967294U) - 134226886U < 30U)
                    throw Recomp.JumpError("sub_80023C4", 134226910U, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
