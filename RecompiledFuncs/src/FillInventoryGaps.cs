/*
 * Runs routines over two item tables in emulated memory. The first is a 20-slot table of 4-byte
 * entries, where bit 0 of byte 0 marks a slot as used and byte 2 holds an item id; the second
 * holds records 88 bytes apart. Each method takes its inputs from the RecompContext registers and
 * leaves its result there, saving callee-saved registers on the emulated stack at entry and
 * popping them and a return address at exit. Every step adds its cost to the shared Cycles counter
 * and calls HandleEvents whenever Cycles reaches NextEvent, so scheduled events interleave with
 * the loops. One routine compacts used slots forward and clears the rest, one returns the index of
 * a matching slot or -1, one counts matching slots, and one adds matches from the record table to
 * that count.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Moves every used slot toward the front of the table, keeping their order, then zeroes
        /// bytes 0 to 2 of every slot from the first free index through 19. R2 is the read index,
        /// R3 its byte offset (always R2*4) and R4 the write index, which never passes R2. Example:
        /// with flags 1,0,1 in slots 0 to 2, slot 0 stays in place, slot 2's word is copied into
        /// slot 1, and the write index is 2 when later slots are scanned.
        /// </summary>
        public static void FillInventoryGaps(RecompContext ctx)
        {
            // Return address with bit 0 cleared; the exit compares the popped return address with
            // it to decide whether a plain C# return is enough.
            uint pc = ctx.R14 & ~1u;
            // Entry cost is one extra cycle plus instruction fetches, and pending events are
            // synced before any memory is touched.
            Cycles += 1 +
                ROMFetch(3, 2, 2 , 0, 1);
            if (Cycles >= NextEvent) // Check and sync events
                HandleEvents(ctx);
            // Pushes R4–R7 and the link register as five words below R13, lowest address first,
            // then lowers R13 by 20; SequentialSaving is subtracted for the run of consecutive
            // stores.
            uint push = ctx.R13;
            Write32(push - 20, ctx.R4);
            Write32(push - 16, ctx.R5);
            Write32(push - 12, ctx.R6);
            Write32(push - 8, ctx.R7);
            Write32(push - 4, ctx.R14);
            Cycles -= SequentialSaving(push - 20, 5);
            ctx.R13 = ((push - 20));

            // R2 is the read index, R4 the write index, R3 the read byte offset, and R7 a literal
            // address from which the table base is loaded on each use.
            ctx.R2 = (0u);
            ctx.R4 = (0u);
            ctx.R7 = (33_797_216u);
            ctx.R3 = (0u);
            Cycles += ROMFetch(1 , 1, 0 , 0, 0);
            // The first pass skips the copy-and-advance block, so the scan starts at slot 0
            // instead of moving past it.
            bool firstPass = true;
            while (true)
            {
                if (!firstPass)
                {
                    Cycles += ROMFetch(2 , 0, 0 , 0, 0);
                    if (Cycles >= NextEvent) // Check and sync events
                        HandleEvents(ctx);
                    // Signed compare of R2 with R4: Z or N != V means R2 <= R4, so the slot is
                    // already in place and no copy is made.
                    uint diffSlots = ctx.R2 - ctx.R4;
                    ctx.N = (int)diffSlots < 0;
                    ctx.Z = diffSlots == 0;
                    ctx.V = (int)((ctx.R2 ^ ctx.R4) & (ctx.R2 ^ diffSlots)) < 0;
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Cycles += ROMFetch(1 , 1, 0 , 0, 0);
                    }
                    else
                    {
                        Cycles += 2 + ROMFetch(2 , 0, 1 , 1, 2);
                        // Loads the table base, then copies the whole 4-byte entry at read offset
                        // R3 to byte offset R4*4; for example R4=1 and R3=8 copies slot 2 into
                        // slot 1.
                        ctx.R0 = Word(ctx.R7, 406919233);
                        ctx.R1 = (ctx.R4 * 4u);
                        ctx.R1 = ((ctx.R0 + ctx.R1));
                        ctx.R0 = ((ctx.R0 + ctx.R3));
                        ctx.R0 = Word(ctx.R0, 855913220);
                        Write32(ctx.R1, ctx.R0);
                    }
                    Cycles += (ROMFetch(3 , 0, 0 , 0, 0));
                    // Read and write indexes advance together, so R4 falls behind R2 only while
                    // the inner scan skips free slots.
                    ctx.R3 = ctx.R3 + 4;
                    ctx.R2 = ctx.R2 + 1;
                    ctx.R4 = ctx.R4 + 1;
                }
                firstPass = false;

                Cycles += ROMFetch(2 , 0, 0 , 0, 0);
                // Signed greater-than test (not Z and N equal to V): once R2 is above 19 nothing
                // is left to scan; otherwise the flag of the slot at R3 is checked.
                uint diffScan = ctx.R2 - 19u;
                ctx.N = (int)diffScan < 0;
                ctx.Z = diffScan == 0;
                ctx.V = (int)((ctx.R2 ^ 19u) & (ctx.R2 ^ diffScan)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1 , 1, 0 , 0, 0);
                }
                else
                {
                    Cycles += 2 + ROMFetch(3 , 0, 2 , 0, 2);
                    ctx.R0 = Word(ctx.R7, 2013362177);
                    ctx.R0 = ((ctx.R3 + ctx.R0));
                    // Bit 0 of the slot's first byte is the used flag; when it is set, this slot
                    // is the next one to copy and the skip loop is not entered.
                    ctx.R1 = Read8(ctx.R0, 1074282504);
                    ctx.R0 = (1u);
                    ctx.R0 = ((ctx.R0 & ctx.R1));
                    ctx.Z = (ctx.R0 == 0);
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1 , 1, 0 , 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + ROMFetch(1 , 1, 1 , 0, 1);
                        // Skips free slots by advancing R2 and R3 until a used slot is found or R2
                        // reaches 20; R5 holds the literal address and R6 the mask 1 for the loop.
                        ctx.R5 = (33_797_216u);
                        ctx.R6 = (1u);
                        while (true)
                        {
                            Cycles += (ROMFetch(4 , 0, 0 , 0, 0));
                            if (Cycles >= NextEvent) // Check and sync events
                                HandleEvents(ctx);
                            ctx.R3 = ctx.R3 + 4;
                            ctx.R2 = ctx.R2 + 1;
                            uint diffNext = ctx.R2 - 19u;
                            ctx.N = (int)diffNext < 0;
                            ctx.Z = diffNext == 0;
                            ctx.V = (int)((ctx.R2 ^ 19u) & (ctx.R2 ^ diffNext)) < 0;
                            // Leaving here on R2 > 19 leaves R2 at exactly 20, which ends the
                            // outer loop below.
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Cycles += (ROMFetch(1 , 1, 0 , 0, 0));
                                break;
                            }
                            Cycles += 2 + ROMFetch(3 , 0, 2 , 0, 2);
                            ctx.R0 = Word(ctx.R5, 2013362177);
                            ctx.R0 = ((ctx.R3 + ctx.R0));
                            ctx.R1 = Read8(ctx.R0, 1074282504);
                            ctx.R0 = ctx.R6;
                            ctx.R0 = ((ctx.R0 & ctx.R1));
                            ctx.Z = (ctx.R0 == 0);
                            // A set flag leaves R2 and R3 pointing at the used slot, which the
                            // next outer pass copies to index R4.
                            if (!ctx.Z)
                                break;
                            Cycles += ROMFetch(1 , 1, 0 , 0, 0);
                        }
                    }
                }

                Cycles += ROMFetch(2 , 0, 0 , 0, 0);
                // Only equality with 20 ends the pass loop; every path above raises R2 one step at
                // a time and stops at 20, so it cannot be skipped.
                ctx.Z = ((ctx.R2 - 20u) == 0);
                if (ctx.Z)
                    break;
                Cycles += ROMFetch(1 , 1, 0 , 0, 0);
            }

            Cycles += ROMFetch(2 , 0, 0 , 0, 0);
            // If compaction filled all 20 slots, R4 is 20 and nothing is cleared; otherwise slots
            // R4 through 19 are cleared.
            uint diffFill = ctx.R4 - 19u;
            ctx.N = (int)diffFill < 0;
            ctx.Z = diffFill == 0;
            ctx.C = ctx.R4 >= 19u;
            ctx.V = (int)((ctx.R4 ^ 19u) & (ctx.R4 ^ diffFill)) < 0;
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Cycles += ROMFetch(1 , 1, 0 , 0, 0);
            }
            else
            {
                Cycles += 1 + ROMFetch(1 , 1, 1 , 0, 1);
                ctx.R3 = (33_797_216u);
                ctx.R2 = (0u);
                while (true)
                {
                    Cycles += (1 + ROMFetch(3 , 1, 2 , 2, 1));
                    if (Cycles >= NextEvent) // Check and sync events
                        HandleEvents(ctx);
                    ctx.R1 = (ctx.R4 * 4u);
                    ctx.R0 = Word(ctx.R3, 1888120970);
                    ctx.R1 = ((ctx.R1 + ctx.R0));
                    // Writes zero (R2) to bytes 2, 1 and 0 of the slot, clearing both the item
                    // byte and the used flag; byte 3 is left as it was.
                    Write8(ctx.R1 + 2, (byte) ctx.R2);
                    Write8(ctx.R1 + 1, (byte) ctx.R2);
                    Write8(ctx.R1 + 0, (byte) ctx.R2);
                    ctx.R4 = ctx.R4 + 1;
                    uint diffClear = ctx.R4 - 19u;
                    ctx.N = (int)diffClear < 0;
                    ctx.Z = diffClear == 0;
                    ctx.C = ctx.R4 >= 19u;
                    ctx.V = (int)((ctx.R4 ^ 19u) & (ctx.R4 ^ diffClear)) < 0;
                    // Stops once R4 passes 19, so index 19 is the last slot cleared.
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Cycles += (ROMFetch(1 , 1, 0 , 0, 0));
                }
            }

            Cycles += 2 + ROMFetch(0 , 0, 1 , 1, 1);
            // Restores R4–R7 from the four words pushed at entry, with one sequential saving for
            // the run of loads.
            uint pop_2484 = ctx.R13;
            ctx.R4 = (Read32(pop_2484  + 0, 1191200512));
            ctx.R5 = (Read32(pop_2484  + 4, 1191200512));
            ctx.R6 = (Read32(pop_2484  + 8, 1191200512));
            ctx.R7 = (Read32(pop_2484  + 12, 1191200512));
            Cycles -= SequentialSaving(pop_2484, 4);
            ctx.R13 = (pop_2484 + 16);
            // Pops the saved link register into R0 and charges the jump cost, passing bit 0 of the
            // target separately.
            uint pop_2486 = ctx.R13;
            ctx.R0 = (Read32(pop_2486  + 0, 0));
            ctx.R13 = (pop_2486 + 4);
            Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // When the popped address is the caller's own return point, the method simply returns.
            // A target inside this routine's span raises JumpError, and unsigned subtraction wraps
            // lower addresses to large values so they fail that test. Any other target goes
            // through IndirectJump.
            if ((ctx.R0 & ~1u) != pc)
            {
                if ((ctx.R0 & ~1u) - 134_811_830 < 122)
                    throw Recomp.JumpError("FillInventoryGaps", 134_811_944, ctx.R0);
                IndirectJump(ctx, ctx.R0);
            }
        }
        
        /// <summary>
        /// Searches the 20 slots in order for the first used slot whose byte 2 equals the low byte
        /// of R0, returning its index in R0, or 0xFFFFFFFF (-1) if none matches. Example: R0=0x1234
        /// searches for 0x34, and a match at slot 5 returns 5.
        /// </summary>
        public static void FindItemInInventory(RecompContext ctx)
        {
            uint pc = ctx.R14 & ~1u;
            Cycles += 2 +
                ROMFetch(3 , 2, 2 , 1, 1);
            if (Cycles >= NextEvent) // Check and sync events
                HandleEvents(ctx);
            uint push = ctx.R13;
            Write32(push - 12, ctx.R4);
            Write32(push - 8, ctx.R5);
            Write32(push - 4, ctx.R14);
            Cycles -= SequentialSaving(push - 12, 3);
            ctx.R13 = ((push - 12));

            // Shifting left then right by 24 keeps only the low byte, zero-extended because the
            // shift is unsigned.
            ctx.R0 = (ctx.R0 << 24);
            ctx.R4 = (ctx.R0 >> 24);
            ctx.R3 = (0u);
            ctx.R0 = (33_797_216u);
            // R2 walks the table entry by entry from the loaded base while R3 counts the index.
            ctx.R2 = (Word(ctx.R0, 2014410769));
            ctx.R5 = (1u);
            bool found = false;
            while (true)
            {
                Cycles += (1 + ROMFetch(3 , 0, 1 , 0, 1));
                if (Cycles >= NextEvent) // Check and sync events
                    HandleEvents(ctx);
                ctx.R1 = (Read8(ctx.R2, 1074282504));
                ctx.R0 = ctx.R5;
                ctx.R0 = ((ctx.R0 & ctx.R1));
                ctx.Z = (ctx.R0 == 0);
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1 , 1, 0 , 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(1 , 0, 1 , 0, 1);
                    ctx.R0 = (Read8(ctx.R2 + 2, 3506753796));
                    // Byte 2 is compared only for used slots, so a free slot holding a matching
                    // byte is ignored.
                    ctx.Z = ((ctx.R0 - ctx.R4) == 0);
                    if (!ctx.Z)
                    {
                        Cycles += (ROMFetch(1 , 1, 0 , 0, 0));
                    }
                    else
                    {
                        Cycles += (ROMFetch(2 , 0, 0 , 0, 0));
                        // Returns the index and sets flags as a move would: N and Z come from the
                        // value, C and V are cleared.
                        ctx.R0 = ((ctx.R3 + 0u));
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = false;
                        ctx.V = false;
                        Cycles += (ROMFetch(1 , 1, 0 , 0, 0));
                        found = true;
                        break;
                    }
                }
                Cycles += (ROMFetch(4 , 0, 0 , 0, 0));
                ctx.R2 = ctx.R2 + 4;
                ctx.R3 = ctx.R3 + 1;
                uint diff = ctx.R3 - 19u;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.V = (int)((ctx.R3 ^ 19u) & (ctx.R3 ^ diff)) < 0;
                // Ends after index 19, when R3 becomes 20, and falls through to the not-found
                // result.
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Cycles += ROMFetch(1 , 1, 0 , 0, 0);
            }
            if (!found)
            {
                Cycles += ROMFetch(2 , 0, 0 , 0, 0);
                ctx.R0 = (1u);
                // 0 - 1 wraps to 0xFFFFFFFF, which reads as -1 when signed; N is set.
                ctx.R0 = ((0u - ctx.R0));
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
            }
            Cycles += 2 + ROMFetch(0 , 0, 1 , 1, 1);
            uint pop = ctx.R13;
            ctx.R4 = (Read32(pop  + 0, 1191724808));
            ctx.R5 = (Read32(pop  + 4, 1191724808));
            Cycles -= SequentialSaving(pop, 2);
            ctx.R13 = (pop + 8);
            uint pop_25465 = ctx.R13;
            // The return address is popped into R1 so that R0 keeps the result.
            ctx.R1 = (Read32(pop_25465  + 0, 0));
            ctx.R13 = (pop_25465 + 4);
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & ~1u) != pc)
            {
                if ((ctx.R1 & ~1u) - 134_811_954 < 56)
                    throw Recomp.JumpError("FindItemInInventory", 134_812_008, ctx.R1);
                IndirectJump(ctx, ctx.R1);
            }
        }
        
        /// <summary>
        /// Counts the used slots whose byte 2 equals the low byte of R0 and returns the count in
        /// R0, from 0 to 20.
        /// </summary>
        public static void GetItemCountInInventory(RecompContext ctx)
        {
            uint pc = ctx.R14 & ~1u;
            Cycles += 2 +
                ROMFetch(4 , 2, 2 , 1, 1);
            if (Cycles >= NextEvent) // Check and sync events
                HandleEvents(ctx);
            uint push = ctx.R13;
            Write32(push - 16, ctx.R4);
            Write32(push - 12, ctx.R5);
            Write32(push - 8, ctx.R6);
            Write32(push - 4, ctx.R14);
            Cycles -= SequentialSaving(push - 16, 4);
            ctx.R13 = ((push - 16));

            ctx.R0 = (ctx.R0 << 24);
            ctx.R5 = (ctx.R0 >> 24);
            ctx.R4 = (0u);
            ctx.R0 = (33_797_216u);
            ctx.R2 = (Word(ctx.R0, 588456723));
            ctx.R6 = (1u);
            // R3 counts down from 19 and the loop ends once it goes negative, giving 20 passes,
            // one per slot, while R2 walks the entries upward.
            ctx.R3 = (19u);
            while (true)
            {
                Cycles += (1 + ROMFetch(3 , 0, 1 , 0, 1));
                if (Cycles >= NextEvent) // Check and sync events
                    HandleEvents(ctx);
                ctx.R1 = (Read8(ctx.R2, 1074282504));
                ctx.R0 = ctx.R6;
                ctx.R0 = ((ctx.R0 & ctx.R1));
                ctx.Z = (ctx.R0 == 0);
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1 , 1, 0 , 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(1 , 0, 1 , 0, 1);
                    ctx.R0 = (Read8(ctx.R2 + 2, 3506491648));
                    ctx.Z = ((ctx.R0 - ctx.R5) == 0);
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1 , 1, 0 , 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1 , 0, 0 , 0, 0);
                        ctx.R4 = ctx.R4 + 1;
                    }
                }
                Cycles += ROMFetch(4 , 0, 0 , 0, 0);
                ctx.R2 = ctx.R2 + 4;
                ctx.R3 = ctx.R3 - 1;
                ctx.N = (int)ctx.R3 < 0;
                // V is cleared, so N != V reduces to R3 being negative.
                ctx.V = false;
                if (ctx.N != ctx.V)
                    break;
                Cycles += (ROMFetch(1 , 1, 0 , 0, 0));
            }
            Cycles += 2 + ROMFetch(1 , 0, 1 , 1, 1);
            // The count is moved to R0 with flags set from it before the saved registers are
            // restored.
            ctx.R0 = ((ctx.R4 + 0u));
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            uint pop = ctx.R13;
            ctx.R4 = (Read32(pop  + 0, 1191724808));
            ctx.R5 = (Read32(pop  + 4, 1191724808));
            ctx.R6 = (Read32(pop  + 8, 1191724808));
            Cycles -= SequentialSaving(pop, 3);
            ctx.R13 = (pop + 12);
            uint pop_27494 = ctx.R13;
            ctx.R1 = (Read32(pop_27494  + 0, 0));
            ctx.R13 = (pop_27494 + 4);
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & ~1u) != pc)
            {
                if ((ctx.R1 & ~1u) - 134_812_014 < 54)
                    throw Recomp.JumpError("GetItemCountInInventory", 134_812_060, ctx.R1);
                IndirectJump(ctx, ctx.R1);
            }
        }
        
        /// <summary>
        /// Adds to the slot count from GetItemCountInInventory one for each record whose first
        /// halfword has bits 0 and 1 set and whose byte at offset 40 is nonzero and equal to the
        /// low byte of R0. The total is returned in R0.
        /// </summary>
        public static void GetItemPossessionCount(RecompContext ctx)
        {
            uint pc = ctx.R14 & ~1u;
            Cycles += (ROMFetch(4 , 1, 1 , 0, 0));
            if (Cycles >= NextEvent) // Check and sync events
                HandleEvents(ctx);
            uint push = ctx.R13;
            Write32(push - 20, ctx.R4);
            Write32(push - 16, ctx.R5);
            Write32(push - 12, ctx.R6);
            Write32(push - 8, ctx.R7);
            Write32(push - 4, ctx.R14);
            Cycles -= SequentialSaving(push - 20, 5);
            ctx.R13 = ((push - 20));

            // The zero-extended id goes to R5, which survives the call because the callee pushes
            // and restores R4–R6.
            ctx.R0 = (ctx.R0 << 24);
            ctx.R5 = (ctx.R0 >> 24);
            ctx.R0 = ((ctx.R5 + 0u));
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Cycles += ROMFetch(1 , 1, 0 , 0, 0);
            // R14 is set to the return address with bit 0 set before the call. The callee pops
            // that same word and compares it, with the bit cleared, to its entry value, so a
            // normal return ends in a plain C# return.
            ctx.R14 = 134_812_081u;
            Funcs.GetItemCountInInventory(ctx);
            // If an unwind is in progress and TryResumeAt does not accept the address after the
            // call, the rest of this method is skipped.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134_812_080u)) return;
            Cycles += 2 + ROMFetch(3 , 1, 1 , 1, 1);
            // The slot count seeds the running total in R4.
            ctx.R4 = ctx.R0;
            ctx.R3 = (0u);
            ctx.R0 = (33_797_212u);
            ctx.R7 = (Word(ctx.R0, 542646360));
            ctx.R6 = (1u);
            while (true)
            {
                Cycles += 1 + ROMFetch(4 , 0, 2 , 0, 2);
                if (Cycles >= NextEvent) // Check and sync events
                    HandleEvents(ctx);
                // The record address is base + index*88, so index 3 gives base + 264; Multiply
                // adds the cycle cost of the multiply.
                ctx.R0 = (88u);
                Cycles += Multiply(ctx.R0);
                ctx.R0 = (ctx.R3 * ctx.R0);
                ctx.R2 = ((ctx.R7 + ctx.R0));
                ctx.R1 = (Halfword(ctx.R2, 1074282504));
                ctx.R0 = ctx.R6;
                ctx.R0 = ((ctx.R0 & ctx.R1));
                ctx.Z = (ctx.R0 == 0);
                if (ctx.Z)
                {
                    Cycles += (ROMFetch(1 , 1, 0 , 0, 0));
                }
                else
                {
                    Cycles += (ROMFetch(4 , 0, 0 , 0, 0));
                    // Shifting right by 1 tests bit 1 of the same halfword; both bits must be set
                    // before the record's id byte is read.
                    ctx.R0 = (ctx.R1 >> 1);
                    ctx.R0 = ((ctx.R0 & ctx.R6));
                    ctx.Z = (ctx.R0 == 0);
                    if (ctx.Z)
                    {
                        Cycles += (ROMFetch(1 , 1, 0 , 0, 0));
                    }
                    else
                    {
                        Cycles += 1 + ROMFetch(3 , 0, 1 , 0, 1);
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ((ctx.R0 + 40u));
                        ctx.R0 = (Read8(ctx.R0, 3489845250));
                        // A zero id byte is skipped before the compare, so a record with id 0
                        // never counts, even when R5 is 0.
                        ctx.Z = (ctx.R0 == 0);
                        if (ctx.Z)
                        {
                            Cycles += (ROMFetch(1 , 1, 0 , 0, 0));
                        }
                        else
                        {
                            Cycles += (ROMFetch(2 , 0, 0 , 0, 0));
                            ctx.Z = ((ctx.R0 - ctx.R5) == 0);
                            if (!ctx.Z)
                            {
                                Cycles += (ROMFetch(1 , 1, 0 , 0, 0));
                            }
                            else
                            {
                                Cycles += (ROMFetch(1 , 0, 0 , 0, 0));
                                ctx.R4 = ctx.R4 + 1;
                            }
                        }
                    }
                }
                Cycles += (ROMFetch(5 , 0, 0 , 0, 0));
                ctx.R3 = ctx.R3 + 1;
                // 206 << 1 gives the limit 412; the loop stops once R3 exceeds it, so indices 0
                // through 412 are read.
                ctx.R0 = (206u);
                ctx.R0 = (ctx.R0 << 1);
                uint diff = ctx.R3 - ctx.R0;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.V = (int)((ctx.R3 ^ ctx.R0) & (ctx.R3 ^ diff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Cycles += (ROMFetch(1 , 1, 0 , 0, 0));
            }
            Cycles += 2 + ROMFetch(1 , 0, 1 , 1, 1);
            ctx.R0 = ((ctx.R4 + 0u));
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            uint pop = ctx.R13;
            ctx.R4 = (Read32(pop  + 0, 1191724808));
            ctx.R5 = (Read32(pop  + 4, 1191724808));
            ctx.R6 = (Read32(pop  + 8, 1191724808));
            ctx.R7 = (Read32(pop  + 12, 1191724808));
            Cycles -= SequentialSaving(pop, 4);
            ctx.R13 = (pop + 16);
            uint pop_31163 = ctx.R13;
            // The return address is popped into R1 so the total in R0 is kept for the caller.
            ctx.R1 = (Read32(pop_31163  + 0, 3025974364));
            ctx.R13 = (pop_31163 + 4);
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & ~1u) != pc)
            {
                // Same exit rule as the other methods: a popped address inside this routine's own
                // span raises JumpError, and other targets go through IndirectJump.
                if ((ctx.R1 & ~1u) - 134_812_070 < 82)
                    throw Recomp.JumpError("GetItemPossessionCount", 134_812_146, ctx.R1);
                IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
