/*
 * Three handlers run item actions on an emulated ARM Thumb CPU, whose registers and N, Z, C, V
 * flags live in the shared RecompContext and whose memory is reached through Memory and Loads.
 * Each method pushes the registers it uses plus R14 onto the guest stack at R13 and charges every
 * step to Scheduler.Cycles. When the count reaches Scheduler.NextEvent it runs HandleEvents. At
 * the end it pops its return address and either returns to its C# caller or jumps elsewhere.
 * HandleSetItemAction_Async and HandleUnsetItemAction_Async walk the same 20-entry table of 4-byte
 * records, testing bits 1, 16 and 8 of each record's first byte. After every call, each method
 * checks Recomp.IsUnwinding before going on.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reads only R0, R13 and R14 as input: it sets a byte past a pointer stored at R0+112,
        /// then passes R0+4 and R1 = 0 to TryLeaderItemPickUp_Async.
        /// </summary>
        public static void HandlePickUpPlayerAction_Async(RecompContext ctx) {
			// R14Pre keeps the caller's return address without the Thumb bit, so the final pop can
			// tell a plain return from a jump elsewhere.
			uint R14Pre = ctx.R14 & ~1U;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 1, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			uint sp = ctx.R13;
			// Pushes only R14, a 4-byte frame that the epilogue pops back.
			Memory.Write32(sp - 4, ctx.R14);
			ctx.R13 = sp - 4;
			ctx.R1 = Loads.Word(ctx.R0 + 112, 570499585U);
			ctx.R1 += 72;
			ctx.R2 = 1;
			// Writes 1 to byte 72 past the address loaded from R0+112.
			Memory.Write8(ctx.R1, (byte)(ctx.R2));
			uint augend = ctx.R0;
			uint sum = augend + 4U;
			ctx.C = sum < augend;
			// V is set when both operands share a sign that the sum lacks; with the constant 4
			// that happens only for R0 from 0x7FFFFFFC to 0x7FFFFFFF.
			ctx.V = (int)((augend ^ sum) & (4U ^ sum)) < 0;
			ctx.R0 = sum;
			ctx.R1 = 0;
			// N and Z describe the R1 = 0 just above, replacing the add's N and Z while C and V
			// keep the add's values.
			ctx.N = false;
			ctx.Z = true;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// R14 holds the resume address plus the Thumb bit: 134637398 + 1 = 134637399. Every
			// call below uses the same +1 pairing.
			ctx.R14 = 134637399;
			Funcs.TryLeaderItemPickUp_Async(ctx);
			// If the callee is unwinding and TryResumeAt refuses the address after the call, the
			// method returns at once without popping its frame.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637398U)) {
				return;
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			sp = ctx.R13;
			// The popped R14 lands in R0, so the callee's R0 result is not handed back.
			ctx.R0 = Memory.Read32(sp, 0U);
			ctx.R13 = sp + 4;
			uint Result = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(Result, (Result & 1U) != 0U);
			if ((Result & ~1U) != R14Pre) {
				// The unsigned subtraction wraps addresses below 134637382 to huge values, so one
				// compare catches targets inside this function's own 20 bytes. For example,
				// 134637390 gives 8 and throws JumpError.
				if ((Result & ~1U) - (134637382U) < 20U) {
					throw Recomp.JumpError("HandlePickUpPlayerAction_Async", 134637400U, Result);
				}
				Recomp.IndirectJump(ctx, Result);
			}
        }

        /// <summary>
        /// R0 is kept in R5 for every log call, and the low byte of R1 becomes a flag in R7.
        /// sub_8044D90 yields R4. The table scan then either clears bit 16 in records or stops at
        /// the first record with bits 1, 16 and 8 set, and that outcome picks one of two reporting
        /// paths.
        /// </summary>
        public static void HandleSetItemAction_Async(RecompContext ctx) {
			uint R14Pre = ctx.R14 & ~1U;
			Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			uint sp = ctx.R13;
			// The five consecutive writes form a 20-byte frame, and SequentialSaving takes back
			// cycles for them. R4 to R7 hold values across calls, so they are restored in the
			// epilogue.
			Memory.Write32(sp - 20, ctx.R4);
			Memory.Write32(sp - 16, ctx.R5);
			Memory.Write32(sp - 12, ctx.R6);
			Memory.Write32(sp - 8, ctx.R7);
			Memory.Write32(sp - 4, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 20, 5);
			ctx.R13 = sp - 20;
			ctx.V = false;
			ctx.R5 = ctx.R0;
			ctx.R1 <<= 24;
			// Shifting left and then right by 24 keeps only the low byte: R1 = 0x1FF gives R7 =
			// 0xFF.
			ctx.R7 = ctx.R1 >> 24;
			ctx.C = (ctx.R1 & (1U << 23)) != 0U;
			// sub_8044D90 gets R0 unchanged, R1 = 0 and R2 = 254. Its R0 result moves to R4 and is
			// later used as a byte address.
			ctx.R1 = 0;
			ctx.R2 = 254;
			ctx.N = false;
			ctx.Z = false;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134637421;
			Funcs.sub_8044D90(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637420U)) {
				return;
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 0, 0, 1);
			ctx.R4 = ctx.R0;
			ctx.R3 = 0;
			ctx.R6 = 33797216;
			// alreadySet records that the scan stopped at a record with bits 1, 16 and 8 all set.
			bool alreadySet = false;
			do {
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				// Record i is at the word loaded from 33797216 plus 4 * i, and only its first byte
				// is read.
				ctx.R1 = ctx.R3 << 2;
				ctx.R0 = Loads.Word(ctx.R6, 2013952010U);
				ctx.R1 += ctx.R0;
				ctx.R2 = Memory.Read8(ctx.R1, 1074806800U);
				ctx.R0 = 1;
				ctx.R0 &= ctx.R2;
				ctx.Z = ctx.R0 == 0U;
				// Records lacking bit 1, or having bit 1 without bit 16, are skipped unchanged.
				if (ctx.Z == true) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else {
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					ctx.R0 = 16;
					ctx.R0 &= ctx.R2;
					ctx.Z = ctx.R0 == 0U;
					if (ctx.Z == true) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else {
						Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
						ctx.R0 = 8;
						ctx.R0 &= ctx.R2;
						ctx.N = (int)ctx.R0 < 0;
						ctx.Z = ctx.R0 == 0U;
						ctx.C = true;
						ctx.V = false;
						// Bit 8 ends the scan at once; records cleared earlier in this scan stay
						// cleared.
						if (ctx.Z == false) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							alreadySet = true;
							break;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
						// 239 has every low-byte bit except 16 set, so this write clears only bit
						// 16.
						ctx.R0 = 239;
						ctx.R0 &= ctx.R2;
						Memory.Write8(ctx.R1, (byte)(ctx.R0));
					}
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R3++;
				// The loop continues while R3 <= 19 as a signed compare (Z set, or N differing
				// from V). At R3 = 20 the difference is 1, N = V = 0 and the loop ends, so indices
				// 0 through 19 are visited.
				uint difference = ctx.R3 - 19U;
				ctx.N = (int)difference < 0;
				ctx.Z = difference == 0U;
				ctx.V = (int)((ctx.R3 ^ 19U) & (ctx.R3 ^ difference)) < 0;
				if (ctx.Z == true || !(ctx.N == ctx.V)) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					continue;
				}
				break;
			} while (true);
			if (alreadySet) {
				// In this path R1 still holds the stopping record's address when sub_8045BF8 is
				// called.
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
				ctx.R0 = 33742424;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134637555;
				Funcs.sub_8045BF8(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637554U)) {
					return;
				}
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
				ctx.R0 = 135236732;
				// The log call gets the word at 135236732 in R1 and the kept R5 in R0.
				ctx.R1 = Loads.Word(ctx.R0, 4159436779U);
				ctx.N = (int)ctx.R5 < 0;
				ctx.Z = ctx.R5 == 0U;
				ctx.C = false;
				ctx.V = false;
				ctx.R0 = ctx.R5;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134637565;
				Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637564U)) {
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else {
				// sub_8045BF8 gets R1 = R4, the pointer from sub_8044D90, and then PlaySoundEffect
				// runs with R0 = 307.
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
				ctx.R0 = 33742424;
				ctx.N = (int)ctx.R4 < 0;
				ctx.Z = ctx.R4 == 0U;
				ctx.C = false;
				ctx.V = false;
				ctx.R1 = ctx.R4;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134637479;
				Funcs.sub_8045BF8(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637478U)) {
					return;
				}
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
				ctx.R0 = 307;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134637485;
				Funcs.PlaySoundEffect(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637484U)) {
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				// A zero R7 byte skips message selection, but the bit-16 update below still runs.
				ctx.Z = ctx.R7 == 0;
				if (ctx.Z == true) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
					// Bit 8 of the byte at R4 picks the message. If clear, GetItemCategory is
					// asked about the byte at R4+2; if set, the word at 135236868 is used.
					ctx.R1 = Memory.Read8(ctx.R4, 1074282504U);
					ctx.R0 = 8;
					ctx.R0 &= ctx.R1;
					ctx.N = (int)ctx.R0 < 0;
					ctx.Z = ctx.R0 == 0U;
					ctx.C = true;
					ctx.V = false;
					// categoryMessageLogged keeps the shared log block below from logging a second
					// time.
					bool categoryMessageLogged = false;
					if (ctx.Z == true) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
						ctx.R0 = Memory.Read8(ctx.R4 + 2, 4194171389U);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134637527;
						Funcs.GetItemCategory(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637526U)) {
							return;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						// Only the low byte of GetItemCategory's result counts: 0x100 shifts to 0
						// and takes the 135236836 branch.
						ctx.R0 <<= 24;
						ctx.Z = ctx.R0 == 0;
						if (ctx.Z == false) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
							ctx.R0 = 135236840;
							ctx.R1 = Loads.Word(ctx.R0, 4159436779U);
							ctx.N = (int)ctx.R5 < 0;
							ctx.Z = ctx.R5 == 0U;
							ctx.C = false;
							ctx.V = false;
							ctx.R0 = ctx.R5;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134637587;
							Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637586U)) {
								return;
							}
							categoryMessageLogged = true;
						}
						else {
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
							ctx.R0 = 135236836;
						}
					}
					else {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
						ctx.R0 = 135236868;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					// Logs the word at the address left in R0, either 135236836 or 135236868.
					if (!categoryMessageLogged) {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
						ctx.R1 = Loads.Word(ctx.R0, 4159436779U);
						ctx.N = (int)ctx.R5 < 0;
						ctx.Z = ctx.R5 == 0U;
						ctx.C = false;
						ctx.V = false;
						ctx.R0 = ctx.R5;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134637543;
						Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637542U)) {
							return;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
				}
				// Runs on every normal-path exit: sets bit 16 in the byte at R4, then tests bit 8
				// of the updated value.
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
				ctx.R0 = Memory.Read8(ctx.R4, 1124156161U);
				ctx.R1 = 16U;
				ctx.R1 |= ctx.R0;
				Memory.Write8(ctx.R4, (byte)(ctx.R1));
				ctx.R0 = 8;
				ctx.R1 &= ctx.R0;
				ctx.N = (int)ctx.R1 < 0;
				ctx.Z = ctx.R1 == 0U;
				ctx.C = true;
				ctx.V = false;
				// The second sub_8045BF8 call and the 135236576 message happen only when bit 8 is
				// set and the R7 byte is nonzero.
				if (ctx.Z == true) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					ctx.N = (int)ctx.R7 < 0;
					ctx.Z = ctx.R7 == 0U;
					ctx.C = true;
					ctx.V = false;
					if (ctx.Z == true) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
						ctx.R0 = 33742424;
						ctx.N = (int)ctx.R4 < 0;
						ctx.Z = ctx.R4 == 0U;
						ctx.C = false;
						ctx.V = false;
						ctx.R1 = ctx.R4;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134637615;
						Funcs.sub_8045BF8(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637614U)) {
							return;
						}
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
						ctx.R0 = 135236576;
						ctx.R1 = Loads.Word(ctx.R0, 4159436779U);
						ctx.N = (int)ctx.R5 < 0;
						ctx.Z = ctx.R5 == 0U;
						ctx.C = false;
						ctx.V = false;
						ctx.R0 = ctx.R5;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134637625;
						Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637624U)) {
							return;
						}
					}
				}
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			sp = ctx.R13;
			// Restores R4 to R7 in push order; the return address sits in the next slot.
			ctx.R4 = Memory.Read32(sp + 0, 1191200512U);
			ctx.R5 = Memory.Read32(sp + 4, 1191200512U);
			ctx.R6 = Memory.Read32(sp + 8, 1191200512U);
			ctx.R7 = Memory.Read32(sp + 12, 1191200512U);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
			ctx.R13 = sp + 16;
			sp = ctx.R13;
			ctx.R0 = Memory.Read32(sp, 0U);
			ctx.R13 = sp + 4;
			uint Result = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(Result, (Result & 1U) != 0U);
			if ((Result & ~1U) != R14Pre) {
				// Targets from 134637406 through the next 238 bytes lie inside this function and
				// throw JumpError.
				if ((Result & ~1U) - (134637406U) < 238U) {
					throw Recomp.JumpError("HandleSetItemAction_Async", 134637628U, Result);
				}
				Recomp.IndirectJump(ctx, Result);
			}
        }

        /// <summary>
        /// Scans the same 20 records but continues after each record it clears, so several records
        /// can be unset in one call. R5 keeps R0 for log calls, and R6 keeps the low byte of R1.
        /// </summary>
        public static void HandleUnsetItemAction_Async(RecompContext ctx) {
			uint R14Pre = ctx.R14 & ~1U;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			uint sp = ctx.R13;
			// R4 is the loop index and must survive the calls inside the loop, so it is saved with
			// R5, R6 and R14 in a 16-byte frame.
			Memory.Write32(sp - 16, ctx.R4);
			Memory.Write32(sp - 12, ctx.R5);
			Memory.Write32(sp - 8, ctx.R6);
			Memory.Write32(sp - 4, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 16, 4);
			ctx.R13 = sp - 16;
			ctx.R5 = ctx.R0;
			ctx.R1 <<= 24;
			ctx.R6 = ctx.R1 >> 24;
			ctx.R4 = 0;
			do {
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				// The table base is reloaded on every pass because the calls inside the loop
				// overwrite R0.
				ctx.R0 = 33797216;
				ctx.R1 = ctx.R4 << 2;
				ctx.R0 = Loads.Word(ctx.R0, 2013952010U);
				ctx.R1 += ctx.R0;
				ctx.R2 = Memory.Read8(ctx.R1, 1074806800U);
				ctx.R0 = 1;
				ctx.R0 &= ctx.R2;
				ctx.Z = ctx.R0 == 0U;
				if (ctx.Z == true) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else {
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					ctx.R0 = 16;
					ctx.R0 &= ctx.R2;
					ctx.Z = ctx.R0 == 0U;
					if (ctx.Z == true) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else {
						Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
						ctx.R0 = 8;
						ctx.R0 &= ctx.R2;
						ctx.N = (int)ctx.R0 < 0;
						ctx.Z = ctx.R0 == 0U;
						ctx.C = true;
						ctx.V = false;
						if (ctx.Z == true) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else {
							// A record with bit 8 set leads to sub_8045BF8 and the 135236732
							// message, then ends the scan; later records are left untouched.
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
							ctx.R0 = 33742424;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134637695;
							Funcs.sub_8045BF8(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637694U)) {
								return;
							}
							Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
							ctx.R0 = 135236732;
							ctx.R1 = Loads.Word(ctx.R0, 4159436779U);
							ctx.N = (int)ctx.R5 < 0;
							ctx.Z = ctx.R5 == 0U;
							ctx.C = false;
							ctx.V = false;
							ctx.R0 = ctx.R5;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134637705;
							Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637704U)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						}
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 1, 0);
						ctx.R0 = 239;
						ctx.R0 &= ctx.R2;
						ctx.N = (int)ctx.R0 < 0;
						ctx.Z = ctx.R0 == 0U;
						// After bit 16 is cleared, sub_8045BF8 receives R1 still pointing at the
						// record, and then sound 307 plays.
						Memory.Write8(ctx.R1, (byte)(ctx.R0));
						ctx.R0 = 33742424;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134637733;
						Funcs.sub_8045BF8(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637732U)) {
							return;
						}
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
						ctx.R0 = 307;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134637739;
						Funcs.PlaySoundEffect(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637738U)) {
							return;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						// The 135236896 message is logged only when the R6 byte is nonzero.
						ctx.Z = ctx.R6 == 0;
						if (ctx.Z == true) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else {
							Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
							ctx.R0 = 135236896;
							ctx.R1 = Loads.Word(ctx.R0, 4159436779U);
							ctx.N = (int)ctx.R5 < 0;
							ctx.Z = ctx.R5 == 0U;
							ctx.C = false;
							ctx.V = false;
							ctx.R0 = ctx.R5;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134637753;
							Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637752U)) {
								return;
							}
						}
					}
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				// Same bound as the set scan: indices 0 through 19.
				ctx.R4++;
				uint difference = ctx.R4 - 19U;
				ctx.N = (int)difference < 0;
				ctx.Z = difference == 0U;
				ctx.C = ctx.R4 >= 19U;
				ctx.V = (int)((ctx.R4 ^ 19U) & (ctx.R4 ^ difference)) < 0;
				if (ctx.Z == true || !(ctx.N == ctx.V)) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					continue;
				}
				break;
			} while (true);
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			sp = ctx.R13;
			ctx.R4 = Memory.Read32(sp + 0, 1191200512U);
			ctx.R5 = Memory.Read32(sp + 4, 1191200512U);
			ctx.R6 = Memory.Read32(sp + 8, 1191200512U);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
			ctx.R13 = sp + 12;
			sp = ctx.R13;
			ctx.R0 = Memory.Read32(sp, 3730366040U);
			ctx.R13 = sp + 4;
			uint Result = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(Result, (Result & 1U) != 0U);
			if ((Result & ~1U) != R14Pre) {
				// Targets from 134637646 through the next 130 bytes lie inside this function and
				// throw JumpError.
				if ((Result & ~1U) - (134637646U) < 130U) {
					throw Recomp.JumpError("HandleUnsetItemAction_Async", 134637762U, Result);
				}
				Recomp.IndirectJump(ctx, Result);
			}
        }
    }
}
