/*
 * Three guest routines run as C# over a shared RecompContext register file and guest memory. Two
 * of them scan halfword tables, found through a pointer loaded from one fixed address, against a
 * value returned by DungeonRandInt; the third copies a run of eight-byte entries into a caller
 * buffer. Each routine pushes the registers it changes onto the guest stack at R13, takes
 * arguments and gives its result in R0 and R1, and adds fetch costs to Scheduler.Cycles. Whenever
 * that count reaches Scheduler.NextEvent, it calls Recomp.HandleEvents. Calls to other routines
 * set R14 first and check for unwinding after. On exit the saved R14 is popped into R1 and either
 * returned on or passed to Recomp.IndirectJump.
 */
using System;
using LibRecomp;
using static LibRecomp.Loads;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Scans 20 unsigned halfwords and returns in R0 the index of the first nonzero entry that
        /// is not below the DungeonRandInt result, or 16 if no entry qualifies. Example: a result
        /// of 5000 against entries 0, 3000, 7000 gives index 2. Entry 0 is zero, and 3000 is below
        /// 5000.
        /// </summary>
        public static void GetRandomFloorTrap(RecompContext ctx) {
            // Keeps the entry R14 with bit 0 cleared, so the epilogue can tell a plain return from
            // any other popped target.
            uint lr = ctx.R14 & ~1u;
            // Each block adds its fetch cost first; pending events run before the block's work
            // once the count reaches NextEvent.
            Scheduler.Cycles += 1 + 0 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4 and R14. R4 is reused below and must come back unchanged for the caller,
            // and the saved R14 is what the epilogue pops as the return target.
            ctx.R13 -= 8;
            Write32(ctx.R13 + 0, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R14);
            // The two stores are consecutive, so the saving reported by SequentialSaving is taken
            // back off the count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            // 10000 is the argument for DungeonRandInt, and its result comes back in R0.
            ctx.R0 = 10000;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set before the call, and the value later given to TryResumeAt is this same
            // number with bit 0 clear.
            ctx.R14 = 134469381;
            DungeonRandInt(ctx);
            // If the call left the context unwinding and resuming at this point is refused, the
            // method returns at once.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134469380)) { return; }
            Scheduler.Cycles += 2 + 1 + CPUTiming.ROMFetch(4, 2, 1, 2, 1);
            // R3 keeps the DungeonRandInt result for every comparison, because R0 is reused for
            // each table load. R2 counts the entry index from 0.
            ctx.R3 = ctx.R0;
            ctx.R2 = 0;
            ctx.R0 = 33797144;
            // R0 now holds the pointer stored at the fixed address; the table starts 118128 bytes
            // past it.
            ctx.R0 = Word(ctx.R0, 419502337);
            ctx.R4 = 118128;
            ctx.R1 = ctx.R0 + ctx.R4;
            while (true) {
                Scheduler.Cycles += 1 + 0 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Entries are zero-extended, so the signed compare below sees values 0 to 65535.
                ctx.R0 = Halfword(ctx.R1, 3490369546);
                {
                    {
                        uint reg = ctx.R0;
                        ctx.Z = reg == 0;
                    }
                }
                // A zero entry is skipped whatever the roll is.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint reg = ctx.R0;
                        uint val = ctx.R3;
                        uint result = reg - val;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((reg ^ val) & (reg ^ result)) < 0;
                    }
                    // N != V after the subtraction means entry < roll as signed numbers, so the
                    // scan moves on.
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // The shift pair keeps the low byte of the index, which is at most 19
                        // here, and that byte is returned in R0.
                        ctx.R0 = ctx.R2 << 24;
                        {
                            uint reg = ctx.R0;
                            uint result = reg >> 24;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = (reg & 0x800000u) != 0;
                            ctx.R0 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 += 2;
                ctx.R2 += 1;
                {
                    {
                        uint reg = ctx.R2;
                        uint val = 19u;
                        uint result = reg - val;
                        ctx.Z = result == 0;
                        ctx.N = (int)result < 0;
                        ctx.C = reg >= val;
                        ctx.V = (int)((reg ^ val) & (reg ^ result)) < 0;
                    }
                }
                // Leaves the loop once R2 > 19 as a signed number, so indices 0 through 19 are
                // tried: 20 entries.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // No entry qualified, so 16 is returned.
            ctx.R0 = 16;
            {
                {
                    uint reg = ctx.R0;
                    ctx.Z = reg == 0;
                    ctx.N = (int)reg < 0;
                }
            }
            L0:
            Scheduler.Cycles += 2 + 0 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4, then pops the saved R14 into R1 as the return target.
            ctx.R4 = Read32(ctx.R13, 1191724808);
            ctx.R13 += 4;
            ctx.R1 = Read32(ctx.R13, 3052451312);
            ctx.R13 += 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // A popped target equal to the entry lr, ignoring bit 0, is a normal return.
            // Otherwise, a target inside the fixed window checked next raises Recomp.JumpError.
            // Any other target is handed to Recomp.IndirectJump, and this method returns.
            if ((ctx.R1 & ~1u) != lr) {
                if ((ctx.R1 & ~1u) - 134469374u < 62u) {
                    throw Recomp.JumpError("GetRandomFloorTrap", 134469434u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
                return;
            }
            return;
        }
        /// <summary>
        /// Makes a two-stage pick for the row given in R0. A first roll is matched against 12
        /// signed halfwords to choose a category index. If none is chosen, the result is 105.
        /// Otherwise a second roll is matched against 240 signed halfwords, counting only indices
        /// that GetItemCategory maps to the chosen category. The first such index with a nonzero
        /// entry not below the roll is returned in R0, or 105 if none matches.
        /// </summary>
        public static void GetRandomFloorItem(RecompContext ctx) {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + 0 + CPUTiming.ROMFetch(2, 3, 4, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4 to R7 and R14, then pushes R8 by way of R7. R8 carries the chosen category
            // across both calls.
            ctx.R13 -= 20;
            Write32(ctx.R13 + 0, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R6);
            Write32(ctx.R13 + 12, ctx.R7);
            Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            ctx.R7 = ctx.R8;
            ctx.R13 -= 4;
            Write32(ctx.R13, ctx.R7);
            // Reserves 8 bytes of scratch where R1 and R2 are kept across GetItemCategory.
            ctx.R13 -= 8;
            {
                {
                    // R4 keeps the row argument for both table scans, since R0 is overwritten by
                    // the call.
                    uint reg = ctx.R0;
                    uint val = 0u;
                    uint result = reg + val;
                    ctx.Z = result == 0;
                    ctx.C = result < reg;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((reg ^ result) & (val ^ result)) < 0;
                    ctx.R4 = result;
                }
            }
            ctx.R0 = 10000;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134469453;
            DungeonRandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134469452)) { return; }
            Scheduler.Cycles += 2 + 1 + CPUTiming.ROMFetch(10, 2, 2, 1, 2);
            ctx.R7 = ctx.R0;
            // R8 = 12 means no category chosen. A valid index from the first scan is 0 to 11, so
            // 12 cannot collide with one.
            ctx.R0 = 12;
            ctx.R8 = ctx.R0;
            ctx.R6 = 0;
            ctx.R0 = 33797144;
            ctx.R2 = Word(ctx.R0, 453516040);
            // Row offset is R4 * 504: R1 = 64·R4, then R0 = 63·R4, shifted left by 3. Example: row
            // 2 gives 1008 bytes, so the first table sits at pointer + 116112 + 1008. R5 keeps
            // 64·R4 for the second stage.
            ctx.R1 = ctx.R4 << 6;
            ctx.R0 = ctx.R1 - ctx.R4;
            ctx.R5 = ctx.R1;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = 116112;
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R1 = ctx.R0 + ctx.R2;
            while (true) {
                Scheduler.Cycles += 1 + 0 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R2 = 0;
                // Loads sign-extended here, unlike GetRandomFloorTrap, so entries with bit 15 set
                // compare as negative.
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 3489779713);
                {
                    {
                        uint reg = ctx.R0;
                        ctx.Z = reg == 0;
                    }
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint reg = ctx.R0;
                        uint val = ctx.R7;
                        uint result = reg - val;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((reg ^ val) & (reg ^ result)) < 0;
                    }
                    // N == V means entry >= roll as signed numbers, which selects this index.
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 += 2;
                ctx.R6 += 1;
                {
                    {
                        uint reg = ctx.R6;
                        uint val = 11u;
                        uint result = reg - val;
                        ctx.Z = result == 0;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((reg ^ val) & (reg ^ result)) < 0;
                    }
                }
                // Exits after index 11, so 12 entries are tried.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            L0:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // R8 still equal to 12 leads to L4, which returns 105. Any chosen category leads to
            // the second scan at L3.
            ctx.R0 = ctx.R8;
            {
                {
                    uint reg = ctx.R0;
                    uint val = 12u;
                    uint result = reg - val;
                    ctx.Z = result == 0;
                    ctx.N = (int)result < 0;
                    ctx.C = reg >= val;
                    ctx.V = (int)((reg ^ val) & (reg ^ result)) < 0;
                }
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
            L1:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The low byte of the matching index becomes the chosen category in R8.
            ctx.R0 = ctx.R6 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R8 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L0;
            L2:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                {
                    // R5 holds the matched item index; copying it to R0 returns it.
                    uint reg = ctx.R5;
                    uint val = 0u;
                    uint result = reg + val;
                    ctx.Z = result == 0;
                    ctx.C = result < reg;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((reg ^ result) & (val ^ result)) < 0;
                    ctx.R0 = result;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L5;
            L3:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // A second DungeonRandInt roll replaces the first one in R7.
            ctx.R0 = 10000;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134469539;
            DungeonRandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134469538)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 0, 2);
            ctx.R7 = ctx.R0;
            ctx.R6 = 0;
            ctx.R2 = 33797144;
            // R5 - R4 = 63·R4, and shifting by 3 gives the same 504-byte row offset in R4. R4 now
            // also serves as a byte cursor that moves 2 per entry. 116136 is 24 bytes (12
            // halfwords) past the first table's start, and 24 + 240·2 = 504, so the two tables
            // fill the row exactly.
            ctx.R0 = ctx.R5 - ctx.R4;
            ctx.R1 = 116136;
            ctx.R4 = ctx.R0 << 3;
            while (true) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The base pointer is read again from the fixed address on every pass and after
                // the call, because no register keeps it.
                ctx.R0 = Word(ctx.R2, 419436800);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.R3 = 0;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R3, 3490959379);
                {
                    {
                        uint reg = ctx.R0;
                        ctx.Z = reg == 0;
                    }
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // R5 and R0 get the low byte of the index; R0 is the argument to
                    // GetItemCategory.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 2, 1, 0);
                    ctx.R0 = ctx.R6 << 24;
                    ctx.R5 = ctx.R0 >> 24;
                    {
                        uint reg = ctx.R5;
                        uint val = 0u;
                        uint result = reg + val;
                        ctx.Z = result == 0;
                        ctx.C = result < reg;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((reg ^ result) & (val ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    {
                        // R1 and R2 are parked in the scratch slots because under the ARM calling
                        // convention the callee may change R0 to R3.
                        Write32(ctx.R13, ctx.R1);
                        Write32(ctx.R13 + 4, ctx.R2);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134469579;
                    GetItemCategory(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134469578)) { return; }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                    // Only the low byte of the returned category is compared with R8.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    ctx.R1 = Word(ctx.R13, 1161839936);
                    ctx.R2 = Word(ctx.R13 + 4, 3506884870);
                    {
                        {
                            uint reg = ctx.R0;
                            uint val = ctx.R8;
                            uint result = reg - val;
                            ctx.Z = result == 0;
                        }
                    }
                    // Entries in other categories are skipped without comparing their values.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        // The same entry is loaded again, since R0 now holds the category.
                        ctx.R0 = Word(ctx.R2, 419436800);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R3 = 0;
                        ctx.R0 = SignedHalfword(ctx.R0 + ctx.R3, 3671710425);
                        {
                            {
                                uint reg = ctx.R0;
                                uint val = ctx.R7;
                                uint result = reg - val;
                                ctx.N = (int)result < 0;
                                ctx.V = (int)((reg ^ val) & (reg ^ result)) < 0;
                            }
                        }
                        // An entry >= roll picks this index and goes to L2.
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 += 2;
                ctx.R6 += 1;
                {
                    {
                        uint reg = ctx.R6;
                        uint val = 239u;
                        uint result = reg - val;
                        ctx.Z = result == 0;
                        ctx.N = (int)result < 0;
                        ctx.C = reg >= val;
                        ctx.V = (int)((reg ^ val) & (reg ^ result)) < 0;
                    }
                }
                // Exits after index 239, so 240 entries are tried.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            L4:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // 105 is returned when no category or no item qualified.
            ctx.R0 = 105;
            {
                {
                    uint reg = ctx.R0;
                    ctx.Z = reg == 0;
                    ctx.N = (int)reg < 0;
                }
            }
            L5:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Drops the scratch area, pops the saved R8 through R3, then R4 to R7, then the saved
            // R14 into R1.
            ctx.R13 += 8;
            ctx.R3 = Read32(ctx.R13, 3169893616);
            ctx.R13 += 4;
            ctx.R8 = ctx.R3;
            ctx.R4 = Read32(ctx.R13, 1191724808);
            ctx.R5 = Read32(ctx.R13 + 4, 1191724808);
            ctx.R6 = Read32(ctx.R13 + 8, 1191724808);
            ctx.R7 = Read32(ctx.R13 + 12, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 += 16;
            ctx.R1 = Read32(ctx.R13, 0);
            ctx.R13 += 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // Uses the same return-target check as in GetRandomFloorTrap.
            if ((ctx.R1 & ~1u) != lr) {
                if ((ctx.R1 & ~1u) - 134469438u < 202u) {
                    throw Recomp.JumpError("GetRandomFloorItem", 134469624u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
                return;
            }
            return;
        }
        /// <summary>
        /// Copies eight-byte entries from the table at pointer + 118168 into the buffer at R0,
        /// starting at slot R1. It returns in R0 the slot count after copying: R1 plus the number
        /// of entries copied. At most 32 source entries are visited, and copying stops at the first
        /// one whose ExtractSpeciesIndex result has zero low 16 bits. Example: R1 = 3 with a zero
        /// result on the third entry copies two entries, to buffer + 24 and buffer + 32, and
        /// returns 5.
        /// </summary>
        public static void SetMonsterSpawnsArray(RecompContext ctx) {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + 0 + CPUTiming.ROMFetch(6, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R13 -= 20;
            Write32(ctx.R13 + 0, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R6);
            Write32(ctx.R13 + 12, ctx.R7);
            Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // Pushes R8, then reserves 4 bytes where R2 is kept across ExtractSpeciesIndex.
            ctx.R7 = ctx.R8;
            ctx.R13 -= 4;
            Write32(ctx.R13, ctx.R7);
            ctx.R13 -= 4;
            // R7 is the running slot count and R6 the source index. R2 is the source byte offset
            // 118168 + 8·R6, and R8 is the destination pointer buffer + 8·R1.
            ctx.R7 = ctx.R1;
            ctx.R6 = 0;
            ctx.R2 = 118168;
            ctx.R1 = ctx.R7 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R8 = ctx.R1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Enters at the bound check, so the first entry is tested before any copy.
            goto L1;
            L0:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 2, 3, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Works out the source entry address again from the stored pointer, since R0 was used
            // by the call, then reads the entry's two words.
            ctx.R0 = Word(ctx.R5, 406853696);
            ctx.R1 = 118168;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 + ctx.R4;
            ctx.R1 = Word(ctx.R0 + 4, 1178814019);
            ctx.R0 = Word(ctx.R0, 856175368);
            // R8 moves forward by 8, and the pair is stored at its old value.
            ctx.R3 = ctx.R8;
            ctx.R3 = ctx.R3 + 8;
            ctx.R8 = ctx.R3;
            ctx.R3 = ctx.R3 - 8;
            {
                Write32(ctx.R3, ctx.R0);
                Write32(ctx.R3 + 4, ctx.R1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R3, 2);
            }
            ctx.R3 = ctx.R3 + 8;
            ctx.R7 = ctx.R7 + 1;
            ctx.R2 = ctx.R2 + 8;
            ctx.R6 = ctx.R6 + 1;
            L1:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                {
                    uint reg = ctx.R6;
                    uint val = 31u;
                    uint result = reg - val;
                    ctx.Z = result == 0;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((reg ^ val) & (reg ^ result)) < 0;
                }
            }
            // R6 > 31 ends the scan, so indices 0 to 31 are visited.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 4, 0, 2);
                ctx.R5 = 33797144;
                ctx.R4 = ctx.R6 << 3;
                // R0 = pointer + R2 is the address of the current entry, passed to
                // ExtractSpeciesIndex.
                ctx.R0 = Word(ctx.R5, 2449510912);
                {
                    {
                        uint reg = ctx.R0;
                        uint val = ctx.R2;
                        uint result = reg + val;
                        ctx.Z = result == 0;
                        ctx.C = result < reg;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((reg ^ result) & (val ^ result)) < 0;
                        ctx.R0 = result;
                    }
                }
                // R2 goes to the stack slot because the call may change it, and it is read back
                // right after.
                Write32(ctx.R13, ctx.R2);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134469715;
                ExtractSpeciesIndex(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134469714)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Only the low 16 bits of the result are tested. A nonzero value copies the entry
                // at L0, and zero ends the copy.
                ctx.R0 = ctx.R0 << 16;
                ctx.R2 = Word(ctx.R13, 3521434084);
                {
                    uint reg = ctx.R0;
                    ctx.Z = reg == 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            {
                {
                    // R0 = R7 returns the final slot count.
                    uint reg = ctx.R7;
                    uint val = 0u;
                    uint result = reg + val;
                    ctx.Z = result == 0;
                    ctx.C = result < reg;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((reg ^ result) & (val ^ result)) < 0;
                    ctx.R0 = result;
                }
            }
            ctx.R13 += 4;
            ctx.R3 = Read32(ctx.R13, 3169893616);
            ctx.R13 += 4;
            ctx.R8 = ctx.R3;
            ctx.R4 = Read32(ctx.R13, 1191724808);
            ctx.R5 = Read32(ctx.R13 + 4, 1191724808);
            ctx.R6 = Read32(ctx.R13 + 8, 1191724808);
            ctx.R7 = Read32(ctx.R13 + 12, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 += 16;
            ctx.R1 = Read32(ctx.R13, 3449343384);
            ctx.R13 += 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // Uses the same return-target check as the other two routines.
            if ((ctx.R1 & ~1u) != lr) {
                if ((ctx.R1 & ~1u) - 134469642u < 102u) {
                    throw Recomp.JumpError("SetMonsterSpawnsArray", 134469734u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
                return;
            }
            return;
        }
    }
}
