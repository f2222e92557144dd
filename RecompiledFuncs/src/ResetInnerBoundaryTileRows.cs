/*
 * Runs three routines against the register state in ctx and the memory behind AGBModern.Memory,
 * charging cycles to AGBModern.Scheduler.Cycles and running HandleEvents once the count reaches
 * NextEvent. Each one saves its return address, pushes the registers it uses onto the stack at
 * R13, and makes its calls with R14 set to a resume address. After each call it checks for
 * unwinding. ResetInnerBoundaryTileRows resets two lines of tiles obtained from GetTileMut.
 * SpawnItemAtPos and SpawnSpeciesAtPos build a small record on that stack and pass its address to
 * SpawnItem or SpawnWildMon. All three exit the same way: they pop the saved address, return
 * normally if it is unchanged, and otherwise jump indirectly or throw.
 */
using System;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		/// <summary>
		/// 0x80518F2..0x805193C
		/// </summary>
		public static void ResetInnerBoundaryTileRows(LibRecomp.RecompContext ctx) {
			// Keeps the entry return address with bit 0 cleared. The exit compares the popped
			// address with this value to tell an ordinary return from a redirected one.
			uint temp_r0 = ctx.R14 & ~1u;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
				LibRecomp.Recomp.HandleEvents(ctx);
			}
			// Pushes R4–R7 at offsets 0–12 and R14 at offset 16. The epilogue reads them back from
			// these same offsets, so the layout must stay in step with it.
			ctx.R13 = ctx.R13 - 0x14;
			AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R4);
			AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R5);
			AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R6);
			AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R7);
			AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R14);
			// The five stores form one sequential burst, so the saving that
			// CPUTiming.SequentialSaving reports is taken back off the cycle count.
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 5);
			// R5 is the loop counter. R6 holds 0x10, the bit ORed into tiles on the first and last
			// passes.
			ctx.R5 = 0u;
			ctx.R6 = 0x10u;
			ctx.R7 = 0u;
			// Runs once for each R5 from 0 through 0x37 inclusive, which is 56 passes. The exit
			// test only breaks after R5 has been incremented to 0x38.
			while (true) {
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
					LibRecomp.Recomp.HandleEvents(ctx);
				}
				// Passes R0 = R5 and R1 = 1 to GetTileMut. Because zero is added, C and V always
				// come out false.
				var temp_r0_2 = ctx.R5;
				var temp_f = 0u;
				var temp_f2 = temp_r0_2 + temp_f;
				ctx.C = temp_f2 < temp_r0_2;
				ctx.V = (((temp_r0_2 ^ temp_f2) & (temp_f ^ temp_f2)) & 0x80000000u) != 0u;
				ctx.R0 = temp_f2;
				var temp_r1 = 1u;
				ctx.N = ((int)temp_r1 < 0);
				ctx.Z = temp_r1 == 0;
				ctx.R1 = temp_r1;
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// R14 gets the resume address with bit 0 set, and TryResumeAt gets the same
				// address with bit 0 clear. If unwinding is in progress and it does not resume
				// here, the method returns at once, leaving the stack and registers as they are.
				ctx.R14 = 0x8051901u;
				Funcs.GetTileMut(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8051900u)) {
					return;
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				// R4 takes the tile pointer returned in R0, and R0 stays unchanged as ResetTile's
				// argument. The later patch through R4 depends on ResetTile leaving R4 intact.
				var temp_r0_3 = ctx.R0;
				var temp_f3 = 0u;
				var temp_f4 = temp_r0_3 + temp_f3;
				ctx.N = ((int)temp_f4 < 0);
				ctx.Z = temp_f4 == 0;
				ctx.C = temp_f4 < temp_r0_3;
				ctx.V = (((temp_r0_3 ^ temp_f4) & (temp_f3 ^ temp_f4)) & 0x80000000u) != 0u;
				ctx.R4 = temp_f4;
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8051907u;
				Funcs.ResetTile(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8051906u)) {
					return;
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				// Z ends up set only when R5 is 0 or 0x37. For example, R5 = 0x37 gives 0x37 −
				// 0x37 = 0. So Z here means "first or last pass", and for any other R5 both checks
				// fail and Z stays clear.
				var temp_r0_4 = ctx.R5;
				ctx.Z = temp_r0_4 == 0;
				if (ctx.Z) {
					AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					var temp_r0_5 = ctx.R5 - 0x37u;
					ctx.Z = temp_r0_5 == 0u;
					if (!ctx.Z) {
						AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
				}
				if (ctx.Z) {
					AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 1, 1, 0, 1);
					// Read-modify-write of the tile's halfword: the 0x10 bit from R6 is ORed in
					// and the low 16 bits are stored back.
					ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4, 0x80208020u);
					ctx.R0 = ctx.R0 | ctx.R6;
					AGBModern.Memory.Write16(ctx.R4, (ushort)ctx.R0);
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				var temp_r0_6 = ctx.R5;
				var temp_f5 = 0u;
				var temp_f6 = temp_r0_6 + temp_f5;
				ctx.C = temp_f6 < temp_r0_6;
				ctx.V = (((temp_r0_6 ^ temp_f6) & (temp_f5 ^ temp_f6)) & 0x80000000u) != 0u;
				ctx.R0 = temp_f6;
				// Fetches the second tile for the same R5, this time with R1 = 0x1E. It then gets
				// the same reset and the same first/last-pass marking.
				var temp_r1_2 = 0x1Eu;
				ctx.N = ((int)temp_r1_2 < 0);
				ctx.Z = temp_r1_2 == 0;
				ctx.R1 = temp_r1_2;
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x805191Du;
				Funcs.GetTileMut(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805191Cu)) {
					return;
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				var temp_r0_7 = ctx.R0;
				var temp_f7 = 0u;
				var temp_f8 = temp_r0_7 + temp_f7;
				ctx.N = ((int)temp_f8 < 0);
				ctx.Z = temp_f8 == 0;
				ctx.C = temp_f8 < temp_r0_7;
				ctx.V = (((temp_r0_7 ^ temp_f8) & (temp_f7 ^ temp_f8)) & 0x80000000u) != 0u;
				ctx.R4 = temp_f8;
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8051923u;
				Funcs.ResetTile(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8051922u)) {
					return;
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				var temp_r0_8 = ctx.R5;
				ctx.Z = temp_r0_8 == 0;
				if (ctx.Z) {
					AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					var temp_r0_9 = ctx.R5 - 0x37u;
					ctx.Z = temp_r0_9 == 0u;
					if (!ctx.Z) {
						AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
				}
				if (ctx.Z) {
					AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 1, 1, 0, 1);
					ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4, 0x80208020u);
					ctx.R0 = ctx.R0 | ctx.R6;
					AGBModern.Memory.Write16(ctx.R4, (ushort)ctx.R0);
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				// The loop breaks only when R5 − 0x37 is nonzero and N equals V, that is, when R5
				// is greater than 0x37 as a signed value. At R5 = 0x37, Z is set, so one more pass
				// runs. At 0x38 the difference is 1, N = V = 0, and the loop exits.
				ctx.R5 = ctx.R5 + 1u;
				var temp_r0_10 = ctx.R5;
				var temp_r4 = 0x37u;
				var temp_r0_11 = temp_r0_10 - temp_r4;
				ctx.N = ((int)temp_r0_11 < 0);
				ctx.Z = temp_r0_11 == 0u;
				ctx.C = temp_r0_10 >= temp_r4;
				ctx.V = (((temp_r0_10 ^ temp_r4) & (temp_r0_10 ^ temp_r0_11)) & 0x80000000u) != 0u;
				if (!ctx.Z) {
					if (ctx.N == ctx.V) {
						break;
					}
				}
				// Charges the taken backward branch that starts the next pass.
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			// Restores R4–R7 from offsets 0–12, then pops the saved R14 into R0, which becomes the
			// return target.
			AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			var temp_r13 = ctx.R13;
			ctx.R4 = AGBModern.Memory.Read32(temp_r13, 0x47004700u);
			ctx.R5 = AGBModern.Memory.Read32(temp_r13 + 4, 0x47004700u);
			ctx.R6 = AGBModern.Memory.Read32(temp_r13 + 8, 0x47004700u);
			ctx.R7 = AGBModern.Memory.Read32(temp_r13 + 12, 0x47004700u);
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 4);
			ctx.R13 = ctx.R13 + 0x10;
			ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0xB570B570u);
			ctx.R13 = ctx.R13 + 4;
			var ret = ctx.R0;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ret, (ret & 1) != 0u);
			// If the target equals the address captured on entry, this is a plain C# return to the
			// caller.
			if ((ret & ~1u) == temp_r0) {
				return;
			}
			// The unsigned subtraction checks both bounds in one compare. Targets from 0x80518F2
			// up to 0x805193B land inside this routine and throw JumpError. A target below the
			// start, such as 0x80518F0, wraps to 0xFFFFFFFE and goes to IndirectJump instead.
			if ((ret & ~1u) - 0x80518F2u < 0x4Au) {
				throw LibRecomp.Recomp.JumpError("ResetInnerBoundaryTileRows", 0x805193Au, ret);
			}
			LibRecomp.Recomp.IndirectJump(ctx, ret);
			
		}
		
		/// <summary>
		/// 0x805193E..0x8051996
		/// </summary>
		public static void SpawnItemAtPos(LibRecomp.RecompContext ctx) {
			uint temp_r0 = ctx.R14 & ~1u;
			AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(8, 2, 3, 0, 1);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
				LibRecomp.Recomp.HandleEvents(ctx);
			}
			// Pushes R4, R5, R6 and R14 (16 bytes). Eight more bytes below them form the locals: a
			// buffer at SP and a packed word at SP+4.
			ctx.R13 = ctx.R13 - 0x10;
			AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R4);
			AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R5);
			AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R6);
			AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R14);
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 4);
			ctx.R13 = ctx.R13 - 8;
			// R6 keeps the fourth argument (R3) until it is needed after the ItemIdToItem call.
			ctx.R6 = ctx.R3;
			// With 16 bytes saved and 8 reserved, SP+24 is the first word above the saved
			// registers, which is a fifth argument passed on the caller's stack. It is held in R4.
			ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 24, 0xE050E05u);
			// The shift pair keeps only the low byte of R0. For example, 0x1234 becomes 0x34.
			ctx.R0 = ctx.R0 << 24;
			ctx.R5 = ctx.R0 >>> 24;
			// Packs the low halfwords of R1 and R2 into one word at SP+4. For example, R1 = 0x0012
			// and R2 = 0x0034 give 0x00340012. That word's address is later passed to SpawnItem.
			ctx.R1 = ctx.R1 << 16;
			ctx.R2 = ctx.R2 << 16;
			ctx.R1 = ctx.R1 >>> 16;
			ctx.R1 = ctx.R1 | ctx.R2;
			AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
			var temp_r0_2 = ctx.R5;
			var temp_f = 0u;
			var temp_f2 = temp_r0_2 + temp_f;
			ctx.N = ((int)temp_f2 < 0);
			ctx.Z = temp_f2 == 0;
			ctx.C = temp_f2 < temp_r0_2;
			ctx.V = (((temp_r0_2 ^ temp_f2) & (temp_f ^ temp_f2)) & 0x80000000u) != 0u;
			ctx.R0 = temp_f2;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8051959u;
			// sub_805210C gets the byte id in R0, and only the low byte of its result is tested.
			Funcs.sub_805210C(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8051958u)) {
				return;
			}
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 = ctx.R0 << 24;
			var temp_r0_3 = ctx.R0;
			var temp_r1 = 0u;
			var temp_r0_4 = temp_r0_3 - temp_r1;
			ctx.Z = temp_r0_4 == 0u;
			ctx.C = temp_r0_3 >= temp_r1;
			ctx.V = (((temp_r0_3 ^ temp_r1) & (temp_r0_3 ^ temp_r0_4)) & 0x80000000u) != 0u;
			// A nonzero byte makes ItemIdToItem fill the buffer at SP with id 0x76. A zero byte
			// uses the caller's id from R5 instead. R2 is 0 on both paths.
			if (!ctx.Z) {
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
				ctx.R0 = ctx.R13;
				ctx.R1 = 0x76u;
				var temp_r2 = 0u;
				ctx.N = ((int)temp_r2 < 0);
				ctx.Z = temp_r2 == 0;
				ctx.R2 = temp_r2;
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8051969u;
				Funcs.ItemIdToItem(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8051968u)) {
					return;
				}
				// Charges the branch that skips the other path.
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
				ctx.R0 = ctx.R13;
				var temp_r0_5 = ctx.R5;
				var temp_f3 = 0u;
				var temp_f4 = temp_r0_5 + temp_f3;
				ctx.C = temp_f4 < temp_r0_5;
				ctx.V = (((temp_r0_5 ^ temp_f4) & (temp_f3 ^ temp_f4)) & 0x80000000u) != 0u;
				ctx.R1 = temp_f4;
				var temp_r2_2 = 0u;
				ctx.N = ((int)temp_r2_2 < 0);
				ctx.Z = temp_r2_2 == 0;
				ctx.R2 = temp_r2_2;
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8051975u;
				Funcs.ItemIdToItem(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8051974u)) {
					return;
				}
			}
			AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 0, 1);
			ctx.R0 = ctx.R13;
			// ORs the stack argument in R4 into the buffer's first byte and stores only the low 8
			// bits. For example, 0x05 | 0x80 gives 0x85.
			ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0x46684668u);
			ctx.R4 = ctx.R4 | ctx.R0;
			ctx.R0 = ctx.R13;
			AGBModern.Memory.Write8(ctx.R0, (byte)(ctx.R4 & 0xFF));
			var temp_r0_6 = ctx.R6;
			var temp_f5 = 0u;
			var temp_f6 = temp_r0_6 - temp_f5;
			ctx.Z = temp_f6 == 0u;
			ctx.C = temp_r0_6 >= temp_f5;
			ctx.V = (((temp_r0_6 ^ temp_f5) & (temp_r0_6 ^ temp_f6)) & 0x80000000u) != 0u;
			// R0 still equals SP here. A nonzero R6 puts its low byte at SP+1; a zero leaves
			// whatever ItemIdToItem wrote there.
			if (!ctx.Z) {
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 0, 0, 0);
				AGBModern.Memory.Write8(ctx.R0 + 1, (byte)(ctx.R6 & 0xFF));
			} else {
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
			// Calls SpawnItem with R0 = SP+4 (the packed word), R1 = SP (the buffer) and R2 = 1.
			ctx.R0 = ctx.R13 + 4;
			ctx.R1 = ctx.R13;
			var temp_r2_3 = 1u;
			ctx.N = ((int)temp_r2_3 < 0);
			ctx.Z = temp_r2_3 == 0;
			ctx.R2 = temp_r2_3;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x805198Fu;
			Funcs.SpawnItem(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805198Eu)) {
				return;
			}
			AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			// Drops the 8 bytes of locals first, so that SP points at the saved R4–R6 and the
			// return address.
			ctx.R13 = ctx.R13 + 8;
			var temp_r13 = ctx.R13;
			ctx.R4 = AGBModern.Memory.Read32(temp_r13, 0x47004700u);
			ctx.R5 = AGBModern.Memory.Read32(temp_r13 + 4, 0x47004700u);
			ctx.R6 = AGBModern.Memory.Read32(temp_r13 + 8, 0x47004700u);
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 3);
			ctx.R13 = ctx.R13 + 0xC;
			ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0u);
			ctx.R13 = ctx.R13 + 4;
			var ret = ctx.R0;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ret, (ret & 1) != 0u);
			if ((ret & ~1u) == temp_r0) {
				return;
			}
			// Treats targets from 0x805193E through 0x8051995 as a jump into this routine's own
			// range.
			if ((ret & ~1u) - 0x805193Eu < 0x58u) {
				throw LibRecomp.Recomp.JumpError("SpawnItemAtPos", 0x8051994u, ret);
			}
			LibRecomp.Recomp.IndirectJump(ctx, ret);
			
		}
		
		/// <summary>
		/// 0x805199A..0x8051A22
		/// </summary>
		public static void SpawnSpeciesAtPos(LibRecomp.RecompContext ctx) {
			uint temp_r0 = ctx.R14 & ~1u;
			AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(11, 3, 3, 0, 1);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
				LibRecomp.Recomp.HandleEvents(ctx);
			}
			// Saves R4–R7 and R14. It then pushes R8 and R9 through copies in R6 and R7, and
			// reserves a 0x14-byte record at SP. This leaves the saved R8 at SP+0x14, R9 at
			// SP+0x18 and R4 at SP+0x1C.
			ctx.R13 = ctx.R13 - 0x14;
			AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R4);
			AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R5);
			AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R6);
			AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R7);
			AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R14);
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 5);
			ctx.R7 = ctx.R9;
			ctx.R6 = ctx.R8;
			var temp_r13_2 = ctx.R13;
			AGBModern.Memory.Write32(temp_r13_2 - 8, ctx.R6);
			AGBModern.Memory.Write32(temp_r13_2 - 4, ctx.R7);
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_r13_2 - 8, 2);
			ctx.R13 = ctx.R13 - 8;
			ctx.R13 = ctx.R13 - 0x14;
			// R8 and R9 carry the second and third arguments across the calls. They are later
			// stored as halfwords at record offsets 12 and 14.
			ctx.R8 = ctx.R1;
			ctx.R9 = ctx.R2;
			// Sign-extends the low 16 bits of R0. For example, 0x81A5 becomes 0xFFFF81A5, so it
			// does not match 0x1A5 below.
			ctx.R0 = ctx.R0 << 16;
			ctx.R0 = (uint)((int)ctx.R0 >> 16);
			ctx.R1 = ctx.R0;
			// The low byte of R3 goes to both R6 and R7. The two paths store one or the other at
			// offset 2, and the value is the same either way.
			ctx.R3 = ctx.R3 << 24;
			ctx.R6 = ctx.R3 >>> 24;
			ctx.R7 = ctx.R6;
			// An id equal to 0x1A5 takes the else path and is replaced by 0x3C. Any other id is
			// checked for zero next.
			ctx.R0 = 0x1A5u;
			var temp_r1 = ctx.R1;
			var temp_r0_2 = ctx.R0;
			var temp_r1_2 = temp_r1 - temp_r0_2;
			ctx.Z = temp_r1_2 == 0u;
			ctx.C = temp_r1 >= temp_r0_2;
			ctx.V = (((temp_r1 ^ temp_r0_2) & (temp_r1 ^ temp_r1_2)) & 0x80000000u) != 0u;
			if (!ctx.Z) {
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				var temp_r0_5 = ctx.R1;
				var temp_f = 0u;
				var temp_f2 = temp_r0_5 - temp_f;
				ctx.N = ((int)temp_f2 < 0);
				ctx.Z = temp_f2 == 0u;
				ctx.C = temp_r0_5 >= temp_f;
				ctx.V = (((temp_r0_5 ^ temp_f) & (temp_r0_5 ^ temp_f2)) & 0x80000000u) != 0u;
				// For a nonzero id, R4 and R5 are cleared so that the record's word at offset 4
				// and byte at offset 16 are zero.
				if (!ctx.Z) {
					AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
					ctx.R0 = ctx.R13;
					ctx.R5 = 0u;
					ctx.R4 = 0u;
					AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
					var temp_r0_6 = ctx.R1;
					var temp_f3 = 0u;
					var temp_f4 = temp_r0_6 + temp_f3;
					ctx.N = ((int)temp_f4 < 0);
					ctx.Z = temp_f4 == 0;
					ctx.C = temp_f4 < temp_r0_6;
					ctx.V = (((temp_r0_6 ^ temp_f4) & (temp_f3 ^ temp_f4)) & 0x80000000u) != 0u;
					ctx.R0 = temp_f4;
					AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x80519FBu;
					// GetSpawnedMonsterLevel receives the id in R0, and its result is stored as
					// the halfword at offset 8.
					Funcs.GetSpawnedMonsterLevel(ctx);
					if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80519FAu)) {
						return;
					}
					// Fills the record: id at +0, byte from R7 at +2, zero word at +4, result at
					// +8, R8 at +12, R9 at +14, zero byte at +16. R0 is left pointing at the
					// record.
					AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 4, 4, 2, 0);
					ctx.R1 = ctx.R13;
					AGBModern.Memory.Write16(ctx.R1 + 8, (ushort)ctx.R0);
					ctx.R0 = ctx.R13;
					AGBModern.Memory.Write8(ctx.R0 + 2, (byte)(ctx.R7 & 0xFF));
					var temp_r0_7 = ctx.R13;
					AGBModern.Memory.Write32(temp_r0_7 + 4, ctx.R4);
					AGBModern.Memory.Write8(temp_r0_7 + 16, (byte)(ctx.R5 & 0xFF));
					ctx.R1 = ctx.R8;
					AGBModern.Memory.Write16(temp_r0_7 + 12, (ushort)ctx.R1);
					ctx.R1 = ctx.R9;
					AGBModern.Memory.Write16(temp_r0_7 + 14, (ushort)ctx.R1);
					var temp_r1_4 = 1u;
					ctx.N = ((int)temp_r1_4 < 0);
					ctx.Z = temp_r1_4 == 0;
					ctx.R1 = temp_r1_4;
					AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x8051A15u;
					// Calls SpawnWildMon with R0 = the record at SP and R1 = 1.
					Funcs.SpawnWildMon(ctx);
					if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8051A14u)) {
						return;
					}
				} else {
					// An id of zero writes nothing and calls nothing; control goes straight to the
					// epilogue.
					AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			} else {
				// The 0x1A5 path is the same as the nonzero path, except that the id written at +0
				// and passed to GetSpawnedMonsterLevel is 0x3C.
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 0);
				ctx.R1 = ctx.R13;
				ctx.R5 = 0u;
				ctx.R4 = 0u;
				var temp_r0_3 = 0x3Cu;
				ctx.N = ((int)temp_r0_3 < 0);
				ctx.Z = temp_r0_3 == 0;
				ctx.R0 = temp_r0_3;
				AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x80519C7u;
				Funcs.GetSpawnedMonsterLevel(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80519C6u)) {
					return;
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 4, 4, 2, 0);
				ctx.R1 = ctx.R13;
				AGBModern.Memory.Write16(ctx.R1 + 8, (ushort)ctx.R0);
				ctx.R0 = ctx.R13;
				AGBModern.Memory.Write8(ctx.R0 + 2, (byte)(ctx.R6 & 0xFF));
				var temp_r0_4 = ctx.R13;
				AGBModern.Memory.Write32(temp_r0_4 + 4, ctx.R4);
				AGBModern.Memory.Write8(temp_r0_4 + 16, (byte)(ctx.R5 & 0xFF));
				ctx.R1 = ctx.R8;
				AGBModern.Memory.Write16(temp_r0_4 + 12, (ushort)ctx.R1);
				ctx.R1 = ctx.R9;
				AGBModern.Memory.Write16(temp_r0_4 + 14, (ushort)ctx.R1);
				var temp_r1_3 = 1u;
				ctx.N = ((int)temp_r1_3 < 0);
				ctx.Z = temp_r1_3 == 0;
				ctx.R1 = temp_r1_3;
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x80519E1u;
				Funcs.SpawnWildMon(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80519E0u)) {
					return;
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			// Drops the record and reads the saved R8 and R9 through R3 and R4 before restoring
			// them, so R3 is overwritten on return. It then pops R4–R7 and the return address.
			AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
			ctx.R13 = ctx.R13 + 0x14;
			var temp_r13_3 = ctx.R13;
			ctx.R3 = AGBModern.Memory.Read32(temp_r13_3, 0x46A146A1u);
			ctx.R4 = AGBModern.Memory.Read32(temp_r13_3 + 4, 0x46A146A1u);
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 2);
			ctx.R13 = ctx.R13 + 8;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			var temp_r13_4 = ctx.R13;
			ctx.R4 = AGBModern.Memory.Read32(temp_r13_4, 0x47004700u);
			ctx.R5 = AGBModern.Memory.Read32(temp_r13_4 + 4, 0x47004700u);
			ctx.R6 = AGBModern.Memory.Read32(temp_r13_4 + 8, 0x47004700u);
			ctx.R7 = AGBModern.Memory.Read32(temp_r13_4 + 12, 0x47004700u);
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 4);
			ctx.R13 = ctx.R13 + 0x10;
			ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0u);
			ctx.R13 = ctx.R13 + 4;
			var ret = ctx.R0;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ret, (ret & 1) != 0u);
			if ((ret & ~1u) == temp_r0) {
				return;
			}
			// Treats targets from 0x805199A through 0x8051A21 as a jump into this routine's own
			// range.
			if ((ret & ~1u) - 0x805199Au < 0x88u) {
				throw LibRecomp.Recomp.JumpError("SpawnSpeciesAtPos", 0x8051A20u, ret);
			}
			LibRecomp.Recomp.IndirectJump(ctx, ret);
			
		}
	}
}
