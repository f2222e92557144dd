/*
 * Runs four guest Thumb routines on a RecompContext register file. Each one charges
 * Scheduler.Cycles block by block and calls Recomp.HandleEvents whenever the count reaches
 * Scheduler.NextEvent. All four read guest memory through a base pointer loaded from the fixed
 * word at 33797144u. Three of them return 0 or 1 in R0 from a range test on a byte or signed
 * halfword at an offset from that base. EnforceMaxItemsAndMoney instead passes a byte to two
 * callees and, for each one that returns zero, clears fields in tables reached through other fixed
 * pointers. Every routine pushes LR on the guest stack and pops it at the end, returning to its C#
 * caller only when the popped target matches the LR it entered with.
 */
using LibRecomp;
using System;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Clobbers R0–R3 and leaves the popped return address in R0, so callers get no result from
        /// it; R4 and R5 are restored from the stack.
        /// </summary>
        public static void EnforceMaxItemsAndMoney(RecompContext ctx) {
            // Bit 0 is the Thumb state bit and is masked off, so the final comparison matches
            // whether or not the popped address has it set.
            uint returnAddress = ctx.R14 & 4294967294u;

            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 3, 3, 3, 1);
            // Checked at entry and again inside each loop, so pending scheduler events run before
            // a long table walk goes on.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // push {r4, r5, lr}
            uint stackTop = ctx.R13;
            // The three words go at ascending addresses below SP in register order: R4, then R5,
            // then LR. The pop at the end reads them back in that order.
            uint frame = stackTop - 12u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R14);
            // A three-word store to consecutive addresses costs less than separate accesses, so
            // the sequential saving is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = stackTop - 12u;

            ctx.R0 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
            ctx.R1 = 1604;
            var tmp0 = ctx.R0;
            var tmp1 = ctx.R1;
            var tmp2 = tmp0 + tmp1;
            // These flags mirror the guest ADDS: C is the unsigned carry, V is signed overflow
            // from operands sharing a sign the result lacks.
            ctx.N = (Int32)tmp2 < 0;ctx.Z = tmp2 == 0;ctx.C = tmp2 < tmp0;ctx.V = (((tmp0 ^ tmp2) & (tmp1 ^ tmp2)) >> 31) != 0;
            ctx.R0 = tmp2;
            // The byte at base+1604 becomes the single argument in R0 for the call below.
            ctx.R0 = Memory.Read8(ctx.R0, 4293984240u);
            // bl GetMaxItemsAllowed
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // LR carries the Thumb bit (odd address), while the resume point passed to TryResumeAt
            // is the same address with bit 0 clear.
            ctx.R14 = 134496565u;
            Funcs.GetMaxItemsAllowed(ctx);
            // If the callee left an unwind in progress and this return point is not accepted, the
            // method returns at once and skips everything after the call.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134496564u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Only a zero result from GetMaxItemsAllowed runs the two clearing loops; any other
            // value jumps straight to the money check.
            ctx.Z = ctx.R0 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R3 = 0U;
                ctx.R4 = 33797216u;
                ctx.R2 = 0U;
                // R3 runs 0..19, so 20 four-byte entries are visited. For example, R3 = 5 touches
                // bytes +0..+2 at pointer + 20.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 2, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = ctx.R3 << 2;
                    // The table pointer is reloaded from the fixed word in R4 on every pass rather
                    // than kept in a register.
                    ctx.R0 = Loads.Word(ctx.R4, 1888120970u);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    // Byte +3 of each entry is never written; only the low three bytes are zeroed.
                    Memory.Write8(ctx.R1 + 2u, (byte)ctx.R2);
                    Memory.Write8(ctx.R1 + 1u, (byte)ctx.R2);
                    Memory.Write8(ctx.R1, (byte)ctx.R2);
                    ctx.R3 += 1u;
                    var tmp3 = ctx.R3;
                    var tmp4 = 19u;
                    var tmp5 = tmp3 - tmp4;
                    ctx.N = (Int32)tmp5 < 0;ctx.Z = tmp5 == 0;ctx.V = (((tmp3 ^ tmp4) & (tmp3 ^ tmp5)) >> 31) != 0;
                    // Signed greater-than (Z clear and N equal to V): after the increment, R3 = 20
                    // is the first value that exits.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R3 = 0U;
                ctx.R5 = 33797212u;
                ctx.R4 = 1U;
                // R3 runs 0..412 (413 entries) over a table of 88-byte records whose base is read
                // from the fixed word in R5.
                while (true) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = 88U;
                    ctx.R1 = ctx.R3;
                    // Multiply timing depends on the multiplier operand's value, so it is charged
                    // from R1 before the product replaces it.
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                    ctx.R1 = ctx.R0 * ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R5, 2282391562u);
                    ctx.R1 = ctx.R0 + ctx.R1;
                    // R1 keeps the record address. Only the record's first halfword is tested,
                    // with R4 = 1 serving as the bit mask.
                    ctx.R2 = Loads.Halfword(ctx.R1, 1074806800u);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R2 >> 1;
                        ctx.R0 = ctx.R0 & ctx.R4;
                        ctx.Z = ctx.R0 == 0u;
                        // The byte is cleared only when both bit 0 and bit 1 of the halfword are
                        // set. With either bit clear the record is left alone.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                            // The cleared byte sits at offset 40 in the record, e.g. record 2 →
                            // pointer + 176 + 40.
                            ctx.R1 = ctx.R1 + 40u;
                            ctx.R0 = 0U;
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                        }
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R3 += 1u;
                    // 206 shifted left once gives the loop limit 412, because the immediate form
                    // holds only values up to 255.
                    ctx.R0 = 206U;
                    ctx.R0 = ctx.R0 << 1;
                    var tmp7 = ctx.R3;
                    var tmp8 = ctx.R0;
                    var tmp9 = tmp7 - tmp8;
                    ctx.N = (Int32)tmp9 < 0;ctx.Z = tmp9 == 0;ctx.V = (((tmp7 ^ tmp8) & (tmp7 ^ tmp9)) >> 31) != 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 3, 2, 2);
            ctx.R0 = 33797144u;
            // The base pointer is reloaded because R0 was overwritten by GetMaxItemsAllowed and by
            // the loops.
            ctx.R0 = Loads.Word(ctx.R0, 411048064u);
            ctx.R2 = 1604;
            var tmp14 = ctx.R0;
            var tmp15 = ctx.R2;
            var tmp16 = tmp14 + tmp15;
            ctx.N = (Int32)tmp16 < 0;ctx.Z = tmp16 == 0;ctx.C = tmp16 < tmp14;ctx.V = (((tmp14 ^ tmp16) & (tmp15 ^ tmp16)) >> 31) != 0;
            ctx.R0 = tmp16;
            ctx.R0 = Memory.Read8(ctx.R0, 4291493834u);
            // bl IsMoneyAllowed
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134496657u;
            Funcs.IsMoneyAllowed(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134496656u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Only the low byte of IsMoneyAllowed's result counts: 0x100 truncates to 0 and takes
            // the clearing branch.
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = ctx.R0 >> 24;
            var tmp11 = ctx.R1;
            var tmp12 = 0u;
            var tmp13 = tmp11 - tmp12;
            ctx.N = (Int32)tmp13 < 0;ctx.Z = tmp13 == 0;ctx.C = tmp11 >= tmp12;ctx.V = (((tmp11 ^ tmp12) & (tmp11 ^ tmp13)) >> 31) != 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 1, 1);
                ctx.R0 = 33797216u;
                // This is the same fixed pointer word used by the first loop. 152 << 2 = 608 is
                // the byte offset written.
                ctx.R0 = Loads.Word(ctx.R0, 9568402u);
                ctx.R2 = 152;
                ctx.R2 = ctx.R2 << 2;
                var tmp17 = ctx.R0;
                var tmp18 = ctx.R2;
                var tmp19 = tmp17 + tmp18;
                ctx.N = (Int32)tmp19 < 0;ctx.Z = tmp19 == 0;ctx.C = tmp19 < tmp17;ctx.V = (((tmp17 ^ tmp19) & (tmp18 ^ tmp19)) >> 31) != 0;
                ctx.R0 = tmp19;
                // This branch runs only when R1 is zero, so the word stored at pointer + 608 is
                // zero.
                Memory.Write32(ctx.R0, ctx.R1);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4, r5}
            uint savedStack = ctx.R13;
            // R4 and R5 come back from the first two words of the frame pushed at entry.
            ctx.R4 = Memory.Read32(savedStack, 1191200512u);
            ctx.R5 = Memory.Read32(savedStack + 4u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedStack, 2);
            ctx.R13 = savedStack + 8u;
            // pop {r0}
            uint linkStack = ctx.R13;
            // The third frame word is the entry LR; popping it into R0 is what replaces R0 on
            // exit.
            ctx.R0 = Memory.Read32(linkStack, 0u);
            ctx.R13 = linkStack + 4u;
            // bx r0
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 4294967294u) != returnAddress) {
                // Unsigned subtraction wraps targets below the window start to huge values, so one
                // compare tests both bounds. For example, target 134496560 gives 10 < 150 and
                // throws.
                if ((target & 4294967294u) - 134496550u < 150u) {
                    throw Recomp.JumpError("EnforceMaxItemsAndMoney", 134496680u, target);
                }
                // Any other mismatched target is handed to Recomp.IndirectJump to continue there.
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Returns R0 = 1 when the signed halfword at base+14868 is nonzero and at most 49. It
        /// returns 0 for zero or anything above 49; negative values give 1.
        /// </summary>
        public static void IsFloorwideFixedRoom(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 4294967294u;

            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 2, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // push lr
            uint stackTop = ctx.R13;
            Memory.Write32(stackTop - 4u, ctx.R14);
            ctx.R13 = stackTop - 4u;
            ctx.R0 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
            ctx.R1 = 14868u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 0u;
            // The signed load sign-extends, so 0xFFFF becomes -1 and later passes the signed ≤ 49
            // test.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3490238472u);
            var tmp1 = ctx.R0;
            var tmp2 = 0u;
            var tmp3 = tmp1 - tmp2;
            // Only Z is needed for the zero test, so N is left as it was.
            ctx.Z = tmp3 == 0;ctx.C = tmp1 >= tmp2;ctx.V = (((tmp1 ^ tmp2) & (tmp1 ^ tmp3)) >> 31) != 0;
            bool resultSet = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var tmp5 = ctx.R0;
                var tmp6 = 49u;
                var tmp7 = tmp5 - tmp6;
                ctx.N = (Int32)tmp7 < 0;ctx.Z = tmp7 == 0;ctx.C = tmp5 >= tmp6;ctx.V = (((tmp5 ^ tmp6) & (tmp5 ^ tmp7)) >> 31) != 0;
                // Signed greater-than 49 leaves resultSet false, so 50 falls to the zero result
                // below while 49 yields 1.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = false;ctx.Z = false;
                    ctx.R0 = 1u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // resultSet tells the shared tail whether R0 was already set to 1; without it
                    // the tail would overwrite the result with 0.
                    resultSet = true;
                }
            }

            if (!resultSet) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;ctx.Z = true;
                ctx.R0 = 0U;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r1}
            uint linkStack = ctx.R13;
            // The return address is popped into R1 so the 0/1 result in R0 survives the return.
            ctx.R1 = Memory.Read32(linkStack, 0u);
            ctx.R13 = linkStack + 4u;
            // bx r1
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 4294967294u) != returnAddress) {
                // Same single-compare window test, here covering 40 bytes starting at 134496702.
                if ((target & 4294967294u) - 134496702u < 40u) {
                    throw Recomp.JumpError("IsFloorwideFixedRoom", 134496740u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Returns R0 = 1 when the signed halfword at base+14862 is greater than 63, e.g. 64 → 1,
        /// 63 → 0, -1 → 0.
        /// </summary>
        public static void IsCurrentFixedRoomBossFight(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 4294967294u;

            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 2, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // push lr
            uint stackTop = ctx.R13;
            Memory.Write32(stackTop - 4u, ctx.R14);
            ctx.R13 = stackTop - 4u;
            ctx.R0 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
            ctx.R1 = 14862u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 0u;
            // The value is sign-extended, so halfwords with the top bit set compare as negative
            // and yield 0.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3691437062u);
            var tmp1 = ctx.R0;
            var tmp2 = 63u;
            var tmp3 = tmp1 - tmp2;
            ctx.N = (Int32)tmp3 < 0;ctx.Z = tmp3 == 0;ctx.C = tmp1 >= tmp2;ctx.V = (((tmp1 ^ tmp2) & (tmp1 ^ tmp3)) >> 31) != 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Z ends up the inverse of the returned value, mirroring a flag-setting move of 1
                // or 0.
                ctx.N = false;ctx.Z = false;
                ctx.R0 = 1U;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;ctx.Z = true;
                ctx.R0 = 0U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r1}
            uint linkStack = ctx.R13;
            ctx.R1 = Memory.Read32(linkStack, 0u);
            ctx.R13 = linkStack + 4u;
            // bx r1
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 4294967294u) != returnAddress) {
                // The jump-error window here is 36 bytes starting at 134496746.
                if ((target & 4294967294u) - 134496746u < 36u) {
                    throw Recomp.JumpError("IsCurrentFixedRoomBossFight", 134496780u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Returns R0 = 1 when the byte at base+1604 lies in 75..97 inclusive, otherwise 0.
        /// </summary>
        public static void IsMakuhitaTrainingMaze(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 4294967294u;

            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // push lr
            uint stackTop = ctx.R13;
            Memory.Write32(stackTop - 4u, ctx.R14);
            ctx.R13 = stackTop - 4u;
            ctx.R0 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
            ctx.R1 = 1604;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 100664832u);
            // Subtracting 75 and keeping the low byte maps 75..97 onto 0..22, while values below
            // 75 wrap high: 74 becomes 255.
            ctx.R0 = ctx.R0 - 75u;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            var tmp1 = ctx.R0;
            var tmp2 = 22u;
            var tmp3 = tmp1 - tmp2;
            ctx.Z = tmp3 == 0;ctx.C = tmp1 >= tmp2;ctx.V = (((tmp1 ^ tmp2) & (tmp1 ^ tmp3)) >> 31) != 0;
            // C clear or Z set is the unsigned lower-or-same test, so a single check rejects both
            // wrapped low values and values above 97.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;ctx.Z = false;
                ctx.R0 = 1U;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;ctx.Z = true;
                ctx.R0 = 0U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r1}
            uint linkStack = ctx.R13;
            ctx.R1 = Memory.Read32(linkStack, 0u);
            ctx.R13 = linkStack + 4u;
            // bx r1
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 4294967294u) != returnAddress) {
                // The window for the jump-error check covers 40 bytes starting at 134496786.
                if ((target & 4294967294u) - 134496786u < 40u) {
                    throw Recomp.JumpError("IsMakuhitaTrainingMaze", 134496824u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
