/*
 * Builds a menu's list of entries in emulated memory and then picks which entry is selected. It
 * reads the menu block pointer from a fixed address and finds an 88-byte record from the signed
 * index at block offset 10. It passes the halfword mark array at offset 524 to MemoryFill16, then
 * appends 8-byte pairs: a pointer word at 364 + i*8 and a number word at 368 + i*8. Which pairs
 * appear depends on bit 1 of the record's first halfword and on calls to helper routines, and
 * those calls also decide whether each entry's mark is set to 1. If the number at offset 112
 * matches no unmarked entry, it is replaced by the number of the first unmarked entry, if there is
 * one. R4–R8 are saved and restored, and after each call the function checks the unwinding state
 * before going on.
 */
using LibRecomp;
using AGBModern;
using static RecompiledFuncs.Funcs.Original;
namespace RecompiledFuncs {
	public static partial class Funcs {
		public static partial class Original {
			/// <summary>
			/// All inputs and outputs pass through ctx; R13 is the emulated stack pointer, and once
			/// the epilogue's pops are done it is back at its entry value.
			/// </summary>
			public static void PartyListMenu_CreateMenu1(RecompContext ctx) {
				#region Function prologue
				uint l_8079C04_return_addr = (ctx.R14 & ~(uint)1); // Return address with Thumb bit cleared
				// Charges the prologue's fetch and execute cycles, then lets pending scheduler
				// events run once the cycle count reaches NextEvent, before any register or memory
				// changes.
				Scheduler.Cycles += 5 + CPUTiming.ROMFetch(10, 4, 4, 4, 2);
				if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
				uint l_8079C04_sp_in = ctx.R13;
				// Reserves 20 bytes for R4–R7 and the return address; the epilogue pops rely on
				// the order at offsets 0 to 16.
				ctx.R13 = (uint)(l_8079C04_sp_in - 20);
				Memory.Write32((ctx.R13 + 0), ctx.R4);
				Memory.Write32((ctx.R13 + 4), ctx.R5);
				Memory.Write32((ctx.R13 + 8), ctx.R6);
				Memory.Write32((ctx.R13 + 12), ctx.R7);
				Memory.Write32((ctx.R13 + 16), ctx.R14);
				// Five consecutive words are stored, so the sequential-access saving is taken back
				// off the cycle count.
				Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);

