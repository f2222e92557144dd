/*
 * Keeps free lists of word blocks, one list per index, in a table stored at offset 76 of the
 * structure passed in R0, and scales a block's words by a multiply-and-add. _Balloc pops a block
 * of index k or makes a new zeroed one, _Bfree pushes a block back onto the list named by its own
 * index field, and _multadd calls both when its final carry needs a larger block. Each method
 * follows the guest code's registers: arguments and results travel in ctx registers, R14 holds the
 * return address, callee-saved registers are spilled to the guest stack at R13, and Cycles is
 * charged per step, with pending events handled once it reaches NextEvent. The block layout shared
 * by all three is: link at +0, index at +4, capacity 1<<index at +8, fields at +12 and +16 (+16
 * being the word count), and words from +20.
 */
using static LibRecomp.Loads;
using static LibRecomp.Shifter;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using AGBModern;
using System;
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the owning structure in R0 and a list index k in R1, and returns a block pointer
        /// in R0, or 0 when an allocation fails.
        /// </summary>
        public static void _Balloc(RecompContext ctx) {
        // The caller's return address with the low mode bit cleared, compared against the popped
        // return value at exit.
        var lr = ctx.R14 & ~1u;
        Cycles += 1 + ROMFetch(0x00000002, 1, 2, 0, 1);
        if (Cycles >= NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        // Saves R4–R6 and the link register in one 16-byte frame below the stack pointer; the
        // epilogue reloads them from the same slots in the same order.
        var sp = ctx.R13;
        Write32(sp - 16, ctx.R4);
        Write32(sp - 16 + 4, ctx.R5);
        Write32(sp - 16 + 8, ctx.R6);
        Write32(sp - 16 + 12, ctx.R14);
        Cycles -= SequentialSaving(sp - 16, 4);
        ctx.R13 -= 16;
        ctx.R4 = ctx.R0;
        ctx.R6 = ctx.R1;
        // Lazily creates the list table: a nonzero pointer at +76 skips straight to the lookup.
        ctx.R0 = Word(ctx.R4 + 76u, 3506950407u);
        var temp0 = ctx.R0;
        ctx.Z = temp0 == 0;
        if (!ctx.Z) {
            Cycles += ROMFetch(0x00000001, 1, 0, 0, 0);
            goto label_134961356;
        }
        Cycles += ROMFetch(0x00000005, 0, 0, 0, 0);
        {
            var temp_r4 = ctx.R4;
            var temp_0 = 0u;
            var temp1 = temp_r4 + temp_0;
            ctx.C = temp1 < temp_r4;
            ctx.V = ((int)(((temp_r4 ^ temp1) & (temp_0 ^ temp1))) < 0);
            ctx.R0 = temp1;
        }
        // Asks _calloc_r for 4 × 16 = 64 zeroed bytes, which gives 16 word slots, each an empty
        // list head.
        ctx.R1 = 4u;
        {
            var temp2 = 16u;
            ctx.N = ((int)(temp2)) < 0;
            ctx.Z = temp2 == 0;
            ctx.R2 = temp2;
        }
        Cycles += ROMFetch(0x00000001, 1, 0, 0, 0);
        // The guest return address is placed in R14 before each call so the callee's return check
        // matches.
        ctx.R14 = 134961351u;
        Funcs._calloc_r(ctx);
        // If the callee left the runtime unwinding and resumption at this point is not accepted,
        // this method returns at once so the unwind keeps propagating.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134961350u)) {
            return;
        }
        Cycles += ROMFetch(0x00000001, 1, 1, 0, 0);
        // The new table pointer is stored before the null test, so a failed allocation leaves +76
        // at zero and the next call tries again.
        Write32(ctx.R4 + 76u, ctx.R0);
        {
            var temp3 = ctx.R0;
            var temp4 = 0u;
            var temp5 = temp3 - temp4;
            ctx.Z = temp5 == 0;
            ctx.C = temp3 >= temp4;
            ctx.V = ((int)(((temp3 ^ temp4) & (temp3 ^ temp5))) < 0);
        }
        if (ctx.Z) {
            Cycles += ROMFetch(0x00000001, 1, 0, 0, 0);
            goto label_134961396;
        }
        label_134961356:
        Cycles += 2 + ROMFetch(0x00000002, 0, 2, 0, 2);
        // Indexes the table by k: R2 = table + k*4 is the address of list head k, kept for the pop
        // below.
        ctx.R1 = Word(ctx.R4 + 76u, 406984770u);
        ctx.R0 = ctx.R6 << 2;
        ctx.R2 = ctx.R0 + ctx.R1;
        ctx.R1 = Word(ctx.R2, 3489845250u);
        {
            var temp6 = ctx.R1;
            ctx.Z = temp6 == 0u - 0u;
            ctx.C = temp6 >= 0u - 0u;
        }
        // An empty list (head 0) falls through to allocating a fresh block; otherwise the head is
        // reused.
        if (ctx.Z) {
            Cycles += ROMFetch(0x00000001, 1, 0, 0, 0);
            goto label_134961374;
        }
        Cycles += 1 + ROMFetch(0x00000000, 0, 1, 1, 1);
        // Pops the head by copying its link word at +0 into the table slot.
        ctx.R0 = Word(ctx.R1, 3759071246u);
        Write32(ctx.R2, ctx.R0);
        Cycles += ROMFetch(0x00000001, 1, 0, 0, 0);
        goto label_134961404;
        label_134961374:
        Cycles += 1 + ROMFetch(0x00000006, 0, 1, 0, 1);
        // Capacity in words is 1<<k, and the block size is capacity*4 + 20 header bytes; for k = 3
        // that is 8 words and 52 bytes.
        ctx.R5 = 1;
        ctx.R5 = LSL(ctx.R5, ctx.R6 & 0xff);
        ctx.R2 = ctx.R5 << 2;
        ctx.R2 = ctx.R2 + 20u;
        {
            var temp_r4_1 = ctx.R4;
            var temp_1 = 0u;
            var temp1_1 = temp_r4_1 + temp_1;
            ctx.C = temp1_1 < temp_r4_1;
            ctx.V = ((int)(((temp_r4_1 ^ temp1_1) & (temp_1 ^ temp1_1))) < 0);
            ctx.R0 = temp1_1;
        }
        {
            // Requests one zeroed element of the computed size.
            var temp7 = 1u;
            ctx.N = ((int)(temp7)) < 0;
            ctx.Z = temp7 == 0;
            ctx.R1 = temp7;
        }
        Cycles += ROMFetch(0x00000001, 1, 0, 0, 0);
        ctx.R14 = 134961391u;
        Funcs._calloc_r(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134961390u)) {
            return;
        }
        Cycles += ROMFetch(0x00000003, 0, 0, 0, 0);
        ctx.R1 = ctx.R0;
        {
            var temp8 = ctx.R1;
            var temp9 = 0u;
            var temp10 = temp8 - temp9;
            ctx.Z = temp10 == 0;
            ctx.C = temp8 >= temp9;
            ctx.V = ((int)(((temp8 ^ temp9) & (temp8 ^ temp10))) < 0);
        }
        // A nonzero pointer goes on to set the header; zero falls into the shared failure path
        // that returns 0.
        if (!ctx.Z) {
            Cycles += ROMFetch(0x00000001, 1, 0, 0, 0);
            goto label_134961400;
        }
        label_134961396:
        Cycles += ROMFetch(0x00000002, 0, 0, 0, 0);
        {
            var temp13 = 0u;
            ctx.N = ((int)(temp13)) < 0;
            ctx.Z = temp13 == 0;
            ctx.R0 = temp13;
        }
        Cycles += ROMFetch(0x00000001, 1, 0, 0, 0);
        goto label_134961412;
        label_134961400:
        Cycles += ROMFetch(0x00000000, 1, 0, 1, 0);
        // Only fresh blocks get their index and capacity written; a reused block already carries
        // both.
        Write32(ctx.R1 + 4u, ctx.R6);
        Write32(ctx.R1 + 8u, ctx.R5);
        label_134961404:
        Cycles += ROMFetch(0x00000001, 1, 1, 1, 0);
        // Both reused and fresh blocks have +12 and +16 cleared, so a returned block always starts
        // with a word count of zero.
        ctx.R0 = 0u;
        Write32(ctx.R1 + 16u, ctx.R0);
        Write32(ctx.R1 + 12u, ctx.R0);
        {
            var temp_r1 = ctx.R1;
            var temp_2 = 0u;
            var temp1_2 = temp_r1 + temp_2;
            ctx.N = ((int)(temp1_2)) < 0;
            ctx.Z = temp1_2 == 0;
            ctx.C = temp1_2 < temp_r1;
            ctx.V = ((int)(((temp_r1 ^ temp1_2) & (temp_2 ^ temp1_2))) < 0);
            ctx.R0 = temp1_2;
        }
        label_134961412:
        Cycles += 1 + ROMFetch(0x00000001, 0, 0, 0, 0);
        // Restores R4–R6 and takes the saved return address from the frame pushed on entry.
        var temp11 = ctx.R13;
        ctx.R4 = Read32(temp11, 469965827u);
        ctx.R5 = Read32(temp11 + 4, 469965827u);
        ctx.R6 = Read32(temp11 + 8, 469965827u);
        var temp12 = Read32(temp11 + 12, 469965827u);
        Cycles -= SequentialSaving(temp11, 4);
        ctx.R13 = temp11 + 16;
        Cycles += JumpCycles(temp12, true);
        // A return to a different address is dispatched through IndirectJump, except that an
        // address inside this method's own span raises a jump error.
        if ((temp12 & ~1u) != lr) {
            if (((temp12 & ~1u) - 134961330u) < 84u) {
                throw Recomp.JumpError("_Balloc", 134961412u, temp12);
            }
            Recomp.IndirectJump(ctx, temp12);
        }
        }

        /// <summary>
        /// Takes the owning structure in R0 and a block in R1; a null block returns without
        /// touching anything.
        /// </summary>
        public static void _Bfree(RecompContext ctx) {
        var lr = ctx.R14 & ~1u;
        Cycles += ROMFetch(0x00000004, 0, 0, 0, 0);
        if (Cycles >= NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        ctx.R3 = ctx.R0;
        ctx.R2 = ctx.R1;
        {
            var temp0 = ctx.R2;
            ctx.N = ((int)(temp0)) < 0;
            ctx.Z = temp0 == 0;
            var temp_0 = 0u;
            ctx.C = temp0 >= temp_0;
            ctx.V = ((int)(((temp0 ^ temp_0) & (temp0 ^ temp0))) < 0);
        }
        if (ctx.Z) {
            Cycles += ROMFetch(0x00000001, 1, 0, 0, 0);
            goto label_134961438;
        }
        Cycles += 3 + ROMFetch(0x00000001, 0, 1, 3, 2);
        // Reads the block's own index from +4 and the table from +76 of the owner, so the block
        // goes back onto the list it was taken from.
        ctx.R0 = Word(ctx.R2 + 4u, 8388736u);
        ctx.R1 = Word(ctx.R3 + 76u, 406853696u);
        ctx.R0 = ctx.R0 << 2;
        {
            var temp_r0 = ctx.R0;
            var temp_r1 = ctx.R1;
            var temp1 = temp_r0 + temp_r1;
            ctx.N = ((int)(temp1)) < 0;
            ctx.Z = temp1 == 0;
            ctx.C = temp1 < temp_r0;
            ctx.V = ((int)(((temp_r0 ^ temp1) & (temp_r1 ^ temp1))) < 0);
            ctx.R0 = temp1;
        }
        // Pushes onto the list: the block's link takes the old head, then the slot points at the
        // block.
        ctx.R1 = Word(ctx.R0, 1610768386u);
        Write32(ctx.R2, ctx.R1);
        Write32(ctx.R0, ctx.R2);
        label_134961438:
        Cycles += ROMFetch(0x00000001, 0, 0, 0, 0);
        var temp2 = ctx.R14;
        // Returns through R14; unlike the stack pop in the other methods, the mode bit comes from
        // the address itself.
        Cycles += JumpCycles(temp2, (temp2 & 1) != 0);
        if ((temp2 & ~1u) != lr) {
            if (((temp2 & ~1u) - 134961418u) < 22u) {
                throw Recomp.JumpError("_Bfree", 134961438u, temp2);
            }
            Recomp.IndirectJump(ctx, temp2);
        }
        }

        /// <summary>
        /// Takes the owner in R0, a block in R1, a multiplier in R2 and an addend in R3; it
        /// replaces every word w with w*m plus the carry, and returns the possibly new block in R0.
        /// </summary>
        public static void _multadd(RecompContext ctx) {
        var lr = ctx.R14 & ~1u;
        Cycles += 2 + ROMFetch(0x00000007, 3, 4, 0, 2);
        if (Cycles >= NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        var sp = ctx.R13;
        Write32(sp - 20, ctx.R4);
        Write32(sp - 20 + 4, ctx.R5);
        Write32(sp - 20 + 8, ctx.R6);
        Write32(sp - 20 + 12, ctx.R7);
        Write32(sp - 20 + 16, ctx.R14);
        Cycles -= SequentialSaving(sp - 20, 5);
        ctx.R13 -= 20;
        // R8 and R9 are saved through R6/R7 in a second 8-byte frame, and the epilogue undoes the
        // two frames in reverse order.
        ctx.R7 = ctx.R9;
        ctx.R6 = ctx.R8;
        var sp2 = ctx.R13;
        Write32(sp2 - 8, ctx.R6);
        Write32(sp2 - 8 + 4, ctx.R7);
        Cycles -= SequentialSaving(sp2 - 8, 2);
        ctx.R13 -= 8;
        // Working registers: R9 owner, R5 block, R4 multiplier, R8 running carry (starting as the
        // addend), R3 word pointer at +20, R7 counter, R12 the 0xFFFF mask.
        ctx.R9 = ctx.R0;
        ctx.R5 = ctx.R1;
        ctx.R4 = ctx.R2;
        ctx.R8 = ctx.R3;
        ctx.R6 = Word(ctx.R5 + 16u, 856961812u);
        ctx.R3 = ctx.R5;
        ctx.R3 = ctx.R3 + 20u;
        ctx.R7 = 0;
        ctx.R0 = 65535u;
        ctx.R12 = ctx.R0;
        // Do-while loop over the word count at +16: the body runs once even when the count is
        // zero.
        label_134961468:
        Cycles += 1 + ROMFetch(0x0000000e, 1, 4, 0, 3);
        if (Cycles >= NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        // Each word is split into 16-bit halves so that every product and partial sum fits in 32
        // bits.
        ctx.R1 = Word(ctx.R3, 1180845666u);
        ctx.R0 = ctx.R1;
        ctx.R2 = ctx.R12;
        ctx.R0 = ctx.R0 & ctx.R2;
        ctx.R2 = ctx.R0;
        Cycles += Multiply(ctx.R2);
        {
            var temp_r4 = ctx.R4;
            var temp_r2 = ctx.R2;
            var temp0 = temp_r4 * temp_r2;
            ctx.R2 = temp0;
        }
        {
            var temp_r2_1 = ctx.R2;
            var temp_r8 = ctx.R8;
            var temp1 = temp_r2_1 + temp_r8;
            ctx.R2 = temp1;
        }
        ctx.R1 = ctx.R1 >> 16;
        ctx.R0 = ctx.R1;
        Cycles += Multiply(ctx.R0);
        {
            var temp_r4_1 = ctx.R4;
            var temp_r0 = ctx.R0;
            var temp2 = temp_r4_1 * temp_r0;
            ctx.R0 = temp2;
        }
        ctx.R1 = ctx.R2 >> 16;
        {
            var temp_r0_1 = ctx.R0;
            var temp_r1 = ctx.R1;
            var temp3 = temp_r0_1 + temp_r1;
            ctx.R0 = temp3;
        }
        // The high 16 bits of the upper partial become the carry for the next word.
        ctx.R1 = ctx.R0 >> 16;
        ctx.R8 = ctx.R1;
        // Reassembles the word; for w = 0x00012345, m = 10 and carry 5, the low partial is 0x160B7
        // and the high partial is 11, giving 0x000B60B7 with carry 0, which equals 0x12345*10+5.
        ctx.R0 = ctx.R0 << 16;
        ctx.R1 = ctx.R12;
        ctx.R2 = ctx.R2 & ctx.R1;
        {
            var temp_r0_2 = ctx.R0;
            var temp_r2_2 = ctx.R2;
            var temp4 = temp_r0_2 + temp_r2_2;
            ctx.R0 = temp4;
        }
        var temp5 = ctx.R3;
        Write32(temp5, ctx.R0);
        ctx.R3 = temp5 + 4;
        ctx.R7 = ctx.R7 + 1u;
        var temp_r7 = ctx.R7;
        var temp_r6 = ctx.R6;
        var temp6 = temp_r7 - temp_r6;
        ctx.N = ((int)(temp6)) < 0;
        ctx.V = ((int)(((temp_r7 ^ temp_r6) & (temp_r7 ^ temp6))) < 0);
        // Signed comparison: the loop continues while counter < count.
        if (ctx.N != ctx.V) {
            Cycles += ROMFetch(0x00000001, 1, 0, 0, 0);
            goto label_134961468;
        }
        Cycles += ROMFetch(0x00000003, 0, 0, 0, 0);
        ctx.R2 = ctx.R8;
        {
            var temp_r2_3 = ctx.R2;
            ctx.Z = temp_r2_3 == 0;
        }
        // A zero final carry leaves the length unchanged and returns the same block.
        if (ctx.Z) {
            Cycles += ROMFetch(0x00000001, 1, 0, 0, 0);
            goto label_134961578;
        }
        Cycles += 1 + ROMFetch(0x00000001, 0, 1, 0, 1);
        // Compares the count with the capacity at +8; if there is room, the carry is appended in
        // place.
        ctx.R0 = Word(ctx.R5 + 8u, 3675446034u);
        {
            var temp_r6_1 = ctx.R6;
            var temp_r0_3 = ctx.R0;
            var temp7 = temp_r6_1 - temp_r0_3;
            ctx.N = ((int)(temp7)) < 0;
            ctx.V = ((int)(((temp_r6_1 ^ temp_r0_3) & (temp_r6_1 ^ temp7))) < 0);
        }
        if (ctx.N != ctx.V) {
            Cycles += ROMFetch(0x00000001, 1, 0, 0, 0);
            goto label_134961562;
        }
        Cycles += 1 + ROMFetch(0x00000003, 0, 1, 0, 1);
        // Allocates a block one index larger, which doubles the capacity.
        ctx.R1 = Word(ctx.R5 + 4u, 1179141704u);
        {
            var temp_r1_1 = ctx.R1;
            var temp8 = 1u;
            var temp9 = temp_r1_1 + temp8;
            ctx.N = ((int)(temp9)) < 0;
            ctx.Z = temp9 == 0;
            ctx.C = temp9 < temp_r1_1;
            ctx.V = ((int)(((temp_r1_1 ^ temp9) & (temp8 ^ temp9))) < 0);
            ctx.R1 = temp9;
        }
        ctx.R0 = ctx.R9;
        Cycles += ROMFetch(0x00000001, 1, 0, 0, 0);
        ctx.R14 = 134961535u;
        Funcs._Balloc(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134961534u)) {
            return;
        }
        Cycles += 1 + ROMFetch(0x00000007, 0, 1, 0, 1);
        ctx.R4 = ctx.R0;
        // Copies count*4 + 8 bytes from +12 onward, covering the +12 and +16 fields plus every
        // word; for 3 words that is 20 bytes.
        ctx.R0 = ctx.R0 + 12u;
        ctx.R1 = ctx.R5;
        ctx.R1 = ctx.R1 + 12u;
        ctx.R2 = Word(ctx.R5 + 16u, 839397896u);
        ctx.R2 = ctx.R2 << 2;
        {
            var temp_r2_4 = ctx.R2;
            var temp10 = 8u;
            var temp11 = temp_r2_4 + temp10;
            ctx.N = ((int)(temp11)) < 0;
            ctx.Z = temp11 == 0;
            ctx.C = temp11 < temp_r2_4;
            ctx.V = ((int)(((temp_r2_4 ^ temp11) & (temp10 ^ temp11))) < 0);
            ctx.R2 = temp11;
        }
        Cycles += ROMFetch(0x00000001, 1, 0, 0, 0);
        ctx.R14 = 134961553u;
        Funcs.memcpy(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134961552u)) {
            return;
        }
        Cycles += ROMFetch(0x00000004, 0, 0, 0, 0);
        // Returns the old block to its free list, then continues with the new block in R5.
        ctx.R0 = ctx.R9;
        {
            var temp_r5 = ctx.R5;
            var temp_11 = 0u;
            var temp1_4 = temp_r5 + temp_11;
            ctx.N = ((int)(temp1_4)) < 0;
            ctx.Z = temp1_4 == 0;
            ctx.C = temp1_4 < temp_r5;
            ctx.V = ((int)(((temp_r5 ^ temp1_4) & (temp_11 ^ temp1_4))) < 0);
            ctx.R1 = temp1_4;
        }
        Cycles += ROMFetch(0x00000001, 1, 0, 0, 0);
        ctx.R14 = 134961561u;
        Funcs._Bfree(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134961560u)) {
            return;
        }
        Cycles += ROMFetch(0x00000001, 0, 0, 0, 0);
        ctx.R5 = ctx.R4;
        label_134961562:
        Cycles += ROMFetch(0x00000005, 2, 1, 0, 0);
        // Writes the carry into the word just past the last one and stores the count plus one back
        // at +16.
        ctx.R1 = ctx.R6 << 2;
        ctx.R0 = ctx.R5;
        ctx.R0 = ctx.R0 + 20u;
        ctx.R0 = ctx.R0 + ctx.R1;
        ctx.R1 = ctx.R8;
        Write32(ctx.R0, ctx.R1);
        ctx.R6 = ctx.R6 + 1u;
        Write32(ctx.R5 + 16u, ctx.R6);
        label_134961578:
        Cycles += 2 + ROMFetch(0x00000003, 0, 1, 0, 1);
        {
            var temp_r5_1 = ctx.R5;
            var temp12 = 0u;
            var temp13 = temp_r5_1 + temp12;
            ctx.N = ((int)(temp13)) < 0;
            ctx.Z = temp13 == 0;
            ctx.C = temp13 < temp_r5_1;
            ctx.V = ((int)(((temp_r5_1 ^ temp13) & (temp12 ^ temp13))) < 0);
            ctx.R0 = temp13;
        }
        var temp14 = ctx.R13;
        ctx.R3 = Read32(temp14, 1184974497u);
        ctx.R4 = Read32(temp14 + 4, 1184974497u);
        Cycles -= SequentialSaving(temp14, 2);
        ctx.R13 = temp14 + 8;
        // The first pop returns the saved R8/R9 values, which are moved back before the main frame
        // is restored.
        ctx.R8 = ctx.R3;
        ctx.R9 = ctx.R4;
        var sp_1 = ctx.R13;
        ctx.R4 = Read32(sp_1, 0);
        ctx.R5 = Read32(sp_1 + 4, 0);
        ctx.R6 = Read32(sp_1 + 8, 0);
        ctx.R7 = Read32(sp_1 + 12, 0);
        var temp15 = Read32(sp_1 + 16, 0);
        Cycles -= SequentialSaving(sp_1, 5);
        ctx.R13 = sp_1 + 20;
        Cycles += JumpCycles(temp15, true);
        // Same return check as _Balloc, against this method's own address span.
        if ((temp15 & ~1u) != lr) {
            if (((temp15 & ~1u) - 134961442u) < 150u) {
                throw Recomp.JumpError("_multadd", 134961586u, temp15);
            }
            Recomp.IndirectJump(ctx, temp15);
        }
        }
    }
}
