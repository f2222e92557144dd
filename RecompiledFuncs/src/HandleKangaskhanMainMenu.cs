/*
 * Two recompiled Thumb routines that pass sub_80144A4 a pointer to a reserved stack word and, only
 * when it returns zero, read that word back and branch on its value to choose an argument for
 * UpdateKangaskhanStorageState. HandleKangaskhanMainMenu may also store the word into the
 * structure reached through 0x0203B208, and some of its choices depend on
 * GetNumberOfFilledInventorySlots, sub_801CF50 or sub_801CF14. sub_80178D0 uses the same structure
 * for MoveToStorage, ShiftItemsDownFrom and FillInventoryGaps. Both methods keep the guest stack
 * in memory through R13 and add instruction costs to Scheduler.Cycles. Both end by popping the
 * saved return address and then either returning normally or handing that address to IndirectJump.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
public static partial class Original {
/// <summary>
/// While it runs, the guest stack holds the entry R14 at R13+4 and a 4-byte scratch word at R13.
/// The epilogue pops both, so any new push or slot must be matched there.
/// </summary>
public static void HandleKangaskhanMainMenu(RecompContext ctx) {
// This is the entry return address with its low bit cleared. The epilogue compares the popped
// target with it to choose between a plain C# return and IndirectJump.
uint _bx_start = ctx.R14 & ~1u;
Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
// Pending scheduler events are handled once on entry, before any guest state changes. No later
// cycle addition in this method is checked against NextEvent.
if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
    uint _sp = ctx.R13;
    Memory.Write32(_sp - 4, ctx.R14);
    ctx.R13 = _sp - 4;
    // This reserves the scratch word. Its address in R0 is the only argument to sub_80144A4, and
    // the word is read back from R13 afterwards.
    ctx.R13 -= 4;
    ctx.R0 = ctx.R13;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R14 gets the odd return address, and TryResumeAt gets the same address one lower, with the
    // low bit cleared. Keep each such pair in step.
    ctx.R14 = 134314035;
    Funcs.sub_80144A4(ctx);
    // If a callee is unwinding and this return point is not where it resumes, the method exits at
    // once. That skips the epilogue, so R13 and the pushed words are left as they are.
    if (IsUnwinding && !TryResumeAt(134314034)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    SetCompareFlags(ctx, ctx.R0, 0);
    // A nonzero result from sub_80144A4 skips all of the branching and goes straight to the
    // epilogue.
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        ctx.R1 = Loads.Word(ctx.R13, 3489845250);
        // Z is set directly from the equality, not through SetCompareFlags, so only Z is valid
        // here. A word equal to 1 is not written into the structure.
        ctx.Z = ctx.R1 == 1;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 2, 1);
            // 0x0203B208 holds a pointer, and the scratch word is stored at offset 24 of the
            // structure it points to. sub_80178D0 reads the same structure at offsets 12 and 16.
            ctx.R0 = 0x0203B208;
            ctx.R0 = Loads.Word(ctx.R0, 2550175744);
            Memory.Write32(ctx.R0 + 24, ctx.R1);
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        ctx.R0 = Loads.Word(ctx.R13, 3490500620);
        // The scratch word picks the path. Words 2, 3, 6 and 1 each lead to an
        // UpdateKangaskhanStorageState call, and any other word reaches the epilogue with no call.
        SetCompareFlags(ctx, ctx.R0, 2);
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134314087;
            // If the slot count is nonzero, sub_801CF50 is called with R0 = 0, and the low byte of
            // its result picks state 11 when zero or 8 otherwise. A zero count picks state 5.
            Funcs.GetNumberOfFilledInventorySlots(ctx);
            if (IsUnwinding && !TryResumeAt(134314086)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            SetCompareFlags(ctx, ctx.R0, 0);
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // This mirrors a flag-setting move: N and Z are written as the immediate would set
                // them, and C and V are left as they were.
                ctx.R0 = 0; ctx.N = false; ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134314105;
                Funcs.sub_801CF50(ctx);
                if (IsUnwinding && !TryResumeAt(134314104)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 leaves only the low byte for the zero test. For example, a
                // result of 0x100 becomes 0 and takes the zero branch, while 0x01 becomes
                // 0x01000000.
                ctx.R0 <<= 24;
                SetCompareFlags(ctx, ctx.R0, 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 11; ctx.N = false; ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134314125;
                    Funcs.UpdateKangaskhanStorageState(ctx);
                    if (IsUnwinding && !TryResumeAt(134314124)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 8; ctx.N = false; ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134314117;
                    Funcs.UpdateKangaskhanStorageState(ctx);
                    if (IsUnwinding && !TryResumeAt(134314116)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 5; ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134314097;
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (IsUnwinding && !TryResumeAt(134314096)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            SetCompareFlags(ctx, ctx.R0, 2);
            // This is a signed greater-than test (Z clear and N equal to V), so words such as 3
            // and 6 take this branch. The else branch handles words below 2, including ones that
            // are negative as signed values.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                SetCompareFlags(ctx, ctx.R0, 3);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 1; ctx.N = false; ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134314133;
                    Funcs.sub_801CF14(ctx);
                    if (IsUnwinding && !TryResumeAt(134314132)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    SetCompareFlags(ctx, ctx.R0, 0);
                    // If the low byte of sub_801CF14's result is zero, the slot count is checked
                    // next. A nonzero low byte picks state 7.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134314151;
                        Funcs.GetNumberOfFilledInventorySlots(ctx);
                        if (IsUnwinding && !TryResumeAt(134314150)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        SetCompareFlags(ctx, ctx.R0, 19);
                        // This is a signed less-or-equal test against 19. A count of 19 gives diff
                        // 0 and picks state 20. A count of 20 gives diff 1 with N and V clear and
                        // picks state 6.
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 20; ctx.N = false; ctx.Z = false;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134314169;
                            Funcs.UpdateKangaskhanStorageState(ctx);
                            if (IsUnwinding && !TryResumeAt(134314168)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 6; ctx.N = false; ctx.Z = false;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134314161;
                            Funcs.UpdateKangaskhanStorageState(ctx);
                            if (IsUnwinding && !TryResumeAt(134314160)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 7; ctx.N = false; ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134314145;
                        Funcs.UpdateKangaskhanStorageState(ctx);
                        if (IsUnwinding && !TryResumeAt(134314144)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    SetCompareFlags(ctx, ctx.R0, 6);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 2; ctx.N = false; ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134314177;
                        Funcs.UpdateKangaskhanStorageState(ctx);
                        if (IsUnwinding && !TryResumeAt(134314176)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Words above 2 other than 3 and 6 end here without a state update.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                SetCompareFlags(ctx, ctx.R0, 1);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 3; ctx.N = false; ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134314185;
                    Funcs.UpdateKangaskhanStorageState(ctx);
                    if (IsUnwinding && !TryResumeAt(134314184)) return;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
        }
    }
    // The epilogue drops the scratch word and pops the saved return address into R0, which puts
    // R13 back at its entry value.
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    ctx.R13 += 4;
    ctx.R0 = Memory.Read32(ctx.R13, 0);
    ctx.R13 += 4;
    uint _bx_target = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(_bx_target, (_bx_target & 1u) != 0u);
    // Only a target that differs from the entry address leaves through IndirectJump. A matching
    // target falls off the end as an ordinary return to the C# caller.
    if ((_bx_target & ~1u) != _bx_start) {
    // A differing target inside this method's own 164-byte span throws JumpError instead of
    // jumping.
    if ((_bx_target & ~1u) is >= 134314026 and < 134314026u + 164) throw JumpError("HandleKangaskhanMainMenu", 134314188, _bx_target);
    IndirectJump(ctx, _bx_target);
    return;
    }

    // This sets the compare flags from lhs - rhs: N from the sign of the difference, Z on
    // equality, C when there is no unsigned borrow, and V when the operands differ in sign and the
    // result's sign differs from lhs. For lhs 1 and rhs 2, diff is 0xFFFFFFFF, N is set, and C and
    // V are clear, so N != V reads as signed less-than.
    static void SetCompareFlags(RecompContext c, uint lhs, uint rhs) {
        uint diff = lhs - rhs;
        c.N = (int)diff < 0;
        c.Z = diff == 0;
        c.C = lhs >= rhs;
        c.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
    }
}

/// <summary>
/// For a zero result from sub_80144A4, the scratch word decides the outcome: 4 runs the storage
/// sequence and picks state 19, 5 or 1 picks state 14, and anything else makes no call.
/// </summary>
public static void sub_80178D0(RecompContext ctx) {
uint _bx_start = ctx.R14 & ~1u;
Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
    // R4 and R14 are pushed as a pair, and the SequentialSaving amount for the two-word store is
    // taken off the cycle count.
    uint _sp = ctx.R13 - 8;
    Memory.Write32(_sp, ctx.R4);
    Memory.Write32(_sp + 4, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 2);
    ctx.R13 = _sp;
    ctx.R13 -= 4;
    ctx.R0 = ctx.R13;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134314203;
    Funcs.sub_80144A4(ctx);
    if (IsUnwinding && !TryResumeAt(134314202)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    SetCompareFlags(ctx, ctx.R0, 0);
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        ctx.R0 = Loads.Word(ctx.R13, 3490172935);
        ctx.Z = ctx.R0 == 4;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R4 keeps the 0x0203B208 address so it can be read again after MoveToStorage. The
            // caller's R4 is restored from the stack in the epilogue.
            ctx.R4 = 0x0203B208;
            ctx.R0 = Loads.Word(ctx.R4, 4034523257);
            uint _addend = ctx.R0;
            uint _offset = 12;
            // This is a flag-setting add. C is the unsigned carry, set when the sum wraps below
            // the addend, and V is signed overflow, set when both inputs share a sign that the sum
            // lacks. MoveToStorage receives the structure pointer plus 12.
            uint _sum = _addend + _offset; ctx.N = (int)_sum < 0; ctx.Z = _sum == 0; ctx.C = _sum < _addend; ctx.V = (int)((_addend ^ _sum) & (_offset ^ _sum)) < 0;
            ctx.R0 = _sum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134314239;
            Funcs.MoveToStorage(ctx);
            if (IsUnwinding && !TryResumeAt(134314238)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            // The pointer is loaded again through R4 after the call, and the word at offset 16
            // becomes ShiftItemsDownFrom's argument.
            ctx.R0 = Loads.Word(ctx.R4, 4034523257);
            ctx.R0 = Loads.Word(ctx.R0 + 16, 4235852921);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134314247;
            Funcs.ShiftItemsDownFrom(ctx);
            if (IsUnwinding && !TryResumeAt(134314246)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134314251;
            // FillInventoryGaps receives whatever R0 holds after ShiftItemsDownFrom; nothing is
            // set up for it here.
            Funcs.FillInventoryGaps(ctx);
            if (IsUnwinding && !TryResumeAt(134314250)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 19; ctx.N = false; ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134314257;
            Funcs.UpdateKangaskhanStorageState(ctx);
            if (IsUnwinding && !TryResumeAt(134314256)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            SetCompareFlags(ctx, ctx.R0, 4);
            // Words signed-above 4 are compared with 5 and the rest with 1. The shared Z test
            // below sends either match to state 14: word 5 or 1 picks 14, while 3 or 6 leads to no
            // call.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                SetCompareFlags(ctx, ctx.R0, 5);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                SetCompareFlags(ctx, ctx.R0, 1);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 14; ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134314271;
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (IsUnwinding && !TryResumeAt(134314270)) return;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
    }
    // The epilogue drops the scratch word, restores R4, and then pops the return address into R0.
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    ctx.R13 += 4;
    ctx.R4 = Memory.Read32(ctx.R13, 1191200512);
    ctx.R13 += 4;
    ctx.R0 = Memory.Read32(ctx.R13, 0);
    ctx.R13 += 4;
    uint _bx_target = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(_bx_target, (_bx_target & 1u) != 0u);
    if ((_bx_target & ~1u) != _bx_start) {
    // This is the same self-range guard as in HandleKangaskhanMainMenu, applied to this method's
    // 84-byte span.
    if ((_bx_target & ~1u) is >= 134314194 and < 134314194u + 84) throw JumpError("sub_80178D0", 134314276, _bx_target);
    IndirectJump(ctx, _bx_target);
    return;
    }

    // This is a separate copy of the compare helper, local to this method. A change to the flag
    // rules must be made in both copies.
    static void SetCompareFlags(RecompContext c, uint lhs, uint rhs) {
        uint diff = lhs - rhs;
        c.N = (int)diff < 0;
        c.Z = diff == 0;
        c.C = lhs >= rhs;
        c.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
    }
}
}
}
