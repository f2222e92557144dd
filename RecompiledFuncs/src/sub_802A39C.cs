/*
 * These routines run on an emulated ARM register context (R0–R14 and the N/Z/C/V flags) and share
 * memory through Write32/Read32/Loads. Each one charges fetch cycles to the shared Cycles counter,
 * services events once Cycles reaches NextEvent, and builds a small frame on the emulated stack.
 * Each call passes an odd return address in R14. The longest routine puts -1 in a stack local, may
 * let a helper overwrite it, and branches on that value to one of three call sequences, each
 * ending in SetThankYouMailMenuState with a different number. The four short routines pass a
 * stack-local pointer to sub_80144A4 and set a new menu state only when it returns zero. After
 * every call, a pending unwind ends the routine unless TryResumeAt accepts the address after the
 * call, and on exit a return address that differs from the entry R14 is sent to IndirectJump or
 * rejected with JumpError.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Builds a 12-byte frame: saved R4, saved return address and one 4-byte local. R4 is set
        /// to a fixed base address, and several later word loads go through it, so the branches
        /// below read their data relative to whatever R4 holds at that point.
        /// </summary>
        public static void sub_802A39C(RecompContext ctx)
        {
            // Entry return address with the low (Thumb) bit cleared. The epilogue compares the
            // popped address against it to tell a plain return from a redirected one.
            var temp_lr = ctx.R14 & ~1U;
            // The entry fetch cost is charged first, and pending events are handled before any
            // stack write happens.
            Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // R4 goes to sp-8 and R14 to sp-4. The SequentialSaving amount is subtracted from
            // Cycles, not added.
            var temp_sp_parameter_6c = ctx.R13 - 8;
            Write32(temp_sp_parameter_6c, ctx.R4);
            Write32(temp_sp_parameter_6c + 4, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(temp_sp_parameter_6c, 2);
            ctx.R13 = ctx.R13 - 8;
            // Reserves the 4-byte local at the new sp. The epilogue's first pop discards it.
            ctx.R13 -= 4;
            // Flag-setting 0 - 1: the result is 0xFFFFFFFF. C is false because 0 >= 1 fails, and V
            // is false because (0^1) & (0^0xFFFFFFFF) = 1 is non-negative.
            ctx.R0 = 1U;
            var temp_r0 = ctx.R0;
            var temp_r0_5 = 0U - temp_r0;
            ctx.C = 0U >= temp_r0;
            ctx.V = (int)((0U ^ temp_r0) & (0U ^ temp_r0_5)) < 0;
            ctx.R0 = temp_r0_5;
            // The local starts at 0xFFFFFFFF (-1). The dispatch below sees this value whenever
            // sub_8013114 is skipped.
            Write32(ctx.R13, ctx.R0);
            // R0 = 0 with N clear and Z set; this is the only argument set up for sub_801CA08.
            var temp_r0_6 = 0U;
            ctx.N = (int)temp_r0_6 < 0;
            ctx.Z = temp_r0_6 == 0U;
            ctx.R0 = temp_r0_6;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is the resume address plus one. The unwind check below passes the even address
            // 134390700 to TryResumeAt.
            ctx.R14 = 134390701U;
            Funcs.sub_801CA08(ctx);
            // If the callee started an unwind, execution continues here only when TryResumeAt
            // accepts the address after the call. Otherwise the method returns at once, without
            // running its epilogue, so the emulated stack frame stays in place.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390700U))
            {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // The word loaded through this base, plus 780 (195 << 2), becomes R0 for sub_8012FD8.
            ctx.R4 = 33796804U;
            ctx.R0 = Loads.Word(ctx.R4, 8978569U);
            ctx.R1 = 195U;
            ctx.R1 = ctx.R1 << 2;
            var temp_r0_8 = ctx.R0;
            var temp_r0_9 = ctx.R1;
            // Add with flags: C is set on unsigned wrap (result smaller than the first operand). V
            // is set when both operands differ in sign from the result.
            var temp_r0_10 = temp_r0_8 + temp_r0_9;
            ctx.N = (int)temp_r0_10 < 0;
            ctx.Z = temp_r0_10 == 0U;
            ctx.C = temp_r0_10 < temp_r0_8;
            ctx.V = (int)((temp_r0_8 ^ temp_r0_10) & (temp_r0_9 ^ temp_r0_10)) < 0;
            ctx.R0 = temp_r0_10;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134390715U;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390714U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 leaves only the low byte of sub_8012FD8's result, so Z tests
            // that byte alone. For example, a result of 0x100 becomes 0 and counts as zero.
            ctx.R0 = ctx.R0 << 24;
            var temp_r0_11 = ctx.R0;
            ctx.Z = temp_r0_11 == 0U;
            // A non-zero low byte skips the fill, so the local keeps -1.
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // Base + 780 is computed again because R0 now holds the callee's result. R1 = R13
                // passes the local's address, so sub_8013114 can store the value the dispatch
                // reads.
                ctx.R0 = Loads.Word(ctx.R4, 8978569U);
                ctx.R1 = 195U;
                ctx.R1 = ctx.R1 << 2;
                var temp_r0_14 = ctx.R0;
                var temp_r0_15 = ctx.R1;
                var temp_r0_16 = temp_r0_14 + temp_r0_15;
                ctx.N = (int)temp_r0_16 < 0;
                ctx.Z = temp_r0_16 == 0U;
                ctx.C = temp_r0_16 < temp_r0_14;
                ctx.V = (int)((temp_r0_14 ^ temp_r0_16) & (temp_r0_15 ^ temp_r0_16)) < 0;
                ctx.R0 = temp_r0_16;
                ctx.R1 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390735U;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390734U))
                {
                    return;
                }
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Reads the local back: either -1 or whatever sub_8013114 stored there.
            ctx.R0 = Loads.Word(ctx.R13, 3490500620U);
            // First test: equality with 11 selects branch 1 (next = 1).
            var temp_r1 = ctx.R0;
            var temp_r1_4 = 11U;
            var temp_r1_5 = temp_r1 - temp_r1_4;
            ctx.N = (int)temp_r1_5 < 0;
            ctx.Z = temp_r1_5 == 0U;
            ctx.C = temp_r1 >= temp_r1_4;
            ctx.V = (int)((temp_r1 ^ temp_r1_4) & (temp_r1 ^ temp_r1_5)) < 0;
            // next picks the follow-up sequence after the comparisons. 0 means none runs and
            // control goes straight to the epilogue.
            var next = 0;
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                next = 1;
            }
            else
            {
                // The value is not 11, so this is a signed greater-than test (Z clear and N == V).
                // For 12: 12-11 = 1, N and V are both false, so the greater path is taken. For -1:
                // 0xFFFFFFF4 gives N true and V false, so the lower path is taken.
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var temp_r0_17 = ctx.R0;
                var temp_r1_6 = 11U;
                var temp_r1_7 = temp_r0_17 - temp_r1_6;
                ctx.N = (int)temp_r1_7 < 0;
                ctx.Z = temp_r1_7 == 0U;
                ctx.V = (int)((temp_r0_17 ^ temp_r1_6) & (temp_r0_17 ^ temp_r1_7)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Only Z is derived here. A value of exactly 12 selects branch 2.
                    var temp_r0_19 = ctx.R0 - 12;
                    ctx.Z = temp_r0_19 == 0U;
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        next = 2;
                    }
                    else
                    {
                        // Exactly 13 selects branch 3. Any other value above 11, such as 14,
                        // leaves next at 0.
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        var temp_r0_20 = ctx.R0;
                        var temp_r1_10 = 13U;
                        var temp_r1_11 = temp_r0_20 - temp_r1_10;
                        ctx.N = (int)temp_r1_11 < 0;
                        ctx.Z = temp_r1_11 == 0U;
                        ctx.C = temp_r0_20 >= temp_r1_10;
                        ctx.V = (int)((temp_r0_20 ^ temp_r1_10) & (temp_r0_20 ^ temp_r1_11)) < 0;
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            next = 3;
                        }
                        else
                        {
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                else
                {
                    // For signed values below 11, only 0 matches, and it joins 13 in branch 3. The
                    // initial -1 falls through with next = 0.
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var temp_r0_18 = ctx.R0;
                    var temp_r1_8 = 0U;
                    var temp_r1_9 = temp_r0_18 - temp_r1_8;
                    ctx.N = (int)temp_r1_9 < 0;
                    ctx.Z = temp_r1_9 == 0U;
                    ctx.C = temp_r0_18 >= temp_r1_8;
                    ctx.V = (int)((temp_r0_18 ^ temp_r1_8) & (temp_r0_18 ^ temp_r1_9)) < 0;
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        next = 3;
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Branch for 11: runs sub_801CBB8, then calls SetThankYouMailMenuState with R0 = 12.
            if (next == 1)
            {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390771U;
                Funcs.sub_801CBB8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390770U))
                {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var temp_r0_21 = 12U;
                ctx.N = (int)temp_r0_21 < 0;
                ctx.Z = temp_r0_21 == 0U;
                ctx.R0 = temp_r0_21;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390777U;
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390776U))
                {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else if (next == 2)
            {
                // Branch for 12: reads a pointer word through R4 and stores 43 at offset 4 of the
                // block it points to.
                Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 1614897217U);
                ctx.R1 = 43U;
                Write32(ctx.R0 + 4, ctx.R1);
                ctx.R1 = 239U;
                // 239 << 2 = 956. Pointer + 956 is the argument to RestoreSavedWindows.
                ctx.R1 = ctx.R1 << 2;
                var temp_r0_22 = ctx.R0;
                var temp_r1_12 = ctx.R1;
                var temp_r0_23 = temp_r0_22 + temp_r1_12;
                ctx.N = (int)temp_r0_23 < 0;
                ctx.Z = temp_r0_23 == 0U;
                ctx.C = temp_r0_23 < temp_r0_22;
                ctx.V = (int)((temp_r0_22 ^ temp_r0_23) & (temp_r1_12 ^ temp_r0_23)) < 0;
                ctx.R0 = temp_r0_23;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390795U;
                Funcs.RestoreSavedWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390794U))
                {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390799U;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390798U))
                {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // ShowWindows receives R0 = 0, R1 = 1, R2 = 1. Only Z and N are set by this move
                // sequence.
                ctx.R0 = 0U;
                ctx.R1 = 1U;
                var temp_r2 = 1U;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0U;
                ctx.R2 = temp_r2;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390809U;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390808U))
                {
                    return;
                }
                Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // The word is read through R4 again. That word plus 1052 goes to
                // InitItemDescriptionWindow.
                ctx.R0 = Loads.Word(ctx.R4, 406853696U);
                ctx.R1 = 1052U;
                var temp_r0_25 = ctx.R0;
                var temp_r0_26 = ctx.R1;
                var temp_r0_27 = temp_r0_25 + temp_r0_26;
                ctx.N = (int)temp_r0_27 < 0;
                ctx.Z = temp_r0_27 == 0U;
                ctx.C = temp_r0_27 < temp_r0_25;
                ctx.V = (int)((temp_r0_25 ^ temp_r0_27) & (temp_r0_26 ^ temp_r0_27)) < 0;
                ctx.R0 = temp_r0_27;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390819U;
                Funcs.InitItemDescriptionWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390818U))
                {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The branch ends by passing 21 to SetThankYouMailMenuState.
                var temp_r0_28 = 21U;
                ctx.N = (int)temp_r0_28 < 0;
                ctx.Z = temp_r0_28 == 0U;
                ctx.R0 = temp_r0_28;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390825U;
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390824U))
                {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else if (next == 3)
            {
                // Branch for 13 or 0: loads the base constant into R0 directly instead of using
                // R4. The word plus 860 (215 << 2), with R1 = 3, goes to sub_8035CC0.
                Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                ctx.R0 = 33796804U;
                ctx.R0 = Loads.Word(ctx.R0, 8978569U);
                ctx.R1 = 215U;
                ctx.R1 = ctx.R1 << 2;
                var temp_r0_29 = ctx.R0;
                var temp_r1_13 = ctx.R1;
                var temp_r0_30 = temp_r0_29 + temp_r1_13;
                // Only C and V come from the add. N and Z are then set by the move of 3 into R1.
                ctx.C = temp_r0_30 < temp_r0_29;
                ctx.V = (int)((temp_r0_29 ^ temp_r0_30) & (temp_r1_13 ^ temp_r0_30)) < 0;
                ctx.R0 = temp_r0_30;
                var temp_r1_14 = 3U;
                ctx.N = (int)temp_r1_14 < 0;
                ctx.Z = temp_r1_14 == 0U;
                ctx.R1 = temp_r1_14;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390849U;
                Funcs.sub_8035CC0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390848U))
                {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390853U;
                // After sub_801CCD8, the branch passes 19 to SetThankYouMailMenuState.
                Funcs.sub_801CCD8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390852U))
                {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var temp_r0_31 = 19U;
                ctx.N = (int)temp_r0_31 < 0;
                ctx.Z = temp_r0_31 == 0U;
                ctx.R0 = temp_r0_31;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390859U;
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390858U))
                {
                    return;
                }
            }
            // Undoes the 12-byte frame in three 4-byte steps: drop the local, restore R4, then pop
            // the return address into R0. R0 ends up holding that address, not any earlier result.
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = 4 + ctx.R13;
            var temp_sp_0_parameter_80 = ctx.R13;
            var temp_sp_0_parameter_80_inlined_4 = temp_sp_0_parameter_80;
            ctx.R4 = Read32(temp_sp_0_parameter_80_inlined_4, 1191200512U);
            ctx.R13 = 4 + temp_sp_0_parameter_80;
            var temp_sp_0_parameter_84 = ctx.R13;
            var temp_sp_0_parameter_84_inlined_6 = temp_sp_0_parameter_84;
            ctx.R0 = Read32(temp_sp_0_parameter_84_inlined_6, 0U);
            ctx.R13 = 4 + temp_sp_0_parameter_84;
            var temp_pc = ctx.R0;
            // Charges the jump cost. The low bit tells JumpCycles whether the target keeps Thumb
            // state.
            Cycles += CPUTiming.JumpCycles(temp_pc, (temp_pc & 1) != 0);
            // A popped address equal to the entry R14 is a normal return, and the method just
            // ends.
            if ((temp_pc & ~1U) != temp_lr)
            {
                // Unsigned window check. Targets from 134390686 to 134390871 give a difference
                // below 186 and throw JumpError. A target below 134390686 wraps to a huge value
                // and goes to IndirectJump like any other outside address.
                if ((temp_pc & ~1U) - 134390686U < 186)
                {
                    throw Recomp.JumpError("sub_802A39C", 134390864U, temp_pc);
                }
                Recomp.IndirectJump(ctx, temp_pc);
            }
        }

        /// <summary>
        /// Frame of saved return address plus a 4-byte local. sub_80144A4 gets a pointer to the
        /// local, and only a zero result leads to SetThankYouMailMenuState(13).
        /// </summary>
        public static void sub_802A458(RecompContext ctx)
        {
            var temp_lr = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // R14 is stored at sp-4 before sp moves. The second decrement reserves the local that
            // R0 will point to.
            var temp_sp_parameter_0 = ctx.R13;
            Write32(temp_sp_parameter_0 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            ctx.R13 -= 4;
            // The local's address is the only argument to sub_80144A4. This method never reads the
            // local afterwards.
            ctx.R0 = ctx.R13;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134390883U;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390882U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Compare with 0: only Z drives the branch. Any non-zero result leaves the menu state
            // unchanged.
            var temp_r0 = ctx.R0;
            var temp_r1 = 0U;
            var temp_r1_2 = temp_r0 - temp_r1;
            ctx.N = (int)temp_r1_2 < 0;
            ctx.Z = temp_r1_2 == 0U;
            ctx.C = temp_r0 >= temp_r1;
            ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r1_2)) < 0;
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var temp_r0_2 = 13U;
                ctx.N = (int)temp_r0_2 < 0;
                ctx.Z = temp_r0_2 == 0U;
                ctx.R0 = temp_r0_2;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390893U;
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390892U))
                {
                    return;
                }
            }
            // Pops the local and the saved return address (8 bytes in total). The address lands in
            // R0.
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = 4 + ctx.R13;
            var temp_sp_0_parameter_80 = ctx.R13;
            var temp_sp_0_parameter_80_inlined_4 = temp_sp_0_parameter_80;
            ctx.R0 = Read32(temp_sp_0_parameter_80_inlined_4, 0U);
            ctx.R13 = 4 + temp_sp_0_parameter_80;
            var temp_pc = ctx.R0;
            Cycles += CPUTiming.JumpCycles(temp_pc, (temp_pc & 1) != 0);
            if ((temp_pc & ~1U) != temp_lr)
            {
                // Targets from 134390874 to 134390897 throw JumpError. Other mismatched targets
                // are passed to IndirectJump.
                if ((temp_pc & ~1U) - 134390874U < 24)
                {
                    throw Recomp.JumpError("sub_802A458", 134390896U, temp_pc);
                }
                Recomp.IndirectJump(ctx, temp_pc);
            }
        }

        /// <summary>
        /// Same frame and test as sub_802A458. A zero result from sub_80144A4 sets menu state 3.
        /// </summary>
        public static void ExitThankYouMailMenu1(RecompContext ctx)
        {
            var temp_lr = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var temp_sp_parameter_0 = ctx.R13;
            Write32(temp_sp_parameter_0 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134390911U;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390910U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var temp_r0 = ctx.R0;
            var temp_r1 = 0U;
            var temp_r1_2 = temp_r0 - temp_r1;
            ctx.N = (int)temp_r1_2 < 0;
            ctx.Z = temp_r1_2 == 0U;
            ctx.C = temp_r0 >= temp_r1;
            ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r1_2)) < 0;
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // State 3 is passed in R0. N and Z reflect the moved constant.
                var temp_r0_2 = 3U;
                ctx.N = (int)temp_r0_2 < 0;
                ctx.Z = temp_r0_2 == 0U;
                ctx.R0 = temp_r0_2;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390921U;
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390920U))
                {
                    return;
                }
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = 4 + ctx.R13;
            var temp_sp_0_parameter_80 = ctx.R13;
            var temp_sp_0_parameter_80_inlined_4 = temp_sp_0_parameter_80;
            ctx.R0 = Read32(temp_sp_0_parameter_80_inlined_4, 0U);
            ctx.R13 = 4 + temp_sp_0_parameter_80;
            var temp_pc = ctx.R0;
            Cycles += CPUTiming.JumpCycles(temp_pc, (temp_pc & 1) != 0);
            if ((temp_pc & ~1U) != temp_lr)
            {
                // Targets from 134390902 to 134390925 throw JumpError. Any other mismatch goes to
                // IndirectJump.
                if ((temp_pc & ~1U) - 134390902U < 24)
                {
                    throw Recomp.JumpError("ExitThankYouMailMenu1", 134390924U, temp_pc);
                }
                Recomp.IndirectJump(ctx, temp_pc);
            }
        }

        /// <summary>
        /// Same body as ExitThankYouMailMenu1, including state 3 on a zero result; only the call
        /// and resume addresses differ.
        /// </summary>
        public static void ExitThankYouMailMenu2(RecompContext ctx)
        {
            var temp_lr = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var temp_sp_parameter_0 = ctx.R13;
            Write32(temp_sp_parameter_0 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134390939U;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390938U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var temp_r0 = ctx.R0;
            var temp_r1 = 0U;
            var temp_r1_2 = temp_r0 - temp_r1;
            ctx.N = (int)temp_r1_2 < 0;
            ctx.Z = temp_r1_2 == 0U;
            ctx.C = temp_r0 >= temp_r1;
            ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r1_2)) < 0;
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var temp_r0_2 = 3U;
                ctx.N = (int)temp_r0_2 < 0;
                ctx.Z = temp_r0_2 == 0U;
                ctx.R0 = temp_r0_2;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390949U;
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390948U))
                {
                    return;
                }
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = 4 + ctx.R13;
            var temp_sp_0_parameter_80 = ctx.R13;
            var temp_sp_0_parameter_80_inlined_4 = temp_sp_0_parameter_80;
            ctx.R0 = Read32(temp_sp_0_parameter_80_inlined_4, 0U);
            ctx.R13 = 4 + temp_sp_0_parameter_80;
            var temp_pc = ctx.R0;
            Cycles += CPUTiming.JumpCycles(temp_pc, (temp_pc & 1) != 0);
            if ((temp_pc & ~1U) != temp_lr)
            {
                // Targets from 134390930 to 134390953 throw JumpError. Any other mismatch goes to
                // IndirectJump.
                if ((temp_pc & ~1U) - 134390930U < 24)
                {
                    throw Recomp.JumpError("ExitThankYouMailMenu2", 134390952U, temp_pc);
                }
                Recomp.IndirectJump(ctx, temp_pc);
            }
        }

        /// <summary>
        /// Same frame and zero test as the other short routines. On zero it runs three calls in
        /// order: SetThankYouMailMenuState(24), sub_8011C28(1), then PrepareSavePakWrite(0).
        /// </summary>
        public static void sub_802A4AC(RecompContext ctx)
        {
            var temp_lr = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var temp_sp_parameter_0 = ctx.R13;
            Write32(temp_sp_parameter_0 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134390967U;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390966U))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var temp_r0 = ctx.R0;
            var temp_r1 = 0U;
            var temp_r1_2 = temp_r0 - temp_r1;
            ctx.N = (int)temp_r1_2 < 0;
            ctx.Z = temp_r1_2 == 0U;
            ctx.C = temp_r0 >= temp_r1;
            ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r1_2)) < 0;
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var temp_r0_2 = 24U;
                ctx.N = (int)temp_r0_2 < 0;
                ctx.Z = temp_r0_2 == 0U;
                ctx.R0 = temp_r0_2;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390977U;
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390976U))
                {
                    return;
                }
                // An unwind from the state change that TryResumeAt rejects ends the method before
                // sub_8011C28 and PrepareSavePakWrite run.
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var temp_r0_3 = 1U;
                ctx.N = (int)temp_r0_3 < 0;
                ctx.Z = temp_r0_3 == 0U;
                ctx.R0 = temp_r0_3;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390983U;
                Funcs.sub_8011C28(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390982U))
                {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R0 = 0 with Z set is the argument for PrepareSavePakWrite.
                var temp_r0_4 = 0U;
                ctx.N = (int)temp_r0_4 < 0;
                ctx.Z = temp_r0_4 == 0U;
                ctx.R0 = temp_r0_4;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134390989U;
                Funcs.PrepareSavePakWrite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134390988U))
                {
                    return;
                }
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = 4 + ctx.R13;
            var temp_sp_0_parameter_80 = ctx.R13;
            var temp_sp_0_parameter_80_inlined_4 = temp_sp_0_parameter_80;
            ctx.R0 = Read32(temp_sp_0_parameter_80_inlined_4, 0U);
            ctx.R13 = 4 + temp_sp_0_parameter_80;
            var temp_pc = ctx.R0;
            Cycles += CPUTiming.JumpCycles(temp_pc, (temp_pc & 1) != 0);
            if ((temp_pc & ~1U) != temp_lr)
            {
                // The window here is 36 bytes wide: targets from 134390958 to 134390993 throw
                // JumpError, and other mismatches go to IndirectJump.
                if ((temp_pc & ~1U) - 134390958U < 36)
                {
                    throw Recomp.JumpError("sub_802A4AC", 134390992U, temp_pc);
                }
                Recomp.IndirectJump(ctx, temp_pc);
            }
        }
    }
}
