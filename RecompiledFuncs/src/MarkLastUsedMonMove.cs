/*
 * Clears bit 4 (mask 0xEF) in four bytes spaced 8 apart, starting 280 bytes into a structure whose
 * address is read from the first argument at offset 112. It then clears the same bit in the byte
 * at offset 312. Finally it sets bit 4 either in the byte the second argument points to or back in
 * that offset-312 byte, depending on a halfword compare. Emulated cycles are charged throughout,
 * and HandleEvents runs whenever they reach NextEvent.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
namespace RecompiledFuncs;
public static partial class Funcs {
	public static partial class Original {
		public static void MarkLastUsedMonMove(RecompContext ctx) {
			// Entry return address with the Thumb bit cleared, used at exit to detect a plain
			// return.
			uint origin_reg = ctx.R14 & ~1u;
			Cycles += 1 + ROMFetch(5, 1, 2, 0, 1);
			if (Cycles >= NextEvent) {
				HandleEvents(ctx);
			}
			// Saves R4, R5 and LR in the order the exit reads them back (R4, R5, then the return
			// address).
			uint addr_1 = ctx.R13 - 12;
			Write32(addr_1, ctx.R4);
			Write32(addr_1 + 4, ctx.R5);
			Write32(addr_1 + 8, ctx.R14);
			Cycles -= SequentialSaving(addr_1, 3);
			ctx.R13 -= 12;
			ctx.R4 = ctx.R1;
			// From here R12 is the base for every structure offset used below.
			ctx.R0 = Word(ctx.R0 + 112, 636429807u);
			ctx.R12 = ctx.R0;
			ctx.R5 = 239;
			ctx.R2 = 140;
			// 140 << 1 = 280, the first byte cleared by the loop.
			ctx.R2 = ctx.R2 << 1;
			ctx.R2 = ctx.R2 + ctx.R12;
			ctx.R3 = 3;
			// R3 takes the values 3, 2, 1, 0, giving offsets 280, 288, 296 and 304, and the loop
			// exits once R3 becomes -1.
			while (true) {
				Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
				if (Cycles >= NextEvent) {
					HandleEvents(ctx);
				}
				ctx.R1 = Read8(ctx.R2, 1074282504u);
				ctx.R0 = ctx.R5;
				ctx.R0 = ctx.R0 & ctx.R1;
				Write8(ctx.R2, (byte)ctx.R0);
				ctx.R2 = ctx.R2 + 8;
				ctx.R3 = ctx.R3 - 1;
				ctx.N = (int)ctx.R3 < 0;
				ctx.V = false;
				if (ctx.N != ctx.V) {
					break;
				}
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			Cycles += 2 + ROMFetch(8, 1, 2, 1, 1);
			ctx.R2 = 156;
			ctx.R2 = ctx.R2 << 1;
			ctx.R2 = ctx.R2 + ctx.R12;
			ctx.R0 = Read8(ctx.R2, 1073954819u);
			ctx.R3 = 239;
			ctx.R3 = ctx.R3 & ctx.R0;
			ctx.R5 = 0u;
			Write8(ctx.R2, (byte)ctx.R3);
			// The halfword at R1 + 2 is compared with 176 << 1 = 352.
			ctx.R1 = Halfword(ctx.R4 + 2, 4194368u);
			ctx.R0 = 176;
			ctx.R0 = ctx.R0 << 1;
			uint difference = ctx.R1 - ctx.R0;
			ctx.Z = difference == 0;
			ctx.C = ctx.R1 >= ctx.R0;
			ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ difference)) < 0;
			if (!ctx.Z) {
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
				ctx.R0 = Read8(ctx.R4, 1124614920u);
				ctx.R1 = 16;
				ctx.R0 = ctx.R0 | ctx.R1;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				Write8(ctx.R4, (byte)ctx.R0);
			} else {
				Cycles += ROMFetch(3, 1, 1, 0, 0);
				ctx.R1 = 16;
				ctx.C = false;
				ctx.V = false;
				// R3 still holds the byte just cleared at offset 312, so this sets its bit 4
				// again.
				ctx.R0 = ctx.R3;
				ctx.R0 = ctx.R0 | ctx.R1;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				Write8(ctx.R2, (byte)ctx.R0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
			uint addr_2 = ctx.R13;
			ctx.R4 = Read32(addr_2 + 0, 1191200512u);
			ctx.R5 = Read32(addr_2 + 4, 1191200512u);
			Cycles -= SequentialSaving(addr_2, 2);
			ctx.R13 += 8;
			ctx.R0 = Read32(ctx.R13 + 0, 3052451312u);
			ctx.R13 += 4;
			uint specialTarget = ctx.R0;
			Cycles += JumpCycles(specialTarget, (specialTarget & 1u) != 0);
			// A popped address equal to the entry LR is an ordinary return; any other address is
			// jumped to, and one inside this function's own range throws.
			if ((specialTarget & ~1u) != origin_reg) {
				if ((specialTarget & ~1u) - 0x806ACEAu < 82) {
					throw JumpError("MarkLastUsedMonMove", 0x806AD3Au, specialTarget);
				}
				IndirectJump(ctx, specialTarget);
			}
		}
	}
}
