/*
 * Emulates a Thumb routine that works through four entity slots reached through the word at
 * 0x203B418. It first gives each qualifying slot status ticks and up to three action rounds. Then
 * it makes three passes that queue flagged slots by their distance from the GetLeader result and
 * act for each, and finally runs end-of-turn effects. Registers and flags live in the shared
 * RecompContext, guest memory goes through Memory and Loads, and each instruction block charges
 * Scheduler.Cycles, calling Recomp.HandleEvents once the next event is due. After every call an
 * unwind that no resume point here accepts makes the method return at once.
 */
namespace RecompiledFuncs;

using System.Runtime;
using System.Runtime.CompilerServices;
using System.Reflection.Emit;
using LibRecomp;
using AGBModern;
public static unsafe partial class Funcs {
	public static partial class Original {
		/// <summary>
		/// Expects the guest return address in ctx.R14 and the stack pointer in ctx.R13; on a
		/// normal exit R4–R10 and R13 hold their entry values again, while R0–R3 and R14 are
		/// clobbered.
		/// </summary>
		public static void sub_8044574_Async(RecompContext ctx) {
			uint r00;
			uint r01;
			uint r02;
			uint r14;
			uint sp;
			// The entry return address with the Thumb bit cleared, kept so the epilogue can tell a
			// plain return from a redirected one.
			r14 = ctx.R14 & ~1U;
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			// Pushes R4–R7 and LR as one 20-byte block, LR at the highest address, so the epilogue
			// can pop them in the same order.
			sp = ctx.R13 - 20;
			Memory.Write32(sp, ctx.R4);
			Memory.Write32(sp + 4, ctx.R5);
			Memory.Write32(sp + 8, ctx.R6);
			Memory.Write32(sp + 12, ctx.R7);
			Memory.Write32(sp + 16, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
			ctx.R13 = sp;
			// Thumb push cannot name R8–R10, so they are copied into R5–R7 and pushed as a second
			// 12-byte block; the epilogue reverses this through R3–R5.
			ctx.R7 = ctx.R10;
			ctx.R6 = ctx.R9;
			ctx.R5 = ctx.R8;
			sp = ctx.R13 - 12;
			Memory.Write32(sp, ctx.R5);
			Memory.Write32(sp + 4, ctx.R6);
			Memory.Write32(sp + 8, ctx.R7);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
			ctx.R13 = sp;
			// 68-byte frame: sp+0..31 are four sentinel list nodes, sp+32..63 are one node per
			// slot, and sp+64 holds a pointer to sp+4.
			ctx.R13 -= 68;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// Each call first stores the guest address after the call with bit 0 set (Thumb
			// state), and the matching TryResumeAt uses the same address with the bit cleared.
			ctx.R14 = 0x8044585;
			GetLeader(ctx);
			// If the callee left an unwind in progress and this resume address is not accepted,
			// returning here passes the unwind up to the caller without running the epilogue.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044584)) {
				return;
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
			// R10 keeps GetLeader's result for the whole method; its signed halfwords at +4 and +6
			// are compared against each queued entity in phase two.
			ctx.R10 = ctx.R0;
			ctx.R7 = 0;
			ctx.R0 = ctx.R13;
			ctx.R0 += 4;
			// Stores sp+4, the link field of the first sentinel node, at sp+64; phase two reads
			// this slot back whenever it needs the bucket heads.
			Memory.Write32(ctx.R13 + 64, ctx.R0);
			ctx.R1 = 0x203B418;
			// R9 holds the address 0x203B418 only during phase one; afterwards it is reused as the
			// pass counter.
			ctx.R9 = ctx.R1;
			// Phase one runs for R7 = 0, 1, 2, 3 and is left early only by a nonzero IsFloorOver
			// result.
			while (true) {
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 0, 3);
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				ctx.R2 = ctx.R9;
				// Slot address = [0x203B418] + 0x1357C + R7*4; for R7 = 2 that is base + 0x13584,
				// and the word there is the entity pointer kept in R5.
				ctx.R0 = Loads.Word(ctx.R2, 1260866343u);
				ctx.R1 = ctx.R7 << 2;
				ctx.R3 = 0x1357C;
				ctx.R0 += ctx.R3;
				ctx.R0 += ctx.R1;
				ctx.R5 = Loads.Word(ctx.R0, 4026593280u);
				r00 = ctx.R5;
				r01 = 0;
				r02 = r00 + r01;
				// Mirrors a flag-setting move of R5 into R0; the flags are kept in ctx, but the
				// next branch here does not read them.
				ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r02 < r00;ctx.V = (int)((r00 ^ r02) & (r01 ^ r02)) < 0;
				ctx.R0 = r02;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x80445A7;
				EntityIsValid(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80445A6)) {
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				// Only the low byte of the callee's result counts: shifting left by 24 drops bits
				// 8–31, so a return of 0x100 is treated as false.
				ctx.R0 <<= 24;
				r00 = ctx.R0;
				ctx.Z = r00 == 0;
				if (ctx.Z == true) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else {
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
					// R6 and R8 hold the entity's data block pointer read from entity+112; a
					// nonzero byte at data+7 skips the slot.
					ctx.R6 = Loads.Word(ctx.R5 + 112, 2045802992u);
					ctx.R8 = ctx.R6;
					ctx.R0 = Memory.Read8(ctx.R6 + 7, 3514225014u);
					r00 = ctx.R0;
					r01 = 0;
					r02 = r00 - r01;
					ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r00 >= r01;ctx.V = (int)((r00 ^ r01) & (r00 ^ r02)) < 0;
					if (ctx.Z == false) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else {
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x80445BB;
						// A nonzero result leaves the slot loop entirely and jumps to phase two,
						// not to the method's end.
						IsFloorOver(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80445BA)) {
							return;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
						ctx.R0 <<= 24;
						// R4 receives the zero-extended low byte; on the path that continues it is
						// 0, and that value is stored at data+324 below.
						ctx.R4 = ctx.R0;
						ctx.R4 >>= 24;
						r00 = ctx.R4;
						ctx.Z = r00 == 0;
						if (ctx.Z == false) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						}
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 3, 0, 1);
						ctx.R1 = ctx.R9;
						ctx.R0 = Loads.Word(ctx.R1, 1610964997u);
						r00 = ctx.R0;
						r01 = 184;
						r02 = r00 + r01;
						ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r02 < r00;ctx.V = (int)((r00 ^ r02) & (r01 ^ r02)) < 0;
						ctx.R0 = r02;
						// Writes the current entity pointer to [0x203B418 word]+184 before
						// TryActivateArtificialWeatherAbilities runs.
						Memory.Write32(ctx.R0, ctx.R5);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x80445CF;
						TryActivateArtificialWeatherAbilities(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80445CE)) {
							return;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
						ctx.R2 = 162;
						ctx.R2 <<= 1;
						ctx.R0 = ctx.R6 + ctx.R2;
						// Clears the byte at data+324 (162<<1) using R4, which is 0 here; phase
						// two queues only slots whose byte is nonzero.
						Memory.Write8(ctx.R0, (byte)ctx.R4);
						r00 = ctx.R5;
						r01 = 0;
						r02 = r00 + r01;
						ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r02 < r00;ctx.V = (int)((r00 ^ r02) & (r01 ^ r02)) < 0;
						ctx.R0 = r02;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x80445DD;
						CalcSpeedStage(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80445DC)) {
							return;
						}
						Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 1, 5, 0, 5);
						ctx.R3 = ctx.R9;
						// Table lookup: offset = 2 * signed halfword at base+1632 (204<<3) + speed
						// result * 50, read as a signed halfword from 0x80F6860 + offset. With
						// result 1 and halfword 3 the offset is 56; a zero entry skips the slot.
						ctx.R1 = Loads.Word(ctx.R3, 13762770u);
						ctx.R2 = 204;
						ctx.R2 <<= 3;
						ctx.R1 += ctx.R2;
						ctx.R3 = 0;
						ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 573710898u);
						ctx.R1 <<= 1;
						ctx.R2 = 50;
						// Multiply timing depends on the operand value, so cycles are charged from
						// R0 before the product replaces it.
						Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
						ctx.R0 = ctx.R2 * ctx.R0;
						ctx.R1 += ctx.R0;
						ctx.R0 = 0x80F6860;
						ctx.R1 += ctx.R0;
						ctx.R2 = 0;
						ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3495088210u);
						r00 = ctx.R0;
						ctx.Z = r00 == 0;
						if (ctx.Z == true) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else {
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
							ctx.R3 = 164;
							ctx.R3 <<= 1;
							ctx.R0 = ctx.R6 + ctx.R3;
							// A nonzero byte at data+328 (164<<1) skips the rest of this slot.
							ctx.R0 = Memory.Read8(ctx.R0, 3511472460u);
							r00 = ctx.R0;
							ctx.Z = r00 == 0;
							if (ctx.Z == false) {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							else {
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
								// Halfword at data+0: bit 0x8000 (128<<8) set skips the slot; bit
								// 0x4000 (128<<7) set is cleared with mask 0xBFFF (49151) and the
								// slot skips this turn; only with both clear does the slot go on.
								ctx.R1 = Loads.Halfword(ctx.R6, 34734610u);
								ctx.R2 = 128;
								ctx.R2 <<= 8;
								ctx.R0 = ctx.R2;
								ctx.R0 &= ctx.R1;
								r00 = ctx.R0;
								ctx.Z = r00 == 0;
								if (ctx.Z == false) {
									Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								}
								else {
									Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
									ctx.R3 = 128;
									ctx.R3 <<= 7;
									ctx.R0 = ctx.R3;
									ctx.R0 &= ctx.R1;
									// The shift pair keeps the low 16 bits; on the fall-through
									// path the masked value is already 0.
									ctx.R0 <<= 16;
									ctx.R0 >>= 16;
									r00 = ctx.R0;
									ctx.Z = r00 == 0;
									if (ctx.Z == true) {
										Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
									}
									else {
										Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1);
										ctx.R2 = 49151;
										ctx.R0 = ctx.R2;
										ctx.R0 &= ctx.R1;
										Memory.Write16(ctx.R6, (ushort)ctx.R0);
										Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
										goto L2;
									}
									Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
									ctx.R1 = 325;
									ctx.R1 += ctx.R8;
									// R0 is 0 on this path, so this clears the byte at data+325
									// (R8 = data pointer).
									Memory.Write8(ctx.R1, (byte)ctx.R0);
									r00 = ctx.R5;
									r01 = 0;
									r02 = r00 + r01;
									ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r02 < r00;ctx.V = (int)((r00 ^ r02) & (r01 ^ r02)) < 0;
									ctx.R0 = r02;
									Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
									ctx.R14 = 0x8044651;
									// The status tick can invalidate the entity, which is why
									// validity is checked again before evolution and actions.
									TickStatusAndHealthRegen(ctx);
									if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044650)) {
										return;
									}
									Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
									r00 = ctx.R5;
									r01 = 0;
									r02 = r00 + r01;
									ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r02 < r00;ctx.V = (int)((r00 ^ r02) & (r01 ^ r02)) < 0;
									ctx.R0 = r02;
									Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
									ctx.R14 = 0x8044657;
									EntityIsValid(ctx);
									if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044656)) {
										return;
									}
									Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
									ctx.R0 <<= 24;
									r00 = ctx.R0;
									ctx.Z = r00 == 0;
									if (ctx.Z == true) {
										Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
									}
									else {
										Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
										r00 = ctx.R5;
										r01 = 0;
										r02 = r00 + r01;
										ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r02 < r00;ctx.V = (int)((r00 ^ r02) & (r01 ^ r02)) < 0;
										ctx.R0 = r02;
										Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
										ctx.R14 = 0x8044663;
										EnemyEvolution(ctx);
										if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044662)) {
											return;
										}
										Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
										// R4 counts action rounds; the test at L1 lets rounds 0, 1
										// and 2 run, so at most three.
										ctx.R4 = 0;
										Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
										goto L1;
									// Reached only after a round whose action returned nonzero
									// while the floor was still not over.
									L0:
										Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
										if (Scheduler.Cycles >= Scheduler.NextEvent) {
											Recomp.HandleEvents(ctx);
										}
										ctx.R4 += 1;
									L1:
										Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
										r00 = ctx.R4;
										r01 = 2;
										r02 = r00 - r01;
										ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.V = (int)((r00 ^ r01) & (r00 ^ r02)) < 0;
										// Taken when R4 > 2 (signed), which ends the rounds and
										// falls through to L2.
										if (ctx.Z == false && ctx.N == ctx.V) {
											Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
										}
										else {
											Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
											r00 = ctx.R5;
											r01 = 0;
											r02 = r00 + r01;
											// C and V come from the add of R5, while N and Z are
											// then overwritten by the move of 0 into R1, as two
											// consecutive Thumb instructions would leave them.
											ctx.C = r02 < r00;ctx.V = (int)((r00 ^ r02) & (r01 ^ r02)) < 0;
											ctx.R0 = r02;
											r00 = 0;
											ctx.N = (int)r00 < 0;ctx.Z = r00 == 0;
											ctx.R1 = r00;
											Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
											ctx.R14 = 0x804467B;
											// RunMonsterAI receives the entity in R0 and 0 in R1;
											// phase two calls it with R1 = 1.
											RunMonsterAI(ctx);
											if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804467A)) {
												return;
											}
											Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
											Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
											ctx.R14 = 0x804467F;
											IsFloorOver(ctx);
											if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804467E)) {
												return;
											}
											Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
											ctx.R0 <<= 24;
											r00 = ctx.R0;
											ctx.Z = r00 == 0;
											if (ctx.Z == false) {
												Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
											}
											else {
												Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
												r00 = ctx.R5;
												r01 = 0;
												r02 = r00 + r01;
												ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r02 < r00;ctx.V = (int)((r00 ^ r02) & (r01 ^ r02)) < 0;
												ctx.R0 = r02;
												Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
												ctx.R14 = 0x804468B;
												// A zero low byte from
												// ExecuteEntityDungeonAction_Async ends this slot's
												// rounds.
												ExecuteEntityDungeonAction_Async(ctx);
												if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804468A)) {
													return;
												}
												Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
												ctx.R0 <<= 24;
												r00 = ctx.R0;
												r01 = 0;
												r02 = r00 - r01;
												ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r00 >= r01;ctx.V = (int)((r00 ^ r01) & (r00 ^ r02)) < 0;
												if (ctx.Z == true) {
													Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
												}
												else {
													Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
													Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
													ctx.R14 = 0x8044695;
													sub_8086AC0(ctx);
													if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044694)) {
														return;
													}
													Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
													r00 = 0;
													ctx.N = (int)r00 < 0;ctx.Z = r00 == 0;
													ctx.R0 = r00;
													Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
													ctx.R14 = 0x804469B;
													TryForcedLoss_Async(ctx);
													if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804469A)) {
														return;
													}
													Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
													Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
													ctx.R14 = 0x804469F;
													// Floor not over loops to L0 for another round;
													// floor over falls out to L2, and the next slot's
													// IsFloorOver check then leaves phase one.
													IsFloorOver(ctx);
													if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804469E)) {
														return;
													}
													Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
													ctx.R0 <<= 24;
													r00 = ctx.R0;
													ctx.Z = r00 == 0;
													if (ctx.Z == true) {
														Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
														goto L0;
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			// L2 advances to the next slot and leaves the loop once R7 > 3 (signed).
			L2:
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R7 += 1;
				r00 = ctx.R7;
				r01 = 3;
				r02 = r00 - r01;
				ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.V = (int)((r00 ^ r01) & (r00 ^ r02)) < 0;
				if (ctx.Z == false && ctx.N == ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					break;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			ctx.R0 = 0;
			// R8 stays 0 through phase two and is the source for every zero store into the list
			// and flag bytes.
			ctx.R8 = ctx.R0;
			// R9 takes 1, 2, 3 across the passes: R0 is 0 on entry, later R0 = R9 before the
			// increment, and the check below leaves once R9 > 2.
			while (true) {
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				ctx.R0 += 1;
				ctx.R9 = ctx.R0;
				// Builds the sentinels: writes 0 to sp, sp+8, sp+16 and links sp+4→sp+8,
				// sp+12→sp+16, sp+20→sp+24, so the buckets form one chain.
				ctx.R2 = ctx.R13 + 8;
				ctx.R1 = Loads.Word(ctx.R13 + 64, 654452482u);
				ctx.R0 = ctx.R13;
				ctx.R7 = 2;
				while (true) {
					Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 1, 0);
					if (Scheduler.Cycles >= Scheduler.NextEvent) {
						Recomp.HandleEvents(ctx);
					}
					ctx.R3 = ctx.R8;
					Memory.Write32(ctx.R0, ctx.R3);
					Memory.Write32(ctx.R1, ctx.R2);
					ctx.R2 += 8;
					ctx.R1 += 8;
					ctx.R0 += 8;
					ctx.R7 -= 1;
					r00 = ctx.R7;
					r01 = 0;
					r02 = r00 - r01;
					ctx.N = (int)r02 < 0;ctx.V = (int)((r00 ^ r01) & (r00 ^ r02)) < 0;
					// Exits when R7 turns negative, so the body runs for R7 = 2, 1, 0: three
					// nodes.
					if (ctx.N != ctx.V) {
						break;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 1, 0);
				// The fourth sentinel at sp+24 gets entity 0 and link 0; it is the only node that
				// ends the chain.
				Memory.Write32(ctx.R13 + 24, ctx.R3);
				Memory.Write32(ctx.R13 + 28, ctx.R3);
				ctx.R7 = 0;
				// Fills the buckets from slots 0..3; R7 also selects each slot's node at
				// sp+32+R7*8.
				while (true) {
					Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
					if (Scheduler.Cycles >= Scheduler.NextEvent) {
						Recomp.HandleEvents(ctx);
					}
					ctx.R0 = 0x203B418;
					ctx.R0 = Loads.Word(ctx.R0, 1242450446u);
					ctx.R1 = ctx.R7 << 2;
					ctx.R2 = 0x1357C;
					ctx.R0 += ctx.R2;
					ctx.R0 += ctx.R1;
					ctx.R4 = Loads.Word(ctx.R0, 4026593280u);
					r00 = ctx.R4;
					r01 = 0;
					r02 = r00 + r01;
					ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r02 < r00;ctx.V = (int)((r00 ^ r02) & (r01 ^ r02)) < 0;
					ctx.R0 = r02;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x80446E9;
					EntityIsValid(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80446E8)) {
						return;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R0 <<= 24;
					r00 = ctx.R0;
					ctx.Z = r00 == 0;
					if (ctx.Z == true) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else {
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
						// R1 = data block and R2 = data+324; a zero byte there means the slot is
						// not queued.
						ctx.R1 = Loads.Word(ctx.R4 + 112, 5963867u);
						ctx.R3 = 162;
						ctx.R3 <<= 1;
						ctx.R2 = ctx.R1 + ctx.R3;
						ctx.R0 = Memory.Read8(ctx.R2, 3492925489u);
						r00 = ctx.R0;
						ctx.Z = r00 == 0;
						if (ctx.Z == true) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else {
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
							// With byte data+7 nonzero, R3 becomes 325 and both data+325 and
							// data+324 are cleared, and the slot is not queued.
							ctx.R0 = Memory.Read8(ctx.R1 + 7, 3490369546u);
							r00 = ctx.R0;
							ctx.Z = r00 == 0;
							if (ctx.Z == true) {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							else {
								Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 1, 0);
								ctx.R3 += 1;
								ctx.R0 = ctx.R1 + ctx.R3;
								ctx.R1 = ctx.R8;
								Memory.Write8(ctx.R0, (byte)ctx.R1);
								Memory.Write8(ctx.R2, (byte)ctx.R1);
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								goto L3;
							}
							Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
							ctx.R2 = ctx.R10;
							ctx.R3 = 4;
							// R2 = |leader(+4) − entity(+4)|, then R1 = |leader(+6) − entity(+6)|,
							// both from signed halfwords.
							ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 1587568288u);
							ctx.R2 = 4;
							ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 704653824u);
							ctx.R2 = ctx.R1 - ctx.R0;
							r00 = ctx.R2;
							r01 = 0;
							r02 = r00 - r01;
							ctx.N = (int)r02 < 0;ctx.V = (int)((r00 ^ r01) & (r00 ^ r02)) < 0;
							if (ctx.N == ctx.V) {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							else {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
								ctx.R2 = 0 - ctx.R2;
							}
							Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
							ctx.R3 = ctx.R10;
							ctx.R0 = 6;
							ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 1591762656u);
							ctx.R3 = 6;
							ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 687876352u);
							ctx.R1 = ctx.R1 - ctx.R0;
							r00 = ctx.R1;
							r01 = 0;
							r02 = r00 - r01;
							ctx.N = (int)r02 < 0;ctx.V = (int)((r00 ^ r01) & (r00 ^ r02)) < 0;
							if (ctx.N == ctx.V) {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							else {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
								ctx.R1 = 0 - ctx.R1;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							r00 = ctx.R1;
							r01 = ctx.R2;
							r02 = r00 - r01;
							ctx.N = (int)r02 < 0;ctx.V = (int)((r00 ^ r01) & (r00 ^ r02)) < 0;
							// Keeps the larger of the two distances in R1.
							if (ctx.N == ctx.V) {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							else {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
								ctx.R1 = ctx.R2;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							r00 = ctx.R1;
							r01 = 2;
							r02 = r00 - r01;
							ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.V = (int)((r00 ^ r01) & (r00 ^ r02)) < 0;
							// Clamps the distance to 2, giving bucket 0, 1 or 2; for example
							// differences −5 and 1 give 5, clamped to bucket 2.
							if (ctx.Z == true || ctx.N != ctx.V) {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							else {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
								ctx.R1 = 2;
							}
							Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 2, 2);
							// Inserts the slot's node right after its bucket sentinel: node link =
							// sentinel's old link, sentinel link = node. For R7 = 1 in bucket 0,
							// the node at sp+40 goes between sp and sp+8, so later slots in a
							// bucket come first.
							ctx.R3 = ctx.R13 + 32;
							ctx.R0 = ctx.R7 << 3;
							ctx.R3 += ctx.R0;
							Memory.Write32(ctx.R3, ctx.R4);
							ctx.R2 = ctx.R13 + 36;
							ctx.R2 += ctx.R0;
							ctx.R1 = ctx.R1 << 3;
							ctx.R0 = Loads.Word(ctx.R13 + 64, 1745381384u);
							ctx.R1 = ctx.R0 + ctx.R1;
							ctx.R0 = Loads.Word(ctx.R1, 1611358219u);
							Memory.Write32(ctx.R2, ctx.R0);
							Memory.Write32(ctx.R1, ctx.R3);
						}
					}
				L3:
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R7 += 1;
					r00 = ctx.R7;
					r01 = 3;
					r02 = r00 - r01;
					ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.V = (int)((r00 ^ r01) & (r00 ^ r02)) < 0;
					if (ctx.Z == false && ctx.N == ctx.V) {
						break;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				// Walks the chain from sp until a zero link; sentinel nodes have entity word 0 and
				// are skipped, so entities run bucket 0 first, then 1, then 2.
				ctx.R5 = ctx.R13;
				ctx.R6 = 0;
				while (true) {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
					if (Scheduler.Cycles >= Scheduler.NextEvent) {
						Recomp.HandleEvents(ctx);
					}
					ctx.R4 = Loads.Word(ctx.R5, 3491221527u);
					r00 = ctx.R4;
					ctx.Z = r00 == 0;
					if (ctx.Z == true) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else {
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 3, 1, 1);
						ctx.R1 = Loads.Word(ctx.R4 + 112, 415897802u);
						ctx.R3 = 325;
						ctx.R2 = ctx.R1 + ctx.R3;
						ctx.R0 = 1;
						// Sets data+325 to 1 and clears data+324 (R6 = 0) before acting, so the
						// slot is not queued in later passes unless the calls set that byte again.
						Memory.Write8(ctx.R2, (byte)ctx.R0);
						ctx.R2 = 162;
						ctx.R2 <<= 1;
						ctx.R0 = ctx.R1 + ctx.R2;
						Memory.Write8(ctx.R0, (byte)ctx.R6);
						r00 = ctx.R4;
						r01 = 0;
						r02 = r00 + r01;
						ctx.C = r02 < r00;ctx.V = (int)((r00 ^ r02) & (r01 ^ r02)) < 0;
						ctx.R0 = r02;
						r00 = 1;
						ctx.N = (int)r00 < 0;ctx.Z = r00 == 0;
						ctx.R1 = r00;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x804478B;
						RunMonsterAI(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804478A)) {
							return;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						r00 = ctx.R4;
						r01 = 0;
						r02 = r00 + r01;
						ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r02 < r00;ctx.V = (int)((r00 ^ r02) & (r01 ^ r02)) < 0;
						ctx.R0 = r02;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x8044791;
						ExecuteEntityDungeonAction_Async(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044790)) {
							return;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x8044795;
						sub_8086AC0(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044794)) {
							return;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						r00 = 0;
						ctx.N = (int)r00 < 0;ctx.Z = r00 == 0;
						ctx.R0 = r00;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x804479B;
						TryForcedLoss_Async(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804479A)) {
							return;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						r00 = ctx.R4;
						r01 = 0;
						r02 = r00 + r01;
						ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r02 < r00;ctx.V = (int)((r00 ^ r02) & (r01 ^ r02)) < 0;
						ctx.R0 = r02;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x80447A1;
						// The validity result is not read; the loop goes straight on to the next
						// link.
						EntityIsValid(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80447A0)) {
							return;
						}
					}
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
					// R5 follows the node link; zero ends the walk.
					ctx.R5 = Loads.Word(ctx.R5 + 4, 3521237473u);
					r00 = ctx.R5;
					ctx.Z = r00 == 0;
					if (ctx.Z == true) {
						break;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				// Pass counter check: leaves after the pass with R9 = 3.
				ctx.R0 = ctx.R9;
				r00 = ctx.R0;
				r01 = 2;
				r02 = r00 - r01;
				ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r00 >= r01;ctx.V = (int)((r00 ^ r01) & (r00 ^ r02)) < 0;
				if (ctx.Z == false && ctx.N == ctx.V) {
					break;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80447B1;
			// A nonzero IsFloorOver result skips the end-of-turn loop.
			IsFloorOver(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80447B0)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 <<= 24;
			r00 = ctx.R0;
			r01 = 0;
			r02 = r00 - r01;
			ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r00 >= r01;ctx.V = (int)((r00 ^ r01) & (r00 ^ r02)) < 0;
			if (ctx.Z == false) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				ctx.R7 = 0;
				// End-of-turn loop over slots 0..3.
				while (true) {
					Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
					if (Scheduler.Cycles >= Scheduler.NextEvent) {
						Recomp.HandleEvents(ctx);
					}
					ctx.R0 = 0x203B418;
					ctx.R0 = Loads.Word(ctx.R0, 1259817751u);
					ctx.R1 = ctx.R7 << 2;
					ctx.R3 = 0x1357C;
					ctx.R0 += ctx.R3;
					ctx.R0 += ctx.R1;
					ctx.R4 = Loads.Word(ctx.R0, 4026593280u);
					r00 = ctx.R4;
					r01 = 0;
					r02 = r00 + r01;
					ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r02 < r00;ctx.V = (int)((r00 ^ r02) & (r01 ^ r02)) < 0;
					ctx.R0 = r02;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x80447CD;
					EntityIsValid(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80447CC)) {
						return;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R0 <<= 24;
					r00 = ctx.R0;
					ctx.Z = r00 == 0;
					if (ctx.Z == true) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else {
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
						ctx.R0 = Loads.Word(ctx.R4 + 112, 4784201u);
						ctx.R1 = 162;
						ctx.R1 <<= 1;
						ctx.R5 = ctx.R0 + ctx.R1;
						// R5 keeps the address data+324 across the calls below so the byte can be
						// cleared afterwards.
						ctx.R0 = Memory.Read8(ctx.R5, 3490566157u);
						r00 = ctx.R0;
						ctx.Z = r00 == 0;
						if (ctx.Z == true) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else {
							Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							r00 = ctx.R4;
							r01 = 0;
							r02 = r00 + r01;
							ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r02 < r00;ctx.V = (int)((r00 ^ r02) & (r01 ^ r02)) < 0;
							ctx.R0 = r02;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 0x80447E7;
							// Runs end-of-turn effects, then re-checks validity; evolution and the
							// clear happen only if the entity is still valid.
							DoEndOfTurnEffects_Async(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80447E6)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							r00 = ctx.R4;
							r01 = 0;
							r02 = r00 + r01;
							ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r02 < r00;ctx.V = (int)((r00 ^ r02) & (r01 ^ r02)) < 0;
							ctx.R0 = r02;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 0x80447ED;
							EntityIsValid(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80447EC)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							ctx.R0 <<= 24;
							r00 = ctx.R0;
							ctx.Z = r00 == 0;
							if (ctx.Z == true) {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							else {
								Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
								r00 = ctx.R4;
								r01 = 0;
								r02 = r00 + r01;
								ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r02 < r00;ctx.V = (int)((r00 ^ r02) & (r01 ^ r02)) < 0;
								ctx.R0 = r02;
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								ctx.R14 = 0x80447F9;
								EnemyEvolution(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80447F8)) {
									return;
								}
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								ctx.R0 = 0;
								// Clears data+324 for this slot.
								Memory.Write8(ctx.R5, (byte)ctx.R0);
							}
						}
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R7 += 1;
					r00 = ctx.R7;
					r01 = 3;
					r02 = r00 - r01;
					ctx.N = (int)r02 < 0;ctx.Z = r02 == 0;ctx.C = r00 >= r01;ctx.V = (int)((r00 ^ r01) & (r00 ^ r02)) < 0;
					if (ctx.Z == false && ctx.N == ctx.V) {
						break;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			}
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
			// Frees the 68-byte frame before popping the saved registers.
			ctx.R13 += 68;
			sp = ctx.R13;
			// Pops the saved R8–R10 through R3–R5 and moves them back, undoing the second push.
			ctx.R3 = Memory.Read32(sp, 1184974497u);
			ctx.R4 = Memory.Read32(sp + 4, 1184974497u);
			ctx.R5 = Memory.Read32(sp + 8, 1184974497u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
			ctx.R13 = sp + 12;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			ctx.R10 = ctx.R5;
			sp = ctx.R13;
			ctx.R4 = Memory.Read32(sp, 1191200512u);
			ctx.R5 = Memory.Read32(sp + 4, 1191200512u);
			ctx.R6 = Memory.Read32(sp + 8, 1191200512u);
			ctx.R7 = Memory.Read32(sp + 12, 1191200512u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
			ctx.R13 = sp + 16;
			sp = ctx.R13;
			// Pops the return address into R0, so R0 holds that address on exit rather than a
			// result.
			ctx.R0 = Memory.Read32(sp, 0u);
			ctx.R13 = sp + 4;
			r00 = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(r00, (r00 & 1U) != 0);
			// If the popped address equals the entry LR (bit 0 ignored), this is a plain return;
			// otherwise an address inside 0x8044576..0x804481F throws JumpError and any other
			// address is passed to Recomp.IndirectJump.
			if ((r00 & ~1U) != r14) {
				if ((r00 & ~1U) - 0x8044576 < 0x2AA) {
					throw Recomp.JumpError("sub_8044574_Async", 0x8044810, r00);
				}
				Recomp.IndirectJump(ctx, r00);
			}
		}
	}
}
