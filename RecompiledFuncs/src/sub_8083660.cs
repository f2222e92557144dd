/*
 * Picks a random grid cell that passes a series of tile tests and writes its two coordinates
 * through the pointer passed in R0. On success it returns 1 in R0; if no pass finds a cell it
 * returns 0. It saves R4-R7, LR and R8-R10, then reserves a 0x1C1C-byte frame: the low 0x1C00
 * bytes hold up to 0x700 four-byte candidate entries, and the words above hold the output pointer,
 * the GetLeader result, the start value, the pass number and the loop counters. Each pass starts
 * at a point drawn from DungeonRandInt and walks a 56 by 32 grid with wraparound, calling GetTile
 * for each cell and recording every accepted cell. A pass that records nothing is followed by a
 * looser pass, up to three passes in all.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;

#pragma warning disable CS0162
#pragma warning disable CS1573
namespace RecompiledFuncs;

public static partial class Funcs
{
	// Recompiled functions.
	public static partial class Original
	{
		// 0x08083660
		public static void sub_8083660(RecompContext ctx)
		{
			// hint is the caller's return address with the Thumb bit cleared. The epilogue
			// compares the popped return address with it to choose between a plain return and
			// IndirectJump.
			uint hint = ctx.R14 & 0xFFFFFFFE;
			// Charges the entry cost and services any scheduler event that has come due before the
			// body runs. The same check-and-handle pair recurs at the head of each loop.
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 4, 4, 1, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);

			// Pushes R4-R7 and LR as five words below SP, lowest register at the lowest address.
			// The epilogue pops them in this order after it has restored the high registers.
			var temp_sp = ctx.R13;
			var offset = temp_sp - 0x14;
			Write32(offset, ctx.R4);
			Write32(offset + 4, ctx.R5);
			Write32(offset + 8, ctx.R6);
			Write32(offset + 12, ctx.R7);
			Write32(offset + 16, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(offset, 5);
			ctx.R13 = temp_sp - 0x14;
			// R8-R10 are copied into R5-R7 and pushed as a second group of three words. The
			// epilogue reverses this through R3-R5.
			ctx.R7 = ctx.R10;
			ctx.R6 = ctx.R9;
			ctx.R5 = ctx.R8;
			temp_sp = ctx.R13;
			offset = temp_sp - 0xC;
			Write32(offset, ctx.R5);
			Write32(offset + 4, ctx.R6);
			Write32(offset + 8, ctx.R7);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(offset, 3);
			ctx.R13 = temp_sp - 0xC;
			// Adds -7196 (0x1C1C) to SP to make the local frame. Candidate entries fill sp+0 to
			// sp+0x1BFF, and seven saved words sit from sp+0x1C00 to sp+0x1C18.
			ctx.R4 = unchecked((uint)-7196);
			ctx.R13 += ctx.R4;
			ctx.R1 = 0xE0;
			// 0xE0 << 5 = 0x1C00, so the caller's R0, the output pointer, is saved just above the
			// candidate area. It is reloaded only once a cell has been chosen.
			uint shifted = ctx.R1 << 5;
			ctx.N = (int)shifted < 0;
			ctx.Z = shifted == 0;
			ctx.C = (ctx.R1 & 0x8000000) != 0;
			ctx.R1 = shifted;
			ctx.R1 += ctx.R13;
			Write32(ctx.R1, ctx.R0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// Before each call R14 holds the odd return address. The TryResumeAt argument after
			// the call is the same value with bit 0 cleared. If an unwind is in progress and
			// TryResumeAt refuses that address, the method returns at once.
			ctx.R14 = 0x0808367B;
			Funcs.GetLeader(ctx);
			if (IsUnwinding && !TryResumeAt(0x0808367A)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 4, 3, 0, 2);
			// The GetLeader result is kept at sp+0x1C04. R7, the count of recorded entries, and
			// the pass counter at sp+0x1C0C both start at zero.
			ctx.R2 = 0x1C04;
			ctx.R2 += ctx.R13;
			Write32(ctx.R2, ctx.R0);
			ctx.R7 = 0;
			ctx.R0 = 0;
			ctx.R1 = 0x1C0C;
			ctx.R1 += ctx.R13;
			Write32(ctx.R1, ctx.R0);
			uint diff;
			uint sum;
			// Each iteration of this loop is one pass. R7 is not reset between passes, but a new
			// pass begins only after the previous pass recorded nothing, so R7 is still zero.
			while (true) {
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);

				ctx.N = false;
				ctx.Z = false;
				// The result of DungeonRandInt(0x38) becomes the starting R5 value. The result of
				// DungeonRandInt(0x20) is saved at sp+0x1C08, so that every column can restart its
				// R4 walk from it.
				ctx.R0 = 0x38;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08083691;
				Funcs.DungeonRandInt(ctx);
				if (IsUnwinding && !TryResumeAt(0x08083690)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.C = false;
				ctx.V = false;
				ctx.R4 = ctx.R0;
				ctx.N = false;
				ctx.Z = false;
				ctx.R0 = 0x20;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08083699;
				Funcs.DungeonRandInt(ctx);
				if (IsUnwinding && !TryResumeAt(0x08083698)) return;
				Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 4, 4, 3, 3);
				ctx.R2 = 0x1C08;
				ctx.R2 += ctx.R13;
				Write32(ctx.R2, ctx.R0);
				ctx.R0 = 0x1C04;
				ctx.R0 += ctx.R13;
				// Loads the word at offset 4 of the GetLeader result into R3. Pass 0 compares its
				// signed low halfword with R5 and its high halfword with R4. R1 starts the count
				// of columns visited.
				ctx.R0 = Word(ctx.R0, 0x1C251C25);
				ctx.R3 = Word(ctx.R0 + 4, 0x21002100);
				ctx.R5 = ctx.R4;
				ctx.R1 = 0;
				ctx.R4 = Word(ctx.R2, 0x42874287);
				// 0x6FF is the last index that fits in the 0x1C00-byte candidate area (0x700
				// entries of 4 bytes). If R7 is already past it, the scan is skipped and selection
				// uses the existing entries.
				ctx.R0 = 0x6FF;
				diff = ctx.R7 - ctx.R0;
				ctx.N = (int)diff < 0;
				ctx.Z = diff == 0;
				ctx.V = (int)((ctx.R7 ^ ctx.R0) & (ctx.R7 ^ diff)) < 0;
				if (ctx.Z || ctx.N != ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_080837E6;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
				// R10 = 3 is the mask applied to the tile's first halfword. R6 points at the next
				// free entry, sp + R7*4.
				ctx.R2 = 0x3;
				ctx.R10 = ctx.R2;
				ctx.R0 = ctx.R7 << 2;
				ctx.R2 = ctx.R13;
				ctx.R6 = ctx.R0 + ctx.R2;
				// Each iteration handles one R5 value. The next R5 (R5+1) and the incremented
				// column count are stored at sp+0x1C14 and sp+0x1C10 so they are kept in memory
				// across the GetTile calls.
				while (true) {
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 4, 4, 0, 2);
					if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);

					ctx.R0 = 0;
					// R8 counts the cells visited in this column. The jump enters the loop at its
					// bound test, not at the tile checks.
					ctx.R8 = ctx.R0;
					ctx.R2 = ctx.R5 + 1;
					ctx.R0 = 0x1C14;
					ctx.R0 += ctx.R13;
					Write32(ctx.R0, ctx.R2);
					ctx.R1 += 1;
					ctx.R2 = 0x1C10;
					ctx.R2 += ctx.R13;
					Write32(ctx.R2, ctx.R1);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_0808379C;
				// Reached after GetTile, with the tile pointer in R2. The pass number at sp+0x1C0C
				// selects one of three tests.
				L_080836FA:;
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
					if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);

					ctx.R0 = 0x1C0C;
					ctx.R0 += ctx.R13;
					ctx.R0 = Word(ctx.R0, 0xD120D120);
					ctx.Z = ctx.R0 == 0;
					// Pass 0 accepts a cell only if the halfword & 3 equals 1, byte 9 is not 0xFF,
					// and the words at 0x10 and 0x14 are zero. The cell must also lie more than 5
					// away from the R3 halfwords on at least one axis.
					if (!ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
						ctx.R1 = Halfword(ctx.R2, 0x40084008);
						ctx.R0 = ctx.R10;
						ctx.R0 &= ctx.R1;
						ctx.Z = (ctx.R0 - 1) == 0;
						if (!ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto L_08083782;
						}
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
						ctx.R0 = Read8(ctx.R2 + 0x9, 0xD03BD03B);
						ctx.Z = (ctx.R0 - 0xFF) == 0;
						if (ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto L_08083782;
						}
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
						ctx.R0 = Word(ctx.R2 + 0x14, 0xD138D138);
						ctx.Z = ctx.R0 == 0;
						if (!ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto L_08083782;
						}
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
						ctx.R0 = Word(ctx.R2 + 0x10, 0xD135D135);
						ctx.Z = ctx.R0 == 0;
						if (!ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto L_08083782;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
						// Sign-extends the low halfword of R3, subtracts R5 and takes the absolute
						// value. A distance above 5 accepts the cell without testing the other
						// axis. Example: low halfword 10 with R5 = 3 gives 7, so the cell is
						// accepted; R5 = 7 gives 3, so the R4 test runs next.
						ctx.R0 = ctx.R3 << 16;
						ctx.R0 = (uint)((int)ctx.R0 >> 16);
						ctx.R0 -= ctx.R5;
						ctx.N = (int)ctx.R0 < 0;
						ctx.V = false;
						if (ctx.N == ctx.V) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							ctx.R0 = 0 - ctx.R0;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						diff = ctx.R0 - 0x5;
						ctx.N = (int)diff < 0;
						ctx.Z = diff == 0;
						ctx.V = (int)((ctx.R0 ^ 0x5) & (ctx.R0 ^ diff)) < 0;
						if (!ctx.Z && ctx.N == ctx.V) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto L_08083788;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
						// An arithmetic shift right by 16 gives the signed high halfword of R3.
						// The cell is rejected only if this distance is also 5 or less.
						ctx.R0 = (uint)((int)ctx.R3 >> 16);
						ctx.R0 -= ctx.R4;
						ctx.N = (int)ctx.R0 < 0;
						ctx.V = false;
						if (ctx.N == ctx.V) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							ctx.R0 = 0 - ctx.R0;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						diff = ctx.R0 - 0x5;
						ctx.N = (int)diff < 0;
						ctx.Z = diff == 0;
						ctx.V = (int)((ctx.R0 ^ 0x5) & (ctx.R0 ^ diff)) < 0;
						if (ctx.Z || ctx.N != ctx.V) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto L_08083782;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						goto L_08083788;
					}
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
					ctx.R1 = 0x1C0C;
					ctx.R1 += ctx.R13;
					ctx.R1 = Word(ctx.R1, 0xD110D110);
					// Pass 1 repeats the pass 0 tile checks but drops the distance rule, so cells
					// close to the R3 halfwords are now accepted.
					ctx.Z = (ctx.R1 - 1) == 0;
					if (!ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
						ctx.R1 = Halfword(ctx.R2, 0x40084008);
						ctx.R0 = ctx.R10;
						ctx.R0 &= ctx.R1;
						ctx.Z = (ctx.R0 - 1) == 0;
						if (!ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto L_08083782;
						}
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
						ctx.R0 = Read8(ctx.R2 + 0x9, 0xD015D015);
						ctx.Z = (ctx.R0 - 0xFF) == 0;
						if (ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto L_08083782;
						}
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
						ctx.R0 = Word(ctx.R2 + 0x14, 0xD112D112);
						ctx.Z = ctx.R0 == 0;
						if (!ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto L_08083782;
						}
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
						ctx.R0 = Word(ctx.R2 + 0x10, 0xD10FD10F);
						ctx.Z = ctx.R0 == 0;
						if (!ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto L_08083782;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						goto L_08083788;
					}
					// Passes numbered 2 or higher reach here, and the outer loop stops after pass
					// 2. This test skips the byte-9 check and the distance rule, and it signals
					// acceptance by setting R9 to 1 rather than by jumping straight to the record
					// step.
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
					ctx.R1 = Halfword(ctx.R2, 0x40084008);
					ctx.R0 = ctx.R10;
					ctx.R0 &= ctx.R1;
					ctx.Z = (ctx.R0 - 1) == 0;
					if (!ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
						ctx.R0 = Word(ctx.R2 + 0x14, 0xD104D104);
						ctx.Z = ctx.R0 == 0;
						if (!ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
							ctx.R0 = Word(ctx.R2 + 0x10, 0xD101D101);
							ctx.Z = ctx.R0 == 0;
							if (!ctx.Z) {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							} else {
								Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
								ctx.R2 = 1;
								ctx.R9 = ctx.R2;
							}
						}
					}
				// R9 was cleared before GetTile, so a rejection from pass 0 or 1 that jumps here
				// finds zero and skips the cell. Only the pass-2 test sets R9.
				L_08083782:;
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R0 = ctx.R9;
					ctx.Z = ctx.R0 == 0;
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						goto L_08083790;
					}
				// Records the cell as two bytes, R5 then R4, in a 4-byte entry, then advances R6
				// and the count R7. Storing only the low bytes loses nothing, since R5 stays at or
				// below 55 and R4 at or below 31.
				L_08083788:;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 1, 0);
					Write8(ctx.R6, (byte)ctx.R5);
					Write8(ctx.R6 + 1, (byte)ctx.R4);
					ctx.R6 = ctx.R6 + 4;
					ctx.R7 = ctx.R7 + 1;
				L_08083790:;
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					// R4 wraps from 31 back to 0, so one column visits all 32 values starting from
					// the saved start. Example: a start of 30 visits 30, 31, 0, 1, ..., 29.
					ctx.R4 = ctx.R4 + 1;
					diff = ctx.R4 - 0x1F;
					ctx.N = (int)diff < 0;
					ctx.Z = diff == 0;
					ctx.V = (int)((ctx.R4 ^ 0x1F) & (ctx.R4 ^ diff)) < 0;
					if (ctx.Z || ctx.N != ctx.V) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						ctx.R4 = 0;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					ctx.R1 = 0x1;
					ctx.R8 += ctx.R1;
				// The body runs while R8 is 31 or less, which gives 32 cells per column. Before
				// GetTile(R5, R4), R9 is cleared and R3 is stored at sp+0x1C18; R3 is reloaded
				// after the call.
				L_0808379C:;
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R2 = ctx.R8;
					diff = ctx.R2 - 0x1F;
					ctx.N = (int)diff < 0;
					ctx.Z = diff == 0;
					ctx.V = (int)((ctx.R2 ^ 0x1F) & (ctx.R2 ^ diff)) < 0;
					if (!ctx.Z && ctx.N == ctx.V) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 3, 0, 1);
						ctx.R0 = 0;
						ctx.R9 = ctx.R0;
						ctx.R0 = ctx.R5;
						ctx.N = (int)ctx.R4 < 0;
						ctx.Z = ctx.R4 == 0;
						ctx.C = false;
						ctx.V = false;
						ctx.R1 = ctx.R4;
						ctx.R2 = 0x1C18;
						ctx.R2 += ctx.R13;
						Write32(ctx.R2, ctx.R3);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x080837B5;
						Funcs.GetTile(ctx);
						if (IsUnwinding && !TryResumeAt(0x080837B4)) return;
						Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 1, 2);
						ctx.R2 = ctx.R0;
						ctx.R0 = 0x6FF;
						ctx.R1 = 0x1C18;
						ctx.R1 += ctx.R13;
						ctx.R3 = Word(ctx.R1, 0xDD96DD96);
						diff = ctx.R7 - ctx.R0;
						ctx.N = (int)diff < 0;
						ctx.Z = diff == 0;
						ctx.V = (int)((ctx.R7 ^ ctx.R0) & (ctx.R7 ^ diff)) < 0;
						// The tile is tested only while R7 is 0x6FF or less. Once the area is
						// full, the column ends early.
						if (ctx.Z || ctx.N != ctx.V) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto L_080836FA;
						}
					}
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
					ctx.R2 = 0x1C14;
					ctx.R2 += ctx.R13;
					// The next R5 value is reloaded and wraps from 55 back to 0.
					ctx.R5 = Word(ctx.R2, 0xDD00DD00);
					diff = ctx.R5 - 0x37;
					ctx.N = (int)diff < 0;
					ctx.Z = diff == 0;
					ctx.V = (int)((ctx.R5 ^ 0x37) & (ctx.R5 ^ diff)) < 0;
					if (ctx.Z || ctx.N != ctx.V) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						ctx.R5 = 0;
					}
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
					ctx.R0 = 0x1C10;
					ctx.R0 += ctx.R13;
					// The column count saved at sp+0x1C10 is 1 on the first column, and the pass
					// ends once the count exceeds 0x37, which is after 56 columns. 56 × 32 = 1792
					// = 0x700 cells, exactly the capacity of the candidate area.
					ctx.R1 = Word(ctx.R0, 0xDC06DC06);
					diff = ctx.R1 - 0x37;
					ctx.N = (int)diff < 0;
					ctx.Z = diff == 0;
					ctx.V = (int)((ctx.R1 ^ 0x37) & (ctx.R1 ^ diff)) < 0;
					if (!ctx.Z && ctx.N == ctx.V) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						break;
					}
					Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 1, 2);
					ctx.R2 = 0x1C08;
					ctx.R2 += ctx.R13;
					// Restores R4 to the saved start value, so every column begins at the same
					// second coordinate. The column loop also stops when the area is full.
					ctx.R4 = Word(ctx.R2, 0x42874287);
					ctx.R0 = 0x6FF;
					diff = ctx.R7 - ctx.R0;
					ctx.N = (int)diff < 0;
					ctx.Z = diff == 0;
					ctx.V = (int)((ctx.R7 ^ ctx.R0) & (ctx.R7 ^ diff)) < 0;
					if (!ctx.Z && ctx.N == ctx.V) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						break;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			L_080837E6:;
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				// With at least one entry, DungeonRandInt(R7) picks the entry index. With no
				// entries, the code increments the pass counter and starts the next pass.
				ctx.Z = ctx.R7 == 0;
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.N = (int)ctx.R7 < 0;
					ctx.Z = ctx.R7 == 0;
					ctx.C = false;
					ctx.V = false;
					ctx.R0 = ctx.R7;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x080837F1;
					Funcs.DungeonRandInt(ctx);
					if (IsUnwinding && !TryResumeAt(0x080837F0)) return;
					Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
					// The index × 4 addresses the chosen entry. Its two bytes are widened and
					// stored as halfwords at offsets 0 and 2 of the output pointer reloaded from
					// sp+0x1C00, and R0 = 1 reports success.
					ctx.R0 = ctx.R0 << 2;
					ctx.R2 = ctx.R13;
					sum = ctx.R2 + ctx.R0;
					ctx.V = (int)((ctx.R2 ^ sum) & (ctx.R0 ^ sum)) < 0;
					ctx.R1 = sum;
					ctx.R0 = Read8(ctx.R1, 0x01520152);
					ctx.R2 = 0xE0;
					shifted = ctx.R2 << 5;
					ctx.C = (ctx.R2 & 0x8000000) != 0;
					ctx.R2 = shifted;
					ctx.R2 += ctx.R13;
					ctx.R2 = Word(ctx.R2, 0x78487848);
					Write16(ctx.R2, (ushort)ctx.R0);
					ctx.R0 = Read8(ctx.R1 + 1, 0x20012001);
					Write16(ctx.R2 + 2, (ushort)ctx.R0);
					ctx.N = false;
					ctx.Z = false;
					ctx.R0 = 1;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_0808381C;
				}
				// Increments the pass counter. The loop ends once the counter exceeds 2, so at
				// most three passes run: 0, 1 and 2.
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 0, 2);
				ctx.R0 = 0x1C0C;
				ctx.R0 += ctx.R13;
				ctx.R2 = Word(ctx.R0, 0x60026002);
				ctx.R2 = ctx.R2 + 1;
				Write32(ctx.R0, ctx.R2);
				diff = ctx.R2 - 0x2;
				ctx.N = (int)diff < 0;
				ctx.Z = diff == 0;
				ctx.C = ctx.R2 >= 0x2;
				ctx.V = (int)((ctx.R2 ^ 0x2) & (ctx.R2 ^ diff)) < 0;
				if (!ctx.Z && ctx.N == ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					break;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			// No pass recorded a cell, so the method returns 0 with Z set.
			ctx.N = false;
			ctx.Z = true;
			ctx.R0 = 0;
		L_0808381C:;
			// Frees the 0x1C1C-byte frame and pops the three high-register values through R3-R5
			// back into R8-R10. It then pops R4-R7, and finally the return address into R1.
			Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 3, 1, 3);
			ctx.R3 = 0x1C1C;
			ctx.R13 += ctx.R3;
			var temp_r13 = ctx.R13;
			var offs = temp_r13;
			ctx.R3 = Read32(offs, 0x46A146A1);
			ctx.R4 = Read32(offs + 4, 0x46A146A1);
			ctx.R5 = Read32(offs + 8, 0x46A146A1);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(offs, 3);
			ctx.R13 = temp_r13 + 12;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			ctx.R10 = ctx.R5;
			temp_r13 = ctx.R13;
			offs = temp_r13;
			ctx.R4 = Read32(offs, 0x47084708);
			ctx.R5 = Read32(offs + 4, 0x47084708);
			ctx.R6 = Read32(offs + 8, 0x47084708);
			ctx.R7 = Read32(offs + 12, 0x47084708);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(offs, 4);
			ctx.R13 = temp_r13 + 16;
			var temp_r1 = ctx.R13;
			offs = temp_r1;
			ctx.R1 = Read32(offs, 0x1C0C1C0C);
			ctx.R13 = temp_r1 + 4;
			var new_lr = ctx.R1;
			// If the popped address matches hint, the method returns normally. An address within
			// 0x1EA bytes from 0x08083662 throws JumpError; any other address is handed to
			// IndirectJump.
			Scheduler.Cycles += CPUTiming.JumpCycles(new_lr, (new_lr & 1) != 0);
			if ((new_lr & ~1U) != hint) {
				if ((new_lr & ~1U) - 0x08083662 < 0x1EA) {
					throw JumpError("sub_8083660", 0x08083842, new_lr);
				}
				IndirectJump(ctx, new_lr);
			}
		}
	}
}
