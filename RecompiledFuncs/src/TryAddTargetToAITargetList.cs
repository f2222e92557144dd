using System;
using System.Diagnostics.CodeAnalysis;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Appends one target when it qualifies and returns the target count in R0, one higher
            /// only if an entry was written. The count indexes a byte list at 0x0202f388 and word
            /// lists at 0x0202f390 and 0x0202f3b0, which are 32 bytes apart, so the count must stay
            /// below 8 or weights overwrite target pointers.
            /// </summary>
            public static void TryAddTargetToAITargetList(RecompContext ctx){
		// The Thumb bit is cleared so the final bx target can be compared as a plain address.
		uint retAddr = ctx.R14 & ~1u;
		uint tmp_1 = 0;
		uint tmp_2 = 0;
		uint tmp_3 = 0;
		Scheduler.Cycles += 4 + ROMFetch(11, 2, 4, 2, 2);
		if(Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
		// push {r4, r5, r6, r7, lr}
		tmp_1 = ctx.R13;
		tmp_2 = tmp_1 - 20; tmp_3 = ctx.R4;
		Write32(tmp_2, tmp_3);
		tmp_2 = tmp_1 - 20 + 4; tmp_3 = ctx.R5;
		Write32(tmp_2, tmp_3);
		tmp_2 = tmp_1 - 20 + 8; tmp_3 = ctx.R6;
		Write32(tmp_2, tmp_3);
		tmp_2 = tmp_1 - 20 + 12; tmp_3 = ctx.R7;
		Write32(tmp_2, tmp_3);
		tmp_2 = tmp_1 - 20 + 16; tmp_3 = ctx.R14;
		Write32(tmp_2, tmp_3);
		
		Scheduler.Cycles -= SequentialSaving(tmp_1 - 20, 5);
		// Thumb push cannot name r8-r10, so they are copied into r5-r7 and pushed in a second
		// block below.
		ctx.R13 = tmp_1 - 20;
		
		// mov r7, r10
		ctx.R7 = ctx.R10;
		// mov r6, r9
		ctx.R6 = ctx.R9;
		// mov r5, r8
		ctx.R5 = ctx.R8;
		// push {r5, r6, r7}
		tmp_1 = ctx.R13;
		tmp_2 = tmp_1 - 12; tmp_3 = ctx.R5;
		Write32(tmp_2, tmp_3);
		tmp_2 = tmp_1 - 12 + 4; tmp_3 = ctx.R6;
		Write32(tmp_2, tmp_3);
		tmp_2 = tmp_1 - 12 + 8; tmp_3 = ctx.R7;
		Write32(tmp_2, tmp_3);
		
		Scheduler.Cycles -= SequentialSaving(tmp_1 - 12, 3);
		ctx.R13 = tmp_1 - 12;
		
		// sub sp, #4
		ctx.R13 = ctx.R13 - 4;
		// add r6, r0, #0
		ctx.R6 = ctx.R0;
		// add r5, r2, #0
		ctx.R5 = ctx.R2;
		// add r7, r3, #0
		ctx.R7 = ctx.R3;
		// ldr r0, [sp, #0x28]
		ctx.R0 = Word(ctx.R13 + 40, 336139273u);
		// lsl r1, r1, #0x10
		ctx.R1 = ctx.R1 << 16;
		// asr r1, r1, #0x10
		ctx.R1 = (uint)((int)ctx.R1 >> 16);
		// mov r9, r1
		ctx.R9 = ctx.R1;
		// lsl r0, r0, #0x18
		ctx.R0 = ctx.R0 << 24;
		// asr r0, r0, #0x18
		ctx.R0 = (uint)((int)ctx.R0 >> 24);
		// mov r10, r0
		ctx.R10 = ctx.R0;
		// ldr r2, [r5, #0x70]
		ctx.R2 = Word(ctx.R5 + 112, 1752721528u);
		// ldr r1, [r5, #4]
		ctx.R1 = Word(ctx.R5 + 4, 1115767425u);
		// ldr r0, [r7, #4]
		ctx.R0 = Word(ctx.R7 + 4, 3490238472u);
		// cmp r1, r0
		// ComputeFlags
		tmp_1 = ctx.R1;
		tmp_2 = ctx.R0;
		tmp_3 = tmp_1 - tmp_2;
		ctx.Z = tmp_3 == 0;
		if(ctx.Z){
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			goto L_0801439E_1;
		}
		Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
		// mov r0, #0xf0
		ctx.R0 = 240;
		// mov r1, r9
		ctx.R1 = ctx.R9;
		// and r0, r1
		ctx.R0 = ctx.R0 & ctx.R1;
		// cmp r0, #0x30
		// ComputeFlags
		tmp_1 = ctx.R0;
		tmp_2 = 48;
		tmp_3 = tmp_1 - tmp_2;
		ctx.Z = tmp_3 == 0;
		if(ctx.Z){
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			goto L_0801439E_1;
		}
		Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
		// cmp r0, #0x60
		// ComputeFlags
		tmp_1 = ctx.R0;
		tmp_2 = 96;
		tmp_3 = tmp_1 - tmp_2;
		ctx.Z = tmp_3 == 0;
		if(ctx.Z){
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			goto L_0801439E_1;
		}
		Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
		// cmp r0, #0x70
		// ComputeFlags
		tmp_1 = ctx.R0;
		tmp_2 = 112;
		tmp_3 = tmp_1 - tmp_2;
		ctx.Z = tmp_3 == 0;
		if(!ctx.Z){
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			goto L_0801439E_0;
		}
	// This path is also taken when bits 4-7 of the sign-extended halfword equal 0x3, 0x6 or 0x7.
	L_0801439E_1:
		Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
		// add r0, r2, #0
		ctx.R0 = ctx.R2;
		// add r0, #0x46
		ctx.R0 = ctx.R0 + 70;
		// ldrb r4, [r0]
		ctx.R4 = Read8(ctx.R0, 489168168u);
		// Whichever path runs, R4 holds the direction index used below.
		Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
		goto L_080143AA;
	L_0801439E_0:
		Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
		// add r0, r5, #4
		ctx.R0 = ctx.R5 + 4;
		// add r1, r7, #4
		tmp_1 = ctx.R7;
		tmp_2 = 4;
		tmp_3 = tmp_1 + tmp_2;
		ctx.N = (int)tmp_3 < 0;
		ctx.Z = tmp_3 == 0;
		ctx.C = tmp_3 < tmp_1;
		ctx.V = (int)(((tmp_1 ^ tmp_3) & (tmp_2 ^ tmp_3)) >> 31) != 0;
		ctx.R1 = tmp_3;
		Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0807c5cc+1;
		// The callee returns to 0x0807c5cc+1; during an unwind this routine continues only if
		// execution can resume at that address.
		Funcs.GetDirectionTowardsPosition(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807c5cc))
				return;
		Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
		// add r4, r0, #0
		ctx.R4 = ctx.R0;
	L_080143AA:
		Scheduler.Cycles += 2 + ROMFetch(3, 1, 2, 0, 2);
		// ldr r0, =0x0202f380
		ctx.R0 = 0x0202f380;
		// add r0, r0, r4
		ctx.R0 = ctx.R0 + ctx.R4;
		// mov r8, r0
		ctx.R8 = ctx.R0;
		// ldrb r0, [r0]
		ctx.R0 = Read8(ctx.R0, 3508850980u);
		// cmp r0, #0
		// ComputeFlags
		tmp_1 = ctx.R0;
		tmp_2 = 0;
		tmp_3 = tmp_1 - tmp_2;
		ctx.Z = tmp_3 == 0;
		// A direction that is already taken skips everything and returns the count unchanged.
		if(!ctx.Z){
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			goto L_080143B6;
		}
		Scheduler.Cycles += 1 + ROMFetch(3, 1, 3, 0, 1);
		// mov r0, r10
		ctx.R0 = ctx.R10;
		// str r0, [sp]
		Write32(ctx.R13 + 0, ctx.R0);
		// mov r0, r9
		ctx.R0 = ctx.R9;
		// add r1, r5, #0
		ctx.R1 = ctx.R5;
		// add r2, r7, #0
		tmp_1 = ctx.R7;
		tmp_2 = 0;
		tmp_3 = tmp_1 + tmp_2;
		ctx.N = (int)tmp_3 < 0;
		ctx.Z = tmp_3 == 0;
		ctx.C = tmp_3 < tmp_1;
		ctx.V = (int)(((tmp_1 ^ tmp_3) & (tmp_2 ^ tmp_3)) >> 31) != 0;
		ctx.R2 = tmp_3;
		// ldr r3, [sp, #0x24]
		ctx.R3 = Word(ctx.R13 + 36, 4163893295u);
		Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0807c5ea+1;
		Funcs.IsAITargetEligible(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807c5ea))
				return;
		// Only the low byte of the eligibility result counts.
		Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
		// lsl r0, r0, #0x18
		ctx.R0 = ctx.R0 << 24;
		// cmp r0, #0
		// ComputeFlags
		tmp_1 = ctx.R0;
		tmp_2 = 0;
		tmp_3 = tmp_1 - tmp_2;
		ctx.Z = tmp_3 == 0;
		if(ctx.Z){
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			goto L_080143B6;
		}
		Scheduler.Cycles += 2 + ROMFetch(3, 3, 4, 1, 1);
		// mov r0, #1
		ctx.R0 = 1;
		// mov r1, r8
		ctx.R1 = ctx.R8;
		// strb r0, [r1]
		Write8(ctx.R1, (byte)ctx.R0);
		// ldr r0, =0x0202f388
		ctx.R0 = 0x0202f388;
		// add r0, r6, r0
		ctx.R0 = ctx.R6 + ctx.R0;
		// strb r4, [r0]
		Write8(ctx.R0, (byte)ctx.R4);
		// add r0, r5, #0
		tmp_1 = ctx.R5;
		tmp_2 = 0;
		tmp_3 = tmp_1 + tmp_2;
		ctx.N = (int)tmp_3 < 0;
		ctx.Z = tmp_3 == 0;
		ctx.C = tmp_3 < tmp_1;
		ctx.V = (int)(((tmp_1 ^ tmp_3) & (tmp_2 ^ tmp_3)) >> 31) != 0;
		ctx.R0 = tmp_3;
		// ldr r1, [sp, #0x24]
		ctx.R1 = Word(ctx.R13 + 36, 4195154444u);
		Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0807c604+1;
		Funcs.GetMoveTypeForMonster(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807c604))
				return;
		// The move type is sign-extended from a byte before it is passed to WeightMove.
		Scheduler.Cycles += ROMFetch(8, 0, 0, 0, 0);
		// add r3, r0, #0
		ctx.R3 = ctx.R0;
		// lsl r3, r3, #0x18
		ctx.R3 = ctx.R3 << 24;
		// asr r3, r3, #0x18
		ctx.R3 = (uint)((int)ctx.R3 >> 24);
		// add r0, r5, #0
		ctx.R0 = ctx.R5;
		// mov r1, r9
		ctx.R1 = ctx.R9;
		// add r2, r7, #0
		tmp_1 = ctx.R7;
		tmp_2 = 0;
		tmp_3 = tmp_1 + tmp_2;
		ctx.N = (int)tmp_3 < 0;
		ctx.Z = tmp_3 == 0;
		ctx.C = tmp_3 < tmp_1;
		ctx.V = (int)(((tmp_1 ^ tmp_3) & (tmp_2 ^ tmp_3)) >> 31) != 0;
		ctx.R2 = tmp_3;
		Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x0807c614+1;
		Funcs.WeightMove(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807c614))
				return;
		Scheduler.Cycles += 2 + ROMFetch(3, 4, 3, 1, 1);
		// ldr r1, =0x0202f390
		ctx.R1 = 0x0202f390;
		// lsl r2, r6, #2
		ctx.R2 = ctx.R6 << 2;
		// add r1, r2, r1
		ctx.R1 = ctx.R2 + ctx.R1;
		// str r0, [r1]
		Write32(ctx.R1, ctx.R0);
		// ldr r0, =0x0202f3b0
		ctx.R0 = 0x0202f3b0;
		// add r2, r2, r0
		ctx.R2 = ctx.R2 + ctx.R0;
		// str r7, [r2]
		Write32(ctx.R2, ctx.R7);
		// add r6, #1
		ctx.R6 = ctx.R6 + 1;
	L_080143B6:
		Scheduler.Cycles += 3 + ROMFetch(4, 0, 2, 1, 2);
		// add r0, r6, #0
		tmp_1 = ctx.R6;
		tmp_2 = 0;
		tmp_3 = tmp_1 + tmp_2;
		ctx.N = (int)tmp_3 < 0;
		ctx.Z = tmp_3 == 0;
		ctx.C = tmp_3 < tmp_1;
		ctx.V = (int)(((tmp_1 ^ tmp_3) & (tmp_2 ^ tmp_3)) >> 31) != 0;
		ctx.R0 = tmp_3;
		// add sp, #4
		ctx.R13 = ctx.R13 + 4;
		// pop {r3, r4, r5}
		tmp_1 = ctx.R13;
		tmp_2 = tmp_1;
		ctx.R3 = Read32(tmp_2, 1184974497u);
		tmp_2 = tmp_1 + 4;
		ctx.R4 = Read32(tmp_2, 1184974497u);
		tmp_2 = tmp_1 + 8;
		ctx.R5 = Read32(tmp_2, 1184974497u);
		
		Scheduler.Cycles -= SequentialSaving(tmp_1, 3);
		ctx.R13 = tmp_1 + 12;
		// mov r8, r3
		ctx.R8 = ctx.R3;
		// mov r9, r4
		ctx.R9 = ctx.R4;
		// mov r10, r5
		ctx.R10 = ctx.R5;
		// pop {r4, r5, r6, r7}
		tmp_1 = ctx.R13;
		tmp_2 = tmp_1;
		ctx.R4 = Read32(tmp_2, 1191724808u);
		tmp_2 = tmp_1 + 4;
		ctx.R5 = Read32(tmp_2, 1191724808u);
		tmp_2 = tmp_1 + 8;
		ctx.R6 = Read32(tmp_2, 1191724808u);
		tmp_2 = tmp_1 + 12;
		ctx.R7 = Read32(tmp_2, 1191724808u);
		
		Scheduler.Cycles -= SequentialSaving(tmp_1, 4);
		ctx.R13 = tmp_1 + 16;
		// pop {r1}
		tmp_1 = ctx.R13;
		tmp_2 = tmp_1;
		ctx.R1 = Read32(tmp_2, 0);
		ctx.R13 = tmp_1 + 4;
		// bx r1
		tmp_1 = ctx.R1;
		Scheduler.Cycles += JumpCycles(tmp_1, (tmp_1 & 1u) != 0);
		// A return address inside this routine's own range is treated as an error rather than
		// followed as a jump.
		if ((tmp_1 & ~1u) != retAddr) {
			if ((tmp_1 & ~1u) is >= 0x0807c582U and <= 0x0807c647U) {
				throw Recomp.JumpError("TryAddTargetToAITargetList", 0x0807c634, tmp_1);
			}
			Recomp.IndirectJump(ctx, tmp_1);
		}
	}
}	}
}
