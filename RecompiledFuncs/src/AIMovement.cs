/*
 * Runs one entity's movement-decision step as emulated Thumb code, keeping registers, flags,
 * memory and the cycle counter in the shared RecompContext, Memory and Scheduler state in the
 * order the machine would update them. The entity pointer comes in R0, and the method takes a data
 * block pointer from the entity and clears three bytes in it. It then works through a chain of
 * checks: two tactic tests, a fixed-point value, a mode byte, a run-away test, an item test and
 * target choice. Most decisive checks write a halfword at block offset 68 and jump to the shared
 * exit, and if none decides, DecideMovement is called. Callees take arguments in R0 and R1 and
 * return in R0, and each call is followed by an unwind check.
 */
using System;
using System.Runtime.Intrinsics;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects R0 to hold the entity pointer, R1 a value whose low byte is kept for the
        /// run-away and movement calls, R13 a valid stack pointer and R14 the return address; R4-R7
        /// and R13 are restored on a normal exit, while R0-R2 and the flags come back changed.
        /// </summary>
        public static void AIMovement(RecompContext ctx) {
            // Clears bit 0, the Thumb state bit, so addresses compare by location only: 134720987
            // & EntryMask is 134720986.
            const uint EntryMask = 4294967294u;
            // Captured before any call overwrites R14; the exit compares the popped address with
            // it to tell a plain return from a redirected one.
            uint returnAddress = ctx.R14 & EntryMask;
            // Charges the entry cost first; in this method pending scheduler events are serviced
            // only here, not between later blocks.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 4, 5, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4-R7 and the return address as one 20-byte block, lowest register at the
            // lowest address, matching the pop order at the exit.
            uint var_R13 = ctx.R13;
            uint temp_r13 = var_R13 - 20u;
            Memory.Write32(temp_r13, ctx.R4);
            Memory.Write32(temp_r13 + 4u, ctx.R5);
            Memory.Write32(temp_r13 + 8u, ctx.R6);
            Memory.Write32(temp_r13 + 12u, ctx.R7);
            Memory.Write32(temp_r13 + 16u, ctx.R14);
            // The five stores go to consecutive words, so the sequential-access saving is taken
            // off the count just added.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13, 5);
            // R13 is lowered only after all stores, so the writes above use the old value minus 20
            // as their base.
            ctx.R13 = var_R13 - 20u;
            // R5 keeps the entity pointer across calls, since R0 is reused for every argument and
            // result.
            ctx.R5 = ctx.R0;
            // Shifting left then right by 24 keeps only the low byte, zero-extended: an R1 of
            // 0x1FF gives R7 = 0xFF.
            ctx.R1 = ctx.R1 << 24;
            ctx.R7 = ctx.R1 >> 24;
            // R4 becomes the data block pointer read from entity offset 112; every later block
            // read and write uses it as the base.
            ctx.R4 = Loads.Word(ctx.R5 + 112u, 813248633);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 121u;
            // R6 stays zero for the rest of the method and is the zero stored by the first early
            // exit.
            ctx.R6 = 0;
            // Three single-byte stores clear offsets 121, 122 and 123 of the block on every path,
            // before any check runs.
            Memory.Write8(ctx.R0, (byte)(ctx.R6));
            ctx.R0 = ctx.R0 + 1u;
            Memory.Write8(ctx.R0, (byte)(ctx.R6));
            ctx.R0 = ctx.R0 + 1u;
            Memory.Write8(ctx.R0, (byte)(ctx.R6));
            // Adding zero copies R5 into R0 as the first argument while setting C and V as the
            // instruction would; these flags are not tested later in this method.
            var temp_r0 = ctx.R5;
            var temp_r1 = 0u;
            var tmp = temp_r0 + 0u;
            ctx.C = tmp < temp_r0;
            ctx.V = (int)(((temp_r0 ^ tmp) & (temp_r1 ^ tmp)) & 0x80000000) < 0;
            ctx.R0 = tmp;
            var temp_r0_2 = 7u;
            ctx.N = (int)(temp_r0_2) < 0;
            ctx.Z = temp_r0_2 == 0;
            ctx.R1 = temp_r0_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is odd so a return stays in Thumb state, and the resume address
            // checked below is the same value with bit 0 cleared.
            ctx.R14 = 134720987u;
            Funcs.IsTacticSet(ctx);
            // If an unwind is in progress and cannot resume at this call's return point, the
            // method returns at once, skipping the register restore and stack pop.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134720986u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts: shifting it to the top makes Z true exactly
            // when that byte is zero, so a result of 0x100 is treated as false.
            ctx.R0 = ctx.R0 << 24;
            var temp_r0_3 = ctx.R0;
            ctx.Z = temp_r0_3 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // The cost of this whole taken path up to the comparison is charged in one step.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                ctx.R1 = 16u;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 406853696u);
                // Halves the signed halfword at offset 16 rounding toward zero: adding the sign
                // bit before the arithmetic shift turns -41 into -40 and then -20, while 41 gives
                // 20.
                ctx.R1 = ctx.R0 >> 31;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = 14u;
                // Loads the signed halfword at offset 14, which is compared against that half.
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1115767425u);
                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                var temp_r1_2 = ctx.R1;
                var temp_r2_2 = ctx.R0;
                var tmp_2 = temp_r1_2 - temp_r2_2;
                ctx.N = (int)(tmp_2) < 0;
                ctx.Z = tmp_2 == 0;
                ctx.V = (int)((temp_r1_2 ^ temp_r2_2) & (temp_r1_2 ^ tmp_2)) < 0;
                // Signed greater-than on offset 14 minus the half: with 41 at offset 16, a value
                // of 21 at offset 14 passes and moves on to the next test, while 20 zeroes offset
                // 68 and exits.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    ctx.R0 = ctx.R4;
                    var temp_r0_4 = ctx.R0;
                    var temp_r1_3 = 68u;
                    var tmp_3 = temp_r0_4 + 68u;
                    ctx.N = (int)(tmp_3) < 0;
                    ctx.Z = tmp_3 == 0;
                    ctx.C = tmp_3 < temp_r0_4;
                    ctx.V = (int)(((temp_r0_4 ^ tmp_3) & (temp_r1_3 ^ tmp_3)) & 0x80000000) < 0;
                    ctx.R0 = tmp_3;
                    // R6 is still zero here, so this stores zero.
                    Memory.Write16(ctx.R0, (ushort)(ctx.R6));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_1520EC8;
                }
            }
            // Reached when the first tactic test was false or the value at offset 14 was above
            // half of offset 16.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var temp_r0_5 = ctx.R5;
            var temp_r1_4 = 0u;
            var tmp_4 = temp_r0_5 + 0u;
            ctx.C = tmp_4 < temp_r0_5;
            ctx.V = (int)(((temp_r0_5 ^ tmp_4) & (temp_r1_4 ^ tmp_4)) & 0x80000000) < 0;
            ctx.R0 = tmp_4;
            // Same test with 9 as the second argument; a nonzero low byte zeroes offset 68 and
            // exits.
            var temp_r0_6 = 9u;
            ctx.N = (int)(temp_r0_6) < 0;
            ctx.Z = temp_r0_6 == 0;
            ctx.R1 = temp_r0_6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134721027u;
            Funcs.IsTacticSet(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134721026u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            var temp_r0_7 = ctx.R0;
            ctx.Z = temp_r0_7 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                ctx.R1 = ctx.R4;
                var temp_r1_5 = ctx.R1;
                var temp_r2_3 = 68u;
                var tmp_5 = temp_r1_5 + 68u;
                ctx.C = tmp_5 < temp_r1_5;
                ctx.V = (int)(((temp_r1_5 ^ tmp_5) & (temp_r2_3 ^ tmp_5)) & 0x80000000) < 0;
                ctx.R1 = tmp_5;
                var temp_r0_8 = 0u;
                ctx.N = (int)(temp_r0_8) < 0;
                ctx.Z = temp_r0_8 == 0;
                ctx.R0 = temp_r0_8;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_1520EC8;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A zero byte at offset 7 leads to the fixed-point check; a nonzero byte skips
            // straight to the mode test at offset 164.
            ctx.R0 = Memory.Read8(ctx.R4 + 7u, 3507278092);
            var temp_r0_9 = ctx.R0;
            ctx.Z = temp_r0_9 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                // 158 shifted left once gives offset 316; the word there is the argument to
                // FixedPointToInt.
                ctx.R1 = 158u;
                ctx.R1 = ctx.R1 << 1;
                var temp_r0_10 = ctx.R4;
                var temp_r1_6 = ctx.R1;
                var tmp_6 = temp_r0_10 + temp_r1_6;
                ctx.N = (int)(tmp_6) < 0;
                ctx.Z = tmp_6 == 0;
                ctx.C = tmp_6 < temp_r0_10;
                ctx.V = (int)(((temp_r0_10 ^ tmp_6) & (temp_r1_6 ^ tmp_6)) & 0x80000000) < 0;
                ctx.R0 = tmp_6;
                ctx.R0 = Loads.Word(ctx.R0, 4212587286);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134721061u;
                Funcs.FixedPointToInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134721060u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                var temp_r1_7 = ctx.R1;
                ctx.Z = temp_r1_7 == 0;
                // Only a zero result stores at offset 68, and since R1 holds that result the
                // stored halfword is zero.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    ctx.R0 = ctx.R4;
                    var temp_r0_11 = ctx.R0;
                    var temp_r1_8 = 68u;
                    var tmp_7 = temp_r0_11 + 68u;
                    ctx.N = (int)(tmp_7) < 0;
                    ctx.Z = tmp_7 == 0;
                    ctx.C = tmp_7 < temp_r0_11;
                    ctx.V = (int)(((temp_r0_11 ^ tmp_7) & (temp_r1_8 ^ tmp_7)) & 0x80000000) < 0;
                    ctx.R0 = tmp_7;
                    Memory.Write16(ctx.R0, (ushort)(ctx.R1));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_1520EC8;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 164u;
            ctx.R0 = Memory.Read8(ctx.R0, 3507933462);
            // Subtracting 1 sets Z only when the byte at offset 164 equals 1, the one value that
            // takes this branch.
            var temp_r0_12 = ctx.R0 - 1u;
            ctx.Z = temp_r0_12 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                // R0 is the address of offset 68 itself, not its value, so the callee gets a
                // pointer to that halfword plus the signed halfword from offset 2 in R1.
                ctx.R0 = ctx.R4;
                var temp_r0_13 = ctx.R0;
                var temp_r1_9 = 68u;
                var tmp_8 = temp_r0_13 + 68u;
                ctx.C = tmp_8 < temp_r0_13;
                ctx.V = (int)(((temp_r0_13 ^ tmp_8) & (temp_r1_9 ^ tmp_8)) & 0x80000000) < 0;
                ctx.R0 = tmp_8;
                var temp_r0_14 = 2u;
                ctx.N = (int)(temp_r0_14) < 0;
                ctx.Z = temp_r0_14 == 0;
                ctx.R2 = temp_r0_14;
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4281138988);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134721097u;
                Funcs.SetActionPassTurnOrWalk(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134721096u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Calls DungeonRandInt with 8 in R0 and keeps only the low byte of its result at
                // offset 70.
                var temp_r0_15 = 8u;
                ctx.N = (int)(temp_r0_15) < 0;
                ctx.Z = temp_r0_15 == 0;
                ctx.R0 = temp_r0_15;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134721103u;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134721102u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 3, 3, 2, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 70u;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                // Copies the entity's halfword at offset 4 to block offset 364 (182 shifted left)
                // and its halfword at offset 6, less one, to offset 366; a 0 at offset 6 wraps and
                // is stored as 0xFFFF.
                ctx.R1 = Loads.Halfword(ctx.R5 + 4u, 5374034);
                ctx.R2 = 182u;
                ctx.R2 = ctx.R2 << 1;
                ctx.R0 = ctx.R4 + ctx.R2;
                Memory.Write16(ctx.R0, (ushort)(ctx.R1));
                ctx.R0 = Loads.Halfword(ctx.R5 + 6u, 839004674);
                ctx.R0 = ctx.R0 - 1u;
                ctx.R2 = ctx.R2 + 2u;
                var temp_r1_10 = ctx.R4;
                var temp_r2_4 = ctx.R2;
                var tmp_9 = temp_r1_10 + temp_r2_4;
                ctx.N = (int)(tmp_9) < 0;
                ctx.Z = tmp_9 == 0;
                ctx.C = tmp_9 < temp_r1_10;
                ctx.V = (int)(((temp_r1_10 ^ tmp_9) & (temp_r2_4 ^ tmp_9)) & 0x80000000) < 0;
                ctx.R1 = tmp_9;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_1520EC8;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Passes the entity in R0 and the low byte saved at entry in R1.
            ctx.R0 = ctx.R5;
            var temp_r0_17 = ctx.R7;
            var temp_r1_11 = 0u;
            var tmp_10 = temp_r0_17 + 0u;
            ctx.N = (int)(tmp_10) < 0;
            ctx.Z = tmp_10 == 0;
            ctx.C = tmp_10 < temp_r0_17;
            ctx.V = (int)(((temp_r0_17 ^ tmp_10) & (temp_r1_11 ^ tmp_10)) & 0x80000000) < 0;
            ctx.R1 = tmp_10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134721139u;
            Funcs.ShouldMonsterRunAwayAndShowEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134721138u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            var temp_r0_18 = ctx.R0;
            ctx.Z = temp_r0_18 == 0;
            // A nonzero low byte calls AvoidEnemies, whose R0 goes to the shared result test at
            // L_1520E9C, bypassing the item and target checks.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var temp_r0_19 = ctx.R5;
                var temp_r1_12 = 0u;
                var tmp_11 = temp_r0_19 + 0u;
                ctx.N = (int)(tmp_11) < 0;
                ctx.Z = tmp_11 == 0;
                ctx.C = tmp_11 < temp_r0_19;
                ctx.V = (int)(((temp_r0_19 ^ tmp_11) & (temp_r1_12 ^ tmp_11)) & 0x80000000) < 0;
                ctx.R0 = tmp_11;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134721151u;
                Funcs.AvoidEnemies(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134721150u)) {
                    return;
                }
                // Two fetch charges: one for the rest of this block and one for the branch.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_1520E9C;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var temp_r0_20 = ctx.R5;
            var temp_r1_13 = 0u;
            var tmp_12 = temp_r0_20 + 0u;
            ctx.N = (int)(tmp_12) < 0;
            ctx.Z = tmp_12 == 0;
            ctx.C = tmp_12 < temp_r0_20;
            ctx.V = (int)(((temp_r0_20 ^ tmp_12) & (temp_r1_13 ^ tmp_12)) & 0x80000000) < 0;
            ctx.R0 = tmp_12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134721159u;
            Funcs.CanTakeItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134721158u)) {
                return;
            }
            // A nonzero low byte from CanTakeItem stores 63 at offset 68 and exits without
            // choosing a target.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            var temp_r0_21 = ctx.R0;
            ctx.Z = temp_r0_21 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                ctx.R1 = ctx.R4;
                var temp_r1_14 = ctx.R1;
                var temp_r2_5 = 68u;
                var tmp_13 = temp_r1_14 + 68u;
                ctx.C = tmp_13 < temp_r1_14;
                ctx.V = (int)(((temp_r1_14 ^ tmp_13) & (temp_r2_5 ^ tmp_13)) & 0x80000000) < 0;
                ctx.R1 = tmp_13;
                var temp_r0_22 = 63u;
                ctx.N = (int)(temp_r0_22) < 0;
                ctx.Z = temp_r0_22 == 0;
                ctx.R0 = temp_r0_22;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_1520EC8;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var temp_r0_23 = ctx.R5;
            var temp_r1_15 = 0u;
            var tmp_14 = temp_r0_23 + 0u;
            ctx.N = (int)(tmp_14) < 0;
            ctx.Z = tmp_14 == 0;
            ctx.C = tmp_14 < temp_r0_23;
            ctx.V = (int)(((temp_r0_23 ^ tmp_14) & (temp_r1_15 ^ tmp_14)) & 0x80000000) < 0;
            ctx.R0 = tmp_14;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134721181u;
            // Its R0 falls through into the label, so both this result and the one from
            // AvoidEnemies feed the same test.
            Funcs.ChooseTargetPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134721180u)) {
                return;
            }
        L_1520E9C:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The zero-extended low byte goes to R2; a zero byte is stored at offset 68 and ends
            // the method, while any other value leads on to DecideMovement.
            ctx.R0 = ctx.R0 << 24;
            ctx.R2 = ctx.R0 >> 24;
            var temp_r2_6 = ctx.R2;
            ctx.Z = temp_r2_6 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                ctx.R0 = ctx.R4;
                var temp_r0_24 = ctx.R0;
                var temp_r1_16 = 68u;
                var tmp_15 = temp_r0_24 + 68u;
                ctx.N = (int)(tmp_15) < 0;
                ctx.Z = tmp_15 == 0;
                ctx.C = tmp_15 < temp_r0_24;
                ctx.V = (int)(((temp_r0_24 ^ tmp_15) & (temp_r1_16 ^ tmp_15)) & 0x80000000) < 0;
                ctx.R0 = tmp_15;
                Memory.Write16(ctx.R0, (ushort)(ctx.R2));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_1520EC8;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // DecideMovement gets the entity and the low byte from entry, the same pair the
            // run-away check received.
            ctx.R0 = ctx.R5;
            var temp_r0_25 = ctx.R7;
            var temp_r1_17 = 0u;
            var tmp_16 = temp_r0_25 + 0u;
            ctx.N = (int)(tmp_16) < 0;
            ctx.Z = tmp_16 == 0;
            ctx.C = tmp_16 < temp_r0_25;
            ctx.V = (int)(((temp_r0_25 ^ tmp_16) & (temp_r1_17 ^ tmp_16)) & 0x80000000) < 0;
            ctx.R1 = tmp_16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134721205u;
            Funcs.DecideMovement(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134721204u)) {
                return;
            }
        L_1520EC8:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Shared exit: restores R4-R7 from the four words at the stack top, with the
            // sequential saving taken off for the four loads.
            var var_R13_2 = ctx.R13;
            var temp_r13_2 = var_R13_2;
            ctx.R4 = Memory.Read32(temp_r13_2, 1191200512);
            ctx.R5 = Memory.Read32(temp_r13_2 + 4u, 1191200512);
            ctx.R6 = Memory.Read32(temp_r13_2 + 8u, 1191200512);
            ctx.R7 = Memory.Read32(temp_r13_2 + 12u, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2, 4);
            ctx.R13 = var_R13_2 + 16u;
            var var_R13_3 = ctx.R13;
            var temp_r13_3 = var_R13_3;
            // The fifth saved word, the entry R14, is popped into R0 and used as the branch
            // target.
            ctx.R0 = Memory.Read32(temp_r13_3, 0);
            ctx.R13 = var_R13_3 + 4u;
            var temp_r0_26 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_26, (temp_r0_26 & 1u) != 0);
            // A target equal to the entry return address is a normal return to the caller; any
            // other target leaves through Recomp.
            if ((temp_r0_26 & EntryMask) != returnAddress) {
                // A target at or within 256 bytes above 134720954 raises JumpError instead of
                // jumping, and the unsigned subtraction wraps lower addresses to large values so
                // they fail the test; other targets go to IndirectJump.
                if ((temp_r0_26 & EntryMask) - 134720954u < 256) {
                    throw Recomp.JumpError("AIMovement", 134721208u, temp_r0_26);
                } else {
                    Recomp.IndirectJump(ctx, temp_r0_26);
                    return;
                }
            }
        }
    }
}
