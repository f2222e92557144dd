/*
 * Runs a given number of attempts, each of which tries to lay one extra run of tiles. An attempt
 * draws two random indices and uses them to pick one 32-byte record from a table whose base
 * arrives in R0. It gives up on that record unless the record's bytes at offsets 10 and 11 are
 * nonzero and its bytes at 8 and 16 are zero. If the record passes, the attempt draws a start tile
 * inside the record's bounds and a direction, then walks outward to a suitable tile. From there it
 * steps tile by tile, giving each tile a low-two-bit type of 1 and changing direction by +2 or -2
 * after each randomly drawn segment length. GenerateExtraHallways builds the stack frame, keeps
 * the attempt counter and runs the attempts. RunExtraHallwayAttempt performs one attempt, and the
 * file-local helpers supply condition flags, event polling and unwind checks.
 */
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void GenerateExtraHallways(LibRecomp.RecompContext ctx)
        {
            // Clears bit 0 of the link register so the caller's return address can be compared
            // with the address popped at the end. Bit 0 only marks the instruction mode and is not
            // part of the address.
            uint returnAddress = ctx.R14 & ~1u;
            // Charges the fetch cost of the entry instructions up front. The SequentialSaving
            // calls below subtract the saving reported for each block of back-to-back stores or
            // loads.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 3, 3, 3, 0);
            // Lets any due scheduler event run before the function touches memory. The same cycle
            // check is repeated at the head of most loops below.
            ExtraHallwayHelpers.PollEvents(ctx);
            uint stack = ctx.R13;
            // Pushes R4-R7 and the link register as five words, lowest register at the lowest
            // address. R13 is lowered by 20 only afterwards, so the saved block ends up at the new
            // stack top.
            uint saveArea = stack - 20u;
            AGBModern.Memory.Write32(saveArea, ctx.R4);
            AGBModern.Memory.Write32(saveArea + 4u, ctx.R5);
            AGBModern.Memory.Write32(saveArea + 8u, ctx.R6);
            AGBModern.Memory.Write32(saveArea + 12u, ctx.R7);
            AGBModern.Memory.Write32(saveArea + 16u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(saveArea, 5);
            ctx.R13 = stack - 20u;
            // The body overwrites R8-R10, so their values are moved into R5-R7 and saved as a
            // second three-word block. The epilogue pops that block into R3-R5 and copies it back.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            stack = ctx.R13;
            saveArea = stack - 12u;
            AGBModern.Memory.Write32(saveArea, ctx.R5);
            AGBModern.Memory.Write32(saveArea + 4u, ctx.R6);
            AGBModern.Memory.Write32(saveArea + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(saveArea, 3);
            ctx.R13 = stack - 12u;
            // Reserves 32 bytes of locals. The four incoming argument registers R0-R3 go to
            // sp+0..12. The attempt body later uses sp+16 as a countdown, sp+20 as a write flag,
            // sp+24 as the attempt counter and sp+28 as a scratch word.
            ctx.R13 -= 32u;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R1);
            AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R2);
            AGBModern.Memory.Write32(ctx.R13 + 12u, ctx.R3);
            // R3 is the attempt count. A count of zero skips straight to the epilogue.
            ExtraHallwayHelpers.Compare(ctx, ctx.R3, 0u);
            if (!ctx.Z)
            {
                // Each arm of a branch adds its own ROMFetch cost, so the total charged to the
                // scheduler depends on the path taken, not just on the work done.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R5 becomes the attempt counter, starting at 0. Attempts run only when 0 < R3 as
                // signed values, which is the N != V test after 0 - R3. So a count such as
                // 0xFFFFFFFF (-1) also runs no attempts.
                ctx.R5 = 0u;
                ExtraHallwayHelpers.Compare(ctx, ctx.R5, ctx.R3);
                if (ctx.N != ctx.V)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Each pass of this loop is one attempt. RunExtraHallwayAttempt increments R5
                    // and stores it at sp+24 before any of its rejection exits, so rejected
                    // attempts count toward the total too.
                    while (true)
                    {
                        // False means a callee left the runtime unwinding and TryResumeAt refused
                        // the resume point. The frame is then abandoned without the epilogue:
                        // neither R8-R10 nor R13 is restored here.
                        if (!RunExtraHallwayAttempt(ctx))
                        {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // The counter is reloaded from sp+24 because the attempt body reuses R5
                        // for other values. The loop ends once counter >= count as signed values.
                        // For example, a count of 3 runs attempts that leave the counter at 1, 2
                        // and 3, stopping after the third.
                        ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 24u, 1116029573u);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 12u, 3657488896u);
                        ExtraHallwayHelpers.Compare(ctx, ctx.R5, ctx.R0);
                        // N == V after counter - count is the signed "greater or equal" condition
                        // that ends the loop.
                        if (ctx.N == ctx.V)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else
                {
                    // The count was zero or negative: no attempt runs, and only the cost of the
                    // skipped path is charged.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Epilogue: drops the 32 bytes of locals, then pops the two saved blocks in the
            // reverse order of the pushes at entry.
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 += 32u;
            uint restoreArea = ctx.R13;
            // The three words saved from R8-R10 come back through R3-R5 and are copied to R8-R10.
            // This mirrors the save, which went through R5-R7.
            ctx.R3 = AGBModern.Memory.Read32(restoreArea, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(restoreArea + 4u, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(restoreArea + 8u, 1184974497u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(restoreArea, 3);
            ctx.R13 = restoreArea + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            restoreArea = ctx.R13;
            // Restores R4-R7 from the first saved block. That leaves the word saved from the link
            // register at the new stack top.
            ctx.R4 = AGBModern.Memory.Read32(restoreArea, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(restoreArea + 4u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(restoreArea + 8u, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(restoreArea + 12u, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(restoreArea, 4);
            ctx.R13 = restoreArea + 16u;
            restoreArea = ctx.R13;
            // The word pushed from R14 at entry is popped into R0 and used as the return target.
            // R13 ends four bytes higher than its value at entry minus the frame, which means it
            // is fully restored.
            ctx.R0 = AGBModern.Memory.Read32(restoreArea, 0u);
            ctx.R13 = restoreArea + 4u;
            uint ret = ctx.R0;
            // Charges the cost of the return branch. Bit 0 of the target is passed to JumpCycles
            // as the mode flag.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ret, (ret & 1u) != 0u);
            // When the popped address, with bit 0 cleared, matches the caller's link register, the
            // method simply returns to the calling C# frame. Any other value is handled as an
            // indirect jump.
            if ((ret & ~1u) != returnAddress)
            {
                // One unsigned subtraction tests 0x0804CBEE <= target < 0x0804D024, because
                // targets below the start wrap to large values. That range holds every resume
                // address used in this file. A return into it raises JumpError, and any other
                // target goes to IndirectJump.
                if ((ret & ~1u) - 0x0804CBEEu < 0x436u)
                {
                    throw LibRecomp.Recomp.JumpError("GenerateExtraHallways", 0x0804D014u, ret);
                }
                LibRecomp.Recomp.IndirectJump(ctx, ret);
            }
        }

        /// <summary>
        /// Runs one attempt of the hallway loop. Returns false when the call stack
        /// is unwinding and execution must not resume in this function.
        /// </summary>
        private static bool RunExtraHallwayAttempt(LibRecomp.RecompContext ctx)
        {
            // Register roles for the rest of the attempt: R9 and R10 hold the two random indices
            // until they are reused. R7 and R6 are the current tile coordinates, passed to every
            // GetTile call as R0 = R7 and R1 = R6. R8 is the direction index.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ExtraHallwayHelpers.PollEvents(ctx);
            // Draws R9 with DungeonRandInt, passing the limit saved from the caller's R1 at sp+4.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 4u, 4202101366u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Before each call, R14 is set to the return point with bit 0 set, as a
            // branch-with-link would leave it.
            ctx.R14 = 0x0804CC15u;
            Funcs.DungeonRandInt(ctx);
            // After every call, MustUnwind is asked about the address one below the R14 value
            // (0x0804CC15 gives 0x0804CC14). Returning false passes the unwind up to
            // GenerateExtraHallways.
            if (ExtraHallwayHelpers.MustUnwind(0x0804CC14u))
            {
                return false;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R9 = ctx.R0;
            // Draws R10 the same way, using the limit saved from the caller's R2 at sp+8.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 8u, 4201839218u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804CC1Du;
            Funcs.DungeonRandInt(ctx);
            if (ExtraHallwayHelpers.MustUnwind(0x0804CC1Cu))
            {
                return false;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(8, 1, 3, 0, 2);
            ctx.R10 = ctx.R0;
            // Computes the record address as base + R9*480 + R10*32. R9*16 - R9 gives R9*15, and
            // shifting that left by 5 gives R9*480; R10 << 5 gives R10*32. For R9 = 2 and R10 = 3
            // the address is base + 960 + 96 = base + 1056.
            ctx.R0 <<= 5;
            ctx.R2 = ctx.R9;
            ctx.R1 = ctx.R2 << 4;
            ctx.R1 -= ctx.R2;
            ctx.R1 <<= 5;
            ctx.R3 = LibRecomp.Loads.Word(ctx.R13, 407115844u);
            ctx.R1 += ctx.R3;
            ctx.R4 = ctx.R0 + ctx.R1;
            // The record is rejected, with the method returning true so the caller moves on to the
            // next attempt, unless its byte at offset 10 is nonzero. The next checks require byte
            // 11 nonzero and bytes 8 and 16 zero.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 10u, 2500236550u);
            // Counts this attempt. The count is stored at once because R5 is overwritten below and
            // GenerateExtraHallways reloads it from sp+24.
            ctx.R5 += 1u;
            AGBModern.Memory.Write32(ctx.R13 + 24u, ctx.R5);
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 11u, 3506491648u);
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The test is inverted here: a nonzero byte at offset 8 rejects the record.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 8u, 3489714176u);
            ctx.Z = ctx.R0 == 0u;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A nonzero byte at offset 16 also rejects the record. The C and V writes only
            // reproduce the flag state of the compare and are not tested before the next flag
            // update.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 16u, 3489714176u);
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 3, 0, 2);
            // R7 is drawn with DungeonRandRange from the record's signed halfwords at offsets 0
            // and 4, passed in R0 and R1. R6 is drawn the same way from the halfwords at offsets 2
            // and 6.
            ctx.R1 = 0u;
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
            // MoveWithFlags loads the offset and updates N and Z as a flag-setting move would. The
            // returned value is what matters here.
            ctx.R2 = ExtraHallwayHelpers.MoveWithFlags(ctx, 4u);
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 4200594015u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804CC5Fu;
            Funcs.DungeonRandRange(ctx);
            if (ExtraHallwayHelpers.MustUnwind(0x0804CC5Eu))
            {
                return false;
            }
            // C and V are cleared to match the flag effect of the instructions this path models.
            // No branch reads them before they are set again.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 3, 0, 2);
            ctx.C = false;
            ctx.V = false;
            ctx.R7 = ctx.R0;
            ctx.R3 = 2u;
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R3, 1587633825u);
            ctx.R2 = ExtraHallwayHelpers.MoveWithFlags(ctx, 6u);
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 4200135256u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804CC6Du;
            Funcs.DungeonRandRange(ctx);
            if (ExtraHallwayHelpers.MustUnwind(0x0804CC6Cu))
            {
                return false;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.C = false;
            ctx.V = false;
            ctx.R6 = ctx.R0;
            // Direction index: DungeonRandInt(4) is doubled, so R8 is even. Each later step reads
            // the signed halfword pair at 0x080F4448 + R8*4, adding the first value to R7 and the
            // second to R6.
            ctx.R0 = ExtraHallwayHelpers.MoveWithFlags(ctx, 4u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804CC75u;
            Funcs.DungeonRandInt(ctx);
            if (ExtraHallwayHelpers.MustUnwind(0x0804CC74u))
            {
                return false;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 1);
            ctx.R0 <<= 1;
            ctx.R8 = ctx.R0;
            // R1 = (sp+8 limit) - 1 and R0 = (sp+4 limit) - 1 are the upper bounds checked against
            // R10 and R9. Setting sp+16 = 2 makes the loop below run three times: the countdown
            // goes 2, 1, 0, and reaching -1 stops it.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 8u, 587342594u);
            ctx.R1 -= 1u;
            ctx.R3 = 2u;
            AGBModern.Memory.Write32(ctx.R13 + 16u, ctx.R3);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 4u, 1178748482u);
            ctx.R0 -= 1u;
            // Turns the direction away from the record's edges, all compares signed. Direction 0
            // becomes 2 when R10 >= R1; 2 becomes 4 when R9 >= R0; 4 becomes 6 when R10 <= 0; 6
            // becomes 0 when R9 <= 0. One pass can only move forward along that chain, so three
            // passes let a change wrap around. For example, R8 = 6 with R9 = 0 and R10 at its
            // bound goes 6→0 in the first pass and 0→2 in the second.
            while (true)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ExtraHallwayHelpers.PollEvents(ctx);
                ctx.R2 = ctx.R8;
                ctx.Z = ctx.R2 == 0u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Signed R10 < R1 is N != V for R10 - R1. SubtractOverflows supplies V,
                    // because the sign of the difference alone is wrong when the subtraction
                    // overflows.
                    ctx.N = (int)(ctx.R10 - ctx.R1) < 0;
                    ctx.V = ExtraHallwayHelpers.SubtractOverflows(ctx.R10, ctx.R1);
                    if (ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R3 = 2u;
                        ctx.R8 = ctx.R3;
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = ctx.R8;
                ctx.Z = ctx.R2 == 2u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = (int)(ctx.R9 - ctx.R0) < 0;
                    ctx.V = ExtraHallwayHelpers.SubtractOverflows(ctx.R9, ctx.R0);
                    if (ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R3 = 4u;
                        ctx.R8 = ctx.R3;
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = ctx.R8;
                ctx.Z = ctx.R2 == 4u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = ctx.R10;
                    // For directions 4 and 6 the test is "greater than zero" (not Z and N == V). A
                    // coordinate of 0 or below forces the next direction.
                    ExtraHallwayHelpers.CompareSigned(ctx, ctx.R3, 0u);
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R2 = 6u;
                        ctx.R8 = ctx.R2;
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = ctx.R8;
                ctx.Z = ctx.R3 == 6u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R2 = ctx.R9;
                    ExtraHallwayHelpers.CompareSigned(ctx, ctx.R2, 0u);
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R3 = 0u;
                        ctx.R8 = ctx.R3;
                    }
                }
                // Counts sp+16 down and leaves the loop once the value turns negative.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 16u, 2449773060u);
                ctx.R2 -= 1u;
                AGBModern.Memory.Write32(ctx.R13 + 16u, ctx.R2);
                ctx.N = (int)ctx.R2 < 0;
                ctx.V = false;
                if (ctx.N != ctx.V)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Reads byte 9 of the start tile into R5. The first walk steps along the direction for
            // as long as each tile's byte 9 equals this value.
            ctx.R0 = ctx.R7;
            ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R6, 0u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804CCD3u;
            Funcs.GetTile(ctx);
            if (ExtraHallwayHelpers.MustUnwind(0x0804CCD2u))
            {
                return false;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R5 = AGBModern.Memory.Read8(ctx.R0 + 9u, 1178814019u);
            // R4 points at the pair for the current direction. The pointer is computed once,
            // because R8 does not change inside the two walks.
            ctx.R1 = 0x080F4448u;
            ctx.R3 = ctx.R8;
            ctx.R0 = ctx.R3 << 2;
            ctx.R4 = ctx.R0 + ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // GetTile is queried at the top of each pass with the updated coordinates. The loop
            // stops at the first tile whose byte 9 differs, and R7 and R6 are left on that tile.
            while (true)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R7;
                ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R6, 0u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804CCF9u;
                Funcs.GetTile(ctx);
                if (ExtraHallwayHelpers.MustUnwind(0x0804CCF8u))
                {
                    return false;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 9u, 3505574130u);
                ctx.Z = ctx.R5 == ctx.R0;
                if (!ctx.Z)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                ExtraHallwayHelpers.PollEvents(ctx);
                ctx.R1 = 0u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R1, 570565122u);
                ctx.R7 += ctx.R0;
                ctx.R2 = 2u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 473439288u);
                ctx.R6 += ctx.R0;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R1 = 0x080F4448u;
            ctx.R3 = ctx.R8;
            ctx.R0 = ctx.R3 << 2;
            ctx.R4 = ctx.R0 + ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Second walk: keeps stepping while the low two bits of the tile's halfword equal 1.
            // R7 and R6 end on the first tile of another type.
            while (true)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R7;
                ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R6, 0u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804CD21u;
                Funcs.GetTile(ctx);
                if (ExtraHallwayHelpers.MustUnwind(0x0804CD20u))
                {
                    return false;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // Each tile's halfword is read at the address GetTile returns. Its low two bits,
                // isolated with the mask 3, serve as the tile type throughout the rest of the
                // attempt.
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 472390696u);
                ctx.R5 = 3u;
                ctx.R0 = ctx.R5;
                ctx.R0 &= ctx.R1;
                ctx.Z = ctx.R0 == 1u;
                if (!ctx.Z)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                ExtraHallwayHelpers.PollEvents(ctx);
                ctx.R1 = 0u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R1, 570565122u);
                ctx.R7 += ctx.R0;
                ctx.R2 = 2u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 473439288u);
                ctx.R6 += ctx.R0;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R7;
            ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R6, 0u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804CD35u;
            Funcs.GetTile(ctx);
            if (ExtraHallwayHelpers.MustUnwind(0x0804CD34u))
            {
                return false;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 1074282504u);
            // R5 still holds the mask 3 from the loop. A tile whose type is 2 ends the attempt
            // here.
            ctx.R0 = ctx.R5;
            ctx.R0 &= ctx.R1;
            ctx.Z = ctx.R0 == 2u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Checks the 5x5 window R7-2..R7+2 by R6-2..R6+2 and sets R3 to 1 if any cell lies
            // outside 0..55 in the first coordinate or 0..31 in the second. Only the coordinates
            // are tested; no tile in the window is read.
            ctx.R3 = 0u;
            ctx.R2 = ctx.R7 - 2u;
            ctx.R4 = ctx.R7 + 2u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            while (true)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The loop stops when R2 > R4 as signed values, so both ends of the range are
                // included.
                ExtraHallwayHelpers.CompareSigned(ctx, ctx.R2, ctx.R4);
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R6 - 2u;
                ctx.R1 = ctx.R6 + 2u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                while (true)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ExtraHallwayHelpers.CompareSigned(ctx, ctx.R0, ctx.R1);
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The first coordinate uses an unsigned compare, so a negative value such as
                    // -1 (0xFFFFFFFF) counts as beyond 55. The second coordinate is tested for
                    // sign and for being above 31 separately.
                    ctx.Z = ctx.R2 == 55u;
                    ctx.C = ctx.R2 >= 55u;
                    if (ctx.C && !ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.V = false;
                        if (ctx.N != ctx.V)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ExtraHallwayHelpers.CompareSigned(ctx, ctx.R0, 31u);
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ExtraHallwayHelpers.PollEvents(ctx);
                                // The cell is in range, so the inner coordinate advances. The
                                // inner loop ends normally once R0 passes R1, with R3 still 0.
                                ctx.R0 += 1u;
                                continue;
                            }
                        }
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R3 = 1u;
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // An out-of-range cell also breaks the outer loop. Otherwise R2 moves to the next
                // column.
                ctx.Z = ctx.R3 == 0u;
                if (!ctx.Z)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ExtraHallwayHelpers.PollEvents(ctx);
                ctx.R2 += 1u;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R3 = 1 means the window crossed a bound, which ends the attempt.
            ctx.Z = ctx.R3 == 0u;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(8, 2, 5, 0, 3);
            // Looks at the neighbour in direction (R8 + 2) & 6 and ends the attempt if its type is
            // 1. For R8 = 6 this gives 8 & 6 = 0, so the index wraps within 0, 2, 4, 6.
            ctx.R2 = 0x080F4448u;
            ctx.R1 = ctx.R8;
            ctx.R1 += 2u;
            ctx.R4 = 6u;
            ctx.R1 &= ctx.R4;
            ctx.R1 <<= 2;
            ctx.R1 += ctx.R2;
            ctx.R3 = 0u;
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R3, 1590255305u);
            ctx.R3 = 2u;
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R3, 410065009u);
            ctx.R0 = ctx.R7 + ctx.R0;
            ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R6, ctx.R1);
            // The table base is parked at sp+28 across GetTile and reloaded into R2 afterwards for
            // the second neighbour lookup.
            AGBModern.Memory.Write32(ctx.R13 + 28u, ctx.R2);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804CD93u;
            Funcs.GetTile(ctx);
            if (ExtraHallwayHelpers.MustUnwind(0x0804CD92u))
            {
                return false;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 472390696u);
            ctx.R5 = 3u;
            ctx.R0 = ctx.R5;
            ctx.R0 &= ctx.R1;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 28u, 3506491648u);
            ctx.Z = ctx.R0 == 1u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(9, 0, 2, 0, 2);
            // Same test for the other side, direction (R8 - 2) & 6. For R8 = 0, 0 - 2 is
            // 0xFFFFFFFE, and & 6 gives 6.
            ctx.R1 = ctx.R8;
            ctx.R1 -= 2u;
            ctx.R1 &= ctx.R4;
            ctx.R1 <<= 2;
            ctx.R1 += ctx.R2;
            ctx.R2 = 0u;
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 1590255305u);
            ctx.R3 = 2u;
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R3, 410065009u);
            ctx.R0 = ctx.R7 + ctx.R0;
            ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R6, ctx.R1);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804CDBDu;
            Funcs.GetTile(ctx);
            if (ExtraHallwayHelpers.MustUnwind(0x0804CDBCu))
            {
                return false;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 1074282504u);
            ctx.R0 = ctx.R5;
            ctx.R0 &= ctx.R1;
            // Only Z decides the branch. C and V reproduce the compare's flags for fidelity.
            ctx.Z = ctx.R0 == 1u;
            ctx.C = ctx.R0 >= 1u;
            ctx.V = ExtraHallwayHelpers.SubtractOverflows(ctx.R0, 1u);
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Segment length: DungeonRandInt(3) + 3 is stored at sp+16 as the number of written
            // steps before the next turn.
            ctx.R0 = ExtraHallwayHelpers.MoveWithFlags(ctx, 3u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804CDCFu;
            Funcs.DungeonRandInt(ctx);
            if (ExtraHallwayHelpers.MustUnwind(0x0804CDCEu))
            {
                return false;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            ctx.R0 += 3u;
            AGBModern.Memory.Write32(ctx.R13 + 16u, ctx.R0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each pass handles the tile at (R7, R6): it may write that tile, checks both side
            // neighbours, counts down the segment, may turn, and then steps once. Any return true
            // here ends the attempt, and GenerateExtraHallways moves on.
            while (true)
            {
                bool keepDigging = false;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The run stops if R7 is outside 2..54 or R6 is outside 2..30. These are signed
                // tests, and they keep the 2x2 corner checks below at least one tile inside the
                // bounds used earlier.
                ExtraHallwayHelpers.CompareSigned(ctx, ctx.R7, 1u);
                if (ctx.Z || ctx.N != ctx.V)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ExtraHallwayHelpers.CompareSigned(ctx, ctx.R6, 1u);
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ExtraHallwayHelpers.CompareSigned(ctx, ctx.R7, 54u);
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ExtraHallwayHelpers.CompareSigned(ctx, ctx.R6, 30u);
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R7;
                                ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R6, 0u);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0804CFEDu;
                                Funcs.GetTile(ctx);
                                if (ExtraHallwayHelpers.MustUnwind(0x0804CFECu))
                                {
                                    return false;
                                }
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                                // The run also stops on reaching a tile that is already type 1.
                                // keepDigging is set only when the type differs.
                                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 1184515738u);
                                // R10 is set to the mask 3 here and reused by the corner checks
                                // below until it is replaced by 6.
                                ctx.R3 = 3u;
                                ctx.R10 = ctx.R3;
                                ctx.R0 = ctx.R10;
                                ctx.R0 &= ctx.R1;
                                ctx.Z = ctx.R0 == 1u;
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    keepDigging = true;
                                }
                            }
                        }
                    }
                }
                if (!keepDigging)
                {
                    return true;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ExtraHallwayHelpers.PollEvents(ctx);
                ctx.R0 = ctx.R7;
                ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R6, 0u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804CDE1u;
                Funcs.GetTile(ctx);
                if (ExtraHallwayHelpers.MustUnwind(0x0804CDE0u))
                {
                    return false;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 1074282504u);
                // A tile with bit 4 (value 16) set in its halfword also ends the attempt.
                ctx.R0 = 16u;
                ctx.R0 &= ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // sp+20 starts at 1 and is cleared whenever the current tile would complete a 2x2
                // square of type-1 tiles with three neighbours. The tile is written only if the
                // flag is still nonzero after all four corner tests.
                ctx.R0 = 1u;
                AGBModern.Memory.Write32(ctx.R13 + 20u, ctx.R0);
                // Corner (+1, +1): tests (R7+1, R6), then (R7+1, R6+1), then (R7, R6+1). Each test
                // runs only if the previous tile was type 1.
                ctx.R4 = ctx.R7 + 1u;
                ctx.R0 = ctx.R4;
                ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R6, 0u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804CDFBu;
                Funcs.GetTile(ctx);
                if (ExtraHallwayHelpers.MustUnwind(0x0804CDFAu))
                {
                    return false;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 1074282504u);
                ctx.R0 = ctx.R10;
                ctx.R0 &= ctx.R1;
                // R9 keeps R7 + 1 for the (+1, -1) corner, because R4 is overwritten inside this
                // branch.
                ctx.R9 = ctx.R4;
                ctx.Z = ctx.R0 == 1u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R5 = ctx.R6 + 1u;
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R5, 0u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0804CE11u;
                    Funcs.GetTile(ctx);
                    if (ExtraHallwayHelpers.MustUnwind(0x0804CE10u))
                    {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0, 1074020356u);
                    ctx.R4 = ctx.R10;
                    ctx.R4 &= ctx.R0;
                    ctx.Z = ctx.R4 == 1u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R7;
                        ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R5, 0u);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0804CE23u;
                        Funcs.GetTile(ctx);
                        if (ExtraHallwayHelpers.MustUnwind(0x0804CE22u))
                        {
                            return false;
                        }
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                        // Sets the flag without a branch. R4 is 1 here, so R0 = type ^ 1 is 0
                        // exactly when the third tile is type 1. Then (-R0 | R0) >> 31 maps 0 to 0
                        // and any nonzero value to 1. For example, type 1 stores 0; type 2 gives
                        // 3, and -3 | 3 = 0xFFFFFFFF, which shifts to 1.
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0, 1074282504u);
                        ctx.R1 = ctx.R10;
                        ctx.R0 &= ctx.R1;
                        ctx.R0 ^= ctx.R4;
                        ctx.R1 = 0u - ctx.R0;
                        ctx.R1 |= ctx.R0;
                        ctx.R1 >>= 31;
                        AGBModern.Memory.Write32(ctx.R13 + 20u, ctx.R1);
                    }
                }
                // Corner (+1, -1): tests (R7+1, R6), then (R7+1, R6-1), then (R7, R6-1). The flag
                // is cleared only if all three tiles are type 1.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R6, 0u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804CE3Bu;
                Funcs.GetTile(ctx);
                if (ExtraHallwayHelpers.MustUnwind(0x0804CE3Au))
                {
                    return false;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 472390696u);
                ctx.R5 = 3u;
                ctx.R0 = ctx.R5;
                ctx.R0 &= ctx.R1;
                ctx.Z = ctx.R0 == 1u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R4 = ctx.R6 - 1u;
                    ctx.R0 = ctx.R9;
                    ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R4, 0u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0804CE51u;
                    Funcs.GetTile(ctx);
                    if (ExtraHallwayHelpers.MustUnwind(0x0804CE50u))
                    {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 1074282504u);
                    ctx.R0 = ctx.R5;
                    ctx.R0 &= ctx.R1;
                    ctx.Z = ctx.R0 == 1u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R7;
                        ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R4, 0u);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0804CE63u;
                        Funcs.GetTile(ctx);
                        if (ExtraHallwayHelpers.MustUnwind(0x0804CE62u))
                        {
                            return false;
                        }
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 1074282504u);
                        ctx.R0 = ctx.R5;
                        ctx.R0 &= ctx.R1;
                        ctx.Z = ctx.R0 == 1u;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R2 = 0u;
                            AGBModern.Memory.Write32(ctx.R13 + 20u, ctx.R2);
                        }
                    }
                }
                // Corner (-1, +1), using R4 = R7 - 1. The mask 3 is saved at sp+28 across each
                // GetTile call and reloaded before the test.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 = ctx.R7 - 1u;
                ctx.R0 = ctx.R4;
                ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R6, 0u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804CE7Bu;
                Funcs.GetTile(ctx);
                if (ExtraHallwayHelpers.MustUnwind(0x0804CE7Au))
                {
                    return false;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 470817808u);
                ctx.R2 = 3u;
                ctx.R0 = ctx.R2;
                ctx.R0 &= ctx.R1;
                ctx.Z = ctx.R0 == 1u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 0, 0);
                    ctx.R5 = ctx.R6 + 1u;
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R5, 0u);
                    AGBModern.Memory.Write32(ctx.R13 + 28u, ctx.R2);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0804CE93u;
                    Funcs.GetTile(ctx);
                    if (ExtraHallwayHelpers.MustUnwind(0x0804CE92u))
                    {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 470817808u);
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 28u, 1074282504u);
                    ctx.R0 = ctx.R2;
                    ctx.R0 &= ctx.R1;
                    ctx.Z = ctx.R0 == 1u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R7;
                        ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R5, 0u);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0804CEA7u;
                        Funcs.GetTile(ctx);
                        if (ExtraHallwayHelpers.MustUnwind(0x0804CEA6u))
                        {
                            return false;
                        }
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                        ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 470817808u);
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 28u, 1074282504u);
                        ctx.R0 = ctx.R2;
                        ctx.R0 &= ctx.R1;
                        ctx.Z = ctx.R0 == 1u;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R3 = 0u;
                            AGBModern.Memory.Write32(ctx.R13 + 20u, ctx.R3);
                        }
                    }
                }
                // Corner (-1, -1): tests (R7-1, R6), then (R7-1, R6-1), then (R7, R6-1). R4 still
                // holds R7 - 1 from the previous corner.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R6, 0u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804CEBFu;
                Funcs.GetTile(ctx);
                if (ExtraHallwayHelpers.MustUnwind(0x0804CEBEu))
                {
                    return false;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 470817808u);
                ctx.R2 = 3u;
                ctx.R0 = ctx.R2;
                ctx.R0 &= ctx.R1;
                ctx.Z = ctx.R0 == 1u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 0, 0);
                    ctx.R5 = ctx.R6 - 1u;
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R5, 0u);
                    AGBModern.Memory.Write32(ctx.R13 + 28u, ctx.R2);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0804CED7u;
                    Funcs.GetTile(ctx);
                    if (ExtraHallwayHelpers.MustUnwind(0x0804CED6u))
                    {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 470817808u);
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 28u, 1074282504u);
                    ctx.R0 = ctx.R2;
                    ctx.R0 &= ctx.R1;
                    ctx.Z = ctx.R0 == 1u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R7;
                        ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R5, 0u);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0804CEEBu;
                        Funcs.GetTile(ctx);
                        if (ExtraHallwayHelpers.MustUnwind(0x0804CEEAu))
                        {
                            return false;
                        }
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                        ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 470817808u);
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 28u, 1074282504u);
                        ctx.R0 = ctx.R2;
                        ctx.R0 &= ctx.R1;
                        ctx.Z = ctx.R0 == 1u;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R0 = 0u;
                            AGBModern.Memory.Write32(ctx.R13 + 20u, ctx.R0);
                        }
                    }
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A nonzero sp+20 means no 2x2 square would form. The tile is then fetched through
                // GetTileMut and its low two bits are replaced with 1, keeping the other bits; for
                // example, 0x0012 becomes 0x0011.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 20u, 3490369546u);
                ctx.Z = ctx.R1 == 0u;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R7;
                    ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R6, 0u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0804CF09u;
                    Funcs.GetTileMut(ctx);
                    if (ExtraHallwayHelpers.MustUnwind(0x0804CF08u))
                    {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 2, 1, 1, 1);
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 471473178u);
                    ctx.R3 = 0xFFFCu;
                    ctx.R2 = ctx.R3;
                    ctx.R1 &= ctx.R2;
                    ctx.R2 = 1u;
                    ctx.R1 |= ctx.R2;
                    AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                }
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(12, 2, 5, 0, 3);
                // After the possible write, both side neighbours, in directions (R8+2)&6 and
                // (R8-2)&6, are checked again, and a type-1 neighbour ends the attempt. R9 keeps
                // R8 + 2 and R4 keeps R8 - 2 for a possible turn, and R10 becomes the mask 6.
                ctx.R2 = 0x080F4448u;
                ctx.R0 = 2u;
                ctx.R0 += ctx.R8;
                ctx.R9 = ctx.R0;
                ctx.R1 = 6u;
                ctx.R10 = ctx.R1;
                ctx.R1 = ctx.R9;
                ctx.R3 = ctx.R10;
                ctx.R1 &= ctx.R3;
                ctx.R1 <<= 2;
                ctx.R1 += ctx.R2;
                ctx.R3 = 0u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R3, 1590255305u);
                ctx.R3 = 2u;
                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R3, 410065009u);
                ctx.R0 = ctx.R7 + ctx.R0;
                ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R6, ctx.R1);
                AGBModern.Memory.Write32(ctx.R13 + 28u, ctx.R2);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804CF3Fu;
                Funcs.GetTile(ctx);
                if (ExtraHallwayHelpers.MustUnwind(0x0804CF3Eu))
                {
                    return false;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 472390696u);
                ctx.R5 = 3u;
                ctx.R0 = ctx.R5;
                ctx.R0 &= ctx.R1;
                // The table base comes back from sp+28 for the second side lookup, because R2 was
                // used to hold the call's address arithmetic.
                ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 28u, 3495415895u);
                ctx.Z = ctx.R0 == 1u;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(11, 0, 2, 0, 2);
                ctx.R4 = ctx.R8;
                ctx.R4 -= 2u;
                ctx.R1 = ctx.R4;
                ctx.R0 = ctx.R10;
                ctx.R1 &= ctx.R0;
                ctx.R1 <<= 2;
                ctx.R1 += ctx.R2;
                ctx.R2 = 0u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 1590255305u);
                ctx.R3 = 2u;
                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R3, 410065009u);
                ctx.R0 = ctx.R7 + ctx.R0;
                ctx.R1 = ExtraHallwayHelpers.AddWithFlags(ctx, ctx.R6, ctx.R1);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804CF6Bu;
                Funcs.GetTile(ctx);
                if (ExtraHallwayHelpers.MustUnwind(0x0804CF6Au))
                {
                    return false;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 1074282504u);
                ctx.R0 = ctx.R5;
                ctx.R0 &= ctx.R1;
                ctx.Z = ctx.R0 == 1u;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // Counts down the segment. While the count is nonzero the direction stays the
                // same; at zero a new length is drawn and the direction turns.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 16u, 2416218116u);
                ctx.R0 -= 1u;
                AGBModern.Memory.Write32(ctx.R13 + 16u, ctx.R0);
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ExtraHallwayHelpers.MoveWithFlags(ctx, 3u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0804CF85u;
                    Funcs.DungeonRandInt(ctx);
                    if (ExtraHallwayHelpers.MustUnwind(0x0804CF84u))
                    {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    // The new segment length, DungeonRandInt(3) + 3, replaces the exhausted
                    // countdown at sp+16. The carry and overflow flags are set the way a
                    // flag-setting add would set them.
                    uint length = ctx.R0 + 3u;
                    ctx.C = length < ctx.R0;
                    ctx.V = ExtraHallwayHelpers.AddOverflows(ctx.R0, 3u);
                    ctx.R0 = length;
                    AGBModern.Memory.Write32(ctx.R13 + 16u, ctx.R0);
                    // Turn choice from DungeonRandInt(100). A result above 49 keeps R8 - 2, and a
                    // result of 49 or less takes R8 + 2. The mask 6 then wraps the index: 0 - 2
                    // becomes 6, and 6 + 2 becomes 0.
                    ctx.R0 = ExtraHallwayHelpers.MoveWithFlags(ctx, 100u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0804CF8Fu;
                    Funcs.DungeonRandInt(ctx);
                    if (ExtraHallwayHelpers.MustUnwind(0x0804CF8Eu))
                    {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R8 = ctx.R4;
                    ExtraHallwayHelpers.CompareSigned(ctx, ctx.R0, 49u);
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R8 = ctx.R9;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // R8 &= 6 keeps the new direction among 0, 2, 4 and 6, and the same value
                    // stays in R1 for the test below.
                    ctx.R1 = ctx.R8;
                    ctx.R2 = ctx.R10;
                    ctx.R1 &= ctx.R2;
                    ctx.R8 = ctx.R1;
                    // If R7 is above 31, the byte at 0x0202F1AE equals 1 and the new direction is
                    // 2, the attempt ends. The next block does the same for R7 above 47 with that
                    // byte equal to 2.
                    ExtraHallwayHelpers.CompareSigned(ctx, ctx.R7, 31u);
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R0 = 0x0202F1AEu;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3506557185u);
                        ctx.Z = ctx.R0 == 1u;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R1 == 2u;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                return true;
                            }
                        }
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ExtraHallwayHelpers.CompareSigned(ctx, ctx.R7, 47u);
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R0 = 0x0202F1AEu;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3506622722u);
                        ctx.Z = ctx.R0 == 2u;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R3 = ctx.R8;
                            ctx.Z = ctx.R3 == 2u;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                return true;
                            }
                        }
                    }
                }
                // Steps one tile along the current direction, using the table pair for R8. The
                // loop then repeats its bounds and tile checks at the new position.
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(5, 1, 3, 0, 3);
                ctx.R0 = 0x080F4448u;
                ctx.R2 = ctx.R8;
                ctx.R1 = ctx.R2 << 2;
                ctx.R1 += ctx.R0;
                ctx.R3 = 0u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R3, 570565122u);
                ctx.R7 += ctx.R0;
                ctx.R2 = 2u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 788606721u);
                ctx.R6 += ctx.R0;
            }
        }
    }
}

