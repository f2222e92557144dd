/*
 * Two routines that each choose a value to pass to SetFriendRescueMenuState, working on a modelled
 * CPU context: registers and N, Z, C, V flags live in ctx, R13 serves as the stack pointer into
 * AGBModern.Memory, R14 holds the return address, and every step charges cycles to
 * AGBModern.Scheduler. Each routine pushes callee-saved registers and calls sub_8030768, then
 * branches on a small number in R0. In the first routine that number is what sub_8030768 leaves in
 * R0; in the second it is a word read from a stack slot that sub_8013114 may fill. The chosen path
 * calls window and helper routines, passing arguments in R0 to R2. Each routine then pops its
 * frame and either returns normally or continues through IndirectJump. After every call, if an
 * unwind is in progress that TryResumeAt cannot resume, the method returns immediately.
 */
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Pushes R4, R5 and R14, calls sub_8030768 with R0 = 1 and dispatches on the returned R0.
        /// The value 2 goes to label_59, 3 to the sub_80307EC block after the outer if/else, and 4
        /// to label_5a. Any other value (0, 1, or anything above 4 unsigned, including values that
        /// are negative as signed) goes straight to label_76, which every path ends at.
        /// </summary>
        public static void sub_80349E0(LibRecomp.RecompContext ctx)
        {
            // The entry return address is kept with bit 0 cleared, so the exit test matches the
            // popped address whichever way that bit is set.
            uint lr = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are checked only here at entry within this method; later
            // cycle additions in the body are not tested against NextEvent.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            // R4 goes to sp-12, R5 to sp-8 and R14 to sp-4, lowest register at lowest address;
            // label_76 reads them back in that layout, so the 12-byte frame must stay balanced on
            // every path that reaches it.
            uint addr = sp - 0xC;
            AGBModern.Memory.Write32(addr, ctx.R4);
            AGBModern.Memory.Write32(addr + 4, ctx.R5);
            AGBModern.Memory.Write32(addr + 8, ctx.R14);
            // After the three consecutive stores, the amount SequentialSaving returns for them is
            // taken back off Cycles.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 3);
            ctx.R13 = sp - 0xC;
            // The constant move also sets N and Z as a flag-setting move would: for 1, both are
            // false. C and V are left unchanged.
            uint t13 = 1;
            ctx.N = (int)t13 < 0;
            ctx.Z = t13 == 0;
            ctx.R0 = t13;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets an odd return address that is one above the value later passed to
            // TryResumeAt; every call in both methods uses this pairing.
            ctx.R14 = 134433257u;
            RecompiledFuncs.Funcs.sub_8030768(ctx);
            // If TryResumeAt refuses this address during an unwind, the method returns without its
            // epilogue, so the pushed frame stays on the modelled stack and R4/R5 are not
            // restored.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433256u))
            {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Full compare of R0 with 3. V follows the subtraction overflow rule: it is set only
            // when the operands differ in sign and the result's sign differs from R0's. For
            // example, R0 = 0x80000000 gives 0x7FFFFFFD, so V is set.
            uint t0 = ctx.R0;
            uint t1 = 3;
            uint t14 = t0 - t1;
            ctx.N = (int)t14 < 0;
            ctx.Z = t14 == 0;
            ctx.C = t0 >= t1;
            ctx.V = ((int)(t0 ^ t1) & (int)(t0 ^ t14)) < 0;
            // Z means R0 == 3. This branch only charges fetch cycles and falls out of the if/else
            // into the sub_80307EC block.
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The comparison with 3 is redone, refreshing only Z and C because the test is
                // unsigned "higher". C && !Z means R0 > 3 unsigned, so both 4 and 0xFFFFFFFF go on
                // to the comparison with 4.
                uint t0_2 = ctx.R0;
                uint t1_2 = 3;
                uint t14_2 = t0_2 - t1_2;
                ctx.Z = t14_2 == 0;
                ctx.C = t0_2 >= t1_2;
                if (ctx.C && !ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Reached for R0 below 3 unsigned. Only 2 jumps to label_59; 0 and 1 skip to
                    // the epilogue.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint t0_3 = ctx.R0;
                    uint t1_3 = 2;
                    uint t14_3 = t0_3 - t1_3;
                    ctx.N = (int)t14_3 < 0;
                    ctx.Z = t14_3 == 0;
                    ctx.C = t0_3 >= t1_3;
                    ctx.V = ((int)(t0_3 ^ t1_3) & (int)(t0_3 ^ t14_3)) < 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_59;
                    }
                    // Two fetch charges are added: one for the conditional branch that was not
                    // taken and one for the unconditional jump.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_76;
                }
                // R0 is above 3 here. Exactly 4 jumps to label_5a; any larger value leaves through
                // label_76.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint t0_4 = ctx.R0;
                uint t1_4 = 4;
                uint t14_4 = t0_4 - t1_4;
                ctx.N = (int)t14_4 < 0;
                ctx.Z = t14_4 == 0;
                ctx.C = t0_4 >= t1_4;
                ctx.V = ((int)(t0_4 ^ t1_4) & (int)(t0_4 ^ t14_4)) < 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_5a;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_76;
            label_59:;
                // The R0 == 2 path calls sub_803084C, then SetFriendRescueMenuState with R0 = 1,
                // then returns through the epilogue.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134433281u;
                RecompiledFuncs.Funcs.sub_803084C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433280u))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint t13_2 = 1;
                ctx.N = (int)t13_2 < 0;
                ctx.Z = t13_2 == 0;
                ctx.R0 = t13_2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134433287u;
                RecompiledFuncs.Funcs.SetFriendRescueMenuState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433286u))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_76;
            }
            // The R0 == 3 path calls sub_80307EC and stores the low byte of its R0 at offset 536
            // (134 << 2) from the word Loads.Word gives for 33796924. It then passes 93 to
            // SetFriendRescueMenuState.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134433293u;
            RecompiledFuncs.Funcs.sub_80307EC(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433292u))
            {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            ctx.R1 = 33796924u;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 9568402u);
            ctx.R2 = 134u;
            ctx.R2 = ctx.R2 << 2;
            uint r1 = ctx.R1;
            uint r2 = ctx.R2;
            // C is set when the unsigned sum wraps (the sum is less than the first operand). V is
            // set when both operands share a sign the sum lacks. N and Z are not updated by this
            // add.
            uint t1_5 = r1 + r2;
            ctx.C = t1_5 < r1;
            ctx.V = ((int)(r1 ^ t1_5) & (int)(r2 ^ t1_5)) < 0;
            ctx.R1 = t1_5;
            // Write8 keeps only the low 8 bits of R0; for example, 0x1FF stores 0xFF.
            AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
            uint t0_5 = 93;
            ctx.N = (int)t0_5 < 0;
            ctx.Z = t0_5 == 0;
            ctx.R0 = t0_5;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134433311u;
            RecompiledFuncs.Funcs.SetFriendRescueMenuState(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433310u))
            {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_76;
        // The R0 == 4 path. R4 holds 33796924 here because R4 was saved at entry and survives the
        // calls below, so later Loads.Word calls can reuse it. R5 likewise keeps 536 for both the
        // byte store and the later read.
        label_5a:;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 3, 1, 1);
            ctx.R4 = 33796924u;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 1615355976u);
            uint t13_3 = 92;
            ctx.N = (int)t13_3 < 0;
            ctx.Z = t13_3 == 0;
            ctx.R0 = t13_3;
            // 92 is written as a full word at offset 4 of the loaded pointer, and R0 still holds
            // 92 when sub_80307EC is called.
            AGBModern.Memory.Write32(ctx.R1 + 4, ctx.R0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134433329u;
            RecompiledFuncs.Funcs.sub_80307EC(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433328u))
            {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 11337901u);
            ctx.R5 = 134u;
            ctx.R5 = ctx.R5 << 2;
            ctx.R1 = ctx.R1 + ctx.R5;
            // This is the same byte store as the R0 == 3 path: the low byte of sub_80307EC's
            // result goes to word + 536, using R5.
            AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
            // R0 = word + 956 (239 << 2) is the argument to RestoreSavedWindows.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 8978569u);
            ctx.R1 = 239u;
            ctx.R1 = ctx.R1 << 2;
            uint r0_2 = ctx.R0;
            uint r1_2 = ctx.R1;
            uint t0_6 = r0_2 + r1_2;
            ctx.N = (int)t0_6 < 0;
            ctx.Z = t0_6 == 0;
            ctx.C = t0_6 < r0_2;
            ctx.V = ((int)(r0_2 ^ t0_6) & (int)(r1_2 ^ t0_6)) < 0;
            ctx.R0 = t0_6;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134433351u;
            RecompiledFuncs.Funcs.RestoreSavedWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433350u))
            {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134433355u;
            RecompiledFuncs.Funcs.ResetUnusedInputStruct(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433354u))
            {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // ShowWindows receives R0 = 0, R1 = 1, R2 = 1; only the move into R2 updates N and Z.
            ctx.R0 = 0;
            ctx.R1 = 1;
            uint r13 = 1;
            ctx.N = (int)r13 < 0;
            ctx.Z = r13 == 0;
            ctx.R2 = r13;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134433365u;
            RecompiledFuncs.Funcs.ShowWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433364u))
            {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            // The byte at word + R5 (536) is read back into R0 and passed to sub_8030D40 with R1 =
            // 0. It is the byte stored above, unless a call in between changed it.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 2013296640u);
            uint r0_3 = ctx.R0;
            uint r5 = ctx.R5;
            uint t0_7 = r0_3 + r5;
            ctx.C = t0_7 < r0_3;
            ctx.V = ((int)(r0_3 ^ t0_7) & (int)(r5 ^ t0_7)) < 0;
            ctx.R0 = t0_7;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 4160550908u);
            uint r13_2 = 0;
            ctx.N = (int)r13_2 < 0;
            ctx.Z = r13_2 == 0;
            ctx.R1 = r13_2;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134433377u;
            RecompiledFuncs.Funcs.sub_8030D40(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433376u))
            {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // This path ends by passing 94 to SetFriendRescueMenuState, then falls into label_76.
            uint t13_4 = 94;
            ctx.N = (int)t13_4 < 0;
            ctx.Z = t13_4 == 0;
            ctx.R0 = t13_4;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134433383u;
            RecompiledFuncs.Funcs.SetFriendRescueMenuState(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433382u))
            {
                return;
            }
        // The epilogue restores R4 and R5 from the two lowest frame words, then loads the saved
        // R14 into R0. R13 rises by 12 in total, matching the entry push. R0 is overwritten, so no
        // value computed earlier survives in R0 on return.
        label_76:;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r13_3 = ctx.R13;
            uint addr_2 = r13_3;
            ctx.R4 = AGBModern.Memory.Read32(addr_2, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(addr_2 + 4, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr_2, 2);
            ctx.R13 = r13_3 + 8;
            uint r13_4 = ctx.R13;
            uint addr_3 = r13_4;
            ctx.R0 = AGBModern.Memory.Read32(addr_3, 3007099708u);
            ctx.R13 = r13_4 + 4;
            uint r0_4 = ctx.R0;
            // JumpCycles receives the popped address and whether its bit 0 is set.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(r0_4, (r0_4 & 1) != 0);
            // A popped address equal to the entry return address (bit 0 ignored) is a plain
            // return, and the C# method simply exits to its caller.
            if ((r0_4 & 0xFFFFFFFEu) != lr)
            {
                // One unsigned subtraction checks both bounds: a target below 134433250 wraps to a
                // huge value and fails. So only targets within the 142 bytes from 134433250 throw
                // JumpError; for example, 134433250 + 10 gives 10 < 142 and throws.
                if ((r0_4 & 0xFFFFFFFEu) - 134433250u < 142u)
                {
                    throw LibRecomp.Recomp.JumpError("sub_80349E0", 134433386u, r0_4);
                }
                // Any other target that differs from the entry return address continues through
                // IndirectJump.
                LibRecomp.Recomp.IndirectJump(ctx, r0_4);
            }
        }

        /// <summary>
        /// Pushes R4 and R14, reserves a 4-byte local set to -1 and calls sub_8030768 with R0 = 0.
        /// It then calls sub_8012FD8, and sub_8013114 when the result's low byte is zero, passing
        /// that call a pointer to the local. It dispatches on the local's word: 5 or 8 go to
        /// label_a5, 9 to sub_803084C and state 90, 10 to label_84, and anything else to label_fe.
        /// </summary>
        public static void sub_8034A70(LibRecomp.RecompContext ctx)
        {
            uint lr = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            uint addr = sp - 0x8;
            AGBModern.Memory.Write32(addr, ctx.R4);
            AGBModern.Memory.Write32(addr + 4, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 2);
            ctx.R13 = sp - 0x8;
            // The 4-byte local sits below the pushed pair; label_fe frees it before popping, so
            // the frame totals 12 bytes.
            ctx.R13 = ctx.R13 - 4;
            // -1 is formed as 0 - 1 = 0xFFFFFFFF and stored in the local; C is false because the
            // subtraction borrows. This default passes no test in the dispatch below (it is signed
            // less than 8 and not 5), so an unfilled slot exits through label_fe.
            ctx.R0 = 1;
            uint t0 = ctx.R0;
            uint t1 = 0;
            uint t14 = t1 - t0;
            ctx.C = t1 >= t0;
            ctx.V = ((int)(t1 ^ t0) & (int)(t1 ^ t14)) < 0;
            ctx.R0 = t14;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            uint t0_2 = 0;
            ctx.N = (int)t0_2 < 0;
            ctx.Z = t0_2 == 0;
            ctx.R0 = t0_2;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134433409u;
            RecompiledFuncs.Funcs.sub_8030768(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433408u))
            {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // R4 = 33796924 is kept across the later calls. R0 = word + 780 (195 << 2) is passed
            // to sub_8012FD8.
            ctx.R4 = 33796924u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 8978569u);
            ctx.R1 = 195u;
            ctx.R1 = ctx.R1 << 2;
            uint r0 = ctx.R0;
            uint r1 = ctx.R1;
            uint t0_3 = r0 + r1;
            ctx.N = (int)t0_3 < 0;
            ctx.Z = t0_3 == 0;
            ctx.C = t0_3 < r0;
            ctx.V = ((int)(r0 ^ t0_3) & (int)(r1 ^ t0_3)) < 0;
            ctx.R0 = t0_3;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134433423u;
            RecompiledFuncs.Funcs.sub_8012FD8(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433422u))
            {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 leaves only the low byte, in bits 24 to 31, so Z tests whether
            // that byte is zero. For example, a result of 0x100 becomes 0 and counts as zero.
            ctx.R0 = ctx.R0 << 24;
            uint t0_4 = ctx.R0;
            ctx.Z = t0_4 == 0;
            // A nonzero byte skips sub_8013114; a zero byte calls it.
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 8978569u);
                ctx.R1 = 195u;
                ctx.R1 = ctx.R1 << 2;
                uint r0_2 = ctx.R0;
                uint r1_2 = ctx.R1;
                uint t0_5 = r0_2 + r1_2;
                ctx.N = (int)t0_5 < 0;
                ctx.Z = t0_5 == 0;
                ctx.C = t0_5 < r0_2;
                ctx.V = ((int)(r0_2 ^ t0_5) & (int)(r1_2 ^ t0_5)) < 0;
                ctx.R0 = t0_5;
                // R1 = R13 is the address of the local slot, passed to sub_8013114 together with
                // R0 = word + 780.
                ctx.R1 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134433443u;
                RecompiledFuncs.Funcs.sub_8013114(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433442u))
                {
                    return;
                }
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 3492663341u);
            // Z means the slot holds exactly 8; the whole else block is then skipped and control
            // lands on label_a5.
            uint t0_6 = ctx.R0 - 8;
            ctx.Z = t0_6 == 0;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Signed compare with 8: !Z && N == V means signed greater-than, so 9 and above go
                // to the comparison with 9. For example, 0xFFFFFFFF is -1 as signed and takes the
                // other branch.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint t0_7 = ctx.R0;
                uint t1_2 = 8;
                uint t14_2 = t0_7 - t1_2;
                ctx.N = (int)t14_2 < 0;
                ctx.Z = t14_2 == 0;
                ctx.V = ((int)(t0_7 ^ t1_2) & (int)(t0_7 ^ t14_2)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Signed below 8: only 5 jumps to label_a5, and every other value leaves
                    // through label_fe.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint t0_8 = ctx.R0;
                    uint t1_3 = 5;
                    uint t14_3 = t0_8 - t1_3;
                    ctx.N = (int)t14_3 < 0;
                    ctx.Z = t14_3 == 0;
                    ctx.C = t0_8 >= t1_3;
                    ctx.V = ((int)(t0_8 ^ t1_3) & (int)(t0_8 ^ t14_3)) < 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_a5;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_fe;
                }
                // Above 8: 9 falls through to the sub_803084C block, 10 jumps to label_84, and
                // larger values exit.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint t0_9 = ctx.R0;
                uint t1_4 = 9;
                uint t14_4 = t0_9 - t1_4;
                ctx.N = (int)t14_4 < 0;
                ctx.Z = t14_4 == 0;
                ctx.C = t0_9 >= t1_4;
                ctx.V = ((int)(t0_9 ^ t1_4) & (int)(t0_9 ^ t14_4)) < 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint t0_10 = ctx.R0;
                    uint t1_5 = 10;
                    uint t14_5 = t0_10 - t1_5;
                    ctx.N = (int)t14_5 < 0;
                    ctx.Z = t14_5 == 0;
                    ctx.C = t0_10 >= t1_5;
                    ctx.V = ((int)(t0_10 ^ t1_5) & (int)(t0_10 ^ t14_5)) < 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_84;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_fe;
                }
                // The R0 == 9 path calls sub_803084C, then passes 90 to SetFriendRescueMenuState.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134433479u;
                RecompiledFuncs.Funcs.sub_803084C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433478u))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint t13 = 90;
                ctx.N = (int)t13 < 0;
                ctx.Z = t13 == 0;
                ctx.R0 = t13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134433485u;
                RecompiledFuncs.Funcs.SetFriendRescueMenuState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433484u))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_fe;
            // The R0 == 10 path writes 126 as a word at offset 4 of the loaded pointer. It then
            // follows the same sequence as label_5a in sub_80349E0: RestoreSavedWindows(word +
            // 956), ResetUnusedInputStruct, ShowWindows(0, 1, 1), sub_8030D40 with the byte at
            // word + 536 and R1 = 0, and finally state 94. It stores no byte at word + 536 first.
            label_84:;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1614897217u);
                ctx.R1 = 126u;
                AGBModern.Memory.Write32(ctx.R0 + 4, ctx.R1);
                ctx.R1 = 239u;
                ctx.R1 = ctx.R1 << 2;
                uint r0_3 = ctx.R0;
                uint r1_3 = ctx.R1;
                uint t0_11 = r0_3 + r1_3;
                ctx.N = (int)t0_11 < 0;
                ctx.Z = t0_11 == 0;
                ctx.C = t0_11 < r0_3;
                ctx.V = ((int)(r0_3 ^ t0_11) & (int)(r1_3 ^ t0_11)) < 0;
                ctx.R0 = t0_11;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134433503u;
                RecompiledFuncs.Funcs.RestoreSavedWindows(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433502u))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134433507u;
                RecompiledFuncs.Funcs.ResetUnusedInputStruct(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433506u))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.R1 = 1;
                uint r13 = 1;
                ctx.N = (int)r13 < 0;
                ctx.Z = r13 == 0;
                ctx.R2 = r13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134433517u;
                RecompiledFuncs.Funcs.ShowWindows(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433516u))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                // R5 is not set in this method, so the 536 offset is rebuilt in R1 before the byte
                // read.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 8978569u);
                ctx.R1 = 134u;
                ctx.R1 = ctx.R1 << 2;
                uint r0_4 = ctx.R0;
                uint r1_4 = ctx.R1;
                uint t0_12 = r0_4 + r1_4;
                ctx.C = t0_12 < r0_4;
                ctx.V = ((int)(r0_4 ^ t0_12) & (int)(r1_4 ^ t0_12)) < 0;
                ctx.R0 = t0_12;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 4160550908u);
                uint r13_2 = 0;
                ctx.N = (int)r13_2 < 0;
                ctx.Z = r13_2 == 0;
                ctx.R1 = r13_2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134433533u;
                RecompiledFuncs.Funcs.sub_8030D40(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433532u))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint t13_2 = 94;
                ctx.N = (int)t13_2 < 0;
                ctx.Z = t13_2 == 0;
                ctx.R0 = t13_2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134433539u;
                RecompiledFuncs.Funcs.SetFriendRescueMenuState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433538u))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_fe;
            }
        // The path for 5 or 8 computes R0 = word + 860 (215 << 2) and passes it with R1 = 2 to
        // sub_8035CC0. It then calls sub_8030810 with R0 = 1 and passes 92 to
        // SetFriendRescueMenuState before falling into label_fe.
        label_a5:;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 1, 1);
            ctx.R0 = 33796924u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 8978569u);
            ctx.R1 = 215u;
            ctx.R1 = ctx.R1 << 2;
            uint r0_5 = ctx.R0;
            uint r1_5 = ctx.R1;
            uint t0_13 = r0_5 + r1_5;
            ctx.C = t0_13 < r0_5;
            ctx.V = ((int)(r0_5 ^ t0_13) & (int)(r1_5 ^ t0_13)) < 0;
            ctx.R0 = t0_13;
            uint t1_6 = 2;
            ctx.N = (int)t1_6 < 0;
            ctx.Z = t1_6 == 0;
            ctx.R1 = t1_6;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134433557u;
            RecompiledFuncs.Funcs.sub_8035CC0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433556u))
            {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint t13_3 = 1;
            ctx.N = (int)t13_3 < 0;
            ctx.Z = t13_3 == 0;
            ctx.R0 = t13_3;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134433563u;
            RecompiledFuncs.Funcs.sub_8030810(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433562u))
            {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint t13_4 = 92;
            ctx.N = (int)t13_4 < 0;
            ctx.Z = t13_4 == 0;
            ctx.R0 = t13_4;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134433569u;
            RecompiledFuncs.Funcs.SetFriendRescueMenuState(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134433568u))
            {
                return;
            }
        // Adding 4 to R13 drops the local, then R4 and the saved R14 (into R0) are popped one word
        // at a time. The 12 bytes released match the 8 pushed plus 4 reserved at entry.
        label_fe:;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 4;
            uint r13_3 = ctx.R13;
            uint addr_7 = r13_3;
            // These pops are done one by one, and unlike the entry store no SequentialSaving
            // amount is subtracted here.
            ctx.R4 = AGBModern.Memory.Read32(addr_7, 1191200512u);
            ctx.R13 = r13_3 + 4;
            uint r13_4 = ctx.R13;
            uint addr_8 = r13_4;
            ctx.R0 = AGBModern.Memory.Read32(addr_8, 3007099708u);
            ctx.R13 = r13_4 + 4;
            uint r0_6 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(r0_6, (r0_6 & 1) != 0);
            if ((r0_6 & 0xFFFFFFFEu) != lr)
            {
                // The window is the 186 bytes from 134433394, checked with the same single
                // unsigned subtraction as in sub_80349E0; any target outside it goes to
                // IndirectJump.
                if ((r0_6 & 0xFFFFFFFEu) - 134433394u < 186u)
                {
                    throw LibRecomp.Recomp.JumpError("sub_8034A70", 134433574u, r0_6);
                }
                LibRecomp.Recomp.IndirectJump(ctx, r0_6);
            }
        }
    }
}
