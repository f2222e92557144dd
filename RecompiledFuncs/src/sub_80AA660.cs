/*
 * Both methods run on a RecompContext whose R0–R14 and N/Z/C/V fields stand for the CPU. They add
 * to Scheduler.Cycles at every block and save and restore registers on an emulated stack through
 * Memory. sub_80AA690 takes an object pointer in R0 and a signed byte in R1, and gets a step
 * vector from SetVecFromDirectionSpeed. It then builds a box from the object's fields and moves
 * that box along the vector, checking bounds and calling sub_80AA660 at each step. sub_80AA660
 * returns 4 or 0 in R0, depending on two callee results. Each method ends by popping a return
 * address and then either returning, throwing a jump error, or passing control to
 * Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
	public static partial class Funcs
	{
		public static partial class Original
		{
			/// <summary>
			/// R0 is kept in R4 across the first call so that the halfword at its offset 0 can be
			/// passed to sub_80A8A5C later. The result in R0 is 4 when sub_80AC4C8's result, read
			/// as a signed 16-bit value, is not negative and sub_80A8A5C's result has a nonzero low
			/// byte; otherwise it is 0.
			/// </summary>
			public static void sub_80AA660(RecompContext ctx) {
				// Bit 0 of LR is cleared so the popped address can be compared with it at the end
				// whatever its Thumb bit.
				uint returnAddress = ctx.R14 & ~1u;
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
				// Pending scheduler events run at entry once the cycle count reaches NextEvent,
				// before any guest state changes.
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				uint stackPointer = ctx.R13;
				// Pushes R4 and LR below SP; R4 is reused here and must be restored for the
				// caller, and the saved LR is what the epilogue branches through.
				Memory.Write32(stackPointer - 8, ctx.R4);
				Memory.Write32(stackPointer - 4, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPointer - 8, 2);
				ctx.R13 = stackPointer - 8;
				uint temp_src = ctx.R0;
				uint temp_imm = 0u;
				// Copies R0 into R4 by adding zero, as a flag-setting move.
				uint result_mov = temp_src + temp_imm;
				ctx.V = (((temp_src ^ result_mov) & (temp_imm ^ result_mov)) >> 31) != 0;
				ctx.R4 = result_mov;
				ctx.R0 = 128u;
				// R0 becomes 256 (128 shifted left once), the argument to sub_80AC4C8; the flags
				// follow the shift.
				uint temp_shift = ctx.R0 << 1;
				ctx.N = (int)temp_shift < 0;
				ctx.Z = temp_shift == 0u;
				ctx.C = (ctx.R0 & 0x80000000u) != 0u;
				ctx.R0 = temp_shift;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// LR gets an odd return address with the Thumb bit set; TryResumeAt below is given
				// the same address minus one.
				ctx.R14 = 134915693u;
				Funcs.sub_80AC4C8(ctx);
				// If the callee left the runtime unwinding, execution goes on here only when
				// TryResumeAt accepts this return point; otherwise the method returns at once and
				// the unwind passes on to its caller.
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134915692u)) {
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				// Shifting left 16 and then arithmetically right 16 sign-extends the low halfword
				// of the result into R1, so 0x0001FFFF gives 0xFFFFFFFF (-1).
				ctx.R0 <<= 16;
				ctx.R1 = (uint)((int)ctx.R0 >> 16);
				uint temp_r1 = ctx.R1;
				uint temp_r0 = 0u;
				uint temp = temp_r1 - temp_r0;
				ctx.N = (int)temp < 0;
				ctx.C = temp_r1 >= temp_r0;
				ctx.V = (((temp_r1 ^ temp_r0) & (temp_r1 ^ temp)) >> 31) != 0;
				// N != V after subtracting 0 means R1 is negative as a signed value, and that
				// takes the path that returns 0.
				if ((ctx.N ? 1 : 0) != (ctx.V ? 1 : 0)) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
					ctx.R2 = 0u;
					ctx.N = (int)ctx.R2 < 0;
					ctx.Z = ctx.R2 == 0u;
					// Loads the signed halfword at offset 0 of the object kept in R4 (R2 is zero)
					// as the argument for sub_80A8A5C.
					ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xF9F0F9F0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134915709u;
					Funcs.sub_80A8A5C(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134915708u)) {
						return;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					// Only the low byte of the result matters; shifting it to the top makes a zero
					// low byte compare equal, so 0x100 sets Z and leads to the 0 result.
					ctx.R0 <<= 24;
					uint temp_r0_2 = ctx.R0;
					uint temp_r1_2 = 0u;
					uint temp_2 = temp_r0_2 - temp_r1_2;
					ctx.Z = temp_2 == 0u;
					ctx.C = temp_r0_2 >= temp_r1_2;
					ctx.V = (((temp_r0_2 ^ temp_r1_2) & (temp_r0_2 ^ temp_2)) >> 31) != 0;
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						uint temp_r0_3 = 4u;
						ctx.N = (int)temp_r0_3 < 0;
						ctx.Z = temp_r0_3 == 0u;
						ctx.R0 = temp_r0_3;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						// Skips the shared zero-result block and goes straight to the epilogue
						// with R0 = 4.
						goto label_56;
					}
				}
				// Reached when either test fails, and sets R0 = 0.
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				uint temp_r2 = 0u;
				ctx.N = (int)temp_r2 < 0;
				ctx.Z = temp_r2 == 0u;
				ctx.R0 = temp_r2;
				label_56:
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
				uint temp_ret = ctx.R13;
				ctx.R4 = Memory.Read32(temp_ret + 0x0u, 0x47084708);
				ctx.R13 = temp_ret + 4;
				ctx.R1 = Memory.Read32(ctx.R13 + 0x0u, 0x00000000);
				ctx.R13 = ctx.R13 + 4;
				uint temp_lr = ctx.R1;
				Scheduler.Cycles += CPUTiming.JumpCycles(temp_lr, (temp_lr & 1) != 0);
				// This is the usual case: the popped address is the caller's own return address,
				// so a plain C# return is enough.
				if ((temp_lr & ~1u) == returnAddress) {
					return;
				}
				// A target inside this method's own body is reported as a jump error; any other
				// target is dispatched by Recomp.IndirectJump.
				if ((temp_lr & ~1u) >= 0x80AA662 && (temp_lr & ~1u) < 0x80AA68E) {
					throw Recomp.JumpError("sub_80AA660", 0x80AA68C, temp_lr);
				}
				Recomp.IndirectJump(ctx, temp_lr);
			}
			/// <summary>
			/// R0 is an object pointer, kept in R7 throughout, and R1 is a signed byte used as a
			/// table index. The method returns 1 in R0 when a sub_80AA660 check at some step
			/// returns exactly 4. It returns 0 when the box leaves the bounds, the step limit is
			/// reached, or a check returns 1 to 3.
			/// </summary>
			public static void sub_80AA690(RecompContext ctx) {
				uint returnAddress = ctx.R14 & ~1u;
				Scheduler.Cycles += CPUTiming.ROMFetch(11, 2, 2, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				uint stackPointer = ctx.R13;
				Memory.Write32(stackPointer - 20, ctx.R4);
				Memory.Write32(stackPointer - 16, ctx.R5);
				Memory.Write32(stackPointer - 12, ctx.R6);
				Memory.Write32(stackPointer - 8, ctx.R7);
				Memory.Write32(stackPointer - 4, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPointer - 20, 5);
				ctx.R13 = stackPointer - 20;
				// R8–R10 are copied into R5–R7 and stored, since the push stores only low
				// registers; the epilogue reverses this through R3–R5.
				ctx.R7 = ctx.R10;
				ctx.R6 = ctx.R9;
				ctx.R5 = ctx.R8;
				uint stackPointer4 = ctx.R13;
				Memory.Write32(stackPointer4 - 12, ctx.R5);
				Memory.Write32(stackPointer4 - 8, ctx.R6);
				Memory.Write32(stackPointer4 - 4, ctx.R7);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPointer4 - 12, 3);
				ctx.R13 = stackPointer4 - 12;
				// Reserves 24 bytes of locals: SP and SP+4 receive the vector, and SP+8 to SP+20
				// hold two corners of two words each.
				ctx.R13 = ctx.R13 - 24;
				uint temp_src = ctx.R0;
				uint temp_imm = 0u;
				uint result_mov = temp_src + temp_imm;
				ctx.V = (((temp_src ^ result_mov) & (temp_imm ^ result_mov)) >> 31) != 0;
				ctx.R7 = result_mov;
				// Sign-extends the low byte of R1, so 0xFF becomes -1, and keeps it in R9 until it
				// indexes the table.
				ctx.R1 <<= 24;
				ctx.R1 = (uint)((int)ctx.R1 >> 24);
				ctx.R9 = ctx.R1;
				// SetVecFromDirectionSpeed is called with R0 pointing at the local buffer at SP
				// and with R2 = 256; the words at SP and SP+4 are then read back into R5 and R6.
				ctx.R0 = ctx.R13;
				ctx.R2 = 128u;
				uint temp_shift = ctx.R2 << 1;
				ctx.N = (int)temp_shift < 0;
				ctx.Z = temp_shift == 0u;
				ctx.C = (ctx.R2 & 0x80000000u) != 0u;
				ctx.R2 = temp_shift;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134915759u;
				Funcs.SetVecFromDirectionSpeed(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134915758u)) {
					return;
				}
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 0, 2, 2, 2);
				ctx.R5 = Loads.Word(ctx.R13, 0x68F868F8);
				ctx.R6 = Loads.Word(ctx.R13 + 4, 0x0FC10FC1);
				ctx.R0 = Loads.Word(ctx.R7 + 12, 0x18401840);
				// Adding the sign bit before the arithmetic shift halves toward zero: -7 becomes
				// -3 and 7 becomes 3. R8 keeps 512 (128<<2), which is added to the halved value.
				ctx.R1 = ctx.R0 >> 31;
				ctx.R0 = ctx.R0 + ctx.R1;
				ctx.R0 = (uint)((int)ctx.R0 >> 1);
				ctx.R1 = 128u;
				ctx.R1 = ctx.R1 << 2;
				ctx.R8 = ctx.R1;
				ctx.R0 = ctx.R0 + ctx.R8;
				Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
				uint result_mul = ctx.R5 * ctx.R0;
				ctx.R0 = result_mul;
				uint temp_r0_11 = ctx.R0;
				uint temp_r1_7 = 0u;
				uint temp_8 = temp_r0_11 - temp_r1_7;
				ctx.N = (int)temp_8 < 0;
				ctx.V = (((temp_r0_11 ^ temp_r1_7) & (temp_r0_11 ^ temp_8)) >> 31) != 0;
				// For a negative product, 255 is added before the shift right by 8, so the
				// division by 256 rounds toward zero. For example, field 7 gives 3+512 = 515; with
				// R5 = -100 the product -51500 becomes -51245, and shifting right by 8 gives -201,
				// which is -51500/256 truncated.
				if ((ctx.N ? 1 : 0) == (ctx.V ? 1 : 0)) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					ctx.R0 = ctx.R0 + 0xFF;
				}
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
				ctx.R3 = (uint)((int)ctx.R0 >> 8);
				// The same scaling is applied to the word at offset 16 with the second vector
				// word, R6; the result goes to R4.
				ctx.R0 = Loads.Word(ctx.R7 + 16, 0x18401840);
				ctx.R1 = ctx.R0 >> 31;
				ctx.R0 = ctx.R0 + ctx.R1;
				ctx.R0 = (uint)((int)ctx.R0 >> 1);
				ctx.R0 = ctx.R0 + ctx.R8;
				Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
				uint result_mul2 = ctx.R6 * ctx.R0;
				ctx.R0 = result_mul2;
				uint temp_r0_14 = ctx.R0;
				uint temp_r1_8 = 0u;
				uint temp_12 = temp_r0_14 - temp_r1_8;
				ctx.N = (int)temp_12 < 0;
				ctx.V = (((temp_r0_14 ^ temp_r1_8) & (temp_r0_14 ^ temp_12)) >> 31) != 0;
				if ((ctx.N ? 1 : 0) == (ctx.V ? 1 : 0)) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					ctx.R0 = ctx.R0 + 0xFF;
				}
				Scheduler.Cycles += 9 + CPUTiming.ROMFetch(21, 6, 9, 4, 5);
				ctx.R4 = (uint)((int)ctx.R0 >> 8);
				// The word at SP+8 is the word at R7+324 (162<<1) plus the word at R7+20 plus R3,
				// minus 768 (0xFFFFFD00).
				ctx.R2 = 162u;
				ctx.R2 = ctx.R2 << 1;
				ctx.R0 = ctx.R7 + ctx.R2;
				ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
				ctx.R1 = Loads.Word(ctx.R7 + 20, 0x18C018C0);
				ctx.R0 = ctx.R0 + ctx.R1;
				ctx.R0 = ctx.R0 + ctx.R3;
				ctx.R2 = 0xFFFFFD00;
				ctx.R0 = ctx.R0 + ctx.R2;
				Memory.Write32(ctx.R13 + 8, ctx.R0);
				// The word at SP+12 is built the same way from R7+328, R7+24 and R4.
				ctx.R1 = 164u;
				ctx.R1 = ctx.R1 << 1;
				ctx.R0 = ctx.R7 + ctx.R1;
				ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
				ctx.R1 = Loads.Word(ctx.R7 + 24, 0x19001900);
				ctx.R0 = ctx.R0 + ctx.R1;
				ctx.R0 = ctx.R0 + ctx.R4;
				ctx.R0 = ctx.R0 + ctx.R2;
				ctx.R2 = ctx.R13 + 8;
				Memory.Write32(ctx.R2 + 4, ctx.R0);
				// The second corner, at SP+16 and SP+20, is the first corner with 1536 (192<<3)
				// added to both words.
				ctx.R1 = 192u;
				ctx.R1 = ctx.R1 << 3;
				ctx.R0 = Loads.Word(ctx.R13 + 8, 0x90049004);
				ctx.R0 = ctx.R0 + ctx.R1;
				Memory.Write32(ctx.R13 + 16, ctx.R0);
				ctx.R0 = Loads.Word(ctx.R2 + 4, 0xAB04AB04);
				ctx.R0 = ctx.R0 + ctx.R1;
				ctx.R3 = ctx.R13 + 16;
				Memory.Write32(ctx.R3 + 4, ctx.R0);
				// R10 is the word from the table at 0x08117FF0, indexed by the sign-extended byte
				// times 4; it is the limit for the step counter.
				ctx.R1 = 0x08117FF0;
				ctx.R4 = ctx.R9;
				ctx.R0 = ctx.R4 << 2;
				ctx.R0 = ctx.R0 + ctx.R1;
				ctx.R0 = Loads.Word(ctx.R0, 0x46C146C1);
				ctx.R10 = ctx.R0;
				// Register roles for the loop: R9 is the step counter, starting at 512; R8 points
				// at the first corner and R4 at the second.
				ctx.R9 = ctx.R8;
				ctx.R8 = ctx.R2;
				ctx.R4 = ctx.R3;
				uint temp_r0_24 = ctx.R9;
				uint temp_r1_13 = ctx.R10;
				uint temp_20 = temp_r0_24 - temp_r1_13;
				ctx.N = (int)temp_20 < 0;
				ctx.C = temp_r0_24 >= temp_r1_13;
				ctx.V = (((temp_r0_24 ^ temp_r1_13) & (temp_r0_24 ^ temp_20)) >> 31) != 0;
				// If 512 is already at or above the limit as a signed value, no step is checked
				// and 0 is returned.
				if ((ctx.N ? 1 : 0) == (ctx.V ? 1 : 0)) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					while (true) {
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
						// Each pass of the loop checks for pending events, as the method entry
						// does.
						if (Scheduler.Cycles >= Scheduler.NextEvent) {
							Recomp.HandleEvents(ctx);
						}
						// Four signed checks end the loop with result 0. They fire when SP+8 is
						// below the object's word at +40, SP+16 is at or above +48, SP+12 is below
						// +44, or SP+20 is at or above +52.
						ctx.R1 = Loads.Word(ctx.R7 + 40, 0x42884288);
						ctx.R0 = Loads.Word(ctx.R13 + 8, 0xDB31DB31);
						uint temp_r0_31 = ctx.R0;
						uint temp_r1_25 = ctx.R1;
						uint temp_32 = temp_r0_31 - temp_r1_25;
						ctx.N = (int)temp_32 < 0;
						ctx.C = temp_r0_31 >= temp_r1_25;
						ctx.V = (((temp_r0_31 ^ temp_r1_25) & (temp_r0_31 ^ temp_32)) >> 31) != 0;
						if ((ctx.N ? 1 : 0) != (ctx.V ? 1 : 0)) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						}
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
						ctx.R1 = Loads.Word(ctx.R7 + 48, 0x42884288);
						ctx.R0 = Loads.Word(ctx.R13 + 16, 0xDA2DDA2D);
						uint temp_r0_36 = ctx.R0;
						uint temp_r1_30 = ctx.R1;
						uint temp_38 = temp_r0_36 - temp_r1_30;
						ctx.N = (int)temp_38 < 0;
						ctx.C = temp_r0_36 >= temp_r1_30;
						ctx.V = (((temp_r0_36 ^ temp_r1_30) & (temp_r0_36 ^ temp_38)) >> 31) != 0;
						if ((ctx.N ? 1 : 0) == (ctx.V ? 1 : 0)) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						}
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
						ctx.R1 = Loads.Word(ctx.R7 + 44, 0x68506850);
						ctx.R2 = ctx.R8;
						ctx.R0 = Loads.Word(ctx.R2 + 4, 0xDB28DB28);
						uint temp_r0_41 = ctx.R0;
						uint temp_r1_35 = ctx.R1;
						uint temp_45 = temp_r0_41 - temp_r1_35;
						ctx.N = (int)temp_45 < 0;
						ctx.C = temp_r0_41 >= temp_r1_35;
						ctx.V = (((temp_r0_41 ^ temp_r1_35) & (temp_r0_41 ^ temp_45)) >> 31) != 0;
						if ((ctx.N ? 1 : 0) != (ctx.V ? 1 : 0)) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						}
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
						ctx.R1 = Loads.Word(ctx.R7 + 52, 0x42884288);
						ctx.R0 = Loads.Word(ctx.R4 + 4, 0xDA24DA24);
						uint temp_r0_46 = ctx.R0;
						uint temp_r1_40 = ctx.R1;
						uint temp_52 = temp_r0_46 - temp_r1_40;
						ctx.N = (int)temp_52 < 0;
						ctx.C = temp_r0_46 >= temp_r1_40;
						ctx.V = (((temp_r0_46 ^ temp_r1_40) & (temp_r0_46 ^ temp_52)) >> 31) != 0;
						if ((ctx.N ? 1 : 0) == (ctx.V ? 1 : 0)) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
						// sub_80AA660 gets the object in R0 and the pointers to the two corners in
						// R1 and R2; the add of zero only sets flags.
						ctx.R0 = ctx.R7;
						ctx.R1 = ctx.R8;
						ctx.R2 = ctx.R4;
						uint temp_r2 = 0u;
						uint result_add = ctx.R2 + temp_r2;
						ctx.N = (int)result_add < 0;
						ctx.Z = result_add == 0u;
						ctx.C = result_add < ctx.R2;
						ctx.V = (((ctx.R2 ^ result_add) & (temp_r2 ^ result_add)) >> 31) != 0;
						ctx.R2 = result_add;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134915933u;
						Funcs.sub_80AA660(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134915932u)) {
							return;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						uint temp_r0_57 = ctx.R0;
						uint temp_r1_50 = 0x4u;
						uint temp_65 = temp_r0_57 - temp_r1_50;
						ctx.Z = temp_65 == 0u;
						ctx.C = temp_r0_57 >= temp_r1_50;
						ctx.V = (((temp_r0_57 ^ temp_r1_50) & (temp_r0_57 ^ temp_65)) >> 31) != 0;
						// A result of 4 makes the method return 1. Results above 4 (unsigned) and
						// 0 both move the box on, while results 1 to 3 end the loop with result 0.
						if (ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							uint temp_r0_59 = ctx.R0;
							uint temp_r1_52 = 4u;
							uint temp_69 = temp_r0_59 - temp_r1_52;
							ctx.Z = temp_69 == 0u;
							ctx.C = temp_r0_59 >= temp_r1_52;
							if ((ctx.C ? 1 : 0) == 1 && 0 == (ctx.Z ? 1 : 0)) {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								goto label_344;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							uint temp_r0_62 = ctx.R0;
							uint temp_r1_55 = 0u;
							uint temp_73 = temp_r0_62 - temp_r1_55;
							ctx.Z = temp_73 == 0u;
							ctx.C = temp_r0_62 >= temp_r1_55;
							ctx.V = (((temp_r0_62 ^ temp_r1_55) & (temp_r0_62 ^ temp_73)) >> 31) != 0;
							if (0 != (ctx.Z ? 1 : 0)) {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								goto label_344;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						uint temp_r0_66 = 1u;
						ctx.N = (int)temp_r0_66 < 0;
						ctx.Z = temp_r0_66 == 0u;
						ctx.R0 = temp_r0_66;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						goto label_106;
						label_344:
						Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 4, 6, 2, 2);
						ctx.R0 = Loads.Word(ctx.R13 + 8, 0x90029002);
						ctx.R0 = ctx.R0 + ctx.R5;
						Memory.Write32(ctx.R13 + 8, ctx.R0);
						ctx.R1 = ctx.R8;
						ctx.R0 = Loads.Word(ctx.R1 + 4, 0x60486048);
						ctx.R0 = ctx.R0 + ctx.R6;
						Memory.Write32(ctx.R1 + 4, ctx.R0);
						ctx.R0 = Loads.Word(ctx.R13 + 16, 0x90049004);
						ctx.R0 = ctx.R0 + ctx.R5;
						Memory.Write32(ctx.R13 + 16, ctx.R0);
						ctx.R0 = Loads.Word(ctx.R4 + 4, 0x60606060);
						ctx.R0 = ctx.R0 + ctx.R6;
						Memory.Write32(ctx.R4 + 4, ctx.R0);
						ctx.R2 = 128u;
						ctx.R2 = ctx.R2 << 1;
						ctx.R9 = ctx.R9 + ctx.R2;
						uint temp_r0_74 = ctx.R9;
						uint temp_r1_65 = ctx.R10;
						uint temp_75 = temp_r0_74 - temp_r1_65;
						ctx.N = (int)temp_75 < 0;
						ctx.C = temp_r0_74 >= temp_r1_65;
						ctx.V = (((temp_r0_74 ^ temp_r1_65) & (temp_r0_74 ^ temp_75)) >> 31) != 0;
						// The loop stops once the counter reaches the limit; a limit of 1280, for
						// example, allows checks at 512, 768 and 1024, which is three steps.
						if ((ctx.N ? 1 : 0) == (ctx.V ? 1 : 0)) {
							break;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
				}
				// Sets result 0, which every exit except a check returning 4 leads to.
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				uint temp_r0_80 = 0u;
				ctx.N = (int)temp_r0_80 < 0;
				ctx.Z = temp_r0_80 == 0u;
				ctx.R0 = temp_r0_80;
				label_106:
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
				// Frees the locals, pops the saved R8–R10 values through R3–R5, then pops R4–R7
				// and the return address.
				ctx.R13 = ctx.R13 + 24;
				uint stackPointer122 = ctx.R13;
				ctx.R3 = Memory.Read32(stackPointer122 + 0x0u, 0x46A146A1);
				ctx.R4 = Memory.Read32(stackPointer122 + 0x4u, 0x46A146A1);
				ctx.R5 = Memory.Read32(stackPointer122 + 0x8u, 0x46A146A1);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPointer122, 3);
				ctx.R13 = stackPointer122 + 12;
				ctx.R8 = ctx.R3;
				ctx.R9 = ctx.R4;
				ctx.R10 = ctx.R5;
				uint stackPointer124 = ctx.R13;
				ctx.R4 = Memory.Read32(stackPointer124 + 0x0u, 0x47084708);
				ctx.R5 = Memory.Read32(stackPointer124 + 0x4u, 0x47084708);
				ctx.R6 = Memory.Read32(stackPointer124 + 0x8u, 0x47084708);
				ctx.R7 = Memory.Read32(stackPointer124 + 0xCu, 0x47084708);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPointer124, 4);
				ctx.R13 = stackPointer124 + 16;
				uint temp_ret126 = ctx.R13;
				ctx.R1 = Memory.Read32(temp_ret126 + 0x0u, 0x00000000);
				ctx.R13 = temp_ret126 + 4;
				uint temp_lr127 = ctx.R1;
				Scheduler.Cycles += CPUTiming.JumpCycles(temp_lr127, (temp_lr127 & 1) != 0);
				if ((temp_lr127 & ~1u) == returnAddress) {
					return;
				}
				// Return handling matches sub_80AA660, using this method's own address range.
				if ((temp_lr127 & ~1u) >= 0x80AA692 && (temp_lr127 & ~1u) < 0x80AA7AE) {
					throw Recomp.JumpError("sub_80AA690", 0x80AA7AC, temp_lr127);
				}
				Recomp.IndirectJump(ctx, temp_lr127);
			}
		}
	}
}
