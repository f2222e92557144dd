/*
 * Runs a routine on the emulated register context that returns 1 or 0 in R0. Its inputs are a
 * 16-bit code in R0, three more register arguments and a byte taken from the caller's stack. The
 * low four bits of the code pick a first test: a GetTreatmentBetweenMonsters call, a comparison of
 * the first two arguments, or bytes read through the word at offset 112 of the R2 argument. Once
 * that test passes, bits 8 to 11 of the code, together with the stack byte, choose between
 * returning 1 at once, a check gated by CanUseOnTargetWithStatusChecker (status, sleep, quarter-HP
 * or byte-field helpers), and a percentage roll built from GetMoveAccuracyOrAiChance and
 * DungeonRandInt. Every step charges cycles to the shared scheduler, and each helper call is
 * followed by an unwinding check that can end the method early. Saved registers are restored
 * before the saved return address is either returned to directly or handed to IndirectJump.
 */
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>IsAITargetEligible from ROM</summary>
        public static void IsAITargetEligible(LibRecomp.RecompContext ctx) {
            // Return address with its low bit cleared; the Return block compares the popped return
            // address against it to choose between a plain C# return and IndirectJump.
            var caller = ctx.R14 & ~1u;
            // Entry cycles are charged first; if they reach NextEvent, pending events run before
            // any register or stack slot is changed.
            AGBModern.Scheduler.Cycles += 1 + ROMFetch(13, 2, 3, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                LibRecomp.Recomp.HandleEvents(ctx);
            // Pushes R4 to R7 and R14 as one 20-byte block, lowest register at the lowest address.
            // The Return block pops them at the same offsets in the same order, so both sides must
            // change together.
            ctx.R13 = ctx.R13 - 20;
            AGBModern.Memory.Write32(ctx.R13, ctx.R4);
            AGBModern.Memory.Write32(ctx.R13 + 4U, ctx.R5);
            AGBModern.Memory.Write32(ctx.R13 + 8U, ctx.R6);
            AGBModern.Memory.Write32(ctx.R13 + 12U, ctx.R7);
            AGBModern.Memory.Write32(ctx.R13 + 16U, ctx.R14);
            // Takes back the SequentialSaving amount for the five consecutive stores just charged.
            AGBModern.Scheduler.Cycles -= SequentialSaving(ctx.R13, 5);
            // R8 and R9 are copied through R6 and R7 and pushed as a second 8-byte block, because
            // only R4 to R7 can be pushed directly here. The caller's first stack argument now
            // sits 28 bytes up (8 plus 20).
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            ctx.R13 = ctx.R13 - 8;
            AGBModern.Memory.Write32(ctx.R13, ctx.R6);
            AGBModern.Memory.Write32(ctx.R13 + 4U, ctx.R7);
            AGBModern.Scheduler.Cycles -= SequentialSaving(ctx.R13, 2);
            // The first, second and third arguments move into R5, R4 and R8, which the called
            // helpers leave intact, so they survive every call below.
            ctx.R5 = ctx.R1;
            ctx.R4 = ctx.R2;
            ctx.R8 = ctx.R3;
            // Loads the caller's stack argument that sits above both saved blocks.
            ctx.R1 = Word(ctx.R13 + 28, 335942662u);
            // Keeps the low 16 bits of the code, sign-extended, in R6. For example 0x00018312
            // becomes 0xFFFF8312; only bits 0 to 3 and 8 to 11 are read from it later.
            ctx.R0 = ctx.R0 << 16;
            ctx.R6 = (uint)((int)ctx.R0 >> 16);
            // Keeps only the low byte of the stack argument in R9, so 0x1FF becomes 0xFF. R9 later
            // decides whether CanUseOnTargetWithStatusChecker is called at all.
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ctx.R1 >> 24;
            ctx.R9 = ctx.R1;
            // R7 is the value ReturnEligible returns. It starts at 0 and is set to 1 once the
            // first test passes.
            ctx.R7 = (0U);
            // R1 takes the low nibble of the code, which selects the first test; code 0x0312 gives
            // nibble 2.
            ctx.R0 = (15U);
            ctx.R0 = (ctx.R0 & ctx.R6);
            ctx.R1 = ctx.R0;
            var tmp3_ = ctx.R1;
            ctx.Z = tmp3_ == 0U;
            // Nibble 0 calls GetTreatmentBetweenMonsters(R5, R4, 0, 1). Only a result byte of
            // exactly 1 sets R7 and goes on to CheckConditions. Any other value reaches
            // CheckEligible with R7 still 0, so the result is 0.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                var tmp4_1 = ctx.R4;
                var tmp4_2 = (0U);
                var tmp4_3 = tmp4_1 + tmp4_2;
                ctx.C = tmp4_3 < tmp4_1;
                ctx.V = (int)((tmp4_1 ^ tmp4_3) & (tmp4_2 ^ tmp4_3)) < 0;
                ctx.R1 = tmp4_3;
                ctx.R2 = (0U);
                var tmp5_ = (1U);
                ctx.N = (int)tmp5_ < 0;
                ctx.Z = tmp5_ == 0U;
                ctx.R3 = tmp5_;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return point with its low bit set. If the callee leaves the context
                // unwinding and TryResumeAt refuses the same address without that bit, the method
                // returns at once and skips the register restore in Return.
                ctx.R14 = 0x807C67BU;
                Funcs.GetTreatmentBetweenMonsters(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807C67AU)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                // Zero-extends the result, so only its low byte is compared with 1; for example
                // 0x101 counts as 1.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                var tmp8_ = ctx.R0 - 1U;
                ctx.Z = tmp8_ == 0U;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto CheckEligible;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R7 = (1U);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto CheckConditions;
            }
            // Nibble 1 goes straight to the treatment test at CheckTreatment.
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var tmp18_ = ctx.R1 - 1U;
            ctx.Z = tmp18_ == 0U;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto CheckTreatment;
            }
            // Nibble 2 loads the word at R4+112 into R1 and goes to the state checks. Unlike
            // nibble 5, it does not compare the first two arguments.
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var tmp20_ = ctx.R1 - 2U;
            ctx.Z = tmp20_ == 0U;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                ctx.R1 = Word(ctx.R4 + 112, 688204037u);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto CheckTargetState;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Any nibble other than 5 continues at CheckType6. Nibble 5 loads the same word at
            // R4+112 but returns 0 when the first two arguments are equal.
            var tmp23_ = ctx.R1 - 5U;
            ctx.Z = tmp23_ == 0U;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto CheckType6;
            }
            AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R1 = Word(ctx.R4 + 112, 3490369546u);
            var tmp24_1 = ctx.R5;
            var tmp24_2 = ctx.R4;
            var tmp24_3 = tmp24_1 - tmp24_2;
            ctx.Z = tmp24_3 == 0U;
            ctx.C = tmp24_1 >= tmp24_2;
            ctx.V = (int)((tmp24_1 ^ tmp24_2) & (tmp24_1 ^ tmp24_3)) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
        // R7 is set to 1 before the tests. A byte at R1+8 equal to 1, or a byte at R1+164 equal to
        // 4 or to 1, falls through to ReturnFalse. Any other combination reaches CheckEligible
        // with R7 at 1 and so continues to CheckConditions.
        CheckTargetState:
            AGBModern.Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R7 = (1U);
            ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 8U, 3490107398u);
            var tmp25_1 = ctx.R0;
            var tmp25_2 = (1U);
            var tmp25_3 = tmp25_1 - tmp25_2;
            ctx.Z = tmp25_3 == 0U;
            ctx.C = tmp25_1 >= tmp25_2;
            ctx.V = (int)((tmp25_1 ^ tmp25_2) & (tmp25_1 ^ tmp25_3)) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 164U;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3489779713u);
                var tmp26_1 = ctx.R0;
                var tmp26_2 = (4U);
                var tmp26_3 = tmp26_1 - tmp26_2;
                ctx.Z = tmp26_3 == 0U;
                ctx.C = tmp26_1 >= tmp26_2;
                ctx.V = (int)((tmp26_1 ^ tmp26_2) & (tmp26_1 ^ tmp26_3)) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    var tmp27_1 = ctx.R0;
                    var tmp27_2 = (1U);
                    var tmp27_3 = tmp27_1 - tmp27_2;
                    ctx.Z = tmp27_3 == 0U;
                    ctx.C = tmp27_1 >= tmp27_2;
                    ctx.V = (int)((tmp27_1 ^ tmp27_2) & (tmp27_1 ^ tmp27_3)) < 0;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto CheckEligible;
                    }
                }
            }
        // Shared exit that returns 0. Events are handled again here if the cycles charged along
        // the way reached NextEvent.
        ReturnFalse:
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                LibRecomp.Recomp.HandleEvents(ctx);
            var tmp28_ = (0U);
            ctx.N = (int)tmp28_ < 0;
            ctx.Z = tmp28_ == 0U;
            ctx.R0 = tmp28_;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto Return;
        // Nibble 6 returns 0 when the first two arguments are equal; otherwise it runs the same
        // treatment test as nibble 1.
        CheckType6:
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var tmp29_ = ctx.R1 - 6U;
            ctx.Z = tmp29_ == 0U;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto CheckOtherType;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var tmp30_1 = ctx.R5;
            var tmp30_2 = ctx.R4;
            var tmp30_3 = tmp30_1 - tmp30_2;
            ctx.Z = tmp30_3 == 0U;
            ctx.C = tmp30_1 >= tmp30_2;
            ctx.V = (int)((tmp30_1 ^ tmp30_2) & (tmp30_1 ^ tmp30_3)) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
        // The same call as nibble 0 with the opposite sense: a zero result byte passes and sets R7
        // to 1, and a nonzero byte goes to CheckEligible with R7 at 0, which returns 0.
        CheckTreatment:
            AGBModern.Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            var tmp31_1 = ctx.R4;
            var tmp31_2 = (0U);
            var tmp31_3 = tmp31_1 + tmp31_2;
            ctx.C = tmp31_3 < tmp31_1;
            ctx.V = (int)((tmp31_1 ^ tmp31_3) & (tmp31_2 ^ tmp31_3)) < 0;
            ctx.R1 = tmp31_3;
            ctx.R2 = (0U);
            var tmp32_ = (1U);
            ctx.N = (int)tmp32_ < 0;
            ctx.Z = tmp32_ == 0U;
            ctx.R3 = tmp32_;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807C6CBU;
            Funcs.GetTreatmentBetweenMonsters(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807C6CAU)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 leaves only the low byte, so a result of 0x100 counts as zero
            // here.
            ctx.R0 = ctx.R0 << 24;
            var tmp33_ = ctx.R0;
            ctx.Z = tmp33_ == 0U;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto CheckEligible;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R7 = (1U);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto CheckConditions;
        // Handles nibbles 3, 4 and 7 to 15 by testing whether nibble minus 3 is at most 1
        // unsigned. Nibble 4 gives 1, so Z is set and R7 becomes 1. Nibble 3 gives 0, so C is
        // clear and R7 becomes 1. Nibble 9 gives 6, so C is set and Z clear; R7 stays 0 and the
        // result is 0.
        CheckOtherType:
            AGBModern.Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 - 3U;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            var tmp34_1 = ctx.R0;
            var tmp34_2 = (1U);
            var tmp34_3 = tmp34_1 - tmp34_2;
            ctx.Z = tmp34_3 == 0U;
            ctx.C = tmp34_1 >= tmp34_2;
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R7 = (1U);
            }
        // With R7 at 0, ReturnEligible returns 0. A nonzero R7 falls into CheckConditions.
        CheckEligible:
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var tmp35_ = ctx.R7;
            ctx.Z = tmp35_ == 0U;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto ReturnEligible;
            }
        // This point is reached only with R7 at 1. A stack byte of 0 skips the
        // CanUseOnTargetWithStatusChecker block and goes to the field test after it.
        CheckConditions:
            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            var tmp36_ = ctx.R0;
            ctx.Z = tmp36_ == 0U;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                // Calls CanUseOnTargetWithStatusChecker(R5, R4, R8). A zero result byte returns 0
                // before the code's upper field is read.
                ctx.R0 = ctx.R5;
                var tmp37_1 = ctx.R4;
                var tmp37_2 = (0U);
                var tmp37_3 = tmp37_1 + tmp37_2;
                ctx.N = (int)tmp37_3 < 0;
                ctx.Z = tmp37_3 == 0U;
                ctx.C = tmp37_3 < tmp37_1;
                ctx.V = (int)((tmp37_1 ^ tmp37_3) & (tmp37_2 ^ tmp37_3)) < 0;
                ctx.R1 = tmp37_3;
                ctx.R2 = ctx.R8;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807C6F5U;
                Funcs.CanUseOnTargetWithStatusChecker(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807C6F4U)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                var tmp38_1 = ctx.R0;
                var tmp38_2 = (0U);
                var tmp38_3 = tmp38_1 - tmp38_2;
                ctx.Z = tmp38_3 == 0U;
                ctx.C = tmp38_1 >= tmp38_2;
                ctx.V = (int)((tmp38_1 ^ tmp38_2) & (tmp38_1 ^ tmp38_3)) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnFalse;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(7, 0, 0, 0, 0);
                // R1 takes bits 8 to 11 of the code (mask 0xF00, built as 240 shifted left 4). A
                // value of 0x100 (128 shifted left 1) goes to RollChance.
                ctx.R1 = (240U);
                ctx.R1 = (ctx.R1 << 4);
                ctx.R1 = (ctx.R1 & ctx.R6);
                ctx.R0 = (128U);
                ctx.R0 = (ctx.R0 << 1);
                var tmp39_1 = ctx.R1;
                var tmp39_2 = ctx.R0;
                var tmp39_3 = tmp39_1 - tmp39_2;
                ctx.Z = tmp39_3 == 0U;
                ctx.C = tmp39_1 >= tmp39_2;
                ctx.V = (int)((tmp39_1 ^ tmp39_2) & (tmp39_1 ^ tmp39_3)) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto RollChance;
                }
                // A field of 0x200 (128 shifted left 2) falls out of this chain to the
                // MonsterHasQuarterHp call after it.
                AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (128U);
                ctx.R0 = (ctx.R0 << 2);
                var tmp40_ = ctx.R1 - ctx.R0;
                ctx.Z = tmp40_ == 0U;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // A field of 0x300 (192 shifted left 2) calls MonsterHasNegativeStatus(R4),
                    // and its result byte decides at CheckConditionResult.
                    AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = (192U);
                    ctx.R0 = (ctx.R0 << 2);
                    var tmp41_ = ctx.R1 - ctx.R0;
                    ctx.Z = tmp41_ == 0U;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        var tmp42_1 = ctx.R4;
                        var tmp42_2 = (0U);
                        var tmp42_3 = tmp42_1 + tmp42_2;
                        ctx.N = (int)tmp42_3 < 0;
                        ctx.Z = tmp42_3 == 0U;
                        ctx.C = tmp42_3 < tmp42_1;
                        ctx.V = (int)((tmp42_1 ^ tmp42_3) & (tmp42_2 ^ tmp42_3)) < 0;
                        ctx.R0 = tmp42_3;
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807C71FU;
                        Funcs.MonsterHasNegativeStatus(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807C71EU)) return;
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto CheckConditionResult;
                    }
                    // A field of 0x400 (128 shifted left 3) calls IsMonsterSleeping(R4) and is
                    // decided the same way.
                    AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = (128U);
                    ctx.R0 = (ctx.R0 << 3);
                    var tmp43_ = ctx.R1 - ctx.R0;
                    ctx.Z = tmp43_ == 0U;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        var tmp44_1 = ctx.R4;
                        var tmp44_2 = (0U);
                        var tmp44_3 = tmp44_1 + tmp44_2;
                        ctx.N = (int)tmp44_3 < 0;
                        ctx.Z = tmp44_3 == 0U;
                        ctx.C = tmp44_3 < tmp44_1;
                        ctx.V = (int)((tmp44_1 ^ tmp44_3) & (tmp44_2 ^ tmp44_3)) < 0;
                        ctx.R0 = tmp44_3;
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807C72FU;
                        Funcs.IsMonsterSleeping(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807C72EU)) return;
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto CheckConditionResult;
                    }
                    // A field of 0x600 (192 shifted left 3) reloads the word at R4+112. Either the
                    // byte at +92 or the byte at +93 must equal 14. After that, a zero byte at
                    // +245 returns R7 (1) and any other value returns 0.
                    AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = (192U);
                    ctx.R0 = (ctx.R0 << 3);
                    var tmp45_ = ctx.R1 - ctx.R0;
                    ctx.Z = tmp45_ == 0U;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                        ctx.R1 = Word(ctx.R4 + 112, 811348060u);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 + 92U;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3489976324u);
                        var tmp46_ = ctx.R0 - 14U;
                        ctx.Z = tmp46_ == 0U;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = ctx.R0 + 93U;
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3518091697u);
                            var tmp47_1 = ctx.R0;
                            var tmp47_2 = (14U);
                            var tmp47_3 = tmp47_1 - tmp47_2;
                            ctx.Z = tmp47_3 == 0U;
                            ctx.C = tmp47_1 >= tmp47_2;
                            ctx.V = (int)((tmp47_1 ^ tmp47_2) & (tmp47_1 ^ tmp47_3)) < 0;
                            if (!ctx.Z) {
                                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto ReturnFalse;
                            }
                        }
                        AGBModern.Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 + 245U;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3491942434u);
                        var tmp48_1 = ctx.R0;
                        var tmp48_2 = (0U);
                        var tmp48_3 = tmp48_1 - tmp48_2;
                        ctx.Z = tmp48_3 == 0U;
                        ctx.C = tmp48_1 >= tmp48_2;
                        ctx.V = (int)((tmp48_1 ^ tmp48_2) & (tmp48_1 ^ tmp48_3)) < 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto ReturnEligible;
                        }
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto ReturnFalse;
                    }
                    // Tests for a field of 0x500 (160 shifted left 3). Any field not matched so
                    // far, such as 0x000 or 0x700, returns 1 with no further test.
                    AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = (160U);
                    ctx.R0 = (ctx.R0 << 3);
                    var tmp49_ = ctx.R1 - ctx.R0;
                    ctx.Z = tmp49_ == 0U;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto ReturnEligible;
                    }
                    // For 0x500, a nonzero MonsterHasNegativeStatus byte returns 1. Otherwise
                    // control falls into the quarter-HP call, so either condition is enough.
                    AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    var tmp50_1 = ctx.R4;
                    var tmp50_2 = (0U);
                    var tmp50_3 = tmp50_1 + tmp50_2;
                    ctx.N = (int)tmp50_3 < 0;
                    ctx.Z = tmp50_3 == 0U;
                    ctx.C = tmp50_3 < tmp50_1;
                    ctx.V = (int)((tmp50_1 ^ tmp50_3) & (tmp50_2 ^ tmp50_3)) < 0;
                    ctx.R0 = tmp50_3;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807C769U;
                    Funcs.MonsterHasNegativeStatus(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807C768U)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    var tmp51_ = ctx.R0;
                    ctx.Z = tmp51_ == 0U;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto ReturnEligible;
                    }
                }
                // Shared by field 0x200 and the 0x500 fallback: calls MonsterHasQuarterHp(R4) on
                // the second argument.
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                var tmp52_1 = ctx.R4;
                var tmp52_2 = (0U);
                var tmp52_3 = tmp52_1 + tmp52_2;
                ctx.N = (int)tmp52_3 < 0;
                ctx.Z = tmp52_3 == 0U;
                ctx.C = tmp52_3 < tmp52_1;
                ctx.V = (int)((tmp52_1 ^ tmp52_3) & (tmp52_2 ^ tmp52_3)) < 0;
                ctx.R0 = tmp52_3;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807C775U;
                Funcs.MonsterHasQuarterHp(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807C774U)) return;
            // A nonzero low byte from the last helper returns R7, which is 1 on every path here; a
            // zero byte returns 0.
            CheckConditionResult:
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                var tmp53_1 = ctx.R0;
                var tmp53_2 = (0U);
                var tmp53_3 = tmp53_1 - tmp53_2;
                ctx.Z = tmp53_3 == 0U;
                ctx.C = tmp53_1 >= tmp53_2;
                ctx.V = (int)((tmp53_1 ^ tmp53_2) & (tmp53_1 ^ tmp53_3)) < 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnEligible;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
            // With a stack byte of 0, only field 0x100 gets a further test, the roll. Every other
            // field returns 1 without calling CanUseOnTargetWithStatusChecker.
            AGBModern.Scheduler.Cycles += ROMFetch(7, 0, 0, 0, 0);
            ctx.R0 = (240U);
            ctx.R0 = (ctx.R0 << 4);
            ctx.R0 = (ctx.R0 & ctx.R6);
            ctx.R1 = (128U);
            ctx.R1 = (ctx.R1 << 1);
            var tmp54_1 = ctx.R0;
            var tmp54_2 = ctx.R1;
            var tmp54_3 = tmp54_1 - tmp54_2;
            ctx.Z = tmp54_3 == 0U;
            ctx.C = tmp54_1 >= tmp54_2;
            ctx.V = (int)((tmp54_1 ^ tmp54_2) & (tmp54_1 ^ tmp54_3)) < 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto ReturnEligible;
            }
        // Gets a chance from GetMoveAccuracyOrAiChance(R8, 2) into R4, then a roll from
        // DungeonRandInt(100). The signed comparison returns 0 when the roll is at least the
        // chance. With a chance of 30, a roll of 29 returns 1 and a roll of 30 returns 0.
        RollChance:
            AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            var tmp60 = (2U);
            ctx.N = (int)tmp60 < 0;
            ctx.Z = tmp60 == 0U;
            ctx.R1 = tmp60;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807C793U;
            Funcs.GetMoveAccuracyOrAiChance(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807C792U)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            var tmp62_1 = ctx.R0;
            var tmp62_2 = (0U);
            var tmp62_3 = tmp62_1 + tmp62_2;
            ctx.C = tmp62_3 < tmp62_1;
            ctx.V = (int)((tmp62_1 ^ tmp62_3) & (tmp62_2 ^ tmp62_3)) < 0;
            ctx.R4 = tmp62_3;
            var tmp64 = (100U);
            ctx.N = (int)tmp64 < 0;
            ctx.Z = tmp64 == 0U;
            ctx.R0 = tmp64;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807C79BU;
            Funcs.DungeonRandInt(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807C79AU)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var tmp68_1 = ctx.R0;
            var tmp68_2 = ctx.R4;
            var tmp68_3 = tmp68_1 - tmp68_2;
            ctx.N = (int)tmp68_3 < 0;
            ctx.C = tmp68_1 >= tmp68_2;
            ctx.V = (int)((tmp68_1 ^ tmp68_2) & (tmp68_1 ^ tmp68_3)) < 0;
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
        // Copies R7 into R0. It is 1 on every path here except the one from CheckEligible, where
        // it is 0.
        ReturnEligible:
            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            var tmp70_1 = ctx.R7;
            var tmp70_2 = (0U);
            var tmp70_3 = tmp70_1 + tmp70_2;
            ctx.N = (int)tmp70_3 < 0;
            ctx.Z = tmp70_3 == 0U;
            ctx.C = tmp70_3 < tmp70_1;
            ctx.V = (int)((tmp70_1 ^ tmp70_3) & (tmp70_2 ^ tmp70_3)) < 0;
            ctx.R0 = tmp70_3;
        // Pops the saved R8 and R9 through R3 and R4, then R4 to R7, then the saved R14 into R1.
        // The 28 bytes released match the two pushes. R3 is left holding the saved R8 value.
        Return:
            AGBModern.Scheduler.Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
            ctx.R3 = AGBModern.Memory.Read32(ctx.R13, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(ctx.R13 + 4U, 1184974497u);
            AGBModern.Scheduler.Cycles -= SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(ctx.R13 + 4U, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(ctx.R13 + 8U, 1191724808u);
            ctx.R7 = AGBModern.Memory.Read32(ctx.R13 + 12U, 1191724808u);
            AGBModern.Scheduler.Cycles -= SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16;
            ctx.R1 = AGBModern.Memory.Read32(ctx.R13, 3052451312u);
            ctx.R13 = ctx.R13 + 4;
            // Charges JumpCycles with the target's low bit as the flag. A target equal to the
            // caller ends the method as a normal C# return. Any other target inside the range
            // starting at 0x807C64A and 0x162 bytes long, which holds every resume address used
            // above, throws JumpError. Any other target goes to IndirectJump.
            var target = ctx.R1;
            AGBModern.Scheduler.Cycles += JumpCycles(target, (target & 1U) != 0U);
            if ((target & ~1u) != caller) {
                if ((target & ~1u) - 0x807C64AU < 0x162U)
                    throw LibRecomp.Recomp.JumpError(nameof(IsAITargetEligible), 0x807C7AAU, target);
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
