/*
 * Three routines work on a shared register context, emulated memory and a global Cycles counter.
 * Each adds fetch cycles, calls HandleEvents once Cycles reaches NextEvent, and saves registers
 * below R13. It then does its work and pops the return address, calling IndirectJump when that
 * differs from the incoming R14. All three reach one area through the word loaded from the same
 * fixed address, and test or change the area's first word. MPlayOpen also records a player in that
 * area's fields at offsets 32 and 36.
 */
using System.Diagnostics.CodeAnalysis;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

#pragma warning disable CS0612
#pragma warning disable CS0649
#pragma warning disable CS0657
#pragma warning disable CS1591
#pragma warning disable RC2001

namespace RecompiledFuncs;

public static partial class Funcs {
public static partial class Original {

/// <summary>
/// The routine pushes R14 and reserves one extra stack word. The adjusting body runs only when the
/// area's first word is 1752395091 or one above it.
/// </summary>
public static void m4aSoundVSyncOff(RecompContext ctx) {
	var dest = ctx.R14 & ~1U;
	Cycles += 4 + ROMFetch(4, 3, 2, 3, 1);
	if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
	var sp = ctx.R13;
	Write32(sp - 4, ctx.R14);
	ctx.R13 = sp - 4;
	ctx.R13 = ctx.R13 - 4;
	ctx.R0 = 50364400;
	ctx.R2 = Loads.Word(ctx.R0, 1259752214);
	ctx.R1 = Loads.Word(ctx.R2, 415766728);
	ctx.R3 = 2542572205;
	// 2542572205 plus 1752395091 is exactly 2^32, so this sum is the first word minus 1752395091.
	// For example, 1752395092 gives counter 1.
	ctx.R0 = ctx.R1 + ctx.R3;
	var counter = ctx.R0;
	var one = 1U;
	var counterDiff = counter - one;
	ctx.N = (int)counterDiff < 0;
	ctx.Z = counterDiff == 0;
	ctx.C = counter >= one;
	ctx.V = (int)((counter ^ one) & (counter ^ counterDiff)) < 0;
	// C set with Z clear means counter is unsigned-greater than 1, so the body is skipped.
	// Counters 0 and 1, and only those, fall through to the else branch.
	if (ctx.C && !ctx.Z) {
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	} else {
		Cycles += ROMFetch(7, 2, 1, 2, 0) + 2;
		ctx.R0 = ctx.R1;
		// The first word is raised by 10. m4aSoundVSyncOn's else branch lowers it by 10 again.
		ctx.R0 = ctx.R0 + 10;
		Write32(ctx.R2, ctx.R0);
		ctx.R1 = 67109060;
		ctx.R0 = Loads.Word(ctx.R1, 77268123);
		ctx.R3 = 128;
		// 128 << 18 is 33554432, a single-bit mask. A nonzero result means that bit is set in the
		// word just read.
		ctx.R3 = ctx.R3 << 18;
		ctx.R0 = ctx.R0 & ctx.R3;
		var firstDmaActive = ctx.R0;
		ctx.Z = firstDmaActive == 0;
		if (ctx.Z) {
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		} else {
			Cycles += ROMFetch(1, 1, 0, 1, 1) + 1;
			ctx.R0 = 2218786820;
			Write32(ctx.R1, ctx.R0);
		}
		// The same bit test and conditional store are repeated for a second word, 12 bytes further
		// on. R3 still holds the mask from above.
		Cycles += ROMFetch(3, 1, 1, 1, 1) + 2;
		ctx.R1 = 67109072;
		ctx.R0 = Loads.Word(ctx.R1, 671098880);
		ctx.R0 = ctx.R0 & ctx.R3;
		var secondDmaActive = ctx.R0;
		ctx.Z = secondDmaActive == 0;
		if (ctx.Z) {
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		} else {
			Cycles += ROMFetch(1, 1, 0, 1, 1) + 1;
			ctx.R0 = 2218786820;
			Write32(ctx.R1, ctx.R0);
		}
		Cycles += ROMFetch(8, 5, 5, 0, 2) + 2;
		ctx.R0 = 67109062;
		ctx.R3 = 128;
		// 128 << 3 is 1024. It is stored as a halfword at 67109062 and again 12 bytes higher.
		ctx.R3 = ctx.R3 << 3;
		ctx.R1 = ctx.R3;
		Write16(ctx.R0, (ushort)ctx.R1);
		ctx.R0 = ctx.R0 + 12;
		Write16(ctx.R0, (ushort)ctx.R1);
		ctx.R0 = 0;
		// The reserved stack word is zeroed, and its address goes to CpuSet in R0. CpuSet receives
		// area+848 in R1 and 83886872 in R2.
		Write32(ctx.R13, ctx.R0);
		ctx.R0 = 212;
		ctx.R0 = ctx.R0 << 2;
		var area = ctx.R2;
		var offset = ctx.R0;
		var buffer = area + offset;
		ctx.N = (int)buffer < 0;
		ctx.Z = buffer == 0;
		ctx.C = buffer < area;
		ctx.V = (int)((area ^ buffer) & (offset ^ buffer)) < 0;
		ctx.R1 = buffer;
		ctx.R2 = 83886872;
		ctx.R0 = ctx.R13;
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		// R14 holds the address CpuSet returns to, with bit 0 set. The callee's return check then
		// matches, and resuming uses the same address with bit 0 cleared.
		ctx.R14 = 134936069;
		Funcs.CpuSet(ctx);
		// If unwinding is in progress and cannot resume here, the routine leaves at once. Its
		// stack frame is not popped.
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134936068)) return;
	}
	Cycles += ROMFetch(1, 0, 1, 0, 1) + 1;
	// This drops the zeroed scratch word, so the next read gets the pushed R14.
	ctx.R13 = ctx.R13 + 4;
	var popSp = ctx.R13;
	var popAddr = popSp;
	ctx.R0 = Read32(popAddr, 0);
	ctx.R13 = popSp + 4;
	var target = ctx.R0;
	Cycles += JumpCycles(target, (target & 1) != 0);
	// When the popped address differs from the one the caller passed, a target inside this
	// routine's own range raises JumpError. Any other target goes to IndirectJump.
	if ((target & ~1U) != dest) {
		if ((target & ~1U) >= 134935982 && (target & ~1U) - 134935982 < 122) throw Recomp.JumpError(nameof(m4aSoundVSyncOff), 134936072, target);
		Recomp.IndirectJump(ctx, target);
	}
}

