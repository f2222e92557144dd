/*
 * Three routines run on an emulated register context and emulated memory. Each adds the cost from
 * CPUTiming.ROMFetch to the scheduler and services events whenever the cycle count reaches the
 * next event. __ltdf2 and __ledf2 follow one path: they spill the two 64-bit operands in R0:R1 and
 * R2:R3 into a stack frame and expand each with __unpack_d. They then either compare the two
 * records with __fpcmp_parts_d or return 1 when either record's first word is 0 or 1. __floatsidf
 * turns the signed integer in R0 into a record, shifts its 64-bit fraction up, and packs it with
 * __pack_d, except for 0x80000000, which gets a fixed pair. Each routine pushes registers on entry
 * and pops them on exit, and jumps indirectly only when the popped return address differs from
 * entry R14.
 */
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Compares the operands in R0:R1 and R2:R3 and leaves the result in R0, taken from
        /// __fpcmp_parts_d or set to 1 by the early path.
        /// </summary>
        public static void __ltdf2(LibRecomp.RecompContext ctx) {
            uint reg_ra = ctx.R14 & ~1u; // Get rid of thumb bit
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3 ,2 ,2 ,3 ,0);
            // Events are serviced before any register or memory change, so a handler sees the
            // context exactly as the caller left it.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            uint pushAddress = stackPointer - 0x8;
            // Pushes R4 and the return address, with R4 at the lower address, matching the pop at
            // the end that reads R4 first and the return address 4 bytes above.
            AGBModern.Memory.Write32(pushAddress, ctx.R4);
            AGBModern.Memory.Write32(pushAddress + 0x4, ctx.R14);
            // The push is first charged through ROMFetch's arguments, then reduced by what
            // SequentialSaving reports for the two-word run at pushAddress.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushAddress, 2);
            ctx.R13 = stackPointer - 0x8;
            // Reserves a 0x38-byte frame: the first unpacked record at +0x00, the second at +0x14,
            // the first packed operand at +0x28..+0x2F and the second at +0x30..+0x37.
            ctx.R13 = ctx.R13 - 0x38;
            AGBModern.Memory.Write32(ctx.R13 + 0x28, ctx.R0);
            AGBModern.Memory.Write32(ctx.R13 + 0x2C, ctx.R1);
            AGBModern.Memory.Write32(ctx.R13 + 0x30, ctx.R2);
            AGBModern.Memory.Write32(ctx.R13 + 0x34, ctx.R3);
            // First __unpack_d call reads the packed operand at R0 = sp+0x28 and fills the record
            // at R1 = sp+0x00.
            ctx.R0 = ctx.R13 + 0x28;
            ctx.R1 = ctx.R13 | 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
            // The return address handed to the callee is the next instruction with bit 0 set, and
            // TryResumeAt below uses the same address with bit 0 clear.
            ctx.R14 = 0x080B246Du;
            Funcs.__unpack_d(ctx);
            // If the callee left an unwind in progress, execution continues here only when
            // TryResumeAt accepts this call site; otherwise the method returns at once without
            // popping its frame.
            if (LibRecomp.Recomp.IsUnwinding)
            {
                if (!LibRecomp.Recomp.TryResumeAt(0x080B246C)) {
                    return;
                }
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5 ,0 ,0 ,0 ,0);
            ctx.R0 = ctx.R13 + 0x30;
            // R4 keeps the second record's address (sp+0x14) so the compare step can pass it
            // again. R4 was pushed at entry and is restored from the stack on exit.
            ctx.R4 = ctx.R13 + 0x14;
            uint secondOperand = ctx.R4;
            // Flags follow a flag-setting move: N and Z come from the copied value, and C and V
            // are cleared.
            ctx.N = (int)secondOperand < 0;
            ctx.Z = secondOperand == 0;
            ctx.C = false;
            ctx.V = false;
            ctx.R1 = secondOperand;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
            ctx.R14 = 0x080B2477u;
            Funcs.__unpack_d(ctx);
            if (LibRecomp.Recomp.IsUnwinding)
            {
                if (!LibRecomp.Recomp.TryResumeAt(0x080B2476)) {
                    return;
                }
            }
            // R1 becomes 1 when the first record's first word is 0 or 1, and stays 0 otherwise.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2 ,0 ,1 ,0 ,1);
            ctx.R1 = 0 | 0;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x0, 0xD800D800u);
            ctx.Z = ctx.R0 == 1;
            // C && !Z is an unsigned 'higher than 1' test. Word 0 clears C, word 1 sets Z, and
            // both set R1 = 1; word 4 leaves R1 = 0.
            ctx.C = ctx.R0 >= 1;
            if (ctx.C && !ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,0 ,0 ,0 ,0);
                ctx.R1 = 1;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2 ,0 ,0 ,0 ,0);
            ctx.Z = ctx.R1 == 0;
            ctx.C = true;
            ctx.V = false;
            bool compareParts = false;
            // A nonzero R1 skips the second check and __fpcmp_parts_d entirely, going straight to
            // the result of 1.
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2 ,0 ,1 ,0 ,1);
                ctx.R1 = 0;
                // Same 0-or-1 test, applied to the second record's first word at sp+0x14.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x14, 0xD800D800u);
                ctx.Z = ctx.R0 == 1;
                ctx.C = ctx.R0 >= 1;
                if (ctx.C && !ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,0 ,0 ,0 ,0);
                    ctx.R1 = 1;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2 ,0 ,0 ,0 ,0);
                ctx.Z = ctx.R1 == 0;
                ctx.C = true;
                ctx.V = false;
                // compareParts is true only when both records' first words are above 1.
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
                    compareParts = true;
                }
            }
            if (compareParts)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4 ,0 ,0 ,0 ,0);
                // __fpcmp_parts_d receives the first record in R0 and the second in R1, and its R0
                // becomes this routine's result.
                ctx.R0 = ctx.R13 + 0x0;
                uint comparedOperand = ctx.R4;
                ctx.N = (int)comparedOperand < 0;
                ctx.Z = comparedOperand == 0;
                ctx.C = false;
                ctx.V = false;
                ctx.R1 = comparedOperand;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
                ctx.R14 = 0x080B249Fu;
                Funcs.__fpcmp_parts_d(ctx);
                if (LibRecomp.Recomp.IsUnwinding)
                {
                    if (!LibRecomp.Recomp.TryResumeAt(0x080B249E)) {
                        return;
                    }
                }
            }
            else
            {
                // Early result: R0 = 1 with N and Z cleared, reached when either first word is 0
                // or 1.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2 ,0 ,0 ,0 ,0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 0 + 1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2 ,0 ,0 ,0 ,0);
            // Frees the 0x38-byte frame before popping. Together with the 8-byte pop, R13 ends at
            // its entry value.
            ctx.R13 = ctx.R13 + 0x38;
            uint popAddress = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popAddress, 0xB510B510u);
            uint returnAddress = AGBModern.Memory.Read32(popAddress + 0x4, 0xB510B510u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popAddress, 2);
            ctx.R13 = popAddress + 0x8;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(returnAddress, true);
            // A popped address equal to entry R14, ignoring bit 0, means an ordinary return to the
            // C# caller. A different address inside this routine's range, which covers its own
            // call sites, raises JumpError. Any other address goes to IndirectJump.
            if ((returnAddress & ~1u) != (reg_ra))
            {
                if ((returnAddress & ~1u) >= 0x080B245A && (returnAddress & ~1u) <= 0x080B24A1)
                    throw LibRecomp.Recomp.JumpError("__ltdf2", 0x080B24A0, returnAddress);
                LibRecomp.Recomp.IndirectJump(ctx, returnAddress);
            }
        }

        /// <summary>
        /// Follows the same steps as __ltdf2 with its own call-site addresses and returns R0 the
        /// same way: the __fpcmp_parts_d result, or 1 when either unpacked record's first word is 0
        /// or 1.
        /// </summary>
        public static void __ledf2(LibRecomp.RecompContext ctx) {
            uint reg_ra = ctx.R14 & ~1u; // Get rid of thumb bit
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3 ,2 ,2 ,3 ,0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            uint pushAddress = stackPointer - 0x8;
            AGBModern.Memory.Write32(pushAddress, ctx.R4);
            AGBModern.Memory.Write32(pushAddress + 0x4, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushAddress, 2);
            ctx.R13 = stackPointer - 0x8;
            // Same 0x38-byte layout as __ltdf2: records at +0x00 and +0x14, packed operands at
            // +0x28 and +0x30.
            ctx.R13 = ctx.R13 - 0x38;
            AGBModern.Memory.Write32(ctx.R13 + 0x28, ctx.R0);
            AGBModern.Memory.Write32(ctx.R13 + 0x2C, ctx.R1);
            AGBModern.Memory.Write32(ctx.R13 + 0x30, ctx.R2);
            AGBModern.Memory.Write32(ctx.R13 + 0x34, ctx.R3);
            ctx.R0 = ctx.R13 + 0x28;
            ctx.R1 = ctx.R13 | 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
            ctx.R14 = 0x080B24B9u;
            Funcs.__unpack_d(ctx);
            // Resume addresses here and below are the return addresses placed in R14 with bit 0
            // cleared.
            if (LibRecomp.Recomp.IsUnwinding)
            {
                if (!LibRecomp.Recomp.TryResumeAt(0x080B24B8)) {
                    return;
                }
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5 ,0 ,0 ,0 ,0);
            ctx.R0 = ctx.R13 + 0x30;
            // R4 carries the second record's address to the later __fpcmp_parts_d call.
            ctx.R4 = ctx.R13 + 0x14;
            uint secondOperand = ctx.R4;
            ctx.N = (int)secondOperand < 0;
            ctx.Z = secondOperand == 0;
            ctx.C = false;
            ctx.V = false;
            ctx.R1 = secondOperand;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
            ctx.R14 = 0x080B24C3u;
            Funcs.__unpack_d(ctx);
            if (LibRecomp.Recomp.IsUnwinding)
            {
                if (!LibRecomp.Recomp.TryResumeAt(0x080B24C2)) {
                    return;
                }
            }
            // R1 = 1 flags a first word of 0 or 1 in the first record, since C && !Z holds only
            // for values above 1.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2 ,0 ,1 ,0 ,1);
            ctx.R1 = 0 | 0;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x0, 0xD800D800u);
            ctx.Z = ctx.R0 == 1;
            ctx.C = ctx.R0 >= 1;
            if (ctx.C && !ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,0 ,0 ,0 ,0);
                ctx.R1 = 1;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2 ,0 ,0 ,0 ,0);
            ctx.Z = ctx.R1 == 0;
            ctx.C = true;
            ctx.V = false;
            bool compareParts = false;
            // Either record with a first word of 0 or 1 sends control to the fixed result of 1.
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2 ,0 ,1 ,0 ,1);
                ctx.R1 = 0;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x14, 0xD800D800u);
                ctx.Z = ctx.R0 == 1;
                ctx.C = ctx.R0 >= 1;
                if (ctx.C && !ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,0 ,0 ,0 ,0);
                    ctx.R1 = 1;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2 ,0 ,0 ,0 ,0);
                ctx.Z = ctx.R1 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
                    compareParts = true;
                }
            }
            if (compareParts)
            {
                // Both first words are above 1, so the records are compared with R0 = sp+0x00 and
                // R1 = sp+0x14.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4 ,0 ,0 ,0 ,0);
                ctx.R0 = ctx.R13 + 0x0;
                uint comparedOperand = ctx.R4;
                ctx.N = (int)comparedOperand < 0;
                ctx.Z = comparedOperand == 0;
                ctx.C = false;
                ctx.V = false;
                ctx.R1 = comparedOperand;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
                ctx.R14 = 0x080B24EBu;
                Funcs.__fpcmp_parts_d(ctx);
                if (LibRecomp.Recomp.IsUnwinding)
                {
                    if (!LibRecomp.Recomp.TryResumeAt(0x080B24EA)) {
                        return;
                    }
                }
            }
            else
            {
                // Early result: R0 = 1 with N and Z cleared.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2 ,0 ,0 ,0 ,0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 0 + 1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2 ,0 ,0 ,0 ,0);
            ctx.R13 = ctx.R13 + 0x38;
            uint popAddress = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popAddress, 0xB530B530u);
            uint returnAddress = AGBModern.Memory.Read32(popAddress + 0x4, 0xB530B530u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popAddress, 2);
            ctx.R13 = popAddress + 0x8;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(returnAddress, true);
            // Same return rule as __ltdf2, with JumpError raised only for addresses in
            // 0x080B24A6..0x080B24ED.
            if ((returnAddress & ~1u) != (reg_ra))
            {
                if ((returnAddress & ~1u) >= 0x080B24A6 && (returnAddress & ~1u) <= 0x080B24ED)
                    throw LibRecomp.Recomp.JumpError("__ledf2", 0x080B24EC, returnAddress);
                LibRecomp.Recomp.IndirectJump(ctx, returnAddress);
            }
        }

        /// <summary>
        /// Converts the signed 32-bit value in R0 by building a record on the stack and passing it
        /// to __pack_d. For input 0x80000000, it returns a fixed pair in R0:R1 without packing.
        /// </summary>
        public static void __floatsidf(LibRecomp.RecompContext ctx) {
            uint reg_ra = ctx.R14 & ~1u; // Get rid of thumb bit
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3 ,3 ,3 ,0 ,0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            uint pushAddress = stackPointer - 0xC;
            AGBModern.Memory.Write32(pushAddress, ctx.R4);
            AGBModern.Memory.Write32(pushAddress + 0x4, ctx.R5);
            AGBModern.Memory.Write32(pushAddress + 0x8, ctx.R14);
            // Three registers are pushed, so SequentialSaving is asked about a three-word run.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushAddress, 3);
            ctx.R13 = stackPointer - 0xC;
            // Reserves a 0x14-byte record: first word at +0x00, sign at +0x04, a counter at +0x08,
            // and a 64-bit fraction at +0x0C (low) and +0x10 (high).
            ctx.R13 = ctx.R13 - 0x14;
            // The input moves to R2 because R0 and R1 are reused for the values stored into the
            // record.
            ctx.R2 = ctx.R0 + 0;
            ctx.R0 = 0 + 3;
            AGBModern.Memory.Write32(ctx.R13 + 0x0, ctx.R0);
            // Logical shift by 31 gives 1 for a negative input and 0 otherwise. This becomes the
            // stored sign, and R1 is tested again to choose the negation path.
            ctx.R1 = ctx.R2 >> 31;
            AGBModern.Memory.Write32(ctx.R13 + 0x4, ctx.R1);
            ctx.Z = ctx.R2 == 0;
            ctx.C = true;
            ctx.V = false;
            bool packResult = true;
            // Zero input rewrites the first word to 2 and goes straight to packing, leaving the
            // counter and fraction words unwritten in this call.
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,1 ,0 ,0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 0 + 2;
                AGBModern.Memory.Write32(ctx.R13 + 0x0, ctx.R0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2 ,1 ,1 ,0 ,0);
                // The counter starts at 0x3C (60) and drops by one for each left shift in the loop
                // below.
                ctx.R0 = 0 + 0x3C;
                AGBModern.Memory.Write32(ctx.R13 + 0x8, ctx.R0);
                ctx.Z = ctx.R1 == 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2 ,0 ,0 ,0 ,0);
                    ctx.R0 = ctx.R2 + 0;
                    // For a non-negative input, the arithmetic shift of a value with bit 31 clear
                    // gives 0, so R0:R1 is the input zero-extended to 64 bits.
                    ctx.R1 = (uint)((int)ctx.R2 >> 31);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4 ,0 ,0 ,0 ,0);
                    ctx.R0 = 0x80;
                    ctx.R0 = ctx.R0 << 24;
                    uint value = ctx.R2;
                    uint minValue = ctx.R0;
                    // Detects the single input that negation cannot make positive: 0 - 0x80000000
                    // wraps back to 0x80000000.
                    uint difference = value - minValue;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0;
                    ctx.C = value >= minValue;
                    ctx.V = (int)((value ^ minValue) & (value ^ difference)) < 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2 ,2 ,1 ,1 ,1);
                        ctx.R1 = 0 + 0;
                        // For input 0x80000000, the result is fixed with R1 = 0 and R0 =
                        // 0xC1E00000, and packResult is cleared so __pack_d is skipped.
                        ctx.R0 = 0xC1E00000u;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
                        packResult = false;
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3 ,0 ,0 ,0 ,0);
                        // Negates the input to its magnitude. Any input other than 0x80000000
                        // yields a value with bit 31 clear, so the arithmetic shift puts 0 in R1.
                        ctx.R0 = 0 - ctx.R2;
                        ctx.R1 = (uint)((int)ctx.R0 >> 31);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
                    }
                }
                if (packResult)
                {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2 ,2 ,1 ,3 ,0);
                    // Stores the magnitude as a 64-bit fraction: low word at +0x0C, high word at
                    // +0x10.
                    AGBModern.Memory.Write32(ctx.R13 + 0xC, ctx.R0);
                    AGBModern.Memory.Write32(ctx.R13 + 0x10, ctx.R1);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x10, 0x42884288u);
                    ctx.R1 = 0x0FFFFFFF;
                    uint highWord = ctx.R0;
                    uint limit = ctx.R1;
                    uint remainder = highWord - limit;
                    ctx.N = (int)remainder < 0;
                    ctx.Z = remainder == 0;
                    ctx.C = highWord >= limit;
                    ctx.V = (int)((highWord ^ limit) & (highWord ^ remainder)) < 0;
                    // A high word already above 0x0FFFFFFF needs no shifting. Because the input
                    // fits in 32 bits, the high word here starts at 0, so the loop always runs.
                    if (ctx.C && !ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1 ,0 ,0 ,0 ,1);
                        ctx.R5 = ctx.R1 + 0;
                        // R5 holds the bound 0x0FFFFFFF and R4 the counter read from +0x08.
                        ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 0x8, 0x99049904u);
                        // Shifts the 64-bit fraction left one bit per pass, carrying bit 31 of the
                        // low word into the high word, until the high word exceeds 0x0FFFFFFF. For
                        // input 1 this takes 60 passes: the single bit moves from bit 0 to bit 60,
                        // and the counter goes from 60 to 0.
                        while (true)
                        {
                            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(5 ,1 ,3 ,2 ,2);
                            // The loop can run many times, so pending events are serviced on each
                            // pass and not just at entry.
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                            {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0xC, 0x0FC30FC3u);
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 0x10, 0x004A004Au);
                            ctx.R3 = ctx.R0 >> 31;
                            ctx.R2 = ctx.R1 << 1;
                            ctx.R1 = ctx.R3;
                            ctx.R1 = ctx.R1 | ctx.R2;
                            ctx.R0 = ctx.R0 << 1;
                            AGBModern.Memory.Write32(ctx.R13 + 0xC, ctx.R0);
                            AGBModern.Memory.Write32(ctx.R13 + 0x10, ctx.R1);
                            // The counter is kept in R4 during the loop and written back to +0x08
                            // only after the loop ends.
                            ctx.R4 = ctx.R4 - 1;
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x10, 0xD9F2D9F2u);
                            uint shiftedHigh = ctx.R0;
                            uint bound = ctx.R5;
                            uint excess = shiftedHigh - bound;
                            ctx.N = (int)excess < 0;
                            ctx.Z = excess == 0;
                            ctx.C = shiftedHigh >= bound;
                            ctx.V = (int)((shiftedHigh ^ bound) & (shiftedHigh ^ excess)) < 0;
                            // The exit needs an unsigned high word strictly above the bound, so a
                            // high word of exactly 0x0FFFFFFF shifts once more.
                            if (ctx.C && !ctx.Z)
                            {
                                break;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0 ,1 ,0 ,0 ,0);
                        AGBModern.Memory.Write32(ctx.R13 + 0x8, ctx.R4);
                    }
                }
            }
            if (packResult)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3 ,0 ,0 ,0 ,0);
                // __pack_d receives the record's address in R0. The converted result is left in
                // R0:R1 for the caller.
                ctx.R0 = ctx.R13 + 0x0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1 ,1 ,0 ,0 ,0);
                ctx.R14 = 0x080B2565u;
                Funcs.__pack_d(ctx);
                if (LibRecomp.Recomp.IsUnwinding)
                {
                    if (!LibRecomp.Recomp.TryResumeAt(0x080B2564)) {
                        return;
                    }
                }
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2 ,0 ,0 ,0 ,0);
            // Frees the 0x14-byte record, then pops R4, R5 and the return address in the order
            // they were pushed. R13 returns to its entry value.
            ctx.R13 = ctx.R13 + 0x14;
            uint popAddress = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popAddress, 0x0FFF0FFFu);
            ctx.R5 = AGBModern.Memory.Read32(popAddress + 0x4, 0x0FFF0FFFu);
            uint returnAddress = AGBModern.Memory.Read32(popAddress + 0x8, 0x0FFF0FFFu);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popAddress, 3);
            ctx.R13 = popAddress + 0xC;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(returnAddress, true);
            // Same return rule as the other routines, with JumpError raised only for addresses in
            // 0x080B24F2..0x080B256B.
            if ((returnAddress & ~1u) != (reg_ra))
            {
                if ((returnAddress & ~1u) >= 0x080B24F2 && (returnAddress & ~1u) <= 0x080B256B)
                    throw LibRecomp.Recomp.JumpError("__floatsidf", 0x080B2566, returnAddress);
                LibRecomp.Recomp.IndirectJump(ctx, returnAddress);
            }
        }

    }
}
