/*
 * Three routines that work on ARM-style registers and N, Z, C, V flags held in a RecompContext.
 * sub_804AA60 zeroes a block of 32 rows of 32 halfwords, calls ScheduleBgTilemapCopy with R0 = 2,
 * then clears one byte found through a word loaded from memory. sub_804AAAC visits each cell of a
 * 56 by 32 grid through GetTileMut and stores zero in the halfword at offset 4 of each result.
 * sub_804AAD4 resets a table of 32 records of 28 bytes, fills each record with the bounding box of
 * the grid cells carrying its id as read through GetTile, rescales those boxes by 24, and stores
 * the highest id plus one. All three add to the shared Cycles counter as they go, call
 * Recomp.HandleEvents whenever Cycles reaches NextEvent, save registers below R13, and end by
 * popping a return address and comparing it with R14 as captured on entry.
 */
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Zeroes 2048 bytes at 33730616 + 4096, calls ScheduleBgTilemapCopy with R0 = 2, and
        /// stores a zero byte at offset 98842 from the word loaded at 33797144. It needs R13 to
        /// point at writable stack memory and R14 to hold the return address.
        /// </summary>
        public static void sub_804AA60(RecompContext ctx)
        {
            // Bit 0 of R14 is masked off so that the check at the end matches a popped return
            // value whether or not that bit is set.
            uint returnAddress = ctx.R14 & ~1u;
            // Entry cost goes into Cycles first, and if Cycles has reached NextEvent, pending
            // events run before any register or memory work; the same check repeats at the top of
            // each loop.
            Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 at the lower address and R14 above it, then takes the sequential-store
            // saving back off Cycles.
            unsafe { uint sp = (uint)ctx.R13 - 8; Write32((sp), (uint)ctx.R4); Write32((sp + 4), (uint)ctx.R14); Cycles -= CPUTiming.SequentialSaving(sp, 2); }
            // R13 is lowered only after both stores; the epilogue pops R4 and then the return
            // address from this new R13.
            ctx.R13 = (uint)ctx.R13 - 8;
            ctx.R1 = (uint)0;
            ctx.R0 = (uint)33730616;
            ctx.R3 = (uint)0;
            ctx.R2 = (uint)128;
            // 128 << 5 = 4096, so R4 = 33730616 + 4096 = 33734712, the start of the cleared block.
            ctx.R2 = (uint)ctx.R2 << 5;
            ctx.R4 = (uint)ctx.R0 + (uint)ctx.R2;
            while (true)
            {
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                if (Cycles >= NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Row R1 starts R1 * 64 bytes into the block, and the added 62 points at its last
                // halfword. For row 1 the first write goes to 33734712 + 64 + 62 = 33734712 + 126.
                ctx.R0 = (uint)ctx.R1 << 6;
                // R1 is about to become the column counter, so the next row number is kept in R2.
                ctx.R2 = (uint)ctx.R1 + 1;
                ctx.R1 = (uint)31;
                ctx.R0 = (uint)ctx.R0 + (uint)ctx.R4;
                ctx.R0 = (uint)ctx.R0 + 62;
                while (true)
                {
                    Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    if (Cycles >= NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    { Write16(ctx.R0, (ushort)ctx.R3); }
                    // The pointer moves down one halfword per write, so each row is cleared from
                    // offset 62 down to offset 0.
                    ctx.R0 = (uint)ctx.R0 - 2;
                    ctx.R1 = (uint)ctx.R1 - 1;
                    {
                        // The counter is compared with zero. N != V means signed less-than, so the
                        // loop ends once R1 reaches -1, after the write at offset 0, which gives
                        // 32 writes per row.
                        uint tmp = (uint)(ctx.R1 - 0);
                        ctx.N = (int)tmp < 0;
                        ctx.V = (int)((uint)(ctx.R1 ^ 0) & (uint)(ctx.R1 ^ tmp)) < 0;
                    }
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    // This extra fetch cost is charged only when the loop goes round again, not on
                    // the path that exits.
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The row counter comes back from R2. The exit test !Z && N == V is signed
                // greater-than, so rows 0 through 31 are cleared: 32 rows of 64 bytes.
                ctx.R1 = (uint)ctx.R2;
                {
                    uint tmp = (uint)(ctx.R1 - 31);
                    ctx.N = (int)tmp < 0;
                    ctx.Z = tmp == 0;
                    ctx.C = ctx.R1 >= 31;
                    ctx.V = (int)((uint)(ctx.R1 ^ 31) & (uint)(ctx.R1 ^ tmp)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R4 is zeroed before the call, and its low byte is what the store after the call
            // writes.
            ctx.R4 = (uint)0;
            // N and Z are set as a flag-setting move of 2 would set them, which leaves both false.
            ctx.N = (int)2 < 0;
            ctx.Z = 2 == 0;
            ctx.R0 = (uint)2;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the odd value one above the address passed to TryResumeAt below, so
            // bit 0 is set like that of a return address.
            ctx.R14 = 134523537;
            Funcs.ScheduleBgTilemapCopy(ctx);
            // While Recomp.IsUnwinding is set, the rest runs only if TryResumeAt accepts this
            // point. Otherwise the routine returns at once, skipping the byte store and the stack
            // pops.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134523536)) { return; }
            Cycles += 5 + CPUTiming.ROMFetch(2, 3, 2, 4, 1);
            ctx.R0 = (uint)33797144;
            // Loads the word at 33797144. The add of 98842 then sets C on unsigned wraparound and
            // V on signed overflow, and the low byte of R4 is stored at the sum.
            ctx.R0 = Word(ctx.R0, 406853696u);
            ctx.R1 = (uint)98842;
            unchecked
            {
                {
                    uint first = (uint)ctx.R0;
                    uint second = (uint)ctx.R1;
                    uint result = first + second;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < first;
                    ctx.V = (int)((first ^ result) & (second ^ result)) < 0;
                    ctx.R0 = (uint)result;
                }
                { Write8((ctx.R0), (byte)ctx.R4); }
            }
            // Pops saved R4 and then the saved return address into R0, which leaves R13 back at
            // its value on entry.
            ctx.R4 = Read32((ctx.R13), 1191200512u);
            ctx.R13 = (uint)ctx.R13 + 4;
            ctx.R0 = Read32((ctx.R13), 2956505144u);
            ctx.R13 = (uint)ctx.R13 + 4;
            {
                uint target = (uint)ctx.R0;
                Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                uint returnTarget = target & ~1u;
                // A popped target equal to the entry return address is a normal return.
                if (returnTarget == returnAddress)
                {
                    // The function is about to return.
                    return;
                }
                // Any other target inside this routine's own address range raises
                // Recomp.JumpError. A target outside that range is handed to Recomp.IndirectJump.
                if (returnTarget >= 0x0804AA62u && returnTarget < 0x0804AAAC)
                { throw Recomp.JumpError("sub_804AA60", 0x0804AA9Eu, target);}
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Calls GetTileMut for every column 0 to 55 of every row 0 to 31, 1792 calls, with the
        /// column in R0 and the row in R1. It writes R7, which stays zero, to the halfword at
        /// offset 4 of the address GetTileMut returns in R0.
        /// </summary>
        public static void sub_804AAAC(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Saves R4 to R7 and R14 as five words, lowest register at the lowest address; R4 to
            // R7 carry loop state across the calls.
            unsafe { uint sp = (uint)ctx.R13 - 20; Write32((sp), (uint)ctx.R4); Write32((sp + 4), (uint)ctx.R5); Write32((sp + 8), (uint)ctx.R6); Write32((sp + 12), (uint)ctx.R7); Write32((sp + 16), (uint)ctx.R14); Cycles -= CPUTiming.SequentialSaving(sp, 5); }
            ctx.R13 = (uint)ctx.R13 - 20;
            ctx.R5 = (uint)0;
            // R7 is the value stored into every cell, and nothing in the loops changes it.
            ctx.R7 = (uint)0;
            while (true)
            {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Cycles >= NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R4 = (uint)0;
                // R6 holds the next row number, and the outer loop copies it back into R5 once the
                // row is done.
                ctx.R6 = (uint)ctx.R5 + 1;
                while (true)
                {
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Cycles >= NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = (uint)ctx.R4;
                    {
                        // A flag-setting add of zero copies the row number into R1 as the second
                        // argument.
                        uint tmp = (uint)((uint)ctx.R5 + (uint)0);
                        ctx.N = (int)tmp < 0;
                        ctx.Z = tmp == 0;
                        ctx.C = tmp < ctx.R5;
                        ctx.V = (int)((uint)(ctx.R5 ^ tmp) & (uint)(0 ^ tmp)) < 0;
                        ctx.R1 = (uint)tmp;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The odd return value in R14 and the TryResumeAt check after the call follow
                    // the same pattern as in sub_804AA60.
                    ctx.R14 = 134523583;
                    Funcs.GetTileMut(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134523582)) { return; }
                    Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    { Write16((ctx.R0 + 4), (ushort)ctx.R7); }
                    // The column counter rises after each store, and the signed greater-than test
                    // ends the row after column 55, 56 columns in all.
                    ctx.R4 = (uint)ctx.R4 + 1;
                    {
                        uint tmp = (uint)(ctx.R4 - 55);
                        ctx.N = (int)tmp < 0;
                        ctx.Z = tmp == 0;
                        ctx.V = (int)((uint)(ctx.R4 ^ 55) & (uint)(ctx.R4 ^ tmp)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Rows advance from R6, and the signed greater-than test against 31 stops after
                // row 31.
                ctx.R5 = (uint)ctx.R6;
                {
                    uint tmp = (uint)(ctx.R5 - 31);
                    ctx.N = (int)tmp < 0;
                    ctx.Z = tmp == 0;
                    ctx.C = ctx.R5 >= 31;
                    ctx.V = (int)((uint)(ctx.R5 ^ 31) & (uint)(ctx.R5 ^ tmp)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4 to R7 from four consecutive words, then pops the return address into R0
            // for the check below.
            ctx.R4 = Read32((ctx.R13), 1191200512u);
            ctx.R5 = Read32((ctx.R13 + 4), 1191200512u);
            ctx.R6 = Read32((ctx.R13 + 8), 1191200512u);
            ctx.R7 = Read32((ctx.R13 + 12), 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = (uint)ctx.R13 + 16;
            ctx.R0 = Read32((ctx.R13), 0);
            ctx.R13 = (uint)ctx.R13 + 4;
            {
                uint target = (uint)ctx.R0;
                Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                uint returnTarget = target & ~1u;
                // A matching return address means a normal return. Other targets inside this
                // routine raise JumpError, and targets outside it go to IndirectJump.
                if (returnTarget == returnAddress)
                {
                    // The function is about to return.
                    return;
                }
                if (returnTarget >= 0x0804AAAEu && returnTarget < 0x0804AAD2)
                { throw Recomp.JumpError("sub_804AAAC", 0x0804AAD0u, target);}
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Resets 32 records of 28 bytes at offset 66756 from the word at 33797144, scans a 56 by
        /// 32 grid through GetTile to fill each record's bounding box, rescales the boxes, and
        /// writes the highest id plus one at offset 66752. R8 and R9 serve as scratch and are
        /// restored from the stack before the return.
        /// </summary>
        public static void sub_804AAD4(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 3 + CPUTiming.ROMFetch(6, 5, 3, 2, 1);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            unsafe { uint sp = (uint)ctx.R13 - 20; Write32((sp), (uint)ctx.R4); Write32((sp + 4), (uint)ctx.R5); Write32((sp + 8), (uint)ctx.R6); Write32((sp + 12), (uint)ctx.R7); Write32((sp + 16), (uint)ctx.R14); Cycles -= CPUTiming.SequentialSaving(sp, 5); }
            ctx.R13 = (uint)ctx.R13 - 20;
            // R9 and R8 are copied into R7 and R6 so that they can be pushed as a second pair
            // below the first five words; the epilogue pops this pair first.
            ctx.R7 = (uint)ctx.R9;
            ctx.R6 = (uint)ctx.R8;
            unsafe { uint sp = (uint)ctx.R13 - 8; Write32((sp), (uint)ctx.R6); Write32((sp + 4), (uint)ctx.R7); Cycles -= CPUTiming.SequentialSaving(sp, 2); }
            ctx.R13 = (uint)ctx.R13 - 8;
            ctx.R4 = (uint)33797144;
            ctx.R0 = (uint)0;
            ctx.R8 = (uint)ctx.R0;
            // 9999 and 55537 are the starting box bounds. Read back through SignedHalfword, 55537
            // is 55537 - 65536 = -9999, so any grid coordinate compares below 9999 and above
            // -9999.
            ctx.R6 = (uint)9999;
            ctx.R5 = (uint)55537;
            ctx.R2 = (uint)0;
            // R3 counts records down from 31 to 0, 32 in all, while R2 steps 28 bytes per record.
            ctx.R3 = (uint)31;
            while (true)
            {
                Cycles += 6 + CPUTiming.ROMFetch(11, 9, 9, 3, 3);
                if (Cycles >= NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // The base word is reloaded before each store. For record k the fields start at
                // base + 28 * k + 66756; record 2 starts at base + 66812.
                ctx.R0 = Word(ctx.R4, 1229474120u);
                ctx.R0 = (uint)ctx.R0 + (uint)ctx.R2;
                ctx.R1 = (uint)66756;
                ctx.R0 = (uint)ctx.R0 + (uint)ctx.R1;
                // R7 takes R8, which was set to zero above, so bytes 0 and 1 of each record are
                // cleared.
                ctx.R7 = (uint)ctx.R8;
                { Write8((ctx.R0), (byte)ctx.R7); }
                ctx.R0 = Word(ctx.R4, 822161665u);
                ctx.R0 = (uint)ctx.R0 + (uint)ctx.R2;
                ctx.R1 = (uint)ctx.R1 + 1;
                ctx.R0 = (uint)ctx.R0 + (uint)ctx.R1;
                { Write8((ctx.R0), (byte)ctx.R7); }
                ctx.R0 = Word(ctx.R4, 1329811267u);
                ctx.R0 = (uint)ctx.R0 + (uint)ctx.R2;
                // The halfwords at record offsets 2 and 4 get 9999, and those at offsets 6 and 8
                // get 55537. These offsets are 66758, 66760, 66762 and 66764 minus 66756.
                ctx.R7 = (uint)66758;
                ctx.R1 = (uint)ctx.R0 + (uint)ctx.R7;
                { Write16((ctx.R1), (ushort)ctx.R6); }
                ctx.R7 = (uint)ctx.R7 + 2;
                ctx.R1 = (uint)ctx.R0 + (uint)ctx.R7;
                { Write16((ctx.R1), (ushort)ctx.R6); }
                ctx.R7 = (uint)ctx.R7 + 2;
                ctx.R1 = (uint)ctx.R0 + (uint)ctx.R7;
                { Write16((ctx.R1), (ushort)ctx.R5); }
                ctx.R1 = (uint)66764;
                ctx.R0 = (uint)ctx.R0 + (uint)ctx.R1;
                { Write16((ctx.R0), (ushort)ctx.R5); }
                ctx.R2 = (uint)ctx.R2 + 28;
                // The counter is decremented and tested with signed less-than against zero, so the
                // loop ends after record 0 has been written.
                ctx.R3 = (uint)ctx.R3 - 1;
                {
                    uint tmp = (uint)(ctx.R3 - 0);
                    ctx.N = (int)tmp < 0;
                    ctx.V = (int)((uint)(ctx.R3 ^ 0) & (uint)(ctx.R3 ^ tmp)) < 0;
                }
                if (ctx.N != ctx.V)
                {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R4 = (uint)0;
            // R9 tracks the highest id seen and starts at zero. R8 keeps 33797144 because R7 is
            // reused as a scratch offset inside the scan.
            ctx.R9 = (uint)ctx.R4;
            ctx.R6 = (uint)0;
            ctx.R7 = (uint)33797144;
            ctx.R8 = (uint)ctx.R7;
            while (true)
            {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Cycles >= NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R4 = (uint)0;
                // R5 = row + 1 serves both as the next row number and as the exclusive row bound
                // compared at offset 8.
                ctx.R5 = (uint)ctx.R6 + 1;
                while (true)
                {
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Cycles >= NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = (uint)ctx.R4;
                    {
                        uint tmp = (uint)((uint)ctx.R6 + (uint)0);
                        ctx.N = (int)tmp < 0;
                        ctx.Z = tmp == 0;
                        ctx.C = tmp < ctx.R6;
                        ctx.V = (int)((uint)(ctx.R6 ^ tmp) & (uint)(0 ^ tmp)) < 0;
                        ctx.R1 = (uint)tmp;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Column in R0 and row in R1 go to GetTile, with the same return-address and
                    // unwinding handling as the other calls.
                    ctx.R14 = 134523707;
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134523706)) { return; }
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // Byte 9 of the returned cell is its id, and 255 skips every update. R3 =
                    // column + 1 is computed before the test so that both paths advance the column
                    // from it.
                    ctx.R2 = Read8((ctx.R0 + 9), 721365759u);
                    ctx.R3 = (uint)ctx.R4 + 1;
                    {
                        uint tmp = (uint)(ctx.R2 - 255);
                        ctx.Z = tmp == 0;
                    }
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 3 + CPUTiming.ROMFetch(7, 2, 4, 0, 3);
                        // (id << 3) - id is 7 * id, and << 2 makes it 28 * id, the record offset;
                        // id 2 gives 56, so the record is at base + 66812.
                        ctx.R0 = (uint)ctx.R2 << 3;
                        ctx.R0 = (uint)ctx.R0 - (uint)ctx.R2;
                        ctx.R0 = (uint)ctx.R0 << 2;
                        ctx.R1 = (uint)66756;
                        ctx.R0 = (uint)ctx.R0 + (uint)ctx.R1;
                        ctx.R7 = (uint)ctx.R8;
                        ctx.R1 = Word(ctx.R7, 536944641u);
                        ctx.R1 = (uint)ctx.R1 + (uint)ctx.R0;
                        // Byte 0 is set to 1 to mark the record as used; the final loop skips
                        // records whose byte 0 is still zero.
                        ctx.R0 = (uint)1;
                        { Write8((ctx.R1), (byte)ctx.R0); }
                        ctx.R7 = (uint)2;
                        // R4 still holds the column here. The branch skips on Z or N != V, which
                        // is signed <=, so offset 2 ends up holding the smallest column seen.
                        ctx.R0 = SignedHalfword((ctx.R1 + ctx.R7), 3707821312u);
                        {
                            uint tmp = (uint)(ctx.R0 - ctx.R4);
                            ctx.N = (int)tmp < 0;
                            ctx.Z = tmp == 0;
                            ctx.V = (int)((uint)(ctx.R0 ^ ctx.R4) & (uint)(ctx.R0 ^ tmp)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            { Write16((ctx.R1 + 2), (ushort)ctx.R4); }
                        }
                        Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // R4 is overwritten with offset 4, which ends its use as the column.
                        // Offset 4 keeps the smallest row, compared against R6.
                        ctx.R4 = (uint)4;
                        ctx.R0 = SignedHalfword((ctx.R1 + ctx.R4), 3707821312u);
                        {
                            uint tmp = (uint)(ctx.R0 - ctx.R6);
                            ctx.N = (int)tmp < 0;
                            ctx.Z = tmp == 0;
                            ctx.V = (int)((uint)(ctx.R0 ^ ctx.R6) & (uint)(ctx.R0 ^ tmp)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            { Write16((ctx.R1 + 4), (ushort)ctx.R6); }
                        }
                        Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R7 = (uint)6;
                        // Offset 6 is replaced only when it is signed less than R3 (N != V), so it
                        // ends up holding the largest column + 1. A lone cell at column 3 leaves 4
                        // there.
                        ctx.R0 = SignedHalfword((ctx.R1 + ctx.R7), 3657488896u);
                        {
                            uint tmp = (uint)(ctx.R0 - ctx.R3);
                            ctx.N = (int)tmp < 0;
                            ctx.V = (int)((uint)(ctx.R0 ^ ctx.R3) & (uint)(ctx.R0 ^ tmp)) < 0;
                        }
                        if (ctx.N == ctx.V)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            { Write16((ctx.R1 + 6), (ushort)ctx.R3); }
                        }
                        Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R4 = (uint)8;
                        // Offset 8 keeps the largest row + 1 in the same way, compared against R5.
                        ctx.R0 = SignedHalfword((ctx.R1 + ctx.R4), 3657488896u);
                        {
                            uint tmp = (uint)(ctx.R0 - ctx.R5);
                            ctx.N = (int)tmp < 0;
                            ctx.V = (int)((uint)(ctx.R0 ^ ctx.R5) & (uint)(ctx.R0 ^ tmp)) < 0;
                        }
                        if (ctx.N == ctx.V)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            { Write16((ctx.R1 + 8), (ushort)ctx.R5); }
                        }
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // R9 takes the id when R9 is signed less than it, so after the scan R9
                            // holds the highest id seen, or 0 if every cell read 255.
                            uint tmp = (uint)(ctx.R9 - ctx.R2);
                            ctx.N = (int)tmp < 0;
                            ctx.V = (int)((uint)(ctx.R9 ^ ctx.R2) & (uint)(ctx.R9 ^ tmp)) < 0;
                        }
                        if (ctx.N == ctx.V)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R9 = (uint)ctx.R2;
                        }
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The column advances from R3, not R4, because R4 was reused as an offset in
                    // the branch; the signed greater-than test stops after column 55.
                    ctx.R4 = (uint)ctx.R3;
                    {
                        uint tmp = (uint)(ctx.R4 - 55);
                        ctx.N = (int)tmp < 0;
                        ctx.Z = tmp == 0;
                        ctx.V = (int)((uint)(ctx.R4 ^ 55) & (uint)(ctx.R4 ^ tmp)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Rows advance from R5, and the scan stops after row 31.
                ctx.R6 = (uint)ctx.R5;
                {
                    uint tmp = (uint)(ctx.R6 - 31);
                    ctx.N = (int)tmp < 0;
                    ctx.Z = tmp == 0;
                    ctx.V = (int)((uint)(ctx.R6 ^ 31) & (uint)(ctx.R6 ^ tmp)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
            ctx.R7 = (uint)33797144;
            ctx.R8 = (uint)ctx.R7;
            // R5 = highest id + 1 is kept for the final store. R6 holds 33797144 for reloading the
            // base word, and R4 steps 28 bytes per record.
            ctx.R5 = (uint)ctx.R9;
            ctx.R5 = (uint)ctx.R5 + 1;
            ctx.R6 = (uint)ctx.R8;
            ctx.R4 = (uint)0;
            ctx.R3 = (uint)31;
            while (true)
            {
                Cycles += 3 + CPUTiming.ROMFetch(2, 1, 3, 0, 3);
                if (Cycles >= NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = (uint)66756;
                ctx.R0 = (uint)ctx.R4 + (uint)ctx.R1;
                ctx.R1 = Word(ctx.R6, 2014345232u);
                ctx.R2 = (uint)ctx.R1 + (uint)ctx.R0;
                // Only records whose byte 0 was set during the scan are converted.
                ctx.R0 = Read8((ctx.R2), 3491483675u);
                {
                    uint tmp = (uint)(ctx.R0 - 0);
                    ctx.Z = tmp == 0;
                }
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 4 + CPUTiming.ROMFetch(13, 4, 7, 0, 4);
                    ctx.R7 = (uint)2;
                    // Each bound v becomes ((v << 1) + v) << 3, which is 24 * v, after subtracting
                    // 1 for the low bounds and adding 1 for the high ones. Column bounds 3 and 4
                    // give (3 - 1) * 24 = 48 at offset 12 and (4 + 1) * 24 = 120 at offset 20.
                    ctx.R1 = SignedHalfword((ctx.R2 + ctx.R7), 4718664u);
                    ctx.R1 = (uint)ctx.R1 - 1;
                    ctx.R0 = (uint)ctx.R1 << 1;
                    ctx.R0 = (uint)ctx.R0 + (uint)ctx.R1;
                    ctx.R0 = (uint)ctx.R0 << 3;
                    { Write32((ctx.R2 + 12), (uint)ctx.R0); }
                    ctx.R0 = (uint)4;
                    // The smallest row at offset 4 goes through the same (v - 1) * 24 step into
                    // the word at offset 16.
                    ctx.R1 = SignedHalfword((ctx.R2 + ctx.R0), 4718664u);
                    ctx.R1 = (uint)ctx.R1 - 1;
                    ctx.R0 = (uint)ctx.R1 << 1;
                    ctx.R0 = (uint)ctx.R0 + (uint)ctx.R1;
                    ctx.R0 = (uint)ctx.R0 << 3;
                    { Write32((ctx.R2 + 16), (uint)ctx.R0); }
                    ctx.R7 = (uint)6;
                    // The exclusive bounds at offsets 6 and 8 are raised by one before scaling,
                    // and the results go to the words at offsets 20 and 24.
                    ctx.R1 = SignedHalfword((ctx.R2 + ctx.R7), 4718664u);
                    ctx.R1 = (uint)ctx.R1 + 1;
                    ctx.R0 = (uint)ctx.R1 << 1;
                    ctx.R0 = (uint)ctx.R0 + (uint)ctx.R1;
                    ctx.R0 = (uint)ctx.R0 << 3;
                    { Write32((ctx.R2 + 20), (uint)ctx.R0); }
                    ctx.R0 = (uint)8;
                    ctx.R1 = SignedHalfword((ctx.R2 + ctx.R0), 4718664u);
                    ctx.R1 = (uint)ctx.R1 + 1;
                    ctx.R0 = (uint)ctx.R1 << 1;
                    ctx.R0 = (uint)ctx.R0 + (uint)ctx.R1;
                    ctx.R0 = (uint)ctx.R0 << 3;
                    { Write32((ctx.R2 + 24), (uint)ctx.R0); }
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 = (uint)ctx.R4 + 28;
                // The same 31-to-0 countdown as in the reset loop covers all 32 records.
                ctx.R3 = (uint)ctx.R3 - 1;
                {
                    uint tmp = (uint)(ctx.R3 - 0);
                    ctx.N = (int)tmp < 0;
                    ctx.V = (int)((uint)(ctx.R3 ^ 0) & (uint)(ctx.R3 ^ tmp)) < 0;
                }
                if (ctx.N != ctx.V)
                {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 5 + CPUTiming.ROMFetch(3, 2, 3, 3, 2);
            ctx.R1 = (uint)ctx.R8;
            // The low byte of highest id + 1 goes to offset 66752 from the base word: ids 0 and 2
            // give 3, and a grid with no ids gives 1.
            ctx.R0 = Word(ctx.R1, 419436800u);
            ctx.R4 = (uint)66752;
            unchecked
            {
                {
                    uint first = (uint)ctx.R0;
                    uint second = (uint)ctx.R4;
                    uint result = first + second;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < first;
                    ctx.V = (int)((first ^ result) & (second ^ result)) < 0;
                    ctx.R0 = (uint)result;
                }
                { Write8((ctx.R0), (byte)ctx.R5); }
            }
            // The pair pushed last is popped first into R3 and R4 and copied back into R8 and R9,
            // which restores their values from entry.
            ctx.R3 = Read32((ctx.R13), 1184974497u);
            ctx.R4 = Read32((ctx.R13 + 4), 1184974497u);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = (uint)ctx.R13 + 8;
            ctx.R8 = (uint)ctx.R3;
            ctx.R9 = (uint)ctx.R4;
            // Restores R4 to R7, then pops the return address into R0.
            ctx.R4 = Read32((ctx.R13), 1191200512u);
            ctx.R5 = Read32((ctx.R13 + 4), 1191200512u);
            ctx.R6 = Read32((ctx.R13 + 8), 1191200512u);
            ctx.R7 = Read32((ctx.R13 + 12), 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = (uint)ctx.R13 + 16;
            ctx.R0 = Read32((ctx.R13), 0);
            ctx.R13 = (uint)ctx.R13 + 4;
            {
                uint target = (uint)ctx.R0;
                Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                uint returnTarget = target & ~1u;
                // A matching return address means a normal return. Other targets inside this
                // routine raise JumpError, and targets outside it go to IndirectJump.
                if (returnTarget == returnAddress)
                {
                    // The function is about to return.
                    return;
                }
                if (returnTarget >= 0x0804AAD6u && returnTarget < 0x0804AC20)
                { throw Recomp.JumpError("sub_804AAD4", 0x0804AC00u, target);}
                Recomp.IndirectJump(ctx, target);
            }
        }

    }
}
