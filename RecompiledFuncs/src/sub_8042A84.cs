/*
 * Three routines that act on an object whose pointer is passed in a register. sub_8042A84 takes a
 * signed 16-bit value in R0, the object pointer in R1 and another value in R2. It calls
 * sub_8042768, and only when the low byte of that result is nonzero does it go on: it calls
 * sub_804151C, then a wait, then a per-frame loop that raises the word at offset 28 by a growing
 * step, then it clears the byte at offset 32 and calls sub_804178C_Async. sub_8042B0C and
 * sub_8042B20 move their R0 argument into R1 and call sub_8042A84 with fixed R0 and R2 values. All
 * data passes through the shared RecompContext registers and flags and through emulated memory,
 * and the Cycles counter triggers event handling once it reaches NextEvent.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Registers R4 to R7 and the return address are pushed on entry and popped before
        /// returning. The caller's R4 to R7 therefore survive, even though the body uses R4 as the
        /// object pointer, R5 as the 16-bit value, R6 as the step and R7 as the wait argument.
        /// </summary>
        public static void sub_8042A84(RecompContext ctx)
        {
            // The return target with the Thumb bit cleared; the popped address is compared against
            // it at the end.
            var ret = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);

            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var sp = ctx.R13;
            var sp_1 = sp - 20;
            Write32(sp_1, ctx.R4);
            Write32(sp_1 + 4, ctx.R5);
            Write32(sp_1 + 8, ctx.R6);
            Write32(sp_1 + 12, ctx.R7);
            Write32(sp_1 + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(sp_1, 5);
            ctx.R13 = sp - 20;
            ctx.R4 = ctx.R1;
            ctx.R7 = ctx.R2;
            // Shifting left 16 and then arithmetically right 16 sign-extends the low halfword, so
            // an R0 of 0x0000FFFF becomes -1 in R5.
            ctx.R0 <<= 16;
            ctx.R5 = (uint)((int)ctx.R0 >> 16);
            // 128 << 2 gives 512, the first step added to the word at offset 28 inside the loop.
            ctx.R6 = 128;
            ctx.R6 <<= 2;
            {
                var result = ctx.R4 + 0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < ctx.R4;
                ctx.V = (((ctx.R4 ^ result) & (0 ^ result)) & 0x80000000u) != 0;
                ctx.R0 = result;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08042A99;
            Funcs.sub_8042768(ctx);
            // After each call, if the runtime is unwinding and cannot resume at this return
            // address, the method stops here and none of the later steps run.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08042A98)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of sub_8042768's result matters; shifting left 24 discards the
            // higher bits before the zero test.
            ctx.R0 <<= 24;
            {
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = (((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0))) & 0x80000000u) != 0;
            }
            // A zero low byte skips the whole sequence and goes straight to the register restore.
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                // R1 gets the sign-extended value from R5, with R0 as the object pointer and R2 as
                // zero, for sub_804151C.
                var temp = ctx.R5 + 0;
                ctx.C = temp < ctx.R5;
                ctx.V = (((ctx.R5 ^ temp) & (0 ^ temp)) & 0x80000000u) != 0;
                ctx.R1 = temp;
                ctx.R2 = 0;
                {
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08042AA9;
                Funcs.sub_804151C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08042AA8)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The R2 argument saved in R7 at entry is passed in R0, with 66 in R1.
                var temp1 = ctx.R7 + 0;
                ctx.C = temp1 < ctx.R7;
                ctx.V = (((ctx.R7 ^ temp1) & (0 ^ temp1)) & 0x80000000u) != 0;
                ctx.R0 = temp1;
                ctx.R1 = 66;
                {
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08042AB1;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08042AB0)) return;
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R5 now holds the address of the byte at offset 32, which is cleared after the
                // loop ends.
                ctx.R5 = ctx.R4;
                ctx.R5 += 32;
                // The loop has two exits: the word at offset 28 exceeding 51199 as a signed value,
                // or the shifted difference computed below dropping under -8.
                do
                {
                    Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    // Each iteration checks the cycle budget, so pending events are handled even
                    // on a long loop.
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R1 = Loads.Word(ctx.R4 + 28, 0x42814281);
                    ctx.R0 = 51199;
                    {
                        var op1 = ctx.R1;
                        var op2 = ctx.R0;
                        var result = op1 - op2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = op1 >= op2;
                        ctx.V = ((op1 ^ op2) & (op1 ^ result) & 0x80000000u) != 0;
                    }
                    // Signed greater-than: the loop ends when the word is above 51199, but it
                    // continues at exactly 51199.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 66;
                    {
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08042AC3;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08042AC2)) return;
                    // The word at offset 28 grows by R6, and R6 then grows by 256, so successive
                    // steps are 512, 768, 1024 and so on.
                    Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
                    ctx.R1 = Loads.Word(ctx.R4 + 28, 0x61E161E1);
                    ctx.R1 += ctx.R6;
                    Write32(ctx.R4 + 28, ctx.R1);
                    ctx.R0 = 128;
                    ctx.R0 <<= 1;
                    ctx.R6 += ctx.R0;
                    ctx.R0 = Loads.Word(ctx.R4 + 16, 0x28002800);
                    ctx.R0 -= ctx.R1;
                    {
                        var op1 = ctx.R0;
                        var op2 = 0u;
                        var result = op1 - op2;
                        ctx.N = (int)result < 0;
                        ctx.V = ((op1 ^ op2) & (op1 ^ result) & 0x80000000u) != 0;
                    }
                    // A negative difference gets 255 added before the arithmetic shift by 8, so
                    // the division rounds toward zero. For example, -300 becomes -45 and shifts to
                    // -1, where a plain shift would give -2.
                    if (ctx.N == ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 += 255;
                    }
                    Cycles += 4 + CPUTiming.ROMFetch(8, 2, 2, 2, 2);
                    ctx.R1 = (uint)((int)ctx.R0 >> 8);
                    // A word is read from this fixed address, 98802 is added to it, and the signed
                    // halfword at the resulting address is subtracted from the shifted difference.
                    ctx.R0 = 33797144;
                    ctx.R0 = Loads.Word(ctx.R0, 0x18801880);
                    ctx.R2 = 98802;
                    ctx.R0 += ctx.R2;
                    ctx.R2 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x20082008);
                    ctx.R1 -= ctx.R0;
                    ctx.R0 = 8;
                    ctx.R0 = 0 - ctx.R0;
                    {
                        var op1 = ctx.R1;
                        var op2 = ctx.R0;
                        var result = op1 - op2;
                        ctx.N = (int)result < 0;
                        ctx.C = op1 >= op2;
                        ctx.V = ((op1 ^ op2) & (op1 ^ result) & 0x80000000u) != 0;
                    }
                    // Signed less-than against -8 (0 minus 8): a result of -9 ends the loop, while
                    // -8 runs another frame.
                    if (ctx.N != ctx.V) break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                {
                    ctx.R0 = 0;
                    {
                        ctx.N = (((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0))) & 0x80000000u) != 0;
                        ctx.Z = ctx.R0 == 0;
                    }
                    // The byte at offset 32 (address in R5) is set to zero once either loop exit
                    // is taken.
                    Write8(ctx.R5, (byte)ctx.R0);
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08042AF9;
                Funcs.sub_804178C_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08042AF8)) return;
            }
            // Shared exit for both branches: it restores R4 to R7 and then returns through the
            // saved link register.
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                var sp2 = ctx.R13;
                var sp2_1 = sp2;
                ctx.R4 = Read32(sp2_1, 0x47004700);
                ctx.R5 = Read32(sp2_1 + 4, 0x47004700);
                ctx.R6 = Read32(sp2_1 + 8, 0x47004700);
                ctx.R7 = Read32(sp2_1 + 12, 0x47004700);
                Cycles -= CPUTiming.SequentialSaving(sp2_1, 4);
                ctx.R13 = sp2 + 16;
                var sp1 = ctx.R13;
                var sp1_1 = sp1;
                ctx.R0 = Read32(sp1_1, 0);
                ctx.R13 = sp1 + 4;
                var temp_pc = ctx.R0;
                Cycles += CPUTiming.JumpCycles(temp_pc, (temp_pc & 1) != 0);
                // If the popped address equals the entry return target, the method simply returns.
                // Otherwise, a target inside this routine's own address range raises a JumpError,
                // and any other target is dispatched through IndirectJump.
                if ((temp_pc & ~1u) != ret)
                {
                    if ((temp_pc & ~1u) >= 0x8042a86 && (temp_pc & ~1u) < 0x8042b0c) throw Recomp.JumpError("sub_8042A84", 0x8042AFC, temp_pc);
                    Recomp.IndirectJump(ctx, temp_pc);
                }
            }
        }

        /// <summary>
        /// Pushes only the link register. Its R0 argument becomes the object pointer in R1, and it
        /// calls sub_8042A84 with R0 = 159 &lt;&lt; 1 = 318 and R2 = 5.
        /// </summary>
        public static void sub_8042B0C(RecompContext ctx)
        {
            var ret = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);

            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            {
                // Adding zero copies R0 into R1 while updating V, as the flag-setting move
                // requires.
                var temp = ctx.R0 + 0;
                ctx.V = (((ctx.R0 ^ temp) & (0 ^ temp)) & 0x80000000u) != 0;
                ctx.R1 = temp;
            }
            ctx.R0 = 159;
            {
                var temp_1 = ctx.R0 << 1;
                // C takes bit 31 of 159, which is clear, so C ends up false.
                ctx.C = (ctx.R0 & 0x80000000u) != 0;
                ctx.R0 = temp_1;
            }
            ctx.R2 = 5;
            {
                ctx.N = (((ctx.R2 ^ 0) & (ctx.R2 ^ (ctx.R2 - 0))) & 0x80000000u) != 0;
                ctx.Z = ctx.R2 == 0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08042B1B;
            Funcs.sub_8042A84(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08042B1A)) return;
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var sp_1 = ctx.R13;
            var sp_2 = sp_1;
            // The return address pushed at entry is popped into R0 and checked against ret in the
            // same way as in sub_8042A84.
            ctx.R0 = Read32(sp_2, 0);
            ctx.R13 = sp_1 + 4;
            var temp_pc = ctx.R0;
            Cycles += CPUTiming.JumpCycles(temp_pc, (temp_pc & 1) != 0);
            if ((temp_pc & ~1u) != ret)
            {
                if ((temp_pc & ~1u) >= 0x8042b0e && (temp_pc & ~1u) < 0x8042b1e) throw Recomp.JumpError("sub_8042B0C", 0x8042B1C, temp_pc);
                Recomp.IndirectJump(ctx, temp_pc);
            }
        }

        /// <summary>
        /// Same shape as sub_8042B0C, but it passes R0 = 222 &lt;&lt; 1 = 444 and R2 = 22 - 8 = 14
        /// to sub_8042A84, with the caller's R0 as the object pointer in R1.
        /// </summary>
        public static void sub_8042B20(RecompContext ctx)
        {
            var ret = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);

            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            {
                var temp = ctx.R0 + 0;
                ctx.V = (((ctx.R0 ^ temp) & (0 ^ temp)) & 0x80000000u) != 0;
                ctx.R1 = temp;
            }
            ctx.R0 = 222;
            {
                var temp_1 = ctx.R0 << 1;
                ctx.C = (ctx.R0 & 0x80000000u) != 0;
                ctx.R0 = temp_1;
            }
            ctx.R2 = 22;
            // R2 is built in two steps, giving 14 before the flags are set from it.
            ctx.R2 -= 8;
            {
                ctx.N = (((ctx.R2 ^ 0) & (ctx.R2 ^ (ctx.R2 - 0))) & 0x80000000u) != 0;
                ctx.Z = ctx.R2 == 0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08042B2F;
            Funcs.sub_8042A84(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08042B2E)) return;
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var sp_1 = ctx.R13;
            var sp_2 = sp_1;
            ctx.R0 = Read32(sp_2, 0);
            ctx.R13 = sp_1 + 4;
            var temp_pc = ctx.R0;
            Cycles += CPUTiming.JumpCycles(temp_pc, (temp_pc & 1) != 0);
            // A popped address outside this routine that differs from ret is handed to
            // IndirectJump rather than treated as an error.
            if ((temp_pc & ~1u) != ret)
            {
                if ((temp_pc & ~1u) >= 0x8042b22 && (temp_pc & ~1u) < 0x8042b32) throw Recomp.JumpError("sub_8042B20", 0x8042B30, temp_pc);
                Recomp.IndirectJump(ctx, temp_pc);
            }
        }
    }
}
