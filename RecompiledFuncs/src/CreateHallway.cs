/*
 * Carves a hallway on a tile grid reached through GetTile and GetTileMut, working on a guest
 * register context and charging each step's cost to the scheduler's cycle counter. CreateHallway
 * saves registers on the guest stack and loads its arguments. The low byte of the first stacked
 * argument then chooses CarveVerticalFirst or CarveHorizontalFirst. Each carve moves a cursor held
 * in R5 and R4 one unit at a time through three straight legs, calling HallwayVisit at each
 * position to set a tile's low two bits to 01; R6 counts the steps in each leg. The whole carve
 * ends early when a leg runs past its step limit or the cursor meets an already-set tile away from
 * its start. An unwind signal from the tile lookups is passed back as false, so CreateHallway
 * returns at once; otherwise it pops its frame and returns or jumps through the saved return
 * address.
 */
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Outcome of one HallwayVisit: Continue keeps the current leg going, Exit ends the whole
        /// carve with true, and Unwind makes each carve return false so CreateHallway skips its
        /// epilogue.
        /// </summary>
        private enum HallwayStep
        {
            Continue,
            Exit,
            Unwind
        }

        /// <summary>
        /// Takes the cursor start in R0 and R1, the targets of the last two legs in R2 and R3, and
        /// three more words on the caller's stack: a direction flag and the first leg's target for
        /// each direction.
        /// </summary>
        public static void CreateHallway(LibRecomp.RecompContext ctx)
        {
            // R14 with bit 0 cleared is kept so the final jump can tell a plain return to this
            // method's caller from any other target.
            uint returnAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(7, 3, 5, 2, 2);
            HallwayEvents(ctx);

            // Pushes R4–R7 and R14 as five words below R13, lowest register at the lowest address;
            // the epilogue pops them back in the same layout.
            uint stack = ctx.R13 - 20u;
            AGBModern.Memory.Write32(stack, ctx.R4);
            AGBModern.Memory.Write32(stack + 4u, ctx.R5);
            AGBModern.Memory.Write32(stack + 8u, ctx.R6);
            AGBModern.Memory.Write32(stack + 12u, ctx.R7);
            AGBModern.Memory.Write32(stack + 16u, ctx.R14);
            // Cycles is reduced by what SequentialSaving returns for this run of five consecutive
            // stores; the same pattern follows every multi-word push and pop below.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stack, 5);
            ctx.R13 = stack;
            // R8–R10 are copied into R5–R7 and pushed as a second three-word frame so their values
            // survive, because the carve reuses R8–R10 as working state.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            stack = ctx.R13 - 12u;
            AGBModern.Memory.Write32(stack, ctx.R5);
            AGBModern.Memory.Write32(stack + 4u, ctx.R6);
            AGBModern.Memory.Write32(stack + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stack, 3);
            ctx.R13 = stack;
            // Eight more bytes hold R2 at [R13] and R3 at [R13+4]; the carve rereads these two
            // targets from there instead of keeping them in registers.
            ctx.R13 = ctx.R13 - 8u;

            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            AGBModern.Memory.Write32(ctx.R13, ctx.R2);
            AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R3);
            // After 5 + 3 + 2 pushed words (40 bytes), R13+40, +44 and +48 reach the caller's
            // first three stacked arguments. Shifting left by 24 keeps only the low byte of the
            // first, so Z tests that byte alone: 0x100 gives zero and picks the horizontal-first
            // branch.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 40u, 1185564330u);
            ctx.R0 = ctx.R0 << 24;
            // R10 and R9 keep the starting cursor (R5, R4) for HallwayVisit's start check, while
            // R8 and R7 take the second and third stacked arguments as first-leg targets.
            ctx.R10 = ctx.R5;
            ctx.R9 = ctx.R4;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 44u, 2668404492u);
            ctx.R8 = ctx.R1;
            ctx.R7 = LibRecomp.Loads.Word(ctx.R13 + 48u, 3506491648u);
            ctx.Z = ctx.R0 == 0u;

            bool completed;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                completed = CarveVerticalFirst(ctx);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                completed = CarveHorizontalFirst(ctx);
            }
            // A false result means the stack is unwinding; returning here skips the epilogue and
            // leaves the pushed frame in place.
            if (!completed)
            {
                return;
            }

            // Drops the two-word target area, pops the saved R8–R10 through R3–R5, then R4–R7,
            // then the saved R14 into R0; the 40 bytes popped return R13 to its value at entry.
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 8u;
            stack = ctx.R13;
            ctx.R3 = AGBModern.Memory.Read32(stack, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(stack + 4u, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(stack + 8u, 1184974497u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stack, 3);
            ctx.R13 = stack + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            stack = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(stack, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(stack + 4u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(stack + 8u, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(stack + 12u, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stack, 4);
            ctx.R13 = stack + 16u;
            stack = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(stack, 0u);
            ctx.R13 = stack + 4u;

            uint target = ctx.R0;
            // The jump cost is charged whether or not a jump follows.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // When the popped R14 equals the saved return address, the method just returns to its
            // C# caller; any other target is dispatched.
            if ((target & ~1u) != returnAddress)
            {
                // Unsigned subtraction folds both bounds into one test: targets from 134538026
                // through 134538637 raise a jump error, and anything below wraps to a huge value
                // and falls through to IndirectJump.
                if ((target & ~1u) - 134538026u < 612u)
                {
                    throw LibRecomp.Recomp.JumpError("CreateHallway", 134538636u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        // Returns false when the call stack is being unwound and the caller must return at once.
        private static bool CarveVerticalFirst(LibRecomp.RecompContext ctx)
        {
            // Walks three legs in order: R4 toward R7, then R5 toward the word at [R13], then R4
            // toward the word at [R13+4]. Each leg restarts the R6 step count at zero.
            HallwayStep step;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R6 = 0u;
            while (true)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                HallwayEvents(ctx);
                // The equality test comes before the visit, so a start already equal to R7 visits
                // nothing, and the position where stepping reaches R7 is not visited in this leg.
                ctx.Z = ctx.R4 - ctx.R7 == 0u;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Running past the step limit returns true, so CreateHallway runs its normal
                // epilogue with the hallway only partly carved.
                if (!HallwayWithinStepLimit(ctx, true))
                {
                    return true;
                }
                step = HallwayVisit(ctx, 134538089u, 134538107u, true);
                if (step == HallwayStep.Unwind)
                {
                    return false;
                }
                if (step == HallwayStep.Exit)
                {
                    return true;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Inline form of HallwayStepToward: R4 = 10 and R7 = 3 gives 10 >= 3, so R4 drops
                // to 9; R4 = 1 and R7 = 3 raises R4 to 2.
                if (HallwayAtOrPast(ctx, ctx.R4, ctx.R7))
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 1u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Second leg, skipped when R5 already equals the word at [R13], which R2 held on
            // entry.
            ctx.R6 = 0u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 3492597804u);
            ctx.Z = ctx.R5 - ctx.R0 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R7 held the first leg's target and is cleared here; it is not read again because
                // the later targets come from the stack.
                ctx.R7 = 0u;
                while (true)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    HallwayEvents(ctx);
                    if (!HallwayWithinStepLimit(ctx, true))
                    {
                        return true;
                    }
                    step = HallwayVisit(ctx, 134538181u, 134538199u, true);
                    if (step == HallwayStep.Unwind)
                    {
                        return false;
                    }
                    if (step == HallwayStep.Exit)
                    {
                        return true;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The target is reloaded from [R13] on every pass because HallwayVisit and the
                    // tile calls overwrite R0 and R1.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 3657554433u);
                    ctx.R5 = HallwayStepToward(ctx, ctx.R5, ctx.R0);
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13, 3520319955u);
                    // The test follows the step, so the loop ends as soon as the cursor lands on
                    // the target, without visiting that position in this leg.
                    ctx.Z = ctx.R5 - ctx.R1 == 0u;
                    if (ctx.Z)
                    {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R6 = 0u;
            // Third leg: HallwayCompare sets Z for R4 against the word at [R13+4], and an exact
            // match ends the carve at once with true.
            ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 4u, 3506491648u);
            HallwayCompare(ctx, ctx.R4, ctx.R3);
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R7 = 0u;
            while (true)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                HallwayEvents(ctx);
                if (!HallwayWithinStepLimit(ctx, true))
                {
                    return true;
                }
                step = HallwayVisit(ctx, 134538281u, 134538299u, true);
                if (step == HallwayStep.Unwind)
                {
                    return false;
                }
                if (step == HallwayStep.Exit)
                {
                    return true;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 4u, 3657554433u);
                ctx.R4 = HallwayStepToward(ctx, ctx.R4, ctx.R0);
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 4u, 3520319955u);
                HallwayCompare(ctx, ctx.R4, ctx.R1);
                if (ctx.Z)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Reached only after all three legs finish with no step-limit stop, early exit or
            // unwind.
            return true;
        }

        // Returns false when the call stack is being unwound and the caller must return at once.
        private static bool CarveHorizontalFirst(LibRecomp.RecompContext ctx)
        {
            // Same shape as CarveVerticalFirst with the axes swapped: R5 toward R8, then R4 toward
            // [R13+4], then R5 toward [R13]. Every visit here passes false for branchOnMatch,
            // which changes only the cycles charged.
            HallwayStep step;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R6 = 0u;
            ctx.Z = ctx.R5 - ctx.R8 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R7 = 0u;
                while (true)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    HallwayEvents(ctx);
                    if (!HallwayWithinStepLimit(ctx, true))
                    {
                        return true;
                    }
                    step = HallwayVisit(ctx, 134538379u, 134538397u, false);
                    if (step == HallwayStep.Unwind)
                    {
                        return false;
                    }
                    if (step == HallwayStep.Exit)
                    {
                        return true;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The first leg's target R8 stays in a register, so unlike the later legs
                    // nothing is reloaded from the stack.
                    ctx.R5 = HallwayStepToward(ctx, ctx.R5, ctx.R8);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R5 - ctx.R8 == 0u;
                    if (ctx.Z)
                    {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R6 = 0u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 4u, 3492401193u);
            ctx.Z = ctx.R4 - ctx.R0 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R7 = 0u;
                while (true)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    HallwayEvents(ctx);
                    // Passing false changes only the cycles charged for the limit test; the
                    // 56-visit limit is the same.
                    if (!HallwayWithinStepLimit(ctx, false))
                    {
                        return true;
                    }
                    step = HallwayVisit(ctx, 134538465u, 134538483u, false);
                    if (step == HallwayStep.Unwind)
                    {
                        return false;
                    }
                    if (step == HallwayStep.Exit)
                    {
                        return true;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 4u, 3657554433u);
                    ctx.R4 = HallwayStepToward(ctx, ctx.R4, ctx.R0);
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 4u, 3520516566u);
                    ctx.Z = ctx.R4 - ctx.R1 == 0u;
                    if (ctx.Z)
                    {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R6 = 0u;
            ctx.R3 = LibRecomp.Loads.Word(ctx.R13, 3492401193u);
            // An exact match between R5 and the word at [R13] skips the last leg and ends the
            // carve.
            HallwayCompare(ctx, ctx.R5, ctx.R3);
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R7 = 0u;
            while (true)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                HallwayEvents(ctx);
                if (!HallwayWithinStepLimit(ctx, false))
                {
                    return true;
                }
                step = HallwayVisit(ctx, 134538557u, 134538575u, false);
                if (step == HallwayStep.Unwind)
                {
                    return false;
                }
                if (step == HallwayStep.Exit)
                {
                    return true;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 3657554433u);
                ctx.R5 = HallwayStepToward(ctx, ctx.R5, ctx.R0);
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13, 3520516566u);
                HallwayCompare(ctx, ctx.R5, ctx.R1);
                if (ctx.Z)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            return true;
        }

        // Looks at the tile under the cursor and opens it when it is not yet a floor tile.
        private static HallwayStep HallwayVisit(LibRecomp.RecompContext ctx, uint getTileReturn, uint getTileMutReturn, bool branchOnMatch)
        {
            // GetTile receives R5 in R0 and R4 in R1 and yields an address in R0; HallwayAdd with
            // zero copies R4 and also sets the flags.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            ctx.R1 = HallwayAdd(ctx, ctx.R4, 0u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the caller-supplied marker before the call. While unwinding, the
            // marker minus one goes to TryResumeAt, and a failed resume makes this visit report
            // Unwind.
            ctx.R14 = getTileReturn;
            Funcs.GetTile(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(getTileReturn - 1u))
            {
                return HallwayStep.Unwind;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Z is set when the halfword's low two bits are 01, for example 0x0005 & 3 = 1; the
            // values 00, 10 and 11 take the write path.
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 1074282504u);
            ctx.R0 = 3u;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 - 1u == 0u;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.R1 = HallwayAdd(ctx, ctx.R4, 0u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = getTileMutReturn;
                // GetTileMut is called with the same cursor to get a writable address in R0.
                Funcs.GetTileMut(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(getTileMutReturn - 1u))
                {
                    return HallwayStep.Unwind;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                ctx.R2 = LibRecomp.Loads.Halfword(ctx.R0, 471407641u);
                // 65532 is 0xFFFC, so the mask keeps every bit except the low two, and OR 1 sets
                // those to 01: 0x0006 becomes 0x0005.
                ctx.R3 = 65532u;
                ctx.R1 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R1 = 1u;
                ctx.R2 = ctx.R2 | ctx.R1;
                AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R2);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return HallwayStep.Continue;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // An already-set tile ends the carve unless the cursor still equals the start saved in
            // R10 and R9, so a set tile at the starting point lets the leg continue.
            if (!HallwayMatches(ctx, ctx.R5, ctx.R10, branchOnMatch))
            {
                return HallwayStep.Exit;
            }
            if (!HallwayMatches(ctx, ctx.R4, ctx.R9, branchOnMatch))
            {
                return HallwayStep.Exit;
            }
            return HallwayStep.Continue;
        }

        /// <summary>
        /// Returns whether value equals expected; branchOnMatch selects only which cycle charges
        /// are made, not the result. The flags from HallwayCompare stay set.
        /// </summary>
        private static bool HallwayMatches(LibRecomp.RecompContext ctx, uint value, uint expected, bool branchOnMatch)
        {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            HallwayCompare(ctx, value, expected);
            if (branchOnMatch)
            {
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return false;
            }
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return false;
            }
            return true;
        }

        // Counts one step in R6 and reports whether the previous count was still within 55.
        private static bool HallwayWithinStepLimit(LibRecomp.RecompContext ctx, bool branchOnWithin)
        {
            // With R6 at 0 when a leg starts, the old counts 0 through 55 pass, so 56 visits are
            // allowed; the 57th call sees 56, returns false and leaves R6 at 57.
            ctx.R0 = ctx.R6;
            ctx.R6 = ctx.R6 + 1u;
            HallwayCompare(ctx, ctx.R0, 55u);
            // Z || N != V is the signed less-or-equal result of the compare against 55.
            bool within = ctx.Z || ctx.N != ctx.V;
            // branchOnWithin affects only the cycle charges, not the returned result.
            if (branchOnWithin)
            {
                if (within)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            else if (!within)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            return within;
        }

        /// <summary>
        /// Moves value one unit toward target: 2 toward 9 gives 3, and 9 toward 2 gives 8. Equal
        /// values count as at-or-past and give value - 1; the carve loops check for equality before
        /// stepping, so they stop first.
        /// </summary>
        private static uint HallwayStepToward(LibRecomp.RecompContext ctx, uint value, uint target)
        {
            if (HallwayAtOrPast(ctx, value, target))
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                return value - 1u;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            return value + 1u;
        }

        // Signed "greater or equal" test that only updates N and V.
        private static bool HallwayAtOrPast(LibRecomp.RecompContext ctx, uint value, uint target)
        {
            // Z and C are left unchanged, so a later read of ctx.Z still sees the last full
            // compare. The test is signed: value 0xFFFFFFFF (-1) against 1 yields false, although
            // it is larger when read as unsigned.
            uint result = value - target;
            ctx.N = (int)result < 0;
            // V is set when value and target differ in sign and the result's sign differs from
            // value's, meaning the signed subtraction overflowed.
            ctx.V = (int)((value ^ target) & (value ^ result)) < 0;
            return ctx.N == ctx.V;
        }

        /// <summary>
        /// Sets N, Z, C and V as a subtraction would, with C meaning no borrow: 3 - 5 leaves C
        /// false and N true, and 5 - 5 sets Z and C.
        /// </summary>
        private static uint HallwayCompare(LibRecomp.RecompContext ctx, uint lhs, uint rhs)
        {
            uint result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            return result;
        }

        /// <summary>
        /// Every call here passes rhs = 0, which makes this a flag-setting copy of lhs: C and V
        /// come out false, and N and Z follow lhs.
        /// </summary>
        private static uint HallwayAdd(LibRecomp.RecompContext ctx, uint lhs, uint rhs)
        {
            uint result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            // An unsigned carry shows up as a wrapped sum smaller than lhs, for example 0xFFFFFFFF
            // + 2 = 1.
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            return result;
        }

        /// <summary>
        /// Runs scheduled events once the cycle counter reaches NextEvent; it is called at the top
        /// of every loop pass so long carves still service events.
        /// </summary>
        private static void HallwayEvents(LibRecomp.RecompContext ctx)
        {
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
        }
    }
}
