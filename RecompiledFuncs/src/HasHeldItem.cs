/*
 * Four routines work on an emulated register context. Each one adds cycle costs to
 * Scheduler.Cycles and services events once that count reaches Scheduler.NextEvent. Each saves
 * registers on the stack at R13, works through Memory reads and writes, then pops a return address
 * and jumps to it. HasHeldItem yields 1 in R0 only when three checks pass. sub_8046CE4 halves a
 * random index until a table word fits and stores that index. PotentiallyCreateMusicBox_Async
 * stores the result of sub_8046D70 and then either runs a yes/no prompt or calls
 * MusicBoxCreation_Async.
 */
namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;

public static partial class Funcs {
public static partial class Original {
public static void HasHeldItem(RecompContext ctx) {
    // lbl is the caller's return address with the Thumb bit cleared. When the popped target equals
    // it, the method simply returns in C# instead of dispatching a jump.
    uint lbl = ctx.R14 & ~1u;
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
	if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
	uint sp = ctx.R13;
	Memory.Write32(sp - 4, ctx.R14);
	ctx.R13 = sp - 4;
	// Shifting the unsigned value left then right by 24 keeps only the low byte, so 0x1234 becomes
	// 0x34. That byte is what the byte at offset 98 is compared against.
	ctx.R1 = ctx.R1 << 24;
	ctx.R1 = ctx.R1 >> 24;
	// R3 keeps this loaded pointer so offset 98 can still be read after R0 is reused for masking.
	ctx.R0 = Word(ctx.R0 + 112, 811610208);
	ctx.R3 = ctx.R0;
	ctx.R0 = ctx.R0 + 96;
	ctx.R2 = Memory.Read8(ctx.R0, 1074806800);
	ctx.R0 = 1;
	ctx.R0 = ctx.R0 & ctx.R2;
	uint op1 = ctx.R0;
	uint op2 = 0;
	uint res = op1 - op2;
	// Only Z is consulted afterwards: Z set means bit 0 of the flag byte is clear, and the result
	// is 0.
	ctx.Z = res == 0;
	ctx.C = op1 >= op2;
	ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
	bool held = false;
	if (ctx.Z) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	} else {
		Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
		ctx.R0 = 8;
		ctx.R0 = ctx.R0 & ctx.R2;
		op1 = ctx.R0;
		op2 = 0;
		res = op1 - op2;
		ctx.Z = res == 0;
		ctx.C = op1 >= op2;
		ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
		// A set bit 3 also leads to the 0 result, so only bit 0 set with bit 3 clear reaches the
		// byte comparison.
		if (!ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
			ctx.R0 = ctx.R3;
			ctx.R0 = ctx.R0 + 98;
			ctx.R0 = Memory.Read8(ctx.R0, 3506557185);
			op1 = ctx.R0;
			op2 = ctx.R1;
			res = op1 - op2;
			ctx.Z = res == 0;
			ctx.C = op1 >= op2;
			ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
			if (!ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				ctx.R0 = 1;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				held = true;
			}
		}
	}
	// Every failing check, whether bit 0 clear, bit 3 set or a byte mismatch, ends here with R0 =
	// 0.
	if (!held) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
		ctx.R0 = 0;
		ctx.N = (int)ctx.R0 < 0;
		ctx.Z = ctx.R0 == 0;
	}
	Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
	sp = ctx.R13;
	ctx.R1 = Memory.Read32(sp, 0);
	ctx.R13 = sp + 4;
	uint targetAddr = ctx.R1;
	Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
	// A target inside this routine's own address range cannot be dispatched and raises JumpError.
	// Any other target goes through IndirectJump.
	if ((targetAddr & ~1u) != lbl) {
		if ((targetAddr & ~1u) >= 0x08046CB2u && (targetAddr & ~1u) <= 0x08046CE1u) throw Recomp.JumpError("HasHeldItem", 0x08046CE0u, targetAddr);
		Recomp.IndirectJump(ctx, targetAddr);
	}
}

