/*
 * Scans a table of 8-byte entries based at R0 for the next entry after, or before, a start index
 * in R1 whose first byte has bit 0 set and bit 1 clear. The hit's index comes back in R0, and 0
 * comes back when the scan ends first. Each routine acts as a Thumb subroutine on the shared
 * RecompContext: it pushes R4, R5 (and R6) plus the link value on the R13 stack, loops, pops them
 * back and returns through the popped address. Every block charges fetch cycles to the shared
 * Cycles counter, and each loop pass runs HandleEvents once Cycles reaches NextEvent. A scan gives
 * up at an entry with bit 0 clear, at the table limit, or when its skip counter passes a cap.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Forward scan over indices start+1 up to 3. It returns the first index whose flag byte
        /// has bit 0 set and bit 1 clear. It returns 0 if an entry with bit 0 clear comes first, if
        /// the index reaches 4, or if more than three entries with both bits set were skipped.
        /// </summary>
        public static void unk_FindMoveEnabledForAIAfter4(RecompContext ctx)
        {
            // The low bit is cleared so the address popped at exit can be compared with it; a
            // match means a plain return to the caller.
            uint returnAddress = ctx.R14 >> 1 << 1;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            // Pending events are serviced before the body runs, so a call made after Cycles passed
            // NextEvent handles them first.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Three-word frame: R4 at R13+0, R5 at +4 and the link value at +8, read back in that
            // order by the epilogue.
            ctx.R13 = ctx.R13 - 12u;
            Write32(ctx.R13 + 0, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R14);
            Cycles -= SequentialSaving(ctx.R13, 3);
            // R3 holds the current index and R5 counts skipped entries. R1 becomes base + index*8:
            // base 0x02000000 with index 1 gives 0x02000008.
            ctx.R3 = ctx.R1;
            ctx.R5 = 0;
            ctx.R1 = ctx.R3 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            bool found = false;
            while (true)
            {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                // Pointer and index advance before any read, so the start entry itself is never
                // examined; the first read is at index start+1.
                ctx.R1 = ctx.R1 + 8u;
                ctx.R3 = ctx.R3 + 1u;
                // Only equality with 4 ends the scan here. A start of 3 reaches 4 on the first
                // pass and returns 0 with no read. C and V are set as a compare would leave them
                // but are not tested in this method.
                uint slotDiff = ctx.R3 - 4u;
                ctx.Z = slotDiff == 0u;
                ctx.C = ctx.R3 >= 4u;
                ctx.V = (int)((ctx.R3 ^ 4u) & (ctx.R3 ^ slotDiff)) < 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                // Bit 0 of the entry's first byte must be set to go on; a clear bit 0 ends the
                // search as not found.
                ctx.R2 = Read8(ctx.R1 + 0, 0x1C201C20u);
                ctx.R4 = 1;
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // Bit 1 decides the outcome: clear makes this entry the hit, set means it is
                // skipped and counted.
                ctx.R0 = ctx.R2 >> 1;
                ctx.R0 = ctx.R0 & ctx.R4;
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // The hit index is copied to R0 with N and Z following it. With a start of 0
                    // or more the result is at least 1, so it stays distinct from the not-found 0.
                    ctx.R0 = ctx.R3 + 0u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    found = true;
                    break;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R5 > 3 (signed, via !Z && N == V) ends the scan. This only matters for a start
                // of 4 or more, where the index passes 4 without equalling it: start 4 reads
                // entries 5 to 8 and stops after the fourth skip.
                ctx.R5 = ctx.R5 + 1;
                uint countDiff = ctx.R5 - 3u;
                ctx.N = (int)countDiff < 0;
                ctx.Z = countDiff == 0u;
                ctx.C = ctx.R5 >= 3u;
                ctx.V = (int)((ctx.R5 ^ 3u) & (ctx.R5 ^ countDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // Every non-hit exit lands here, leaving R0 = 0 with Z set and N clear, so a caller
            // may test either the value or the flags.
            if (!found)
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0;
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // R4 and R5 are restored and their 8 bytes freed before the link value is popped.
            ctx.R4 = Read32(ctx.R13 + 0, 0x47084708u);
            ctx.R5 = Read32(ctx.R13 + 4, 0x47084708u);
            Cycles -= SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8;
            // The link value is popped into R1, leaving R13 back at its value on entry.
            ctx.R1 = Read32(ctx.R13 + 0, 0xB570B570u);
            ctx.R13 = ctx.R13 + 4;
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1) == 1);
            // A popped address equal to the entry link value ends the call with a plain C# return;
            // anything else is a transfer elsewhere.
            if (ctx.R1 >> 1 << 1 != returnAddress)
            {
                // A target inside this routine's own address range throws JumpError with the
                // routine's name and a fixed address; any other target goes to IndirectJump.
                if (ctx.R1 >> 1 << 1 is >= 0x08092D82u and < 0x08092DB8u)
                {
                    throw JumpError("unk_FindMoveEnabledForAIAfter4", 0x08092DB6u, ctx.R1);
                }
                IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Backward scan from index R1 over entries 0 to 3 at base R0. Each pass steps the index
        /// down by one. When it drops below 0, it wraps to the highest of entries 3..0 whose bit 0
        /// is set, or ends as not found if there is none. The entry reached is tested like the
        /// forward scans, and more than three skipped entries gives 0.
        /// </summary>
        public static void sub_8092DB8(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 >> 1 << 1;
            Cycles += ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Four-word frame: R4, R5, R6 and the link value at R13+0..12. In the loop, R4 keeps
            // the base, R5 counts skips and R6 holds the bit-0 mask.
            ctx.R13 = ctx.R13 - 16u;
            Write32(ctx.R13 + 0, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R6);
            Write32(ctx.R13 + 12, ctx.R14);
            Cycles -= SequentialSaving(ctx.R13, 4);
            ctx.R4 = ctx.R0;
            ctx.R5 = 0;
            ctx.R6 = 1;
            bool found = false;
            while (true)
            {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                // The index is decremented first, so the start entry is examined only after a wrap
                // back to it. With V forced clear, N == V just means the new index is 0 or more,
                // which goes straight to the entry test.
                ctx.R1 = ctx.R1 - 1u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.V = false;
                if (ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Wrap path: entry 3 sits at base+24 (3*8). If its bit 0 is set, the index
                    // becomes 3 and R2 stays 3.
                    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    ctx.R2 = 3;
                    ctx.R1 = Read8(ctx.R4 + 24u, 0x40084008u);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        bool exhausted = false;
                        // Otherwise R2 walks down from 2 to 0 looking for an entry with bit 0 set.
                        // R2 going negative means none was found, and the outer scan ends as not
                        // found.
                        while (true)
                        {
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            if (Cycles >= NextEvent) HandleEvents(ctx);
                            ctx.R2 = ctx.R2 - 1u;
                            ctx.N = (int)ctx.R2 < 0;
                            ctx.C = true;
                            ctx.V = false;
                            if (ctx.N != ctx.V)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                exhausted = true;
                                break;
                            }
                            Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
                            ctx.R0 = ctx.R2 << 3;
                            ctx.R0 = ctx.R0 + ctx.R4;
                            ctx.R1 = Read8(ctx.R0 + 0, 0x40084008u);
                            ctx.R0 = ctx.R6;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.Z = ctx.R0 == 0u;
                            if (!ctx.Z)
                            {
                                break;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        if (exhausted)
                        {
                            break;
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R2;
                    }
                    else
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.R1 = 3;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // Here R2 is either 3 or the non-negative index found above, so this test does
                    // not end the scan on either path.
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.N != ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                }
                Cycles += 1 + ROMFetch(6, 0, 1, 0, 1);
                // Index times 8 plus base gives the entry, so index 2 reads base+16. After a wrap
                // this re-reads an entry already known to have bit 0 set.
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.R2 = Read8(ctx.R0 + 0, 0x1C181C18u);
                ctx.R3 = 1;
                ctx.R0 = ctx.R3;
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                // Bit 0 clear stops the scan as not found.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // Bit 1 clear makes this entry the hit; set means skip and count.
                ctx.R0 = ctx.R2 >> 1;
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // The hit index goes to R0 with N and Z set from it.
                    ctx.R0 = ctx.R1 + 0u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    found = true;
                    break;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // A count above 3 ends the scan, bounding it when every entry has both bits set.
                // Start 2 visits 1, 0, wraps to 3, then 2, and stops after the fourth skip.
                ctx.R5 = ctx.R5 + 1;
                uint countDiff = ctx.R5 - 3u;
                ctx.N = (int)countDiff < 0;
                ctx.Z = countDiff == 0u;
                ctx.C = ctx.R5 >= 3u;
                ctx.V = (int)((ctx.R5 ^ 3u) & (ctx.R5 ^ countDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // Every non-hit exit, including the exhausted wrap search, returns R0 = 0 with Z set.
            if (!found)
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0;
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // R4 to R6 are restored before the link value at R13+12 is popped into R1.
            ctx.R4 = Read32(ctx.R13 + 0, 0x47084708u);
            ctx.R5 = Read32(ctx.R13 + 4, 0x47084708u);
            ctx.R6 = Read32(ctx.R13 + 8, 0x47084708u);
            Cycles -= SequentialSaving(ctx.R13, 3);
            ctx.R13 = ctx.R13 + 12;
            ctx.R1 = Read32(ctx.R13 + 0, 0u);
            ctx.R13 = ctx.R13 + 4;
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1) == 1);
            if (ctx.R1 >> 1 << 1 != returnAddress)
            {
                // A target within this routine's range throws JumpError; other mismatched targets
                // go to IndirectJump.
                if (ctx.R1 >> 1 << 1 is >= 0x08092DBAu and < 0x08092E1Au)
                {
                    throw JumpError("sub_8092DB8", 0x08092E18u, ctx.R1);
                }
                IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Forward scan with the same steps as unk_FindMoveEnabledForAIAfter4, but with an index
        /// limit of 8 and a skip cap of 7. A start of 0 or more reads at most seven entries; a
        /// start of 8 or above stops after eight skips.
        /// </summary>
        public static void unk_FindMoveEnabledForAIAfter8(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 >> 1 << 1;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R13 = ctx.R13 - 12u;
            Write32(ctx.R13 + 0, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R14);
            Cycles -= SequentialSaving(ctx.R13, 3);
            ctx.R3 = ctx.R1;
            ctx.R5 = 0;
            ctx.R1 = ctx.R3 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            bool found = false;
            while (true)
            {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R1 = ctx.R1 + 8u;
                ctx.R3 = ctx.R3 + 1u;
                // Only equality with 8 ends the scan here; a start of 7 returns 0 without reading
                // an entry.
                uint slotDiff = ctx.R3 - 8u;
                ctx.Z = slotDiff == 0u;
                ctx.C = ctx.R3 >= 8u;
                ctx.V = (int)((ctx.R3 ^ 8u) & (ctx.R3 ^ slotDiff)) < 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                ctx.R2 = Read8(ctx.R1 + 0, 0x1C201C20u);
                ctx.R4 = 1;
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R2 >> 1;
                ctx.R0 = ctx.R0 & ctx.R4;
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = ctx.R3 + 0u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    found = true;
                    break;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1;
                // The cap is count > 7: start 8 reads entries 9 to 16 and stops after the eighth
                // skip.
                uint countDiff = ctx.R5 - 7u;
                ctx.N = (int)countDiff < 0;
                ctx.Z = countDiff == 0u;
                ctx.C = ctx.R5 >= 7u;
                ctx.V = (int)((ctx.R5 ^ 7u) & (ctx.R5 ^ countDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            if (!found)
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0;
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            ctx.R4 = Read32(ctx.R13 + 0, 0x47084708u);
            ctx.R5 = Read32(ctx.R13 + 4, 0x47084708u);
            Cycles -= SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8;
            // The popped link value goes into R1 and is compared with the saved entry link value
            // before any jump.
            ctx.R1 = Read32(ctx.R13 + 0, 0xB530B530u);
            ctx.R13 = ctx.R13 + 4;
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1) == 1);
            if (ctx.R1 >> 1 << 1 != returnAddress)
            {
                if (ctx.R1 >> 1 << 1 is >= 0x08092E1Eu and < 0x08092E54u)
                {
                    throw JumpError("unk_FindMoveEnabledForAIAfter8", 0x08092E52u, ctx.R1);
                }
                IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Runs the same scan, register use and results as unk_FindMoveEnabledForAIAfter8. Only the
        /// fixed second argument of the final frame read and the address range checked before
        /// IndirectJump differ.
        /// </summary>
        public static void unk_FindMoveEnabledForAIAfter8_v2(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 >> 1 << 1;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R13 = ctx.R13 - 12u;
            Write32(ctx.R13 + 0, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R14);
            Cycles -= SequentialSaving(ctx.R13, 3);
            ctx.R3 = ctx.R1;
            ctx.R5 = 0;
            ctx.R1 = ctx.R3 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            bool found = false;
            while (true)
            {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R1 = ctx.R1 + 8u;
                ctx.R3 = ctx.R3 + 1u;
                // Only equality with 8 ends the scan; C and V are computed but not read in this
                // method.
                uint slotDiff = ctx.R3 - 8u;
                ctx.Z = slotDiff == 0u;
                ctx.C = ctx.R3 >= 8u;
                ctx.V = (int)((ctx.R3 ^ 8u) & (ctx.R3 ^ slotDiff)) < 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                ctx.R2 = Read8(ctx.R1 + 0, 0x1C201C20u);
                ctx.R4 = 1;
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R2 >> 1;
                ctx.R0 = ctx.R0 & ctx.R4;
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = ctx.R3 + 0u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    found = true;
                    break;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1;
                // More than seven skipped entries ends the scan with R0 = 0.
                uint countDiff = ctx.R5 - 7u;
                ctx.N = (int)countDiff < 0;
                ctx.Z = countDiff == 0u;
                ctx.C = ctx.R5 >= 7u;
                ctx.V = (int)((ctx.R5 ^ 7u) & (ctx.R5 ^ countDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            if (!found)
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0;
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            ctx.R4 = Read32(ctx.R13 + 0, 0x47084708u);
            ctx.R5 = Read32(ctx.R13 + 4, 0x47084708u);
            Cycles -= SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8;
            ctx.R1 = Read32(ctx.R13 + 0, 0xB570B570u);
            ctx.R13 = ctx.R13 + 4;
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1) == 1);
            if (ctx.R1 >> 1 << 1 != returnAddress)
            {
                // A target inside this routine's range throws JumpError naming it; other targets
                // go to IndirectJump.
                if (ctx.R1 >> 1 << 1 is >= 0x08092E56u and < 0x08092E8Cu)
                {
                    throw JumpError("unk_FindMoveEnabledForAIAfter8_v2", 0x08092E8Au, ctx.R1);
                }
                IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
