/*
 * Copies the pointer in R0 into R4 and builds a two-word stack buffer from the words at R4+12 and
 * R4+16, each offset by a constant. It passes R4 and that buffer to UpdateEntityPixelPos, then
 * calls sub_806CDD4 with R1 = 0 and R2 = 6, then sub_8086A54, all on the same R4. Finally it pops
 * R4 and the saved return address and returns through it.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		public static void sub_8086348(RecompContext ctx) {
			uint returnAddress = ctx.R14 & ~1u;
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 4, 4, 2, 1);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			// The first 8 bytes hold R4 and R14; the second subtraction reserves the buffer whose
			// address later goes in R1.
			ctx.R13 -= 8;
			Memory.Write32(ctx.R13, ctx.R4);
			Memory.Write32(ctx.R13 + 4, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
			ctx.R13 -= 8;
			ctx.R4 = ctx.R0;
			ctx.R0 = Loads.Word(ctx.R4 + 12, 0x1C901C9);
			ctx.R1 = 240;
			// 240 << 7 = 30720, so the first buffer word is the offset-12 word plus 30720.
			ctx.R1 <<= 7;
			ctx.R0 += ctx.R1;
			Memory.Write32(ctx.R13, ctx.R0);
			ctx.R0 = Loads.Word(ctx.R4 + 16, 0x18401840);
			// 4294959104 is -8192 in 32 bits, so the second word is the offset-16 word minus 8192,
			// wrapping below zero.
			ctx.R1 = 4294959104;
			ctx.R0 += ctx.R1;
			Memory.Write32(ctx.R13 + 4, ctx.R0);
			ctx.R0 = ctx.R4 + 0;
			ctx.N = (ctx.R0 & 0x80000000) != 0;
			ctx.Z = ctx.R0 == 0;
			ctx.C = false;
			ctx.V = false;
			ctx.R1 = ctx.R13;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8086369;
			UpdateEntityPixelPos(ctx);
			// If a callee unwound and this return point cannot be resumed, leave at once without
			// restoring the frame.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8086368)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
			ctx.R0 = ctx.R4 + 0;
			ctx.C = false;
			ctx.V = false;
			ctx.R1 = 0;
			ctx.R2 = 6;
			ctx.N = false;
			ctx.Z = false;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8086373;
			sub_806CDD4(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8086372)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 = ctx.R4 + 0;
			ctx.N = (ctx.R0 & 0x80000000) != 0;
			ctx.Z = ctx.R0 == 0;
			ctx.C = false;
			ctx.V = false;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8086379;
			sub_8086A54(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8086378)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			ctx.R13 += 8;
			ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
			ctx.R13 += 4;
			ctx.R0 = Memory.Read32(ctx.R13, 0xE000E000);
			ctx.R13 += 4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) == 1);
			if ((ctx.R0 & ~1u) != returnAddress) {
				// Unsigned subtraction makes targets below 0x808634A wrap past 58, so only targets
				// inside this routine throw.
				if ((ctx.R0 & ~1u) - 0x808634A < 58) throw Recomp.JumpError(nameof(sub_8086348), 0x808637E, ctx.R0);
				else Recomp.IndirectJump(ctx, ctx.R0);
			}
		}
	}
}
