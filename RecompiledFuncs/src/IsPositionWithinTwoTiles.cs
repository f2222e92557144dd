/*
 * Both methods run translated routines on a RecompContext register file. Each step adds to
 * Scheduler.Cycles, and Recomp.HandleEvents runs whenever the count reaches Scheduler.NextEvent.
 * IsPositionWithinTwoTiles reads two pairs of signed halfwords through the pointers in R0 and R1
 * and returns 1 in R0 when they differ by at most one on both axes. It also returns 1 when the
 * larger difference is exactly two and every tile visited by a two-step walk in each direction
 * passes the GetTile bit test; otherwise it returns 0. sub_8083568 subtracts an offset pair from
 * R0/R1, rejects results outside a window, writes the wrapped values into a 12-byte entry picked
 * by R2's low byte and passes that entry to AddSprite. Both methods save registers on the emulated
 * stack, pop the return address into R1 and send any target other than the caller's to
 * Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // Determines whether two positions are at most two tiles apart and the tiles between them are passable
        public static void IsPositionWithinTwoTiles(RecompContext ctx)
        {
            // Bit 0 of R14 is the Thumb state bit, so it is cleared here; the exit check then
            // compares the popped return address with the caller's by address alone.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            uint lhs, rhs, diff;

            // Function prologue - Push registers and set up stack
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
            // Pending scheduler events are serviced once the prologue's cycles are charged, and
            // again at the top of every walk iteration below, so long runs cannot starve the event
            // queue.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Push registers R4-R7, LR onto stack
            Memory.Write32(ctx.R13 - 0x14, ctx.R4);
            Memory.Write32(ctx.R13 - 0x14 + 4, ctx.R5);
            Memory.Write32(ctx.R13 - 0x14 + 8, ctx.R6);
            Memory.Write32(ctx.R13 - 0x14 + 12, ctx.R7);
            Memory.Write32(ctx.R13 - 0x14 + 16, ctx.R14);
            // The five stores are charged as one burst; the amount SequentialSaving returns is
            // taken back off the cycles already added for the prologue.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 0x14, 5);
            ctx.R13 -= 0x14;

            // Reserves one extra word at the new stack top. Before each GetTile call the walks
            // store the first-position pointer there, then reload it after the call.
            ctx.R13 = (uint)((int)ctx.R13 - 4);
            // Move R0 to R3 (first parameter position)
            ctx.R3 = ctx.R0;
            // Move R1 to R6 (second parameter position)
            ctx.R6 = ctx.R1;

            // Horizontal distance
            ctx.R0 = 0x0;
            // Offset 0 of each position is read first and offset 2 later. Both are sign-extended
            // 16-bit values, so their difference always fits in 32 bits without overflow.
            ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 0x5EB05EB0);
            ctx.R2 = 0x0;
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 0x29002900);
            ctx.R1 = ctx.R1 - ctx.R0;
            lhs = ctx.R1;
            rhs = 0x0;
            diff = lhs - rhs;
            // The flags mimic a compare with zero. N equal to V means the signed difference is not
            // negative, so only a negative difference is negated, leaving |dx| in R1.
            ctx.N = (int)diff < 0;
            ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Negate R1 to get absolute value
                ctx.R1 = 0x0 - ctx.R1;
            }

            // R1 is now compared with 1 to decide whether the second axis needs checking at all.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            lhs = ctx.R1;
            rhs = 0x1;
            diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;

            bool adjacent = false;
            // !Z && N==V is a signed "greater than 1". With |dx| of 2 or more the vertical check
            // is skipped and the far-distance path decides. Example: dx = -1 gives |dx| = 1, which
            // sets Z, so the second axis is examined.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Vertical distance
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R5 = 0x2;
                ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R5, 0x5EB05EB0);
                ctx.R2 = 0x2;
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 0x29002900);
                ctx.R1 = ctx.R1 - ctx.R0;
                lhs = ctx.R1;
                rhs = 0x0;
                diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                // Same absolute-value step as the first axis, leaving |dy| in R1.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 0x0 - ctx.R1;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R1;
                rhs = 0x1;
                diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                // Z || N!=V is a signed "at most 1". Only when both |dx| and |dy| are 0 or 1 is
                // adjacent set, which keeps result true and skips both walks. If |dx| is at most 1
                // but |dy| is larger, adjacent stays false and the far path still runs.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    adjacent = true;
                }
            }

            // result starts true and is cleared only by the distance test or by a failing tile
            // check below.
            bool result = true;
            if (!adjacent)
            {
                // Absolute X distance into R2
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R5 = 0x0;
                // R4 keeps the first position's offset-0 value, and R1 keeps its offset-2 value
                // below. Both become the starting point of the forward walk, while R2 ends up as
                // |dx|.
                ctx.R4 = Loads.SignedHalfword(ctx.R3 + ctx.R5, 0x5E705E70);
                ctx.R1 = 0x0;
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 0x2A002A00);
                ctx.R2 = ctx.R4 - ctx.R0;
                lhs = ctx.R2;
                rhs = 0x0;
                diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = 0x0 - ctx.R2;
                }

                // Absolute Y distance into R0
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                // R0 ends up as |dy| while R1 still holds the first position's offset-2 value.
                ctx.R5 = 0x2;
                ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R5, 0x5F705F70);
                ctx.R5 = 0x2;
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R5, 0x28002800);
                ctx.R0 = ctx.R1 - ctx.R0;
                lhs = ctx.R0;
                rhs = 0x0;
                diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0x0 - ctx.R0;
                }

                // Larger of the two distances
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R0;
                rhs = ctx.R2;
                diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                // N equal to V means |dy| >= |dx| in signed terms, so R0 is kept. Otherwise R0
                // takes |dx|, leaving the larger distance in R0.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R2;
                }

                // Only the Z result of this compare with 2 is used.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R0;
                rhs = 0x2;
                diff = lhs - rhs;
                ctx.Z = diff == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;

                // Only a larger distance of exactly 2 continues. Cases where both distances are at
                // most 1 never reach here, so anything above 2 returns false. Example: dx = 3, dy
                // = 0 gives 3 and result false.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    result = false;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Walk state: R5 and R4 start at the first position's two coordinates, and R7
                    // counts completed steps from 0.
                    ctx.R5 = ctx.R4;
                    ctx.R4 = ctx.R1;
                    ctx.R7 = 0x0;

                    // Step from the first position towards the second and check the tile
                    while (true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R1 = 0x0;
                        // The target's first coordinate is reloaded every iteration because R0 is
                        // overwritten by GetTile's result. A coordinate below the target is
                        // incremented, one above it decremented, and an equal one left alone.
                        ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 0xDA00DA00);
                        lhs = ctx.R5;
                        rhs = ctx.R0;
                        diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // Increment X coordinate by 1
                            ctx.R5 = ctx.R5 + 1;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R5;
                        rhs = ctx.R0;
                        diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0;
                        ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                        // The decrement runs only when R5 is strictly above the target, so a value
                        // just incremented up to the target is never pushed back past it.
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // Decrement X coordinate by 1
                            ctx.R5 = ctx.R5 - 1;
                        }

                        // Same single-step rule for the second coordinate, aimed at offset 2 of
                        // the second position.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R2 = 0x2;
                        ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 0xDA00DA00);
                        lhs = ctx.R4;
                        rhs = ctx.R0;
                        diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // Increment Y coordinate by 1
                            ctx.R4 = ctx.R4 + 1;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R4;
                        rhs = ctx.R0;
                        diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0;
                        ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // Decrement Y coordinate by 1
                            ctx.R4 = ctx.R4 - 1;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                        // GetTile receives the stepped coordinates in R0 and R1. Adding zero
                        // copies R4 into R1 and sets flags as the source instruction does.
                        ctx.R0 = ctx.R5;
                        lhs = ctx.R4;
                        rhs = 0x0;
                        diff = lhs + rhs;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0;
                        ctx.C = diff < lhs;
                        ctx.V = (((lhs ^ diff) & (rhs ^ diff)) & 0x80000000) != 0;
                        ctx.R1 = diff;
                        // The first-position pointer in R3 is parked in the reserved stack word so
                        // it can be recovered after the call.
                        Memory.Write32(ctx.R13, ctx.R3);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The link value is the resume address with bit 0 set for Thumb state, and
                        // TryResumeAt gets the same address with bit 0 clear. If an unwind is in
                        // progress and resuming is refused, the method returns at once, leaving
                        // its frame and saved registers on the emulated stack.
                        ctx.R14 = 0x08083503;
                        // Call original function and check if we're unwinding
                        Funcs.GetTile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08083502)) return;

                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        // GetTile's R0 is used as an address. Only the low two bits of the
                        // halfword there are tested, and a zero value fails the whole check.
                        ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008);
                        ctx.R0 = 0x3;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        // R3 is restored from the stack word, because R3 is not preserved across
                        // calls under the ARM calling convention.
                        ctx.R3 = Loads.Word(ctx.R13, 0xD027D027);
                        lhs = ctx.R0;
                        rhs = 0x0;
                        diff = lhs - rhs;
                        ctx.Z = diff == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            result = false;
                            break;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // R7 goes from 0 to 1 after the first step and the loop repeats. After the
                        // second step R7 is 2, which is greater than 1, so the loop ends. Exactly
                        // two tiles are checked, and at distance 2 the second step lands on the
                        // second position itself.
                        ctx.R7 = ctx.R7 + 0x1;
                        lhs = ctx.R7;
                        rhs = 0x1;
                        diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0;
                        ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }

                        // Charged for the branch back to the loop head.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }

                    // The reverse walk runs only if the forward walk passed. Example: first (0,0)
                    // and second (2,1). Forward visits (1,1) then (2,1), while reverse visits
                    // (1,0) then (0,0), so a different middle tile is also checked.
                    if (result)
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        ctx.R0 = 0x0;
                        // The reverse walk starts at the second position and steers toward the
                        // first through R3. It uses the same step, call and counter rules as the
                        // forward walk.
                        ctx.R5 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 0x5E745E74);
                        ctx.R1 = 0x2;
                        ctx.R4 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 0x22002200);
                        ctx.R7 = 0x0;

                        // Step from the second position towards the first and check the tile
                        while (true)
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R2 = 0x0;
                            // R3 holds the first-position pointer here, restored after every call,
                            // so the target is reread from memory each iteration.
                            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 0xDA00DA00);
                            lhs = ctx.R5;
                            rhs = ctx.R0;
                            diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R5 = ctx.R5 + 0x1;
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            lhs = ctx.R5;
                            rhs = ctx.R0;
                            diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.Z = diff == 0;
                            ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R5 = ctx.R5 - 0x1;
                            }

                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = 0x2;
                            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 0xDA00DA00);
                            lhs = ctx.R4;
                            rhs = ctx.R0;
                            diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R4 = ctx.R4 + 0x1;
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            lhs = ctx.R4;
                            rhs = ctx.R0;
                            diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.Z = diff == 0;
                            ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R4 = ctx.R4 - 0x1;
                            }

                            // Same argument setup as the forward walk: stepped coordinates in R0
                            // and R1, with R3 saved to the stack word.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                            ctx.R0 = ctx.R5;
                            lhs = ctx.R4;
                            rhs = 0x0;
                            diff = lhs + rhs;
                            ctx.N = (int)diff < 0;
                            ctx.Z = diff == 0;
                            ctx.C = diff < lhs;
                            ctx.V = (((lhs ^ diff) & (rhs ^ diff)) & 0x80000000) != 0;
                            ctx.R1 = diff;
                            Memory.Write32(ctx.R13, ctx.R3);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08083549;
                            // Call original function and check if we're unwinding
                            Funcs.GetTile(ctx);
                            // Unwind handling matches the forward call, with this call site's own
                            // resume address.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08083548)) return;

                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                            // The same two-bit test applies: a zero result clears result and ends
                            // the walk.
                            ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008);
                            ctx.R0 = 0x3;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            // R3 is reloaded from the stack word so the next iteration still
                            // steers toward the first position.
                            ctx.R3 = Loads.Word(ctx.R13, 0xD004D004);
                            lhs = ctx.R0;
                            rhs = 0x0;
                            diff = lhs - rhs;
                            ctx.Z = diff == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                result = false;
                                break;
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R7 = ctx.R7 + 0x1;
                            lhs = ctx.R7;
                            rhs = 0x1;
                            diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.Z = diff == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;
                            // Stops after the second step, exactly as the forward counter does.
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                break;
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }

            // The answer goes in R0 as 1 or 0, with N and Z set as a flag-setting move would set
            // them.
            if (result)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0x1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Set return value to false
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0x0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }

            // Dealloc stack frame and pop saved registers
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the local word reserved in the prologue, then restores R4 through R7 in the
            // order they were pushed.
            ctx.R13 = ctx.R13 + 4;
            uint save1 = ctx.R13;
            ctx.R4 = Memory.Read32(save1, 0x47084708);
            ctx.R5 = Memory.Read32(save1 + 0x4, 0x47084708);
            ctx.R6 = Memory.Read32(save1 + 0x8, 0x47084708);
            ctx.R7 = Memory.Read32(save1 + 0xC, 0x47084708);
            // Same burst adjustment as in the prologue, for four loads.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(save1, 4);
            ctx.R13 += 0x10;

            // Pop return address from stack into R1
            uint sp1 = ctx.R13;
            // The saved R14 is popped into R1, so R1 is overwritten on exit while R0 keeps the
            // result.
            ctx.R1 = Memory.Read32(sp1, 0xB530B530);
            ctx.R13 = sp1 + 0x4;  // Increment SP after pop
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target matching the caller's address ends with a plain C# return; anything else is
            // treated as a jump elsewhere.
            if ((target & 0xFFFFFFFE) != returnAddress)
            {
                // The unsigned subtraction makes this a one-compare range test. Targets from
                // 0x0808347A up to, but not including, 0x08083568 throw JumpError, and a target
                // below the start wraps to a large value and goes to IndirectJump. Example:
                // 0x08083500 gives 0x86 < 0xEE and throws.
                if ((target & 0xFFFFFFFE) - 0x0808347A < 0xEE)
                {
                    throw Recomp.JumpError(nameof(IsPositionWithinTwoTiles), 0x08083566, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        // Positions a sprite relative to the camera and adds it when it lies on screen
        public static void sub_8083568(RecompContext ctx)
        {
            // Same Thumb-bit stripping as above, for the exit comparison.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            uint lhs, rhs, diff;

            // Function prologue - Push registers and set up stack
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(10, 4, 5, 2, 4);
            // Events are serviced after the entry charge and before the pushes.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Push registers R4, R5, LR onto stack
            Memory.Write32(ctx.R13 - 12, ctx.R4);
            Memory.Write32(ctx.R13 - 12 + 4, ctx.R5);
            Memory.Write32(ctx.R13 - 12 + 8, ctx.R14);
            // The three stores are charged as one burst and adjusted as in the method above.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 12, 3);
            ctx.R13 -= 0xC;

            // Shifting left then right by 24 keeps only the low byte of R2 as an unsigned index in
            // R5. Example: 0x1234 becomes 0x34.
            ctx.R2 = ctx.R2 << 24;
            ctx.R5 = ctx.R2 >> 24;
            ctx.R2 = 0x0203B418;
            // A pointer is read from the word at 0x0203B418. The signed halfwords at offsets 98800
            // and 98802 from it are subtracted from the incoming R0 and R1, giving R3 and R4.
            ctx.R2 = Loads.Word(ctx.R2, 0x19131913);
            ctx.R4 = 98800;
            ctx.R3 = ctx.R2 + ctx.R4;
            ctx.R4 = 0;
            ctx.R3 = Loads.SignedHalfword(ctx.R3 + ctx.R4, 0x481A481A);
            ctx.R3 = ctx.R0 - ctx.R3;
            ctx.R0 = 98802;
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R4 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 0x20102010);
            ctx.R4 = ctx.R1 - ctx.R0;
            ctx.R0 = 16;
            ctx.R0 = 0x0 - ctx.R0;  // 0x10 → 0xFFFFFFF0
            lhs = ctx.R3;
            rhs = ctx.R0;
            diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.C = lhs >= rhs;
            // A signed compare against -16: N not equal to V means R3 < -16, which rejects the
            // input and returns 0.
            ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;

            bool spriteAdded = false;
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R4;
                rhs = ctx.R0;
                diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;

                // Same lower bound of -16 applied to R4.
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R3;
                    rhs = 255;
                    diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;

                    // R3 above 255 is rejected, so the accepted range for R3 is -16 through 255
                    // inclusive.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R4;
                        rhs = 175;
                        diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) & 0x80000000) != 0;

                        // R4 above 175 is rejected, so the accepted range for R4 is -16 through
                        // 175 inclusive.
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(17, 5, 9, 0, 7);
                            // Address of the entry: base + index * 12
                            ctx.R1 = 0x0202ED28;
                            // Shifts and an add form index times 12 without a multiply: 2i, then
                            // 3i, then 12i. Example: index 3 gives 6, 9, 36, so the entry is at
                            // 0x0202ED4C.
                            ctx.R0 = ctx.R5 << 1;
                            ctx.R0 = ctx.R0 + ctx.R5;
                            ctx.R0 = ctx.R0 << 2;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R1 = 0x8;  // Unsigned immediate: 8
                            // The signed halfword at entry+8 is added to R3 and masked to 9 bits,
                            // so negative results wrap. Example: R3 = -10 with 0 at +8 gives 0x1F6
                            // (502).
                            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x49114911);
                            ctx.R2 = ctx.R3 + ctx.R2;
                            ctx.R1 = 0x1FF;  // Unsigned immediate: 511
                            // Apply mask: R2 & 511
                            ctx.R2 = ctx.R2 & ctx.R1;
                            // Only the low 9 bits of the halfword at +2 are replaced; the 0xFE00
                            // mask keeps the bits above them.
                            ctx.R3 = Loads.Halfword(ctx.R0 + 2, 0x02090209);
                            ctx.R1 = 0xFE00;  // Unsigned immediate: 65024
                            ctx.R1 = ctx.R1 & ctx.R3;
                            ctx.R1 = ctx.R1 | ctx.R2;
                            Memory.Write16(ctx.R0 + 2, (ushort)ctx.R1);
                            ctx.R1 = 0xA;  // Unsigned immediate: 10
                            // The signed halfword at +10 is added to R4, cut to 12 bits and
                            // shifted left 4, so it fills bits 4 to 15 of the halfword at +6. The
                            // low 4 bits there are kept. Example: R4 = 20 plus 5 gives 25, stored
                            // as 0x190.
                            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x490C490C);
                            lhs = ctx.R4;
                            rhs = ctx.R2;
                            diff = lhs + rhs;
                            ctx.V = (((lhs ^ diff) & (rhs ^ diff)) & 0x80000000) != 0;
                            ctx.R2 = diff;
                            ctx.R1 = 0xFFF;
                            ctx.R2 = ctx.R2 & ctx.R1;
                            // Carry mirrors bit 28, the last bit a 4-bit left shift pushes out. It
                            // is always clear after the 0xFFF mask.
                            ctx.C = (ctx.R2 & 0x10000000) != 0;
                            ctx.R2 = ctx.R2 << 4;
                            ctx.R3 = Loads.Halfword(ctx.R0 + 6, 0x40194019);
                            ctx.R1 = 0xF;  // Unsigned immediate: 15
                            ctx.R1 = ctx.R1 & ctx.R3;
                            ctx.R1 = ctx.R1 | ctx.R2;
                            Memory.Write16(ctx.R0 + 6, (ushort)ctx.R1);
                            // AddSprite receives the entry address in R0 and zero in R1, R2 and
                            // R3.
                            ctx.R1 = 0x0;  // Unsigned immediate: 0
                            ctx.R2 = 0x0;  // Unsigned immediate: 0
                            ctx.R3 = 0x0; // Register zeroing idiom: R3 = 0
                            ctx.N = false;
                            ctx.Z = ctx.R3 == 0x0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080835DB;
                            // Call original function and check if we're unwinding
                            Funcs.AddSprite(ctx);
                            // If an unwind is in progress and resuming at the call site is
                            // refused, the method returns without its epilogue.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080835DA)) return;

                            // Set return value to success
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R0 = 0x1; // Unsigned immediate: 1
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Marks success so the failure block below is skipped. Every rejection
                            // path leaves this false and returns 0.
                            spriteAdded = true;
                        }
                    }
                }
            }

            if (!spriteAdded)
            {
                // Set return value to failure
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0x0; // Unsigned immediate: 0
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }

            // Pop saved register values off stack and dealloc stack frame
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // This frame has no extra local word, so R4 and R5 are popped straight from R13,
            // followed by the return address.
            uint save1 = ctx.R13;
            ctx.R4 = Memory.Read32(save1, 0x47084708);
            ctx.R5 = Memory.Read32(save1 + 0x4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(save1, 2);
            ctx.R13 += 0x8;
            // Pop the return address into R1
            uint sp1 = ctx.R13;
            // As in the method above, the return address lands in R1 while R0 keeps the result.
            ctx.R1 = Memory.Read32(sp1, 0xB530B530);
            ctx.R13 = sp1 + 0x4;  // Increment SP after pop
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != returnAddress)
            {
                // Same one-compare range test: targets from 0x0808356A up to, but not including,
                // 0x08083600 throw, and other mismatches go to IndirectJump.
                if ((target & 0xFFFFFFFE) - 0x0808356A < 0x96)
                {
                    throw Recomp.JumpError(nameof(sub_8083568), 0x080835FE, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
