/*
 * Splits a signed x,y position into tile and sub-tile parts and stores them in the struct that R0
 * points to. R1 points to two words, x and then y. Both are stored raw at 0x30/0x34 and divided by
 * 8, rounding toward zero, at 0x38/0x3C. The signed halfword at offset 0 then selects a mode: 1
 * halves the tile counts and keeps 16-pixel remainders, 2 divides the tile counts by 3 and takes y
 * mod 24, and 0 zeroes 0x40–0x4C. Any other value leaves 0x40–0x4C untouched. R4–R8 are saved on
 * entry and restored before the return jump.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs
{

    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void UpdateMapCameraPosition(RecompContext ctx) {
                // The Thumb bit is cleared so the popped target, masked the same way, can be
                // compared against this value.
                uint return_addr = ctx.R14 & ~1U;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 3, 4, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                // push {r4-r7, lr}
                uint addr = ctx.R13;
                // The five registers are stored with the lowest register at the lowest address,
                // matching the order in which the pop code reads them back. The cycle adjustment
                // is applied for the five consecutive stores.
                addr -= sizeof(uint) * 5;
                Write32(addr, ctx.R4);
                Write32(addr + sizeof(uint) * 1, ctx.R5);
                Write32(addr + sizeof(uint) * 2, ctx.R6);
                Write32(addr + sizeof(uint) * 3, ctx.R7);
                Write32(addr + sizeof(uint) * 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
                ctx.R13 = ctx.R13 - 0x00000014;
                // r7 = r8;
                ctx.R7 = ctx.R8;
                // push {r7}
                addr = ctx.R13;
                // R8 is a high register, so it is pushed through R7. This saved copy is what gets
                // restored at the end, because R8 is reused below to hold x.
                Write32(addr - sizeof(uint), ctx.R7);
                ctx.R13 = ctx.R13 - 0x00000004;
                // r4 = r0;
                ctx.R4 = ctx.R0;
                // r0 = r1;
                ctx.R0 = ctx.R1;
                // ldr r1, [r0, #0x0]
                ctx.R1 = Loads.Word(ctx.R0, 1663132449u);
                // r8 = r1;
                ctx.R8 = ctx.R1;
                // str r1, [r4, #0x30]
                Write32(ctx.R4 + 0x00000030, ctx.R1);
                // cmp r1, #0x0
                uint lhs = ctx.R1;
                // The compare is with 0, so V is always clear and N != V means x is negative.
                uint rhs = 0x00000000;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Adding 7 before the arithmetic shift makes the divide by 8 round toward
                    // zero. For x = -9, (-9 + 7) >> 3 gives -1, whereas -9 >> 3 alone would give
                    // -2.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // r1 = r1 + 0x00000007;
                    ctx.R1 = (uint)(ctx.R1 + 0x00000007);
                }
                // From here on, R6 holds x/8 and R1 still holds x (or x + 7). The mode branches
                // below use both values.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 2, 0);
                // asr r6, r1, #0x3; str r6, [r4, #0x38]
                ctx.R6 = (uint)((int)ctx.R1 >> 3);
                Write32(ctx.R4 + 0x00000038, ctx.R6);
                // ldr r7, [r0, #0x4]
                ctx.R7 = Loads.Word(ctx.R0 + 0x4, 473439288u);
                // str r7, [r4, #0x34]
                Write32(ctx.R4 + 0x00000034, ctx.R7);
                // r0 = r7;
                ctx.R0 = ctx.R7;
                // cmp r7, #0x0
                lhs = ctx.R7;
                rhs = 0x00000000;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // The y coordinate takes the same negative test as x. R0 is left holding y (or y +
                // 7) for the mode-1 sign-bit step.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // r0 = r7 + 0x00000007;
                    ctx.R0 = (uint)(ctx.R7 + 0x00000007);
                }
                Scheduler.Cycles += 1  + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                // r5 = (u32)((s32)r0 >> 3);
                ctx.R5 = (uint)((int)ctx.R0 >> 3);
                // str r5, [r4, #0x3C]
                Write32(ctx.R4 + 0x0000003C, ctx.R5);
                // ldrsh r2, [r4, r3]
                ctx.R3 = 0x00000000;
                // R3 is zeroed to form the register-offset address. The mode halfword is
                // sign-extended, so negative modes fall into the path that stores nothing.
                ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 3490500620u);
                // Only Z is computed for this test. N and V keep their values from the y compare
                // and are not read on this path.
                ctx.Z = (uint)(ctx.R2 - 0x00000001) == 0;
                // Modes 1 and 2 set this flag so that a shared store at the end writes their final
                // R0 to offset 0x40 + 0xC (0x4C).
                bool store_result = false;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // In mode 1, the sign bit of R1 (x, or x + 7) is added to R6 before the
                    // arithmetic shift by 1, halving the tile count. For example, x = 40 gives R6
                    // = 5 and stores 5 >> 1 = 2 at 0x40. Offset 0x48 then gets 40 − (2 << 4) = 8.
                    // For y = 100, R5 = 12, so 0x44 gets 6 and R0 ends as 100 − 96 = 4.
                    Scheduler.Cycles += CPUTiming.ROMFetch(9, 3, 3, 0, 0);
                    // r1 = r1 >> 31;
                    ctx.R1 = ctx.R1 >> 31;
                    // r1 = r1 + r6;
                    ctx.R1 = ctx.R6 + ctx.R1;
                    // r1 = (u32)((s32)r1 >> 1);
                    ctx.R1 = (uint)((int)ctx.R1 >> 1);
                    // str r1, [r4, #0x40]
                    Write32(ctx.R4 + 0x40, ctx.R1);
                    // r0 = r0 >> 31;
                    ctx.R0 = ctx.R0 >> 31;
                    // r0 = r0 + r5;
                    ctx.R0 = ctx.R5 + ctx.R0;
                    // r0 = (u32)((s32)r0 >> 1);
                    ctx.R0 = (uint)((int)ctx.R0 >> 1);
                    // str r0, [r4, #0x44]
                    Write32(ctx.R4 + 0x44, ctx.R0);
                    // r1 = (u32)r1 << 4;
                    ctx.R1 = (uint)((uint)ctx.R1 << 4);
                    // r2 = r8;
                    ctx.R2 = ctx.R8;
                    // r1 = r2 - r1;
                    ctx.R1 = ctx.R2 - ctx.R1;
                    // str r1, [r4, #0x48]
                    Write32(ctx.R4 + 0x48, ctx.R1);
                    // r0 = (u32)r0 << 4;
                    ctx.R0 = (uint)((uint)ctx.R0 << 4);
                    // r0 = r7 - r0;
                    lhs = ctx.R7;
                    // The flags of the final subtract are reproduced as well. The difference stays
                    // in R0 and is written to 0x4C through store_result.
                    rhs = ctx.R0;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    ctx.R0 = result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    store_result = true;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r2, #0x1
                    lhs = ctx.R2;
                    rhs = 0x00000001;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // After comparing with 1, !Z && N == V is a signed greater-than test. Modes of
                    // 2 or more go to the mode-2 check, and modes of 0 or below go to the zero
                    // check.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // cmp r2, #0x2
                        lhs = ctx.R2;
                        rhs = 0x00000002;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        // Only exactly 2 takes the division path. Modes 3 and above skip every
                        // store past 0x3C.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // r0 = r6 + 0x00000000;
                            lhs = ctx.R6;
                            // The add of 0 mirrors a flag-setting move of x/8 into R0 as the
                            // dividend, with 3 loaded into R1 as the divisor.
                            rhs = 0x00000000;
                            result = lhs + rhs;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R0 = result;
                            // r1 = 0x00000003;
                            ctx.R1 = 0x00000003;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // r14 = 0x080A3E87;
                            ctx.R14 = 0x080A3E87;
                            // R14 holds the resume address. __divsi3 is signed division that
                            // returns the quotient in R0. For x = 100, R6 = 12 and 4 is stored at
                            // 0x40.
                            Funcs.__divsi3(ctx);
                            // If an unwind is in progress and cannot resume here, the method
                            // returns at once, leaving its stack frame unpopped.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A3E86))
                                return; // unwind: deeper return_target pending
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            // str r0, [r4, #0x40]
                            Write32(ctx.R4 + 0x00000040, ctx.R0);
                            // r0 = r5 + 0x00000000;
                            lhs = ctx.R5;
                            rhs = 0x00000000;
                            result = lhs + rhs;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R0 = result;
                            // r1 = 0x00000003;
                            ctx.R1 = 0x00000003;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // r14 = 0x080A3E91;
                            ctx.R14 = 0x080A3E91;
                            Funcs.__divsi3(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A3E90))
                                return; // unwind: deeper return_target pending
                            // Offset 0x48 gets x − (x/8) × 8, the remainder within the tile. For
                            // example, 100 − 96 = 4, and x = -9 gives -9 − (-8) = -1.
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
                            // str r0, [r4, #0x44]
                            Write32(ctx.R4 + 0x00000044, ctx.R0);
                            // r0 = r6 << 3;
                            ctx.R0 = (uint)(ctx.R6 << 3);
                            // r3 = r8;
                            ctx.R3 = ctx.R8;
                            // r0 = r3 - r0;
                            ctx.R0 = ctx.R3 - ctx.R0;
                            // str r0, [r4, #0x48]
                            Write32(ctx.R4 + 0x00000048, ctx.R0);
                            // r0 = r7 + 0x00000000;
                            lhs = ctx.R7;
                            rhs = 0x00000000;
                            result = lhs + rhs;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R0 = result;
                            // r1 = 0x00000018;
                            ctx.R1 = 0x00000018;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // r14 = 0x080A3EA3;
                            ctx.R14 = 0x080A3EA3;
                            // __modsi3 takes the signed remainder of y by 24 and leaves it in R0,
                            // which store_result writes to 0x4C. For y = 100, the result is 4.
                            Funcs.__modsi3(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A3EA2))
                                return; // unwind: deeper return_target pending
                            store_result = true;
                        }
                        else
                        {
                            // Modes greater than 2 only charge fetch cycles and leave 0x40–0x4C as
                            // they were.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // cmp r2, #0x0
                        lhs = ctx.R2;
                        rhs = 0x00000000;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        // Mode 0 reuses R2, which is known to be zero here, to clear all four
                        // words.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 3, 0);
                            // str r2, [r4, #0x40]
                            Write32(ctx.R4 + 0x00000040, ctx.R2);
                            // str r2, [r4, #0x44]
                            Write32(ctx.R4 + 0x00000044, ctx.R2);
                            // str r2, [r4, #0x48]
                            Write32(ctx.R4 + 0x00000048, ctx.R2);
                            // str r2, [r4, #0x4C]
                            Write32(ctx.R4 + 0x0000004C, ctx.R2);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // Negative modes store nothing past 0x3C.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // R0 holds the mode-1 difference or the mode-2 remainder here. Both are written to
                // 0x4C.
                if (store_result)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    // str r0, [r4, #0x4C]
                    Write32(ctx.R4 + 0x4C, ctx.R0);
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                // pop {r3}
                addr = ctx.R13;
                // R8 was pushed last, so it comes off first. It travels through R3, which is left
                // clobbered.
                ctx.R3 = Read32(addr, 3169893616u);
                ctx.R13 = ctx.R13 + sizeof(uint);
                ctx.R8 = ctx.R3;
                // pop {r4-r7}
                addr = ctx.R13;
                ctx.R4 = Read32(addr, 1191200512u);
                ctx.R5 = Read32(addr + 0x00000004, 1191200512u);
                ctx.R6 = Read32(addr + 0x00000008, 1191200512u);
                ctx.R7 = Read32(addr + 0x0000000C, 1191200512u);
                // This mirrors the timing adjustment made for the matching push.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = ctx.R13 + 0x00000010;
                // Pop return address
                addr = ctx.R13;
                // The saved link register is popped into R0, not R14, and becomes the jump target.
                ctx.R0 = Read32(addr, 0u);
                ctx.R13 = ctx.R13 + sizeof(uint);
                uint target_addr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target_addr, (target_addr & 1) != 0);
                // ret
                if ((target_addr & ~1U) != return_addr)
                {
                    // Returning into this function's own body is raised as an error rather than
                    // dispatched.
                    if ((target_addr & ~1U) >= 0x080A3E16 && (target_addr & ~1U) <= 0x080A3EAD) 
                    {
                        throw Recomp.JumpError(nameof(UpdateMapCameraPosition), 0x080A3EAC, target_addr);
                    }
                    // A target other than the caller's return point is continued through the
                    // indirect-jump dispatcher instead of a plain return.
                    Recomp.IndirectJump(ctx, target_addr);
                } else {
                    return;
                }
            }
        }
    }
}
