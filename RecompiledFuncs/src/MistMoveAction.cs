/*
 * Four move-action handlers run as emulated Thumb routines against a shared RecompContext. Each
 * one charges cycles to Scheduler, services pending events, and saves registers on the stack
 * addressed by R13. Helpers are called with R14 set to the address to resume at, and after every
 * call the handler checks IsUnwinding and TryResumeAt. At the end it pops the saved return address
 * into R1 and returns normally when that matches the caller's R14; otherwise it either throws
 * JumpError or hands off to IndirectJump. Mist and Safeguard apply a status and return 1, Fissure
 * returns a stack byte, and Extrasensory returns 1 only if the damaging move landed.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		/// <summary>
		/// Applies MistStatusTarget to the registers the caller passed, unchanged, and always
		/// returns 1 in R0.
		/// </summary>
		public static void MistMoveAction(RecompContext ctx) {
			// The caller's return address with bit 0 cleared, so Thumb-tagged and untagged
			// addresses compare equal at the exit check.
			uint __retaddr__ = ctx.R14 & 0xFFFFFFFE;
			Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
			// Events are serviced only once the cycle count reaches Scheduler.NextEvent, which
			// happens before any register or memory change.
			if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
			uint push_value = ctx.R14;
			uint push_addr = ctx.R13;
			Write32(push_addr - 4, push_value);
			ctx.R13 = push_addr - 4;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// The resume address has bit 0 set, and TryResumeAt below receives the same address
			// with that bit cleared.
			ctx.R14 = 0x80590CF;
			Funcs.MistStatusTarget(ctx);
			// While unwinding, execution continues only if TryResumeAt accepts this call site;
			// otherwise the handler returns immediately, leaving the stack as it is.
			if (IsUnwinding && !TryResumeAt(0x80590CE)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
			// R0 becomes the constant 1, with N cleared and Z cleared to match.
			uint UINT_08072da7 = 1;
			ctx.N = ((int)UINT_08072da7 < 0);
			ctx.Z = (UINT_08072da7 == 0);
			ctx.R0 = UINT_08072da7;
			uint pop_addr = ctx.R13;
			// The saved link value is popped into R1, not PC, so it goes through the return check
			// below.
			ctx.R1 = Read32(pop_addr, 3052451312u);
			ctx.R13 = pop_addr + 4;
			uint jump_target = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
			// A popped address equal to __retaddr__ is a plain return; any other address is
			// treated as a jump.
			if ((jump_target & 0xFFFFFFFE) != __retaddr__) {
				// The unsigned subtraction wraps for addresses below 0x80590CA, so only targets
				// inside the ten bytes starting there throw. For example, 0x80590D0 minus
				// 0x80590CA gives 6, which is below 10, so it throws.
				if ((jump_target & 0xFFFFFFFE) - 0x80590CA < 10) throw JumpError("MistMoveAction", 0x80590D2, jump_target);
				IndirectJump(ctx, jump_target);
			}
		}
		/// <summary>
		/// Takes R0 (kept in R8), R1 (kept in R6), R2 (kept in R5) and R3 (kept in R7), and returns
		/// the byte stored at R13+24 in R0.
		/// </summary>
		public static void FissureMoveAction(RecompContext ctx) {
			uint __retaddr__ = ctx.R14 & 0xFFFFFFFE;
			Scheduler.Cycles += CPUTiming.ROMFetch(11, 3, 3, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
			uint push_value = ctx.R4;
			uint push_addr = ctx.R13;
			Write32(push_addr - 20, push_value);
			push_value = ctx.R5;
			Write32(push_addr - 16, push_value);
			push_value = ctx.R6;
			Write32(push_addr - 12, push_value);
			push_value = ctx.R7;
			Write32(push_addr - 8, push_value);
			push_value = ctx.R14;
			Write32(push_addr - 4, push_value);
			// The five stores land at consecutive addresses, so SequentialSaving takes back the
			// extra cost they were charged above.
			Scheduler.Cycles -= CPUTiming.SequentialSaving(push_addr - 20, 5);
			ctx.R13 = push_addr - 20;
			// R8 and R9 are copied through R7 and R6 and pushed, so that R8 sits at the lower
			// address. The epilogue pops them into R3 and R4 and moves them back.
			ctx.R7 = ctx.R9;
			ctx.R6 = ctx.R8;
			push_value = ctx.R7;
			push_addr = ctx.R13;
			Write32(push_addr - 4, push_value);
			push_value = ctx.R6;
			Write32(push_addr - 8, push_value);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(push_addr - 8, 2);
			ctx.R13 = push_addr - 8;
			// 28 bytes of locals: six outgoing stack words at R13..R13+20, and the result byte at
			// R13+24.
			ctx.R13 = ctx.R13 - 28;
			ctx.R8 = ctx.R0;
			ctx.R6 = ctx.R1;
			ctx.R5 = ctx.R2;
			ctx.R7 = ctx.R3;
			// R9 is set to 0 and reused later as the fourth outgoing stack word. The result byte
			// starts at 0.
			ctx.R0 = 0;
			ctx.R9 = ctx.R0;
			ctx.R0 = ctx.R13 + 24;
			ctx.R1 = ctx.R9;
			Write8(ctx.R0, (byte)ctx.R1);
			// Adding zero models a flag-setting register move, so the result equals R5 and C and V
			// always come out false.
			uint UINT_080728ac = ctx.R5;
			uint UINT_0807298a = 0;
			uint UINT_08072912 = UINT_080728ac + UINT_0807298a;
			ctx.N = ((int)UINT_08072912 < 0);
			ctx.Z = (UINT_08072912 == 0);
			ctx.C = (UINT_08072912 < UINT_080728ac);
			ctx.V = (int)((UINT_080728ac ^ UINT_08072912) & (UINT_0807298a ^ UINT_08072912)) < 0;
			ctx.R0 = UINT_08072912;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80590F7;
			Funcs.GetMoveType(ctx);
			if (IsUnwinding && !TryResumeAt(0x80590F6)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
			// Shifting left 24 then right 24 keeps only the low byte of GetMoveType's result, for
			// example 0x1234 becomes 0x34.
			ctx.R1 = ctx.R0;
			ctx.R1 = ctx.R1 << 24;
			ctx.R1 = ctx.R1 >> 24;
			uint UINT_08072a2e = ctx.R6;
			uint UINT_08072a32 = 0;
			uint UINT_08072a57 = UINT_08072a2e + UINT_08072a32;
			ctx.N = ((int)UINT_08072a57 < 0);
			ctx.Z = (UINT_08072a57 == 0);
			ctx.C = (UINT_08072a57 < UINT_08072a2e);
			ctx.V = (int)((UINT_08072a2e ^ UINT_08072a57) & (UINT_08072a32 ^ UINT_08072a57)) < 0;
			ctx.R0 = UINT_08072a57;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8059103;
			Funcs.sub_806F4A4(ctx);
			if (IsUnwinding && !TryResumeAt(0x8059102)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
			ctx.R0 = ctx.R0 << 24;
			ctx.R0 = ctx.R0 >> 24;
			// Computing -R0 | R0 and then shifting right by 31 gives 1 for any nonzero byte and 0
			// for zero. For example, 3 gives 0xFFFFFFFF, so R4 is 1, while 0 stays 0.
			ctx.R1 = 0 - ctx.R0;
			ctx.R1 = ctx.R1 | ctx.R0;
			ctx.R4 = ctx.R1 >> 31;
			uint UINT_08072b08 = ctx.R6;
			uint UINT_08072b0c = 0;
			uint UINT_08072b0d = UINT_08072b08 + UINT_08072b0c;
			ctx.C = (UINT_08072b0d < UINT_08072b08);
			ctx.V = (int)((UINT_08072b08 ^ UINT_08072b0d) & (UINT_08072b0c ^ UINT_08072b0d)) < 0;
			ctx.R0 = UINT_08072b0d;
			// AbilityIsActive is called with R6 and the constant 55. A nonzero low byte in its
			// result forces R4 to 0.
			uint UINT_08072b16 = 55;
			ctx.N = ((int)UINT_08072b16 < 0);
			ctx.Z = (UINT_08072b16 == 0);
			ctx.R1 = UINT_08072b16;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8059115;
			Funcs.AbilityIsActive(ctx);
			if (IsUnwinding && !TryResumeAt(0x8059114)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 = ctx.R0 << 24;
			uint UINT_08072b21 = ctx.R0;
			ctx.Z = (UINT_08072b21 == 0x0);
			// Only the low byte matters, because the left shift by 24 discards the upper bits.
			if (ctx.Z == true) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				ctx.R4 = 0;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			uint UINT_08072a97 = ctx.R4;
			ctx.Z = (UINT_08072a97 == 0x0);
			// When R4 is 0, a message is shown and the result byte stays 0. Otherwise the move is
			// carried out through sub_806F370_Async.
			if (ctx.Z == true) {
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
				// R2 is loaded from ROM at 0x80FEB88 and passed to the message routine with R8 and
				// R6.
				ctx.R0 = 0x80FEB88;
				ctx.R2 = Word(ctx.R0, 472980529u);
				ctx.R0 = ctx.R8;
				uint UINT_08059124 = ctx.R6;
				uint UINT_08059125 = 0;
				uint UINT_08059126 = UINT_08059124 + UINT_08059125;
				ctx.N = ((int)UINT_08059126 < 0);
				ctx.Z = (UINT_08059126 == 0);
				ctx.C = (UINT_08059126 < UINT_08059124);
				ctx.V = (int)((UINT_08059124 ^ UINT_08059126) & (UINT_08059125 ^ UINT_08059126)) < 0;
				ctx.R1 = UINT_08059126;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x805912D;
				Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
				if (IsUnwinding && !TryResumeAt(0x805912C)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				uint UINT_08072b26 = ctx.R5;
				uint UINT_08072b2a = 0;
				uint UINT_08072b2b = UINT_08072b26 + UINT_08072b2a;
				ctx.N = ((int)UINT_08072b2b < 0);
				ctx.Z = (UINT_08072b2b == 0);
				ctx.C = (UINT_08072b2b < UINT_08072b26);
				ctx.V = (int)((UINT_08072b26 ^ UINT_08072b2b) & (UINT_08072b2a ^ UINT_08072b2b)) < 0;
				ctx.R0 = UINT_08072b2b;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x805913B;
				Funcs.GetMoveType(ctx);
				if (IsUnwinding && !TryResumeAt(0x805913A)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
				// The move type from GetMoveType is reduced to a byte in R4 and becomes the second
				// stack argument.
				ctx.R4 = ctx.R0;
				ctx.R4 = ctx.R4 << 24;
				ctx.R4 = ctx.R4 >> 24;
				ctx.R0 = ctx.R5;
				uint UINT_08072b42 = ctx.R7;
				uint UINT_08072b46 = 0;
				uint UINT_08072b47 = UINT_08072b42 + UINT_08072b46;
				ctx.N = ((int)UINT_08072b47 < 0);
				ctx.Z = (UINT_08072b47 == 0);
				ctx.C = (UINT_08072b47 < UINT_08072b42);
				ctx.V = (int)((UINT_08072b42 ^ UINT_08072b47) & (UINT_08072b46 ^ UINT_08072b47)) < 0;
				ctx.R1 = UINT_08072b47;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8059149;
				Funcs.GetDungeonExitReasonFromMoveOrItem(ctx);
				if (IsUnwinding && !TryResumeAt(0x8059148)) return;
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 4, 4, 3, 1);
				// The result of GetDungeonExitReasonFromMoveOrItem is sign-extended from 16 bits.
				// For example, 0xFFFF becomes 0xFFFFFFFF.
				ctx.R0 = ctx.R0 << 16;
				ctx.R0 = unchecked((uint)((int)ctx.R0 >> 16));
				ctx.R2 = 0x270F;
				// The six stack arguments are: a pointer to the result byte, the move type, the
				// exit reason, R9 (which is 0), then 1 and 1. The register arguments are R8, R6,
				// 0x270F and 1.
				ctx.R1 = ctx.R13 + 24;
				push_value = ctx.R1;
				push_addr = ctx.R13;
				Write32(push_addr, push_value);
				push_value = ctx.R4;
				Write32(push_addr + 4, push_value);
				push_value = ctx.R0;
				Write32(push_addr + 8, push_value);
				ctx.R0 = ctx.R9;
				Write32(push_addr + 12, ctx.R0);
				ctx.R0 = 1;
				Write32(push_addr + 16, ctx.R0);
				Write32(push_addr + 20, ctx.R0);
				ctx.R0 = ctx.R8;
				uint UINT_08072aa4 = ctx.R6;
				uint UINT_08072aa8 = 0;
				uint UINT_080729f6 = UINT_08072aa4 + UINT_08072aa8;
				ctx.C = (UINT_080729f6 < UINT_08072aa4);
				ctx.V = (int)((UINT_08072aa4 ^ UINT_080729f6) & (UINT_08072aa8 ^ UINT_080729f6)) < 0;
				ctx.R1 = UINT_080729f6;
				uint UINT_080729fb = 1;
				ctx.N = ((int)UINT_080729fb < 0);
				ctx.Z = (UINT_080729fb == 0);
				ctx.R3 = UINT_080729fb;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x805916B;
				Funcs.sub_806F370_Async(ctx);
				if (IsUnwinding && !TryResumeAt(0x805916A)) return;
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
				ctx.R1 = ctx.R13 + 24;
				ctx.R2 = 0;
				ctx.R0 = ctx.R1;
				// The byte the callee left at R13+24 is read back and inverted. Zero becomes 1 and
				// any nonzero value becomes 0, and the result is written back to the same byte.
				ctx.R0 = Read8(ctx.R0, 3506491648u);
				uint UINT_08072a9f = ctx.R0;
				uint UINT_08072a23 = 0;
				uint UINT_08072a24 = UINT_08072a9f - UINT_08072a23;
				ctx.N = ((int)UINT_08072a24 < 0);
				ctx.Z = (UINT_08072a24 == 0);
				ctx.C = (UINT_08072a9f >= UINT_08072a23);
				ctx.V = (int)((UINT_08072a9f ^ UINT_08072a23) & (UINT_08072a9f ^ UINT_08072a24)) < 0;
				if (ctx.Z == false) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					uint UINT_08072b3b = 1;
					ctx.N = ((int)UINT_08072b3b < 0);
					ctx.Z = (UINT_08072b3b == 0);
					ctx.R2 = UINT_08072b3b;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
				Write8(ctx.R1, (byte)ctx.R2);
			}
			// Both branches meet here, and R0 takes the result byte before the locals are
			// released.
			Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 0, 3, 1, 3);
			ctx.R0 = ctx.R13 + 24;
			ctx.R0 = Read8(ctx.R0, 3155737624u);
			ctx.R13 = ctx.R13 + 28;
			uint pop_addr = ctx.R13;
			ctx.R3 = Read32(pop_addr, 1184974497u);
			ctx.R4 = Read32(pop_addr + 4, 1184974497u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_addr, 2);
			ctx.R13 = pop_addr + 8;
			// The two words popped first are the saved R8 and R9, restored through R3 and R4
			// before R4 to R7 are popped.
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			pop_addr = ctx.R13;
			ctx.R4 = Read32(pop_addr, 1191724808u);
			ctx.R5 = Read32(pop_addr + 4, 1191724808u);
			ctx.R6 = Read32(pop_addr + 8, 1191724808u);
			ctx.R7 = Read32(pop_addr + 12, 1191724808u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_addr, 4);
			ctx.R13 = pop_addr + 16;
			pop_addr = ctx.R13;
			ctx.R1 = Read32(pop_addr, 655304463u);
			ctx.R13 = pop_addr + 4;
			uint jump_target = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
			if ((jump_target & 0xFFFFFFFE) != __retaddr__) {
				// Targets inside the 186 bytes starting at 0x80590D6 throw. Other targets that do
				// not match the return address go to IndirectJump.
				if ((jump_target & 0xFFFFFFFE) - 0x80590D6 < 186) throw JumpError("FissureMoveAction", 0x805918A, jump_target);
				IndirectJump(ctx, jump_target);
			}
		}
		/// <summary>
		/// Returns R7, which is 1 when HandleDamagingMove reports a nonzero result and 0 otherwise.
		/// On a hit, it may also call TryInflictCringeStatus.
		/// </summary>
		public static void ExtrasensoryMoveAction(RecompContext ctx) {
			uint __retaddr__ = ctx.R14 & 0xFFFFFFFE;
			Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
			uint push_value = ctx.R4;
			uint push_addr = ctx.R13;
			Write32(push_addr - 20, push_value);
			push_value = ctx.R5;
			Write32(push_addr - 16, push_value);
			push_value = ctx.R6;
			Write32(push_addr - 12, push_value);
			push_value = ctx.R7;
			Write32(push_addr - 8, push_value);
			push_value = ctx.R14;
			Write32(push_addr - 4, push_value);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(push_addr - 20, 5);
			ctx.R13 = push_addr - 20;
			// Reserves one word, which holds the caller's R3 as the stack argument for
			// HandleDamagingMove.
			ctx.R13 = ctx.R13 - 4;
			ctx.R5 = ctx.R0;
			ctx.R6 = ctx.R1;
			ctx.R7 = 0;
			// 0x80 shifted left by 1 gives 0x100, or 256, which is passed in R3.
			ctx.R4 = 0x80;
			ctx.R4 = ctx.R4 << 1;
			Write32(ctx.R13, ctx.R3);
			uint UINT_080728f6 = ctx.R4;
			uint UINT_08072536 = 0;
			uint UINT_0807253c = UINT_080728f6 + UINT_08072536;
			ctx.N = ((int)UINT_0807253c < 0);
			ctx.Z = (UINT_0807253c == 0);
			ctx.C = (UINT_0807253c < UINT_080728f6);
			ctx.V = (int)((UINT_080728f6 ^ UINT_0807253c) & (UINT_08072536 ^ UINT_0807253c)) < 0;
			ctx.R3 = UINT_0807253c;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80591A7;
			Funcs.HandleDamagingMove(ctx);
			if (IsUnwinding && !TryResumeAt(0x80591A6)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			uint UINT_0807253d = ctx.R0;
			ctx.Z = (UINT_0807253d == 0x0);
			if (ctx.Z == true) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				// On a hit, R7 is set to 1 before any further call, so the return value stays 1
				// whatever the later calls return.
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
				ctx.R7 = 1;
				ctx.R0 = 0x80F4DEA;
				ctx.R1 = 0;
				// A signed halfword is read from ROM at 0x80F4DEA plus 0 and passed in R2 to
				// sub_805727C, together with R5 and R6.
				ctx.R2 = SignedHalfword(ctx.R0 + ctx.R1, 472980529u);
				ctx.R0 = ctx.R5;
				uint UINT_08072578 = ctx.R6;
				uint UINT_0807257c = 0;
				uint UINT_080724fd = UINT_08072578 + UINT_0807257c;
				ctx.N = ((int)UINT_080724fd < 0);
				ctx.Z = (UINT_080724fd == 0);
				ctx.C = (UINT_080724fd < UINT_08072578);
				ctx.V = (int)((UINT_08072578 ^ UINT_080724fd) & (UINT_0807257c ^ UINT_080724fd)) < 0;
				ctx.R1 = UINT_080724fd;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x80591BB;
				Funcs.sub_805727C(ctx);
				if (IsUnwinding && !TryResumeAt(0x80591BA)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				// TryInflictCringeStatus runs only when the low byte of sub_805727C's result is
				// nonzero. It receives R5, R6 and 0.
				ctx.R0 = ctx.R0 << 24;
				uint UINT_0807260f = ctx.R0;
				ctx.Z = (UINT_0807260f == 0x0);
				if (ctx.Z == true) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
					ctx.R0 = ctx.R5;
					uint UINT_08072621 = ctx.R6;
					uint UINT_08072625 = 0;
					uint UINT_08072626 = UINT_08072621 + UINT_08072625;
					ctx.C = (UINT_08072626 < UINT_08072621);
					ctx.V = (int)((UINT_08072621 ^ UINT_08072626) & (UINT_08072625 ^ UINT_08072626)) < 0;
					ctx.R1 = UINT_08072626;
					uint UINT_0807262d = 0;
					ctx.N = ((int)UINT_0807262d < 0);
					ctx.Z = (UINT_0807262d == 0);
					ctx.R2 = UINT_0807262d;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x80591CB;
					Funcs.TryInflictCringeStatus(ctx);
					if (IsUnwinding && !TryResumeAt(0x80591CA)) return;
				}
			}
			// R7 is moved into R0 through an add of zero, then the reserved word and the saved
			// registers are released.
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
			uint UINT_080724cf = ctx.R7;
			uint UINT_080724d3 = 0;
			uint UINT_080724d4 = UINT_080724cf + UINT_080724d3;
			ctx.N = ((int)UINT_080724d4 < 0);
			ctx.Z = (UINT_080724d4 == 0);
			ctx.C = (UINT_080724d4 < UINT_080724cf);
			ctx.V = (int)((UINT_080724cf ^ UINT_080724d4) & (UINT_080724d3 ^ UINT_080724d4)) < 0;
			ctx.R0 = UINT_080724d4;
			ctx.R13 = ctx.R13 + 4;
			uint pop_addr = ctx.R13;
			ctx.R4 = Read32(pop_addr, 1191724808u);
			ctx.R5 = Read32(pop_addr + 4, 1191724808u);
			ctx.R6 = Read32(pop_addr + 8, 1191724808u);
			ctx.R7 = Read32(pop_addr + 12, 1191724808u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_addr, 4);
			ctx.R13 = pop_addr + 16;
			pop_addr = ctx.R13;
			ctx.R1 = Read32(pop_addr, 1307201002u);
			ctx.R13 = pop_addr + 4;
			uint jump_target = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
			if ((jump_target & 0xFFFFFFFE) != __retaddr__) {
				// Targets inside the 70 bytes starting at 0x8059192 throw, and other mismatches go
				// to IndirectJump.
				if ((jump_target & 0xFFFFFFFE) - 0x8059192 < 70) throw JumpError("ExtrasensoryMoveAction", 0x80591D2, jump_target);
				IndirectJump(ctx, jump_target);
			}
		}
		/// <summary>
		/// Applies SafeguardStatusTarget to the incoming registers and always returns 1 in R0, with
		/// the same exit check over the ten bytes starting at 0x80591DA.
		/// </summary>
		public static void SafeguardMoveAction(RecompContext ctx) {
			uint __retaddr__ = ctx.R14 & 0xFFFFFFFE;
			Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
			uint push_value = ctx.R14;
			uint push_addr = ctx.R13;
			Write32(push_addr - 4, push_value);
			ctx.R13 = push_addr - 4;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80591DF;
			Funcs.SafeguardStatusTarget(ctx);
			if (IsUnwinding && !TryResumeAt(0x80591DE)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
			uint UINT_08072dff = 1;
			ctx.N = ((int)UINT_08072dff < 0);
			ctx.Z = (UINT_08072dff == 0);
			ctx.R0 = UINT_08072dff;
			uint pop_addr = ctx.R13;
			ctx.R1 = Read32(pop_addr, 3052451312u);
			ctx.R13 = pop_addr + 4;
			uint jump_target = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
			if ((jump_target & 0xFFFFFFFE) != __retaddr__) {
				if ((jump_target & 0xFFFFFFFE) - 0x80591DA < 10) throw JumpError("SafeguardMoveAction", 0x80591E2, jump_target);
				IndirectJump(ctx, jump_target);
			}
		}
	}
}
