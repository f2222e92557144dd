/*
 * Two routines walk the same table: a pointer read from 0x03001B88 gives entry 0 of 16 entries
 * spaced 452 bytes apart, each with a signed halfword at offset 6. GroundObject_CancelBlank calls
 * Log, then for every entry whose halfword is not -1 builds a pair of words on the stack, passes
 * it to IsOnscreen_80A675C, and calls GroundObject_Delete with the entry's index when the low byte
 * of the answer is zero. GroundObject_Find returns the index of the first entry whose halfword
 * equals its 16-bit argument, or -1. Both keep the emulated stack, flags and Scheduler.Cycles in
 * step, run HandleEvents once cycles reach NextEvent, and leave through the return address they
 * pop.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {

    public static partial class Original {

        /// <summary>
        /// R4-R8 are restored on the way out; R0-R3, R14 and the flags are not.
        /// </summary>
        public static void GroundObject_CancelBlank(RecompContext ctx) {
            // Return address with the Thumb bit cleared, kept so the address popped at the end can
            // be matched against it.
            var mret = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch(3, 3, 3, 0, 1);
            // Events are serviced only here and at the top of each loop pass, so a long pass can
            // run past NextEvent until the next check.
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            var r13_0 = ctx.R13;
            var r13_0a = r13_0 - 20u;
            // Pushes R4-R7 and R14 as one 20-byte block below R13; SequentialSaving then takes
            // back part of the cycle cost for the run of consecutive stores.
            Write32(r13_0a + 0x0u, ctx.R4);
            Write32(r13_0a + 0x4u, ctx.R5);
            Write32(r13_0a + 0x8u, ctx.R6);
            Write32(r13_0a + 0xCu, ctx.R7);
            Write32(r13_0a + 0x10u, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(r13_0a, 5);
            ctx.R13 = r13_0 - 20u;
            ctx.R7 = ctx.R8;
            var r13_7 = ctx.R13;
            // R8 goes to the stack through R7, then 8 more bytes are reserved for the pair of
            // words built in the loop.
            Write32(r13_7 - 0x4u, ctx.R7);
            ctx.R13 = r13_7 - 0x4u;
            ctx.R13 = ctx.R13 - 8u;
            ctx.R1 = 0x0811842Cu;
            var r0 = 0u;
            // Log receives R0 = 0 and R1 = the constant above.
            ctx.N = (int)r0 < 0; ctx.Z = r0 == 0; ctx.R0 = r0;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080ABCDDu;
            Funcs.Log(ctx);
            // If an unwind is in progress and cannot resume at the address after the call, the
            // function returns at once, leaving its saved registers on the emulated stack.
            if (IsUnwinding && !TryResumeAt(0x080ABCDCu)) return;
            Scheduler.Cycles += 2 + ROMFetch(8, 1, 1, 1, 1);
            ctx.R6 = 0u;
            ctx.R0 = 0x03001B88u;
            // R4 points at entry 0; R5 sits at offset 292 of the same entry, and both advance
            // together by the stride.
            ctx.R4 = Loads.Word(ctx.R0, 1111507520u);
            ctx.R0 = 1u;
            // R8 = 0 - 1 = 0xFFFFFFFF, the value that marks an entry to skip.
            ctx.R0 = 0u - ctx.R0;
            ctx.R8 = ctx.R0;
            ctx.R1 = 146u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R5 = ctx.R4 + ctx.R1;
            ctx.R7 = ctx.R13;
            while (true) {
                Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R1 = 0x6u;
                // The halfword is sign-extended, so a stored 0xFFFF becomes 0xFFFFFFFF and equals
                // R8.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3490959379u);
                var r0_15 = ctx.R0 - ctx.R8;
                ctx.Z = (r0_15) == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 4 + ROMFetch(5, 2, 3, 3, 1);
                    // First word of the pair is the word at entry+292 plus the word at entry+0x14,
                    // the second is entry+296 plus entry+0x18; e.g. 100 and 20 give 120.
                    ctx.R0 = Loads.Word(ctx.R5, 406853696u);
                    ctx.R1 = Loads.Word(ctx.R4 + 0x14u, 2415955968u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Write32(ctx.R13, ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R5 + 0x4u, 406853696u);
                    ctx.R1 = Loads.Word(ctx.R4 + 0x18u, 1618501752u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Write32(ctx.R7 + 0x4u, ctx.R0);
                    ctx.R1 = 162u;
                    ctx.R1 = ctx.R1 << 1;
                    var r0_24 = ctx.R4;
                    var r1_27 = ctx.R1;
                    // IsOnscreen_80A675C is given R0 = entry + 324 and R1 = the address of that
                    // pair.
                    var ret_26 = r0_24 + r1_27;
                    ctx.N = (int)ret_26 < 0; ctx.Z = ret_26 == 0; ctx.C = ret_26 < r0_24; ctx.V = ((int)((r0_24^ret_26) & (r1_27^ret_26)) < 0);
                    ctx.R0 = ret_26;
                    ctx.R1 = ctx.R13;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080ABD15u;
                    Funcs.IsOnscreen_80A675C(ctx);
                    if ((IsUnwinding) && !TryResumeAt(0x080ABD14u)) return;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the result, so 0x100 counts
                    // as zero and leads to the delete.
                    ctx.R0 = ctx.R0 << 24;
                    var r0_31 = ctx.R0;
                    ctx.Z = r0_31 == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // R0 = R6 passes the current index; the add of zero also sets the flags,
                        // as a register move does here.
                        var r0_79 = ctx.R6;
                        var r1_81 = 0u;
                        var ret_80 = r0_79 + r1_81;
                        ctx.N = (int)ret_80 < 0; ctx.Z = ret_80 == 0; ctx.C = ret_80 < r0_79; ctx.V = ((int)((r0_79^ret_80) & (r1_81^ret_80)) < 0);
                        ctx.R0 = ret_80;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080ABD21u;
                        Funcs.GroundObject_Delete(ctx);
                        if ((IsUnwinding) && !TryResumeAt(0x080ABD20u)) return;
                    }
                }
                Scheduler.Cycles += ROMFetch(9, 0, 0, 0, 0);
                // Adds one and sign-extends from 16 bits, keeping the index in halfword range.
                ctx.R0 = ctx.R6 + 1u;
                ctx.R0 = ctx.R0 << 16;
                ctx.R6 = (uint)((int)ctx.R0 >> 16);
                // Both pointers step by 226 << 1 = 452 bytes to the next entry.
                ctx.R0 = 226u;
                ctx.R0 = ctx.R0 << 1;
                ctx.R5 = ctx.R5 + ctx.R0;
                ctx.R4 = ctx.R4 + ctx.R0;
                var r0_115 = ctx.R6;
                var r1_116 = 0xFu;
                var ret_117 = r0_115 - r1_116;
                ctx.N = (int)ret_117 < 0; ctx.Z = ret_117 == 0; ctx.C = r0_115 >= r1_116; ctx.V = ((int)((r0_115^r1_116) & (r0_115^ret_117)) < 0);
                // Leaves when R6 > 15 as a signed compare (Z clear and N equal to V), so indices 0
                // through 15 are visited, 16 in all.
                if (!ctx.Z && (ctx.N == ctx.V)) break;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
            // Drops the 8-byte pair, pops the saved R8 back through R3, then pops R4-R7 in the
            // reverse of the entry order.
            ctx.R13 = ctx.R13 + 8u;
            var r13_121 = ctx.R13;
            var r13_121a = r13_121;
            ctx.R3 = ((Read32(r13_121a + 0x0u, 3169893616u)));
            ctx.R13 = r13_121 + 4u;
            ctx.R8 = ctx.R3;
            var r13_132 = ctx.R13;
            var r13_132a = r13_132;
            ctx.R4 = ((Read32(r13_132a + 0x0u, 1191200512u)));
            ctx.R5 = ((Read32(r13_132a + 0x4u, 1191200512u)));
            ctx.R6 = ((Read32(r13_132a + 0x8u, 1191200512u)));
            ctx.R7 = ((Read32(r13_132a + 0xCu, 1191200512u)));
            Scheduler.Cycles -= SequentialSaving(r13_132a, 4);
            ctx.R13 = r13_132 + 16u;
            var r13_145 = ctx.R13;
            var r13_145a = r13_145;
            // The saved R14 is popped into R0 and becomes the branch target.
            ctx.R0 = ((Read32(r13_145a + 0x0u, 0u)));
            ctx.R13 = r13_145 + 4u;
            var r0_142 = ctx.R0;
            Scheduler.Cycles += JumpCycles(r0_142, (r0_142 & 1) != 0);
            // A target equal to the caller's return address ends the call normally.
            if ((r0_142 & ~1u) == mret) return;
            // The unsigned difference is below 122 only for targets from 0x080ABCCE to 0x080ABD47,
            // a range holding this routine's own addresses, and those raise JumpError; 0x080ABCCD
            // wraps to 0xFFFFFFFF and goes on to IndirectJump.
            if ((r0_142 & ~1u) - 0x080ABCCEu < 122u) throw JumpError("GroundObject_CancelBlank", 0x080ABD3Cu, r0_142);
            IndirectJump(ctx, r0_142);

        }

        /// <summary>
        /// Takes the id in R0 and returns in R0 the matching index or -1; R4-R7 are restored.
        /// </summary>
        public static void GroundObject_Find(RecompContext ctx) {
            var mret = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + ROMFetch(7, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            var r13_0 = ctx.R13;
            var r13_0a = r13_0 - 20u;
            Write32(r13_0a + 0x0u, ctx.R4);
            Write32(r13_0a + 0x4u, ctx.R5);
            Write32(r13_0a + 0x8u, ctx.R6);
            Write32(r13_0a + 0xCu, ctx.R7);
            Write32(r13_0a + 0x10u, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(r13_0a, 5);
            ctx.R13 = r13_0 - 20u;
            // Shift left then arithmetic shift right sign-extends the low 16 bits; 0x0001FFFF
            // becomes 0xFFFFFFFF.
            ctx.R0 = ctx.R0 << 16;
            ctx.R4 = (uint)((int)ctx.R0 >> 16);
            ctx.R3 = 0u;
            ctx.R0 = 0x03001B88u;
            ctx.R1 = ((Loads.Word(ctx.R0, 7733366u)));
            ctx.R6 = 226u;
            ctx.R6 = (ctx.R6 << 1) & 0xFFFFFFFFu;
            // R2 and R5 are both 128 << 9 = 0x10000; R2 holds the next index in its upper 16 bits,
            // and R5 is its step.
            ctx.R2 = 128u;
            ctx.R2 = (ctx.R2 << 9) & 0xFFFFFFFFu;
            ctx.R5 = ctx.R2;
            while (true) {
                Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R7 = 0x6u;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R7, 3506753796u);
                var r0_22 = ctx.R0 - ctx.R4;
                ctx.Z = r0_22 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // On a match R0 = R3, the index of the entry being tested, and control goes
                    // straight to the epilogue.
                    var r0_41 = ctx.R3;
                    var r1_43 = 0u;
                    var r3_42 = r0_41 + r1_43;
                    ctx.N = (int)r3_42 < 0; ctx.Z = r3_42 == 0; ctx.C = r3_42 < r0_41; ctx.V = ((int)((r0_41^r3_42) & (r1_43^r3_42)) < 0);
                    ctx.R0 = r3_42;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_0x080a6582;
                }
                Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = ctx.R2;
                ctx.R2 = ctx.R2 + ctx.R5;
                // R3 takes the old R2's upper half, so on the first miss R2 = 0x10000 gives R3 = 1
                // and R2 becomes 0x20000.
                ctx.R3 = (uint)((int)ctx.R0 >> 16);
                ctx.R1 = ctx.R1 + ctx.R6;
                var r3_52 = ctx.R3;
                var r7_53 = 0xFu;
                var ret_54 = r3_52 - r7_53;
                ctx.N = (int)ret_54 < 0; ctx.Z = ret_54 == 0; ctx.V = ((int)((r3_52^r7_53) & (r3_52^ret_54)) < 0);
                // Leaves once R3 passes 15, after entries 0 to 15 have been tested.
                if (!ctx.Z && (ctx.N == ctx.V)) break;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1u;
            var r0_57 = ctx.R0;
            var r1_58 = 0u;
            // No entry matched: R0 = 0 - 1 = 0xFFFFFFFF, i.e. -1.
            var ret_59 = r1_58 - r0_57;
            ctx.N = (int)ret_59 < 0; ctx.Z = ret_59 == 0; ctx.C = r1_58 >= r0_57; ctx.V = ((int)((r1_58^r0_57) & (r1_58^ret_59)) < 0);
            ctx.R0 = ret_59;
        l_0x080a6582:
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var r13_64 = ctx.R13;
            var r13_64a = r13_64;
            ctx.R4 = ((Read32(r13_64a + 0x0u, 1191724808u)));
            ctx.R5 = ((Read32(r13_64a + 0x4u, 1191724808u)));
            ctx.R6 = ((Read32(r13_64a + 0x8u, 1191724808u)));
            ctx.R7 = ((Read32(r13_64a + 0xCu, 1191724808u)));
            Scheduler.Cycles -= SequentialSaving(r13_64a, 4);
            ctx.R13 = r13_64 + 16u;
            var r13_77 = ctx.R13;
            var r13_77a = r13_77;
            // The return address is popped into R1 so the result in R0 survives.
            ctx.R1 = ((Read32(r13_77a + 0x0u, 0u)));
            ctx.R13 = r13_77 + 4u;
            var r1_74 = ctx.R1;
            Scheduler.Cycles += JumpCycles(r1_74, (r1_74 & 1) != 0);
            if ((r1_74 & ~1u) == mret) return;
            // Same guard as in GroundObject_CancelBlank, here for targets from 0x080ABD4A to
            // 0x080ABD85.
            if ((r1_74 & ~1u) - 0x080ABD4Au < 60u) throw JumpError("GroundObject_Find", 0x080ABD84u, r1_74);
            IndirectJump(ctx, r1_74);

        }

    }

}
