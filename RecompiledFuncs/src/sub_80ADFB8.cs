/*
 * Runs one guest Thumb routine on the registers in RecompContext and charges its bus cycles to
 * Scheduler as it goes. It takes a coordinate pair in R0/R1 and passes it, with R2, R3 and two
 * stacked words, to sub_80ADF8C; that first result becomes a mode. When the fourth stacked word is
 * at most 63 (signed), it calls sub_80ADF8C for the eight surrounding positions, packs their
 * results into a bit pattern that depends on the mode, and reads a byte from a table at three
 * times that pattern. Otherwise it reads the table byte at y*24+x, or returns the second stacked
 * word when either coordinate is above 23.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Works entirely through ctx: inputs arrive in R0-R3 and in stacked words above the entry
        /// SP, and the result leaves in R0. R4-R10 are restored from the guest stack before the
        /// popped return target is checked. The only calls it makes are to sub_80ADF8C. An unwind
        /// can cut any of those calls short, and then the routine returns with its frame still on
        /// the guest stack.
        /// </summary>
        public static void sub_80ADFB8(RecompContext ctx)
        {
            // Bit 0 of R14 is the Thumb state flag, so it is cleared here. The epilogue compares
            // the popped target with this value, also with bit 0 masked, to decide whether a plain
            // return is enough.
            uint returnAddress = ctx.R14 & 4294967294U;
            // Charges the prologue fetch. Pending scheduler events are handled only at this point
            // on entry, and not again between the later fetch charges.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 2, 4, 3, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4-R7 and LR as five words. The lowest address, SP-20, gets R4 and SP-4 gets
            // LR, as a full-descending push lays them out.
            uint stackPointer = ctx.R13;
            uint pushAddress = stackPointer - 20U;
            Write32(pushAddress, ctx.R4);
            Write32(pushAddress + 4U, ctx.R5);
            Write32(pushAddress + 8U, ctx.R6);
            Write32(pushAddress + 12U, ctx.R7);
            Write32(pushAddress + 16U, ctx.R14);
            // SequentialSaving is subtracted because the five stores go to consecutive addresses,
            // so the later ones cost less than separate accesses.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 5);
            ctx.R13 = stackPointer - 20U;
            // R8-R10 are copied into R5-R7 and pushed from there, the same way the guest code
            // saves high registers. The pop at the end moves them back the same way.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            stackPointer = ctx.R13;
            pushAddress = stackPointer - 12U;
            Write32(pushAddress, ctx.R5);
            Write32(pushAddress + 4U, ctx.R6);
            Write32(pushAddress + 8U, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 3);
            ctx.R13 = stackPointer - 12U;
            // Reserves 48 bytes of locals. SP+0 and SP+4 hold the two stacked words passed to
            // sub_80ADF8C, SP+8 to SP+36 hold the eight neighbour results, SP+40 holds the first
            // result and SP+44 holds y+1.
            ctx.R13 = ctx.R13 - 48U;
            // x and y stay in R9 and R10 for the rest of the routine, because R0 and R1 are reused
            // for every call's arguments and result.
            ctx.R9 = ctx.R0;
            ctx.R10 = ctx.R1;
            // Moves R2 into R6 with an add of 0 that sets flags. Since the addend is 0, sum equals
            // operand, so C and V always come out false.
            uint operand = ctx.R2;
            uint addend = 0U;
            uint sum = operand + addend;
            ctx.C = sum < operand;
            ctx.V = (int)((operand ^ sum) & (addend ^ sum)) < 0;
            ctx.R6 = sum;
            // R8 keeps the incoming R3. Every call to sub_80ADF8C gets its R2/R3 back from R6/R8.
            ctx.R8 = ctx.R3;
            // The frame now lies 80 bytes below the entry SP (20+12+48), so SP+80, +84, +88 and
            // +92 are the entry stack words 0 to 3. This loads word 3, the value later compared
            // with 63.
            ctx.R4 = Loads.Word(ctx.R13 + 92U, 2551486484U);
            // R7 is zeroed with flags set (N false, Z true). The default mode branch later builds
            // its bit pattern on whatever R7 holds at that point.
            uint cleared = 0U;
            ctx.N = (int)cleared < 0;
            ctx.Z = cleared == 0U;
            ctx.R7 = cleared;
            // Copies entry stack words 0 and 1 into the outgoing slots at SP+0 and SP+4. This is
            // how the callee receives its fifth and sixth arguments.
            ctx.R0 = Loads.Word(ctx.R13 + 80U, 2568329493U);
            Write32(ctx.R13, ctx.R0);
            ctx.R1 = Loads.Word(ctx.R13 + 84U, 1179141704U);
            Write32(ctx.R13 + 4U, ctx.R1);
            ctx.R0 = ctx.R9;
            ctx.R1 = ctx.R10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is odd so that a return lands in Thumb state. The matching
            // TryResumeAt address is the same value with bit 0 clear, and the same pairing is used
            // after every call below.
            ctx.R14 = 134930401U;
            Funcs.sub_80ADF8C(ctx);
            // During an unwind, if execution cannot resume at this call's return point, the
            // routine leaves at once. It skips the epilogue, so SP and R4-R10 are not restored
            // here.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134930400U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            // Keeps the first result at SP+40. The mode tests reread it from there because R0 and
            // R1 are overwritten in between.
            Write32(ctx.R13 + 40U, ctx.R0);
            // Compares R4 with 63 by subtraction, keeping N, Z and V for a signed test. C is not
            // updated here.
            uint left = ctx.R4;
            uint right = 63U;
            uint difference = left - right;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0U;
            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;

            bool useNeighbourMask = false;
            bool readFromTable = true;
            // Z set or N different from V means R4 <= 63 as a signed value. For example, R4 = 63
            // gives a difference of 0 and takes the neighbour path, while R4 = 64 does not.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                useNeighbourMask = true;
            }
            else
            {
                // withinGrid becomes true only when both coordinates pass the signed <= 23 test.
                // If it stays false, the result comes from a stacked word instead of the table.
                bool withinGrid = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                left = ctx.R0;
                right = 23U;
                difference = left - right;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0U;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                // Not Z and N equal to V means x > 23 (signed). For example, x = 24 skips the y
                // test and goes to the stacked-word fallback, while x = 23 goes on to test y.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R10;
                    left = ctx.R1;
                    right = 23U;
                    difference = left - right;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0U;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                    // The same signed > 23 test, applied to y in R1.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Computes y*24+x as ((y*2+y)*8)+x. For example, x = 5 and y = 2 give 4,
                        // then 6, then 48, and finally an index of 53 into the table.
                        ctx.R0 = ctx.R1 << 1;
                        ctx.R0 = ctx.R0 + ctx.R10;
                        ctx.R0 = ctx.R0 << 3;
                        ctx.R0 = ctx.R0 + ctx.R9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        withinGrid = true;
                    }
                }
                // If either coordinate is out of range, R0 is loaded from entry stack word 1 and
                // returned as it is. readFromTable is cleared so the table read is skipped.
                if (!withinGrid)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 84U, 1179666000U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    readFromTable = false;
                }
            }

            // Neighbour path: eight more calls to sub_80ADF8C, each with x or y moved by one. Each
            // result goes into its own slot from SP+8 to SP+36, in the order the bit tests below
            // read them.
            if (useNeighbourMask)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 4, 1);
                // Saves y+1 at SP+44 because R0 and R1 are needed for arguments. It is reloaded
                // for the first, seventh and eighth calls, which all use y+1.
                ctx.R0 = ctx.R10;
                ctx.R0 = ctx.R0 + 1U;
                Write32(ctx.R13 + 44U, ctx.R0);
                // Before each call the two outgoing stack words are written again, both taken from
                // entry stack words 0 and 1, so every call sees the same fifth and sixth
                // arguments.
                ctx.R1 = Loads.Word(ctx.R13 + 80U, 2551552021U);
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R13 + 84U, 1179141704U);
                Write32(ctx.R13 + 4U, ctx.R0);
                ctx.R0 = ctx.R9;
                ctx.R1 = Loads.Word(ctx.R13 + 44U, 1178814019U);
                // Another flag-setting add of 0 that copies the saved R2 back into R2. As before,
                // C and V always end up false.
                operand = ctx.R6;
                addend = 0U;
                sum = operand + addend;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0U;
                ctx.C = sum < operand;
                ctx.V = (int)((operand ^ sum) & (addend ^ sum)) < 0;
                ctx.R2 = sum;
                ctx.R3 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134930459U;
                // First neighbour call, at (x, y+1). Its result is stored at SP+8 and drives bit 0
                // of the pattern.
                Funcs.sub_80ADF8C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134930458U))
                {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 3, 2);
                Write32(ctx.R13 + 8U, ctx.R0);
                // R4 = x+1 is kept for the next four calls. Later it is turned into x-1 by
                // subtracting 2, not by reloading x.
                ctx.R4 = ctx.R9;
                ctx.R4 = ctx.R4 + 1U;
                ctx.R1 = Loads.Word(ctx.R13 + 80U, 2551552021U);
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R13 + 84U, 471866400U);
                Write32(ctx.R13 + 4U, ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R1 = Loads.Word(ctx.R13 + 44U, 1178814019U);
                operand = ctx.R6;
                addend = 0U;
                sum = operand + addend;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0U;
                ctx.C = sum < operand;
                ctx.V = (int)((operand ^ sum) & (addend ^ sum)) < 0;
                ctx.R2 = sum;
                ctx.R3 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134930485U;
                // Second call, at (x+1, y+1). Its result goes to SP+12, which is bit 1.
                Funcs.sub_80ADF8C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134930484U))
                {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 4, 0);
                Write32(ctx.R13 + 12U, ctx.R0);
                ctx.R1 = Loads.Word(ctx.R13 + 80U, 2551552021U);
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R13 + 84U, 471866400U);
                Write32(ctx.R13 + 4U, ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R10;
                operand = ctx.R6;
                addend = 0U;
                sum = operand + addend;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0U;
                ctx.C = sum < operand;
                ctx.V = (int)((operand ^ sum) & (addend ^ sum)) < 0;
                ctx.R2 = sum;
                ctx.R3 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134930507U;
                // Third call, at (x+1, y). Its result goes to SP+16, which is bit 2.
                Funcs.sub_80ADF8C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134930506U))
                {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 3, 1);
                Write32(ctx.R13 + 16U, ctx.R0);
                // R5 = y-1 serves the fourth, fifth and sixth calls.
                ctx.R5 = ctx.R10;
                ctx.R5 = ctx.R5 - 1U;
                ctx.R1 = Loads.Word(ctx.R13 + 80U, 2551552021U);
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R13 + 84U, 471866400U);
                Write32(ctx.R13 + 4U, ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R5;
                operand = ctx.R6;
                addend = 0U;
                sum = operand + addend;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0U;
                ctx.C = sum < operand;
                ctx.V = (int)((operand ^ sum) & (addend ^ sum)) < 0;
                ctx.R2 = sum;
                ctx.R3 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134930533U;
                // Fourth call, at (x+1, y-1). Its result goes to SP+20, which is bit 3.
                Funcs.sub_80ADF8C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134930532U))
                {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 4, 0);
                Write32(ctx.R13 + 20U, ctx.R0);
                ctx.R1 = Loads.Word(ctx.R13 + 80U, 2551552021U);
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R13 + 84U, 1179141704U);
                Write32(ctx.R13 + 4U, ctx.R0);
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R5;
                operand = ctx.R6;
                addend = 0U;
                sum = operand + addend;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0U;
                ctx.C = sum < operand;
                ctx.V = (int)((operand ^ sum) & (addend ^ sum)) < 0;
                ctx.R2 = sum;
                ctx.R3 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134930555U;
                // Fifth call, at (x, y-1). Its result goes to SP+24, which is bit 4.
                Funcs.sub_80ADF8C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134930554U))
                {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 3, 1);
                Write32(ctx.R13 + 24U, ctx.R0);
                // Turns R4 from x+1 into x-1 for the last three calls.
                ctx.R4 = ctx.R4 - 2U;
                ctx.R1 = Loads.Word(ctx.R13 + 80U, 2551552021U);
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R13 + 84U, 471866400U);
                Write32(ctx.R13 + 4U, ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R5;
                operand = ctx.R6;
                addend = 0U;
                sum = operand + addend;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0U;
                ctx.C = sum < operand;
                ctx.V = (int)((operand ^ sum) & (addend ^ sum)) < 0;
                ctx.R2 = sum;
                ctx.R3 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134930579U;
                // Sixth call, at (x-1, y-1). Its result goes to SP+28, which is bit 5.
                Funcs.sub_80ADF8C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134930578U))
                {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 4, 0);
                Write32(ctx.R13 + 28U, ctx.R0);
                ctx.R1 = Loads.Word(ctx.R13 + 80U, 2551552021U);
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R13 + 84U, 471866400U);
                Write32(ctx.R13 + 4U, ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R10;
                operand = ctx.R6;
                addend = 0U;
                sum = operand + addend;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0U;
                ctx.C = sum < operand;
                ctx.V = (int)((operand ^ sum) & (addend ^ sum)) < 0;
                ctx.R2 = sum;
                ctx.R3 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134930601U;
                // Seventh call, at (x-1, y). Its result goes to SP+32, which is bit 6.
                Funcs.sub_80ADF8C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134930600U))
                {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 4, 1);
                Write32(ctx.R13 + 32U, ctx.R0);
                ctx.R1 = Loads.Word(ctx.R13 + 80U, 2551552021U);
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R13 + 84U, 471866400U);
                Write32(ctx.R13 + 4U, ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R1 = Loads.Word(ctx.R13 + 44U, 1178814019U);
                operand = ctx.R6;
                addend = 0U;
                sum = operand + addend;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0U;
                ctx.C = sum < operand;
                ctx.V = (int)((operand ^ sum) & (addend ^ sum)) < 0;
                ctx.R2 = sum;
                ctx.R3 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134930623U;
                // Eighth call, at (x-1, y+1), with y+1 reloaded from SP+44. Its result is bit 7.
                Funcs.sub_80ADF8C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134930622U))
                {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                // The eighth result is both stored at SP+36 and kept in R1. Mode 1 tests the R1
                // copy, while modes 2 and 3 end up reading the stored one.
                ctx.R1 = ctx.R0;
                Write32(ctx.R13 + 36U, ctx.R1);

                // modeHandled stops later mode tests once one matches. applyMask says whether R0
                // is ORed into R7 at the end, and only the default branch can clear it.
                bool modeHandled = false;
                bool applyMask = true;
                uint neighbour;
                // Mode 1 is chosen when the first result equals 1. A value of 0 in modeCheck sets
                // Z.
                ctx.R0 = Loads.Word(ctx.R13 + 40U, 3509637424U);
                uint modeCheck = ctx.R0 - 1U;
                ctx.Z = modeCheck == 0U;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // Mode 1 starts from all eight bits set and clears a bit for each neighbour
                    // whose result is 0. For bit 0 it assigns 254 instead of using a mask.
                    ctx.R7 = 255U;
                    ctx.R0 = Loads.Word(ctx.R13 + 8U, 3506491648U);
                    neighbour = ctx.R0;
                    ctx.Z = neighbour == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R7 = 254U;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 12U, 3506622722U);
                    neighbour = ctx.R0;
                    ctx.Z = neighbour == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // 0-3 wraps to 0xFFFFFFFD, which is every bit except bit 1, so the AND
                        // clears only bit 1. The masks built from 5, 9, 17, 33, 65 and 129 below
                        // likewise clear bits 2 through 7.
                        ctx.R0 = 3U;
                        ctx.R0 = 0U - ctx.R0;
                        ctx.R7 = ctx.R7 & ctx.R0;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 16U, 3506622722U);
                    neighbour = ctx.R0;
                    ctx.Z = neighbour == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 5U;
                        ctx.R0 = 0U - ctx.R0;
                        ctx.R7 = ctx.R7 & ctx.R0;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 20U, 3506622722U);
                    neighbour = ctx.R0;
                    ctx.Z = neighbour == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 9U;
                        ctx.R0 = 0U - ctx.R0;
                        ctx.R7 = ctx.R7 & ctx.R0;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 24U, 3506622722U);
                    neighbour = ctx.R0;
                    ctx.Z = neighbour == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 17U;
                        ctx.R0 = 0U - ctx.R0;
                        ctx.R7 = ctx.R7 & ctx.R0;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 28U, 3506622722U);
                    neighbour = ctx.R0;
                    ctx.Z = neighbour == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 33U;
                        ctx.R0 = 0U - ctx.R0;
                        ctx.R7 = ctx.R7 & ctx.R0;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 32U, 3506622722U);
                    neighbour = ctx.R0;
                    ctx.Z = neighbour == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 65U;
                        ctx.R0 = 0U - ctx.R0;
                        ctx.R7 = ctx.R7 & ctx.R0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Tests the eighth result through R1, which still holds it from the store at
                    // SP+36.
                    neighbour = ctx.R1;
                    ctx.Z = neighbour == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 129U;
                        ctx.R0 = 0U - ctx.R0;
                        ctx.R7 = ctx.R7 & ctx.R0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // 128<<2 = 512 is ORed in by the applyMask step. In mode 1, all neighbours
                    // nonzero gives R7 = 255|512 = 767, which yields a table offset of 2301.
                    ctx.R0 = 128U;
                    ctx.R0 = ctx.R0 << 2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    modeHandled = true;
                }

                if (!modeHandled)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 40U, 3509637424U);
                    // Mode 2 is chosen when the first result equals 2. It loads R0, not R1, so R1
                    // still holds the eighth result.
                    modeCheck = ctx.R0 - 2U;
                    ctx.Z = modeCheck == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R7 = 255U;
                        ctx.R0 = Loads.Word(ctx.R13 + 8U, 3489714176U);
                        // In mode 2 a bit stays set only when that neighbour's result equals 2.
                        // Any other value, 0 included, clears it.
                        neighbour = ctx.R0 - 2U;
                        ctx.Z = neighbour == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R7 = 254U;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 12U, 3489845250U);
                        neighbour = ctx.R0 - 2U;
                        ctx.Z = neighbour == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 3U;
                            ctx.R0 = 0U - ctx.R0;
                            ctx.R7 = ctx.R7 & ctx.R0;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 16U, 3489845250U);
                        neighbour = ctx.R0 - 2U;
                        ctx.Z = neighbour == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 5U;
                            ctx.R0 = 0U - ctx.R0;
                            ctx.R7 = ctx.R7 & ctx.R0;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 20U, 3489845250U);
                        neighbour = ctx.R0 - 2U;
                        ctx.Z = neighbour == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 9U;
                            ctx.R0 = 0U - ctx.R0;
                            ctx.R7 = ctx.R7 & ctx.R0;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 24U, 3489845250U);
                        neighbour = ctx.R0 - 2U;
                        ctx.Z = neighbour == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 17U;
                            ctx.R0 = 0U - ctx.R0;
                            ctx.R7 = ctx.R7 & ctx.R0;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 28U, 3489845250U);
                        neighbour = ctx.R0 - 2U;
                        ctx.Z = neighbour == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 33U;
                            ctx.R0 = 0U - ctx.R0;
                            ctx.R7 = ctx.R7 & ctx.R0;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 32U, 3489845250U);
                        neighbour = ctx.R0 - 2U;
                        ctx.Z = neighbour == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 65U;
                            ctx.R0 = 0U - ctx.R0;
                            ctx.R7 = ctx.R7 & ctx.R0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // The eighth neighbour is again tested through R1, the copy saved before
                        // the mode tests.
                        neighbour = ctx.R1 - 2U;
                        ctx.Z = neighbour == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 129U;
                            ctx.R0 = 0U - ctx.R0;
                            ctx.R7 = ctx.R7 & ctx.R0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Mode 2 ORs in 256. For example, if only the first neighbour equals 2,
                        // the result is R7 = 1|256 = 257, which yields a table offset of 771.
                        ctx.R0 = 128U;
                        ctx.R0 = ctx.R0 << 1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        modeHandled = true;
                    }
                }

                if (!modeHandled)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Mode 3 reloads the first result into R1 for its test. That overwrites the
                    // eighth neighbour, so its check further down reads SP+36 instead.
                    ctx.R1 = Loads.Word(ctx.R13 + 40U, 3509702961U);
                    modeCheck = ctx.R1 - 3U;
                    ctx.Z = modeCheck == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R7 = 255U;
                        ctx.R0 = Loads.Word(ctx.R13 + 8U, 3489714176U);
                        // In mode 3 a bit stays set only when that neighbour's result equals 3,
                        // following the same pattern as mode 2.
                        neighbour = ctx.R0 - 3U;
                        ctx.Z = neighbour == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R7 = 254U;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 12U, 3489845250U);
                        neighbour = ctx.R0 - 3U;
                        ctx.Z = neighbour == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 3U;
                            ctx.R0 = 0U - ctx.R0;
                            ctx.R7 = ctx.R7 & ctx.R0;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 16U, 3489845250U);
                        neighbour = ctx.R0 - 3U;
                        ctx.Z = neighbour == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 5U;
                            ctx.R0 = 0U - ctx.R0;
                            ctx.R7 = ctx.R7 & ctx.R0;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 20U, 3489845250U);
                        neighbour = ctx.R0 - 3U;
                        ctx.Z = neighbour == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 9U;
                            ctx.R0 = 0U - ctx.R0;
                            ctx.R7 = ctx.R7 & ctx.R0;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 24U, 3489845250U);
                        neighbour = ctx.R0 - 3U;
                        ctx.Z = neighbour == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 17U;
                            ctx.R0 = 0U - ctx.R0;
                            ctx.R7 = ctx.R7 & ctx.R0;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 28U, 3489845250U);
                        neighbour = ctx.R0 - 3U;
                        ctx.Z = neighbour == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 33U;
                            ctx.R0 = 0U - ctx.R0;
                            ctx.R7 = ctx.R7 & ctx.R0;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 32U, 3489845250U);
                        neighbour = ctx.R0 - 3U;
                        ctx.Z = neighbour == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 65U;
                            ctx.R0 = 0U - ctx.R0;
                            ctx.R7 = ctx.R7 & ctx.R0;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // The eighth result is read back from memory here, because R1 was reused
                        // for the mode value.
                        ctx.R0 = Loads.Word(ctx.R13 + 36U, 3489845250U);
                        neighbour = ctx.R0 - 3U;
                        ctx.Z = neighbour == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 129U;
                            ctx.R0 = 0U - ctx.R0;
                            ctx.R7 = ctx.R7 & ctx.R0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Mode 3 also ORs in 128<<1 = 256, the same high bit that mode 2 uses.
                        ctx.R0 = 128U;
                        ctx.R0 = ctx.R0 << 1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        modeHandled = true;
                    }
                }

                // Default branch, used when the first result is not 1, 2 or 3. Bits are set for
                // neighbours whose result is 0, on top of the value R7 holds here, which was set
                // to 0 before the first call.
                if (!modeHandled)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 8U, 3506491648U);
                    neighbour = ctx.R0;
                    ctx.Z = neighbour == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // This is an assignment, not an OR, so a zero first neighbour replaces
                        // whatever R7 held with 1.
                        ctx.R7 = 1U;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 12U, 3506557185U);
                    neighbour = ctx.R0;
                    ctx.Z = neighbour == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 2U;
                        // ORs in bit 1 when the second neighbour is 0. The checks that follow add
                        // 4, 8, 16, 32 and 64 for neighbours three to seven.
                        ctx.R7 = ctx.R7 | ctx.R0;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 16U, 3506557185U);
                    neighbour = ctx.R0;
                    ctx.Z = neighbour == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 4U;
                        ctx.R7 = ctx.R7 | ctx.R0;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 20U, 3506557185U);
                    neighbour = ctx.R0;
                    ctx.Z = neighbour == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 8U;
                        ctx.R7 = ctx.R7 | ctx.R0;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 24U, 3506557185U);
                    neighbour = ctx.R0;
                    ctx.Z = neighbour == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 16U;
                        ctx.R7 = ctx.R7 | ctx.R0;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 28U, 3506557185U);
                    neighbour = ctx.R0;
                    ctx.Z = neighbour == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 32U;
                        ctx.R7 = ctx.R7 | ctx.R0;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 32U, 3506557185U);
                    neighbour = ctx.R0;
                    ctx.Z = neighbour == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 64U;
                        ctx.R7 = ctx.R7 | ctx.R0;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The eighth neighbour gets no OR of its own. When it is 0, R0 is set to 128
                    // and the shared OR step adds it. When it is nonzero, applyMask is cleared so
                    // nothing more is added.
                    ctx.R0 = Loads.Word(ctx.R13 + 36U, 3506557185U);
                    neighbour = ctx.R0;
                    ctx.Z = neighbour == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        applyMask = false;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 128U;
                    }
                }

                // Adds the mode's high bit (512 or 256) or the default branch's bit 7 to R7. The
                // default branch skips this step when the eighth neighbour is nonzero.
                if (applyMask)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R7 = ctx.R7 | ctx.R0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Scales the pattern by 3 as (R7*2)+R7. For example, a default-branch pattern with
                // every neighbour zero is 255, which yields offset 765.
                ctx.R0 = ctx.R7 << 1;
                ctx.R0 = ctx.R0 + ctx.R7;
            }

            // Reached from the neighbour path with a 3*pattern offset, or from the in-range path
            // with y*24+x. It reads one byte at entry stack word 2 plus that offset.
            if (readFromTable)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 0, 2);
                ctx.R1 = Loads.Word(ctx.R13 + 88U, 2013296640U);
                uint tableBase = ctx.R1;
                uint tableOffset = ctx.R0;
                uint entryAddress = tableBase + tableOffset;
                // The flags from this add are written to ctx, but nothing after it reads them
                // before return.
                ctx.N = (int)entryAddress < 0;
                ctx.Z = entryAddress == 0U;
                ctx.C = entryAddress < tableBase;
                ctx.V = (int)((tableBase ^ entryAddress) & (tableOffset ^ entryAddress)) < 0;
                ctx.R0 = entryAddress;
                ctx.R0 = Read8(ctx.R0, 3157834808U);
            }

            // Frees the 48-byte frame first, so SP points at the three words saved from R8-R10.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 48U;
            stackPointer = ctx.R13;
            uint popAddress = stackPointer;
            // Pops the saved high registers into R3-R5 and moves them to R8-R10, reversing the
            // order used on entry.
            ctx.R3 = Read32(popAddress, 1184974497U);
            ctx.R4 = Read32(popAddress + 4U, 1184974497U);
            ctx.R5 = Read32(popAddress + 8U, 1184974497U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 3);
            ctx.R13 = stackPointer + 12U;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            stackPointer = ctx.R13;
            popAddress = stackPointer;
            // Restores R4-R7 from the first push. SP then points at the saved link value.
            ctx.R4 = Read32(popAddress, 1191724808U);
            ctx.R5 = Read32(popAddress + 4U, 1191724808U);
            ctx.R6 = Read32(popAddress + 8U, 1191724808U);
            ctx.R7 = Read32(popAddress + 12U, 1191724808U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 4);
            ctx.R13 = stackPointer + 16U;
            stackPointer = ctx.R13;
            popAddress = stackPointer;
            // The saved link value is popped into R1 and used as the jump target. R0 keeps the
            // result.
            ctx.R1 = Read32(popAddress, 2717950464U);
            ctx.R13 = stackPointer + 4U;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
            // The common case, where the target equals the entry return address with bit 0 masked,
            // just returns to the caller.
            if ((target & 4294967294U) != returnAddress)
            {
                // Any other target is dispatched through IndirectJump, except one that falls in
                // the 682-byte window starting at 134930362. That case raises a JumpError naming
                // this routine instead.
                if ((target & 4294967294U) - 134930362U < 682U)
                {
                    throw Recomp.JumpError("sub_80ADFB8", 134931042U, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
