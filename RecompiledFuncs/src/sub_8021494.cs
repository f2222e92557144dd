/*
 * Draws a list window of friend areas on a guest ARM CPU state held in ctx. It saves the
 * callee-saved registers and prepares the window through CallPrepareTextbox_8008C54 and
 * sub_80073B8. It then prints a fixed heading string and a number, and prints one row per entry. A
 * structure, reached through the pointer at the fixed address loaded into R4, supplies several
 * values: the window word (offset 116), the row count (offset 90), the two halfwords that locate
 * each entry's area value (offsets 92 and 94), and the mode word (offset 60) that picks each row's
 * style. Every block charges guest cycles to Scheduler.Cycles, and every call is followed by an
 * unwinding check that can abandon the function; it ends with sub_80073E0, restores registers and
 * returns through the popped link value.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static RecompiledFuncs.Funcs;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		public static void sub_8021494(RecompContext ctx) {
			// The return address is the link register with bit 0 cleared, because bit 0 only marks
			// the instruction set. The exit at the bottom compares the popped target with this
			// value to choose between a plain return and an indirect jump.
			uint __returnAddress = ctx.R14 & ~1u;
			// Each block adds its fixed cost plus its ROM fetch cost. When the running total
			// reaches NextEvent, pending scheduler events are handled before the guest code
			// continues.
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 4, 2, 1);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			// Pushes R4-R7 and the link register as one 20-byte block, lowest register at the
			// lowest address. The unchecked subtraction lets the pointer wrap instead of throwing.
			var __r13 = ctx.R13; unchecked { ctx.R13 = __r13 - 20u; }
			Memory.Write32(__r13 - 20u, ctx.R4); 
			Memory.Write32(__r13 - 16u, ctx.R5); 
			Memory.Write32(__r13 - 12u, ctx.R6); 
			Memory.Write32(__r13 - 8u, ctx.R7); 
			Memory.Write32(__r13 - 4u, ctx.R14); 
			// The five stores form one sequential burst, so the sequential-access saving is taken
			// back off the cycle count.
			Scheduler.Cycles -= CPUTiming.SequentialSaving((__r13 - 20u), 5);
			{
				// R8-R10 are copied into R5-R7 and pushed as a second 12-byte block. The epilogue
				// pops that block into R3-R5 and moves the values back into R8-R10.
				ctx.R7 = ctx.R10;
				ctx.R6 = ctx.R9;
				ctx.R5 = ctx.R8;
			}
			var __r131 = ctx.R13; unchecked { ctx.R13 = __r131 - 12u; }
			Memory.Write32(__r131 - 12u, ctx.R5); 
			Memory.Write32(__r131 - 8u, ctx.R6); 
			Memory.Write32(__r131 - 4u, ctx.R7); 
			Scheduler.Cycles -= CPUTiming.SequentialSaving((__r131 - 12u), 3);
			// Reserves 168 bytes of locals. The words at sp+0 and sp+4 carry extra call arguments,
			// sp+8 is the buffer handed to WriteFriendAreaName, and sp+88 (kept in R10) is the
			// target of sprintfStatic, leaving 80 bytes for each buffer.
			unchecked { ctx.R13 -= 168u; }
			ctx.R4 = 33796736u;
			// Loads the structure pointer, then its word at offset 116 as the call argument. The
			// same offset-116 word is the window argument (R3) of every later print.
			ctx.R0 = Word(ctx.R4, 4159174631u);
			ctx.R0 = Word(ctx.R0 + 116u, 4225104853u);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// Sets the link value so the callee can return here. If the call begins unwinding and
			// TryResumeAt cannot resume at this site (the link value with bit 0 cleared), the
			// function returns at once and skips its epilogue.
			ctx.R14 = 134354091u; CallPrepareTextbox_8008C54(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354090u)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
			ctx.R0 = Word(ctx.R4, 4159043557u);
			ctx.R0 = Word(ctx.R0 + 116u, 4286840707u);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134354099u; sub_80073B8(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354098u)) return;
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
			// Heading print arguments: R0 = 10, R1 = 0, R2 the fixed string address, R3 the window
			// word, and a zero in stack slot 0.
			ctx.R2 = 135120020u;
			ctx.R0 = Word(ctx.R4, 536879104u);
			ctx.R3 = Word(ctx.R0 + 116u, 2415955968u);
			ctx.R0 = 0u;
			Memory.Write32(ctx.R13 + 0u, ctx.R0); 
			ctx.R0 = 10u;
			{
				// A flag-setting move of zero into R1, so N is cleared and Z is set along with the
				// register.
				uint __temp = 0u;
				ctx.N = unchecked((int)(__temp) < 0);
				ctx.Z = (__temp) == 0;
				ctx.R1 = (__temp);
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134354117u; PrintStringOnWindow(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354116u)) return;
			Scheduler.Cycles += 4 + CPUTiming.ROMFetch(9, 1, 4, 2, 3);
			// R0 for the number print is the byte at offset 222 times 8 plus 4; for example, a
			// byte of 3 gives 28.
			ctx.R3 = Word(ctx.R4, 819867870u);
			ctx.R0 = ctx.R3;
			ctx.R0 += 222u;
			ctx.R0 = Memory.Read8(ctx.R0, 805580804u);
			ctx.R0 <<= 3;
			ctx.R0 += 4u;
			ctx.R1 = ctx.R3;
			ctx.R1 += 94u;
			ctx.R5 = 0u;
			// R2 is the signed halfword at offset 94 plus one, so a stored 4 is passed as 5. The
			// add also updates C and V as the guest instruction does.
			ctx.R2 = SignedHalfword(ctx.R1 + ctx.R5, 554115335u);
			{
				uint __lhs = ctx.R2;
				uint __rhs = 1u;
				uint __tmp = unchecked(__lhs + __rhs);
				ctx.C = __tmp < __lhs;
				ctx.V = (int)(((__lhs ^ __tmp) & (__rhs ^ __tmp))) < 0;
				ctx.R2 = __tmp;
			}
			// Stack slot 0 gets 7 and slot 4 gets the window word as the fifth and sixth
			// arguments. R1 = 0 and R3 = 1 complete the register arguments.
			ctx.R1 = 7u;
			Memory.Write32(ctx.R13 + 0u, ctx.R1); 
			ctx.R1 = Word(ctx.R3 + 116u, 553656576u);
			Memory.Write32(ctx.R13 + 4u, ctx.R1); 
			ctx.R1 = 0u;
			{
				uint __temp = 1u;
				ctx.N = unchecked((int)(__temp) < 0);
				ctx.Z = (__temp) == 0;
				ctx.R3 = (__temp);
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134354155u; PrintNumOnWindow(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354154u)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
			// R9 is the row index, starting at 0. It survives the calls because R9 is callee-saved
			// and restored in the epilogue.
			ctx.R0 = 0u;
			ctx.R9 = ctx.R0;
			ctx.R0 = Word(ctx.R4, 553656576u);
			ctx.R0 += 90u;
			ctx.R1 = 0u;
			ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 3674266368u);
			{
				uint __lhs = ctx.R9;
				uint __rhs = ctx.R0;
				uint __tmp = unchecked(__lhs - __rhs);
				ctx.N = unchecked((int)(__tmp) < 0);
				ctx.Z = (__tmp) == 0;
				ctx.C = (__lhs) >= (__rhs);
				ctx.V = (((__lhs ^ __rhs) & (__lhs ^ __tmp)) >> 31) != 0;
				// A signed less-than test, where N differing from V means the index is below the
				// count. With a count of 0 or a negative count, the loop is skipped and control
				// goes straight to L3.
				if (ctx.N != ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L3;
				}
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// R8 keeps the pointer address because R4 is overwritten by GetMenuEntryYCoord results
			// inside the loop. R10 keeps sp+88, the formatting buffer.
			ctx.R8 = ctx.R4;
			{
				uint __temp = ctx.R13 + 88u;
				ctx.R2 = __temp;
				ctx.R10 = __temp;
			}
			// One pass per row. The event check at the top lets a long list yield to the scheduler
			// on each iteration.
			do {
				Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 0, 5, 1, 5);
				if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
				ctx.R3 = ctx.R8;
				// The entry's area value is the byte at structure + (halfword 94 x halfword 92 +
				// row). For example, 4 x 2 + 3 reads the byte at offset 11.
				ctx.R2 = Word(ctx.R3, 811479134u);
				ctx.R0 = ctx.R2;
				ctx.R0 += 94u;
				ctx.R5 = 0u;
				ctx.R1 = SignedHalfword(ctx.R0 + ctx.R5, 587211520u);
				ctx.R0 -= 2u;
				ctx.R3 = 0u;
				ctx.R0 = SignedHalfword(ctx.R0 + ctx.R3, 1145586760u);
				// The multiply cost depends on the operand value, so it is charged from R0 before
				// the product is formed.
				Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
				uint rIP;
				rIP = ctx.R1 * ctx.R0;
				ctx.R0 = rIP;
				ctx.R0 += ctx.R9;
				ctx.R0 = ctx.R2 + ctx.R0;
				// The area value is kept in both R5 and R7 because R5 is overwritten on some
				// paths, while the L1 path reads R7.
				ctx.R5 = Memory.Read8(ctx.R0, 1809214422u);
				ctx.R7 = ctx.R5;
				// The mode word at offset 60 selects the row style: 2 compares a price, 0 checks a
				// flag byte, and any other value prints the name plainly at L1.
				ctx.R6 = Word(ctx.R2 + 60u, 3510358331u);
				{
					uint __tmp = unchecked(ctx.R6 - 2u);
					ctx.Z = (__tmp) == 0;
				}
				if (ctx.Z == false) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					// Mode 2: WriteFriendAreaName is called with the buffer sp+8, the area value
					// in R1 and 1 in R2. That buffer is later printed directly or formatted.
					Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
					ctx.R0 = ctx.R13;
					ctx.R0 += 8u;
					{
						uint __lhs = ctx.R5;
						uint __rhs = 0u;
						uint __tmp = unchecked(__lhs + __rhs);
						ctx.C = __tmp < __lhs;
						ctx.V = (int)(((__lhs ^ __tmp) & (__rhs ^ __tmp))) < 0;
						ctx.R1 = __tmp;
					}
					{
						uint __temp = 1u;
						ctx.N = unchecked((int)(__temp) < 0);
						ctx.Z = (__temp) == 0;
						ctx.R2 = (__temp);
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134354223u; WriteFriendAreaName(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354222u)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					{
						uint __lhs = ctx.R5;
						uint __rhs = 0u;
						uint __tmp = unchecked(__lhs + __rhs);
						ctx.N = unchecked((int)(__tmp) < 0);
						ctx.Z = (__tmp) == 0;
						ctx.C = (__tmp) < (__lhs);
						ctx.V = (((__lhs ^ __tmp) & (__rhs ^ __tmp)) >> 31) != 0;
						ctx.R0 = __tmp;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					// GetFriendAreaPrice returns a value in R0. It is compared with the word at
					// offset 608 (152 shifted left by 2) in the structure pointed to from the
					// second fixed address.
					ctx.R14 = 134354229u; GetFriendAreaPrice(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354228u)) return;
					Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
					ctx.R1 = 33797216u;
					ctx.R1 = Word(ctx.R1, 11337901u);
					ctx.R5 = 152u;
					ctx.R5 <<= 2;
					ctx.R1 = ctx.R1 + ctx.R5;
					ctx.R1 = Word(ctx.R1, 3692551191u);
					{
						uint __lhs = ctx.R0;
						uint __rhs = ctx.R1;
						uint __tmp = unchecked(__lhs - __rhs);
						ctx.N = unchecked((int)(__tmp) < 0);
						ctx.Z = (__tmp) == 0;
						ctx.C = (__lhs) >= (__rhs);
						ctx.V = (((__lhs ^ __rhs) & (__lhs ^ __tmp)) >> 31) != 0;
					}
					// A signed greater-than test. When the price exceeds that word, execution
					// falls through to the sprintfStatic path; otherwise the else branch prints
					// sp+8 as it is.
					if (ctx.Z != true && ctx.N == ctx.V) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						// Here the price is not greater, so the buffer at sp+8 is printed directly
						// with R0 = 8, R1 the GetMenuEntryYCoord result, R3 the window word and
						// zero in slot 0.
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
						ctx.R1 = ctx.R8;
						// GetMenuEntryYCoord receives the structure address plus 64 and the row
						// index in R1. Its result becomes R1 for the print.
						ctx.R0 = Word(ctx.R1, 1179207241u);
						{
							uint __lhs = ctx.R0;
							uint __rhs = 64u;
							uint __tmp = unchecked(__lhs + __rhs);
							ctx.N = unchecked((int)(__tmp) < 0);
							ctx.Z = (__tmp) == 0;
							ctx.C = __tmp < __lhs;
							ctx.V = (int)(((__lhs ^ __tmp) & (__rhs ^ __tmp))) < 0;
							ctx.R0 = __tmp;
						}
						ctx.R1 = ctx.R9;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134354257u; GetMenuEntryYCoord(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354256u)) return;
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 1, 1);
						{
							uint __lhs = ctx.R0;
							uint __rhs = 0u;
							uint __tmp = unchecked(__lhs + __rhs);
							ctx.C = __tmp < __lhs;
							ctx.V = (int)(((__lhs ^ __tmp) & (__rhs ^ __tmp))) < 0;
							ctx.R1 = __tmp;
						}
						ctx.R2 = ctx.R8;
						ctx.R0 = Word(ctx.R2, 536879104u);
						ctx.R3 = Word(ctx.R0 + 116u, 2415955968u);
						ctx.R0 = 0u;
						Memory.Write32(ctx.R13 + 0u, ctx.R0); 
						{
							uint __temp = 8u;
							ctx.N = unchecked((int)(__temp) < 0);
							ctx.Z = (__temp) == 0;
							ctx.R0 = (__temp);
						}
						ctx.R2 = ctx.R13 + 8u;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134354277u; PrintStringOnWindow(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354276u)) return;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						goto L2;
					}
					// The price is greater: sprintfStatic fills the R10 buffer from the format
					// address in R1 and the name at sp+8. The row is then printed through the
					// shared tail at L0.
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
					ctx.R0 = ctx.R10;
					ctx.R1 = 135120036u;
					ctx.R2 = ctx.R13 + 8u;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134354303u; sprintfStatic(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354302u)) return;
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
					ctx.R3 = ctx.R8;
					ctx.R0 = Word(ctx.R3, 1179207241u);
					{
						uint __lhs = ctx.R0;
						uint __rhs = 64u;
						uint __tmp = unchecked(__lhs + __rhs);
						ctx.N = unchecked((int)(__tmp) < 0);
						ctx.Z = (__tmp) == 0;
						ctx.C = __tmp < __lhs;
						ctx.V = (int)(((__lhs ^ __tmp) & (__rhs ^ __tmp))) < 0;
						ctx.R0 = __tmp;
					}
					ctx.R1 = ctx.R9;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134354315u; GetMenuEntryYCoord(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354314u)) return;
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
					{
						uint __lhs = ctx.R0;
						uint __rhs = 0u;
						uint __tmp = unchecked(__lhs + __rhs);
						ctx.C = __tmp < __lhs;
						ctx.V = (int)(((__lhs ^ __tmp) & (__rhs ^ __tmp))) < 0;
						ctx.R1 = __tmp;
					}
					ctx.R5 = ctx.R8;
					ctx.R0 = Word(ctx.R5, 536879104u);
					ctx.R3 = Word(ctx.R0 + 116u, 2415955968u);
					ctx.R0 = 0u;
					Memory.Write32(ctx.R13 + 0u, ctx.R0); 
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					// Enters L0 with R1, R3 and slot 0 already set. L0 only supplies R0 = 8 and R2
					// = the formatted buffer.
					goto L0;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					uint __temp = ctx.R6;
					ctx.Z = (__temp) == 0;
				}
				// A nonzero mode goes to L1; only mode 0 continues into the flag-byte check.
				if (ctx.Z == false) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L1;
				}
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
				// Mode 0 reads the byte at the area value's offset from the pointer stored at the
				// third fixed address. A value of 1 prints the plain name; any other value formats
				// it with the string at 135120044.
				ctx.R0 = 33797224u;
				ctx.R0 = Word(ctx.R0, 2013296640u);
				ctx.R0 += ctx.R5;
				ctx.R0 = Memory.Read8(ctx.R0, 3507867925u);
				{
					uint __tmp = unchecked(ctx.R0 - 1u);
					ctx.Z = (__tmp) == 0;
				}
				if (ctx.Z != true) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
					// R2 still holds the structure pointer loaded at the top of the iteration, so
					// adding 64 gives the same argument the other paths build from R8.
					ctx.R0 = ctx.R2;
					{
						uint __lhs = ctx.R0;
						uint __rhs = 64u;
						uint __tmp = unchecked(__lhs + __rhs);
						ctx.N = unchecked((int)(__tmp) < 0);
						ctx.Z = (__tmp) == 0;
						ctx.C = __tmp < __lhs;
						ctx.V = (int)(((__lhs ^ __tmp) & (__rhs ^ __tmp))) < 0;
						ctx.R0 = __tmp;
					}
					ctx.R1 = ctx.R9;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134354359u; GetMenuEntryYCoord(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354358u)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					// R4 keeps the position across GetFriendAreaName, whose returned pointer
					// becomes R2 for the print.
					ctx.R4 = ctx.R0;
					{
						uint __lhs = ctx.R5;
						uint __rhs = 0u;
						uint __tmp = unchecked(__lhs + __rhs);
						ctx.N = unchecked((int)(__tmp) < 0);
						ctx.Z = (__tmp) == 0;
						ctx.C = __tmp < __lhs;
						ctx.V = (int)(((__lhs ^ __tmp) & (__rhs ^ __tmp))) < 0;
						ctx.R0 = __tmp;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134354367u; GetFriendAreaName(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354366u)) return;
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 2, 1);
					ctx.R2 = ctx.R0;
					ctx.R1 = ctx.R8;
					ctx.R0 = Word(ctx.R1, 2516620800u);
					ctx.R3 = Word(ctx.R0 + 116u, 537403400u);
					// R6 is zero on this path, because the mode was 0, so slot 0 receives zero as
					// on the other paths.
					Memory.Write32(ctx.R13 + 0u, ctx.R6); 
					{
						uint __temp = 8u;
						ctx.N = unchecked((int)(__temp) < 0);
						ctx.Z = (__temp) == 0;
						ctx.R0 = (__temp);
					}
					{
						uint __lhs = ctx.R4;
						uint __rhs = 0u;
						uint __tmp = unchecked(__lhs + __rhs);
						ctx.N = unchecked((int)(__tmp) < 0);
						ctx.Z = (__tmp) == 0;
						ctx.C = __tmp < __lhs;
						ctx.V = (int)(((__lhs ^ __tmp) & (__rhs ^ __tmp))) < 0;
						ctx.R1 = __tmp;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134354385u; PrintStringOnWindow(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354384u)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L2;
				}
				// The flag byte is not 1: the name pointer from GetFriendAreaName is formatted
				// into the R10 buffer, the row position is computed, and the code falls into L0.
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = ctx.R5;
				{
					uint __lhs = ctx.R0;
					uint __rhs = 0u;
					uint __tmp = unchecked(__lhs + __rhs);
					ctx.N = unchecked((int)(__tmp) < 0);
					ctx.Z = (__tmp) == 0;
					ctx.C = __tmp < __lhs;
					ctx.V = (int)(((__lhs ^ __tmp) & (__rhs ^ __tmp))) < 0;
					ctx.R0 = __tmp;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134354399u; GetFriendAreaName(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354398u)) return;
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
				{
					uint __lhs = ctx.R0;
					uint __rhs = 0u;
					uint __tmp = unchecked(__lhs + __rhs);
					ctx.N = unchecked((int)(__tmp) < 0);
					ctx.Z = (__tmp) == 0;
					ctx.C = __tmp < __lhs;
					ctx.V = (int)(((__lhs ^ __tmp) & (__rhs ^ __tmp))) < 0;
					ctx.R2 = __tmp;
				}
				ctx.R0 = ctx.R10;
				ctx.R1 = 135120044u;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134354409u; sprintfStatic(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354408u)) return;
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
				ctx.R2 = ctx.R8;
				ctx.R0 = Word(ctx.R2, 1179207241u);
				{
					uint __lhs = ctx.R0;
					uint __rhs = 64u;
					uint __tmp = unchecked(__lhs + __rhs);
					ctx.N = unchecked((int)(__tmp) < 0);
					ctx.Z = (__tmp) == 0;
					ctx.C = __tmp < __lhs;
					ctx.V = (int)(((__lhs ^ __tmp) & (__rhs ^ __tmp))) < 0;
					ctx.R0 = __tmp;
				}
				ctx.R1 = ctx.R9;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134354421u; GetMenuEntryYCoord(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354420u)) return;
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 0, 2, 1);
				{
					uint __lhs = ctx.R0;
					uint __rhs = 0u;
					uint __tmp = unchecked(__lhs + __rhs);
					ctx.C = __tmp < __lhs;
					ctx.V = (int)(((__lhs ^ __tmp) & (__rhs ^ __tmp))) < 0;
					ctx.R1 = __tmp;
				}
				ctx.R3 = ctx.R8;
				ctx.R0 = Word(ctx.R3, 2516620800u);
				ctx.R3 = Word(ctx.R0 + 116u, 537403400u);
				Memory.Write32(ctx.R13 + 0u, ctx.R6); 
				// L0 is the shared print of the formatted R10 buffer for both formatting paths;
				// control then continues at L2.
				L0:
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				{
					uint __temp = 8u;
					ctx.N = unchecked((int)(__temp) < 0);
					ctx.Z = (__temp) == 0;
					ctx.R0 = (__temp);
				}
				ctx.R2 = ctx.R10;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134354439u; PrintStringOnWindow(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354438u)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L2;
				// L1 handles modes other than 0 and 2. It prints the name that GetFriendAreaName
				// returns for the value kept in R7, with zero in slot 0.
				L1:
				Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
				ctx.R0 = ctx.R2;
				{
					uint __lhs = ctx.R0;
					uint __rhs = 64u;
					uint __tmp = unchecked(__lhs + __rhs);
					ctx.N = unchecked((int)(__tmp) < 0);
					ctx.Z = (__tmp) == 0;
					ctx.C = __tmp < __lhs;
					ctx.V = (int)(((__lhs ^ __tmp) & (__rhs ^ __tmp))) < 0;
					ctx.R0 = __tmp;
				}
				ctx.R1 = ctx.R9;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134354455u; GetMenuEntryYCoord(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354454u)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R4 = ctx.R0;
				{
					uint __lhs = ctx.R7;
					uint __rhs = 0u;
					uint __tmp = unchecked(__lhs + __rhs);
					ctx.N = unchecked((int)(__tmp) < 0);
					ctx.Z = (__tmp) == 0;
					ctx.C = __tmp < __lhs;
					ctx.V = (int)(((__lhs ^ __tmp) & (__rhs ^ __tmp))) < 0;
					ctx.R0 = __tmp;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134354463u; GetFriendAreaName(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354462u)) return;
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 1, 1);
				ctx.R2 = ctx.R0;
				ctx.R5 = ctx.R8;
				ctx.R0 = Word(ctx.R5, 536879104u);
				ctx.R3 = Word(ctx.R0 + 116u, 2415955968u);
				ctx.R0 = 0u;
				Memory.Write32(ctx.R13 + 0u, ctx.R0); 
				{
					uint __temp = 8u;
					ctx.N = unchecked((int)(__temp) < 0);
					ctx.Z = (__temp) == 0;
					ctx.R0 = (__temp);
				}
				{
					uint __lhs = ctx.R4;
					uint __rhs = 0u;
					uint __tmp = unchecked(__lhs + __rhs);
					ctx.N = unchecked((int)(__tmp) < 0);
					ctx.Z = (__tmp) == 0;
					ctx.C = __tmp < __lhs;
					ctx.V = (int)(((__lhs ^ __tmp) & (__rhs ^ __tmp))) < 0;
					ctx.R1 = __tmp;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134354483u; PrintStringOnWindow(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354482u)) return;
				// L2 advances the row index and rereads the count at offset 90 on every pass, so a
				// count changed by a callee applies at the next test. The loop exits once the
				// index is no longer below the count.
				L2:
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
				ctx.R0 = 1u;
				ctx.R9 += ctx.R0;
				ctx.R1 = ctx.R8;
				ctx.R0 = Word(ctx.R1, 570434048u);
				ctx.R0 += 90u;
				ctx.R2 = 0u;
				ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 3657488896u);
				{
					uint __lhs = ctx.R9;
					uint __rhs = ctx.R0;
					uint __tmp = unchecked(__lhs - __rhs);
					ctx.N = unchecked((int)(__tmp) < 0);
					ctx.Z = (__tmp) == 0;
					ctx.C = (__lhs) >= (__rhs);
					ctx.V = (((__lhs ^ __rhs) & (__lhs ^ __tmp)) >> 31) != 0;
					if (ctx.N == ctx.V) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						break;
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
				}
			} while (true);
			L3:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
			// The closing call takes the offset-116 word of the same structure. It is reached
			// after the loop, or directly when the count is not positive.
			ctx.R0 = 33796736u;
			ctx.R0 = Word(ctx.R0, 4159043557u);
			ctx.R0 = Word(ctx.R0 + 116u, 4274585288u);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134354513u; sub_80073E0(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134354512u)) return;
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
			// Releases the 168 bytes of locals, then pops the three saved words into R3-R5 and
			// moves them back to R8-R10.
			unchecked { ctx.R13 += 168u; }
			var __r132 = ctx.R13; 
			{
				uint __temp = ctx.R13;
				uint EA;
				EA = (__temp);
				ctx.R3 = Memory.Read32(EA, 1184974497u); 
				ctx.R4 = Memory.Read32(EA + 4, 1184974497u); 
				ctx.R5 = Memory.Read32(EA + 8, 1184974497u); 
				Scheduler.Cycles -= CPUTiming.SequentialSaving(EA, 3);
			}
			ctx.R13 = (__r132) + 12u;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			ctx.R10 = ctx.R5;
			var __r133 = ctx.R13; 
			{
				uint __temp = __r133;
				uint EA;
				EA = (__temp);
				// Restores R4-R7, then pops the saved link value into R0 to use as the exit
				// target.
				ctx.R4 = Memory.Read32(EA, 1191200512u); 
				ctx.R5 = Memory.Read32(EA + 4, 1191200512u); 
				ctx.R6 = Memory.Read32(EA + 8, 1191200512u); 
				ctx.R7 = Memory.Read32(EA + 12, 1191200512u); 
				Scheduler.Cycles -= CPUTiming.SequentialSaving(EA, 4);
			}
			ctx.R13 = (__r133) + 16u;
			var __r134 = ctx.R13; 
			{
				uint __temp = __r134;
				uint EA;
				EA = (__temp);
				ctx.R0 = Memory.Read32(EA, 2994778752u); 
				ctx.R13 = (__temp) + 4u;
			}
			{
				// If the target, ignoring bit 0, equals the entry return address, the function
				// just returns; any other target goes to IndirectJump.
				uint __target = ctx.R0;
				Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 0x1) != 0);
				if ((__target & ~1u) != __returnAddress) {
					// The unsigned subtraction makes this one range test. Targets from 134354070
					// up to 462 bytes past it throw JumpError, while lower targets wrap to large
					// values and pass the test.
					if ((__target & ~1u) - 134354070u < 462u) throw Recomp.JumpError("sub_8021494", 134354526u, __target);
					Recomp.IndirectJump(ctx, __target);
				}
			}
		}
	}
}
