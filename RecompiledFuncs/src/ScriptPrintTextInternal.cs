/*
 * Runs two CPU routines against the register and flag fields of RecompContext. Each fetched
 * instruction is charged in Cycles, and pending scheduler events run at entry.
 * ScriptPrintTextInternal stores a 16-bit flag word into the structure addressed by R0 and may
 * format text into emulated memory with sprintfStatic or strcpy. It then gets a portrait from
 * GetSpeakerPortrait and passes stack arguments to CreateMenuDialogueBoxAndPortrait, or, when R3
 * is zero, may call sub_8014490 and SetTextboxType instead. IsTextboxOpen_809B40C reads the word
 * at offset 4 that ScriptPrintTextInternal sets to 1 or 0. Both methods save registers on the
 * emulated stack in R13 and pop them in reverse order before returning.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Numerics;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		/// <summary>
		/// Inputs: R0 is a structure pointer, the low 16 bits of R1 are flags, the low 16 bits of
		/// R2 are a signed index and R3 is a value that may be zero. The method returns 1 in R0,
		/// except on the path where R3 and the flags are both zero, which returns 0.
		/// </summary>
		public static void ScriptPrintTextInternal(RecompContext ctx) {
			// The caller's return address with the Thumb bit cleared. The epilogue compares the
			// popped target against it to decide whether a plain C# return is enough.
			uint ret = ctx.R14 & ~1U;
			Cycles += ROMFetch(8, 3, 3, 0, 0);
			if (Cycles >= NextEvent) {
				HandleEvents(ctx);
			}
			// Pushes R4–R7 and R14 (20 bytes), then pushes R8 and R9 (8 bytes), then reserves 20
			// bytes for the five stack arguments of CreateMenuDialogueBoxAndPortrait. The epilogue
			// undoes these three steps in the opposite order.
			uint addr = (ctx.R13 - 20U);
			Write32(addr, (uint)ctx.R4);
			Write32(addr + 4, (uint)ctx.R5);
			Write32(addr + 8, (uint)ctx.R6);
			Write32(addr + 12, (uint)ctx.R7);
			Write32(addr + 16, (uint)ctx.R14);
			Cycles -= SequentialSaving((uint)addr, 5);
			ctx.R13 -= 20;
			ctx.R7 = (uint)(ctx.R9);
			ctx.R6 = (uint)(ctx.R8);
			uint d = (ctx.R13 - 8U);
			Write32(d, (uint)ctx.R6);
			Write32(d + 4, (uint)ctx.R7);
			Cycles -= SequentialSaving((uint)d, 2);
			ctx.R13 -= 8;
			ctx.R13 -= 20;
			ctx.R4 = (uint)(ctx.R0);
			ctx.R7 = (uint)(ctx.R3);
			// R5 is the zero-extended low half of R1, and R6 is the sign-extended low half of R2.
			// For example, R2 = 0x0001FFFF gives R6 = 0xFFFFFFFF (-1).
			ctx.R1 = (uint)(ctx.R1 << 16);
			ctx.R5 = (uint)(ctx.R1 >> 16);
			ctx.R2 = (uint)(ctx.R2 << 16);
			ctx.R6 = (uint)((int)ctx.R2 >> 16);
			Write16(ctx.R4, (ushort)(ctx.R5));
			ctx.Z = ctx.R7 == 0;
			bool returnOne = true;
			if (!ctx.Z) {
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				Cycles += ROMFetch(4, 1, 1, 0, 0);
				ctx.R0 = 1;
				Write32(ctx.R4 + 4, (uint)ctx.R0);
				// 1 + 0xFF = 0x100, so this tests bit 8 of the flags. Text is only prepared into
				// the buffer at 0x202E5D8 when that bit is set.
				ctx.R0 += 0xFF;
				ctx.R0 &= ctx.R5;
				ctx.Z = ctx.R0 == 0;
				if (ctx.Z) {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Cycles += ROMFetch(2, 0, 0, 0, 0);
					ctx.N = (int)ctx.R6 < 0;
					ctx.Z = ctx.R6 == 0;
					ctx.C = true;
					ctx.V = false;
					// N equals V only for a non-negative R6. A negative index takes the strcpy
					// branch instead.
					if (ctx.N == ctx.V) {
						Cycles += ROMFetch(1, 1, 0, 0, 0);
						Cycles += 3 + ROMFetch(7, 3, 2, 1, 2);
						ctx.R0 = 0x202E5D8;
						ctx.R1 = 0x8116188;
						// The shifts compute R6 * 80. For R6 = 2: (2<<2) + 2 = 10, and 10<<4 =
						// 160, so R2 = 0x202E2B8 + 160.
						ctx.R2 = (uint)(ctx.R6 << 2);
						ctx.R2 += (uint)ctx.R6;
						ctx.R2 = (uint)(ctx.R2 << 4);
						ctx.R3 = 0x202E2B8;
						uint sum = ctx.R2 + ctx.R3;
						ctx.N = (int)sum < 0;
						ctx.Z = sum == 0;
						ctx.C = sum < ctx.R2;
						ctx.V = (int)((ctx.R2 ^ sum) & (ctx.R3 ^ sum)) < 0;
						ctx.R2 = sum;
						Cycles += ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x809B32B;
						Funcs.sprintfStatic(ctx);
						// If unwinding is active and resuming at the call's return point fails,
						// the method leaves at once without popping its frame. The same check
						// follows every call below.
						if (IsUnwinding && !TryResumeAt(0x809B32A)) {
							return;
						}
					} else {
						Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
						ctx.R0 = 0x202E5D8;
						ctx.R1 = 0x8116180;
						Cycles += ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x809B30F;
						Funcs.strcpy(ctx);
						if (IsUnwinding && !TryResumeAt(0x809B30E)) {
							return;
						}
						Cycles += ROMFetch(1, 0, 0, 0, 0);
						Cycles += ROMFetch(1, 1, 0, 0, 0);
					}
				}
				Cycles += 3 + ROMFetch(2, 1, 2, 1, 2);
				ctx.R0 = 0x3001B64;
				ctx.R8 = (uint)(ctx.R0);
				ctx.R0 = Word(ctx.R0, 671295491u);
				ctx.R0 = Word(ctx.R0, 3506884870u);
				ctx.Z = ctx.R0 - 3 == 0;
				if (!ctx.Z) {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
					// When the loaded value is 3, R3 is formatted into the buffer at R4 + 8. R7
					// then points at that buffer instead of the original R3.
					ctx.R4 = (uint)(ctx.R4 + 8);
					ctx.R1 = 0x8116190;
					ctx.R0 = (uint)(ctx.R4);
					ctx.N = (int)ctx.R7 < 0;
					ctx.Z = ctx.R7 == 0;
					ctx.C = false;
					ctx.V = false;
					ctx.R2 = (uint)(ctx.R7 + 0);
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x809B343;
					Funcs.sprintfStatic(ctx);
					if (IsUnwinding && !TryResumeAt(0x809B342)) {
						return;
					}
					Cycles += ROMFetch(1, 0, 0, 0, 0);
					ctx.R7 = (uint)(ctx.R4);
				}
				Cycles += ROMFetch(3, 0, 0, 0, 0);
				ctx.N = (int)ctx.R6 < 0;
				ctx.Z = ctx.R6 == 0;
				ctx.C = false;
				ctx.V = false;
				ctx.R0 = (uint)(ctx.R6 + 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x809B34B;
				Funcs.GetSpeakerPortrait(ctx);
				if (IsUnwinding && !TryResumeAt(0x809B34A)) {
					return;
				}
				Cycles += 1 + ROMFetch(11, 3, 3, 2, 1);
				ctx.R1 = 0x809B429;
				ctx.R9 = (uint)(ctx.R1);
				ctx.R1 = 1;
				ctx.R1 = (uint)-ctx.R1;
				ctx.R12 = (uint)(ctx.R1);
				ctx.R2 = 0;
				// Stack arguments: sp+0 = 0, sp+4 = 3, sp+8 = 0, and sp+12 = the
				// GetSpeakerPortrait result. The flag word built below goes into sp+16.
				Write32(ctx.R13, (uint)ctx.R2);
				ctx.R1 = 3;
				Write32(ctx.R13 + 4, (uint)ctx.R1);
				Write32(ctx.R13 + 8, (uint)ctx.R2);
				Write32(ctx.R13 + 12, (uint)ctx.R0);
				ctx.R6 = 128;
				ctx.R6 = (uint)(ctx.R6 << 1);
				ctx.R0 = (uint)(ctx.R5);
				ctx.R0 &= ctx.R6;
				ctx.R1 = 0;
				ctx.Z = ctx.R0 == 0;
				if (ctx.Z) {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Cycles += ROMFetch(1, 0, 0, 0, 0);
					ctx.R1 = 12;
				}
				Cycles += ROMFetch(6, 0, 0, 0, 0);
				ctx.R4 = 128;
				ctx.R4 = (uint)(ctx.R4 << 2);
				ctx.R0 = (uint)(ctx.R5);
				ctx.R0 &= ctx.R4;
				ctx.Z = ctx.R0 == 0;
				if (ctx.Z) {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Cycles += ROMFetch(2, 0, 0, 0, 0);
					ctx.R0 = 4;
					ctx.R1 = (uint)(ctx.R1 | ctx.R0);
				}
				Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
				ctx.R0 = (uint)(ctx.R8);
				ctx.R3 = Word(ctx.R0, 704850435u);
				ctx.R2 = Word(ctx.R3, 3506557185u);
				ctx.Z = ctx.R2 - 3 == 0;
				if (!ctx.Z) {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Cycles += ROMFetch(2, 0, 0, 0, 0);
					ctx.R0 = 0x10;
					ctx.R1 = (uint)(ctx.R1 | ctx.R0);
				}
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				ctx.Z = ctx.R2 - 2 == 0;
				if (!ctx.Z) {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Cycles += ROMFetch(2, 0, 0, 0, 0);
					ctx.R0 = 0x10;
					ctx.R1 = (uint)(ctx.R1 | ctx.R0);
				}
				Cycles += ROMFetch(6, 0, 0, 0, 0);
				ctx.R2 = (uint)(ctx.R1);
				ctx.R1 = 32;
				ctx.R0 = (uint)(ctx.R5);
				ctx.R0 &= ctx.R1;
				ctx.Z = ctx.R0 == 0;
				if (ctx.Z) {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Cycles += ROMFetch(1, 0, 0, 0, 0);
					ctx.R2 = (uint)(ctx.R2 | ctx.R1);
				}
				Cycles += ROMFetch(8, 0, 0, 0, 0);
				// Flag mapping: bit 8 gives 12, bit 9 adds 4, a loaded value of 3 or 2 adds 0x10,
				// bit 5 adds 0x20, bit 6 adds 1, bit 7 adds 0x100 and bit 2 adds 0x200. For
				// example, flags 0x144 give 12 | 1 | 0x200 = 0x20D.
				ctx.R1 = (uint)(ctx.R5 >> 6);
				ctx.R0 = 1;
				ctx.R1 &= ctx.R0;
				ctx.R1 = (uint)(ctx.R1 | ctx.R2);
				ctx.R0 = 128;
				ctx.R0 &= ctx.R5;
				ctx.Z = ctx.R0 == 0;
				if (ctx.Z) {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Cycles += ROMFetch(1, 0, 0, 0, 0);
					ctx.R1 = (uint)(ctx.R1 | ctx.R6);
				}
				Cycles += ROMFetch(4, 0, 0, 0, 0);
				ctx.R0 = 4;
				ctx.R0 &= ctx.R5;
				ctx.Z = ctx.R0 == 0;
				if (ctx.Z) {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Cycles += ROMFetch(1, 0, 0, 0, 0);
					ctx.R1 = (uint)(ctx.R1 | ctx.R4);
				}
				Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
				ctx.R0 = Word(ctx.R3 + 4, 3490762768u);
				// Bit 1 is added unless the word at R3 + 4 equals -1. The shift pair truncates the
				// result to 16 bits.
				ctx.Z = ctx.R0 == ctx.R12;
				if (ctx.Z) {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					Cycles += ROMFetch(1, 0, 0, 0, 0);
					ctx.R0 = (uint)(ctx.R1 << 16);
				} else {
					Cycles += ROMFetch(4, 0, 0, 0, 0);
					ctx.R0 = 2;
					ctx.R0 = (uint)(ctx.R0 | ctx.R1);
					ctx.R0 = (uint)(ctx.R0 << 16);
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				Cycles += ROMFetch(6, 1, 1, 0, 0);
				ctx.R0 = (uint)(ctx.R0 >> 16);
				Write32(ctx.R13 + 16, (uint)ctx.R0);
				ctx.C = false;
				ctx.V = false;
				ctx.R0 = (uint)(ctx.R7 + 0);
				ctx.R1 = ctx.R9;
				ctx.R2 = ctx.R12;
				ctx.N = false;
				ctx.Z = true;
				ctx.R3 = 0;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x809B3FB;
				Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
				if (IsUnwinding && !TryResumeAt(0x809B3FA)) {
					return;
				}
			} else {
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				// With R3 zero and no flags, offset 4 is cleared and the method returns 0.
				// Otherwise, if flag bit 2 is set, the textbox is reset through sub_8014490 and
				// SetTextboxType(0, 1).
				ctx.Z = (uint)ctx.R5 == 0;
				ctx.C = true;
				ctx.V = false;
				if (ctx.Z) {
					Cycles += ROMFetch(1, 1, 1, 0, 0);
					Write32(ctx.R4 + 4, (uint)ctx.R7);
					ctx.N = false;
					ctx.Z = true;
					ctx.R0 = 0;
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					returnOne = false;
				} else {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					Cycles += ROMFetch(4, 0, 0, 0, 0);
					ctx.R0 = 4;
					ctx.R0 &= ctx.R5;
					ctx.N = (int)ctx.R0 < 0;
					ctx.Z = ctx.R0 == 0;
					ctx.C = true;
					ctx.V = false;
					if (ctx.Z) {
						Cycles += ROMFetch(1, 0, 0, 0, 0);
						Cycles += ROMFetch(1, 1, 0, 0, 0);
					} else {
						Cycles += ROMFetch(1, 1, 0, 0, 0);
						Cycles += ROMFetch(2, 0, 0, 0, 0);
						Cycles += ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x809B2ED;
						Funcs.sub_8014490(ctx);
						if (IsUnwinding && !TryResumeAt(0x809B2EC)) {
							return;
						}
						Cycles += ROMFetch(4, 0, 0, 0, 0);
						ctx.R0 = 0;
						ctx.N = false;
						ctx.Z = false;
						ctx.R1 = 1;
						Cycles += ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x809B2F5;
						Funcs.SetTextboxType(ctx);
						if (IsUnwinding && !TryResumeAt(0x809B2F4)) {
							return;
						}
						Cycles += ROMFetch(1, 0, 0, 0, 0);
						Cycles += ROMFetch(1, 1, 0, 0, 0);
					}
				}
			}
			if (returnOne) {
				Cycles += ROMFetch(1, 0, 0, 0, 0);
				ctx.N = false;
				ctx.Z = false;
				ctx.R0 = 1;
			}
			Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
			// Frees the argument area, then pops the saved R8 and R9 through R3 and R4. This is
			// needed because only low registers can be popped directly here.
			ctx.R13 += 20;
			addr = ctx.R13;
			ctx.R3 = Read32(addr, 1184974497u);
			ctx.R4 = Read32(addr + 4, 1184974497u);
			Cycles -= SequentialSaving((uint)addr, 2);
			ctx.R13 = (uint)addr + 8;
			ctx.R8 = (uint)ctx.R3;
			ctx.R9 = (uint)ctx.R4;
			uint f = ctx.R13;
			ctx.R4 = Read32(f, 1191724808u);
			ctx.R5 = Read32(f + 4, 1191724808u);
			ctx.R6 = Read32(f + 8, 1191724808u);
			ctx.R7 = Read32(f + 12, 1191724808u);
			Cycles -= SequentialSaving(f, 4);
			ctx.R13 = f + 16;
			d = ctx.R13;
			ctx.R1 = Read32(d, 0u);
			ctx.R13 = d + 4;
			uint target = ctx.R1;
			Cycles += JumpCycles(target, (target & 1u) != 0u);
			// A target equal to the caller's address returns normally. A target inside this
			// routine's 336 bytes from 0x809B2BA throws a JumpError. Any other target is
			// dispatched through IndirectJump.
			if ((target & ~1u) != ret) {
				if ((target & ~1u) - 0x809B2BA < 336u) {
					throw JumpError("ScriptPrintTextInternal", 0x809B408, target);
				}
				IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Returns 1 when the word at R0 + 4 is 1 or greater than 3 (unsigned), and 0 for 0, 2 or
		/// 3.
		/// </summary>
		public static void IsTextboxOpen_809B40C(RecompContext ctx) {
			uint ret = ctx.R14 & ~1U;
			Cycles += 1 + ROMFetch(1, 1, 1, 1, 0);
			if (Cycles >= NextEvent) {
				HandleEvents(ctx);
			}
			// Only R14 is pushed, because this routine makes no calls and uses no other saved
			// registers.
			Write32(ctx.R13 - 4, ctx.R14);
			ctx.R13 -= 4;
			ctx.R0 = Word(ctx.R0 + 4, 3489910787u);
			ctx.Z = ctx.R0 == 0;
			ctx.C = true;
			ctx.V = false;
			bool isOpen = false;
			if (ctx.Z) {
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			} else {
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				uint diff = ctx.R0 - 3u;
				ctx.Z = diff == 0;
				ctx.C = ctx.R0 >= 3u;
				ctx.V = (int)((ctx.R0 ^ 3u) & (ctx.R0 ^ diff)) < 0;
				// The unsigned comparison against 3 sends values above 3 to the open result. For
				// example, 5 gives C = true and Z = false.
				if (ctx.C && !ctx.Z) {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					isOpen = true;
				} else {
					Cycles += ROMFetch(2, 0, 0, 0, 0);
					// This branch only sees values 1–3. Only 1 is below 2, so 2 and 3 fall through
					// to return 0.
					diff = ctx.R0 - 2u;
					ctx.C = ctx.R0 >= 2u;
					ctx.V = (int)((ctx.R0 ^ 2u) & (ctx.R0 ^ diff)) < 0;
					if (!ctx.C) {
						Cycles += ROMFetch(1, 1, 0, 0, 0);
						isOpen = true;
					}
				}
			}
			if (isOpen) {
				Cycles += ROMFetch(1, 0, 0, 0, 0);
				ctx.N = false;
				ctx.Z = false;
				ctx.R0 = 1;
			} else {
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				ctx.N = false;
				ctx.Z = true;
				ctx.R0 = 0;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
			uint e = ctx.R13;
			ctx.R1 = Read32(e, 0u);
			ctx.R13 = e + 4;
			uint target = ctx.R1;
			Cycles += JumpCycles(target, (target & 1u) != 0u);
			if ((target & ~1u) != ret) {
				// Rejects return targets that land inside this routine's 24 bytes from 0x809B40E,
				// just as the first method does.
				if ((target & ~1u) - 0x809B40E < 24u) {
					throw JumpError("IsTextboxOpen_809B40C", 0x809B424, target);
				}
				IndirectJump(ctx, target);
			}
		}
	}
}
