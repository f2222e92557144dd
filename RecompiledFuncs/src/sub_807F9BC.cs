/*
 * Two translated routines run on an emulated register context and stack. Each saves its callee
 * registers and return address on the emulated stack, adds fetch and access costs to
 * Scheduler.Cycles, and lets Recomp.HandleEvents run once the next event is due. Each calls other
 * translated routines with R0–R2 as arguments. sub_807F9BC checks an entity with EntityIsValid
 * and, when it is valid, runs follow-up routines on it. sub_807FA18 walks a 56-by-32 grid of tiles
 * and spawns a trap on each flagged tile. After every call, an unwinding Recomp must be able to
 * resume at that return address, or the routine returns at once.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using u32 = System.UInt32;
using i32 = System.Int32;

namespace RecompiledFuncs;

public static partial class Funcs {
public static partial class Original {
	/// <summary>
	/// Takes an entity pointer in R0 and keeps it in R4 across all calls.
	/// </summary>
	public static void sub_807F9BC(RecompContext ctx) {
		// The entry return address without its low bit, compared with the popped value at exit to
		// tell a plain return from a redirected one.
		u32 ret = ctx.R14 & ~1u;
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
		if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
		u32 sp = ctx.R13;
		u32 frame = sp - 8;
		Write32(frame + 0, ctx.R4);
		Write32(frame + 4, ctx.R14);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
		ctx.R13 = frame;
		u32 tmp1_32 = ctx.R0;
		u32 tmp2_32 = 0;
		// Adding zero copies R0 into R4 while setting flags like a flag-setting move; C and V
		// always come out false.
		u32 res_32 = tmp1_32 + tmp2_32;
		ctx.N = (i32)res_32 < 0;
		ctx.Z = res_32 == 0;
		ctx.C = res_32 < tmp1_32;
		ctx.V = (((tmp1_32 ^ res_32) & (tmp2_32 ^ res_32)) >> 31) != 0;
		ctx.R4 = res_32;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		// The return address is odd, as a Thumb call leaves it, while TryResumeAt receives the
		// same address with the bit cleared.
		ctx.R14 = 134740421;
		Funcs.EntityIsValid(ctx);
		// When unwinding cannot resume here, this exits without restoring the emulated stack.
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134740420)) return;
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		// Shifting left 24 keeps only the low byte for the zero test, so a result of 0x100 counts
		// as invalid.
		ctx.R0 <<= 24;
		u32 tmp1_34 = ctx.R0;
		u32 tmp2_34 = 0;
		u32 res_34 = tmp1_34 - tmp2_34;
		ctx.N = (i32)res_34 < 0;
		ctx.Z = res_34 == 0;
		ctx.C = tmp1_34 >= tmp2_34;
		ctx.V = (((tmp1_34 ^ tmp2_34) & (tmp1_34 ^ res_34)) >> 31) != 0;
		// An invalid entity goes straight to the epilogue.
		if (ctx.Z) {
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		else {
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			// Follows the word at entity+112 and reads the byte at offset 7 of what it points to;
			// a nonzero byte runs the block below first.
			ctx.R0 = Loads.Word(ctx.R4 + 112, 671098880u);
			ctx.R0 = Read8(ctx.R0 + 7, 3490762768u);
			u32 tmp1_36 = ctx.R0;
			ctx.Z = (tmp1_36 == 0);
			if (ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else {
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 3, 2, 1);
				// The word at 0x0203B418 is a pointer. This block clears the byte at pointer+1 and
				// stores 0xFFFFFFFF at pointer+0x5C0, since 0xB8 shifted left 3 gives 1472.
				ctx.R2 = 0x0203B418;
				ctx.R1 = Loads.Word(ctx.R2 + 0, 1883795528u);
				ctx.R0 = 0;
				Write8(ctx.R1 + 1, (byte)(ctx.R0));
				ctx.R0 = Loads.Word(ctx.R2 + 0, 13172937u);
				ctx.R1 = 0xB8;
				ctx.R1 <<= 3;
				ctx.R0 += ctx.R1;
				ctx.R1 = 1;
				// 0 minus 1 wraps to 0xFFFFFFFF.
				ctx.R1 = 0u - ctx.R1;
				Write32(ctx.R0 + 0, ctx.R1);
				// DiscoverMinimap receives entity+4, not the entity itself.
				u32 val_43 = ctx.R4;
				u32 amt_43 = 4;
				u32 result_43 = val_43 + amt_43;
				ctx.N = ((i32)result_43 < 0);
				ctx.Z = (result_43 == 0);
				ctx.C = (result_43 < val_43);
				ctx.V = (((val_43 ^ result_43) & (amt_43 ^ result_43)) >> 31) != 0;
				ctx.R0 = result_43;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0807F9EF;
				Funcs.DiscoverMinimap(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807F9EE)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				u32 val_45 = 0;

				ctx.N = ((i32)val_45 < 0);
				ctx.Z = (val_45 == 0);
				ctx.R0 = val_45;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134740469;
				Funcs.sub_807EC28(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134740468)) return;
			}
			// Both outcomes of the byte test rejoin here, passing the entity to sub_806A5B8.
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			u32 val_50 = ctx.R4;
			u32 amt_50 = 0;
			u32 result_50 = val_50 + amt_50;
			ctx.N = ((i32)result_50 < 0);
			ctx.Z = (result_50 == 0);
			ctx.C = (result_50 < val_50);
			ctx.V = (((val_50 ^ result_50) & (amt_50 ^ result_50)) >> 31) != 0;
			ctx.R0 = result_50;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134740475;
			Funcs.sub_806A5B8(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134740474)) return;
			Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
			// Reads the byte at pointer+0x3A08 into R1 as the second argument, with the entity in
			// R0.
			ctx.R0 = 0x0203B418;
			ctx.R0 = Loads.Word(ctx.R0 + 0, 406853696u);
			ctx.R1 = 0x3A08;
			ctx.R0 += ctx.R1;
			ctx.R1 = Read8(ctx.R0 + 0, 4160092149u);
			u32 val_56 = ctx.R4;
			u32 amt_56 = 0;
			u32 result_56 = val_56 + amt_56;
			ctx.N = ((i32)result_56 < 0);
			ctx.Z = (result_56 == 0);
			ctx.C = (result_56 < val_56);
			ctx.V = (((val_56 ^ result_56) & (amt_56 ^ result_56)) >> 31) != 0;
			ctx.R0 = result_56;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134740491;
			Funcs.TryTriggerMonsterHouseWithMsg_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134740490)) return;
		}
		// Pops the saved R4, then loads the saved return address into R0 rather than into PC.
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
		u32 tmp0_59 = ctx.R13;
		ctx.R4 = Read32(tmp0_59, 1191200512u);
		ctx.R13 = tmp0_59 + 4;
		u32 tmp0_60 = ctx.R13;
		ctx.R0 = Read32(tmp0_60, 3021517848u);
		ctx.R13 = tmp0_60 + 4;
		u32 val_60 = ctx.R0;
		Scheduler.Cycles += CPUTiming.JumpCycles(val_60, ((val_60 & 1) != 0));
		// An unchanged return address simply returns. A target inside this routine's own body
		// throws, and any other target is dispatched through IndirectJump.
		if ((val_60 & ~(u32)1) != ret) {
			if ((val_60 & ~(u32)1) >= 0x0807f9be && (val_60 & ~(u32)1) <= 0x0807fa17) {
				throw Recomp.JumpError("sub_807F9BC", 0x0807fa0e, val_60);
			}
			Recomp.IndirectJump(ctx, val_60);
		}
	}
	/// <summary>
	/// Visits every tile position with GetTileMut and spawns a trap where the tile's flags ask for
	/// one.
	/// </summary>
	public static void sub_807FA18(RecompContext ctx) {
		u32 ret = ctx.R14 & ~1u;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
		if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
		u32 sp = ctx.R13;
		// Reserves 0x14 bytes for R4–R7 and LR. The extra 4 bytes below them hold a packed
		// position that SpawnTrap receives by address in R1.
		u32 frame = sp - 0x14;
		Write32(frame + 0, ctx.R4);
		Write32(frame + 0x4, ctx.R5);
		Write32(frame + 0x8, ctx.R6);
		Write32(frame + 0xC, ctx.R7);
		Write32(frame + 0x10, ctx.R14);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
		ctx.R13 = frame;
		ctx.R13 -= 0x4;
		// R6 is the outer counter, passed as GetTileMut's second argument.
		ctx.R6 = 0;

		do {
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// Both loops check for due events on every pass, so a long walk still services the
			// scheduler.
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			ctx.R5 = 0;
			// R7 holds the next outer value across the inner loop's calls.
			ctx.R7 = ctx.R6 + 1;

			do {
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
				ctx.R0 = ctx.R5;
				u32 val_540 = ctx.R6;
				u32 amt_540 = 0;
				u32 result_540 = val_540 + amt_540;
				ctx.N = ((i32)result_540 < 0);
				ctx.Z = (result_540 == 0);
				ctx.C = (result_540 < val_540);
				ctx.V = (((val_540 ^ result_540) & (amt_540 ^ result_540)) >> 31) != 0;
				ctx.R1 = result_540;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134740523;
				// GetTileMut(R5, R6) returns a tile pointer, kept in R4.
				Funcs.GetTileMut(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134740522)) return;
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
				ctx.R4 = ctx.R0;
				// Bit 0x4 of the halfword at tile+4 marks a tile for a trap; tiles without it go
				// straight to the counter step.
				ctx.R1 = Loads.Halfword(ctx.R4 + 0x4, 1074282504u);
				ctx.R0 = 4;
				u32 tmp1_544 = ctx.R0;
				u32 tmp2_544 = ctx.R1;
				ctx.R0 = tmp1_544 & tmp2_544;
				u32 val_544 = ctx.R0;
				ctx.Z = val_544 == 0;
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 1, 1, 0);
					ctx.R0 = ctx.R5;
					// Packs R5 into the low 16 bits and R6 into the high 16 bits. For example,
					// R5=3 and R6=2 gives 0x00020003, stored at [R13].
					ctx.R0 <<= 16;
					ctx.R1 = ctx.R6;
					ctx.R1 <<= 16;
					ctx.R0 >>= 16;
					ctx.R0 |= ctx.R1;
					Write32(ctx.R13 + 0, ctx.R0);
					ctx.R1 = Loads.Halfword(ctx.R4 + 0x4, 1074282504u);
					// If bit 0x40 is set the trap id is 6; otherwise GetRandomFloorTrap picks one.
					ctx.R0 = 0x40;
					u32 tmp1_548 = ctx.R0;
					u32 tmp2_548 = ctx.R1;
					ctx.R0 = tmp1_548 & tmp2_548;
					u32 val_548a = ctx.R0;
					u32 val_548b = 0;
					u32 result_548 = val_548a - val_548b;
					ctx.N = ((i32)result_548 < 0);
					ctx.Z = (result_548 == 0);
					ctx.C = (val_548a >= val_548b);
					ctx.V = (((val_548a ^ val_548b) & (val_548a ^ result_548)) >> 31) != 0;
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						ctx.R0 = 6;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					// Z still comes from the 0x40 test, so the random pick happens only when that
					// bit is clear. Its result is cut to one byte.
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134740563;
						Funcs.GetRandomFloorTrap(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134740562)) return;
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						ctx.R0 <<= 24;
						ctx.R0 >>= 24;
					}
					// Trap id 17 (0x11) calls SpawnTrap with R2=2 and marker 1. Every other id
					// uses R2=0 and marker 0.
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					u32 val_563a = ctx.R0;
					u32 val_563b = 17;
					u32 result_563 = val_563a - val_563b;
					ctx.Z = (result_563 == 0);
					ctx.C = (val_563a >= val_563b);
					ctx.V = (((val_563a ^ val_563b) & (val_563a ^ result_563)) >> 31) != 0;
					// Lets both SpawnTrap branches share the final marker store.
					bool trapPlaced = false;
					if (!ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
						ctx.R1 = ctx.R13;
						u32 val_586 = 0;

						ctx.N = ((i32)val_586 < 0);
						ctx.Z = (val_586 == 0);
						ctx.R2 = val_586;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134740603;
						Funcs.SpawnTrap(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134740602)) return;
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						u32 val_592 = ctx.R0;

						ctx.Z = (val_592 == 0);
						if (ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else {
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
							// A nonzero SpawnTrap result is stored at tile+20. A zero result
							// stores nothing and writes no marker.
							Write32(ctx.R4 + 20, ctx.R0);
							ctx.R1 = ctx.R0;
							ctx.R1 += 32;
							ctx.R0 = 0;
							trapPlaced = true;
						}
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
						ctx.R0 = 0x11;
						ctx.R1 = ctx.R13;
						u32 val_577 = 2;

						ctx.N = ((i32)val_577 < 0);
						ctx.Z = (val_577 == 0);
						ctx.R2 = val_577;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134740581;
						Funcs.SpawnTrap(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134740580)) return;
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						u32 val_580 = ctx.R0;

						ctx.Z = (val_580 == 0);
						if (ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else {
							Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
							Write32(ctx.R4 + 20, ctx.R0);
							ctx.R1 = ctx.R0;
							ctx.R1 += 32;
							ctx.R0 = 1;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							trapPlaced = true;
						}
					}
					// Writes the marker byte from R0 to the spawned result at offset 32.
					if (trapPlaced) {
						Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
						Write8(ctx.R1 + 0, (byte)(ctx.R0));
					}
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R5 += 1;
				u32 val_599a = ctx.R5;
				u32 val_599b = 55;
				u32 result_599 = val_599a - val_599b;
				ctx.N = ((i32)result_599 < 0);
				ctx.Z = (result_599 == 0);
				ctx.V = (((val_599a ^ val_599b) & (val_599a ^ result_599)) >> 31) != 0;
				// A signed greater-than exit, so R5 runs from 0 to 55: 56 tiles per row.
				if (!ctx.Z && ctx.N == ctx.V) break;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} while (true);
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R6 = ctx.R7;
			u32 val_605a = ctx.R6;
			u32 val_605b = 31;
			u32 result_605 = val_605a - val_605b;
			ctx.N = ((i32)result_605 < 0);
			ctx.Z = (result_605 == 0);
			ctx.C = (val_605a >= val_605b);
			ctx.V = (((val_605a ^ val_605b) & (val_605a ^ result_605)) >> 31) != 0;
			// Exits once R6 exceeds 31, so the outer loop runs 32 times.
			if (!ctx.Z && ctx.N == ctx.V) break;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		} while (true);
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
		// Drops the packed-position word, then restores R4–R7 and pops the return address.
		ctx.R13 += 0x4;
		u32 tmp0_608 = ctx.R13;
		ctx.R4 = Read32(tmp0_608, 1191200512u);
		ctx.R5 = Read32(tmp0_608 + 0x4, 1191200512u);
		ctx.R6 = Read32(tmp0_608 + 0x8, 1191200512u);
		ctx.R7 = Read32(tmp0_608 + 0xC, 1191200512u);
		Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp0_608, 4);
		ctx.R13 = tmp0_608 + 0x10;
		u32 tmp0_609 = ctx.R13;
		ctx.R0 = Read32(tmp0_609, 3052451312u);
		ctx.R13 = tmp0_609 + 4;
		u32 val_609 = ctx.R0;
		Scheduler.Cycles += CPUTiming.JumpCycles(val_609, ((val_609 & 1) != 0));
		// Same return check as sub_807F9BC, using this routine's own address range.
		if ((val_609 & ~(u32)1) != ret) {
			if ((val_609 & ~(u32)1) >= 0x0807fa1a && (val_609 & ~(u32)1) <= 0x0807fa9b) {
				throw Recomp.JumpError("sub_807FA18", 0x0807fa9a, val_609);
			}
			Recomp.IndirectJump(ctx, val_609);
		}
	}
}
}
