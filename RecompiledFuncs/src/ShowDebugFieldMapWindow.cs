/*
 * Shows the window. The halfword at offset 0x22 of the block pointed to by 0x0203B258 is set to
 * 0xE5, and MenuUpdatePagesData is called with the block and 0xE5. The header windows and page
 * text are then redrawn, and a cursor sprite is added only when the low byte of the incoming R0 is
 * nonzero. R4, R5 and the return address are pushed, and the return address is popped into R0.
 */
using System;
using System.Runtime.CompilerServices;


using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {

public static partial class Original {
	public static void ShowDebugFieldMapWindow(RecompContext ctx) {
		uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 4, 1, 1);
		if (Scheduler.Cycles >= Scheduler.NextEvent)
			Recomp.HandleEvents(ctx);
		//--------
		uint r13 = ctx.R13;
		uint _r13_ = r13 - 0xC;
		Memory.Write32(_r13_, ctx.R4);
		Memory.Write32(_r13_ + 0x4, ctx.R5);
		Memory.Write32(_r13_ + 0x8, ctx.R14);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(_r13_, 3);
		ctx.R13 = r13 - 0xC;
		uint _r0 = ctx.R0;
		uint _r1 = 0x0;
		uint _ = _r0 + _r1;
		ctx.V = (int)((_r0 ^ _) & (_r1 ^ _)) < 0;
		ctx.R4 = _;
		// R4 keeps only the low byte of the argument and holds it across the calls: 0x100 becomes
		// 0 and skips the cursor sprite, while 0x1FF becomes 0xFF. C takes bit 23 of the shifted
		// value, the last bit shifted out.
		ctx.R4 = ctx.R4 << 24;
		uint _r0_2 = ctx.R4 >> 0x18;
		ctx.C = (ctx.R4 & 0x800000u) != 0u;
		ctx.R4 = _r0_2;
		ctx.R5 = 0x0203B258;
		ctx.R0 = Loads.Word(ctx.R5, 0x84418441u);
		uint _r0_3 = ctx.R0;
		uint _r1_3 = 0xE5;
		uint r1 = _r1_3;
		ctx.N = (int)(r1) < 0;
		ctx.Z = (r1) == 0;
		ctx.R1 = r1;
		Memory.Write16(_r0_3 + 0x22u, (ushort)ctx.R1);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0801DAF1;
		Funcs.MenuUpdatePagesData(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DAF0)) return;
		//--------
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0801DAF5;
		Funcs.ShowWindowsWithHeader(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DAF4)) return;
		//--------
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0801DAF9;
		Funcs.PrintCurrentPageText(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DAF8)) return;
		//--------
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		uint _r0_4 = ctx.R4;
		uint _r1_4 = 0x0;
		uint _3 = _r0_4 - _r1_4;
		ctx.N = (int)(_3) < 0;
		ctx.Z = (_3) == 0;
		ctx.C = _r0_4 >= _r1_4;
		ctx.V = (int)((_r0_4 ^ _r1_4) & (_r0_4 ^ _3)) < 0;
		// The test reads R4 because R0 has been replaced by the calls' results; R5 still holds
		// 0x0203B258, so the block pointer is reloaded for AddMenuCursorSprite.
		if (ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
			ctx.R0 = Loads.Word(ctx.R5, 0xFB53FB53u);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x0801DB03;
			Funcs.AddMenuCursorSprite(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DB02)) return;
		}
		//--------
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
		uint r13_2 = ctx.R13;
		uint _r13_2 = r13_2;
		ctx.R4 = Memory.Read32(_r13_2, 0x47004700u);
		ctx.R5 = Memory.Read32(_r13_2 + 0x4, 0x47004700u);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(_r13_2, 2);
		ctx.R13 = r13_2 + 8;
		uint r13_4 = ctx.R13;
		uint _r13_4 = r13_4;
		ctx.R0 = Memory.Read32(_r13_4, 0xB258B258u);
		ctx.R13 = r13_4 + 4;
		uint _r0_5 = ctx.R0;
		Scheduler.Cycles += CPUTiming.JumpCycles(_r0_5, (_r0_5 & 1) != 0);
		if ((_r0_5 & 0xFFFFFFFEu) != returnAddress) {
			if ((_r0_5 & 0xFFFFFFFEu) - 0x0801DADE < 0x2E) throw Recomp.JumpError("ShowDebugFieldMapWindow", 0x0801DB06, _r0_5);
			Recomp.IndirectJump(ctx, _r0_5);
		}
	}
}
}
