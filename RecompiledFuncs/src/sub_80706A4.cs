/*
 * Runs a Thumb routine that takes a pointer in R0 and a pointer to two signed 16-bit coordinates
 * in R1, and returns 0 or 1 in R0. It returns 1 in these cases: a coordinate is negative or above
 * 55 (first) or 31 (second), the tile from GetTile has flag bit 16 set, or the tile's word at +16
 * is an object that GetEntityType does not report as 1 or whose +112 pointer differs from the
 * argument's. Unless IsCurrentFixedRoomBossFight answers non-zero, it returns 0 early when byte
 * +228 of the argument's +112 block is 3 or HasHeldItem(R0, 9) is true. Otherwise a mode from
 * GetCrossableTerrain, raised by IqSkillIsEnabled with 12 and 13, is compared with the tile's low
 * two flag bits. Every step adds to Scheduler.Cycles, and after each call the routine stops if an
 * unwind is in progress and TryResumeAt rejects the resume address.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		/// <summary>
		/// Arguments arrive in R0, which is kept in R7 for the later helper calls, and R1, which
		/// points at the coordinate pair. R4–R7 are restored before returning.
		/// </summary>
		public static void sub_80706A4(RecompContext ctx) {
			{
				// Bit 0 of the link register marks Thumb state, so it is cleared here. The exit
				// compares the popped return address, with the same bit cleared, against this
				// value to decide whether a plain return is enough.
				ulong return_addr = ctx.R14 & ~1UL;
				// Pending events are serviced as soon as the cycle count reaches the scheduled
				// deadline, before any memory is touched.
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 5, 0, 3);
				if (Scheduler.Cycles >= Scheduler.NextEvent)
					Recomp.HandleEvents(ctx);
				uint temp_r13_1 = ctx.R13;
				// Pushes R4–R7 and LR as five words, lowest register at the lowest address, so the
				// epilogue can pop them in the same order. SP is lowered only after all five
				// stores.
				uint temp_r13_2 = (temp_r13_1 - 20U);
				Memory.Write32(temp_r13_2, ctx.R4);
				Memory.Write32(temp_r13_2 + 4, ctx.R5);
				Memory.Write32(temp_r13_2 + 8, ctx.R6);
				Memory.Write32(temp_r13_2 + 12, ctx.R7);
				Memory.Write32(temp_r13_2 + 16, ctx.R14);
				// Subtracts the sequential-access saving that CPUTiming computes for the five
				// consecutive stores at this address.
				Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2, 5);
				ctx.R13 = temp_r13_1 - 20U;
				// R7 keeps the first argument across every later call, since R0 is reused for each
				// call's argument and result.
				ctx.R7 = ctx.R0;
				{
					// adds r4, r1, #0
					uint temp_0 = ctx.R1;
					uint temp_1 = 0U;
					uint temp_3 = (temp_0 + temp_1);
					ctx.C = temp_3 < temp_0;
					ctx.V = (~(temp_0 ^ temp_1) & (temp_0 ^ temp_3)) >> 31 != 0;
					ctx.R4 = temp_3;
				}
				// R6 holds the pointer stored at offset 112 of the first argument. It is later
				// compared with the same field of an object on the tile, and read at +2 and +228.
				ctx.R6 = Loads.Word(ctx.R7 + 112U, 0x5E605E60);
				ctx.R1 = 0U;
				// Loads the coordinates sign-extended from offsets 0 and 2 and passes them to
				// GetTile in R0 and R1.
				ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0x5EA15EA1);
				{
					// movs r2, #2
					uint temp_4 = 2U;
					ctx.N = (int)temp_4 < 0;
					ctx.Z = temp_4 == 0;
					ctx.R2 = temp_4;
				}
				ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xFF4AFF4A);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// LR gets the address after the call with bit 0 set. If GetTile unwinds, this
				// routine continues only when TryResumeAt accepts the matching even address;
				// otherwise it returns at once.
				ctx.R14 = 0x80706B9U;

				Funcs.GetTile(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80706B8)) return;

				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
				// R5 keeps the tile pointer returned in R0, so the first coordinate has to be
				// reloaded before it is checked.
				ctx.R5 = ctx.R0;
				ctx.R1 = 0U;
				ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xDB53DB53);
				{
					// cmp r0, #0
					uint temp_5 = ctx.R0;
					uint temp_5_result = temp_5 - 0U;
					ctx.N = (int)temp_5_result < 0;
					ctx.C = temp_5 >= 0U;
					ctx.V = (int)((temp_5 ^ 0U) & (temp_5 ^ temp_5_result)) < 0;
				}
				// !N == V means N differs from V, which is a signed less-than. With a zero operand
				// V is clear, so a coordinate of -1 sets N and goes to the return-1 exit.
				if (!ctx.N == ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_807076A;
				} else {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
				}
				ctx.R2 = 2U;
				ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xDB4FDB4F);
				{
					// cmp r1, #0
					uint temp_6 = ctx.R1;
					uint temp_6_result = temp_6 - 0U;
					ctx.N = (int)temp_6_result < 0;
					ctx.C = temp_6 >= 0U;
					ctx.V = (int)((temp_6 ^ 0U) & (temp_6 ^ temp_6_result)) < 0;
				}
				if (!ctx.N == ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_807076A;
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				}
				{
					// cmp r0, #55
					uint temp_7 = ctx.R0;
					uint temp_7_result = temp_7 - 55U;
					ctx.N = (int)temp_7_result < 0;
					ctx.Z = temp_7_result == 0;
					ctx.C = temp_7 >= 55U;
					ctx.V = (int)((temp_7 ^ 55U) & (temp_7 ^ temp_7_result)) < 0;
				}
				// Signed greater-than: Z is clear and N equals V. A first coordinate of 56 returns
				// 1 while 55 continues; the second coordinate is bounded by 31 the same way below.
				if (!ctx.Z && ctx.N == ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_807076A;
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				}
				{
					// cmp r1, #31
					uint temp_8 = ctx.R1;
					uint temp_8_result = temp_8 - 31U;
					ctx.N = (int)temp_8_result < 0;
					ctx.Z = temp_8_result == 0;
					ctx.C = temp_8 >= 31U;
					ctx.V = (int)((temp_8 ^ 31U) & (temp_8 ^ temp_8_result)) < 0;
				}
				if (!ctx.Z && ctx.N == ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_807076A;
				} else {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
				}
				// Tests bit 4 (value 16) of the tile's first halfword; if it is set, the result is
				// 1 with no further checks.
				ctx.R1 = Loads.Halfword(ctx.R5, 0x40084008);
				ctx.R0 = 16U;
				ctx.R0 &= ctx.R1;
				{
					// cmp r0, #0
					uint temp_9 = ctx.R0;
					uint temp_9_result = temp_9 - 0U;
					ctx.Z = temp_9_result == 0U;
					ctx.C = temp_9 >= 0U;
					ctx.V = (int)((temp_9 ^ 0U) & (temp_9 ^ temp_9_result)) < 0;
				}
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_807076A;
				} else {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
				}
				// A zero word at tile offset 16 skips the object checks and goes straight to the
				// boss-fight test.
				ctx.R0 = Loads.Word(ctx.R5 + 16U, 0xD007D007);
				{
					// cmp r0, #0
					uint temp_10 = ctx.R0;
					uint temp_10_result = temp_10 - 0U;
					ctx.N = (int)temp_10_result < 0;
					ctx.Z = temp_10_result == 0U;
					ctx.C = temp_10 >= 0U;
					ctx.V = (int)((temp_10 ^ 0U) & (temp_10 ^ temp_10_result)) < 0;
				}
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_80706F2;
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x80706E7U;

				// GetEntityType receives the word from tile+16 in R0; any result other than 1
				// returns 1.
				Funcs.GetEntityType(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80706E6)) return;

				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					// cmp r0, #1
					uint temp_11 = ctx.R0;
					uint temp_11_result = temp_11 - 1U;
					ctx.Z = temp_11_result == 0U;
					ctx.C = temp_11 >= 1U;
					ctx.V = (int)((temp_11 ^ 1U) & (temp_11 ^ temp_11_result)) < 0;
				}
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_807076A;
				} else {
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
				}
				// For type 1, the object's own +112 pointer must equal R6. A mismatch returns 1,
				// while equality falls through to the shared checks.
				ctx.R0 = Loads.Word(ctx.R5 + 16U, 0x42B042B0);
				ctx.R0 = Loads.Word(ctx.R0 + 112U, 0xD13BD13B);
				uint temp_v14 = ctx.R0;
				uint temp_v15 = ctx.R6;
				{
					uint temp_12 = temp_v14 - temp_v15;
					ctx.N = (int)temp_12 < 0;
					ctx.Z = temp_12 == 0;
					ctx.C = temp_v14 >= temp_v15;
					ctx.V = (int)((temp_v14 ^ temp_v15) & (temp_v14 ^ temp_12)) < 0;
				}
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_807076A;
				}
				// Reached either when tile+16 is zero or when the object there matched R6.
				L_80706F2:
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x80706F7U;

				// Only the low byte of the result matters, because the shift by 24 drops the
				// higher bits; for example, 0x100 counts as zero.
				Funcs.IsCurrentFixedRoomBossFight(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80706F6)) return;

				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = ctx.R0 << 24;
				uint temp_v19 = ctx.R0;
				{
					uint temp_13 = (temp_v19 - 0U);
					ctx.Z = temp_13 == 0;
					ctx.C = temp_v19 >= 0;
					ctx.V = (int)((temp_v19 ^ 0U) & (temp_v19 ^ temp_13)) < 0;
				}
				// A non-zero answer skips the +228 byte and held-item tests and goes straight to
				// the terrain checks.
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_8070714;
				} else {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
				}
				ctx.R0 = ctx.R6;
				ctx.R0 = ctx.R0 + 228U;
				// Reads one byte at R6+228; a value of exactly 3 returns 0.
				ctx.R0 = Memory.Read8(ctx.R0, 0xD02DD02D);
				uint temp_v26 = ctx.R0;
				{
					uint temp_16 = temp_v26 - 3;
					ctx.Z = temp_16 == 0;
					ctx.C = temp_v26 >= 3;
					ctx.V = (int)((temp_v26 ^ 3) & (temp_v26 ^ temp_16)) < 0;
				}
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_8070762;
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				}
				{
					// adds r0, r7, #0
					uint temp_0 = ctx.R7;
					uint temp_1 = 0U;
					uint temp_3 = (temp_0 + temp_1);
					ctx.C = temp_3 < temp_0;
					ctx.V = (~(temp_0 ^ temp_1) & (temp_0 ^ temp_3)) >> 31 != 0;
					ctx.R0 = temp_3;
				}
				{
					// movs r1, #9
					uint temp_17 = 9U;
					ctx.N = (int)temp_17 < 0;
					ctx.Z = temp_17 == 0;
					ctx.R1 = temp_17;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x807070FU;

				// HasHeldItem is called with the first argument and 9; a non-zero low byte returns
				// 0.
				Funcs.HasHeldItem(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807070E)) return;

				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = ctx.R0 << 24;
				uint temp_v31 = ctx.R0;
				{
					uint temp_17 = (temp_v31 - 0U);
					ctx.Z = temp_17 == 0;
					ctx.C = temp_v31 >= 0;
					ctx.V = (int)((temp_v31 ^ 0U) & (temp_v31 ^ temp_17)) < 0;
				}
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_8070762;
				}
				// Terrain checks, reached after a boss-fight answer of true, or after the byte
				// test and the held-item test both fail.
				L_8070714:
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
				{
					// movs r1, #2
					uint temp_18 = 2U;
					ctx.N = (int)temp_18 < 0;
					ctx.Z = temp_18 == 0;
					ctx.R1 = temp_18;
				}
				// Passes the signed halfword at R6+2 to GetCrossableTerrain; the low byte of its
				// result becomes the mode in R4, from 0 to 255.
				ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 0xFE06FE06);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x807071DU;

				Funcs.GetCrossableTerrain(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807071C)) return;

				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
				ctx.R0 = ctx.R0 << 24;
				ctx.R4 = ctx.R0 >> 24;
				// R5 takes the tile's low two flag bits, so it ranges from 0 to 3.
				ctx.R0 = Loads.Halfword(ctx.R5, 0x40054005);
				ctx.R5 = 3U;
				ctx.R5 &= ctx.R0;
				{
					// adds r0, r7, #0
					uint temp_0 = ctx.R7;
					uint temp_1 = 0U;
					uint temp_3 = (temp_0 + temp_1);
					ctx.C = temp_3 < temp_0;
					ctx.V = (~(temp_0 ^ temp_1) & (temp_0 ^ temp_3)) >> 31 != 0;
					ctx.R0 = temp_3;
				}
				{
					// movs r1, #0xc
					uint temp_19 = 12U;
					ctx.N = (int)temp_19 < 0;
					ctx.Z = temp_19 == 0;
					ctx.R1 = temp_19;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x807072FU;

				// A non-zero answer for skill 12 sets the mode to 2. The check for 13 follows and
				// sets 3, so when both are enabled the mode is 3.
				Funcs.IqSkillIsEnabled(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807072E)) return;

				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = ctx.R0 << 24;
				uint temp_v35 = ctx.R0;
				{
					ctx.Z = temp_v35 == 0U;
				}
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_8070736;
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				}
				ctx.R4 = 2U;
				L_8070736:
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				{
					// adds r0, r7, #0
					uint temp_r7_20 = ctx.R7;
					uint temp_20 = temp_r7_20;
					uint temp_21 = 0U;
					uint temp_22 = (temp_20 + temp_21);
					ctx.C = temp_22 < temp_20;
					ctx.V = (~(temp_20 ^ temp_21) & (temp_20 ^ temp_22)) >> 31 != 0;
					ctx.R0 = temp_22;
				}
				{
					// movs r1, #0xd
					uint temp_23 = 13U;
					ctx.N = (int)temp_23 < 0;
					ctx.Z = temp_23 == 0;
					ctx.R1 = temp_23;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x807073FU;

				Funcs.IqSkillIsEnabled(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807073E)) return;

				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = ctx.R0 << 24;
				uint temp_v40 = ctx.R0;
				{
					ctx.Z = temp_v40 == 0U;
				}
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_8070746;
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				}
				ctx.R4 = 3U;
				L_8070746:
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					// Mode dispatch: 1 goes to L_807075A, 2 to L_8070766 and 0 to L_807075E; any
					// other mode returns 0, for example mode 3 through L_8070754.
					uint temp_24 = ctx.R4 - 1U;
					ctx.Z = temp_24 == 0;
				}
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_807075A;
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				}
				{
					// cmp r4, #1
					uint temp_25 = ctx.R4;
					uint temp_25_result = temp_25 - 1U;
					ctx.N = (int)temp_25_result < 0;
					ctx.Z = temp_25_result == 0U;
					ctx.V = (int)((temp_25 ^ 1U) & (temp_25 ^ temp_25_result)) < 0;
				}
				if (!ctx.Z && ctx.N == ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_8070754;
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				}
				{
					// cmp r4, #0
					uint temp_26 = ctx.R4;
					uint temp_26_result = temp_26 - 0U;
					ctx.Z = temp_26_result == 0U;
					ctx.C = temp_26 >= 0U;
					ctx.V = (int)((temp_26 ^ 0U) & (temp_26 ^ temp_26_result)) < 0;
				}
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_807075E;
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_8070762;
				}
				L_8070754:
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					// cmp r4, #2
					uint temp_27 = ctx.R4;
					uint temp_27_result = temp_27 - 2U;
					ctx.Z = temp_27_result == 0U;
					ctx.C = temp_27 >= 2U;
					ctx.V = (int)((temp_27 ^ 2U) & (temp_27 ^ temp_27_result)) < 0;
				}
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_8070766;
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_8070762;
				}
				// Mode 1: an R5 of 2 returns 0, otherwise control falls into the mode-0 test, so
				// an R5 of 1 also returns 0 and 0 or 3 return 1.
				L_807075A:
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					// cmp r5, #2
					uint temp_28 = ctx.R5;
					uint temp_28_result = temp_28 - 2U;
					ctx.Z = temp_28_result == 0U;
					ctx.C = temp_28 >= 2U;
					ctx.V = (int)((temp_28 ^ 2U) & (temp_28 ^ temp_28_result)) < 0;
				}
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_8070762;
				}
				// Mode 0, and mode 1 falling through: only an R5 equal to 1 returns 0.
				L_807075E:
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					// cmp r5, #1
					uint temp_29 = ctx.R5;
					uint temp_29_result = temp_29 - 1U;
					ctx.Z = temp_29_result == 0U;
					ctx.C = temp_29 >= 1U;
					ctx.V = (int)((temp_29 ^ 1U) & (temp_29 ^ temp_29_result)) < 0;
				}
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_807076A;
				}
				// Common return-0 exit; pending events are serviced before the result is set.
				L_8070762:
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent)
					Recomp.HandleEvents(ctx);
				{
					// movs r0, #0
					uint temp_30 = 0U;
					ctx.N = (int)temp_30 < 0;
					ctx.Z = temp_30 == 0;
					ctx.R0 = temp_30;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L_807076C;
				// Mode 2: any non-zero R5 returns 0, and an R5 of 0 falls into the return-1 exit.
				L_8070766:
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					// cmp r5, #0
					uint temp_32 = ctx.R5;
					uint temp_32_result = temp_32 - 0U;
					ctx.Z = temp_32_result == 0U;
					ctx.C = temp_32 >= 0U;
					ctx.V = (int)((temp_32 ^ 0U) & (temp_32 ^ temp_32_result)) < 0;
				}
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_8070762;
				}
				// Common return-1 exit, reached by each failed bounds, flag, object or mode check.
				L_807076A:
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				{
					// movs r0, #1
					uint temp_33 = 1U;
					ctx.N = (int)temp_33 < 0;
					ctx.Z = temp_33 == 0;
					ctx.R0 = temp_33;
				}
				L_807076C:
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
				// Pops R4–R7 from the first four words pushed at entry.
				uint temp_r13_3 = ctx.R13;
				uint temp_r13_4 = temp_r13_3;
				ctx.R4 = Memory.Read32(temp_r13_4, 0x47084708);
				ctx.R5 = Memory.Read32(temp_r13_4 + 4, 0x47084708);
				ctx.R6 = Memory.Read32(temp_r13_4 + 8, 0x47084708);
				ctx.R7 = Memory.Read32(temp_r13_4 + 12, 0x47084708);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_4, 4);
				ctx.R13 = temp_r13_3 + 16U;
				uint temp_r13_5 = ctx.R13;
				uint temp_r13_6 = temp_r13_5;
				// R1 receives the saved LR from the fifth pushed word, leaving SP 20 bytes above
				// its value inside the routine.
				ctx.R1 = Memory.Read32(temp_r13_6, 0x00000000);
				ctx.R13 = temp_r13_5 + 4U;
				uint temp_35 = ctx.R1;
				Scheduler.Cycles += CPUTiming.JumpCycles(temp_35, (temp_35 & 1) != 0);
				// A popped address equal to the entry LR, ignoring bit 0, returns normally. Any
				// other target inside the checked address range throws, and one outside it is
				// dispatched through IndirectJump.
				if ((temp_35 & ~1UL) != return_addr) {
					if (    (temp_35 & ~1UL) >= 134678182UL && (temp_35 & ~1UL) < 134678386UL ) throw Recomp.JumpError("sub_80706A4", 134678384U, temp_35);
					Recomp.IndirectJump(ctx, temp_35);
				}
			}
		}
	}
}
