/*
 * Two routines with the same shape take a one-byte argument in R0, check a chain of cutscene
 * conditions and, when every check passes, run a fixed event sequence: set a flag, build text,
 * show dialogue, make two further calls and call PotentiallyCreateMusicBox_Async. They differ in
 * the byte they match (0x2E or 0x2F), the item id (0x79 or 0x77), the dialogue address, their
 * return addresses and their jump-error range. Each one works at register level on a
 * RecompContext: it pushes R4 and R14, reserves one more stack word, and updates the N, Z, C and V
 * flags the way the matching instructions would. Cycle costs are added to Scheduler.Cycles before
 * each step, and pending events are handled only on entry. Each call sets R14 to an odd return
 * address and then checks IsUnwinding. The epilogue pops the saved words and either returns from
 * the C# method or dispatches through IndirectJump.
 */
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// If any check fails, control drops straight to the epilogue, so none of the later flag,
        /// item, dialogue or wait calls are made.
        /// </summary>
        public static void sub_808AFB0_Async(RecompContext ctx) {
            // Captured before the first call overwrites R14, because the epilogue compares the
            // popped address against it; clearing bit 0 lets the odd and even forms of one address
            // compare equal.
            var returnAddress = ctx.R14 & ~1U;
            // Events are checked only here; the later cycle additions in this routine never call
            // HandleEvents themselves.
            Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            var spBackup = (ctx.R13 | 0U);
            var newSp = (spBackup - 8U);
            // Stack trace: with R13 = S on entry, R4 goes to S-8 and R14 to S-4, and R13 ends at
            // S-8; the epilogue reads them back in that order.
            unchecked { Memory.Write32(newSp, ctx.R4); }
            unchecked { Memory.Write32(newSp + 4U, ctx.R14); }
            ctx.R13 = (spBackup - 8U);
            // The value SequentialSaving returns for the two-word store is taken off the cycle
            // count, not added.
            Scheduler.Cycles -= SequentialSaving(newSp, 2);
            // Reserves one scratch word at S-12; R13 now points at it, and it is passed to
            // BufferCutsceneProtagonists below.
            ctx.R13 = ctx.R13 - 4U;
            // Only the low byte of the argument survives: R0 = 0x12E becomes 0x2E000000, so R4 =
            // 0x2E and a caller passing 0x12E still matches the 0x2E test.
            ctx.R0 = (ctx.R0 & 0xFFU) << 24;
            var add_69_tmp = (ctx.R0 >> 24);
            // Bits 0 to 23 of the shifted value are always zero, so C always comes out false here.
            ctx.N = (Int32)(add_69_tmp) < 0; ctx.Z = add_69_tmp == 0; ctx.C = (ctx.R0 & 0x800000) != 0; ctx.R4 = add_69_tmp;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets an odd return address, and TryResumeAt gets the same address minus one;
            // every call in both routines follows this pattern.
            ctx.R14 = 134787005U;
            CutsceneGetLeader(ctx);
            // When a callee is unwinding, this routine continues only if TryResumeAt accepts the
            // address after the call; otherwise it returns at once, leaving the pushed words on
            // the emulated stack and R13 unrestored.
            if (IsUnwinding) {
                if (!TryResumeAt(134787004U))
                    return;
            }
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            var add_70_rn = ctx.R0;
            var add_70_op = 0x0U;
            var add_70_tmp = (add_70_rn + add_70_op);
            // Adding zero copies the leader value into R1 and always leaves C and V false, while N
            // and Z keep their earlier values.
            ctx.C = add_70_tmp < add_70_rn; ctx.V = (((Int32)((add_70_rn ^ add_70_tmp) & (add_70_op ^ add_70_tmp))) < 0); ctx.R1 = add_70_tmp;
            // Arguments for the next call: R0 = address of the scratch word, R1 = leader value, R2
            // = 0.
            ctx.R0 = ctx.R13;
            var movs_71_tmp = 0U;
            ctx.N = (Int32)(movs_71_tmp) < 0; ctx.Z = movs_71_tmp == 0; ctx.R2 = movs_71_tmp;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134787015U;
            BufferCutsceneProtagonists(ctx);
            if (IsUnwinding) {
                if (!TryResumeAt(134787014U))
                    return;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            var movs_72_tmp = 0x22U;
            // Flag number 0x22 goes in R0 for GetCutsceneFlag.
            ctx.N = (Int32)(movs_72_tmp) < 0; ctx.Z = movs_72_tmp == 0; ctx.R0 = movs_72_tmp;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134787021U;
            GetCutsceneFlag(ctx);
            if (IsUnwinding) {
                if (!TryResumeAt(134787020U))
                    return;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the returned value decides the test: a result of 0x100 shifts
            // to 0 and counts as zero.
            ctx.R0 = (ctx.R0 & 0xFFU) << 24;
            var cmp_74_lhs = ctx.R0;
            var cmp_74_rhs = 0x0U;
            var cmp_74_tmp = (cmp_74_lhs - cmp_74_rhs);
            ctx.N = (Int32)(cmp_74_tmp) < 0; ctx.Z = cmp_74_tmp == 0; ctx.C = (cmp_74_lhs >= cmp_74_rhs); ctx.V = ((Int32)((cmp_74_lhs ^ cmp_74_rhs) & (cmp_74_lhs ^ cmp_74_tmp)) < 0);
            // Z set means the flag's low byte was zero; only then does the chain go on.
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                var cmp_76_lhs = ctx.R4;
                var cmp_76_rhs = 0x2EU;
                var cmp_76_tmp = (cmp_76_lhs - cmp_76_rhs);
                ctx.N = (Int32)(cmp_76_tmp) < 0; ctx.Z = cmp_76_tmp == 0; ctx.C = (cmp_76_lhs >= cmp_76_rhs); ctx.V = ((Int32)((cmp_76_lhs ^ cmp_76_rhs) & (cmp_76_lhs ^ cmp_76_tmp)) < 0);
                // Continues only when the saved argument byte in R4 equals 0x2E.
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    var movs_78_tmp = 0x1DU;
                    // Flag 0x1D is read here, and the same number is later passed to
                    // SetCutsceneFlag once the item test passes.
                    ctx.N = (Int32)(movs_78_tmp) < 0; ctx.Z = movs_78_tmp == 0; ctx.R0 = movs_78_tmp;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134787037U;
                    GetCutsceneFlag(ctx);
                    if (IsUnwinding) {
                        if (!TryResumeAt(134787036U))
                            return;
                    }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R0 & 0xFFU) << 24;
                    var cmp_80_lhs = ctx.R0;
                    var cmp_80_rhs = 0x0U;
                    var cmp_80_tmp = (cmp_80_lhs - cmp_80_rhs);
                    ctx.N = (Int32)(cmp_80_tmp) < 0; ctx.Z = cmp_80_tmp == 0; ctx.C = (cmp_80_lhs >= cmp_80_rhs); ctx.V = ((Int32)((cmp_80_lhs ^ cmp_80_rhs) & (cmp_80_lhs ^ cmp_80_tmp)) < 0);
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        var movs_82_tmp = 0x79U;
                        // Item id 0x79 goes in R0 for ItemInInventoryOrHeld.
                        ctx.N = (Int32)(movs_82_tmp) < 0; ctx.Z = movs_82_tmp == 0; ctx.R0 = movs_82_tmp;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134787049U;
                        ItemInInventoryOrHeld(ctx);
                        if (IsUnwinding) {
                            if (!TryResumeAt(134787048U))
                                return;
                        }
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R0 & 0xFFU) << 24;
                        var cmp_84_lhs = ctx.R0;
                        var cmp_84_rhs = 0x0U;
                        var cmp_84_tmp = (cmp_84_lhs - cmp_84_rhs);
                        ctx.N = (Int32)(cmp_84_tmp) < 0; ctx.Z = cmp_84_tmp == 0; ctx.C = (cmp_84_lhs >= cmp_84_rhs); ctx.V = ((Int32)((cmp_84_lhs ^ cmp_84_rhs) & (cmp_84_lhs ^ cmp_84_tmp)) < 0);
                        // A zero low byte from the item check skips the whole event sequence; only
                        // the branch fetch cost is charged.
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                            var movs_87_tmp = 0x1DU;
                            ctx.N = (Int32)(movs_87_tmp) < 0; ctx.Z = movs_87_tmp == 0; ctx.R0 = movs_87_tmp;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134787061U;
                            // Flag 0x1D is set before any text or dialogue work is done.
                            SetCutsceneFlag(ctx);
                            if (IsUnwinding) {
                                if (!TryResumeAt(134787060U))
                                    return;
                            }
                            // The extra cycle plus the fetch models a PC-relative literal load. R4
                            // holds the fixed value 33742744. R4 is callee-saved under the ARM
                            // calling convention, so it is still valid after GetLeader for use as
                            // an argument below.
                            Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                            ctx.R4 = 33742744U;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134787067U;
                            GetLeader(ctx);
                            if (IsUnwinding) {
                                if (!TryResumeAt(134787066U))
                                    return;
                            }
                            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                            // GetLeader's result moves to R1 and the value held in R4 moves to R0,
                            // with R2 = 0 below, as arguments to SubstitutePlaceholderStringTags.
                            ctx.R1 = ctx.R0;
                            var add_90_rn = ctx.R4;
                            var add_90_op = 0x0U;
                            var add_90_tmp = (add_90_rn + add_90_op);
                            ctx.C = add_90_tmp < add_90_rn; ctx.V = (((Int32)((add_90_rn ^ add_90_tmp) & (add_90_op ^ add_90_tmp))) < 0); ctx.R0 = add_90_tmp;
                            var movs_91_tmp = 0U;
                            ctx.N = (Int32)(movs_91_tmp) < 0; ctx.Z = movs_91_tmp == 0; ctx.R2 = movs_91_tmp;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134787077U;
                            SubstitutePlaceholderStringTags(ctx);
                            if (IsUnwinding) {
                                if (!TryResumeAt(134787076U))
                                    return;
                            }
                            Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                            // A fixed literal goes in R0 for DisplayDungeonDialogue_Async; the
                            // second routine passes 0x0810517C here instead.
                            ctx.R0 = 0x081050B4U;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134787083U;
                            DisplayDungeonDialogue_Async(ctx);
                            if (IsUnwinding) {
                                if (!TryResumeAt(134787082U))
                                    return;
                            }
                            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                            // Arguments R0 = 0 and R1 = 0xD4 for sub_80421C0.
                            ctx.R0 = 0x0U;
                            var movs_92_tmp = 0xD4U;
                            ctx.N = (Int32)(movs_92_tmp) < 0; ctx.Z = movs_92_tmp == 0; ctx.R1 = movs_92_tmp;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134787091U;
                            sub_80421C0(ctx);
                            if (IsUnwinding) {
                                if (!TryResumeAt(134787090U))
                                    return;
                            }
                            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                            // Arguments R0 = 10 and R1 = 0x46 for DungeonWaitFrames_Async.
                            ctx.R0 = 0xAU;
                            var movs_93_tmp = 0x46U;
                            ctx.N = (Int32)(movs_93_tmp) < 0; ctx.Z = movs_93_tmp == 0; ctx.R1 = movs_93_tmp;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134787099U;
                            DungeonWaitFrames_Async(ctx);
                            if (IsUnwinding) {
                                if (!TryResumeAt(134787098U))
                                    return;
                            }
                            // Two fetch costs are charged back to back, with no register change
                            // between them, before the last call.
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134787103U;
                            PotentiallyCreateMusicBox_Async(ctx);
                            if (IsUnwinding) {
                                if (!TryResumeAt(134787102U))
                                    return;
                            }
                        }
                    } else {
                        // Each failed check adds one fetch cost for its branch and joins the
                        // common epilogue.
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // R13 goes from S-12 back to S-8 to drop the scratch word; the two pops then read S-8
            // into R4 and S-4 into R0 and leave R13 at S.
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 4U;
            var pop_94_addr = ctx.R13;
            ctx.R4 = Read32(pop_94_addr, 0x47004700U);
            ctx.R13 = pop_94_addr + 4U;
            var pop_95_addr = ctx.R13;
            // R0 receives the saved R14, so on exit R0 holds that address and no callee's result.
            ctx.R0 = Read32(pop_95_addr, 0U);
            ctx.R13 = pop_95_addr + 4U;
            var tmp = ctx.R0;
            // The cost of the branch depends on the target address and on whether its bit 0 is
            // set.
            Scheduler.Cycles += JumpCycles(tmp, (tmp & 1U) != 0);
            // Normal case: the popped address with bit 0 cleared matches the one captured on
            // entry, so the C# method simply returns to its caller.
            if ((tmp & ~1U) != returnAddress) {
                // Because the subtraction is unsigned, this is a range test: popped addresses from
                // 134786994 to 134787119 raise JumpError. Lower addresses wrap to large values and
                // fail the test, and every other mismatched address goes to IndirectJump.
                if ((tmp & ~1U) - 134786994U < 126U) {
                    throw JumpError("sub_808AFB0_Async", 134787108U, tmp);
                }
                IndirectJump(ctx, tmp);
            }
        }

        /// <summary>
        /// Runs the same chain and sequence as sub_808AFB0_Async, but it matches argument byte
        /// 0x2F, checks item 0x77, shows the dialogue at 0x0810517C and uses its own return
        /// addresses and jump range.
        /// </summary>
        public static void sub_808B030_Async(RecompContext ctx) {
            // Saved before the first call overwrites R14; the popped address is compared with it
            // at the end.
            var returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                // Pending events are handled only at this entry point.
                HandleEvents(ctx);
            }
            var spBackup = (ctx.R13 | 0U);
            var newSp = (spBackup - 8U);
            // With R13 = S on entry, R4 is stored at S-8 and R14 at S-4.
            unchecked { Memory.Write32(newSp, ctx.R4); }
            unchecked { Memory.Write32(newSp + 4U, ctx.R14); }
            ctx.R13 = (spBackup - 8U);
            Scheduler.Cycles -= SequentialSaving(newSp, 2);
            // The scratch word sits at S-12, below the two saved registers.
            ctx.R13 = ctx.R13 - 4U;
            ctx.R0 = (ctx.R0 & 0xFFU) << 24;
            var add_96_tmp = (ctx.R0 >> 24);
            // R4 = low byte of the argument; for example 0x22F gives 0x2F and passes the test
            // below.
            ctx.N = (Int32)(add_96_tmp) < 0; ctx.Z = add_96_tmp == 0; ctx.C = (ctx.R0 & 0x800000) != 0; ctx.R4 = add_96_tmp;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134787133U;
            CutsceneGetLeader(ctx);
            // If unwinding and TryResumeAt refuses, the routine returns without popping its stack
            // words.
            if (IsUnwinding) {
                if (!TryResumeAt(134787132U))
                    return;
            }
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            var add_97_rn = ctx.R0;
            var add_97_op = 0x0U;
            var add_97_tmp = (add_97_rn + add_97_op);
            ctx.C = add_97_tmp < add_97_rn; ctx.V = (((Int32)((add_97_rn ^ add_97_tmp) & (add_97_op ^ add_97_tmp))) < 0); ctx.R1 = add_97_tmp;
            // The scratch-word address goes in R0, the leader in R1 and zero in R2.
            ctx.R0 = ctx.R13;
            var movs_98_tmp = 0U;
            ctx.N = (Int32)(movs_98_tmp) < 0; ctx.Z = movs_98_tmp == 0; ctx.R2 = movs_98_tmp;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134787143U;
            BufferCutsceneProtagonists(ctx);
            if (IsUnwinding) {
                if (!TryResumeAt(134787142U))
                    return;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            var movs_99_tmp = 0x22U;
            ctx.N = (Int32)(movs_99_tmp) < 0; ctx.Z = movs_99_tmp == 0; ctx.R0 = movs_99_tmp;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134787149U;
            GetCutsceneFlag(ctx);
            if (IsUnwinding) {
                if (!TryResumeAt(134787148U))
                    return;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the flag result counts; any value whose low byte is zero means
            // the flag is clear.
            ctx.R0 = (ctx.R0 & 0xFFU) << 24;
            var cmp_101_lhs = ctx.R0;
            var cmp_101_rhs = 0x0U;
            var cmp_101_tmp = (cmp_101_lhs - cmp_101_rhs);
            ctx.N = (Int32)(cmp_101_tmp) < 0; ctx.Z = cmp_101_tmp == 0; ctx.C = (cmp_101_lhs >= cmp_101_rhs); ctx.V = ((Int32)((cmp_101_lhs ^ cmp_101_rhs) & (cmp_101_lhs ^ cmp_101_tmp)) < 0);
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                var cmp_103_lhs = ctx.R4;
                // This routine continues only for argument byte 0x2F.
                var cmp_103_rhs = 0x2FU;
                var cmp_103_tmp = (cmp_103_lhs - cmp_103_rhs);
                ctx.N = (Int32)(cmp_103_tmp) < 0; ctx.Z = cmp_103_tmp == 0; ctx.C = (cmp_103_lhs >= cmp_103_rhs); ctx.V = ((Int32)((cmp_103_lhs ^ cmp_103_rhs) & (cmp_103_lhs ^ cmp_103_tmp)) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    var movs_105_tmp = 0x1DU;
                    ctx.N = (Int32)(movs_105_tmp) < 0; ctx.Z = movs_105_tmp == 0; ctx.R0 = movs_105_tmp;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134787165U;
                    GetCutsceneFlag(ctx);
                    if (IsUnwinding) {
                        if (!TryResumeAt(134787164U))
                            return;
                    }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R0 & 0xFFU) << 24;
                    var cmp_107_lhs = ctx.R0;
                    var cmp_107_rhs = 0x0U;
                    var cmp_107_tmp = (cmp_107_lhs - cmp_107_rhs);
                    ctx.N = (Int32)(cmp_107_tmp) < 0; ctx.Z = cmp_107_tmp == 0; ctx.C = (cmp_107_lhs >= cmp_107_rhs); ctx.V = ((Int32)((cmp_107_lhs ^ cmp_107_rhs) & (cmp_107_lhs ^ cmp_107_tmp)) < 0);
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // Item id 0x77 is checked here.
                        var movs_109_tmp = 0x77U;
                        ctx.N = (Int32)(movs_109_tmp) < 0; ctx.Z = movs_109_tmp == 0; ctx.R0 = movs_109_tmp;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134787177U;
                        ItemInInventoryOrHeld(ctx);
                        if (IsUnwinding) {
                            if (!TryResumeAt(134787176U))
                                return;
                        }
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R0 & 0xFFU) << 24;
                        var cmp_111_lhs = ctx.R0;
                        var cmp_111_rhs = 0x0U;
                        var cmp_111_tmp = (cmp_111_lhs - cmp_111_rhs);
                        ctx.N = (Int32)(cmp_111_tmp) < 0; ctx.Z = cmp_111_tmp == 0; ctx.C = (cmp_111_lhs >= cmp_111_rhs); ctx.V = ((Int32)((cmp_111_lhs ^ cmp_111_rhs) & (cmp_111_lhs ^ cmp_111_tmp)) < 0);
                        // A zero low byte skips the event sequence.
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                            var movs_114_tmp = 0x1DU;
                            ctx.N = (Int32)(movs_114_tmp) < 0; ctx.Z = movs_114_tmp == 0; ctx.R0 = movs_114_tmp;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134787189U;
                            // Flag 0x1D is set before the leader lookup, as in the first routine.
                            SetCutsceneFlag(ctx);
                            if (IsUnwinding) {
                                if (!TryResumeAt(134787188U))
                                    return;
                            }
                            Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                            // The fixed value in R4 survives GetLeader and becomes the first
                            // argument of SubstitutePlaceholderStringTags.
                            ctx.R4 = 33742744U;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134787195U;
                            GetLeader(ctx);
                            if (IsUnwinding) {
                                if (!TryResumeAt(134787194U))
                                    return;
                            }
                            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                            ctx.R1 = ctx.R0;
                            var add_117_rn = ctx.R4;
                            var add_117_op = 0x0U;
                            var add_117_tmp = (add_117_rn + add_117_op);
                            ctx.C = add_117_tmp < add_117_rn; ctx.V = (((Int32)((add_117_rn ^ add_117_tmp) & (add_117_op ^ add_117_tmp))) < 0); ctx.R0 = add_117_tmp;
                            var movs_118_tmp = 0U;
                            ctx.N = (Int32)(movs_118_tmp) < 0; ctx.Z = movs_118_tmp == 0; ctx.R2 = movs_118_tmp;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134787205U;
                            SubstitutePlaceholderStringTags(ctx);
                            if (IsUnwinding) {
                                if (!TryResumeAt(134787204U))
                                    return;
                            }
                            Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                            // This dialogue literal is the only argument that differs from the
                            // first routine's sequence.
                            ctx.R0 = 0x0810517CU;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134787211U;
                            DisplayDungeonDialogue_Async(ctx);
                            if (IsUnwinding) {
                                if (!TryResumeAt(134787210U))
                                    return;
                            }
                            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 0x0U;
                            var movs_119_tmp = 0xD4U;
                            ctx.N = (Int32)(movs_119_tmp) < 0; ctx.Z = movs_119_tmp == 0; ctx.R1 = movs_119_tmp;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134787219U;
                            sub_80421C0(ctx);
                            if (IsUnwinding) {
                                if (!TryResumeAt(134787218U))
                                    return;
                            }
                            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 0xAU;
                            var movs_120_tmp = 0x46U;
                            ctx.N = (Int32)(movs_120_tmp) < 0; ctx.Z = movs_120_tmp == 0; ctx.R1 = movs_120_tmp;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134787227U;
                            // R0 = 10 and R1 = 0x46, the same wait arguments as the first routine.
                            DungeonWaitFrames_Async(ctx);
                            if (IsUnwinding) {
                                if (!TryResumeAt(134787226U))
                                    return;
                            }
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134787231U;
                            PotentiallyCreateMusicBox_Async(ctx);
                            if (IsUnwinding) {
                                if (!TryResumeAt(134787230U))
                                    return;
                            }
                        }
                    } else {
                        // Each failed check falls through to the shared epilogue after charging
                        // one fetch.
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // Drops the scratch word, then restores R4 from S-8 and loads the saved R14 from S-4
            // into R0.
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 4U;
            var pop_121_addr = ctx.R13;
            ctx.R4 = Read32(pop_121_addr, 0x47004700U);
            ctx.R13 = pop_121_addr + 4U;
            var pop_122_addr = ctx.R13;
            ctx.R0 = Read32(pop_122_addr, 0U);
            ctx.R13 = pop_122_addr + 4U;
            var tmp = ctx.R0;
            Scheduler.Cycles += JumpCycles(tmp, (tmp & 1U) != 0);
            // A match with the entry R14 ends the method normally.
            if ((tmp & ~1U) != returnAddress) {
                // Popped addresses from 134787122 to 134787247 throw JumpError; any other mismatch
                // goes through IndirectJump.
                if ((tmp & ~1U) - 134787122U < 126U) {
                    throw JumpError("sub_808B030_Async", 134787236U, tmp);
                }
                IndirectJump(ctx, tmp);
            }
        }
    }
}
