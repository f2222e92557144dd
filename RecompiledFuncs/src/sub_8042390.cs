/*
 * Runs a guest Thumb routine on the shared RecompContext registers and charges its cycle costs to
 * the scheduler's Cycles counter as it goes. It saves r4-r6 and LR, opens a 24-byte stack frame,
 * and calls sub_8042768 with the incoming r0 and r1. If that call returns a zero low byte, the
 * routine goes straight to the epilogue. Otherwise it picks a byte from the r1 structure, scales
 * two words of the r0 structure down by 256 into a packed pair, derives a halved value, and passes
 * these with a filled buffer to sub_800E49C. It then runs frame actions until sub_800E9A8 reports
 * zero or 1000 passes elapse, and returns through the saved LR.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes pointer arguments in r0 and r1. On exit SP and r4-r6 are restored, and r0
            /// holds the popped return address.
            /// </summary>
            public static void sub_8042390(RecompContext ctx)
            {
                // This is LR with the Thumb bit cleared. The final bx compares against it, so a
                // normal return ends this C# call instead of dispatching an indirect jump.
                uint origReturn = ctx.R14 & ~1u;

                Cycles += ROMFetch(4, 1, 1, 0, 0);
                // Pending scheduler events run before any guest memory is touched.
                if (Cycles >= NextEvent) HandleEvents(ctx);
                // push {r4-r6, lr}
                {
                    // The registers are stored upward from the new SP: r4 lowest and LR at old
                    // SP-4. The pop at the end reads them back from the same slots.
                    uint tmp = ctx.R13 - 16;
                    Write32(tmp + 0, ctx.R4);
                    Write32(tmp + 4, ctx.R5);
                    Write32(tmp + 8, ctx.R6);
                    Write32(tmp + 12, ctx.R14);
                    ctx.R13 = tmp;
                    Cycles -= SequentialSaving(tmp, 4);
                }
                // sub sp, #0x18
                ctx.R13 = (uint)(ctx.R13 - 24);
                // mov r5, r0
                ctx.R5 = ctx.R0;
                // add r4, r1, #0x00
                ctx.R4 = AddWithFlags(ctx, ctx.R1, 0x00);
                // bl sub_8042768
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // LR gets the guest return address with bit 0 set, as hardware would. After the
                // call, if unwinding is in progress and cannot resume at that address with the bit
                // cleared, the method returns at once and skips the rest of its body.
                ctx.R14 = 0x804239D;
                Funcs.sub_8042768(ctx);
                if (IsUnwinding && !TryResumeAt(0x804239C)) return;
                // lsl r0, r0, #0x18
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so a return of 0x100
                // counts as zero.
                ctx.R0 = ctx.R0 << 24;
                // cmp r0, #0x00
                CompareWithFlags(ctx, ctx.R0, 0x00);
                if (ctx.Z)
                {
                    // Zero result: only the taken-branch cost is charged and control falls to the
                    // epilogue.
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    // ldrb r1, [r4]
                    ctx.R1 = Read8(ctx.R4, 1074282504u);
                    // mov r0, #0x08
                    ctx.R0 = 0x08;
                    // and r0, r1
                    ctx.R0 &= ctx.R1;
                    // mov r6, #0x00
                    ctx.R6 = 0x00;
                    // Only Z is set because the branch reads nothing else. r6 stays 0 when bit 3
                    // of the byte at r4 is set.
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // ldrb r6, [r4, #0x02]
                        Cycles += 1 + ROMFetch(0, 0, 0, 0, 1);
                        // Bit 3 is clear, so the byte at r4+2 becomes the selector in r6.
                        ctx.R6 = Read8(ctx.R4 + 2, 553656576u);
                    }
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // add r0, r6, #0x00
                    ctx.R0 = AddWithFlags(ctx, ctx.R6, 0x00);
                    // mov r1, #0x00
                    ctx.R1 = MoveWithFlags(ctx, 0x00);
                    // bl sub_800EF40
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80423B9;
                    // sub_800EF40 receives the selector byte in r0 and 0 in r1.
                    Funcs.sub_800EF40(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80423B8)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // bl sub_800EF64
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80423BD;
                    // Nothing is reloaded between the calls, so sub_800EF64 sees whatever
                    // registers sub_800EF40 left.
                    Funcs.sub_800EF64(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80423BC)) return;
                    // mov r0, #0x04
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0x04;
                    // mov r1, #0x42
                    ctx.R1 = MoveWithFlags(ctx, 0x42);
                    // bl DungeonWaitFrames_Async
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80423C5;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80423C4)) return;
                    // ldr r0, [r5, #0x0c]
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // Comparing with 0 leaves N==V exactly when the word is signed non-negative.
                    // Negative words get 255 added first, so the shift below divides by 256 toward
                    // zero.
                    ctx.R0 = Word(ctx.R5 + 12, 3657488896u);
                    // cmp r0, #0x00
                    CompareWithFlags(ctx, ctx.R0, 0x00);
                    if (ctx.N == ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        // add r0, #0xff
                        ctx.R0 = ctx.R0 + 0xff;
                    }
                    Cycles += 3 + ROMFetch(5, 2, 2, 2, 1);
                    // lsl r0, r0, #0x08
                    ctx.R0 = ctx.R0 << 8;
                    // lsr r0, r0, #0x10
                    ctx.R0 = ctx.R0 >> 16;
                    ctx.R1 = 0xFFFF0000;
                    // ldr r2, [sp, #0x14]
                    ctx.R2 = Word(ctx.R13 + 20, 1124221698u);
                    // The high halfword already in the sp+0x14 slot is kept, and the new quotient
                    // replaces the low halfword.
                    ctx.R2 = ctx.R2 & ctx.R1;
                    // orr r2, r0
                    ctx.R2 = ctx.R2 | ctx.R0;
                    // str r2, [sp, #0x14]
                    Write32(ctx.R13 + 20, ctx.R2);
                    // ldr r0, [r5, #0x10]
                    ctx.R0 = Word(ctx.R5 + 16, 3657488896u);
                    // cmp r0, #0x00
                    CompareWithFlags(ctx, ctx.R0, 0x00);
                    if (ctx.N == ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        // add r0, #0xff
                        ctx.R0 = ctx.R0 + 0xff;
                    }
                    Cycles += 5 + ROMFetch(17, 4, 4, 2, 3);
                    // lsl r0, r0, #0x08
                    ctx.R0 = ctx.R0 << 8;
                    // lsr r0, r0, #0x10
                    ctx.R0 = ctx.R0 >> 16;
                    // lsl r0, r0, #0x10
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R4 = 0xFFFF;
                    ctx.R4 = ctx.R4 & ctx.R2;
                    // r4 combines the first quotient as the low half with the second quotient as
                    // the high half, and is stored back as the pair.
                    ctx.R4 = ctx.R4 | ctx.R0;
                    // str r4, [sp, #0x14]
                    Write32(ctx.R13 + 20, ctx.R4);
                    // asr r4, r4, #0x10
                    ctx.R4 = (uint)((int)ctx.R4 >> 16);
                    ctx.R0 = 0x203B418;
                    // ldr r0, [r0]
                    ctx.R0 = Word(ctx.R0, 406853696u);
                    ctx.R1 = 98802;
                    // Loads a pointer from the fixed address 0x203B418 and reads the signed
                    // halfword 98802 bytes past it. That halfword is subtracted from the quotient.
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // mov r1, #0x00
                    ctx.R1 = 0x00;
                    // ldrsh r0, [r0, r1]
                    ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 266342368u);
                    // sub r4, r0
                    ctx.R4 = ctx.R4 - ctx.R0;
                    // lsr r0, r4, #0x1f
                    ctx.R0 = ctx.R4 >> 31;
                    // add r4, r0
                    ctx.R4 = ctx.R4 + ctx.R0;
                    // asr r4, r4, #0x01
                    ctx.R4 = (uint)((int)ctx.R4 >> 1);
                    // add r4, #0x01
                    ctx.R4 = ctx.R4 + 0x01;
                    // mov r1, r5
                    ctx.R1 = ctx.R5;
                    // add r1, #0x28
                    ctx.R1 = AddWithFlags(ctx, ctx.R1, 0x28);
                    // add r0, sp, #0x04
                    ctx.R0 = ctx.R13 + 4;
                    // bl sub_8005700
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8042413;
                    Funcs.sub_8005700(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8042412)) return;
                    Cycles += ROMFetch(5, 1, 1, 0, 0);
                    // add r1, sp, #0x14
                    ctx.R1 = ctx.R13 + 20;
                    // str r4, [sp, #0x00]
                    Write32(ctx.R13, ctx.R4);
                    // add r0, r6, #0x00
                    ctx.R0 = AddWithFlags(ctx, ctx.R6, 0x00);
                    // add r2, sp, #0x04
                    ctx.R2 = ctx.R13 + 4;
                    // mov r3, #0x00
                    ctx.R3 = MoveWithFlags(ctx, 0x00);
                    // bl sub_800E49C
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8042421;
                    Funcs.sub_800E49C(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8042420)) return;
                    Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                    // mov r5, r0
                    ctx.R5 = ctx.R0;
                    // mov r4, #0x00
                    ctx.R4 = 0x00;
                    // r6 is reused as the loop bound and r4 as the pass counter.
                    ctx.R6 = 999;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    while (true)
                    {
                        // cmp r4, r6
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        CompareWithFlags(ctx, ctx.R4, ctx.R6);
                        // The loop exits only when r4 > 999 signed, so r4 runs 0 to 999 for at
                        // most 1000 passes.
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        // mov r0, #0x42
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = MoveWithFlags(ctx, 0x42);
                        // bl DungeonRunFrameActions
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8042449;
                        Funcs.DungeonRunFrameActions(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8042448)) return;
                        // add r0, r5, #0x00
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = AddWithFlags(ctx, ctx.R5, 0x00);
                        // bl sub_800E9A8
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x804244F;
                        Funcs.sub_800E9A8(ctx);
                        if (IsUnwinding && !TryResumeAt(0x804244E)) return;
                        // lsl r0, r0, #0x18
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        // cmp r0, #0x00
                        CompareWithFlags(ctx, ctx.R0, 0x00);
                        // A zero low byte from sub_800E9A8 ends the loop before the counter
                        // advances.
                        if (ctx.Z) break;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // add r4, #0x01
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        // This check on the back edge lets scheduler events run between passes of
                        // a loop that can span many frames.
                        if (Cycles >= NextEvent) HandleEvents(ctx);
                        ctx.R4 = ctx.R4 + 1;
                    }
                }
                // add sp, #0x18
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 = ctx.R13 + 24;
                // pop {r4-r6}
                {
                    uint tmp = ctx.R13;
                    ctx.R4 = Read32(tmp + 0, 1191200512u);
                    ctx.R5 = Read32(tmp + 4, 1191200512u);
                    ctx.R6 = Read32(tmp + 8, 1191200512u);
                    Cycles -= SequentialSaving(tmp, 3);
                    // Restores r4-r6 from the push slots after the 24-byte frame is dropped.
                    ctx.R13 = tmp + 12;
                }
                // pop {r0}
                ctx.R0 = Read32(ctx.R13, 3044062576u);
                ctx.R13 = ctx.R13 + 4;
                // bx r0
                uint target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) != 0);
                // A target matching origReturn is a plain C# return.
                if ((target & ~1u) != origReturn)
                {
                    // The unsigned subtraction checks both bounds at once, because targets below
                    // 0x8042392 wrap to huge values. 0x80423A0 gives 14, which is below 202, and
                    // throws. 0x8042500 gives 366 and is passed to IndirectJump.
                    if ((target & ~1u) - 0x8042392u < 202u)
                        throw JumpError("sub_8042390", 0x804245Au, target);
                    IndirectJump(ctx, target);
                }

                // C is set when the unsigned sum wraps. V is set when both operands share a sign
                // that the result lacks. 0x7FFFFFFF + 1 gives N=1, V=1, C=0. Adding 0, as done
                // here, copies the value with C and V cleared.
                static uint AddWithFlags(RecompContext c, uint a, uint b)
                {
                    uint result = a + b;
                    c.N = (int)result < 0;
                    c.Z = result == 0;
                    c.C = result < a;
                    c.V = (int)((a ^ result) & (b ^ result)) < 0;
                    return result;
                }

                // C means no borrow, that is a >= b unsigned. V is set when a and b differ in sign
                // and the result's sign differs from a's. Comparing 0 with 999 gives N=1 and V=0,
                // so N!=V means signed less.
                static void CompareWithFlags(RecompContext c, uint a, uint b)
                {
                    uint result = a - b;
                    c.N = (int)result < 0;
                    c.Z = result == 0;
                    c.C = a >= b;
                    c.V = (int)((a ^ b) & (a ^ result)) < 0;
                }

                // Only N and Z are updated; C and V keep their earlier values.
                static uint MoveWithFlags(RecompContext c, uint value)
                {
                    c.N = (int)value < 0;
                    c.Z = value == 0;
                    return value;
                }
            }
        }
    }
}
