/*
 * Checks the entity passed in R1 with EntityIsValid. When the low byte of that result is non-zero,
 * it changes fixed-point words in a structure reached through the word at R1+0x70 and then reports
 * the outcome. R3 selects the path: when R3 is zero, R2 is converted with IntToFixedPoint and
 * passed with the word at offset 316 to FixedPoint_Subtract. Otherwise R3 is converted and
 * combined with the word at offset 320, and the word at offset 316 is then passed with that new
 * value to FixedPoint_Min. Each path compares integer forms of the old and new word to pick a
 * message pointer, calls TryDisplayDungeonLoggableMessage3_Async with the first argument, and ends
 * with UpdateStatusIconFlags. Registers live in the shared RecompContext, guest memory is reached
 * through Memory, and any call that starts an unwind it cannot resume from makes the method return
 * at once.
 */
using System;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs{
        public static partial class Original{
            /// <summary>
            /// Takes its arguments in R0 to R3 of ctx and uses R13 as a stack pointer into guest
            /// memory; R4 to R8 and R14 are saved at entry, and R4 to R8 are restored before the
            /// return.
            /// </summary>
            public static void sub_8078A58(RecompContext ctx){
                // Holds the entry R14 with bit 0 cleared, so the return target popped at the end
                // can be checked against it.
                uint tmp;

                // push {r4, r5, r6, r7, lr}
                tmp = ctx.R14 & 4294967294;
                // Charges the prologue's fetch cost to the shared cycle counter; the check against
                // NextEvent on the next line is the only one in this method, so pending events are
                // handled once at entry.
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent){Recomp.HandleEvents(ctx);}
                // Reserves five words and stores R4, R5, R6, R7 and R14 from the lowest address
                // upward, the same order in which the epilogue reads them back.
                ctx.R13 = ctx.R13 - 5u*4u;
                Write32(ctx.R13,ctx.R4);
                Write32(ctx.R13 + 4u,ctx.R5);
                Write32(ctx.R13 + 8u,ctx.R6);
                Write32(ctx.R13 + 12u,ctx.R7);
                Write32(ctx.R13 + 16u,ctx.R14);
                // Takes back the saving for five sequential word accesses from the cost charged
                // above.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                // mov r7, r8
                ctx.R7 = ctx.R8;
                // push {r7}
                {
                    // R8 was copied into R7 first because a Thumb push takes only low registers;
                    // this word sits below the five-word block and is undone by the pop into R3 in
                    // the epilogue.
                    uint addr = ctx.R13 - 4u;
                    Write32(addr, ctx.R7);
                    ctx.R13 = addr;
                }
                // sub sp, #0x14
                ctx.R13 = ctx.R13 - 0x14u; // 20
                // mov r8, r0
                ctx.R8 = ctx.R0;
                // mov r6, r1
                ctx.R6 = ctx.R1;
                // mov r7, r2
                ctx.R7 = ctx.R2;
                // mov r5, r3
                ctx.R5 = ctx.R3;
                // adds r0, r6, #0
                {
                	// The arguments now sit in R8, R6, R7 and R5, which survive the calls below,
                	// and 20 bytes of result slots lie at R13 to R13+0x13. With op2 zero this add
                	// only copies R6 into R0 and leaves C and V false: for R6 = 0x80000000 the sum
                	// is unchanged, so N is set, Z is clear, sum < op1 is false and op1 ^ sum is
                	// zero.
                	uint op1 = ctx.R6;
                	uint op2 = (uint)(sbyte)0u;
                	uint sum = op1 + op2;
                	ctx.N = (sum & 0x80000000u) != 0;
                	ctx.Z = sum == 0;
                	ctx.C = sum < op1; // Carry out of bit 31
                	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                	ctx.R0 = sum;
                }
                // bl EntityIsValid
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set as the link value for the callee; TryResumeAt on the next line gets
                // the same value minus one, with bit 0 clear.
                ctx.R14 = 134711919u;
                Funcs.EntityIsValid(ctx);
                // If the callee started an unwind and it cannot resume here, the method returns at
                // once with R13 still lowered and the saved registers left on the stack; every
                // call below follows this pattern.
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134711918u)) return;

                // lsls r0, r0, #0x18
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 moves the low byte into the top bits, so the zero test below
                // ignores bits 8 to 31: a result of 0x100 becomes 0 and takes the early exit.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint op1 = ctx.R0;
                    uint op2 = 0u;
                    uint result = op1 - op2;
                    ctx.N = (result & 0x80000000) != 0;
                    ctx.Z = result == 0;
                    // Comparing with zero always sets C and never sets V, because op1 minus 0
                    // cannot borrow or overflow.
                    ctx.C = op1 >= op2;
                    ctx.V = (((op1 ^ op2) & (op1 ^ result)) & 0x80000000) != 0;
                }
                // cmp r0, #0
                // beq to the epilogue
                if (ctx.Z) {
                    // Low byte zero: nothing is changed or reported, and control falls to the
                    // epilogue.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Loads the structure pointer from offset 0x70 of the entity in R6; both paths
                    // address their fixed-point words relative to this R4.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // ldr r4, [r6, #0x70]
                    ctx.R4 = Loads.Word(ctx.R6 + 0x70u, 3492991026u);
                    // cmp r5, #0
                    // beq
                    uint amount = ctx.R5;
                    // Only Z is updated for this comparison, and it alone picks between the two
                    // paths.
                    ctx.Z = amount == (uint)0u;
                    // Set only when the zero-amount path finds the integer form unchanged; the
                    // join below then loads the constant 0x080FBE40 instead of using R0.
                    bool noChange = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Path for R5 equal to zero: the third argument, kept in R7, supplies the
                        // amount instead.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // mov r0, sp
                        // adds r0, #0xc
                        ctx.R0 = ctx.R13 + 0xCu;
                        // adds r1, r7, #0
                        {
                        	// Copies the third argument into R1 as the integer to convert.
                        	uint op1 = ctx.R7;
                        	uint op2 = (uint)(sbyte)0u;
                        	uint sum = op1 + op2;
                        	ctx.N = (sum & 0x80000000u) != 0;
                        	ctx.Z = sum == 0;
                        	ctx.C = sum < op1; // Carry out of bit 31
                        	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                        	ctx.R1 = sum;
                        }
                        // bl IntToFixedPoint
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // IntToFixedPoint gets the slot address R13+0xC in R0; the word at that
                        // slot is read back as R2 right after the call.
                        ctx.R14 = 134712041u;
                        Funcs.IntToFixedPoint(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134712040u)) return;
                        // ldr r2, [sp, #0xc]
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                        // R2 carries the converted amount into FixedPoint_Subtract as its third
                        // argument.
                        ctx.R2 = Loads.Word(ctx.R13 + 0xCu, 4194368u);
                        // movs r0, #0x9e
                        ctx.R0 = 158u; // 158
                        // lsls r0, r0, #1
                        ctx.R0 = ctx.R0 << 1;
                        // add r4, r0
                        ctx.R4 = ctx.R4 + ctx.R0;
                        // ldr r7, [r4]
                        ctx.R7 = Loads.Word(ctx.R4, 473504825u);
                        // mov r0, sp
                        // adds r0, #0x10
                        ctx.R0 = ctx.R13 + 0x10u;
                        // adds r1, r7, #0
                        {
                        	// R4 now points 316 bytes (0x9E shifted left once) into the structure.
                        	// R7 holds the word there before the change and is kept for the
                        	// comparison after the update.
                        	uint op1 = ctx.R7;
                        	uint op2 = (uint)(sbyte)0u;
                        	uint sum = op1 + op2;
                        	ctx.N = (sum & 0x80000000u) != 0;
                        	ctx.Z = sum == 0;
                        	ctx.C = sum < op1; // Carry out of bit 31
                        	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                        	ctx.R1 = sum;
                        }
                        // bl FixedPoint_Subtract
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // FixedPoint_Subtract gets its output slot R13+0x10 in R0, the old word in
                        // R1 and the converted amount in R2.
                        ctx.R14 = 134712059u;
                        Funcs.FixedPoint_Subtract(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134712058u)) return;
                        // ldr r0, [sp, #0x10]
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 2, 1);
                        // The word from the output slot replaces the one at R4, while R7 still
                        // holds the old value.
                        ctx.R0 = Loads.Word(ctx.R13 + 0x10u, 1208764428u);
                        // str r0, [r4]
                        Write32(ctx.R4, ctx.R0);
                        // ldr r0, =0x0202DF98
                        ctx.R0 = 33742744u;
                        // adds r1, r6, #0
                        {
                        	// Only C and V are computed because the movs r2, #0 that follows sets
                        	// N and Z anyway; the move of zero makes Z true and N false.
                        	uint op1 = ctx.R6;
                        	uint op2 = (uint)(sbyte)0u;
                        	uint sum = op1 + op2;
                        	ctx.C = sum < op1; // Carry out of bit 31
                        	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                        	ctx.R1 = sum;
                        }
                        // movs r2, #0
                        ctx.R2 = 0u; // 0
                        ctx.N = false;
                        ctx.Z = true;
                        // bl SubstitutePlaceholderStringTags
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134712073u;
                        // Called with R0 = 0x0202DF98, R1 = the entity and R2 = 0, before any
                        // message pointer is chosen.
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134712072u)) return;

                        // adds r0, r7, #0
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                        	// The old word is converted first; R5 can take its integer form
                        	// because the amount in R5 was zero on this path.
                        	uint op1 = ctx.R7;
                        	uint op2 = (uint)(sbyte)0u;
                        	uint sum = op1 + op2;
                        	ctx.N = (sum & 0x80000000u) != 0;
                        	ctx.Z = sum == 0;
                        	ctx.C = sum < op1; // Carry out of bit 31
                        	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                        	ctx.R0 = sum;
                        }
                        // bl FixedPointToInt
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134712079u;
                        Funcs.FixedPointToInt(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134712078u)) return;

                        // adds r5, r0, #0
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                        {
                        	uint op1 = ctx.R0;
                        	uint op2 = (uint)(sbyte)0u;
                        	uint sum = op1 + op2;
                        	ctx.N = (sum & 0x80000000u) != 0;
                        	ctx.Z = sum == 0;
                        	ctx.C = sum < op1; // Carry out of bit 31
                        	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                        	ctx.R5 = sum;
                        }
                        // ldr r0, [r4]
                        ctx.R0 = Loads.Word(ctx.R4, 4238212253u);
                        // bl FixedPointToInt
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134712087u;
                        // Converts the new word, re-read from R4 after the calls above, so that R0
                        // can be compared with R5.
                        Funcs.FixedPointToInt(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134712086u)) return;

                        // cmp r5, r0
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Only Z is set here; if both conversions return, say, 12, the integer
                        // form is unchanged and the equal branch is taken.
                        ctx.Z = ctx.R5 - ctx.R0 == 0u;
                        // beq
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Marks the unchanged case, which is handled after the two paths join.
                            noChange = true;
                        } else {
                            // The integer forms differ: nullsub_84 is called with the entity
                            // before a pointer is chosen.
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // adds r0, r6, #0
                            {
                            	uint op1 = ctx.R6;
                            	uint op2 = (uint)(sbyte)0u;
                            	uint sum = op1 + op2;
                            	ctx.N = (sum & 0x80000000u) != 0;
                            	ctx.Z = sum == 0;
                            	ctx.C = sum < op1; // Carry out of bit 31
                            	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                            	ctx.R0 = sum;
                            }
                            // bl nullsub_84
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134712097u;
                            Funcs.nullsub_84(ctx);
                            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134712096u)) return;

                            // ldr r0, =0x080FBD78
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                            // R0 holds the pointer whose word becomes R2 at the join; noChange
                            // stays false, so the general branch uses it.
                            ctx.R0 = 135249272u;
                        }
                    } else {
                        // Path for non-zero R5: R5 itself is converted into the slot at R13.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // mov r0, sp
                        ctx.R0 = ctx.R13;
                        // adds r1, r5, #0
                        {
                        	uint op1 = ctx.R5;
                        	uint op2 = (uint)(sbyte)0u;
                        	uint sum = op1 + op2;
                        	ctx.N = (sum & 0x80000000u) != 0;
                        	ctx.Z = sum == 0;
                        	ctx.C = sum < op1; // Carry out of bit 31
                        	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                        	ctx.R1 = sum;
                        }
                        // bl IntToFixedPoint
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134711939u;
                        // IntToFixedPoint writes through R0 = R13, and the next load reads that
                        // word back as R2.
                        Funcs.IntToFixedPoint(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134711938u)) return;
                        // ldr r2, [sp]
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                        // R2 holds the converted amount. The next lines compute R5 = R4 + 320
                        // (0xA0 shifted left once), the word four bytes past the one the other
                        // path changes.
                        ctx.R2 = Loads.Word(ctx.R13, 4194368u);
                        // movs r0, #0xa0
                        ctx.R0 = 160u; // 160
                        // lsls r0, r0, #1
                        ctx.R0 = ctx.R0 << 1;
                        // adds r5, r4, r0
                        ctx.R5 = ctx.R4 + ctx.R0;
                        // ldr r7, [r5]
                        ctx.R7 = Loads.Word(ctx.R5, 473504825u);
                        // mov r0, sp
                        // adds r0, #4
                        ctx.R0 = ctx.R13 + 0x4u;
                        // adds r1, r7, #0
                        {
                        	// R7 keeps the word at R4+320 from before the change, for the
                        	// comparison at the end of this path.
                        	uint op1 = ctx.R7;
                        	uint op2 = (uint)(sbyte)0u;
                        	uint sum = op1 + op2;
                        	ctx.N = (sum & 0x80000000u) != 0;
                        	ctx.Z = sum == 0;
                        	ctx.C = sum < op1; // Carry out of bit 31
                        	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                        	ctx.R1 = sum;
                        }
                        // bl FixedPoint_Subtract
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134711957u;
                        // Same call shape as the other path: output slot R13+4, old word in R1 and
                        // converted amount in R2.
                        Funcs.FixedPoint_Subtract(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134711956u)) return;
                        // ldr r2, [sp, #4]
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
                        // The new value is stored at R4+320 and also stays in R2, where
                        // FixedPoint_Min receives it as its third argument.
                        ctx.R2 = Loads.Word(ctx.R13 + 0x4u, 547233950u);
                        // str r2, [r5]
                        Write32(ctx.R5, ctx.R2);
                        // movs r0, #0x9e
                        ctx.R0 = 158u; // 158
                        // lsls r0, r0, #1
                        ctx.R0 = ctx.R0 << 1;
                        // adds r4, r4, r0
                        {
                        	// R4 moves to R4+316; the flags set here are overwritten before any
                        	// branch reads them.
                        	uint op1 = ctx.R4;
                        	uint op2 = ctx.R0;
                        	uint sum = op1 + op2;
                        	ctx.N = (sum & 0x80000000u) != 0;
                        	ctx.Z = sum == 0;
                        	ctx.C = sum < op1; // Carry out of bit 31
                        	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                        	ctx.R4 = sum;
                        }
                        // ldr r1, [r4]
                        ctx.R1 = Loads.Word(ctx.R4, 4028362779u);
                        // mov r0, sp
                        // adds r0, #8
                        ctx.R0 = ctx.R13 + 0x8u;
                        // bl FixedPoint_Min
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134711975u;
                        // FixedPoint_Min gets output slot R13+8, the word at R4+316 in R1 and the
                        // new word at R4+320 in R2; its result is then stored back at R4+316.
                        Funcs.FixedPoint_Min(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134711974u)) return;
                        // ldr r0, [sp, #8]
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 2, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 0x8u, 1208567817u);
                        // str r0, [r4]
                        Write32(ctx.R4, ctx.R0);
                        // ldr r0, =0x0202DF98
                        ctx.R0 = 33742744u;
                        // adds r1, r6, #0
                        {
                        	// As on the other path, N and Z are left to the movs below.
                        	uint op1 = ctx.R6;
                        	uint op2 = (uint)(sbyte)0u;
                        	uint sum = op1 + op2;
                        	ctx.C = sum < op1; // Carry out of bit 31
                        	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                        	ctx.R1 = sum;
                        }
                        // movs r2, #0
                        ctx.R2 = 0u; // 0
                        ctx.N = false;
                        ctx.Z = true;
                        // bl SubstitutePlaceholderStringTags
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134711989u;
                        // Same arguments as the call on the zero-amount path.
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134711988u)) return;

                        // adds r0, r7, #0
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                        	uint op1 = ctx.R7;
                        	uint op2 = (uint)(sbyte)0u;
                        	uint sum = op1 + op2;
                        	ctx.N = (sum & 0x80000000u) != 0;
                        	ctx.Z = sum == 0;
                        	ctx.C = sum < op1; // Carry out of bit 31
                        	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                        	ctx.R0 = sum;
                        }
                        // bl FixedPointToInt
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134711995u;
                        // Converts the old word from R4+320; R4 can take its integer form because
                        // the word at R4+316 has already been written.
                        Funcs.FixedPointToInt(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134711994u)) return;

                        // adds r4, r0, #0
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                        {
                        	uint op1 = ctx.R0;
                        	uint op2 = (uint)(sbyte)0u;
                        	uint sum = op1 + op2;
                        	ctx.N = (sum & 0x80000000u) != 0;
                        	ctx.Z = sum == 0;
                        	ctx.C = sum < op1; // Carry out of bit 31
                        	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                        	ctx.R4 = sum;
                        }
                        // ldr r0, [r5]
                        ctx.R0 = Loads.Word(ctx.R5, 4240964807u);
                        // bl FixedPointToInt
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134712003u;
                        // Converts the new word at R4+320 for the comparison with R4.
                        Funcs.FixedPointToInt(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134712002u)) return;
                        // cmp r4, r0
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Only Z decides here as well, but equality on this path does not set
                        // noChange, so this path always reaches the general display branch with a
                        // pointer in R0.
                        ctx.Z = ctx.R4 - ctx.R0 == 0u;
                        // beq
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // ldr r0, =0x080FBE3C
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            // An unchanged integer form on this path selects the constant
                            // 0x080FBE3C and makes no extra call.
                            ctx.R0 = 135249468u;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // adds r0, r6, #0
                            {
                            	uint op1 = ctx.R6;
                            	uint op2 = (uint)(sbyte)0u;
                            	uint sum = op1 + op2;
                            	ctx.N = (sum & 0x80000000u) != 0;
                            	ctx.Z = sum == 0;
                            	ctx.C = sum < op1; // Carry out of bit 31
                            	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                            	ctx.R0 = sum;
                            }
                            // bl sub_8041D9C
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134712013u;
                            // A changed integer form calls sub_8041D9C with the entity before the
                            // pointer is chosen.
                            Funcs.sub_8041D9C(ctx);
                            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134712012u)) return;

                            // ldr r0, =0x080FBD9C
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            // Pointer for the changed case on this path; the join reads the word
                            // it points to.
                            ctx.R0 = 135249308u;
                        }
                        // b to the message call
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }

                    // Both paths join here, with either noChange set or a pointer in R0. Each
                    // branch loads R2 from the word at a pointer, passes the first argument saved
                    // in R8 as R0 and the entity as R1, and then calls
                    // TryDisplayDungeonLoggableMessage3_Async.
                    if (noChange) {
                        // In the unchanged case R0 still holds a FixedPointToInt result rather
                        // than a pointer, so the constant must be loaded here.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // ldr r0, =0x080FBE40
                        ctx.R0 = 135249472u;
                        // ldr r2, [r0]
                        ctx.R2 = Loads.Word(ctx.R0, 472980529u);
                        // mov r0, r8
                        ctx.R0 = ctx.R8;
                        // adds r1, r6, #0
                        {
                        	uint op1 = ctx.R6;
                        	uint op2 = (uint)(sbyte)0u;
                        	uint sum = op1 + op2;
                        	ctx.N = (sum & 0x80000000u) != 0;
                        	ctx.Z = sum == 0;
                        	ctx.C = sum < op1; // Carry out of bit 31
                        	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                        	ctx.R1 = sum;
                        }
                        // bl TryDisplayDungeonLoggableMessage3_Async
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134712133u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134712132u)) return;
                    } else {
                        // ldr r2, [r0]
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // R0 still holds the pointer chosen on one of the paths above.
                        ctx.R2 = Loads.Word(ctx.R0, 472980529u);
                        // mov r0, r8
                        ctx.R0 = ctx.R8;
                        // adds r1, r6, #0
                        {
                        	uint op1 = ctx.R6;
                        	uint op2 = (uint)(sbyte)0u;
                        	uint sum = op1 + op2;
                        	ctx.N = (sum & 0x80000000u) != 0;
                        	ctx.Z = sum == 0;
                        	ctx.C = sum < op1; // Carry out of bit 31
                        	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                        	ctx.R1 = sum;
                        }
                        // bl TryDisplayDungeonLoggableMessage3_Async
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134712109u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134712108u)) return;

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }

                    // adds r0, r6, #0
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                    	// The entity is passed to UpdateStatusIconFlags after the message on every
                    	// path that passed the validity check.
                    	uint op1 = ctx.R6;
                    	uint op2 = (uint)(sbyte)0u;
                    	uint sum = op1 + op2;
                    	ctx.N = (sum & 0x80000000u) != 0;
                    	ctx.Z = sum == 0;
                    	ctx.C = sum < op1; // Carry out of bit 31
                    	ctx.V = (((op1 ^ sum) & (op2 ^ sum)) & 0x80000000u) != 0;
                    	ctx.R0 = sum;
                    }
                    // bl UpdateStatusIconFlags
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134712139u;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134712138u)) return;
                }

                // add sp, #0x14
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                // Releases the 20 bytes of result slots; both the early exit and the full path
                // reach this point.
                ctx.R13 = ctx.R13 + 20u;
                // pop {r3}
                {
                    // Reads the word pushed from R7, which held R8 at entry, and restores R8 from
                    // it; R3 serves only as scratch.
                    uint addr = ctx.R13;
                    ctx.R3 = Read32(addr, 3169893616u);
                    ctx.R13 = addr + 4u;
                }
                // mov r8, r3
                ctx.R8 = ctx.R3;
                // pop {r4, r5, r6, r7}
                {
                    // Restores R4 to R7 from the five-word block saved at entry.
                    uint addr = ctx.R13;
                    ctx.R4 = Read32(addr, 1191200512u);
                    ctx.R5 = Read32(addr + 4u, 1191200512u);
                    ctx.R6 = Read32(addr + 8u, 1191200512u);
                    ctx.R7 = Read32(addr + 12u, 1191200512u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                    ctx.R13 = addr + 16u;
                }
                // pop {r0}
                {
                    // The fifth word of that block is the saved R14, popped into R0 as the return
                    // target.
                    uint addr = ctx.R13;
                    ctx.R0 = Read32(addr, 0u);
                    ctx.R13 = addr + 4u;
                }
                // bx r0
                uint target = ctx.R0;
                // Charges the cost of the return jump; the second argument is true when bit 0 of
                // the target is set, which for bx selects Thumb state.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the entry R14, ignoring bit 0, is a normal return that needs
                // nothing more: an entry R14 of 0x1235 and a popped 0x1235 both mask to 0x1234.
                if ((target & 0xFFFFFFFEu) != tmp) {
                    // A different target inside the constant range given here raises the error
                    // built by Recomp.JumpError; a target outside it goes to Recomp.IndirectJump.
                    if ((target & 0xFFFFFFFEu) >= 134711898u && (target & 0xFFFFFFFEu) <= 134712155u) {
                        throw Recomp.JumpError("sub_8078A58", 134712148u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
