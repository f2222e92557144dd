/*
 * Both routines drive an emulated CPU state held in ctx over emulated memory, and charge each
 * step's cost to Scheduler.Cycles. Once that count reaches Scheduler.NextEvent at entry or at a
 * loop head, they call Recomp.HandleEvents. AnimateSprites_08010F28 reads a base pointer from the
 * word at 0x203B0E4. It advances and draws one object, then up to 32 table entries and up to 8
 * further entries, each placed at a position minus a packed offset stored under the base.
 * FriendAreasMap_UpdateBg copies a 31 by 21 window of halfwords from two source areas under the
 * base into two wrapping 32 by 32 buffers, then calls ScheduleBgTilemapCopy with 2 and then 3.
 * Both save registers on the emulated stack, restore them at exit, and after every call return
 * early when Recomp.IsUnwinding is set and TryResumeAt refuses the return point.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		/// <summary>
		/// Calls RunAxAnimationFrame and then DoAxFrame_800558C for each object it handles, passing
		/// the object in R0, screen coordinates in R1 and R2, a mode number in R3 and two words at
		/// [sp] and [sp+4].
		/// </summary>
		public static void AnimateSprites_08010F28(RecompContext ctx) {
			// Return address at entry, with its low bit cleared; the exit path compares the popped
			// return address with it to choose between a plain return and an indirect jump.
			uint lr_380 = ctx.R14 & ~1u;
			Scheduler.Cycles += ROMFetch(5, 2, 2, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			// Pushes R4-R7 and R14 as five words below sp and moves sp only after the stores; the
			// burst's cost is then reduced by CPUTiming.SequentialSaving.
			uint sp = ctx.R13;
			uint spAddr = sp - 0x14u;
			Memory.Write32(spAddr, ctx.R4);
			Memory.Write32(spAddr + 0x4u, ctx.R5);
			Memory.Write32(spAddr + 0x8u, ctx.R6);
			Memory.Write32(spAddr + 0xCu, ctx.R7);
			Memory.Write32(spAddr + 0x10u, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(spAddr, 5);
			ctx.R13 = sp - 0x14u;
			// R8-R10 are copied into R5-R7 so they can be pushed as ordinary words; the exit path
			// pops them back into R8-R10 in the same order.
			ctx.R7 = ctx.R10;
			ctx.R6 = ctx.R9;
			ctx.R5 = ctx.R8;
			uint sp_1 = ctx.R13;
			uint spAddr_1 = sp_1 - 0xCu;
			Memory.Write32(spAddr_1, ctx.R5);
			Memory.Write32(spAddr_1 + 0x4u, ctx.R6);
			Memory.Write32(spAddr_1 + 0x8u, ctx.R7);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(spAddr_1, 3);
			ctx.R13 = sp_1 - 0xCu;
			// Reserves 0x18 bytes: [sp] and [sp+4] carry the stack arguments, sp+8 holds a
			// structure filled by sub_8004E8C, and [sp+0x14] is the second loop's running offset.
			ctx.R13 = ctx.R13 - 0x18u;
			ctx.R0 = ctx.R13 + 0x8u;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			// R14 gets the return point with its low bit set; TryResumeAt is given the same
			// address with that bit cleared.
			ctx.R14 = 0x8010F3Bu;
			Funcs.sub_8004E8C(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8010F3Au)) {
				return;
			}
			Scheduler.Cycles += 6 + ROMFetch(8, 5, 4, 4, 3);
			ctx.R1 = ctx.R13 + 0x8u;
			// These two halfwords, 0xF3FF at +4 and 0x80<<4 = 0x800 at +0xA, overwrite fields of
			// the structure after sub_8004E8C has filled it.
			ctx.R0 = 0xF3FFu;
			Memory.Write16(ctx.R1 + 0x4u, (ushort)ctx.R0);
			ctx.R0 = 0x80u;
			ctx.R0 = ctx.R0 << 4;
			Memory.Write16(ctx.R1 + 0xAu, (ushort)ctx.R0);
			ctx.R6 = 0x203B0E4u;
			// Base pointer; every later field is read as base plus an offset, and the code reloads
			// it from 0x203B0E4 instead of keeping it in a register across calls.
			ctx.R0 = Loads.Word(ctx.R6, 0x18811881u);
			ctx.R2 = 0x4DD4u;
			ctx.R1 = ctx.R0 + ctx.R2;
			ctx.R1 = Loads.Word(ctx.R1, 0x4C4E4C4Eu);
			// R8 keeps the packed word from base+0x4DD4 for the whole function: its low half,
			// sign-extended, is the x offset, and its high half, shifted arithmetically, is the y
			// offset.
			ctx.R8 = ctx.R1;
			ctx.R4 = 0x4C10u;
			uint r0_30 = ctx.R0;
			uint r4_11 = ctx.R4;
			uint sum_10 = r0_30 + r4_11;
			ctx.N = (int)sum_10 < 0;
			ctx.Z = sum_10 == 0u;
			ctx.C = sum_10 < r0_30;
			ctx.V = (int)((r0_30 ^ sum_10) & (r4_11 ^ sum_10)) < 0;
			ctx.R0 = sum_10;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8010F5Bu;
			Funcs.RunAxAnimationFrame(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8010F5Au)) {
				return;
			}
			Scheduler.Cycles += 7 + ROMFetch(13, 4, 8, 1, 7);
			ctx.R3 = Loads.Word(ctx.R6, 0x4F4C4F4Cu);
			ctx.R4 = ctx.R3 + ctx.R4;
			ctx.R7 = 0x4DD8u;
			ctx.R0 = ctx.R3 + ctx.R7;
			ctx.R2 = 0u;
			ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x043D043Du);
			ctx.R7 = ctx.R8;
			ctx.R5 = ctx.R7 << 16;
			ctx.R5 = (uint)((int)ctx.R5 >> 16);
			// Example: a halfword of 100 at base+0x4DD8 with an R8 low half of 0xFFF6 (-10) gives
			// R1 = 110.
			ctx.R1 = ctx.R1 - ctx.R5;
			ctx.R2 = 0x4DDAu;
			ctx.R0 = ctx.R3 + ctx.R2;
			ctx.R7 = 0u;
			ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R7, 0x14381438u);
			ctx.R7 = ctx.R8;
			ctx.R0 = (uint)((int)ctx.R7 >> 16);
			ctx.R2 = ctx.R2 - ctx.R0;
			ctx.R0 = 0x4DD0u;
			ctx.R3 = ctx.R3 + ctx.R0;
			ctx.R0 = Loads.Word(ctx.R3, 0xAB02AB02u);
			// The first object gets the word at base+0x4DD0 in [sp], the structure at sp+8 in
			// [sp+4], and mode 3 in R3.
			Memory.Write32(ctx.R13, ctx.R0);
			ctx.R3 = ctx.R13 + 0x8u;
			Memory.Write32(ctx.R13 + 0x4u, ctx.R3);
			uint r4_12 = ctx.R4;
			uint r0_31 = 0u;
			uint sum_11 = r4_12 + r0_31;
			ctx.C = sum_11 < r4_12;
			ctx.V = (int)((r4_12 ^ sum_11) & (r0_31 ^ sum_11)) < 0;
			ctx.R0 = sum_11;
			uint r3_6 = 3u;
			ctx.N = (int)r3_6 < 0;
			ctx.Z = r3_6 == 0u;
			ctx.R3 = r3_6;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8010F91u;
			Funcs.DoAxFrame_800558C(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8010F90u)) {
				return;
			}
			Scheduler.Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
			// R7 is the entry index and R6 the entry offset, starting at 0x4018 and stepping 0x50.
			// R10 keeps the address 0x203B0E4 for reloading the base, and R9 keeps the
			// sign-extended x offset.
			ctx.R7 = 0u;
			ctx.R10 = ctx.R6;
			ctx.R6 = 0x4018u;
			ctx.R9 = ctx.R5;
		L_080110FA:
			Scheduler.Cycles += 4 + ROMFetch(4, 1, 4, 0, 4);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			ctx.R4 = ctx.R10;
			ctx.R0 = Loads.Word(ctx.R4, 0x49404940u);
			ctx.R4 = ctx.R0 + ctx.R6;
			ctx.R1 = 0x4014u;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R1 = ctx.R7 << 5;
			ctx.R0 = Loads.Word(ctx.R0, 0x78207820u);
			// R5 points at the 32-byte record for this index, in the table whose address is stored
			// at base+0x4014.
			ctx.R5 = ctx.R0 + ctx.R1;
			ctx.R0 = Memory.Read8(ctx.R4, 0xD014D014u);
			uint r0_32 = ctx.R0;
			ctx.Z = r0_32 == 0u;
			// A zero first byte in the entry skips both calls for this index.
			if (ctx.Z) {
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L_0801114A;
			}
			Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
			// The object passed to both calls starts 0x14 bytes into the entry.
			ctx.R4 = ctx.R4 + 0x14u;
			uint r4_13 = ctx.R4;
			uint r0_33 = 0u;
			uint sum_12 = r4_13 + r0_33;
			ctx.N = (int)sum_12 < 0;
			ctx.Z = sum_12 == 0u;
			ctx.C = sum_12 < r4_13;
			ctx.V = (int)((r4_13 ^ sum_12) & (r0_33 ^ sum_12)) < 0;
			ctx.R0 = sum_12;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8010FB7u;
			Funcs.RunAxAnimationFrame(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8010FB6u)) {
				return;
			}
			Scheduler.Cycles += 2 + ROMFetch(9, 2, 4, 0, 2);
			ctx.R2 = 4u;
			// Coordinates are the signed halfwords at record +4 and +6 minus the x and y offsets.
			ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 0x1AC91AC9u);
			ctx.R3 = ctx.R9;
			ctx.R1 = ctx.R1 - ctx.R3;
			ctx.R0 = 6u;
			ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 0x14181418u);
			ctx.R3 = ctx.R8;
			ctx.R0 = (uint)((int)ctx.R3 >> 16);
			ctx.R2 = ctx.R2 - ctx.R0;
			ctx.R0 = 0u;
			// Table entries pass 0 in [sp] and mode 1 in R3, with the same structure pointer in
			// [sp+4].
			Memory.Write32(ctx.R13, ctx.R0);
			ctx.R0 = ctx.R13 + 0x8u;
			Memory.Write32(ctx.R13 + 0x4u, ctx.R0);
			uint r4_14 = ctx.R4;
			uint r0_34 = 0u;
			uint sum_13 = r4_14 + r0_34;
			ctx.C = sum_13 < r4_14;
			ctx.V = (int)((r4_14 ^ sum_13) & (r0_34 ^ sum_13)) < 0;
			ctx.R0 = sum_13;
			uint r3_7 = 1u;
			ctx.N = (int)r3_7 < 0;
			ctx.Z = r3_7 == 0u;
			ctx.R3 = r3_7;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8010FD9u;
			Funcs.DoAxFrame_800558C(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8010FD8u)) {
				return;
			}
		L_0801114A:
			Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
			ctx.R6 = ctx.R6 + 0x50u;
			ctx.R7 = ctx.R7 + 1u;
			uint r7_47 = ctx.R7;
			uint imm_1858 = 0x1Fu;
			uint diff_53 = r7_47 - imm_1858;
			ctx.N = (int)diff_53 < 0;
			ctx.Z = diff_53 == 0u;
			ctx.V = (int)((r7_47 ^ imm_1858) & (r7_47 ^ diff_53)) < 0;
			// The signed test R7 <= 31 runs after the increment, so indexes 0 through 31 are
			// handled: 32 passes.
			if (ctx.Z || ctx.N != ctx.V) {
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L_080110FA;
			}
			Scheduler.Cycles += 2 + ROMFetch(3, 3, 2, 0, 2);
			// Second loop: R5 is the index, 0 to 7, R6 is 0x4A30 plus 0x3C per index, and
			// [sp+0x14] is 0x3C per index. Adding 0x4A30 to [sp+0x14] reaches the same entry as
			// R6.
			ctx.R5 = 0u;
			ctx.R1 = 0x203B0E4u;
			ctx.R9 = ctx.R1;
			ctx.R6 = 0x4A30u;
			ctx.R2 = 0u;
			Memory.Write32(ctx.R13 + 0x14u, ctx.R2);
		L_080111A2:
			Scheduler.Cycles += 4 + ROMFetch(4, 1, 3, 1, 3);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			ctx.R3 = ctx.R9;
			ctx.R1 = Loads.Word(ctx.R3, 0x18601860u);
			ctx.R4 = Loads.Word(ctx.R13 + 0x14u, 0x4F2B4F2Bu);
			ctx.R0 = ctx.R4 + ctx.R1;
			ctx.R7 = 0x4A30u;
			ctx.R0 = ctx.R0 + ctx.R7;
			ctx.R0 = Loads.Halfword(ctx.R0, 0x28002800u);
			// Shifting the unsigned halfword right by 15 leaves only bit 15; when it is clear, the
			// entry is neither advanced nor drawn.
			ctx.R0 = ctx.R0 >> 15;
			uint r0_35 = ctx.R0;
			ctx.Z = r0_35 == 0u;
			if (ctx.Z) {
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L_0801120E;
			}
			Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
			uint r1_29 = ctx.R1;
			uint r6_10 = ctx.R6;
			uint sum_14 = r1_29 + r6_10;
			ctx.N = (int)sum_14 < 0;
			ctx.Z = sum_14 == 0u;
			ctx.C = sum_14 < r1_29;
			ctx.V = (int)((r1_29 ^ sum_14) & (r6_10 ^ sum_14)) < 0;
			ctx.R0 = sum_14;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8011007u;
			Funcs.RunAxAnimationFrame(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011006u)) {
				return;
			}
			Scheduler.Cycles += 2 + ROMFetch(6, 1, 1, 1, 1);
			ctx.R0 = 0x20255F0u;
			ctx.R0 = Loads.Halfword(ctx.R0, 0x00520052u);
			ctx.R2 = 0x80u;
			ctx.R2 = ctx.R2 << 1;
			ctx.R1 = ctx.R2;
			// Bit 0x100 (0x80<<1) of the halfword at 0x20255F0 decides drawing. When it is clear,
			// every active entry is drawn; when it is set, only odd indexes are, so index 2 is
			// skipped and index 3 drawn.
			ctx.R0 = ctx.R0 & ctx.R1;
			uint r0_36 = ctx.R0;
			ctx.Z = r0_36 == 0u;
			if (ctx.Z) {
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L_0801101A;
			}
			Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = 1u;
			ctx.R0 = ctx.R0 & ctx.R5;
			uint r0_37 = ctx.R0;
			ctx.Z = r0_37 == 0u;
			if (ctx.Z) {
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L_0801120E;
			}
		L_0801101A:
			Scheduler.Cycles += 8 + ROMFetch(19, 5, 8, 2, 6);
			ctx.R3 = ctx.R9;
			ctx.R4 = Loads.Word(ctx.R3, 0x49214921u);
			ctx.R0 = ctx.R4 + ctx.R6;
			// Each index has a 4-byte record at 0x80D40C4 + index*4 holding two signed halfwords.
			// They are added to the position at base+0x4DD8 and base+0x4DDA before the offsets are
			// subtracted. Example: 5 + 100 - (-10) = 115.
			ctx.R1 = 0x80D40C4u;
			ctx.R3 = ctx.R5 << 2;
			ctx.R3 = ctx.R3 + ctx.R1;
			ctx.R7 = 0u;
			ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R7, 0x19E219E2u);
			ctx.R7 = 0x4DD8u;
			ctx.R2 = ctx.R4 + ctx.R7;
			ctx.R7 = 0u;
			ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R7, 0x46474647u);
			ctx.R1 = ctx.R1 + ctx.R2;
			ctx.R7 = ctx.R8;
			ctx.R2 = ctx.R7 << 16;
			ctx.R2 = (uint)((int)ctx.R2 >> 16);
			ctx.R1 = ctx.R1 - ctx.R2;
			ctx.R7 = 0x2u;
			ctx.R2 = Loads.SignedHalfword(ctx.R3 + ctx.R7, 0x191B191Bu);
			ctx.R3 = 0x4DDAu;
			ctx.R3 = ctx.R3 + ctx.R4;
			ctx.R4 = 0u;
			ctx.R3 = Loads.SignedHalfword(ctx.R3 + ctx.R4, 0x46474647u);
			ctx.R2 = ctx.R2 + ctx.R3;
			ctx.R7 = ctx.R8;
			ctx.R3 = (uint)((int)ctx.R7 >> 16);
			uint r2_53 = ctx.R2;
			uint r3_8 = ctx.R3;
			uint diff_54 = r2_53 - r3_8;
			ctx.C = r2_53 >= r3_8;
			ctx.V = (int)((r2_53 ^ r3_8) & (r2_53 ^ diff_54)) < 0;
			ctx.R2 = diff_54;
			ctx.R3 = 0u;
			Memory.Write32(ctx.R13, ctx.R3);
			ctx.R3 = ctx.R13 + 0x8u;
			Memory.Write32(ctx.R13 + 0x4u, ctx.R3);
			// These entries use mode 2, with 0 in [sp] and the structure pointer in [sp+4].
			uint r3_9 = 2u;
			ctx.N = (int)r3_9 < 0;
			ctx.Z = r3_9 == 0u;
			ctx.R3 = r3_9;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8011063u;
			Funcs.DoAxFrame_800558C(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011062u)) {
				return;
			}
		L_0801120E:; 
			Scheduler.Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
			// Both offsets advance by 0x3C together, so the bit test and the drawn object keep
			// addressing the same entry.
			ctx.R6 = ctx.R6 + 0x3Cu;
			ctx.R4 = Loads.Word(ctx.R13 + 0x14u, 0x94059405u);
			ctx.R4 = ctx.R4 + 0x3Cu;
			Memory.Write32(ctx.R13 + 0x14u, ctx.R4);
			ctx.R5 = ctx.R5 + 1u;
			uint r5_30 = ctx.R5;
			uint imm_1859 = 0x7u;
			uint diff_55 = r5_30 - imm_1859;
			ctx.N = (int)diff_55 < 0;
			ctx.Z = diff_55 == 0u;
			ctx.C = r5_30 >= imm_1859;
			ctx.V = (int)((r5_30 ^ imm_1859) & (r5_30 ^ diff_55)) < 0;
			// Runs while R5 <= 7 after the increment: 8 passes.
			if (ctx.Z || ctx.N != ctx.V) {
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L_080111A2;
			}
			Scheduler.Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
			// Frees the locals, pops three words back into R8-R10, then pops R4-R7, then pops the
			// saved R14 into R0.
			ctx.R13 = ctx.R13 + 0x18u;
			uint r13_102 = ctx.R13;
			uint r13_spaddrQ0 = r13_102;
			ctx.R3 = Memory.Read32(r13_spaddrQ0, 0x46A146A1u);
			ctx.R4 = Memory.Read32(r13_spaddrQ0 + 0x4u, 0x46A146A1u);
			ctx.R5 = Memory.Read32(r13_spaddrQ0 + 0x8u, 0x46A146A1u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_spaddrQ0, 3);
			ctx.R13 = r13_102 + 0xCu;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			ctx.R10 = ctx.R5;
			uint r13_103 = ctx.R13;
			uint r13_spaddrQ1 = r13_103;
			ctx.R4 = Memory.Read32(r13_spaddrQ1, 0x47004700u);
			ctx.R5 = Memory.Read32(r13_spaddrQ1 + 0x4u, 0x47004700u);
			ctx.R6 = Memory.Read32(r13_spaddrQ1 + 0x8u, 0x47004700u);
			ctx.R7 = Memory.Read32(r13_spaddrQ1 + 0xCu, 0x47004700u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_spaddrQ1, 4);
			ctx.R13 = r13_103 + 0x10u;
			uint r13_104 = ctx.R13;
			uint r13_spaddrQ2 = r13_104;
			ctx.R0 = Memory.Read32(r13_spaddrQ2, 0xF3FFF3FFu);
			ctx.R13 = r13_104 + 0x4u;
			uint r0_121 = ctx.R0;
			uint r0_orig_10 = r0_121;
			Scheduler.Cycles += CPUTiming.JumpCycles(r0_orig_10, (r0_orig_10 & 1u) != 0u);
			// A matching address means a normal return. Otherwise the unsigned subtraction lets
			// one compare test the window from 0x8010F2A to below 0x80110B0. A target there throws
			// JumpError, while 0x8010F28 wraps to 0xFFFFFFFE and goes to IndirectJump.
			if ((r0_orig_10 & ~1u) != lr_380) {
				if ((r0_orig_10 & ~1u) - 0x8010F2Au < 0x186u) {
					throw Recomp.JumpError("AnimateSprites", 0x801107Eu, r0_orig_10);
				}
				Recomp.IndirectJump(ctx, r0_orig_10);
			}
		}

		/// <summary>
		/// Entry and exit follow the same stack and return-address rules as
		/// AnimateSprites_08010F28.
		/// </summary>
		public static void FriendAreasMap_UpdateBg(RecompContext ctx) {
			uint lr_391 = ctx.R14 & ~1u;
			Scheduler.Cycles += 4 + ROMFetch(10, 4, 4, 2, 2);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			uint sp = ctx.R13;
			uint spAddr = sp - 0x14u;
			Memory.Write32(spAddr, ctx.R4);
			Memory.Write32(spAddr + 0x4u, ctx.R5);
			Memory.Write32(spAddr + 0x8u, ctx.R6);
			Memory.Write32(spAddr + 0xCu, ctx.R7);
			Memory.Write32(spAddr + 0x10u, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(spAddr, 5);
			ctx.R13 = sp - 0x14u;
			ctx.R7 = ctx.R10;
			ctx.R6 = ctx.R9;
			ctx.R5 = ctx.R8;
			uint sp_1 = ctx.R13;
			uint spAddr_1 = sp_1 - 0xCu;
			Memory.Write32(spAddr_1, ctx.R5);
			Memory.Write32(spAddr_1 + 0x4u, ctx.R6);
			Memory.Write32(spAddr_1 + 0x8u, ctx.R7);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(spAddr_1, 3);
			ctx.R13 = sp_1 - 0xCu;
			// The 4-byte local at [sp] holds the first destination address between its computation
			// and its use.
			ctx.R13 = ctx.R13 - 0x4u;
			ctx.R0 = 0x203B0E4u;
			ctx.R1 = Loads.Word(ctx.R0, 0x18891889u);
			ctx.R2 = 0x4DD6u;
			ctx.R1 = ctx.R1 + ctx.R2;
			ctx.R1 = Loads.Halfword(ctx.R1, 0x14CE14CEu);
			ctx.R1 = ctx.R1 << 16;
			// Shifting the unsigned halfword left 16 and then arithmetically right 19 sign-extends
			// it and divides by 8, rounding down: 0xFFF0 gives -2 and 0x0050 gives 10. R6 is the
			// starting row, and R2 is an unwrapped copy of it.
			ctx.R6 = (uint)((int)ctx.R1 >> 19);
			ctx.R2 = ctx.R6;
			ctx.R3 = 0u;
			// R10 keeps the address 0x203B0E4 and R9 the mask 0x1F used to wrap buffer indexes to
			// 0-31; R3 counts rows.
			ctx.R10 = ctx.R0;
			ctx.R0 = 0x1Fu;
			ctx.R9 = ctx.R0;
		L_08011A3A:
			Scheduler.Cycles += 3 + ROMFetch(11, 1, 2, 1, 2);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			ctx.R1 = ctx.R10;
			ctx.R0 = Loads.Word(ctx.R1, 0x18401840u);
			ctx.R1 = 0x4DD4u;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = Loads.Halfword(ctx.R0, 0x14C414C4u);
			ctx.R0 = ctx.R0 << 16;
			// The starting column is recomputed on every row from the halfword at base+0x4DD4,
			// using the same divide by 8.
			ctx.R4 = (uint)((int)ctx.R0 >> 19);
			// The source offset R5 is col*2 + row*128, built from unwrapped values, so each source
			// row is 64 halfwords. R12 and R8 hold the next row and the row count, because the
			// inner loop reuses R2 and R3.
			ctx.R1 = ctx.R2 << 7;
			ctx.R2 = ctx.R2 + 1u;
			ctx.R12 = ctx.R2;
			ctx.R3 = ctx.R3 + 1u;
			ctx.R8 = ctx.R3;
			// R7 counts down from 30 and the loop repeats while it stays at or above 0: 31
			// columns.
			ctx.R7 = 0x1Eu;
			ctx.R0 = ctx.R4 << 1;
			ctx.R5 = ctx.R0 + ctx.R1;
		L_08011A72:
			Scheduler.Cycles += 7 + ROMFetch(16, 4, 5, 5, 4);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			ctx.R2 = ctx.R9;
			// Only the destination indexes are masked. With a starting column of 30, destination
			// columns run 30, 31, 0, 1 while source columns run 30, 31, 32, 33. The destination
			// offset is col*2 + row*64.
			ctx.R4 = ctx.R4 & ctx.R2;
			ctx.R6 = ctx.R6 & ctx.R2;
			ctx.R2 = ctx.R4 << 1;
			ctx.R0 = ctx.R6 << 6;
			ctx.R2 = ctx.R2 + ctx.R0;
			ctx.R3 = 0x202C038u;
			ctx.R3 = ctx.R2 + ctx.R3;
			Memory.Write32(ctx.R13, ctx.R3);
			ctx.R0 = ctx.R10;
			ctx.R1 = Loads.Word(ctx.R0, 0x18C818C8u);
			ctx.R3 = 0x2014u;
			ctx.R0 = ctx.R1 + ctx.R3;
			ctx.R0 = ctx.R0 + ctx.R5;
			// The halfword from base+0x2014+R5 goes to 0x202C038 plus the offset. The one from
			// base+0x14+R5 goes to 0x202C838 plus the same offset.
			ctx.R0 = Loads.Halfword(ctx.R0, 0x80188018u);
			ctx.R3 = Loads.Word(ctx.R13, 0x48134813u);
			Memory.Write16(ctx.R3, (ushort)ctx.R0);
			ctx.R0 = 0x202C838u;
			ctx.R2 = ctx.R2 + ctx.R0;
			ctx.R1 = ctx.R1 + 0x14u;
			ctx.R1 = ctx.R1 + ctx.R5;
			ctx.R0 = Loads.Halfword(ctx.R1, 0x35023502u);
			Memory.Write16(ctx.R2, (ushort)ctx.R0);
			ctx.R5 = ctx.R5 + 0x2u;
			ctx.R4 = ctx.R4 + 1u;
			ctx.R7 = ctx.R7 - 1u;
			uint r7_48 = ctx.R7;
			uint imm_1371 = 0x0u;
			uint diff_36 = r7_48 - imm_1371;
			ctx.N = (int)diff_36 < 0;
			ctx.V = (int)((r7_48 ^ imm_1371) & (r7_48 ^ diff_36)) < 0;
			if (ctx.N == ctx.V) {
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L_08011A72;
			}
			Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
			ctx.R2 = ctx.R12;
			ctx.R6 = ctx.R6 + 1u;
			ctx.R3 = ctx.R8;
			uint r3_10 = ctx.R3;
			uint imm_1370 = 0x14u;
			uint diff_35 = r3_10 - imm_1370;
			ctx.N = (int)diff_35 < 0;
			ctx.Z = diff_35 == 0u;
			ctx.C = r3_10 >= imm_1370;
			ctx.V = (int)((r3_10 ^ imm_1370) & (r3_10 ^ diff_35)) < 0;
			// R3 counts from 1, and rows repeat while it is <= 20: 21 rows.
			if (ctx.Z || ctx.N != ctx.V) {
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L_08011A3A;
			}
			Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
			// ScheduleBgTilemapCopy is called with R0 = 2 and then R0 = 3, only after every row
			// has been written.
			uint r0_102 = 2u;
			ctx.N = (int)r0_102 < 0;
			ctx.Z = r0_102 == 0u;
			ctx.R0 = r0_102;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x801113Bu;
			Funcs.ScheduleBgTilemapCopy(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801113Au)) {
				return;
			}
			Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
			uint r0_103 = 3u;
			ctx.N = (int)r0_103 < 0;
			ctx.Z = r0_103 == 0u;
			ctx.R0 = r0_103;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8011141u;
			Funcs.ScheduleBgTilemapCopy(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011140u)) {
				return;
			}
			Scheduler.Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
			// Frees the 4-byte local, then restores R8-R10, R4-R7 and the return address in the
			// same order as AnimateSprites_08010F28.
			ctx.R13 = ctx.R13 + 0x4u;
			uint r13_121 = ctx.R13;
			uint r13_spaddrQ0 = r13_121;
			ctx.R3 = Memory.Read32(r13_spaddrQ0, 0x46A146A1u);
			ctx.R4 = Memory.Read32(r13_spaddrQ0 + 0x4u, 0x46A146A1u);
			ctx.R5 = Memory.Read32(r13_spaddrQ0 + 0x8u, 0x46A146A1u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_spaddrQ0, 3);
			ctx.R13 = r13_121 + 0xCu;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			ctx.R10 = ctx.R5;
			uint r13_122 = ctx.R13;
			uint r13_spaddrQ1 = r13_122;
			ctx.R4 = Memory.Read32(r13_spaddrQ1, 0x47004700u);
			ctx.R5 = Memory.Read32(r13_spaddrQ1 + 0x4u, 0x47004700u);
			ctx.R6 = Memory.Read32(r13_spaddrQ1 + 0x8u, 0x47004700u);
			ctx.R7 = Memory.Read32(r13_spaddrQ1 + 0xCu, 0x47004700u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_spaddrQ1, 4);
			ctx.R13 = r13_122 + 0x10u;
			uint r13_123 = ctx.R13;
			uint r13_spaddrQ2 = r13_123;
			ctx.R0 = Memory.Read32(r13_spaddrQ2, 0xB0E4B0E4u);
			ctx.R13 = r13_123 + 0x4u;
			uint r0_106 = ctx.R0;
			uint r0_orig_5 = r0_106;
			Scheduler.Cycles += CPUTiming.JumpCycles(r0_orig_5, (r0_orig_5 & 1u) != 0u);
			// On a mismatch, a target from 0x80110B2 to below 0x8011168 throws JumpError; any
			// other target goes to IndirectJump.
			if ((r0_orig_5 & ~1u) != lr_391) {
				if ((r0_orig_5 & ~1u) - 0x80110B2u < 0xB6u) {
					throw Recomp.JumpError(nameof(FriendAreasMap_UpdateBg), 0x801114Eu, r0_orig_5);
				}
				Recomp.IndirectJump(ctx, r0_orig_5);
			}
		}
	}
}
