/*
 * Runs a pickup step on the shared emulated register context: R0 points to two signed halfwords
 * passed to GetTile, and the tile's word at offset 0x14 must be an object whose GetEntityType is
 * 3. GetItemInfo turns that object into a record kept in R5. The record is then converted to money
 * when GetItemCategory returns 6, merged into a matching slot by adding its offset-1 byte capped
 * at 0x63, placed when a slot with bit 0 clear exists, or left with only a message. The GetLeader
 * result stays in R7 for every message call, and all paths leave through L11.
 */
using System;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using AGBModern;
using static AGBModern.Memory;
using u32 = System.UInt32;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Has no C# return value and works only through ctx and emulated memory; ctx.R1
            /// matters only through its low byte, and R4–R10 are restored from the stack before
            /// leaving, so callers can rely on them being unchanged.
            /// </summary>
            public static void TryLeaderItemPickUp_Async(RecompContext ctx) {
		// The caller's return address with the Thumb bit cleared; the exit code compares the
		// popped return address against it to choose between a plain C# return and an indirect
		// jump.
		uint entry = ctx.R14 & ~1u;
		// Charges the prologue's fetch cost, then lets the scheduler run any due events before any
		// register or memory state is changed.
		Scheduler.Cycles += CPUTiming.ROMFetch(5, 3, 4, 0, 0);
		if (Scheduler.Cycles >= Scheduler.NextEvent) {
			Recomp.HandleEvents(ctx);
		}
		// Pushes R4–R7 and LR as five words below the stack pointer, lowest register at the lowest
		// address; the five sequential stores are then credited back through SequentialSaving.
		u32 temp_r13 = ctx.R13;
		u32 temp_r13_2 = temp_r13 - 0x14;
		Memory.Write32(temp_r13_2, ctx.R4);
		Memory.Write32(temp_r13_2 + 4, ctx.R5);
		Memory.Write32(temp_r13_2 + 8, ctx.R6);
		Memory.Write32(temp_r13_2 + 0xC, ctx.R7);
		Memory.Write32(temp_r13_2 + 0x10, ctx.R14);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2, 5);
		ctx.R13 = temp_r13 - 0x14;
		// R8–R10 are moved through R5–R7 and pushed as a second three-word block; the epilogue at
		// L11 undoes the two blocks in reverse order.
		ctx.R7 = ctx.R10;
		ctx.R6 = ctx.R9;
		ctx.R5 = ctx.R8;
		u32 temp_r13_3 = ctx.R13;
		u32 temp_r13_4 = temp_r13_3 - 0xC;
		Memory.Write32(temp_r13_4, ctx.R5);
		Memory.Write32(temp_r13_4 + 4, ctx.R6);
		Memory.Write32(temp_r13_4 + 8, ctx.R7);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_4, 3);
		ctx.R13 = temp_r13_3 - 0xC;
		// Reserves a 0xB8-byte (184) frame: sp+0x00 holds up to 20 slot indices, sp+0x54 up to 20
		// slot pointers, sp+0xA8 the byte argument, sp+0xAC a word read from the GetLeader result,
		// sp+0xB0 a copy of the record's offset-2 byte, and sp+0xB4 the best value found during
		// the slot searches.
		ctx.R13 -= 0xB8;
		// R10 keeps the incoming R0 pointer for the whole function, since R0 is overwritten by
		// every call; it is later passed to RemoveGroundItem.
		ctx.R10 = ctx.R0;
		// Shifting left then right by 24 keeps only the low byte, e.g. 0x12345601 becomes 0x01.
		// The result is saved at sp+0xA8; when it is zero, both L5 and the
		// ShouldMonsterRunAwayAndShowEffect branch exit without logging anything.
		ctx.R1 <<= 24;
		u32 r1_shifted = ctx.R1 >> 24;
		ctx.N = (int)(r1_shifted) < 0;
		ctx.Z = r1_shifted == 0;
		ctx.C = (ctx.R1 & 0x800000) != 0;
		ctx.R1 = r1_shifted;
		Memory.Write32(ctx.R13 + 0xA8, ctx.R1);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		// R14 gets the address after the call with the low bit set; if an unwind is in progress
		// afterwards, the same address with bit 0 cleared is offered to TryResumeAt, and the
		// method returns when it is not accepted. Every call below follows this pattern.
		ctx.R14 = 0x8045DCD;
		Funcs.GetLeader(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045DCC)) { return; }
		Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 4, 1, 3);
		// Adding zero is a flag-setting register move; R7 receives the GetLeader result and stays
		// there as the first argument to every message and placeholder call below.
		u32 lhs_1 = ctx.R0;
		uint rhs_1 = 0;
		u32 res_1 = lhs_1 + rhs_1;
		ctx.C = res_1 < lhs_1;
		ctx.V = (int)((lhs_1 ^ res_1) & (rhs_1 ^ res_1)) < 0;
		ctx.R7 = res_1;
		// The word at R7+0x70 is cached at sp+0xAC and used as a base address later: its byte at
		// +0x48 gates the slot logic, and base+0x60 serves as the lone slot when no 20-entry list
		// is built.
		ctx.R0 = Loads.Word(ctx.R7 + 0x70, 0x46514651);
		Memory.Write32(ctx.R13 + 0xAC, ctx.R0);
		ctx.R1 = ctx.R10;
		ctx.R2 = 0;
		// GetTile receives the signed halfword at R10+0 in R0 and the one at R10+2 in R1; the
		// immediate 2 is loaded into R3 only to index the second halfword.
		ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x5EC95EC9);
		uint r3_value = 2;
		ctx.N = (int)(r3_value) < 0;
		ctx.Z = r3_value == 0;
		ctx.R3 = r3_value;
		ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0xFBB6FBB6);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x8045DE1;
		Funcs.GetTile(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045DE0)) { return; }
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
		// The word at offset 0x14 of the tile returned by GetTile is the object considered; when
		// it is zero, control goes straight to L11 and nothing else happens.
		ctx.R4 = Loads.Word(ctx.R0 + 0x14, 0xD100D100);
		u32 lhs_3 = ctx.R4;
		uint rhs_3 = 0;
		u32 res_3 = lhs_3 - rhs_3;
		ctx.N = (int)(res_3) < 0;
		ctx.Z = res_3 == 0;
		ctx.C = lhs_3 >= rhs_3;
		ctx.V = (int)((lhs_3 ^ rhs_3) & (lhs_3 ^ res_3)) < 0;
		if (!ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L11;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		u32 lhs_4 = ctx.R4;
		uint rhs_4 = 0;
		u32 res_4 = lhs_4 + rhs_4;
		ctx.N = (int)(res_4) < 0;
		ctx.Z = res_4 == 0;
		ctx.C = res_4 < lhs_4;
		ctx.V = (int)((lhs_4 ^ res_4) & (rhs_4 ^ res_4)) < 0;
		// The object pointer, still in R4, is passed to GetEntityType; any result other than 3
		// leaves through L11.
		ctx.R0 = res_4;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x8045DEF;
		Funcs.GetEntityType(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045DEE)) { return; }
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		u32 lhs_5 = ctx.R0;
		uint rhs_5 = 3;
		u32 res_5 = lhs_5 - rhs_5;
		ctx.N = (int)(res_5) < 0;
		ctx.Z = res_5 == 0;
		ctx.C = lhs_5 >= rhs_5;
		ctx.V = (int)((lhs_5 ^ rhs_5) & (lhs_5 ^ res_5)) < 0;
		if (ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L11;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		u32 lhs_6 = ctx.R4;
		uint rhs_6 = 0;
		u32 res_6 = lhs_6 + rhs_6;
		ctx.N = (int)(res_6) < 0;
		ctx.Z = res_6 == 0;
		ctx.C = res_6 < lhs_6;
		ctx.V = (int)((lhs_6 ^ res_6) & (rhs_6 ^ res_6)) < 0;
		// GetItemInfo maps the object pointer to the record held in R5 for the rest of the
		// function; its first word, its flag byte at offset 0, and its bytes at offsets 1 and 2
		// are all read below.
		ctx.R0 = res_6;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x8045DFB;
		Funcs.GetItemInfo(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045DFA)) { return; }
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
		ctx.R5 = ctx.R0;
		// Reads the byte at offset 0x48 of the cached base; when it is zero, the slot logic is
		// skipped entirely and control goes to L5, which logs only if the byte argument is
		// nonzero.
		ctx.R0 = Loads.Word(ctx.R13 + 0xAC, 0x78007800);
		ctx.R0 += 0x48;
		ctx.R0 = Memory.Read8(ctx.R0, 0xD100D100);
		u32 flag_7 = ctx.R0;
		ctx.Z = flag_7 == 0;
		if (!ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L5;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
		u32 lhs_8 = ctx.R7;
		uint rhs_8 = 0;
		u32 res_8 = lhs_8 + rhs_8;
		ctx.C = res_8 < lhs_8;
		ctx.V = (int)((lhs_8 ^ res_8) & (rhs_8 ^ res_8)) < 0;
		// ShouldMonsterRunAwayAndShowEffect is called with the GetLeader result in R0 and 1 in R1;
		// only the low byte of its result is tested, by shifting it to the top of R0.
		ctx.R0 = res_8;
		uint imm_8 = 1;
		ctx.N = (int)(imm_8) < 0;
		ctx.Z = imm_8 == 0;
		ctx.R1 = imm_8;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x8045E11;
		Funcs.ShouldMonsterRunAwayAndShowEffect(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045E10)) { return; }
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R0 <<= 24;
		u32 lhs_9 = ctx.R0;
		uint rhs_9 = 0;
		u32 res_9 = lhs_9 - rhs_9;
		ctx.N = (int)(res_9) < 0;
		ctx.Z = res_9 == 0;
		ctx.C = lhs_9 >= rhs_9;
		ctx.V = (int)((lhs_9 ^ rhs_9) & (lhs_9 ^ res_9)) < 0;
		if (ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			// Nonzero result: when the byte argument at sp+0xA8 is zero it exits quietly;
			// otherwise it calls sub_8045BF8 with a fixed address and the record, substitutes
			// placeholders, and logs through L6 with the word stored at 0x80F8F88.
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
			ctx.R0 = Loads.Word(ctx.R13 + 0xA8, 0xD100D100);
			u32 lhs_10 = ctx.R0;
			uint rhs_10 = 0;
			u32 res_10 = lhs_10 - rhs_10;
			ctx.N = (int)(res_10) < 0;
			ctx.Z = res_10 == 0;
			ctx.C = lhs_10 >= rhs_10;
			ctx.V = (int)((lhs_10 ^ rhs_10) & (lhs_10 ^ res_10)) < 0;
			if (!ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L11;
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
			ctx.R0 = 0x202DE58;
			u32 lhs_11 = ctx.R5;
			uint rhs_11 = 0;
			u32 res_11 = lhs_11 + rhs_11;
			ctx.N = (int)(res_11) < 0;
			ctx.Z = res_11 == 0;
			ctx.C = res_11 < lhs_11;
			ctx.V = (int)((lhs_11 ^ res_11) & (rhs_11 ^ res_11)) < 0;
			ctx.R1 = res_11;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8045E27;
			Funcs.sub_8045BF8(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045E26)) { return; }
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
			ctx.R0 = 0x202DF98;
			u32 lhs_12 = ctx.R7;
			uint rhs_12 = 0;
			u32 res_12 = lhs_12 + rhs_12;
			ctx.C = res_12 < lhs_12;
			ctx.V = (int)((lhs_12 ^ res_12) & (rhs_12 ^ res_12)) < 0;
			ctx.R1 = res_12;
			uint imm_12 = 0;
			ctx.N = (int)(imm_12) < 0;
			ctx.Z = imm_12 == 0;
			ctx.R2 = imm_12;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8045E31;
			Funcs.SubstitutePlaceholderStringTags(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045E30)) { return; }
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
			ctx.R0 = 0x80F8F88;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L6;
		}
		// Reached when the run-away check returned zero in its low byte; GetItemCategory gets the
		// record's offset-2 byte.
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
		ctx.R0 = Memory.Read8(ctx.R5 + 0x2, 0xFEC5FEC5);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x8045E47;
		Funcs.GetItemCategory(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045E46)) { return; }
		Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
		// The category is narrowed to its low byte and compared with 6; only a match takes the
		// money path, in which the object is never placed into a slot.
		ctx.R0 <<= 24;
		ctx.R0 = ctx.R0 >> 24;
		u32 lhs_13 = ctx.R0;
		uint rhs_13 = 6;
		u32 res_13 = lhs_13 - rhs_13;
		ctx.Z = res_13 == 0;
		ctx.V = (int)((lhs_13 ^ rhs_13) & (lhs_13 ^ res_13)) < 0;
		if (!ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		else {
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			// 0xA6 shifted left once gives 0x14C, the argument to PlaySoundEffect; the slot paths
			// use 0xA5 << 1 = 0x14A instead.
			ctx.R0 = 0xA6;
			u32 res_14 = ctx.R0 << 1;
			ctx.N = (int)(res_14) < 0;
			ctx.Z = res_14 == 0;
			ctx.C = (ctx.R0 & 0x80000000) != 0;
			ctx.R0 = res_14;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8045E57;
			Funcs.PlaySoundEffect(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045E56)) { return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			u32 lhs_15 = ctx.R5;
			uint rhs_15 = 0;
			u32 res_15 = lhs_15 + rhs_15;
			ctx.N = (int)(res_15) < 0;
			ctx.Z = res_15 == 0;
			ctx.C = res_15 < lhs_15;
			ctx.V = (int)((lhs_15 ^ res_15) & (rhs_15 ^ res_15)) < 0;
			// GetMoneyValue's result stays in R0 and is handed unchanged to AddToTeamMoney, so
			// nothing that writes R0 may be placed between the two calls.
			ctx.R0 = res_15;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8045E5D;
			Funcs.GetMoneyValue(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045E5C)) { return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8045E61;
			Funcs.AddToTeamMoney(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045E60)) { return; }
			// After the money is added, sub_8045BF8 and RemoveGroundItem(R10, 1) run, then L1 logs
			// with the word at 0x80F8FFC before the tip display at L3.
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
			ctx.R0 = 0x202DE58;
			u32 lhs_16 = ctx.R5;
			uint rhs_16 = 0;
			u32 res_16 = lhs_16 + rhs_16;
			ctx.N = (int)(res_16) < 0;
			ctx.Z = res_16 == 0;
			ctx.C = res_16 < lhs_16;
			ctx.V = (int)((lhs_16 ^ res_16) & (rhs_16 ^ res_16)) < 0;
			ctx.R1 = res_16;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8045E69;
			Funcs.sub_8045BF8(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045E68)) { return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = ctx.R10;
			uint imm_17 = 1;
			ctx.N = (int)(imm_17) < 0;
			ctx.Z = imm_17 == 0;
			ctx.R1 = imm_17;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8045E71;
			Funcs.RemoveGroundItem(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045E70)) { return; }
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
			ctx.R0 = 0x80F8FFC;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L1;
		}
		// Reads a pointer from 0x203B418 and tests its byte at offset 0x65B; nonzero builds a
		// 20-entry slot list, while zero falls to the one-entry setup just before L0.
		Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
		ctx.R0 = 0x203B418;
		ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
		ctx.R1 = 0x65B;
		ctx.R0 += ctx.R1;
		ctx.R0 = Memory.Read8(ctx.R0, 0xD014D014);
		u32 flag_18 = ctx.R0;
		ctx.Z = flag_18 == 0;
		if (ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
			// Fills both tables in step: sp+0x54+4k receives base+4k and sp+0+4k receives k, where
			// base is the word read from 0x203B460. The loop exits once R4 is signed-greater than
			// 0x13, so k runs from 0 to 19 and R8 ends as 20, the slot count every later loop
			// uses.
			ctx.R4 = 0;
			ctx.R0 = 0x203B460;
			ctx.R2 = ctx.R13;
			ctx.R0 = Loads.Word(ctx.R0, 0xC101C101);
			ctx.R1 = ctx.R13 + 0x54;
			while (true) {
				// Each pass charges its cycles and services due events, so a long loop cannot run
				// past the scheduler's next event; the later loops do the same.
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 1, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				u32 store_addr = ctx.R1;
				Memory.Write32(store_addr, ctx.R0);
				ctx.R1 = store_addr + 4;
				u32 store_addr_2 = ctx.R2;
				Memory.Write32(store_addr_2, ctx.R4);
				ctx.R2 = store_addr_2 + 4;
				ctx.R0 += 4;
				ctx.R4 += 1;
				u32 lhs_19 = ctx.R4;
				uint rhs_19 = 0x13;
				u32 res_19 = lhs_19 - rhs_19;
				ctx.N = (int)(res_19) < 0;
				ctx.Z = res_19 == 0;
				ctx.V = (int)((lhs_19 ^ rhs_19) & (lhs_19 ^ res_19)) < 0;
				if (!ctx.Z && ctx.N == ctx.V) {
					break;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R2 = 0x14;
			ctx.R8 = ctx.R2;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L0;
		}
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 3, 0, 1);
		// Single-slot case: the only slot pointer is the cached base plus 0x60, its index entry is
		// -1 (0 - 1 = 0xFFFFFFFF), and R8 = 1. The negative index later sends this case to the
		// copy branch at L7 and to the 0x80F8FC4 message.
		ctx.R0 = Loads.Word(ctx.R13 + 0xAC, 0x90159015);
		ctx.R0 += 0x60;
		Memory.Write32(ctx.R13 + 0x54, ctx.R0);
		ctx.R0 = 0x1;
		ctx.R0 = 0 - ctx.R0;
		Memory.Write32(ctx.R13, ctx.R0);
		ctx.R3 = 0x1;
		ctx.R8 = ctx.R3;
	L0:
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
		// The record's offset-2 byte is saved at sp+0xB0 for the second search; values above 8
		// (the branch continues only for unsigned lower-or-same) skip merging and go straight to
		// the free-slot search at L4.
		ctx.R0 = Memory.Read8(ctx.R5 + 0x2, 0x70307030);
		ctx.R6 = ctx.R13 + 0xB0;
		Memory.Write8(ctx.R6, (byte)ctx.R0);
		u32 lhs_20 = ctx.R0;
		uint rhs_20 = 8;
		u32 res_20 = lhs_20 - rhs_20;
		ctx.Z = res_20 == 0;
		ctx.C = lhs_20 >= rhs_20;
		if (!ctx.C || ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L4;
		}
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
		// A set bit 1 (mask 0x2) in the record's first byte also skips merging and goes to L4.
		ctx.R1 = Memory.Read8(ctx.R5, 0x40084008);
		ctx.R0 = 0x2;
		ctx.R0 = ctx.R0 & ctx.R1;
		u32 flag_21 = ctx.R0;
		ctx.Z = flag_21 == 0;
		if (ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L4;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
		// R12 holds the chosen slot index and sp+0xB4 the largest offset-1 byte seen so far; both
		// start at -1, so any real byte value from 0 to 255 wins the first signed comparison.
		ctx.R1 = 0x1;
		ctx.R1 = 0 - ctx.R1;
		ctx.R12 = ctx.R1;
		ctx.R2 = ctx.R12;
		Memory.Write32(ctx.R13 + 0xB4, ctx.R2);
		ctx.R4 = 0;
		// R8 is 20 or 1 on the two paths that reach here, so this guard enters the loop.
		u32 lhs_22 = ctx.R4;
		uint rhs_22 = ctx.R8;
		u32 res_22 = lhs_22 - rhs_22;
		ctx.N = (int)(res_22) < 0;
		ctx.V = (int)((lhs_22 ^ rhs_22) & (lhs_22 ^ res_22)) < 0;
		if (ctx.N == ctx.V) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
			// A slot qualifies when its first byte has bit 0 set and bit 1 clear, its first word
			// masked with 0xFF0008 equals the record's first word under the same mask, and its
			// offset-1 byte is not 0x63. The qualifying slot with the largest offset-1 byte is
			// kept; ties keep the lower index, because only a strictly greater value replaces the
			// best.
			ctx.R3 = 0xFF0008;
			ctx.R9 = ctx.R3;
			ctx.R3 = ctx.R13 + 0x54;
			while (true) {
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				ctx.R2 = Loads.Word(ctx.R3, 0x20012001);
				ctx.R1 = Memory.Read8(ctx.R2, 0x40084008);
				ctx.R0 = 0x1;
				ctx.R0 = ctx.R0 & ctx.R1;
				u32 flag_23 = ctx.R0;
				ctx.Z = flag_23 == 0;
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					ctx.R0 = 0x2;
					ctx.R0 = ctx.R0 & ctx.R1;
					u32 flag_24 = ctx.R0;
					ctx.Z = flag_24 == 0;
					if (!ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
						ctx.R1 = Loads.Word(ctx.R5, 0x40314031);
						ctx.R6 = ctx.R9;
						ctx.R1 = ctx.R1 & ctx.R6;
						ctx.R0 = Loads.Word(ctx.R2, 0x42814281);
						ctx.R0 = ctx.R0 & ctx.R6;
						u32 res_25 = ctx.R1 - ctx.R0;
						ctx.Z = res_25 == 0;
						if (!ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
							ctx.R0 = Memory.Read8(ctx.R2 + 0x1, 0xD004D004);
							u32 res_26 = ctx.R0 - 0x63;
							ctx.Z = res_26 == 0;
							if (ctx.Z) {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							} else {
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
								ctx.R1 = Loads.Word(ctx.R13 + 0xB4, 0xDA01DA01);
								u32 lhs_27 = ctx.R1;
								u32 rhs_27 = ctx.R0;
								u32 res_27 = lhs_27 - rhs_27;
								ctx.N = (int)(res_27) < 0;
								ctx.V = (int)((lhs_27 ^ rhs_27) & (lhs_27 ^ res_27)) < 0;
								// Signed R1 < R0 (N differs from V after the subtraction) means
								// the stored best is smaller, so this slot becomes the new best: a
								// best of 12 and a slot byte of 30 give R12 = this index and
								// sp+0xB4 = 30.
								if (ctx.N == ctx.V) {
									Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								} else {
									Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
									Memory.Write32(ctx.R13 + 0xB4, ctx.R0);
									ctx.R12 = ctx.R4;
								}
							}
						}
					}
				}
				// Advances the pointer-table cursor and the index; the loop ends once R4 is no
				// longer signed-less than R8.
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R3 = ctx.R3 + 4;
				ctx.R4 = ctx.R4 + 1;
				u32 lhs_28 = ctx.R4;
				uint rhs_28 = ctx.R8;
				u32 res_28 = lhs_28 - rhs_28;
				ctx.N = (int)(res_28) < 0;
				ctx.V = (int)((lhs_28 ^ rhs_28) & (lhs_28 ^ res_28)) < 0;
				if (ctx.N == ctx.V) {
					break;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
		}
		// If the first search found nothing (R12 still -1), a second search runs with the same bit
		// 0, bit 1 and 0x63 tests. It matches the slot's offset-2 byte against the record's byte
		// saved at sp+0xB0 instead of the masked first words, and if it also finds nothing,
		// control goes to L4.
		Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
		ctx.R0 = 0x1;
		ctx.R0 = 0 - ctx.R0;
		u32 res_29 = ctx.R12 - ctx.R0;
		ctx.Z = res_29 == 0;
		if (!ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
			ctx.R2 = ctx.R12;
			Memory.Write32(ctx.R13 + 0xB4, ctx.R2);
			ctx.R4 = 0;
			u32 lhs_30 = ctx.R4;
			uint rhs_30 = ctx.R8;
			u32 res_30 = lhs_30 - rhs_30;
			ctx.N = (int)(res_30) < 0;
			ctx.V = (int)((lhs_30 ^ rhs_30) & (lhs_30 ^ res_30)) < 0;
			if (ctx.N == ctx.V) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
				ctx.R3 = ctx.R13 + 0xB0;
				ctx.R3 = Memory.Read8(ctx.R3, 0xAB15AB15);
				ctx.R9 = ctx.R3;
				ctx.R3 = ctx.R13 + 0x54;
				while (true) {
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
					if (Scheduler.Cycles >= Scheduler.NextEvent) {
						Recomp.HandleEvents(ctx);
					}
					ctx.R2 = Loads.Word(ctx.R3, 0x20012001);
					ctx.R1 = Memory.Read8(ctx.R2, 0x40084008);
					ctx.R0 = 0x1;
					ctx.R0 = ctx.R0 & ctx.R1;
					u32 flag_31 = ctx.R0;
					ctx.Z = flag_31 == 0;
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
						ctx.R0 = 0x2;
						ctx.R0 = ctx.R0 & ctx.R1;
						u32 flag_32 = ctx.R0;
						ctx.Z = flag_32 == 0;
						if (!ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
							ctx.R6 = Memory.Read8(ctx.R2 + 0x2, 0xD107D107);
							u32 res_33 = ctx.R9 - ctx.R6;
							ctx.Z = res_33 == 0;
							if (!ctx.Z) {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							} else {
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
								ctx.R0 = Memory.Read8(ctx.R2 + 0x1, 0xD004D004);
								u32 res_34 = ctx.R0 - 0x63;
								ctx.Z = res_34 == 0;
								if (ctx.Z) {
									Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								} else {
									Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
									ctx.R1 = Loads.Word(ctx.R13 + 0xB4, 0xDA01DA01);
									u32 lhs_35 = ctx.R1;
									u32 rhs_35 = ctx.R0;
									u32 res_35 = lhs_35 - rhs_35;
									ctx.N = (int)(res_35) < 0;
									ctx.V = (int)((lhs_35 ^ rhs_35) & (lhs_35 ^ res_35)) < 0;
									if (ctx.N == ctx.V) {
										Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
									} else {
										Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
										Memory.Write32(ctx.R13 + 0xB4, ctx.R0);
										ctx.R12 = ctx.R4;
									}
								}
							}
						}
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					ctx.R3 = ctx.R3 + 4;
					ctx.R4 = ctx.R4 + 1;
					u32 lhs_36 = ctx.R4;
					uint rhs_36 = ctx.R8;
					u32 res_36 = lhs_36 - rhs_36;
					ctx.N = (int)(res_36) < 0;
					ctx.V = (int)((lhs_36 ^ rhs_36) & (lhs_36 ^ res_36)) < 0;
					if (ctx.N == ctx.V) {
						break;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = 0x1;
			ctx.R0 = 0 - ctx.R0;
			u32 res_37 = ctx.R12 - ctx.R0;
			ctx.Z = res_37 == 0;
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L4;
			}
		}
		// Merges into the chosen slot: R4 becomes R12*4, R3 points at that slot's entry in the
		// pointer table, and R2 is the slot itself. The slot's offset-1 byte plus the record's
		// offset-1 byte is capped at 0x63, so 40 + 20 stores 60 while 60 + 50 = 110 stores 99.
		Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 1, 2, 1);
		ctx.R0 = ctx.R13 + 0x54;
		ctx.R2 = ctx.R12;
		ctx.R4 = ctx.R2 << 2;
		ctx.R3 = ctx.R0 + ctx.R4;
		ctx.R2 = Loads.Word(ctx.R3, 0x78687868);
		ctx.R1 = Memory.Read8(ctx.R2 + 0x1, 0x18091809);
		ctx.R0 = Memory.Read8(ctx.R5 + 0x1, 0x29622962);
		ctx.R1 = ctx.R1 + ctx.R0;
		u32 lhs_38 = ctx.R1;
		uint rhs_38 = 0x62;
		u32 res_38 = lhs_38 - rhs_38;
		ctx.N = (int)(res_38) < 0;
		ctx.Z = res_38 == 0;
		ctx.V = (int)((lhs_38 ^ rhs_38) & (lhs_38 ^ res_38)) < 0;
		if (ctx.Z || ctx.N != ctx.V) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			ctx.R1 = 0x63;
		}
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 0);
		// The result is stored as a single byte; the cap also keeps sums up to 510 from wrapping.
		Memory.Write8(ctx.R2 + 0x1, (byte)ctx.R1);
		// When bit 3 (mask 0x8) of the record's first byte is set, the same bit is ORed into the
		// slot's first byte, and the slot pointer is reloaded through R3.
		ctx.R1 = Memory.Read8(ctx.R5, 0x40084008);
		ctx.R0 = 0x8;
		ctx.R0 = ctx.R0 & ctx.R1;
		u32 flag_39 = ctx.R0;
		ctx.Z = flag_39 == 0;
		if (ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
			ctx.R0 = Loads.Word(ctx.R3, 0x22082208);
			ctx.R1 = Memory.Read8(ctx.R0, 0x43114311);
			ctx.R2 = 0x8;
			ctx.R1 = ctx.R1 | ctx.R2;
			Memory.Write8(ctx.R0, (byte)ctx.R1);
		}
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
		// After merging, sub_8045BF8 gets the fixed address 0x202DE58 and the record,
		// RemoveGroundItem gets the R10 pointer and 1, and PlaySoundEffect gets 0x14A.
		ctx.R0 = 0x202DE58;
		u32 lhs_40 = ctx.R5;
		uint rhs_40 = 0;
		u32 res_40 = lhs_40 + rhs_40;
		ctx.N = (int)(res_40) < 0;
		ctx.Z = res_40 == 0;
		ctx.C = res_40 < lhs_40;
		ctx.V = (int)((lhs_40 ^ res_40) & (rhs_40 ^ res_40)) < 0;
		ctx.R1 = res_40;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x8045FB5;
		Funcs.sub_8045BF8(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045FB4)) { return; }
		Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
		ctx.R0 = ctx.R10;
		uint imm_41 = 1;
		ctx.N = (int)(imm_41) < 0;
		ctx.Z = imm_41 == 0;
		ctx.R1 = imm_41;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x8045FBD;
		Funcs.RemoveGroundItem(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045FBC)) { return; }
		Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
		ctx.R0 = 0xA5;
		u32 res_42 = ctx.R0 << 1;
		ctx.N = (int)(res_42) < 0;
		ctx.Z = res_42 == 0;
		ctx.C = (ctx.R0 & 0x80000000) != 0;
		ctx.R0 = res_42;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x8045FC5;
		Funcs.PlaySoundEffect(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045FC4)) { return; }
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
		// Relies on R4 still holding R12*4 from the merge step across the three calls, so this
		// reads the chosen slot's index entry. A non-negative index (20-slot list) logs via L2
		// with the word at 0x80F8FF8; -1 (single slot) logs via L1 with the word at 0x80F8FC4.
		ctx.R3 = ctx.R13;
		ctx.R0 = ctx.R3 + ctx.R4;
		ctx.R0 = Loads.Word(ctx.R0, 0xDA0CDA0C);
		u32 lhs_43 = ctx.R0;
		uint rhs_43 = 0;
		u32 res_43 = lhs_43 - rhs_43;
		ctx.N = (int)(res_43) < 0;
		ctx.V = (int)((lhs_43 ^ rhs_43) & (lhs_43 ^ res_43)) < 0;
		if (ctx.N == ctx.V) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L2;
		}
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
		ctx.R0 = 0x80F8FC4;
	// L1 and L2 end the same way: R1 is the word read at R0, R0 is the GetLeader result, and both
	// continue to L3, which calls DisplayItemTip with the record's offset-2 byte before leaving.
	L1:
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
		ctx.R1 = Loads.Word(ctx.R0, 0xF00CF00C);
		u32 lhs_44 = ctx.R7;
		uint rhs_44 = 0;
		u32 res_44 = lhs_44 + rhs_44;
		ctx.N = (int)(res_44) < 0;
		ctx.Z = res_44 == 0;
		ctx.C = res_44 < lhs_44;
		ctx.V = (int)((lhs_44 ^ res_44) & (rhs_44 ^ res_44)) < 0;
		ctx.R0 = res_44;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x8045FD9;
		Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045FD8)) { return; }
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		goto L3;
	L2:
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
		ctx.R0 = 0x80F8FF8;
		ctx.R1 = Loads.Word(ctx.R0, 0xF00CF00C);
		u32 lhs_45 = ctx.R7;
		uint rhs_45 = 0;
		u32 res_45 = lhs_45 + rhs_45;
		ctx.N = (int)(res_45) < 0;
		ctx.Z = res_45 == 0;
		ctx.C = res_45 < lhs_45;
		ctx.V = (int)((lhs_45 ^ res_45) & (rhs_45 ^ res_45)) < 0;
		ctx.R0 = res_45;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x8045FF3;
		Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045FF2)) { return; }
	L3:
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
		ctx.R0 = Memory.Read8(ctx.R5 + 0x2, 0xFF64FF64);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x8045FF9;
		Funcs.DisplayItemTip(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045FF8)) { return; }
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		goto L11;
	// Free-slot search: R4 ends at the first index whose slot has bit 0 of its first byte clear,
	// or at R8 when every slot has it set. With 20 slots where slots 0 to 4 are in use, R4 ends at
	// 5; with the single slot in use, R4 ends at 1 = R8.
	L4:
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R4 = 0;
		u32 lhs_46 = ctx.R4;
		uint rhs_46 = ctx.R8;
		u32 res_46 = lhs_46 - rhs_46;
		ctx.N = (int)(res_46) < 0;
		ctx.V = (int)((lhs_46 ^ rhs_46) & (lhs_46 ^ res_46)) < 0;
		if (ctx.N == ctx.V) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
			ctx.R0 = Loads.Word(ctx.R13 + 0x54, 0x20012001);
			ctx.R1 = Memory.Read8(ctx.R0, 0x40084008);
			ctx.R0 = 0x1;
			ctx.R0 = ctx.R0 & ctx.R1;
			u32 flag_47 = ctx.R0;
			ctx.Z = flag_47 == 0;
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				ctx.R3 = 0x1;
				ctx.R2 = ctx.R13 + 0x54;
				while (true) {
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					if (Scheduler.Cycles >= Scheduler.NextEvent) {
						Recomp.HandleEvents(ctx);
					}
					ctx.R2 += 4;
					ctx.R4 += 1;
					u32 lhs_48 = ctx.R4;
					uint rhs_48 = ctx.R8;
					u32 res_48 = lhs_48 - rhs_48;
					ctx.N = (int)(res_48) < 0;
					ctx.V = (int)((lhs_48 ^ rhs_48) & (lhs_48 ^ res_48)) < 0;
					if (ctx.N == ctx.V) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						break;
					}
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
					ctx.R0 = Loads.Word(ctx.R2, 0x1C181C18);
					ctx.R1 = Memory.Read8(ctx.R0, 0x40084008);
					ctx.R0 = ctx.R3;
					ctx.R0 = ctx.R0 & ctx.R1;
					u32 flag_49 = ctx.R0;
					ctx.Z = flag_49 == 0;
					if (ctx.Z) {
						break;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			}
		}
		// R4 equal to R8 means no free slot and falls into L5; any other value goes to L7 with R4
		// as the free index.
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		u32 lhs_50 = ctx.R4;
		uint rhs_50 = ctx.R8;
		u32 res_50 = lhs_50 - rhs_50;
		ctx.Z = res_50 == 0;
		ctx.V = (int)((lhs_50 ^ rhs_50) & (lhs_50 ^ res_50)) < 0;
		if (!ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L7;
		}
	// Also reached directly when the cached base's offset-0x48 byte is zero. A zero byte argument
	// exits here; otherwise it calls sub_8045BF8, substitutes placeholders for the GetLeader
	// result, and logs through L6 with the word at 0x80F8F54.
	L5:
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
		ctx.R6 = Loads.Word(ctx.R13 + 0xA8, 0xD055D055);
		u32 lhs_51 = ctx.R6;
		uint rhs_51 = 0;
		u32 res_51 = lhs_51 - rhs_51;
		ctx.N = (int)(res_51) < 0;
		ctx.Z = res_51 == 0;
		ctx.C = lhs_51 >= rhs_51;
		ctx.V = (int)((lhs_51 ^ rhs_51) & (lhs_51 ^ res_51)) < 0;
		if (ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L11;
		}
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
		ctx.R0 = 0x202DE58;
		u32 lhs_52 = ctx.R5;
		uint rhs_52 = 0;
		u32 res_52 = lhs_52 + rhs_52;
		ctx.N = (int)(res_52) < 0;
		ctx.Z = res_52 == 0;
		ctx.C = res_52 < lhs_52;
		ctx.V = (int)((lhs_52 ^ res_52) & (rhs_52 ^ res_52)) < 0;
		ctx.R1 = res_52;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x804603D;
		Funcs.sub_8045BF8(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804603C)) { return; }
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
		ctx.R0 = 0x202DF98;
		u32 lhs_53 = ctx.R7;
		uint rhs_53 = 0;
		u32 res_53 = lhs_53 + rhs_53;
		ctx.C = res_53 < lhs_53;
		ctx.V = (int)((lhs_53 ^ res_53) & (rhs_53 ^ res_53)) < 0;
		ctx.R1 = res_53;
		uint r2_value = 0;
		ctx.N = (int)(r2_value) < 0;
		ctx.Z = r2_value == 0;
		ctx.R2 = r2_value;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x8046047;
		Funcs.SubstitutePlaceholderStringTags(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8046046)) { return; }
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
		ctx.R0 = 0x80F8F54;
	// L6 logs with the word read at R0 and the GetLeader result, then leaves through L11 without a
	// tip display.
	L6:
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
		ctx.R1 = Loads.Word(ctx.R0, 0xF00CF00C);
		u32 lhs_54 = ctx.R7;
		uint rhs_54 = 0;
		u32 res_54 = lhs_54 + rhs_54;
		ctx.N = (int)(res_54) < 0;
		ctx.Z = res_54 == 0;
		ctx.C = res_54 < lhs_54;
		ctx.V = (int)((lhs_54 ^ res_54) & (rhs_54 ^ res_54)) < 0;
		ctx.R0 = res_54;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x8046051;
		Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8046050)) { return; }
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		goto L11;
	// Plays 0x14A, then reads the index entry for free slot R4. A negative entry (single-slot
	// case) copies the record's first word into the cached base at offset 0x60, which is that lone
	// slot, then removes the ground object and logs through L8 with the word at 0x80F8FC4.
	L7:
		Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
		ctx.R0 = 0xA5;
		u32 res_55 = ctx.R0 << 1;
		ctx.N = (int)(res_55) < 0;
		ctx.Z = res_55 == 0;
		ctx.C = (ctx.R0 & 0x80000000) != 0;
		ctx.R0 = res_55;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x8046069;
		Funcs.PlaySoundEffect(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8046068)) { return; }
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
		ctx.R0 = ctx.R4 << 2;
		ctx.R0 += ctx.R13;
		ctx.R0 = Loads.Word(ctx.R0, 0xDA10DA10);
		u32 lhs_56 = ctx.R0;
		uint rhs_56 = 0;
		u32 res_56 = lhs_56 - rhs_56;
		ctx.N = (int)(res_56) < 0;
		ctx.V = (int)((lhs_56 ^ rhs_56) & (lhs_56 ^ res_56)) < 0;
		if (ctx.N == ctx.V) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} else {
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 3, 1);
			ctx.R0 = Loads.Word(ctx.R5, 0x66086608);
			ctx.R1 = Loads.Word(ctx.R13 + 0xAC, 0x48044804);
			Memory.Write32(ctx.R1 + 0x60, ctx.R0);
			ctx.R0 = 0x202DE58;
			u32 lhs_57 = ctx.R5;
			uint rhs_57 = 0;
			u32 res_57 = lhs_57 + rhs_57;
			ctx.N = (int)(res_57) < 0;
			ctx.Z = res_57 == 0;
			ctx.C = res_57 < lhs_57;
			ctx.V = (int)((lhs_57 ^ res_57) & (rhs_57 ^ res_57)) < 0;
			ctx.R1 = res_57;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8046081;
			Funcs.sub_8045BF8(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8046080)) { return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = ctx.R10;
			uint imm_58 = 1;
			ctx.N = (int)(imm_58) < 0;
			ctx.Z = imm_58 == 0;
			ctx.R1 = imm_58;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8046089;
			Funcs.RemoveGroundItem(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8046088)) { return; }
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
			ctx.R0 = 0x80F8FC4;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L8;
		}
		// With a non-negative index, the record goes to AddItemToInventory; a nonzero low byte in
		// its result leads to substituting placeholders and logging with the word at 0x80F8FAC,
		// while zero goes to L9.
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		u32 lhs_59 = ctx.R5;
		uint rhs_59 = 0;
		u32 res_59 = lhs_59 + rhs_59;
		ctx.N = (int)(res_59) < 0;
		ctx.Z = res_59 == 0;
		ctx.C = res_59 < lhs_59;
		ctx.V = (int)((lhs_59 ^ res_59) & (rhs_59 ^ res_59)) < 0;
		ctx.R0 = res_59;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x804609B;
		Funcs.AddItemToInventory(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804609A)) { return; }
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R0 <<= 24;
		u32 flag_60 = ctx.R0;
		ctx.Z = flag_60 == 0;
		if (ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L9;
		}
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
		ctx.R0 = 0x202DF98;
		u32 lhs_61 = ctx.R7;
		uint rhs_61 = 0;
		u32 res_61 = lhs_61 + rhs_61;
		ctx.C = res_61 < lhs_61;
		ctx.V = (int)((lhs_61 ^ res_61) & (rhs_61 ^ res_61)) < 0;
		ctx.R1 = res_61;
		uint imm_61 = 0;
		ctx.N = (int)(imm_61) < 0;
		ctx.Z = imm_61 == 0;
		ctx.R2 = imm_61;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x80460AB;
		Funcs.SubstitutePlaceholderStringTags(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80460AA)) { return; }
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
		ctx.R0 = 0x80F8FAC;
	L8:
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
		ctx.R1 = Loads.Word(ctx.R0, 0xF00CF00C);
		u32 lhs_62 = ctx.R7;
		uint rhs_62 = 0;
		u32 res_62 = lhs_62 + rhs_62;
		ctx.N = (int)(res_62) < 0;
		ctx.Z = res_62 == 0;
		ctx.C = res_62 < lhs_62;
		ctx.V = (int)((lhs_62 ^ res_62) & (rhs_62 ^ res_62)) < 0;
		ctx.R0 = res_62;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x80460B5;
		Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80460B4)) { return; }
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		goto L10;
	// After a zero result from AddItemToInventory, sub_8045BF8 and RemoveGroundItem(R10, 1) still
	// run, then it logs with the word at 0x80F8FF8.
	L9:
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
		ctx.R0 = 0x202DE58;
		u32 lhs_63 = ctx.R5;
		uint rhs_63 = 0;
		u32 res_63 = lhs_63 + rhs_63;
		ctx.N = (int)(res_63) < 0;
		ctx.Z = res_63 == 0;
		ctx.C = res_63 < lhs_63;
		ctx.V = (int)((lhs_63 ^ res_63) & (rhs_63 ^ res_63)) < 0;
		ctx.R1 = res_63;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x80460C9;
		Funcs.sub_8045BF8(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80460C8)) { return; }
		Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
		ctx.R0 = ctx.R10;
		uint imm_64 = 1;
		ctx.N = (int)(imm_64) < 0;
		ctx.Z = imm_64 == 0;
		ctx.R1 = imm_64;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x80460D1;
		Funcs.RemoveGroundItem(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80460D0)) { return; }
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
		ctx.R0 = 0x80F8FF8;
		ctx.R1 = Loads.Word(ctx.R0, 0xF00CF00C);
		u32 lhs_65 = ctx.R7;
		uint rhs_65 = 0;
		u32 res_65 = lhs_65 + rhs_65;
		ctx.N = (int)(res_65) < 0;
		ctx.Z = res_65 == 0;
		ctx.C = res_65 < lhs_65;
		ctx.V = (int)((lhs_65 ^ res_65) & (rhs_65 ^ res_65)) < 0;
		ctx.R0 = res_65;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x80460DB;
		Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80460DA)) { return; }
	// Shared by L8 and L9: DisplayItemTip receives the record's offset-2 byte.
	L10:
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
		ctx.R0 = Memory.Read8(ctx.R5 + 0x2, 0xFEF0FEF0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x80460E1;
		Funcs.DisplayItemTip(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80460E0)) { return; }
	// The single exit: it frees the 0xB8-byte frame, pops the three saved words back into R8–R10
	// through R3–R5, pops R4–R7, then pops the saved LR into R0.
	L11:
		Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
		ctx.R13 = ctx.R13 + 0xB8;
		u32 temp_r13_5 = ctx.R13;
		u32 temp_r13_6 = temp_r13_5;
		ctx.R3 = Memory.Read32(temp_r13_6, 0x46A146A1);
		ctx.R4 = Memory.Read32(temp_r13_6 + 0x4, 0x46A146A1);
		ctx.R5 = Memory.Read32(temp_r13_6 + 0x8, 0x46A146A1);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_6, 3);
		ctx.R13 = temp_r13_5 + 0xC;
		ctx.R8 = ctx.R3;
		ctx.R9 = ctx.R4;
		ctx.R10 = ctx.R5;
		u32 temp_r13_7 = ctx.R13;
		u32 temp_r13_8 = temp_r13_7;
		ctx.R4 = Memory.Read32(temp_r13_8, 0x47004700);
		ctx.R5 = Memory.Read32(temp_r13_8 + 0x4, 0x47004700);
		ctx.R6 = Memory.Read32(temp_r13_8 + 0x8, 0x47004700);
		ctx.R7 = Memory.Read32(temp_r13_8 + 0xC, 0x47004700);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_8, 4);
		ctx.R13 = temp_r13_7 + 0x10;
		u32 temp_r13_9 = ctx.R13;
		u32 temp_r13_10 = temp_r13_9;
		ctx.R0 = Memory.Read32(temp_r13_10, 0xDE58DE58);
		ctx.R13 = temp_r13_9 + 0x4;
		// If the popped address with bit 0 cleared equals the entry link value, the method simply
		// returns to its C# caller. A different target inside 0x8045DB6 to 0x80460F7 raises
		// JumpError (unsigned subtraction makes lower addresses wrap and fail the test), and any
		// other target is handed to IndirectJump.
		uint return_target = ctx.R0;
		Scheduler.Cycles += CPUTiming.JumpCycles(return_target, (return_target & 1) != 0);
		if ((return_target & ~1u) != entry) {
			if ((return_target & ~1u) - 0x8045DB6 < 0x342) {
				throw Recomp.JumpError("TryLeaderItemPickUp_Async", 0x80460EE, return_target);
			}
			Recomp.IndirectJump(ctx, return_target);
		}
            }
        }
    }
}
