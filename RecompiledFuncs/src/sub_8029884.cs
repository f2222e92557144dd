/*
 * Two input-driven dispatch routines run against the shared register context ctx and the emulated
 * Memory. Each saves R4 and the link register R14 on the stack, passes arguments to helpers in
 * R0–R2, and charges Scheduler.Cycles for every step. After every call each routine checks
 * IsUnwinding. sub_8029884 reserves a stack word set to -1, lets helpers fill it, then branches on
 * its value (4, 10, 11 or 12) to one of three call sequences, each ending in
 * SetFriendRescueCounterState. sub_8029944 branches on the result of
 * RecruitedMonSummaryMenu_Input; for results 2 or 3 it closes the menu, reshows windows and picks
 * the next state from a stored word. Both finish by popping the saved return address and either
 * returning normally or handing it to IndirectJump.
 */
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs {
	public static partial class Funcs {
		public static partial class Original {

			/// <summary>
			/// Frame layout after the prologue: scratch word at R13, saved R4 at R13+4, saved R14
			/// at R13+8. This function writes the scratch word once, as -1, and its final value
			/// selects the branch taken after the helper calls.
			/// </summary>
			public static void sub_8029884(RecompContext ctx) {
				// reg keeps the caller's return address with bit 0 cleared. The epilogue compares
				// the popped address against it to choose between a plain return and IndirectJump.
				uint reg = unchecked(ctx.R14 & 0xFFFFFFFEu);
				uint sp, frame, lhs, rhs, result, target;
				// The entry fetch cost is charged first. Once the cycle count reaches NextEvent,
				// pending scheduler events are serviced before any register or memory state is
				// touched.
				Scheduler.Cycles += ROMFetch(4, 2, 2, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent)
					HandleEvents(ctx);
				sp = ctx.R13;
				frame = sp - 8u;
				Memory.Write32(frame, ctx.R4);
				Memory.Write32(frame + 4u, ctx.R14);
				Scheduler.Cycles -= SequentialSaving(frame, 2);
				ctx.R13 = sp - 8u;
				// A further 4 bytes are reserved below the saved pair to hold the scratch word.
				ctx.R13 = ctx.R13 - 4u;
				ctx.R0 = 1;
				lhs = 0u;
				rhs = ctx.R0;
				// 0 - 1 wraps to 0xFFFFFFFF, which is -1 as a signed word, and C is cleared
				// because 0 < 1. This is the scratch word's initial value.
				result = lhs - rhs;
				ctx.C = lhs >= rhs;
				ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
				ctx.R0 = result;
				Memory.Write32(ctx.R13, ctx.R0);
				ctx.R0 = 0;
				ctx.N = false; ctx.Z = 0u == ctx.R0;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134387861u;
				RecompiledFuncs.Funcs.FriendList_HandleInput(ctx);
				// If the callee leaves the unwinding state set, execution continues here only when
				// TryResumeAt accepts this call site. Otherwise the method returns at once and
				// skips everything after it, including the epilogue.
				if (IsUnwinding) {
					if (TryResumeAt(134387860u)) { } else return;
				}
				Scheduler.Cycles += 2 + ROMFetch(5, 1, 1, 1, 1);
				ctx.R4 = 33796800;
				// The argument to sub_8012FD8 is the loaded pointer plus 780 (195 << 2). The same
				// sum is rebuilt before sub_8013114 because R0 holds this call's result by then.
				ctx.R0 = Word(ctx.R4, 8978569u);
				ctx.R1 = 195;
				ctx.R1 = ctx.R1 << 2;
				lhs = ctx.R0;
				rhs = ctx.R1;
				result = lhs + rhs;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0u;
				ctx.C = result < lhs;
				ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
				ctx.R0 = result;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134387875u;
				RecompiledFuncs.Funcs.sub_8012FD8(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134387874u)) { } else return;
				}
				Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
				// Shifting left by 24 keeps only the low byte, so Z tests whether the returned
				// byte is zero. For example, 0x100 becomes 0 and still counts as zero, so
				// sub_8013114 runs.
				ctx.R0 = ctx.R0 << 24;
				ctx.Z = 0u == ctx.R0;
				if (!ctx.Z) {
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L2;
				}
				Scheduler.Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
				ctx.R0 = Word(ctx.R4, 8978569u);
				ctx.R1 = 195;
				ctx.R1 = ctx.R1 << 2;
				lhs = ctx.R0;
				rhs = ctx.R1;
				result = lhs + rhs;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0u;
				ctx.C = result < lhs;
				ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
				ctx.R0 = result;
				// R1 carries the address of the scratch word, so sub_8013114 can write the value
				// that the dispatch below reads.
				ctx.R1 = ctx.R13;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134387895u;
				RecompiledFuncs.Funcs.sub_8013114(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134387894u)) { } else return;
				}
			L2:
				Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
				// Dispatch on the scratch word: 10 and 4 go to L9, 11 goes to L8 and 12 goes to
				// L10. Anything else, including an untouched -1, falls through to L0 and returns.
				ctx.R0 = Word(ctx.R13, 3492794415u);
				ctx.Z = 0u == ctx.R0 - 10u;
				if (ctx.Z) {
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L9;
				}
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				lhs = ctx.R0;
				rhs = 10u;
				result = lhs - rhs;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0u;
				ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
				// This is a signed greater-than test (Z clear and N equal to V), so values above
				// 10, such as 11 and 12, are tested at L11. -1 is below 10 and moves on to the
				// check for 4.
				if (!ctx.Z && ctx.N == ctx.V) {
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L11;
				}
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				lhs = ctx.R0;
				rhs = 4u;
				result = lhs - rhs;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0u;
				ctx.C = lhs >= rhs;
				ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
				if (ctx.Z) {
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L9;
				}
				Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L0;
			L11:
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				lhs = ctx.R0;
				rhs = 11u;
				result = lhs - rhs;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0u;
				ctx.C = lhs >= rhs;
				ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
				if (ctx.Z) {
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L8;
				}
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				lhs = ctx.R0;
				rhs = 12u;
				result = lhs - rhs;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0u;
				ctx.C = lhs >= rhs;
				ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
				if (ctx.Z) {
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L10;
				}
				Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L0;
			// Case 11: FriendList_Free is called without any argument set up here, then the state
			// is set to 4.
			L8:
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134387931u;
				RecompiledFuncs.Funcs.FriendList_Free(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134387930u)) { } else return;
				}
				Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = 4;
				ctx.N = false; ctx.Z = 0u == ctx.R0;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134387937u;
				RecompiledFuncs.Funcs.SetFriendRescueCounterState(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134387936u)) { } else return;
				}
				Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L0;
			// Case 12: 61 is stored in the first word of the block whose pointer is loaded through
			// R4. Windows are then restored from that block at offset 956 (239 << 2), and the
			// summary menu is created before state 53 is set.
			L10:
				Scheduler.Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
				ctx.R0 = Word(ctx.R4, 1610702849u);
				ctx.R1 = 61;
				Memory.Write32(ctx.R0, ctx.R1);
				ctx.R1 = 239;
				ctx.R1 = ctx.R1 << 2;
				lhs = ctx.R0;
				rhs = ctx.R1;
				result = lhs + rhs;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0u;
				ctx.C = result < lhs;
				ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
				ctx.R0 = result;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134387955u;
				RecompiledFuncs.Funcs.RestoreSavedWindows(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134387954u)) { } else return;
				}
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134387959u;
				RecompiledFuncs.Funcs.ResetUnusedInputStruct(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134387958u)) { } else return;
				}
				Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
				// ShowWindows gets R0 = 0, R1 = 1 and R2 = 1.
				ctx.R0 = 0;
				ctx.R1 = 1;
				ctx.R2 = 1;
				ctx.N = false; ctx.Z = 0u == ctx.R2;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134387969u;
				RecompiledFuncs.Funcs.ShowWindows(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134387968u)) { } else return;
				}
				Scheduler.Cycles += 3 + ROMFetch(4, 1, 2, 1, 2);
				ctx.R0 = Word(ctx.R4, 406853696u);
				ctx.R1 = 1348;
				lhs = ctx.R0;
				rhs = ctx.R1;
				result = lhs + rhs;
				ctx.C = result < lhs;
				ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
				ctx.R0 = result;
				ctx.R1 = 0;
				// R0 is the loaded pointer plus 1348, and the sign-extended halfword at that
				// address becomes the R0 argument to RecruitedMonSummaryMenu_Create, with R1 = 0.
				// For example, a stored 0xFFFF arrives as -1.
				ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 4160419834u);
				ctx.R1 = 0;
				ctx.N = false; ctx.Z = 0u == ctx.R1;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134387985u;
				RecompiledFuncs.Funcs.RecruitedMonSummaryMenu_Create(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134387984u)) { } else return;
				}
				Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = 53;
				ctx.N = false; ctx.Z = 0u == ctx.R0;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134387991u;
				RecompiledFuncs.Funcs.SetFriendRescueCounterState(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134387990u)) { } else return;
				}
				Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L0;
			// Cases 10 and 4: sub_8035CC0 receives the pointer plus 860 (215 << 2) and 3,
			// sub_8023B7C receives 1, and the state becomes 51. This path then falls straight into
			// L0.
			L9:
				Scheduler.Cycles += 2 + ROMFetch(6, 1, 1, 1, 1);
				ctx.R0 = 33796800U;
				ctx.R0 = Word(ctx.R0, 8978569u);
				ctx.R1 = 215;
				ctx.R1 = ctx.R1 << 2;
				lhs = ctx.R0;
				rhs = ctx.R1;
				result = lhs + rhs;
				ctx.C = result < lhs;
				ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
				ctx.R0 = result;
				ctx.R1 = 3;
				ctx.N = false; ctx.Z = 0u == ctx.R1;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134388013u;
				RecompiledFuncs.Funcs.sub_8035CC0(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134388012u)) { } else return;
				}
				Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = 1;
				ctx.N = false; ctx.Z = 0u == ctx.R0;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134388019u;
				RecompiledFuncs.Funcs.sub_8023B7C(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134388018u)) { } else return;
				}
				Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = 51;
				ctx.N = false; ctx.Z = 0u == ctx.R0;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134388025u;
				RecompiledFuncs.Funcs.SetFriendRescueCounterState(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134388024u)) { } else return;
				}
			// Epilogue shared by every path: the scratch word is dropped, R4 is restored, and the
			// saved R14 is popped into R0 as the jump target.
			L0:
				Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
				ctx.R13 = ctx.R13 + 4;
				ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
				ctx.R13 = ctx.R13 + 4;
				ctx.R0 = Memory.Read32(ctx.R13, 2998973120u);
				ctx.R13 = ctx.R13 + 4;
				target = ctx.R0;
				Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
				// A target equal to the entry return address means a normal return. A target
				// inside the range checked next raises JumpError. Any other target is run through
				// IndirectJump before returning.
				if ((unchecked(target & 0xFFFFFFFEu)) != reg) {
					if ((unchecked(target & 0xFFFFFFFEu)) >= 134387846u && (unchecked(target & 0xFFFFFFFEu)) <= 134388035u) { throw JumpError("sub_8029884", 134388030u, target); }
					IndirectJump(ctx, target);
					return;
				}
			}

			/// <summary>
			/// The frame is only the saved R4 at R13 and the saved R14 at R13+4. With no scratch
			/// word, the epilogue pops two words.
			/// </summary>
			public static void sub_8029944(RecompContext ctx) {
				uint reg = unchecked(ctx.R14 & 0xFFFFFFFEu);
				uint sp, frame, lhs, rhs, result, target;
				Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent)
					HandleEvents(ctx);
				sp = ctx.R13;
				frame = sp - 8u;
				Memory.Write32(frame, ctx.R4);
				Memory.Write32(frame + 4u, ctx.R14);
				Scheduler.Cycles -= SequentialSaving(frame, 2);
				ctx.R13 = sp - 8u;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134388043u;
				// The result in R0 chooses the path. 1 reshows the menu windows, 0 and values
				// above 3 return at once, and 2 or 3 close the menu.
				RecompiledFuncs.Funcs.RecruitedMonSummaryMenu_Input(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134388042u)) { } else return;
				}
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				lhs = ctx.R0;
				rhs = 1u;
				result = lhs - rhs;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0u;
				ctx.C = lhs >= rhs;
				ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
				if (!ctx.Z) {
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L3;
				}
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134388051u;
				RecompiledFuncs.Funcs.RecruitedMonSummaryMenu_SetupAndShowWindows(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134388050u)) { } else return;
				}
				Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L0;
			L3:
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				lhs = ctx.R0;
				rhs = 1u;
				result = lhs - rhs;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0u;
				ctx.C = lhs >= rhs;
				ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
				// C is clear after R0 - 1 only when R0 < 1 unsigned, which happens only for 0.
				if (!ctx.C) {
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L0;
				}
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				lhs = ctx.R0;
				rhs = 3u;
				result = lhs - rhs;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0u;
				ctx.C = lhs >= rhs;
				ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
				// Z clear with C set means R0 > 3 unsigned. A negative result such as -1 reads as
				// 0xFFFFFFFF and also leaves here.
				if (!ctx.Z && ctx.C) {
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L0;
				}
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134388065u;
				RecompiledFuncs.Funcs.RecruitedMonSummaryMenu_Destroy(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134388064u)) { } else return;
				}
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134388069u;
				RecompiledFuncs.Funcs.ResetUnusedInputStruct(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134388068u)) { } else return;
				}
				Scheduler.Cycles += 2 + ROMFetch(7, 1, 1, 1, 1);
				ctx.R4 = 33796800U;
				// ShowWindows receives the loaded pointer plus 956 (239 << 2), the same offset
				// restored in sub_8029884's case 12, with R1 = R2 = 1.
				ctx.R0 = Word(ctx.R4, 8978569u);
				ctx.R1 = 239;
				ctx.R1 = ctx.R1 << 2;
				lhs = ctx.R0;
				rhs = ctx.R1;
				result = lhs + rhs;
				ctx.C = result < lhs;
				ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
				ctx.R0 = result;
				ctx.R1 = 1;
				ctx.R2 = 1;
				ctx.N = false; ctx.Z = 0u == ctx.R2;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134388087u;
				RecompiledFuncs.Funcs.ShowWindows(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134388086u)) { } else return;
				}
				Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = 1;
				ctx.N = false; ctx.Z = 0u == ctx.R0;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134388093u;
				RecompiledFuncs.Funcs.sub_8023B7C(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134388092u)) { } else return;
				}
				Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
				// R4 is replaced by the loaded pointer, and R0 becomes the first word it points
				// to. 61 is the same constant that sub_8029884 writes in its case 12.
				ctx.R4 = Word(ctx.R4, 675096637u);
				ctx.R0 = Word(ctx.R4, 3507343629u);
				lhs = ctx.R0;
				rhs = 61u;
				result = lhs - rhs;
				ctx.N = (int)result < 0;
				ctx.Z = result == 0u;
				ctx.C = lhs >= rhs;
				ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
				if (!ctx.Z) {
					Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L1;
				}
				// When the word is 61, sub_8035CF4 gets the pointer plus 540 (135 << 2), 3 and 1,
				// and the state becomes 52.
				Scheduler.Cycles += ROMFetch(7, 0, 0, 0, 0);
				ctx.R1 = 135;
				ctx.R1 = ctx.R1 << 2;
				lhs = ctx.R4;
				rhs = ctx.R1;
				result = lhs + rhs;
				ctx.C = result < lhs;
				ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
				ctx.R0 = result;
				ctx.R1 = 3;
				ctx.R2 = 1;
				ctx.N = false; ctx.Z = 0u == ctx.R2;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134388115u;
				RecompiledFuncs.Funcs.sub_8035CF4(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134388114u)) { } else return;
				}
				Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = 52;
				ctx.N = false; ctx.Z = 0u == ctx.R0;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134388121u;
				RecompiledFuncs.Funcs.SetFriendRescueCounterState(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134388120u)) { } else return;
				}
				Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L0;
			// Otherwise R0 still holds the loaded word, so it is passed unchanged to
			// SetFriendRescueCounterState as the next state.
			L1:
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134388133u;
				RecompiledFuncs.Funcs.SetFriendRescueCounterState(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(134388132u)) { } else return;
				}
			// R4 is restored from R13 and the saved R14 is popped into R0. The return check then
			// follows the same three-way rule as sub_8029884's epilogue.
			L0:
				Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
				ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
				ctx.R13 = ctx.R13 + 4;
				ctx.R0 = Memory.Read32(ctx.R13, 0);
				ctx.R13 = ctx.R13 + 4;
				target = ctx.R0;
				Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
				if ((unchecked(target & 0xFFFFFFFEu)) != reg) {
					if ((unchecked(target & 0xFFFFFFFEu)) >= 134388038u && (unchecked(target & 0xFFFFFFFEu)) <= 134388137u) { throw JumpError("sub_8029944", 134388136u, target); }
					IndirectJump(ctx, target);
					return;
				}
			}
		}
	}
}
