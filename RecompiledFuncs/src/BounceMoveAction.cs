/*
 * Runs a move handler on the emulated CPU state in ctx. It first checks the first and third
 * arguments with MoveMatchesBideClassStatus. A zero low byte from that check calls
 * SetChargeStatusTarget; otherwise HandleDamagingMove runs, followed by sub_8079764, and a hit may
 * also lead to sub_805727C and TryInflictParalysisStatus. The incoming R0–R3 are kept in R4–R7
 * across the calls, and R8 accumulates the 0/1 result returned in R0. R13 addresses the guest
 * stack, which is saved on entry and restored on exit, while Cycles is charged block by block.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
public static partial class Original
{
    public static void BounceMoveAction(RecompContext ctx)
    {
        // Caller's return address with bit 0 cleared. The epilogue compares the popped return
        // address against it to tell an ordinary return from a redirected one.
        uint             lr          = ctx.R14 & 0xFFFF_FFFE;
        Cycles          += ROMFetch(10, 2, 2, 0, 0);
        // Pending scheduler events are serviced once Cycles reaches NextEvent, before any guest
        // register or memory changes.
        if (Cycles >= NextEvent) HandleEvents(ctx);
        ctx.R13         -= 20;                            // push {r4-r7, lr}
        Memory.Write32(ctx.R13 + 0, ctx.R4);
        Memory.Write32(ctx.R13 + 4, ctx.R5);
        Memory.Write32(ctx.R13 + 8, ctx.R6);
        Memory.Write32(ctx.R13 + 12, ctx.R7);
        Memory.Write32(ctx.R13 + 16, ctx.R14);
        // Cycles is reduced by CPUTiming.SequentialSaving for the five words just stored at R13.
        // Each multi-word pop below does the same.
        Cycles          -= CPUTiming.SequentialSaving(ctx.R13, 5);
        // R8 is saved through R7 because Thumb push only takes R0–R7 and LR. The extra 4-byte drop
        // of R13 reserves the slot at [R13] used to pass a fifth argument to the calls below.
        ctx.R7          = ctx.R8;                         // mov r7, r8
        ctx.R13         -= 4;                             // push {r7}
        Memory.Write32(ctx.R13, ctx.R7);
        ctx.R13         -= 4;
        // The four arguments are parked in R4–R7 so they survive the calls, which are free to
        // overwrite R0–R3.
        ctx.R4          = ctx.R0;                         // mov r4, r0
        ctx.R6          = ctx.R1;                         // mov r6, r1
        ctx.R5          = ctx.R2;                         // mov r5, r2
        ctx.R7          = ctx.R3;                         // mov r7, r3
        // R8 starts at 0 and is only ever set to 1 by the charge path or a nonzero
        // HandleDamagingMove result.
        ctx.R0          = 0;                              // mov r0, #0
        ctx.R8          = ctx.R0;                         // mov r8, r0
        ctx.R0          = ctx.R4;                         // mov r0, r4
        {                                                 // adds r1, r5, #0
            // Adding zero is a flag-setting copy: C and V always come out false. No branch in this
            // method reads these flags, since each test recomputes Z itself.
            uint lhs = ctx.R5, rhs = 0u, __r = unchecked(lhs + rhs);
            ctx.N = (int)__r < 0; ctx.Z = __r == 0u;
            ctx.C = __r < lhs; ctx.V = ((int)((lhs ^ __r) & (rhs ^ __r)) < 0);
            ctx.R1 = __r;
        }
        Cycles          += ROMFetch(1, 1, 0, 0, 0);
        // R14 holds the odd address after the call. If the callee leaves an unwind in progress
        // that TryResumeAt cannot pick up at the matching even address, this method returns at
        // once without its epilogue.
        ctx.R14         = 0x08059F55;
        MoveMatchesBideClassStatus(ctx);
        if (IsUnwinding && !TryResumeAt(0x08059F54)) return;
        Cycles          += ROMFetch(3, 0, 0, 0, 0);
        // Only the low byte of the result counts: shifting left by 24 drops the rest, so 0x100
        // tests as zero and 0x1FF as nonzero.
        ctx.R0          <<= 24;
        ctx.Z           = ctx.R0 == 0u;
        if (ctx.Z)
        {
            Cycles      += ROMFetch(1, 1, 0, 0, 0);
            Cycles      += 2 + ROMFetch(6, 1, 1, 2, 1);
            // The word at 0x080FAD10 becomes the stack argument. SetChargeStatusTarget gets the
            // first argument in both R0 and R1, 8 in R2, and the third argument in R3.
            ctx.R0      = 0x080FAD10;
            ctx.R0      = Loads.Word(ctx.R0, 471866400);
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0      = ctx.R4;
            ctx.R1      = ctx.R4;
            ctx.R2      = 8;
            {   // adds r3, r5, #0
                uint lhs = ctx.R5, rhs = 0u, __r = unchecked(lhs + rhs);
                ctx.N = (int)__r < 0; ctx.Z = __r == 0u;
                ctx.C = __r < lhs; ctx.V = ((int)((lhs ^ __r) & (rhs ^ __r)) < 0);
                ctx.R3 = __r;
            }
            Cycles      += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14     = 0x08059FB3;
            SetChargeStatusTarget(ctx);
            if (IsUnwinding && !TryResumeAt(0x08059FB2)) return;
            Cycles      += ROMFetch(2, 0, 0, 0, 0);
            {   // movs r0, #1
                // On this path the result is 1 whatever SetChargeStatusTarget returned.
                uint r = 1u; ctx.N = (int)r < 0; ctx.Z = r == 0u; ctx.R0 = r;
            }
            ctx.R8      = ctx.R0;
        }
        else
        {
            Cycles      += 2 + ROMFetch(5, 1, 1, 2, 1);
            ctx.R0      = 0x080F4F60;
            // HandleDamagingMove gets the first three arguments in R0–R2, the word at 0x080F4F60
            // in R3, and the fourth argument in the stack slot.
            ctx.R3      = Loads.Word(ctx.R0, 471866400);
            Memory.Write32(ctx.R13, ctx.R7);              // str r7, [sp]
            ctx.R0      = ctx.R4;
            ctx.R1      = ctx.R6;
            {   // adds r2, r5, #0
                uint lhs = ctx.R5, rhs = 0u, __r = unchecked(lhs + rhs);
                ctx.N = (int)__r < 0; ctx.Z = __r == 0u;
                ctx.C = __r < lhs; ctx.V = ((int)((lhs ^ __r) & (rhs ^ __r)) < 0);
                ctx.R2 = __r;
            }
            Cycles      += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14     = 0x08059F6B;
            HandleDamagingMove(ctx);
            if (IsUnwinding && !TryResumeAt(0x08059F6A)) return;
            Cycles      += ROMFetch(2, 0, 0, 0, 0);
            ctx.Z       = ctx.R0 == 0u;
            if (ctx.Z)
            {
                Cycles  += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles  += 2 + ROMFetch(6, 1, 2, 0, 2);
                // A nonzero damage result makes the method return 1. sub_805727C then gets the
                // first two arguments plus the sign-extended halfword at 0x080F4DCC.
                ctx.R1  = 1;                              // mov r1, #1
                ctx.R8  = ctx.R1;                         // mov r8, r1
                ctx.R0  = 0x080F4DCC;
                ctx.R1  = 0;
                ctx.R2  = Loads.SignedHalfword(ctx.R0 + ctx.R1, 472980529);
                ctx.R0  = ctx.R4;
                {   // adds r1, r6, #0
                    uint lhs = ctx.R6, rhs = 0u, __r = unchecked(lhs + rhs);
                    ctx.N = (int)__r < 0; ctx.Z = __r == 0u;
                    ctx.C = __r < lhs; ctx.V = ((int)((lhs ^ __r) & (rhs ^ __r)) < 0);
                    ctx.R1 = __r;
                }
                Cycles  += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08059F81;
                sub_805727C(ctx);
                if (IsUnwinding && !TryResumeAt(0x08059F80)) return;
                Cycles  += ROMFetch(3, 0, 0, 0, 0);
                // Again only the low byte decides whether TryInflictParalysisStatus runs, with R2
                // = 0.
                ctx.R0  <<= 24;
                ctx.Z   = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R4;
                    {   // adds r1, r6, #0
                        uint lhs = ctx.R6, rhs = 0u, __r = unchecked(lhs + rhs);
                        ctx.N = (int)__r < 0; ctx.Z = __r == 0u;
                        ctx.C = __r < lhs; ctx.V = ((int)((lhs ^ __r) & (rhs ^ __r)) < 0);
                        ctx.R1 = __r;
                    }
                    {   // movs r2, #0
                        uint r = 0u; ctx.N = (int)r < 0; ctx.Z = r == 0u; ctx.R2 = r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08059F91;
                    TryInflictParalysisStatus(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08059F90)) return;
                }
            }
            Cycles      += ROMFetch(3, 0, 0, 0, 0);
            {   // adds r0, r4, #0
                uint lhs = ctx.R4, rhs = 0u, __r = unchecked(lhs + rhs);
                ctx.N = (int)__r < 0; ctx.Z = __r == 0u;
                ctx.C = __r < lhs; ctx.V = ((int)((lhs ^ __r) & (rhs ^ __r)) < 0);
                ctx.R0 = __r;
            }
            Cycles      += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14     = 0x08059F97;
            sub_8079764(ctx);
            if (IsUnwinding && !TryResumeAt(0x08059F96)) return;
            Cycles      += ROMFetch(1, 0, 0, 0, 0);
            Cycles      += ROMFetch(1, 1, 0, 0, 0);
        }
        Cycles          += 3 + ROMFetch(2, 0, 2, 1, 2);
        // The result moves to R0 before R8 is restored. The scratch slot, R8, R4–R7 and the return
        // address then come off in reverse of the entry order.
        ctx.R0          = ctx.R8;
        ctx.R13         += 4;                             // add sp, #4
        ctx.R3          = Memory.Read32(ctx.R13, 3169893616); // pop {r3}
        ctx.R13         += 4;
        ctx.R8          = ctx.R3;                         // mov r8, r3
        ctx.R4          = Memory.Read32(ctx.R13 + 0,  1191724808); // pop {r4-r7}
        ctx.R5          = Memory.Read32(ctx.R13 + 4,  1191724808);
        ctx.R6          = Memory.Read32(ctx.R13 + 8,  1191724808);
        ctx.R7          = Memory.Read32(ctx.R13 + 12, 1191724808);
        Cycles          -= CPUTiming.SequentialSaving(ctx.R13, 4);
        ctx.R13         += 16;
        ctx.R1          = Memory.Read32(ctx.R13, 2903551248); // pop {r1}
        ctx.R13         += 4;
        uint _ctr_target0 = ctx.R1;
        Cycles          += CPUTiming.JumpCycles(_ctr_target0, (_ctr_target0 & 1) != 0);
        // A target equal to the entry LR is a plain return. Other targets within 0x8E bytes of
        // 0x08059F3A (this routine's resume addresses lie there) raise JumpError, and the rest go
        // to Recomp.IndirectJump. The unsigned subtraction wraps lower addresses to large values,
        // so one comparison checks both ends.
        if ((_ctr_target0 & ~1u) != lr)
        {
            if ((_ctr_target0 & ~1u) - 0x08059F3Au < 0x8Eu) throw JumpError(nameof(BounceMoveAction), 0x08059FC2, _ctr_target0);
            Recomp.IndirectJump(ctx, _ctr_target0);
        }
    }
}
}
