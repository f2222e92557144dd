/*
 * Both methods take a pointer in R0 to two signed halfword coordinates, look the tile up through
 * GetTileMut, and act only when the tile's flag halfword has bits 0-1 and bits 4 and 8 all clear.
 * In that case they set the low two bits to 1, set R8 to 1 and visit the 3x3 block of coordinates
 * centred on that position. sub_804AD34 then also walks a 20-slot table of words and calls
 * UpdateTrapsVisibility and sub_8042A14. sub_804AE08 instead also sets bit 4 of the halfword at
 * tile + 4. Each method returns R8 (0 or 1) in R0, adds to the shared Cycles counter as it goes,
 * and services scheduler events once Cycles reaches NextEvent.
 */
using System;
using LibRecomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
	public static unsafe partial class Funcs {
		public static partial class Original {
			public static void sub_804AD34(RecompContext ctx) {
				// Caller's return address with the Thumb bit cleared; the epilogue compares the
				// popped address against it to choose between a plain return and an indirect jump.
				uint ret = ctx.R14 & ~1u;
				Cycles += 2 + CPUTiming.ROMFetch(3, 2, 5, 0, 2);
				if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
				uint _r13 = ctx.R13;
				// The prologue pushes R4-R7 and the link register as a 20-byte block, with the
				// lowest register at the lowest address, then pushes R8 by way of R7 in 4 more
				// bytes; the epilogue pops them in exactly the reverse order, so the two must stay
				// matched.
				uint _sp = _r13 - 20;
				Write32(_sp, ctx.R4);
				Write32(_sp + 4, ctx.R5);
				Write32(_sp + 8, ctx.R6);
				Write32(_sp + 12, ctx.R7);
				Write32(_sp + 16, ctx.R14);
				Cycles -= CPUTiming.SequentialSaving(_sp, 5);
				ctx.R13 = _r13 - 20;
				ctx.R7 = ctx.R8;
				uint _r13_2 = ctx.R13;
				Write32(_r13_2 - 4, ctx.R7);
				ctx.R13 = _r13_2 - 4;
				{
					// Copies R0 into R6; adding zero always leaves C and V false. R6 holds the
					// coordinate pointer for the rest of the method.
					uint _op2 = 0;
					uint _op1 = ctx.R0;
					uint _result = _op1 + _op2;
					ctx.C = _result < _op1;
					ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >> 31 != 0;
					ctx.R6 = _result;
				}
				// R8 is the result flag and stays 0 unless the tile passes both flag tests below.
				ctx.R0 = 0;
				ctx.R8 = ctx.R0;
				ctx.R1 = 0;
				// R0 and R1 get the signed halfwords at R6 and R6+2, which are the arguments to
				// GetTileMut.
				ctx.R0 = SignedHalfword((ctx.R6 + ctx.R1), 1588682417);
				{
					uint _result = 2;
					ctx.N = (_result) >> 31 != 0;
					ctx.Z = _result == 0;
					ctx.R2 = _result;
				}
				ctx.R1 = SignedHalfword(ctx.R6 + ctx.R2, 4230151202);
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// R14 gets the address after the call with bit 0 set, while TryResumeAt takes the
				// even address; if Recomp is unwinding and cannot resume here, the method returns
				// at once without running its epilogue.
				ctx.R14 = 0x804AD4D;
				Funcs.GetTileMut(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804AD4C)) { return; }
				Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
				// R2 keeps the tile pointer returned in R0, and R1 gets that tile's flag halfword.
				ctx.R2 = ctx.R0;
				ctx.R1 = Halfword(ctx.R2, 1074282504);
				ctx.R0 = 3;
				ctx.R0 = ctx.R0 & ctx.R1;
				{
					uint _result = ctx.R0;
					ctx.Z = _result == 0;
				}
				// Any of bits 0-1 set skips all work, so the method returns 0.
				if (!ctx.Z) {
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else {
					Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
					// 136 << 1 = 272, which tests bits 4 and 8 of the flags; either bit set also
					// returns 0.
					ctx.R0 = 136;
					ctx.R0 = ctx.R0 << 1;
					ctx.R0 = ctx.R0 & ctx.R1;
					{
						uint _result = ctx.R0;
						ctx.Z = _result == 0;
					}
					if (!ctx.Z) {
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else {
						Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, 0, 1);
						ctx.R0 = 1;
						ctx.R8 = ctx.R0;
						// 65532 clears bits 0-1 and the OR then sets bit 0, so flags 0x0026 are
						// stored as 0x0025; all other bits are kept.
						ctx.R0 = 65532;
						ctx.R0 = ctx.R0 & ctx.R1;
						ctx.R1 = 1;
						ctx.R0 = ctx.R0 | ctx.R1;
						Write16(ctx.R2, (ushort)ctx.R0);
						// R5 takes the row offsets -1, 0 and 1. R7 holds the next value because R5
						// is reloaded from it at the bottom of the outer loop.
						ctx.R5 = 1;
						ctx.R5 = 0u - ctx.R5;
						while (true) {
							Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
							// R4 takes the column offsets -1, 0 and 1; after the increment the
							// exit test breaks when R4 reaches 2, so the inner loop makes three
							// passes.
							ctx.R4 = 1;
							ctx.R4 = 0u - ctx.R4;
							ctx.R7 = ctx.R5 + 1;
							while (true) {
								Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
								if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
								ctx.R1 = 0;
								// Arguments are rebuilt before each of the three calls as R0 = x +
								// R4 and R1 = R5 + y, because the ARM calling convention does not
								// preserve R0-R3 across a call.
								ctx.R0 = SignedHalfword((ctx.R6 + ctx.R1), 570565122);
								ctx.R0 = ctx.R4 + ctx.R0;
								ctx.R2 = 2;
								ctx.R1 = SignedHalfword(ctx.R6 + ctx.R2, 4160681982);
								{
									uint _op2 = ctx.R1;
									uint _op1 = ctx.R5;
									uint _result = _op1 + _op2;
									ctx.N = (_result) >> 31 != 0;
									ctx.Z = _result == 0;
									ctx.C = _result < _op1;
									ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >> 31 != 0;
									ctx.R1 = _result;
								}
								Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								ctx.R14 = 0x804AD8B;
								Funcs.sub_80498A8(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804AD8A)) { return; }
								Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
								ctx.R1 = 0;
								ctx.R0 = SignedHalfword((ctx.R6 + ctx.R1), 570565122);
								ctx.R0 = ctx.R4 + ctx.R0;
								ctx.R2 = 2;
								ctx.R1 = SignedHalfword(ctx.R6 + ctx.R2, 4160681982);
								{
									uint _op2 = ctx.R1;
									uint _op1 = ctx.R5;
									uint _result = _op1 + _op2;
									ctx.N = (_result) >> 31 != 0;
									ctx.Z = _result == 0;
									ctx.C = _result < _op1;
									ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >> 31 != 0;
									ctx.R1 = _result;
								}
								Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								ctx.R14 = 0x804AD9B;
								Funcs.sub_8049BB0(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804AD9A)) { return; }
								Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
								ctx.R1 = 0;
								ctx.R0 = SignedHalfword((ctx.R6 + ctx.R1), 570565122);
								ctx.R0 = ctx.R4 + ctx.R0;
								ctx.R2 = 2;
								ctx.R1 = SignedHalfword(ctx.R6 + ctx.R2, 4160092149);
								{
									uint _op2 = ctx.R1;
									uint _op1 = ctx.R5;
									uint _result = _op1 + _op2;
									ctx.N = (_result) >> 31 != 0;
									ctx.Z = _result == 0;
									ctx.C = _result < _op1;
									ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >> 31 != 0;
									ctx.R1 = _result;
								}
								Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								ctx.R14 = 0x804ADAB;
								Funcs.DrawMinimapTile(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804ADAA)) { return; }
								Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
								ctx.R4 = ctx.R4 + 1;
								{
									uint _a = ctx.R4;
									uint _b = 1;
									uint _result = _a - _b;
									ctx.N = (_result) >> 31 != 0;
									ctx.Z = _result == 0;
									ctx.V = ((_a ^ _b) & (_a ^ _result)) >> 31 != 0;
								}
								// Signed greater-than test (Z clear and N equal to V): the loop
								// exits once R4 exceeds 1.
								if (!ctx.Z && ctx.N == ctx.V) { break; }
								Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							// The same greater-than-1 test ends the outer loop, so nine cells are
							// visited in all.
							ctx.R5 = ctx.R7;
							{
								uint _a = ctx.R5;
								uint _b = 1;
								uint _result = _a - _b;
								ctx.N = (_result) >> 31 != 0;
								ctx.Z = _result == 0;
								ctx.V = ((_a ^ _b) & (_a ^ _result)) >> 31 != 0;
							}
							if (!ctx.Z && ctx.N == ctx.V) { break; }
							Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
					}
				}
				Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				// The second phase runs only when R8 was set to 1 above.
				ctx.R0 = ctx.R8;
				{
					uint _a = ctx.R0;
					uint _b = 0;
					uint _result = _a - _b;
					ctx.N = (_result) >> 31 != 0;
					ctx.Z = _result == 0;
					ctx.C = _a >= _b;
					ctx.V = ((_a ^ _b) & (_a ^ _result)) >> 31 != 0;
				}
				if (ctx.Z) {
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else {
					Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					// R5 indexes the 20 table slots 0 through 19; the test after the increment
					// breaks once R5 exceeds 19.
					ctx.R5 = 0;
					while (true) {
						Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
						if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
						// Loads a base pointer from the word at this address, then the slot word
						// at base + 79308 + R5 * 4. For R5 = 3 that slot is base + 79320.
						ctx.R0 = 33797144;
						ctx.R0 = Word(ctx.R0, 1242515983);
						ctx.R1 = ctx.R5 << 2;
						ctx.R2 = 79308;
						ctx.R0 = ctx.R0 + ctx.R2;
						ctx.R0 = ctx.R0 + ctx.R1;
						ctx.R4 = Word(ctx.R0, 4160419834);
						{
							uint _op2 = 0;
							uint _op1 = ctx.R4;
							uint _result = _op1 + _op2;
							ctx.N = (_result) >> 31 != 0;
							ctx.Z = _result == 0;
							ctx.C = _result < _op1;
							ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >> 31 != 0;
							ctx.R0 = _result;
						}
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x804ADD3;
						Funcs.EntityIsValid(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804ADD2)) { return; }
						Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						// Only the low byte of the result counts: shifting left by 24 gives zero
						// exactly when that byte is zero, so DetermineMonsterShadow runs only for
						// slots that test nonzero.
						ctx.R0 = ctx.R0 << 24;
						{
							uint _result = ctx.R0;
							ctx.Z = _result == 0;
						}
						if (ctx.Z) {
							Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else {
							Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							{
								uint _op2 = 0;
								uint _op1 = ctx.R4;
								uint _result = _op1 + _op2;
								ctx.N = (_result) >> 31 != 0;
								ctx.Z = _result == 0;
								ctx.C = _result < _op1;
								ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >> 31 != 0;
								ctx.R0 = _result;
							}
							Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 0x804ADDF;
							Funcs.DetermineMonsterShadow(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804ADDE)) { return; }
						}
						Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						ctx.R5 = ctx.R5 + 1;
						{
							uint _a = ctx.R5;
							uint _b = 19;
							uint _result = _a - _b;
							ctx.N = (_result) >> 31 != 0;
							ctx.Z = _result == 0;
							ctx.C = _a >= _b;
							ctx.V = ((_a ^ _b) & (_a ^ _result)) >> 31 != 0;
						}
						if (!ctx.Z && ctx.N == ctx.V) { break; }
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x804ADE9;
					// Called once after all 20 slots. Then sub_8042A14 receives the coordinate
					// pointer from R6.
					Funcs.UpdateTrapsVisibility(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804ADE8)) { return; }
					Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					{
						uint _op2 = 0;
						uint _op1 = ctx.R6;
						uint _result = _op1 + _op2;
						ctx.N = (_result) >> 31 != 0;
						ctx.Z = _result == 0;
						ctx.C = _result < _op1;
						ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >> 31 != 0;
						ctx.R0 = _result;
					}
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x804ADEF;
					Funcs.sub_8042A14(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804ADEE)) { return; }
				}
				Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
				// R8's value becomes the return value in R0 before R8 itself is restored from the
				// stack by way of R3.
				ctx.R0 = ctx.R8;
				uint _r13_3 = ctx.R13;
				uint _sp_2 = _r13_3;
				ctx.R3 = Read32(_sp_2, 3169893616);
				ctx.R13 = _r13_3 + 4;
				ctx.R8 = ctx.R3;
				uint _r13_4 = ctx.R13;
				uint _sp_3 = _r13_4;
				ctx.R4 = Read32(_sp_3, 1191724808);
				ctx.R5 = Read32(_sp_3 + 4, 1191724808);
				ctx.R6 = Read32(_sp_3 + 8, 1191724808);
				ctx.R7 = Read32(_sp_3 + 12, 1191724808);
				Cycles -= CPUTiming.SequentialSaving(_sp_3, 4);
				ctx.R13 = _r13_4 + 16;
				uint _r13_5 = ctx.R13;
				uint _sp_4 = _r13_5;
				// The saved link value is popped into R1 and used as the jump target.
				ctx.R1 = Read32(_sp_4, 0x0);
				ctx.R13 = _r13_5 + 4;
				uint _jumpAddr = ctx.R1;
				Cycles += CPUTiming.JumpCycles(_jumpAddr, (_jumpAddr & 1) != 0);
				// If the target equals the entry return address, this is a normal return.
				// Otherwise, a target inside the fixed range raises a jump error, and any other
				// target goes through IndirectJump.
				if ((_jumpAddr & ~1u) != ret) {
					if ((_jumpAddr & ~1u) >= 134524214 && (_jumpAddr & ~1u) < 134524424) { throw Recomp.JumpError("sub_804AD34", 134524408, _jumpAddr); }
					Recomp.IndirectJump(ctx, _jumpAddr);
				}
			}
			
			/// <summary>
			/// Runs the same tile test as sub_804AD34, but keeps the coordinate pointer in R7
			/// instead of R6. On success it also sets bit 4 of the halfword at tile + 4. Its 3x3
			/// pass calls only sub_8049BB0, and it has no entity or trap phase.
			/// </summary>
			public static void sub_804AE08(RecompContext ctx) {
				uint ret = ctx.R14 & ~1u;
				Cycles += 2 + CPUTiming.ROMFetch(3, 2, 5, 0, 2);
				if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
				uint _r13 = ctx.R13;
				uint _sp = _r13 - 20;
				Write32(_sp, ctx.R4);
				Write32(_sp + 4, ctx.R5);
				Write32(_sp + 8, ctx.R6);
				Write32(_sp + 12, ctx.R7);
				Write32(_sp + 16, ctx.R14);
				Cycles -= CPUTiming.SequentialSaving(_sp, 5);
				ctx.R13 = _r13 - 20;
				ctx.R7 = ctx.R8;
				uint _r13_2 = ctx.R13;
				Write32(_r13_2 - 4, ctx.R7);
				ctx.R13 = _r13_2 - 4;
				{
					uint _op2 = 0;
					uint _op1 = ctx.R0;
					uint _result = _op1 + _op2;
					ctx.C = _result < _op1;
					ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >> 31 != 0;
					ctx.R7 = _result;
				}
				ctx.R0 = 0;
				ctx.R8 = ctx.R0;
				ctx.R1 = 0;
				ctx.R0 = SignedHalfword((ctx.R7 + ctx.R1), 1589206713);
				{
					uint _result = 2;
					ctx.N = (_result) >> 31 != 0;
					ctx.Z = _result == 0;
					ctx.R2 = _result;
				}
				ctx.R1 = SignedHalfword(ctx.R7 + ctx.R2, 4223204280);
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x804AE21;
				Funcs.GetTileMut(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804AE20)) { return; }
				Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
				ctx.R2 = ctx.R0;
				ctx.R1 = Halfword(ctx.R2, 1074282504);
				ctx.R0 = 3;
				ctx.R0 = ctx.R0 & ctx.R1;
				{
					// Compare with zero: Z is set exactly when bits 0-1 of the flags are clear.
					uint _op2 = 0;
					uint _op1 = ctx.R0;
					uint _result = _op1 - _op2;
					ctx.N = (_result) >> 31 != 0;
					ctx.Z = _result == 0;
					ctx.C = _op1 >= _op2;
					ctx.V = ((_op1 ^ _op2) & (_op1 ^ _result)) >> 31 != 0;
				}
				if (!ctx.Z) {
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else {
					Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
					// 136 << 1 = 272, so the tile must also have bits 4 and 8 clear to be marked.
					ctx.R0 = 136;
					ctx.R0 = ctx.R0 << 1;
					ctx.R0 = ctx.R0 & ctx.R1;
					{
						uint _op2 = 0;
						uint _op1 = ctx.R0;
						uint _result = _op1 - _op2;
						ctx.N = (_result) >> 31 != 0;
						ctx.Z = _result == 0;
						ctx.C = _op1 >= _op2;
						ctx.V = ((_op1 ^ _op2) & (_op1 ^ _result)) >> 31 != 0;
					}
					if (!ctx.Z) {
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else {
						Cycles += 2 + CPUTiming.ROMFetch(7, 3, 3, 1, 1);
						ctx.R0 = 1;
						ctx.R8 = ctx.R0;
						ctx.R0 = 65532;
						ctx.R0 = ctx.R0 & ctx.R1;
						ctx.R1 = 1;
						ctx.R0 = ctx.R0 | ctx.R1;
						Write16(ctx.R2, (ushort)ctx.R0);
						// Read-modify-write of the halfword four bytes past the tile: ORing 16
						// sets bit 4 and keeps the rest, so 0x0003 becomes 0x0013.
						ctx.R1 = Halfword((ctx.R2 + 4), 1124614920);
						ctx.R0 = 16;
						ctx.R0 = ctx.R0 | ctx.R1;
						Write16((ctx.R2 + 4), (ushort)ctx.R0);
						ctx.R5 = 1;
						ctx.R5 = 0u - ctx.R5;
						while (true) {
							Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
							ctx.R4 = 1;
							ctx.R4 = 0u - ctx.R4;
							// R6 holds the next row offset, since R7 is taken by the coordinate
							// pointer.
							ctx.R6 = ctx.R5 + 1;
							while (true) {
								Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
								if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
								ctx.R1 = 0;
								// R0 = x + column offset and R1 = row offset + y, reread from R7
								// before each call.
								ctx.R0 = SignedHalfword((ctx.R7 + ctx.R1), 570565122);
								ctx.R0 = ctx.R4 + ctx.R0;
								ctx.R2 = 2;
								ctx.R1 = SignedHalfword(ctx.R7 + ctx.R2, 4160681982);
								{
									uint _op2 = ctx.R1;
									uint _op1 = ctx.R5;
									uint _result = _op1 + _op2;
									ctx.N = (_result) >> 31 != 0;
									ctx.Z = _result == 0;
									ctx.C = _result < _op1;
									ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >> 31 != 0;
									ctx.R1 = _result;
								}
								Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								ctx.R14 = 0x804AE67;
								Funcs.sub_8049BB0(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804AE66)) { return; }
								Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
								ctx.R4 = ctx.R4 + 1;
								{
									uint _a = ctx.R4;
									uint _b = 1;
									uint _result = _a - _b;
									ctx.N = (_result) >> 31 != 0;
									ctx.Z = _result == 0;
									ctx.V = ((_a ^ _b) & (_a ^ _result)) >> 31 != 0;
								}
								// Three passes with R4 = -1, 0 and 1, as in sub_804AD34.
								if (!ctx.Z && ctx.N == ctx.V) { break; }
								Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							ctx.R5 = ctx.R6;
							{
								uint _a = ctx.R5;
								uint _b = 1;
								uint _result = _a - _b;
								ctx.N = (_result) >> 31 != 0;
								ctx.Z = _result == 0;
								ctx.C = _a >= _b;
								ctx.V = ((_a ^ _b) & (_a ^ _result)) >> 31 != 0;
							}
							// Ends after the row offset 1, giving nine calls to sub_8049BB0.
							if (!ctx.Z && ctx.N == ctx.V) { break; }
							Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
					}
				}
				Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
				// Returns R8, which is 1 only when the tile was marked.
				ctx.R0 = ctx.R8;
				uint _r13_3 = ctx.R13;
				uint _sp_2 = _r13_3;
				ctx.R3 = Read32(_sp_2, 3169893616);
				ctx.R13 = _r13_3 + 4;
				ctx.R8 = ctx.R3;
				uint _r13_4 = ctx.R13;
				uint _sp_3 = _r13_4;
				ctx.R4 = Read32(_sp_3, 1191724808);
				ctx.R5 = Read32(_sp_3 + 4, 1191724808);
				ctx.R6 = Read32(_sp_3 + 8, 1191724808);
				ctx.R7 = Read32(_sp_3 + 12, 1191724808);
				Cycles -= CPUTiming.SequentialSaving(_sp_3, 4);
				ctx.R13 = _r13_4 + 16;
				uint _r13_5 = ctx.R13;
				uint _sp_4 = _r13_5;
				ctx.R1 = Read32(_sp_4, 0x0);
				ctx.R13 = _r13_5 + 4;
				uint _jumpAddr = ctx.R1;
				Cycles += CPUTiming.JumpCycles(_jumpAddr, (_jumpAddr & 1) != 0);
				if ((_jumpAddr & ~1u) != ret) {
					// Same return rule as sub_804AD34, with this method's own fixed range for the
					// jump error.
					if ((_jumpAddr & ~1u) >= 134524426 && (_jumpAddr & ~1u) < 134524548) { throw Recomp.JumpError("sub_804AE08", 134524540, _jumpAddr); }
					Recomp.IndirectJump(ctx, _jumpAddr);
				}
			}
		}
	}
}
