/*
 * Increments a counter at offset 56 of the block whose pointer Loads.Word returns for 33797120,
 * then branches on the new value. While the counter is at most 8 (signed), it draws an index that
 * gives a flag byte, at offset 120 plus the index, other than 1. It stores that index at offset 60
 * and sets the flag of every entry in the byte table at 135210756 equal to the drawn one. It then
 * writes 1 to offset 52. Above 8 it builds a menu dialogue box through
 * CreateMenuDialogueBoxAndPortrait and writes 3 to offset 52. R4–R6 and R14 are saved on entry and
 * restored before the return check.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        #region Function: GenerateNewQuestionOrGender

        public static void GenerateNewQuestionOrGender(RecompContext ctx) {
            // Caller's return point with the low bit cleared, checked against the popped value at
            // the end.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 3, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and R14 in ascending order, then reserves 20 more bytes; the
            // epilogue releases the 20 bytes and reloads the words in the same order.
            uint frame = ctx.R13 - 16u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = frame;
            ctx.R13 = ctx.R13 - 20u;
            ctx.R5 = 33797120u;
            ctx.R1 = Loads.Word(ctx.R5, 805384193u);
            ctx.R0 = Loads.Word(ctx.R1 + 56u, 1669882760u);
            ctx.R0 = ctx.R0 + 1u;
            Memory.Write32(ctx.R1 + 56u, ctx.R0);
            // Worked example: a counter of 8 gives difference 0 and sets Z, so the question path
            // runs; 9 gives 1 with N equal to V, so the else path runs.
            uint questionDiff = ctx.R0 - 8u;
            ctx.N = (int)questionDiff < 0;
            ctx.Z = questionDiff == 0u;
            ctx.C = ctx.R0 >= 8u;
            ctx.V = (int)((ctx.R0 ^ 8u) & (ctx.R0 ^ questionDiff)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.C = false;
                ctx.V = false;
                // R4 keeps the block base so the pointer can be reloaded after RandInt returns.
                ctx.R4 = ctx.R5;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // RandInt gets 55 in R0, and its result in R0 is used as the index.
                    ctx.R0 = 55u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134465725u;
                    Funcs.RandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134465724u)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                    ctx.R1 = Loads.Word(ctx.R4, 829960568u);
                    // The index is stored at offset 60 before it is tested, so a rejected draw is
                    // overwritten on the next pass.
                    Memory.Write32(ctx.R1 + 60u, ctx.R0);
                    ctx.R1 = ctx.R1 + 120u;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R0 = Memory.Read8(ctx.R1, 3505770741u);
                    uint askedDiff = ctx.R0 - 1u;
                    ctx.Z = askedDiff == 0u;
                    ctx.C = ctx.R0 >= 1u;
                    ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ askedDiff)) < 0;
                    // Only a flag byte equal to 1 repeats the draw; any other value, 0 included,
                    // ends the loop.
                    if (!ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 2, 2, 3, 2);
                ctx.R2 = 135210756u;
                ctx.R1 = 33797120u;
                ctx.R0 = Loads.Word(ctx.R1, 411048064u);
                ctx.R0 = Loads.Word(ctx.R0 + 60u, 2013558788u);
                ctx.R0 = ctx.R0 + ctx.R2;
                // R4 is the table entry for the drawn index; the scan compares every table byte
                // with it.
                ctx.R4 = Memory.Read8(ctx.R0, 470686734u);
                ctx.R3 = 0u;
                ctx.R6 = ctx.R1;
                ctx.R5 = 1u;
                // R3 starts at 0 and the exit test is signed R3 greater than 54, so the loop stops
                // once R3 reaches 55, covering indices 0 through 54. The drawn index matches its
                // own entry, so its flag is set too.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R3 + ctx.R2;
                    ctx.R0 = Memory.Read8(ctx.R0, 3506688259u);
                    ctx.Z = ctx.R0 - ctx.R4 == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R1, 415242432u);
                        ctx.R0 = ctx.R0 + 120u;
                        ctx.R0 = ctx.R0 + ctx.R3;
                        // R5 is 1 throughout, so each matching entry's flag byte becomes 1.
                        Memory.Write8(ctx.R0, (byte)ctx.R5);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = ctx.R3 + 1u;
                    uint indexDiff = ctx.R3 - 54u;
                    ctx.N = (int)indexDiff < 0;
                    ctx.Z = indexDiff == 0u;
                    ctx.C = ctx.R3 >= 54u;
                    ctx.V = (int)((ctx.R3 ^ 54u) & (ctx.R3 ^ indexDiff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R6, 1665688392u);
                ctx.R0 = 1u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                // State value 1 at offset 52 follows a drawn question.
                Memory.Write32(ctx.R1 + 52u, ctx.R0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 5, 3, 5, 1);
                // Arguments for CreateMenuDialogueBoxAndPortrait go in R0–R3 plus five words at
                // the bottom of the 20-byte area: 0, 3, 0, 0 and 257.
                ctx.R0 = 135210812u;
                ctx.R3 = 135210844u;
                ctx.R1 = 0u;
                Memory.Write32(ctx.R13, ctx.R1);
                ctx.R4 = 3u;
                Memory.Write32(ctx.R13 + 4u, ctx.R4);
                Memory.Write32(ctx.R13 + 8u, ctx.R1);
                Memory.Write32(ctx.R13 + 12u, ctx.R1);
                ctx.R1 = 257u;
                Memory.Write32(ctx.R13 + 16u, ctx.R1);
                ctx.R1 = 0u;
                ctx.N = false;
                ctx.Z = true;
                ctx.R2 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134465695u;
                Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134465694u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                ctx.R0 = Loads.Word(ctx.R5, 3760840745u);
                // R4 still holds 3 from the argument setup, so 3 is what lands at offset 52.
                Memory.Write32(ctx.R0 + 52u, ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Releases the 20-byte area so R13 points at the saved R4 again.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 20u;
            uint saved = ctx.R13;
            ctx.R4 = Memory.Read32(saved, 1191200512u);
            ctx.R5 = Memory.Read32(saved + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(saved + 8u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 3);
            ctx.R13 = saved + 12u;
            ctx.R0 = Memory.Read32(ctx.R13, 654583556u);
            ctx.R13 = ctx.R13 + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress) {
                // A popped target inside this function's own 150-byte range throws JumpError;
                // other non-matching targets go to IndirectJump.
                if ((target & ~1u) - 134465650u < 150u) {
                    throw Recomp.JumpError("GenerateNewQuestionOrGender", 134465790u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        #endregion
    }
}
