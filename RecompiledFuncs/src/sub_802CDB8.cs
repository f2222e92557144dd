/*
 * Four recompiled Thumb routines share one RecompContext for registers and flags. Each adds fetch,
 * multiply and jump costs to Scheduler.Cycles as it goes, and each checks for due events on entry.
 * sub_802CDD4 allocates a 160-byte block on first use and keeps its pointer in the word at
 * 0x0203B2F4. It stores its argument at offset 52 and fills the matching 24-byte slot that starts
 * at offset 60, then sets up windows and a menu over the block. sub_802CE5C and sub_802CEBC read
 * that same pointer without checking it for zero: the first turns input into a result code from 0
 * to 3, and the second turns block fields into a byte. After every call, a routine returns at once
 * when an unwind cannot resume at that call's return address.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;
public static partial class Funcs
{
	public static partial class Original
	{
		/// <summary>
		/// Calls sub_802DEE0. Only when the returned R0 is 2 or 3 does it go on to call sub_802DF24
		/// and then SetJobListState with R0 = 1.
		/// </summary>
		public static void sub_802CDB8(RecompContext ctx) {
			// Bit 0 is cleared so that the exit check compares addresses without the Thumb-state
			// bit.
			var __savedReturnAddress = (uint)(ctx.R14 & 0xFFFFFFFE);
			Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			{
				// Pushes LR: it writes the word just below R13 first and then moves R13 down to
				// cover it.
				uint __addressFull = (uint)(ctx.R13);
				Memory.Write32(__addressFull - 4, ctx.R14);
			}
			ctx.R13 -= 4;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// The return address is given with bit 0 set to mark Thumb state. TryResumeAt below
			// uses the same address with bit 0 clear.
			ctx.R14 = 0x0802CDBF;
			Funcs.sub_802DEE0(ctx);
			// If the callee left an unwind in progress that cannot resume here, the rest of this
			// routine is abandoned.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CDBE)) { return; }

			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			{
			// Compares R0 with 1. C means no borrow, that is, R0 >= 1 as an unsigned value.
			var __lhs = (uint)(ctx.R0);
			var __rhs = (uint)(1);
			var __result = unchecked(__lhs - __rhs);
			ctx.N = ((int)(__result) < 0);
			ctx.Z = (__result == 0);
			ctx.C = (__lhs >= __rhs);
			ctx.V = (((__lhs ^ __rhs) & (__lhs ^ __result) & 0x80000000) != 0);
			}
			// !C || Z is unsigned lower-or-same, so R0 <= 1 skips the work. For R0 = 0, C is
			// false; for R0 = 1, Z is set.
			if (!ctx.C || ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
				var __lhs = (uint)(ctx.R0);
				var __rhs = (uint)(3);
				var __result = unchecked(__lhs - __rhs);
				ctx.N = ((int)(__result) < 0);
				ctx.Z = (__result == 0);
				ctx.C = (__lhs >= __rhs);
				ctx.V = (((__lhs ^ __rhs) & (__lhs ^ __result) & 0x80000000) != 0);
				}
				// C && !Z means R0 > 3 unsigned, so only 2 and 3 reach the else branch. For
				// example, R0 = 5 skips, and R0 = 3 sets Z and does the work.
				if (ctx.C && !ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x0802CDCB;
					Funcs.sub_802DF24(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CDCA)) { return; }

					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					{
					var __result = (uint)(1);
					ctx.N = ((int)(__result) < 0);
					ctx.Z = (__result == 0);
					ctx.R0 = __result;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x0802CDD1;
					Funcs.SetJobListState(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CDD0)) { return; }

				}
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			{
				uint __addressFull = (uint)(ctx.R13);
				// The saved LR is popped into R0, so on exit R0 holds the return address and no
				// computed value.
				var __result = (uint)(Memory.Read32(__addressFull, 3044062576u));
				ctx.R0 = __result;
			}
			ctx.R13 += 4;
			var __savedJumpAddress = (uint)(ctx.R0);
			Scheduler.Cycles += CPUTiming.JumpCycles(__savedJumpAddress,
				(__savedJumpAddress & 1) == 1);
			// When the popped address matches the one saved on entry, the plain C# return is used.
			// An address inside this routine's own range throws, because the body cannot be
			// entered midway. Any other address goes through IndirectJump.
			if ((__savedJumpAddress & 0xFFFFFFFE) != __savedReturnAddress) {
				if ((__savedJumpAddress & 0xFFFFFFFE) >= 0x0802CDBA &&
				    (__savedJumpAddress & 0xFFFFFFFE) < 0x0802CDD4) {
					throw Recomp.JumpError(nameof(sub_802CDB8), 0x0802CDD2, __savedJumpAddress);
				}
				Recomp.IndirectJump(ctx, __savedJumpAddress);
			};
		}

		/// <summary>
		/// Takes an index in R0 and returns 1 in R0. It keeps R4 = address of the pointer slot and
		/// R5 = index across all of its calls.
		/// </summary>
		public static void sub_802CDD4(RecompContext ctx) {
			var __savedReturnAddress = (uint)(ctx.R14 & 0xFFFFFFFE);
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			// Four consecutive words are stored, and SequentialSaving takes back part of their
			// cost.
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 16, 4);
			ctx.R13 -= 16;
			Memory.Write32((uint)(ctx.R13 + 0), (uint)(ctx.R4));
			Memory.Write32((uint)(ctx.R13 + 4), (uint)(ctx.R5));
			Memory.Write32((uint)(ctx.R13 + 8), (uint)(ctx.R6));
			// R4, R5, R6 and LR are saved in ascending order. The exit path reads them back from
			// offsets 0, 4, 8 and 12.
			Memory.Write32((uint)(ctx.R13 + 12), (uint)(ctx.R14));
			// R5 holds the argument. Its caller's value was saved above, so the argument is still
			// there after the calls below.
			ctx.R5 = (uint)(ctx.R0);
			ctx.R4 = 0x0203B2F4;
			ctx.R0 = Loads.Word(ctx.R4, 3506753796u);
			{
			var __lhs = (uint)(ctx.R0);
			var __rhs = (uint)(0);
			var __result = unchecked(__lhs - __rhs);
			ctx.Z = (__result == 0);
			ctx.C = (__lhs >= __rhs);
			ctx.V = (((__lhs ^ __rhs) & (__lhs ^ __result) & 0x80000000) != 0);
			}
			// A nonzero pointer means the block already exists, so allocation happens only while
			// the slot holds zero.
			if (!ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				// MemoryAlloc receives R0 = 160 and R1 = 8, and the pointer it returns is stored
				// in the slot.
				ctx.R0 = 160;
				{
				var __result = (uint)(8);
				ctx.N = ((int)(__result) < 0);
				ctx.Z = (__result == 0);
				ctx.R1 = __result;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0802CDE9;
				Funcs.MemoryAlloc(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CDE8)) { return; }

				Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
				Memory.Write32((uint)(ctx.R4 + 0), (uint)(ctx.R0));
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
			ctx.R0 = Loads.Word(ctx.R4, 6881385u);
			// Offset 52 records the index. Later code rebuilds the slot address from it instead of
			// keeping it in a register.
			Memory.Write32((uint)(ctx.R0 + 52), (uint)(ctx.R5));
			{
				// These shift-and-add steps compute base + 60 + index * 24. With index 2: 2 << 1 =
				// 4, 4 + 2 = 6, 6 << 3 = 48, 48 + 60 = 108, giving base + 108.
				var __result = unchecked((uint)(ctx.R5 << 1));
				ctx.R1 = __result;
			}
			{
				var __result = unchecked((uint)(ctx.R1 + ctx.R5));
				ctx.R1 = __result;
			}
			{
				var __result = unchecked((uint)(ctx.R1 << 3));
				ctx.R1 = __result;
			}
			{
				var __result = unchecked((uint)(ctx.R1 + 60));
				ctx.R1 = __result;
			}
			{
				var __result = unchecked((uint)(ctx.R0 + ctx.R1));
				ctx.R1 = __result;
			}
			// Offset 56 holds the slot address just computed.
			Memory.Write32((uint)(ctx.R0 + 56), (uint)(ctx.R1));
			{
			// base + 60 is passed to RestoreSavedWindows as R0, with flags set by ADDS.
			var __lhs = (uint)(ctx.R0);
			var __rhs = (uint)(60);
			var __result = unchecked(__lhs + __rhs);
			ctx.N = ((int)(__result) < 0);
			ctx.Z = (__result == 0);
			ctx.C = (__result < __lhs);
			ctx.V = (((__lhs ^ __result) & (__rhs ^ __result) & 0x80000000) != 0);
			ctx.R0 = __result;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x0802CE01;
			Funcs.RestoreSavedWindows(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CE00)) { return; }

			// The base is re-read from the slot, and the slot address is rebuilt from the index
			// stored at offset 52, again as index * 24 + 60.
			Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 2, 3, 7, 2);
			ctx.R1 = Loads.Word(ctx.R4, 5242960u);
			ctx.R2 = Loads.Word(ctx.R1 + 52, 411048064u);
			{
				var __result = unchecked((uint)(ctx.R2 << 1));
				ctx.R0 = __result;
			}
			{
				var __result = unchecked((uint)(ctx.R0 + ctx.R2));
				ctx.R0 = __result;
			}
			{
				var __result = unchecked((uint)(ctx.R0 << 3));
				ctx.R0 = __result;
			}
			ctx.R1 = unchecked((uint)(ctx.R1 + ctx.R0));
			ctx.R1 = unchecked((uint)(ctx.R1 + 60));
			// Copies 24 bytes from 0x080DFDA4 into the slot as two groups of three words, using
			// R2, R3 and R6. R6 is restored from the stack at exit.
			ctx.R0 = 0x080DFDA4;
			{
				uint __addressFull = (uint)(ctx.R0);
				ctx.R2 = Memory.Read32(__addressFull + 0, 3360475212u);
				ctx.R3 = Memory.Read32(__addressFull + 4, 3360475212u);
				ctx.R6 = Memory.Read32(__addressFull + 8, 3360475212u);
				Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(__addressFull + 0), 3);
			}
			ctx.R0 = unchecked((uint)(ctx.R0 + 12));
			{
				uint __addressFull = (uint)(ctx.R1);
				Memory.Write32(__addressFull + 0, ctx.R2);
				Memory.Write32(__addressFull + 4, ctx.R3);
				Memory.Write32(__addressFull + 8, ctx.R6);
				Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(__addressFull + 0), 3);
			}
			ctx.R1 = unchecked((uint)(ctx.R1 + 12));
			{
				uint __addressFull = (uint)(ctx.R0);
				ctx.R2 = Memory.Read32(__addressFull + 0, 1747019809u);
				ctx.R3 = Memory.Read32(__addressFull + 4, 1747019809u);
				ctx.R6 = Memory.Read32(__addressFull + 8, 1747019809u);
				Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(__addressFull + 0), 3);
			}
			ctx.R0 = unchecked((uint)(ctx.R0 + 12));
			{
				uint __addressFull = (uint)(ctx.R1);
				Memory.Write32(__addressFull + 0, ctx.R2);
				Memory.Write32(__addressFull + 4, ctx.R3);
				Memory.Write32(__addressFull + 8, ctx.R6);
				Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(__addressFull + 0), 3);
			}
			ctx.R1 = unchecked((uint)(ctx.R1 + 12));
			// R1 is reloaded with the base, and R0 gets the slot pointer from offset 56. R0 stays
			// the first argument of sub_8012D34.
			ctx.R1 = Loads.Word(ctx.R4, 832319900u);
			ctx.R0 = Loads.Word(ctx.R1 + 56, 1631674689u);
			{
			// base + 156 is 60 + 4 * 24, the first byte after four 24-byte slots. It is written to
			// offset 20 of the current slot.
			var __lhs = (uint)(ctx.R1);
			var __rhs = (uint)(156);
			var __result = unchecked(__lhs + __rhs);
			ctx.C = (__result < __lhs);
			ctx.V = (((__lhs ^ __result) & (__rhs ^ __result) & 0x80000000) != 0);
			ctx.R1 = __result;
			}
			Memory.Write32((uint)(ctx.R0 + 20), (uint)(ctx.R1));
			{
				// sub_8012D34 is called with R0 = slot pointer and R1 = 4.
				var __result = (uint)(4);
				ctx.N = ((int)(__result) < 0);
				ctx.Z = (__result == 0);
				ctx.R1 = __result;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x0802CE27;
			Funcs.sub_8012D34(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CE26)) { return; }

			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x0802CE2B;
			Funcs.ResetUnusedInputStruct(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CE2A)) { return; }

			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
			// ShowWindows receives base + 60, R1 = 1 and R2 = 1.
			ctx.R0 = Loads.Word(ctx.R4, 553722113u);
			{
			var __lhs = (uint)(ctx.R0);
			var __rhs = (uint)(60);
			var __result = unchecked(__lhs + __rhs);
			ctx.C = (__result < __lhs);
			ctx.V = (((__lhs ^ __result) & (__rhs ^ __result) & 0x80000000) != 0);
			ctx.R0 = __result;
			}
			ctx.R1 = 1;
			{
				var __result = (uint)(1);
				ctx.N = ((int)(__result) < 0);
				ctx.Z = (__result == 0);
				ctx.R2 = __result;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x0802CE37;
			Funcs.ShowWindows(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CE36)) { return; }

			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
			// CreateMenuOnWindowTwoLinesEntry receives base, 5, 4 and the index. The index is
			// copied into R3 with ADDS #0, which also sets the flags.
			ctx.R0 = Loads.Word(ctx.R4, 570696196u);
			ctx.R1 = 5;
			ctx.R2 = 4;
			{
			var __lhs = (uint)(ctx.R5);
			var __rhs = (uint)(0);
			var __result = unchecked(__lhs + __rhs);
			ctx.N = ((int)(__result) < 0);
			ctx.Z = (__result == 0);
			ctx.C = (__result < __lhs);
			ctx.V = (((__lhs ^ __result) & (__rhs ^ __result) & 0x80000000) != 0);
			ctx.R3 = __result;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x0802CE43;
			Funcs.CreateMenuOnWindowTwoLinesEntry(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CE42)) { return; }

			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x0802CE47;
			// sub_802CF5C and then sub_802CFD0 are called with no arguments set here. sub_802CE5C
			// makes the same pair of calls after a cursor change.
			Funcs.sub_802CF5C(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CE46)) { return; }

			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x0802CE4B;
			Funcs.sub_802CFD0(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CE4A)) { return; }

			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			{
				var __result = (uint)(1);
				ctx.N = ((int)(__result) < 0);
				ctx.Z = (__result == 0);
				ctx.R0 = __result;
			}
			{
				uint __addressFull = (uint)(ctx.R13);
				// R4 to R6 are restored first, and then the return address is popped into R1, so
				// the result of 1 in R0 survives.
				ctx.R4 = Memory.Read32(__addressFull + 0, 1191724808u);
				ctx.R5 = Memory.Read32(__addressFull + 4, 1191724808u);
				ctx.R6 = Memory.Read32(__addressFull + 8, 1191724808u);
				Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(__addressFull + 0), 3);
			}
			ctx.R13 += 12;
			{
				uint __addressFull = (uint)(ctx.R13);
				var __result = (uint)(Memory.Read32(__addressFull, 0u));
				ctx.R1 = __result;
			}
			ctx.R13 += 4;
			var __savedJumpAddress = (uint)(ctx.R1);
			Scheduler.Cycles += CPUTiming.JumpCycles(__savedJumpAddress,
				(__savedJumpAddress & 1) == 1);
			// Same exit dispatch as the routine above, checked against this routine's own address
			// range.
			if ((__savedJumpAddress & 0xFFFFFFFE) != __savedReturnAddress) {
				if ((__savedJumpAddress & 0xFFFFFFFE) >= 0x0802CDD6 &&
				    (__savedJumpAddress & 0xFFFFFFFE) < 0x0802CE5C) {
					throw Recomp.JumpError(nameof(sub_802CDD4), 0x0802CE50, __savedJumpAddress);
				}
				Recomp.IndirectJump(ctx, __savedJumpAddress);
			};
		}

		/// <summary>
		/// Returns a code in R0. It is 0 when the low byte of the argument is zero, 3 for a key
		/// result of 1, 2 for a key result of 2, and otherwise 1 or 0 depending on
		/// MenuCursorUpdate.
		/// </summary>
		public static void sub_802CE5C(RecompContext ctx) {
			var __savedReturnAddress = (uint)(ctx.R14 & 0xFFFFFFFE);
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 8, 2);
			ctx.R13 -= 8;
			Memory.Write32((uint)(ctx.R13 + 0), (uint)(ctx.R4));
			Memory.Write32((uint)(ctx.R13 + 4), (uint)(ctx.R14));
			{
				// Shifting left by 24 keeps only the low byte of the argument. An argument such as
				// 0x100 therefore counts as zero and takes the else branch.
				var __result = unchecked((uint)(ctx.R0 << 24));
				ctx.R0 = __result;
			}
			{
			var __lhs = (uint)(ctx.R0);
			var __rhs = (uint)(0);
			var __result = unchecked(__lhs - __rhs);
			ctx.N = ((int)(__result) < 0);
			ctx.Z = (__result == 0);
			ctx.C = (__lhs >= __rhs);
			ctx.V = (((__lhs ^ __rhs) & (__lhs ^ __result) & 0x80000000) != 0);
			}
			if (!ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
				ctx.R4 = 0x0203B2F4;
				// GetKeyPress receives the block base in R0. R4 keeps the slot address for the
				// reload further down.
				ctx.R0 = Loads.Word(ctx.R4, 4262657554u);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0802CE7D;
				Funcs.GetKeyPress(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CE7C)) { return; }

				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
				var __lhs = (uint)(ctx.R0);
				var __rhs = (uint)(1);
				var __result = unchecked(__lhs - __rhs);
				ctx.Z = (__result == 0);
				ctx.C = (__lhs >= __rhs);
				ctx.V = (((__lhs ^ __rhs) & (__lhs ^ __result) & 0x80000000) != 0);
				}
				// A key result of 1 returns 3 with no further calls.
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					{
						var __result = (uint)(3);
						ctx.N = ((int)(__result) < 0);
						ctx.Z = (__result == 0);
						ctx.R0 = __result;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					{
					var __lhs = (uint)(ctx.R0);
					var __rhs = (uint)(2);
					var __result = unchecked(__lhs - __rhs);
					ctx.Z = (__result == 0);
					ctx.C = (__lhs >= __rhs);
					ctx.V = (((__lhs ^ __rhs) & (__lhs ^ __result) & 0x80000000) != 0);
					}
					// A key result of 2 calls PlayMenuSoundEffect with R0 = 1 and then returns 2.
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						{
						var __result = (uint)(1);
						ctx.N = ((int)(__result) < 0);
						ctx.Z = (__result == 0);
						ctx.R0 = __result;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x0802CE8B;
						Funcs.PlayMenuSoundEffect(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CE8A)) { return; }

						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						{
							var __result = (uint)(2);
							ctx.N = ((int)(__result) < 0);
							ctx.Z = (__result == 0);
							ctx.R0 = __result;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
						// Any other key result reloads the base and calls MenuCursorUpdate with R1
						// = 1.
						ctx.R0 = Loads.Word(ctx.R4, 4159109094u);
						{
							var __result = (uint)(1);
							ctx.N = ((int)(__result) < 0);
							ctx.Z = (__result == 0);
							ctx.R1 = __result;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x0802CEA1;
						Funcs.MenuCursorUpdate(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CEA0)) { return; }

						Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						// Only the low byte of the MenuCursorUpdate result is tested. Nonzero runs
						// the refresh pair and returns 1; zero returns 0.
						ctx.R0 = unchecked((uint)(ctx.R0 << 24));
						{
						var __lhs = (uint)(ctx.R0);
						var __rhs = (uint)(0);
						var __result = unchecked(__lhs - __rhs);
						ctx.N = ((int)(__result) < 0);
						ctx.Z = (__result == 0);
						ctx.C = (__lhs >= __rhs);
						ctx.V = (((__lhs ^ __rhs) & (__lhs ^ __result) & 0x80000000) != 0);
						}
						if (!ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 0x0802CEAF;
							Funcs.sub_802CF5C(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CEAE)) { return; }

							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 0x0802CEB3;
							Funcs.sub_802CFD0(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CEB2)) { return; }

							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							{
								var __result = (uint)(1);
								ctx.N = ((int)(__result) < 0);
								ctx.Z = (__result == 0);
								ctx.R0 = __result;
							}
						} else {
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							{
								var __result = (uint)(0);
								ctx.N = ((int)(__result) < 0);
								ctx.Z = (__result == 0);
								ctx.R0 = __result;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
					}
				}
			} else {
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
				// This branch loads the pointer through R0, leaves R4 unused, and passes the base
				// to sub_8013660 before returning 0.
				ctx.R0 = 0x0203B2F4;
				ctx.R0 = Loads.Word(ctx.R0, 4227529722u);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0802CE6D;
				Funcs.sub_8013660(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802CE6C)) { return; }

				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					var __result = (uint)(0);
					ctx.N = ((int)(__result) < 0);
					ctx.Z = (__result == 0);
					ctx.R0 = __result;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			{
				uint __addressFull = (uint)(ctx.R13);
				// R4 is popped, then the return address goes into R1, and R13 advances one word
				// per read. This keeps the code in R0.
				ctx.R4 = Memory.Read32(__addressFull + 0, 1191724808u);
				ctx.R13 += 4;
				ctx.R1 = Memory.Read32(__addressFull + 4, 0u);
				ctx.R13 += 4;
			}
			var __savedJumpAddress = (uint)(ctx.R1);
			Scheduler.Cycles += CPUTiming.JumpCycles(__savedJumpAddress,
				(__savedJumpAddress & 1) == 1);
			if ((__savedJumpAddress & 0xFFFFFFFE) != __savedReturnAddress) {
				if ((__savedJumpAddress & 0xFFFFFFFE) >= 0x0802CE5E &&
				    (__savedJumpAddress & 0xFFFFFFFE) < 0x0802CEBA) {
					throw Recomp.JumpError(nameof(sub_802CE5C), 0x0802CEB8, __savedJumpAddress);
				}
				Recomp.IndirectJump(ctx, __savedJumpAddress);
			};
		}

		/// <summary>
		/// A leaf routine with no stack use. It returns (halfword at +0x1E * halfword at +0x1C +
		/// byte at +24) mod 256, read from the block whose pointer is at 0x0203B2F4.
		/// </summary>
		public static void sub_802CEBC(RecompContext ctx) {
			var __savedReturnAddress = (uint)(ctx.R14 & 0xFFFFFFFE);
			Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 1, 3, 3, 3);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			ctx.R0 = 0x0203B2F4;
			ctx.R1 = Loads.Word(ctx.R0, 1577737738u);
			ctx.R0 = 0x01E;
			// Both factors are read as signed halfwords, so negative values take part in the
			// multiply.
			ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 1590189768u);
			ctx.R3 = 0x01C;
			ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 2114551305u);
			// The multiply's cost depends on the value of the R0 operand.
			Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
			{
			var __lhs = (uint)(ctx.R2);
			var __rhs = (uint)(ctx.R0);
			// Example: halfwords 3 and 4 give 12, and a byte of 5 at +24 brings the total to 17.
			var __result = unchecked(__lhs * __rhs);
			ctx.R0 = __result;
			}
			ctx.R1 = Memory.Read8((uint)(ctx.R1 + 24), 100664832u);
			{
			var __lhs = (uint)(ctx.R0);
			var __rhs = (uint)(ctx.R1);
			var __result = unchecked(__lhs + __rhs);
			ctx.V = (((__lhs ^ __result) & (__rhs ^ __result) & 0x80000000) != 0);
			ctx.R0 = __result;
			}
			// Shifting left 24 and then right 24 keeps the low 8 bits, so a sum of 300 returns 44.
			// C receives bit 23 of the shifted value, the last bit shifted out.
			ctx.R0 = unchecked((uint)(ctx.R0 << 24));
			{
				var __result = (uint)(ctx.R0 >> 24);
				ctx.N = ((int)(__result) < 0);
				ctx.Z = (__result == 0);
				ctx.C = ((ctx.R0 & 0x800000) != 0);
				ctx.R0 = __result;
			}
			// The routine returns through R14 directly. Nothing here changes R14, so the match
			// check takes the plain return.
			var __savedJumpAddress = (uint)(ctx.R14);
			Scheduler.Cycles += CPUTiming.JumpCycles(__savedJumpAddress,
				(__savedJumpAddress & 1) == 1);
			if ((__savedJumpAddress & 0xFFFFFFFE) != __savedReturnAddress) {
				if ((__savedJumpAddress & 0xFFFFFFFE) >= 0x0802CEBE &&
				    (__savedJumpAddress & 0xFFFFFFFE) < 0x0802CED8) {
					throw Recomp.JumpError(nameof(sub_802CEBC), 0x0802CED2, __savedJumpAddress);
				}
				Recomp.IndirectJump(ctx, __savedJumpAddress);
			};
		}
	}
}
