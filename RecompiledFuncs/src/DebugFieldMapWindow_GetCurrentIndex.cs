/*
 * Computes a signed 16-bit index from the window block whose pointer is stored at 0x0203B258. The
 * halfwords at offsets 0x1E and 0x1C are multiplied and the halfword at 0x18 is added. The sum is
 * sign-extended into R0 before the method returns through R14.
 */
using System.Runtime.CompilerServices;


using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {

public static partial class Original {
	public static void DebugFieldMapWindow_GetCurrentIndex(RecompContext ctx) {
		uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
		Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 1, 3, 3, 3);
		if (Scheduler.Cycles >= Scheduler.NextEvent)
			Recomp.HandleEvents(ctx);
		//--------
		ctx.R0 = 0x0203B258;
		ctx.R1 = Loads.Word(ctx.R0, 0x8B888B88u);
		ctx.R2 = Loads.Halfword(ctx.R1 + 0x1Eu, 0x1C031C03u);
		ctx.R0 = Loads.Halfword(ctx.R1 + 0x1Cu, 0x43534353u);
		ctx.R3 = ctx.R0;
		Scheduler.Cycles += CPUTiming.Multiply(ctx.R3);
		uint _ = ctx.R2 * ctx.R3;
		ctx.R3 = _;
		ctx.R0 = ctx.R3;
		ctx.R1 = Loads.Halfword(ctx.R1 + 0x18u, 0x04000400u);
		uint _r0_2 = ctx.R0;
		uint _r1_2 = ctx.R1;
		uint _2 = _r0_2 + _r1_2;
		ctx.V = (int)((_r0_2 ^ _2) & (_r1_2 ^ _2)) < 0;
		ctx.R0 = _2;
		ctx.R0 = ctx.R0 << 16;
		// Shifting left and then arithmetic right by 16 sign-extends the sum: with 0x1E = 2, 0x1C
		// = 10 and 0x18 = 3, the result 23 stays 23, while a sum of 0xFFFF becomes 0xFFFFFFFF.
		uint _r0_3 = (uint)((int)ctx.R0 >> 16);
		ctx.N = (int)(_r0_3) < 0;
		ctx.Z = (_r0_3) == 0;
		ctx.C = (ctx.R0 & 0x8000u) != 0u;
		ctx.R0 = _r0_3;
		uint _r14 = ctx.R14;
		Scheduler.Cycles += CPUTiming.JumpCycles(_r14, (_r14 & 1) != 0);
		if ((_r14 & 0xFFFFFFFEu) != returnAddress) {
			if ((_r14 & 0xFFFFFFFEu) - 0x0801DAC2 < 0x1A) throw Recomp.JumpError("DebugFieldMapWindow_GetCurrentIndex", 0x0801DAD6, _r14);
			Recomp.IndirectJump(ctx, _r14);
		}
	}
}
}
