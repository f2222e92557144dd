/*
 * Walks and queries a table of 452-byte entries whose base address is read from the word at
 * 0x3001B8C. All work goes through the registers and flags in the RecompContext and through
 * emulated memory. Each routine adds its cost to Scheduler.Cycles, runs pending events once the
 * count reaches Scheduler.NextEvent, and saves registers on the emulated stack at R13 when it
 * needs them. Two routines loop over 16 entries, skip any entry whose signed halfword at offset 6
 * is -1, and OR the low bytes of a per-entry call's results. The others take a 16-bit index in R0,
 * find entry base + 452*index, sometimes copy fields out through R1, and return the offset-6
 * halfword in R0.
 */
using System;
using AGBModern;
using System.Runtime;
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// For each of the 16 table entries whose offset-6 halfword is not -1, calls
        /// GroundScriptNotify with R0 = entry + 0x38 and R1 = the caller's R0 sign-extended from 16
        /// bits. It ORs each result into R5, keeps only the low byte, and returns that byte in R0.
        /// R4-R8 and LR are restored before returning.
        /// </summary>
        public static void GroundEffectsNotifyAll(LibRecomp.RecompContext ctx) {
            // Caller's return address with bit 0 cleared. At the end it is compared with the
            // popped target to choose between a plain return and an indirect jump.
            uint func_lr = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 0x2;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 3, 3, 1, 1);
            // Events are serviced once at entry and again on every loop pass, so the scheduler
            // keeps running during the walk.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // PushAll
            {
                // R4-R7 and then LR are stored at rising addresses below the old stack pointer, in
                // the order the epilogue reads them back. R13 is only moved after all five writes.
                uint push_value = ctx.R13;
                push_value -= 20U;
                Memory.Write32(push_value + 0U, ctx.R4);
                Memory.Write32(push_value + 4U, ctx.R5);
                Memory.Write32(push_value + 8U, ctx.R6);
                Memory.Write32(push_value + 12U, ctx.R7);
                Memory.Write32(push_value + 16U, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(push_value + 0U, 4 + 1);
                ctx.R13 = push_value;
            }
            // MovRegReg
            ctx.R7 = ctx.R8;
            // Push
            {
                // R8 is saved with its own push after being copied into R7. The epilogue pops it
                // back through R3, and it has to come off first because it went on last.
                uint push_value = ctx.R13;
                Memory.Write32(push_value - 4U, ctx.R7);
                ctx.R13 = push_value - 4U;
            }
            // Lsl
            ctx.R0 <<= 16;
            // Asr
            ctx.R7 = (uint)((int)ctx.R0 >> 16);
            // LdrPtr
            ctx.R0 = 0x3001B8CU;
            // Ldr
            ctx.R4 = Loads.Word(ctx.R0 + 0U, 0x20012001U);
            // MovImm
            ctx.R5 = 0U;
            // MovImm
            ctx.R0 = 0x1U;
            // Neg
            ctx.R0 = 0U - ctx.R0;
            // MovRegReg
            ctx.R8 = ctx.R0;
            // MovImm
            ctx.R6 = 0x80U;
            // Lsl
            ctx.R6 <<= 9;
            // On entry to the loop: R7 holds the argument sign-extended from 16 bits, R4 the table
            // base, R5 the result byte (zero), R8 the -1 sentinel, and R6 0x10000, a counter kept
            // in its upper halfword.
            while (true) {
                Scheduler.Cycles += 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // MovImm
                ctx.R1 = 0x6U;
                // Ldrsh
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xD007D007U);
                // Cmp
                {
                    // Only Z is computed because Beq reads nothing else. A signed halfword of -1
                    // sign-extends to 0xFFFFFFFF and matches R8, which marks the slot as empty.
                    uint cmp_left = ctx.R0;
                    uint cmp_right = ctx.R8;
                    uint value = cmp_left - cmp_right;
                    ctx.Z = value == 0;
                }
                // Beq
                if (ctx.Z) {
                    // Empty slot: only the branch cost is charged and the call is skipped.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // MovRegReg
                    ctx.R0 = ctx.R4;
                    // AddImm
                    ctx.R0 += 0x38U;
                    // AddImm
                    {
                        // Adding zero copies R7 into R1 as the second argument. C and V always end
                        // up clear because the value does not change.
                        uint add_left = ctx.R7;
                        uint value = add_left + 0U;
                        ctx.N = (int)value < 0;
                        ctx.Z = value == 0;
                        ctx.C = value < add_left;
                        ctx.V = (int)((add_left ^ value) & (0U ^ value)) < 0;
                        ctx.R1 = value;
                    }
                    // BranchLink
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Return address for the callee, with bit 0 set, written just before the call
                    // as a branch-with-link would write it.
                    ctx.R14 = 0x080ad265U;
                    Funcs.GroundScriptNotify(ctx);
                    // If the callee left the recompiler unwinding and execution cannot resume
                    // after the call, this frame returns at once, without restoring registers or
                    // the stack.
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080ad264U)) {
                        return;
                    }
                    // R5 |= result, then the shift left 24 and right 24 keep only the low 8 bits.
                    // Example: R5 = 0x01 and a result of 0x102 give 0x103, which truncates to
                    // 0x03.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Orr
                    ctx.R5 |= ctx.R0;
                    // Lsl
                    ctx.R0 = ctx.R5 << 24;
                    // Lsr
                    ctx.R5 = ctx.R0 >> 24;
                }
                // R0 takes R6 before R6 grows by 0x10000, so the arithmetic shift yields the count
                // of entries handled so far: 1 after the first pass. R4 then advances by 0xE2<<1 =
                // 452 bytes.
                Scheduler.Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
                // MovReg
                ctx.R0 = ctx.R6;
                // MovImm
                ctx.R1 = 0x80U;
                // Lsl
                ctx.R1 <<= 9;
                // AddReg
                ctx.R6 += ctx.R1;
                // Asr
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                // MovImm
                ctx.R1 = 0xE2U;
                // Lsl
                ctx.R1 <<= 1;
                // AddReg
                ctx.R4 += ctx.R1;
                // Cmp
                {
                    // Signed compare of the count with 15. The exit fires when the count reaches
                    // 16, so exactly 16 entries are visited, at offsets 0 through 15*452.
                    uint cmp_left = ctx.R0;
                    uint cmp_right = 0xFU;
                    uint value = cmp_left - cmp_right;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0;
                    ctx.V = (int)((cmp_left ^ cmp_right) & (cmp_left ^ value)) < 0;
                }
                // Bgt
                if (!ctx.Z && ctx.N == ctx.V) {
                    // Greater-than test: Z clear and N equal to V.
                    break;
                }
                // The backward-branch cost is charged only when the loop continues.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 0x3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // AddImm
            {
                // Moves the accumulated byte into R0 as the return value. Adding zero leaves C and
                // V clear.
                uint add_left = ctx.R5;
                uint value = add_left + 0U;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.C = value < add_left;
                ctx.V = (int)((add_left ^ value) & (0U ^ value)) < 0;
                ctx.R0 = value;
            }
            // Pop
            {
                uint pop_value = ctx.R13;
                // Reads back the R8 value pushed after the main save block.
                ctx.R3 = Memory.Read32(pop_value + 0U, 0xBCF0BCF0U);
                ctx.R13 = pop_value + 4U;
            }
            // MovRegReg
            ctx.R8 = ctx.R3;
            // Pop
            {
                uint pop_value = ctx.R13;
                // Restores R4-R7 from the block saved at entry. The saved LR is the next word and
                // is popped separately.
                ctx.R4 = Memory.Read32(pop_value + 0U, 0x47084708U);
                ctx.R5 = Memory.Read32(pop_value + 4U, 0x47084708U);
                ctx.R6 = Memory.Read32(pop_value + 8U, 0x47084708U);
                ctx.R7 = Memory.Read32(pop_value + 12U, 0x47084708U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_value + 0U, 3 + 1);
                ctx.R13 = pop_value + 16U;
            }
            // PopReturn
            {
                uint pop_value = ctx.R13;
                // The saved LR is loaded into R1 rather than R15 so the target can be checked
                // before leaving.
                ctx.R1 = Memory.Read32(pop_value + 0U, 0U);
                ctx.R13 = pop_value + 4U;
                uint out_addr = ctx.R1 & 0xFFFFFFFEU;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0U);
                // A match is an ordinary return to the caller's C# frame. A different target
                // inside this routine's own address range is raised as a JumpError. Any other
                // target is dispatched through IndirectJump.
                if (func_lr != out_addr) {
                    if (out_addr >= 0x080ad23aU && out_addr < 0x080ad290U) {
                        throw Recomp.JumpError("GroundEffectsNotifyAll", 0x080ad288U, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
        /// <summary>
        /// Same 16-entry walk as GroundEffectsNotifyAll, but it takes no argument. For each entry
        /// whose offset-6 halfword is not -1, it calls GroundScript_Cancel with R0 = entry + 0x38.
        /// It ORs the low byte of each result into R5 and returns that byte in R0. The -1 sentinel
        /// lives in R7, so no high register needs saving.
        /// </summary>
        public static void GroundEffectsCancelAll(LibRecomp.RecompContext ctx) {
            uint func_lr = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 0x2;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // PushAll
            {
                // Saves R4-R7 and LR in a 20-byte block that the epilogue reads back in the same
                // order.
                uint push_value = ctx.R13;
                push_value -= 20U;
                Memory.Write32(push_value + 0U, ctx.R4);
                Memory.Write32(push_value + 4U, ctx.R5);
                Memory.Write32(push_value + 8U, ctx.R6);
                Memory.Write32(push_value + 12U, ctx.R7);
                Memory.Write32(push_value + 16U, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(push_value + 0U, 4 + 1);
                ctx.R13 = push_value;
            }
            // LdrPtr
            ctx.R0 = 0x3001B8CU;
            // Ldr
            ctx.R4 = Loads.Word(ctx.R0 + 0U, 0x27012701U);
            // MovImm
            ctx.R5 = 0U;
            // MovImm
            ctx.R7 = 0x1U;
            // Neg
            ctx.R7 = 0U - ctx.R7;
            // MovImm
            ctx.R6 = 0x80U;
            // Lsl
            ctx.R6 <<= 9;
            // R4 moves 452 bytes per pass while the count in R6's upper halfword runs up to 16. R5
            // starts at zero and collects the results.
            while (true) {
                Scheduler.Cycles += 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // MovImm
                ctx.R1 = 0x6U;
                // Ldrsh
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xD006D006U);
                // Cmp
                {
                    // Compares the entry's offset-6 halfword with the -1 held in R7. Only Z is
                    // needed for Beq.
                    uint cmp_left = ctx.R0;
                    uint cmp_right = ctx.R7;
                    uint value = cmp_left - cmp_right;
                    ctx.Z = value == 0;
                }
                // Beq
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // MovRegReg
                    ctx.R0 = ctx.R4;
                    // AddImm
                    {
                        // Builds the single argument R0 = entry + 0x38 and sets all four flags
                        // from that add. R1 still holds 6 from the halfword load when the callee
                        // is entered.
                        uint add_left = ctx.R0;
                        uint value = add_left + 0x38U;
                        ctx.N = (int)value < 0;
                        ctx.Z = value == 0;
                        ctx.C = value < add_left;
                        ctx.V = (int)((add_left ^ value) & (0x38U ^ value)) < 0;
                        ctx.R0 = value;
                    }
                    // BranchLink
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Return address with bit 0 set for the callee, matching the resume address
                    // checked below.
                    ctx.R14 = 0x080ad2b1U;
                    Funcs.GroundScript_Cancel(ctx);
                    // An unwinding callee that cannot resume here abandons this frame without
                    // restoring R4-R7.
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080ad2b0U)) {
                        return;
                    }
                    // ORs the cancel result into R5 and truncates to 8 bits, as in the notify
                    // walk.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Orr
                    ctx.R5 |= ctx.R0;
                    // Lsl
                    ctx.R0 = ctx.R5 << 24;
                    // Lsr
                    ctx.R5 = ctx.R0 >> 24;
                }
                // Same counter step as the notify walk: the count is taken from R6 before the
                // 0x10000 increment, and R4 advances 452 bytes.
                Scheduler.Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
                // MovReg
                ctx.R0 = ctx.R6;
                // MovImm
                ctx.R1 = 0x80U;
                // Lsl
                ctx.R1 <<= 9;
                // AddReg
                ctx.R6 += ctx.R1;
                // Asr
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                // MovImm
                ctx.R1 = 0xE2U;
                // Lsl
                ctx.R1 <<= 1;
                // AddReg
                ctx.R4 += ctx.R1;
                // Cmp
                {
                    // Loop ends once the count exceeds 15, after the sixteenth entry.
                    uint cmp_left = ctx.R0;
                    uint cmp_right = 0xFU;
                    uint value = cmp_left - cmp_right;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0;
                    ctx.V = (int)((cmp_left ^ cmp_right) & (cmp_left ^ value)) < 0;
                }
                // Bgt
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 0x2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // AddImm
            {
                // Returns the OR of the result bytes in R0. Adding zero leaves C and V clear.
                uint add_left = ctx.R5;
                uint value = add_left + 0U;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.C = value < add_left;
                ctx.V = (int)((add_left ^ value) & (0U ^ value)) < 0;
                ctx.R0 = value;
            }
            // Pop
            {
                // Restores R4-R7. This frame has no R8 slot, so the saved LR follows directly.
                uint pop_value = ctx.R13;
                ctx.R4 = Memory.Read32(pop_value + 0U, 0x47084708U);
                ctx.R5 = Memory.Read32(pop_value + 4U, 0x47084708U);
                ctx.R6 = Memory.Read32(pop_value + 8U, 0x47084708U);
                ctx.R7 = Memory.Read32(pop_value + 12U, 0x47084708U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_value + 0U, 3 + 1);
                ctx.R13 = pop_value + 16U;
            }
            // PopReturn
            {
                uint pop_value = ctx.R13;
                ctx.R1 = Memory.Read32(pop_value + 0U, 0U);
                ctx.R13 = pop_value + 4U;
                uint out_addr = ctx.R1 & 0xFFFFFFFEU;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0U);
                // Same return check as the notify walk, using this routine's own address range.
                if (func_lr != out_addr) {
                    if (out_addr >= 0x080ad292U && out_addr < 0x080ad2d8U) {
                        throw Recomp.JumpError("GroundEffectsCancelAll", 0x080ad2d0U, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
        /// <summary>
        /// Returns the signed halfword at offset 6 of entry i, where i is R0 sign-extended from 16
        /// bits. The entry offset is built without a multiply: ((i*8 - i)*16 + i)*4 = 452*i. For i
        /// = 3 this gives 21, 336, 339, then 1356. Nothing is pushed, and the routine returns
        /// straight through R14.
        /// </summary>
        public static void sub_80AD2D8(LibRecomp.RecompContext ctx) {
            uint func_lr = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 0x3;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 3, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Lsl
            ctx.R0 <<= 16;
            // Asr
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            // LdrPtr
            ctx.R2 = 0x3001B8CU;
            // Lsl
            ctx.R1 = ctx.R0 << 3;
            // Sub
            ctx.R1 -= ctx.R0;
            // Lsl
            ctx.R1 <<= 4;
            // AddReg
            ctx.R1 += ctx.R0;
            // Lsl
            ctx.R1 <<= 2;
            // Ldr
            ctx.R0 = Loads.Word(ctx.R2 + 0U, 0x21062106U);
            // AddReg
            {
                // This add updates only C and V. N and Z are set from the constant 6 just below.
                uint add_left = ctx.R0;
                uint value = add_left + ctx.R1;
                ctx.C = value < add_left;
                ctx.V = (int)((add_left ^ value) & (ctx.R1 ^ value)) < 0;
                ctx.R0 = value;
            }
            // MovImm
            ctx.R1 = 0x6U;
            // The flags left for the caller reflect the constant 6 (N and Z clear), not the loaded
            // halfword.
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            // Ldrsh
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0U);
            // Return
            {
                // Leaf return: the target is R14 itself, which this routine's own code never
                // writes.
                uint out_addr = ctx.R14 & 0xFFFFFFFEU;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1U) != 0U);
                if (func_lr != out_addr) {
                    if (out_addr >= 0x080ad2daU && out_addr < 0x080ad2f8U) {
                        throw Recomp.JumpError("sub_80AD2D8", 0x080ad2f0U, ctx.R14);
                    }
                    Recomp.IndirectJump(ctx, ctx.R14);
                }
            }
        }
        /// <summary>
        /// Finds entry i at base + 452*i, as in sub_80AD2D8. It stores the word at entry offset
        /// 0x8E&lt;&lt;1 = 0x11C (284) to the address in R1 and returns the entry's signed offset-6
        /// halfword in R0. The store happens whatever the slot's status.
        /// </summary>
        public static void GroundEffect_GetFlags(LibRecomp.RecompContext ctx) {
            uint func_lr = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 0x4;
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 1, 4, 1, 4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Lsl
            ctx.R0 <<= 16;
            // Asr
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            // LdrPtr
            ctx.R3 = 0x3001B8CU;
            // Lsl
            ctx.R2 = ctx.R0 << 3;
            // Sub
            ctx.R2 -= ctx.R0;
            // Lsl
            ctx.R2 <<= 4;
            // AddReg
            ctx.R2 += ctx.R0;
            // Lsl
            ctx.R2 <<= 2;
            // Ldr
            ctx.R0 = Loads.Word(ctx.R3 + 0U, 0x238E238EU);
            // AddReg
            ctx.R0 += ctx.R2;
            // MovImm
            ctx.R3 = 0x8EU;
            // Lsl
            ctx.R3 <<= 1;
            // AddReg
            {
                // R2 = entry + 284. This add updates only C and V.
                uint add_left = ctx.R0;
                uint value = add_left + ctx.R3;
                ctx.C = value < add_left;
                ctx.V = (int)((add_left ^ value) & (ctx.R3 ^ value)) < 0;
                ctx.R2 = value;
            }
            // Ldr
            ctx.R2 = Loads.Word(ctx.R2 + 0U, 0x21062106U);
            // StrReg
            Memory.Write32(ctx.R1 + 0U, ctx.R2);
            // MovImm
            ctx.R1 = 0x6U;
            // N and Z reflect the constant 6 rather than the returned halfword.
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            // Ldrsh
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1B8C1B8CU);
            // Return
            {
                // Leaf return through R14, checked against this routine's own range.
                uint out_addr = ctx.R14 & 0xFFFFFFFEU;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1U) != 0U);
                if (func_lr != out_addr) {
                    if (out_addr >= 0x080ad2faU && out_addr < 0x080ad320U) {
                        throw Recomp.JumpError("GroundEffect_GetFlags", 0x080ad31aU, ctx.R14);
                    }
                    Recomp.IndirectJump(ctx, ctx.R14);
                }
            }
        }
        /// <summary>
        /// Takes an entry index in R0 and an output pointer in R1, which is moved to R3. If the
        /// entry's offset-6 halfword is not -1, it writes the entry's words at offsets 12 and 16 to
        /// R3[0] and R3[4]. Otherwise it writes two zeros. Either way it returns the halfword in
        /// R0.
        /// </summary>
        public static void sub_80AD320(LibRecomp.RecompContext ctx) {
            uint func_lr = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 0x3;
            Scheduler.Cycles += CPUTiming.ROMFetch(11, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Push
            {
                // Pushes LR so the epilogue can pop the return address and check it.
                uint push_value = ctx.R13;
                Memory.Write32(push_value - 4U, ctx.R14);
                ctx.R13 = push_value - 4U;
            }
            // MovReg
            ctx.R3 = ctx.R1;
            // Lsl
            ctx.R0 <<= 16;
            // Asr
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            // LdrPtr
            ctx.R2 = 0x3001B8CU;
            // Lsl
            ctx.R1 = ctx.R0 << 3;
            // Sub
            ctx.R1 -= ctx.R0;
            // Lsl
            ctx.R1 <<= 4;
            // AddReg
            ctx.R1 += ctx.R0;
            // Lsl
            ctx.R1 <<= 2;
            // Ldr
            ctx.R0 = Loads.Word(ctx.R2 + 0U, 0x20062006U);
            // AddReg
            ctx.R2 = ctx.R0 + ctx.R1;
            // MovImm
            ctx.R0 = 0x6U;
            // Ldrsh
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 0x42404240U);
            // MovImm
            ctx.R0 = 0x1U;
            // Neg
            ctx.R0 = 0U - ctx.R0;
            // Cmp
            {
                // Full compare of the offset-6 halfword with -1. Bne takes the copy path for any
                // live entry.
                uint cmp_left = ctx.R1;
                uint cmp_right = ctx.R0;
                uint value = cmp_left - cmp_right;
                ctx.Z = value == 0;
                ctx.C = cmp_left >= cmp_right;
                ctx.V = (int)((cmp_left ^ cmp_right) & (cmp_left ^ value)) < 0;
            }
            // Bne
            if (!ctx.Z) {
                // Live entry: both source words are read before either store, then written as a
                // pair to R3 and R3+4.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 0x2;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 0, 0, 3, 1);
                // Ldr
                ctx.R0 = Loads.Word(ctx.R2 + 12U, 0x60186018U);
                // Ldr
                ctx.R1 = Loads.Word(ctx.R2 + 16U, 0x60596059U);
                // StrReg
                Memory.Write32(ctx.R3 + 0U, ctx.R0);
                // StrReg
                Memory.Write32(ctx.R3 + 4U, ctx.R1);
            } else {
                // Empty entry: both output words are zeroed.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 1, 0);
                // MovImm
                ctx.R0 = 0U;
                // StrReg
                Memory.Write32(ctx.R3 + 0U, ctx.R0);
                // StrReg
                Memory.Write32(ctx.R3 + 4U, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Both paths join here. R2 still holds the entry address for the final reload.
            Scheduler.Cycles += 0x2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // MovImm
            ctx.R1 = 0x6U;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            // Ldrsh
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 0x47084708U);
            // PopReturn
            {
                uint pop_value = ctx.R13;
                // Pops the saved LR into R1 for the return check.
                ctx.R1 = Memory.Read32(pop_value + 0U, 0xB500B500U);
                ctx.R13 = pop_value + 4U;
                uint out_addr = ctx.R1 & 0xFFFFFFFEU;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0U);
                // A target inside this routine's own range raises JumpError. Any other mismatch
                // goes through IndirectJump.
                if (func_lr != out_addr) {
                    if (out_addr >= 0x080ad322U && out_addr < 0x080ad360U) {
                        throw Recomp.JumpError("sub_80AD320", 0x080ad366U, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
        /// <summary>
        /// Same layout as sub_80AD320, but the outputs are sums. For a live entry: R3[0] =
        /// word(entry+0x124) + word(entry+20) and R3[4] = word(entry+0x128) + word(entry+24). If
        /// the offset-6 halfword is -1, both outputs are 0. Returns that halfword in R0.
        /// </summary>
        public static void sub_80AD360(LibRecomp.RecompContext ctx) {
            uint func_lr = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 0x3;
            Scheduler.Cycles += CPUTiming.ROMFetch(11, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Push
            {
                uint push_value = ctx.R13;
                Memory.Write32(push_value - 4U, ctx.R14);
                ctx.R13 = push_value - 4U;
            }
            // MovReg
            ctx.R3 = ctx.R1;
            // Lsl
            ctx.R0 <<= 16;
            // Asr
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            // LdrPtr
            ctx.R2 = 0x3001B8CU;
            // Lsl
            ctx.R1 = ctx.R0 << 3;
            // Sub
            ctx.R1 -= ctx.R0;
            // Lsl
            ctx.R1 <<= 4;
            // AddReg
            ctx.R1 += ctx.R0;
            // Lsl
            ctx.R1 <<= 2;
            // Ldr
            ctx.R0 = Loads.Word(ctx.R2 + 0U, 0x20062006U);
            // AddReg
            ctx.R2 = ctx.R0 + ctx.R1;
            // MovImm
            ctx.R0 = 0x6U;
            // Ldrsh
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 0x42404240U);
            // MovImm
            ctx.R0 = 0x1U;
            // Neg
            ctx.R0 = 0U - ctx.R0;
            // Cmp
            {
                uint cmp_left = ctx.R1;
                uint cmp_right = ctx.R0;
                uint value = cmp_left - cmp_right;
                ctx.Z = value == 0;
                ctx.C = cmp_left >= cmp_right;
                ctx.V = (int)((cmp_left ^ cmp_right) & (cmp_left ^ value)) < 0;
            }
            // Bne
            if (!ctx.Z) {
                // Live path: 0x92<<1 = 292 and 0x94<<1 = 296 locate the first words of each sum.
                // The second sum is left in R0 for the shared store after the branch.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 0x4;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 3, 2, 2);
                // MovImm
                ctx.R1 = 0x92U;
                // Lsl
                ctx.R1 <<= 1;
                // AddReg
                ctx.R0 = ctx.R2 + ctx.R1;
                // Ldr
                ctx.R0 = Loads.Word(ctx.R0 + 0U, 0x18401840U);
                // Ldr
                ctx.R1 = Loads.Word(ctx.R2 + 20U, 0x60186018U);
                // AddReg
                ctx.R0 += ctx.R1;
                // StrReg
                Memory.Write32(ctx.R3 + 0U, ctx.R0);
                // MovImm
                ctx.R1 = 0x94U;
                // Lsl
                ctx.R1 <<= 1;
                // AddReg
                ctx.R0 = ctx.R2 + ctx.R1;
                // Ldr
                ctx.R0 = Loads.Word(ctx.R0 + 0U, 0x18401840U);
                // Ldr
                ctx.R1 = Loads.Word(ctx.R2 + 24U, 0x60586058U);
                // AddReg
                {
                    // Second sum. It wraps modulo 2^32, so 0xFFFFFFFF + 2 gives 1. Only C and V
                    // are updated.
                    uint add_left = ctx.R0;
                    uint value = add_left + ctx.R1;
                    ctx.C = value < add_left;
                    ctx.V = (int)((add_left ^ value) & (ctx.R1 ^ value)) < 0;
                    ctx.R0 = value;
                }
            } else {
                // Empty entry: R0 = 0 is written to R3[0] and is also the value the joined code
                // writes to R3[4].
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                // MovImm
                ctx.R0 = 0U;
                // StrReg
                Memory.Write32(ctx.R3 + 0U, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Shared tail: both paths must leave the second output in R0, which is stored at R3+4
            // here.
            Scheduler.Cycles += 0x2;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 1, 1);
            // StrReg
            Memory.Write32(ctx.R3 + 4U, ctx.R0);
            // MovImm
            ctx.R1 = 0x6U;
            // N and Z reflect the constant 6, not the returned halfword.
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            // Ldrsh
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 0x47084708U);
            // PopReturn
            {
                uint pop_value = ctx.R13;
                // Pops the saved LR into R1 for the return check.
                ctx.R1 = Memory.Read32(pop_value + 0U, 0xB510B510U);
                ctx.R13 = pop_value + 4U;
                uint out_addr = ctx.R1 & 0xFFFFFFFEU;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0U);
                if (func_lr != out_addr) {
                    if (out_addr >= 0x080ad362U && out_addr < 0x080ad3b4U) {
                        throw Recomp.JumpError("sub_80AD360", 0x080ad3baU, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
        /// <summary>
        /// Computes entry i at base + 452*i, passes it in R0 to sub_80AD3E0, then returns the
        /// entry's signed offset-6 halfword in R0. R4 is saved on entry so it can hold the entry
        /// address across the call.
        /// </summary>
        public static void sub_80AD3B4(LibRecomp.RecompContext ctx) {
            uint func_lr = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 0x2;
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // PushAll
            {
                // Saves R4 and LR in an 8-byte block, restored by two single-word pops at the end.
                uint push_value = ctx.R13;
                push_value -= 8U;
                Memory.Write32(push_value + 0U, ctx.R4);
                Memory.Write32(push_value + 4U, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(push_value + 0U, 1 + 1);
                ctx.R13 = push_value;
            }
            // Lsl
            ctx.R0 <<= 16;
            // Asr
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            // LdrPtr
            ctx.R3 = 0x3001B8CU;
            // Lsl
            ctx.R2 = ctx.R0 << 3;
            // Sub
            ctx.R2 -= ctx.R0;
            // Lsl
            ctx.R2 <<= 4;
            // AddReg
            ctx.R2 += ctx.R0;
            // Lsl
            ctx.R2 <<= 2;
            // Ldr
            ctx.R4 = Loads.Word(ctx.R3 + 0U, 0x1C201C20U);
            // AddReg
            ctx.R4 += ctx.R2;
            // AddImm
            {
                // Copies the entry address into R0 as the call argument. Adding zero leaves C and
                // V clear.
                uint add_left = ctx.R4;
                uint value = add_left + 0U;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.C = value < add_left;
                ctx.V = (int)((add_left ^ value) & (0U ^ value)) < 0;
                ctx.R0 = value;
            }
            // BranchLink
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address with bit 0 set. The resume check below uses the same address with bit
            // 0 clear.
            ctx.R14 = 0x080ad3d1U;
            Funcs.sub_80AD3E0(ctx);
            // If unwinding cannot resume here, the frame is left without restoring R4 or the
            // stack.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080ad3d0U)) {
                return;
            }
            // The reload reads through R4, so it relies on R4 still holding the entry address
            // after the callee returns.
            Scheduler.Cycles += 0x3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 1, 2, 1);
            // MovImm
            ctx.R1 = 0x6U;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            // Ldrsh
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xBC02BC02U);
            // Pop
            {
                // R4 is restored first, then the saved LR is read into R1.
                uint pop_value = ctx.R13;
                ctx.R4 = Memory.Read32(pop_value + 0U, 0x47084708U);
                ctx.R13 = pop_value + 4U;
                uint pop_value2 = ctx.R13;
                ctx.R1 = Memory.Read32(pop_value2 + 0U, 0U);
                ctx.R13 = pop_value2 + 4U;
            }
            // PopReturn
            {
                uint out_addr = ctx.R1 & 0xFFFFFFFEU;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0U);
                // A mismatched target inside this routine's own range raises JumpError. Anything
                // else is dispatched through IndirectJump.
                if (func_lr != out_addr) {
                    if (out_addr >= 0x080ad3b6U && out_addr < 0x080ad3e0U) {
                        throw Recomp.JumpError("sub_80AD3B4", 0x080ad3d8U, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
    }
}
