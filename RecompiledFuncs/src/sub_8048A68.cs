/*
 * Runs one routine against a register context and emulated memory: it saves R4–R7, R8, R9 and the
 * return address on the stack held in R13, keeps the two arguments from R0 and R1 in R9 and R8,
 * and returns 1 or 0 in R0. If bit 3 of the byte at the R1 argument is set, or a byte reached
 * through the pointer at 0x203B418 plus 0x65C is zero, it shows a dungeon message and returns 0.
 * Otherwise it recomputes a byte flag for each of four entity slots, asks
 * ShowDungeonToWhichMonMenu for an entity and, when that entity is valid, passes the arguments on,
 * records the entity and returns 1. Every path ends at block_32, which restores registers and
 * checks the popped return address. A cycle counter is charged throughout, and HandleEvents runs
 * whenever it reaches NextEvent.
 */
using System;
using System.Runtime.CompilerServices;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Entered with R0 and R1 as arguments and R14 as the return address; R0 ends as 1 only
        /// after a menu pick of a valid entity and as 0 on every other path, and R4–R9 and R13 are
        /// restored before leaving.
        /// </summary>
        public static void sub_8048A68(LibRecomp.RecompContext ctx) {
            // spReg keeps the entry R14 with bit 0 cleared, so the epilogue can tell whether the
            // popped return address is the one the routine was entered with; for example an R14 of
            // 0x8048A8B would give 0x8048A8A.
            var spReg = ctx.R14 & ~1U;
            Cycles += 1 + ROMFetch(5, 2, 3, 0, 1);
            // The context is handed to HandleEvents whenever the counter has reached NextEvent;
            // the same check recurs at block_0 and at the head of each loop pass.
            if ((Cycles >= NextEvent)) HandleEvents(ctx);
            var temp_r13_2 = ctx.R13;
            // Pushes five words below R13: R4, R5, R6 and R7 at offsets 0 to 12 and the return
            // address R14 at 16; R13 itself is lowered by 20 only after all five stores.
            var temp_r13_3 = (ctx.R13 - 20 /* 0x14 */);
            Write32(temp_r13_3, ctx.R4);
            Write32((temp_r13_3 + 4 /* 0x4 */), ctx.R5);
            Write32((temp_r13_3 + 8 /* 0x8 */), ctx.R6);
            Write32((temp_r13_3 + 12 /* 0xC */), ctx.R7);
            Write32((temp_r13_3 + 16 /* 0x10 */), ctx.R14);
            // The amount SequentialSaving returns for the run of consecutive stores is taken back
            // off Cycles.
            Cycles -= SequentialSaving(temp_r13_3, 5);
            ctx.R13 = (ctx.R13 - 20 /* 0x14 */);
            // R8 and R9 are pushed by first copying them into R6 and R7, which are already saved;
            // the pair comes back the same way through R3 and R4 at block_32.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            var temp_r13_4 = ctx.R13;
            var temp_r13_5 = (ctx.R13 - 8 /* 0x8 */);
            Write32(temp_r13_5, ctx.R6);
            Write32((temp_r13_5 + 4 /* 0x4 */), ctx.R7);
            Cycles -= SequentialSaving(temp_r13_5, 2);
            ctx.R13 = (ctx.R13 - 8 /* 0x8 */);
            // The arguments move into R9 and R8 so they survive the calls below; they are handed
            // back to sub_804245C and sub_8044E24 near the end.
            ctx.R9 = ctx.R0;
            ctx.R8 = ctx.R1;
            // Only bit 3 (value 8) of the byte the second argument points to is tested; when it is
            // set the routine shows the message sourced from 0x80FE3E8 and returns 0 without
            // touching any entity. Example: a byte of 0x0C gives 0x0C & 8 = 8, so Z is clear and
            // that exit is taken.
            ctx.R1 = Read8(ctx.R1, 1074282504);
            ctx.R0 = 8;
            ctx.R0 &= ctx.R1;
            var temp_r0 = ctx.R0;
            var temp_r0_2 = ctx.R0 - 0 /* 0x0 */;
            ctx.Z = temp_r0_2 == 0;
            ctx.C = temp_r0 >= 0 /* 0x0 */;
            ctx.V = ((int)(((temp_r0 ^ 0 /* 0x0 */) & (temp_r0 ^ temp_r0_2)))) < 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_1;
            }
            Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 135259112 /* 0x80FE3E8 */;
            block_0:
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            if ((Cycles >= NextEvent)) HandleEvents(ctx);
            // block_0 is shared by both message exits: R0 holds the address of a word that becomes
            // R1 for DisplayDungeonMessage_Async, with R0 = 0 and R2 = 1, and control then goes to
            // block_30 so the result is 0.
            ctx.R1 = Word(ctx.R0, 570499585);
            ctx.R0 = 0 /* 0x0 */;
            var temp_r2 = 1U;
            ctx.N = ((int)(temp_r2)) < 0;
            ctx.Z = temp_r2 == 0;
            ctx.R2 = temp_r2;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the address after the call with bit 0 set; if an unwind is in progress
            // when the callee returns, TryResumeAt is tried with that address minus one and the
            // routine returns at once when it fails. Every call below follows this pattern.
            ctx.R14 = 134515339U /* 0x8048A8B */;
            Funcs.DisplayDungeonMessage_Async(ctx);
            if (IsUnwinding && !TryResumeAt(134515338U)) return;
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_30;
            block_1:
            Cycles += 4 + ROMFetch(3, 2, 2, 2, 2);
            // Follows the pointer stored at 0x203B418 and reads the byte at offset 0x65C; a zero
            // byte sends control to block_0 with 0x80F9BD8 as the message source, so the result is
            // 0.
            ctx.R0 = 33797144 /* 0x203B418 */;
            ctx.R0 = Word(ctx.R0, 406853696);
            ctx.R1 = 1628 /* 0x65C */;
            ctx.R0 += ctx.R1;
            ctx.R0 = Read8(ctx.R0, 3507015944);
            var temp_r0_4 = ctx.R0;
            var temp_r0_5 = ctx.R0 - 0 /* 0x0 */;
            ctx.Z = temp_r0_5 == 0;
            ctx.C = temp_r0_4 >= 0 /* 0x0 */;
            ctx.V = ((int)(((temp_r0_4 ^ 0 /* 0x0 */) & (temp_r0_4 ^ temp_r0_5)))) < 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_3;
            }
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 135240664 /* 0x80F9BD8 */;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_0;
            block_3:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            // R7 is the slot index for the loop that starts at block_4; it runs for R7 = 0, 1, 2
            // and 3.
            ctx.R7 = 0;
            block_4:
            Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
            if ((Cycles >= NextEvent)) HandleEvents(ctx);
            // Each slot is a word at the pointer from 0x203B418 plus 0x1357C plus R7 times 4; for
            // R7 = 2 that is base + 0x13584. The word read becomes R4 and the argument to
            // EntityIsValid.
            ctx.R0 = 33797144 /* 0x203B418 */;
            ctx.R0 = Word(ctx.R0, 1243302427);
            ctx.R1 = (ctx.R7 << 2);
            ctx.R2 = 79228 /* 0x1357C */;
            ctx.R0 += ctx.R2;
            ctx.R0 += ctx.R1;
            ctx.R4 = Word(ctx.R0, 4160550908);
            var temp_r0_6 = ctx.R4;
            var temp_r0_7 = ctx.R4 + 0 /* 0x0 */;
            ctx.N = ((int)(temp_r0_7)) < 0;
            ctx.Z = temp_r0_7 == 0;
            ctx.C = temp_r0_7 < temp_r0_6;
            ctx.V = ((int)(((temp_r0_6 ^ temp_r0_7) & (0 ^ temp_r0_7)))) < 0;
            ctx.R0 = temp_r0_7;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134515399U /* 0x8048AC7 */;
            Funcs.EntityIsValid(ctx);
            if (IsUnwinding && !TryResumeAt(134515398U)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of each helper's result matters: shifting left by 24 leaves zero
            // exactly when that byte is zero. An invalid entity goes straight to block_8 and its
            // flag byte is left unwritten.
            ctx.R0 = (ctx.R0 << 24);
            var temp_r0_8 = ctx.R0;
            ctx.Z = temp_r0_8 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_8;
            }
            Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
            // R5 is the word at offset 0x70 of the entity, and every test below reads through it;
            // R6 starts at 1 and each test can only clear it, so the byte stored at block_24 is 1
            // only if all tests pass.
            ctx.R5 = Word((ctx.R4 + 112 /* 0x70 */), 2057861800);
            ctx.R6 = 1;
            // The byte at R5 + 0xA is compared with 3 unsigned; C set with Z clear means it is
            // above 3, which clears the flag at block_9 without calling sub_806A538. Example: 4
            // gives 4 - 3 = 1 with C = 1 and Z = 0, so the branch is taken, while 3 sets Z and
            // falls through.
            ctx.R0 = Read8((ctx.R5 + 10 /* 0xA */), 3624851470);
            var temp_r0_9 = ctx.R0;
            var temp_r1 = 3;
            var temp_r0_10 = ctx.R0 - temp_r1;
            ctx.Z = temp_r0_10 == 0;
            ctx.C = temp_r0_9 >= temp_r1;
            if (((uint)(ctx.C ? 1 : 0)) > ((uint)(ctx.Z ? 1 : 0))) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_9;
            }
            Cycles += 5 + ROMFetch(3, 2, 5, 2, 4);
            // For a byte value n from 0 to 3, a halfword is read at the word stored at 0x203B45C
            // plus n times 100 plus 0x8DF8 plus 10, sign extended and passed to sub_806A538.
            // Example: n = 2 gives an offset of 200 + 36344 + 10 = 36554.
            ctx.R2 = 33797212 /* 0x203B45C */;
            ctx.R1 = Read8((ctx.R5 + 10 /* 0xA */), 1128350529);
            ctx.R0 = 100 /* 0x64 */;
            Cycles += Multiply(ctx.R1);
            ctx.R0 *= ctx.R1;
            ctx.R1 = ctx.R0;
            ctx.R0 = 36344 /* 0x8DF8 */;
            ctx.R1 += ctx.R0;
            ctx.R0 = Word(ctx.R2, 554311946);
            var temp_r2_2 = ctx.R0;
            var temp_r3 = ctx.R1;
            var temp_r2_3 = ctx.R0 + temp_r3;
            ctx.C = temp_r2_3 < temp_r2_2;
            ctx.V = ((int)(((temp_r2_2 ^ temp_r2_3) & (temp_r3 ^ temp_r2_3)))) < 0;
            ctx.R0 = temp_r2_3;
            var temp_r1_7 = 10U /* 0xA */;
            ctx.N = ((int)(temp_r1_7)) < 0;
            ctx.Z = temp_r1_7 == 0;
            ctx.R1 = temp_r1_7;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 4247125285);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134515439U /* 0x8048AEF */;
            Funcs.sub_806A538(ctx);
            if (IsUnwinding && !TryResumeAt(134515438U)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // A nonzero low byte from sub_806A538 falls into block_9 and clears the flag; a zero
            // byte skips to block_11 with R6 unchanged.
            ctx.R0 = (ctx.R0 << 24);
            var temp_r0_11 = ctx.R0;
            ctx.Z = temp_r0_11 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_11;
            }
            block_9:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R6 = 0;
            block_11:
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // CheckVariousStatuses2 gets the entity in R0 and 0 in R1; a nonzero low byte clears
            // the flag.
            ctx.R0 = ctx.R4;
            var temp_r2_4 = 0U;
            var temp_r0_13 = ctx.R0;
            var temp_r0_14 = ctx.R0 + temp_r2_4;
            ctx.C = temp_r0_14 < temp_r0_13;
            ctx.V = ((int)(((temp_r0_13 ^ temp_r0_14) & (temp_r2_4 ^ temp_r0_14)))) < 0;
            ctx.R0 = temp_r0_14;
            var temp_r1_2 = 0U;
            ctx.N = ((int)(temp_r1_2)) < 0;
            ctx.Z = temp_r1_2 == 0;
            ctx.R1 = temp_r1_2;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134515455U /* 0x8048AFF */;
            Funcs.CheckVariousStatuses2(ctx);
            if (IsUnwinding && !TryResumeAt(134515454U)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (ctx.R0 << 24);
            var temp_r0_16 = ctx.R0;
            ctx.Z = temp_r0_16 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_14;
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R6 = 0;
            block_14:
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // The flag is also cleared when the byte at R5 + 0xA4 equals 1.
            ctx.R0 = ctx.R5;
            ctx.R0 += 164 /* 0xA4 */;
            ctx.R0 = Read8(ctx.R0, 3506491648);
            var temp_r0_18 = ctx.R0;
            var temp_r0_19 = ctx.R0 - 1;
            ctx.Z = temp_r0_19 == 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_16;
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R6 = 0;
            block_16:
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // The byte at R5 + 0x40 is checked against 0x4A and then 0x47; either match leaves 1
            // in R0 at block_18, any other value leaves 0 at block_19, and block_20 clears the
            // flag when R0 is 1.
            ctx.R0 = ctx.R5;
            ctx.R0 += 64 /* 0x40 */;
            ctx.R0 = Read8(ctx.R0, 3489779713);
            var temp_r0_21 = ctx.R0;
            var temp_r0_22 = ctx.R0 - 74 /* 0x4A */;
            ctx.Z = temp_r0_22 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_18;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = temp_r0_21 == 71 /* 0x47 */;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_19;
            }
            block_18:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_20;
            block_19:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0;
            block_20:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            var temp_r0_24 = ctx.R0;
            ctx.Z = temp_r0_24 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_22;
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R6 = 0;
            block_22:
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // A nonzero byte at R5 + 7 clears the flag too.
            ctx.R0 = Read8((ctx.R5 + 7 /* 0x7 */), 3489714176);
            var temp_r0_25 = ctx.R0;
            ctx.Z = temp_r0_25 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_24;
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R6 = 0;
            block_24:
            Cycles += 1 + ROMFetch(1, 2, 1, 0, 1);
            // Stores the final flag as one byte at R5 + 0x157 (343), the only memory write the
            // loop makes for an entity.
            ctx.R2 = 343 /* 0x157 */;
            ctx.R0 = ctx.R5 + ctx.R2;
            Write8(ctx.R0, ((byte)(ctx.R6)));
            block_8:
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Increments R7 and loops back while the new value is at most 3 by signed comparison
            // (Z set, or N differing from V); when R7 reaches 4 the loop ends after four slots.
            var temp_r0_26 = ctx.R7 + 1;
            ctx.R7 = temp_r0_26;
            var temp_lo_tmp_4 = temp_r0_26;
            var temp_r1_3 = 3;
            var temp_r0_28 = temp_lo_tmp_4 - temp_r1_3;
            ctx.N = ((int)(temp_r0_28)) < 0;
            ctx.Z = temp_r0_28 == 0;
            ctx.C = temp_lo_tmp_4 >= temp_r1_3;
            ctx.V = ((int)(((temp_lo_tmp_4 ^ temp_r1_3) & (temp_lo_tmp_4 ^ temp_r0_28)))) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_4;
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // ShowDungeonToWhichMonMenu is called with R0 = 0 and R1 = 1; its result is kept in R4
            // and checked with EntityIsValid, and an invalid result ends at block_30 with 0.
            ctx.R0 = 0 /* 0x0 */;
            var temp_r1_4 = 1U;
            ctx.N = ((int)(temp_r1_4)) < 0;
            ctx.Z = temp_r1_4 == 0;
            ctx.R1 = temp_r1_4;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134515545U /* 0x8048B59 */;
            Funcs.ShowDungeonToWhichMonMenu(ctx);
            if (IsUnwinding && !TryResumeAt(134515544U)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            var temp_r0_29 = ctx.R0;
            var temp_r2_6 = 0U;
            var temp_r0_30 = ctx.R0 + temp_r2_6;
            ctx.N = ((int)(temp_r0_30)) < 0;
            ctx.Z = temp_r0_30 == 0;
            ctx.C = temp_r0_30 < temp_r0_29;
            ctx.V = ((int)(((temp_r0_29 ^ temp_r0_30) & (temp_r2_6 ^ temp_r0_30)))) < 0;
            ctx.R4 = temp_r0_30;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134515551U /* 0x8048B5F */;
            Funcs.EntityIsValid(ctx);
            if (IsUnwinding && !TryResumeAt(134515550U)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (ctx.R0 << 24);
            var temp_r0_32 = ctx.R0;
            var temp_r2_7 = 0;
            var temp_r0_33 = ctx.R0 - temp_r2_7;
            ctx.N = ((int)(temp_r0_33)) < 0;
            ctx.Z = temp_r0_33 == 0;
            ctx.C = temp_r0_32 >= temp_r2_7;
            ctx.V = ((int)(((temp_r0_32 ^ temp_r2_7) & (temp_r0_32 ^ temp_r0_33)))) < 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_30;
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // With a valid choice, the two saved arguments go to sub_804245C, the chosen entity is
            // stored at offset 0xBC of the structure at 0x203B418, and sub_8044E24 is called with
            // the first argument, R1 = 0 and R2 = 322, which is 161 shifted left by one.
            ctx.R0 = ctx.R9;
            ctx.R1 = ctx.R8;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134515565U /* 0x8048B6D */;
            Funcs.sub_804245C(ctx);
            if (IsUnwinding && !TryResumeAt(134515564U)) return;
            Cycles += 2 + ROMFetch(6, 2, 2, 1, 1);
            ctx.R0 = 33797144 /* 0x203B418 */;
            ctx.R0 = Word(ctx.R0, 1610899460);
            var temp_r0_36 = ctx.R0;
            var temp_r1_5 = 188U;
            var temp_r0_37 = ctx.R0 + temp_r1_5;
            ctx.V = ((int)(((temp_r0_36 ^ temp_r0_37) & (temp_r1_5 ^ temp_r0_37)))) < 0;
            ctx.R0 = temp_r0_37;
            Write32(ctx.R0, ctx.R4);
            ctx.R2 = 161 /* 0xA1 */;
            var temp_r0_38 = ctx.R2;
            ctx.R2 = temp_r0_38 << 1;
            ctx.C = (temp_r0_38 & 2147483648) != 0;
            ctx.R0 = ctx.R9;
            var temp_r1_6 = 0U;
            ctx.N = ((int)(temp_r1_6)) < 0;
            ctx.Z = temp_r1_6 == 0;
            ctx.R1 = temp_r1_6;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134515585U /* 0x8048B81 */;
            Funcs.sub_8044E24(ctx);
            if (IsUnwinding && !TryResumeAt(134515584U)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // This path returns 1 and jumps past the zero written at block_30.
            var temp_r0_39 = 1U;
            ctx.N = ((int)(temp_r0_39)) < 0;
            ctx.Z = temp_r0_39 == 0;
            ctx.R0 = temp_r0_39;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_32;
            block_30:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            // block_30 is reached from both message exits and from an invalid menu result, and
            // sets R0 = 0.
            var temp_r0_40 = 0U;
            ctx.N = ((int)(temp_r0_40)) < 0;
            ctx.Z = temp_r0_40 == 0;
            ctx.R0 = temp_r0_40;
            block_32:
            Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
            // Pops in reverse order of the pushes: the two words saved from R8 and R9 come back
            // through R3 and R4, then R4 to R7, then the return address into R1, raising R13 by 28
            // in total so it matches its value on entry.
            var temp_r13_6 = ctx.R13;
            var temp_r13_7 = temp_r13_6;
            ctx.R3 = Read32(temp_r13_7, 1184974497);
            ctx.R4 = Read32((temp_r13_7 + 4 /* 0x4 */), 1184974497);
            Cycles -= SequentialSaving(temp_r13_7, 2);
            ctx.R13 = temp_r13_6 + 8 /* 0x8 */;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            var temp_r13_8 = ctx.R13;
            var temp_r13_9 = temp_r13_8;
            ctx.R4 = Read32(temp_r13_9, 1191724808);
            ctx.R5 = Read32((temp_r13_9 + 4 /* 0x4 */), 1191724808);
            ctx.R6 = Read32((temp_r13_9 + 8 /* 0x8 */), 1191724808);
            ctx.R7 = Read32((temp_r13_9 + 12 /* 0xC */), 1191724808);
            Cycles -= SequentialSaving(temp_r13_9, 4);
            ctx.R13 = temp_r13_8 + 16 /* 0x10 */;
            var temp_r13_10 = ctx.R13;
            var temp_r13_11 = temp_r13_10;
            ctx.R1 = Read32(temp_r13_11, 0);
            ctx.R13 = temp_r13_10 + 4 /* 0x4 */;
            var temp_r1_9 = ctx.R1;
            // JumpCycles is charged with bit 0 of the target. If the target equals spReg the
            // routine just returns; otherwise the unsigned subtraction makes addresses below
            // 0x8048A6A wrap to large values, so only 0x8048A6A up to 0x8048B99 raise JumpError,
            // and any other target goes to IndirectJump.
            Cycles += JumpCycles(temp_r1_9, (temp_r1_9 & 1) != 0);
            if ((temp_r1_9 & ~1U) != spReg) {
                if (((temp_r1_9 & ~1U) - 134515306U /* 0x8048A6A */) < 304U /* 0x130 */) {
                    throw JumpError("sub_8048A68", 134515608U /* 0x8048B98 */, temp_r1_9);
                }
                IndirectJump(ctx, temp_r1_9);
                return;
            }
        }

    }
}
