/*
 * Two routines fill in a record at the address in R0, two wrap them, and one sets up a global
 * buffer. All of them work on a shared RecompContext that follows ARM Thumb conventions, with R13
 * as the stack pointer and R14 as the return address. AxResInitFile and AxResInitUnorientedFile
 * copy their caller's stack arguments into a new outgoing area, replace R1 with the word at R1+4,
 * and then call AxResInit or AxResInitUnoriented, which write the record fields. sub_803A888 calls
 * four routines in a fixed order and keeps the MemoryAlloc result at 0x203b3f4. Every routine
 * charges cycles to Scheduler.Cycles and runs pending events on entry once NextEvent is reached.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
	public static partial class Original
	{
		public static void sub_803A888(RecompContext ctx)
		{
			// Bit 0 of R14 marks Thumb state, so it is cleared here and compared with the popped
			// return address at the end; a match means a plain C# return to the caller.
			var savedReturn = ctx.R14 & ~1u;
			Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
				Recomp.HandleEvents(ctx);
			// Pushes R4 and the return address; the line after the stores credits back the cycles
			// saved by storing them sequentially.
			ctx.R13 -= 8;
			Write32(ctx.R13 + 0u, ctx.R4);
			Write32(ctx.R13 + 4u, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// The odd return address keeps the Thumb bit, and the resume check below uses the same
			// address with bit 0 clear.
			ctx.R14 = 0x803a88f;
			Funcs.ResetUnusedInputStruct(ctx);
			// If the callee began an unwind that cannot resume here, this routine returns at once
			// so the unwind continues upward.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a88e))
				return;
			Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
			ctx.R0 = 0;
			ctx.R1 = 1;
			var resultR2 = 1u; // movs
			ctx.N = (int)resultR2 < 0;
			ctx.Z = resultR2 == 0;
			ctx.R2 = resultR2;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x803a899;
			Funcs.ShowWindows(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a898))
				return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
			// R4 holds the global address across MemoryAlloc, so the result left in R0 can be
			// stored there afterwards.
			ctx.R4 = 0x203b3f4;
			ctx.R0 = 252;
			var resultR1 = 8u; // movs
			ctx.N = (int)resultR1 < 0;
			ctx.Z = resultR1 == 0;
			ctx.R1 = resultR1;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x803a8a3;
			Funcs.MemoryAlloc(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a8a2))
				return;
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
			// The pointer returned by MemoryAlloc is kept in the word at 0x203b3f4.
			Write32(ctx.R4 + 0, ctx.R0);
			var resultR0 = 0u; // movs
			ctx.N = (int)resultR0 < 0;
			ctx.Z = resultR0 == 0;
			ctx.R0 = resultR0;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x803a8ab;
			Funcs.sub_803A924(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a8aa))
				return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			// R0 = 1 is the value left for the caller.
			var resultR0_1 = 1u; // movs
			ctx.N = (int)resultR0_1 < 0;
			ctx.Z = resultR0_1 == 0;
			ctx.R0 = resultR0_1;
			ctx.R4 = Read32(ctx.R13 + 0, 1191724808u);
			ctx.R13 = ctx.R13 + 4;
			// The saved R14 is popped into R1 rather than the PC and is then used as the jump
			// target.
			ctx.R1 = Read32(ctx.R13 + 0, 0u);
			ctx.R13 = ctx.R13 + 4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
			if ((ctx.R1 & ~1u) != savedReturn)
			{
				// Unsigned subtraction lets one compare cover the whole range. With R1 = 0x803a8a0
				// the difference is 0x16, which is below 0x2e, so a return landing back inside
				// this routine throws. An address below 0x803a88a wraps to a large value and goes
				// to IndirectJump instead.
				if ((ctx.R1 & ~1u) - 0x803a88a < 0x2e) throw Recomp.JumpError("sub_803A888", 0x803a8b0u, ctx.R1);
				Recomp.IndirectJump(ctx, ctx.R1);
			}
		}

		/// <summary>
		/// Passes R0, R2 and R3 on unchanged, replaces R1 with the word at R1+4, and hands three of
		/// its caller's stack arguments to AxResInit in the same order, cutting the third to its
		/// low byte.
		/// </summary>
		public static void AxResInitFile(RecompContext ctx)
		{
			var savedReturn = ctx.R14 & ~1u;
			Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 1, 4, 5, 2);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
				Recomp.HandleEvents(ctx);
			ctx.R13 -= 16;
			Write32(ctx.R13 + 0u, ctx.R4);
			Write32(ctx.R13 + 4u, ctx.R5);
			Write32(ctx.R13 + 8u, ctx.R6);
			Write32(ctx.R13 + 12u, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
			// These 12 bytes open an outgoing argument area. Together with the 16 pushed bytes,
			// R13+28, +32 and +36 reach the caller's first three stack arguments.
			ctx.R13 -= 12u;
			ctx.R5 = Loads.Word(ctx.R13 + 28u, 2617875465u);
			ctx.R6 = Loads.Word(ctx.R13 + 32u, 103024164u);
			ctx.R4 = Loads.Word(ctx.R13 + 36u, 237243940u);
			// The shift pair keeps only the low byte, so 0x1234 becomes 0x34. C gets bit 23 of the
			// shifted value, which is the last bit shifted out.
			ctx.R4 = ctx.R4 << 24; // lsls
			var resultR4 = ctx.R4 >> 24; // lsrs
			ctx.N = (int)resultR4 < 0;
			ctx.Z = resultR4 == 0;
			ctx.C = (ctx.R4 & 0x800000u) != 0;
			ctx.R4 = resultR4;
			ctx.R1 = Loads.Word(ctx.R1 + 4, 2516686337u);
			// These go to R13+0, +4 and +8, which AxResInit reads as R13+20+0, +4 and +8 after its
			// own five-word push.
			Write32(ctx.R13 + 0u, ctx.R5);
			Write32(ctx.R13 + 4u, ctx.R6);
			Write32(ctx.R13 + 8u, ctx.R4);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80053c7;
			Funcs.AxResInit(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80053c6))
				return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			// Drops the outgoing area before restoring the saved registers; the return address is
			// then popped into R0.
			ctx.R13 = ctx.R13 + 12u;
			ctx.R4 = Read32(ctx.R13 + 0, 1191200512u);
			ctx.R5 = Read32(ctx.R13 + 4, 1191200512u);
			ctx.R6 = Read32(ctx.R13 + 8, 1191200512u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
			ctx.R13 = ctx.R13 + 12u;
			ctx.R0 = Read32(ctx.R13 + 0, 0u);
			ctx.R13 = ctx.R13 + 4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
			if ((ctx.R0 & ~1u) != savedReturn)
			{
				// Same unsigned range test as above, here covering 0x80053ae up to 0x80053ce.
				if ((ctx.R0 & ~1u) - 0x80053ae < 0x20) throw Recomp.JumpError("AxResInitFile", 0x80053ccu, ctx.R0);
				Recomp.IndirectJump(ctx, ctx.R0);
			}
		}

		/// <summary>
		/// Fills the record at R0 from a descriptor at R1, two indices in R2 and R3, and three
		/// stack words. The word at +0 becomes the halfword at +28, the word at +4 becomes the
		/// halfword at +4, and the low byte of the word at +8 chooses the flag value at +0.
		/// </summary>
		public static void AxResInit(RecompContext ctx)
		{
			var savedReturn = ctx.R14 & ~1u;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 3, 0, 1);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
				Recomp.HandleEvents(ctx);
			ctx.R13 -= 20;
			Write32(ctx.R13 + 0u, ctx.R4);
			Write32(ctx.R13 + 4u, ctx.R5);
			Write32(ctx.R13 + 8u, ctx.R6);
			Write32(ctx.R13 + 12u, ctx.R7);
			Write32(ctx.R13 + 16u, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
			// The arguments move to R4 through R7 because R0 to R3 are reused as scratch below.
			ctx.R4 = ctx.R0;
			ctx.R5 = ctx.R1;
			ctx.R6 = ctx.R2;
			ctx.R7 = ctx.R3;
			ctx.R0 = Loads.Word(ctx.R13 + 20 + 8, 570434048u);
			// Only the low byte survives the shift, so any nonzero low byte takes the else branch.
			ctx.R0 = ctx.R0 << 24; // lsls
			ctx.R2 = 0;
			ctx.R3 = 128;
			ctx.R3 = ctx.R3 << 8; // lsls
			// The halfword at +0 is written as 0x8000 first. The else branch rewrites it as
			// 0x9000, since 0x8000 | (128 << 5) = 0x8000 | 0x1000.
			Write16(ctx.R4 + 0, (ushort)ctx.R3);
			ctx.Z = ctx.R0 == 0;
			if (ctx.Z)
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			else
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 0, 0, 0);
				ctx.R0 = 128;
				ctx.R0 = ctx.R0 << 5; // lsls
				ctx.R1 = ctx.R0;
				ctx.R0 = ctx.R3;
				ctx.R0 = ctx.R0 | ctx.R1; // orrs
				Write16(ctx.R4 + 0, (ushort)ctx.R0);
			}
			Scheduler.Cycles += 11 + CPUTiming.ROMFetch(4, 3, 4, 22, 2);
			Write16(ctx.R4 + 2, (ushort)ctx.R2);
			ctx.R0 = Loads.Word(ctx.R13 + 20 + 4, 2174910882u);
			Write16(ctx.R4 + 4, (ushort)ctx.R0);
			Write16(ctx.R4 + 12, (ushort)ctx.R2);
			Write16(ctx.R4 + 14, (ushort)ctx.R2);
			ctx.R0 = Loads.Word(ctx.R13 + 20 + 0, 1208764428u);
			Write16(ctx.R4 + 28, (ushort)ctx.R0);
			ctx.R0 = 0xffff;
			Write16(ctx.R4 + 32, (ushort)ctx.R0);
			ctx.R0 = 1;
			// 0 - 1 gives 0xFFFFFFFF, which is stored as 0xFFFF, matching the field at +32.
			ctx.R0 = 0u - ctx.R0;
			Write16(ctx.R4 + 34, (ushort)ctx.R0);
			Write32(ctx.R4 + 20, ctx.R2);
			Write32(ctx.R4 + 24, ctx.R2);
			Write16(ctx.R4 + 6, (ushort)ctx.R2);
			// This is a two-level lookup. The word at R5+4 is a table base, entry R6 gives a
			// second base, and entry R7 of that table is stored at +40 and +44. For example, with
			// R6 = 2 and R7 = 3, the words read are at base+8 and then at second+12.
			ctx.R1 = Loads.Word(ctx.R5 + 4, 406853696u);
			ctx.R0 = ctx.R6 << 2; // lsls
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R1 = Loads.Word(ctx.R0, 406853696u);
			ctx.R0 = ctx.R7 << 2; // lsls
			var addendR0 = ctx.R0;
			var addendR1 = ctx.R1;
			var resultR0 = addendR0 + addendR1; // adds
			ctx.N = (int)resultR0 < 0;
			ctx.Z = resultR0 == 0;
			ctx.C = resultR0 < addendR0;
			ctx.V = (int)((addendR0 ^ resultR0) & (addendR1 ^ resultR0)) < 0;
			ctx.R0 = resultR0;
			ctx.R0 = Loads.Word(ctx.R0, 1658872544u);
			Write32(ctx.R4 + 40, ctx.R0);
			Write32(ctx.R4 + 44, ctx.R0);
			// The words at R5, R5+12 and R5+16 are copied to +52, +56 and +48.
			ctx.R0 = Loads.Word(ctx.R5, 1760061672u);
			Write32(ctx.R4 + 52, ctx.R0);
			ctx.R0 = Loads.Word(ctx.R5 + 12, 1764256040u);
			Write32(ctx.R4 + 56, ctx.R0);
			ctx.R0 = Loads.Word(ctx.R5 + 16, 3169893616u);
			Write32(ctx.R4 + 48, ctx.R0);
			// Only R4 to R7 are restored here. The saved R14 is then popped into R0 as the jump
			// target, so R0 holds that address on return.
			ctx.R4 = Read32(ctx.R13 + 0, 1191200512u);
			ctx.R5 = Read32(ctx.R13 + 4, 1191200512u);
			ctx.R6 = Read32(ctx.R13 + 8, 1191200512u);
			ctx.R7 = Read32(ctx.R13 + 12, 1191200512u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
			ctx.R13 = ctx.R13 + 16u;
			ctx.R0 = Read32(ctx.R13 + 0, uint.MaxValue);
			ctx.R13 = ctx.R13 + 4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
			if ((ctx.R0 & ~1u) != savedReturn)
			{
				// Same unsigned range test, here covering 0x80053d2 up to 0x800543c.
				if ((ctx.R0 & ~1u) - 0x80053d2 < 0x6a) throw Recomp.JumpError("AxResInit", 0x8005436u, ctx.R0);
				Recomp.IndirectJump(ctx, ctx.R0);
			}
		}

		/// <summary>
		/// Works like AxResInitFile but with two stack arguments. The caller's first goes on
		/// unchanged, the second is cut to its low byte, R1 becomes the word at R1+4, and
		/// AxResInitUnoriented is called.
		/// </summary>
		public static void AxResInitUnorientedFile(RecompContext ctx)
		{
			var savedReturn = ctx.R14 & ~1u;
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 4, 3, 2);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
				Recomp.HandleEvents(ctx);
			ctx.R13 -= 12;
			Write32(ctx.R13 + 0u, ctx.R4);
			Write32(ctx.R13 + 4u, ctx.R5);
			Write32(ctx.R13 + 8u, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
			ctx.R13 -= 8u;
			// With 12 pushed bytes and an 8-byte outgoing area, R13+20 and +24 are the caller's
			// first two stack arguments.
			ctx.R5 = Loads.Word(ctx.R13 + 20u, 103024164u);
			ctx.R4 = Loads.Word(ctx.R13 + 24u, 237243940u);
			ctx.R4 = ctx.R4 << 24; // lsls
			var resultR4 = ctx.R4 >> 24; // lsrs
			ctx.N = (int)resultR4 < 0;
			ctx.Z = resultR4 == 0;
			ctx.C = (ctx.R4 & 0x800000u) != 0;
			ctx.R4 = resultR4;
			ctx.R1 = Loads.Word(ctx.R1 + 4, 2483131393u);
			// AxResInitUnoriented reads these as R13+20+0 and +4.
			Write32(ctx.R13 + 0u, ctx.R5);
			Write32(ctx.R13 + 4u, ctx.R4);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8005453;
			Funcs.AxResInitUnoriented(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8005452))
				return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			ctx.R13 = ctx.R13 + 8u;
			ctx.R4 = Read32(ctx.R13 + 0, 1191200512u);
			ctx.R5 = Read32(ctx.R13 + 4, 1191200512u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
			ctx.R13 = ctx.R13 + 8u;
			ctx.R0 = Read32(ctx.R13 + 0, 0u);
			ctx.R13 = ctx.R13 + 4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
			if ((ctx.R0 & ~1u) != savedReturn)
			{
				if ((ctx.R0 & ~1u) - 0x800543e < 0x1c) throw Recomp.JumpError("AxResInitUnorientedFile", 0x8005458u, ctx.R0);
				Recomp.IndirectJump(ctx, ctx.R0);
			}
		}

		/// <summary>
		/// Differs from AxResInit in where the inputs go. R3 becomes the halfword at +28, stack
		/// word +0 becomes the halfword at +4, stack word +4 picks the flag value, and only one
		/// table index is used, R2.
		/// </summary>
		public static void AxResInitUnoriented(RecompContext ctx)
		{
			var savedReturn = ctx.R14 & ~1u;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 3, 0, 1);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
				Recomp.HandleEvents(ctx);
			ctx.R13 -= 20;
			Write32(ctx.R13 + 0u, ctx.R4);
			Write32(ctx.R13 + 4u, ctx.R5);
			Write32(ctx.R13 + 8u, ctx.R6);
			Write32(ctx.R13 + 12u, ctx.R7);
			Write32(ctx.R13 + 16u, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
			ctx.R4 = ctx.R0;
			ctx.R6 = ctx.R1;
			ctx.R7 = ctx.R2;
			ctx.R5 = ctx.R3;
			ctx.R0 = Loads.Word(ctx.R13 + 20 + 4, 570434048u);
			ctx.R0 = ctx.R0 << 24; // lsls
			ctx.R2 = 0;
			ctx.R3 = 128;
			ctx.R3 = ctx.R3 << 8; // lsls
			Write16(ctx.R4 + 0, (ushort)ctx.R3);
			ctx.Z = ctx.R0 == 0;
			if (ctx.Z)
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			else
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 0, 0, 0);
				ctx.R0 = 128;
				ctx.R0 = ctx.R0 << 5; // lsls
				ctx.R1 = ctx.R0;
				ctx.R0 = ctx.R3;
				ctx.R0 = ctx.R0 | ctx.R1; // orrs
				Write16(ctx.R4 + 0, (ushort)ctx.R0);
			}
			Scheduler.Cycles += 8 + CPUTiming.ROMFetch(3, 3, 3, 19, 1);
			Write16(ctx.R4 + 2, (ushort)ctx.R2);
			ctx.R0 = Loads.Word(ctx.R13 + 20 + 0, 2174910882u);
			Write16(ctx.R4 + 4, (ushort)ctx.R0);
			Write16(ctx.R4 + 12, (ushort)ctx.R2);
			Write16(ctx.R4 + 14, (ushort)ctx.R2);
			Write16(ctx.R4 + 28, (ushort)ctx.R5);
			ctx.R0 = 0xffff;
			Write16(ctx.R4 + 32, (ushort)ctx.R0);
			ctx.R0 = 1;
			ctx.R0 = 0u - ctx.R0;
			Write16(ctx.R4 + 34, (ushort)ctx.R0);
			Write32(ctx.R4 + 20, ctx.R2);
			Write32(ctx.R4 + 24, ctx.R2);
			Write16(ctx.R4 + 6, (ushort)ctx.R2);
			// Entry R7 of the table at R6+4 is a pointer, and the word it points to is stored at
			// +40 and +44. For example, R7 = 3 reads the pointer at base+12.
			ctx.R1 = Loads.Word(ctx.R6 + 4, 406853696u);
			ctx.R0 = ctx.R7 << 2; // lsls
			var addendR0 = ctx.R0;
			var addendR1 = ctx.R1;
			var resultR0 = addendR0 + addendR1; // adds
			ctx.N = (int)resultR0 < 0;
			ctx.Z = resultR0 == 0;
			ctx.C = resultR0 < addendR0;
			ctx.V = (int)((addendR0 ^ resultR0) & (addendR1 ^ resultR0)) < 0;
			ctx.R0 = resultR0;
			ctx.R0 = Loads.Word(ctx.R0, 1654678176u);
			ctx.R0 = Loads.Word(ctx.R0, 1658872544u);
			Write32(ctx.R4 + 40, ctx.R0);
			Write32(ctx.R4 + 44, ctx.R0);
			// +52 comes from the word at R6, while +48 is cleared instead of copied and +56 is not
			// written.
			ctx.R0 = Loads.Word(ctx.R6, 1663197986u);
			Write32(ctx.R4 + 52, ctx.R0);
			Write32(ctx.R4 + 48, ctx.R2);
			ctx.R4 = Read32(ctx.R13 + 0, 1191200512u);
			ctx.R5 = Read32(ctx.R13 + 4, 1191200512u);
			ctx.R6 = Read32(ctx.R13 + 8, 1191200512u);
			ctx.R7 = Read32(ctx.R13 + 12, 1191200512u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
			ctx.R13 = ctx.R13 + 16u;
			ctx.R0 = Read32(ctx.R13 + 0, uint.MaxValue);
			ctx.R13 = ctx.R13 + 4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
			if ((ctx.R0 & ~1u) != savedReturn)
			{
				// Same unsigned range test, here covering 0x800545e up to 0x80054bc.
				if ((ctx.R0 & ~1u) - 0x800545e < 0x5e) throw Recomp.JumpError("AxResInitUnoriented", 0x80054b6u, ctx.R0);
				Recomp.IndirectJump(ctx, ctx.R0);
			}
		}
	}
}
