/*
 * Six move-action handlers work on a shared RecompContext. Arguments arrive in R0–R3, R13 serves
 * as the stack pointer, and R14 holds the return address, which each method saves on entry and
 * pops back into R1 before its exit check. Each method charges fetch cost to Cycles and runs
 * pending scheduler events first. It then saves the registers it reuses and parks its arguments in
 * registers that survive nested calls. Three handlers return 1 in R0; LickMoveAction and
 * ThunderboltMoveAction return 1 only when HandleDamagingMove returned nonzero, and
 * NaturePowerMoveAction returns the low byte of a callee's result.
 */
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reads an index, clamps it to 0..0x4a and uses it to pick an 8-byte entry at 0x80f5d10.
        /// The entry's first halfword goes to InitPokemonMove, which fills an 8-byte stack buffer.
        /// The word 4 bytes into the same entry is then called through _call_via_r4 with the
        /// caller's R0, R1, R3 and that buffer.
        /// </summary>
        public static void NaturePowerMoveAction(RecompContext ctx) {
	// The caller's return address without its low bit; the epilogue compares the popped return
	// target with it to decide whether a plain return is enough.
	uint targetLabel = ctx.R14 & ~1u;
	Cycles += 4 + ROMFetch(7, 4, 4, 2, 2);
	// Fetch cost is added before the check so the scheduler sees this entry's cycles, and pending
	// events run before any register or memory changes.
	if (Cycles >= NextEvent) HandleEvents(ctx);
	// Pushes R4–R7 and R14 as five words, lowest address first. The epilogue reads them back with
	// the same offsets and a matching 20-byte adjustment, so the two must change together.
	ctx.R13 = (ctx.R13 - 20);
	Memory.Write32(ctx.R13, ctx.R4);
	Memory.Write32(ctx.R13+4, ctx.R5);
	Memory.Write32(ctx.R13+8, ctx.R6);
	Memory.Write32(ctx.R13+12, ctx.R7);
	Memory.Write32(ctx.R13+16, ctx.R14);
	// SequentialSaving credits back cycles for the five consecutive stores.
	Cycles -= SequentialSaving(ctx.R13, 5);
	// R8 is copied through R7 into its own 4-byte slot, above the 8-byte buffer reserved next.
	ctx.R7 = ctx.R8;
	ctx.R13 = ctx.R13 - 4;
	Memory.Write32(ctx.R13, ctx.R7);
	ctx.R13 = ctx.R13 - 8;
	// R0, R1 and R3 move into R6, R7 and R8, which survive the two nested calls; R2 is not kept.
	ctx.R6 = ctx.R0;
	ctx.R7 = ctx.R1;
	ctx.R8 = ctx.R3;
	// The index is a signed halfword at offset 0x3a0e from the pointer stored at 0x203b418.
	ctx.R0 = (uint)(0x203b418);
	ctx.R0 = Word((uint)ctx.R0, 0x18401840);
	ctx.R1 = (uint)(0x3a0e);
	ctx.R0 = (uint)(ctx.R0 + ctx.R1);
	ctx.R1 = (uint)(0x0);
	ctx.R5 = (uint)(int)SignedHalfword((uint)(ctx.R0 + ctx.R1), 0xda00da00);
	uint tmp_98 = ctx.R5;
	uint tmp_99 = unchecked((uint)(0x0));
	uint tmp_100 = unchecked((uint)(tmp_98 - tmp_99));
	// N equal to V after R5 - 0 means R5 >= 0 as signed, so only negative values take the else
	// branch; for R5 = -3, N is true and V false, and R5 becomes 0.
	ctx.N = (int)tmp_100 < 0;
	ctx.V = (int)((tmp_98 ^ tmp_99) & (tmp_98 ^ tmp_100)) < 0;
	if (ctx.N == ctx.V) {
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else {
		Cycles += ROMFetch(1, 0, 0, 0, 0);
		ctx.R5 = (uint)(0x0);
	};
	Cycles += ROMFetch(2, 0, 0, 0, 0);
	uint tmp_103 = ctx.R5;
	uint tmp_104 = unchecked((uint)(0x4a));
	uint tmp_105 = unchecked((uint)(tmp_103 - tmp_104));
	ctx.N = (int)tmp_105 < 0;
	ctx.Z = tmp_105 == 0;
	ctx.V = (int)((tmp_103 ^ tmp_104) & (tmp_103 ^ tmp_105)) < 0;
	// Z set or N different from V means R5 <= 0x4a signed, so R5 is kept; a larger value such as
	// 100 is capped at 0x4a (74).
	if (ctx.Z || ctx.N != ctx.V) {
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else {
		Cycles += ROMFetch(1, 0, 0, 0, 0);
		ctx.R5 = (uint)(0x4a);
	};
	Cycles += 2 + ROMFetch(4, 1, 2, 0, 2);
	ctx.R4 = (uint)(0x80f5d10);
	// Entries are 8 bytes apart: index 74 gives offset 0x250, so R0 becomes 0x80f5f60.
	ctx.R5 = (uint)((ctx.R5) << (int)3);
	uint tmp_108 = ctx.R5;
	uint tmp_109 = ctx.R4;
	uint tmp_110 = unchecked(tmp_108 + tmp_109);
	ctx.N = (int)tmp_110 < 0;
	ctx.Z = tmp_110 == 0;
	ctx.C = tmp_110 < tmp_108;
	ctx.V = (int)((tmp_108 ^ tmp_110) & (tmp_109 ^ tmp_110)) < 0;
	ctx.R0 = (uint)tmp_110;
	// The entry's first halfword becomes R1 for InitPokemonMove, and R0 points at the 8-byte stack
	// buffer.
	ctx.R1 = Halfword((uint)ctx.R0, 0xf039f039);
	ctx.R0 = ctx.R13;
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	// The callee reads this odd return point, minus its low bit, as its own targetLabel, so
	// returning here counts as its normal exit.
	ctx.R14 = (uint)0x8058f8d;
	InitPokemonMove(ctx);
	// If the callee left the context unwinding and TryResumeAt rejects this return point, the rest
	// of the method is skipped.
	if (IsUnwinding && !TryResumeAt(0x8058f8c)) return;
	Cycles += 1 + ROMFetch(7, 0, 1, 0, 1);
	// R4 + 4 plus R5 (still index * 8) addresses the word 4 bytes into the same entry, which
	// becomes the call target in R4.
	ctx.R4 = (uint)(ctx.R4 + 4);
	ctx.R5 = (uint)(ctx.R5 + ctx.R4);
	ctx.R4 = Word((uint)ctx.R5, 0x1c391c39);
	ctx.R0 = ctx.R6;
	// Adding 0 copies R7 (the caller's R1) into R1 and also sets N, Z, C and V.
	uint tmp_118 = ctx.R7;
	uint tmp_119 = unchecked((uint)(0x0));
	uint tmp_120 = unchecked(tmp_118 + tmp_119);
	ctx.N = (int)tmp_120 < 0;
	ctx.Z = tmp_120 == 0;
	ctx.C = tmp_120 < tmp_118;
	ctx.V = (int)((tmp_118 ^ tmp_120) & (tmp_119 ^ tmp_120)) < 0;
	ctx.R1 = (uint)tmp_120;
	// The called function receives the caller's R0, R1 and R3, with the stack buffer as R2.
	ctx.R2 = ctx.R13;
	ctx.R3 = ctx.R8;
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = (uint)0x8058f9f;
	_call_via_r4(ctx);
	if (IsUnwinding && !TryResumeAt(0x8058f9e)) return;
	Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
	// Keeps only the low byte of the result, so a return of 0x1FF becomes 0xFF; N and Z describe
	// that byte.
	ctx.R0 = (ctx.R0) << (int)24;
	uint tmp_125 = (ctx.R0) >> (int)24;
	uint tmp_126 = unchecked((uint)(0x0));
	uint tmp_127 = unchecked((uint)(tmp_125 - tmp_126));
	ctx.N = (int)tmp_127 < 0;
	ctx.Z = tmp_127 == 0;
	ctx.C = ((ctx.R0 & (1 << 23)) != 0) ? true : false;
	ctx.R0 = (uint)tmp_125;
	// Skips the 8-byte buffer, restores R8 from its slot, then R4–R7, and finally pops the saved
	// R14 into R1.
	ctx.R13 = (ctx.R13 + 8);
	ctx.R3 = (uint)Memory.Read32(ctx.R13, 0xbcf0bcf0);
	ctx.R13 = (ctx.R13 + 4);
	ctx.R8 = (uint)ctx.R3;
	ctx.R4 = (uint)Memory.Read32(ctx.R13, 0x47084708);
	ctx.R5 = (uint)Memory.Read32(ctx.R13+4, 0x47084708);
	ctx.R6 = (uint)Memory.Read32(ctx.R13+8, 0x47084708);
	ctx.R7 = (uint)Memory.Read32(ctx.R13+12, 0x47084708);
	Cycles -= SequentialSaving(ctx.R13, 4);
	ctx.R13 = (ctx.R13 + 16);
	ctx.R1 = (uint)Memory.Read32(ctx.R13, 0x0);
	ctx.R13 = (ctx.R13 + 4);
	// A target equal to targetLabel is the normal return. Any other target inside this method's
	// own address range raises JumpError, and every other address goes through IndirectJump.
	uint target = (uint)ctx.R1;
	Cycles += JumpCycles(target, (target & 1) != 0);
	if ((target & ~1) != targetLabel) {
		if ((target & ~1) is >= 0x8058f5a and <= 0x8058fba) throw JumpError("NaturePowerMoveAction", 0x8058fac, target);
		IndirectJump(ctx, target);
	}
}
        /// <summary>
        /// Calls HandleDamagingMove with the caller's R0–R2, R3 = 0x100 and the caller's R3 as a
        /// stack argument. Only a nonzero result leads on to sub_805727C, and only a nonzero low
        /// byte from that leads to TryInflictParalysisStatus.
        /// </summary>
        public static void LickMoveAction(RecompContext ctx) {
	uint targetLabel = ctx.R14 & ~1u;
	Cycles += ROMFetch(7, 2, 2, 0, 0);
	if (Cycles >= NextEvent) HandleEvents(ctx);
	ctx.R13 = (ctx.R13 - 20);
	Memory.Write32(ctx.R13, ctx.R4);
	Memory.Write32(ctx.R13+4, ctx.R5);
	Memory.Write32(ctx.R13+8, ctx.R6);
	Memory.Write32(ctx.R13+12, ctx.R7);
	Memory.Write32(ctx.R13+16, ctx.R14);
	Cycles -= SequentialSaving(ctx.R13, 5);
	// The slot reserved below the saved registers takes the caller's R3 as a stack argument; the
	// store happens before R3 is overwritten.
	ctx.R13 = ctx.R13 - 4;
	ctx.R5 = ctx.R0;
	ctx.R6 = ctx.R1;
	ctx.R7 = (uint)(0x0);
	// 0x80 shifted left once gives 0x100 (256), which the add of zero below copies into R3.
	ctx.R4 = (uint)(0x80);
	ctx.R4 = (uint)((ctx.R4) << (int)1);
	Memory.Write32(ctx.R13, ctx.R3);
	uint tmp_158 = ctx.R4;
	uint tmp_159 = unchecked((uint)(0x0));
	uint tmp_160 = unchecked(tmp_158 + tmp_159);
	ctx.N = (int)tmp_160 < 0;
	ctx.Z = tmp_160 == 0;
	ctx.C = tmp_160 < tmp_158;
	ctx.V = (int)((tmp_158 ^ tmp_160) & (tmp_159 ^ tmp_160)) < 0;
	ctx.R3 = (uint)tmp_160;
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = (uint)0x8058fd3;
	HandleDamagingMove(ctx);
	if (IsUnwinding && !TryResumeAt(0x8058fd2)) return;
	Cycles += ROMFetch(2, 0, 0, 0, 0);
	uint tmp_161 = ctx.R0;
	uint tmp_162 = unchecked((uint)(0x0));
	uint tmp_163 = unchecked((uint)(tmp_161 - tmp_162));
	// Only Z is computed here; a result of 0 skips both nested calls and leaves R7 at 0.
	ctx.Z = tmp_163 == 0;
	if (ctx.Z) {
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else {
		Cycles += 2 + ROMFetch(5, 1, 2, 0, 2);
		// R7 = 1 records that HandleDamagingMove returned nonzero and later becomes the return
		// value.
		ctx.R7 = (uint)(0x1);
		ctx.R0 = (uint)(0x80f4de4);
		ctx.R1 = (uint)(0x0);
		ctx.R2 = (uint)(int)SignedHalfword((uint)(ctx.R0 + ctx.R1), 0x1c311c31);
		ctx.R0 = ctx.R5;
		uint tmp_166 = ctx.R6;
		uint tmp_167 = unchecked((uint)(0x0));
		uint tmp_168 = unchecked(tmp_166 + tmp_167);
		ctx.N = (int)tmp_168 < 0;
		ctx.Z = tmp_168 == 0;
		ctx.C = tmp_168 < tmp_166;
		ctx.V = (int)((tmp_166 ^ tmp_168) & (tmp_167 ^ tmp_168)) < 0;
		ctx.R1 = (uint)tmp_168;
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = (uint)0x8058fe7;
		sub_805727C(ctx);
		if (IsUnwinding && !TryResumeAt(0x8058fe6)) return;
		Cycles += ROMFetch(3, 0, 0, 0, 0);
		// Shifting left by 24 tests only the low byte of sub_805727C's result, so 0x100 counts as
		// zero.
		ctx.R0 = (ctx.R0) << (int)24;
		uint tmp_169 = ctx.R0;
		uint tmp_170 = unchecked((uint)(0x0));
		uint tmp_171 = unchecked((uint)(tmp_169 - tmp_170));
		ctx.Z = tmp_171 == 0;
		if (ctx.Z) {
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		}
		else {
			Cycles += ROMFetch(5, 0, 0, 0, 0);
			ctx.R0 = ctx.R5;
			uint tmp_174 = ctx.R6;
			uint tmp_175 = unchecked((uint)(0x0));
			uint tmp_176 = unchecked(tmp_174 + tmp_175);
			ctx.N = (int)tmp_176 < 0;
			ctx.Z = tmp_176 == 0;
			ctx.C = tmp_176 < tmp_174;
			ctx.V = (int)((tmp_174 ^ tmp_176) & (tmp_175 ^ tmp_176)) < 0;
			ctx.R1 = (uint)tmp_176;
			// R2 = 0 for TryInflictParalysisStatus here, whereas StunSporeMoveAction passes 1.
			uint tmp_177 = (uint)0x0;
			ctx.N = (int)tmp_177 < 0;
			ctx.Z = tmp_177 == 0;
			ctx.R2 = (uint)tmp_177;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = (uint)0x8058ff7;
			TryInflictParalysisStatus(ctx);
			if (IsUnwinding && !TryResumeAt(0x8058ff6)) return;
		};
	};
	// R7 (0 or 1) becomes R0; the 4-byte argument slot is dropped before R4–R7 are restored.
	Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
	uint tmp_180 = ctx.R7;
	uint tmp_181 = unchecked((uint)(0x0));
	uint tmp_182 = unchecked(tmp_180 + tmp_181);
	ctx.N = (int)tmp_182 < 0;
	ctx.Z = tmp_182 == 0;
	ctx.C = tmp_182 < tmp_180;
	ctx.V = (int)((tmp_180 ^ tmp_182) & (tmp_181 ^ tmp_182)) < 0;
	ctx.R0 = (uint)tmp_182;
	ctx.R13 = (ctx.R13 + 4);
	ctx.R4 = (uint)Memory.Read32(ctx.R13, 0x47084708);
	ctx.R5 = (uint)Memory.Read32(ctx.R13+4, 0x47084708);
	ctx.R6 = (uint)Memory.Read32(ctx.R13+8, 0x47084708);
	ctx.R7 = (uint)Memory.Read32(ctx.R13+12, 0x47084708);
	Cycles -= SequentialSaving(ctx.R13, 4);
	ctx.R13 = (ctx.R13 + 16);
	ctx.R1 = (uint)Memory.Read32(ctx.R13, 0x4de44de4);
	ctx.R13 = (ctx.R13 + 4);
	uint target = (uint)ctx.R1;
	Cycles += JumpCycles(target, (target & 1) != 0);
	// Same exit rule as NaturePowerMoveAction, checked against this method's own range.
	if ((target & ~1) != targetLabel) {
		if ((target & ~1) is >= 0x8058fbe and <= 0x8059002) throw JumpError("LickMoveAction", 0x8058ffe, target);
		IndirectJump(ctx, target);
	}
}
        /// <summary>
        /// Saves R4–R6 and R14, then R8 and R9 through R5 and R6, and reserves two words for stack
        /// arguments. The caller's R0–R3 stay in R9, R8, R5 and R6 across three calls.
        /// </summary>
        public static void SelfDestructMoveAction(RecompContext ctx) {
	uint targetLabel = ctx.R14 & ~1u;
	Cycles += ROMFetch(8, 2, 2, 0, 0);
	if (Cycles >= NextEvent) HandleEvents(ctx);
	ctx.R13 = (ctx.R13 - 16);
	Memory.Write32(ctx.R13, ctx.R4);
	Memory.Write32(ctx.R13+4, ctx.R5);
	Memory.Write32(ctx.R13+8, ctx.R6);
	Memory.Write32(ctx.R13+12, ctx.R14);
	Cycles -= SequentialSaving(ctx.R13, 4);
	ctx.R13 = (ctx.R13 - 8);
	ctx.R6 = ctx.R9;
	ctx.R5 = ctx.R8;
	Memory.Write32(ctx.R13, ctx.R5);
	Memory.Write32(ctx.R13+4, ctx.R6);
	Cycles -= SequentialSaving(ctx.R13, 2);
	ctx.R13 = (ctx.R13 - 8);
	ctx.R9 = ctx.R0;
	ctx.R8 = ctx.R1;
	ctx.R5 = ctx.R2;
	ctx.R6 = ctx.R3;
	// GetMoveType receives the caller's R2, and only its low byte is kept, in R4.
	uint tmp_195 = ctx.R5;
	uint tmp_196 = unchecked((uint)(0x0));
	uint tmp_197 = unchecked(tmp_195 + tmp_196);
	ctx.N = (int)tmp_197 < 0;
	ctx.Z = tmp_197 == 0;
	ctx.C = tmp_197 < tmp_195;
	ctx.V = (int)((tmp_195 ^ tmp_197) & (tmp_196 ^ tmp_197)) < 0;
	ctx.R0 = (uint)tmp_197;
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = (uint)0x805901d;
	GetMoveType(ctx);
	if (IsUnwinding && !TryResumeAt(0x805901c)) return;
	Cycles += ROMFetch(7, 0, 0, 0, 0);
	ctx.R4 = (uint)ctx.R0;
	ctx.R4 = (ctx.R4) << (int)24;
	ctx.R4 = (ctx.R4) >> (int)24;
	// GetDungeonExitReasonFromMoveOrItem receives the caller's R2 and R3.
	ctx.R0 = ctx.R5;
	uint tmp_199 = ctx.R6;
	uint tmp_200 = unchecked((uint)(0x0));
	uint tmp_201 = unchecked(tmp_199 + tmp_200);
	ctx.N = (int)tmp_201 < 0;
	ctx.Z = tmp_201 == 0;
	ctx.C = tmp_201 < tmp_199;
	ctx.V = (int)((tmp_199 ^ tmp_201) & (tmp_200 ^ tmp_201)) < 0;
	ctx.R1 = (uint)tmp_201;
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = (uint)0x805902b;
	GetDungeonExitReasonFromMoveOrItem(ctx);
	if (IsUnwinding && !TryResumeAt(0x805902a)) return;
	Cycles += ROMFetch(8, 1, 1, 1, 0);
	// Sign-extends the low 16 bits: 0xFFFF becomes 0xFFFFFFFF (-1), while 0x0005 stays 5.
	ctx.R0 = (ctx.R0) << (int)16;
	ctx.R0 = (uint)((int)(ctx.R0) >> (int)16);
	// R2 becomes the caller's R1 plus 4; this add updates N, C and V but leaves Z unchanged.
	ctx.R2 = ctx.R8;
	uint tmp_202 = ctx.R2;
	uint tmp_203 = unchecked((uint)(0x4));
	uint tmp_204 = unchecked(tmp_202 + tmp_203);
	ctx.N = (int)tmp_204 < 0;
	ctx.C = tmp_204 < tmp_202;
	ctx.V = (int)((tmp_202 ^ tmp_204) & (tmp_203 ^ tmp_204)) < 0;
	ctx.R2 = (uint)tmp_204;
	// The move type and the sign-extended exit reason fill the two reserved words as stack
	// arguments to HandleExplosion, called with the caller's R0 and R1 and with R3 = 1.
	Memory.Write32(ctx.R13, ctx.R4);
	Memory.Write32(ctx.R13+4, ctx.R0);
	ctx.R0 = ctx.R9;
	ctx.R1 = ctx.R8;
	uint tmp_207 = unchecked((uint)(0x1));
	ctx.N = (int)tmp_207 < 0;
	ctx.Z = tmp_207 == 0;
	ctx.R3 = (uint)tmp_207;
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = (uint)0x8059041;
	HandleExplosion(ctx);
	if (IsUnwinding && !TryResumeAt(0x8059040)) return;
	Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
	uint tmp_208 = unchecked((uint)(0x1));
	ctx.N = (int)tmp_208 < 0;
	ctx.Z = tmp_208 == 0;
	ctx.R0 = (uint)tmp_208;
	// Drops the argument words, restores R8 and R9 by way of R3 and R4, then R4–R6, and pops the
	// return target.
	ctx.R13 = (ctx.R13 + 8);
	ctx.R3 = (uint)Memory.Read32(ctx.R13, 0x46a146a1);
	ctx.R4 = (uint)Memory.Read32(ctx.R13+4, 0x46a146a1);
	Cycles -= SequentialSaving(ctx.R13, 2);
	ctx.R13 = (ctx.R13 + 8);
	ctx.R8 = (uint)ctx.R3;
	ctx.R9 = (uint)ctx.R4;
	ctx.R4 = (uint)Memory.Read32(ctx.R13, 0x47084708);
	ctx.R5 = (uint)Memory.Read32(ctx.R13+4, 0x47084708);
	ctx.R6 = (uint)Memory.Read32(ctx.R13+8, 0x47084708);
	Cycles -= SequentialSaving(ctx.R13, 3);
	ctx.R13 = (ctx.R13 + 12);
	ctx.R1 = (uint)Memory.Read32(ctx.R13, 0xb500b500);
	ctx.R13 = (ctx.R13 + 4);
	uint target = (uint)ctx.R1;
	Cycles += JumpCycles(target, (target & 1) != 0);
	if ((target & ~1) != targetLabel) {
		if ((target & ~1) is >= 0x8059006 and <= 0x805904e) throw JumpError("SelfDestructMoveAction", 0x805904e, target);
		IndirectJump(ctx, target);
	}
}
        /// <summary>
        /// Saves only R14 and calls TryInflictParalysisStatus with R0, R1 and R3 passed through
        /// unchanged and R2 = 1, then returns 1.
        /// </summary>
        public static void StunSporeMoveAction(RecompContext ctx) {
	uint targetLabel = ctx.R14 & ~1u;
	Cycles += ROMFetch(2, 1, 1, 0, 0);
	if (Cycles >= NextEvent) HandleEvents(ctx);
	Memory.Write32(ctx.R13 - 4, ctx.R14);
	ctx.R13 = (ctx.R13 - 4);
	uint tmp_210 = unchecked((uint)(0x1));
	ctx.N = (int)tmp_210 < 0;
	ctx.Z = tmp_210 == 0;
	ctx.R2 = (uint)tmp_210;
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = (uint)0x8059059;
	TryInflictParalysisStatus(ctx);
	if (IsUnwinding && !TryResumeAt(0x8059058)) return;
	Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
	uint tmp_211 = unchecked((uint)(0x1));
	ctx.N = (int)tmp_211 < 0;
	ctx.Z = tmp_211 == 0;
	ctx.R0 = (uint)tmp_211;
	// Pops the saved R14 into R1 for the exit check.
	ctx.R1 = (uint)Memory.Read32(ctx.R13, 0x0);
	ctx.R13 = ctx.R13 + 4;
	uint target = (uint)ctx.R1;
	Cycles += JumpCycles(target, (target & 1) != 0);
	if ((target & ~1) != targetLabel) {
		if ((target & ~1) is >= 0x8059052 and <= 0x805905c) throw JumpError("StunSporeMoveAction", 0x805905c, target);
		IndirectJump(ctx, target);
	}
}
        /// <summary>
        /// Calls SetChargeStatusTarget with R0 and R1 passed through, R2 = 0xb, R3 = the caller's
        /// R2, and a stack argument loaded from the word at 0x80fad6c; returns 1.
        /// </summary>
        public static void ChargeMoveAction(RecompContext ctx) {
	uint targetLabel = ctx.R14 & ~1u;
	Cycles += 2 + ROMFetch(4, 2, 2, 2, 1);
	if (Cycles >= NextEvent) HandleEvents(ctx);
	Memory.Write32(ctx.R13 - 4, ctx.R14);
	ctx.R13 = (ctx.R13 - 4);
	// A second 4-byte drop reserves the stack-argument slot below the saved R14.
	ctx.R13 = (ctx.R13 - 4);
	// The caller's R2 moves to R3 before R2 is reused for the word load.
	uint tmp_213 = ctx.R2;
	uint tmp_214 = unchecked((uint)(0x0));
	uint tmp_215 = unchecked(tmp_213 + tmp_214);
	ctx.C = tmp_215 < tmp_213;
	ctx.V = (int)((tmp_213 ^ tmp_215) & (tmp_214 ^ tmp_215)) < 0;
	ctx.R3 = (uint)tmp_215;
	ctx.R2 = (uint)(0x80fad6c);
	ctx.R2 = Word((uint)ctx.R2, 0x220b220b);
	Memory.Write32(ctx.R13, ctx.R2);
	uint tmp_217 = unchecked((uint)(0xb));
	ctx.N = (int)tmp_217 < 0;
	ctx.Z = tmp_217 == 0;
	ctx.R2 = (uint)tmp_217;
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = (uint)0x8059073;
	SetChargeStatusTarget(ctx);
	if (IsUnwinding && !TryResumeAt(0x8059072)) return;
	Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
	uint tmp_218 = unchecked((uint)(0x1));
	ctx.N = (int)tmp_218 < 0;
	ctx.Z = tmp_218 == 0;
	ctx.R0 = (uint)tmp_218;
	// Releases the argument slot, then pops the saved R14 into R1.
	ctx.R13 = (ctx.R13 + 4);
	ctx.R1 = (uint)Memory.Read32(ctx.R13, 0x0);
	ctx.R13 = (ctx.R13 + 4);
	uint target = (uint)ctx.R1;
	Cycles += JumpCycles(target, (target & 1) != 0);
	if ((target & ~1) != targetLabel) {
		if ((target & ~1) is >= 0x8059062 and <= 0x805907e) throw JumpError("ChargeMoveAction", 0x8059078, target);
		IndirectJump(ctx, target);
	}
}
        /// <summary>
        /// Follows the same flow as LickMoveAction; only the halfword address for sub_805727C and
        /// the return points differ.
        /// </summary>
        public static void ThunderboltMoveAction(RecompContext ctx) {
	uint targetLabel = ctx.R14 & ~1u;
	Cycles += ROMFetch(7, 2, 2, 0, 0);
	if (Cycles >= NextEvent) HandleEvents(ctx);
	ctx.R13 = (ctx.R13 - 20);
	Memory.Write32(ctx.R13, ctx.R4);
	Memory.Write32(ctx.R13+4, ctx.R5);
	Memory.Write32(ctx.R13+8, ctx.R6);
	Memory.Write32(ctx.R13+12, ctx.R7);
	Memory.Write32(ctx.R13+16, ctx.R14);
	Cycles -= SequentialSaving(ctx.R13, 5);
	ctx.R13 = ctx.R13 - 4;
	ctx.R5 = ctx.R0;
	ctx.R6 = ctx.R1;
	ctx.R7 = (uint)(0x0);
	ctx.R4 = (uint)(0x80);
	ctx.R4 = (uint)((ctx.R4) << (int)1);
	Memory.Write32(ctx.R13, ctx.R3);
	uint tmp_238 = ctx.R4;
	uint tmp_239 = unchecked((uint)(0x0));
	uint tmp_240 = unchecked(tmp_238 + tmp_239);
	ctx.N = (int)tmp_240 < 0;
	ctx.Z = tmp_240 == 0;
	ctx.C = tmp_240 < tmp_238;
	ctx.V = (int)((tmp_238 ^ tmp_240) & (tmp_239 ^ tmp_240)) < 0;
	ctx.R3 = (uint)tmp_240;
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = (uint)0x8059097;
	HandleDamagingMove(ctx);
	if (IsUnwinding && !TryResumeAt(0x8059096)) return;
	Cycles += ROMFetch(2, 0, 0, 0, 0);
	uint tmp_241 = ctx.R0;
	uint tmp_242 = unchecked((uint)(0x0));
	uint tmp_243 = unchecked((uint)(tmp_241 - tmp_242));
	ctx.Z = tmp_243 == 0;
	if (ctx.Z) {
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else {
		Cycles += 2 + ROMFetch(5, 1, 2, 0, 2);
		ctx.R7 = (uint)(0x1);
		// The third argument to sub_805727C is read from 0x80f4de8, four bytes past the address
		// LickMoveAction uses.
		ctx.R0 = (uint)(0x80f4de8);
		ctx.R1 = (uint)(0x0);
		ctx.R2 = (uint)(int)SignedHalfword((uint)(ctx.R0 + ctx.R1), 0x1c311c31);
		ctx.R0 = ctx.R5;
		uint tmp_246 = ctx.R6;
		uint tmp_247 = unchecked((uint)(0x0));
		uint tmp_248 = unchecked(tmp_246 + tmp_247);
		ctx.N = (int)tmp_248 < 0;
		ctx.Z = tmp_248 == 0;
		ctx.C = tmp_248 < tmp_246;
		ctx.V = (int)((tmp_246 ^ tmp_248) & (tmp_247 ^ tmp_248)) < 0;
		ctx.R1 = (uint)tmp_248;
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = (uint)0x80590ab;
		sub_805727C(ctx);
		if (IsUnwinding && !TryResumeAt(0x80590aa)) return;
		Cycles += ROMFetch(3, 0, 0, 0, 0);
		ctx.R0 = (ctx.R0) << (int)24;
		uint tmp_249 = ctx.R0;
		uint tmp_250 = unchecked((uint)(0x0));
		uint tmp_251 = unchecked((uint)(tmp_249 - tmp_250));
		ctx.Z = tmp_251 == 0;
		if (ctx.Z) {
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		}
		else {
			Cycles += ROMFetch(5, 0, 0, 0, 0);
			ctx.R0 = ctx.R5;
			uint tmp_254 = ctx.R6;
			uint tmp_255 = unchecked((uint)(0x0));
			uint tmp_256 = unchecked(tmp_254 + tmp_255);
			ctx.N = (int)tmp_256 < 0;
			ctx.Z = tmp_256 == 0;
			ctx.C = tmp_256 < tmp_254;
			ctx.V = (int)((tmp_254 ^ tmp_256) & (tmp_255 ^ tmp_256)) < 0;
			ctx.R1 = (uint)tmp_256;
			uint tmp_257 = (uint)0x0;
			ctx.N = (int)tmp_257 < 0;
			ctx.Z = tmp_257 == 0;
			ctx.R2 = (uint)tmp_257;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = (uint)0x80590bb;
			// Paralysis is tried only when HandleDamagingMove returned nonzero and sub_805727C
			// returned a nonzero low byte.
			TryInflictParalysisStatus(ctx);
			if (IsUnwinding && !TryResumeAt(0x80590ba)) return;
		};
	};
	Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
	uint tmp_260 = ctx.R7;
	uint tmp_261 = unchecked((uint)(0x0));
	uint tmp_262 = unchecked(tmp_260 + tmp_261);
	ctx.N = (int)tmp_262 < 0;
	ctx.Z = tmp_262 == 0;
	ctx.C = tmp_262 < tmp_260;
	ctx.V = (int)((tmp_260 ^ tmp_262) & (tmp_261 ^ tmp_262)) < 0;
	ctx.R0 = (uint)tmp_262;
	ctx.R13 = (ctx.R13 + 4);
	ctx.R4 = (uint)Memory.Read32(ctx.R13, 0x47084708);
	ctx.R5 = (uint)Memory.Read32(ctx.R13+4, 0x47084708);
	ctx.R6 = (uint)Memory.Read32(ctx.R13+8, 0x47084708);
	ctx.R7 = (uint)Memory.Read32(ctx.R13+12, 0x47084708);
	Cycles -= SequentialSaving(ctx.R13, 4);
	ctx.R13 = (ctx.R13 + 16);
	ctx.R1 = (uint)Memory.Read32(ctx.R13, 0x4de84de8);
	ctx.R13 = (ctx.R13 + 4);
	uint target = (uint)ctx.R1;
	Cycles += JumpCycles(target, (target & 1) != 0);
	// A target inside 0x8059082..0x80590c6 other than the return address raises JumpError.
	if ((target & ~1) != targetLabel) {
		if ((target & ~1) is >= 0x8059082 and <= 0x80590c6) throw JumpError("ThunderboltMoveAction", 0x80590c2, target);
		IndirectJump(ctx, target);
	}
}
    }
}
