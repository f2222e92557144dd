/*
 * Four recompiled ARM routines share one heap block, and the word at address 33796756 holds that
 * block's pointer. sub_80227B8 allocates the 424-byte block and stores its argument at offset 72
 * and zero at offset 244. It then fills two text buffers at 33742744 and 33742824 and picks a
 * starting state code, which it passes to sub_8022924. sub_8022924 writes the state code into the
 * block's first word, then runs sub_802293C and sub_8022A10. sub_8022860 reads that first word
 * back and dispatches on it through a jump table, and sub_8022908 frees the block and zeroes the
 * pointer word. Each routine mirrors its ARM stack pushes and pops in emulated memory, adds CPU
 * cycles to the scheduler, and compares the popped return address with the caller's link register.
 */
using System.Numerics;
using Unsafe = System.Runtime.CompilerServices.Unsafe;
using Scheduler = AGBModern.Scheduler;
using Memory = AGBModern.Memory;
using LibRecomp;


namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Sets up the shared block for the value passed in R0. Every path through the shared
        /// epilogue returns 1 in R0. A zero argument takes the fixed-text branch, and any other
        /// value takes the name-printing branch.
        /// </summary>
        public static void sub_80227B8(RecompContext ctx)
        {
            // The caller's return address with bit 0 cleared. The address popped at the end is
            // compared with it to recognise a normal return.
            uint lr = (uint)ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are handled once at entry, after the entry fetch cost is
            // added, so an event that is already due runs before any of this routine's memory
            // writes.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint current_sp = (uint)ctx.R13;
            // Push of R4, R5 and LR into the 12 bytes below the old stack pointer. The lowest
            // register goes at the lowest address, which is the order the epilogue reads them back
            // in.
            uint new_sp = current_sp - 12;
            Memory.Write32(new_sp, ctx.R4);
            Memory.Write32(new_sp + 4, ctx.R5);
            Memory.Write32(new_sp + 8, ctx.R14);
            // Subtracts the sequential-access saving for the three consecutive stores from the
            // cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(new_sp, 3); // STMIA
            ctx.R13 = current_sp - 12;
            // Copies the argument into R5 by adding zero, which also sets the flags. R5 is
            // callee-saved under the ARM calling convention, so the argument survives every call
            // below.
            uint left = (uint)ctx.R0;
            uint right = (uint)0;
            uint result = left + right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < left;
            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
            ctx.R5 = result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set, and the unwind check after the call
            // resumes at the same address with bit 0 cleared. Every call in these routines uses
            // this pairing.
            ctx.R14 = 134358977;
            Funcs.ResetUnusedInputStruct(ctx);
            // If the scheduler is unwinding and cannot resume here, the routine returns at once.
            // It skips its epilogue and leaves its pushed registers on the emulated stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134358976)) return; // Unwind check after call

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Arguments for ShowWindows are R0 = 0, R1 = 1 and R2 = 1.
            ctx.R0 = 0;
            ctx.R1 = 1;
            uint right_1 = 1;
            ctx.N = (int)right_1 < 0;
            ctx.Z = right_1 == 0;
            ctx.R2 = right_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134358987;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134358986)) return; // Unwind check after call

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            // R4 holds the pointer word's address across MemoryAlloc so the result can be stored
            // there afterwards.
            ctx.R4 = 33796756;
            ctx.R0 = 212;
            // The first argument is built as 212 << 1 = 424, and R1 = 8 is the second argument to
            // MemoryAlloc.
            uint shifted = ctx.R0 << 1;
            ctx.C = (ctx.R0 & 0x80000000) != 0;
            ctx.R0 = shifted;
            uint right_1_1 = 8;
            ctx.N = (int)right_1_1 < 0;
            ctx.Z = right_1_1 == 0;
            ctx.R1 = right_1_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134358999;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134358998)) return; // Unwind check after call

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 1, 0);
            // Stores the new block's address in the pointer word, which sub_8022860, sub_8022908
            // and sub_8022924 all read.
            Memory.Write32((uint)ctx.R4, ctx.R0);
            ctx.R2 = ctx.R0;
            // Writes zero to the word at offset 244 of the block.
            ctx.R2 = ctx.R2 + 244;
            ctx.R1 = 0;
            Memory.Write32((uint)ctx.R2, ctx.R1);
            // Stores the original argument at offset 72 of the block before R5 can be reused.
            Memory.Write32((uint)(ctx.R0 + 72), ctx.R5);
            uint right_2 = (uint)ctx.R5;
            ctx.Z = right_2 == 0;
            // A zero argument skips this else block and continues at the fixed-text path after it.
            // A non-zero argument prints through the block and then jumps straight to the shared
            // epilogue.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                // First print goes to the buffer at 33742744, with R1 = the argument and R2 = 7.
                // R4 keeps the buffer address so the second buffer can be reached by adding 80.
                ctx.R4 = 33742744;
                ctx.R0 = ctx.R4;
                uint left_3 = (uint)ctx.R5;
                uint right_3 = 0;
                uint result_3 = left_3 + right_3;
                ctx.C = result_3 < left_3;
                ctx.V = (int)((left_3 ^ result_3) & (right_3 ^ result_3)) < 0;
                ctx.R1 = result_3;
                uint right_4 = 7;
                ctx.N = (int)right_4 < 0;
                ctx.Z = right_4 == 0;
                ctx.R2 = right_4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134359027;
                Funcs.PrintColoredPokeNameToBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359026)) return; // Unwind check after call

                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Second print goes to 33742744 + 80 = 33742824, with the same argument and R2 =
                // 6.
                ctx.R4 = ctx.R4 + 80;
                ctx.R0 = ctx.R4;
                uint left_5 = (uint)ctx.R5;
                uint right_5 = 0;
                uint result_5 = left_5 + right_5;
                ctx.C = result_5 < left_5;
                ctx.V = (int)((left_5 ^ result_5) & (right_5 ^ result_5)) < 0;
                ctx.R1 = result_5;
                uint right_6 = 6;
                ctx.N = (int)right_6 < 0;
                ctx.Z = right_6 == 0;
                ctx.R2 = right_6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134359039;
                Funcs.PrintColoredPokeNameToBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359038)) return; // Unwind check after call

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134359043;
                Funcs.HasGummiItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359042)) return; // Unwind check after call

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte, so the zero test looks at the low 8
                // bits of the HasGummiItem result alone. For example, a result of 256 counts as
                // zero.
                ctx.R0 = ctx.R0 << 24;
                uint left_6 = (uint)ctx.R0;
                uint right_7 = 0;
                uint result_7 = left_6 - right_7;
                ctx.Z = result_7 == 0;
                ctx.C = left_6 >= right_7;
                ctx.V = (int)((left_6 ^ right_7) & (left_6 ^ result_7)) < 0;
                // If the low byte is zero, control falls through to state code 17. Any other value
                // gives state code 0.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint right_8 = 0;
                    ctx.N = (int)right_8 < 0;
                    ctx.Z = right_8 == 0;
                    ctx.R0 = right_8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134359055;
                    Funcs.sub_8022924(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359054)) return; // Unwind check after call

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Skips the state-17 call and the whole fixed-text path.
                    goto L_0_Epoch_As_5242cf74;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Reached only when the low byte of the HasGummiItem result was zero.
                uint right_9 = 17;
                ctx.N = (int)right_9 < 0;
                ctx.Z = right_9 == 0;
                ctx.R0 = right_9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134359071;
                Funcs.sub_8022924(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359070)) return; // Unwind check after call

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0_Epoch_As_5242cf74;
            }
            // Fixed-text path for a zero argument: both buffers are filled by strcpy from address
            // 135120364 instead of from the argument.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1);
            ctx.R4 = 33742744;
            // R5 now holds the source address instead of the argument, which was already saved at
            // offset 72.
            ctx.R5 = 135120364;
            ctx.R0 = ctx.R4;
            uint left_1 = (uint)ctx.R5;
            uint right_2_1 = 0;
            uint result_2 = left_1 + right_2_1;
            ctx.N = (int)result_2 < 0;
            ctx.Z = result_2 == 0;
            ctx.C = result_2 < left_1;
            ctx.V = (int)((left_1 ^ result_2) & (right_2_1 ^ result_2)) < 0;
            ctx.R1 = result_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134359085;
            Funcs.strcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359084)) return; // Unwind check after call

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The second destination is again 33742744 + 80 = 33742824, and the source is
            // unchanged.
            ctx.R4 = ctx.R4 + 80;
            ctx.R0 = ctx.R4;
            uint left_2 = (uint)ctx.R5;
            uint right_3_1 = 0;
            uint result_3_1 = left_2 + right_3_1;
            ctx.N = (int)result_3_1 < 0;
            ctx.Z = result_3_1 == 0;
            ctx.C = result_3_1 < left_2;
            ctx.V = (int)((left_2 ^ result_3_1) & (right_3_1 ^ result_3_1)) < 0;
            ctx.R1 = result_3_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134359095;
            Funcs.strcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359094)) return; // Unwind check after call

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134359099;
            // The filled-slot count picks the state code: zero gives 18, and any other count gives
            // 0.
            Funcs.GetNumberOfFilledInventorySlots(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359098)) return; // Unwind check after call

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint left_3_1 = (uint)ctx.R0;
            uint right_4_1 = 0;
            uint result_4 = left_3_1 - right_4_1;
            ctx.Z = result_4 == 0;
            ctx.C = left_3_1 >= right_4_1;
            ctx.V = (int)((left_3_1 ^ right_4_1) & (left_3_1 ^ result_4)) < 0;
            // A non-zero count skips ahead to the state-0 call. A zero count takes the else block
            // with state 18.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint right_5_1 = 18;
                ctx.N = (int)right_5_1 < 0;
                ctx.Z = right_5_1 == 0;
                ctx.R0 = right_5_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134359109;
                Funcs.sub_8022924(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359108)) return; // Unwind check after call

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0_Epoch_As_5242cf74;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint right_6_1 = 0;
            ctx.N = (int)right_6_1 < 0;
            ctx.Z = right_6_1 == 0;
            ctx.R0 = right_6_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134359127;
            Funcs.sub_8022924(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359126)) return; // Unwind check after call

            // Shared epilogue for all four state-code paths. It sets the return value to 1 and
            // then pops R4, R5 and the saved LR.
            L_0_Epoch_As_5242cf74:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint right_7_1 = 1;
            ctx.N = (int)right_7_1 < 0;
            ctx.Z = right_7_1 == 0;
            ctx.R0 = right_7_1;
            // POP
            uint stack_address = (uint)ctx.R13;
            uint full_stack_address_1 = stack_address;
            ctx.R4 = Memory.Read32(full_stack_address_1, 1191724808);
            ctx.R5 = Memory.Read32(full_stack_address_1 + 4, 1191724808);
            // Subtracts the sequential saving for the two consecutive loads of R4 and R5.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(full_stack_address_1, 2);
            ctx.R13 = stack_address + 8;
            stack_address = (uint)ctx.R13;
            uint full_stack_address_2 = stack_address;
            // The saved LR is popped into R1 so that R0 keeps the return value 1.
            ctx.R1 = Memory.Read32(full_stack_address_2, 0);
            ctx.R13 = stack_address + 4;
            uint target = (uint)ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A popped address equal to the entry link register is an ordinary return to the C#
            // caller.
            if ((target & ~1u) == lr)
            {
                return;
            }
            else if ((target & ~1u) - 134358970 < 164)
            {
                throw Recomp.JumpError("sub_80227B8", (uint)134359132, target);
            }
            // Any other address is handed to the generic indirect-jump dispatcher.
            Recomp.IndirectJump(ctx, target);
        }

        /// <summary>
        /// Dispatches on the state code in the shared block's first word. It returns 3 in R0 for
        /// one table target and 0 for every other handled code.
        /// </summary>
        public static void sub_8022860(RecompContext ctx)
        {
            uint lr = (uint)ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint current_sp = (uint)ctx.R13;
            Memory.Write32(current_sp - 4, ctx.R14);
            ctx.R13 = current_sp - 4;
            ctx.R0 = 33796756;
            // Two loads: the pointer word at 33796756 gives the block, and the block's first word
            // is the state code that sub_8022924 wrote.
            ctx.R0 = Loads.Word(ctx.R0, 672540694);
            ctx.R0 = Loads.Word(ctx.R0, 3628652616);
            uint right = 22;
            uint left = (uint)ctx.R0;
            uint result = left - right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            // C set with Z clear means the state is above 22 unsigned. Those codes skip the table
            // and fall out of the if/else into the sub_8023120 call. Codes 0 through 22 use the
            // table.
            if (ctx.C && !(ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is 4 bytes, so state 5 reads the word at 134359168 + 20 =
                // 134359188.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134359168;
                var left_1 = ctx.R0;
                var right_1 = ctx.R1;
                var result_1 = left_1 + right_1;
                ctx.N = (int)result_1 < 0;
                ctx.Z = result_1 == 0;
                ctx.C = result_1 < left_1;
                ctx.V = (int)((left_1 ^ result_1) & (right_1 ^ result_1)) < 0;
                ctx.R0 = result_1;
                ctx.R0 = Loads.Word(ctx.R0, 0);
                // Bit 0 of the loaded entry is cleared before matching, so an entry stored with
                // that bit set still matches a case address.
                var target = (uint)(ctx.R0 & ~1u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                switch (target)
                {
                    case 134359260:
                        goto case_134359260;
                    case 134359266:
                        goto case_134359266;
                    case 134359272:
                        goto case_134359272;
                    case 134359278:
                        goto case_134359278;
                    case 134359284:
                        goto case_134359284;
                    case 134359290:
                        goto case_134359290;
                    case 134359294:
                        goto case_134359294;
                    // A table entry that matches none of the seven known targets throws instead of
                    // jumping.
                    default:
                        throw Recomp.SwitchError("sub_8022860", (uint)134359156, ctx.R0);
                }
// Each of the first five targets calls one handler and then joins the path that sets R0 to 0.
case_134359260:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134359265;
                Funcs.sub_8022E78(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359264)) return; // Unwind check after call

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0_Epoch_As_d70426f5;
case_134359266:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134359271;
                Funcs.sub_8022EF4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359270)) return; // Unwind check after call

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0_Epoch_As_d70426f5;
case_134359272:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134359277;
                Funcs.sub_8023068(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359276)) return; // Unwind check after call

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0_Epoch_As_d70426f5;
case_134359278:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134359283;
                Funcs.sub_80230E8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359282)) return; // Unwind check after call

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0_Epoch_As_d70426f5;
case_134359284:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134359289;
                Funcs.sub_8023104(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359288)) return; // Unwind check after call

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0_Epoch_As_d70426f5;
// This target calls nothing and jumps past the zeroing of R0, so the routine returns 3.
case_134359290:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint right_2 = 3;
                ctx.N = (int)right_2 < 0;
                ctx.Z = right_2 == 0;
                ctx.R0 = right_2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto case_134359298;
            }
