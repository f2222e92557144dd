/*
 * Three emulated routines share one RecompContext register file, add cycle costs to
 * Scheduler.Cycles and call one another by putting a resume address in R14.
 * GetCurrentGroundPlaceName reads a script variable, sign-extends it to 16 bits and passes it to
 * GetGroundPlaceName. GetReturnMap reads script variables, fetches a dungeon-info record and
 * returns either a signed halfword from that record or the constant 12. sub_80990B8 calls
 * GetReturnMap; on -1 it falls back to GetCurrentGroundPlaceName, otherwise it indexes a
 * 12-byte-entry table and names that place. Each routine pushes its link value onto the emulated
 * stack and ends by popping it and jumping there.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;
using static LibRecomp.Recomp;

public static partial class Funcs {
	public static partial class Original {
		public static void GetCurrentGroundPlaceName(RecompContext ctx) {
			// The caller puts its resume address in R14 with the low bit set as the Thumb marker.
			// Masking that bit off gives the address the epilogue compares against, so a normal
			// return is a plain C# return.
			uint returnAddress = ctx.R14 & 0xFFFFFFFE;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
			// Events that are due by this cycle count are handled before the body runs.
			if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
			uint stackPointer = ctx.R13;
			// Pushes R14 onto the emulated stack. The epilogue pops it back, so R13 must be
			// balanced again by the time the routine exits.
			Memory.Write32(stackPointer - 4, ctx.R14);
			ctx.R13 = stackPointer - 4;
			// GetScriptVarValue takes its arguments in R0 and R1, here 0 and 17. The flags are set
			// as a move-immediate would set them.
			ctx.R0 = 0;
			uint varId = 17;
			ctx.N = (int)(varId) < 0; ctx.Z = varId == 0;
			ctx.R1 = varId;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// R14 gets the odd resume address, and the callee masks off the low bit to find its
			// own return address.
			ctx.R14 = 0x08098FBF; Funcs.GetScriptVarValue(ctx);
			// If the call left unwinding set, execution continues here only when
			// Recomp.TryResumeAt accepts this resume address; otherwise the routine returns at
			// once.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08098FBE)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			// Shifting left by 16 and then arithmetic-shifting right by 16 sign-extends the low
			// halfword: 0x0000FFFF becomes 0xFFFFFFFF (-1), while 0x00000012 stays 18. C takes bit
			// 15, the last bit shifted out.
			ctx.R0 = ctx.R0 << 16;
			uint placeId = (uint)((int)(ctx.R0) >> 16);
			ctx.N = (int)(placeId) < 0; ctx.Z = placeId == 0; ctx.C = (ctx.R0 & 0x8000) != 0;
			ctx.R0 = placeId;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// GetGroundPlaceName's result in R0 is left untouched and becomes this routine's
			// result.
			ctx.R14 = 0x08098FC7; Funcs.GetGroundPlaceName(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08098FC6)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			uint popAddress = ctx.R13;
			uint loadAddress = popAddress;
			// The saved link value is popped into R1 rather than R0, so the result in R0 survives
			// the return.
			ctx.R1 = Memory.Read32(loadAddress, 0);
			ctx.R13 = popAddress + 4;
			uint target = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
			// A popped target equal to the entry R14 is a normal return. A target inside this
			// routine's own address range throws JumpError, and any other target is dispatched
			// through IndirectJump.
			if ((target & 0xFFFFFFFE) != returnAddress) {
				if ((target & 0xFFFFFFFE) >= 0x08098FB6 && (target & 0xFFFFFFFE) < 0x08098FCA) throw JumpError("GetCurrentGroundPlaceName", 0x08098FC8, target);
				IndirectJump(ctx, target);
			}
		}

		public static void GetReturnMap(RecompContext ctx) {
			uint returnAddress = ctx.R14 & 0xFFFFFFFE;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
			uint stackPointer = ctx.R13;
			uint saveAddress = stackPointer - 8;
			// R4 is saved with R14 because R4 holds the dungeon-info pointer below and is restored
			// at L4. SequentialSaving's adjustment for the two-word store is subtracted from the
			// cycle count.
			Memory.Write32(saveAddress, ctx.R4);
			Memory.Write32(saveAddress + 4, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(saveAddress, 2);
			ctx.R13 = stackPointer - 8;
			ctx.R0 = 0;
			uint varId = 19;
			ctx.N = (int)(varId) < 0; ctx.Z = varId == 0;
			ctx.R1 = varId;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08098FD7; Funcs.GetScriptVarValue(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08098FD6)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
			ctx.R0 = ctx.R0 << 16;
			ctx.R1 = (uint)((int)(ctx.R0) >> 16);
			ctx.R2 = ctx.R1;
			ctx.R0 = 1;
			// R0 becomes -1 (0xFFFFFFFF), and the compare that follows tests the sign-extended
			// variable 19 against it.
			ctx.R0 = 0 - ctx.R0;
			uint placeId = ctx.R1;
			uint invalidId = ctx.R0;
			uint placeDiff = placeId - invalidId;
			ctx.Z = placeDiff == 0; ctx.C = placeId >= invalidId;
			ctx.V = (int)((placeId ^ invalidId) & (placeId ^ placeDiff)) < 0;
			// A value of -1 takes this branch, which leaves the if/else straight into L1 and
			// returns 12.
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				uint placeValue = ctx.R1;
				uint specialPlace = 81;
				uint specialDiff = placeValue - specialPlace;
				ctx.Z = specialDiff == 0; ctx.C = placeValue >= specialPlace;
				ctx.V = (int)((placeValue ^ specialPlace) & (placeValue ^ specialDiff)) < 0;
				// Any value other than 81 passes unchanged as the GetScriptDungeonInfo argument. A
				// value of 81 instead reads variable 20 and passes its sign-extended value.
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					ctx.R0 = 0;
					uint secondVarId = 20;
					ctx.N = (int)(secondVarId) < 0; ctx.Z = secondVarId == 0;
					ctx.R1 = secondVarId;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x08098FF1; Funcs.GetScriptVarValue(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08098FF0)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R0 = ctx.R0 << 16;
					uint secondValue = (uint)((int)(ctx.R0) >> 16);
					ctx.N = (int)(secondValue) < 0; ctx.Z = secondValue == 0; ctx.C = (ctx.R0 & 0x8000) != 0;
					ctx.R0 = secondValue;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L0;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				uint addLeft = ctx.R2;
				uint addRight = 0;
				// Adding zero copies the value saved in R2 into R0 and sets the flags.
				uint sum = addLeft + addRight;
				ctx.N = (int)(sum) < 0; ctx.Z = sum == 0; ctx.C = sum < addLeft;
				ctx.V = (int)((addLeft ^ sum) & (addRight ^ sum)) < 0;
				ctx.R0 = sum;
				L0:
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08098FFD; Funcs.GetScriptDungeonInfo(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08098FFC)) return;
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
				// The returned record pointer is kept in R4 for the halfword loads at offsets 2
				// and 4 below.
				ctx.R4 = ctx.R0;
				ctx.R0 = 0x020398B4;
				// The word at 0x020398B4 picks the result. When it equals 9, the result is the
				// signed halfword at R4+2 and the table is skipped.
				ctx.R0 = Loads.Word(ctx.R0, 0xD104D104);
				uint mode = ctx.R0;
				uint expectedMode = 9;
				uint modeDiff = mode - expectedMode;
				ctx.Z = modeDiff == 0; ctx.C = mode >= expectedMode;
				ctx.V = (int)((mode ^ expectedMode) & (mode ^ modeDiff)) < 0;
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
					uint offsetTwo = 2;
					ctx.N = (int)(offsetTwo) < 0; ctx.Z = offsetTwo == 0;
					ctx.R1 = offsetTwo;
					ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0x98B498B4);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L4;
				}
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
				ctx.R0 = Loads.Halfword(ctx.R4 + 4, 0x04000400);
				// The unsigned halfword at R4+4 is rebased by 178 and sign-extended, so 180 gives
				// 2 and 170 gives -8.
				ctx.R0 = ctx.R0 - 178;
				ctx.R0 = ctx.R0 << 16;
				ctx.R0 = (uint)((int)(ctx.R0) >> 16);
				uint dungeonIndex = ctx.R0;
				uint tableSize = 23;
				uint indexDiff = dungeonIndex - tableSize;
				ctx.Z = indexDiff == 0; ctx.C = dungeonIndex >= tableSize;
				ctx.V = (int)((dungeonIndex ^ tableSize) & (dungeonIndex ^ indexDiff)) < 0;
				// The unsigned compare against 23 sends anything above 23 to L3. Negatives count
				// as above 23, since -8 reads as 0xFFFFFFF8, so only indexes 0 through 23 reach
				// the table.
				if (ctx.C && !ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L3;
				}
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
				// The index times 4 selects a word in the table at 0x0809902C; index 2 reads
				// 0x08099034.
				ctx.R0 = ctx.R0 << 2;
				ctx.R1 = 0x0809902C;
				uint tableOffset = ctx.R0;
				uint tableBase = ctx.R1;
				uint entryAddress = tableOffset + tableBase;
				ctx.C = entryAddress < tableOffset;
				ctx.V = (int)((tableOffset ^ entryAddress) & (tableBase ^ entryAddress)) < 0;
				ctx.R0 = entryAddress;
				ctx.R0 = Loads.Word(ctx.R0, 0);
				uint jumpTarget = ctx.R0;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				uint caseAddress = jumpTarget & 0xFFFFFFFE;
				// The loaded word is a code address, and only these three are handled. Any other
				// address throws SwitchError.
				switch (caseAddress) {
					case 0x080990A2: goto L2;
					case 0x080990AE: goto L3;
					// Calls ScriptVarScenarioAfter with R0=3, R1=2 and R2=-1. A nonzero low byte
					// in its result returns 12 through L1; a zero low byte returns the halfword at
					// R4+4 through L3.
					case 0x0809908C: {
						Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
						ctx.R2 = 1;
						uint subtrahend = ctx.R2;
						uint minuend = 0;
						uint negated = minuend - subtrahend;
						ctx.C = minuend >= subtrahend;
						ctx.V = (int)((minuend ^ subtrahend) & (minuend ^ negated)) < 0;
						ctx.R2 = negated;
						ctx.R0 = 3;
						uint scenarioId = 2;
						ctx.N = (int)(scenarioId) < 0; ctx.Z = scenarioId == 0;
						ctx.R1 = scenarioId;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x08099099; Funcs.ScriptVarScenarioAfter(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08099098)) return;
						Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						// Shifting left by 24 keeps only the low byte of the result, so higher
						// bits do not affect the test.
						ctx.R0 = ctx.R0 << 24;
						uint scenarioResult = ctx.R0;
						uint scenarioZero = 0;
						uint scenarioDiff = scenarioResult - scenarioZero;
						ctx.Z = scenarioDiff == 0; ctx.C = scenarioResult >= scenarioZero;
						ctx.V = (int)((scenarioResult ^ scenarioZero) & (scenarioResult ^ scenarioDiff)) < 0;
						if (!ctx.Z) goto L1;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						goto L3;
					}
					default: throw SwitchError("GetReturnMap", 0x08099024, jumpTarget);
				}
			}
			// L1 handles any due events and then returns the constant 12.
			L1:
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
			uint fallbackMap = 12;
			ctx.N = (int)(fallbackMap) < 0; ctx.Z = fallbackMap == 0;
			ctx.R0 = fallbackMap;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L4;
			// L2 calls CheckQuest with 5. A zero low byte in its result goes to L1 for 12;
			// otherwise control falls into L3.
			L2:
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			uint questId = 5;
			ctx.N = (int)(questId) < 0; ctx.Z = questId == 0;
			ctx.R0 = questId;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x080990A9; Funcs.CheckQuest(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080990A8)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 = ctx.R0 << 24;
			uint questResult = ctx.R0;
			uint questZero = 0;
			uint questDiff = questResult - questZero;
			ctx.Z = questDiff == 0; ctx.C = questResult >= questZero;
			ctx.V = (int)((questResult ^ questZero) & (questResult ^ questDiff)) < 0;
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L1;
			}
			// L3 returns the signed halfword at R4+4, read directly without the 178 rebase.
			L3:
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
			uint offsetFour = 4;
			ctx.N = (int)(offsetFour) < 0; ctx.Z = offsetFour == 0;
			ctx.R1 = offsetFour;
			ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xBC02BC02);
			// L4 restores R4 and then pops the link value into R1, so R0 keeps the result on every
			// path.
			L4:
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			uint popR4Address = ctx.R13;
			uint loadR4Address = popR4Address;
			ctx.R4 = Memory.Read32(loadR4Address, 0x47084708);
			ctx.R13 = popR4Address + 4;
			uint popPcAddress = ctx.R13;
			uint loadPcAddress = popPcAddress;
			ctx.R1 = Memory.Read32(loadPcAddress, 0xB500B500);
			ctx.R13 = popPcAddress + 4;
			uint target = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
			if ((target & 0xFFFFFFFE) != returnAddress) {
				// As in the other routines, a target inside this routine's own range throws
				// JumpError and any other target goes through IndirectJump.
				if ((target & 0xFFFFFFFE) >= 0x08098FCE && (target & 0xFFFFFFFE) < 0x080990B8) throw JumpError("GetReturnMap", 0x080990B6, target);
				IndirectJump(ctx, target);
			}
		}

		public static void sub_80990B8(RecompContext ctx) {
			uint returnAddress = ctx.R14 & 0xFFFFFFFE;
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
			uint stackPointer = ctx.R13;
			Memory.Write32(stackPointer - 4, ctx.R14);
			ctx.R13 = stackPointer - 4;
			uint mapVarId = 11;
			ctx.N = (int)(mapVarId) < 0; ctx.Z = mapVarId == 0;
			ctx.R0 = mapVarId;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x080990C1; Funcs.GetReturnMap(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080990C0)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
			ctx.R0 = ctx.R0 << 16;
			// The result is sign-extended and kept in R2 as the table index.
			ctx.R2 = (uint)((int)(ctx.R0) >> 16);
			ctx.R0 = 1;
			ctx.R0 = 0 - ctx.R0;
			uint mapId = ctx.R2;
			uint invalidId = ctx.R0;
			uint mapDiff = mapId - invalidId;
			ctx.N = (int)(mapDiff) < 0; ctx.Z = mapDiff == 0; ctx.C = mapId >= invalidId;
			ctx.V = (int)((mapId ^ invalidId) & (mapId ^ mapDiff)) < 0;
			// Any value other than -1 indexes the table. A value of -1 instead returns whatever
			// GetCurrentGroundPlaceName produces.
			if (!ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x080990D1; Funcs.GetCurrentGroundPlaceName(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080990D0)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L0;
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
			ctx.R1 = 0x0811BAF4;
			// R2*2 + R2, then *4, gives R2*12, the entry stride. For example, a value of 2 gives
			// offset 24, entry 0x0811BB0C and a halfword read at 0x0811BB0E.
			ctx.R0 = ctx.R2 << 1;
			ctx.R0 = ctx.R0 + ctx.R2;
			ctx.R0 = ctx.R0 << 2;
			uint entryOffset = ctx.R0;
			uint tableBase = ctx.R1;
			uint entryAddress = entryOffset + tableBase;
			ctx.C = entryAddress < entryOffset;
			ctx.V = (int)((entryOffset ^ entryAddress) & (tableBase ^ entryAddress)) < 0;
			ctx.R0 = entryAddress;
			uint offsetTwo = 2;
			ctx.N = (int)(offsetTwo) < 0; ctx.Z = offsetTwo == 0;
			ctx.R1 = offsetTwo;
			ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xFD1AFD1A);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// The signed halfword at offset 2 of the entry is the argument, and
			// GetGroundPlaceName's R0 becomes this routine's result.
			ctx.R14 = 0x080990E5; Funcs.GetGroundPlaceName(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080990E4)) return;
			L0:
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			uint popAddress = ctx.R13;
			uint loadAddress = popAddress;
			// Popping into R1 keeps the result in R0 on both paths.
			ctx.R1 = Memory.Read32(loadAddress, 0xBAF4BAF4);
			ctx.R13 = popAddress + 4;
			uint target = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
			if ((target & 0xFFFFFFFE) != returnAddress) {
				// A target inside this routine's own range throws JumpError; any other target that
				// is not the entry R14 goes through IndirectJump.
				if ((target & 0xFFFFFFFE) >= 0x080990BA && (target & 0xFFFFFFFE) < 0x080990EC) throw JumpError("sub_80990B8", 0x080990E6, target);
				IndirectJump(ctx, target);
			}
		}
	}
}
