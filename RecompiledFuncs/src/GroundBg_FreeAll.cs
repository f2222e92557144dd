/*
 * Releases what one structure, addressed by R0, holds, working on guest memory through a
 * RecompContext of registers and flags. GroundBg_FreeAll first has CloseOpenedFiles close and zero
 * its file handle slots. It then passes the words at 0x544, 0x548 and two slots from 0x54C to
 * MemoryFree and zeroes them, and clears two slots from 0x554 without freeing them. sub_80A2D68
 * frees only the 0x544 slot, which sub_80A2D88 fills by allocating a block and handing it to a
 * routine whose address is stored at 0x540. Each method saves the registers it uses and R14 on the
 * guest stack and adds to Cycles as it runs. At exit it pops the saved return address and either
 * returns or passes control to IndirectJump.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
    /// <summary>
    /// Takes the structure base in R0. R6 keeps that base for the whole method, because R4 to R7
    /// are saved here and restored only at exit.
    /// </summary>
    public static void GroundBg_FreeAll(RecompContext ctx) {
		// The entry link register with the low (Thumb) bit cleared. The exit code compares the
		// popped return address with it to choose between a plain return and IndirectJump.
		uint __return_address = ctx.R14 & ~1u;
		Cycles += ROMFetch(2, 1, 1, 0, 0);
		// Pending scheduler events are serviced once the cycle counter reaches NextEvent, before
		// any guest memory is touched.
		if (Cycles >= NextEvent) HandleEvents(ctx);
		{
			// Pushes R4 to R7 and R14 as five words below SP, lowest register at the lowest
			// address, matching the order they are popped at exit. The SequentialSaving amount for
			// the burst is then taken back off Cycles.
			uint oldSP = ctx.R13;
			uint newSP = oldSP - 20;
			Write32(newSP, ctx.R4);
			Write32(newSP + 4, ctx.R5);
			Write32(newSP + 8, ctx.R6);
			Write32(newSP + 12, ctx.R7);
			Write32(newSP + 16, ctx.R14);
			Cycles -= SequentialSaving(newSP, 5);
			ctx.R13 = newSP;
		}
		{
			// Adding zero copies R0 into R6 and sets flags as an add would, so C and V always come
			// out false here. R0 is left unchanged, so CloseOpenedFiles receives the same base.
			uint a = ctx.R0;
			uint b = 0;
			uint result = a + b;
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.C = result < a;
			ctx.V = (((a ^ result) & (b ^ result)) & 0x80000000) != 0;
			ctx.R6 = result;
		}
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		// The link register is set to the address after this call with its low bit set. The callee
		// compares its popped return address with its entry R14, so this value makes it return
		// normally instead of jumping.
		ctx.R14 = 0x80A2D09;
		Funcs.CloseOpenedFiles(ctx);
		// While unwinding is in progress, execution continues only if TryResumeAt accepts this
		// return point. Otherwise the method returns at once and leaves its guest stack frame in
		// place.
		if (IsUnwinding && !TryResumeAt(0x80A2D08)) return;
		Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
		ctx.R0 = 0x544;
		// R4 points at the slot at base+0x544 and keeps that address across MemoryFree, so the
		// slot can be cleared afterwards.
		ctx.R4 = ctx.R6 + ctx.R0;
		ctx.R0 = Loads.Word(ctx.R4, 3489910787u);
		{
			uint a = ctx.R0;
			uint b = 0;
			uint result = a - b;
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.C = a >= b;
			ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
		}
		// A zero slot is skipped, so a 0 is never passed to MemoryFree here. A nonzero word,
		// already in R0, is freed and then set to 0, so a later pass sees the slot as empty.
		if (ctx.Z) {
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		} else {
			Cycles += ROMFetch(2, 0, 0, 0, 0);
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80A2D17;
			Funcs.MemoryFree(ctx);
			if (IsUnwinding && !TryResumeAt(0x80A2D16)) return;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R0 = 0;
			Write32(ctx.R4, ctx.R0);
		}
		Cycles += 1 + ROMFetch(3, 0, 2, 0, 1);
		// 0xA9 << 3 = 0x548, the slot right after the 0x544 one.
		ctx.R1 = 0xA9;
		ctx.R1 = ctx.R1 << 3;
		{
			uint a = ctx.R6;
			uint b = ctx.R1;
			uint result = a + b;
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.C = result < a;
			ctx.V = (((a ^ result) & (b ^ result)) & 0x80000000) != 0;
			ctx.R4 = result;
		}
		// This word goes to MemoryFree without a zero test, and the slot is cleared afterwards.
		ctx.R0 = Loads.Word(ctx.R4, 4217633635u);
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x80A2D27;
		Funcs.MemoryFree(ctx);
		if (IsUnwinding && !TryResumeAt(0x80A2D26)) return;
		Cycles += ROMFetch(2, 1, 1, 0, 0);
		ctx.R0 = 0;
		Write32(ctx.R4, ctx.R0);
		// R5 is the loop index, and R7 holds the 0 that the loop stores into cleared slots.
		ctx.R5 = 0;
		ctx.R7 = 0;
		// Runs for R5 = 0 and R5 = 1. Each pass handles the word at base+0x554+4*R5 and then the
		// word at base+0x54C+4*R5.
		while (true) {
			Cycles += 2 + ROMFetch(4, 1, 2, 0, 2);
			if (Cycles >= NextEvent) HandleEvents(ctx);
			ctx.R2 = ctx.R5 << 2;
			ctx.R1 = 0x554;
			ctx.R0 = ctx.R6 + ctx.R1;
			ctx.R1 = ctx.R0 + ctx.R2;
			ctx.R0 = Loads.Word(ctx.R1, 3489714176u);
			ctx.Z = ctx.R0 == 0;
			// A nonzero word in the 0x554 range is only overwritten with 0 and never passed to
			// MemoryFree.
			if (ctx.Z) {
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			} else {
				Cycles += ROMFetch(0, 1, 0, 0, 0);
				Write32(ctx.R1, ctx.R7);
			}
			Cycles += 2 + ROMFetch(3, 1, 2, 0, 2);
			ctx.R1 = 0x54C;
			ctx.R0 = ctx.R6 + ctx.R1;
			ctx.R4 = ctx.R0 + ctx.R2;
			ctx.R0 = Loads.Word(ctx.R4, 3489845250u);
			{
				uint a = ctx.R0;
				uint b = 0;
				uint result = a - b;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.C = a >= b;
				ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
			}
			// Same pattern as the 0x544 slot: a nonzero word is freed and then zeroed through R4.
			if (ctx.Z) {
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			} else {
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x80A2D4F;
				Funcs.MemoryFree(ctx);
				if (IsUnwinding && !TryResumeAt(0x80A2D4E)) return;
				Cycles += ROMFetch(0, 1, 0, 0, 0);
				Write32(ctx.R4, ctx.R7);
			}
			Cycles += ROMFetch(3, 0, 0, 0, 0);
			ctx.R5 = ctx.R5 + 1;
			{
				uint a = ctx.R5;
				uint b = 1;
				uint result = a - b;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.C = a >= b;
				ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
			}
			// Signed greater-than test of R5 against 1. After the first pass, 1-1 sets Z and the
			// loop goes on. After the second, 2-1 = 1 with N equal to V ends it.
			if (!ctx.Z && ctx.N == ctx.V) {
				break;
			}
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		}
		Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
		{
			// Restores R4 to R7 in push order and drops 16 bytes. The saved R14 is popped
			// separately into R0 as the return target.
			uint __sp = ctx.R13;
			ctx.R4 = Read32(__sp, 1191200512u);
			ctx.R5 = Read32(__sp + 4, 1191200512u);
			ctx.R6 = Read32(__sp + 8, 1191200512u);
			ctx.R7 = Read32(__sp + 12, 1191200512u);
			Cycles -= SequentialSaving(__sp, 4);
			ctx.R13 = __sp += 16;
		}
		ctx.R0 = Read32(ctx.R13, 88343876u);
		ctx.R13 += 4;
		Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
		// When the popped address differs from the entry link register, a target inside this
		// method, 0x80A2D02 to 0x80A2D67, raises JumpError. The subtraction wraps for lower
		// addresses, so they fail the < 102 test and go to IndirectJump like any other outside
		// target.
		if ((ctx.R0 & ~1u) != __return_address) {
			if ((ctx.R0 & ~1u) - 0x80A2D02 < 102) { // Function range check
				throw JumpError("GroundBg_FreeAll", 0x80A2D5A, ctx.R0);
			}
			IndirectJump(ctx, ctx.R0);
		}
	}

	/// <summary>
	/// Frees and clears only the slot at R0+0x544, the same slot GroundBg_FreeAll handles first and
	/// sub_80A2D88 fills. Only R4 and R14 are saved.
	/// </summary>
	public static void sub_80A2D68(RecompContext ctx) {
		uint __return_address = ctx.R14 & ~1u;
		Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
		if (Cycles >= NextEvent) HandleEvents(ctx);
		{
			uint oldSP = ctx.R13;
			uint newSP = oldSP - 8;
			Write32(newSP, ctx.R4);
			Write32(newSP + 4, ctx.R14);
			Cycles -= SequentialSaving(newSP, 2);
			ctx.R13 = newSP;
		}
		ctx.R1 = 0x544;
		ctx.R4 = ctx.R0 + ctx.R1;
		ctx.R0 = Loads.Word(ctx.R4, 3489910787u);
		{
			uint a = ctx.R0;
			uint b = 0;
			uint result = a - b;
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.C = a >= b;
			ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
		}
		// A zero slot is left alone. A nonzero one is freed and then zeroed through R4, which
		// survives the call.
		if (ctx.Z) {
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		} else {
			Cycles += ROMFetch(2, 0, 0, 0, 0);
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80A2D79;
			Funcs.MemoryFree(ctx);
			if (IsUnwinding && !TryResumeAt(0x80A2D78)) return;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			{
				// Clearing R0 with flag updates leaves Z set and N clear. The zero is then stored
				// into the slot that R4 still points at.
				uint result = 0;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.R0 = result;
			}
			Write32(ctx.R4, ctx.R0);
		}
		Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
		{
			uint __sp = ctx.R13;
			ctx.R4 = Read32(__sp, 1191200512u);
			ctx.R13 = __sp += 4;
		}
		ctx.R0 = Read32(ctx.R13, 0u);
		ctx.R13 += 4;
		Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
		if ((ctx.R0 & ~1u) != __return_address) {
			// Same exit check as above, for this method's range 0x80A2D6A to 0x80A2D87.
			if ((ctx.R0 & ~1u) - 0x80A2D6A < 30) { // Function range check
				throw JumpError("sub_80A2D68", 0x80A2D80, ctx.R0);
			}
			IndirectJump(ctx, ctx.R0);
		}
	}

	/// <summary>
	/// When the word at R0+0x540 is nonzero, allocates a block through MemoryAlloc, stores it at
	/// base+0x544 and calls the 0x540 word with the block and three values taken from the
	/// structure. A zero word skips all of this.
	/// </summary>
	public static void sub_80A2D88(RecompContext ctx) {
		uint __return_address = ctx.R14 & ~1u;
		Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
		if (Cycles >= NextEvent) HandleEvents(ctx);
		{
			uint oldSP = ctx.R13;
			uint newSP = oldSP - 20;
			Write32(newSP, ctx.R4);
			Write32(newSP + 4, ctx.R5);
			Write32(newSP + 8, ctx.R6);
			Write32(newSP + 12, ctx.R7);
			Write32(newSP + 16, ctx.R14);
			Cycles -= SequentialSaving(newSP, 5);
			ctx.R13 = newSP;
		}
		ctx.R6 = ctx.R0;
		ctx.R0 = 0xA8;
		// 0xA8 << 3 = 0x540. R7 keeps this slot address so the same word can be reloaded as the
		// call target later.
		ctx.R0 = ctx.R0 << 3;
		ctx.R7 = ctx.R6 + ctx.R0;
		ctx.R0 = Loads.Word(ctx.R7, 3491155990u);
		{
			uint a = ctx.R0;
			uint b = 0;
			uint result = a - b;
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.C = a >= b;
			ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
		}
		if (ctx.Z) {
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		} else {
			Cycles += 2 + ROMFetch(8, 1, 2, 0, 2);
			ctx.R1 = 0x89;
			ctx.R1 = ctx.R1 << 3;
			// 0x89 << 3 = 0x448. R5 = base+0x448 later becomes R2, the third argument of the call.
			ctx.R5 = ctx.R6 + ctx.R1;
			ctx.R2 = 0x53A;
			{
				uint a = ctx.R6;
				uint b = ctx.R2;
				uint result = a + b;
				ctx.V = (((a ^ result) & (b ^ result)) & 0x80000000) != 0;
				ctx.R4 = result;
			}
			ctx.R1 = 0;
			// The signed halfword at base+0x53A, shifted left by 8, is MemoryAlloc's first
			// argument, with 6 as its second. A halfword of 3 gives 0x300. C takes bit 24, the
			// last bit shifted out.
			ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 554049798u);
			{
				uint result = ctx.R0 << 8;
				ctx.C = (ctx.R0 & 0x1000000) != 0;
				ctx.R0 = result;
			}
			{
				uint result = 6;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.R1 = result;
			}
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80A2DAF;
			Funcs.MemoryAlloc(ctx);
			if (IsUnwinding && !TryResumeAt(0x80A2DAE)) return;
			Cycles += 4 + ROMFetch(4, 2, 4, 1, 3);
			ctx.R2 = 0x544;
			ctx.R1 = ctx.R6 + ctx.R2;
			// The MemoryAlloc result is stored at base+0x544 and also stays in R0 as the first
			// argument of the call.
			Write32(ctx.R1, ctx.R0);
			// 0x544 - 0xDC = 0x468, so R1 becomes the word at base+0x468.
			ctx.R2 = ctx.R2 - 0xDC;
			ctx.R1 = ctx.R6 + ctx.R2;
			ctx.R1 = Loads.Word(ctx.R1, 1587764899u);
			ctx.R2 = 0;
			// R4 still points at base+0x53A, so R3 gets the same halfword, this time unshifted. R4
			// is then replaced by the 0x540 word tested above, which is the target _call_via_r4
			// receives.
			ctx.R3 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 472521770u);
			ctx.R4 = Loads.Word(ctx.R7, 4027445261u);
			{
				uint a = ctx.R5;
				uint b = 0;
				uint result = a + b;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.C = result < a;
				ctx.V = (((a ^ result) & (b ^ result)) & 0x80000000) != 0;
				ctx.R2 = result;
			}
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80A2DC7;
			Funcs._call_via_r4(ctx);
			if (IsUnwinding && !TryResumeAt(0x80A2DC6)) return;
		}
		Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
		{
			uint __sp = ctx.R13;
			ctx.R4 = Read32(__sp, 1191200512u);
			ctx.R5 = Read32(__sp + 4, 1191200512u);
			ctx.R6 = Read32(__sp + 8, 1191200512u);
			ctx.R7 = Read32(__sp + 12, 1191200512u);
			Cycles -= SequentialSaving(__sp, 4);
			ctx.R13 = __sp += 16;
		}
		ctx.R0 = Read32(ctx.R13, 87688506u);
		ctx.R13 += 4;
		Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
		if ((ctx.R0 & ~1u) != __return_address) {
			if ((ctx.R0 & ~1u) - 0x80A2D8A < 74) { // Function range check
				throw JumpError("sub_80A2D88", 0x80A2DCA, ctx.R0);
			}
			IndirectJump(ctx, ctx.R0);
		}
	}


	/// <summary>
	/// Closes the handles kept in the structure at R0. Each nonzero slot word goes to CloseFile and
	/// the slot is then zeroed. Zero slots are left as they are.
	/// </summary>
	public static void CloseOpenedFiles(RecompContext ctx) {
		uint __return_address = ctx.R14 & ~1u;
		Cycles += ROMFetch(4, 1, 1, 0, 0);
		if (Cycles >= NextEvent) HandleEvents(ctx);
		{
			uint oldSP = ctx.R13;
			uint newSP = oldSP - 16;
			Write32(newSP, ctx.R4);
			Write32(newSP + 4, ctx.R5);
			Write32(newSP + 8, ctx.R6);
			Write32(newSP + 12, ctx.R14);
			Cycles -= SequentialSaving(newSP, 4);
			ctx.R13 = newSP;
		}
		ctx.R6 = ctx.R0;
		ctx.R0 = 0xFA;
		// 0xFA << 2 = 0x3E8, the first of two slots 0x28 bytes apart, at 0x3E8 and 0x410.
		ctx.R0 = ctx.R0 << 2;
		ctx.R4 = ctx.R6 + ctx.R0;
		// R5 counts down from 1, giving two passes.
		ctx.R5 = 1;
		while (true) {
			Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
			if (Cycles >= NextEvent) HandleEvents(ctx);
			ctx.R0 = Loads.Word(ctx.R4, 3489910787u);
			{
				uint a = ctx.R0;
				uint b = 0;
				uint result = a - b;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.C = a >= b;
				ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
			}
			if (ctx.Z) {
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			} else {
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x80A2DEB;
				Funcs.CloseFile(ctx);
				if (IsUnwinding && !TryResumeAt(0x80A2DEA)) return;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R0 = 0;
				Write32(ctx.R4, ctx.R0);
			}
			Cycles += ROMFetch(4, 0, 0, 0, 0);
			ctx.R4 = ctx.R4 + 0x28;
			ctx.R5 = ctx.R5 - 1;
			{
				uint a = ctx.R5;
				uint b = 0;
				uint result = a - b;
				ctx.N = (int)result < 0;
				ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
			}
			// The loop ends once R5 goes negative. After the first pass R5 goes from 1 to 0 and
			// the loop continues. After the second it goes from 0 to -1 and the loop stops.
			if (ctx.N != ctx.V) {
				break;
			}
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		}
		Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
		// The next five slots are handled one by one with the same test, close and clear. Their
		// offsets are 0x43C, 0x440 (0x88 << 3), 0x430 (0x86 << 3), 0x434 and 0x438 (0x87 << 3).
		ctx.R0 = 0x43C;
		ctx.R4 = ctx.R6 + ctx.R0;
		ctx.R0 = Loads.Word(ctx.R4, 3489910787u);
		{
			uint a = ctx.R0;
			uint b = 0;
			uint result = a - b;
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.C = a >= b;
			ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
		}
		if (ctx.Z) {
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		} else {
			Cycles += ROMFetch(2, 0, 0, 0, 0);
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80A2E05;
			Funcs.CloseFile(ctx);
			if (IsUnwinding && !TryResumeAt(0x80A2E04)) return;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R0 = 0;
			Write32(ctx.R4, ctx.R0);
		}
		Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
		ctx.R0 = 0x88;
		ctx.R0 = ctx.R0 << 3;
		ctx.R4 = ctx.R6 + ctx.R0;
		ctx.R0 = Loads.Word(ctx.R4, 3489910787u);
		{
			uint a = ctx.R0;
			uint b = 0;
			uint result = a - b;
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.C = a >= b;
			ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
		}
		if (ctx.Z) {
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		} else {
			Cycles += ROMFetch(2, 0, 0, 0, 0);
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80A2E19;
			Funcs.CloseFile(ctx);
			if (IsUnwinding && !TryResumeAt(0x80A2E18)) return;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R0 = 0;
			Write32(ctx.R4, ctx.R0);
		}
		Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
		ctx.R0 = 0x86;
		ctx.R0 = ctx.R0 << 3;
		ctx.R4 = ctx.R6 + ctx.R0;
		ctx.R0 = Loads.Word(ctx.R4, 3489910787u);
		{
			uint a = ctx.R0;
			uint b = 0;
			uint result = a - b;
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.C = a >= b;
			ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
		}
		if (ctx.Z) {
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		} else {
			Cycles += ROMFetch(2, 0, 0, 0, 0);
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80A2E2D;
			Funcs.CloseFile(ctx);
			if (IsUnwinding && !TryResumeAt(0x80A2E2C)) return;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R0 = 0;
			Write32(ctx.R4, ctx.R0);
		}
		Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
		ctx.R0 = 0x434;
		ctx.R4 = ctx.R6 + ctx.R0;
		ctx.R0 = Loads.Word(ctx.R4, 3489910787u);
		{
			uint a = ctx.R0;
			uint b = 0;
			uint result = a - b;
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.C = a >= b;
			ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
		}
		if (ctx.Z) {
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		} else {
			Cycles += ROMFetch(2, 0, 0, 0, 0);
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80A2E3F;
			Funcs.CloseFile(ctx);
			if (IsUnwinding && !TryResumeAt(0x80A2E3E)) return;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R0 = 0;
			Write32(ctx.R4, ctx.R0);
		}
		Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
		ctx.R0 = 0x87;
		ctx.R0 = ctx.R0 << 3;
		ctx.R4 = ctx.R6 + ctx.R0;
		ctx.R0 = Loads.Word(ctx.R4, 3489910787u);
		{
			uint a = ctx.R0;
			uint b = 0;
			uint result = a - b;
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.C = a >= b;
			ctx.V = (((a ^ b) & (a ^ result)) & 0x80000000) != 0;
		}
		if (ctx.Z) {
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		} else {
			Cycles += ROMFetch(2, 0, 0, 0, 0);
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80A2E53;
			Funcs.CloseFile(ctx);
			if (IsUnwinding && !TryResumeAt(0x80A2E52)) return;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			{
				uint result = 0;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.R0 = result;
			}
			Write32(ctx.R4, ctx.R0);
		}
		Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
		{
			uint __sp = ctx.R13;
			ctx.R4 = Read32(__sp, 1191200512u);
			ctx.R5 = Read32(__sp + 4, 1191200512u);
			ctx.R6 = Read32(__sp + 8, 1191200512u);
			Cycles -= SequentialSaving(__sp, 3);
			ctx.R13 = __sp += 12;
		}
		ctx.R0 = Read32(ctx.R13, 71042108u);
		ctx.R13 += 4;
		Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
		if ((ctx.R0 & ~1u) != __return_address) {
			// Same exit check as the other methods, for the range 0x80A2DD6 to 0x80A2E63.
			if ((ctx.R0 & ~1u) - 0x80A2DD6 < 142) { // Function range check
				throw JumpError("CloseOpenedFiles", 0x80A2E5A, ctx.R0);
			}
			IndirectJump(ctx, ctx.R0);
		}
	}

        }
    } // class Funcs
} // namespace RecompiledFuncs
