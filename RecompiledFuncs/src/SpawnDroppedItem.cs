/*
 * Recompiled Thumb routine that finds a free tile for a dropped item next to a map position and
 * either places it there or falls back to a pixel-coordinate drop, then posts a message. Register
 * state lives in `ctx`, and each emulated instruction group adds its timing to `Scheduler.Cycles`.
 * R10, R5, R9 and the low byte of R3 hold the first four arguments for the whole body. The
 * function also keeps a 16-byte stack frame: a packed x/y candidate at [sp], two pixel words at
 * sp+4/sp+8 and a found flag at sp+12. Each callee must leave R4–R10 intact, because the values
 * the body needs after a call are kept there.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs {
	public static partial class Funcs {
		public static partial class Original {
			public static void SpawnDroppedItem(RecompContext ctx) {
				// Captured before any call overwrites R14; the epilogue compares the popped return
				// target against it to decide between a plain return and an indirect jump.
				uint returnAddress = ctx.R14 & ~1u;
				Scheduler.Cycles += 2 + (ROMFetch(8, 2, 5, 0, 2));
				// Pending scheduler events run once on entry, before any guest state changes.
				if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
				uint stackTop;
				stackTop = ctx.R13;
				uint pushAddress;
				// Emulates `push {r4-r7, lr}`: five words below the old stack top, lowest register
				// at the lowest address, so the epilogue can pop them in the same order.
				pushAddress = stackTop - 20;
				Write32(pushAddress, ctx.R4);
				Write32(pushAddress + 4, ctx.R5);
				Write32(pushAddress + 8, ctx.R6);
				Write32(pushAddress + 12, ctx.R7);
				Write32(pushAddress + 16, ctx.R14);
				// The burst of sequential stores costs less than separate accesses, so the saving
				// is subtracted after the cycles were already charged.
				Scheduler.Cycles -= SequentialSaving(pushAddress, 5);
				ctx.R13 = stackTop - 20;
				// High registers can't be pushed directly in Thumb, so R8–R10 are copied into
				// R5–R7 and pushed as a second 12-byte block; the epilogue reverses this through
				// R3–R5.
				ctx.R7 = ctx.R10;
				ctx.R6 = ctx.R9;
				ctx.R5 = ctx.R8;
				uint highStackTop = ctx.R13;
				uint highPushAddress;
				highPushAddress = highStackTop - 12;
				Write32(highPushAddress, ctx.R5);
				Write32(highPushAddress + 4, ctx.R6);
				Write32(highPushAddress + 8, ctx.R7);
				Scheduler.Cycles -= SequentialSaving(highPushAddress, 3);
				ctx.R13 = highStackTop - 12;
				// Reserves the 16-byte local frame. After this the total frame is 20 + 12 + 16 =
				// 48 bytes, which is why sp+48 later reaches the caller's stack.
				ctx.R13 -= 16;
				// R10 keeps the first argument, which is passed again as R0 to every message call.
				ctx.R10 = ctx.R0;
				uint positionBase;
				positionBase = ctx.R1;
				uint positionOffset;
				positionOffset = 0;
				uint positionAddress;
				positionAddress = positionBase + positionOffset;
				ctx.V = ((int)((positionBase ^ positionAddress) & (positionOffset ^ positionAddress)) < 0);
				// R5 points at the source position: signed halfword x at +4 and y at +6, as the
				// following loads show.
				ctx.R5 = positionAddress;
				ctx.R9 = ctx.R2;
				// Shifting left then right by 24 keeps only the low byte of the fourth argument,
				// e.g. 0x1234 gives 0x34. R6 later picks the search start index.
				ctx.R3 <<= 24;
				uint lowByte;
				lowByte = ctx.R3;
				lowByte >>= 24;
				ctx.C = ((ctx.R3 & 0x800000) != 0);
				ctx.R6 = lowByte;
				ctx.R1 = 4;
				// GetTile is called with R0 = x and R1 = y, both sign-extended halfwords read from
				// the position record.
				ctx.R0 = SignedHalfword((ctx.R5 + ctx.R1), 0x5EA95EA9);
				uint yOffset;
				yOffset = 6;
				ctx.N = ((int)yOffset < 0);
				ctx.Z = (yOffset == 0);
				ctx.R2 = yOffset;
				ctx.R1 = SignedHalfword((ctx.R5 + ctx.R2), 0xFFFFFFFF);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134505807;
				Funcs.GetTile(ctx);
				// After each call, an unwinding state that can't be resumed at this return point
				// (the R14 value with bit 0 cleared) abandons the function without running the
				// epilogue.
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134505806)) return;
				Scheduler.Cycles += 1 + (ROMFetch(2, 1, 2, 0, 1));
				ctx.R4 = ctx.R0;
				// Reads the word at offset 20 of the tile record returned in R0; the tile record
				// pointer stays in R4.
				ctx.R0 = Word((ctx.R4 + 20), 0x93039303);
				ctx.R3 = 0;
				// The found flag at sp+12 starts at 0. The search either sets it to 1 or leaves it
				// 0, and L2 branches on it.
				Write32((ctx.R13 + 12), ctx.R3);
				uint entityPtr;
				entityPtr = ctx.R0;
				uint entityZero;
				entityZero = 0;
				uint entityDiff;
				entityDiff = entityPtr - entityZero;
				ctx.N = ((int)entityDiff < 0);
				ctx.Z = (entityDiff == 0);
				ctx.C = (entityPtr >= entityZero);
				ctx.V = ((int)((entityPtr ^ entityZero) & (entityPtr ^ entityDiff)) < 0);
				uint entityTypeDiff, itemPosAddress, itemPosOffset, itemPosResult, clearAddress, clearOffset, clearResult, countOne, flagBit, flagZero, flagDiff;
				// A zero word at tile+20 skips the type check and goes straight to the neighbour
				// search.
				if (ctx.Z) {
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134505823;
					Funcs.GetEntityType(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134505822)) return;
					Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
					entityTypeDiff = ctx.R0 - 2;
					ctx.Z = (entityTypeDiff == 0);
					// Only type 2 runs the extra handling below; any other type falls through to
					// the search.
					if (!ctx.Z) {
						Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
						// sub_8046734 receives the position record and a pointer to its x/y
						// halfwords (R5+4). sub_807FE44 then gets that same pointer with a count
						// of 1.
						ctx.R4 = ctx.R5 + 4;
						ctx.R0 = ctx.R5;
						itemPosAddress = ctx.R4;
						itemPosOffset = 0;
						itemPosResult = itemPosAddress + itemPosOffset;
						ctx.N = ((int)itemPosResult < 0);
						ctx.Z = (itemPosResult == 0);
						ctx.C = (itemPosResult < itemPosAddress);
						ctx.V = ((int)((itemPosAddress ^ itemPosResult) & (itemPosOffset ^ itemPosResult)) < 0);
						ctx.R1 = itemPosResult;
						Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134505837;
						Funcs.sub_8046734(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134505836)) return;
						Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
						clearAddress = ctx.R4;
						clearOffset = 0;
						clearResult = clearAddress + clearOffset;
						ctx.C = (clearResult < clearAddress);
						ctx.V = ((int)((clearAddress ^ clearResult) & (clearOffset ^ clearResult)) < 0);
						ctx.R0 = clearResult;
						countOne = 1;
						ctx.N = ((int)countOne < 0);
						ctx.Z = (countOne == 0);
						ctx.R1 = countOne;
						Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134505845;
						Funcs.sub_807FE44(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134505844)) return;
						Scheduler.Cycles += 2 + (ROMFetch(3, 1, 1, 1, 1));
						// The word stored at this fixed address becomes the message argument, with
						// R10 as the first argument.
						ctx.R0 = 135261488;
						ctx.R1 = Word(ctx.R0, 0xF00BF00B);
						ctx.R0 = ctx.R10;
						Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134505855;
						Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134505854)) return;
						Scheduler.Cycles += 1 + (ROMFetch(4, 0, 1, 0, 1));
						ctx.R0 = ctx.R9;
						// Tests bit 0 of the byte at the third argument. If clear, the function
						// exits at L7; if set, it continues into the search.
						ctx.R1 = Read8(ctx.R0, 0x40084008);
						ctx.R0 = 1;
						ctx.R0 &= ctx.R1;
						flagBit = ctx.R0;
						flagZero = 0;
						flagDiff = flagBit - flagZero;
						ctx.N = ((int)flagDiff < 0);
						ctx.Z = (flagDiff == 0);
						ctx.C = (flagBit >= flagZero);
						ctx.V = ((int)((flagBit ^ flagZero) & (flagBit ^ flagDiff)) < 0);
						if (!ctx.Z) {
							Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
							goto L7;
						}
					}
				}
				Scheduler.Cycles += 2 + (ROMFetch(3, 1, 3, 0, 2));
				// Packs the source position into one word, x in the low half and y in the high
				// half, e.g. x=5, y=7 gives 0x00070005. It goes both to [sp] and to R8, the
				// fallback position.
				ctx.R1 = Halfword((ctx.R5 + 6), 0x88A888A8);
				ctx.R1 <<= 16;
				ctx.R0 = Halfword((ctx.R5 + 4), 0x90009000);
				ctx.R0 |= ctx.R1;
				Write32((ctx.R13), ctx.R0);
				ctx.R8 = ctx.R0;
				// R7 is the offset-table index. A zero low byte in the fourth argument starts at
				// entry 1; any other value starts at entry 0.
				ctx.R7 = 1;
				uint searchFlag;
				searchFlag = ctx.R6;
				ctx.Z = (searchFlag == 0);
				if (ctx.Z) {
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L1;
				}
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				ctx.R7 = 0;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L1;
				// Loop body: adds one table offset to the source position, looks up that tile and
				// tests whether the item can go there.
				L0:
				Scheduler.Cycles += 8 + (ROMFetch(12, 4, 6, 4, 4));
				if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
				// R0 still holds the table base loaded at L1, so R3 addresses entry R7, four bytes
				// made of two signed halfwords (dx, dy).
				ctx.R3 = ctx.R7 << 2;
				ctx.R3 += ctx.R0;
				ctx.R0 = Halfword((ctx.R3), 0x18401840);
				ctx.R1 = Halfword((ctx.R5 + 4), 0x04000400);
				ctx.R0 += ctx.R1;
				// Truncating to 16 bits keeps the candidate x as a halfword, e.g. dx=-1 (0xFFFF)
				// plus x=5 gives 0x10004, stored as 4.
				ctx.R0 <<= 16;
				ctx.R0 >>= 16;
				ctx.R1 = 0xFFFF0000;
				ctx.R2 = Word((ctx.R13), 0x43024302);
				// Replaces only the low half of [sp]; the y half is merged the same way just
				// below, so [sp] always holds a complete packed candidate.
				ctx.R2 &= ctx.R1;
				ctx.R2 |= ctx.R0;
				Write32((ctx.R13), ctx.R2);
				ctx.R0 = Halfword((ctx.R3 + 2), 0x18C018C0);
				ctx.R3 = Halfword((ctx.R5 + 6), 0x04000400);
				uint offsetY;
				offsetY = ctx.R0;
				uint baseY;
				baseY = ctx.R3;
				uint sumY;
				sumY = offsetY + baseY;
				ctx.V = ((int)((offsetY ^ sumY) & (baseY ^ sumY)) < 0);
				ctx.R0 = sumY;
				ctx.R0 <<= 16;
				ctx.R1 = 0xFFFF;
				ctx.R1 &= ctx.R2;
				ctx.R1 |= ctx.R0;
				Write32((ctx.R13), ctx.R1);
				ctx.R0 = ctx.R13;
				ctx.R2 = 0;
				// x is reread as a signed halfword from [sp], and y comes from an arithmetic shift
				// of the packed word, so negative coordinates keep their sign.
				ctx.R0 = SignedHalfword((ctx.R0 + ctx.R2), 0xF002F002);
				uint signedY;
				signedY = (uint)((int)ctx.R1 >> 16);
				ctx.N = ((int)signedY < 0);
				ctx.Z = (signedY == 0);
				ctx.C = ((ctx.R1 & 0x8000) != 0);
				ctx.R1 = signedY;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134505949;
				Funcs.GetTile(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134505948)) return;
				Scheduler.Cycles += 1 + (ROMFetch(5, 0, 1, 0, 1));
				ctx.R4 = ctx.R0;
				ctx.R1 = Halfword((ctx.R4), 0x1C301C30);
				ctx.R6 = 3;
				ctx.R0 = ctx.R6;
				ctx.R0 &= ctx.R1;
				uint tileKindBits;
				tileKindBits = ctx.R0;
				// A tile whose low two bits are 0 is rejected and the index advances.
				ctx.Z = (tileKindBits == 0);
				uint blockedBit, tileEntityPtr, spawnPosAddress, spawnPosOffset, spawnPosResult, tileKind, blockedKind, tileKindDiff, spawnCount, spawnResult, spawnZero, spawnDiff, foundValue;
				if (ctx.Z) {
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
					// 128 << 2 = 0x200. Tiles with this bit set are rejected as well.
					ctx.R0 = 128;
					ctx.R0 <<= 2;
					ctx.R0 &= ctx.R1;
					blockedBit = ctx.R0;
					ctx.Z = (blockedBit == 0);
					if (!ctx.Z) {
						Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += 1 + (ROMFetch(1, 0, 1, 0, 1));
						ctx.R0 = Word((ctx.R4 + 20), 0xD11AD11A);
						tileEntityPtr = ctx.R0;
						// A tile with a nonzero word at offset 20 is rejected.
						ctx.Z = (tileEntityPtr == 0);
						if (!ctx.Z) {
							Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
							spawnPosAddress = ctx.R5;
							spawnPosOffset = 0;
							spawnPosResult = spawnPosAddress + spawnPosOffset;
							ctx.N = ((int)spawnPosResult < 0);
							ctx.Z = (spawnPosResult == 0);
							ctx.C = (spawnPosResult < spawnPosAddress);
							ctx.V = ((int)((spawnPosAddress ^ spawnPosResult) & (spawnPosOffset ^ spawnPosResult)) < 0);
							ctx.R0 = spawnPosResult;
							ctx.R1 = ctx.R13;
							Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134505987;
							// sub_8046734 gets the source record and the candidate at [sp]. R8 is
							// then reloaded from [sp], so whatever the call leaves there becomes
							// the position the fallback path uses.
							Funcs.sub_8046734(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134505986)) return;
							Scheduler.Cycles += 2 + (ROMFetch(3, 0, 2, 0, 2));
							ctx.R3 = Word((ctx.R13), 0x88218821);
							ctx.R8 = ctx.R3;
							ctx.R1 = Halfword((ctx.R4), 0x40084008);
							ctx.R0 = ctx.R6;
							ctx.R0 &= ctx.R1;
							tileKind = ctx.R0;
							blockedKind = 3;
							tileKindDiff = tileKind - blockedKind;
							ctx.Z = (tileKindDiff == 0);
							ctx.C = (tileKind >= blockedKind);
							ctx.V = ((int)((tileKind ^ blockedKind) & (tileKind ^ tileKindDiff)) < 0);
							// A tile kind of 3 counts as found without calling SpawnItem. Any
							// other kind calls SpawnItem(candidate, third argument, 1).
							if (ctx.Z) {
								Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
							} else {
								Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
								ctx.R0 = ctx.R13;
								ctx.R1 = ctx.R9;
								spawnCount = 1;
								ctx.N = ((int)spawnCount < 0);
								ctx.Z = (spawnCount == 0);
								ctx.R2 = spawnCount;
								Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
								ctx.R14 = 134506011;
								Funcs.SpawnItem(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134506010)) return;
								Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
								// Only the low byte of SpawnItem's result is tested. A zero byte
								// jumps to L2 with the flag still 0, so the fallback path runs
								// with R8 set to this candidate.
								ctx.R0 <<= 24;
								spawnResult = ctx.R0;
								spawnZero = 0;
								spawnDiff = spawnResult - spawnZero;
								ctx.N = ((int)spawnDiff < 0);
								ctx.Z = (spawnDiff == 0);
								ctx.C = (spawnResult >= spawnZero);
								ctx.V = ((int)((spawnResult ^ spawnZero) & (spawnResult ^ spawnDiff)) < 0);
								if (ctx.Z) {
									Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
									goto L2;
								}
							}
							Scheduler.Cycles += ROMFetch(1, 1, 1, 0, 0);
							foundValue = 1;
							ctx.N = ((int)foundValue < 0);
							ctx.Z = (foundValue == 0);
							ctx.R0 = foundValue;
							// Marks success; L2 reads this flag to choose the message path.
							Write32((ctx.R13 + 12), ctx.R0);
							Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
							goto L2;
						}
					}
				}
				Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
				// Every rejected candidate advances to the next table entry.
				ctx.R7 += 1;
				L1:
				Scheduler.Cycles += 2 + (ROMFetch(4, 1, 2, 0, 2));
				// The offset table sits at this fixed address. A first halfword equal to 99 ends
				// it, and only the dx column is checked.
				ctx.R0 = 135218280;
				ctx.R1 = ctx.R7 << 2;
				ctx.R1 += ctx.R0;
				ctx.R2 = 0;
				ctx.R1 = SignedHalfword((ctx.R1 + ctx.R2), 0xD1B3D1B3);
				uint offsetEntry;
				offsetEntry = ctx.R1;
				uint endMarker;
				endMarker = 99;
				uint endDiff;
				endDiff = offsetEntry - endMarker;
				ctx.Z = (endDiff == 0);
				ctx.C = (offsetEntry >= endMarker);
				ctx.V = ((int)((offsetEntry ^ endMarker) & (offsetEntry ^ endDiff)) < 0);
				if (!ctx.Z) {
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L0;
				}
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				uint notFound;
				notFound = 0;
				ctx.N = ((int)notFound < 0);
				ctx.Z = (notFound == 0);
				ctx.R3 = notFound;
				// Exhausting the table clears the found flag, so L2 takes the fallback path.
				Write32((ctx.R13 + 12), ctx.R3);
				L2:
				Scheduler.Cycles += 1 + (ROMFetch(3, 1, 1, 0, 1));
				// Called on both the found and not-found paths, with a fixed address and the third
				// argument.
				ctx.R0 = 33742424;
				ctx.R1 = ctx.R9;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134506061;
				Funcs.sub_8045BF8(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134506060)) return;
				Scheduler.Cycles += 1 + (ROMFetch(1, 0, 1, 0, 1));
				ctx.R0 = Word((ctx.R13 + 12), 0xD03AD03A);
				uint found;
				found = ctx.R0;
				uint foundZero;
				foundZero = 0;
				uint foundDiff;
				foundDiff = found - foundZero;
				ctx.Z = (foundDiff == 0);
				ctx.C = (found >= foundZero);
				ctx.V = ((int)((found ^ foundZero) & (found ^ foundDiff)) < 0);
				uint drawYOffset, lookupYOffset, groundKind, kindOne, kindOneDiff, groundKindSigned, kindOneSigned, kindOneSignedDiff, groundKindZeroCheck, kindZero, kindZeroDiff, groundKindTwoCheck, kindTwo, kindTwoDiff, groundKindThreeCheck, kindThree, kindThreeDiff;
				// A zero flag skips ahead to the fallback drop; a nonzero flag draws the tile and
				// reports its kind.
				if (ctx.Z) {
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += 2 + (ROMFetch(3, 0, 3, 0, 2));
					ctx.R0 = ctx.R13;
					ctx.R1 = 0;
					ctx.R0 = SignedHalfword((ctx.R0 + ctx.R1), 0x22022202);
					ctx.R4 = ctx.R13;
					drawYOffset = 2;
					ctx.N = ((int)drawYOffset < 0);
					ctx.Z = (drawYOffset == 0);
					ctx.R2 = drawYOffset;
					// DrawMinimapTile and the following GetTile both take x and y from the packed
					// candidate at [sp]. R4 holds sp here for the y read.
					ctx.R1 = SignedHalfword((ctx.R4 + ctx.R2), 0xFE25FE25);
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134506083;
					Funcs.DrawMinimapTile(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134506082)) return;
					Scheduler.Cycles += 2 + (ROMFetch(2, 0, 3, 0, 2));
					ctx.R0 = ctx.R13;
					ctx.R3 = 0;
					ctx.R0 = SignedHalfword((ctx.R0 + ctx.R3), 0x5EA15EA1);
					lookupYOffset = 2;
					ctx.N = ((int)lookupYOffset < 0);
					ctx.Z = (lookupYOffset == 0);
					ctx.R2 = lookupYOffset;
					ctx.R1 = SignedHalfword((ctx.R4 + ctx.R2), 0xFF6EFF6E);
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134506097;
					Funcs.GetTile(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134506096)) return;
					Scheduler.Cycles += 1 + (ROMFetch(4, 0, 1, 0, 1));
					// The tile's low two bits select a message address: 0 gives 135238692, 1 gives
					// 135238632, 2 gives 135238664 and 3 gives 135238812, all joining at L6.
					ctx.R0 = Halfword((ctx.R0), 0x40014001);
					ctx.R1 = 3;
					ctx.R1 &= ctx.R0;
					ctx.R0 = ctx.R1;
					groundKind = ctx.R1;
					kindOne = 1;
					kindOneDiff = groundKind - kindOne;
					ctx.N = ((int)kindOneDiff < 0);
					ctx.Z = (kindOneDiff == 0);
					ctx.C = (groundKind >= kindOne);
					ctx.V = ((int)((groundKind ^ kindOne) & (groundKind ^ kindOneDiff)) < 0);
					if (ctx.Z) {
						Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
						groundKindSigned = ctx.R1;
						kindOneSigned = 1;
						kindOneSignedDiff = groundKindSigned - kindOneSigned;
						ctx.N = ((int)kindOneSignedDiff < 0);
						ctx.Z = (kindOneSignedDiff == 0);
						ctx.V = ((int)((groundKindSigned ^ kindOneSigned) & (groundKindSigned ^ kindOneSignedDiff)) < 0);
						// Signed greater-than after comparing with 1, which sends kinds 2 and 3 to
						// the checks after this block.
						if (!ctx.Z && ctx.N == ctx.V) {
							Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
							groundKindZeroCheck = ctx.R1;
							kindZero = 0;
							kindZeroDiff = groundKindZeroCheck - kindZero;
							ctx.N = ((int)kindZeroDiff < 0);
							ctx.Z = (kindZeroDiff == 0);
							ctx.C = (groundKindZeroCheck >= kindZero);
							ctx.V = ((int)((groundKindZeroCheck ^ kindZero) & (groundKindZeroCheck ^ kindZeroDiff)) < 0);
							if (ctx.Z) {
								Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
								goto L4;
							}
							Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
							goto L7;
						}
						Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
						groundKindTwoCheck = ctx.R0;
						kindTwo = 2;
						kindTwoDiff = groundKindTwoCheck - kindTwo;
						ctx.N = ((int)kindTwoDiff < 0);
						ctx.Z = (kindTwoDiff == 0);
						ctx.C = (groundKindTwoCheck >= kindTwo);
						ctx.V = ((int)((groundKindTwoCheck ^ kindTwo) & (groundKindTwoCheck ^ kindTwoDiff)) < 0);
						if (ctx.Z) {
							Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
							goto L3;
						}
						Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
						groundKindThreeCheck = ctx.R0;
						kindThree = 3;
						kindThreeDiff = groundKindThreeCheck - kindThree;
						ctx.N = ((int)kindThreeDiff < 0);
						ctx.Z = (kindThreeDiff == 0);
						ctx.C = (groundKindThreeCheck >= kindThree);
						ctx.V = ((int)((groundKindThreeCheck ^ kindThree) & (groundKindThreeCheck ^ kindThreeDiff)) < 0);
						if (ctx.Z) {
							Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
							goto L5;
						}
						Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
						Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
						goto L7;
					}
					Scheduler.Cycles += 1 + (ROMFetch(1, 1, 1, 0, 1));
					ctx.R0 = 135238632;
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L6;
					L3:
					Scheduler.Cycles += 1 + (ROMFetch(1, 1, 1, 0, 1));
					ctx.R0 = 135238664;
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L6;
					L4:
					Scheduler.Cycles += 1 + (ROMFetch(1, 1, 1, 0, 1));
					ctx.R0 = 135238692;
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L6;
					L5:
					Scheduler.Cycles += 1 + (ROMFetch(1, 1, 0, 0, 1));
					ctx.R0 = 135238812;
					L6:
					Scheduler.Cycles += 1 + (ROMFetch(3, 0, 1, 0, 1));
					// The selected address holds the message argument. The call gets R10, the
					// candidate position pointer (sp) and this word.
					ctx.R2 = Word((ctx.R0), 0x46694669);
					ctx.R0 = ctx.R10;
					ctx.R1 = ctx.R13;
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134506177;
					Funcs.LogMessageByIdWithPopupCheckUserUnknown_Async(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134506176)) return;
					Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L7;
				}
				// Fallback drop: turns the packed R8 position into two pixel words, each computed
				// as coord*3<<11 plus 3072. For example x=5 gives 15<<11 = 30720, plus 3072 =
				// 33792.
				Scheduler.Cycles += 1 + (ROMFetch(17, 2, 2, 1, 0));
				ctx.R3 = ctx.R8;
				ctx.R1 = ctx.R3 << 16;
				// Sign-extends the low half, x; the y half is taken just below with an arithmetic
				// shift of the whole word.
				ctx.R1 = (uint)((int)ctx.R1 >> 16);
				ctx.R0 = ctx.R1 << 1;
				ctx.R0 += ctx.R1;
				ctx.R0 <<= 11;
				ctx.R1 = 192;
				ctx.R1 <<= 4;
				ctx.R0 += ctx.R1;
				Write32((ctx.R13 + 4), ctx.R0);
				ctx.R1 = (uint)((int)ctx.R3 >> 16);
				ctx.R0 = ctx.R1 << 1;
				ctx.R0 += ctx.R1;
				ctx.R0 <<= 11;
				ctx.R2 = 192;
				ctx.R2 <<= 4;
				ctx.R0 += ctx.R2;
				ctx.R2 = ctx.R13 + 4;
				Write32((ctx.R2 + 4), ctx.R0);
				// sp+48 is just past the 48-byte frame, the first word the caller put on its
				// stack. A nonzero value there points to two signed halfwords added to the pixel
				// words.
				ctx.R3 = Word((ctx.R13 + 48), 0xD00BD00B);
				uint offsetPtr;
				offsetPtr = ctx.R3;
				ctx.Z = (offsetPtr == 0);
				if (ctx.Z) {
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += 4 + (ROMFetch(1, 2, 5, 0, 4));
					ctx.R1 = 0;
					ctx.R0 = SignedHalfword((ctx.R3 + ctx.R1), 0x99019901);
					// Each halfword is scaled by 256 before it is added, e.g. 2 adds 512.
					ctx.R0 <<= 8;
					ctx.R1 = Word((ctx.R13 + 4), 0x90019001);
					ctx.R0 += ctx.R1;
					Write32((ctx.R13 + 4), ctx.R0);
					ctx.R1 = 2;
					ctx.R0 = SignedHalfword((ctx.R3 + ctx.R1), 0x68516851);
					ctx.R0 <<= 8;
					ctx.R1 = Word((ctx.R2 + 4), 0x60506050);
					ctx.R0 += ctx.R1;
					Write32((ctx.R2 + 4), ctx.R0);
				}
				Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
				uint pixelPosAddress;
				pixelPosAddress = ctx.R2;
				uint pixelPosOffset;
				pixelPosOffset = 0;
				uint pixelPosResult;
				pixelPosResult = pixelPosAddress + pixelPosOffset;
				ctx.N = ((int)pixelPosResult < 0);
				ctx.Z = (pixelPosResult == 0);
				ctx.C = (pixelPosResult < pixelPosAddress);
				ctx.V = ((int)((pixelPosAddress ^ pixelPosResult) & (pixelPosOffset ^ pixelPosResult)) < 0);
				ctx.R0 = pixelPosResult;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134506259;
				// R0 = R2 = sp+4, so sub_804219C receives the pair of pixel words at sp+4 and
				// sp+8.
				Funcs.sub_804219C(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134506258)) return;
				Scheduler.Cycles += 2 + (ROMFetch(4, 1, 1, 1, 1));
				// The fallback path always posts the message argument stored at this fixed
				// address, again with R10 and sp.
				ctx.R0 = 135238716;
				ctx.R2 = Word((ctx.R0), 0x46694669);
				ctx.R0 = ctx.R10;
				ctx.R1 = ctx.R13;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134506271;
				Funcs.LogMessageByIdWithPopupCheckUserUnknown_Async(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134506270)) return;
				L7:
				Scheduler.Cycles += 3 + (ROMFetch(3, 0, 2, 1, 2));
				// Epilogue: frees the 16-byte frame, then pops the two saved blocks in reverse
				// order of the pushes.
				ctx.R13 += 16;
				uint highPopTop;
				highPopTop = ctx.R13;
				uint highPopAddress;
				highPopAddress = highPopTop;
				ctx.R3 = Read32((highPopAddress), 0x46A146A1);
				ctx.R4 = Read32((highPopAddress + 4), 0x46A146A1);
				ctx.R5 = Read32((highPopAddress + 8), 0x46A146A1);
				Scheduler.Cycles -= SequentialSaving(highPopAddress, 3);
				ctx.R13 = highPopTop + 12;
				// Copies the popped values back into R8–R10, the reverse of the copy made before
				// the second push.
				ctx.R8 = ctx.R3;
				ctx.R9 = ctx.R4;
				ctx.R10 = ctx.R5;
				uint lowPopTop;
				lowPopTop = ctx.R13;
				uint lowPopAddress;
				lowPopAddress = lowPopTop;
				ctx.R4 = Read32((lowPopAddress), 0x47004700);
				ctx.R5 = Read32((lowPopAddress + 4), 0x47004700);
				ctx.R6 = Read32((lowPopAddress + 8), 0x47004700);
				ctx.R7 = Read32((lowPopAddress + 12), 0x47004700);
				Scheduler.Cycles -= SequentialSaving(lowPopAddress, 4);
				ctx.R13 = lowPopTop + 16;
				uint returnPopTop;
				returnPopTop = ctx.R13;
				uint returnPopAddress;
				returnPopAddress = returnPopTop;
				// The saved LR is popped into R0 and used as the branch target, so R0 holds that
				// address on return.
				ctx.R0 = Read32((returnPopAddress), 0x0);
				ctx.R13 = returnPopTop + 4;
				uint jumpTarget;
				jumpTarget = ctx.R0;
				Scheduler.Cycles += JumpCycles(jumpTarget, ((jumpTarget & 1) != 0));
				// Returning to the captured caller address ends normally. Any other target inside
				// this function's own 518-byte range raises a jump error, and a target outside it
				// goes through the indirect-jump dispatcher. The unsigned subtraction means
				// targets below the range start wrap to large values and count as outside.
				if ((jumpTarget & ~1u) != returnAddress) {
					if ((jumpTarget & ~1u) - 134505774 < 518) {
						throw Recomp.JumpError("SpawnDroppedItem", 134506284, jumpTarget);
					}
					else IndirectJump(ctx, jumpTarget);
				}
			}
		}
	}
}
