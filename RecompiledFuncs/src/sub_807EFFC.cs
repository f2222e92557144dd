/*
 * Runs a guest routine on the emulated registers in ctx and on guest memory. It saves callee
 * registers on the guest stack. It leaves early unless three things hold: the low byte of the
 * incoming R0 is nonzero, a word reached through the pointer at 33797144 is nonzero, and
 * DisplayDungeonYesNoMessage_Async returns 1. Otherwise it calls PlaySoundEffect and
 * AddToTeamMoney. It then walks a rectangle of coordinates read from the same structure, calling
 * GetTile and, for tiles passing several checks, RemoveGroundItem and SpawnItem. Finally it
 * adjusts a word of that structure, shows a message and returns through the pushed address.
 */
using System;
using LibRecomp;

using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using Memory = AGBModern.Memory;
namespace RecompiledFuncs {
	public static partial class Funcs {
		public static partial class Original {
			public static void sub_807EFFC(RecompContext ctx) {
				// Entry return address with bit 0 cleared; the epilogue compares the popped target
				// against it to choose between a plain return and an indirect jump.
				uint _return = ctx.R14 & ~1u;
				// Each block adds its cost to Cycles before running; once the total reaches
				// NextEvent, HandleEvents runs before the block continues.
				Cycles += 3 + ROMFetch(8, 3, 4, 1, 2);
				if (Cycles >= NextEvent) {
					HandleEvents(ctx);
				}
				// Pushes R4–R7 and R14 as five words from SP−20 upward, lowest register at the
				// lowest address, matching the pop order in the epilogue.
				uint _temp1 = ctx.R13;
				uint _temp2 = _temp1 - 20;
				Memory.Write32(_temp2, ctx.R4);
				Memory.Write32(_temp2 + 4, ctx.R5);
				Memory.Write32(_temp2 + 8, ctx.R6);
				Memory.Write32(_temp2 + 12, ctx.R7);
				Memory.Write32(_temp2 + 16, ctx.R14);
				Cycles -= SequentialSaving(_temp2, 5);
				ctx.R13 = _temp1 - 20;
				// R8–R10 are copied into R5–R7 so the same store sequence can push them; the
				// epilogue pops them into R3–R5 and moves them back.
				ctx.R7 = ctx.R10;
				ctx.R6 = ctx.R9;
				ctx.R5 = ctx.R8;
				uint _temp4 = ctx.R13;
				uint _temp5 = _temp4 - 12;
				Memory.Write32(_temp5, ctx.R5);
				Memory.Write32(_temp5 + 4, ctx.R6);
				Memory.Write32(_temp5 + 8, ctx.R7);
				Cycles -= SequentialSaving(_temp5, 3);
				ctx.R13 = _temp4 - 12;
				// Reserves 16 bytes of locals: SP+0 is a word built below and passed to both
				// message calls, SP+4 packed coordinates, SP+8 an item word, SP+12 a saved value.
				ctx.R13 -= 16;
				// Shifting left then right by 24 keeps only the low byte of the argument in R3,
				// e.g. 0x1234 becomes 0x34.
				ctx.R0 <<= 24;
				ctx.R3 = ctx.R0 >> 24;
				ctx.R4 = 33797144;
				ctx.R0 = Word(ctx.R4, 15532269);
				// 210 << 3 = 1680, so R2 is the address of the word at offset 1680 in the
				// structure; R5 keeps 1680 for the later AddToTeamMoney lookup.
				ctx.R5 = 210;
				ctx.R5 <<= 3;
				ctx.R2 = ctx.R0 + ctx.R5;
				ctx.R0 = Word(ctx.R2, 3506491648);
				uint _temp15 = ctx.R0; // cmp (tmp)
				uint _temp16 = 0; // cmp (val)
				uint _temp17 = _temp15 - _temp16;
				ctx.N = (int)(_temp17) < 0;
				ctx.Z = _temp17 == 0;
				ctx.C = _temp15 >= _temp16;
				ctx.V = (int)((_temp15 ^ _temp16) & (_temp15 ^ _temp17)) < 0;
				// A zero word here sends control straight to L0, which only restores registers and
				// returns.
				if (ctx.Z) {
					Cycles += ROMFetch(1, 0, 0, 0, 0);
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L0;
				}
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				Cycles += 3 + ROMFetch(6, 3, 3, 1, 2);
				// The SP+0 word becomes (old & 0xFFFF0000) | 380, where 190 << 1 = 380, then &
				// 0xFF00FFFF clears bits 16–23; e.g. 0xABCD1234 becomes 0xAB00017C.
				ctx.R1 = 4294901760;
				ctx.R0 = Word(ctx.R13, 566108606);
				ctx.R0 &= ctx.R1;
				ctx.R1 = 190;
				ctx.R1 <<= 1;
				ctx.R0 |= ctx.R1;
				ctx.R1 = 4278255615;
				ctx.R0 &= ctx.R1;
				Memory.Write32(ctx.R13, ctx.R0);
				// Second early exit: a zero low byte of the incoming R0 also goes to L0.
				uint _temp28 = ctx.R3; // cmp (tmp)
				uint _temp29 = 0; // cmp (val)
				uint _temp30 = _temp28 - _temp29;
				ctx.N = (int)(_temp30) < 0;
				ctx.Z = _temp30 == 0;
				ctx.C = _temp28 >= _temp29;
				ctx.V = (int)((_temp28 ^ _temp29) & (_temp28 ^ _temp30)) < 0;
				if (ctx.Z) {
					Cycles += ROMFetch(1, 0, 0, 0, 0);
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L0;
				}
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				Cycles += 4 + ROMFetch(5, 2, 1, 4, 1);
				// Copies the same offset-1680 word to the fixed address 33742384.
				ctx.R1 = 33742384;
				ctx.R0 = Word(ctx.R2, 1213089870);
				Memory.Write32(ctx.R1, ctx.R0);
				// Prompt arguments: R0 points at the SP+0 word, R1 is loaded through 135259584,
				// and R2 is 1.
				ctx.R0 = 135259584;
				ctx.R1 = Word(ctx.R0, 570499585);
				ctx.R0 = ctx.R13;
				uint _temp44 = 1;
				ctx.N = (int)(_temp44) < 0;
				ctx.Z = _temp44 == 0;
				ctx.R2 = _temp44;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				// R14 is one more than the address handed to TryResumeAt; if the call leaves an
				// unwinding state that cannot resume here, the method returns at once without
				// restoring registers.
				ctx.R14 = 134737993;
				DisplayDungeonYesNoMessage_Async(ctx);
				if (IsUnwinding && !TryResumeAt(134737992)) return;
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				uint _temp46 = ctx.R0; // cmp (tmp)
				uint _temp47 = 1; // cmp (val)
				uint _temp48 = _temp46 - _temp47;
				ctx.N = (int)(_temp48) < 0;
				ctx.Z = _temp48 == 0;
				ctx.C = _temp46 >= _temp47;
				ctx.V = (int)((_temp46 ^ _temp47) & (_temp46 ^ _temp48)) < 0;
				// Only a result of exactly 1 continues; any other value goes to L0.
				if (ctx.Z) {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Cycles += ROMFetch(1, 0, 0, 0, 0);
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L0;
				}
				Cycles += ROMFetch(4, 0, 0, 0, 0);
				// 166 << 1 = 332 is passed in R0 to PlaySoundEffect.
				ctx.R0 = 166;
				uint _temp60 = ctx.R0 << 1; // shift (tmp)
				ctx.N = (int)(_temp60) < 0;
				ctx.Z = _temp60 == 0;
				ctx.C = (ctx.R0 & (1u << 31)) != 0;
				ctx.R0 = _temp60;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134738007;
				PlaySoundEffect(ctx);
				if (IsUnwinding && !TryResumeAt(134738006)) return;
				Cycles += 2 + ROMFetch(0, 0, 3, 0, 2);
				// The structure pointer is re-read through R4, and the word at offset 1680 (R5
				// still holds 1680) is passed in R0 to AddToTeamMoney.
				ctx.R0 = Word(ctx.R4, 1744857088);
				uint _temp73 = ctx.R0; // add (val 1)
				uint _temp74 = ctx.R5; // add (val 2)
				uint _temp75 = _temp73 + _temp74;
				ctx.N = (int)(_temp75) < 0;
				ctx.Z = _temp75 == 0;
				ctx.C = _temp75 < _temp73;
				ctx.V = (int)((_temp73 ^ _temp75) & (_temp74 ^ _temp75)) < 0;
				ctx.R0 = _temp75;
				ctx.R0 = Word(ctx.R0, 4188076448);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134738017;
				AddToTeamMoney(ctx);
				if (IsUnwinding && !TryResumeAt(134738016)) return;
				Cycles += 7 + ROMFetch(4, 3, 4, 4, 4);
				// Saves the word at offset 1676 in SP+12 so its change across the tile walk can be
				// measured at the end.
				ctx.R0 = Word(ctx.R4, 411113601);
				ctx.R2 = 1676;
				ctx.R1 = ctx.R0 + ctx.R2;
				ctx.R1 = Word(ctx.R1, 1246054981);
				Memory.Write32(ctx.R13 + 12, ctx.R1);
				ctx.R2 = 57920;
				ctx.R1 = ctx.R0 + ctx.R2;
				// R6 starts at the word at offset 57920; the outer loop runs while R6 is signed
				// less than or equal to the word at 57928.
				ctx.R6 = Word(ctx.R1, 406853696);
				ctx.R1 = 57928;
				ctx.R0 += ctx.R1;
				ctx.R0 = Word(ctx.R0, 3697073244);
				uint _temp100 = ctx.R6; // cmp (tmp)
				uint _temp101 = ctx.R0; // cmp (val)
				uint _temp102 = _temp100 - _temp101;
				ctx.N = (int)(_temp102) < 0;
				ctx.Z = _temp102 == 0;
				ctx.V = (int)((_temp100 ^ _temp101) & (_temp100 ^ _temp102)) < 0;
				// !(!Z && N == V) means signed R6 <= end; e.g. start 5, end 5 sets Z and gives one
				// outer pass, while start 6, end 5 skips the walk.
				if (!(!ctx.Z && ctx.N == ctx.V)) {
					Cycles += ROMFetch(1, 0, 0, 0, 0);
					// R8 keeps the structure's pointer address because R4 is overwritten by the
					// tile pointer inside the loop.
					ctx.R8 = ctx.R4;
					while (true) {
						Cycles += 5 + ROMFetch(6, 2, 3, 2, 3);
						if (Cycles >= NextEvent) {
							HandleEvents(ctx);
						}
						// Both loop bounds are re-read from memory on every pass, so a change made
						// by a called function takes effect on the next check.
						ctx.R2 = ctx.R8;
						ctx.R0 = Word(ctx.R2, 411113601);
						ctx.R2 = 57924;
						ctx.R1 = ctx.R0 + ctx.R2;
						ctx.R5 = Word(ctx.R1, 406853696);
						ctx.R1 = 57932;
						ctx.R0 += ctx.R1;
						ctx.R0 = Word(ctx.R0, 1183991442);
						// R10 carries the next outer value R6 + 1 across the inner loop; R6 is
						// refreshed from it only at the bottom.
						ctx.R2 = ctx.R6 + 1;
						ctx.R10 = ctx.R2;
						uint _temp128 = ctx.R5; // cmp (tmp)
						uint _temp129 = ctx.R0; // cmp (val)
						uint _temp130 = _temp128 - _temp129;
						ctx.N = (int)(_temp130) < 0;
						ctx.Z = _temp130 == 0;
						ctx.V = (int)((_temp128 ^ _temp129) & (_temp128 ^ _temp130)) < 0;
						// The inner loop covers R5 from the word at 57924 to the word at 57932
						// inclusive, using the same signed test.
						if (!(!ctx.Z && ctx.N == ctx.V)) {
							Cycles += ROMFetch(3, 0, 0, 0, 0);
							// R9 is R6 zero-extended from 16 bits and forms the low half of the
							// packed coordinate.
							ctx.R0 = ctx.R6 << 16;
							ctx.R0 = ctx.R0 >> 16;
							ctx.R9 = ctx.R0;
							while (true) {
								Cycles += ROMFetch(6, 1, 1, 0, 0);
								if (Cycles >= NextEvent) {
									HandleEvents(ctx);
								}
								// SP+4 gets (R5 << 16) | R9, e.g. R6 = 3 and R5 = 7 give
								// 0x00070003; GetTile then receives R0 = R6 and R1 = R5.
								ctx.R0 = ctx.R5 << 16;
								ctx.R1 = ctx.R9;
								ctx.R0 |= ctx.R1;
								Memory.Write32(ctx.R13 + 4, ctx.R0);
								ctx.R0 = ctx.R6;
								uint _temp139 = ctx.R5; // add (val 1)
								uint _temp140 = 0; // add (val 2)
								uint _temp141 = _temp139 + _temp140;
								ctx.N = (int)(_temp141) < 0;
								ctx.Z = _temp141 == 0;
								ctx.C = _temp141 < _temp139;
								ctx.V = (int)((_temp139 ^ _temp141) & (_temp140 ^ _temp141)) < 0;
								ctx.R1 = _temp141;
								Cycles += ROMFetch(1, 1, 0, 0, 0);
								ctx.R14 = 134738091;
								GetTile(ctx);
								if (IsUnwinding && !TryResumeAt(134738090)) return;
								Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
								ctx.R4 = ctx.R0;
								// A coordinate is skipped unless bit 0x20 of the halfword at the
								// returned tile is set and the word at tile+20 is nonzero.
								ctx.R1 = Halfword(ctx.R4, 1074282504);
								ctx.R0 = 32u;
								ctx.R0 &= ctx.R1;
								uint _temp148 = ctx.R0; // flagtest
								ctx.Z = _temp148 == 0;
								if (ctx.Z) {
									Cycles += ROMFetch(1, 1, 0, 0, 0);
								} else {
									Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
									ctx.R0 = Word(ctx.R4 + 20, 3492532267);
									uint _temp149 = ctx.R0; // cmp (tmp)
									uint _temp150 = 0; // cmp (val)
									uint _temp151 = _temp149 - _temp150;
									ctx.N = (int)(_temp151) < 0;
									ctx.Z = _temp151 == 0;
									ctx.C = _temp149 >= _temp150;
									ctx.V = (int)((_temp149 ^ _temp150) & (_temp149 ^ _temp151)) < 0;
									if (ctx.Z) {
										Cycles += ROMFetch(1, 1, 0, 0, 0);
									} else {
										Cycles += ROMFetch(2, 0, 0, 0, 0);
										Cycles += ROMFetch(1, 1, 0, 0, 0);
										ctx.R14 = 134738113;
										GetEntityType(ctx);
										if (IsUnwinding && !TryResumeAt(134738112)) return;
										Cycles += ROMFetch(2, 0, 0, 0, 0);
										uint _temp153 = ctx.R0; // cmp (tmp)
										uint _temp154 = 3; // cmp (val)
										uint _temp155 = _temp153 - _temp154;
										ctx.N = (int)(_temp155) < 0;
										ctx.Z = _temp155 == 0;
										ctx.C = _temp153 >= _temp154;
										ctx.V = (int)((_temp153 ^ _temp154) & (_temp153 ^ _temp155)) < 0;
										// Only a GetEntityType result of 3 goes on to GetItemInfo,
										// which receives the same word from tile+20.
										if (!ctx.Z) {
											Cycles += ROMFetch(1, 1, 0, 0, 0);
										} else {
											Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
											ctx.R0 = Word(ctx.R4 + 20, 4162844703);
											Cycles += ROMFetch(1, 1, 0, 0, 0);
											ctx.R14 = 134738123;
											GetItemInfo(ctx);
											if (IsUnwinding && !TryResumeAt(134738122)) return;
											Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
											ctx.R2 = ctx.R0;
											// If bit 0x02 of the first byte at the returned
											// address is set, the coordinate is skipped; R7 = 2 is
											// kept for the flag merge below.
											ctx.R1 = Memory.Read8(ctx.R2, 537010178);
											ctx.R7 = 2;
											ctx.R0 = 2u;
											ctx.R0 &= ctx.R1;
											uint _temp164 = ctx.R0; // flagtest
											ctx.Z = _temp164 == 0;
											if (!ctx.Z) {
												Cycles += ROMFetch(1, 1, 0, 0, 0);
											} else {
												Cycles += 1 + ROMFetch(4, 0, 1, 1, 1);
												// Copies the word at the returned address to SP+8,
												// then calls RemoveGroundItem with R0 = SP+4 (the
												// packed coordinate) and R1 = 1.
												ctx.R0 = Word(ctx.R2, 2885790721);
												Memory.Write32(ctx.R13 + 8, ctx.R0);
												ctx.R4 = ctx.R13 + 4;
												uint _temp166 = ctx.R4; // add (val 1)
												uint _temp167 = 0; // add (val 2)
												uint _temp168 = _temp166 + _temp167;
												ctx.C = _temp168 < _temp166;
												ctx.V = (int)((_temp166 ^ _temp168) & (_temp167 ^ _temp168)) < 0;
												ctx.R0 = _temp168;
												ctx.R1 = 1u;
												ctx.N = (int)(ctx.R1) < 0;
												ctx.Z = ctx.R1 == 0;
												Cycles += ROMFetch(1, 1, 0, 0, 0);
												ctx.R14 = 134738151;
												RemoveGroundItem(ctx);
												if (IsUnwinding && !TryResumeAt(134738150)) return;
												Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
												// Extracts bits 16–23 of the SP+8 word as an
												// unsigned byte, e.g. 0x00A51234 gives 0xA5, and
												// passes it to IsShoppableItem.
												ctx.R0 = Word(ctx.R13 + 8, 100664832);
												ctx.R0 = ctx.R0 >> 16;
												ctx.R0 = ctx.R0 << 24;
												uint _temp175 = ctx.R0 >> 24; // shift (tmp)
												ctx.N = (int)(_temp175) < 0;
												ctx.Z = _temp175 == 0;
												ctx.C = (ctx.R0 & (1u << 23)) != 0u;
												ctx.R0 = _temp175;
												Cycles += ROMFetch(1, 1, 0, 0, 0);
												ctx.R14 = 134738163;
												IsShoppableItem(ctx);
												if (IsUnwinding && !TryResumeAt(134738162)) return;
												Cycles += ROMFetch(4, 0, 0, 0, 0);
												// Shifting left by 24 means only the result's low
												// byte decides the branch.
												ctx.R0 = ctx.R0 << 24;
												ctx.R3 = ctx.R13 + 8;
												uint _temp178 = ctx.R0; // flagtest
												ctx.Z = _temp178 == 0;
												if (ctx.Z) {
													Cycles += ROMFetch(1, 1, 0, 0, 0);
												} else {
													// Sets bit 0x02 in the low byte of the SP+8 word and
													// keeps its upper 24 bits.
													Cycles += 3 + ROMFetch(3, 2, 2, 1, 2);
													ctx.R0 = Memory.Read8(ctx.R3, 1124221698);
													ctx.R2 = ctx.R7;
													ctx.R2 |= ctx.R0;
													ctx.R1 = 4294967040;
													ctx.R0 = Word(ctx.R13 + 8, 1125139216);
													ctx.R0 &= ctx.R1;
													ctx.R0 |= ctx.R2;
													Memory.Write32(ctx.R13 + 8, ctx.R0);
												}
												Cycles += ROMFetch(5, 0, 0, 0, 0);
												// SpawnItem gets R0 = SP+4, R1 = SP+8 and R2 = 1; R4
												// has held SP+4 since before RemoveGroundItem.
												ctx.R0 = ctx.R4;
												uint _temp185 = ctx.R3; // add (val 1)
												uint _temp186 = 0; // add (val 2)
												uint _temp187 = _temp185 + _temp186;
												ctx.C = _temp187 < _temp185;
												ctx.V = (int)((_temp185 ^ _temp187) & (_temp186 ^ _temp187)) < 0;
												ctx.R1 = _temp187;
												ctx.R2 = 1u;
												ctx.N = (int)(ctx.R2) < 0;
												ctx.Z = ctx.R2 == 0;
												Cycles += ROMFetch(1, 1, 0, 0, 0);
												ctx.R14 = 134738197;
												SpawnItem(ctx);
												if (IsUnwinding && !TryResumeAt(134738196)) return;
											}
										}
									}
								}
								Cycles += 3 + ROMFetch(4, 1, 2, 1, 2);
								// Advances the column; the inner loop ends once R5 is signed
								// greater than the re-read word at 57932.
								ctx.R5 += 1;
								ctx.R2 = ctx.R8;
								ctx.R0 = Word(ctx.R2, 406853696);
								ctx.R1 = 57932;
								ctx.R0 += ctx.R1;
								ctx.R0 = Word(ctx.R0, 3720011194);
								uint _temp194 = ctx.R5; // cmp (tmp)
								uint _temp195 = ctx.R0; // cmp (val)
								uint _temp196 = _temp194 - _temp195;
								ctx.N = (int)(_temp196) < 0;
								ctx.Z = _temp196 == 0;
								ctx.V = (int)((_temp194 ^ _temp195) & (_temp194 ^ _temp196)) < 0;
								if (!ctx.Z && ctx.N == ctx.V) break;
								Cycles += ROMFetch(1, 1, 0, 0, 0);
							}
						} else {
							Cycles += ROMFetch(1, 1, 0, 0, 0);
						}
						Cycles += 3 + ROMFetch(4, 1, 2, 1, 2);
						// Advances the row from R10; the outer loop ends once R6 is signed greater
						// than the re-read word at 57928.
						ctx.R6 = ctx.R10;
						ctx.R2 = ctx.R8;
						ctx.R0 = Word(ctx.R2, 406853696);
						ctx.R1 = 57928;
						ctx.R0 += ctx.R1;
						ctx.R0 = Word(ctx.R0, 3718503843);
						uint _temp201 = ctx.R6; // cmp (tmp)
						uint _temp202 = ctx.R0; // cmp (val)
						uint _temp203 = _temp201 - _temp202;
						ctx.N = (int)(_temp203) < 0;
						ctx.Z = _temp203 == 0;
						ctx.V = (int)((_temp201 ^ _temp202) & (_temp201 ^ _temp203)) < 0;
						if (!ctx.Z && ctx.N == ctx.V) break;
						Cycles += ROMFetch(1, 1, 0, 0, 0);
					}
				} else {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				Cycles += 8 + ROMFetch(8, 4, 4, 5, 3);
				ctx.R0 = 33797144;
				ctx.R0 = Word(ctx.R0, 406984770);
				ctx.R1 = 1684;
				// R2 = base + 1684 and R0 = base + 1676, since 1684 − 8 = 1676.
				ctx.R2 = ctx.R0 + ctx.R1;
				ctx.R1 -= 8;
				ctx.R0 += ctx.R1;
				ctx.R1 = Word(ctx.R0, 436804105);
				// R1 = current word at 1676 minus the value saved in SP+12, and the word at 1684
				// grows by that amount; e.g. 100 before and 250 after adds 150, and a decrease
				// wraps as unsigned.
				ctx.R0 = Word(ctx.R13 + 12, 1745905680);
				ctx.R1 -= ctx.R0;
				ctx.R0 = Word(ctx.R2, 1611685904);
				uint _temp242 = ctx.R0; // add (val 1)
				uint _temp243 = ctx.R1; // add (val 2)
				uint _temp244 = _temp242 + _temp243;
				ctx.C = _temp244 < _temp242;
				ctx.V = (int)((_temp242 ^ _temp244) & (_temp243 ^ _temp244)) < 0;
				ctx.R0 = _temp244;
				Memory.Write32(ctx.R2, ctx.R0);
				// A second message gets R0 = SP+0, R1 loaded through 135259380 and R2 = 1; the
				// normal path then falls into L0.
				ctx.R0 = 135259380;
				ctx.R1 = Word(ctx.R0, 570499585);
				ctx.R0 = ctx.R13;
				uint _temp246 = 1;
				ctx.N = (int)(_temp246) < 0;
				ctx.Z = _temp246 == 0;
				ctx.R2 = _temp246;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134738265;
				DisplayDungeonMessage_Async(ctx);
				if (IsUnwinding && !TryResumeAt(134738264)) return;
			// Shared exit for every early branch and for the normal path.
			L0: ;
				Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
				// Drops the 16 local bytes, pops three words into R3–R5 and moves them to R8–R10,
				// then pops R4–R7, reversing the prologue.
				ctx.R13 += 16;
				uint _temp249 = ctx.R13;
				uint _temp250 = _temp249;
				ctx.R3 = Memory.Read32(_temp250, 1184974497);
				ctx.R4 = Memory.Read32(_temp250 + 4, 1184974497);
				ctx.R5 = Memory.Read32(_temp250 + 8, 1184974497);
				Cycles -= SequentialSaving(_temp250, 3);
				ctx.R13 = _temp249 + 12;
				ctx.R8 = ctx.R3;
				ctx.R9 = ctx.R4;
				ctx.R10 = ctx.R5;
				uint _temp252 = ctx.R13;
				uint _temp253 = _temp252;
				ctx.R4 = Memory.Read32(_temp253, 1191200512);
				ctx.R5 = Memory.Read32(_temp253 + 4, 1191200512);
				ctx.R6 = Memory.Read32(_temp253 + 8, 1191200512);
				ctx.R7 = Memory.Read32(_temp253 + 12, 1191200512);
				Cycles -= SequentialSaving(_temp253, 4);
				ctx.R13 = _temp252 + 16;
				uint _temp255 = ctx.R13;
				uint _temp256 = _temp255;
				// The last popped word is the one pushed from R14 and becomes the jump target.
				ctx.R0 = Memory.Read32(_temp256, 3021517848);
				ctx.R13 = _temp255 + 4;
				uint _temp258 = ctx.R0; // jump
				Cycles += JumpCycles(_temp258, (_temp258 & 1u) != 0);
				// A target equal to the entry return address simply returns. A target inside the
				// range holding every resume address used here throws JumpError. Any other target
				// goes to IndirectJump.
				if ((_temp258 & ~1u) != _return) {
					if (((_temp258 & ~1u) - 134737918u) <= (134738331u - 134737918u)) {
						throw JumpError("sub_807EFFC", 134738278u, _temp258);
					}
					IndirectJump(ctx, _temp258);
				}
			}
		}
	}
}