/// <summary>
/// File-local helpers shared by both methods. The flag helpers write the N, Z, C and V fields of
/// the context, the fields the branches above test. A helper that does not set C leaves it
/// unchanged.
/// </summary>
file static class ExtraHallwayHelpers
{
    /// <summary>
    /// Hands control to the runtime's event handler once the scheduler's cycle count reaches the
    /// next event time. Calling it at loop heads keeps long loops from running past due events.
    /// </summary>
    public static void PollEvents(LibRecomp.RecompContext ctx)
    {
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
        {
            LibRecomp.Recomp.HandleEvents(ctx);
        }
    }

    /// <summary>
    /// True only while the runtime is unwinding and TryResumeAt refuses the given address. When not
    /// unwinding, &amp;&amp; short-circuits, so TryResumeAt is never called and the result is
    /// false.
    /// </summary>
    public static bool MustUnwind(uint resumeAddress)
    {
        return LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(resumeAddress);
    }

    /// <summary>
    /// Returns the value unchanged and sets N from bit 31 and Z for zero. C and V keep their
    /// previous values.
    /// </summary>
    public static uint MoveWithFlags(LibRecomp.RecompContext ctx, uint value)
    {
        ctx.N = (int)value < 0;
        ctx.Z = value == 0u;
        return value;
    }

    /// <summary>
    /// 32-bit add with flags. C is the unsigned carry, meaning the wrapped sum is below the left
    /// operand; V is signed overflow, meaning both operands differ in sign from the result. For
    /// example, 0xFFFFFFFF + 1 gives 0 with Z and C set, and 0x7FFFFFFF + 1 gives 0x80000000 with N
    /// and V set.
    /// </summary>
    public static uint AddWithFlags(LibRecomp.RecompContext ctx, uint left, uint right)
    {
        uint result = left + right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0u;
        ctx.C = result < left;
        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
        return result;
    }

    /// <summary>
    /// Subtract-style compare. C means left &gt;= right unsigned, and V is signed overflow. Callers
    /// test N != V for signed less-than and !Z &amp;&amp; N == V for signed greater-than. For
    /// example, comparing 0 with 3 gives 0xFFFFFFFD with N set and V clear, so 0 &lt; 3.
    /// </summary>
    public static void Compare(LibRecomp.RecompContext ctx, uint left, uint right)
    {
        uint result = left - right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0u;
        ctx.C = left >= right;
        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
    }

    /// <summary>
    /// Same as Compare but leaves C untouched. It is used where only signed conditions follow.
    /// </summary>
    public static void CompareSigned(LibRecomp.RecompContext ctx, uint left, uint right)
    {
        uint result = left - right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0u;
        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
    }

    /// <summary>
    /// Signed overflow of left - right: set when the operands differ in sign and the result's sign
    /// differs from left's. For example, 0x80000000 - 1 = 0x7FFFFFFF overflows.
    /// </summary>
    public static bool SubtractOverflows(uint left, uint right)
    {
        uint result = left - right;
        return (int)((left ^ right) & (left ^ result)) < 0;
    }

    /// <summary>
    /// Signed overflow of left + right, the same V as AddWithFlags but without returning the sum.
    /// It is used where the carry is computed separately.
    /// </summary>
    public static bool AddOverflows(uint left, uint right)
    {
        uint result = left + right;
        return (int)((left ^ result) & (right ^ result)) < 0;
    }
}
