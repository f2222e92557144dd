/*
 * Recompiled fixed-point helpers that work on a RecompContext's registers and emulated memory,
 * charging CPU cycles to Scheduler and servicing events once Cycles reaches NextEvent.
 * FP24_8_Hypot takes the magnitudes of r0 and r1, orders them so r5 holds the larger, and refines
 * the pair over three passes through s24_8_div and s24_8_mul, returning r5 in r0. The FP48_16
 * routines move values between a 32-bit register and a two-word record addressed by r0, treating
 * the first word as the high word and the second as the low word. Each routine saves its link
 * register on the emulated stack and pops it back at the end. It returns normally only when the
 * popped address equals the caller's; otherwise it either throws or jumps indirectly.
 */
using System.Numerics;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using AGBModern;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// On entry r0 and r1 are the two operands; on return r0 holds the result and r4–r7 are
        /// restored from the stack. Example: (3, -4) gives magnitudes 3 and 4, which are swapped so
        /// r5 = 4 and r6 = 3, and the passes then move r5 toward 5 while r6 shrinks. This assumes
        /// the callees multiply and divide in one consistent scale.
        /// </summary>
        public static void FP24_8_Hypot(RecompContext ctx)
        {
            // The return address has its Thumb bit cleared so it can be compared with the address
            // popped at the end.
            uint return_addr = ctx.R14 & ~1U;
            // Entry fetch cost is charged first, and pending events run before any register is
            // touched.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // push {r4,r5,r6,r7,r14}
                uint addr = ctx.R13 - 0x14; // -20
                // Saves r4–r7 and the link register in ascending address order, as a Thumb push
                // does; the pops at the end read them back from the same slots.
                Memory.Write32((uint)addr, ctx.R4);
                Memory.Write32((uint)addr + 0x4, ctx.R5);
                Memory.Write32((uint)addr + 0x8, ctx.R6);
                Memory.Write32((uint)addr + 0xC, ctx.R7);
                Memory.Write32((uint)addr + 0x10, ctx.R14);
                // Five consecutive words are stored, so the sequential-access saving is subtracted
                // from the cycles already charged.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
                ctx.R13 = ctx.R13 - 0x14;    // -20
                // r5 and r6 become the working copies of the operands, because r0 and r1 are
                // reused as call arguments below.
                ctx.R5 = ctx.R0;    // mov r5, r0
                ctx.R6 = ctx.R1;    // mov r6, r1
            }
            {
                // cmp r5, #0x0
                uint left = (uint)ctx.R5;
                // With right = 0, temp equals left, so N is r5's sign bit and V is always false;
                // the bge below therefore branches exactly when r5's sign bit is clear.
                uint right = (uint)0;
                uint temp = left - right;
                ctx.N = (int)temp < 0;
                ctx.V = ((left ^ right) & (left ^ temp)) >> 31 != 0;
            }
            {
                // bge
                if (ctx.N == ctx.V) {
                    // A non-negative r5 takes the branch past the negation and is charged the
                    // branch path's fetch cost.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // A negative r5 falls through to negs, which gives its magnitude; 0x80000000
                    // negates to itself and stays negative.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {
                        // negs r5, r5
                        ctx.R5 = 0 - ctx.R5;
                    }
                }
                // This cost is charged on both paths once the branch is resolved.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                // cmp r6, #0x0
                uint left = (uint)ctx.R6;
                // Same sign test for the second operand.
                uint right = (uint)0;
                uint temp = left - right;
                ctx.N = (int)temp < 0;
                ctx.V = ((left ^ right) & (left ^ temp)) >> 31 != 0;
            }
            {
                // bge
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Example: r1 = -4 makes r6 = 4.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {
                        // negs r6, r6
                        ctx.R6 = 0 - ctx.R6;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                // cmp r5, r6
                uint left = (uint)ctx.R5;
                uint right = (uint)ctx.R6;
                uint temp = left - right;
                ctx.N = (int)temp < 0;
                // V records signed overflow, so N == V still means r5 >= r6 when the subtraction
                // wraps.
                ctx.V = ((left ^ right) & (left ^ temp)) >> 31 != 0;
            }
            {
                // bge
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // When r5 < r6, the three moves swap them through r4, so from here on r5 holds
                    // the larger magnitude and r6 the smaller. Example: magnitudes 3 and 4 become
                    // r5 = 4, r6 = 3.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // mov r4, r5
                        ctx.R4 = ctx.R5;
                    }
                    {
                        // mov r5, r6
                        ctx.R5 = ctx.R6;
                    }
                    {
                        // mov r6, r4
                        ctx.R6 = ctx.R4;
                    }
                }
                // Charged after either outcome of the ordering step.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                // cmp r6, #0x0
                ctx.Z = ctx.R6 == 0;
            }
            {
                // beq
                if (ctx.Z) {
                    // If the smaller magnitude is zero, the loop is skipped and the larger
                    // magnitude is returned unchanged. Example: (0, -7) gives r5 = 7, r6 = 0 and
                    // result 7.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // r7 counts down from 2 and the loop exits once it goes negative, so the body
                    // runs exactly three times (r7 = 2, 1, 0).
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {
                        // mov r7, #0x2
                        ctx.R7 = 2;
                    }
                    // Each pass computes r = (r6/r5)², s = r/(4 + r), then r5 += 2·s·r5 and r6 =
                    // s·r6. In exact arithmetic this keeps r5² + r6² unchanged while r6 shrinks,
                    // so r5 approaches sqrt(r5² + r6²).
                    while (true) {
                        // Events are checked at the top of every pass, not only at entry.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        {
                            // mov r0, r6
                            ctx.R0 = ctx.R6;
                        }
                        {
                            // adds r1, r5, #0x0
                            uint temp = (uint)ctx.R5 + 0;
                            // Adding zero copies r5 into r1 and sets flags; C and V always come
                            // out false, because temp equals the source.
                            ctx.N = (int)temp < 0;
                            ctx.Z = temp == 0;
                            ctx.C = temp < ctx.R5;
                            ctx.V = (((uint)ctx.R5 ^ temp) & (0 ^ temp)) >> 31 != 0;
                            ctx.R1 = temp;
                        }
                        // The cost of the bl pair is charged before control passes to the callee.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        {
// bl 0x08009FE2
                            ctx.R14 = 0x08009FE3;
// Division is called with r0 = the smaller value and r1 = the larger; its result is read from r0.
Funcs.s24_8_div(ctx);
// If the recompiler is unwinding after the call, this call's return site is offered to
// TryResumeAt. When that declines, this method returns at once, skipping the rest of the body and
// the epilogue that restores r4–r7 and the stack pointer.
if (Recomp.IsUnwinding) {
    if (!Recomp.TryResumeAt(0x08009FE2)) {
        return;
    }
}
                        }
                        // r4 keeps the ratio so it can be passed as both operands of the next
                        // multiply, which squares it.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            // mov r4, r0
                            ctx.R4 = ctx.R0;
                        }
                        {
                            // adds r1, r4, #0x0
                            uint temp = (uint)ctx.R4 + 0;
                            ctx.N = (int)temp < 0;
                            ctx.Z = temp == 0;
                            ctx.C = temp < ctx.R4;
                            ctx.V = (((uint)ctx.R4 ^ temp) & (0 ^ temp)) >> 31 != 0;
                            ctx.R1 = temp;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        {
// bl 0x08009FEA
                            ctx.R14 = 0x08009FEB;
// Both r0 and r1 hold the ratio here, so the product in r0 is its square, r.
Funcs.s24_8_mul(ctx);
if (Recomp.IsUnwinding) {
    if (!Recomp.TryResumeAt(0x08009FEA)) {
        return;
    }
}
                        }
                        // 0x80 << 3 = 0x400, which is 4.0 when 8 bits are fraction. The moves
                        // below set r1 = r + 0x400 and r0 = r, so the next division forms s = r/(4
                        // + r).
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        {
                            // mov r4, r0
                            ctx.R4 = ctx.R0;
                        }
                        {
                            // mov r0, #0x80
                            ctx.R0 = 128;
                        }
                        {
                            // lsls r0, r0, #0x3
                            ctx.R0 = ctx.R0 << 3;
                        }
                        {
                            // add r1, r4, r0
                            ctx.R1 = ctx.R4 + ctx.R0;
                        }
                        {
                            // adds r0, r4, #0x0
                            uint temp = (uint)ctx.R4 + 0;
                            ctx.N = (int)temp < 0;
                            ctx.Z = temp == 0;
                            ctx.C = temp < ctx.R4;
                            ctx.V = (((uint)ctx.R4 ^ temp) & (0 ^ temp)) >> 31 != 0;
                            ctx.R0 = temp;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        {
// bl 0x08009FF8
                            ctx.R14 = 0x08009FF9;
Funcs.s24_8_div(ctx);
if (Recomp.IsUnwinding) {
    if (!Recomp.TryResumeAt(0x08009FF8)) {
        return;
    }
}
                        }
                        // s is kept in r4 and used twice; r0 = r5 (the larger value) and r1 = s
                        // for the multiply that follows.
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        {
                            // mov r4, r0
                            ctx.R4 = ctx.R0;
                        }
                        {
                            // mov r0, r5
                            ctx.R0 = ctx.R5;
                        }
                        {
                            // adds r1, r4, #0x0
                            uint temp = (uint)ctx.R4 + 0;
                            ctx.N = (int)temp < 0;
                            ctx.Z = temp == 0;
                            ctx.C = temp < ctx.R4;
                            ctx.V = (((uint)ctx.R4 ^ temp) & (0 ^ temp)) >> 31 != 0;
                            ctx.R1 = temp;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        {
// bl 0x0800A002
                            ctx.R14 = 0x0800A003;
// Computes r5·s; the product is doubled and added to r5 just below.
Funcs.s24_8_mul(ctx);
if (Recomp.IsUnwinding) {
    if (!Recomp.TryResumeAt(0x0800A002)) {
        return;
    }
}
                        }
                        // lsls by 1 doubles the product, so r5 becomes r5 + 2·r5·s.
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        {
                            // lsls r0, r0, #0x1
                            ctx.R0 = ctx.R0 << 1;
                        }
                        {
                            // add r5, r5, r0
                            ctx.R5 = ctx.R5 + ctx.R0;
                        }
                        {
                            // mov r0, r6
                            ctx.R0 = ctx.R6;
                        }
                        {
                            // adds r1, r4, #0x0
                            uint temp = (uint)ctx.R4 + 0;
                            ctx.N = (int)temp < 0;
                            ctx.Z = temp == 0;
                            ctx.C = temp < ctx.R4;
                            ctx.V = (((uint)ctx.R4 ^ temp) & (0 ^ temp)) >> 31 != 0;
                            ctx.R1 = temp;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        {
// bl 0x0800A00E
                            ctx.R14 = 0x0800A00F;
// Multiplies the previous smaller value r6 by s; the product replaces r6 for the next pass.
Funcs.s24_8_mul(ctx);
if (Recomp.IsUnwinding) {
    if (!Recomp.TryResumeAt(0x0800A00E)) {
        return;
    }
}
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            // mov r6, r0
                            ctx.R6 = ctx.R0;
                        }
                        {
                            // subs r7, r7, #0x1
                            ctx.R7 = ctx.R7 - 1;
                            // N and V come from the decremented r7, so the bge below continues
                            // while r7 >= 0.
                            uint left = (uint)ctx.R7;
                            uint right = (uint)0;
                            uint temp = left - right;
                            ctx.N = (int)temp < 0;
                            ctx.V = ((left ^ right) & (left ^ temp)) >> 31 != 0;
                        }
                        {
                            // bge
                            if (ctx.N != ctx.V) {
                                // Once r7 has gone negative, after the third pass, the loop ends.
                                break;
                            }
                            // The branch-back cost is charged only when another pass follows.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // Charged on both exits, whether the loop ran or was skipped.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            }
            {
                // adds r0, r5, #0x0
                uint temp = (uint)ctx.R5 + 0;
                // r5 is copied to r0 as the result; as with the other adds #0 copies, C and V come
                // out false.
                ctx.N = (int)temp < 0;
                ctx.Z = temp == 0;
                ctx.C = temp < ctx.R5;
                ctx.V = (((uint)ctx.R5 ^ temp) & (0 ^ temp)) >> 31 != 0;
                ctx.R0 = temp;
            }
            {
                // pop {r4,r5,r6,r7}
                uint addr = ctx.R13;
                // Restores r4–r7 from the slots written by the entry push, then releases 16 bytes
                // of stack.
                ctx.R4 = Memory.Read32((uint)addr, 0x47084708);
                ctx.R5 = Memory.Read32((uint)addr + 0x4, 0x47084708);
                ctx.R6 = Memory.Read32((uint)addr + 0x8, 0x47084708);
                ctx.R7 = Memory.Read32((uint)addr + 0xC, 0x47084708);
                // Four sequential reads earn the same kind of cycle saving as the push.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = ctx.R13 + 0x10;
            }
            {
                // pop {r1}
                uint addr = ctx.R13;
                // The saved link register is popped into r1 rather than the program counter, so r1
                // carries the return address out of this method.
                ctx.R1 = Memory.Read32((uint)addr, 0);
                ctx.R13 = ctx.R13 + 0x4;
            }
            // Charges for the branch to the popped address, passing whether its Thumb bit is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // If the popped address matches the entry link register, the C# method simply returns
            // to its caller.
            if ((ctx.R1 & ~(uint)1) != return_addr) {
                // An address within 0x64 bytes of 0x08009FBA, this function's own range, is
                // treated as an error. The unsigned subtraction wraps addresses below the start to
                // large values, so they fall outside the test.
                if ((ctx.R1 & ~(uint)1) - 0x08009FBA < 0x64) {
                    throw Recomp.JumpError("FP24_8_Hypot", 0x0800A01C, ctx.R1);
                }
                // Any other address goes through the indirect-jump path.
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Writes r1 into the record at r0: the first word gets r1's upper 16 bits, and the second
        /// gets its lower 16 bits moved to the top. Example: r1 = 0x00012345 gives words 0x00000001
        /// and 0x23450000.
        /// </summary>
        public static void FP48_16_FromS32(RecompContext ctx)
        {
            uint return_addr = ctx.R14 & ~1U;
            // Entry cost is charged once here; this routine has no loop or call.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 4, 4, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // push {r4,r14}
                uint addr = ctx.R13 - 0x8; // -8
                // r4 is saved because the mask below overwrites it.
                Memory.Write32((uint)addr, ctx.R4);
                Memory.Write32((uint)addr + 0x4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = ctx.R13 - 0x8;    // -8
                // r3 keeps the record pointer because r0 is reused as scratch. Next, r4 gets
                // 0xFFFF0000, the first word is stored as r1 >> 16 and the second as r1 << 16, and
                // r0 is set to r1 & 0x8000 to test bit 15 of the input.
                ctx.R3 = ctx.R0;    // mov r3, r0
            }
            {
                // ldr r4, =0xFFFF0000
                ctx.R4 = 0xFFFF0000;
            }
            {
                // lsrs r2, r1, #0x10
                ctx.R2 = ctx.R1 >> 16;
            }
            {
                // str r2, [r3]
                Memory.Write32(ctx.R3, ctx.R2);
            }
            {
                // lsls r0, r1, #0x10
                ctx.R0 = ctx.R1 << 16;
            }
            {
                // str r0, [r3, #0x4]
                Memory.Write32(ctx.R3 + 0x4, ctx.R0);
            }
            {
                // movs r0, #0x80
                ctx.R0 = 128;
            }
            {
                // lsls r0, r0, #0x8
                ctx.R0 = ctx.R0 << 8;
            }
            {
                // ands r0, r1
                ctx.R0 = ctx.R0 & ctx.R1;
            }
            {
                // cmp r0, #0x0
                uint left = (uint)ctx.R0;
                // Z is set when bit 15 of r1 is clear.
                uint right = (uint)0;
                uint temp = left - right;
                ctx.N = (int)temp < 0;
                ctx.Z = temp == 0;
                ctx.C = left >= right;
                ctx.V = ((left ^ right) & (left ^ temp)) >> 31 != 0;
            }
            {
                // beq
                if (ctx.Z) {
                    // Bit 15 clear: the first word stays as r1 >> 16.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Bit 15 set: the first word's top half is filled with ones by OR with
                    // 0xFFFF0000, and the word is stored again. Example: r1 = 0x00018000 makes the
                    // first word 0xFFFF0001 and the second 0x80000000.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    {
                        // orrs r2, r4
                        uint value = (uint)ctx.R4;
                        uint temp = (uint)ctx.R2 | value;
                        ctx.N = (int)temp < 0;
                        ctx.Z = temp == 0;
                        ctx.R2 = temp;
                    }
                    {
                        // str r2, [r3]
                        Memory.Write32(ctx.R3, ctx.R2);
                    }
                }
                // Charged on both paths.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            }
            {
                // pop {r4}
                uint addr = ctx.R13;
                // Restores r4 from the first pushed slot.
                ctx.R4 = Memory.Read32((uint)addr, 0x47004700);
                ctx.R13 = ctx.R13 + 0x4;
            }
            {
                // pop {r0}
                uint addr = ctx.R13;
                // The return address is popped into r0, so on return r0 holds that address rather
                // than the record pointer.
                ctx.R0 = Memory.Read32((uint)addr, 0);
                ctx.R13 = ctx.R13 + 0x4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~(uint)1) != return_addr) {
                // Own-range test covering 0x0800A022 up to 0x25 bytes beyond, using the same
                // wrap-around check as the hypot routine.
                if ((ctx.R0 & ~(uint)1) - 0x0800A022 < 0x26) {
                    throw Recomp.JumpError("FP48_16_FromS32", 0x0800A040, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Reads the record at r0 and returns its middle 32 bits in r0: the first word's low
        /// halfword on top and the second word's high halfword below. One is added when bit 15 of
        /// the second word is set. Example: words 0x00000001 and 0x00028000 give 0x00010002; bit 15
        /// is set, so the result is 0x00010003.
        /// </summary>
        public static void FP48_16_ToS32(RecompContext ctx)
        {
            uint return_addr = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // push {r14}
                uint addr = ctx.R13 - 0x4; // -4
                // Only the link register is saved, because this routine uses r0–r2 as scratch.
                Memory.Write32((uint)addr, ctx.R14);
                ctx.R13 = ctx.R13 - 0x4;    // -4
            }
            {
                // ldrh r1, [r0]
                uint addr = (uint)ctx.R0;
                // The halfword at the record's start becomes the upper 16 bits of the result
                // through the shift below.
                ctx.R1 = Loads.Halfword(addr, 0x68406840);
            }
            {
                // lsls r2, r1, #0x10
                ctx.R2 = ctx.R1 << 16;
            }
            {
                // ldr r0, [r0, #0x4]
                uint addr = (uint)ctx.R0 + 0x4;
                // r0 is reused for the second word. r2 then gains that word's upper 16 bits, and
                // r0 is masked with 0x8000 to test bit 15, the highest bit dropped by the shift.
                ctx.R0 = Loads.Word(addr, 0x430A430A);
            }
            {
                // lsrs r1, r0, #0x10
                ctx.R1 = ctx.R0 >> 16;
            }
            {
                // orrs r2, r1
                ctx.R2 = ctx.R2 | ctx.R1;
            }
            {
                // movs r1, #0x80
                ctx.R1 = 128;
            }
            {
                // lsls r1, r1, #0x8
                ctx.R1 = ctx.R1 << 8;
            }
            {
                // ands r0, r1
                ctx.R0 = ctx.R0 & ctx.R1;
            }
            {
                // cmp r0, #0x0
                ctx.Z = ctx.R0 == 0;
            }
            {
                // beq
                if (ctx.Z) {
                    // Bit 15 clear: the truncated value is returned as it is.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Bit 15 set: one is added. The addition can carry through the whole word, so
                    // 0xFFFFFFFF becomes 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {
                        // adds r2, #0x1
                        ctx.R2 = ctx.R2 + 1;
                    }
                }
                // Charged on both paths before the result moves to r0.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            }
            {
                // adds r0, r2, #0x0
                uint temp = (uint)ctx.R2 + 0;
                ctx.N = (int)temp < 0;
                ctx.Z = temp == 0;
                ctx.C = temp < ctx.R2;
                ctx.V = (((uint)ctx.R2 ^ temp) & (0 ^ temp)) >> 31 != 0;
                ctx.R0 = temp;
            }
            {
                // pop {r1}
                uint addr = ctx.R13;
                // The return address is popped into r1, so r0 keeps the result.
                ctx.R1 = Memory.Read32((uint)addr, 0);
                ctx.R13 = ctx.R13 + 0x4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & ~(uint)1) != return_addr) {
                // Own-range test covering 0x0800A04A up to 0x1B bytes beyond.
                if ((ctx.R1 & ~(uint)1) - 0x0800A04A < 0x1c) {
                    throw Recomp.JumpError("FP48_16_ToS32", 0x0800A064, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Same structure as the 16-bit variant, shifted by 8 instead. The result is (first byte
        /// &lt;&lt; 24) | (second word &gt;&gt; 8), plus one when bit 15 of the second word is set.
        /// Example: byte 0x01 and second word 0x00001200 give 0x01000012; 0x1200 has bit 15 clear,
        /// so nothing is added.
        /// </summary>
        public static void FP48_16_ToF248(RecompContext ctx)
        {
            uint return_addr = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // push {r14}
                uint addr = ctx.R13 - 0x4; // -4
                Memory.Write32((uint)addr, ctx.R14);
                ctx.R13 = ctx.R13 - 0x4;    // -4
            }
            {
                // ldrb r1, [r0]
                uint addr = (uint)ctx.R0;
                // A single byte is read at the record's start; after the shift its bits land in
                // bits 24–31.
                ctx.R1 = Memory.Read8(addr, 0x68406840);
            }
            {
                // lsls r2, r1, #0x18
                ctx.R2 = ctx.R1 << 24;
            }
            {
                // ldr r0, [r0, #0x4]
                uint addr = (uint)ctx.R0 + 0x4;
                // The second word's upper 24 bits fill result bits 0–23 after lsrs #8, and its bit
                // 15 decides the increment below.
                ctx.R0 = Loads.Word(addr, 0x430A430A);
            }
            {
                // lsrs r1, r0, #0x8
                ctx.R1 = ctx.R0 >> 8;
            }
            {
                // orrs r2, r1
                ctx.R2 = ctx.R2 | ctx.R1;
            }
            {
                // movs r1, #0x80
                ctx.R1 = 128;
            }
            {
                // lsls r1, r1, #0x8
                ctx.R1 = ctx.R1 << 8;
            }
            {
                // ands r0, r1
                ctx.R0 = ctx.R0 & ctx.R1;
            }
            {
                // cmp r0, #0x0
                ctx.Z = ctx.R0 == 0;
            }
            {
                // beq
                if (ctx.Z) {
                    // Bit 15 clear: no increment.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Bit 15 set: the result is incremented by one.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {
                        // adds r2, #0x1
                        ctx.R2 = ctx.R2 + 1;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            }
            {
                // adds r0, r2, #0x0
                uint temp = (uint)ctx.R2 + 0;
                ctx.N = (int)temp < 0;
                ctx.Z = temp == 0;
                ctx.C = temp < ctx.R2;
                ctx.V = (((uint)ctx.R2 ^ temp) & (0 ^ temp)) >> 31 != 0;
                ctx.R0 = temp;
            }
            {
                // pop {r1}
                uint addr = ctx.R13;
                // The return address is popped into r1, so r0 keeps the result.
                ctx.R1 = Memory.Read32((uint)addr, 0);
                ctx.R13 = ctx.R13 + 0x4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & ~(uint)1) != return_addr) {
                // Own-range test covering 0x0800A06A up to 0x1B bytes beyond.
                if ((ctx.R1 & ~(uint)1) - 0x0800A06A < 0x1c) {
                    throw Recomp.JumpError("FP48_16_ToF248", 0x0800A084, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Writes r1 into the record at r0: the second word is r1 &lt;&lt; 8, and the first is r1's
        /// top byte sign-extended by asrs #24. Example: r1 = 0xFF801234 gives second word
        /// 0x80123400 and first word 0xFFFFFFFF; r1 = 0x01000080 gives 0x00008000 and 0x00000001.
        /// </summary>
        public static void FP48_16_FromF248(RecompContext ctx)
        {
            uint return_addr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 3, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // push {r14}
                uint addr = ctx.R13 - 0x4; // -4
                // Only the link register is saved.
                Memory.Write32((uint)addr, ctx.R14);
                ctx.R13 = ctx.R13 - 0x4;    // -4
            }
            {
                // mov r2, r0
                ctx.R2 = ctx.R0;
            }
            {
                // lsls r0, r1, #0x8
                ctx.R0 = ctx.R1 << 8;
            }
            {
                // str r0, [r2, #0x4]
                Memory.Write32(ctx.R2 + 0x4, ctx.R0);
            }
            {
                // asrs r1, r1, #0x18
                ctx.R1 = (uint)((int)ctx.R1 >> 24);
            }
            {
                // str r1, [r2]
                Memory.Write32(ctx.R2, ctx.R1);
            }
            {
                // movs r0, #0x80
                ctx.R0 = 128;
            }
            {
                // ands r0, r1
                ctx.R0 = ctx.R0 & ctx.R1;
            }
            {
                // cmp r0, #0x0
                uint left = (uint)ctx.R0;
                // r0 here is r1 & 0x80, bit 7 of the sign-extended byte, which equals bit 31 of
                // the input; Z is set when that bit is clear.
                uint right = (uint)0;
                uint temp = left - right;
                ctx.Z = temp == 0;
                ctx.C = left >= right;
                ctx.V = ((left ^ right) & (left ^ temp)) >> 31 != 0;
            }
            {
                // beq
                if (ctx.Z) {
                    // Non-negative path: after the branch charge, r1 is masked to its low 7 bits,
                    // which leaves an already sign-extended non-negative byte unchanged.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // movs r0, #0x7F
                        ctx.R0 = 127;
                    }
                    {
                        // ands r1, r0
                        uint value = (uint)ctx.R0;
                        uint temp = (uint)ctx.R1 & value;
                        ctx.N = (int)temp < 0;
                        ctx.Z = temp == 0;
                        ctx.R1 = temp;
                    }
                }
                else
                {
                    // Negative path: r1 is ORed with 0xFFFFFF80 (0x80 negated), which leaves an
                    // already sign-extended negative value unchanged.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    {
                        // movs r0, #0x80
                        ctx.R0 = 128;
                    }
                    {
                        // negs r0, r0
                        uint temp = 0 - ctx.R0;
                        // negs sets C only when r0 is zero and V only for 0x80000000; neither
                        // holds for 0x80.
                        ctx.C = 0 >= ctx.R0;
                        ctx.V = ((0 ^ ctx.R0) & (0 ^ temp)) >> 31 != 0;
                        ctx.R0 = temp;
                    }
                    {
                        // orrs r1, r0
                        uint value = (uint)ctx.R0;
                        uint temp = (uint)ctx.R1 | value;
                        ctx.N = (int)temp < 0;
                        ctx.Z = temp == 0;
                        ctx.R1 = temp;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both paths meet here, and r1 is stored back to the first word.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 1, 0);
            }
            {
                // str r1, [r2]
                Memory.Write32(ctx.R2, ctx.R1);
            }
            {
                // pop {r0}
                uint addr = ctx.R13;
                // The return address is popped into r0, so r0 does not keep the record pointer on
                // return.
                ctx.R0 = Memory.Read32((uint)addr, 0);
                ctx.R13 = ctx.R13 + 0x4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~(uint)1) != return_addr) {
                // Own-range test covering 0x0800A08A up to 0x23 bytes beyond.
                if ((ctx.R0 & ~(uint)1) - 0x0800A08A < 0x24) {
                    throw Recomp.JumpError("FP48_16_FromF248", 0x0800A0AC, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
