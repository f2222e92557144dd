/*
 * Three menu-step routines that run on an emulated CPU state in ctx: registers R0–R14, N/Z/C/V
 * flags, and R13 as a stack that grows downward in emulated memory. Each one charges Cycles for
 * its fetches, handles due events on entry, and pushes the registers it must keep. Before each
 * call it loads arguments into R0–R2. Each ends by popping the saved return value into R0 and then
 * either returning normally or jumping elsewhere. sub_8034C38 and sub_8034C98 share a structure
 * reached through the word at 33796924: sub_8034C98 may store 126 at its offset 4, and sub_8034C38
 * tests that slot against 126 to pick a state.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    /// <summary>
    /// The original versions of the recompiled functions.
    /// </summary>
    public static partial class Original
    {
        #region Recompiled Functions

        /// <summary>
        /// Calls sub_801B410 and acts only when the result in R0 is 2 or 3. It then swaps the item
        /// description window for a window display, calls sub_801CB5C, and sets a menu state chosen
        /// by the shared slot.
        /// </summary>
        public static void sub_8034C38(LibRecomp.RecompContext ctx)
        {
			// Entry return value with bit 0 cleared; the epilogue compares the popped value with
			// it to choose between a plain return and an indirect jump.
			uint r14_signed = ctx.R14 & ~1U;
			// Cycles are charged before the event check, so an event due within the entry fetch is
			// handled before the first stack store.
			Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
			if (Cycles >= NextEvent)
				Recomp.HandleEvents(ctx);
			uint r13_1 = ctx.R13;
			// Pushes R4 and R14 as two words below R13, R4 at the lower address; the epilogue pops
			// them in that order. SequentialSaving's result for the two stores is subtracted from
			// Cycles.
			Write32(r13_1 - 8U, ctx.R4);
			Write32(r13_1 - 8U + 4U, ctx.R14);
			Cycles -= CPUTiming.SequentialSaving(r13_1 - 8U, 2);
			ctx.R13 = r13_1 - 8U;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// R14 is one above the address later given to TryResumeAt, matching the value the
			// callee's epilogue compares its popped word against.
			ctx.R14 = 134433855U;
            sub_801B410(ctx);
			// If an unwind is in progress and cannot resume here, the method returns at once and
			// skips its own epilogue; the same check follows every call below.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034C3EU))
				return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			uint r0_1 = ctx.R0;
			uint r1_1 = 1U;
			uint num1_1 = r0_1 - r1_1;
			// Subtract-compare flags: C is set when no borrow occurs (R0 >= 1 unsigned), V when
			// the operands differ in sign and the result's sign differs from R0.
			ctx.N = (int)num1_1 < 0;
			ctx.Z = num1_1 == 0U;
			ctx.C = r0_1 >= r1_1;
			ctx.V = (int)((r0_1 ^ r1_1) & (r0_1 ^ num1_1)) < 0;
			// R0 == 1 goes straight to the epilogue.
			if (!ctx.Z)
			{
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				uint r0_2 = ctx.R0;
				uint r1_2 = 1U;
				uint num1_2 = r0_2 - r1_2;
				ctx.N = (int)num1_2 < 0;
				ctx.Z = num1_2 == 0U;
				ctx.C = r0_2 >= r1_2;
				ctx.V = (int)((r0_2 ^ r1_2) & (r0_2 ^ num1_2)) < 0;
				// With R0 != 1, a set C means R0 >= 2 unsigned; R0 == 0 clears C and also exits.
				if (ctx.C)
				{
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					uint r0_3 = ctx.R0;
					uint r1_3 = 3U;
					uint num1_3 = r0_3 - r1_3;
					ctx.N = (int)num1_3 < 0;
					ctx.Z = num1_3 == 0U;
					ctx.C = r0_3 >= r1_3;
					ctx.V = (int)((r0_3 ^ r1_3) & (r0_3 ^ num1_3)) < 0;
					// !C || Z means R0 <= 3 unsigned, so only 2 and 3 reach the body; 4 or
					// 0xFFFFFFFF leave C set and Z clear and exit.
					if (!ctx.C || ctx.Z)
					{
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134433871U;
                        FreeItemDescriptionWindow(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034C4EU))
							return;
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134433875U;
                        ResetUnusedInputStruct(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034C52U))
							return;
						Cycles += 2U;
                        Cycles += CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                        // R4 holds the fixed address 33796924. The word read from it is a base
                        // pointer, and 239 << 2 = 956 bytes past it goes to ShowWindows in R0,
                        // with R1 = R2 = 1.
                        ctx.R4 = 33796924U;
						ctx.R0 = Loads.Word(ctx.R4, 8978569U);
						ctx.R1 = 239U;
						ctx.R1 = ctx.R1 << 2;
						uint r0_4 = ctx.R0;
						uint r1_4 = ctx.R1;
						uint num1_4 = r0_4 + r1_4;
						// Add flags: C is set when the 32-bit sum wraps below R0, V when both
						// operands share a sign the sum lacks; N and Z come from the later move of
						// 1 into R2.
						ctx.C = num1_4 < r0_4;
						ctx.V = (int)((r0_4 ^ num1_4) & (r1_4 ^ num1_4)) < 0;
						ctx.R0 = num1_4;
						ctx.R1 = 1U;
						uint num2 = 1U;
						ctx.N = (int)num2 < 0;
						ctx.Z = num2 == 0U;
						ctx.R2 = num2;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134433893U;
                        ShowWindows(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034C64U))
							return;

						// R0 = 1 is the only argument set for sub_801CB5C.
						Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						uint num3 = 1U;
						ctx.N = (int)num3 < 0;
						ctx.Z = num3 == 0U;
						ctx.R0 = num3;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134433899U;
						sub_801CB5C(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034C6AU))
							return;
						Cycles += 2U;
                        Cycles += CPUTiming.ROMFetch(1, 0, 1, 1, 1);
						// R4 becomes the base pointer itself, so the next load reads offset 4, the
						// slot sub_8034C98 may set to 126.
						ctx.R4 = Loads.Word(ctx.R4, 679356542U);
						ctx.R0 = Loads.Word(ctx.R4 + 4U, 3507278092U);
						uint r0_5 = ctx.R0;
						uint r1_5 = 126U;
						uint num1_5 = r0_5 - r1_5;
						ctx.N = (int)num1_5 < 0;
						ctx.Z = num1_5 == 0U;
						ctx.C = r0_5 >= r1_5;
						ctx.V = (int)((r0_5 ^ r1_5) & (r0_5 ^ num1_5)) < 0;
						// Any value other than 126 is passed unchanged in R0 to
						// SetFriendRescueMenuState. A value of 126 instead runs sub_8035CF4 and
						// then sets state 96.
						if (!ctx.Z)
						{
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134433937U;
                            SetFriendRescueMenuState(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034C90U))
								return;
						}
						else
						{
                            Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
							// 135 << 2 = 540 bytes past the base pointer goes in R0, with R1 = 3
							// and R2 = 1.
							ctx.R1 = 135U;
							ctx.R1 = ctx.R1 << 2;
							uint num3_1 = ctx.R4;
							uint num4 = ctx.R1;
							uint num5 = num3_1 + num4;
							ctx.C = num5 < num3_1;
							ctx.V = (int)((num3_1 ^ num5) & (num4 ^ num5)) < 0;
							ctx.R0 = num5;
							ctx.R1 = 3U;
							uint num6 = 1U;
							ctx.N = (int)num6 < 0;
							ctx.Z = num6 == 0U;
							ctx.R2 = num6;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134433921U;
							sub_8035CF4(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034C80U))
								return;
							Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							uint num10 = 96U;
							ctx.N = (int)num10 < 0;
							ctx.Z = num10 == 0U;
							ctx.R0 = num10;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134433927U;
                            SetFriendRescueMenuState(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034C86U))
								return;
							Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
					}
					else
					{
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
				}
				else
				{
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			}
			else
			{
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
            // Shared epilogue for every path: pops R4, then the saved return value into R0,
            // raising R13 by 8 to undo the prologue.
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			uint r13_2 = ctx.R13;
			uint num7 = r13_2;
			ctx.R4 = Read32(num7, 1191200512U);
			ctx.R13 = r13_2 + 4U;
			uint num8 = ctx.R13;
			uint num9 = num8;
			ctx.R0 = Read32(num9, 0U);
			ctx.R13 = num8 + 4U;
			uint r0_8 = ctx.R0;
            // JumpCycles is charged with the target and its bit 0 before deciding where control
            // goes.
            Cycles += CPUTiming.JumpCycles(r0_8, (r0_8 & 1U) != 0U);
			// A popped value equal to the entry R14, ignoring bit 0, is an ordinary return to the
			// caller.
			if ((r0_8 & ~1U) != r14_signed)
			{
				// Unsigned subtraction folds both bounds into one test: targets from 134433850 to
				// 134433941 throw a JumpError, and any other address goes through IndirectJump
				// before the method returns.
				if ((r0_8 & ~1U) - 134433850U < 92U)
					throw Recomp.JumpError(nameof(sub_8034C38), 134433940U, r0_8);
				Recomp.IndirectJump(ctx, r0_8);
				return;
			}
		}

        /// <summary>
        /// Reads a value into a stack slot and sets a menu state from it. Values 5 and 8 run the
        /// returnToMenu sequence, 9 sets state 88, and 10 rebuilds the windows and sets state 97;
        /// any other value sets no state.
        /// </summary>
        public static void sub_8034C98(LibRecomp.RecompContext ctx)
        {
			uint r14_signed = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
			if (Cycles >= NextEvent)
				Recomp.HandleEvents(ctx);
			uint r13_1 = ctx.R13;
			Write32(r13_1 - 8U, ctx.R4);
			Write32(r13_1 - 8U + 4U, ctx.R14);
			Cycles -= CPUTiming.SequentialSaving(r13_1 - 8U, 2);
			ctx.R13 = r13_1 - 8U;
			// Reserves one more word at the new R13 as a local slot; its address is later passed
			// to sub_8013114 in R1.
			ctx.R13 -= 4U;
			// The slot is seeded with 0 - 1 = 0xFFFFFFFF. If sub_8013114 is skipped, the later
			// read gets -1, which is below 8 and not 5, so no state is set.
			ctx.R0 = 1U;
			uint r0 = ctx.R0;
			uint r1 = 0U;
			uint num2 = r1 - r0;
			ctx.C = r1 >= r0;
			ctx.V = (int)((r1 ^ r0) & (r1 ^ num2)) < 0;
			ctx.R0 = num2;
			Write32(ctx.R13, ctx.R0);
			// R0 = 0 is the argument to sub_801CA08; N and Z come from this move, not from the
			// subtraction above.
			uint num1_1 = 0U;
			ctx.N = (int)num1_1 < 0;
			ctx.Z = num1_1 == 0U;
			ctx.R0 = num1_1;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134433961U;
            sub_801CA08(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034CA8U))
				return;
            Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
			// 195 << 2 = 780 bytes past the word at 33796924 goes to sub_8012FD8 in R0.
			ctx.R4 = 33796924U;
			ctx.R0 = Loads.Word(ctx.R4, 8978569U);
			ctx.R1 = 195U;
			ctx.R1 = ctx.R1 << 2;
			uint r0_1 = ctx.R0;
			uint r1_1 = ctx.R1;
			uint num2_1 = r0_1 + r1_1;
			ctx.N = (int)num2_1 < 0;
			ctx.Z = num2_1 == 0U;
			ctx.C = num2_1 < r0_1;
			ctx.V = (int)((r0_1 ^ num2_1) & (r1_1 ^ num2_1)) < 0;
			ctx.R0 = num2_1;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134433975U;
            sub_8012FD8(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034CB6U))
				return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// Shifting left by 24 keeps only the low byte of the result, so Z tests whether that
			// byte is zero; a nonzero byte skips sub_8013114.
			ctx.R0 = ctx.R0 << 24;
			uint r0_2 = ctx.R0;
			ctx.Z = r0_2 == 0U;
			if (!ctx.Z)
			{
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
				ctx.R0 = Loads.Word(ctx.R4, 8978569U);
				ctx.R1 = 195U;
				ctx.R1 = ctx.R1 << 2;
				uint r0_3 = ctx.R0;
				uint r1_2 = ctx.R1;
				uint num3 = r0_3 + r1_2;
				ctx.N = (int)num3 < 0;
				ctx.Z = num3 == 0U;
				ctx.C = num3 < r0_3;
				ctx.V = (int)((r0_3 ^ num3) & (r1_2 ^ num3)) < 0;
				ctx.R0 = num3;
				// The same 780-byte offset goes in R0, and the local slot's address goes in R1.
				ctx.R1 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134433995U;
				sub_8013114(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034CCAU))
					return;
			}
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
			// Reads back the local slot; its value picks the branch below.
			ctx.R0 = Loads.Word(ctx.R13, 3492663341U);
			uint num1_2 = ctx.R0 - 8U;
			ctx.Z = num1_2 == 0U;
			// Set by the paths for 8 and 5, which share the closing sequence after the branch
			// tree.
			bool returnToMenu = false;
			if (!ctx.Z)
			{
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				uint r0_4 = ctx.R0;
				uint r1_3 = 8U;
				uint num4 = r0_4 - r1_3;
				ctx.N = (int)num4 < 0;
				ctx.Z = num4 == 0U;
				ctx.V = (int)((r0_4 ^ r1_3) & (r0_4 ^ num4)) < 0;
				// The repeated compare with 8 recomputes N and V, and !Z && N == V is a signed
				// greater-than. So 9 and 10 come here, while negative values such as the -1 seed
				// go to the else branch.
				if (!ctx.Z && ctx.N == ctx.V)
				{
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					uint r0_6 = ctx.R0;
					uint r1_5 = 9U;
					uint num6 = r0_6 - r1_5;
					ctx.N = (int)num6 < 0;
					ctx.Z = num6 == 0U;
					ctx.C = r0_6 >= r1_5;
					ctx.V = (int)((r0_6 ^ r1_5) & (r0_6 ^ num6)) < 0;
					if (ctx.Z)
					{
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134434031U;
						sub_801CBB8(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034CEEU))
							return;
                        // After sub_801CBB8, R0 = 88 is passed as the new state.
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						uint num16 = 88U;
						ctx.N = (int)num16 < 0;
						ctx.Z = num16 == 0U;
						ctx.R0 = num16;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134434037U;
                        SetFriendRescueMenuState(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034CF4U))
							return;
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						uint r0_9 = ctx.R0;
						uint r1_7 = 10U;
						uint num6_2 = r0_9 - r1_7;
						ctx.N = (int)num6_2 < 0;
						ctx.Z = num6_2 == 0U;
						ctx.C = r0_9 >= r1_7;
						ctx.V = (int)((r0_9 ^ r1_7) & (r0_9 ^ num6_2)) < 0;
						if (ctx.Z)
						{
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
							// Stores 126 at offset 4 of the base pointer read from 33796924, the
							// value sub_8034C38 compares against.
							ctx.R0 = Loads.Word(ctx.R4, 1614897217U);
							ctx.R1 = 126U;
							Write32(ctx.R0 + 4U, ctx.R1);
							ctx.R1 = 239U;
							// R0 becomes base + 956, the offset sub_8034C38 passes to ShowWindows,
							// here given to RestoreSavedWindows.
							ctx.R1 = ctx.R1 << 2;
							uint num6_1 = ctx.R0;
							uint num7 = ctx.R1;
							uint num8 = num6_1 + num7;
							ctx.N = (int)num8 < 0;
							ctx.Z = num8 == 0U;
							ctx.C = num8 < num6_1;
							ctx.V = (int)((num6_1 ^ num8) & (num7 ^ num8)) < 0;
							ctx.R0 = num8;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134434055U;
							Funcs.RestoreSavedWindows(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034D06U))
								return;
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134434059U;
                            ResetUnusedInputStruct(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034D0AU))
								return;
                            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
							// ShowWindows gets R0 = 0 here rather than the 956-byte offset, with
							// R1 = R2 = 1.
							ctx.R0 = 0U;
							ctx.R1 = 1U;
							uint num9 = 1U;
							ctx.N = (int)num9 < 0;
							ctx.Z = num9 == 0U;
							ctx.R2 = num9;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134434069U;
                            ShowWindows(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034D14U))
								return;
							Cycles += 2U;
							Cycles += CPUTiming.ROMFetch(3, 1, 1, 1, 1);
							ctx.R0 = Loads.Word(ctx.R4, 406853696U);
							// base + 1052 goes to InitItemDescriptionWindow; the 2-or-3 path of
							// sub_8034C38 calls FreeItemDescriptionWindow.
							ctx.R1 = 1052U;
							uint num9_1 = ctx.R0;
							uint num10 = ctx.R1;
							uint num11 = num9_1 + num10;
							ctx.N = (int)num11 < 0;
							ctx.Z = num11 == 0U;
							ctx.C = num11 < num9_1;
							ctx.V = (int)((num9_1 ^ num11) & (num10 ^ num11)) < 0;
							ctx.R0 = num11;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134434079U;
							InitItemDescriptionWindow(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034D1EU))
								return;
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							uint num17 = 97U;
							ctx.N = (int)num17 < 0;
							ctx.Z = num17 == 0U;
							ctx.R0 = num17;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134434085U;
                            SetFriendRescueMenuState(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034D24U))
								return;
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
					}
				}
				else
				{
                    // Signed values below 8 are tested only against 5.
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					uint r0_5 = ctx.R0;
					uint r1_4 = 5U;
					uint num5 = r0_5 - r1_4;
					ctx.N = (int)num5 < 0;
					ctx.Z = num5 == 0U;
					ctx.C = r0_5 >= r1_4;
					ctx.V = (int)((r0_5 ^ r1_4) & (r0_5 ^ num5)) < 0;
					if (ctx.Z)
					{
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						returnToMenu = true;
					}
					else
					{
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
				}
			}
			else
			{
                // Exactly 8 joins the returnToMenu sequence without further tests.
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				returnToMenu = true;
			}
			if (returnToMenu)
			{
				// Runs sub_8035CC0 with base + 215 << 2 = 860 and R1 = 3, then sub_801CB5C with R0
				// = 1, then state 95.
				Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
				ctx.R0 = 33796924U;
				ctx.R0 = Loads.Word(ctx.R0, 8978569U);
				ctx.R1 = 215U;
				ctx.R1 = ctx.R1 << 2;
				uint r0_7 = ctx.R0;
				uint r1_6 = ctx.R1;
				uint num12 = r0_7 + r1_6;
				ctx.C = num12 < r0_7;
				ctx.V = (int)((r0_7 ^ num12) & (r1_6 ^ num12)) < 0;
				ctx.R0 = num12;
				uint num13 = 3U;
				ctx.N = (int)num13 < 0;
				ctx.Z = num13 == 0U;
				ctx.R1 = num13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134434109U;
				sub_8035CC0(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034D3CU))
					return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				uint num14 = 1U;
				ctx.N = (int)num14 < 0;
				ctx.Z = num14 == 0U;
				ctx.R0 = num14;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134434115U;
				sub_801CB5C(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034D42U))
					return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				uint num15 = 95U;
				ctx.N = (int)num15 < 0;
				ctx.Z = num15 == 0U;
				ctx.R0 = num15;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134434121U;
                SetFriendRescueMenuState(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034D48U))
					return;
			}
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			// Releases the local slot first, then pops R4 and the return value, undoing all 12
			// bytes of the prologue.
			ctx.R13 = ctx.R13 + 4U;
			uint r13_2 = ctx.R13;
			uint num8_1 = r13_2;
			ctx.R4 = Read32(num8_1, 1191200512U);
			ctx.R13 = r13_2 + 4U;
			uint num9_2 = ctx.R13;
			uint num10_1 = num9_2;
			ctx.R0 = Read32(num10_1, 3007099708U);
			ctx.R13 = num9_2 + 4U;
			uint r0_8 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(r0_8, (r0_8 & 1U) != 0U);
			if ((r0_8 & ~1U) != r14_signed)
			{
				// Targets from 134433946 to 134434131 throw a JumpError; any other mismatching
				// address goes to IndirectJump.
				if ((r0_8 & ~1U) - 134433946U < 186U)
					throw Recomp.JumpError(nameof(sub_8034C98), 134434126U, r0_8);
				Recomp.IndirectJump(ctx, r0_8);
				return;
			}
		}

        /// <summary>
        /// Calls sub_80144A4 with a pointer to a fresh stack slot. Only when it returns 0 in R0
        /// does it set menu state 101 and call PrepareSavePakWrite with R0 = 0.
        /// </summary>
        public static void sub_8034D54(LibRecomp.RecompContext ctx)
        {
			uint r14_signed = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
			if (Cycles >= NextEvent)
				Recomp.HandleEvents(ctx);
			uint r13_1 = ctx.R13;
			// Only R14 is pushed; R4 is not touched in this method.
			Write32(r13_1 - 4U, ctx.R14);
			ctx.R13 = r13_1 - 4U;
			ctx.R13 -= 4U;
			// R0 carries the address of the reserved word to sub_80144A4.
			ctx.R0 = ctx.R13;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134434143U;
            sub_80144A4(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034D5EU))
				return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			uint r0 = ctx.R0;
			uint num1 = 0U;
			uint num2 = r0 - num1;
			ctx.N = (int)num2 < 0;
			ctx.Z = num2 == 0U;
			ctx.C = r0 >= num1;
			ctx.V = (int)((r0 ^ num1) & (r0 ^ num2)) < 0;
			// Any nonzero result goes straight to the epilogue.
			if (!ctx.Z)
			{
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				uint num3 = 101U;
				ctx.N = (int)num3 < 0;
				ctx.Z = num3 == 0U;
				ctx.R0 = num3;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134434153U;
                SetFriendRescueMenuState(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034D68U))
					return;
				Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				uint num4 = 0U;
				ctx.N = (int)num4 < 0;
				ctx.Z = num4 == 0U;
				ctx.R0 = num4;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134434159U;
				Funcs.PrepareSavePakWrite(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034D6EU))
					return;
			}
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
			// Releases the slot without reading it, then pops the return value into R0.
			ctx.R13 = ctx.R13 + 4U;
			uint r13_2 = ctx.R13;
			uint num5 = r13_2;
			ctx.R0 = Read32(num5, 3039868208U);
			ctx.R13 = r13_2 + 4U;
			uint r0_1 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(r0_1, (r0_1 & 1U) != 0U);
			if ((r0_1 & ~1U) != r14_signed)
			{
				// Targets from 134434134 to 134434163 throw a JumpError; any other mismatching
				// address goes to IndirectJump, which is the last statement, so no explicit return
				// is needed.
				if ((r0_1 & ~1U) - 134434134U < 30U)
					throw Recomp.JumpError(nameof(sub_8034D54), 134434162U, r0_1);
				Recomp.IndirectJump(ctx, r0_1);
			}
		}

        #endregion
    }
}
