/*
 * Builds a grid of 16-bit entries from a map of chunk indices, where each chunk is a 3x3 block of
 * entries stored as nine consecutive halfwords. A parameter block addressed by R0 supplies the
 * source map, the chunk data, the destination and a value taken modulo 3, which sets the column
 * inside the first chunk where each row starts. The code writes 8 bands of 3 destination rows,
 * each 32 entries wide, from a partial leading chunk, 10 whole chunks and a partial trailing
 * chunk. Three write pointers in a 16-byte local stack area carry each row's position from one
 * piece to the next. CPU registers and flags live in ctx, each block adds its cost to
 * Scheduler.Cycles, and Recomp.HandleEvents runs whenever the count reaches Scheduler.NextEvent.
 */
namespace RecompiledFuncs;

using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// R0 addresses the parameter block. The word at +28 is the chunk data base, +32 the source
        /// map base, +40 the destination base and +56 the value reduced modulo 3. The words at +68
        /// and +64 are a row and a column in a source map that is 64 entries wide. All registers
        /// except R0–R3 and R12 are restored before the jump back.
        /// </summary>
        public static void RenderChunksToBgTilemap_3x3(RecompContext ctx)
        {
            // Bit 0 is cleared so this can be compared with the popped target, which is masked the
            // same way before the check.
            uint returnAddress = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 as one 20-byte block, with R4 at the lowest address;
            // SequentialSaving takes back cycles for the sequential stores.
            uint stackTop = ctx.R13;
            uint pushBase = stackTop - 20u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R6);
            Memory.Write32(pushBase + 12u, ctx.R7);
            Memory.Write32(pushBase + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = stackTop - 20u;
            // R8–R10 are saved by copying them into R5–R7 and storing those 12 bytes below the
            // first block; the epilogue reverses both steps in the opposite order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint highStackTop = ctx.R13;
            uint highPushBase = highStackTop - 12u;
            Memory.Write32(highPushBase, ctx.R5);
            Memory.Write32(highPushBase + 4u, ctx.R6);
            Memory.Write32(highPushBase + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushBase, 3);
            ctx.R13 = highStackTop - 12u;
            // Reserves 16 bytes of locals: sp+0, sp+4 and sp+8 hold the three row write pointers
            // of the current band, and sp+12 holds the destination base.
            ctx.R13 = ctx.R13 - 16u;
            // Adding zero copies R0 into R4 and always leaves C and V false; N and Z are not
            // changed.
            uint addend = ctx.R0;
            uint zero = 0u;
            uint sum = addend + zero;
            ctx.C = sum < addend;
            ctx.V = (int)((addend ^ sum) & (zero ^ sum)) < 0;
            ctx.R4 = sum;
            // The field at +56 and the constant 3 become the arguments to __modsi3, whose
            // remainder picks the starting column within a chunk.
            ctx.R0 = Loads.Word(ctx.R4 + 56u, 4027379724u);
            uint divisor = 3u;
            ctx.N = (int)divisor < 0;
            ctx.Z = divisor == 0u;
            ctx.R1 = divisor;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value must be set before the call, because the resume check below relies on
            // the same return point.
            ctx.R14 = 134889631u;
            Funcs.__modsi3(ctx);
            // If an unwind is in progress and cannot resume at this point, the method returns at
            // once and skips everything after it, including the register restore.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134889630u))
            {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 0, 4, 2, 4);
            // R7 keeps the remainder for the whole method; it decides how the leading and trailing
            // chunks are cut.
            ctx.R7 = ctx.R0;
            // Source pointer = [+32] + 2*([+68]*64 + [+64]); for example row 2 and column 5 give
            // 2*(128+5) = 266 bytes past the base.
            ctx.R0 = Loads.Word(ctx.R4 + 68u, 1814129697u);
            ctx.R0 = ctx.R0 << 6;
            ctx.R1 = Loads.Word(ctx.R4 + 64u, 4194368u);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = Loads.Word(ctx.R4 + 32u, 536879104u);
            ctx.R1 = ctx.R1 + ctx.R0;
            // R0 counts finished bands and R8 counts destination halfwords already used; both
            // start at zero.
            ctx.R0 = 0u;
            ctx.R8 = ctx.R0;
            // The destination base goes to sp+12 because every low register is busy inside the
            // loops.
            ctx.R2 = Loads.Word(ctx.R4 + 40u, 1776576996u);
            Memory.Write32(ctx.R13 + 12u, ctx.R2);
            // R12 keeps the chunk data base for all the chunk lookups below.
            ctx.R4 = Loads.Word(ctx.R4 + 28u, 470621197u);
            ctx.R12 = ctx.R4;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // R5 walks the chunk indices of this band, and R9 saves the start of the next
                // band's source, 128 bytes (64 entries) further on.
                ctx.R5 = ctx.R1;
                ctx.R1 = 128u;
                ctx.R1 = ctx.R1 + ctx.R5;
                ctx.R9 = ctx.R1;
                // R10 holds the band count after this band; it is moved back into R0 for the exit
                // test.
                ctx.R0 = ctx.R0 + 1u;
                ctx.R10 = ctx.R0;
                // The first row of the band begins at destination base + 2*R8.
                ctx.R1 = ctx.R13;
                ctx.R2 = ctx.R8;
                ctx.R0 = ctx.R2 << 1;
                ctx.R2 = Loads.Word(ctx.R13 + 12u, 587342594u);
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R3 = 2u;
                // Writes three row pointers 64 bytes apart and adds 96 to R8, so the next band
                // starts right below these three rows. Subtracting zero always leaves V false, so
                // the loop exits once R3 goes negative: passes run with R3 at 2, 1 and 0, and the
                // step to -1 ends it.
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    uint rowSlot = ctx.R1;
                    Memory.Write32(rowSlot, ctx.R0);
                    ctx.R1 = rowSlot + 4u;
                    ctx.R0 = ctx.R0 + 64u;
                    ctx.R2 = 32u;
                    ctx.R8 = ctx.R8 + ctx.R2;
                    ctx.R3 = ctx.R3 - 1u;
                    uint lhs = ctx.R3;
                    uint rhs = 0u;
                    uint diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // With remainder 0 there is no leading piece, and rows start with a whole chunk.
                uint column = ctx.R7;
                ctx.Z = column == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                    // The chunk's entries sit at base + 18*index, computed as ((i<<3)+i)<<1; index
                    // 5 gives (40+5)*2 = 90 bytes.
                    ctx.R1 = Loads.Halfword(ctx.R5, 406853696u);
                    ctx.R0 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = ctx.R12;
                    ctx.R2 = ctx.R1 + ctx.R0;
                    // R5 moves past the leading chunk's index, so the middle loop starts at the
                    // next one.
                    ctx.R5 = ctx.R5 + 2u;
                    uint columnLessOne = ctx.R7 - 1u;
                    ctx.Z = columnLessOne == 0u;
                    // Any remainder other than 1 (in practice 2) copies only column 2. R2 starts 4
                    // bytes into the chunk and moves 6 bytes to each following chunk row.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 4u;
                        ctx.R4 = ctx.R13;
                        ctx.R3 = 2u;
                        while (true)
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 2, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            // Each pass loads one row's write pointer, stores an entry there,
                            // advances the pointer by 2 and saves it back to its slot for the next
                            // piece.
                            ctx.R1 = Loads.Word(ctx.R4, 2148040712u);
                            ctx.R0 = Loads.Halfword(ctx.R2, 822227202u);
                            Memory.Write16(ctx.R1, (ushort)ctx.R0);
                            ctx.R1 = ctx.R1 + 2u;
                            uint rowSlot = ctx.R4;
                            Memory.Write32(rowSlot, ctx.R1);
                            ctx.R4 = rowSlot + 4u;
                            ctx.R2 = ctx.R2 + 6u;
                            ctx.R3 = ctx.R3 - 1u;
                            uint lhs = ctx.R3;
                            uint rhs = 0u;
                            uint diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                            if (ctx.N != ctx.V)
                            {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else
                    {
                        // Remainder 1 copies columns 1 and 2, starting 2 bytes into the chunk, and
                        // advances each row pointer by 4.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R4 = ctx.R13;
                        ctx.R3 = 2u;
                        while (true)
                        {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 3, 2);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = Loads.Word(ctx.R4, 2147581953u);
                            ctx.R1 = Loads.Halfword(ctx.R2, 805449730u);
                            Memory.Write16(ctx.R0, (ushort)ctx.R1);
                            ctx.R0 = ctx.R0 + 2u;
                            ctx.R1 = Loads.Halfword(ctx.R2 + 2u, 805449730u);
                            Memory.Write16(ctx.R0, (ushort)ctx.R1);
                            ctx.R0 = ctx.R0 + 2u;
                            uint rowSlot = ctx.R4;
                            Memory.Write32(rowSlot, ctx.R0);
                            ctx.R4 = rowSlot + 4u;
                            ctx.R2 = ctx.R2 + 6u;
                            ctx.R3 = ctx.R3 - 1u;
                            uint lhs = ctx.R3;
                            uint rhs = 0u;
                            uint diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                            if (ctx.N != ctx.V)
                            {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Copies 10 whole chunks. R6 = R3 + 1 and the loop exits once that count is above
                // 9, so R3 runs 0 through 9, which gives 30 entries per row.
                ctx.R3 = 0u;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // The chunk address is looked up the same way as for the leading chunk. The
                    // index pointer then advances by 2.
                    ctx.R1 = Loads.Halfword(ctx.R5, 406853696u);
                    ctx.R0 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = ctx.R12;
                    ctx.R2 = ctx.R1 + ctx.R0;
                    ctx.R5 = ctx.R5 + 2u;
                    ctx.R6 = ctx.R3 + 1u;
                    ctx.R4 = ctx.R13;
                    ctx.R3 = 2u;
                    // Copies three entries into each of the three rows. R2 then falls on the next
                    // chunk row with no extra step, because the three reads move it 6 bytes.
                    while (true)
                    {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 4, 4, 3);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R1 = Loads.Word(ctx.R4, 2148040712u);
                        ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R1 = ctx.R1 + 2u;
                        ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R1 = ctx.R1 + 2u;
                        ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R1 = ctx.R1 + 2u;
                        uint rowSlot = ctx.R4;
                        Memory.Write32(rowSlot, ctx.R1);
                        ctx.R4 = rowSlot + 4u;
                        ctx.R3 = ctx.R3 - 1u;
                        uint lhs = ctx.R3;
                        uint rhs = 0u;
                        uint diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                        if (ctx.N != ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = ctx.R6;
                    uint chunkIndex = ctx.R3;
                    uint chunkLimit = 9u;
                    uint chunkDiff = chunkIndex - chunkLimit;
                    ctx.N = (int)chunkDiff < 0;
                    ctx.Z = chunkDiff == 0u;
                    ctx.V = (int)((chunkIndex ^ chunkLimit) & (chunkIndex ^ chunkDiff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The trailing piece fills each row up to 32 entries. Remainder 1 already wrote
                // 2+30 and needs nothing. Remainder 2 adds one entry (1+30+1). Remainder 0 adds
                // two (0+30+2).
                uint trailingColumn = ctx.R7 - 1u;
                ctx.Z = trailingColumn == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                    // R5 is not advanced here, because the next band reloads its index pointer
                    // from R9.
                    ctx.R1 = Loads.Halfword(ctx.R5, 406853696u);
                    ctx.R0 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = ctx.R12;
                    ctx.R2 = ctx.R1 + ctx.R0;
                    uint column2 = ctx.R7;
                    ctx.Z = column2 == 0u;
                    // A nonzero remainder (here 2) copies only column 0 of each chunk row, and
                    // each pointer is read without being saved back, since this piece ends the
                    // row.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = ctx.R13;
                        ctx.R3 = 2u;
                        while (true)
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 2, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            uint rowSlot = ctx.R4;
                            uint rowAddress = rowSlot;
                            ctx.R1 = Memory.Read32(rowAddress, 2148040712u);
                            ctx.R4 = rowSlot + 4u;
                            ctx.R0 = Loads.Halfword(ctx.R2, 839266822u);
                            Memory.Write16(ctx.R1, (ushort)ctx.R0);
                            ctx.R2 = ctx.R2 + 6u;
                            ctx.R3 = ctx.R3 - 1u;
                            uint lhs = ctx.R3;
                            uint rhs = 0u;
                            uint diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                            if (ctx.N != ctx.V)
                            {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else
                    {
                        // Remainder 0 copies columns 0 and 1 of each chunk row.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = ctx.R13;
                        ctx.R3 = 2u;
                        while (true)
                        {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 1, 4, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            uint rowSlot = ctx.R4;
                            uint rowAddress = rowSlot;
                            ctx.R0 = Memory.Read32(rowAddress, 2147581953u);
                            ctx.R4 = rowSlot + 4u;
                            ctx.R1 = Loads.Halfword(ctx.R2, 2287044689u);
                            Memory.Write16(ctx.R0, (ushort)ctx.R1);
                            ctx.R1 = Loads.Halfword(ctx.R2 + 2u, 839266822u);
                            Memory.Write16(ctx.R0 + 2u, (ushort)ctx.R1);
                            ctx.R2 = ctx.R2 + 6u;
                            ctx.R3 = ctx.R3 - 1u;
                            uint lhs = ctx.R3;
                            uint rhs = 0u;
                            uint diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                            if (ctx.N != ctx.V)
                            {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Moves to the next band's source and band count. The loop ends once the count is
                // above 7, so it runs 8 bands, 24 rows in all.
                ctx.R1 = ctx.R9;
                ctx.R0 = ctx.R10;
                uint rowIndex = ctx.R0;
                uint rowLimit = 7u;
                uint rowDiff = rowIndex - rowLimit;
                ctx.N = (int)rowDiff < 0;
                ctx.Z = rowDiff == 0u;
                ctx.C = rowIndex >= rowLimit;
                ctx.V = (int)((rowIndex ^ rowLimit) & (rowIndex ^ rowDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releases the locals, then pops the saved high registers through R3–R5 into R8–R10,
            // and after that restores R4–R7.
            ctx.R13 = ctx.R13 + 16u;
            uint highPopTop = ctx.R13;
            uint highPopBase = highPopTop;
            ctx.R3 = Memory.Read32(highPopBase, 1184974497u);
            ctx.R4 = Memory.Read32(highPopBase + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(highPopBase + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 3);
            ctx.R13 = highPopTop + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint lowPopTop = ctx.R13;
            uint lowPopBase = lowPopTop;
            ctx.R4 = Memory.Read32(lowPopBase, 1191200512u);
            ctx.R5 = Memory.Read32(lowPopBase + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(lowPopBase + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(lowPopBase + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPopBase, 4);
            ctx.R13 = lowPopTop + 16u;
            uint returnSlotTop = ctx.R13;
            uint returnSlot = returnSlotTop;
            // The saved R14 is popped into R0 as the jump target, which overwrites R0.
            ctx.R0 = Memory.Read32(returnSlot, 0u);
            ctx.R13 = returnSlotTop + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry return address simply returns. Any other target is
            // checked first: unsigned subtraction makes only targets in the 312 bytes from
            // 134889610 raise a jump error, and the rest go to Recomp.IndirectJump.
            if ((target & 4294967294u) != returnAddress)
            {
                if ((target & 4294967294u) - 134889610u < 312u)
                {
                    throw Recomp.JumpError("RenderChunksToBgTilemap_3x3", 134889920u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
