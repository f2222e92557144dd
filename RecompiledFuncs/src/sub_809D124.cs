/*
 * Each method runs one routine of an emulated ARM program against the registers and flags in a
 * RecompContext, adding to the shared Cycles counter and calling Recomp.HandleEvents once the
 * count reaches NextEvent. Most of them share a block of words at the fixed address 33790440. The
 * setters store R0 at offset 0, a mode value from 0 to 3 at offset 8, and further arguments at
 * offsets 4 to 32. sub_809D124 compares and updates offset 36 and fills offsets 40 to 56, while
 * two readers report on offset 8 or copy out offsets 60 to 68. Every method ends by comparing its
 * computed return target with the R14 seen on entry: on a match it returns to its C# caller, and
 * otherwise it jumps indirectly or throws.
 */
using System;

using LibRecomp;

using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		/// <summary>
		/// Stores R0 at offset 36 of the shared block and, only when that value changes, zeroes
		/// offsets 48, 52 and 56. In every case it then stores R1 and R2 at offsets 40 and 44.
		/// </summary>
		public static void sub_809D124(RecompContext ctx) {
			// The return address with bit 0 cleared is captured before anything runs, so the exit
			// check can tell a plain return from a jump elsewhere.
			var entryReturn = ctx.R14 & ~1u;
			Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
			if (Cycles >= NextEvent) {Recomp.HandleEvents(ctx);}
			var sp = ctx.R13;
			// Pushes R4 and R14 as a pair below the stack pointer, with R4 at the lower address,
			// matching the order in which they are popped below.
			Write32(sp - 8, ctx.R4);
			Write32(sp - 4, ctx.R14);
			Cycles -= CPUTiming.SequentialSaving(sp - 8, 2);
			ctx.R13 = sp - 8;
			ctx.R4 = ctx.R0;
			ctx.R3 = 33790440u;
			ctx.R0 = Loads.Word(ctx.R3 + 36, 0xD004D004);
			var current = ctx.R0;
			var requested = ctx.R4;
			// The flags follow a subtract-and-compare: C is set when no borrow occurs, and V is
			// set on signed overflow. For example, current 5 and requested 5 give diff 0, so Z is
			// set and the store below is skipped.
			var diff = current - requested; // R0 = R0 - R4
			ctx.N = (int)diff < 0;
			ctx.Z = diff == 0;
			ctx.C = current >= requested;
			ctx.V = (int)((current ^ requested) & (current ^ diff)) < 0;
			// Only the Z flag decides the branch; each side charges a different fetch cost.
			if (ctx.Z) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Cycles += CPUTiming.ROMFetch(0, 2, 1, 2, 0);
				Write32(ctx.R3 + 36, ctx.R4);
				// Setting R0 to zero updates only N and Z, leaving C and V from the compare
				// unchanged.
				ctx.R0 = 0x00000000u;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				Write32(ctx.R3 + 48, ctx.R0);
				Write32(ctx.R3 + 52, ctx.R0);
				Write32(ctx.R3 + 56, ctx.R0);
			}
			Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 3, 0);
			// These two stores happen whether or not the value at offset 36 changed.
			Write32(ctx.R3 + 40, ctx.R1);
			Write32(ctx.R3 + 44, ctx.R2);
			var top = ctx.R13;
			// Pops the two saved words back. With sp at 0x1000, the push put R4 at 0xFF8 and R14
			// at 0xFFC. The first pop restores R4 from 0xFF8, the second loads the saved R14 into
			// R0, and R13 ends at 0x1000 again. R0 therefore leaves holding the return address.
			ctx.R4 = Read32(top, 0x47004700);
			ctx.R13 = top + 4;
			var next = ctx.R13;
			ctx.R0 = Read32(next, 0x99E899E8);
			ctx.R13 = next + 4;
			var target = ctx.R0;
			Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); // interwork
			// A target equal to entryReturn means a normal return, so the method simply falls out
			// to its caller.
			if ((target & ~1u) != entryReturn) {
				// The subtraction is unsigned, so a target below the start wraps to a huge value
				// and fails the test. Only a target inside this routine's own range throws; for
				// example, 0x0809D130 gives 10, which is below 34.
				if ((target & ~1u) - 0x0809D126 < 34) { // dir jump
					throw Recomp.JumpError("sub_809D124", 0x0809D142, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Stores R0 at offset 0 and mode 0 at offset 8, then returns directly through R14 without
		/// touching the stack.
		/// </summary>
		public static void sub_809D148(RecompContext ctx) {
			var entryReturn = ctx.R14 & ~1u;
			Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
			if (Cycles >= NextEvent) {Recomp.HandleEvents(ctx);}
			ctx.R1 = 33790440u;
			// R0 must be stored before it is reused for the mode value.
			Write32(ctx.R1, ctx.R0);
			ctx.R0 = 0x00000000u;
			ctx.N = (int)ctx.R0 < 0;
			ctx.Z = ctx.R0 == 0;
			Write32(ctx.R1 + 8, ctx.R0);
			var target = ctx.R14;
			Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); // interwork
			if ((target & ~1u) != entryReturn) {
				// For example, a target of 0x0809D14C gives 2, which is below 14, so it throws.
				// 0x0809D158 gives 14, which is not below 14, so it goes to IndirectJump.
				if ((target & ~1u) - 0x0809D14A < 14) { // dir jump
					throw Recomp.JumpError("sub_809D148", 0x0809D150, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Like sub_809D148, it stores R0 and mode 0, then copies two consecutive words from the
		/// address in R1 to offsets 28 and 32.
		/// </summary>
		public static void sub_809D158(RecompContext ctx) {
			var entryReturn = ctx.R14 & ~1u;
			Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 5, 1);
			if (Cycles >= NextEvent) {Recomp.HandleEvents(ctx);}
			ctx.R2 = 33790440u;
			Write32(ctx.R2, ctx.R0);
			ctx.R0 = 0x00000000u;
			ctx.N = (int)ctx.R0 < 0;
			ctx.Z = ctx.R0 == 0;
			Write32(ctx.R2 + 8, ctx.R0);
			// R1 is read as a pointer before it is overwritten by the second word, so the order of
			// these two loads matters.
			ctx.R0 = Loads.Word(ctx.R1, 0x61D061D0);
			ctx.R1 = Loads.Word(ctx.R1 + 4, 0x62116211);
			Write32(ctx.R2 + 28, ctx.R0);
			Write32(ctx.R2 + 32, ctx.R1);
			var target = ctx.R14;
			Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); // interwork
			if ((target & ~1u) != entryReturn) {
				if ((target & ~1u) - 0x0809D15A < 22) { // dir jump
					throw Recomp.JumpError("sub_809D158", 0x0809D168, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Stores R0, mode 0, and R1 at offset 4.
		/// </summary>
		public static void sub_809D170(RecompContext ctx) {
			var entryReturn = ctx.R14 & ~1u;
			Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 2, 1);
			if (Cycles >= NextEvent) {Recomp.HandleEvents(ctx);}
			ctx.R2 = 33790440u;
			Write32(ctx.R2, ctx.R0);
			ctx.R0 = 0x00000000u;
			ctx.N = (int)ctx.R0 < 0;
			ctx.Z = ctx.R0 == 0;
			Write32(ctx.R2 + 8, ctx.R0);
			Write32(ctx.R2 + 4, ctx.R1);
			var target = ctx.R14;
			Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); // interwork
			if ((target & ~1u) != entryReturn) {
				if ((target & ~1u) - 0x0809D172 < 14) { // dir jump
					throw Recomp.JumpError("sub_809D170", 0x0809D17A, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Stores R0, mode 1, and R1 at offset 12.
		/// </summary>
		public static void sub_809D180(RecompContext ctx) {
			var entryReturn = ctx.R14 & ~1u;
			Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 2, 1);
			if (Cycles >= NextEvent) {Recomp.HandleEvents(ctx);}
			ctx.R2 = 33790440u;
			Write32(ctx.R2, ctx.R0);
			ctx.R0 = 0x00000001u;
			ctx.N = (int)ctx.R0 < 0;
			ctx.Z = ctx.R0 == 0;
			Write32(ctx.R2 + 8, ctx.R0);
			Write32(ctx.R2 + 12, ctx.R1);
			var target = ctx.R14;
			Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); // interwork
			if ((target & ~1u) != entryReturn) {
				if ((target & ~1u) - 0x0809D182 < 14) { // dir jump
					throw Recomp.JumpError("sub_809D180", 0x0809D18A, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Stores R0, mode 1, and R2 at offset 12, then copies the two words found at the address
		/// in R1 to offsets 20 and 24.
		/// </summary>
		public static void sub_809D190(RecompContext ctx) {
			var entryReturn = ctx.R14 & ~1u;
			Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 6, 1);
			if (Cycles >= NextEvent) {Recomp.HandleEvents(ctx);}
			ctx.R3 = 33790440u;
			Write32(ctx.R3, ctx.R0);
			ctx.R0 = 0x00000001u;
			ctx.N = (int)ctx.R0 < 0;
			ctx.Z = ctx.R0 == 0;
			Write32(ctx.R3 + 8, ctx.R0);
			Write32(ctx.R3 + 12, ctx.R2);
			// Both loads use R1 as the source address; the second reads R1 + 4 before R1 is
			// replaced.
			ctx.R0 = Loads.Word(ctx.R1, 0x61586158);
			ctx.R1 = Loads.Word(ctx.R1 + 4, 0x61996199);
			Write32(ctx.R3 + 20, ctx.R0);
			Write32(ctx.R3 + 24, ctx.R1);
			var target = ctx.R14;
			Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); // interwork
			if ((target & ~1u) != entryReturn) {
				if ((target & ~1u) - 0x0809D192 < 22) { // dir jump
					throw Recomp.JumpError("sub_809D190", 0x0809D1A2, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Stores R0, mode 1, R2 at offset 12, and R1 at offset 4.
		/// </summary>
		public static void sub_809D1A8(RecompContext ctx) {
			var entryReturn = ctx.R14 & ~1u;
			Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 3, 1);
			if (Cycles >= NextEvent) {Recomp.HandleEvents(ctx);}
			ctx.R3 = 33790440u;
			Write32(ctx.R3, ctx.R0);
			ctx.R0 = 0x00000001u;
			ctx.N = (int)ctx.R0 < 0;
			ctx.Z = ctx.R0 == 0;
			Write32(ctx.R3 + 8, ctx.R0);
			Write32(ctx.R3 + 12, ctx.R2);
			Write32(ctx.R3 + 4, ctx.R1);
			var target = ctx.R14;
			Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); // interwork
			if ((target & ~1u) != entryReturn) {
				if ((target & ~1u) - 0x0809D1AA < 18) { // dir jump
					throw Recomp.JumpError("sub_809D1A8", 0x0809D1B4, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Stores R0, mode 2, and R1 at offset 16.
		/// </summary>
		public static void sub_809D1BC(RecompContext ctx) {
			var entryReturn = ctx.R14 & ~1u;
			Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 2, 1);
			if (Cycles >= NextEvent) {Recomp.HandleEvents(ctx);}
			ctx.R2 = 33790440u;
			Write32(ctx.R2, ctx.R0);
			ctx.R0 = 0x00000002u;
			ctx.N = (int)ctx.R0 < 0;
			ctx.Z = ctx.R0 == 0;
			Write32(ctx.R2 + 8, ctx.R0);
			Write32(ctx.R2 + 16, ctx.R1);
			var target = ctx.R14;
			Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); // interwork
			if ((target & ~1u) != entryReturn) {
				if ((target & ~1u) - 0x0809D1BE < 14) { // dir jump
					throw Recomp.JumpError("sub_809D1BC", 0x0809D1C6, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Stores R0, mode 2, and R2 at offset 16, then copies the pair of words at the address in
		/// R1 to offsets 20 and 24, as sub_809D190 does.
		/// </summary>
		public static void sub_809D1CC(RecompContext ctx) {
			var entryReturn = ctx.R14 & ~1u;
			Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 6, 1);
			if (Cycles >= NextEvent) {Recomp.HandleEvents(ctx);}
			ctx.R3 = 33790440u;
			Write32(ctx.R3, ctx.R0);
			ctx.R0 = 0x00000002u;
			ctx.N = (int)ctx.R0 < 0;
			ctx.Z = ctx.R0 == 0;
			Write32(ctx.R3 + 8, ctx.R0);
			Write32(ctx.R3 + 16, ctx.R2);
			ctx.R0 = Loads.Word(ctx.R1, 0x61586158);
			ctx.R1 = Loads.Word(ctx.R1 + 4, 0x61996199);
			Write32(ctx.R3 + 20, ctx.R0);
			Write32(ctx.R3 + 24, ctx.R1);
			var target = ctx.R14;
			Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); // interwork
			if ((target & ~1u) != entryReturn) {
				if ((target & ~1u) - 0x0809D1CE < 22) { // dir jump
					throw Recomp.JumpError("sub_809D1CC", 0x0809D1DE, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Stores R0, mode 2, R2 at offset 16, and R1 at offset 4.
		/// </summary>
		public static void sub_809D1E4(RecompContext ctx) {
			var entryReturn = ctx.R14 & ~1u;
			Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 3, 1);
			if (Cycles >= NextEvent) {Recomp.HandleEvents(ctx);}
			ctx.R3 = 33790440u;
			Write32(ctx.R3, ctx.R0);
			ctx.R0 = 0x00000002u;
			ctx.N = (int)ctx.R0 < 0;
			ctx.Z = ctx.R0 == 0;
			Write32(ctx.R3 + 8, ctx.R0);
			Write32(ctx.R3 + 16, ctx.R2);
			Write32(ctx.R3 + 4, ctx.R1);
			var target = ctx.R14;
			Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); // interwork
			if ((target & ~1u) != entryReturn) {
				if ((target & ~1u) - 0x0809D1E6 < 18) { // dir jump
					throw Recomp.JumpError("sub_809D1E4", 0x0809D1F0, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Stores R0, mode 3, and R1 at offset 12.
		/// </summary>
		public static void sub_809D1F8(RecompContext ctx) {
			var entryReturn = ctx.R14 & ~1u;
			Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 2, 1);
			if (Cycles >= NextEvent) {Recomp.HandleEvents(ctx);}
			ctx.R2 = 33790440u;
			Write32(ctx.R2, ctx.R0);
			ctx.R0 = 0x00000003u;
			ctx.N = (int)ctx.R0 < 0;
			ctx.Z = ctx.R0 == 0;
			Write32(ctx.R2 + 8, ctx.R0);
			Write32(ctx.R2 + 12, ctx.R1);
			var target = ctx.R14;
			Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); // interwork
			if ((target & ~1u) != entryReturn) {
				if ((target & ~1u) - 0x0809D1FA < 14) { // dir jump
					throw Recomp.JumpError("sub_809D1F8", 0x0809D202, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Stores R0, mode 3, R2 at offset 12, and the two words at the address in R1 at offsets 20
		/// and 24.
		/// </summary>
		public static void sub_809D208(RecompContext ctx) {
			var entryReturn = ctx.R14 & ~1u;
			Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 6, 1);
			if (Cycles >= NextEvent) {Recomp.HandleEvents(ctx);}
			ctx.R3 = 33790440u;
			Write32(ctx.R3, ctx.R0);
			ctx.R0 = 0x00000003u;
			ctx.N = (int)ctx.R0 < 0;
			ctx.Z = ctx.R0 == 0;
			Write32(ctx.R3 + 8, ctx.R0);
			Write32(ctx.R3 + 12, ctx.R2);
			ctx.R0 = Loads.Word(ctx.R1, 0x61586158);
			ctx.R1 = Loads.Word(ctx.R1 + 4, 0x61996199);
			Write32(ctx.R3 + 20, ctx.R0);
			Write32(ctx.R3 + 24, ctx.R1);
			var target = ctx.R14;
			Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); // interwork
			if ((target & ~1u) != entryReturn) {
				if ((target & ~1u) - 0x0809D20A < 22) { // dir jump
					throw Recomp.JumpError("sub_809D208", 0x0809D21A, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Stores R0, mode 3, R2 at offset 12, and R1 at offset 4.
		/// </summary>
		public static void sub_809D220(RecompContext ctx) {
			var entryReturn = ctx.R14 & ~1u;
			Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 3, 1);
			if (Cycles >= NextEvent) {Recomp.HandleEvents(ctx);}
			ctx.R3 = 33790440u;
			Write32(ctx.R3, ctx.R0);
			ctx.R0 = 0x00000003u;
			ctx.N = (int)ctx.R0 < 0;
			ctx.Z = ctx.R0 == 0;
			Write32(ctx.R3 + 8, ctx.R0);
			Write32(ctx.R3 + 12, ctx.R2);
			Write32(ctx.R3 + 4, ctx.R1);
			var target = ctx.R14;
			Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); // interwork
			if ((target & ~1u) != entryReturn) {
				if ((target & ~1u) - 0x0809D222 < 18) { // dir jump
					throw Recomp.JumpError("sub_809D220", 0x0809D22C, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Returns in R0 a value of 0 when the word at offset 8 is zero and 1 otherwise. The return
		/// address goes through a push and pop of R14.
		/// </summary>
		public static void sub_809D234(RecompContext ctx) {
			var entryReturn = ctx.R14 & ~1u;
			Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
			if (Cycles >= NextEvent) {Recomp.HandleEvents(ctx);}
			var sp = ctx.R13;
			Write32(sp - 4, ctx.R14);
			ctx.R13 = sp - 4;
			ctx.R0 = 33790440u;
			ctx.R0 = Loads.Word(ctx.R0 + 8, 0xD000D000);
			var value = ctx.R0;
			var zero = 0x00000000u;
			// The comparison is against zero, so C is always set and V always clear; only Z
			// matters for the branch.
			var diff = value - zero; // cmp
			ctx.N = (int)diff < 0;
			ctx.Z = diff == 0;
			ctx.C = value >= zero;
			ctx.V = (int)((value ^ zero) & (value ^ diff)) < 0;
			// When Z is set, R0 keeps the loaded zero; when it is clear, any nonzero mode, such as
			// 3, is collapsed to 1.
			if (ctx.Z) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				ctx.R0 = 0x00000001u;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
			}
			Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			var top = ctx.R13;
			// The popped return address goes into R1, which leaves the result in R0 intact.
			ctx.R1 = Read32(top, 0x99E899E8);
			ctx.R13 = top + 4;
			var target = ctx.R1;
			Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); // interwork
			if ((target & ~1u) != entryReturn) {
				if ((target & ~1u) - 0x0809D236 < 18) { // dir jump
					throw Recomp.JumpError("sub_809D234", 0x0809D242, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Copies the words at offsets 60 and 64 to the two words at the address in R0, then
		/// returns in R0 the byte at offset 68.
		/// </summary>
		public static void sub_809D248(RecompContext ctx) {
			var entryReturn = ctx.R14 & ~1u;
			Cycles += 4 + CPUTiming.ROMFetch(1, 1, 2, 4, 2);
			if (Cycles >= NextEvent) {Recomp.HandleEvents(ctx);}
			ctx.R3 = 33790440u;
			// Both words are loaded before the stores, because the stores go through R0, which is
			// overwritten only after them.
			ctx.R1 = Loads.Word(ctx.R3 + 60, 0x60016001);
			ctx.R2 = Loads.Word(ctx.R3 + 64, 0x60426042);
			Write32(ctx.R0, ctx.R1);
			Write32(ctx.R0 + 4, ctx.R2);
			var baseAddress = ctx.R3;
			var offset = 68u;
			// The flag-setting add gives sum 33790508 here. The unsigned sum is smaller than the
			// base only on carry, so C stays clear.
			var sum = baseAddress + offset;
			ctx.N = (int)sum < 0;
			ctx.Z = sum == 0;
			ctx.C = sum < baseAddress;
			ctx.V = (int)((baseAddress ^ sum) & (offset ^ sum)) < 0;
			ctx.R3 = sum;
			// The byte load zero-extends into R0, so the returned value ranges from 0 to 255.
			ctx.R0 = Read8(ctx.R3, 0x99E899E8); // ldrb offset 0
			var target = ctx.R14;
			Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); // interwork
			if ((target & ~1u) != entryReturn) {
				if ((target & ~1u) - 0x0809D24A < 18) { // dir jump
					throw Recomp.JumpError("sub_809D248", 0x0809D256, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}
	}
}
