/*
 * Runs a Thumb routine against the shared RecompContext register file and emulated memory. It
 * calls sub_801A6E8 with r0 = 1 and branches on the result. A result of 3 either walks twenty
 * four-byte slots, sending those for which sub_801AED0 returns nonzero to MoveToStorage, or, when
 * sub_801AEA8 returns zero, records a selection through sub_801A8AC. A result of 4 takes that
 * selection path too, and 2 calls sub_801A928; each of these paths ends by passing a state number
 * in r0 to UpdateKangaskhanStorage2State. Every call site sets R14 beforehand and checks the
 * unwind state afterwards, and Scheduler.Cycles is advanced as each instruction group runs.
 */
using RecompiledFuncs;
using LibRecomp;
using AGBModern;
using System;

namespace RecompiledFuncs 
{
	public static partial class Funcs 
	{ 
		public static partial class Original
		{
			// function sub_8018620 at 0x08018620

			// 0x08018620: Save registers: r4, r5, r6, r7, lr
			public static void sub_8018620(RecompContext ctx)
			{
				// Save the return address.
				uint link = ctx.R14 & ~1u;

				// The first fetch is charged before any work is done. Once Cycles reaches
				// NextEvent, HandleEvents runs the pending scheduled events before the routine
				// touches the stack.
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
 				if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}

				// Save registers
				var b = ctx.R13;
				// The push stores five words in a 20-byte block below the caller's stack pointer,
				// lowest register at the lowest address, so R14 lands at sp0 + 16, where the final
				// pop reads it back. R13 is lowered only after all five writes.
				var sp0 = (b - 20);
				AGBModern.Memory.Write32(sp0 + 0, ctx.R4);
				AGBModern.Memory.Write32(sp0 + 4, ctx.R5);
				AGBModern.Memory.Write32(sp0 + 8, ctx.R6);
				AGBModern.Memory.Write32(sp0 + 12, ctx.R7);
				AGBModern.Memory.Write32(sp0 + 16, ctx.R14);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sp0, 5);
				ctx.R13 = b - 20;

				// mov r0, #1
				{
					// r0 = 1 is the argument for sub_801A6E8. The mov also updates N and Z, and
					// both end up clear here.
					var _r0 = 1u;
					ctx.N = (int) _r0 < 0;
					ctx.Z = _r0 == 0;
					ctx.R0 = _r0;
				}

