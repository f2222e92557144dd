/*
 * Saves R14, calls IncreaseEntityPixelPos with R0 as received, R1 = -256 and R2 = 0, then pops the
 * saved return address and returns through it.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		public static void sub_8086434(RecompContext ctx) {
			uint returnAddress = ctx.R14 & ~1u;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			ctx.R13 -= 4;
			Memory.Write32(ctx.R13, ctx.R14);
			// 4294967040 is -256 as a signed 32-bit value.
			ctx.R1 = 4294967040;
			ctx.R2 = 0;
			ctx.N = false;
			// Z is set because the last value loaded, R2, is 0.
			ctx.Z = true;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x808643F;
			IncreaseEntityPixelPos(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808643E)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			ctx.R0 = Memory.Read32(ctx.R13, 0);
			ctx.R13 += 4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) == 1);
			if ((ctx.R0 & ~1u) != returnAddress) {
				// Only a mismatched target within 18 bytes of 0x8086436 throws; lower targets wrap
				// to a huge unsigned difference and jump indirectly.
				if ((ctx.R0 & ~1u) - 0x8086436 < 18) throw Recomp.JumpError(nameof(sub_8086434), 0x8086440, ctx.R0);
				else Recomp.IndirectJump(ctx, ctx.R0);
			}
		}
	}
}
