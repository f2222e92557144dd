/*
 * Runs a guest routine on the register state in ctx, adding to Scheduler.Cycles for each block and
 * calling HandleEvents once the count reaches Scheduler.NextEvent. It pushes R4–R7, the return
 * address and R8 onto the guest stack and reserves two more words. It then makes one
 * SetBGPaletteBufferColorRGB call with R0 = 0, 159 calls with R0 = 1..159, and 32 calls with R0 =
 * 192..223. Between the two loops it may call UpdateAnimatedColors, and it ends with one call
 * using R0 = 0xF8 before restoring registers and leaving through the saved return address.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_803EA10(RecompContext ctx)
        {
            // The caller's return address with bit 0 cleared, kept so the final jump can tell a
            // plain return from any other target.
            uint r14_0 = ((ctx.R14) & ~1U);
            Scheduler.Cycles += 8 + ROMFetch(9, 6, 3, 7, 1);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            uint r13_0 = ctx.R13;
            // The five words go at descending addresses: R4 at the new stack top, up to R14 at
            // r13_0 - 4, which is the layout the epilogue pops back.
            ctx.R13 = (uint)(r13_0 - 0x14UL);
            Memory.Write32((uint)(r13_0 - 0x14UL), ctx.R4);
            Memory.Write32((uint)(r13_0 - 0x10UL), ctx.R5);
            Memory.Write32((uint)(r13_0 - 0xCUL), ctx.R6);
            Memory.Write32((uint)(r13_0 - 0x8UL), ctx.R7);
            Memory.Write32((uint)(r13_0 - 0x4UL), ctx.R14);
            // The five stores are consecutive words, so the SequentialSaving credit for that burst
            // is taken off the cycles already charged.
            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(r13_0 - 0x14UL), 5);
            // R8 is saved through R7 at the next lower slot, and 8 more bytes are reserved below
            // it for the two words written before UpdateAnimatedColors.
            ctx.R7 = ctx.R8;
            uint r13_9 = ctx.R13;
            ctx.R13 = (uint)(r13_9 - 0x4UL);
            Memory.Write32((uint)(r13_9 - 0x4UL), ctx.R7);
            ctx.R13 = (uint)(r13_9 - 0x4UL);
            ctx.R13 = ctx.R13 - 0x8U;
            ctx.R0 = 0x202EE88U;
            ctx.R0 = Loads.Word(ctx.R0, 0x492C492CU);
            ctx.R4 = Loads.Word((uint)(ctx.R0 + 0x4UL), 0x482C482CU);
            ctx.R1 = 0x80F62AC;
            ctx.R0 = 0x202EDC8U;
            ctx.R2 = Loads.Word(ctx.R0, 0x68036803U);
            ctx.R0 = 0x203B418U;
            ctx.R3 = Loads.Word(ctx.R0, 0x400040U);
            // 0xBE << 1 is 0x17C (380), so R3 becomes the word at 0x203B418 plus 0x17C. C and V
            // record the carry and signed overflow of that addition.
            ctx.R0 = 0xBE << 1;
            uint r3_base = ctx.R3;
            uint r3_sum = r3_base + ctx.R0;
            ctx.C = r3_sum < r3_base;
            ctx.V = (int)((r3_base ^ r3_sum) & (ctx.R0 ^ r3_sum)) < 0;
            ctx.R3 = r3_sum;
            ctx.R0 = 0x0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the address after the call with bit 0 set, and the resume check below
            // uses the same address with bit 0 clear.
            ctx.R14 = 0x803EA35U;
            Funcs.SetBGPaletteBufferColorRGB(ctx);
            // If the callee is unwinding, execution continues here only when TryResumeAt accepts
            // this address; otherwise the method returns at once.
            if (Recomp.IsUnwinding)
                if (!Recomp.TryResumeAt(0x803EA34U))
                    return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // R4 began as the word at (word at 0x202EE88) + 4. The loop hands it over as R1 before
            // stepping it, so iteration k passes R0 = k and R1 = that start + 4 + 4(k − 1).
            ctx.R4 = (uint)(ctx.R4 + 0x4UL);
            ctx.R6 = 0x1;
            // The loop counter: 0x9F gives 159 iterations, after which R6 has reached 160.
            ctx.R5 = 0x9F;
            while (true)
            {
                Scheduler.Cycles += 4 + ROMFetch(8, 2, 2, 2, 2);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R1 = 0x202EDC8U;
                // R8 keeps 0x202EDC8 after the loop ends, and the UpdateAnimatedColors block later
                // loads a word through it.
                ctx.R8 = ctx.R1;
                ctx.R2 = Loads.Word(ctx.R1, 0x683B683BU);
                ctx.R7 = 0x203B418U;
                ctx.R3 = Loads.Word(ctx.R7, 0x400040U);
                ctx.R0 = 0xBE << 1;
                ctx.R3 += ctx.R0;
                ctx.R0 = ctx.R6;
                uint r4_value = ctx.R4;
                uint addend = 0x0U;
                uint r1_sum = r4_value + addend;
                ctx.N = (int)r1_sum < 0;
                ctx.Z = r1_sum == 0;
                ctx.C = r1_sum < r4_value;
                ctx.V = (int)((r4_value ^ r1_sum) & (addend ^ r1_sum)) < 0;
                ctx.R1 = r1_sum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803EA53U;
                Funcs.SetBGPaletteBufferColorRGB(ctx);
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x803EA52U))
                        return;
                Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 = (uint)(ctx.R4 + 0x4UL);
                ctx.R6 = (uint)(ctx.R6 + 0x1UL);
                ctx.R5 = (uint)(ctx.R5 - 0x1UL);

                // End of assignment group, checking zero
                uint counter = ctx.R5;
                // The decrement happens first, so the loop exits on the pass that takes R5 from 1
                // to 0.
                ctx.Z = counter == 0x0;
                if (ctx.Z)
                    break;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + ROMFetch(2, 1, 2, 1, 2);
            // R7 still holds 0x203B418 from the last loop pass, so R3 is the word stored there.
            ctx.R3 = Loads.Word(ctx.R7, 0x18581858U);
            ctx.R1 = 0x18215;
            ctx.R0 = (uint)(ctx.R3 + ctx.R1);
            // R0 is replaced by the byte at R3 + 0x18215. A zero byte sends control straight to
            // the UpdateAnimatedColors block.
            ctx.R0 = Memory.Read8((uint)(ctx.R3 + ctx.R1), 0xD004D004U);

            // End of assignment group, checking zero
            uint flagValue = ctx.R0;
            ctx.Z = flagValue == 0x0;
            // UpdateAnimatedColors runs when the byte is zero, or when the byte is nonzero and the
            // word at R3 + 0x1C06C equals 3. Any other word skips it.
            bool updateColors = true;
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                ctx.R2 = 0x1C06C;
                ctx.R0 = (uint)(ctx.R3 + ctx.R2);
                ctx.R0 = Loads.Word((uint)(ctx.R3 + ctx.R2), 0xD10CD10CU);
                // The equality test is done by subtraction, as a compare would: a difference of
                // zero means the word is exactly 3.
                uint modeDifference = ctx.R0 - 0x3U;
                ctx.Z = modeDifference == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    updateColors = false;
                }
            }
            if (updateColors)
            {
                Scheduler.Cycles += 2 + ROMFetch(7, 2, 3, 1, 2);
                ctx.R1 = 0x202EE8C;
                ctx.R2 = ctx.R8;
                ctx.R0 = Loads.Word(ctx.R2, 0x22BE22BEU);
                // The two reserved stack words are filled before the call: the word at 0x202EDC8
                // at the stack top, then R3 + 0x17C just above it.
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R2 = 0xBE << 1;
                uint r3_value = ctx.R3;
                uint r2_value = ctx.R2;
                uint r0_sum = r3_value + r2_value;
                ctx.C = r0_sum < r3_value;
                ctx.V = (int)((r3_value ^ r0_sum) & (r2_value ^ r0_sum)) < 0;
                ctx.R0 = r0_sum;
                Memory.Write32((uint)(ctx.R13 + 0x4UL), ctx.R0);
                ctx.R0 = 0x1;
                ctx.R2 = 0xA0;
                ctx.R3 = 0x20;
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803EA8DU;
                Funcs.UpdateAnimatedColors(ctx);
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x803EA8CU))
                        return;
            }
            Scheduler.Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
            // R6 goes from 160 to 192, so the second loop passes R0 = 192..223.
            ctx.R6 = (uint)(ctx.R6 + 0x20UL);
            ctx.R4 = 0x202ECA4U;
            // 32 iterations, with R1 going from 0x202ECA4 to 0x202ED20 in steps of 4.
            ctx.R5 = 0x20;
            while (true)
            {
                Scheduler.Cycles += 4 + ROMFetch(8, 2, 1, 3, 1);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R7 = 0x202EDC8U;
                ctx.R2 = Loads.Word(ctx.R7, 0x68036803U);
                ctx.R0 = 0x203B418U;
                ctx.R3 = Loads.Word(ctx.R0, 0x400040U);
                ctx.R0 = 0xBE << 1;
                ctx.R3 += ctx.R0;
                ctx.R0 = ctx.R6;
                uint r4_value = ctx.R4;
                uint addend = 0x0U;
                uint r1_sum = r4_value + addend;
                ctx.N = (int)r1_sum < 0;
                ctx.Z = r1_sum == 0;
                ctx.C = r1_sum < r4_value;
                ctx.V = (int)((r4_value ^ r1_sum) & (addend ^ r1_sum)) < 0;
                ctx.R1 = r1_sum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803EAA9U;
                Funcs.SetBGPaletteBufferColorRGB(ctx);
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x803EAA8U))
                        return;
                Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 = (uint)(ctx.R4 + 0x4UL);
                ctx.R6 = (uint)(ctx.R6 + 0x1UL);
                ctx.R5 = (uint)(ctx.R5 - 0x1UL);

                // End of assignment group, checking zero
                uint counter = ctx.R5;
                uint subtrahend = 0x0U;
                uint difference = counter - subtrahend;
                ctx.Z = difference == 0;
                // Comparing with zero always sets C and leaves V clear; only Z decides the exit.
                ctx.C = counter >= subtrahend;
                ctx.V = (int)((counter ^ subtrahend) & (counter ^ difference)) < 0;
                if (ctx.Z)
                    break;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
            ctx.R1 = 0x202D058U;
            // R7 holds 0x202EDC8 from the loop, so R2 is the word stored there.
            ctx.R2 = Loads.Word(ctx.R7, 0x23002300U);
            ctx.R0 = 0xF8;
            ctx.R3 = 0x0;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803EABFU;
            Funcs.SetBGPaletteBufferColorRGB(ctx);
            if (Recomp.IsUnwinding)
                if (!Recomp.TryResumeAt(0x803EABEU))
                    return;
            Scheduler.Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
            // Dropping the two scratch words leaves R13 on the saved R8, which sits below R4–R7
            // and the return address.
            ctx.R13 = (uint)(ctx.R13 + 0x8UL);
            uint savedR8Address = ctx.R13;
            ctx.R3 = Memory.Read32(savedR8Address, 0xBCF0BCF0U);
            ctx.R13 = savedR8Address + 0x4U;
            ctx.R8 = ctx.R3;
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 0x47004700U);
            ctx.R5 = Memory.Read32((uint)(popBase + 0x4UL), 0x47004700U);
            ctx.R6 = Memory.Read32((uint)(popBase + 0x8UL), 0x47004700U);
            ctx.R7 = Memory.Read32((uint)(popBase + 0xCUL), 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = (uint)(popBase + 0x10UL);
            uint returnSlot = ctx.R13;
            // The saved R14 is popped into R0 and used as the jump target.
            ctx.R0 = Memory.Read32(returnSlot, 0x0U);
            ctx.R13 = (uint)(returnSlot + 0x4UL);
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 0x1) != 0);
            // A target equal to the caller's R14 ignoring bit 0 is a plain return. Targets
            // 0x803EA12..0x803EAEF raise JumpError, because the unsigned subtraction wraps lower
            // addresses past 0xDE. Any other target goes to IndirectJump.
            if ((jumpTarget & ~1U) != r14_0)
            {
                if ((jumpTarget & ~1U) - 0x803EA12U < 0xDEU)
                    throw Recomp.JumpError("sub_803EA10", 0x803EAC8U, jumpTarget);
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
