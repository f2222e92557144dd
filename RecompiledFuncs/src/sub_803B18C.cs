/*
 * Three routines work on a block reached through the pointer word stored at emulated address
 * 0x203B3FC, replaying Thumb instructions on the RecompContext registers and charging cycles to
 * Scheduler as they go. sub_803B18C keeps the low byte of R0 and writes 0xE5 into the block. It
 * then calls MenuUpdatePagesData, sub_803B204 and sub_803B284, and calls AddMenuCursorSprite only
 * when that byte is nonzero. sub_803B204 sets four bytes at offsets 0x9C to 0x9F, calls
 * ShowWindows, and stores a computed height and that height plus two into a 24-byte record chosen
 * by the index at offset 0x34. sub_803B1BC, when the pointer is nonzero, copies 24 bytes of ROM
 * data into that same record, calls ShowWindows, frees the block and clears the pointer. Each
 * routine saves registers on the emulated stack at entry, and after every call returns at once if
 * an unwind is in progress and cannot resume at the next instruction.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs {
	public static partial class Original {
		/// <summary>
		/// Replays the code at 0x803B18C; the low byte of R0 on entry decides whether a cursor
		/// sprite is added at the end, and R0 on exit holds the popped return address.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveOptimization)]
		public static void sub_803B18C(RecompContext ctx) {
			//-- 0x803B18C: push   { r4-r5, lr }
			{
				// Return address from LR with the Thumb bit cleared; the final pop compares
				// against it to tell an ordinary return from one that needs an indirect jump.
				uint ret = ctx.R14 & ~1u;
				// Charges the entry cost, then services pending scheduler events once the running
				// cycle count has reached the next event time, before any emulated memory is
				// touched.
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 4, 1, 1);
				if (unchecked(Scheduler.Cycles >= Scheduler.NextEvent)) {
					Recomp.HandleEvents(ctx);
				}
				{
					uint value = ctx.R13;
					// R4, R5 and LR go to ascending addresses below the current stack pointer,
					// matching push order; the stack pointer is lowered by 12 only after all three
					// writes.
					uint address = unchecked(value - 12);
					Memory.Write32(address, ctx.R4);
					Memory.Write32(address + 4, ctx.R5);
					Memory.Write32(address + 8, ctx.R14);
					// The timing helper computes a saving for three consecutive words starting at
					// this address, which is taken back off the cycles already charged.
					Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 3);
				}
				ctx.R13 -= 12;
				{
					// Adding zero copies R0 into R4 and leaves V false; the two shifts that follow
					// keep only the low byte, e.g. R0 = 0x1234 leaves R4 = 0x34.
					uint value1 = ctx.R0;
					uint value2 = 0;
					uint result = unchecked(value1 + value2);
					ctx.V = (int)((value1 ^ result) & (value2 ^ result)) < 0;
					ctx.R4 = result;
				}
				ctx.R4 <<= 24;
				{
					uint value = ctx.R4 >> 24;
					// For a logical right shift by 24 the carry is the last bit shifted out, which
					// is bit 23 of the value before the shift.
					ctx.C = (ctx.R4 & 0x800000u) != 0;
					ctx.R4 = value;
				}
				// Address of the word holding the block pointer; R5 keeps it so the pointer is
				// reread after the three calls rather than held in a register.
				ctx.R5 = 0x203B3FC;
				{
					uint address = ctx.R5;
					uint value = Loads.Word(address, 0x84418441);
					ctx.R0 = value;
				}
				//-- 0x803B198: movs   r1,#0xe5
				{
					uint value = (uint)0xE5;
					ctx.N = (int)value < 0;
					ctx.Z = value == 0;
					ctx.R1 = value;
				}
				//-- 0x803B19A: strh   r1,[r0,#0x22]
				{
					uint address = unchecked(ctx.R0 + 34);
					ushort value = (ushort)ctx.R1;
					Memory.Write16(address, value);
				}
				//-- 0x803B19C: bl     MENU_UpdatePagesData
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					// LR gets the return point with bit 0 set to mark Thumb state; TryResumeAt is
					// given the same address with that bit cleared.
					ctx.R14 = 0x803B1A1;
					Funcs.MenuUpdatePagesData(ctx);
					// If an unwind is in progress and execution cannot resume after the call, this
					// routine returns without restoring R4, R5 or the stack pointer, leaving the
					// unwind to its caller.
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B1A0)) {
						return;
					}
				}
				//-- 0x803B1A0: bl     sub_803B204
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x803B1A5;
					Funcs.sub_803B204(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B1A4)) {
						return;
					}
				}
				//-- 0x803B1A4: bl     sub_803B284
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x803B1A9;
					Funcs.sub_803B284(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B1A8)) {
						return;
					}
				}
				//-- 0x803B1A8: cmp    r4,#0x0
				{
					// Compares the saved low byte with zero; only Z is used by the branch below.
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					uint value2 = ctx.R4;
					uint value1 = 0;
					uint result = unchecked(value2 - value1);
					ctx.N = (int)result < 0;
					ctx.Z = result == 0;
					ctx.C = value2 >= value1;
					ctx.V = (int)((value2 ^ value1) & (value2 ^ result)) < 0;
				}
				// Zero byte: the cursor sprite is skipped and only the taken branch is charged.
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
					// Rereads the block pointer after the calls and passes it in R0 to
					// AddMenuCursorSprite.
					uint address = ctx.R5;
					uint value = Loads.Word(address, 0xFFFBFFFB);
					ctx.R0 = value;
					//-- 0x803B1AE: bl     0x8003f1c
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x803B1B3;
					Funcs.AddMenuCursorSprite(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B1B2)) {
						return;
					}
				}
				//-- 0x803B1B2: pop    { r4-r5 }
				{
					// Restores R4 and R5 from the two lowest stack words, crediting the sequential
					// saving for two words.
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
					uint address = ctx.R13;
					uint result = Memory.Read32(address, 0x47004700);
					ctx.R4 = result;
					result = Memory.Read32(address + 4, 0x47004700);
					ctx.R5 = result;
					Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 2);
					ctx.R13 += 8;
				}
				//-- 0x803B1B4: pop    { r0 }
				{
					uint address = ctx.R13;
					// The third pushed word, the saved LR, goes into R0 and serves as the return
					// target; its jump cost depends on the target and its Thumb bit.
					uint result = Memory.Read32(address, 0xB3FCB3FC);
					ctx.R13 += 4;
					ctx.R0 = result;
					Scheduler.Cycles += CPUTiming.JumpCycles(result, (result & 1u) != 0);
					// A target equal to the saved return address is the normal case and needs no
					// action; any other target is first checked against this routine's own body.
					if ((result & ~1u) != ret) {
						// Unsigned subtraction makes one comparison a range check: targets from
						// 0x803B18E to 0x803B1BB are inside this routine, which cannot be entered
						// midway, so they throw, while lower targets wrap to a large value and go
						// to IndirectJump.
						if ((result & ~1u) - 0x803B18E < 46) {
							throw Recomp.JumpError(nameof(sub_803B18C), 0x803B1B6, result);
						}
						Recomp.IndirectJump(ctx, result);
					}
				}
			}
		}

		/// <summary>
		/// Replays the code at 0x803B1BC, which tears down the block when the pointer at 0x203B3FC
		/// is nonzero and otherwise only saves and restores registers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveOptimization)]
		public static void sub_803B1BC(RecompContext ctx) {
			//-- 0x803B1BC: push   { r4-r5, lr }
			{
				uint ret = ctx.R14 & ~1u;
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
				if (unchecked(Scheduler.Cycles >= Scheduler.NextEvent)) {
					Recomp.HandleEvents(ctx);
				}
				{
					uint value = ctx.R13;
					uint address = unchecked(value - 12);
					Memory.Write32(address, ctx.R4);
					Memory.Write32(address + 4, ctx.R5);
					Memory.Write32(address + 8, ctx.R14);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 3);
				}
				ctx.R13 -= 12;
				// R4 holds the address of the pointer word for the whole routine, so the pointer
				// can be reread after each call.
				ctx.R4 = 0x203B3FC;
				//-- 0x803B1C0: ldr    r2,[r4,#0x0]
				{
					uint address = unchecked(ctx.R4 + 0u);
					uint value = Loads.Word(address, 0xD017D017);
					ctx.R2 = value;
				}
				//-- 0x803B1C2: cmp    r2,#0x0
				{
					uint value2 = ctx.R2;
					uint value1 = 0;
					uint result = unchecked(value2 - value1);
					ctx.N = (int)result < 0;
					ctx.Z = result == 0;
					ctx.C = value2 >= value1;
					ctx.V = (int)((value2 ^ value1) & (value2 ^ result)) < 0;
				}
				//-- 0x803B1C4: beq    0x803b1f6
				if (ctx.Z) {
					// Null pointer: control goes straight to the register restore, so a call after
					// the pointer has been cleared reaches only the restore.
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else {
					//-- 0x803B1C6: ldr    r0,[r2,#0x34]
					{
						// The index at offset 0x34 selects a 24-byte record in an array starting
						// at offset 0x3C of the block.
						Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 4, 2);
						uint address = unchecked(ctx.R2 + 52u);
						uint value = Loads.Word(address, 0x18091809);
						ctx.R0 = value;
					}
					//-- 0x803B1C8: lsls   r1,r0,#0x1
					ctx.R1 = unchecked(ctx.R0 << 1);
					//-- 0x803B1CA: adds   r1,r1,r0
					ctx.R1 = unchecked(ctx.R1 + ctx.R0);
					//-- 0x803B1CC: lsls   r1,r1,#0x3
					ctx.R1 = unchecked(ctx.R1 << 3);
					//-- 0x803B1CE: adds   r1,r2,r1
					ctx.R1 = unchecked(ctx.R2 + ctx.R1);
					//-- 0x803B1D0: adds   r1,#0x3c
					{
						// R1 = block + index*3*8 + 0x3C; for index 2 the record starts at offset
						// 48 + 0x3C = 0x6C.
						uint value1 = ctx.R1;
						uint value2 = 0x3C;
						uint result = unchecked(value1 + value2);
						ctx.N = (int)result < 0;
						ctx.Z = result == 0;
						ctx.C = result < value1;
						ctx.V = (int)((value1 ^ result) & (value2 ^ result)) < 0;
						ctx.R1 = result;
					}
					{
						// Source is a fixed ROM address; the two three-word load/store pairs move
						// 24 bytes, exactly one record, into the selected slot.
						uint address = 0x80E7F3C;
						uint value = address;
						ctx.R0 = value;
					}
					//-- 0x803B1D4: ldm    r0!,{ r2-r3,r5 }
					{
						uint address = ctx.R0;
						uint result = Memory.Read32(address, 0xC82CC82C);
						ctx.R2 = result;
						result = Memory.Read32(address + 4, 0xC82CC82C);
						ctx.R3 = result;
						result = Memory.Read32(address + 8, 0xC82CC82C);
						ctx.R5 = result;
						Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 3);
						// Write-back advances the source by 12 so the second load continues where
						// the first stopped.
						ctx.R0 = address + 12;
					}
					//-- 0x803B1D6: stm    r1!,{ r2-r3,r5 }
					{
						uint address = ctx.R1;
						Memory.Write32(address, ctx.R2);
						Memory.Write32(address + 4, ctx.R3);
						Memory.Write32(address + 8, ctx.R5);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 3);
						// Write-back advances the destination by 12 so the second store fills the
						// rest of the record.
						ctx.R1 = address + 12;
					}
					//-- 0x803B1D8: ldm    r0!,{ r2-r3,r5 }
					{
						uint address = ctx.R0;
						uint result = Memory.Read32(address, 0xF7C9F7C9);
						ctx.R2 = result;
						result = Memory.Read32(address + 4, 0xF7C9F7C9);
						ctx.R3 = result;
						result = Memory.Read32(address + 8, 0xF7C9F7C9);
						ctx.R5 = result;
						Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 3);
						ctx.R0 = address + 12;
					}
					//-- 0x803B1DA: stm    r1!,{ r2-r3,r5 }
					{
						uint address = ctx.R1;
						Memory.Write32(address, ctx.R2);
						Memory.Write32(address + 4, ctx.R3);
						Memory.Write32(address + 8, ctx.R5);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 3);
						ctx.R1 = address + 12;
					}
					//-- 0x803B1DC: bl     APP_ResetUnusedInputStruct
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x803B1E1;
						Funcs.ResetUnusedInputStruct(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B1E0)) {
							return;
						}
					}
					//-- 0x803B1E0: ldr    r0,[r4,#0x0]
					{
						// The pointer is reloaded through R4 because R0 to R3 are not preserved
						// across calls under the ARM calling convention, whereas R4 is.
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
						uint address = unchecked(ctx.R4 + 0u);
						uint value = Loads.Word(address, 0x21012101);
						ctx.R0 = value;
					}
					//-- 0x803B1E2: adds   r0,#0x3c
					{
						// ShowWindows receives the address of offset 0x3C of the block in R0, with
						// R1 = 1 and R2 = 1.
						uint value1 = ctx.R0;
						uint value2 = (uint)0x3C;
						uint result = value2 + value1;
						ctx.C = result < value1;
						ctx.V = (int)((value1 ^ result) & (value2 ^ result)) < 0;
						ctx.R0 = result;
					}
					//-- 0x803B1E4: movs   r1,#0x1
					ctx.R1 = 1;
					//-- 0x803B1E6: movs   r2,#0x1
					{
						uint value = 0x1;
						ctx.N = (int)value < 0;
						ctx.Z = value == 0;
						ctx.R2 = value;
					}
					//-- 0x803B1E8: bl     0x8003bd4
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x803B1ED;
						Funcs.ShowWindows(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B1EC)) {
							return;
						}
					}
					//-- 0x803B1EC: ldr    r0,[r4,#0x0]
					{
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
						uint address = unchecked(ctx.R4 + 0u);
						// The block pointer itself is the argument to MemoryFree.
						uint value = Loads.Word(address, 0xF8FDF8FD);
						ctx.R0 = value;
					}
					//-- 0x803B1EE: bl     0x8015638
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x803B1F3;
						Funcs.MemoryFree(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B1F2)) {
							return;
						}
					}
					//-- 0x803B1F2: movs   r0,#0x0
					{
						// Zero is stored into the pointer word at R4 after the free, so the null
						// check above skips the teardown on any later call.
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						uint value = 0x0;
						ctx.N = (int)value < 0;
						ctx.Z = value == 0;
						ctx.R0 = value;
					}
					//-- 0x803B1F4: str    r0,[r4,#0x0]
					Memory.Write32(unchecked(ctx.R4 + 0u), ctx.R0);
				}
				//-- 0x803B1F6: pop    { r4-r5 }
				{
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
					uint address = ctx.R13;
					uint result = Memory.Read32(address, 0x47004700);
					ctx.R4 = result;
					result = Memory.Read32(address + 4, 0x47004700);
					ctx.R5 = result;
					Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 2);
					ctx.R13 += 8;
				}
				//-- 0x803B1F8: pop    { r0 }
				{
					uint address = ctx.R13;
					uint result = Memory.Read32(address, 0xB3FCB3FC);
					ctx.R13 += 4;
					ctx.R0 = result;
					Scheduler.Cycles += CPUTiming.JumpCycles(result, (result & 1u) != 0);
					if ((result & ~1u) != ret) {
						// Targets 0x803B1BE to 0x803B203 lie inside this routine and throw; other
						// mismatched targets go to IndirectJump.
						if ((result & ~1u) - 0x803B1BE < 70) {
							throw Recomp.JumpError(nameof(sub_803B1BC), 0x803B1FA, result);
						}
						Recomp.IndirectJump(ctx, result);
					}
				}
			}
		}

		/// <summary>
		/// Replays the code at 0x803B204: sets four byte fields, calls ShowWindows, then writes two
		/// halfwords into the selected record from a computed height.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveOptimization)]
		public static void sub_803B204(RecompContext ctx) {
			//-- 0x803B204: push   { r4, lr }
			{
				uint ret = ctx.R14 & ~1u;
				Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 6, 6, 5, 0);
				if (unchecked(Scheduler.Cycles >= Scheduler.NextEvent)) {
					Recomp.HandleEvents(ctx);
				}
				{
					uint value = ctx.R13;
					// Only R4 and LR are pushed here, so the frame is 8 bytes and the exit pops
					// one word before the return address.
					uint address = unchecked(value - 8);
					Memory.Write32(address, ctx.R4);
					Memory.Write32(address + 4, ctx.R14);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 2);
				}
				ctx.R13 -= 8;
				ctx.R4 = 0x203B3FC;
				//-- 0x803B208: ldr    r0,[r4,#0x0]
				{
					// The pointer is reread before each byte store instead of being kept in a
					// register, giving four separate loads through R4.
					uint address = unchecked(ctx.R4 + 0u);
					uint value = Loads.Word(address, 0x22002200);
					ctx.R0 = value;
				}
				//-- 0x803B20A: adds   r0,#0x9c
				ctx.R0 = unchecked(ctx.R0 + 0x9Cu);
				//-- 0x803B20C: movs   r2,#0x0
				ctx.R2 = 0;
				//-- 0x803B20E: movs   r1,#0x1
				ctx.R1 = 1;
				//-- 0x803B210: strb   r1,[r0,#0x0]
				{
					// Offsets 0x9C to 0x9F receive 1, 0, 8 and 0 in that order; R2 stays 0 for
					// both zero stores.
					uint address = ctx.R0;
					byte value = (byte)ctx.R1;
					Memory.Write8(address, value);
				}
				//-- 0x803B212: ldr    r0,[r4,#0x0]
				{
					uint address = unchecked(ctx.R4 + 0u);
					uint value = Loads.Word(address, 0x70027002);
					ctx.R0 = value;
				}
				//-- 0x803B214: adds   r0,#0x9d
				ctx.R0 = unchecked(ctx.R0 + 0x9Du);
				//-- 0x803B216: strb   r2,[r0,#0x0]
				{
					uint address = ctx.R0;
					byte value = (byte)ctx.R2;
					Memory.Write8(address, value);
				}
				//-- 0x803B218: ldr    r0,[r4,#0x0]
				{
					uint address = unchecked(ctx.R4 + 0u);
					uint value = Loads.Word(address, 0x21082108);
					ctx.R0 = value;
				}
				//-- 0x803B21A: adds   r0,#0x9e
				ctx.R0 = unchecked(ctx.R0 + 0x9Eu);
				//-- 0x803B21C: movs   r1,#0x8
				ctx.R1 = 8;
				//-- 0x803B21E: strb   r1,[r0,#0x0]
				{
					uint address = ctx.R0;
					byte value = (byte)ctx.R1;
					Memory.Write8(address, value);
				}
				//-- 0x803B220: ldr    r0,[r4,#0x0]
				{
					uint address = unchecked(ctx.R4 + 0u);
					uint value = Loads.Word(address, 0x70027002);
					ctx.R0 = value;
				}
				//-- 0x803B222: adds   r0,#0x9f
				{
					uint value1 = ctx.R0;
					uint value2 = (uint)0x9F;
					uint result = value2 + value1;
					ctx.N = (int)result < 0;
					ctx.Z = result == 0;
					ctx.C = result < value1;
					ctx.V = (int)((value1 ^ result) & (value2 ^ result)) < 0;
					ctx.R0 = result;
				}
				//-- 0x803B224: strb   r2,[r0,#0x0]
				{
					uint address = ctx.R0;
					byte value = (byte)ctx.R2;
					Memory.Write8(address, value);
				}
				//-- 0x803B226: bl     APP_ResetUnusedInputStruct
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x803B22B;
					Funcs.ResetUnusedInputStruct(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B22A)) {
						return;
					}
				}
				//-- 0x803B22A: ldr    r0,[r4,#0x0]
				{
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
					uint address = unchecked(ctx.R4 + 0u);
					uint value = Loads.Word(address, 0x21012101);
					ctx.R0 = value;
				}
				//-- 0x803B22C: adds   r0,#0x3c
				{
					uint value1 = ctx.R0;
					uint value2 = 0x3C;
					uint result = value2 + value1;
					ctx.C = result < value1;
					ctx.V = (int)((value1 ^ result) & (value2 ^ result)) < 0;
					ctx.R0 = result;
				}
				//-- 0x803B22E: movs   r1,#0x1
				ctx.R1 = 1;
				//-- 0x803B230: movs   r2,#0x1
				{
					uint value = 0x1;
					ctx.N = (int)value < 0;
					ctx.Z = value == 0;
					ctx.R2 = value;
				}
				//-- 0x803B232: bl     0x8003bd4
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x803B237;
				Funcs.ShowWindows(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B236)) {
					return;
				}
				//-- 0x803B236: ldr    r0,[r4,#0x0]
				{
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
					uint address = unchecked(ctx.R4 + 0u);
					uint value = Loads.Word(address, 0x5E405E40);
					ctx.R0 = value;
				}
				//-- 0x803B238: movs   r1,#0x1a
				ctx.R1 = 0x1A;
				//-- 0x803B23A: ldrsh  r0,[r0,r1]
				{
					// The signed halfword at offset 0x1A of the block is the first argument and 12
					// the second for CalcEntriesTotalHeight.
					uint address = unchecked(ctx.R0 + ctx.R1);
					ctx.R0 = Loads.SignedHalfword(address, 0xF7CEF7CE);
				}
				//-- 0x803B23C: movs   r1,#0xc
				{
					uint value = 0xC;
					ctx.N = (int)value < 0;
					ctx.Z = value == 0;
					ctx.R1 = value;
				}
				//-- 0x803B23E: bl     sub_803B0A8
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x803B243;
					Funcs.CalcEntriesTotalHeight(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B242)) {
						return;
					}
				}
				//-- 0x803B242: adds   r0,#0x2
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(13, 2, 4, 2, 1);
				// Adds 2 to the returned height and shifts left 16 so the next two shifts read
				// only its low 16 bits, unsigned for the first store and sign-extended for the
				// second; 30 stores 32 then 34, while 0xFFFE wraps to 0 and stores 0 then 2.
				ctx.R0 = unchecked(ctx.R0 + 2u);
				//-- 0x803B244: lsls   r0,r0,#0x10
				ctx.R0 <<= 16;
				//-- 0x803B246: ldr    r2,[r4,#0x0]
				{
					uint address = unchecked(ctx.R4 + 0u);
					uint value = Loads.Word(address, 0x590059);
					ctx.R2 = value;
				}
				//-- 0x803B248: ldr    r3,[r2,#0x34]
				{
					// The index at offset 0x34 picks the record again; the first halfword goes to
					// block offset 0x4A + index*24, which is byte 0x0E of the record starting at
					// 0x3C.
					uint address = unchecked(ctx.R2 + 52u);
					uint value = Loads.Word(address, 0x18C918C9);
					ctx.R3 = value;
				}
				//-- 0x803B24A: lsls   r1,r3,#0x1
				ctx.R1 = unchecked(ctx.R3 << 1);
				//-- 0x803B24C: adds   r1,r1,r3
				ctx.R1 = unchecked(ctx.R1 + ctx.R3);
				//-- 0x803B24E: lsls   r1,r1,#0x3
				ctx.R1 = unchecked(ctx.R1 << 3);
				//-- 0x803B250: adds   r1,r2,r1
				ctx.R1 = unchecked(ctx.R2 + ctx.R1);
				//-- 0x803B252: adds   r1,#0x4a
				ctx.R1 = unchecked(ctx.R1 + 0x4Au);
				//-- 0x803B254: asrs   r3,r0,#0x10
				ctx.R3 = unchecked((uint)((int)ctx.R0 >> 16));
				//-- 0x803B256: lsrs   r0,r0,#0x10
				ctx.R0 = unchecked(ctx.R0 >> 16);
				//-- 0x803B258: strh   r0,[r1,#0x0]
				{
					uint address = ctx.R1;
					ushort value = (ushort)ctx.R0;
					Memory.Write16(address, value);
				}
				//-- 0x803B25A: ldr    r1,[r2,#0x34]
				{
					// R2 still holds the block pointer loaded above, so the index is reread from
					// the same block; the second halfword lands at record byte 0x10, two bytes
					// after the first.
					uint address = unchecked(ctx.R2 + 52u);
					uint value = Loads.Word(address, 0x18401840);
					ctx.R1 = value;
				}
				//-- 0x803B25C: lsls   r0,r1,#0x1
				ctx.R0 = unchecked(ctx.R1 << 1);
				//-- 0x803B25E: adds   r0,r0,r1
				ctx.R0 = unchecked(ctx.R0 + ctx.R1);
				//-- 0x803B260: lsls   r0,r0,#0x3
				ctx.R0 = unchecked(ctx.R0 << 3);
				//-- 0x803B262: adds   r2,r2,r0
				ctx.R2 = unchecked(ctx.R2 + ctx.R0);
				//-- 0x803B264: adds   r3,#0x2
				ctx.R3 = unchecked(ctx.R3 + 2u);
				//-- 0x803B266: adds   r2,#0x4c
				{
					uint value1 = ctx.R2;
					uint value2 = 0x4C;
					uint result = value2 + value1;
					ctx.N = (int)result < 0;
					ctx.Z = result == 0;
					ctx.C = result < value1;
					ctx.V = (int)((value1 ^ result) & (value2 ^ result)) < 0;
					ctx.R2 = result;
				}
				//-- 0x803B268: strh   r3,[r2,#0x0]
				{
					uint address = ctx.R2;
					ushort value = (ushort)ctx.R3;
					Memory.Write16(address, value);
				}
				//-- 0x803B26A: bl     APP_ResetUnusedInputStruct
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x803B26F;
					Funcs.ResetUnusedInputStruct(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B26E)) {
						return;
					}
				}
				//-- 0x803B26E: ldr    r0,[r4,#0x0]
				{
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
					uint address = unchecked(ctx.R4 + 0u);
					uint value = Loads.Word(address, 0x21012101);
					ctx.R0 = value;
				}
				//-- 0x803B270: adds   r0,#0x3c
				{
					uint value1 = ctx.R0;
					uint value2 = 0x3C;
					uint result = value2 + value1;
					ctx.C = result < value1;
					ctx.V = (int)((value1 ^ result) & (value2 ^ result)) < 0;
					ctx.R0 = result;
				}
				//-- 0x803B272: movs   r1,#0x1
				ctx.R1 = 1;
				//-- 0x803B274: movs   r2,#0x1
				{
					uint value = 0x1;
					ctx.N = (int)value < 0;
					ctx.Z = value == 0;
					ctx.R2 = value;
				}
				//-- 0x803B276: bl     0x8003bd4
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x803B27B;
				Funcs.ShowWindows(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B27A)) {
					return;
				}
				//-- 0x803B27A: pop    { r4 }
				{
					// Only R4 is restored here; the following pop takes the saved LR.
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
					uint address = ctx.R13;
					uint result = Memory.Read32(address, 0x47004700);
					ctx.R4 = result;
					ctx.R13 += 4;
				}
				//-- 0x803B27C: pop    { r0 }
				{
					uint address = ctx.R13;
					uint result = Memory.Read32(address, 0xB3FCB3FC);
					ctx.R13 += 4;
					ctx.R0 = result;
					Scheduler.Cycles += CPUTiming.JumpCycles(result, (result & 1u) != 0);
					if ((result & ~1u) != ret) {
						// Targets 0x803B206 to 0x803B283 fall inside this routine and throw
						// instead of jumping.
						if ((result & ~1u) - 0x803B206 < 126) {
							throw Recomp.JumpError(nameof(sub_803B204), 0x803B27E, result);
						}
						Recomp.IndirectJump(ctx, result);
					}
				}
			}
		}
	}
}
