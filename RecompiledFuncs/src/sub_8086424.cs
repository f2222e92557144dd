/*
 * Saves R14, calls IncreaseEntityPixelPos with R0 as received, R1 = 0 and R2 = 256, then pops the
 * saved return address and returns through it.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		public static void sub_8086424(RecompContext ctx) {
			uint returnAddress = ctx.R14 & ~1u;
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			ctx.R13 -= 4;
			Memory.Write32(ctx.R13, ctx.R14);
			ctx.R2 = 128;
			// C takes bit 31 of 128 before the shift; that bit is clear, so C is false and R2
			// becomes 256.
			ctx.C = (ctx.R2 & 0x80000000) != 0;
			ctx.R2 <<= 1;
			ctx.R1 = 0;
			ctx.N = false;
			// Z is set because the last value loaded, R1, is 0.
			ctx.Z = true;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8086431;
			IncreaseEntityPixelPos(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8086430)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			ctx.R0 = Memory.Read32(ctx.R13, 0xB500B500);
			ctx.R13 += 4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) == 1);
			if ((ctx.R0 & ~1u) != returnAddress) {
				// Only a mismatched target within 14 bytes of 0x8086426 throws; any other mismatch
				// goes to IndirectJump.
				if ((ctx.R0 & ~1u) - 0x8086426 < 14) throw Recomp.JumpError(nameof(sub_8086424), 0x8086432, ctx.R0);
				else Recomp.IndirectJump(ctx, ctx.R0);
			}
		}
	}
}