// Reached both from the table and by falling out of the if/else for states above 22.
case_134359294:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134359299;
            Funcs.sub_8023120(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359298)) return; // Unwind check after call

            // Common path after every handler call, which sets the return value R0 to 0.
            L_0_Epoch_As_d70426f5:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint right_3 = 0;
            ctx.N = (int)right_3 < 0;
            ctx.Z = right_3 == 0;
            ctx.R0 = right_3;
// Pops the saved LR into R1, leaving R0 as the return value.
case_134359298:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var current_sp_1 = (uint)ctx.R13;
            ctx.R1 = Memory.Read32(current_sp_1, 3037771024);
            ctx.R13 = current_sp_1 + 4;
            var target_1 = (uint)ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target_1, (target_1 & 1) != 0);
            if ((target_1 & ~1u) == lr)
            {
                return;
            }
            else if ((target_1 & ~1u) - 134359138 < 166)
            {
                throw Recomp.JumpError("sub_8022860", (uint)134359302, target_1);
            }
            Recomp.IndirectJump(ctx, target_1);
        }

        /// <summary>
        /// Releases the shared block if one is recorded and then clears the pointer word.
        /// </summary>
        public static void sub_8022908(RecompContext ctx)
        {
            uint lr = (uint)ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint current_sp = (uint)ctx.R13;
            uint new_sp = current_sp - 8;
            Memory.Write32(new_sp, ctx.R4);
            Memory.Write32(new_sp + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(new_sp, 2); // STMIA
            ctx.R13 = current_sp - 8;
            // R4 holds the pointer word's address across MemoryFree because R4 is callee-saved.
            ctx.R4 = 33796756;
            ctx.R0 = Loads.Word(ctx.R4, 3489910787);
            uint right = 0;
            uint left = (uint)ctx.R0;
            uint result = left - right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            // A zero pointer skips the free entirely, so a second call after the pointer is
            // cleared frees nothing.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134359319;
                // MemoryFree receives the block address, still in R0 from the load above.
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359318)) return; // Unwind check after call

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint right_1 = 0;
                ctx.N = (int)right_1 < 0;
                ctx.Z = right_1 == 0;
                ctx.R0 = right_1;
                // Zeroes the pointer word so that a later call to this routine sees no block.
                Memory.Write32((uint)ctx.R4, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // POP R4
            uint current_sp_1 = (uint)ctx.R13;
            var full_address = current_sp_1;
            ctx.R4 = Memory.Read32(full_address, 1191200512);
            ctx.R13 = current_sp_1 + 4;
            // POP PC
            var current_sp_2 = (uint)ctx.R13;
            var full_address_1 = current_sp_2;
            // The saved LR is popped into R0 for the return check.
            ctx.R0 = Memory.Read32(full_address_1, 2996089492);
            ctx.R13 = current_sp_2 + 4;
            var target = (uint)ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) == lr)
            {
                return;
            }
            else if ((target & ~1u) - 134359306 < 26)
            {
                throw Recomp.JumpError("sub_8022908", (uint)134359326, target);
            }
            Recomp.IndirectJump(ctx, target);
        }

        /// <summary>
        /// Sets the state code by storing R0 into the shared block's first word. It then runs
        /// sub_802293C and sub_8022A10 in that order.
        /// </summary>
        public static void sub_8022924(RecompContext ctx)
        {
            uint lr = (uint)ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint current_sp = (uint)ctx.R13;
            Memory.Write32(current_sp - 4, ctx.R14);
            ctx.R13 = current_sp - 4;
            ctx.R1 = 33796756;
            // Precondition: the pointer word must already hold the block address set by
            // sub_80227B8, because its value is used directly as the store address.
            ctx.R1 = Loads.Word(ctx.R1, 4026593280);
            Memory.Write32((uint)ctx.R1, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134359345;
            Funcs.sub_802293C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359344)) return; // Unwind check after call

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134359349;
            Funcs.sub_8022A10(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134359348)) return; // Unwind check after call

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var current_sp_1 = (uint)ctx.R13;
            // The saved LR is popped into R0 for the return check.
            ctx.R0 = Memory.Read32(current_sp_1, 2996089492);
            ctx.R13 = current_sp_1 + 4;
            var target = (uint)ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) == lr)
            {
                return;
            }
            else if ((target & ~1u) - 134359334 < 22)
            {
                throw Recomp.JumpError("sub_8022924", (uint)134359350, target);
            }
            Recomp.IndirectJump(ctx, target);
        }
    }
}
