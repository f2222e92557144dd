/*
 * Keeps an object's bounding box inside a structure addressed by R0. The words at offsets 292,
 * 296, 300 and 304 hold its low x, low y, high x and high y edges, offsets 12 and 16 an x and y
 * extent, offsets 20 and 24 the distances from a point to the edges, and offsets 40 to 52 a
 * minimum and maximum corner. TryMoveRelative_80AC720 shifts the box by a delta and clamps it into
 * those bounds, then asks GetObjectCollision_80AC5F4 whether the result is free and writes it back
 * only on a zero answer; the other methods set or read the same fields. Every method works on a
 * RecompContext: R0 to R5 carry arguments and results, and R13 is a stack pointer into emulated
 * memory. Each adds its cost to Scheduler.Cycles, may run pending events on entry, and ends by
 * comparing the address it returns to with the R14 it was entered with.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the object in R0 and a pointer in R1 to a signed (dx, dy) word pair. R0 comes back
        /// as the collision check's nonzero result when it reports a hit; otherwise it is 1 if any
        /// edge met a bound and 0 if none did. The object's edges change only when the collision
        /// check returns zero.
        /// </summary>
        public static void TryMoveRelative_80AC720(RecompContext ctx) {
            // Bit 0 is masked off here and on the final jump target, so the two compare equal
            // whatever state that bit is in.
            var __savedLr = ctx.R14 & 4294967294U;
            Scheduler.Cycles += 8 + CPUTiming.ROMFetch(12, 5, 10, 3, 5);
            // Pending scheduler events run before any register or memory work of this method.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Saves R4, R5 and R14 in three words below the stack pointer. R13 then drops by 12
            // for them and by a further 16 for a four-word scratch rectangle at R13+0 to R13+12.
            var ea = ctx.R13 - 12U;
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(ea + 4U, ctx.R5);
            Memory.Write32(ea + 8U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
            ctx.R13 -= 12U;
            ctx.R13 -= 16U;
            // R4 keeps the object pointer across the call below, since R0 is reused for every
            // intermediate value.
            ctx.R4 = ctx.R0;
            ctx.R2 = 146U;
            // 146 << 1 = 292, the offset of the low x edge; every field offset above 255 is built
            // with this shift form.
            ctx.R2 = (uint)(ctx.R2 << 1);
            ctx.R0 = ctx.R4 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 411048064U);
            // R2 keeps dx so it can be added again to the high x edge; the load of dy into R1 is
            // likewise reused for the high y edge.
            ctx.R2 = Loads.Word(ctx.R1, 2415955968U);
            ctx.R0 += ctx.R2;
            // The scratch rectangle receives the moved edges in the order low x, low y, high x,
            // high y at R13+0, +4, +8 and +12.
            Memory.Write32(ctx.R13 + 0U, ctx.R0);
            ctx.R3 = 148U;
            ctx.R3 = (uint)(ctx.R3 << 1);
            ctx.R0 = ctx.R4 + ctx.R3;
            ctx.R0 = Loads.Word(ctx.R0, 406853696U);
            ctx.R1 = Loads.Word(ctx.R1 + 4U, 2416021505U);
            ctx.R0 += ctx.R1;
            Memory.Write32(ctx.R13 + 4U, ctx.R0);
            // 296 + 4 = 300, the high x edge.
            ctx.R3 += 4U;
            ctx.R0 = ctx.R4 + ctx.R3;
            ctx.R0 = Loads.Word(ctx.R0, 2416087042U);
            ctx.R0 += ctx.R2;
            Memory.Write32(ctx.R13 + 8U, ctx.R0);
            ctx.R2 = 152U;
            ctx.R2 = (uint)(ctx.R2 << 1);
            ctx.R0 = ctx.R4 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 2835523842U);
            ctx.R0 += ctx.R1;
            // R1 and then R2 point at the scratch high x word, so R2+4 later addresses the scratch
            // high y word.
            ctx.R1 = ctx.R13 + 8U;
            Memory.Write32(ctx.R1 + 4U, ctx.R0);
            // R5 records whether any axis met a bound and becomes the return value when the
            // collision check passes.
            ctx.R5 = 0U;
            // Minimum x, as stored at offset 40 by CallbackObjectSetPositionBounds.
            ctx.R3 = Loads.Word(ctx.R4 + 40U, 470424586U);
            ctx.R0 = Loads.Word(ctx.R13, 1117274776U);
            ctx.R2 = ctx.R1;
            // cmp: src=(uint)ctx.R0, lhs=(uint)ctx.R0, rhs=(uint)ctx.R3 ; signed (int)ctx.R0 < (int)ctx.R3
            {
                // Only N and V are set; N == V afterwards means the signed low x edge is at least
                // the minimum. Example: low x -5 against minimum 0 gives 0xFFFFFFFB, so N is set,
                // V is clear, and the else branch clamps.
                var __a = unchecked((uint)ctx.R0);
                var __b = unchecked((uint)ctx.R3);
                var __r = unchecked(__a - __b);
                ctx.N = (__r & 0x80000000U) != 0U;
                ctx.V = ((__a ^ __b) & (__a ^ __r) & 0x80000000U) != 0U;
            }
            // Low x is not below the minimum, so the high x edge is tested against the maximum at
            // offset 48.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R1 = Loads.Word(ctx.R4 + 48U, 1116226184U);
                ctx.R0 = Loads.Word(ctx.R13 + 8U, 3674528516U);
                // cmp: src=ctx.R0, lhs=(uint)ctx.R0, rhs=(uint)ctx.R1 ; signed (int)ctx.R0 < (int)ctx.R1
                {
                    var __a = unchecked((uint)ctx.R0);
                    var __b = unchecked((uint)ctx.R1);
                    var __r = unchecked(__a - __b);
                    ctx.N = (__r & 0x80000000U) != 0U;
                    ctx.V = ((__a ^ __b) & (__a ^ __r) & 0x80000000U) != 0U;
                }
                // A high x strictly below the maximum needs no change. A high x equal to the
                // maximum takes the else branch, rewrites the same value and still sets R5.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
                    // Low x becomes the maximum minus the x extent at offset 12, keeping the
                    // width. For example, maximum 240 and extent 16 give edges 224 and 240.
                    ctx.R0 = Loads.Word(ctx.R4 + 12U, 2415955968U);
                    ctx.R0 = ctx.R1 - ctx.R0;
                    Memory.Write32(ctx.R13, ctx.R0);
                    Memory.Write32(ctx.R13 + 8U, ctx.R1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 1U;
                }
            } else {
                // Low x below the minimum: the box is moved to start at the minimum, high x
                // becomes minimum plus the extent at offset 12, and the maximum test is skipped
                // for this axis.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 2, 2, 1, 0);
                Memory.Write32(ctx.R13, ctx.R3);
                ctx.R0 = Loads.Word(ctx.R4 + 12U, 2416087042U);
                ctx.R0 = ctx.R3 + ctx.R0;
                Memory.Write32(ctx.R13 + 8U, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 1U;
            }
            // The y axis repeats both tests with the minimum at offset 44, the maximum at 52 and
            // the extent at 16, writing the scratch words at R13+4 and R13+12.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4 + 44U, 1116226184U);
            ctx.R0 = Loads.Word(ctx.R13 + 4U, 3657751044U);
            // cmp: src=(uint)ctx.R0, lhs=(uint)ctx.R0, rhs=(uint)ctx.R1 ; signed (int)ctx.R0 < (int)ctx.R1
            {
                var __a = unchecked((uint)ctx.R0);
                var __b = unchecked((uint)ctx.R1);
                var __r = unchecked(__a - __b);
                ctx.N = (__r & 0x80000000U) != 0U;
                ctx.V = ((__a ^ __b) & (__a ^ __r) & 0x80000000U) != 0U;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R1 = Loads.Word(ctx.R4 + 52U, 1116226184U);
                ctx.R0 = Loads.Word(ctx.R2 + 4U, 3674528516U);
                // cmp: src=ctx.R0, lhs=(uint)ctx.R0, rhs=(uint)ctx.R1 ; signed (int)ctx.R0 < (int)ctx.R1
                {
                    var __a = unchecked((uint)ctx.R0);
                    var __b = unchecked((uint)ctx.R1);
                    var __r = unchecked(__a - __b);
                    ctx.N = (__r & 0x80000000U) != 0U;
                    ctx.V = ((__a ^ __b) & (__a ^ __r) & 0x80000000U) != 0U;
                }
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R4 + 16U, 2416021505U);
                    ctx.R0 = ctx.R1 - ctx.R0;
                    Memory.Write32(ctx.R13 + 4U, ctx.R0);
                    Memory.Write32(ctx.R2 + 4U, ctx.R1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 1U;
                }
            } else {
                // Low y below the minimum: the box starts at the minimum y, and its high y becomes
                // minimum plus the extent at offset 16.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 2, 2, 1, 0);
                Memory.Write32(ctx.R13 + 4U, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R4 + 16U, 1615880272U);
                ctx.R0 = ctx.R1 + ctx.R0;
                Memory.Write32(ctx.R2 + 4U, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 1U;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                // Adding zero copies the object pointer into R0 and sets flags as the emulated
                // instruction does; the call replaces those flags before anything reads them.
                var __a = unchecked((uint)ctx.R4);
                var __b = unchecked(0U);
                var __r = unchecked(__a + __b);
                ctx.N = (__r & 0x80000000U) != 0U;
                ctx.Z = __r == 0U;
                ctx.C = __r < __a;
                ctx.V = ((__a ^ __r) & (__b ^ __r) & 0x80000000U) != 0U;
                ctx.R0 = __r;
            }
            // R1 passes the scratch rectangle to the collision check.
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the address this method continues at, so the callee's return
            // comparison matches and control comes back to this C# frame.
            ctx.R14 = 134924207U;
            Funcs.GetObjectCollision_80AC5F4(ctx);
            // During an unwind that Recomp.TryResumeAt does not resume here, the method returns at
            // once, with R13 still below the saved registers and the scratch rectangle.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134924206U)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp: src=ctx.R0, lhs=(uint)ctx.R0, rhs=0U ; signed (int)ctx.R0 < 0
            {
                var __a = unchecked((uint)ctx.R0);
                var __b = unchecked(0U);
                var __r = unchecked(__a - __b);
                ctx.N = (__r & 0x80000000U) != 0U;
                ctx.V = ((__a ^ __b) & (__a ^ __r) & 0x80000000U) != 0U;
                ctx.Z = __r == 0U;
                ctx.C = __a >= __b;
            }
            // A nonzero result rejects the moved box: the object keeps its old edges and R0 is
            // returned as the callee left it.
            if (ctx.Z == false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // A zero result commits the scratch rectangle as two word pairs: low x and low y
                // go to offsets 292 and 296, and high x and high y go to 300 and 304.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 0, 2, 6, 2);
                ctx.R3 = 146U;
                ctx.R3 = (uint)(ctx.R3 << 1);
                ctx.R2 = ctx.R4 + ctx.R3;
                ctx.R0 = Loads.Word(ctx.R13, 1611685904U);
                ctx.R1 = Loads.Word(ctx.R13 + 4U, 1615945809U);
                Memory.Write32(ctx.R2, ctx.R0);
                Memory.Write32(ctx.R2 + 4U, ctx.R1);
                ctx.R0 = 150U;
                ctx.R0 = (uint)(ctx.R0 << 1);
                ctx.R2 = ctx.R4 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R13 + 8U, 1611685904U);
                ctx.R1 = Loads.Word(ctx.R13 + 12U, 1615945809U);
                Memory.Write32(ctx.R2, ctx.R0);
                Memory.Write32(ctx.R2 + 4U, ctx.R1);
                // cmp: src=ctx.R5, lhs=(uint)ctx.R5, rhs=0U ; signed (int)ctx.R5 == 0
                {
                    var __a = unchecked((uint)ctx.R5);
                    var __b = unchecked(0U);
                    var __r = unchecked(__a - __b);
                    ctx.V = ((__a ^ __b) & (__a ^ __r) & 0x80000000U) != 0U;
                    ctx.Z = __r == 0U;
                    ctx.C = __a >= __b;
                }
                // The return value becomes 1 when an axis met a bound and 0 otherwise, with N and
                // Z updated to match.
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1U;
                    // mov_flags: src=ctx.R0, dst=ctx.R0, kind=LogicalFlags, lhs=unset, rhs=unset
                    {
                        var __src = ctx.R0;
                        ctx.N = (__src & 0x80000000U) != 0U;
                        ctx.Z = __src == 0U;
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0U;
                    // mov_flags: src=ctx.R0, dst=ctx.R0, kind=LogicalFlags, lhs=unset, rhs=unset
                    {
                        var __src = ctx.R0;
                        ctx.N = (__src & 0x80000000U) != 0U;
                        ctx.Z = __src == 0U;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the scratch rectangle and restores R4 and R5. It then pops the saved return
            // address into R1, leaving R13 at its value on entry.
            ctx.R13 += 16U;
            var __sp30 = ctx.R13;
            uint __lrSlot30;
            ctx.R4 = Memory.Read32(__sp30, 1191724808U);
            ctx.R5 = Memory.Read32(__sp30 + 4U, 1191724808U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp30, 2);
            ctx.R13 = __sp30 + 8U;
            __lrSlot30 = ctx.R13;
            ctx.R1 = Memory.Read32(__lrSlot30, 553918724U);
            ctx.R13 = __lrSlot30 + 4U;
            var __jt25 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(__jt25, (__jt25 & 1U) != 0U);
            if ((__jt25 & ~1U) != __savedLr) {
                // The subtraction is unsigned, so a target below the range start wraps to a large
                // value and falls through to Recomp.IndirectJump rather than throwing.
                if ((__jt25 & ~1U) - 134924066U < 190U) {
                    throw Recomp.JumpError("TryMoveRelative_80AC720", 134924254U, __jt25);
                }
                Recomp.IndirectJump(ctx, __jt25);
            }
        }
        /// <summary>
        /// Returns in R0 the signed 16-bit value at offset 4 of the object in R0, sign-extended, so
        /// 0xFFFF becomes 0xFFFFFFFF.
        /// </summary>
        public static void CallbackObjectGetIndex(RecompContext ctx) {
            var __savedLr = ctx.R14 & 4294967294U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // The offset sits in R1 because the emulated load adds two registers, so R1 is left
            // holding 4.
            ctx.R1 = 4U;
            // mov_flags: src=ctx.R1, dst=ctx.R1, kind=LogicalFlags, lhs=unset, rhs=unset
            {
                var __src = ctx.R1;
                ctx.N = (__src & 0x80000000U) != 0U;
                ctx.Z = __src == 0U;
            }
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0U);
            var __jt26 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(__jt26, (__jt26 & 1U) != 0U);
            if ((__jt26 & ~1U) != __savedLr) {
                if ((__jt26 & ~1U) - 134924258U < 4U) {
                    throw Recomp.JumpError("CallbackObjectGetIndex", 134924260U, __jt26);
                }
                Recomp.IndirectJump(ctx, __jt26);
            }
        }
        /// <summary>
        /// Copies the extents at offsets 12 and 16 of the object in R0 into the word pair at R1. R2
        /// and R3 are overwritten, and no result register is set.
        /// </summary>
        public static void CallbackObjectGetSize(RecompContext ctx) {
            var __savedLr = ctx.R14 & 4294967294U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R2 = Loads.Word(ctx.R0 + 12U, 1611292682U);
            ctx.R3 = Loads.Word(ctx.R0 + 16U, 1615552587U);
            Memory.Write32(ctx.R1, ctx.R2);
            Memory.Write32(ctx.R1 + 4U, ctx.R3);
            var __jt27 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(__jt27, (__jt27 & 1U) != 0U);
            if ((__jt27 & ~1U) != __savedLr) {
                if ((__jt27 & ~1U) - 134924266U < 8U) {
                    throw Recomp.JumpError("CallbackObjectGetSize", 134924272U, __jt27);
                }
                Recomp.IndirectJump(ctx, __jt27);
            }
        }
        /// <summary>
        /// Places the box around a point. R0 is the object, and R1 is either a pointer to an (x, y)
        /// word pair or zero, in which case the position stored at offsets 32 and 36 is used.
        /// </summary>
        public static void CallbackObjectSetHitboxPos(RecompContext ctx) {
            var __savedLr = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var ea = ctx.R13 - 8U;
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(ea + 4U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 2);
            ctx.R13 -= 8U;
            // R3 and R4 hold the object and the point so that R0 to R2 serve as scratch for
            // offsets and loads.
            ctx.R3 = ctx.R0;
            ctx.R4 = ctx.R1;
            // cmp: src=ctx.R4, lhs=ctx.R4, rhs=0U ; signed (int)ctx.R4 == 0
            ctx.Z = ctx.R4 == 0U;
            if (ctx.Z == false) {
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 4, 8, 2, 4);
                ctx.R0 = 146U;
                ctx.R0 = (uint)(ctx.R0 << 1);
                // Each edge is the point coordinate minus or plus the word at offset 20 for x or
                // 24 for y. With x 100 and 8 at offset 20, the x edges become 92 and 108.
                ctx.R2 = ctx.R3 + ctx.R0;
                ctx.R1 = Loads.Word(ctx.R4, 436738568U);
                ctx.R0 = Loads.Word(ctx.R3 + 20U, 1611685904U);
                ctx.R0 = ctx.R1 - ctx.R0;
                Memory.Write32(ctx.R2, ctx.R0);
                ctx.R0 = 150U;
                ctx.R0 = (uint)(ctx.R0 << 1);
                ctx.R2 = ctx.R3 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R3 + 20U, 1611751441U);
                ctx.R1 = ctx.R1 + ctx.R0;
                Memory.Write32(ctx.R2, ctx.R1);
                ctx.R0 = 148U;
                ctx.R0 = (uint)(ctx.R0 << 1);
                ctx.R2 = ctx.R3 + ctx.R0;
                ctx.R1 = Loads.Word(ctx.R4 + 4U, 436738568U);
                ctx.R0 = Loads.Word(ctx.R3 + 24U, 1611685904U);
                ctx.R0 = ctx.R1 - ctx.R0;
                Memory.Write32(ctx.R2, ctx.R0);
                ctx.R0 = 152U;
                ctx.R0 = (uint)(ctx.R0 << 1);
                ctx.R2 = ctx.R3 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R3 + 24U, 1611751441U);
                {
                    // Only this last addition updates the flags, and nothing below reads them.
                    var __a = unchecked((uint)ctx.R1);
                    var __b = unchecked((uint)ctx.R0);
                    var __r = unchecked(__a + __b);
                    ctx.N = (__r & 0x80000000U) != 0U;
                    ctx.V = ((__a ^ __r) & (__b ^ __r) & 0x80000000U) != 0U;
                    ctx.Z = __r == 0U;
                    ctx.C = __r < __a;
                    ctx.R1 = __r;
                }
                Memory.Write32(ctx.R2, ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // With no point given, the same four edges are built from the words at offsets 32
                // and 36 instead.
                Scheduler.Cycles += 10 + CPUTiming.ROMFetch(17, 5, 11, 5, 6);
                ctx.R0 = 146U;
                ctx.R0 = (uint)(ctx.R0 << 1);
                ctx.R2 = ctx.R3 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R3 + 32U, 440408640U);
                ctx.R1 = Loads.Word(ctx.R3 + 20U, 1611685904U);
                ctx.R0 = ctx.R0 - ctx.R1;
                Memory.Write32(ctx.R2, ctx.R0);
                ctx.R0 = 150U;
                ctx.R0 = (uint)(ctx.R0 << 1);
                ctx.R2 = ctx.R3 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R3 + 32U, 406853696U);
                ctx.R1 = Loads.Word(ctx.R3 + 20U, 1611685904U);
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R2, ctx.R0);
                ctx.R0 = 148U;
                ctx.R0 = (uint)(ctx.R0 << 1);
                ctx.R2 = ctx.R3 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R3 + 36U, 440408640U);
                ctx.R1 = Loads.Word(ctx.R3 + 24U, 1611685904U);
                ctx.R0 = ctx.R0 - ctx.R1;
                Memory.Write32(ctx.R2, ctx.R0);
                ctx.R0 = 152U;
                ctx.R0 = (uint)(ctx.R0 << 1);
                ctx.R2 = ctx.R3 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R3 + 36U, 406853696U);
                ctx.R1 = Loads.Word(ctx.R3 + 24U, 1611685904U);
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R2, ctx.R0);
                ctx.R2 = 154U;
                ctx.R2 = (uint)(ctx.R2 << 1);
                // R1 addresses offset 308 and R0 offset 312 (308 + 4); both receive R4, which is
                // zero on this path.
                ctx.R1 = ctx.R3 + ctx.R2;
                ctx.R2 = (uint)(ctx.R2 + 4U);
                ctx.R0 = ctx.R3 + ctx.R2;
                Memory.Write32(ctx.R0, ctx.R4);
                Memory.Write32(ctx.R1, ctx.R4);
                ctx.R0 = 144U;
                ctx.R0 = (uint)(ctx.R0 << 1);
                ctx.R2 = ctx.R3 + ctx.R0;
                ctx.R1 = 0U;
                // The bytes at offsets 288 and 28 are compared as signed values. When they differ,
                // the byte at offset 316 is set to 1; in either case the byte at offset 28 is then
                // copied to offset 288.
                ctx.R1 = unchecked((uint)(sbyte)Memory.Read8(ctx.R2 + ctx.R1, 1444435480U));
                ctx.R0 = 28U;
                ctx.R0 = unchecked((uint)(sbyte)Memory.Read8(ctx.R3 + ctx.R0, 3489976324U));
                {
                    var __a = unchecked((uint)ctx.R1);
                    var __b = unchecked((uint)ctx.R0);
                    var __r = unchecked(__a - __b);
                    ctx.N = (__r & 0x80000000U) != 0U;
                    ctx.V = ((__a ^ __b) & (__a ^ __r) & 0x80000000U) != 0U;
                    ctx.Z = __r == 0U;
                    ctx.C = __a >= __b;
                }
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
                    ctx.R0 = 158U;
                    ctx.R0 = (uint)(ctx.R0 << 1);
                    {
                        var __a = unchecked((uint)ctx.R3);
                        var __b = unchecked((uint)ctx.R0);
                        var __r = unchecked(__a + __b);
                        ctx.C = __r < __a;
                        ctx.V = ((__a ^ __r) & (__b ^ __r) & 0x80000000U) != 0U;
                        ctx.R1 = __r;
                    }
                    ctx.R0 = 1U;
                    // mov_flags: src=ctx.R0, dst=ctx.R0, kind=LogicalFlags, lhs=unset, rhs=unset
                    {
                        var __src = ctx.R0;
                        ctx.N = (__src & 0x80000000U) != 0U;
                        ctx.Z = __src == 0U;
                    }
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                // This reload is unsigned, but only its low 8 bits are stored, so the result
                // matches the signed read used in the comparison.
                ctx.R0 = Memory.Read8(ctx.R3 + 28U, 3155213328U);
                Memory.Write8(ctx.R2, (byte)ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var __sp31 = ctx.R13;
            uint __lrSlot31;
            ctx.R4 = Memory.Read32(__sp31, 1191200512U);
            ctx.R13 = __sp31 + 4U;
            __lrSlot31 = ctx.R13;
            // The return address is popped into R0, so R0 carries no result back from this method.
            ctx.R0 = Memory.Read32(__lrSlot31, 3037771024U);
            ctx.R13 = __lrSlot31 + 4U;
            var __jt28 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(__jt28, (__jt28 & 1U) != 0U);
            if ((__jt28 & ~1U) != __savedLr) {
                if ((__jt28 & ~1U) - 134924278U < 170U) {
                    throw Recomp.JumpError("CallbackObjectSetHitboxPos", 134924446U, __jt28);
                }
                Recomp.IndirectJump(ctx, __jt28);
            }
        }
        /// <summary>
        /// Stores the pair at R1 into offsets 40 and 44 as the minimum x and y, and the pair at R2
        /// into 48 and 52 as the maximum; TryMoveRelative_80AC720 clamps against these.
        /// </summary>
        public static void CallbackObjectSetPositionBounds(RecompContext ctx) {
            var __savedLr = ctx.R14 & 4294967294U;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(0, 1, 1, 10, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var ea = ctx.R13 - 8U;
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(ea + 4U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 2);
            ctx.R13 -= 8U;
            ctx.R3 = Loads.Word(ctx.R1, 1652777603U);
            ctx.R4 = Loads.Word(ctx.R1 + 4U, 1657037508U);
            Memory.Write32(ctx.R0 + 40U, ctx.R3);
            Memory.Write32(ctx.R0 + 44U, ctx.R4);
            ctx.R1 = Loads.Word(ctx.R2, 1661035265U);
            ctx.R2 = Loads.Word(ctx.R2 + 4U, 1665295170U);
            Memory.Write32(ctx.R0 + 48U, ctx.R1);
            Memory.Write32(ctx.R0 + 52U, ctx.R2);
            var __sp32 = ctx.R13;
            uint __lrSlot32;
            ctx.R4 = Memory.Read32(__sp32, 1191200512U);
            ctx.R13 = __sp32 + 4U;
            __lrSlot32 = ctx.R13;
            // As in CallbackObjectSetHitboxPos, R0 ends holding the popped return address.
            ctx.R0 = Memory.Read32(__lrSlot32, 469965827U);
            ctx.R13 = __lrSlot32 + 4U;
            var __jt29 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(__jt29, (__jt29 & 1U) != 0U);
            if ((__jt29 & ~1U) != __savedLr) {
                if ((__jt29 & ~1U) - 134924450U < 22U) {
                    throw Recomp.JumpError("CallbackObjectSetPositionBounds", 134924470U, __jt29);
                }
                Recomp.IndirectJump(ctx, __jt29);
            }
        }
        /// <summary>
        /// Writes into the pair at R1 the low x edge plus the word at offset 20 and the low y edge
        /// plus the word at offset 24. While those offsets are unchanged, this gives back the point
        /// last passed to CallbackObjectSetHitboxPos: the earlier example yields 92 + 8 = 100.
        /// </summary>
        public static void CallbackObjectGetHitboxCenter(RecompContext ctx) {
            var __savedLr = ctx.R14 & 4294967294U;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 4, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R3 = ctx.R0;
            ctx.R2 = 146U;
            ctx.R2 = (uint)(ctx.R2 << 1);
            ctx.R0 = ctx.R3 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 411048064U);
            ctx.R2 = Loads.Word(ctx.R3 + 20U, 1611161608U);
            ctx.R0 = ctx.R0 + ctx.R2;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R2 = 148U;
            ctx.R2 = (uint)(ctx.R2 << 1);
            ctx.R0 = ctx.R3 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 411048064U);
            ctx.R2 = Loads.Word(ctx.R3 + 24U, 1615355976U);
            {
                var __a = unchecked((uint)ctx.R0);
                var __b = unchecked((uint)ctx.R2);
                var __r = unchecked(__a + __b);
                ctx.N = (__r & 0x80000000U) != 0U;
                ctx.V = ((__a ^ __r) & (__b ^ __r) & 0x80000000U) != 0U;
                ctx.Z = __r == 0U;
                ctx.C = __r < __a;
                ctx.R0 = __r;
            }
            Memory.Write32(ctx.R1 + 4U, ctx.R0);
            var __jt30 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(__jt30, (__jt30 & 1U) != 0U);
            if ((__jt30 & ~1U) != __savedLr) {
                if ((__jt30 & ~1U) - 134924474U < 30U) {
                    throw Recomp.JumpError("CallbackObjectGetHitboxCenter", 134924502U, __jt30);
                }
                Recomp.IndirectJump(ctx, __jt30);
            }
        }
        /// <summary>
        /// Passes R0 and R1 unchanged to TryMoveObjectRelative_80AC6AC and returns its R0, saving
        /// and restoring only the return address around the call.
        /// </summary>
        public static void CallbackObjectMoveReal(RecompContext ctx) {
            var __savedLr = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var ea = ctx.R13;
            ea -= 4U;
            Memory.Write32(ea, ctx.R14);
            ctx.R13 -= 4U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 points at this method's continuation so the callee returns here through an
            // ordinary C# return.
            ctx.R14 = 134924511U;
            Funcs.TryMoveObjectRelative_80AC6AC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134924510U)) {
                return;
            }
            uint __lrSlot33;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            __lrSlot33 = ctx.R13;
            // The saved address is popped into R1 rather than R0 so the callee's result in R0
            // survives.
            ctx.R1 = Memory.Read32(__lrSlot33, 0U);
            ctx.R13 = __lrSlot33 + 4U;
            var __jt31 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(__jt31, (__jt31 & 1U) != 0U);
            if ((__jt31 & ~1U) != __savedLr) {
                if ((__jt31 & ~1U) - 134924506U < 8U) {
                    throw Recomp.JumpError("CallbackObjectMoveReal", 134924512U, __jt31);
                }
                Recomp.IndirectJump(ctx, __jt31);
            }
        }
    }
}
