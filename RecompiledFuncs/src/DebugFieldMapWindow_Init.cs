/*
 * Builds the window state. MemoryAlloc is asked for 0xA0 bytes with 8 in R1, and the result is
 * stored at 0x0203B258. A few fields and a 24-byte copy from 0x080DBF88 are then filled in, and
 * the saved windows are restored, shown, given a menu and redrawn with the header and page text
 * before R0 is set to 1. R4 keeps 0x0203B258 across every call, so the block pointer is reloaded
 * from that word after each one.
 */
using System;
using System.Runtime.CompilerServices;


using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {

public static partial class Original {
	public static void DebugFieldMapWindow_Init(RecompContext ctx) {
		uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 1, 1, 0);
		if (Scheduler.Cycles >= Scheduler.NextEvent)
			Recomp.HandleEvents(ctx);
		//--------
		uint r13 = ctx.R13;
		uint _r13_ = r13 - 12;
		Memory.Write32(_r13_, ctx.R4);
		Memory.Write32(_r13_ + 4, ctx.R5);
		Memory.Write32(_r13_ + 8, ctx.R14);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(_r13_, 3);
		ctx.R13 = r13 - 12;
		ctx.R4 = 0x0203B258;
		ctx.R0 = 0xA0;
		uint _r1 = 8;
		ctx.N = (int)(_r1) < 0;
		ctx.Z = (_r1) == 0;
		ctx.R1 = _r1;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0801D9F1;
		Funcs.MemoryAlloc(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D9F0)) return;
		//--------
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 3, 3, 0, 0);
		// The pointer is published first because the other window methods find the block only
		// through 0x0203B258; offset 0x34 gets 3 and offset 0x38 gets block+0x84.
		Memory.Write32(ctx.R4, ctx.R0);
		ctx.R1 = 3;
		Memory.Write32(ctx.R0+0x34, ctx.R1);
		ctx.R1 = ctx.R0;
		ctx.R1 = ctx.R1 + 0x84;
		Memory.Write32(ctx.R0 + 0x38, ctx.R1);
		// RestoreSavedWindows, and later ShowWindows, receive block+0x3C in R0.
		uint _r0 = ctx.R0;
		uint _r1_2 = 0x3C;
		uint _ = _r0 + _r1_2;
		ctx.N = (int)(_) < 0;
		ctx.Z = (_) == 0;
		ctx.C = _ < _r0;
		ctx.V = (int)((_r0 ^ _) & (_r1_2 ^ _)) < 0;
		ctx.R0 = _;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0801DA03;
		Funcs.RestoreSavedWindows(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DA02)) return;
		//--------
		Scheduler.Cycles += 7 + CPUTiming.ROMFetch(5, 2, 4, 7, 2);
		ctx.R1 = Loads.Word(ctx.R4, 0x00500050u);
		ctx.R2 = Loads.Word(ctx.R1 + 0x34u, 0x18801880u);
		// R0 = ((R2 << 1) + R2) << 3 = R2 * 24, so R1 = block + R2*24 + 0x3C; with R2 = 3 that is
		// 72 + 60 = 0x84, the same address stored at offset 0x38.
		ctx.R0 = ctx.R2 << 1;
		ctx.R0 = ctx.R0 + ctx.R2;
		ctx.R0 = ctx.R0 << 3;
		ctx.R1 = ctx.R1 + ctx.R0;
		ctx.R1 = ctx.R1 + 0x3Cu;
		ctx.R0 = 0x080DBF88u;
		uint _r0_2 = ctx.R0;
		uint _r3 = _r0_2;
		// Two rounds of three-word loads and stores copy 24 bytes into that slot, with R0 and R1
		// each advanced by 12 per round.
		ctx.R2 = Memory.Read32(_r3, 0xC82CC82Cu);
		ctx.R3 = Memory.Read32(_r3 + 0x4, 0xC82CC82Cu);
		ctx.R5 = Memory.Read32(_r3 + 0x8, 0xC82CC82Cu);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(_r3, 3);
		ctx.R0 = _r0_2 + 0xC;
		uint _r1_3 = ctx.R1;
		uint _r1_4 = _r1_3;
		Memory.Write32(_r1_4, ctx.R2);
		Memory.Write32(_r1_4 + 0x4, ctx.R3);
		Memory.Write32(_r1_4 + 0x8, ctx.R5);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(_r1_4, 3);
		ctx.R1 = _r1_3 + 0xC;
		uint _r0_3 = ctx.R0;
		uint _r3_2 = _r0_3;
		ctx.R2 = Memory.Read32(_r3_2, 0x68206820u);
		ctx.R3 = Memory.Read32(_r3_2 + 0x4, 0x68206820u);
		ctx.R5 = Memory.Read32(_r3_2 + 0x8, 0x68206820u);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(_r3_2, 3);
		ctx.R0 = _r0_3 + 0xC;
		uint _r1_5 = ctx.R1;
		uint _r1_6 = _r1_5;
		Memory.Write32(_r1_6, ctx.R2);
		Memory.Write32(_r1_6 + 0x4, ctx.R3);
		Memory.Write32(_r1_6 + 0x8, ctx.R5);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(_r1_6, 3);
		ctx.R1 = _r1_5 + 0xC;
		// R1 is the pointer read from offset 0x38 (block+0x84), so block+0x9C is written at
		// block+0x98; R0 keeps block+0x9C as the argument to ResetUnusedInputStruct.
		ctx.R0 = Loads.Word(ctx.R4, 0x309C309Cu);
		ctx.R1 = Loads.Word(ctx.R0 + 0x38u, 0x61486148u);
		uint _r0_4 = ctx.R0;
		uint _r1_7 = 0x9C;
		uint _2 = _r0_4 + _r1_7;
		ctx.N = (int)(_2) < 0;
		ctx.Z = (_2) == 0;
		ctx.C = _2 < _r0_4;
		ctx.V = (int)((_r0_4 ^ _2) & (_r1_7 ^ _2)) < 0;
		ctx.R0 = _2;
		Memory.Write32(ctx.R1 + 0x14u, ctx.R0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0801DA27;
		Funcs.ResetUnusedInputStruct(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DA26)) return;
		//--------
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
		ctx.R0 = Loads.Word(ctx.R4, 0x21012101u);
		uint _r0_5 = ctx.R0;
		uint _r1_8 = 0x3C;
		uint _3 = _r0_5 + _r1_8;
		ctx.C = _3 < _r0_5;
		ctx.V = (int)((_r0_5 ^ _3) & (_r1_8 ^ _3)) < 0;
		ctx.R0 = _3;
		ctx.R1 = 1;
		uint _r2 = 1;
		ctx.N = (int)(_r2) < 0;
		ctx.Z = (_r2) == 0;
		ctx.R2 = _r2;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0801DA33;
		Funcs.ShowWindows(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DA32)) return;
		//--------
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
		// CreateMenuOnWindow gets the block in R0, 0xE5 in R1, 0xA in R2 and the word at offset
		// 0x34 in R3.
		ctx.R0 = Loads.Word(ctx.R4, 0x21E521E5u);
		ctx.R3 = Loads.Word(ctx.R0 + 0x34u, 0x220A220Au);
		ctx.R1 = 0xE5;
		uint _r2_2 = 0xA;
		ctx.N = (int)(_r2_2) < 0;
		ctx.Z = (_r2_2) == 0;
		ctx.R2 = _r2_2;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0801DA3F;
		Funcs.CreateMenuOnWindow(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DA3E)) return;
		//--------
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0801DA43;
		Funcs.ShowWindowsWithHeader(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DA42)) return;
		//--------
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0801DA47;
		Funcs.PrintCurrentPageText(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801DA46)) return;
		//--------
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
		uint _r0_6 = 1;
		ctx.N = (int)(_r0_6) < 0;
		ctx.Z = (_r0_6) == 0;
		ctx.R0 = _r0_6;
		uint _r13_2 = ctx.R13;
		uint _4 = _r13_2;
		ctx.R4 = Memory.Read32(_4, 0x47084708u);
		ctx.R5 = Memory.Read32(_4 + 0x4, 0x47084708u);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(_4, 2);
		ctx.R13 = _r13_2 + 8;
		uint _r13_3 = ctx.R13;
		uint _r13_4 = _r13_3;
		// The saved return address is popped into R1 rather than R0, so R0 keeps the result 1 for
		// the caller.
		ctx.R1 = Memory.Read32(_r13_4, 0u);
		ctx.R13 = _r13_3 + 4;
		uint _r1_9 = ctx.R1;
		Scheduler.Cycles += CPUTiming.JumpCycles(_r1_9, (_r1_9 & 1) != 0);
		if ((_r1_9 & 0xFFFFFFFEu) != returnAddress) {
			if ((_r1_9 & 0xFFFFFFFEu) - 0x0801D9E6 < 0x72) throw Recomp.JumpError("DebugFieldMapWindow_Init", 0x0801DA4C, _r1_9);
			Recomp.IndirectJump(ctx, _r1_9);
		}
	}
}
}
