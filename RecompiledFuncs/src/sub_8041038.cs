/*
 * Both functions work on the shared register context `ctx` and emulated memory, and thread results
 * through R0–R3 as arguments and return values. Each one takes an entity at R1 and reads its
 * apparent weather. It passes that weather and a halfword read at R2+2 to GetEffectiveMoveId, then
 * looks the resulting move id up through sub_800ECB8. sub_8041038 fills a record at R0 from the
 * lookup and related fields. sub_8041108 runs a fixed sequence of calls, but only when both the
 * record's first halfword and the lookup's value are nonzero. Both charge cycle costs to the
 * shared `Cycles` counter, save and restore registers on the emulated stack, and return through
 * the saved R14.
 */
using System;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using LibRecomp;

namespace RecompiledFuncs {
	public static partial class Funcs {
		public static partial class Original {
			/// <summary>
			/// Fills the record at R0 for the entity at R1, using the halfword at R2+2 and the
			/// value in R3. If the looked-up value at offset 2 is zero, only the record's first
			/// halfword is written (as zero). Otherwise it writes the move id at +0, the halfword
			/// from [R1+112]+4 at +2, and the entity's words at +12 and +16 divided by 256 at +4
			/// and +6. It also writes the result of sub_800E710/sub_800569C at +8, the byte at
			/// [R1+112]+70 at +12, and zero at +16.
			/// </summary>
			public static void sub_8041038(RecompContext ctx)
			{
				// Compared against the popped return target at the end, to decide whether control
				// simply returns to the caller or must jump elsewhere.
				uint returnAddress = ctx.R14 & ~(uint)1;
				Cycles += 2 + CPUTiming.ROMFetch(8, 2, 4, 0, 2);
				// Lets pending scheduler events run before any work once the cycle counter reaches
				// the next event time.
				if (Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
				uint sp = ctx.R13;
				uint _spOffset;
				_spOffset = sp - 20;
				Write32(_spOffset, (ctx.R4));
				Write32(_spOffset + 4, (ctx.R5));
				Write32(_spOffset + 8, (ctx.R6));
				Write32(_spOffset + 12, (ctx.R7));
				Write32(_spOffset + 16, (ctx.R14));
				// A multi-word store is cheaper than separate stores, so the saving for five
				// sequential words is taken back from the counter.
				Cycles -= CPUTiming.SequentialSaving(_spOffset, 5);
				ctx.R13 -= 20;
				// R8–R10 can only be saved by first copying them into R5–R7, so this second push
				// must follow the first. The epilogue depends on this exact layout.
				ctx.R7 = ctx.R10;
				ctx.R6 = ctx.R9;
				ctx.R5 = ctx.R8;
				sp = ctx.R13;
				_spOffset = sp - 12;
				Write32(_spOffset, (ctx.R5));
				Write32(_spOffset + 4, (ctx.R6));
				Write32(_spOffset + 8, (ctx.R7));
				Cycles -= CPUTiming.SequentialSaving(_spOffset, 3);
				ctx.R13 -= 12;
				// Reserves one word at [R13] as a local slot, used to keep the move id across the
				// calls that follow.
				ctx.R13 -= 4;
				ctx.R6 = ctx.R0;
				ctx.R7 = ctx.R1;
				ctx.R8 = ctx.R2;
				ctx.R10 = ctx.R3;
				// R9 keeps the word at R1+112 for the whole function. Its fields at +4 and +70 are
				// read later.
				ctx.R0 = Loads.Word(ctx.R7 + 112);
				ctx.R9 = ctx.R0;
				ctx.R4 = Loads.Halfword(ctx.R2 + 2);
				ctx.R0 = (ctx.R7 + (uint)0);
				ctx.N = (int) (ctx.R0) < 0;
				ctx.Z = ctx.R0 == 0;
				ctx.C = ctx.R0 < ctx.R7;
				ctx.V = (int) ((ctx.R7 ^ ctx.R0) & ((uint)0 ^ ctx.R0)) < 0;

				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = (134484057);
				Funcs.GetApparentWeather(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134484056)) return;
				Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
				ctx.R1 = ctx.R0;
				// Shifting left then right by 24 keeps only the low byte, so 0x1234 becomes 0x34.
				ctx.R1 <<= 24;
				ctx.R1 >>= 24;
				ctx.R0 = (ctx.R4 + (uint)0);
				ctx.N = (int) (ctx.R0) < 0;
				ctx.Z = ctx.R0 == 0;
				ctx.C = ctx.R0 < ctx.R4;
				ctx.V = (int) ((ctx.R4 ^ ctx.R0) & ((uint)0 ^ ctx.R0)) < 0;

				// R2 carries the caller's original R3 (kept in R10) as the third argument.
				ctx.R2 = ctx.R10;
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = (134484071);
				Funcs.GetEffectiveMoveId(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134484070)) return;
				Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
				// Keeps the low 16 bits of the move id, which is also stored in the local slot for
				// the record's first halfword.
				ctx.R0 <<= 16;
				ctx.R0 >>= 16;
				ctx.N = (int) (ctx.R0) < 0;
				ctx.Z = ctx.R0 == 0;
				ctx.C =  ((ctx.R0 << 16) & 0x8000) != 0;

