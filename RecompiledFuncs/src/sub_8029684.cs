/*
 * Each method here runs a guest CPU routine against one shared RecompContext: registers R0–R14 and
 * the N/Z/C/V flags live on ctx, the guest stack lives in AGBModern.Memory, and timing builds up
 * in AGBModern.Scheduler.Cycles. Every method has the same frame: it keeps the caller's R14,
 * charges fetch cycles and services pending events, pushes registers, then runs flag-setting
 * arithmetic and calls into other Funcs. At the end it pops the saved R14 into R0 and either
 * returns normally or hands control to IndirectJump. After each call it checks IsUnwinding and
 * stops unless TryResumeAt accepts the point just after that call. On some paths each body picks a
 * number from values returned by earlier calls and passes it in R0 to SetFriendRescueCounterState.
 */
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Reserves one stack word set to -1, which sub_8013114 may overwrite when the low byte of
        /// sub_8012FD8's result is zero, then branches on that word. Values 10 and 4 reach a
        /// closing block that sets state 42, 11 sets state 45, 12 restores windows and sets state
        /// 44, and any other value goes straight to the exit.
        /// </summary>
        public static void sub_8029684(LibRecomp.RecompContext ctx)
        {
            // Bit 0 of the caller's return address is cleared so the final comparison with the
            // popped target ignores it; this value decides whether the exit is an ordinary return.
            var v_lr = ctx.R14 & ~1u;
            // The entry fetch cost is charged before the event check, so an event that falls due
            // during this fetch is handled before any guest state changes.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // R4 and R14 are pushed as two consecutive words below SP, with R4 at the lower
            // address, which matches the pop order at the end (R4 first, then the saved R14).
            var sp = ctx.R13;
            var addr = sp - 8u;
            AGBModern.Memory.Write32(addr, ctx.R4);
            AGBModern.Memory.Write32(addr + 4u, ctx.R14);
            // Subtracts whatever SequentialSaving reports for a two-word run starting at addr,
            // after both stores have been charged.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 2);
            ctx.R13 = sp - 8u;
            // Another 4 bytes are reserved as a local word slot at the new R13; the epilogue
            // releases it with R13 + 4 before popping.
            ctx.R13 = ctx.R13 - 4u;
            // Computes 0 - 1 as a flag-setting negate: the result is 0xFFFFFFFF, C is false
            // because 0 < 1, and V is false. That -1 becomes the slot's starting value.
            ctx.R0 = 1u;
            uint v_t1 = ctx.R0;
            uint v_t2 = 0u;
            uint v_n = v_t2 - v_t1;
            ctx.C = v_t2 >= v_t1;
            ctx.V = (int)((v_t2 ^ v_t1) & (v_t2 ^ v_n)) < 0;
            ctx.R0 = v_n;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            // R0 is then cleared, with N false and Z true, to serve as the argument for
            // sub_8030768.
            v_n = 0u;
            ctx.N = (int)v_n < 0;
            ctx.Z = v_n == 0u;
            ctx.R0 = v_n;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return point with bit 0 set, and TryResumeAt below gets the same value
            // with bit 0 cleared (134387349 against 134387348), so an unwind resumes only if it
            // aims at this call site.
            ctx.R14 = 134387349u;
            Funcs.sub_8030768(ctx);
            // If the callee is unwinding and this frame can't resume at that point, the method
            // returns at once without popping its frame.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387348u)) return;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // R4 gets a base value that stays live across the following calls; later Loads.Word
            // reads reuse it.
            ctx.R4 = 33796800u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 8978569u);
            // 195 << 2 = 780, so R0 becomes the loaded word plus 780, with full add flags, as the
            // argument for sub_8012FD8.
            ctx.R1 = 195u;
            ctx.R1 = ctx.R1 << 2;
            v_t1 = ctx.R0;
            v_t2 = ctx.R1;
            v_n = v_t1 + v_t2;
            ctx.N = (int)v_n < 0;
            ctx.Z = v_n == 0u;
            // C is the unsigned carry out, detected as v_n < v_t1 after wraparound, and V is
            // signed overflow, as an ADDS would set them.
            ctx.C = v_n < v_t1;
            ctx.V = (int)((v_t1 ^ v_n) & (v_t2 ^ v_n)) < 0;
            ctx.R0 = v_n;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134387363u;
            Funcs.sub_8012FD8(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387362u)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 leaves only the low byte of the returned value for the Z test: a
            // result of 0x100 gives 0 and takes the else path, while 0x01 stays nonzero and skips
            // it.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // When the low byte was zero, sub_8013114 gets the same word-plus-780 value in R0,
                // and in R1 the address of the local slot that was set to -1 earlier.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 8978569u);
                ctx.R1 = 195u;
                ctx.R1 = ctx.R1 << 2;
                v_t1 = ctx.R0;
                v_t2 = ctx.R1;
                v_n = v_t1 + v_t2;
                ctx.N = (int)v_n < 0;
                ctx.Z = v_n == 0u;
                ctx.C = v_n < v_t1;
                ctx.V = (int)((v_t1 ^ v_n) & (v_t2 ^ v_n)) < 0;
                ctx.R0 = v_n;
                ctx.R1 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134387383u;
                Funcs.sub_8013114(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387382u)) return;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Reads the local slot back; if sub_8013114 was skipped it still holds -1
            // (0xFFFFFFFF).
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 3492663341u);
            // Only Z is computed here, because equality with 10 selects the shared closing block
            // without further tests.
            v_n = ctx.R0 - 10u;
            ctx.Z = v_n == 0u;
            // showRescue links the two cases that share the closing block at the end: value 10 and
            // value 4.
            var showRescue = false;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                showRescue = true;
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                v_t1 = ctx.R0;
                v_t2 = 10u;
                v_n = v_t1 - v_t2;
                ctx.N = (int)v_n < 0;
                ctx.Z = v_n == 0u;
                // N, Z and V of R0 - 10 feed a signed greater-than test, !Z && N == V. For the
                // starting -1, N is true and V is false, so the value is not greater and control
                // goes on to the compare with 4.
                ctx.V = (int)((v_t1 ^ v_t2) & (v_t1 ^ v_n)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The signed greater-than-10 case first tests for exactly 11.
                    v_t1 = ctx.R0;
                    v_t2 = 11u;
                    v_n = v_t1 - v_t2;
                    ctx.N = (int)v_n < 0;
                    ctx.Z = v_n == 0u;
                    ctx.C = v_t1 >= v_t2;
                    ctx.V = (int)((v_t1 ^ v_t2) & (v_t1 ^ v_n)) < 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // For 11, sub_803084C runs first, then SetFriendRescueCounterState runs
                        // with R0 = 45.
                        ctx.R14 = 134387419u;
                        Funcs.sub_803084C(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387418u)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        v_n = 45u;
                        ctx.N = (int)v_n < 0;
                        ctx.Z = v_n == 0u;
                        ctx.R0 = v_n;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134387425u;
                        Funcs.SetFriendRescueCounterState(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387424u)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        v_t1 = ctx.R0;
                        // If the value is not 11, it is tested for exactly 12.
                        v_t2 = 12u;
                        v_n = v_t1 - v_t2;
                        ctx.N = (int)v_n < 0;
                        ctx.Z = v_n == 0u;
                        ctx.C = v_t1 >= v_t2;
                        ctx.V = (int)((v_t1 ^ v_t2) & (v_t1 ^ v_n)) < 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                            // For 12, a word is read through R4 and the constant 61 is written at
                            // the address it holds; R0 keeps that address.
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1610702849u);
                            ctx.R1 = 61u;
                            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
                            // 239 << 2 = 956, so RestoreSavedWindows gets that address plus 956.
                            ctx.R1 = 239u;
                            ctx.R1 = ctx.R1 << 2;
                            v_t1 = ctx.R0;
                            v_t2 = ctx.R1;
                            v_n = v_t1 + v_t2;
                            ctx.N = (int)v_n < 0;
                            ctx.Z = v_n == 0u;
                            ctx.C = v_n < v_t1;
                            ctx.V = (int)((v_t1 ^ v_n) & (v_t2 ^ v_n)) < 0;
                            ctx.R0 = v_n;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134387443u;
                            Funcs.RestoreSavedWindows(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387442u)) return;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134387447u;
                            Funcs.ResetUnusedInputStruct(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387446u)) return;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            // ShowWindows is called with R0 = 0, R1 = 1 and R2 = 1.
                            ctx.R0 = 0u;
                            ctx.R1 = 1u;
                            v_n = 1u;
                            ctx.N = (int)v_n < 0;
                            ctx.Z = v_n == 0u;
                            ctx.R2 = v_n;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134387457u;
                            Funcs.ShowWindows(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387456u)) return;
                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                            // 134 << 2 = 536, so one byte is read from the loaded word plus 536
                            // and passed in R0 to sub_8030D40, with R1 = 0.
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 8978569u);
                            ctx.R1 = 134u;
                            ctx.R1 = ctx.R1 << 2;
                            v_t1 = ctx.R0;
                            v_t2 = ctx.R1;
                            v_n = v_t1 + v_t2;
                            ctx.C = v_n < v_t1;
                            ctx.V = (int)((v_t1 ^ v_n) & (v_t2 ^ v_n)) < 0;
                            ctx.R0 = v_n;
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 4027052039u);
                            v_n = 0u;
                            ctx.N = (int)v_n < 0;
                            ctx.Z = v_n == 0u;
                            ctx.R1 = v_n;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134387473u;
                            Funcs.sub_8030D40(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387472u)) return;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // This path ends by passing 44 to SetFriendRescueCounterState.
                            v_n = 44u;
                            ctx.N = (int)v_n < 0;
                            ctx.Z = v_n == 0u;
                            ctx.R0 = v_n;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134387479u;
                            Funcs.SetFriendRescueCounterState(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387478u)) return;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // Values above 10 other than 11 and 12, such as 13, only charge branch
                            // fetches and reach the epilogue with no call.
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                else
                {
                    // Values not greater than 10 (signed), which include -1 and every negative
                    // value, are only checked for equality with 4.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    v_t1 = ctx.R0;
                    v_t2 = 4u;
                    v_n = v_t1 - v_t2;
                    ctx.N = (int)v_n < 0;
                    ctx.Z = v_n == 0u;
                    ctx.C = v_t1 >= v_t2;
                    ctx.V = (int)((v_t1 ^ v_t2) & (v_t1 ^ v_n)) < 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        showRescue = true;
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }

            // In the closing block for 10 and 4, R0 is rebuilt from the base constant directly
            // rather than from R4. 215 << 2 = 860, so sub_8035CC0 gets the word plus 860, with R1
            // = 2.
            if (showRescue)
            {
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                ctx.R0 = 33796800u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 8978569u);
                ctx.R1 = 215u;
                ctx.R1 = ctx.R1 << 2;
                v_t1 = ctx.R0;
                v_t2 = ctx.R1;
                v_n = v_t1 + v_t2;
                ctx.C = v_n < v_t1;
                ctx.V = (int)((v_t1 ^ v_n) & (v_t2 ^ v_n)) < 0;
                ctx.R0 = v_n;
                v_n = 2u;
                ctx.N = (int)v_n < 0;
                ctx.Z = v_n == 0u;
                ctx.R1 = v_n;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134387497u;
                Funcs.sub_8035CC0(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387496u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Then sub_8030810 runs with R0 = 1, and SetFriendRescueCounterState runs with R0
                // = 42.
                v_n = 1u;
                ctx.N = (int)v_n < 0;
                ctx.Z = v_n == 0u;
                ctx.R0 = v_n;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134387503u;
                Funcs.sub_8030810(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387502u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                v_n = 42u;
                ctx.N = (int)v_n < 0;
                ctx.Z = v_n == 0u;
                ctx.R0 = v_n;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134387509u;
                Funcs.SetFriendRescueCounterState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387508u)) return;
            }

            // The epilogue runs on every path that didn't return early. The local slot is released
            // first, so the pops read R4 and then the R14 pushed at entry.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 4u;
            var popAddr = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popAddr, 1191200512u);
            ctx.R13 = popAddr + 4u;
            popAddr = ctx.R13;
            // The saved R14 is popped into R0, so on exit R0 holds the return target, overwriting
            // whatever the body left there.
            ctx.R0 = AGBModern.Memory.Read32(popAddr, 2998973120u);
            ctx.R13 = popAddr + 4u;
            var target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // If the target matches the caller's return address, a plain C# return is enough.
            // Otherwise a target inside the 186-address window starting at 134387334 throws
            // JumpError. The unsigned subtraction wraps for targets below that start, so 134387333
            // gives 0xFFFFFFFF and is not caught. Any other target goes to IndirectJump.
            if ((target & ~1u) != v_lr)
            {
                if ((target & ~1u) - 134387334u < 186u)
                {
                    throw LibRecomp.Recomp.JumpError("sub_8029684", 134387514u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Pushes R4 and R14, calls sub_8030DA0, and continues only when it returns 2 or 3
        /// (compared unsigned). It then runs sub_8030DE4, ResetUnusedInputStruct, ShowWindows and
        /// sub_803092C, and picks a state for SetFriendRescueCounterState from a word read through
        /// R4. No local slot is reserved, so the epilogue pops straight from R13.
        /// </summary>
        public static void sub_8029740(LibRecomp.RecompContext ctx)
        {
            var v_lr_2 = ctx.R14 & ~1u;
            // Same entry order as above: fetch cost, then pending events, then the two-word push
            // of R4 and R14.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            var sp = ctx.R13;
            var v_addr_3 = sp - 8u;
            AGBModern.Memory.Write32(v_addr_3, ctx.R4);
            AGBModern.Memory.Write32(v_addr_3 + 4u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(v_addr_3, 2);
            ctx.R13 = sp - 8u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134387527u;
            Funcs.sub_8030DA0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387526u)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint v_t1 = ctx.R0;
            uint v_t2 = 3u;
            uint v_n = v_t1 - v_t2;
            ctx.N = (int)v_n < 0;
            ctx.Z = v_n == 0u;
            ctx.C = v_t1 >= v_t2;
            ctx.V = (int)((v_t1 ^ v_t2) & (v_t1 ^ v_n)) < 0;
            // C && !Z after R0 - 3 is an unsigned higher-than test, so results of 4 and up,
            // including 0xFFFFFFFF, skip straight to the epilogue.
            if (ctx.C && !ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                v_t1 = ctx.R0;
                v_t2 = 2u;
                v_n = v_t1 - v_t2;
                ctx.N = (int)v_n < 0;
                ctx.Z = v_n == 0u;
                ctx.C = v_t1 >= v_t2;
                ctx.V = (int)((v_t1 ^ v_t2) & (v_t1 ^ v_n)) < 0;
                // C false after R0 - 2 means R0 is below 2 unsigned, so 0 and 1 also exit and only
                // 2 and 3 reach the calls. For example, 3 passes both tests: 3 - 3 sets Z at the
                // first, and 3 >= 2 sets C at the second.
                if (!ctx.C)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134387539u;
                    Funcs.sub_8030DE4(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387538u)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134387543u;
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387542u)) return;
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                    // R4 is set to the base here and later replaced by a word read through it, so
                    // both reads depend on this order.
                    ctx.R4 = 33796800u;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 8978569u);
                    // 239 << 2 = 956, so ShowWindows gets the loaded word plus 956, with R1 = 1
                    // and R2 = 1.
                    ctx.R1 = 239u;
                    ctx.R1 = ctx.R1 << 2;
                    v_t1 = ctx.R0;
                    v_t2 = ctx.R1;
                    v_n = v_t1 + v_t2;
                    ctx.C = v_n < v_t1;
                    ctx.V = (int)((v_t1 ^ v_n) & (v_t2 ^ v_n)) < 0;
                    ctx.R0 = v_n;
                    ctx.R1 = 1u;
                    v_n = 1u;
                    ctx.N = (int)v_n < 0;
                    ctx.Z = v_n == 0u;
                    ctx.R2 = v_n;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134387561u;
                    Funcs.ShowWindows(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387560u)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134387565u;
                    Funcs.sub_803092C(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387564u)) return;
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // R4 is overwritten with a word read through the base, and R0 is the word read
                    // through that new R4; R4 is used again in the 61 case.
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R4, 675096637u);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 3507343629u);
                    v_t1 = ctx.R0;
                    v_t2 = 61u;
                    v_n = v_t1 - v_t2;
                    ctx.N = (int)v_n < 0;
                    ctx.Z = v_n == 0u;
                    ctx.C = v_t1 >= v_t2;
                    ctx.V = (int)((v_t1 ^ v_t2) & (v_t1 ^ v_n)) < 0;
                    // Any value other than 61 is passed unchanged in R0 to
                    // SetFriendRescueCounterState, since nothing between the load and the call
                    // writes R0.
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134387605u;
                        Funcs.SetFriendRescueCounterState(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387604u)) return;
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        // For 61, 135 << 2 = 540, so sub_8035CF4 gets R4 plus 540, with R1 = 3 and
                        // R2 = 1; the state passed afterwards is 43.
                        ctx.R1 = 135u;
                        ctx.R1 = ctx.R1 << 2;
                        v_t1 = ctx.R4;
                        v_t2 = ctx.R1;
                        v_n = v_t1 + v_t2;
                        ctx.C = v_n < v_t1;
                        ctx.V = (int)((v_t1 ^ v_n) & (v_t2 ^ v_n)) < 0;
                        ctx.R0 = v_n;
                        ctx.R1 = 3u;
                        v_n = 1u;
                        ctx.N = (int)v_n < 0;
                        ctx.Z = v_n == 0u;
                        ctx.R2 = v_n;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134387587u;
                        Funcs.sub_8035CF4(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387586u)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        v_n = 43u;
                        ctx.N = (int)v_n < 0;
                        ctx.Z = v_n == 0u;
                        ctx.R0 = v_n;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134387593u;
                        Funcs.SetFriendRescueCounterState(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387592u)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }

            // With no local slot, popping starts right at R13: R4 first, then the saved R14 into
            // R0.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var popAddr = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popAddr, 1191200512u);
            ctx.R13 = popAddr + 4u;
            popAddr = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(popAddr, 0u);
            ctx.R13 = popAddr + 4u;
            var target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // Same exit rule as the first method, but the window is 88 addresses starting at
            // 134387522.
            if ((target & ~1u) != v_lr_2)
            {
                if ((target & ~1u) - 134387522u < 88u)
                {
                    throw LibRecomp.Recomp.JumpError("sub_8029740", 134387608u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Pushes only R14, reserves one local word, and passes its address in R0 to sub_80144A4.
        /// When that call returns 0, SetFriendRescueCounterState is called with R0 = 1. R4 is
        /// neither saved nor changed.
        /// </summary>
        public static void sub_802979C(LibRecomp.RecompContext ctx)
        {
            var v_lr_4 = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            var sp = ctx.R13;
            // Only R14 is pushed, then 4 more bytes are reserved, so R0 = R13 is the address of
            // that reserved word.
            AGBModern.Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134387623u;
            Funcs.sub_80144A4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387622u)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint v_t1 = ctx.R0;
            uint v_t2 = 0u;
            uint v_n = v_t1 - v_t2;
            ctx.N = (int)v_n < 0;
            ctx.Z = v_n == 0u;
            ctx.C = v_t1 >= v_t2;
            ctx.V = (int)((v_t1 ^ v_t2) & (v_t1 ^ v_n)) < 0;
            // R0 - 0 sets Z only when the result is zero; C is always true here, because every
            // unsigned value is >= 0.
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                v_n = 1u;
                ctx.N = (int)v_n < 0;
                ctx.Z = v_n == 0u;
                ctx.R0 = v_n;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134387633u;
                Funcs.SetFriendRescueCounterState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134387632u)) return;
            }
            // The reserved word is dropped with R13 + 4 before the saved R14 is popped into R0.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4u;
            var popAddr = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(popAddr, 0u);
            ctx.R13 = popAddr + 4u;
            var target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // Same exit rule as the other methods, with a 24-address window starting at 134387614.
            if ((target & ~1u) != v_lr_4)
            {
                if ((target & ~1u) - 134387614u < 24u)
                {
                    throw LibRecomp.Recomp.JumpError("sub_802979C", 134387636u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
