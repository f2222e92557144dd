/*
 * Handles an A press on a key grid by looking up the word the cursor selects in a table at
 * 0x80DB100 and acting on it: it toggles a flag byte, runs the B-press handler, checks and copies
 * the entered name, or writes a letter into a buffer. HandleAPress sets up the emulated call frame
 * and registers. HandleAPressKey sends control to one helper by comparing that word with 0x106,
 * 0x105 and 0x107. Each helper returns an APressResult that tells HandleAPress how to set R0
 * before it returns. All helpers reach the shared state block through the pointer stored at
 * 0x203B1FC. Every nested call sets R14 and gives up with Unwound if unwinding cannot resume at
 * its return point.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
	public static partial class Funcs
	{
		public static partial class Original
		{
			// How a key handler left the routine.
			private enum APressResult
			{
				/// <summary>
				/// The caller returns at once, without popping the frame or setting R0.
				/// </summary>
				Unwound,
				/// <summary>
				/// The caller sets R0 to 0 with Z set before popping.
				/// </summary>
				Handled,
				/// <summary>
				/// R0 already holds the result (2 or 3) and the caller leaves it alone.
				/// </summary>
				ResultSet
			}

			public static void HandleAPress(RecompContext ctx) {
				// The return address with the Thumb bit cleared, compared at the end to tell a
				// plain return from a jump elsewhere.
				uint returnAddress = ctx.R14 & 0xFFFFFFFE;
				Scheduler.Cycles += 6 + CPUTiming.ROMFetch(11, 3, 3, 4, 2);
				// Pending events run only when the accumulated cycles reach NextEvent; this is
				// checked here on entry and inside the shift loop in HandleAPressInsert.
				if (Scheduler.Cycles >= Scheduler.NextEvent)
					Recomp.HandleEvents(ctx);

				// push {r4, r5, r6, lr}
				uint stackTop = ctx.R13;
				uint frame = stackTop - 0x10;
				Memory.Write32(frame, ctx.R4);
				Memory.Write32(frame + 0x4, ctx.R5);
				Memory.Write32(frame + 0x8, ctx.R6);
				Memory.Write32(frame + 0xC, ctx.R14);
				// The four stores form one burst, so the saving for sequential access is taken
				// back off the cycle count.
				Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
				ctx.R13 = stackTop - 0x10;

				ctx.R3 = 0x80DB0F8;
				// R4 keeps the address 0x203B1FC rather than the pointer stored there, so helpers
				// reload the state pointer through it after calls that may change that memory.
				ctx.R4 = 0x203B1FC;
				ctx.R5 = Loads.Word(ctx.R4, 4259905u);

				// Look up the key under the cursor.
				ctx.R0 = Memory.Read8(ctx.R5 + 0x1A, 403249161u);
				// The offset is ((byte at +0x19) * 255 + (byte at +0x1A) * 3) * 4 from 0x80DB100;
				// for example bytes 1 and 2 give (255 + 6) * 4 = 1044.
				ctx.R1 = ctx.R0 << 1;
				ctx.R1 = ctx.R1 + ctx.R0;
				ctx.R2 = Memory.Read8(ctx.R5 + 0x19, 444603008u);
				ctx.R0 = ctx.R2 << 8;
				ctx.R0 = ctx.R0 - ctx.R2;
				ctx.R0 = ctx.R0 + ctx.R1;
				ctx.R0 = ctx.R0 << 2;
				ctx.R3 = ctx.R3 + 8;
				ctx.R0 = ctx.R0 + ctx.R3;
				// R6 keeps the selected word for the rest of the routine; every helper tests or
				// stores it.
				ctx.R6 = Loads.Word(ctx.R0, 4194368u);
				ctx.R0 = 0x83;
				// 0x83 << 1 gives 0x106, the first value HandleAPressKey compares against.
				ctx.R0 = ctx.R0 << 1;

				APressResult result = HandleAPressKey(ctx);
				// When unwinding, the stack pointer and registers belong to the unwinder, so the
				// pops below must not run.
				if (result == APressResult.Unwound)
					return;

				if (result == APressResult.Handled) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					ctx.N = false;
					ctx.Z = true;
					ctx.R0 = 0;
				}

				// pop {r4, r5, r6}
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
				uint savedFrame = ctx.R13;
				ctx.R4 = Memory.Read32(savedFrame, 1191724808u);
				ctx.R5 = Memory.Read32(savedFrame + 0x4, 1191724808u);
				ctx.R6 = Memory.Read32(savedFrame + 0x8, 1191724808u);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(savedFrame, 3);
				ctx.R13 = savedFrame + 0xC;

				// pop {r1}; bx r1
				uint stackPointer = ctx.R13;
				// Reads the LR value pushed on entry, which sits just above the three restored
				// registers.
				ctx.R1 = Memory.Read32(stackPointer, 0u);
				ctx.R13 = stackPointer + 0x4;
				uint target = ctx.R1;
				Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
				// A matching target ends as a normal C# return. Any other target is reached
				// through IndirectJump.
				if ((target & 0xFFFFFFFE) != returnAddress) {
					// The unsigned subtraction wraps for targets below 0x801560E, so only targets
					// from 0x801560E up to 0x8015745 raise the jump error.
					if ((target & 0xFFFFFFFE) - 0x801560E < 312)
						throw Recomp.JumpError("HandleAPress", 0x8015744, target);
					Recomp.IndirectJump(ctx, target);
				}
			}

			/// <summary>
			/// Sends R6 to one helper. A value equal to 0x106 goes to HandleAPressOnEnd, a signed
			/// value above it goes to HandleAPressOnSwitch, 0x105 goes to HandleAPressOnBack, and
			/// anything else goes to HandleAPressOnCharacter; for example 0x41 passes all three
			/// tests and becomes a character.
			/// </summary>
			private static APressResult HandleAPressKey(RecompContext ctx) {
				//compare.word r6, r0
				uint key = ctx.R6;
				uint endKey = ctx.R0;
				uint diff = key - endKey;
				ctx.N = (int)diff < 0;
				ctx.Z = diff == 0;
				ctx.C = key >= endKey;
				ctx.V = (int)((key ^ endKey) & (key ^ diff)) < 0;
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					return HandleAPressOnEnd(ctx);
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

				//compare.word r6, r0
				diff = key - endKey;
				ctx.N = (int)diff < 0;
				ctx.Z = diff == 0;
				ctx.V = (int)((key ^ endKey) & (key ^ diff)) < 0;
				// After the subtraction, N equal to V means signed key >= 0x106, and excluding Z
				// makes it strictly greater.
				if (!ctx.Z && ctx.N == ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					return HandleAPressOnSwitch(ctx);
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

				// R0 becomes 0x105 for the third comparison.
				ctx.R0 = ctx.R0 - 1;

				//compare.word r6, r0
				uint backKey = ctx.R0;
				diff = key - backKey;
				ctx.N = (int)diff < 0;
				ctx.Z = diff == 0;
				ctx.C = key >= backKey;
				ctx.V = (int)((key ^ backKey) & (key ^ diff)) < 0;
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					return HandleAPressOnBack(ctx);
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				return HandleAPressOnCharacter(ctx);
			}

			// Keys above the end key: only the page switch key is handled here.
			private static APressResult HandleAPressOnSwitch(RecompContext ctx) {
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);

				ctx.R0 = 0x107;
				ctx.Z = ctx.R6 - ctx.R0 == 0;
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					return HandleAPressOnCharacter(ctx);
				}
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);

				ctx.R1 = 0;
				// The byte at state+0x18 is toggled: zero becomes 1 and any nonzero value becomes
				// 0.
				ctx.R0 = Memory.Read8(ctx.R5 + 0x18, 3506491648u);

				//compare.word r0, 0
				ctx.Z = ctx.R0 == 0;
				ctx.C = true;
				ctx.V = false;
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					ctx.R1 = 1;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
				Memory.Write8(ctx.R5 + 0x18, (byte)ctx.R1);

				ctx.N = false;
				ctx.Z = false;
				// R0 is the argument to PlayMenuSoundEffect; this path uses 4, while the reject
				// path uses 2 and the other paths use 0.
				ctx.R0 = 4;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// R14 holds the resume address with bit 0 set, and TryResumeAt takes the same
				// address with that bit cleared.
				ctx.R14 = 0x8015661;
				Funcs.PlayMenuSoundEffect(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8015660))
					return APressResult.Unwound;

				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.N = false;
				ctx.Z = true;
				ctx.R0 = 0;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8015667;
				Funcs.UpdateInputWindow(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8015666))
					return APressResult.Unwound;

				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				return APressResult.Handled;
			}

			/// <summary>
			/// Runs the B-press handler. A zero low byte from it gives Handled, and any other value
			/// gives result 2.
			/// </summary>
			private static APressResult HandleAPressOnBack(RecompContext ctx) {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8015671;
				Funcs.HandleBPress(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8015670))
					return APressResult.Unwound;

				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				// Shifting left by 24 keeps only the low byte of the returned value for the zero
				// test.
				ctx.R0 = ctx.R0 << 24;

				//compare.word r0, 0
				ctx.Z = ctx.R0 == 0;
				ctx.C = true;
				ctx.V = false;
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					return APressResult.Handled;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

				ctx.N = false;
				ctx.Z = false;
				ctx.R0 = 2;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				return APressResult.ResultSet;
			}

			/// <summary>
			/// Rejects a zero length. When the flag byte at state+4 is nonzero, the length must
			/// also equal the byte at state+0x1B. A passing entry plays a sound, copies the name
			/// and gives result 3.
			/// </summary>
			private static APressResult HandleAPressOnEnd(RecompContext ctx) {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x801567F;
				Funcs.GetEnteredNameLength(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801567E))
					return APressResult.Unwound;

				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

				//compare.word r0, 0
				ctx.Z = ctx.R0 == 0;
				ctx.C = true;
				ctx.V = false;
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					return HandleAPressReject(ctx);
				}
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);

				ctx.R0 = Loads.Word(ctx.R4, 671098880u);
				ctx.R0 = Memory.Read8(ctx.R0 + 0x4, 3490041861u);

				//compare.word r0, 0
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0;
				ctx.C = true;
				ctx.V = false;
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x801568F;
					// R0 was overwritten by the flag byte, so the length is fetched again before
					// it is compared.
					Funcs.GetEnteredNameLength(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801568E))
						return APressResult.Unwound;

					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
					ctx.R1 = Loads.Word(ctx.R4, 1116226184u);
					ctx.R1 = Memory.Read8(ctx.R1 + 0x1B, 3508457758u);

					//compare.word r0, r1
					uint length = ctx.R0;
					uint required = ctx.R1;
					uint diff = length - required;
					ctx.Z = diff == 0;
					ctx.C = length >= required;
					ctx.V = (int)((length ^ required) & (length ^ diff)) < 0;
					// Only equality passes; a shorter or longer length is rejected.
					if (!ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						return HandleAPressReject(ctx);
					}
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

				ctx.N = false;
				ctx.Z = true;
				ctx.R0 = 0;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x801569D;
				Funcs.PlayMenuSoundEffect(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801569C))
					return APressResult.Unwound;

				// Copy the entered name to its destination.
				Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 1, 4, 2, 3);
				ctx.R0 = 0x203B1FC;
				ctx.R2 = Loads.Word(ctx.R0, 4784201u);
				ctx.R1 = 0x9A;
				// 0x9A << 1 gives 0x134, the offset of the word passed to MemoryCopy8 in R0.
				ctx.R1 = ctx.R1 << 1;
				ctx.R0 = ctx.R2 + ctx.R1;
				ctx.R0 = Loads.Word(ctx.R0, 838349304u);
				ctx.R1 = ctx.R2;
				uint state = ctx.R1;
				uint bufferAddress = state + 0xF8;
				ctx.N = (int)bufferAddress < 0;
				ctx.Z = bufferAddress == 0;
				ctx.C = bufferAddress < state;
				ctx.V = (int)((state ^ bufferAddress) & (0xF8 ^ bufferAddress)) < 0;
				ctx.R1 = bufferAddress;
				ctx.R1 = Loads.Word(ctx.R1, 4159567853u);
				ctx.R2 = Memory.Read8(ctx.R2 + 0x1B, 4231199794u);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x80156B5;
				// Arguments: R0 is the word at state+0x134, R1 is the word at state+0xF8, and R2
				// is the byte at state+0x1B.
				Funcs.MemoryCopy8(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80156B4))
					return APressResult.Unwound;

				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				ctx.N = false;
				ctx.Z = false;
				ctx.R0 = 3;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				return APressResult.ResultSet;
			}

			/// <summary>
			/// When the flag byte at state+4 is zero, the word is inserted as is. Otherwise its low
			/// byte is passed through sub_803D0F0, and a result of 0xFF rejects the press.
			/// </summary>
			private static APressResult HandleAPressOnCharacter(RecompContext ctx) {
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
				ctx.R0 = Loads.Word(ctx.R4, 671098880u);
				ctx.R0 = Memory.Read8(ctx.R0 + 0x4, 3490435083u);

				//compare.word r0, 0
				ctx.Z = ctx.R0 == 0;
				ctx.V = false;
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					return HandleAPressInsert(ctx);
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

				ctx.R0 = ctx.R6 << 24;
				uint character = ctx.R0 >> 24;
				ctx.N = false;
				ctx.Z = character == 0;
				ctx.C = (ctx.R0 & 0x800000) != 0;
				ctx.R0 = character;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x80156CD;
				Funcs.sub_803D0F0(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80156CC))
					return APressResult.Unwound;

				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R0 = ctx.R0 << 24;
				ctx.R0 = ctx.R0 >> 24;

				//compare.byte r0, 255
				uint converted = ctx.R0;
				uint diff = converted - 0xFF;
				ctx.Z = diff == 0;
				ctx.C = converted >= 0xFF;
				ctx.V = (int)((converted ^ 0xFF) & (converted ^ diff)) < 0;
				// Only the exact byte 0xFF rejects. The converted value is used only for this test
				// and is not what HandleAPressInsert stores.
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					return HandleAPressInsert(ctx);
				}
				return HandleAPressReject(ctx);
			}

			/// <summary>
			/// Plays sound 2 and returns Handled, so the caller returns 0.
			/// </summary>
			private static APressResult HandleAPressReject(RecompContext ctx) {
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.N = false;
				ctx.Z = false;
				ctx.R0 = 2;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x80156DB;
				Funcs.PlayMenuSoundEffect(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80156DA))
					return APressResult.Unwound;

				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				return APressResult.Handled;
			}

			/// <summary>
			/// Writes the low byte of R6 at the cursor in the buffer whose pointer is at
			/// state+0xF8. It then advances the cursor at state+0x1C or, at the last slot, writes 5
			/// to state+0x1A, and finally refreshes the display.
			/// </summary>
			private static APressResult HandleAPressInsert(RecompContext ctx) {
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
				ctx.R0 = 0x203B1FC;
				ctx.R3 = Loads.Word(ctx.R0, 470031364u);
				ctx.R1 = Memory.Read8(ctx.R3 + 0x18, 687941889u);
				ctx.R4 = ctx.R0;
				// The letters are shifted only when the byte at state+0x18 is exactly 1. Otherwise
				// the new letter overwrites the one at the cursor.
				ctx.Z = ctx.R1 - 1 == 0;
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					// Shift the letters after the cursor one place to the right.
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
					ctx.R0 = Memory.Read8(ctx.R3 + 0x1B, 2132508443u);
					// The index starts at (byte at +0x1B) - 2. For example, with 6 there and the
					// cursor at 2, the loop copies buf[4] to buf[5], buf[3] to buf[4] and buf[2]
					// to buf[3], then stops when the index reaches 1.
					ctx.R2 = ctx.R0 - 2;
					ctx.R3 = Memory.Read8(ctx.R3 + 0x1C, 3674987275u);

					//compare.word r2, r3
					uint index = ctx.R2;
					uint cursor = ctx.R3;
					uint diff = index - cursor;
					ctx.N = (int)diff < 0;
					ctx.V = (int)((index ^ cursor) & (index ^ diff)) < 0;
					// N differing from V means signed index < cursor, so no letter needs moving.
					if (ctx.N != ctx.V) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						ctx.R3 = ctx.R4;
						while (true) {
							Scheduler.Cycles += 5 + CPUTiming.ROMFetch(1, 0, 4, 2, 4);
							if (Scheduler.Cycles >= Scheduler.NextEvent)
								Recomp.HandleEvents(ctx);

							// The state and buffer pointers and the cursor are reloaded on every
							// pass rather than kept in registers.
							ctx.R0 = Loads.Word(ctx.R3, 1744857088u);
							ctx.R0 = ctx.R0 + 0xF8;
							ctx.R0 = Loads.Word(ctx.R0, 2013362177u);
							ctx.R0 = ctx.R0 + ctx.R2;
							ctx.R1 = Memory.Read8(ctx.R0, 973158913u);
							Memory.Write8(ctx.R0 + 0x1, (byte)ctx.R1);
							ctx.R2 = ctx.R2 - 1;
							ctx.R0 = Loads.Word(ctx.R3, 1115832962u);
							ctx.R0 = Memory.Read8(ctx.R0 + 0x1C, 3673479924u);

							//compare.word r2, r0
							index = ctx.R2;
							cursor = ctx.R0;
							diff = index - cursor;
							ctx.N = (int)diff < 0;
							ctx.V = (int)((index ^ cursor) & (index ^ diff)) < 0;
							if (ctx.N != ctx.V)
								break;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
					}
				}

				// Store the letter at the cursor.
				Scheduler.Cycles += 6 + CPUTiming.ROMFetch(2, 1, 3, 4, 2);
				ctx.R0 = Loads.Word(ctx.R4, 821571832u);
				ctx.R1 = Memory.Read8(ctx.R0 + 0x1C, 1744857088u);
				ctx.R0 = ctx.R0 + 0xF8;
				ctx.R0 = Loads.Word(ctx.R0, 1879470086u);
				ctx.R0 = ctx.R0 + ctx.R1;
				// The stored byte is the low byte of the table word in R6.
				Memory.Write8(ctx.R0, (byte)ctx.R6);
				ctx.R1 = Loads.Word(ctx.R4, 2127068872u);
				ctx.R2 = Memory.Read8(ctx.R1 + 0x1C, 939603969u);
				ctx.R0 = Memory.Read8(ctx.R1 + 0x1B, 1115832962u);
				ctx.R0 = ctx.R0 - 1;

				//compare.word r2, r0
				uint position = ctx.R2;
				uint last = ctx.R0;
				uint remaining = position - last;
				ctx.N = (int)remaining < 0;
				ctx.C = position >= last;
				ctx.V = (int)((position ^ last) & (position ^ remaining)) < 0;
				// N equal to V means signed cursor >= (byte at +0x1B) - 1. For example, with 6 at
				// +0x1B a cursor of 5 writes 5 to +0x1A, while a cursor of 3 becomes 4.
				if (ctx.N == ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R0 = 5;
					Memory.Write8(ctx.R1 + 0x1A, (byte)ctx.R0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
					uint next = position + 1;
					ctx.C = next < position;
					ctx.V = (int)((position ^ next) & (1 ^ next)) < 0;
					ctx.R0 = next;
					Memory.Write8(ctx.R1 + 0x1C, (byte)ctx.R0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}

				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.N = false;
				ctx.Z = true;
				ctx.R0 = 0;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x8015737;
				Funcs.PlayMenuSoundEffect(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8015736))
					return APressResult.Unwound;

				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x801573B;
				Funcs.UpdateNameWindow(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801573A))
					return APressResult.Unwound;

				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x801573F;
				Funcs.UpdateLetterWidths(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801573E))
					return APressResult.Unwound;

				// All three calls completed, so the caller returns 0.
				return APressResult.Handled;
			}
		}
	}
}
