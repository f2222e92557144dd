/*
 * Runs a recompiled Thumb routine that streams flag values out through repeated WriteBits calls.
 * It first writes one word loaded from a literal. It then writes 424 results of GetMonSeenFlag, 64
 * of GetCutsceneFlag and 31 of GetTutorialFlag. Last, it writes 12 bytes read from a memory table,
 * each reduced to 255 or 0. Apart from the first call, each WriteBits call passes the value that
 * arrived in R0, a pointer to a one-byte stack slot, and 1. Emulated pushes and pops bracket the
 * work, and cycles are charged to the shared scheduler, with pending events serviced at entry and
 * at every loop head.
 */
using System;
using RecompiledFuncs;
using LibRecomp;

using CallContext = LibRecomp.RecompContext;

namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
            public static void WriteExclusivePokemon(CallContext ctx) {
	// The caller's return address is kept with the Thumb bit cleared, so the epilogue can tell a
	// plain return from any other jump target.
	uint r14 = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(10, 5, 4, 2, 0);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
		LibRecomp.Recomp.HandleEvents(ctx);
	}
	// Pushes R4-R7 and LR as five words at sp-20 upward. Each one is restored in the epilogue,
	// before LR is popped and used as the branch target.
	uint r13 = ctx.R13;
	uint temp_0 = r13 - 20u;
	AGBModern.Memory.Write32(temp_0, ctx.R4);
	AGBModern.Memory.Write32(temp_0 + 4u, ctx.R5);
	AGBModern.Memory.Write32(temp_0 + 8u, ctx.R6);
	AGBModern.Memory.Write32(temp_0 + 12u, ctx.R7);
	AGBModern.Memory.Write32(temp_0 + 16u, ctx.R14);
	AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_0, 5);
	ctx.R13 = r13 - 20u;
	// R8 and R9 are copied into R6 and R7 and pushed, because the epilogue pops those two words
	// back into R8 and R9.
	ctx.R7 = ctx.R9;
	ctx.R6 = ctx.R8;
	r13 = ctx.R13;
	uint temp_1 = r13 - 8u;
	AGBModern.Memory.Write32(temp_1, ctx.R6);
	AGBModern.Memory.Write32(temp_1 + 4u, ctx.R7);
	AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_1, 2);
	ctx.R13 = r13 - 8u;
	// Reserves 8 bytes of locals. Bytes sp+0, sp+1 and sp+2 receive flag results, sp+3 holds 255
	// and sp+4 holds 0 for the last loop.
	ctx.R13 = ctx.R13 - 8u;
	// R7 keeps the incoming R0 and is passed as R0 to every WriteBits call.
	ctx.R7 = ctx.R0;
	ctx.R5 = ctx.R13;
	ctx.R5 = ctx.R5 + 3u;
	ctx.R0 = 255u;
	AGBModern.Memory.Write8(ctx.R5, (byte)(ctx.R0));
	ctx.R4 = ctx.R13 + 4u;
	ctx.R0 = 0u;
	AGBModern.Memory.Write8(ctx.R4, (byte)(ctx.R0));
	ctx.R0 = 33797272u;
	// This first WriteBits call passes the loaded word itself in R1, not a stack pointer.
	ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 570499585u);
	uint temp_R7 = ctx.R7;
	temp_0 = 0u;
	uint temp_2 = temp_R7 + temp_0;
	// These flags mirror the Thumb add of 0. The move of 1 then overwrites N and Z, and nothing
	// reads them before the call.
	ctx.C = temp_2 < temp_R7;
	ctx.V = (int)((temp_R7 ^ temp_2) & (temp_0 ^ temp_2)) < 0;
	ctx.R0 = temp_2;
	uint temp_3 = 1u;
	ctx.N = (int)temp_3 < 0;
	ctx.Z = temp_3 == 0;
	ctx.R2 = temp_3;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	// R14 carries the return address with the Thumb bit set. TryResumeAt gets the same address
	// minus 1 (134840943 - 1 = 134840942). If unwinding is active and resuming fails, the method
	// returns without popping its stack frame.
	ctx.R14 = 134840943u;
	Funcs.WriteBits(ctx);
	if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134840942u)) return;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
	ctx.R6 = 0u;
	// R9 points at the 255 byte (sp+3) and R8 at the 0 byte (sp+4). R4 and R5 become sp+1 and sp+2
	// for the later loops.
	ctx.R9 = ctx.R5;
	ctx.R8 = ctx.R4;
	ctx.R4 = ctx.R13;
	ctx.R4 = ctx.R4 + 1u;
	ctx.R5 = ctx.R13;
	uint temp_R5 = ctx.R5;
	temp_0 = 2u;
	temp_2 = temp_R5 + temp_0;
	ctx.V = (int)((temp_R5 ^ temp_2) & (temp_0 ^ temp_2)) < 0;
	ctx.R5 = temp_2;
	uint temp_R1, temp_R0, temp_4, temp_6, temp_sub;
	while (true) {
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
		if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
			LibRecomp.Recomp.HandleEvents(ctx);
		}
		// The shift left then arithmetic shift right by 16 sign-extends the low halfword. For R6
		// in 0..423 the value passes through unchanged.
		ctx.R0 = ctx.R6 << 16;
		temp_R1 = (uint)((int)ctx.R0 >> 16);
		ctx.N = (int)temp_R1 < 0;
		ctx.Z = temp_R1 == 0;
		ctx.C = (ctx.R0 & 0x8000u) != 0u;
		ctx.R0 = temp_R1;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134840965u;
		Funcs.GetMonSeenFlag(ctx);
		if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134840964u)) return;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
		// The result byte lands at sp+0. R1 still points there at the WriteBits call, since only
		// R0 and R2 change in between.
		ctx.R1 = ctx.R13;
		AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0));
		temp_R7 = ctx.R7;
		temp_0 = 0u;
		temp_4 = temp_R7 + temp_0;
		ctx.C = temp_4 < temp_R7;
		ctx.V = (int)((temp_R7 ^ temp_4) & (temp_0 ^ temp_4)) < 0;
		ctx.R0 = temp_4;
		temp_R1 = 1u;
		ctx.N = (int)temp_R1 < 0;
		ctx.Z = temp_R1 == 0;
		ctx.R2 = temp_R1;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134840977u;
		Funcs.WriteBits(ctx);
		if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134840976u)) return;
		AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1);
		ctx.R6 = ctx.R6 + 1u;
		ctx.R0 = 423u;
		temp_R7 = ctx.R6;
		temp_R0 = ctx.R0;
		temp_6 = temp_R7 - temp_R0;
		ctx.N = (int)temp_6 < 0;
		ctx.Z = temp_6 == 0;
		ctx.V = (int)((temp_R7 ^ temp_R0) & (temp_R7 ^ temp_6)) < 0;
		// The loop breaks only when R6 > 423 signed, so R6 runs 0..423 for 424 iterations. For
		// example, at R6 = 424, 424 - 423 = 1, which is nonzero with N == V.
		if (!ctx.Z && ctx.N == ctx.V) {
			break;
		}
		// This charges the cycles of the branch back to the loop head.
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	ctx.R6 = 0u;
	while (true) {
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
		if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
			LibRecomp.Recomp.HandleEvents(ctx);
		}
		// The shifts by 24 zero-extend the low byte, and values 0..63 pass through unchanged.
		ctx.R0 = ctx.R6 << 24;
		temp_R1 = ctx.R0 >> 24;
		ctx.N = (int)temp_R1 < 0;
		ctx.Z = temp_R1 == 0;
		ctx.C = (ctx.R0 & 0x800000u) != 0u;
		ctx.R0 = temp_R1;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134840995u;
		Funcs.GetCutsceneFlag(ctx);
		if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134840994u)) return;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
		AGBModern.Memory.Write8(ctx.R4, (byte)(ctx.R0));
		ctx.R0 = ctx.R7;
		temp_R1 = ctx.R4;
		temp_0 = 0u;
		temp_2 = temp_R1 + temp_0;
		ctx.C = temp_2 < temp_R1;
		ctx.V = (int)((temp_R1 ^ temp_2) & (temp_0 ^ temp_2)) < 0;
		ctx.R1 = temp_2;
		temp_3 = 1u;
		ctx.N = (int)temp_3 < 0;
		ctx.Z = temp_3 == 0;
		ctx.R2 = temp_3;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134841007u;
		Funcs.WriteBits(ctx);
		if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134841006u)) return;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R6 = ctx.R6 + 1u;
		temp_R7 = ctx.R6;
		temp_R0 = 63u;
		temp_6 = temp_R7 - temp_R0;
		ctx.N = (int)temp_6 < 0;
		ctx.Z = temp_6 == 0;
		ctx.V = (int)((temp_R7 ^ temp_R0) & (temp_R7 ^ temp_6)) < 0;
		// The loop breaks once R6 exceeds 63, so it runs 64 times.
		if (!ctx.Z && ctx.N == ctx.V) {
			break;
		}
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	ctx.R6 = 0u;
	// R4 now points at sp+2, so tutorial results go to their own slot.
	ctx.R4 = ctx.R5;
	while (true) {
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
			LibRecomp.Recomp.HandleEvents(ctx);
		}
		// Adding 0 only moves R6 into R0 while setting flags, as the Thumb code does.
		temp_R0 = ctx.R6;
		temp_R1 = 0u;
		temp_0 = temp_R0 + temp_R1;
		ctx.N = (int)temp_0 < 0;
		ctx.Z = temp_0 == 0;
		ctx.C = temp_0 < temp_R0;
		ctx.V = (int)((temp_R0 ^ temp_0) & (temp_R1 ^ temp_0)) < 0;
		ctx.R0 = temp_0;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134841023u;
		Funcs.GetTutorialFlag(ctx);
		if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134841022u)) return;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
		AGBModern.Memory.Write8(ctx.R4, (byte)(ctx.R0));
		ctx.R0 = ctx.R7;
		temp_R1 = ctx.R4;
		temp_0 = 0u;
		temp_2 = temp_R1 + temp_0;
		ctx.C = temp_2 < temp_R1;
		ctx.V = (int)((temp_R1 ^ temp_2) & (temp_0 ^ temp_2)) < 0;
		ctx.R1 = temp_2;
		temp_3 = 1u;
		ctx.N = (int)temp_3 < 0;
		ctx.Z = temp_3 == 0;
		ctx.R2 = temp_3;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134841035u;
		Funcs.WriteBits(ctx);
		if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134841034u)) return;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R6 = ctx.R6 + 1u;
		temp_R7 = ctx.R6;
		temp_R0 = 30u;
		temp_6 = temp_R7 - temp_R0;
		ctx.N = (int)temp_6 < 0;
		ctx.Z = temp_6 == 0;
		ctx.V = (int)((temp_R7 ^ temp_R0) & (temp_R7 ^ temp_6)) < 0;
		// The loop breaks once R6 exceeds 30, so it runs 31 times with indices 0..30.
		if (!ctx.Z && ctx.N == ctx.V) {
			break;
		}
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	ctx.R6 = 0u;
	while (true) {
		AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 1, 2);
		if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
			LibRecomp.Recomp.HandleEvents(ctx);
		}
		// R0 is a loaded word plus 88 plus R6, which indexes a byte table. A zero byte leaves R1 =
		// R8, pointing at the 0 byte, while any other value selects R9, pointing at 255. For
		// example, a byte of 5 makes WriteBits read from sp+3.
		ctx.R0 = 33797272u;
		ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 427825536u);
		ctx.R0 = ctx.R0 + 88u;
		ctx.R0 = ctx.R0 + ctx.R6;
		ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 671098880u);
		ctx.R1 = ctx.R8;
		temp_R1 = ctx.R0;
		ctx.Z = temp_R1 == 0;
		if (ctx.Z) {
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			ctx.R1 = ctx.R9;
		}
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
		temp_R7 = ctx.R7;
		temp_R0 = 0u;
		temp_0 = temp_R7 + temp_R0;
		ctx.C = temp_0 < temp_R7;
		ctx.V = (int)((temp_R7 ^ temp_0) & (temp_R0 ^ temp_0)) < 0;
		ctx.R0 = temp_0;
		temp_R1 = 1u;
		ctx.N = (int)temp_R1 < 0;
		ctx.Z = temp_R1 == 0;
		ctx.R2 = temp_R1;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134841069u;
		Funcs.WriteBits(ctx);
		if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134841068u)) return;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R6 = ctx.R6 + 1u;
		temp_R0 = ctx.R6;
		temp_1 = 11u;
		temp_sub = temp_R0 - temp_1;
		ctx.N = (int)temp_sub < 0;
		ctx.Z = temp_sub == 0;
		ctx.C = temp_R0 >= temp_1;
		ctx.V = (int)((temp_R0 ^ temp_1) & (temp_R0 ^ temp_sub)) < 0;
		// The loop runs 12 times with R6 = 0..11. C is computed here but never read.
		if (!ctx.Z && ctx.N == ctx.V) {
			break;
		}
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
	// Frees the 8 bytes of locals. It then pops two words into R3 and R4 and moves them into R8
	// and R9, restoring the high registers saved at entry.
	ctx.R13 = ctx.R13 + 8u;
	r13 = ctx.R13;
	uint temp_R13 = r13;
	ctx.R3 = AGBModern.Memory.Read32(temp_R13, 1184974497u);
	ctx.R4 = AGBModern.Memory.Read32(temp_R13 + 4u, 1184974497u);
	AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_R13, 2);
	ctx.R13 = r13 + 8u;
	ctx.R8 = ctx.R3;
	ctx.R9 = ctx.R4;
	r13 = ctx.R13;
	temp_R13 = r13;
	// Restores R4-R7 from the first push.
	ctx.R4 = AGBModern.Memory.Read32(temp_R13, 1191200512u);
	ctx.R5 = AGBModern.Memory.Read32(temp_R13 + 4u, 1191200512u);
	ctx.R6 = AGBModern.Memory.Read32(temp_R13 + 8u, 1191200512u);
	ctx.R7 = AGBModern.Memory.Read32(temp_R13 + 12u, 1191200512u);
	AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_R13, 4);
	ctx.R13 = r13 + 16u;
	r13 = ctx.R13;
	temp_R13 = r13;
	// The saved LR is popped into R0 and used as the branch target, with the Thumb bit handled by
	// JumpCycles.
	ctx.R0 = AGBModern.Memory.Read32(temp_R13, 3029906584u);
	ctx.R13 = r13 + 4u;
	uint temp_target = ctx.R0;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp_target, (temp_target & 1u) != 0u);
	// A target equal to the entry return address is a plain return. Otherwise the unsigned
	// subtraction sends any target outside the 190 bytes from 134840906 to IndirectJump, and one
	// inside throws JumpError. A target below the start wraps to a huge value and counts as
	// outside.
	if ((temp_target & ~1u) != r14) {
		if ((temp_target & ~1u) - 134840906u >= 190u) {
			LibRecomp.Recomp.IndirectJump(ctx, temp_target);
		} else {
			throw LibRecomp.Recomp.JumpError("WriteExclusivePokemon", 134841086u, temp_target);
		}
	}
            }
    }
}
}
