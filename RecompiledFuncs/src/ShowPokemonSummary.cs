/*
 * Runs a paged summary screen loop on an emulated ARM register context. It saves callee-saved
 * registers, builds a 0x110-byte stack frame and prepares a 0x60-byte window descriptor, then
 * repeatedly redraws the current page (R7, 0 to 3) and polls input until a confirm or cancel ends
 * the loop. Each outer pass redraws a page through SetMonSummaryInfo and ShowPokemonSummaryWindow;
 * the inner loop runs one frame per pass, drawing cursor and arrow sprites and testing button bits
 * in the halfwords at 0x020255F0+2 and +4 plus touch bytes in the block at 0x0202EE10. Page
 * changes, scrolls, confirm and cancel all jump to runFrame, which runs one frame step and then
 * either redraws or exits depending on R8. Each callee gets its return address in R14, and if an
 * unwind is in progress that cannot resume at that call site, the method returns at once.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
	public static partial class Original
	{
		public static void ShowPokemonSummary(RecompContext ctx)
		{
			// The return address comes from R14 with the low bit cleared, because that bit only
			// marks the instruction set; the epilogue compares the popped target against it to
			// decide whether this is a plain return.
			uint returnAddr = ctx.R14 & ~1U;
			// Entry fetch cost is charged first, then any scheduler event already due is serviced
			// before memory is touched; the same check repeats at the head of every loop, so
			// long-running loops still service events.
			Scheduler.Cycles += CPUTiming.ROMFetch(7, 3, 3, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			uint sp = ctx.R13;
			// Pushes R4–R7 and R14 as five words below the stack pointer, lowest register at the
			// lowest address. SequentialSaving is subtracted afterwards to account for the
			// back-to-back stores.
			uint addr = sp - 0x0014;
			Memory.Write32(addr, ctx.R4);
			Memory.Write32(addr + 0x04, ctx.R5);
			Memory.Write32(addr + 0x08, ctx.R6);
			Memory.Write32(addr + 0x0C, ctx.R7);
			Memory.Write32(addr + 0x10, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
			ctx.R13 = sp - 0x0014;
			// R8–R10 are not pushed directly. They are first copied into R5–R7, whose originals
			// are already saved, and then pushed as a second group of three words; the epilogue
			// reverses both steps.
			ctx.R7 = ctx.R10;
			ctx.R6 = ctx.R9;
			ctx.R5 = ctx.R8;
			sp = ctx.R13;
			addr = sp - 0x000C;
			Memory.Write32(addr, ctx.R5);
			Memory.Write32(addr + 0x04, ctx.R6);
			Memory.Write32(addr + 0x08, ctx.R7);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
			ctx.R13 = sp - 0x000C;
			// Reserves 0x110 bytes of locals. The layout used below: sp+0 holds a stack-passed
			// call argument; sp+4 a block for SetMonSummaryInfo; sp+0x44 the scroll-top halfword
			// (R9); sp+0x68 the block kept in R10; sp+0x98 the 0x60-byte descriptor; sp+0xF8 a
			// four-word page table; sp+0x108 the caller's R0; sp+0x10C a pointer to the table.
			ctx.R13 -= 0x0110;
			// The caller's R0 is saved because every call overwrites R0. It is reloaded from
			// sp+0x108 on each redraw as SetMonSummaryInfo's second argument.
			Memory.Write32(ctx.R13 + 0x0108, ctx.R0);
			ctx.R4 = ctx.R13 + 0x0098;
			uint bufferBase = ctx.R4;
			uint bufferOffset = 0;
			uint bufferStart = bufferBase + bufferOffset;
			// Adding zero can neither carry nor overflow, so C and V always end false here. The
			// flags are still written so ctx matches the result of the add.
			ctx.C = bufferStart < bufferBase;
			ctx.V = (int)((bufferBase ^ bufferStart) & (bufferOffset ^ bufferStart)) < 0;
			ctx.R0 = bufferStart;
			ctx.R1 = 0x00;
			// memset(sp+0x98, 0, 0x60) clears the whole descriptor first, so any field not written
			// below reads as zero.
			uint fillSize = 0x60;
			ctx.N = (int)fillSize < 0;
			ctx.Z = fillSize == 0;
			ctx.R2 = fillSize;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// R14 receives the resume address with the low bit set. After the call, TryResumeAt is
			// given the same address with that bit cleared.
			ctx.R14 = 0x08068087;
			Funcs.memset(ctx);
			// If an unwind passes through and cannot resume here, the method returns without
			// running the epilogue, leaving the pushed registers and frame in place.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08068086)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 10, 8, 9, 0);
			// Fills the descriptor at R4 = sp+0x98 as follows. Word 6 goes at +4. Halfwords 2, 2,
			// 0x12, 0x0E, 0x12 and 2 go at +8 through +0x12. Pointer 0x0202F308 goes at +0x14, and
			// word 3 at +0x1C, +0x34 and +0x4C. R1 (2) and R2 (0x12) are each reused for several
			// fields.
			ctx.R0 = 0x06;
			Memory.Write32(ctx.R4 + 0x04, ctx.R0);
			ctx.R1 = 0x02;
			Memory.Write16(ctx.R4 + 0x08, (ushort)ctx.R1);
			Memory.Write16(ctx.R4 + 0x0A, (ushort)ctx.R1);
			ctx.R2 = 0x12;
			Memory.Write16(ctx.R4 + 0x0C, (ushort)ctx.R2);
			ctx.R0 = 0x0E;
			Memory.Write16(ctx.R4 + 0x0E, (ushort)ctx.R0);
			Memory.Write16(ctx.R4 + 0x10, (ushort)ctx.R2);
			Memory.Write16(ctx.R4 + 0x12, (ushort)ctx.R1);
			ctx.R0 = 0x0202F308;
			Memory.Write32(ctx.R4 + 0x14, ctx.R0);
			ctx.R0 = 0x03;
			Memory.Write32(ctx.R4 + 0x1C, ctx.R0);
			Memory.Write32(ctx.R4 + 0x34, ctx.R0);
			Memory.Write32(ctx.R4 + 0x4C, ctx.R0);
			// R7 is the page index and is set to 0 only on entry. The outer loop never resets it,
			// so a redraw keeps the page chosen by the last left or right action.
			ctx.R7 = 0x00;
			ctx.R1 = ctx.R13 + 0x0044;
			Memory.Write16(ctx.R1, (ushort)ctx.R7);
			ctx.R0 = ctx.R13;
			ctx.R0 += 0x005A;
			Memory.Write16(ctx.R0, (ushort)ctx.R7);
			// Zeroes halfword +0x18 of the block at 0x0202EE10. That address stays in R6 for the
			// rest of the method.
			ctx.R0 = 0x0202EE10;
			Memory.Write16(ctx.R0 + 0x0018, (ushort)ctx.R7);
			// R9 keeps sp+0x44, the halfword later read as the scroll top. Adding 0xB4 gives
			// sp+0xF8 (0x44 + 0xB4 = 0xF8), the page table address that is stored at sp+0x10C.
			ctx.R9 = ctx.R1;
			ctx.R1 += 0x00B4;
			Memory.Write32(ctx.R13 + 0x010C, ctx.R1);
			ctx.R2 = ctx.R13 + 0x0068;
			ctx.R10 = ctx.R2;
			ctx.R6 = ctx.R0;
			while (true)
			{
				// Each outer pass redraws one page. It starts by clearing R8, the done flag that
				// runFrame tests.
				Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 9, 8, 11, 1);
				if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
				ctx.R3 = 0x00;
				ctx.R8 = ctx.R3;
				ctx.R1 = ctx.R13 + 0x00F8;
				// Copies 16 bytes from 0x08106E80 into the page table at sp+0xF8: three words by a
				// block load and store, then a fourth word separately. The table is recopied on
				// every redraw.
				ctx.R0 = 0x08106E80;
				uint src = ctx.R0;
				ctx.R2 = Memory.Read32(src, 0x68006800);
				ctx.R3 = Memory.Read32(src + 0x4, 0x68006800);
				ctx.R4 = Memory.Read32(src + 0x8, 0x68006800);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(src, 3);
				ctx.R0 = src + 0x0C;
				uint dest = ctx.R1;
				Memory.Write32(dest, ctx.R2);
				Memory.Write32(dest + 0x4, ctx.R3);
				Memory.Write32(dest + 0x8, ctx.R4);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(dest, 3);
				ctx.R1 = dest + 0x0C;
				ctx.R0 = Loads.Word(ctx.R0, 0x49374937);
				Memory.Write32(ctx.R1, ctx.R0);
				// Writes four bytes at 0x0202F308, the same address stored in the descriptor at
				// +0x14: 4, the current page R7, 0x0A and 0.
				ctx.R1 = 0x0202F308;
				ctx.R2 = 0x04;
				Memory.Write8(ctx.R1, (byte)ctx.R2);
				Memory.Write8(ctx.R1 + 0x01, (byte)ctx.R7);
				ctx.R0 = 0x0A;
				Memory.Write8(ctx.R1 + 0x02, (byte)ctx.R0);
				ctx.R4 = ctx.R8;
				Memory.Write8(ctx.R1 + 0x03, (byte)ctx.R4);
				// Resets fields of the R6 block. +0x1E gets the page and +0x20 gets 4. +0x18,
				// +0x1A, +0x1C, +0x04 and +0x14 and the word at +0 get 0, and +0x06 gets 0x10.
				Memory.Write16(ctx.R6 + 0x1E, (ushort)ctx.R7);
				Memory.Write16(ctx.R6 + 0x20, (ushort)ctx.R2);
				ctx.R0 = ctx.R8;
				Memory.Write16(ctx.R6 + 0x1A, (ushort)ctx.R0);
				Memory.Write16(ctx.R6 + 0x18, (ushort)ctx.R0);
				Memory.Write16(ctx.R6 + 0x1C, (ushort)ctx.R0);
				Memory.Write16(ctx.R6 + 0x04, (ushort)ctx.R0);
				ctx.R0 = 0x10;
				Memory.Write16(ctx.R6 + 0x06, (ushort)ctx.R0);
				ctx.R1 = ctx.R8;
				Memory.Write16(ctx.R6 + 0x14, (ushort)ctx.R1);
				ctx.R2 = ctx.R8;
				Memory.Write32(ctx.R6, ctx.R2);
				ctx.R0 = ctx.R6;
				uint menuBase = ctx.R0;
				uint menuOffset = 0x28;
				// ResetTouchScreenMenuInput is passed R6+0x28 in R0. The flags computed for this
				// add are overwritten by the later steps.
				uint menuInput = menuBase + menuOffset;
				ctx.N = (int)menuInput < 0;
				ctx.Z = menuInput == 0;
				ctx.C = menuInput < menuBase;
				ctx.V = (int)((menuBase ^ menuInput) & (menuOffset ^ menuInput)) < 0;
				ctx.R0 = menuInput;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08068107;
				Funcs.ResetTouchScreenMenuInput(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08068106)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				// DungeonShowWindows receives the descriptor at sp+0x98 and 1 in R1.
				ctx.R0 = ctx.R13 + 0x0098;
				uint showFlag = 0x01;
				ctx.N = (int)showFlag < 0;
				ctx.Z = showFlag == 0;
				ctx.R1 = showFlag;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0806810F;
				Funcs.DungeonShowWindows(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806810E)) return;
				Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 2, 4, 2, 3);
				// Loads a pointer from 0x0203B418 and reads the byte at offset 0x65A from it into
				// R2. That byte, with R0 = sp+4 and R1 = the saved caller argument, forms the
				// three arguments of SetMonSummaryInfo.
				ctx.R0 = 0x0203B418;
				ctx.R0 = Loads.Word(ctx.R0, 0x18C018C0);
				ctx.R3 = 0x65A;
				uint op1 = ctx.R0;
				uint op2 = ctx.R3;
				uint signResultPre = op1 + op2;
				ctx.N = (int)signResultPre < 0;
				ctx.Z = signResultPre == 0;
				ctx.C = signResultPre < op1;
				ctx.V = (int)((op1 ^ signResultPre) & (op2 ^ signResultPre)) < 0;
				ctx.R0 = signResultPre;
				ctx.R2 = Memory.Read8(ctx.R0, 0x99429942);
				ctx.R0 = ctx.R13 + 0x04;
				ctx.R1 = Loads.Word(ctx.R13 + 0x108, 0xFF00FF00);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08068121;
				Funcs.SetMonSummaryInfo(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08068120)) return;
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 2, 0, 1);
				// R4 = R7 * 4 is the byte offset of the current page's entry in the four-word
				// table; for example, page 2 gives offset 8, the entry at sp+0x100. The inner loop
				// uses this R4 for both table lookups without recomputing it.
				ctx.R4 = ctx.R7 << 0x02;
				ctx.R0 = ctx.R13;
				ctx.R0 = ctx.R0 + ctx.R4;
				ctx.R0 = ctx.R0 + 0x00F8;
				// Sets up ShowPokemonSummaryWindow: the page's table entry in R0, the page in R1,
				// sp+4 in R2 and R10's block in R3. R8 (0 at this point) is stored at [sp] as a
				// fifth, stack-passed argument.
				ctx.R0 = Loads.Word(ctx.R0, 0x91009100);
				ctx.R1 = ctx.R8;
				Memory.Write32(ctx.R13, ctx.R1);
				uint pageIndex = ctx.R7;
				uint pageOffset = 0;
				uint pageArg = pageIndex + pageOffset;
				ctx.N = (int)pageArg < 0;
				ctx.Z = pageArg == 0;
				ctx.C = pageArg < pageIndex;
				ctx.V = (int)((pageIndex ^ pageArg) & (pageOffset ^ pageArg)) < 0;
				ctx.R1 = pageArg;
				ctx.R2 = ctx.R13 + 0x04;
				ctx.R3 = ctx.R10;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08068139;
				Funcs.ShowPokemonSummaryWindow(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08068138)) return;
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 4, 0, 3);
				// Places the cursor from two signed halfwords at 0x02027370. X = (h0 + 15) * 8 is
				// stored at R6+0x0C and Y = (h1 + 1) * 8 − 2 at R6+0x0E. For example, h0 = 2 and
				// h1 = 3 give X = 136 and Y = 30.
				ctx.R1 = 0x02027370;
				ctx.R2 = 0x00;
				ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x00C000C0);
				ctx.R0 += 0x0F;
				ctx.R0 = ctx.R0 << 0x03;
				Memory.Write16(ctx.R6 + 0x0C, (ushort)ctx.R0);
				ctx.R3 = 0x02;
				ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0x00C000C0);
				ctx.R0 += 0x01;
				ctx.R0 = ctx.R0 << 0x03;
				uint result = ctx.R0;
				uint rowAdjust = 0x02;
				uint rowPos = result - rowAdjust;
				ctx.N = (int)rowPos < 0;
				ctx.Z = rowPos == 0;
				ctx.C = result >= rowAdjust;
				ctx.V = (int)((result ^ rowAdjust) & (result ^ rowPos)) < 0;
				ctx.R0 = rowPos;
				Memory.Write16(ctx.R6 + 0x0E, (ushort)ctx.R0);
				// The inner loop runs one pass per frame while the page stays the same. It leaves
				// by break to the cancel sound, restarts by continue when the check at checkMenu
				// returns a nonzero byte, or jumps to runFrame after a page change, scroll or
				// confirm.
				while (true)
				{
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
					if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
					ctx.R0 = 0x0202EE10;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x08068157;
					Funcs.AddMenuCursorSprite(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08068156)) return;
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
					// Reloads the table pointer from sp+0x10C and reads this page's entry. Only an
					// entry equal to 4 enables the scroll arrows here and scrolling later.
					ctx.R1 = Loads.Word(ctx.R13 + 0x10C, 0x68006800);
					ctx.R0 = ctx.R1 + ctx.R4;
					ctx.R0 = Loads.Word(ctx.R0, 0xD10CD10C);
					uint pageKind = ctx.R0;
					uint scrollKind = 0x04;
					uint pageKindDiff = pageKind - scrollKind;
					ctx.Z = pageKindDiff == 0;
					ctx.C = pageKind >= scrollKind;
					ctx.V = (int)((pageKind ^ scrollKind) & (pageKind ^ pageKindDiff)) < 0;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
						ctx.R2 = ctx.R10;
						// A nonzero byte at R10+8 shows the down arrow, and a nonzero signed
						// scroll-top halfword at R9 shows the up arrow; both can appear in the
						// same frame.
						ctx.R0 = Memory.Read8(ctx.R2 + 0x08, 0xD001D001);
						uint moreBelow = ctx.R0;
						uint noneBelow = 0;
						uint moreBelowDiff = moreBelow - noneBelow;
						ctx.N = (int)moreBelowDiff < 0;
						ctx.Z = moreBelowDiff == 0;
						ctx.C = moreBelow >= noneBelow;
						ctx.V = (int)((moreBelow ^ noneBelow) & (moreBelow ^ moreBelowDiff)) < 0;
						if (ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 0x0806816D;
							Funcs.ShowDownArrowSprite_080684C4(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806816C)) return;
						}
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
						ctx.R3 = ctx.R9;
						ctx.R1 = 0x00;
						ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 0xD001D001);
						uint scrollTop = ctx.R0;
						uint topRow = 0;
						uint scrollTopDiff = scrollTop - topRow;
						ctx.N = (int)scrollTopDiff < 0;
						ctx.Z = scrollTopDiff == 0;
						ctx.C = scrollTop >= topRow;
						ctx.V = (int)((scrollTop ^ topRow) & (scrollTop ^ scrollTopDiff)) < 0;
						if (ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 0x0806817B;
							Funcs.ShowUpArrowSprite_08068344(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806817A)) return;
						}
					}
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
					uint arrowArg = 0x00;
					ctx.N = (int)arrowArg < 0;
					ctx.Z = arrowArg == 0;
					ctx.R0 = arrowArg;
					// GetTouchScreenArrowPress(0, 0x08106DA4) returns a code that is kept in R5.
					// The scroll checks below treat code 2 like the down bit and code 1 like the
					// up bit.
					ctx.R1 = 0x08106DA4;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x08068183;
					Funcs.GetTouchScreenArrowPress(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08068182)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					uint arrowPress = ctx.R0;
					uint arrowOffset = 0;
					uint arrowResult = arrowPress + arrowOffset;
					ctx.C = arrowResult < arrowPress;
					ctx.V = (int)((arrowPress ^ arrowResult) & (arrowOffset ^ arrowResult)) < 0;
					ctx.R5 = arrowResult;
					uint frameArg = 0x1C;
					ctx.N = (int)frameArg < 0;
					ctx.Z = frameArg == 0;
					ctx.R0 = frameArg;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x0806818B;
					Funcs.DungeonRunFrameActions(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806818A)) return;
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
					// R1 holds the halfword at 0x020255F0+2 and R3 holds 0x020255F0. Neither is
					// reloaded on the path to checkLeft and checkScroll, which rely on both.
					ctx.R3 = 0x020255F0;
					ctx.R1 = Loads.Halfword(ctx.R3 + 0x02, 0x40084008);
					ctx.R0 = 0x10;
					// Next page fires when bit 0x10 is set or, failing that, when the byte at
					// 0x0202EE10+0x2B is nonzero; only when both are zero does control reach
					// checkLeft. R2 is loaded only on that fallback path, and checkLeft and
					// checkCancel read it because they are reached only through such a path.
					ctx.R0 = ctx.R0 & ctx.R1;
					uint rightBits = ctx.R0;
					uint rightNone = 0;
					uint rightDiff = rightBits - rightNone;
					ctx.Z = rightDiff == 0;
					ctx.C = rightBits >= rightNone;
					ctx.V = (int)((rightBits ^ rightNone) & (rightBits ^ rightDiff)) < 0;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
						ctx.R2 = 0x0202EE10;
						ctx.R0 = ctx.R2;
						ctx.R0 += 0x2B;
						ctx.R0 = Memory.Read8(ctx.R0, 0xD018D018);
						uint rightTouched = ctx.R0;
						uint rightUntouched = 0;
						uint rightTouchedDiff = rightTouched - rightUntouched;
						ctx.Z = rightTouchedDiff == 0;
						ctx.C = rightTouched >= rightUntouched;
						ctx.V = (int)((rightTouched ^ rightUntouched) & (rightTouched ^ rightTouchedDiff)) < 0;
						if (ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto checkLeft;
						}
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					uint nextSoundArg = 0x00;
					ctx.N = (int)nextSoundArg < 0;
					ctx.Z = nextSoundArg == 0;
					ctx.R0 = nextSoundArg;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x080681A9;
					Funcs.PlayDungeonCursorSE(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080681A8)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					// Next page: R7 + 1 wraps from 4 back to 0, so pages cycle 0→1→2→3→0. Both
					// outcomes go to runFrame with R8 still 0, which re-enters the outer loop and
					// redraws the page.
					ctx.R7 = ctx.R7 + 0x01;
					uint nextPage = ctx.R7;
					uint pageLimit = 0x04;
					uint nextPageDiff = nextPage - pageLimit;
					ctx.Z = nextPageDiff == 0;
					ctx.C = nextPage >= pageLimit;
					ctx.V = (int)((nextPage ^ pageLimit) & (nextPage ^ nextPageDiff)) < 0;
					if (ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						goto runFrame;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					ctx.R7 = 0x00;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto runFrame;
				checkLeft:
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					// Mirrors the next-page test with bit 0x20 and the byte at +0x2C. If neither
					// is set, control moves on to checkScroll.
					ctx.R0 = 0x20;
					ctx.R0 = ctx.R0 & ctx.R1;
					uint leftBits = ctx.R0;
					uint leftNone = 0;
					uint leftDiff = leftBits - leftNone;
					ctx.Z = leftDiff == 0;
					ctx.C = leftBits >= leftNone;
					ctx.V = (int)((leftBits ^ leftNone) & (leftBits ^ leftDiff)) < 0;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
						ctx.R0 = ctx.R2;
						ctx.R0 += 0x2C;
						ctx.R0 = Memory.Read8(ctx.R0, 0xD009D009);
						uint leftTouched = ctx.R0;
						uint leftUntouched = 0;
						uint leftTouchedDiff = leftTouched - leftUntouched;
						ctx.Z = leftTouchedDiff == 0;
						ctx.C = leftTouched >= leftUntouched;
						ctx.V = (int)((leftTouched ^ leftUntouched) & (leftTouched ^ leftTouchedDiff)) < 0;
						if (ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto checkScroll;
						}
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					uint prevSoundArg = 0x00;
					ctx.N = (int)prevSoundArg < 0;
					ctx.Z = prevSoundArg == 0;
					ctx.R0 = prevSoundArg;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x080681ED;
					Funcs.PlayDungeonCursorSE(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080681EC)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
					// Previous page: R7 − 1 is compared with 0 − 1 (0xFFFFFFFF). Stepping back
					// from page 0 therefore sets page 3, and pages cycle 0→3→2→1→0.
					ctx.R7 = ctx.R7 - 0x01;
					ctx.R0 = 0x01;
					ctx.R0 = 0x00 - ctx.R0;
					uint prevPage = ctx.R7;
					uint beforeFirst = ctx.R0;
					uint prevPageDiff = prevPage - beforeFirst;
					ctx.Z = prevPageDiff == 0;
					ctx.C = prevPage >= beforeFirst;
					ctx.V = (int)((prevPage ^ beforeFirst) & (prevPage ^ prevPageDiff)) < 0;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						goto runFrame;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					ctx.R7 = 0x03;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto runFrame;
				checkScroll:
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
					// Scrolling is only considered on a page whose table entry is 4. On any other
					// page, control falls straight through to checkMenu.
					ctx.R2 = Loads.Word(ctx.R13 + 0x10C, 0x68006800);
					ctx.R0 = ctx.R2 + ctx.R4;
					ctx.R0 = Loads.Word(ctx.R0, 0xD147D147);
					uint listKind = ctx.R0;
					uint listScrollKind = 0x04;
					uint listKindDiff = listKind - listScrollKind;
					ctx.N = (int)listKindDiff < 0;
					ctx.Z = listKindDiff == 0;
					ctx.C = listKind >= listScrollKind;
					ctx.V = (int)((listKind ^ listScrollKind) & (listKind ^ listKindDiff)) < 0;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
						// Scroll down is requested by bit 0x80 of the halfword at 0x020255F0+4 or
						// by arrow code 2 in R5. With neither, control goes to checkScrollUp.
						ctx.R1 = Loads.Halfword(ctx.R3 + 0x04, 0x40084008);
						ctx.R0 = 0x80;
						ctx.R0 = ctx.R0 & ctx.R1;
						uint downBits = ctx.R0;
						ctx.Z = downBits == 0;
						if (!ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							uint downArrowDiff = ctx.R5 - 0x02;
							ctx.Z = downArrowDiff == 0;
							if (!ctx.Z)
							{
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								goto checkScrollUp;
							}
						}
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
						ctx.R3 = ctx.R10;
						// The down scroll runs only when the byte at R10+8 is nonzero. Otherwise
						// control falls through to checkScrollUp, so both directions can be tested
						// in one frame.
						ctx.R0 = Memory.Read8(ctx.R3 + 0x08, 0xD016D016);
						uint canScrollDown = ctx.R0;
						uint cannotScrollDown = 0;
						uint canScrollDownDiff = canScrollDown - cannotScrollDown;
						ctx.Z = canScrollDownDiff == 0;
						ctx.C = canScrollDown >= cannotScrollDown;
						ctx.V = (int)((canScrollDown ^ cannotScrollDown) & (canScrollDown ^ canScrollDownDiff)) < 0;
						if (ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							uint downSoundArg = 0x00;
							ctx.N = (int)downSoundArg < 0;
							ctx.Z = downSoundArg == 0;
							ctx.R0 = downSoundArg;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 0x08068221;
							Funcs.PlayDungeonCursorSE(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08068220)) return;
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
							// Runs six steps: R4 counts from 5 and the loop breaks when N ≠ V,
							// which happens once the decrement makes R4 negative (−1). Each step
							// calls the function pointer stored at 0x0203B080 with R0 = 0 through
							// _call_via_r1, then runs one DungeonRunFrameActions(0x1C) step.
							ctx.R5 = 0x0203B080;
							ctx.R4 = 0x05;
							while (true)
							{
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
								if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
								ctx.R1 = Loads.Word(ctx.R5, 0xF048F048);
								uint downCallArg = 0x00;
								ctx.N = (int)downCallArg < 0;
								ctx.Z = downCallArg == 0;
								ctx.R0 = downCallArg;
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								ctx.R14 = 0x0806822D;
								Funcs._call_via_r1(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806822C)) return;
								Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
								uint downFrameArg = 0x1C;
								ctx.N = (int)downFrameArg < 0;
								ctx.Z = downFrameArg == 0;
								ctx.R0 = downFrameArg;
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								ctx.R14 = 0x08068233;
								Funcs.DungeonRunFrameActions(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08068232)) return;
								Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
								ctx.R4 = ctx.R4 - 0x01;
								uint downStepsLeft = ctx.R4;
								uint downStepsEnd = 0;
								uint downStepsDiff = downStepsLeft - downStepsEnd;
								ctx.N = (int)downStepsDiff < 0;
								ctx.C = downStepsLeft >= downStepsEnd;
								ctx.V = (int)((downStepsLeft ^ downStepsEnd) & (downStepsLeft ^ downStepsDiff)) < 0;
								if (ctx.N != ctx.V) break;
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
							ctx.R4 = ctx.R9;
							// The scroll top at R9 is then incremented and stored back as a
							// halfword, and runFrame redraws the page with the new top.
							ctx.R0 = Loads.Halfword(ctx.R4, 0x80208020);
							uint topBefore = ctx.R0;
							uint scrollStep = 0x01;
							uint topAfter = topBefore + scrollStep;
							ctx.C = topAfter < topBefore;
							ctx.V = (int)((topBefore ^ topAfter) & (scrollStep ^ topAfter)) < 0;
							ctx.R0 = topAfter;
							Memory.Write16(ctx.R4, (ushort)ctx.R0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto runFrame;
						}
					checkScrollUp:
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
						ctx.R0 = 0x020255F0;
						// Scroll up mirrors scroll down: it is triggered by bit 0x40 or arrow code
						// 1 and uses the function pointer at 0x0203B084. It runs only when the
						// signed scroll top is nonzero, so a top of 0 is never decremented.
						ctx.R1 = Loads.Halfword(ctx.R0 + 0x04, 0x40084008);
						ctx.R0 = 0x40;
						ctx.R0 = ctx.R0 & ctx.R1;
						uint upBits = ctx.R0;
						ctx.Z = upBits == 0;
						if (!ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							uint upArrow = ctx.R5;
							uint upArrowKind = 0x01;
							uint upArrowDiff = upArrow - upArrowKind;
							ctx.N = (int)upArrowDiff < 0;
							ctx.Z = upArrowDiff == 0;
							ctx.C = upArrow >= upArrowKind;
							ctx.V = (int)((upArrow ^ upArrowKind) & (upArrow ^ upArrowDiff)) < 0;
							if (!ctx.Z)
							{
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								goto checkMenu;
							}
						}
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
						ctx.R1 = ctx.R9;
						ctx.R2 = 0x00;
						ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0xD018D018);
						uint currentTop = ctx.R0;
						uint firstRow = 0;
						uint currentTopDiff = currentTop - firstRow;
						ctx.N = (int)currentTopDiff < 0;
						ctx.Z = currentTopDiff == 0;
						ctx.C = currentTop >= firstRow;
						ctx.V = (int)((currentTop ^ firstRow) & (currentTop ^ currentTopDiff)) < 0;
						if (ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							uint upSoundArg = 0x00;
							ctx.N = (int)upSoundArg < 0;
							ctx.Z = upSoundArg == 0;
							ctx.R0 = upSoundArg;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 0x08068269;
							Funcs.PlayDungeonCursorSE(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08068268)) return;
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
							ctx.R5 = 0x0203B084;
							ctx.R4 = 0x05;
							while (true)
							{
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
								if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
								ctx.R1 = Loads.Word(ctx.R5, 0xF048F048);
								uint upCallArg = 0x00;
								ctx.N = (int)upCallArg < 0;
								ctx.Z = upCallArg == 0;
								ctx.R0 = upCallArg;
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								ctx.R14 = 0x08068275;
								Funcs._call_via_r1(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08068274)) return;
								Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
								uint upFrameArg = 0x1C;
								ctx.N = (int)upFrameArg < 0;
								ctx.Z = upFrameArg == 0;
								ctx.R0 = upFrameArg;
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								ctx.R14 = 0x0806827B;
								Funcs.DungeonRunFrameActions(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806827A)) return;
								Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
								ctx.R4 = ctx.R4 - 0x01;
								uint upStepsLeft = ctx.R4;
								uint upStepsEnd = 0;
								uint upStepsDiff = upStepsLeft - upStepsEnd;
								ctx.N = (int)upStepsDiff < 0;
								ctx.C = upStepsLeft >= upStepsEnd;
								ctx.V = (int)((upStepsLeft ^ upStepsEnd) & (upStepsLeft ^ upStepsDiff)) < 0;
								if (ctx.N != ctx.V) break;
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
							ctx.R3 = ctx.R9;
							// The decremented top is written back as a halfword before the redraw;
							// with neither up input, control goes to checkMenu.
							ctx.R0 = Loads.Halfword(ctx.R3, 0x80188018);
							uint upTopBefore = ctx.R0;
							uint upScrollStep = 0x01;
							uint upTopAfter = upTopBefore - upScrollStep;
							ctx.C = upTopBefore >= upScrollStep;
							ctx.V = (int)((upTopBefore ^ upScrollStep) & (upTopBefore ^ upTopAfter)) < 0;
							ctx.R0 = upTopAfter;
							Memory.Write16(ctx.R3, (ushort)ctx.R0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto runFrame;
						}
					}
				checkMenu:
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x08068299;
					// Only the low byte of sub_80048C8's result is tested, via a shift left by 24.
					// A nonzero byte restarts the inner loop at once, skipping the confirm and
					// cancel tests for that frame.
					Funcs.sub_80048C8(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08068298)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R0 = ctx.R0 << 0x18;
					uint busyFlag = ctx.R0;
					uint notBusy = 0;
					uint busyDiff = busyFlag - notBusy;
					ctx.N = (int)busyDiff < 0;
					ctx.Z = busyDiff == 0;
					ctx.C = busyFlag >= notBusy;
					ctx.V = (int)((busyFlag ^ notBusy) & (busyFlag ^ busyDiff)) < 0;
					if (ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						continue;
					}
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
					ctx.R0 = 0x020255F0;
					// Confirm is bit 0x01 of the halfword at 0x020255F0+2 or the byte at
					// 0x0202EE10+0x29. Either one plays the confirmation sound and sets R8 = 1, so
					// runFrame leaves the outer loop.
					ctx.R1 = Loads.Halfword(ctx.R0 + 0x02, 0x40084008);
					ctx.R0 = 0x01;
					ctx.R0 = ctx.R0 & ctx.R1;
					uint confirmBits = ctx.R0;
					uint confirmNone = 0;
					uint confirmDiff = confirmBits - confirmNone;
					ctx.N = (int)confirmDiff < 0;
					ctx.Z = confirmDiff == 0;
					ctx.C = confirmBits >= confirmNone;
					ctx.V = (int)((confirmBits ^ confirmNone) & (confirmBits ^ confirmDiff)) < 0;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
						ctx.R2 = 0x0202EE10;
						ctx.R0 = ctx.R2;
						ctx.R0 += 0x29;
						ctx.R0 = Memory.Read8(ctx.R0, 0xD009D009);
						uint confirmTouched = ctx.R0;
						uint confirmUntouched = 0;
						uint confirmTouchedDiff = confirmTouched - confirmUntouched;
						ctx.N = (int)confirmTouchedDiff < 0;
						ctx.Z = confirmTouchedDiff == 0;
						ctx.C = confirmTouched >= confirmUntouched;
						ctx.V = (int)((confirmTouched ^ confirmUntouched) & (confirmTouched ^ confirmTouchedDiff)) < 0;
						if (ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto checkCancel;
						}
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x080682BD;
					Funcs.PlayDungeonConfirmationSE(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080682BC)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R4 = 0x01;
					ctx.R8 = ctx.R4;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto runFrame;
				checkCancel:
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					// Cancel is bit 0x02 of the same halfword, still in R1, or the byte at +0x2A.
					// Either one breaks out of the inner loop to the cancel sound below. With no
					// input at all, the inner loop runs another frame.
					ctx.R0 = 0x02;
					ctx.R0 = ctx.R0 & ctx.R1;
					uint cancelBits = ctx.R0;
					uint cancelNone = 0;
					uint cancelDiff = cancelBits - cancelNone;
					ctx.N = (int)cancelDiff < 0;
					ctx.Z = cancelDiff == 0;
					ctx.C = cancelBits >= cancelNone;
					ctx.V = (int)((cancelBits ^ cancelNone) & (cancelBits ^ cancelDiff)) < 0;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						break;
					}
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
					ctx.R0 = ctx.R2;
					ctx.R0 += 0x2A;
					ctx.R0 = Memory.Read8(ctx.R0, 0xD100D100);
					uint cancelTouched = ctx.R0;
					uint cancelUntouched = 0;
					uint cancelTouchedDiff = cancelTouched - cancelUntouched;
					ctx.N = (int)cancelTouchedDiff < 0;
					ctx.Z = cancelTouchedDiff == 0;
					ctx.C = cancelTouched >= cancelUntouched;
					ctx.V = (int)((cancelTouched ^ cancelUntouched) & (cancelTouched ^ cancelTouchedDiff)) < 0;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						break;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x080682E5;
				Funcs.PlayDungeonCancelSE(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080682E4)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				// Cancel leaves the same value in R8 as confirm, so runFrame treats the two alike.
				ctx.R0 = 0x01;
				ctx.R8 = ctx.R0;
			runFrame:
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				uint closeFrameArg = 0x37;
				ctx.N = (int)closeFrameArg < 0;
				ctx.Z = closeFrameArg == 0;
				ctx.R0 = closeFrameArg;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x080682EF;
				Funcs.DungeonRunFrameActions(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080682EE)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R1 = ctx.R8;
				uint doneFlag = ctx.R1;
				uint notDone = 0;
				uint doneDiff = doneFlag - notDone;
				ctx.Z = doneDiff == 0;
				ctx.C = doneFlag >= notDone;
				ctx.V = (int)((doneFlag ^ notDone) & (doneFlag ^ doneDiff)) < 0;
				if (!ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					break;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			// After the loop ends, sub_803EAF0 is called with R0 = 0 and R1 = 0.
			ctx.R0 = 0x00;
			uint finalVal = 0x00;
			ctx.N = (int)finalVal < 0;
			ctx.Z = finalVal == 0;
			ctx.R1 = finalVal;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x080682FF;
			Funcs.sub_803EAF0(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080682FE)) return;
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
			// The epilogue reverses the prologue. It drops the 0x110-byte frame, pops three words
			// into R3–R5 and moves them to R8–R10, pops R4–R7, then pops the saved R14 value into
			// R0 as the return target.
			ctx.R13 = ctx.R13 + 0x0110;
			sp = ctx.R13;
			addr = sp;
			ctx.R3 = Memory.Read32(addr, 0x46A146A1);
			ctx.R4 = Memory.Read32(addr + 0x04, 0x46A146A1);
			ctx.R5 = Memory.Read32(addr + 0x08, 0x46A146A1);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
			ctx.R13 = sp + 0x0C;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			ctx.R10 = ctx.R5;
			sp = ctx.R13;
			addr = sp;
			ctx.R4 = Memory.Read32(addr, 0x47004700);
			ctx.R5 = Memory.Read32(addr + 0x04, 0x47004700);
			ctx.R6 = Memory.Read32(addr + 0x08, 0x47004700);
			ctx.R7 = Memory.Read32(addr + 0x0C, 0x47004700);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
			ctx.R13 = sp + 0x10;
			sp = ctx.R13;
			addr = sp;
			ctx.R0 = Memory.Read32(addr, 0x00000000);
			ctx.R13 = sp + 0x04;
			uint target = ctx.R0;
			// A target equal to the entry R14 (low bit ignored) is a plain return. Any other
			// target lying within the 0x2A0 bytes from 0x0806806E raises JumpError; a target
			// outside that range is passed to IndirectJump.
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
			if ((target & ~1U) != returnAddr) { if ((target & ~1U) - 0x0806806E < 0x2A0) throw Recomp.JumpError("ShowPokemonSummary", 0x0806830C, target); Recomp.IndirectJump(ctx, target); }
		}
	}
}
