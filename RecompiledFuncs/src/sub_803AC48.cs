/*
 * Five routines that work on a shared RecompContext register set and emulated Memory, charging
 * Scheduler.Cycles as they go and calling HandleEvents whenever the count reaches
 * Scheduler.NextEvent. sub_803AC48 reads an index through 0x203B3F8 and dispatches through a
 * six-entry table; one entry leads to sub_803ACD0, which stores R0 and then runs sub_803ACE8 and
 * sub_803AD88 in that order. sub_803ACE8 copies 24-byte blocks from fixed addresses into memory
 * found through 0x203B3F8, then calls ShowWindows. sub_803ACB4 passes a nonzero word to MemoryFree
 * and zeroes the word at 0x203B3F8. Each routine pushes R14 onto the emulated stack at R13 and, on
 * exit, compares the popped address with the R14 it was entered with.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original {
            /// <summary>
            /// Selects one of six branches from the value read through 0x203B3F8 and leaves a
            /// result in R0: 3 for the out-of-range or 0x803ACA8 branch, and 0 after any of the
            /// five calling branches.
            /// </summary>
            public static void sub_803AC48(RecompContext ctx) {
	uint SwitchJumpAddress = ctx.R14 & ~1u; // Grab the switch jump address
	Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
	// Events that are already due are serviced before any register or memory work, so a pending
	// event sees the state as it was on entry.
	if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
	// Stack pointer = R13, link register = R14, pcFix offset = 0
	uint _sp = ctx.R13; // Store the stack pointer value
	Memory.Write32(_sp - 4, ctx.R14); // Store link register in stack
	ctx.R13 = _sp - 4; // Update stack pointer
	ctx.R0 = 0x203B3F8;
	// Each Word call takes the value just produced as its first argument, so the second read goes
	// through the result of the first; the final R0 is the switch index.
	ctx.R0 = Word(ctx.R0, 671557639u);
	ctx.R0 = Word(ctx.R0, 3626620969u);
	uint cmpLeft = ctx.R0;
	uint cmpResult = cmpLeft - 7u;
	ctx.Z = cmpResult == 0u;
	// C set with Z clear below means R0 is above 7 as an unsigned value. A negative index read as
	// unsigned is huge, so it also takes the out-of-range path; for example R0 = 9 gives C true
	// and Z false.
	ctx.C = cmpLeft >= 7u;
	ctx.V = (int)((cmpLeft ^ 7u) & (cmpLeft ^ cmpResult)) < 0;
	// Default target for indexes above 7. 0x803ACA8 is also a legal table entry, so both routes
	// reach the same branch.
	uint caseTarget = 0x803ACA8;
	if (ctx.C && !ctx.Z) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	} else {
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
		// Each table entry is four bytes: index 2 becomes 8, and the entry is read at 0x803AC68 +
		// 8 = 0x803AC70.
		ctx.R0 <<= 2;
		ctx.R1 = 0x803AC68;
		uint addLeft = ctx.R0;
		uint addRight = ctx.R1;
		uint sum = addLeft + addRight;
		ctx.N = (int)sum < 0;
		ctx.Z = sum == 0u;
		ctx.C = sum < addLeft;
		ctx.V = (int)((addLeft ^ sum) & (addRight ^ sum)) < 0;
		ctx.R0 = sum;
		ctx.R0 = Word(ctx.R0, 0u);
		uint jumpTarget = ctx.R0;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		// Bit 0 of the entry is dropped before matching, so 0x803AC89 and 0x803AC88 select the
		// same case. Any other value throws SwitchError, which reports the raw entry.
		caseTarget = jumpTarget & ~1u;
		switch (caseTarget) {
		case 0x803AC88:
		case 0x803AC90:
		case 0x803AC96:
		case 0x803AC9C:
		case 0x803ACA2:
		case 0x803ACA8:
			break;
		default:
			throw Recomp.SwitchError("sub_803AC48", 0x803AC5C, jumpTarget);
		}
	}
	// This branch only sets R0 to 3 and makes no call.
	if (caseTarget == 0x803ACA8) {
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		ctx.N = false;
		ctx.Z = false;
		ctx.R0 = 3;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	} else {
		switch (caseTarget) {
		case 0x803AC88:
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.N = false;
			ctx.Z = false;
			// Only this case sets R0 before its call, and the value 1 goes to sub_803ACD0, which
			// writes it to memory. The other four cases pass R0 still holding the table entry just
			// read.
			ctx.R0 = 1;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// R14 gets the return address with bit 0 set; the resume address checked below is the
			// same value with bit 0 clear.
			ctx.R14 = 0x803AC8F;
			Funcs.sub_803ACD0(ctx);
			// Try resuming execution at the next instruction in the chain
			if (IsUnwinding && !TryResumeAt(0x803AC8E)) return;
			// Reached when no unwind is active or TryResumeAt succeeded. On a failed resume the
			// return above exits with the pushed R14 still on the emulated stack.
			break;
		case 0x803AC90:
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x803AC95;
			Funcs.sub_803AF38(ctx);
			// Try resuming execution at the next instruction in the chain
			if (IsUnwinding && !TryResumeAt(0x803AC94)) return;
			break;
		case 0x803AC96:
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x803AC9B;
			Funcs.sub_803AF88(ctx);
			// Try resuming execution at the next instruction in the chain
			if (IsUnwinding && !TryResumeAt(0x803AC9A)) return;
			break;
		case 0x803AC9C:
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x803ACA1;
			Funcs.sub_803AFE8(ctx);
			// Try resuming execution at the next instruction in the chain
			if (IsUnwinding && !TryResumeAt(0x803ACA0)) return;
			break;
		case 0x803ACA2:
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x803ACA7;
			Funcs.sub_803B034(ctx);
			// Try resuming execution at the next instruction in the chain
			if (IsUnwinding && !TryResumeAt(0x803ACA6)) return;
			break;
		}
		// All five calling cases join here and return 0 with Z set, overwriting whatever the
		// callee left in R0.
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
		ctx.N = false;
		ctx.Z = true;
		ctx.R0 = 0;
	}
	Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
	uint popAddress = ctx.R13;
	// The saved R14 is popped into R1 rather than R0, so R0 keeps the result set above.
	ctx.R1 = Memory.Read32(popAddress, 0u);
	ctx.R13 = popAddress + 4;
	Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
	// A popped address equal to the R14 seen on entry means a plain return to the C# caller; any
	// other address is followed with IndirectJump.
	if ((ctx.R1 & ~1u) != SwitchJumpAddress) {
		// Unsigned subtraction wraps for addresses below 0x803AC4A, so only addresses inside the
		// 104 bytes from 0x803AC4A throw. For example, 0x803AC50 gives 6 and throws, while
		// 0x803AC40 wraps to a large value and goes to IndirectJump.
		if ((ctx.R1 & ~1u) - 0x803AC4Au < 104u) throw Recomp.JumpError("sub_803AC48", 0x803ACB0, ctx.R1);
		Recomp.IndirectJump(ctx, ctx.R1);
	}
			}
			/// <summary>
			/// If the word read through 0x203B3F8 is nonzero, passes it to MemoryFree and then
			/// stores 0 at 0x203B3F8; a zero word skips both steps.
			/// </summary>
			public static void sub_803ACB4(RecompContext ctx) {
	uint SwitchJumpAddress = ctx.R14 & ~1u; // Grab the switch jump address
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
	if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
	// Stack pointer = R13, link register = R14, pcFix offset = 0
	uint _sp = ctx.R13; // Store the stack pointer value
	// Pushes R4 at the lower address and R14 four bytes above it, the order in which the pops
	// below read them back.
	Memory.Write32(_sp - 8, ctx.R4);
	Memory.Write32(_sp - 8 + 4, ctx.R14);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp - 8, 2);
	ctx.R13 = _sp - 8; // Update stack pointer
	ctx.R4 = 0x203B3F8;
	ctx.R0 = Word(ctx.R4, 3489910787u);
	uint cmpLeft = ctx.R0;
	uint cmpResult = cmpLeft - 0u;
	ctx.N = (int)cmpResult < 0;
	ctx.Z = cmpResult == 0u;
	ctx.C = cmpLeft >= 0u;
	ctx.V = (int)((cmpLeft ^ 0u) & (cmpLeft ^ cmpResult)) < 0;
	// Z comes from comparing with 0, so only a zero word skips the free.
	if (ctx.Z) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	} else {
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x803ACC3;
		Funcs.MemoryFree(ctx);
		// Try resuming execution at the next instruction in the chain
		if (IsUnwinding && !TryResumeAt(0x803ACC2)) return;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.N = false;
		ctx.Z = true;
		ctx.R0 = 0;
		// The store goes to the address held in R4, so it depends on R4 still holding 0x203B3F8
		// after MemoryFree returns.
		Memory.Write32(ctx.R4, ctx.R0);
	}
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
	uint popAddress = ctx.R13;
	ctx.R4 = Memory.Read32(popAddress, 1191200512u);
	ctx.R13 = popAddress + 4;
	popAddress = ctx.R13;
	// The saved R14 is popped into R0, so the routine ends with R0 holding its return address
	// rather than the cleared value.
	ctx.R0 = Memory.Read32(popAddress, 3019420664u);
	ctx.R13 = popAddress + 4;
	Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
	if ((ctx.R0 & ~1u) != SwitchJumpAddress) {
		// Only targets within the 26 bytes from 0x803ACB6 throw. Wrap-around sends lower addresses
		// to IndirectJump.
		if ((ctx.R0 & ~1u) - 0x803ACB6u < 26u) throw Recomp.JumpError("sub_803ACB4", 0x803ACCA, ctx.R0);
		Recomp.IndirectJump(ctx, ctx.R0);
	}
			}
			/// <summary>
			/// Stores the incoming R0 into the word addressed by a Word read through 0x203B3F8,
			/// then runs sub_803ACE8 and sub_803AD88 in that order.
			/// </summary>
			public static void sub_803ACD0(RecompContext ctx) {
	uint SwitchJumpAddress = ctx.R14 & ~1u; // Grab the switch jump address
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
	if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
	// Stack pointer = R13, link register = R14, pcFix offset = 0
	uint _sp = ctx.R13; // Store the stack pointer value
	Memory.Write32(_sp - 4, ctx.R14); // Store link register in stack
	ctx.R13 = _sp - 4; // Update stack pointer
	ctx.R1 = 0x203B3F8;
	ctx.R1 = Word(ctx.R1, 4026593280u);
	// R1 holds the address returned by Word, and the caller's R0 is stored there; when called from
	// sub_803AC48 that value is 1.
	Memory.Write32(ctx.R1, ctx.R0);
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x803ACDD;
	Funcs.sub_803ACE8(ctx);
	// Try resuming execution at the next instruction in the chain
	if (IsUnwinding && !TryResumeAt(0x803ACDC)) return;
	// sub_803AD88 runs only after sub_803ACE8 returns, with the registers as sub_803ACE8 left
	// them.
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x803ACE1;
	Funcs.sub_803AD88(ctx);
	// Try resuming execution at the next instruction in the chain
	if (IsUnwinding && !TryResumeAt(0x803ACE0)) return;
	Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
	uint popAddress = ctx.R13;
	ctx.R0 = Memory.Read32(popAddress, 3019420664u);
	ctx.R13 = popAddress + 4;
	Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
	if ((ctx.R0 & ~1u) != SwitchJumpAddress) {
		// Addresses in the 22 bytes from 0x803ACD2 throw JumpError; others that differ from the
		// entry R14 go to IndirectJump.
		if ((ctx.R0 & ~1u) - 0x803ACD2u < 22u) throw Recomp.JumpError("sub_803ACD0", 0x803ACE2, ctx.R0);
		Recomp.IndirectJump(ctx, ctx.R0);
	}
			}
			/// <summary>
			/// Copies 24-byte blocks from fixed addresses into memory found through 0x203B3F8,
			/// choosing how by whether a mode word is 3, 5 or some other value. Afterwards it calls
			/// ResetUnusedInputStruct and ShowWindows.
			/// </summary>
			public static void sub_803ACE8(RecompContext ctx) {
	uint SwitchJumpAddress = ctx.R14 & ~1u; // Grab the switch jump address
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
	if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
	// Stack pointer = R13, link register = R14, pcFix offset = 0
	uint _sp = ctx.R13; // Store the stack pointer value
	// Pushes R4 to R7 and R14 as one 20-byte block with R4 lowest; the pops at the end read R4 to
	// R7 first and R14 last.
	Memory.Write32(_sp - 20, ctx.R4);
	Memory.Write32(_sp - 20 + 4, ctx.R5);
	Memory.Write32(_sp - 20 + 8, ctx.R6);
	Memory.Write32(_sp - 20 + 12, ctx.R7);
	Memory.Write32(_sp - 20 + 16, ctx.R14);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp - 20, 5);
	ctx.R13 = _sp - 20; // Update stack pointer
	// R4 keeps 0x203B3F8 as the base for the later Word reads in the mode-3 and default paths.
	ctx.R4 = 0x203B3F8;
	ctx.R0 = Word(ctx.R4, 4157339595u);
	uint addLeft = ctx.R0;
	// RestoreSavedWindows receives a value 224 past the Word result. The add also sets N, Z, C and
	// V, with C on unsigned wrap and V on signed overflow.
	uint sum = addLeft + 224u;
	ctx.N = (int)sum < 0;
	ctx.Z = sum == 0u;
	ctx.C = sum < addLeft;
	ctx.V = (int)((addLeft ^ sum) & (224u ^ sum)) < 0;
	ctx.R0 = sum;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x803ACF5;
	Funcs.RestoreSavedWindows(ctx);
	// Try resuming execution at the next instruction in the chain
	if (IsUnwinding && !TryResumeAt(0x803ACF4)) return;
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
	ctx.R1 = Word(ctx.R4, 671295491u);
	// R1 is kept after this load, because the mode-5 path below uses it as its destination base.
	ctx.R0 = Word(ctx.R1, 3490304009u);
	uint cmpLeft = ctx.R0;
	uint cmpResult = cmpLeft - 3u;
	ctx.N = (int)cmpResult < 0;
	ctx.Z = cmpResult == 0u;
	ctx.C = cmpLeft >= 3u;
	ctx.V = (int)((cmpLeft ^ 3u) & (cmpLeft ^ cmpResult)) < 0;
	// Mode 3 calls sub_803AEB0, copies 24 bytes from 0x80E7EEC, and then calls sub_8012CAC.
	if (ctx.Z) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x803AD15;
		Funcs.sub_803AEB0(ctx);
		// Try resuming execution at the next instruction in the chain
		if (IsUnwinding && !TryResumeAt(0x803AD14)) return;
		Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 1, 2, 5, 2);
		ctx.R2 = Word(ctx.R4, 4194368u);
		ctx.R0 = 0x00000088;
		// 0x88 shifted left once is 0x110 (272), the destination offset. R0 keeps 272 until it is
		// added to the next base.
		ctx.R0 <<= 1;
		ctx.R2 = ctx.R2 + ctx.R0;
		ctx.R1 = 0x80E7EEC;
		uint source = ctx.R1;
		// The 24 bytes move as two 12-byte groups of three registers each, and the source and
		// destination registers advance by 12 after each group.
		ctx.R3 = Memory.Read32(source, 3383282088u);
		ctx.R5 = Memory.Read32(source + 4, 3383282088u);
		ctx.R6 = Memory.Read32(source + 8, 3383282088u);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
		ctx.R1 = source + 12;
		uint destination = ctx.R2;
		Memory.Write32(destination, ctx.R3);
		Memory.Write32(destination + 4, ctx.R5);
		Memory.Write32(destination + 8, ctx.R6);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
		ctx.R2 = destination + 12;
		source = ctx.R1;
		ctx.R3 = Memory.Read32(source, 1747019809u);
		ctx.R5 = Memory.Read32(source + 4, 1747019809u);
		ctx.R7 = Memory.Read32(source + 8, 1747019809u);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
		ctx.R1 = source + 12;
		destination = ctx.R2;
		Memory.Write32(destination, ctx.R3);
		Memory.Write32(destination + 4, ctx.R5);
		Memory.Write32(destination + 8, ctx.R7);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
		ctx.R2 = destination + 12;
		ctx.R1 = Word(ctx.R4, 831533456u);
		// R0 still holds 272, so sub_8012CAC gets R0 = base + 272 and R1 = base + 144, both from
		// the same Word result.
		ctx.R0 = ctx.R1 + ctx.R0;
		addLeft = ctx.R1;
		sum = addLeft + 144u;
		ctx.N = (int)sum < 0;
		ctx.Z = sum == 0u;
		ctx.C = sum < addLeft;
		ctx.V = (int)((addLeft ^ sum) & (144u ^ sum)) < 0;
		ctx.R1 = sum;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x803AD31;
		Funcs.sub_8012CAC(ctx);
		// Try resuming execution at the next instruction in the chain
		if (IsUnwinding && !TryResumeAt(0x803AD30)) return;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	} else {
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		// Only Z is recomputed for the test against 5; N, C and V keep their values from the
		// compare with 3.
		ctx.Z = ctx.R0 - 5u == 0u;
		if (ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 4, 1);
			ctx.R6 = 0x00000094;
			// 0x94 shifted left once is 0x128 (296), which is added to the R1 kept from the mode
			// read.
			ctx.R6 <<= 1;
			addLeft = ctx.R1;
			uint addRight = ctx.R6;
			sum = addLeft + addRight;
			ctx.N = (int)sum < 0;
			ctx.Z = sum == 0u;
			ctx.C = sum < addLeft;
			ctx.V = (int)((addLeft ^ sum) & (addRight ^ sum)) < 0;
			ctx.R1 = sum;
			ctx.R0 = 0x80E7F04;
			uint source = ctx.R0;
			ctx.R2 = Memory.Read32(source, 3362834544u);
			ctx.R3 = Memory.Read32(source + 4, 3362834544u);
			ctx.R7 = Memory.Read32(source + 8, 3362834544u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
			ctx.R0 = source + 12;
			uint destination = ctx.R1;
			Memory.Write32(destination, ctx.R2);
			Memory.Write32(destination + 4, ctx.R3);
			Memory.Write32(destination + 8, ctx.R7);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
			ctx.R1 = destination + 12;
			source = ctx.R0;
			// R4 is overwritten with copied data here, so it no longer holds 0x203B3F8; the code
			// after the branches loads that address directly.
			ctx.R4 = Memory.Read32(source, 3759202320u);
			ctx.R5 = Memory.Read32(source + 4, 3759202320u);
			ctx.R6 = Memory.Read32(source + 8, 3759202320u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
			ctx.R0 = source + 12;
			destination = ctx.R1;
			Memory.Write32(destination, ctx.R4);
			Memory.Write32(destination + 4, ctx.R5);
			Memory.Write32(destination + 8, ctx.R6);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
			ctx.R1 = destination + 12;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			// Any other mode copies the same 24 bytes from 0x80E7ED4 into successive slots. R3 is
			// never advanced, so every pass reads the same source.
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
			ctx.R2 = 0;
			ctx.R3 = 0x80E7ED4;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			while (true) {
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 0, 2, 3, 2);
				// Each pass checks for due events, so the copy does not hold events past
				// NextEvent.
				if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
				ctx.R0 = Word(ctx.R4, 411637897u);
				ctx.R1 = ctx.R2 << 1;
				ctx.R1 = ctx.R1 + ctx.R2;
				// R2 times 3, shifted left by 3, is R2 times 24, the slot size. With the 0xE0
				// added below, R2 = 1 lands at base + 248.
				ctx.R1 <<= 3;
				ctx.R0 = ctx.R0 + ctx.R1;
				ctx.R0 = ctx.R0 + 0x000000e0;
				ctx.R1 = ctx.R3;
				uint source = ctx.R1;
				ctx.R5 = Memory.Read32(source, 3386952160u);
				ctx.R6 = Memory.Read32(source + 4, 3386952160u);
				ctx.R7 = Memory.Read32(source + 8, 3386952160u);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
				ctx.R1 = source + 12;
				uint destination = ctx.R0;
				Memory.Write32(destination, ctx.R5);
				Memory.Write32(destination + 4, ctx.R6);
				Memory.Write32(destination + 8, ctx.R7);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
				ctx.R0 = destination + 12;
				source = ctx.R1;
				ctx.R5 = Memory.Read32(source, 838939137u);
				ctx.R6 = Memory.Read32(source + 4, 838939137u);
				ctx.R7 = Memory.Read32(source + 8, 838939137u);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
				ctx.R1 = source + 12;
				destination = ctx.R0;
				Memory.Write32(destination, ctx.R5);
				Memory.Write32(destination + 4, ctx.R6);
				Memory.Write32(destination + 8, ctx.R7);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
				ctx.R0 = destination + 12;
				ctx.R2 = ctx.R2 + 1;
				uint counter = ctx.R2;
				uint counterResult = counter - 3u;
				ctx.N = (int)counterResult < 0;
				ctx.Z = counterResult == 0u;
				ctx.C = counter >= 3u;
				ctx.V = (int)((counter ^ 3u) & (counter ^ counterResult)) < 0;
				// The exit test is a signed greater-than-3 check after the increment. When the
				// counter becomes 3, Z is set and the loop goes on; it stops at 4. The passes
				// therefore run for R2 = 0, 1, 2 and 3, filling slots at base + 224, 248, 272 and
				// 296.
				if (!ctx.Z && ctx.N == ctx.V) break;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
		}
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x803AD71;
	// All three mode paths meet here.
	Funcs.ResetUnusedInputStruct(ctx);
	// Try resuming execution at the next instruction in the chain
	if (IsUnwinding && !TryResumeAt(0x803AD70)) return;
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
	ctx.R0 = 0x203B3F8;
	ctx.R0 = Word(ctx.R0, 553722113u);
	addLeft = ctx.R0;
	// ShowWindows receives R0 = Word result + 224, with R1 and R2 both set to 1.
	sum = addLeft + 224u;
	ctx.C = sum < addLeft;
	ctx.V = (int)((addLeft ^ sum) & (224u ^ sum)) < 0;
	ctx.R0 = sum;
	ctx.R1 = 1;
	ctx.N = false;
	ctx.Z = false;
	ctx.R2 = 1;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x803AD7F;
	Funcs.ShowWindows(ctx);
	// Try resuming execution at the next instruction in the chain
	if (IsUnwinding && !TryResumeAt(0x803AD7E)) return;
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
	uint popAddress = ctx.R13;
	ctx.R4 = Memory.Read32(popAddress, 1191200512u);
	ctx.R5 = Memory.Read32(popAddress + 4, 1191200512u);
	ctx.R6 = Memory.Read32(popAddress + 8, 1191200512u);
	ctx.R7 = Memory.Read32(popAddress + 12, 1191200512u);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 4);
	ctx.R13 = popAddress + 16;
	popAddress = ctx.R13;
	// R0 takes the popped return address, replacing any value ShowWindows left there.
	ctx.R0 = Memory.Read32(popAddress, 3019420664u);
	ctx.R13 = popAddress + 4;
	Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
	if ((ctx.R0 & ~1u) != SwitchJumpAddress) {
		// Only addresses within the 158 bytes from 0x803ACEA throw JumpError.
		if ((ctx.R0 & ~1u) - 0x803ACEAu < 158u) throw Recomp.JumpError("sub_803ACE8", 0x803AD82, ctx.R0);
		Recomp.IndirectJump(ctx, ctx.R0);
	}
			}
		}
	}
}
