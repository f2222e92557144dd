/*
 * Three recompiled Thumb routines run on the RecompContext registers, each charging estimated
 * cycles to the Scheduler and handling any due events before doing its work. sub_80282DC and
 * sub_80282FC both start from the word stored at 0x203B2C0. The first copies one byte from that
 * block to the address in R0 and returns another word of the block in R0. The second, when the
 * word is nonzero, passes parts of the block to CloseFile and MemoryFree, clears the word, and
 * then runs a fixed series of teardown calls. Each routine compares its jump target with the R14
 * it was given and goes through IndirectJump when they differ.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		public static void sub_80282DC(RecompContext ctx) {
			// This is the entry link register with the Thumb bit cleared, and the exit check
			// treats a jump back to this address as a plain return.
			uint returnAddress = ctx.R14 & ~1U;
			Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 2, 3, 3, 3);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				HandleEvents(ctx);
			}
			ctx.R1 = 0x203B2C0U;
			ctx.R1 = Loads.Word(ctx.R1, 0x9B009BU);
			ctx.R3 = 0x86U;
			// 0x86 << 2 is 0x218, so R2 becomes the address of the byte at block + 0x218.
			ctx.R3 = ctx.R3 << 2;
			ctx.R2 = ctx.R1 + ctx.R3;
			ctx.R2 = Memory.Read8(ctx.R2, 0x48034803U);
			Memory.Write8(ctx.R0, (byte)ctx.R2);
			// The add below points R1 at block + 0x53C and sets N, Z, C and V from that sum.
			ctx.R0 = 0x53CU;
			{
				uint lhs = ctx.R1;
				uint rhs = ctx.R0;
				uint result = lhs + rhs;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.C = result < lhs;
				ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
				ctx.R1 = result;
			}
			ctx.R0 = Loads.Word(ctx.R1, 0U);
			uint returnTarget = ctx.R14;
			Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
			if ((returnTarget & ~1U) != returnAddress) {
				// Unsigned subtraction makes targets below 0x80282DE wrap to large values, so only
				// a target inside this routine's own range throws. For example, 0x80282E0 gives 2,
				// which is under 30, and raises JumpError, while any other mismatch goes through
				// IndirectJump.
				if ((returnTarget & ~1U) - 0x80282DEU < 30U) {
					throw JumpError(nameof(sub_80282DC), 0x80282F0U, returnTarget);
				}
				IndirectJump(ctx, returnTarget);
			}
		}
		public static void sub_80282FC(RecompContext ctx) {
			uint returnAddress = ctx.R14 & ~1U;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				HandleEvents(ctx);
			}
			uint spB0 = ctx.R13;
			uint spB8 = spB0 - 8;
			// This pushes R4 and the link register into an 8-byte frame. R4 is restored at exit,
			// and the saved link word becomes the return target.
			Memory.Write32(spB8, ctx.R4);
			Memory.Write32(spB8 + 4, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(spB8, 2);
			ctx.R13 = spB0 - 8;
			ctx.R4 = 0x203B2C0U;
			// R0 gets the block pointer, and the compare with zero only sets flags, so a zero
			// pointer skips all cleanup.
			ctx.R0 = Loads.Word(ctx.R4, 0xD018D018U);
			{
				uint lhs = ctx.R0;
				uint rhs = 0U;
				uint result = lhs - rhs;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.C = lhs >= rhs;
				ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
			}
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
				ctx.R1 = 0x84U;
				// 0x84 << 3 is 0x420, so CloseFile receives the word stored at block + 0x420.
				ctx.R1 = ctx.R1 << 3;
				{
					uint lhs = ctx.R0;
					uint rhs = ctx.R1;
					uint result = lhs + rhs;
					ctx.N = (int)result < 0;
					ctx.Z = result == 0;
					ctx.C = result < lhs;
					ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
					ctx.R0 = result;
				}
				ctx.R0 = Loads.Word(ctx.R0, 0xFB81FB81U);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// Each call sets R14 to the next instruction's address with the Thumb bit set. If
				// the context is unwinding and TryResumeAt cannot resume there, this routine
				// returns at once without popping its frame.
				ctx.R14 = 0x8028313U;
				CloseFile(ctx);
				if (IsUnwinding && !TryResumeAt(0x8028312U)) {
					return;
				}
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
				// The call may have changed R0, so the block pointer is read again through R4
				// before it is passed to MemoryFree.
				ctx.R0 = Loads.Word(ctx.R4, 0xF86AF86AU);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8028319U;
				MemoryFree(ctx);
				if (IsUnwinding && !TryResumeAt(0x8028318U)) {
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
				uint zeroValue;
				zeroValue = 0x0U;
				ctx.N = (int)zeroValue < 0;
				ctx.Z = zeroValue == 0;
				ctx.R0 = zeroValue;
				// Clearing the word at 0x203B2C0 after freeing means a later call finds zero and
				// skips the cleanup.
				Memory.Write32(ctx.R4, ctx.R0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8028321U;
				sub_8031E10(ctx);
				if (IsUnwinding && !TryResumeAt(0x8028320U)) {
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8028325U;
				FriendList_Free(ctx);
				if (IsUnwinding && !TryResumeAt(0x8028324U)) {
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8028329U;
				sub_803084C(ctx);
				if (IsUnwinding && !TryResumeAt(0x8028328U)) {
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x802832DU;
				NamingScreen_Free(ctx);
				if (IsUnwinding && !TryResumeAt(0x802832CU)) {
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8028331U;
				sub_80310B4(ctx);
				if (IsUnwinding && !TryResumeAt(0x8028330U)) {
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8028335U;
				sub_8030DE4(ctx);
				if (IsUnwinding && !TryResumeAt(0x8028334U)) {
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8028339U;
				RecruitedMonSummaryMenu_Destroy(ctx);
				if (IsUnwinding && !TryResumeAt(0x8028338U)) {
					return;
				}
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			uint spA4 = ctx.R13;
			uint spA8 = spA4;
			// This pops R4, then pops the saved link word into R0 and returns through it rather
			// than through R14, which the calls above overwrote.
			ctx.R4 = Memory.Read32(spA8, 0x47004700U);
			ctx.R13 = spA4 + 4U;
			uint spAC = ctx.R13;
			uint spPop = spAC;
			ctx.R0 = Memory.Read32(spPop, 0x0U);
			ctx.R13 = spAC + 4U;
			uint returnTarget = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
			if ((returnTarget & ~1U) != returnAddress) {
				// The same guard as in sub_80282DC applies here to the 70 bytes starting at
				// 0x80282FE.
				if ((returnTarget & ~1U) - 0x80282FEU < 70U) {
					throw JumpError(nameof(sub_80282FC), 0x802833CU, returnTarget);
				}
				IndirectJump(ctx, returnTarget);
			}
		}
		public static void nullsub_130(RecompContext ctx) {
			// This routine only charges its fetch cost, handles due events and returns to R14.
			uint returnAddress = ctx.R14 & ~1U;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				HandleEvents(ctx);
			}
			uint returnTarget = ctx.R14;
			Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
			if ((returnTarget & ~1U) != returnAddress) {
				IndirectJump(ctx, returnTarget);
			}
		}
	}
}
