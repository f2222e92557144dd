/*
 * These methods reproduce Thumb routines on a RecompContext register set, reading and writing
 * emulated memory through Memory and charging each step's cost to Scheduler.Cycles. HandleEvents
 * runs whenever the cycle count reaches Scheduler.NextEvent. ReadPoke2MovesBits calls
 * ReadPoke2MoveBits once per 8-byte record, and that method calls memset and ReadBits.
 * DoesMoveCharge tests a 16-bit value against fixed constants. FixedPoint_Add and
 * FixedPoint_Subtract combine two words split into signed high and low halfwords and store the
 * result through R0. Each method ends by popping a return address and comparing it with the
 * caller's R14: a match returns normally, and any other target is raised as JumpError or handed to
 * IndirectJump.
 */
using System;
using System.Buffers.Binary;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using LibRecomp;
using static LibRecomp.Recomp;
using System.Runtime.CompilerServices;
using CPUTiming = LibRecomp.CPUTiming;
using Scheduler = AGBModern.Scheduler;
using Memory = AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {

	public static partial class Original {

		/// <summary>
		/// R0 is the first argument passed on to every ReadBits call, and R1 points to an 8-byte
		/// destination record.
		/// </summary>
		public static void ReadPoke2MoveBits(RecompContext ctx) {
			// The caller's return point is kept with the Thumb bit cleared so the final pop can
			// tell a plain return from a redirected one.
			uint jump_addr = ctx.R14 & ~1u;
			Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
			uint sp = ctx.R13;
			uint sp_1 = sp - 12;
			
			// R4, R5 and R14 are stored in ascending order below sp. SequentialSaving then credits
			// back cycles because the three stores are consecutive.
			Memory.Write32(sp_1 + 0, ctx.R4);
			Memory.Write32(sp_1 + 4, ctx.R5);
			Memory.Write32(sp_1 + 8, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_1, 3);
			ctx.R13 = sp - 12;
			// R5 and R4 hold the first argument and the destination because R0 to R2 are reloaded
			// as arguments before every call below.
			ctx.R5 = ctx.R0;
			ctx.R4 = ctx.R1;
			//ADDS R0, R1, #0x0
			{
				// Adding zero copies R4 into R0; with a zero second operand, C and V always come
				// out false.
				uint operand1 = ctx.R4;
				uint operand2 = 0;
				uint result = operand1 + operand2;
				
				ctx.C = result < operand1;
				ctx.V = (int)((operand1 ^ result) & (operand2 ^ result)) < 0;
				ctx.R0 = result;
			}
			// memset is called with (destination, 0, 8), clearing all eight bytes before any field
			// is read into them.
			ctx.R1 = 0;
			uint operand = 8;
			ctx.N = (int)operand < 0;
			ctx.Z = operand == 0;
			ctx.R2 = operand;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// R14 is set to the value the callee's closing pop compares against, so a match
			// returns straight back into this method.
			ctx.R14 = 134824385;
			Funcs.memset(ctx);
			// If an unwind is in progress and TryResumeAt cannot resume at this point, the method
			// stops here.
			if (IsUnwinding && !TryResumeAt(134824384U)) { return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
			ctx.R0 = ctx.R5;
			//ADDS R1, R4, #0x0
			{
				uint operand1 = ctx.R4;
				uint operand2 = 0;
				uint result = operand1 + operand2;
				
				ctx.C = result < operand1;
				ctx.V = (int)((operand1 ^ result) & (operand2 ^ result)) < 0;
				ctx.R1 = result;
			}
			uint operand_1 = 4;
			ctx.N = (int)operand_1 < 0;
			ctx.Z = operand_1 == 0;
			ctx.R2 = operand_1;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134824395;
			Funcs.ReadBits(ctx);
			if (IsUnwinding && !TryResumeAt(134824394U)) { return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
			// The following calls target destination offsets 1, 2, 4 and 5 with R2 values 1, 9, 7
			// and 7. The first call, above, used offset 0 with R2 = 4.
			ctx.R1 = ctx.R4 + 1;
			//ADDS R0, R5, #0x0
			{
				uint operand1_1 = ctx.R5;
				uint operand2_1 = 0;
				uint result_1 = operand1_1 + operand2_1;
				
				ctx.C = result_1 < operand1_1;
				ctx.V = (int)((operand1_1 ^ result_1) & (operand2_1 ^ result_1)) < 0;
				ctx.R0 = result_1;
			}
			uint operand_2 = 1;
			ctx.N = (int)operand_2 < 0;
			ctx.Z = operand_2 == 0;
			ctx.R2 = operand_2;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134824405;
			Funcs.ReadBits(ctx);
			if (IsUnwinding && !TryResumeAt(134824404U)) { return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
			// Offset 2 is followed by offset 4, so this call's target spans two bytes of the
			// record.
			ctx.R1 = ctx.R4 + 2;
			//ADDS R0, R5, #0x0
			{
				uint operand1_3 = ctx.R5;
				uint operand2_3 = 0;
				uint result_3 = operand1_3 + operand2_3;
				
				ctx.C = result_3 < operand1_3;
				ctx.V = (int)((operand1_3 ^ result_3) & (operand2_3 ^ result_3)) < 0;
				ctx.R0 = result_3;
			}
			uint operand_3 = 9;
			ctx.N = (int)operand_3 < 0;
			ctx.Z = operand_3 == 0;
			ctx.R2 = operand_3;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134824415;
			Funcs.ReadBits(ctx);
			if (IsUnwinding && !TryResumeAt(134824414U)) { return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
			ctx.R1 = ctx.R4 + 4;
			//ADDS R0, R5, #0x0
			{
				uint operand1_5 = ctx.R5;
				uint operand2_5 = 0;
				uint result_5 = operand1_5 + operand2_5;
				
				ctx.C = result_5 < operand1_5;
				ctx.V = (int)((operand1_5 ^ result_5) & (operand2_5 ^ result_5)) < 0;
				ctx.R0 = result_5;
			}
			uint operand_4 = 7;
			ctx.N = (int)operand_4 < 0;
			ctx.Z = operand_4 == 0;
			ctx.R2 = operand_4;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134824425;
			Funcs.ReadBits(ctx);
			if (IsUnwinding && !TryResumeAt(134824424U)) { return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
			// R4 itself is advanced by 5 here; the change does not leak out because R4 is restored
			// from the stack before return.
			ctx.R4 = ctx.R4 + 5;
			ctx.R0 = ctx.R5;
			//ADDS R1, R4, #0x0
			{
				uint operand1_7 = ctx.R4;
				uint operand2_7 = 0;
				uint result_7 = operand1_7 + operand2_7;
				
				ctx.C = result_7 < operand1_7;
				ctx.V = (int)((operand1_7 ^ result_7) & (operand2_7 ^ result_7)) < 0;
				ctx.R1 = result_7;
			}
			uint operand_5 = 7;
			ctx.N = (int)operand_5 < 0;
			ctx.Z = operand_5 == 0;
			ctx.R2 = operand_5;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134824437;
			Funcs.ReadBits(ctx);
			if (IsUnwinding && !TryResumeAt(134824436U)) { return; }
			// The epilogue reloads R4 and R5, then pops the saved return address into R0, so R0
			// holds that address on exit rather than a result.
			Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
			uint sp_2 = ctx.R13;
			uint address = sp_2;
			ctx.R4 = Memory.Read32(address, 0x47004700);
			ctx.R5 = Memory.Read32(address + 4, 0x47004700);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 2);
			ctx.R13 = sp_2 + 8;
			uint sp_3 = ctx.R13;
			uint address_1 = sp_3;
			ctx.R0 = Memory.Read32(address_1, 0);
			ctx.R13 = sp_3 + 4;
			uint jump = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
			if ((jump & ~1u) != jump_addr) {
				// A mismatched target inside the window checked here raises JumpError; any other
				// target continues through IndirectJump.
				if ((jump & ~1u) - 0x080941B2u < 0x48) throw JumpError("ReadPoke2MoveBits", 134824440U, jump);
				IndirectJump(ctx, jump);
			}
		}

		/// <summary>
		/// R0 is passed to every callee, and R1 is the base of a block of four 8-byte records
		/// followed by one extra byte at offset 32.
		/// </summary>
		public static void ReadPoke2MovesBits(RecompContext ctx) {
			uint jump_addr = ctx.R14 & ~1u;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
			uint sp = ctx.R13;
			uint sp_1 = sp - 20;
			
			Memory.Write32(sp_1 + 0, ctx.R4);
			Memory.Write32(sp_1 + 4, ctx.R5);
			Memory.Write32(sp_1 + 8, ctx.R6);
			Memory.Write32(sp_1 + 12, ctx.R7);
			Memory.Write32(sp_1 + 16, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_1, 5);
			ctx.R13 = sp - 20;
			ctx.R6 = ctx.R0;
			ctx.R7 = ctx.R1;
			// R4 is the cursor into the block and R5 a countdown starting at 3.
			ctx.R4 = ctx.R7;
			ctx.R5 = 3;
			// R5 goes 3, 2, 1, 0, then -1 after the fourth decrement, so the body runs four times
			// and fills records at base+0, +8, +16 and +24.
			while (true) {
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
				ctx.R0 = ctx.R6;
				//ADDS R1, R4, #0x0
				{
					uint operand1 = ctx.R4;
					uint operand2 = 0;
					uint result = operand1 + operand2;
					
					ctx.N = (int)result < 0;
					ctx.Z = result == 0;
					ctx.C = result < operand1;
					ctx.V = (int)((operand1 ^ result) & (operand2 ^ result)) < 0;
					ctx.R1 = result;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134824463;
				Funcs.ReadPoke2MoveBits(ctx);
				if (IsUnwinding && !TryResumeAt(134824462U)) { return; }
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R4 = ctx.R4 + 8;
				ctx.R5 = ctx.R5 - 1;
				{
					uint operand1_1 = ctx.R5;
					uint operand2_1 = 0;
					uint result_1 = unchecked(operand1_1 - operand2_1);
					ctx.N = (int)result_1 < 0;
					// V is always false here because the second operand is zero, so the test below
					// reduces to R5 being negative.
					ctx.V = (int)((operand1_1 ^ operand2_1) & (operand1_1 ^ result_1)) < 0;
				}
				// The loop exits once the countdown drops below zero.
				if (ctx.N != ctx.V) break;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
			ctx.R1 = ctx.R7;
			ctx.R1 = ctx.R1 + 32;
			ctx.R0 = 0;
			// The byte after the four records (base + 32) is zeroed before ReadBits is called on
			// it.
			Memory.Write8(ctx.R1, (byte)ctx.R0);
			//ADDS R0, R6, #0x0
			{
				uint operand1_2 = ctx.R6;
				uint operand2_2 = 0;
				uint result_2 = operand1_2 + operand2_2;
				
				ctx.C = result_2 < operand1_2;
				ctx.V = (int)((operand1_2 ^ result_2) & (operand2_2 ^ result_2)) < 0;
				ctx.R0 = result_2;
			}
			uint operand = 8;
			ctx.N = (int)operand < 0;
			ctx.Z = operand == 0;
			// ReadBits receives (R6, base + 32, 8); R1 still holds base + 32 from the store above.
			ctx.R2 = operand;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134824487;
			Funcs.ReadBits(ctx);
			if (IsUnwinding && !TryResumeAt(134824486U)) { return; }
			Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
			uint sp_2 = ctx.R13;
			uint address = sp_2;
			ctx.R4 = Memory.Read32(address, 0x47004700);
			ctx.R5 = Memory.Read32(address + 4, 0x47004700);
			ctx.R6 = Memory.Read32(address + 8, 0x47004700);
			ctx.R7 = Memory.Read32(address + 12, 0x47004700);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 4);
			ctx.R13 = sp_2 + 16;
			uint sp_3 = ctx.R13;
			uint address_1 = sp_3;
			// The return address is popped into R0 after R4 to R7 are restored.
			ctx.R0 = Memory.Read32(address_1, 0xB500B500);
			ctx.R13 = sp_3 + 4;
			uint jump = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
			if ((jump & ~1u) != jump_addr) {
				if ((jump & ~1u) - 0x080941FEu < 0x2e) throw JumpError("ReadPoke2MovesBits", 134824490U, jump);
				IndirectJump(ctx, jump);
			}
		}
		/// <summary>
		/// Returns 1 in R0 when the low 16 bits of R0 match any listed constant, otherwise 0.
		/// </summary>
		public static void DoesMoveCharge(RecompContext ctx) {
			uint jump_addr = ctx.R14 & ~1u;
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
			uint sp = ctx.R13;
			Memory.Write32(sp - 4, ctx.R14);
			ctx.R13 = sp - 4;
			// The shift pair zero-extends the low halfword: 0x00010097 becomes 0x97, which is 151
			// and matches the first test.
			ctx.R0 = ctx.R0 << 16;
			ctx.R1 = ctx.R0 >> 16;
			ctx.R2 = ctx.R1;

			// Each test runs only if every earlier one failed, so the cycles charged depend on how
			// far the chain gets.
			bool charges = CompareEqual(ctx, ctx.R1, 151);
			if (!charges) {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				charges = CompareEqual(ctx, ctx.R1, 100);
			}
			if (!charges) {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				charges = CompareEqual(ctx, ctx.R1, 60);
			}
			if (!charges) {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				charges = CompareEqual(ctx, ctx.R1, 75);
			}
			if (!charges) {
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				// 174 shifted left by 1 gives 348.
				ctx.R0 = 174;
				ctx.R0 = ctx.R0 << 1;
				charges = CompareEqual(ctx, ctx.R1, ctx.R0);
			}
			if (!charges) {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				charges = CompareEqual(ctx, ctx.R1, 153);
			}
			if (!charges) {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				charges = CompareEqual(ctx, ctx.R1, 205);
			}
			if (!charges) {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				charges = CompareEqual(ctx, ctx.R1, 156);
			}
			if (!charges) {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				// R2 was copied from R1, so this last test compares the same value.
				charges = CompareEqual(ctx, ctx.R2, 8);
			}

			if (charges) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				uint operand = 1;
				ctx.N = (int)operand < 0;
				ctx.Z = operand == 0;
				ctx.R0 = operand;
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				uint operand = 0;
				ctx.N = (int)operand < 0;
				ctx.Z = operand == 0;
				ctx.R0 = operand;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
			uint sp_1 = ctx.R13;
			uint address = sp_1;
			// The return address is popped into R1, leaving the 0 or 1 result in R0.
			ctx.R1 = Memory.Read32(address, 0);
			ctx.R13 = sp_1 + 4;
			uint jump = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
			if ((jump & ~1u) != jump_addr) {
				if ((jump & ~1u) - 0x0809422Eu < 0x38) throw JumpError("DoesMoveCharge", 134824548U, jump);
				IndirectJump(ctx, jump);
			}

			// Mirrors CMP: sets Z, sets C as unsigned no-borrow and sets V as signed overflow,
			// leaves N untouched, and returns Z.
			static bool CompareEqual(RecompContext context, uint operand1, uint operand2) {
				uint result = unchecked(operand1 - operand2);
				context.Z = result == 0;
				context.C = operand1 >= operand2;
				context.V = (int)((operand1 ^ operand2) & (operand1 ^ result)) < 0;
				return context.Z;
			}
		}
		/// <summary>
		/// R0 is the destination address, and R1 and R2 are words whose high halfword is treated as
		/// signed. The combined word is written to [R0], and R0 is returned.
		/// </summary>
		public static void FixedPoint_Add(RecompContext ctx) {
			uint jump_addr = ctx.R14 & ~1u;
			Scheduler.Cycles += (3 + CPUTiming.ROMFetch(15, 4, 4, 0, 3));
			if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
			uint sp = ctx.R13;
			uint sp_1 = sp - 16;
			
			Memory.Write32(sp_1 + 0, ctx.R4);
			Memory.Write32(sp_1 + 4, ctx.R5);
			Memory.Write32(sp_1 + 8, ctx.R6);
			Memory.Write32(sp_1 + 12, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_1, 4);
			ctx.R13 = sp - 16;
			ctx.R5 = ctx.R0;
			ctx.R3 = ctx.R1;
			// The high halves are sign-extended and added, and the sum replaces R3's high half
			// while R3 keeps R1's low half.
			ctx.R0 = (uint)((int)ctx.R3 >> 16);
			ctx.R1 = (uint)((int)ctx.R2 >> 16);
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 16;
			ctx.R6 = 0xffff;
			ctx.R3 = ctx.R3 & ctx.R6;
			ctx.R3 = ctx.R3 | ctx.R0;
			// Only the low 16 bits of this sum are kept, so the low halves add modulo 65536 with
			// no carry into the high half.
			ctx.R2 = ctx.R3 + ctx.R2;
			ctx.R2 = ctx.R2 << 16;
			ctx.R2 = ctx.R2 >> 16;
			ctx.R4 = 0xffff0000;
			ctx.R3 = ctx.R3 & ctx.R4;
			ctx.R3 = ctx.R3 | ctx.R2;
			ctx.R1 = (uint)((int)ctx.R3 >> 16);
			ctx.R0 = 999;
			{
				uint operand1 = ctx.R1;
				uint operand2 = ctx.R0;
				uint result = unchecked(operand1 - operand2);
				ctx.N = (int)result < 0;
				ctx.Z = result == 0;
				ctx.V = (int)((operand1 ^ operand2) & (operand1 ^ result)) < 0;
			}
			// The adjustment is skipped when the signed high half is 999 or less.
			if (ctx.Z || ctx.N != ctx.V) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			else {
				Scheduler.Cycles += (1 + CPUTiming.ROMFetch(10, 1, 1, 0, 1));
				// Otherwise the low half is incremented (wrapping at 65536) and 1000 is subtracted
				// from the high half. For example, high 1000 with low 5 becomes high 0 with low 6.
				ctx.R0 = ctx.R3 + 1;
				ctx.R0 = ctx.R0 << 16;
				ctx.R0 = ctx.R0 >> 16;
				ctx.R3 = ctx.R3 & ctx.R4;
				ctx.R3 = ctx.R3 | ctx.R0;
				ctx.R0 = (uint)((int)ctx.R3 >> 16);
				ctx.R1 = 0xfffffc18;
				ctx.R0 = ctx.R0 + ctx.R1;
				ctx.R0 = ctx.R0 << 16;
				ctx.R3 = ctx.R3 & ctx.R6;
				ctx.R3 = ctx.R3 | ctx.R0;
			}
			Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 1, 2, 1, 1));
			// The word is stored through the saved destination pointer, and the ADDS below returns
			// that pointer in R0.
			Memory.Write32(ctx.R5, ctx.R3);
			//ADDS R0, R5, #0x0
			{
				uint operand1_10 = ctx.R5;
				uint operand2_10 = 0;
				uint result_11 = operand1_10 + operand2_10;
				
				ctx.N = (int)result_11 < 0;
				ctx.Z = result_11 == 0;
				ctx.C = result_11 < operand1_10;
				ctx.V = (int)((operand1_10 ^ result_11) & (operand2_10 ^ result_11)) < 0;
				ctx.R0 = result_11;
			}
			uint sp_2 = ctx.R13;
			uint address = sp_2;
			ctx.R4 = Memory.Read32(address, 0x47084708);
			ctx.R5 = Memory.Read32(address + 4, 0x47084708);
			ctx.R6 = Memory.Read32(address + 8, 0x47084708);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 3);
			ctx.R13 = sp_2 + 12;
			uint sp_3 = ctx.R13;
			uint address_1 = sp_3;
			// The return address is popped into R1 so R0 still holds the destination pointer.
			ctx.R1 = Memory.Read32(address_1, uint.MaxValue);
			ctx.R13 = sp_3 + 4;
			uint jump = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
			if ((jump & ~1u) != jump_addr) {
				if ((jump & ~1u) - 0x0809426Au < 0x56) throw JumpError("FixedPoint_Add", 134824622U, jump);
				IndirectJump(ctx, jump);
			}
		}
		/// <summary>
		/// R0 is the destination, and R1 minus R2 is computed per halfword. A negative high half
		/// borrows 1 from the low half and adds 1000, and a negative low half after that stores 0.
		/// </summary>
		public static void FixedPoint_Subtract(RecompContext ctx) {
			uint jump_addr = ctx.R14 & ~1u;
			Scheduler.Cycles += (2 + CPUTiming.ROMFetch(14, 3, 3, 0, 2));
			if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
			uint sp = ctx.R13;
			uint sp_1 = sp - 12;
			
			Memory.Write32(sp_1 + 0, ctx.R4);
			Memory.Write32(sp_1 + 4, ctx.R5);
			Memory.Write32(sp_1 + 8, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_1, 3);
			ctx.R13 = sp - 12;
			ctx.R5 = ctx.R0;
			ctx.R3 = ctx.R1;
			ctx.R0 = (uint)((int)ctx.R3 >> 16);
			ctx.R1 = (uint)((int)ctx.R2 >> 16);
			// The difference of the signed high halves becomes R3's high half over R1's low half.
			ctx.R0 = ctx.R0 - ctx.R1;
			ctx.R0 = ctx.R0 << 16;
			ctx.R4 = 0xffff;
			ctx.R3 = ctx.R3 & ctx.R4;
			ctx.R3 = ctx.R3 | ctx.R0;
			// The low half becomes low(R1) - low(R2) modulo 65536.
			ctx.R2 = ctx.R3 - ctx.R2;
			ctx.R2 = ctx.R2 << 16;
			ctx.R2 = ctx.R2 >> 16;
			ctx.R1 = 0xffff0000;
			ctx.R3 = ctx.R3 & ctx.R1;
			ctx.R3 = ctx.R3 | ctx.R2;
			{
				uint operand1_5 = ctx.R3;
				uint operand2_5 = 0;
				uint result_5 = operand1_5 - operand2_5;
				
				ctx.N = (int)result_5 < 0;
				ctx.V = (int)((operand1_5 ^ operand2_5) & (operand1_5 ^ result_5)) < 0;
			}
			// Signed R3 is not below zero, so the high half is not negative and no borrow is made.
			if (ctx.N == ctx.V) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			else {
				Scheduler.Cycles += CPUTiming.ROMFetch(12, 0, 0, 0, 0);
				// Example: high -1 with low 3 becomes high 999 with low 2, since 250 shifted left
				// by 2 is 1000.
				ctx.R0 = ctx.R3 - 1;
				ctx.R0 = ctx.R0 << 16;
				ctx.R0 = ctx.R0 >> 16;
				ctx.R3 = ctx.R3 & ctx.R1;
				ctx.R3 = ctx.R3 | ctx.R0;
				ctx.R0 = (uint)((int)ctx.R3 >> 16);
				ctx.R2 = 250;
				ctx.R2 = ctx.R2 << 2;
				ctx.R0 = ctx.R0 + ctx.R2;
				ctx.R0 = ctx.R0 << 16;
				ctx.R3 = ctx.R3 & ctx.R4;
				ctx.R3 = ctx.R3 | ctx.R0;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// Shifting left by 16 moves the low half's top bit into the sign, so this tests the
			// low half as a signed 16-bit value.
			ctx.R0 = ctx.R3 << 16;
			{
				uint operand1_11 = ctx.R0;
				uint operand2_11 = 0;
				uint result_11 = unchecked(operand1_11 - operand2_11);
				ctx.N = (int)result_11 < 0;
				ctx.V = (int)((operand1_11 ^ operand2_11) & (operand1_11 ^ result_11)) < 0;
			}
			if (ctx.N == ctx.V) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			else {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				// A negative low half replaces the whole result with 0, for example when the low
				// halves were 0 and 1.
				ctx.R3 = 0;
			}
			Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 1, 2, 1, 1));
			// The result is stored through the destination pointer, which the ADDS below returns
			// in R0.
			Memory.Write32(ctx.R5, ctx.R3);
			//ADDS R0, R5, #0x0
			{
				uint operand1_12 = ctx.R5;
				uint operand2_12 = 0;
				uint result_12 = operand1_12 + operand2_12;
				
				ctx.N = (int)result_12 < 0;
				ctx.Z = result_12 == 0;
				ctx.C = result_12 < operand1_12;
				ctx.V = (int)((operand1_12 ^ result_12) & (operand2_12 ^ result_12)) < 0;
				ctx.R0 = result_12;
			}
			uint sp_2 = ctx.R13;
			uint address = sp_2;
			ctx.R4 = Memory.Read32(address, 0x47084708);
			ctx.R5 = Memory.Read32(address + 4, 0x47084708);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 2);
			ctx.R13 = sp_2 + 8;
			uint sp_3 = ctx.R13;
			uint address_1 = sp_3;
			ctx.R1 = Memory.Read32(address_1, 0);
			ctx.R13 = sp_3 + 4;
			uint jump = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
			if ((jump & ~1u) != jump_addr) {
				if ((jump & ~1u) - 0x080942C2u < 0x56) throw JumpError("FixedPoint_Subtract", 134824716U, jump);
				IndirectJump(ctx, jump);
			}
		}
	}
}
