/*
 * Five routines work on guest CPU state held in a RecompContext. Each one adds its costs to the
 * shared Cycles counter and calls Recomp.HandleEvents once Cycles reaches NextEvent. Four of them
 * work on a table of 88-byte records whose base pointer is read as a word from the fixed address
 * 33797212. The first two scan record indices, tally records whose flag halfword at offset 0x10
 * has both low bits set, and sum the low byte of GetBodySize for each of those records.
 * PeekPokemonItem and GivePokemonItem copy two bytes at offsets 0x28 and 0x29 of one record out
 * to, or in from, memory at R1. IsPokemonRenamed compares bytes at offset 76 of the record at R0
 * with a string built from GetMonSpecies, and results come back in R0.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public unsafe static partial class Funcs
{
	public static partial class Original
	{
		public static void sub_808D6E8(RecompContext ctx)
		{
			// This is the entry return address with the Thumb bit cleared. The final return
			// compares its popped target with it to tell a plain return from a jump that must be
			// dispatched.
			var savedLr = ctx.R14 & ~1u;
			// The entry block's fetch cost is charged first, and pending scheduled events run
			// before any guest register or memory is changed.
			Cycles += 1 + CPUTiming.ROMFetch(4, 3, 3, 0, 1);
			if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
			// mov r12,r13
			var r12 = ctx.R13;
			// push values to stack
			var tmp = r12 - 20;
			// R4–R7 and R14 go into five consecutive words below the old R13, lowest address
			// first, so the later pops read them back in this order.
			Write32(tmp + 0, ctx.R4);
			Write32(tmp + 4, ctx.R5);
			Write32(tmp + 8, ctx.R6);
			Write32(tmp + 12, ctx.R7);
			Write32(tmp + 16, ctx.R14);
			// Subtracts the saving that SequentialSaving computes for five consecutive words
			// starting at tmp.
			Cycles -= CPUTiming.SequentialSaving(tmp, 5);
			ctx.R13 = r12 - 20;
			// mov r7,r8
			ctx.R7 = ctx.R8;
			// push r7
			var r13 = ctx.R13;
			// The old R8, copied into R7 just above, is pushed on its own at R13-4. It is
			// therefore the first word popped at the end, and it goes back into R8 through R3.
			Write32(r13 - 4, ctx.R7);
			ctx.R13 = r13 - 4;
			// movs r7,#0x0
			ctx.R7 = 0u;
			// movs r5,#0x0
			ctx.R5 = 0u;
			// movs r4,#0x0
			ctx.R4 = 0u;
			// ldr r0,[DAT_0825d454]
			ctx.R0 = 33797212u;
			// mov r8,r0
			ctx.R8 = ctx.R0;
			// movs r6,#0x1
			ctx.R6 = 1u;
			uint temp0;
			uint temp1;
			uint temp2;
			uint temp3;
			uint temp5;
			uint temp4;
			uint temp6;
			uint temp7;
			uint temp8;
			// Scans record indices in R4 starting at 0. R5 sums body sizes, R7 counts qualifying
			// records, R6 holds the mask 1, and R8 holds the address of the table pointer.
			while (true)
			{
				// Every iteration charges its own fetch cost and may service events, so a long
				// scan stays interleaved with scheduled events.
				Cycles += 2 + CPUTiming.ROMFetch(5, 0, 3, 0, 3);
				if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
				// movs r0,#0x58
				ctx.R0 = 88u;
				// muls r0,r4,r0
				ctx.R1 = ctx.R4;
				// The multiply cost is taken from the operand value in R1, which is the current
				// index.
				Cycles += CPUTiming.Multiply(ctx.R1);
				// Record address = table base + index*88. For example, index 3 gives offset 264,
				// so the flag halfword is read from base+280. The base is reloaded from memory on
				// every pass.
				temp0 = ctx.R0 * ctx.R1;
				ctx.R1 = temp0;
				// mov r2,r8
				ctx.R2 = ctx.R8;
				// ldr r0,[r2,#0x0]
				ctx.R0 = Loads.Word(ctx.R2, 2282850321u);
				// adds r2,r0,r1
				ctx.R2 = ctx.R0 + ctx.R1;
				// ldrh r1,[r2,#0x10]
				ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u);
				// movs r0,r6
				ctx.R0 = ctx.R6;
				// ands r0,r1
				ctx.R0 = ctx.R0 & ctx.R1;
				// Only Z is updated here. If bit 0 of the flag halfword is clear, the record is
				// skipped.
				temp1 = ctx.R0;
				ctx.Z = temp1 == 0;
				// cmp r0,#0x0
				// beq 0x0808d756
				if (ctx.Z)
				{
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					// movs r0,r1
					ctx.R0 = ctx.R1;
					// lsrs r0,r0,#0x1
					ctx.R0 = ctx.R0 >> 1;
					// ands r0,r6
					ctx.R0 = ctx.R0 & ctx.R6;
					// The second test isolates bit 1 as (halfword >> 1) & 1. For example, flags
					// 0x0003 pass both tests, 0x0001 fails here, and 0x0002 already failed the
					// first test.
					temp2 = ctx.R0;
					temp3 = 0u;
					temp4 = temp2 - temp3;
					ctx.Z = temp4 == 0;
					ctx.C = temp2 >= temp3;
					// This is the overflow rule for subtraction: V is set when the operands differ
					// in sign and the result's sign differs from the first operand.
					ctx.V = (int)((temp2 ^ temp3) & (temp2 ^ temp4)) < 0;
					// cmp r0,#0x0
					// beq 0x0808d756
					if (ctx.Z)
					{
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
						// movs r1,#0x8
						temp5 = 8u;
						ctx.N = (int)temp5 < 0;
						ctx.Z = temp5 == 0;
						// adds r0,r2,r1
						ctx.R1 = temp5;
						// The signed halfword at record+8 becomes GetBodySize's argument in R0.
						ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 4191615446u);
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						// bl GetBodySize
						ctx.R14 = 134797089u;
						GetBodySize(ctx);
						// If an unwind is in progress and cannot resume at this call's return
						// point, the method returns at once. The stack frame and saved registers
						// are then left unrestored.
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134797088u)) return;
						Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
						// lsls r0,r0,#0x18
						ctx.R0 = ctx.R0 << 24;
						// lsrs r0,r0,#0x18
						ctx.R0 = ctx.R0 >> 24;
						// adds r5,r5,r0
						ctx.R5 = ctx.R5 + ctx.R0;
						// adds r7,r7,#0x1
						ctx.R7 = ctx.R7 + 1u;
					}
				}
				Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
				// adds r4,r4,#0x1
				ctx.R4 = ctx.R4 + 1u;
				// movs r0,#0xce
				ctx.R0 = 206u;
				// lsls r0,r0,#0x1
				ctx.R0 = ctx.R0 << 1;
				// Only N, Z and V are computed for this compare, the flags the exit test reads.
				temp6 = ctx.R4;
				temp7 = ctx.R0;
				temp8 = temp6 - temp7;
				ctx.N = (int)temp8 < 0;
				ctx.Z = temp8 == 0;
				ctx.V = (int)((temp6 ^ temp7) & (temp6 ^ temp8)) < 0;
				// cmp r4,r0
				// blt 0x0808d70c
				if (!ctx.Z && ctx.N == ctx.V) break;
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// cmp r5,#0x5
			temp0 = ctx.R5;
			temp1 = 5u;
			temp2 = temp0 - temp1;
			ctx.N = (int)temp2 < 0;
			ctx.Z = temp2 == 0;
			ctx.C = temp0 >= temp1;
			ctx.V = (int)((temp0 ^ temp1) & (temp0 ^ temp2)) < 0;
			// returnsOne records whether the nested compares of R5 with 5 and R7 with 3 reached
			// the path that loads 1 into R0. Otherwise R0 is set to 0 below.
			var returnsOne = false;
			// ble 0x0808d788
			if (!ctx.Z && ctx.N == ctx.V)
			{
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				// cmp r7,#0x3
				temp3 = ctx.R7;
				temp4 = 3u;
				temp5 = temp3 - temp4;
				ctx.N = (int)temp5 < 0;
				ctx.Z = temp5 == 0;
				ctx.C = temp3 >= temp4;
				ctx.V = (int)((temp3 ^ temp4) & (temp3 ^ temp5)) < 0;
				// ble 0x0808d788
				if (!ctx.Z && ctx.N == ctx.V)
				{
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					// movs r0,#0x1
					temp6 = 1u;
					ctx.N = (int)temp6 < 0;
					ctx.Z = temp6 == 0;
					ctx.R0 = temp6;
					// b 0x0808d78a
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					returnsOne = true;
				}
			}
			if (!returnsOne)
			{
				Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				// movs r0,#0x0
				temp7 = 0u;
				ctx.N = (int)temp7 < 0;
				ctx.Z = temp7 == 0;
				ctx.R0 = temp7;
			}
			// The epilogue pops in reverse push order: the lone saved R8 through R3, then R4–R7,
			// then the return address into R1.
			Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
			// pop
			var r13_2 = ctx.R13;
			var tmp2 = r13_2;
			ctx.R3 = Read32(tmp2 + 0, 3169893616u);
			ctx.R13 = r13_2 + 4;
			// R3 is left holding the restored R8 value.
			ctx.R8 = ctx.R3;
			// pop
			var r13_3 = ctx.R13;
			var tmp3 = r13_3;
			ctx.R4 = Read32(tmp3 + 0, 1191724808u);
			ctx.R5 = Read32(tmp3 + 4, 1191724808u);
			ctx.R6 = Read32(tmp3 + 8, 1191724808u);
			ctx.R7 = Read32(tmp3 + 12, 1191724808u);
			Cycles -= CPUTiming.SequentialSaving(tmp3, 4);
			ctx.R13 = r13_3 + 16;
			// pop
			var r13_4 = ctx.R13;
			var tmp4 = r13_4;
			ctx.R1 = Read32(tmp4 + 0, 3052451312u);
			ctx.R13 = r13_4 + 4;
			temp8 = ctx.R1;
			// bx r1
			Cycles += CPUTiming.JumpCycles(temp8, (temp8 & 1) != 0);
			// A return to the recorded caller needs nothing more. Any other target inside the
			// fixed range checked here raises JumpError naming this method, and any target outside
			// it goes through IndirectJump.
			if ((temp8 & ~1u) != savedLr)
			{
				if ((temp8 & ~1u) >= 134797034u && (temp8 & ~1u) <= 134797135u) throw Recomp.JumpError("sub_808D6E8", 134797134u, temp8);
				Recomp.IndirectJump(ctx, temp8);
			}
		}
		/// <summary>
		/// Takes a 16-bit record index in R0 and scans the table like sub_808D6E8, with the sum in
		/// R5, the count in R6, the index in R4, the mask in R7 and the table-pointer address in
		/// R9. Then, depending on how the count compares with 3, it may add the body size of record
		/// R0 before choosing whether R0 returns 1 or 0.
		/// </summary>
		public static void sub_808D750(RecompContext ctx)
		{
			var savedLr = ctx.R14 & ~1u;
			Cycles += 1 + CPUTiming.ROMFetch(8, 3, 3, 0, 1);
			if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
			// mov r12,r13
			var r12 = ctx.R13;
			// push values to stack
			var tmp = r12 - 20;
			Write32(tmp + 0, ctx.R4);
			Write32(tmp + 4, ctx.R5);
			Write32(tmp + 8, ctx.R6);
			Write32(tmp + 12, ctx.R7);
			Write32(tmp + 16, ctx.R14);
			Cycles -= CPUTiming.SequentialSaving(tmp, 5);
			ctx.R13 = r12 - 20;
			// mov r7,r9
			ctx.R7 = ctx.R9;
			// mov r6,r8
			ctx.R6 = ctx.R8;
			// push values to stack
			var r13_2 = ctx.R13;
			var tmp2 = r13_2 - 8;
			Write32(tmp2 + 0, ctx.R6);
			Write32(tmp2 + 4, ctx.R7);
			Cycles -= CPUTiming.SequentialSaving(tmp2, 2);
			ctx.R13 = r13_2 - 8;
			// lsls r0,r0,#0x10
			ctx.R0 = ctx.R0 << 16;
			// asrs r0,r0,#0x10
			ctx.R0 = (uint)((int)ctx.R0 >> 16);
			// mov r8,r0
			ctx.R8 = ctx.R0;
			// movs r6,#0x0
			ctx.R6 = 0u;
			// movs r5,#0x0
			ctx.R5 = 0u;
			// movs r4,#0x0
			ctx.R4 = 0u;
			// ldr r0,[DAT_0825d454]
			ctx.R0 = 33797212u;
			// mov r9,r0
			ctx.R9 = ctx.R0;
			// movs r7,#0x1
			ctx.R7 = 1u;
			uint temp0;
			uint temp1;
			uint temp2;
			uint temp3;
			uint temp4;
			uint temp5;
			uint temp6;
			uint temp7;
			uint temp8;
			while (true)
			{
				Cycles += 2 + CPUTiming.ROMFetch(5, 0, 3, 0, 3);
				if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
				// movs r0,#0x58
				ctx.R0 = 88u;
				// muls r0,r4,r0
				ctx.R1 = ctx.R4;
				Cycles += CPUTiming.Multiply(ctx.R1);
				temp0 = ctx.R0 * ctx.R1;
				ctx.R1 = temp0;
				// mov r2,r9
				ctx.R2 = ctx.R9;
				// ldr r0,[r2,#0x0]
				ctx.R0 = Loads.Word(ctx.R2, 2282391562u);
				// adds r1,r0,r1
				ctx.R1 = ctx.R0 + ctx.R1;
				// ldrh r2,[r1,#0x10]
				ctx.R2 = Loads.Halfword(ctx.R1, 1074806800u);
				// movs r0,r7
				ctx.R0 = ctx.R7;
				// ands r0,r2
				ctx.R0 = ctx.R0 & ctx.R2;
				temp1 = ctx.R0;
				ctx.Z = temp1 == 0;
				// cmp r0,#0x0
				// beq 0x0808d7cc
				if (ctx.Z)
				{
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					// movs r0,r2
					ctx.R0 = ctx.R2;
					// lsrs r0,r0,#0x1
					ctx.R0 = ctx.R0 >> 1;
					// ands r0,r7
					ctx.R0 = ctx.R0 & ctx.R7;
					temp2 = ctx.R0;
					temp3 = 0u;
					temp4 = temp2 - temp3;
					ctx.Z = temp4 == 0;
					ctx.C = temp2 >= temp3;
					ctx.V = (int)((temp2 ^ temp3) & (temp2 ^ temp4)) < 0;
					// cmp r0,#0x0
					// beq 0x0808d7cc
					if (ctx.Z)
					{
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
						// movs r1,#0x8
						temp5 = 8u;
						ctx.N = (int)temp5 < 0;
						ctx.Z = temp5 == 0;
						// adds r0,r1,r2
						ctx.R2 = temp5;
						ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4187945374u);
						Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						// bl GetBodySize
						ctx.R14 = 134797201u;
						GetBodySize(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134797200u)) return;
						Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
						// lsls r0,r0,#0x18
						ctx.R0 = ctx.R0 << 24;
						// lsrs r0,r0,#0x18
						ctx.R0 = ctx.R0 >> 24;
						// adds r5,r5,r0
						ctx.R5 = ctx.R5 + ctx.R0;
						// adds r6,r6,#0x1
						ctx.R6 = ctx.R6 + 1u;
					}
				}
				Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
				// adds r4,r4,#0x1
				ctx.R4 = ctx.R4 + 1u;
				// movs r0,#0xce
				ctx.R0 = 206u;
				// lsls r0,r0,#0x1
				ctx.R0 = ctx.R0 << 1;
				temp6 = ctx.R4;
				temp7 = ctx.R0;
				temp8 = temp6 - temp7;
				ctx.N = (int)temp8 < 0;
				ctx.Z = temp8 == 0;
				ctx.V = (int)((temp6 ^ temp7) & (temp6 ^ temp8)) < 0;
				// cmp r4,r0
				// blt 0x0808d770
				if (!ctx.Z && ctx.N == ctx.V) break;
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// cmp r6,#0x3
			temp0 = ctx.R6;
			temp1 = 3u;
			temp2 = temp0 - temp1;
			ctx.N = (int)temp2 < 0;
			ctx.Z = temp2 == 0;
			ctx.C = temp0 >= temp1;
			ctx.V = (int)((temp0 ^ temp1) & (temp0 ^ temp2)) < 0;
			var returnsOne = false;
			// ble 0x0808d824
			if (!ctx.Z && ctx.N == ctx.V)
			{
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				// Only on this path is record R8 looked up again, at index*88 from a reloaded
				// base; index 2, for example, reads its argument from base+184. The low byte of
				// GetBodySize's result for it is added to the total already in R5.
				Cycles += 3 + CPUTiming.ROMFetch(3, 1, 4, 1, 3);
				// ldr r2,[DAT_0825d454]
				ctx.R2 = 33797212u;
				// movs r0,#0x58
				ctx.R0 = 88u;
				// mov r1,r8
				ctx.R1 = ctx.R8;
				// muls r0,r1,r0
				Cycles += CPUTiming.Multiply(ctx.R1);
				temp3 = ctx.R0 * ctx.R1;
				ctx.R1 = temp3;
				// ldr r0,[r2,#0x0]
				ctx.R0 = Loads.Word(ctx.R2, 570958344u);
				temp4 = ctx.R0;
				temp5 = ctx.R1;
				temp6 = temp4 + temp5;
				ctx.C = temp6 < temp4;
				// This is the overflow rule for addition: V is set when both operands share a sign
				// that the result does not. The sum lands in R1 and becomes the base for the +8
				// load.
				ctx.V = (int)((temp4 ^ temp6) & (temp5 ^ temp6)) < 0;
				// add r0,r1
				ctx.R1 = temp6;
				temp7 = 8u;
				ctx.N = (int)temp7 < 0;
				ctx.Z = temp7 == 0;
				ctx.R2 = temp7;
				ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4186569097u);
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// bl GetBodySize
				ctx.R14 = 134797243u;
				GetBodySize(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134797242u)) return;
				Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
				// lsls r0,r0,#0x18
				ctx.R0 = ctx.R0 << 24;
				// lsrs r0,r0,#0x18
				ctx.R0 = ctx.R0 >> 24;
				// adds r5,r5,r0
				ctx.R5 = ctx.R5 + ctx.R0;
				// The updated total is compared with 6 to choose between the path that returns 1
				// and the fall-through that returns 0.
				var temp0_2 = ctx.R5;
				var temp1_2 = 6u;
				var temp2_2 = temp0_2 - temp1_2;
				ctx.N = (int)temp2_2 < 0;
				ctx.Z = temp2_2 == 0;
				ctx.C = temp0_2 >= temp1_2;
				ctx.V = (int)((temp0_2 ^ temp1_2) & (temp0_2 ^ temp2_2)) < 0;
				if (!ctx.Z && ctx.N == ctx.V)
				{
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					// movs r0,#0x1
					var temp3_2 = 1u;
					ctx.N = (int)temp3_2 < 0;
					ctx.Z = temp3_2 == 0;
					ctx.R0 = temp3_2;
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					// b 0x0808d82a
					returnsOne = true;
				}
			}
			if (!returnsOne)
			{
				Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				// movs r0,#0x0
				var temp4_2 = 0u;
				ctx.N = (int)temp4_2 < 0;
				ctx.Z = temp4_2 == 0;
				ctx.R0 = temp4_2;
			}
			Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
			// pop
			var r13_3 = ctx.R13;
			var tmp3 = r13_3;
			// The saved R8/R9 pair is popped into R3 and R4 first. R4 is overwritten by the next
			// pop, while R3 keeps the old R8 value.
			ctx.R3 = Read32(tmp3 + 0, 1184974497u);
			ctx.R4 = Read32(tmp3 + 4, 1184974497u);
			Cycles -= CPUTiming.SequentialSaving(tmp3, 2);
			ctx.R13 = r13_3 + 8;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			// pop
			var r13_4 = ctx.R13;
			var tmp4 = r13_4;
			ctx.R4 = Read32(tmp4 + 0, 1191724808u);
			ctx.R5 = Read32(tmp4 + 4, 1191724808u);
			ctx.R6 = Read32(tmp4 + 8, 1191724808u);
			ctx.R7 = Read32(tmp4 + 12, 1191724808u);
			Cycles -= CPUTiming.SequentialSaving(tmp4, 4);
			ctx.R13 = r13_4 + 16;
			// pop
			var r13_5 = ctx.R13;
			var tmp5 = r13_5;
			ctx.R1 = Read32(tmp5 + 0, 0u);
			ctx.R13 = r13_5 + 4;
			temp8 = ctx.R1;
			// bx r1
			Cycles += CPUTiming.JumpCycles(temp8, (temp8 & 1) != 0);
			if ((temp8 & ~1u) != savedLr)
			{
				if ((temp8 & ~1u) >= 134797138u && (temp8 & ~1u) <= 134797273u) throw Recomp.JumpError("sub_808D750", 134797272u, temp8);
				Recomp.IndirectJump(ctx, temp8);
			}
		}
		/// <summary>
		/// A leaf routine with no stack frame. It copies the bytes at offsets 0x28 and 0x29 of
		/// record R0, a sign-extended 16-bit index, to R1[0] and R1[1]. R2 ends holding the first
		/// byte and R0 the second.
		/// </summary>
		public static void PeekPokemonItem(RecompContext ctx)
		{
			var savedLr = ctx.R14 & ~1u;
			Cycles += 4 + CPUTiming.ROMFetch(5, 1, 4, 3, 4);
			if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
			// lsls r0,r0,#0x10
			ctx.R0 = ctx.R0 << 16;
			// asrs r0,r0,#0x10
			ctx.R0 = (uint)((int)ctx.R0 >> 16);
			// ldr r3,[DAT_0825d454]
			ctx.R3 = 33797212u;
			// movs r2,#0x58
			ctx.R2 = 88u;
			// muls r0,r2,r0
			Cycles += CPUTiming.Multiply(ctx.R2);
			// Worked example: R0 = 0xFFFF sign-extends to -1, so the product is 0xFFFFFFA8 and the
			// 32-bit add wraps to table base minus 88.
			var temp0 = ctx.R0 * ctx.R2;
			ctx.R2 = temp0;
			// ldr r0,[r3,#0x0]
			ctx.R0 = Loads.Word(ctx.R3, 469900290u);
			// add r0,r2
			ctx.R0 = ctx.R0 + ctx.R2;
			// mov r2,r0
			ctx.R2 = ctx.R0;
			// adds r2,#0x28
			ctx.R2 = ctx.R2 + 40u;
			// ldrb r2,[r2,#0x0]
			ctx.R2 = Read8(ctx.R2, 808005673u);
			// strb r2,[r1,#0x0]
			Write8(ctx.R1, (byte)ctx.R2);
			// adds r0,#0x29
			var temp1 = ctx.R0;
			// This adds 41 to the record address while setting all four flags, which nothing here
			// reads afterwards.
			var temp2 = 41u;
			var temp3 = temp1 + temp2;
			ctx.N = (int)temp3 < 0;
			ctx.Z = temp3 == 0;
			ctx.C = temp3 < temp1;
			ctx.V = (int)((temp1 ^ temp3) & (temp2 ^ temp3)) < 0;
			ctx.R0 = temp3;
			// ldrb r0,[r0,#0x0]
			ctx.R0 = Read8(ctx.R0, 1198540656u);
			// strb r0,[r1,#0x1]
			Write8(ctx.R1 + 1, (byte)ctx.R0);
			// Nothing was pushed, so the return target is R14 itself.
			var temp4 = ctx.R14;
			// bx r14
			Cycles += CPUTiming.JumpCycles(temp4, (temp4 & 1) != 0);
			if ((temp4 & ~1u) != savedLr)
			{
				if ((temp4 & ~1u) >= 134797278u && (temp4 & ~1u) <= 134797311u) throw Recomp.JumpError("PeekPokemonItem", 134797304u, temp4);
				Recomp.IndirectJump(ctx, temp4);
			}
		}
		/// <summary>
		/// Mirrors PeekPokemonItem: it reads R1[0] and R1[1] and stores them at offsets 0x28 and
		/// 0x29 of the indexed record. R1 ends holding the second byte and R0 the address that byte
		/// was written to.
		/// </summary>
		public static void GivePokemonItem(RecompContext ctx)
		{
			var savedLr = ctx.R14 & ~1u;
			Cycles += 4 + CPUTiming.ROMFetch(4, 3, 5, 2, 3);
			if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
			// lsls r0,r0,#0x10
			ctx.R0 = ctx.R0 << 16;
			// asrs r0,r0,#0x10
			ctx.R0 = (uint)((int)ctx.R0 >> 16);
			// ldr r3,[DAT_0825d454]
			ctx.R3 = 33797212u;
			// movs r2,#0x58
			ctx.R2 = 88u;
			// muls r0,r2,r0
			Cycles += CPUTiming.Multiply(ctx.R2);
			var temp0 = ctx.R0 * ctx.R2;
			ctx.R2 = temp0;
			// ldr r0,[r3,#0x0]
			ctx.R0 = Loads.Word(ctx.R3, 2014017547u);
			// add r0,r2
			ctx.R0 = ctx.R0 + ctx.R2;
			// ldrb r3,[r1,#0x0]
			ctx.R3 = Read8(ctx.R1, 841495080u);
			// mov r2,r0
			ctx.R2 = ctx.R0;
			// adds r2,#0x28
			ctx.R2 = ctx.R2 + 40u;
			// strb r3,[r2,#0x0]
			Write8(ctx.R2, (byte)ctx.R3);
			// ldrb r1,[r1,#0x1]
			ctx.R1 = Read8(ctx.R1 + 1, 1879142401u);
			// adds r0,#0x29
			var temp1 = ctx.R0;
			var temp2 = 41u;
			var temp3 = temp1 + temp2;
			ctx.N = (int)temp3 < 0;
			ctx.Z = temp3 == 0;
			ctx.C = temp3 < temp1;
			ctx.V = (int)((temp1 ^ temp3) & (temp2 ^ temp3)) < 0;
			ctx.R0 = temp3;
			// strb r1,[r0,#0x0]
			Write8(ctx.R0, (byte)ctx.R1);
			var temp4 = ctx.R14;
			// bx r14
			Cycles += CPUTiming.JumpCycles(temp4, (temp4 & 1) != 0);
			if ((temp4 & ~1u) != savedLr)
			{
				if ((temp4 & ~1u) >= 134797314u && (temp4 & ~1u) <= 134797347u) throw Recomp.JumpError("GivePokemonItem", 134797340u, temp4);
				Recomp.IndirectJump(ctx, temp4);
			}
		}
		/// <summary>
		/// Takes a record pointer in R0 and fills a 20-byte stack buffer through GetMonSpecies and
		/// CopyStringtoBuffer. It returns 1 in R0 when the bytes at record+76 match that buffer up
		/// to a shared zero byte, or across 10 bytes. It returns 0 at the first mismatch.
		/// </summary>
		public static void IsPokemonRenamed(RecompContext ctx)
		{
			var savedLr = ctx.R14 & ~1u;
			Cycles += 1 + CPUTiming.ROMFetch(2, 1, 3, 0, 1);
			if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
			// mov r12,r13
			var r12 = ctx.R13;
			// push values to stack
			var tmp = r12 - 8;
			Write32(tmp + 0, ctx.R4);
			Write32(tmp + 4, ctx.R14);
			Cycles -= CPUTiming.SequentialSaving(tmp, 2);
			ctx.R13 = r12 - 8;
			// add r13, #-0x14
			ctx.R13 = ctx.R13 - 20;
			// adds r4,r0,#0x0
			var temp0 = ctx.R0;
			var temp1 = 0u;
			var temp2 = temp0 + temp1;
			ctx.C = temp2 < temp0;
			ctx.V = (int)((temp0 ^ temp2) & (temp1 ^ temp2)) < 0;
			ctx.R4 = temp2;
			// movs r1,#0x8
			var temp3 = 8u;
			ctx.N = (int)temp3 < 0;
			ctx.Z = temp3 == 0;
			// adds r0,r4,r1
			ctx.R1 = temp3;
			// The signed halfword at record+8 is GetMonSpecies's argument.
			ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4172413105u);
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// bl GetMonSpecies
			ctx.R14 = 134797363u;
			GetMonSpecies(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134797362u)) return;
			Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			// GetMonSpecies's result moves to R1 as the second argument, and the buffer address is
			// placed in R0.
			var temp4 = ctx.R0;
			var temp5 = 0u;
			var temp6 = temp4 + temp5;
			ctx.N = (int)temp6 < 0;
			ctx.Z = temp6 == 0;
			ctx.C = temp6 < temp4;
			ctx.V = (int)((temp4 ^ temp6) & (temp5 ^ temp6)) < 0;
			ctx.R1 = temp6;
			// mov r0,sp
			ctx.R0 = ctx.R13;
			Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// bl CopyStringtoBuffer
			ctx.R14 = 134797371u;
			CopyStringtoBuffer(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134797370u)) return;
			Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// movs r2,#0x0
			ctx.R2 = 0u;
			// adds r4,#0x4c
			ctx.R4 = ctx.R4 + 76u;
			uint temp7;
			uint temp8;
			uint temp0_2;
			uint temp1_2;
			uint temp2_2;
			uint temp3_2;
			uint temp4_2;
			uint temp5_2;
			uint temp6_2;
			var namesDiffer = false;
			// Example: record bytes 05 06 00 against buffer bytes 05 06 00 match at indices 0 and
			// 1, and at index 2 both are zero, so R0 = 1. Bytes 05 07 against 05 06 stop at index
			// 1 with R0 = 0.
			while (true)
			{
				Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
				if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
				// adds r0,r4,r2
				ctx.R0 = ctx.R4 + ctx.R2;
				// mov r3,r13
				ctx.R3 = ctx.R13;
				// add r1,r3,r2
				ctx.R1 = ctx.R3 + ctx.R2;
				// ldrb r0,[r0,#0x0]
				ctx.R0 = Read8(ctx.R0, 1116226184u);
				// ldrb r1,[r1,#0x0]
				ctx.R1 = Read8(ctx.R1, 3489779713u);
				temp7 = ctx.R0;
				temp8 = ctx.R1;
				temp0_2 = temp7 - temp8;
				ctx.Z = temp0_2 == 0;
				ctx.C = temp7 >= temp8;
				ctx.V = (int)((temp7 ^ temp8) & (temp7 ^ temp0_2)) < 0;
				// cmp r0,r1
				// beq 0x08186f30
				if (ctx.Z)
				{
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					// movs r0,#0x0
					temp1_2 = 0u;
					ctx.N = (int)temp1_2 < 0;
					ctx.Z = temp1_2 == 0;
					ctx.R0 = temp1_2;
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					// b 0x08186f4a
					namesDiffer = true;
					break;
				}
				Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				temp2_2 = ctx.R0;
				temp3_2 = 0u;
				temp4_2 = temp2_2 - temp3_2;
				ctx.Z = temp4_2 == 0;
				ctx.C = temp2_2 >= temp3_2;
				ctx.V = (int)((temp2_2 ^ temp3_2) & (temp2_2 ^ temp4_2)) < 0;
				// cmp r0,#0x0
				// beq 0x08186f40
				if (ctx.Z)
				{
					Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					break;
				}
				Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				// adds r2,#0x1
				ctx.R2 = ctx.R2 + 1u;
				// Once the index passes 9 the loop stops, so at most 10 bytes (indices 0 to 9) are
				// compared, and a full 10-byte match also returns 1.
				temp5_2 = ctx.R2;
				temp6_2 = 9u;
				temp0_2 = temp5_2 - temp6_2;
				ctx.N = (int)temp0_2 < 0;
				ctx.Z = temp0_2 == 0;
				ctx.C = temp5_2 >= temp6_2;
				ctx.V = (int)((temp5_2 ^ temp6_2) & (temp5_2 ^ temp0_2)) < 0;
				// cmp r2,#0x9
				// ble 0x08186f1c
				if (!ctx.Z && ctx.N == ctx.V) break;
				Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			// Reached either by a shared zero byte or by using up the 10 bytes; both give R0 = 1.
			if (!namesDiffer)
			{
				Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				// movs r0,#0x1
				var temp0_3 = 1u;
				ctx.N = (int)temp0_3 < 0;
				ctx.Z = temp0_3 == 0;
				ctx.R0 = temp0_3;
			}
			Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			// add r13, #0x14
			ctx.R13 = ctx.R13 + 20;
			// pop
			var r13_2 = ctx.R13;
			var tmp2 = r13_2;
			ctx.R4 = Read32(tmp2 + 0, 1191724808u);
			ctx.R13 = r13_2 + 4;
			// pop
			var r13_3 = ctx.R13;
			var tmp3 = r13_3;
			ctx.R1 = Read32(tmp3 + 0, 3052451312u);
			ctx.R13 = r13_3 + 4;
			var temp4_3 = ctx.R1;
			// bx r1
			Cycles += CPUTiming.JumpCycles(temp4_3, (temp4_3 & 1) != 0);
			if ((temp4_3 & ~1u) != savedLr)
			{
				if ((temp4_3 & ~1u) >= 134797350u && (temp4_3 & ~1u) <= 134797411u) throw Recomp.JumpError("IsPokemonRenamed", 134797410u, temp4_3);
				Recomp.IndirectJump(ctx, temp4_3);
			}
		}
	}
}
