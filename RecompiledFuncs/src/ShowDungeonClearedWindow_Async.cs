/*
 * Two routines run against the emulated CPU state in RecompContext. Registers and flags live in
 * ctx, and memory goes through AGBModern.Memory and Loads. Every block of work adds to the shared
 * Cycles counter, and pending events run once Cycles reaches NextEvent.
 * ShowDungeonClearedWindow_Async builds a window description in its stack frame, shows it, picks a
 * BGM routine, prints into the window, then loops until an exit condition holds. sub_80842F0
 * clears two bytes in the block reached through the word at 0x0203B418 and, when a byte there
 * equals 2, scans job slots and copies fields from matching ones. Every call sets R14 to its
 * return address and returns early if an unwind is in progress and TryResumeAt cannot resume
 * there.
 */
using LibRecomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		public static void ShowDungeonClearedWindow_Async(RecompContext ctx) {
			// The entry return address with bit 0 cleared; at exit, a popped address equal to it
			// is treated as a plain return rather than an indirect jump.
			uint TAIL_TARGET = (ctx.R14 & ~1u);
			Cycles += ROMFetch(6, 2, 2, 0, 0);
			if (Cycles >= NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			// Pushes R4, R5, R6 and the return address as four consecutive words, so
			// SequentialSaving takes back part of the charged cost.
			AGBModern.Memory.Write32((ctx.R13 - 16), ctx.R4);
			AGBModern.Memory.Write32((ctx.R13 - 12), ctx.R5);
			AGBModern.Memory.Write32((ctx.R13 - 8), ctx.R6);
			AGBModern.Memory.Write32((ctx.R13 - 4), ctx.R14);
			Cycles -= SequentialSaving(ctx.R13 - 16, 4);
			ctx.R13 -= 16;
			// R8 is pushed through R6, then 196 more bytes are reserved, which leaves saved R8 at
			// SP+196; the epilogue depends on that offset.
			ctx.R6 = ctx.R8;
			AGBModern.Memory.Write32((ctx.R13 - 4), ctx.R6);
			ctx.R13 -= 4;
			ctx.R13 -= 196;
			// R8 keeps SP+96, the base of a 96-byte template that memset zeroes (R0 destination,
			// R1 fill value 0, R2 length 96).
			ctx.R0 = ctx.R13 + 96;
			ctx.R8 = ctx.R0;
			ctx.R1 = 0;
			ctx.R2 = 96;
			ctx.N = (int)ctx.R2 < 0;
			ctx.Z = ctx.R2 == 0;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08084201;
			Funcs.memset(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08084200)) {
				return;
			}
			Cycles += ROMFetch(11, 9, 9, 1, 0);
			// Fills the template: word 6 at SP+100, halfwords 4 and 3 at SP+104/106, 22 at SP+108,
			// 14 at SP+110 and SP+112, pointer SP+192 at SP+116, and word 3 at SP+124, SP+148 and
			// SP+172.
			ctx.R0 = 6;
			AGBModern.Memory.Write32((ctx.R13 + 100), ctx.R0);
			ctx.R1 = ctx.R13 + 104;
			ctx.R6 = 0;
			ctx.R0 = 4;
			AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
			ctx.R2 = 3;
			AGBModern.Memory.Write16((ctx.R1 + 2), (ushort)ctx.R2);
			ctx.R1 = ctx.R13 + 108;
			ctx.R0 = 22;
			AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
			ctx.R0 = ctx.R13;
			uint TMP_1 = ctx.R0;
			ctx.R0 = TMP_1 + 110u;
			ctx.C = ctx.R0 < TMP_1;
			ctx.V = ((int)((TMP_1 ^ ctx.R0) & (110u ^ ctx.R0)) < 0);
			ctx.R5 = 14;
			ctx.R1 = 14;
			AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
			ctx.R0 = ctx.R13 + 112;
			AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
			ctx.R4 = ctx.R13 + 192;
			AGBModern.Memory.Write32((ctx.R13 + 116), ctx.R4);
			AGBModern.Memory.Write32((ctx.R13 + 124), ctx.R2);
			ctx.R0 = ctx.R13 + 144;
			AGBModern.Memory.Write32((ctx.R0 + 4), ctx.R2);
			ctx.R0 = ctx.R13 + 168;
			AGBModern.Memory.Write32((ctx.R0 + 4), ctx.R2);
			// memcpy(SP, SP+96, 96) copies the filled template to SP+0, so the pointer at SP+20
			// refers to SP+192, the four bytes written next.
			ctx.R0 = ctx.R13;
			ctx.R1 = ctx.R8;
			ctx.R2 = 96;
			ctx.N = (int)ctx.R2 < 0;
			ctx.Z = ctx.R2 == 0;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x0808423D;
			Funcs.memcpy(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808423C)) {
				return;
			}
			Cycles += ROMFetch(5, 2, 2, 3, 0);
			// Writes the bytes 1, 0, 14, 0 at SP+192 (R6 is 0 and R5 is 14).
			ctx.R0 = 1;
			AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R0);
			AGBModern.Memory.Write8((ctx.R4 + 1), (byte)ctx.R6);
			AGBModern.Memory.Write8((ctx.R4 + 2), (byte)ctx.R5);
			AGBModern.Memory.Write8((ctx.R4 + 3), (byte)ctx.R6);
			ctx.R1 = ctx.R13;
			ctx.R0 = 20;
			// The halfword at SP+10 starts at 20 and serves as the countdown that the wait loop
			// decrements.
			AGBModern.Memory.Write16((ctx.R1 + 10), (ushort)ctx.R0);
			ctx.R0 = ctx.R13;
			ctx.R1 = 1;
			ctx.N = (int)ctx.R1 < 0;
			ctx.Z = ctx.R1 == 0;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08084255;
			Funcs.DungeonShowWindows(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08084254)) {
				return;
			}
			Cycles += 5 + ROMFetch(5, 3, 2, 3, 2);
			// Reads a signed halfword at offset 118444 in the block addressed by the word at
			// 0x0203B418. The branch is a signed less-or-equal test against 549: 549 plays the
			// fail BGM and 550 plays the complete BGM.
			ctx.R0 = 0x0203B418;
			ctx.R0 = Loads.Word(ctx.R0, 406853696u);
			ctx.R1 = 118444;
			ctx.R0 += ctx.R1;
			ctx.R2 = 0;
			ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1115767425u);
			ctx.R0 = 549;
			uint TMP_2 = ctx.R1 - ctx.R0;
			ctx.N = (int)TMP_2 < 0;
			ctx.Z = TMP_2 == 0;
			ctx.C = ctx.R1 >= ctx.R0;
			ctx.V = ((int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ TMP_2)) < 0);
			if (ctx.Z || ctx.N != ctx.V) {
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0808427D;
				Funcs.PlayDungeonFailBGM(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808427C)) {
					return;
				}
			} else {
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0808426B;
				Funcs.PlayDungeonCompleteBGM(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808426A)) {
					return;
				}
				Cycles += ROMFetch(1, 0, 0, 0, 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			Cycles += 5 + ROMFetch(6, 3, 1, 4, 1);
			// Passes R1 = word at 0x080FE6E8, R2 = block pointer + 118424 and R0 = 0 to
			// PrintOnDungeonFinishedWindow.
			ctx.R0 = 0x080FE6E8;
			ctx.R1 = Loads.Word(ctx.R0, 1744988162u);
			ctx.R0 = 0x0203B418;
			ctx.R2 = Loads.Word(ctx.R0, 403838994u);
			ctx.R0 = 118424;
			uint TMP_3 = ctx.R2;
			ctx.R2 = TMP_3 + ctx.R0;
			ctx.C = ctx.R2 < TMP_3;
			ctx.V = ((int)((TMP_3 ^ ctx.R2) & (ctx.R0 ^ ctx.R2)) < 0);
			ctx.R0 = 0;
			ctx.N = (int)ctx.R0 < 0;
			ctx.Z = ctx.R0 == 0;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x0808428F;
			Funcs.PrintOnDungeonFinishedWindow(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808428E)) {
				return;
			}
			Cycles += ROMFetch(1, 0, 0, 0, 0);
			// R4 stays at SP, the copied window block, so R4+10 addresses the countdown halfword
			// for the whole loop.
			ctx.R4 = ctx.R13;
			while (true) {
				Cycles += ROMFetch(3, 0, 0, 0, 0);
				if (Cycles >= NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				// Each pass first calls sub_803E668 with 54 and then UpdateDungeonMusic.
				ctx.R0 = 54;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08084297;
				Funcs.sub_803E668(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08084296)) {
					return;
				}
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0808429B;
				Funcs.UpdateDungeonMusic(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808429A)) {
					return;
				}
				Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
				// The unsigned halfword in R1 is the value that gets decremented, while the signed
				// copy in R0 is compared with 3.
				ctx.R1 = Loads.Halfword(ctx.R4 + 10, 1587568288u);
				ctx.R2 = 10;
				ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 3708804367u);
				uint TMP_4 = ctx.R0 - 3;
				ctx.N = (int)TMP_4 < 0;
				ctx.Z = TMP_4 == 0;
				ctx.C = ctx.R0 >= 3;
				ctx.V = ((int)((ctx.R0 ^ 3u) & (ctx.R0 ^ TMP_4)) < 0);
				// While the signed count is above 3, it is decremented, byte 160 is stored at
				// SP+0, the windows are shown again, and the exit checks are skipped. Starting
				// from 20, this runs 17 passes until the count is 3.
				if (ctx.Z || ctx.N != ctx.V) {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Cycles += ROMFetch(4, 2, 2, 0, 0);
					ctx.R0 = ctx.R1 - 1;
					ctx.C = ctx.R1 >= 1;
					ctx.V = ((int)((ctx.R1 ^ 1u) & (ctx.R1 ^ ctx.R0)) < 0);
					AGBModern.Memory.Write16(ctx.R4 + 10, (ushort)ctx.R0);
					ctx.R0 = 160;
					AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R0);
					ctx.R0 = ctx.R13;
					ctx.R1 = 1;
					ctx.N = (int)ctx.R1 < 0;
					ctx.Z = ctx.R1 == 0;
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x080842B5;
					Funcs.DungeonShowWindows(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080842B4)) {
						return;
					}
					Cycles += ROMFetch(1, 0, 0, 0, 0);
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					continue;
				}
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x080842C9;
				// Leaves the loop when the low byte of sub_8094D14's result is nonzero, which is
				// what shifting left by 24 isolates.
				Funcs.sub_8094D14(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080842C8)) {
					return;
				}
				Cycles += ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = ctx.R0 << 24;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				ctx.C = true;
				ctx.V = false;
				if (!ctx.Z) {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					break;
				}
				Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
				// Otherwise leaves the loop when bit 0 of the halfword at 0x020255F0+2 is set; if
				// neither holds, the loop repeats.
				ctx.R0 = 0x020255F0;
				ctx.R1 = Loads.Halfword(ctx.R0 + 2, 1074282504u);
				ctx.R0 = 1;
				ctx.R0 &= ctx.R1;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				ctx.C = true;
				ctx.V = false;
				if (!ctx.Z) {
					break;
				}
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			Cycles += ROMFetch(2, 0, 0, 0, 0);
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x080842DF;
			Funcs.PlayDungeonConfirmationSE(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080842DE)) {
				return;
			}
			Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
			// Drops the 196-byte area, restores R8 through R3, restores R4 to R6, then pops the
			// return address into R0.
			ctx.R13 = (ctx.R13 + 196);
			ctx.R3 = AGBModern.Memory.Read32((ctx.R13 + 0), 3161504880u);
			ctx.R13 = (ctx.R13 + 4);
			ctx.R8 = ctx.R3;
			ctx.R4 = AGBModern.Memory.Read32((ctx.R13 + 0), 1191200512u);
			ctx.R5 = AGBModern.Memory.Read32((ctx.R13 + 4), 1191200512u);
			ctx.R6 = AGBModern.Memory.Read32((ctx.R13 + 8), 1191200512u);
			Cycles -= SequentialSaving(ctx.R13 + 0, 3);
			ctx.R13 = (ctx.R13 + 12);
			ctx.R0 = AGBModern.Memory.Read32((ctx.R13 + 0), 0u);
			ctx.R13 = (ctx.R13 + 4);
			Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
			// A popped address that differs from the entry return address and lies within 0x102
			// bytes from 0x080841EE throws JumpError. Unsigned subtraction makes lower addresses
			// wrap to large values, so one compare covers both ends. For example, 0x08084200 gives
			// 0x12 and throws, while an address outside the range goes to IndirectJump.
			if ((ctx.R0 & ~1u) != TAIL_TARGET) {
				if ((ctx.R0 & ~1u) - 0x080841EEu < 0x102) {
					throw Recomp.JumpError("ShowDungeonClearedWindow_Async", 0x080842E8, ctx.R0);
				}
				Recomp.IndirectJump(ctx, ctx.R0);
			}
		}
		public static void sub_80842F0(RecompContext ctx) {
			// Same return-address capture as in the first routine; it is used by the exit check at
			// the end.
			uint TAIL_TARGET = (ctx.R14 & ~1u);
			Cycles += 7 + ROMFetch(7, 7, 5, 6, 1);
			if (Cycles >= NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			// Pushes R4 to R7 and the return address, then R8 through R7, making six saved words
			// in all.
			AGBModern.Memory.Write32((ctx.R13 - 20), ctx.R4);
			AGBModern.Memory.Write32((ctx.R13 - 16), ctx.R5);
			AGBModern.Memory.Write32((ctx.R13 - 12), ctx.R6);
			AGBModern.Memory.Write32((ctx.R13 - 8), ctx.R7);
			AGBModern.Memory.Write32((ctx.R13 - 4), ctx.R14);
			Cycles -= SequentialSaving(ctx.R13 - 20, 5);
			ctx.R13 -= 20;
			ctx.R7 = ctx.R8;
			AGBModern.Memory.Write32((ctx.R13 - 4), ctx.R7);
			ctx.R13 -= 4;
			// Clears the bytes at offsets 0x677 and 0x68A of the block, reloading its pointer from
			// 0x0203B418 before each access.
			ctx.R1 = 0x0203B418;
			ctx.R0 = Loads.Word(ctx.R1, 411048064u);
			ctx.R2 = 0x677;
			ctx.R0 += ctx.R2;
			ctx.R2 = 0;
			AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R2);
			ctx.R0 = Loads.Word(ctx.R1, 415242432u);
			ctx.R3 = 0x68a;
			ctx.R0 += ctx.R3;
			AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R2);
			ctx.R0 = Loads.Word(ctx.R1, 15532269u);
			// 0xCF << 3 is 0x678, so the scan runs only when the byte at block+0x678 equals 2.
			ctx.R5 = 0xcf;
			ctx.R5 <<= 3;
			ctx.R0 += ctx.R5;
			ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3511341386u);
			uint TMP_5 = ctx.R0 - 2;
			ctx.N = (int)TMP_5 < 0;
			ctx.Z = TMP_5 == 0;
			ctx.C = ctx.R0 >= 2;
			ctx.V = ((int)((ctx.R0 ^ 2u) & (ctx.R0 ^ TMP_5)) < 0);
			if (!ctx.Z) {
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			} else {
				Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
				// R6 is the slot index starting at 0, R8 holds the 0xFFFF mask, and R7 holds the
				// value 1 written by the matching paths.
				ctx.R6 = 0;
				ctx.R0 = 65535;
				ctx.R8 = ctx.R0;
				ctx.R7 = 1;
				while (true) {
					Cycles += ROMFetch(4, 0, 0, 0, 0);
					if (Cycles >= NextEvent) {
						Recomp.HandleEvents(ctx);
					}
					// Passes the low byte of R6 to GetJobSlotInfo, whose returned pointer is kept
					// in R4.
					ctx.R0 = ctx.R6 << 24;
					ctx.C = (ctx.R0 & (1u << 23)) != 0;
					ctx.R0 >>= 24;
					ctx.Z = ctx.R0 == 0;
					ctx.N = (int)ctx.R0 < 0;
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x08084329;
					Funcs.GetJobSlotInfo(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08084328)) {
						return;
					}
					Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
					ctx.R4 = ctx.R0;
					ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 3510358331u);
					// A slot is considered only if its first byte is 6 and its halfword at +4
					// equals the halfword at block+0x644, both masked with 0xFFFF.
					ctx.Z = ctx.R0 == 6;
					if (!ctx.Z) {
						Cycles += ROMFetch(1, 1, 0, 0, 0);
					} else {
						Cycles += 5 + ROMFetch(7, 2, 2, 3, 2);
						ctx.R3 = 0x0203B418;
						ctx.R5 = Loads.Word(ctx.R3, 409475176u);
						ctx.R1 = 0x644;
						ctx.R0 = ctx.R5 + ctx.R1;
						ctx.R0 = Loads.Halfword(ctx.R0, 1178682945u);
						ctx.R2 = Loads.Halfword(ctx.R4 + 4, 1073823745u);
						ctx.R1 = ctx.R8;
						ctx.R1 &= ctx.R0;
						ctx.R0 = ctx.R8;
						ctx.R0 &= ctx.R2;
						ctx.Z = ctx.R1 == ctx.R0;
						if (!ctx.Z) {
							Cycles += ROMFetch(1, 1, 0, 0, 0);
						} else {
							Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
							// The slot byte at +1 selects the action: 3 does nothing, and 4 copies
							// slot byte +16 to block+0x68A, slot halfword +14 to block+0x688 (0xD1
							// << 3), and writes 1 to block+9.
							ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 1, 3492597804u);
							ctx.Z = ctx.R0 == 3;
							if (ctx.Z) {
								Cycles += ROMFetch(1, 1, 0, 0, 0);
							} else {
								Cycles += ROMFetch(2, 0, 0, 0, 0);
								ctx.Z = ctx.R0 == 4;
								if (ctx.Z) {
									Cycles += 4 + ROMFetch(3, 3, 3, 4, 1);
									ctx.R1 = AGBModern.Memory.Read8(ctx.R4 + 16, 413669544u);
									ctx.R2 = 0x68a;
									ctx.R0 = ctx.R5 + ctx.R2;
									AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
									ctx.R2 = Loads.Word(ctx.R3, 600908753u);
									ctx.R1 = Loads.Halfword(ctx.R4 + 14, 14352603u);
									ctx.R3 = 0xd1;
									ctx.R3 <<= 3;
									ctx.R0 = ctx.R2 + ctx.R3;
									AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
									AGBModern.Memory.Write8(ctx.R2 + 9, (byte)ctx.R7);
									Cycles += ROMFetch(1, 1, 0, 0, 0);
								} else {
									Cycles += ROMFetch(1, 1, 0, 0, 0);
									Cycles += ROMFetch(2, 0, 0, 0, 0);
									// For values 0, 1 and 2, the cascade leaves Z set, so the
									// block below runs. Any other value leaves Z clear, and the
									// slot is skipped.
									ctx.Z = ctx.R0 == 0;
									if (ctx.Z) {
										Cycles += ROMFetch(1, 1, 0, 0, 0);
									} else {
										Cycles += ROMFetch(2, 0, 0, 0, 0);
										ctx.Z = ctx.R0 == 2;
										if (ctx.Z) {
											Cycles += ROMFetch(1, 1, 0, 0, 0);
										} else {
											Cycles += ROMFetch(2, 0, 0, 0, 0);
											ctx.Z = ctx.R0 == 1;
											if (!ctx.Z) {
												Cycles += ROMFetch(1, 1, 0, 0, 0);
											}
										}
									}
									if (ctx.Z) {
										// Copies slot halfword +14 to block+0x688; for value 2 it
										// also sets block+0x677 to 1, and every value in this path
										// then sets block+9 to 1.
										Cycles += 3 + ROMFetch(3, 1, 2, 2, 1);
										ctx.R2 = Loads.Word(ctx.R3, 634463697u);
										ctx.R0 = Loads.Halfword(ctx.R4 + 14, 15532269u);
										ctx.R5 = 0xd1;
										ctx.R5 <<= 3;
										ctx.R1 = ctx.R2 + ctx.R5;
										AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
										ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 1, 3506622722u);
										ctx.Z = ctx.R0 == 2;
										if (!ctx.Z) {
											Cycles += ROMFetch(1, 1, 0, 0, 0);
										} else {
											Cycles += 1 + ROMFetch(1, 2, 1, 0, 1);
											ctx.R1 = 0x677;
											ctx.R0 = ctx.R2 + ctx.R1;
											AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R7);
										}
										Cycles += 1 + ROMFetch(0, 0, 0, 1, 1);
										ctx.R0 = Loads.Word(ctx.R3, 906049025u);
										AGBModern.Memory.Write8(ctx.R0 + 9, (byte)ctx.R7);
									}
								}
							}
						}
					}
					Cycles += ROMFetch(3, 0, 0, 0, 0);
					// The loop ends when R6 is greater than 7 as a signed value, so slots 0
					// through 7 are visited, eight in total.
					ctx.R6 += 1;
					uint TMP_6 = ctx.R6 - 7;
					ctx.N = (int)TMP_6 < 0;
					ctx.Z = TMP_6 == 0;
					ctx.C = ctx.R6 >= 7;
					ctx.V = ((int)((ctx.R6 ^ 7u) & (ctx.R6 ^ TMP_6)) < 0);
					if (!ctx.Z && ctx.N == ctx.V) {
						break;
					}
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
			}
			// Restores R8 through R3 and R4 to R7, then pops the return address into R0.
			Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
			ctx.R3 = AGBModern.Memory.Read32((ctx.R13 + 0), 3169893616u);
			ctx.R13 = (ctx.R13 + 4);
			ctx.R8 = ctx.R3;
			ctx.R4 = AGBModern.Memory.Read32((ctx.R13 + 0), 1191200512u);
			ctx.R5 = AGBModern.Memory.Read32((ctx.R13 + 4), 1191200512u);
			ctx.R6 = AGBModern.Memory.Read32((ctx.R13 + 8), 1191200512u);
			ctx.R7 = AGBModern.Memory.Read32((ctx.R13 + 12), 1191200512u);
			Cycles -= SequentialSaving(ctx.R13 + 0, 4);
			ctx.R13 = (ctx.R13 + 16);
			ctx.R0 = AGBModern.Memory.Read32((ctx.R13 + 0), 108463735u);
			ctx.R13 = (ctx.R13 + 4);
			Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
			// Same exit rule as the first routine, with the range starting at 0x080842F2 and
			// spanning 0xCA bytes.
			if ((ctx.R0 & ~1u) != TAIL_TARGET) {
				if ((ctx.R0 & ~1u) - 0x080842F2u < 0xCA) {
					throw Recomp.JumpError("sub_80842F0", 0x080843B6, ctx.R0);
				}
				Recomp.IndirectJump(ctx, ctx.R0);
			}
		}
	}
}