				Write32(ctx.R13, (ctx.R0));
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = (134484081);
				Funcs.sub_800ECB8(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134484080)) return;
				Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
				ctx.R1 = 2;
				// R0 is the pointer returned by sub_800ECB8. The signed halfword at offset 2
				// decides which path runs.
				ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1);
				ctx.N = (int) (ctx.R0 - (uint)0) < 0;
				ctx.Z = ctx.R0 == 0;
				ctx.C = ctx.R0 >= 0;
				ctx.V = (int) ((0 ^ 0) & (ctx.R0 ^ (ctx.R0 - (uint)0))) < 0;

				if (ctx.Z) {
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // includes prefetch flush
					Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);

					// R0 is zero on this path, so the record's first halfword is cleared.
					Write16(ctx.R6 , (ushort) ctx.R0);
				} else {
					Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
					ctx.R0 = ctx.R9;
					ctx.R1 = 4;
					// The move id is computed again, because the calls above do not preserve
					// R0–R3.
					ctx.R5 = Loads.SignedHalfword(ctx.R0 + ctx.R1);
					ctx.R0 = ctx.R8;
					ctx.R4 = Loads.Halfword(ctx.R0 + 2);
					ctx.R0 = (ctx.R7 + (uint)0);
					ctx.N = (int) (ctx.R0) < 0;
					ctx.Z = ctx.R0 == 0;
					ctx.C = ctx.R0 < ctx.R7;
					ctx.V = (int) ((ctx.R7 ^ ctx.R0) & ((uint)0 ^ ctx.R0)) < 0;

					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = (134484105);
					Funcs.GetApparentWeather(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134484104)) return;
					Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
					ctx.R1 = ctx.R0;
					ctx.R1 <<= 24;
					ctx.R1 >>= 24;
					ctx.R0 = (ctx.R4 + (uint)0);
					ctx.N = (int) (ctx.R0) < 0;
					ctx.Z = ctx.R0 == 0;
					ctx.C = ctx.R0 < ctx.R4;
					ctx.V = (int) ((ctx.R4 ^ ctx.R0) & ((uint)0 ^ ctx.R0)) < 0;

					ctx.R2 = ctx.R10;
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = (134484119);
					Funcs.GetEffectiveMoveId(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134484118)) return;
					Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
					ctx.R1 = ctx.R0;
					ctx.R1 <<= 16;
					ctx.R1 >>= 16;
					ctx.R0 = (ctx.R5 + (uint)0);
					ctx.N = (int) (ctx.R0) < 0;
					ctx.Z = ctx.R0 == 0;
					ctx.C = ctx.R0 < ctx.R5;
					ctx.V = (int) ((ctx.R5 ^ ctx.R0) & ((uint)0 ^ ctx.R0)) < 0;

					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = (134484131);
					// Called with R0 = signed halfword from [R1+112]+4, R1 = move id, and R2 =
					// original R3.
					Funcs.sub_800E710(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134484130)) return;
					Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
					ctx.R2 = ctx.R0;
					ctx.R0 = (uint)1;
					// 0 - 1 gives 0xFFFFFFFF, so the Z test checks whether sub_800E710 returned
					// -1.
					ctx.R0 = (uint)0 - ctx.R0;
					ctx.Z = (ctx.R2 - ctx.R0) == 0;

					if (ctx.Z) {
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // includes prefetch flush
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // includes prefetch flush
						ctx.R0 = 0;
						// A -1 result stores zero in the record's word at +8 instead of calling
						// sub_800569C.
						Write32(ctx.R6 + 8, (ctx.R0));
					} else {
						Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
						ctx.R0 = ctx.R6;
						ctx.R0 += (uint)8;
						ctx.R1 = ctx.R7;
						ctx.R1 += 40;
						ctx.V = (int) ((ctx.R7 ^ ctx.R1) & ((uint)40 ^ ctx.R1)) < 0;
						// Passes only the low byte of the sub_800E710 result, with R0 = record+8
						// and R1 = entity+40.
						ctx.R2 <<= 24;
						ctx.R2 >>= 24;
						ctx.N = (int) (ctx.R2) < 0;
						ctx.Z = ctx.R2 == 0;
						ctx.C =  (ctx.R2 & 0x800000) != 0;

						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = (134484157);
						Funcs.sub_800569C(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134484156)) return;
						Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // includes prefetch flush
					}
					Cycles += CPUTiming.ROMFetch(2, 0, 2, 3, 2);
					Cycles += 3;
					ctx.R1 = ctx.R13;
					ctx.R1 = Loads.Halfword(ctx.R1);

					Write16(ctx.R6 , (ushort) ctx.R1);
					ctx.R1 = ctx.R9;
					ctx.R0 = Loads.Halfword(ctx.R1 + 4);

					Write16(ctx.R6 + 2, (ushort) ctx.R0);
					ctx.R0 = Loads.Word(ctx.R7 + 12);
					ctx.N = (int) (ctx.R0 - (uint)0) < 0;
					ctx.V = (int) ((0 ^ 0) & (ctx.R0 ^ (ctx.R0 - (uint)0))) < 0;

					// V is always cleared by the line above, so this test just checks that the
					// word's sign bit is clear.
					if (ctx.N == ctx.V) {
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // includes prefetch flush
					} else {
						Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						// Adding 255 to a negative value before the arithmetic shift makes the
						// division round toward zero. For example, -300 becomes -45, and -45 >> 8
						// is -1, where -300 >> 8 alone would give -2. A positive value such as 600
						// shifts straight to 2.
						ctx.R0 += 255;
					}
					Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
					ctx.R0 = (uint)((int) ctx.R0 >> 8);

					Write16(ctx.R6 + 4, (ushort) ctx.R0);
					ctx.R0 = Loads.Word(ctx.R7 + 16);
					ctx.N = (int) (ctx.R0 - (uint)0) < 0;
					ctx.V = (int) ((0 ^ 0) & (ctx.R0 ^ (ctx.R0 - (uint)0))) < 0;

					if (ctx.N == ctx.V) {
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // includes prefetch flush
					} else {
						Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						ctx.R0 += 255;
					}
					Cycles += 1 + CPUTiming.ROMFetch(2, 2, 3, 1, 1);
					ctx.R0 = (uint)((int) ctx.R0 >> 8);

					Write16(ctx.R6 + 6, (ushort) ctx.R0);
					ctx.R0 = ctx.R9;
					ctx.R0 += (70);
					ctx.C = ctx.R0 < ctx.R9;
					ctx.V = (int) ((ctx.R9 ^ ctx.R0) & ((uint)70 ^ ctx.R0)) < 0;
					// Only one byte is read, so the word stored at record+12 lies in the range
					// 0–255.
					ctx.R0 = Read8(ctx.R0);

					Write32(ctx.R6 + 12, (ctx.R0));
					ctx.R0 = 0;

					Write32(ctx.R6 + 16, (ctx.R0));
					ctx.N = (int) (ctx.R0) < 0;
					ctx.Z = ctx.R0 == 0;
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // includes prefetch flush
				}
				Cycles += CPUTiming.ROMFetch(3, 0, 2, 1, 2);
				Cycles += 3;
				// Drops the local slot, then pops the saved R8–R10 values through R3–R5. This
				// reverses the two pushes in the opposite order.
				ctx.R13 += 4;
				uint newaddr;
				newaddr = ctx.R13;
				Cycles -= CPUTiming.SequentialSaving(newaddr, 3);
				ctx.R3 = Read32(newaddr);
				ctx.R4 = Read32(newaddr + 4);
				ctx.R5 = Read32(newaddr + 8);
				ctx.R13 += 12;
				ctx.R8 = ctx.R3;
				ctx.R9 = ctx.R4;
				ctx.R10 = ctx.R5;
				newaddr = ctx.R13;
				Cycles -= CPUTiming.SequentialSaving(newaddr, 4);
				ctx.R4 = Read32(newaddr);
				ctx.R5 = Read32(newaddr + 4);
				ctx.R6 = Read32(newaddr + 8);
				ctx.R7 = Read32(newaddr + 12);
				ctx.R13 += 16;
				newaddr = ctx.R13;
				// The R14 saved at entry is popped into R0 and used as the jump target.
				ctx.R0 = Read32(newaddr);
				ctx.R13 += 4;
				uint targetAddress = ctx.R0;
				Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0);
				// A target equal to the caller's return address needs no action, because returning
				// from this method continues the caller. A target inside this function's own
				// address span raises a jump error. Any other target is dispatched through
				// IndirectJump.
				if ((targetAddress & ~(uint)1) != returnAddress) {
					if ((targetAddress & ~(uint)1) >= 134484026 && (targetAddress & ~(uint)1) < 134484026 + 204) {
						throw Recomp.JumpError(nameof(sub_8041038), 134484228, targetAddress);
					} else {
						Recomp.IndirectJump(ctx, targetAddress);
					}
				}
			}
			/// <summary>
			/// Resolves the move id for the entity at R1 from the halfword at R2+2 and the value in
			/// R3, then looks it up via sub_800ECB8. The action sequence runs only when the
			/// halfword at R0 and the signed halfword at offset 2 of the lookup are both nonzero.
			/// In that case it calls sub_8041500 and sub_800E52C with the record, sub_800EEF8 with
			/// the move id, and DungeonRunFrameActions with 90. sub_8042DD4 is called with the
			/// entity and 1.
			/// </summary>
			public static void sub_8041108(RecompContext ctx)
			{
				uint returnAddress = ctx.R14 & ~(uint)1;
				Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
				if (Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
				uint sp = ctx.R13;
				uint _spOffset;
				_spOffset = sp - 20;
				Write32(_spOffset, (ctx.R4));
				Write32(_spOffset + 4, (ctx.R5));
				Write32(_spOffset + 8, (ctx.R6));
				Write32(_spOffset + 12, (ctx.R7));
				Write32(_spOffset + 16, (ctx.R14));
				Cycles -= CPUTiming.SequentialSaving(_spOffset, 5);
				ctx.R13 -= 20;
				// R6, R7 and R5 hold the caller's R0, R1 and R3 across every call, because the
				// callees receive their arguments in R0–R3.
				ctx.R6 = ctx.R0;
				ctx.R7 = ctx.R1;
				ctx.R5 = ctx.R3;
				ctx.R4 = Loads.Halfword(ctx.R2 + 2);
				ctx.R0 = (ctx.R7 + (uint)0);
				ctx.N = (int) (ctx.R0) < 0;
				ctx.Z = ctx.R0 == 0;
				ctx.C = ctx.R0 < ctx.R7;
				ctx.V = (int) ((ctx.R7 ^ ctx.R0) & ((uint)0 ^ ctx.R0)) < 0;

				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = (134484249);
				Funcs.GetApparentWeather(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134484248)) return;
				Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
				ctx.R1 = ctx.R0;
				ctx.R1 <<= 24;
				ctx.R1 >>= 24;
				ctx.R0 = ctx.R4;
				ctx.R2 = (ctx.R5 + (uint)0);
				ctx.N = (int) (ctx.R2) < 0;
				ctx.Z = ctx.R2 == 0;
				ctx.C = ctx.R2 < ctx.R5;
				ctx.V = (int) ((ctx.R5 ^ ctx.R2) & ((uint)0 ^ ctx.R2)) < 0;

				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = (134484263);
				Funcs.GetEffectiveMoveId(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134484262)) return;
				Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
				// R4 keeps the low 16 bits of the move id for both sub_800ECB8 and sub_800EEF8.
				ctx.R0 <<= 16;
				ctx.R4 = ctx.R0;
				ctx.R4 >>= 16;
				ctx.R0 = (ctx.R4 + (uint)0);
				ctx.N = (int) (ctx.R0) < 0;
				ctx.Z = ctx.R0 == 0;
				ctx.C = ctx.R0 < ctx.R4;
				ctx.V = (int) ((ctx.R4 ^ ctx.R0) & ((uint)0 ^ ctx.R0)) < 0;

				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = (134484273);
				Funcs.sub_800ECB8(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134484272)) return;
				Cycles += CPUTiming.ROMFetch(2, 0, 1, 1, 1);
				Cycles += 2;
				ctx.R2 = 2;
				// Fetched before the test of [R6], so both conditions below can be checked without
				// another call.
				ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2);
				ctx.R0 = Loads.Halfword(ctx.R6);
				ctx.N = (int) (ctx.R0 - (uint)0) < 0;
				ctx.Z = ctx.R0 == 0;
				ctx.C = ctx.R0 >= 0;
				ctx.V = (int) ((0 ^ 0) & (ctx.R0 ^ (ctx.R0 - (uint)0))) < 0;

				// Nothing else runs if the first halfword at R0 is zero.
				if (ctx.Z) {
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // includes prefetch flush
				} else {
					Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					ctx.N = (int) (ctx.R1 - (uint)0) < 0;
					ctx.Z = ctx.R1 == 0;
					ctx.C = ctx.R1 >= 0;
					ctx.V = (int) ((0 ^ 0) & (ctx.R1 ^ (ctx.R1 - (uint)0))) < 0;

					if (ctx.Z) {
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // includes prefetch flush
					} else {
						Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						ctx.R0 = ctx.R6;
						ctx.R0 = (uint)0 + ctx.R0;
						ctx.N = (int) (ctx.R0) < 0;
						ctx.Z = ctx.R0 == 0;
						ctx.C = ctx.R0 < ctx.R6;
						ctx.V = (int) ((ctx.R6 ^ ctx.R0) & ((uint)0 ^ ctx.R0)) < 0;

						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = (134484293);
						Funcs.sub_8041500(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134484292)) return;
						Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						ctx.R0 = ctx.R4;
						ctx.R0 = (uint)0 + ctx.R0;
						ctx.N = (int) (ctx.R0) < 0;
						ctx.Z = ctx.R0 == 0;
						ctx.C = ctx.R0 < ctx.R4;
						ctx.V = (int) ((ctx.R4 ^ ctx.R0) & ((uint)0 ^ ctx.R0)) < 0;

						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = (134484299);
						Funcs.sub_800EEF8(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134484298)) return;
						// sub_800EF64 receives in R0 whatever sub_800EEF8 returned, because R0 is
						// not reloaded in between.
						Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = (134484303);
						Funcs.sub_800EF64(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134484302)) return;
						Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						// 90 is passed unchanged as DungeonRunFrameActions' only argument.
						ctx.R0 = 90;
						ctx.N = (int) (ctx.R0) < 0;
						ctx.Z = ctx.R0 == 0;
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = (134484309);
						Funcs.DungeonRunFrameActions(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134484308)) return;
						Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						ctx.R0 = ctx.R6;
						ctx.R0 = (uint)0 + ctx.R0;
						ctx.N = (int) (ctx.R0) < 0;
						ctx.Z = ctx.R0 == 0;
						ctx.C = ctx.R0 < ctx.R6;
						ctx.V = (int) ((ctx.R6 ^ ctx.R0) & ((uint)0 ^ ctx.R0)) < 0;

						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = (134484315);
						Funcs.sub_800E52C(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134484314)) return;
						// The result of sub_800E52C stays in R0 as the first argument to
						// sub_8042DD4, alongside the entity in R1 and 1 in R2.
						Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
						ctx.R1 = ctx.R7;
						ctx.R1 += (0);
						ctx.C = ctx.R1 < ctx.R7;
						ctx.V = (int) ((ctx.R7 ^ ctx.R1) & ((uint)0 ^ ctx.R1)) < 0;

						ctx.R2 = 1;
						ctx.N = (int) (ctx.R2) < 0;
						ctx.Z = ctx.R2 == 0;
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = (134484323);
						Funcs.sub_8042DD4(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134484322)) return;
					}
				}
				Cycles += CPUTiming.ROMFetch(0, 0, 1, 1, 1);
				Cycles += 2;
				uint newaddr;
				// No local slot or high registers were pushed here, so R4–R7 are popped first, and
				// then the saved R14 is popped into R0.
				newaddr = ctx.R13;
				ctx.R4 = Read32(newaddr);
				ctx.R5 = Read32(newaddr + 4);
				ctx.R6 = Read32(newaddr + 8);
				ctx.R7 = Read32(newaddr + 12);
				Cycles -= CPUTiming.SequentialSaving(newaddr, 4);
				ctx.R13 += 16;
				newaddr = ctx.R13 - 0;
				ctx.R0 = Read32(newaddr);
				ctx.R13 += 4;
				uint targetAddress = ctx.R0;
				Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0);
				// Uses the same return-or-jump rule as in sub_8041038, with this function's own
				// address span as the error range.
				if ((targetAddress & ~(uint)1) != returnAddress) {
					if ((targetAddress & ~(uint)1) >= 134484234 && (targetAddress & ~(uint)1) < 134484234 + 94) {
						throw Recomp.JumpError(nameof(sub_8041108), 134484326, targetAddress);
					} else {
						Recomp.IndirectJump(ctx, targetAddress);
					}
				}
			}
		}
	}
}
