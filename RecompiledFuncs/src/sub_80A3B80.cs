/*
 * Two routines run as emulated CPU code over a state struct whose base pointer arrives in R0.
 * RecompContext holds the registers, the N/Z/C/V flags and the stack, and each step is charged to
 * Scheduler.Cycles. sub_80A3B80 stores two byte arguments into that struct, but only when the word
 * at offset 1132 is nonzero. sub_80A3BB0 uses a signed halfword argument to choose one or two
 * 80-byte records at offset 1160, stores that count at offset 1140 and initialises the records
 * through InitMapTilemapRenderContext. For each counted record it then calls
 * SetCameraPositionForLayer, picks a word for record offset 24 and calls UpdateMapCameraPosition,
 * and afterwards initialises any remaining record up to index 1.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs {
	public static partial class Original {
		// sub_80A3B80
		public static void sub_80A3B80(RecompContext ctx) {
			// old_LR keeps the caller's link address with bit 0 cleared, so the return address
			// popped at the end can be matched against it whatever that bit is.
			uint old_LR = ctx.R14 & 0xfffffffe;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 0, 2);
			// Events fall due once the cycle count reaches NextEvent, and HandleEvents runs them
			// before the body touches memory.
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				HandleEvents(ctx);
			}
			// Pushes R4 and the link register in an 8-byte frame; the epilogue pops them in the
			// same order, loading the saved link value into R0.
			ctx.R13 = ctx.R13 - 8;
			Write32(ctx.R13, ctx.R4);
			Write32(ctx.R13 + 4, ctx.R14);
			// The cost of the two consecutive stores is adjusted by subtracting
			// CPUTiming.SequentialSaving for two words.
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
			ctx.R3 = ctx.R0;
			// Shifting left and then right by 24 in unsigned arithmetic keeps only the low byte,
			// so 511 becomes 255; R2 is treated the same way.
			ctx.R1 = ctx.R1 << 24;
			ctx.R1 = ctx.R1 >> 24;
			ctx.R2 = ctx.R2 << 24;
			ctx.R2 = ctx.R2 >> 24;
			ctx.R4 = 1132;
			ctx.R0 = ctx.R3 + ctx.R4;
			// The word at base+1132 acts as a gate: the compare with zero below only matters for
			// Z, and the byte stores run only when the word is nonzero.
			ctx.R0 = Word(ctx.R0, 0xD005D005);
			{
				uint op1 = ctx.R0;
				uint op2 = 0;
				uint result = op1 - op2;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.C = op1 >= op2;
				ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
			}
			if (!ctx.Z) {
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 3, 1, 1, 0);
				// R4 goes from 1132 to 1136, so R1's byte lands at base+1136 and R2's byte right
				// after it at base+1137.
				ctx.R4 = ctx.R4 + 4;
				ctx.R0 = ctx.R3 + ctx.R4;
				Write8(ctx.R0, (byte) ctx.R1);
				ctx.R1 = 1137;
				{
					uint op1 = ctx.R3;
					uint op2 = ctx.R1;
					uint result = op1 + op2;
					ctx.N = (int)result < 0;
					ctx.Z = result == 0;
					ctx.C = result < op1;
					ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
					ctx.R0 = result;
				}
				Write8(ctx.R0, (byte) ctx.R2);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			// Restores R4, then loads the saved link value into R0 instead of the link register,
			// so the code below decides where control goes.
			ctx.R4 = Read32(ctx.R13, 0x47004700);
			ctx.R13 = ctx.R13 + 4;
			ctx.R0 = Read32(ctx.R13, 0x046C046C);
			ctx.R13 = ctx.R13 + 4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
			// A popped address equal to the caller's link address is an ordinary return to the
			// caller.
			if ((ctx.R0 & 0xfffffffe) == old_LR) {
				return;
			}
			// Because the subtraction is unsigned, addresses below the window wrap to large
			// values. Only targets inside the 46-byte window throw JumpError; every other target
			// goes to IndirectJump.
			if ((ctx.R0 & 0xfffffffe) - 0x080A3B82u < 46u) {
				throw JumpError("sub_80A3B80", 0x080A3BA6u, ctx.R0);
			}
			IndirectJump(ctx, ctx.R0);
		}

		// sub_80A3BB0
		public static void sub_80A3BB0(RecompContext ctx) {
			uint old_LR = ctx.R14 & 0xfffffffe;
			Scheduler.Cycles += CPUTiming.ROMFetch(10, 2, 2, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				HandleEvents(ctx);
			}
			// Saves R4–R7 and the link register, then R8 through R7, then reserves one more word
			// at R13. That word is written before each InitMapTilemapRenderContext call; the
			// epilogue undoes all of this in reverse.
			ctx.R13 = ctx.R13 - 20;
			Write32(ctx.R13, ctx.R4);
			Write32(ctx.R13 + 4, ctx.R5);
			Write32(ctx.R13 + 8, ctx.R6);
			Write32(ctx.R13 + 12, ctx.R7);
			Write32(ctx.R13 + 16, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
			ctx.R7 = ctx.R8;
			ctx.R13 = ctx.R13 - 4;
			Write32(ctx.R13, ctx.R7);
			ctx.R13 = ctx.R13 - 4;
			ctx.R5 = ctx.R0;
			// Sign-extends the low halfword of R1, so 65535 becomes -1 and 3 stays 3; R6 keeps
			// this value for later tests.
			ctx.R1 = ctx.R1 << 16;
			ctx.R1 = (uint) ((int) ctx.R1 >> 16);
			ctx.R6 = ctx.R1;
			// R8 = base + 145*8 = base+1160, the first of the 80-byte records that both loops
			// walk.
			ctx.R0 = 145;
			ctx.R0 = ctx.R0 << 3;
			ctx.R0 = ctx.R0 + ctx.R5;
			ctx.R8 = ctx.R0;
			{
				// This chain picks the setup. secondSetup is set only for values from 2 to 4,
				// while negatives, 0, 1 and values above 4 take the one-record setup. For example,
				// 3 passes the <0 and <=1 tests, then 3-4 is negative, so secondSetup becomes
				// true.
				uint op1 = ctx.R1;
				uint op2 = 0;
				uint result = op1 - op2;
				ctx.N = (int)result < 0;
				ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
			}
			bool secondSetup = false;
			if (ctx.N != ctx.V) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					uint op1 = ctx.R1;
					uint op2 = 1;
					uint result = op1 - op2;
					ctx.N = (int)result < 0;
					ctx.Z = result == 0;
					ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
				}
				if (ctx.Z || ctx.N != ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					{
						uint op1 = ctx.R1;
						uint op2 = 4;
						uint result = op1 - op2;
						ctx.N = (int)result < 0;
						ctx.Z = result == 0;
						ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
					}
					if (ctx.Z || ctx.N != ctx.V) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						secondSetup = true;
					}
				}
			}
			if (!secondSetup) {
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 3, 0, 2);
				// One-record setup: stores a count of 1 at base+1140.
				ctx.R1 = 1140;
				ctx.R0 = ctx.R5 + ctx.R1;
				ctx.R1 = 1;
				Write32(ctx.R0, ctx.R1);
				ctx.R2 = 167;
				ctx.R2 = ctx.R2 << 3;
				ctx.R0 = ctx.R5 + ctx.R2;
				ctx.R1 = 0;
				// R3 gets the signed halfword at base+1336 (167*8).
				ctx.R3 = SignedHalfword(ctx.R0 + ctx.R1, 0x2E012E01);
				ctx.R0 = 0;
				// The stack argument is 1 only when the value was exactly 1, and 0 otherwise.
				ctx.Z = ctx.R6 - 1 == 0;
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					ctx.R0 = 1;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
				Write32(ctx.R13, ctx.R0);
				ctx.R0 = ctx.R8;
				{
					// Adding zero copies the base into R1 while setting C and V as an add would.
					// R0 is the first record, R1 the base and R2 zero for the call.
					uint op1 = ctx.R5;
					uint op2 = 0;
					uint result = op1 + op2;
					ctx.C = result < op1;
					ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
					ctx.R1 = result;
				}
				ctx.R2 = 0;
				ctx.N = false;
				ctx.Z = true;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// The link value is the resume address given to TryResumeAt with bit 0 set.
				ctx.R14 = 0x080A3BFB;
				Funcs.InitMapTilemapRenderContext(ctx);
				// While unwinding, the function returns at once unless TryResumeAt accepts this
				// call site; otherwise execution simply continues after the call.
				if (IsUnwinding && !TryResumeAt(0x080A3BFA)) {
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 3, 0, 2);
				// Two-record setup: stores a count of 2 at base+1140, and R7 keeps 2 for the XOR
				// test further down.
				ctx.R2 = 1140;
				ctx.R0 = ctx.R5 + ctx.R2;
				ctx.R7 = 2;
				Write32(ctx.R0, ctx.R7);
				ctx.R0 = 167;
				ctx.R0 = ctx.R0 << 3;
				ctx.R4 = ctx.R5 + ctx.R0;
				ctx.R2 = 0;
				ctx.R0 = SignedHalfword(ctx.R4 + ctx.R2, 0x20002000);
				// The first record gets R3 = that halfword minus 1.
				ctx.R3 = ctx.R0 - 1;
				ctx.R0 = 0;
				// R1 still holds the sign-extended value, since nothing in this branch has
				// reassigned it, so the stack argument is 1 only for a value of 4.
				ctx.Z = ctx.R1 - 4 == 0;
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					ctx.R0 = 1;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
				Write32(ctx.R13, ctx.R0);
				ctx.R0 = ctx.R8;
				{
					uint op1 = ctx.R5;
					uint op2 = 0;
					uint result = op1 + op2;
					ctx.C = result < op1;
					ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
					ctx.R1 = result;
				}
				ctx.R2 = 0;
				ctx.N = false;
				ctx.Z = true;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x080A3C29;
				Funcs.InitMapTilemapRenderContext(ctx);
				if (IsUnwinding && !TryResumeAt(0x080A3C28)) {
					return;
				}
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(12, 1, 2, 0, 1);
				// The second record sits 80 bytes after the first, at base+1240 (155*8), and gets
				// halfword-1 in R2 and 1 in R3.
				ctx.R1 = 155;
				ctx.R1 = ctx.R1 << 3;
				ctx.R0 = ctx.R5 + ctx.R1;
				ctx.R1 = 0;
				ctx.R2 = SignedHalfword(ctx.R4 + ctx.R1, 0x1C3B1C3B);
				ctx.R2 = ctx.R2 - 1;
				ctx.R3 = ctx.R7;
				// Branch-free test: (-x | x) >> 31 is 1 for any nonzero x, so the stack argument
				// is 1 when the value is not 2. With value 3, 2^3 = 1 and (-1 | 1) >> 31 = 1; with
				// value 2, x = 0 gives 0.
				ctx.R3 = ctx.R3 ^ ctx.R6;
				ctx.R1 = 0 - ctx.R3;
				ctx.R1 = ctx.R1 | ctx.R3;
				ctx.R1 = ctx.R1 >> 31;
				Write32(ctx.R13, ctx.R1);
				{
					uint op1 = ctx.R5;
					uint op2 = 0;
					uint result = op1 + op2;
					ctx.C = result < op1;
					ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
					ctx.R1 = result;
				}
				ctx.R3 = 1;
				ctx.N = false;
				ctx.Z = false;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x080A3C49;
				Funcs.InitMapTilemapRenderContext(ctx);
				if (IsUnwinding && !TryResumeAt(0x080A3C48)) {
					return;
				}
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
			// First loop: R6 indexes records from 0 while it stays below the count at base+1140,
			// compared signed, so a count of 0 or less skips the loop.
			ctx.R6 = 0;
			ctx.R2 = 1140;
			ctx.R0 = ctx.R5 + ctx.R2;
			ctx.R0 = Word(ctx.R0, 0xDA4DDA4D);
			{
				uint op1 = ctx.R6;
				uint op2 = ctx.R0;
				uint result = op1 - op2;
				ctx.N = (int)result < 0;
				ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
			}
			if (ctx.N == ctx.V) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R0 = 143;
				ctx.R0 = ctx.R0 << 3;
				// R7 walks an 8-byte-stride table starting at base+1144 (143*8), in step with R4
				// walking the 80-byte records from R8.
				ctx.R7 = ctx.R5 + ctx.R0;
				ctx.R4 = ctx.R8;
				while (true) {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
					// Each pass checks for due events, since the loop can run more than once.
					if (Scheduler.Cycles >= Scheduler.NextEvent) {
						HandleEvents(ctx);
					}
					ctx.R0 = ctx.R5;
					{
						uint op1 = ctx.R6;
						uint op2 = 0;
						uint result = op1 + op2;
						ctx.N = (int)result < 0;
						ctx.Z = result == 0;
						ctx.C = result < op1;
						ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
						ctx.R1 = result;
					}
					// SetCameraPositionForLayer gets the base in R0, the current index in R1 and a
					// fixed constant in R2.
					ctx.R2 = 0x08117314;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x080A3C67;
					Funcs.SetCameraPositionForLayer(ctx);
					if (IsUnwinding && !TryResumeAt(0x080A3C66)) {
						return;
					}
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
					ctx.R1 = 4;
					// The halfword at record+4 selects the handler family: 2 sets secondKind,
					// while 1 and every other value take the other family.
					ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 0xD001D001);
					ctx.Z = ctx.R0 - 1 == 0;
					bool secondKind = false;
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						ctx.Z = ctx.R0 - 2 == 0;
						if (ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							secondKind = true;
						}
					}
					bool handlerInR1 = false;
					if (!secondKind) {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
						ctx.R2 = 0;
						// In this family the halfword at record+0 picks the word later stored at
						// record+24. A value of 1 gets one word, and 2 chooses between two words
						// by the byte at record+6. Any other value, including zero and negatives,
						// gets a third word.
						ctx.R0 = SignedHalfword(ctx.R4 + ctx.R2, 0xD00CD00C);
						ctx.Z = ctx.R0 - 1 == 0;
						if (ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
							ctx.R0 = 0x080A3EF5;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							{
								uint op1 = ctx.R0;
								uint op2 = 1;
								uint result = op1 - op2;
								ctx.N = (int)result < 0;
								ctx.Z = result == 0;
								ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
							}
							if (ctx.Z || ctx.N != ctx.V) {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							} else {
								Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
								ctx.Z = ctx.R0 - 2 == 0;
								if (ctx.Z) {
									Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
									handlerInR1 = true;
								}
							}
							if (!handlerInR1) {
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
								ctx.R0 = 0x080A3EBD;
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
						}
						// handlerInR1 means the word was chosen in R1 and is stored here directly,
						// so the shared store at record+24 below is skipped.
						if (handlerInR1) {
							Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
							ctx.R0 = Read8(ctx.R4 + 6, 0x28002800);
							ctx.R1 = 0x080A4089;
							ctx.Z = ctx.R0 == 0;
							if (!ctx.Z) {
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
								ctx.R1 = 0x080A41C5;
							} else {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
							Write32(ctx.R4 + 24, ctx.R1);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
					} else {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
						ctx.R1 = 0;
						// The second family tests the halfword at record+0 the same way: 1, 2 and
						// any other value each select their own word in R0.
						ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 0xD007D007);
						ctx.Z = ctx.R0 - 1 == 0;
						if (ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
							ctx.R0 = 0x080A3F95;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							{
								uint op1 = ctx.R0;
								uint op2 = 1;
								uint result = op1 - op2;
								ctx.N = (int)result < 0;
								ctx.Z = result == 0;
								ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
							}
							bool lastKind = false;
							if (ctx.Z || ctx.N != ctx.V) {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							} else {
								Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
								ctx.Z = ctx.R0 - 2 == 0;
								if (ctx.Z) {
									Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
									lastKind = true;
								}
							}
							if (lastKind) {
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
								ctx.R0 = 0x080A4359;
							} else {
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
								ctx.R0 = 0x080A3ED5;
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
						}
					}
					// Every path except handlerInR1 has left its chosen word in R0 for this store.
					if (!handlerInR1) {
						Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
						Write32(ctx.R4 + 24, ctx.R0);
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					// UpdateMapCameraPosition gets the record in R0 and the current 8-byte table
					// entry in R1.
					ctx.R0 = ctx.R4;
					{
						uint op1 = ctx.R7;
						uint op2 = 0;
						uint result = op1 + op2;
						ctx.N = (int)result < 0;
						ctx.Z = result == 0;
						ctx.C = result < op1;
						ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
						ctx.R1 = result;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x080A3CE1;
					Funcs.UpdateMapCameraPosition(ctx);
					if (IsUnwinding && !TryResumeAt(0x080A3CE0)) {
						return;
					}
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
					// Advances both pointers and the index, then rereads the count from base+1140
					// for the loop test.
					ctx.R7 = ctx.R7 + 8;
					ctx.R4 = ctx.R4 + 80;
					ctx.R6 = ctx.R6 + 1;
					ctx.R2 = 1140;
					ctx.R0 = ctx.R5 + ctx.R2;
					ctx.R0 = Word(ctx.R0, 0xDBB5DBB5);
					{
						uint op1 = ctx.R6;
						uint op2 = ctx.R0;
						uint result = op1 - op2;
						ctx.N = (int)result < 0;
						ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
					}
					if (ctx.N == ctx.V) {
						break;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
			// Second loop: starting from the count, it initialises each remaining record up to
			// index 1, which are the records the setup left untouched. With a count of 1, R4 = R8
			// + 80 and exactly one pass runs; with a count of 2, the test 2 > 1 skips the loop.
			ctx.R1 = 1140;
			ctx.R0 = ctx.R5 + ctx.R1;
			ctx.R6 = Word(ctx.R0, 0xDC15DC15);
			{
				uint op1 = ctx.R6;
				uint op2 = 1;
				uint result = op1 - op2;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.C = op1 >= op2;
				ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
			}
			if (!ctx.Z && ctx.N == ctx.V) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
				// R4 = R8 + count*80, computed as (count*4 + count) << 4.
				ctx.R0 = ctx.R6 << 2;
				ctx.R0 = ctx.R0 + ctx.R6;
				ctx.R0 = ctx.R0 << 4;
				ctx.R2 = ctx.R8;
				ctx.R4 = ctx.R0 + ctx.R2;
				while (true) {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
					if (Scheduler.Cycles >= Scheduler.NextEvent) {
						HandleEvents(ctx);
					}
					ctx.R0 = ctx.R5;
					{
						uint op1 = ctx.R6;
						uint op2 = 0;
						uint result = op1 + op2;
						ctx.N = (int)result < 0;
						ctx.Z = result == 0;
						ctx.C = result < op1;
						ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
						ctx.R1 = result;
					}
					ctx.R2 = 0x08117314;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x080A3D0F;
					Funcs.SetCameraPositionForLayer(ctx);
					if (IsUnwinding && !TryResumeAt(0x080A3D0E)) {
						return;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
					// Each pass calls InitMapTilemapRenderContext with stack argument 0, R0 the
					// record, R1 the base and R2 = R3 = 0.
					ctx.R0 = 0;
					Write32(ctx.R13, ctx.R0);
					ctx.R0 = ctx.R4;
					{
						uint op1 = ctx.R5;
						uint op2 = 0;
						uint result = op1 + op2;
						ctx.C = result < op1;
						ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
						ctx.R1 = result;
					}
					ctx.R2 = 0;
					ctx.R3 = 0;
					ctx.N = false;
					ctx.Z = true;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x080A3D1F;
					Funcs.InitMapTilemapRenderContext(ctx);
					if (IsUnwinding && !TryResumeAt(0x080A3D1E)) {
						return;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					ctx.R4 = ctx.R4 + 80;
					ctx.R6 = ctx.R6 + 1;
					{
						uint op1 = ctx.R6;
						uint op2 = 1;
						uint result = op1 - op2;
						ctx.N = (int)result < 0;
						ctx.Z = result == 0;
						ctx.C = op1 >= op2;
						ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
					}
					// The loop continues while the index is 1 or less, so it stops after index 1.
					if (!ctx.Z && ctx.N == ctx.V) {
						break;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			}
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
			// Drops the argument slot, restores R8 through R3 and then R4–R7, and loads the saved
			// link value into R0 for the same return check as sub_80A3B80, here with a 398-byte
			// window.
			ctx.R13 = ctx.R13 + 4;
			ctx.R3 = Read32(ctx.R13, 0xBCF0BCF0);
			ctx.R13 = ctx.R13 + 4;
			ctx.R8 = ctx.R3;
			ctx.R4 = Read32(ctx.R13, 0x47004700);
			ctx.R5 = Read32(ctx.R13 + 4, 0x47004700);
			ctx.R6 = Read32(ctx.R13 + 8, 0x47004700);
			ctx.R7 = Read32(ctx.R13 + 12, 0x47004700);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
			ctx.R13 = ctx.R13 + 16;
			ctx.R0 = Read32(ctx.R13, 0x00000000);
			ctx.R13 = ctx.R13 + 4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
			if ((ctx.R0 & 0xfffffffe) == old_LR) {
				return;
			}
			if ((ctx.R0 & 0xfffffffe) - 0x080A3BB2u < 398u) {
				throw JumpError("sub_80A3BB0", 0x080A3D30u, ctx.R0);
			}
			IndirectJump(ctx, ctx.R0);
		}
	}
}
