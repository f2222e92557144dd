/*
 * Reads an answer word that sub_80144A4 leaves in a stack slot, and uses it only when the call
 * returns zero. An answer of 99 stores 55 at offset 60 and 1 at offset 52 of the block Loads.Word
 * returns for 33797120. Any other answer selects a 16-byte row from a table found through the
 * pointer list at 135210532, indexed by the value at offset 60. It adds the row's first 13 bytes
 * to 13 word counters starting at offset 68, then writes 0 to offset 52. A nonzero return leaves
 * everything unchanged.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        #region Function: UpdateNatureTotals

        public static void UpdateNatureTotals(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and R14, then one word for sub_80144A4 to fill; the epilogue
            // undoes both in reverse.
            uint frame = ctx.R13 - 16u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = frame;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134465835u;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134465834u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // R3 is the word sub_80144A4 left in the slot.
                ctx.R3 = Loads.Word(ctx.R13, 3506950407u);
                uint answerDiff = ctx.R3 - 99u;
                ctx.Z = answerDiff == 0u;
                ctx.C = ctx.R3 >= 99u;
                ctx.V = (int)((ctx.R3 ^ 99u) & (ctx.R3 ^ answerDiff)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 2, 2, 4, 2);
                    ctx.R1 = 135210532u;
                    ctx.R2 = 33797120u;
                    // The value at offset 60, times 4, indexes the pointer list. The word 8 bytes
                    // into the chosen record is a row base, and the answer times 16 picks the row.
                    // Example: offset 60 holding 2 and answer 3 read list entry 2 and start 48
                    // bytes into its rows.
                    ctx.R0 = Loads.Word(ctx.R2, 8388736u);
                    ctx.R0 = Loads.Word(ctx.R0 + 60u, 406853696u);
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 18350360u);
                    ctx.R4 = Loads.Word(ctx.R0 + 8u, 405018660u);
                    ctx.R0 = ctx.R3 << 4;
                    ctx.R4 = ctx.R4 + ctx.R0;
                    ctx.R3 = 0u;
                    ctx.R6 = ctx.R2;
                    ctx.R5 = ctx.R6;
                    // Exit test is signed R3 greater than 12, so indices 0 through 12 run: 13
                    // bytes added to 13 counters spaced 4 bytes apart.
                    while (true) {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 1, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R1 = Loads.Word(ctx.R5, 826552644u);
                        ctx.R0 = ctx.R3 << 2;
                        ctx.R1 = ctx.R1 + 68u;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = ctx.R4 + ctx.R3;
                        // Each row byte is zero-extended and added to its counter; the word add
                        // wraps on overflow.
                        ctx.R2 = Memory.Read8(ctx.R0, 411048064u);
                        ctx.R0 = Loads.Word(ctx.R1, 1611161608u);
                        ctx.R0 = ctx.R0 + ctx.R2;
                        Memory.Write32(ctx.R1, ctx.R0);
                        ctx.R3 = ctx.R3 + 1u;
                        uint indexDiff = ctx.R3 - 12u;
                        ctx.N = (int)indexDiff < 0;
                        ctx.Z = indexDiff == 0u;
                        ctx.C = ctx.R3 >= 12u;
                        ctx.V = (int)((ctx.R3 ^ 12u) & (ctx.R3 ^ indexDiff)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R6, 1665688392u);
                    // R1 holds the block pointer and R0 = 0 for the store after the branch.
                    ctx.R0 = 0u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                    ctx.R0 = 33797120u;
                    ctx.R1 = Loads.Word(ctx.R0, 1674077128u);
                    // 55 replaces the value at offset 60 and 1 goes to offset 52; no counter
                    // changes on this path.
                    ctx.R0 = 55u;
                    Memory.Write32(ctx.R1 + 60u, ctx.R0);
                    ctx.R0 = 1u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                // Both answer paths meet here, with R1 the block pointer and R0 the new offset-52
                // value.
                Memory.Write32(ctx.R1 + 52u, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 4u;
            uint saved = ctx.R13;
            ctx.R4 = Memory.Read32(saved, 1191200512u);
            ctx.R5 = Memory.Read32(saved + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(saved + 8u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 3);
            ctx.R13 = saved + 12u;
            ctx.R0 = Memory.Read32(ctx.R13, 639903268u);
            ctx.R13 = ctx.R13 + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress) {
                // A popped target within this function's own 106 bytes throws JumpError; any other
                // mismatch goes to IndirectJump.
                if ((target & ~1u) - 134465826u < 106u) {
                    throw Recomp.JumpError("UpdateNatureTotals", 134465922u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        #endregion
    }
}
