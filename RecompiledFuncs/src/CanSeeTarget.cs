/*
 * Three routines work on the emulated CPU state in RecompContext. Each decides whether the entity
 * in R0 can see or target the entity in R1, and returns 0 or a one-byte result in R0. Each one
 * pushes R4, R5 and R14 on the emulated stack, charges instruction costs to Scheduler.Cycles and
 * runs EntityIsValid on both entities before it reads fields of the second one. CanSeeTarget and
 * CanTargetEntity add tests on a word at each entity's start, on CanSeeInvisibleMonsters and on
 * bytes reached through the pointer at offset 112, then pass the positions at offset 4 to a sight
 * test; sub_8045A70 skips those extra tests. After every call, an unwinding check can end the
 * method early. The epilogue returns normally only when the popped return address equals the entry
 * R14.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void CanSeeTarget(RecompContext ctx) {
	// Keeps the caller's return address with bit 0 cleared, so the epilogue can tell whether the
	// address popped from the stack leads back to the caller.
	uint r14 = ctx.R14 & 4294967294;
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
	// Pending scheduler events run before the body once the cycle count reaches the next event
	// time.
	if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
	uint sp = ctx.R13;
	// Pushes R4, R5 and R14 as 12 bytes, lowest address first, so the epilogue pops R4 and R5 from
	// sp and sp+4 and the return address from sp+8.
	uint sp8 = sp - 12;
	Memory.Write32(sp8, ctx.R4);
	Memory.Write32(sp8 + 4, ctx.R5);
	Memory.Write32(sp8 + 8, ctx.R14);
	// The three stores are consecutive words, so the discount that CPUTiming.SequentialSaving
	// computes for them is taken back off the cycle count.
	Scheduler.Cycles -= CPUTiming.SequentialSaving(sp8, 3);
	ctx.R13 = sp - 12;
	// R5 keeps the first entity and R4 the second for the whole method, because the callees may
	// overwrite R0 and R1.
	ctx.R5 = ctx.R0;
	uint reg_r1 = ctx.R1;
	uint reg_r0_1 = 0;
	// Adding zero copies R1 into R4 and sets the flags like a flag-setting move; with a zero
	// operand, C and V always come out false.
	uint reg_r0 = reg_r1 + reg_r0_1;
	ctx.N = (int)(reg_r0) < (int)(0);
	ctx.Z = reg_r0 == 0;
	ctx.C = reg_r0 < reg_r1;
	ctx.V = (int)((reg_r1 ^ reg_r0) & (reg_r0_1 ^ reg_r0)) < 0;
	ctx.R4 = reg_r0;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	// R14 gets the odd address of the instruction after the call, and the callee's epilogue
	// compares its popped return address with this value.
	ctx.R14 = 0x0804599b;
	EntityIsValid(ctx);
	// While an unwind is under way, the method keeps going only if it can resume at this call
	// site; otherwise it returns at once so the unwind reaches outer frames.
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804599a))
	{
		return;
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	// Shifting left by 24 keeps only the low byte of EntityIsValid's result, so a result such as
	// 0x100 counts as false.
	ctx.R0 = ctx.R0 << 24;
	reg_r0 = ctx.R0;
	uint reg_r0_2 = 0;
	uint reg_r0_3 = reg_r0 - reg_r0_2;
	ctx.Z = reg_r0_3 == 0;
	ctx.C = reg_r0 >= reg_r0_2;
	ctx.V = (int)((reg_r0 ^ reg_r0_2) & (reg_r0 ^ reg_r0_3)) < 0;
	// A zero byte means the first entity failed the check; control leaves the nested blocks and
	// reaches block_1, which returns 0.
	if (ctx.Z)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		uint reg_r0_5 = ctx.R4;
		uint reg_r1_1 = 0;
		uint reg_r0_4 = reg_r0_5 + reg_r1_1;
		ctx.N = (int)(reg_r0_4) < (int)(0);
		ctx.Z = reg_r0_4 == 0;
		ctx.C = reg_r0_4 < reg_r0_5;
		ctx.V = (int)((reg_r0_5 ^ reg_r0_4) & (reg_r1_1 ^ reg_r0_4)) < 0;
		ctx.R0 = reg_r0_4;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x080459a7;
		// The second entity, copied from R4 into R0, goes through the same validity test; a zero
		// low byte again ends at block_1.
		EntityIsValid(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080459a6))
		{
			return;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R0 = ctx.R0 << 24;
		reg_r0 = ctx.R0;
		uint reg_r0_6 = 0;
		uint reg_r0_7 = reg_r0 - reg_r0_6;
		ctx.Z = reg_r0_7 == 0;
		ctx.C = reg_r0 >= reg_r0_6;
		ctx.V = (int)((reg_r0 ^ reg_r0_6) & (reg_r0 ^ reg_r0_7)) < 0;
		if (ctx.Z)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		else
		{
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
			ctx.R0 = ctx.R4;
			ctx.R0 = ctx.R0 + 32;
			// Reads the byte at offset 32 of the second entity; if it is zero, the method returns
			// 0 without a sight test.
			ctx.R0 = Memory.Read8(ctx.R0, 0xd018d018);
			uint reg_r0_8 = ctx.R0;
			uint reg_r0_9 = 0;
			uint reg_r0_10 = reg_r0_8 - reg_r0_9;
			ctx.Z = reg_r0_10 == 0;
			ctx.C = reg_r0_8 >= reg_r0_9;
			ctx.V = (int)((reg_r0_8 ^ reg_r0_9) & (reg_r0_8 ^ reg_r0_10)) < 0;
			if (ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
				// Only a word equal to 1 at the second entity's start leads on to the further
				// tests. Any other value jumps straight to the sight test in block_2.
				ctx.R0 = Loads.Word(ctx.R4, 0xd117d117);
				uint reg_r0_11 = ctx.R0 - 1;
				ctx.Z = reg_r0_11 == 0;
				if (!ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto block_2;
				}
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
				// With the second entity's word at 1, the first entity's word decides the path: 1
				// leads to the CanSeeInvisibleMonsters test, and any other value goes to the byte
				// at +228 of the second entity, after this block.
				ctx.R0 = Loads.Word(ctx.R5, 0xd10dd10d);
				uint reg_r0_12 = ctx.R0 - 1;
				ctx.Z = reg_r0_12 == 0;
				if (!ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					uint reg_r0_14 = ctx.R5;
					uint reg_r1_2 = 0;
					uint reg_r0_13 = reg_r0_14 + reg_r1_2;
					ctx.N = (int)(reg_r0_13) < (int)(0);
					ctx.Z = reg_r0_13 == 0;
					ctx.C = reg_r0_13 < reg_r0_14;
					ctx.V = (int)((reg_r0_14 ^ reg_r0_13) & (reg_r1_2 ^ reg_r0_13)) < 0;
					ctx.R0 = reg_r0_13;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x080459c9;
					// Asks CanSeeInvisibleMonsters about the first entity. A nonzero low byte
					// skips the +228 byte test of the second entity and goes straight to the first
					// entity's +232 byte.
					CanSeeInvisibleMonsters(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080459c8))
					{
						return;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R0 = ctx.R0 << 24;
					reg_r0 = ctx.R0;
					ctx.Z = reg_r0 == 0;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
						// Follows the pointer at offset 112 of the second entity and reads the
						// byte at offset 228 of that record. If it equals 1, the method returns 0;
						// otherwise it goes on to the first entity's +232 byte.
						ctx.R0 = Loads.Word(ctx.R4 + 112, 0x78007800);
						ctx.R0 = ctx.R0 + 228;
						ctx.R0 = Memory.Read8(ctx.R0, 0xd007d007);
						uint reg_r0_15 = ctx.R0;
						uint reg_r0_16 = 1;
						uint reg_r0_17 = reg_r0_15 - reg_r0_16;
						ctx.Z = reg_r0_17 == 0;
						ctx.C = reg_r0_15 >= reg_r0_16;
						ctx.V = (int)((reg_r0_15 ^ reg_r0_16) & (reg_r0_15 ^ reg_r0_17)) < 0;
						if (ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto block_1;
						}
					}
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
					// Builds the address of the byte at offset 232 in the record that the first
					// entity's offset-112 pointer leads to, then jumps to the shared compare at
					// block_3.
					ctx.R0 = Loads.Word(ctx.R5 + 112, 0xe001e001);
					ctx.R0 = ctx.R0 + 232;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto block_3;
				}
				// Reached only when the first entity's word is not 1: the shared compare then
				// tests the second entity's byte at +228 of its offset-112 record.
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
				ctx.R0 = Loads.Word(ctx.R4 + 112, 0x78007800);
				ctx.R0 = ctx.R0 + 228;
				block_3:;
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
				// Shared test for both paths: a byte equal to 1 returns 0, and any other value
				// goes to the sight test. Example: if both start words are 1,
				// CanSeeInvisibleMonsters returns 1, and the +232 byte is 0, then 0 != 1 and
				// control reaches block_2.
				ctx.R0 = Memory.Read8(ctx.R0, 0xd101d101);
				uint reg_r0_18 = ctx.R0;
				uint reg_r0_19 = 1;
				uint reg_r0_20 = reg_r0_18 - reg_r0_19;
				ctx.Z = reg_r0_20 == 0;
				ctx.C = reg_r0_18 >= reg_r0_19;
				ctx.V = (int)((reg_r0_18 ^ reg_r0_19) & (reg_r0_18 ^ reg_r0_20)) < 0;
				if (!ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto block_2;
				}
			}
		}
	}
	block_1:;
	// block_1 puts 0 in R0 as the result and skips the sight test.
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	uint reg_r0_21 = 0;
	ctx.N = (int)(reg_r0_21) < (int)(0);
	ctx.Z = reg_r0_21 == 0;
	ctx.R0 = reg_r0_21;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	goto block_4;
	block_2:;
	Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
	// The sight test gets both entities' addresses plus 4, first entity in R0 and second in R1;
	// for example, 0x02000100 becomes 0x02000104.
	ctx.R0 = ctx.R5 + 4;
	uint reg_r0_23 = ctx.R4;
	uint reg_r1_3 = 4;
	uint reg_r0_22 = reg_r0_23 + reg_r1_3;
	ctx.N = (int)(reg_r0_22) < (int)(0);
	ctx.Z = reg_r0_22 == 0;
	ctx.C = reg_r0_22 < reg_r0_23;
	ctx.V = (int)((reg_r0_23 ^ reg_r0_22) & (reg_r1_3 ^ reg_r0_22)) < 0;
	ctx.R1 = reg_r0_22;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x080459f5;
	IsPositionActuallyInSight(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080459f4))
	{
		return;
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	// Zero-extends the low byte of the result, so 0x00000101 becomes 1. C takes bit 7 of that
	// byte, which is the last bit shifted out.
	ctx.R0 = ctx.R0 << 24;
	uint reg_r1_4 = ctx.R0 >> 24;
	ctx.N = (int)(reg_r1_4) < (int)(0);
	ctx.Z = reg_r1_4 == 0;
	ctx.C = (ctx.R0 & 0x00800000) != 0;
	ctx.R0 = reg_r1_4;
	block_4:;
	// Shared epilogue: the result already sits in R0 while R4 and R5 are restored from the stack.
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
	uint sp2 = ctx.R13;
	uint sp3 = sp2;
	ctx.R4 = Memory.Read32(sp3, 0x47084708);
	ctx.R5 = Memory.Read32(sp3 + 4, 0x47084708);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(sp3, 2);
	ctx.R13 = sp2 + 8;
	uint sp4 = ctx.R13;
	uint sp5 = sp4;
	// The saved return address is popped into R1 rather than PC, so R0 keeps the result.
	ctx.R1 = Memory.Read32(sp5, 0x00000000);
	ctx.R13 = sp4 + 4;
	uint targetAddr = ctx.R1;
	Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
	// A popped address equal to the entry R14 is a plain return to the caller.
	if ((targetAddr & 4294967294) != r14)
	{
		// The unsigned subtraction wraps for addresses below 0x08045992, so only targets within
		// the 108 bytes starting there are treated as jump errors.
		if ((targetAddr & 4294967294) - 0x08045992 < 108)
		{
			throw Recomp.JumpError("CanSeeTarget", 0x080459fc, targetAddr);
		}

		// Any other target is passed on to Recomp.IndirectJump.
		Recomp.IndirectJump(ctx, targetAddr);
	}
}

            /// <summary>
            /// Same structure and flag handling as CanSeeTarget: the same validity, start-word,
            /// CanSeeInvisibleMonsters and +228/+232 byte tests lead either to a 0 result or to a
            /// position test. The position test here is IsPositionInSight rather than
            /// IsPositionActuallyInSight. The call-site resume addresses differ, and the range
            /// checked before a jump error starts at 0x08045a02.
            /// </summary>
            public static void CanTargetEntity(RecompContext ctx) {
	uint r14 = ctx.R14 & 4294967294;
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
	if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
	uint sp = ctx.R13;
	uint sp8 = sp - 12;
	Memory.Write32(sp8, ctx.R4);
	Memory.Write32(sp8 + 4, ctx.R5);
	Memory.Write32(sp8 + 8, ctx.R14);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(sp8, 3);
	ctx.R13 = sp - 12;
	ctx.R5 = ctx.R0;
	uint reg_r1 = ctx.R1;
	uint reg_r0_1 = 0;
	uint reg_r0 = reg_r1 + reg_r0_1;
	ctx.N = (int)(reg_r0) < (int)(0);
	ctx.Z = reg_r0 == 0;
	ctx.C = reg_r0 < reg_r1;
	ctx.V = (int)((reg_r1 ^ reg_r0) & (reg_r0_1 ^ reg_r0)) < 0;
	ctx.R4 = reg_r0;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x08045a0b;
	EntityIsValid(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08045a0a))
	{
		return;
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = ctx.R0 << 24;
	reg_r0 = ctx.R0;
	uint reg_r0_2 = 0;
	uint reg_r0_3 = reg_r0 - reg_r0_2;
	ctx.Z = reg_r0_3 == 0;
	ctx.C = reg_r0 >= reg_r0_2;
	ctx.V = (int)((reg_r0 ^ reg_r0_2) & (reg_r0 ^ reg_r0_3)) < 0;
	if (ctx.Z)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		uint reg_r0_5 = ctx.R4;
		uint reg_r1_1 = 0;
		uint reg_r0_4 = reg_r0_5 + reg_r1_1;
		ctx.N = (int)(reg_r0_4) < (int)(0);
		ctx.Z = reg_r0_4 == 0;
		ctx.C = reg_r0_4 < reg_r0_5;
		ctx.V = (int)((reg_r0_5 ^ reg_r0_4) & (reg_r1_1 ^ reg_r0_4)) < 0;
		ctx.R0 = reg_r0_4;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x08045a17;
		EntityIsValid(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08045a16))
		{
			return;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R0 = ctx.R0 << 24;
		reg_r0 = ctx.R0;
		uint reg_r0_6 = 0;
		uint reg_r0_7 = reg_r0 - reg_r0_6;
		ctx.Z = reg_r0_7 == 0;
		ctx.C = reg_r0 >= reg_r0_6;
		ctx.V = (int)((reg_r0 ^ reg_r0_6) & (reg_r0 ^ reg_r0_7)) < 0;
		if (ctx.Z)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		else
		{
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
			ctx.R0 = ctx.R4;
			ctx.R0 = ctx.R0 + 32;
			ctx.R0 = Memory.Read8(ctx.R0, 0xd018d018);
			uint reg_r0_8 = ctx.R0;
			uint reg_r0_9 = 0;
			uint reg_r0_10 = reg_r0_8 - reg_r0_9;
			ctx.Z = reg_r0_10 == 0;
			ctx.C = reg_r0_8 >= reg_r0_9;
			ctx.V = (int)((reg_r0_8 ^ reg_r0_9) & (reg_r0_8 ^ reg_r0_10)) < 0;
			if (ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
				ctx.R0 = Loads.Word(ctx.R4, 0xd117d117);
				uint reg_r0_11 = ctx.R0 - 1;
				ctx.Z = reg_r0_11 == 0;
				if (!ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					// A start word other than 1 on the second entity goes straight to the position
					// test at block_4.
					goto block_4;
				}
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
				ctx.R0 = Loads.Word(ctx.R5, 0xd10dd10d);
				uint reg_r0_12 = ctx.R0 - 1;
				ctx.Z = reg_r0_12 == 0;
				if (!ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					uint reg_r0_14 = ctx.R5;
					uint reg_r1_2 = 0;
					uint reg_r0_13 = reg_r0_14 + reg_r1_2;
					ctx.N = (int)(reg_r0_13) < (int)(0);
					ctx.Z = reg_r0_13 == 0;
					ctx.C = reg_r0_13 < reg_r0_14;
					ctx.V = (int)((reg_r0_14 ^ reg_r0_13) & (reg_r1_2 ^ reg_r0_13)) < 0;
					ctx.R0 = reg_r0_13;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x08045a39;
					CanSeeInvisibleMonsters(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08045a38))
					{
						return;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R0 = ctx.R0 << 24;
					reg_r0 = ctx.R0;
					ctx.Z = reg_r0 == 0;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
						ctx.R0 = Loads.Word(ctx.R4 + 112, 0x78007800);
						ctx.R0 = ctx.R0 + 228;
						ctx.R0 = Memory.Read8(ctx.R0, 0xd007d007);
						uint reg_r0_15 = ctx.R0;
						uint reg_r0_16 = 1;
						uint reg_r0_17 = reg_r0_15 - reg_r0_16;
						ctx.Z = reg_r0_17 == 0;
						ctx.C = reg_r0_15 >= reg_r0_16;
						ctx.V = (int)((reg_r0_15 ^ reg_r0_16) & (reg_r0_15 ^ reg_r0_17)) < 0;
						if (ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							// The +228 byte of the second entity equal to 1 gives a 0 result at
							// block_1.
							goto block_1;
						}
					}
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
					ctx.R0 = Loads.Word(ctx.R5 + 112, 0xe001e001);
					ctx.R0 = ctx.R0 + 232;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto block_3;
				}
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
				ctx.R0 = Loads.Word(ctx.R4 + 112, 0x78007800);
				ctx.R0 = ctx.R0 + 228;
				block_3:;
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
				ctx.R0 = Memory.Read8(ctx.R0, 0xd101d101);
				uint reg_r0_18 = ctx.R0;
				uint reg_r0_19 = 1;
				uint reg_r0_20 = reg_r0_18 - reg_r0_19;
				ctx.Z = reg_r0_20 == 0;
				ctx.C = reg_r0_18 >= reg_r0_19;
				ctx.V = (int)((reg_r0_18 ^ reg_r0_19) & (reg_r0_18 ^ reg_r0_20)) < 0;
				if (!ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					// A +228 or +232 byte other than 1 reaches the position test; a byte equal to
					// 1 falls through to block_1.
					goto block_4;
				}
			}
		}
	}
	block_1:;
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	uint reg_r0_21 = 0;
	ctx.N = (int)(reg_r0_21) < (int)(0);
	ctx.Z = reg_r0_21 == 0;
	ctx.R0 = reg_r0_21;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	goto block_5;
	block_4:;
	Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
	ctx.R0 = ctx.R5 + 4;
	uint reg_r0_23 = ctx.R4;
	uint reg_r1_3 = 4;
	uint reg_r0_22 = reg_r0_23 + reg_r1_3;
	ctx.N = (int)(reg_r0_22) < (int)(0);
	ctx.Z = reg_r0_22 == 0;
	ctx.C = reg_r0_22 < reg_r0_23;
	ctx.V = (int)((reg_r0_23 ^ reg_r0_22) & (reg_r1_3 ^ reg_r0_22)) < 0;
	ctx.R1 = reg_r0_22;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x08045a65;
	// Gets the positions at offset 4 of both entities, first in R0 and second in R1; the low byte
	// of its result becomes the return value.
	IsPositionInSight(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08045a64))
	{
		return;
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	ctx.R0 = ctx.R0 << 24;
	uint reg_r1_4 = ctx.R0 >> 24;
	ctx.N = (int)(reg_r1_4) < (int)(0);
	ctx.Z = reg_r1_4 == 0;
	ctx.C = (ctx.R0 & 0x00800000) != 0;
	ctx.R0 = reg_r1_4;
	block_5:;
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
	uint sp2 = ctx.R13;
	uint sp3 = sp2;
	ctx.R4 = Memory.Read32(sp3, 0x47084708);
	ctx.R5 = Memory.Read32(sp3 + 4, 0x47084708);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(sp3, 2);
	ctx.R13 = sp2 + 8;
	uint sp4 = ctx.R13;
	uint sp5 = sp4;
	ctx.R1 = Memory.Read32(sp5, 0x00000000);
	ctx.R13 = sp4 + 4;
	uint targetAddr = ctx.R1;
	Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
	if ((targetAddr & 4294967294) != r14)
	{
		// Targets within the 108 bytes from 0x08045a02 raise a jump error; the unsigned wrap keeps
		// lower addresses out of that range.
		if ((targetAddr & 4294967294) - 0x08045a02 < 108)
		{
			throw Recomp.JumpError("CanTargetEntity", 0x08045a6c, targetAddr);
		}

		Recomp.IndirectJump(ctx, targetAddr);
	}
}

            /// <summary>
            /// A shorter variant of the same test: both entities must pass EntityIsValid and the
            /// second entity's byte at offset 32 must be nonzero, then IsPositionActuallyInSight
            /// decides the result. It has no start-word or invisibility tests; any failed check
            /// returns 0.
            /// </summary>
            public static void sub_8045A70(RecompContext ctx) {
	uint r14 = ctx.R14 & 4294967294;
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
	if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
	uint sp = ctx.R13;
	uint sp8 = sp - 12;
	Memory.Write32(sp8, ctx.R4);
	Memory.Write32(sp8 + 4, ctx.R5);
	Memory.Write32(sp8 + 8, ctx.R14);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(sp8, 3);
	ctx.R13 = sp - 12;
	ctx.R5 = ctx.R0;
	uint reg_r1 = ctx.R1;
	uint reg_r0_1 = 0;
	uint reg_r0 = reg_r1 + reg_r0_1;
	ctx.N = (int)(reg_r0) < (int)(0);
	ctx.Z = reg_r0 == 0;
	ctx.C = reg_r0 < reg_r1;
	ctx.V = (int)((reg_r1 ^ reg_r0) & (reg_r0_1 ^ reg_r0)) < 0;
	ctx.R4 = reg_r0;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x08045a7b;
	EntityIsValid(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08045a7a))
	{
		return;
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = ctx.R0 << 24;
	reg_r0 = ctx.R0;
	uint reg_r0_2 = 0;
	uint reg_r0_3 = reg_r0 - reg_r0_2;
	ctx.Z = reg_r0_3 == 0;
	ctx.C = reg_r0 >= reg_r0_2;
	ctx.V = (int)((reg_r0 ^ reg_r0_2) & (reg_r0 ^ reg_r0_3)) < 0;
	// A zero low byte from the first validity call skips every other test and reaches the zero
	// result after the nested blocks.
	if (ctx.Z)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		uint reg_r0_5 = ctx.R4;
		uint reg_r1_1 = 0;
		uint reg_r0_4 = reg_r0_5 + reg_r1_1;
		ctx.N = (int)(reg_r0_4) < (int)(0);
		ctx.Z = reg_r0_4 == 0;
		ctx.C = reg_r0_4 < reg_r0_5;
		ctx.V = (int)((reg_r0_5 ^ reg_r0_4) & (reg_r1_1 ^ reg_r0_4)) < 0;
		ctx.R0 = reg_r0_4;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x08045a87;
		EntityIsValid(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08045a86))
		{
			return;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R0 = ctx.R0 << 24;
		reg_r0 = ctx.R0;
		uint reg_r0_6 = 0;
		uint reg_r0_7 = reg_r0 - reg_r0_6;
		ctx.Z = reg_r0_7 == 0;
		ctx.C = reg_r0 >= reg_r0_6;
		ctx.V = (int)((reg_r0 ^ reg_r0_6) & (reg_r0 ^ reg_r0_7)) < 0;
		if (ctx.Z)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		else
		{
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
			ctx.R0 = ctx.R4;
			ctx.R0 = ctx.R0 + 32;
			// A zero byte at offset 32 of the second entity also ends with a 0 result.
			ctx.R0 = Memory.Read8(ctx.R0, 0xd006d006);
			uint reg_r0_8 = ctx.R0;
			uint reg_r0_9 = 0;
			uint reg_r0_14 = reg_r0_8 - reg_r0_9;
			ctx.Z = reg_r0_14 == 0;
			ctx.C = reg_r0_8 >= reg_r0_9;
			ctx.V = (int)((reg_r0_8 ^ reg_r0_9) & (reg_r0_8 ^ reg_r0_14)) < 0;
			if (ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				// Passes the first entity's address plus 4 in R0 and the second's plus 4 in R1, as
				// the other two methods do.
				ctx.R0 = ctx.R5 + 4;
				uint reg_r0_11 = ctx.R4;
				uint reg_r1_2 = 4;
				uint reg_r0_10 = reg_r0_11 + reg_r1_2;
				ctx.N = (int)(reg_r0_10) < (int)(0);
				ctx.Z = reg_r0_10 == 0;
				ctx.C = reg_r0_10 < reg_r0_11;
				ctx.V = (int)((reg_r0_11 ^ reg_r0_10) & (reg_r1_2 ^ reg_r0_10)) < 0;
				ctx.R1 = reg_r0_10;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08045a9f;
				IsPositionActuallyInSight(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08045a9e))
				{
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = ctx.R0 << 24;
				// Zero-extends the low byte of the sight result and jumps past the zero-result
				// code to the epilogue.
				reg_r1_1 = ctx.R0 >> 24;
				ctx.N = (int)(reg_r1_1) < (int)(0);
				ctx.Z = reg_r1_1 == 0;
				ctx.C = (ctx.R0 & 0x00800000) != 0;
				ctx.R0 = reg_r1_1;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto block_1;
			}
		}
	}
	// Reached only when a validity check or the offset-32 byte fails, so R0 is set to 0.
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	uint reg_r0_13 = 0;
	ctx.N = (int)(reg_r0_13) < (int)(0);
	ctx.Z = reg_r0_13 == 0;
	ctx.R0 = reg_r0_13;
	block_1:;
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
	uint sp2 = ctx.R13;
	uint sp3 = sp2;
	ctx.R4 = Memory.Read32(sp3, 0x47084708);
	ctx.R5 = Memory.Read32(sp3 + 4, 0x47084708);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(sp3, 2);
	ctx.R13 = sp2 + 8;
	uint sp4 = ctx.R13;
	uint sp5 = sp4;
	// The return address is popped into R1, keeping the result in R0 for the caller.
	ctx.R1 = Memory.Read32(sp5, 0xb500b500);
	ctx.R13 = sp4 + 4;
	uint targetAddr = ctx.R1;
	Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
	if ((targetAddr & 4294967294) != r14)
	{
		// Here the checked range is the 58 bytes from 0x08045a72; a target inside it raises a jump
		// error, and any other target that differs from the entry R14 is passed to
		// Recomp.IndirectJump.
		if ((targetAddr & 4294967294) - 0x08045a72 < 58)
		{
			throw Recomp.JumpError("sub_8045A70", 0x08045aaa, targetAddr);
		}

		Recomp.IndirectJump(ctx, targetAddr);
	}
}
        }
    }
}