/// <summary>
/// The routine saves R4 and R14. Its body runs only when the area's first word is not 1752395091.
/// </summary>
public static void m4aSoundVSyncOn(RecompContext ctx) {
	var dest = ctx.R14 & ~1U;
	Cycles += 4 + ROMFetch(3, 3, 1, 4, 0);
	if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
	var sp = ctx.R13;
	var frame = sp - 8;
	Write32(frame, ctx.R4);
	Write32(frame + 4, ctx.R14);
	Cycles -= SequentialSaving(frame, 2);
	ctx.R13 = sp - 8;
	ctx.R0 = 50364400;
	ctx.R2 = Loads.Word(ctx.R0, 1208633354);
	ctx.R3 = Loads.Word(ctx.R2, 1115898499);
	ctx.R0 = 1752395091;
	var ident = ctx.R3;
	var expectedIdent = ctx.R0;
	var identDiff = ident - expectedIdent;
	ctx.N = (int)identDiff < 0;
	ctx.Z = identDiff == 0;
	ctx.C = ident >= expectedIdent;
	ctx.V = (int)((ident ^ expectedIdent) & (ident ^ identDiff)) < 0;
	if (ctx.Z) {
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	} else {
		Cycles += ROMFetch(4, 5, 4, 1, 1) + 2;
		ctx.R0 = 67109062;
		ctx.R4 = 182;
		// 182 << 8 is 46592. It goes to the same two halfword addresses that m4aSoundVSyncOff sets
		// to 1024.
		ctx.R4 = ctx.R4 << 8;
		ctx.R1 = ctx.R4;
		Write16(ctx.R0, (ushort)ctx.R1);
		ctx.R0 = ctx.R0 + 12;
		Write16(ctx.R0, (ushort)ctx.R1);
		ctx.R0 = Read8(ctx.R2 + 4, 1896902928);
		ctx.R0 = 0;
		// The byte at area+4 is cleared before the first word is lowered.
		Write8(ctx.R2 + 4, (byte)ctx.R0);
		ctx.R0 = ctx.R3;
		var value = ctx.R0;
		var ten = 10U;
		// The first word is lowered by 10 with no floor, so a value below 10 wraps around.
		var lowered = value - ten;
		ctx.N = (int)lowered < 0;
		ctx.Z = lowered == 0;
		ctx.C = value >= ten;
		ctx.V = (int)((value ^ ten) & (value ^ lowered)) < 0;
		ctx.R0 = lowered;
		Write32(ctx.R2, ctx.R0);
	}
	Cycles += ROMFetch(0, 0, 1, 1, 1) + 2;
	var regSp = ctx.R13;
	var regAddr = regSp;
	// R4 is restored from the lower stack slot, then the return address from the slot above it.
	ctx.R4 = Read32(regAddr, 1191200512);
	ctx.R13 = regSp + 4;
	var retSp = ctx.R13;
	var retAddr = retSp;
	ctx.R0 = Read32(retAddr, 0);
	ctx.R13 = retSp + 4;
	var target = ctx.R0;
	Cycles += JumpCycles(target, (target & 1) != 0);
	if ((target & ~1U) != dest) {
		if ((target & ~1U) >= 134936106 && (target & ~1U) - 134936106 < 58) throw Recomp.JumpError(nameof(m4aSoundVSyncOn), 134936148, target);
		Recomp.IndirectJump(ctx, target);
	}
}

