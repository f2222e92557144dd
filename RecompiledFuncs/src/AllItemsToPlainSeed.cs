/*
 * Three routines work over a table of 20 four-byte slots whose base pointer is read from a fixed
 * address. Each one reads and writes register and flag state in a RecompContext, charges cycles to
 * Scheduler and services any event that is due. AllItemsToPlainSeed passes each slot whose first
 * byte has bit 0 set to ItemIdToItem with R1 = 70 and R2 = 0, calls FillInventoryGaps, and then
 * does the same for the item record of each of four entities that EntityIsValid accepts.
 * PlayerHasItemWithFlag searches the slots, and then the entities only if no slot matched, for a
 * first byte that has bit 0 set and also shares a bit with the mask in R0. CleanUpInventoryItems
 * credits and clears slots whose third byte is 105, clears slots with bit 1 set, and then calls
 * FillInventoryGaps. Each method pushes its callee-saved registers and R14 at entry, then pops
 * them at exit and dispatches on the popped return address.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// R4 and R5 are restored before the method returns. R1, R2 and the flags are left as
            /// the last steps set them, and R0 ends up holding the popped return address, so the
            /// method gives no result.
            /// </summary>
            public static void AllItemsToPlainSeed(RecompContext ctx)
            {
                // Keeps the caller's return address with the low bit cleared. The exit compares
                // against it to tell a plain return from a jump elsewhere, and the low bit can
                // differ between the two.
                uint _returnAddr = ctx.R14 & ~1U;
                // Charges the entry fetch cost and services any event that is now due before
                // memory is touched. The same check runs at the top of every loop pass, so a long
                // scan still lets events run.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // Pushes R4, R5 and R14 as a 12-byte frame below the old stack top, lowest address
                // first. The epilogue reads them back at frame, frame+4 and frame+8, and
                // SequentialSaving refunds cycles for the back-to-back stores.
                uint r13n2 = sp - 12U;
                Memory.Write32(r13n2, ctx.R4);
                Memory.Write32(r13n2 + 4U, ctx.R5);
                Memory.Write32(r13n2 + 8U, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13n2, 3);
                ctx.R13 = sp - 12U;
                // R5 is the slot index and R4 is the address whose word holds the table base. Both
                // must hold their values across the ItemIdToItem calls, which is why they were
                // pushed.
                ctx.R5 = 0;
                ctx.R4 = 33797216;
                // Visits slots 0 through 19. The loop exits only when the incremented index
                // compares signed-greater than 19, so index 19 still runs and index 20 leaves,
                // giving 20 passes.
                while (true)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // Slot address = table base + index*4. For example, index 3 gives base+12. The
                    // base word is reloaded on every pass.
                    ctx.R1 = ctx.R5 << 2;
                    ctx.R0 = Loads.Word(ctx.R4, 2014410769U);
                    ctx.R2 = ctx.R0 + ctx.R1;
                    ctx.R1 = Memory.Read8(ctx.R2, 1074282504U);
                    // Only slots whose first byte has bit 0 set are converted. Other slots just
                    // pay the taken-branch fetch.
                    ctx.R0 = 1;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0U;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Moves the slot address into R0 with C and V set as an add of zero would
                        // set them, which always leaves both false. R1 = 70 and R2 = 0 follow, and
                        // the move of zero clears N and sets Z.
                        uint item = ctx.R2;
                        uint offset = 0U;
                        uint sum = item + offset;
                        ctx.C = sum < item;
                        ctx.V = (int)((item ^ sum) & (offset ^ sum)) < 0;
                        ctx.R0 = sum;
                        ctx.R1 = 70;
                        uint zero = 0U;
                        ctx.N = (int)zero < 0;
                        ctx.Z = zero == 0U;
                        ctx.R2 = zero;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 is set to the call's return point with the low bit set. If an unwind
                        // is under way and cannot resume at that point, the method returns at once
                        // without popping its frame.
                        ctx.R14 = 134508589;
                        Funcs.ItemIdToItem(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134508588U)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Increments the index and compares it as a subtraction of 19. !Z && N == V is
                    // signed greater-than: index 20 gives diff 1 with N and V both false and Z
                    // false, so the loop exits.
                    ctx.R5 = ctx.R5 + 1U;
                    uint index = ctx.R5;
                    uint limit = 19U;
                    uint diff = index - limit;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0U;
                    ctx.C = index >= limit;
                    ctx.V = (int)((index ^ limit) & (index ^ diff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // FillInventoryGaps runs after all 20 slots, so the entity pass runs after that
                // call.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134508599;
                Funcs.FillInventoryGaps(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134508598U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // In the second pass R5 indexes four entity pointers, 0 through 3, using the same
                // signed greater-than exit with a limit of 3.
                ctx.R5 = 0;
                while (true)
                {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // Entity pointer = word at (word at 33797144 + 79228 + index*4). For example,
                    // index 2 reads 8 bytes past that array's start. This overwrites R4, which the
                    // first pass used as its constant address.
                    ctx.R0 = 33797144;
                    ctx.R0 = Loads.Word(ctx.R0, 1242581520U);
                    ctx.R1 = ctx.R5 << 2;
                    ctx.R2 = 79228;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = Loads.Word(ctx.R0, 4160681982U);
                    // Copies the entity pointer into R0 as EntityIsValid's argument. N and Z
                    // reflect the pointer, while C and V always come out false.
                    uint entity = ctx.R4;
                    uint entityOffset = 0U;
                    uint entitySum = entity + entityOffset;
                    ctx.N = (int)entitySum < 0;
                    ctx.Z = entitySum == 0U;
                    ctx.C = entitySum < entity;
                    ctx.V = (int)((entity ^ entitySum) & (entityOffset ^ entitySum)) < 0;
                    ctx.R0 = entitySum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134508621;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134508620U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of EntityIsValid's result counts, because the shift by 24
                    // drops every bit above bit 7. A result of 256 therefore counts as false.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0U;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                        // For a valid entity, the item record is at the word at entity+112 plus
                        // 96. That address then gets the same bit-0 test and ItemIdToItem call as
                        // a table slot.
                        ctx.R0 = Loads.Word(ctx.R4 + 112U, 845165152U);
                        ctx.R2 = ctx.R0;
                        ctx.R2 = ctx.R2 + 96U;
                        ctx.R1 = Memory.Read8(ctx.R2, 1074282504U);
                        ctx.R0 = 1;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            uint item = ctx.R2;
                            uint offset = 0U;
                            uint sum = item + offset;
                            ctx.C = sum < item;
                            ctx.V = (int)((item ^ sum) & (offset ^ sum)) < 0;
                            ctx.R0 = sum;
                            ctx.R1 = 70;
                            uint zero = 0U;
                            ctx.N = (int)zero < 0;
                            ctx.Z = zero == 0U;
                            ctx.R2 = zero;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134508653;
                            Funcs.ItemIdToItem(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134508652U)) return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 1U;
                    uint index = ctx.R5;
                    uint limit = 3U;
                    uint diff = index - limit;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0U;
                    ctx.C = index >= limit;
                    ctx.V = (int)((index ^ limit) & (index ^ diff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Pops R4 and R5, then pops the saved R14 into R0 from frame+8. This leaves R13 12
                // bytes higher, which is its value at entry.
                uint frame = ctx.R13;
                ctx.R4 = Memory.Read32(frame, 1191200512U);
                ctx.R5 = Memory.Read32(frame + 4U, 1191200512U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                ctx.R13 = frame + 8U;
                uint retSlot = ctx.R13;
                ctx.R0 = Memory.Read32(retSlot, 3026236512U);
                ctx.R13 = retSlot + 4U;
                uint _target0 = ctx.R0;
                // Charges the jump according to the target and whether its low bit is set.
                Scheduler.Cycles += CPUTiming.JumpCycles(_target0, (_target0 & 1U) != 0U);
                // A popped address equal to the entry return address simply returns to the C#
                // caller. Otherwise the unsigned subtraction folds both bounds into one test,
                // because a target below 134508558 wraps to a huge value. Only targets among the
                // 118 values from 134508558 throw JumpError, and any other target goes to
                // IndirectJump.
                if ((_target0 & ~1U) != _returnAddr)
                {
                    if ((_target0 & ~1U) - 134508558U < 118U)
                        throw Recomp.JumpError("AllItemsToPlainSeed", 134508662U, _target0);
                    Recomp.IndirectJump(ctx, _target0);
                }
            }

            /// <summary>
            /// Takes a bit mask in R0 and returns 1 in R0 on a match or 0 otherwise, with N and Z
            /// set from that result. R4, R5 and R6 are restored before return.
            /// </summary>
            public static void PlayerHasItemWithFlag(RecompContext ctx)
            {
                uint _returnAddr = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // Pushes R4, R5, R6 and R14 as a 16-byte frame. R6 then keeps the mask, because R0
                // is reused by every test and call.
                uint r13n2 = sp - 16U;
                Memory.Write32(r13n2, ctx.R4);
                Memory.Write32(r13n2 + 4U, ctx.R5);
                Memory.Write32(r13n2 + 8U, ctx.R6);
                Memory.Write32(r13n2 + 12U, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13n2, 4);
                ctx.R13 = sp - 16U;
                ctx.R6 = ctx.R0;
                ctx.R5 = 0;
                ctx.R0 = 33797216;
                // Loads the table base once into R2 and advances it by 4 per slot, while R5 only
                // counts passes to bound the walk. R3 = 1 holds the bit-0 test mask.
                ctx.R2 = Loads.Word(ctx.R0, 2014410769U);
                ctx.R3 = 1;
                bool found = false;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = Memory.Read8(ctx.R2, 1074282504U);
                    ctx.R0 = ctx.R3;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0U;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // Rereads the same first byte and ANDs it with the mask. A byte of 5 with
                        // mask 4 gives 4, so the search stops with found set; a byte of 5 with
                        // mask 2 gives 0, so the search goes on. Comparing with zero always sets C
                        // and clears V.
                        ctx.R0 = Memory.Read8(ctx.R2, 671098880U);
                        ctx.R0 = ctx.R0 & ctx.R6;
                        uint flags = ctx.R0;
                        uint zero = 0U;
                        uint flagDiff = flags - zero;
                        ctx.Z = flagDiff == 0U;
                        ctx.C = flags >= zero;
                        ctx.V = (int)((flags ^ zero) & (flags ^ flagDiff)) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            found = true;
                            break;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Steps R2 to the next slot and R5 to the next count. The loop leaves after
                    // index 19, exactly as the slot loop above does.
                    ctx.R2 = ctx.R2 + 4U;
                    ctx.R5 = ctx.R5 + 1U;
                    uint index = ctx.R5;
                    uint limit = 19U;
                    uint diff = index - limit;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0U;
                    ctx.C = index >= limit;
                    ctx.V = (int)((index ^ limit) & (index ^ diff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Entities are searched only when no slot matched, and this path calls
                // FillInventoryGaps first.
                if (!found)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134508719;
                    Funcs.FillInventoryGaps(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134508718U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 0;
                    while (true)
                    {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = 33797144;
                        // Uses the same entity-pointer derivation as the entity pass above, so the
                        // four entities are the same ones.
                        ctx.R0 = Loads.Word(ctx.R0, 1242450446U);
                        ctx.R1 = ctx.R5 << 2;
                        ctx.R2 = 79228;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R4 = Loads.Word(ctx.R0, 4160681982U);
                        uint entity = ctx.R4;
                        uint entityOffset = 0U;
                        uint entitySum = entity + entityOffset;
                        ctx.N = (int)entitySum < 0;
                        ctx.Z = entitySum == 0U;
                        ctx.C = entitySum < entity;
                        ctx.V = (int)((entity ^ entitySum) & (entityOffset ^ entitySum)) < 0;
                        ctx.R0 = entitySum;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134508741;
                        Funcs.EntityIsValid(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134508740U)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // As before, only the low byte of EntityIsValid's result decides validity.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                            // The entity's item record is at the word at entity+112 plus 96, and
                            // it gets the same bit-0 test and mask test as a slot.
                            ctx.R0 = Loads.Word(ctx.R4 + 112U, 845165152U);
                            ctx.R2 = ctx.R0;
                            ctx.R2 = ctx.R2 + 96U;
                            ctx.R1 = Memory.Read8(ctx.R2, 1074282504U);
                            ctx.R0 = 1;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.Z = ctx.R0 == 0U;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R0 = Memory.Read8(ctx.R2, 671098880U);
                                ctx.R0 = ctx.R0 & ctx.R6;
                                uint flags = ctx.R0;
                                uint zero = 0U;
                                uint flagDiff = flags - zero;
                                ctx.Z = flagDiff == 0U;
                                ctx.C = flags >= zero;
                                ctx.V = (int)((flags ^ zero) & (flags ^ flagDiff)) < 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    found = true;
                                }
                            }
                        }
                        // A matching entity ends the search at once and skips the index increment.
                        if (found)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 + 1U;
                        uint index = ctx.R5;
                        uint limit = 3U;
                        uint diff = index - limit;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0U;
                        ctx.C = index >= limit;
                        ctx.V = (int)((index ^ limit) & (index ^ diff)) < 0;
                        // This is the inverse of the exit test: the loop continues while the index
                        // is signed ≤ 3 (Z set, or N ≠ V). Indices 0 through 3 are checked, and
                        // index 4 leaves.
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            continue;
                        }
                        break;
                    }
                }
                // Both paths place the result in R0 and set N and Z from it. The value is 1 after
                // a match and 0 after all slots and entities missed.
                if (found)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint result = 1U;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0U;
                    ctx.R0 = result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint result = 0U;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0U;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Pops R4 through R6, then pops the return address into R1 rather than R0, so the
                // result in R0 survives. R13 ends at its entry value.
                uint frame = ctx.R13;
                ctx.R4 = Memory.Read32(frame, 1191724808U);
                ctx.R5 = Memory.Read32(frame + 4U, 1191724808U);
                ctx.R6 = Memory.Read32(frame + 8U, 1191724808U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = frame + 12U;
                uint retSlot = ctx.R13;
                ctx.R1 = Memory.Read32(retSlot, 0U);
                ctx.R13 = retSlot + 4U;
                uint _target1 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(_target1, (_target1 & 1U) != 0U);
                if ((_target1 & ~1U) != _returnAddr)
                {
                    // Works like the exit check above, but the JumpError window is the 124 values
                    // from 134508678.
                    if ((_target1 & ~1U) - 134508678U < 124U)
                        throw Recomp.JumpError("PlayerHasItemWithFlag", 134508800U, _target1);
                    Recomp.IndirectJump(ctx, _target1);
                }
            }

            /// <summary>
            /// Clears items in place and credits money for some of them. R4, R5 and R6 are restored
            /// before return, and R0 ends as the popped return address.
            /// </summary>
            public static void CleanUpInventoryItems(RecompContext ctx)
            {
                uint _returnAddr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                uint r13n4 = sp - 16U;
                Memory.Write32(r13n4, ctx.R4);
                Memory.Write32(r13n4 + 4U, ctx.R5);
                Memory.Write32(r13n4 + 8U, ctx.R6);
                Memory.Write32(r13n4 + 12U, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13n4, 4);
                ctx.R13 = sp - 16U;
                // R6 is the slot index from 0 to 19. R5 stays 0 throughout and is the byte written
                // when a slot is cleared. Both were pushed so they hold their values across
                // GetMoneyValue and AddToTeamMoney.
                ctx.R6 = 0;
                ctx.R5 = 0;
                while (true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // R4 = table base + index*4 is the current slot's address. Unlike in
                    // PlayerHasItemWithFlag, the base is reloaded on every pass.
                    ctx.R0 = 33797216;
                    ctx.R1 = ctx.R6 << 2;
                    ctx.R0 = Loads.Word(ctx.R0, 2015459361U);
                    ctx.R4 = ctx.R0 + ctx.R1;
                    ctx.R1 = Memory.Read8(ctx.R4, 1074282504U);
                    ctx.R0 = 1;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0U;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // Compares the slot's third byte (slot+2) with 105 by subtraction,
                        // updating only Z. Slots that don't match skip the money step.
                        ctx.R0 = Memory.Read8(ctx.R4 + 2U, 3506950407U);
                        uint idDiff = ctx.R0 - 105U;
                        ctx.Z = idDiff == 0U;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Passes the slot address in R0 to GetMoneyValue. The add of zero sets
                            // N and Z from the address and always clears C and V.
                            uint item = ctx.R4;
                            uint offset = 0U;
                            uint sum = item + offset;
                            ctx.N = (int)sum < 0;
                            ctx.Z = sum == 0U;
                            ctx.C = sum < item;
                            ctx.V = (int)((item ^ sum) & (offset ^ sum)) < 0;
                            ctx.R0 = sum;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134508841;
                            Funcs.GetMoneyValue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134508840U)) return;
                            // Nothing changes R0 between the two calls, so whatever GetMoneyValue
                            // leaves in R0 becomes AddToTeamMoney's argument.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134508845;
                            Funcs.AddToTeamMoney(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134508844U)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 2, 0);
                            // Zeroes bytes 2, 1 and then 0 of the slot. Once byte 0 is cleared,
                            // the bit-1 test below cannot fire for a slot that was just credited.
                            Memory.Write8(ctx.R4 + 2U, (byte)ctx.R5);
                            Memory.Write8(ctx.R4 + 1U, (byte)ctx.R5);
                            Memory.Write8(ctx.R4, (byte)ctx.R5);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Rereads byte 0 after the possible clear. A slot reached here with bits 0
                        // and 1 both set, such as a first byte of 3, is cleared the same way even
                        // if its third byte is not 105.
                        ctx.R1 = Memory.Read8(ctx.R4, 1074282504U);
                        ctx.R0 = 2;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 2, 0);
                            Memory.Write8(ctx.R4 + 2U, (byte)ctx.R5);
                            Memory.Write8(ctx.R4 + 1U, (byte)ctx.R5);
                            Memory.Write8(ctx.R4, (byte)ctx.R5);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Uses the same signed greater-than exit after index 19, so all 20 slots are
                    // visited.
                    ctx.R6 = ctx.R6 + 1U;
                    uint index = ctx.R6;
                    uint limit = 19U;
                    uint diff = index - limit;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0U;
                    ctx.C = index >= limit;
                    ctx.V = (int)((index ^ limit) & (index ^ diff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // FillInventoryGaps runs once, after every slot has been credited or cleared.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134508877;
                Funcs.FillInventoryGaps(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134508876U)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Pops R4 through R6, then pops the return address into R0, leaving R13 at its
                // entry value.
                uint frame = ctx.R13;
                ctx.R4 = Memory.Read32(frame, 1191200512U);
                ctx.R5 = Memory.Read32(frame + 4U, 1191200512U);
                ctx.R6 = Memory.Read32(frame + 8U, 1191200512U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = frame + 12U;
                uint retSlot = ctx.R13;
                ctx.R0 = Memory.Read32(retSlot, 0U);
                ctx.R13 = retSlot + 4U;
                uint _target4 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_target4, (_target4 & 1U) != 0U);
                if ((_target4 & ~1U) != _returnAddr)
                {
                    // A target among the 82 values from 134508806 throws JumpError. Any other
                    // target that isn't the entry return address goes to IndirectJump.
                    if ((_target4 & ~1U) - 134508806U < 82U)
                        throw Recomp.JumpError("CleanUpInventoryItems", 134508880U, _target4);
                    Recomp.IndirectJump(ctx, _target4);
                }
            }
        }
    }
}