public static void sub_8046CE4(RecompContext ctx) {
    uint lbl = ctx.R14 & ~1u;
	Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
	if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
	uint sp = ctx.R13 - 12;
	Memory.Write32(sp, ctx.R4);
	Memory.Write32(sp + 4, ctx.R5);
	Memory.Write32(sp + 8, ctx.R14);
	// The three consecutive stores are charged fewer cycles by subtracting SequentialSaving.
	Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
	ctx.R13 = sp;
	// R4 is the destination pointer; the chosen index is written as a byte at R4 + 1.
	ctx.R4 = ctx.R0;
	// Adding 0 copies R1 into R5, the limit value the table entries are compared against, and sets
	// C and V as an add would.
	uint op1 = ctx.R1;
	uint op2 = 0;
	uint res = op1 + op2;
	ctx.C = res < op1;
	ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
	ctx.R5 = res;
	ctx.R0 = 100;
	ctx.N = (int)ctx.R0 < 0;
	ctx.Z = ctx.R0 == 0;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	// R14 holds the resume address with the Thumb bit set. If the callee is unwinding and resuming
	// at 0x08046CF0 fails, this method exits immediately.
	ctx.R14 = 0x08046CF1;
	Funcs.DungeonRandInt(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046CF0)) return;
	Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 0, 0, 1);
	ctx.R1 = ctx.R0;
	ctx.R2 = 0;
	ctx.R3 = 0x0810A3F0;
	bool found = false;
	while (true) {
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
		if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
		// The word loaded is table entry R1, read from 0x0810A3F0 + 4 * R1.
		ctx.R0 = ctx.R1 << 2;
		ctx.R0 = ctx.R0 + ctx.R3;
		ctx.R0 = Word(ctx.R0, 3691240451);
		op1 = ctx.R0;
		op2 = ctx.R5;
		res = op1 - op2;
		ctx.N = (int)res < 0;
		ctx.Z = res == 0;
		ctx.C = op1 >= op2;
		ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
		// This is a signed greater-than test. An entry above R5 keeps the search going; an entry
		// at or below R5 stores R1 and ends the loop.
		if (!ctx.Z && ctx.N == ctx.V) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
			Memory.Write8(ctx.R4 + 1, (byte)ctx.R1);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			found = true;
			break;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
		// Adding the sign bit before the arithmetic shift makes this a signed divide by two that
		// rounds toward zero. For example, 7 becomes 3 and 1 becomes 0; index 0 then stays 0.
		ctx.R0 = ctx.R1 >> 31;
		ctx.R0 = ctx.R1 + ctx.R0;
		ctx.R1 = (uint)((int)ctx.R0 >> 1);
		ctx.R2 = ctx.R2 + 1;
		op1 = ctx.R2;
		op2 = 199;
		res = op1 - op2;
		ctx.N = (int)res < 0;
		ctx.Z = res == 0;
		ctx.C = op1 >= op2;
		ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
		// R2 counts the failed checks. The loop stops when R2 exceeds 199, so at most 200 entries
		// are tested.
		if (!ctx.Z && ctx.N == ctx.V) break;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	// If no entry qualified, index 1 is stored instead.
	if (!found) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R0 = 1;
		ctx.N = (int)ctx.R0 < 0;
		ctx.Z = ctx.R0 == 0;
		Memory.Write8(ctx.R4 + 1, (byte)ctx.R0);
	}
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
	sp = ctx.R13;
	ctx.R4 = Memory.Read32(sp, 1191200512);
	ctx.R5 = Memory.Read32(sp + 4, 1191200512);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
	ctx.R13 = sp + 8;
	sp = ctx.R13;
	ctx.R0 = Memory.Read32(sp, 0);
	ctx.R13 = sp + 4;
	uint targetAddr = ctx.R0;
	Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
	if ((targetAddr & ~1u) != lbl) {
		if ((targetAddr & ~1u) >= 0x08046CE6u && (targetAddr & ~1u) <= 0x08046D1Du) throw Recomp.JumpError("sub_8046CE4", 0x08046D1Cu, targetAddr);
		Recomp.IndirectJump(ctx, targetAddr);
	}
}

