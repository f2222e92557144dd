/*
 * Runs one menu-setup step on the emulated CPU state in ctx. It saves R14 on the emulated stack,
 * reads a pointer from a fixed address, and compares the words at offsets 0 and 4 of the structure
 * it points to. When they differ, a value of 1 to 46 in the offset-4 word selects an entry from a
 * table of code addresses, and the switch maps that address to one or more Funcs calls. The
 * offset-4 word is then copied into offset 0. Every step adds its cost to Scheduler.Cycles, and
 * the method ends by popping the saved word and either returning or handing it to
 * Recomp.IndirectJump.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using System;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		public static void SetUpMenu(RecompContext ctx) {
			// Entry return address with the low bit cleared, compared at the end against the
			// popped word to choose between a plain return and an indirect jump.
			uint __ret = ctx.R14 & ~1u;
			Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 1, 4, 0);
			// This method checks NextEvent only here at entry.
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			// Push R14 by storing it at R13-4 and moving R13 down; the pop at the end reads R13
			// and adds 4.
			uint t0 = ctx.R13;
			Memory.Write32(t0 - 4, ctx.R14);
			ctx.R13 = t0 - 4;
			ctx.R0 = 33796936u;
			// R0 becomes the pointer stored at the fixed address; R1 then gets the word at offset
			// 0 and R0 the word at offset 4.
			ctx.R0 = Loads.Word(ctx.R0, 1749051456u);
			ctx.R1 = Loads.Word(ctx.R0, 1115767425u);
			ctx.R0 = Loads.Word(ctx.R0 + 4, 3506491648u);
			{ uint t1 = ctx.R1; uint t2 = ctx.R0; uint t3 = t1 - t2; ctx.N = (int)(t3) < 0; ctx.Z = t3 == 0; ctx.C = t1 >= t2; ctx.V = unchecked((int)((t1 ^ t2) & (t1 ^ t3))) < 0; }
			// Z is set only when the two words are equal, so equal words skip both the dispatch
			// and the copy below and go straight to the pop.
			if (!ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				// Subtracting 1 before the unsigned compare with 45 turns the range check into one
				// test, because a value of 0 wraps to 0xFFFFFFFF, which is above 45.
				ctx.R0 = ctx.R0 - 1;
				{ uint t1 = ctx.R0; uint t2 = 45; uint t3 = t1 - t2; ctx.N = (int)(t3) < 0; ctx.Z = t3 == 0; ctx.C = t1 >= t2; ctx.V = unchecked((int)((t1 ^ t2) & (t1 ^ t3))) < 0; }
				// !C || Z means unsigned lower-or-same, so only original values 1 to 46 reach the
				// table; for example, 3 becomes 2, passes, and reads the entry at the table base
				// plus 8.
				if (!ctx.C || ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
					ctx.R0 = ctx.R0 << 2;
					// Base of the word table of code addresses indexed by R0.
					ctx.R1 = 134436888u;
					{ uint t1 = ctx.R0; uint t2 = ctx.R1; uint t3 = t1 + t2; ctx.N = (int)(t3) < 0; ctx.Z = t3 == 0; ctx.C = t3 < t1; ctx.V = unchecked((int)((t1 ^ t3) & (t2 ^ t3))) < 0; ctx.R0 = t3; }
					ctx.R0 = Loads.Word(ctx.R0, 0u);
					uint target = ctx.R0;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					// The low bit of the loaded address is masked off, so both forms of an address
					// select the same case; an address that is not listed throws a SwitchError.
					switch (target & ~1u) {
						case 134437072u: {
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							// Each call sets R14 to the address just past the call with the low
							// bit set, and on unwinding passes that address without the bit to
							// TryResumeAt; when it returns false, the method returns at once,
							// skipping the remaining steps and the stack pop.
							ctx.R14 = 134437077u;
							Funcs.SetWindowBGColor(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134437076u)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							// R0 is cleared as the argument for sub_8099690, and N and Z are
							// updated as a flag-setting move would update them, while C and V keep
							// their values.
							uint t1 = 0u;
							ctx.N = unchecked((int)(t1)) < 0;
							ctx.Z = t1 == 0u;
							ctx.R0 = t1;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134437083u;
							Funcs.sub_8099690(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134437082u)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134437087u;
							Funcs.DrawMainMenu(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134437086u)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						}
						case 134437088u:
							Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
							// This case, and the others built the same way, reload R0 with the
							// offset-4 word through the fixed pointer, so the callee receives the
							// current value in R0.
							ctx.R0 = 33796936u;
							ctx.R0 = Loads.Word(ctx.R0, 4026789891u);
							ctx.R0 = Loads.Word(ctx.R0 + 4u, 4239785141u);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134437099u;
							Funcs.CreateLoadScreen(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134437098u)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						case 134437104u:
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134437109u;
							Funcs.CreateTradeItemsMenu(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134437108u)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						case 134437110u:
							Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
							ctx.R0 = 33796936u;
							ctx.R0 = Loads.Word(ctx.R0, 4026593280u);
							ctx.R0 = Loads.Word(ctx.R0 + 4u, 4200266330u);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134437121u;
							// Two calls run in sequence: sub_8035DB4 receives the offset-4 word in
							// R0, and sub_8036FDC then runs with whatever registers the first call
							// leaves.
							Funcs.sub_8035DB4(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134437120u)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134437125u;
							Funcs.sub_8036FDC(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134437124u)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						case 134437132u:
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134437137u;
							Funcs.CreateFriendRescueMenu(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134437136u)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						case 134437138u:
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134437143u;
							Funcs.CreateWonderMailMenu(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134437142u)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						case 134437144u:
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134437149u;
							Funcs.CreateDualSlotMenu(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134437148u)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						case 134437150u:
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134437155u;
							Funcs.CreateWirelessCommsMenu(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134437154u)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						case 134437156u:
							Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
							ctx.R0 = 33796936u;
							ctx.R0 = Loads.Word(ctx.R0, 4026724354u);
							ctx.R0 = Loads.Word(ctx.R0 + 4u, 4293525481u);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134437167u;
							Funcs.CreateRescuePasswordMenu(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134437166u)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						case 134437172u:
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134437177u;
							Funcs.CreateAdventureLogMenu(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134437176u)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						case 134437178u:
							Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
							ctx.R0 = 33796936u;
							ctx.R0 = Loads.Word(ctx.R0, 4026724354u);
							ctx.R0 = Loads.Word(ctx.R0 + 4u, 4259642852u);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134437189u;
							Funcs.CreateSaveMenu(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134437188u)) {
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						case 134437196u:
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134437201u;
							Funcs.CreateDebugMenu(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134437200u)) {
								return;
							}
							// Unlike the other cases, this one adds no trailing cycle charge.
							break;
						// This address is the resume point just after the CreateDebugMenu call, so
						// a table entry that points here does nothing.
						case 134437200u:
							break;
						default:
							throw Recomp.SwitchError("SetUpMenu", 0x0803580Cu, target);
					}
				} else {
					// Out-of-range values pay only the skipped-branch cost and still reach the
					// copy below.
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 0, 3, 1);
				ctx.R0 = 33796936u;
				// R1 is the structure pointer; storing its offset-4 word into offset 0 makes the
				// two words equal, so the next run takes the equal path if neither word changes in
				// between.
				ctx.R1 = Loads.Word(ctx.R0, 1611161608u);
				ctx.R0 = Loads.Word(ctx.R1 + 4u, 3154230273u);
				Memory.Write32(ctx.R1, ctx.R0);
			} else {
				// Equal words pay only the untaken-branch cycles.
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			uint t4 = ctx.R13;
			uint t5 = t4;
			// Pop the word saved at entry into R0 and restore R13.
			ctx.R0 = Memory.Read32(t5, 3007886152u);
			ctx.R13 = t4 + 4;
			uint t6 = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(t6, (t6 & 1) != 0);
			// A popped address equal to the entry return address is a normal return from this
			// method.
			if ((t6 & ~1u) != __ret) {
				// An address within the 370 bytes starting at 134436846 throws a JumpError;
				// addresses below the start wrap to large values under unsigned subtraction and
				// fail the test, so they go to Recomp.IndirectJump like any other address.
				if ((t6 & ~1u) - 134436846u < 370u) {
					throw Recomp.JumpError("SetUpMenu", 0x0803595Au, t6);
				}
				Recomp.IndirectJump(ctx, t6);
			}
		}
	}
}
