/*
 * Runs one step of a state machine whose state is the first word of a structure reached through
 * the pointer stored at address 33796728. State 0 prepares a textbox, copies a halfword from a
 * table (indexed by the signed halfword at offset 70) to offset 8, prints a move description,
 * stores the result at offset 16 and clears offset 36. State 1 copies a string chosen by the index
 * at offset 12 and prints two formatted lines on the window pointer held at offset 92. Any other
 * state does nothing. sub_801FA58 reads and updates offsets 16, 36 and 12 of the same structure.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
	public static partial class Funcs {
		public static partial class Original {
			public static void sub_801F9A4(RecompContext ctx) {
				// The caller's return address with the Thumb bit cleared; the exit code compares
				// the popped address with it to tell a normal return from an indirect jump.
				uint targetReturn = ctx.R14 & ~1u;
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
				// Pending scheduler events run before the body once the cycle count reaches the
				// next event time.
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				// Pushes R4, R5 and the link register as a 12-byte frame, then reserves 4 more
				// bytes that hold the stack-passed fifth argument of PrintFormattedStringOnWindow.
				ctx.R13 -= 12;
				Memory.Write32(ctx.R13, ctx.R4);
				Memory.Write32(ctx.R13 + 4, ctx.R5);
				Memory.Write32(ctx.R13 + 8, ctx.R14);
				// SequentialSaving takes back cycles for the sequential three-word store.
				Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
				ctx.R13 -= 4;
				ctx.R5 = 33796728;
				ctx.R0 = Loads.Word(ctx.R5, 738274305);
				// R4 holds the state word for the rest of the function; on the state-0 path its
				// value, 0, is later written to offset 36.
				ctx.R4 = Loads.Word(ctx.R0, 3491680286);
				uint r4 = ctx.R4;
				uint imm = 1;
				uint res = r4 - imm;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.C = r4 >= imm;
				// These flags match an ARM compare of R4 with 1: C is set when no borrow occurs,
				// and V is set on signed overflow.
				ctx.V = (int)((r4 ^ imm) & (r4 ^ res)) < 0;
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
					ctx.R0 = Loads.Word(ctx.R0 + 92, 4180670767);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					// R14 gets the return address with bit 0 set for Thumb. After each call, if
					// the runtime is unwinding and cannot resume at that address, this function
					// returns at once and skips its epilogue.
					ctx.R14 = 0x801F9F7;
					Funcs.CallPrepareTextbox_8008C54(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801F9F6)) return;
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
					ctx.R0 = Loads.Word(ctx.R5, 4159174631);
					ctx.R0 = Loads.Word(ctx.R0 + 92, 4242406621);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x801F9FF;
					Funcs.sub_80073B8(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801F9FE)) return;
					Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 1, 3, 3, 2);
					ctx.R0 = Loads.Word(ctx.R5, 8978569);
					// The record pointer is read from (structure + 20) + (index at offset 12) × 4.
					// For example, index 3 reads the word at structure + 32. The first word of
					// that record is the source string pointer for strcpy.
					ctx.R1 = Loads.Word(ctx.R0 + 12, 806629396);
					ctx.R1 = ctx.R1 << 2;
					ctx.R0 = unchecked(ctx.R0 + 20);
					uint r0 = ctx.R0;
					uint r1 = ctx.R1;
					uint res_4 = r0 + r1;
					ctx.N = (int)res_4 < 0;
					ctx.Z = res_4 == 0;
					ctx.C = res_4 < r0;
					ctx.V = (int)((r0 ^ res_4) & (r1 ^ res_4)) < 0;
					ctx.R0 = res_4;
					ctx.R1 = Loads.Word(ctx.R0, 1745446921);
					// strcpy receives the fixed destination in R0 and the source string in R1.
					ctx.R0 = 33742744;
					ctx.R1 = Loads.Word(ctx.R1, 4282515265);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x801FA13;
					Funcs.strcpy(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FA12)) return;
					Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
					// Print arguments: R0 = 16, R1 = 0 (set by a flag-setting move), R2 a fixed
					// address, R3 the window from offset 92, and 0 in the reserved stack slot.
					ctx.R2 = 135119632;
					ctx.R0 = Loads.Word(ctx.R5, 603988992);
					ctx.R3 = Loads.Word(ctx.R0 + 92, 2483065856);
					ctx.R4 = 0;
					Memory.Write32(ctx.R13, ctx.R4);
					ctx.R0 = 16;
					uint r1_2 = 0;
					ctx.N = (int)r1_2 < 0;
					ctx.Z = r1_2 == 0;
					ctx.R1 = r1_2;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x801FA25;
					Funcs.PrintFormattedStringOnWindow(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FA24)) return;
					Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 0, 2, 4, 2);
					// Repeats the table lookup done before strcpy. This time the word at offset 4
					// of the record becomes R2, and the text is printed with R0 = 4 and R1 = 16.
					ctx.R3 = Loads.Word(ctx.R5, 8978569);
					ctx.R1 = Loads.Word(ctx.R3 + 12, 471342104);
					ctx.R1 = ctx.R1 << 2;
					ctx.R0 = ctx.R3;
					ctx.R0 = unchecked(ctx.R0 + 20);
					uint r0_1 = ctx.R0;
					uint r1_1 = ctx.R1;
					uint res_5 = r0_1 + r1_1;
					ctx.C = res_5 < r0_1;
					ctx.V = (int)((r0_1 ^ res_5) & (r1_1 ^ res_5)) < 0;
					ctx.R0 = res_5;
					ctx.R0 = Loads.Word(ctx.R0, 1843097051);
					ctx.R2 = Loads.Word(ctx.R0 + 4, 2483065856);
					ctx.R3 = Loads.Word(ctx.R3 + 92, 537141252);
					Memory.Write32(ctx.R13, ctx.R4);
					ctx.R0 = 4;
					uint r1_3 = 16;
					ctx.N = (int)r1_3 < 0;
					ctx.Z = r1_3 == 0;
					ctx.R1 = r1_3;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x801FA41;
					Funcs.PrintFormattedStringOnWindow(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FA40)) return;
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
					ctx.R0 = Loads.Word(ctx.R5, 4159174631);
					ctx.R0 = Loads.Word(ctx.R0 + 92, 4241292492);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x801FA49;
					Funcs.sub_80073E0(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FA48)) return;
				} else {
					// For states other than 1, a state above 1 skips to the epilogue (GT: Z clear
					// and N equal to V). A zero state runs the setup path. A negative state fails
					// the second compare and also does nothing.
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					uint r4_1 = ctx.R4;
					uint r12 = 1;
					uint res_1 = r4_1 - r12;
					ctx.N = (int)res_1 < 0;
					ctx.Z = res_1 == 0;
					ctx.C = r4_1 >= r12;
					ctx.V = (int)((r4_1 ^ r12) & (r4_1 ^ res_1)) < 0;
					if (!ctx.Z && ctx.N == ctx.V) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						uint r4_2 = ctx.R4;
						uint r12_1 = 0;
						uint res_2 = r4_2 - r12_1;
						ctx.N = (int)res_2 < 0;
						ctx.Z = res_2 == 0;
						ctx.C = r4_2 >= r12_1;
						ctx.V = (int)((r4_2 ^ r12_1) & (r4_2 ^ res_2)) < 0;
						if (!ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
							ctx.R0 = Loads.Word(ctx.R0 + 92, 4182440266);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 0x801F9C1;
							Funcs.CallPrepareTextbox_8008C54(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801F9C0)) return;
							Scheduler.Cycles += 7 + CPUTiming.ROMFetch(5, 0, 4, 4, 4);
							ctx.R3 = Loads.Word(ctx.R5, 843461190);
							ctx.R2 = ctx.R3;
							ctx.R2 = unchecked(ctx.R2 + 70);
							ctx.R1 = 0;
							// The signed halfword at offset 70 indexes the halfword table whose
							// pointer is at offset 4. For example, index 5 reads table + 10, and
							// that value is stored at offset 8.
							ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 4194368);
							ctx.R1 = Loads.Word(ctx.R3 + 4, 406853696);
							ctx.R0 = ctx.R0 << 1;
							ctx.R0 = unchecked(ctx.R0 + ctx.R1);
							ctx.R0 = Loads.Halfword(ctx.R0, 553656576);
							Memory.Write16(ctx.R3 + 8, (ushort)ctx.R0);
							ctx.R1 = 0;
							// Description arguments: the same index, the halfword just stored, the
							// window from offset 92, and structure + 20 in R3.
							ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 1843031514);
							ctx.R1 = Loads.Halfword(ctx.R3 + 8, 856961812);
							ctx.R2 = Loads.Word(ctx.R3 + 92, 4034195572);
							uint r3 = ctx.R3;
							uint r5_1 = 20;
							uint res_3 = r3 + r5_1;
							ctx.N = (int)res_3 < 0;
							ctx.Z = res_3 == 0;
							ctx.C = res_3 < r3;
							ctx.V = (int)((r3 ^ res_3) & (r5_1 ^ res_3)) < 0;
							ctx.R3 = res_3;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 0x801F9E3;
							Funcs.unk_MoveIDPrintMoveDescription(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801F9E2)) return;
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 2, 1);
							ctx.R1 = Loads.Word(ctx.R5, 1649173068);
							// The return value goes to offset 16, and the zero state value clears
							// offset 36, which is the counter sub_801FA58 increments.
							Memory.Write32(ctx.R1 + 16, ctx.R0);
							Memory.Write32(ctx.R1 + 36, ctx.R4);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
					}
				}
				// Frees the reserved slot, restores R4 and R5, and pops the saved link register
				// into R0 as the jump target.
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
				ctx.R13 += 4;
				ctx.R4 = Memory.Read32(ctx.R13, 1191200512);
				ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191200512);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
				ctx.R13 += 8;
				ctx.R0 = Memory.Read32(ctx.R13, 3751337880);
				ctx.R13 += 4;
				uint target = ctx.R0;
				Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
				// A popped address that differs from the entry return address becomes an indirect
				// jump; one landing inside this function's own address range raises a jump error
				// instead.
				if ((target & ~1u) != targetReturn) {
					if ((target & ~1u) >= 0x801F9A6u && (target & ~1u) < 0x801FA58u) throw Recomp.JumpError("sub_801F9A4", 0x801FA4E, target);
					Recomp.IndirectJump(ctx, target);
				}
			}
		}
	}
}
