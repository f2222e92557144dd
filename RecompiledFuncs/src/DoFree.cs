/*
 * Runs five emulated ARM routines and one nullsub variant against the shared RecompContext
 * registers and emulated Memory. One routine releases an entry in a table of 24-byte entries and
 * merges it with any free neighbour; the others are a trivial return, two empty stubs, and two
 * routines that fill 20-byte records at 0x3000c00. Each method adds estimated bus cycles to
 * Scheduler.Cycles as it goes and calls Recomp.HandleEvents whenever the count reaches
 * Scheduler.NextEvent, so timed events fire between steps. Registers are pushed and popped through
 * R13 in a fixed order. Each method ends by comparing its return target with the entry R14.
 * InitPaletteFadeTable builds the record table that SetPaletteFade_Brightness later rewrites one
 * entry of, and both set the byte at 0x3001b58 to 1.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes a table header address in R0, where zero selects the fixed header 33558192, and a
        /// key in R1. If the key is nonzero, it finds the first 24-byte entry whose +12 word equals
        /// R1 and zeroes that entry's words at +0, +4, +8 and +20. It then folds the entry into the
        /// next and/or previous entry when that neighbour's +4 word is zero. A fold adds the +16
        /// words, decrements the header count at +12, and shifts later entries down. The header's
        /// +8 word is the entry array base.
        /// </summary>
        public static void DoFree(RecompContext ctx)
        {
            // ret is the caller's R14 with bit 0 cleared; the address popped at the end is
            // compared with it to decide whether the method can simply return.
            uint ret = (ctx.R14 & 0xFFFFFFFE);
            // Charges the prologue's fetch cost before any work, then lets pending events run if
            // the cycle budget is spent.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and LR as one 20-byte block, with R4 at the lowest address, matching
            // the restore order in the epilogue; SequentialSaving then takes back the cycles a
            // burst transfer saves.
            uint t_0 = ctx.R13;
            uint V_40 = t_0 - 20;
            Memory.Write32(V_40 + 0, ctx.R4);
            Memory.Write32(V_40 + 4, ctx.R5);
            Memory.Write32(V_40 + 8, ctx.R6);
            Memory.Write32(V_40 + 12, ctx.R7);
            Memory.Write32(V_40 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(V_40, 5);
            ctx.R13 = t_0 - 20;
            // R8 is pushed separately, through R7, because it becomes the entry index during the
            // search and must be restored from this slot before returning.
            ctx.R7 = ctx.R8;
            uint t_1 = ctx.R13;
            Memory.Write32(t_1 - 4, ctx.R7);
            ctx.R13 = t_1 - 4;
            // R4 keeps the header pointer for the whole routine; a zero argument is replaced by
            // the fixed header address in the else branch.
            ctx.R4 = ctx.R0;
            uint tmp_4 = ctx.R4;
            ctx.Z = (tmp_4 == 0u);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R4 = 33558192u;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A zero key skips straight to the epilogue, so nothing is searched or changed.
            uint tmp_1 = ctx.R1;
            uint tmp_2 = 0u;
            uint tmp_3 = tmp_1-tmp_2;
            ctx.N = ((int)tmp_3 < 0);
            ctx.Z = tmp_3 == 0u;
            ctx.C = (tmp_1 >= tmp_2);
            ctx.V = ((((tmp_1 ^ tmp_2)) & ((tmp_1 ^ tmp_3))) >> 31) != 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                // R8 = 0 is the running index, R12 points at the current entry (header +8), and R3
                // holds the entry count (header +12), read once as the search bound.
                ctx.R0 = 0;
                ctx.R8 = ctx.R0;
                ctx.R3 = Loads.Word(ctx.R4 + 8, 1759733987u);
                ctx.R12 = ctx.R3;
                ctx.R3 = Loads.Word(ctx.R4 + 12, 3662797393u);
                uint tmp_0 = ctx.R8;
                uint tmp_5 = ctx.R3;
                uint tmp_6 = tmp_0-tmp_5;
                ctx.N = ((int)tmp_6 < 0);
                ctx.Z = tmp_6 == 0u;
                ctx.C = (tmp_0 >= tmp_5);
                ctx.V = ((((tmp_0 ^ tmp_5)) & ((tmp_0 ^ tmp_6))) >> 31) != 0;
                // Signed compare of 0 - count: N == V means 0 >= count, so an empty or negative
                // count skips the search.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // R2 stays 0 throughout the search and is the value stored when the matching
                    // entry is cleared.
                    ctx.R2 = 0;
                    // Search loop over the entries. Every path through the match branch leaves
                    // this loop, so at most one entry is released per call.
                    while (true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        ctx.R5 = ctx.R12;
                        // Compares the entry's +12 word with the key; on a mismatch control falls
                        // through to the index and pointer advance at the bottom.
                        ctx.R0 = Loads.Word(ctx.R5 + 12, 3511079238u);
                        uint tmp_7 = ctx.R0;
                        uint tmp_8 = ctx.R1;
                        uint tmp_9 = tmp_7-tmp_8;
                        ctx.Z = tmp_9 == 0u;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 4, 0);
                            // Clears four words of the matched entry but keeps +12, the key, and
                            // +16, which the merges below add together.
                            Memory.Write32(ctx.R5 + 0, ctx.R2);
                            Memory.Write32(ctx.R5 + 4, ctx.R2);
                            Memory.Write32(ctx.R5 + 20, ctx.R2);
                            Memory.Write32(ctx.R5 + 8, ctx.R2);
                            // A forward merge is tried only when index < count - 1, meaning a next
                            // entry exists; with count 5 the last index 4 gives 4 - 4 = 0, and the
                            // merge is skipped.
                            ctx.R0 = Loads.Word(ctx.R4 + 12, 1166034304u);
                            ctx.R0 = ctx.R0 - 1;
                            uint tmp_10 = ctx.R8;
                            uint tmp_11 = ctx.R0;
                            uint tmp_12 = tmp_10-tmp_11;
                            ctx.N = ((int)tmp_12 < 0);
                            ctx.V = ((((tmp_10 ^ tmp_11)) & ((tmp_10 ^ tmp_12))) >> 31) != 0;
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                // R2 points at the next entry, which is merged only when its +4
                                // word is zero.
                                ctx.R2 = ctx.R12;
                                ctx.R2 += 24;
                                ctx.R0 = Loads.Word(ctx.R2 + 4, 3507933462u);
                                uint tmp_13 = ctx.R0;
                                ctx.Z = (tmp_13 == 0u);
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 3, 2, 1);
                                    // Adds the next entry's +16 word into the current one and
                                    // stores count - 1 back into the header before shifting,
                                    // because the copy loop rereads the count each round.
                                    ctx.R0 = Loads.Word(ctx.R5 + 16, 406853696u);
                                    ctx.R1 = Loads.Word(ctx.R2 + 16, 1630036264u);
                                    ctx.R0 += ctx.R1;
                                    Memory.Write32(ctx.R5 + 16, ctx.R0);
                                    ctx.R0 = Loads.Word(ctx.R4 + 12, 1625317600u);
                                    ctx.R0 = ctx.R0 - 1;
                                    Memory.Write32(ctx.R4 + 12, ctx.R0);
                                    // The shift starts at index + 1; if that already reaches the
                                    // new count, the merged entry was the last one and nothing is
                                    // copied.
                                    ctx.R3 = ctx.R8;
                                    ctx.R3 = ctx.R3 + 1;
                                    uint tmp_14 = ctx.R3;
                                    uint tmp_15 = ctx.R0;
                                    uint tmp_16 = tmp_14-tmp_15;
                                    ctx.N = ((int)tmp_16 < 0);
                                    ctx.V = ((((tmp_14 ^ tmp_15)) & ((tmp_14 ^ tmp_16))) >> 31) != 0;
                                    if (ctx.N == ctx.V)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        // Copies the entry after R2 down into R2 as two 12-byte
                                        // bursts through R5–R7, then steps one entry. Example:
                                        // count 5 becomes 4 at index 1. R3 = 2 copies entry 3 to
                                        // 2, R3 = 3 copies entry 4 to 3, and R3 = 4 stops.
                                        while (true)
                                        {
                                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 3, 2);
                                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                                Recomp.HandleEvents(ctx);
                                            ctx.R0 = ctx.R2;
                                            ctx.R1 = ctx.R2;
                                            ctx.R1 += 24;
                                            uint t_14 = ctx.R1;
                                            uint V_44 = t_14;
                                            ctx.R5 = Memory.Read32(V_44, 3386952160u);
                                            ctx.R6 = Memory.Read32(V_44 + 4, 3386952160u);
                                            ctx.R7 = Memory.Read32(V_44 + 8, 3386952160u);
                                            Scheduler.Cycles -= CPUTiming.SequentialSaving(V_44, 3);
                                            ctx.R1 = t_14 + 12;
                                            uint t_15 = ctx.R0;
                                            uint V_45 = t_15;
                                            Memory.Write32(V_45, ctx.R5);
                                            Memory.Write32(V_45 + 4, ctx.R6);
                                            Memory.Write32(V_45 + 8, ctx.R7);
                                            Scheduler.Cycles -= CPUTiming.SequentialSaving(V_45, 3);
                                            ctx.R0 = t_15 + 12;
                                            uint t_16 = ctx.R1;
                                            uint V_46 = t_16;
                                            ctx.R5 = Memory.Read32(V_46, 855716609u);
                                            ctx.R6 = Memory.Read32(V_46 + 4, 855716609u);
                                            ctx.R7 = Memory.Read32(V_46 + 8, 855716609u);
                                            Scheduler.Cycles -= CPUTiming.SequentialSaving(V_46, 3);
                                            ctx.R1 = t_16 + 12;
                                            uint t_17 = ctx.R0;
                                            uint V_47 = t_17;
                                            Memory.Write32(V_47, ctx.R5);
                                            Memory.Write32(V_47 + 4, ctx.R6);
                                            Memory.Write32(V_47 + 8, ctx.R7);
                                            Scheduler.Cycles -= CPUTiming.SequentialSaving(V_47, 3);
                                            ctx.R0 = t_17 + 12;
                                            ctx.R3 = ctx.R3 + 1;
                                            ctx.R2 = ctx.R2 + 24;
                                            // The bound is reloaded from the header every round,
                                            // so the loop compares against the decremented count.
                                            ctx.R0 = Loads.Word(ctx.R4 + 12, 3690191859u);
                                            uint tmp_17 = ctx.R3;
                                            uint tmp_18 = ctx.R0;
                                            uint tmp_19 = tmp_17-tmp_18;
                                            ctx.N = ((int)tmp_19 < 0);
                                            ctx.V = ((((tmp_17 ^ tmp_18)) & ((tmp_17 ^ tmp_19))) >> 31) != 0;
                                            if (ctx.N == ctx.V)
                                            {
                                                break;
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                    }
                                }
                            }
                            // Backward merge. R8 still holds the matched index; a signed value of
                            // zero or less means there is no previous entry, and the routine
                            // finishes.
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R6 = ctx.R8;
                            uint tmp_20 = ctx.R6;
                            uint tmp_21 = 0u;
                            uint tmp_22 = tmp_20-tmp_21;
                            ctx.N = ((int)tmp_22 < 0);
                            ctx.Z = tmp_22 == 0u;
                            ctx.C = (tmp_20 >= tmp_21);
                            ctx.V = ((((tmp_20 ^ tmp_21)) & ((tmp_20 ^ tmp_22))) >> 31) != 0;
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // R2 points at the previous entry (R12 - 24); a nonzero +4 word there
                            // ends the routine without merging.
                            ctx.R2 = ctx.R12;
                            ctx.R2 = ctx.R2 - 24;
                            ctx.R0 = Loads.Word(ctx.R2 + 4, 3508588832u);
                            uint tmp_23 = ctx.R0;
                            uint tmp_24 = 0u;
                            uint tmp_25 = tmp_23-tmp_24;
                            ctx.N = ((int)tmp_25 < 0);
                            ctx.Z = tmp_25 == 0u;
                            ctx.C = (tmp_23 >= tmp_24);
                            ctx.V = ((((tmp_23 ^ tmp_24)) & ((tmp_23 ^ tmp_25))) >> 31) != 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 4, 1, 2);
                            // Adds the matched entry's +16 word into the previous entry, then
                            // decrements and stores the header count. R12 still addresses the
                            // matched entry, because the forward merge moved only later entries.
                            ctx.R0 = Loads.Word(ctx.R2 + 16, 1765370169u);
                            ctx.R7 = ctx.R12;
                            ctx.R1 = Loads.Word(ctx.R7 + 16, 1628463376u);
                            ctx.R0 += ctx.R1;
                            Memory.Write32(ctx.R2 + 16, ctx.R0);
                            ctx.R0 = Loads.Word(ctx.R4 + 12, 1625317600u);
                            ctx.R0 = ctx.R0 - 1;
                            Memory.Write32(ctx.R4 + 12, ctx.R0);
                            // This shift starts at the matched entry itself and overwrites it with
                            // its successor; if index >= new count, nothing is copied. Example:
                            // count 5 becomes 4 at index 2, and entries 3 and 4 move to slots 2
                            // and 3.
                            ctx.R2 = ctx.R12;
                            ctx.R3 = ctx.R8;
                            uint tmp_26 = ctx.R3;
                            uint tmp_27 = ctx.R0;
                            uint tmp_28 = tmp_26-tmp_27;
                            ctx.N = ((int)tmp_28 < 0);
                            ctx.Z = tmp_28 == 0u;
                            ctx.C = (tmp_26 >= tmp_27);
                            ctx.V = ((((tmp_26 ^ tmp_27)) & ((tmp_26 ^ tmp_28))) >> 31) != 0;
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            // Same 24-byte shifting loop as in the forward case, bounded by the
                            // count reread from the header each round.
                            while (true)
                            {
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 3, 2);
                                if (Scheduler.Cycles >= Scheduler.NextEvent)
                                    Recomp.HandleEvents(ctx);
                                ctx.R0 = ctx.R2;
                                ctx.R1 = ctx.R2;
                                ctx.R1 += 24;
                                uint t_18 = ctx.R1;
                                uint V_48 = t_18;
                                ctx.R5 = Memory.Read32(V_48, 3386952160u);
                                ctx.R6 = Memory.Read32(V_48 + 4, 3386952160u);
                                ctx.R7 = Memory.Read32(V_48 + 8, 3386952160u);
                                Scheduler.Cycles -= CPUTiming.SequentialSaving(V_48, 3);
                                ctx.R1 = t_18 + 12;
                                uint t_19 = ctx.R0;
                                uint V_49 = t_19;
                                Memory.Write32(V_49, ctx.R5);
                                Memory.Write32(V_49 + 4, ctx.R6);
                                Memory.Write32(V_49 + 8, ctx.R7);
                                Scheduler.Cycles -= CPUTiming.SequentialSaving(V_49, 3);
                                ctx.R0 = t_19 + 12;
                                uint t_20 = ctx.R1;
                                uint V_50 = t_20;
                                ctx.R5 = Memory.Read32(V_50, 855716609u);
                                ctx.R6 = Memory.Read32(V_50 + 4, 855716609u);
                                ctx.R7 = Memory.Read32(V_50 + 8, 855716609u);
                                Scheduler.Cycles -= CPUTiming.SequentialSaving(V_50, 3);
                                ctx.R1 = t_20 + 12;
                                uint t_21 = ctx.R0;
                                uint V_51 = t_21;
                                Memory.Write32(V_51, ctx.R5);
                                Memory.Write32(V_51 + 4, ctx.R6);
                                Memory.Write32(V_51 + 8, ctx.R7);
                                Scheduler.Cycles -= CPUTiming.SequentialSaving(V_51, 3);
                                ctx.R0 = t_21 + 12;
                                ctx.R3 = ctx.R3 + 1;
                                ctx.R2 = ctx.R2 + 24;
                                ctx.R0 = Loads.Word(ctx.R4 + 12, 3690191859u);
                                uint tmp_29 = ctx.R3;
                                uint tmp_30 = ctx.R0;
                                uint tmp_31 = tmp_29-tmp_30;
                                ctx.N = ((int)tmp_31 < 0);
                                ctx.Z = tmp_31 == 0u;
                                ctx.C = (tmp_29 >= tmp_30);
                                ctx.V = ((((tmp_29 ^ tmp_30)) & ((tmp_29 ^ tmp_31))) >> 31) != 0;
                                if (ctx.N == ctx.V)
                                {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            // Charges the exit path and leaves the search loop after handling the
                            // single match.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        // Mismatch path: advances the index by 1 and the pointer by 24, and
                        // continues while index < the count read before the loop (signed).
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = 1;
                        ctx.R8 = ctx.R8 + ctx.R0;
                        ctx.R5 = 24;
                        ctx.R12 = ctx.R12 + ctx.R5;
                        uint tmp_32 = ctx.R8;
                        uint tmp_33 = ctx.R3;
                        uint tmp_34 = tmp_32-tmp_33;
                        ctx.N = ((int)tmp_34 < 0);
                        ctx.Z = tmp_34 == 0u;
                        ctx.C = (tmp_32 >= tmp_33);
                        ctx.V = ((((tmp_32 ^ tmp_33)) & ((tmp_32 ^ tmp_34))) >> 31) != 0;
                        if (ctx.N == ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // The epilogue restores in reverse push order: the R8 slot through R3, then R4–R7,
            // then pops the saved LR into R0 as the return target.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            uint t_22 = ctx.R13;
            uint V_52 = t_22;
            ctx.R3 = Memory.Read32(V_52, 3169893616u);
            ctx.R13 = t_22 + 4;
            ctx.R8 = ctx.R3;
            uint t_23 = ctx.R13;
            uint V_53 = t_23;
            ctx.R4 = Memory.Read32(V_53, 1191200512u);
            ctx.R5 = Memory.Read32(V_53 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(V_53 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(V_53 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(V_53, 4);
            ctx.R13 = t_23 + 16;
            uint t_24 = ctx.R13;
            uint V_54 = t_24;
            ctx.R0 = Memory.Read32(V_54, 0u);
            ctx.R13 = t_24 + 4;
            uint t_25 = ctx.R0;
            // Passes bit 0 of the target, the ARM/Thumb state bit that BX uses, to JumpCycles to
            // cost the branch.
            Scheduler.Cycles += CPUTiming.JumpCycles(t_25, (t_25 & 1u) == 1u);
            // Returning to ret is the normal case and just ends this method. A target inside the
            // listed window raises Recomp.JumpError; any other target goes through
            // Recomp.IndirectJump.
            if ((t_25 & 4294967294u) != ret)
            {
                if ((t_25 & 4294967294u) >= 0x8003522 && (t_25 & 4294967294u) <= 0x80035ED)
                    throw Recomp.JumpError("DoFree", 0x80035EC, t_25);
                Recomp.IndirectJump(ctx, t_25);
            }
        }

        /// <summary>
        /// Empty routine: it charges one fetch, services events if they are due, charges the return
        /// branch to R14, and ends.
        /// </summary>
        public static void nullsub_141(RecompContext ctx)
        {
            uint ret = (ctx.R14 & 0xFFFFFFFE);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint t_26 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(t_26, (t_26 & 1u) == 1u);
            if ((t_26 & 4294967294u) != ret)
            {
                Recomp.IndirectJump(ctx, t_26);
            }
        }

        /// <summary>
        /// Same as nullsub_141; apart from cycle accounting and event handling, nothing here
        /// touches registers or memory.
        /// </summary>
        public static void nullsub_142(RecompContext ctx)
        {
            uint ret = (ctx.R14 & 0xFFFFFFFE);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint t_27 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(t_27, (t_27 & 1u) == 1u);
            if ((t_27 & 4294967294u) != ret)
            {
                Recomp.IndirectJump(ctx, t_27);
            }
        }

        /// <summary>
        /// Pushes LR and immediately pops it into R0. Its visible effects are R0 holding the
        /// caller's return address with bit 0 intact, an unchanged R13, and the cycle cost.
        /// </summary>
        public static void sub_80035F8(RecompContext ctx)
        {
            uint ret = (ctx.R14 & 0xFFFFFFFE);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint t_28 = ctx.R13;
            ctx.R13 = t_28 - 4;
            Memory.Write32(ctx.R13, ctx.R14);
            uint t_29 = ctx.R13;
            uint V_56 = t_29;
            ctx.R0 = Memory.Read32(V_56, 0u);
            ctx.R13 = t_29 + 4;
            uint t_30 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(t_30, (t_30 & 1u) == 1u);
            if ((t_30 & 4294967294u) != ret)
            {
                if ((t_30 & 4294967294u) >= 0x80035FA && (t_30 & 4294967294u) <= 0x80035FD)
                    throw Recomp.JumpError("sub_80035F8", 0x80035FC, t_30);
                Recomp.IndirectJump(ctx, t_30);
            }
        }

        /// <summary>
        /// Zeroes 2048 bytes at 0x3000400, writes 33 records of 20 bytes each starting at
        /// 0x3000c00, then sets the byte at 0x3001b58 to 1. R4–R6 and LR are saved around this work
        /// on the emulated stack.
        /// </summary>
        public static void InitPaletteFadeTable(RecompContext ctx)
        {
            uint ret = (ctx.R14 & 0xFFFFFFFE);
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 4, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint t_31 = ctx.R13;
            uint V_57 = t_31 - 16;
            Memory.Write32(V_57, ctx.R4);
            Memory.Write32(V_57 + 4, ctx.R5);
            Memory.Write32(V_57 + 8, ctx.R6);
            Memory.Write32(V_57 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(V_57, 4);
            ctx.R13 = t_31 - 16;
            // R6 holds 0x3001b58 across both loops for the final flag store. R3 = 128 << 2 = 512
            // is the round count of the first clear.
            ctx.R1 = 0x3000c00;
            ctx.R6 = 0x3001b58;
            ctx.R2 = 0;
            ctx.R0 = 0x3000400;
            ctx.R3 = 128;
            ctx.R3 = ctx.R3 << 2;
            // Writes four zero bytes per round and stops when R3 reaches 0: 512 rounds × 4 = 2048
            // bytes, ending at 0x3000BFF, just below the record table.
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                Memory.Write8(ctx.R0 + 1, (byte)ctx.R2);
                Memory.Write8(ctx.R0 + 2, (byte)ctx.R2);
                Memory.Write8(ctx.R0 + 3, (byte)ctx.R2);
                ctx.R0 = ctx.R0 + 4;
                ctx.R3 = ctx.R3 - 1;
                uint tmp_35 = ctx.R3;
                ctx.Z = (tmp_35 == 0u);
                if (ctx.Z)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 0, 2);
            // Record fill values: R0 = 0, R5 = 128 << 1 = 256 for the halfword at +2, and R4 and
            // R2 for the words stored at +12 and +16 of every record.
            ctx.R0 = 0;
            ctx.R5 = 128;
            ctx.R5 = ctx.R5 << 1;
            ctx.R4 = 0x8003a35;
            ctx.R3 = 32;
            ctx.R2 = 0x8003a75;
            // Each round fills one 20-byte record: bytes +0 and +4..+7 are zero, the halfword at
            // +2 is 256, the word at +8 is zero, and words +12 and +16 hold the two constants. The
            // exit test is signed R3 < 0 after the decrement. Starting from 32, the loop therefore
            // runs 33 times (R3 = 31 down to 0, then -1), covering 0x3000c00 to 0x3000E93.
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 8, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                Memory.Write16(ctx.R1 + 2, (ushort)ctx.R5);
                Memory.Write8(ctx.R1 + 4, (byte)ctx.R0);
                Memory.Write8(ctx.R1 + 5, (byte)ctx.R0);
                Memory.Write8(ctx.R1 + 6, (byte)ctx.R0);
                Memory.Write8(ctx.R1 + 7, (byte)ctx.R0);
                Memory.Write32(ctx.R1 + 8, ctx.R0);
                Memory.Write32(ctx.R1 + 12, ctx.R4);
                Memory.Write32(ctx.R1 + 16, ctx.R2);
                ctx.R3 = ctx.R3 - 1;
                ctx.R1 = ctx.R1 + 20;
                uint tmp_36 = ctx.R3;
                uint tmp_37 = 0u;
                uint tmp_38 = tmp_36-tmp_37;
                ctx.N = ((int)tmp_38 < 0);
                ctx.C = (tmp_36 >= tmp_37);
                ctx.V = ((((tmp_36 ^ tmp_37)) & ((tmp_36 ^ tmp_38))) >> 31) != 0;
                if (ctx.N != ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);
            // R0 = 1 is stored as a byte at the address held in R6 since the start, after the
            // table is complete.
            uint tmp_40 = 1u;
            ctx.N = ((int)tmp_40 < 0);
            ctx.Z = tmp_40 == 0u;
            ctx.R0 = tmp_40;
            Memory.Write8(ctx.R6, (byte)ctx.R0);
            uint t_38 = ctx.R13;
            uint V_58 = t_38;
            // Restores R4–R6, then pops the saved LR into R0 and returns through it the same way
            // DoFree does.
            ctx.R4 = Memory.Read32(V_58, 1191200512u);
            ctx.R5 = Memory.Read32(V_58 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(V_58 + 8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(V_58, 3);
            ctx.R13 = t_38 + 12;
            uint t_39 = ctx.R13;
            uint V_59 = t_39;
            ctx.R0 = Memory.Read32(V_59, 0u);
            ctx.R13 = t_39 + 4;
            uint t_40 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(t_40, (t_40 & 1u) == 1u);
            if ((t_40 & 4294967294u) != ret)
            {
                if ((t_40 & 4294967294u) >= 0x8003602 && (t_40 & 4294967294u) <= 0x8003663)
                    throw Recomp.JumpError("InitPaletteFadeTable", 0x800364c, t_40);
                Recomp.IndirectJump(ctx, t_40);
            }
        }

        /// <summary>
        /// Rewrites one record of the table at 0x3000c00, taking the record index in R0 and the
        /// halfword for +2 in R1. It marks the record with 1 at +0, zeroes +4..+11, stores two
        /// fixed words at +12 and +16, and sets the byte at 0x3001b58 to 1.
        /// </summary>
        public static void SetPaletteFade_Brightness(RecompContext ctx)
        {
            uint ret = (ctx.R14 & 0xFFFFFFFE);
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(10, 7, 4, 13, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint t_41 = ctx.R13;
            uint V_60 = t_41 - 8;
            Memory.Write32(V_60, ctx.R4);
            Memory.Write32(V_60 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(V_60, 2);
            ctx.R13 = t_41 - 8;
            // Shifting left and then right by 16 keeps only the low 16 bits of the index; for
            // example, 0x10003 becomes 3.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            // Computes index × 20 as ((i << 2) + i) << 2. Index 3 gives (12 + 3) × 4 = 60, placing
            // the record at 0x3000c00 + 60 = 0x3000c3c.
            ctx.R2 = ctx.R0 << 2;
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R2 = ctx.R2 << 2;
            ctx.R0 = 0x3000c00;
            uint tmp_42 = ctx.R2;
            uint tmp_43 = ctx.R0;
            uint tmp_44 = tmp_42+tmp_43;
            ctx.C = (tmp_44 < tmp_42);
            ctx.V = ((((tmp_42 ^ tmp_44)) & ((tmp_43 ^ tmp_44))) >> 31) != 0;
            ctx.R2 = tmp_44;
            ctx.R3 = 0;
            // R4 = 1 serves as both the record's +0 byte and the flag stored at 0x3001b58; R4 was
            // saved in the prologue for this reason.
            ctx.R4 = 1;
            Memory.Write8(ctx.R2, (byte)ctx.R4);
            uint tmp_39 = 0u;
            ctx.N = ((int)tmp_39 < 0);
            ctx.Z = tmp_39 == 0u;
            ctx.R0 = tmp_39;
            Memory.Write16(ctx.R2 + 2, (ushort)ctx.R1);
            Memory.Write8(ctx.R2 + 4, (byte)ctx.R0);
            Memory.Write8(ctx.R2 + 5, (byte)ctx.R0);
            Memory.Write8(ctx.R2 + 6, (byte)ctx.R0);
            Memory.Write8(ctx.R2 + 7, (byte)ctx.R0);
            // R3 was set to 0 above, so the +8 word is cleared along with bytes +4..+7.
            Memory.Write32(ctx.R2 + 8, ctx.R3);
            ctx.R0 = 0x8003ac1;
            Memory.Write32(ctx.R2 + 12, ctx.R0);
            ctx.R0 = 0x8003b51;
            Memory.Write32(ctx.R2 + 16, ctx.R0);
            ctx.R0 = 0x3001b58;
            Memory.Write8(ctx.R0, (byte)ctx.R4);
            uint t_44 = ctx.R13;
            uint V_61 = t_44;
            // Restores R4, then pops the saved LR into R0 as the return target; the ret
            // comparison, JumpError window and IndirectJump path work as in the other routines.
            ctx.R4 = Memory.Read32(V_61, 1191200512u);
            ctx.R13 = t_44 + 4;
            uint t_45 = ctx.R13;
            uint V_62 = t_45;
            ctx.R0 = Memory.Read32(V_62, 0u);
            ctx.R13 = t_45 + 4;
            uint t_46 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(t_46, (t_46 & 1u) == 1u);
            if ((t_46 & 4294967294u) != ret)
            {
                if ((t_46 & 4294967294u) >= 0x8003666 && (t_46 & 4294967294u) <= 0x80036ab)
                    throw Recomp.JumpError("SetPaletteFade_Brightness", 0x8003698, t_46);
                Recomp.IndirectJump(ctx, t_46);
            }
        }
    }
}
