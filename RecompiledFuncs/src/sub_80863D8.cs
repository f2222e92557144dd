/*
 * Saves R14, calls sub_806CDD4 with R0 as received, R1 = 0 and R2 = 6, then pops the saved return
 * address into R0 and returns through it.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		public static void sub_80863D8(RecompContext ctx) {
			uint returnAddress = ctx.R14 & ~1u;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			ctx.R13 -= 4;
			Memory.Write32(ctx.R13, ctx.R14);
			ctx.R1 = 0;
			ctx.R2 = 6;
			ctx.N = false;
			// Flags follow the last value loaded, 6: neither negative nor zero.
			ctx.Z = false;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80863E3;
			sub_806CDD4(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80863E2)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			ctx.R0 = Memory.Read32(ctx.R13, 0);
			ctx.R13 += 4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) == 1);
			if ((ctx.R0 & ~1u) != returnAddress) {
				// Only a mismatched target within 12 bytes of 0x80863DA throws; lower targets wrap
				// to a huge unsigned difference and jump indirectly.
				if ((ctx.R0 & ~1u) - 0x80863DA < 12) throw Recomp.JumpError(nameof(sub_80863D8), 0x80863E4, ctx.R0);
				else Recomp.IndirectJump(ctx, ctx.R0);
			}
		}
	}
}