public static void PotentiallyCreateMusicBox_Async(RecompContext ctx) {
    uint lbl = ctx.R14 & ~1u;
	Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
	if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
	uint sp = ctx.R13 - 12;
	Memory.Write32(sp, ctx.R4);
	Memory.Write32(sp + 4, ctx.R5);
	Memory.Write32(sp + 8, ctx.R14);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
	ctx.R13 = sp;
	// R4 holds the address of a pointer. Each later access reloads the pointer through R4, so it
	// sees the value current after each call.
	ctx.R4 = 0x0203B418;
	ctx.R0 = Word(ctx.R4, 4026593280);
	ctx.R5 = Memory.Read8(ctx.R0 + 8, 4163041314);
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x08046D2D;
	Funcs.sub_8046D70(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046D2C)) return;
	Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 3, 1);
	ctx.R1 = Word(ctx.R4, 1746954272);
	Memory.Write8(ctx.R1 + 8, (byte)ctx.R0);
	ctx.R0 = Word(ctx.R4, 671164417);
	ctx.R0 = Memory.Read8(ctx.R0 + 8, 3507867925);
	uint op1 = ctx.R0;
	uint op2 = 1;
	uint res = op1 - op2;
	ctx.N = (int)res < 0;
	ctx.Z = res == 0;
	ctx.C = op1 >= op2;
	ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
	bool handled = false;
	// The prompt path is taken only when the new byte is 1 and the saved old byte was 0. Otherwise
	// control falls to MusicBoxCreation_Async.
	if (!ctx.Z) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	} else {
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		op1 = ctx.R5;
		op2 = 0;
		res = op1 - op2;
		ctx.N = (int)res < 0;
		ctx.Z = res == 0;
		ctx.C = op1 >= op2;
		ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
		if (!ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
			// The message argument is the word stored at 0x080FA408, passed in R1 with R0 = 0 and
			// R2 = 1.
			ctx.R0 = 0x080FA408;
			ctx.R1 = Word(ctx.R0, 570499585);
			ctx.R0 = 0;
			ctx.R2 = 1;
			ctx.N = (int)ctx.R2 < 0;
			ctx.Z = ctx.R2 == 0;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08046D49;
			Funcs.DisplayDungeonYesNoMessage_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046D48)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R1 = ctx.R0;
			op1 = ctx.R1;
			op2 = 1;
			res = op1 - op2;
			ctx.N = (int)res < 0;
			ctx.Z = res == 0;
			ctx.C = op1 >= op2;
			ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
			// Any answer other than 1 falls through to MusicBoxCreation_Async.
			if (!ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 2, 2, 1);
				ctx.R0 = Word(ctx.R4, 1747019809);
				// R1 still holds the answer 1, so 1 is written at offset 4 and 2 at offset 17. The
				// handled flag then skips MusicBoxCreation_Async.
				Memory.Write8(ctx.R0 + 4, (byte)ctx.R1);
				ctx.R1 = Word(ctx.R4, 1950905416);
				ctx.R0 = 2;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				Memory.Write8(ctx.R1 + 17, (byte)ctx.R0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				handled = true;
			}
		}
	}
	if (!handled) {
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x08046D69;
		Funcs.MusicBoxCreation_Async(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046D68)) return;
	}
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
	sp = ctx.R13;
	ctx.R4 = Memory.Read32(sp, 1191200512);
	ctx.R5 = Memory.Read32(sp + 4, 1191200512);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
	ctx.R13 = sp + 8;
	sp = ctx.R13;
	ctx.R0 = Memory.Read32(sp, 0);
	ctx.R13 = sp + 4;
	uint targetAddr = ctx.R0;
	Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
	if ((targetAddr & ~1u) != lbl) {
		if ((targetAddr & ~1u) >= 0x08046D22u && (targetAddr & ~1u) <= 0x08046D6Du) throw Recomp.JumpError("PotentiallyCreateMusicBox_Async", 0x08046D6Cu, targetAddr);
		Recomp.IndirectJump(ctx, targetAddr);
	}
}

public static void sub_8046D70(RecompContext ctx) {
    uint lbl = ctx.R14 & ~1u;
	Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 3, 3, 3, 2);
	if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
	uint sp = ctx.R13;
	Memory.Write32(sp - 4, ctx.R14);
	ctx.R13 = sp - 4;
	ctx.R0 = 0x0203B418;
	ctx.R0 = Word(ctx.R0, 406853696);
	ctx.R1 = 1674;
	uint op1 = ctx.R0;
	uint op2 = ctx.R1;
	uint res = op1 + op2;
	ctx.C = res < op1;
	ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
	ctx.R0 = res;
	ctx.R0 = Memory.Read8(ctx.R0, 3154295810);
	// R0 is set to 0 after the load, so the caller always stores 0 at offset 8.
	ctx.R0 = 0;
	ctx.N = (int)ctx.R0 < 0;
	ctx.Z = ctx.R0 == 0;
	sp = ctx.R13;
	ctx.R1 = Memory.Read32(sp, 0);
	ctx.R13 = sp + 4;
	uint targetAddr = ctx.R1;
	Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
	if ((targetAddr & ~1u) != lbl) {
		if ((targetAddr & ~1u) >= 0x08046D72u && (targetAddr & ~1u) <= 0x08046D8Bu) throw Recomp.JumpError("sub_8046D70", 0x08046D80u, targetAddr);
		Recomp.IndirectJump(ctx, targetAddr);
	}
}
}
}
