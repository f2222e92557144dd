/*
 * Runs a guest routine on the shared RecompContext registers. It saves R4 and the link value on
 * the emulated stack, calls sub_801CA08 with 0, then passes two pointers built from the word at
 * 0x203B20C to sub_8012FD8 and sub_8013BBC. The second call's result selects a branch: 0 exits, 1
 * calls sub_8018280, 2 calls UpdateKangaskhanStorage2State with 11, 3 writes item data and then
 * chooses state 1 or 11, and any other value exits. Cycles are charged to the shared counter
 * throughout, and each call is followed by an unwinding check that can end the routine early.
 */
using LibRecomp;
using System;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		public static void sub_8018854(RecompContext ctx) {
			uint r0, r1, r2, r3, r4, r5, r6, r7, r8, r9, r10, r11, r12, r13, r14;
			(r12, r13, r14) = (ctx.R12, ctx.R13, ctx.R14);
			// Bit 0 is cleared so the exit check can compare the popped return address with the
			// caller's link value, whatever that value's mode bit is.
			r14 = r14 & 0xFFFFFFFE;
			Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
			if (Cycles >= NextEvent) {
				HandleEvents(ctx);
			}
			r1 = r13;
			r12 = r1 - 8;
			// Pushes R4 below the caller's R14, then reserves one more word at R13; that word is
			// the scratch value later built for AddHeldItemToInventory.
			Write32(r12, ctx.R4);
			Write32(r12 + 4, ctx.R14);
			Cycles -= CPUTiming.SequentialSaving(r12, 2);
			ctx.R13 = r1 - 8;
			ctx.R13 = ctx.R13 - 4;
			r0 = 0;
			ctx.N = (int)r0 < 0;
			ctx.Z = r0 == 0U;
			ctx.R0 = r0;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// The link value is the next instruction's address with bit 0 set, 0x801885F. The
			// resume label given to TryResumeAt is the same address with bit 0 clear, 0x801885E.
			// Each later call repeats this pair.
			ctx.R14 = 0x801885F;
			sub_801CA08(ctx);
			// If the callee is still unwinding and execution cannot resume here, the routine
			// returns at once and skips its epilogue.
			if (IsUnwinding && !TryResumeAt(0x801885E)) {
				return;
			}
L_8018860:
			Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
			// R4 keeps 0x203B20C for the rest of the body. The word stored there is reloaded as
			// the base for both pointer arguments, at offsets 0x70 and 0xC0.
			ctx.R4 = 0x203B20C;
			ctx.R0 = Word(ctx.R4, 0xF7FAF7FA);
			r0 = ctx.R0;
			r1 = 0x70;
			r2 = r0 + r1;
			ctx.N = (int)r2 < 0;
			ctx.Z = r2 == 0U;
			ctx.C = r2 < r0;
			ctx.V = (int)((r0 ^ r2) & (r1 ^ r2)) < 0;
			ctx.R0 = r2;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8018869;
			sub_8012FD8(ctx);
			if (IsUnwinding && !TryResumeAt(0x8018868)) {
				return;
			}
L_801886C:
			Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
			ctx.R0 = Word(ctx.R4, 0xF7FBF7FB);
			r0 = ctx.R0;
			r1 = 0xC0;
			r2 = r0 + r1;
			ctx.N = (int)r2 < 0;
			ctx.Z = r2 == 0U;
			ctx.C = r2 < r0;
			ctx.V = (int)((r0 ^ r2) & (r1 ^ r2)) < 0;
			ctx.R0 = r2;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8018871;
			sub_8013BBC(ctx);
			if (IsUnwinding && !TryResumeAt(0x8018870)) {
				return;
			}
L_8018874:
			Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			r0 = ctx.R0;
			r1 = 1;
			r2 = r0 - r1;
			ctx.N = (int)r2 < 0;
			ctx.Z = r2 == 0U;
			ctx.C = r0 >= r1;
			ctx.V = (int)((r0 ^ r1) & (r0 ^ r2)) < 0;
			// A result of 1 goes to sub_8018280. If R0-1 clears the carry, R0 was 0 and the
			// routine exits. A result of 2 goes to state 11, and anything other than 3 exits.
			if (ctx.Z) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L_80188F8;
			}
			Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			r0 = ctx.R0;
			r1 = 1;
			r2 = r0 - r1;
			ctx.N = (int)r2 < 0;
			ctx.Z = r2 == 0U;
			ctx.C = r0 >= r1;
			ctx.V = (int)((r0 ^ r1) & (r0 ^ r2)) < 0;
			if (!ctx.C) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L_8018A5A;
			}
			Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			r0 = ctx.R0;
			r1 = 2;
			r2 = r0 - r1;
			ctx.Z = r2 == 0U;
			ctx.C = r0 >= r1;
			ctx.V = (int)((r0 ^ r1) & (r0 ^ r2)) < 0;
			if (ctx.Z) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L_8018948;
			}
			Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			r0 = ctx.R0;
			r1 = 3;
			r2 = r0 - r1;
			ctx.N = (int)r2 < 0;
			ctx.Z = r2 == 0U;
			ctx.C = r0 >= r1;
			ctx.V = (int)((r0 ^ r1) & (r0 ^ r2)) < 0;
			if (!ctx.Z) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L_8018A5A;
			}
