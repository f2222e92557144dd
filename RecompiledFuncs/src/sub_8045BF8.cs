/*
 * Four routines that run against one shared RecompContext register file, the emulated memory and
 * the global Scheduler cycle counter. Each one adds its instruction cycles, runs pending events
 * once Cycles reaches NextEvent, saves the link register (and, in the last routine, R4–R7) on the
 * emulated stack through R13, and makes calls by putting the next address, with bit 0 set, into
 * R14. After each call a routine returns at once if an unwind is in progress and TryResumeAt turns
 * down the address just past that call. On exit the saved link value is popped into R0 and
 * compared with the entry R14. A match ends in a plain C# return; any other target goes through
 * Recomp.IndirectJump, unless it falls inside the routine's own address range, which throws.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8045BF8(RecompContext ctx)
        {
            // Bit 0 is cleared here, and again on the popped target later, so the two compare
            // equal whatever the Thumb bit.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);

            // Events are checked only here on entry. Calls made later check for themselves.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // Pushes R14 so that the original return value survives the call below, which
            // overwrites R14.
            uint oldSp1 = ctx.R13;
            Memory.Write32(oldSp1 - 4, ctx.R14);
            ctx.R13 = oldSp1 - 4;

            {
                // The constant in R2 is the only argument this wrapper sets. R0 and R1 are passed
                // on from its own caller unchanged.
                ctx.R2 = 135227804;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 134503425 is the call site's following address, 134503424, plus 1 for the Thumb
                // bit. TryResumeAt below uses the even form.
                ctx.R14 = 134503425;
                sub_8090E14(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134503424)) return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp1 = ctx.R13;
            // The saved link value is popped into R0, so R0 ends up holding the return address,
            // not a result from sub_8090E14.
            ctx.R0 = Memory.Read32(sp1);
            ctx.R13 = sp1 + 4;
            uint targetAddress10 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress10, (targetAddress10 & 1) != 0);
            if ((targetAddress10 & ~1u) != returnAddress)
            {
                // Unsigned wraparound makes this a single range test. Targets from 134503418 up to
                // 134503431 fall inside this routine and raise a JumpError tagged with the address
                // of the pop, 134503426. Lower targets wrap to large values and pass through.
                if ((targetAddress10 & ~1u) - 134503418u < 14u) throw Recomp.JumpError("sub_8045BF8", 134503426, targetAddress10);

                // Any other target is sent to IndirectJump, which receives the current context.
                Recomp.IndirectJump(ctx, targetAddress10);
            }

            return;
        }

        /// <summary>
        /// Same shape as sub_8045BF8, with another R2 constant, its own return address, and a guard
        /// range of 134503434 to 134503447.
        /// </summary>
        public static void sub_8045C08(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            uint oldSp1 = ctx.R13;
            Memory.Write32(oldSp1 - 4, ctx.R14);
            ctx.R13 = oldSp1 - 4;

            {
                ctx.R2 = 135227816;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134503441;
                sub_8090E14(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134503440)) return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp1 = ctx.R13;
            ctx.R0 = Memory.Read32(sp1);
            ctx.R13 = sp1 + 4;
            uint targetAddress10 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress10, (targetAddress10 & 1) != 0);
            if ((targetAddress10 & ~1u) != returnAddress)
            {
                if ((targetAddress10 & ~1u) - 134503434u < 14u) throw Recomp.JumpError("sub_8045C08", 134503442, targetAddress10);

                Recomp.IndirectJump(ctx, targetAddress10);
            }

            return;
        }

        /// <summary>
        /// Same shape again. R2 is 135227792 and the guard covers 134503450 to 134503463.
        /// </summary>
        public static void sub_8045C18(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            uint oldSp1 = ctx.R13;
            Memory.Write32(oldSp1 - 4, ctx.R14);
            ctx.R13 = oldSp1 - 4;

            {
                ctx.R2 = 135227792;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134503457;
                sub_8090E14(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134503456)) return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp1 = ctx.R13;
            ctx.R0 = Memory.Read32(sp1);
            ctx.R13 = sp1 + 4;
            uint targetAddress10 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress10, (targetAddress10 & 1) != 0);
            if ((targetAddress10 & ~1u) != returnAddress)
            {
                if ((targetAddress10 & ~1u) - 134503450u < 14u) throw Recomp.JumpError("sub_8045C18", 134503458, targetAddress10);

                Recomp.IndirectJump(ctx, targetAddress10);
            }

            return;
        }

        /// <summary>
        /// Expects R0 to point at an item record, R1 to hold an item id and R2 a mode value. R4–R7
        /// and R14 are pushed as five words below R13.
        /// </summary>
        public static void CreateItemWithStickyChance(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            uint oldSp1 = ctx.R13;
            uint sp1 = oldSp1 - 20;
            Memory.Write32(sp1, ctx.R4);
            Memory.Write32(sp1 + 4, ctx.R5);
            Memory.Write32(sp1 + 8, ctx.R6);
            Memory.Write32(sp1 + 12, ctx.R7);
            Memory.Write32(sp1 + 16, ctx.R14);
            // Cycles are reduced by what SequentialSaving reports for the five consecutive words
            // just written at sp1.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1, 5);
            ctx.R13 = oldSp1 - 20;

            {
                ctx.R5 = ctx.R0;
                ctx.R6 = ctx.R2;
                // Shifting left 24 and right 24 keeps only the low byte. For example, R1 = 0x1234
                // gives R4 = 0x34.
                ctx.R1 = (unchecked((uint)((int)ctx.R1 << 24)));
                ctx.R4 = ctx.R1 >> 24;
                uint rob2 = ctx.R4;
                uint rob8 = 0;
                // Adding 0 copies R4 into R1 and sets only C and V. Nothing reads those flags
                // before they are overwritten.
                uint result = (unchecked(rob2 + rob8));
                ctx.C = result < rob2;
                ctx.V = (int)((rob2 ^ result) & (rob8 ^ result)) < 0;
                ctx.R1 = result;
            }

            {
                // R2 is zeroed so ItemIdToItem gets 0 as its third argument, with R0 still the
                // record and R1 the id.
                ctx.R2 = 0;
                uint result = ctx.R2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134503483;
            ItemIdToItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134503482)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R7 = 0;

            {
                uint rob2 = ctx.R4;
                uint rob8 = 0;
                uint result = (unchecked(rob2 + rob8));
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < rob2;
                ctx.V = (int)((rob2 ^ result) & (rob8 ^ result)) < 0;
                ctx.R0 = result;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134503491;
            IsNotSpecialItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134503490)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of IsNotSpecialItem's result counts. A return of 0x100 shifts to 0
            // and is treated as false.
            ctx.R0 = (unchecked((uint)((int)ctx.R0 << 24)));
            uint test = ctx.R0;
            ctx.Z = test == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                {
                    // Compares the mode R6 with 0. A nonzero mode skips the random roll.
                    uint r3 = ctx.R6;
                    uint r2 = 0;
                    uint result = (unchecked(r3 - r2));
                    ctx.Z = result == 0;
                    ctx.C = r3 >= r2;
                    ctx.V = (int)((r3 ^ r2) & (r3 ^ result)) < 0;
                }

                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = (int)100u < 0;
                    ctx.Z = 100u == 0;
                    // R0 = 100 is the argument to DungeonRandInt.
                    ctx.R0 = 100u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134503507;
                    DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134503506)) return;

                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                    // Loads a word from a fixed address, adds 116094 and reads one byte. That byte
                    // is the threshold the roll is compared against.
                    ctx.R1 = 33797144;
                    ctx.R1 = Loads.Word(ctx.R1);
                    ctx.R2 = 116094;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R1 = Memory.Read8(ctx.R1);
                    {
                        uint rcp16 = ctx.R0;
                        uint rcp17 = ctx.R1;
                        uint result = (unchecked(rcp16 - rcp17));
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((rcp16 ^ rcp17) & (rcp16 ^ result)) < 0;
                    }

                    // N == V means the roll is signed greater than or equal to the threshold, so
                    // no flag is set. With threshold 10, a roll of 42 goes to L0 with R7 still 0,
                    // and a roll of 7 gives a negative result, N set and V clear, so it goes to
                    // L1.
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                {
                    // R6 - 1 is zero only for R6 == 1. Only that mode forces R7 = 1 and so the
                    // flag. Other nonzero modes leave R7 at 0.
                    uint r10 = ctx.R6 - 1;
                    ctx.Z = r10 == 0;
                }

                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R7 = 1;
                }
            // Also reached from a failed roll. R7 stays 0 on that path, so the check below skips
            // the flag.
            L0:
                ;
            }
            else
            {
                // The id failed IsNotSpecialItem, so R7 keeps its 0 and the record is left
                // unflagged.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint test171 = ctx.R7;
            ctx.Z = test171 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }

        // Reached from a successful roll or from mode 1. Sets bit 3 (value 8) in the first byte of
        // the record at R5 and keeps its other bits.
        L1:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R1 = Memory.Read8(ctx.R5);
            ctx.R0 = 8;
            ctx.R0 = ctx.R0 | ctx.R1;
            Memory.Write8(ctx.R5, (byte)ctx.R0);

        L2:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            {
                // R4 still holds the masked id, because R4 is callee-saved across the earlier
                // calls. It becomes R0 for GetItemCategory.
                uint rob7 = ctx.R4;
                uint rob8 = 0;
                uint result = (unchecked(rob7 + rob8));
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < rob7;
                ctx.V = (int)((rob7 ^ result) & (rob8 ^ result)) < 0;
                ctx.R0 = result;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134503557;
            GetItemCategory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134503556)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The category is cut to its low byte and tested against 6. Only category 6 runs the
            // extra step below.
            ctx.R0 = (unchecked((uint)((int)ctx.R0 << 24)));
            ctx.R0 = ctx.R0 >> 24;

            {
                uint r3 = ctx.R0;
                uint r2 = 6;
                uint result = (unchecked(r3 - r2));
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = r3 >= r2;
                ctx.V = (int)((r3 ^ r2) & (r3 ^ result)) < 0;
            }

            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Reads another byte at the loaded pointer plus 116107. It multiplies it by 40
                // with shifts, ((b << 2) + b) << 3, so b = 3 gives 15 and then 120, and passes
                // that in R1 with the record in R0 to sub_8046CE4.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 2, 2, 2, 2);
                ctx.R0 = 33797144;
                ctx.R0 = Loads.Word(ctx.R0);
                ctx.R1 = 116107;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Memory.Read8(ctx.R0);
                ctx.R1 = ctx.R0 << 2;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 3;
                {
                    uint rob1 = ctx.R5;
                    uint rob8 = 0;
                    uint result = (unchecked(rob1 + rob8));
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < rob1;
                    ctx.V = (int)((rob1 ^ result) & (rob8 ^ result)) < 0;
                    ctx.R0 = result;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134503587;
                sub_8046CE4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134503586)) return;
            }

            // Restores R4–R7 from the four words saved at entry, charged with the same sequential
            // reduction, and then pops the saved R14 into R0 as the return target.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint oldSp14 = ctx.R13;
            ctx.R4 = Memory.Read32(oldSp14);
            ctx.R5 = Memory.Read32(oldSp14 + 4);
            ctx.R6 = Memory.Read32(oldSp14 + 8);
            ctx.R7 = Memory.Read32(oldSp14 + 12);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(oldSp14, 4);
            ctx.R13 = oldSp14 + 16;
            uint sp14 = ctx.R13;
            ctx.R0 = Memory.Read32(sp14);
            ctx.R13 = sp14 + 4;
            uint targetAddress63 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress63, (targetAddress63 & 1) != 0);
            if ((targetAddress63 & ~1u) != returnAddress)
            {
                // The guard covers 134 bytes starting at 134503466. A target in that span is
                // inside this routine's body and raises a JumpError tagged with the pop address,
                // 134503590.
                if ((targetAddress63 & ~1u) - 134503466u < 134u) throw Recomp.JumpError("CreateItemWithStickyChance", 134503590, targetAddress63);

                Recomp.IndirectJump(ctx, targetAddress63);
            }

            return;
        }
    }
}