/// <summary>
/// The routine saves R4–R7 and R14. R0 is kept in R7 as the player, R1 in R6 as the track array,
/// and R2's low byte as the track count.
/// </summary>
public static void MPlayOpen(RecompContext ctx) {
	var dest = ctx.R14 & ~1U;
	Cycles += ROMFetch(5, 1, 1, 0, 0);
	if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
	var sp = ctx.R13;
	var frame = sp - 20;
	Write32(frame, ctx.R4);
	Write32(frame + 4, ctx.R5);
	Write32(frame + 8, ctx.R6);
	Write32(frame + 12, ctx.R7);
	Write32(frame + 16, ctx.R14);
	Cycles -= SequentialSaving(frame, 5);
	ctx.R13 = sp - 20;
	ctx.R7 = ctx.R0;
	ctx.R6 = ctx.R1;
	// Shifting left 24 and then right 24 keeps only the low 8 bits of R2. A count of 0 skips all
	// setup.
	ctx.R2 = ctx.R2 << 24;
	ctx.R4 = ctx.R2 >> 24;
	var trackCount = ctx.R4;
	var zero = 0U;
	var countDiff = trackCount - zero;
	ctx.N = (int)countDiff < 0;
	ctx.Z = countDiff == 0;
	ctx.C = trackCount >= zero;
	ctx.V = (int)((trackCount ^ zero) & (trackCount ^ countDiff)) < 0;
	if (ctx.Z) {
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	} else {
		Cycles += ROMFetch(2, 0, 0, 0, 0);
		var requested = ctx.R4;
		var maxTracks = 16U;
		var excess = requested - maxTracks;
		ctx.Z = excess == 0;
		ctx.C = requested >= maxTracks;
		// Counts 1 to 16 pass through unchanged, and larger counts are clamped to 16. For example,
		// 20 becomes 16.
		if (!ctx.C || ctx.Z) {
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		} else {
			Cycles += ROMFetch(1, 0, 0, 0, 0);
			ctx.R4 = 16;
		}
		Cycles += ROMFetch(3, 2, 1, 3, 1) + 4;
		ctx.R0 = 50364400;
		ctx.R5 = Loads.Word(ctx.R0, 1209354261);
		ctx.R1 = Loads.Word(ctx.R5, 1115767425);
		ctx.R0 = 1752395091;
		var ident = ctx.R1;
		var expectedIdent = ctx.R0;
		var identDiff = ident - expectedIdent;
		ctx.N = (int)identDiff < 0;
		ctx.Z = identDiff == 0;
		ctx.C = ident >= expectedIdent;
		ctx.V = (int)((ident ^ expectedIdent) & (ident ^ identDiff)) < 0;
		if (!ctx.Z) {
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		} else {
			Cycles += ROMFetch(3, 1, 1, 0, 0);
			ctx.R0 = ctx.R1 + 1;
			// While the player is being set up, the first word holds 1752395092, one above its
			// usual value. It is set back to 1752395091 at the end.
			Write32(ctx.R5, ctx.R0);
			var player = ctx.R7;
			var offset = 0U;
			var playerAddr = player + offset;
			ctx.N = (int)playerAddr < 0;
			ctx.Z = playerAddr == 0;
			ctx.C = playerAddr < player;
			ctx.V = (int)((player ^ playerAddr) & (offset ^ playerAddr)) < 0;
			ctx.R0 = playerAddr;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134936207;
			// 64 bytes at the player are cleared before its fields are filled in.
			Funcs.Clear64byte(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134936206)) return;
			Cycles += ROMFetch(2, 2, 2, 1, 0);
			// The track array address goes to player+44 and the count to player+8. 128 << 24,
			// which is 2147483648, goes to player+4.
			Write32(ctx.R7 + 44, ctx.R6);
			Write8(ctx.R7 + 8, (byte)ctx.R4);
			ctx.R0 = 128;
			ctx.R0 = ctx.R0 << 24;
			Write32(ctx.R7 + 4, ctx.R0);
			var remaining = ctx.R4;
			ctx.Z = remaining == 0;
			if (ctx.Z) {
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			} else {
				Cycles += ROMFetch(1, 0, 0, 0, 0);
				ctx.R1 = 0;
				// The loop zeroes the first byte of each track at an 80-byte stride, once per
				// track. With 3 tracks it writes at R6, R6+80 and R6+160, and the count stays an
				// 8-bit value as it falls.
				while (true) {
					Cycles += ROMFetch(5, 1, 1, 0, 0);
					if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
					Write8(ctx.R6, (byte)ctx.R1);
					ctx.R0 = ctx.R4 - 1;
					ctx.R0 = ctx.R0 << 24;
					ctx.R4 = ctx.R0 >> 24;
					ctx.R6 = ctx.R6 + 80;
					var left = ctx.R4;
					ctx.Z = left == 0;
					if (ctx.Z) { break; }
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
			}
			Cycles += ROMFetch(1, 0, 1, 0, 1) + 1;
			// A nonzero word at area+32 is moved, with the word at area+36, into player+56 and
			// player+60. The slot at area+32 is then cleared.
			ctx.R0 = Loads.Word(ctx.R5 + 32, 3489976324);
			var hook = ctx.R0;
			var noHook = 0U;
			var hookDiff = hook - noHook;
			ctx.N = (int)hookDiff < 0;
			ctx.Z = hookDiff == 0;
			ctx.C = hook >= noHook;
			ctx.V = (int)((hook ^ noHook) & (hook ^ hookDiff)) < 0;
			if (ctx.Z) {
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			} else {
				Cycles += ROMFetch(0, 2, 1, 2, 0) + 1;
				Write32(ctx.R7 + 56, ctx.R0);
				ctx.R0 = Loads.Word(ctx.R5 + 36, 536879104);
				Write32(ctx.R7 + 60, ctx.R0);
				var cleared = 0U;
				ctx.N = (int)cleared < 0;
				ctx.Z = cleared == 0;
				ctx.R0 = cleared;
				Write32(ctx.R5 + 32, ctx.R0);
			}
			Cycles += ROMFetch(2, 3, 0, 5, 0) + 2;
			// The area now points at this player through area+36, with 134932757 in area+32.
			Write32(ctx.R5 + 36, ctx.R7);
			ctx.R0 = 134932757;
			Write32(ctx.R5 + 32, ctx.R0);
			ctx.R0 = 1752395091;
			// Restoring 1752395091 ends the raised-value window. The same value is also written to
			// player+52.
			Write32(ctx.R5, ctx.R0);
			Write32(ctx.R7 + 52, ctx.R0);
		}
	}
	Cycles += ROMFetch(0, 0, 1, 1, 1) + 2;
	var regSp = ctx.R13;
	var regAddr = regSp;
	ctx.R4 = Read32(regAddr, 1191200512);
	ctx.R5 = Read32(regAddr + 4, 1191200512);
	ctx.R6 = Read32(regAddr + 8, 1191200512);
	ctx.R7 = Read32(regAddr + 12, 1191200512);
	Cycles -= SequentialSaving(regAddr, 4);
	ctx.R13 = regSp + 16;
	var retSp = ctx.R13;
	var retAddr = retSp;
	ctx.R0 = Read32(retAddr, 0);
	ctx.R13 = retSp + 4;
	var target = ctx.R0;
	Cycles += JumpCycles(target, (target & 1) != 0);
	if ((target & ~1U) != dest) {
		// The return check works as in m4aSoundVSyncOff, using this routine's own address range.
		if ((target & ~1U) >= 134936166 && (target & ~1U) - 134936166 < 118) throw Recomp.JumpError(nameof(MPlayOpen), 134936268, target);
		Recomp.IndirectJump(ctx, target);
	}
}
}
}
