/*
 * Squares, in place, a two-word fixed-point value whose address arrives in R0. The value is copied
 * into a stack scratch area and the copy is tested with F48_16_IsZero. The zero path writes zero
 * to both words of the caller's value. The other path passes the copy to F48_16_Abs and multiplies
 * it by itself with F48_16_UMul into a second scratch slot. Because both UMul operands point at
 * the same absolute copy, the result depends on the magnitude and not on the sign. R4, R5 and the
 * return address are pushed on entry and popped before returning through the saved address.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>F48_16_Square — squares the 48.16 fixed-point value pointed to by R0 in place.</summary>
        public static void F48_16_Square(RecompContext ctx)
        {
            // Bit 0, the Thumb marker, is cleared so the popped return target can be compared with
            // it at exit whatever its state bit is.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // push {r4, r5, lr}
            ctx.R13 -= 12u;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4u, ctx.R5);
            Memory.Write32(ctx.R13 + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);

            // Reserve 16 bytes: operand copy at +0, product at +8.
            ctx.R13 -= 16u;

            // R5 = R0 + 0
            uint valuePtr = ctx.R0 + 0u;
            // Adding zero always leaves C and V clear, so only N and Z depend on the pointer; R5
            // keeps the pointer across all three calls.
            ctx.N = (int)valuePtr < 0;
            ctx.Z = valuePtr == 0u;
            ctx.C = valuePtr < ctx.R0;
            ctx.V = ((int)((ctx.R0 ^ valuePtr) & (0u ^ valuePtr)) < 0);
            ctx.R5 = valuePtr;

            // Copy the value onto the stack.
            ctx.R0 = Loads.Word(ctx.R5, 1751672936u);
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R5 + 4u, 1181238888u);
            Memory.Write32(ctx.R13 + 4u, ctx.R0);

            // F48_16_IsZero is given the stack copy at SP, not the caller's value.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address is the resume address with bit 0 set for Thumb; TryResumeAt is
            // given the same address with that bit cleared.
            ctx.R14 = 0x0800A4B5u;
            Funcs.F48_16_IsZero(ctx);
            // If a callee is unwinding and execution cannot resume here, the function returns at
            // once, leaving its pushed registers and scratch area on the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800A4B4u))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the call result, so Z is set exactly
            // when that byte is zero; comparing with zero always sets C and clears V.
            ctx.R0 = ctx.R0 << 24;
            uint shifted = ctx.R0;
            uint sub = 0u;
            uint cmp = shifted - sub;
            ctx.N = (int)cmp < 0;
            ctx.Z = cmp == 0u;
            ctx.C = shifted >= sub;
            ctx.V = ((int)((shifted ^ sub) & (shifted ^ cmp))) < 0;
            if (ctx.Z)
            {
                // Value is non-zero: take its absolute value and multiply it by itself.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800A4C7u;
                Funcs.F48_16_Abs(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800A4C6u))
                    return;

                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R4 points at the product slot at SP+8 and is kept across the multiply call so
                // the product's second word can be read through it afterwards.
                ctx.R4 = ctx.R13 + 8u;
                uint dx_big = ctx.R4 + 0u;
                ctx.N = (int)dx_big < 0;
                ctx.Z = dx_big == 0u;
                ctx.C = dx_big < ctx.R4;
                ctx.V = ((int)((ctx.R4 ^ dx_big) & (0u ^ dx_big))) < 0;
                ctx.R0 = dx_big;
                // Both operand pointers name the same absolute copy, so UMul multiplies the value
                // by itself.
                ctx.R1 = ctx.R13;
                ctx.R2 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800A4D3u;
                Funcs.F48_16_UMul(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800A4D2u))
                    return;

                // Copy the product back to the caller's value.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 0, 2, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 8u, 1751148640u);
                Memory.Write32(ctx.R5, ctx.R0);
                // The second product word is only loaded here; the store after the branch writes
                // it to the caller's value.
                ctx.R0 = Loads.Word(ctx.R4 + 4u, 2953097220u);
            }
            else
            {
                // Value is zero: result is zero.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                uint resultLimb = 0u;
                ctx.N = (int)resultLimb < 0;
                ctx.Z = resultLimb == 0u;
                // R0 must be zero here because the shared store after the branch writes R0 into
                // the second word as well.
                ctx.R0 = resultLimb;
                Memory.Write32(ctx.R5, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 2, 1, 1);
            // This single store finishes both branches, writing either the product's second word
            // or zero to offset 4.
            Memory.Write32(ctx.R5 + 4u, ctx.R0);
            // Releasing the 16-byte scratch area first leaves SP pointing at the saved R4 for the
            // pop.
            ctx.R13 += 16u;

            // pop {r4, r5}
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 1191200512u);
            ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 2);
            ctx.R13 = popBase + 8u;

            // pop {r0}; bx r0
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4u;
            // The popped word is the R14 pushed on entry and becomes the branch target.
            uint returnTarget = ctx.R0;

            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1u) != 0u);

            // A target other than the entry return address becomes an indirect jump. The exception
            // is a target inside this function, for example 0x0800A4B5, which clears to
            // 0x0800A4B4. That is 18 above 0x0800A4A2, below 64, so it raises a jump error
            // instead. Unsigned subtraction wraps lower addresses to large values, so they fail
            // that test.
            if ((returnTarget & 0xFFFFFFFEu) != returnAddress)
            {
                if ((returnTarget & 0xFFFFFFFEu) - 0x0800A4A2u < 64u)
                    throw Recomp.JumpError("F48_16_Square", 0x0800A4E0u, returnTarget);
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }
    }
}
