// Re-compiled functions from the ROM

using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes an entry index in R0 and a table base in R1. Entries are 8 bytes apart with a
            /// flag byte at offset 0. Starting at the entry after R0, it clears bit 1 (mask 0xFD)
            /// on each consecutive entry that has the bit set. It stops at the first entry without
            /// it or once the index passes 7. It then passes the base to
            /// unk_FixLinkedMovesSetEnabled8_v2 and returns 1 in R0 if any byte changed, else 0.
            /// </summary>
            public static void UnlinkMovesAfter(RecompContext ctx) {
	// Masking bit 0 off the link in R14 gives the address the final jump target is compared
	// against, so a jump to it simply ends the method.
	nint return_address = (nint)(ctx.R14 & ~1u);
	Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
	// Pending scheduler events run once the accumulated cycle count reaches the next event time.
	// The same check repeats at the top of every loop iteration, so a long loop cannot hold events
	// back.
	if (Scheduler.Cycles >= Scheduler.NextEvent) {
		Recomp.HandleEvents(ctx);
	}
	uint var_r13 = ctx.R13;
	// R4 to R7 and the return link go into five words below the stack pointer, with the lowest
	// register at the lowest address. The restore at the end reads them back in the same order.
	uint tmp_0 = unchecked(var_r13 - 5*4);
	Memory.Write32(tmp_0, ctx.R4);
	Memory.Write32(unchecked(tmp_0 + 1*4), ctx.R5);
	Memory.Write32(unchecked(tmp_0 + 2*4), ctx.R6);
	Memory.Write32(unchecked(tmp_0 + 3*4), ctx.R7);
	Memory.Write32(unchecked(tmp_0 + 4*4), ctx.R14);
	// The cycle charge for these stores is reduced by the amount CPUTiming.SequentialSaving gives
	// for five consecutive word accesses starting at tmp_0.
	Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_0, 5);
	uint tmp_1 = var_r13 - 20;
	ctx.R13 = tmp_1;
	// R6 keeps the table base across the loop and the call. R5 records whether anything was
	// cleared, R1 becomes the first index to inspect, and R4 counts entries cleared.
	ctx.R6 = ctx.R1;
	ctx.R5 = 0x00000000u;
	ctx.R1 = ctx.R0 + 0x00000001u;
	ctx.R4 = 0x00000000u;
	{
		uint tmp_2 = ctx.R1;
		uint tmp_3 = 0x00000007u;
		uint reg_op_cmp_result = unchecked(tmp_2 - tmp_3);
		// Flags are set as for a subtraction: N from the sign of the difference, Z on equality,
		// and V when the signed subtraction overflows.
		ctx.N = (int)(reg_op_cmp_result) < 0;
		ctx.Z = reg_op_cmp_result == 0u;
		ctx.V = (int)((tmp_2 ^ tmp_3) & (tmp_2 ^ reg_op_cmp_result)) < 0;
	}
	// Z clear with N equal to V means R1 is signed greater than 7, so there is no following entry
	// and the loop is skipped. For example, R0 = 7 gives R1 = 8, and the method returns 0 without
	// writing any entry.
	if (!ctx.Z && (ctx.N == ctx.V)) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	} else {
		Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
		ctx.R0 = 0x00000002u;
		ctx.R12 = ctx.R0;
		// R12 holds the test mask 2 and R7 the clearing mask 0xFD. R3 points at entry R1, found by
		// scaling the index by the 8-byte entry size.
		ctx.R7 = 0x000000fdu;
		ctx.R0 = ctx.R1 << 3;
		ctx.R3 = ctx.R0 + ctx.R6;
		while (true) {
			Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1));
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			// The flag byte is zero-extended. If bit 1 is clear, the run of marked entries has
			// ended.
			ctx.R2 = Memory.Read8(ctx.R3, 0x40104010u);
			ctx.R0 = ctx.R12;
			ctx.R0 &= ctx.R2;
			ctx.Z = ctx.R0 == 0u;
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				break;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
			ctx.R0 = ctx.R7;
			ctx.R0 &= ctx.R2;
			// Only bit 1 is cleared; all other bits of the flag byte are written back unchanged.
			Memory.Write8(ctx.R3, (byte)ctx.R0);
			ctx.R5 = 0x00000001u;
			ctx.R3 = ctx.R3 + 0x00000008u;
			ctx.R1 = ctx.R1 + 0x00000001u;
			// R4 caps the walk at eight cleared entries, independently of the R1 index check.
			ctx.R4 = ctx.R4 + 0x00000001u;
			uint tmp_4 = ctx.R4;
			uint tmp_5 = 0x00000007u;
			uint reg_op_cmp_result = unchecked(tmp_4 - tmp_5);
			ctx.N = (int)(reg_op_cmp_result) < 0;
			ctx.Z = reg_op_cmp_result == 0u;
			ctx.V = (int)((tmp_4 ^ tmp_5) & (tmp_4 ^ reg_op_cmp_result)) < 0;
			// Trace for R0 = 3 with entries 4 and 5 marked and entry 6 not: entries 4 and 5 are
			// cleared, and R1 reaches 6. The byte test at entry 6 then ends the loop with R5 = 1.
			if (!ctx.Z && (ctx.N == ctx.V)) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				break;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			uint tmp_6 = ctx.R1;
			uint tmp_7 = 0x00000007u;
			uint reg_op_cmp_result_3 = unchecked(tmp_6 - tmp_7);
			ctx.N = (int)(reg_op_cmp_result_3) < 0;
			ctx.Z = reg_op_cmp_result_3 == 0u;
			ctx.V = (int)((tmp_6 ^ tmp_7) & (tmp_6 ^ reg_op_cmp_result_3)) < 0;
			if (!ctx.Z && (ctx.N == ctx.V)) {
				break;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	uint tmp_8 = ctx.R6;
	uint tmp_9 = 0x00000000u;
	// Adding zero copies the base into R0 as the call argument while setting N and Z. C and V
	// always come out false here.
	uint tmp_10 = tmp_8 + tmp_9;
	ctx.N = (int)(tmp_10) < 0;
	ctx.Z = tmp_10 == 0u;
	ctx.C = tmp_10 < tmp_8;
	ctx.V = (int)((tmp_8 ^ tmp_10) & (tmp_9 ^ tmp_10)) < 0;
	ctx.R0 = tmp_10;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	// R14 gets the link value for the callee. Afterwards the method returns early if
	// Recomp.IsUnwinding is set and Recomp.TryResumeAt rejects the matching address.
	ctx.R14 = 0x80934a7;
	Funcs.unk_FixLinkedMovesSetEnabled8_v2(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80934a6)) {
		return;
	}
	Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1));
	uint tmp_11 = ctx.R5;
	uint tmp_12 = 0x00000000u;
	uint tmp_13 = tmp_11 + tmp_12;
	ctx.N = (int)(tmp_13) < 0;
	ctx.Z = tmp_13 == 0u;
	ctx.C = tmp_13 < tmp_11;
	ctx.V = (int)((tmp_11 ^ tmp_13) & (tmp_12 ^ tmp_13)) < 0;
	// R0 returns the R5 flag: 1 if at least one entry was cleared, otherwise 0.
	ctx.R0 = tmp_13;
	uint tmp_14 = ctx.R13;
	uint addr = tmp_14;
	// Restores R4 to R7 from the four lowest saved words, then pops the saved link into R1 as the
	// jump target.
	ctx.R4 = Memory.Read32(addr, 0x47084708u);
	ctx.R5 = Memory.Read32(addr + 4*1, 0x47084708u);
	ctx.R6 = Memory.Read32(addr + 4*2, 0x47084708u);
	ctx.R7 = Memory.Read32(addr + 4*3, 0x47084708u);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
	ctx.R13 = tmp_14 + 16;
	uint tmp_15 = ctx.R13;
	uint addr_4 = tmp_15;
	ctx.R1 = Memory.Read32(addr_4, 0x00000000u);
	ctx.R13 = tmp_15 + 4;
	var target = ctx.R1;
	Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0x0);
	// A target other than the expected return address is jumped to through Recomp.IndirectJump.
	// The exception is a target inside the 68 bytes from 0x809346a, which raises Recomp.JumpError.
	// The unsigned subtraction does this in one compare, since a target below that address wraps
	// to a large value.
	if ((target & ~1u) != return_address) {
		if ((target & ~1u) - 0x809346a < 68) { throw Recomp.JumpError(nameof(UnlinkMovesAfter), 0x80934ac, target); }
		Recomp.IndirectJump(ctx, target);
	}
}


            /// <summary>
            /// Takes an index in R0 and a table base in R1. It returns 1 in R0 only when index R0 +
            /// 1 is at most 7 and that entry's flag byte has both bit 0 and bit 1 set; otherwise it
            /// returns 0. Only the link is pushed, since no callee-saved register is touched.
            /// </summary>
            public static void IsNextMoveLinked(RecompContext ctx) {
	nint return_address = (nint)(ctx.R14 & ~1u);
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
	if (Scheduler.Cycles >= Scheduler.NextEvent) {
		Recomp.HandleEvents(ctx);
	}
	uint var_r13 = ctx.R13;
	Memory.Write32(var_r13 - 1*4, ctx.R14);
	uint tmp_0 = var_r13 - 4;
	ctx.R13 = tmp_0;
	ctx.R2 = ctx.R0;
	// R2 keeps the original index, and R0 becomes the next index for the range check.
	ctx.R0 = ctx.R2 + 0x00000001u;
	{
		uint tmp_1 = ctx.R0;
		uint tmp_2 = 0x00000007u;
		uint reg_op_cmp_result = unchecked(tmp_1 - tmp_2);
		ctx.N = (int)(reg_op_cmp_result) < 0;
		ctx.Z = reg_op_cmp_result == 0u;
		ctx.C = tmp_1 >= tmp_2;
		ctx.V = (int)((tmp_1 ^ tmp_2) & (tmp_1 ^ reg_op_cmp_result)) < 0;
	}
	// A next index signed above 7 skips the read and falls through to the path that returns 0.
	if (!ctx.Z && (ctx.N == ctx.V)) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	} else {
		Scheduler.Cycles += (1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1));
		// The address is base + R2*8 + 8, the flag byte of the next entry; for R0 = 2 that is base
		// + 24.
		ctx.R0 = ctx.R2 << 3;
		ctx.R0 = ctx.R0 + 0x00000008u;
		ctx.R0 = ctx.R1 + ctx.R0;
		ctx.R1 = Memory.Read8(ctx.R0, 0x40084008u);
		ctx.R0 = 0x00000001u;
		ctx.R0 &= ctx.R1;
		{
			uint tmp_3 = ctx.R0;
			uint tmp_4 = 0x00000000u;
			uint reg_op_cmp_result_5 = unchecked(tmp_3 - tmp_4);
			ctx.Z = reg_op_cmp_result_5 == 0u;
			ctx.C = tmp_3 >= tmp_4;
			ctx.V = (int)((tmp_3 ^ tmp_4) & (tmp_3 ^ reg_op_cmp_result_5)) < 0;
		}
		// Bit 0 clear leads to the return-0 path.
		if (ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = 0x00000002u;
			ctx.R0 &= ctx.R1;
			{
				uint tmp_6 = ctx.R0;
				uint tmp_7 = 0x00000000u;
				uint reg_op_cmp_result_8 = unchecked(tmp_6 - tmp_7);
				ctx.Z = reg_op_cmp_result_8 == 0u;
				ctx.C = tmp_6 >= tmp_7;
				ctx.V = (int)((tmp_6 ^ tmp_7) & (tmp_6 ^ reg_op_cmp_result_8)) < 0;
			}
			// With bits 0 and 1 both set, control jumps to the return-1 path. A flag byte of 0x03
			// yields 1, while 0x01 yields 0.
			if (!ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto after_11;
			}
		}
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	uint tmp_9 = 0x00000000u;
	ctx.N = (int)(tmp_9) < 0;
	ctx.Z = tmp_9 == 0u;
	// Return value 0; the goto skips the block that sets 1.
	ctx.R0 = tmp_9;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	goto after_14;
	after_11:;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	uint tmp_10 = 0x00000001u;
	ctx.N = (int)(tmp_10) < 0;
	ctx.Z = tmp_10 == 0u;
	ctx.R0 = tmp_10;
	after_14:;
	Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
	uint tmp_11 = ctx.R13;
	uint addr = tmp_11;
	// Pops the saved link into R1 and returns through the same target check, here over the 42
	// bytes from 0x80934b2.
	ctx.R1 = Memory.Read32(addr, 0xb5f0b5f0u);
	ctx.R13 = tmp_11 + 4;
	var target = ctx.R1;
	Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0x0);
	if ((target & ~1u) != return_address) {
		if ((target & ~1u) - 0x80934b2 < 42) { throw Recomp.JumpError(nameof(IsNextMoveLinked), 0x80934da, target); }
		Recomp.IndirectJump(ctx, target);
	}
}


            /// <summary>
            /// Takes an index in R0 and a base in R1 and flips bit 3 of that entry's flag byte. If
            /// the bit is already set, it is just cleared. If it is clear, bit 3 is first cleared
            /// on each entry among indices 0 to 3 whose bit 0 is set, then set on the target entry.
            /// Either way, the base goes to unk_FixLinkedMovesSetEnabled8_v2 and R0 returns 1.
            /// </summary>
            public static void ToggleSetMove(RecompContext ctx) {
	nint return_address = (nint)(ctx.R14 & ~1u);
	Scheduler.Cycles += (1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1));
	if (Scheduler.Cycles >= Scheduler.NextEvent) {
		Recomp.HandleEvents(ctx);
	}
	uint var_r13 = ctx.R13;
	uint tmp_0 = unchecked(var_r13 - 5*4);
	Memory.Write32(tmp_0, ctx.R4);
	Memory.Write32(unchecked(tmp_0 + 1*4), ctx.R5);
	Memory.Write32(unchecked(tmp_0 + 2*4), ctx.R6);
	Memory.Write32(unchecked(tmp_0 + 3*4), ctx.R7);
	Memory.Write32(unchecked(tmp_0 + 4*4), ctx.R14);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_0, 5);
	uint tmp_1 = var_r13 - 20;
	ctx.R13 = tmp_1;
	// R5 keeps the base for the call. R4 holds the entry address base + index*8, which the final
	// store uses on both paths.
	ctx.R5 = ctx.R1;
	ctx.R0 = ctx.R0 << 3;
	ctx.R4 = ctx.R5 + ctx.R0;
	ctx.R1 = Memory.Read8(ctx.R4, 0x40084008u);
	ctx.R0 = 0x00000008u;
	ctx.R0 &= ctx.R1;
	{
		uint tmp_2 = ctx.R0;
		uint tmp_3 = 0x00000000u;
		uint reg_op_cmp_result = unchecked(tmp_2 - tmp_3);
		ctx.Z = reg_op_cmp_result == 0u;
	}
	// Bit 3 already set: R0 becomes the byte with that bit cleared (mask 0xF7), and control jumps
	// straight to the shared store.
	if (ctx.Z) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	} else {
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R0 = 0x000000f7u;
		ctx.R0 &= ctx.R1;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		goto after_51;
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
	// R7 is the bit-0 test mask and R6 the bit-3 clearing mask. R1 walks from entry 0, and R3
	// counts down from 3.
	ctx.R7 = 0x00000001u;
	ctx.R6 = 0x000000f7u;
	ctx.R1 = ctx.R5;
	ctx.R3 = 0x00000003u;
	while (true) {
		Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1));
		if (Scheduler.Cycles >= Scheduler.NextEvent) {
			Recomp.HandleEvents(ctx);
		}
		ctx.R2 = Memory.Read8(ctx.R1, 0x40104010u);
		ctx.R0 = ctx.R7;
		ctx.R0 &= ctx.R2;
		ctx.Z = ctx.R0 == 0u;
		// An entry with bit 0 clear is left untouched; otherwise bit 3 is cleared and the byte
		// written back.
		if (ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
			ctx.R0 = ctx.R6;
			ctx.R0 &= ctx.R2;
			Memory.Write8(ctx.R1, (byte)ctx.R0);
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
		ctx.R1 = ctx.R1 + 0x00000008u;
		ctx.R3 = ctx.R3 - 0x00000001u;
		uint tmp_4 = ctx.R3;
		uint tmp_5 = 0x00000000u;
		uint reg_op_cmp_result = unchecked(tmp_4 - tmp_5);
		ctx.N = (int)(reg_op_cmp_result) < 0;
		ctx.V = (int)((tmp_4 ^ tmp_5) & (tmp_4 ^ reg_op_cmp_result)) < 0;
		// N differing from V means R3 went below zero. R3 goes 2, 1, 0, -1 across iterations, so
		// exactly four entries are visited: indices 0 to 3.
		if (ctx.N != ctx.V) {
			break;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
	// The entry byte is read again because R1 was reused as the loop pointer; bit 3 is then ORed
	// in.
	ctx.R1 = Memory.Read8(ctx.R4, 0x43084308u);
	ctx.R0 = 0x00000008u;
	ctx.R0 = ctx.R0 | ctx.R1;
	after_51:;
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
	// Single store shared by both paths, writing either the cleared or the set value to the target
	// entry.
	Memory.Write8(ctx.R4, (byte)ctx.R0);
	uint tmp_6 = ctx.R5;
	uint tmp_7 = 0x00000000u;
	uint tmp_8 = tmp_6 + tmp_7;
	ctx.N = (int)(tmp_8) < 0;
	ctx.Z = tmp_8 == 0u;
	ctx.C = tmp_8 < tmp_6;
	ctx.V = (int)((tmp_6 ^ tmp_8) & (tmp_7 ^ tmp_8)) < 0;
	ctx.R0 = tmp_8;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x8093523;
	Funcs.unk_FixLinkedMovesSetEnabled8_v2(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8093522)) {
		return;
	}
	Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1));
	uint tmp_9 = 0x00000001u;
	ctx.N = (int)(tmp_9) < 0;
	ctx.Z = tmp_9 == 0u;
	// R0 = 1 is returned whichever way the bit was flipped.
	ctx.R0 = tmp_9;
	uint tmp_12 = ctx.R13;
	uint addr = tmp_12;
	ctx.R4 = Memory.Read32(addr, 0x47084708u);
	ctx.R5 = Memory.Read32(addr + 4*1, 0x47084708u);
	ctx.R6 = Memory.Read32(addr + 4*2, 0x47084708u);
	ctx.R7 = Memory.Read32(addr + 4*3, 0x47084708u);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
	ctx.R13 = tmp_12 + 16;
	uint tmp_13 = ctx.R13;
	uint addr_8 = tmp_13;
	ctx.R1 = Memory.Read32(addr_8, 0x00000000u);
	ctx.R13 = tmp_13 + 4;
	var target = ctx.R1;
	Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0x0);
	if ((target & ~1u) != return_address) {
		// Same return check as above, here over the 76 bytes from 0x80934de.
		if ((target & ~1u) - 0x80934de < 76) { throw Recomp.JumpError(nameof(ToggleSetMove), 0x8093528, target); }
		Recomp.IndirectJump(ctx, target);
	}
}


            /// <summary>
            /// Clears bit 3 (mask 0xF7) of the flag byte of entry R0 in the table at R1, keeping
            /// the other bits. It then passes the base to the same routine the other methods call.
            /// </summary>
            public static void UnSetMove(RecompContext ctx) {
	nint return_address = (nint)(ctx.R14 & ~1u);
	Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 2, 3, 0, 1));
	if (Scheduler.Cycles >= Scheduler.NextEvent) {
		Recomp.HandleEvents(ctx);
	}
	uint var_r13 = ctx.R13;
	Memory.Write32(var_r13 - 1*4, ctx.R14);
	uint tmp_0 = var_r13 - 4;
	ctx.R13 = tmp_0;
	ctx.R0 = ctx.R0 << 3;
	ctx.R0 = ctx.R1 + ctx.R0;
	ctx.R3 = Memory.Read8(ctx.R0, 0x401a401au);
	ctx.R2 = 0x000000f7u;
	ctx.R2 &= ctx.R3;
	Memory.Write8(ctx.R0, (byte)ctx.R2);
	uint tmp_1 = ctx.R1;
	uint tmp_2 = 0x00000000u;
	uint tmp_3 = tmp_1 + tmp_2;
	ctx.N = (int)(tmp_3) < 0;
	ctx.Z = tmp_3 == 0u;
	ctx.C = tmp_3 < tmp_1;
	ctx.V = (int)((tmp_1 ^ tmp_3) & (tmp_2 ^ tmp_3)) < 0;
	ctx.R0 = tmp_3;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x8093541;
	Funcs.unk_FixLinkedMovesSetEnabled8_v2(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8093540)) {
		return;
	}
	Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
	uint tmp_4 = ctx.R13;
	uint addr = tmp_4;
	ctx.R0 = Memory.Read32(addr, 0xb500b500u);
	ctx.R13 = tmp_4 + 4;
	var target = ctx.R0;
	Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0x0);
	if ((target & ~1u) != return_address) {
		if ((target & ~1u) - 0x809352e < 22) { throw Recomp.JumpError(nameof(UnSetMove), 0x8093542, target); }
		Recomp.IndirectJump(ctx, target);
	}
}


            /// <summary>
            /// Flips bit 2 (value 4) of the flag byte of entry R0 in the table at R1 with an
            /// exclusive OR, so two calls restore the byte. It then calls the same routine with the
            /// base and returns 1 in R0.
            /// </summary>
            public static void ToggleMoveEnabled(RecompContext ctx) {
	nint return_address = (nint)(ctx.R14 & ~1u);
	Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 2, 3, 0, 1));
	if (Scheduler.Cycles >= Scheduler.NextEvent) {
		Recomp.HandleEvents(ctx);
	}
	uint var_r13 = ctx.R13;
	Memory.Write32(var_r13 - 1*4, ctx.R14);
	uint tmp_0 = var_r13 - 4;
	ctx.R13 = tmp_0;
	ctx.R0 = ctx.R0 << 3;
	ctx.R0 = ctx.R1 + ctx.R0;
	ctx.R2 = Memory.Read8(ctx.R0, 0x405a405au);
	ctx.R3 = 0x00000004u;
	// Example: a flag byte of 0x0B becomes 0x0F, and 0x0F becomes 0x0B.
	ctx.R2 = ctx.R2 ^ ctx.R3;
	Memory.Write8(ctx.R0, (byte)ctx.R2);
	uint tmp_1 = ctx.R1;
	uint tmp_2 = 0x00000000u;
	uint tmp_3 = tmp_1 + tmp_2;
	ctx.N = (int)(tmp_3) < 0;
	ctx.Z = tmp_3 == 0u;
	ctx.C = tmp_3 < tmp_1;
	ctx.V = (int)((tmp_1 ^ tmp_3) & (tmp_2 ^ tmp_3)) < 0;
	ctx.R0 = tmp_3;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x8093559;
	Funcs.unk_FixLinkedMovesSetEnabled8_v2(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8093558)) {
		return;
	}
	Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
	uint tmp_4 = 0x00000001u;
	ctx.N = (int)(tmp_4) < 0;
	ctx.Z = tmp_4 == 0u;
	ctx.R0 = tmp_4;
	uint tmp_5 = ctx.R13;
	uint addr = tmp_5;
	ctx.R1 = Memory.Read32(addr, 0x00000000u);
	ctx.R13 = tmp_5 + 4;
	var target = ctx.R1;
	Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0x0);
	if ((target & ~1u) != return_address) {
		if ((target & ~1u) - 0x8093532 < 24) { throw Recomp.JumpError(nameof(ToggleMoveEnabled), 0x809355c, target); }
		Recomp.IndirectJump(ctx, target);
	}
}


            /// <summary>
            /// Takes an index in R0, a table base in R1, and an output pointer in R2 to four
            /// halfwords. It stores the offset-2 halfword of entry R0 and zeroes the other three
            /// slots. It then appends the offset-2 halfword of each following entry with flag bit 1
            /// set. It stops at an unmarked entry, past index 7, or after four values, and R0
            /// returns the count stored, from 1 to 4.
            /// </summary>
            public static void GetLinkedSequence(RecompContext ctx) {
	nint return_address = (nint)(ctx.R14 & ~1u);
	Scheduler.Cycles += (1 + CPUTiming.ROMFetch(6, 1, 2, 1, 1));
	if (Scheduler.Cycles >= Scheduler.NextEvent) {
		Recomp.HandleEvents(ctx);
	}
	uint var_r13 = ctx.R13;
	uint tmp_0 = unchecked(var_r13 - 5*4);
	Memory.Write32(tmp_0, ctx.R4);
	Memory.Write32(unchecked(tmp_0 + 1*4), ctx.R5);
	Memory.Write32(unchecked(tmp_0 + 2*4), ctx.R6);
	Memory.Write32(unchecked(tmp_0 + 3*4), ctx.R7);
	Memory.Write32(unchecked(tmp_0 + 4*4), ctx.R14);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_0, 5);
	uint tmp_1 = var_r13 - 20;
	ctx.R13 = tmp_1;
	ctx.R4 = ctx.R0;
	ctx.R6 = ctx.R1;
	ctx.R5 = 0x00000001u;
	ctx.R0 = ctx.R4 << 3;
	ctx.R0 = ctx.R6 + ctx.R0;
	// Loads.Halfword reads the 16-bit value at offset 2 of the starting entry, which becomes
	// output slot 0.
	ctx.R0 = Loads.Halfword(ctx.R0 + 0x00000002u, 0x21002100u);
	Memory.Write16(ctx.R2, (ushort)ctx.R0);
	ctx.R1 = 0x00000000u;
	ctx.R0 = ctx.R2 + 0x00000002u;
	// R3 counts 2, 1, 0, then -1, so the loop writes zero halfwords to slots 1 to 3 before any
	// linked values are added.
	ctx.R3 = 0x00000002u;
	while (true) {
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
		if (Scheduler.Cycles >= Scheduler.NextEvent) {
			Recomp.HandleEvents(ctx);
		}
		Memory.Write16(ctx.R0, (ushort)ctx.R1);
		ctx.R0 = ctx.R0 + 0x00000002u;
		ctx.R3 = ctx.R3 - 0x00000001u;
		uint tmp_2 = ctx.R3;
		uint tmp_3 = 0x00000000u;
		uint reg_op_cmp_result = unchecked(tmp_2 - tmp_3);
		ctx.N = (int)(reg_op_cmp_result) < 0;
		ctx.V = (int)((tmp_2 ^ tmp_3) & (tmp_2 ^ reg_op_cmp_result)) < 0;
		if (ctx.N != ctx.V) {
			break;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
	// R4 moves to the next entry, and R2 moves to slot 1, where linked values overwrite the zeros.
	ctx.R4 = ctx.R4 + 0x00000001u;
	ctx.R2 = ctx.R2 + 0x00000002u;
	{
		uint tmp_4 = ctx.R4;
		uint tmp_5 = 0x00000007u;
		uint reg_op_cmp_result = unchecked(tmp_4 - tmp_5);
		ctx.N = (int)(reg_op_cmp_result) < 0;
		ctx.Z = reg_op_cmp_result == 0u;
		ctx.V = (int)((tmp_4 ^ tmp_5) & (tmp_4 ^ reg_op_cmp_result)) < 0;
	}
	// A next index above 7, or a count already above 3, skips the walk and leaves the count at 1.
	if (!ctx.Z && (ctx.N == ctx.V)) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	} else {
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		uint tmp_6 = ctx.R5;
		uint tmp_7 = 0x00000003u;
		uint reg_op_cmp_result_8 = unchecked(tmp_6 - tmp_7);
		ctx.N = (int)(reg_op_cmp_result_8) < 0;
		ctx.Z = reg_op_cmp_result_8 == 0u;
		ctx.V = (int)((tmp_6 ^ tmp_7) & (tmp_6 ^ reg_op_cmp_result_8)) < 0;
		if (!ctx.Z && (ctx.N == ctx.V)) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R7 = 0x00000002u;
			ctx.R0 = ctx.R4 << 3;
			ctx.R3 = ctx.R0 + ctx.R6;
			while (true) {
				Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1));
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				// This is the flag byte of entry R4; bit 1 clear ends the sequence.
				ctx.R1 = Memory.Read8(ctx.R3, 0x40084008u);
				ctx.R0 = ctx.R7;
				ctx.R0 &= ctx.R1;
				uint tmp_9 = ctx.R0;
				uint tmp_10 = 0x00000000u;
				uint reg_op_cmp_result_11 = unchecked(tmp_9 - tmp_10);
				ctx.Z = reg_op_cmp_result_11 == 0u;
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					break;
				}
				Scheduler.Cycles += (1 + CPUTiming.ROMFetch(5, 0, 1, 1, 1));
				// Copies the linked entry's halfword into the next slot and advances the count,
				// entry pointer and index together.
				ctx.R0 = Loads.Halfword(ctx.R3 + 0x00000002u, 0x32023202u);
				Memory.Write16(ctx.R2, (ushort)ctx.R0);
				ctx.R2 = ctx.R2 + 0x00000002u;
				ctx.R5 = ctx.R5 + 0x00000001u;
				ctx.R3 = ctx.R3 + 0x00000008u;
				ctx.R4 = ctx.R4 + 0x00000001u;
				{
					uint tmp_12 = ctx.R4;
					uint tmp_13 = 0x00000007u;
					uint reg_op_cmp_result_14 = unchecked(tmp_12 - tmp_13);
					ctx.N = (int)(reg_op_cmp_result_14) < 0;
					ctx.Z = reg_op_cmp_result_14 == 0u;
					ctx.V = (int)((tmp_12 ^ tmp_13) & (tmp_12 ^ reg_op_cmp_result_14)) < 0;
				}
				if (!ctx.Z && (ctx.N == ctx.V)) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					break;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				uint tmp_15 = ctx.R5;
				uint tmp_16 = 0x00000003u;
				uint reg_op_cmp_result_17 = unchecked(tmp_15 - tmp_16);
				ctx.N = (int)(reg_op_cmp_result_17) < 0;
				ctx.Z = reg_op_cmp_result_17 == 0u;
				ctx.V = (int)((tmp_15 ^ tmp_16) & (tmp_15 ^ reg_op_cmp_result_17)) < 0;
				// Trace for R0 = 5 with entries 6 and 7 marked: the slots hold the values of
				// entries 5, 6 and 7, then 0. R4 reaches 8, the index check ends the loop, and R0
				// returns 3. With enough marked entries, the count check stops at four values.
				if (!ctx.Z && (ctx.N == ctx.V)) {
					break;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
		}
	}
	Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1));
	uint tmp_18 = ctx.R5;
	uint tmp_19 = 0x00000000u;
	uint tmp_20 = tmp_18 + tmp_19;
	ctx.N = (int)(tmp_20) < 0;
	ctx.Z = tmp_20 == 0u;
	ctx.C = tmp_20 < tmp_18;
	ctx.V = (int)((tmp_18 ^ tmp_20) & (tmp_19 ^ tmp_20)) < 0;
	// R0 returns the count held in R5.
	ctx.R0 = tmp_20;
	uint tmp_21 = ctx.R13;
	uint addr = tmp_21;
	ctx.R4 = Memory.Read32(addr, 0x47084708u);
	ctx.R5 = Memory.Read32(addr + 4*1, 0x47084708u);
	ctx.R6 = Memory.Read32(addr + 4*2, 0x47084708u);
	ctx.R7 = Memory.Read32(addr + 4*3, 0x47084708u);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
	ctx.R13 = tmp_21 + 16;
	uint tmp_22 = ctx.R13;
	uint addr_23 = tmp_22;
	ctx.R1 = Memory.Read32(addr_23, 0xb5f0b5f0u);
	ctx.R13 = tmp_22 + 4;
	var target = ctx.R1;
	Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0x0);
	if ((target & ~1u) != return_address) {
		// Same return check, here over the 86 bytes from 0x8093562.
		if ((target & ~1u) - 0x8093562 < 86) { throw Recomp.JumpError(nameof(GetLinkedSequence), 0x80935b6, target); }
		Recomp.IndirectJump(ctx, target);
	}
}

        }
    }
}
