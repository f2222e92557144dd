/*
 * Saves R4–R8 and the return address on the emulated stack, reads a struct pointer stored at
 * 0x203B27C and calls RestoreSavedWindows on the struct at offset 384, then branches on the 32-bit
 * value at offset 4 of that struct. Values 2, 17, 23 and 32 each rewrite some of four 24-byte
 * records at offsets 384, 408, 432 and 456, copying from tables at 0x80DC31C, 0x80DC334, 0x80DC34C
 * or 0x80DC37C or setting single bytes, and any other value copies the same 24 bytes from
 * 0x80DC31C into all four. Values 17, 23 and 32 each first call their own helper, then call
 * sub_8012CAC with base+432 and base+124. Unless a call makes it return early while unwinding,
 * every path then calls ResetUnusedInputStruct and ends with ShowWindows on base+384, with R2 = 0
 * only for value 2. Registers, flags and the cycle counter live in the shared context, and the
 * epilogue pops everything back and returns through the saved address.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_801FDC0(RecompContext ctx)
        {
            // Bit 0 of the return address is cleared so the comparison at the end ignores it, and
            // an odd and an even form of the same address compare equal.
            uint mySavedReturn = ctx.R14 & ~1u;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 2, 2, 0);
			// Pending scheduler events run here, once at entry, and again only once per pass of
			// the loop in the default case.
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			// Five words go below SP in ascending order R4, R5, R6, R7, R14, so R4 sits at the new
			// SP and the return address at SP+16, the layout the epilogue reads back.
			uint frame = ctx.R13 - 20;
			Memory.Write32(frame, ctx.R4);
			Memory.Write32(frame + 4, ctx.R5);
			Memory.Write32(frame + 8, ctx.R6);
			Memory.Write32(frame + 12, ctx.R7);
			Memory.Write32(frame + 16, ctx.R14);
			// The cycle counter is reduced by SequentialSaving for the five consecutive stores
			// just made, and SP is moved only after all of them.
			Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
			ctx.R13 = frame;

			// R8 is saved through R7, whose own value is already on the stack, as a sixth word on
			// top, which the epilogue pops first; the frame is now 24 bytes.
			ctx.R7 = ctx.R8;
			Memory.Write32(ctx.R13 - 4, ctx.R7);
			ctx.R13 = ctx.R13 - 4;

			// R4 keeps the address 0x203B27C, where the struct pointer is stored, on every path
			// except the default case, which overwrites it.
			ctx.R4 = 0x203B27C;

			ctx.R0 = Loads.Word(ctx.R4, 0x6D006D);
			// 192 << 1 = 384, the offset of the first 24-byte record, is kept in R5 and reused by
			// later steps.
			ctx.R5 = 192;
			ctx.R5 = ctx.R5 << 1;
			{
				// Flag-setting add: C is set when the unsigned sum wraps (result smaller than the
				// first operand), V when both operands share a sign the result lacks.
				var _tmp0 = ctx.R0;
				var _tmp1 = ctx.R5;
				var _res2 = _tmp0 + _tmp1;
				ctx.N = (int)(_res2) < 0;
				ctx.Z = _res2 == 0;
				ctx.C = _res2 < _tmp0;
				ctx.V = (int)((_tmp0 ^ _res2) & (_tmp1 ^ _res2)) < 0;
				ctx.R0 = _res2;
			}

			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// R14 gets the address after the call with bit 0 set. If the runtime is unwinding and
			// TryResumeAt rejects the even address 0x801FDD4, the method returns at once without
			// popping its frame; each later call follows the same pattern.
			ctx.R14 = 0x801FDD5;
			Funcs.RestoreSavedWindows(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FDD4)) return;

			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			// The base pointer is loaded again because R0 carried the call's argument, and the
			// word at base+4 decides which layout is built.
			ctx.R0 = Loads.Word(ctx.R4, 0x29112911);
			ctx.R1 = Loads.Word(ctx.R0 + 4, 0xD02DD02D);

			{
				var _tmp4 = ctx.R1;
				var _tmp5 = 17u;
				var _res6 = _tmp4 - _tmp5;
				ctx.N = (int)(_res6) < 0;
				ctx.Z = _res6 == 0;
				// For a subtraction C means no borrow, that is R1 >= 17 taken as unsigned.
				ctx.C = _tmp4 >= _tmp5;
				ctx.V = (int)((_tmp4 ^ _tmp5) & (_tmp4 ^ _res6)) < 0;
			}

			// Value of R1 that selects the layout; -1 means no match.
			int selectedCase;
			// The tree compares signed: 17 is tested first, values above 17 go on to test 23 and
			// 32, values below go on to test 2. A value such as 0xFFFFFFFF counts as -1, below 17,
			// fails the test for 2 and ends as -1.
			if (ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				selectedCase = 17;
			}
			else
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					// The same comparison is repeated with C left unchanged; the greater-than test
					// below reads only Z, N and V.
					var _res7 = ctx.R1;
					var _res8 = 17u;
					var _res9 = _res7 - _res8;
					ctx.N = (int)(_res9) < 0;
					ctx.Z = _res9 == 0;
					ctx.V = (int)((_res7 ^ _res8) & (_res7 ^ _res9)) < 0;
				}
				// Signed greater-than is Z clear and N equal to V. For R1 = 20, 20 - 17 = 3 gives
				// Z, N and V all clear, so 20 goes to the upper tests and, matching neither 23 nor
				// 32, ends as -1.
				if (!ctx.Z && ctx.N == ctx.V)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					{
						var _tmp11 = ctx.R1;
						var _tmp12 = 23u;
						var _res13 = _tmp11 - _tmp12;
						ctx.N = (int)(_res13) < 0;
						ctx.Z = _res13 == 0;
						ctx.C = _tmp11 >= _tmp12;
						ctx.V = (int)((_tmp11 ^ _tmp12) & (_tmp11 ^ _res13)) < 0;
					}
					if (ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						selectedCase = 23;
					}
					else
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						{
							var _tmp14 = ctx.R1;
							var _tmp15 = 32u;
							var _res16 = _tmp14 - _tmp15;
							ctx.N = (int)(_res16) < 0;
							ctx.Z = _res16 == 0;
							ctx.C = _tmp14 >= _tmp15;
							ctx.V = (int)((_tmp14 ^ _tmp15) & (_tmp14 ^ _res16)) < 0;
						}
						if (ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							selectedCase = 32;
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							selectedCase = -1;
						}
					}
				}
				else
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					var _res10 = ctx.R1 - 2;
					// Only Z is updated here, the one flag the next test reads.
					ctx.Z = _res10 == 0;
					if (ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						selectedCase = 2;
					}
					else
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						selectedCase = -1;
					}
				}
			}

			// Value 2 writes byte 0x80 to the first byte of the records at 384, 408 and 432, and
			// copies 24 bytes from 0x80DC37C into the record at 456.
			if (selectedCase == 2)
			{
				Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 4, 5, 7, 1);
				// R0 still holds the base loaded before the comparisons and R5 still holds 384, so
				// this is base+384; 204 << 1 = 408 and 216 << 1 = 432 follow.
				ctx.R0 = ctx.R0 + ctx.R5;
				ctx.R1 = 0x80;
				Memory.Write8(ctx.R0, (byte)ctx.R1);
				ctx.R0 = Loads.Word(ctx.R4, 0x520052);
				ctx.R2 = 204;
				ctx.R2 = ctx.R2 << 1;
				ctx.R0 = ctx.R0 + ctx.R2;
				Memory.Write8(ctx.R0, (byte)ctx.R1);
				ctx.R0 = Loads.Word(ctx.R4, 0x5B005B);
				ctx.R3 = 216;
				ctx.R3 = ctx.R3 << 1;
				ctx.R0 = ctx.R0 + ctx.R3;
				Memory.Write8(ctx.R0, (byte)ctx.R1);
				// The base is read again into R1 to form the destination base+456 (228 << 1).
				ctx.R1 = Loads.Word(ctx.R4, 0x760076);
				ctx.R6 = 228;
				ctx.R6 = ctx.R6 << 1;
				{
					var _tmp29 = ctx.R1;
					var _tmp30 = ctx.R6;
					var _res31 = _tmp29 + _tmp30;
					ctx.N = (int)(_res31) < 0;
					ctx.Z = _res31 == 0;
					ctx.C = _res31 < _tmp29;
					ctx.V = (int)((_tmp29 ^ _res31) & (_tmp30 ^ _res31)) < 0;
					ctx.R1 = _res31;
				}
				ctx.R0 = 0x80DC37C;

				// Two rounds of a three-word load and a three-word store copy 24 bytes, with
				// source and destination each advanced by 12 per round.
				ctx.R2 = Memory.Read32(ctx.R0, 0xC8C4C8C4);
				ctx.R3 = Memory.Read32(ctx.R0 + 4, 0xC8C4C8C4);
				ctx.R7 = Memory.Read32(ctx.R0 + 8, 0xC8C4C8C4);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
				ctx.R0 = ctx.R0 + 12;
				Memory.Write32(ctx.R1, ctx.R2);
				Memory.Write32(ctx.R1 + 4, ctx.R3);
				Memory.Write32(ctx.R1 + 8, ctx.R7);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
				ctx.R1 = ctx.R1 + 12;

				ctx.R2 = Memory.Read32(ctx.R0, 0xF7E4F7E4);
				ctx.R6 = Memory.Read32(ctx.R0 + 4, 0xF7E4F7E4);
				ctx.R7 = Memory.Read32(ctx.R0 + 8, 0xF7E4F7E4);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
				ctx.R0 = ctx.R0 + 12;
				Memory.Write32(ctx.R1, ctx.R2);
				Memory.Write32(ctx.R1 + 4, ctx.R6);
				Memory.Write32(ctx.R1 + 8, ctx.R7);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
				ctx.R1 = ctx.R1 + 12;

				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x801FE27;
				Funcs.ResetUnusedInputStruct(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FE26)) return;

				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
				// ShowWindows gets R0 = base+384, R1 = 1 and R2 = 0; this relies on R5 still
				// holding 384 after RestoreSavedWindows and ResetUnusedInputStruct.
				ctx.R0 = Loads.Word(ctx.R4, 0x21012101);
				{
					var _tmp38 = ctx.R0;
					var _tmp39 = ctx.R5;
					var _res40 = _tmp38 + _tmp39;
					ctx.C = _res40 < _tmp38;
					ctx.V = (int)((_tmp38 ^ _res40) & (_tmp39 ^ _res40)) < 0;
					ctx.R0 = _res40;
				}
				ctx.R1 = 1;
				{
					// R2 is cleared as a flag-setting move, so N ends clear and Z set.
					uint _res0 = 0;
					ctx.N = (int)(_res0) < 0;
					ctx.Z = _res0 == 0;
					ctx.R2 = _res0;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x801FE33;
				Funcs.ShowWindows(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FE32)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else if (selectedCase == -1)
			{
				// Any unmatched value fills all four records from one table. R12 holds the
				// pointer's address, R8 holds 384, R3 is the byte offset and R2 the count; R4 and
				// R8 are overwritten here and come back only from the stack in the epilogue.
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 0, 2);
				ctx.R5 = 0x203B27C;
				ctx.R12 = ctx.R5;
				ctx.R6 = 192;
				ctx.R6 = ctx.R6 << 1;
				ctx.R8 = ctx.R6;
				ctx.R4 = 0x80DC31C;
				ctx.R3 = 0;
				ctx.R2 = 3;
				// R2 is 3, 2, 1, 0 at the start of the passes and the loop stops once the
				// decrement makes it -1, so four passes run with R3 = 0, 24, 48, 72, writing
				// base+384, 408, 432 and 456.
				while (true)
				{
					Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
					if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
					// The base is read again on every pass and the source is reset to 0x80DC31C
					// each time, so every record gets the same 24 bytes.
					ctx.R7 = ctx.R12;
					ctx.R1 = Loads.Word(ctx.R7, 0x44414441);
					ctx.R1 = ctx.R1 + ctx.R3;
					ctx.R1 = ctx.R1 + ctx.R8;
					ctx.R0 = ctx.R4;

					ctx.R5 = Memory.Read32(ctx.R0, 0xC8E0C8E0);
					ctx.R6 = Memory.Read32(ctx.R0 + 4, 0xC8E0C8E0);
					ctx.R7 = Memory.Read32(ctx.R0 + 8, 0xC8E0C8E0);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
					ctx.R0 = ctx.R0 + 12;
					Memory.Write32(ctx.R1, ctx.R5);
					Memory.Write32(ctx.R1 + 4, ctx.R6);
					Memory.Write32(ctx.R1 + 8, ctx.R7);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
					ctx.R1 = ctx.R1 + 12;

					ctx.R5 = Memory.Read32(ctx.R0, 0x33183318);
					ctx.R6 = Memory.Read32(ctx.R0 + 4, 0x33183318);
					ctx.R7 = Memory.Read32(ctx.R0 + 8, 0x33183318);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
					ctx.R0 = ctx.R0 + 12;
					Memory.Write32(ctx.R1, ctx.R5);
					Memory.Write32(ctx.R1 + 4, ctx.R6);
					Memory.Write32(ctx.R1 + 8, ctx.R7);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
					ctx.R1 = ctx.R1 + 12;

					ctx.R3 = ctx.R3 + 24;
					ctx.R2 = ctx.R2 - 1;
					{
						var _tmp136 = ctx.R2;
						var _tmp137 = 0u;
						var _res138 = _tmp136 - _tmp137;
						ctx.N = (int)(_res138) < 0;
						ctx.Z = _res138 == 0;
						ctx.C = _tmp136 >= _tmp137;
						ctx.V = (int)((_tmp136 ^ _tmp137) & (_tmp136 ^ _res138)) < 0;
					}
					// N differing from V after comparing R2 with 0 is the signed less-than test,
					// true only once R2 has gone negative.
					if (ctx.N != ctx.V) break;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x801FF03;
				Funcs.ResetUnusedInputStruct(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FF02)) return;

				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
				// R4 no longer holds 0x203B27C after the loop, so the address is loaded afresh to
				// reach base+384 for ShowWindows, this time with R2 = 1.
				ctx.R0 = 0x203B27C;
				ctx.R0 = Loads.Word(ctx.R0, 0x490049);
				ctx.R1 = 192;
				ctx.R1 = ctx.R1 << 1;
				{
					var _tmp146 = ctx.R0;
					var _tmp147 = ctx.R1;
					var _res148 = _tmp146 + _tmp147;
					ctx.C = _res148 < _tmp146;
					ctx.V = (int)((_tmp146 ^ _res148) & (_tmp147 ^ _res148)) < 0;
					ctx.R0 = _res148;
				}
				ctx.R1 = 1;
				{
					uint _res0 = 1;
					ctx.N = (int)(_res0) < 0;
					ctx.Z = _res0 == 0;
					ctx.R2 = _res0;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x801FF15;
				Funcs.ShowWindows(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FF14)) return;
			}
			else
			{
				if (selectedCase == 17)
				{
					// Value 17 calls sub_80205D0, copies 24 bytes from 0x80DC334 into the record
					// at 432, then calls sub_8012CAC.
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x801FE3D;
					Funcs.sub_80205D0(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FE3C)) return;
					Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 1, 2, 5, 2);
					// R0 keeps 432 through the copy, which uses only R1, R2, R3, R5, R6 and R7, so
					// it can be added to the base again below.
					ctx.R2 = Loads.Word(ctx.R4, 0x400040);
					ctx.R0 = 216;
					ctx.R0 = ctx.R0 << 1;
					ctx.R2 = ctx.R2 + ctx.R0;
					ctx.R1 = 0x80DC334;

					ctx.R3 = Memory.Read32(ctx.R1, 0xC9A8C9A8);
					ctx.R5 = Memory.Read32(ctx.R1 + 4, 0xC9A8C9A8);
					ctx.R6 = Memory.Read32(ctx.R1 + 8, 0xC9A8C9A8);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
					ctx.R1 = ctx.R1 + 12;
					Memory.Write32(ctx.R2, ctx.R3);
					Memory.Write32(ctx.R2 + 4, ctx.R5);
					Memory.Write32(ctx.R2 + 8, ctx.R6);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R2, 3);
					ctx.R2 = ctx.R2 + 12;

					ctx.R3 = Memory.Read32(ctx.R1, 0x68216821);
					ctx.R5 = Memory.Read32(ctx.R1 + 4, 0x68216821);
					ctx.R7 = Memory.Read32(ctx.R1 + 8, 0x68216821);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
					ctx.R1 = ctx.R1 + 12;
					Memory.Write32(ctx.R2, ctx.R3);
					Memory.Write32(ctx.R2 + 4, ctx.R5);
					Memory.Write32(ctx.R2 + 8, ctx.R7);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R2, 3);
					ctx.R2 = ctx.R2 + 12;

					ctx.R1 = Loads.Word(ctx.R4, 0x317C317C);

					// R0 becomes base+432 for the first argument before R1 is turned into base+124
					// for the second.
					ctx.R0 = ctx.R1 + ctx.R0;

					{
						var _tmp56 = ctx.R1;
						var _tmp57 = 124u;
						var _res58 = _tmp56 + _tmp57;
						ctx.N = (int)(_res58) < 0;
						ctx.Z = _res58 == 0;
						ctx.C = _res58 < _tmp56;
						ctx.V = (int)((_tmp56 ^ _res58) & (_tmp57 ^ _res58)) < 0;
						ctx.R1 = _res58;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x801FE59;
					Funcs.sub_8012CAC(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FE58)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x801FE5D;
					Funcs.ResetUnusedInputStruct(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FE5C)) return;
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
					ctx.R0 = Loads.Word(ctx.R4, 0x760076);
					// The copy above overwrote R5, so 384 is rebuilt in R6 to form base+384 for
					// the ShowWindows call after the branches.
					ctx.R6 = 192;
					ctx.R6 = ctx.R6 << 1;

					{
						var _tmp72 = ctx.R0;
						var _tmp73 = ctx.R6;
						var _res74 = _tmp72 + _tmp73;
						ctx.C = _res74 < _tmp72;
						ctx.V = (int)((_tmp72 ^ _res74) & (_tmp73 ^ _res74)) < 0;
						ctx.R0 = _res74;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					if (selectedCase == 23)
					{
						// Value 23 calls sub_802069C and then makes the same 24-byte copy from
						// 0x80DC334 into the record at 432 as value 17.
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x801FE71;
						Funcs.sub_802069C(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FE70)) return;
						Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 2, 4, 2);
						ctx.R2 = Loads.Word(ctx.R4, 0x400040);
						ctx.R0 = 216;
						ctx.R0 = ctx.R0 << 1;
						ctx.R2 = ctx.R2 + ctx.R0;
						ctx.R1 = 0x80DC334;

						ctx.R3 = Memory.Read32(ctx.R1, 0xC9C8C9C8);
						ctx.R6 = Memory.Read32(ctx.R1 + 4, 0xC9C8C9C8);
						ctx.R7 = Memory.Read32(ctx.R1 + 8, 0xC9C8C9C8);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
						ctx.R1 = ctx.R1 + 12;
						Memory.Write32(ctx.R2, ctx.R3);
						Memory.Write32(ctx.R2 + 4, ctx.R6);
						Memory.Write32(ctx.R2 + 8, ctx.R7);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R2, 3);
						ctx.R2 = ctx.R2 + 12;

						ctx.R3 = Memory.Read32(ctx.R1, 0xE015E015);
						ctx.R6 = Memory.Read32(ctx.R1 + 4, 0xE015E015);
						ctx.R7 = Memory.Read32(ctx.R1 + 8, 0xE015E015);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
						ctx.R1 = ctx.R1 + 12;
						Memory.Write32(ctx.R2, ctx.R3);
						Memory.Write32(ctx.R2 + 4, ctx.R6);
						Memory.Write32(ctx.R2 + 8, ctx.R7);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R2, 3);
						ctx.R2 = ctx.R2 + 12;

						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						// Value 32 calls CreateGulpinLinkMenu, then copies 24 bytes from 0x80DC31C
						// into the record at 408 and 24 bytes from 0x80DC34C into the record at
						// 432.
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x801FE8D;
						Funcs.CreateGulpinLinkMenu(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FE8C)) return;
						Scheduler.Cycles += 8 + CPUTiming.ROMFetch(6, 2, 2, 9, 3);
						ctx.R1 = Loads.Word(ctx.R4, 0x7F007F);
						ctx.R7 = 204;
						ctx.R7 = ctx.R7 << 1;
						ctx.R1 = ctx.R1 + ctx.R7;
						ctx.R0 = 0x80DC31C;

						ctx.R2 = Memory.Read32(ctx.R0, 0xC88CC88C);
						ctx.R3 = Memory.Read32(ctx.R0 + 4, 0xC88CC88C);
						ctx.R6 = Memory.Read32(ctx.R0 + 8, 0xC88CC88C);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
						ctx.R0 = ctx.R0 + 12;
						Memory.Write32(ctx.R1, ctx.R2);
						Memory.Write32(ctx.R1 + 4, ctx.R3);
						Memory.Write32(ctx.R1 + 8, ctx.R6);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
						ctx.R1 = ctx.R1 + 12;

						ctx.R2 = Memory.Read32(ctx.R0, 0x68226822);
						ctx.R3 = Memory.Read32(ctx.R0 + 4, 0x68226822);
						ctx.R7 = Memory.Read32(ctx.R0 + 8, 0x68226822);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
						ctx.R0 = ctx.R0 + 12;
						Memory.Write32(ctx.R1, ctx.R2);
						Memory.Write32(ctx.R1 + 4, ctx.R3);
						Memory.Write32(ctx.R1 + 8, ctx.R7);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
						ctx.R1 = ctx.R1 + 12;

						ctx.R2 = Loads.Word(ctx.R4, 0x400040);
						ctx.R0 = 216;
						ctx.R0 = ctx.R0 << 1;
						ctx.R2 = ctx.R2 + ctx.R0;
						ctx.R1 = 0x80DC34C;

						ctx.R3 = Memory.Read32(ctx.R1, 0xC9C8C9C8);
						ctx.R6 = Memory.Read32(ctx.R1 + 4, 0xC9C8C9C8);
						ctx.R7 = Memory.Read32(ctx.R1 + 8, 0xC9C8C9C8);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
						ctx.R1 = ctx.R1 + 12;
						Memory.Write32(ctx.R2, ctx.R3);
						Memory.Write32(ctx.R2 + 4, ctx.R6);
						Memory.Write32(ctx.R2 + 8, ctx.R7);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R2, 3);
						ctx.R2 = ctx.R2 + 12;

						ctx.R3 = Memory.Read32(ctx.R1, 0x68216821);
						ctx.R6 = Memory.Read32(ctx.R1 + 4, 0x68216821);
						ctx.R7 = Memory.Read32(ctx.R1 + 8, 0x68216821);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
						ctx.R1 = ctx.R1 + 12;
						Memory.Write32(ctx.R2, ctx.R3);
						Memory.Write32(ctx.R2 + 4, ctx.R6);
						Memory.Write32(ctx.R2 + 8, ctx.R7);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R2, 3);
						ctx.R2 = ctx.R2 + 12;
					}

					// Shared by values 23 and 32: R0 still holds 432 from the last record offset,
					// so sub_8012CAC gets base+432 and base+124 as for value 17.
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
					ctx.R1 = Loads.Word(ctx.R4, 0x317C317C);

					ctx.R0 = ctx.R1 + ctx.R0;

					{
						var _tmp105 = ctx.R1;
						var _tmp106 = 124u;
						var _res107 = _tmp105 + _tmp106;
						ctx.N = (int)(_res107) < 0;
						ctx.Z = _res107 == 0;
						ctx.C = _res107 < _tmp105;
						ctx.V = (int)((_tmp105 ^ _res107) & (_tmp106 ^ _res107)) < 0;
						ctx.R1 = _res107;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x801FEBB;
					Funcs.sub_8012CAC(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FEBA)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x801FEBF;
					Funcs.ResetUnusedInputStruct(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FEBE)) return;

					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
					// Neither the 23 nor the 32 path writes R5, so base+R5 is base+384 as long as
					// the calls leave R5 as it was.
					ctx.R0 = Loads.Word(ctx.R4, 0x21012101);
					{
						var _tmp113 = ctx.R0;
						var _tmp114 = ctx.R5;
						var _res115 = _tmp113 + _tmp114;
						ctx.C = _res115 < _tmp113;
						ctx.V = (int)((_tmp113 ^ _res115) & (_tmp114 ^ _res115)) < 0;
						ctx.R0 = _res115;
					}
				}

				// Values 17, 23 and 32 all arrive here with R0 = base+384, and ShowWindows gets R1
				// = 1 and R2 = 1.
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R1 = 1;
				{
					uint _res0 = 1;
					ctx.N = (int)(_res0) < 0;
					ctx.Z = _res0 == 0;
					ctx.R2 = _res0;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x801FECB;
				Funcs.ShowWindows(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FECA)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}

			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
			// Pops in reverse order of the pushes: the top word goes through R3 into R8, then four
			// words into R4–R7, then the return address into R0, leaving SP at its value on entry.
			ctx.R3 = Memory.Read32(ctx.R13, 0xBCF0BCF0);
			ctx.R13 = ctx.R13 + 4;
			ctx.R8 = ctx.R3;
			ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
			ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47004700);
			ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47004700);
			ctx.R7 = Memory.Read32(ctx.R13 + 12, 0x47004700);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
			ctx.R13 = ctx.R13 + 16;
			ctx.R0 = Memory.Read32(ctx.R13, 0);
			ctx.R13 = ctx.R13 + 4;
			uint returnAddress = ctx.R0;
			// Bit 0 of the popped address tells JumpCycles which instruction set the target uses.
			Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
			// When the popped address matches the one saved at entry, nothing more is done and the
			// method ends.
			if ((returnAddress & ~1u) != mySavedReturn) {
				// The range test is unsigned: with start 0x801FDC2 and length 0x166 only addresses
				// 0x801FDC2 to 0x801FF27 throw, while lower addresses wrap to large values and go
				// to IndirectJump.
				if ((returnAddress & ~1u) - 0x801FDC2 < 0x166) throw Recomp.JumpError("sub_801FDC0", 0x801FF1C, returnAddress);
				Recomp.IndirectJump(ctx, returnAddress);
			}
		}
    }
}
