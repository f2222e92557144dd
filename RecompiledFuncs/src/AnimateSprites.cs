/*
 * Runs three routines as emulated CPU code on one shared RecompContext, advancing
 * AGBModern.Scheduler.Cycles by timing estimates and handling pending events whenever the count
 * reaches NextEvent. Each method saves registers to emulated stack memory, passes arguments to
 * other Funcs routines in R0–R3 and in stack words, and exits early after any call if IsUnwinding
 * is set and TryResumeAt rejects that call site. AnimateSprites steps one animation inside the
 * structure that the pointer at 0x0203B0E8 refers to, then steps each in-use entry of a table in
 * that structure. PrintDungeonName builds and shows a window and prints a name into it.
 * PrintDialogueMessage_Async opens a dialogue box and runs frames until drawing reports
 * completion. Each method ends by popping a return target and jumping indirectly when it differs
 * from the entry R14.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
		public static void AnimateSprites(RecompContext ctx) {
			// Entry R14 with the Thumb bit cleared. The final pop compares its target with this
			// value to decide whether returning from the C# method is enough.
			uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(8, 2, 2, 0, 0);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
				LibRecomp.Recomp.HandleEvents(ctx);
			}

			// push {r4-r7, lr}
			uint stackTop = ctx.R13;
			// Five words go below the stack top, with R4 at the lowest address and R14 at offset
			// 16, so the pops at the end read them back in the same order.
			uint pushBase = stackTop - 20u;
			AGBModern.Memory.Write32(pushBase, ctx.R4);
			AGBModern.Memory.Write32(pushBase + 4u, ctx.R5);
			AGBModern.Memory.Write32(pushBase + 8u, ctx.R6);
			AGBModern.Memory.Write32(pushBase + 12u, ctx.R7);
			AGBModern.Memory.Write32(pushBase + 16u, ctx.R14);
			// Subtracts the timing discount that the library computes for five consecutive stores,
			// after the per-store costs have been charged.
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushBase, 5);
			ctx.R13 = stackTop - 20u;

			// save the high registers r8-r10
			ctx.R7 = ctx.R10;
			// R8–R10 are copied into R5–R7 first because the push stores only low registers. R8
			// lands at the lowest of the three new words.
			ctx.R6 = ctx.R9;
			ctx.R5 = ctx.R8;
			stackTop = ctx.R13;
			pushBase = stackTop - 12u;
			AGBModern.Memory.Write32(pushBase, ctx.R5);
			AGBModern.Memory.Write32(pushBase + 4u, ctx.R6);
			AGBModern.Memory.Write32(pushBase + 8u, ctx.R7);
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushBase, 3);
			ctx.R13 = stackTop - 12u;
			// 20 bytes of locals. [SP] and [SP+4] are stack arguments for DoAxFrame_800558C, and
			// SP+8..SP+19 is a 12-byte buffer passed to sub_8004E8C.
			ctx.R13 = ctx.R13 - 20u;

			// keep only the low byte of the argument
			ctx.R0 = ctx.R0 << 24;
			// Shifting left 24 and then right 24 keeps only the low byte, so 0x1234 becomes 0x34.
			// N is always false because the result is at most 255.
			uint lowByte = ctx.R0 >> 24;
			ctx.N = (int)lowByte < 0;
			ctx.Z = lowByte == 0u;
			ctx.C = (ctx.R0 & 0x800000u) != 0u;
			ctx.R0 = lowByte;
			// R9 keeps that byte as a flag. When it is zero, every DoAxFrame_800558C call in this
			// method is skipped.
			ctx.R9 = ctx.R0;
			ctx.R0 = ctx.R13 + 8u;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// R14 gets the resume address with bit 0 set. TryResumeAt below receives the same
			// address with that bit cleared.
			ctx.R14 = 0x08010AA1u;
			Funcs.sub_8004E8C(ctx);
			// If unwinding is in progress and TryResumeAt returns false for this call site, the
			// method returns at once, leaving registers and the stack frame as they are.
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08010AA0u)) {
				return;
			}

			AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(8, 5, 3, 5, 2);
			ctx.R1 = ctx.R13 + 8u;
			ctx.R0 = 0xF3FFu;
			// Fills the buffer that sub_8004E8C received: halfword 0xF3FF at offset 4, and 128 <<
			// 4 = 0x800 at offset 10.
			AGBModern.Memory.Write16(ctx.R1 + 4u, (ushort)ctx.R0);
			ctx.R0 = 128u;
			ctx.R0 = ctx.R0 << 4;
			AGBModern.Memory.Write16(ctx.R1 + 10u, (ushort)ctx.R0);
			ctx.R6 = 0x0203B0E8u;
			// Loads the base pointer stored at 0x0203B0E8. This method then reads fields of that
			// structure at offsets 0x5114 and 0x52D4–0x52DE.
			ctx.R0 = LibRecomp.Loads.Word(ctx.R6, 411113601u);
			ctx.R2 = 0x52D8u;
			ctx.R1 = ctx.R0 + ctx.R2;
			// R5 holds the word at base+0x52D8. Its low and high halfwords are later used as
			// signed offsets. For example, 0xFFF00010 gives a low half of 16 and a high half of
			// −16.
			ctx.R5 = LibRecomp.Loads.Word(ctx.R1, 415242432u);
			ctx.R3 = 0x5114u;
			uint baseAddress = ctx.R0;
			uint offset = ctx.R3;
			// R0 = base+0x5114 is the argument to RunAxAnimationFrame. The flags are set the way
			// an ADDS would leave them.
			uint sum = baseAddress + offset;
			ctx.N = (int)sum < 0;
			ctx.Z = sum == 0u;
			ctx.C = sum < baseAddress;
			ctx.V = (int)((baseAddress ^ sum) & (offset ^ sum)) < 0;
			ctx.R0 = sum;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08010ABFu;
			Funcs.RunAxAnimationFrame(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08010ABEu)) {
				return;
			}

			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 = ctx.R9;
			ctx.Z = ctx.R0 == 0u;
			if (ctx.Z) {
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				// R6 still holds the address 0x0203B0E8 set before the call, so the base pointer
				// is read again through it.
				AGBModern.Scheduler.Cycles += 8 + LibRecomp.CPUTiming.ROMFetch(11, 5, 8, 2, 7);
				ctx.R4 = LibRecomp.Loads.Word(ctx.R6, 408950880u);
				ctx.R1 = 0x5114u;
				ctx.R0 = ctx.R4 + ctx.R1;
				ctx.R2 = 0x52DCu;
				ctx.R1 = ctx.R4 + ctx.R2;
				ctx.R3 = 0u;
				// R1 = signed halfword at base+0x52DC minus the sign-extended low half of R5. For
				// example, 120 − 16 gives 104. R2 is built the same way from base+0x52DE and the
				// high half of R5.
				ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R3, 336729106u);
				ctx.R2 = ctx.R5 << 16;
				ctx.R2 = (uint)((int)ctx.R2 >> 16);
				ctx.R1 = ctx.R1 - ctx.R2;
				ctx.R3 = 0x52DEu;
				ctx.R2 = ctx.R4 + ctx.R3;
				ctx.R3 = 0u;
				ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R3, 449977042u);
				ctx.R3 = (uint)((int)ctx.R5 >> 16);
				ctx.R2 = ctx.R2 - ctx.R3;
				ctx.R3 = 0x52D4u;
				uint objectBase = ctx.R4;
				uint fieldOffset = ctx.R3;
				uint fieldAddress = objectBase + fieldOffset;
				ctx.C = fieldAddress < objectBase;
				ctx.V = (int)((objectBase ^ fieldAddress) & (fieldOffset ^ fieldAddress)) < 0;
				ctx.R4 = fieldAddress;
				// The word at base+0x52D4 becomes the stack argument at [SP], and [SP+4] gets the
				// address of the buffer at SP+8. R3 = 3 is the fourth register argument. Entries
				// in the loop below pass 1 there instead.
				ctx.R3 = LibRecomp.Loads.Word(ctx.R4, 2869078786u);
				AGBModern.Memory.Write32(ctx.R13, ctx.R3);
				ctx.R3 = ctx.R13 + 8u;
				AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R3);
				uint frameMode = 3u;
				ctx.N = (int)frameMode < 0;
				ctx.Z = frameMode == 0u;
				ctx.R3 = frameMode;
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08010AF7u;
				Funcs.DoAxFrame_800558C(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08010AF6u)) {
					return;
				}
			}

			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
			// Sets up the loop. R10 is the sign-extended low half of R5 and R8 is its
			// arithmetically shifted high half, both subtracted from each entry's coordinates. R7
			// is the byte offset into the table.
			ctx.R0 = ctx.R5 << 16;
			ctx.R0 = (uint)((int)ctx.R0 >> 16);
			ctx.R10 = ctx.R0;
			ctx.R7 = 0u;
			ctx.R5 = (uint)((int)ctx.R5 >> 16);
			ctx.R8 = ctx.R5;
			// R6 counts down from 63, and the loop leaves only after it goes negative. The body
			// therefore runs 64 times, covering entry offsets 0 through 63 × 68 = 4284.
			ctx.R6 = 63u;

			// walk the sprite table, 68 bytes per entry
			while (true) {
				AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 1, 2);
				if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
					LibRecomp.Recomp.HandleEvents(ctx);
				}
				ctx.R1 = 0x0203B0E8u;
				// The table base is read again from 0x0203B0E8 on every pass, and the entry
				// address is base + R7.
				ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 2015393824u);
				ctx.R4 = ctx.R0 + ctx.R7;
				// The first byte of an entry is tested. A zero there skips the entry entirely.
				ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 3491221527u);
				ctx.Z = ctx.R0 == 0u;
				if (ctx.Z) {
					AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
					ctx.R5 = ctx.R4;
					// Entry+8 is passed to RunAxAnimationFrame, and R5 keeps it for the
					// DoAxFrame_800558C call below.
					ctx.R5 = ctx.R5 + 8u;
					uint animation = ctx.R5;
					uint zero = 0u;
					uint animationArg = animation + zero;
					ctx.N = (int)animationArg < 0;
					ctx.Z = animationArg == 0u;
					ctx.C = animationArg < animation;
					ctx.V = (int)((animation ^ animationArg) & (zero ^ animationArg)) < 0;
					ctx.R0 = animationArg;
					AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x08010B1Bu;
					Funcs.RunAxAnimationFrame(ctx);
					if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08010B1Au)) {
						return;
					}

					AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R2 = ctx.R9;
					ctx.Z = ctx.R2 == 0u;
					if (ctx.Z) {
						AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(8, 2, 4, 0, 2);
						ctx.R3 = 4u;
						// Signed halfwords at entry+4 and entry+6, minus R10 and R8, become R1 and
						// R2. For example, a value of 100 with R10 = 16 gives 84.
						ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R3, 436804105u);
						ctx.R0 = ctx.R10;
						ctx.R1 = ctx.R1 - ctx.R0;
						ctx.R3 = 6u;
						ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R3, 437393938u);
						ctx.R0 = ctx.R8;
						ctx.R2 = ctx.R2 - ctx.R0;
						ctx.R0 = 0u;
						// Unlike the call above, [SP] gets 0 here instead of the word from
						// base+0x52D4. [SP+4] again points at the buffer.
						AGBModern.Memory.Write32(ctx.R13, ctx.R0);
						ctx.R3 = ctx.R13 + 8u;
						AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R3);
						uint frameAnimation = ctx.R5;
						uint noOffset = 0u;
						uint frameArg = frameAnimation + noOffset;
						ctx.C = frameArg < frameAnimation;
						ctx.V = (int)((frameAnimation ^ frameArg) & (noOffset ^ frameArg)) < 0;
						ctx.R0 = frameArg;
						uint frameMode = 1u;
						ctx.N = (int)frameMode < 0;
						ctx.Z = frameMode == 0u;
						ctx.R3 = frameMode;
						AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x08010B41u;
						Funcs.DoAxFrame_800558C(ctx);
						if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08010B40u)) {
							return;
						}
					}
				}

				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				// Advances one 68-byte entry. The N != V test after the decrement is a signed
				// less-than-zero check, so R6 going from 0 to −1 ends the loop.
				ctx.R7 = ctx.R7 + 68u;
				ctx.R6 = ctx.R6 - 1u;
				uint remaining = ctx.R6;
				uint limit = 0u;
				uint difference = remaining - limit;
				ctx.N = (int)difference < 0;
				ctx.Z = difference == 0u;
				ctx.C = remaining >= limit;
				ctx.V = (int)((remaining ^ limit) & (remaining ^ difference)) < 0;
				if (ctx.N != ctx.V) {
					break;
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}

			AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
			// Releases the 20 bytes of locals so that SP points at the saved R8–R10 words.
			ctx.R13 = ctx.R13 + 20u;

			// restore the high registers r8-r10
			uint popBase = ctx.R13;
			// The saved R8–R10 words are read through R3–R5 and then moved up, mirroring the order
			// in which they were pushed.
			ctx.R3 = AGBModern.Memory.Read32(popBase, 1184974497u);
			ctx.R4 = AGBModern.Memory.Read32(popBase + 4u, 1184974497u);
			ctx.R5 = AGBModern.Memory.Read32(popBase + 8u, 1184974497u);
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popBase, 3);
			ctx.R13 = popBase + 12u;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			ctx.R10 = ctx.R5;

			// pop {r4-r7}
			popBase = ctx.R13;
			ctx.R4 = AGBModern.Memory.Read32(popBase, 1191200512u);
			ctx.R5 = AGBModern.Memory.Read32(popBase + 4u, 1191200512u);
			ctx.R6 = AGBModern.Memory.Read32(popBase + 8u, 1191200512u);
			ctx.R7 = AGBModern.Memory.Read32(popBase + 12u, 1191200512u);
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popBase, 4);
			ctx.R13 = popBase + 16u;

			// pop {r0}; bx r0
			popBase = ctx.R13;
			// The word pushed from the entry R14 becomes the jump target.
			ctx.R0 = AGBModern.Memory.Read32(popBase, 4093637631u);
			ctx.R13 = popBase + 4u;
			uint target = ctx.R0;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
			// A target equal to returnAddress needs no further action. Otherwise, a target in
			// [0x08010A8A, 0x08010B74) raises JumpError; this range contains every resume address
			// used above. Unsigned subtraction makes lower addresses wrap around and fail the
			// test, and all such targets go to IndirectJump.
			if ((target & 0xFFFFFFFEu) != returnAddress) {
				if ((target & 0xFFFFFFFEu) - 0x08010A8Au < 0xEAu) {
					throw LibRecomp.Recomp.JumpError("AnimateSprites", 0x08010B56u, target);
				}
				LibRecomp.Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Takes a value in R0, keeps it in R5, and later passes it as R1 to
		/// CopyDungeonName1toBuffer.
		/// </summary>
		public static void PrintDungeonName(RecompContext ctx) {
			uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 0, 0);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
				LibRecomp.Recomp.HandleEvents(ctx);
			}

			// push {r4, r5, lr}
			uint stackTop = ctx.R13;
			uint pushBase = stackTop - 12u;
			AGBModern.Memory.Write32(pushBase, ctx.R4);
			AGBModern.Memory.Write32(pushBase + 4u, ctx.R5);
			AGBModern.Memory.Write32(pushBase + 8u, ctx.R14);
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushBase, 3);
			ctx.R13 = stackTop - 12u;
			// 100 bytes of locals. [SP] is a stack argument for PrintFormattedStringOnWindow, and
			// SP+4..SP+99 is a 96-byte descriptor that R4 points at.
			ctx.R13 = ctx.R13 - 100u;
			ctx.R5 = ctx.R0;
			ctx.R4 = ctx.R13 + 4u;

			// clear the 96-byte window descriptor
			uint descriptor = ctx.R4;
			uint zero = 0u;
			uint descriptorArg = descriptor + zero;
			ctx.C = descriptorArg < descriptor;
			ctx.V = (int)((descriptor ^ descriptorArg) & (zero ^ descriptorArg)) < 0;
			// memset(descriptor, 0, 96), so the fields not written below start at zero.
			ctx.R0 = descriptorArg;
			ctx.R1 = 0u;
			uint length = 96u;
			ctx.N = (int)length < 0;
			ctx.Z = length == 0u;
			ctx.R2 = length;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08010B87u;
			Funcs.memset(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08010B86u)) {
				return;
			}

			AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(8, 7, 6, 9, 2);
			ctx.R2 = 3u;
			// Word 3 is written at descriptor offsets 4, 28, 52 and 76 (SP+8, +32, +56, +80), 24
			// bytes apart. Halfwords 12, 2, 16, 2 and 2 go to descriptor offsets 8–16.
			AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R2);
			ctx.R0 = 12u;
			AGBModern.Memory.Write16(ctx.R4 + 8u, (ushort)ctx.R0);
			ctx.R1 = 2u;
			AGBModern.Memory.Write16(ctx.R4 + 10u, (ushort)ctx.R1);
			ctx.R0 = 16u;
			AGBModern.Memory.Write16(ctx.R4 + 12u, (ushort)ctx.R0);
			AGBModern.Memory.Write16(ctx.R4 + 14u, (ushort)ctx.R1);
			AGBModern.Memory.Write16(ctx.R4 + 16u, (ushort)ctx.R1);
			AGBModern.Memory.Write32(ctx.R13 + 32u, ctx.R2);
			AGBModern.Memory.Write32(ctx.R13 + 56u, ctx.R2);
			AGBModern.Memory.Write32(ctx.R13 + 80u, ctx.R2);
			ctx.R0 = 0x0203B0E8u;
			ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 411113601u);
			ctx.R2 = 0x52DEu;
			ctx.R1 = ctx.R0 + ctx.R2;
			ctx.R2 = 0u;
			// R1 = signed halfword at base+0x52DE minus signed halfword at base+0x52DA.
			ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 411048064u);
			ctx.R2 = 0x52DAu;
			ctx.R0 = ctx.R0 + ctx.R2;
			ctx.R2 = 0u;
			ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R2, 693119312u);
			ctx.R1 = ctx.R1 - ctx.R0;

			// pick the window row from the vertical distance
			uint distance = ctx.R1;
			// A signed difference greater than 80 selects 1; anything else, including exactly 80,
			// selects 17. For example, 150 − 40 = 110 picks 1.
			uint threshold = 80u;
			uint difference = distance - threshold;
			ctx.N = (int)difference < 0;
			ctx.Z = difference == 0u;
			ctx.C = distance >= threshold;
			ctx.V = (int)((distance ^ threshold) & (distance ^ difference)) < 0;
			if (!ctx.Z && ctx.N == ctx.V) {
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				ctx.R1 = ctx.R13 + 4u;
				ctx.R0 = 1u;
			} else {
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R1 = ctx.R13 + 4u;
				ctx.R0 = 17u;
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}

			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
			// Overwrites the 2 written earlier at descriptor+10 with the chosen value.
			AGBModern.Memory.Write16(ctx.R1 + 10u, (ushort)ctx.R0);
			ctx.R0 = ctx.R13 + 4u;
			// Calls ShowWindows(descriptor, 1, 1).
			ctx.R1 = 1u;
			uint showFlag = 1u;
			ctx.N = (int)showFlag < 0;
			ctx.Z = showFlag == 0u;
			ctx.R2 = showFlag;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08010BDDu;
			Funcs.ShowWindows(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08010BDCu)) {
				return;
			}

			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			uint windowIndex = 0u;
			ctx.N = (int)windowIndex < 0;
			ctx.Z = windowIndex == 0u;
			// sub_80073B8(0) is called before the copy and print, and sub_80073E0(0) after them.
			ctx.R0 = windowIndex;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08010BE3u;
			Funcs.sub_80073B8(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08010BE2u)) {
				return;
			}

			AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1);
			// CopyDungeonName1toBuffer receives 0x0202DF98 in R0 and the method's argument in R1.
			ctx.R0 = 0x0202DF98u;
			uint dungeon = ctx.R5;
			uint noOffset = 0u;
			uint dungeonArg = dungeon + noOffset;
			ctx.N = (int)dungeonArg < 0;
			ctx.Z = dungeonArg == 0u;
			ctx.C = dungeonArg < dungeon;
			ctx.V = (int)((dungeon ^ dungeonArg) & (noOffset ^ dungeonArg)) < 0;
			ctx.R1 = dungeonArg;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08010BEBu;
			Funcs.CopyDungeonName1toBuffer(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08010BEAu)) {
				return;
			}

			AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 0, 1);
			// PrintFormattedStringOnWindow receives R0 = 12, R1 = 2, R2 = 0x080D4074 and R3 = 0,
			// with 0 as the stack argument at [SP].
			ctx.R2 = 0x080D4074u;
			ctx.R0 = 0u;
			AGBModern.Memory.Write32(ctx.R13, ctx.R0);
			ctx.R0 = 12u;
			ctx.R1 = 2u;
			uint printWindow = 0u;
			ctx.N = (int)printWindow < 0;
			ctx.Z = printWindow == 0u;
			ctx.R3 = printWindow;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08010BFBu;
			Funcs.PrintFormattedStringOnWindow(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08010BFAu)) {
				return;
			}

			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			uint finishIndex = 0u;
			ctx.N = (int)finishIndex < 0;
			ctx.Z = finishIndex == 0u;
			ctx.R0 = finishIndex;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08010C01u;
			Funcs.sub_80073E0(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08010C00u)) {
				return;
			}

			AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			// Releases the 100 bytes of locals before the saved registers are popped.
			ctx.R13 = ctx.R13 + 100u;

			// pop {r4, r5}
			uint popBase = ctx.R13;
			ctx.R4 = AGBModern.Memory.Read32(popBase, 1191200512u);
			ctx.R5 = AGBModern.Memory.Read32(popBase + 4u, 1191200512u);
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popBase, 2);
			ctx.R13 = popBase + 8u;

			// pop {r0}; bx r0
			popBase = ctx.R13;
			ctx.R0 = AGBModern.Memory.Read32(popBase, 3751337880u);
			ctx.R13 = popBase + 4u;
			uint target = ctx.R0;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
			// The error range is [0x08010B76, 0x08010C10), which contains every resume address in
			// this method. Any other non-returning target goes to IndirectJump.
			if ((target & 0xFFFFFFFEu) != returnAddress) {
				if ((target & 0xFFFFFFFEu) - 0x08010B76u < 0x9Au) {
					throw LibRecomp.Recomp.JumpError("PrintDungeonName", 0x08010C06u, target);
				}
				LibRecomp.Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Opens a dialogue box, repeats drawing and frame work until sub_80144A4 returns zero,
		/// then runs ten more frames of actions.
		/// </summary>
		public static void PrintDialogueMessage_Async(RecompContext ctx) {
			uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
			AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 4, 3, 4, 0);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
				LibRecomp.Recomp.HandleEvents(ctx);
			}

			// push {r4, lr}
			uint stackTop = ctx.R13;
			uint pushBase = stackTop - 8u;
			AGBModern.Memory.Write32(pushBase, ctx.R4);
			AGBModern.Memory.Write32(pushBase + 4u, ctx.R14);
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushBase, 2);
			ctx.R13 = stackTop - 8u;
			// 24 bytes of locals. SP..SP+16 holds five stack arguments (0, 3, 0, 0, 0x301), and
			// SP+20 is the word whose address goes to sub_80144A4.
			ctx.R13 = ctx.R13 - 24u;
			ctx.R2 = 0u;
			AGBModern.Memory.Write32(ctx.R13, ctx.R2);
			ctx.R1 = 3u;
			AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R1);
			AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R2);
			AGBModern.Memory.Write32(ctx.R13 + 12u, ctx.R2);
			ctx.R1 = 0x301u;
			AGBModern.Memory.Write32(ctx.R13 + 16u, ctx.R1);
			ctx.R1 = 0u;
			// R0 is passed through unchanged from the caller, and R1–R3 are all zero.
			uint portrait = 0u;
			ctx.N = (int)portrait < 0;
			ctx.Z = portrait == 0u;
			ctx.R3 = portrait;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08010C2Du;
			Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08010C2Cu)) {
				return;
			}

			// draw the message until it reports completion
			while (true) {
				// Each pass runs one DrawDialogueBoxString_Async step, one
				// WorldMap_RunFrameActions call and one sub_80144A4 check, in that order.
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
					LibRecomp.Recomp.HandleEvents(ctx);
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08010C31u;
				Funcs.DrawDialogueBoxString_Async(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08010C30u)) {
					return;
				}

				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08010C35u;
				Funcs.WorldMap_RunFrameActions(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08010C34u)) {
					return;
				}

				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = ctx.R13 + 20u;
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08010C3Bu;
				Funcs.sub_80144A4(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08010C3Au)) {
					return;
				}

				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				uint status = ctx.R0;
				uint done = 0u;
				uint difference = status - done;
				ctx.N = (int)difference < 0;
				ctx.Z = difference == 0u;
				ctx.C = status >= done;
				ctx.V = (int)((status ^ done) & (status ^ difference)) < 0;
				// A zero result in R0 from sub_80144A4 ends the loop. Any other value repeats the
				// pass.
				if (ctx.Z) {
					break;
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}

			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			// R4 starts at 9, and the loop below exits once it goes negative. For example, 9 down
			// to 0 gives ten WorldMap_RunFrameActions calls.
			uint waitFrames = 9u;
			ctx.N = (int)waitFrames < 0;
			ctx.Z = waitFrames == 0u;
			ctx.R4 = waitFrames;

			// keep running frame actions for a few more frames
			while (true) {
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
					LibRecomp.Recomp.HandleEvents(ctx);
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08010C45u;
				Funcs.WorldMap_RunFrameActions(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08010C44u)) {
					return;
				}

				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R4 = ctx.R4 - 1u;
				uint remaining = ctx.R4;
				uint limit = 0u;
				uint difference = remaining - limit;
				ctx.N = (int)difference < 0;
				ctx.Z = difference == 0u;
				ctx.C = remaining >= limit;
				ctx.V = (int)((remaining ^ limit) & (remaining ^ difference)) < 0;
				if (ctx.N != ctx.V) {
					break;
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}

			AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			// Releases the 24 bytes of locals so that SP points at the saved R4.
			ctx.R13 = ctx.R13 + 24u;

			// pop {r4}
			uint popBase = ctx.R13;
			ctx.R4 = AGBModern.Memory.Read32(popBase, 1191200512u);
			ctx.R13 = popBase + 4u;

			// pop {r0}; bx r0
			popBase = ctx.R13;
			ctx.R0 = AGBModern.Memory.Read32(popBase, 0u);
			ctx.R13 = popBase + 4u;
			uint target = ctx.R0;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
			// Targets other than returnAddress that fall in [0x08010C12, 0x08010C58), the range
			// holding this method's resume addresses, raise JumpError. All other targets go to
			// IndirectJump.
			if ((target & 0xFFFFFFFEu) != returnAddress) {
				if ((target & 0xFFFFFFFEu) - 0x08010C12u < 0x46u) {
					throw LibRecomp.Recomp.JumpError("PrintDialogueMessage_Async", 0x08010C50u, target);
				}
				LibRecomp.Recomp.IndirectJump(ctx, target);
			}
		}
    }
}
