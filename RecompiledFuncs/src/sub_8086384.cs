/*
 * Keeps the pointer from R0 in R4 and writes a two-word stack buffer: the word at R4+12 plus 30720
 * (240 << 7), and the word at R4+16 unchanged. It hands R4 and the buffer to UpdateEntityPixelPos,
 * then runs sub_806CDD4 with R1 = 0 and R2 = 6 and then sub_8086A54 on the same R4, before
 * restoring R4 and returning.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		public static void sub_8086384(RecompContext ctx) {
			uint returnAddress = ctx.R14 & ~1u;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 2, 1);
			// Cycles for the prologue are charged first, so pending scheduler events run before
			// the stack changes.
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			ctx.R13 -= 8;
			Memory.Write32(ctx.R13, ctx.R4);
			Memory.Write32(ctx.R13 + 4, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
			ctx.R13 -= 8;
			ctx.R4 = ctx.R0;
			ctx.R0 = Loads.Word(ctx.R4 + 12, 0x1C901C9);
			ctx.R1 = 240;
			ctx.R1 <<= 7;
			ctx.R0 += ctx.R1;
			Memory.Write32(ctx.R13, ctx.R0);
			ctx.R0 = Loads.Word(ctx.R4 + 16, 0x1C201C20);
			Memory.Write32(ctx.R13 + 4, ctx.R0);
			ctx.R0 = ctx.R4 + 0;
			ctx.N = (ctx.R0 & 0x80000000) != 0;
			ctx.Z = ctx.R0 == 0;
			ctx.C = false;
			ctx.V = false;
			ctx.R1 = ctx.R13;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80863A1;
			UpdateEntityPixelPos(ctx);
			// A failed resume after unwinding returns immediately, skipping the remaining calls
			// and the stack cleanup.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80863A0)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
			ctx.R0 = ctx.R4 + 0;
			ctx.C = false;
			ctx.V = false;
			ctx.R1 = 0;
			ctx.R2 = 6;
			ctx.N = false;
			ctx.Z = false;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80863AB;
			sub_806CDD4(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80863AA)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 = ctx.R4 + 0;
			ctx.N = (ctx.R0 & 0x80000000) != 0;
			ctx.Z = ctx.R0 == 0;
			ctx.C = false;
			ctx.V = false;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80863B1;
			sub_8086A54(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80863B0)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			ctx.R13 += 8;
			ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
			ctx.R13 += 4;
			ctx.R0 = Memory.Read32(ctx.R13, 0xB500B500);
			ctx.R13 += 4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) == 1);
			if ((ctx.R0 & ~1u) != returnAddress) {
				// For example, a popped target of 0x8086390 gives 10, under 50, and throws;
				// targets outside the routine jump indirectly.
				if ((ctx.R0 & ~1u) - 0x8086386 < 50) throw Recomp.JumpError(nameof(sub_8086384), 0x80863B6, ctx.R0);
				else Recomp.IndirectJump(ctx, ctx.R0);
			}
		}
	}
}
