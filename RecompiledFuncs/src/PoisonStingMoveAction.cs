/*
 * Two move handlers run on a guest register context. Each one saves its callee-preserved registers
 * on the emulated stack, calls shared battle routines by loading R0–R3 (plus stack words) and R14,
 * and returns a 0/1 result in R0. PoisonStingMoveAction calls HandleDamagingMove and, when that
 * returns nonzero, calls sub_805727C and then, depending on its low byte, PoisonedStatusTarget.
 * JumpKickMoveAction skips or calls HandleDamagingMove depending on a byte in its stack argument.
 * When its result is still zero after that, it computes a value with CalcDamage, shows a message,
 * halves the value and passes it to sub_806F370_Async. Both add CPU costs to the shared Cycles
 * counter, stop early when an unwinding callee cannot resume in them, and leave through the return
 * address popped from the emulated stack.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;
using System;
using u32 = System.UInt32;
using s32 = System.Int32;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Reads arguments from R0, R1 and R3; R2 is not read. R0 returns 1 when HandleDamagingMove
        /// returned nonzero and 0 otherwise, whatever the later calls return.
        /// </summary>
        public static void PoisonStingMoveAction(RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared, compared at the end with the
            // popped return target to choose between a plain C# return and an indirect jump.
            u32 returnAddress = ctx.R14 & ~1u; // current function return location
            // Charges the fetch cost of the first run of instructions, then services pending
            // scheduler events once Cycles reaches NextEvent; events are checked only here, not
            // after later cycle additions.
            Cycles += ROMFetch(7, 2, 2, 0, 0);

            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 as five words below the stack pointer, lowest register at the
            // lowest address, so the epilogue can pop them in the same order; SequentialSaving
            // refunds cycles for the burst.
            u32 stackTop = ctx.R13;
            u32 pushBase = stackTop - 0x14;
            Write32(pushBase, ctx.R4);
            Write32(pushBase + 0x4, ctx.R5);
            Write32(pushBase + 0x8, ctx.R6);
            Write32(pushBase + 0xC, ctx.R7);
            Write32(pushBase + 0x10, ctx.R14);
            Cycles -= SequentialSaving(pushBase, 5);
            ctx.R13 = stackTop - 0x14;
            // Reserves one more word for the fifth argument of HandleDamagingMove, which receives
            // the caller's R3 at [SP].
            ctx.R13 = ctx.R13 - 0x4;
            // R5 and R6 keep the incoming R0 and R1 across the calls, since callees may overwrite
            // R0–R3; R7 holds the result and starts at 0.
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = 0x0;
            // 0x80 shifted left once gives 0x100, which is passed as the fourth argument in R3.
            ctx.R4 = 0x80;
            /* LSL R4, R4, #1 */
            ctx.R4 = ctx.R4 << 0x1;
            Write32(ctx.R13, ctx.R3);
            /* ADD R3, R4, #0 */
            u32 r3Source = ctx.R4;
            u32 r3Addend = 0x0;
            // Adding zero acts as a register move with flags: C and V always end up false, and N
            // and Z follow the value (0x100 gives N=false, Z=false).
            u32 r3Result = r3Source + r3Addend;
            ctx.N = (s32)r3Result < 0;
            ctx.Z = r3Result == 0;
            ctx.C = r3Result < r3Source;
            ctx.V = (s32)((r3Source ^ r3Result) & (r3Addend ^ r3Result)) < 0;
            ctx.R3 = r3Result;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set for Thumb. After the call, an unwinding
            // callee either resumes at this address with the bit cleared, or the method returns at
            // once with its stack frame not popped.
            ctx.R14 = 0x8059E23; // 0x8059E21 + 1
            HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059E22))
                return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // A nonzero result from HandleDamagingMove enables the follow-up calls; zero goes
            // straight to the epilogue with R7 still 0.
            u32 damageResult = ctx.R0;
            ctx.Z = damageResult == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(5, 1, 2, 0, 2);
                // R7 becomes 1 before the next calls, so the method reports 1 even if the check
                // below fails.
                ctx.R7 = 0x1;
                ctx.R0 = 0x80F4DBE;
                ctx.R1 = 0x0;
                // R2 is a sign-extended halfword read from a fixed address, passed as the third
                // argument to sub_805727C.
                ctx.R2 = SignedHalfword(ctx.R0 + ctx.R1, 0x1C311C31);
                ctx.R0 = ctx.R5;
                u32 r1Source = ctx.R6;
                u32 r1Addend = 0x0;
                u32 r1Result = r1Source + r1Addend;
                ctx.N = (s32)r1Result < 0;
                ctx.Z = r1Result == 0;
                ctx.C = r1Result < r1Source;
                ctx.V = (s32)((r1Source ^ r1Result) & (r1Addend ^ r1Result)) < 0;
                ctx.R1 = r1Result;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8059E37; // 0x8059E35 + 1
                sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059E36))
                    return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 moves only the low byte into the top bits, so the test below
                // is on that byte alone: 0x100 counts as zero and 0x01 as nonzero.
                ctx.R0 = ctx.R0 << 0x18;
                u32 chanceResult = ctx.R0;
                ctx.Z = chanceResult == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    u32 targetSource = ctx.R6;
                    u32 targetAddend = 0x0;
                    u32 targetResult = targetSource + targetAddend;
                    ctx.C = targetResult < targetSource;
                    ctx.V = (s32)((targetSource ^ targetResult) & (targetAddend ^ targetResult)) < 0;
                    ctx.R1 = targetResult;
                    // R2 is set to 0 as the third argument of PoisonedStatusTarget, with R0 and R1
                    // again the saved R5 and R6.
                    u32 zeroValue = 0x0;
                    ctx.N = (s32)zeroValue < 0;
                    ctx.Z = zeroValue == 0;
                    ctx.R2 = zeroValue;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8059E47; // 0x8059E45 + 1
                    PoisonedStatusTarget(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059E46))
                        return;
                }
            }
            // Copies R7 into R0 as the return value, frees the argument word and pops R4–R7.
            Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
            u32 r0Source = ctx.R7;
            u32 r0Addend = 0x0;
            u32 r0Result = r0Source + r0Addend;
            ctx.N = (s32)r0Result < 0;
            ctx.Z = r0Result == 0;
            ctx.C = r0Result < r0Source;
            ctx.V = (s32)((r0Source ^ r0Result) & (r0Addend ^ r0Result)) < 0;
            ctx.R0 = r0Result;
            ctx.R13 = ctx.R13 + 0x4;
            u32 popTop = ctx.R13;
            u32 popBase = popTop;
            ctx.R4 = Read32(popBase, 0x47084708);
            ctx.R5 = Read32(popBase + 0x4, 0x47084708);
            ctx.R6 = Read32(popBase + 0x8, 0x47084708);
            ctx.R7 = Read32(popBase + 0xC, 0x47084708);
            Cycles -= SequentialSaving(popBase, 4);
            ctx.R13 = popTop + 0x10;
            // The saved R14 is popped into R1, so R1 is clobbered on return and only R0 carries
            // the result.
            u32 returnPopTop = ctx.R13;
            u32 returnPopBase = returnPopTop;
            ctx.R1 = Read32(returnPopBase, 0x4DBE4DBE);
            ctx.R13 = returnPopTop + 0x4;
            u32 jumpTarget = ctx.R1;
            Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // When the popped target differs from the entry return address, targets inside this
            // function's own address range throw and others are followed with IndirectJump. The
            // unsigned subtraction covers both bounds in one comparison: 0x8059E20 gives 0x12 <
            // 0x46 and throws, while 0x8059E00 wraps to 0xFFFFFFF2 and jumps.
            if ((jumpTarget & ~1u) != returnAddress) {
                if ((jumpTarget & ~1u) - 0x8059E0Eu < 0x46u /* [0x8059E0E, 0x8059E54) */)
                    throw Recomp.JumpError("PoisonStingMoveAction", 0x8059E4E, jumpTarget);
                Recomp.IndirectJump(ctx, jumpTarget);
                return;
            }
        }

        /// <summary>
        /// Takes R0–R3 and a fifth argument on the caller's stack. R0 returns 1 only when
        /// HandleDamagingMove ran and returned nonzero, and 0 otherwise.
        /// </summary>
        public static void JumpKickMoveAction(RecompContext ctx)
        {
            u32 returnAddress = ctx.R14 & ~1u; // current function return location
            Cycles += 1 + ROMFetch(9, 2, 3, 0, 1);

            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14, then pushes R8 and R9 by way of R6 and R7, because a Thumb
            // push stores only low registers; the epilogue reverses this through R3 and R4.
            u32 stackTop = ctx.R13;
            u32 pushBase = stackTop - 0x14;
            Write32(pushBase, ctx.R4);
            Write32(pushBase + 0x4, ctx.R5);
            Write32(pushBase + 0x8, ctx.R6);
            Write32(pushBase + 0xC, ctx.R7);
            Write32(pushBase + 0x10, ctx.R14);
            Cycles -= SequentialSaving(pushBase, 5);
            ctx.R13 = stackTop - 0x14;
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            u32 highStackTop = ctx.R13;
            u32 highPushBase = highStackTop - 0x8;
            Write32(highPushBase, ctx.R6);
            Write32(highPushBase + 0x4, ctx.R7);
            Cycles -= SequentialSaving(highPushBase, 2);
            ctx.R13 = highStackTop - 0x8;
            // Reserves 0x2C bytes. Words [SP] to [SP+0x14] carry outgoing stack arguments, and
            // SP+0x18 and SP+0x28 are buffers whose addresses are passed to callees.
            ctx.R13 = ctx.R13 - 0x2C;
            // R6, R8 and R7 keep the incoming R0, R1 and R2 for the whole method; the incoming R3
            // moves to R1 for later use as a stack argument.
            ctx.R6 = ctx.R0;
            ctx.R8 = ctx.R1;
            ctx.R7 = ctx.R2;
            ctx.R1 = ctx.R3;
            // SP+0x48 is the first word above the saved registers (0x2C + 0x8 + 0x14), so it is
            // the caller's fifth argument; only its low byte is tested after the shift by 24.
            ctx.R0 = Word(ctx.R13 + 0x48, 0x22002200);
            ctx.R0 = ctx.R0 << 0x18;
            ctx.R2 = 0x0;
            // R9 is the method result and starts at 0. When that byte is nonzero,
            // HandleDamagingMove is skipped and R9 stays 0.
            ctx.R9 = ctx.R2;
            u32 flagValue = ctx.R0;
            ctx.Z = flagValue == 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(6, 1, 1, 0, 0);
                ctx.R3 = 0x80;
                /* LSL R3, R3, #1 */
                ctx.R3 = ctx.R3 << 0x1;
                // The incoming R3 becomes the stack argument of HandleDamagingMove, with R3 =
                // 0x100 and R0–R2 the saved first three arguments.
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R8;
                u32 damageSource = ctx.R7;
                u32 damageAddend = 0x0;
                u32 damageResult = damageSource + damageAddend;
                ctx.N = (s32)damageResult < 0;
                ctx.Z = damageResult == 0;
                ctx.C = damageResult < damageSource;
                ctx.V = (s32)((damageSource ^ damageResult) & (damageAddend ^ damageResult)) < 0;
                ctx.R2 = damageResult;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8059E83; // 0x8059E81 + 1
                HandleDamagingMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059E82))
                    return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // (-R0 | R0) >> 31 turns any nonzero value into 1 and zero into 0. For example, R0
                // = 5 gives 0xFFFFFFFB | 5, which has bit 31 set, so R9 = 1.
                ctx.R1 = 0x0 - ctx.R0;
                ctx.R1 = ctx.R1 | ctx.R0;
                ctx.R1 = ctx.R1 >> 0x1F;
                ctx.R9 = ctx.R1;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            u32 compareValue = ctx.R0;
            u32 compareOperand = 0x0;
            u32 compareResult = compareValue - compareOperand;
            ctx.N = (s32)compareResult < 0;
            ctx.Z = compareResult == 0;
            ctx.C = compareValue >= compareOperand;
            ctx.V = (s32)((compareValue ^ compareOperand) & (compareValue ^ compareResult)) < 0;
            // The block below runs when R9 is 0, that is, when the byte flag was set or
            // HandleDamagingMove returned 0.
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                u32 typeSource = ctx.R7;
                u32 typeAddend = 0x0;
                u32 typeResult = typeSource + typeAddend;
                ctx.N = (s32)typeResult < 0;
                ctx.Z = typeResult == 0;
                ctx.C = typeResult < typeSource;
                ctx.V = (s32)((typeSource ^ typeResult) & (typeAddend ^ typeResult)) < 0;
                ctx.R1 = typeResult;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8059E99; // 0x8059E97 + 1
                GetMoveTypeForMonster(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059E98))
                    return;
                Cycles += ROMFetch(7, 0, 0, 0, 0);
                // The value from GetMoveTypeForMonster is cut to its low byte (0x1234 becomes
                // 0x34) and kept in R4 as the third CalcDamage argument.
                ctx.R4 = ctx.R0;
                ctx.R4 = ctx.R4 << 0x18;
                ctx.R4 = ctx.R4 >> 0x18;
                ctx.R0 = ctx.R6;
                u32 powerSource = ctx.R7;
                u32 powerAddend = 0x0;
                u32 powerResult = powerSource + powerAddend;
                ctx.N = (s32)powerResult < 0;
                ctx.Z = powerResult == 0;
                ctx.C = powerResult < powerSource;
                ctx.V = (s32)((powerSource ^ powerResult) & (powerAddend ^ powerResult)) < 0;
                ctx.R1 = powerResult;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8059EA7; // 0x8059EA5 + 1
                GetMovePower(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059EA6))
                    return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // R5 keeps the GetMovePower result as the fourth CalcDamage argument;
                // GetMoveCritChance receives only the saved third argument in R0.
                ctx.R5 = ctx.R0;
                u32 critSource = ctx.R7;
                u32 critAddend = 0x0;
                u32 critResult = critSource + critAddend;
                ctx.N = (s32)critResult < 0;
                ctx.Z = critResult == 0;
                ctx.C = critResult < critSource;
                ctx.V = (s32)((critSource ^ critResult) & (critAddend ^ critResult)) < 0;
                ctx.R0 = critResult;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8059EAF; // 0x8059EAD + 1
                GetMoveCritChance(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059EAE))
                    return;
                Cycles += 1 + ROMFetch(6, 4, 4, 2, 0);
                // Builds five stack arguments for CalcDamage: the crit chance, the address SP+0x18
                // (whose word is read back below), 0x100, the halfword at R7+2, and R9, which is 0
                // here.
                Write32(ctx.R13, ctx.R0);
                ctx.R2 = ctx.R13 + 0x18;
                Write32(ctx.R13 + 0x4, ctx.R2);
                ctx.R0 = 0x80;
                /* LSL R0, R0, #1 */
                ctx.R0 = ctx.R0 << 0x1;
                Write32(ctx.R13 + 0x8, ctx.R0);
                ctx.R0 = Halfword(ctx.R7 + 0x2, 0x46484648);
                Write32(ctx.R13 + 0xC, ctx.R0);
                ctx.R0 = ctx.R9;
                Write32(ctx.R13 + 0x10, ctx.R0);
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R8;
                ctx.R2 = ctx.R4;
                u32 calcSource = ctx.R5;
                u32 calcAddend = 0x0;
                u32 calcResult = calcSource + calcAddend;
                ctx.N = (s32)calcResult < 0;
                ctx.Z = calcResult == 0;
                ctx.C = calcResult < calcSource;
                ctx.V = (s32)((calcSource ^ calcResult) & (calcAddend ^ calcResult)) < 0;
                ctx.R3 = calcResult;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8059ECF; // 0x8059ECD + 1
                CalcDamage(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059ECE))
                    return;
                Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                // Arguments for SetMessageArgument_2: a fixed address, the word at offset 0x70
                // from the saved first argument, and 0.
                ctx.R0 = 0x202DF98;
                ctx.R1 = Word(ctx.R6 + 0x70, 0xF016F016);
                u32 messageArgument = 0x0;
                ctx.N = (s32)messageArgument < 0;
                ctx.Z = messageArgument == 0;
                ctx.R2 = messageArgument;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8059ED9; // 0x8059ED7 + 1
                SetMessageArgument_2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059ED8))
                    return;
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                // The third argument is the word stored at the fixed address 0x80FC7C8, with R0
                // and R1 the saved first two arguments.
                ctx.R0 = 0x80FC7C8;
                ctx.R2 = Word(ctx.R0, 0x46414641);
                u32 displaySource = ctx.R6;
                u32 displayAddend = 0x0;
                u32 displayResult = displaySource + displayAddend;
                ctx.N = (s32)displayResult < 0;
                ctx.Z = displayResult == 0;
                ctx.C = displayResult < displaySource;
                ctx.V = (s32)((displaySource ^ displayResult) & (displayAddend ^ displayResult)) < 0;
                ctx.R0 = displayResult;
                ctx.R1 = ctx.R8;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8059EE5; // 0x8059EE3 + 1
                TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059EE4))
                    return;
                Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
                // Halves the signed value at SP+0x18, rounding toward zero by adding its sign bit
                // before the arithmetic shift: 7 gives 3, and -7 gives (-7 + 1) >> 1 = -3.
                ctx.R0 = Word(ctx.R13 + 0x18, 0x18401840);
                ctx.R1 = ctx.R0 >> 0x1F;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = (u32)((s32)ctx.R0 >> 0x1);
                Write32(ctx.R13 + 0x18, ctx.R0);
                u32 halvedDamage = ctx.R0;
                // A zero result is raised to 1, so stored values of 1, 0 and -1 all end up as 1.
                ctx.Z = halvedDamage == 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 0x1;
                    Write32(ctx.R13 + 0x18, ctx.R0);
                }
                Cycles += 2 + ROMFetch(5, 6, 6, 2, 1);
                // Calls sub_806F370_Async with both R0 and R1 set to the saved first argument, R2
                // the halved value and R3 = 0. Six stack words follow: the buffer address SP+0x28,
                // R9, 0x1F7, 0x13, 1 and R9 again.
                ctx.R2 = Word(ctx.R13 + 0x18, 0x90009000);
                ctx.R0 = ctx.R13 + 0x28;
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = ctx.R9;
                Write32(ctx.R13 + 0x4, ctx.R0);
                ctx.R0 = 0x1F7;
                Write32(ctx.R13 + 0x8, ctx.R0);
                ctx.R0 = 0x13;
                Write32(ctx.R13 + 0xC, ctx.R0);
                ctx.R0 = 0x1;
                Write32(ctx.R13 + 0x10, ctx.R0);
                ctx.R0 = ctx.R9;
                Write32(ctx.R13 + 0x14, ctx.R0);
                ctx.R0 = ctx.R6;
                u32 effectSource = ctx.R6;
                u32 effectAddend = 0x0;
                u32 effectResult = effectSource + effectAddend;
                ctx.C = effectResult < effectSource;
                ctx.V = (s32)((effectSource ^ effectResult) & (effectAddend ^ effectResult)) < 0;
                ctx.R1 = effectResult;
                u32 effectFlag = 0x0;
                ctx.N = (s32)effectFlag < 0;
                ctx.Z = effectFlag == 0;
                ctx.R3 = effectFlag;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8059F1B; // 0x8059F19 + 1
                sub_806F370_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059F1A))
                    return;
            }
            // R0 takes R9 as the return value before the frame is freed. R8 and R9 are restored
            // through R3 and R4, then R4–R7 are popped from the lower push.
            Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            ctx.R0 = ctx.R9;
            ctx.R13 = ctx.R13 + 0x2C;
            u32 highPopTop = ctx.R13;
            u32 highPopBase = highPopTop;
            ctx.R3 = Read32(highPopBase, 0x46A146A1);
            ctx.R4 = Read32(highPopBase + 0x4, 0x46A146A1);
            Cycles -= SequentialSaving(highPopBase, 2);
            ctx.R13 = highPopTop + 0x8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            u32 popTop = ctx.R13;
            u32 popBase = popTop;
            ctx.R4 = Read32(popBase, 0x47084708);
            ctx.R5 = Read32(popBase + 0x4, 0x47084708);
            ctx.R6 = Read32(popBase + 0x8, 0x47084708);
            ctx.R7 = Read32(popBase + 0xC, 0x47084708);
            Cycles -= SequentialSaving(popBase, 4);
            ctx.R13 = popTop + 0x10;
            u32 returnPopTop = ctx.R13;
            u32 returnPopBase = returnPopTop;
            // The return target is popped into R1 and checked as in PoisonStingMoveAction, here
            // against this function's range [0x8059E56, 0x8059F38).
            ctx.R1 = Read32(returnPopBase, 0x0);
            ctx.R13 = returnPopTop + 0x4;
            u32 jumpTarget = ctx.R1;
            Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget & ~1u) != returnAddress) {
                if ((jumpTarget & ~1u) - 0x8059E56u < 0xE2u /* [0x8059E56, 0x8059F38) */)
                    throw Recomp.JumpError("JumpKickMoveAction", 0x8059F28, jumpTarget);
                Recomp.IndirectJump(ctx, jumpTarget);
                return;
            }
        }
    }
}
