/*
 * Two routines that scan the same 20-slot table of entity pointers, working on a modeled CPU
 * register context, and pick out candidate targets for a thrown item. Both save R4–R7, R14 and
 * R8–R10 on the emulated stack and take the user entity in R0, two more arguments in R1 and R2,
 * and a byte flag in the low byte of R3. They then walk slots 0 through 19, skipping invalid
 * entries and the user itself. GetPossibleAIThrownItemDirections hands each visible target that
 * passes a treatment check to TargetThrownItem; GetPossibleAIArcItemTargets instead appends the
 * coordinates of nearby targets to a caller-supplied buffer and increments the count word at
 * 0x0203B440. As each block runs, its cycle cost is added to Scheduler.Cycles, and pending events
 * are serviced whenever the total reaches Scheduler.NextEvent.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Arguments: R0 is the user entity and R1 a mode value, where exactly 1 selects the second
        /// treatment query. R2 is passed through as TargetThrownItem's third argument, and the low
        /// byte of R3 goes on the stack as its fifth.
        /// </summary>
        public static void GetPossibleAIThrownItemDirections(RecompContext ctx)
        {
            // Bit 0 of the caller's R14 is cleared so the epilogue can compare the popped return
            // word against it without the mode bit affecting the match.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(11, 5, 4, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 as five words below SP, lowest register at the lowest address.
            // The SequentialSaving call that follows credits back the cost of back-to-back stores.
            uint stack = ctx.R13;
            uint ptr = stack - 20;
            Memory.Write32(ptr + 0, ctx.R4);
            Memory.Write32(ptr + 4, ctx.R5);
            Memory.Write32(ptr + 8, ctx.R6);
            Memory.Write32(ptr + 12, ctx.R7);
            Memory.Write32(ptr + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr, 5);
            ctx.R13 = stack - 20;
            // R8–R10 are staged through R5–R7 and pushed as a second 12-byte block. The epilogue
            // pops that block into R3–R5 and moves the values back into R8–R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint highStack = ctx.R13;
            uint highPtr = highStack - 12;
            Memory.Write32(highPtr + 0, ctx.R5);
            Memory.Write32(highPtr + 4, ctx.R6);
            Memory.Write32(highPtr + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPtr, 3);
            ctx.R13 = highStack - 12;
            // These extra 4 bytes are the slot for TargetThrownItem's fifth argument, written at
            // [SP] before each call. The frame is therefore 20 + 12 + 4 = 36 bytes, and the
            // epilogue drops this slot first.
            ctx.R13 = ctx.R13 - 4;
            // The arguments move into R5, R10, R9 and R8 because these registers are saved in the
            // frame and survive the calls made inside the loop.
            ctx.R5 = ctx.R0;
            ctx.R10 = ctx.R1;
            ctx.R9 = ctx.R2;
            // A left shift then a logical right shift by 24 keeps only the low byte of R3,
            // zero-extended; for example, 0x1234 becomes 0x34.
            ctx.R3 = ctx.R3 << 24;
            ctx.R3 = ctx.R3 >> 24;
            ctx.R8 = ctx.R3;
            // The word at 0x0203B440 is zeroed before the scan; the arc routine below uses that
            // same word as its running count of collected entries.
            ctx.R1 = 0x0203B440;
            ctx.R0 = 0;
            Memory.Write32(ctx.R1, ctx.R0);
            // Clears the 8 bytes from 0x0202F350 to 0x0202F357, walking downward from the highest
            // address.
            ctx.R1 = 0x0202F350;
            ctx.R2 = 0;
            ctx.R0 = ctx.R1 + 7;
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // The byte is written before the cursor moves, so the starting address start+7 is
                // cleared as well.
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = ctx.R0 - 1;
                uint cursor = ctx.R0;
                uint start = ctx.R1;
                uint remaining = cursor - start;
                ctx.N = (int)remaining < 0;
                ctx.V = (int)((cursor ^ start) & (cursor ^ remaining)) < 0;
                // N != V after cursor - start is a signed "less than". The loop therefore ends
                // once the cursor drops below start: after offset 0 is written the cursor is
                // start-1, giving 8 writes in total.
                if (ctx.N != ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R7 is the slot index and runs from 0 to 19.
            ctx.R7 = 0;
            while (true)
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Slot address = the word loaded from 0x0203B418, plus 0x135CC, plus index*4. For
                // example, index 3 reads the pointer at base+0x135D8.
                ctx.R0 = 0x0203B418;
                ctx.R0 = Loads.Word(ctx.R0, 1242515983u);
                ctx.R1 = ctx.R7 << 2;
                ctx.R2 = 0x135CC;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 4157732817u);
                // This is a flag-setting copy of the slot pointer into R0 for EntityIsValid.
                // Adding zero can never carry or overflow, so C and V always end up clear.
                uint entity = ctx.R4;
                uint entityAddend = 0;
                uint entitySum = entity + entityAddend;
                ctx.N = (int)entitySum < 0;
                ctx.Z = entitySum == 0;
                ctx.C = entitySum < entity;
                ctx.V = (int)((entity ^ entitySum) & (entityAddend ^ entitySum)) < 0;
                ctx.R0 = entitySum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each call first sets R14 to a return point. Afterwards, if an unwind is in
                // progress, execution resumes at that point minus one; if TryResumeAt fails, the
                // method returns immediately, leaving its stack frame in place.
                ctx.R14 = 134691359u;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134691358u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the returned R0 is tested: shifting left by 24 leaves zero
                // exactly when that byte is zero.
                ctx.R0 = ctx.R0 << 24;
                uint isValid = ctx.R0;
                ctx.Z = isValid == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // An entry equal to the user pointer in R5 is skipped, so the user is never
                    // considered as its own target.
                    uint sameEntity = ctx.R5 - ctx.R4;
                    ctx.Z = sameEntity == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R10;
                        uint modeCheck = ctx.R0 - 1;
                        ctx.Z = modeCheck == 0;
                        bool checkTarget;
                        // A mode value other than 1 takes this branch. For example, R10 = 1 gives
                        // 1 - 1 = 0 and goes to the else branch instead.
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            // Calls GetTreatmentBetweenMonsters(user, other, 0, 1); the other
                            // entity is kept only if the returned low byte is exactly 1.
                            ctx.R0 = ctx.R5;
                            uint enemy = ctx.R4;
                            uint enemyAddend = 0;
                            uint enemySum = enemy + enemyAddend;
                            ctx.C = enemySum < enemy;
                            ctx.V = (int)((enemy ^ enemySum) & (enemyAddend ^ enemySum)) < 0;
                            ctx.R1 = enemySum;
                            ctx.R2 = 0;
                            uint enemyTreatment = 1;
                            ctx.N = (int)enemyTreatment < 0;
                            ctx.Z = enemyTreatment == 0;
                            ctx.R3 = enemyTreatment;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134691425u;
                            Funcs.GetTreatmentBetweenMonsters(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134691424u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // The shift pair isolates the low byte before the compare with 1, so
                            // upper bits are ignored; for example, a result of 0x101 still passes.
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R0 = ctx.R0 >> 24;
                            uint treatmentCheck = ctx.R0 - 1;
                            ctx.Z = treatmentCheck == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                checkTarget = false;
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                // R6 = 1 becomes TargetThrownItem's fourth argument for targets
                                // accepted on this branch.
                                ctx.R6 = 1;
                                checkTarget = true;
                            }
                        }
                        else
                        {
                            // The mode-1 path issues the same query with a last argument of 0, and
                            // the other entity is kept only when the returned low byte is zero.
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            uint ally = ctx.R4;
                            uint allyAddend = 0;
                            uint allySum = ally + allyAddend;
                            ctx.C = allySum < ally;
                            ctx.V = (int)((ally ^ allySum) & (allyAddend ^ allySum)) < 0;
                            ctx.R1 = allySum;
                            ctx.R2 = 0;
                            uint allyTreatment = 0;
                            ctx.N = (int)allyTreatment < 0;
                            ctx.Z = allyTreatment == 0;
                            ctx.R3 = allyTreatment;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134691387u;
                            Funcs.GetTreatmentBetweenMonsters(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134691386u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            uint treatmentResult = ctx.R0;
                            ctx.Z = treatmentResult == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                checkTarget = false;
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // Targets accepted on this branch pass 3 as TargetThrownItem's
                                // fourth argument.
                                ctx.R6 = 3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                checkTarget = true;
                            }
                        }
                        // checkTarget merges the two treatment branches; R6 already holds the
                        // value set by whichever branch accepted the entity.
                        if (checkTarget)
                        {
                            // Calls CanSeeTarget(user, other); a zero low byte in the result drops
                            // the entity.
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            uint target = ctx.R4;
                            uint targetAddend = 0;
                            uint targetSum = target + targetAddend;
                            ctx.N = (int)targetSum < 0;
                            ctx.Z = targetSum == 0;
                            ctx.C = targetSum < target;
                            ctx.V = (int)((target ^ targetSum) & (targetAddend ^ targetSum)) < 0;
                            ctx.R1 = targetSum;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134691443u;
                            Funcs.CanSeeTarget(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134691442u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            uint canSee = ctx.R0;
                            ctx.Z = canSee == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                                // R8's byte is stored in the reserved slot at [SP] as the fifth
                                // argument, then R0–R3 are loaded with user, other, R9 and R6.
                                ctx.R2 = ctx.R8;
                                Memory.Write32(ctx.R13, ctx.R2);
                                ctx.R0 = ctx.R5;
                                ctx.R1 = ctx.R4;
                                ctx.R2 = ctx.R9;
                                uint treatment = ctx.R6;
                                uint treatmentAddend = 0;
                                uint treatmentSum = treatment + treatmentAddend;
                                ctx.N = (int)treatmentSum < 0;
                                ctx.Z = treatmentSum == 0;
                                ctx.C = treatmentSum < treatment;
                                ctx.V = (int)((treatment ^ treatmentSum) & (treatmentAddend ^ treatmentSum)) < 0;
                                ctx.R3 = treatmentSum;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134691465u;
                                Funcs.TargetThrownItem(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134691464u)) return;
                            }
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The index is incremented and the loop exits when it is signed-greater than 19.
                // At index 19 the difference is zero and the loop continues; at 20 the difference
                // is 1 and it exits, so exactly slots 0–19 are visited.
                ctx.R7 = ctx.R7 + 0x1;
                uint index = ctx.R7;
                uint limit = 19;
                uint difference = index - limit;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0;
                ctx.C = index >= limit;
                ctx.V = (int)((index ^ limit) & (index ^ difference)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Epilogue: drops the argument slot, pops three words into R3–R5 and moves them to
            // R8–R10, then pops R4–R7, mirroring the prologue's order.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 0x4;
            uint highRestore = ctx.R13;
            ctx.R3 = Memory.Read32(highRestore, 1184974497u);
            ctx.R4 = Memory.Read32(highRestore + 0x4, 1184974497u);
            ctx.R5 = Memory.Read32(highRestore + 0x8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highRestore, 3);
            ctx.R13 = highRestore + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint lowRestore = ctx.R13;
            ctx.R4 = Memory.Read32(lowRestore, 1191200512u);
            ctx.R5 = Memory.Read32(lowRestore + 0x4, 1191200512u);
            ctx.R6 = Memory.Read32(lowRestore + 0x8, 1191200512u);
            ctx.R7 = Memory.Read32(lowRestore + 0xC, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowRestore, 4);
            ctx.R13 = lowRestore + 16;
            uint returnSlot = ctx.R13;
            // The saved R14 word is read into R0 and used as the branch target.
            ctx.R0 = Memory.Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // A target equal to the entry R14 (ignoring bit 0) ends with a plain C# return.
            // Otherwise, a target within the 192 bytes starting at 134691294, the range that holds
            // this method's call return points, throws JumpError; any other target goes to
            // Recomp.IndirectJump.
            if ((jumpTarget & 0xFFFFFFFE) != returnAddress)
            {
                if ((jumpTarget & 0xFFFFFFFE) - 134691294u < 192u)
                {
                    throw Recomp.JumpError("GetPossibleAIThrownItemDirections", 134691484u, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// Argument layout matches the routine above. R0 is the user, R1 becomes
        /// GetAIUseItemProbability's second argument, R2 is the base of the output buffer, and a
        /// nonzero low byte of R3 skips the random roll.
        /// </summary>
        public static void GetPossibleAIArcItemTargets(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 4, 4, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // This routine uses the same two-stage push of R4–R7/R14 and R8–R10. It reserves no
            // argument slot, so the frame is 32 bytes.
            uint stack = ctx.R13;
            uint ptr = stack - 20;
            Memory.Write32(ptr + 0, ctx.R4);
            Memory.Write32(ptr + 4, ctx.R5);
            Memory.Write32(ptr + 8, ctx.R6);
            Memory.Write32(ptr + 12, ctx.R7);
            Memory.Write32(ptr + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr, 5);
            ctx.R13 = stack - 20;
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint highStack = ctx.R13;
            uint highPtr = highStack - 12;
            Memory.Write32(highPtr + 0, ctx.R5);
            Memory.Write32(highPtr + 4, ctx.R6);
            Memory.Write32(highPtr + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPtr, 3);
            ctx.R13 = highStack - 12;
            ctx.R5 = ctx.R0;
            ctx.R10 = ctx.R1;
            ctx.R9 = ctx.R2;
            ctx.R3 = ctx.R3 << 24;
            ctx.R3 = ctx.R3 >> 24;
            ctx.R8 = ctx.R3;
            // The count word at 0x0203B440 starts at zero; R7 keeps its address for the whole
            // loop, and R6 is the slot index.
            ctx.R1 = 0x0203B440;
            ctx.R0 = 0;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R6 = 0;
            ctx.R7 = ctx.R1;
            while (true)
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // The slot address is computed as in the directions scan: the word loaded from
                // 0x0203B418, plus 0x135CC, plus index*4.
                ctx.R0 = 0x0203B418;
                ctx.R0 = Loads.Word(ctx.R0, 1244351019u);
                ctx.R1 = ctx.R6 << 2;
                ctx.R2 = 0x135CC;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 4157732817u);
                uint entity = ctx.R4;
                uint entityAddend = 0;
                uint entitySum = entity + entityAddend;
                ctx.N = (int)entitySum < 0;
                ctx.Z = entitySum == 0;
                ctx.C = entitySum < entity;
                ctx.V = (int)((entity ^ entitySum) & (entityAddend ^ entitySum)) < 0;
                ctx.R0 = entitySum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134691541u;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134691540u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint isValid = ctx.R0;
                ctx.Z = isValid == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint sameEntity = ctx.R5 - ctx.R4;
                    ctx.Z = sameEntity == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Here visibility is tested before treatment; an entity must pass
                        // CanSeeTarget and then return treatment byte 1 for
                        // GetTreatmentBetweenMonsters(user, other, 0, 1).
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        uint target = ctx.R4;
                        uint targetAddend = 0;
                        uint targetSum = target + targetAddend;
                        ctx.N = (int)targetSum < 0;
                        ctx.Z = targetSum == 0;
                        ctx.C = targetSum < target;
                        ctx.V = (int)((target ^ targetSum) & (targetAddend ^ targetSum)) < 0;
                        ctx.R1 = targetSum;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134691559u;
                        Funcs.CanSeeTarget(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134691558u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint canSee = ctx.R0;
                        ctx.Z = canSee == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            uint enemy = ctx.R4;
                            uint enemyAddend = 0;
                            uint enemySum = enemy + enemyAddend;
                            ctx.C = enemySum < enemy;
                            ctx.V = (int)((enemy ^ enemySum) & (enemyAddend ^ enemySum)) < 0;
                            ctx.R1 = enemySum;
                            ctx.R2 = 0;
                            uint enemyTreatment = 1;
                            ctx.N = (int)enemyTreatment < 0;
                            ctx.Z = enemyTreatment == 0;
                            ctx.R3 = enemyTreatment;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134691577u;
                            Funcs.GetTreatmentBetweenMonsters(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134691576u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R0 = ctx.R0 >> 24;
                            uint treatmentCheck = ctx.R0 - 1;
                            ctx.Z = treatmentCheck == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                // Reads the signed halfwords at offsets 4 and 6 of the other
                                // entity and the user. Each difference, other minus user, is
                                // negated when it is below zero (N != V), giving its absolute
                                // value.
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                                ctx.R3 = 4;
                                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 1588092584u);
                                ctx.R2 = 4;
                                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 704653824u);
                                ctx.R2 = ctx.R1 - ctx.R0;
                                uint distanceX = ctx.R2;
                                uint zeroX = 0;
                                uint compareX = distanceX - zeroX;
                                ctx.N = (int)compareX < 0;
                                ctx.V = (int)((distanceX ^ zeroX) & (distanceX ^ compareX)) < 0;
                                if (ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R2 = 0 - ctx.R2;
                                }
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                                ctx.R3 = 6;
                                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 1592286952u);
                                ctx.R3 = 6;
                                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 687876352u);
                                ctx.R1 = ctx.R1 - ctx.R0;
                                uint distanceY = ctx.R1;
                                uint zeroY = 0;
                                uint compareY = distanceY - zeroY;
                                ctx.N = (int)compareY < 0;
                                ctx.V = (int)((distanceY ^ zeroY) & (distanceY ^ compareY)) < 0;
                                if (ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R1 = 0 - ctx.R1;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // The larger of the two absolute differences is kept: R1 stays as
                                // |dy| when |dy| >= |dx|, otherwise it takes |dx|.
                                uint absY = ctx.R1;
                                uint absX = ctx.R2;
                                uint compareXY = absY - absX;
                                ctx.N = (int)compareXY < 0;
                                ctx.V = (int)((absY ^ absX) & (absY ^ compareXY)) < 0;
                                if (ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R1 = ctx.R2;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // The entity is skipped when that distance is greater than 10, and
                                // 10 itself is accepted. For example, user (7,9) and other (12,5)
                                // give max(5,4) = 5 and are kept, while other (20,9) gives 13 and
                                // is skipped.
                                uint distance = ctx.R1;
                                uint maxDistance = 10;
                                uint compareDistance = distance - maxDistance;
                                ctx.N = (int)compareDistance < 0;
                                ctx.Z = compareDistance == 0;
                                ctx.V = (int)((distance ^ maxDistance) & (distance ^ compareDistance)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    // A nonzero R8 byte adds the target without a roll. When it is
                                    // zero, GetAIUseItemProbability(other, R10, 1) runs, and the
                                    // value it leaves in R0 goes straight into DungeonRandOutcome;
                                    // a zero low byte from the roll drops the target.
                                    ctx.R0 = ctx.R8;
                                    uint checkChance = ctx.R0;
                                    ctx.Z = checkChance == 0;
                                    bool addTarget = true;
                                    if (!ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                        uint user = ctx.R4;
                                        uint userAddend = 0;
                                        uint userSum = user + userAddend;
                                        ctx.C = userSum < user;
                                        ctx.V = (int)((user ^ userSum) & (userAddend ^ userSum)) < 0;
                                        ctx.R0 = userSum;
                                        ctx.R1 = ctx.R10;
                                        uint probabilityArg = 1;
                                        ctx.N = (int)probabilityArg < 0;
                                        ctx.Z = probabilityArg == 0;
                                        ctx.R2 = probabilityArg;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134691643u;
                                        Funcs.GetAIUseItemProbability(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134691642u)) return;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134691647u;
                                        Funcs.DungeonRandOutcome(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134691646u)) return;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R0 << 24;
                                        uint outcome = ctx.R0;
                                        ctx.Z = outcome == 0;
                                        if (ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            addTarget = false;
                                        }
                                    }
                                    if (addTarget)
                                    {
                                        // Append step: reads count n, computes entry address R9 +
                                        // n*4, copies the halfwords at offsets 4 and 6 into the
                                        // entry, then stores n+1. For example, n = 2 writes R9+8
                                        // and R9+10. Each of the 20 slots appends at most once, so
                                        // the buffer receives at most 80 bytes.
                                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 3, 2);
                                        ctx.R2 = Loads.Word(ctx.R7, 1145652297u);
                                        ctx.R1 = ctx.R2 << 2;
                                        ctx.R1 = ctx.R1 + ctx.R9;
                                        ctx.R0 = Loads.Halfword(ctx.R4 + 4, 2296416480u);
                                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                                        ctx.R0 = Loads.Halfword(ctx.R4 + 6, 838939137u);
                                        Memory.Write16(ctx.R1 + 2, (ushort)ctx.R0);
                                        ctx.R2 = ctx.R2 + 1;
                                        Memory.Write32(ctx.R7, ctx.R2);
                                    }
                                }
                            }
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The loop bound is the same as above: the index is incremented and the loop ends
                // once it exceeds 19, so slots 0–19 are visited.
                ctx.R6 = ctx.R6 + 0x1;
                uint index = ctx.R6;
                uint limit = 19;
                uint difference = index - limit;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0;
                ctx.C = index >= limit;
                ctx.V = (int)((index ^ limit) & (index ^ difference)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Epilogue: with no argument slot to drop, it pops R8–R10 through R3–R5, then R4–R7,
            // then the saved R14 word into R0.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            uint highRestore = ctx.R13;
            ctx.R3 = Memory.Read32(highRestore, 1184974497u);
            ctx.R4 = Memory.Read32(highRestore + 0x4, 1184974497u);
            ctx.R5 = Memory.Read32(highRestore + 0x8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highRestore, 3);
            ctx.R13 = highRestore + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint lowRestore = ctx.R13;
            ctx.R4 = Memory.Read32(lowRestore, 1191200512u);
            ctx.R5 = Memory.Read32(lowRestore + 0x4, 1191200512u);
            ctx.R6 = Memory.Read32(lowRestore + 0x8, 1191200512u);
            ctx.R7 = Memory.Read32(lowRestore + 0xC, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowRestore, 4);
            ctx.R13 = lowRestore + 16;
            uint returnSlot = ctx.R13;
            ctx.R0 = Memory.Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // A mismatched target is handled as above. A target within the 214 bytes from
            // 134691490, which holds this method's return points, throws JumpError; others are
            // dispatched through Recomp.IndirectJump.
            if ((jumpTarget & 0xFFFFFFFE) != returnAddress)
            {
                if ((jumpTarget & 0xFFFFFFFE) - 134691490u < 214u)
                {
                    throw Recomp.JumpError("GetPossibleAIArcItemTargets", 134691688u, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