L_80188B4:
			Cycles += 13 + CPUTiming.ROMFetch(10, 6, 7, 10, 4);
			ctx.R1 = Word(ctx.R4, 0x30C030C0);
			ctx.R0 = ctx.R1;
			ctx.R0 = ctx.R0 + 0xC0;
			ctx.R0 = Word(ctx.R0, 0x48164816);
			Write8(ctx.R1 + 0x9, (byte)ctx.R0);
			ctx.R0 = 0x203B460;
			ctx.R1 = Word(ctx.R0, 0x7A987A98);
			ctx.R3 = Word(ctx.R4, 0x400040);
			ctx.R0 = Read8(ctx.R3 + 0xA, 0x31503150);
			// Byte 0xA indexes halfwords in a table 0x50 past the word at 0x203B460; a byte of 4
			// selects offset 0x58. Byte 9 is subtracted from that halfword, and the result is
			// stored back truncated to 16 bits.
			ctx.R0 = ctx.R0 << (int)1;
			ctx.R1 = ctx.R1 + 0x50;
			ctx.R1 = ctx.R1 + ctx.R0;
			ctx.R2 = Read8(ctx.R3 + 0x9, 0x1A801A80);
			ctx.R0 = Loads.Halfword(ctx.R1, 0x80088008);
			r0 = ctx.R0;
			r1 = ctx.R2;
			r2 = r0 - r1;
			ctx.V = (int)((r0 ^ r1) & (r0 ^ r2)) < 0;
			ctx.R0 = r2;
			Write16(ctx.R1, (ushort)ctx.R0);
			ctx.R2 = Read8(ctx.R3 + 0xA, 0x98009800);
			ctx.R1 = 0xFFFFFF00;
			ctx.R0 = Word(ctx.R13, 0x43104310);
			// Sets the low byte from byte 0xA and bits 8-15 from byte 9, keeping the upper half.
			// With 0x12 and 0x05, 0xAABBCCDD becomes 0xAABB0512.
			ctx.R0 = ctx.R0 & ctx.R1;
			ctx.R0 = ctx.R0 | ctx.R2;
			Write32(ctx.R13, ctx.R0);
			ctx.R1 = Read8(ctx.R3 + 0x9, 0x4A0E4A0E);
			ctx.C = (ctx.R1 & 0x1000000) != 0;
			ctx.R1 = ctx.R1 << 8;
			ctx.R2 = 0xFFFF00FF;
			ctx.R0 = ctx.R0 & ctx.R2;
			ctx.R0 = ctx.R0 | ctx.R1;
			ctx.N = (int)ctx.R0 < 0;
			ctx.Z = ctx.R0 == 0U;
			Write32(ctx.R13, ctx.R0);
			ctx.R0 = ctx.R13;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80188BF;
			AddHeldItemToInventory(ctx);
			if (IsUnwinding && !TryResumeAt(0x80188BE)) {
				return;
			}
