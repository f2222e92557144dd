/*
 * Handles one update for the structure reached through address 33796728. If offset 16 is nonzero,
 * it calls sub_8013F84 when bit 3 of the counter at offset 36 is set, then increments that
 * counter. It then calls sub_8012A64 and dispatches on the result. A result of 1 plays a menu
 * sound and picks code 3 when offset 16 is zero; otherwise it clears offset 12 and picks code 1. A
 * result of 2 picks code 2. Other results run MenuCursorUpdateOnlyLeftRight and pick code 0 only
 * if its low byte is nonzero. The chosen code goes to sub_801F918.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
	public static partial class Funcs {
		public static partial class Original {
			public static void sub_801FA58(RecompContext ctx) {
				// The caller's return address with the Thumb bit cleared, compared at exit with
				// the popped target.
				uint targetReturn = ctx.R14 & ~1u;
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 3, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				// Pushes R4 and the link register. R4 then holds the address of the global
				// pointer, not the structure, so each later use reloads the structure pointer
				// through it.
				ctx.R13 -= 8;
				Memory.Write32(ctx.R13, ctx.R4);
				Memory.Write32(ctx.R13 + 4, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
				ctx.R0 = 33796728;
				ctx.R2 = Loads.Word(ctx.R0, 470031364);
				ctx.R1 = Loads.Word(ctx.R2 + 16, 687876352);
				ctx.R4 = ctx.R0;
				uint r1 = ctx.R1;
				ctx.Z = r1 == 0;
				// A zero at offset 16 skips the counter block.
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
					ctx.R0 = Loads.Word(ctx.R2 + 36, 1074282504);
					ctx.R1 = 8;
					// This tests bit 3 of the counter, so counts 8–15, 24–31 and so on trigger the
					// call. For example, 9 & 8 = 8 makes the call, while 7 & 8 = 0 skips it.
					ctx.R0 &= ctx.R1;
					uint r0 = ctx.R0;
					uint r12 = 0;
					uint res = r0 - r12;
					ctx.N = (int)res < 0;
					ctx.Z = res == 0;
					ctx.C = r0 >= r12;
					ctx.V = (int)((r0 ^ r12) & (r0 ^ res)) < 0;
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x801FA75;
						Funcs.sub_8013F84(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FA74)) return;
					}
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
					// The structure is reloaded after the call. The counter increments whether or
					// not sub_8013F84 ran.
					ctx.R1 = Loads.Word(ctx.R4, 805384193);
					ctx.R0 = Loads.Word(ctx.R1 + 36, 1648910920);
					ctx.R0 = unchecked(ctx.R0 + 1);
					Memory.Write32(ctx.R1 + 36, ctx.R0);
				}
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
				ctx.R1 = Loads.Word(ctx.R4, 818426056);
				ctx.R0 = ctx.R1;
				uint r0_1 = ctx.R0;
				uint r1_1 = 200;
				uint res_1 = r0_1 + r1_1;
				ctx.N = (int)res_1 < 0;
				ctx.Z = res_1 == 0;
				ctx.C = res_1 < r0_1;
				ctx.V = (int)((r0_1 ^ res_1) & (r1_1 ^ res_1)) < 0;
				ctx.R0 = res_1;
				// Arguments: R0 = structure + 200, R1 = the window pointer at offset 92.
				ctx.R1 = Loads.Word(ctx.R1 + 92, 4293853166);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x801FA89;
				Funcs.sub_8012A64(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FA88)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				uint r0_2 = ctx.R0;
				uint r12_1 = 1;
				uint res_2 = r0_2 - r12_1;
				ctx.Z = res_2 == 0;
				ctx.C = r0_2 >= r12_1;
				ctx.V = (int)((r0_2 ^ r12_1) & (r0_2 ^ res_2)) < 0;
				// This flag is cleared only when the cursor update returns a zero low byte. In
				// that case the function returns without calling sub_801F918.
				bool callSub801F918 = true;
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R0 = 0;
					ctx.N = (int)ctx.R0 < 0;
					ctx.Z = ctx.R0 == 0;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x801FAAF;
					Funcs.PlayMenuSoundEffect(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FAAE)) return;
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
					ctx.R1 = Loads.Word(ctx.R4, 671098880);
					// After the sound call, offset 16 picks the code. Zero gives 3; nonzero clears
					// offset 12, the record index sub_801F9A4 reads, and gives 1.
					ctx.R0 = Loads.Word(ctx.R1 + 16, 3489910787);
					uint r0_6 = ctx.R0;
					uint r12_4 = 0;
					uint res_6 = r0_6 - r12_4;
					ctx.Z = res_6 == 0;
					ctx.C = r0_6 >= r12_4;
					ctx.V = (int)((r0_6 ^ r12_4) & (r0_6 ^ res_6)) < 0;
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						ctx.R0 = 3;
						ctx.N = (int)ctx.R0 < 0;
						ctx.Z = ctx.R0 == 0;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
						ctx.R0 = 0;
						Memory.Write32(ctx.R1 + 12, ctx.R0);
						ctx.R0 = 1;
						ctx.N = (int)ctx.R0 < 0;
						ctx.Z = ctx.R0 == 0;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					uint r0_3 = ctx.R0;
					uint r12_2 = 2;
					uint res_3 = r0_3 - r12_2;
					ctx.Z = res_3 == 0;
					ctx.C = r0_3 >= r12_2;
					ctx.V = (int)((r0_3 ^ r12_2) & (r0_3 ^ res_3)) < 0;
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						ctx.R0 = 1;
						ctx.N = (int)ctx.R0 < 0;
						ctx.Z = ctx.R0 == 0;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x801FAC9;
						Funcs.PlayMenuSoundEffect(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FAC8)) return;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						ctx.R0 = 2;
						ctx.N = (int)ctx.R0 < 0;
						ctx.Z = ctx.R0 == 0;
					} else {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
						ctx.R0 = Loads.Word(ctx.R4, 4159961075);
						uint r0_4 = ctx.R0;
						uint r1_2 = 40;
						uint res_4 = r0_4 + r1_2;
						ctx.N = (int)res_4 < 0;
						ctx.Z = res_4 == 0;
						ctx.C = res_4 < r0_4;
						ctx.V = (int)((r0_4 ^ res_4) & (r1_2 ^ res_4)) < 0;
						ctx.R0 = res_4;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x801FA99;
						Funcs.MenuCursorUpdateOnlyLeftRight(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FA98)) return;
						Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						// Shifting left by 24 keeps only the low byte of the cursor result for the
						// zero test; for example, 0x100 becomes 0 and skips the call.
						ctx.R0 = ctx.R0 << 24;
						uint r0_5 = ctx.R0;
						uint r12_3 = 0;
						uint res_5 = r0_5 - r12_3;
						ctx.N = (int)res_5 < 0;
						ctx.Z = res_5 == 0;
						ctx.C = r0_5 >= r12_3;
						ctx.V = (int)((r0_5 ^ r12_3) & (r0_5 ^ res_5)) < 0;
						if (ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							callSub801F918 = false;
						} else {
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							ctx.R0 = 0;
							ctx.N = (int)ctx.R0 < 0;
							ctx.Z = ctx.R0 == 0;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
					}
				}
				// sub_801F918 receives the code left in R0: 3, 1, 2 or 0.
				if (callSub801F918) {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x801FACF;
					Funcs.sub_801F918(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801FACE)) return;
				}
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
				// Pops R4, then pops the saved link register into R0 as the jump target.
				uint r13 = ctx.R13;
				uint r13_1 = r13;
				ctx.R4 = Memory.Read32(r13_1, 1191200512);
				ctx.R13 = r13 + 4;
				uint r13_2 = ctx.R13;
				uint r13_3 = r13_2;
				ctx.R0 = Memory.Read32(r13_3, 3037771024);
				ctx.R13 = r13_2 + 4;
				uint target = ctx.R0;
				Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
				// A popped address that differs from the entry return address becomes an indirect
				// jump; one landing inside this function's own range raises a jump error.
				if ((target & ~1u) != targetReturn) {
					if ((target & ~1u) >= 0x801FA5Au && (target & ~1u) < 0x801FAD4u) throw Recomp.JumpError("sub_801FA58", 0x801FAD2, target);
					Recomp.IndirectJump(ctx, target);
				}
			}
		}
	}
}
