/*
 * Three routines scan one table of 88-byte entries and write the indices of entries that pass flag
 * tests into an array of 32-bit words whose address comes in R0. The table's base address is read
 * from a fixed word in memory, and each routine returns the number of matches in R0. All state
 * lives in the RecompContext registers and the emulated stack. Callee-saved registers are spilled
 * on entry and restored before return. Scheduler.Cycles is advanced as instructions are modelled,
 * and Recomp.HandleEvents runs whenever it reaches Scheduler.NextEvent. sub_808D580 runs three
 * passes with disjoint tests; sub_808D654 and sub_808D6A4 each make one pass and still count
 * matches when the array pointer is zero.
 */
namespace RecompiledFuncs;

using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes the output array address in R0 and returns in R0 how many indices it wrote. The
        /// first two passes each record at most one index and then stop; the third appends every
        /// match. If R0 is zero, no pass writes or counts anything, so the result is 0. The array
        /// needs room for one word per match, and since the three tests are disjoint that is at
        /// most 413 words.
        /// </summary>
        public static void sub_808D580(LibRecomp.RecompContext ctx)
        {
            // Bit 0 (the Thumb state bit) is cleared so the exit can compare the popped return
            // address with this value and choose between a plain C# return and an indirect jump.
            uint temp_lr = ctx.R14 & ~1u;

            // Cycle counting
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            // Pending events are serviced only here and at the top of each loop iteration.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            uint temp_r13 = ctx.R13;

            // PUSH {R4-R7, LR}
            uint pushSp = temp_r13 - 20u;
            // The words are laid out in ascending order R4, R5, R6, R7, LR from SP-20, which is
            // the layout the exit reads back: R4-R7 from the first four words and the return
            // address from SP+16.
            Memory.Write32(pushSp, ctx.R4);
            Memory.Write32(pushSp + 4, ctx.R5);
            Memory.Write32(pushSp + 8, ctx.R6);
            Memory.Write32(pushSp + 12, ctx.R7);
            Memory.Write32(pushSp + 16, ctx.R14);
            // The cycle total is reduced by what SequentialSaving reports for the five consecutive
            // words stored at pushSp.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushSp, 5);

            // SP is lowered only after the stores, which address memory through pushSp.
            ctx.R13 = temp_r13 - 20u;
            // R6 holds the output array address for the whole routine; every store and every count
            // increment is guarded by R6 being non-zero.
            ctx.R6 = ctx.R0;
            // R0 is a fixed address that holds the table's base pointer. R12 keeps that address so
            // each later pass can reload the base from it.
            ctx.R0 = 33797212u;
            ctx.R2 = Loads.Word(ctx.R0, 603988992u);
            // R5 is the running count of written indices, and R4 is the index of the entry that R2
            // points at.
            ctx.R5 = 0u;
            ctx.R4 = 0u;
            ctx.R12 = ctx.R0;

            // R3 points at the first output slot, which is where the first pass writes, since R5
            // is still 0 at this point.
            ctx.R3 = ctx.R6;

            // First loop: record the first matching entry at R3
            while (true)
            {
                uint tempR0;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // LDRB R0, [R2, #2]
                ctx.R0 = Memory.Read8(ctx.R2 + 2u, 3490500620u);
                tempR0 = ctx.R0;
                // First test: the byte at offset 2 of the entry must be non-zero.
                ctx.Z = tempR0 == 0;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // LDRB R1, [R2]; MOVS R0, #1; ANDS R0, R1
                    ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                    ctx.R0 = 1u;
                    // Second test: bit 0 of the entry's first byte must be set.
                    ctx.R0 = ctx.R0 & ctx.R1;
                    tempR0 = ctx.R0;
                    ctx.Z = tempR0 == 0;

                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        tempR0 = ctx.R6;
                        // With a null output array a matching entry is neither recorded nor
                        // counted, and the scan moves on to the next entry.
                        ctx.Z = tempR0 == 0;

                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                            // Stores the entry's index, for example 7 for the entry at base+616,
                            // and leaves the loop at once. This pass therefore records at most one
                            // index, and R4 is not advanced past it.
                            Memory.Write32(ctx.R3, ctx.R4);
                            ctx.R5 = ctx.R5 + 1u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                    }
                }

                // ADDS R4, #1; ADDS R2, #88
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1u;
                // R4 and R2 advance together, so entry i always lives at base + 88*i.
                ctx.R2 = ctx.R2 + 88u;
                // MOV R0, #0xCE; LSLS R0, R0, #1 -> R0 = 0x19C
                ctx.R0 = 206u;
                ctx.R0 = ctx.R0 << 1;
                {
                    // CMP R4, R0
                    uint l = ctx.R4;
                    uint r = ctx.R0;
                    // Emulates CMP R4, R0 against 412, setting N, Z and V; the following test does
                    // not read C.
                    uint cmpRes = l - r;
                    ctx.N = (int)cmpRes < 0;
                    ctx.Z = cmpRes == 0;
                    ctx.V = (int)((l ^ r) & (l ^ cmpRes)) < 0;
                }

                // This is the signed greater-than condition, so the loop exits once R4 exceeds
                // 412. After entry 411, R4 becomes 412, Z is set and the loop continues; after
                // entry 412, R4 becomes 413 and it exits. Entries 0 through 412 (413 in all) are
                // visited.
                if (!ctx.Z && ctx.N == ctx.V)
                    break;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The second pass restarts at the table base, reloaded through the pointer address
                // kept in R12, with the index reset to 0.
                ctx.R0 = ctx.R12;
                ctx.R2 = Loads.Word(ctx.R0, 11010216u);
                ctx.R4 = 0u;
            }

            // Second loop
            ctx.R0 = ctx.R5 << 2;
            // R7 is the next free slot, R6 + 4*R5: R6 itself if the first pass recorded nothing,
            // or R6+4 if it recorded one index.
            ctx.R7 = ctx.R0 + ctx.R6;
            while (true)
            {
                uint tempR0;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // MOVS R1, #0; LDRB R0, [R2, #4]; CMP R0, #65
                ctx.R1 = 0u;
                ctx.R0 = Memory.Read8(ctx.R2 + 4u, 3506491648u);
                // The subtraction stands in for CMP R0, #65, and only Z is used. R1 becomes 1 only
                // when the byte at offset 4 equals 65.
                tempR0 = ctx.R0 - 65u;
                ctx.Z = tempR0 == 0;

                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1u;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                tempR0 = ctx.R1;
                ctx.Z = tempR0 == 0;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R2 + 2u, 3507409166u);
                    tempR0 = ctx.R0;
                    // Here the byte at offset 2 must be zero, the opposite of the first pass's
                    // test, so no entry can be recorded by both passes.
                    ctx.Z = tempR0 == 0;

                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        // Loads the halfword at offset 0 and tests its bit 1. R3 is set to 1 to
                        // serve as the mask, and it is reused for bit 0 below.
                        ctx.R1 = Loads.Halfword(ctx.R2, 587277057u);
                        ctx.R0 = ctx.R1 >> 1;
                        ctx.R3 = 1u;
                        ctx.R0 = ctx.R0 & ctx.R3;
                        tempR0 = ctx.R0;
                        ctx.Z = tempR0 == 0;

                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R3;
                            // Bit 0 of the same halfword must also be set. For example, low bits
                            // 11 pass, while 10 or 01 fail.
                            ctx.R0 = ctx.R0 & ctx.R1;
                            tempR0 = ctx.R0;
                            ctx.Z = tempR0 == 0;

                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // As in the first pass, a null array skips the store and the
                                // count, and the scan continues.
                                tempR0 = ctx.R6;
                                ctx.Z = tempR0 == 0;

                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                    // Records the first entry whose byte at offset 4 is 65, whose
                                    // byte at offset 2 is zero and whose halfword has bits 0 and 1
                                    // set, then ends this pass. At most one index is recorded
                                    // here.
                                    Memory.Write32(ctx.R7, ctx.R4);
                                    ctx.R5 = ctx.R5 + 1u;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                            }
                        }
                    }
                }

                // ADDS R4, #1; ADDS R2, #88
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1u;
                ctx.R2 = ctx.R2 + 88u;
                ctx.R0 = 206u;
                ctx.R0 = ctx.R0 << 1;
                {
                    uint l = ctx.R4;
                    uint r = ctx.R0;
                    uint cmpRes = l - r;
                    ctx.N = (int)cmpRes < 0;
                    ctx.Z = cmpRes == 0;
                    ctx.V = (int)((l ^ r) & (l ^ cmpRes)) < 0;
                }

                // Same greater-than-412 exit, so this pass also visits entries 0 through 412.
                if (!ctx.Z && ctx.N == ctx.V)
                    break;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = ctx.R12;
                // The third pass reloads the base again and resets R4. R3 is preloaded with the
                // mask 1 because this loop uses it from its first test.
                ctx.R2 = Loads.Word(ctx.R0, 587277057u);
                ctx.R4 = 0u;
                ctx.R3 = 1u;
            }

            // Third loop
            ctx.R0 = ctx.R5 << 2;
            // R7 = R6 + 4*R5, where R5 is 0, 1 or 2 after the first two passes, so this pass
            // appends after them.
            ctx.R7 = ctx.R0 + ctx.R6;
            while (true)
            {
                uint tempR0;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // LDRH R1, [R2]; LSRS R0, R1, #1; ANDS R0, R3
                ctx.R1 = Loads.Halfword(ctx.R2, 1075331096u);
                ctx.R0 = ctx.R1 >> 1;
                // Bit 1 of the halfword at offset 0 must be set.
                ctx.R0 = ctx.R0 & ctx.R3;
                tempR0 = ctx.R0;
                ctx.Z = tempR0 == 0;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R3;
                    // Bit 0 of the same halfword must be set as well.
                    ctx.R0 = ctx.R0 & ctx.R1;
                    tempR0 = ctx.R0;
                    ctx.Z = tempR0 == 0;

                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R2 + 2u, 3507147018u);
                        tempR0 = ctx.R0;
                        // The byte at offset 2 must be zero.
                        ctx.Z = tempR0 == 0;

                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = 0u;
                            ctx.R0 = Memory.Read8(ctx.R2 + 4u, 3506491648u);
                            // R1 becomes 1 only when the byte at offset 4 equals 65.
                            tempR0 = ctx.R0 - 65u;
                            ctx.Z = tempR0 == 0;

                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R1 = 1u;
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            tempR0 = ctx.R1;
                            ctx.Z = tempR0 == 0;

                            // The sense is inverted from the second pass: entries whose byte at
                            // offset 4 is 65 are skipped here. This pass therefore never repeats
                            // the second pass's entry.
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                tempR0 = ctx.R6;
                                // With a null array nothing is written or counted.
                                ctx.Z = tempR0 == 0;

                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                                    uint dest = ctx.R7;
                                    // This pass has no break, so every remaining match is appended
                                    // and R7 advances one word each time. Example: with one index
                                    // from each earlier pass, a and b, and further matches at
                                    // entries 10 and 20, the array holds a, b, 10, 20 and R5 ends
                                    // at 4.
                                    Memory.Write32(dest, ctx.R4);
                                    ctx.R7 = dest + 4u;
                                    ctx.R5 = ctx.R5 + 1u;
                                }
                            }
                        }
                    }
                }

                // ADDS R4, #1; ADDS R2, #88
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1u;
                ctx.R2 = ctx.R2 + 88u;
                ctx.R0 = 206u;
                ctx.R0 = ctx.R0 << 1;
                {
                    uint l = ctx.R4;
                    uint r = ctx.R0;
                    uint cmpRes = l - r;
                    ctx.N = (int)cmpRes < 0;
                    ctx.Z = cmpRes == 0;
                    ctx.V = (int)((l ^ r) & (l ^ cmpRes)) < 0;
                }

                // Same exit test as the other passes, visiting entries 0 through 412.
                if (!ctx.Z && ctx.N == ctx.V)
                    break;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Exit: ADDS R0, R5, #0
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            {
                uint a_5 = ctx.R5;
                uint b_5 = 0u;
                // Adding zero copies the count into R0 as the return value and sets N and Z from
                // it. C and V come out false, because adding 0 can neither carry nor overflow.
                uint res = a_5 + b_5;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < a_5;
                ctx.V = (int)((a_5 ^ res) & (b_5 ^ res)) < 0;
                ctx.R0 = res;

                // POP {R4-R7}
                uint popSp = ctx.R13;
                // Restores the caller's R4-R7 from the words stored on entry, after which SP
                // points at the saved return address.
                ctx.R4 = Memory.Read32(popSp, 1191724808u);
                ctx.R5 = Memory.Read32(popSp + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(popSp + 8u, 1191724808u);
                ctx.R7 = Memory.Read32(popSp + 12u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popSp, 4);
                ctx.R13 = popSp + 16u;

                // POP {R1}; BX R1
                uint retSp = ctx.R13;
                // The saved LR is popped into R1 rather than straight into PC, so R1 does not keep
                // its value across the call.
                ctx.R1 = Memory.Read32(retSp, 0u);
                ctx.R13 = retSp + 4u;
                uint tempLr = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(tempLr, (tempLr & 1u) != 0u);
                // When the popped address, ignoring bit 0, equals the LR seen on entry, the method
                // just returns.
                if ((tempLr & ~1u) != temp_lr)
                {
                    // The unsigned subtraction tests both bounds with one compare: targets below
                    // 134796674 wrap to huge values and fail the test. Only a return into the 208
                    // addresses starting there raises Recomp.JumpError.
                    if ((tempLr & ~1u) - 134796674u < 208u)
                        throw Recomp.JumpError("sub_808D580", 134796880u, tempLr);

                    // Any other mismatched target goes to Recomp.IndirectJump with the full popped
                    // value, bit 0 included.
                    Recomp.IndirectJump(ctx, tempLr);
                }
            }
        }

        /// <summary>
        /// Makes a single pass that matches entries whose halfword has bit 1 set, whose byte at
        /// offset 2 is zero and whose byte at offset 4 is not 65. It writes each matching index to
        /// the array in R0 when that pointer is non-zero. The count is returned either way, so a
        /// zero pointer yields the number of matches without writing anything.
        /// </summary>
        public static void sub_808D654(LibRecomp.RecompContext ctx)
        {
            uint temp_lr = ctx.R14 & ~1u;

            // Cycle counting
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            uint temp_r13 = ctx.R13;

            // PUSH {R4-R6, LR}
            uint pushSp = temp_r13 - 16u;
            // The four saved words, R4, R5, R6 and LR, sit at SP-16 upward, and the exit pops them
            // in the same order.
            Memory.Write32(pushSp, ctx.R4);
            Memory.Write32(pushSp + 4, ctx.R5);
            Memory.Write32(pushSp + 8, ctx.R6);
            Memory.Write32(pushSp + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushSp, 4);

            ctx.R13 = temp_r13 - 16u;
            // R5 holds the output array, R3 is the write cursor and R6 is the count returned in
            // R0.
            ctx.R5 = ctx.R0;
            ctx.R0 = 33797212u;
            ctx.R2 = Loads.Word(ctx.R0, 603988992u);
            ctx.R6 = 0u;
            ctx.R4 = 0u;
            ctx.R3 = ctx.R5;

            while (true)
            {
                uint tempR0;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = Loads.Halfword(ctx.R2, 553722113u);
                ctx.R0 = ctx.R0 >> 1;
                ctx.R1 = 1u;
                // Only bit 1 of the halfword is tested here; bit 0 is not examined.
                ctx.R0 = ctx.R0 & ctx.R1;
                tempR0 = ctx.R0;
                ctx.Z = tempR0 == 0;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R2 + 2u, 3507212555u);
                    tempR0 = ctx.R0;
                    // The byte at offset 2 must be zero.
                    ctx.Z = tempR0 == 0;

                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = 0u;
                        ctx.R0 = Memory.Read8(ctx.R2 + 4u, 3506491648u);
                        tempR0 = ctx.R0 - 65u;
                        // R1 is set to 1 when the byte at offset 4 equals 65.
                        ctx.Z = tempR0 == 0;

                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 1u;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        tempR0 = ctx.R1;
                        ctx.Z = tempR0 == 0;

                        // An entry whose byte at offset 4 is 65 is skipped.
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            tempR0 = ctx.R5;
                            // The null check guards only the store.
                            ctx.Z = tempR0 == 0;

                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                Memory.Write32(ctx.R3, ctx.R4);
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // The cursor and count advance even with a null array, so R6 counts
                            // every match. In that case R3 walks upward from 0 but is never
                            // written through.
                            ctx.R3 = ctx.R3 + 4u;
                            ctx.R6 = ctx.R6 + 1u;
                        }
                    }
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1u;
                ctx.R2 = ctx.R2 + 88u;
                ctx.R0 = 206u;
                ctx.R0 = ctx.R0 << 1;
                {
                    uint l = ctx.R4;
                    uint r = ctx.R0;
                    uint cmpRes = l - r;
                    ctx.N = (int)cmpRes < 0;
                    ctx.Z = cmpRes == 0;
                    ctx.V = (int)((l ^ r) & (l ^ cmpRes)) < 0;
                }

                // Exits once R4 exceeds 412, so entries 0 through 412 are visited.
                if (!ctx.Z && ctx.N == ctx.V)
                    break;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Exit: ADDS R0, R6, #0
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            {
                uint a_6 = ctx.R6;
                uint b_6 = 0u;
                uint res = a_6 + b_6;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < a_6;
                ctx.V = (int)((a_6 ^ res) & (b_6 ^ res)) < 0;
                // The match count becomes the return value, with N and Z set from it and C and V
                // cleared.
                ctx.R0 = res;

                // POP {R4-R6}
                uint popSp = ctx.R13;
                ctx.R4 = Memory.Read32(popSp, 1191724808u);
                ctx.R5 = Memory.Read32(popSp + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(popSp + 8u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popSp, 3);
                ctx.R13 = popSp + 12u;

                // POP {R1}; BX R1
                uint retSp = ctx.R13;
                ctx.R1 = Memory.Read32(retSp, 3025974364u);
                ctx.R13 = retSp + 4u;
                uint tempLr = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(tempLr, (tempLr & 1u) != 0u);
                // A return address equal to the entry LR, ignoring bit 0, means a plain return.
                if ((tempLr & ~1u) != temp_lr)
                {
                    // Only targets within the 78 addresses starting at 134796886 throw; any other
                    // mismatch is dispatched through Recomp.IndirectJump.
                    if ((tempLr & ~1u) - 134796886u < 78u)
                        throw Recomp.JumpError("sub_808D654", 134796958u, tempLr);

                    Recomp.IndirectJump(ctx, tempLr);
                }
            }
        }

        /// <summary>
        /// Works like sub_808D654 with fewer tests: an entry matches when its halfword has bit 1
        /// set and its byte at offset 2 is zero, whatever its byte at offset 4 holds. Every entry
        /// that sub_808D654 counts is therefore counted here too. The count is returned in R0 even
        /// when the array pointer is zero.
        /// </summary>
        public static void sub_808D6A4(LibRecomp.RecompContext ctx)
        {
            uint temp_lr = ctx.R14 & ~1u;

            // Cycle counting
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            uint temp_r13 = ctx.R13;

            // PUSH {R4-R6, LR}
            uint pushSp = temp_r13 - 16u;
            Memory.Write32(pushSp, ctx.R4);
            Memory.Write32(pushSp + 4, ctx.R5);
            Memory.Write32(pushSp + 8, ctx.R6);
            Memory.Write32(pushSp + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushSp, 4);

            ctx.R13 = temp_r13 - 16u;
            ctx.R5 = ctx.R0;
            ctx.R0 = 33797212u;
            ctx.R2 = Loads.Word(ctx.R0, 603988992u);
            ctx.R6 = 0u;
            ctx.R4 = 0u;
            ctx.R3 = ctx.R5;

            while (true)
            {
                uint tempR0;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = Loads.Halfword(ctx.R2, 553722113u);
                ctx.R0 = ctx.R0 >> 1;
                ctx.R1 = 1u;
                // Bit 1 of the halfword at offset 0 is the first test.
                ctx.R0 = ctx.R0 & ctx.R1;
                tempR0 = ctx.R0;
                ctx.Z = tempR0 == 0;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R2 + 2u, 3506753796u);
                    tempR0 = ctx.R0;
                    // A zero byte at offset 2 is the last condition; there is no check of the byte
                    // at offset 4.
                    ctx.Z = tempR0 == 0;

                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        tempR0 = ctx.R5;
                        // With a null array the store is skipped, but the entry is still counted
                        // below.
                        ctx.Z = tempR0 == 0;

                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            Memory.Write32(ctx.R3, ctx.R4);
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R3 = ctx.R3 + 4u;
                        // The cursor and count advance for every match, so R6 equals the number of
                        // matching entries among 0 through 412.
                        ctx.R6 = ctx.R6 + 1u;
                    }
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1u;
                ctx.R2 = ctx.R2 + 88u;
                ctx.R0 = 206u;
                ctx.R0 = ctx.R0 << 1;
                {
                    uint l = ctx.R4;
                    uint r = ctx.R0;
                    uint cmpRes = l - r;
                    ctx.N = (int)cmpRes < 0;
                    ctx.Z = cmpRes == 0;
                    ctx.V = (int)((l ^ r) & (l ^ cmpRes)) < 0;
                }

                // Same greater-than-412 exit, giving 413 entries scanned.
                if (!ctx.Z && ctx.N == ctx.V)
                    break;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Exit: ADDS R0, R6, #0
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            {
                uint a_6 = ctx.R6;
                uint b_6 = 0u;
                uint res = a_6 + b_6;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < a_6;
                ctx.V = (int)((a_6 ^ res) & (b_6 ^ res)) < 0;
                // The count becomes the return value, with C and V cleared.
                ctx.R0 = res;

                // POP {R4-R6}
                uint popSp = ctx.R13;
                ctx.R4 = Memory.Read32(popSp, 1191724808u);
                ctx.R5 = Memory.Read32(popSp + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(popSp + 8u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popSp, 3);
                // SP is restored to point at the saved return address, one word below its value on
                // entry.
                ctx.R13 = popSp + 12u;

                // POP {R1}; BX R1
                uint retSp = ctx.R13;
                ctx.R1 = Memory.Read32(retSp, 0u);
                ctx.R13 = retSp + 4u;
                uint tempLr = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(tempLr, (tempLr & 1u) != 0u);
                // A matching return address, ignoring bit 0, ends the method with a plain return.
                if ((tempLr & ~1u) != temp_lr)
                {
                    // Targets in the 66 addresses starting at 134796966 raise Recomp.JumpError;
                    // any other mismatch goes through Recomp.IndirectJump.
                    if ((tempLr & ~1u) - 134796966u < 66u)
                        throw Recomp.JumpError("sub_808D6A4", 134797024u, tempLr);

                    Recomp.IndirectJump(ctx, tempLr);
                }
            }
        }
    }
}