				// bl sub_801A6E8
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// The return address written to R14 has bit 0 set to mark Thumb state. The resume
				// address checked after the call is the same value with that bit cleared
				// (134317609 versus 134317608), and every call site below follows this pattern.
				ctx.R14 = 134317609; // PC - 2 | Thumb bit
				Funcs.sub_801A6E8(ctx);
 				// If a callee is unwinding and TryResumeAt does not accept this call site, the
 				// method returns at once. Registers and the pushed stack block are left as they
 				// are, so the unwind carries on into the callers.
 				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317608u)) {
					return;
				}

				// cmp r0, #3
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					uint a = ctx.R0;
					uint b1 = 3;
					// The subtraction wraps as unsigned. For r0 = 1 the result is 0xFFFFFFFE, so N
					// is set and Z and C are clear.
					uint result = a - b1;

					// Update the flags.
					ctx.N = ((int) result < 0);
					ctx.Z = (result == 0);
					ctx.C = (a >= b1);
					// V is set only when the operands differ in sign and the result's sign differs
					// from a, which is the signed-overflow rule for subtraction.
					ctx.V = (int)((a ^ b1) & (a ^ result)) < 0;
				}

				// beq isThree
				if (ctx.Z)
				{
					AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto isThree;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

				// cmp r0, #3
				{
					// The comparison is repeated, but only Z and C are updated, which is all the
					// unsigned-higher test below reads.
					uint a = ctx.R0;
					uint b1 = 3;

					// Perform the actual subtraction operation.
					uint result = a - b1;

					// Update the state
					ctx.Z = result == 0;
					ctx.C = a >= b1;
				}

				// bhi aboveThree
				if (ctx.C && !ctx.Z)
				{
					// bhi is taken when C is set and Z is clear, meaning r0 > 3 as unsigned. For
					// r0 = 5, 5 - 3 = 2 sets C and clears Z, so control goes to aboveThree. For r0
					// = 0 the result wraps, C is clear, and control falls through to the test
					// against 2.
					AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto aboveThree;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

				// cmp r0, #2
				{
					uint a = ctx.R0;
					uint b1 = 2;
					uint result = a - b1;

					// Update the flags.
					ctx.N = ((int) result < 0);
					ctx.Z = (result == 0);
					ctx.C = (a >= b1);
					ctx.V = (int)((a ^ b1) & (a ^ result)) < 0;
				}

				// beq isTwo
				if (ctx.Z)
				{
					AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto isTwo;
				}
				// Values 0 and 1 match none of the tests and go straight to the register restore
				// without calling anything.
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto end;

			// This label is reached only for r0 > 3 unsigned. Only 4 does any work; 5 or higher
			// ends the routine with no call.
			aboveThree:
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

				// cmp r0, #4
				{
					uint a = ctx.R0;
					uint b1 = 4;
					uint result = a - b1;

					// Update the flags.
					ctx.N = ((int) result < 0);
					ctx.Z = (result == 0);
					ctx.C = (a >= b1);
					ctx.V = (int)((a ^ b1) & (a ^ result)) < 0;
				}

				// beq isFour
				if (ctx.Z)
				{
					AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto isFour;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto end;

			// sub_801AEA8 chooses between the slot walk and the nothingToStore path, and a zero
			// result takes nothingToStore.
			isThree:
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

				// bl sub_801AEA8
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134317633; // PC - 2 | Thumb bit
				Funcs.sub_801AEA8(ctx);
 				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317632u)) {
					return;
				}

				// cmp r0, 0x0
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					uint a = ctx.R0;
					uint b1 = 0;
					uint result = a - b1;

					// Update the flags.
					ctx.N = ((int) result < 0);
					ctx.Z = (result == 0);
					ctx.C = (a >= b1);
					ctx.V = (int)((a ^ b1) & (a ^ result)) < 0;
				}

				// beq nothingToStore
				if (ctx.Z)
				{
					AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto nothingToStore;
				}
				AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);

				// r5 = 0x0
				{
					// r5 is the slot index, r6 holds the address of the pointer word at
					// 0x0203B460, and r7 holds the zero byte to store. The loop relies on callees
					// preserving r4 to r7 across its calls, just as this routine preserves them
					// for its own caller.
					ctx.R5 = 0;
				}

				// ldr r6, =0x0203B460
				{
					ctx.R6 = 0x0203B460;
				}

				// r7 = 0x0
				{
					ctx.R7 = 0;
				}

			// The event check sits at the loop head, so it runs on each iteration and scheduled
			// events are not held off for the whole walk.
			loop:
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}

				// add r0, r5, #0
				{
					// Adding zero copies the current index into r0 as the argument for
					// sub_801AED0, and it leaves C and V clear.
					uint op1 = ctx.R5;
					uint op2 = 0;
					uint result = op1 + op2;

					// Update the flags.
					ctx.N = ((int) result < 0);
					ctx.Z = (result == 0);

					ctx.C = (result) < (op1);
					ctx.V = (int)((op1 ^ (result)) & (op2 ^ (result))) < 0;

					ctx.R0 = result;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

				// bl sub_801AED0
				ctx.R14 = 134317649; // PC - 2 | Thumb bit
				Funcs.sub_801AED0(ctx);
 				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317648u)) {
					return;
				}

				// cmp r0, #0
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					uint a = ctx.R0;
					uint b1 = 0;

					// Perform the actual subtraction operation.
					uint result = a - b1;

					// Update the state
					ctx.Z = result == 0;
				}

				// beq endif
				if (ctx.Z)
				{
					// A zero result from sub_801AED0 leaves the slot untouched and moves on to the
					// next index.
					AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto endif;
				}
				AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);

				// lsl r4, r5, #0x2
				{
					// Slots are four bytes apart, so r4 = index * 4 is the byte offset. For
					// example, index 3 gives 12.
					uint result = ctx.R5 << (int) (2 & 0x1F);
					ctx.R4 = result;
				}

				// ldr r0, [r6]
				{
					// r0 = base pointer + r4 is the address of the slot, which is passed to
					// MoveToStorage.
					var value = (Loads.Word(ctx.R6, 4034523257u));
					uint result;
					result = value;
					ctx.R0 = result;
				}

				// add r0, r0, r4
				{
					uint op1 = ctx.R0;
					uint op2 = ctx.R4;
					uint result = op1 + op2;

					// Update the flags.
					ctx.N = ((int) result < 0);
					ctx.Z = (result == 0);

					ctx.C = (result) < (op1);
					ctx.V = (int)((op1 ^ (result)) & (op2 ^ (result))) < 0;

					ctx.R0 = result;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

				// bl MoveToStorage
				ctx.R14 = 134317663; // PC - 2 | Thumb bit
				Funcs.MoveToStorage(ctx);
 				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317662u)) {
					return;
				}

				// ldr r0, [r6]
				AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 2, 2, 1, 1);
				{
					// The base pointer is reloaded after MoveToStorage and again before the second
					// store. Each write therefore uses whatever the word at r6 holds at that
					// moment.
					var value = (Loads.Word(ctx.R6, 1887924359u));
					ctx.R0 = value;
				}

				// add r0, r4, r0
				{
					ctx.R0 = ctx.R0 + ctx.R4;
				}

				// strb r7, [r0, #2]
				{
					uint value = ctx.R7;
					var addr = ctx.R0;
					// This clears offset 2 of the slot, and the store below clears offset 0. With
					// index 3 these are base + 14 and base + 12; bytes 1 and 3 are never written.
					AGBModern.Memory.Write8(addr + 2, (Byte) value);
				}

				// ldr r0, [r6]
				{
					var value = (Loads.Word(ctx.R6, 1879535623u));
					ctx.R0 = value;
				}

				// add r0, r4, r0
				{
					ctx.R0 = ctx.R0 + ctx.R4;
				}

				// strb r7, [r0]
				{
					uint value = ctx.R7;
					var addr = ctx.R0;
					AGBModern.Memory.Write8(addr + 0, (Byte) value);
				}

			endif:
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

				// add r5, r5, #0x1
				ctx.R5 = ctx.R5 + 1;

				// cmp r5, #0x13
				{
					// r5 was incremented before this compare. After index 18, r5 becomes 19, the
					// result is 0, and index 19 is processed. After index 19, r5 = 20 gives 1 with
					// N and V clear.
					uint a = ctx.R5;
					uint b1 = 0x13;
					uint result = a - b1;

					// Update the flags.
					ctx.N = ((int) result < 0);
					ctx.Z = (result == 0);
					ctx.C = (a >= b1);
					ctx.V = (int)((a ^ b1) & (a ^ result)) < 0;
				}

				// ble loop
				if (ctx.Z || ctx.N != ctx.V)
					{
						// ble is taken when Z is set or N differs from V, meaning r5 <= 19 signed.
						// Indexes 0 through 19 are visited, twenty slots in all.
						AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						goto loop;
					}
					AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

				// bl FillInventoryGaps
				ctx.R14 = 134317685; // PC - 2 | Thumb bit
				// After the walk, FillInventoryGaps, sub_801AE84 and
				// GetNumberOfFilledInventorySlots run in that order, and the count returned in r0
				// picks the next step.
				Funcs.FillInventoryGaps(ctx);
 				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317684u)) {
					return;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

				// bl sub_801AE84
				ctx.R14 = 134317689; // PC - 2 | Thumb bit
				Funcs.sub_801AE84(ctx);
 				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317688u)) {
					return;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

				// bl GetNumberOfFilledInventorySlots
				ctx.R14 = 134317693; // PC - 2 | Thumb bit
				Funcs.GetNumberOfFilledInventorySlots(ctx);
 				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317692u)) {
					return;
				}

				// cmp r0, #0x0
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					uint a = ctx.R0;
					uint b1 = 0x0;
					uint result = a - b1;

					// Update the flags.
					ctx.N = ((int) result < 0);
					ctx.Z = (result == 0);
					ctx.C = (a >= b1);
					ctx.V = (int)((a ^ b1) & (a ^ result)) < 0;
				}

				// bne notEmpty
				if (ctx.Z == false)
				{
					// A nonzero count goes to notEmpty, which passes state 5. A zero count calls
					// sub_801A928 and then passes state 1.
					AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto notEmpty;
				} else {
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}

				// bl sub_801A928
				ctx.R14 = 134317701; // PC - 2 | Thumb bit
				Funcs.sub_801A928(ctx);
 				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317700u)) {
					return;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

				// mov r0, #1
				{
					var _r0 = 1u;
					ctx.N = (int) _r0 < 0;
					ctx.Z = _r0 == 0;
					ctx.R0 = _r0;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

				// bl UpdateKangaskhanStorage2State
				ctx.R14 = 134317707; // PC - 2 | Thumb bit
				Funcs.UpdateKangaskhanStorage2State(ctx);
 				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317706u)) {
					return;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// Each branch ends with a jump to end because the other branch bodies follow it in
				// sequence.
				goto end;

			notEmpty:
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

				// mov r0, #5
				{
					var _r0 = 5u;
					ctx.N = (int) _r0 < 0;
					ctx.Z = _r0 == 0;
					ctx.R0 = _r0;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

				// bl UpdateKangaskhanStorage2State
				ctx.R14 = 134317719; // PC - 2 | Thumb bit
				Funcs.UpdateKangaskhanStorage2State(ctx);
 				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317718u)) {
					return;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto end;

			// This path is reached when sub_801AEA8 returns zero. Its body matches isFour apart
			// from the state number, 6 here versus 7 there.
			nothingToStore:
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

				// bl sub_801A8AC
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134317725; // PC - 2 | Thumb bit
				Funcs.sub_801A8AC(ctx);
 				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317724u)) {
					return;
				}
				// sub_801A8AC's result in r0 is used as an index. It is stored at offset 12 of the
				// structure that the word at 0x0203B20C points to. It is then scaled by four to
				// pick a word from the block the word at 0x0203B460 points to, and that word goes
				// to offset 8.
				AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 2, 2, 5, 2);

				// ldr r1, =0x0203B20C
				{
					ctx.R1 = 0x0203B20C;
				}

				// ldr r2, [r1]
				{
					// r2 holds the structure pointer for both stores below and is not reloaded
					// between them.
					var value = (Loads.Word(ctx.R1, 1225148678u)); 
					ctx.R2 = value;
				}

				// str r0, [r2, #12]
				{
					uint value = ctx.R0;
					var addr = ctx.R2;
					AGBModern.Memory.Write32(addr + 12, value);
				}

				// ldr r1, =0x0203B460
				{
					ctx.R1 = 0x0203B460;
				}

				// ldr r1, [r1]
				{
					var value = (Loads.Word(ctx.R1, 403249161u)); 
					ctx.R1 = value;
				}

				// lsl r0, r0, #2
				{
					// The index must already be stored at offset 12, because this shift overwrites
					// r0 with index * 4. For example, r0 = 2 becomes 8, so the word at base + 8 is
					// read.
					uint result = ctx.R0 << (int) (2 & 0x1F);
					ctx.R0 = result;
				}

				// add r1, r1, r0
				{
					uint op1 = ctx.R1;
					uint op2 = ctx.R0;
					uint result = op1 + op2;

					// Update the flags.
					ctx.C = (result) < (op1);
					ctx.V = (int)((op1 ^ (result)) & (op2 ^ (result))) < 0;

					ctx.R1 = result;
				}

				// ldr r0, [r1]
				{
					var value = (Loads.Word(ctx.R1, 537272326u)); 
					ctx.R0 = value;
				}

				// str r0, [r2, #8]
				{
					uint value = ctx.R0;
					var addr = ctx.R2;
					AGBModern.Memory.Write32(addr + 8, value);
				}

				// mov r0, #6
				{
					var _r0 = 6u;
					ctx.N = (int) _r0 < 0;
					ctx.Z = _r0 == 0;
					// State 6 is passed to UpdateKangaskhanStorage2State.
					ctx.R0 = _r0;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

				// bl UpdateKangaskhanStorage2State
				ctx.R14 = 134317749; // PC - 2 | Thumb bit
				Funcs.UpdateKangaskhanStorage2State(ctx);
 				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317748u)) {
					return;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto end;

			// Reached when sub_801A6E8 returned exactly 4. The steps match nothingToStore, with
			// the index again coming from sub_801A8AC.
			isFour:
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

				// bl sub_801A8AC
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134317765; // PC - 2 | Thumb bit
				Funcs.sub_801A8AC(ctx);
 				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317764u)) {
					return;
				}
				AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 2, 2, 5, 2);

				// ldr r1, =0x0203B20C
				{
					ctx.R1 = 0x0203B20C;
				}

				// ldr r2, [r1]
				{
					var value = (Loads.Word(ctx.R1, 1225148678u)); 
					ctx.R2 = value;
				}

				// str r0, [r2, #12]
				{
					uint value = ctx.R0;
					var addr = ctx.R2;
					AGBModern.Memory.Write32(addr + 12, value);
				}

				// ldr r1, =0x0203B460
				{
					ctx.R1 = 0x0203B460;
				}

				// ldr r1, [r1]
				{
					var value = (Loads.Word(ctx.R1, 403249161u)); 
					ctx.R1 = value;
				}

				// lsl r0, r0, #2
				{
					uint result = ctx.R0 << (int) (2 & 0x1F);
					ctx.R0 = result;
				}

				// add r1, r1, r0
				{
					uint op1 = ctx.R1;
					uint op2 = ctx.R0;
					uint result = op1 + op2;

					// Update the flags.
					ctx.C = (result) < (op1);
					ctx.V = (int)((op1 ^ (result)) & (op2 ^ (result))) < 0;

					ctx.R1 = result;
				}

				// ldr r0, [r1]
				{
					var value = (Loads.Word(ctx.R1, 537337863u)); 
					ctx.R0 = value;
				}

				// str r0, [r2, #8]
				{
					uint value = ctx.R0;
					var addr = ctx.R2;
					AGBModern.Memory.Write32(addr + 8, value);
				}

				// mov r0, #7
				{
					var _r0 = 7u;
					ctx.N = (int) _r0 < 0;
					ctx.Z = _r0 == 0;
					// State 7 is passed to UpdateKangaskhanStorage2State.
					ctx.R0 = _r0;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

				// bl UpdateKangaskhanStorage2State
				ctx.R14 = 134317789; // PC - 2 | Thumb bit
				Funcs.UpdateKangaskhanStorage2State(ctx);
 				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317788u)) {
					return;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto end;

			// Calls sub_801A928 and then passes state 1, the same pair the zero-count path uses.
			// It falls through into end without a jump.
			isTwo:
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

				// bl sub_801A928
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134317805; // PC - 2 | Thumb bit
				Funcs.sub_801A928(ctx);
 				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317804u)) {
					return;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

				// mov r0, #1
				{
					var _r0 = 1u;
					ctx.N = (int) _r0 < 0;
					ctx.Z = _r0 == 0;
					ctx.R0 = _r0;
				}
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

				// bl UpdateKangaskhanStorage2State
				ctx.R14 = 134317811; // PC - 2 | Thumb bit
				Funcs.UpdateKangaskhanStorage2State(ctx);
 				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317810u)) {
					return;
				}
			end:
				AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

				// Restore registers
				var sp1 = ctx.R13;
				// r4 to r7 come back from the first four words of that block. R13 then rises by
				// 16, so it points at the saved return address.
				ctx.R4 = AGBModern.Memory.Read32((sp1 + 0), 1191200512u);
				ctx.R5 = AGBModern.Memory.Read32((sp1 + 4), 1191200512u);
				ctx.R6 = AGBModern.Memory.Read32((sp1 + 8), 1191200512u);
				ctx.R7 = AGBModern.Memory.Read32((sp1 + 12), 1191200512u);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1, 4);
				ctx.R13 = sp1 + 16;

				// pop { r4, r5, r6, r7 }
				// pop { pc }
				var sp2 = ctx.R13;
				ctx.R0 = AGBModern.Memory.Read32((sp2 + 0), 3052451312u);
				ctx.R13 = sp2 + 4;
				var pop_addr = ctx.R0;
				// The jump cost depends on the target address and on its bit 0, the Thumb flag.
				AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(pop_addr, (pop_addr & 1) != 0);
				// If the popped address, with bit 0 ignored, equals the link saved on entry, the
				// method simply returns to its caller. Otherwise the unsigned difference lets one
				// test cover both bounds: any address below 134317602 wraps to a huge value and
				// fails the < 214 check. A target inside that span raises JumpError, and any other
				// target is handed to IndirectJump.
				if ((pop_addr & ~1u) != link) {
					if ((pop_addr & ~1u) - 134317602u < 214u) {
						throw Recomp.JumpError("sub_8018620", 134317814u, pop_addr);
					}
					Recomp.IndirectJump(ctx, pop_addr);
				}
			}
		}
	}
}
