/*
 * Two routines sort a run of 16-bit entries in place, working on the emulated CPU state in ctx,
 * with the same nested bubble-sort loops. They order the entries by a key that a helper returns
 * for each entry. Each routine saves R4–R7, R14 and R8–R10 on the emulated stack and keeps three
 * local words: a pointer to the top entry, the upper bound, and a copy of the lower bound. It then
 * runs an outer loop of passes, each with an inner loop over adjacent pairs, and finally restores
 * the registers and leaves through the saved link value. Cycles is charged as the work proceeds,
 * and pending events are handled at entry and at each loop head. SortbyInternalNo gets its keys
 * from GetInternalNo and SortbyAlphabetNo from GetAlphabetParentNo; apart from that their paths
 * match.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs are R0 (lower bound) and R1. The entries sorted are the halfwords at base + 24 +
        /// 2*i for i from R0+1 through R1, where base is the word read from the fixed address
        /// placed in R3. Example: R0=0, R1=3 sorts the three halfwords at base+26, base+28 and
        /// base+30 into ascending key order by address. R14 with bit 0 cleared is kept as
        /// returnAddr for the exit test.
        /// </summary>
        public static void SortbyInternalNo(RecompContext ctx) {
            var returnAddr = ctx.R14 & ~1U;
            // The entry cost is charged first, and if that reaches NextEvent, events are handled
            // before any register is saved.
            Cycles += 2 + CPUTiming.ROMFetch(7, 4, 5, 0, 2);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint _addr_0 = ctx.R13;
            uint _addr_20 = _addr_0 - 20;
            // Pushes R4–R7 and R14 as five consecutive words, lowest register at the lowest
            // address, below the incoming stack pointer. SequentialSaving then takes off a
            // discount for the back-to-back accesses.
            Write32(_addr_20, ctx.R4);
            Write32(_addr_20 + 4, ctx.R5);
            Write32(_addr_20 + 8, ctx.R6);
            Write32(_addr_20 + 12, ctx.R7);
            Write32(_addr_20 + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(_addr_20, 5);
            ctx.R13 = _addr_0 - 20;
            // R8–R10 are saved by copying them into the already-pushed R5–R7 and storing those
            // three words. The epilogue undoes this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint _addr_1 = ctx.R13;
            uint _addr_12 = _addr_1 - 12;
            Write32(_addr_12, ctx.R5);
            Write32(_addr_12 + 4, ctx.R6);
            Write32(_addr_12 + 8, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(_addr_12, 3);
            ctx.R13 = _addr_1 - 12;
            // Reserves three locals: [sp] holds the pointer to the top entry, [sp+4] the upper
            // bound, and [sp+8] a copy of the current lower bound that is kept across the helper
            // calls.
            ctx.R13 -= 12;
            ctx.R3 = 50338656;
            // 2 <- 1 <<（論理） 1 
            ctx.R2 = ctx.R1 << 1;
            // R2 = 2*R1 + 24 is the byte offset of slot R1 past base. For example, R1=3 gives 30.
            ctx.R2 += 24;
            ctx.R3 = Loads.Word(ctx.R3, 2466288384U);
            // The pointer to the topmost entry of the run goes to [sp], and every outer pass
            // starts its downward walk from it again.
            ctx.R3 += ctx.R2;
            Write32(ctx.R13, ctx.R3);
            // 2 <- 0 
            ctx.R2 = ctx.R0;
            // R1 becomes the upper bound hi. If R1 is 0 on entry it wraps to 0xFFFFFFFF, which the
            // signed test below reads as -1.
            ctx.R1 -= 1;
            {
                var cmp0 = ctx.R2;
                var cmp1 = ctx.R1;
                var cmp0_32u = cmp0;
                var cmp1_32u = cmp1;
                var cmpRes = cmp0_32u - cmp1_32u;
                ctx.N = ((int)cmpRes) < 0;
                ctx.Z = (cmpRes) == 0;
                ctx.C = cmp0_32u >= cmp1_32u;
                // These flags match a compare of R2 - R1: V is set when operands of different sign
                // give a result whose sign differs from the first operand.
                ctx.V = ((int)((cmp0 ^ cmp1) & (cmp0 ^ cmpRes)) < 0);
            }
            // N == V means lo >= hi as signed values, so runs of fewer than two entries skip every
            // loop. For example, R0=2, R1=3 gives lo=2, hi=2, and nothing moves.
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                // [sp + 4] <- 1 
                Write32(ctx.R13 + 4, ctx.R1);
                while (true) {
                    // Each pass moves the smallest-keyed entry of the remaining run down to its
                    // lowest slot, and then the lower bound rises by one.
                    Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    // 5 <- [sp] 
                    ctx.R5 = Loads.Word(ctx.R13, 475012176U);
                    // 7 <- 1 
                    ctx.R7 = ctx.R1;
                    // 0 <- 2 + 1 
                    ctx.R0 = ctx.R2 + 1;
                    // R10 carries lo+1, the next pass's lower bound, through the inner loop.
                    ctx.R10 = ctx.R0;
                    // temp19 <- 7 - 2 
                    {
                        var cmp0 = ctx.R7;
                        var cmp1 = ctx.R2;
                        var cmp0_32u = cmp0;
                        var cmp1_32u = cmp1;
                        var cmpRes = cmp0_32u - cmp1_32u;
                        ctx.N = ((int)cmpRes) < 0;
                        ctx.Z = (cmpRes) == 0;
                        ctx.V = ((int)((cmp0 ^ cmp1) & (cmp0 ^ cmpRes)) < 0);
                    }
                    // Z set or N != V means R7 <= R2 as signed values, so this pass has no pair to
                    // compare.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // The inner loop runs R7 - R2 times, once for each adjacent pair, from the
                        // top down to the pair starting at slot lo+1.
                        Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        // 3 <- 33797212 
                        ctx.R3 = 33797212;
                        // 9 <- 3 
                        ctx.R9 = ctx.R3;
                        // 0 <- 88 
                        ctx.R0 = 88;
                        // 8 <- 0 
                        ctx.R8 = ctx.R0;
                        while (true) {
                            // Each iteration compares the lower entry at R6 = R5 - 2 with the
                            // upper entry at R5.
                            Cycles += 3 + CPUTiming.ROMFetch(4, 0, 5, 1, 4);
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            // 3 <- 9 
                            ctx.R3 = ctx.R9;
                            // 1 <- [3 + 0] 
                            ctx.R1 = Loads.Word(ctx.R3, 587211520U);
                            // 6 <- 5 - 2 
                            ctx.R6 = ctx.R5 - 2;
                            // 3 <- 0 
                            ctx.R3 = 0;
                            // 0 <（符号拡張） [6 + 3] 
                            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 1128481603U);
                            // 3 <- 8 
                            ctx.R3 = ctx.R8;
                            Cycles += CPUTiming.Multiply(ctx.R3);
                            // 3 <- 0 * 3 
                            var _set_3 = ctx.R0 * ctx.R3;
                            ctx.R3 = _set_3;
                            // 0 <- 3 
                            ctx.R0 = ctx.R3;
                            // 1 <- 1 + 0 
                            {
                                var temp0 = ctx.R1;
                                var temp1 = ctx.R0;
                                var result = temp0 + temp1;
                                ctx.C = result < temp0;
                                ctx.V = (int)((temp0 ^ result) & (temp1 ^ result)) < 0;
                                ctx.R1 = result;
                            }
                            // 3 <- 8 
                            ctx.R3 = 8;
                            // N and Z are set the way a flag-setting move of 8 would leave them;
                            // no branch reads them before the next compare.
                            ctx.N = false;
                            ctx.Z = false;
                            // 0 <（符号拡張） [1 + 3] 
                            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 4033474665U);
                            // [sp + 8] <- 2 
                            Write32(ctx.R13 + 8, ctx.R2);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // lr <- pc + 5 
                            ctx.R14 = 134365819U;
                            Funcs.GetInternalNo(ctx);
                            // If unwinding is in progress and resuming at the return point fails,
                            // the method returns at once. The stack and registers are left
                            // mid-sort, without running the epilogue.
                            if (Recomp.IsUnwinding) {
                                if (!Recomp.TryResumeAt(134365818U)) {
                                    return;
                                }
                            }
                            Cycles += 3 + CPUTiming.ROMFetch(4, 0, 5, 0, 4);
                            // 4 <- 0 
                            ctx.R4 = ctx.R0;
                            // 0 <- 9 
                            ctx.R0 = ctx.R9;
                            // 1 <- [0 + 0] 
                            ctx.R1 = Loads.Word(ctx.R0, 1592286952U);
                            // 3 <- 0 
                            ctx.R3 = 0;
                            // 0 <（符号拡張） [5 + 3] 
                            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 1128481603U);
                            // 3 <- 8 
                            ctx.R3 = ctx.R8;
                            Cycles += CPUTiming.Multiply(ctx.R3);
                            // 3 <- 0 * 3 
                            var _set_3_2 = ctx.R0 * ctx.R3;
                            ctx.R3 = _set_3_2;
                            // 0 <- 3 
                            ctx.R0 = ctx.R3;
                            // 1 <- 1 + 0 
                            {
                                var temp0_1 = ctx.R1;
                                var temp1_1 = ctx.R0;
                                var result_1 = temp0_1 + temp1_1;
                                ctx.C = result_1 < temp0_1;
                                ctx.V = (int)((temp0_1 ^ result_1) & (temp1_1 ^ result_1)) < 0;
                                ctx.R1 = result_1;
                            }
                            // 3 <- 8 
                            ctx.R3 = 8;
                            ctx.N = false;
                            ctx.Z = false;
                            // 0 <（符号拡張） [1 + 3] 
                            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 4248108340U);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // lr <- pc + 5 
                            ctx.R14 = 134365845U;
                            Funcs.GetInternalNo(ctx);
                            if (Recomp.IsUnwinding) {
                                if (!Recomp.TryResumeAt(134365844U)) {
                                    return;
                                }
                            }
                            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // 4 <<= 16 
                            ctx.R4 = ctx.R4 << 16;
                            // 0 <<= 16 
                            ctx.R0 = ctx.R0 << 16;
                            // 2 <- [sp + 8] 
                            ctx.R2 = Loads.Word(ctx.R13 + 8, 3708083460U);
                            // temp21 <- 4 - 0 
                            {
                                var cmp0_1 = ctx.R4;
                                var cmp1_1 = ctx.R0;
                                var cmp0_32u_1 = cmp0_1;
                                var cmp1_32u_1 = cmp1_1;
                                var cmpRes_1 = cmp0_32u_1 - cmp1_32u_1;
                                ctx.N = ((int)cmpRes_1) < 0;
                                ctx.Z = (cmpRes_1) == 0;
                                ctx.V = ((int)((cmp0_1 ^ cmp1_1) & (cmp0_1 ^ cmpRes_1)) < 0);
                            }
                            // The entries are swapped only when the lower entry's key is strictly
                            // greater, so entries with equal keys keep their order.
                            if (ctx.Z || ctx.N != ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 0, 3, 1);
                                // 1 <（符号拡張） [5 + 0] 
                                ctx.R0 = 0;
                                // The two halfwords at R5 and R6 are exchanged. Reading one signed
                                // and one unsigned makes no difference, because Write16 keeps only
                                // the low 16 bits.
                                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 2150137896U);
                                // 0 <- [6 + 0] 
                                ctx.R0 = Loads.Halfword(ctx.R6, 2150727729U);
                                // [5 + 0] <- 0 
                                Write16(ctx.R5, (ushort)ctx.R0);
                                // [6 + 0] <- 1 
                                Write16(ctx.R6, (ushort)ctx.R1);
                            }
                            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // 5 <- 6 
                            ctx.R5 = ctx.R6;
                            // 7 <- 7 - 1 
                            ctx.R7 = ctx.R7 - 1;
                            {
                                var cmp0_2 = ctx.R7;
                                var cmp1_2 = ctx.R2;
                                var cmp0_32u_2 = cmp0_2;
                                var cmp1_32u_2 = cmp1_2;
                                var cmpRes_2 = cmp0_32u_2 - cmp1_32u_2;
                                ctx.N = ((int)cmpRes_2) < 0;
                                ctx.Z = (cmpRes_2) == 0;
                                ctx.V = ((int)((cmp0_2 ^ cmp1_2) & (cmp0_2 ^ cmpRes_2)) < 0);
                            }
                            if (ctx.Z || ctx.N != ctx.V) {
                                break;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // At the end of a pass, lo becomes R10 and hi is reloaded, and the loop stops
                    // when lo >= hi. Example: R0=0, R1=3 gives hi=2; passes with lo=0 and lo=1
                    // make 2 and 1 comparisons, then lo=2 ends the loop.
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // 2 <- 10 
                    ctx.R2 = ctx.R10;
                    // 1 <- [sp + 4] 
                    ctx.R1 = Loads.Word(ctx.R13 + 4, 3687373768U);
                    {
                        var cmp0_3 = ctx.R2;
                        var cmp1_3 = ctx.R1;
                        var cmp0_32u_3 = cmp0_3;
                        var cmp1_32u_3 = cmp1_3;
                        var cmpRes_3 = cmp0_32u_3 - cmp1_32u_3;
                        ctx.N = ((int)cmpRes_3) < 0;
                        ctx.Z = (cmpRes_3) == 0;
                        ctx.C = cmp0_32u_3 >= cmp1_32u_3;
                        ctx.V = ((int)((cmp0_3 ^ cmp1_3) & (cmp0_3 ^ cmpRes_3)) < 0);
                    }
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // The epilogue drops the three locals, pops the saved R8–R10 copies through R3–R5 and
            // moves them back, then pops R4–R7, so R3 is not preserved.
            Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 12;
            {
                uint _addr_5 = ctx.R13;
                uint _addr_5a = _addr_5;
                ctx.R3 = Read32(_addr_5a, 1184974497U);
                ctx.R4 = Read32(_addr_5a + 4, 1184974497U);
                ctx.R5 = Read32(_addr_5a + 8, 1184974497U);
                Cycles -= CPUTiming.SequentialSaving(_addr_5a, 3);
                ctx.R13 = _addr_5 + 12;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint _addr_6 = ctx.R13;
                uint _addr_6a = _addr_6;
                ctx.R4 = Read32(_addr_6a, 1191200512U);
                ctx.R5 = Read32(_addr_6a + 4, 1191200512U);
                ctx.R6 = Read32(_addr_6a + 8, 1191200512U);
                ctx.R7 = Read32(_addr_6a + 12, 1191200512U);
                Cycles -= CPUTiming.SequentialSaving(_addr_6a, 4);
                ctx.R13 = _addr_6 + 16;
            }
            {
                uint _addr_7 = ctx.R13;
                var _addr_7a = _addr_7;
                // The saved R14 is popped into R0 and used as the jump target, so R0 does not keep
                // any result on return.
                ctx.R0 = Read32(_addr_7a, 459283296U);
                ctx.R13 = _addr_7 + 4;
            }
            var previousAddress = returnAddr;
            var targetAddress = ctx.R0;
            Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1U) != 0);
            // A target equal to the entry link value (ignoring bit 0) is a normal return, which
            // here just means leaving this C# method. Bit 0 is passed to JumpCycles only.
            if ((targetAddress & ~1U) != previousAddress) {
                // The unsigned subtraction tests 134365738 <= target < 134365738 + 166 in one
                // compare, because targets below the start wrap to large values. A target in that
                // window raises a JumpError naming this method, and any other target goes to
                // IndirectJump.
                if ((targetAddress & ~1U) - (uint)134365738U < (uint)166U) {
                    throw Recomp.JumpError(nameof(SortbyInternalNo), 134365894U, targetAddress);
                }
                Recomp.IndirectJump(ctx, targetAddress);
            }
        }

        /// <summary>
        /// Takes the same inputs and uses the same locals and loops as SortbyInternalNo, so R0=0,
        /// R1=3 again sorts the halfwords at base+26 through base+30. Each key comes from
        /// GetAlphabetParentNo, called with R0 set to the signed halfword at offset 8 of the
        /// entry's record and R1 cleared to 0.
        /// </summary>
        public static void SortbyAlphabetNo(RecompContext ctx) {
            var returnAddr = ctx.R14 & ~1U;
            Cycles += 2 + CPUTiming.ROMFetch(7, 4, 5, 0, 2);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint _addr_8 = ctx.R13;
            uint _addr_20 = _addr_8 - 20;
            Write32(_addr_20, ctx.R4);
            Write32(_addr_20 + 4, ctx.R5);
            Write32(_addr_20 + 8, ctx.R6);
            Write32(_addr_20 + 12, ctx.R7);
            Write32(_addr_20 + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(_addr_20, 5);
            ctx.R13 = _addr_8 - 20;
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint _addr_9 = ctx.R13;
            uint _addr_10 = _addr_9 - 12;
            Write32(_addr_10, ctx.R5);
            Write32(_addr_10 + 4, ctx.R6);
            Write32(_addr_10 + 8, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(_addr_10, 3);
            ctx.R13 = _addr_9 - 12;
            ctx.R13 -= 12;
            ctx.R3 = 50338656;
            // 2 <- 1 <<（論理） 1 
            ctx.R2 = ctx.R1 << 1;
            ctx.R2 += 24;
            ctx.R3 = Loads.Word(ctx.R3, 2466288384U);
            ctx.R3 += ctx.R2;
            // [sp] again holds base + 24 + 2*R1, where each outer pass starts.
            Write32(ctx.R13, ctx.R3);
            // 2 <- 0 
            ctx.R2 = ctx.R0;
            // As above, R1=0 wraps to -1, so the test below skips the sort.
            ctx.R1 -= 1;
            {
                var cmp0 = ctx.R2;
                var cmp1 = ctx.R1;
                var cmp0_32u = cmp0;
                var cmp1_32u = cmp1;
                var cmpRes = cmp0_32u - cmp1_32u;
                ctx.N = ((int)cmpRes) < 0;
                ctx.Z = (cmpRes) == 0;
                ctx.C = cmp0_32u >= cmp1_32u;
                ctx.V = ((int)((cmp0 ^ cmp1) & (cmp0 ^ cmpRes)) < 0);
            }
            // A signed lo >= hi skips both loops.
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                // [sp + 4] <- 1 
                Write32(ctx.R13 + 4, ctx.R1);
                while (true) {
                    Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    // 5 <- [sp] 
                    ctx.R5 = Loads.Word(ctx.R13, 475012176U);
                    // 7 <- 1 
                    ctx.R7 = ctx.R1;
                    // 0 <- 2 + 1 
                    ctx.R0 = ctx.R2 + 1;
                    // R10 carries lo+1 into the next pass.
                    ctx.R10 = ctx.R0;
                    // temp19 <- 7 - 2 
                    {
                        var cmp0 = ctx.R7;
                        var cmp1 = ctx.R2;
                        var cmp0_32u = cmp0;
                        var cmp1_32u = cmp1;
                        var cmpRes = cmp0_32u - cmp1_32u;
                        ctx.N = ((int)cmpRes) < 0;
                        ctx.Z = (cmpRes) == 0;
                        ctx.V = ((int)((cmp0 ^ cmp1) & (cmp0 ^ cmpRes)) < 0);
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        // 3 <- 33797212 
                        ctx.R3 = 33797212;
                        // 9 <- 3 
                        ctx.R9 = ctx.R3;
                        // 0 <- 88 
                        ctx.R0 = 88;
                        // 8 <- 0 
                        ctx.R8 = ctx.R0;
                        while (true) {
                            // The loop head is charged a slightly different fetch mix than
                            // SortbyInternalNo's inner loop.
                            Cycles += 3 + CPUTiming.ROMFetch(4, 1, 6, 0, 4);
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            // 3 <- 9 
                            ctx.R3 = ctx.R9;
                            // 1 <- [3 + 0] 
                            ctx.R1 = Loads.Word(ctx.R3, 587211520U);
                            // 6 <- 5 - 2 
                            ctx.R6 = ctx.R5 - 2;
                            // 3 <- 0 
                            ctx.R3 = 0;
                            // 0 <（符号拡張） [6 + 3] 
                            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 1128481603U);
                            // 3 <- 8 
                            ctx.R3 = ctx.R8;
                            Cycles += CPUTiming.Multiply(ctx.R3);
                            // 3 <- 0 * 3 
                            var _set_3_3 = ctx.R0 * ctx.R3;
                            ctx.R3 = _set_3_3;
                            // 0 <- 3 
                            ctx.R0 = ctx.R3;
                            // 1 <- 1 + 0 
                            {
                                var temp0_2 = ctx.R1;
                                var temp1_2 = ctx.R0;
                                var result_2 = temp0_2 + temp1_2;
                                ctx.C = result_2 < temp0_2;
                                ctx.V = (int)((temp0_2 ^ result_2) & (temp1_2 ^ result_2)) < 0;
                                ctx.R1 = result_2;
                            }
                            // 3 <- 8 
                            ctx.R3 = 8;
                            // 0 <（符号拡張） [1 + 3] 
                            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 2449641986U);
                            // 1 <- 0 
                            ctx.R1 = 0;
                            // R1 is zeroed before each key call, so the helper does not get the
                            // record address in R1. N=false and Z=true match a flag-setting move
                            // of zero.
                            ctx.N = false;
                            ctx.Z = true;
                            // [sp + 8] <- 2 
                            Write32(ctx.R13 + 8, ctx.R2);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // lr <- pc + 5 
                            ctx.R14 = 134365989U;
                            Funcs.GetAlphabetParentNo(ctx);
                            if (Recomp.IsUnwinding) {
                                if (!Recomp.TryResumeAt(134365988U)) {
                                    return;
                                }
                            }
                            Cycles += 3 + CPUTiming.ROMFetch(6, 0, 4, 0, 4);
                            // 4 <- 0 
                            ctx.R4 = ctx.R0;
                            // 0 <- 9 
                            ctx.R0 = ctx.R9;
                            // 1 <- [0 + 0] 
                            ctx.R1 = Loads.Word(ctx.R0, 1592286952U);
                            // 3 <- 0 
                            ctx.R3 = 0;
                            // 0 <（符号拡張） [5 + 3] 
                            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 1128481603U);
                            // 3 <- 8 
                            ctx.R3 = ctx.R8;
                            Cycles += CPUTiming.Multiply(ctx.R3);
                            // 3 <- 0 * 3 
                            var _set_3_4 = ctx.R0 * ctx.R3;
                            ctx.R3 = _set_3_4;
                            // 0 <- 3 
                            ctx.R0 = ctx.R3;
                            // 1 <- 1 + 0 
                            {
                                var temp0_3 = ctx.R1;
                                var temp1_3 = ctx.R0;
                                var result_3 = temp0_3 + temp1_3;
                                ctx.C = result_3 < temp0_3;
                                ctx.V = (int)((temp0_3 ^ result_3) & (temp1_3 ^ result_3)) < 0;
                                ctx.R1 = result_3;
                            }
                            // 3 <- 8 
                            ctx.R3 = 8;
                            // 0 <（符号拡張） [1 + 3] 
                            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 4033474665U);
                            // 1 <- 0 
                            ctx.R1 = 0;
                            ctx.N = false;
                            ctx.Z = true;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // lr <- pc + 5 
                            ctx.R14 = 134366017U;
                            Funcs.GetAlphabetParentNo(ctx);
                            if (Recomp.IsUnwinding) {
                                if (!Recomp.TryResumeAt(134366016U)) {
                                    return;
                                }
                            }
                            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // 4 <<= 16 
                            ctx.R4 = ctx.R4 << 16;
                            // 0 <<= 16 
                            ctx.R0 = ctx.R0 << 16;
                            // 2 <- [sp + 8] 
                            ctx.R2 = Loads.Word(ctx.R13 + 8, 3708083460U);
                            // temp21 <- 4 - 0 
                            {
                                var cmp0_4 = ctx.R4;
                                var cmp1_4 = ctx.R0;
                                var cmp0_32u_4 = cmp0_4;
                                var cmp1_32u_4 = cmp1_4;
                                var cmpRes_4 = cmp0_32u_4 - cmp1_32u_4;
                                ctx.N = ((int)cmpRes_4) < 0;
                                ctx.Z = (cmpRes_4) == 0;
                                ctx.V = ((int)((cmp0_4 ^ cmp1_4) & (cmp0_4 ^ cmpRes_4)) < 0);
                            }
                            // The halfwords are swapped only on a strictly greater lower key, so
                            // ties keep their order.
                            if (ctx.Z || ctx.N != ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 0, 3, 1);
                                // 1 <（符号拡張） [5 + 0] 
                                ctx.R0 = 0;
                                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 2150137896U);
                                // 0 <- [6 + 0] 
                                ctx.R0 = Loads.Halfword(ctx.R6, 2150727729U);
                                // [5 + 0] <- 0 
                                Write16(ctx.R5, (ushort)ctx.R0);
                                // [6 + 0] <- 1 
                                Write16(ctx.R6, (ushort)ctx.R1);
                            }
                            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // 5 <- 6 
                            ctx.R5 = ctx.R6;
                            // 7 <- 7 - 1 
                            ctx.R7 = ctx.R7 - 1;
                            {
                                var cmp0_5 = ctx.R7;
                                var cmp1_5 = ctx.R2;
                                var cmp0_32u_5 = cmp0_5;
                                var cmp1_32u_5 = cmp1_5;
                                var cmpRes_5 = cmp0_32u_5 - cmp1_32u_5;
                                ctx.N = ((int)cmpRes_5) < 0;
                                ctx.Z = (cmpRes_5) == 0;
                                ctx.V = ((int)((cmp0_5 ^ cmp1_5) & (cmp0_5 ^ cmpRes_5)) < 0);
                            }
                            if (ctx.Z || ctx.N != ctx.V) {
                                break;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // 2 <- 10 
                    ctx.R2 = ctx.R10;
                    // 1 <- [sp + 4] 
                    ctx.R1 = Loads.Word(ctx.R13 + 4, 3687242694U);
                    {
                        var cmp0_6 = ctx.R2;
                        var cmp1_6 = ctx.R1;
                        var cmp0_32u_6 = cmp0_6;
                        var cmp1_32u_6 = cmp1_6;
                        var cmpRes_6 = cmp0_32u_6 - cmp1_32u_6;
                        ctx.N = ((int)cmpRes_6) < 0;
                        ctx.Z = (cmpRes_6) == 0;
                        ctx.C = cmp0_32u_6 >= cmp1_32u_6;
                        ctx.V = ((int)((cmp0_6 ^ cmp1_6) & (cmp0_6 ^ cmpRes_6)) < 0);
                    }
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // The same epilogue restores R8–R10 through R3–R5 and then R4–R7.
            ctx.R13 = ctx.R13 + 12;
            {
                uint _addr_11 = ctx.R13;
                uint _addr_11a = _addr_11;
                ctx.R3 = Read32(_addr_11a, 1184974497U);
                ctx.R4 = Read32(_addr_11a + 4, 1184974497U);
                ctx.R5 = Read32(_addr_11a + 8, 1184974497U);
                Cycles -= CPUTiming.SequentialSaving(_addr_11a, 3);
                ctx.R13 = _addr_11 + 12;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint _addr_12 = ctx.R13;
                uint _addr_12a = _addr_12;
                ctx.R4 = Read32(_addr_12a, 1191200512U);
                ctx.R5 = Read32(_addr_12a + 4, 1191200512U);
                ctx.R6 = Read32(_addr_12a + 8, 1191200512U);
                ctx.R7 = Read32(_addr_12a + 12, 1191200512U);
                Cycles -= CPUTiming.SequentialSaving(_addr_12a, 4);
                ctx.R13 = _addr_12 + 16;
            }
            {
                uint _addr_13 = ctx.R13;
                var _addr_13a = _addr_13;
                ctx.R0 = Read32(_addr_13a, 459283296U);
                ctx.R13 = _addr_13 + 4;
            }
            var previousAddress_1 = returnAddr;
            var targetAddress_1 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(targetAddress_1, (targetAddress_1 & 1U) != 0);
            if ((targetAddress_1 & ~1U) != previousAddress_1) {
                // This window starts at 134365906 and is 170 bytes long, and a target inside it
                // raises a JumpError naming this method.
                if ((targetAddress_1 & ~1U) - (uint)134365906U < (uint)170U) {
                    throw Recomp.JumpError(nameof(SortbyAlphabetNo), 134366066U, targetAddress_1);
                }
                Recomp.IndirectJump(ctx, targetAddress_1);
            }
        }
    }
}
