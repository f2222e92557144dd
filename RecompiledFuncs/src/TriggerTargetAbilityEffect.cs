/*
 * Applies pending status effects to an entity whose pointer arrives in R0, with the CPU-style
 * state (registers R0-R14, flags N/Z/C/V, cycle count) held in ctx. TriggerTargetAbilityEffect
 * pushes R4-R7 and R14 below R13 and keeps the entity in R4, then calls EntityIsValid. If the low
 * byte of that result is nonzero, ApplyStatusEffects reads a flag halfword from the entity's data,
 * logs a message and runs a status routine for each set bit, then zeroes the halfword. The helpers
 * pass values only through ctx registers. When a call reports failure, every level returns at once
 * and skips the register restore.
 */
using System.Numerics;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void TriggerTargetAbilityEffect(RecompContext ctx)
            {
                // The low bit is masked off so the comparison at the end matches a saved return
                // address whether or not its Thumb bit is set.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // Save r4-r7 and lr.
                uint stackPointer = ctx.R13 - 20u;
                Memory.Write32(stackPointer, ctx.R4);
                Memory.Write32(stackPointer + 4u, ctx.R5);
                Memory.Write32(stackPointer + 8u, ctx.R6);
                Memory.Write32(stackPointer + 12u, ctx.R7);
                Memory.Write32(stackPointer + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPointer, 5);
                ctx.R13 = stackPointer;

                // R4 keeps the entity pointer for the whole routine, since R0 is overwritten by
                // every call.
                ctx.R4 = ThumbOps.MoveWithFlags(ctx, ctx.R0);
                // A false result means the call unwound and could not resume here, so the function
                // returns without popping its frame.
                if (!ThumbOps.CallAndResume(ctx, Funcs.EntityIsValid, 134569444u))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the EntityIsValid result counts: a result of 0x100 shifts
                // to 0 and takes the no-effects path, while 0x01 shifts to 0x01000000 and is
                // treated as valid.
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    if (!ApplyStatusEffects(ctx))
                    {
                        return;
                    }
                }

                // Restore r4-r7 and return.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Four saved words are reloaded and R13 moves up 16. The fifth word, the saved
                // R14, is read into R0, and R13 moves up another 4, so R13 ends 20 above the frame
                // base.
                uint savedRegisters = ctx.R13;
                ctx.R4 = Memory.Read32(savedRegisters, 1191200512u);
                ctx.R5 = Memory.Read32(savedRegisters + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(savedRegisters + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(savedRegisters + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegisters, 4);
                ctx.R13 = savedRegisters + 16u;
                ctx.R0 = Memory.Read32(ctx.R13, 4003786404u);
                ctx.R13 = ctx.R13 + 4u;

                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // If the popped address is the one the caller passed in R14, control simply
                // returns. Any other target goes through the indirect-jump path.
                if ((target & 0xFFFFFFFEu) != returnAddress)
                {
                    // Unsigned subtraction makes this a single range test: targets below 134569438
                    // wrap to huge values and fail it. Only addresses from 134569438 to 134569887
                    // throw.
                    if ((target & 0xFFFFFFFEu) - 134569438u < 450u)
                    {
                        throw Recomp.JumpError("TriggerTargetAbilityEffect", 134569830u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            private static bool ApplyStatusEffects(RecompContext ctx)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                // R6 is the word at entity+112. R7 = 188 << 1 = 376, so R5 = R6 + 376 is the
                // halfword that every TestStatusBit call reads. With R6 = 0x1000, for example, the
                // flags are at 0x1178.
                ctx.R6 = Loads.Word(ctx.R4 + 112u, 8323199u);
                ctx.R7 = 188u << 1;
                ctx.R5 = ctx.R6 + ctx.R7;

                // Each bit is tested on its own and in order, so several set bits run several
                // routines. Bits 1, 2 and 4 call ImmobilizedStatusTarget, 8 and 16 call paralysis,
                // and 32 and 64 call poison.
                if (TestStatusBit(ctx, 1074282504u, 1u))
                {
                    if (!LogTargetMessage(ctx, 135261860u, 134569480u)) return false;
                    if (!ApplyImmobilized(ctx, 134569488u)) return false;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (TestStatusBit(ctx, 1074282504u, 2u))
                {
                    if (!LogTargetMessage(ctx, 135261896u, 134569508u)) return false;
                    if (!ApplyImmobilized(ctx, 134569516u)) return false;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (TestStatusBit(ctx, 1074282504u, 4u))
                {
                    if (!LogTargetMessage(ctx, 135261932u, 134569536u)) return false;
                    if (!ApplyImmobilized(ctx, 134569544u)) return false;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (TestStatusBit(ctx, 1074282504u, 8u))
                {
                    if (!LogTargetMessage(ctx, 135261964u, 134569564u)) return false;
                    if (!InflictOnTarget(ctx, Funcs.TryInflictParalysisStatus, 134569574u)) return false;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (TestStatusBit(ctx, 1074282504u, 16u))
                {
                    if (!LogTargetMessage(ctx, 135262000u, 134569594u)) return false;
                    if (!InflictOnTarget(ctx, Funcs.TryInflictParalysisStatus, 134569604u)) return false;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (TestStatusBit(ctx, 1074282504u, 32u))
                {
                    if (!LogTargetMessage(ctx, 135262028u, 134569624u)) return false;
                    if (!InflictOnTarget(ctx, Funcs.PoisonedStatusTarget, 134569634u)) return false;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (TestStatusBit(ctx, 1074282504u, 64u))
                {
                    if (!LogTargetMessage(ctx, 135262032u, 134569654u)) return false;
                    if (!InflictOnTarget(ctx, Funcs.PoisonedStatusTarget, 134569664u)) return false;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (TestStatusBit(ctx, 1074282504u, 128u))
                {
                    if (!LogTargetMessage(ctx, 135262036u, 134569684u)) return false;

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // For bit 128, CalculateStatusTurns is called first with (entity, 135220852,
                    // 1). Its R0 result is passed as R2 to SleepStatusTarget.
                    ctx.R1 = 135220852u;
                    ctx.R0 = ctx.R4;
                    ctx.R2 = ThumbOps.MoveWithFlags(ctx, 1u);
                    if (!ThumbOps.CallAndResume(ctx, Funcs.CalculateStatusTurns, 134569694u)) return false;

                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R2 = ctx.R0;
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                    ctx.R3 = ThumbOps.MoveWithFlags(ctx, 1u);
                    if (!ThumbOps.CallAndResume(ctx, Funcs.SleepStatusTarget, 134569706u)) return false;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // 128 << 1 is bit 256, which leads to BurnedStatusTarget. The next block tests 128
                // << 2, bit 512, for InfatuateStatusTarget.
                if (TestStatusBit(ctx, 4194368u, 128u << 1))
                {
                    if (!LogTargetMessage(ctx, 135262068u, 134569728u)) return false;

                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                    ctx.R2 = 1u;
                    ctx.R3 = ThumbOps.MoveWithFlags(ctx, 1u);
                    if (!ThumbOps.CallAndResume(ctx, Funcs.BurnedStatusTarget, 134569740u)) return false;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (TestStatusBit(ctx, 8388736u, 128u << 2))
                {
                    if (!LogTargetMessage(ctx, 135262104u, 134569762u)) return false;
                    if (!InflictOnTarget(ctx, Funcs.InfatuateStatusTarget, 134569772u)) return false;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // R5 is rebuilt from R6 and R7 so that this test and the final clear use R6 + 376,
                // whatever the earlier calls left in R5.
                ctx.R5 = ctx.R6 + ctx.R7;
                bool hasFlag = TestStatusBit(ctx, 12583104u, 128u << 3);
                ctx.C = true;
                ctx.V = false;
                if (hasFlag)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // For bit 1024, placeholder tags are substituted before the message is logged.
                    // The low byte of the halfword at 135221252 is then stored at R6 + 250.
                    ctx.R0 = 33742744u;
                    ctx.R1 = ctx.R4;
                    ctx.R2 = ThumbOps.MoveWithFlags(ctx, 0u);
                    if (!ThumbOps.CallAndResume(ctx, Funcs.SubstitutePlaceholderStringTags, 134569796u)) return false;

                    if (!LogTargetMessage(ctx, 135262160u, 134569806u)) return false;

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ThumbOps.MoveWithFlags(ctx, ctx.R4);
                    if (!ThumbOps.CallAndResume(ctx, Funcs.sub_80428A0, 134569812u)) return false;

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
                    ctx.R0 = 135221252u;
                    ctx.R1 = Loads.Halfword(ctx.R0, 821702906u);
                    uint flagAddress = ctx.R6 + 250u;
                    // C and V are set as for an add of 250 to R6: C is true only if the sum
                    // wrapped past 2^32, and V only if the signed sum overflowed.
                    ctx.C = flagAddress < ctx.R6;
                    ctx.V = (int)((ctx.R6 ^ flagAddress) & (250u ^ flagAddress)) < 0;
                    ctx.R0 = flagAddress;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                }

                // Clear the ability flags.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = true;
                // Clearing the whole halfword after all the tests means every flag bit, including
                // any with no branch here, is consumed once per pass.
                Memory.Write16(ctx.R5, (ushort)ctx.R0);
                return true;
            }

            private static bool TestStatusBit(RecompContext ctx, uint fetchTag, uint mask)
            {
                // The halfword is reread on every test, so a status routine that changes the flags
                // affects the bits tested after it.
                ctx.R1 = Loads.Halfword(ctx.R5, fetchTag);
                ctx.R0 = mask & ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    // The extra fetch cost is charged only when the bit is clear, which accounts
                    // for the skipped branch.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                return !ctx.Z;
            }

            private static bool LogTargetMessage(RecompContext ctx, uint messageAddress, uint resumeAddress)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = messageAddress;
                // R1 receives the word stored at messageAddress, not the address itself. R0 is the
                // entity.
                ctx.R1 = Loads.Word(ctx.R0, 4160550908u);
                ctx.R0 = ThumbOps.MoveWithFlags(ctx, ctx.R4);
                return ThumbOps.CallAndResume(ctx, Funcs.LogMessageByIdWithPopupCheckUser_Async, resumeAddress);
            }

            private static bool ApplyImmobilized(RecompContext ctx, uint resumeAddress)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                // The entity is passed as both R0 and R1. Routing R1 through MoveWithFlags also
                // sets N and Z from the pointer.
                ctx.R1 = ThumbOps.MoveWithFlags(ctx, ctx.R4);
                return ThumbOps.CallAndResume(ctx, Funcs.ImmobilizedStatusTarget, resumeAddress);
            }

            /// <summary>
            /// This is the shared call shape for status routines taking (entity, entity, 1). The
            /// routines that need other arguments are called inline.
            /// </summary>
            private static bool InflictOnTarget(RecompContext ctx, System.Action<RecompContext> statusFunction, uint resumeAddress)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R4;
                ctx.R2 = ThumbOps.MoveWithFlags(ctx, 1u);
                return ThumbOps.CallAndResume(ctx, statusFunction, resumeAddress);
            }
        }
    }

    // Helpers of this file; other files define their own MoveWithFlags and CallAndResume.
    file static class ThumbOps
    {
        public static uint MoveWithFlags(RecompContext ctx, uint value)
        {
            // N and Z follow the value, while C and V are both cleared. Callers that test C or V
            // after this see false.
            ctx.N = (int)value < 0;
            ctx.Z = value == 0u;
            ctx.C = false;
            ctx.V = false;
            return value;
        }

        public static bool CallAndResume(RecompContext ctx, System.Action<RecompContext> target, uint resumeAddress)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The resume address plus 1 becomes R14 with its low bit set. The epilogue of the
            // callee can then return to it, and it matches the masked return-address check.
            ctx.R14 = resumeAddress + 1u;
            target(ctx);
            // This is true when no unwind is in progress, or when the unwind can resume at
            // resumeAddress. Callers propagate false upward.
            return !Recomp.IsUnwinding || Recomp.TryResumeAt(resumeAddress);
        }
    }
}
