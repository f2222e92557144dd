/*
 * Runs a move handler on the emulated CPU state in ctx and returns 1 in R0 only when
 * HandleDamagingMove gives a nonzero result. If the low byte of the fifth argument is nonzero,
 * that call is skipped. In that case, or when it returns 0, the method builds a value from
 * GetMoveTypeForMonster, GetMovePower, GetMoveCritChance and CalcDamage, then calls
 * SetMessageArgument_2 and TryDisplayDungeonLoggableMessage3_Async. It then halves that value and
 * passes it to sub_806F370_Async. The first three arguments stay in R6, R8 and R7, R9 carries the
 * result, and a 0x2C-byte guest stack frame holds outgoing stack arguments and locals.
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
    public static void HiJumpKickMoveAction(RecompContext ctx)
    {
        // Caller's return address with bit 0 cleared, checked against the popped address at exit.
        uint             lr          = ctx.R14 & 0xFFFF_FFFE;
        Cycles          += 1 + ROMFetch(9, 2, 3, 0, 1);
        if (Cycles >= NextEvent) HandleEvents(ctx);
        ctx.R13         -= 20;                            // push {r4-r7, lr}
        Memory.Write32(ctx.R13 + 0, ctx.R4);
        Memory.Write32(ctx.R13 + 4, ctx.R5);
        Memory.Write32(ctx.R13 + 8, ctx.R6);
        Memory.Write32(ctx.R13 + 12, ctx.R7);
        Memory.Write32(ctx.R13 + 16, ctx.R14);
        Cycles          -= CPUTiming.SequentialSaving(ctx.R13, 5);
        // R8 and R9 are pushed through R6 and R7, since push only takes low registers and LR. The
        // 0x2C frame holds outgoing stack arguments at [R13] to [R13+0x14] and locals at R13+0x18
        // and R13+0x28.
        ctx.R7          = ctx.R9;                         // mov r7, r9
        ctx.R6          = ctx.R8;                         // mov r6, r8
        ctx.R13         -= 8;                             // push {r6, r7}
        Memory.Write32(ctx.R13, ctx.R6);
        Memory.Write32(ctx.R13 + 4, ctx.R7);
        Cycles          -= CPUTiming.SequentialSaving(ctx.R13, 2);
        ctx.R13         += 0xFFFFFFD4;                    // add sp, #-0x2C
        // The fourth argument goes to R1 so it can later be stored as HandleDamagingMove's stack
        // argument.
        ctx.R6          = ctx.R0;                         // mov r6, r0
        ctx.R8          = ctx.R1;                         // mov r8, r1
        ctx.R7          = ctx.R2;                         // mov r7, r2
        ctx.R1          = ctx.R3;                         // mov r1, r3
        // 0x48 = 20 + 8 + 0x2C bytes pushed or reserved on entry, so this reads the first word on
        // the caller's stack, the fifth argument. Only its low byte is tested.
        ctx.R0          = Loads.Word(ctx.R13 + 0x48, 570434048); // ldr r0, [sp, #0x48]
        ctx.R0          <<= 24;                           // lsls r0, r0, #24
        ctx.R2          = 0;                              // movs r2, #0
        ctx.R9          = ctx.R2;                         // mov r9, r2
        ctx.Z           = ctx.R0 == 0u;
        if (!ctx.Z)
        {
            Cycles      += ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Cycles      += ROMFetch(6, 1, 1, 0, 0);
            // R3 = 0x80 << 2 = 512. HandleDamagingMove gets the first three arguments in R0–R2 and
            // the fourth argument at [R13].
            ctx.R3      = 0x80;
            ctx.R3      <<= 2;
            Memory.Write32(ctx.R13, ctx.R1);              // str r1, [sp]
            ctx.R0      = ctx.R6;
            ctx.R1      = ctx.R8;
            {   // adds r2, r7, #0
                uint lhs = ctx.R7, rhs = 0u, __r = unchecked(lhs + rhs);
                ctx.N = (int)__r < 0; ctx.Z = __r == 0u;
                ctx.C = __r < lhs; ctx.V = ((int)((lhs ^ __r) & (rhs ^ __r)) < 0);
                ctx.R2 = __r;
            }
            Cycles      += ROMFetch(1, 1, 0, 0, 0);
            // Each call sets R14 to the odd address after it. If an unwind is in progress that
            // TryResumeAt cannot resume at the matching even address, the method returns
            // immediately.
            ctx.R14     = 0x08059FF7;
            HandleDamagingMove(ctx);
            if (IsUnwinding && !TryResumeAt(0x08059FF6)) return;
            Cycles      += ROMFetch(4, 0, 0, 0, 0);
            // (-x | x) >> 31 maps any nonzero word to 1 and 0 to 0. For 5, -5 is 0xFFFFFFFB, so
            // bit 31 is set; for 0x80000000 both operands have it set.
            ctx.R1      = unchecked(0u - ctx.R0);
            ctx.R1      |= ctx.R0;
            ctx.R1      >>= 31;
            ctx.R9      = ctx.R1;
        }
        Cycles          += ROMFetch(3, 0, 0, 0, 0);
        ctx.R0          = ctx.R9;
        {   // cmp r0, #0
            uint lhs = ctx.R0, rhs = 0u, __r = unchecked(lhs - rhs);
            ctx.N = (int)__r < 0; ctx.Z = __r == 0u;
            ctx.C = lhs >= rhs; ctx.V = ((int)((lhs ^ rhs) & (lhs ^ __r)) < 0);
        }
        if (!ctx.Z)
        {
            Cycles      += ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Cycles      += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0      = ctx.R6;
            {   // adds r1, r7, #0
                uint lhs = ctx.R7, rhs = 0u, __r = unchecked(lhs + rhs);
                ctx.N = (int)__r < 0; ctx.Z = __r == 0u;
                ctx.C = __r < lhs; ctx.V = ((int)((lhs ^ __r) & (rhs ^ __r)) < 0);
                ctx.R1 = __r;
            }
            Cycles      += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14     = 0x0805A00D;
            GetMoveTypeForMonster(ctx);
            if (IsUnwinding && !TryResumeAt(0x0805A00C)) return;
            Cycles      += ROMFetch(7, 0, 0, 0, 0);
            // The type result is cut to its low byte before being passed as CalcDamage's R2.
            ctx.R4      = ctx.R0;
            ctx.R4      <<= 24;
            ctx.R4      >>= 24;
            ctx.R0      = ctx.R6;
            {   // adds r1, r7, #0
                uint lhs = ctx.R7, rhs = 0u, __r = unchecked(lhs + rhs);
                ctx.N = (int)__r < 0; ctx.Z = __r == 0u;
                ctx.C = __r < lhs; ctx.V = ((int)((lhs ^ __r) & (rhs ^ __r)) < 0);
                ctx.R1 = __r;
            }
            Cycles      += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14     = 0x0805A01B;
            GetMovePower(ctx);
            if (IsUnwinding && !TryResumeAt(0x0805A01A)) return;
            Cycles      += ROMFetch(4, 0, 0, 0, 0);
            ctx.R5      = ctx.R0;
            {   // adds r0, r7, #0
                uint lhs = ctx.R7, rhs = 0u, __r = unchecked(lhs + rhs);
                ctx.N = (int)__r < 0; ctx.Z = __r == 0u;
                ctx.C = __r < lhs; ctx.V = ((int)((lhs ^ __r) & (rhs ^ __r)) < 0);
                ctx.R0 = __r;
            }
            Cycles      += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14     = 0x0805A023;
            GetMoveCritChance(ctx);
            if (IsUnwinding && !TryResumeAt(0x0805A022)) return;
            Cycles      += 1 + ROMFetch(6, 4, 4, 2, 0);
            // CalcDamage's stack arguments are the crit-chance result, the address R13+0x18, 512,
            // the halfword at offset 2 of the third argument, and 0. Its register arguments are
            // the first two arguments, the byte type and the power.
            Memory.Write32(ctx.R13 + 0, ctx.R0);          // str r0, [sp]
            ctx.R2      = ctx.R13 + 0x18;                 // add r2, sp, #0x18
            Memory.Write32(ctx.R13 + 4, ctx.R2);          // str r2, [sp, #0x4]
            ctx.R0      = 0x80;
            ctx.R0      <<= 2;
            Memory.Write32(ctx.R13 + 8, ctx.R0);          // str r0, [sp, #0x8]
            ctx.R0      = Loads.Halfword(ctx.R7 + 2, 1179141704);
            Memory.Write32(ctx.R13 + 12, ctx.R0);         // str r0, [sp, #0xC]
            ctx.R0      = ctx.R9;                         // mov r0, r9
            Memory.Write32(ctx.R13 + 0x10, ctx.R0);       // str r0, [sp, #0x10]
            ctx.R0      = ctx.R6;
            ctx.R1      = ctx.R8;
            ctx.R2      = ctx.R4;
            {   // adds r3, r5, #0
                uint lhs = ctx.R5, rhs = 0u, __r = unchecked(lhs + rhs);
                ctx.N = (int)__r < 0; ctx.Z = __r == 0u;
                ctx.C = __r < lhs; ctx.V = ((int)((lhs ^ __r) & (rhs ^ __r)) < 0);
                ctx.R3 = __r;
            }
            Cycles      += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14     = 0x0805A043;
            CalcDamage(ctx);
            if (IsUnwinding && !TryResumeAt(0x0805A042)) return;
            Cycles      += 2 + ROMFetch(3, 1, 1, 1, 1);
            // SetMessageArgument_2 gets 0x0202DF98, the word at offset 0x70 of the first argument,
            // and 0. TryDisplayDungeonLoggableMessage3_Async then gets the first two arguments and
            // the word at 0x080FC7C8.
            ctx.R0      = 0x0202DF98;
            ctx.R1      = Loads.Word(ctx.R6 + 0x70, 4028035094);
            {   // movs r2, #0
                uint r = 0u; ctx.N = (int)r < 0; ctx.Z = r == 0u; ctx.R2 = r;
            }
            Cycles      += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14     = 0x0805A04D;
            SetMessageArgument_2(ctx);
            if (IsUnwinding && !TryResumeAt(0x0805A04C)) return;
            Cycles      += 2 + ROMFetch(4, 1, 1, 1, 1);
            ctx.R0      = 0x080FC7C8;
            ctx.R2      = Loads.Word(ctx.R0, 1178682945);
            {   // adds r0, r6, #0
                uint lhs = ctx.R6, rhs = 0u, __r = unchecked(lhs + rhs);
                ctx.N = (int)__r < 0; ctx.Z = __r == 0u;
                ctx.C = __r < lhs; ctx.V = ((int)((lhs ^ __r) & (rhs ^ __r)) < 0);
                ctx.R0 = __r;
            }
            ctx.R1      = ctx.R8;                         // mov r1, r8
            Cycles      += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14     = 0x0805A059;
            TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x0805A058)) return;
            Cycles      += 1 + ROMFetch(3, 1, 2, 0, 1);
            // The word at R13+0x18, whose address CalcDamage received, is halved rounding toward
            // zero. Adding bit 31 before the arithmetic shift turns -7 into -6 >> 1 = -3 rather
            // than -4, while 7 gives 3.
            ctx.R0      = Loads.Word(ctx.R13 + 0x18, 406853696);
            ctx.R1      = ctx.R0 >> 31;
            ctx.R0      += ctx.R1;
            ctx.R0      = (uint)((int)ctx.R0 >> 1);
            Memory.Write32(ctx.R13 + 0x18, ctx.R0);
            // A halved value of 0, from an input of 0 or 1, is stored back as 1. Negative results
            // are kept as they are.
            ctx.Z       = ctx.R0 == 0u;
            if (!ctx.Z)
            {
                Cycles  += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles  += ROMFetch(1, 1, 0, 0, 0);
                ctx.R0  = 1;
                Memory.Write32(ctx.R13 + 0x18, ctx.R0);
            }
            Cycles      += 1 + ROMFetch(5, 6, 7, 0, 1);
            // sub_806F370_Async gets the first argument in R0 and R1, the halved value in R2 and 0
            // in R3. Its six stack arguments are R13+0x28, 0, 0xFC << 1 = 504, 0x13, 1 and 0.
            ctx.R2      = Loads.Word(ctx.R13 + 0x18, 2415955968);
            ctx.R0      = ctx.R13 + 0x28;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0      = ctx.R9;                         // mov r0, r9
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            ctx.R0      = 0xFC;
            ctx.R0      <<= 1;
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            ctx.R0      = 0x13;
            Memory.Write32(ctx.R13 + 12, ctx.R0);
            ctx.R0      = 1;
            Memory.Write32(ctx.R13 + 16, ctx.R0);
            ctx.R0      = ctx.R9;                         // mov r0, r9
            Memory.Write32(ctx.R13 + 20, ctx.R0);
            ctx.R0      = ctx.R6;                         // mov r0, r6
            {   // adds r1, r6, #0
                uint lhs = ctx.R6, rhs = 0u, __r = unchecked(lhs + rhs);
                ctx.N = (int)__r < 0; ctx.Z = __r == 0u;
                ctx.C = __r < lhs; ctx.V = ((int)((lhs ^ __r) & (rhs ^ __r)) < 0);
                ctx.R1 = __r;
            }
            {   // movs r3, #0
                uint r = 0u; ctx.N = (int)r < 0; ctx.Z = r == 0u; ctx.R3 = r;
            }
            Cycles      += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14     = 0x0805A091;
            sub_806F370_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x0805A090)) return;
        }
        Cycles          += 3 + ROMFetch(3, 0, 2, 1, 2);
        // R0 takes the result before the frame is released. R8 and R9 come back through R3 and R4,
        // and R4 is then reloaded by the following pop.
        ctx.R0          = ctx.R9;
        ctx.R13         += 44;
        ctx.R3          = Memory.Read32(ctx.R13 + 0, 1184974497); // pop {r3, r4}
        ctx.R4          = Memory.Read32(ctx.R13 + 4, 1184974497);
        Cycles          -= CPUTiming.SequentialSaving(ctx.R13, 2);
        ctx.R13         += 8;
        ctx.R8          = ctx.R3;
        ctx.R9          = ctx.R4;
        ctx.R4          = Memory.Read32(ctx.R13 + 0,  1191724808); // pop {r4-r7}
        ctx.R5          = Memory.Read32(ctx.R13 + 4,  1191724808);
        ctx.R6          = Memory.Read32(ctx.R13 + 8,  1191724808);
        ctx.R7          = Memory.Read32(ctx.R13 + 12, 1191724808);
        Cycles          -= CPUTiming.SequentialSaving(ctx.R13, 4);
        ctx.R13         += 16;
        ctx.R1          = Memory.Read32(ctx.R13, 3751337880); // pop {r1}
        ctx.R13         += 4;
        uint _ctr_target15 = ctx.R1;
        Cycles          += CPUTiming.JumpCycles(_ctr_target15, (_ctr_target15 & 1) != 0);
        // Same exit check as the other handler, over the 0xDE bytes from 0x08059FCA that hold this
        // routine's resume addresses. Targets there raise JumpError; other targets that differ
        // from LR go to Recomp.IndirectJump.
        if ((_ctr_target15 & ~1u) != lr)
        {
            if ((_ctr_target15 & ~1u) - 0x08059FCAu < 0xDEu) throw JumpError(nameof(HiJumpKickMoveAction), 0x0805A09E, _ctr_target15);
            Recomp.IndirectJump(ctx, _ctr_target15);
        }
    }
}
}
