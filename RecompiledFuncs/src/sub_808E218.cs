/*
 * Builds a deduplicated list of halfword IDs at the start of the block passed in R0, stores their
 * count as a word at byte offset 828 of that block, and returns the count in R0; the record passed
 * in R1 drives the whole build. It zeroes the count first and returns 0 at once when the signed
 * halfword at record offset 8 is 0, 420 or 421. Otherwise GetEvolutionSequence fills a stack
 * buffer with 4-byte entries, and for each entry GetLevelUpMoves gives a byte stream that
 * DecompressMoveID decodes one ID at a time. Each decoded ID whose trailing byte is not above byte
 * 2 of the entry is filtered and appended. Guest registers live in ctx, memory goes through Memory
 * and Loads, and each block charges Scheduler.Cycles and runs pending events once NextEvent is
 * reached.
 */
using LibRecomp;
using static RecompiledFuncs.Funcs;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// The block base is kept in R10, the record in R8, and the stored-ID count in R9. The
            /// fixed local slots are: SP+12 holds the decoded ID, SP+16 the entry count, SP+20 the
            /// next entry index, and SP+24 the current entry's byte offset.
            /// </summary>
            public static void sub_808E218(RecompContext ctx)
            {
                uint lr = ctx.R14 & 0xFFFFFFFE; // Link Register

                // The entry cost is charged before any guest work, so pending events are handled
                // before the stack is touched.
                Scheduler.Cycles += 2u + CPUTiming.ROMFetch(13, 4, 4, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

                // Pushes R4–R7 and LR as 20 bytes, lowest address first, in the same order the
                // epilogue pops them back.
                ctx.R13 -= 20u; uint tmp_sp = ctx.R13; Memory.Write32(tmp_sp, ctx.R4); Memory.Write32(tmp_sp + 4u, ctx.R5); Memory.Write32(tmp_sp + 8u, ctx.R6); Memory.Write32(tmp_sp + 12u, ctx.R7); Memory.Write32(tmp_sp + 16u, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_sp, 5);
                // Thumb push cannot name R8–R10, so they are copied into R5–R7 and pushed as a
                // second 12-byte group; the epilogue reverses this through R3–R5.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;

                ctx.R13 -= 12u; uint tmp_sp1 = ctx.R13; Memory.Write32(tmp_sp1, ctx.R5); Memory.Write32(tmp_sp1 + 4u, ctx.R6); Memory.Write32(tmp_sp1 + 8u, ctx.R7); Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_sp1, 3);
                // Reserves the 28 bytes of locals that hold the entry buffer and the spill slots.
                ctx.R13 -= 28u;

                // Both arguments move into high registers so they survive the calls below, which
                // are free to clobber R0–R3.
                ctx.R10 = ctx.R0;
                ctx.R8 = ctx.R1;
                ctx.R0 = 0u;

                // R9 starts at 0 and counts stored IDs. It is written to offset 828 here and again
                // at L3, so the early-return path also leaves a valid count of 0.
                ctx.R9 = ctx.R0;
                ctx.R0 = 207u;
                // 207 << 2 = 828, the byte offset of the count word relative to R10.
                ctx.R0 <<= 2;
                ctx.R0 = ctx.R0 + ctx.R10;
                ctx.R1 = ctx.R9;

                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R2 = ctx.R8;
                ctx.R3 = 8u;
                // The signed halfword at record offset 8 selects the early return: 421, 0 and 420
                // each reach the return-0 path, and any other value jumps to L0.
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0x42814281u);
                ctx.R0 = 421u;
                ctx.Z = ctx.R1 == ctx.R0;
                ctx.C = ctx.R1 >= ctx.R0;
                // V is the signed overflow of R1 - R0. It is set when the operands differ in sign
                // and the result's sign differs from R1.
                ctx.V = (((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) >> 31) != 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    ctx.Z = ctx.R1 == 0u;
                    ctx.C = ctx.R1 >= 0u;
                    ctx.V = (((ctx.R1 ^ 0u) & (ctx.R1 ^ (ctx.R1 - 0u))) >> 31) != 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                        // 210 << 1 = 420.
                        ctx.R0 = 210u;
                        ctx.R0 <<= 1;
                        ctx.Z = ctx.R1 == ctx.R0;
                        ctx.N = ((ctx.R1 - ctx.R0) >> 31) != 0;
                        ctx.C = ctx.R1 >= ctx.R0;
                        ctx.V = (((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) >> 31) != 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L0;
                        }
                    }
                }
                // This is the return-0 path: the count word already holds 0, R0 is cleared, and
                // control goes straight to the epilogue.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = (((ctx.R0 - 0u) >> 31) != 0);
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
            L0:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // GetEvolutionSequence receives the record and the stack buffer at SP; the entry
                // count it returns in R0 is saved at SP+16.
                ctx.R0 = ctx.R8;
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 134799969 is 0x0808E261, the address after the call with bit 0 set, matching the
                // address given to TryResumeAt.
                ctx.R14 = 134799969u;
                GetEvolutionSequence(ctx);
                // If unwinding is under way and this resume address is not accepted, the method
                // returns at once without running its epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808E260u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                Memory.Write32(ctx.R13 + 16u, ctx.R0);
                ctx.R5 = 0u;
                // Compares 0 (R9) against the entry count. A signed less-than (N != V) means at
                // least one entry exists; otherwise L3 stores a count of 0.
                ctx.N = (((ctx.R9 - ctx.R0) >> 31) != 0);
                ctx.V = (((ctx.R9 ^ ctx.R0) & (ctx.R9 ^ (ctx.R9 - ctx.R0))) >> 31) != 0;

                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
            // L1 runs once per entry: index R5 times 4 gives the entry's byte offset in the buffer
            // at SP.
            L1:
                Scheduler.Cycles += 1u + CPUTiming.ROMFetch(4, 0, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R4 = ctx.R5;
                ctx.R4 <<= 2;
                ctx.R1 = ctx.R13;
                ctx.R0 = ctx.R1 + ctx.R4;
                ctx.C = ctx.R0 < ctx.R1;
                ctx.V = (((ctx.R1 ^ ctx.R0) & (ctx.R4 ^ ctx.R0)) >> 31) != 0;
                ctx.R2 = 0u;
                // The signed halfword at the start of the entry is passed to GetLevelUpMoves,
                // whose returned pointer becomes the stream cursor R6.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xFC50FC50u);
                ctx.N = (((ctx.R2 - 0u) >> 31) != 0);
                ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134799993u;
                GetLevelUpMoves(ctx);
                // Uses the same unwinding check as above, with resume address 0x0808E278 (R14 =
                // 0x0808E279).
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808E278u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 2, 0, 0);
                ctx.R6 = ctx.R0;
                // The entry offset and the next index are spilled to SP+24 and SP+20 because the
                // filter code below reuses R4 and R5 as scratch. Both are reloaded before the
                // stream comparison and the loop test.
                Memory.Write32(ctx.R13 + 24u, ctx.R4);
                ctx.R5 = ctx.R5 + 1u;
                Memory.Write32(ctx.R13 + 20u, ctx.R5);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            // L1_1 handles one decoded ID held at SP+12, which R12 points to.
            L1_1:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = 206u;
                ctx.R0 <<= 1;
                // 206 << 1 = 412. An ID is dropped once R9 is above 412, so at most 413 IDs are
                // stored; 413 halfwords fill bytes 0–825, just below the count word at 828.
                ctx.Z = ctx.R9 == ctx.R0;
                ctx.N = ((ctx.R9 - ctx.R0) >> 31) != 0;
                ctx.V = (((ctx.R9 ^ ctx.R0) & (ctx.R9 ^ (ctx.R9 - ctx.R0))) >> 31) != 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // R7 is the keep flag. Each check below may clear it, and only a nonzero R7
                    // reaches the duplicate search and the append.
                    ctx.R7 = 1u;
                    // The IDs 238, 239, 272 and 354 are paired with the halfwords at 135310520,
                    // +2, +4 and +6. Such an ID is rejected when the signed halfword at record
                    // offset 20 is less than its paired halfword.
                    ctx.R0 = Loads.Halfword(ctx.R4, 0xD108D108u);
                    ctx.Z = (ctx.R0 - 238u) == 0u;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 3u + CPUTiming.ROMFetch(3, 1, 3, 0, 3);
                        ctx.R0 = 135310520u;
                        ctx.R3 = ctx.R8;
                        ctx.R4 = 20u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R4, 0x5E805E80u);
                        ctx.R2 = 0u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xDA00DA00u);
                        // N != V after R1 - R0 means R1 < R0 as signed values, which clears R7.
                        ctx.N = ((ctx.R1 - ctx.R0) >> 31) != 0;
                        ctx.V = (((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) >> 31) != 0;
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R7 = 0u;
                        }
                    }
                    Scheduler.Cycles += 1u + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // R4 was overwritten with 20 above, so the ID is reread through R12.
                    ctx.R3 = ctx.R12;
                    ctx.R0 = Loads.Halfword(ctx.R3, 0xD108D108u);
                    ctx.Z = (ctx.R0 - 239u) == 0u;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 3u + CPUTiming.ROMFetch(3, 1, 3, 0, 3);
                        ctx.R0 = 135310522u;
                        ctx.R4 = ctx.R8;
                        ctx.R2 = 20u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0x5EC05EC0u);
                        ctx.R3 = 0u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 0xDA00DA00u);
                        ctx.N = ((ctx.R1 - ctx.R0) >> 31) != 0;
                        ctx.V = (((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) >> 31) != 0;
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R7 = 0u;
                        }
                    }
                    Scheduler.Cycles += 1u + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R4 = ctx.R12;
                    ctx.R1 = Loads.Halfword(ctx.R4, 0x400040u);
                    ctx.R0 = 136u;
                    // 136 << 1 = 272.
                    ctx.R0 <<= 1;
                    ctx.Z = ctx.R1 == ctx.R0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 3u + CPUTiming.ROMFetch(3, 1, 3, 0, 3);
                        ctx.R0 = 135310524u;
                        ctx.R2 = ctx.R8;
                        ctx.R3 = 20u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0x5F005F00u);
                        ctx.R4 = 0u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 0xDA00DA00u);
                        ctx.N = ((ctx.R1 - ctx.R0) >> 31) != 0;
                        ctx.V = (((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) >> 31) != 0;
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R7 = 0u;
                        }
                    }
                    Scheduler.Cycles += 1u + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = ctx.R12;
                    ctx.R1 = Loads.Halfword(ctx.R0, 0x400040u);
                    ctx.R0 = 177u;
                    // 177 << 1 = 354.
                    ctx.R0 <<= 1;
                    ctx.Z = ctx.R1 == ctx.R0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 3u + CPUTiming.ROMFetch(3, 1, 3, 0, 3);
                        ctx.R0 = 135310526u;
                        ctx.R2 = ctx.R8;
                        ctx.R3 = 20u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0x5F005F00u);
                        ctx.R4 = 0u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 0xDA00DA00u);
                        ctx.N = ((ctx.R1 - ctx.R0) >> 31) != 0;
                        ctx.V = (((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) >> 31) != 0;
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R7 = 0u;
                        }
                    }
                    // Next, four 8-byte records starting at record offset 44 are compared with the
                    // ID at R5.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R4 = 1u;
                    ctx.R5 = ctx.R12;
                    ctx.R2 = ctx.R8;
                    ctx.R2 = ctx.R2 + 44u;
                    // R3 counts down 3, 2, 1, 0, and the loop stops when it reaches -1. Records at
                    // offsets 44, 52, 60 and 68 are therefore each checked once.
                    ctx.R3 = 3u;
                L2_1:
                    Scheduler.Cycles += 1u + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R1 = Memory.Read8(ctx.R2, 0x40084008u);
                    ctx.R0 = ctx.R4;
                    // Only records whose first byte has bit 0 set are compared; a match between
                    // the halfword at record+2 and the ID clears R7.
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2u + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        ctx.R0 = Loads.Halfword(ctx.R2 + 2u, 0x42884288u);
                        ctx.R1 = Loads.Halfword(ctx.R5, 0xD100D100u);
                        ctx.Z = ctx.R0 == ctx.R1;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R7 = 0u;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 = ctx.R2 + 8u;
                    ctx.R3 = ctx.R3 - 1u;
                    ctx.N = ((ctx.R3 - 0u) >> 31) != 0;
                    ctx.V = (((ctx.R3 ^ 0u) & (ctx.R3 ^ (ctx.R3 - 0u))) >> 31) != 0;
                    // The loop repeats while R3 is non-negative after the decrement.
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2_1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R7 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = 0u;
                        // Searches the R9 stored halfwords at R10 for the ID. When R9 is 0 the
                        // search is skipped with R2 = 0, which equals R9, so the first kept ID is
                        // always appended.
                        ctx.N = (((ctx.R2 - ctx.R9) >> 31) != 0);
                        ctx.V = (((ctx.R2 ^ ctx.R9) & (ctx.R2 ^ (ctx.R2 - ctx.R9))) >> 31) != 0;
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2u + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                            ctx.R3 = ctx.R10;
                            ctx.R0 = Loads.Halfword(ctx.R3, 0x88248824u);
                            ctx.R4 = ctx.R12;
                            ctx.R4 = Loads.Halfword(ctx.R4, 0xD009D009u);
                            // Slot 0 is checked outside the loop. A match leaves R2 = 0, which
                            // differs from a nonzero R9, so nothing is appended.
                            ctx.Z = (ctx.R0 - ctx.R4) == 0u;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R3 = ctx.R12;
                                ctx.R1 = ctx.R10;
                                // Walks slots 1 through R9-1 and leaves R2 == R9 only when no slot
                                // matched. For example, with stored [10, 20, 30] (R9 = 3), ID 20
                                // stops at R2 = 1 and is not appended, while ID 40 runs to R2 = 3
                                // and is written at R10 + 6.
                                while (true)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                                    ctx.R1 = ctx.R1 + 2u;
                                    ctx.R2 = ctx.R2 + 1u;
                                    ctx.N = ((ctx.R2 - ctx.R9) >> 31) != 0;
                                    ctx.V = (((ctx.R2 ^ ctx.R9) & (ctx.R2 ^ (ctx.R2 - ctx.R9))) >> 31) != 0;
                                    if (ctx.N == ctx.V)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    Scheduler.Cycles += 2u + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                                    ctx.R0 = Loads.Halfword(ctx.R1, 0x42A042A0u);
                                    ctx.R4 = Loads.Halfword(ctx.R3, 0xD1F7D1F7u);
                                    ctx.Z = ctx.R0 == ctx.R4;
                                    if (ctx.Z)
                                    {
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R2 == ctx.R9;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1u + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                            ctx.R1 = ctx.R9;
                            // The slot address is R10 + R9 * 2; the ID is stored there and the
                            // count then rises by one.
                            ctx.R0 = ctx.R1 << 1;
                            ctx.R0 = ctx.R0 + ctx.R10;
                            ctx.R2 = ctx.R12;
                            ctx.R1 = Loads.Halfword(ctx.R2, 0x23012301u);
                            Memory.Write16(ctx.R0, (ushort)ctx.R1);
                            ctx.R3 = 1u;
                            ctx.R9 = ctx.R9 + ctx.R3;
                        }
                    }
                }
            // L2 reads the stream: a zero byte at R6 ends this entry's stream and moves on to the
            // loop test.
            L2:
                Scheduler.Cycles += 1u + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R6, 0xD00DD00Du);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // SP+12 is the output slot for the decoded ID; R12 is later set to it for use
                    // in L1_1.
                    ctx.R4 = ctx.R13 + 12u;
                    ctx.R0 = ctx.R6;
                    {
                        // Adds 0 to R4 with flags set, moving the output slot into R1 as
                        // DecompressMoveID's second argument.
                        uint rb0 = ctx.R4;
                        uint rb1 = 0u;
                        ulong result_64 = (ulong)rb0 + (ulong)rb1;
                        ctx.N = ((result_64 >> 31) & 1) != 0;
                        ctx.Z = (result_64 & 0xFFFFFFFF) == 0;
                        ctx.C = result_64 > 0xFFFFFFFF;
                        ctx.V = ((((rb0 ^ result_64) & (rb1 ^ result_64)) >> 31) & 1) != 0;
                        ctx.R1 = (uint)result_64;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134800239u;
                    DecompressMoveID(ctx);
                    // Uses the same unwinding check, with resume address 0x0808E36E.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808E36Eu)) { return; }
                    Scheduler.Cycles += 3u + CPUTiming.ROMFetch(3, 0, 3, 0, 3);
                    // DecompressMoveID returns the advanced stream pointer. The byte it points at
                    // is read and then skipped.
                    ctx.R6 = ctx.R0;
                    ctx.R0 = Memory.Read8(ctx.R6, 0x99069906u);
                    ctx.R6 = ctx.R6 + 1u;
                    // That byte is compared with byte 2 of the current entry, found through the
                    // offset saved at SP+24. If it is less than or equal, the ID goes to L1_1 and
                    // the stream continues; otherwise the rest of this stream is abandoned.
                    ctx.R1 = Loads.Word(ctx.R13 + 24u, 0x78897889u);
                    ctx.R1 = ctx.R1 + ctx.R13;
                    ctx.R1 = Memory.Read8(ctx.R1 + 2u, 0x42884288u);
                    ctx.R12 = ctx.R4;
                    ctx.Z = ctx.R0 == ctx.R1;
                    ctx.N = ((ctx.R0 - ctx.R1) >> 31) != 0;
                    ctx.V = (((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ (ctx.R0 - ctx.R1))) >> 31) != 0;
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1_1;
                    }
                }
                // Reloads the next index and the entry count; more entries loop back to L1, and
                // otherwise control goes to L3.
                Scheduler.Cycles += 2u + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R5 = Loads.Word(ctx.R13 + 20u, 0x42A542A5u);
                ctx.R4 = Loads.Word(ctx.R13 + 16u, 0xDA00DA00u);
                ctx.N = (((ctx.R5 - ctx.R4) >> 31) != 0);
                ctx.V = (((ctx.R5 ^ ctx.R4) & (ctx.R5 ^ (ctx.R5 - ctx.R4))) >> 31) != 0;

                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            // L3 writes the final count R9 to offset 828 and also returns it in R0.
            L3:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                ctx.R0 = 207u;
                // C takes bit 30 of 207, the last bit shifted out by the shift of 2.
                ctx.C = (ctx.R0 & 0x40000000u) != 0;
                ctx.R0 <<= 2;
                ctx.Z = ctx.R0 == 0u;
                ctx.N = ((ctx.R0 >> 31) & 1) != 0;
                ctx.R0 = ctx.R0 + ctx.R10;
                ctx.R1 = ctx.R9;
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R0 = ctx.R9;
            // The epilogue releases the 28 bytes of locals, then undoes the two pushes in reverse
            // order.
            L4:
                Scheduler.Cycles += 3u + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 28u;
                uint tmp_sp2 = ctx.R13;
                {
                    uint rb0 = tmp_sp2;
                    // The three words saved from R8–R10 come back through R3–R5 and are then moved
                    // up into R8–R10.
                    ctx.R3 = Memory.Read32(rb0, 0x46A146A1u);
                    ctx.R4 = Memory.Read32(rb0 + 4u, 0x46A146A1u);
                    ctx.R5 = Memory.Read32(rb0 + 8u, 0x46A146A1u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(rb0, 3);
                }
                ctx.R13 = ctx.R13 + 12u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint tmp_sp3 = ctx.R13;
                {
                    uint rb0 = tmp_sp3;
                    ctx.R4 = Memory.Read32(rb0, 0x47084708u);
                    ctx.R5 = Memory.Read32(rb0 + 4u, 0x47084708u);
                    ctx.R6 = Memory.Read32(rb0 + 8u, 0x47084708u);
                    ctx.R7 = Memory.Read32(rb0 + 12u, 0x47084708u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(rb0, 4);
                }
                ctx.R13 = ctx.R13 + 16u;
                uint tmp_sp4 = ctx.R13;
                // The saved LR is popped into R1 as the return target.
                ctx.R1 = Memory.Read32(tmp_sp4, 0u);
                ctx.R13 = ctx.R13 + 4u;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, ctx.R1 % 2 == 1u);
                // The target is compared with bit 0 cleared. If it equals the caller's lr the
                // method simply returns; a different address inside 0x808E21A–0x808E3B7 throws a
                // JumpError; any other address is dispatched through IndirectJump.
                if ((ctx.R1 & 0xFFFFFFFEu) != lr)
                {
                    if ((ctx.R1 & 0xFFFFFFFEu) >= 0x808E21Au && (ctx.R1 & 0xFFFFFFFEu) < 0x808E3B8u)
                    {
                        throw Recomp.JumpError("sub_808E218", 0x808E3A4u, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
    }
}
