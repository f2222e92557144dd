/*
 * Shrinks an area bounded by four words at the fixed address 33747384 and adjusts tile flags
 * inside it, working on a RecompContext of ARM registers, condition flags and a cycle count. Two
 * phases share one step limit drawn from DungeonRandRange(2, 4). Each step moves one bound inward,
 * chosen by DungeonRandInt(100), and uses GetTileMut to clear bit 32 on every tile of the line
 * that leaves the area. A third pass clears bit 32 on remaining tiles that also have bit 8. A last
 * pass may set bit 2 at tile+4 for the 3×3 tiles around the centre, using a table row picked by a
 * byte of the R0 argument.
 */
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;

namespace RecompiledFuncs
{
    using static Funcs;

    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// On entry R0 must be an address whose byte at offset 24 selects a table row in the
            /// last pass, and R14 must hold the return address. R4–R10 are saved at entry and
            /// restored before the final branch. All work goes through ctx registers and emulated
            /// memory, so the method has no C# return value.
            /// </summary>
            public static void sub_8051654(RecompContext ctx)
            {
                // Entry return address with its low (Thumb) bit cleared. At exit it is compared
                // with the popped link value to decide between a plain C# return and a jump
                // elsewhere.
                var __savedLR = ctx.R14 & ~1u;
                // Operands for the emulated compares and subtracts. Each lhs − rhs result sets N,
                // Z, C and V as an ARM CMP or SUB would, and the branch tests below read those
                // flags instead of comparing the registers directly.
                uint lhs, rhs, result;
                // Charges the prologue's cost first. If the running total has reached NextEvent,
                // pending scheduler events are handled before any of this routine's memory
                // traffic.
                Cycles += 3 + ROMFetch(7, 4, 3, 3, 0);
                if (Cycles >= NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and the link register as one 20-byte block, lowest register at the
                // lowest address. The pops at the end read them back from the same offsets.
                ctx.R13 = ctx.R13 - 20u;
                Write32(ctx.R13, ctx.R4);
                Write32(ctx.R13 + 4u, ctx.R5);
                Write32(ctx.R13 + 8u, ctx.R6);
                Write32(ctx.R13 + 12u, ctx.R7);
                Write32(ctx.R13 + 16u, ctx.R14);
                // Rebates the sequential-access saving for the five stores just done. Every block
                // push and pop in this method is paired with a SequentialSaving call for its own
                // register count.
                Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 5);
                // R8–R10 are copied into R5–R7 and pushed as a second 12-byte block. R5–R7 can be
                // reused because their own values were stored just above. The restore at the end
                // pops this block into R3–R5 and copies them back.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                ctx.R13 = ctx.R13 - 12u;
                Write32(ctx.R13, ctx.R5);
                Write32(ctx.R13 + 4u, ctx.R6);
                Write32(ctx.R13 + 8u, ctx.R7);
                Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 3);
                // Reserves 20 bytes of locals. [sp+0] keeps the entry R0, read again in the last
                // pass. [sp+4] and [sp+8] hold the last pass's loop bound and next column offset.
                // [sp+12] and [sp+16] hold values that must survive calls to GetTileMut and
                // DungeonRandInt.
                ctx.R13 = ctx.R13 - 20u;
                Write32(ctx.R13, ctx.R0);
                // R4 holds the base of four consecutive words, referred to below as +0, +4, +8 and
                // +12. Loops run a first index over [+0, +8) and a second index over [+4, +12), so
                // +8 − +0 and +12 − +4 act as the area's two sizes.
                ctx.R4 = 33747384u;
                ctx.R1 = Loads.Word(ctx.R4 + 8u, 436804105u);
                ctx.R0 = Loads.Word(ctx.R4, 956446978u);
                // Sets up DungeonRandRange with R0 = 3 and R1 = (+8 − +0) − 2. For example, +0 =
                // 10 and +8 = 20 give R1 = 8.
                ctx.R1 = ctx.R1 - ctx.R0;
                lhs = ctx.R1;
                rhs = 2u;
                result = lhs - rhs;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                ctx.R1 = result;
                ctx.R0 = 3u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                // R14 gets an odd return address before each call, the low bit marking Thumb
                // state. The same pattern precedes every call in this method.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134551155u;
                DungeonRandRange(ctx);
                // If the callee left an unwind in progress and TryResumeAt rejects this call site,
                // the method returns at once without restoring the stack or registers. The call
                // site it passes is the return address with its low bit cleared. Every later call
                // repeats this check.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134551154u))
                {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R8 becomes the minimum size kept on the first axis. The signed "greater than 2"
                // test below replaces any result of 2 or less, negatives included, with 3, so R8
                // ends up at least 3. For example, a result of 1 becomes 3 while 5 stays 5.
                ctx.R8 = ctx.R0;
                lhs = ctx.R0;
                rhs = 2u;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // Not zero and N equal to V means a signed result strictly greater than 2, so R8
                // keeps the random value.
                if (ctx.Z == false && ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 3u;
                    ctx.R8 = ctx.R0;
                }
                // R4 is still the base here because DungeonRandRange, following the ARM
                // convention, leaves R4 intact.
                Cycles += 2 + ROMFetch(4, 0, 1, 1, 1);
                ctx.R1 = Loads.Word(ctx.R4 + 12u, 436804105u);
                ctx.R0 = Loads.Word(ctx.R4 + 4u, 956446978u);
                // The second axis is set up the same way: R1 = (+12 − +4) − 2 and R0 = 3.
                ctx.R1 = ctx.R1 - ctx.R0;
                lhs = ctx.R1;
                rhs = 2u;
                result = lhs - rhs;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                ctx.R1 = result;
                ctx.R0 = 3u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134551179u;
                DungeonRandRange(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134551178u))
                {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R9 becomes the minimum size kept on the second axis, clamped up to 3 by the same
                // signed test as R8.
                ctx.R9 = ctx.R0;
                lhs = ctx.R0;
                rhs = 2u;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.Z == false && ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R1 = 3u;
                    ctx.R9 = ctx.R1;
                }
                // DungeonRandRange(2, 4) gives R10, the most steps either phase may take. Both
                // phases count R5 from 0 toward R10 and share this one value.
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 2u;
                ctx.R1 = 4u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134551197u;
                DungeonRandRange(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134551196u))
                {
                    return;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R10 = ctx.R0;
                // R5 counts first-phase steps. The signed test 0 ≥ R10 skips the whole phase when
                // R10 is zero or negative.
                ctx.R5 = 0u;
                lhs = ctx.R5;
                rhs = ctx.R10;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Before any step, the current first-axis size (+8 − +0) must be strictly
                    // greater than R8. An area already at or under the minimum is left alone.
                    Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R4 + 8u, 440408640u);
                    ctx.R1 = Loads.Word(ctx.R4, 1161839936u);
                    ctx.R0 = ctx.R0 - ctx.R1;
                    lhs = ctx.R0;
                    rhs = ctx.R8;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        // Adding 0 copies the base into R6 with the flags updated. R6 then serves
                        // for all field reads, because R4 becomes the walking index inside the
                        // loop.
                        lhs = ctx.R4;
                        rhs = 0u;
                        result = lhs + rhs;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R6 = result;
                        // Each iteration moves one first-axis bound inward by one. The loop ends
                        // after R10 steps or once the size is no longer above R8. Example with +0
                        // = 10, +8 = 20, R8 = 7 and R10 = 4: sizes go 10 → 9 → 8 → 7, and the loop
                        // stops after the third step because 7 is not above 7.
                        while (true)
                        {
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // Events are checked at the head of every loop in this method, so long
                            // runs of tile work still let due scheduler events fire.
                            if (Cycles >= NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = 100u;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134551223u;
                            // DungeonRandInt(100) picks the side. A result above 49 takes the
                            // branch that lowers +8, and 49 or below takes the branch that raises
                            // +0.
                            DungeonRandInt(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134551222u))
                            {
                                return;
                            }
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            lhs = ctx.R0;
                            rhs = 49u;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.Z == false && ctx.N == ctx.V)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                Cycles += 3 + ROMFetch(2, 1, 2, 2, 1);
                                // +8 is decremented before its tiles are cleared. Because +8 is an
                                // exclusive end in the loops here, the line cleared below is the
                                // one that has just left [+0, +8).
                                ctx.R0 = Loads.Word(ctx.R6 + 8u, 1622171824u);
                                ctx.R0 = ctx.R0 - 1u;
                                Write32(ctx.R6 + 8u, ctx.R0);
                                // R4 walks the second axis from +4 toward +12. R7 gets the step
                                // count plus one now, because R5 is reused as a base pointer
                                // during the clearing loop.
                                ctx.R4 = Loads.Word(ctx.R6 + 4u, 477043823u);
                                ctx.R0 = Loads.Word(ctx.R6 + 12u, 1115964036u);
                                ctx.R7 = ctx.R5 + 1u;
                                lhs = ctx.R4;
                                rhs = ctx.R0;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                // If the second-axis range is empty (+4 ≥ +12), no tiles are
                                // cleared, but the bound has still moved.
                                if (ctx.N == ctx.V)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                                    ctx.R5 = 33747384u;
                                    // 65503 is 0xFFDF. ANDing a tile halfword with it clears the
                                    // bit worth 32 (0x20) and keeps the other 15 bits.
                                    ctx.R1 = 65503u;
                                    ctx.R2 = ctx.R1;
                                    // For each R4 in [+4, +12) this calls GetTileMut with R0 = the
                                    // fixed +8 line and R1 = R4, then clears bit 32 in the
                                    // halfword at the returned address.
                                    while (true)
                                    {
                                        Cycles += 1 + ROMFetch(0, 1, 3, 0, 1);
                                        if (Cycles >= NextEvent)
                                        {
                                            Recomp.HandleEvents(ctx);
                                        }
                                        // +8 is re-read from memory each pass, so the value used
                                        // is the one already decremented above.
                                        ctx.R0 = Loads.Word(ctx.R5 + 8u, 2449707523u);
                                        lhs = ctx.R4;
                                        rhs = 0u;
                                        result = lhs + rhs;
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0u;
                                        ctx.C = result < lhs;
                                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                        ctx.R1 = result;
                                        // The mask sits in R2, which the call may overwrite under
                                        // the ARM convention. It is parked at [sp+12] and reloaded
                                        // after GetTileMut returns.
                                        Write32(ctx.R13 + 12u, ctx.R2);
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134551317u;
                                        GetTileMut(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134551316u))
                                        {
                                            return;
                                        }
                                        Cycles += 3 + ROMFetch(1, 1, 3, 1, 2);
                                        // GetTileMut returns an address in R0. Its first halfword
                                        // is read, masked and written back as 16 bits.
                                        ctx.R1 = Loads.Halfword(ctx.R0, 1074872337u);
                                        ctx.R2 = Loads.Word(ctx.R13 + 12u, 2147581953u);
                                        ctx.R1 = ctx.R1 & ctx.R2;
                                        Write16(ctx.R0, (ushort)ctx.R1);
                                        ctx.R4 = ctx.R4 + 1u;
                                        // The end bound +12 is re-read every pass rather than
                                        // cached, and the signed compare below leaves the loop
                                        // once R4 reaches it.
                                        ctx.R0 = Loads.Word(ctx.R5 + 12u, 3690126322u);
                                        lhs = ctx.R4;
                                        rhs = ctx.R0;
                                        result = lhs - rhs;
                                        ctx.N = (int)result < 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                        if (ctx.N == ctx.V)
                                        {
                                            break;
                                        }
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                            }
                            else
                            {
                                // This branch handles the +0 side. The tiles at the current +0 are
                                // cleared first and +0 is incremented afterward, so again the
                                // cleared line is the one leaving [+0, +8).
                                Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
                                ctx.R4 = Loads.Word(ctx.R6 + 4u, 477043823u);
                                ctx.R0 = Loads.Word(ctx.R6 + 12u, 1115964036u);
                                ctx.R7 = ctx.R5 + 1u;
                                lhs = ctx.R4;
                                rhs = ctx.R0;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (ctx.N == ctx.V)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                                    ctx.R5 = 33747384u;
                                    ctx.R0 = 65503u;
                                    ctx.R2 = ctx.R0;
                                    while (true)
                                    {
                                        Cycles += 1 + ROMFetch(0, 1, 3, 0, 1);
                                        if (Cycles >= NextEvent)
                                        {
                                            Recomp.HandleEvents(ctx);
                                        }
                                        // Reads +0 before it is incremented at the end of this
                                        // branch.
                                        ctx.R0 = Loads.Word(ctx.R5, 2449707523u);
                                        lhs = ctx.R4;
                                        rhs = 0u;
                                        result = lhs + rhs;
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0u;
                                        ctx.C = result < lhs;
                                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                        ctx.R1 = result;
                                        Write32(ctx.R13 + 12u, ctx.R2);
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134551253u;
                                        GetTileMut(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134551252u))
                                        {
                                            return;
                                        }
                                        Cycles += 3 + ROMFetch(1, 1, 3, 1, 2);
                                        ctx.R1 = Loads.Halfword(ctx.R0, 1074872337u);
                                        ctx.R2 = Loads.Word(ctx.R13 + 12u, 2147581953u);
                                        ctx.R1 = ctx.R1 & ctx.R2;
                                        Write16(ctx.R0, (ushort)ctx.R1);
                                        ctx.R4 = ctx.R4 + 1u;
                                        ctx.R0 = Loads.Word(ctx.R5 + 12u, 3690126322u);
                                        lhs = ctx.R4;
                                        rhs = ctx.R0;
                                        result = lhs - rhs;
                                        ctx.N = (int)result < 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                        if (ctx.N == ctx.V)
                                        {
                                            break;
                                        }
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                                // Raises +0 by one only after its line has been cleared. The order
                                // matters: reversing it would clear the first line still inside
                                // the area.
                                Cycles += 1 + ROMFetch(0, 1, 2, 0, 1);
                                ctx.R0 = Loads.Word(ctx.R6, 1613783088u);
                                ctx.R0 = ctx.R0 + 1u;
                                Write32(ctx.R6, ctx.R0);
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            // R5 takes the step count held in R7. The phase ends as soon as it
                            // reaches R10.
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R5 = ctx.R7;
                            lhs = ctx.R5;
                            rhs = ctx.R10;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.N == ctx.V)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
                            // The size is recomputed through R6 because R4 now holds a tile index.
                            // Once (+8 − +0) ≤ R8 the phase stops, so a size that started above R8
                            // ends no lower than R8.
                            ctx.R0 = Loads.Word(ctx.R6 + 8u, 440408640u);
                            ctx.R1 = Loads.Word(ctx.R6, 1161839936u);
                            ctx.R0 = ctx.R0 - ctx.R1;
                            lhs = ctx.R0;
                            rhs = ctx.R8;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                break;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // The second phase repeats the scheme on the second axis, with the same step limit
                // R10 and minimum R9. R3 is set to the base here because the later passes read the
                // bounds through R3 whether or not this phase runs.
                Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                ctx.R5 = 0u;
                ctx.R3 = 33747384u;
                lhs = ctx.R5;
                rhs = ctx.R10;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
                    // Requires the second-axis size (+12 − +4) to be strictly above R9 before any
                    // step.
                    ctx.R0 = Loads.Word(ctx.R3 + 12u, 440408640u);
                    ctx.R1 = Loads.Word(ctx.R3 + 4u, 1162364232u);
                    ctx.R0 = ctx.R0 - ctx.R1;
                    lhs = ctx.R0;
                    rhs = ctx.R9;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        lhs = ctx.R3;
                        rhs = 0u;
                        result = lhs + rhs;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        // R6 holds the base for field reads during this phase, as in the first.
                        ctx.R6 = result;
                        while (true)
                        {
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            if (Cycles >= NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = 100u;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134551375u;
                            // A result above 49 lowers +12; otherwise +4 is raised. This matches
                            // the first phase's split.
                            DungeonRandInt(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134551374u))
                            {
                                return;
                            }
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            lhs = ctx.R0;
                            rhs = 49u;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.Z == false && ctx.N == ctx.V)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                Cycles += 3 + ROMFetch(2, 1, 2, 2, 1);
                                // +12 is decremented first, so the line cleared below is the new
                                // +12, the row just outside [+4, +12).
                                ctx.R0 = Loads.Word(ctx.R6 + 12u, 1626366192u);
                                ctx.R0 = ctx.R0 - 1u;
                                Write32(ctx.R6 + 12u, ctx.R0);
                                // R4 walks the first axis from +0 toward +8 for the clearing loop
                                // that follows.
                                ctx.R4 = Loads.Word(ctx.R6, 477043823u);
                                ctx.R0 = Loads.Word(ctx.R6 + 8u, 1115964036u);
                                ctx.R7 = ctx.R5 + 1u;
                                lhs = ctx.R4;
                                rhs = ctx.R0;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (ctx.N == ctx.V)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                                    ctx.R5 = 33747384u;
                                    ctx.R1 = 65503u;
                                    ctx.R2 = ctx.R1;
                                    while (true)
                                    {
                                        Cycles += 1 + ROMFetch(0, 1, 3, 0, 1);
                                        if (Cycles >= NextEvent)
                                        {
                                            Recomp.HandleEvents(ctx);
                                        }
                                        // Here the fixed second-axis value goes in R1 and the
                                        // walking first-axis index in R0. GetTileMut therefore
                                        // always receives the first-axis index in R0 and the
                                        // second-axis index in R1.
                                        ctx.R1 = Loads.Word(ctx.R5 + 12u, 2449707523u);
                                        lhs = ctx.R4;
                                        rhs = 0u;
                                        result = lhs + rhs;
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0u;
                                        ctx.C = result < lhs;
                                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                        ctx.R0 = result;
                                        Write32(ctx.R13 + 12u, ctx.R2);
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134551469u;
                                        GetTileMut(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134551468u))
                                        {
                                            return;
                                        }
                                        Cycles += 3 + ROMFetch(1, 1, 3, 1, 2);
                                        ctx.R1 = Loads.Halfword(ctx.R0, 1074872337u);
                                        ctx.R2 = Loads.Word(ctx.R13 + 12u, 2147581953u);
                                        ctx.R1 = ctx.R1 & ctx.R2;
                                        Write16(ctx.R0, (ushort)ctx.R1);
                                        ctx.R4 = ctx.R4 + 1u;
                                        // The bound +8 is re-read each pass, and the loop leaves
                                        // once R4 reaches it.
                                        ctx.R0 = Loads.Word(ctx.R5 + 8u, 3690126322u);
                                        lhs = ctx.R4;
                                        rhs = ctx.R0;
                                        result = lhs - rhs;
                                        ctx.N = (int)result < 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                        if (ctx.N == ctx.V)
                                        {
                                            break;
                                        }
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                            }
                            else
                            {
                                // This branch handles the +4 side. It clears the line at the
                                // current +4, then increments +4 after the loop.
                                Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
                                ctx.R4 = Loads.Word(ctx.R6, 477043823u);
                                ctx.R0 = Loads.Word(ctx.R6 + 8u, 1115964036u);
                                ctx.R7 = ctx.R5 + 1u;
                                lhs = ctx.R4;
                                rhs = ctx.R0;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (ctx.N == ctx.V)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                                    ctx.R5 = 33747384u;
                                    ctx.R0 = 65503u;
                                    ctx.R2 = ctx.R0;
                                    while (true)
                                    {
                                        Cycles += 1 + ROMFetch(0, 1, 3, 0, 1);
                                        if (Cycles >= NextEvent)
                                        {
                                            Recomp.HandleEvents(ctx);
                                        }
                                        // Reads +4 before it is incremented at the end of this
                                        // branch.
                                        ctx.R1 = Loads.Word(ctx.R5 + 4u, 2449707523u);
                                        lhs = ctx.R4;
                                        rhs = 0u;
                                        result = lhs + rhs;
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0u;
                                        ctx.C = result < lhs;
                                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                        ctx.R0 = result;
                                        Write32(ctx.R13 + 12u, ctx.R2);
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134551405u;
                                        GetTileMut(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134551404u))
                                        {
                                            return;
                                        }
                                        Cycles += 3 + ROMFetch(1, 1, 3, 1, 2);
                                        ctx.R1 = Loads.Halfword(ctx.R0, 1074872337u);
                                        ctx.R2 = Loads.Word(ctx.R13 + 12u, 2147581953u);
                                        ctx.R1 = ctx.R1 & ctx.R2;
                                        Write16(ctx.R0, (ushort)ctx.R1);
                                        ctx.R4 = ctx.R4 + 1u;
                                        ctx.R0 = Loads.Word(ctx.R5 + 8u, 3690126322u);
                                        lhs = ctx.R4;
                                        rhs = ctx.R0;
                                        result = lhs - rhs;
                                        ctx.N = (int)result < 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                        if (ctx.N == ctx.V)
                                        {
                                            break;
                                        }
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                                Cycles += 1 + ROMFetch(0, 1, 2, 0, 1);
                                // Raises +4 only after its line has been cleared, mirroring the +0
                                // case of the first phase.
                                ctx.R0 = Loads.Word(ctx.R6 + 4u, 1617977456u);
                                ctx.R0 = ctx.R0 + 1u;
                                Write32(ctx.R6 + 4u, ctx.R0);
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            // R3 is reset to the base after every step, so it is valid when the
                            // loop ends through either exit.
                            Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                            ctx.R5 = ctx.R7;
                            ctx.R3 = 33747384u;
                            lhs = ctx.R5;
                            rhs = ctx.R10;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.N == ctx.V)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
                            // After each step the phase stops once (+12 − +4) ≤ R9.
                            ctx.R1 = Loads.Word(ctx.R6 + 12u, 436804105u);
                            ctx.R0 = Loads.Word(ctx.R6 + 4u, 1162429769u);
                            ctx.R1 = ctx.R1 - ctx.R0;
                            lhs = ctx.R1;
                            rhs = ctx.R9;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                break;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // This pass visits every tile of the shrunk area, first index in [+0, +8) and
                // second index in [+4, +12). It is skipped entirely when +0 ≥ +8.
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                ctx.R7 = Loads.Word(ctx.R3, 1116160647u);
                ctx.R0 = Loads.Word(ctx.R3 + 8u, 3659979302u);
                lhs = ctx.R7;
                rhs = ctx.R0;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // R4 and R9 both hold the base. R4 is used to read +4 and +12, and R9 to read
                    // the outer bound +8. R7 is the current first-axis index.
                    ctx.R4 = ctx.R3;
                    ctx.R9 = ctx.R3;
                    while (true)
                    {
                        Cycles += 2 + ROMFetch(3, 0, 1, 1, 1);
                        if (Cycles >= NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R5 = Loads.Word(ctx.R4 + 4u, 477699193u);
                        ctx.R0 = Loads.Word(ctx.R4 + 12u, 1183336072u);
                        // R8 keeps R7 + 1 across the inner loop, since the inner loop and the
                        // calls must not disturb the next column.
                        ctx.R1 = ctx.R7 + 1u;
                        ctx.R8 = ctx.R1;
                        lhs = ctx.R5;
                        rhs = ctx.R0;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        // If the second-axis range is empty, this column gets no tile work.
                        if (ctx.N == ctx.V)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                            // R6 holds the 0xFFDF mask, which survives the calls because R6 is
                            // callee-saved. R3 (the base) is stored at [sp+16] before each call
                            // and reloaded afterward.
                            ctx.R3 = 33747384u;
                            ctx.R0 = 65503u;
                            ctx.R6 = ctx.R0;
                            while (true)
                            {
                                Cycles += ROMFetch(2, 1, 2, 0, 0);
                                if (Cycles >= NextEvent)
                                {
                                    Recomp.HandleEvents(ctx);
                                }
                                ctx.R0 = ctx.R7;
                                lhs = ctx.R5;
                                rhs = 0u;
                                result = lhs + rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0u;
                                ctx.C = result < lhs;
                                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                ctx.R1 = result;
                                Write32(ctx.R13 + 16u, ctx.R3);
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134551543u;
                                GetTileMut(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134551542u))
                                {
                                    return;
                                }
                                Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                                // The tile address goes in R2 and its halfword in R1. Bit 32 is
                                // cleared only when bits 32 and 8 are both set. For example, 0x28
                                // becomes 0x08, while 0x20 and 0x08 are left unchanged.
                                ctx.R2 = ctx.R0;
                                ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u);
                                ctx.R0 = 32u;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.R3 = Loads.Word(ctx.R13 + 16u, 3490107398u);
                                ctx.Z = 0u == ctx.R0;
                                if (ctx.Z)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = 8u;
                                    ctx.R0 = ctx.R0 & ctx.R1;
                                    ctx.Z = 0u == ctx.R0;
                                    if (ctx.Z)
                                    {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Cycles += ROMFetch(2, 1, 0, 0, 0);
                                        ctx.R0 = ctx.R1;
                                        ctx.R0 = ctx.R0 & ctx.R6;
                                        Write16(ctx.R2, (ushort)ctx.R0);
                                    }
                                }
                                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                                // Advances the second-axis index. The bound +12 is re-read through
                                // R4 before the compare.
                                ctx.R5 = ctx.R5 + 1u;
                                ctx.R0 = Loads.Word(ctx.R4 + 12u, 3689470952u);
                                lhs = ctx.R5;
                                rhs = ctx.R0;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (ctx.N == ctx.V)
                                {
                                    break;
                                }
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        // Moves to the next column saved in R8 and compares it with +8 read
                        // through R9. The pass ends when the column reaches +8.
                        ctx.R7 = ctx.R8;
                        ctx.R1 = ctx.R9;
                        ctx.R0 = Loads.Word(ctx.R1 + 8u, 3688553434u);
                        lhs = ctx.R7;
                        rhs = ctx.R0;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            break;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Finds the centre of the shrunk area. R2 = (+0 + +8) / 2, and R0 = (+4 + +12) /
                // 2. Each halving rounds toward zero for negative sums by adding the sign bit
                // before the arithmetic shift: a sum of −5 gives (−5 + 1) >> 1 = −2, and 25 gives
                // 12.
                Cycles += 4 + ROMFetch(14, 0, 2, 2, 2);
                ctx.R0 = Loads.Word(ctx.R3, 406853696u);
                ctx.R1 = Loads.Word(ctx.R3 + 8u, 264310721u);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = ctx.R0 >> 31;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = (uint)((int)ctx.R0 >> 1);
                ctx.R0 = Loads.Word(ctx.R3 + 4u, 406853696u);
                ctx.R1 = Loads.Word(ctx.R3 + 12u, 264310721u);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = ctx.R0 >> 31;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                // R10 = second-axis centre − 1, the first row of the 3×3 block.
                ctx.R0 = ctx.R0 - 1u;
                ctx.R10 = ctx.R0;
                // R9 is the column offset (0, 1 or 2) used in the table index. R7 runs from the
                // first-axis centre − 1 up to but not including centre + 2, so exactly three
                // columns.
                ctx.R0 = 0u;
                ctx.R9 = ctx.R0;
                ctx.R7 = ctx.R2 - 1u;
                ctx.R0 = ctx.R2 + 2u;
                lhs = ctx.R7;
                rhs = ctx.R0;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // Signed compare of centre − 1 against centre + 2. For ordinary centre values it
                // falls through into the loop.
                if (ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // The exclusive column bound centre + 2 is kept at [sp+4], because R2 is
                    // overwritten by each call inside the loop.
                    ctx.R2 = ctx.R0;
                    Write32(ctx.R13 + 4u, ctx.R2);
                    while (true)
                    {
                        Cycles += ROMFetch(7, 1, 1, 0, 0);
                        if (Cycles >= NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        // Each column restarts R5 at R10, bounded by R10 + 3 (three rows). R8
                        // keeps the next column. The next column offset goes to [sp+8] and is
                        // copied into R9 after the rows.
                        ctx.R5 = ctx.R10;
                        ctx.R0 = ctx.R5 + 3u;
                        ctx.R1 = ctx.R7 + 1u;
                        ctx.R8 = ctx.R1;
                        ctx.R1 = ctx.R9;
                        ctx.R1 = ctx.R1 + 1u;
                        Write32(ctx.R13 + 8u, ctx.R1);
                        lhs = ctx.R5;
                        rhs = ctx.R0;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            // R3 is the row's byte offset within a table row, stepping 0, 6, 12
                            // across the three rows.
                            ctx.R3 = 0u;
                            while (true)
                            {
                                Cycles += ROMFetch(2, 1, 2, 0, 0);
                                if (Cycles >= NextEvent)
                                {
                                    Recomp.HandleEvents(ctx);
                                }
                                ctx.R0 = ctx.R7;
                                lhs = ctx.R5;
                                rhs = 0u;
                                result = lhs + rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0u;
                                ctx.C = result < lhs;
                                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                ctx.R1 = result;
                                // R3 is stored at [sp+16] across GetTileMut and reloaded
                                // afterward. It is stored again around DungeonRandInt, which also
                                // may not preserve it.
                                Write32(ctx.R13 + 16u, ctx.R3);
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134551663u;
                                GetTileMut(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134551662u))
                                {
                                    return;
                                }
                                Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                                // R6 keeps the tile address, which stays valid across
                                // DungeonRandInt because R6 is callee-saved, and R1 keeps its
                                // first halfword.
                                ctx.R6 = ctx.R0;
                                ctx.R1 = Loads.Halfword(ctx.R6, 1074282504u);
                                ctx.R0 = 32u;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.R3 = Loads.Word(ctx.R13 + 16u, 3491680286u);
                                ctx.Z = 0u == ctx.R0;
                                // Only tiles with bit 32 set, bit 64 clear and bit 8 clear reach
                                // the table lookup. Any other combination leaves the tile
                                // unchanged.
                                if (ctx.Z)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = 64u;
                                    ctx.R0 = ctx.R0 & ctx.R1;
                                    ctx.Z = 0u == ctx.R0;
                                    if (!ctx.Z)
                                    {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                                        ctx.R0 = 8u;
                                        ctx.R0 = ctx.R0 & ctx.R1;
                                        ctx.Z = 0u == ctx.R0;
                                        if (!ctx.Z)
                                        {
                                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            // The table address is 135223252 + 18 × b + 6 × row +
                                            // 2 × column, where b is the byte at offset 24 of the
                                            // address saved at [sp+0]. Each b owns 9 halfwords (18
                                            // bytes), and b × 18 is formed as ((b << 3) + b) << 1.
                                            // Example: b = 2, row 2, column 1 gives 36 + 12 + 2 =
                                            // 50 bytes past the table start.
                                            Cycles += 4 + ROMFetch(10, 1, 3, 1, 3);
                                            ctx.R0 = ctx.R9;
                                            ctx.R2 = ctx.R0 << 1;
                                            ctx.R2 = ctx.R2 + ctx.R3;
                                            ctx.R0 = Loads.Word(ctx.R13, 13107400u);
                                            ctx.R1 = Read8(ctx.R0 + 24u, 406853696u);
                                            ctx.R0 = ctx.R1 << 3;
                                            ctx.R0 = ctx.R0 + ctx.R1;
                                            ctx.R0 = ctx.R0 << 1;
                                            ctx.R2 = ctx.R2 + ctx.R0;
                                            ctx.R1 = 135223252u;
                                            lhs = ctx.R2;
                                            rhs = ctx.R1;
                                            result = lhs + rhs;
                                            ctx.C = result < lhs;
                                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                            ctx.R2 = result;
                                            ctx.R0 = 0u;
                                            // The entry is read as a signed halfword, so values
                                            // with the top bit set compare as negative numbers
                                            // below.
                                            ctx.R4 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 4029870130u);
                                            ctx.R0 = 100u;
                                            ctx.N = (int)ctx.R0 < 0;
                                            ctx.Z = ctx.R0 == 0u;
                                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134551725u;
                                            // R4 holds the table value across DungeonRandInt(100)
                                            // because R4 is callee-saved. The random result comes
                                            // back in R0.
                                            DungeonRandInt(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134551724u))
                                            {
                                                return;
                                            }
                                            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                            ctx.R3 = Loads.Word(ctx.R13 + 16u, 3708017923u);
                                            lhs = ctx.R4;
                                            rhs = ctx.R0;
                                            result = lhs - rhs;
                                            ctx.N = (int)result < 0;
                                            ctx.Z = result == 0u;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                            // Bit 2 is set in the halfword at tile+4 only when the
                                            // table value is strictly greater than the random
                                            // result. For example, a value of 30 sets it on a
                                            // result of 29 but not on 30.
                                            if (ctx.Z || ctx.N != ctx.V)
                                            {
                                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                                                ctx.R1 = Loads.Halfword(ctx.R6 + 4u, 1124614920u);
                                                ctx.R0 = 2u;
                                                // ORs in 2 and leaves every other bit of the tile+4
                                                // halfword unchanged.
                                                ctx.R0 = ctx.R0 | ctx.R1;
                                                Write16(ctx.R6 + 4u, (ushort)ctx.R0);
                                            }
                                        }
                                    }
                                }
                                Cycles += ROMFetch(6, 0, 0, 0, 0);
                                // Next row: R5 advances and R3 steps 6 bytes, keeping the table
                                // offset aligned with the row. The bound R10 + 3 is recomputed
                                // each pass.
                                ctx.R5 = ctx.R5 + 1u;
                                ctx.R3 = ctx.R3 + 6u;
                                ctx.R0 = ctx.R10;
                                ctx.R0 = ctx.R0 + 3u;
                                lhs = ctx.R5;
                                rhs = ctx.R0;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (ctx.N == ctx.V)
                                {
                                    break;
                                }
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                        // Restores the next column from R8 and the next column offset from [sp+8],
                        // then compares the column with the bound saved at [sp+4].
                        ctx.R7 = ctx.R8;
                        ctx.R1 = Loads.Word(ctx.R13 + 8u, 2550241281u);
                        ctx.R9 = ctx.R1;
                        ctx.R0 = Loads.Word(ctx.R13 + 4u, 3686718398u);
                        lhs = ctx.R7;
                        rhs = ctx.R0;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            break;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
                // Drops the 20 bytes of locals, then pops the saved R8–R10 through R3–R5 and
                // copies them back into the high registers.
                ctx.R13 = ctx.R13 + 20u;
                ctx.R3 = Read32(ctx.R13, 1184974497u);
                ctx.R4 = Read32(ctx.R13 + 4u, 1184974497u);
                ctx.R5 = Read32(ctx.R13 + 8u, 1184974497u);
                Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 3);
                ctx.R13 = ctx.R13 + 12u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                // Pops R4–R7 from the first pushed block, then the saved link register into R0,
                // leaving the stack pointer where it was at entry.
                ctx.R4 = Read32(ctx.R13, 1191200512u);
                ctx.R5 = Read32(ctx.R13 + 4u, 1191200512u);
                ctx.R6 = Read32(ctx.R13 + 8u, 1191200512u);
                ctx.R7 = Read32(ctx.R13 + 12u, 1191200512u);
                Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 4);
                ctx.R13 = ctx.R13 + 16u;
                ctx.R0 = Read32(ctx.R13, 0u);
                ctx.R13 = ctx.R13 + 4u;
                // Charges the cost of branching to the popped address, passing whether its low bit
                // is set.
                Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);

                // A popped address equal to the entry link value, with low bits ignored, ends as
                // an ordinary return to the C# caller.
                if ((ctx.R0 & ~1u) != __savedLR)
                {
                    // The unsigned subtraction makes any address below 0x8051656 wrap to a large
                    // value. The test is therefore true only for targets in the 0x29A bytes
                    // starting there, and those raise a JumpError instead of being dispatched.
                    if ((ctx.R0 & ~1u) - 0x8051656u < 0x29Au)
                    {
                        throw Recomp.JumpError("sub_8051654", 134551776u, ctx.R0);
                    }
                    else
                    {
                        // Any other target goes to Recomp.IndirectJump along with the context.
                        Recomp.IndirectJump(ctx, ctx.R0);
                    }
                }
                else
                {
                    return;
                }
            }
        }
    }
}
