/*
 * Saves R14, calls sub_806CE68 with R1 = 6 while R0 and R2 pass through unchanged, then pops the
 * saved return address into R0 and returns through it.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		public static void sub_8086404(RecompContext ctx) {
			uint returnAddress = ctx.R14 & ~1u;
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			ctx.R13 -= 4;
			Memory.Write32(ctx.R13, ctx.R14);
			ctx.R1 = 6;
			// N and Z are set as if 6 had been loaded with flags, so both are clear.
			ctx.N = false;
			ctx.Z = false;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x808640D;
			sub_806CE68(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808640C)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			ctx.R0 = Memory.Read32(ctx.R13, 0xB500B500);
			ctx.R13 += 4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) == 1);
			if ((ctx.R0 & ~1u) != returnAddress) {
				// Only a mismatched target within 10 bytes of 0x8086406 throws; lower targets wrap
				// to a huge unsigned difference and jump indirectly.
				if ((ctx.R0 & ~1u) - 0x8086406 < 10) throw Recomp.JumpError(nameof(sub_8086404), 0x808640E, ctx.R0);
				else Recomp.IndirectJump(ctx, ctx.R0);
			}
		}
	}
}
