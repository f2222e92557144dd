/*
 * These routines carry out ARM Thumb functions on a shared RecompContext. Registers R0–R14 and
 * flags N, Z, C, V live in ctx, memory goes through the Read, Write, Word and Halfword helpers,
 * and blocks add their cost to Scheduler.Cycles, with HandleEvents called once Cycles reaches
 * NextEvent. Each routine pushes the registers it uses onto the emulated stack at R13, leaves its
 * answer in R0, then pops a return word and returns normally only if that word matches the R14 it
 * was entered with. CanAIUseMove walks 8-byte entries and calls CanMonsterUseMove on each, and
 * both read a structure found through the word at R0 + 112. After every nested call the code
 * returns at once when IsUnwinding is set and TryResumeAt refuses the resume point.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using static LibRecomp.RecompContext;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Stores;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes R0 (kept in R5) and R1 (kept in R4). Returns 0 in R0 when EntityIsValid's low byte
        /// is 0, and 1 when R1 is 0. Otherwise it returns the zero-extended low byte of
        /// DungeonRandOutcome_2, called with R1, or with R1 doubled when AbilityIsActive(R0, 38) is
        /// nonzero.
        /// </summary>
        public static void RollSecondaryEffect(RecompContext ctx)
        {
            // Entry link with bit 0 cleared, compared at exit against the popped return word to
            // decide between a plain return and IndirectJump.
            uint temp_lr = ctx.R14 & 0xFFFFFFFEu;
        	AGBModern.Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
        	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
        	uint addr = ctx.R13;
        	// Pushes R4, R5 and R14 in ascending address order so the epilogue can pop R4 and R5
        	// from sp and sp + 4 and the return word from sp + 8.
        	uint sp = addr - 12;
        	Write32(sp, ctx.R4);
        	Write32(sp + 4, ctx.R5);
        	Write32(sp + 8, ctx.R14);
        	// Subtracts whatever SequentialSaving returns for three consecutive words at sp from
        	// the cycle count.
        	AGBModern.Scheduler.Cycles -= SequentialSaving(sp, 3);
        	ctx.R13 = addr - 12;
        	ctx.R5 = ctx.R0;
        	uint temp_r0 = ctx.R1;
        	uint temp_r1 = 0;
        	// Adding zero is a flag-setting register move, so C and V always come out false here
        	// and R4 = R1.
        	uint result = temp_r0 + temp_r1;
        	ctx.N = (int)result < 0;
        	ctx.Z = result == 0;
        	ctx.C = result < temp_r0;
        	ctx.V = (int)((temp_r0 ^ result) & (temp_r1 ^ result)) < 0;
        	ctx.R4 = result;
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        	// R14 gets the resume value with bit 0 set; the TryResumeAt check after the call uses
        	// the same value minus one.
        	ctx.R14 = 134574867;
        	Funcs.EntityIsValid(ctx);
        	// Returns without popping the frame, leaving stack cleanup to the unwinding logic.
        	if (IsUnwinding && !TryResumeAt(134574866)) return;
        	AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
        	// The left shift by 24 keeps only the low byte for the zero test, so a return of 0x100
        	// counts as zero.
        	ctx.R0 = ctx.R0 << 24;
        	temp_r0 = ctx.R0;
        	temp_r1 = 0;
        	result = temp_r0 - temp_r1;
        	ctx.Z = result == 0;
        	ctx.C = temp_r0 >= temp_r1;
        	ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ result)) < 0;
        	// Entity check failed: R0 = 0 and jump straight to the epilogue, skipping both later
        	// calls.
        	if (ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
        		result = 0;
        		ctx.N = (int)result < 0;
        		ctx.Z = result == 0;
        		ctx.R0 = result;
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label1;
        	}
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        	AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
        	temp_r0 = ctx.R4;
        	temp_r1 = 0;
        	result = temp_r0 - temp_r1;
        	ctx.Z = result == 0;
        	ctx.C = temp_r0 >= temp_r1;
        	ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ result)) < 0;
        	// R1 was zero: the result is 1 and no random roll happens.
        	if (ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
        		result = 1;
        		ctx.N = (int)result < 0;
        		ctx.Z = result == 0;
        		ctx.R0 = result;
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label1;
        	}
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        	AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
        	temp_r0 = ctx.R5;
        	temp_r1 = 0;
        	result = temp_r0 + temp_r1;
        	ctx.C = result < temp_r0;
        	ctx.V = (int)((temp_r0 ^ result) & (temp_r1 ^ result)) < 0;
        	ctx.R0 = result;
        	// AbilityIsActive is called with R0 = the first argument and R1 = 38.
        	ctx.R1 = 38;
        	ctx.N = (int)38 < 0;
        	ctx.Z = 38 == 0;
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        	ctx.R14 = 134574893;
        	Funcs.AbilityIsActive(ctx);
        	if (IsUnwinding && !TryResumeAt(134574892)) return;
        	AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
        	ctx.R0 = ctx.R0 << 24;
        	temp_r0 = ctx.R0;
        	temp_r1 = 0;
        	result = temp_r0 - temp_r1;
        	ctx.Z = result == 0;
        	ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ result)) < 0;
        	// Ability inactive: R0 = R4 unchanged, passed on to DungeonRandOutcome_2.
        	if (ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
        		temp_r0 = ctx.R4;
        		temp_r1 = 0;
        		result = temp_r0 + temp_r1;
        		ctx.N = (int)result < 0;
        		ctx.Z = result == 0;
        		ctx.C = result < temp_r0;
        		ctx.V = (int)((temp_r0 ^ result) & (temp_r1 ^ result)) < 0;
        		ctx.R0 = result;
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label0;
        	}
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
        	// Ability active: R0 = R4 shifted left once, and C takes the old bit 31. For example,
        	// R4 = 30 gives R0 = 60.
        	temp_r0 = ctx.R4 << 1;
        	ctx.N = (int)temp_r0 < 0;
        	ctx.Z = temp_r0 == 0;
        	ctx.C = (ctx.R4 & 0x80000000u) != 0;
        	ctx.R0 = temp_r0;
        	label0:
        	AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        	ctx.R14 = 134574909;
        	// Both paths reach here with the chance value in R0.
        	Funcs.DungeonRandOutcome_2(ctx);
        	if (IsUnwinding && !TryResumeAt(134574908)) return;
        	AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
        	// The pair of shifts zero-extends the low byte, so 0x1FF becomes 0xFF. This is the
        	// value returned.
        	ctx.R0 = ctx.R0 << 24;
        	temp_r0 = (ctx.R0 >> 24);
        	ctx.N = (int)temp_r0 < 0;
        	ctx.Z = temp_r0 == 0;
        	ctx.C = (ctx.R0 & 0x00800000u) != 0;
        	ctx.R0 = (temp_r0);
        	label1:
        	AGBModern.Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
        	addr = ctx.R13;
        	sp = addr;
        	ctx.R4 = Read32(sp, 0x47084708u);
        	ctx.R5 = Read32(sp + 4, 0x47084708u);
        	AGBModern.Scheduler.Cycles -= SequentialSaving(sp, 2);
        	ctx.R13 = addr + 8;
        	addr = ctx.R13;
        	sp = addr;
        	ctx.R1 = Read32(sp, 0x00000000u);
        	ctx.R13 = addr + 4;
        	uint reg = ctx.R1;
        	AGBModern.Scheduler.Cycles += JumpCycles(reg, (reg & 0x1) != 0);
        	// A matching target means the C# caller continues the flow, so the method simply ends.
        	if ((reg & 0xFFFFFFFEu) != temp_lr) {
        		// A mismatching target lying less than 0x3C above 134574858 throws JumpError. Any
        		// other target is handed to IndirectJump, and this method returns.
        		if ((reg & 0xFFFFFFFEu) - 134574858u < 0x3C) throw JumpError("RollSecondaryEffect", 134574916u, reg);
        		IndirectJump(ctx, reg);
        		return;
        	}
        }

        /// <summary>
        /// Takes R0 (kept in R7), an index in R1, and a byte in R2 (kept in R8). R4 points to entry
        /// R6 + 280 + R1 * 8, where R6 is the word at R0 + 112. Returns 1 when CanMonsterUseMove
        /// accepts this entry or one of up to three following linked entries, otherwise 0.
        /// </summary>
        public static void CanAIUseMove(RecompContext ctx)
        {
            uint temp_lr = ctx.R14 & 0xFFFFFFFEu;
        	AGBModern.Scheduler.Cycles += 2 + ROMFetch(11, 2, 4, 0, 2);
        	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
        	uint addr = ctx.R13;
        	uint sp = addr - 20;
        	Write32(sp, ctx.R4);
        	Write32(sp + 4, ctx.R5);
        	Write32(sp + 8, ctx.R6);
        	Write32(sp + 12, ctx.R7);
        	Write32(sp + 16, ctx.R14);
        	AGBModern.Scheduler.Cycles -= SequentialSaving(sp, 5);
        	ctx.R13 = addr - 20;
        	// R8 cannot be pushed directly, so it is copied through R7 and stored in its own word
        	// below the five-word frame; the epilogue pops it first.
        	ctx.R7 = ctx.R8;
        	addr = ctx.R13;
        	Write32(addr - 4, ctx.R7);
        	ctx.R13 = addr - 4;
        	ctx.R7 = ctx.R0;
        	// Shifting left then right by 24 on a uint zero-extends the low byte, so R2 = 0x1234
        	// becomes 0x34.
        	ctx.R2 = ctx.R2 << 24;
        	ctx.R2 = ctx.R2 >> 24;
        	ctx.R8 = ctx.R2;
        	ctx.R6 = Word(ctx.R7 + 112, 0x208C208Cu);
        	// For example, R1 = 2 gives 16 + 280 (140 << 1) = 296, so R4 = R6 + 296.
        	ctx.R1 = ctx.R1 << 3;
        	ctx.R0 = 140;
        	ctx.R0 = ctx.R0 << 1;
        	ctx.R1 = ctx.R1 + ctx.R0;
        	ctx.R4 = ctx.R6 + ctx.R1;
        	// The first byte of the entry holds the flags tested below. R2 = 1 stays live as the
        	// bit 0 mask for the second byte.
        	ctx.R1 = Read8(ctx.R4, 0x1C101C10);
        	ctx.R2 = 1;
        	ctx.R0 = ctx.R2;
        	ctx.R0 = ctx.R0 & ctx.R1;
        	var temp_r0 = ctx.R0;
        	var temp_r1 = 0;
        	var result_8019390 = temp_r0 - temp_r1;
        	ctx.Z = result_8019390 == 0;
        	ctx.C = temp_r0 >= temp_r1;
        	ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ result_8019390)) < 0;
        	// Bit 0 clear: the result is 0.
        	if (ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label4;
        	}
        	AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
        	ctx.R0 = 2;
        	ctx.R0 = ctx.R0 & ctx.R1;
        	var temp_r0_2 = ctx.R0;
        	var temp_r1_2 = 0;
        	var result_801939c = temp_r0_2 - temp_r1_2;
        	ctx.Z = result_801939c == 0;
        	ctx.C = temp_r0_2 >= temp_r1_2;
        	ctx.V = (int)((temp_r0_2 ^ temp_r1_2) & (temp_r0_2 ^ result_801939c)) < 0;
        	// Bit 1 set: the result is 0.
        	if (!ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label4;
        	}
        	AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
        	ctx.R0 = 32;
        	ctx.R0 = ctx.R0 & ctx.R1;
        	var temp_r0_3 = ctx.R0;
        	var temp_r1_3 = 0;
        	var result_80193a8 = temp_r0_3 - temp_r1_3;
        	ctx.Z = result_80193a8 == 0;
        	ctx.C = temp_r0_3 >= temp_r1_3;
        	ctx.V = (int)((temp_r0_3 ^ temp_r1_3) & (temp_r0_3 ^ result_80193a8)) < 0;
        	// Bit 5 set: the result is 0.
        	if (!ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label4;
        	}
        	AGBModern.Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
        	ctx.R1 = Read8(ctx.R4 + 1, 0x40084008);
        	ctx.R0 = ctx.R2;
        	ctx.R0 = ctx.R0 & ctx.R1;
        	var temp_r0_4 = ctx.R0;
        	var temp_r1_4 = 0;
        	var result_80193b6 = temp_r0_4 - temp_r1_4;
        	ctx.Z = result_80193b6 == 0;
        	ctx.C = temp_r0_4 >= temp_r1_4;
        	ctx.V = (int)((temp_r0_4 ^ temp_r1_4) & (temp_r0_4 ^ result_80193b6)) < 0;
        	// Bit 0 of the second byte clear enters the loop at label3 with R5 = 0. Set falls
        	// through to a result of 0.
        	if (ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label3;
        	}
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        	goto label4;
        	// Reached when CanMonsterUseMove returned nonzero: the result is 1.
        	label5:
        	AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
        	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
        	{
        		var temp_r0_5 = 1u;
        		ctx.N = (int)(ctx.R0 = temp_r0_5) < 0;
        		ctx.Z = temp_r0_5 == 0;
        	}
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        	goto label6;
        	label3:
        	AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
        	ctx.R5 = 0;
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        	goto label7;
        	// Loop step for the next linked entry, with an event check on this backward path.
        	label8:
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
        	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
        	ctx.R5 = ctx.R5 + 1;
        	label7:
        	AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
        	var temp_r0_6 = ctx.R5;
        	var temp_r1_6 = (int)3;
        	var result_80193de_2 = temp_r0_6 - temp_r1_6;
        	ctx.N = (int)result_80193de_2 < 0;
        	ctx.Z = result_80193de_2 == 0;
        	ctx.C = temp_r0_6 >= temp_r1_6;
        	ctx.V = (int)((temp_r0_6 ^ temp_r1_6) & (temp_r0_6 ^ result_80193de_2)) < 0;
        	// Leaves with 0 once R5 > 3 as a signed compare, so at most four entries (R5 = 0
        	// through 3) are tried.
        	if (!ctx.Z && ctx.N == ctx.V) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label4;
        	}
        	AGBModern.Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
        	// The call gets R0 = first argument, R1 = current entry address and R2 = the saved
        	// byte.
        	ctx.R0 = ctx.R7;
        	var temp_r0_7 = ctx.R4;
        	var temp_r1_7 = 0u;
        	var result_80193dc = temp_r0_7 + temp_r1_7;
        	ctx.N = (int)result_80193dc < 0;
        	ctx.Z = result_80193dc == 0;
        	ctx.C = result_80193dc < temp_r0_7;
        	ctx.V = (int)((temp_r0_7 ^ result_80193dc) & (temp_r1_7 ^ result_80193dc)) < 0;
        	ctx.R1 = result_80193dc;
        	ctx.R2 = ctx.R8;
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        	ctx.R14 = 134575011;
        	Funcs.CanMonsterUseMove(ctx);
        	if (IsUnwinding && !TryResumeAt(134575010)) return;
        	AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
        	ctx.R0 = ctx.R0 << 24;
        	var temp_r0_8 = ctx.R0;
        	var temp_r1_8 = 0;
        	var result_80193e6 = temp_r0_8 - temp_r1_8;
        	ctx.Z = result_80193e6 == 0;
        	ctx.C = temp_r0_8 >= temp_r1_8;
        	ctx.V = (int)((temp_r0_8 ^ temp_r1_8) & (temp_r0_8 ^ result_80193e6)) < 0;
        	if (!ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label5;
        	}
        	AGBModern.Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
        	// Moves to the next entry and stops with 0 at or beyond R6 + 312 (156 << 1), an
        	// unsigned compare. The region from 280 to 312 holds four 8-byte entries, so starting
        	// at index 3 (R6 + 304) stops right after one try.
        	ctx.R4 = ctx.R4 + 8;
        	ctx.R1 = 156;
        	ctx.R1 = ctx.R1 << 1;
        	ctx.R0 = ctx.R6 + ctx.R1;
        	var temp_r0_9 = ctx.R4;
        	var temp_r1_9 = ctx.R0;
        	var result_80193f6 = temp_r0_9 - temp_r1_9;
        	ctx.C = temp_r0_9 >= temp_r1_9;
        	ctx.V = (int)((temp_r0_9 ^ temp_r1_9) & (temp_r0_9 ^ result_80193f6)) < 0;
        	if (ctx.C) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label4;
        	}
        	AGBModern.Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
        	// The next entry's bit 1 marks it as linked: if set, the loop continues; if clear, the
        	// result is 0.
        	ctx.R1 = Read8(ctx.R4, 0x40084008);
        	ctx.R0 = 2;
        	ctx.R0 = ctx.R0 & ctx.R1;
        	var temp_r0_10 = ctx.R0;
        	var temp_r1_10 = 0;
        	var result_80193fe = temp_r0_10 - temp_r1_10;
        	ctx.Z = result_80193fe == 0;
        	ctx.C = temp_r0_10 >= temp_r1_10;
        	ctx.V = (int)((temp_r0_10 ^ temp_r1_10) & (temp_r0_10 ^ result_80193fe)) < 0;
        	if (!ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label8;
        	}
        	label4:
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
        	{
        		var temp_r0_11 = 0u;
        		ctx.N = (int)(ctx.R0 = temp_r0_11) < 0;
        		ctx.Z = temp_r0_11 == 0;
        	}
        	label6:
        	AGBModern.Scheduler.Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
        	addr = ctx.R13;
        	sp = addr;
        	ctx.R3 = Read32(sp, 0xBCF0BCF0u);
        	ctx.R13 = addr + 4;
        	ctx.R8 = ctx.R3;
        	addr = ctx.R13;
        	sp = addr;
        	ctx.R4 = Read32(sp, 0x47084708u);
        	ctx.R5 = Read32(sp + 4, 0x47084708u);
        	ctx.R6 = Read32(sp + 8, 0x47084708u);
        	ctx.R7 = Read32(sp + 12, 0x47084708u);
        	AGBModern.Scheduler.Cycles -= SequentialSaving(sp, 4);
        	ctx.R13 = addr + 16;
        	addr = ctx.R13;
        	sp = addr;
        	ctx.R1 = Read32(sp, 0x00000000u);
        	ctx.R13 = addr + 4;
        	uint reg = ctx.R1;
        	AGBModern.Scheduler.Cycles += JumpCycles(reg, (reg & 0x1) != 0);
        	if ((reg & 0xFFFFFFFEu) != temp_lr) {
        		// Same exit check as in RollSecondaryEffect, with a 0x80 window above 134574922.
        		if ((reg & 0xFFFFFFFEu) - 134574922u < 0x80) throw JumpError("CanAIUseMove", 134575048u, reg);
        		IndirectJump(ctx, reg);
        		return;
        	}
        }

        /// <summary>
        /// Takes R0, an entry pointer in R1 (kept in R4), and a flag byte in R2. R6 is the word at
        /// R0 + 112. Returns 1 or 0 in R0 after a chain of tests on the entry and on bytes at R6 +
        /// 188 and R6 + 312.
        /// </summary>
        public static void CanMonsterUseMove(RecompContext ctx)
        {
            uint temp_lr = ctx.R14 & 0xFFFFFFFEu;
        	AGBModern.Scheduler.Cycles += 3 + ROMFetch(4, 2, 2, 2, 1);
        	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
        	uint addr = ctx.R13;
        	uint sp = addr - 16;
        	Write32(sp, ctx.R4);
        	Write32(sp + 4, ctx.R5);
        	Write32(sp + 8, ctx.R6);
        	Write32(sp + 12, ctx.R14);
        	AGBModern.Scheduler.Cycles -= SequentialSaving(sp, 4);
        	ctx.R13 = addr - 16;
        	ctx.R4 = ctx.R1;
        	ctx.R2 = ctx.R2 << 24;
        	ctx.R2 = ctx.R2 >> 24;
        	// Loaded before R0 is overwritten, since every later R6 use needs the structure
        	// pointer.
        	ctx.R6 = Word(ctx.R0 + 112, 0x48154815u);
        	ctx.R1 = Halfword(ctx.R4 + 2, 0x42814281u);
        	ctx.R0 = 355;
        	var temp_r1 = ctx.R1;
        	var temp_r0 = ctx.R0;
        	var result_8019476 = temp_r1 - temp_r0;
        	ctx.Z = result_8019476 == 0;
        	ctx.C = temp_r1 >= temp_r0;
        	ctx.V = (int)((temp_r1 ^ temp_r0) & (temp_r1 ^ result_8019476)) < 0;
        	// A halfword at entry + 2 equal to 355 returns 1 before any flag test.
        	if (ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label2;
        	}
        	AGBModern.Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
        	ctx.R1 = Read8(ctx.R4, 0x40084008);
        	ctx.R0 = 32;
        	ctx.R0 = ctx.R0 & ctx.R1;
        	var temp_r0_2 = ctx.R0;
        	var temp_r1_2 = 0;
        	var result_801948c = temp_r0_2 - temp_r1_2;
        	ctx.Z = result_801948c == 0;
        	ctx.C = temp_r0_2 >= temp_r1_2;
        	ctx.V = (int)((temp_r0_2 ^ temp_r1_2) & (temp_r0_2 ^ result_801948c)) < 0;
        	// Bit 5 of the entry's first byte set: the result is 0.
        	if (!ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label3;
        	}
        	AGBModern.Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
        	ctx.R1 = Read8(ctx.R4 + 1, 0x40084008);
        	ctx.R0 = 1;
        	ctx.R0 = ctx.R0 & ctx.R1;
        	var temp_r0_3 = ctx.R0;
        	var temp_r1_3 = 0;
        	var result_801949a = temp_r0_3 - temp_r1_3;
        	ctx.Z = result_801949a == 0;
        	ctx.C = temp_r0_3 >= temp_r1_3;
        	ctx.V = (int)((temp_r0_3 ^ temp_r1_3) & (temp_r0_3 ^ result_801949a)) < 0;
        	// Bit 0 of the entry's second byte set: the result is 0.
        	if (!ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label3;
        	}
        	AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
        	var temp_r0_4 = ctx.R2;
        	var temp_r1_4 = 0;
        	var result_80194a2 = temp_r0_4 - temp_r1_4;
        	ctx.Z = result_80194a2 == 0;
        	ctx.C = temp_r0_4 >= temp_r1_4;
        	ctx.V = (int)((temp_r0_4 ^ temp_r1_4) & (temp_r0_4 ^ result_80194a2)) < 0;
        	// R2 was zero-extended on entry, so only its low byte matters. Zero returns 1.
        	if (ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label2;
        	}
        	AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
        	ctx.R0 = Read8(ctx.R4 + 4, 0xD020D020u);
        	var temp_r0_5 = ctx.R0;
        	var temp_r1_5 = 0;
        	var result_80194aa = temp_r0_5 - temp_r1_5;
        	ctx.Z = result_80194aa == 0;
        	ctx.C = temp_r0_5 >= temp_r1_5;
        	ctx.V = (int)((temp_r0_5 ^ temp_r1_5) & (temp_r0_5 ^ result_80194aa)) < 0;
        	// A zero byte at entry + 4 returns 0.
        	if (ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label3;
        	}
        	AGBModern.Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
        	ctx.R0 = ctx.R6;
        	// R5 keeps the address R6 + 188 so the byte can be read again at label1 after R0 is
        	// replaced by MoveIgnoresTaunted's result.
        	ctx.R0 = ctx.R0 + 188;
        	ctx.R1 = Read8(ctx.R0, 0x29052905u);
        	ctx.R5 = ctx.R0;
        	var temp_r0_6 = ctx.R1 - 5;
        	ctx.Z = temp_r0_6 == 0;
        	// Any value other than 5 skips the MoveIgnoresTaunted test.
        	if (!ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label1;
        	}
        	AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
        	var temp_r0_7 = ctx.R4;
        	var temp_r1_7 = 0u;
        	var result_80194d0_2 = temp_r0_7 + temp_r1_7;
        	ctx.N = (int)result_80194d0_2 < 0;
        	ctx.Z = result_80194d0_2 == 0;
        	ctx.C = result_80194d0_2 < temp_r0_7;
        	ctx.V = (int)((temp_r0_7 ^ result_80194d0_2) & (temp_r1_7 ^ result_80194d0_2)) < 0;
        	ctx.R0 = result_80194d0_2;
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        	ctx.R14 = 134575119;
        	Funcs.MoveIgnoresTaunted(ctx);
        	if (IsUnwinding && !TryResumeAt(134575118)) return;
        	AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
        	ctx.R0 = ctx.R0 << 24;
        	var temp_r0_8 = ctx.R0;
        	var temp_r1_8 = 0;
        	var result_80194da = temp_r0_8 - temp_r1_8;
        	ctx.Z = result_80194da == 0;
        	ctx.C = temp_r0_8 >= temp_r1_8;
        	ctx.V = (int)((temp_r0_8 ^ temp_r1_8) & (temp_r0_8 ^ result_80194da)) < 0;
        	// With the byte equal to 5, a zero low byte from MoveIgnoresTaunted(entry) returns 0.
        	// A nonzero one continues to label1.
        	if (ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label3;
        	}
        	label1:
        	AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
        	ctx.R0 = Read8(ctx.R5, 0xD113D113u);
        	var temp_r0_9 = ctx.R0 - 6;
        	ctx.Z = temp_r0_9 == 0;
        	ctx.C = (uint)(ctx.R0) >= (uint)(6);
        	ctx.V = (int)((ctx.R0 ^ 6) & (ctx.R0 ^ temp_r0_9)) < 0;
        	// When the byte at R6 + 188 is not 6, the result is 1.
        	if (!ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label2;
        	}
        	AGBModern.Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
        	ctx.R1 = Halfword(ctx.R4 + 2, 0x00400040u);
        	// The halfword at entry + 2 is compared with 176 << 1 = 352.
        	ctx.R0 = 176;
        	ctx.R0 = ctx.R0 << 1;
        	var temp_r1_10 = ctx.R1;
        	var temp_r0_10 = ctx.R0;
        	var result_80194f0 = temp_r1_10 - temp_r0_10;
        	ctx.Z = result_80194f0 == 0;
        	if (!ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label4;
        	}
        	AGBModern.Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
        	// For 352, the flag byte is taken from R6 + 312 instead of from the entry.
        	ctx.R1 = 156;
        	ctx.R1 = ctx.R1 << 1;
        	ctx.R0 = ctx.R6 + ctx.R1;
        	ctx.R1 = Read8(ctx.R0, 0x00000000u);
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        	goto label6;
        	label4:
        	AGBModern.Scheduler.Cycles += 1 + ROMFetch(0, 0, 0, 0, 1);
        	// For any other value, the entry's own first byte is used.
        	ctx.R1 = Read8(ctx.R4, 0x40084008);
        	label6:
        	AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
        	// Bit 4 (16) of the chosen byte set gives 1. Clear falls into label3 and gives 0.
        	ctx.R0 = 16;
        	ctx.R0 = ctx.R0 & ctx.R1;
        	var temp_r0_11 = ctx.R0;
        	var temp_r1_11 = 0;
        	var result_8019506 = temp_r0_11 - temp_r1_11;
        	ctx.Z = result_8019506 == 0;
        	ctx.C = temp_r0_11 >= temp_r1_11;
        	ctx.V = (int)((temp_r0_11 ^ temp_r1_11) & (temp_r0_11 ^ result_8019506)) < 0;
        	if (!ctx.Z) {
        		AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        		goto label2;
        	}
        	label3:
        	AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
        	{
        		var temp_r0_12 = 0u;
        		ctx.N = (int)(ctx.R0 = temp_r0_12) < 0;
        		ctx.Z = temp_r0_12 == 0;
        	}
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        	goto label7;
        	label2:
        	AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
        	{
        		var temp_r0_13 = 1u;
        		ctx.N = (int)(ctx.R0 = temp_r0_13) < 0;
        		ctx.Z = temp_r0_13 == 0;
        	}
        	label7:
        	AGBModern.Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
        	addr = ctx.R13;
        	sp = addr;
        	ctx.R4 = Read32(sp, 0x47084708u);
        	ctx.R5 = Read32(sp + 4, 0x47084708u);
        	ctx.R6 = Read32(sp + 8, 0x47084708u);
        	AGBModern.Scheduler.Cycles -= SequentialSaving(sp, 3);
        	ctx.R13 = addr + 12;
        	addr = ctx.R13;
        	sp = addr;
        	ctx.R1 = Read32(sp, 0x00000000u);
        	ctx.R13 = addr + 4;
        	uint reg = ctx.R1;
        	AGBModern.Scheduler.Cycles += JumpCycles(reg, (reg & 0x1) != 0);
        	if ((reg & 0xFFFFFFFEu) != temp_lr) {
        		// Same exit check, with a 0x7C window above 134575054.
        		if ((reg & 0xFFFFFFFEu) - 134575054u < 0x7C) throw JumpError("CanMonsterUseMove", 134575176u, reg);
        		IndirectJump(ctx, reg);
        		return;
        	}
        }
    }
}
