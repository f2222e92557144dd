/*
 * Each method runs a guest routine against the registers and flags in RecompContext. It charges
 * its cost to the shared Cycles counter and services events when Cycles reaches NextEvent, at
 * entry and at some loop targets. Every method saves callee registers below R13 and pops them at
 * exit. Before each call it loads R14 with a return address and leaves early if an unwind cannot
 * resume there. At exit it pops the saved return address into R1 and checks it.
 * WaitForFlashWrite_Common polls through a function pointer until the low byte matches or a flag
 * byte turns nonzero. The erase methods write fixed byte sequences, call SetReadFlash1, then call
 * a routine whose address is read from memory; each method returns its result in R0.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Shifter;
using AGBModern;

namespace RecompiledFuncs;


public static partial class Funcs
{
	public static partial class Original
	{
		/// <summary>
		/// Takes a byte in R0, a value in R1 that is passed to each poll, and an expected byte in
		/// R2. It returns zero when a poll's low byte equals the expected byte; otherwise it
		/// returns the R0 byte with 0xA000 or 0xC000 ORed in, e.g. 0x01 becomes 0xA001.
		/// </summary>
		public static void WaitForFlashWrite_Common(RecompContext ctx)
		{
			// Entry R14 with bit 0 cleared; at exit the popped return address is compared with it
			// to tell a plain return from a redirected one.
			uint lr = ctx.R14 & 0xFFFFFFFEu;
			Cycles += CPUTiming.ROMFetch(10, 2, 2, 0, 0);
			if (Cycles >= NextEvent)
				Recomp.HandleEvents(ctx);
			// Stores R4–R7 and R14 at rising addresses below R13, then lowers R13 by 20; the exit
			// path reloads them from the same offsets, so both layouts must change together.
			Write32(ctx.R13 - 20u, ctx.R4);
			Write32(ctx.R13 - 16u, ctx.R5);
			Write32(ctx.R13 - 12u, ctx.R6);
			Write32(ctx.R13 - 8u, ctx.R7);
			Write32(ctx.R13 - 4u, ctx.R14);
			Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 20u, 5);
			ctx.R13 -= 20u;
			// R8 and R9 are saved by copying them through R6 and R7, which are already preserved,
			// and are restored at exit by way of R3 and R4.
			ctx.R7 = ctx.R9;
			ctx.R6 = ctx.R8;
			Write32(ctx.R13 - 8u, ctx.R6);
			Write32(ctx.R13 - 4u, ctx.R7);
			Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 8u, 2);
			ctx.R13 -= 8u;
			ctx.R4 = ctx.R1;
			// Shifting left and then right by 24 keeps only the low byte, zero-extended: R0 =
			// 0x1FF leaves R7 = 0xFF; R2 becomes the expected byte in R5 the same way.
			ctx.R0 = ctx.R0 << 24;
			ctx.R7 = ctx.R0 >> 24;
			ctx.R2 = ctx.R2 << 24;
			ctx.R5 = ctx.R2 >> 24;
			// R8 holds the result and starts at zero, which is the value returned when a poll
			// matches.
			ctx.R0 = 0u;
			ctx.R8 = ctx.R0;
			// Adding zero copies R7 into R0 as the argument for StartFlashTimer; because the value
			// is unchanged, C and V always come out false.
			ctx.R0 = ctx.R7 + 0u;
			ctx.N = (int)(ctx.R0) < 0;
			ctx.Z = ctx.R0 == 0;
			ctx.C = ctx.R0 < ctx.R7;
			ctx.V = (int)((ctx.R7 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// R14 gets the resume address with bit 0 set; if an unwind is under way and cannot
			// resume there, the method returns at once without restoring its frame.
			ctx.R14 = 134941157u;
			StartFlashTimer(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134941156u)) return;
			Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 1, 1);
			// R6 is the address of the polling function pointer, which is reread before every
			// call; R9 is the address that receives byte 240 when the wait ends in a mismatch.
			ctx.R6 = 33796116u;
			ctx.R1 = 234902869u;
			ctx.R9 = ctx.R1;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L_fragment_end_3;
		// Reached when bit 0x20 of a poll was set and a follow-up poll still differs: writes 240
		// through R9 and picks 0xA000 as the flag to merge.
		L_fragment_start_0:
			Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
			if (Cycles >= NextEvent)
				Recomp.HandleEvents(ctx);
			ctx.R0 = 240u;
			ctx.R1 = ctx.R9;
			Write8(ctx.R1, (byte)ctx.R0);
			ctx.R0 = 160u;
			// Carry takes the last bit shifted out by a left shift of 8, which is bit 24 of the
			// old value; for 160 that bit is clear.
			ctx.C = (ctx.R0 & (1u << 24)) != 0;
			ctx.R0 = ctx.R0 << 8;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L_fragment_end_2;
		// Reached when bit 0x20 of a mismatched poll was clear. While the byte read here is zero
		// the code loops back to poll again, so the wait ends only on a match or once that byte
		// turns nonzero.
		L_fragment_start_1:
			Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
			if (Cycles >= NextEvent)
				Recomp.HandleEvents(ctx);
			ctx.R0 = 33796112u;
			ctx.R0 = Read8(ctx.R0, 3490828305u);
			ctx.Z = ctx.R0 == 0;
			if (ctx.Z) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L_fragment_end_3;
			}
			Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
			// Polls once more after that byte turned nonzero; a match still returns zero, and a
			// mismatch writes 240 through R9 and merges 0xC000.
			ctx.R1 = Loads.Word(ctx.R6, 4026593280u);
			ctx.R0 = ctx.R4 + 0u;
			ctx.N = (int)(ctx.R0) < 0;
			ctx.Z = ctx.R0 == 0;
			ctx.C = ctx.R0 < ctx.R4;
			ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134941201u;
			_call_via_r1(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134941200u)) return;
			Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = ctx.R0 << 24;
			ctx.R0 = ctx.R0 >> 24;
			ctx.R1 = ctx.R0 - ctx.R5;
			ctx.N = (int)(ctx.R1) < 0;
			ctx.Z = ctx.R1 == 0;
			ctx.C = ctx.R0 >= ctx.R5;
			ctx.V = (int)((ctx.R0 ^ ctx.R5) & (ctx.R0 ^ ctx.R1)) < 0;
			if (ctx.Z) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L_fragment_end_4;
			}
			Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
			ctx.R0 = 240u;
			ctx.R1 = ctx.R9;
			Write8(ctx.R1, (byte)ctx.R0);
			ctx.R0 = 192u;
			ctx.C = (ctx.R0 & (1u << 24)) != 0;
			ctx.R0 = ctx.R0 << 8;
		// Merges the chosen flag into the saved low byte and stores it as the result, e.g. R7 =
		// 0x05 with 0xC000 gives 0xC005.
		L_fragment_end_2:
			Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R7 = ctx.R7 | ctx.R0;
			ctx.N = (int)(ctx.R7) < 0;
			ctx.Z = ctx.R7 == 0;
			ctx.R8 = ctx.R7;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L_fragment_end_4;
		// Main poll: loads the function pointer from R6, passes R4 in R0 and compares the returned
		// low byte with R5.
		L_fragment_end_3:
			Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
			ctx.R1 = Loads.Word(ctx.R6, 4026593280u);
			ctx.R0 = ctx.R4 + 0u;
			ctx.N = (int)(ctx.R0) < 0;
			ctx.Z = ctx.R0 == 0;
			ctx.C = ctx.R0 < ctx.R4;
			ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134941237u;
			_call_via_r1(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134941236u)) return;
			Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = ctx.R0 << 24;
			ctx.R1 = ctx.R0 >> 24;
			ctx.R0 = ctx.R1 - ctx.R5;
			ctx.N = (int)(ctx.R0) < 0;
			ctx.Z = ctx.R0 == 0;
			ctx.C = ctx.R1 >= ctx.R5;
			ctx.V = (int)((ctx.R1 ^ ctx.R5) & (ctx.R1 ^ ctx.R0)) < 0;
			if (ctx.Z) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				// On a mismatch, bit 0x20 of the returned byte picks the path: clear goes to the
				// byte check at L_fragment_start_1; set triggers one more poll, and a mismatch
				// there leads to L_fragment_start_0.
				Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R0 = 32u;
				ctx.R0 = ctx.R0 & ctx.R1;
				ctx.Z = ctx.R0 == 0;
				if (ctx.Z) {
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_fragment_start_1;
				}
				Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
				ctx.R1 = Loads.Word(ctx.R6, 4026593280u);
				ctx.R0 = ctx.R4 + 0u;
				ctx.N = (int)(ctx.R0) < 0;
				ctx.Z = ctx.R0 == 0;
				ctx.C = ctx.R0 < ctx.R4;
				ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134941261u;
				_call_via_r1(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134941260u)) return;
				Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R0 = ctx.R0 << 24;
				ctx.R0 = ctx.R0 >> 24;
				ctx.R1 = ctx.R0 - ctx.R5;
				ctx.N = (int)(ctx.R1) < 0;
				ctx.Z = ctx.R1 == 0;
				ctx.C = ctx.R0 >= ctx.R5;
				ctx.V = (int)((ctx.R0 ^ ctx.R5) & (ctx.R0 ^ ctx.R1)) < 0;
				if (!ctx.Z) {
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_fragment_start_0;
				}
			}
		// All paths meet here with the result in R8, and StopFlashTimer runs before the frame is
		// torn down.
		L_fragment_end_4:
			Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134941273u;
			StopFlashTimer(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134941272u)) return;
			Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
			// R0 takes the result before R8 is reloaded from the stack.
			ctx.R0 = ctx.R8;
			ctx.R3 = Read32(ctx.R13, 1184974497u);
			ctx.R4 = Read32(ctx.R13 + 4u, 1184974497u);
			Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
			ctx.R13 += 8u;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			ctx.R4 = Read32(ctx.R13, 1191724808u);
			ctx.R5 = Read32(ctx.R13 + 4u, 1191724808u);
			ctx.R6 = Read32(ctx.R13 + 8u, 1191724808u);
			ctx.R7 = Read32(ctx.R13 + 12u, 1191724808u);
			Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
			ctx.R13 += 16u;
			// The saved R14 is popped into R1 rather than into the program counter, so the return
			// can be checked against lr.
			ctx.R1 = Read32(ctx.R13, 0u);
			ctx.R13 += 4u;
			Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
			// A popped address that differs from the entry lr counts as a jump. Unsigned
			// subtraction wraps anything below the base to a large value, so only targets in the
			// 156-byte window from the base raise JumpError; every other target goes to
			// IndirectJump.
			if ((ctx.R1 & 0xFFFFFFFE) != lr) {
				if ((ctx.R1 & 0xFFFFFFFE) - 134941130u < 156)
					throw Recomp.JumpError("WaitForFlashWrite_Common", 134941284u, ctx.R1);
				Recomp.IndirectJump(ctx, ctx.R1);
			}
		}

		/// <summary>
		/// Writes a six-byte sequence and calls SetReadFlash1 with a 64-byte stack buffer. It then
		/// calls the routine whose address is read from 33796120 with R0 = 3, R1 = 224 &lt;&lt; 20
		/// and R2 = 255, and returns that call's result cut to 16 bits.
		/// </summary>
		public static void EraseFlashChip_MX(RecompContext ctx)
		{
			uint lr = ctx.R14 & 0xFFFFFFFEu;
			Cycles += 8 + CPUTiming.ROMFetch(7, 11, 8, 8, 2);
			if (Cycles >= NextEvent)
				Recomp.HandleEvents(ctx);
			Write32(ctx.R13 - 16u, ctx.R4);
			Write32(ctx.R13 - 12u, ctx.R5);
			Write32(ctx.R13 - 8u, ctx.R6);
			Write32(ctx.R13 - 4u, ctx.R14);
			Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 16u, 4);
			ctx.R13 -= 16u;
			// Reserves 64 bytes of scratch space; R0 carries its address into SetReadFlash1, and
			// it is released before the saved registers are reloaded.
			ctx.R13 -= 64u;
			ctx.R5 = 67109380u;
			ctx.R1 = Loads.Halfword(ctx.R5, 1076969521u);
			// The mask 65532 clears bits 0 and 1 of the halfword read through R5; the halfword at
			// offset 16 of the structure whose pointer is stored at 33796128 is ORed in before
			// writing back.
			ctx.R6 = 65532u;
			ctx.R1 = ctx.R1 & ctx.R6;
			ctx.R0 = 33796128u;
			ctx.R0 = Loads.Word(ctx.R0, 1124156161u);
			ctx.R0 = Loads.Halfword(ctx.R0 + 16u, 2150203433u);
			ctx.R1 = ctx.R1 | ctx.R0;
			Write16(ctx.R5, (ushort)ctx.R1);
			// The bytes 170, 85, 128, 170, 85, 16 alternate between the addresses in R1 and R3; R4
			// and R2 keep 170 and 85 so the pair can be written twice.
			ctx.R1 = 234902869u;
			ctx.R4 = 170u;
			Write8(ctx.R1, (byte)ctx.R4);
			ctx.R3 = 234891946u;
			ctx.R2 = 85u;
			Write8(ctx.R3, (byte)ctx.R2);
			ctx.R0 = 128u;
			Write8(ctx.R1, (byte)ctx.R0);
			Write8(ctx.R1, (byte)ctx.R4);
			Write8(ctx.R3, (byte)ctx.R2);
			ctx.R0 = 16u;
			ctx.N = (int)(ctx.R0) < 0;
			ctx.Z = ctx.R0 == 0;
			Write8(ctx.R1, (byte)ctx.R0);
			ctx.R0 = ctx.R13;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134941341u;
			SetReadFlash1(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134941340u)) return;
			Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
			ctx.R0 = 33796120u;
			ctx.R1 = 224u;
			ctx.C = (ctx.R1 & (1u << 12)) != 0;
			ctx.R1 = ctx.R1 << 20;
			ctx.R3 = Loads.Word(ctx.R0, 587145983u);
			ctx.R0 = 3u;
			ctx.R2 = 255u;
			ctx.N = (int)(ctx.R2) < 0;
			ctx.Z = ctx.R2 == 0;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134941357u;
			_call_via_r3(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134941356u)) return;
			Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 1, 2);
			// Keeps the low 16 bits of the call result as the return value, then rewrites the same
			// halfword with bits 0 and 1 set to 3.
			ctx.R0 = ctx.R0 << 16;
			ctx.C = (ctx.R0 & (1u << 15)) != 0;
			ctx.R0 = ctx.R0 >> 16;
			ctx.R1 = Loads.Halfword(ctx.R5, 570630659u);
			ctx.R1 = ctx.R1 & ctx.R6;
			ctx.R2 = 3u;
			ctx.R1 = ctx.R1 | ctx.R2;
			ctx.N = (int)(ctx.R1) < 0;
			ctx.Z = ctx.R1 == 0;
			Write16(ctx.R5, (ushort)ctx.R1);
			ctx.R13 += 64u;
			ctx.R4 = Read32(ctx.R13, 1191724808u);
			ctx.R5 = Read32(ctx.R13 + 4u, 1191724808u);
			ctx.R6 = Read32(ctx.R13 + 8u, 1191724808u);
			Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
			ctx.R13 += 12u;
			ctx.R1 = Read32(ctx.R13, 0u);
			ctx.R13 += 4u;
			Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
			if ((ctx.R1 & 0xFFFFFFFE) != lr) {
				if ((ctx.R1 & 0xFFFFFFFE) - 134941290u < 114)
					throw Recomp.JumpError("EraseFlashChip_MX", 134941376u, ctx.R1);
				Recomp.IndirectJump(ctx, ctx.R1);
			}
		}

		/// <summary>
		/// Takes a sector index in the low 16 bits of R0. An index at or above the limit read from
		/// offset 10 of the same structure returns 33023 straight away. Otherwise it selects a
		/// bank, tries the erase with at most one retry and returns the 16-bit poll result.
		/// </summary>
		public static void EraseFlashSector_MX(RecompContext ctx)
		{
			uint lr = ctx.R14 & 0xFFFFFFFEu;
			Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
			if (Cycles >= NextEvent)
				Recomp.HandleEvents(ctx);
			Write32(ctx.R13 - 20u, ctx.R4);
			Write32(ctx.R13 - 16u, ctx.R5);
			Write32(ctx.R13 - 12u, ctx.R6);
			Write32(ctx.R13 - 8u, ctx.R7);
			Write32(ctx.R13 - 4u, ctx.R14);
			Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 20u, 5);
			ctx.R13 -= 20u;
			ctx.R13 -= 64u;
			ctx.R0 = ctx.R0 << 16;
			ctx.R6 = ctx.R0 >> 16;
			ctx.R0 = 33796128u;
			ctx.R0 = Loads.Word(ctx.R0, 1116095110u);
			ctx.R0 = Loads.Halfword(ctx.R0 + 10u, 3540439814u);
			ctx.R1 = ctx.R6 - ctx.R0;
			ctx.N = (int)(ctx.R1) < 0;
			ctx.Z = ctx.R1 == 0;
			ctx.C = ctx.R6 >= ctx.R0;
			ctx.V = (int)((ctx.R6 ^ ctx.R0) & (ctx.R6 ^ ctx.R1)) < 0;
			// Unsigned compare: C set means R6 >= limit, so a limit of 16 with R6 = 16 takes this
			// exit.
			if (ctx.C) {
				Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
				ctx.R0 = 33023u;
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L_fragment_end_0;
			}
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
			// The bank argument is (R6 >> 4) & 0xFF, so R6 = 0x23 passes 2; afterwards R6 keeps
			// only its low four bits, 3.
			ctx.R0 = ctx.R6 >> 4;
			ctx.R0 = ctx.R0 << 24;
			ctx.C = (ctx.R0 & (1u << 23)) != 0;
			ctx.R0 = ctx.R0 >> 24;
			ctx.N = (int)(ctx.R0) < 0;
			ctx.Z = ctx.R0 == 0;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134941447u;
			SwitchFlashBank(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134941446u)) return;
			Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 = 15u;
			ctx.R6 = ctx.R6 & ctx.R0;
			// R7 marks the retry: zero on the first attempt, and set to 1 before the single
			// repeat.
			ctx.R7 = 0u;
		L_fragment_start_0:
			Cycles += 10 + CPUTiming.ROMFetch(10, 10, 9, 8, 4);
			if (Cycles >= NextEvent)
				Recomp.HandleEvents(ctx);
			ctx.R3 = 67109380u;
			ctx.R1 = Loads.Halfword(ctx.R3, 1073823745u);
			ctx.R0 = 65532u;
			ctx.R1 = ctx.R1 & ctx.R0;
			ctx.R0 = 33796128u;
			ctx.R2 = Loads.Word(ctx.R0, 1124156161u);
			ctx.R0 = Loads.Halfword(ctx.R2 + 16u, 2149154841u);
			ctx.R1 = ctx.R1 | ctx.R0;
			Write16(ctx.R3, (ushort)ctx.R1);
			// The target is R6 shifted left by the byte at offset 8 of the structure, plus 224 <<
			// 20; a shift of 12 with R6 = 3 gives 0x3000 + 0x0E000000.
			ctx.R4 = Read8(ctx.R2 + 8u, 1084244128u);
			ctx.R0 = ctx.R6 + 0u;
			ctx.C = ctx.R0 < ctx.R6;
			ctx.R0 = LSL(ctx.R0, ctx.R4 & 255u);
			ctx.R4 = ctx.R0;
			ctx.R0 = 224u;
			ctx.R0 = ctx.R0 << 20;
			uint sum = ctx.R4 + ctx.R0;
			ctx.C = sum < ctx.R4;
			ctx.V = (int)((ctx.R4 ^ sum) & (ctx.R0 ^ sum)) < 0;
			ctx.R4 = sum;
			// Writes the same five leading bytes as EraseFlashChip_MX, but the final byte, 48,
			// goes to the computed address in R4.
			ctx.R1 = 234902869u;
			ctx.R5 = 170u;
			Write8(ctx.R1, (byte)ctx.R5);
			ctx.R3 = 234891946u;
			ctx.R2 = 85u;
			Write8(ctx.R3, (byte)ctx.R2);
			ctx.R0 = 128u;
			Write8(ctx.R1, (byte)ctx.R0);
			Write8(ctx.R1, (byte)ctx.R5);
			Write8(ctx.R3, (byte)ctx.R2);
			ctx.R0 = 48u;
			ctx.N = (int)(ctx.R0) < 0;
			ctx.Z = ctx.R0 == 0;
			Write8(ctx.R4, (byte)ctx.R0);
			ctx.R0 = ctx.R13;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134941515u;
			SetReadFlash1(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134941514u)) return;
			// Calls the routine whose address is read from 33796120 with R0 = 2, R1 = the target
			// address and R2 = 255.
			Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
			ctx.R0 = 33796120u;
			ctx.R3 = Loads.Word(ctx.R0, 471931937u);
			ctx.R0 = 2u;
			ctx.R1 = ctx.R4 + 0u;
			ctx.C = ctx.R1 < ctx.R4;
			ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0 ^ ctx.R1)) < 0;
			ctx.R2 = 255u;
			ctx.N = (int)(ctx.R2) < 0;
			ctx.Z = ctx.R2 == 0;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134941529u;
			_call_via_r3(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134941528u)) return;
			Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
			ctx.R0 = ctx.R0 << 16;
			ctx.R3 = ctx.R0 >> 16;
			// 160 << 8 is 0xA000; a result with none of those bits set goes straight to the exit,
			// otherwise the erase repeats once.
			ctx.R0 = 160u;
			ctx.R0 = ctx.R0 << 8;
			ctx.R0 = ctx.R0 & ctx.R3;
			ctx.Z = ctx.R0 == 0;
			if (ctx.Z) {
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L_fragment_end_1;
			}
			Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			ctx.Z = ctx.R7 == 0;
			if (ctx.Z) {
				Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				ctx.R7 = 1u;
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L_fragment_start_0;
			}
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		L_fragment_end_1:
			Cycles += 3 + CPUTiming.ROMFetch(4, 3, 2, 2, 1);
			ctx.R2 = 67109380u;
			ctx.R0 = Loads.Halfword(ctx.R2, 1074282504u);
			ctx.R1 = 65532u;
			ctx.R0 = ctx.R0 & ctx.R1;
			ctx.R1 = 3u;
			ctx.R0 = ctx.R0 | ctx.R1;
			Write16(ctx.R2, (ushort)ctx.R0);
			ctx.R0 = ctx.R3 + 0u;
			ctx.N = (int)(ctx.R0) < 0;
			ctx.Z = ctx.R0 == 0;
			ctx.C = ctx.R0 < ctx.R3;
			ctx.V = (int)((ctx.R3 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
		// Shared exit, also reached by the out-of-range path, which skips the halfword rewrite.
		L_fragment_end_0:
			Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			ctx.R13 += 64u;
			ctx.R4 = Read32(ctx.R13, 1191724808u);
			ctx.R5 = Read32(ctx.R13 + 4u, 1191724808u);
			ctx.R6 = Read32(ctx.R13 + 8u, 1191724808u);
			ctx.R7 = Read32(ctx.R13 + 12u, 1191724808u);
			Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
			ctx.R13 += 16u;
			ctx.R1 = Read32(ctx.R13, 33817092u);
			ctx.R13 += 4u;
			Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
			// Same return check as the other methods, with a 202-byte window.
			if ((ctx.R1 & 0xFFFFFFFE) != lr) {
				if ((ctx.R1 & 0xFFFFFFFE) - 134941406u < 202)
					throw Recomp.JumpError("EraseFlashSector_MX", 134941598u, ctx.R1);
				Recomp.IndirectJump(ctx, ctx.R1);
			}
		}
	}
}
