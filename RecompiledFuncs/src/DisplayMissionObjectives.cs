/*
 * Runs a guest routine on the shared register context that fills a window with mission text. A
 * status byte at offset 12 of a structure, whose pointer is stored at address 33796912, selects
 * one of several paths, and each path ends in PrintStringOnWindow calls. Every callee takes its
 * arguments in R0–R3, plus a fifth one in the word at R13, and each print receives the word at
 * offset 16 of that structure in R3. Before each call R14 is set to a return address with bit 0
 * set, and after the call an unwinding check may leave the routine early. Scheduler.Cycles is
 * charged per block, so due events are handled at entry and on each loop pass. All paths meet at
 * ProcessingMission_Next, which calls sub_80073E0, pops the saved registers and returns through
 * the popped address.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
	public static partial class Original
	{
		/// <summary>
		/// Takes its inputs from ctx.R14 and guest memory. On a normal return R13 and R4–R10 hold
		/// their entry values, while R0–R3 and the flags are overwritten, with R0 ending as the
		/// popped return address.
		/// </summary>
		public static void DisplayMissionObjectives(RecompContext ctx)
		{
			// This is the entry return address with bit 0, the Thumb-state flag, cleared. The
			// epilogue compares the popped return word against it to choose between a plain C#
			// return and Recomp.IndirectJump.
			uint restoreAddr = ctx.R14 & ~1u;
			// The entry cost is charged first, so a due scheduler event is handled before any
			// guest memory is touched.
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3,3,4,2,1);
			if(Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			// Pushes R4–R7 and R14 as five words below R13, with R4 at the lowest address; the
			// pops near the end read them back in the same order.
			uint _0 = ctx.R13 - 20;
			Memory.Write32(_0, ctx.R4);
			Memory.Write32(_0 + 4, ctx.R5);
			Memory.Write32(_0 + 8, ctx.R6);
			Memory.Write32(_0 + 12, ctx.R7);
			Memory.Write32(_0 + 16, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(_0, 5);
			ctx.R13 = _0;
			// R8–R10 are copied into R5–R7 and pushed as three more words; the epilogue reverses
			// this through R3–R5.
			ctx.R7 = ctx.R10;
			ctx.R6 = ctx.R9;
			ctx.R5 = ctx.R8;
			uint _1 = ctx.R13;
			uint _2 = _1 - 12;
			Memory.Write32(_2, ctx.R5);
			Memory.Write32(_2 + 4, ctx.R6);
			Memory.Write32(_2 + 8, ctx.R7);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(_2, 3);
			ctx.R13 = _2;
			// Reserves a 220-byte frame. [R13] holds the fifth call argument, and R13+4 and
			// R13+108 are output buffers for sprintfStatic. R13+104, R13+208, R13+210 and R13+212
			// are filled by sub_8099394, sub_80992E0 and sub_8099360, and R13+216 keeps the
			// R13+108 pointer during the slot loop.
			ctx.R13 = ctx.R13 - 220;
			// R7 holds this fixed address until the epilogue. The structure pointer stored there
			// is loaded again before each use rather than kept in a register.
			ctx.R7 = 33796912;
			ctx.R0 = Loads.Word(ctx.R7, 4157994965);
			ctx.R0 = Loads.Word(ctx.R0 + 16, 4234017885);
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			// R14 gets the resume address plus 1. The check after the call passes the same address
			// with bit 0 cleared, so 134421247 becomes 134421246.
			ctx.R14 = 134421247;
			Funcs.sub_80073B8(ctx);
			// If an unwind is in progress and cannot resume at this call site, the routine returns
			// at once, leaving R13 and the pushed registers as they are.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421246)) return;
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4,2,2,2,1);
			ctx.R2 = 135143216;
			ctx.R0 = Loads.Word(ctx.R7, 637543936);
			ctx.R3 = Loads.Word(ctx.R0 + 16, 2516620800);
			ctx.R6 = 0;
			// The 0 written to [R13] is the fifth argument of PrintStringOnWindow. R0=10 and R1=0
			// are its first two numeric arguments, and R2 holds the string address.
			Memory.Write32(ctx.R13, ctx.R6);
			ctx.R0 = 10;
			uint _3 = 0;
			ctx.N = (int)(_3) < 0;
			ctx.Z = _3 == 0;
			ctx.R1 = _3;
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421265;
			Funcs.PrintStringOnWindow(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421264)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,0,1,1,1);
			// The byte at offset 12 picks the path. A value of 1 falls through to the
			// R13+104/GetMailatIndex block, 2 jumps to ProcessingMission_Complete, and 0 or any
			// value from 3 to 255 goes to ProcessingMission_GetTextAgain.
			ctx.R1 = Loads.Word(ctx.R7, 671164417);
			ctx.R0 = Memory.Read8(ctx.R1 + 12, 3490304009);
			uint _4 = ctx.R0 - 1;
			ctx.Z = _4 == 0;
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
				uint _5 = ctx.R0;
				uint _6 = 1;
				uint _7 = _5 - _6;
				ctx.N = (int)(_7) < 0;
				ctx.Z = _7 == 0;
				ctx.V = ((int)((_5 ^ _6) & (_5 ^ _7)) < 0);
				// This is a signed greater-than test (Z clear and N equal to V). Because R0 is a
				// zero-extended byte, only 0 fails it here.
				if (!ctx.Z && ctx.N == ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0) + CPUTiming.ROMFetch(1,1,0,0,0);
					goto ProcessingMission_GetTextAgain;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
				uint _8 = ctx.R0;
				uint _9 = 2;
				uint _10 = _8 - _9;
				ctx.N = (int)(_10) < 0;
				ctx.Z = _10 == 0;
				ctx.C = (_8 >= _9);
				ctx.V = ((int)((_8 ^ _9) & (_8 ^ _10)) < 0);
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
					goto ProcessingMission_Complete;
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0) + CPUTiming.ROMFetch(1,1,0,0,0);
					goto ProcessingMission_GetTextAgain;
				}
			}
			// Path for status 1: sub_8099394 fills the byte at R13+104, and that byte's value is
			// the index passed to GetMailatIndex.
			Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
			ctx.R4 = ctx.R13 + 104;
			uint _11 = ctx.R4;
			uint _12 = 0;
			uint _13 = _11 + _12;
			ctx.N = (int)(_13) < 0;
			ctx.Z = _13 == 0;
			ctx.C = (_13 < _11);
			ctx.V = ((int)((_11 ^ _13) & (_12 ^ _13)) < 0);
			ctx.R0 = _13;
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421301;
			Funcs.sub_8099394(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421300)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,0,2,0,1);
			ctx.R0 = Memory.Read8(ctx.R4, 4218944375);
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421307;
			Funcs.GetMailatIndex(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421306)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5,0,1,1,1);
			// GetMailatIndex's result is kept in R5 and read as a record. Its byte at +5 is
			// formatted first, and its signed halfword at +12 is passed through GetMonSpecies.
			uint _14 = ctx.R0;
			uint _15 = 0;
			uint _16 = _14 + _15;
			ctx.C = (_16 < _14);
			ctx.V = ((int)((_14 ^ _16) & (_15 ^ _16)) < 0);
			ctx.R5 = _16;
			ctx.R0 = Loads.Word(ctx.R7, 537534474);
			ctx.R3 = Loads.Word(ctx.R0 + 16, 554705168);
			ctx.R0 = 10;
			ctx.R1 = 16;
			uint _17 = 3;
			ctx.N = (int)(_17) < 0;
			ctx.Z = _17 == 0;
			ctx.R2 = _17;
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421323;
			Funcs.sub_803B6B0(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421322)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3,1,1,1,1);
			// Formats the byte at R5+5 with the format at 135143228 into the buffer at R13+4, then
			// prints that buffer with R0=21 and R1=16.
			ctx.R1 = 135143228;
			ctx.R2 = Memory.Read8(ctx.R5 + 5, 4158388187);
			ctx.R0 = ctx.R13 + 4;
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421333;
			Funcs.sprintfStatic(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421332)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4,0,1,2,1);
			ctx.R0 = Loads.Word(ctx.R7, 2516620800);
			ctx.R3 = Loads.Word(ctx.R0 + 16, 538255381);
			// R6 was set to 0 before the header print and is reused here as the fifth argument.
			Memory.Write32(ctx.R13, ctx.R6);
			ctx.R0 = 21;
			uint _18 = 16;
			ctx.N = (int)(_18) < 0;
			ctx.Z = _18 == 0;
			ctx.R1 = _18;
			ctx.R2 = ctx.R13 + 4;
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421349;
			Funcs.PrintStringOnWindow(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421348)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,1,3,0,2);
			// R4 holds the second format address across GetMonSpecies, so it can be passed as R1
			// afterwards.
			ctx.R4 = 135143232;
			uint _19 = 12;
			ctx.N = (int)(_19) < 0;
			ctx.Z = _19 == 0;
			ctx.R1 = _19;
			ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 4279500563);
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421359;
			Funcs.GetMonSpecies(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421358)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
			ctx.R2 = ctx.R0;
			ctx.R0 = ctx.R13 + 4;
			uint _20 = ctx.R4;
			uint _21 = 0;
			uint _22 = _20 + _21;
			ctx.N = (int)(_22) < 0;
			ctx.Z = _22 == 0;
			ctx.C = (_22 < _20);
			ctx.V = ((int)((_20 ^ _22) & (_21 ^ _22)) < 0);
			ctx.R1 = _22;
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421369;
			Funcs.sprintfStatic(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421368)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4,0,1,2,1);
			ctx.R0 = Loads.Word(ctx.R7, 2516620800);
			ctx.R3 = Loads.Word(ctx.R0 + 16, 539500584);
			Memory.Write32(ctx.R13, ctx.R6);
			ctx.R0 = 40;
			uint _23 = 16;
			ctx.N = (int)(_23) < 0;
			ctx.Z = _23 == 0;
			ctx.R1 = _23;
			ctx.R2 = ctx.R13 + 4;
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421385;
			Funcs.PrintStringOnWindow(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421384)) return;
			// The status-1 path ends here and skips every other path.
			Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0) + CPUTiming.ROMFetch(1,1,0,0,0);
			goto ProcessingMission_Next;
			// Path for status 2: R1 still holds the structure pointer loaded for the status test,
			// so CountJobsinDungeon receives byte 13 of the same structure.
			ProcessingMission_Complete:
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,0,2,0,1);
			ctx.R0 = Memory.Read8(ctx.R1 + 13, 4280024859);
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421403;
			Funcs.CountJobsinDungeon(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421402)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
			ctx.R1 = ctx.R0;
			uint _24 = ctx.R1;
			uint _25 = 0;
			uint _26 = _24 - _25;
			ctx.Z = _26 == 0;
			ctx.C = (_24 >= _25);
			ctx.V = ((int)((_24 ^ _25) & (_24 ^ _26)) < 0);
			// A zero count prints the text at 135143252 through ProcessingMission_Complete_Part2,
			// using R1 (0) as the fifth argument. Any other count walks the job slots.
			if (!ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			} else {
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1,1,1,3,1);
				ctx.R2 = 135143252;
				ctx.R0 = Loads.Word(ctx.R7, 2432733440);
				ctx.R3 = Loads.Word(ctx.R0 + 16, 3770736832);
				Memory.Write32(ctx.R13, ctx.R1);
				Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
				goto ProcessingMission_Complete_Part2;
			}
			// Loop state: R10 is the slot index and R6 the second argument of each row's calls,
			// starting at 16. R8 is a constant 0 for the fifth argument, R9 is the buffer at
			// 33742424 given to BufferItemName, and [R13+216] holds the R13+108 pointer.
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7,2,1,0,1);
			ctx.R6 = 16;
			ctx.R2 = 0;
			ctx.R10 = ctx.R2;
			ctx.R8 = ctx.R2;
			ctx.R0 = 33742424;
			ctx.R9 = ctx.R0;
			ctx.R1 = ctx.R13;
			uint _27 = ctx.R1;
			uint _28 = 108;
			uint _29 = _27 + _28;
			ctx.V = ((int)((_27 ^ _29) & (_28 ^ _29)) < 0);
			ctx.R1 = _29;
			Memory.Write32(ctx.R13 + 216, ctx.R1);
			// Runs for slot indices 0 through 7, eight passes in all, and checks for due scheduler
			// events at the start of each pass.
			while (true) {
				Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
				if(Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				ctx.R2 = ctx.R10;
				// Shifting left and then right by 24 keeps only the low byte, so GetJobSlotInfo
				// receives R10 & 0xFF.
				ctx.R0 = ctx.R2 << 24;
				uint _30 = ctx.R0 >> 24;
				ctx.N = (int)(_30) < 0;
				ctx.Z = _30 == 0;
				ctx.C = ((ctx.R0 & 8388608) != 0);
				ctx.R0 = _30;
				Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
				ctx.R14 = 134421453;
				Funcs.GetJobSlotInfo(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421452)) return;
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2,0,1,2,1);
				ctx.R4 = ctx.R0;
				// A slot is drawn only when its byte at +4 equals byte 13 of the structure and its
				// first byte is not 0, 5 or 7. Skipped slots leave R6 unchanged.
				ctx.R1 = Loads.Word(ctx.R7, 2068478794);
				ctx.R0 = Memory.Read8(ctx.R4 + 4, 1116750480);
				ctx.R2 = Memory.Read8(ctx.R1 + 13, 3514093940);
				uint _31 = ctx.R0 - ctx.R2;
				ctx.Z = _31 == 0;
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
				} else {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
					ctx.R0 = Memory.Read8(ctx.R4, 3497119857);
					uint _32 = ctx.R0;
					ctx.Z = _32 == 0;
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
						uint _33 = ctx.R0 - 5;
						ctx.Z = _33 == 0;
						if (ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
						} else {
							Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
							uint _34 = ctx.R0 - 7;
							ctx.Z = _34 == 0;
							if (ctx.Z) {
								Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
							} else {
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4,0,1,0,1);
								ctx.R3 = Loads.Word(ctx.R1 + 16, 472980529);
								ctx.R0 = 10;
								uint _35 = ctx.R6;
								uint _36 = 0;
								uint _37 = _35 + _36;
								ctx.C = (_37 < _35);
								ctx.V = ((int)((_35 ^ _37) & (_36 ^ _37)) < 0);
								ctx.R1 = _37;
								uint _38 = 3;
								ctx.N = (int)(_38) < 0;
								ctx.Z = _38 == 0;
								ctx.R2 = _38;
								Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
								ctx.R14 = 134421491;
								// Called with R0=10, R2=3, the word at offset 16 in R3, and the
								// current R6 in R1; the status-1 path makes the same call with
								// R1=16.
								Funcs.sub_803B6B0(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421490)) return;
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
								ctx.R0 = Memory.Read8(ctx.R4 + 1, 671295491);
								// R5 is reset to the R13+108 buffer on each drawn slot. Every
								// later sprintfStatic in the pass writes there, and the row's
								// final PrintStringOnWindow reads it.
								ctx.R5 = ctx.R13 + 108;
								uint _39 = ctx.R0;
								uint _40 = 3;
								uint _41 = _39 - _40;
								ctx.N = (int)(_41) < 0;
								ctx.Z = _41 == 0;
								ctx.C = (_39 >= _40);
								ctx.V = ((int)((_39 ^ _40) & (_39 ^ _41)) < 0);
								// When the byte at +1 is not 3, the byte at +5 is formatted with
								// the same format as the status-1 path and printed with R0=21 and
								// R1=R6. When it is 3, this print is skipped.
								if (ctx.Z) {
									Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
								} else {
									Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1,1,2,2,1);
									ctx.R2 = Memory.Read8(ctx.R4 + 5, 1225476363);
									ctx.R0 = Loads.Word(ctx.R13 + 216, 4158388187);
									ctx.R1 = 135143228;
									Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
									ctx.R14 = 134421509;
									Funcs.sprintfStatic(ctx);
									if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421508)) return;
									Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1,1,4,1,2);
									ctx.R0 = Loads.Word(ctx.R7, 1178617408);
									ctx.R3 = Loads.Word(ctx.R0 + 16, 2415955968);
									ctx.R0 = ctx.R8;
									Memory.Write32(ctx.R13, ctx.R0);
									ctx.R0 = 21;
									uint _42 = ctx.R6;
									uint _43 = 0;
									uint _44 = _42 + _43;
									ctx.N = (int)(_44) < 0;
									ctx.Z = _44 == 0;
									ctx.C = (_44 < _42);
									ctx.V = ((int)((_42 ^ _44) & (_43 ^ _44)) < 0);
									ctx.R1 = _44;
									ctx.R2 = Loads.Word(ctx.R13 + 216, 4191418835);
									Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
									ctx.R14 = 134421527;
									Funcs.PrintStringOnWindow(ctx);
									if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421526)) return;
								}
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
								// Second dispatch on byte +1. A value of 3 uses format 135143280
								// with an item name, and 4 uses 135143264 with an item name. A
								// value of 2 goes to ProcessingMission_Success_JobComplete with
								// format 135143296, while 0, 1 and values from 5 up go to
								// ProcessingMission_Success_JobIncrement. For example, 6 is
								// signed-greater than 3 and not 4, so it takes JobIncrement.
								ctx.R0 = Memory.Read8(ctx.R4 + 1, 3491614749);
								uint _45 = ctx.R0;
								uint _46 = 3;
								uint _47 = _45 - _46;
								ctx.Z = _47 == 0;
								ctx.C = (_45 >= _46);
								ctx.V = ((int)((_45 ^ _46) & (_45 ^ _47)) < 0);
								if (ctx.Z) {
									Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
								} else {
									Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
									uint _48 = ctx.R0;
									uint _49 = 3;
									uint _50 = _48 - _49;
									ctx.N = (int)(_50) < 0;
									ctx.Z = _50 == 0;
									ctx.V = ((int)((_48 ^ _49) & (_48 ^ _50)) < 0);
									if (!ctx.Z && ctx.N == ctx.V) {
										Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
									} else {
										Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
										uint _51 = ctx.R0;
										uint _52 = 2;
										uint _53 = _51 - _52;
										ctx.Z = _53 == 0;
										ctx.C = (_51 >= _52);
										ctx.V = ((int)((_51 ^ _52) & (_51 ^ _53)) < 0);
										if (ctx.Z) {
											Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
											goto ProcessingMission_Success_JobComplete;
										} else {
											Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0) + CPUTiming.ROMFetch(1,1,0,0,0);
											goto ProcessingMission_Success_JobIncrement;
										}
									}
									Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
									uint _54 = ctx.R0;
									uint _55 = 4;
									uint _56 = _54 - _55;
									ctx.Z = _56 == 0;
									ctx.C = (_54 >= _55);
									ctx.V = ((int)((_54 ^ _55) & (_54 ^ _56)) < 0);
									if (!ctx.Z) {
										Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
										goto ProcessingMission_Success_JobIncrement;
									}
									Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,0,1,0,1);
									// BufferItemName receives the buffer in R9, the byte at +16
									// and 0. That buffer then becomes the string argument R2 of
									// sprintfStatic.
									ctx.R1 = Memory.Read8(ctx.R4 + 16, 570434048);
									ctx.R0 = ctx.R9;
									uint _57 = 0;
									ctx.N = (int)(_57) < 0;
									ctx.Z = _57 == 0;
									ctx.R2 = _57;
									Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
									ctx.R14 = 134421567;
									Funcs.BufferItemName(ctx);
									if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421566)) return;
									Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4,1,1,0,1);
									uint _58 = ctx.R5;
									uint _59 = 0;
									uint _60 = _58 + _59;
									ctx.N = (int)(_60) < 0;
									ctx.Z = _60 == 0;
									ctx.C = (_60 < _58);
									ctx.V = ((int)((_58 ^ _60) & (_59 ^ _60)) < 0);
									ctx.R0 = _60;
									ctx.R1 = 135143264;
									ctx.R2 = ctx.R9;
									Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
									ctx.R14 = 134421577;
									Funcs.sprintfStatic(ctx);
									if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421576)) return;
									Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,1,2,1,1);
									ctx.R0 = Loads.Word(ctx.R7, 1178682945);
									ctx.R3 = Loads.Word(ctx.R0 + 16, 2432733440);
									ctx.R1 = ctx.R8;
									Memory.Write32(ctx.R13, ctx.R1);
									Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
									goto ProcessingMission_Success_Message;
								}
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,0,1,0,1);
								ctx.R1 = Memory.Read8(ctx.R4 + 16, 570434048);
								ctx.R0 = ctx.R9;
								uint _61 = 0;
								ctx.N = (int)(_61) < 0;
								ctx.Z = _61 == 0;
								ctx.R2 = _61;
								Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
								ctx.R14 = 134421603;
								Funcs.BufferItemName(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421602)) return;
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,1,1,0,1);
								uint _62 = ctx.R5;
								uint _63 = 0;
								uint _64 = _62 + _63;
								ctx.N = (int)(_64) < 0;
								ctx.Z = _64 == 0;
								ctx.C = (_64 < _62);
								ctx.V = ((int)((_62 ^ _64) & (_63 ^ _64)) < 0);
								ctx.R0 = _64;
								ctx.R1 = 135143280;
								ctx.R2 = ctx.R9;
								Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
								// Jumps into the shared sprintfStatic and print tail with R0, R1
								// and R2 already set.
								goto ProcessingMission_Success_JobCommit;
								// For value 2, the species from the signed halfword at +14 is set
								// up with format 135143296 and then falls through into the shared
								// tail.
								ProcessingMission_Success_JobComplete:
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,2,0,1);
								ctx.R1 = 14;
								ctx.N = (int)(ctx.R1) < 0;
								ctx.Z = ctx.R1 == 0;
								ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4270784142);
								Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
								ctx.R14 = 134421625;
								Funcs.GetMonSpecies(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421624)) return;
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,1,0,0,1);
								ctx.R2 = ctx.R0;
								uint _65 = ctx.R5;
								uint _66 = 0;
								uint _67 = _65 + _66;
								ctx.N = (int)(_67) < 0;
								ctx.Z = _67 == 0;
								ctx.C = (_67 < _65);
								ctx.V = ((int)((_65 ^ _67) & (_66 ^ _67)) < 0);
								ctx.R0 = _67;
								ctx.R1 = 135143296;
								// Shared tail for values 2 and 3: format into R5, load the word at
								// offset 16 into R3, store R8 (0) as the fifth argument, and fall
								// into the print.
								ProcessingMission_Success_JobCommit:
								Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0) + CPUTiming.ROMFetch(1,1,0,0,0);
								ctx.R14 = 134421635;
								Funcs.sprintfStatic(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421634)) return;
								Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,1,1,1,1);
								ctx.R0 = Loads.Word(ctx.R7, 1178748482);
								ctx.R3 = Loads.Word(ctx.R0 + 16, 2449510912);
								ctx.R2 = ctx.R8;
								Memory.Write32(ctx.R13, ctx.R2);
								// Common print for values 2, 3 and 4, using R0=40, R1 set to the
								// current R6 and R2 the R5 buffer.
								ProcessingMission_Success_Message:
								Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
								ctx.R0 = 40;
								ctx.R1 = ctx.R6;
								uint _72 = ctx.R5;
								uint _73 = 0;
								uint _74 = _72 + _73;
								ctx.N = (int)(_74) < 0;
								ctx.Z = _74 == 0;
								ctx.C = (_74 < _72);
								ctx.V = ((int)((_72 ^ _74) & (_73 ^ _74)) < 0);
								ctx.R2 = _74;
								Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
								ctx.R14 = 134421653;
								Funcs.PrintStringOnWindow(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421652)) return;
								Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0) + CPUTiming.ROMFetch(1,1,0,0,0);
								goto ProcessingMission_SlotDone;
								// Does the same species lookup as JobComplete but with format
								// 135143232, and prints through its own call instead of the shared
								// tail.
								ProcessingMission_Success_JobIncrement:
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,2,0,1);
								uint _68 = 14;
								ctx.N = (int)(_68) < 0;
								ctx.Z = _68 == 0;
								ctx.R1 = _68;
								ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4269342328);
								Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
								ctx.R14 = 134421669;
								Funcs.GetMonSpecies(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421668)) return;
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,1,2,0,1);
								ctx.R2 = ctx.R0;
								uint _69 = ctx.R5;
								uint _70 = 0;
								uint _71 = _69 + _70;
								ctx.N = (int)(_71) < 0;
								ctx.Z = _71 == 0;
								ctx.C = (_71 < _69);
								ctx.V = ((int)((_69 ^ _71) & (_70 ^ _71)) < 0);
								ctx.R0 = _71;
								ctx.R1 = 135143232;
								Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
								ctx.R14 = 134421679;
								Funcs.sprintfStatic(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421678)) return;
								Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4,1,2,1,1);
								ctx.R0 = Loads.Word(ctx.R7, 1178748482);
								ctx.R3 = Loads.Word(ctx.R0 + 16, 2449510912);
								ctx.R2 = ctx.R8;
								Memory.Write32(ctx.R13, ctx.R2);
								ctx.R0 = 40;
								ctx.R1 = ctx.R6;
								uint _103 = ctx.R5;
								uint _104 = 0;
								uint _105 = _103 + _104;
								ctx.N = (int)(_105) < 0;
								ctx.Z = _105 == 0;
								ctx.C = (_105 < _103);
								ctx.V = ((int)((_103 ^ _105) & (_104 ^ _105)) < 0);
								ctx.R2 = _105;
								Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
								ctx.R14 = 134421697;
								Funcs.PrintStringOnWindow(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421696)) return;
								// Each drawn slot raises R6 by 12, so successive drawn rows use
								// 16, 28, 40 and so on.
								ProcessingMission_SlotDone:
								Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
								ctx.R6 = ctx.R6 + 12;
							}
						}
					}
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
				ctx.R0 = 1;
				// Increments R10 and exits once it is signed-greater than 7. After the pass with
				// index 7, R10 becomes 8 and the loop breaks.
				ctx.R10 = ctx.R10 + ctx.R0;
				ctx.R1 = ctx.R10;
				uint _106 = ctx.R1;
				uint _107 = 7;
				uint _108 = _106 - _107;
				ctx.N = (int)(_108) < 0;
				ctx.Z = _108 == 0;
				ctx.C = (_106 >= _107);
				ctx.V = ((int)((_106 ^ _107) & (_106 ^ _108)) < 0);
				if (!ctx.Z && ctx.N == ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
					break;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0) + CPUTiming.ROMFetch(1,1,0,0,0);
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0) + CPUTiming.ROMFetch(1,1,0,0,0);
			goto ProcessingMission_Next;
			// Path for status 0 or 3 to 255: sub_80992E0 receives the addresses R13+208 and
			// R13+210. A non-zero low byte in its result selects GetCurrentMissionText with the
			// signed halfword stored at R13+210.
			ProcessingMission_GetTextAgain:
			Scheduler.Cycles += CPUTiming.ROMFetch(6,0,0,0,0);
			ctx.R0 = ctx.R13 + 208;
			ctx.R4 = ctx.R13;
			ctx.R4 = ctx.R4 + 210;
			uint _75 = ctx.R4;
			uint _76 = 0;
			uint _77 = _75 + _76;
			ctx.N = (int)(_77) < 0;
			ctx.Z = _77 == 0;
			ctx.C = (_77 < _75);
			ctx.V = ((int)((_75 ^ _77) & (_76 ^ _77)) < 0);
			ctx.R1 = _77;
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421729;
			Funcs.sub_80992E0(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421728)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
			// Only the low byte of the result is tested; for example, 0x100 counts as zero here.
			ctx.R0 = ctx.R0 << 24;
			ctx.R5 = ctx.R0 >> 24;
			uint _78 = ctx.R5;
			uint _79 = 0;
			uint _80 = _78 - _79;
			ctx.Z = _80 == 0;
			ctx.C = (_78 >= _79);
			ctx.V = ((int)((_78 ^ _79) & (_78 ^ _80)) < 0);
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			} else {
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,2,0,1);
				ctx.R2 = 0;
				ctx.N = (int)(ctx.R2) < 0;
				ctx.Z = ctx.R2 == 0;
				ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4226481130);
				Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
				ctx.R14 = 134421745;
				Funcs.GetCurrentMissionText(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421744)) return;
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2,2,2,2,1);
				uint _81 = ctx.R0;
				uint _82 = 0;
				uint _83 = _81 + _82;
				ctx.C = (_83 < _81);
				ctx.V = ((int)((_81 ^ _83) & (_82 ^ _83)) < 0);
				ctx.R2 = _83;
				// Loads the structure pointer from the fixed address rather than through R7. The
				// resulting R3 and a fifth argument of 0 feed the shared print at
				// ProcessingMission_Complete_Part2.
				ctx.R0 = 33796912;
				ctx.R0 = Loads.Word(ctx.R0, 536879104);
				ctx.R3 = Loads.Word(ctx.R0 + 16, 2415955968);
				ctx.R0 = 0;
				Memory.Write32(ctx.R13, ctx.R0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
				goto ProcessingMission_Complete_Part2;
			}
			// Reached when sub_80992E0's low byte is zero: sub_8099360 fills the byte at R13+212.
			// A zero low byte prints the text at 135143316; otherwise that byte passes through
			// sub_80A2688 and then sub_80975DC.
			Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
			ctx.R4 = ctx.R13 + 212;
			uint _84 = ctx.R4;
			uint _85 = 0;
			uint _86 = _84 + _85;
			ctx.N = (int)(_86) < 0;
			ctx.Z = _86 == 0;
			ctx.C = (_86 < _84);
			ctx.V = ((int)((_84 ^ _86) & (_85 ^ _86)) < 0);
			ctx.R0 = _86;
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421773;
			Funcs.sub_8099360(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421772)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
			ctx.R0 = ctx.R0 << 24;
			ctx.R1 = ctx.R0 >> 24;
			uint _87 = ctx.R1;
			uint _88 = 0;
			uint _89 = _87 - _88;
			ctx.N = (int)(_89) < 0;
			ctx.Z = _89 == 0;
			ctx.C = (_87 >= _88);
			ctx.V = ((int)((_87 ^ _88) & (_87 ^ _89)) < 0);
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
				goto ShowMissionResult_IsRelaxing;
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,0,2,0,1);
			ctx.R0 = Memory.Read8(ctx.R4, 4239916215);
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421787;
			Funcs.sub_80A2688(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421786)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
			// Keeps the low 16 bits of sub_80A2688's result, sign-extended: 0x0000FFFF becomes
			// 0xFFFFFFFF, while 0x00007FFF stays 32767.
			ctx.R0 = ctx.R0 << 16;
			uint _90 = (uint)((int)ctx.R0 >> 16);
			ctx.N = (int)(_90) < 0;
			ctx.Z = _90 == 0;
			ctx.C = ((ctx.R0 & 32768) != 0);
			ctx.R0 = _90;
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421795;
			Funcs.sub_80975DC(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421794)) return;
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2,1,0,3,1);
			uint _91 = ctx.R0;
			uint _92 = 0;
			uint _93 = _91 + _92;
			ctx.C = (_93 < _91);
			ctx.V = ((int)((_91 ^ _93) & (_92 ^ _93)) < 0);
			ctx.R2 = _93;
			ctx.R0 = 33796912;
			ctx.R0 = Loads.Word(ctx.R0, 2499843328);
			ctx.R3 = Loads.Word(ctx.R0 + 16, 537534474);
			// On this path R5 holds the zero byte from sub_80992E0, so the fifth argument is 0.
			Memory.Write32(ctx.R13, ctx.R5);
			// Shared by the zero-job, mission-text and sub_80975DC cases. Each arrives with R2
			// holding the string, R3 the word at offset 16 and [R13] already set, and prints with
			// R0=10 and R1=16.
			ProcessingMission_Complete_Part2:
			Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
			ctx.R0 = 10;
			uint _94 = 16;
			ctx.N = (int)(_94) < 0;
			ctx.Z = _94 == 0;
			ctx.R1 = _94;
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421813;
			Funcs.PrintStringOnWindow(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421812)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0) + CPUTiming.ROMFetch(1,1,0,0,0);
			goto ProcessingMission_Next;
			// Reached when sub_8099360's low byte is zero; R1 holds that zero and is stored as the
			// fifth argument.
			ShowMissionResult_IsRelaxing:
			Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5,2,1,4,1);
			ctx.R2 = 135143316;
			ctx.R0 = 33796912;
			ctx.R0 = Loads.Word(ctx.R0, 2432733440);
			ctx.R3 = Loads.Word(ctx.R0 + 16, 537534474);
			Memory.Write32(ctx.R13, ctx.R1);
			ctx.R0 = 10;
			uint _95 = 16;
			ctx.N = (int)(_95) < 0;
			ctx.Z = _95 == 0;
			ctx.R1 = _95;
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421839;
			Funcs.PrintStringOnWindow(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421838)) return;
			// Every path joins here. sub_80073E0 receives the word at offset 16 of the structure,
			// the same value passed to sub_80073B8 at the start.
			ProcessingMission_Next:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1,1,2,2,1);
			ctx.R0 = 33796912;
			ctx.R0 = Loads.Word(ctx.R0, 4157994965);
			ctx.R0 = Loads.Word(ctx.R0 + 16, 4215601988);
			Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
			ctx.R14 = 134421849;
			Funcs.sub_80073E0(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421848)) return;
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3,0,2,1,2);
			// The epilogue undoes the prologue in reverse: it drops the 220-byte frame, pops three
			// words back into R8–R10 via R3–R5, pops R4–R7, and then pops the saved R14 into R0.
			ctx.R13 = ctx.R13 + 220;
			uint _96 = ctx.R13;
			uint _97 = _96;
			ctx.R3 = Memory.Read32(_97, 1184974497);
			ctx.R4 = Memory.Read32(_97 + 4, 1184974497);
			ctx.R5 = Memory.Read32(_97 + 8, 1184974497);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(_97, 3);
			ctx.R13 = _96 + 12;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			ctx.R10 = ctx.R5;
			uint _98 = ctx.R13;
			uint _99 = _98;
			ctx.R4 = Memory.Read32(_99, 1191200512);
			ctx.R5 = Memory.Read32(_99 + 4, 1191200512);
			ctx.R6 = Memory.Read32(_99 + 8, 1191200512);
			ctx.R7 = Memory.Read32(_99 + 12, 1191200512);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(_99, 4);
			ctx.R13 = _98 + 16;
			uint _100 = ctx.R13;
			uint _101 = _100;
			ctx.R0 = Memory.Read32(_101, 529801108);
			ctx.R13 = _100 + 4;
			uint _102 = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(_102, (_102 & 1) != 0);
			// If the popped address matches the entry R14, control returns to the C# caller.
			// Otherwise, a target inside 0x08031AEA–0x08031D6F raises Recomp.JumpError, and any
			// other target is followed through Recomp.IndirectJump.
			if ((_102 & ~1u) != restoreAddr) {
				if((_102 & ~1u) >= 0x08031AEA && (_102 & ~1u) <= 0x08031D6F) {
					throw Recomp.JumpError("DisplayMissionObjectives", 134421862, _102);
				}
				Recomp.IndirectJump(ctx, _102);
			}
		}
	}
}
