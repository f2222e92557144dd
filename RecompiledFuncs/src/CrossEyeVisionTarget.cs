/*
 * Both methods apply a status state to a target entity and report it with dungeon messages,
 * working on a shared register-and-flag context the way ARM Thumb code would. Each takes an entity
 * in R0 and a target in R1 and saves its callee-saved registers on the emulated stack. It skips to
 * the epilogue unless EntityIsValid reports the target valid. It then reads a state byte at offset
 * 232 of the structure whose address is stored at target offset 112. If that byte already holds
 * the wanted value, only a message is shown; otherwise the byte is set, a turn count goes into
 * offset 233, and view refreshes follow.
 */
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		/// <summary>
		/// Sets the state byte to 2 and shows a message, unless the target is invalid or
		/// SafeguardIsActive reports nonzero for it. If either holds, nothing is written and
		/// UpdateStatusIconFlags is not called.
		/// </summary>
		public static void CrossEyeVisionTarget(RecompContext ctx) {
    // Bit 0 of LR is cleared so this matches the popped return word, which is compared with its
    // bit 0 cleared as well.
    uint returnAddress = ctx.R14 & ~1u;
    Cycles += ROMFetch(4, 1, 1, 0, 0);
    // Pending scheduler events run once at entry, after the entry fetch cost is added.
    if (Cycles >= NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    // Pushes R4–R7 and LR as five words at SP-20, with R4 at the lowest address. SP is lowered
    // only after the writes, which matches the pop layout in the epilogue.
    uint fp_1 = ctx.R13;
    uint fp_2 = fp_1 - 20u;
    Write32(fp_2 + 0, ctx.R4);
    Write32(fp_2 + 4, ctx.R5);
    Write32(fp_2 + 8, ctx.R6);
    Write32(fp_2 + 12, ctx.R7);
    Write32(fp_2 + 16, ctx.R14);
    Cycles -= SequentialSaving(fp_2, 5);
    ctx.R13 = fp_1 - 20u;
    // R4–R7 are restored before return, so the caller's entity (R5) and the target (R4) survive
    // the calls below.
    ctx.R5 = ctx.R0;
    ctx.R4 = ctx.R1;
    uint r4 = ctx.R4;
    uint fp_4 = 0u;
    uint fp_5 = r4 + fp_4;
    // Adding zero acts as a flag-setting move: C and V always end false, while N and Z follow the
    // value.
    ctx.N = (int)fp_5 < 0;
    ctx.Z = fp_5 == 0u;
    ctx.C = fp_5 < r4;
    ctx.V = (int)((r4 ^ fp_5) & (fp_4 ^ fp_5)) < 0;
    ctx.R0 = fp_5;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    // LR gets the next instruction's address with bit 0 set for Thumb. The resume check uses the
    // same address with bit 0 cleared.
    ctx.R14 = 0x80791e5u;
    Funcs.EntityIsValid(ctx);
    // While an unwind is in progress, the method returns at once without restoring registers
    // unless the runtime can resume at this call site.
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80791e4u)) return;
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    // Only the low byte of the result is tested. A result of 0x100 shifts to 0 and counts as
    // false, while 0x01 becomes 0x01000000 and counts as true.
    ctx.R0 = ctx.R0 << 24;
    uint r0 = ctx.R0;
    uint fp_0 = 0u;
    uint fp_1_1 = r0 - fp_0;
    ctx.N = (int)fp_1_1 < 0;
    ctx.Z = fp_1_1 == 0u;
    ctx.C = r0 >= fp_0;
    ctx.V = (int)((r0 ^ fp_0) & (r0 ^ fp_1_1)) < 0;
    // Z set means the target is invalid, so only the epilogue runs.
    if (ctx.Z) {
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	} else {
		Cycles += ROMFetch(5, 0, 0, 0, 0);
		ctx.R0 = ctx.R5;
		uint r4_1 = ctx.R4;
		uint fp_2_1 = 0u;
		uint fp_0_1 = r4_1 + fp_2_1;
		ctx.C = fp_0_1 < r4_1;
		ctx.V = (int)((r4_1 ^ fp_0_1) & (fp_2_1 ^ fp_0_1)) < 0;
		ctx.R1 = fp_0_1;
		uint fp_3 = 1u;
		ctx.N = (int)fp_3 < 0;
		ctx.Z = fp_3 == 0u;
		// SafeguardIsActive receives the first entity in R0, the target in R1 and 1 in R2.
		ctx.R2 = fp_3;
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x80791f5u;
		Funcs.SafeguardIsActive(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80791f4u)) return;
		Cycles += ROMFetch(3, 0, 0, 0, 0);
		ctx.R0 = ctx.R0 << 24;
		uint safeguard = ctx.R0;
		uint fp_4_1 = 0u;
		uint fp_5_1 = safeguard - fp_4_1;
		ctx.N = (int)fp_5_1 < 0;
		ctx.Z = fp_5_1 == 0u;
		ctx.C = safeguard >= fp_4_1;
		ctx.V = (int)((safeguard ^ fp_4_1) & (safeguard ^ fp_5_1)) < 0;
		// A nonzero low byte skips every remaining step, including the status icon update.
		if (!ctx.Z) {
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		} else {
			Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
			// R7 holds the word read from target offset 112 and serves as the base for the state
			// bytes at offsets 232 and 233. R7 is callee-saved, so it stays valid across the calls
			// that follow.
			ctx.R7 = Word(ctx.R4 + 112u, 471931937u);
			ctx.R0 = 33742744u;
			uint r4_2 = ctx.R4;
			uint fp_6 = 0u;
			uint fp_7 = r4_2 + fp_6;
			ctx.C = fp_7 < r4_2;
			ctx.V = (int)((r4_2 ^ fp_7) & (fp_6 ^ fp_7)) < 0;
			ctx.R1 = fp_7;
			uint fp_8 = 0u;
			ctx.N = (int)fp_8 < 0;
			ctx.Z = fp_8 == 0u;
			ctx.R2 = fp_8;
			Cycles += 0 + ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8079207u;
			Funcs.SubstitutePlaceholderStringTags(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079206u)) return;
			Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
			ctx.R6 = ctx.R7;
			ctx.R6 = ctx.R6 + 232u;
			// R6 keeps the address of the state byte for the write in the other branch.
			ctx.R0 = Read8(ctx.R6, 3491876897u);
			uint fp_9 = ctx.R0 - 2u;
			ctx.Z = fp_9 == 0u;
			// A state of 2 means it is already applied, so only one message is shown and nothing
			// is written.
			if (ctx.Z) {
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
				ctx.R0 = 135247964u;
				// R2 is the message argument read from a fixed address, with R0 set to the first
				// entity and R1 to the target.
				ctx.R2 = Word(ctx.R0, 471931937u);
				ctx.R0 = ctx.R5;
				uint r4_6 = ctx.R4;
				uint fp_21 = 0u;
				uint fp_22 = r4_6 + fp_21;
				ctx.N = (int)fp_22 < 0;
				ctx.Z = fp_22 == 0u;
				ctx.C = fp_22 < r4_6;
				ctx.V = (int)((r4_6 ^ fp_22) & (fp_21 ^ fp_22)) < 0;
				ctx.R1 = fp_22;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8079261u;
				Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079260u)) return;
			} else {
				Cycles += ROMFetch(3, 0, 0, 0, 0);
				uint r4_3 = ctx.R4;
				uint fp_10 = 0u;
				uint fp_11 = r4_3 + fp_10;
				ctx.N = (int)fp_11 < 0;
				ctx.Z = fp_11 == 0u;
				ctx.C = fp_11 < r4_3;
				ctx.V = (int)((r4_3 ^ fp_11) & (fp_10 ^ fp_11)) < 0;
				ctx.R0 = fp_11;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8079217u;
				Funcs.sub_8041E1C(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079216u)) return;
				Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
				ctx.R0 = 135247924u;
				ctx.R2 = Word(ctx.R0, 471931937u);
				ctx.R0 = ctx.R5;
				uint r4_4 = ctx.R4;
				uint fp_12 = 0u;
				uint fp_13 = r4_4 + fp_12;
				ctx.N = (int)fp_13 < 0;
				ctx.Z = fp_13 == 0u;
				ctx.C = fp_13 < r4_4;
				ctx.V = (int)((r4_4 ^ fp_13) & (fp_12 ^ fp_13)) < 0;
				ctx.R1 = fp_13;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8079223u;
				Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079222u)) return;
				Cycles += 1 + ROMFetch(5, 2, 1, 1, 0);
				// Writing 2 makes a later call on the same target take the message-only branch.
				ctx.R0 = 2u;
				Write8(ctx.R6, (byte)ctx.R0);
				ctx.R1 = 135221004u;
				uint r4_5 = ctx.R4;
				uint fp_14 = 0u;
				uint fp_15 = r4_5 + fp_14;
				ctx.C = fp_15 < r4_5;
				ctx.V = (int)((r4_5 ^ fp_15) & (fp_14 ^ fp_15)) < 0;
				ctx.R0 = fp_15;
				// CalculateStatusTurns gets the target, a constant address and 1.
				uint fp_16 = 1u;
				ctx.N = (int)fp_16 < 0;
				ctx.Z = fp_16 == 0u;
				ctx.R2 = fp_16;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8079231u;
				Funcs.CalculateStatusTurns(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079230u)) return;
				Cycles += ROMFetch(5, 1, 1, 0, 0);
				// Its result plus one is stored as a byte, so a result of 255 is stored as 0.
				ctx.R0 = ctx.R0 + 1u;
				ctx.R1 = ctx.R7;
				uint r1 = ctx.R1;
				uint fp_17 = r1;
				uint fp_18 = 233u;
				uint fp_19 = fp_17 + fp_18;
				ctx.C = fp_19 < fp_17;
				ctx.V = (int)((fp_17 ^ fp_19) & (fp_18 ^ fp_19)) < 0;
				ctx.R1 = fp_19;
				Write8(ctx.R1, (byte)ctx.R0);
				uint fp_20 = 1u;
				ctx.N = (int)fp_20 < 0;
				ctx.Z = fp_20 == 0u;
				// UpdateCamera is called with 1 in R0, followed by the traps and minimap
				// refreshes, which take no set-up here.
				ctx.R0 = fp_20;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x807923fu;
				Funcs.UpdateCamera(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807923eu)) return;
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8079243u;
				Funcs.UpdateTrapsVisibility(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079242u)) return;
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8079247u;
				Funcs.UpdateMinimap(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079246u)) return;
				Cycles += ROMFetch(1, 0, 0, 0, 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			// Both state branches meet here, and the status icons of the target are refreshed.
			Cycles += ROMFetch(3, 0, 0, 0, 0);
			uint r4_7 = ctx.R4;
			uint fp_28 = 0u;
			uint fp_29 = r4_7 + fp_28;
			ctx.N = (int)fp_29 < 0;
			ctx.Z = fp_29 == 0u;
			ctx.C = fp_29 < r4_7;
			ctx.V = (int)((r4_7 ^ fp_29) & (fp_28 ^ fp_29)) < 0;
			ctx.R0 = fp_29;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8079267u;
			Funcs.UpdateStatusIconFlags(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8079266u)) return;
		}
	}
	// Pops R4–R7 and raises SP by 16.
	Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
	uint fp_23 = ctx.R13;
	uint fp_24 = fp_23;
	ctx.R4 = Read32(fp_24 + 0, 1191200512u);
	ctx.R5 = Read32(fp_24 + 4, 1191200512u);
	ctx.R6 = Read32(fp_24 + 8, 1191200512u);
	ctx.R7 = Read32(fp_24 + 12, 1191200512u);
	Cycles -= SequentialSaving(fp_24, 4);
	ctx.R13 = fp_23 + 16u;
	uint fp_25 = ctx.R13;
	uint fp_26 = fp_25;
	// R0 receives the saved LR, so no callee result remains in R0 on return.
	ctx.R0 = Read32(fp_26, 3093084252u);
	ctx.R13 = fp_25 + 4u;
	uint fp_27 = ctx.R0;
	Cycles += JumpCycles(fp_27, (fp_27 & 1) != 0);
	// A popped address equal to the caller's return address ends as a normal return. Any other
	// address inside this method's 150-byte range, 0x80791da to 0x807926f, throws. Anything
	// outside that range is dispatched through IndirectJump.
	if ((fp_27 & ~1u) != returnAddress) {
		if ((fp_27 & ~1u) - 0x80791dau < 150u) throw Recomp.JumpError("CrossEyeVisionTarget", 0x807926au, fp_27);
		Recomp.IndirectJump(ctx, fp_27);
	}
}
/// <summary>
/// Sets the state byte to 3 when the target is valid, then runs the same message, turn-count and
/// view-refresh steps with different arguments. There is no Safeguard check.
/// </summary>
public static void RestoreVisionTarget(RecompContext ctx) {
    uint returnAddress = ctx.R14 & ~1u;
    Cycles += ROMFetch(4, 1, 1, 0, 0);
    if (Cycles >= NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    // Pushes R4–R6 and LR as four words at SP-16.
    uint fp_1 = ctx.R13;
    uint fp_2 = fp_1 - 16u;
    Write32(fp_2 + 0, ctx.R4);
    Write32(fp_2 + 4, ctx.R5);
    Write32(fp_2 + 8, ctx.R6);
    Write32(fp_2 + 12, ctx.R14);
    Cycles -= SequentialSaving(fp_2, 4);
    ctx.R13 = fp_1 - 16u;
    // Here R6, not R5, keeps the first entity, because R5 holds the base pointer read below.
    ctx.R6 = ctx.R0;
    ctx.R4 = ctx.R1;
    uint r4 = ctx.R4;
    uint fp_4 = 0u;
    uint fp_5 = r4 + fp_4;
    ctx.N = (int)fp_5 < 0;
    ctx.Z = fp_5 == 0u;
    ctx.C = fp_5 < r4;
    ctx.V = (int)((r4 ^ fp_5) & (fp_4 ^ fp_5)) < 0;
    ctx.R0 = fp_5;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x807927du;
    Funcs.EntityIsValid(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807927cu)) return;
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    uint r0 = ctx.R0;
    uint fp_0 = 0u;
    uint fp_1_1 = r0 - fp_0;
    ctx.N = (int)fp_1_1 < 0;
    ctx.Z = fp_1_1 == 0u;
    ctx.C = r0 >= fp_0;
    ctx.V = (int)((r0 ^ fp_0) & (r0 ^ fp_1_1)) < 0;
    if (ctx.Z) {
		Cycles += ROMFetch(1, 1, 0, 0, 0);
	} else {
		Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
		ctx.R5 = Word(ctx.R4 + 112u, 471931937u);
		ctx.R0 = 33742744u;
		uint r4_1 = ctx.R4;
		uint fp_2_1 = 0u;
		uint fp_3 = r4_1 + fp_2_1;
		ctx.C = fp_3 < r4_1;
		ctx.V = (int)((r4_1 ^ fp_3) & (fp_2_1 ^ fp_3)) < 0;
		ctx.R1 = fp_3;
		uint fp_5_1 = 0u;
		ctx.N = (int)fp_5_1 < 0;
		ctx.Z = fp_5_1 == 0u;
		ctx.R2 = fp_5_1;
		Cycles += 0 + ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x807928fu;
		Funcs.SubstitutePlaceholderStringTags(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807928eu)) return;
		Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
		ctx.R1 = ctx.R5;
		// R1 still holds this byte address when the else branch writes to it, because no call runs
		// in between.
		ctx.R1 = ctx.R1 + 232u;
		ctx.R0 = Read8(ctx.R1, 3491876897u);
		uint fp_6 = ctx.R0 - 3u;
		ctx.Z = fp_6 == 0u;
		// A state of 3 means only the message is shown.
		if (ctx.Z) {
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
			ctx.R0 = 135248028u;
			ctx.R2 = Word(ctx.R0, 471931937u);
			ctx.R0 = ctx.R6;
			uint r4_5 = ctx.R4;
			uint fp_15 = 0u;
			uint fp_16 = r4_5 + fp_15;
			ctx.N = (int)fp_16 < 0;
			ctx.Z = fp_16 == 0u;
			ctx.C = fp_16 < r4_5;
			ctx.V = (int)((r4_5 ^ fp_16) & (fp_15 ^ fp_16)) < 0;
			ctx.R1 = fp_16;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80792e9u;
			Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80792e8u)) return;
		} else {
			Cycles += 1 + ROMFetch(5, 2, 1, 1, 0);
			// Storing 3 sends repeated calls to the message-only branch.
			ctx.R0 = 3u;
			Write8(ctx.R1, (byte)ctx.R0);
			ctx.R1 = 135221008u;
			uint r4_2 = ctx.R4;
			uint fp_7 = 0u;
			uint fp_8 = r4_2 + fp_7;
			ctx.C = fp_8 < r4_2;
			ctx.V = (int)((r4_2 ^ fp_8) & (fp_7 ^ fp_8)) < 0;
			ctx.R0 = fp_8;
			// This call passes 0 as the third argument to CalculateStatusTurns, where
			// CrossEyeVisionTarget passes 1.
			uint fp_9 = 0u;
			ctx.N = (int)fp_9 < 0;
			ctx.Z = fp_9 == 0u;
			ctx.R2 = fp_9;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80792a7u;
			Funcs.CalculateStatusTurns(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80792a6u)) return;
			Cycles += ROMFetch(5, 1, 1, 0, 0);
			// As in CrossEyeVisionTarget, the result plus one is truncated to a byte at offset
			// 233.
			ctx.R0 = ctx.R0 + 1u;
			ctx.R1 = ctx.R5;
			ctx.R1 = ctx.R1 + 233u;
			Write8(ctx.R1, (byte)ctx.R0);
			uint r4_3 = ctx.R4;
			uint fp_11 = 0u;
			uint fp_12 = r4_3 + fp_11;
			ctx.N = (int)fp_12 < 0;
			ctx.Z = fp_12 == 0u;
			ctx.C = fp_12 < r4_3;
			ctx.V = (int)((r4_3 ^ fp_12) & (fp_11 ^ fp_12)) < 0;
			ctx.R0 = fp_12;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80792b5u;
			Funcs.sub_8041E3C(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80792b4u)) return;
			Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
			ctx.R0 = 135248000u;
			ctx.R2 = Word(ctx.R0, 471931937u);
			ctx.R0 = ctx.R6;
			uint r4_4 = ctx.R4;
			uint fp_13 = 0u;
			uint fp_14 = r4_4 + fp_13;
			ctx.N = (int)fp_14 < 0;
			ctx.Z = fp_14 == 0u;
			ctx.C = fp_14 < r4_4;
			ctx.V = (int)((r4_4 ^ fp_14) & (fp_13 ^ fp_14)) < 0;
			ctx.R1 = fp_14;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80792c1u;
			Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80792c0u)) return;
			Cycles += ROMFetch(3, 0, 0, 0, 0);
			// DungeonRunFrameActions is called with 49 in R0, in the spot where
			// CrossEyeVisionTarget calls UpdateCamera.
			uint fp_24_1 = 49u;
			ctx.N = (int)fp_24_1 < 0;
			ctx.Z = fp_24_1 == 0u;
			ctx.R0 = fp_24_1;
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80792c7u;
			Funcs.DungeonRunFrameActions(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80792c6u)) return;
			Cycles += ROMFetch(2, 0, 0, 0, 0);
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80792cbu;
			Funcs.UpdateTrapsVisibility(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80792cau)) return;
			Cycles += ROMFetch(2, 0, 0, 0, 0);
			Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80792cfu;
			Funcs.UpdateMinimap(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80792ceu)) return;
			Cycles += ROMFetch(1, 0, 0, 0, 0);
			Cycles += ROMFetch(1, 1, 0, 0, 0);
		}
		// Both branches end with the status icon refresh for the target.
		Cycles += ROMFetch(3, 0, 0, 0, 0);
		uint r4_6 = ctx.R4;
		uint fp_17 = 0u;
		uint fp_18 = r4_6 + fp_17;
		ctx.N = (int)fp_18 < 0;
		ctx.Z = fp_18 == 0u;
		ctx.C = fp_18 < r4_6;
		ctx.V = (int)((r4_6 ^ fp_18) & (fp_17 ^ fp_18)) < 0;
		ctx.R0 = fp_18;
		Cycles += ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 0x80792efu;
		Funcs.UpdateStatusIconFlags(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80792eeu)) return;
	}
	// Pops R4–R6 and raises SP by 12, then pops the saved LR into R0.
	Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
	uint fp_19 = ctx.R13;
	uint fp_20 = fp_19;
	ctx.R4 = Read32(fp_20 + 0, 1191200512u);
	ctx.R5 = Read32(fp_20 + 4, 1191200512u);
	ctx.R6 = Read32(fp_20 + 8, 1191200512u);
	Cycles -= SequentialSaving(fp_20, 3);
	ctx.R13 = fp_19 + 12u;
	uint fp_21 = ctx.R13;
	uint fp_22 = fp_21;
	ctx.R0 = Read32(fp_22, 3097278620u);
	ctx.R13 = fp_21 + 4u;
	uint fp_23 = ctx.R0;
	Cycles += JumpCycles(fp_23, (fp_23 & 1) != 0);
	// The in-range check covers this method's 134 bytes, from 0x8079272 to 0x80792f7, and these
	// addresses throw. Other addresses are dispatched through IndirectJump.
	if ((fp_23 & ~1u) != returnAddress) {
		if ((fp_23 & ~1u) - 0x8079272u < 134u) throw Recomp.JumpError("RestoreVisionTarget", 0x80792f2u, fp_23);
		Recomp.IndirectJump(ctx, fp_23);
	}
}
	}
}
