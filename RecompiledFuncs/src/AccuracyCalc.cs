/*
 * Decides whether a move lands. AccuracyCalc builds the emulated stack frame and then calls
 * EvaluateAccuracy. EvaluateAccuracy draws a random roll and runs a chain of early hit-or-miss
 * tests. If none of them settles the result, it scales the move's chance by two stage tables, one
 * read from each entity's data block, and compares the roll with the scaled chance. AccuracyCalc
 * then turns the boolean into R0 and the Z flag, restores the saved registers, and returns through
 * the saved link value. Every called routine may start unwinding, and in that case both methods
 * stop at once, without restoring the frame.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Caller supplies R0 and R1 as the two entity pointers, R2 as the move pointer, R3 as a
        /// value passed straight through to GetMoveAccuracyOrAiChance, and one word on the stack.
        /// On a normal return, R0 is 1 with Z clear for a hit, or 0 with Z set for a miss.
        /// </summary>
        public static void AccuracyCalc(LibRecomp.RecompContext ctx) {
            // Bit 0 is cleared so that the popped return value can be compared with it at the end,
            // whatever its low bit is.
            uint returnTarget = ctx.R14 & 0xFFFFFFFEu;
            // Pending scheduler events are handled only here at entry, never inside the body.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(10, 2, 3, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }

            // push {r4-r7, lr}
            uint sp = ctx.R13;
            // The first frame holds R4, R5, R6, R7 and R14 at offsets 0 to 16. Offset 16 is the
            // word that is later popped into R1 and used as the return target.
            uint frame = sp - 20u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            AGBModern.Memory.Write32(frame + 8u, ctx.R6);
            AGBModern.Memory.Write32(frame + 12u, ctx.R7);
            AGBModern.Memory.Write32(frame + 16u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = sp - 20u;

            // push {r8-r10}
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            sp = ctx.R13;
            // R8 to R10 can only reach memory after being copied into R5 to R7, so the second
            // frame holds the old R8, R9 and R10 in that order.
            frame = sp - 12u;
            AGBModern.Memory.Write32(frame, ctx.R5);
            AGBModern.Memory.Write32(frame + 4u, ctx.R6);
            AGBModern.Memory.Write32(frame + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = sp - 12u;
            // This reserves a one-word slot at the new R13 for the random roll. Below it sit 12
            // bytes of saved high registers and 20 bytes of saved low registers and R14, so the
            // caller's first stack word is at R13 + 36.
            ctx.R13 = ctx.R13 - 4u;

            // A false result means an unwind could not resume inside EvaluateAccuracy. The frame
            // is then left pushed and no return value is written.
            if (!EvaluateAccuracy(ctx, out bool hit)) {
                return;
            }

            // Only these two branches write R0 and the flags seen by the caller. The hit and miss
            // paths also charge different fetch cycles.
            if (hit) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1u;
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // This frees the roll slot, so that R13 points at the saved R8 again before the pops.
            ctx.R13 = ctx.R13 + 4u;

            // pop {r8-r10}
            sp = ctx.R13;
            // R3, R4 and R5 serve as scratch for the high-register restore. R3 keeps the saved R8
            // value afterwards, while R4 and R5 are overwritten by the next pop.
            ctx.R3 = AGBModern.Memory.Read32(sp, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(sp + 4u, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(sp + 8u, 1184974497u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            // pop {r4-r7}
            sp = ctx.R13;
            // This reloads the caller's R4 to R7 from the first frame, which leaves R13 at the
            // saved R14 word.
            ctx.R4 = AGBModern.Memory.Read32(sp, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(sp + 4u, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(sp + 8u, 1191724808u);
            ctx.R7 = AGBModern.Memory.Read32(sp + 12u, 1191724808u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16u;

            // pop {r1}; bx r1
            sp = ctx.R13;
            // The saved R14 lands in R1, so R1 is also clobbered on return.
            ctx.R1 = AGBModern.Memory.Read32(sp, 0u);
            ctx.R13 = sp + 4u;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // If the popped target matches the entry link value, the method simply returns to its
            // C# caller. Only a changed target needs further handling.
            if ((target & 0xFFFFFFFEu) != returnTarget) {
                // An unsigned subtraction makes one compare test the range 0x08056B36 to
                // 0x08056CE5, because addresses below the start wrap to large values. A target in
                // that span throws JumpError, and a target outside it goes to IndirectJump.
                if ((target & 0xFFFFFFFEu) - 0x08056B36u < 0x1B0u) {
                    throw LibRecomp.Recomp.JumpError("AccuracyCalc", 0x08056CE4u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Returns false only when a call unwinds and TryResumeAt fails. Otherwise it returns true,
        /// with hit holding the decision. The early exits return in this order: same entity, IQ
        /// check for move 355, byte state 1 or 2, chance above 100, and weather value 4. After
        /// these comes the scaled roll comparison.
        /// </summary>
        private static bool EvaluateAccuracy(LibRecomp.RecompContext ctx, out bool hit) {
            hit = false;

            // These registers keep their roles for the rest of the method: R7 and R6 hold the two
            // entities, R8 holds the move, R5 will hold the chance, and R4 the current stage.
            ctx.R7 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R8 = ctx.R2;
            ctx.V = false;
            ctx.R1 = ctx.R3;
            // R13 + 36 reaches past the roll slot and both saved frames to the caller's stack
            // argument. Only its low byte is kept.
            ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 36u, 237243940u);
            ctx.R4 = ctx.R4 << 24;
            uint skipCheck = ctx.R4 >> 24;
            ctx.N = (int)skipCheck < 0;
            ctx.Z = skipCheck == 0u;
            ctx.C = (ctx.R4 & 0x00800000u) != 0u;
            ctx.R4 = skipCheck;
            ctx.R0 = ctx.R8;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each call follows the same pattern. R14 gets the return address with bit 0 set, and
            // TryResumeAt is given that address with bit 0 cleared, so an unwind in progress can
            // re-enter here.
            ctx.R14 = 0x08056B55u;
            Funcs.GetMoveAccuracyOrAiChance(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08056B54u)) {
                return false;
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.C = false;
            ctx.V = false;
            // The chance from GetMoveAccuracyOrAiChance is kept in R5 as a signed value. Later
            // subtractions and scaling can make it negative.
            ctx.R5 = ctx.R0;
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 100u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08056B5Du;
            // DungeonRandInt receives 100 in R0. Its result is the roll used in the final
            // comparison.
            Funcs.DungeonRandInt(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08056B5Cu)) {
                return false;
            }

            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 1, 1);
            // The roll is stored in the reserved stack slot because R0 is reused by every later
            // call. It is read back only at the very end.
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            // Each entity's word at offset 112 is a pointer to a data block. R9 belongs to the
            // entity in R7 and R10 to the entity in R6. The stage values, state byte and override
            // byte are all read through these two pointers.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R7 + 112u, 1865510705u);
            ctx.R9 = ctx.R0;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R6 + 112u, 738208768u);
            ctx.R10 = ctx.R1;

            // Attacking oneself always hits when the check is not skipped.
            ctx.Z = ctx.R4 == 0u;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint attacker = ctx.R7;
                uint defender = ctx.R6;
                // This subtraction stands in for a register compare, with all four flags derived
                // as ARM CMP would set them. Only Z decides the branch.
                uint entityDiff = attacker - defender;
                ctx.Z = entityDiff == 0u;
                ctx.C = attacker >= defender;
                ctx.V = (int)((attacker ^ defender) & (attacker ^ entityDiff)) < 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    hit = true;
                    return true;
                }
            }

            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = ctx.R8;
            // The halfword at move + 2 is compared with 355. Only on a match is IqSkillIsEnabled
            // called with the R7 entity and 4, and a nonzero low byte from it means a hit.
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0 + 2u, 1115767425u);
            ctx.R0 = 355u;
            ctx.Z = ctx.R1 - ctx.R0 == 0u;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = ctx.R7;
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = 4u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056B83u;
                Funcs.IqSkillIsEnabled(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08056B82u)) {
                    return false;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps just the low byte of the boolean result, so any upper
                // bits the callee leaves in R0 are ignored.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    hit = true;
                    return true;
                }
            }

            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R9;
            ctx.R0 = ctx.R0 + 220u;
            // This byte from the R9 block decides the outcome outright for two values: 1 always
            // hits and 2 always misses. Any other value falls through to the chance checks.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3506491648u);
            uint state = ctx.R0;
            uint stateDiff = state - 1u;
            ctx.Z = stateDiff == 0u;
            ctx.C = state >= 1u;
            ctx.V = (int)((state ^ 1u) & (state ^ stateDiff)) < 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                hit = true;
                return true;
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            state = ctx.R0;
            stateDiff = state - 2u;
            ctx.Z = stateDiff == 0u;
            ctx.C = state >= 2u;
            ctx.V = (int)((state ^ 2u) & (state ^ stateDiff)) < 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                hit = false;
                return true;
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint chance = ctx.R5;
            uint chanceDiff = chance - 100u;
            ctx.N = (int)chanceDiff < 0;
            ctx.Z = chanceDiff == 0u;
            ctx.C = chance >= 100u;
            ctx.V = (int)((chance ^ 100u) & (chance ^ chanceDiff)) < 0;
            // The signed test sends a chance of 100 or less on to scaling. A chance of 101 or more
            // hits without using the roll, while a negative chance counts as less than 100.
            if (ctx.Z || ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                hit = true;
                return true;
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R6;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 35u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08056BABu;
            // HasHeldItem is called with the R6 entity and 35. If it reports true, a word read
            // from 0x080F519C is subtracted from the chance.
            Funcs.HasHeldItem(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08056BAAu)) {
                return false;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                ctx.R0 = 0x080F519Cu;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 472914992u);
                ctx.R5 = ctx.R5 - ctx.R0;
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R6;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 5u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08056BBFu;
            // IqSkillIsEnabled is called with the R6 entity and 5. If enabled, a second word, from
            // 0x080F51A0, is subtracted as well, so both reductions can stack.
            Funcs.IqSkillIsEnabled(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08056BBEu)) {
                return false;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                ctx.R0 = 0x080F51A0u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1179207241u);
                ctx.R5 = ctx.R5 - ctx.R0;
            }

            // Attacker's accuracy stage.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = ctx.R9;
            ctx.R0 = 36u;
            // The stage is a signed halfword at offset 36 of the R9 block, so it may start out
            // negative before clamping.
            ctx.R4 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R0, 556998963u);
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R7;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 51u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08056BD9u;
            // If AbilityIsActive reports true for the R7 entity with 51, the stage rises by 2.
            Funcs.AbilityIsActive(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08056BD8u)) {
                return false;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 2u;
            }

            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = ctx.R8;
            // Weather is looked up only when the move halfword equals 64. GetApparentWeather
            // receives the R7 entity, and only the low byte of its result is compared.
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1 + 2u, 3507081481u);
            ctx.Z = ctx.R0 - 64u == 0u;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = (int)ctx.R7 < 0;
                ctx.Z = ctx.R7 == 0u;
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = ctx.R7;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056BEFu;
                Funcs.GetApparentWeather(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08056BEEu)) {
                    return false;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                uint weather = ctx.R0;
                uint weatherDiff = weather - 4u;
                ctx.Z = weatherDiff == 0u;
                ctx.C = weather >= 4u;
                ctx.V = (int)((weather ^ 4u) & (weather ^ weatherDiff)) < 0;
                // Weather value 4 ends the check as a hit. The stage and the roll are not
                // consulted.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    hit = true;
                    return true;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 - 1u == 0u;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Weather value 1 lowers the stage by 2. Any other value leaves it unchanged.
                    ctx.R4 = ctx.R4 - 2u;
                }
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A negative stage is clamped to 0. With V forced clear, N != V simply means bit 31 is
            // set.
            ctx.N = (int)ctx.R4 < 0;
            ctx.V = false;
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 0u;
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint stage = ctx.R4;
            uint stageDiff = stage - 20u;
            ctx.N = (int)stageDiff < 0;
            ctx.Z = stageDiff == 0u;
            ctx.V = (int)((stage ^ 20u) & (stage ^ stageDiff)) < 0;
            // A stage above 20 is clamped to 20, so the table index always lies between 0 and 20.
            if (ctx.Z || ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 20u;
            }

            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R1 = 0x080F50F4u;
            // Each entry is one word, so the stage is multiplied by 4 to form the byte offset. For
            // example, stage 10 reads the word at 0x080F50F4 + 40.
            ctx.R0 = ctx.R4 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3657488896u);
            ctx.N = (int)ctx.R0 < 0;
            ctx.V = false;
            // A negative table word is treated as 0. A zero chance then follows from the multiply
            // below.
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0u;
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = 200u;
            // 200 << 7 gives 25600, the cap applied to the table word before it is multiplied.
            ctx.R1 = ctx.R1 << 7;
            uint multiplier = ctx.R0;
            uint limit = ctx.R1;
            uint limitDiff = multiplier - limit;
            ctx.N = (int)limitDiff < 0;
            ctx.Z = limitDiff == 0u;
            ctx.V = (int)((multiplier ^ limit) & (multiplier ^ limitDiff)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R1;
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R5);
            // The unsigned multiply gives the same low 32 bits as a signed one. For example, a
            // chance of 80 and a table word of 384 give 30720, which becomes 120 after the shift
            // by 8.
            ctx.R5 = ctx.R0 * ctx.R5;
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R5 < 0;
            ctx.V = false;
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Adding 255 before the arithmetic shift makes negative products round toward
                // zero. For example, -300 becomes -45, which shifts to -1, whereas -300 shifted
                // directly would give -2.
                ctx.R0 = ctx.R0 + 255u;
            }

            // Target's evasion stage.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            // The scaled chance replaces R5. R4 is then reused for the second stage, which is a
            // signed halfword at offset 38 of the R10 block.
            ctx.R5 = (uint)((int)ctx.R0 >> 8);
            ctx.R0 = ctx.R10;
            ctx.R1 = 38u;
            ctx.R4 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 2013296640u);
            ctx.R0 = ctx.R0 + 245u;
            // If the byte at offset 245 of the R10 block is nonzero, the loaded stage is discarded
            // and set to 10 before any further adjustment.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3489714176u);
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 10u;
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = (int)ctx.R6 < 0;
            ctx.Z = ctx.R6 == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R6;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08056C43u;
            // This weather lookup uses the R6 entity. Only weather value 2 leads to the
            // AbilityIsActive check with 29, which adds 2 to the stage when true.
            Funcs.GetApparentWeather(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08056C42u)) {
                return false;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.Z = ctx.R0 - 2u == 0u;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = ctx.R6;
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = 29u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056C53u;
                Funcs.AbilityIsActive(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08056C52u)) {
                    return false;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 2u;
                }
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R7;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 48u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08056C63u;
            // AbilityIsActive is called for the R7 entity with 48. Only if it is active are the
            // move type and IsTypePhysical checked.
            Funcs.AbilityIsActive(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08056C62u)) {
                return false;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056C6Fu;
                Funcs.GetMoveType(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08056C6Eu)) {
                    return false;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint moveType = ctx.R0 >> 24;
                ctx.N = (int)moveType < 0;
                ctx.Z = moveType == 0u;
                ctx.C = (ctx.R0 & 0x00800000u) != 0u;
                ctx.R0 = moveType;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056C77u;
                Funcs.IsTypePhysical(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08056C76u)) {
                    return false;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = 0u;
                // R1 is set to 1 when IsTypePhysical returns zero. The following test adds 2 to
                // the stage only when R1 stayed 0, which is when IsTypePhysical returned nonzero.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1u;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R1 == 0u;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 2u;
                }
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // This stage is clamped in the same way as the first, to the range 0 to 20.
            ctx.N = (int)ctx.R4 < 0;
            ctx.V = false;
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 0u;
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            stage = ctx.R4;
            stageDiff = stage - 20u;
            ctx.N = (int)stageDiff < 0;
            ctx.Z = stageDiff == 0u;
            ctx.V = (int)((stage ^ 20u) & (stage ^ stageDiff)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 20u;
            }

            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 2);
            ctx.R0 = 0x080F50F4u;
            ctx.R1 = ctx.R4 << 2;
            // Adding 84 skips 21 words, so this second table starts right after the 21 entries
            // that indices 0 to 20 can reach in the first.
            ctx.R0 = ctx.R0 + 84u;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 3657488896u);
            ctx.N = (int)ctx.R0 < 0;
            ctx.V = false;
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0u;
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = 200u;
            ctx.R1 = ctx.R1 << 7;
            multiplier = ctx.R0;
            limit = ctx.R1;
            limitDiff = multiplier - limit;
            ctx.N = (int)limitDiff < 0;
            ctx.Z = limitDiff == 0u;
            ctx.V = (int)((multiplier ^ limit) & (multiplier ^ limitDiff)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R1;
            }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R5);
            // The second multiply scales the already scaled chance, with the same cap, the same
            // zero floor and the same rounding toward zero.
            ctx.R5 = ctx.R0 * ctx.R5;
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R5 < 0;
            ctx.V = false;
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 255u;
            }

            // Compare the stored random roll with the final chance.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The chance after both scalings is compared with the roll read back from the stack
            // slot that was stored right after DungeonRandInt.
            ctx.R5 = (uint)((int)ctx.R0 >> 8);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 3674921738u);
            uint roll = ctx.R0;
            uint finalChance = ctx.R5;
            uint rollDiff = roll - finalChance;
            ctx.N = (int)rollDiff < 0;
            ctx.C = roll >= finalChance;
            ctx.V = (int)((roll ^ finalChance) & (roll ^ rollDiff)) < 0;
            // A signed less-than decides the result. For example, a roll of 57 against a chance of
            // 60 hits, while a roll of 60 against a chance of 60 misses.
            if (ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                hit = true;
                return true;
            }

            // A roll equal to or above the final chance, including any roll against a final chance
            // of 0 or below, is a miss.
            hit = false;
            return true;
        }
    }
}
