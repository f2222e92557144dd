/*
 * Script item helpers, written as Thumb-style routines that work on shared state: the
 * RecompContext registers, the emulated Memory and the Scheduler cycle counter. Each routine adds
 * fetch cycles to the counter and services pending events once, at entry. It saves R14 on the
 * emulated stack and passes arguments to callees in R0–R3, with R14 set to the return address.
 * After each call it stops at once if an unwind is in progress and cannot resume there. Results
 * come back in R0. On exit, the popped return address either ends the method normally, goes
 * through Recomp.IndirectJump, or raises a jump error.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		/// <summary>
		/// Calls ClearScriptVarArray twice: first with R0=0 and R1=59, then with R0=0 and R1=61. No
		/// result is produced, and R0 ends up holding the popped return address.
		/// </summary>
		public static void ClearScriptItemScriptVars(RecompContext ctx)
		{
			// The caller's return address with bit 0 cleared. At exit it decides between a plain
			// C# return and an emulated indirect jump.
			var __debug_func_addr = ctx.R14 & ~1u;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
			// Pending events are checked only here on entry, not between the later steps of the
			// routine.
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			// push {r14}
			var entrySp = ctx.R13;
			var __sp_gp = entrySp - 4;
			// Saves the link register just below the entry SP. The pop at the end reads it back
			// from the same slot, so SP must be balanced by then.
			Memory.Write32(__sp_gp, ctx.R14);
			ctx.R13 = (uint)(entrySp - 4);
			ctx.R0 = 0u;
			var firstCount = (uint)59;
			ctx.N = (int)firstCount < 0;
			ctx.Z = firstCount == 0;
			ctx.R1 = firstCount;
			// bl ClearScriptVarArray
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// Bit 0 set marks a Thumb return address. The resume check below uses the same address
			// with bit 0 cleared.
			ctx.R14 = 0x809_CB97;
			Funcs.ClearScriptVarArray(ctx);
			// If the callee started an unwind that cannot resume at this call site, return
			// immediately without touching the stack or registers further.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809CB96)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			// R0 and R1 are loaded again because, under the ARM calling convention, argument
			// registers are not preserved across the first call.
			ctx.R0 = 0u;
			var secondCount = (uint)61;
			ctx.N = (int)secondCount < 0;
			ctx.Z = secondCount == 0;
			ctx.R1 = secondCount;
			// bl ClearScriptVarArray
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x809_CB9F;
			Funcs.ClearScriptVarArray(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809CB9E)) return;
			// pop {r0}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			var popSp = ctx.R13;
			var __sp = popSp;
			// The return address is popped into R0, because this routine has no result to keep
			// there.
			ctx.R0 = Memory.Read32(__sp, 0);
			ctx.R13 = (uint)(popSp + 4);
			// bx r0
			var returnAddr = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(returnAddr, (returnAddr & 1) != 0);
			// An unchanged return address means the caller's C# frame is still valid, so falling
			// out of the method is the return.
			if ((returnAddr & ~(uint)1) != __debug_func_addr) {
				// A return address that lands inside this routine's own address range cannot be
				// dispatched, so it raises an error instead.
				if ((returnAddr & ~(uint)1) - 0x809_CB8E < 20u) throw Recomp.JumpError("ClearScriptItemScriptVars", 134859680u, returnAddr);
				Recomp.IndirectJump(ctx, returnAddr);
			}
		}

		/// <summary>
		/// Puts 1 in R0 when FindItemInInventory reports a non-negative result for the low byte of
		/// R0, and 0 otherwise.
		/// </summary>
		public static void HasItemInInventory(RecompContext ctx)
		{
			var __debug_func_addr = ctx.R14 & ~1u;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			// push {r14}
			var entrySp = ctx.R13;
			var __sp_gp = entrySp - 4;
			Memory.Write32(__sp_gp, ctx.R14);
			ctx.R13 = (uint)(entrySp - 4);
			// lsl r0, r0, #0x18
			ctx.R0 = ctx.R0 << 24;
			// lsr r0, r0, #0x18
			var itemId = ctx.R0 >> 24;
			// The shift pair keeps only the low 8 bits, so an argument of 0x1234 is searched as
			// 0x34.
			ctx.N = (int)itemId < 0;
			ctx.Z = itemId == 0;
			ctx.C = (ctx.R0 & 0x800000) != 0;
			ctx.R0 = itemId;
			// bl FindItemInInventory
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x809_CBAF;
			Funcs.FindItemInInventory(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809CBAE)) return;
			// cmp r0, #0x0
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			var index = ctx.R0;
			var zero = (uint)0;
			var cmpres = index - zero;
			ctx.N = (int)cmpres < 0;
			ctx.C = index >= zero;
			ctx.V = (int)((index ^ zero) & (index ^ cmpres)) < 0;
			// blt L_NotFound
			if (ctx.N != ctx.V) {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				// mov r0, #0x0
				var notFound = (uint)0;
				ctx.N = (int)notFound < 0;
				ctx.Z = notFound == 0;
				ctx.R0 = notFound;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L_Return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// mov r0, #0x1
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			var found = (uint)1;
			ctx.N = (int)found < 0;
			ctx.Z = found == 0;
			ctx.R0 = found;
			L_Return:
			// pop {r1}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			var popSp = ctx.R13;
			var __sp = popSp;
			// Pops into R1 so the 0/1 result in R0 survives the return.
			ctx.R1 = Memory.Read32(__sp, 3052451312u);
			ctx.R13 = (uint)(popSp + 4);
			// bx r1
			var returnAddr = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(returnAddr, (returnAddr & 1) != 0);
			if ((returnAddr & ~(uint)1) != __debug_func_addr) {
				if ((returnAddr & ~(uint)1) - 0x809_CBA6 < 22u) throw Recomp.JumpError("HasItemInInventory", 134859706u, returnAddr);
				Recomp.IndirectJump(ctx, returnAddr);
			}
		}

		/// <summary>
		/// R0 points to a 4-byte entry. R1, R2 and R3 are optional text pointers for three cases:
		/// counter over its cap, inventory full, and success. R0 returns 1 on success and 0 on
		/// failure. R4–R7 keep these arguments across the calls and are restored on exit.
		/// </summary>
		public static void TryAddItemWithText(RecompContext ctx)
		{
			var __debug_func_addr = ctx.R14 & ~1u;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			// push {r4, r5, r6, r7, r14}
			var entrySp = ctx.R13;
			var __sp_gp = entrySp - 20;
			Memory.Write32(__sp_gp, ctx.R4);
			Memory.Write32(__sp_gp + 4, ctx.R5);
			Memory.Write32(__sp_gp + 8, ctx.R6);
			Memory.Write32(__sp_gp + 12, ctx.R7);
			Memory.Write32(__sp_gp + 16, ctx.R14);
			// The five saved words are contiguous, so the sequential-access saving is subtracted
			// from the cycle count.
			Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp_gp, 5);
			ctx.R13 = (uint)(entrySp - 20);
			// sub sp, sp, #0x54
			ctx.R13 = (uint)(ctx.R13 - 84);
			// mov r4, r0
			ctx.R4 = ctx.R0;
			// mov r6, r1
			ctx.R6 = ctx.R1;
			// mov r5, r2
			ctx.R5 = ctx.R2;
			// mov r7, r3
			ctx.R7 = ctx.R3;
			// ldrb r1, [r4]
			ctx.R1 = Memory.Read8(ctx.R4, 3509113128u);
			// cmp r1, #0x69
			var cmpres_1 = ctx.R1 - 105u;
			// Entries whose first byte is 105 adjust a counter. Every other value goes to the
			// inventory path at L_AddItem.
			ctx.Z = cmpres_1 == 0;
			// bne L_AddItem
			if (ctx.Z != true) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_AddItem; }
			Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 2, 3, 2, 3);
			ctx.R1 = 135357412;
			ctx.R0 = 2;
			// ldrsh r2, [r4, r0]
			ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1744857088u);
			ctx.R0 = 33786276;
			ctx.R0 = Loads.Word(ctx.R0, 18546971u);
			ctx.R3 = 210;
			// 210 << 4 = 3360. R3 becomes the word 3360 bytes past the pointer stored at 33786276.
			// sprintfStatic writes into the SP buffer, using R1, the signed halfword at entry
			// offset 2 in R2, and this R3.
			ctx.R3 = ctx.R3 << 4;
			var tableBase = ctx.R0;
			var tableOffset = ctx.R3;
			var tableEntry = (uint)(tableBase + tableOffset);
			ctx.N = (int)tableEntry < 0;
			ctx.Z = tableEntry == 0;
			ctx.C = tableEntry < tableBase;
			ctx.V = (int)((tableBase ^ tableEntry) & (tableOffset ^ tableEntry)) < 0;
			ctx.R0 = tableEntry;
			ctx.R3 = Loads.Word(ctx.R0, 4151375728u);
			// mov r0, r13
			ctx.R0 = ctx.R13;
			// bl sprintfStatic
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x809_CBE7;
			Funcs.sprintfStatic(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809CBE6)) return;
			Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 2, 3, 2, 3);
			ctx.R0 = 33797216;
			ctx.R0 = Loads.Word(ctx.R0, 8978569u);
			// mov r1, #0x98
			ctx.R1 = 152;
			// lsl r1, r1, #0x2
			ctx.R1 = ctx.R1 << 2;
			// add r2, r0, r1
			ctx.R2 = ctx.R0 + ctx.R1;
			ctx.R3 = 2;
			// The amount is read again from the entry because R2 was used as a call argument.
			ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 406919233u);
			ctx.R0 = Loads.Word(ctx.R2, 1208436743u);
			// add r1, r0, r1
			ctx.R1 = ctx.R0 + ctx.R1;
			ctx.R0 = 99999;
			var newAmount = ctx.R1;
			var maxAmount = ctx.R0;
			var cmpres_3 = newAmount - maxAmount;
			ctx.N = (int)cmpres_3 < 0;
			ctx.Z = cmpres_3 == 0;
			// The counter and amount are summed and compared signed with 99999. For example, 99990
			// + 20 = 100010 exceeds the cap and nothing is stored, while a negative amount lowers
			// the counter and passes.
			ctx.V = (int)((newAmount ^ maxAmount) & (newAmount ^ cmpres_3)) < 0;
			// ble L_StoreAmount
			if (ctx.Z == true || ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_StoreAmount; }
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// cmp r6, #0x0
			var amountFullText = ctx.R6;
			var noText = (uint)0;
			var cmpres_4 = amountFullText - noText;
			ctx.Z = cmpres_4 == 0;
			ctx.C = amountFullText >= noText;
			ctx.V = (int)((amountFullText ^ noText) & (amountFullText ^ cmpres_4)) < 0;
			// beq L_Failed
			if (ctx.Z == true) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_Failed; }
			Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
			// mov r1, #0x1
			ctx.R1 = 1u;
			// neg r1, r1
			ctx.R1 = 0u - ctx.R1;
			// mov r0, #0x0
			ctx.R0 = 0;
			// add r2, r6, r0
			var amountTextBase = ctx.R6;
			var amountTextOffset = 0u;
			var amountTextAddr = amountTextBase + amountTextOffset;
			ctx.N = (int)amountTextAddr < 0;
			ctx.Z = amountTextAddr == 0;
			ctx.C = amountTextAddr < amountTextBase;
			ctx.V = (int)((amountTextBase ^ amountTextAddr) & (amountTextOffset ^ amountTextAddr)) < 0;
			ctx.R2 = amountTextAddr;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L_PrintFullText;
			L_StoreAmount:
			Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
			// Writes the new sum back to the counter, then continues to the success message step.
			Memory.Write32(ctx.R2, ctx.R1);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L_Added;
			// R1 still holds the entry's first byte here. It is shifted to bits 16–23 and the
			// entry's third byte to bits 8–15. For example, bytes 0x12 and 0x05 pack to
			// 0x00120500, which is stored at SP+0x50.
			L_AddItem:
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 2, 0, 1);
			// ldrb r0, [r4, #0x2]
			ctx.R0 = Memory.Read8(ctx.R4 + 2, 33554944u);
			// lsl r1, r1, #0x10
			ctx.R1 = ctx.R1 << 16;
			// lsl r0, r0, #0x8
			ctx.R0 = ctx.R0 << 8;
			// orr r0, r1
			ctx.R0 = ctx.R0 | ctx.R1;
			// str r0, [r13 + 0x50]
			Memory.Write32(ctx.R13 + 80, ctx.R0);
			// add r4, r13, #0x50
			ctx.R4 = ctx.R13 + 80;
			// mov r0, r13
			ctx.R0 = ctx.R13;
			// add r1, r4, #0x0
			var itemBase = ctx.R4;
			var itemOffset = 0u;
			var itemAddr = itemBase + itemOffset;
			ctx.C = itemAddr < itemBase;
			ctx.V = (int)((itemBase ^ itemAddr) & (itemOffset ^ itemAddr)) < 0;
			ctx.R1 = itemAddr;
			// mov r2, #0x0
			var zeroArg = 0u;
			ctx.N = (int)zeroArg < 0;
			ctx.Z = zeroArg == 0;
			ctx.R2 = zeroArg;
			// bl sub_8090E14
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// sub_8090E14 receives the SP buffer in R0, the packed word's address in R1 and 0 in
			// R2.
			ctx.R14 = 0x809_CC37;
			Funcs.sub_8090E14(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809CC36)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// bl GetNumberOfFilledInventorySlots
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x809_CC3B;
			Funcs.GetNumberOfFilledInventorySlots(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809CC3A)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// cmp r0, #0x13
			var filledSlots = ctx.R0;
			var maxSlots = (uint)19;
			var cmpres_7 = filledSlots - maxSlots;
			ctx.N = (int)cmpres_7 < 0;
			ctx.Z = cmpres_7 == 0;
			ctx.C = filledSlots >= maxSlots;
			ctx.V = (int)((filledSlots ^ maxSlots) & (filledSlots ^ cmpres_7)) < 0;
			// ble L_StoreItem
			if (ctx.Z == true || ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_StoreItem; }
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// cmp r5, #0x0
			var inventoryFullText = ctx.R5;
			var noFullText = (uint)0;
			var cmpres_8 = inventoryFullText - noFullText;
			ctx.Z = cmpres_8 == 0;
			ctx.C = inventoryFullText >= noFullText;
			ctx.V = (int)((inventoryFullText ^ noFullText) & (inventoryFullText ^ cmpres_8)) < 0;
			// beq L_Failed
			if (ctx.Z == true) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_Failed; }
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			// mov r1, #0x1
			ctx.R1 = 1u;
			// neg r1, r1
			ctx.R1 = 0u - ctx.R1;
			// mov r0, #0x0
			ctx.R0 = 0;
			// add r2, r5, r0
			var fullTextBase = ctx.R5;
			var fullTextOffset = 0u;
			var fullTextAddr = fullTextBase + fullTextOffset;
			ctx.N = (int)fullTextAddr < 0;
			ctx.Z = fullTextAddr == 0;
			ctx.C = fullTextAddr < fullTextBase;
			ctx.V = (int)((fullTextBase ^ fullTextAddr) & (fullTextOffset ^ fullTextAddr)) < 0;
			ctx.R2 = fullTextAddr;
			// Reached from both full cases, with R2 already holding the chosen text.
			L_PrintFullText:
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// bl ScriptPrintText
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x809_CC4F;
			Funcs.ScriptPrintText(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809CC4E)) return;
			// Every failure path ends here and returns 0, whether or not a text was printed.
			L_Failed:
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// mov r0, #0x0
			var failed = 0u;
			ctx.N = (int)failed < 0;
			ctx.Z = failed == 0;
			ctx.R0 = failed;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L_Return;
			// R4 now points at SP+0x50, so the byte read is offset 2 of the packed word, not of
			// the entry. AddItemIdToInventory gets it with R1=0, and FillInventoryGaps runs
			// afterwards.
			L_StoreItem:
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
			// ldrb r0, [r4, #0x2]
			ctx.R0 = Memory.Read8(ctx.R4 + 2, 4160026612u);
			// mov r1, #0x0
			var slotArg = 0u;
			ctx.N = (int)slotArg < 0;
			ctx.Z = slotArg == 0;
			ctx.R1 = slotArg;
			// bl AddItemIdToInventory
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x809_CC5B;
			Funcs.AddItemIdToInventory(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809CC5A)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// bl FillInventoryGaps
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x809_CC5F;
			Funcs.FillInventoryGaps(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809CC5E)) return;
			// Both successful paths join here. Without a success text in R7, the message and sound
			// are skipped, but R0 is still 1.
			L_Added:
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// cmp r7, #0x0
			var addedText = ctx.R7;
			var noAddedText = (uint)0;
			var cmpres_11 = addedText - noAddedText;
			ctx.N = (int)cmpres_11 < 0;
			ctx.Z = cmpres_11 == 0;
			ctx.C = addedText >= noAddedText;
			ctx.V = (int)((addedText ^ noAddedText) & (addedText ^ cmpres_11)) < 0;
			// beq L_Succeeded
			if (ctx.Z == true) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_Succeeded; }
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
			// strcpy copies the SP buffer to 33742424. On the counter path this buffer holds the
			// sprintfStatic output; on the item path it holds whatever sub_8090E14 left there.
			ctx.R0 = 33742424;
			// add r1, r13, #0x0
			ctx.R1 = ctx.R13;
			// bl strcpy
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x809_CC6B;
			Funcs.strcpy(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809CC6A)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
			ctx.R1 = 1;
			// neg r1, r1
			ctx.R1 = 0u - ctx.R1;
			// mov r0, #0x0
			ctx.R0 = 0;
			// add r2, r7, r0
			var addedTextBase = ctx.R7;
			var addedTextOffset = 0u;
			var addedTextAddr = addedTextBase + addedTextOffset;
			ctx.N = (int)addedTextAddr < 0;
			ctx.Z = addedTextAddr == 0;
			ctx.C = addedTextAddr < addedTextBase;
			ctx.V = (int)((addedTextBase ^ addedTextAddr) & (addedTextOffset ^ addedTextAddr)) < 0;
			ctx.R2 = addedTextAddr;
			// bl ScriptPrintText
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x809_CC77;
			Funcs.ScriptPrintText(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809CC76)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
			ctx.R1 = 128;
			// lsl r1, r1, #0x1
			var volume = ctx.R1 << 1;
			ctx.C = (ctx.R1 & 2147483648) != 0;
			ctx.R1 = volume;
			// mov r0, #0xCB
			var soundId = (uint)203;
			ctx.N = (int)soundId < 0;
			ctx.Z = soundId == 0;
			ctx.R0 = soundId;
			// bl PlaySoundWithVolume
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x809_CC81;
			Funcs.PlaySoundWithVolume(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809CC80)) return;
			L_Succeeded:
			// mov r0, #0x1
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			var succeeded = 1u;
			ctx.N = (int)succeeded < 0;
			ctx.Z = succeeded == 0;
			ctx.R0 = succeeded;
			L_Return:
			// add sp, sp, #0x54
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			// The local area is released before R4–R7 are popped, mirroring the push order at
			// entry.
			ctx.R13 = (uint)(ctx.R13 + 84);
			// pop {r4, r5, r6, r7}
			var popSp = ctx.R13;
			var __sp = popSp;
			ctx.R4 = Memory.Read32(__sp, 1191724808u);
			ctx.R5 = Memory.Read32(__sp + 4, 1191724808u);
			ctx.R6 = Memory.Read32(__sp + 8, 1191724808u);
			ctx.R7 = Memory.Read32(__sp + 12, 1191724808u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 4);
			ctx.R13 = (uint)(popSp + 16);
			// pop {r1}
			var returnSp = ctx.R13;
			var __sp_1 = returnSp;
			// The return address goes into R1 so that the 0/1 result in R0 is kept.
			ctx.R1 = Memory.Read32(__sp_1, 0);
			ctx.R13 = (uint)(returnSp + 4);
			// bx r1
			var returnAddr = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(returnAddr, (returnAddr & 1) != 0);
			if ((returnAddr & ~(uint)1) != __debug_func_addr) {
				// A popped address inside this routine's own range raises an error instead of
				// jumping.
				if ((returnAddr & ~(uint)1) - 0x809_CBBE < 210u) throw Recomp.JumpError("TryAddItemWithText", 134859912u, returnAddr);
				Recomp.IndirectJump(ctx, returnAddr);
			}
		}

		/// <summary>
		/// R0 indexes a table of 4-byte entries at 135357372. The routine returns 1 in R0 when the
		/// entry can be added and 2 when it cannot. It uses the same tests as TryAddItemWithText
		/// but changes nothing.
		/// </summary>
		public static void CheckScriptItemSpace(RecompContext ctx)
		{
			var __debug_func_addr = ctx.R14 & ~1u;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 0, 2);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			// push {r14}
			var entrySp = ctx.R13;
			var __sp_gp = entrySp - 4;
			Memory.Write32(__sp_gp, ctx.R14);
			ctx.R13 = (uint)(entrySp - 4);
			// lsl r0, r0, #0x2
			ctx.R0 = ctx.R0 << 2;
			ctx.R1 = 135357372;
			ctx.R1 = ctx.R0 + ctx.R1;
			// ldrb r0, [r1]
			ctx.R0 = Memory.Read8(ctx.R1, 3507802388u);
			// cmp r0, #0x69
			var itemType = ctx.R0;
			var amountType = (uint)105;
			var cmpres_1 = itemType - amountType;
			ctx.N = (int)cmpres_1 < 0;
			ctx.Z = cmpres_1 == 0;
			ctx.C = itemType >= amountType;
			// A type byte of 105 checks the counter cap. Any other value checks the inventory slot
			// count instead.
			ctx.V = (int)((itemType ^ amountType) & (itemType ^ cmpres_1)) < 0;
			// bne L_CheckSlots
			if (ctx.Z != true) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_CheckSlots; }
			Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 2, 3, 2, 3);
			ctx.R0 = 33797216;
			ctx.R0 = Loads.Word(ctx.R0, 9568402u);
			// mov r2, #0x98
			ctx.R2 = 152;
			ctx.R2 = ctx.R2 << 2;
			ctx.R0 = (uint)(ctx.R0 + ctx.R2);
			// mov r2, #0x2
			ctx.R2 = 2;
			ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 406853696u);
			// Reads the same counter as TryAddItemWithText (608 bytes past the pointer at
			// 33797216) and adds the entry's signed halfword at offset 2.
			ctx.R0 = Loads.Word(ctx.R0, 1225017604u);
			// add r0, r0, r1
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R1 = 99999;
			var newAmount = ctx.R0;
			var maxAmount = ctx.R1;
			var cmpres_2 = newAmount - maxAmount;
			ctx.N = (int)cmpres_2 < 0;
			ctx.Z = cmpres_2 == 0;
			ctx.C = newAmount >= maxAmount;
			ctx.V = (int)((newAmount ^ maxAmount) & (newAmount ^ cmpres_2)) < 0;
			// ble L_HasSpace
			if (ctx.Z == true || ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_HasSpace; }
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// mov r0, #0x2
			var amountFull = 2u;
			ctx.N = (int)amountFull < 0;
			ctx.Z = amountFull == 0;
			ctx.R0 = amountFull;
			// b L_Return
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L_Return;
			// Same slot rule as the add path: up to 19 filled slots returns 1, and 20 or more
			// returns 2.
			L_CheckSlots:
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// bl GetNumberOfFilledInventorySlots
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x809_CCCD;
			Funcs.GetNumberOfFilledInventorySlots(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809CCCC)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// cmp r0, #0x13
			var filledSlots = ctx.R0;
			var maxSlots = (uint)19;
			var cmpres_3 = filledSlots - maxSlots;
			ctx.N = (int)cmpres_3 < 0;
			ctx.Z = cmpres_3 == 0;
			ctx.C = filledSlots >= maxSlots;
			ctx.V = (int)((filledSlots ^ maxSlots) & (filledSlots ^ cmpres_3)) < 0;
			// ble L_HasSpace
			if (ctx.Z == true || ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_HasSpace; }
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// mov r0, #0x2
			var slotsFull = 2u;
			ctx.N = (int)slotsFull < 0;
			ctx.Z = slotsFull == 0;
			ctx.R0 = slotsFull;
			// b L_Return
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L_Return;
			L_HasSpace:
			// mov r0, #0x1
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			var hasSpace = 1u;
			ctx.N = (int)hasSpace < 0;
			ctx.Z = hasSpace == 0;
			ctx.R0 = hasSpace;
			L_Return:
			// pop {r1}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			var popSp = ctx.R13;
			var __sp = popSp;
			// The pop into R1 keeps the 1 or 2 result in R0 for the caller.
			ctx.R1 = Memory.Read32(__sp, 0);
			ctx.R13 = (uint)(popSp + 4);
			// bx r1
			var returnAddr = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(returnAddr, (returnAddr & 1) != 0);
			if ((returnAddr & ~(uint)1) != __debug_func_addr) {
				if ((returnAddr & ~(uint)1) - 0x809_CC92 < 72u) throw Recomp.JumpError("CheckScriptItemSpace", 134859992u, returnAddr);
				Recomp.IndirectJump(ctx, returnAddr);
			}
		}
	}
}
