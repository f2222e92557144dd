/*
 * Runs four guest routines against a shared RecompContext of registers R0–R14 and N/Z/C/V flags
 * plus emulated Memory, adding each step's cost to Scheduler.Cycles. Every routine uses the same
 * frame. It pushes registers onto the R13 stack and calls other Funcs with R14 set to an odd
 * return address. If an unwind cannot resume at that call, it returns early. At the end it pops
 * the return address and either falls back to its C# caller or hands off through IndirectJump. The
 * first and third routines both read the block whose pointer is the word at 0x203B3F4, including
 * its byte at offset 4. The fourth allocates a block and stores its pointer at 0x203B3F8.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;


public static partial class Funcs {
	public static partial class Original {
		/// <summary>
		/// Reads a status word into a zeroed stack slot and dispatches on it. A value of 1 calls
		/// sub_803A924(1). A value of 2 passes byte 4 of the block at word 0x203B3F4 to
		/// UnlockFriendArea, then calls sub_803A924(1). A value of 3 passes that byte with R1 = 1
		/// to sub_809249C, then calls sub_803A924(1). A value of 4 calls sub_803A924(3). Any other
		/// value, including the initial 0, makes no call.
		/// </summary>
		public static void sub_803AB34(RecompContext ctx) {
			// Return address with bit 0 cleared, kept so the epilogue can tell a normal return
			// from a redirected one.
			var savedRegLr = ctx.R14 & ~1;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
			// Pending scheduler events run at entry once the cycle count has reached NextEvent.
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			{
				// Pushes R4 and R14 as one block; R13 moves only after both stores are made.
				uint sp = ctx.R13 - 8;
				Memory.Write32(sp, ctx.R4);
				Memory.Write32(sp + 4, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
				ctx.R13 = sp;
			}
			// Reserves a one-word local and stores 0 in it. If sub_8013114 is skipped, the
			// dispatch below therefore sees 0 and matches no case.
			ctx.R13 -= 4;
			ctx.R0 = 0U;
			ctx.N = ((int)ctx.R0 < 0);
			ctx.Z = (ctx.R0 == 0);
			Memory.Write32(ctx.R13, ctx.R0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// R14 holds the address after the call with bit 0 set. If the callee leaves an unwind
			// in progress, TryResumeAt gets the same address with bit 0 clear, and this routine
			// returns at once when it cannot resume there.
			ctx.R14 = 0x803ab41 /* next instruction */;
			Funcs.sub_8021274(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AB40)) {
				return;
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
			ctx.R4 = 0x203B3F4;
			// R0 becomes the word at 0x203B3F4 plus 0x4C, a pointer into the block it refers to,
			// with flags set as for an add.
			ctx.R0 = Loads.Word(ctx.R4, 0xF7D8F7D8);
			{
				uint left = ctx.R0;
				uint right = 0x4C;
				uint tmp = left + right;
				ctx.N = ((int)tmp < 0);
				ctx.Z = (tmp == 0);
				ctx.C = tmp < left;
				ctx.V = (uint)((left ^ tmp) & (right ^ tmp)) > int.MaxValue;
				ctx.R0 = tmp;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x803ab4b /* next instruction */;
			Funcs.sub_8012FD8(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AB4A)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// Shifting left by 24 keeps only the low byte of sub_8012FD8's result for the zero
			// test. For example, 0x100 becomes 0 and takes the else branch, while 0x101 becomes
			// 0x01000000 and skips it.
			ctx.R0 <<= 24;
			ctx.Z = (ctx.R0 == 0);
			if (!ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
				ctx.R0 = Loads.Word(ctx.R4, 0x46694669);
				{
					uint left = ctx.R0;
					uint right = 0x4C;
					uint tmp = left + right;
					ctx.N = ((int)tmp < 0);
					ctx.Z = (tmp == 0);
					ctx.C = tmp < left;
					ctx.V = (uint)((left ^ tmp) & (right ^ tmp)) > int.MaxValue;
					ctx.R0 = tmp;
				}
				// R1 is the address of the local slot, so sub_8013114 can write the value that is
				// dispatched on below.
				ctx.R1 = ctx.R13;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x803ab5b /* next instruction */;
				Funcs.sub_8013114(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AB5A)) {
					return;
				}
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
			// Reloads the local slot, which holds either 0 or whatever sub_8013114 stored there.
			ctx.R0 = Loads.Word(ctx.R13, 0xD00CD00C);
			{
				uint left = ctx.R0;
				uint right = 0x2;
				uint tmp = (uint)(left - right);
				ctx.N = ((int)tmp < 0);
				ctx.Z = (tmp == 0);
				ctx.C = left >= right;
				ctx.V = (uint)((left ^ right) & (left ^ tmp)) > int.MaxValue;
			}
			// Z after R0 - 2 selects the case where the value equals 2.
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
				ctx.R0 = Loads.Word(ctx.R4, 0xF057F057);
				ctx.R0 = Memory.Read8(ctx.R0 + 0x4, 0xFD35FD35);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x803ab83 /* next instruction */;
				Funcs.UnlockFriendArea(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AB82)) {
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = 0x1;
				{
					uint tmp = ctx.R0;
					ctx.N = ((int)tmp < 0);
					ctx.Z = (tmp == 0);
					ctx.R0 = tmp;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x803ab95 /* next instruction */;
				Funcs.sub_803A924(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AB94)) {
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					uint left = ctx.R0;
					uint right = 0x2;
					uint tmp = (uint)(left - right);
					ctx.N = ((int)tmp < 0);
					ctx.Z = (tmp == 0);
					ctx.V = (uint)((left ^ right) & (left ^ tmp)) > int.MaxValue;
				}
				// The test !Z && N == V is a signed greater-than. With R0 = 3, tmp is 1 with N and
				// V clear, so the branch is taken. With R0 = 0xFFFFFFFF, read as -1, tmp is -3,
				// which sets N with V clear, so control goes to the == 1 test.
				if (!ctx.Z && ctx.N == ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					{
						uint left = ctx.R0;
						uint right = 0x3;
						uint tmp = (uint)(left - right);
						ctx.Z = (tmp == 0);
						ctx.C = left >= right;
						ctx.V = (uint)((left ^ right) & (left ^ tmp)) > int.MaxValue;
					}
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
						ctx.R0 = Loads.Word(ctx.R4, 0x21012101);
						ctx.R0 = Memory.Read8(ctx.R0 + 0x4, 0xF057F057);
						ctx.R1 = 0x1;
						{
							uint tmp = ctx.R1;
							ctx.N = ((int)tmp < 0);
							ctx.Z = (tmp == 0);
							ctx.R1 = tmp;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x803ab8f /* next instruction */;
						Funcs.sub_809249C(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AB8E)) {
							return;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						ctx.R0 = 0x1;
						{
							uint tmp = ctx.R0;
							ctx.N = ((int)tmp < 0);
							ctx.Z = (tmp == 0);
							ctx.R0 = tmp;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x803ab95 /* next instruction */;
						Funcs.sub_803A924(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AB94)) {
							return;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						{
							uint left = ctx.R0;
							uint right = 0x4;
							uint tmp = (uint)(left - right);
							ctx.N = ((int)tmp < 0);
							ctx.Z = (tmp == 0);
							ctx.C = left >= right;
							ctx.V = (uint)((left ^ right) & (left ^ tmp)) > int.MaxValue;
						}
						if (ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							ctx.R0 = 0x3;
							{
								uint tmp = ctx.R0;
								ctx.N = ((int)tmp < 0);
								ctx.Z = (tmp == 0);
								ctx.R0 = tmp;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 0x803ab9d /* next instruction */;
							Funcs.sub_803A924(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AB9C)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
					}
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					{
						uint left = ctx.R0;
						uint right = 0x1;
						uint tmp = (uint)(left - right);
						ctx.N = ((int)tmp < 0);
						ctx.Z = (tmp == 0);
						ctx.C = left >= right;
						ctx.V = (uint)((left ^ right) & (left ^ tmp)) > int.MaxValue;
					}
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						ctx.R0 = 0x1;
						{
							uint tmp = ctx.R0;
							ctx.N = ((int)tmp < 0);
							ctx.Z = (tmp == 0);
							ctx.R0 = tmp;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x803aba5 /* next instruction */;
						Funcs.sub_803A924(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803ABA4)) {
							return;
						}
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
				}
			}
			// Drops the local and pops R4, then pops the saved return address into R0, so R0
			// carries no result back to the caller.
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			ctx.R13 += 0x4;
			ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
			ctx.R13 += 0x4;
			ctx.R0 = Memory.Read32(ctx.R13, 0xB500B500);
			ctx.R13 += 0x4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
			// If the popped address matches the one seen on entry, a plain C# return is enough.
			// Otherwise a target inside this routine's own address range throws JumpError, and any
			// other target goes to IndirectJump.
			if ((ctx.R0 & ~1) != savedRegLr) {
				if ((ctx.R0 & ~1) >= 0x0803AB36 && (ctx.R0 & ~1) < 0x0803ABAC) {
					throw Recomp.JumpError("sub_803AB34", 0x0803ABAA, ctx.R0);
				}
				Recomp.IndirectJump(ctx, ctx.R0);
			}
		}

		/// <summary>
		/// Calls the menu-input handler and tests its R0 as unsigned. Results 2 and 3 lead to
		/// CleanWigglytuffShopFriendAreaInfoMenu and then sub_803A924(1); any other result skips
		/// both calls. R0 is overwritten by the popped return address before the routine exits.
		/// </summary>
		public static void sub_803ABAC(RecompContext ctx) {
			var savedRegLr = ctx.R14 & ~1;
			Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			// Only the return address is pushed, because no callee-saved register is changed here.
			Memory.Write32(ctx.R13 - 4, ctx.R14);
			ctx.R13 -= 4;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x803abb3 /* next instruction */;
			Funcs.HandleWigglytuffShopFriendAreaMenuInput(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803ABB2)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			{
				uint left = ctx.R0;
				uint right = 0x1;
				uint tmp = (uint)(left - right);
				ctx.N = ((int)tmp < 0);
				ctx.Z = (tmp == 0);
				ctx.C = left >= right;
				ctx.V = (uint)((left ^ right) & (left ^ tmp)) > int.MaxValue;
			}
			// After R0 - 1, the test !C || Z means R0 <= 1 unsigned. A value of 0 borrows, so C is
			// clear, and a value of 1 sets Z.
			if (!ctx.C || ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					uint left = ctx.R0;
					uint right = 0x3;
					uint tmp = (uint)(left - right);
					ctx.N = ((int)tmp < 0);
					ctx.Z = (tmp == 0);
					ctx.C = left >= right;
					ctx.V = (uint)((left ^ right) & (left ^ tmp)) > int.MaxValue;
				}
				// After R0 - 3, the test C && !Z means R0 > 3 unsigned. For example, 0xFFFFFFFF
				// counts as large here and skips the calls.
				if (ctx.C && !ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x803abbf /* next instruction */;
					Funcs.CleanWigglytuffShopFriendAreaInfoMenu(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803ABBE)) {
						return;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R0 = 0x1;
					{
						uint tmp = ctx.R0;
						ctx.N = ((int)tmp < 0);
						ctx.Z = (tmp == 0);
						ctx.R0 = tmp;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x803abc5 /* next instruction */;
					Funcs.sub_803A924(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803ABC4)) {
						return;
					}
				}
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			// Pops the return address into R0, which then goes through the same redirect check as
			// the routine above.
			ctx.R0 = Memory.Read32(ctx.R13, 0xB570B570);
			ctx.R13 += 0x4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
			if ((ctx.R0 & ~1) != savedRegLr) {
				if ((ctx.R0 & ~1) >= 0x0803ABAE && (ctx.R0 & ~1) < 0x0803ABC8) {
					throw Recomp.JumpError("sub_803ABAC", 0x0803ABC6, ctx.R0);
				}
				Recomp.IndirectJump(ctx, ctx.R0);
			}
		}

		/// <summary>
		/// Scans records of 0x58 bytes starting at the pointer stored at 0x203B45C. A record
		/// matches when its flag halfword has bits 0 and 1 set and GetFriendArea's low byte equals
		/// byte 4 of the block at word 0x203B3F4. R0 is 0 at the first match and 1 if no record
		/// matches. R4–R6 are restored before return.
		/// </summary>
		public static void sub_803ABC8(RecompContext ctx) {
			var savedRegLr = ctx.R14 & ~1;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			{
				uint sp = ctx.R13 - 16;
				Memory.Write32(sp, ctx.R4);
				Memory.Write32(sp + 4, ctx.R5);
				Memory.Write32(sp + 8, ctx.R6);
				Memory.Write32(sp + 12, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
				ctx.R13 = sp;
			}
			// R5 is the record index and R6 the constant 1, used as the mask for both bit tests.
			ctx.R5 = 0x0;
			ctx.R6 = 0x1;
			bool found = false;
			while (true) {
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 1, 3);
				// Events are also checked on every iteration, so a long scan cannot run far past a
				// scheduled event.
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				ctx.R2 = 0x203B45C;
				ctx.R0 = 0x58;
				ctx.R1 = ctx.R5;
				Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
				// The record offset is index * 0x58; for example, index 3 gives 0x108. The base
				// pointer word is reloaded on every iteration.
				ctx.R0 *= ctx.R1;
				ctx.R1 = ctx.R0;
				ctx.R0 = Loads.Word(ctx.R2, 0x88118811);
				ctx.R2 = ctx.R0 + ctx.R1;
				// R2 now points at the record, and R1 is its flag halfword at offset 0.
				ctx.R1 = Loads.Halfword(ctx.R2, 0x40084008);
				ctx.R0 = ctx.R6;
				ctx.R0 = ctx.R0 & ctx.R1;
				ctx.Z = (ctx.R0 == 0);
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					// Bit 1 is tested by shifting right by one and masking with R6.
					ctx.R0 = ctx.R1 >> 1;
					ctx.R0 = ctx.R0 & ctx.R6;
					{
						uint left = ctx.R0;
						uint right = 0x0;
						uint tmp = (uint)(left - right);
						ctx.Z = (tmp == 0);
						ctx.C = left >= right;
						ctx.V = (uint)((left ^ right) & (left ^ tmp)) > int.MaxValue;
					}
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 1, 2);
						ctx.R0 = 0x203B3F4;
						// R4 takes the block pointer before GetFriendArea, and the byte read after
						// the call depends on it.
						ctx.R4 = Loads.Word(ctx.R0, 0x5E505E50);
						ctx.R1 = 0x8;
						{
							uint tmp = ctx.R1;
							ctx.N = ((int)tmp < 0);
							ctx.Z = (tmp == 0);
							ctx.R1 = tmp;
						}
						// GetFriendArea receives the sign-extended halfword at record offset 8 in
						// R0.
						ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 0xFFD8FFD8);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x803abf9 /* next instruction */;
						Funcs.GetFriendArea(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803ABF8)) {
							return;
						}
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
						ctx.R1 = Memory.Read8(ctx.R4 + 0x4, 0x0E000E00);
						// Only the low byte of GetFriendArea's result is compared with byte 4 of
						// the block, and only equality matters.
						ctx.R0 <<= 24;
						ctx.R0 >>= 24;
						{
							uint left = ctx.R1;
							uint right = ctx.R0;
							uint tmp = (uint)(left - right);
							ctx.Z = (tmp == 0);
							ctx.C = left >= right;
							ctx.V = (uint)((left ^ right) & (left ^ tmp)) > int.MaxValue;
						}
						if (ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							ctx.R0 = 0x0;
							{
								uint tmp = ctx.R0;
								ctx.N = ((int)tmp < 0);
								ctx.Z = (tmp == 0);
								ctx.R0 = tmp;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							// Setting found skips the R0 = 1 default that follows the loop.
							found = true;
							break;
						} else {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
					}
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
				ctx.R5 += 0x1;
				// 0xCE << 1 is 0x19C, which is 412. The loop exits once R5 exceeds 412 as a signed
				// value, so indices 0 to 412 are visited, 413 records in all.
				ctx.R0 = 0xCE;
				ctx.R0 <<= 1;
				{
					uint left = ctx.R5;
					uint right = ctx.R0;
					uint tmp = (uint)(left - right);
					ctx.N = ((int)tmp < 0);
					ctx.Z = (tmp == 0);
					ctx.C = left >= right;
					ctx.V = (uint)((left ^ right) & (left ^ tmp)) > int.MaxValue;
				}
				if (!ctx.Z && ctx.N == ctx.V) {
					break;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			// Reached only when the loop ran out without a match, so R0 reports 1.
			if (!found) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				ctx.R0 = 0x1;
				{
					uint tmp = ctx.R0;
					ctx.N = ((int)tmp < 0);
					ctx.Z = (tmp == 0);
					ctx.R0 = tmp;
				}
			}
			// Pops R4–R6 together, then pops the return address into R1, so the 0 or 1 result in
			// R0 survives.
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			ctx.R4 = Memory.Read32(ctx.R13, 0x47084708);
			ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47084708);
			ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47084708);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
			ctx.R13 += 12;
			ctx.R1 = Memory.Read32(ctx.R13, 0x0);
			ctx.R13 += 0x4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
			// Applies the same redirect rule as the other routines, using the address popped into
			// R1.
			if ((ctx.R1 & ~1) != savedRegLr) {
				if ((ctx.R1 & ~1) >= 0x0803ABCA && (ctx.R1 & ~1) < 0x0803AC22) {
					throw Recomp.JumpError("sub_803ABC8", 0x0803AC20, ctx.R1);
				}
				Recomp.IndirectJump(ctx, ctx.R1);
			}
		}

		/// <summary>
		/// Calls MemoryAlloc with R0 = 0x140 and R1 = 8 and stores the returned R0 at 0x203B3F8. It
		/// then calls sub_803ACD0 with R0 = 0 and returns 1 in R0.
		/// </summary>
		public static void sub_803AC24(RecompContext ctx) {
			var savedRegLr = ctx.R14 & ~1;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			{
				uint sp = ctx.R13 - 8;
				Memory.Write32(sp, ctx.R4);
				Memory.Write32(sp + 4, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
				ctx.R13 = sp;
			}
			ctx.R4 = 0x203B3F8;
			// 0xA0 << 1 gives 0x140 (320). C receives bit 31 of 0xA0, which is clear.
			ctx.R0 = 0xA0;
			{
				uint tmp = ctx.R0 << 1;
				ctx.C = (ctx.R0 & (1u << (32 - 1))) != 0;
				ctx.R0 = tmp;
			}
			ctx.R1 = 0x8;
			{
				uint tmp = ctx.R1;
				ctx.N = ((int)tmp < 0);
				ctx.Z = (tmp == 0);
				ctx.R1 = tmp;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x803ac33 /* next instruction */;
			Funcs.MemoryAlloc(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AC32)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
			// The pointer MemoryAlloc returned is written to 0x203B3F8 before sub_803ACD0 runs.
			Memory.Write32(ctx.R4, ctx.R0);
			ctx.R0 = 0x0;
			{
				uint tmp = ctx.R0;
				ctx.N = ((int)tmp < 0);
				ctx.Z = (tmp == 0);
				ctx.R0 = tmp;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x803ac3b /* next instruction */;
			Funcs.sub_803ACD0(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AC3A)) {
				return;
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			ctx.R0 = 0x1;
			{
				uint tmp = ctx.R0;
				ctx.N = ((int)tmp < 0);
				ctx.Z = (tmp == 0);
				ctx.R0 = tmp;
			}
			// Pops R4, then pops the return address into R1, so the R0 = 1 result reaches the
			// caller.
			ctx.R4 = Memory.Read32(ctx.R13, 0x47084708);
			ctx.R13 += 0x4;
			ctx.R1 = Memory.Read32(ctx.R13, 0x0);
			ctx.R13 += 0x4;
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
			if ((ctx.R1 & ~1) != savedRegLr) {
				if ((ctx.R1 & ~1) >= 0x0803AC26 && (ctx.R1 & ~1) < 0x0803AC48) {
					throw Recomp.JumpError("sub_803AC24", 0x0803AC40, ctx.R1);
				}
				Recomp.IndirectJump(ctx, ctx.R1);
			}
		}
	}
}
