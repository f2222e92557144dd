/*
 * Two routines scan a table of 16 entries, each 0x1C4 bytes long, whose base pointer is read from
 * a fixed address. Each returns in R0 the index of the first entry that passes a set of tests, or
 * 0xFFFFFFFF if none does. R0 holds a bit mask, and R1 and R2 point to pairs of words used as
 * bounds. An entry is skipped when its signed halfword at +6 is -1 or its word at +0x11C shares no
 * bit with the mask. It is also skipped when its coordinate words fail strict signed comparisons
 * against the bounds. Cycles are charged per block, and HandleEvents runs whenever Cycles reaches
 * NextEvent, both on entry and at the top of every pass.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// R0 is the mask, R1 points to the words that the entry's +0x12C and +0x130 words must
            /// exceed, and R2 points to the words that its +0x124 and +0x128 words must stay below.
            /// </summary>
            public static void sub_80AC4C8(RecompContext ctx)
            {
	            // The low bit of the link register marks Thumb state, so it is cleared before the
	            // return target is compared at the end.
	            uint ra = ctx.R14 & ~1u;
	Cycles += 2 + CPUTiming.ROMFetch(7, 2, 2, 1, 1);
	if (Cycles >= NextEvent)
	{
		HandleEvents(ctx);
	}

	uint _sp = ctx.R13;
	uint _addr1 = _sp - 20;
	// Pushes R4–R7 and LR as one block and refunds the sequential-access saving, because the five
	// stores hit consecutive addresses.
	Write32(_addr1, ctx.R4); Write32(_addr1 + 4, ctx.R5); Write32(_addr1 + 8, ctx.R6); Write32(_addr1 + 12, ctx.R7); Write32(_addr1 + 16, ctx.R14); Cycles -= CPUTiming.SequentialSaving(_addr1, 5);
	ctx.R13 = _sp - 20;
	ctx.R7 = ctx.R0;
	ctx.R4 = ctx.R1;
	// R3 walks the table: it starts at the base pointer stored at this fixed address and advances
	// by one entry per pass.
	ctx.R0 = (uint)50338696;
	ctx.R3 = Word(ctx.R0, 0x20012001);
	ctx.R5 = (uint)(0x0);
	ctx.R0 = (uint)(0x1);
	// R12 becomes 0xFFFFFFFF, so it equals a halfword of -1 once sign-extended.
	ctx.R0 = (uint)(0x0-ctx.R0);
	ctx.R12 = ctx.R0;
	ctx.R6 = (uint)(0x80);
	// R6 = 0x80 << 9 = 0x10000, the next index kept in the upper 16 bits; R5 holds the current
	// index, starting at 0.
	ctx.R6 = ctx.R6 << (int)(0x09);
	while (true)
	{
	Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
	if (Cycles >= NextEvent)
	{
		HandleEvents(ctx);
	}

	ctx.R1 = (uint)(0x6);
	// The halfword is sign-extended, so a stored 0xFFFF matches R12 and marks the entry as
	// skipped.
	ctx.R0 = SignedHalfword(ctx.R3 + ctx.R1, 0xD026D026);
	uint _v1 = (uint)(ctx.R0-ctx.R12);
	ctx.Z = _v1 == 0;
	if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else
	{
		Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
		ctx.R1 = (uint)(0x8E);
		ctx.R1 = ctx.R1 << (int)(0x01);
		ctx.R0 = (uint)(ctx.R3 + ctx.R1);
		ctx.R0 = Word(ctx.R0, 0x28002800);
		// An entry whose word at +0x11C has no bit in common with the mask is skipped.
		ctx.R0 = ctx.R0 & ctx.R7;
		uint _v2 = ctx.R0;
		ctx.Z = _v2 == 0;
		if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else
		{
			Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
			ctx.R1 = (uint)(ctx.R1 + 8);
			ctx.R0 = (uint)(ctx.R3 + ctx.R1);
			ctx.R1 = Word(ctx.R0, 0x42814281);
			ctx.R0 = Word(ctx.R2, 0xDA19DA19);
			uint _v3 = ctx.R1;
			uint _v4 = ctx.R0;
			uint _v5 = (uint)(_v3-_v4);
			ctx.N = ((int)(_v5) < 0);
			// N and V are set as a signed subtraction would set them, so N == V means the entry
			// word is greater than or equal to R2[0], and the entry is rejected.
			ctx.V = (((_v3 ^ _v4) & (_v3 ^ _v5)) >> 31 != 0);
			if (ctx.N == ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else
			{
				Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
				ctx.R1 = (uint)(0x96);
				ctx.R1 = ctx.R1 << (int)(0x01);
				ctx.R0 = (uint)(ctx.R3 + ctx.R1);
				ctx.R1 = Word(ctx.R0, 0x42814281);
				ctx.R0 = Word(ctx.R4, 0xDD12DD12);
				uint _v6 = ctx.R1;
				uint _v7 = ctx.R0;
				uint _v8 = (uint)(_v6-_v7);
				ctx.N = ((int)(_v8) < 0);
				ctx.Z = _v8 == 0;
				ctx.V = (((_v6 ^ _v7) & (_v6 ^ _v8)) >> 31 != 0);
				// Z or N != V means the +0x12C word is less than or equal to R1[0]; only a
				// strictly greater value goes on.
				if (ctx.Z || ctx.N != ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else
				{
					Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
					ctx.R1 = (uint)(0x94);
					ctx.R1 = ctx.R1 << (int)(0x01);
					ctx.R0 = (uint)(ctx.R3 + ctx.R1);
					ctx.R1 = Word(ctx.R0, 0x42814281);
					ctx.R0 = Word(ctx.R2 + 4, 0xDA0BDA0B);
					uint _v9 = ctx.R1;
					uint _v10 = ctx.R0;
					uint _v11 = (uint)(_v9-_v10);
					ctx.N = ((int)(_v11) < 0);
					ctx.V = (((_v9 ^ _v10) & (_v9 ^ _v11)) >> 31 != 0);
					if (ctx.N == ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else
					{
						Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
						ctx.R1 = (uint)(0x98);
						ctx.R1 = ctx.R1 << (int)(0x01);
						ctx.R0 = (uint)(ctx.R3 + ctx.R1);
						ctx.R1 = Word(ctx.R0, 0x42814281);
						ctx.R0 = Word(ctx.R4 + 4, 0xDD04DD04);
						uint _v12 = ctx.R1;
						uint _v13 = ctx.R0;
						uint _v14 = (uint)(_v12-_v13);
						ctx.N = ((int)(_v14) < 0);
						ctx.Z = _v14 == 0;
						ctx.V = (((_v12 ^ _v13) & (_v12 ^ _v14)) >> 31 != 0);
						if (ctx.Z || ctx.N != ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else
						{
							Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							uint _v15 = ctx.R5;
							uint _v16 = (uint)(0x0);
							uint _v17 = (uint)(_v15 + _v16);
							// Adding zero copies the index into R0 and sets the flags as the ADDS
							// move does. The break then leaves the scan with R0 as the result.
							ctx.N = ((int)(_v17) < 0); ctx.Z = _v17 == 0; ctx.C = _v17 < _v15; ctx.V = (((_v15 ^ _v17) & (_v16 ^ _v17)) >> 31 != 0);
							ctx.R0 = _v17;
							Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break;
						}
					}
				}
			}
		}
	}
	// Reached when any test fails. R5 = R6 >> 16 takes the next index: on the first pass R6 =
	// 0x10000 gives R5 = 1 and R6 becomes 0x20000.
	Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
	ctx.R0 = (uint)(ctx.R6);
	ctx.R1 = (uint)(0x80);
	ctx.R1 = ctx.R1 << (int)(0x09);
	ctx.R6 = (uint)(ctx.R6 + ctx.R1);
	ctx.R5 = (uint)((int)ctx.R0 >> (int)(0x10));
	ctx.R0 = (uint)(0xE2);
	ctx.R0 = ctx.R0 << (int)(0x01);
	// 0xE2 << 1 = 0x1C4 is the entry stride.
	ctx.R3 = (uint)(ctx.R3 + ctx.R0);
	uint _v18 = ctx.R5;
	uint _v19 = (uint)(0xF);
	uint _v20 = (uint)(_v18-_v19);
	ctx.N = ((int)(_v20) < 0);
	ctx.Z = _v20 == 0;
	ctx.V = (((_v18 ^ _v19) & (_v18 ^ _v20)) >> 31 != 0);
	// The loop stops once the index is greater than 15 (signed). After entry 15, R5 = 16, so at
	// most 16 entries are examined.
	if (!ctx.Z && ctx.N == ctx.V)
	{
		Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		ctx.R0 = (uint)(0x1);
		uint _v21 = ctx.R0;
		uint _v22 = (uint)(0x0);
		uint _v23 = (uint)(_v22-_v21);
		// 0 - 1 gives the not-found result 0xFFFFFFFF, with flags set as a NEGS would set them.
		ctx.N = ((int)(_v23) < 0); ctx.Z = _v23 == 0; ctx.C = _v22 >= _v21; ctx.V = (((_v22 ^ _v21) & (_v22 ^ _v23)) >> 31 != 0);
		ctx.R0 = _v23;
		break;
	}
	Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
	uint _sp3 = (uint)(ctx.R13);
	uint _addr4 = _sp3;
	// Restores R4–R7 in the order they were pushed, leaving the saved LR as the next stack word.
	ctx.R4 = (uint) Read32(_addr4, 0x47084708);
	ctx.R5 = (uint) Read32(_addr4 + 4, 0x47084708);
	ctx.R6 = (uint) Read32(_addr4 + 8, 0x47084708);
	ctx.R7 = (uint) Read32(_addr4 + 12, 0x47084708);
	Cycles -= CPUTiming.SequentialSaving(_addr4, 4);
	ctx.R13 = _sp3 + 16;
	uint _sp5 = (uint)(ctx.R13);
	uint _addr6 = _sp5;
	// The saved return address is popped into R1, so R1 is not preserved for the caller.
	ctx.R1 = (uint) Read32(_addr6, 0u);
	ctx.R13 = _sp5 + 4;
	uint _jp = ctx.R1;
	Cycles += CPUTiming.JumpCycles(_jp, (_jp & 1) != 0);
	// Returning to ra simply ends the method. A target inside this routine's own code range throws
	// JumpError, and any other target goes through IndirectJump.
	if ((_jp & ~1u) != ra)
		if ((_jp & ~1u) - 0x080ac4cau < 0x88u)
			throw JumpError("sub_80AC4C8", 0x080ac550, _jp);
		else
			IndirectJump(ctx, _jp);
            }

            /// <summary>
            /// Same scan, but the test point is the sum of two entry words per axis. R2 points to
            /// the upper bounds and R1 to the lower bounds, and both comparisons on each axis are
            /// strict.
            /// </summary>
            public static void sub_80AC554(RecompContext ctx)
            {
	            uint ra = ctx.R14 & ~1u;
	Cycles += 2 + CPUTiming.ROMFetch(11, 3, 3, 1, 1);
	if (Cycles >= NextEvent)
	{
		HandleEvents(ctx);
	}

	uint _sp = ctx.R13;
	uint _addr1 = _sp - 20;
	// High registers cannot be pushed directly, so R8–R10 are copied into R5–R7 and pushed as a
	// second block below R4–R7 and LR.
	Write32(_addr1, ctx.R4); Write32(_addr1 + 4, ctx.R5); Write32(_addr1 + 8, ctx.R6); Write32(_addr1 + 12, ctx.R7); Write32(_addr1 + 16, ctx.R14); Cycles -= CPUTiming.SequentialSaving(_addr1, 5);
	ctx.R13 = _sp - 20;
	ctx.R7 = ctx.R10;
	ctx.R6 = ctx.R9;
	ctx.R5 = ctx.R8;
	uint _sp0 = ctx.R13;
	uint _addr0 = _sp0 - 12;
	Write32(_addr0, ctx.R5); Write32(_addr0 + 4, ctx.R6); Write32(_addr0 + 8, ctx.R7); Cycles -= CPUTiming.SequentialSaving(_addr0, 3);
	ctx.R13 = _sp0 - 12;
	// The arguments move to R8 (mask), R10 (lower bounds) and R4 (upper bounds) because R0–R3
	// serve as temporaries in the loop.
	ctx.R8 = ctx.R0;
	ctx.R10 = ctx.R1;
	ctx.R4 = ctx.R2;
	ctx.R0 = (uint)50338696;
	ctx.R0 = Word(ctx.R0, 0x26002600);
	// R12 is the table cursor, R9 is 0xFFFFFFFF for the empty-slot test, R6 is the index and R7 is
	// the next index shifted left by 16.
	ctx.R12 = ctx.R0;
	ctx.R6 = (uint)(0x0);
	ctx.R0 = (uint)(0x1);
	ctx.R0 = (uint)(0x0-ctx.R0);
	ctx.R9 = ctx.R0;
	ctx.R7 = (uint)(0x80);
	ctx.R7 = ctx.R7 << (int)(0x09);
	while (true)
	{
	Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
	if (Cycles >= NextEvent)
	{
		HandleEvents(ctx);
	}

	ctx.R1 = (uint)(ctx.R12);
	ctx.R2 = (uint)(0x6);
	ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 0xD025D025);
	uint _v1 = (uint)(ctx.R0-ctx.R9);
	ctx.Z = _v1 == 0;
	if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else
	{
		Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
		ctx.R0 = (uint)(0x8E);
		ctx.R0 = ctx.R0 << (int)(0x01);
		ctx.R0 = (uint)(ctx.R0 + ctx.R12);
		ctx.R0 = Word(ctx.R0, 0x40284028);
		ctx.R5 = (uint)(ctx.R8);
		ctx.R0 = ctx.R0 & ctx.R5;
		uint _v2 = ctx.R0;
		ctx.Z = _v2 == 0;
		if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else
		{
			Cycles += 5 + CPUTiming.ROMFetch(7, 0, 4, 1, 4);
			ctx.R0 = (uint)(0x92);
			ctx.R0 = ctx.R0 << (int)(0x01);
			ctx.R0 = (uint)(ctx.R0 + ctx.R12);
			ctx.R1 = Word(ctx.R0, 0x69686968);
			ctx.R5 = (uint)(ctx.R12);
			ctx.R0 = Word(ctx.R5 + (uint)(0x14), 0x20942094);
			// R2 = word at +0x124 plus word at +0x14; for example, 10 + 5 gives 15, which must lie
			// strictly between R10[0] and R4[0].
			ctx.R2 = (uint)(ctx.R1 + ctx.R0);
			ctx.R0 = (uint)(0x94);
			ctx.R0 = ctx.R0 << (int)(0x01);
			ctx.R0 = (uint)(ctx.R0 + ctx.R12);
			ctx.R1 = Word(ctx.R0, 0x180B180B);
			ctx.R0 = Word(ctx.R5 + (uint)(0x18), 0x68206820);
			// R3 = word at +0x128 plus word at +0x18, checked against R10[4] and R4[4] in the same
			// way.
			ctx.R3 = (uint)(ctx.R1 + ctx.R0);
			ctx.R0 = Word(ctx.R4, 0xDA0DDA0D);
			uint _v3 = ctx.R2;
			uint _v4 = ctx.R0;
			uint _v5 = (uint)(_v3-_v4);
			ctx.N = ((int)(_v5) < 0);
			ctx.V = (((_v3 ^ _v4) & (_v3 ^ _v5)) >> 31 != 0);
			// Proceeds only when R2 < R4[0] (signed); the next test needs R2 > R10[0].
			if (ctx.N == ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else
			{
				Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
				ctx.R1 = (uint)(ctx.R10);
				ctx.R0 = Word(ctx.R1, 0xDD09DD09);
				uint _v6 = ctx.R2;
				uint _v7 = ctx.R0;
				uint _v8 = (uint)(_v6-_v7);
				ctx.N = ((int)(_v8) < 0);
				ctx.Z = _v8 == 0;
				ctx.V = (((_v6 ^ _v7) & (_v6 ^ _v8)) >> 31 != 0);
				if (ctx.Z || ctx.N != ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else
				{
					Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
					ctx.R0 = Word(ctx.R4 + 4, 0xDA06DA06);
					uint _v9 = ctx.R3;
					uint _v10 = ctx.R0;
					uint _v11 = (uint)(_v9-_v10);
					ctx.N = ((int)(_v11) < 0);
					ctx.V = (((_v9 ^ _v10) & (_v9 ^ _v11)) >> 31 != 0);
					if (ctx.N == ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else
					{
						Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
						ctx.R0 = Word(ctx.R1 + 4, 0xDD03DD03);
						uint _v12 = ctx.R3;
						uint _v13 = ctx.R0;
						uint _v14 = (uint)(_v12-_v13);
						ctx.N = ((int)(_v14) < 0);
						ctx.Z = _v14 == 0;
						ctx.V = (((_v12 ^ _v13) & (_v12 ^ _v14)) >> 31 != 0);
						// The last test needs R3 > R10[4]; passing it returns the index in R6.
						if (ctx.Z || ctx.N != ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else
						{
							Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							uint _v15 = ctx.R6;
							uint _v16 = (uint)(0x0);
							uint _v17 = (uint)(_v15 + _v16);
							ctx.N = ((int)(_v17) < 0); ctx.Z = _v17 == 0; ctx.C = _v17 < _v15; ctx.V = (((_v15 ^ _v17) & (_v16 ^ _v17)) >> 31 != 0);
							ctx.R0 = _v17;
							Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break;
						}
					}
				}
			}
		}
	}
	Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
	ctx.R0 = (uint)(ctx.R7);
	ctx.R2 = (uint)(0x80);
	ctx.R2 = ctx.R2 << (int)(0x09);
	ctx.R7 = (uint)(ctx.R7 + ctx.R2);
	// Same index step as the first routine: R6 takes R7 >> 16, and R7 grows by 0x10000.
	ctx.R6 = (uint)((int)ctx.R0 >> (int)(0x10));
	ctx.R5 = (uint)(0xE2);
	ctx.R5 = ctx.R5 << (int)(0x01);
	ctx.R12 = (uint)(ctx.R12 + ctx.R5);
	uint _v18 = ctx.R6;
	uint _v19 = (uint)(0xF);
	uint _v20 = (uint)(_v18-_v19);
	ctx.N = ((int)(_v20) < 0);
	ctx.Z = _v20 == 0;
	ctx.V = (((_v18 ^ _v19) & (_v18 ^ _v20)) >> 31 != 0);
	// Ends with 0xFFFFFFFF once the index passes 15.
	if (!ctx.Z && ctx.N == ctx.V)
	{
		Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		ctx.R0 = (uint)(0x1);
		uint _v21 = ctx.R0;
		uint _v22 = (uint)(0x0);
		uint _v23 = (uint)(_v22-_v21);
		ctx.N = ((int)(_v23) < 0); ctx.Z = _v23 == 0; ctx.C = _v22 >= _v21; ctx.V = (((_v22 ^ _v21) & (_v22 ^ _v23)) >> 31 != 0);
		ctx.R0 = _v23;
		break;
	}
	Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
	uint _sp3 = (uint)(ctx.R13);
	uint _addr4 = _sp3;
	// The three saved high-register values come back through R3–R5 and are moved into R8–R10
	// before R4–R7 are restored. The order must mirror the two pushes.
	ctx.R3 = (uint) Read32(_addr4, 0x46A146A1);
	ctx.R4 = (uint) Read32(_addr4 + 4, 0x46A146A1);
	ctx.R5 = (uint) Read32(_addr4 + 8, 0x46A146A1);
	Cycles -= CPUTiming.SequentialSaving(_addr4, 3);
	ctx.R13 = _sp3 + 12;
	ctx.R8 = (uint)(ctx.R3);
	ctx.R9 = (uint)(ctx.R4);
	ctx.R10 = (uint)(ctx.R5);
	uint _sp5 = (uint)(ctx.R13);
	uint _addr6 = _sp5;
	ctx.R4 = (uint) Read32(_addr6, 0x47084708);
	ctx.R5 = (uint) Read32(_addr6 + 4, 0x47084708);
	ctx.R6 = (uint) Read32(_addr6 + 8, 0x47084708);
	ctx.R7 = (uint) Read32(_addr6 + 12, 0x47084708);
	Cycles -= CPUTiming.SequentialSaving(_addr6, 4);
	ctx.R13 = _sp5 + 16;
	uint _sp7 = (uint)(ctx.R13);
	uint _addr8 = _sp7;
	ctx.R1 = (uint) Read32(_addr8, 0u);
	ctx.R13 = _sp7 + 4;
	uint _jp = ctx.R1;
	Cycles += CPUTiming.JumpCycles(_jp, (_jp & 1) != 0);
	// A target inside this routine's range throws JumpError; others go through IndirectJump.
	if ((_jp & ~1u) != ra)
		if ((_jp & ~1u) - 0x080ac556u < 0x9Cu)
			throw JumpError("sub_80AC554", 0x080ac5f0, _jp);
		else
			IndirectJump(ctx, _jp);
            }
        }
    }
}
