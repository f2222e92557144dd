/*
 * Polls keys for the window whose block pointer is stored at 0x0203B258 and returns a code in R0.
 * A GetKeyPress result of 1 gives 3, and a result of 2 plays menu sound 1 and gives 2. Anything
 * else updates the menu cursor: the code is 0 when the cursor call's low result byte is zero, and
 * otherwise the header windows and page text are redrawn and the code is 1. R4 and the return
 * address are saved for the duration.
 */
using System;
using System.Runtime.CompilerServices;


using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {

public static partial class Original {
	public static void DebugFieldMapWindow_GetInput(RecompContext ctx) {
		uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
		if (Scheduler.Cycles >= Scheduler.NextEvent)
			Recomp.HandleEvents(ctx);
		//--------
		uint r13 = ctx.R13;
		// R4 goes below the return address so the final pop reads R4 first; the cycle count is
		// lowered by whatever SequentialSaving gives for two consecutive words.
		uint _r13_ = r13 - 8;
		Memory.Write32(_r13_, ctx.R4);
		Memory.Write32(_r13_ + 4, ctx.R14);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(_r13_, 2);
		ctx.R13 = r13 - 8;
		ctx.R4 = 0x0203B258;
		ctx.R0 = Loads.Word(ctx.R4, 0xF80FF80Fu);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		// R14 is set just past the call with bit 0 set. If the callee leaves the context
		// unwinding, this method continues only when TryResumeAt accepts the even form of that
		// address, and otherwise returns at once; every call below follows this pattern.
		ctx.R14 = 0x0801DA83;
		Funcs.GetKeyPress(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DA82)) return;
		//--------
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		uint _r0 = ctx.R0;
		uint _r1 = 0x1;
		uint _ = _r0 - _r1;
		ctx.Z = (_) == 0;
		ctx.C = _r0 >= _r1;
		ctx.V = (int)((_r0 ^ _r1) & (_r0 ^ _)) < 0;
		if (ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			uint _r0_8 = 3;
			ctx.N = (int)(_r0_8) < 0;
			ctx.Z = (_r0_8) == 0;
			ctx.R0 = _r0_8;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			uint _r0_2 = ctx.R0;
			uint _r1_2 = 0x2;
			uint _2 = _r0_2 - _r1_2;
			ctx.Z = (_2) == 0;
			ctx.C = _r0_2 >= _r1_2;
			ctx.V = (int)((_r0_2 ^ _r1_2) & (_r0_2 ^ _2)) < 0;
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				uint _r0_3 = 1;
				ctx.N = (int)(_r0_3) < 0;
				ctx.Z = (_r0_3) == 0;
				ctx.R0 = _r0_3;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0801DA91;
				Funcs.PlayMenuSoundEffect(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DA90)) return;
				//--------
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				uint _r0_4 = 2;
				ctx.N = (int)(_r0_4) < 0;
				ctx.Z = (_r0_4) == 0;
				ctx.R0 = _r0_4;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
				// R4 still holds 0x0203B258, so the block pointer is reloaded here because R0 now
				// carries the key result; MenuCursorUpdate gets the pointer with 1 in R1.
				ctx.R0 = Loads.Word(ctx.R4, 0xF7F5F7F5u);
				uint _r1_3 = 1;
				ctx.N = (int)(_r1_3) < 0;
				ctx.Z = (_r1_3) == 0;
				ctx.R1 = _r1_3;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0801DAA5;
				Funcs.MenuCursorUpdate(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DAA4)) return;
				//--------
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				// Only the low byte of MenuCursorUpdate's result counts: after the 24-bit shift,
				// 0x100 tests as zero and 0x01 does not.
				ctx.R0 = ctx.R0 << 24;
				uint _r0_5 = ctx.R0;
				uint _r1_4 = 0;
				uint _3 = _r0_5 - _r1_4;
				ctx.N = (int)(_3) < 0;
				ctx.Z = (_3) == 0;
				ctx.C = _r0_5 >= _r1_4;
				ctx.V = (int)((_r0_5 ^ _r1_4) & (_r0_5 ^ _3)) < 0;
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					uint _r0_6 = 0;
					ctx.N = (int)(_r0_6) < 0;
					ctx.Z = (_r0_6) == 0;
					ctx.R0 = _r0_6;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x0801DAB3;
					Funcs.ShowWindowsWithHeader(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DAB2)) return;
					//--------
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x0801DAB7;
					Funcs.PrintCurrentPageText(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DAB6)) return;
					//--------
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					uint _r0_7 = 1;
					ctx.N = (int)(_r0_7) < 0;
					ctx.Z = (_r0_7) == 0;
					ctx.R0 = _r0_7;
				}
			}
		}
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
		uint r13_2 = ctx.R13;
		uint _r13_2 = r13_2;
		ctx.R4 = Memory.Read32(_r13_2, 0x47084708u);
		ctx.R13 = r13_2 + 4;
		uint r13_4 = ctx.R13;
		uint _r13_4 = r13_4;
		ctx.R1 = Memory.Read32(_r13_4, 0u);
		ctx.R13 = r13_4 + 4;
		uint _r1_5 = ctx.R1;
		Scheduler.Cycles += CPUTiming.JumpCycles(_r1_5, (_r1_5 & 1) != 0);
		// When the popped address differs from the one seen on entry, a target inside this
		// method's own address range raises JumpError, and any other target is dispatched through
		// IndirectJump.
		if ((_r1_5 & 0xFFFFFFFEu) != returnAddress) {
			if ((_r1_5 & 0xFFFFFFFEu) - 0x0801DA7A < 0x44) throw Recomp.JumpError("DebugFieldMapWindow_GetInput", 0x0801DABC, _r1_5);
			Recomp.IndirectJump(ctx, _r1_5);
		}
	}
}
}
