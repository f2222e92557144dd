/*
 * Runs five guest routines against a shared register context, charging ROM-fetch cycles as each
 * step runs and checking pending events at entry. Each routine stores its link register on the
 * guest stack and reserves a 4-byte stack slot. It passes that slot's address in R0 to
 * sub_80144A4, and acts only when that call returns zero in R0. Depending on the routine, it then
 * updates save or mail data and passes a code in R0 to SetFriendRescueCounterState. Every exit
 * pops the saved link into R0 and treats it as the jump target, which needs the pushes and pops to
 * stay balanced.
 */
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		/// <summary>
		/// Calls SetFriendRescueCounterState with 0x16, sub_8011C28 with 1 and PrepareSavePakWrite
		/// with 0, in that order, but only when sub_80144A4 returns zero.
		/// </summary>
		public static void sub_8028F30(RecompContext ctx) {
			uint r15Value;
			uint sum;
			uint r0Value;
			uint rn;
			// Bit 0 is cleared so the exit comparison ignores the low bit that link values carry.
			uint returnAddress = ctx.R14 & 0xFFFFFFFE;
			Cycles += ROMFetch(3, 1, 1);
			if (Cycles >= NextEvent) HandleEvents(ctx);
			uint r13Address = ctx.R13;
			// Pushes the caller's R14, then the next step moves R13 down four more bytes to make
			// the slot whose address goes to sub_80144A4 in R0.
			Write32(r13Address - 4, ctx.R14);
			ctx.R13 = r13Address - 4;
			ctx.R13 -= 4;
			ctx.R0 = ctx.R13;
			Cycles += ROMFetch(1, 1);
			// The link value is the address after the call with bit 0 set, while the resume check
			// below uses the same address with bit 0 clear.
			ctx.R14 = 0x8028F3B;
			Funcs.sub_80144A4(ctx);
			// If unwinding is under way and execution cannot resume at this call's return point,
			// the routine stops here without popping its frame.
			if(IsUnwinding && !TryResumeAt(0x8028F3A)) return;
			Cycles += ROMFetch(2);
			r0Value = ctx.R0;
			rn = 0x0;
			// Compares R0 with zero. C always ends up set, and only Z decides the branch.
			sum = r0Value - rn;
			ctx.N = (int)sum < 0;
			ctx.Z = sum == 0;
			ctx.C = r0Value >= rn;
			ctx.V = (int)((r0Value ^ rn) & (r0Value ^ sum)) < 0;
			if(ctx.Z) {
				Cycles += ROMFetch(3);
				ctx.R0 = 0x16;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				Cycles += ROMFetch(1, 1);
				ctx.R14 = 0x8028F45;
				Funcs.SetFriendRescueCounterState(ctx);
				if(IsUnwinding && !TryResumeAt(0x8028F44)) return;
				Cycles += ROMFetch(3);
				ctx.R0 = 0x1;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				Cycles += ROMFetch(1, 1);
				ctx.R14 = 0x8028F4B;
				Funcs.sub_8011C28(ctx);
				if(IsUnwinding && !TryResumeAt(0x8028F4A)) return;
				Cycles += ROMFetch(3);
				ctx.R0 = 0x0;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				Cycles += ROMFetch(1, 1);
				ctx.R14 = 0x8028F51;
				Funcs.PrepareSavePakWrite(ctx);
				if(IsUnwinding && !TryResumeAt(0x8028F50)) return;
			} else {
				Cycles += ROMFetch(1, 1);
			}
			// Drops the 4-byte slot and pops the saved link into R0. The link is then the jump
			// target.
			Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
			ctx.R13 += 4;
			r13Address = ctx.R13;
			ctx.R0 = Read32(r13Address, 0x0U);
			ctx.R13 += 4;
			r15Value = ctx.R0;
			Cycles += JumpCycles(r15Value, (r15Value & 1) != 0);
			// A target other than the entry return address is accepted only outside this routine's
			// own range. For example, 0x8028F40 − 0x8028F32 = 0xE < 0x24 throws, while a target
			// below 0x8028F32 wraps to a large unsigned value and goes to IndirectJump.
			if((r15Value & 0xFFFFFFFE) != returnAddress) {
				if((r15Value & 0xFFFFFFFE) - 0x8028F32 < 0x24) {
					throw JumpError(nameof(sub_8028F30), 0x8028F54, r15Value);
				}
				IndirectJump(ctx, r15Value);
			}
		}
		/// <summary>
		/// When sub_80144A4 returns zero, calls WriteSavePak. If that call's result has a zero low
		/// byte, it also calls FinishWriteSavePak and then SetFriendRescueCounterState with 2.
		/// </summary>
		public static void sub_8028F58(RecompContext ctx) {
			uint r15Value;
			uint sum;
			uint r0Value;
			uint rn;
			uint returnAddress = ctx.R14 & 0xFFFFFFFE;
			Cycles += ROMFetch(3, 1, 1);
			if (Cycles >= NextEvent) HandleEvents(ctx);
			uint r13Address = ctx.R13;
			Write32(r13Address - 4, ctx.R14);
			ctx.R13 = r13Address - 4;
			ctx.R13 -= 4;
			ctx.R0 = ctx.R13;
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x8028F63;
			Funcs.sub_80144A4(ctx);
			if(IsUnwinding && !TryResumeAt(0x8028F62)) return;
			Cycles += ROMFetch(2);
			r0Value = ctx.R0;
			rn = 0x0;
			sum = r0Value - rn;
			ctx.N = (int)sum < 0;
			ctx.Z = sum == 0;
			ctx.C = r0Value >= rn;
			ctx.V = (int)((r0Value ^ rn) & (r0Value ^ sum)) < 0;
			if(ctx.Z) {
				Cycles += ROMFetch(2);
				Cycles += ROMFetch(1, 1);
				ctx.R14 = 0x8028F6B;
				Funcs.WriteSavePak(ctx);
				if(IsUnwinding && !TryResumeAt(0x8028F6A)) return;
				Cycles += ROMFetch(3);
				// Shifting left by 24 keeps only the low byte for the zero test, so a result of
				// 0x100 counts as zero.
				ctx.R0 <<= 24;
				r0Value = ctx.R0;
				rn = 0x0;
				sum = r0Value - rn;
				ctx.N = (int)sum < 0;
				ctx.Z = sum == 0;
				ctx.C = r0Value >= rn;
				ctx.V = (int)((r0Value ^ rn) & (r0Value ^ sum)) < 0;
				if(!ctx.Z) {
					Cycles += ROMFetch(1, 1);
				} else {
					Cycles += ROMFetch(2);
					Cycles += ROMFetch(1, 1);
					ctx.R14 = 0x8028F75;
					Funcs.FinishWriteSavePak(ctx);
					if(IsUnwinding && !TryResumeAt(0x8028F74)) return;
					Cycles += ROMFetch(3);
					ctx.R0 = 0x2;
					ctx.N = (int)ctx.R0 < 0;
					ctx.Z = ctx.R0 == 0;
					Cycles += ROMFetch(1, 1);
					ctx.R14 = 0x8028F7B;
					Funcs.SetFriendRescueCounterState(ctx);
					if(IsUnwinding && !TryResumeAt(0x8028F7A)) return;
				}
			} else {
				Cycles += ROMFetch(1, 1);
			}
			Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
			ctx.R13 += 4;
			r13Address = ctx.R13;
			ctx.R0 = Read32(r13Address, 0xB510B510U);
			ctx.R13 += 4;
			r15Value = ctx.R0;
			Cycles += JumpCycles(r15Value, (r15Value & 1) != 0);
			if((r15Value & 0xFFFFFFFE) != returnAddress) {
				// Same range guard as the other exits, covering 0x8028F5A up to but not including
				// 0x8028F80.
				if((r15Value & 0xFFFFFFFE) - 0x8028F5A < 0x26) {
					throw JumpError(nameof(sub_8028F58), 0x8028F7E, r15Value);
				}
				IndirectJump(ctx, r15Value);
			}
		}
		/// <summary>
		/// Saves R4 with the link because R4 holds the base address through the call to
		/// sub_809927C.
		/// </summary>
		public static void sub_8028F80(RecompContext ctx) {
			uint r1Value;
			uint r15Value;
			uint sum;
			uint r0Value;
			uint rn;
			uint returnAddress = ctx.R14 & 0xFFFFFFFE;
			Cycles += ROMFetch(3, 1, 1);
			if (Cycles >= NextEvent) HandleEvents(ctx);
			uint r13Address = ctx.R13;
			uint r13Address2 = r13Address - 8;
			Write32(r13Address2, ctx.R4);
			Write32(r13Address2+4, ctx.R14);
			// The two pushes go to adjacent words, so a sequential-access saving is taken off the
			// cycle count.
			Cycles -= SequentialSaving(r13Address2, 2);
			ctx.R13 = r13Address - 8;
			ctx.R13 -= 4;
			ctx.R0 = ctx.R13;
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x8028F8B;
			Funcs.sub_80144A4(ctx);
			if(IsUnwinding && !TryResumeAt(0x8028F8A)) return;
			Cycles += ROMFetch(2);
			r0Value = ctx.R0;
			rn = 0x0;
			sum = r0Value - rn;
			ctx.N = (int)sum < 0;
			ctx.Z = sum == 0;
			ctx.C = r0Value >= rn;
			ctx.V = (int)((r0Value ^ rn) & (r0Value ^ sum)) < 0;
			if(ctx.Z) {
				Cycles += 3 + ROMFetch(3, 1, 3, 1, 2);
				// Loads a pointer from the word at 0x203B2C0. R4 keeps that address so the pointer
				// is read again after the call.
				ctx.R4 = 0x203B2C0;
				ctx.R0 = Loads.Word(ctx.R4, 0x890089U);
				ctx.R1 = 0x86;
				// 0x86 << 2 = 0x218, so the byte at pointer+0x218 is passed to sub_809927C in R0.
				ctx.R1 <<= 2;
				r0Value = ctx.R0;
				r1Value = ctx.R1;
				sum = r0Value + r1Value;
				ctx.N = (int)sum < 0;
				ctx.Z = sum == 0;
				ctx.C = sum < r0Value;
				ctx.V = (int)((r0Value ^ sum) & (r1Value ^ sum)) < 0;
				ctx.R0 = sum;
				ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0xF96FF96FU);
				Cycles += ROMFetch(1, 1);
				ctx.R14 = 0x8028F9F;
				Funcs.sub_809927C(ctx);
				if(IsUnwinding && !TryResumeAt(0x8028F9E)) return;
				Cycles += 2 + ROMFetch(4, 2, 2, 1, 1);
				ctx.R0 = Loads.Word(ctx.R4, 0x18401840U);
				// Stores 1 into the word at pointer+0x53C, then passes 3 to
				// SetFriendRescueCounterState.
				ctx.R1 = 0x53C;
				r0Value = ctx.R0;
				r1Value = ctx.R1;
				sum = r0Value + r1Value;
				ctx.C = sum < r0Value;
				ctx.V = (int)((r0Value ^ sum) & (r1Value ^ sum)) < 0;
				ctx.R0 = sum;
				ctx.R1 = 0x1;
				Write32(ctx.R0, ctx.R1);
				ctx.R0 = 0x3;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				Cycles += ROMFetch(1, 1);
				ctx.R14 = 0x8028FAF;
				Funcs.SetFriendRescueCounterState(ctx);
				if(IsUnwinding && !TryResumeAt(0x8028FAE)) return;
			} else {
				Cycles += ROMFetch(1, 1);
			}
			// Restores R4 before popping the link, mirroring the two-word push at entry.
			Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
			ctx.R13 += 4;
			r13Address2 = ctx.R13;
			ctx.R4 = Read32(r13Address2, 0x47004700U);
			ctx.R13 += 4;
			r13Address = ctx.R13;
			ctx.R0 = Read32(r13Address, 0x0U);
			ctx.R13 += 4;
			r15Value = ctx.R0;
			Cycles += JumpCycles(r15Value, (r15Value & 1) != 0);
			if((r15Value & 0xFFFFFFFE) != returnAddress) {
				if((r15Value & 0xFFFFFFFE) - 0x8028F82 < 0x3E) {
					throw JumpError(nameof(sub_8028F80), 0x8028FB4, r15Value);
				}
				IndirectJump(ctx, r15Value);
			}
		}
		/// <summary>
		/// Passes 1 to SetFriendRescueCounterState when sub_80144A4 returns zero, and otherwise
		/// returns without further calls.
		/// </summary>
		public static void sub_8028FC0(RecompContext ctx) {
			uint r15Value;
			uint sum;
			uint r0Value;
			uint rn;
			uint returnAddress = ctx.R14 & 0xFFFFFFFE;
			Cycles += ROMFetch(3, 1, 1);
			if (Cycles >= NextEvent) HandleEvents(ctx);
			uint r13Address = ctx.R13;
			Write32(r13Address - 4, ctx.R14);
			ctx.R13 = r13Address - 4;
			ctx.R13 -= 4;
			ctx.R0 = ctx.R13;
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x8028FCB;
			Funcs.sub_80144A4(ctx);
			if(IsUnwinding && !TryResumeAt(0x8028FCA)) return;
			Cycles += ROMFetch(2);
			r0Value = ctx.R0;
			rn = 0x0;
			sum = r0Value - rn;
			ctx.N = (int)sum < 0;
			ctx.Z = sum == 0;
			ctx.C = r0Value >= rn;
			ctx.V = (int)((r0Value ^ rn) & (r0Value ^ sum)) < 0;
			if(ctx.Z) {
				Cycles += ROMFetch(3);
				ctx.R0 = 0x1;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				Cycles += ROMFetch(1, 1);
				ctx.R14 = 0x8028FD5;
				Funcs.SetFriendRescueCounterState(ctx);
				if(IsUnwinding && !TryResumeAt(0x8028FD4)) return;
			} else {
				Cycles += ROMFetch(1, 1);
			}
			Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
			ctx.R13 += 4;
			r13Address = ctx.R13;
			ctx.R0 = Read32(r13Address, 0x0U);
			ctx.R13 += 4;
			r15Value = ctx.R0;
			Cycles += JumpCycles(r15Value, (r15Value & 1) != 0);
			if((r15Value & 0xFFFFFFFE) != returnAddress) {
				if((r15Value & 0xFFFFFFFE) - 0x8028FC2 < 0x18) {
					throw JumpError(nameof(sub_8028FC0), 0x8028FD8, r15Value);
				}
				IndirectJump(ctx, r15Value);
			}
		}
		/// <summary>
		/// When sub_80144A4 returns zero, reads the word at the stack slot and picks a code for
		/// SetFriendRescueCounterState from it. A slot value of 8 follows the mail path, 9 or 10
		/// give 1, and any other value makes no call.
		/// </summary>
		public static void sub_8028FDC(RecompContext ctx) {
			uint r1Value;
			uint r15Value;
			uint sum;
			uint r0Value;
			uint rn;
			bool updateState;
			uint returnAddress = ctx.R14 & 0xFFFFFFFE;
			Cycles += ROMFetch(3, 1, 1);
			if (Cycles >= NextEvent) HandleEvents(ctx);
			uint r13Address = ctx.R13;
			uint r13Address2 = r13Address - 8;
			Write32(r13Address2, ctx.R4);
			Write32(r13Address2+4, ctx.R14);
			Cycles -= SequentialSaving(r13Address2, 2);
			ctx.R13 = r13Address - 8;
			ctx.R13 -= 4;
			ctx.R0 = ctx.R13;
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x8028FE7;
			Funcs.sub_80144A4(ctx);
			if(IsUnwinding && !TryResumeAt(0x8028FE6)) return;
			Cycles += ROMFetch(2);
			r0Value = ctx.R0;
			rn = 0x0;
			sum = r0Value - rn;
			ctx.N = (int)sum < 0;
			ctx.Z = sum == 0;
			ctx.C = r0Value >= rn;
			ctx.V = (int)((r0Value ^ rn) & (r0Value ^ sum)) < 0;
			if(ctx.Z) {
				Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
				// R13 still equals the slot address that was passed in R0, so this reads back that
				// slot's word.
				ctx.R0 = Loads.Word(ctx.R13, 0xD005D005U);
				ctx.Z = ctx.R0 - 0x8 == 0;
				if(ctx.Z) {
					Cycles += ROMFetch(1, 1);
					Cycles += 3 + ROMFetch(3, 1, 3, 1, 2);
					ctx.R0 = 0x203B2C0;
					ctx.R0 = Loads.Word(ctx.R0, 0x890089U);
					ctx.R1 = 0x86;
					ctx.R1 <<= 2;
					r0Value = ctx.R0;
					r1Value = ctx.R1;
					sum = r0Value + r1Value;
					ctx.N = (int)sum < 0;
					ctx.Z = sum == 0;
					ctx.C = sum < r0Value;
					ctx.V = (int)((r0Value ^ sum) & (r1Value ^ sum)) < 0;
					ctx.R0 = sum;
					// Passes the same byte at pointer+0x218 that sub_8028F80 uses, this time as
					// the index for GetMailatIndex.
					ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0xF90EF90EU);
					Cycles += ROMFetch(1, 1);
					ctx.R14 = 0x802900D;
					Funcs.GetMailatIndex(ctx);
					if(IsUnwinding && !TryResumeAt(0x802900C)) return;
					Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
					r0Value = ctx.R0;
					rn = 0x0;
					// Adding zero copies the GetMailatIndex result into R4, so later reads can use
					// it as a base. The byte at R4+4 is passed to sub_80A2824.
					sum = r0Value + rn;
					ctx.N = (int)sum < 0;
					ctx.Z = sum == 0;
					ctx.C = sum < r0Value;
					ctx.V = (int)((r0Value ^ sum) & (rn ^ sum)) < 0;
					ctx.R4 = sum;
					ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 4, 0xFC08FC08U);
					Cycles += ROMFetch(1, 1);
					ctx.R14 = 0x8029015;
					Funcs.sub_80A2824(ctx);
					if(IsUnwinding && !TryResumeAt(0x8029014)) return;
					Cycles += ROMFetch(3);
					// A zero low byte selects 0x1C. Any other value moves on to the signed byte at
					// R4+0x2C.
					ctx.R0 <<= 24;
					r0Value = ctx.R0;
					rn = 0x0;
					sum = r0Value - rn;
					ctx.Z = sum == 0;
					ctx.C = r0Value >= rn;
					ctx.V = (int)((r0Value ^ rn) & (r0Value ^ sum)) < 0;
					if(!ctx.Z) {
						Cycles += ROMFetch(1, 1);
						Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
						ctx.R0 = ctx.R4;
						ctx.R0 = ctx.R0 + 0x2C;
						ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0x16001600U);
						ctx.R0 <<= 24;
						// The shift pair sign-extends the byte, so 0xFF becomes −1.
						ctx.R0 = (uint)((int)ctx.R0 >> 24);
						r0Value = ctx.R0;
						rn = 0x0;
						sum = r0Value - rn;
						ctx.N = (int)sum < 0;
						ctx.Z = sum == 0;
						ctx.C = r0Value >= rn;
						ctx.V = (int)((r0Value ^ rn) & (r0Value ^ sum)) < 0;
						// Taken only for signed values above zero, which select 0x1B. Zero or
						// negative values, such as −1 from 0xFF, select 0x1D.
						if(!ctx.Z && ctx.N == ctx.V) {
							Cycles += ROMFetch(1, 1);
							Cycles += ROMFetch(1);
							ctx.R0 = 0x1B;
							ctx.N = (int)ctx.R0 < 0;
							ctx.Z = ctx.R0 == 0;
						} else {
							Cycles += ROMFetch(2);
							ctx.R0 = 0x1D;
							ctx.N = (int)ctx.R0 < 0;
							ctx.Z = ctx.R0 == 0;
							Cycles += ROMFetch(1, 1);
						}
					} else {
						Cycles += ROMFetch(2);
						ctx.R0 = 0x1C;
						ctx.N = (int)ctx.R0 < 0;
						ctx.Z = ctx.R0 == 0;
						Cycles += ROMFetch(1, 1);
					}
					updateState = true;
				} else {
					Cycles += ROMFetch(2);
					r0Value = ctx.R0;
					rn = 0x8;
					sum = r0Value - rn;
					ctx.N = (int)sum < 0;
					ctx.Z = sum == 0;
					ctx.C = r0Value >= rn;
					ctx.V = (int)((r0Value ^ rn) & (r0Value ^ sum)) < 0;
					// Signed less-than-8 test. A slot value of 0xFFFFFFFF counts as −1, so it
					// skips the state update.
					if(ctx.N != ctx.V) {
						Cycles += ROMFetch(1, 1);
						updateState = false;
					} else {
						Cycles += ROMFetch(2);
						r0Value = ctx.R0;
						rn = 0xA;
						sum = r0Value - rn;
						ctx.N = (int)sum < 0;
						ctx.Z = sum == 0;
						ctx.C = r0Value >= rn;
						ctx.V = (int)((r0Value ^ rn) & (r0Value ^ sum)) < 0;
						// Signed greater-than-10 test. Only 9 and 10 reach the branch that loads
						// 1.
						if(!ctx.Z && ctx.N == ctx.V) {
							Cycles += ROMFetch(1, 1);
							updateState = false;
						} else {
							Cycles += ROMFetch(2);
							ctx.R0 = 0x1;
							ctx.N = (int)ctx.R0 < 0;
							ctx.Z = ctx.R0 == 0;
							Cycles += ROMFetch(1, 1);
							updateState = true;
						}
					}
				}
				// All selected codes share this single call to SetFriendRescueCounterState, with
				// the code already in R0.
				if(updateState) {
					Cycles += ROMFetch(2);
					Cycles += ROMFetch(1, 1);
					ctx.R14 = 0x802903D;
					Funcs.SetFriendRescueCounterState(ctx);
					if(IsUnwinding && !TryResumeAt(0x802903C)) return;
				}
			} else {
				Cycles += ROMFetch(1, 1);
			}
			Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
			ctx.R13 += 4;
			r13Address2 = ctx.R13;
			ctx.R4 = Read32(r13Address2, 0x47004700U);
			ctx.R13 += 4;
			r13Address = ctx.R13;
			ctx.R0 = Read32(r13Address, 0xB530B530U);
			ctx.R13 += 4;
			r15Value = ctx.R0;
			Cycles += JumpCycles(r15Value, (r15Value & 1) != 0);
			if((r15Value & 0xFFFFFFFE) != returnAddress) {
				// A mismatched target inside 0x8028FDE up to but not including 0x8029044 throws.
				// Any other target goes to IndirectJump.
				if((r15Value & 0xFFFFFFFE) - 0x8028FDE < 0x66) {
					throw JumpError(nameof(sub_8028FDC), 0x8029042, r15Value);
				}
				IndirectJump(ctx, r15Value);
			}
		}
	}
}
