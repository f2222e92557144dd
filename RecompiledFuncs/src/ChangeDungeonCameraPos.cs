/*
 * Moves a camera window over a grid of 3x3 blocks by filling a 32x32 wrapping grid of halfword
 * entries in emulated memory, choosing each entry's source table from whether its block coordinate
 * matches stored points. Arguments and results travel in the emulated registers of ctx. The
 * 64-byte stack frame holds all shared state. First it builds six points from a start point plus a
 * delta. Then it walks 31 columns by 21 rows: it keeps block coordinates in R10 (x) and R9 (y) and
 * a 3x3 sub-position at sp+40 and sp+44, and picks a source pointer once per block. Finally it
 * calls ScheduleBgTilemapCopy with 2 and returns through the popped address.
 */
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Inputs: R0 points to an (x, y) pair of signed halfwords, R1 indexes a table of 4-byte
        /// delta pairs, the low byte of R2 is a flag and the low byte of R3 is stored into the base
        /// structure; R4-R10 are preserved.
        /// </summary>
        public static void ChangeDungeonCameraPos(LibRecomp.RecompContext ctx)
        {
            // These three constants are used only in the final return check, to tell a jump back
            // into this function's own body from a jump elsewhere.
            const uint functionStart = 134522666u;
            const uint functionSize = 822u;
            const uint selfReturnAddr = 134523482u;
            // Bit 0 (the Thumb bit) is cleared so the final comparison matches regardless of how
            // the popped target is tagged.
            uint returnAddress = ctx.R14 & ~1u;

            // Each block charges its fetch and execute cost, and pending scheduler events run as
            // soon as the cycle count reaches NextEvent.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(9, 5, 5, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);

            // Pushes R4-R7 and R14 with R4 at the lowest address; the epilogue pops in the reverse
            // order.
            uint pushBase = ctx.R13 - 20u;
            AGBModern.Memory.Write32(pushBase, ctx.R4);
            AGBModern.Memory.Write32(pushBase + 4u, ctx.R5);
            AGBModern.Memory.Write32(pushBase + 8u, ctx.R6);
            AGBModern.Memory.Write32(pushBase + 12u, ctx.R7);
            AGBModern.Memory.Write32(pushBase + 16u, ctx.R14);
            // Multi-word stores are charged per word in the fetch cost, so the sequential-access
            // saving is taken back afterwards.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = pushBase;
            // R8-R10 are copied into R5-R7 so they can be pushed; the epilogue restores them
            // through R3-R5 in the same order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            pushBase = ctx.R13 - 12u;
            AGBModern.Memory.Write32(pushBase, ctx.R5);
            AGBModern.Memory.Write32(pushBase + 4u, ctx.R6);
            AGBModern.Memory.Write32(pushBase + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushBase, 3);
            ctx.R13 = pushBase;
            // Frame layout: sp+0..23 holds six (x, y) points, sp+24 a packed coordinate, sp+28 the
            // R0 pointer, sp+32 the flag, sp+36 the GetLeader result, sp+40/44 the sub-column and
            // sub-row, sp+48/52 the grid column and row, sp+56 the next column count and sp+60 the
            // next sub-column.
            ctx.R13 -= 64u;
            AGBModern.Memory.Write32(ctx.R13 + 28u, ctx.R0);
            ctx.R5 = ctx.R1;
            ctx.V = false;
            ctx.R4 = ctx.R3;
            // A left shift then a right shift by 24 keeps only the low byte, so the flag at sp+32
            // is zero or nonzero as a byte.
            ctx.R2 <<= 24;
            ctx.R2 >>= 24;
            AGBModern.Memory.Write32(ctx.R13 + 32u, ctx.R2);
            // A logical shift right by 24 puts bit 23 in the carry, so C is taken from bit 23 of
            // the shifted value.
            ctx.R4 <<= 24;
            uint truncated = ctx.R4 >> 24;
            ctx.N = (int)truncated < 0;
            ctx.Z = truncated == 0u;
            ctx.C = (ctx.R4 & 8388608u) != 0u;
            ctx.R4 = truncated;
            // R8 receives the base pointer read from a fixed address; every later +76672, +76690,
            // +79188, +98800 and +98802 access is relative to it.
            ctx.R6 = 33797144u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R6, 4030263352u);
            ctx.R8 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address after the call with bit 0 set; the resume check below uses the
            // same address without that bit.
            ctx.R14 = 134522703u;
            Funcs.GetLeader(ctx);
            // If an unwind is in progress after the call, this frame returns at once unless
            // TryResumeAt accepts this call's return point.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134522702u))
                return;

            AGBModern.Scheduler.Cycles += 10 + LibRecomp.CPUTiming.ROMFetch(7, 6, 9, 4, 6);
            // The GetLeader result is kept at sp+36 and passed in R0 to both sub_807049C and
            // sub_8045AAC.
            AGBModern.Memory.Write32(ctx.R13 + 36u, ctx.R0);
            ctx.R0 = 98800u;
            ctx.R0 += ctx.R8;
            // The halfword is sign-extended and arithmetically shifted right by 3, e.g. 0x0100
            // (256) gives 32 and 0xFFF8 (-8) gives -1; the result is the starting grid column at
            // sp+48.
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0, 348132544u);
            ctx.R0 <<= 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 19);
            AGBModern.Memory.Write32(ctx.R13 + 48u, ctx.R0);
            ctx.R1 = ctx.R0;
            // The base pointer is reloaded through R6 so the R3 byte lands at base+98842.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R6, 411048064u);
            ctx.R2 = 98842u;
            ctx.R0 += ctx.R2;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R4);
            ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 28u, 1595891487u);
            ctx.R4 = 0u;
            // R7 and R6 start from the x and y at the R0 pointer and become the first of the six
            // points.
            ctx.R7 = LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R4, 1579048478u);
            ctx.R0 = 2u;
            ctx.R6 = LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R0, 11337901u);
            ctx.R0 = 135218248u;
            // R1 is scaled by 4 because each table entry is two halfwords, e.g. R1 = 2 reads the
            // deltas at 135218256 and 135218258.
            ctx.R5 <<= 2;
            ctx.R5 += ctx.R0;
            ctx.R2 = 0u;
            ctx.R4 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R2, 1579900459u);
            ctx.R0 = 2u;
            ctx.R3 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R0, 570761733u);
            ctx.R0 = ctx.R13;
            ctx.R2 = 5u;
            // R2 counts 5, 4, 3, 2, 1, 0 across the stores and the loop stops when it drops to -1,
            // so six points fill sp+0..23 as start plus 0 to 5 deltas.
            while (true)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R7);
                AGBModern.Memory.Write16(ctx.R0 + 2u, (ushort)ctx.R6);
                ctx.R7 += ctx.R4;
                ctx.R6 += ctx.R3;
                ctx.R0 += 4u;
                ctx.R2 -= 1u;
                ctx.N = (int)ctx.R2 < 0;
                ctx.V = false;
                // V is forced false, so this is a plain sign test on R2.
                if (ctx.N != ctx.V)
                    break;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(7, 2, 3, 2, 3);
            // Both tables are indexed by (column + 30) * 2 as signed halfwords, e.g. column -1
            // reads byte offset 58; the first gives the sub-column and the second, 444 bytes
            // later, the block x.
            ctx.R0 = 135227978u;
            ctx.R1 += 30u;
            ctx.R1 <<= 1;
            ctx.R0 = ctx.R1 + ctx.R0;
            ctx.R3 = 0u;
            ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R3, 1210140705u);
            AGBModern.Memory.Write32(ctx.R13 + 40u, ctx.R2);
            ctx.R0 = 135228422u;
            ctx.R1 += ctx.R0;
            ctx.R0 = 0u;
            ctx.R4 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R0, 654321408u);
            // R10 is the block x coordinate and changes only at the end of a column, when the
            // sub-column wraps.
            ctx.R10 = ctx.R4;
            ctx.R7 = 0u;
            // Each pass of this loop fills one grid column; sp+56 holds the next value of the
            // column counter because R7 is reused inside.
            while (true)
            {
                AGBModern.Scheduler.Cycles += 9 + LibRecomp.CPUTiming.ROMFetch(16, 5, 7, 5, 5);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                // The vertical start is recomputed from base+98802 for every column, so the row
                // increments made by the inner loop at sp+52 do not carry over.
                ctx.R0 = 98802u;
                ctx.R0 += ctx.R8;
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0, 348132544u);
                ctx.R0 <<= 16;
                ctx.R0 = (uint)((int)ctx.R0 >> 19);
                AGBModern.Memory.Write32(ctx.R13 + 52u, ctx.R0);
                ctx.R0 = 135227978u;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 52u, 4784201u);
                ctx.R1 += 30u;
                ctx.R1 <<= 1;
                ctx.R0 = ctx.R1 + ctx.R0;
                ctx.R3 = 0u;
                // The same two tables as for the column give the starting sub-row (sp+44) and
                // block y (R9) for this column.
                ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R3, 1209485335u);
                AGBModern.Memory.Write32(ctx.R13 + 44u, ctx.R2);
                ctx.R0 = 135228422u;
                ctx.R1 += ctx.R0;
                ctx.R0 = 0u;
                ctx.R4 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R0, 5242960u);
                ctx.R9 = ctx.R4;
                // R5 = sub-column + 3 * sub-row, a 0..8 index into a 3x3 block, e.g. sub-column 2
                // and sub-row 1 give 5 (byte offset 10).
                ctx.R0 = ctx.R2 << 1;
                ctx.R0 += ctx.R2;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 40u, 1179797074u);
                ctx.R5 = ctx.R1 + ctx.R0;
                ctx.R2 = ctx.R10;
                // Packs the block coordinate into one word with x in the low half and y in the
                // high half, e.g. x 4 and y 7 give 0x00070004; its address is what R1 carries into
                // the two calls.
                ctx.R0 = ctx.R2 << 16;
                ctx.R1 = ctx.R4 << 16;
                ctx.R0 >>= 16;
                ctx.R0 |= ctx.R1;
                AGBModern.Memory.Write32(ctx.R13 + 24u, ctx.R0);
                // A zero flag takes the path that calls sub_807049C and sub_8045AAC; a nonzero
                // flag only compares against the R0 point.
                ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 32u, 3492925489u);
                ctx.Z = ctx.R3 == 0u;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    // With the flag set, only the block that matches both halves of the R0 point
                    // uses the +76690 table.
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 28u, 1583373920u);
                    ctx.R1 = 0u;
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R1, 3508457758u);
                    ctx.Z = ctx.R10 - ctx.R0 == 0u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R2 = 2u;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 3508195610u);
                        ctx.Z = ctx.R9 - ctx.R0 == 0u;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // Source pointer = base + 76690 + 2 * R5. sp+60 and sp+56 are written
                            // here because every path to tilesSelected must leave them set.
                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 3, 4, 0, 2);
                            ctx.R0 = ctx.R5 << 1;
                            ctx.R3 = 76690u;
                            ctx.R0 += ctx.R3;
                            ctx.R4 = ctx.R8;
                            ctx.R2 = ctx.R4 + ctx.R0;
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 40u, 2416939023u);
                            ctx.R0 += 1u;
                            AGBModern.Memory.Write32(ctx.R13 + 60u, ctx.R0);
                            ctx.R1 = ctx.R7 + 1u;
                            AGBModern.Memory.Write32(ctx.R13 + 56u, ctx.R1);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto tilesSelected;
                        }
                    }
                    // Any other block under a set flag reads from base + 79188.
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 3, 4, 0, 2);
                    ctx.R0 = ctx.R5 << 1;
                    ctx.R2 = 79188u;
                    ctx.R0 += ctx.R2;
                    ctx.R3 = ctx.R8;
                    ctx.R2 = ctx.R3 + ctx.R0;
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 40u, 2484048911u);
                    ctx.R4 += 1u;
                    AGBModern.Memory.Write32(ctx.R13 + 60u, ctx.R4);
                    ctx.R0 = ctx.R7 + 1u;
                    AGBModern.Memory.Write32(ctx.R13 + 56u, ctx.R0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto tilesSelected;
                }
                // R4 is the address of the packed coordinate at sp+24; flags are set as a register
                // move would set them.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R4 = ctx.R13 + 24u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 36u, 4029018149u);
                ctx.N = (int)ctx.R4 < 0;
                ctx.Z = ctx.R4 == 0u;
                ctx.C = false;
                ctx.V = false;
                ctx.R1 = ctx.R4;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134522971u;
                Funcs.sub_807049C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134522970u))
                    return;

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result is tested, because the shift left by 24 discards
                // the upper bits.
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 36u, 4160485371u);
                    ctx.N = (int)ctx.R4 < 0;
                    ctx.Z = ctx.R4 == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R1 = ctx.R4;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134522985u;
                    // sub_8045AAC is reached only when sub_807049C returned a zero low byte.
                    Funcs.sub_8045AAC(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134522984u))
                        return;

                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // These entries, together with sp+60 and sp+56, are written before the
                        // search because every exit from it reaches tilesSelected.
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 2, 4, 0, 2);
                        ctx.R2 = 0u;
                        ctx.R0 = ctx.R13;
                        ctx.R1 = 0u;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 2617941002u);
                        ctx.R3 = ctx.R5 << 1;
                        ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 40u, 2484048911u);
                        ctx.R4 += 1u;
                        AGBModern.Memory.Write32(ctx.R13 + 60u, ctx.R4);
                        ctx.R1 = ctx.R7 + 1u;
                        AGBModern.Memory.Write32(ctx.R13 + 56u, ctx.R1);
                        // Point 0 is checked before the loop so the loop can start by incrementing
                        // R2.
                        ctx.Z = ctx.R0 - ctx.R10 == 0u;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R13;
                            ctx.R4 = 2u;
                            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R4, 3490566157u);
                            ctx.Z = ctx.R0 - ctx.R9 == 0u;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto firstSearchDone;
                            }
                        }
                        // R2 steps through 1..5; a match stops it at that index, and no match runs
                        // it to 6.
                        while (true)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                            ctx.R2 += 1u;
                            uint remaining = ctx.R2 - 5u;
                            ctx.N = (int)remaining < 0;
                            ctx.Z = remaining == 0u;
                            // !Z && N == V after subtracting 5 is a signed greater-than, e.g. R2 =
                            // 6 gives 1, which is positive with no overflow, so the loop exits.
                            ctx.V = (int)((ctx.R2 ^ 5u) & (ctx.R2 ^ remaining)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                            ctx.R0 = ctx.R2 << 2;
                            ctx.R4 = ctx.R13;
                            ctx.R1 = ctx.R4 + ctx.R0;
                            ctx.R4 = 0u;
                            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R4, 3522548213u);
                            ctx.Z = ctx.R0 - ctx.R10 == 0u;
                            if (!ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R4 = 2u;
                                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R4, 3522286065u);
                                ctx.Z = ctx.R0 - ctx.R9 == 0u;
                                if (ctx.Z)
                                    break;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        firstSearchDone: ;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // R2 == 6 means none of the six points matched this block.
                        ctx.Z = ctx.R2 - 6u == 0u;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                            // The byte at offset 3 of the structure that the word at this fixed
                            // address points to decides between the +76672 and +79188 tables for
                            // an unmatched block.
                            ctx.R0 = 33797228u;
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 671098880u);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 3u, 3490107398u);
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                // 76672 is 18 bytes, nine halfwords, below 76690, so this is the
                                // 3x3 table just before the matched-point one.
                                ctx.R1 = 76672u;
                                ctx.R0 = ctx.R3 + ctx.R1;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto firstOffsetChosen;
                            }
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                            ctx.R4 = 79188u;
                            ctx.R0 = ctx.R3 + ctx.R4;
                            ctx.R1 = ctx.R8;
                            ctx.R2 = ctx.R1 + ctx.R0;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto tilesSelected;
                        }
                        // A block that matches one of the six points uses the +76690 table.
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R2 = 76690u;
                        ctx.R0 = ctx.R3 + ctx.R2;
                        firstOffsetChosen: ;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R3 = ctx.R8;
                        ctx.R2 = ctx.R3 + ctx.R0;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto tilesSelected;
                    }
                }
                // Reached when sub_807049C returned nonzero or sub_8045AAC returned zero: the
                // source is base + 79188.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 3, 3, 0, 2);
                ctx.R0 = ctx.R5 << 1;
                ctx.R4 = 79188u;
                ctx.R0 += ctx.R4;
                ctx.R1 = ctx.R8;
                ctx.R2 = ctx.R1 + ctx.R0;
                ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 40u, 2467271439u);
                ctx.R3 += 1u;
                AGBModern.Memory.Write32(ctx.R13 + 60u, ctx.R3);
                ctx.R4 = ctx.R7 + 1u;
                AGBModern.Memory.Write32(ctx.R13 + 56u, ctx.R4);
                // R2 now points at the source halfword for the current sub-column and sub-row.
                tilesSelected: ;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R6 = 0u;
                // R6 counts rows 0 to 20 in this column.
                while (true)
                {
                    AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(8, 4, 6, 3, 3);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                    // Column and row are masked to 0..31 and the column is written back, so the
                    // grid wraps; destination = fixed base + 2 * column + 64 * row, e.g. column 5,
                    // row 3 gives base + 202.
                    ctx.R0 = 31u;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 48u, 2433519884u);
                    ctx.R1 &= ctx.R0;
                    AGBModern.Memory.Write32(ctx.R13 + 48u, ctx.R1);
                    ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 52u, 4718664u);
                    ctx.R3 &= ctx.R0;
                    ctx.R0 = ctx.R1 << 1;
                    ctx.R1 = ctx.R3 << 6;
                    ctx.R0 += ctx.R1;
                    ctx.R4 = 33734712u;
                    ctx.R0 += ctx.R4;
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R2, 839266822u);
                    AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    // Six bytes is three halfwords, one row down in the same column of the 3-wide
                    // block.
                    ctx.R2 += 6u;
                    ctx.R3 += 1u;
                    // The masked row plus 1 is saved, so the next row follows even after a wrap
                    // from 31 to 0.
                    AGBModern.Memory.Write32(ctx.R13 + 52u, ctx.R3);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 44u, 2416676875u);
                    ctx.R0 += 1u;
                    AGBModern.Memory.Write32(ctx.R13 + 44u, ctx.R0);
                    // R7 is set to the next row count here so the columnDone paths that skip
                    // advanceColumn still carry it.
                    ctx.R7 = ctx.R6 + 1u;
                    ctx.Z = ctx.R0 - 3u == 0u;
                    // While the sub-row has not reached 3 the same block continues and R2 is
                    // already correct.
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto columnDone;
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 3, 4, 1, 1);
                    ctx.R1 = 0u;
                    // On the fourth row of a block the sub-row resets to 0 and R9 moves to the
                    // next block row.
                    AGBModern.Memory.Write32(ctx.R13 + 44u, ctx.R1);
                    ctx.R2 = 1u;
                    ctx.R9 += ctx.R2;
                    // With the sub-row at 0 the block index is just the sub-column, so R5 is
                    // reloaded from sp+40.
                    ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 40u, 1179862611u);
                    ctx.R4 = ctx.R13 + 24u;
                    ctx.R3 = ctx.R10;
                    // Both halves of sp+24 are rewritten so the calls below see the new block
                    // coordinate.
                    AGBModern.Memory.Write16(ctx.R4, (ushort)ctx.R3);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R9;
                    AGBModern.Memory.Write16(ctx.R0 + 2u, (ushort)ctx.R1);
                    // The per-block source selection is repeated for the new block row, with the
                    // same flag and call rules as at the top of the column.
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 32u, 3491614749u);
                    ctx.Z = ctx.R2 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 28u, 1595432728u);
                        ctx.R4 = 0u;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R4, 3507540240u);
                        ctx.Z = ctx.R10 - ctx.R0 == 0u;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = 2u;
                            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R1, 3507278092u);
                            ctx.Z = ctx.R9 - ctx.R0 == 0u;
                            if (!ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                                // The sub-column from sp+40 equals R5 here, because the sub-row is
                                // 0.
                                ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 40u, 1258572548u);
                                ctx.R0 = ctx.R2 << 1;
                                ctx.R3 = 76690u;
                                ctx.R0 += ctx.R3;
                                ctx.R4 = ctx.R8;
                                ctx.R2 = ctx.R4 + ctx.R0;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto columnDone;
                            }
                        }
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                        ctx.R0 = ctx.R5 << 1;
                        ctx.R1 = 79188u;
                        ctx.R0 += ctx.R1;
                        ctx.R3 = ctx.R8;
                        ctx.R2 = ctx.R3 + ctx.R0;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // advanceColumn sets R7 to R6 + 1 again, the same value set earlier in
                        // this pass.
                        goto advanceColumn;
                    }
                    // R4 still holds the address of sp+24 from the coordinate rewrite above.
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 36u, 4029018149u);
                    ctx.N = (int)ctx.R4 < 0;
                    ctx.Z = ctx.R4 == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R1 = ctx.R4;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134523277u;
                    Funcs.sub_807049C(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134523276u))
                        return;

                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.Z = ctx.R0 == 0u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 36u, 4160485371u);
                        ctx.N = (int)ctx.R4 < 0;
                        ctx.Z = ctx.R4 == 0u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R1 = ctx.R4;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134523291u;
                        Funcs.sub_8045AAC(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134523290u))
                            return;

                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                            ctx.R2 = 0u;
                            ctx.R0 = ctx.R13;
                            ctx.R4 = 0u;
                            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R4, 4915275u);
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 40u, 1162888528u);
                            // R3 is twice the sub-column, the byte offset within the first row of
                            // the block.
                            ctx.R3 = ctx.R1 << 1;
                            ctx.Z = ctx.R0 - ctx.R10 == 0u;
                            if (!ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R0 = ctx.R13;
                                ctx.R4 = 2u;
                                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R4, 3490566157u);
                                ctx.Z = ctx.R0 - ctx.R9 == 0u;
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto secondSearchDone;
                                }
                            }
                            while (true)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                                ctx.R2 += 1u;
                                uint remaining = ctx.R2 - 5u;
                                ctx.N = (int)remaining < 0;
                                ctx.Z = remaining == 0u;
                                ctx.V = (int)((ctx.R2 ^ 5u) & (ctx.R2 ^ remaining)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                                ctx.R0 = ctx.R2 << 2;
                                ctx.R4 = ctx.R13;
                                ctx.R1 = ctx.R4 + ctx.R0;
                                ctx.R4 = 0u;
                                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R4, 3522548213u);
                                ctx.Z = ctx.R0 - ctx.R10 == 0u;
                                if (!ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    ctx.R4 = 2u;
                                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R4, 3522286065u);
                                    ctx.Z = ctx.R0 - ctx.R9 == 0u;
                                    if (ctx.Z)
                                        break;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            secondSearchDone: ;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // As in the first search, 6 means no point matched.
                            ctx.Z = ctx.R2 - 6u == 0u;
                            if (!ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                                ctx.R0 = 33797228u;
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 671098880u);
                                ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 3u, 3490172935u);
                                ctx.Z = ctx.R0 == 0u;
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                    // Unmatched with the byte set: the +76672 table.
                                    ctx.R1 = 76672u;
                                    ctx.R0 = ctx.R3 + ctx.R1;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto secondOffsetChosen;
                                }
                                // Unmatched with the byte clear: the +79188 table.
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                                ctx.R4 = 79188u;
                                ctx.R0 = ctx.R3 + ctx.R4;
                                ctx.R1 = ctx.R8;
                                ctx.R2 = ctx.R1 + ctx.R0;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto columnDone;
                            }
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            // A matched block uses the +76690 table.
                            ctx.R2 = 76690u;
                            ctx.R0 = ctx.R3 + ctx.R2;
                            secondOffsetChosen: ;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R3 = ctx.R8;
                            ctx.R2 = ctx.R3 + ctx.R0;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto columnDone;
                        }
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R0 = ctx.R5 << 1;
                    ctx.R4 = 79188u;
                    ctx.R0 += ctx.R4;
                    ctx.R1 = ctx.R8;
                    ctx.R2 = ctx.R1 + ctx.R0;
                    advanceColumn: ;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R7 = ctx.R6 + 1u;
                    columnDone: ;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R6 = ctx.R7;
                    // Signed greater-than against 20, so the loop stops once R6 would be 21, after
                    // rows 0 through 20.
                    uint rowsLeft = ctx.R6 - 20u;
                    ctx.N = (int)rowsLeft < 0;
                    ctx.Z = rowsLeft == 0u;
                    ctx.V = (int)((ctx.R6 ^ 20u) & (ctx.R6 ^ rowsLeft)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                // Moves to the next grid column; its wrap past 31 happens at the mask in the next
                // inner loop.
                ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 48u, 2450297356u);
                ctx.R2 += 1u;
                AGBModern.Memory.Write32(ctx.R13 + 48u, ctx.R2);
                // sp+40 takes the precomputed next sub-column; when it reaches 3 it resets to 0
                // and R10 moves to the next block column.
                ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 60u, 721627907u);
                AGBModern.Memory.Write32(ctx.R13 + 40u, ctx.R3);
                ctx.Z = ctx.R3 - 3u == 0u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    ctx.R4 = 0u;
                    AGBModern.Memory.Write32(ctx.R13 + 40u, ctx.R4);
                    ctx.R0 = 1u;
                    ctx.R10 += ctx.R0;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // sp+56 was set to the column index plus 1, and the loop stops when it exceeds 30,
                // so columns 0 through 30 (31 in all) are filled.
                ctx.R7 = LibRecomp.Loads.Word(ctx.R13 + 56u, 3691043840u);
                uint columnsLeft = ctx.R7 - 30u;
                ctx.N = (int)columnsLeft < 0;
                ctx.Z = columnsLeft == 0u;
                ctx.C = ctx.R7 >= 30u;
                ctx.V = (int)((ctx.R7 ^ 30u) & (ctx.R7 ^ columnsLeft)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Both loops are done; ScheduleBgTilemapCopy is called with R0 = 2.
            ctx.R0 = 2u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134523469u;
            Funcs.ScheduleBgTilemapCopy(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134523468u))
                return;

            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the 64-byte frame; the pops mirror the two pushes.
            ctx.R13 += 64u;
            uint popBase = ctx.R13;
            ctx.R3 = AGBModern.Memory.Read32(popBase, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(popBase + 4u, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(popBase + 8u, 1184974497u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popBase, 3);
            ctx.R13 = popBase + 12u;
            // The three words pushed from R5-R7 come back into R8-R10 in their original order.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            popBase = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popBase, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(popBase + 4u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(popBase + 8u, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(popBase + 12u, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 16u;
            popBase = ctx.R13;
            // The saved R14 is popped into R0 and used as the jump target, and the jump is charged
            // by whether its Thumb bit is set.
            ctx.R0 = AGBModern.Memory.Read32(popBase, 894711124u);
            ctx.R13 = popBase + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            uint targetAddress = target & ~1u;
            // A target equal to the entry return address is an ordinary return to the C# caller.
            if (targetAddress != returnAddress)
            {
                // The unsigned subtraction tests the range with one compare: a target below
                // functionStart wraps to a huge value and fails the < functionSize test.
                if (targetAddress - functionStart < functionSize)
                    throw LibRecomp.Recomp.JumpError(nameof(ChangeDungeonCameraPos), selfReturnAddr, target);
                // Any target outside this function's range is handed to IndirectJump.
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
