/*
 * Three routines fill two parallel halfword buffers laid out as 64-byte rows, the second 2048
 * bytes after the first at 33730616, and a fourth returns without work. sub_8009388 and
 * sub_8009408 write 62073 at the start of each chosen row of the first buffer with zeros after it,
 * and 62074 across the whole row of the second; the first reads its row range from two memory
 * words, the second takes it from R0 and R1 and then sets a byte flag. sub_8009488 instead clears
 * the low ten bits over a rectangle of the first buffer and fills the same rectangle of the second
 * with 62074, reading its bounds from a 72-byte record picked by R0. Each routine adds to
 * Scheduler.Cycles as it goes, calls HandleEvents once Cycles reaches NextEvent, saves the
 * registers it reuses at R13, and returns through the popped address.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
	public static partial class Original
	{
		/// <summary>
		/// Fills rows from the signed word at 33730592 up to but not including the signed word at
		/// 33730596. If the start is not below the limit, only the two leading halfwords at the
		/// buffer bases are written. The counter is never stored back, and the limit is re-read
		/// after every row, so a value changed while events run is seen at the next check.
		/// </summary>
		public static void sub_8009388(RecompContext ctx)
		{
			// Return address from R14 with bit 0 cleared; the final jump counts as a plain return
			// only when it lands here.
			var _savedReturnAddr = ctx.R14 & 0xFFFFFFFEu;
			// loc_8009388:
			AGBModern.Scheduler.Cycles += 7 + CPUTiming.ROMFetch(10, 7, 3, 8, 1);
			// Once the charged cycles reach the next scheduled event, events run before any memory
			// is written.
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
			{
				LibRecomp.Recomp.HandleEvents(ctx);
			}
			{
				// Stores R4–R7 and LR in five words below the stack pointer, lowest register at
				// the lowest address, then subtracts the sequential-access saving for the
				// five-word burst.
				uint ea = ctx.R13 - 20u;
				AGBModern.Memory.Write32(ea, ctx.R4);
				AGBModern.Memory.Write32(ea + 4u, ctx.R5);
				AGBModern.Memory.Write32(ea + 8u, ctx.R6);
				AGBModern.Memory.Write32(ea + 12u, ctx.R7);
				AGBModern.Memory.Write32(ea + 16u, ctx.R14);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 5);
			}
			ctx.R13 = ctx.R13 - 20u;
			// R8 and R9 are stored through copies in R6 and R7; the epilogue pops these two words
			// first and moves them back into R8 and R9.
			ctx.R7 = ctx.R9;
			ctx.R6 = ctx.R8;
			{
				uint ea = ctx.R13 - 8u;
				AGBModern.Memory.Write32(ea, ctx.R6);
				AGBModern.Memory.Write32(ea + 4u, ctx.R7);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 2);
			}
			ctx.R13 = ctx.R13 - 8u;
			// The leading halfwords at both bases are written unconditionally, even when no row is
			// filled.
			ctx.R2 = 33730616u;
			ctx.R6 = 62073u;
			AGBModern.Memory.Write16(ctx.R2, (ushort)ctx.R6);
			ctx.R0 = 128u;
			// 128 << 4 = 2048, so R5 points 2048 bytes past the first buffer.
			ctx.R0 = ctx.R0 << (int)4u;
			ctx.R5 = ctx.R2 + ctx.R0;
			ctx.R4 = 62074u;
			AGBModern.Memory.Write16(ctx.R5, (ushort)ctx.R4);
			ctx.R0 = 33730592u;
			ctx.R3 = LibRecomp.Loads.Word(ctx.R0, 1744922625u);
			ctx.R0 = 33730596u;
			ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 1116422795u);
			// R9 keeps the limit's address so the loop can reload the limit after each row.
			ctx.R9 = ctx.R0;
			{
				uint cmp_1 = ctx.R3;
				uint cmp_2 = ctx.R1;
				uint cmp_res = cmp_1 - cmp_2;
				ctx.N = (int)cmp_res < 0;
				ctx.Z = cmp_res == 0u;
				ctx.C = cmp_1 >= cmp_2;
				ctx.V = (int)((cmp_1 ^ cmp_2) & (cmp_1 ^ cmp_res)) < 0;
			}
			// N == V after the subtraction means R3 >= R1 as signed integers; a start of 5 with a
			// limit of 3 skips the loop, while a start of -1 with a limit of 3 runs it.
			if (ctx.N == ctx.V)
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
				// Loop registers: R8 first buffer, R12 its leading value, R6 and R7 second buffer,
				// R5 the zero fill, R4 still 62074.
				ctx.R8 = ctx.R2;
				ctx.R12 = ctx.R6;
				ctx.R6 = ctx.R5;
				ctx.R5 = 0u;
				ctx.R7 = ctx.R6;
				while (true)
				{
					AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
					if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
					{
						LibRecomp.Recomp.HandleEvents(ctx);
					}
					// Rows are 64 bytes apart: row 3 gives R0 = 192, so 62073 goes to base+192 and
					// 62074 to base+2048+192.
					ctx.R0 = ctx.R3 << (int)6u;
					ctx.R1 = ctx.R8;
					ctx.R2 = ctx.R0 + ctx.R1;
					ctx.R1 = ctx.R12;
					AGBModern.Memory.Write16(ctx.R2, (ushort)ctx.R1);
					ctx.R1 = ctx.R0 + ctx.R6;
					AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R4);
					// The counter is incremented before the inner loop, so the limit check below
					// already tests the next row.
					ctx.R3 = ctx.R3 + 1u;
					// Both write pointers now sit on the row's second halfword.
					ctx.R0 = ctx.R0 + ctx.R7;
					ctx.R0 = ctx.R0 + 2u;
					ctx.R2 = ctx.R2 + 2u;
					// The count starts at 30 and the loop exits only once it turns negative, so 31
					// halfwords go to each buffer; with the leading entry that is 32 halfwords,
					// exactly one 64-byte row.
					ctx.R1 = 30u;
					while (true)
					{
						AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 1, 0);
						if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
						{
							LibRecomp.Recomp.HandleEvents(ctx);
						}
						AGBModern.Memory.Write16(ctx.R2, (ushort)ctx.R5);
						AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R4);
						ctx.R0 = ctx.R0 + 2u;
						ctx.R2 = ctx.R2 + 2u;
						ctx.R1 = ctx.R1 - 1u;
						{
							uint cmp_1 = ctx.R1;
							uint cmp_2 = 0u;
							uint cmp_res = cmp_1 - cmp_2;
							ctx.N = (int)cmp_res < 0;
							ctx.V = (int)((cmp_1 ^ cmp_2) & (cmp_1 ^ cmp_res)) < 0;
						}
						// N != V here means R1 < 0 as a signed value after the decrement.
						if (ctx.N != ctx.V)
						{
							break;
						}
						AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}

					AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
					ctx.R1 = ctx.R9;
					// Re-reads the limit word through R9 instead of keeping an earlier copy.
					ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 3689470952u);
					{
						uint cmp_1 = ctx.R3;
						uint cmp_2 = ctx.R0;
						uint cmp_res = cmp_1 - cmp_2;
						ctx.N = (int)cmp_res < 0;
						ctx.Z = cmp_res == 0u;
						ctx.C = cmp_1 >= cmp_2;
						ctx.V = (int)((cmp_1 ^ cmp_2) & (cmp_1 ^ cmp_res)) < 0;
					}
					// Stops once the incremented counter is no longer below the limit, compared
					// signed.
					if (ctx.N == ctx.V)
					{
						break;
					}
					AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			}

			// The two words pushed last hold the caller's R8 and R9; they are popped into R3/R4
			// and moved back, then R4–R7 are restored, and the last word, the saved LR, becomes
			// the jump target.
			AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
			{
				uint ea = ctx.R13;
				ctx.R3 = AGBModern.Memory.Read32(ea, 1184974497u);
				ctx.R4 = AGBModern.Memory.Read32(ea + 4u, 1184974497u);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 2);
			}
			ctx.R13 = ctx.R13 + 8u;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			{
				uint ea = ctx.R13;
				ctx.R4 = AGBModern.Memory.Read32(ea, 1191200512u);
				ctx.R5 = AGBModern.Memory.Read32(ea + 4u, 1191200512u);
				ctx.R6 = AGBModern.Memory.Read32(ea + 8u, 1191200512u);
				ctx.R7 = AGBModern.Memory.Read32(ea + 12u, 1191200512u);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 4);
			}
			ctx.R13 = ctx.R13 + 16u;
			{
				ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0u);
			ctx.R13 = ctx.R13 + 4u;
			// Bit 0 of the target selects the mode charged by JumpCycles and is ignored when
			// comparing addresses; R0 is left holding this address, not a result.
			var __jumpTarget = ctx.R0;
			AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__jumpTarget, (__jumpTarget & 1) != 0);
				// A target equal to the saved return address simply returns to the caller.
				if ((__jumpTarget & ~1u) != _savedReturnAddr)
				{
					// Unsigned subtraction turns this into a window test: targets from 134255498
					// through 134255498+125 raise JumpError, while lower ones wrap to a large
					// value and go to IndirectJump.
					if ((__jumpTarget & ~1u) - 134255498u < 126)
					{
						throw LibRecomp.Recomp.JumpError("sub_8009388", 0x80093F0u, __jumpTarget);
					}
					LibRecomp.Recomp.IndirectJump(ctx, __jumpTarget);
				}
			}
		}

		/// <summary>
		/// Same row fill as sub_8009388, but rows run from R0 up to but not including R1, both
		/// supplied by the caller, and the limit stays in R5 throughout. After filling it stores
		/// byte 1 at 33715365, and it also saves and restores R10 because R10 carries that address
		/// across the loop.
		/// </summary>
		public static void sub_8009408(RecompContext ctx)
		{
			var _savedReturnAddr = ctx.R14 & 0xFFFFFFFEu;
			// loc_8009408:
			AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 6, 5, 3, 3);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
			{
				LibRecomp.Recomp.HandleEvents(ctx);
			}
			{
				uint ea = ctx.R13 - 20u;
				AGBModern.Memory.Write32(ea, ctx.R4);
				AGBModern.Memory.Write32(ea + 4u, ctx.R5);
				AGBModern.Memory.Write32(ea + 8u, ctx.R6);
				AGBModern.Memory.Write32(ea + 12u, ctx.R7);
				AGBModern.Memory.Write32(ea + 16u, ctx.R14);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 5);
			}
			ctx.R13 = ctx.R13 - 20u;
			// R8–R10 are stored through copies in R5–R7; the epilogue pops these three words
			// first.
			ctx.R7 = ctx.R10;
			ctx.R6 = ctx.R9;
			ctx.R5 = ctx.R8;
			{
				uint ea = ctx.R13 - 12u;
				AGBModern.Memory.Write32(ea, ctx.R5);
				AGBModern.Memory.Write32(ea + 4u, ctx.R6);
				AGBModern.Memory.Write32(ea + 8u, ctx.R7);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
			}
			ctx.R13 = ctx.R13 - 12u;
			// Moves the end row out of R1 before R1 is reused as the first buffer's base.
			ctx.R5 = ctx.R1;
			ctx.R1 = 33730616u;
			ctx.R6 = 62073u;
			AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R6);
			ctx.R2 = 128u;
			ctx.R2 = ctx.R2 << (int)4u;
			ctx.R4 = ctx.R1 + ctx.R2;
			ctx.R2 = 62074u;
			AGBModern.Memory.Write16(ctx.R4, (ushort)ctx.R2);
			// The start row moves to R3, the counter; R0 then takes the flag address, parked in
			// R10 so it survives the loop.
			ctx.R3 = ctx.R0;
			ctx.R0 = 33715365u;
			ctx.R10 = ctx.R0;
			{
				uint cmp_1 = ctx.R3;
				uint cmp_2 = ctx.R5;
				uint cmp_res = cmp_1 - cmp_2;
				ctx.N = (int)cmp_res < 0;
				ctx.C = cmp_1 >= cmp_2;
				ctx.V = (int)((cmp_1 ^ cmp_2) & (cmp_1 ^ cmp_res)) < 0;
			}
			// Signed R3 >= R5 as before: with R0 = 4 and R1 = 4 no row is filled.
			if (ctx.N == ctx.V)
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
				// Same roles as in sub_8009388, with R9/R8 for the first buffer and its value,
				// R7/R12 for the second, and R6 as the zero fill.
				ctx.R9 = ctx.R1;
				ctx.R8 = ctx.R6;
				ctx.R7 = ctx.R4;
				ctx.R4 = ctx.R2;
				ctx.R6 = 0u;
				ctx.R12 = ctx.R7;
				while (true)
				{
					AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
					if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
					{
						LibRecomp.Recomp.HandleEvents(ctx);
					}
					ctx.R0 = ctx.R3 << (int)6u;
					ctx.R1 = ctx.R9;
					ctx.R2 = ctx.R0 + ctx.R1;
					ctx.R1 = ctx.R8;
					AGBModern.Memory.Write16(ctx.R2, (ushort)ctx.R1);
					ctx.R1 = ctx.R0 + ctx.R7;
					AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R4);
					ctx.R3 = ctx.R3 + 1u;
					ctx.R0 = ctx.R0 + ctx.R12;
					ctx.R0 = ctx.R0 + 2u;
					ctx.R2 = ctx.R2 + 2u;
					// 31 passes per row, as traced in sub_8009388.
					ctx.R1 = 30u;
					while (true)
					{
						AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 1, 0);
						if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
						{
							LibRecomp.Recomp.HandleEvents(ctx);
						}
						AGBModern.Memory.Write16(ctx.R2, (ushort)ctx.R6);
						AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R4);
						ctx.R0 = ctx.R0 + 2u;
						ctx.R2 = ctx.R2 + 2u;
						ctx.R1 = ctx.R1 - 1u;
						{
							uint cmp_1 = ctx.R1;
							uint cmp_2 = 0u;
							uint cmp_res = cmp_1 - cmp_2;
							ctx.N = (int)cmp_res < 0;
							ctx.V = (int)((cmp_1 ^ cmp_2) & (cmp_1 ^ cmp_res)) < 0;
						}
						if (ctx.N != ctx.V)
						{
							break;
						}
						AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}

					// The bound here is the register copy of the caller's R1, not a memory reload.
					AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					{
						uint cmp_1 = ctx.R3;
						uint cmp_2 = ctx.R5;
						uint cmp_res = cmp_1 - cmp_2;
						ctx.N = (int)cmp_res < 0;
						ctx.C = cmp_1 >= cmp_2;
						ctx.V = (int)((cmp_1 ^ cmp_2) & (cmp_1 ^ cmp_res)) < 0;
					}
					if (ctx.N == ctx.V)
					{
						break;
					}
					AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			}

			AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 2, 1);
			// Byte 1 is written whether or not any row was filled; N and Z are set from that
			// value.
			ctx.R0 = 1u;
			{
				int cmp_1 = unchecked((int)ctx.R0);
				ctx.N = cmp_1 < 0;
				ctx.Z = ctx.R0 == 0u;
			}
			ctx.R2 = ctx.R10;
			AGBModern.Memory.Write8(ctx.R2, (byte)ctx.R0);
			{
				uint ea = ctx.R13;
				ctx.R3 = AGBModern.Memory.Read32(ea, 1184974497u);
				ctx.R4 = AGBModern.Memory.Read32(ea + 4u, 1184974497u);
				ctx.R5 = AGBModern.Memory.Read32(ea + 8u, 1184974497u);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
			}
			ctx.R13 = ctx.R13 + 12u;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			ctx.R10 = ctx.R5;
			{
				uint ea = ctx.R13;
				ctx.R4 = AGBModern.Memory.Read32(ea, 1191200512u);
				ctx.R5 = AGBModern.Memory.Read32(ea + 4u, 1191200512u);
				ctx.R6 = AGBModern.Memory.Read32(ea + 8u, 1191200512u);
				ctx.R7 = AGBModern.Memory.Read32(ea + 12u, 1191200512u);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 4);
			}
			ctx.R13 = ctx.R13 + 16u;
			{
				// Return handling matches sub_8009388, with its own 126-byte window starting at
				// 134255626.
				ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 2956505144u);
			ctx.R13 = ctx.R13 + 4u;
			var __jumpTarget = ctx.R0;
			AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__jumpTarget, (__jumpTarget & 1) != 0);
				if ((__jumpTarget & ~1u) != _savedReturnAddr)
				{
					if ((__jumpTarget & ~1u) - 134255626u < 126)
					{
						throw LibRecomp.Recomp.JumpError("sub_8009408", 0x8009476u, __jumpTarget);
					}
					LibRecomp.Recomp.IndirectJump(ctx, __jumpTarget);
				}
			}
		}

		/// <summary>
		/// Works on the 72-byte record at 33715056 + 72*R0, whose signed halfwords at offsets 0, 2,
		/// 4 and 6 give start column, start row, width and height. For each cell it keeps only the
		/// top six bits of the first buffer's halfword and writes 62074 to the matching halfword of
		/// the second buffer.
		/// </summary>
		public static void sub_8009488(RecompContext ctx)
		{
			var _savedReturnAddr = ctx.R14 & 0xFFFFFFFEu;
			// loc_8009488:
			AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 3, 5, 0, 3);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
			{
				LibRecomp.Recomp.HandleEvents(ctx);
			}
			{
				uint ea = ctx.R13 - 20u;
				AGBModern.Memory.Write32(ea, ctx.R4);
				AGBModern.Memory.Write32(ea + 4u, ctx.R5);
				AGBModern.Memory.Write32(ea + 8u, ctx.R6);
				AGBModern.Memory.Write32(ea + 12u, ctx.R7);
				AGBModern.Memory.Write32(ea + 16u, ctx.R14);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 5);
			}
			ctx.R13 = ctx.R13 - 20u;
			ctx.R7 = ctx.R10;
			ctx.R6 = ctx.R9;
			ctx.R5 = ctx.R8;
			{
				uint ea = ctx.R13 - 12u;
				AGBModern.Memory.Write32(ea, ctx.R5);
				AGBModern.Memory.Write32(ea + 4u, ctx.R6);
				AGBModern.Memory.Write32(ea + 8u, ctx.R7);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
			}
			ctx.R13 = ctx.R13 - 12u;
			// R1 = ((R0*8)+R0)*8 = 72*R0; index 2 gives 144, so R4 = 33715200.
			ctx.R1 = ctx.R0 << (int)3u;
			ctx.R1 = ctx.R1 + ctx.R0;
			ctx.R1 = ctx.R1 << (int)3u;
			ctx.R0 = 33715056u;
			ctx.R4 = ctx.R1 + ctx.R0;
			ctx.R0 = 2u;
			// Start row from offset 2; R3 counts processed rows from 0.
			ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R0, 570827270u);
			ctx.R3 = 0u;
			ctx.R2 = 6u;
			ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 3660438061u);
			{
				uint cmp_1 = ctx.R3;
				uint cmp_2 = ctx.R0;
				uint cmp_res = cmp_1 - cmp_2;
				ctx.N = (int)cmp_res < 0;
				ctx.Z = cmp_res == 0u;
				ctx.C = cmp_1 >= cmp_2;
				ctx.V = (int)((cmp_1 ^ cmp_2) & (cmp_1 ^ cmp_res)) < 0;
			}
			// A height of zero or less, compared signed, skips all work.
			if (ctx.N == ctx.V)
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 0, 2);
				// R9 holds the fill value, R8 the first buffer and R10 the second (R8 + 2048); all
				// three survive the inner loops.
				ctx.R6 = 62074u;
				ctx.R9 = ctx.R6;
				ctx.R0 = 33730616u;
				ctx.R8 = ctx.R0;
				ctx.R2 = 128u;
				ctx.R2 = ctx.R2 << (int)4u;
				ctx.R2 = ctx.R2 + ctx.R8;
				ctx.R10 = ctx.R2;
				while (true)
				{
					AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
					if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
					{
						LibRecomp.Recomp.HandleEvents(ctx);
					}
					// Column and width are re-read from the record for every row.
					ctx.R6 = 0u;
					ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R6, 637806084u);
					ctx.R5 = 0u;
					ctx.R6 = 4u;
					ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R6, 475995231u);
					// The next row and next count are parked in R6 and R7 because the inner loop
					// reuses R1 and R3.
					ctx.R6 = ctx.R1 + 1u;
					ctx.R7 = ctx.R3 + 1u;
					{
						uint cmp_1 = ctx.R5;
						uint cmp_2 = ctx.R0;
						uint cmp_res = cmp_1 - cmp_2;
						ctx.N = (int)cmp_res < 0;
						ctx.V = (int)((cmp_1 ^ cmp_2) & (cmp_1 ^ cmp_res)) < 0;
					}
					// A width of zero or less leaves the row untouched, but the row still counts
					// toward the height.
					if (ctx.N == ctx.V)
					{
						AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
						// 252 << 8 = 64512, a mask keeping bits 10–15 and clearing bits 0–9.
						ctx.R0 = 252u;
						ctx.R0 = ctx.R0 << (int)8u;
						ctx.R12 = ctx.R0;
						// Cell address = base + row*64 + column*2; row 3, column 5 gives offset
						// 202 in each buffer.
						ctx.R2 = ctx.R2 << (int)1u;
						ctx.R1 = ctx.R1 << (int)6u;
						ctx.R3 = ctx.R10;
						ctx.R0 = ctx.R1 + ctx.R3;
						ctx.R3 = ctx.R2 + ctx.R0;
						ctx.R1 = ctx.R1 + ctx.R8;
						ctx.R2 = ctx.R2 + ctx.R1;
						while (true)
						{
							AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 4, 0, 2);
							if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
							{
								LibRecomp.Recomp.HandleEvents(ctx);
							}
							// Read-modify-write: the first buffer's top bits survive and only its
							// low ten bits are cleared.
							ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2, 1073823745u);
							ctx.R1 = ctx.R12;
							ctx.R1 = ctx.R1 & ctx.R0;
							AGBModern.Memory.Write16(ctx.R2, (ushort)ctx.R1);
							ctx.R0 = ctx.R9;
							AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R0);
							ctx.R3 = ctx.R3 + 2u;
							ctx.R2 = ctx.R2 + 2u;
							ctx.R5 = ctx.R5 + 1u;
							ctx.R1 = 4u;
							// Width is reloaded on every pass, so the loop runs while R5 < width,
							// compared signed.
							ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R1, 3690126322u);
							{
								uint cmp_1 = ctx.R5;
								uint cmp_2 = ctx.R0;
								uint cmp_res = cmp_1 - cmp_2;
								ctx.N = (int)cmp_res < 0;
								ctx.V = (int)((cmp_1 ^ cmp_2) & (cmp_1 ^ cmp_res)) < 0;
							}
							if (ctx.N != ctx.V)
							{
								AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							else
							{
								break;
							}
						}
					}
					AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
					// Restores the next row and count from R6/R7 before comparing against the
					// reloaded height.
					ctx.R1 = ctx.R6;
					ctx.R3 = ctx.R7;
					ctx.R2 = 6u;
					ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 3688487897u);
					{
						uint cmp_1 = ctx.R3;
						uint cmp_2 = ctx.R0;
						uint cmp_res = cmp_1 - cmp_2;
						ctx.N = (int)cmp_res < 0;
						ctx.Z = cmp_res == 0u;
						ctx.C = cmp_1 >= cmp_2;
						ctx.V = (int)((cmp_1 ^ cmp_2) & (cmp_1 ^ cmp_res)) < 0;
					}
					if (ctx.N == ctx.V)
					{
						break;
					}
					AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			}

			AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
			{
				uint ea = ctx.R13;
				ctx.R3 = AGBModern.Memory.Read32(ea, 1184974497u);
				ctx.R4 = AGBModern.Memory.Read32(ea + 4u, 1184974497u);
				ctx.R5 = AGBModern.Memory.Read32(ea + 8u, 1184974497u);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
			}
			ctx.R13 = ctx.R13 + 12u;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			ctx.R10 = ctx.R5;
			{
				uint ea = ctx.R13;
				ctx.R4 = AGBModern.Memory.Read32(ea, 1191200512u);
				ctx.R5 = AGBModern.Memory.Read32(ea + 4u, 1191200512u);
				ctx.R6 = AGBModern.Memory.Read32(ea + 8u, 1191200512u);
				ctx.R7 = AGBModern.Memory.Read32(ea + 12u, 1191200512u);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 4);
			}
			ctx.R13 = ctx.R13 + 16u;
			{
				// Return handling as in sub_8009388, here with a 150-byte window starting at
				// 134255754.
				ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 1936749424u);
			ctx.R13 = ctx.R13 + 4u;
			var __jumpTarget = ctx.R0;
			AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__jumpTarget, (__jumpTarget & 1) != 0);
				if ((__jumpTarget & ~1u) != _savedReturnAddr)
				{
					if ((__jumpTarget & ~1u) - 134255754u < 150)
					{
						throw LibRecomp.Recomp.JumpError("sub_8009488", 0x8009512u, __jumpTarget);
					}
					LibRecomp.Recomp.IndirectJump(ctx, __jumpTarget);
				}
			}
		}

		/// <summary>
		/// Does no work: charges one fetch, lets due events run, then jumps to R14.
		/// </summary>
		public static void nullsub_172(RecompContext ctx)
		{
			var _savedReturnAddr = ctx.R14 & 0xFFFFFFFEu;
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
			{
				LibRecomp.Recomp.HandleEvents(ctx);
			}
			{
				uint __target = ctx.R14;
			var __jumpTarget = __target;
			AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__jumpTarget, (__jumpTarget & 1) != 0);
				// R14 is read after HandleEvents; IndirectJump is used only if it no longer
				// matches the value captured on entry.
				if ((__jumpTarget & ~1u) != _savedReturnAddr)
				{
					LibRecomp.Recomp.IndirectJump(ctx, __jumpTarget);
				}
			}
		}
	}
}
