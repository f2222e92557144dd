/*
 * Six recompiled Thumb routines, each with the same shape: call one routine, then act on the value
 * it leaves in R0. Values 0 and 1, and anything above 3, go straight to the epilogue; only 2 and 3
 * run a follow-up call and then sub_801D208. Every routine keeps the emulated bus timing in
 * Scheduler.Cycles, passes through pending events on entry, and keeps a Thumb stack frame in
 * emulated memory through ctx.R13. Each call sets ctx.R14 to an odd return address and checks
 * Recomp.IsUnwinding after it returns. The return address popped from the stack decides between a
 * plain return, an error and Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// On 2 or 3 from sub_8025354 it stores the result of sub_802540C as a byte at offset 7 of
        /// the block whose address is the word at 0x203B250, and calls CleanFriendListMenu. It then
        /// calls sub_801D208 with 1 if that byte reads back as zero, or with 2 otherwise. It uses
        /// R4 as well, so its frame is 8 bytes instead of the 4 used by the routines below.
        /// </summary>
        public static void sub_801D7CC(RecompContext ctx)
        {
            // Bit 0 is cleared because Thumb return addresses carry it set. For example, a caller
            // LR of 0x8001235 is kept as 0x8001234, which is compared with the popped address in
            // the epilogue.
            var r14 = ctx.R14 & ~1u;
            // Prologue fetch cost is charged first; if that reaches the next scheduled event, the
            // events are handled before any emulated state changes.
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Emulates push {r4, lr}: R4 goes at sp-8 and LR at sp-4, and SP drops by 8 only after
            // both writes. The two stores are sequential, so their saving is taken back off the
            // cycle count.
            var temp_sp = ctx.R13;
            Memory.Write32(temp_sp - 8, ctx.R4);
            Memory.Write32(temp_sp - 8 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_sp - 8, 2);
            ctx.R13 = temp_sp - 8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The odd value 0x801D7D3 is the address after the call with the Thumb bit set, and
            // the callee pops and compares it the same way this routine does.
            ctx.R14 = 0x801D7D3u;
            Funcs.sub_8025354(ctx);
            // When the callee returns while the runtime is unwinding, execution continues here
            // only if TryResumeAt accepts 0x801D7D2, the same address without the Thumb bit.
            // Otherwise this routine also returns at once, which passes the unwind up to its own
            // caller.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D7D2u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Emulates cmp r0, #1, which sets all four flags. For R0 = 0 the subtraction wraps
                // to 0xFFFFFFFF, so C is false; for R0 = 1 Z is true; for R0 = 2 C is true and Z
                // is false.
                var temp_r0 = ctx.R0;
                var temp_r1 = 1u;
                var result = temp_r0 - temp_r1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = temp_r0 >= temp_r1;
                ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ result)) < 0;
            }
            // Unsigned lower-or-same (C clear or Z set): R0 of 0 or 1 skips straight to the
            // epilogue with no further calls.
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_801D802;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Emulates cmp r0, #3. For R0 = 2 the result wraps, so C is false; for R0 = 3 Z is
                // true; for R0 = 4 C is true and Z is false.
                var temp_r0_2 = ctx.R0;
                var temp_r1_2 = 3u;
                var result = temp_r0_2 - temp_r1_2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = temp_r0_2 >= temp_r1_2;
                ctx.V = (int)((temp_r0_2 ^ temp_r1_2) & (temp_r0_2 ^ result)) < 0;
            }
            // Unsigned higher: R0 above 3 also goes to the epilogue, so only 2 and 3 reach the
            // code below.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_801D802;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // sub_802540C is called without setting R0 first, so it gets the 2 or 3 just compared.
            ctx.R14 = 0x801D7DFu;
            Funcs.sub_802540C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D7DEu)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            // R4 holds the base address 0x203B250 across the next call. Under the ARM procedure
            // call standard R4 is callee-saved, and this is also why the prologue saved the
            // caller's R4.
            ctx.R4 = 0x203B250u;
            // The word at 0x203B250 is read as a pointer, and the low byte of sub_802540C's R0
            // result is stored at that pointer plus 7.
            ctx.R1 = Loads.Word(ctx.R4, 0xF007F007u);
            Memory.Write8(ctx.R1 + 7, (byte)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D7E9u;
            Funcs.CleanFriendListMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D7E8u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The pointer is loaded again through R4 rather than kept in R1, since R1 is not
            // preserved across the call to CleanFriendListMenu. The byte at offset 7 is then read
            // back into R0.
            ctx.R0 = Loads.Word(ctx.R4, 0x28002800u);
            ctx.R0 = Memory.Read8(ctx.R0 + 7, 0xD005D005u);
            {
                // Emulates cmp r0, #0; only Z is used by the branch that follows.
                var temp_r1_5 = 0u;
                var result_3 = ctx.R0 - temp_r1_5;
                ctx.Z = result_3 == 0;
                ctx.C = ctx.R0 >= temp_r1_5;
                ctx.V = (int)((ctx.R0 ^ temp_r1_5) & (ctx.R0 ^ result_3)) < 0;
            }
            // A zero byte takes the path that calls sub_801D208 with R0 = 1.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_801D7FA;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A nonzero byte calls sub_801D208 with R0 = 2, as movs, which also updates N and Z.
            ctx.R0 = 2u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D7F7u;
            Funcs.sub_801D208(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D7F6u)) return;
            // Unconditional branch over the R0 = 1 path to the shared epilogue.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_801D802;
            label_801D7FA:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Zero-byte path: R0 = 1, and this call's return address 0x801D802 is also the
            // epilogue label, so it simply falls through.
            ctx.R0 = 1u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D803u;
            Funcs.sub_801D208(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D802u)) return;
            label_801D802:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            temp_sp = ctx.R13;
            ctx.R4 = Memory.Read32(temp_sp, 0x47004700u);
            ctx.R13 = temp_sp + 4;
            temp_sp = ctx.R13;
            ctx.R0 = Memory.Read32(temp_sp, 0xB500B500u);
            ctx.R13 = temp_sp + 4;
            {
                var temp_r0_4 = ctx.R0;
                // Jump timing depends on the target and on whether bit 0 selects Thumb state.
                Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_4, (temp_r0_4 & 1) != 0);
                // The usual case: the popped address matches the LR kept at entry, so a C# return
                // stands in for the branch.
                if ((temp_r0_4 & ~1u) == r14)
                {
                    return;
                }
                // Unsigned range test: a target below 0x801D7CE wraps to a huge value, so only
                // 0x801D7CE through 0x801D807 (0x801D7CE + 0x3A - 1) raise the error. For example,
                // 0x801D7E0 gives 0x12, which is less than 0x3A.
                if ((temp_r0_4 & ~1u) - 0x801D7CEu < 0x3Au)
                {
                    throw Recomp.JumpError("sub_801D7CC", 0x801D806u, temp_r0_4);
                }
                // Any other target, which is neither the caller nor inside this routine, is handed
                // to the runtime's indirect jump dispatch.
                Recomp.IndirectJump(ctx, temp_r0_4);
            }
        }

        /// <summary>
        /// After RecruitedMonSummaryMenu_Input, an R0 of 2 or 3 runs
        /// RecruitedMonSummaryMenu_Destroy and then sub_801D208 with R0 = 1. Every other value
        /// returns with no further calls.
        /// </summary>
        public static void sub_801D808(RecompContext ctx)
        {
            var r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var temp_sp = ctx.R13;
            // Only LR is pushed (push {lr}), so the frame is a single word and R4 is never
            // touched.
            Memory.Write32(temp_sp - 4, ctx.R14);
            ctx.R13 = temp_sp - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D80Fu;
            Funcs.RecruitedMonSummaryMenu_Input(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D80Eu)) return;
            // Same two-compare test as above: R0 of 0 or 1 fails the first compare, and R0 of 4 or
            // more fails the second.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var temp_r0 = ctx.R0;
                var temp_r1 = 1u;
                var result = temp_r0 - temp_r1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = temp_r0 >= temp_r1;
                ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ result)) < 0;
            }
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_801D834;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var temp_r0_2 = ctx.R0;
                var temp_r1_2 = 3u;
                var result = temp_r0_2 - temp_r1_2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = temp_r0_2 >= temp_r1_2;
                ctx.V = (int)((temp_r0_2 ^ temp_r1_2) & (temp_r0_2 ^ result)) < 0;
            }
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_801D82C;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D81Bu;
            // Reached only for R0 of 2 or 3; R0 still holds that value when the Destroy routine is
            // entered.
            Funcs.RecruitedMonSummaryMenu_Destroy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D81Au)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // sub_801D208 always receives 1 from this routine, unlike the first routine, which can
            // pass 2.
            ctx.R0 = 1u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D821u;
            Funcs.sub_801D208(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D820u)) return;
            // Both skip labels sit on the epilogue, so the two early exits and the fall-through
            // after sub_801D208 share the same pop.
            label_801D82C:
            label_801D834:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            temp_sp = ctx.R13;
            // Emulates pop {pc} by loading the saved LR into R0 and releasing the 4-byte frame.
            ctx.R0 = Memory.Read32(temp_sp, 0xB500B500u);
            ctx.R13 = temp_sp + 4;
            {
                var temp_r0_3 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_3, (temp_r0_3 & 1) != 0);
                if ((temp_r0_3 & ~1u) == r14)
                {
                    return;
                }
                // Self-jump range for this routine is 0x801D80A to 0x801D823, 0x1A bytes.
                if ((temp_r0_3 & ~1u) - 0x801D80Au < 0x1Au)
                {
                    throw Recomp.JumpError("sub_801D808", 0x801D822u, temp_r0_3);
                }
                Recomp.IndirectJump(ctx, temp_r0_3);
            }
        }

        /// <summary>
        /// Follows the same pattern around sub_801BF48: an R0 of 2 or 3 leads to CleanIQSkillMenu
        /// and then sub_801D208 with R0 = 1. Every other value returns without further calls.
        /// </summary>
        public static void sub_801D824(RecompContext ctx)
        {
            var r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var temp_sp = ctx.R13;
            Memory.Write32(temp_sp - 4, ctx.R14);
            ctx.R13 = temp_sp - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D82Bu;
            Funcs.sub_801BF48(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D82Au)) return;
            // R0 from sub_801BF48 is tested as unsigned, so a negative int result such as
            // 0xFFFFFFFF counts as above 3 and is skipped.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var temp_r0 = ctx.R0;
                var temp_r1 = 1u;
                var result = temp_r0 - temp_r1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = temp_r0 >= temp_r1;
                ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ result)) < 0;
            }
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_801D856;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var temp_r0_2 = ctx.R0;
                var temp_r1_2 = 3u;
                var result = temp_r0_2 - temp_r1_2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = temp_r0_2 >= temp_r1_2;
                ctx.V = (int)((temp_r0_2 ^ temp_r1_2) & (temp_r0_2 ^ result)) < 0;
            }
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_801D84E;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D837u;
            // Only reached after both compares pass, that is, for an R0 of 2 or 3 from
            // sub_801BF48.
            Funcs.CleanIQSkillMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D836u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Sets R0 = 1 as the argument for sub_801D208, updating N and Z as movs does.
            ctx.R0 = 1u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D83Du;
            Funcs.sub_801D208(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D83Cu)) return;
            // Fall-through after sub_801D208 and both skip branches converge here on the one-word
            // pop.
            label_801D84E:
            label_801D856:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            temp_sp = ctx.R13;
            ctx.R0 = Memory.Read32(temp_sp, 0xB500B500u);
            ctx.R13 = temp_sp + 4;
            {
                var temp_r0_3 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_3, (temp_r0_3 & 1) != 0);
                if ((temp_r0_3 & ~1u) == r14)
                {
                    return;
                }
                // Targets from 0x801D826 to 0x801D83F lie inside this routine and raise a jump
                // error instead of dispatching.
                if ((temp_r0_3 & ~1u) - 0x801D826u < 0x1Au)
                {
                    throw Recomp.JumpError("sub_801D824", 0x801D83Eu, temp_r0_3);
                }
                Recomp.IndirectJump(ctx, temp_r0_3);
            }
        }

        /// <summary>
        /// Wraps HandleWigglytuffShopFriendAreaMenuInput: an R0 of 2 or 3 runs
        /// CleanWigglytuffShopFriendAreaInfoMenu and then sub_801D208 with R0 = 1, and every other
        /// value returns at once.
        /// </summary>
        public static void sub_801D840(RecompContext ctx)
        {
            var r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var temp_sp = ctx.R13;
            Memory.Write32(temp_sp - 4, ctx.R14);
            ctx.R13 = temp_sp - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D847u;
            Funcs.HandleWigglytuffShopFriendAreaMenuInput(ctx);
            // Resume address 0x801D846 is the return address just stored in R14 with its Thumb bit
            // removed.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D846u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var temp_r0 = ctx.R0;
                var temp_r1 = 1u;
                var result = temp_r0 - temp_r1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = temp_r0 >= temp_r1;
                ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ result)) < 0;
            }
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_801D86A;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var temp_r0_2 = ctx.R0;
                var temp_r1_2 = 3u;
                var result = temp_r0_2 - temp_r1_2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = temp_r0_2 >= temp_r1_2;
                ctx.V = (int)((temp_r0_2 ^ temp_r1_2) & (temp_r0_2 ^ result)) < 0;
            }
            // R0 of 4 or more branches past both calls to the epilogue.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_801D862;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D853u;
            // The cleanup call is made only for R0 of 2 or 3; R0 is reset to 1 after it returns.
            Funcs.CleanWigglytuffShopFriendAreaInfoMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D852u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D859u;
            Funcs.sub_801D208(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D858u)) return;
            label_801D862:
            label_801D86A:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            temp_sp = ctx.R13;
            ctx.R0 = Memory.Read32(temp_sp, 0xB500B500u);
            ctx.R13 = temp_sp + 4;
            {
                var temp_r0_3 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_3, (temp_r0_3 & 1) != 0);
                if ((temp_r0_3 & ~1u) == r14)
                {
                    return;
                }
                // The self-jump window for this routine is 0x801D842 through 0x801D85B.
                if ((temp_r0_3 & ~1u) - 0x801D842u < 0x1Au)
                {
                    throw Recomp.JumpError("sub_801D840", 0x801D85Au, temp_r0_3);
                }
                Recomp.IndirectJump(ctx, temp_r0_3);
            }
        }

        /// <summary>
        /// Runs sub_802C898; if R0 comes back as 2 or 3 it calls sub_802C8F4 and then sub_801D208
        /// with R0 = 1, and otherwise it returns.
        /// </summary>
        public static void sub_801D85C(RecompContext ctx)
        {
            var r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var temp_sp = ctx.R13;
            Memory.Write32(temp_sp - 4, ctx.R14);
            ctx.R13 = temp_sp - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D863u;
            Funcs.sub_802C898(ctx);
            // An unwind that TryResumeAt does not accept ends this routine before R0 is examined.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D862u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var temp_r0 = ctx.R0;
                var temp_r1 = 1u;
                var result = temp_r0 - temp_r1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = temp_r0 >= temp_r1;
                ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ result)) < 0;
            }
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_801D87E;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var temp_r0_2 = ctx.R0;
                var temp_r1_2 = 3u;
                var result = temp_r0_2 - temp_r1_2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = temp_r0_2 >= temp_r1_2;
                ctx.V = (int)((temp_r0_2 ^ temp_r1_2) & (temp_r0_2 ^ result)) < 0;
            }
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_801D876;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D86Fu;
            // Reached only for R0 of 2 or 3; sub_802C8F4 is entered with that value still in R0.
            Funcs.sub_802C8F4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D86Eu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D875u;
            Funcs.sub_801D208(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D874u)) return;
            label_801D876:
            label_801D87E:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            temp_sp = ctx.R13;
            ctx.R0 = Memory.Read32(temp_sp, 0xB500B500u);
            ctx.R13 = temp_sp + 4;
            {
                var temp_r0_3 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_3, (temp_r0_3 & 1) != 0);
                if ((temp_r0_3 & ~1u) == r14)
                {
                    return;
                }
                // Targets from 0x801D85E to 0x801D877 are treated as jumps into this routine and
                // raise the error.
                if ((temp_r0_3 & ~1u) - 0x801D85Eu < 0x1Au)
                {
                    throw Recomp.JumpError("sub_801D85C", 0x801D876u, temp_r0_3);
                }
                Recomp.IndirectJump(ctx, temp_r0_3);
            }
        }

        /// <summary>
        /// Runs sub_801DCE8; if R0 comes back as 2 or 3 it calls sub_801DD50 and then sub_801D208
        /// with R0 = 1, and every other value returns at once.
        /// </summary>
        public static void sub_801D878(RecompContext ctx)
        {
            var r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var temp_sp = ctx.R13;
            Memory.Write32(temp_sp - 4, ctx.R14);
            ctx.R13 = temp_sp - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D87Fu;
            // The value this call leaves in R0 is the only input the compares below examine.
            Funcs.sub_801DCE8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D87Eu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var temp_r0 = ctx.R0;
                var temp_r1 = 1u;
                var result = temp_r0 - temp_r1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = temp_r0 >= temp_r1;
                ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ result)) < 0;
            }
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_801D892;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var temp_r0_2 = ctx.R0;
                var temp_r1_2 = 3u;
                var result = temp_r0_2 - temp_r1_2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = temp_r0_2 >= temp_r1_2;
                ctx.V = (int)((temp_r0_2 ^ temp_r1_2) & (temp_r0_2 ^ result)) < 0;
            }
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_801D88A;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D88Bu;
            // Only R0 values of 2 and 3 get here, after failing both skip branches.
            Funcs.sub_801DD50(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D88Au)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801D891u;
            Funcs.sub_801D208(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D890u)) return;
            label_801D88A:
            label_801D892:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            temp_sp = ctx.R13;
            // The saved LR is popped into R0; whatever sub_801D208 left in R0 is overwritten
            // before the return.
            ctx.R0 = Memory.Read32(temp_sp, 0xB570B570u);
            ctx.R13 = temp_sp + 4;
            {
                var temp_r0_3 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_3, (temp_r0_3 & 1) != 0);
                if ((temp_r0_3 & ~1u) == r14)
                {
                    return;
                }
                // The window 0x801D87A to 0x801D893 marks targets inside this routine, which raise
                // a jump error instead of dispatching.
                if ((temp_r0_3 & ~1u) - 0x801D87Au < 0x1Au)
                {
                    throw Recomp.JumpError("sub_801D878", 0x801D892u, temp_r0_3);
                }
                Recomp.IndirectJump(ctx, temp_r0_3);
            }
        }
    }
}
