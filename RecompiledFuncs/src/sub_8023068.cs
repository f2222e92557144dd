/*
 * Four routines that run translated Thumb code against the emulated register file in
 * RecompContext, charging fetch and memory cycles to Scheduler as they go. Each routine follows
 * the same pattern: save R14 on the emulated stack, call other translated routines, branch on the
 * value they leave in R0, then pop the saved return address and compare it with the caller's link.
 * sub_8023068 builds a one-word local slot, has helpers fill it, and chooses among follow-up calls
 * from its value. The other three each call one routine and act on its result, or on a value read
 * through the pointer stored at 33796756.
 */
using System;
using AGBModern;
using LibRecomp;
using Memory = AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Zeroes a stack slot, runs sub_801A6E8 and two sub_8012FD8 calls on offsets from the
        /// pointer stored at 33796756, and may let sub_8013114 write the slot. It then dispatches
        /// on the slot. On 2 it calls ShiftItemsDownFrom, then either sub_8022924(1) or the
        /// sub_8099690/sub_801A928/sub_8022924(20) sequence, depending on the filled slot count. On
        /// 1 or 3 it calls sub_8022924(1). Any other value does nothing.
        /// </summary>
        public static void sub_8023068(RecompContext ctx) {
            // Captures the caller's link with bit 0 cleared so the popped return address can be
            // compared with it at the end; bit 0 only marks Thumb state and is not part of the
            // address.
            uint lookupTarget = ctx.R14 & ~1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            // Pending scheduler events are serviced only here at entry, once the entry fetch cost
            // has been added; calls made later rely on their own entry checks.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }

            /* push {r4, r14} */
            {
                // The push stores R4 at the lower address and R14 four bytes above it, the order
                // the pops at the end read them back; SP moves only after both writes.
                uint at_sp = ctx.R13;
                uint val = at_sp - 8;
                Memory.Write32(val, ctx.R4);
                Memory.Write32(val + 4, ctx.R14);

                Scheduler.Cycles -= CPUTiming.SequentialSaving(val, 2);
                ctx.R13 = at_sp - 8;
            }

            /* sub sp, #4 */
            ctx.R13 = ctx.R13 - 4;

            /* mov r0, #0; str r0, [sp, #0] */
            {
                // Writing 0 into the reserved slot gives it a defined value before the dispatch
                // below; a slot still holding 0 matches none of the cases 1, 2 or 3.
                uint src = 0;
                ctx.N = (int)(src) < 0;
                ctx.Z = src == 0;
                ctx.R0 = src;

                Memory.Write32(ctx.R13, src);
            }

            /* bl 0x801a6e8 */
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link written before each call is odd to mark Thumb state, and the TryResumeAt
            // value on the next line is that link minus one; keep the pair consistent if either
            // changes.
            ctx.R14 = 134361205;
            sub_801A6E8(ctx);
            // If a call ends while an unwind is in progress and resuming here is refused, the
            // routine returns at once, skipping its remaining calls and the stack restore.
            if (IsUnwinding && !TryResumeAt(134361204)) return;

            /* ldr r4, =0x203B294; ldr r0, [r4]; add r0, #84 */
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R4 holds this fixed address for the rest of the routine, so each later ldr r0, [r4]
            // re-reads the current pointer stored there rather than a copy taken earlier.
            ctx.R4 = 33796756;
            ctx.R0 = Word(ctx.R4, 4159698927);
            {
                uint rn_val = ctx.R0;
                uint rm = 84;
                uint src = rn_val + rm;
                ctx.N = (int)(src) < 0;
                ctx.Z = src == 0;
                ctx.C = src < rn_val;
                // Signed overflow is set when both operands have the same sign and the sum's sign
                // differs: the XOR terms are negative only when the result's top bit differs from
                // both inputs.
                ctx.V = (int)((rn_val ^ src) & (rm ^ src)) < 0;
                ctx.R0 = src;
            }

            /* bl 0x8012fd8 */
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134361215;
            sub_8012FD8(ctx);
            if (IsUnwinding && !TryResumeAt(134361214)) return;

            /* ldr r0, [r4]; add r0, #164 */
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The pointer is read again after sub_8012FD8 returns, not reused from before the
            // call.
            ctx.R0 = Word(ctx.R4, 4159698927);
            {
                uint rn_val = ctx.R0;
                uint rm = 164;
                uint src = rn_val + rm;
                ctx.N = (int)(src) < 0;
                ctx.Z = src == 0;
                ctx.C = src < rn_val;
                ctx.V = (int)((rn_val ^ src) & (rm ^ src)) < 0;
                ctx.R0 = src;
            }

            /* bl 0x8012fd8 */
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134361223;
            sub_8012FD8(ctx);
            if (IsUnwinding && !TryResumeAt(134361222)) return;

            /* lsl r0, r0, #24 */
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of sub_8012FD8's result, so Z means that
            // byte was zero; for example 0x100 becomes 0 and the else branch runs.
            ctx.R0 <<= 24;
            {
                uint src = ctx.R0;
                ctx.Z = src == 0;
            }

            /* bne */
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                /* ldr r0, [r4]; add r0, #164 */
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // This path runs only when the low byte tested above was zero; it passes the same
                // +164 offset to sub_8013114.
                ctx.R0 = Word(ctx.R4, 1181304425);
                {
                    uint rn_val = ctx.R0;
                    uint rm = 164;
                    uint src = rn_val + rm;
                    ctx.N = (int)(src) < 0;
                    ctx.Z = src == 0;
                    ctx.C = src < rn_val;
                    ctx.V = (int)((rn_val ^ src) & (rm ^ src)) < 0;
                    ctx.R0 = src;
                }

                /* add r1, sp, #0 */
                ctx.R1 = ctx.R13;

                /* bl 0x8013114 */
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134361239;
                // R1 was set to SP, the address of the local slot, so sub_8013114 can write the
                // value that the dispatch below reads back.
                sub_8013114(ctx);
                if (IsUnwinding && !TryResumeAt(134361238)) return;
            }

            /* ldr r0, [sp, #0] */
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Whichever path ran above, the dispatch reads the slot from memory, not a register,
            // so it sees whatever sub_8013114 stored there.
            ctx.R0 = Word(ctx.R13, 3490566157);

            /* cmp r0, #2 */
            {
                uint rn_val = ctx.R0;
                uint rm = 2;
                uint src = rn_val - rm;
                ctx.N = (int)(src) < 0;
                ctx.Z = src == 0;
                // For a subtraction, C means no borrow, which is unsigned rn_val >= rm; for R0 =
                // 1, 1 - 2 wraps to 0xFFFFFFFF and C is false.
                ctx.C = rn_val >= rm;
                ctx.V = (int)((rn_val ^ rm) & (rn_val ^ src)) < 0;
            }

            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                /* ldr r0, [r4]; ldr r0, [r0, #76] */
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                ctx.R0 = Word(ctx.R4, 4033802350);
                // Two dependent loads: first the pointer stored at 33796756, then the word 76
                // bytes into the structure it points to, which becomes ShiftItemsDownFrom's R0.
                ctx.R0 = Word(ctx.R0 + 76, 4171036828);

                /* bl 0x8006b60 */
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134361281;
                ShiftItemsDownFrom(ctx);
                if (IsUnwinding && !TryResumeAt(134361280)) return;

                /* bl 0x80066c8 */
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134361285;
                // Its R0 result picks the branch: nonzero leads to sub_8022924(1), zero to the
                // three-call sequence in the else branch.
                GetNumberOfFilledInventorySlots(ctx);
                if (IsUnwinding && !TryResumeAt(134361284)) return;

                /* cmp r0, #0 */
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint rn_val = ctx.R0;
                    uint rm = 0;
                    uint src = rn_val - rm;
                    ctx.Z = src == 0;
                    ctx.C = rn_val >= rm;
                    ctx.V = (int)((rn_val ^ rm) & (rn_val ^ src)) < 0;
                }

                /* bne */
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    /* mov r0, #1 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint src = 1;
                        ctx.N = (int)(src) < 0;
                        ctx.Z = src == 0;
                        ctx.R0 = src;
                    }

                    /* bl 0x8022924 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134361313;
                    // Last call of the nonzero branch; control then falls through to the shared
                    // stack restore at the end.
                    sub_8022924(ctx);
                    if (IsUnwinding && !TryResumeAt(134361312)) return;
                }
                else {
                    /* mov r0, #0 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint src = 0;
                        ctx.N = (int)(src) < 0;
                        ctx.Z = src == 0;
                        ctx.R0 = src;
                    }

                    /* bl 0x8099690 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134361295;
                    // When the count is zero, sub_8099690 is called with 0, then sub_801A928, then
                    // sub_8022924 with 20 instead of 1.
                    sub_8099690(ctx);
                    if (IsUnwinding && !TryResumeAt(134361294)) return;

                    /* bl 0x801a928 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134361299;
                    sub_801A928(ctx);
                    if (IsUnwinding && !TryResumeAt(134361298)) return;

                    /* mov r0, #20 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint src = 20;
                        ctx.N = (int)(src) < 0;
                        ctx.Z = src == 0;
                        ctx.R0 = src;
                    }

                    /* bl 0x8022924 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134361305;
                    sub_8022924(ctx);
                    if (IsUnwinding && !TryResumeAt(134361304)) return;

                    /* b */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            else {
                /* cmp r0, #2 */
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint rn_val = ctx.R0;
                    uint rm = 2;
                    uint src = rn_val - rm;
                    ctx.N = (int)(src) < 0;
                    ctx.Z = src == 0;
                    ctx.V = (int)((rn_val ^ rm) & (rn_val ^ src)) < 0;
                }

                // The separate bgt and beq tests of the original both lead to the same call with
                // R0 = 1, so the flag records which case matched and that call is emitted once
                // below.
                bool callWithOne;

                /* bgt */
                if (!ctx.Z && ctx.N == ctx.V) {
                    // bgt is taken when Z is clear and N equals V, a signed greater-than; for R0 =
                    // 3, 3 - 2 = 1 gives Z = N = V = false, so it is taken. For R0 = 0, the result
                    // 0xFFFFFFFE sets N while V stays clear, so it is not.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    /* cmp r0, #3 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint rn_val = ctx.R0;
                        uint rm = 3;
                        uint src = rn_val - rm;
                        ctx.N = (int)(src) < 0;
                        ctx.Z = src == 0;
                        ctx.C = rn_val >= rm;
                        ctx.V = (int)((rn_val ^ rm) & (rn_val ^ src)) < 0;
                    }

                    /* bne */
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Slot values above 2 other than 3, such as 4, lead to no call.
                        callWithOne = false;
                    }
                    else {
                        callWithOne = true;
                    }
                }
                else {
                    /* cmp r0, #1 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Reached for signed values below 2, since 2 itself took the beq branch
                        // earlier; only 1 leads to the call, while 0 and negative values do
                        // nothing.
                        uint rn_val = ctx.R0;
                        uint rm = 1;
                        uint src = rn_val - rm;
                        ctx.N = (int)(src) < 0;
                        ctx.Z = src == 0;
                        ctx.C = rn_val >= rm;
                        ctx.V = (int)((rn_val ^ rm) & (rn_val ^ src)) < 0;
                    }

                    /* beq */
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        callWithOne = true;
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        callWithOne = false;
                    }
                }

                // Shared call for slot values 1 and 3; both paths charge their own branch cycles
                // before reaching here.
                if (callWithOne) {
                    /* mov r0, #1 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint src = 1;
                        ctx.N = (int)(src) < 0;
                        ctx.Z = src == 0;
                        ctx.R0 = src;
                    }

                    /* bl 0x8022924 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134361271;
                    sub_8022924(ctx);
                    if (IsUnwinding && !TryResumeAt(134361270)) return;

                    /* b */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            /* add sp, #4 */
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the local slot before the pops, so SP points at the saved R4 pushed at
            // entry.
            ctx.R13 = ctx.R13 + 4;

            /* pop {r4} */
            uint at_sp_6 = ctx.R13;
            uint popped_4 = at_sp_6;
            // Restores the caller's R4, which held the fixed address during the routine.
            ctx.R4 = Memory.Read32(popped_4, 1191200512);
            ctx.R13 = at_sp_6 + 4;

            /* pop {r0} */
            uint popped_5 = ctx.R13;
            uint popped_6 = popped_5;
            // The saved link is popped into R0, so on return R0 holds the return address and not
            // any result from the calls above.
            ctx.R0 = Memory.Read32(popped_6, 3036722432);
            ctx.R13 = popped_5 + 4;
            // The popped value keeps its Thumb bit for JumpCycles; only the comparisons below
            // clear bit 0.
            uint newPC = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(newPC, (newPC & 1) > 0);
            // The common case: the stored return address still matches the caller's link, so the
            // routine returns normally to its C# caller.
            if ((newPC & ~1u) != lookupTarget) {
                // Unsigned subtraction makes this a single range test: addresses below 134361194
                // wrap to large values and fail, so only the 126 addresses starting there throw
                // JumpError.
                if ((newPC & ~1u) - 134361194 < 126) {
                    throw JumpError("sub_8023068", 134361318, newPC);
                }
                // A return address that differs from the link and lies outside that range is
                // handed to IndirectJump with the full value, Thumb bit included.
                IndirectJump(ctx, newPC);
            }
        }

        /// <summary>
        /// Calls sub_801B410 and, when it returns 2 or 3, calls FreeItemDescriptionWindow and then
        /// sub_8022924(1); any other result goes straight to the return.
        /// </summary>
        public static void sub_80230E8(RecompContext ctx) {
            uint lookupTarget = ctx.R14 & ~1u;

            /* push {r14} */
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                uint val = ctx.R13 - 4;
                Memory.Write32(val, ctx.R14);
                ctx.R13 = val;
            }

            /* bl 0x801b410 */
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134361327;
            sub_801B410(ctx);
            if (IsUnwinding && !TryResumeAt(134361326)) return;

            /* cmp r0, #1 */
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint rn_val = ctx.R0;
                uint rm = 1;
                uint src = rn_val - rm;
                ctx.N = (int)(src) < 0;
                ctx.Z = src == 0;
                ctx.C = rn_val >= rm;
                ctx.V = (int)((rn_val ^ rm) & (rn_val ^ src)) < 0;
            }

            /* bls 0x8023100 */
            if (!ctx.C || ctx.Z) {
                // bls tests unsigned lower-or-same (C clear or Z set): results 0 and 1 take this
                // path, and so does nothing else.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Second bound: only values above 1 reach here, and bhi skips for those above
                    // 3, so only 2 and 3 get the calls; for example 4 gives C set and Z clear, and
                    // is skipped.
                    uint rn_val = ctx.R0;
                    uint rm = 3;
                    uint src = rn_val - rm;
                    ctx.N = (int)(src) < 0;
                    ctx.Z = src == 0;
                    ctx.C = rn_val >= rm;
                    ctx.V = (int)((rn_val ^ rm) & (rn_val ^ src)) < 0;
                }

                /* bhi 0x8023100 */
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134361339;
                    // R0 from sub_801B410 is not reloaded before this call, so it receives the
                    // value just compared, 2 or 3.
                    FreeItemDescriptionWindow(ctx);
                    if (IsUnwinding && !TryResumeAt(134361338)) return;

                    /* mov r0, #1 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint src = 1;
                        ctx.N = (int)(src) < 0;
                        ctx.Z = src == 0;
                        ctx.R0 = src;
                    }

                    /* bl 0x8022924 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134361345;
                    sub_8022924(ctx);
                    if (IsUnwinding && !TryResumeAt(134361344)) return;
                }
            }

            /* pop {r0} */
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Only R14 was pushed, so a single pop restores SP to its value at entry.
            uint at_sp = ctx.R13;
            uint popped = at_sp;
            ctx.R0 = Memory.Read32(popped, 3036722432);
            ctx.R13 = at_sp + 4;
            uint newPC = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(newPC, (newPC & 1) > 0);
            if ((newPC & ~1u) != lookupTarget) {
                // Same single-compare range test as in sub_8023068, here over the 26 addresses
                // starting at 134361322.
                if ((newPC & ~1u) - 134361322 < 26) {
                    throw JumpError("sub_80230E8", 134361346, newPC);
                }
                IndirectJump(ctx, newPC);
            }
        }

        /// <summary>
        /// Same structure as sub_80230E8, with sub_801B00C deciding and sub_801B048 called on
        /// results 2 or 3 before sub_8022924(1).
        /// </summary>
        public static void sub_8023104(RecompContext ctx) {
            uint lookupTarget = ctx.R14 & ~1u;

            /* push {r14} */
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                uint val = ctx.R13 - 4;
                Memory.Write32(val, ctx.R14);
                ctx.R13 = val;
            }

            /* bl 0x801b00c */
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134361355;
            sub_801B00C(ctx);
            if (IsUnwinding && !TryResumeAt(134361354)) return;

            /* cmp r0, #1 */
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint rn_val = ctx.R0;
                uint rm = 1;
                uint src = rn_val - rm;
                ctx.N = (int)(src) < 0;
                ctx.Z = src == 0;
                ctx.C = rn_val >= rm;
                ctx.V = (int)((rn_val ^ rm) & (rn_val ^ src)) < 0;
            }

            /* bls 0x802311c */
            if (!ctx.C || ctx.Z) {
                // Results 0 and 1 skip both calls; unsigned comparison means a negative result,
                // read as a large unsigned value, is rejected by the bhi test instead.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint rn_val = ctx.R0;
                    uint rm = 3;
                    uint src = rn_val - rm;
                    ctx.N = (int)(src) < 0;
                    ctx.Z = src == 0;
                    ctx.C = rn_val >= rm;
                    ctx.V = (int)((rn_val ^ rm) & (rn_val ^ src)) < 0;
                }

                /* bhi 0x802311c */
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    /* bl 0x801b048 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134361367;
                    // Receives the 2 or 3 still in R0 from sub_801B00C.
                    sub_801B048(ctx);
                    if (IsUnwinding && !TryResumeAt(134361366)) return;

                    /* mov r0, #1 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint src = 1;
                        ctx.N = (int)(src) < 0;
                        ctx.Z = src == 0;
                        ctx.R0 = src;
                    }

                    /* bl 0x8022924 */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134361373;
                    sub_8022924(ctx);
                    if (IsUnwinding && !TryResumeAt(134361372)) return;
                }
            }

            /* pop {r0} */
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint at_sp = ctx.R13;
            uint popped = at_sp;
            ctx.R0 = Memory.Read32(popped, 3036722432);
            ctx.R13 = at_sp + 4;
            uint newPC = ctx.R0;
            // Jump timing depends on the target and its Thumb bit, charged before the link
            // comparison decides how to return.
            Scheduler.Cycles += CPUTiming.JumpCycles(newPC, (newPC & 1) > 0);
            if ((newPC & ~1u) != lookupTarget) {
                if ((newPC & ~1u) - 134361350 < 26) {
                    throw JumpError("sub_8023104", 134361374, newPC);
                }
                IndirectJump(ctx, newPC);
            }
        }

        /// <summary>
        /// Gives sub_80144A4 the address of a one-word stack slot in R0. When it returns 0, the
        /// word 4 bytes into the structure pointed to from 33796756 is passed to sub_8022924; the
        /// slot itself is not read afterwards.
        /// </summary>
        public static void sub_8023120(RecompContext ctx) {
            uint lookupTarget = ctx.R14 & ~1u;

            /* push {r14} */
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                uint val = ctx.R13 - 4;
                Memory.Write32(val, ctx.R14);
                ctx.R13 = val;
            }

            /* sub sp, #4 */
            ctx.R13 = ctx.R13 - 4;

            /* mov r0, sp */
            ctx.R0 = ctx.R13;

            /* bl 0x80144a4 */
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R0 is the reserved slot's address, so sub_80144A4 may store a word there; it lives
            // only until add sp, #4 below.
            ctx.R14 = 134361387;
            sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(134361386)) return;

            /* cmp r0, #0 */
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint rn_val = ctx.R0;
                uint rm = 0;
                uint src = rn_val - rm;
                ctx.N = (int)(src) < 0;
                ctx.Z = src == 0;
                ctx.C = rn_val >= rm;
                ctx.V = (int)((rn_val ^ rm) & (rn_val ^ src)) < 0;
            }

            /* bne 0x8023138 */
            if (!ctx.Z) {
                // Any nonzero result skips the call and goes directly to the stack restore.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                /* ldr r0, =0x203B294 */
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                // Loads the fixed address, then the pointer stored there, then the word 4 bytes
                // past it; that word becomes sub_8022924's argument.
                ctx.R0 = 33796756;

                /* ldr r0, [r0] */
                ctx.R0 = Word(ctx.R0, 4160747519);

                /* ldr r0, [r0 + 4] */
                ctx.R0 = Word(ctx.R0 + 4, 4227267574);

                /* bl 0x8022924 */
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134361401;
                sub_8022924(ctx);
                if (IsUnwinding && !TryResumeAt(134361400)) return;
            }

            /* add sp, #4 */
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Frees the slot so SP points at the saved R14 for the pop.
            ctx.R13 = ctx.R13 + 4;

            /* pop {r0} */
            uint at_sp_4 = ctx.R13;
            uint popped_1 = at_sp_4;
            ctx.R0 = Memory.Read32(popped_1, 0);
            ctx.R13 = at_sp_4 + 4;
            uint newPC = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(newPC, (newPC & 1) > 0);
            if ((newPC & ~1u) != lookupTarget) {
                // Same single-compare range test as the other routines, over the 34 addresses
                // starting at 134361378.
                if ((newPC & ~1u) - 134361378 < 34) {
                    throw JumpError("sub_8023120", 134361404, newPC);
                }
                IndirectJump(ctx, newPC);
            }
        }
    }
}
