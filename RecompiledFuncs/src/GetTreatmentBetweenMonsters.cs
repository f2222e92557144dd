/*
 * Computes a small code for a pair of records passed in R0 and R1, working on a modeled CPU
 * context whose registers, flags and stack live in ctx and emulated memory.
 * GetTreatmentBetweenMonsters saves R4–R6 and the link register, then loads each record's data
 * pointer from offset 112. EvaluateTreatmentBetweenMonsters then leaves 0, 2, or a byte read
 * through LookUpTreatment in R0, and the entry method restores registers and returns through the
 * popped link. GetTreatmentBetweenMonstersIgnoreStatus takes a shorter path that yields 0, 1 or 2.
 * The small helpers write results the way flag-setting moves, compares and adds do, and every step
 * charges Scheduler.Cycles.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// R0 and R1 carry the two records, and R2 and R3 carry byte-sized options. The return
        /// address is kept with bit 0 cleared so it can be compared against the popped target,
        /// which is masked the same way.
        /// </summary>
        public static void GetTreatmentBetweenMonsters(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // Cycles are charged before any work is done, and if the count has reached
            // Scheduler.NextEvent, pending events are handled before the body runs.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint stackPointer = ctx.R13;
            uint frame = stackPointer - 16u;
            // The frame holds R4, R5 and R6 at offsets 0, 4 and 8 and the link at 12; the epilogue
            // reads them back in that order, so layout and pop order must stay matched.
            Memory.Write32(frame + 0, ctx.R4);
            Memory.Write32(frame + 4, ctx.R5);
            Memory.Write32(frame + 8, ctx.R6);
            Memory.Write32(frame + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = stackPointer - 16u;
            ctx.R6 = ctx.R0;
            // Shifting a uint left 24 and then right 24 zero-extends the low byte, so 0x1FF
            // becomes 0xFF; the later zero tests on R2 and R3 see only that byte.
            ctx.R2 = ctx.R2 << 24;
            ctx.R2 = ctx.R2 >> 24;
            ctx.R3 = ctx.R3 << 24;
            ctx.R3 = ctx.R3 >> 24;
            // R5 becomes the first record's data pointer and R4 the second's. R1 itself is left
            // untouched because Evaluate compares R6 against R1 to detect the same record passed
            // twice.
            ctx.R5 = Loads.Word(ctx.R6 + 112u, 1116619406u);
            ctx.R4 = Loads.Word(ctx.R1 + 112u, 3506557185u);
            // A false result means a nested call is unwinding and could not resume, so the method
            // leaves at once without restoring R4–R6 or SP.
            if (!EvaluateTreatmentBetweenMonsters(ctx)) { return; }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // R4–R6 are popped first and the saved link lands in R1; R0 is not touched here, so it
            // alone carries the code out.
            uint savedRegisters = ctx.R13;
            ctx.R4 = Memory.Read32(savedRegisters, 1191724808u);
            ctx.R5 = Memory.Read32(savedRegisters + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(savedRegisters + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegisters, 3);
            ctx.R13 = savedRegisters + 12u;
            uint savedLink = ctx.R13;
            ctx.R1 = Memory.Read32(savedLink, 0u);
            ctx.R13 = savedLink + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // When the popped target equals the entry link, a plain C# return continues the
            // caller. Otherwise a target inside the 226-byte window starting at 134682010 throws
            // Recomp.JumpError, and any other target goes through Recomp.IndirectJump.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 134682010u < 226u) {
                    throw Recomp.JumpError("GetTreatmentBetweenMonsters", 134682228u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Checks run in order and the first match decides. Identical record pointers give 0.
        /// Several data-byte tests give the fallback 2: a +8 byte of 1 on either side, a +164 byte
        /// of 4 or 1 on either side, or, when R3 is nonzero, a zero +6 byte on the first record
        /// together with a +176 byte of 6 on the second. Every other path ends in LookUpTreatment
        /// or in a decision made by CanSeeInvisibleMonsters.
        /// </summary>
        private static bool EvaluateTreatmentBetweenMonsters(RecompContext ctx) {
            CompareForTreatment(ctx, ctx.R6, ctx.R1);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                SetTreatmentResult(ctx, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R5 + 8u, 3492270119u);
            CompareForTreatment(ctx, ctx.R0, 1u);
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); SetFallbackTreatment(ctx); return true; }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4 + 8u, 3492073508u);
            CompareForTreatment(ctx, ctx.R0, 1u);
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); SetFallbackTreatment(ctx); return true; }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 164u;
            // R1 keeps the first record's +164 byte and R0 receives the second's at 83. The
            // recompares against 1 at 88 and 92 rely on neither register changing in between.
            ctx.R1 = Memory.Read8(ctx.R0, 3491745823u);
            CompareForTreatment(ctx, ctx.R1, 4u);
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); SetFallbackTreatment(ctx); return true; }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 164u;
            ctx.R0 = Memory.Read8(ctx.R0, 3491418138u);
            CompareForTreatment(ctx, ctx.R0, 4u);
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); SetFallbackTreatment(ctx); return true; }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            CompareForTreatment(ctx, ctx.R1, 1u);
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); SetFallbackTreatment(ctx); return true; }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            CompareForTreatment(ctx, ctx.R0, 1u);
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); SetFallbackTreatment(ctx); return true; }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A zero R3 skips the +6/+176 test entirely, and so does a nonzero +6 byte on the
            // first record.
            ctx.Z = ctx.R3 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R5 + 6u, 3506753796u);
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 + 176u;
                    ctx.R0 = Memory.Read8(ctx.R0, 3490500620u);
                    CompareForTreatment(ctx, ctx.R0, 6u);
                    if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); SetFallbackTreatment(ctx); return true; }
                }
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R2 == 0u;
            // Any nonzero R2 goes straight to the table lookup, bypassing the +228 and
            // CanSeeInvisibleMonsters checks.
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); LookUpTreatment(ctx); return true; }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 228u;
            ctx.R0 = Memory.Read8(ctx.R0, 3506950407u);
            ctx.Z = ctx.R0 - 1u == 0u;
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); LookUpTreatment(ctx); return true; }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Adding 0 copies R6, the first record, into R0 as the callee's argument. R14 is then
            // set as the return link the callee expects.
            AddForTreatment(ctx, ctx.R6, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134682113u;
            Funcs.CanSeeInvisibleMonsters(ctx);
            // If the call left an unwind pending that cannot resume at this point, false tells the
            // entry method to stop.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134682112u)) { return false; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the callee's R0 counts: a return of 0x100 shifts to zero and
            // falls through to the fallback 2.
            ctx.R0 = ctx.R0 << 24;
            CompareForTreatment(ctx, ctx.R0, 0u);
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); LookUpTreatment(ctx); return true; }

            SetFallbackTreatment(ctx);
            return true;
        }

        /// <summary>
        /// The index is built as R3 + 2·R1 + 4·R5 + 8·R6, and R0 becomes the byte at 135294949 plus
        /// that index. R1, R2, R3, R5 and R6 are overwritten; the entry method's epilogue restores
        /// R5 and R6.
        /// </summary>
        private static void LookUpTreatment(RecompContext ctx) {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // 128 << 1 gives 256, so this reads the first record's data byte at +256. A value of 0
            // maps to R6 = 0, 1 maps to 1, and any other value maps to 2.
            ctx.R1 = 128u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R5 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 671098880u);
            ctx.R6 = 0u;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R6 = 2u;
                ctx.Z = ctx.R0 - 1u == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 = 1u;
                }
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // When the first record's +8 byte is 0, R5 reports whether its +6 byte is nonzero;
            // otherwise R5 is 1 only when the +8 byte equals 3.
            ctx.R0 = Memory.Read8(ctx.R5 + 8u, 3489976324u);
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = Memory.Read8(ctx.R5 + 6u, 1124614920u);
                // For a byte b, (0 − b) | b has bit 31 set exactly when b is nonzero. For example,
                // b = 5 gives 0xFFFFFFFB | 5, whose top bit yields R5 = 1, while b = 0 yields 0.
                ctx.R0 = 0u - ctx.R1;
                ctx.R0 = ctx.R0 | ctx.R1;
                ctx.R5 = ctx.R0 >> 31;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = 0u;
                ctx.Z = ctx.R0 - 3u == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R5 = 1u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The second record gets the same 0-or-1 derivation, with the result placed in R1
            // rather than R5.
            ctx.R0 = Memory.Read8(ctx.R4 + 8u, 3489976324u);
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = Memory.Read8(ctx.R4 + 6u, 1124614920u);
                ctx.R0 = 0u - ctx.R1;
                ctx.R0 = ctx.R0 | ctx.R1;
                ctx.R1 = ctx.R0 >> 31;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0u;
                ctx.Z = ctx.R0 - 3u == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R1 = 1u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R3 = 0u;
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 200u;
            // R3 becomes 1 only when the second record's +200 byte is 2.
            ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
            ctx.Z = ctx.R0 - 2u == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = 1u;
            }

            // Each factor is bounded (R6 ≤ 2, the others ≤ 1), so the index ranges from 0 to 2·8 +
            // 4 + 2 + 1 = 23. For example, R6 = 2, R5 = 1, R1 = 0 and R3 = 1 give 16 + 4 + 0 + 1 =
            // 21.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 0, 2);
            ctx.R2 = 135294949u;
            ctx.R0 = ctx.R1 << 1;
            ctx.R0 = ctx.R3 + ctx.R0;
            ctx.R1 = ctx.R5 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = ctx.R6 << 3;
            ctx.R0 = ctx.R0 + ctx.R1;
            // The add leaves the table address in R0, which the byte read then replaces with the
            // result.
            AddForTreatment(ctx, ctx.R0, ctx.R2);
            ctx.R0 = Memory.Read8(ctx.R0, 3154295810u);
        }

        /// <summary>
        /// Only the link register is pushed, since this path never touches R4–R6. R0 ends as 0 when
        /// both +6 bytes match and 1 when they differ, provided ShouldCompareMonsterIds passes;
        /// otherwise it ends as 2.
        /// </summary>
        public static void GetTreatmentBetweenMonstersIgnoreStatus(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 2, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint stackPointer = ctx.R13;
            Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            // R2 and R1 are replaced by the data pointers of the records passed in R0 and R1.
            ctx.R2 = Loads.Word(ctx.R0 + 112u, 470817808u);
            ctx.R1 = Loads.Word(ctx.R1 + 112u, 816066724u);

            if (ShouldCompareMonsterIds(ctx)) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = Memory.Read8(ctx.R2 + 6u, 1116226184u);
                ctx.R1 = Memory.Read8(ctx.R1 + 6u, 3506557185u);
                CompareForTreatment(ctx, ctx.R0, ctx.R1);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    SetTreatmentResult(ctx, 1u);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    SetTreatmentResult(ctx, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                SetFallbackTreatment(ctx);
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint savedLink = ctx.R13;
            // The saved link is popped into R1 after R0 already holds the result.
            ctx.R1 = Memory.Read32(savedLink, 3039868208u);
            ctx.R13 = savedLink + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The same rule applies as in the first entry method: only targets inside this
                // 106-byte window raise a jump error.
                if ((target & 0xFFFFFFFEu) - 134682238u < 106u) {
                    throw Recomp.JumpError("GetTreatmentBetweenMonstersIgnoreStatus", 134682342u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Returns true only when both records, first R2 and then R1, pass all three tests: their
        /// +164 byte is not 1, LoadTypeFlag gives 0, and their +8 byte is 0. The first failing test
        /// returns false. R0 is overwritten along the way.
        /// </summary>
        private static bool ShouldCompareMonsterIds(RecompContext ctx) {
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 164u;
            ctx.R0 = Memory.Read8(ctx.R0, 3491942434u);
            CompareForTreatment(ctx, ctx.R0, 1u);
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); return false; }

            LoadTypeFlag(ctx, ctx.R2);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            CompareForTreatment(ctx, ctx.R0, 0u);
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); return false; }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R2 + 8u, 3507736851u);
            CompareForTreatment(ctx, ctx.R0, 0u);
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); return false; }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 164u;
            ctx.R0 = Memory.Read8(ctx.R0, 3490631694u);
            CompareForTreatment(ctx, ctx.R0, 1u);
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); return false; }

            LoadTypeFlag(ctx, ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            CompareForTreatment(ctx, ctx.R0, 0u);
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); return false; }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R1 + 8u, 3489779713u);
            CompareForTreatment(ctx, ctx.R0, 0u);
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); return true; }
            return false;
        }

        /// <summary>
        /// R0 becomes 1 when the byte at +64 is 74 or 71 and 0 otherwise. The Z flag reflects the
        /// last comparison rather than R0, so callers test R0 themselves.
        /// </summary>
        private static void LoadTypeFlag(RecompContext ctx, uint monsterData) {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = monsterData;
            ctx.R0 = ctx.R0 + 64u;
            ctx.R0 = Memory.Read8(ctx.R0, 3489779713u);
            ctx.Z = ctx.R0 - 74u == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 - 71u == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }

        /// <summary>
        /// Produces the code 2 used whenever a check decides without a table lookup; N and Z end
        /// cleared.
        /// </summary>
        private static void SetFallbackTreatment(RecompContext ctx) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            SetTreatmentResult(ctx, 2u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }

        /// <summary>
        /// N is taken from bit 31 and Z from zero, while C and V keep their previous values.
        /// </summary>
        private static void SetTreatmentResult(RecompContext ctx, uint value) {
            ctx.N = (int)value < 0;
            ctx.Z = value == 0u;
            ctx.R0 = value;
        }

        /// <summary>
        /// Sets Z, C (unsigned left ≥ right) and V (signed overflow of left − right), but leaves N
        /// unchanged. For example, left 1 and right 4 give difference 0xFFFFFFFD with Z and C
        /// false.
        /// </summary>
        private static void CompareForTreatment(RecompContext ctx, uint left, uint right) {
            uint difference = left - right;
            ctx.Z = difference == 0u;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
        }

        /// <summary>
        /// C is set on unsigned wraparound, when sum &lt; left, and V when both operands share a
        /// sign that the sum lacks. For example, 0x7FFFFFFF + 1 sets V but not C. R0 is always
        /// overwritten, even when the sum serves only as an address or an argument.
        /// </summary>
        private static void AddForTreatment(RecompContext ctx, uint left, uint right) {
            uint sum = left + right;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0u;
            ctx.C = sum < left;
            ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
            ctx.R0 = sum;
        }
    }
}
