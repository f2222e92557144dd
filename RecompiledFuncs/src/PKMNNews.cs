/*
 * Builds the on-screen news menu and counts or probes news slots, operating on an emulated Thumb
 * register context (`ctx`) and a cycle-counting `Scheduler`. `GetNumPKMNNews` calls
 * `CheckPKMNNewsSlot` for slots 0 through 55. It writes each occupied slot index as a byte to the
 * buffer addressed by the word at 0x0203b2cc and returns the count. `HasNoPKMNNews` makes the same
 * scan but stops at the first occupied slot. `CreatePKMNNewsMenu` reads that same buffer: for each
 * visible row it takes a slot byte, asks `GetPokemonMailHeadline` for text and prints it, so the
 * list must be filled before the menu is drawn. Every method saves callee-saved registers on the
 * emulated stack and returns through the popped return address.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
	public static partial class Original
	{
		/// <summary>
		/// Prepares and draws a page of the menu. The structure pointer P is read from 0x0203b2cc
		/// and the word at P+0x6c is passed to every helper. The method prints a fixed string and a
		/// number, then draws one row per entry up to the halfword count at P+0x52, and finally
		/// calls `sub_80073E0`.
		/// </summary>
		public static void CreatePKMNNewsMenu(RecompContext ctx)
		{
			{
				// The caller's return address with the Thumb bit cleared; the exit compares the
				// popped return address against it to decide whether a plain C# return is enough.
				uint thumbAddr = ctx.R14 & ~1u;
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 3, 2, 1);
				// Lets pending scheduler events run once the cycle count reaches the next event,
				// here at entry and again at the head of each loop pass.
				if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
				{
					// Pushes R4–R7 and LR as 20 bytes below SP, lowest register at the lowest
					// address, matching the pops at the end.
					uint spBase = ctx.R13;
					uint spOff = spBase - 20u;
					Write32(spOff + 0, ctx.R4);
					Write32(spOff + 4, ctx.R5);
					Write32(spOff + 8, ctx.R6);
					Write32(spOff + 12, ctx.R7);
					Write32(spOff + 16, ctx.R14);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(spOff, 5);
					ctx.R13 = spBase - 20u;
				}
				// Reserves 8 bytes for the two stacked arguments stored at SP+0 and SP+4 before
				// the print calls; released again before the registers are restored.
				ctx.R13 = ctx.R13 - 8u;
				// R4 keeps the address of the pointer, not the pointer, so P is re-read before
				// each use.
				ctx.R4 = 0x0203b2ccu;
				ctx.R0 = Loads.Word(ctx.R4, 0xf7ddf7ddu);
				ctx.R0 = Loads.Word(ctx.R0 + 0x6cu, 0xf9b9f9b9u);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0802b8e3u;
				Funcs.CallPrepareTextbox_8008C54(ctx);
				// After each call, if an unwind is in progress and execution cannot resume at the
				// return point, this method exits at once without restoring registers.
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0802b8e2u)) return;
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
				ctx.R0 = Loads.Word(ctx.R4, 0xf7dbf7dbu);
				ctx.R0 = Loads.Word(ctx.R0 + 0x6cu, 0xfd67fd67u);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0802b8ebu;
				Funcs.sub_80073B8(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0802b8eau)) return;
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
				// Arguments for `PrintStringOnWindow`: R0=10, R1=0, R2 a ROM address, R3 the word
				// at P+0x6c, and 0 at SP+0; the movs block also sets N and Z from R1.
				ctx.R2 = 0x080dfc04u;
				ctx.R0 = Loads.Word(ctx.R4, 0x20002000u);
				ctx.R3 = Loads.Word(ctx.R0 + 0x6cu, 0x90009000u);
				ctx.R0 = 0u;
				Write32(ctx.R13 + 0, ctx.R0);
				ctx.R0 = 0xau;
				{
					uint vR = 0u;
					ctx.N = ((int)(vR) < 0); ctx.Z = (vR == 0);
					ctx.R1 = vR;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0802b8fdu;
				Funcs.PrintStringOnWindow(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0802b8fcu)) return;
				Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 2, 4, 3, 3);
				ctx.R0 = 0x080dfbe8u;
				// R0 becomes the byte at 0x080dfbea times 8 plus 4; for example, a byte of 3 gives
				// 28.
				ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 0x2u, 0x30043004u);
				ctx.R0 = ctx.R0 << 3;
				ctx.R0 = ctx.R0 + 0x4u;
				ctx.R3 = Loads.Word(ctx.R4, 0x31563156u);
				ctx.R1 = ctx.R3;
				ctx.R1 = ctx.R1 + 0x56u;
				ctx.R5 = 0u;
				// R2 is the signed halfword at P+0x56 plus one, so a stored 0 is printed as 1;
				// SP+0 gets 7 and SP+4 the word at P+0x6c, with R1=0 and R3=2.
				ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R5, 0x21072107u);
				{
					uint vA = ctx.R2;
					uint vB = 0x1u;
					uint vR = vA + vB;
					ctx.C = vR < vA;
					ctx.V = (((vA ^ vR) & (vB ^ vR)) >> 31) != 0;
					ctx.R2 = vR;
				}
				ctx.R1 = 0x7u;
				Write32(ctx.R13 + 0, ctx.R1);
				ctx.R1 = Loads.Word(ctx.R3 + 0x6cu, 0x21002100u);
				Write32(ctx.R13 + 4, ctx.R1);
				ctx.R1 = 0u;
				{
					uint vR = 0x2u;
					ctx.N = ((int)(vR) < 0); ctx.Z = (vR == 0);
					ctx.R3 = vR;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0802b921u;
				Funcs.PrintNumOnWindow(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0802b920u)) return;
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
				// R6 is the row counter. The compare of 0 against the signed halfword at P+0x52
				// skips the whole loop when that count is zero or negative.
				ctx.R6 = 0u;
				ctx.R0 = Loads.Word(ctx.R4, 0x21002100u);
				ctx.R0 = ctx.R0 + 0x52u;
				ctx.R1 = 0u;
				ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xda2dda2du);
				{
					uint vA = ctx.R6;
					uint vB = ctx.R0;
					uint vR = vA - vB;
					ctx.N = ((vR >> 31) & 1) != 0;
					ctx.Z = vR == 0;
					ctx.C = vA >= vB;
					ctx.V = (((vA ^ vB) & (vA ^ vR)) >> 31) != 0;
				}
				if (ctx.N == ctx.V)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					// R4 is overwritten inside the loop with a slot byte, so R7 carries the
					// pointer address instead; R4–R7 survive the helper calls as callee-saved
					// registers.
					ctx.R7 = ctx.R4;
				while (true)
				{
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
					if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
					ctx.R0 = Loads.Word(ctx.R7, 0x1c311c31u);
					// `GetMenuEntryYCoord` gets R0 = P+0x38 and R1 = row; its result is kept in R5
					// and used as R1 for both row print calls.
					ctx.R0 = ctx.R0 + 0x38u;
					{
						uint vA = ctx.R6;
						uint vB = 0u;
						uint vR = vA + vB;
						ctx.N = ((vR >> 31) & 1) != 0;
						ctx.Z = vR == 0;
						ctx.C = vR < vA;
						ctx.V = (((vA ^ vR) & (vB ^ vR)) >> 31) != 0;
						ctx.R1 = vR;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x0802b93bu;
					Funcs.GetMenuEntryYCoord(ctx);
					if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0802b93au)) return;
					Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 0, 4, 2, 4);
					ctx.R5 = ctx.R0;
					ctx.R1 = Loads.Word(ctx.R7, 0x30563056u);
					ctx.R0 = ctx.R1;
					ctx.R0 = ctx.R0 + 0x56u;
					ctx.R3 = 0u;
					// Selects the slot byte at P + h(P+0x56) × h(P+0x54) + row, using the two
					// signed halfwords; for example, values 1 and 8 with row 2 read P+10.
					ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 0x23002300u);
					ctx.R0 = ctx.R0 - 2u;
					ctx.R3 = 0u;
					ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 0x19801980u);
					Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
					{
						uint vA = ctx.R2;
						uint vB = ctx.R0;
						uint vR = vA * vB;
						ctx.R0 = vR;
					}
					ctx.R0 = ctx.R0 + ctx.R6;
					ctx.R0 = ctx.R1 + ctx.R0;
					ctx.R4 = AGBModern.Memory.Read8(ctx.R0, 0x200a200au);
					// Arguments for `sub_803B6B0`: R0=10, R1=Y, R2=6, R3 the word at P+0x6c.
					ctx.R3 = Loads.Word(ctx.R1 + 0x6cu, 0x1c291c29u);
					ctx.R0 = 0xau;
					{
						uint vA = ctx.R5;
						uint vB = 0u;
						uint vR = vA + vB;
						ctx.C = vR < vA;
						ctx.V = (((vA ^ vR) & (vB ^ vR)) >> 31) != 0;
						ctx.R1 = vR;
					}
					{
						uint vR = 0x6u;
						ctx.N = ((int)(vR) < 0); ctx.Z = (vR == 0);
						ctx.R2 = vR;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x0802b961u;
					Funcs.sub_803B6B0(ctx);
					if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0802b960u)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x0802b965u;
					// `sub_802BC7C` is called with whatever registers `sub_803B6B0` left behind;
					// only R4 (the slot byte) is relied on afterwards.
					Funcs.sub_802BC7C(ctx);
					if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0802b964u)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					{
						// Passes the slot byte in R0. The returned value moves to R2 as the text
						// argument of `PrintFormattedStringOnWindow`, with R0=0x15, R1=Y, R3 the
						// word at P+0x6c and 0 at SP+0.
						uint vA = ctx.R4;
						uint vB = 0u;
						uint vR = vA + vB;
						ctx.N = ((vR >> 31) & 1) != 0;
						ctx.Z = vR == 0;
						ctx.C = vR < vA;
						ctx.V = (((vA ^ vR) & (vB ^ vR)) >> 31) != 0;
						ctx.R0 = vR;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x0802b96bu;
					Funcs.GetPokemonMailHeadline(ctx);
					if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0802b96au)) return;
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
					ctx.R2 = ctx.R0;
					ctx.R0 = Loads.Word(ctx.R7, 0x20002000u);
					ctx.R3 = Loads.Word(ctx.R0 + 0x6cu, 0x90009000u);
					ctx.R0 = 0u;
					Write32(ctx.R13 + 0, ctx.R0);
					ctx.R0 = 0x15u;
					{
						uint vA = ctx.R5;
						uint vB = 0u;
						uint vR = vA + vB;
						ctx.N = ((vR >> 31) & 1) != 0;
						ctx.Z = vR == 0;
						ctx.C = vR < vA;
						ctx.V = (((vA ^ vR) & (vB ^ vR)) >> 31) != 0;
						ctx.R1 = vR;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x0802b97du;
					Funcs.PrintFormattedStringOnWindow(ctx);
					if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0802b97cu)) return;
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
					// Advances the row and re-reads the count at P+0x52 each pass. The loop exits
					// when row ≥ count (signed), so with a count of 3 it draws rows 0, 1 and 2.
					ctx.R6 = ctx.R6 + 0x1u;
					ctx.R0 = Loads.Word(ctx.R7, 0x25002500u);
					ctx.R0 = ctx.R0 + 0x52u;
					ctx.R5 = 0u;
					ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R5, 0xdbd2dbd2u);
					{
						uint vA = ctx.R6;
						uint vB = ctx.R0;
						uint vR = vA - vB;
						ctx.N = ((vR >> 31) & 1) != 0;
						ctx.Z = vR == 0;
						ctx.C = vA >= vB;
						ctx.V = (((vA ^ vB) & (vA ^ vR)) >> 31) != 0;
					}
					if (ctx.N == ctx.V) break;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				}
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
				// After the rows, `sub_80073E0` receives the word at P+0x6c, as the first two
				// helpers did.
				ctx.R0 = 0x0203b2ccu;
				ctx.R0 = Loads.Word(ctx.R0, 0xf7dbf7dbu);
				ctx.R0 = Loads.Word(ctx.R0 + 0x6cu, 0xfd26fd26u);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0802b995u;
				Funcs.sub_80073E0(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0802b994u)) return;
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
				// Drops the argument area, then pops R4–R7 from the 16 bytes the prologue saved
				// first.
				ctx.R13 = ctx.R13 + 8u;
				{
					uint spBase = ctx.R13;
					ctx.R4 = Read32(spBase, 0x47004700u);
					ctx.R5 = Read32(spBase + 4u, 0x47004700u);
					ctx.R6 = Read32(spBase + 8u, 0x47004700u);
					ctx.R7 = Read32(spBase + 12u, 0x47004700u);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(spBase, 4);
					ctx.R13 = spBase + 16u;
				}
				{
					uint spBase = ctx.R13;
					// Pops the saved LR into R0 as the jump target. If it is the caller's address,
					// returning from C# completes the jump. A target inside this method's own
					// range throws; any other goes to `IndirectJump`. The unsigned subtraction
					// wraps addresses below the start, so one compare checks both bounds.
					ctx.R0 = Read32(spBase, 0xb2ccb2ccu);
					ctx.R13 = spBase + 4u;
					uint tBl = ctx.R0;
					Scheduler.Cycles += CPUTiming.JumpCycles(tBl, (tBl & 1u) != 0u);
					if ((tBl & ~1u) != thumbAddr)
					{
						if ((tBl & ~1u) - 0x0802b8d6u < 0xd2u)
						{
							throw LibRecomp.Recomp.JumpError("CreatePKMNNewsMenu", 0x0802b99au, tBl);
						}
						LibRecomp.Recomp.IndirectJump(ctx, tBl);
					}
				}
			}
		}

		/// <summary>
		/// Returns in R0 the number of occupied slots among 0 through 55. It also stores their
		/// indices, in ascending order, as bytes starting at P, where P is the word at 0x0203b2cc.
		/// </summary>
		public static void GetNumPKMNNews(RecompContext ctx)
		{
			{
				uint thumbAddr = ctx.R14 & ~1u;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
				{
					uint spBase = ctx.R13;
					uint spOff = spBase - 12u;
					Write32(spOff + 0, ctx.R4);
					Write32(spOff + 4, ctx.R5);
					Write32(spOff + 8, ctx.R14);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(spOff, 3);
					ctx.R13 = spBase - 12u;
				}
				// R5 counts occupied slots and is the write offset into the list; R4 is the slot
				// index being checked.
				ctx.R5 = 0u;
				ctx.R4 = 0u;
				while (true)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
					{
						// Shift left then right by 24 keeps only the low byte of the index as the
						// argument; here R4 never exceeds 55, so the value is unchanged.
						uint vA = ctx.R4;
						uint vShift = 24;
						uint vResult = (((vShift) & 0xffu) >= 32u) ? 0u : ((vA) << (int)((vShift) & 0xffu));
						ctx.R0 = vResult;
					}
					{
						uint vR = ctx.R0 >> 24 & 0xffu;
						ctx.N = ((vR >> 31) & 1) != 0;
						ctx.Z = vR == 0;
						ctx.C = (ctx.R0 & 0x800000u) != 0;
						ctx.R0 = vR;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x0802b9b7u;
					Funcs.CheckPKMNNewsSlot(ctx);
					if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0802b9b6u)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					{
						// Only the low byte of the `CheckPKMNNewsSlot` result is tested; any
						// nonzero byte marks the slot occupied.
						uint vR = ctx.R0 << 24;
						ctx.Z = vR == 0;
						ctx.R0 = vR;
					}
					if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); else
					{
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
						// Stores the slot index at P + count, then increments the count; for
						// example, if only slots 4 and 9 are occupied, P[0]=4, P[1]=9 and the
						// result is 2.
						ctx.R0 = 0x0203b2ccu;
						ctx.R0 = Loads.Word(ctx.R0, 0x70047004u);
						ctx.R0 = ctx.R0 + ctx.R5;
						Write8(ctx.R0, (byte)(ctx.R4));
						ctx.R5 = ctx.R5 + 0x1u;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					// The signed greater-than exit leaves the loop once R4 reaches 56, so slots 0
					// through 55 are each checked exactly once.
					ctx.R4 = ctx.R4 + 0x1u;
					{
						uint vA = ctx.R4;
						uint vB = 0x37u;
						uint vR = vA - vB;
						ctx.N = ((vR >> 31) & 1) != 0;
						ctx.Z = vR == 0;
						ctx.V = (((vA ^ vB) & (vA ^ vR)) >> 31) != 0;
					}
					if (!ctx.Z && ctx.N == ctx.V) break;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
				{
					// Copies the count into R0 as the return value; an empty scan returns 0.
					uint vA = ctx.R5;
					uint vB = 0u;
					uint vR = vA + vB;
					ctx.N = ((vR >> 31) & 1) != 0;
					ctx.Z = vR == 0;
					ctx.C = vR < vA;
					ctx.V = (((vA ^ vR) & (vB ^ vR)) >> 31) != 0;
					ctx.R0 = vR;
				}
				{
					// Restores R4 and R5, then pops the saved LR into R1 so R0 keeps the result.
					uint spBase = ctx.R13;
					ctx.R4 = Read32(spBase, 0x47084708u);
					ctx.R5 = Read32(spBase + 4u, 0x47084708u);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(spBase, 2);
					ctx.R13 = spBase + 8u;
				}
				{
					uint spBase = ctx.R13;
					ctx.R1 = Read32(spBase, 0xb2ccb2ccu);
					ctx.R13 = spBase + 4u;
					uint tBl = ctx.R1;
					Scheduler.Cycles += CPUTiming.JumpCycles(tBl, (tBl & 1u) != 0u);
					if ((tBl & ~1u) != thumbAddr)
					{
						// Uses the same return handling as `CreatePKMNNewsMenu`, with this
						// method's own address range.
						if ((tBl & ~1u) - 0x0802b9aau < 0x2eu)
						{
							throw LibRecomp.Recomp.JumpError("GetNumPKMNNews", 0x0802b9d2u, tBl);
						}
						LibRecomp.Recomp.IndirectJump(ctx, tBl);
					}
				}
			}
		}

		/// <summary>
		/// Returns 0 in R0 as soon as any of slots 0 through 55 reports a nonzero low byte, and 1
		/// if none does. Unlike `GetNumPKMNNews`, it writes nothing to the slot list.
		/// </summary>
		public static void HasNoPKMNNews(RecompContext ctx)
		{
			{
				uint thumbAddr = ctx.R14 & ~1u;
				Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
				{
					uint spBase = ctx.R13;
					uint spOff = spBase - 8u;
					Write32(spOff + 0, ctx.R4);
					Write32(spOff + 4, ctx.R14);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(spOff, 2);
					ctx.R13 = spBase - 8u;
				}
				ctx.R4 = 0u;
				// Separates leaving the loop on a found slot, where R0 is already 0, from leaving
				// after the last slot, which sets R0 to 1.
				bool found = false;
				while (true)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
					{
						uint vA = ctx.R4;
						uint vShift = 24;
						uint vResult = (((vShift) & 0xffu) >= 32u) ? 0u : ((vA) << (int)((vShift) & 0xffu));
						ctx.R0 = vResult;
					}
					{
						uint vR = ctx.R0 >> 24 & 0xffu;
						ctx.N = ((vR >> 31) & 1) != 0;
						ctx.Z = vR == 0;
						ctx.C = (ctx.R0 & 0x800000u) != 0;
						ctx.R0 = vR;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x0802b9e5u;
					Funcs.CheckPKMNNewsSlot(ctx);
					if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0802b9e4u)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					// Compares the result shifted left by 24 against 0, so as in `GetNumPKMNNews`
					// only its low byte decides.
					ctx.R0 = ctx.R0 << 24;
					{
						uint vA = ctx.R0;
						uint vB = 0u;
						uint vR = vA - vB;
						ctx.Z = vR == 0;
						ctx.C = vA >= vB;
						ctx.V = (((vA ^ vB) & (vA ^ vR)) >> 31) != 0;
					}
					if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); else
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						{
							// Sets R0 to 0 with flags N clear and Z set, then ends the scan early;
							// the remaining slots are not checked.
							uint vR = 0u;
							ctx.N = false; ctx.Z = true;
							ctx.R0 = vR;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						found = true;
						break;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R4 = ctx.R4 + 0x1u;
					{
						uint vA = ctx.R4;
						uint vB = 0x37u;
						uint vR = vA - vB;
						ctx.N = ((vR >> 31) & 1) != 0;
						ctx.Z = vR == 0;
						ctx.C = vA >= vB;
						ctx.V = (((vA ^ vB) & (vA ^ vR)) >> 31) != 0;
					}
					if (!ctx.Z && ctx.N == ctx.V) break;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				// Reached only when all 56 checks returned a zero low byte.
				if (!found)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					{
						uint vR = 0x1u;
						ctx.N = ((int)(vR) < 0); ctx.Z = (vR == 0);
						ctx.R0 = vR;
					}
				}
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
				{
					uint spBase = ctx.R13;
					// Pops R4, then the saved LR into R1, so the 0 or 1 result in R0 is kept.
					ctx.R4 = Read32(spBase, 0x47084708u);
					ctx.R13 = spBase + 4u;
				}
				{
					uint spBase = ctx.R13;
					ctx.R1 = Read32(spBase, 0xb5f0b5f0u);
					ctx.R13 = spBase + 4u;
					uint tBl = ctx.R1;
					Scheduler.Cycles += CPUTiming.JumpCycles(tBl, (tBl & 1u) != 0u);
					if ((tBl & ~1u) != thumbAddr)
					{
						// A target within this method's own range throws; other addresses that
						// differ from the caller's go to `IndirectJump`.
						if ((tBl & ~1u) - 0x0802b9dau < 0x22u)
						{
							throw LibRecomp.Recomp.JumpError("HasNoPKMNNews", 0x0802b9fau, tBl);
						}
						LibRecomp.Recomp.IndirectJump(ctx, tBl);
					}
				}
			}
		}
	}
}
