/*
 * Four guest routines run against the register context ctx and emulated Memory, charging fetch and
 * access cycles to the shared Cycles counter and calling HandleEvents whenever Cycles reaches
 * NextEvent. Each one saves callee-preserved registers and the return address below R13 and takes
 * arguments in R0 and R1. It calls helpers after loading R14 and returns its result in R0, popping
 * the saved return address into R1. sub_800E7D0 and sub_800E838 build the same four-slot local
 * table from four sub_800ECB8 lookups and test entries through sub_800ECA4. sub_800E790 searches a
 * table of 12-byte entries, and sub_800E890 chains two helper calls over one record.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;
using Memory = AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Looks up a 16-bit key in a table of 12-byte entries reached through sub_800ECB8 and
        /// sub_800ECD0. It returns the word at offset 8 of the first entry whose signed halfword at
        /// offset 0 equals the key, or the record's word at offset 24 when nothing matches.
        /// </summary>
        public static void sub_800E790(RecompContext ctx) 
        {
            // The caller's return address with the Thumb bit cleared; the epilogue compares the
            // popped return address with it to choose between a plain C# return and IndirectJump.
            var old_lr = ctx.R14 & ~1u;
            // Cycles is charged up front for each fetch block; HandleEvents runs whenever the
            // count reaches NextEvent, and the search loop repeats this check on every pass.
            Cycles += ROMFetch(6, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }
            // Prologue: R4, R5, R6 and R14 are stored as four consecutive words below R13 before
            // R13 drops by 16; the epilogue reads them back in the same order.
            var tmp0 = ctx.R13;
            var tmp1 = tmp0 - 16;
            Memory.Write32(tmp1, ctx.R4);
            Memory.Write32(tmp1 + 4, ctx.R5);
            Memory.Write32(tmp1 + 8, ctx.R6);
            Memory.Write32(tmp1 + 12, ctx.R14);
            Cycles -= SequentialSaving(tmp1, 4);
            ctx.R13 = tmp0 - 16;
            // Shifting left 16 then arithmetic right 16 leaves R5 as the sign-extended low
            // halfword of the first argument, e.g. 0x0001FFFF becomes 0xFFFFFFFF (-1). The second
            // argument is zero-extended with logical shifts, e.g. 0x12340005 becomes 5.
            ctx.R0 = ctx.R0 << 16;
            ctx.R5 = (uint)((int)ctx.R0 >> 16);
            ctx.R1 = ctx.R1 << 16;
            ctx.R1 = ctx.R1 >> 16;
            ctx.R0 = ((ctx.R1 + 0) << 0) & 0xFFFFFFFF;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 carries the return address with bit 0 set, and TryResumeAt takes the same
            // address with that bit clear. If an unwind is in progress and resuming here is
            // refused, the method returns at once, skipping the rest of its body including the
            // epilogue.
            ctx.R14 = 134277025;
            sub_800ECB8(ctx);
            if (IsUnwinding && !TryResumeAt(134277024))
            {
                return;
            }
            Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = ((ctx.R0 + 0) << 0) & 0xFFFFFFFF;
            // R4 holds the record returned by sub_800ECB8 so it survives the next call; its words
            // at offsets 32, 28 and 24 are read below.
            ctx.R4 = ctx.R0;
            ctx.N = (int)ctx.R4 < 0;
            ctx.Z = ctx.R4 == 0;
            ctx.C = false;
            ctx.V = false;
            // The word at offset 32 is passed to sub_800ECD0, whose R0 result is taken as the
            // start of the entry table.
            ctx.R0 = Word(ctx.R4 + 32, 4204067476);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134277033;
            sub_800ECD0(ctx);
            if (IsUnwinding && !TryResumeAt(134277032))
            {
                return;
            }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // R1 walks the entry table, R2 counts entries from 0, and R0 takes the entry count
            // from offset 28 of the record.
            ctx.R1 = ctx.R0;
            ctx.R2 = 0;
            ctx.R0 = Word(ctx.R4 + 28, 3658144266);
            var cmp0 = ctx.R2 - ctx.R0;
            ctx.N = (int)cmp0 < 0;
            ctx.Z = cmp0 == 0;
            ctx.C = ctx.R2 >= ctx.R0;
            ctx.V = (int)((ctx.R2 ^ ctx.R0) & (ctx.R2 ^ cmp0)) < 0;
            var found = false;
            // N == V after comparing 0 with the count means 0 >= count as signed numbers, so a
            // zero or negative count skips the search and falls through to the default at offset
            // 24.
            if (ctx.N == ctx.V)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = ctx.R0;
                while (true)
                {
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    if (Cycles >= NextEvent)
                    {
                        HandleEvents(ctx);
                    }
                    ctx.R6 = 0;
                    // Each entry's key is the signed halfword at offset 0 and is compared with the
                    // sign-extended key in R5, so a stored 0xFFFF matches an argument of -1.
                    ctx.R0 = SignedHalfword(ctx.R1 + ctx.R6, 3506557185);
                    var cmp1 = ctx.R0 - ctx.R5;
                    ctx.N = (int)cmp1 < 0;
                    ctx.Z = cmp1 == 0;
                    ctx.C = ctx.R0 >= ctx.R5;
                    ctx.V = (int)((ctx.R0 ^ ctx.R5) & (ctx.R0 ^ cmp1)) < 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                        // On a match the result is the word at offset 8 of that entry. With count
                        // 3 and keys 7, 5, 9, a key of 5 stops on the second pass with R1 at table
                        // + 12 and returns the word at table + 20.
                        ctx.R0 = Word(ctx.R1 + 8, 838939137);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        found = true;
                        break;
                    }
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // Step to the next 12-byte entry; the loop ends once R2 reaches R3 in a signed
                    // compare, so at most count entries are inspected.
                    ctx.R2 = ctx.R2 + 1;
                    ctx.R1 = ctx.R1 + 12;
                    var cmp2 = ctx.R2 - ctx.R3;
                    ctx.N = (int)cmp2 < 0;
                    ctx.Z = cmp2 == 0;
                    ctx.C = ctx.R2 >= ctx.R3;
                    ctx.V = (int)((ctx.R2 ^ ctx.R3) & (ctx.R2 ^ cmp2)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // found is set only in the match branch, so reaching here without it means every entry
            // missed or the loop never ran, and the record's word at offset 24 becomes the result.
            if (!found)
            {
                Cycles += 1 + ROMFetch(0, 0, 0, 0, 1);
                ctx.R0 = Word(ctx.R4 + 24, 3154295810);
            }
            // Epilogue: R4 to R6 are restored from the stack, then the saved R14 is popped into
            // R1, releasing all 16 bytes.
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var tmp2 = ctx.R13;
            var tmp3 = tmp2;
            ctx.R4 = Memory.Read32(tmp3, 1191724808);
            ctx.R5 = Memory.Read32(tmp3 + 4, 1191724808);
            ctx.R6 = Memory.Read32(tmp3 + 8, 1191724808);
            Cycles -= SequentialSaving(tmp3, 3);
            ctx.R13 = tmp2 + 12;
            var tmp4 = ctx.R13;
            var tmp5 = tmp4;
            ctx.R1 = Memory.Read32(tmp5, 3044062576);
            ctx.R13 = tmp4 + 4;
            var tmp6 = ctx.R1;
            Cycles += JumpCycles(tmp6, (tmp6 & 1) != 0);
            // When the popped address equals old_lr, the C# call simply returns with R0 as the
            // result. Any other target is an indirect jump, and targets inside the fixed range
            // checked here raise JumpError instead of being followed.
            if ((tmp6 & ~1u) != old_lr)
            {
                if ((tmp6 & ~1u) is >= 134277010 and <= 134277071)
                    throw JumpError("sub_800E790", 134277070, tmp6);
                IndirectJump(ctx, tmp6);
            }
        }

        /// <summary>
        /// Builds a four-slot local table from one record and returns 1 in R0 if any slot, passed
        /// through sub_800ECA4, leads to a word equal to 4, and 0 otherwise.
        /// </summary>
        public static void sub_800E7D0(RecompContext ctx) 
        {
            var old_lr = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(2, 1, 3, 0, 1);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }
            var tmp0 = ctx.R13;
            var tmp1 = tmp0 - 16;
            Memory.Write32(tmp1, ctx.R4);
            Memory.Write32(tmp1 + 4, ctx.R5);
            Memory.Write32(tmp1 + 8, ctx.R6);
            Memory.Write32(tmp1 + 12, ctx.R14);
            Cycles -= SequentialSaving(tmp1, 4);
            // R13 drops a further 16 bytes for four local word slots at R13, R13 + 4, R13 + 8 and
            // R13 + 12, which stay live until the epilogue adds 16 back.
            ctx.R13 = tmp0 - 16;
            ctx.R13 = ctx.R13 - 16;
            ctx.R0 = ((ctx.R0 + 0) << 0) & 0xFFFFFFFF;
            ctx.R4 = ctx.R0;
            ctx.C = false;
            ctx.V = false;
            ctx.R6 = 0;
            ctx.N = false;
            ctx.Z = true;
            // The unsigned halfword at the record start is reloaded before each of the four
            // sub_800ECB8 calls because R0 comes back holding the callee's result; R4 keeps the
            // record pointer across calls.
            ctx.R0 = Halfword(ctx.R4, 4201511533);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134277087;
            sub_800ECB8(ctx);
            if (IsUnwinding && !TryResumeAt(134277086))
            {
                return;
            }
            Cycles += 2 + ROMFetch(1, 0, 2, 2, 1);
            ctx.R1 = 0;
            ctx.N = false;
            ctx.Z = true;
            // The signed halfword at offset 0 of the returned data is written as a full
            // sign-extended word into slot 0; the next three rounds move offsets 2, 4 and 6 into
            // slots 1 to 3.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 2283833376);
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = Halfword(ctx.R4, 4201118311);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134277099;
            sub_800ECB8(ctx);
            if (IsUnwinding && !TryResumeAt(134277098))
            {
                return;
            }
            Cycles += 2 + ROMFetch(1, 0, 2, 2, 1);
            ctx.R1 = 2;
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 2283833376);
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            ctx.R0 = Halfword(ctx.R4, 4200725089);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134277111;
            sub_800ECB8(ctx);
            if (IsUnwinding && !TryResumeAt(134277110))
            {
                return;
            }
            Cycles += 2 + ROMFetch(1, 0, 2, 2, 1);
            ctx.R1 = 4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 2283833376);
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            ctx.R0 = Halfword(ctx.R4, 4200331867);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134277123;
            sub_800ECB8(ctx);
            if (IsUnwinding && !TryResumeAt(134277122))
            {
                return;
            }
            Cycles += 1 + ROMFetch(3, 0, 1, 1, 1);
            ctx.R1 = 6;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 620766464);
            Memory.Write32(ctx.R13 + 12, ctx.R0);
            ctx.R5 = 0;
            // R5 is the slot index and R4 walks the slots starting at R13.
            ctx.R4 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            while (true)
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var cmp0 = ctx.R5 - 3;
                ctx.N = (int)cmp0 < 0;
                ctx.Z = cmp0 == 0;
                ctx.C = ctx.R5 >= 3;
                ctx.V = (int)((ctx.R5 ^ 3u) & (ctx.R5 ^ cmp0)) < 0;
                // The loop exits when R5 > 3 as a signed compare, so indexes 0 to 3 are tested,
                // four in all. Leaving this way keeps R6 at 0, since every pass that continued set
                // it to 0.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Word(ctx.R4, 4198824516);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134277149;
                sub_800ECA4(ctx);
                if (IsUnwinding && !TryResumeAt(134277148))
                {
                    return;
                }
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 0;
                // The word at the address returned by sub_800ECA4 is compared with 4, and R1
                // becomes 1 on equality and 0 otherwise.
                ctx.R0 = Word(ctx.R0, 3506491648);
                var tmp4 = ctx.R0 - 4;
                ctx.Z = tmp4 == 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R6 = ctx.R1;
                var tmp5 = ctx.R6;
                ctx.Z = tmp5 == 0;
                // A hit stops the search at once with R6 = 1. For example, if only slot 2 yields
                // 4, passes 0 and 1 continue, pass 2 breaks, and the result is 1.
                if (!ctx.Z)
                {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                if (Cycles >= NextEvent)
                {
                    HandleEvents(ctx);
                }
                ctx.R4 = ctx.R4 + 4;
                ctx.R5 = ctx.R5 + 1;
            }
            Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
            // R0 takes R6 as the result; the 16 local bytes are then released before the saved
            // registers are popped.
            ctx.R0 = ((ctx.R6 + 0) << 0) & 0xFFFFFFFF;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            ctx.R13 = ctx.R13 + 16;
            var tmp6 = ctx.R13;
            var tmp7 = tmp6;
            ctx.R4 = Memory.Read32(tmp7, 1191724808);
            ctx.R5 = Memory.Read32(tmp7 + 4, 1191724808);
            ctx.R6 = Memory.Read32(tmp7 + 8, 1191724808);
            Cycles -= SequentialSaving(tmp7, 3);
            ctx.R13 = tmp6 + 12;
            var tmp8 = ctx.R13;
            var tmp9 = tmp8;
            ctx.R1 = Memory.Read32(tmp9, 0);
            ctx.R13 = tmp8 + 4;
            var tmp10 = ctx.R1;
            Cycles += JumpCycles(tmp10, (tmp10 & 1) != 0);
            // Same return check as above: a match with old_lr returns normally, and other targets
            // go through IndirectJump unless they fall in the range that raises JumpError.
            if ((tmp10 & ~1u) != old_lr)
            {
                if ((tmp10 & ~1u) is >= 134277074 and <= 134277173)
                    throw JumpError("sub_800E7D0", 134277172, tmp10);
                IndirectJump(ctx, tmp10);
            }
        }

        /// <summary>
        /// Builds the same four-slot table as sub_800E7D0 from the record in R0, then tests only
        /// the slot chosen by the index in R1. It returns 1 if that slot leads through sub_800ECA4
        /// to a word equal to 4, and 0 otherwise.
        /// </summary>
        public static void sub_800E838(RecompContext ctx) 
        {
            var old_lr = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(2, 1, 3, 0, 1);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }
            // Only R4, R5 and R14 are saved here (12 bytes) before 16 more bytes are reserved for
            // the slots, so the restore adds 16 and then pops just two registers before the return
            // address.
            var tmp0 = ctx.R13;
            var tmp1 = tmp0 - 12;
            Memory.Write32(tmp1, ctx.R4);
            Memory.Write32(tmp1 + 4, ctx.R5);
            Memory.Write32(tmp1 + 8, ctx.R14);
            Cycles -= SequentialSaving(tmp1, 3);
            ctx.R13 = tmp0 - 12;
            ctx.R13 = ctx.R13 - 16;
            ctx.R4 = ctx.R0;
            // R5 keeps the slot index across the four sub_800ECB8 calls.
            ctx.R5 = ((ctx.R1 + 0) << 0) & 0xFFFFFFFF;
            ctx.N = (int)ctx.R5 < 0;
            ctx.Z = ctx.R5 == 0;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = Halfword(ctx.R4, 4198103609);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134277191;
            sub_800ECB8(ctx);
            if (IsUnwinding && !TryResumeAt(134277190))
            {
                return;
            }
            Cycles += 2 + ROMFetch(1, 0, 2, 2, 1);
            ctx.R1 = 0;
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 2283833376);
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = Halfword(ctx.R4, 4197710387);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134277203;
            sub_800ECB8(ctx);
            if (IsUnwinding && !TryResumeAt(134277202))
            {
                return;
            }
            Cycles += 2 + ROMFetch(1, 0, 2, 2, 1);
            ctx.R1 = 2;
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 2283833376);
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            ctx.R0 = Halfword(ctx.R4, 4197317165);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134277215;
            sub_800ECB8(ctx);
            if (IsUnwinding && !TryResumeAt(134277214))
            {
                return;
            }
            Cycles += 2 + ROMFetch(1, 0, 2, 2, 1);
            ctx.R1 = 4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 2283833376);
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            ctx.R0 = Halfword(ctx.R4, 4196923943);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134277227;
            sub_800ECB8(ctx);
            if (IsUnwinding && !TryResumeAt(134277226))
            {
                return;
            }
            Cycles += 2 + ROMFetch(3, 0, 3, 1, 2);
            ctx.R1 = 6;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 11337901);
            Memory.Write32(ctx.R13 + 12, ctx.R0);
            // The index is scaled by 4 and added to R13 to address one slot: index 2 gives R13 +
            // 8, which holds the value taken from offset 4. Nothing limits the index, so callers
            // must pass 0 to 3 to stay within the four slots.
            ctx.R5 = ctx.R5 << 2;
            ctx.R1 = ctx.R13;
            var sum = ctx.R1 + ctx.R5;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < ctx.R1;
            ctx.V = (int)((ctx.R1 ^ sum) & (ctx.R5 ^ sum)) < 0;
            ctx.R0 = sum;
            ctx.R0 = Word(ctx.R0, 4195678740);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134277245;
            sub_800ECA4(ctx);
            if (IsUnwinding && !TryResumeAt(134277244))
            {
                return;
            }
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 0;
            ctx.R0 = Word(ctx.R0, 3506491648);
            var tmp2 = ctx.R0 - 4;
            ctx.Z = tmp2 == 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1;
            }
            Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
            // The 0 or 1 from the compare becomes the result in R0.
            ctx.R0 = ((ctx.R1 + 0) << 0) & 0xFFFFFFFF;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            ctx.R13 = ctx.R13 + 16;
            var tmp3 = ctx.R13;
            var tmp4 = tmp3;
            ctx.R4 = Memory.Read32(tmp4, 1191724808);
            ctx.R5 = Memory.Read32(tmp4 + 4, 1191724808);
            Cycles -= SequentialSaving(tmp4, 2);
            ctx.R13 = tmp3 + 8;
            var tmp5 = ctx.R13;
            var tmp6 = tmp5;
            ctx.R1 = Memory.Read32(tmp6, 3037771024);
            ctx.R13 = tmp5 + 4;
            var tmp7 = ctx.R1;
            Cycles += JumpCycles(tmp7, (tmp7 & 1) != 0);
            if ((tmp7 & ~1u) != old_lr)
            {
                if ((tmp7 & ~1u) is >= 134277178 and <= 134277263)
                    throw JumpError("sub_800E838", 134277262, tmp7);
                IndirectJump(ctx, tmp7);
            }
        }

        /// <summary>
        /// Passes the record's first word to sub_800E900 and stores that call's result at offset 20
        /// of the record. It then calls sub_800E208 with 7 in R0 and the record in R1, leaving that
        /// call's R0 as this method's result.
        /// </summary>
        public static void sub_800E890(RecompContext ctx) 
        {
            var old_lr = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(0, 1, 3, 0, 1);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }
            var tmp0 = ctx.R13;
            var tmp1 = tmp0 - 8;
            Memory.Write32(tmp1, ctx.R4);
            Memory.Write32(tmp1 + 4, ctx.R14);
            Cycles -= SequentialSaving(tmp1, 2);
            ctx.R13 = tmp0 - 8;
            ctx.R0 = ((ctx.R0 + 0) << 0) & 0xFFFFFFFF;
            // R4 keeps the record pointer so it survives the first call and can be passed again as
            // the second argument.
            ctx.R4 = ctx.R0;
            ctx.N = (int)ctx.R4 < 0;
            ctx.Z = ctx.R4 == 0;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = Word(ctx.R4, 4164155443);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134277275;
            sub_800E900(ctx);
            if (IsUnwinding && !TryResumeAt(134277274))
            {
                return;
            }
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            // The store at offset 20 comes before the sub_800E208 call, so any read of that field
            // during the call sees the new value.
            Memory.Write32(ctx.R4 + 20, ctx.R0);
            ctx.R0 = 7;
            ctx.R1 = ((ctx.R4 + 0) << 0) & 0xFFFFFFFF;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            ctx.C = false;
            ctx.V = false;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134277285;
            sub_800E208(ctx);
            if (IsUnwinding && !TryResumeAt(134277284))
            {
                return;
            }
            // No locals are reserved here: R4 is popped, then the saved R14 is popped into R1 for
            // the return check, leaving R0 from sub_800E208 untouched.
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var tmp2 = ctx.R13;
            var tmp3 = tmp2;
            ctx.R4 = Memory.Read32(tmp3, 1191724808);
            ctx.R13 = tmp2 + 4;
            var tmp4 = ctx.R13;
            var tmp5 = tmp4;
            ctx.R1 = Memory.Read32(tmp5, 0);
            ctx.R13 = tmp4 + 4;
            var tmp6 = ctx.R1;
            Cycles += JumpCycles(tmp6, (tmp6 & 1) != 0);
            if ((tmp6 & ~1u) != old_lr)
            {
                if ((tmp6 & ~1u) is >= 134277266 and <= 134277289)
                    throw JumpError("sub_800E890", 134277288, tmp6);
                IndirectJump(ctx, tmp6);
            }
        }
    }
}
