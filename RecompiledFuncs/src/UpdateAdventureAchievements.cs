/*
 * Runs a fixed Thumb routine on the emulated machine in a RecompContext. Registers and flags live
 * in ctx, memory is reached through Read/Write and Loads, and fetch costs are added to
 * Scheduler.Cycles so HandleEvents can run at entry and at loop heads. It walks 413 records of 88
 * bytes and ORs bits into bitmaps at offsets 28 and 140 of a block whose pointer is read from
 * address 33797268. A second pass over indices 0 to 423 reads offsets 28 and 84, passes fixed ids
 * to SetAdventureAchievement and clears two stack flags that decide ids 15 and 14. A last pass
 * counts set bits at offset 140.
 */
using LibRecomp;
using static AGBModern.Memory;
using System.Runtime.CompilerServices;
using System;
using AGBModern;

#pragma warning disable CS0164 // This label has not been referenced
#pragma warning disable CS0219 // The variable 'addr' is assigned but its value is never used
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes the stack pointer in ctx.R13 and the return address, with the Thumb bit, in
            /// ctx.R14. It uses 40 bytes of stack below the incoming R13 and restores R4 to R10 and
            /// R13 before leaving. R0 to R3 and R12 come back overwritten. On the normal exit R0
            /// holds the popped return address and R3 holds the saved R8 value.
            /// </summary>
            public static void UpdateAdventureAchievements(LibRecomp.RecompContext ctx)
            {
                // The incoming return address with bit 0 cleared is kept in a C# local so the exit
                // can tell a plain return from any other target. The comparison at the end also
                // clears bit 0 of the popped value, so the Thumb bit does not affect the match.
                var FP = ctx.R14 & ~(uint)1;
                // Charges the fetch cost of the opening instructions first. If the cycle count has
                // reached the next scheduled event, the event is serviced before any register is
                // pushed, so the event sees the registers as they were on entry.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 4, 4);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                var R13 = ctx.R13;
                var addr = R13 - 20;
                Write32(addr + 0, ctx.R4);
                Write32(addr + 4, ctx.R5);
                Write32(addr + 8, ctx.R6);
                Write32(addr + 12, ctx.R7);
                Write32(addr + 16, ctx.R14);
                // Takes off the amount SequentialSaving returns for a five-word burst starting at
                // addr. Every multi-word push and pop below follows the same pattern with its own
                // word count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
                ctx.R13 = R13 - 0x14; // push
                // Thumb push lists take only low registers and LR. R8, R9 and R10 are therefore
                // copied into R5 to R7, whose own values are already on the stack, and pushed as a
                // second group of three. The exit undoes this through R3 to R5.
                ctx.R7 = ctx.R10; // mov
                ctx.R6 = ctx.R9; // mov
                ctx.R5 = ctx.R8; // mov
                var R13_1 = ctx.R13;
                var addr_1 = R13_1 - 12;
                Write32(addr_1 + 0, ctx.R5);
                Write32(addr_1 + 4, ctx.R6);
                Write32(addr_1 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_1, 3);
                // After this push and the 8-byte drop on the next line, the frame reads upward
                // from the new SP as follows: flag word at +0, flag word at +4, saved R8, R9 and
                // R10 at +8 to +16, saved R4 to R7 at +20 to +32, and saved R14 at +36. That makes
                // 40 bytes in all.
                ctx.R13 = R13_1 - 12;  // push
                ctx.R13 = ctx.R13 - 8u; // sub
                // Both flag words start at 1, and the second loop only ever writes 0 into them.
                // The word at SP stays 1 only if no processed index had its offset-28 bit clear,
                // and it later gates id 15. The word at SP+4 does the same for the offset-84
                // bitmap and gates id 14.
                ctx.R0 = 1; // mov
                Write32(ctx.R13, ctx.R0);
                ctx.R1 = 1; // mov
                Write32(ctx.R13 + 4, ctx.R1);
                // Loads 13 as the call argument in R0. N and Z are set as a flag-setting move
                // would set them, so 13 gives N false and Z false.
                var R0 = (uint)13;
                ctx.N = (int)R0 < 0;
                ctx.Z = R0 == 0;
                ctx.R0 = R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                // R14 gets the address after the call plus 1, which marks Thumb state. TryResumeAt
                // is given the same address without that bit.
                ctx.R14 = 134838622+1; // bl
                GetAdventureAchievement(ctx);
                // If the callee left the runtime unwinding and resuming at this return address is
                // refused, this frame returns at once without running its epilogue. Every later
                // call in the routine is followed by the same check against its own return
                // address.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134838622)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                // Shifting left by 24 keeps only the low byte of the returned R0 for the zero
                // test. For example, 0x100 shifts to 0 and counts as zero, while 0x01 becomes
                // 0x01000000 and counts as nonzero. Comparing with 0 always leaves C true and V
                // false, so only Z decides the branch.
                ctx.R0 = ctx.R0 << 24; // lsl
                var R0_1 = ctx.R0;
                uint imm = 0;
                var result = R0_1 - imm;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = R0_1 >= imm;
                ctx.V = (int)((R0_1 ^ imm) & (R0_1 ^ result)) < 0;
                if (!ctx.Z)
                {
                    // Each side of a branch charges its own fetch cost. Scheduler.Cycles therefore
                    // depends on the path taken, not only on the instructions that do the work.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                    ctx.R14 = 134838632+1; // bl
                    // HasAllFriendAreas is reached only when the low byte of the first result was
                    // zero. Its own R0 result is tested by low byte in the same way, with a shift
                    // by 24 and a compare with 0.
                    HasAllFriendAreas(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134838632)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                    ctx.R0 = ctx.R0 << 24; // lsl
                    var R0_2 = ctx.R0;
                    uint imm_1 = 0;
                    var result_1 = R0_2 - imm_1;
                    ctx.Z = result_1 == 0;
                    ctx.C = R0_2 >= imm_1;
                    ctx.V = (int)((R0_2 ^ imm_1) & (R0_2 ^ result_1)) < 0;
                    // A zero low byte skips the set call. A nonzero low byte passes 13 again, now
                    // to SetAdventureAchievement, and then falls through to the record loop.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                        var R0_3 = (uint)13;
                        ctx.N = (int)R0_3 < 0;
                        ctx.Z = R0_3 == 0;
                        ctx.R0 = R0_3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                        ctx.R14 = 134838644+1; // bl
                        SetAdventureAchievement(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134838644)) return;
                    }
                }
                // Sets up the record loop. R4 is the record number counting from 0, and R8 is that
                // record's byte offset, which stays equal to 88 × R4. R10 holds the address
                // 33797268, from which the bitmap block pointer is read again at every use.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R4 = 0; // mov
                ctx.R0 = (uint)33797268; // adr
                ctx.R10 = ctx.R0; // mov
                ctx.R8 = ctx.R4; // mov
                while (true)
                {
                    // The loop head charges the cost of one pass and services any due event. A
                    // 413-record walk therefore still lets the scheduler run in the middle of it.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R1 = (uint)33797212; // adr
                    // The record table's base pointer is read from 33797212 on every pass rather
                    // than kept in a register. R2 = base + R8 then addresses the current 88-byte
                    // record.
                    ctx.R0 = Loads.Word(ctx.R1, (uint)403314698); // ldr
                    ctx.R1 = ctx.R8; // mov
                    ctx.R2 = ctx.R1 + ctx.R0; // add
                    ctx.R1 = (uint)Read8(ctx.R2, (uint)1074282504); // ldrb
                    ctx.R0 = (uint)1; // mov
                    ctx.R0 = ctx.R0 & ctx.R1; // and
                    var R0_6 = ctx.R0;
                    ctx.Z = R0_6 == 0;
                    // Z set means the masked bit is 0, so this side only pays the branch cost.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        ctx.R0 = 8; // mov
                        // The signed halfword at record+8 is the bit index to set in the bitmap at
                        // block+28. R2 is reused to hold the block pointer read through R10, and
                        // R0 gets a copy of the index for the division below.
                        ctx.R3 = Loads.SignedHalfword(ctx.R2 + ctx.R0, (uint)1745512458); // ldrsh
                        ctx.R1 = ctx.R10; // mov
                        ctx.R2 = Loads.Word(ctx.R1, (uint)721431296); // ldr
                        ctx.R0 = ctx.R3; // mov
                        var R3 = ctx.R3;
                        uint imm_2 = 0;
                        var result_2 = R3 - imm_2;
                        ctx.N = (int)result_2 < 0;
                        ctx.V = (int)((R3 ^ imm_2) & (R3 ^ result_2)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                            ctx.R0 = ctx.R0 + (uint)31; // add
                        }
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 2, 2, 2, 1);
                        // Word index = R0 / 32, the byte offset = index × 4 is added to block+28,
                        // and bit = R3 − index × 32. For example, with R3 = 70 the index is 2, the
                        // word is at block+36, the bit is 6, and the mask ORed in is 0x40.
                        ctx.R0 = (uint)((int)ctx.R0 >> 5);
                        ctx.R1 = ctx.R0 << 2;
                        ctx.R2 = ctx.R2 + (uint)28;
                        ctx.R2 = ctx.R2 + ctx.R1; // add
                        ctx.R0 = ctx.R0 << 5;
                        var R3_1 = ctx.R3;
                        var R0_7 = ctx.R0;
                        var result_3 = R3_1 - R0_7;
                        // The carry from this subtraction is stored in ctx.C. Only the difference,
                        // which is the bit position within the word, feeds the shift below.
                        ctx.C = R3_1 >= R0_7;
                        ctx.R0 = result_3;
                        ctx.R1 = (uint)1;
                        // The mask is 1 shifted left by the bit position. Shifter.LSL receives
                        // only the low 8 bits of R0, as an ARM shift by register uses.
                        ctx.R1 = Shifter.LSL(ctx.R1, ctx.R0 & 0xFF);
                        // This is a read-modify-write of one word. Only the chosen bit is set and
                        // the others are kept. The record loop never clears bits in either bitmap.
                        ctx.R0 = Loads.Word(ctx.R2, (uint)1611685904); // ldr
                        ctx.R0 = ctx.R0 | ctx.R1; // orr
                        Write32(ctx.R2, ctx.R0); // str
                        // Inner-loop setup. R9 holds the table-pointer address 33797212 and R12
                        // the current record offset. R7 is the constant 1, used both as the bit-0
                        // mask and as the shift source. R6 = 44 is the first sub-entry offset, and
                        // R5 = 3 is a down-counter.
                        ctx.R0 = 33797212; // adr
                        ctx.R9 = ctx.R0; // mov
                        ctx.R12 = ctx.R8; // mov
                        ctx.R7 = (uint)1; // mov
                        ctx.R6 = (uint)44; // mov
                        ctx.R5 = (uint)3; // mov
                        // Makes four passes, with R6 = 44, 52, 60 and 68. R5 goes 3 → 2 → 1 → 0 →
                        // -1, and the loop leaves only once it is negative. The walk covers bytes
                        // 44 to 75 of the 88-byte record.
                        while (true)
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                            // Each inner pass services due events on its own, not only the outer
                            // loop head.
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R1 = ctx.R9; // mov
                            // Forms the sub-entry address in R3 as table base + record offset +
                            // R6. Bit 0 of that sub-entry's first byte decides whether it marks a
                            // bit.
                            ctx.R0 = Loads.Word(ctx.R1, (uint)428022147); // ldr
                            ctx.R0 = ctx.R0 + ctx.R12; // add
                            ctx.R3 = ctx.R0 + ctx.R6;
                            ctx.R1 = (uint)Read8(ctx.R3, (uint)1074282504); // ldrb
                            ctx.R0 = ctx.R7; // mov
                            ctx.R0 = ctx.R0 & ctx.R1; // and
                            var R0_8 = ctx.R0;
                            ctx.Z = R0_8 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                            }
                            else
                            {
                                // Charges the extra cost of the marking path, which reads the
                                // block pointer through R10 and a halfword before its
                                // read-modify-write.
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 1, 2, 2, 2);
                                ctx.R0 = ctx.R10; // mov
                                ctx.R2 = Loads.Word(ctx.R0, (uint)156764504); // ldr
                                // The unsigned halfword at sub-entry+2 is the bit index into the
                                // bitmap at block+140. Because it cannot be negative, a plain >> 5
                                // and & 31 give the word and the bit without the +31 fix-up. For
                                // example, 300 selects the word at block+176 (140 + 9 × 4), bit
                                // 12, mask 0x1000.
                                ctx.R3 = Loads.Halfword(ctx.R3 + (uint)2, (uint)8388736); // ldrh
                                ctx.R0 = ctx.R3 >> 5;
                                ctx.R0 = ctx.R0 << 2;
                                ctx.R2 = ctx.R2 + (uint)140;
                                ctx.R2 = ctx.R2 + ctx.R0; // add
                                ctx.R0 = (uint)31;
                                ctx.R3 = ctx.R3 & ctx.R0;
                                // adds R1 = R7 + 0 copies the constant 1 into R1 before it is
                                // shifted into the mask. The carry it computes is false, since 1 +
                                // 0 cannot wrap.
                                var R1_8 = ctx.R7;
                                var R0_9 = (uint)0;
                                var result_4 = R1_8 + R0_9;
                                ctx.C = result_4 < R1_8;
                                ctx.R1 = result_4;
                                ctx.R1 = Shifter.LSL(ctx.R1, ctx.R3 & 0xFF);
                                ctx.R0 = Loads.Word(ctx.R2, (uint)1611685904); // ldr
                                ctx.R0 = ctx.R0 | ctx.R1; // orr
                                Write32(ctx.R2, ctx.R0); // str
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0);
                            // Steps to the next 8-byte sub-entry and counts down. With V false
                            // after the compare with 0, N != V means R5 < 0, which ends the loop
                            // after the fourth pass.
                            ctx.R6 = ctx.R6 + (uint)8; // add
                            ctx.R5 = ctx.R5 - (uint)1; // sub
                            var R5_ptrdiff = ctx.R5;
                            uint imm_3 = 0;
                            var result_5 = R5_ptrdiff - imm_3;
                            ctx.N = (int)result_5 < 0;
                            ctx.V = (int)((R5_ptrdiff ^ imm_3) & (R5_ptrdiff ^ result_5)) < 0;
                            if (ctx.N != ctx.V)
                                break;
                            // Cost of the backward branch when the inner loop continues.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                        }
                    }
                    // Advances R8 by 88 bytes and R4 by 1. The bound is 206 << 1 = 412, and the
                    // test is signed greater-than (not Z and N == V). Records 0 to 412, 413 in
                    // all, are therefore visited, the last at offset 412 × 88 = 36256.
                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0);
                    ctx.R1 = 88; // mov
                    ctx.R8 = ctx.R8 + ctx.R1; // add
                    ctx.R4 = ctx.R4 + (uint)1; // add
                    ctx.R0 = 206; // mov
                    ctx.R0 = ctx.R0 << 1; // lsl
                    var R4 = ctx.R4;
                    var R0_10 = ctx.R0;
                    var result_6 = R4 - R0_10;
                    ctx.N = (int)result_6 < 0;
                    ctx.Z = result_6 == 0;
                    ctx.V = (int)((R4 ^ R0_10) & (R4 ^ result_6)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                }
                // Sets up the second loop. R4 is the index from 0. R1 = 423 serves both as the
                // last value in the skip chain and as the loop bound.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
                ctx.R4 = 0; // mov
                ctx.R1 = 423; // mov
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0);
                    // Services due events on each pass of the index loop.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    var R4_1 = ctx.R4;
                    ctx.Z = R4_1 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                        ctx.R0 = 377; // mov
                        var result_7 = ctx.R4 - ctx.R0;
                        ctx.Z = result_7 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                            ctx.R0 = ctx.R0 + (uint)1; // add
                            var result_8 = ctx.R4 - ctx.R0;
                            ctx.Z = result_8 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                ctx.R0 = ctx.R0 + (uint)1; // add
                                var result_9 = ctx.R4 - ctx.R0;
                                ctx.Z = result_9 == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                    // The +38 step jumps R0 from 379 to 417. The chain therefore
                                    // lets indices 380 to 416 through to the bitmap checks.
                                    ctx.R0 = ctx.R0 + (uint)38; // add
                                    var result_10 = ctx.R4 - ctx.R0;
                                    ctx.Z = result_10 == 0;
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                        ctx.R0 = ctx.R0 + (uint)1; // add
                                        var result_11 = ctx.R4 - ctx.R0;
                                        ctx.Z = result_11 == 0;
                                        if (ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                            ctx.R0 = ctx.R0 + (uint)1; // add
                                            var result_12 = ctx.R4 - ctx.R0;
                                            ctx.Z = result_12 == 0;
                                            if (ctx.Z)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                            }
                                            else
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                ctx.R0 = ctx.R0 + (uint)1; // add
                                                var result_13 = ctx.R4 - ctx.R0;
                                                ctx.Z = result_13 == 0;
                                                if (ctx.Z)
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                }
                                                else
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                    ctx.R0 = ctx.R0 + (uint)1; // add
                                                    var result_14 = ctx.R4 - ctx.R0;
                                                    ctx.Z = result_14 == 0;
                                                    if (ctx.Z)
                                                    {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                    }
                                                    else
                                                    {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                        ctx.R0 = ctx.R0 + (uint)1; // add
                                                        var result_15 = ctx.R4 - ctx.R0;
                                                        ctx.Z = result_15 == 0;
                                                        if (ctx.Z)
                                                        {
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                        }
                                                        else
                                                        {
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0);
                                                            var result_16 = ctx.R4 - ctx.R1;
                                                            ctx.Z = result_16 == 0;
                                                            if (ctx.Z)
                                                            {
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                            }
                                                            else
                                                            {
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                                                                // R5 = the block pointer read from 33797268, read
                                                                // again on every pass. R0 starts as a copy of R4 for
                                                                // the word-index calculation.
                                                                ctx.R0 = (uint)33797268; // adr
                                                                ctx.R5 = Loads.Word(ctx.R0, (uint)738208768); // ldr
                                                                ctx.R0 = ctx.R4;
                                                                var R0_11 = ctx.R4;
                                                                uint imm_4 = 0;
                                                                var result_17 = R0_11 - imm_4;
                                                                ctx.N = (int)result_17 < 0;
                                                                ctx.V = (int)((R0_11 ^ imm_4) & (R0_11 ^ result_17)) < 0;
                                                                // R4 is never negative here, so only the
                                                                // non-negative side runs for the indices that reach
                                                                // this point, 1 to 376 and 380 to 416.
                                                                if (ctx.N == ctx.V)
                                                                {
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                }
                                                                else
                                                                {
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                                                                    ctx.R0 = ctx.R0 + (uint)31; // add
                                                                }
                                                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 0, 1, 1, 1);
                                                                // Same word and bit split as in the first loop, but
                                                                // R1 points into the bitmap at block+84. For
                                                                // example, R4 = 146 gives word index 4, R3 = 16, R1
                                                                // = block+100, bit 18 and mask 0x40000.
                                                                ctx.R0 = (uint)((int)ctx.R0 >> 5);
                                                                ctx.R3 = ctx.R0 << 2;
                                                                ctx.R1 = ctx.R5 + (uint)84;
                                                                ctx.R1 = ctx.R1 + ctx.R3; // add
                                                                ctx.R0 = ctx.R0 << 5;
                                                                var R4_2 = ctx.R4;
                                                                var R0_12 = ctx.R0;
                                                                var result_18 = R4_2 - R0_12;
                                                                ctx.C = R4_2 >= R0_12;
                                                                ctx.R0 = result_18;
                                                                ctx.R2 = (uint)1;
                                                                ctx.R2 = Shifter.LSL(ctx.R2, ctx.R0 & 0xFF);
                                                                ctx.R0 = Loads.Word(ctx.R1, (uint)671098880); // ldr
                                                                ctx.R0 = ctx.R0 & ctx.R2; // and
                                                                var R0_13 = ctx.R0;
                                                                ctx.Z = R0_13 == 0;
                                                                // A clear bit in the offset-84 bitmap writes 0 into
                                                                // the flag at SP+4. Nothing sets the flag back, so
                                                                // id 14 later needs every processed index to have
                                                                // its offset-84 bit set.
                                                                if (!ctx.Z)
                                                                {
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                }
                                                                else
                                                                {
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    ctx.R0 = 0;
                                                                    Write32(ctx.R13 + 4, ctx.R0); // str
                                                                }
                                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                                                                ctx.R0 = ctx.R5;
                                                                ctx.R0 = ctx.R0 + (uint)28; // add
                                                                ctx.R0 = ctx.R0 + ctx.R3;
                                                                ctx.R0 = Loads.Word(ctx.R0, (uint)671098880); // ldr
                                                                ctx.R0 = ctx.R0 & ctx.R2; // and
                                                                var R0_14 = ctx.R0;
                                                                ctx.Z = R0_14 == 0;
                                                                // A clear offset-28 bit writes 0 into the flag at SP
                                                                // and skips every fixed-index test for this index. A
                                                                // set bit falls through to the tests.
                                                                if (ctx.Z)
                                                                {
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    ctx.R1 = 0; // mov
                                                                    Write32(ctx.R13, ctx.R1); // str
                                                                }
                                                                else
                                                                {
                                                                    // With the offset-28 bit set, R4 is compared in turn
                                                                    // against fixed indices, and a match passes one id
                                                                    // in R0 to SetAdventureAchievement. The pairs are
                                                                    // 146→16, 145→17, 144→18, 414→19, 269→20, 268→21,
                                                                    // 270→22, 275→23, 410→24, 411→25, 412→26, 274→27,
                                                                    // 276→28, 151→29, 150→30 and 413→31. R4 is read
                                                                    // again after each call, relying on it being
                                                                    // callee-saved under the ARM calling convention.
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0);
                                                                    var R4_3 = ctx.R4;
                                                                    uint imm_9 = 146;
                                                                    var result_19 = R4_3 - imm_9;
                                                                    ctx.Z = result_19 == 0;
                                                                    ctx.C = R4_3 >= imm_9;
                                                                    ctx.V = (int)((R4_3 ^ imm_9) & (R4_3 ^ result_19)) < 0;
                                                                    if (!ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                                        // R4 = 146 passes id 16. The flags are set as a
                                                                        // flag-setting move would set them, so 16 gives N
                                                                        // false and Z false.
                                                                        var R0_15 = (uint)16;
                                                                        ctx.N = (int)R0_15 < 0;
                                                                        ctx.Z = R0_15 == 0;
                                                                        ctx.R0 = R0_15;
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                        ctx.R14 = 134838942+1; // bl
                                                                        SetAdventureAchievement(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134838942)) return;
                                                                    }
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0);
                                                                    var R4_4 = ctx.R4;
                                                                    uint imm_10 = 145;
                                                                    var result_20 = R4_4 - imm_10;
                                                                    ctx.Z = result_20 == 0;
                                                                    ctx.C = R4_4 >= imm_10;
                                                                    ctx.V = (int)((R4_4 ^ imm_10) & (R4_4 ^ result_20)) < 0;
                                                                    if (!ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                                        var R0_16 = (uint)17;
                                                                        ctx.N = (int)R0_16 < 0;
                                                                        ctx.Z = R0_16 == 0;
                                                                        ctx.R0 = R0_16;
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                        ctx.R14 = 134838952+1; // bl
                                                                        SetAdventureAchievement(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134838952)) return;
                                                                    }
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0);
                                                                    var R4_5 = ctx.R4;
                                                                    uint imm_11 = 144;
                                                                    var result_21 = R4_5 - imm_11;
                                                                    ctx.Z = result_21 == 0;
                                                                    ctx.C = R4_5 >= imm_11;
                                                                    ctx.V = (int)((R4_5 ^ imm_11) & (R4_5 ^ result_21)) < 0;
                                                                    if (!ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                                        var R0_17 = (uint)18;
                                                                        ctx.N = (int)R0_17 < 0;
                                                                        ctx.Z = R0_17 == 0;
                                                                        ctx.R0 = R0_17;
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                        ctx.R14 = 134838962+1; // bl
                                                                        SetAdventureAchievement(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134838962)) return;
                                                                    }
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0);
                                                                    // 207 << 1 = 414 is compared with R4. A match passes
                                                                    // id 19.
                                                                    ctx.R0 = 207; // mov
                                                                    ctx.R0 = ctx.R0 << 1; // lsl
                                                                    var R4_6 = ctx.R4;
                                                                    var R0_18 = ctx.R0;
                                                                    var result_22 = R4_6 - R0_18;
                                                                    ctx.Z = result_22 == 0;
                                                                    ctx.C = R4_6 >= R0_18;
                                                                    ctx.V = (int)((R4_6 ^ R0_18) & (R4_6 ^ result_22)) < 0;
                                                                    if (!ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                                        var R0_19 = (uint)19;
                                                                        ctx.N = (int)R0_19 < 0;
                                                                        ctx.Z = R0_19 == 0;
                                                                        ctx.R0 = R0_19;
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                        ctx.R14 = 134838976+1; // bl
                                                                        SetAdventureAchievement(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134838976)) return;
                                                                    }
                                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                                                    // 269 fits a plain move, so no shift is needed. A
                                                                    // match passes id 20.
                                                                    ctx.R0 = 269; // mov
                                                                    var R4_7 = ctx.R4;
                                                                    var R0_20 = ctx.R0;
                                                                    var result_23 = R4_7 - R0_20;
                                                                    ctx.Z = result_23 == 0;
                                                                    ctx.C = R4_7 >= R0_20;
                                                                    ctx.V = (int)((R4_7 ^ R0_20) & (R4_7 ^ result_23)) < 0;
                                                                    if (!ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                                        var R0_21 = (uint)20;
                                                                        ctx.N = (int)R0_21 < 0;
                                                                        ctx.Z = R0_21 == 0;
                                                                        ctx.R0 = R0_21;
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                        ctx.R14 = 134838988+1; // bl
                                                                        SetAdventureAchievement(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134838988)) return;
                                                                    }
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0);
                                                                    // 134 << 1 = 268. A match passes id 21.
                                                                    ctx.R0 = 134; // mov
                                                                    ctx.R0 = ctx.R0 << 1; // lsl
                                                                    var R4_8 = ctx.R4;
                                                                    var R0_22 = ctx.R0;
                                                                    var result_24 = R4_8 - R0_22;
                                                                    ctx.Z = result_24 == 0;
                                                                    ctx.C = R4_8 >= R0_22;
                                                                    ctx.V = (int)((R4_8 ^ R0_22) & (R4_8 ^ result_24)) < 0;
                                                                    if (!ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                                        var R0_23 = (uint)21;
                                                                        ctx.N = (int)R0_23 < 0;
                                                                        ctx.Z = R0_23 == 0;
                                                                        ctx.R0 = R0_23;
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                        ctx.R14 = 134839002+1; // bl
                                                                        SetAdventureAchievement(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839002)) return;
                                                                    }
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0);
                                                                    // 135 << 1 = 270. A match passes id 22.
                                                                    ctx.R0 = 135; // mov
                                                                    ctx.R0 = ctx.R0 << 1; // lsl
                                                                    var R4_9 = ctx.R4;
                                                                    var R0_24 = ctx.R0;
                                                                    var result_25 = R4_9 - R0_24;
                                                                    ctx.Z = result_25 == 0;
                                                                    ctx.C = R4_9 >= R0_24;
                                                                    ctx.V = (int)((R4_9 ^ R0_24) & (R4_9 ^ result_25)) < 0;
                                                                    if (!ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                                        var R0_25 = (uint)22;
                                                                        ctx.N = (int)R0_25 < 0;
                                                                        ctx.Z = R0_25 == 0;
                                                                        ctx.R0 = R0_25;
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                        ctx.R14 = 134839016+1; // bl
                                                                        SetAdventureAchievement(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839016)) return;
                                                                    }
                                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                                                    // A match on 275, loaded directly, passes id 23.
                                                                    ctx.R0 = 275; // mov
                                                                    var R4_10 = ctx.R4;
                                                                    var R0_26 = ctx.R0;
                                                                    var result_26 = R4_10 - R0_26;
                                                                    ctx.Z = result_26 == 0;
                                                                    ctx.C = R4_10 >= R0_26;
                                                                    ctx.V = (int)((R4_10 ^ R0_26) & (R4_10 ^ result_26)) < 0;
                                                                    if (!ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                                        var R0_27 = (uint)23;
                                                                        ctx.N = (int)R0_27 < 0;
                                                                        ctx.Z = R0_27 == 0;
                                                                        ctx.R0 = R0_27;
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                        ctx.R14 = 134839028+1; // bl
                                                                        SetAdventureAchievement(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839028)) return;
                                                                    }
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0);
                                                                    // 205 << 1 = 410. A match passes id 24.
                                                                    ctx.R0 = 205; // mov
                                                                    ctx.R0 = ctx.R0 << 1; // lsl
                                                                    var R4_11 = ctx.R4;
                                                                    var R0_28 = ctx.R0;
                                                                    var result_27 = R4_11 - R0_28;
                                                                    ctx.Z = result_27 == 0;
                                                                    ctx.C = R4_11 >= R0_28;
                                                                    ctx.V = (int)((R4_11 ^ R0_28) & (R4_11 ^ result_27)) < 0;
                                                                    if (!ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                                        var R0_29 = (uint)24;
                                                                        ctx.N = (int)R0_29 < 0;
                                                                        ctx.Z = R0_29 == 0;
                                                                        ctx.R0 = R0_29;
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                        ctx.R14 = 134839042+1; // bl
                                                                        SetAdventureAchievement(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839042)) return;
                                                                    }
                                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                                                    // A match on 411 passes id 25.
                                                                    ctx.R0 = 411; // mov
                                                                    var R4_12 = ctx.R4;
                                                                    var R0_30 = ctx.R0;
                                                                    var result_28 = R4_12 - R0_30;
                                                                    ctx.Z = result_28 == 0;
                                                                    ctx.C = R4_12 >= R0_30;
                                                                    ctx.V = (int)((R4_12 ^ R0_30) & (R4_12 ^ result_28)) < 0;
                                                                    if (!ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                                        var R0_31 = (uint)25;
                                                                        ctx.N = (int)R0_31 < 0;
                                                                        ctx.Z = R0_31 == 0;
                                                                        ctx.R0 = R0_31;
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                        ctx.R14 = 134839054+1; // bl
                                                                        SetAdventureAchievement(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839054)) return;
                                                                    }
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0);
                                                                    // 206 << 1 = 412. A match passes id 26.
                                                                    ctx.R0 = 206; // mov
                                                                    ctx.R0 = ctx.R0 << 1; // lsl
                                                                    var R4_13 = ctx.R4;
                                                                    var R0_32 = ctx.R0;
                                                                    var result_29 = R4_13 - R0_32;
                                                                    ctx.Z = result_29 == 0;
                                                                    ctx.C = R4_13 >= R0_32;
                                                                    ctx.V = (int)((R4_13 ^ R0_32) & (R4_13 ^ result_29)) < 0;
                                                                    if (!ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                                        var R0_33 = (uint)26;
                                                                        ctx.N = (int)R0_33 < 0;
                                                                        ctx.Z = R0_33 == 0;
                                                                        ctx.R0 = R0_33;
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                        ctx.R14 = 134839068+1; // bl
                                                                        SetAdventureAchievement(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839068)) return;
                                                                    }
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0);
                                                                    // 137 << 1 = 274. A match passes id 27.
                                                                    ctx.R0 = 137; // mov
                                                                    ctx.R0 = ctx.R0 << 1; // lsl
                                                                    var R4_14 = ctx.R4;
                                                                    var R0_34 = ctx.R0;
                                                                    var result_30 = R4_14 - R0_34;
                                                                    ctx.Z = result_30 == 0;
                                                                    ctx.C = R4_14 >= R0_34;
                                                                    ctx.V = (int)((R4_14 ^ R0_34) & (R4_14 ^ result_30)) < 0;
                                                                    if (!ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                                        var R0_35 = (uint)27;
                                                                        ctx.N = (int)R0_35 < 0;
                                                                        ctx.Z = R0_35 == 0;
                                                                        ctx.R0 = R0_35;
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                        ctx.R14 = 134839082+1; // bl
                                                                        SetAdventureAchievement(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839082)) return;
                                                                    }
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0);
                                                                    // 138 << 1 = 276. A match passes id 28.
                                                                    ctx.R0 = 138; // mov
                                                                    ctx.R0 = ctx.R0 << 1; // lsl
                                                                    var R4_15 = ctx.R4;
                                                                    var R0_36 = ctx.R0;
                                                                    var result_31 = R4_15 - R0_36;
                                                                    ctx.Z = result_31 == 0;
                                                                    ctx.C = R4_15 >= R0_36;
                                                                    ctx.V = (int)((R4_15 ^ R0_36) & (R4_15 ^ result_31)) < 0;
                                                                    if (!ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                                        var R0_37 = (uint)28;
                                                                        ctx.N = (int)R0_37 < 0;
                                                                        ctx.Z = R0_37 == 0;
                                                                        ctx.R0 = R0_37;
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                        ctx.R14 = 134839096+1; // bl
                                                                        SetAdventureAchievement(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839096)) return;
                                                                    }
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0);
                                                                    // 151 is compared as an immediate. A match passes id
                                                                    // 29.
                                                                    var R4_16 = ctx.R4;
                                                                    uint imm_12 = 151;
                                                                    var result_32 = R4_16 - imm_12;
                                                                    ctx.Z = result_32 == 0;
                                                                    ctx.C = R4_16 >= imm_12;
                                                                    ctx.V = (int)((R4_16 ^ imm_12) & (R4_16 ^ result_32)) < 0;
                                                                    if (!ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                                        var R0_38 = (uint)29;
                                                                        ctx.N = (int)R0_38 < 0;
                                                                        ctx.Z = R0_38 == 0;
                                                                        ctx.R0 = R0_38;
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                        ctx.R14 = 134839106+1; // bl
                                                                        SetAdventureAchievement(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839106)) return;
                                                                    }
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0);
                                                                    // 150 is compared as an immediate. A match passes id
                                                                    // 30.
                                                                    var R4_17 = ctx.R4;
                                                                    uint imm_13 = 150;
                                                                    var result_33 = R4_17 - imm_13;
                                                                    ctx.Z = result_33 == 0;
                                                                    ctx.C = R4_17 >= imm_13;
                                                                    ctx.V = (int)((R4_17 ^ imm_13) & (R4_17 ^ result_33)) < 0;
                                                                    if (!ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                                        var R0_39 = (uint)30;
                                                                        ctx.N = (int)R0_39 < 0;
                                                                        ctx.Z = R0_39 == 0;
                                                                        ctx.R0 = R0_39;
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                        ctx.R14 = 134839116+1; // bl
                                                                        SetAdventureAchievement(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839116)) return;
                                                                    }
                                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                                                    // A match on 413 passes id 31.
                                                                    ctx.R0 = 413; // mov
                                                                    var R4_18 = ctx.R4;
                                                                    var R0_40 = ctx.R0;
                                                                    var result_34 = R4_18 - R0_40;
                                                                    ctx.Z = result_34 == 0;
                                                                    ctx.C = R4_18 >= R0_40;
                                                                    ctx.V = (int)((R4_18 ^ R0_40) & (R4_18 ^ result_34)) < 0;
                                                                    if (!ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                                                        // Sets R0 = 31 directly in ctx.R0 and sets N and Z
                                                                        // from it, so N and Z are both false.
                                                                        ctx.R0 = (uint)31; // mov
                                                                        ctx.N = (int)ctx.R0 < 0;
                                                                        ctx.Z = ctx.R0 == 0;
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                        ctx.R14 = 134839128+1; // bl
                                                                        SetAdventureAchievement(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839128)) return;
                                                                        // These fetch costs are charged only after the id-31
                                                                        // call, for the branch that rejoins the increment.
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Increments R4 and puts 423 back in R1. The loop exits when R4 > 423
                    // (signed), so indices 0 to 423 are visited over 424 passes, and 417 to 423
                    // only pass through the skip chain.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R4 = ctx.R4 + (uint)1; // add
                    ctx.R1 = 423; // mov
                    var R4_19 = ctx.R4;
                    var R1_9 = ctx.R1;
                    var result_35 = R4_19 - R1_9;
                    ctx.N = (int)result_35 < 0;
                    ctx.Z = result_35 == 0;
                    ctx.V = (int)((R4_19 ^ R1_9) & (R4_19 ^ result_35)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                        break;
                    }
                    // Cost of the backward branch when the index loop continues.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads the flag at SP. It is still 1 only if no processed index had a clear
                // offset-28 bit, and in that case id 15 is passed.
                ctx.R0 = Loads.Word(ctx.R13, (uint)3489845250); // ldr
                var R0_41 = ctx.R0;
                uint imm_5 = 0;
                var result_36 = R0_41 - imm_5;
                ctx.Z = result_36 == 0;
                ctx.C = R0_41 >= imm_5;
                ctx.V = (int)((R0_41 ^ imm_5) & (R0_41 ^ result_36)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                    var R0_42 = (uint)15;
                    ctx.N = (int)R0_42 < 0;
                    ctx.Z = R0_42 == 0;
                    ctx.R0 = R0_42;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                    ctx.R14 = 134839190+1; // bl
                    SetAdventureAchievement(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839190)) return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The second flag is read from memory after the previous call rather than kept in
                // a register, since R0 to R3 are not preserved across calls under the ARM calling
                // convention. A nonzero value passes id 14.
                ctx.R1 = Loads.Word(ctx.R13 + 4, (uint)3489845250); // ldr
                var R1_10 = ctx.R1;
                uint imm_6 = 0;
                var result_37 = R1_10 - imm_6;
                ctx.Z = result_37 == 0;
                ctx.C = R1_10 >= imm_6;
                ctx.V = (int)((R1_10 ^ imm_6) & (R1_10 ^ result_37)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                    var R0_43 = (uint)14;
                    ctx.N = (int)R0_43 < 0;
                    ctx.Z = R0_43 == 0;
                    ctx.R0 = R0_43;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                    ctx.R14 = 134839202+1; // bl
                    SetAdventureAchievement(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839202)) return;
                }
                // Sets up the counting loop. R3 counts set bits from 0, and R4 walks indices 0 to
                // 412. The body makes no calls and uses only R0 to R2 as scratch, so R3 keeps its
                // running total across passes.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0);
                ctx.R3 = 0; // mov
                ctx.R4 = 0; // mov
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0);
                    // Services due events on each pass of the counting loop.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    var R4_20 = ctx.R4;
                    ctx.Z = R4_20 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                        ctx.R0 = 355; // mov
                        var result_38 = ctx.R4 - ctx.R0;
                        ctx.Z = result_38 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                            ctx.R0 = ctx.R0 + (uint)1; // add
                            var result_39 = ctx.R4 - ctx.R0;
                            ctx.Z = result_39 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                                ctx.R0 = ctx.R0 + (uint)1; // add
                                var result_40 = ctx.R4 - ctx.R0;
                                ctx.Z = result_40 == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                }
                                else
                                {
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                                    ctx.R0 = (uint)33797268; // adr
                                    // Reads the block pointer again and tests bit R4 of the bitmap
                                    // at block+140, the one the sub-entry pass of the first loop
                                    // filled. For example, R4 = 300 tests bit 12 of the word at
                                    // block+176.
                                    ctx.R2 = Loads.Word(ctx.R0, (uint)738208768); // ldr
                                    ctx.R0 = ctx.R4;
                                    var R0_44 = ctx.R4;
                                    uint imm_7 = 0;
                                    var result_41 = R0_44 - imm_7;
                                    ctx.N = (int)result_41 < 0;
                                    ctx.V = (int)((R0_44 ^ imm_7) & (R0_44 ^ result_41)) < 0;
                                    if (ctx.N == ctx.V)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                                        ctx.R0 = ctx.R0 + (uint)31; // add
                                    }
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 0, 1, 1, 1);
                                    // Splits the index into a word offset added at block+140 and a
                                    // bit position within that word, in the same way as the second
                                    // loop does at block+84.
                                    ctx.R0 = (uint)((int)ctx.R0 >> 5);
                                    ctx.R1 = ctx.R0 << 2;
                                    ctx.R2 = ctx.R2 + (uint)140; // add
                                    ctx.R2 = ctx.R2 + ctx.R1; // add
                                    ctx.R0 = ctx.R0 << 5;
                                    var R4_21 = ctx.R4;
                                    var R0_45 = ctx.R0;
                                    var result_42 = R4_21 - R0_45;
                                    ctx.C = R4_21 >= R0_45;
                                    ctx.R0 = result_42;
                                    ctx.R1 = (uint)1;
                                    ctx.R1 = Shifter.LSL(ctx.R1, ctx.R0 & 0xFF);
                                    ctx.R0 = Loads.Word(ctx.R2, (uint)671098880); // ldr
                                    ctx.R0 = ctx.R0 & ctx.R1; // and
                                    var R0_46 = ctx.R0;
                                    ctx.Z = R0_46 == 0;
                                    // A clear bit leaves R3 unchanged.
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                                        // Each set bit adds 1. The count is at most 409, which is
                                        // 413 indices minus the four skipped.
                                        ctx.R3 = ctx.R3 + (uint)1; // add
                                    }
                                }
                            }
                        }
                    }
                    // Same bound as the first loop: 206 << 1 = 412 with a signed greater-than
                    // exit, so indices 0 to 412 are visited.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0);
                    ctx.R4 = ctx.R4 + (uint)1; // add
                    ctx.R0 = 206; // mov
                    ctx.R0 = ctx.R0 << 1; // lsl
                    var R4_22 = ctx.R4;
                    var R0_47 = ctx.R0;
                    var result_43 = R4_22 - R0_47;
                    ctx.N = (int)result_43 < 0;
                    ctx.Z = result_43 == 0;
                    ctx.V = (int)((R4_22 ^ R0_47) & (R4_22 ^ result_43)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0);
                var R3_3 = ctx.R3;
                uint imm_8 = 0;
                var result_44 = R3_3 - imm_8;
                ctx.N = (int)result_44 < 0;
                ctx.Z = result_44 == 0;
                ctx.C = R3_3 >= imm_8;
                ctx.V = (int)((R3_3 ^ imm_8) & (R3_3 ^ result_44)) < 0;
                // A zero count writes nothing and passes no id. A nonzero count is stored and then
                // id 7 is passed.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                    ctx.R0 = (uint)33797268; // adr
                    ctx.R0 = Loads.Word(ctx.R0, (uint)537337863); // ldr
                    var R3_4 = ctx.R3;
                    var R0_48 = ctx.R0;
                    // Stores the count as a halfword at block+24. Write16 receives only its low 16
                    // bits, which hold the whole value since the count cannot exceed 409.
                    Write16(R0_48 + (uint)24, (ushort)R3_4); // strh
                    var R0_49 = (uint)7;
                    ctx.N = (int)R0_49 < 0;
                    ctx.Z = R0_49 == 0;
                    ctx.R0 = R0_49;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                    ctx.R14 = 134839292+1; // bl
                    SetAdventureAchievement(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839292)) return;
                }
                // Starts the epilogue. Adding 8 drops the two flag words, so SP points at the
                // saved R8 to R10 group.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 8u; // add
                var R13_2 = ctx.R13;
                var addr_2 = R13_2;
                ctx.R3 = Read32(addr_2 + 0, (uint)1184974497);
                ctx.R4 = Read32(addr_2 + 4, (uint)1184974497);
                ctx.R5 = Read32(addr_2 + 8, (uint)1184974497);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_2, 3);
                ctx.R13 = R13_2 + 12;  // pop
                ctx.R8 = ctx.R3; // mov
                ctx.R9 = ctx.R4; // mov
                ctx.R10 = ctx.R5; // mov
                var R13_3 = ctx.R13;
                var addr_3 = R13_3;
                // Restores R4 to R7 from the first push group. The saved return address is left as
                // the last word.
                ctx.R4 = Read32(addr_3 + 0, (uint)1191200512);
                ctx.R5 = Read32(addr_3 + 4, (uint)1191200512);
                ctx.R6 = Read32(addr_3 + 8, (uint)1191200512);
                ctx.R7 = Read32(addr_3 + 12, (uint)1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_3, 4);
                ctx.R13 = R13_3 + 16;  // pop
                var R13_4 = ctx.R13;
                var addr_4 = R13_4;
                // The saved R14 is popped into R0 and used as the branch target. R0 therefore ends
                // up holding that address, not any value worked out above.
                ctx.R0 = Read32(addr_4 + 0, (uint)27722151);
                ctx.R13 = R13_4 + 4;
                var target = ctx.R0;
                // JumpCycles charges the cost of the branch and is told whether the target's bit
                // 0, the Thumb bit, is set.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // If the target without bit 0 equals the address captured in FP at entry, the C#
                // method just returns, which hands control back to whoever called it with that
                // R14. Any other target is sent on from here.
                if ((target & ~(uint)1) != FP)
                {
                    // A target whose address without bit 0 falls within 0x8097946 to 0x8097C17
                    // inclusive throws the exception built by Recomp.JumpError, with this
                    // routine's name and 134839306. Any other target goes to Recomp.IndirectJump
                    // with the current ctx.
                    if ((target & ~1u) is >= 0x8097946 and <= 0x8097C17)
                        throw Recomp.JumpError("UpdateAdventureAchievements", 134839306, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
