/*
 * Examines and can edit a table of 8-byte entries at R0, starting from the index in R1, for
 * sub_80935B8. Bits 0 and 1 of each entry's first byte mark membership in a run. It returns in R0
 * either 99, the smallest offset-4 byte in the run capped at 99, or 0.
 * unk_FixLinkedMovesSetEnabled4 and unk_FixLinkedMovesSetEnabled8 keep their argument in R4. They
 * pass it with a stack buffer first to a unk_GetLinkedSequences routine, then with the same buffer
 * to a unk_LinkedSequencesToMoves routine. The 4 version reserves 128 bytes and the 8 version 512.
 * Each method charges Scheduler.Cycles as it runs, services events when the budget runs out, and
 * ends by routing the popped return address.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    // Original address: 0x80935B8
    public static partial class Original
    {
        /// <summary>
        /// Inputs are R0 (base of the entry table) and R1 (a signed start index); the result is
        /// left in R0. The forward scans read no index above 3, and the backward scan can reach
        /// index -1.
        /// </summary>
        public static void sub_80935B8(RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared; the popped address is
            // compared with it at the end to choose between a plain C# return and an indirect
            // jump.
            uint target_lr = ctx.R14 & ~1U;
            // Charges the fetch cost of the prologue, then lets the scheduler run pending events
            // if the cycle budget has reached NextEvent.
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4-R7 and LR as five words; the restores near the end must read them back in
            // the same order and release the same 20 bytes.
            ctx.R13 -= 20;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // R8 and R9 are copied into low registers and pushed as a second 8-byte block, so the
            // epilogue has to pop this block first.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            ctx.R13 -= 8;
            Memory.Write32(ctx.R13, ctx.R6);
            Memory.Write32(ctx.R13 + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            // Working registers: R5 is the table base, R12 starts at 99 as the running minimum, R8
            // = 0 records whether any entry gets written, R6 = 0 records whether a run was found,
            // and R4 is the index.
            ctx.R5 = ctx.R0;
            ctx.R0 = 99;
            ctx.R12 = ctx.R0;
            ctx.R0 = 0;
            ctx.R8 = ctx.R0;
            ctx.R6 = 0;
            ctx.R4 = ctx.R1;
            {
                // Compares the index with zero; N != V means signed less-than, so a negative index
                // skips the backward scan and leaves R4 unchanged.
                uint tmp = ctx.R4 - 0U;
                ctx.N = (int)tmp < 0;
                ctx.V = (int)((ctx.R4 ^ 0) & (ctx.R4 ^ tmp)) < 0;
            }
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // Entry address is base + index * 8, for example index 2 gives base + 16; R2 keeps
                // this pointer for the loop.
                ctx.R0 = ctx.R4 << 3;
                ctx.R2 = ctx.R5 + ctx.R0;
                // Byte 0 of the entry; the backward scan runs only when both bit 0 and bit 1 are
                // set, otherwise R4 stays at the given index.
                ctx.R1 = Memory.Read8(ctx.R2, 1074282504U);
                ctx.R0 = 1;
                ctx.R0 &= ctx.R1;
                {
                    uint result = ctx.R0;
                    ctx.Z = result == 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 2;
                    ctx.R0 &= ctx.R1;
                    {
                        uint result = ctx.R0;
                        ctx.Z = result == 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // R7 and R3 hold the masks 1 and 2 so the loop can test bit 0 and bit 1
                        // without reloading constants.
                        ctx.R7 = 1;
                        ctx.R3 = 2;
                        // Walks down one entry per pass and stops at the first lower entry lacking
                        // bit 0 or bit 1, or at index -1. With first bytes 0x1, 0x3, 0x3 at
                        // indexes 0-2 and start 2, R4 goes to 1, then stops at 0.
                        while (true)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // Events are checked on every pass so a long scan still lets the
                            // scheduler run.
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R2 = ctx.R2 - 8;
                            ctx.R4 = ctx.R4 - 1;
                            {
                                uint tmp = ctx.R4 - 0U;
                                ctx.N = (int)tmp < 0;
                                ctx.V = (int)((ctx.R4 ^ 0) & (ctx.R4 ^ tmp)) < 0;
                            }
                            if (ctx.N != ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R1 = Memory.Read8(ctx.R2, 1074282504U);
                            ctx.R0 = ctx.R7;
                            ctx.R0 &= ctx.R1;
                            {
                                uint result = ctx.R0;
                                ctx.Z = result == 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R3;
                            ctx.R0 &= ctx.R1;
                            {
                                uint result = ctx.R0;
                                ctx.Z = result == 0;
                            }
                            if (ctx.Z)
                            {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }
            // R2 = R4 + 1 is the first index after the backward stop; R9 keeps it for the unlink
            // pass further down. In the example above, R9 = 1.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R2 = ctx.R4 + 1;
            ctx.R9 = ctx.R2;
            {
                uint tmp = ctx.R2 - 3U;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0U;
                ctx.V = (int)((ctx.R2 ^ 3U) & (ctx.R2 ^ tmp)) < 0;
            }
            // Skips the forward scan when R2 is signed greater than 3, so only indexes 0 to 3 are
            // read here.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = ctx.R2 << 3;
                ctx.R3 = ctx.R5 + ctx.R0;
                // Reads byte 0 of entry R2 with R3 as its pointer. The forward scan, and the R6 =
                // 1 marker, need both bit 0 and bit 1 set.
                ctx.R1 = Memory.Read8(ctx.R3, 1074282504U);
                ctx.R0 = 1;
                ctx.R0 &= ctx.R1;
                {
                    uint result = ctx.R0;
                    ctx.Z = result == 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 2;
                    ctx.R0 &= ctx.R1;
                    {
                        uint result = ctx.R0;
                        ctx.Z = result == 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // R6 = 1 records that a run was found; R7 now holds mask 2. If this branch
                        // is not reached, R6 stays 0 and the function returns 99.
                        ctx.R6 = 1;
                        ctx.R7 = 2;
                        // Walks up and stops at the first entry past R9 lacking bit 0 or bit 1, or
                        // when R2 reaches 4. With first bytes 0x3, 0x3, 0x0 at indexes 1-3, R2
                        // ends at 3.
                        while (true)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R3 = ctx.R3 + 8;
                            ctx.R2 = ctx.R2 + 1;
                            {
                                uint tmp = ctx.R2 - 3U;
                                ctx.N = (int)tmp < 0;
                                ctx.Z = tmp == 0U;
                                ctx.V = (int)((ctx.R2 ^ 3U) & (ctx.R2 ^ tmp)) < 0;
                            }
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R1 = Memory.Read8(ctx.R3, 1074282504U);
                            ctx.R0 = ctx.R6;
                            ctx.R0 &= ctx.R1;
                            {
                                uint result = ctx.R0;
                                ctx.Z = result == 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R7;
                            ctx.R0 &= ctx.R1;
                            {
                                uint result = ctx.R0;
                                ctx.Z = result == 0;
                            }
                            if (ctx.Z)
                            {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint tmp = ctx.R6 - 0U;
                ctx.Z = tmp == 0U;
                ctx.C = ctx.R6 >= 0U;
                ctx.V = (int)((ctx.R6 ^ 0) & (ctx.R6 ^ tmp)) < 0;
            }
            // No run found: the result is 99, with N and Z set from that value.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 99;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R6 is reused from here as a marker: it is set if any visited entry has a zero
                // offset-4 byte or bit 5 set in byte 1.
                ctx.R6 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Visits indexes R2-1 down to R4 inclusive, and stops early at an entry whose bit
                // 0 is clear. With R4 = 0 and R2 = 3, it visits 2, 1 and 0.
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R2 = ctx.R2 - 1;
                    {
                        uint tmp = ctx.R2 - ctx.R4;
                        ctx.N = (int)tmp < 0;
                        ctx.V = (int)((ctx.R2 ^ ctx.R4) & (ctx.R2 ^ tmp)) < 0;
                    }
                    // N != V here means R2 < R4 as signed values, which ends the walk once it
                    // passes below the run's lower bound.
                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    ctx.R0 = ctx.R2 << 3;
                    ctx.R3 = ctx.R5 + ctx.R0;
                    ctx.R1 = Memory.Read8(ctx.R3, 1074282504U);
                    ctx.R0 = 1;
                    ctx.R0 &= ctx.R1;
                    {
                        uint result = ctx.R0;
                        ctx.Z = result == 0;
                    }
                    if (ctx.Z)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // Reads the byte at offset 4 of the entry.
                    ctx.R0 = Memory.Read8(ctx.R3 + 4U, 3707821312U);
                    {
                        uint tmp = ctx.R12 - ctx.R0;
                        ctx.N = (int)tmp < 0;
                        ctx.Z = tmp == 0U;
                        ctx.V = (int)((ctx.R12 ^ ctx.R0) & (ctx.R12 ^ tmp)) < 0;
                    }
                    // R12 is replaced only when it is signed greater than the byte, so R12 tracks
                    // min(99, bytes seen). For example, 99 then 40 gives 40, and a later 70 leaves
                    // 40.
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R12 = ctx.R0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // A zero offset-4 byte sets the marker; it has already pulled R12 down to
                        // 0 as well.
                        uint result = ctx.R0;
                        ctx.Z = result == 0;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R6 = 1;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Byte 1 of the entry; bit 5 (mask 32) also sets the marker.
                    ctx.R1 = Memory.Read8(ctx.R3 + 1U, 1074282504U);
                    ctx.R0 = 32;
                    ctx.R0 &= ctx.R1;
                    {
                        uint result = ctx.R0;
                        ctx.Z = result == 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R6 = 1;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint tmp = ctx.R6 - 0U;
                    ctx.N = (int)tmp < 0;
                    ctx.Z = tmp == 0U;
                    ctx.C = ctx.R6 >= 0U;
                    ctx.V = (int)((ctx.R6 ^ 0) & (ctx.R6 ^ tmp)) < 0;
                }
                bool clearResult = false;
                // Marker clear: the result is the minimum in R12. Marker set: the function tries
                // to unlink the run first.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Restarts at R9, the first index after the backward stop, which is where the
                    // forward scan began.
                    ctx.R2 = ctx.R9;
                    {
                        uint tmp = ctx.R2 - 3U;
                        ctx.N = (int)tmp < 0;
                        ctx.Z = tmp == 0U;
                        ctx.V = (int)((ctx.R2 ^ 3U) & (ctx.R2 ^ tmp)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R0 = ctx.R2 << 3;
                        ctx.R3 = ctx.R5 + ctx.R0;
                        ctx.R1 = Memory.Read8(ctx.R3, 1074282504U);
                        ctx.R0 = 1;
                        ctx.R0 &= ctx.R1;
                        {
                            uint result = ctx.R0;
                            ctx.Z = result == 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // R6 is mask 2 for testing bit 1, and R4 = 253 is that mask's
                            // complement in a byte, used to clear bit 1.
                            ctx.R6 = 2;
                            ctx.R4 = 253;
                            // From R9 upward, clears bit 1 in byte 0 of each entry that has it. It
                            // stops at an entry without bit 1, at a later entry without bit 0, or
                            // after index 3. R8 = 1 records that a write happened.
                            while (true)
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                ctx.R1 = Memory.Read8(ctx.R3, 1074282504U);
                                ctx.R0 = ctx.R6;
                                ctx.R0 &= ctx.R1;
                                {
                                    uint result = ctx.R0;
                                    ctx.Z = result == 0;
                                }
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                                ctx.R0 = ctx.R4;
                                ctx.R0 &= ctx.R1;
                                // Writes back byte 0 with only bit 1 cleared, so for example 0x3
                                // becomes 0x1.
                                Memory.Write8(ctx.R3, (byte)ctx.R0);
                                ctx.R0 = 1;
                                ctx.R8 = ctx.R0;
                                ctx.R2 = ctx.R2 + 1;
                                {
                                    uint tmp = ctx.R2 - 3U;
                                    ctx.N = (int)tmp < 0;
                                    ctx.Z = tmp == 0U;
                                    ctx.V = (int)((ctx.R2 ^ 3U) & (ctx.R2 ^ tmp)) < 0;
                                }
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                                ctx.R0 = ctx.R2 << 3;
                                ctx.R3 = ctx.R5 + ctx.R0;
                                ctx.R1 = Memory.Read8(ctx.R3, 1074282504U);
                                ctx.R0 = ctx.R8;
                                ctx.R0 &= ctx.R1;
                                {
                                    uint result = ctx.R0;
                                    ctx.Z = result == 0;
                                }
                                if (ctx.Z)
                                {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // If R8 is nonzero, at least one entry was unlinked and the result is 0;
                    // otherwise the result falls back to R12.
                    ctx.R0 = ctx.R8;
                    {
                        uint tmp = ctx.R0 - 0U;
                        ctx.N = (int)tmp < 0;
                        ctx.Z = tmp == 0U;
                        ctx.C = ctx.R0 >= 0U;
                        ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ tmp)) < 0;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        clearResult = true;
                    }
                }
                if (clearResult)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint zero = 0U;
                    ctx.N = (int)zero < 0;
                    ctx.Z = zero == 0;
                    ctx.R0 = zero;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = ctx.R12;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Epilogue: pops the R8/R9 block through R3/R4, then R4-R7, then the saved return
            // address into R1. This undoes the 28 bytes the prologue pushed.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            ctx.R3 = Memory.Read32(ctx.R13, 1184974497U);
            ctx.R4 = Memory.Read32(ctx.R13 + 4, 1184974497U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 += 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808U);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191724808U);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191724808U);
            ctx.R7 = Memory.Read32(ctx.R13 + 12, 1191724808U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 += 16;
            ctx.R1 = Memory.Read32(ctx.R13, 3037771024U);
            ctx.R13 += 4;
            // Adds jump cost. A return address other than the caller's leads to an indirect jump.
            // An address between 134821306 and 134821591 raises JumpError instead.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & ~1U) != target_lr)
            {
                if ((ctx.R1 & ~1U) - 134821306u < 286u) throw Recomp.JumpError("sub_80935B8", 134821590u, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Keeps the incoming R0 in R4 across two calls that share a 128-byte stack buffer passed
        /// in R1. The first call is unk_GetLinkedSequences4 and the second
        /// unk_LinkedSequencesToMoves4.
        /// </summary>
        public static void unk_FixLinkedMovesSetEnabled4(RecompContext ctx)
        {
            uint target_lr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4 and LR, then reserves 128 bytes below them; the epilogue releases the 128
            // bytes first and then pops these two words.
            ctx.R13 -= 8;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 -= 128;
            {
                // Adding zero copies R0 into R4 and sets the flags like a flag-setting move.
                // Keeping the value in R4, which this method saves and restores, holds it across
                // the first call.
                uint tmp = ctx.R0 + 0U;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0U;
                ctx.C = tmp < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ tmp) & (0U ^ tmp)) < 0;
                ctx.R4 = tmp;
            }
            // R1 points at the start of the 128-byte buffer, the second argument to both calls.
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is this call's return address with the Thumb bit set. TryResumeAt below receives
            // the same address with that bit clear.
            ctx.R14 = 134821605u;
            Funcs.unk_GetLinkedSequences4(ctx);
            // If the callee left the runtime unwinding and it can't resume at this return point,
            // the method exits at once and skips its own epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134821604U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                // Reloads the saved argument into R0 for the second call; R1 is set again to the
                // same buffer.
                uint tmp = ctx.R4 + 0U;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0U;
                ctx.C = tmp < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ tmp) & (0U ^ tmp)) < 0;
                ctx.R0 = tmp;
            }
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134821613u;
            Funcs.unk_LinkedSequencesToMoves4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134821612U)) return;
            // Releases the buffer, restores R4, and pops the return address into R0. R0 therefore
            // holds that address afterwards rather than a value from the second call.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 += 128;
            ctx.R4 = Memory.Read32(ctx.R13, 1191200512U);
            ctx.R13 += 4;
            ctx.R0 = Memory.Read32(ctx.R13, 3037771024U);
            ctx.R13 += 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // A return address other than the caller's leads to an indirect jump. An address
            // between 134821594 and 134821619 raises JumpError instead.
            if ((ctx.R0 & ~1U) != target_lr)
            {
                if ((ctx.R0 & ~1U) - 134821594u < 26u) throw Recomp.JumpError("unk_FixLinkedMovesSetEnabled4", 134821618u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Same sequence as the 4 variant, but with a 512-byte buffer and the 8-suffixed routines.
        /// </summary>
        public static void unk_FixLinkedMovesSetEnabled8(RecompContext ctx)
        {
            uint target_lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R13 -= 8;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            // 4294966784 is 2^32 - 512, so adding it to R13 wraps and lowers the stack by 512
            // bytes. R4 is overwritten right after with the argument.
            ctx.R4 = 4294966784u;
            ctx.R13 += ctx.R4;
            {
                uint tmp = ctx.R0 + 0U;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0U;
                ctx.C = tmp < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ tmp) & (0U ^ tmp)) < 0;
                ctx.R4 = tmp;
            }
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134821635u;
            // First call gets the argument in R0 and the 512-byte buffer in R1.
            Funcs.unk_GetLinkedSequences8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134821634U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                uint tmp = ctx.R4 + 0U;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0U;
                ctx.C = tmp < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ tmp) & (0U ^ tmp)) < 0;
                ctx.R0 = tmp;
            }
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134821643u;
            Funcs.unk_LinkedSequencesToMoves8(ctx);
            // On unwinding without a resume point, the method returns here with the 512 bytes
            // still reserved.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134821642U)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            // 128 shifted left by 2 gives 512, exactly the amount reserved above. C takes bit 30
            // of 128, which is 0.
            ctx.R3 = 128u;
            {
                uint tmp = ctx.R3 << 2;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0U;
                ctx.C = (ctx.R3 & 1073741824U) != 0U;
                ctx.R3 = tmp;
            }
            ctx.R13 += ctx.R3;
            ctx.R4 = Memory.Read32(ctx.R13, 1191200512U);
            ctx.R13 += 4;
            // The saved return address goes into R0, leaving R0 without a value from the second
            // call.
            ctx.R0 = Memory.Read32(ctx.R13, 0U);
            ctx.R13 += 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // A return address other than the caller's leads to an indirect jump. An address
            // between 134821622 and 134821659 raises JumpError instead.
            if ((ctx.R0 & ~1U) != target_lr)
            {
                if ((ctx.R0 & ~1U) - 134821622u < 38u) throw Recomp.JumpError("unk_FixLinkedMovesSetEnabled8", 134821652u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
