/*
 * Runs the steps of a small summary menu on an emulated CPU state. Each method reads and writes
 * registers in the RecompContext and accesses memory through Memory and Loads. Each also adds to
 * Scheduler.Cycles for what it executes and checks for pending events on entry. Calls pass
 * arguments in R0–R3, plus the stack for a fifth, and set R14 to an odd return address first.
 * Input polls keys and either returns a fixed code or, after a left/right cursor move, redraws
 * through SetupAndShowWindows, which runs ResetAndShowWindows and then ShowSummaryWindow.
 * InitSummaryMenu fills the small table ShowSummaryWindow indexes, and Destroy tears the menu down
 * and zeroes the pointer slot at the same fixed address the other methods read.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		/// <summary>
		/// Returns its result in R0. A key code of 1 plays sound 0 and returns 3, and a code of 2
		/// plays sound 1 and returns 2. Any other code runs the left/right cursor update, which
		/// returns 0 when there was no move, or redraws the windows and returns 1.
		/// </summary>
		public static void RecruitedMonSummaryMenu_Input( RecompContext ctx ) {
			// The caller's return address with bit 0 cleared; at exit it decides whether a plain
			// C# return is enough.
			uint _branch_address = ctx.R14 & ~(uint)(1u);
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
			// Pending scheduler events are serviced before any of the method's own work.
			if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents( ctx ); }
			// Pushes R4 and R14 as one 8-byte frame; R13 only moves after both writes, matching a
			// single multi-register push.
			uint frame = ctx.R13 - 8u;
			Memory.Write32(frame, ctx.R4);
			Memory.Write32(frame + 4u, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving( frame, 2 );
			ctx.R13 = frame;
			ctx.R4 = 33796780u;
			// The menu pointer is passed as GetKeyPress's argument; R4 keeps the slot address so
			// it can be reloaded after calls clobber R0.
			ctx.R0 = Loads.Word(ctx.R4, 4208589529u);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// The odd value marks the return point after the call; TryResumeAt below uses the same
			// address with bit 0 cleared.
			ctx.R14 = 0x80244efu;
			Funcs.GetKeyPress( ctx );
			// If the callee left unwinding active and this resume point is not accepted, the
			// method returns at once without popping its frame.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt( 0x80244eeu )) { return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			uint input = ctx.R0;
			uint diff = input - 1u;
			ctx.Z = diff == 0u;
			ctx.C = input >= 1u;
			// Signed overflow of the subtraction: for input 0x80000000, diff is 0x7FFFFFFF,
			// (input^1)&(input^diff) has the top bit set, so V is true.
			ctx.V = (int)((input ^ 1u) & (input ^ diff)) < 0;
			// Equal to 1 falls past the else block to the code at the end, which plays sound 0 and
			// returns 3.
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				input = ctx.R0;
				diff = input - 2u;
				ctx.N = (int)diff < 0;
				ctx.Z = diff == 0u;
				ctx.C = input >= 2u;
				ctx.V = (int)((input ^ 2u) & (input ^ diff)) < 0;
				// Any code other than 1 or 2 goes to cursor handling.
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto branch_cursor;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.N = false;
				ctx.Z = false;
				// Sound argument 1; after the call R0 is overwritten with the return code 2.
				ctx.R0 = 1u;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x80244fdu;
				Funcs.PlayMenuSoundEffect( ctx );
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt( 0x80244fcu )) { return; }
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				ctx.N = false;
				ctx.Z = false;
				ctx.R0 = 2u;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto break_0;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.N = false;
			ctx.Z = true;
			// Sound argument 0; the return code 3 is set after the call.
			ctx.R0 = 0u;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x802450bu;
			Funcs.PlayMenuSoundEffect( ctx );
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt( 0x802450au )) { return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			ctx.N = false;
			ctx.Z = false;
			ctx.R0 = 3u;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto break_0;
			branch_cursor:
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
			// Reloads the menu pointer as the cursor update's argument, since GetKeyPress replaced
			// R0.
			ctx.R0 = Loads.Word(ctx.R4, 4195547666u);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8024515u;
			Funcs.MenuCursorUpdateOnlyLeftRight( ctx );
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt( 0x8024514u )) { return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// Only the low byte of the result is tested: 0x100 shifts to 0 and counts as no move,
			// while 0x01 becomes 0x01000000 and counts as a move.
			ctx.R0 = ctx.R0 << 24;
			uint moved = ctx.R0;
			ctx.N = (int)moved < 0;
			ctx.Z = moved == 0u;
			ctx.C = true;
			ctx.V = false;
			if (!ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				ctx.N = false;
				ctx.Z = true;
				// No move returns 0 without redrawing.
				ctx.R0 = 0u;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto break_0;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8024523u;
			// The cursor moved, so the windows are rebuilt before returning 1.
			Funcs.RecruitedMonSummaryMenu_SetupAndShowWindows( ctx );
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt( 0x8024522u )) { return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			ctx.N = false;
			ctx.Z = false;
			ctx.R0 = 1u;
			// Shared exit: every path arrives here with its return code already in R0.
			break_0:
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			// Pops R4 and then the return address into R1 so R0 keeps the return code.
			ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
			ctx.R13 += 4u;
			ctx.R1 = Memory.Read32(ctx.R13, 0u);
			ctx.R13 += 4u;
			var returnAddress = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles( returnAddress, (returnAddress & 1) != 0 );
			// A match means the C# caller is the real destination. Otherwise a target inside this
			// method's own address range throws, and any other target is handed to IndirectJump.
			if ((returnAddress & ~(uint)(1u)) != _branch_address) {
				if ((returnAddress & ~(uint)(1u)) >= 0x80244e6u && (returnAddress & ~(uint)(1u)) <= 0x8024529u) {
					throw Recomp.JumpError( "RecruitedMonSummaryMenu_Input", 0x8024528u, returnAddress );
				}
				Recomp.IndirectJump(ctx, returnAddress);
			}
		}

		/// <summary>
		/// Saves only R14, runs ResetAndShowWindows and then ShowSummaryWindow, and pops the return
		/// address into R0, so it leaves no return value.
		/// </summary>
		public static void RecruitedMonSummaryMenu_SetupAndShowWindows( RecompContext ctx ) {
			uint _branch_address = ctx.R14 & ~(uint)(1u);
			Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents( ctx ); }
			// Only the link register is saved because the method keeps nothing of its own across
			// the two calls.
			Memory.Write32(ctx.R13 - 4u, ctx.R14);
			ctx.R13 -= 4u;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8024533u;
			Funcs.RecruitedMonSummaryMenu_ResetAndShowWindows( ctx );
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt( 0x8024532u )) { return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8024537u;
			Funcs.RecruitedMonSummaryMenu_ShowSummaryWindow( ctx );
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt( 0x8024536u )) { return; }
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			ctx.R0 = Memory.Read32(ctx.R13, 0u);
			ctx.R13 += 4u;
			var returnAddress = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles( returnAddress, (returnAddress & 1) != 0 );
			if ((returnAddress & ~(uint)(1u)) != _branch_address) {
				if ((returnAddress & ~(uint)(1u)) >= 0x802452eu && (returnAddress & ~(uint)(1u)) <= 0x8024539u) {
					throw Recomp.JumpError( "RecruitedMonSummaryMenu_SetupAndShowWindows", 0x8024538u, returnAddress );
				}
				Recomp.IndirectJump(ctx, returnAddress);
			}
		}

		/// <summary>
		/// Does nothing when the menu pointer is zero. Otherwise it restores 24 bytes of window
		/// data, resets input and shows windows, frees the menu and zeroes the pointer slot, so a
		/// second call does nothing.
		/// </summary>
		public static void RecruitedMonSummaryMenu_Destroy( RecompContext ctx ) {
			uint _branch_address = ctx.R14 & ~(uint)(1u);
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents( ctx ); }
			uint frame = ctx.R13 - 12u;
			Memory.Write32(frame, ctx.R4);
			Memory.Write32(frame + 4u, ctx.R5);
			// R5 is saved because the copy below uses it as a third scratch register.
			Memory.Write32(frame + 8u, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving( frame, 3 );
			ctx.R13 = frame;
			ctx.R4 = 33796780u;
			ctx.R2 = Loads.Word(ctx.R4, 3491352601u);
			uint menu = ctx.R2;
			ctx.N = (int)menu < 0;
			ctx.Z = menu == 0u;
			ctx.C = true;
			ctx.V = false;
			// A null menu goes straight to the exit with nothing freed or written.
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 1, 3, 4, 2);
				ctx.R0 = ctx.R2;
				ctx.R0 = ctx.R0 + 224u;
				// The word at menu+224 acts as an index into 24-byte records that start at
				// menu+232.
				ctx.R0 = Loads.Word(ctx.R0, 403249161u);
				// Computes index*24 as ((index<<1)+index)<<3: index 2 gives 4, 6, then 48, so the
				// target is menu+48+232 = menu+280.
				ctx.R1 = ctx.R0 << 1;
				ctx.R1 = ctx.R1 + ctx.R0;
				ctx.R1 = ctx.R1 << 3;
				ctx.R1 = ctx.R2 + ctx.R1;
				uint baseAddress = ctx.R1;
				uint sum = baseAddress + 232u;
				ctx.N = (int)sum < 0;
				ctx.Z = sum == 0u;
				ctx.C = sum < baseAddress;
				ctx.V = (int)((baseAddress ^ sum) & (232u ^ sum)) < 0;
				ctx.R1 = sum;
				// Copies 24 bytes from this fixed address to the record in two 12-byte bursts
				// through R2, R3 and R5, advancing source and target by 12 each time.
				ctx.R0 = 135121328u;
				uint source = ctx.R0;
				ctx.R2 = Memory.Read32(source, 3358378028u);
				ctx.R3 = Memory.Read32(source + 4u, 3358378028u);
				ctx.R5 = Memory.Read32(source + 8u, 3358378028u);
				// Each burst credits back what CPUTiming.SequentialSaving returns for three
				// consecutive words.
				Scheduler.Cycles -= CPUTiming.SequentialSaving( source, 3 );
				ctx.R0 = source + 12u;
				uint target = ctx.R1;
				Memory.Write32(target, ctx.R2);
				Memory.Write32(target + 4u, ctx.R3);
				Memory.Write32(target + 8u, ctx.R5);
				Scheduler.Cycles -= CPUTiming.SequentialSaving( target, 3 );
				ctx.R1 = target + 12u;
				source = ctx.R0;
				ctx.R2 = Memory.Read32(source, 4158715872u);
				ctx.R3 = Memory.Read32(source + 4u, 4158715872u);
				ctx.R5 = Memory.Read32(source + 8u, 4158715872u);
				Scheduler.Cycles -= CPUTiming.SequentialSaving( source, 3 );
				ctx.R0 = source + 12u;
				target = ctx.R1;
				Memory.Write32(target, ctx.R2);
				Memory.Write32(target + 4u, ctx.R3);
				Memory.Write32(target + 8u, ctx.R5);
				Scheduler.Cycles -= CPUTiming.SequentialSaving( target, 3 );
				ctx.R1 = target + 12u;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8024565u;
				Funcs.ResetUnusedInputStruct( ctx );
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt( 0x8024564u )) { return; }
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
				// Reloads the menu pointer because the called routine may clobber R0–R3;
				// ShowWindows then gets menu+232 with 1 and 1.
				ctx.R0 = Loads.Word(ctx.R4, 553722113u);
				uint windows = ctx.R0;
				uint windowsEnd = windows + 232u;
				ctx.C = windowsEnd < windows;
				ctx.V = (int)((windows ^ windowsEnd) & (232u ^ windowsEnd)) < 0;
				ctx.R0 = windowsEnd;
				ctx.R1 = 1u;
				ctx.N = false;
				ctx.Z = false;
				ctx.R2 = 1u;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8024571u;
				Funcs.ShowWindows( ctx );
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt( 0x8024570u )) { return; }
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
				// The menu block itself is freed only after ShowWindows has read from it.
				ctx.R0 = Loads.Word(ctx.R4, 4282122043u);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8024577u;
				Funcs.MemoryFree( ctx );
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt( 0x8024576u )) { return; }
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.N = false;
				ctx.Z = true;
				ctx.R0 = 0u;
				// Zeroes the pointer slot so later calls see null and skip the teardown.
				Memory.Write32(ctx.R4, ctx.R0);
			}
			// Pops R4 and R5, then the return address into R0, and leaves through the same
			// return-address check as the other methods.
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
			ctx.R5 = Memory.Read32(ctx.R13 + 4u, 1191200512u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving( ctx.R13, 2 );
			ctx.R13 += 8u;
			ctx.R0 = Memory.Read32(ctx.R13, 2997662380u);
			ctx.R13 += 4u;
			var returnAddress = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles( returnAddress, (returnAddress & 1) != 0 );
			if ((returnAddress & ~(uint)(1u)) != _branch_address) {
				if ((returnAddress & ~(uint)(1u)) >= 0x802453eu && (returnAddress & ~(uint)(1u)) <= 0x8024587u) {
					throw Recomp.JumpError( "RecruitedMonSummaryMenu_Destroy", 0x802457eu, returnAddress );
				}
				Recomp.IndirectJump(ctx, returnAddress);
			}
		}

		/// <summary>
		/// Copies two halfword fields into byte fields of the menu, clears a third byte, then
		/// resets input and shows windows from menu+232, as Destroy does before freeing.
		/// </summary>
		public static void RecruitedMonSummaryMenu_ResetAndShowWindows( RecompContext ctx ) {
			uint _branch_address = ctx.R14 & ~(uint)(1u);
			Scheduler.Cycles += 8 + CPUTiming.ROMFetch(6, 7, 5, 8, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents( ctx ); }
			uint frame = ctx.R13 - 8u;
			Memory.Write32(frame, ctx.R4);
			Memory.Write32(frame + 4u, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving( frame, 2 );
			ctx.R13 = frame;
			ctx.R4 = 33796780u;
			ctx.R0 = Loads.Word(ctx.R4, 581182116u);
			// The halfword at +32 is stored as one byte at 164<<1 = 328, keeping only its low
			// byte: 0x0105 becomes 0x05.
			ctx.R1 = Loads.Halfword(ctx.R0 + 32u, 5374034u);
			ctx.R2 = 164u;
			ctx.R2 = ctx.R2 << 1;
			ctx.R0 = ctx.R0 + ctx.R2;
			ctx.R2 = 0u;
			Memory.Write8(ctx.R0, (byte)ctx.R1);
			ctx.R0 = Loads.Word(ctx.R4, 1258965770u);
			// The halfword at +30 goes into the byte at +329, also truncated to 8 bits.
			ctx.R1 = Loads.Halfword(ctx.R0 + 30u, 415242432u);
			ctx.R3 = 329u;
			ctx.R0 = ctx.R0 + ctx.R3;
			Memory.Write8(ctx.R0, (byte)ctx.R1);
			ctx.R0 = Loads.Word(ctx.R4, 406853696u);
			ctx.R1 = 331u;
			uint left = ctx.R0;
			uint right = ctx.R1;
			uint sum = left + right;
			ctx.N = (int)sum < 0;
			ctx.Z = sum == 0u;
			ctx.C = sum < left;
			ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
			ctx.R0 = sum;
			// Stores the zero that R2 has held since the first copy into the byte at +331; the
			// flags set by the add are not read afterwards.
			Memory.Write8(ctx.R0, (byte)ctx.R2);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80245b1u;
			Funcs.ResetUnusedInputStruct( ctx );
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt( 0x80245b0u )) { return; }
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
			// Reloads the menu pointer after ResetUnusedInputStruct and passes menu+232 with 1 and
			// 1 to ShowWindows.
			ctx.R0 = Loads.Word(ctx.R4, 553722113u);
			uint windows = ctx.R0;
			uint windowsEnd = windows + 232u;
			ctx.C = windowsEnd < windows;
			ctx.V = (int)((windows ^ windowsEnd) & (232u ^ windowsEnd)) < 0;
			ctx.R0 = windowsEnd;
			ctx.R1 = 1u;
			ctx.N = false;
			ctx.Z = false;
			ctx.R2 = 1u;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80245bdu;
			Funcs.ShowWindows( ctx );
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt( 0x80245bcu )) { return; }
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			// Pops R4, then the return address into R0.
			ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
			ctx.R13 += 4u;
			ctx.R0 = Memory.Read32(ctx.R13, 0u);
			ctx.R13 += 4u;
			var returnAddress = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles( returnAddress, (returnAddress & 1) != 0 );
			if ((returnAddress & ~(uint)(1u)) != _branch_address) {
				if ((returnAddress & ~(uint)(1u)) >= 0x802458au && (returnAddress & ~(uint)(1u)) <= 0x80245cfu) {
					throw Recomp.JumpError( "RecruitedMonSummaryMenu_ResetAndShowWindows", 0x80245c0u, returnAddress );
				}
				Recomp.IndirectJump(ctx, returnAddress);
			}
		}

		/// <summary>
		/// Calls ShowPokemonSummaryWindow with five arguments taken from the menu: a table value
		/// picked by the signed index at +30, that index, menu+76, menu+176, and on the stack the
		/// word at menu+224.
		/// </summary>
		public static void RecruitedMonSummaryMenu_ShowSummaryWindow( RecompContext ctx ) {
			uint _branch_address = ctx.R14 & ~(uint)(1u);
			Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 2, 6, 2, 4);
			if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents( ctx ); }
			uint frame = ctx.R13 - 8u;
			Memory.Write32(frame, ctx.R4);
			Memory.Write32(frame + 4u, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving( frame, 2 );
			ctx.R13 = frame;
			// Reserves one word on the stack for the fifth argument.
			ctx.R13 -= 4u;
			ctx.R0 = 33796780u;
			ctx.R4 = Loads.Word(ctx.R0, 1579245089u);
			ctx.R0 = 30u;
			// The index is read signed, so a negative value reaches memory below the table.
			ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 471866400u);
			// Reads the word at menu+52+index*4: index 1 gives menu+56, which InitSummaryMenu sets
			// to 3, while index -1 would read menu+48.
			ctx.R2 = ctx.R1 << 2;
			ctx.R0 = ctx.R4;
			ctx.R0 = ctx.R0 + 52u;
			ctx.R0 = ctx.R0 + ctx.R2;
			ctx.R0 = Loads.Word(ctx.R0, 843854412u);
			ctx.R2 = ctx.R4;
			ctx.R2 = ctx.R2 + 76u;
			ctx.R3 = ctx.R4;
			ctx.R3 = ctx.R3 + 176u;
			uint menu = ctx.R4;
			uint field = menu + 224u;
			ctx.N = (int)field < 0;
			ctx.Z = field == 0u;
			ctx.C = field < menu;
			ctx.V = (int)((menu ^ field) & (224u ^ field)) < 0;
			ctx.R4 = field;
			ctx.R4 = Loads.Word(ctx.R4, 4033605739u);
			// Stores the fifth argument at the top of the stack, where the callee expects it.
			Memory.Write32(ctx.R13, ctx.R4);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x80245f9u;
			Funcs.ShowPokemonSummaryWindow( ctx );
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt( 0x80245f8u )) { return; }
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			// Drops the argument slot before popping R4 and the return address.
			ctx.R13 += 4u;
			ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
			ctx.R13 += 4u;
			ctx.R0 = Memory.Read32(ctx.R13, 2997662380u);
			ctx.R13 += 4u;
			var returnAddress = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles( returnAddress, (returnAddress & 1) != 0 );
			if ((returnAddress & ~(uint)(1u)) != _branch_address) {
				if ((returnAddress & ~(uint)(1u)) >= 0x80245d2u && (returnAddress & ~(uint)(1u)) <= 0x8024603u) {
					throw Recomp.JumpError( "RecruitedMonSummaryMenu_ShowSummaryWindow", 0x80245feu, returnAddress );
				}
				Recomp.IndirectJump(ctx, returnAddress);
			}
		}

		/// <summary>
		/// Fills the three-entry table at menu+52 and creates the menu on its window. It then finds
		/// a record by the signed index at +72 and passes it, with menu+76 and an 8-bit result from
		/// CheckQuest(7), to SetMonSummaryInfo.
		/// </summary>
		public static void RecruitedMonSummaryMenu_InitSummaryMenu( RecompContext ctx ) {
			uint _branch_address = ctx.R14 & ~(uint)(1u);
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 5, 5, 2, 1);
			if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents( ctx ); }
			uint frame = ctx.R13 - 12u;
			Memory.Write32(frame, ctx.R4);
			Memory.Write32(frame + 4u, ctx.R5);
			Memory.Write32(frame + 8u, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving( frame, 3 );
			ctx.R13 = frame;
			ctx.R4 = 33796780u;
			ctx.R0 = Loads.Word(ctx.R4, 1665229633u);
			ctx.R1 = 2u;
			// Table entries 0, 1 and 2 become 2, 3 and 5, and ShowSummaryWindow later picks one by
			// its index.
			Memory.Write32(ctx.R0 + 52u, ctx.R1);
			ctx.R1 = 3u;
			Memory.Write32(ctx.R0 + 56u, ctx.R1);
			ctx.R1 = 5u;
			Memory.Write32(ctx.R0 + 60u, ctx.R1);
			ctx.R1 = ctx.R0;
			uint menu = ctx.R1;
			uint field = menu + 224u;
			ctx.C = field < menu;
			ctx.V = (int)((menu ^ field) & (224u ^ field)) < 0;
			ctx.R1 = field;
			// CreateMenuOnWindow takes the menu, 3, 1 and the word at menu+224.
			ctx.R3 = Loads.Word(ctx.R1, 570499585u);
			ctx.R1 = 3u;
			ctx.N = false;
			ctx.Z = false;
			ctx.R2 = 1u;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8024625u;
			Funcs.CreateMenuOnWindow( ctx );
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt( 0x8024624u )) { return; }
			Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 1, 4, 1, 4);
			// Reloads the menu pointer because the call replaced R0.
			ctx.R0 = Loads.Word(ctx.R4, 894186828u);
			ctx.R5 = ctx.R0;
			ctx.R5 = ctx.R5 + 76u;
			ctx.R2 = 33797212u;
			ctx.R0 = ctx.R0 + 72u;
			ctx.R3 = 0u;
			// The signed index at +72 is scaled by 88 and added to the word loaded from 33797212:
			// index 3 lands 264 bytes in, and index -1 wraps to 88 bytes before the base.
			ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 1128809288u);
			ctx.R0 = 88u;
			Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
			ctx.R0 = ctx.R1 * ctx.R0;
			ctx.R4 = Loads.Word(ctx.R2, 537337863u);
			uint table = ctx.R4;
			uint offset = ctx.R0;
			uint entry = table + offset;
			ctx.C = entry < table;
			ctx.V = (int)((table ^ entry) & (offset ^ entry)) < 0;
			ctx.R4 = entry;
			ctx.N = false;
			ctx.Z = false;
			// R4 and R5 carry the record and menu+76 across CheckQuest, which is why both were
			// saved on entry.
			ctx.R0 = 7u;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x8024641u;
			Funcs.CheckQuest( ctx );
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt( 0x8024640u )) { return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
			ctx.R2 = ctx.R0;
			// Keeps only the low 8 bits of CheckQuest's result: 0x1FF becomes 0xFF.
			ctx.R2 = ctx.R2 << 24;
			ctx.R2 = ctx.R2 >> 24;
			ctx.R0 = ctx.R5;
			uint mon = ctx.R4;
			ctx.N = (int)mon < 0;
			ctx.Z = mon == 0u;
			ctx.C = false;
			ctx.V = false;
			ctx.R1 = mon;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x802464fu;
			// Called with R0 = menu+76, R1 = record and R2 = the 8-bit quest result.
			Funcs.SetMonSummaryInfo( ctx );
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt( 0x802464eu )) { return; }
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
			ctx.R5 = Memory.Read32(ctx.R13 + 4u, 1191200512u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving( ctx.R13, 2 );
			ctx.R13 += 8u;
			ctx.R0 = Memory.Read32(ctx.R13, 2997662380u);
			ctx.R13 += 4u;
			var returnAddress = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles( returnAddress, (returnAddress & 1) != 0 );
			if ((returnAddress & ~(uint)(1u)) != _branch_address) {
				if ((returnAddress & ~(uint)(1u)) >= 0x8024606u && (returnAddress & ~(uint)(1u)) <= 0x802465bu) {
					throw Recomp.JumpError( "RecruitedMonSummaryMenu_InitSummaryMenu", 0x8024652u, returnAddress );
				}
				Recomp.IndirectJump(ctx, returnAddress);
			}
		}
	}
}
