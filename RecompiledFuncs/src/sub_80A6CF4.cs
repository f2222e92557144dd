/*
 * Scores up to 22 twelve-byte slots in a table whose base pointer is read from address 50338684,
 * then calls sub_80A69FC on chosen objects and returns 1 or 0 in R0. The signed halfword at the R0
 * argument becomes the threshold in R9, and sub_809D248 first fills two reference words at sp+88
 * and sp+92. The first loop writes a distance into each active object's word at +124, collects
 * object pointers in a stack array, sums their halfwords at +72 into R10, and remembers the
 * farthest object whose halfword meets the threshold. If the sum reaches the threshold, either
 * that remembered object or else the farthest remaining objects, one per round, go to sub_80A69FC
 * until the table shows a run of threshold-many slots whose first word is zero.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Follows the Thumb register convention on ctx: the argument arrives in R0, the result
        /// leaves in R0, R4-R10 are restored before exit, and control returns through the link
        /// register saved on entry.
        /// </summary>
        public static void sub_80A6CF4(RecompContext ctx) {
            // Caller's return address with the Thumb bit cleared. The exit path compares the
            // popped target against it to tell a plain return from a jump elsewhere.
            var thumbBase = ctx.R14 & ~1u;
            ref var Cycles = ref Scheduler.Cycles;
            // Cycles are charged for each run of instruction fetches. Whenever the counter reaches
            // the scheduler's next event, pending events are serviced before continuing, and each
            // loop head below repeats this check.
            Cycles += 1 + CPUTiming.ROMFetch(12, 3, 4, 1, 1);
                if (Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var __sp = ctx.R13;
            var b = __sp - 20u;
            Memory.Write32(b + 0, (uint)ctx.R4);
            Memory.Write32(b + 4, (uint)ctx.R5);
            Memory.Write32(b + 8, (uint)ctx.R6);
            Memory.Write32(b + 12, (uint)ctx.R7);
            Memory.Write32(b + 16, (uint)ctx.R14);
            __sp = b;
            Cycles -= CPUTiming.SequentialSaving(__sp, 5);
            ctx.R13 = b;
            // Thumb pushes only low registers and LR, so R8-R10 are first copied into R5-R7 and
            // then pushed as a second three-word block.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;

            __sp = ctx.R13;
            var b2 = __sp - 12u;
            Memory.Write32(b2 + 0, (uint)ctx.R5);
            Memory.Write32(b2 + 4, (uint)ctx.R6);
            Memory.Write32(b2 + 8, (uint)ctx.R7);
            __sp = b2;
            Cycles -= CPUTiming.SequentialSaving(__sp, 3);
            ctx.R13 = b2;
            // 104-byte frame. sp+0..87 holds up to 22 object pointers (22*4 = 88), sp+88 and sp+92
            // receive the two words from sub_809D248, sp+96 holds the remembered array index, and
            // sp+100 holds that entry's distance.
            ctx.R13 = ctx.R13 - 104u;
            // R8 counts the pointers collected so far. R9 is the threshold, taken as the signed
            // halfword at R0+0. R10 accumulates the halfwords read at object+72.
            ctx.R1 = 0x0u;
            ctx.R8 = ctx.R1;
            ctx.R1 = 0x0u;
            ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 570434048u);
            ctx.R9 = ctx.R2;
            ctx.R2 = 0x0u;
            ctx.R10 = ctx.R2;
            ctx.R0 = 0x1u;
            ctx.R0 = 0x0u - ctx.R0;
            Memory.Write32(ctx.R13 + 96u, ctx.R0);
            Memory.Write32(ctx.R13 + 100u, ctx.R0);
            // R0 = sp+88, computed as an add of zero that also sets flags, is the output pointer
            // handed to sub_809D248.
            ctx.R4 = ctx.R13 + 88u;
            var t0 = ctx.R4;
            var t1 = 0x0u;
            var t2 = t0 + t1;
            ctx.N = (t2 >> 31 & 1) != 0;
            ctx.Z = t2 == 0;
            ctx.C = t2 < t0;
            ctx.V = (((t0 ^ t2) & (t1 ^ t2)) >> 31 & 1) != 0;
            ctx.R0 = t2;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address carries bit 0 set for Thumb. After the call, if the runtime is
            // unwinding and cannot resume at the same address with bit 0 cleared, this method
            // returns at once without running the rest.
            ctx.R14 = 134901023;
            Funcs.sub_809D248(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134901022u)) return;
            Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R7 = 0x0u;
            // R3 is the table base loaded from the fixed address. R12 = 0x80 << 6 = 0x2000 is a
            // single-bit mask. R4 is the append cursor into the pointer array, starting at sp+0.
            ctx.R0 = 50338684u;
            ctx.R3 = LibRecomp.Loads.Word(ctx.R0, 25756041u);
            ctx.R1 = 0x80u;
            ctx.R1 <<= 6;
            ctx.R12 = ctx.R1;
            ctx.R4 = ctx.R13;
            while (true) {
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R3, 3510686016u);
                var t4 = ctx.R0 - 1u;
                ctx.Z = t4 == 0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                    // The object pointer sits at slot+8. Objects whose halfword at +80 has the
                    // 0x2000 bit set are skipped.
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R3 + 8u, 810561616u);
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 80u;
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 1074282504u);
                    ctx.R0 = ctx.R12;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    var t7 = ctx.R0;
                    ctx.Z = t7 == 0;
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // Objects whose word at +124 is negative are skipped. N == V after
                        // subtracting zero means the value is at least 0.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 124u, 3677739829u);
                        var t10 = ctx.R0;
                        var t11 = 0x0u;
                        var t12 = t10 - t11;
                        ctx.N = (t12 >> 31 & 1) != 0;
                        ctx.V = (((t10 ^ t11) & (t10 ^ t12)) >> 31 & 1) != 0;
                        if (ctx.N != ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // The word at +116 is reduced by an arithmetic shift right by 8.
                            // Adding 255 first when it is negative makes the shift round toward
                            // zero: -300 becomes -45, which shifts to -1 instead of the -2 that
                            // -300 >> 8 gives. R5 becomes that result minus the word at sp+88.
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R2 + 116u, 3657488896u);
                            var t15 = ctx.R1;
                            var t16 = 0x0u;
                            var t17 = t15 - t16;
                            ctx.N = (t17 >> 31 & 1) != 0;
                            ctx.V = (((t15 ^ t16) & (t15 ^ t17)) >> 31 & 1) != 0;
                            if (ctx.N == ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R1 = ctx.R1 + 255u;
                            }
                            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                            ctx.R1 = (uint)((int)ctx.R1 >> 8);
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 88u, 1871802257u);
                            ctx.R5 = ctx.R1 - ctx.R0;
                            // The same rounding is applied to the word at +120, and the word at
                            // sp+92 is subtracted, leaving the result in R6.
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R2 + 120u, 3657488896u);
                            var t20 = ctx.R1;
                            var t21 = 0x0u;
                            var t22 = t20 - t21;
                            ctx.N = (t22 >> 31 & 1) != 0;
                            ctx.V = (((t20 ^ t21) & (t20 ^ t22)) >> 31 & 1) != 0;
                            if (ctx.N == ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R1 = ctx.R1 + 255u;
                            }
                            Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R1 = (uint)((int)ctx.R1 >> 8);
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 92u, 470686734u);
                            ctx.R1 = ctx.R1 - ctx.R0;
                            ctx.R6 = ctx.R1;
                            var t26 = ctx.R1;
                            var t27 = 0x0u;
                            var t28 = t26 - t27;
                            ctx.N = (t28 >> 31 & 1) != 0;
                            ctx.Z = t28 == 0;
                            ctx.V = (((t26 ^ t27) & (t26 ^ t28)) >> 31 & 1) != 0;
                            // R0 = 40 + |R6|. When R6 <= 0 it is computed as 40 - R6, otherwise as
                            // R6 + 40. For example, R6 = -7 gives 47 and R6 = 5 gives 45.
                            if (ctx.Z || ctx.N != ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R0 = 40u;
                                ctx.R0 = ctx.R0 - ctx.R6;
                            } else {
                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R6;
                                ctx.R0 = ctx.R0 + 40u;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                            // Stores the provisional distance. The branches below raise it to |R5|
                            // when that is strictly larger, so +124 ends as max(40 + |R6|, |R5|).
                            // For example, R5 = -60 and R6 = 5 store 45, then 60.
                            Memory.Write32(ctx.R2 + 124u, (uint)ctx.R0);
                            var t31 = ctx.R5;
                            var t32 = 0x0u;
                            var t33 = t31 - t32;
                            ctx.N = (t33 >> 31 & 1) != 0;
                            ctx.Z = t33 == 0;
                            ctx.V = (((t31 ^ t32) & (t31 ^ t33)) >> 31 & 1) != 0;
                            // When R5 <= 0 its negation is compared with the stored value;
                            // otherwise R5 itself is. Only a strictly greater magnitude overwrites
                            // +124.
                            if (ctx.Z || ctx.N != ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R1 = 0x0u - ctx.R5;
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 124u, 3707821312u);
                                var t37 = ctx.R1;
                                var t38 = ctx.R0;
                                var t39 = t37 - t38;
                                ctx.N = (t39 >> 31 & 1) != 0;
                                ctx.Z = t39 == 0;
                                ctx.V = (((t37 ^ t38) & (t37 ^ t39)) >> 31 & 1) != 0;
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    Memory.Write32(ctx.R2 + 124u, (uint)ctx.R1);
                                }
                            } else {
                                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 124u, 3708214534u);
                                var t34 = ctx.R5;
                                var t35 = ctx.R0;
                                var t36 = t34 - t35;
                                ctx.N = (t36 >> 31 & 1) != 0;
                                ctx.Z = t36 == 0;
                                ctx.V = (((t34 ^ t35) & (t34 ^ t36)) >> 31 & 1) != 0;
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                                    Memory.Write32(ctx.R2 + 124u, (uint)ctx.R5);
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                            ctx.R0 = ctx.R2;
                            ctx.R0 = ctx.R0 + 72u;
                            ctx.R1 = 0x0u;
                            // The signed halfword at object+72 is added to R10. If it is at least
                            // R9, the object becomes a candidate. It replaces the remembered one
                            // only when its distance is strictly greater than sp+100, so on ties
                            // the earlier object stays. The index saved is R8, the position this
                            // object is about to take in the array.
                            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 1162364232u);
                            ctx.R10 = ctx.R10 + ctx.R0;
                            var t43 = ctx.R0;
                            var t44 = ctx.R9;
                            var t45 = t43 - t44;
                            ctx.N = (t45 >> 31 & 1) != 0;
                            ctx.V = (((t43 ^ t44) & (t43 ^ t45)) >> 31 & 1) != 0;
                            if (ctx.N != ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 124u, 1115767425u);
                                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 100u, 3657619970u);
                                var t46 = ctx.R1;
                                var t47 = ctx.R0;
                                var t48 = t46 - t47;
                                ctx.N = (t48 >> 31 & 1) != 0;
                                ctx.V = (((t46 ^ t47) & (t46 ^ t48)) >> 31 & 1) != 0;
                                if (ctx.N == ctx.V) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 1, 0);
                                    ctx.R1 = ctx.R8;
                                    Memory.Write32(ctx.R13 + 96u, (uint)ctx.R1);
                                    Memory.Write32(ctx.R13 + 100u, (uint)ctx.R0);
                                }
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                            var t51 = ctx.R4;
                            // Appends the object pointer at the cursor, advances the cursor by 4
                            // and increments R8, so array position n lives at sp + 4n and matches
                            // the index kept at sp+96.
                            Memory.Write32(t51, ctx.R2);
                            ctx.R4 = t51 + 4u;
                            ctx.R2 = 0x1u;
                            ctx.R8 = ctx.R8 + ctx.R2;
                        }
                    }
                }
                // R7 is incremented and then sign-extended from 16 bits by a left shift of 16
                // followed by an arithmetic right shift of 16, keeping it a halfword-sized
                // counter.
                Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = ctx.R7 + 1u;
                ctx.R0 <<= 16;
                ctx.R7 = (uint)((int)ctx.R0 >> 16);
                ctx.R3 = ctx.R3 + 12u;
                var t52 = ctx.R7;
                var t53 = 0x15u;
                var t54 = t52 - t53;
                ctx.N = (t54 >> 31 & 1) != 0;
                ctx.Z = t54 == 0;
                ctx.V = (((t52 ^ t53) & (t52 ^ t54)) >> 31 & 1) != 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var t55 = ctx.R10;
            var t56 = ctx.R9;
            var t57 = t55 - t56;
            ctx.N = (t57 >> 31 & 1) != 0;
            ctx.C = t55 >= t56;
            ctx.V = (((t55 ^ t56) & (t55 ^ t57)) >> 31 & 1) != 0;
            if (ctx.N != ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // If an index was remembered (sp+96 >= 0), the pointer at sp + index*4 is loaded
                // (index 3 reads sp+12) and passed to sub_80A69FC, and the method returns 1.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 96u, 3674659590u);
                var t58 = ctx.R0;
                var t59 = 0x0u;
                var t60 = t58 - t59;
                ctx.N = (t60 >> 31 & 1) != 0;
                ctx.V = (((t58 ^ t59) & (t58 ^ t60)) >> 31 & 1) != 0;
                if (ctx.N != ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                    var t61 = ctx.R0 << 2;
                    ctx.N = (t61 >> 31 & 1) != 0;
                    ctx.Z = t61 == 0;
                    ctx.C = (ctx.R0 >> 30 & 1) != 0;
                    ctx.R0 = t61;
                    ctx.R0 = ctx.R0 + ctx.R13;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4262788628u);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134901205;
                    Funcs.sub_80A69FC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134901204u)) return;
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x1u;
                    ctx.N = (ctx.R0 >> 31 & 1) != 0;
                    ctx.Z = ctx.R0 == 0;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L15;
                }
                // No remembered candidate: if no objects were collected (R8 <= 0) the result is 0,
                // otherwise the selection loop below runs.
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R8;
                var t64 = ctx.R1;
                var t65 = 0x0u;
                var t66 = t64 - t65;
                ctx.N = (t66 >> 31 & 1) != 0;
                ctx.Z = t66 == 0;
                ctx.C = t64 >= t65;
                ctx.V = (((t64 ^ t65) & (t64 ^ t66)) >> 31 & 1) != 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Each round picks the collected object with the largest word at +124, calls
                    // sub_80A69FC on it, removes it from the array and rescans the table. The loop
                    // stops on a qualifying run (returns 1) or when the array is empty (returns
                    // 0).
                    while (true) {
                        Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
                        if (Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // R5 (best index) and R3 (best value) both start at -1. R6, the run
                        // counter used in the later scan, is reset each round, and R7 = R8 - 1 is
                        // the count after removal.
                        ctx.R5 = 0x1u;
                        ctx.R5 = 0x0u - ctx.R5;
                        ctx.R3 = ctx.R5;
                        ctx.R6 = 0x0u;
                        ctx.R7 = ctx.R8;
                        var t68 = ctx.R7 - 1u;
                        ctx.R7 = t68;
                        ctx.R2 = ctx.R8;
                        var t69 = ctx.R2;
                        var t70 = 0x0u;
                        var t71 = t69 - t70;
                        ctx.N = (t71 >> 31 & 1) != 0;
                        ctx.Z = t71 == 0;
                        ctx.V = (((t69 ^ t70) & (t69 ^ t71)) >> 31 & 1) != 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            var t72 = ctx.R13;
                            ctx.R2 = t72;
                            ctx.R1 = ctx.R8;
                            // R1 counts down from R8 while R2 walks the array, so the current
                            // index is R8 - R1, starting at 0. The +124 word is re-read through
                            // each pointer every round, and the strict less-than keeps the first
                            // of equal maxima.
                            while (true) {
                                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                                if (Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 1115898499u);
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 124u, 3657554433u);
                                var t79 = ctx.R3;
                                var t80 = ctx.R0;
                                var t81 = t79 - t80;
                                ctx.N = (t81 >> 31 & 1) != 0;
                                ctx.V = (((t79 ^ t80) & (t79 ^ t81)) >> 31 & 1) != 0;
                                if (ctx.N == ctx.V) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.R5 = ctx.R8 - ctx.R1;
                                    ctx.R3 = ctx.R0;
                                }
                                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R2 = ctx.R2 + 4u;
                                ctx.R1 = ctx.R1 - 1u;
                                var t82 = ctx.R1;
                                ctx.Z = t82 == 0;
                                if (ctx.Z) break;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                        // R4 = sp + R5*4 is the chosen element's array slot; for example, R5 = 2
                        // gives sp+8. The pointer stored there is handed to sub_80A69FC.
                        ctx.R0 = ctx.R5 << 2;
                        ctx.R1 = ctx.R13;
                        var t83 = ctx.R1;
                        var t84 = ctx.R0;
                        var t85 = t83 + t84;
                        ctx.N = (t85 >> 31 & 1) != 0;
                        ctx.Z = t85 == 0;
                        ctx.C = t85 < t83;
                        ctx.V = (((t83 ^ t85) & (t84 ^ t85)) >> 31 & 1) != 0;
                        ctx.R4 = t85;
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4260691444u);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134901269;
                        Funcs.sub_80A69FC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134901268u)) return;
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // The count drops to R7. If the chosen index is below the new count, later
                        // pointers slide down one word: with count 4 and index 1, the new count is
                        // 3, sp+4 takes sp+8, then sp+8 takes sp+12. Choosing the last element
                        // copies nothing.
                        ctx.R8 = ctx.R7;
                        ctx.R1 = ctx.R5;
                        var t87 = ctx.R1;
                        var t88 = ctx.R8;
                        var t89 = t87 - t88;
                        ctx.N = (t89 >> 31 & 1) != 0;
                        ctx.V = (((t87 ^ t88) & (t87 ^ t89)) >> 31 & 1) != 0;
                        if (ctx.N == ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = ctx.R4;
                            while (true) {
                                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                                if (Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 4u, 822161665u);
                                var t91 = ctx.R2;
                                Memory.Write32(t91, ctx.R0);
                                ctx.R2 = t91 + 4u;
                                ctx.R1 = ctx.R1 + 1u;
                                var t92 = ctx.R1;
                                var t93 = ctx.R8;
                                var t94 = t92 - t93;
                                ctx.N = (t94 >> 31 & 1) != 0;
                                ctx.V = (((t92 ^ t93) & (t92 ^ t94)) >> 31 & 1) != 0;
                                if (ctx.N == ctx.V) break;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Cycles += 2 + CPUTiming.ROMFetch(2, 1, 0, 1, 1);
                        // Rescans all 22 slots, re-reading the base from 50338684. R6 counts
                        // consecutive slots whose first word is zero and resets to 0 on a nonzero
                        // one. As soon as the run reaches R9, the method returns 1.
                        ctx.R1 = 0x0u;
                        ctx.R0 = 50338684u;
                        ctx.R3 = LibRecomp.Loads.Word(ctx.R0, 671098880u);
                        while (true) {
                            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            if (Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R3, 3506950407u);
                            var t97 = ctx.R0;
                            ctx.Z = t97 == 0;
                            if (!ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R6 = 0x0u;
                            } else {
                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R6 = ctx.R6 + 1u;
                                var t98 = ctx.R6;
                                var t99 = ctx.R9;
                                var t100 = t98 - t99;
                                ctx.N = (t100 >> 31 & 1) != 0;
                                ctx.C = t98 >= t99;
                                ctx.V = (((t98 ^ t99) & (t98 ^ t100)) >> 31 & 1) != 0;
                                if (ctx.N != ctx.V) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.R0 = 0x1u;
                                    ctx.N = (ctx.R0 >> 31 & 1) != 0;
                                    ctx.Z = ctx.R0 == 0;
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L15;
                                }
                            }
                            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R1 = ctx.R1 + 1u;
                            ctx.R3 = ctx.R3 + 12u;
                            var t101 = ctx.R1;
                            var t102 = 0x15u;
                            var t103 = t101 - t102;
                            ctx.N = (t103 >> 31 & 1) != 0;
                            ctx.Z = t103 == 0;
                            ctx.V = (((t101 ^ t102) & (t101 ^ t103)) >> 31 & 1) != 0;
                            if (!ctx.Z && ctx.N == ctx.V) break;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // If no such run appears, another round starts while objects remain in the
                        // array; once the count reaches 0, the loop exits to the zero result.
                        ctx.R2 = ctx.R8;
                        var t105 = ctx.R2;
                        var t106 = 0x0u;
                        var t107 = t105 - t106;
                        ctx.N = (t107 >> 31 & 1) != 0;
                        ctx.Z = t107 == 0;
                        ctx.C = t105 >= t106;
                        ctx.V = (((t105 ^ t106) & (t105 ^ t107)) >> 31 & 1) != 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                            break;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Result 0, with N and Z set as a flag-setting move of zero would leave them, shared
            // by every path that ends without success.
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            var t109 = 0x0u;
            ctx.N = (t109 >> 31 & 1) != 0;
            ctx.Z = t109 == 0;
            ctx.R0 = t109;
            // Shared exit. It releases the 104-byte frame, pops three words into R3-R5 and copies
            // them back to R8-R10, pops R4-R7, then pops the saved LR into R1 while leaving the
            // result in R0 untouched.
            L15:
            Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 104u;
            var t110 = ctx.R13;
            var t111 = t110;
            ctx.R3 = Memory.Read32(t111, 1184974497u);
            ctx.R4 = Memory.Read32(t111 + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(t111 + 8u, 1184974497u);
            Cycles -= CPUTiming.SequentialSaving(t111, 3);
            ctx.R13 = t110 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var t112 = ctx.R13;
            var t113 = t112;
            ctx.R4 = Memory.Read32(t113, 1191724808u);
            ctx.R5 = Memory.Read32(t113 + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(t113 + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(t113 + 12u, 1191724808u);
            Cycles -= CPUTiming.SequentialSaving(t113, 4);
            ctx.R13 = t112 + 16u;
            var t114 = ctx.R13;
            var t115 = t114;
            ctx.R1 = Memory.Read32(t115, 0u);
            ctx.R13 = t114 + 4u;
            uint tgt = ctx.R1;
            // Jump cycles are charged for the target, with its bit 0 passed as the Thumb
            // indicator.
            Cycles += CPUTiming.JumpCycles(tgt, (tgt & 1) != 0);
            // A target equal to the caller's return address simply returns from this method. Any
            // other target goes through IndirectJump, except one inside the 368 bytes starting at
            // 134900982, which raises JumpError naming this function and address.
            if ((tgt & ~1u) != thumbBase) {
                if ((tgt & ~1u) - 134900982u < 368u) throw LibRecomp.Recomp.JumpError("sub_80A6CF4", 134901348u, tgt);
                LibRecomp.Recomp.IndirectJump(ctx, tgt);
            }
        }
    }
}
