/*
 * Two routines share one shape and work on a shared RecompContext. Each saves R14, reserves a
 * 4-byte stack slot and passes the slot's address in R0 to sub_80144A4. It goes on only when that
 * call returns zero. It then copies the slot's word into a field reached through the pointer held
 * at address 33796784, unless the word is 1. Next it branches on the same word to choose a code,
 * which it passes in R0 to UpdateLuminousCaveState, in some cases after asking
 * LuminousCave_HasOnly1Member or GetNumberOfFilledInventorySlots. Every step adds to
 * AGBModern.Scheduler.Cycles, and both routines leave through a common exit that pops the saved
 * link value and compares it with the entry R14.
 */
using AGBModern;
using LibRecomp;

using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Uses the slot word to pick the update. A word of 2 gives code 2 and a word of 1 gives
        /// code 3. A word of 3 gives code 5 when the low byte from LuminousCave_HasOnly1Member is
        /// nonzero, and 22 when it is zero. Any other word, or a nonzero result from sub_80144A4,
        /// leaves UpdateLuminousCaveState uncalled.
        /// </summary>
        public static void sub_8024E9C(RecompContext ctx)
        {
            // Clears bit 0 so the exit compares addresses only. A popped value of 0x08001235 and
            // an entry R14 of 0x08001234 both reduce to 0x08001234 and count as a match.
            var ret = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            // Pending scheduler events run once at entry, after the first fetch's cycles are
            // counted and before any register or memory work.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                LibRecomp.Recomp.HandleEvents(ctx);
            {
                // Pushes the link register: it writes the word just below R13, then lowers R13, so
                // R13 points at the saved value.
                var __addr = ctx.R13;
                AGBModern.Memory.Write32(__addr - 4u, ctx.R14);
                ctx.R13 = __addr - 4;
            }
            // Reserves the local slot and passes its address, so sub_80144A4 can fill it and later
            // loads through R13 read that word.
            ctx.R13 -= 4u;
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The link value is the address after the call with bit 0 set; TryResumeAt receives
            // the same address with bit 0 cleared.
            ctx.R14 = 0x8024ea7u;
            sub_80144A4(ctx);
            // If an unwind is underway and TryResumeAt refuses this address, the method returns at
            // once and runs none of the remaining steps.
            if (IsUnwinding && !TryResumeAt(0x08024ea6u)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                // Comparing with 0 always sets C and always clears V, so only Z, and N for the
                // sign bit, carry information here.
                uint lhs = ctx.R0, rhs = 0u; var res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // A nonzero result skips everything up to L2: no field store and no state update.
            if (!ctx.Z)
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // R13 now points at the reserved slot, so this reads the word sub_80144A4 left
                // there.
                ctx.R1 = Word(ctx.R13, 0xd002d002u);
                {
                    // Only Z is recomputed; N, C and V keep the earlier values, and the branch
                    // below reads only Z.
                    uint lhs = ctx.R1, rhs = 1u; var res = lhs - rhs;
                    ctx.Z = res == 0u;
                }
                if (ctx.Z)
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    // Any slot word other than 1 is copied to offset 40 of the pointer held at
                    // 33796784; a word of 1 leaves that field as it was.
                    AGBModern.Scheduler.Cycles += 2 + ROMFetch(1, 1, 0, 2, 1);
                    ctx.R0 = 33796784u;
                    ctx.R0 = Word(ctx.R0, 0x98009800u);
                    AGBModern.Memory.Write32(ctx.R0 + (40u), ctx.R1);
                }
                AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // The slot is read again because the store path above overwrote R0.
                ctx.R0 = Word(ctx.R13, 0xd016d016u);
                {
                    uint lhs = ctx.R0, rhs = 2u; var res = lhs - rhs;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // A word equal to 2 bypasses the nested tests and reaches the code-2 update.
                if (ctx.Z)
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R0, rhs = 2u; var res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    // Taken when the word is signed-greater than 2. For 3, res is 1 with N and V
                    // clear, so it is taken. For 0xFFFFFFFF, N is set and V is clear, so the path
                    // falls to the equal-1 test, which fails, and control reaches L2.
                    if (!ctx.Z && ctx.N == ctx.V)
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R0, rhs = 1u; var res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        // A word of exactly 1 jumps to L1, which sends code 3.
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                        // A word signed-below 2 other than 1 (0, negatives) exits with no update.
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R0, rhs = 3u; var res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    // Words above 3 exit without an update; only 3 goes on.
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8024ed5u;
                    LuminousCave_HasOnly1Member(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08024ed4u)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the returned value. A return
                    // of 0x101 becomes 0x01000000, which is nonzero, while 0x100 becomes 0 and
                    // takes the code-22 path.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint lhs = ctx.R0, rhs = 0u; var res = lhs - rhs;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.Z)
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        {
                            // Sets N and Z from the constant as a move-immediate would, leaving C
                            // and V untouched.
                            var __value = 5u;
                            ctx.N = (int)__value < 0;
                            ctx.Z = __value == 0;
                            ctx.R0 = __value;
                        }
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8024ee1u;
                        UpdateLuminousCaveState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x08024ee0u)) return;
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    // Reached only when the low byte tested above is zero.
                    AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    {
                        var __value = 22u;
                        ctx.N = (int)__value < 0;
                        ctx.Z = __value == 0;
                        ctx.R0 = __value;
                    }
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8024ee9u;
                    UpdateLuminousCaveState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08024ee8u)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    var __value = 2u;
                    ctx.N = (int)__value < 0;
                    ctx.Z = __value == 0;
                    ctx.R0 = __value;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8024ef1u;
                UpdateLuminousCaveState(ctx);
                if (IsUnwinding && !TryResumeAt(0x08024ef0u)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            // Reached only from the equal-1 test; after the update it falls through the block's
            // end into L2.
            L1:
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    var __value = 3u;
                    ctx.N = (int)__value < 0;
                    ctx.Z = __value == 0;
                    ctx.R0 = __value;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8024ef9u;
                UpdateLuminousCaveState(ctx);
                if (IsUnwinding && !TryResumeAt(0x08024ef8u)) return;
            }
        // Common exit for every path: the local slot is dropped, and then the word pushed at entry
        // is popped into R0.
        L2:
            AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // Moving R13 past the slot first makes the following read hit the saved link word
            // rather than the slot.
            ctx.R13 += 4;
            {
                var __addr = ctx.R13;
                ctx.R0 = AGBModern.Memory.Read32(__addr, 0u);
                ctx.R13 = __addr + 4u;
            }
            {
                var target = ctx.R0;
                AGBModern.Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
                // A popped address equal to the entry return address ends the method normally,
                // handing control back to the C# caller.
                if ((target & ~1u) != ret)
                {
                    // A target inside this routine's own address range cannot be entered mid-body,
                    // so it throws JumpError; any other target goes to IndirectJump and the method
                    // returns.
                    if ((target & ~1u) >= 0x08024e9e && (target & ~1u) <= 0x08024efd)
                        throw LibRecomp.Recomp.JumpError("sub_8024E9C", 0x08024efcu, target);
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
        }

        /// <summary>
        /// Same frame, entry and exit as sub_8024E9C, but the copied field is at offset 44. A slot
        /// word of 4 first writes 20 to offsets 20 and 24 of the same pointed-to structure and then
        /// sends code 17. A word of 1 sends code 1. A word of 5 sends 15 when
        /// GetNumberOfFilledInventorySlots returns zero and 6 otherwise. Any other word sends
        /// nothing.
        /// </summary>
        public static void sub_8024F00(RecompContext ctx)
        {
            var ret = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                LibRecomp.Recomp.HandleEvents(ctx);
            {
                var __addr = ctx.R13;
                AGBModern.Memory.Write32(__addr - 4u, ctx.R14);
                ctx.R13 = __addr - 4;
            }
            ctx.R13 -= 4u;
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8024f0bu;
            sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x08024f0au)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R0, rhs = 0u; var res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // As before, a nonzero result from sub_80144A4 goes straight to L2.
            if (!ctx.Z)
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Word(ctx.R13, 0xd002d002u);
                {
                    uint lhs = ctx.R1, rhs = 1u; var res = lhs - rhs;
                    ctx.Z = res == 0u;
                }
                if (ctx.Z)
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    AGBModern.Scheduler.Cycles += 2 + ROMFetch(1, 1, 0, 2, 1);
                    ctx.R0 = 33796784u;
                    ctx.R0 = Word(ctx.R0, 0x98009800u);
                    // A word other than 1 lands at offset 44 here, not 40.
                    AGBModern.Memory.Write32(ctx.R0 + (44u), ctx.R1);
                }
                AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // The slot is reloaded because the store path replaced R0 with the pointer.
                ctx.R0 = Word(ctx.R13, 0xd00ad00au);
                {
                    uint lhs = ctx.R0, rhs = 4u; var res = lhs - rhs;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // A word of 4 jumps to the block that writes 20 twice and sends code 17.
                if (ctx.Z)
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R0, rhs = 4u; var res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    // Signed-greater-than test against 4: words 5 and up go to the equal-5 check,
                    // and smaller or negative words go to the equal-1 check.
                    if (!ctx.Z && ctx.N == ctx.V)
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R0, rhs = 1u; var res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        // A word of 1 jumps to L1, which sends code 1.
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R0, rhs = 5u; var res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    // Only 5 reaches L0; 6 and above exit with no update.
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                AGBModern.Scheduler.Cycles += 2 + ROMFetch(3, 2, 2, 2, 1);
                ctx.R0 = 33796784u;
                // The pointer goes into R1 so that R0 can carry the constant 20 into both stores.
                ctx.R1 = Word(ctx.R0, 0x61486148u);
                ctx.R0 = 20u;
                // Both offsets 20 and 24 receive 20 before UpdateLuminousCaveState gets code 17.
                AGBModern.Memory.Write32(ctx.R1 + (20u), ctx.R0);
                AGBModern.Memory.Write32(ctx.R1 + (24u), ctx.R0);
                {
                    var __value = 17u;
                    ctx.N = (int)__value < 0;
                    ctx.Z = __value == 0;
                    ctx.R0 = __value;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8024f47u;
                UpdateLuminousCaveState(ctx);
                if (IsUnwinding && !TryResumeAt(0x08024f46u)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            L0:
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8024f51u;
                // Reached only for a slot word of 5; its R0 result chooses between codes 15 and 6.
                GetNumberOfFilledInventorySlots(ctx);
                if (IsUnwinding && !TryResumeAt(0x08024f50u)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    // The full 32-bit result is compared with zero here, unlike the low-byte test
                    // in sub_8024E9C.
                    uint lhs = ctx.R0, rhs = 0u; var res = lhs - rhs;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // A zero count sends code 15; any nonzero count falls to the code-6 update.
                if (!ctx.Z)
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    {
                        var __value = 15u;
                        ctx.N = (int)__value < 0;
                        ctx.Z = __value == 0;
                        ctx.R0 = __value;
                    }
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8024f5bu;
                    UpdateLuminousCaveState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08024f5au)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    var __value = 6u;
                    ctx.N = (int)__value < 0;
                    ctx.Z = __value == 0;
                    ctx.R0 = __value;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8024f63u;
                UpdateLuminousCaveState(ctx);
                if (IsUnwinding && !TryResumeAt(0x08024f62u)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            // Reached only from the equal-1 test; after code 1 is sent, execution continues into
            // L2.
            L1:
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    var __value = 1u;
                    ctx.N = (int)__value < 0;
                    ctx.Z = __value == 0;
                    ctx.R0 = __value;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8024f6bu;
                UpdateLuminousCaveState(ctx);
                if (IsUnwinding && !TryResumeAt(0x08024f6au)) return;
            }
        // Shared exit, as in sub_8024E9C: the slot is discarded and the saved link word is popped
        // into R0.
        L2:
            AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 += 4;
            {
                var __addr = ctx.R13;
                ctx.R0 = AGBModern.Memory.Read32(__addr, 0xb500b500u);
                ctx.R13 = __addr + 4u;
            }
            {
                var target = ctx.R0;
                AGBModern.Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
                // A match with the entry R14 returns normally; otherwise the address is checked
                // against this routine's range below.
                if ((target & ~1u) != ret)
                {
                    // The range covers this routine's body; a target inside it throws, and any
                    // other target passes to IndirectJump before returning.
                    if ((target & ~1u) >= 0x08024f02 && (target & ~1u) <= 0x08024f6f)
                        throw LibRecomp.Recomp.JumpError("sub_8024F00", 0x08024f6eu, target);
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
        }
    }
}
