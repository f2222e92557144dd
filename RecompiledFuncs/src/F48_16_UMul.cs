/*
 * Multiplies two unsigned two-word fixed-point values with 16 fractional bits, each stored high
 * word first, and writes the rounded product to the address in R0. Each operand is first tested
 * with F48_16_IsZero. If the low byte of either result is non-zero, both destination words are
 * written and the multiply is skipped. Otherwise a 64-pass shift-and-add loop builds the low 64
 * bits of the product in R6:R5. The product is then shifted right by 16 and rounded on the dropped
 * bit 15. R4 to R7, R8 to R10 and the return address are saved on entry and restored before
 * returning through the saved address.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>F48_16_UMul — multiplies the 48.16 fixed-point values pointed to by R1 and R2
        /// (high word first) and stores the rounded product at R0. Stores zero if either operand is zero.</summary>
        public static void F48_16_UMul(RecompContext ctx)
        {
            // Bit 0 is cleared for the comparison with the popped target at exit.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;

            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // push {r4,r5,r6,r7,r14}: 5 regs
            ctx.R13 -= 20u;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4u, ctx.R5);
            Memory.Write32(ctx.R13 + 8u, ctx.R6);
            Memory.Write32(ctx.R13 + 12u, ctx.R7);
            Memory.Write32(ctx.R13 + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);

            // Save r8..r10 through r5..r7.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            // push {r5, r6, r7}
            ctx.R13 -= 12u;
            // Thumb push lists take only R0-R7 and LR, so the high registers go through R5-R7.
            // This block holds R8 at SP, R9 at SP+4 and R10 at SP+8, matching the pop into R3, R4
            // and R5 at exit.
            Memory.Write32(ctx.R13, ctx.R5);
            Memory.Write32(ctx.R13 + 4u, ctx.R6);
            Memory.Write32(ctx.R13 + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // R8 keeps the destination pointer and R5 and R6 the operand pointers across the
            // IsZero calls, since R0-R2 are reused as call arguments.
            ctx.R8 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R6 = ctx.R2;

            // Is the first operand zero?
            uint raw = ctx.R5 + 0u;
            ctx.N = (int)raw < 0;
            ctx.Z = raw == 0u;
            ctx.C = raw < ctx.R5;
            ctx.V = ((int)((ctx.R5 ^ raw) & (0u ^ raw))) < 0;
            ctx.R0 = raw;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800A4FBu;
            Funcs.F48_16_IsZero(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800A4FAu))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The shift pair keeps only the low byte of the IsZero result, in R4; Z is set when
            // that byte is zero, and that case selects the path that goes on to test the second
            // operand.
            ctx.R0 = ctx.R0 << 24;
            ctx.R4 = ctx.R0 >> 24;
            uint intCmp = ctx.R4;
            uint intSub = 0u;
            uint intZero = intCmp - intSub;
            ctx.Z = intZero == 0u;
            ctx.C = intCmp >= intSub;
            ctx.V = ((int)((intCmp ^ intSub) & (intCmp ^ intZero))) < 0;

            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Is the second operand zero?
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint p1_raw = ctx.R6 + 0u;
                ctx.N = (int)p1_raw < 0;
                ctx.Z = p1_raw == 0u;
                ctx.C = p1_raw < ctx.R6;
                ctx.V = ((int)((ctx.R6 ^ p1_raw) & (0u ^ p1_raw))) < 0;
                ctx.R0 = p1_raw;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800A513u;
                Funcs.F48_16_IsZero(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800A512u))
                    return;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The second operand gets the same low-byte test; Z set leads to the multiply.
                ctx.R0 = ctx.R0 << 24;
                uint zeroCmp = ctx.R0;
                uint zeroSub = 0u;
                uint zeroRes = zeroCmp - zeroSub;
                ctx.N = (int)zeroRes < 0;
                ctx.Z = zeroRes == 0u;
                ctx.C = zeroCmp >= zeroSub;
                ctx.V = ((int)((zeroCmp ^ zeroSub) & (zeroCmp ^ zeroRes))) < 0;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    // Load operands: r1:r4 = first (high, low), r10:r2 = second (high, low).
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 0, 2, 2, 2);
                    // Offset 0 holds the high word and offset 4 the low word. The first operand
                    // becomes the multiplicand R1:R4, shifted left each pass, and the second
                    // becomes the multiplier R10:R2, shifted right each pass.
                    ctx.R1 = Loads.Word(ctx.R5, 1748002864u);
                    ctx.R4 = Loads.Word(ctx.R5 + 4u, 1182942850u);
                    ctx.R0 = Loads.Word(ctx.R6, 1752328306u);
                    ctx.R10 = ctx.R0;
                    ctx.R2 = Loads.Word(ctx.R6 + 4u, 620766464u);
                    // R6:R5 is the running 64-bit product, high:low, starting at zero.
                    ctx.R6 = 0u;
                    ctx.R5 = 0u;
                    // R9 ends up as 0x80000000 (128 shifted left by 24), the mask for moving a bit
                    // across the word boundary in both 64-bit shifts.
                    ctx.R7 = 128u;
                    ctx.R7 = ctx.R7 << 24;
                    ctx.R9 = ctx.R7;
                    ctx.R0 = 63u;
                    // R12 counts down from 63, and the loop ends once it turns negative, giving
                    // exactly 64 passes, one per multiplier bit.
                    ctx.R12 = ctx.R0;

                    // 64-iteration shift-and-add multiply into r6:r5.
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Events are checked on every pass so the scheduler still runs during the
                        // long loop.
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);

                        // R3 keeps the low word from before the add so the carry can be detected
                        // afterwards.
                        ctx.R3 = ctx.R5;

                        ctx.R0 = 1u;
                        ctx.R0 = ctx.R0 & ctx.R2;
                        uint andRes = ctx.R0;
                        ctx.Z = andRes == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // Add the multiplicand, carrying into the high word.
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // The halves are added separately, and the carry out of the low word
                            // is recovered by comparing the new low word with the old one.
                            ctx.R5 = ctx.R5 + ctx.R4;
                            ctx.R6 = ctx.R6 + ctx.R1;
                            uint cmpRes = ctx.R3;
                            uint cmp2 = cmpRes - ctx.R5;
                            ctx.Z = cmp2 == 0u;
                            ctx.C = cmpRes >= ctx.R5;
                            // The low word wrapped only if it ended below its old value; for
                            // example, old 0xFFFFFFF0 plus 0x20 gives 0x10, so R6 takes the carry.
                            // An equal result can only come from adding zero, so it means no
                            // carry.
                            if (!ctx.C || ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R6 = ctx.R6 + 1u;
                            }
                        }

                        // Shift the multiplier right by one.
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // R10:R2 shifts right as one 64-bit value: bit 0 of R10 is copied into bit
                        // 31 of R2 before R10 itself shifts.
                        ctx.R2 = ctx.R2 >> 1;
                        // R3 stays 1 to the end of the loop and is reused after it as the mask for
                        // bit 15.
                        ctx.R3 = 1u;
                        ctx.R0 = ctx.R10;
                        ctx.R0 = ctx.R0 & ctx.R3;

                        uint bit = ctx.R0;
                        ctx.Z = bit == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R7 = ctx.R9;
                            ctx.R2 = ctx.R2 | ctx.R7;
                        }

                        // Shift the multiplicand left by one.
                        Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
                        ctx.R0 = ctx.R10;
                        ctx.R0 = ctx.R0 >> 1;
                        ctx.R10 = ctx.R0;
                        // R1:R4 shifts left as one value, with bit 31 of R4 becoming bit 0 of R1.
                        // Bits leaving R1 are dropped, so only the low 64 bits of the product are
                        // formed.
                        ctx.R1 = ctx.R1 << 1;

                        ctx.R0 = ctx.R4;
                        ctx.R7 = ctx.R9;
                        ctx.R0 = ctx.R0 & ctx.R7;
                        uint zres = ctx.R0;
                        ctx.Z = zres == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = ctx.R1 | ctx.R3;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 << 1;
                        ctx.R0 = 1u;
                        ctx.R0 = 0u - ctx.R0;
                        // Adding the negated 1 decrements R12; N differing from V after the
                        // compare with zero means R12 is now negative.
                        ctx.R12 = ctx.R12 + ctx.R0;
                        ctx.R7 = ctx.R12;

                        uint bit2 = ctx.R7;
                        uint bit3 = 0u;
                        uint bit4 = bit2 - bit3;
                        ctx.N = (int)bit4 < 0;
                        ctx.V = ((int)((bit2 ^ bit3) & (bit2 ^ bit4))) < 0;
                        // Starting at 63, R12 reaches -1 on the 64th pass, which ends the loop.
                        if (ctx.N != ctx.V)
                            break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }

                    // Shift the product right by 16, rounding on bit 15.
                    Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                    // R1 takes bit 15 of the low word, the highest bit dropped by the 16-bit
                    // shift; R3 is still 1 here.
                    ctx.R1 = ctx.R5 >> 15;
                    ctx.R1 = ctx.R1 & ctx.R3;
                    // Shifts R6:R5 right by 16 as one value, bringing the 32 fractional bits of
                    // the product back to 16. For example, 1.0 is low word 0x10000, and 1.0 times
                    // 1.0 gives R6 = 1, R5 = 0, which becomes R6 = 0, R5 = 0x10000.
                    ctx.R5 = ctx.R5 >> 16;
                    ctx.R0 = ctx.R6 << 16;
                    ctx.R5 = ctx.R5 | ctx.R0;
                    ctx.R6 = ctx.R6 >> 16;
                    uint bit15 = ctx.R1;
                    uint bit15_sub = 0u;
                    uint bit15_cmp = bit15 - bit15_sub;
                    ctx.N = (int)bit15_cmp < 0;
                    ctx.Z = bit15_cmp == 0u;
                    ctx.C = bit15 >= bit15_sub;
                    ctx.V = ((int)((bit15 ^ bit15_sub) & (bit15 ^ bit15_cmp))) < 0;
                    // Rounds half up on bit 15. For example, a low word of 0x00018000 shifts to 1
                    // with bit 15 set, so the stored low word is 2.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        uint result = ctx.R5;
                        uint y = 1u;
                        uint sum = result + y;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < result;
                        ctx.V = ((int)((result ^ sum) & (y ^ sum))) < 0;
                        ctx.R5 = sum;
                    }

                    // Store high word, then low word.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 1, 0);
                    ctx.R0 = ctx.R8;
                    // The high word goes to offset 0 and the low word to offset 4, the same order
                    // in which the operands were read.
                    Memory.Write32(ctx.R0, ctx.R6);
                    Memory.Write32(ctx.R0 + 4u, ctx.R5);
                }
                else
                {
                    // Second operand is zero: store r4 (zero) to both words.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 1, 0);
                    // R4 was zero when the outer branch was entered, and it is written to both
                    // destination words here.
                    ctx.R7 = ctx.R8;
                    Memory.Write32(ctx.R7, ctx.R4);
                    Memory.Write32(ctx.R7 + 4u, ctx.R4);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            else
            {
                // First operand is zero: store zero to both words.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                // Both words are cleared without testing the second operand.
                uint p2_ret = 0u;
                ctx.N = (int)p2_ret < 0;
                ctx.Z = p2_ret == 0u;
                ctx.R0 = p2_ret;
                ctx.R1 = ctx.R8;
                Memory.Write32(ctx.R1, ctx.R0);
                Memory.Write32(ctx.R1 + 4u, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);

            // pop {r3, r4, r5} and restore r8..r10.
            uint sidePopBase = ctx.R13;
            // The saved R8, R9 and R10 are popped into R3, R4 and R5 and then copied up; the
            // following pop restores R4 to R7 themselves.
            ctx.R3 = Memory.Read32(sidePopBase, 1184974497u);
            ctx.R4 = Memory.Read32(sidePopBase + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(sidePopBase + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sidePopBase, 3);
            ctx.R13 = sidePopBase + 12u;

            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            // pop {r4, r5, r6, r7}
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 1191200512u);
            ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(popBase + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(popBase + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 16u;

            // pop {r0}; bx r0
            ctx.R0 = Memory.Read32(ctx.R13, 3052451312u);
            ctx.R13 += 4u;
            // The popped word is the LR pushed on entry.
            uint pc = ctx.R0;

            Scheduler.Cycles += CPUTiming.JumpCycles(pc, (pc & 1u) != 0u);
            // A target lying from 0x0800A4E6 up to 190 bytes above it raises a jump error; lower
            // addresses wrap to large unsigned values and fail that test. Any other unexpected
            // target becomes an indirect jump.
            if ((pc & 0xFFFFFFFEu) != returnAddress)
            {
                if ((pc & 0xFFFFFFFEu) - 0x0800A4E6u < 190u)
                    throw Recomp.JumpError("F48_16_UMul", 0x0800A5A2u, pc);
                Recomp.IndirectJump(ctx, pc);
            }
        }
    }
}
