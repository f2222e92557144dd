/*
 * Two menu-step routines that run on a shared register context. Each saves R4 and the link
 * register on the emulated stack and calls helpers whose results pick a path; on some outcomes it
 * passes a state code from 0x32 to 0x35 in R0 to SetFriendRescueMenuState. Both read a base
 * pointer from the word at 33796924 and hand fields at fixed offsets from it to the helpers. Cycle
 * costs are added to Scheduler.Cycles as the code runs, and pending events are handled at entry
 * once the count reaches NextEvent. After every call, an unwind in progress ends the method early
 * unless Recomp.TryResumeAt accepts the resume point.
 */
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Puts -1 in a stack scratch word, which sub_8013114 may overwrite only when
            /// sub_8012FD8 returns a zero low byte, then branches on that word. Values 5 and 8 run
            /// the shared tail, 9 and 10 run their own sequences, and anything else falls through
            /// to the epilogue.
            /// </summary>
            public static void sub_8034590(RecompContext ctx) {
	// Keeps the caller's link value with bit 0 cleared, so the epilogue can tell an ordinary
	// return from a jump elsewhere.
	uint temp_lr = ctx.R14 & ~1u;
	Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
	if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
	// Pushes R4 and R14 as two words; the epilogue pops them in the same order after dropping the
	// extra scratch slot.
	ctx.R13 = ctx.R13 - 8u;
	Memory.Write32(ctx.R13 + 0u, ctx.R4);
	Memory.Write32(ctx.R13 + 4u, ctx.R14);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0u, 2);
	// Reserves one more word below the saved pair as the scratch slot that is read back before the
	// dispatch.
	ctx.R13 = ctx.R13 - 4u;
	ctx.R0 = 0x1u;
	// 0 - 1 wraps to 0xFFFFFFFF, so the slot starts as -1; C becomes false because 0 >= 1 fails,
	// and V stays false because 1 & 0xFFFFFFFF is positive.
	uint negated = 0u - ctx.R0;
	ctx.C = 0u >= ctx.R0;
	ctx.V = (int)(ctx.R0 & negated) < 0;
	ctx.R0 = negated;
	Memory.Write32(ctx.R13, ctx.R0);
	ctx.R0 = 0u;
	ctx.N = (int)ctx.R0 < 0;
	ctx.Z = ctx.R0 == 0u;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	// R14 is given the link value for the callee, and the resume check passes the same value minus
	// one.
	ctx.R14 = 134432161u;
	Funcs.sub_8030768(ctx);
	// If an unwind is in progress and this call site cannot resume it, the method leaves at once
	// and skips the rest of its body and the epilogue.
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432160u)) {
            return;
        }
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
	ctx.R4 = 33796924u;
	ctx.R0 = Loads.Word((ctx.R4 + 0u), 8978569u);
	ctx.R1 = 195u;
	// 195 << 2 = 780, the offset from the loaded base pointer passed to sub_8012FD8.
	ctx.R1 = ctx.R1 << 2;
	uint menuAddr = ctx.R0 + ctx.R1;
	ctx.N = (int)menuAddr < 0;
	ctx.Z = menuAddr == 0u;
	ctx.C = menuAddr < ctx.R0;
	ctx.V = (int)((ctx.R0 ^ menuAddr) & (ctx.R1 ^ menuAddr)) < 0;
	ctx.R0 = menuAddr;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134432175u;
	Funcs.sub_8012FD8(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432174u)) {
            return;
        }
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	// Shifting left by 24 keeps only the low byte for the zero test, so a result of 0x100 counts
	// as zero and takes the else path.
	ctx.R0 <<= 24;
	ctx.Z = ctx.R0 == 0u;
	if (!ctx.Z) {
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
	Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
	ctx.R0 = Loads.Word((ctx.R4 + 0u), 8978569u);
	ctx.R1 = 195u;
	ctx.R1 = ctx.R1 << 2;
	uint statusAddr = ctx.R0 + ctx.R1;
	ctx.N = (int)statusAddr < 0;
	ctx.Z = statusAddr == 0u;
	ctx.C = statusAddr < ctx.R0;
	ctx.V = (int)((ctx.R0 ^ statusAddr) & (ctx.R1 ^ statusAddr)) < 0;
	ctx.R0 = statusAddr;
	// R1 points at the scratch slot, which lets sub_8013114 write the value that the dispatch
	// below reads.
	ctx.R1 = ctx.R13;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134432195u;
	Funcs.sub_8013114(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432194u)) {
            return;
        }
}

	Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
	// Reads the scratch word; if sub_8013114 was skipped it is still -1.
	ctx.R0 = Loads.Word((ctx.R13 + 0u), 3492663341u);
	// Only Z is set here, which is enough for the first equality branch; the other paths recompute
	// the full flags before their signed tests.
	ctx.Z = ctx.R0 - 8u == 0u;
	bool runTail;
	if (ctx.Z) { /* beq */
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		runTail = true;
	} else { /* bne */
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		uint diff8 = ctx.R0 - 8u;
		ctx.N = (int)diff8 < 0;
		ctx.Z = diff8 == 0u;
		ctx.V = (int)((ctx.R0 ^ 8u) & (ctx.R0 ^ diff8)) < 0;
		// Signed greater-than, so -1 (0xFFFFFFFF) goes to the ble side, fails the test for 5, and
		// does nothing.
		if (!ctx.Z && ctx.N == ctx.V) { /* bgt */
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			uint diff9 = ctx.R0 - 9u;
			ctx.N = (int)diff9 < 0;
			ctx.Z = diff9 == 0u;
			ctx.C = ctx.R0 >= 9u;
			ctx.V = (int)((ctx.R0 ^ 9u) & (ctx.R0 ^ diff9)) < 0;
			if (ctx.Z) { /* beq */
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134432231u;
				Funcs.sub_803084C(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432230u)) {
            return;
        }
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				// Case 9: after sub_803084C the menu state becomes 0x35.
				ctx.R0 = 0x35u;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0u;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134432237u;
				Funcs.SetFriendRescueMenuState(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432236u)) {
            return;
        }
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else { /* bne */
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				uint diff10 = ctx.R0 - 10u;
				ctx.N = (int)diff10 < 0;
				ctx.Z = diff10 == 0u;
				ctx.C = ctx.R0 >= 10u;
				ctx.V = (int)((ctx.R0 ^ 10u) & (ctx.R0 ^ diff10)) < 0;
				if (ctx.Z) { /* beq */
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
					ctx.R0 = Loads.Word((ctx.R4 + 0u), 1614897217u);
					ctx.R1 = 126u;
					// Case 10 writes 126 at offset 4 of the base structure; sub_803464C tests that
					// same field against 0x7E.
					Memory.Write32((ctx.R0 + 4u), ctx.R1);
					ctx.R1 = 239u;
					// 239 << 2 = 956, the field handed to RestoreSavedWindows here and to
					// ShowWindows in sub_803464C.
					ctx.R1 = ctx.R1 << 2;
					uint windowAddr = ctx.R0 + ctx.R1;
					ctx.N = (int)windowAddr < 0;
					ctx.Z = windowAddr == 0u;
					ctx.C = windowAddr < ctx.R0;
					ctx.V = (int)((ctx.R0 ^ windowAddr) & (ctx.R1 ^ windowAddr)) < 0;
					ctx.R0 = windowAddr;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134432255u;
					Funcs.RestoreSavedWindows(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432254u)) {
            return;
        }
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134432259u;
					Funcs.ResetUnusedInputStruct(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432258u)) {
            return;
        }
					Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
					ctx.R0 = 0u;
					ctx.R1 = 1u;
					ctx.R2 = 0x1u;
					ctx.N = (int)ctx.R2 < 0;
					ctx.Z = ctx.R2 == 0u;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134432269u;
					Funcs.ShowWindows(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432268u)) {
            return;
        }
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
					ctx.R0 = Loads.Word((ctx.R4 + 0u), 8978569u);
					ctx.R1 = 134u;
					// 134 << 2 = 536; the byte at that offset is passed in R0, with R1 = 0, to
					// sub_8030D40.
					ctx.R1 = ctx.R1 << 2;
					uint flagAddr = ctx.R0 + ctx.R1;
					ctx.C = flagAddr < ctx.R0;
					ctx.V = (int)((ctx.R0 ^ flagAddr) & (ctx.R1 ^ flagAddr)) < 0;
					ctx.R0 = flagAddr;
					ctx.R0 = Memory.Read8(ctx.R0, 4160550908u);
					ctx.R1 = 0u;
					ctx.N = (int)ctx.R1 < 0;
					ctx.Z = ctx.R1 == 0u;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134432285u;
					Funcs.sub_8030D40(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432284u)) {
            return;
        }
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					// The case 10 sequence ends by setting menu state 0x34.
					ctx.R0 = 0x34u;
					ctx.N = (int)ctx.R0 < 0;
					ctx.Z = ctx.R0 == 0u;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134432291u;
					Funcs.SetFriendRescueMenuState(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432290u)) {
            return;
        }
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else { /* bne */
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			}
			// Cases 9 and 10, and any other value above 8, skip the shared tail.
			runTail = false;
		} else { /* ble */
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			uint diff5 = ctx.R0 - 5u;
			ctx.N = (int)diff5 < 0;
			ctx.Z = diff5 == 0u;
			ctx.C = ctx.R0 >= 5u;
			ctx.V = (int)((ctx.R0 ^ 5u) & (ctx.R0 ^ diff5)) < 0;
			if (ctx.Z) { /* beq */
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				runTail = true;
			} else { /* bne */
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				runTail = false;
			}
		}
	}

	// Shared tail for values 5 and 8: sub_8035CC0 gets base + 860 (215 << 2) with R1 = 2,
	// sub_8030810 gets 1, and the menu state becomes 0x32.
	if (runTail) {
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
	ctx.R0 = 33796924u;
	ctx.R0 = Loads.Word((ctx.R0 + 0u), 8978569u);
	ctx.R1 = 215u;
	ctx.R1 = ctx.R1 << 2;
	uint tailAddr = ctx.R0 + ctx.R1;
	ctx.C = tailAddr < ctx.R0;
	ctx.V = (int)((ctx.R0 ^ tailAddr) & (ctx.R1 ^ tailAddr)) < 0;
	ctx.R0 = tailAddr;
	ctx.R1 = 0x2u;
	ctx.N = (int)ctx.R1 < 0;
	ctx.Z = ctx.R1 == 0u;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134432309u;
	Funcs.sub_8035CC0(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432308u)) {
            return;
        }
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = 0x1u;
	ctx.N = (int)ctx.R0 < 0;
	ctx.Z = ctx.R0 == 0u;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134432315u;
	Funcs.sub_8030810(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432314u)) {
            return;
        }
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = 0x32u;
	ctx.N = (int)ctx.R0 < 0;
	ctx.Z = ctx.R0 == 0u;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134432321u;
	Funcs.SetFriendRescueMenuState(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432320u)) {
            return;
        }
	}

	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
	// Drops the scratch slot first, then pops R4 and the saved link value in push order.
	ctx.R13 = ctx.R13 + 4u;
	ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
	ctx.R13 = ctx.R13 + 4u;
	ctx.R0 = Memory.Read32(ctx.R13, 3007099708u);
	ctx.R13 = ctx.R13 + 4u;
	Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
	// A popped value that matches the caller's link (bit 0 ignored) returns normally; one inside
	// the constant range checked next raises JumpError, and any other is passed to
	// Recomp.IndirectJump.
	if ((ctx.R0 & ~1u) == temp_lr) {
            return;
        } else {
            if ((ctx.R0 & ~1u) >= 134432146u && (ctx.R0 & ~1u) < 134432332u) {
            throw Recomp.JumpError("sub_8034590", 134432326u, ctx.R0);
            }
            Recomp.IndirectJump(ctx, ctx.R0);
        }
}

            /// <summary>
            /// Calls sub_8030DA0 and continues only when it returns 2 or 3; then it shows the
            /// windows at base + 956 and picks the next menu state from the word at offset 4 of the
            /// base structure.
            /// </summary>
            public static void sub_803464C(RecompContext ctx) {
	uint temp_lr = ctx.R14 & ~1u;
	Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
	if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
	ctx.R13 = ctx.R13 - 8u;
	Memory.Write32(ctx.R13 + 0u, ctx.R4);
	Memory.Write32(ctx.R13 + 4u, ctx.R14);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0u, 2);
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134432339u;
	Funcs.sub_8030DA0(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432338u)) {
            return;
        }
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	uint diff3 = ctx.R0 - 3u;
	ctx.N = (int)diff3 < 0;
	ctx.Z = diff3 == 0u;
	ctx.C = ctx.R0 >= 3u;
	ctx.V = (int)((ctx.R0 ^ 3u) & (ctx.R0 ^ diff3)) < 0;
	// Unsigned higher-than, so any result above 3, including 0xFFFFFFFF, skips to the epilogue.
	if (ctx.C && !ctx.Z) { /* bhi */
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	} else { /* bls */
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	uint diff2 = ctx.R0 - 2u;
	ctx.N = (int)diff2 < 0;
	ctx.Z = diff2 == 0u;
	ctx.C = ctx.R0 >= 2u;
	ctx.V = (int)((ctx.R0 ^ 2u) & (ctx.R0 ^ diff2)) < 0;
	// Carry clear means the result is below 2, so 0 and 1 also skip; only 2 and 3 reach the body.
	if (!ctx.C) { /* bcc */
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	} else { /* bcs */
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134432351u;
		Funcs.sub_8030DE4(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432350u)) {
            return;
        }
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134432355u;
		Funcs.ResetUnusedInputStruct(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432354u)) {
            return;
        }
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
		ctx.R4 = 33796924u;
		ctx.R0 = Loads.Word((ctx.R4 + 0u), 8978569u);
		ctx.R1 = 239u;
		ctx.R1 = ctx.R1 << 2;
		uint windowAddr = ctx.R0 + ctx.R1;
		ctx.C = windowAddr < ctx.R0;
		ctx.V = (int)((ctx.R0 ^ windowAddr) & (ctx.R1 ^ windowAddr)) < 0;
		ctx.R0 = windowAddr;
		// With R0 = base + 956, ShowWindows gets R1 = 1 and R2 = 1 here.
		ctx.R1 = 1u;
		ctx.R2 = 0x1u;
		ctx.N = (int)ctx.R2 < 0;
		ctx.Z = ctx.R2 == 0u;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134432373u;
		Funcs.ShowWindows(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432372u)) {
            return;
        }
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134432377u;
		Funcs.sub_803092C(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432376u)) {
            return;
        }
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
		// R4 switches from the pointer's address to the base pointer itself, so offsets 4 and 540
		// below are relative to the structure.
		ctx.R4 = Loads.Word(ctx.R4, 679356542u);
		ctx.R0 = Loads.Word(ctx.R4 + 4u, 3507343629u);
		uint diff126 = ctx.R0 - 0x7Eu;
		ctx.N = (int)diff126 < 0;
		ctx.Z = diff126 == 0u;
		ctx.C = ctx.R0 >= 0x7Eu;
		ctx.V = (int)((ctx.R0 ^ 0x7Eu) & (ctx.R0 ^ diff126)) < 0;
		// Any value other than 126 goes straight to SetFriendRescueMenuState, with the loaded word
		// still in R0.
		if (!ctx.Z) { /* bne */
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134432417u;
		Funcs.SetFriendRescueMenuState(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432416u)) {
            return;
        }
	} else { /* beq */
		Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
		// 135 << 2 = 540; sub_8035CF4 gets base + 540 with R1 = 3 and R2 = 1, and the menu state
		// then becomes 0x33.
		ctx.R1 = 135u;
		ctx.R1 = ctx.R1 << 2;
		uint targetAddr = ctx.R4 + ctx.R1;
		ctx.C = targetAddr < ctx.R4;
		ctx.V = (int)((ctx.R4 ^ targetAddr) & (ctx.R1 ^ targetAddr)) < 0;
		ctx.R0 = targetAddr;
		ctx.R1 = 0x3u;
		ctx.R2 = 0x1u;
		ctx.N = (int)ctx.R2 < 0;
		ctx.Z = ctx.R2 == 0u;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134432399u;
		Funcs.sub_8035CF4(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432398u)) {
            return;
        }
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R0 = 0x33u;
		ctx.N = (int)ctx.R0 < 0;
		ctx.Z = ctx.R0 == 0u;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134432405u;
		Funcs.SetFriendRescueMenuState(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134432404u)) {
            return;
        }
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
	}
}
	// No scratch slot is used here, so the epilogue pops R4 directly and then the saved link
	// value.
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
	ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
	ctx.R13 = ctx.R13 + 4u;
	ctx.R0 = Memory.Read32(ctx.R13, 0u);
	ctx.R13 = ctx.R13 + 4u;
	Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
	// The return check works as in sub_8034590: a match returns, an address in this constant range
	// raises JumpError, and any other goes to Recomp.IndirectJump.
	if ((ctx.R0 & ~1u) == temp_lr) {
            return;
        } else {
            if ((ctx.R0 & ~1u) >= 134432334u && (ctx.R0 & ~1u) < 134432422u) {
            throw Recomp.JumpError("sub_803464C", 134432420u, ctx.R0);
            }
            Recomp.IndirectJump(ctx, ctx.R0);
        }
}

        }
    }
}
