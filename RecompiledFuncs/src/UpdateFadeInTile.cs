/*
 * Records a new mode at 33715376, calls sub_800CDA8 with a code picked from that mode, sets the
 * word at 33730608 to 2290649224 and copies a 32-byte table to 100683584. Modes 0 and 2 pick code
 * 2 and the table at 134973380; any other mode picks code 1 and the table at 134973412, 32 bytes
 * further on. The previous word at 33715376 is returned in R0, and sub_80063B0 reads the same
 * word. R4, R5 and the link register are saved around the work.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void UpdateFadeInTile(RecompContext ctx) {
            // Sets Z, C and V as a subtract would, leaving N untouched; only Z is tested below.
            static void CompareWith(RecompContext context, uint left, uint right) {
                uint difference = left - right;
                context.Z = difference == 0u;
                context.C = left >= right;
                context.V = (int)((left ^ right) & (left ^ difference)) < 0;
            }

            // Returns the value and sets N and Z from it, like a flag-setting move.
            static uint MoveImmediate(RecompContext context, uint value) {
                context.N = (int)value < 0;
                context.Z = value == 0u;
                return value;
            }

            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // Save r4, r5 and the link register.
            uint frame = ctx.R13 - 12u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;

            ctx.R1 = ctx.R0;
            ctx.R0 = 33715376u;
            // The old mode is read into R5 before the new one is written, so it survives to become
            // the return value.
            ctx.R5 = Loads.Word(ctx.R0, 1610702849u);
            ctx.R4 = 100683584u;
            Memory.Write32(ctx.R0, ctx.R1);

            bool useFirstTable;
            // Worked cases: 0 matches the first test and 2 matches the second, while 1 or 3 fail
            // both and take the second table.
            CompareWith(ctx, ctx.R1, 0u);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                useFirstTable = true;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                CompareWith(ctx, ctx.R1, 2u);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    useFirstTable = false;
                } else {
                    useFirstTable = true;
                }
            }

            if (useFirstTable) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = MoveImmediate(ctx, 2u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value 134243163 is the resume address 134243162 with bit 0 set; a
                // callee that is unwinding and cannot resume there ends this method.
                ctx.R14 = 134243163u;
                Funcs.sub_800CDA8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134243162u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R2 = 134973380u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = MoveImmediate(ctx, 1u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134243187u;
                Funcs.sub_800CDA8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134243186u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R2 = 134973412u;
            }

            Scheduler.Cycles += 12 + CPUTiming.ROMFetch(2, 2, 2, 19, 2);
            ctx.R1 = 33730608u;
            ctx.R0 = 2290649224u;
            Memory.Write32(ctx.R1, ctx.R0);

            // Copy the selected tile table.
            for (int word = 0; word < 7; word++) {
                // Copies seven words with Read32 and an eighth with Loads.Word, 32 bytes in all;
                // R2 and R4 have each moved 28 bytes past their start when the last word is
                // copied.
                ctx.R0 = Memory.Read32(ctx.R2, word < 6 ? 3389114881u : 1745905680u);
                ctx.R2 = ctx.R2 + 4u;
                Memory.Write32(ctx.R4, ctx.R0);
                ctx.R4 = ctx.R4 + 4u;
            }
            ctx.R0 = Loads.Word(ctx.R2, 472390696u);
            Memory.Write32(ctx.R4, ctx.R0);

            // Return the previous fade mode.
            uint previousMode = ctx.R5;
            uint result = previousMode + 0u;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < previousMode;
            ctx.V = (int)((previousMode ^ result) & (0u ^ result)) < 0;
            ctx.R0 = result;

            // Restore r4 and r5.
            uint saved = ctx.R13;
            // Pops r4 and r5 and then the saved link value into R1, leaving R0 holding the
            // returned mode.
            ctx.R4 = Memory.Read32(saved, 1191724808u);
            ctx.R5 = Memory.Read32(saved + 4u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 2);
            ctx.R13 = saved + 8u;

            uint savedReturn = ctx.R13;
            ctx.R1 = Memory.Read32(savedReturn, 0u);
            ctx.R13 = savedReturn + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            uint targetAddress = target & ~1u;
            if (targetAddress != returnAddress) {
                // A different target within 110 bytes of 134243138 raises a jump error; any other
                // target goes through IndirectJump.
                if (targetAddress - 134243138u < 110u) {
                    throw Recomp.JumpError("UpdateFadeInTile", 134243232u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