L_80188F0:
			Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			r0 = 1;
			ctx.N = (int)r0 < 0;
			ctx.Z = r0 == 0U;
			ctx.R0 = r0;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80188C5;
			sub_801CF14(ctx);
			if (IsUnwinding && !TryResumeAt(0x80188C4)) {
				return;
			}
L_80188FC:
			Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// Only the low byte of the result counts. Shifting by 24 turns 0x100 into 0, which
			// takes the zero path.
			ctx.R0 = ctx.R0 << (int)24;
			r0 = ctx.R0;
			r1 = 0;
			r2 = r0 - r1;
			ctx.N = (int)r2 < 0;
			ctx.Z = r2 == 0U;
			ctx.C = r0 >= r1;
			ctx.V = (int)((r0 ^ r1) & (r0 ^ r2)) < 0;
			if (!ctx.Z) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L_8018928;
			}
			Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80188CF;
			GetNumberOfFilledInventorySlots(ctx);
			if (IsUnwinding && !TryResumeAt(0x80188CE)) {
				return;
			}
L_8018914:
			Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			r0 = ctx.R0;
			r1 = 19;
			r2 = r0 - r1;
			ctx.N = (int)r2 < 0;
			ctx.Z = r2 == 0U;
			ctx.C = r0 >= r1;
			ctx.V = (int)((r0 ^ r1) & (r0 ^ r2)) < 0;
			// A signed result of at most 19 selects state 11. A result of 20 or more falls through
			// to sub_801CBB8 and state 1.
			if (ctx.Z || ctx.N != ctx.V) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L_8018948;
			}
L_8018928:
			Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80188D7;
			sub_801CBB8(ctx);
			if (IsUnwinding && !TryResumeAt(0x80188D6)) {
				return;
			}
L_8018934:
			Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			r0 = 1;
			ctx.N = (int)r0 < 0;
			ctx.Z = r0 == 0U;
			ctx.R0 = r0;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80188DD;
			UpdateKangaskhanStorage2State(ctx);
			if (IsUnwinding && !TryResumeAt(0x80188DC)) {
				return;
			}
L_8018940:
			Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L_8018A5A;
L_8018948:
			Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			r0 = 11;
			ctx.N = (int)r0 < 0;
			ctx.Z = r0 == 0U;
			ctx.R0 = r0;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80188F7;
			UpdateKangaskhanStorage2State(ctx);
			if (IsUnwinding && !TryResumeAt(0x80188F6)) {
				return;
			}
L_8018958:
			Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L_8018A5A;
L_80188F8:
			Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80188FD;
			sub_8018280(ctx);
			if (IsUnwinding && !TryResumeAt(0x80188FC)) {
				return;
			}
L_8018A5A:
			Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			// Drops the scratch word, pops R4, and pops the saved link value into R0 as the jump
			// target.
			ctx.R13 = ctx.R13 + 0x4;
			r12 = ctx.R13;
			r0 = r12;
			ctx.R4 = Read32(r0, 0x47004700);
			ctx.R13 = r12 + 0x4;
			r12 = ctx.R13;
			r0 = r12;
			ctx.R0 = Read32(r0, 0xB510B510);
			ctx.R13 = r12 + 0x4;
			r1 = ctx.R0;
			Cycles += CPUTiming.JumpCycles(r1, (r1 & 1) != 0);
			// A target equal to the caller's link value ends with a plain return. A target from
			// 0x8018856 to 0x8018903 throws JumpError. Any other target goes through IndirectJump.
			if ((r1 & 0xFFFFFFFE) == r14) {
				return;
			}
			if (((r1 & 0xFFFFFFFE) - 0x8018856) < 0xAE) { throw JumpError("sub_8018854", 0x8018902, r1); }
			IndirectJump(ctx, r1);
			return;
		}
	}
}
