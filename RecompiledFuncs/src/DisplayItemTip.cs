/*
 * Runs two Thumb routines as C# methods over a shared RecompContext, keeping registers, flags, the
 * emulated stack and the global Cycles counter in step with each instruction. DisplayItemTip takes
 * an item id in R0 and picks a two-word record address in R5, either from the item's category or
 * from a fixed set of ids. When that record's tutorial flag is still clear, it sets the flag and
 * shows the record's message. DisplayYouReachedDestFloorStr chooses between two messages using one
 * byte found through a RAM pointer. Both pass R0 = 0 and R2 = 1 to DisplayDungeonMessage_Async,
 * check IsUnwinding after every call, and return by popping the saved LR and comparing it with the
 * LR seen on entry.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
// ReSharper disable BadBraces InconsistentNaming RedundantCast
using Loads = LibRecomp.Loads;
using System.Runtime.CompilerServices;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using Unsafe = System.Runtime.CompilerServices.Unsafe;


namespace RecompiledFuncs;

public static partial class Funcs
{
	
	public static partial class Original
	{
		/// <summary>
		/// Preserves R4 and R5 on the emulated stack. R4 keeps the byte-sized item id and later the
		/// flag id, and R5 keeps the record address, across all calls.
		/// </summary>
		public static void DisplayItemTip(RecompContext ctx)
		{
			// Captured before anything runs, so the final BX can tell a plain return from a
			// changed stack slot.
			var returnAddress = ctx.R14 & ~1u;
			{
				Cycles += ROMFetch(5, 1, 1, 0, 0);
				// Pending events are serviced only here at entry; cycles added later in the body
				// are not checked again within this method.
				if (Cycles >= NextEvent)
					HandleEvents(ctx);
				// PUSH {R4, R5, LR}
				var ptr = ctx.R13;
				// Stores follow PUSH layout, with R4 lowest at SP-12 and LR highest at SP-4. SP
				// moves only afterwards, and the pops at L2 read the same slots back.
				Write32(ptr - 12, ctx.R4);
				Write32(ptr - 8, ctx.R5);
				Write32(ptr - 4, ctx.R14);
				Cycles -= SequentialSaving(ptr - 12, 3);
				ctx.R13 = ctx.R13 - 12;
				// LSLS R0, R0, #24
				ctx.R0 = (ctx.R0) << 24;
				// LSRS R4, R0, #24
				ctx.R4 = (ctx.R0) >> 24;
				// MOVS R5, R4
				ctx.R5 = ctx.R4;
				// ADDS R0, R4, #0
				ctx.R0 = ctx.R4;
				// ADDS with zero can never carry or overflow, so C and V are cleared. After the
				// shift pair R4 is at most 255, so N is always false here.
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0u;
				ctx.C = false;
				ctx.V = false;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				// BL GetItemCategory
				ctx.R14 = 0x8052ECF;
				GetItemCategory(ctx);
				if (IsUnwinding) {
					// Resumption is tried only at this call's return point, which is R14 without
					// the Thumb bit. If it is refused, the method returns at once without popping
					// its frame.
					if (TryResumeAt(0x8052ECE)) goto DisplayItemTip_1_ret;
					return;
				}
				DisplayItemTip_1_ret:;
				Cycles += ROMFetch(4, 0, 0, 0, 0);
				// LSLS R0, R0, #24
				ctx.R0 = (ctx.R0) << 24;
				// LSRS R0, R0, #24
				ctx.R0 = (ctx.R0) >> 24;
				// CMP R0, #3
				ctx.Z = ctx.R0 - 3u == 0u;
				// Only the low byte of the category is compared. Category 3 selects record
				// 0x80FF310 whatever the item id is.
				bool _masterBeq_2 = ctx.Z == true; // beq
				if (!_masterBeq_2)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
					// LDR R5, =0x80FF310
					ctx.R5 = 0x80FF310;
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L0;
				}
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				// CMP R4, #55
				ctx.Z = ctx.R4 - 55u == 0u;
				// Ids are then tested in order 55, 67, 72, 7, 66, 69. The first match sets R5 to
				// its own record address and jumps to L0.
				bool _masterBeq_3 = ctx.Z == true; // beq
				if (!_masterBeq_3)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
					// LDR R5, =0x80FF394
					ctx.R5 = 0x80FF394;
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L0;
				}
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				// CMP R4, #67
				ctx.Z = ctx.R4 - 67u == 0u;
				bool _masterBeq_4 = ctx.Z == true; // beq
				if (!_masterBeq_4)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
					// LDR R5, =0x80FF3E8
					ctx.R5 = 0x80FF3E8;
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L0;
				}
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				// CMP R4, #72
				ctx.Z = ctx.R4 - 72u == 0u;
				bool _masterBeq_5 = ctx.Z == true; // beq
				if (!_masterBeq_5)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
					// LDR R5, =0x80FF440
					ctx.R5 = 0x80FF440;
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L0;
				}
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				// CMP R4, #7
				ctx.Z = ctx.R4 - 7u == 0u;
				bool _masterBeq_6 = ctx.Z == true; // beq
				if (!_masterBeq_6)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
					// LDR R5, =0x80FF4A0
					ctx.R5 = 0x80FF4A0;
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L0;
				}
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				// CMP R4, #66
				ctx.Z = ctx.R4 - 66u == 0u;
				bool _masterBeq_7 = ctx.Z == true; // beq
				if (!_masterBeq_7)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
					// LDR R5, =0x80FF518
					ctx.R5 = 0x80FF518;
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L0;
				}
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				// CMP R4, #69
				ctx.Z = ctx.R4 - 69u == 0u;
				bool _masterBeq_8 = ctx.Z == true; // beq
				if (!_masterBeq_8)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					// Nothing matched, so control goes to L1 with R5 still equal to the item id
					// copied by MOVS R5, R4.
					goto L1;
				}
				Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
				// LDR R5, =0x80FF57C
				ctx.R5 = 0x80FF57C;
			// L0 is shared by every match above. Word 0 of the record at R5 is the flag id and
			// word 4 is the message argument.
			L0:
				Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
				// LDR R4, [R5]
				ctx.R4 = Loads.Word(ctx.R5, 4031115333u);
				// ADDS R0, R4, #0
				ctx.R0 = ctx.R4;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0u;
				ctx.C = false;
				ctx.V = false;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				// BL GetTutorialFlag
				ctx.R14 = 0x8052F2B;
				GetTutorialFlag(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(0x8052F2A)) goto DisplayItemTip_2_ret;
					return;
				}
				DisplayItemTip_2_ret:;
				Cycles += ROMFetch(3, 0, 0, 0, 0);
				// LSLS R0, R0, #24
				ctx.R0 = (ctx.R0) << 24;
				// CMP R0, #0
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0u;
				ctx.C = true;
				ctx.V = false;
				// Only the low byte of GetTutorialFlag's result counts. For example, 0x100 shifts
				// to 0 and is treated as clear, while 0x01 becomes 0x01000000 and skips the
				// message.
				bool _masterBne_9 = ctx.Z == false; // bne
				if (_masterBne_9)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L2;
				}
				Cycles += ROMFetch(3, 0, 0, 0, 0);
				// ADDS R0, R4, #0
				ctx.R0 = ctx.R4;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0u;
				ctx.C = false;
				ctx.V = false;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				// BL SetTutorialFlag
				ctx.R14 = 0x8052F37;
				// The flag id is still in R4, so the flag is set before the message is shown.
				SetTutorialFlag(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(0x8052F36)) goto DisplayItemTip_3_ret;
					return;
				}
				DisplayItemTip_3_ret:;
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				// BL sub_8083E28
				ctx.R14 = 0x8052F3B;
				// The later [R5, #4] load depends on R5 coming back unchanged from this call.
				sub_8083E28(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(0x8052F3A)) goto DisplayItemTip_4_ret;
					return;
				}
				DisplayItemTip_4_ret:;
				Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
				// LDR R1, [R5, #4]
				ctx.R1 = Loads.Word(ctx.R5 + 4u, 570499585u);
				// MOVS R0, #0
				ctx.R0 = 0u;
				// MOVS R2, #1
				ctx.N = false;
				// MOVS R2, #1 sets N and Z from the value 1, so both are false; C and V keep their
				// earlier values.
				ctx.Z = false;
				ctx.R2 = 1u;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				// BL DisplayDungeonMessage_Async
				ctx.R14 = 0x8052F45;
				DisplayDungeonMessage_Async(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(0x8052F44)) goto DisplayItemTip_5_ret;
					return;
				}
				DisplayItemTip_5_ret:;
				Cycles += ROMFetch(1, 0, 0, 0, 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L2;
			// Reached only when no record was chosen. Item 105 gets record 0x80FF5E8, and any
			// other id returns without showing anything.
			L1:
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				// CMP R5, #105
				var diff = ctx.R5 - 105u;
				ctx.N = (int)diff < 0;
				ctx.Z = diff == 0u;
				ctx.C = ctx.R5 >= 105u;
				// Signed overflow occurs when the operands differ in sign and the result's sign
				// differs from R5. Since R5 is at most 255 here, V is always false.
				ctx.V = (int)((ctx.R5 ^ 105u) & (ctx.R5 ^ diff)) < 0;
				bool _masterBeq_10 = ctx.Z == true; // beq
				if (!_masterBeq_10)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L2;
				}
				// Repeats L0's flag check, flag set and message steps inline for record 0x80FF5E8.
				Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
				// LDR R5, =0x80FF5E8
				ctx.R5 = 0x80FF5E8;
				// LDR R4, [R5]
				ctx.R4 = Loads.Word(ctx.R5, 4031115333u);
				// ADDS R0, R4, #0
				ctx.R0 = ctx.R4;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0u;
				ctx.C = false;
				ctx.V = false;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				// BL GetTutorialFlag
				ctx.R14 = 0x8052F5B;
				GetTutorialFlag(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(0x8052F5A)) goto DisplayItemTip_6_ret;
					return;
				}
				DisplayItemTip_6_ret:;
				Cycles += ROMFetch(3, 0, 0, 0, 0);
				// LSLS R0, R0, #24
				ctx.R0 = (ctx.R0) << 24;
				// CMP R0, #0
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0u;
				ctx.C = true;
				ctx.V = false;
				bool _masterBne_11 = ctx.Z == false; // bne
				if (_masterBne_11)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L2;
				}
				Cycles += ROMFetch(3, 0, 0, 0, 0);
				// ADDS R0, R4, #0
				ctx.R0 = ctx.R4;
				ctx.N = (int)ctx.R0 < 0;
				ctx.Z = ctx.R0 == 0u;
				ctx.C = false;
				ctx.V = false;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				// BL SetTutorialFlag
				ctx.R14 = 0x8052F67;
				SetTutorialFlag(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(0x8052F66)) goto DisplayItemTip_7_ret;
					return;
				}
				DisplayItemTip_7_ret:;
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				// BL sub_8083E28
				ctx.R14 = 0x8052F6B;
				sub_8083E28(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(0x8052F6A)) goto DisplayItemTip_8_ret;
					return;
				}
				DisplayItemTip_8_ret:;
				Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
				// LDR R1, [R5, #4]
				ctx.R1 = Loads.Word(ctx.R5 + 4u, 570499585u);
				// MOVS R0, #0
				ctx.R0 = 0u;
				// MOVS R2, #1
				ctx.N = false;
				ctx.Z = false;
				ctx.R2 = 1u;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				// BL DisplayDungeonMessage_Async
				ctx.R14 = 0x8052F75;
				DisplayDungeonMessage_Async(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(0x8052F74)) goto DisplayItemTip_9_ret;
					return;
				}
				DisplayItemTip_9_ret:;
			}
		// Every path of DisplayItemTip ends here, whether or not a message was shown.
		L2:
			{
				Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
				// POP {R4, R5}
				var ptr = ctx.R13;
				ctx.R4 = Read32(ptr + 0, 1191200512u);
				ctx.R5 = Read32(ptr + 4, 1191200512u);
				Cycles -= SequentialSaving(ptr + 0, 2);
				// R4 and R5 are restored first, then the saved LR is popped separately into R0.
				ctx.R13 = ctx.R13 + 8;
				// POP {R0}
				var ptr_2 = ctx.R13;
				ctx.R0 = Read32(ptr_2 + 0, 0u);
				ctx.R13 = ctx.R13 + 4;
				// BX R0
				var target = ctx.R0;
				Cycles += JumpCycles(target, (target & 1u) != 0u);
				// A target equal to the entry LR is an ordinary return and needs no more work.
				if ((target & ~1u) != returnAddress)
				{
					// The unsigned subtraction makes addresses below 0x8052EC2 wrap to large
					// values, so one compare covers both ends. For example, 0x8052F00 gives 0x3E <
					// 0xBE and throws, while 0x8000000 wraps past 0xBE and goes to IndirectJump.
					if ((target & ~1u) - 0x8052EC2u < 0xBEu)
						throw JumpError("DisplayItemTip", 0x8052F78, target);
					IndirectJump(ctx, target);
				}
			}
		}
		
		/// <summary>
		/// Pushes only LR and shows exactly one of two messages.
		/// </summary>
		public static void DisplayYouReachedDestFloorStr(RecompContext ctx)
		{
			var returnAddress = ctx.R14 & ~1u;
			{
				Cycles += 3 + ROMFetch(2, 2, 1, 3, 0);
				if (Cycles >= NextEvent)
					HandleEvents(ctx);
				// PUSH {LR}
				var ptr = ctx.R13;
				Write32(ptr - 4, ctx.R14);
				ctx.R13 = ctx.R13 - 4;
				// LDR R0, =0x203B418
				ctx.R0 = 0x203B418;
				// LDR R0, [R0]
				ctx.R0 = Loads.Word(ctx.R0, 671098880u);
				// LDRB R0, [R0, #10]
				ctx.R0 = Read8(ctx.R0 + 0xA, 3490435083u);
				// CMP R0, #0
				ctx.Z = ctx.R0 == 0u;
				ctx.C = true;
				ctx.V = false;
				// The word at 0x203B418 is used as a pointer, and its byte at offset 10 is tested.
				// Zero falls through to the message from 0x80FF6A4; nonzero branches to L0 for
				// 0x80FF6F8.
				bool _masterBeq_1 = ctx.Z == true; // beq
				if (!_masterBeq_1)
				{
					// The branch-taken path skips the fetch charge added just below for the
					// fall-through.
					goto L0;
				}
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
				// LDR R0, =0x80FF6A4
				ctx.R0 = 0x80FF6A4;
				// LDR R1, [R0]
				ctx.R1 = Loads.Word(ctx.R0, 570499585u);
				// MOVS R0, #0
				ctx.R0 = 0u;
				// MOVS R2, #1
				ctx.N = false;
				ctx.Z = false;
				ctx.R2 = 1u;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				// BL DisplayDungeonMessage_Async
				ctx.R14 = 0x8052FB1;
				DisplayDungeonMessage_Async(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(0x8052FB0)) goto DisplayYouReachedDestFloorStr_1_ret;
					return;
				}
				DisplayYouReachedDestFloorStr_1_ret:;
				// After the zero-case message, control skips L0 and its trailing fetch charges and
				// goes straight to the pop.
				goto L1;
			L0:
				Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
				// LDR R0, =0x80FF6F8
				ctx.R0 = 0x80FF6F8;
				// LDR R1, [R0]
				ctx.R1 = Loads.Word(ctx.R0, 570499585u);
				// MOVS R0, #0
				ctx.R0 = 0u;
				// MOVS R2, #1
				ctx.N = false;
				ctx.Z = false;
				ctx.R2 = 1u;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				// BL DisplayDungeonMessage_Async
				ctx.R14 = 0x8052F99;
				DisplayDungeonMessage_Async(ctx);
				if (IsUnwinding) {
					if (TryResumeAt(0x8052F98)) goto DisplayYouReachedDestFloorStr_2_ret;
					return;
				}
				DisplayYouReachedDestFloorStr_2_ret:;
				Cycles += ROMFetch(1, 0, 0, 0, 0);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
		// Both message paths join here to pop the saved LR into R0.
		L1:
			{
				Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
				// POP {R0}
				var ptr = ctx.R13;
				ctx.R0 = Read32(ptr + 0, 4138006180u);
				ctx.R13 = ctx.R13 + 4;
				// BX R0
				var target = ctx.R0;
				Cycles += JumpCycles(target, (target & 1u) != 0u);
				if ((target & ~1u) != returnAddress)
				{
					// Same range check as in DisplayItemTip, here covering 0x8052F82 up to
					// 0x8052FB7.
					if ((target & ~1u) - 0x8052F82u < 0x36u)
						throw JumpError("DisplayYouReachedDestFloorStr", 0x8052FB2, target);
					IndirectJump(ctx, target);
				}
			}
		}
	}
}
