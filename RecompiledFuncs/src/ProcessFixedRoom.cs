/*
 * Builds a fixed room from one table entry chosen by the index in R0, mirroring a Thumb routine on
 * the emulated register context and stack while charging cycles as it goes. It saves R4–R8 and the
 * link register, follows a pointer chain to the entry and reads its first two bytes. If either
 * byte is zero it calls GenerateOneRoomMonsterHouseFloor and returns 0. An index above 49 derives
 * two grid counts from the bytes and calls sub_804C790, returning 0. Any other index is passed to
 * sub_8051288 and 1 is returned. The saved registers are then popped and control goes to the
 * popped return address.
 */
using System;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		public static void ProcessFixedRoom(RecompContext ctx) {
			// The caller's return address with the Thumb bit cleared, kept so the final pop can be
			// compared against it.
			uint r14 = ctx.R14 & ~1u;
			Cycles += 8 + CPUTiming.ROMFetch(6, 4, 5, 5, 3);
			// Pending scheduler events are serviced once the entry cost is charged, before any
			// memory is touched.
			if (Cycles >= NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			// Pushes R4–R7 and LR as five consecutive words, lowest register at the lowest
			// address, matching the pop order at the end.
			uint pushBase = ctx.R13 - 20;
			Write32(pushBase, ctx.R4);
			Write32(pushBase + 4, ctx.R5);
			Write32(pushBase + 8, ctx.R6);
			Write32(pushBase + 12, ctx.R7);
			Write32(pushBase + 16, ctx.R14);
			Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
			ctx.R13 = pushBase;
			// R8 cannot be pushed directly, so it goes through R7 into its own slot; the next
			// eight bytes are left free for the two stack arguments of sub_804C790.
			ctx.R7 = ctx.R8;
			ctx.R13 = ctx.R13 - 4;
			Write32(ctx.R13, ctx.R7);
			ctx.R13 = (ctx.R13 - 8);
			// The incoming R0 and R1 are moved into callee-saved R7 and R8 so they survive the
			// calls below.
			ctx.R7 = ctx.R0;
			ctx.R8 = ctx.R1;
			ctx.R0 = 0x203B418;
			ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
			ctx.R1 = 0x13568;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = Loads.Word(ctx.R0, 0xB800B8);
			ctx.R1 = Loads.Word(ctx.R0 + 0x4, 0x18401840);
			// Each table entry is a 4-byte pointer, so the index in R7 is scaled by 4.
			ctx.R0 = ctx.R7 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = Loads.Word(ctx.R0, 0x78467846);
			ctx.R5 = Read8(ctx.R0, 0x2D002D00);
			ctx.R6 = Read8(ctx.R0 + 0x1, 0xD001D001);
			uint width = ctx.R5;
			uint widthZero = 0u;
			uint widthDiff = width - widthZero;
			ctx.N = (int)(widthDiff) < 0;
			ctx.Z = (widthDiff == 0u);
			ctx.C = width >= widthZero;
			ctx.V = (int)(((width ^ widthZero) & (width ^ widthDiff))) < 0;
			bool useMonsterHouse;
			// Only Z from the compare with zero is used here: a zero first byte takes the
			// GenerateOneRoomMonsterHouseFloor path without reading the second byte.
			if (ctx.Z) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				useMonsterHouse = true;
			} else {
				Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				uint height = ctx.R6;
				uint heightZero = 0u;
				uint heightDiff = height - heightZero;
				ctx.N = (int)(heightDiff) < 0;
				ctx.Z = (heightDiff == 0u);
				ctx.C = height >= heightZero;
				ctx.V = (int)(((height ^ heightZero) & (height ^ heightDiff))) < 0;
				if (!ctx.Z) {
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					useMonsterHouse = false;
				} else {
					useMonsterHouse = true;
				}
			}
			bool returnOne = false;
			if (useMonsterHouse) {
				Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x804C73A | 1u;
				GenerateOneRoomMonsterHouseFloor(ctx);
				// If the callee is unwinding and resuming at this return point is refused, the
				// frame exits at once without restoring registers; the same check follows every
				// call.
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804C73A)) {
					return;
				}
				Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				uint roomId = ctx.R7;
				uint roomLimit = 49u;
				uint roomDiff = roomId - roomLimit;
				ctx.N = (int)(roomDiff) < 0;
				ctx.Z = (roomDiff == 0u);
				ctx.V = (int)(((roomId ^ roomLimit) & (roomId ^ roomDiff))) < 0;
				// Z clear with N equal to V is a signed greater-than, so only indices 50 and up
				// take this branch.
				if (!ctx.Z && ctx.N == ctx.V) {
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					uint widthBase = ctx.R5;
					uint widthPad = 4;
					uint paddedWidth = widthBase + widthPad;
					ctx.C = (paddedWidth < widthBase);
					ctx.V = (int)(((widthBase ^ paddedWidth) & (widthPad ^ paddedWidth))) < 0;
					ctx.R1 = paddedWidth;
					uint gridWidth = 56;
					ctx.N = (int)(gridWidth) < 0;
					ctx.Z = (gridWidth == 0u);
					ctx.R0 = gridWidth;
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x804C75A | 1u;
					// __divsi3 divides R0 by R1, giving 56 / (first byte + 4); a byte of 10 yields
					// 56 / 14 = 4.
					__divsi3(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804C75A)) {
						return;
					}
					Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R4 = ctx.R0;
					uint columns = ctx.R4;
					uint minColumns = 1;
					uint columnsDiff = columns - minColumns;
					ctx.N = (int)(columnsDiff) < 0;
					ctx.Z = (columnsDiff == 0u);
					ctx.V = (int)(((columns ^ minColumns) & (columns ^ columnsDiff))) < 0;
					// Keeps the quotient only when it is above 1 as a signed value; 0 or 1 becomes
					// 1, so a byte of 60 (56 / 64 = 0) still gives one column.
					if (!ctx.Z && ctx.N == ctx.V) {
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						ctx.R4 = 1;
					}
					Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					uint heightBase = ctx.R6;
					uint heightPad = 4;
					uint paddedHeight = heightBase + heightPad;
					ctx.C = (paddedHeight < heightBase);
					ctx.V = (int)(((heightBase ^ paddedHeight) & (heightPad ^ paddedHeight))) < 0;
					ctx.R1 = paddedHeight;
					uint gridHeight = 32;
					ctx.N = (int)(gridHeight) < 0;
					ctx.Z = (gridHeight == 0u);
					ctx.R0 = gridHeight;
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x804C76A | 1u;
					// Same for the second byte against 32: a byte of 12 gives 32 / 16 = 2.
					__divsi3(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804C76A)) {
						return;
					}
					Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R1 = ctx.R0;
					uint rows = ctx.R1;
					uint minRows = 1;
					uint rowsDiff = rows - minRows;
					ctx.N = (int)(rowsDiff) < 0;
					ctx.Z = (rowsDiff == 0u);
					ctx.V = (int)(((rows ^ minRows) & (rows ^ rowsDiff))) < 0;
					if (!ctx.Z && ctx.N == ctx.V) {
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						ctx.R1 = 1;
					}
					Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
					// sub_804C790 gets the original index and original R1 in the two reserved
					// stack slots, and the clamped counts and both raw bytes in R0–R3.
					Write32(ctx.R13, ctx.R7);
					ctx.R0 = ctx.R8;
					Write32(ctx.R13 + 4, ctx.R0);
					ctx.R0 = ctx.R4;
					ctx.R2 = ctx.R5;
					uint heightArg = ctx.R6;
					uint heightArgZero = 0u;
					uint heightArgSum = heightArg + heightArgZero;
					ctx.N = (int)(heightArgSum) < 0;
					ctx.Z = (heightArgSum == 0u);
					ctx.C = heightArgSum < heightArg;
					ctx.V = (int)(((heightArg ^ heightArgSum) & (heightArgZero ^ heightArgSum))) < 0;
					ctx.R3 = heightArgSum;
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x804C782 | 1u;
					sub_804C790(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804C782)) {
						return;
					}
				} else {
					Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					uint roomArg = ctx.R7;
					uint roomArgZero = 0u;
					uint roomArgSum = roomArg + roomArgZero;
					ctx.N = (int)(roomArgSum) < 0;
					ctx.Z = (roomArgSum == 0u);
					ctx.C = roomArgSum < roomArg;
					ctx.V = (int)(((roomArg ^ roomArgSum) & (roomArgZero ^ roomArgSum))) < 0;
					ctx.R0 = roomArgSum;
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x804C74E | 1u;
					sub_8051288(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804C74E)) {
						return;
					}
					Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					uint one = 1u;
					ctx.N = (int)(one) < 0;
					ctx.Z = (one == 0u);
					ctx.R0 = one;
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					// Only the sub_8051288 path returns 1; both other paths reach the zero result
					// below.
					returnOne = true;
				}
			}
			if (!returnOne) {
				Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				uint zeroResult = 0u;
				ctx.N = (int)(zeroResult) < 0;
				ctx.Z = (zeroResult == 0u);
				ctx.R0 = zeroResult;
			}
			Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
			// Drops the two argument slots, then restores R8 through R3, so R3 ends up holding the
			// saved R8 rather than its earlier value.
			ctx.R13 = ctx.R13 + 0x8;
			uint highRegBase = ctx.R13;
			ctx.R3 = Read32(highRegBase, 0xBCF0BCF0);
			ctx.R13 = highRegBase + 4;
			ctx.R8 = ctx.R3;
			uint popBase = ctx.R13;
			ctx.R4 = Read32(popBase, 0x47084708);
			ctx.R5 = Read32(popBase + 4, 0x47084708);
			ctx.R6 = Read32(popBase + 8, 0x47084708);
			ctx.R7 = Read32(popBase + 12, 0x47084708);
			Cycles -= CPUTiming.SequentialSaving(popBase, 4);
			ctx.R13 = popBase + 16;
			uint returnSlot = ctx.R13;
			// The return address is popped into R1, so R1 does not survive as a result.
			ctx.R1 = Read32(returnSlot, 0xB5F0B5F0);
			ctx.R13 = returnSlot + 4;
			uint target = ctx.R1;
			Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
			// A popped address equal to the entry link register is a plain return; one landing
			// inside this routine's own range raises a jump error, and any other goes through the
			// indirect jump dispatcher.
			if ((target & ~1u) != (r14 & ~1u)) {
				if ((target & ~1u) - 0x804C70E < 0x82) {
					throw Recomp.JumpError("ProcessFixedRoom", 0x804C78E, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}
	}
}
