/*
 * Saves R14, calls IncreaseEntityPixelPos with R0 as received, R1 = 0 and R2 = -256, then pops the
 * saved return address and returns through it.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		public static void sub_8086410(RecompContext ctx) {
			uint returnAddress = ctx.R14 & ~1u;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			ctx.R13 -= 4;
			Memory.Write32(ctx.R13, ctx.R14);
			// 4294967040 is -256 as a signed 32-bit value.
			ctx.R2 = 4294967040;
			ctx.R1 = 0;
			ctx.N = false;
			// Z is set because the last value loaded, R1, is 0.
			ctx.Z = true;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x808641B;
			IncreaseEntityPixelPos(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808641A)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			ctx.R0 = Memory.Read32(ctx.R13, 0);
			ctx.R13 += 4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) == 1);
			if ((ctx.R0 & ~1u) != returnAddress) {
				// Only a mismatched target within 18 bytes of 0x8086412 throws; any other mismatch
				// goes to IndirectJump.
				if ((ctx.R0 & ~1u) - 0x8086412 < 18) throw Recomp.JumpError(nameof(sub_8086410), 0x808641C, ctx.R0);
				else Recomp.IndirectJump(ctx, ctx.R0);
			}
		}
	}
}
