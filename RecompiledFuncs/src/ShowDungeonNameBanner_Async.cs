using System;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
	public static partial class Original
	{
#region ShowDungeonNameBanner_Async
public static void ShowDungeonNameBanner_Async(LibRecomp.RecompContext ctx)
{
	// Entry return address with the Thumb bit cleared, kept only to check the popped return target
	// at the end.
	var lr = ctx.R14 & 0xFFFFFFFE;
	AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 4, 3, 1, 1);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
	var __load_addr = (ctx.R13);
	Write32((uint)(__load_addr - 20), ctx.R4); //STR R4, [SP,#-0x14]!
	Write32((uint)(__load_addr - 16), ctx.R5); //STR R5, [SP,#4]
	Write32((uint)(__load_addr - 12), ctx.R6); //STR R6, [SP,#8]
	Write32((uint)(__load_addr - 8), ctx.R7); //STR R7, [SP,#0xC]
	Write32((uint)(__load_addr - 4), ctx.R14); //STR R14, [SP,#0x10]
	AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__load_addr - 20, 5);
	ctx.R13 = __load_addr - 20u; //SUB SP, SP, #0x14
	ctx.R7 = ctx.R9; //MOV R7, R9
	// Thumb PUSH cannot take R8 or R9, so they are copied into R6 and R7 and pushed as those. The
	// epilogue reverses this through R3 and R4.
	ctx.R6 = ctx.R8; //MOV R6, R8
	//PUSH {R6,R7}
	var __load_addr_1 = (ctx.R13);
	Write32((uint)(__load_addr_1 - 8), ctx.R6); //STR R6, [SP,#-8]!
	Write32((uint)(__load_addr_1 - 4), ctx.R7); //STR R7, [SP,#4]
	AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__load_addr_1 - 8, 2);
	ctx.R13 = __load_addr_1 - 8u; //SUB SP, SP, #8
	// 0x68 bytes of locals: [SP] holds the stacked sprintf argument and SP+4 the formatted number
	// text.
	ctx.R13 -= 104; //SUB SP, SP, #0x68
	ctx.R0 = 0x080F60F8; //LDR R0, =#0x80F60F8
	ctx.R4 = 0x083B0000; //LDR R4, =#0x83B0000
	{
		var a = ctx.R4;
		var b = 0u;
		var result = (uint)(a + b);
		ctx.N = (int)result < 0;
		ctx.Z = result == 0;
		ctx.C = (uint)result < a;
		ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
		ctx.R1 = result; //ADD R1, R4, #0
	}
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x0803DA91;
	// R1 = 0x083B0000 is passed unchanged to both opens, with a different name pointer in R0 each
	// time.
	Funcs.OpenFileAndGetFileDataPtr(ctx); //BL OpenFileAndGetFileDataPtr
	// After each call, if the stack is unwinding, execution resumes at the return address with its
	// Thumb bit cleared, or this function leaves when resuming here is not possible.
	if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DA90)) return;
	AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 2, 1, 2, 1);
	ctx.R5 = 0x0202EC88; //LDR R5, =#0x202EC88
	// The data pointer from the first open is kept at 0x0202EC88, and the palette loop reads
	// colours through it.
	Write32(ctx.R5, ctx.R0); //STR R0, [R5]
	ctx.R0 = 0x080F6100; //LDR R0, =#0x80F6100
	{
		var a = ctx.R4;
		var b = 0u;
		var result = (uint)(a + b);
		ctx.N = (int)result < 0;
		ctx.Z = result == 0;
		ctx.C = (uint)result < a;
		ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
		ctx.R1 = result; //ADD R1, R4, #0
	}
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x0803DA9D;
	Funcs.OpenFileAndGetFileDataPtr(ctx); //BL OpenFileAndGetFileDataPtr
	if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DA9C)) return;
	AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 5, 1);
	ctx.R1 = 0x0202EC8C; //LDR R1, =#0x202EC8C
	Write32(ctx.R1, ctx.R0); //STR R0, [R1]
	ctx.R1 = 0x0202EC90; //LDR R1, =#0x202EC90
	ctx.R0 = Word(ctx.R0 + 4, 1611161608u); //LDR R0, [R0,#4]
	ctx.R0 = Word(ctx.R0 + 4, 603988992u); //LDR R0, [R0,#4]
	// 0x0202EC90 receives the word reached through offset 4 of the second file's data, then offset
	// 4 again.
	Write32(ctx.R1, ctx.R0); //STR R0, [R1]
	ctx.R4 = 0; //MOVS R4, #0
	while (true)
	{
		AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2);
		// Pending scheduler events are handled at loop heads so long loops do not hold them back.
		if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
		ctx.R0 = ctx.R4; //ADDS R0, R4, #0
		// Colour index 0xE0 + R4 lies in palette 14 (14 x 16 = 224), the palette the banner tile
		// entries select. Source colours are read 4 bytes apart.
		ctx.R0 = ctx.R0 + (0xE0); //ADDS R0, #0xE0
		ctx.R1 = Word(ctx.R5, 1749641289u); //LDR R1, [R5]
		ctx.R2 = ctx.R4 << 2; //LSLS R2, R4, #2
		ctx.R1 = Word(ctx.R1 + 4, 4157011910u); //LDR R1, [R1,#4]
		{
			var a = ctx.R1;
			var b = ctx.R2;
			var result = (uint)(a + b);
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.C = (uint)result < a;
			ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
			ctx.R1 = result; //ADD R1, R1, R2
		}
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0803DABB;
		Funcs.SetBGPaletteBufferColorArray(ctx); //BL SetBGPaletteBufferColorArray
		if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DABA)) return;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R4 = ctx.R4 + 1; //ADDS R4, R4, #1
		{
			var a = ctx.R4;
			var b = 15u;
			var result = (uint)(a - b);
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.V = (((int)((a ^ b) & (a ^ result))) < 0);
		}
		if (!ctx.Z && ctx.N == ctx.V) break; //BLT
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
	ctx.R0 = 0x06000140; //LDR R0, =#0x6000140
	ctx.R1 = 0xE0; //LDR R1, =#0xE0
	{
		var a = ctx.R1;
		var b = 5;
		var result = (uint)(a << b);
		ctx.N = (int)result < 0;
		ctx.Z = result == 0;
		ctx.C = ((a & (uint)(1 << (32 - b))) != 0);
		ctx.R1 = result; //LSLS R1, R1, #5
	}
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x0803DACB;
	// Clears 0xE0 << 5 = 0x1C00 bytes of video memory from 0x06000140 before any banner tiles are
	// written.
	Funcs.CpuClear(ctx); //BL CpuClear
	if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DACA)) return;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x0803DACF;
	Funcs.ShouldShowDungeonBanner(ctx); //BL ShouldShowDungeonBanner
	if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DACE)) return;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	// Only the low byte of the result counts, because the shift by 24 drops the rest; 0x100 reads
	// as false.
	ctx.R0 = ctx.R0 << 24; //LSLS R0, R0, #24
	{
		var a = ctx.R0;
		var b = 0u;
		var result = (uint)(a - b);
		ctx.N = (int)result < 0;
		ctx.Z = result == 0;
		ctx.C = (uint)a >= b;
		ctx.V = (((int)((a ^ b) & (a ^ result))) < 0);
	}
	if (ctx.Z) //BEQ
	{
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		AGBModern.Scheduler.Cycles += 7 + LibRecomp.CPUTiming.ROMFetch(5, 3, 5, 3, 4);
		ctx.R0 = 0x0203B418; //LDR R0, =#0x203B418
		ctx.R0 = Word(ctx.R0, 406984770u); //LDR R0, [R0]
		ctx.R1 = 0x645; //LDR R1, =#0x645
		ctx.R2 = ctx.R0 + ctx.R1; //ADDS R2, R0, R1
		ctx.R3 = 0x14; //MOVS R3, #0x14
		ctx.R1 = SignedHalfword(ctx.R0 + ctx.R3, 408033362u); //LDRSH R1, [R0,R3]
		ctx.R2 = Read8(ctx.R2, 1183860368u); //LDRB R2, [R2]
		ctx.R2 = ctx.R2 + ctx.R1; //ADDS R2, R2, R1
		// R8 = the byte at base + 0x645 plus the signed halfword at base + 0x14, the number
		// printed under the name. R8 and R9 are callee-saved, which is why they are pushed on
		// entry and can hold this value and the name pointer across the calls below.
		ctx.R8 = ctx.R2; //MOV R8, R2
		ctx.R1 = 0x644; //LDR R1, =#0x644
		{
			var a = ctx.R0;
			var b = ctx.R1;
			var result = (uint)(a + b);
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.C = (uint)result < a;
			ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
			ctx.R0 = result; //ADDS R0, R0, R1
		}
		// The byte at base + 0x644 is passed to GetDungeonName2 here and is read again before
		// IsStairDirectionUp.
		ctx.R0 = Read8(ctx.R0, 4208851677u); //LDRB R0, [R0]
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0803DAF3;
		Funcs.GetDungeonName2(ctx); //BL GetDungeonName2
		if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DAF2)) return;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R9 = ctx.R0; //MOV R9, R0
		ctx.R5 = 0xA; //MOVS R5, #0xA
		ctx.R0 = 0; //MOVS R0, #0
		while (true)
		{
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
			ctx.R4 = 0; //MOVS R4, #0
			ctx.R6 = ctx.R0 + 4; //ADDS R6, R0, #4
			// R0 is overwritten by the inner loop and by sub_8008DC8, so the next row is kept in
			// R7. R6 = row + 4 is the R1 passed for every tile in the row.
			ctx.R7 = ctx.R0 + 1; //ADDS R7, R0, #1
			while (true)
			{
				AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(11, 1, 1, 0, 1);
				if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
				// The column is counted up before the call, so the first tile of each row goes at
				// column 1.
				ctx.R4 = ctx.R4 + 1; //ADDS R4, R4, #1
				ctx.R3 = 0xFFFFE000; //LDR R3, =#0xFFFFE000
				ctx.R0 = ctx.R3; //ADDS R0, R3, #0
				ctx.R2 = ctx.R5; //ADDS R2, R5, #0
				// Keeping the low 16 bits gives the tilemap entry 0xE000 | R5, with palette 14 in
				// bits 12-15 and tile index R5, so the first entry is 0xE00A. R5 only counts up,
				// so tiles are placed in consecutive index order across rows.
				ctx.R2 = ctx.R2 | ctx.R0; //ORRS R2, R2, R0
				ctx.R2 = ctx.R2 << 16; //LSLS R2, R2, #16
				ctx.R2 = ctx.R2 >> 16; //LSRS R2, R2, #16
				ctx.R0 = ctx.R4; //ADDS R0, R4, #0
				{
					var a = ctx.R6;
					var b = 0u;
					var result = (uint)(a + b);
					ctx.C = (uint)result < a;
					ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
					ctx.R1 = result; //ADDS R1, R6, #0
				}
				{
					var result = (uint)(0u);
					ctx.N = (int)result < 0;
					ctx.Z = result == 0;
					ctx.R3 = result; //MOVS R3, #0
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0803DB17;
				Funcs.sub_8008DC8(ctx); //BL sub_8008DC8
				if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DB16)) return;
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R5 = ctx.R5 + 1; //ADDS R5, R5, #1
				{
					var a = ctx.R4;
					var b = 0x1B;
					var result = (uint)(a - b);
					ctx.N = (int)result < 0;
					ctx.Z = result == 0;
					ctx.V = (((int)((a ^ b) & (a ^ result))) < 0);
				}
				if (!ctx.Z && ctx.N == ctx.V) break; //BLT
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 = ctx.R7; //ADDS R0, R7, #0
			{
				var a = ctx.R0;
				var b = 7u;
				var result = (uint)(a - b);
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.C = (uint)a >= b;
				ctx.V = (((int)((a ^ b) & (a ^ result))) < 0);
			}
			if (!ctx.Z && ctx.N == ctx.V) break; //BLT
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R0 = ctx.R9; //MOV R0, R9
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0803DB29;
		Funcs.CalcStringWidth(ctx); //BL CalcStringWidth
		if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DB28)) return;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(9, 0, 0, 0, 0);
		ctx.R1 = 0xE0; //MOVS R1, #0xE0
		ctx.R1 = ctx.R1 - ctx.R0; //SUBS R1, R1, R0
		// Centres the name within 0xE0 = 224 pixels as x = (224 - width) / 2. Adding the sign bit
		// before the arithmetic shift rounds toward zero. Width 100 gives 62; width 231 gives (-7
		// + 1) >> 1 = -3 rather than -4.
		ctx.R0 = ctx.R1 >> 31; //LSRS R0, R1, #31
		{
			var a = ctx.R1;
			var b = ctx.R0;
			var result = (uint)(a + b);
			ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
			ctx.R1 = result; //ADDS R1, R1, R0
		}
		{
			var a = ctx.R1;
			var b = 1;
			var result = (uint)((int)a >> b);
			ctx.C = ((a & (1u << (b - 1))) != 0);
			ctx.R1 = result; //ASRS R1, R1, #1
		}
		ctx.R0 = ctx.R9; //MOV R0, R9
		{
			var result = (uint)(0u);
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.R2 = result; //MOVS R2, #0
		}
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0803DB3B;
		Funcs.DisplayStringOnScreen(ctx); //BL DisplayStringOnScreen
		if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DB3A)) return;
		AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 2, 3, 2, 2);
		// The value DisplayStringOnScreen returns, plus 0x20, becomes R2 of the second call, so
		// the number line is placed relative to what the name call reports.
		ctx.R7 = ctx.R0; //MOVS R7, R0
		ctx.R0 = 0x0203B418; //LDR R0, =#0x203B418
		ctx.R0 = Word(ctx.R0, 406853696u); //LDR R0, [R0]
		ctx.R1 = 0x644; //LDR R1, =#0x644
		{
			var a = ctx.R0;
			var b = ctx.R1;
			var result = (uint)(a + b);
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.C = (uint)result < a;
			ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
			ctx.R0 = result; //ADDS R0, R0, R1
		}
		ctx.R0 = Read8(ctx.R0, 4206623419u); //LDRB R0, [R0]
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0803DB4B;
		Funcs.IsStairDirectionUp(ctx); //BL IsStairDirectionUp
		if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DB4A)) return;
		AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1);
		ctx.R0 = ctx.R0 << 24; //LSLS R0, R0, #24
		// The default format piece is loaded before the test. A nonzero low byte from
		// IsStairDirectionUp replaces it with 0x080F6108.
		ctx.R6 = 0x080F610C; //LDR R6, =#0x80F610C
		{
			var a = ctx.R0;
			ctx.Z = a == 0;
			if (ctx.Z) AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); //BEQ
			else
			{
				AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 1);
				ctx.R6 = 0x080F6108; //LDR R6, =#0x80F6108
			}
		}
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R3 = ctx.R8; //MOV R3, R8
		{
			var a = ctx.R3;
			var b = 9u;
			var result = (uint)(a - b);
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.C = (uint)a >= b;
			ctx.V = (((int)((a ^ b) & (a ^ result))) < 0);
		}
		// BLE against 9: 9 or less takes the one-digit format. Larger values are split into tens
		// and units through __divsi3 and __modsi3.
		if (ctx.Z || ctx.N != ctx.V) //BLE
		{
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 0, 1);
			ctx.R1 = 0x080F6118; //LDR R1, =#0x80F6118
			ctx.R3 = ctx.R8; //MOV R3, R8
			// A floor of 9 or less prints as one ASCII digit; 7 + 0x30 = 0x37 is '7'.
			ctx.R3 = ctx.R3 + (0x30); //ADDS R3, #0x30
			ctx.R0 = ctx.R13 + 4; //ADD R0, SP, #4
			{
				var a = ctx.R6;
				var b = 0u;
				var result = (uint)(a + b);
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.C = (uint)result < a;
				ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
				ctx.R2 = result; //ADDS R2, R6, #0
			}
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x0803DBCB;
			Funcs.sprintfStatic(ctx); //BL sprintfStatic
			if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DBCA)) return;
		}
		else
		{
			AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
			ctx.R5 = 0x080F6110; //LDR R5, =#0x80F6110
			ctx.R0 = ctx.R8; //MOV R0, R8
			{
				var result = (uint)(0xAu);
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.R1 = result; //MOVS R1, #0xA
			}
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x0803DB65;
			Funcs.__divsi3(ctx); //BL __divsi3
			if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DB64)) return;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
			ctx.R4 = ctx.R0; //MOVS R4, R0
			{
				var a = ctx.R4;
				var b = 0x30u;
				var result = (uint)(a + b);
				ctx.C = (uint)result < a;
				ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
				ctx.R4 = result; //ADDS R4, #0x30
			}
			ctx.R0 = ctx.R8; //MOV R0, R8
			{
				var result = (uint)(0xAu);
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.R1 = result; //MOVS R1, #0xA
			}
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x0803DB71;
			Funcs.__modsi3(ctx); //BL __modsi3
			if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DB70)) return;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 0, 0);
			ctx.R0 = ctx.R0 + (0x30); //ADDS R0, #0x30
			// The units digit goes at [SP] as the fifth sprintfStatic argument, which is why the
			// text buffer starts at SP+4. Floor 23 gives tens '2' (0x32) in R3 and units '3'
			// (0x33) here.
			Write32(ctx.R13, ctx.R0); //STR R0, [SP]
			ctx.R0 = ctx.R13 + 4; //ADD R0, SP, #4
			ctx.R1 = ctx.R5; //ADDS R1, R5, #0
			ctx.R2 = ctx.R6; //ADDS R2, R6, #0
			{
				var a = ctx.R4;
				var b = 0u;
				var result = (uint)(a + b);
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.C = (uint)result < a;
				ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
				ctx.R3 = result; //ADDS R3, R4, #0
			}
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x0803DB81;
			Funcs.sprintfStatic(ctx); //BL sprintfStatic
			if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DB80)) return;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R0 = ctx.R13 + 4; //ADD R0, SP, #4
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0803DBD1;
		Funcs.CalcStringWidth(ctx); //BL CalcStringWidth
		if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DBD0)) return;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(10, 0, 0, 0, 0);
		ctx.R1 = 0xE0; //MOVS R1, #0xE0
		ctx.R1 = ctx.R1 - ctx.R0; //SUBS R1, R1, R0
		// Same centring as for the name line, applied to the formatted number text.
		ctx.R0 = ctx.R1 >> 31; //LSRS R0, R1, #31
		ctx.R1 = ctx.R1 + ctx.R0; //ADDS R1, R1, R0
		{
			var a = ctx.R1;
			var b = 1;
			var result = (uint)((int)a >> b);
			ctx.R1 = result; //ASRS R1, R1, #1
		}
		ctx.R2 = ctx.R7; //MOVS R2, R7
		{
			var a = ctx.R2;
			var b = 0x20u;
			var result = (uint)(a + b);
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.C = (uint)result < a;
			ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
			ctx.R2 = result; //ADDS R2, #0x20
		}
		ctx.R0 = ctx.R13 + 4; //ADD R0, SP, #4
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0803DBE5;
		Funcs.DisplayStringOnScreen(ctx); //BL DisplayStringOnScreen
		if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DBE4)) return;
		AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 2, 1, 0, 1);
		ctx.R1 = 0x020274A5; //LDR R1, =#0x20274A5
		{
			var result = (uint)(1u);
			ctx.N = (int)result < 0;
			ctx.Z = result == 0;
			ctx.R0 = result; //MOVS R0, #1
		}
		// The byte at 0x020274A5 is set to 1 only on the path that draws the banner.
		Write8(ctx.R1, (byte)ctx.R0); //STRB R0, [R1]
	}
	AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 1, 1);
	ctx.R0 = 0x0202EC8C; //LDR R0, =#0x202EC8C
	ctx.R0 = Word(ctx.R0, 4279369489u); //LDR R0, [R0]
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x0803DBF3;
	// Only the pointer stored at 0x0202EC8C is passed to CloseFile.
	Funcs.CloseFile(ctx); //BL CloseFile
	if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DBF2)) return;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	{
		var result = (uint)(2u);
		ctx.N = (int)result < 0;
		ctx.Z = result == 0;
		ctx.R0 = result; //MOVS R0, #2
	}
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x0803DBF9;
	// R0 = 2 is the frame count passed.
	Funcs.DungeonRunFrameActions(ctx); //BL DungeonRunFrameActions
	if (LibRecomp.Recomp.IsUnwinding) if (!LibRecomp.Recomp.TryResumeAt(0x0803DBF8)) return;
	AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
	ctx.R13 = ctx.R13 + 104; //ADD SP, SP, #0x68
	var __load_addr_2 = (ctx.R13);
	ctx.R3 = Read32(__load_addr_2, 1184974497u); //POP {R3,R4}
	ctx.R4 = Read32(__load_addr_2 + 4, 1184974497u); //POP {R3,R4}
	AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__load_addr_2, 2);
	ctx.R13 = __load_addr_2 + 8u; //ADD SP, SP, #8
	ctx.R8 = ctx.R3; //MOV R8, R3
	ctx.R9 = ctx.R4; //MOV R9, R4
	//POP {R4,R5,R6,R7}
	var __load_addr_3 = (ctx.R13);
	ctx.R4 = Read32(__load_addr_3 + 0, 1191200512u); //POP {R4,R5,R6,R7}
	ctx.R5 = Read32(__load_addr_3 + 4, 1191200512u); //POP {R4,R5,R6,R7}
	ctx.R6 = Read32(__load_addr_3 + 8, 1191200512u); //POP {R4,R5,R6,R7}
	ctx.R7 = Read32(__load_addr_3 + 12, 1191200512u); //POP {R4,R5,R6,R7}
	AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__load_addr_3, 4);
	ctx.R13 = __load_addr_3 + 16u; //ADD SP, SP, #0x10
	//POP {R0}
	var __load_addr_4 = (ctx.R13);
	ctx.R0 = Read32(__load_addr_4, 0u); //POP {R0}
	ctx.R13 = __load_addr_4 + 4u; //ADD SP, SP, #4
	{
		var target = ctx.R0; //BX R0
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, ((target & 1) != 0));
		// The popped return address is compared with the entry R14. A different value is treated
		// as a jump: it throws if the target lies inside this function's own 406 bytes from
		// 0x0803DA7E, since such a target cannot be entered midway, and otherwise it dispatches
		// through IndirectJump.
		if ((target & ~1u) != lr)
		{
			if ((target & ~1u) - 0x0803DA7Eu < 406u) throw LibRecomp.Recomp.JumpError("ShowDungeonNameBanner_Async", 0x0803DC04, target);
			LibRecomp.Recomp.IndirectJump(ctx, target);
			return;
		}
	}
}
#endregion
	}
}