				#endregion
				// R8 is saved through R7 into its own 4-byte slot below the first five words; the
				// epilogue pops it first.
				ctx.R7 = ctx.R8;
				ctx.R13 = (uint)(ctx.R13 - 4);
				Memory.Write32((ctx.R13 + 0), ctx.R7);
				ctx.R3 = 33797212; // R3 = 33797212
				// R4 holds the address of the menu block pointer; the block pointer is read again
				// from it after calls rather than kept in a register.
				ctx.R4 = 33796792; // R4 = 33796792
				// R0 = menu block pointer; the signed halfword at offset 10 is the record index.
				ctx.R0 = Loads.Word(ctx.R4, 1581407810u);
				ctx.R1 = 10; // R1 = 10
				ctx.R2 = Loads.SignedHalfword(((uint)(ctx.R0 + ctx.R1)), 1128940362u);
				ctx.R1 = 88; // R1 = 88
				Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
				// R8 ends up as (word at R3) + index * 88, the address of the index-th 88-byte
				// record; for example, index 3 gives base + 264.
				ctx.R2 = (uint)((uint)ctx.R1 * (uint)ctx.R2);
				ctx.R1 = Loads.Word(ctx.R3, 1183336072u);
				ctx.R1 = (uint)(ctx.R1 + ctx.R2);
				ctx.R8 = ctx.R1;
				ctx.R2 = 131; // R2 = 131
				ctx.R2 = (uint)(ctx.R2 << 2); // R2 = 524
				// R0 = block + 524, the start of the mark array with one halfword per entry; C and
				// V are kept in step with the add.
				uint l_sum0 = ctx.R0 + ctx.R2;
				ctx.C = l_sum0 < ctx.R0;
				ctx.V = (int)((ctx.R0 ^ l_sum0) & (ctx.R2 ^ l_sum0)) < 0;
				ctx.R0 = l_sum0;
				ctx.R1 = 0; // R1 = 0
				ctx.R2 = 20; // R2 = 20
				ctx.N = (int)ctx.R2 < 0;
				ctx.Z = ctx.R2 == 0;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL setup
				// R14 gets the return point with bit 0 set, as at every call below; TryResumeAt is
				// given the same address without bit 0.
				ctx.R14 = 0x80264F5;
				Funcs.MemoryFill16(ctx);
				// While the runtime is unwinding, execution continues here only if it can resume
				// at this call's return point; otherwise the function returns at once and skips
				// the epilogue.
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80264F4))
				    return;
				Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 0, 2, 4, 2);
				// Copies the byte at offset 2 of the object that block offset 24 points to into
				// block offset 28.
				ctx.R1 = Loads.Word(ctx.R4, 2021685376u);
				ctx.R0 = Loads.Word((uint)(ctx.R1 + 24), 1997043464u);
				ctx.R0 = Memory.Read8(ctx.R0 + 2, 1747019809u);
				Memory.Write8((uint)(ctx.R1 + 28), (byte)ctx.R0);
				ctx.R1 = Loads.Word(ctx.R4, 1590189768u);
				ctx.R3 = 10; // R3 = 10
				// PeekPokemonItem gets the record index in R0 and the address block+20 in R1; the
				// byte at block+20 is tested again later for the entry numbered 12.
				ctx.R0 = Loads.SignedHalfword(((uint)(ctx.R1 + ctx.R3)), 4033343591u);
				uint l_sum1 = ctx.R1 + 20;
				ctx.N = (int)l_sum1 < 0;
				ctx.Z = l_sum1 == 0;
				ctx.C = l_sum1 < ctx.R1;
				ctx.V = (int)((ctx.R1 ^ l_sum1) & (20u ^ l_sum1)) < 0;
				ctx.R1 = l_sum1;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL setup
				ctx.R14 = 0x8026509;
				Funcs.PeekPokemonItem(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026508))
				    return;
				// Bit 1 of the record's first halfword picks the opening entries. When it is
				// clear, entry 0 gets number 6. When it is set, entry 0 gets number 7 and entry 1
				// may get number 8.
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
				ctx.R1 = ctx.R8;
				ctx.R0 = Loads.Halfword(ctx.R1, 620832001);
				ctx.R0 = ctx.R0 >> 1;
				ctx.R5 = 1; // R5 = 1
				ctx.R0 = ctx.R0 & ctx.R5;
				ctx.Z = ctx.R0 == 0;
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 5, 1, 3);
					ctx.R2 = Loads.Word(ctx.R4, 5963867u);
					ctx.R3 = 182; // R3 = 182
					ctx.R3 = (uint)(ctx.R3 << 1); // R3 = 364
					// Entry 0 keeps its pointer word at block+364 and its number word at
					// block+368.
					ctx.R1 = (uint)(ctx.R2 + ctx.R3);
					ctx.R0 = 0x80DD67C;
					Memory.Write32(ctx.R1, ctx.R0);
					ctx.R0 = 184; // R0 = 184
					ctx.R0 = (uint)(ctx.R0 << 1); // R0 = 368
					uint l_sum2 = ctx.R2 + ctx.R0;
					ctx.C = l_sum2 < ctx.R2;
					ctx.V = (int)((ctx.R2 ^ l_sum2) & (ctx.R0 ^ l_sum2)) < 0;
					ctx.R1 = l_sum2;
					ctx.R0 = 6; // R0 = 6
					Memory.Write32(ctx.R1, ctx.R0);
					ctx.R1 = 10; // R1 = 10
					ctx.N = (int)ctx.R1 < 0;
					ctx.Z = ctx.R1 == 0;
					// sub_808D750 is called with the record index; only the low byte of its result
					// matters.
					ctx.R0 = Loads.SignedHalfword(((uint)(ctx.R2 + ctx.R1)), 4174903511u);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL setup
					ctx.R14 = 0x80265A3;
					Funcs.sub_808D750(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80265A2))
					    return;
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					// Shifting left by 24 keeps only the low byte, so a result of 0x100 counts as
					// zero.
					ctx.R0 = (uint)(ctx.R0 << 24);
					ctx.Z = ctx.R0 == 0;
					if (!ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
						ctx.R0 = Loads.Word(ctx.R4, 9568402u);
						ctx.R2 = 131; // R2 = 131
						ctx.R2 = (uint)(ctx.R2 << 2); // R2 = 524
						ctx.R0 = (uint)(ctx.R0 + ctx.R2);
						// Mark 0 at block+524 is set to 1; R5 still holds 1 from the bit test.
						Memory.Write16(ctx.R0, (ushort)ctx.R5);
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					// R6 counts the entries written, so one entry is in the list at this point.
					ctx.R6 = 1;
				} else {
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 3, 1, 2);
					ctx.R2 = Loads.Word(ctx.R4, 5963867u);
					ctx.R3 = 182; // R3 = 182
					ctx.R3 = (uint)(ctx.R3 << 1); // R3 = 364
					ctx.R1 = (uint)(ctx.R2 + ctx.R3);
					ctx.R0 = 0x80DD664;
					Memory.Write32(ctx.R1, ctx.R0);
					ctx.R0 = 184; // R0 = 184
					ctx.R0 = (uint)(ctx.R0 << 1); // R0 = 368
					uint l_sum3 = ctx.R2 + ctx.R0;
					ctx.C = l_sum3 < ctx.R2;
					ctx.V = (int)((ctx.R2 ^ l_sum3) & (ctx.R0 ^ l_sum3)) < 0;
					ctx.R1 = l_sum3;
					ctx.R0 = 7; // R0 = 7
					ctx.N = (int)ctx.R0 < 0;
					ctx.Z = ctx.R0 == 0;
					Memory.Write32(ctx.R1, ctx.R0);
					// sub_8026E88 receives the record address, not the index.
					ctx.R0 = ctx.R8;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL setup
					ctx.R14 = 0x8026533;
					Funcs.sub_8026E88(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026532))
					    return;
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R0 = (uint)(ctx.R0 << 24);
					ctx.Z = ctx.R0 == 0;
					ctx.C = true;
					ctx.V = false;
					if (!ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
						ctx.R0 = Loads.Word(ctx.R4, 8978569u);
						ctx.R1 = 131; // R1 = 131
						ctx.R1 = (uint)(ctx.R1 << 2); // R1 = 524
						uint l_sum4 = ctx.R0 + ctx.R1;
						ctx.C = l_sum4 < ctx.R0;
						ctx.V = (int)((ctx.R0 ^ l_sum4) & (ctx.R1 ^ l_sum4)) < 0;
						ctx.R0 = l_sum4;
						Memory.Write16(ctx.R0, (ushort)ctx.R5);
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					ctx.R6 = 1;
					ctx.R0 = 8; // R0 = 8
					ctx.N = (int)ctx.R0 < 0;
					ctx.Z = ctx.R0 == 0;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL setup
					ctx.R14 = 0x802654B;
					// CheckQuest is called with 8 in R0. A nonzero low byte, together with a zero
					// byte at record offset 2, adds entry 1 with number 8, and that entry's mark
					// is not set.
					Funcs.CheckQuest(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802654A))
					    return;
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R0 = (uint)(ctx.R0 << 24);
					ctx.Z = ctx.R0 == 0;
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
						ctx.R2 = ctx.R8;
						ctx.R0 = Memory.Read8(ctx.R2 + 2, 3509440813u);
						ctx.Z = ctx.R0 == 0;
						if (!ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 3, 1, 2);
							ctx.R3 = Loads.Word(ctx.R4, 616178874u);
							ctx.R2 = 8; // R2 = 8
							// R4 is reused here for the offset 372, so the fixed address is loaded
							// into R4 again after the branches join.
							ctx.R4 = 186; // R4 = 186
							ctx.R4 = (uint)(ctx.R4 << 1); // R4 = 372
							ctx.R1 = (uint)(ctx.R3 + ctx.R4);
							ctx.R0 = 0x80DD670;
							Memory.Write32(ctx.R1, ctx.R0);
							ctx.R1 = 188; // R1 = 188
							ctx.R1 = (uint)(ctx.R1 << 1); // R1 = 376
							ctx.R0 = (uint)(ctx.R3 + ctx.R1);
							Memory.Write32(ctx.R0, ctx.R2);
							ctx.R6 = 2; // R6 = 2
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
					}
				}

				// From here on, entries are appended at index R6: the pointer goes to
				// block+364+R6*8 and the number to block+368+R6*8. With R6=1, number 10 lands at
				// block+376.
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 3, 4, 2, 2);
				ctx.R4 = 33796792; // R4 = 33796792
				ctx.R2 = Loads.Word(ctx.R4, 666249142u);
				ctx.R3 = (uint)(ctx.R6 << 3);
				ctx.R7 = 182; // R7 = 182
				ctx.R7 = (uint)(ctx.R7 << 1); // R7 = 364
				ctx.R0 = (uint)(ctx.R2 + ctx.R7);
				ctx.R0 = (uint)(ctx.R0 + ctx.R3);
				ctx.R1 = 0x80DD688;
				Memory.Write32(ctx.R0, ctx.R1);
				// R7 (364) and R5 (368) are reused by the next two entries without being reloaded.
				ctx.R5 = 184; // R5 = 184
				ctx.R5 = (uint)(ctx.R5 << 1); // R5 = 368
				ctx.R2 = (uint)(ctx.R2 + ctx.R5);
				uint l_sum5 = ctx.R2 + ctx.R3;
				ctx.C = l_sum5 < ctx.R2;
				ctx.V = (int)((ctx.R2 ^ l_sum5) & (ctx.R3 ^ l_sum5)) < 0;
				ctx.R2 = l_sum5;
				ctx.R0 = 10; // R0 = 10
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				Memory.Write32(ctx.R2, ctx.R0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL setup
				ctx.R14 = 0x80265D7;
				// A zero low byte from HasGummiItem marks this entry by setting halfword
				// block+524+R6*2 to 1.
				Funcs.HasGummiItem(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80265D6))
				    return;
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = (uint)(ctx.R0 << 24);
				ctx.Z = ctx.R0 == 0;
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
					ctx.R0 = Loads.Word(ctx.R4, 595796867u);
					// Marks use a 2-byte stride, so index R6 maps to offset R6*2; for example,
					// R6=2 gives block+528.
					ctx.R1 = ctx.R6 << 1;
					ctx.R3 = 131; // R3 = 131
					ctx.R3 = (uint)(ctx.R3 << 2); // R3 = 524
					ctx.R0 = (uint)(ctx.R0 + ctx.R3);
					ctx.R0 = (uint)(ctx.R0 + ctx.R1);
					ctx.R1 = 1; // R1 = 1
					Memory.Write16(ctx.R0, (ushort)ctx.R1);
				}
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 4, 1, 2);
				// Moves on to the entry numbered 11, which is marked only when the filled-slot
				// count is exactly zero.
				ctx.R6 = ctx.R6 + 1;
				ctx.R2 = Loads.Word(ctx.R4, 433068496u);
				ctx.R3 = (uint)(ctx.R6 << 3);
				ctx.R0 = (uint)(ctx.R2 + ctx.R7);
				ctx.R0 = (uint)(ctx.R0 + ctx.R3);
				ctx.R1 = 0x80DD694;
				Memory.Write32(ctx.R0, ctx.R1);
				ctx.R2 = (uint)(ctx.R2 + ctx.R5);
				uint l_sum6 = ctx.R2 + ctx.R3;
				ctx.C = l_sum6 < ctx.R2;
				ctx.V = (int)((ctx.R2 ^ l_sum6) & (ctx.R3 ^ l_sum6)) < 0;
				ctx.R2 = l_sum6;
				ctx.R0 = 11; // R0 = 11
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				Memory.Write32(ctx.R2, ctx.R0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL setup
				ctx.R14 = 0x8026607;
				Funcs.GetNumberOfFilledInventorySlots(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026606))
				    return;
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				// The full 32-bit count is tested here, not just its low byte.
				ctx.Z = ctx.R0 == 0;
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
					ctx.R0 = Loads.Word(ctx.R4, 579019395u);
					ctx.R1 = ctx.R6 << 1;
					ctx.R2 = 131; // R2 = 131
					ctx.R2 = (uint)(ctx.R2 << 2); // R2 = 524
					ctx.R0 = (uint)(ctx.R0 + ctx.R2);
					ctx.R0 = (uint)(ctx.R0 + ctx.R1);
					ctx.R1 = 1; // R1 = 1
					Memory.Write16(ctx.R0, (ushort)ctx.R1);
				}
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 4, 1, 2);
				ctx.R6 = ctx.R6 + 1;
				ctx.R2 = Loads.Word(ctx.R4, 433068496u);
				ctx.R3 = (uint)(ctx.R6 << 3);
				ctx.R0 = (uint)(ctx.R2 + ctx.R7);
				ctx.R0 = (uint)(ctx.R0 + ctx.R3);
				ctx.R1 = 0x80DD69C;
				Memory.Write32(ctx.R0, ctx.R1);
				ctx.R2 = (uint)(ctx.R2 + ctx.R5);
				uint l_sum7 = ctx.R2 + ctx.R3;
				ctx.C = l_sum7 < ctx.R2;
				ctx.V = (int)((ctx.R2 ^ l_sum7) & (ctx.R3 ^ l_sum7)) < 0;
				ctx.R2 = l_sum7;
				ctx.R0 = 12; // R0 = 12
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				Memory.Write32(ctx.R2, ctx.R0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL setup
				ctx.R14 = 0x8026635;
				Funcs.GetNumberOfFilledInventorySlots(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026634))
				    return;
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				// Compares the second count with 19 as signed values.
				uint l_diff0 = ctx.R0 - 19;
				ctx.N = (int)l_diff0 < 0;
				ctx.Z = l_diff0 == 0;
				ctx.V = (int)((ctx.R0 ^ 19u) & (ctx.R0 ^ l_diff0)) < 0;
				// True only when the count is greater than 19: a count of 20 gives difference 1,
				// with N and V both false. For 19 or less, the byte at block+20 decides instead.
				bool l_markEntry = !ctx.Z && ctx.N == ctx.V;
				if (l_markEntry) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
					ctx.R0 = Loads.Word(ctx.R4, 671098880u);
					ctx.R0 = Memory.Read8(ctx.R0 + 20, 3506950407u);
					ctx.Z = ctx.R0 == 0;
					// With a count of 19 or less, a zero byte at block+20 marks the entry.
					l_markEntry = ctx.Z;
					if (!l_markEntry)
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				// Both routes to a mark share this store to block+524+R6*2.
				if (l_markEntry) {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
					ctx.R0 = Loads.Word(ctx.R4, 595796867u);
					ctx.R1 = ctx.R6 << 1;
					ctx.R3 = 131; // R3 = 131
					ctx.R3 = (uint)(ctx.R3 << 2); // R3 = 524
					ctx.R0 = (uint)(ctx.R0 + ctx.R3);
					ctx.R0 = (uint)(ctx.R0 + ctx.R1);
					ctx.R1 = 1; // R1 = 1
					Memory.Write16(ctx.R0, (ushort)ctx.R1);
				}

				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
				ctx.R6 = ctx.R6 + 1;
				ctx.R4 = ctx.R8;
				// Bit 1 of the record halfword is read again. Only when it is clear is an extra
				// entry numbered 9 added, and sub_8026EB8, given the record address, then decides
				// its mark.
				ctx.R0 = Loads.Halfword(ctx.R4, 620832001);
				ctx.R0 = ctx.R0 >> 1;
				ctx.R5 = 1; // R5 = 1
				ctx.R0 = ctx.R0 & ctx.R5;
				ctx.Z = ctx.R0 == 0;
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 3, 3, 2, 2);
					ctx.R4 = 33796792; // R4 = 33796792
					ctx.R3 = Loads.Word(ctx.R4, 565584310u);
					ctx.R2 = (uint)(ctx.R6 << 3);
					ctx.R1 = 182; // R1 = 182
					ctx.R1 = (uint)(ctx.R1 << 1); // R1 = 364
					ctx.R0 = (uint)(ctx.R3 + ctx.R1);
					ctx.R0 = (uint)(ctx.R0 + ctx.R2);
					ctx.R1 = 0x80DD6A4;
					Memory.Write32(ctx.R0, ctx.R1);
					ctx.R1 = 184; // R1 = 184
					ctx.R1 = (uint)(ctx.R1 << 1); // R1 = 368
					ctx.R0 = (uint)(ctx.R3 + ctx.R1);
					uint l_sum8 = ctx.R0 + ctx.R2;
					ctx.C = l_sum8 < ctx.R0;
					ctx.V = (int)((ctx.R0 ^ l_sum8) & (ctx.R2 ^ l_sum8)) < 0;
					ctx.R0 = l_sum8;
					ctx.R1 = 9; // R1 = 9
					ctx.N = (int)ctx.R1 < 0;
					ctx.Z = ctx.R1 == 0;
					Memory.Write32(ctx.R0, ctx.R1);
					ctx.R0 = ctx.R8;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL setup
					ctx.R14 = 0x8026685;
					Funcs.sub_8026EB8(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026684))
					    return;
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R0 = (uint)(ctx.R0 << 24);
					ctx.Z = ctx.R0 == 0;
					if (!ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
						ctx.R0 = Loads.Word(ctx.R4, 579019395u);
						ctx.R1 = ctx.R6 << 1;
						ctx.R2 = 131; // R2 = 131
						ctx.R2 = (uint)(ctx.R2 << 2); // R2 = 524
						ctx.R0 = (uint)(ctx.R0 + ctx.R2);
						ctx.R0 = (uint)(ctx.R0 + ctx.R1);
						Memory.Write16(ctx.R0, (ushort)ctx.R5);
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					// R6 grows only when the optional entry was written.
					ctx.R6 = ctx.R6 + 1;
				}

				// Three entries numbered 4, 13 and 5 are appended unconditionally, followed by a
				// pair whose pointer is 0 and number is 1. R6 is not advanced past that last pair,
				// so it ends as the count of entries before it.
				Scheduler.Cycles += 5 + CPUTiming.ROMFetch(25, 9, 9, 4, 4);
				ctx.R4 = 33796792; // R4 = 33796792
				ctx.R5 = Loads.Word(ctx.R4, 548806838u);
				ctx.R1 = (uint)(ctx.R6 << 3);
				ctx.R0 = 182; // R0 = 182
				ctx.R0 = (uint)(ctx.R0 << 1); // R0 = 364
				ctx.R3 = (uint)(ctx.R5 + ctx.R0);
				ctx.R2 = (uint)(ctx.R3 + ctx.R1);
				ctx.R0 = 0x80DD6B4;
				Memory.Write32(ctx.R2, ctx.R0);
				ctx.R2 = 184; // R2 = 184
				ctx.R2 = (uint)(ctx.R2 << 1); // R2 = 368
				ctx.R7 = (uint)(ctx.R5 + ctx.R2);
				ctx.R1 = (uint)(ctx.R7 + ctx.R1);
				ctx.R0 = 4; // R0 = 4
				Memory.Write32(ctx.R1, ctx.R0);
				ctx.R6 = ctx.R6 + 1;
				ctx.R1 = (uint)(ctx.R6 << 3);
				ctx.R2 = (uint)(ctx.R3 + ctx.R1);
				ctx.R0 = 0x80DD6BC;
				Memory.Write32(ctx.R2, ctx.R0);
				ctx.R1 = (uint)(ctx.R7 + ctx.R1);
				ctx.R0 = 13; // R0 = 13
				Memory.Write32(ctx.R1, ctx.R0);
				ctx.R6 = ctx.R6 + 1;
				ctx.R1 = (uint)(ctx.R6 << 3);
				ctx.R2 = (uint)(ctx.R3 + ctx.R1);
				ctx.R0 = 0x80DD6C4;
				Memory.Write32(ctx.R2, ctx.R0);
				ctx.R1 = (uint)(ctx.R7 + ctx.R1);
				ctx.R0 = 5; // R0 = 5
				Memory.Write32(ctx.R1, ctx.R0);
				ctx.R6 = ctx.R6 + 1;
				ctx.R1 = (uint)(ctx.R6 << 3);
				ctx.R3 = (uint)(ctx.R3 + ctx.R1);
				ctx.R0 = 0; // R0 = 0
				Memory.Write32(ctx.R3, ctx.R0);
				ctx.R1 = (uint)(ctx.R7 + ctx.R1);
				ctx.R0 = 1; // R0 = 1
				Memory.Write32(ctx.R1, ctx.R0);
				ctx.R3 = 0; // R3 = 0
				// R12 keeps the fixed address for the fallback search, because R4 is reused below
				// as a walking pointer.
				ctx.R12 = ctx.R4;
				// If 0 >= R6 as signed values, the search is skipped; otherwise each index below
				// R6 is tried in order.
				uint l_diff1 = ctx.R3 - ctx.R6;
				ctx.N = (int)l_diff1 < 0;
				ctx.V = (int)((ctx.R3 ^ ctx.R6) & (ctx.R3 ^ l_diff1)) < 0;
				bool l_found = false;
				if (ctx.N == ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					// R4 walks the number column (block+368) and R2 the mark column (block+524) in
					// step, by 8 and 2 bytes per entry.
					ctx.R4 = ctx.R7;
					ctx.R0 = 131; // R0 = 131
					ctx.R0 = (uint)(ctx.R0 << 2); // R0 = 524
					ctx.R2 = (uint)(ctx.R5 + ctx.R0);
					while (true) {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
						if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
						// The loop lets scheduler events run on each pass; a nonzero mark skips
						// the entry without comparing its number.
						ctx.R0 = Loads.Halfword(ctx.R2, 3506688259);
						ctx.Z = ctx.R0 == 0;
						if (!ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
							ctx.R1 = Loads.Word(ctx.R4, 1115767425u);
							// The word at block+112 is the current selection; it is kept when it
							// equals the number of an unmarked entry.
							ctx.R0 = Loads.Word((uint)(ctx.R5 + 112), 3493646396u);
							uint l_diff2 = ctx.R1 - ctx.R0;
							ctx.N = (int)l_diff2 < 0;
							ctx.Z = l_diff2 == 0;
							ctx.C = ctx.R1 >= ctx.R0;
							ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ l_diff2)) < 0;
							// Only an exact match on an unmarked entry ends the search with
							// l_found set.
							if (ctx.Z) {
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								l_found = true;
								break;
							}
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
						ctx.R4 = ctx.R4 + 8;
						ctx.R2 = ctx.R2 + 2;
						ctx.R3 = ctx.R3 + 1;
						uint l_diff3 = ctx.R3 - ctx.R6;
						ctx.N = (int)l_diff3 < 0;
						ctx.V = (int)((ctx.R3 ^ ctx.R6) & (ctx.R3 ^ l_diff3)) < 0;
						// Stops once R3 reaches R6.
						if (ctx.N == ctx.V)
							break;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
				}

				// With no match, the selection at block+112 is replaced by the number of the
				// lowest-index unmarked entry; if every entry is marked, it is left unchanged.
				if (!l_found) {
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R3 = 0; // R3 = 0
					uint l_diff4 = ctx.R3 - ctx.R6;
					ctx.N = (int)l_diff4 < 0;
					ctx.Z = l_diff4 == 0;
					ctx.C = ctx.R3 >= ctx.R6;
					ctx.V = (int)((ctx.R3 ^ ctx.R6) & (ctx.R3 ^ l_diff4)) < 0;
					if (ctx.N == ctx.V) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
						ctx.R2 = ctx.R12;
						// Entry 0 is checked first, outside the loop; if it is unmarked, its
						// number at block+368 is stored directly.
						ctx.R1 = Loads.Word(ctx.R2, 10748068);
						ctx.R4 = 131; // R4 = 131
						ctx.R4 = (uint)(ctx.R4 << 2); // R4 = 524
						ctx.R0 = (uint)(ctx.R1 + ctx.R4);
						ctx.R0 = Loads.Halfword(ctx.R0, 3508064536);
						ctx.Z = ctx.R0 == 0;
						if (!ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							// l_exhausted records that the scan ran past the last entry without
							// finding an unmarked one.
							bool l_exhausted = false;
							while (true) {
								Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
								if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
								// The index is advanced before the bound test, so entry 0 is not
								// read again.
								ctx.R3 = ctx.R3 + 1;
								uint l_diff5 = ctx.R3 - ctx.R6;
								ctx.N = (int)l_diff5 < 0;
								ctx.Z = l_diff5 == 0;
								ctx.C = ctx.R3 >= ctx.R6;
								ctx.V = (int)((ctx.R3 ^ ctx.R6) & (ctx.R3 ^ l_diff5)) < 0;
								if (ctx.N == ctx.V) {
									Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
									l_exhausted = true;
									break;
								}
								Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 0, 2);
								ctx.R4 = ctx.R12;
								ctx.R2 = Loads.Word(ctx.R4, 612574339);
								ctx.R0 = ctx.R3 << 1;
								ctx.R4 = 131; // R4 = 131
								ctx.R4 = (uint)(ctx.R4 << 2); // R4 = 524
								ctx.R1 = (uint)(ctx.R2 + ctx.R4);
								ctx.R1 = (uint)(ctx.R1 + ctx.R0);
								ctx.R0 = Loads.Halfword(ctx.R1, 3522351602);
								ctx.Z = ctx.R0 == 0;
								if (ctx.Z)
									break;
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							if (!l_exhausted) {
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 0, 1, 1);
								// Finds the chosen entry's number at block+368+R3*8; for example,
								// R3=2 reads block+384.
								ctx.R0 = ctx.R3 << 3;
								ctx.R3 = 184; // R3 = 184
								ctx.R3 = (uint)(ctx.R3 << 1); // R3 = 368
								ctx.R1 = (uint)(ctx.R2 + ctx.R3);
								uint l_sum9 = ctx.R1 + ctx.R0;
								ctx.N = (int)l_sum9 < 0;
								ctx.Z = l_sum9 == 0;
								ctx.C = l_sum9 < ctx.R1;
								ctx.V = (int)((ctx.R1 ^ l_sum9) & (ctx.R0 ^ l_sum9)) < 0;
								ctx.R1 = l_sum9;
								ctx.R0 = Loads.Word(ctx.R1, 3154689032);
								// R2 still holds the block pointer loaded in the last loop pass.
								Memory.Write32((uint)(ctx.R2 + 112), ctx.R0);
							}
						} else {
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
							ctx.R2 = 184; // R2 = 184
							ctx.R2 = (uint)(ctx.R2 << 1); // R2 = 368
							uint l_sum10 = ctx.R1 + ctx.R2;
							ctx.N = (int)l_sum10 < 0;
							ctx.Z = l_sum10 == 0;
							ctx.C = l_sum10 < ctx.R1;
							ctx.V = (int)((ctx.R1 ^ l_sum10) & (ctx.R2 ^ l_sum10)) < 0;
							ctx.R0 = l_sum10;
							ctx.R0 = Loads.Word(ctx.R0, 3760644134u);
							// Entry 0 is unmarked, so its number becomes the selection.
							Memory.Write32((uint)(ctx.R1 + 112), ctx.R0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
					}
				}

				#region Function epilogue
				// The epilogue pops in reverse order of the saves: R8's slot first, then R4–R7,
				// then the saved return address into R0.
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
				uint l_8079C04_pop0_addr = ctx.R13;
				ctx.R3 = Memory.Read32(l_8079C04_pop0_addr, 3169893616u);
				ctx.R13 = l_8079C04_pop0_addr + 4;
				// R8 is restored through R3, so R3 is overwritten on the way out.
				ctx.R8 = ctx.R3;
				uint l_8079C04_pop1_addr = ctx.R13;
				ctx.R4 = Memory.Read32(l_8079C04_pop1_addr + 0, 1191200512u);
				ctx.R5 = Memory.Read32(l_8079C04_pop1_addr + 4, 1191200512u);
				ctx.R6 = Memory.Read32(l_8079C04_pop1_addr + 8, 1191200512u);
				ctx.R7 = Memory.Read32(l_8079C04_pop1_addr + 12, 1191200512u);
				// The four sequential reads earn the same kind of saving as the prologue's stores.
				Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
				ctx.R13 = l_8079C04_pop1_addr + 16;
				uint l_8079C04_pop2_addr = ctx.R13;
				// The return target is popped into R0, so R0 holds that address, not a computed
				// result, when the function returns.
				ctx.R0 = Memory.Read32(l_8079C04_pop2_addr, 0u);
				ctx.R13 = l_8079C04_pop2_addr + 4;
				uint t = ctx.R0;
				// The branch cost depends on the target and on whether its bit 0 is set.
				Scheduler.Cycles += CPUTiming.JumpCycles(t, (t & 1) != 0);
				// When the popped address without bit 0 equals the entry R14 without bit 0,
				// control simply returns to the caller. A different target from 0x80264CE up to
				// 700 bytes above it raises a jump error naming this function; any other target is
				// handed to IndirectJump.
				if ((t & ~(uint)1) != l_8079C04_return_addr) {
				    if ((t & ~(uint)1) - 0x80264CE < 700)
				        throw Recomp.JumpError(nameof(PartyListMenu_CreateMenu1), 0x8026788, t);
				    Recomp.IndirectJump(ctx, t);
				}
				#endregion
			}
		}
	}
}
