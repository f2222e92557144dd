/*
 * Decides whether to place a shop room in a dungeon floor and, if it does, marks that room and its
 * tiles. It works on emulated ARM registers held in ctx and charges every step to
 * Scheduler.Cycles. GenerateKecleonShop saves registers and reserves an 88-byte frame, then runs
 * the local function PlaceShop. PlaceShop checks a flag byte, the floor type and a random roll. It
 * then shuffles two 15-entry index tables and walks every pair of indices until RoomQualifies
 * accepts a room record, and MarkShopRoom then writes the room's bounds, flags its tiles and
 * stores its centre. The helpers share ctx, the stack frame and the fixed memory addresses, so
 * they must run in this order.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Reads r0 as the base of a grid of 32-byte room records, r1 and r2 as exclusive signed
        /// limits for the first and second grid index, and r3 as a chance threshold. It restores
        /// r4–r10 before it leaves unless a call unwinds.
        /// </summary>
        public static void GenerateKecleonShop(RecompContext ctx)
        {
            // Bit 0 of a code address selects the instruction set, so it is cleared here. This
            // makes the exit test compare plain addresses.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 8, 6, 6, 2);
            PollEvents();

            // Save r4-r7 and lr, then r8-r10.
            uint stack = ctx.R13 - 20u;
            // The first block sits at sp-20 with lr on top. The 20 bytes reach exactly up to the
            // caller's stack pointer.
            Memory.Write32(stack, ctx.R4);
            Memory.Write32(stack + 4u, ctx.R5);
            Memory.Write32(stack + 8u, ctx.R6);
            Memory.Write32(stack + 12u, ctx.R7);
            Memory.Write32(stack + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 5);
            ctx.R13 = stack;
            // r8–r10 are copied into r5–r7 only after r5–r7 are stored, so the second 12-byte
            // block holds the high registers' values.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            stack = ctx.R13 - 12u;
            Memory.Write32(stack, ctx.R5);
            Memory.Write32(stack + 4u, ctx.R6);
            Memory.Write32(stack + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
            ctx.R13 = stack;
            // Frame layout: sp+0 and sp+32 hold the two tables of 15 halfwords each. sp+64 and
            // sp+68 hold the first two arguments. sp+72 and sp+76 hold the scaled indices of the
            // chosen room. sp+80 keeps r3 across calls, and sp+84 holds the next outer loop value.
            ctx.R13 = ctx.R13 - 88u;

            // If PlaceShop returns false, this exits without the epilogue and leaves the saved
            // registers on the stack.
            if (!PlaceShop())
            {
                return;
            }

            // Restore r8-r10, r4-r7 and return.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // The frame is freed first so that the pops run in reverse order of the pushes: the
            // r8–r10 block is lowest and comes off before r4–r7.
            ctx.R13 = ctx.R13 + 88u;
            stack = ctx.R13;
            ctx.R3 = Memory.Read32(stack, 1184974497u);
            ctx.R4 = Memory.Read32(stack + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(stack + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
            ctx.R13 = stack + 12u;
            // r3–r5 only carry the saved r8–r10 values here. r4 and r5 are then reloaded from the
            // next block.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            stack = ctx.R13;
            ctx.R4 = Memory.Read32(stack, 1191200512u);
            ctx.R5 = Memory.Read32(stack + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(stack + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(stack + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
            ctx.R13 = stack + 16u;
            stack = ctx.R13;
            // The slot read here holds the lr value saved at entry. It is popped into r0, so r0 is
            // not kept as a return value.
            ctx.R0 = Memory.Read32(stack, 3052451312u);
            ctx.R13 = stack + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // When the popped address matches the caller's link register, the C# return simply
            // resumes the caller.
            if ((target & 0xFFFFFFFEu) != returnAddress)
            {
                // The unsigned subtraction tests for a target inside the 794 bytes starting at
                // 134540234. Every return address this method passes to Call lies in that range.
                // For example, 134540285 - 134540234 = 51 < 794.
                if ((target & 0xFFFFFFFEu) - 134540234u < 794u)
                {
                    throw Recomp.JumpError("GenerateKecleonShop", 134541026u, target);
                }

                // Any other target is handed to the dispatcher.
                Recomp.IndirectJump(ctx, target);
            }

            // Returns false when the call stack is unwinding and the function must leave at once.
            bool PlaceShop()
            {
                // r0 and r1 go to frame slots because r0–r3 are reused at once. RoomQualifies and
                // the main loop later read them from sp+64 and sp+68.
                Memory.Write32(ctx.R13 + 64u, ctx.R0);
                Memory.Write32(ctx.R13 + 68u, ctx.R1);
                ctx.R10 = ctx.R2;
                ctx.R4 = ctx.R3;
                // Loads a pointer from a fixed address into r8. MarkShopRoom later uses it as the
                // base for its four bound words at offsets 57920–57932.
                ctx.R0 = 33797144u;
                ctx.R0 = Loads.Word(ctx.R0, 1236027820u);
                ctx.R8 = ctx.R0;
                ctx.R1 = 33747416u;
                ctx.R0 = 65535u;
                // Both halfwords of the centre pair at 33747416 are set to 0xFFFF. If no room gets
                // marked, they keep this value.
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                // 0 - 1 wraps to 0xFFFFFFFF, and the 16-bit store truncates it to 0xFFFF, the same
                // value as the first store.
                ctx.R0 = unchecked(0u - 1u);
                Memory.Write16(ctx.R1 + 2u, (ushort)ctx.R0);
                // A nonzero byte at 33747371 ends the routine at once, leaving only the sentinel
                // centre.
                ctx.R0 = Memory.Read8(33747371u, 3489714176u);
                Compare(ctx.R0, 0u);
                if (!ctx.Z)
                {
                    BranchTaken();
                    return true;
                }

                BranchSkipped();
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // GetFloorType returns its result in r0. A false return means the stack is
                // unwinding and resumption failed.
                if (!Call(Funcs.GetFloorType, 134540285u))
                {
                    return false;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Shifting left and then right by 24 keeps only the low byte, so 0x102 compares as
                // 2 and stops placement.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                Compare(ctx.R0, 2u);
                if (ctx.Z)
                {
                    BranchTaken();
                    return true;
                }

                BranchSkipped();
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A threshold of 0 in r4 always skips placement, before any random number is
                // drawn.
                Compare(ctx.R4, 0u);
                if (ctx.Z)
                {
                    BranchTaken();
                    return true;
                }

                BranchSkipped();
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // DungeonRandInt takes its argument in r0 and returns in r0.
                ctx.R0 = 100u;
                if (!Call(Funcs.DungeonRandInt, 134540307u))
                {
                    return false;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Placement continues only when r4 is signed-greater than the roll. With r4 = 30,
                // a roll of 29 continues and a roll of 30 returns.
                Compare(ctx.R4, ctx.R0);
                if (!GreaterThan())
                {
                    BranchTaken();
                    return true;
                }

                BranchSkipped();
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                // Fill both index tables with 0..14.
                ctx.R5 = 0u;
                // r7 keeps the second table's address for the later shuffle. r0 and r1 step
                // through the two tables together.
                ctx.R7 = ctx.R13 + 32u;
                ctx.R1 = ctx.R7;
                ctx.R0 = ctx.R13;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 1, 0);
                    PollEvents();
                    Memory.Write16(ctx.R0, (ushort)ctx.R5);
                    Memory.Write16(ctx.R1, (ushort)ctx.R5);
                    ctx.R1 = ctx.R1 + 2u;
                    ctx.R0 = ctx.R0 + 2u;
                    ctx.R5 = ctx.R5 + 1u;
                    // r5 is compared after the increment, so values 0 through 14 are written: 15
                    // halfwords per table.
                    Compare(ctx.R5, 14u);
                    if (GreaterThan())
                    {
                        break;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

                // Shuffle the first table with 200 random swaps.
                ctx.R5 = 199u;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    PollEvents();
                    // Each swap draws two indices with argument 15. The first is kept in r4
                    // because the second call overwrites r0.
                    ctx.R0 = 15u;
                    if (!Call(Funcs.DungeonRandInt, 134540343u))
                    {
                        return false;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R4 = ctx.R0;
                    ctx.R0 = 15u;
                    if (!Call(Funcs.DungeonRandInt, 134540351u))
                    {
                        return false;
                    }

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 2, 2, 2);
                    // The indices are doubled into byte offsets for halfword slots. The swap reads
                    // both entries before writing either, so the two writes exchange them.
                    ctx.R4 = ctx.R4 << 1;
                    ctx.R1 = ctx.R13;
                    ctx.R2 = ctx.R1 + ctx.R4;
                    ctx.R4 = 0u;
                    ctx.R3 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 403249161u);
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R0 = Loads.Halfword(ctx.R1, 2148237323u);
                    Memory.Write16(ctx.R2, (ushort)ctx.R0);
                    Memory.Write16(ctx.R1, (ushort)ctx.R3);
                    ctx.R5 = ctx.R5 - 1u;
                    // r5 counts down from 199. After the 200th swap it becomes -1, and the signed
                    // LessThan test ends the loop.
                    Compare(ctx.R5, 0u);
                    if (LessThan())
                    {
                        break;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                // Shuffle the second table the same way.
                ctx.R6 = ctx.R7;
                // r6 holds the second table's base because r7 is reused by the caller's registers
                // only through r6 here, and r4 and r0 are consumed by the swap.
                ctx.R5 = 199u;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    PollEvents();
                    ctx.R0 = 15u;
                    if (!Call(Funcs.DungeonRandInt, 134540387u))
                    {
                        return false;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R4 = ctx.R0;
                    ctx.R0 = 15u;
                    if (!Call(Funcs.DungeonRandInt, 134540395u))
                    {
                        return false;
                    }

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 2, 2);
                    ctx.R4 = ctx.R4 << 1;
                    ctx.R4 = ctx.R6 + ctx.R4;
                    ctx.R1 = 0u;
                    ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 405805104u);
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R0 = ctx.R6 + ctx.R0;
                    ctx.R1 = Loads.Halfword(ctx.R0, 2147647490u);
                    Memory.Write16(ctx.R4, (ushort)ctx.R1);
                    Memory.Write16(ctx.R0, (ushort)ctx.R2);
                    ctx.R5 = ctx.R5 - 1u;
                    Compare(ctx.R5, 0u);
                    if (LessThan())
                    {
                        break;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

                // Outer search loop: r5 walks positions 0–14 of the first shuffled table, so
                // candidate rows are tried in random order.
                ctx.R5 = 0u;
                while (true)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                    PollEvents();
                    ctx.R0 = ctx.R5 << 1;
                    ctx.R0 = ctx.R0 + ctx.R13;
                    ctx.R3 = 0u;
                    // r9 holds the candidate first index for the whole inner loop, and
                    // RoomQualifies and MarkShopRoom read it from there.
                    ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 2618399761u);
                    ctx.R9 = ctx.R2;
                    // r4 is overwritten with the first-index limit from sp+68. It is reset to 0
                    // before the inner loop, so its earlier threshold value is no longer needed.
                    ctx.R4 = Loads.Word(ctx.R13 + 68u, 3674266368u);
                    Compare(ctx.R9, ctx.R4);
                    // When the first index is not below the limit, the whole row is skipped
                    // without testing any second index.
                    if (LessThan())
                    {
                        BranchSkipped();
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 0u;
                        while (true)
                        {
                            // r4 walks positions 0–14 of the second shuffled table. RoomQualifies
                            // reads the entry at that position itself.
                            if (RoomQualifies())
                            {
                                // The first qualifying room ends the search, and MarkShopRoom's
                                // result becomes PlaceShop's result.
                                return MarkShopRoom();
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R4 = ctx.R4 + 1u;
                            Compare(ctx.R4, 14u);
                            if (GreaterThan())
                            {
                                BranchSkipped();
                                break;
                            }

                            BranchTaken();
                        }
                    }
                    else
                    {
                        BranchTaken();
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 1u;
                    Compare(ctx.R5, 14u);
                    if (GreaterThan())
                    {
                        BranchSkipped();
                        // All 15 × 15 pairs were rejected. This returns true with nothing marked
                        // and the centre still at 0xFFFF.
                        return true;
                    }

                    BranchTaken();
                }
            }

            bool RoomQualifies()
            {
                // On success, r3 is left pointing at the room record. MarkShopRoom depends on
                // that.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                PollEvents();
                ctx.R0 = ctx.R4 << 1;
                ctx.R0 = ctx.R7 + ctx.R0;
                ctx.R2 = 0u;
                // r1 becomes the second index, and it must be signed-below the limit r10 that came
                // in as the third argument.
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3674266368u);
                Compare(ctx.R1, ctx.R10);
                if (!LessThan())
                {
                    BranchTaken();
                    return false;
                }

                BranchSkipped();
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 2, 2, 2);
                // Record address = base + first*480 + second*32, with 480 formed as (first*16 -
                // first)*32. For first 2 and second 3, the offset is 960 + 96 = 1056.
                ctx.R1 = ctx.R1 << 5;
                ctx.R3 = ctx.R9;
                ctx.R2 = ctx.R3 << 4;
                ctx.R0 = ctx.R2 - ctx.R3;
                ctx.R0 = ctx.R0 << 5;
                ctx.R3 = Loads.Word(ctx.R13 + 64u, 403380235u);
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R3 = ctx.R1 + ctx.R0;
                // Byte 8 of the record must be zero for the room to qualify.
                ctx.R0 = Memory.Read8(ctx.R3 + 8u, 2450690578u);
                // second*32 and first*16 are saved so that MarkShopRoom can rebuild the record
                // address after calls overwrite registers.
                Memory.Write32(ctx.R13 + 76u, ctx.R1);
                Memory.Write32(ctx.R13 + 72u, ctx.R2);
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z)
                {
                    BranchTaken();
                    return false;
                }

                BranchSkipped();
                // The checks short-circuit in order. Bytes 17, 18, 9, 16 and 29 must be zero, and
                // bytes 10 and 11 nonzero. Both spans must also be wide enough.
                return ByteMatches(17u, 3489714176u, true)
                    && ByteMatches(18u, 3489714176u, true)
                    && ByteMatches(11u, 3506491648u, false)
                    && ByteMatches(10u, 3506491648u, false)
                    && ByteMatches(9u, 3489714176u, true)
                    && ByteMatches(16u, 3489714176u, true)
                    && ByteMatches(29u, 3489714176u, true)
                    && SpanExceeds(4u, 0u, 4u)
                    && SpanExceeds(6u, 2u, 3u);
            }

            // expectZero true means the byte must be zero to pass. False means it must be nonzero.
            // Each check reads relative to the record address in r3.
            bool ByteMatches(uint offset, uint access, bool expectZero)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R3 + offset, access);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z == expectZero)
                {
                    BranchSkipped();
                    return true;
                }

                BranchTaken();
                return false;
            }

            // Reads two signed halfwords of the record and takes the absolute value of their
            // difference, which must be signed-greater than limit. For 10 and 5 with limit 4, |5|
            // > 4 passes. For 4 and 7 with limit 3, |-3| = 3 fails.
            bool SpanExceeds(uint highOffset, uint lowOffset, uint limit)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R0 = highOffset;
                ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 1587043992u);
                ctx.R2 = lowOffset;
                ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 687876352u);
                ctx.R1 = ctx.R1 - ctx.R0;
                Compare(ctx.R1, 0u);
                if (!LessThan())
                {
                    BranchSkipped();
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 0u - ctx.R1;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Compare(ctx.R1, limit);
                if (!GreaterThan())
                {
                    BranchTaken();
                    return false;
                }

                BranchSkipped();
                return true;
            }

            // Writes the room bounds into the four-word block at 33747384 and flags tiles in two
            // passes. It then stores the centre and always returns true unless GetTileMut unwinds.
            bool MarkShopRoom()
            {
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 8, 11, 1, 5);
                // Sets the byte at 33747370 to 1, and sets byte 12 of the chosen record to 1.
                ctx.R1 = 33747370u;
                ctx.R0 = 1u;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = 1u;
                Memory.Write8(ctx.R3 + 12u, (byte)ctx.R0);
                // The block gets word0 = hw0+1, word1 = hw2+1, word2 = hw4-1 and word3 = hw6-1,
                // the record's edges moved in by one on each side.
                ctx.R2 = 33747384u;
                ctx.R4 = 0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R4, 1611685904u);
                ctx.R0 = ctx.R0 + 1u;
                Memory.Write32(ctx.R2, ctx.R0);
                ctx.R7 = 4u;
                ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R7, 1620074640u);
                ctx.R0 = ctx.R0 - 1u;
                Memory.Write32(ctx.R2 + 8u, ctx.R0);
                ctx.R0 = 2u;
                ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 1615945809u);
                ctx.R1 = ctx.R1 + 1u;
                Memory.Write32(ctx.R2 + 4u, ctx.R1);
                ctx.R4 = 6u;
                ctx.R3 = Loads.SignedHalfword(ctx.R3 + ctx.R4, 1624269008u);
                ctx.R0 = ctx.R3 - 1u;
                Memory.Write32(ctx.R2 + 12u, ctx.R0);
                // If word3 - word1 is not above 2, word3 is reset to hw6. With hw2 = 3 and hw6 =
                // 7, 6 - 4 = 2, so word3 becomes 7. With hw6 = 8, 7 - 4 = 3 keeps 7.
                ctx.R0 = ctx.R0 - ctx.R1;
                ctx.R10 = ctx.R2;
                Compare(ctx.R0, 2u);
                if (GreaterThan())
                {
                    BranchSkipped();
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R2 + 12u, ctx.R3);
                }

                Scheduler.Cycles += 8 + CPUTiming.ROMFetch(7, 8, 6, 6, 4);
                // Seeds two minimum trackers with 9999 and two maximum trackers with -9999
                // (4294957297 as a 32-bit value). The first tile visited then replaces all four.
                ctx.R0 = 57920u + ctx.R8;
                ctx.R1 = 9999u;
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R0 = 57924u + ctx.R8;
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R0 = 57928u + ctx.R8;
                ctx.R1 = 4294957297u;
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R0 = 57932u + ctx.R8;
                Memory.Write32(ctx.R0, ctx.R1);

                ctx.R7 = ctx.R10;
                // First pass: r5 walks [word0, word2) and r4 walks [word1, word3). Each loop is
                // skipped when its range is empty.
                ctx.R5 = Loads.Word(ctx.R7, 1116029573u);
                ctx.R0 = Loads.Word(ctx.R7 + 8u, 3661355579u);
                Compare(ctx.R5, ctx.R0);
                if (!LessThan())
                {
                    BranchSkipped();
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R3 = ctx.R10;
                    while (true)
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                        PollEvents();
                        ctx.R4 = Loads.Word(ctx.R3 + 4u, 476650601u);
                        ctx.R0 = Loads.Word(ctx.R3 + 12u, 2434109717u);
                        ctx.R1 = ctx.R5 + 1u;
                        // r5+1 is parked at sp+84 because r5 is not reloaded from the block. The
                        // outer loop reads its next value from there.
                        Memory.Write32(ctx.R13 + 84u, ctx.R1);
                        Compare(ctx.R4, ctx.R0);
                        if (!LessThan())
                        {
                            BranchSkipped();
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 0, 2);
                            ctx.R6 = 57920u + ctx.R8;
                            ctx.R2 = 33747384u;
                            ctx.R10 = ctx.R2;
                            while (true)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                                PollEvents();
                                ctx.R0 = ctx.R5;
                                ctx.R1 = ctx.R4;
                                // r3 is saved at sp+80 and reloaded after GetTileMut, so the block
                                // address survives the call.
                                Memory.Write32(ctx.R13 + 80u, ctx.R3);
                                // GetTileMut takes the two coordinates in r0 and r1 and returns a
                                // tile pointer in r0.
                                if (!Call(Funcs.GetTileMut, 134540707u))
                                {
                                    return false;
                                }

                                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 3, 3, 4, 1);
                                ctx.R2 = Loads.Halfword(ctx.R0, 1125204753u);
                                // Sets bit 5 of the tile's first halfword. The two masks on the
                                // halfword at +4 are 0xFFF7 and then 0xFFFE, which clear bits 3
                                // and 0.
                                ctx.R1 = 32u | ctx.R2;
                                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                ctx.R2 = Loads.Halfword(ctx.R0 + 4u, 473504825u);
                                ctx.R7 = 65527u;
                                ctx.R1 = ctx.R7;
                                ctx.R2 = ctx.R2 & ctx.R1;
                                ctx.R7 = ctx.R7 + 7u;
                                ctx.R1 = ctx.R7;
                                ctx.R2 = ctx.R2 & ctx.R1;
                                Memory.Write16(ctx.R0 + 4u, (ushort)ctx.R2);

                                // Track the smallest and largest coordinates.
                                ctx.R0 = Loads.Word(ctx.R6, 1118323368u);
                                ctx.R3 = Loads.Word(ctx.R13 + 80u, 3707821312u);
                                // Each tracker moves only toward the extreme it keeps. The words
                                // at 57920 and 57924 lower to r5 and r4, and those at 57928 and
                                // 57932 rise to them.
                                Compare(ctx.R0, ctx.R5);
                                if (GreaterThan())
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    Memory.Write32(ctx.R6, ctx.R5);
                                }
                                else
                                {
                                    BranchSkipped();
                                }

                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                                ctx.R1 = 57924u + ctx.R8;
                                ctx.R0 = Loads.Word(ctx.R1, 3707821312u);
                                Compare(ctx.R0, ctx.R4);
                                if (GreaterThan())
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    Memory.Write32(ctx.R1, ctx.R4);
                                }
                                else
                                {
                                    BranchSkipped();
                                }

                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                                ctx.R1 = 57928u + ctx.R8;
                                ctx.R0 = Loads.Word(ctx.R1, 3657488896u);
                                Compare(ctx.R0, ctx.R5);
                                if (LessThan())
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    Memory.Write32(ctx.R1, ctx.R5);
                                }
                                else
                                {
                                    BranchSkipped();
                                }

                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                                ctx.R1 = 57932u + ctx.R8;
                                ctx.R0 = Loads.Word(ctx.R1, 3657488896u);
                                Compare(ctx.R0, ctx.R4);
                                if (LessThan())
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    Memory.Write32(ctx.R1, ctx.R4);
                                }
                                else
                                {
                                    BranchSkipped();
                                }

                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R4 = ctx.R4 + 1u;
                                // The end bound is reread from the block at +12 each step rather
                                // than kept in a register.
                                ctx.R0 = Loads.Word(ctx.R3 + 12u, 3688094675u);
                                Compare(ctx.R4, ctx.R0);
                                if (!LessThan())
                                {
                                    break;
                                }

                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }

                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        // The outer bound is reread through r10, which the inner loop reset to the
                        // same block address 33747384.
                        ctx.R5 = Loads.Word(ctx.R13 + 84u, 1753770120u);
                        ctx.R1 = ctx.R10;
                        ctx.R0 = Loads.Word(ctx.R1 + 8u, 3687111620u);
                        Compare(ctx.R5, ctx.R0);
                        if (!LessThan())
                        {
                            break;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 0, 4, 1, 4);
                // Second pass: the record address is rebuilt from the saved first*16 and second*32
                // as base + (first*16 - first)*32 + second*32, giving the same address
                // RoomQualifies found.
                ctx.R3 = Loads.Word(ctx.R13 + 76u, 1179403852u);
                ctx.R2 = Loads.Word(ctx.R13 + 72u, 454040336u);
                ctx.R4 = ctx.R9;
                ctx.R0 = ctx.R2 - ctx.R4;
                ctx.R0 = ctx.R0 << 5;
                ctx.R7 = Loads.Word(ctx.R13 + 64u, 408426584u);
                ctx.R1 = ctx.R0 + ctx.R7;
                ctx.R0 = ctx.R3 + ctx.R1;
                ctx.R4 = 0u;
                ctx.R5 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 1606442944u);
                ctx.R7 = 4u;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R7, 3660241450u);
                // This pass covers the full rectangle [hw0, hw4) × [hw2, hw6), one tile wider on
                // every side than the first pass.
                Compare(ctx.R5, ctx.R0);
                if (!LessThan())
                {
                    BranchSkipped();
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // r8 now holds base + first*480. r6 is formed from it plus second*32 so the
                    // inner loop can reread hw6.
                    ctx.R8 = ctx.R1;
                    while (true)
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 4, 0, 3);
                        PollEvents();
                        ctx.R1 = ctx.R9;
                        ctx.R0 = ctx.R2 - ctx.R1;
                        ctx.R0 = ctx.R0 << 5;
                        ctx.R2 = Loads.Word(ctx.R13 + 64u, 404232216u);
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R0 = ctx.R3 + ctx.R0;
                        ctx.R3 = 2u;
                        // The record is recomputed on each outer step because r0–r3 do not survive
                        // the GetTileMut calls.
                        ctx.R4 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 1606442944u);
                        ctx.R7 = 6u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R7, 2434109717u);
                        ctx.R1 = ctx.R5 + 1u;
                        Memory.Write32(ctx.R13 + 84u, ctx.R1);
                        Compare(ctx.R4, ctx.R0);
                        if (!LessThan())
                        {
                            BranchSkipped();
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                            ctx.R6 = Loads.Word(ctx.R13 + 76u, 472390696u);
                            ctx.R6 = ctx.R6 + ctx.R8;
                            while (true)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                PollEvents();
                                ctx.R0 = ctx.R5;
                                ctx.R1 = ctx.R4;
                                if (!Call(Funcs.GetTileMut, 134540865u))
                                {
                                    return false;
                                }

                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 0, 2);
                                ctx.R2 = Loads.Halfword(ctx.R0 + 4u, 1125204753u);
                                // Sets bit 4 of the halfword at tile+4 for every tile in the full
                                // rectangle.
                                ctx.R1 = 16u | ctx.R2;
                                Memory.Write16(ctx.R0 + 4u, (ushort)ctx.R1);
                                ctx.R4 = ctx.R4 + 1u;
                                ctx.R2 = 6u;
                                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 3690126322u);
                                Compare(ctx.R4, ctx.R0);
                                if (!LessThan())
                                {
                                    break;
                                }

                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }

                        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 0, 3, 2, 3);
                        // Reloads the next r5 from sp+84 and rebuilds the record address again to
                        // reread hw4 as the outer bound.
                        ctx.R5 = Loads.Word(ctx.R13 + 84u, 2584910354u);
                        ctx.R3 = Loads.Word(ctx.R13 + 76u, 1179403852u);
                        ctx.R2 = Loads.Word(ctx.R13 + 72u, 454040336u);
                        ctx.R4 = ctx.R9;
                        ctx.R0 = ctx.R2 - ctx.R4;
                        ctx.R0 = ctx.R0 << 5;
                        ctx.R7 = Loads.Word(ctx.R13 + 64u, 404232216u);
                        ctx.R0 = ctx.R0 + ctx.R7;
                        ctx.R0 = ctx.R3 + ctx.R0;
                        ctx.R1 = 4u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3688225749u);
                        Compare(ctx.R5, ctx.R0);
                        if (!LessThan())
                        {
                            break;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                // Store the centre of the shop.
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 2, 3, 5, 3);
                ctx.R2 = 33747384u;
                ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                ctx.R1 = Loads.Word(ctx.R2 + 8u, 264310721u);
                ctx.R0 = ctx.R0 + ctx.R1;
                // (a + b) is halved rounding toward zero: the sign bit is added before the
                // arithmetic shift. For 4 and 9, 13 gives 6. For -3, -3 + 1 = -2 gives -1.
                ctx.R1 = ctx.R0 >> 31;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R5 = (uint)((int)ctx.R0 >> 1);
                ctx.R0 = Loads.Word(ctx.R2 + 4u, 406853696u);
                ctx.R1 = Loads.Word(ctx.R2 + 12u, 264310721u);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = ctx.R0 >> 31;
                uint sum = ctx.R0 + ctx.R1;
                // For the second sum the flags are also set from the add and the shift, with C
                // taking the bit that is shifted out.
                ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
                ctx.R0 = sum;
                uint half = (uint)((int)ctx.R0 >> 1);
                ctx.N = (int)half < 0;
                ctx.Z = half == 0u;
                ctx.C = (ctx.R0 & 1u) != 0u;
                ctx.R4 = half;
                ctx.R0 = 33747416u;
                // The centre overwrites the 0xFFFF sentinels stored at the start: word0/word2
                // midpoint first, then word1/word3 midpoint.
                Memory.Write16(ctx.R0, (ushort)ctx.R5);
                Memory.Write16(ctx.R0 + 2u, (ushort)ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // Sets the link register and runs the callee. It returns false only when unwinding is
            // active and resuming at the given address fails.
            bool Call(Action<RecompContext> function, uint returnAddress)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = returnAddress;
                function(ctx);
                // returnAddress has bit 0 set, so subtracting 1 gives the plain address. 134540285
                // becomes 134540284.
                return !Recomp.IsUnwinding || Recomp.TryResumeAt(returnAddress - 1u);
            }

            // Sets N, Z, C and V as an ARM compare does. C means no borrow, and V means signed
            // overflow of left - right.
            void Compare(uint left, uint right)
            {
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            }

            // Signed greater-than: Z clear and N equal to V. For 15 against 14, the result 1 gives
            // Z = 0 and N = V = 0.
            bool GreaterThan() => !ctx.Z && ctx.N == ctx.V;

            // Signed less-than: N differs from V. For -1 against 0, N = 1 and V = 0, which ends
            // the countdown loops.
            bool LessThan() => ctx.N != ctx.V;

            // Runs pending scheduler events once the cycle count reaches the next event. Loops
            // call it on every pass.
            void PollEvents()
            {
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
            }

            void BranchSkipped()
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // A taken branch charges one more fetch than a skipped one, on top of the same
            // sequential fetch.
            void BranchTaken()
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
    }
}
