/*
 * Resolves an explosion around a map square. It first scans 20 entity slots for one that passes
 * EntityIsValid and has AbilityIsActive(…, 0x15). If a slot matches, or if apparent weather is 4,
 * it shows one message and returns without touching the map. Otherwise it shows two messages and
 * walks a list of halfword (x, y) offsets ended by 0x63, chosen by the fourth argument; each
 * in-bounds square may get its low flag bits rewritten, a 3x3 refresh, a type-3 ground object
 * removed, and a type-1 occupant passed to sub_807E1A0. Afterwards, unless IsFloorOver reports
 * true, the R1 entity gets the same sub_807E1A0 treatment, and if any flags changed the whole
 * 56x32 grid is refreshed before UpdateMinimap and UpdateTrapsVisibility. All state lives in
 * emulated registers and a 32-byte stack frame, and Cycles is charged throughout so HandleEvents
 * runs once NextEvent is reached.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		// 0x807DF3A
		public static void HandleExplosion(RecompContext ctx) {
			// Return address taken from LR with the Thumb bit cleared; the final POP compares the
			// popped target against it to choose between a plain return and IndirectJump.
			uint returnAddress = ctx.R14 & ~1u;
			// PUSH {R4, R5, R6, R7, LR}
			Cycles += 2 + CPUTiming.ROMFetch(5, 6, 7, 1, 1);
			// Scheduler events are serviced whenever accumulated Cycles reaches NextEvent; the
			// same check is repeated at each loop head below, so events are also serviced during
			// the long scans.
			if (Cycles >= NextEvent) { HandleEvents(ctx); }
			// Stores R4–R7 and LR in ascending order below the old SP, as Thumb PUSH does, and
			// lowers R13 by 20; the SequentialSaving result is taken off Cycles for the
			// back-to-back stores. With the later 12-byte high-register push and the 32-byte
			// frame, SP+64 lands on the caller's first stacked argument.
			uint sp_2B0_134734034 = ctx.R13; uint addr_2B0_134734035 = sp_2B0_134734034 - 20; Memory.Write32(addr_2B0_134734035, ctx.R4); Memory.Write32(addr_2B0_134734035 + 4, ctx.R5); Memory.Write32(addr_2B0_134734035 + 8, ctx.R6); Memory.Write32(addr_2B0_134734035 + 12, ctx.R7); Memory.Write32(addr_2B0_134734035 + 16, ctx.R14); Cycles -= CPUTiming.SequentialSaving(addr_2B0_134734035, 5); ctx.R13 = sp_2B0_134734034 - 20;
			// MOV R7, R10
			ctx.R7 = ctx.R10;
			// MOV R6, R9
			ctx.R6 = ctx.R9;
			// MOV R5, R8
			ctx.R5 = ctx.R8;
			// PUSH {R5, R6, R7}
			uint sp_2B0_134733684 = ctx.R13; uint addr_2B0_134733685 = sp_2B0_134733684 - 12; Memory.Write32(addr_2B0_134733685, ctx.R5); Memory.Write32(addr_2B0_134733685 + 4, ctx.R6); Memory.Write32(addr_2B0_134733685 + 8, ctx.R7); Cycles -= CPUTiming.SequentialSaving(addr_2B0_134733685, 3); ctx.R13 = sp_2B0_134733684 - 12;
			// SUB SP, #32
			ctx.R13 = ctx.R13 - 32;
			// STR R0, [SP, #8]
			Memory.Write32(ctx.R13 + 8, ctx.R0);
			// MOV R10, R1
			ctx.R10 = ctx.R1;
			// STR R2, [SP, #12]
			Memory.Write32(ctx.R13 + 12, ctx.R2);
			// MOV R6, R3
			ctx.R6 = ctx.R3;
			// LDR R0, [SP, #64]
			ctx.R0 = Loads.Word(ctx.R13 + 64, 100664832);
			// LDR R1, [SP, #68]
			ctx.R1 = Loads.Word(ctx.R13 + 68, 234884608);
			// LSL R0, R0, #24
			ctx.R0 = ctx.R0 << 24;
			// LSR R0, R0, #24
			ctx.R0 = ctx.R0 >> 24;
			// STR R0, [SP, #16]
			Memory.Write32(ctx.R13 + 16, ctx.R0);
			// LSL R1, R1, #16
			ctx.R1 = ctx.R1 << 16;
			// ASR R1, R1, #16
			ctx.R1 = (uint)((int)ctx.R1 >> 16);
			// STR R1, [SP, #20]
			Memory.Write32(ctx.R13 + 20, ctx.R1);
			// MOV R5, #0
			ctx.R5 = 0;
			// By here the frame holds SP+8 = original R0, SP+12 = the R2 pointer (halfword x at
			// +0, y at +2), SP+16 = low byte of the fifth argument, and SP+20 = the sixth argument
			// sign-extended from 16 bits (0x0000FFFF becomes -1). R10 keeps the original R1 and R6
			// the original R3; SP+0, +4, +24 and +28 are filled later. R5 is the slot index for
			// the scan.
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// Enters the scan at the bound test, so index 0 is examined before any increment.
			goto C_CheckEntity;
		// Reached when the current slot is rejected; moves on to the next index.
		C_NextEntity: // boundary lift
			Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); if (Cycles >= NextEvent) { HandleEvents(ctx); }
			// ADD R5, R5, #1
			ctx.R5 = ctx.R5 + 1;
		// Slots 0..0x13 (20 in all) are examined. Once R5 reaches 0x14 the signed greater-than
		// test skips the lookup, and that value later reads as "no slot matched".
		C_CheckEntity: // boundary lift
			// CMP R5, #0x13
			Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			{ uint cmp_lhs = ctx.R5; uint cmp_rhs = 0x13; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
			// Taken only when R5 > 0x13 signed.
			if (!ctx.Z && ctx.N == ctx.V) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
				// The slot pointer is read from (word at 0x203B418) + 0x135CC + R5*4; for example,
				// slot 3 reads the word at base + 0x135D8. The pointer in R4 must pass both checks
				// below for the scan to stop here.
				ctx.R0 = 0x203B418;
				// LDR R0, [R0, #0]
				ctx.R0 = Loads.Word(ctx.R0, 1242515983);
				// LSL R1, R5, #2
				ctx.R1 = ctx.R5 << 2;
				ctx.R2 = 0x135CC;
				// ADD R0, R0, R2
				ctx.R0 = ctx.R0 + ctx.R2;
				// ADD R0, R0, R1
				ctx.R0 = ctx.R0 + ctx.R1;
				// LDR R4, [R0, #0]
				ctx.R4 = Loads.Word(ctx.R0, 4157077447);
				// ADD R0, R4, #0
				{ uint add_lhs = ctx.R4; uint add_rhs = 0; uint add_res = add_lhs + add_rhs; ctx.N = (int)add_res < 0; ctx.Z = add_res == 0; ctx.C = add_res < add_lhs; ctx.V = (int)((add_lhs ^ add_res) & (add_rhs ^ add_res)) < 0; ctx.R0 = add_res; }
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// R14 gets the call-site return address with the Thumb bit set, as BL would leave
				// it; each call below sets R14 the same way.
				ctx.R14 = 0x807DF7B;
				// R4 is callee-preserved under the ARM calling convention, so it still holds the
				// slot pointer for the ability test after this call.
				Funcs.EntityIsValid(ctx);
				// If the scheduler is unwinding and TryResumeAt rejects this call's return point,
				// the function returns at once without running the epilogue; every call below
				// repeats this pattern.
				if (IsUnwinding && !TryResumeAt(0x807DF7A)) { return; }
				Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				// LSL R0, R0, #24
				ctx.R0 = ctx.R0 << 24;
				// Only the low byte of the boolean result counts: shifting left by 24 drops the
				// upper bits, so 0x100 reads as false.
				ctx.Z = ctx.R0 == 0;
				if (ctx.Z) {
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					// Invalid slot: try the next index.
					goto C_NextEntity;
				}
				// ADD R0, R4, #0
				Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				{ uint add_lhs = ctx.R4; uint add_rhs = 0; uint add_res = add_lhs + add_rhs; ctx.C = add_res < add_lhs; ctx.V = (int)((add_lhs ^ add_res) & (add_rhs ^ add_res)) < 0; ctx.R0 = add_res; }
				// MOV R1, #0x15
				{ uint mov_res = 0x15; ctx.N = (int)mov_res < 0; ctx.Z = mov_res == 0; ctx.R1 = mov_res; }
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x807DF89;
				// Asks about ability 0x15 on the slot's entity; R0 was set from R4 and R1 to 0x15
				// just above.
				Funcs.AbilityIsActive(ctx);
				if (IsUnwinding && !TryResumeAt(0x807DF88)) { return; }
				Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				// LSL R0, R0, #24
				ctx.R0 = ctx.R0 << 24;
				ctx.Z = ctx.R0 == 0;
				if (ctx.Z) {
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					// Ability inactive, so keep scanning. A nonzero result instead falls out of
					// this block with R5 below 0x14, which ends the scan at that slot.
					goto C_NextEntity;
				}
			}
			// CMP R5, #0x14
			Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			{ uint cmp_lhs = ctx.R5; uint cmp_rhs = 0x14; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.C = cmp_lhs >= cmp_rhs; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
			// R5 == 0x14 means every slot was rejected; any smaller value is the index of the
			// matching slot.
			if (ctx.Z) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				// Matching slot path: sub_804218C(original R0, R10), then
				// SubstitutePlaceholderStringTags(0x202DF98, R10, 0), then the shared message
				// block. The map is left untouched.
				Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
				// LDR R0, [SP, #8]
				ctx.R0 = Loads.Word(ctx.R13 + 8, 4156880836);
				// MOV R1, R10
				ctx.R1 = ctx.R10;
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x807DF9B;
				Funcs.sub_804218C(ctx);
				if (IsUnwinding && !TryResumeAt(0x807DF9A)) { return; }
				Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
				ctx.R0 = 0x202DF98;
				// MOV R1, R10
				ctx.R1 = ctx.R10;
				// MOV R2, #0
				{ uint mov_res = 0; ctx.N = (int)mov_res < 0; ctx.Z = mov_res == 0; ctx.R2 = mov_res; }
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x807DFA5;
				Funcs.SubstitutePlaceholderStringTags(ctx);
				if (IsUnwinding && !TryResumeAt(0x807DFA4)) { return; }
				Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// Skips the weather test; the message block is shared with the weather-4 path.
				goto C_ShowPreventedMessage;
			}
			// No slot matched: GetApparentWeather is called on the R10 entity, and only the low
			// byte of its result is compared.
			Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// MOV R0, R10
			ctx.R0 = ctx.R10;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x807DFBB;
			Funcs.GetApparentWeather(ctx);
			if (IsUnwinding && !TryResumeAt(0x807DFBA)) { return; }
			Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			// LSL R0, R0, #24
			ctx.R0 = ctx.R0 << 24;
			// LSR R0, R0, #24
			ctx.R0 = (uint)ctx.R0 >> 24;
			// CMP R0, #4
			{ uint cmp_lhs = ctx.R0; uint cmp_rhs = 4; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.C = cmp_lhs >= cmp_rhs; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
			// Any weather value other than 4 lets the explosion proceed. Value 4 falls through to
			// the message below without the sub_804218C and placeholder steps.
			if (!ctx.Z) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto C_Explode;
			}
		// Shared by both blocked cases: R2 = word at 0x80F96EC, R0 = original R0, R1 = R10 are
		// passed to TryDisplayDungeonLoggableMessage3_Async, then control goes straight to the
		// epilogue.
		C_ShowPreventedMessage: // boundary lift
			Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
			ctx.R0 = 0x80F96EC;
			// LDR R2, [R0, #0]
			ctx.R2 = Loads.Word(ctx.R0, 1179731537);
			// LDR R0, [SP, #8]
			ctx.R0 = Loads.Word(ctx.R13 + 8, 4157929428);
			// MOV R1, R10
			ctx.R1 = ctx.R10;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x807DFCF;
			Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
			if (IsUnwinding && !TryResumeAt(0x807DFCE)) { return; }
			Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto C_Exit;
		// Explosion proper: sub_804216C(original R0, R10, original R3), then placeholder
		// substitution for R10, then the message whose pointer is stored at 0x80F96BC.
		C_Explode: // boundary lift
			Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
			// LDR R0, [SP, #8]
			ctx.R0 = Loads.Word(ctx.R13 + 8, 473046066);
			// MOV R1, R10
			ctx.R1 = ctx.R10;
			// ADD R2, R6, #0
			{ uint add_lhs = ctx.R6; uint add_rhs = 0; uint add_res = add_lhs + add_rhs; ctx.N = (int)add_res < 0; ctx.Z = add_res == 0; ctx.C = add_res < add_lhs; ctx.V = (int)((add_lhs ^ add_res) & (add_rhs ^ add_res)) < 0; ctx.R2 = add_res; }
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x807DFDF;
			Funcs.sub_804216C(ctx);
			if (IsUnwinding && !TryResumeAt(0x807DFDE)) { return; }
			Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
			ctx.R0 = 0x202DF98;
			// MOV R1, R10
			ctx.R1 = ctx.R10;
			// MOV R2, #0
			{ uint mov_res = 0; ctx.N = (int)mov_res < 0; ctx.Z = mov_res == 0; ctx.R2 = mov_res; }
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x807DFE9;
			Funcs.SubstitutePlaceholderStringTags(ctx);
			if (IsUnwinding && !TryResumeAt(0x807DFE8)) { return; }
			Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
			ctx.R0 = 0x80F96BC;
			// LDR R2, [R0, #0]
			ctx.R2 = Loads.Word(ctx.R0, 1179731537);
			// LDR R0, [SP, #8]
			ctx.R0 = Loads.Word(ctx.R13 + 8, 4157929428);
			// MOV R1, R10
			ctx.R1 = ctx.R10;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x807DFF5;
			Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
			if (IsUnwinding && !TryResumeAt(0x807DFF4)) { return; }
			// R5 is cleared here and set to 1 only when some tile's flags are rewritten; it
			// decides the full-grid refresh after the walk.
			Cycles += 4 + CPUTiming.ROMFetch(4, 1, 4, 1, 4);
			// MOV R5, #0
			ctx.R5 = 0;
			// R6 (the original R3) picks a word from the table at 0x8107178; for example, R6 = 2
			// reads 0x8107180. That word points at consecutive (x, y) halfword offset pairs ending
			// with an x of 0x63. R6*4 is also kept at SP+28 for the later lookup into 0x203B444.
			ctx.R0 = 0x8107178;
			// LSL R1, R6, #2
			ctx.R1 = ctx.R6 << 2;
			// ADD R0, R1, R0
			ctx.R0 = ctx.R1 + ctx.R0;
			// LDR R0, [R0, #0]
			ctx.R0 = Loads.Word(ctx.R0, 2281998340);
			// MOV R9, R0
			ctx.R9 = ctx.R0;
			// LDRH R4, [R0, #0]
			ctx.R4 = Loads.Halfword(ctx.R0, 1589665472);
			// MOV R3, #0
			ctx.R3 = 0;
			// LDRSH R0, [R0, R3]
			ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 677587043);
			// STR R1, [SP, #28]
			Memory.Write32(ctx.R13 + 28, ctx.R1);
			// CMP R0, #0x63
			{ uint cmp_lhs = ctx.R0; uint cmp_rhs = 0x63; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.C = cmp_lhs >= cmp_rhs; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
			// A list whose first x is 0x63 has no offsets, so the tile walk is skipped and R5
			// stays 0.
			if (!ctx.Z) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto C_AfterTiles;
			}
			// ADD R0, SP, #4
			Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
			// SP+24 will hold the address of the SP+4 word, so later signed halfword loads through
			// it read back the packed x.
			ctx.R0 = ctx.R13;
			ctx.R0 = ctx.R0 + 4;
			// STR R0, [SP, #24]
			Memory.Write32(ctx.R13 + 24, ctx.R0);
			// One pass per offset pair: R9 points at the current pair and R4 holds its x as an
			// unsigned halfword.
			while (true) {
				Cycles += 10 + CPUTiming.ROMFetch(8, 4, 7, 5, 5);
				// Each pass builds the target square in SP+4 as y<<16 | x, from the halfwords at
				// the R2 pointer plus the current offsets. x is masked to 16 bits, so a negative
				// offset wraps correctly: x 10 plus offset 0xFFFF gives 0x10009, masked to 9.
				if (Cycles >= NextEvent) { HandleEvents(ctx); }
				// LDR R1, [SP, #12]
				ctx.R1 = Loads.Word(ctx.R13 + 12, 404756512);
				// LDRH R0, [R1, #0]
				ctx.R0 = Loads.Halfword(ctx.R1, 67109888);
				// ADD R0, R4, R0
				ctx.R0 = ctx.R4 + ctx.R0;
				// LSL R0, R0, #16
				ctx.R0 = ctx.R0 << 16;
				// LSR R0, R0, #16
				ctx.R0 = (uint)ctx.R0 >> 16;
				// This mask keeps the high (y) half of SP+4 while the new x replaces the low half.
				ctx.R2 = unchecked((uint)0xFFFF0000);
				// LDR R1, [SP, #4]
				ctx.R1 = Loads.Word(ctx.R13 + 4, 1124156161);
				// AND R1, R1, R2
				ctx.R1 = ctx.R1 & ctx.R2;
				// ORR R1, R1, R0
				ctx.R1 = ctx.R1 | ctx.R0;
				// STR R1, [SP, #4]
				Memory.Write32(ctx.R13 + 4, ctx.R1);
				// LDR R2, [SP, #12]
				ctx.R2 = Loads.Word(ctx.R13 + 12, 1179338315);
				// LDRH R0, [R2, #2]
				ctx.R0 = Loads.Halfword(ctx.R2 + 2, 2287700059);
				// MOV R3, R9
				ctx.R3 = ctx.R9;
				// LDRH R3, [R3, #2]
				ctx.R3 = Loads.Halfword(ctx.R3 + 2, 67109888);
				// ADD R0, R0, R3
				ctx.R0 = ctx.R0 + ctx.R3;
				// LSL R0, R0, #16
				ctx.R0 = ctx.R0 << 16;
				// y has already been shifted so that only its low 16 bits sit in the high half;
				// this mask keeps the x half just stored.
				ctx.R2 = 0xFFFF;
				// AND R2, R2, R1
				ctx.R2 = ctx.R2 & ctx.R1;
				// ORR R2, R2, R0
				ctx.R2 = ctx.R2 | ctx.R0;
				// STR R2, [SP, #4]
				Memory.Write32(ctx.R13 + 4, ctx.R2);
				// LDR R1, [SP, #24]
				ctx.R1 = Loads.Word(ctx.R13 + 24, 1590189768);
				// MOV R3, #0
				ctx.R3 = 0;
				// LDRSH R0, [R1, R3]
				ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 3680885605);
				// CMP R0, #0
				{ uint cmp_lhs = ctx.R0; uint cmp_rhs = 0; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
				// Bounds test before GetTileMut: signed x must be 0..0x37 and y 0..0x1F. Any other
				// square skips straight to the advance step with no tile work.
				if (ctx.N != ctx.V) {
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					// ASR R1, R2, #16
					ctx.R1 = (uint)((int)ctx.R2 >> 16);
					// CMP R1, #0
					{ uint cmp_lhs = ctx.R1; uint cmp_rhs = 0; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
					if (ctx.N != ctx.V) {
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						// CMP R0, #0x37
						{ uint cmp_lhs = ctx.R0; uint cmp_rhs = 0x37; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
						if (!ctx.Z && ctx.N == ctx.V) {
							Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						} else {
							Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							// CMP R1, #0x1F
							{ uint cmp_lhs = ctx.R1; uint cmp_rhs = 0x1F; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.C = cmp_lhs >= cmp_rhs; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
							if (!ctx.Z && ctx.N == ctx.V) {
								Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							} else {
								Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
								Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								// GetTileMut receives x in R0 and the sign-extended y in R1. The
								// returned tile pointer is kept in R8 for the flag, ground-object
								// and occupant checks below.
								ctx.R14 = 0x807E059;
								Funcs.GetTileMut(ctx);
								if (IsUnwinding && !TryResumeAt(0x807E058)) { return; }
								Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
								// MOV R8, R0
								ctx.R8 = ctx.R0;
								// LDR R0, [SP, #24]
								ctx.R0 = Loads.Word(ctx.R13 + 24, 1585536641);
								// MOV R2, #0
								ctx.R2 = 0;
								// LDRSH R1, [R0, R2]
								ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3710704940);
								// CMP R1, #0
								{ uint cmp_lhs = ctx.R1; uint cmp_rhs = 0; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
								// A stricter range, x 1..0x36 and y 1..0x1E, guards the flag
								// rewrite so the 3x3 neighbourhood below stays inside the 0..0x37
								// by 0..0x1F grid. Edge squares still get the object and occupant
								// checks.
								if (ctx.Z || ctx.N != ctx.V) {
									Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								} else {
									Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
									// LDR R0, [SP, #4]
									ctx.R0 = Loads.Word(ctx.R13 + 4, 671098880);
									// ASR R0, R0, #16
									ctx.R0 = (uint)((int)ctx.R0 >> 16);
									// CMP R0, #0
									{ uint cmp_lhs = ctx.R0; uint cmp_rhs = 0; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
									if (ctx.Z || ctx.N != ctx.V) {
										Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
									} else {
										Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
										// CMP R1, #0x36
										{ uint cmp_lhs = ctx.R1; uint cmp_rhs = 0x36; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
										if (!ctx.Z && ctx.N == ctx.V) {
											Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
										} else {
											Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
											// CMP R0, #0x1E
											{ uint cmp_lhs = ctx.R0; uint cmp_rhs = 0x1E; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
											if (!ctx.Z && ctx.N == ctx.V) {
												Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
											} else {
												Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
												// MOV R3, R8
												ctx.R3 = ctx.R8;
												// LDRH R1, [R3, #0]
												ctx.R1 = Loads.Halfword(ctx.R3, 1074282504);
												// MOV R0, #3
												ctx.R0 = 3;
												// AND R0, R0, R1
												ctx.R0 = ctx.R0 & ctx.R1;
												// The rewrite needs both low flag bits clear and
												// then bit 0x10 clear; for example, 0x0008
												// qualifies, while 0x0002 or 0x0018 is left alone.
												ctx.Z = ctx.R0 == 0;
												if (!ctx.Z) {
													Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
												} else {
													Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
													// MOV R0, #0x10
													ctx.R0 = 0x10;
													// AND R0, R0, R1
													ctx.R0 = ctx.R0 & ctx.R1;
													ctx.Z = ctx.R0 == 0;
													if (!ctx.Z) {
														Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
													} else {
														Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, 0, 1);
														// New flags = (flags & 0xFFFC) | 1, so 0x0008
														// becomes 0x0009.
														ctx.R2 = 0xFFFC;
														// MOV R0, R2
														ctx.R0 = ctx.R2;
														// AND R0, R0, R1
														ctx.R0 = ctx.R0 & ctx.R1;
														// MOV R1, #1
														ctx.R1 = 1;
														// ORR R0, R0, R1
														ctx.R0 = ctx.R0 | ctx.R1;
														// STRH R0, [R3, #0]
														Memory.Write16(ctx.R3, (ushort)ctx.R0);
														// MOV R5, #1
														ctx.R5 = 1;
														// NEG R5, R5
														ctx.R5 = 0u - ctx.R5;
														// ADD R7, SP, #4
														ctx.R7 = ctx.R13 + 4;
														// R5 runs -1..1 as the y delta and the inner R4 runs
														// -1..1 as the x delta, giving nine sub_80498A8(x +
														// R4, y + R5) calls centred on the square. R7 points
														// at SP+4 so x is reread each time, and R6 carries
														// R5 + 1 across the inner loop.
														while (true) {
															Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
															if (Cycles >= NextEvent) { HandleEvents(ctx); }
															// MOV R4, #1
															ctx.R4 = 1;
															// NEG R4, R4
															ctx.R4 = 0u - ctx.R4;
															// ADD R6, R5, #1
															ctx.R6 = ctx.R5 + 1;
															while (true) {
																Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
																if (Cycles >= NextEvent) { HandleEvents(ctx); }
																// MOV R3, #0
																ctx.R3 = 0;
																// LDRSH R0, [R7, R3]
																ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 2567018753);
																// ADD R0, R0, R4
																ctx.R0 = ctx.R0 + ctx.R4;
																// LDR R1, [SP, #4]
																ctx.R1 = Loads.Word(ctx.R13 + 4, 424221001);
																// ASR R1, R1, #16
																ctx.R1 = (uint)((int)ctx.R1 >> 16);
																// ADD R1, R1, R5
																{ uint add_lhs = ctx.R1; uint add_rhs = ctx.R5; uint add_res = add_lhs + add_rhs; ctx.N = (int)add_res < 0; ctx.Z = add_res == 0; ctx.C = add_res < add_lhs; ctx.V = (int)((add_lhs ^ add_res) & (add_rhs ^ add_res)) < 0; ctx.R1 = add_res; }
																Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
																ctx.R14 = 0x807E0B1;
																Funcs.sub_80498A8(ctx);
																if (IsUnwinding && !TryResumeAt(0x807E0B0)) { return; }
																Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
																// ADD R4, #1
																ctx.R4 = ctx.R4 + 1;
																// CMP R4, #1
																{ uint cmp_lhs = ctx.R4; uint cmp_rhs = 1; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
																// Inner exit once R4 > 1. The compare is signed, so
																// the starting value -1 (0xFFFFFFFF) continues
																// rather than exiting.
																if (!ctx.Z && ctx.N == ctx.V) {
																	break;
																}
																Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
															}
															Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
															// MOV R5, R6
															ctx.R5 = ctx.R6;
															// CMP R5, #1
															{ uint cmp_lhs = ctx.R5; uint cmp_rhs = 1; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
															// Outer exit once R5 > 1, after the third row.
															if (!ctx.Z && ctx.N == ctx.V) {
																break;
															}
															Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
														}
														// R5 is reused as the "some tile changed" marker and
														// is tested after the walk.
														Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
														// MOV R5, #1
														ctx.R5 = 1;
													}
												}
											}
										}
									}
								}
								// Word at tile+0x14: if it is nonzero, is not the R10 entity, and
								// GetEntityType returns 3, RemoveGroundItem is called with the
								// address of the SP+4 coordinate word and 0.
								Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
								// MOV R0, R8
								ctx.R0 = ctx.R8;
								// LDR R4, [R0, #0x14]
								ctx.R4 = Loads.Word(ctx.R0 + 20, 3490369546);
								ctx.Z = ctx.R4 == 0;
								if (ctx.Z) {
									Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								} else {
									Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
									// CMP R4, R10
									ctx.Z = ctx.R4 - ctx.R10 == 0;
									if (ctx.Z) {
										Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
									} else {
										Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
										// ADD R0, R4, #0
										{ uint add_lhs = ctx.R4; uint add_rhs = 0; uint add_res = add_lhs + add_rhs; ctx.N = (int)add_res < 0; ctx.Z = add_res == 0; ctx.C = add_res < add_lhs; ctx.V = (int)((add_lhs ^ add_res) & (add_rhs ^ add_res)) < 0; ctx.R0 = add_res; }
										Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
										ctx.R14 = 0x807E0D1;
										Funcs.GetEntityType(ctx);
										if (IsUnwinding && !TryResumeAt(0x807E0D0)) { return; }
										Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
										// CMP R0, #3
										{ uint cmp_lhs = ctx.R0; uint cmp_rhs = 3; uint cmp_res = cmp_lhs - cmp_rhs; ctx.Z = cmp_res == 0; ctx.C = cmp_lhs >= cmp_rhs; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
										if (!ctx.Z) {
											Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
										} else {
											Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
											// ADD R0, SP, #4
											ctx.R0 = ctx.R13 + 4;
											// MOV R1, #0
											{ uint mov_res = 0; ctx.N = (int)mov_res < 0; ctx.Z = mov_res == 0; ctx.R1 = mov_res; }
											Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
											ctx.R14 = 0x807E0DD;
											Funcs.RemoveGroundItem(ctx);
											if (IsUnwinding && !TryResumeAt(0x807E0DC)) { return; }
										}
									}
								}
								// Word at tile+0x10: if it is nonzero, is not R10, and has entity
								// type 1, it is passed to sub_807E1A0.
								Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
								// MOV R1, R8
								ctx.R1 = ctx.R8;
								// LDR R4, [R1, #0x10]
								ctx.R4 = Loads.Word(ctx.R1 + 16, 3491155990);
								ctx.Z = ctx.R4 == 0;
								if (ctx.Z) {
									Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								} else {
									Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
									// CMP R4, R10
									ctx.Z = ctx.R4 - ctx.R10 == 0;
									if (ctx.Z) {
										Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
									} else {
										Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
										// ADD R0, R4, #0
										{ uint add_lhs = ctx.R4; uint add_rhs = 0; uint add_res = add_lhs + add_rhs; ctx.N = (int)add_res < 0; ctx.Z = add_res == 0; ctx.C = add_res < add_lhs; ctx.V = (int)((add_lhs ^ add_res) & (add_rhs ^ add_res)) < 0; ctx.R0 = add_res; }
										Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
										ctx.R14 = 0x807E0EF;
										Funcs.GetEntityType(ctx);
										if (IsUnwinding && !TryResumeAt(0x807E0EE)) { return; }
										Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
										// CMP R0, #1
										ctx.Z = ctx.R0 - 1 == 0;
										if (!ctx.Z) {
											Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
										} else {
											Cycles += 6 + CPUTiming.ROMFetch(1, 1, 4, 4, 3);
											// The outgoing fifth argument at SP+0 is the word at
											// 0x203B444 + R6*4 (read via SP+28). R0 = original R0,
											// R1 = occupant, and R2/R3 = the saved fifth and sixth
											// arguments from SP+16 and SP+20.
											ctx.R0 = 0x203B444;
											// LDR R2, [SP, #28]
											ctx.R2 = Loads.Word(ctx.R13 + 28, 1744857088);
											// ADD R0, R2, R0
											ctx.R0 = ctx.R2 + ctx.R0;
											// LDR R0, [R0, #0]
											ctx.R0 = Loads.Word(ctx.R0, 2550306818);
											// STR R0, [SP, #0]
											Memory.Write32(ctx.R13, ctx.R0);
											// LDR R0, [SP, #8]
											ctx.R0 = Loads.Word(ctx.R13 + 8, 2583992836);
											// ADD R1, R4, #0
											{ uint add_lhs = ctx.R4; uint add_rhs = 0; uint add_res = add_lhs + add_rhs; ctx.N = (int)add_res < 0; ctx.Z = add_res == 0; ctx.C = add_res < add_lhs; ctx.V = (int)((add_lhs ^ add_res) & (add_rhs ^ add_res)) < 0; ctx.R1 = add_res; }
											// LDR R2, [SP, #16]
											ctx.R2 = Loads.Word(ctx.R13 + 16, 4026593280);
											// LDR R3, [SP, #20]
											ctx.R3 = Loads.Word(ctx.R13 + 20, 4165793868);
											Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
											ctx.R14 = 0x807E109;
											Funcs.sub_807E1A0(ctx);
											if (IsUnwinding && !TryResumeAt(0x807E108)) { return; }
											Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
											Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
											ctx.R14 = 0x807E10D;
											// Checked after each hit: a nonzero low byte from
											// IsFloorOver stops the offset walk at once, and the
											// remaining offsets are never visited.
											Funcs.IsFloorOver(ctx);
											if (IsUnwinding && !TryResumeAt(0x807E10C)) { return; }
											Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
											// LSL R0, R0, #24
											ctx.R0 = ctx.R0 << 24;
											// CMP R0, #0
											{ uint cmp_lhs = ctx.R0; uint cmp_rhs = 0; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.C = cmp_lhs >= cmp_rhs; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
											if (!ctx.Z) {
												Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
												// Leaves the offset loop for C_AfterTiles, which
												// calls IsFloorOver again and so takes the early
												// exit.
												break;
											}
										}
									}
								}
							}
						}
					}
				}
				// Advance to the next 4-byte pair. R4 gets the new x as an unsigned halfword,
				// while a signed copy is tested against the 0x63 end marker.
				Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
				// MOV R3, #4
				ctx.R3 = 4;
				// ADD R9, R9, R3
				ctx.R9 = ctx.R9 + ctx.R3;
				// MOV R0, R9
				ctx.R0 = ctx.R9;
				// LDRH R4, [R0, #0]
				ctx.R4 = Loads.Halfword(ctx.R0, 1581276736);
				// MOV R1, #0
				ctx.R1 = 0;
				// LDRSH R0, [R0, R1]
				ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3489714176);
				// CMP R0, #0x63
				{ uint cmp_lhs = ctx.R0; uint cmp_rhs = 0x63; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.C = cmp_lhs >= cmp_rhs; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
				// End marker reached; the walk is complete.
				if (ctx.Z) {
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					break;
				}
				Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
		// Reached after the full walk, after an early stop, or directly for an empty list.
		C_AfterTiles: // boundary lift
			Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x807E129;
			// If the floor is over, everything else is skipped, including the grid refresh even
			// when R5 is 1.
			Funcs.IsFloorOver(ctx);
			if (IsUnwinding && !TryResumeAt(0x807E128)) { return; }
			Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// LSL R0, R0, #24
			ctx.R0 = ctx.R0 << 24;
			// CMP R0, #0
			{ uint cmp_lhs = ctx.R0; uint cmp_rhs = 0; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.C = cmp_lhs >= cmp_rhs; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
			if (!ctx.Z) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				// MOV R0, R10
				ctx.R0 = ctx.R10;
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x807E135;
				// The R10 entity, which the per-tile checks exclude, gets the same sub_807E1A0
				// call when its type is 1.
				Funcs.GetEntityType(ctx);
				if (IsUnwinding && !TryResumeAt(0x807E134)) { return; }
				Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				// CMP R0, #1
				ctx.Z = ctx.R0 - 1 == 0;
				if (!ctx.Z) {
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Cycles += 6 + CPUTiming.ROMFetch(1, 1, 4, 4, 3);
					ctx.R0 = 0x203B444;
					// LDR R2, [SP, #28]
					ctx.R2 = Loads.Word(ctx.R13 + 28, 1744857088);
					// ADD R0, R2, R0
					{ uint add_lhs = ctx.R2; uint add_rhs = ctx.R0; uint add_res = add_lhs + add_rhs; ctx.N = (int)add_res < 0; ctx.Z = add_res == 0; ctx.C = add_res < add_lhs; ctx.V = (int)((add_lhs ^ add_res) & (add_rhs ^ add_res)) < 0; ctx.R0 = add_res; }
					// LDR R0, [R0, #0]
					ctx.R0 = Loads.Word(ctx.R0, 2550306818);
					// STR R0, [SP, #0]
					Memory.Write32(ctx.R13, ctx.R0);
					// LDR R0, [SP, #8]
					ctx.R0 = Loads.Word(ctx.R13 + 8, 2583992836);
					// MOV R1, R10
					ctx.R1 = ctx.R10;
					// LDR R2, [SP, #16]
					ctx.R2 = Loads.Word(ctx.R13 + 16, 4026593280);
					// LDR R3, [SP, #20]
					ctx.R3 = Loads.Word(ctx.R13 + 20, 4163500073);
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x807E14F;
					Funcs.sub_807E1A0(ctx);
					if (IsUnwinding && !TryResumeAt(0x807E14E)) { return; }
				}
				// R5 nonzero means at least one tile's flags were rewritten.
				Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				// CMP R5, #0
				{ uint cmp_lhs = ctx.R5; uint cmp_rhs = 0; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.C = cmp_lhs >= cmp_rhs; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
				if (ctx.Z) {
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					// MOV R5, #0
					ctx.R5 = 0;
					// Whole-grid refresh: R5 is y 0..0x1F and R4 is x 0..0x37, so sub_8049BB0(x,
					// y) runs 32 × 56 = 1792 times.
					while (true) {
						Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						if (Cycles >= NextEvent) { HandleEvents(ctx); }
						// MOV R4, #0
						ctx.R4 = 0;
						// ADD R6, R5, #1
						ctx.R6 = ctx.R5 + 1;
						while (true) {
							Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
							if (Cycles >= NextEvent) { HandleEvents(ctx); }
							// MOV R0, R4
							ctx.R0 = ctx.R4;
							// ADD R1, R5, #0
							{ uint add_lhs = ctx.R5; uint add_rhs = 0; uint add_res = add_lhs + add_rhs; ctx.N = (int)add_res < 0; ctx.Z = add_res == 0; ctx.C = add_res < add_lhs; ctx.V = (int)((add_lhs ^ add_res) & (add_rhs ^ add_res)) < 0; ctx.R1 = add_res; }
							Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 0x807E161;
							Funcs.sub_8049BB0(ctx);
							if (IsUnwinding && !TryResumeAt(0x807E160)) { return; }
							Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							// ADD R4, #1
							ctx.R4 = ctx.R4 + 1;
							// CMP R4, #0x37
							{ uint cmp_lhs = ctx.R4; uint cmp_rhs = 0x37; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
							if (!ctx.Z && ctx.N == ctx.V) {
								break;
							}
							Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						// MOV R5, R6
						ctx.R5 = ctx.R6;
						// CMP R5, #0x1F
						{ uint cmp_lhs = ctx.R5; uint cmp_rhs = 0x1F; uint cmp_res = cmp_lhs - cmp_rhs; ctx.N = (int)cmp_res < 0; ctx.Z = cmp_res == 0; ctx.C = cmp_lhs >= cmp_rhs; ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0; }
						if (!ctx.Z && ctx.N == ctx.V) {
							break;
						}
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x807E171;
					// Minimap and trap visibility are updated once, after the grid pass finishes.
					Funcs.UpdateMinimap(ctx);
					if (IsUnwinding && !TryResumeAt(0x807E170)) { return; }
					Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x807E175;
					Funcs.UpdateTrapsVisibility(ctx);
					if (IsUnwinding && !TryResumeAt(0x807E174)) { return; }
				}
			}
		// Epilogue shared by all paths: frees the 32-byte frame, restores R8–R10 through R3–R5,
		// then R4–R7, and returns to the popped LR. A different target inside 0x807DF3A..0x807E19F
		// raises JumpError; any other mismatch goes to IndirectJump.
		C_Exit: // boundary lift
			Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
			// ADD SP, #32
			ctx.R13 = ctx.R13 + 32;
			// POP {R3, R4, R5}
			uint sp_2B0_134733996 = ctx.R13; uint addr_2B0_134733996 = sp_2B0_134733996; ctx.R3 = Memory.Read32(addr_2B0_134733996, 1184974497); ctx.R4 = Memory.Read32(addr_2B0_134733996 + 4, 1184974497); ctx.R5 = Memory.Read32(addr_2B0_134733996 + 8, 1184974497); Cycles -= CPUTiming.SequentialSaving(addr_2B0_134733996, 3); ctx.R13 = sp_2B0_134733996 + 12; ctx.R8 = ctx.R3; ctx.R9 = ctx.R4; ctx.R10 = ctx.R5;
			// POP {R4, R5, R6, R7}
			uint sp_2B0_134733676 = ctx.R13; uint addr_2B0_134733677 = sp_2B0_134733676; ctx.R4 = Memory.Read32(addr_2B0_134733677, 1191200512); ctx.R5 = Memory.Read32(addr_2B0_134733677 + 4, 1191200512); ctx.R6 = Memory.Read32(addr_2B0_134733677 + 8, 1191200512); ctx.R7 = Memory.Read32(addr_2B0_134733677 + 12, 1191200512); Cycles -= CPUTiming.SequentialSaving(addr_2B0_134733677, 4); ctx.R13 = sp_2B0_134733676 + 16;
			// POP {R0}; BX R0
			uint sp_2B0_134733556 = ctx.R13; uint addr_2B0_134733557 = sp_2B0_134733556; ctx.R0 = Memory.Read32(addr_2B0_134733557, 3751337880); ctx.R13 = sp_2B0_134733556 + 4; { uint tgt = ctx.R0; Cycles += CPUTiming.JumpCycles(tgt, (tgt & 1) != 0); if ((tgt & ~1u) != returnAddress) { if ((tgt & ~1u) is >= 0x807DF3A and <= 0x807E19F) throw JumpError("HandleExplosion", 0x807E182, tgt); IndirectJump(ctx, tgt); } }
		}
	}
}
