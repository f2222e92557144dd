/*
 * Three routines run small guest functions on the shared RecompContext registers and flags. Each
 * one pushes the return link onto the emulated stack and reserves a 4-byte slot below it. It
 * passes the slot's address in R0 to sub_80144A4. Only when that call returns zero does it pick a
 * value for SetThankYouMailMenuState, using the slot word and, in two routines, a word reached
 * through the pointer stored at 33796804 plus 1332. Every step adds its fetch cost to the global
 * Cycles counter, and after each nested call an unwinding check can abandon the routine. The
 * shared epilogue pops the link and either returns to the C# caller or hands the target to
 * Recomp.IndirectJump.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Maps the result to a call. If sub_80144A4 returns nonzero, nothing is called. If it
        /// returns zero, slot word 0 gives value 1 and slot word 10 gives a check of the pointed-to
        /// word w. Any other slot word gives no call. For example, slot 10 with w = 4 passes 29, w
        /// = 5 passes 25, and w = 2 or w = 6 makes no call.
        /// </summary>
        public static void sub_802A8BC(RecompContext ctx)
        {
            // The entry link, with its low bit cleared, is captured before any call overwrites
            // ctx.R14. The epilogue compares the popped return value against it.
            uint R14 = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Pending events are serviced only here, once per entry. Later cycle additions in this
            // method are not checked against NextEvent.
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint R13 = ctx.R13;
            // The full R14, low bit included, is stored at R13-4. The second decrement then
            // reserves a slot, leaving the slot at R13 and the saved link at R13+4.
            Write32(R13 - 4, ctx.R14);
            ctx.R13 = R13 - 4;
            ctx.R13 -= 4;
            // R0 now holds the slot's address, so the slot is the memory sub_80144A4 receives a
            // pointer to.
            ctx.R0 = ctx.R13;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets an odd link value before the call. The resume check afterwards uses the
            // same value minus one, with the low bit clear.
            ctx.R14 = 134392007;
            sub_80144A4(ctx);
            // If an unwind is in progress and cannot resume here, the method returns at once. It
            // skips the epilogue and leaves the frame and saved link on the emulated stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134392006u)) { return; }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint t0 = ctx.R0;
            uint t1 = 0;
            uint t2 = t0 - t1;
            ctx.N = (int)t2 < 0;
            ctx.Z = t2 == 0;
            ctx.C = t0 >= t1;
            // This is a compare against zero written as a subtraction. With t1 = 0, C is always
            // true and V always false, so only Z decides the branch below.
            ctx.V = (int)((t0 ^ t1) & (t0 ^ t2)) < 0;
            // A nonzero result from sub_80144A4 skips every state call and goes straight to the
            // epilogue.
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads back the slot whose address was passed to sub_80144A4.
                ctx.R0 = Loads.Word(ctx.R13, 3491352601);
                uint t3 = ctx.R0;
                uint t4 = 0;
                uint t5 = t3 - t4;
                // N is left from the previous compare here. Only Z is tested next, so this does
                // not matter.
                ctx.Z = t5 == 0;
                ctx.C = t3 >= t4;
                ctx.V = (int)((t3 ^ t4) & (t3 ^ t5)) < 0;
                // A slot word of 0 falls through to the value-1 call after this if/else, because
                // the else branch always leaves by goto.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint t6 = ctx.R0;
                    uint t7 = 10;
                    uint t8 = t6 - t7;
                    ctx.N = (int)t8 < 0;
                    ctx.Z = t8 == 0;
                    ctx.C = t6 >= t7;
                    ctx.V = (int)((t6 ^ t7) & (t6 ^ t8)) < 0;
                    // Only a slot word of exactly 10 goes on to the pointer check. Every other
                    // nonzero value returns without a call.
                    if (!ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_802A8BC_metric_block1;
                    }
                    Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                    ctx.R0 = 33796804;
                    // Loads the word stored at 33796804, adds 1332 to it as an address, and then
                    // loads the word w found there.
                    ctx.R0 = Loads.Word(ctx.R0, 406853696);
                    ctx.R1 = 1332;
                    ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                    ctx.R0 = Loads.Word(ctx.R0, 3675511571);
                    uint t9 = ctx.R0;
                    uint t10 = 3;
                    uint t11 = t9 - t10;
                    ctx.N = (int)t11 < 0;
                    ctx.Z = t11 == 0;
                    ctx.C = t9 >= t10;
                    ctx.V = (int)((t9 ^ t10) & (t9 ^ t11)) < 0;
                    // N != V is a signed less-than test. For w = 2, 2 - 3 = -1 sets N with V
                    // clear, so it skips. A w of 4294967295 also skips because it reads as -1.
                    if (ctx.N != ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_802A8BC_metric_block1;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint t12 = ctx.R0;
                    uint t13 = 4;
                    uint t14 = t12 - t13;
                    ctx.N = (int)t14 < 0;
                    ctx.Z = t14 == 0;
                    ctx.C = t12 >= t13;
                    ctx.V = (int)((t12 ^ t13) & (t12 ^ t14)) < 0;
                    // Z or N != V means signed w <= 4. Combined with the test above, only w = 3 or
                    // w = 4 reach the value-29 call below.
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint t15 = ctx.R0;
                        uint t16 = 5;
                        uint t17 = t15 - t16;
                        ctx.N = (int)t17 < 0;
                        ctx.Z = t17 == 0;
                        ctx.C = t15 >= t16;
                        ctx.V = (int)((t15 ^ t16) & (t15 ^ t17)) < 0;
                        // For w above 4, only 5 jumps to the value-25 block. Values of 6 or more
                        // reach the epilogue with no call.
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_802A8BC_metric_block0;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_802A8BC_metric_block1;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint t18 = 29;
                    // Setting a value updates only N and Z. C and V keep what the last compare
                    // left.
                    ctx.N = (int)t18 < 0;
                    ctx.Z = t18 == 0;
                    ctx.R0 = t18;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134392059;
                    SetThankYouMailMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134392058u)) { return; }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_802A8BC_metric_block1;
                // Reached only from the w == 5 test.
                L_802A8BC_metric_block0:;
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint t19 = 25;
                    ctx.N = (int)t19 < 0;
                    ctx.Z = t19 == 0;
                    ctx.R0 = t19;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134392067;
                    SetThankYouMailMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134392066u)) { return; }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_802A8BC_metric_block1;
                }
                // Reached only when sub_80144A4 returned zero and the slot word was 0.
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint t20 = 1;
                ctx.N = (int)t20 < 0;
                ctx.Z = t20 == 0;
                ctx.R0 = t20;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134392075;
                SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134392074u)) { return; }
            }
        // Common exit for every path except an abandoned unwind.
        L_802A8BC_metric_block1:;
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the 4-byte slot so that R13 points at the saved link, then reads the link
            // and pops it.
            ctx.R13 = ctx.R13 + 4;
            uint t21 = ctx.R13;
            uint R7_3 = t21;
            ctx.R0 = Read32(R7_3, 3036722432u);
            ctx.R13 = t21 + 4;
            uint t22 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(t22, (t22 & 1u) != 0);
            // When the popped target, low bit cleared, equals the entry link, the method just
            // returns to its C# caller. Any other target is dispatched through IndirectJump.
            if ((t22 & ~1u) != R14)
            {
                // The unsigned subtraction wraps, so one compare tests a window. A target of
                // 134392000 gives 2, which is below 82, so JumpError is thrown. A target below
                // 134391998 wraps to a huge value and is passed to IndirectJump instead.
                if (((t22 & ~1u) - 134391998u) < 82u) { throw Recomp.JumpError("sub_802A8BC", 134392078u, t22); }
                Recomp.IndirectJump(ctx, t22);
            }
        }

        /// <summary>
        /// Uses the same frame and link handling as sub_802A8BC with a wider mapping. A zero result
        /// from sub_80144A4 with slot 9 calls sub_801CF14 and passes 10 or 11. Slot 10 passes 29 or
        /// 25 from the same pointed-to word check. Slot 0 passes 1. All other slot words, and any
        /// nonzero result from sub_80144A4, make no call.
        /// </summary>
        public static void sub_802A910(RecompContext ctx)
        {
            uint R14 = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint R13 = ctx.R13;
            Write32(R13 - 4, ctx.R14);
            ctx.R13 = R13 - 4;
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134392091;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134392090u)) { return; }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint t23 = ctx.R0;
            uint t24 = 0;
            uint t25 = t23 - t24;
            ctx.N = (int)t25 < 0;
            ctx.Z = t25 == 0;
            ctx.C = t23 >= t24;
            ctx.V = (int)((t23 ^ t24) & (t23 ^ t25)) < 0;
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // This is the slot word passed by address to sub_80144A4, read once it has
                // returned zero.
                ctx.R0 = Loads.Word(ctx.R13, 3490172935);
                uint t26 = ctx.R0;
                uint t27 = 9;
                uint t28 = t26 - t27;
                ctx.Z = t28 == 0;
                ctx.C = t26 >= t27;
                ctx.V = (int)((t26 ^ t27) & (t26 ^ t28)) < 0;
                // A slot word of 9 falls through to the sub_801CF14 path after this if/else.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint t29 = ctx.R0;
                    uint t30 = 9;
                    uint t31 = t29 - t30;
                    ctx.N = (int)t31 < 0;
                    ctx.Z = t31 == 0;
                    ctx.V = (int)((t29 ^ t30) & (t29 ^ t31)) < 0;
                    // With Z already known false, N == V means signed greater than 9. Those values
                    // go on to test for 10. Signed values below 9 go to the zero test instead.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint t32 = ctx.R0;
                        uint t33 = 0;
                        uint t34 = t32 - t33;
                        ctx.N = (int)t34 < 0;
                        ctx.Z = t34 == 0;
                        ctx.C = t32 >= t33;
                        ctx.V = (int)((t32 ^ t33) & (t32 ^ t34)) < 0;
                        // Among signed values below 9, only 0 leads to the value-1 call. For
                        // example, a slot word of 3 or 4294967295 makes no call.
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_802A910_metric_block2;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_802A910_metric_block3;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint t35 = ctx.R0;
                    uint t36 = 10;
                    uint t37 = t35 - t36;
                    ctx.N = (int)t37 < 0;
                    ctx.Z = t37 == 0;
                    ctx.C = t35 >= t36;
                    ctx.V = (int)((t35 ^ t36) & (t35 ^ t37)) < 0;
                    // A slot word of 10 jumps to the pointer check shared in shape with
                    // sub_802A8BC. For example, 11 returns without a call.
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_802A910_metric_block1;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_802A910_metric_block3;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint t38 = 0;
                ctx.N = (int)t38 < 0;
                ctx.Z = t38 == 0;
                // sub_801CF14 is called with R0 = 0, and its returned R0 picks the next value.
                ctx.R0 = t38;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134392123;
                sub_801CF14(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134392122u)) { return; }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so the zero test
                // looks at that byte alone. A result of 256 becomes 0 and leads to 11, while 257
                // stays nonzero and leads to 10.
                ctx.R0 = (uint)(ctx.R0 << 24);
                uint t39 = ctx.R0;
                uint t40 = 0;
                uint t41 = t39 - t40;
                ctx.Z = t41 == 0;
                ctx.C = t39 >= t40;
                ctx.V = (int)((t39 ^ t40) & (t39 ^ t41)) < 0;
                // A zero low byte skips to the value-11 call.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint t42 = 10;
                    ctx.N = (int)t42 < 0;
                    ctx.Z = t42 == 0;
                    ctx.R0 = t42;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134392135;
                    SetThankYouMailMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134392134u)) { return; }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_802A910_metric_block3;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint t43 = 11;
                ctx.N = (int)t43 < 0;
                ctx.Z = t43 == 0;
                ctx.R0 = t43;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134392143;
                SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134392142u)) { return; }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_802A910_metric_block3;
            L_802A910_metric_block1:;
                Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                ctx.R0 = 33796804;
                ctx.R0 = Loads.Word(ctx.R0, 406853696);
                ctx.R1 = 1332;
                ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                ctx.R0 = Loads.Word(ctx.R0, 3675511571);
                uint t44 = ctx.R0;
                uint t45 = 3;
                uint t46 = t44 - t45;
                ctx.N = (int)t46 < 0;
                ctx.Z = t46 == 0;
                ctx.C = t44 >= t45;
                ctx.V = (int)((t44 ^ t45) & (t44 ^ t46)) < 0;
                if (ctx.N != ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_802A910_metric_block3;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint t47 = ctx.R0;
                uint t48 = 4;
                uint t49 = t47 - t48;
                ctx.N = (int)t49 < 0;
                ctx.Z = t49 == 0;
                ctx.C = t47 >= t48;
                ctx.V = (int)((t47 ^ t48) & (t47 ^ t49)) < 0;
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint t50 = ctx.R0;
                    uint t51 = 5;
                    uint t52 = t50 - t51;
                    ctx.N = (int)t52 < 0;
                    ctx.Z = t52 == 0;
                    ctx.C = t50 >= t51;
                    ctx.V = (int)((t50 ^ t51) & (t50 ^ t52)) < 0;
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_802A910_metric_block0;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_802A910_metric_block3;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint t53 = 29;
                ctx.N = (int)t53 < 0;
                ctx.Z = t53 == 0;
                ctx.R0 = t53;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134392183;
                SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134392182u)) { return; }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_802A910_metric_block3;
            L_802A910_metric_block0:;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint t54 = 25;
                ctx.N = (int)t54 < 0;
                ctx.Z = t54 == 0;
                ctx.R0 = t54;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134392191;
                SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134392190u)) { return; }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_802A910_metric_block3;
            // Reached only from the slot-word-zero test.
            L_802A910_metric_block2:;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint t55 = 1;
                ctx.N = (int)t55 < 0;
                ctx.Z = t55 == 0;
                ctx.R0 = t55;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134392199;
                SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134392198u)) { return; }
            }
        // Common exit, identical in shape to sub_802A8BC's epilogue.
        L_802A910_metric_block3:;
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint t56 = ctx.R13;
            uint R7_7 = t56;
            ctx.R0 = Read32(R7_7, 3036722432u);
            ctx.R13 = t56 + 4;
            uint t57 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(t57, (t57 & 1u) != 0);
            if ((t57 & ~1u) != R14)
            {
                // Uses the same wrapped window test, starting at 134392082 and spanning 122
                // values.
                if (((t57 & ~1u) - 134392082u) < 122u) { throw Recomp.JumpError("sub_802A910", 134392202u, t57); }
                Recomp.IndirectJump(ctx, t57);
            }
        }

        /// <summary>
        /// Reserves the slot and passes its address to sub_80144A4 like the other two routines, but
        /// never reads the slot back. A zero result passes 8 to SetThankYouMailMenuState, and a
        /// nonzero result calls nothing.
        /// </summary>
        public static void sub_802A98C(RecompContext ctx)
        {
            uint R14 = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint R13 = ctx.R13;
            Write32(R13 - 4, ctx.R14);
            ctx.R13 = R13 - 4;
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134392215;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134392214u)) { return; }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint t58 = ctx.R0;
            uint t59 = 0;
            uint t60 = t58 - t59;
            ctx.N = (int)t60 < 0;
            ctx.Z = t60 == 0;
            ctx.C = t58 >= t59;
            ctx.V = (int)((t58 ^ t59) & (t58 ^ t60)) < 0;
            // Any nonzero R0 skips straight to the epilogue.
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint t61 = 8;
                ctx.N = (int)t61 < 0;
                ctx.Z = t61 == 0;
                ctx.R0 = t61;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134392225;
                SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134392224u)) { return; }
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The slot is released before the saved link is popped, as in the other two routines.
            ctx.R13 = ctx.R13 + 4;
            uint t62 = ctx.R13;
            uint R7_11 = t62;
            ctx.R0 = Read32(R7_11, 0u);
            ctx.R13 = t62 + 4;
            uint t63 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(t63, (t63 & 1u) != 0);
            if ((t63 & ~1u) != R14)
            {
                // Uses the same wrapped window test, starting at 134392206 and spanning 24 values.
                if (((t63 & ~1u) - 134392206u) < 24u) { throw Recomp.JumpError("sub_802A98C", 134392228u, t63); }
                Recomp.IndirectJump(ctx, t63);
            }
        }
    }
}
