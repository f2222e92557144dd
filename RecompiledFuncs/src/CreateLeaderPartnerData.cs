/*
 * Builds an 88-byte record for one species on the stack, then copies it into the first matching
 * slot of a table of 88-byte slots. The record holds base HP, two offensive and two defensive base
 * stats, default IQ skills, level-1 moves and a 10-byte name. The species comes from the low 16
 * bits of r0 (sign-extended), the low byte of r1 picks the values stored at offsets 2 and 4, and
 * r2 points at a name or is zero to request the species' default name. The emulated ARM registers
 * in RecompContext and emulated memory carry all state, and every step charges cycles to the
 * scheduler. The function ends by jumping through the saved R14.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using LR = LibRecomp.Recomp;
using M = AGBModern.Memory;
using S = AGBModern.Scheduler;
using A = LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
public static partial class Original
{
    public static void CreateLeaderPartnerData(RecompContext ctx) {
	// Bit 0 is cleared so that the final jump target can be compared with the caller's return
	// address whatever its Thumb bit.
	uint currLR = ctx.R14 & ~1u;
	S.Cycles += A.ROMFetch(9, 3, 3, 0, 0);
	if (S.Cycles >= S.NextEvent) {
		LR.HandleEvents(ctx);
	}
	{
		// Pushes r4-r7 and R14 as five words, lowest register at the lowest address;
		// SequentialSaving gives back cycles for the burst access.
		var ea = ctx.R13 - 20;
		M.Write32(ea, ctx.R4);
		M.Write32(ea + 4u, ctx.R5);
		M.Write32(ea + 8u, ctx.R6);
		M.Write32(ea + 12u, ctx.R7);
		M.Write32(ea + 16u, ctx.R14);
		S.Cycles -= A.SequentialSaving(ea, 5);
		ctx.R13 = ctx.R13 - 20;
	}
	// r8-r10 go through r5-r7 into a second three-word push, which the epilogue pops first.
	ctx.R7 = ctx.R10;
	ctx.R6 = ctx.R9;
	ctx.R5 = ctx.R8;
	{
		var ea = ctx.R13 - 12;
		M.Write32(ea, ctx.R5);
		M.Write32(ea + 4u, ctx.R6);
		M.Write32(ea + 8u, ctx.R7);
		S.Cycles -= A.SequentialSaving(ea, 3);
		ctx.R13 = ctx.R13 - 12;
	}
	// Of the 108-byte frame, bytes 0..87 are the record that memcpy copies later, and bytes
	// 88..107 are a scratch buffer for the default name.
	ctx.R13 = ctx.R13 - 108;
	ctx.R8 = ctx.R2;
	// The shift pair keeps the low 16 bits of r0 as a signed species in r7, e.g. 0x00010005
	// becomes 5 and 0x0000FFFF becomes 0xFFFFFFFF.
	ctx.R0 = ctx.R0 << 16;
	ctx.R7 = (uint)((int)ctx.R0 >> 16);
	// Only the low byte of r1 survives, and it is tested just below.
	ctx.R1 = ctx.R1 << 24;
	ctx.R2 = ctx.R13;
	ctx.R0 = 3;
	M.Write16(ctx.R2 + 0u, (ushort)ctx.R0);
	ctx.Z = ctx.R1 == 0;
	// A zero byte stores 0 at sp+2 and 65 at sp+4; a nonzero byte stores 1 and 64.
	if (ctx.Z) {
		S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
		S.Cycles += A.ROMFetch(2, 1, 1, 0, 0);
		ctx.R1 = ctx.R13;
		ctx.R0 = 0u;
		M.Write8(ctx.R1 + 2u, (byte)ctx.R0);
		ctx.R0 = 65u;
	} else {
		S.Cycles += A.ROMFetch(3, 1, 1, 0, 0);
		ctx.R1 = ctx.R13;
		ctx.R0 = 1u;
		M.Write8(ctx.R1 + 2u, (byte)ctx.R0);
		ctx.R0 = 64u;
		S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
	}
	S.Cycles += A.ROMFetch(4, 2, 2, 0, 0);
	M.Write8(ctx.R1 + 4u, (byte)ctx.R0);
	ctx.R0 = ctx.R13;
	ctx.R6 = 0u;
	ctx.R5 = 1u;
	M.Write8(ctx.R0 + 3u, (byte)ctx.R5);
	{
		// Adding zero copies the species into r0, the argument of GetBaseHP, and sets N, Z, C and
		// V as an add would.
		uint lhs = ctx.R7, rhs = 0u, sum = lhs + rhs;
		ctx.N = (int)sum < 0;
		ctx.Z = sum == 0u;
		ctx.C = sum < lhs;
		ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
		ctx.R0 = sum;
	}
	S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
	// R14 gets the return address with bit 0 set. If an unwind is in progress and TryResumeAt
	// refuses the even address, the function returns at once without running its epilogue.
	ctx.R14 = 0x808CEB5u;
	Funcs.GetBaseHP(ctx);
	if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808CEB4u)) {
	    return;
	}
	S.Cycles += A.ROMFetch(5, 1, 1, 0, 0);
	ctx.R1 = ctx.R13;
	ctx.R4 = 0;
	// HP is stored as a halfword at sp+22. The four stat calls that follow pass 0 or 1 in r1, and
	// their results land as bytes at 24, 25, 26 and 27.
	M.Write16(ctx.R1 + 22u, (ushort)ctx.R0);
	{
		uint lhs = ctx.R7, rhs = 0u, sum = lhs + rhs;
		ctx.C = sum < lhs;
		ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
		ctx.R0 = sum;
	}
	ctx.R1 = 0u;
	ctx.N = (int)ctx.R1 < 0;
	ctx.Z = ctx.R1 == 0;
	S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x808CEC3u;
	Funcs.GetBaseOffensiveStat(ctx);
	if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808CEC2u)) {
	    return;
	}
	S.Cycles += A.ROMFetch(4, 1, 1, 0, 0);
	ctx.R1 = ctx.R13;
	M.Write8(ctx.R1 + 24u, (byte)ctx.R0);
	{
		uint lhs = ctx.R7, rhs = 0u, sum = lhs + rhs;
		ctx.C = sum < lhs;
		ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
		ctx.R0 = sum;
	}
	ctx.R1 = 1u;
	ctx.N = (int)ctx.R1 < 0;
	ctx.Z = ctx.R1 == 0;
	S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x808CECFu;
	Funcs.GetBaseOffensiveStat(ctx);
	if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808CECEu)) {
	    return;
	}
	S.Cycles += A.ROMFetch(4, 1, 1, 0, 0);
	ctx.R1 = ctx.R13;
	M.Write8(ctx.R1 + 25u, (byte)ctx.R0);
	{
		uint lhs = ctx.R7, rhs = 0u, sum = lhs + rhs;
		ctx.C = sum < lhs;
		ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
		ctx.R0 = sum;
	}
	ctx.R1 = 0u;
	ctx.N = (int)ctx.R1 < 0;
	ctx.Z = ctx.R1 == 0;
	S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x808CEDBu;
	Funcs.GetBaseDefensiveStat(ctx);
	if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808CEDAu)) {
	    return;
	}
	S.Cycles += A.ROMFetch(4, 1, 1, 0, 0);
	ctx.R1 = ctx.R13;
	M.Write8(ctx.R1 + 26u, (byte)ctx.R0);
	{
		uint lhs = ctx.R7, rhs = 0u, sum = lhs + rhs;
		ctx.C = sum < lhs;
		ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
		ctx.R0 = sum;
	}
	ctx.R1 = 1u;
	ctx.N = (int)ctx.R1 < 0;
	ctx.Z = ctx.R1 == 0;
	S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x808CEE7u;
	Funcs.GetBaseDefensiveStat(ctx);
	if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808CEE6u)) {
	    return;
	}
	S.Cycles += A.ROMFetch(4, 2, 2, 2, 0);
	ctx.R1 = ctx.R13;
	M.Write8(ctx.R1 + 27u, (byte)ctx.R0);
	ctx.R0 = ctx.R13;
	// r5 is still 1 here, so sp+20 gets 1, while sp+12 and sp+16 get 0 from r4.
	M.Write16(ctx.R0 + 20u, (ushort)ctx.R5);
	M.Write8(ctx.R0 + 12u, (byte)ctx.R4);
	M.Write8(ctx.R0 + 16u, (byte)ctx.R4);
	// SetDefaultIQSkills fills the record at sp+32, with 0 as its second argument.
	ctx.R0 = ctx.R13 + 32;
	ctx.R1 = 0u;
	ctx.N = (int)ctx.R1 < 0;
	ctx.Z = ctx.R1 == 0;
	S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x808CEFBu;
	Funcs.SetDefaultIQSkills(ctx);
	if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808CEFAu)) {
	    return;
	}
	S.Cycles += A.ROMFetch(4, 5, 5, 1, 0);
	ctx.R0 = ctx.R13;
	// The species goes to sp+8; bytes 40, 41, 36 and 5 and the word at 28 are zeroed.
	M.Write16(ctx.R0 + 8u, (ushort)ctx.R7);
	ctx.R0 = ctx.R13 + 40;
	M.Write8(ctx.R0 + 0u, (byte)ctx.R4);
	ctx.R0 = ctx.R0 + 1u;
	M.Write8(ctx.R0 + 0u, (byte)ctx.R4);
	M.Write32(ctx.R13 + 28u, ctx.R6);
	ctx.R0 = ctx.R13 + 36;
	M.Write8(ctx.R0 + 0u, (byte)ctx.R4);
	ctx.R0 = ctx.R13;
	M.Write8(ctx.R0 + 5u, (byte)ctx.R4);
	// InitializeLevel1MovesBySpecies gets sp+44 and the species.
	ctx.R0 = ctx.R13 + 44;
	{
		uint lhs = ctx.R7, rhs = 0u, sum = lhs + rhs;
		ctx.N = (int)sum < 0;
		ctx.Z = sum == 0u;
		ctx.C = sum < lhs;
		ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
		ctx.R1 = sum;
	}
	S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x808CF19u;
	Funcs.InitializeLevel1MovesBySpecies(ctx);
	if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808CF18u)) {
	    return;
	}
	S.Cycles += A.ROMFetch(3, 0, 0, 0, 0);
	// r8 still holds the original r2, so zero selects the default-name path.
	ctx.R0 = ctx.R8;
	ctx.Z = ctx.R0 == 0u;
	if (ctx.Z) {
		S.Cycles += A.ROMFetch(5, 0, 0, 0, 0);
		// The default name is written to the scratch area at sp+88, then BoundedCopyStringtoBuffer
		// with r2 = 10 moves it into the record's name field at sp+76.
		ctx.R4 = ctx.R13 + 88;
		ctx.R0 = ctx.R4;
		{
			uint lhs = ctx.R7, rhs = 0u, sum = lhs + rhs;
			ctx.N = (int)sum < 0;
			ctx.Z = sum == 0u;
			ctx.C = sum < lhs;
			ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
			ctx.R1 = sum;
		}
		S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x808CF29u;
		Funcs.CopyMonsterNameToBuffer(ctx);
		if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808CF28u)) {
		    return;
		}
		S.Cycles += A.ROMFetch(5, 0, 0, 0, 0);
		ctx.R0 = ctx.R13 + 76;
		{
			uint lhs = ctx.R4, rhs = 0u, sum = lhs + rhs;
			ctx.C = sum < lhs;
			ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
			ctx.R1 = sum;
		}
		ctx.R2 = 10u;
		ctx.N = (int)ctx.R2 < 0;
		ctx.Z = ctx.R2 == 0;
		S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x808CF33u;
		Funcs.BoundedCopyStringtoBuffer(ctx);
		if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808CF32u)) {
		    return;
		}
		S.Cycles += A.ROMFetch(2, 0, 0, 0, 0);
		// r4 = species*8 on both paths; the table index below depends on it.
		ctx.R4 = ctx.R7 << 3;
		S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
	} else {
		S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
		S.Cycles += A.ROMFetch(3, 0, 0, 0, 0);
		ctx.R2 = 0u;
		ctx.R4 = ctx.R7 << 3;
		ctx.R3 = ctx.R13 + 76;
		// Copies raw bytes name[0..9] into sp+76. The loop exits once r2 exceeds 9, so exactly 10
		// bytes are copied, whatever their contents.
		while (true) {
			S.Cycles += 1 + A.ROMFetch(5, 0, 1, 1, 1);
			if (S.Cycles >= S.NextEvent) {
				LR.HandleEvents(ctx);
			}
			ctx.R0 = ctx.R3 + ctx.R2;
			ctx.R5 = ctx.R8;
			ctx.R1 = ctx.R5 + ctx.R2;
			ctx.R1 = M.Read8(ctx.R1 + 0u, 0x32013201u);
			M.Write8(ctx.R0 + 0u, (byte)ctx.R1);
			ctx.R2 = (ctx.R2 + 1u);
			uint lhs = ctx.R2, rhs = 9u, diff = lhs - rhs;
			ctx.N = (int)diff < 0;
			ctx.Z = diff == 0u;
			ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
			if (!ctx.Z && ctx.N == ctx.V) {
				break;
			}
			S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
		}
	}
	S.Cycles += 4 + A.ROMFetch(7, 2, 3, 1, 3);
	ctx.R0 = 0x202F3E0u;
	// r0 = (species*8 + species)*8 gives a 72-byte stride; e.g. species 3 gives 216, and the byte
	// at offset 22 of that entry becomes the key r10.
	ctx.R1 = Word(ctx.R0, 0xC000C0u);
	ctx.R0 = ctx.R4 + ctx.R7;
	ctx.R0 = ctx.R0 << 3;
	ctx.R0 = ctx.R0 + ctx.R1;
	ctx.R0 = M.Read8(ctx.R0 + 22u, 0x25002500u);
	ctx.R10 = ctx.R0;
	ctx.R5 = 0u;
	// r8 holds the address of the slot-array pointer, r9 holds mask 1, and r5 is the slot index.
	ctx.R0 = 0x203B45Cu;
	ctx.R8 = ctx.R0;
	ctx.R1 = 1u;
	ctx.R9 = ctx.R1;
	bool slotFound = false;
	while (true) {
		S.Cycles += 2 + A.ROMFetch(5, 0, 3, 0, 3);
		if (S.Cycles >= S.NextEvent) {
			LR.HandleEvents(ctx);
		}
		ctx.R0 = 88u;
		ctx.R6 = ctx.R5;
		S.Cycles += A.Multiply(ctx.R6);
		// The slot offset is index*88, e.g. index 2 gives 176. The array pointer is reloaded
		// through r8 on every pass.
		ctx.R6 = ctx.R0 * ctx.R6;
		ctx.R1 = ctx.R8;
		ctx.R0 = Word(ctx.R1, 0x78017801u);
		ctx.R0 = ctx.R6 + ctx.R0;
		ctx.R1 = M.Read8(ctx.R0, 0x40084008u);
		ctx.R0 = ctx.R9;
		// A slot whose first byte has bit 0 set is skipped.
		ctx.R0 = (ctx.R0 & ctx.R1);
		ctx.Z = ctx.R0 == 0;
		if (!ctx.Z) {
			S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
		} else {
			S.Cycles += A.ROMFetch(3, 0, 0, 0, 0);
			{
				uint lhs = ctx.R5, rhs = 0u, sum = lhs + rhs;
				ctx.N = (int)sum < 0;
				ctx.Z = sum == 0u;
				ctx.C = sum < lhs;
				ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
				ctx.R0 = sum;
			}
			S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x808CFA7u;
			// For a clear slot, sub_80923D4 gets the index. If the low byte of its result equals
			// r10, the search stops with r6 still holding that slot's offset and r4 holding the
			// byte.
			Funcs.sub_80923D4(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808CFA6u)) {
			    return;
			}
			S.Cycles += A.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = ctx.R0 << 24;
			ctx.R4 = (ctx.R0 >> 24);
			uint difference = ctx.R4 - ctx.R10;
			ctx.Z = difference == 0u;
			if (ctx.Z) {
				S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
				slotFound = true;
				break;
			}
		}
		S.Cycles += A.ROMFetch(5, 0, 0, 0, 0);
		ctx.R5 = ctx.R5 + 1u;
		ctx.R0 = 206u;
		ctx.R0 = ctx.R0 << 1;
		// 206<<1 is 412, and the loop continues while r5 <= 412 signed, so it checks slots 0
		// through 412. Without a match, slotFound stays false and nothing is written.
		uint left = ctx.R5, right = ctx.R0, result = left - right;
		ctx.N = (int)result < 0;
		ctx.Z = result == 0u;
		ctx.C = left >= right;
		ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
		if (!ctx.Z && ctx.N == ctx.V) {
			break;
		}
		S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
	}
	if (slotFound) {
		S.Cycles += 1 + A.ROMFetch(5, 0, 1, 0, 1);
		if (S.Cycles >= S.NextEvent) {
			LR.HandleEvents(ctx);
		}
		ctx.R1 = ctx.R8;
		ctx.R0 = Word(ctx.R1, 0x46694669u);
		{
			// The destination is the slot base plus r6, the source is sp, and the length is 88, so
			// the whole stack record lands in the slot.
			uint lhs = ctx.R0, rhs = ctx.R6, sum = lhs + rhs;
			ctx.C = sum < lhs;
			ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
			ctx.R0 = sum;
		}
		ctx.R1 = ctx.R13;
		ctx.R2 = 88u;
		ctx.N = (int)ctx.R2 < 0;
		ctx.Z = ctx.R2 == 0;
		S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x808CF45u;
		Funcs.memcpy(ctx);
		if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808CF44u)) {
		    return;
		}
		S.Cycles += 2 + A.ROMFetch(4, 2, 2, 1, 1);
		ctx.R0 = 0x203B468u;
		// A second table is reached through a pointer at another fixed address; its byte at index
		// r4 is set to 1.
		ctx.R0 = Word(ctx.R0, 0x464D464Du);
		ctx.R0 = ctx.R0 + ctx.R4;
		ctx.R5 = ctx.R9;
		M.Write8(ctx.R0, (byte)ctx.R5);
		{
			uint lhs = ctx.R7, rhs = 0u, sum = lhs + rhs;
			ctx.N = (int)sum < 0;
			ctx.Z = sum == 0u;
			ctx.C = sum < lhs;
			ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
			ctx.R0 = sum;
		}
		S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x808CF55u;
		// SetMonSeenFlag is called with the species.
		Funcs.SetMonSeenFlag(ctx);
		if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808CF54u)) {
		    return;
		}
		S.Cycles += A.ROMFetch(1, 0, 0, 0, 0);
		S.Cycles += A.ROMFetch(1, 1, 0, 0, 0);
	}
	S.Cycles += 3 + A.ROMFetch(3, 0, 2, 1, 2);
	// Releasing the frame puts sp on the second push; r3-r5 read it back into r8, r9 and r10 in
	// push order.
	ctx.R13 = ctx.R13 + 108;
	{
		var pc = ctx.R13;
		var ea = pc;
		ctx.R3 = M.Read32(ea, 0x46A146A1u);
		ctx.R4 = M.Read32(ea + 4u, 0x46A146A1u);
		ctx.R5 = M.Read32(ea + 8u, 0x46A146A1u);
		S.Cycles -= A.SequentialSaving(ea, 3);
		ctx.R13 = pc + 12;
		ctx.R8 = ctx.R3;
		ctx.R9 = ctx.R4;
		ctx.R10 = ctx.R5;
	}
	{
		var pc = ctx.R13;
		var ea = pc;
		ctx.R4 = M.Read32(ea, 0x47004700u);
		ctx.R5 = M.Read32(ea + 4u, 0x47004700u);
		ctx.R6 = M.Read32(ea + 8u, 0x47004700u);
		ctx.R7 = M.Read32(ea + 12u, 0x47004700u);
		S.Cycles -= A.SequentialSaving(ea, 4);
		ctx.R13 = pc + 16;
	}
	{
		var pc = ctx.R13;
		var ea = pc;
		// The word popped here is the R14 saved on entry and serves as the jump target.
		ctx.R0 = M.Read32(ea, 0xF3E0F3E0u);
		ctx.R13 = pc + 4u;
	}
	{
		var dest = ctx.R0;
		S.Cycles += A.JumpCycles(dest, (dest & 1u) != 0u);
		// A target equal to the caller's address, ignoring bit 0, returns normally. A target
		// inside this function's own address range throws JumpError, and any other target goes
		// through IndirectJump.
		if ((dest & ~1u) != currLR) {
			if ((dest & ~1u) >= 0x0808CE76 && (dest & ~1u) < 0x0808CFD0) {
				throw LR.JumpError(nameof(CreateLeaderPartnerData), 0x808CFC6u, dest);
			}
			LR.IndirectJump(ctx, dest);
		}
	}
}
}
}
