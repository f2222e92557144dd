/*
 * Runs one step of a menu handler by replaying recompiled Thumb code against the emulated register
 * context and charging bus cycles to the scheduler as it goes. It saves R4 and the return address,
 * reserves a zeroed word on the emulated stack, and passes the value stored at address 33796620,
 * plus 112, to sub_8012FD8 and then, with the address of that word, to sub_8013114. The word then
 * picks a branch. A value of 1 passes 3 to UpdateKangaskhanStorage2State. A value of 2 checks
 * GetNumberOfFilledInventorySlots and sub_801CF50 and passes 4. A value of 3 checks sub_801CF14
 * and passes 10, and a failed check calls sub_8012EA4 with 1 instead. Any other value goes
 * straight to the epilogue, which restores R4 and returns through the saved address.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects ctx.R13 to be the emulated stack pointer and ctx.R14 the caller's return
        /// address. On exit R13 is back to its entry value, R4 is restored, and R0 holds the popped
        /// return address.
        /// </summary>
        public static void HandleKangaskhanStorage2MainMenu(RecompContext ctx)
        {
            // The entry return address with its Thumb bit cleared, kept so the epilogue can tell a
            // plain return from any other jump.
            uint __pc = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 2, 2, 0);
            // Pending scheduler events run before any state is touched once the cycle count
            // reaches the next event time.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 then R14 into an 8-byte frame below the stack pointer; the epilogue pops
            // them in the same order.
            uint __sp = ctx.R13;
            var __frame = __sp - 8;
            Memory.Write32(__frame + 0, ctx.R4);
            Memory.Write32(__frame + 4, ctx.R14);
            // The two stores are sequential, so their saving is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__frame, 2);
            ctx.R13 = __sp - 8;
            // Reserves one more word, the local slot at the new stack top, and zeroes it. If
            // sub_8013114 is skipped, the slot still reads 0 at the dispatch and matches no case.
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = 0;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R4 = 33796620;
            // R4 keeps the address 33796620 for the whole method, so later loads through it reuse
            // the same pointer.
            ctx.R0 = Word(ctx.R4, 4160419834);
            var __op_left_3143 = ctx.R0;
            var __op_right_3143 = 112U;
            var __op_result_3143 = __op_left_3143 + __op_right_3143;
            // Flags are set as a Thumb ADDS would set them; the callee may read none of them, but
            // the emulated state stays exact.
            ctx.N = (int)__op_result_3143 < 0;
            ctx.Z = __op_result_3143 == 0;
            ctx.C = __op_result_3143 < __op_left_3143;
            ctx.V = (int)((__op_left_3143 ^ __op_result_3143) & (__op_right_3143 ^ __op_result_3143)) < 0;
            ctx.R0 = __op_result_3143;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each call sets R14 to the odd Thumb return address. If the callee starts unwinding,
            // TryResumeAt with the even address decides whether execution continues here or this
            // method returns at once.
            ctx.R14 = 134317467;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317466)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so the test treats it as
            // a byte-sized boolean.
            ctx.R0 = ctx.R0 << 24;
            var __op_result_3158 = ctx.R0;
            ctx.Z = __op_result_3158 == 0;
            // A nonzero byte skips sub_8013114 and the store, leaving the slot at 0.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L81310E8;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R4, 1181304425);
            var __op_left_3161 = ctx.R0;
            var __op_right_3161 = 112U;
            var __op_result_3161 = __op_left_3161 + __op_right_3161;
            ctx.N = (int)__op_result_3161 < 0;
            ctx.Z = __op_result_3161 == 0;
            ctx.C = __op_result_3161 < __op_left_3161;
            ctx.V = (int)((__op_left_3161 ^ __op_result_3161) & (__op_right_3161 ^ __op_result_3161)) < 0;
            ctx.R0 = __op_result_3161;
            // R1 is the address of the local slot, so sub_8013114 gets a place to write its
            // result.
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134317483;
            Funcs.sub_8013114(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317482)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // R1 now holds the slot value after sub_8013114 returns.
            ctx.R1 = Word(ctx.R13, 3489779713);
            var __op_left_3167 = ctx.R1;
            var __op_right_3167 = 1U;
            var __op_result_3167 = __op_left_3167 - __op_right_3167;
            ctx.Z = __op_result_3167 == 0;
            // A slot value of 1 skips the store. Any other value, including 0, is written at
            // offset 20 of the object R4 points to.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L81310E8;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
            ctx.R0 = Word(ctx.R4, 2550175744);
            Memory.Write32(ctx.R0 + 20, ctx.R1);
L81310E8:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Dispatch on the slot value: each compare is a Thumb CMP whose flags choose the next
            // block.
            ctx.R0 = Word(ctx.R13, 3490304009);
            var __op_left_3159 = ctx.R0;
            var __op_right_3159 = 2U;
            var __op_result_3159 = __op_left_3159 - __op_right_3159;
            ctx.N = (int)__op_result_3159 < 0;
            ctx.Z = __op_result_3159 == 0;
            ctx.C = __op_left_3159 >= __op_right_3159;
            ctx.V = (int)((__op_left_3159 ^ __op_right_3159) & (__op_left_3159 ^ __op_result_3159)) < 0;
            // A slot value of 2 goes to the inventory check.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L8131128;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var __op_left_3160 = ctx.R0;
            var __op_right_3160 = 2U;
            var __op_result_3160 = __op_left_3160 - __op_right_3160;
            ctx.N = (int)__op_result_3160 < 0;
            ctx.Z = __op_result_3160 == 0;
            ctx.V = (int)((__op_left_3160 ^ __op_right_3160) & (__op_left_3160 ^ __op_result_3160)) < 0;
            // Signed greater-than (Z clear and N equal to V). For 5, 5−2=3 gives N=0, V=0, so it
            // branches. For 0, 0−2 gives N=1, V=0, so it falls through.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L8131130;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var __op_left_3162 = ctx.R0;
            var __op_right_3162 = 1U;
            var __op_result_3162 = __op_left_3162 - __op_right_3162;
            ctx.N = (int)__op_result_3162 < 0;
            ctx.Z = __op_result_3162 == 0;
            ctx.C = __op_left_3162 >= __op_right_3162;
            ctx.V = (int)((__op_left_3162 ^ __op_right_3162) & (__op_left_3162 ^ __op_result_3162)) < 0;
            // A slot value of 1 goes to the state update with 3.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L8131168;
            }
            // Any value below 1 in signed terms, such as 0, leaves through the epilogue.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1300844;
L8131130:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var __op_left_3163 = ctx.R0;
            var __op_right_3163 = 3U;
            var __op_result_3163 = __op_left_3163 - __op_right_3163;
            ctx.N = (int)__op_result_3163 < 0;
            ctx.Z = __op_result_3163 == 0;
            ctx.C = __op_left_3163 >= __op_right_3163;
            ctx.V = (int)((__op_left_3163 ^ __op_right_3163) & (__op_left_3163 ^ __op_result_3163)) < 0;
            // Above 2, only 3 is handled; 4 and up exit through the epilogue.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L81311E8;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1300844;
L8131128:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134317523;
            // A count of 0 goes straight to the sub_8012EA4 call.
            Funcs.GetNumberOfFilledInventorySlots(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317522)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var __op_left_3177 = ctx.R0;
            var __op_right_3177 = 0U;
            var __op_result_3177 = __op_left_3177 - __op_right_3177;
            ctx.Z = __op_result_3177 == 0;
            ctx.C = __op_left_3177 >= __op_right_3177;
            ctx.V = (int)((__op_left_3177 ^ __op_right_3177) & (__op_left_3177 ^ __op_result_3177)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L8131198;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var __op_right_3178 = 0U;
            ctx.N = (int)__op_right_3178 < 0;
            ctx.Z = __op_right_3178 == 0;
            // R0 = 0 is the argument for sub_801CF50.
            ctx.R0 = __op_right_3178;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134317533;
            Funcs.sub_801CF50(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317532)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            var __op_left_3179 = ctx.R0;
            var __op_right_3179 = 0U;
            var __op_result_3179 = __op_left_3179 - __op_right_3179;
            ctx.Z = __op_result_3179 == 0;
            ctx.C = __op_left_3179 >= __op_right_3179;
            ctx.V = (int)((__op_left_3179 ^ __op_right_3179) & (__op_left_3179 ^ __op_result_3179)) < 0;
            // A nonzero low byte from sub_801CF50 also takes the sub_8012EA4 path instead of the
            // state update.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L8131198;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var __op_right_3180 = 4U;
            ctx.N = (int)__op_right_3180 < 0;
            ctx.Z = __op_right_3180 == 0;
            // Both checks passed: 4 is passed as the new state.
            ctx.R0 = __op_right_3180;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134317545;
            Funcs.UpdateKangaskhanStorage2State(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317544)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1300844;
L81311E8:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var __op_right_3186 = 1U;
            ctx.N = (int)__op_right_3186 < 0;
            ctx.Z = __op_right_3186 == 0;
            // R0 = 1 is the argument for sub_801CF14.
            ctx.R0 = __op_right_3186;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134317553;
            Funcs.sub_801CF14(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317552)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            var __op_left_3187 = ctx.R0;
            var __op_right_3187 = 0U;
            var __op_result_3187 = __op_left_3187 - __op_right_3187;
            ctx.Z = __op_result_3187 == 0;
            ctx.C = __op_left_3187 >= __op_right_3187;
            ctx.V = (int)((__op_left_3187 ^ __op_right_3187) & (__op_left_3187 ^ __op_result_3187)) < 0;
            // A zero low byte moves to state 10. A nonzero byte falls through into the sub_8012EA4
            // block below.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L8131218;
            }
// Shared failure path reached from the state-2 and state-3 checks. The pointer is reloaded from
// 33796620, since R0 was overwritten by the earlier calls.
L8131198:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 33796620;
            ctx.R0 = Word(ctx.R0, 553722113);
            var __op_left_3196 = ctx.R0;
            var __op_right_3196 = 112U;
            var __op_result_3196 = __op_left_3196 + __op_right_3196;
            ctx.C = __op_result_3196 < __op_left_3196;
            ctx.V = (int)((__op_left_3196 ^ __op_result_3196) & (__op_right_3196 ^ __op_result_3196)) < 0;
            ctx.R0 = __op_result_3196;
            var __op_right_3197 = 1U;
            ctx.N = (int)__op_right_3197 < 0;
            ctx.Z = __op_right_3197 == 0;
            // R1 = 1 is the second argument to sub_8012EA4, with R0 being the loaded pointer plus
            // 112.
            ctx.R1 = __op_right_3197;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134317571;
            Funcs.sub_8012EA4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317570)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1300844;
L8131218:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var __op_right_3192 = 10U;
            ctx.N = (int)__op_right_3192 < 0;
            ctx.Z = __op_right_3192 == 0;
            // State-3 success: 10 is passed as the new state.
            ctx.R0 = __op_right_3192;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134317583;
            Funcs.UpdateKangaskhanStorage2State(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317582)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1300844;
L8131168:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var __op_right_3193 = 3U;
            ctx.N = (int)__op_right_3193 < 0;
            ctx.Z = __op_right_3193 == 0;
            // The state-1 path passes 3 and then falls straight into the epilogue.
            ctx.R0 = __op_right_3193;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134317591;
            Funcs.UpdateKangaskhanStorage2State(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317590)) return;
// Epilogue shared by every path: drops the local slot, pops R4, then pops the saved return address
// into R0, leaving R13 at its entry value.
L1300844:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 4;
            var __addr_3161 = ctx.R13;
            ctx.R4 = Memory.Read32(__addr_3161, 1191200512);
            ctx.R13 = ctx.R13 + 4;
            var __addr_3162 = ctx.R13;
            ctx.R0 = Memory.Read32(__addr_3162);
            ctx.R13 = ctx.R13 + 4;
            var __op_result_3209 = ctx.R0;
            // Branch cost is charged for the target, with the Thumb bit telling the mode.
            Scheduler.Cycles += CPUTiming.JumpCycles(__op_result_3209, (__op_result_3209 & 1) != 0);
            // A target equal to the entry return address just returns from this method.
            if ((__op_result_3209 & ~1U) != __pc) {
                // A target inside the 148-byte range starting at 134317450 raises a jump error
                // naming this method, since it cannot be resumed from here.
                if ((__op_result_3209 & ~1U) - 134317450 < 148) {
                    throw Recomp.JumpError(nameof(HandleKangaskhanStorage2MainMenu), 134317596, __op_result_3209);
                }
                // Any other target is handed to IndirectJump, and this method returns without
                // running more code.
                Recomp.IndirectJump(ctx, __op_result_3209);
                return;
            }
        }
    }
}
