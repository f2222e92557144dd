/*
 * Moves the menu to an entry. The sign-extended low 16 bits of R0 go in R1, and the block pointer
 * from 0x0203B258 goes in R0, for MoveMenuToEntryId. The header windows and page text are then
 * redrawn. Only the return address is pushed, and it is popped into R0, so on return R0 holds that
 * address.
 */
using System;
using System.Runtime.CompilerServices;


using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {

public static partial class Original {
	public static void DebugFieldMapWindow_MoveMenuTo(RecompContext ctx) {
		uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 3, 1, 1);
		if (Scheduler.Cycles >= Scheduler.NextEvent)
			Recomp.HandleEvents(ctx);
		//--------
		uint r13 = ctx.R13;
		Memory.Write32(r13 - 4, ctx.R14);
		ctx.R13 = r13 - 4;
		uint _r0 = ctx.R0;
		uint _r1 = 0;
		uint _ = _r0 + _r1;
		ctx.V = (int)((_r0 ^ _) & (_r1 ^ _)) < 0;
		ctx.R1 = _;
		// Shifting left and then arithmetic right by 16 keeps the low halfword sign-extended:
		// 0x0001FFFF gives 0xFFFFFFFF (-1) and 0x00000005 gives 5. C receives bit 15 of the
		// shifted value, the last bit shifted out.
		ctx.R1 = ctx.R1 << 16;
		uint _r1_2 = (uint)((int)ctx.R1 >> 16);
		ctx.N = (int)(_r1_2) < 0;
		ctx.Z = (_r1_2) == 0;
		ctx.C = (ctx.R1 & 0x8000u) != 0u;
		ctx.R1 = _r1_2;
		ctx.R0 = 0x0203B258;
		ctx.R0 = Loads.Word(ctx.R0, 0xFF08FF08u);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0801DA69;
		Funcs.MoveMenuToEntryId(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DA68)) return;
		//--------
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0801DA6D;
		Funcs.ShowWindowsWithHeader(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DA6C)) return;
		//--------
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0801DA71;
		Funcs.PrintCurrentPageText(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DA70)) return;
		//--------
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
		uint r13_4 = ctx.R13;
		uint _r13_4 = r13_4;
		ctx.R0 = Memory.Read32(_r13_4, 0xB258B258u);
		ctx.R13 = r13_4 + 4;
		uint _r0_2 = ctx.R0;
		Scheduler.Cycles += CPUTiming.JumpCycles(_r0_2, (_r0_2 & 1) != 0);
		if ((_r0_2 & 0xFFFFFFFEu) != returnAddress) {
			if ((_r0_2 & 0xFFFFFFFEu) - 0x0801DA5A < 0x1E) throw Recomp.JumpError("DebugFieldMapWindow_MoveMenuTo", 0x0801DA72, _r0_2);
			Recomp.IndirectJump(ctx, _r0_2);
		}
	}
}
}
