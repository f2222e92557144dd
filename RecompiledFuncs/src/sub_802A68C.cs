/*
 * Six routines that advance a menu flow on an emulated ARM CPU. They share the RecompContext
 * registers R0–R14, the N/Z/C/V flags, the global Cycles counter, and memory reached through R13
 * as a downward-growing stack. Each routine pushes its return address, reserves a one-word stack
 * slot and passes that slot's address in R0 to sub_80144A4. Only when that call returns zero does
 * it go on to its save-related calls and hand a state number in R0 to SetThankYouMailMenuState.
 * Each ends by popping the saved return address and either returning normally or passing that
 * address to IndirectJump.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using AGBModern;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using System.Runtime.CompilerServices;

#pragma warning disable CS0102, RECOMP001

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// If sub_80144A4 returns zero, calls WriteSavePak. If the low byte of that result is zero,
        /// it calls FinishWriteSavePak and then passes 13 to SetThankYouMailMenuState. A nonzero
        /// result at either test skips straight to the epilogue.
        /// </summary>
        public static void sub_802A68C(RecompContext ctx)
        {
            // Entry link register with its low bit cleared. The epilogue compares the popped
            // return address against it to choose between a plain return and an indirect jump.
            uint _entry_lr = ctx.R14 & ~1u;
            // Each ROMFetch adds a cycle cost to the shared Cycles counter. In this routine,
            // pending scheduler events are serviced only here at entry, once Cycles has reached
            // NextEvent.
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
            var __t0 = ctx.R13;
            // Push R14 into the word just below the stack pointer, then move R13 down by 4 to
            // cover it.
            Write32(__t0 - 4, ctx.R14);
            ctx.R13 = __t0 - 4u;
            // A further 4 bytes reserve a scratch word and R0 carries its address into
            // sub_80144A4. R13 now sits 8 bytes below its entry value, which the epilogue undoes
            // in two steps.
            ctx.R13 -= 4u;
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets an odd value, one above the resume point later given to TryResumeAt, so the
            // callee's return address matches this spot.
            ctx.R14 = 134391447u;
            Funcs.sub_80144A4(ctx);
            // When unwinding is active and TryResumeAt refuses this point, the routine returns at
            // once without running its epilogue.
            if (IsUnwinding && !TryResumeAt(134391446u)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Compare R0 with zero as a flag-setting subtraction. With a zero operand C always
            // ends up set and V clear, so Z alone decides the branch and a result of 0 takes the
            // else path.
            uint l = ctx.R0;
            uint r12 = 0u;
            uint res = l - r12;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = (l >= r12);
            ctx.V = (int)(((l ^ r12) & (l ^ res))) < 0;
            if (!ctx.Z)
            {
                // Nonzero result: only the branch fetch is charged before falling to the epilogue.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134391455u;
                Funcs.WriteSavePak(ctx);
                if (IsUnwinding && !TryResumeAt(134391454u)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of WriteSavePak's result for the
                // zero test. For example 0x100 becomes 0 and counts as zero, while 0x01 becomes
                // 0x01000000 and does not.
                ctx.R0 <<= 24;
                uint l_1 = ctx.R0;
                uint r12_1 = 0u;
                uint res_1 = l_1 - r12_1;
                ctx.N = (int)res_1 < 0;
                ctx.Z = res_1 == 0;
                ctx.C = (l_1 >= r12_1);
                ctx.V = (int)(((l_1 ^ r12_1) & (l_1 ^ res_1))) < 0;
                if (!ctx.Z)
                {
                    // Nonzero low byte: FinishWriteSavePak and the state change are both skipped.
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134391465u;
                    Funcs.FinishWriteSavePak(ctx);
                    if (IsUnwinding && !TryResumeAt(134391464u)) { return; }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Load 13 as the state argument, updating only N and Z as a move-immediate
                    // does.
                    uint r12_2 = 13u;
                    ctx.N = (int)r12_2 < 0;
                    ctx.Z = r12_2 == 0;
                    ctx.R0 = r12_2;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134391471u;
                    Funcs.SetThankYouMailMenuState(ctx);
                    if (IsUnwinding && !TryResumeAt(134391470u)) { return; }
                }
            }
            // Epilogue: drop the scratch word, pop the saved return address into R0, and leave R13
            // back at its entry value.
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 += 4u;
            var __t0_1 = ctx.R13;
            var __t1 = __t0_1;
            ctx.R0 = Read32(__t1, 3037771024u);
            ctx.R13 = __t0_1 + 4u;
            var __rtmp0 = ctx.R0;
            // Charge the branch cost, telling JumpCycles whether the target's low bit is set.
            Cycles += JumpCycles(__rtmp0, (__rtmp0 & 1u) != 0u);
            // A popped address equal to the entry link register means an ordinary return to the
            // caller. Any other address is redirected.
            if ((__rtmp0 & ~1u) != _entry_lr)
            {
                // Subtracting the base wraps lower addresses to huge unsigned values, so only
                // targets within the 38 addresses from the base throw JumpError. Every other
                // target goes through IndirectJump.
                if ((__rtmp0 & ~1u) - 134391438u < 38u) { throw JumpError("sub_802A68C", 134391474u, __rtmp0); }
                IndirectJump(ctx, __rtmp0);
            }
        }

        /// <summary>
        /// Like sub_802A68C, but it also saves R4. Between WriteSavePak and FinishWriteSavePak it
        /// keeps GetSavePakStatus's result in R4, then passes 3 to SetThankYouMailMenuState if that
        /// status was nonzero and 32 if it was zero.
        /// </summary>
        public static void sub_802A6B4(RecompContext ctx)
        {
            uint _entry_lr = ctx.R14 & ~1u;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
            var __t0 = ctx.R13;
            var __t1 = __t0 - 8u;
            // Push R4 and R14 as a pair, R4 at the lower address, so the epilogue pops R4 first
            // and the return address second.
            Write32(__t1, ctx.R4);
            Write32(__t1 + 4, ctx.R14);
            // The second word of the two-word store is a sequential access, so SequentialSaving's
            // amount is taken back off Cycles.
            Cycles -= SequentialSaving(__t1, 2);
            ctx.R13 = __t0 - 8u;
            // Reserve the scratch word. R13 is now 12 bytes below entry and R0 points at the slot.
            ctx.R13 -= 4u;
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134391487u;
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(134391486u)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint l = ctx.R0;
            uint r12 = 0u;
            uint res = l - r12;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = (l >= r12);
            ctx.V = (int)(((l ^ r12) & (l ^ res))) < 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134391495u;
                Funcs.WriteSavePak(ctx);
                if (IsUnwinding && !TryResumeAt(134391494u)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // As in sub_802A68C, only the low byte of WriteSavePak's result decides whether
                // the status/finish sequence runs.
                ctx.R0 <<= 24;
                uint l_1 = ctx.R0;
                uint r12_1 = 0u;
                uint res_1 = l_1 - r12_1;
                ctx.N = (int)res_1 < 0;
                ctx.Z = res_1 == 0;
                ctx.C = (l_1 >= r12_1);
                ctx.V = (int)(((l_1 ^ r12_1) & (l_1 ^ res_1))) < 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134391505u;
                    Funcs.GetSavePakStatus(ctx);
                    if (IsUnwinding && !TryResumeAt(134391504u)) { return; }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Adding zero copies GetSavePakStatus's result into R4 while setting flags. R4
                    // carries it past the FinishWriteSavePak call to the test below.
                    uint r12_2 = ctx.R0;
                    uint l_2 = 0u;
                    uint res_2 = r12_2 + l_2;
                    ctx.N = (int)res_2 < 0;
                    ctx.Z = res_2 == 0;
                    ctx.C = (res_2 < r12_2);
                    ctx.V = (int)(((r12_2 ^ res_2) & (l_2 ^ res_2))) < 0;
                    ctx.R4 = res_2;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134391511u;
                    Funcs.FinishWriteSavePak(ctx);
                    if (IsUnwinding && !TryResumeAt(134391510u)) { return; }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // Test the saved status against zero. N is not recomputed here and keeps the
                    // value from the add.
                    uint r12_3 = ctx.R4;
                    uint l_3 = 0u;
                    uint res_3 = r12_3 - l_3;
                    ctx.Z = res_3 == 0;
                    ctx.C = (r12_3 >= l_3);
                    ctx.V = (int)(((r12_3 ^ l_3) & (r12_3 ^ res_3))) < 0;
                    if (!ctx.Z)
                    {
                        // Nonzero status: state 3, with the skipped-branch fetch charged first.
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        uint r12_5 = 3u;
                        ctx.N = (int)r12_5 < 0;
                        ctx.Z = r12_5 == 0;
                        ctx.R0 = r12_5;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134391529u;
                        Funcs.SetThankYouMailMenuState(ctx);
                        if (IsUnwinding && !TryResumeAt(134391528u)) { return; }
                    }
                    else
                    {
                        // Zero status: state 32. The cost of branching over the other arm is
                        // charged after the call returns.
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        uint r12_4 = 32u;
                        ctx.N = (int)r12_4 < 0;
                        ctx.Z = r12_4 == 0;
                        ctx.R0 = r12_4;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134391521u;
                        Funcs.SetThankYouMailMenuState(ctx);
                        if (IsUnwinding && !TryResumeAt(134391520u)) { return; }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Epilogue pops, in order, the scratch word, R4's saved value and the return address,
            // raising R13 by 12 back to its entry value.
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 += 4u;
            var __t0_1 = ctx.R13;
            var __t1_1 = __t0_1;
            ctx.R4 = Read32(__t1_1, 1191200512u);
            ctx.R13 = __t0_1 + 4u;
            var __t0_2 = ctx.R13;
            var __t1_2 = __t0_2;
            ctx.R0 = Read32(__t1_2, 3036722432u);
            ctx.R13 = __t0_2 + 4u;
            var __rtmp0 = ctx.R0;
            Cycles += JumpCycles(__rtmp0, (__rtmp0 & 1u) != 0u);
            if ((__rtmp0 & ~1u) != _entry_lr)
            {
                // Same window test as above, here covering 58 addresses from the base.
                if ((__rtmp0 & ~1u) - 134391478u < 58u) { throw JumpError("sub_802A6B4", 134391534u, __rtmp0); }
                IndirectJump(ctx, __rtmp0);
            }
        }

        /// <summary>
        /// If sub_80144A4 returns zero, passes 24 to SetThankYouMailMenuState, then calls
        /// sub_8011C28 with R0 = 1 and PrepareSavePakWrite with R0 = 0.
        /// </summary>
        public static void sub_802A6F0(RecompContext ctx)
        {
            uint _entry_lr = ctx.R14 & ~1u;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
            var __t0 = ctx.R13;
            Write32(__t0 - 4, ctx.R14);
            ctx.R13 = __t0 - 4u;
            ctx.R13 -= 4u;
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134391547u;
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(134391546u)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint l = ctx.R0;
            uint r12 = 0u;
            uint res = l - r12;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = (l >= r12);
            ctx.V = (int)(((l ^ r12) & (l ^ res))) < 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // The three calls run in a fixed order with no tests between them. Any value a
                // call returns in R0 is replaced by the next immediate load.
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint r12_1 = 24u;
                ctx.N = (int)r12_1 < 0;
                ctx.Z = r12_1 == 0;
                ctx.R0 = r12_1;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134391557u;
                Funcs.SetThankYouMailMenuState(ctx);
                if (IsUnwinding && !TryResumeAt(134391556u)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Argument 1 for sub_8011C28, set with N and Z updated as by a move-immediate.
                uint r12_2 = 1u;
                ctx.N = (int)r12_2 < 0;
                ctx.Z = r12_2 == 0;
                ctx.R0 = r12_2;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134391563u;
                Funcs.sub_8011C28(ctx);
                if (IsUnwinding && !TryResumeAt(134391562u)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Argument 0 for PrepareSavePakWrite. Z ends set because the loaded value is zero.
                uint r12_3 = 0u;
                ctx.N = (int)r12_3 < 0;
                ctx.Z = r12_3 == 0;
                ctx.R0 = r12_3;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134391569u;
                Funcs.PrepareSavePakWrite(ctx);
                if (IsUnwinding && !TryResumeAt(134391568u)) { return; }
            }
            // Epilogue: release the scratch word and pop the return address, restoring R13 to its
            // entry value.
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 += 4u;
            var __t0_1 = ctx.R13;
            var __t1 = __t0_1;
            ctx.R0 = Read32(__t1, 0u);
            ctx.R13 = __t0_1 + 4u;
            var __rtmp0 = ctx.R0;
            Cycles += JumpCycles(__rtmp0, (__rtmp0 & 1u) != 0u);
            if ((__rtmp0 & ~1u) != _entry_lr)
            {
                // Window test over 36 addresses; targets outside it go to IndirectJump.
                if ((__rtmp0 & ~1u) - 134391538u < 36u) { throw JumpError("sub_802A6F0", 134391572u, __rtmp0); }
                IndirectJump(ctx, __rtmp0);
            }
        }

        /// <summary>
        /// Same shape as sub_802A6F0, using state number 37 instead of 24 before the sub_8011C28
        /// and PrepareSavePakWrite calls.
        /// </summary>
        public static void sub_802A718(RecompContext ctx)
        {
            uint _entry_lr = ctx.R14 & ~1u;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
            var __t0 = ctx.R13;
            Write32(__t0 - 4, ctx.R14);
            ctx.R13 = __t0 - 4u;
            ctx.R13 -= 4u;
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134391587u;
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(134391586u)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint l = ctx.R0;
            uint r12 = 0u;
            uint res = l - r12;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = (l >= r12);
            ctx.V = (int)(((l ^ r12) & (l ^ res))) < 0;
            // Nonzero result from sub_80144A4 skips all three calls.
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint r12_1 = 37u;
                ctx.N = (int)r12_1 < 0;
                ctx.Z = r12_1 == 0;
                ctx.R0 = r12_1;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134391597u;
                Funcs.SetThankYouMailMenuState(ctx);
                if (IsUnwinding && !TryResumeAt(134391596u)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint r12_2 = 1u;
                ctx.N = (int)r12_2 < 0;
                ctx.Z = r12_2 == 0;
                ctx.R0 = r12_2;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134391603u;
                Funcs.sub_8011C28(ctx);
                if (IsUnwinding && !TryResumeAt(134391602u)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint r12_3 = 0u;
                ctx.N = (int)r12_3 < 0;
                ctx.Z = r12_3 == 0;
                ctx.R0 = r12_3;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134391609u;
                Funcs.PrepareSavePakWrite(ctx);
                if (IsUnwinding && !TryResumeAt(134391608u)) { return; }
            }
            // Epilogue identical in layout to sub_802A6F0: one scratch word, then the saved return
            // address.
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 += 4u;
            var __t0_1 = ctx.R13;
            var __t1 = __t0_1;
            ctx.R0 = Read32(__t1, 0u);
            ctx.R13 = __t0_1 + 4u;
            var __rtmp0 = ctx.R0;
            Cycles += JumpCycles(__rtmp0, (__rtmp0 & 1u) != 0u);
            if ((__rtmp0 & ~1u) != _entry_lr)
            {
                // Window test over 36 addresses from this routine's base.
                if ((__rtmp0 & ~1u) - 134391578u < 36u) { throw JumpError("sub_802A718", 134391612u, __rtmp0); }
                IndirectJump(ctx, __rtmp0);
            }
        }

        /// <summary>
        /// On a zero result from sub_80144A4, passes 30 to SetThankYouMailMenuState and does
        /// nothing else. Any nonzero result goes straight to the epilogue.
        /// </summary>
        public static void sub_802A740(RecompContext ctx)
        {
            uint _entry_lr = ctx.R14 & ~1u;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
            var __t0 = ctx.R13;
            Write32(__t0 - 4, ctx.R14);
            ctx.R13 = __t0 - 4u;
            ctx.R13 -= 4u;
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134391627u;
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(134391626u)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint l = ctx.R0;
            uint r12 = 0u;
            uint res = l - r12;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = (l >= r12);
            ctx.V = (int)(((l ^ r12) & (l ^ res))) < 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint r12_1 = 30u;
                ctx.N = (int)r12_1 < 0;
                ctx.Z = r12_1 == 0;
                ctx.R0 = r12_1;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134391637u;
                Funcs.SetThankYouMailMenuState(ctx);
                if (IsUnwinding && !TryResumeAt(134391636u)) { return; }
            }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 += 4u;
            var __t0_1 = ctx.R13;
            var __t1 = __t0_1;
            ctx.R0 = Read32(__t1, 0u);
            ctx.R13 = __t0_1 + 4u;
            var __rtmp0 = ctx.R0;
            Cycles += JumpCycles(__rtmp0, (__rtmp0 & 1u) != 0u);
            if ((__rtmp0 & ~1u) != _entry_lr)
            {
                // Window test over 24 addresses from this routine's base.
                if ((__rtmp0 & ~1u) - 134391618u < 24u) { throw JumpError("sub_802A740", 134391640u, __rtmp0); }
                IndirectJump(ctx, __rtmp0);
            }
        }

        /// <summary>
        /// On a zero result from sub_80144A4, reads back the scratch word. A value of 0 sets state
        /// 1, a value of 7 sets state 22 after two memory loads, and any other value leaves the
        /// state unchanged.
        /// </summary>
        public static void sub_802A75C(RecompContext ctx)
        {
            uint _entry_lr = ctx.R14 & ~1u;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
            var __t0 = ctx.R13;
            Write32(__t0 - 4, ctx.R14);
            ctx.R13 = __t0 - 4u;
            ctx.R13 -= 4u;
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134391655u;
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(134391654u)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint l = ctx.R0;
            uint r12 = 0u;
            uint res = l - r12;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = (l >= r12);
            ctx.V = (int)(((l ^ r12) & (l ^ res))) < 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Read back the scratch word whose address went to sub_80144A4. R13 still points
                // at the slot because nothing has been pushed since.
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13, 3490566157u);
                uint l_1 = ctx.R0;
                uint r12_1 = 0u;
                uint res_1 = l_1 - r12_1;
                ctx.Z = res_1 == 0;
                ctx.C = (l_1 >= r12_1);
                ctx.V = (int)(((l_1 ^ r12_1) & (l_1 ^ res_1))) < 0;
                // Scratch word equal to 0: state 1. The skipped-branch and literal fetches are
                // charged first.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    uint r12_5 = 1u;
                    ctx.N = (int)r12_5 < 0;
                    ctx.Z = r12_5 == 0;
                    ctx.R0 = r12_5;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134391699u;
                    Funcs.SetThankYouMailMenuState(ctx);
                    if (IsUnwinding && !TryResumeAt(134391698u)) { return; }
                }
                else
                {
                    // Otherwise compare with 7. Only exact equality goes on; every other value
                    // falls through to the epilogue with no state change.
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint l_2 = ctx.R0;
                    uint r12_2 = 7u;
                    uint res_2 = l_2 - r12_2;
                    ctx.N = (int)res_2 < 0;
                    ctx.Z = res_2 == 0;
                    ctx.C = (l_2 >= r12_2);
                    ctx.V = (int)(((l_2 ^ r12_2) & (l_2 ^ res_2))) < 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Load a word from a fixed address, add 167 << 3 = 1336 to it, and load
                        // the word at that sum. R0 is then set to 22 for the state call.
                        Cycles += 3 + ROMFetch(5, 1, 2, 1, 2);
                        ctx.R0 = 33796804u;
                        ctx.R0 = Loads.Word(ctx.R0, 13172937u);
                        ctx.R1 = 167u;
                        ctx.R1 <<= 3;
                        uint l_3 = ctx.R0;
                        uint r12_3 = ctx.R1;
                        uint res_3 = l_3 + r12_3;
                        ctx.C = (res_3 < l_3);
                        ctx.V = (int)(((l_3 ^ res_3) & (r12_3 ^ res_3))) < 0;
                        ctx.R0 = res_3;
                        ctx.R0 = Loads.Word(ctx.R0, 4026593280u);
                        uint r12_4 = 22u;
                        ctx.N = (int)r12_4 < 0;
                        ctx.Z = r12_4 == 0;
                        ctx.R0 = r12_4;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134391687u;
                        Funcs.SetThankYouMailMenuState(ctx);
                        if (IsUnwinding && !TryResumeAt(134391686u)) { return; }
                        // Charge the branch over the state-1 arm to reach the shared epilogue.
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Epilogue: discard the scratch word and pop the return address, so R13 ends 8 bytes
            // higher, at its entry value.
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 += 4u;
            var __t0_2 = ctx.R13;
            var __t1_1 = __t0_2;
            ctx.R0 = Read32(__t1_1, 3039868208u);
            ctx.R13 = __t0_2 + 4u;
            var __rtmp0 = ctx.R0;
            Cycles += JumpCycles(__rtmp0, (__rtmp0 & 1u) != 0u);
            if ((__rtmp0 & ~1u) != _entry_lr)
            {
                // Window test over 58 addresses from this routine's base; any other mismatching
                // target is handed to IndirectJump.
                if ((__rtmp0 & ~1u) - 134391646u < 58u) { throw JumpError("sub_802A75C", 134391702u, __rtmp0); }
                IndirectJump(ctx, __rtmp0);
            }
        }
    }
}
