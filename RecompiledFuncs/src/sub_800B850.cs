/*
 * Two routines share an array of 8-byte entries at 0x202D608, whose signed 16-bit count is stored
 * at 0x203B0AA. sub_800B850 removes the first entry whose leading halfword equals the caller's
 * key, shifts later entries down and decrements the count. It calls DisableInterrupts before the
 * edit and EnableInterrupts afterwards only when the low byte DisableInterrupts returned was
 * nonzero. VBlankIntr increments a 32-bit counter, runs SoundVSync, BlinkSavingIcon and an
 * optional callback, copies the array to 0x202D648 and the count to 0x203B0AC, may call
 * UpdateSound, and ends with AckInterrupt. UnusedIntrFunc just returns, and every routine adds its
 * emulated cost to Cycles and services events once Cycles reaches NextEvent.
 */
using System;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
	public static partial class Original
	{
		public static void sub_800B850(LibRecomp.RecompContext ctx)
		{
			// The caller's return address without the Thumb bit; the epilogue compares the popped
			// address with it to choose between a plain C# return and an IndirectJump.
			uint sp_return = ctx.R14 & ~1u;
			Cycles += ROMFetch(3, 1, 1, 0, 0);
			if (Cycles >= NextEvent) HandleEvents(ctx);
			uint sp = ctx.R13;
			sp -= 20;
			// Pushes R4–R7 and the link register as one 20-byte block; the epilogue pops the first
			// four and then the saved R14 separately.
			Write32(sp + 0, ctx.R4);
			Write32(sp + 4, ctx.R5);
			Write32(sp + 8, ctx.R6);
			Write32(sp + 12, ctx.R7);
			Write32(sp + 16, ctx.R14);
			Cycles -= SequentialSaving(sp, 5);
			ctx.R13 = sp;
			// Sign-extends the key from its low 16 bits, e.g. 0x0001FFFF becomes 0xFFFF0000 after
			// the left shift and -1 (0xFFFFFFFF) after the arithmetic right shift; that value
			// stays in R6 for the whole search.
			ctx.R0 <<= 16;
			uint _r0 = (uint)((int)ctx.R0 >> 16);
			ctx.N = ((int)_r0 < 0);
			ctx.Z = (_r0 == 0);
			ctx.C = (ctx.R0 & 0x8000) != 0;
			ctx.R6 = _r0;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			// R14 is set to the resume address before each call, and the matching TryResumeAt
			// value is that address without the Thumb bit (0x800B85A is 134264922).
			ctx.R14 = (uint)(0x800B85A | 1);
			Funcs.DisableInterrupts(ctx);
			// Return location
			if (IsUnwinding && !TryResumeAt(134264922u)) return;
			Cycles += 3 + ROMFetch(6, 2, 2, 1, 2);
			// Keeps only the low byte of what DisableInterrupts left in R0; a nonzero byte later
			// means EnableInterrupts gets called.
			ctx.R0 = (ctx.R0 << 24);
			ctx.R5 = ctx.R0 >> 24;
			ctx.R2 = (uint)(0x0);
			// R4 walks the entry array in 8-byte steps, R3 points at the signed halfword count and
			// R2 is the index, starting at 0.
			ctx.R4 = (uint)(0x202D608);
			ctx.R3 = (uint)(0x203B0AA);
			ctx.R1 = (uint)(0x0);
			{ ctx.R0 = SignedHalfword(ctx.R3 + ctx.R1, 3659782691u); }
			{
				// Signed compare of index against count; N == V below means index >= count, so a
				// count of zero or less skips the search.
				uint lhs = ctx.R2;
				uint rhs = ctx.R0;
				uint res = lhs - rhs;
				ctx.N = ((int)res < 0);
				ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
			}
			bool entryFound = false;
			if (ctx.N == ctx.V)
			{
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Cycles += 0 + ROMFetch(1, 0, 0, 0, 0);
				ctx.R1 = ctx.R3;
				while (true)
				{
					// Linear search: each pass compares the entry's first signed halfword with the
					// key and either handles the match or moves on.
					Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
					if (Cycles >= NextEvent) HandleEvents(ctx);
					ctx.R7 = (uint)(0x0);
					{ ctx.R0 = SignedHalfword(ctx.R4 + ctx.R7, 3508064536u); }
					uint diff = ctx.R0 - ctx.R6;
					ctx.Z = (diff == 0);
					if (!ctx.Z)
					{
						Cycles += 0 + ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						// On a match the count is decremented in place before being read again, so
						// the shift loop below runs against the new count.
						Cycles += 2 + ROMFetch(1, 1, 3, 0, 2);
						{ ctx.R0 = Halfword(ctx.R1, 2148040712u); }
						ctx.R0 = ctx.R0 - 1u;
						Write16(ctx.R1, (ushort)ctx.R0);
						ctx.R3 = (uint)(0x0);
						{ ctx.R0 = SignedHalfword(ctx.R1 + ctx.R3, 3658013192u); }
						{
							uint lhs = ctx.R2;
							uint rhs = ctx.R0;
							uint res = lhs - rhs;
							ctx.N = ((int)res < 0);
							ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
						}
						if (ctx.N == ctx.V)
						{
							Cycles += 0 + ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							// Shifts every later entry down one slot by copying the 8 bytes at
							// R4+8 to R4. Example: count 3, keys 5,7,9, key 7 matches index 1;
							// count becomes 2, one copy moves the key-9 entry to index 1, R2
							// becomes 2 and the loop ends. A match at the last index copies
							// nothing.
							Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
							ctx.R3 = (uint)(0x203B0AA);
							while (true)
							{
								Cycles += 3 + ROMFetch(2, 0, 2, 2, 2);
								if (Cycles >= NextEvent) HandleEvents(ctx);
								{ ctx.R0 = Word(ctx.R4 + 8u, 3288581123u); }
								{ ctx.R1 = Word(ctx.R4 + 12u, 838939137u); }
								uint sections822731436 = ctx.R4;
								uint sectionh822731436 = sections822731436;
								Write32(sectionh822731436 + 0, ctx.R0);
								Write32(sectionh822731436 + 4, ctx.R1);
								Cycles -= SequentialSaving(sectionh822731436, 2);
								ctx.R4 = sections822731436 + 8;
								ctx.R2 = ctx.R2 + 1u;
								ctx.R7 = (uint)(0x0);
								{ ctx.R0 = SignedHalfword(ctx.R3 + ctx.R7, 3690454007u); }
								{
									uint lhs = ctx.R2;
									uint rhs = ctx.R0;
									uint res = lhs - rhs;
									ctx.N = ((int)res < 0);
									ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
								}
								if (ctx.N == ctx.V)
								{
									break;
								}
								Cycles += ROMFetch(1, 1, 0, 0, 0);
							}
						}
						// Interrupts are re-enabled only when the saved byte in R5 is nonzero.
						Cycles += 0 + ROMFetch(1 + 1, 0, 0, 0, 0);
						{
							uint lhs = ctx.R5;
							uint rhs = (uint)(0x0);
							uint res = lhs - rhs;
							ctx.N = ((int)res < 0);
							ctx.Z = (res == 0);
							ctx.C = (lhs >= rhs);
							ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
						}
						if (ctx.Z)
						{
							Cycles += ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Cycles += 0 + ROMFetch(1 + 1, 0, 0, 0, 0);
							Cycles += ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = (uint)(0x800B89E | 1);
							Funcs.EnableInterrupts(ctx);
							// Return location
							if (IsUnwinding && !TryResumeAt(134264990u)) return;
							Cycles += ROMFetch(1, 0, 0, 0, 0);
							Cycles += ROMFetch(1, 1, 0, 0, 0);
						}
						// Marks the match so the not-found path below does not repeat the
						// interrupt check.
						entryFound = true;
						break;
					}
					// No match: index and pointer advance together, and the search stops once the
					// index reaches the count.
					Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
					ctx.R2 = ctx.R2 + 1u;
					ctx.R4 = ctx.R4 + 8u;
					ctx.R7 = (uint)(0x0);
					{ ctx.R0 = SignedHalfword(ctx.R3 + ctx.R7, 3688684508u); }
					{
						uint lhs = ctx.R2;
						uint rhs = ctx.R0;
						uint res = lhs - rhs;
						ctx.N = ((int)res < 0);
						ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
					}
					if (ctx.N == ctx.V)
					{
						break;
					}
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
			}
			// Reached when the count was not positive or no entry matched; the interrupt state is
			// handled the same way as after a removal.
			if (!entryFound)
			{
				Cycles += 0 + ROMFetch(1 + 1, 0, 0, 0, 0);
				{
					uint lhs = ctx.R5;
					uint rhs = (uint)(0x0);
					uint res = lhs - rhs;
					ctx.N = ((int)res < 0);
					ctx.Z = (res == 0);
					ctx.C = (lhs >= rhs);
					ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
				}
				if (ctx.Z)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += 0 + ROMFetch(1 + 1, 0, 0, 0, 0);
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = (uint)(0x800B8BC | 1);
					Funcs.EnableInterrupts(ctx);
					// Return location
					if (IsUnwinding && !TryResumeAt(134265020u)) return;
				}
			}
			Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
			uint sections815187260 = ctx.R13;
			uint sectionh815187260 = sections815187260;
			// Restores R4–R7 from the block pushed on entry, then pops the saved link value into
			// R0.
			ctx.R4 = Read32(sectionh815187260 + 0, 1191200512u);
			ctx.R5 = Read32(sectionh815187260 + 4, 1191200512u);
			ctx.R6 = Read32(sectionh815187260 + 8, 1191200512u);
			ctx.R7 = Read32(sectionh815187260 + 12, 1191200512u);
			Cycles -= SequentialSaving(sectionh815187260, 4);
			ctx.R13 = sections815187260 + 16;
			uint sections820787008 = ctx.R13;
			uint sectionh820787008 = sections820787008;
			ctx.R0 = Read32(sectionh820787008 + 0u, 0u);
			ctx.R13 = sections820787008 + 4;
			uint segoutCall0 = ctx.R0;
			Cycles += JumpCycles(segoutCall0, (segoutCall0 & 1u) != 0);
			// A popped address equal to the incoming R14 returns normally; one inside this
			// routine's own code range raises JumpError; anything else continues through
			// IndirectJump.
			if ((ctx.R0 & ~1u) == sp_return) {
			} else if ((ctx.R0 & ~1u) >= 0x800B852u && (ctx.R0 & ~1u) < 0x800B8C2u) {
				throw JumpError("sub_800B850", 134265024u, ctx.R0);
			} else {
				IndirectJump(ctx, ctx.R0);
				return;
			}
		}

		/// <summary>
		/// Does nothing but charge one fetch and return through R14.
		/// </summary>
		public static void UnusedIntrFunc(LibRecomp.RecompContext ctx)
		{
			uint sp_return = ctx.R14 & ~1u;
			Cycles += ROMFetch(1, 0, 0, 0, 0);
			if (Cycles >= NextEvent) HandleEvents(ctx);
			uint segoutCall0 = ctx.R14;
			Cycles += JumpCycles(segoutCall0, (segoutCall0 & 1u) != 0);
			if ((ctx.R14 & ~1u) == sp_return) {
			} else {
				IndirectJump(ctx, ctx.R14);
				return;
			}
		}

		public static void VBlankIntr(LibRecomp.RecompContext ctx)
		{
			uint sp_return = ctx.R14 & ~1u;
			Cycles += 2 + ROMFetch(3, 4, 4, 2, 0);
			if (Cycles >= NextEvent) HandleEvents(ctx);
			// Pushes R4–R7 and R14, then copies R8–R10 into R5–R7 and pushes those too, because
			// R8–R10 are overwritten below as address holders and restored before returning.
			uint sp = ctx.R13;
			sp -= 20;
			Write32(sp + 0, ctx.R4);
			Write32(sp + 4, ctx.R5);
			Write32(sp + 8, ctx.R6);
			Write32(sp + 12, ctx.R7);
			Write32(sp + 16, ctx.R14);
			Cycles -= SequentialSaving(sp, 5);
			ctx.R13 = sp;
			ctx.R7 = ctx.R10;
			ctx.R6 = ctx.R9;
			ctx.R5 = ctx.R8;
			uint sp807130132 = ctx.R13;
			uint sp807130136 = sp807130132;
			sp807130136 -= 12;
			Write32(sp807130136 + 0u, ctx.R5);
			Write32(sp807130136 + 4u, ctx.R6);
			Write32(sp807130136 + 8u, ctx.R7);
			Cycles -= SequentialSaving(sp807130136, 3);
			ctx.R13 = sp807130132 - 12;
			// Adds 1 to the 32-bit word at 0x203B0A0, wrapping from 0xFFFFFFFF to 0.
			ctx.R0 = (uint)(0x203B0A0);
			{ ctx.R1 = Word(ctx.R0, 1610702849u); }
			{
				uint lhs = ctx.R1;
				uint rhs = 1u;
				uint res = lhs + rhs;
				ctx.N = ((int)res < 0);
				ctx.Z = (res == 0);
				ctx.C = (res < lhs);
				ctx.V = (int)(((lhs ^ rhs ^ 0xFFFFFFFFu) & (lhs ^ res))) < 0;
				ctx.R1 = res;
			}
			Write32(ctx.R0, ctx.R1);
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = (uint)(0x800B8DE | 1);
			Funcs.SoundVSync(ctx);
			// Return location
			if (IsUnwinding && !TryResumeAt(134265054u)) return;
			Cycles += ROMFetch(2, 0, 0, 0, 0);
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = (uint)(0x800B8E2 | 1);
			Funcs.BlinkSavingIcon(ctx);
			// Return location
			if (IsUnwinding && !TryResumeAt(134265058u)) return;
			Cycles += 2 + ROMFetch(1 + 1, 1 + 0, 1, 1, 1);
			// Loads the word at 0x202D5F0+4; when it is nonzero _call_via_r0 is called with it in
			// R0, and a zero word skips the call.
			ctx.R0 = (uint)(0x202D5F0);
			{ ctx.R0 = Word(ctx.R0 + 4u, 3489779713u); }
			{
				uint lhs = ctx.R0;
				uint rhs = (uint)(0x0);
				uint res = lhs - rhs;
				ctx.N = ((int)res < 0);
				ctx.Z = (res == 0);
				ctx.C = (lhs >= rhs);
				ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
			}
			if (ctx.Z)
			{
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = (uint)(0x800B8EE | 1);
				Funcs._call_via_r0(ctx);
				// Return location
				if (IsUnwinding && !TryResumeAt(134265070u)) return;
			}
			Cycles += 7 + ROMFetch(9, 6, 6, 1, 6);
			ctx.R2 = (uint)(0x0);
			// Sets up the copy: R6 and R7 point at the live count and its copy, and R12, R8, R9
			// and R10 hold addresses needed after the loop, since R1 is reused inside it.
			ctx.R3 = (uint)(0x203B0AA);
			ctx.R1 = (uint)(0x0);
			{ ctx.R0 = SignedHalfword(ctx.R3 + ctx.R1, 1327189787u); }
			ctx.R6 = ctx.R3;
			ctx.R7 = (uint)(0x203B0AC);
			ctx.R1 = (uint)(0x203B0AE);
			ctx.R12 = ctx.R1;
			ctx.R1 = (uint)(0x203B0B0);
			ctx.R8 = ctx.R1;
			ctx.R1 = (uint)(0x203B0B2);
			ctx.R9 = ctx.R1;
			ctx.R1 = (uint)(0x203B099);
			ctx.R10 = ctx.R1;
			{
				uint lhs = ctx.R2;
				uint rhs = ctx.R0;
				uint res = lhs - rhs;
				ctx.N = ((int)res < 0);
				ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
			}
			// Copies entries only while the index is below the signed count at 0x203B0AA; a count
			// of 0 or less copies nothing.
			if (ctx.N == ctx.V)
			{
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Cycles += 2 + ROMFetch(2, 2, 0, 1, 1);
				ctx.R5 = (uint)(0x202D608);
				ctx.R4 = (uint)(0x202D648);
				while (true)
				{
					// Each pass moves one 8-byte entry from the array at R5 (0x202D608) to the
					// same slot of the array at R4 (0x202D648), advancing both pointers.
					Cycles += 2 + ROMFetch(2, 0, 2, 1, 2);
					if (Cycles >= NextEvent) HandleEvents(ctx);
					uint sections807130108 = ctx.R5;
					uint sectionh807130108 = sections807130108;
					ctx.R0 = Read32(sectionh807130108 + 0u, 838939137u);
					ctx.R1 = Read32(sectionh807130108 + 4u, 838939137u);
					Cycles -= SequentialSaving(sectionh807130108, 2);
					ctx.R5 = sections807130108 + 8;
					uint sections807130116 = ctx.R4;
					uint sectionh807130116 = sections807130116;
					Write32(sectionh807130116 + 0u, ctx.R0);
					Write32(sectionh807130116 + 4u, ctx.R1);
					Cycles -= SequentialSaving(sectionh807130116, 2);
					ctx.R4 = sections807130116 + 8;
					ctx.R2 = ctx.R2 + 1u;
					ctx.R1 = (uint)(0x0);
					{ ctx.R0 = SignedHalfword(ctx.R3 + ctx.R1, 3690519544u); }
					{
						uint lhs = ctx.R2;
						uint rhs = ctx.R0;
						uint res = lhs - rhs;
						ctx.N = ((int)res < 0);
						ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
					}
					if (ctx.N == ctx.V)
					{
						break;
					}
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
			}
			Cycles += 3 + ROMFetch(5, 5, 6, 2, 2);
			{ ctx.R0 = Halfword(ctx.R6, 553722113u); }
			Write16(ctx.R7, (ushort)ctx.R0);
			// 0 − 1 gives 0xFFFFFFFF, so each of the halfwords at 0x203B0AE, 0x203B0B0 and
			// 0x203B0B2 is set to 0xFFFF.
			ctx.R1 = 1u;
			ctx.R1 = 0u - ctx.R1;
			ctx.R0 = ctx.R1;
			ctx.R1 = ctx.R12;
			Write16(ctx.R1, (ushort)ctx.R0);
			ctx.R1 = ctx.R8;
			Write16(ctx.R1, (ushort)ctx.R0);
			ctx.R1 = ctx.R9;
			Write16(ctx.R1, (ushort)ctx.R0);
			// Writes halfword 0x28 to I/O address 0x4000004.
			ctx.R1 = (uint)(0x4000004);
			ctx.R0 = (uint)(0x28);
			Write16(ctx.R1, (ushort)ctx.R0);
			ctx.R1 = ctx.R10;
			{ ctx.R0 = Read8(ctx.R1, 3506557185u); }
			{
				uint lhs = ctx.R0;
				uint rhs = (uint)(0x0);
				uint res = lhs - rhs;
				ctx.N = ((int)res < 0);
				ctx.Z = (res == 0);
				ctx.C = (lhs >= rhs);
				ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
			}
			if (!ctx.Z)
			{
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Cycles += 0 + ROMFetch(1 + 1, 0, 0, 0, 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = (uint)(0x800B948 | 1);
				Funcs.UpdateSound(ctx);
				// Return location
				if (IsUnwinding && !TryResumeAt(134265160u)) return;
			}
			Cycles += ROMFetch(3, 0, 0, 0, 0);
			// Loads the constant 1 with its flag effects and passes it to AckInterrupt in R0.
			uint lhs822726548 = 1u;
			ctx.N = ((int)lhs822726548 < 0);
			ctx.Z = (lhs822726548 == 0);
			ctx.R0 = 1u;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = (uint)(0x800B94E | 1);
			Funcs.AckInterrupt(ctx);
			// Return location
			if (IsUnwinding && !TryResumeAt(134265166u)) return;
			Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
			// Pops the three saved high registers through R3–R5 back into R8–R10, then R4–R7, then
			// the return address into R0.
			uint sections810997260 = ctx.R13;
			uint sectionh810997260 = sections810997260;
			ctx.R3 = Read32(sectionh810997260 + 0, 1184974497u);
			ctx.R4 = Read32(sectionh810997260 + 4, 1184974497u);
			ctx.R5 = Read32(sectionh810997260 + 8, 1184974497u);
			Cycles -= SequentialSaving(sectionh810997260, 3);
			ctx.R13 = sections810997260 + 12;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			ctx.R10 = ctx.R5;
			uint sections810379008 = ctx.R13;
			uint sectionh810379008 = sections810379008;
			ctx.R4 = Read32(sectionh810379008 + 0, 1191200512u);
			ctx.R5 = Read32(sectionh810379008 + 4, 1191200512u);
			ctx.R6 = Read32(sectionh810379008 + 8, 1191200512u);
			ctx.R7 = Read32(sectionh810379008 + 12, 1191200512u);
			Cycles -= SequentialSaving(sectionh810379008, 4);
			ctx.R13 = sections810379008 + 16;
			uint sections822731460 = ctx.R13;
			uint sectionh822731460 = sections822731460;
			ctx.R0 = Read32(sectionh822731460 + 0u, 2963320992u);
			ctx.R13 = sections822731460 + 4;
			uint segoutCall0 = ctx.R0;
			Cycles += JumpCycles(segoutCall0, (segoutCall0 & 1u) != 0);
			// Same return dispatch as in sub_800B850, with this routine's own address range
			// guarding against a jump back into itself.
			if ((ctx.R0 & ~1u) == sp_return) {
			} else if ((ctx.R0 & ~1u) >= 0x800B8CAu && (ctx.R0 & ~1u) < 0x800B988u) {
				throw JumpError("VBlankIntr", 134265178u, ctx.R0);
			} else {
				IndirectJump(ctx, ctx.R0);
				return;
			}
		}
	}
}
