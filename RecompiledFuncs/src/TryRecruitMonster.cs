/*
 * Runs, against a register context that models an ARM CPU, a routine that takes two pointers in R0
 * and R1 and leaves 1 or 0 in R0. The path is a chain of gates: a halfword read through the
 * pointer stored at 0x0203B418 picks which flag or helper must agree, and then come a byte flag,
 * an ID-dependent HasRecruitedMon test, IsMonsterRecruitable, a one-step distance limit, two byte
 * exclusions and CanSeeTarget. After these, a DungeonRandInt(1000) roll must fall below a rate
 * built from GetRecruitRate plus two table bonuses. A passing roll still needs a zero run at
 * 0x0202EE70 as wide as the GetBodySize result and a non-valid entry among four pointers at offset
 * 0x1357C; otherwise nullsub_96 runs. Every failing gate jumps to one shared exit that stores 0,
 * and success skips that store with R0 = 1. Cycles are charged block by block, and pending events
 * are handled at entry and on each loop back-edge.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using uint32_t = System.UInt32;
using int32_t = System.Int32;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes its arguments in R0 and R1 and returns its result in R0. It saves R4–R7,
            /// R8–R10 and R14 on the stack at R13 and restores them on the normal exit path, so the
            /// caller sees those registers and R13 unchanged whenever the method reaches its
            /// epilogue.
            /// </summary>
            public static void TryRecruitMonster(RecompContext ctx)
            {
	// The caller's return address with its low bit (the Thumb state bit) cleared; the exit
	// compares the popped return address against this to decide whether a plain return is enough.
	uint32_t lr = ctx.R14 & ~1u;
	// Charges the entry cost, then lets the scheduler run any event that came due before the
	// routine's body touches memory.
	Cycles += 3 + ROMFetch(6, 2, 6, 0, 3);
	if (Cycles >= NextEvent)
	{
		HandleEvents(ctx);
	}
	// Builds the first push frame 20 bytes below the stack pointer: R4, R5, R6, R7 and the return
	// address, lowest address first, which the second pop at the exit reads back in the same
	// order.
	uint32_t _0x08097ce4_local1;
	_0x08097ce4_local1 = ctx.R13;
	_0x08097ce4_local1 -= 20;
	Write32(_0x08097ce4_local1, ctx.R4);
	Write32(_0x08097ce4_local1+4, ctx.R5);
	Write32(_0x08097ce4_local1+8, ctx.R6);
	Write32(_0x08097ce4_local1+12, ctx.R7);
	Write32(_0x08097ce4_local1+16, ctx.R14);
	// Subtracts the saving that SequentialSaving reports for the five back-to-back stores, so a
	// multi-word push is cheaper than five separate writes.
	Cycles -= SequentialSaving(_0x08097ce4_local1, 5);
	ctx.R13 -= 20;
	// R8–R10 are copied into R5–R7 and pushed as a second, 12-byte frame below the first; the
	// epilogue pops this frame first into R3–R5 and moves them back to R8–R10.
	ctx.R7 = ctx.R10;
	ctx.R6 = ctx.R9;
	ctx.R5 = ctx.R8;
	uint32_t _0x08097cee_local2;
	_0x08097cee_local2 = ctx.R13;
	_0x08097cee_local2 -= 12;
	Write32(_0x08097cee_local2, ctx.R5);
	Write32(_0x08097cee_local2+4, ctx.R6);
	Write32(_0x08097cee_local2+8, ctx.R7);
	Cycles -= SequentialSaving(_0x08097cee_local2, 3);
	ctx.R13 -= 12;
	// The two arguments move into R6 and R8 because R0 and R1 are overwritten by every helper
	// call's arguments and results; R6 and R8 keep them for the distance, visibility, item and
	// nullsub_96 steps.
	ctx.R6 = ctx.R0;
	ctx.R8 = ctx.R1;
	// R10 keeps the word at offset 112 of the first argument; it is read again only at the rate
	// step, for the byte at its offset 9.
	ctx.R0 = Loads.Word(ctx.R6 + 112, 1863085836u);
	ctx.R10 = ctx.R0;
	// R4 keeps the word at offset 112 of the second argument; the halfwords at its offsets 2 and 4
	// and the bytes at offsets 64 and 164 feed the later checks, until R4 is reused as a counter
	// after the rate step.
	ctx.R4 = Loads.Word(ctx.R1 + 112, 1112097353u);
	// Computes 0 - 1, so R9 becomes 0xFFFFFFFF (-1); it stays -1 unless the free-run search finds
	// a start index, and the check after that search treats -1 as failure.
	ctx.R1 = 1;
	uint32_t _0x08097d02_local0;
	uint32_t _0x08097d02_local1;
	uint32_t _0x08097d02_local2;
	_0x08097d02_local0 = ctx.R1;
	_0x08097d02_local1 = 0;
	_0x08097d02_local2 = _0x08097d02_local1 - _0x08097d02_local0;
	ctx.C = _0x08097d02_local1 >= _0x08097d02_local0;
	ctx.V = ((_0x08097d02_local1 ^ _0x08097d02_local0) & (_0x08097d02_local1 ^ _0x08097d02_local2)) >> 31 != 0;
	ctx.R1 = _0x08097d02_local2;
	ctx.R9 = ctx.R1;
	uint32_t _0x08097d0a_local1;
	_0x08097d0a_local1 = 4;
	ctx.N = (_0x08097d0a_local1 >> 31) != 0;
	ctx.Z = _0x08097d0a_local1 == 0;
	ctx.R2 = _0x08097d0a_local1;
	// Passes the signed halfword at offset 4 of the R4 record to GetBodySize.
	ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4196792869u);
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	// The return address is set with its low bit on, and the matching even address is what
	// TryResumeAt is given if the call unwinds; the same pattern repeats before every helper call.
	ctx.R14 = 0x0806F683;
	Funcs.GetBodySize(ctx);
	// If unwinding is in progress and TryResumeAt does not accept the point just after this call,
	// the method returns at once without running its epilogue, so the saved registers stay on the
	// stack.
	if (IsUnwinding && !TryResumeAt(0x0806F682)) return;
	Cycles += 4 + ROMFetch(8, 2, 2, 2, 2);
	// Shifting left then right by 24 keeps only the low byte of GetBodySize's result; for example
	// 0x102 becomes 2. R5 therefore holds 0–255 and later sets the width of the free-run search.
	ctx.R0 = ctx.R0 << 24;
	ctx.R5 = ctx.R0 >> 24;
	ctx.R0 = 0x0203B418;
	// R3 keeps the pointer stored at 0x0203B418 and R2 the halfword at offset 0x3A14 from it;
	// every branch of the first gate tests R2 or reads a byte relative to R3.
	ctx.R3 = Loads.Word(ctx.R0, 408426584u);
	ctx.R1 = 0x3A14;
	ctx.R0 = ctx.R3 + ctx.R1;
	ctx.R2 = Loads.Halfword(ctx.R0, 67109888u);
	// Subtracting 4 and masking to 16 bits turns two tests into one unsigned compare: R2 = 4 or 5
	// gives 0 or 1, which passes below, while R2 = 3 wraps to 0xFFFF and fails it.
	ctx.R0 = ctx.R2 - 4;
	ctx.R0 = ctx.R0 << 16;
	ctx.R0 = ctx.R0 >> 16;
	uint32_t _0x08097d26_local0;
	uint32_t _0x08097d26_local1;
	uint32_t _0x08097d26_local2;
	_0x08097d26_local0 = ctx.R0;
	_0x08097d26_local1 = 1;
	_0x08097d26_local2 = _0x08097d26_local0 - _0x08097d26_local1;
	ctx.Z = _0x08097d26_local2 == 0;
	ctx.C = _0x08097d26_local0 >= _0x08097d26_local1;
	// Values 4 and 5 go straight to the shared checks at _08097d6a without any flag test; every
	// other value drops into the nested cases.
	if (!ctx.C || ctx.Z)
	{
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Cycles += ROMFetch(4, 0, 0, 0, 0);
		ctx.R0 = ctx.R2 << 16;
		// Sign-extends R2 from 16 bits so that the equality tests below compare the halfword as a
		// signed value; for example 0xFFFF becomes 0xFFFFFFFF.
		ctx.R1 = (uint32_t)((int32_t)ctx.R0 >> 16);
		uint32_t _0x08097d30_local0;
		uint32_t _0x08097d30_local1;
		uint32_t _0x08097d30_local2;
		_0x08097d30_local0 = ctx.R1;
		_0x08097d30_local1 = 9;
		_0x08097d30_local2 = _0x08097d30_local0 - _0x08097d30_local1;
		ctx.Z = _0x08097d30_local2 == 0;
		// R2 = 9 passes this gate the same way as 4 and 5, and the next test lets R2 = 15 through
		// as well.
		if (ctx.Z)
		{
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		}
		else
		{
			Cycles += ROMFetch(2, 0, 0, 0, 0);
			uint32_t _0x08097d40_local0;
			uint32_t _0x08097d40_local1;
			uint32_t _0x08097d40_local2;
			_0x08097d40_local0 = ctx.R1;
			_0x08097d40_local1 = 15;
			_0x08097d40_local2 = _0x08097d40_local0 - _0x08097d40_local1;
			ctx.Z = _0x08097d40_local2 == 0;
			if (ctx.Z)
			{
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Cycles += ROMFetch(6, 0, 0, 0, 0);
				ctx.R0 = ctx.R2;
				// Same wrap trick as above with base 44: R2 from 44 to 48 gives 0–4 and takes the
				// flag check below, while R2 = 43 wraps to 0xFFFF and R2 = 49 gives 5, so both go
				// on to the later cases.
				ctx.R0 = ctx.R0 - 44;
				ctx.R0 = ctx.R0 << 16;
				ctx.R0 = ctx.R0 >> 16;
				uint32_t _0x08097d4c_local0;
				uint32_t _0x08097d4c_local1;
				uint32_t _0x08097d4c_local2;
				_0x08097d4c_local0 = ctx.R0;
				_0x08097d4c_local1 = 4;
				_0x08097d4c_local2 = _0x08097d4c_local0 - _0x08097d4c_local1;
				ctx.Z = _0x08097d4c_local2 == 0;
				ctx.C = _0x08097d4c_local0 >= _0x08097d4c_local1;
				if (ctx.C && !ctx.Z)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
					// For R2 in 44–48 the gate depends only on the byte at offset 0x065C of the
					// 0x0203B418 block: nonzero continues at _08097d6a, and zero jumps to the exit
					// that returns 0.
					ctx.R2 = 0x065C;
					ctx.R0 = ctx.R3 + ctx.R2;
					ctx.R0 = Read8(ctx.R0, 3508719906u);
					uint32_t _0x08097d62_local0;
					uint32_t _0x08097d62_local1;
					uint32_t _0x08097d62_local2;
					_0x08097d62_local0 = ctx.R0;
					_0x08097d62_local1 = 0;
					_0x08097d62_local2 = _0x08097d62_local0 - _0x08097d62_local1;
					ctx.Z = _0x08097d62_local2 == 0;
					ctx.C = _0x08097d62_local0 >= _0x08097d62_local1;
					ctx.V = ((_0x08097d62_local0 ^ _0x08097d62_local1) & (_0x08097d62_local0 ^ _0x08097d62_local2)) >> 31 != 0;
					if (!ctx.Z)
					{
						Cycles += ROMFetch(1, 1, 0, 0, 0);
						goto _08097d6a;
					}
					Cycles += ROMFetch(1, 0, 0, 0, 0);
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto _08097e20;
				}
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				uint32_t _0x08097d70_local0;
				uint32_t _0x08097d70_local1;
				uint32_t _0x08097d70_local2;
				_0x08097d70_local0 = ctx.R1;
				_0x08097d70_local1 = 49;
				_0x08097d70_local2 = _0x08097d70_local0 - _0x08097d70_local1;
				ctx.Z = _0x08097d70_local2 == 0;
				// Only R2 = 49 takes this case; every other remaining value skips to the
				// IsRecruitingEnabled check further down.
				if (!ctx.Z)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
					// For 49, the byte at offset 0x0659 must be nonzero; if it is zero the method
					// returns 0 without calling sub_8097900.
					ctx.R1 = 0x0659;
					ctx.R0 = ctx.R3 + ctx.R1;
					ctx.R0 = Read8(ctx.R0, 3506491648u);
					uint32_t _0x08097d86_local0;
					uint32_t _0x08097d86_local1;
					uint32_t _0x08097d86_local2;
					_0x08097d86_local0 = ctx.R0;
					_0x08097d86_local1 = 0;
					_0x08097d86_local2 = _0x08097d86_local0 - _0x08097d86_local1;
					ctx.Z = _0x08097d86_local2 == 0;
					ctx.C = _0x08097d86_local0 >= _0x08097d86_local1;
					ctx.V = ((_0x08097d86_local0 ^ _0x08097d86_local1) & (_0x08097d86_local0 ^ _0x08097d86_local2)) >> 31 != 0;
					if (!ctx.Z)
					{
						Cycles += ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Cycles += ROMFetch(1, 0, 0, 0, 0);
						Cycles += ROMFetch(1, 1, 0, 0, 0);
						goto _08097e20;
					}
					Cycles += ROMFetch(4, 0, 0, 0, 0);
					// Shifting 0xCF left by one gives 0x19E, which is 414, passed in R0 to
					// sub_8097900; the low byte of its result must be nonzero for the gate to
					// pass.
					ctx.R0 = 0xCF;
					uint32_t _0x08097d94_local1;
					_0x08097d94_local1 = ctx.R0 << 1;
					ctx.N = (_0x08097d94_local1 >> 31) != 0;
					ctx.Z = _0x08097d94_local1 == 0;
					ctx.C = (ctx.R0 & 0x80000000u) != 0;
					ctx.R0 = _0x08097d94_local1;
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x0806F6E5;
					Funcs.sub_8097900(ctx);
					if (IsUnwinding && !TryResumeAt(0x0806F6E4)) return;
					Cycles += ROMFetch(3, 0, 0, 0, 0);
					ctx.R0 = ctx.R0 << 24;
					uint32_t _0x08097d9e_local0;
					uint32_t _0x08097d9e_local1;
					uint32_t _0x08097d9e_local2;
					_0x08097d9e_local0 = ctx.R0;
					_0x08097d9e_local1 = 0;
					_0x08097d9e_local2 = _0x08097d9e_local0 - _0x08097d9e_local1;
					ctx.Z = _0x08097d9e_local2 == 0;
					ctx.C = _0x08097d9e_local0 >= _0x08097d9e_local1;
					ctx.V = ((_0x08097d9e_local0 ^ _0x08097d9e_local1) & (_0x08097d9e_local0 ^ _0x08097d9e_local2)) >> 31 != 0;
					if (!ctx.Z)
					{
						Cycles += ROMFetch(1, 1, 0, 0, 0);
						goto _08097d6a;
					}
					Cycles += ROMFetch(1, 0, 0, 0, 0);
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto _08097e20;
				}
				Cycles += 2 + ROMFetch(1, 1, 3, 0, 2);
				// The default case passes the byte at offset 0x0644 of the 0x0203B418 block to
				// IsRecruitingEnabled; the address computation also sets flags, but only the
				// call's result is tested afterwards.
				ctx.R2 = 0x0644;
				uint32_t _0x08097db2_local0;
				uint32_t _0x08097db2_local1;
				uint32_t _0x08097db2_local2;
				_0x08097db2_local0 = ctx.R3;
				_0x08097db2_local1 = ctx.R2;
				_0x08097db2_local2 = _0x08097db2_local0 + _0x08097db2_local1;
				ctx.N = (_0x08097db2_local2 >> 31) != 0;
				ctx.Z = _0x08097db2_local2 == 0;
				ctx.C = _0x08097db2_local2 < _0x08097db2_local0;
				ctx.V = ((_0x08097db2_local0 ^ _0x08097db2_local2) & (_0x08097db2_local1 ^ _0x08097db2_local2)) >> 31 != 0;
				ctx.R0 = _0x08097db2_local2;
				ctx.R0 = Read8(ctx.R0, 4247256359u);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0806F6FB;
				Funcs.IsRecruitingEnabled(ctx);
				if (IsUnwinding && !TryResumeAt(0x0806F6FA)) return;
				Cycles += ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = ctx.R0 << 24;
				uint32_t _0x08097dce_local0;
				uint32_t _0x08097dce_local1;
				uint32_t _0x08097dce_local2;
				_0x08097dce_local0 = ctx.R0;
				_0x08097dce_local1 = 0;
				_0x08097dce_local2 = _0x08097dce_local0 - _0x08097dce_local1;
				ctx.Z = _0x08097dce_local2 == 0;
				ctx.C = _0x08097dce_local0 >= _0x08097dce_local1;
				ctx.V = ((_0x08097dce_local0 ^ _0x08097dce_local1) & (_0x08097dce_local0 ^ _0x08097dce_local2)) >> 31 != 0;
				// A nonzero low byte falls out through the closing braces to _08097d6a, joining
				// the values that passed earlier; zero takes the failure exit.
				if (!ctx.Z)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += ROMFetch(1, 0, 0, 0, 0);
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto _08097e20;
				}
			}
		}
	}
	// Every path that passed the first gate meets here. The pointer at 0x0203B418 is loaded again
	// because R3 no longer holds it when arriving from the nested branches, and the byte at offset
	// 0x065D must be zero to go on.
	_08097d6a:
	Cycles += 4 + ROMFetch(3, 2, 2, 2, 2);
	ctx.R0 = 0x0203B418;
	ctx.R0 = Loads.Word(ctx.R0, 415242432u);
	ctx.R3 = 0x065D;
	ctx.R0 = ctx.R0 + ctx.R3;
	ctx.R0 = Read8(ctx.R0, 3489714176u);
	uint32_t _0x08097de0_local0;
	uint32_t _0x08097de0_local1;
	uint32_t _0x08097de0_local2;
	_0x08097de0_local0 = ctx.R0;
	_0x08097de0_local1 = 0;
	_0x08097de0_local2 = _0x08097de0_local0 - _0x08097de0_local1;
	ctx.Z = _0x08097de0_local2 == 0;
	ctx.C = _0x08097de0_local0 >= _0x08097de0_local1;
	ctx.V = ((_0x08097de0_local0 ^ _0x08097de0_local1) & (_0x08097de0_local0 ^ _0x08097de0_local2)) >> 31 != 0;
	if (ctx.Z)
	{
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Cycles += ROMFetch(1, 0, 0, 0, 0);
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		goto _08097e20;
	}
	Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
	// R1 is the unsigned halfword at offset 2 of the R4 record, an ID that selects whether
	// HasRecruitedMon is consulted; subtracting 144 and masking makes 144, 145 and 146 pass the
	// single compare with 2.
	ctx.R1 = Loads.Halfword(ctx.R4 + 2, 948975760u);
	ctx.R0 = ctx.R1;
	ctx.R0 = ctx.R0 - 144;
	ctx.R0 = ctx.R0 << 16;
	ctx.R0 = ctx.R0 >> 16;
	uint32_t _0x08097df4_local0;
	uint32_t _0x08097df4_local1;
	uint32_t _0x08097df4_local2;
	_0x08097df4_local0 = ctx.R0;
	_0x08097df4_local1 = 2;
	_0x08097df4_local2 = _0x08097df4_local0 - _0x08097df4_local1;
	ctx.Z = _0x08097df4_local2 == 0;
	ctx.C = _0x08097df4_local0 >= _0x08097df4_local1;
	ctx.V = ((_0x08097df4_local0 ^ _0x08097df4_local1) & (_0x08097df4_local0 ^ _0x08097df4_local2)) >> 31 != 0;
	if (!ctx.C || ctx.Z)
	{
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
		ctx.R0 = ctx.R1 << 16;
		ctx.R1 = (uint32_t)((int32_t)ctx.R0 >> 16);
		// The chain of tests below keeps adjusting R0 from 269 and compares the sign-extended ID
		// against each value in turn: 269, 268, 270, 408, 409, 413, 412, 414, 405, 406, 407. A
		// match on any of them, or on 144–146, falls through to the HasRecruitedMon check.
		ctx.R0 = 0x010D;
		uint32_t _0x08097e0a_local0;
		uint32_t _0x08097e0a_local1;
		uint32_t _0x08097e0a_local2;
		_0x08097e0a_local0 = ctx.R1;
		_0x08097e0a_local1 = ctx.R0;
		_0x08097e0a_local2 = _0x08097e0a_local0 - _0x08097e0a_local1;
		ctx.Z = _0x08097e0a_local2 == 0;
		ctx.C = _0x08097e0a_local0 >= _0x08097e0a_local1;
		ctx.V = ((_0x08097e0a_local0 ^ _0x08097e0a_local1) & (_0x08097e0a_local0 ^ _0x08097e0a_local2)) >> 31 != 0;
		if (ctx.Z)
		{
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		}
		else
		{
			Cycles += ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 = ctx.R0 - 1;
			uint32_t _0x08097e1e_local0;
			uint32_t _0x08097e1e_local1;
			uint32_t _0x08097e1e_local2;
			_0x08097e1e_local0 = ctx.R1;
			_0x08097e1e_local1 = ctx.R0;
			_0x08097e1e_local2 = _0x08097e1e_local0 - _0x08097e1e_local1;
			ctx.Z = _0x08097e1e_local2 == 0;
			ctx.C = _0x08097e1e_local0 >= _0x08097e1e_local1;
			ctx.V = ((_0x08097e1e_local0 ^ _0x08097e1e_local1) & (_0x08097e1e_local0 ^ _0x08097e1e_local2)) >> 31 != 0;
			if (ctx.Z)
			{
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Cycles += ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = ctx.R0 + 2;
				uint32_t _0x08097e2c_local0;
				uint32_t _0x08097e2c_local1;
				uint32_t _0x08097e2c_local2;
				_0x08097e2c_local0 = ctx.R1;
				_0x08097e2c_local1 = ctx.R0;
				_0x08097e2c_local2 = _0x08097e2c_local0 - _0x08097e2c_local1;
				ctx.Z = _0x08097e2c_local2 == 0;
				ctx.C = _0x08097e2c_local0 >= _0x08097e2c_local1;
				ctx.V = ((_0x08097e2c_local0 ^ _0x08097e2c_local1) & (_0x08097e2c_local0 ^ _0x08097e2c_local2)) >> 31 != 0;
				if (ctx.Z)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += ROMFetch(3, 0, 0, 0, 0);
					// 270 plus 138 gives 408; the later steps of +1, +4, −1, +2, −9, +1 and +1
					// reach 409, 413, 412, 414, 405, 406 and 407.
					ctx.R0 = ctx.R0 + 138;
					uint32_t _0x08097e3c_local0;
					uint32_t _0x08097e3c_local1;
					uint32_t _0x08097e3c_local2;
					_0x08097e3c_local0 = ctx.R1;
					_0x08097e3c_local1 = ctx.R0;
					_0x08097e3c_local2 = _0x08097e3c_local0 - _0x08097e3c_local1;
					ctx.Z = _0x08097e3c_local2 == 0;
					ctx.C = _0x08097e3c_local0 >= _0x08097e3c_local1;
					ctx.V = ((_0x08097e3c_local0 ^ _0x08097e3c_local1) & (_0x08097e3c_local0 ^ _0x08097e3c_local2)) >> 31 != 0;
					if (ctx.Z)
					{
						Cycles += ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Cycles += ROMFetch(3, 0, 0, 0, 0);
						ctx.R0 = ctx.R0 + 1;
						uint32_t _0x08097e46_local0;
						uint32_t _0x08097e46_local1;
						uint32_t _0x08097e46_local2;
						_0x08097e46_local0 = ctx.R1;
						_0x08097e46_local1 = ctx.R0;
						_0x08097e46_local2 = _0x08097e46_local0 - _0x08097e46_local1;
						ctx.Z = _0x08097e46_local2 == 0;
						ctx.C = _0x08097e46_local0 >= _0x08097e46_local1;
						ctx.V = ((_0x08097e46_local0 ^ _0x08097e46_local1) & (_0x08097e46_local0 ^ _0x08097e46_local2)) >> 31 != 0;
						if (ctx.Z)
						{
							Cycles += ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Cycles += ROMFetch(3, 0, 0, 0, 0);
							ctx.R0 = ctx.R0 + 4;
							uint32_t _0x08097e50_local0;
							uint32_t _0x08097e50_local1;
							uint32_t _0x08097e50_local2;
							_0x08097e50_local0 = ctx.R1;
							_0x08097e50_local1 = ctx.R0;
							_0x08097e50_local2 = _0x08097e50_local0 - _0x08097e50_local1;
							ctx.Z = _0x08097e50_local2 == 0;
							ctx.C = _0x08097e50_local0 >= _0x08097e50_local1;
							ctx.V = ((_0x08097e50_local0 ^ _0x08097e50_local1) & (_0x08097e50_local0 ^ _0x08097e50_local2)) >> 31 != 0;
							if (ctx.Z)
							{
								Cycles += ROMFetch(1, 1, 0, 0, 0);
							}
							else
							{
								Cycles += ROMFetch(3, 0, 0, 0, 0);
								ctx.R0 = ctx.R0 - 1;
								uint32_t _0x08097e5a_local0;
								uint32_t _0x08097e5a_local1;
								uint32_t _0x08097e5a_local2;
								_0x08097e5a_local0 = ctx.R1;
								_0x08097e5a_local1 = ctx.R0;
								_0x08097e5a_local2 = _0x08097e5a_local0 - _0x08097e5a_local1;
								ctx.Z = _0x08097e5a_local2 == 0;
								ctx.C = _0x08097e5a_local0 >= _0x08097e5a_local1;
								ctx.V = ((_0x08097e5a_local0 ^ _0x08097e5a_local1) & (_0x08097e5a_local0 ^ _0x08097e5a_local2)) >> 31 != 0;
								if (ctx.Z)
								{
									Cycles += ROMFetch(1, 1, 0, 0, 0);
								}
								else
								{
									Cycles += ROMFetch(3, 0, 0, 0, 0);
									ctx.R0 = ctx.R0 + 2;
									uint32_t _0x08097e64_local0;
									uint32_t _0x08097e64_local1;
									uint32_t _0x08097e64_local2;
									_0x08097e64_local0 = ctx.R1;
									_0x08097e64_local1 = ctx.R0;
									_0x08097e64_local2 = _0x08097e64_local0 - _0x08097e64_local1;
									ctx.Z = _0x08097e64_local2 == 0;
									ctx.C = _0x08097e64_local0 >= _0x08097e64_local1;
									ctx.V = ((_0x08097e64_local0 ^ _0x08097e64_local1) & (_0x08097e64_local0 ^ _0x08097e64_local2)) >> 31 != 0;
									if (ctx.Z)
									{
										Cycles += ROMFetch(1, 1, 0, 0, 0);
									}
									else
									{
										Cycles += ROMFetch(3, 0, 0, 0, 0);
										ctx.R0 = ctx.R0 - 9;
										uint32_t _0x08097e6e_local0;
										uint32_t _0x08097e6e_local1;
										uint32_t _0x08097e6e_local2;
										_0x08097e6e_local0 = ctx.R1;
										_0x08097e6e_local1 = ctx.R0;
										_0x08097e6e_local2 = _0x08097e6e_local0 - _0x08097e6e_local1;
										ctx.Z = _0x08097e6e_local2 == 0;
										ctx.C = _0x08097e6e_local0 >= _0x08097e6e_local1;
										ctx.V = ((_0x08097e6e_local0 ^ _0x08097e6e_local1) & (_0x08097e6e_local0 ^ _0x08097e6e_local2)) >> 31 != 0;
										if (ctx.Z)
										{
											Cycles += ROMFetch(1, 1, 0, 0, 0);
										}
										else
										{
											Cycles += ROMFetch(3, 0, 0, 0, 0);
											ctx.R0 = ctx.R0 + 1;
											uint32_t _0x08097e78_local0;
											uint32_t _0x08097e78_local1;
											uint32_t _0x08097e78_local2;
											_0x08097e78_local0 = ctx.R1;
											_0x08097e78_local1 = ctx.R0;
											_0x08097e78_local2 = _0x08097e78_local0 - _0x08097e78_local1;
											ctx.Z = _0x08097e78_local2 == 0;
											ctx.C = _0x08097e78_local0 >= _0x08097e78_local1;
											ctx.V = ((_0x08097e78_local0 ^ _0x08097e78_local1) & (_0x08097e78_local0 ^ _0x08097e78_local2)) >> 31 != 0;
											if (ctx.Z)
											{
												Cycles += ROMFetch(1, 1, 0, 0, 0);
											}
											else
											{
												Cycles += ROMFetch(3, 0, 0, 0, 0);
												ctx.R0 = ctx.R0 + 1;
												uint32_t _0x08097e82_local0;
												uint32_t _0x08097e82_local1;
												uint32_t _0x08097e82_local2;
												_0x08097e82_local0 = ctx.R1;
												_0x08097e82_local1 = ctx.R0;
												_0x08097e82_local2 = _0x08097e82_local0 - _0x08097e82_local1;
												ctx.Z = _0x08097e82_local2 == 0;
												ctx.C = _0x08097e82_local0 >= _0x08097e82_local1;
												ctx.V = ((_0x08097e82_local0 ^ _0x08097e82_local1) & (_0x08097e82_local0 ^ _0x08097e82_local2)) >> 31 != 0;
												// Only here does a mismatch jump, to _08097ebe,
												// skipping HasRecruitedMon; every earlier match
												// falls out through the closing braces to the block
												// below.
												if (!ctx.Z)
												{
													Cycles += ROMFetch(1, 1, 0, 0, 0);
													goto _08097ebe;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
	ctx.R2 = 2;
	ctx.N = (ctx.R2 >> 31) != 0;
	ctx.Z = ctx.R2 == 0;
	ctx.R1 = ctx.R2;
	// For the listed IDs, the signed ID goes to HasRecruitedMon; a nonzero low byte ends the
	// method with 0, and zero continues at _08097ebe.
	ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4293132259u);
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x0806F76F;
	Funcs.HasRecruitedMon(ctx);
	if (IsUnwinding && !TryResumeAt(0x0806F76E)) return;
	Cycles += ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = ctx.R0 << 24;
	uint32_t _0x08097eb0_local0;
	uint32_t _0x08097eb0_local1;
	uint32_t _0x08097eb0_local2;
	_0x08097eb0_local0 = ctx.R0;
	_0x08097eb0_local1 = 0;
	_0x08097eb0_local2 = _0x08097eb0_local0 - _0x08097eb0_local1;
	ctx.Z = _0x08097eb0_local2 == 0;
	ctx.C = _0x08097eb0_local0 >= _0x08097eb0_local1;
	ctx.V = ((_0x08097eb0_local0 ^ _0x08097eb0_local1) & (_0x08097eb0_local0 ^ _0x08097eb0_local2)) >> 31 != 0;
	if (ctx.Z)
	{
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Cycles += ROMFetch(1, 0, 0, 0, 0);
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		goto _08097e20;
	}
	// Every ID reaches this point, and IsMonsterRecruitable must return a nonzero low byte for it,
	// or the method returns 0.
	_08097ebe:
	Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
	ctx.R2 = 2;
	ctx.N = (ctx.R2 >> 31) != 0;
	ctx.Z = ctx.R2 == 0;
	// R2 is already 2 here, so the load below reads the signed ID at offset 2 of the R4 record,
	// the same value the HasRecruitedMon path used.
	ctx.R2 = ctx.R2;
	ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4179622175u);
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x0806F77F;
	Funcs.IsMonsterRecruitable(ctx);
	if (IsUnwinding && !TryResumeAt(0x0806F77E)) return;
	Cycles += ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = ctx.R0 << 24;
	uint32_t _0x08097ee8_local0;
	uint32_t _0x08097ee8_local1;
	uint32_t _0x08097ee8_local2;
	_0x08097ee8_local0 = ctx.R0;
	_0x08097ee8_local1 = 0;
	_0x08097ee8_local2 = _0x08097ee8_local0 - _0x08097ee8_local1;
	ctx.Z = _0x08097ee8_local2 == 0;
	ctx.C = _0x08097ee8_local0 >= _0x08097ee8_local1;
	ctx.V = ((_0x08097ee8_local0 ^ _0x08097ee8_local1) & (_0x08097ee8_local0 ^ _0x08097ee8_local2)) >> 31 != 0;
	if (!ctx.Z)
	{
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Cycles += ROMFetch(1, 0, 0, 0, 0);
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		goto _08097e20;
	}
	Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
	ctx.R3 = 4;
	// Takes the difference of the signed halfwords at offset 4 of the two arguments; the branch
	// below tests for a negative value with N == V after comparing against 0.
	ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 587473668u);
	ctx.R2 = ctx.R8;
	ctx.R3 = 4;
	ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 687876352u);
	ctx.R1 = ctx.R1 - ctx.R0;
	uint32_t _0x08097f1a_local0;
	uint32_t _0x08097f1a_local1;
	uint32_t _0x08097f1a_local2;
	_0x08097f1a_local0 = ctx.R1;
	_0x08097f1a_local1 = 0;
	_0x08097f1a_local2 = _0x08097f1a_local0 - _0x08097f1a_local1;
	ctx.N = (_0x08097f1a_local2 >> 31) != 0;
	ctx.V = ((_0x08097f1a_local0 ^ _0x08097f1a_local1) & (_0x08097f1a_local0 ^ _0x08097f1a_local2)) >> 31 != 0;
	if (ctx.N == ctx.V)
	{
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Cycles += ROMFetch(1, 0, 0, 0, 0);
		// Negating a negative difference makes R1 its absolute value; a difference of −3 becomes
		// 3.
		ctx.R1 = 0 - ctx.R1;
	}
	Cycles += ROMFetch(2, 0, 0, 0, 0);
	uint32_t _0x08097f26_local0;
	uint32_t _0x08097f26_local1;
	uint32_t _0x08097f26_local2;
	_0x08097f26_local0 = ctx.R1;
	_0x08097f26_local1 = 1;
	_0x08097f26_local2 = _0x08097f26_local0 - _0x08097f26_local1;
	ctx.N = (_0x08097f26_local2 >> 31) != 0;
	ctx.Z = _0x08097f26_local2 == 0;
	ctx.C = _0x08097f26_local0 >= _0x08097f26_local1;
	ctx.V = ((_0x08097f26_local0 ^ _0x08097f26_local1) & (_0x08097f26_local0 ^ _0x08097f26_local2)) >> 31 != 0;
	// The test keeps differences of at most 1 and sends anything above to the exit returning 0;
	// with values 10 and 12 the difference 2 fails, while 10 and 11 pass.
	if (ctx.Z || ctx.N != ctx.V)
	{
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Cycles += ROMFetch(1, 0, 0, 0, 0);
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		goto _08097e20;
	}
	Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
	ctx.R0 = 6;
	// Repeats the same absolute-difference limit for the halfwords at offset 6, so both offset
	// pairs must be within one of each other.
	ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 587604742u);
	ctx.R2 = ctx.R8;
	ctx.R3 = 6;
	ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 687876352u);
	ctx.R1 = ctx.R1 - ctx.R0;
	uint32_t _0x08097f4e_local0;
	uint32_t _0x08097f4e_local1;
	uint32_t _0x08097f4e_local2;
	_0x08097f4e_local0 = ctx.R1;
	_0x08097f4e_local1 = 0;
	_0x08097f4e_local2 = _0x08097f4e_local0 - _0x08097f4e_local1;
	ctx.N = (_0x08097f4e_local2 >> 31) != 0;
	ctx.V = ((_0x08097f4e_local0 ^ _0x08097f4e_local1) & (_0x08097f4e_local0 ^ _0x08097f4e_local2)) >> 31 != 0;
	if (ctx.N == ctx.V)
	{
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Cycles += ROMFetch(1, 0, 0, 0, 0);
		ctx.R1 = 0 - ctx.R1;
	}
	Cycles += ROMFetch(2, 0, 0, 0, 0);
	uint32_t _0x08097f5a_local0;
	uint32_t _0x08097f5a_local1;
	uint32_t _0x08097f5a_local2;
	_0x08097f5a_local0 = ctx.R1;
	_0x08097f5a_local1 = 1;
	_0x08097f5a_local2 = _0x08097f5a_local0 - _0x08097f5a_local1;
	ctx.N = (_0x08097f5a_local2 >> 31) != 0;
	ctx.Z = _0x08097f5a_local2 == 0;
	ctx.C = _0x08097f5a_local0 >= _0x08097f5a_local1;
	ctx.V = ((_0x08097f5a_local0 ^ _0x08097f5a_local1) & (_0x08097f5a_local0 ^ _0x08097f5a_local2)) >> 31 != 0;
	if (ctx.Z || ctx.N != ctx.V)
	{
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Cycles += ROMFetch(1, 0, 0, 0, 0);
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		goto _08097e20;
	}
	Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
	ctx.R0 = ctx.R4;
	ctx.R0 = ctx.R0 + 64;
	// A byte equal to 0x4A at offset 64 of the R4 record ends the method with 0.
	ctx.R0 = Read8(ctx.R0, 3506491648u);
	uint32_t _0x08097f72_local0;
	uint32_t _0x08097f72_local1;
	uint32_t _0x08097f72_local2;
	_0x08097f72_local0 = ctx.R0;
	_0x08097f72_local1 = 0x4A;
	_0x08097f72_local2 = _0x08097f72_local0 - _0x08097f72_local1;
	ctx.Z = _0x08097f72_local2 == 0;
	ctx.C = _0x08097f72_local0 >= _0x08097f72_local1;
	ctx.V = ((_0x08097f72_local0 ^ _0x08097f72_local1) & (_0x08097f72_local0 ^ _0x08097f72_local2)) >> 31 != 0;
	if (!ctx.Z)
	{
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Cycles += ROMFetch(1, 0, 0, 0, 0);
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		goto _08097e20;
	}
	Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
	ctx.R0 = ctx.R4;
	ctx.R0 = ctx.R0 + 164;
	// Likewise, a byte equal to 1 at offset 164 of the R4 record ends the method with 0.
	ctx.R0 = Read8(ctx.R0, 3506491648u);
	uint32_t _0x08097f92_local0;
	uint32_t _0x08097f92_local1;
	uint32_t _0x08097f92_local2;
	_0x08097f92_local0 = ctx.R0;
	_0x08097f92_local1 = 1;
	_0x08097f92_local2 = _0x08097f92_local0 - _0x08097f92_local1;
	ctx.Z = _0x08097f92_local2 == 0;
	ctx.C = _0x08097f92_local0 >= _0x08097f92_local1;
	ctx.V = ((_0x08097f92_local0 ^ _0x08097f92_local1) & (_0x08097f92_local0 ^ _0x08097f92_local2)) >> 31 != 0;
	if (!ctx.Z)
	{
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Cycles += ROMFetch(1, 0, 0, 0, 0);
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		goto _08097e20;
	}
	Cycles += ROMFetch(4, 0, 0, 0, 0);
	// CanSeeTarget receives the second argument in R0 and the first in R1, the reverse of this
	// method's own order; a zero low byte fails.
	ctx.R0 = ctx.R8;
	uint32_t _0x08097fa0_local0;
	uint32_t _0x08097fa0_local1;
	uint32_t _0x08097fa0_local2;
	_0x08097fa0_local0 = ctx.R6;
	_0x08097fa0_local1 = 0;
	_0x08097fa0_local2 = _0x08097fa0_local0 + _0x08097fa0_local1;
	ctx.N = (_0x08097fa0_local2 >> 31) != 0;
	ctx.Z = _0x08097fa0_local2 == 0;
	ctx.C = _0x08097fa0_local2 < _0x08097fa0_local0;
	ctx.V = ((_0x08097fa0_local0 ^ _0x08097fa0_local2) & (_0x08097fa0_local1 ^ _0x08097fa0_local2)) >> 31 != 0;
	ctx.R1 = _0x08097fa0_local2;
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x0806F7D7;
	Funcs.CanSeeTarget(ctx);
	if (IsUnwinding && !TryResumeAt(0x0806F7D6)) return;
	Cycles += ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = ctx.R0 << 24;
	uint32_t _0x08097fb6_local0;
	uint32_t _0x08097fb6_local1;
	uint32_t _0x08097fb6_local2;
	_0x08097fb6_local0 = ctx.R0;
	_0x08097fb6_local1 = 0;
	_0x08097fb6_local2 = _0x08097fb6_local0 - _0x08097fb6_local1;
	ctx.N = (_0x08097fb6_local2 >> 31) != 0;
	ctx.Z = _0x08097fb6_local2 == 0;
	ctx.C = _0x08097fb6_local0 >= _0x08097fb6_local1;
	ctx.V = ((_0x08097fb6_local0 ^ _0x08097fb6_local1) & (_0x08097fb6_local0 ^ _0x08097fb6_local2)) >> 31 != 0;
	if (!ctx.Z)
	{
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Cycles += ROMFetch(1, 0, 0, 0, 0);
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		goto _08097e20;
	}
	Cycles += ROMFetch(2, 0, 0, 0, 0);
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x0806F7E3;
	// sub_806F910 is called without loading R0 or R1, so it receives whatever CanSeeTarget and the
	// shift after it left there, including the nonzero shifted result in R0.
	Funcs.sub_806F910(ctx);
	if (IsUnwinding && !TryResumeAt(0x0806F7E2)) return;
	Cycles += ROMFetch(4, 0, 0, 0, 0);
	ctx.R0 = 0xFA;
	uint32_t _0x08097fc6_local1;
	// 0xFA shifted left by two is 1000, the argument to DungeonRandInt; the result is kept in R7
	// as the roll.
	_0x08097fc6_local1 = ctx.R0 << 2;
	ctx.N = (_0x08097fc6_local1 >> 31) != 0;
	ctx.Z = _0x08097fc6_local1 == 0;
	ctx.C = (ctx.R0 & 0x40000000u) != 0;
	ctx.R0 = _0x08097fc6_local1;
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x0806F7EB;
	Funcs.DungeonRandInt(ctx);
	if (IsUnwinding && !TryResumeAt(0x0806F7EA)) return;
	Cycles += 1 + ROMFetch(2, 0, 2, 0, 1);
	uint32_t _0x08097fd4_local0;
	uint32_t _0x08097fd4_local1;
	uint32_t _0x08097fd4_local2;
	_0x08097fd4_local0 = ctx.R0;
	_0x08097fd4_local1 = 0;
	_0x08097fd4_local2 = _0x08097fd4_local0 + _0x08097fd4_local1;
	ctx.C = _0x08097fd4_local2 < _0x08097fd4_local0;
	ctx.V = ((_0x08097fd4_local0 ^ _0x08097fd4_local2) & (_0x08097fd4_local1 ^ _0x08097fd4_local2)) >> 31 != 0;
	ctx.R7 = _0x08097fd4_local2;
	ctx.R2 = 2;
	ctx.N = (ctx.R2 >> 31) != 0;
	ctx.Z = ctx.R2 == 0;
	ctx.R1 = ctx.R2;
	// GetRecruitRate receives the signed ID at offset 2; its result is sign-extended from 16 bits
	// into R4, which overwrites the record pointer, since no later step reads the record.
	ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4201052774u);
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x0806F7F5;
	Funcs.GetRecruitRate(ctx);
	if (IsUnwinding && !TryResumeAt(0x0806F7F4)) return;
	Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
	ctx.R0 = ctx.R0 << 16;
	ctx.R4 = (uint32_t)((int32_t)ctx.R0 >> 16);
	// 0xFFFFFC19 is −999 as a signed value; a rate exactly equal to it ends the method with 0
	// before any bonus is added.
	ctx.R0 = 0xFFFFFC19;
	uint32_t _0x08097ff8_local0;
	uint32_t _0x08097ff8_local1;
	uint32_t _0x08097ff8_local2;
	_0x08097ff8_local0 = ctx.R4;
	_0x08097ff8_local1 = ctx.R0;
	_0x08097ff8_local2 = _0x08097ff8_local0 - _0x08097ff8_local1;
	ctx.Z = _0x08097ff8_local2 == 0;
	ctx.C = _0x08097ff8_local0 >= _0x08097ff8_local1;
	ctx.V = ((_0x08097ff8_local0 ^ _0x08097ff8_local1) & (_0x08097ff8_local0 ^ _0x08097ff8_local2)) >> 31 != 0;
	if (!ctx.Z)
	{
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Cycles += ROMFetch(1, 0, 0, 0, 0);
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		goto _08097e20;
	}
	Cycles += ROMFetch(4, 0, 0, 0, 0);
	uint32_t _0x08098000_local0;
	uint32_t _0x08098000_local1;
	uint32_t _0x08098000_local2;
	_0x08098000_local0 = ctx.R6;
	_0x08098000_local1 = 0;
	_0x08098000_local2 = _0x08098000_local0 + _0x08098000_local1;
	ctx.C = _0x08098000_local2 < _0x08098000_local0;
	ctx.V = ((_0x08098000_local0 ^ _0x08098000_local2) & (_0x08098000_local1 ^ _0x08098000_local2)) >> 31 != 0;
	ctx.R0 = _0x08098000_local2;
	// HasHeldItem is called with the first argument and 46; a nonzero low byte adds the signed
	// halfword at 0x080F5008 to the rate.
	ctx.R2 = 46;
	ctx.N = (ctx.R2 >> 31) != 0;
	ctx.Z = ctx.R2 == 0;
	ctx.R1 = ctx.R2;
	Cycles += ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x0806F809;
	Funcs.HasHeldItem(ctx);
	if (IsUnwinding && !TryResumeAt(0x0806F808)) return;
	Cycles += ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = ctx.R0 << 24;
	ctx.Z = ctx.R0 == 0;
	if (ctx.Z)
	{
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Cycles += 2 + ROMFetch(1, 1, 2, 0, 2);
		ctx.R0 = 0x080F5008;
		ctx.R2 = 0;
		ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1208829965u);
		ctx.R4 = ctx.R4 + ctx.R0;
	}
	Cycles += 3 + ROMFetch(5, 1, 3, 0, 3);
	ctx.R0 = 0x080F5700;
	ctx.R3 = ctx.R10;
	// The byte at offset 9 of the R10 record, doubled, indexes a table of signed halfwords at
	// 0x080F5700; for a byte value of 3 the bonus comes from 0x080F5706 and is always added to the
	// rate.
	ctx.R1 = Read8(ctx.R3 + 9, 403249161u);
	ctx.R1 = ctx.R1 << 1;
	ctx.R1 = ctx.R1 + ctx.R0;
	ctx.R2 = 0;
	ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 1118257831u);
	ctx.R4 = ctx.R4 + ctx.R0;
	uint32_t _0x080980c6_local0;
	uint32_t _0x080980c6_local1;
	uint32_t _0x080980c6_local2;
	// Compares the roll in R7 with the final rate using signed order; only a roll strictly below
	// the rate goes on. For example a rate of 250 + 100 + 0 = 350 lets a roll of 300 through, and
	// a roll of 350 takes the failure exit.
	_0x080980c6_local0 = ctx.R7;
	_0x080980c6_local1 = ctx.R4;
	_0x080980c6_local2 = _0x080980c6_local0 - _0x080980c6_local1;
	ctx.N = (_0x080980c6_local2 >> 31) != 0;
	ctx.C = _0x080980c6_local0 >= _0x080980c6_local1;
	ctx.V = ((_0x080980c6_local0 ^ _0x080980c6_local1) & (_0x080980c6_local0 ^ _0x080980c6_local2)) >> 31 != 0;
	if (ctx.N == ctx.V)
	{
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
		// Starts the free-run search: R4 is the candidate start, R3 = 6 − width is the last start
		// tried, and R7 points at the six bytes at 0x0202EE70. With width 2, starts 0–4 are tried;
		// with width 7 or more, R3 is negative and the loop ends at once with R9 still −1.
		ctx.R4 = 0;
		ctx.R0 = 6;
		ctx.R3 = ctx.R0 - ctx.R5;
		ctx.R7 = 0x0202EE70;
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		goto _080980d6;
		_080980d2:
		Cycles += ROMFetch(1, 0, 0, 0, 0);
		if (Cycles >= NextEvent)
		{
			HandleEvents(ctx);
		}
		// Moves to the next candidate start after a nonzero byte was found inside the current run.
		ctx.R4 = ctx.R4 + 1;
		_080980d6:
		Cycles += ROMFetch(2, 0, 0, 0, 0);
		uint32_t _0x080980da_local0;
		uint32_t _0x080980da_local1;
		uint32_t _0x080980da_local2;
		_0x080980da_local0 = ctx.R4;
		_0x080980da_local1 = ctx.R3;
		_0x080980da_local2 = _0x080980da_local0 - _0x080980da_local1;
		ctx.N = (_0x080980da_local2 >> 31) != 0;
		ctx.Z = _0x080980da_local2 == 0;
		ctx.V = ((_0x080980da_local0 ^ _0x080980da_local1) & (_0x080980da_local0 ^ _0x080980da_local2)) >> 31 != 0;
		// Once the start passes R3 the search gives up, leaving R9 at −1.
		if (!ctx.Z && ctx.N == ctx.V)
		{
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		}
		else
		{
			Cycles += ROMFetch(3, 0, 0, 0, 0);
			ctx.R2 = 0;
			uint32_t _0x080980de_local0;
			uint32_t _0x080980de_local1;
			uint32_t _0x080980de_local2;
			_0x080980de_local0 = ctx.R2;
			_0x080980de_local1 = ctx.R5;
			_0x080980de_local2 = _0x080980de_local0 - _0x080980de_local1;
			ctx.N = (_0x080980de_local2 >> 31) != 0;
			ctx.V = ((_0x080980de_local0 ^ _0x080980de_local1) & (_0x080980de_local0 ^ _0x080980de_local2)) >> 31 != 0;
			// A width of 0 skips the byte loop, so R2 equals R5 immediately and start 0 is
			// accepted.
			if (ctx.N == ctx.V)
			{
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				// R1 walks the bytes of the run and R2 counts how many zero bytes have been
				// confirmed; the jump enters the loop at the byte test.
				ctx.R1 = ctx.R4 + ctx.R7;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto _080980f8;
				_080980f0:
				Cycles += ROMFetch(4, 0, 0, 0, 0);
				if (Cycles >= NextEvent)
				{
					HandleEvents(ctx);
				}
				ctx.R1 = ctx.R1 + 1;
				ctx.R2 = ctx.R2 + 1;
				uint32_t _0x080980f8_local0;
				uint32_t _0x080980f8_local1;
				uint32_t _0x080980f8_local2;
				_0x080980f8_local0 = ctx.R2;
				_0x080980f8_local1 = ctx.R5;
				_0x080980f8_local2 = _0x080980f8_local0 - _0x080980f8_local1;
				ctx.N = (_0x080980f8_local2 >> 31) != 0;
				ctx.V = ((_0x080980f8_local0 ^ _0x080980f8_local1) & (_0x080980f8_local0 ^ _0x080980f8_local2)) >> 31 != 0;
				if (ctx.N == ctx.V)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto _0808810c;
				}
				_080980f8:
				Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
				// A zero byte advances to the next one until R2 reaches the width, while a nonzero
				// byte leaves the loop early with R2 below the width.
				ctx.R0 = Read8(ctx.R1, 3505967352u);
				uint32_t _0x08098108_local0;
				_0x08098108_local0 = ctx.R0;
				ctx.Z = _0x08098108_local0 == 0;
				if (ctx.Z)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto _080980f0;
				}
			}
			_0808810c:
			Cycles += ROMFetch(2, 0, 0, 0, 0);
			uint32_t _0x0808810c_local0;
			// R2 equal to the width means the whole run was zero, so the start index goes into R9;
			// otherwise the next start is tried.
			_0x0808810c_local0 = ctx.R2 - ctx.R5;
			ctx.Z = _0x0808810c_local0 == 0;
			if (!ctx.Z)
			{
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto _080980d2;
			}
			Cycles += ROMFetch(1, 0, 0, 0, 0);
			ctx.R9 = ctx.R4;
		}
		Cycles += ROMFetch(4, 0, 0, 0, 0);
		ctx.R0 = 1;
		// Builds −1 to compare with R9; no run found sends the method to nullsub_96 and then to
		// the exit that returns 0.
		ctx.R0 = 0 - ctx.R0;
		uint32_t _0x08098120_local0;
		uint32_t _0x08098120_local1;
		uint32_t _0x08098120_local2;
		_0x08098120_local0 = ctx.R9;
		_0x08098120_local1 = ctx.R0;
		_0x08098120_local2 = _0x08098120_local0 - _0x08098120_local1;
		ctx.Z = _0x08098120_local2 == 0;
		if (ctx.Z)
		{
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		}
		else
		{
			Cycles += 4 + ROMFetch(6, 2, 2, 2, 2);
			ctx.R4 = 0;
			ctx.R3 = 0x0203B45C;
			// Tests bit 0 of the byte at offset 0x8DF8 from the pointer stored at 0x0203B45C; if
			// it is clear, R4 stays 0 and the count check below sees 0.
			ctx.R0 = Loads.Word(ctx.R3, 411048064u);
			ctx.R2 = 0x8DF8;
			ctx.R0 = ctx.R0 + ctx.R2;
			ctx.R1 = Read8(ctx.R0, 1074282504u);
			ctx.R0 = 1;
			ctx.R0 = ctx.R0 & ctx.R1;
			uint32_t _0x08098140_local0;
			_0x08098140_local0 = ctx.R0;
			ctx.Z = _0x08098140_local0 == 0;
			if (ctx.Z)
			{
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Cycles += ROMFetch(4, 0, 0, 0, 0);
				// Sets up a scan over records 100 bytes apart that starts at offset 0x8DF8. R7
				// keeps the address of the pointer so the loop reloads it each pass, R5 keeps the
				// offset and R3 the bit-0 mask.
				ctx.R7 = ctx.R3;
				ctx.R5 = ctx.R2;
				ctx.R2 = 0;
				ctx.R3 = 1;
				_08098152:
				Cycles += ROMFetch(4, 0, 0, 0, 0);
				if (Cycles >= NextEvent)
				{
					HandleEvents(ctx);
				}
				// Each pass counts one more record with bit 0 set and looks at the next one. If
				// records 0 and 1 are set and record 2 is clear, the count ends at 2. The scan
				// stops at 4 without reading a fifth record.
				ctx.R2 = ctx.R2 + 100;
				ctx.R4 = ctx.R4 + 1;
				uint32_t _0x08098154_local0;
				uint32_t _0x08098154_local1;
				uint32_t _0x08098154_local2;
				_0x08098154_local0 = ctx.R4;
				_0x08098154_local1 = 3;
				_0x08098154_local2 = _0x08098154_local0 - _0x08098154_local1;
				ctx.N = (_0x08098154_local2 >> 31) != 0;
				ctx.Z = _0x08098154_local2 == 0;
				ctx.V = ((_0x08098154_local0 ^ _0x08098154_local1) & (_0x08098154_local0 ^ _0x08098154_local2)) >> 31 != 0;
				if (!ctx.Z && ctx.N == ctx.V)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto _08098176;
				}
				Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
				ctx.R0 = Loads.Word(ctx.R7, 423631168u);
				ctx.R0 = ctx.R2 + ctx.R0;
				ctx.R0 = ctx.R0 + ctx.R5;
				ctx.R1 = Read8(ctx.R0, 1074282504u);
				ctx.R0 = ctx.R3;
				ctx.R0 = ctx.R0 & ctx.R1;
				uint32_t _0x08098172_local0;
				_0x08098172_local0 = ctx.R0;
				ctx.Z = _0x08098172_local0 == 0;
				if (ctx.Z)
				{
					goto _08098176;
				}
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto _08098152;
			}
			_08098176:
			Cycles += ROMFetch(2, 0, 0, 0, 0);
			uint32_t _0x0809817a_local0;
			uint32_t _0x0809817a_local1;
			uint32_t _0x0809817a_local2;
			_0x0809817a_local0 = ctx.R4;
			_0x0809817a_local1 = 4;
			_0x0809817a_local2 = _0x0809817a_local0 - _0x0809817a_local1;
			ctx.Z = _0x0809817a_local2 == 0;
			// Four leading records with bit 0 set make the method fail through nullsub_96; any
			// smaller count goes on to the slot scan.
			if (ctx.Z)
			{
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				// Scans four pointer slots starting at offset 0x1357C of the 0x0203B418 block, 4
				// bytes apart, for the first one whose word EntityIsValid rejects.
				ctx.R4 = 0;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto _0809819a;
				_08098186:
				Cycles += ROMFetch(1, 0, 0, 0, 0);
				if (Cycles >= NextEvent)
				{
					HandleEvents(ctx);
				}
				ctx.R4 = ctx.R4 + 1;
				_0809819a:
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				uint32_t _0x0809819a_local0;
				uint32_t _0x0809819a_local1;
				uint32_t _0x0809819a_local2;
				_0x0809819a_local0 = ctx.R4;
				_0x0809819a_local1 = 3;
				_0x0809819a_local2 = _0x0809819a_local0 - _0x0809819a_local1;
				ctx.N = (_0x0809819a_local2 >> 31) != 0;
				ctx.Z = _0x0809819a_local2 == 0;
				ctx.V = ((_0x0809819a_local0 ^ _0x0809819a_local1) & (_0x0809819a_local0 ^ _0x0809819a_local2)) >> 31 != 0;
				if (!ctx.Z && ctx.N == ctx.V)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += 4 + ROMFetch(3, 2, 4, 1, 3);
					ctx.R0 = 0x0203B418;
					ctx.R0 = Loads.Word(ctx.R0, 1258769159u);
					ctx.R1 = ctx.R4 << 2;
					ctx.R3 = 0x0001357C;
					ctx.R0 = ctx.R0 + ctx.R3;
					uint32_t _0x080981ac_local0;
					uint32_t _0x080981ac_local1;
					uint32_t _0x080981ac_local2;
					_0x080981ac_local0 = ctx.R0;
					_0x080981ac_local1 = ctx.R1;
					_0x080981ac_local2 = _0x080981ac_local0 + _0x080981ac_local1;
					ctx.N = (_0x080981ac_local2 >> 31) != 0;
					ctx.Z = _0x080981ac_local2 == 0;
					ctx.C = _0x080981ac_local2 < _0x080981ac_local0;
					ctx.V = ((_0x080981ac_local0 ^ _0x080981ac_local2) & (_0x080981ac_local1 ^ _0x080981ac_local2)) >> 31 != 0;
					ctx.R0 = _0x080981ac_local2;
					// Loads slot R4 for EntityIsValid, for example slot 2 at offset 0x13584; a
					// nonzero low byte skips to the next slot.
					ctx.R0 = Loads.Word(ctx.R0, 4228054018u);
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x0806F8DD;
					Funcs.EntityIsValid(ctx);
					if (IsUnwinding && !TryResumeAt(0x0806F8DC)) return;
					Cycles += ROMFetch(3, 0, 0, 0, 0);
					ctx.R0 = ctx.R0 << 24;
					uint32_t _0x08098236_local0;
					_0x08098236_local0 = ctx.R0;
					ctx.Z = _0x08098236_local0 == 0;
					if (!ctx.Z)
					{
						Cycles += ROMFetch(1, 1, 0, 0, 0);
						goto _08098186;
					}
				}
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				uint32_t _0x08098244_local0;
				uint32_t _0x08098244_local1;
				uint32_t _0x08098244_local2;
				_0x08098244_local0 = ctx.R4;
				_0x08098244_local1 = 4;
				_0x08098244_local2 = _0x08098244_local0 - _0x08098244_local1;
				ctx.Z = _0x08098244_local2 == 0;
				ctx.C = _0x08098244_local0 >= _0x08098244_local1;
				ctx.V = ((_0x08098244_local0 ^ _0x08098244_local1) & (_0x08098244_local0 ^ _0x08098244_local2)) >> 31 != 0;
				// If the scan ran past slot 3, all four slots were valid and the method fails
				// through nullsub_96. Otherwise a free slot exists, so R0 becomes 1 and the jump
				// skips the store of 0 at the shared exit.
				if (ctx.Z)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += ROMFetch(2, 0, 0, 0, 0);
					uint32_t _0x08098248_local1;
					_0x08098248_local1 = 1;
					ctx.N = (_0x08098248_local1 >> 31) != 0;
					ctx.Z = _0x08098248_local1 == 0;
					ctx.R0 = _0x08098248_local1;
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto _080981fc;
				}
			}
		}
		Cycles += ROMFetch(4, 0, 0, 0, 0);
		uint32_t _0x080981d0_local0;
		uint32_t _0x080981d0_local1;
		uint32_t _0x080981d0_local2;
		_0x080981d0_local0 = ctx.R6;
		_0x080981d0_local1 = 0;
		_0x080981d0_local2 = _0x080981d0_local0 + _0x080981d0_local1;
		ctx.N = (_0x080981d0_local2 >> 31) != 0;
		ctx.Z = _0x080981d0_local2 == 0;
		ctx.C = _0x080981d0_local2 < _0x080981d0_local0;
		ctx.V = ((_0x080981d0_local0 ^ _0x080981d0_local2) & (_0x080981d0_local1 ^ _0x080981d0_local2)) >> 31 != 0;
		ctx.R0 = _0x080981d0_local2;
		// nullsub_96 gets the two arguments in their original order; after it returns, control
		// falls into the shared exit and the method returns 0.
		ctx.R1 = ctx.R8;
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0806F8FD;
		Funcs.nullsub_96(ctx);
		if (IsUnwinding && !TryResumeAt(0x0806F8FC)) return;
	}
	// The shared failure exit. Every rejected gate jumps here, and the store of 0 is the method's
	// result on each of those paths.
	_08097e20:
	Cycles += ROMFetch(1, 0, 0, 0, 0);
	ctx.R0 = 0;
	ctx.N = (ctx.R0 >> 31) != 0;
	ctx.Z = ctx.R0 == 0;
	// The epilogue undoes both pushes in reverse: first the 12-byte frame holding the caller's
	// R8–R10, through R3–R5.
	_080981fc:
	Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
	uint32_t _080981dc_local1;
	_080981dc_local1 = ctx.R13;
	uint32_t _080981dc_local2;
	_080981dc_local2 = _080981dc_local1;
	ctx.R3 = Read32(_080981dc_local2, 1184974497u);
	ctx.R4 = Read32(_080981dc_local2+4, 1184974497u);
	ctx.R5 = Read32(_080981dc_local2+8, 1184974497u);
	Cycles -= SequentialSaving(_080981dc_local2, 3);
	ctx.R13 = _080981dc_local1 + 12;
	ctx.R8 = ctx.R3;
	ctx.R9 = ctx.R4;
	ctx.R10 = ctx.R5;
	uint32_t _080981e0_local1;
	_080981e0_local1 = ctx.R13;
	uint32_t _080981e0_local2;
	_080981e0_local2 = _080981e0_local1;
	// Then the first frame restores R4–R7, leaving R13 at the saved return address.
	ctx.R4 = Read32(_080981e0_local2, 1191724808u);
	ctx.R5 = Read32(_080981e0_local2+4, 1191724808u);
	ctx.R6 = Read32(_080981e0_local2+8, 1191724808u);
	ctx.R7 = Read32(_080981e0_local2+12, 1191724808u);
	Cycles -= SequentialSaving(_080981e0_local2, 4);
	ctx.R13 = _080981e0_local1 + 16;
	uint32_t _080981f4_local1;
	_080981f4_local1 = ctx.R13;
	uint32_t _080981f4_local2;
	_080981f4_local2 = _080981f4_local1;
	// The saved R14 is popped into R1, and R13 ends 36 bytes above its value after both pushes,
	// which is where it was on entry.
	ctx.R1 = Read32(_080981f4_local2, 1198540656u);
	ctx.R13 = _080981f4_local1 + 4;
	uint32_t _0x08098234_local0;
	_0x08098234_local0 = ctx.R1;
	Cycles += JumpCycles(_0x08098234_local0, (_0x08098234_local0 & 1) != 0);
	// A return address matching the entry lr needs nothing more, because returning from the method
	// resumes the caller.
	if ((_0x08098234_local0 & ~1u) != lr)
	{
		// A different address that lies within 0x0806F662–0x0806F90B, the range that holds this
		// method's own return addresses, raises JumpError instead of jumping.
		if ((_0x08098234_local0 & ~1u) >= 0x0806F662 && (_0x08098234_local0 & ~1u) <= 0x0806F90B)
		{
			throw JumpError("TryRecruitMonster", 0x0806F90A, _0x08098234_local0);
		}
		else
		{
			// Any other differing address is handed to IndirectJump, so control goes wherever the
			// stack says rather than back to the caller.
			IndirectJump(ctx, _0x08098234_local0);
		}
	}
	return;
			}
        }
    }
}
