/*
 * Fills mailbox slots with new entries and returns 1 in R0 when a slot was written or sub_80963B4
 * reported nonzero, else 0; it works on ARM-style registers and N/Z/C/V flags held in ctx. It
 * reads the filled-slot count into R6, gets an inclusive last slot index in R8 from RandRange, and
 * returns 0 at once if more than three slots are filled or a byte at offset 808 of a block reached
 * through the word at 33797264 is zero. Otherwise it clears that byte and may choose one special
 * code in R5 (50 to 55, with 56 meaning none) through CheckQuest, GetRescueTeamRank and
 * sub_8096E80, writing it into slot R6. A loop then fills further slots through
 * GenerateMailJobInfo up to R8, after which sub_80963B4, ShiftMailboxSlotsDown and
 * SortMailboxSlots run. R4–R8 are restored from the stack before it returns to the saved link
 * address or jumps elsewhere.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Reads no argument registers on entry; R4–R8 serve as working state (R4 slot pointer or
        /// base address, R5 code, R6 current slot, R7 result, R8 last slot) and are restored from
        /// the stack before leaving.
        /// </summary>
        public static void sub_80961D8(RecompContext ctx)
        {
            // Caller's return address with bit 0 cleared, kept so the exit can tell a plain return
            // from a jump to some other address.
            uint old_lr_134832632 = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
            // If the cycle count has already reached the next scheduled event, pending events run
            // before any register is touched.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R4, R5, R6, R7 and R14 as five words ending just below the current stack
                // pointer, R4 at the lowest address; the exit pops them back in this same order.
                uint ptr_134832596 = ctx.R13;
                uint ptr_134832632 = ptr_134832596 - 20U;
                Memory.Write32(ptr_134832632, ctx.R4);
                Memory.Write32(ptr_134832632 + 4U, ctx.R5);
                Memory.Write32(ptr_134832632 + 8U, ctx.R6);
                Memory.Write32(ptr_134832632 + 12U, ctx.R7);
                Memory.Write32(ptr_134832632 + 16U, ctx.R14);
                // The amount SequentialSaving gives for five sequential word writes is taken back
                // off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr_134832632, 5);
            }
            // The stack pointer drops only after the stores, which is why the writes above use an
            // address computed from the old value.
            ctx.R13 -= 20U;
            // R8 is saved through R7 in a sixth word below the other five; the exit pops this word
            // first into R3 and copies it back to R8.
            ctx.R7 = ctx.R8;
            {
                uint ptr_134832628 = ctx.R13;
                uint ptr_134832632 = ptr_134832628 - 4U;
                Memory.Write32(ptr_134832632, ctx.R7);
            }
            ctx.R13 -= 4U;
            // R7 starts at 0 and becomes the return value; it is also the zero byte later written
            // to clear the flag byte at offset 808.
            uint _tmp_134832638 = (uint)(0U);
            ctx.N = (int)(_tmp_134832638) < 0;
            ctx.Z = (_tmp_134832638) == 0;
            ctx.R7 = (uint)(_tmp_134832638);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134832613U;
            // CountFilledMailboxSlots leaves the count of filled slots in R0.
            Funcs.CountFilledMailboxSlots(ctx);
            // If an unwind is in progress and TryResumeAt (given one less than the R14 just set)
            // fails, the method returns at once, skipping the exit, so the six pushed words stay
            // on the stack and R4–R8 are not restored; every call below follows this pattern.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832612U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R6 takes the count and is the index of the first slot to fill; adding 0 cannot carry
            // or overflow, so C and V both end false, and R0 is left holding the count for
            // RandRange.
            uint _tmp_134832656 = (uint)(ctx.R0);
            uint _tmp_134832658 = (uint)(0U);
            uint _sum_134832658 = (uint)(_tmp_134832656 + _tmp_134832658 + 0);
            ctx.C = _sum_134832658 < _tmp_134832656;
            ctx.V = ((int)(_tmp_134832656 ^ _sum_134832658) & (int)(_tmp_134832658 ^ _sum_134832658)) < 0;
            ctx.R6 = (uint)(_sum_134832658);
            // RandRange is called with R0 = filled count and R1 = 4.
            uint _tmp_134832662 = (uint)(4U);
            ctx.N = (int)(_tmp_134832662) < 0;
            ctx.Z = (_tmp_134832662) == 0;
            ctx.R1 = (uint)(_tmp_134832662);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134832621U;
            Funcs.RandRange(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832620U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R8 holds RandRange's result and is the inclusive upper slot index for the fill loop.
            ctx.R8 = (uint)(ctx.R0);
            // Signed compare of the count with 3; the greater-than case (Z clear, N equal to V)
            // returns 0. Example: count 4 gives 1, Z false, N = V = false, so it exits; count 3
            // gives Z set and goes on.
            uint _tmp_134832670 = (uint)(ctx.R6);
            uint _tmp_134832672 = (uint)(3U);
            uint _diff_134832672 = (uint)(_tmp_134832670 - _tmp_134832672);
            ctx.N = (int)(_diff_134832672) < 0;
            ctx.Z = (_diff_134832672) == 0;
            ctx.C = _tmp_134832670 >= _tmp_134832672;
            ctx.V = ((int)(_tmp_134832670 ^ _tmp_134832672) & (int)(_tmp_134832670 ^ _diff_134832672)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                // R4 is set to 33797264 and the word stored there is read; 202 << 2 = 808 is added
                // to it, and R1 keeps that address for the clear that follows.
                ctx.R4 = (uint)(33797264U);
                uint _addr_134832690 = (uint)(ctx.R4);
                ctx.R0 = (uint)(Loads.Word(_addr_134832690, 9568402U));
                uint _tmp_134832692 = (uint)(202U);
                uint _tmp_134832694 = (uint)(2U);
                ctx.R2 = (uint)(_tmp_134832692 << (int)_tmp_134832694);
                uint _tmp_134832696 = (uint)(ctx.R0);
                uint _tmp_134832698 = (uint)(ctx.R2);
                uint _sum_134832698 = (uint)(_tmp_134832696 + _tmp_134832698 + 0);
                ctx.R1 = (uint)(_sum_134832698);
                uint _addr_134832700 = (uint)(ctx.R1);
                ctx.R0 = (uint)(Memory.Read8(_addr_134832700, 3506753796U));
                uint _tmp_134832702 = (uint)(ctx.R0);
                ctx.R0 = (uint)(_tmp_134832702);
                uint _tmp_134832704 = (uint)(ctx.R0);
                uint _tmp_134832706 = (uint)(0U);
                uint _diff_134832706 = (uint)(_tmp_134832704 - _tmp_134832706);
                ctx.Z = (_diff_134832706) == 0;
                ctx.C = _tmp_134832704 >= _tmp_134832706;
                ctx.V = ((int)(_tmp_134832704 ^ _tmp_134832706) & (int)(_tmp_134832704 ^ _diff_134832706)) < 0;
                // A nonzero byte at offset 808 leads on to the main work; a zero byte falls
                // through to the 0 return.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_80961D8;
                }
            }
            // Early exit: R0 = 0 and straight to the register restore, so no slot is touched and
            // the sorting calls are skipped.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _tmp_134832708 = (uint)(0U);
            ctx.N = (int)(_tmp_134832708) < 0;
            ctx.Z = (_tmp_134832708) == 0;
            ctx.R0 = (uint)(_tmp_134832708);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8096234;

        // Main work starts by writing R7 (still 0) to the byte at offset 808 held in R1, so this
        // flag is cleared on every run that gets past the check.
        L_80961D8:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            uint _addr_134832716 = (uint)(ctx.R1);
            Memory.Write8(_addr_134832716, (byte)ctx.R7);
            // R5 = 56 is the default code; each check below may replace it, and 56 left after all
            // of them means no special code was picked.
            ctx.R5 = (uint)(56U);
            // ScriptVarScenarioEqual is called with R0 = 10, R1 = 49, R2 = 1.
            uint _tmp_134832720 = (uint)(10U);
            ctx.R0 = (uint)(_tmp_134832720);
            uint _tmp_134832722 = (uint)(49U);
            ctx.R1 = (uint)(_tmp_134832722);
            uint _tmp_134832724 = (uint)(1U);
            ctx.N = (int)(_tmp_134832724) < 0;
            ctx.Z = (_tmp_134832724) == 0;
            ctx.R2 = (uint)(_tmp_134832724);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134832667U;
            Funcs.ScriptVarScenarioEqual(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832666U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts: shifting left by 24 keeps bits 0–7, so a
            // result of 0x100 tests as zero and 0x101 as nonzero.
            uint _tmp_134832730 = (uint)(ctx.R0);
            uint _result_134832730 = (uint)(_tmp_134832730 << (int)(24U & 0x1f));
            ctx.R0 = (uint)(_result_134832730);
            uint _tmp_134832732 = (uint)(ctx.R0);
            uint _tmp_134832734 = (uint)(0U);
            uint _diff_134832734 = (uint)(_tmp_134832732 - _tmp_134832734);
            ctx.Z = (_diff_134832734) == 0;
            ctx.C = _tmp_134832732 >= _tmp_134832734;
            ctx.V = ((int)(_tmp_134832732 ^ _tmp_134832734) & (int)(_tmp_134832732 ^ _diff_134832734)) < 0;
            // Zero skips the code-53 check; nonzero goes on to test the byte at offset 805.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                // The word is read through R4, which was set to 33797264 before the flag check;
                // 805 is added to it.
                uint _addr_134832740 = (uint)(ctx.R4);
                ctx.R0 = (uint)(Loads.Word(_addr_134832740, 406853696U));
                uint _tmp_134832744 = (uint)(805U);
                ctx.R1 = (uint)(_tmp_134832744);
                uint _tmp_134832746 = (uint)(ctx.R0);
                uint _tmp_134832748 = (uint)(ctx.R1);
                uint _sum_134832748 = (uint)(_tmp_134832746 + _tmp_134832748 + 0);
                ctx.R0 = (uint)(_sum_134832748);
                uint _addr_134832750 = (uint)(ctx.R0);
                ctx.R0 = (uint)(Memory.Read8(_addr_134832750, 3506884870U));
                uint _tmp_134832752 = (uint)(ctx.R0);
                ctx.R0 = (uint)(_tmp_134832752);
                uint _tmp_134832754 = (uint)(ctx.R0);
                uint _tmp_134832756 = (uint)(0U);
                uint _diff_134832756 = (uint)(_tmp_134832754 - _tmp_134832756);
                ctx.Z = (_diff_134832756) == 0;
                ctx.C = _tmp_134832754 >= _tmp_134832756;
                ctx.V = ((int)(_tmp_134832754 ^ _tmp_134832756) & (int)(_tmp_134832754 ^ _diff_134832756)) < 0;
                // A nonzero byte at offset 805 skips code 53; a zero byte asks sub_8096E80 with R0
                // = 53, and R5 becomes 53 only if that call's low byte is zero.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp_134832758 = (uint)(53U);
                    ctx.N = (int)(_tmp_134832758) < 0;
                    ctx.Z = (_tmp_134832758) == 0;
                    ctx.R0 = (uint)(_tmp_134832758);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134832691U;
                    Funcs.sub_8096E80(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832690U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp_134832770 = (uint)(ctx.R0);
                    uint _result_134832770 = (uint)(_tmp_134832770 << (int)(24U & 0x1f));
                    ctx.R0 = (uint)(_result_134832770);
                    uint _tmp_134832772 = (uint)(ctx.R0);
                    uint _tmp_134832774 = (uint)(0U);
                    uint _diff_134832774 = (uint)(_tmp_134832772 - _tmp_134832774);
                    ctx.Z = (_diff_134832774) == 0;
                    ctx.C = _tmp_134832772 >= _tmp_134832774;
                    ctx.V = ((int)(_tmp_134832772 ^ _tmp_134832774) & (int)(_tmp_134832772 ^ _diff_134832774)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 53U;
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // CheckQuest is called with R0 = 15; a low byte of zero skips the three checks at
            // offsets 804, 803 and 802.
            uint _tmp_134832786 = (uint)(15U);
            ctx.N = (int)(_tmp_134832786) < 0;
            ctx.Z = (_tmp_134832786) == 0;
            ctx.R0 = (uint)(_tmp_134832786);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134832705U;
            Funcs.CheckQuest(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832704U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _tmp_134832794 = (uint)(ctx.R0);
            uint _result_134832794 = (uint)(_tmp_134832794 << (int)(24U & 0x1f));
            ctx.R0 = (uint)(_result_134832794);
            uint _tmp_134832796 = (uint)(ctx.R0);
            uint _tmp_134832798 = (uint)(0U);
            uint _diff_134832798 = (uint)(_tmp_134832796 - _tmp_134832798);
            ctx.N = (int)(_diff_134832798) < 0;
            ctx.Z = (_diff_134832798) == 0;
            ctx.C = _tmp_134832796 >= _tmp_134832798;
            ctx.V = ((int)(_tmp_134832796 ^ _tmp_134832798) & (int)(_tmp_134832796 ^ _diff_134832798)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Each of the three checks loads the word at 33797264 again into R0, since R0 is
                // overwritten by every step; 201 << 2 = 804 here.
                Scheduler.Cycles += 3;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                ctx.R0 = (uint)(33797264U);
                uint _addr_134832814 = (uint)(ctx.R0);
                ctx.R0 = (uint)(Loads.Word(_addr_134832814, 9568402U));
                uint _tmp_134832816 = (uint)(201U);
                uint _tmp_134832818 = (uint)(2U);
                ctx.R2 = (uint)(_tmp_134832816 << (int)_tmp_134832818);
                uint _tmp_134832820 = (uint)(ctx.R0);
                uint _tmp_134832822 = (uint)(ctx.R2);
                uint _sum_134832822 = (uint)(_tmp_134832820 + _tmp_134832822 + 0);
                ctx.R0 = (uint)(_sum_134832822);
                uint _addr_134832824 = (uint)(ctx.R0);
                ctx.R0 = (uint)(Memory.Read8(_addr_134832824, 3506884870U));
                uint _tmp_134832826 = (uint)(ctx.R0);
                ctx.R0 = (uint)(_tmp_134832826);
                uint _tmp_134832828 = (uint)(ctx.R0);
                uint _tmp_134832830 = (uint)(0U);
                uint _diff_134832830 = (uint)(_tmp_134832828 - _tmp_134832830);
                ctx.Z = (_diff_134832830) == 0;
                ctx.C = _tmp_134832828 >= _tmp_134832830;
                ctx.V = ((int)(_tmp_134832828 ^ _tmp_134832830) & (int)(_tmp_134832828 ^ _diff_134832830)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Same pattern with code 52; a later success in this group overwrites an
                    // earlier one, so 50 wins over 51 and 52 when all apply.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp_134832832 = (uint)(52U);
                    ctx.N = (int)(_tmp_134832832) < 0;
                    ctx.Z = (_tmp_134832832) == 0;
                    ctx.R0 = (uint)(_tmp_134832832);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134832733U;
                    Funcs.sub_8096E80(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832732U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp_134832844 = (uint)(ctx.R0);
                    uint _result_134832844 = (uint)(_tmp_134832844 << (int)(24U & 0x1f));
                    ctx.R0 = (uint)(_result_134832844);
                    uint _tmp_134832846 = (uint)(ctx.R0);
                    ctx.Z = (_tmp_134832846) == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 52U;
                    }
                }
                // Second check of the group: byte at offset 803, code 51.
                Scheduler.Cycles += 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                ctx.R0 = (uint)(33797264U);
                uint _addr_134832856 = (uint)(ctx.R0);
                ctx.R0 = (uint)(Loads.Word(_addr_134832856, 406853696U));
                ctx.R1 = (uint)(803U);
                uint _tmp_134832860 = (uint)(ctx.R0);
                uint _tmp_134832862 = (uint)(ctx.R1);
                uint _sum_134832862 = (uint)(_tmp_134832860 + _tmp_134832862 + 0);
                ctx.R0 = (uint)(_sum_134832862);
                uint _addr_134832864 = (uint)(ctx.R0);
                ctx.R0 = (uint)(Memory.Read8(_addr_134832864, 3506884870U));
                uint _tmp_134832866 = (uint)(ctx.R0);
                ctx.R0 = (uint)(_tmp_134832866);
                uint _tmp_134832868 = (uint)(ctx.R0);
                uint _tmp_134832870 = (uint)(0U);
                uint _diff_134832870 = (uint)(_tmp_134832868 - _tmp_134832870);
                ctx.Z = (_diff_134832870) == 0;
                ctx.C = _tmp_134832868 >= _tmp_134832870;
                ctx.V = ((int)(_tmp_134832868 ^ _tmp_134832870) & (int)(_tmp_134832868 ^ _diff_134832870)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp_134832872 = (uint)(51U);
                    ctx.N = (int)(_tmp_134832872) < 0;
                    ctx.Z = (_tmp_134832872) == 0;
                    ctx.R0 = (uint)(_tmp_134832872);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134832761U;
                    Funcs.sub_8096E80(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832760U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp_134832884 = (uint)(ctx.R0);
                    uint _result_134832884 = (uint)(_tmp_134832884 << (int)(24U & 0x1f));
                    ctx.R0 = (uint)(_result_134832884);
                    uint _tmp_134832886 = (uint)(ctx.R0);
                    ctx.Z = (_tmp_134832886) == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 51U;
                    }
                }
                // Third check of the group: byte at offset 802, code 50.
                Scheduler.Cycles += 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                ctx.R0 = (uint)(33797264U);
                uint _addr_134832896 = (uint)(ctx.R0);
                ctx.R0 = (uint)(Loads.Word(_addr_134832896, 411048064U));
                ctx.R2 = (uint)(802U);
                uint _tmp_134832900 = (uint)(ctx.R0);
                uint _tmp_134832902 = (uint)(ctx.R2);
                uint _sum_134832902 = (uint)(_tmp_134832900 + _tmp_134832902 + 0);
                ctx.R0 = (uint)(_sum_134832902);
                uint _addr_134832904 = (uint)(ctx.R0);
                ctx.R0 = (uint)(Memory.Read8(_addr_134832904, 3506884870U));
                uint _tmp_134832906 = (uint)(ctx.R0);
                ctx.R0 = (uint)(_tmp_134832906);
                uint _tmp_134832908 = (uint)(ctx.R0);
                uint _tmp_134832910 = (uint)(0U);
                uint _diff_134832910 = (uint)(_tmp_134832908 - _tmp_134832910);
                ctx.N = (int)(_diff_134832910) < 0;
                ctx.Z = (_diff_134832910) == 0;
                ctx.C = _tmp_134832908 >= _tmp_134832910;
                ctx.V = ((int)(_tmp_134832908 ^ _tmp_134832910) & (int)(_tmp_134832908 ^ _diff_134832910)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp_134832912 = (uint)(50U);
                    ctx.N = (int)(_tmp_134832912) < 0;
                    ctx.Z = (_tmp_134832912) == 0;
                    ctx.R0 = (uint)(_tmp_134832912);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134832789U;
                    Funcs.sub_8096E80(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832788U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp_134832924 = (uint)(ctx.R0);
                    uint _result_134832924 = (uint)(_tmp_134832924 << (int)(24U & 0x1f));
                    ctx.R0 = (uint)(_result_134832924);
                    uint _tmp_134832926 = (uint)(ctx.R0);
                    uint _tmp_134832928 = (uint)(0U);
                    uint _diff_134832928 = (uint)(_tmp_134832926 - _tmp_134832928);
                    ctx.N = (int)(_diff_134832928) < 0;
                    ctx.Z = (_diff_134832928) == 0;
                    ctx.C = _tmp_134832926 >= _tmp_134832928;
                    ctx.V = ((int)(_tmp_134832926 ^ _tmp_134832928) & (int)(_tmp_134832926 ^ _diff_134832928)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        uint _tmp_134832930 = (uint)(50U);
                        ctx.N = (int)(_tmp_134832930) < 0;
                        ctx.Z = (_tmp_134832930) == 0;
                        ctx.R5 = (uint)(_tmp_134832930);
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134832801U;
            // GetRescueTeamRank's result is cut to its low byte (shift left 24, then right 24
            // masked with 0xFF); for example 0x1206 becomes 6.
            Funcs.GetRescueTeamRank(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832800U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint _tmp_134832944 = (uint)(ctx.R0);
            uint _result_134832944 = (uint)(_tmp_134832944 << (int)(24U & 0x1f));
            ctx.R0 = (uint)(_result_134832944);
            uint _tmp_134832946 = (uint)(ctx.R0);
            uint _result_134832946 = (uint)(_tmp_134832946);
            _result_134832946 >>= (int)(24 & 0x1f);
            _result_134832946 &= 0xFF;
            ctx.R0 = (uint)(_result_134832946);
            uint _tmp_134832948 = (uint)(ctx.R0);
            uint _tmp_134832950 = (uint)(6U);
            uint _diff_134832950 = (uint)(_tmp_134832948 - _tmp_134832950);
            ctx.Z = (_diff_134832950) == 0;
            ctx.C = _tmp_134832948 >= _tmp_134832950;
            ctx.V = ((int)(_tmp_134832948 ^ _tmp_134832950) & (int)(_tmp_134832948 ^ _diff_134832950)) < 0;
            // Only a value of exactly 6 goes on to test the byte at offset 806 and try code 54
            // through sub_8096E80.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                ctx.R0 = (uint)(33797264U);
                uint _addr_134832952 = (uint)(ctx.R0);
                ctx.R0 = (uint)(Loads.Word(_addr_134832952, 406853696U));
                ctx.R1 = (uint)(806U);
                uint _tmp_134832956 = (uint)(ctx.R0);
                uint _tmp_134832958 = (uint)(ctx.R1);
                uint _sum_134832958 = (uint)(_tmp_134832956 + _tmp_134832958 + 0);
                ctx.R0 = (uint)(_sum_134832958);
                uint _addr_134832960 = (uint)(ctx.R0);
                ctx.R0 = (uint)(Memory.Read8(_addr_134832960, 3506884870U));
                uint _tmp_134832962 = (uint)(ctx.R0);
                ctx.R0 = (uint)(_tmp_134832962);
                uint _tmp_134832964 = (uint)(ctx.R0);
                uint _tmp_134832966 = (uint)(0U);
                uint _diff_134832966 = (uint)(_tmp_134832964 - _tmp_134832966);
                ctx.Z = (_diff_134832966) == 0;
                ctx.C = _tmp_134832964 >= _tmp_134832966;
                ctx.V = ((int)(_tmp_134832964 ^ _tmp_134832966) & (int)(_tmp_134832964 ^ _diff_134832966)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp_134832968 = (uint)(54U);
                    ctx.N = (int)(_tmp_134832968) < 0;
                    ctx.Z = (_tmp_134832968) == 0;
                    ctx.R0 = (uint)(_tmp_134832968);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134832829U;
                    Funcs.sub_8096E80(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832828U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp_134832980 = (uint)(ctx.R0);
                    uint _result_134832980 = (uint)(_tmp_134832980 << (int)(24U & 0x1f));
                    ctx.R0 = (uint)(_result_134832980);
                    uint _tmp_134832982 = (uint)(ctx.R0);
                    uint _tmp_134832984 = (uint)(0U);
                    uint _diff_134832984 = (uint)(_tmp_134832982 - _tmp_134832984);
                    ctx.Z = (_diff_134832984) == 0;
                    ctx.C = _tmp_134832982 >= _tmp_134832984;
                    ctx.V = ((int)(_tmp_134832982 ^ _tmp_134832984) & (int)(_tmp_134832982 ^ _diff_134832984)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 54U;
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // CheckQuest is called with R0 = 6; nonzero leads to the byte at offset 807 and code
            // 55, and since this is the last check a success here replaces any code chosen before.
            uint _tmp_134832996 = (uint)(6U);
            ctx.N = (int)(_tmp_134832996) < 0;
            ctx.Z = (_tmp_134832996) == 0;
            ctx.R0 = (uint)(_tmp_134832996);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134832843U;
            Funcs.CheckQuest(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832842U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _tmp_134833004 = (uint)(ctx.R0);
            uint _result_134833004 = (uint)(_tmp_134833004 << (int)(24U & 0x1f));
            ctx.R0 = (uint)(_result_134833004);
            uint _tmp_134833006 = (uint)(ctx.R0);
            ctx.Z = (_tmp_134833006) == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                ctx.R0 = (uint)(33797264U);
                uint _addr_134833024 = (uint)(ctx.R0);
                ctx.R0 = (uint)(Loads.Word(_addr_134833024, 411048064U));
                ctx.R2 = (uint)(807U);
                uint _tmp_134833032 = (uint)(ctx.R0);
                uint _tmp_134833034 = (uint)(ctx.R2);
                uint _sum_134833034 = (uint)(_tmp_134833032 + _tmp_134833034 + 0);
                ctx.R0 = (uint)(_sum_134833034);
                uint _addr_134833036 = (uint)(ctx.R0);
                ctx.R0 = (uint)(Memory.Read8(_addr_134833036, 3506884870U));
                uint _tmp_134833038 = (uint)(ctx.R0);
                ctx.R0 = (uint)(_tmp_134833038);
                uint _tmp_134833040 = (uint)(ctx.R0);
                uint _tmp_134833042 = (uint)(0U);
                uint _diff_134833042 = (uint)(_tmp_134833040 - _tmp_134833042);
                ctx.Z = (_diff_134833042) == 0;
                ctx.C = _tmp_134833040 >= _tmp_134833042;
                ctx.V = ((int)(_tmp_134833040 ^ _tmp_134833042) & (int)(_tmp_134833040 ^ _diff_134833042)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp_134833044 = (uint)(55U);
                    ctx.N = (int)(_tmp_134833044) < 0;
                    ctx.Z = (_tmp_134833044) == 0;
                    ctx.R0 = (uint)(_tmp_134833044);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134832869U;
                    Funcs.sub_8096E80(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832868U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp_134833056 = (uint)(ctx.R0);
                    uint _result_134833056 = (uint)(_tmp_134833056 << (int)(24U & 0x1f));
                    ctx.R0 = (uint)(_result_134833056);
                    uint _tmp_134833058 = (uint)(ctx.R0);
                    ctx.Z = (_tmp_134833058) == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 55U;
                    }
                }
            }
            // R5 other than 56 means a special code was chosen: skip the fallback and write it
            // into slot R6. Equal to 56 means none was chosen.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _tmp_134833152 = (uint)(ctx.R5);
            uint _tmp_134833154 = (uint)(56U);
            uint _diff_134833154 = (uint)(_tmp_134833152 - _tmp_134833154);
            ctx.Z = (_diff_134833154) == 0;
            ctx.V = ((int)(_tmp_134833152 ^ _tmp_134833154) & (int)(_tmp_134833152 ^ _diff_134833154)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Fallback path: if R6 is greater than R8 (signed), there is no slot to fill, so
                // the loop is skipped and R7 stays 0 unless sub_80963B4 sets it.
                uint _tmp_134833164 = (uint)(ctx.R6);
                uint _tmp_134833166 = (uint)(ctx.R8);
                uint _diff_134833166 = (uint)(_tmp_134833164 - _tmp_134833166);
                ctx.N = (int)(_diff_134833166) < 0;
                ctx.Z = (_diff_134833166) == 0;
                ctx.C = _tmp_134833164 >= _tmp_134833166;
                ctx.V = ((int)(_tmp_134833164 ^ _tmp_134833166) & (int)(_tmp_134833164 ^ _diff_134833166)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_80964B4;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134832889U;
                // sub_8096E2C's low byte becomes R5 as the candidate code; the C value taken from
                // bit 23 is replaced before any use.
                Funcs.sub_8096E2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832888U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                uint _tmp_134833170 = (uint)(ctx.R0);
                uint _result_134833170 = (uint)(_tmp_134833170 << (int)(24U & 0x1f));
                ctx.R0 = (uint)(_result_134833170);
                uint _result_134833172 = (uint)(ctx.R0 >> 24);
                ctx.C = (ctx.R0 & 8388608U) != 0;
                ctx.R5 = (uint)(_result_134833172);
                // CheckQuest is called with R0 = 14; its result decides whether a code above 2 is
                // allowed.
                uint _tmp_134833176 = (uint)(14U);
                ctx.N = (int)(_tmp_134833176) < 0;
                ctx.Z = (_tmp_134833176) == 0;
                ctx.R0 = (uint)(_tmp_134833176);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134832899U;
                Funcs.CheckQuest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832898U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint _tmp_134833186 = (uint)(ctx.R0);
                uint _result_134833186 = (uint)(_tmp_134833186 << (int)(24U & 0x1f));
                ctx.R0 = (uint)(_result_134833186);
                uint _tmp_134833188 = (uint)(ctx.R0);
                ctx.Z = (_tmp_134833188) == 0;
                // When CheckQuest's low byte is zero and R5 is above 2 (unsigned: C set, Z clear),
                // no code is written. Example: R5 = 3 gives 1, C true, Z false, so it skips; R5 =
                // 2 sets Z and goes on.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint _tmp_134833192 = (uint)(ctx.R5);
                    uint _tmp_134833194 = (uint)(2U);
                    uint _diff_134833194 = (uint)(_tmp_134833192 - _tmp_134833194);
                    ctx.Z = (_diff_134833194) == 0;
                    ctx.C = _tmp_134833192 >= _tmp_134833194;
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Jumping to the loop test skips the R6 increment, so the loop starts with
                        // the same slot that was not written here.
                        goto L_80963B4;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Any code above 49 (unsigned) is also rejected; a fallback code is written only
                // when it is at most 49, and at most 2 if CheckQuest returned zero.
                uint _tmp_134833202 = (uint)(ctx.R5);
                uint _tmp_134833204 = (uint)(49U);
                uint _diff_134833204 = (uint)(_tmp_134833202 - _tmp_134833204);
                ctx.Z = (_diff_134833204) == 0;
                ctx.C = _tmp_134833202 >= _tmp_134833204;
                ctx.V = ((int)(_tmp_134833202 ^ _tmp_134833204) & (int)(_tmp_134833202 ^ _diff_134833204)) < 0;
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_80963B4;
                }
            }
            // Slot R6, cut to its low byte, goes to GetMailboxSlotInfo, and the pointer it returns
            // is kept in R4.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint _tmp_134833206 = (uint)(ctx.R6);
            ctx.R0 = (uint)(_tmp_134833206 << (int)(24U & 0x1f));
            uint _tmp_134833208 = (uint)(ctx.R0);
            uint _result_134833208 = (uint)(_tmp_134833208 >> 24);
            ctx.N = (int)(_result_134833208) < 0;
            ctx.Z = (_result_134833208) == 0;
            ctx.C = (ctx.R0 & 8388608U) != 0;
            ctx.R0 = (uint)(_result_134833208);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134832921U;
            Funcs.GetMailboxSlotInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832920U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 1, 0);
            ctx.R4 = (uint)(ctx.R0);
            // The slot gets byte 0 = 1, byte 4 = 98 and byte 5 = the chosen code in R5; the jump
            // then marks success and moves R6 to the next slot.
            uint _tmp_134833222 = (uint)(1U);
            ctx.R0 = (uint)(_tmp_134833222);
            uint _tmp_134833224 = (uint)(ctx.R0);
            uint _tmp_134833226 = (uint)(ctx.R4);
            Memory.Write8(_tmp_134833226, (byte)_tmp_134833224);
            uint _tmp_134833228 = (uint)(98U);
            ctx.R0 = (uint)(_tmp_134833228);
            uint _tmp_134833230 = (uint)(ctx.R0);
            uint _tmp_134833232 = (uint)(ctx.R4);
            uint _tmp_134833234 = (uint)(4U);
            Memory.Write8(_tmp_134833232 + _tmp_134833234, (byte)_tmp_134833230);
            uint _tmp_134833236 = (uint)(ctx.R5);
            uint _tmp_134833238 = (uint)(ctx.R4);
            uint _tmp_134833240 = (uint)(5U);
            Memory.Write8(_tmp_134833238 + _tmp_134833240, (byte)_tmp_134833236);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_808634C;
            
        // Loop body, run for each slot index R6 while R6 ≤ R8; the event check at the top lets
        // scheduled events run on every pass.
        L_80962A4:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _tmp_134833242 = (uint)(ctx.R6);
            ctx.R0 = (uint)(_tmp_134833242 << (int)(24U & 0x1f));
            uint _tmp_134833244 = (uint)(ctx.R0);
            uint _result_134833244 = (uint)(_tmp_134833244 >> 24);
            ctx.N = (int)(_result_134833244) < 0;
            ctx.Z = (_result_134833244) == 0;
            ctx.C = (ctx.R0 & 8388608U) != 0;
            ctx.R0 = (uint)(_result_134833244);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134832969U;
            // R4 takes the slot pointer, and R0 still holds it as the argument to
            // GenerateMailJobInfo.
            Funcs.GetMailboxSlotInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832968U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _tmp_134833254 = (uint)(ctx.R0);
            uint _tmp_134833256 = (uint)(0U);
            uint _sum_134833256 = (uint)(_tmp_134833254 + _tmp_134833256 + 0);
            ctx.N = (int)(_sum_134833256) < 0;
            ctx.Z = (_sum_134833256) == 0;
            ctx.C = _sum_134833256 < _tmp_134833254;
            ctx.V = ((int)(_tmp_134833254 ^ _sum_134833256) & (int)(_tmp_134833256 ^ _sum_134833256)) < 0;
            ctx.R4 = (uint)(_sum_134833256);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134832975U;
            Funcs.GenerateMailJobInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832974U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _tmp_134833266 = (uint)(ctx.R0);
            uint _result_134833266 = (uint)(_tmp_134833266 << (int)(24U & 0x1f));
            ctx.R0 = (uint)(_result_134833266);
            uint _tmp_134833268 = (uint)(ctx.R0);
            uint _tmp_134833270 = (uint)(0U);
            uint _diff_134833270 = (uint)(_tmp_134833268 - _tmp_134833270);
            ctx.N = (int)(_diff_134833270) < 0;
            ctx.Z = (_diff_134833270) == 0;
            ctx.C = _tmp_134833268 >= _tmp_134833270;
            ctx.V = ((int)(_tmp_134833268 ^ _tmp_134833270) & (int)(_tmp_134833268 ^ _diff_134833270)) < 0;
            // A zero low byte from GenerateMailJobInfo ends the loop at once: this slot is not
            // counted, R6 is not advanced, and R7 is not set for it.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80964B4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134832985U;
            // sub_8095E78's low byte becomes R5.
            Funcs.sub_8095E78(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832984U)) return;
            Scheduler.Cycles += 1;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 2, 0, 1);
            uint _tmp_134833272 = (uint)(ctx.R0);
            uint _result_134833272 = (uint)(_tmp_134833272 << (int)(24U & 0x1f));
            ctx.R0 = (uint)(_result_134833272);
            uint _tmp_134833276 = (uint)(ctx.R0);
            uint _result_134833276 = (uint)(_tmp_134833276);
            _result_134833276 >>= (int)(24 & 0x1f);
            _result_134833276 &= 0xFF;
            ctx.R5 = (uint)(_result_134833276);
            // R0 = slot pointer + 4 and R1 = the byte at slot + 1 are the arguments to
            // sub_803C1D0; a zero low byte from it sets R5 to 0.
            uint _tmp_134833280 = (uint)(ctx.R4);
            uint _tmp_134833282 = (uint)(4U);
            uint _sum_134833282 = (uint)(_tmp_134833280 + _tmp_134833282 + 0);
            ctx.N = (int)(_sum_134833282) < 0;
            ctx.Z = (_sum_134833282) == 0;
            ctx.C = _sum_134833282 < _tmp_134833280;
            ctx.V = ((int)(_tmp_134833280 ^ _sum_134833282) & (int)(_tmp_134833282 ^ _sum_134833282)) < 0;
            ctx.R0 = (uint)(_sum_134833282);
            uint _addr_134833288 = (uint)(ctx.R4 + (uint)(1U));
            ctx.R1 = (uint)(Memory.Read8(_addr_134833288, 4281794358U));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134832997U;
            Funcs.sub_803C1D0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134832996U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _tmp_134833292 = (uint)(ctx.R0);
            uint _result_134833292 = (uint)(_tmp_134833292 << (int)(24U & 0x1f));
            ctx.R0 = (uint)(_result_134833292);
            uint _tmp_134833294 = (uint)(ctx.R0);
            uint _tmp_134833296 = (uint)(0U);
            uint _diff_134833296 = (uint)(_tmp_134833294 - _tmp_134833296);
            ctx.Z = (_diff_134833296) == 0;
            ctx.C = _tmp_134833294 >= _tmp_134833296;
            ctx.V = ((int)(_tmp_134833294 ^ _tmp_134833296) & (int)(_tmp_134833294 ^ _diff_134833296)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 0U;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // RandRange is called with R0 = 5 and R1 = 10; the low 8 bits of its result are stored
            // at slot + 17.
            uint _tmp_134833298 = (uint)(5U);
            ctx.R0 = (uint)(_tmp_134833298);
            uint _tmp_134833300 = (uint)(10U);
            ctx.N = (int)(_tmp_134833300) < 0;
            ctx.Z = (_tmp_134833300) == 0;
            ctx.R1 = (uint)(_tmp_134833300);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134833013U;
            Funcs.RandRange(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833012U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            uint _tmp_134833302 = (uint)(ctx.R0);
            uint _tmp_134833304 = (uint)(ctx.R4);
            uint _tmp_134833306 = (uint)(17U);
            Memory.Write8(_tmp_134833304 + _tmp_134833306, (byte)_tmp_134833302);
            uint _tmp_134833308 = (uint)(ctx.R0);
            uint _result_134833310 = (uint)(_tmp_134833308 << (int)(24U & 0x1f));
            ctx.R0 = (uint)(_result_134833310);
            uint _tmp_134833312 = (uint)(ctx.R0);
            uint _result_134833312 = (uint)(_tmp_134833312);
            _result_134833312 >>= (int)(24 & 0x1f);
            _result_134833312 &= 0xFF;
            ctx.R0 = (uint)(_result_134833312);
            // Only equality with 9 is tested. Any other value keeps slot + 17 as stored; for 9, a
            // nonzero R5 is written to slot + 19, and a zero R5 instead rewrites slot + 17 to 5.
            uint _tmp_134833314 = (uint)(ctx.R0);
            uint _tmp_134833316 = (uint)(9U);
            uint _diff_134833316 = (uint)(_tmp_134833314 - _tmp_134833316);
            ctx.Z = (_diff_134833316) == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _tmp_134833326 = (uint)(ctx.R5);
                ctx.Z = (_tmp_134833326 == 0);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    uint _tmp_134833328 = (uint)(5U);
                    ctx.R0 = (uint)(_tmp_134833328);
                    uint _tmp_134833330 = (uint)(ctx.R0);
                    uint _tmp_134833332 = (uint)(ctx.R4);
                    uint _tmp_134833334 = (uint)(17U);
                    Memory.Write8(_tmp_134833332 + _tmp_134833334, (byte)_tmp_134833330);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_808634C;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                uint _tmp_134833336 = (uint)(ctx.R5);
                uint _tmp_134833338 = (uint)(ctx.R4);
                uint _tmp_134833340 = (uint)(19U);
                Memory.Write8(_tmp_134833338 + _tmp_134833340, (byte)_tmp_134833336);
            }
        // Reached after each written slot: R7 = 1 records that something was added, and R6 moves
        // to the next index.
        L_808634C:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _tmp_134833344 = (uint)(1U);
            ctx.R7 = (uint)(_tmp_134833344);
            ctx.R6 = ctx.R6 + 1U;
        // Loop test, signed R6 ≤ R8 (Z set or N differs from V). Example: R6 = 3 and R8 = 3 gives
        // Z, so it repeats; R6 = 4 gives 1, so it stops.
        L_80963B4:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _tmp_134833350 = (uint)(ctx.R6);
            uint _tmp_134833352 = (uint)(ctx.R8);
            uint _diff_134833352 = (uint)(_tmp_134833350 - _tmp_134833352);
            ctx.N = (int)(_diff_134833352) < 0;
            ctx.Z = (_diff_134833352) == 0;
            ctx.C = _tmp_134833350 >= _tmp_134833352;
            ctx.V = ((int)(_tmp_134833350 ^ _tmp_134833352) & (int)(_tmp_134833350 ^ _diff_134833352)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80962A4;
            }
        // Reached after the loop, after a zero from GenerateMailJobInfo, or when the loop was
        // skipped; a nonzero low byte from sub_80963B4 sets R7 to 1.
        L_80964B4:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134833047U;
            Funcs.sub_80963B4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833046U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _tmp_134833356 = (uint)(ctx.R0);
            uint _result_134833356 = (uint)(_tmp_134833356 << (int)(24U & 0x1f));
            ctx.R0 = (uint)(_result_134833356);
            uint _tmp_134833358 = (uint)(ctx.R0);
            uint _tmp_134833360 = (uint)(0U);
            uint _diff_134833360 = (uint)(_tmp_134833358 - _tmp_134833360);
            ctx.N = (int)(_diff_134833360) < 0;
            ctx.Z = (_diff_134833360) == 0;
            ctx.C = _tmp_134833358 >= _tmp_134833360;
            ctx.V = ((int)(_tmp_134833358 ^ _tmp_134833360) & (int)(_tmp_134833358 ^ _diff_134833360)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint _tmp_134833362 = (uint)(1U);
                ctx.N = (int)(_tmp_134833362) < 0;
                ctx.Z = (_tmp_134833362) == 0;
                ctx.R7 = (uint)(_tmp_134833362);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134833059U;
            // ShiftMailboxSlotsDown and then SortMailboxSlots run, in that order, on every path
            // that passed the flag check.
            Funcs.ShiftMailboxSlotsDown(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833058U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134833063U;
            Funcs.SortMailboxSlots(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833062U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R0 = R7, giving 0 or 1 as the return value; the add of 0 leaves C and V false.
            uint _tmp_134833368 = (uint)(ctx.R7);
            uint _tmp_134833370 = (uint)(0U);
            uint _sum_134833370 = (uint)(_tmp_134833368 + _tmp_134833370 + 0);
            ctx.N = (int)(_sum_134833370) < 0;
            ctx.Z = (_sum_134833370) == 0;
            ctx.C = _sum_134833370 < _tmp_134833368;
            ctx.V = ((int)(_tmp_134833368 ^ _sum_134833370) & (int)(_tmp_134833370 ^ _sum_134833370)) < 0;
            ctx.R0 = (uint)(_sum_134833370);

        // Shared exit for the early 0 return and the normal end: the word saved from R8 is popped
        // first through R3, then R4–R7 from four sequential words, then the saved R14 word into
        // R1.
        L_8096234:
            Scheduler.Cycles += 3;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            uint _tmp_134833372 = (uint)(ctx.R13);
            uint _tmp_134833374 = (uint)(_tmp_134833372);
            ctx.R3 = (uint)(Memory.Read32(_tmp_134833374, 3169893616U));
            ctx.R13 = (uint)(_tmp_134833372 + (uint)(4U));
            ctx.R8 = (uint)(ctx.R3);
            uint _tmp_134833376 = (uint)(ctx.R13);
            uint _tmp_134833378 = (uint)(_tmp_134833376);
            ctx.R4 = (uint)(Memory.Read32(_tmp_134833378, 1191724808U));
            ctx.R5 = (uint)(Memory.Read32(_tmp_134833378 + 4U, 1191724808U));
            ctx.R6 = (uint)(Memory.Read32(_tmp_134833378 + 8U, 1191724808U));
            ctx.R7 = (uint)(Memory.Read32(_tmp_134833378 + 12U, 1191724808U));
            // Refund for the four sequential reads, matching the one taken for the pushes.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_134833378, 4);
            ctx.R13 = _tmp_134833376 + 16U;
            uint _tmp_134833394 = (uint)(ctx.R13);
            uint _tmp_134833396 = (uint)(_tmp_134833394);
            ctx.R1 = (uint)(Memory.Read32(_tmp_134833396, 0U));
            ctx.R13 = (uint)(_tmp_134833394 + (uint)(4U));
            uint _tmp_134833398 = (uint)(ctx.R1);
            // Jump cycles are charged for the popped address. If it equals the entry-time return
            // address (bit 0 cleared) the method just returns; otherwise a target from 134832602
            // up to 134833073 throws JumpError, and any other target goes to IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(_tmp_134833398, (_tmp_134833398 & 1) != 0);
            if ((_tmp_134833398 & ~1U) != old_lr_134832632) {
                if ((_tmp_134833398 & ~1U) - 134832602U < 472U) {
                    throw Recomp.JumpError(nameof(sub_80961D8), 134833072U, _tmp_134833398);
                }
                Recomp.IndirectJump(ctx, _tmp_134833398);
            }
        }
    }
}
