/*
 * These routines run on a RecompContext register set. Each one adds its cycle cost to Scheduler
 * and calls HandleEvents once the count reaches NextEvent. Four short routines follow the word
 * pointer stored at R0+112 and write 0 or 1 into two bytes behind it. The longer routines push
 * registers onto the R13 stack, call helpers with arguments in R0–R3, wait between steps through
 * DungeonWaitFrames_Async, and restore the stack before leaving. CutsceneLookAroundEffect_Async
 * calls CutsceneLookDir_Async three times, and CutsceneLookDir_Async steps the byte at offset 70
 * until it equals the requested value. Every routine ends by comparing its return target with the
 * R14 it received: a match returns to the C# caller, and any other target goes through
 * Recomp.IndirectJump.
 */
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs {
	public static partial class Original {
		/// <summary>
		/// Writes 1 to the bytes at offsets 348 and 349 behind the pointer held at R0+112.
		/// </summary>
		public static void sub_80868F4(RecompContext ctx) {
			// The return address with bit 0 cleared is kept so the final jump can tell a plain
			// return from a changed target.
			uint r14Add = ctx.R14 & ~1U;
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 3, 2, 1);
			// Pending events are serviced before any memory is touched once the cycle count
			// reaches the scheduler deadline.
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			ctx.R1 = Loads.Word(ctx.R0 + 112, 5374034);
			// 174 << 1 = 348, so R1 ends up 348 bytes past the loaded pointer.
			ctx.R2 = 174;
			ctx.R2 = ctx.R2 << 1;
			ctx.R1 = ctx.R1 + ctx.R2;
			ctx.R2 = 1;
			Memory.Write8(ctx.R1, (byte)ctx.R2);
			// The word at R0+112 is read again because R0 still holds the caller's argument;
			// adding 349 addresses the byte right after offset 348.
			ctx.R0 = Loads.Word(ctx.R0 + 112, 406853696);
			ctx.R1 = 349;
			uint sum = ctx.R0 + ctx.R1;
			// The flags follow an ADD: C is set when the unsigned sum wraps (sum < R0), and V is
			// set when both operands share a sign that the result lacks.
			ctx.N = (int)sum < 0;
			ctx.Z = sum == 0;
			ctx.C = sum < ctx.R0;
			ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
			ctx.R0 = sum;
			Memory.Write8(ctx.R0, (byte)ctx.R2);
			// When R14 still matches the entry value, nothing happens and the method simply
			// returns.
			uint target = ctx.R14;
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
			if ((target & ~1U) != r14Add) {
				// Unsigned subtraction makes any target below 134768886 wrap to a huge value, so
				// only targets 134768886 through 134768911 throw.
				if ((target & ~1U) - 134768886 < 26) {
					throw Recomp.JumpError("sub_80868F4", 134768904, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}
		/// <summary>
		/// This is the same sequence as sub_80868F4, but it writes 0 to both bytes, and its error
		/// window starts at 134768914.
		/// </summary>
		public static void sub_8086910(RecompContext ctx) {
			uint r14Add = ctx.R14 & ~1U;
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 3, 2, 1);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			ctx.R1 = Loads.Word(ctx.R0 + 112, 5374034);
			ctx.R2 = 174;
			ctx.R2 = ctx.R2 << 1;
			ctx.R1 = ctx.R1 + ctx.R2;
			// The single R2 = 0 value is used for both stores.
			ctx.R2 = 0;
			Memory.Write8(ctx.R1, (byte)ctx.R2);
			ctx.R0 = Loads.Word(ctx.R0 + 112, 406853696);
			ctx.R1 = 349;
			uint sum = ctx.R0 + ctx.R1;
			ctx.N = (int)sum < 0;
			ctx.Z = sum == 0;
			ctx.C = sum < ctx.R0;
			ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
			ctx.R0 = sum;
			Memory.Write8(ctx.R0, (byte)ctx.R2);
			uint target = ctx.R14;
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
			if ((target & ~1U) != r14Add) {
				if ((target & ~1U) - 134768914 < 26) {
					throw Recomp.JumpError("sub_8086910", 134768932, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}
		/// <summary>
		/// Runs four steps in turn: sub_80859F0 with R0 = 5, 6, 7 and then 0, each followed by
		/// DungeonWaitFrames_Async with R0 = 4 and R1 = 70.
		/// </summary>
		public static void sub_808692C(RecompContext ctx) {
			uint r14Add = ctx.R14 & ~1U;
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			// R14 is pushed because every nested call overwrites it.
			var local = ctx.R13;
			Memory.Write32(local - 4, ctx.R14);
			ctx.R13 = local - 4;
			ctx.N = false;
			ctx.Z = false;
			ctx.R0 = 5;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// R14 carries the resume address with bit 0 set; TryResumeAt gets the same address
			// with bit 0 cleared (134768949 − 1).
			ctx.R14 = 134768949;
			sub_80859F0(ctx);
			// If the callee leaves unwinding active and this call site cannot resume it, the
			// method returns at once and skips the remaining steps and the stack pop.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768948)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = 4;
			ctx.N = false;
			ctx.Z = false;
			ctx.R1 = 70;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134768957;
			DungeonWaitFrames_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768956)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.N = false;
			ctx.Z = false;
			ctx.R0 = 6;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134768963;
			sub_80859F0(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768962)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = 4;
			ctx.N = false;
			ctx.Z = false;
			ctx.R1 = 70;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134768971;
			DungeonWaitFrames_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768970)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.N = false;
			ctx.Z = false;
			ctx.R0 = 7;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134768977;
			sub_80859F0(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768976)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = 4;
			ctx.N = false;
			ctx.Z = false;
			ctx.R1 = 70;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134768985;
			DungeonWaitFrames_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768984)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.N = false;
			// Z is set here because this step's constant is 0.
			ctx.Z = true;
			ctx.R0 = 0;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134768991;
			sub_80859F0(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768990)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = 4;
			ctx.N = false;
			ctx.Z = false;
			ctx.R1 = 70;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134768999;
			DungeonWaitFrames_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134768998)) {
				return;
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			// The saved R14 is popped into R0, which returns R13 to its entry value.
			var local2 = ctx.R13;
			ctx.R0 = Memory.Read32(local2, 0U);
			ctx.R13 = local2 + 4;
			uint target = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
			if ((target & ~1U) != r14Add) {
				// A changed target throws when it falls inside the 60-byte window starting at
				// 134768942.
				if ((target & ~1U) - 134768942 < 60) {
					throw Recomp.JumpError("sub_808692C", 134769000, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}
		/// <summary>
		/// Turns the object three times with TransformDirection1 (parameters 4, 5, then 4). It
		/// applies each result through CutsceneLookDir_Async, passing R2 = 2, 1, then 2, and waits
		/// 15 frames after each turn.
		/// </summary>
		public static void CutsceneLookAroundEffect_Async(RecompContext ctx) {
			uint r14Add = ctx.R14 & ~1U;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			// R4, R5 and R14 are pushed as one 12-byte block, and SequentialSaving is subtracted
			// for the three consecutive stores.
			var local = ctx.R13;
			Memory.Write32(local - 12, ctx.R4);
			Memory.Write32(local - 12 + 4, ctx.R5);
			Memory.Write32(local - 12 + 8, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(local - 12, 3);
			ctx.R13 = local - 12;
			// R5 keeps the object pointer for the whole routine, because R0 is reused for
			// arguments and results.
			ctx.R5 = ctx.R0;
			// These lines read the byte at offset 70 behind the pointer stored at R5+112.
			ctx.R0 = Loads.Word(ctx.R5 + 112, 2013296640);
			ctx.R1 = 70;
			uint sum = ctx.R0 + ctx.R1;
			ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
			ctx.R0 = sum;
			ctx.R0 = Memory.Read8(ctx.R0, 369104384);
			// Shifting left 24 and then arithmetic right 24 sign-extends the byte: 0xFE becomes −2
			// and 0x03 stays 3.
			ctx.R0 = ctx.R0 << 24;
			// C takes bit 23, the last bit shifted out by the arithmetic shift.
			ctx.C = (ctx.R0 & 0x800000) != 0;
			ctx.R0 = (uint)((int)ctx.R0 >> 24);
			ctx.N = false;
			ctx.Z = false;
			// TransformDirection1 receives the current value in R0 and 4 in R1, and returns its
			// result in R0.
			ctx.R1 = 4;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134769025;
			TransformDirection1(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134769024)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
			// The result is sign-extended into R4 so the next turn can start from it.
			ctx.R4 = ctx.R0;
			ctx.R4 = ctx.R4 << 24;
			ctx.R4 = (uint)((int)ctx.R4 >> 24);
			// CutsceneLookDir_Async gets the object in R0, a per-step wait of 4 in R1, 2 in R2 and
			// the target in R3.
			ctx.R0 = ctx.R5;
			ctx.R1 = 4;
			ctx.R2 = 2;
			ctx.N = (int)ctx.R4 < 0;
			ctx.Z = ctx.R4 == 0;
			ctx.C = false;
			ctx.V = false;
			ctx.R3 = ctx.R4 + 0;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134769043;
			CutsceneLookDir_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134769042)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			// Each wait in this file passes 70 as R1; here R0 = 15.
			ctx.R0 = 15;
			ctx.N = false;
			ctx.Z = false;
			ctx.R1 = 70;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134769051;
			DungeonWaitFrames_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134769050)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.C = false;
			ctx.V = false;
			ctx.R0 = ctx.R4 + 0;
			ctx.N = false;
			ctx.Z = false;
			// The second turn transforms the previous result with 5 instead of 4, and passes 1 in
			// R2 to CutsceneLookDir_Async.
			ctx.R1 = 5;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134769059;
			TransformDirection1(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134769058)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
			ctx.R4 = ctx.R0;
			ctx.R4 = ctx.R4 << 24;
			ctx.R4 = (uint)((int)ctx.R4 >> 24);
			ctx.R0 = ctx.R5;
			ctx.R1 = 4;
			ctx.R2 = 1;
			ctx.N = (int)ctx.R4 < 0;
			ctx.Z = ctx.R4 == 0;
			ctx.C = false;
			ctx.V = false;
			ctx.R3 = ctx.R4 + 0;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134769077;
			CutsceneLookDir_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134769076)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = 15;
			ctx.N = false;
			ctx.Z = false;
			ctx.R1 = 70;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134769085;
			DungeonWaitFrames_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134769084)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.C = false;
			ctx.V = false;
			ctx.R0 = ctx.R4 + 0;
			ctx.N = false;
			ctx.Z = false;
			ctx.R1 = 4;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134769093;
			TransformDirection1(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134769092)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
			// The third result goes straight to R3; R4 is left unchanged because only the restore
			// from the stack follows.
			ctx.R3 = ctx.R0;
			ctx.R3 = ctx.R3 << 24;
			ctx.R3 = (uint)((int)ctx.R3 >> 24);
			ctx.C = false;
			ctx.V = false;
			ctx.R0 = ctx.R5;
			ctx.R1 = 4;
			ctx.N = false;
			ctx.Z = false;
			ctx.R2 = 2;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134769109;
			CutsceneLookDir_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134769108)) {
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = 15;
			ctx.N = false;
			ctx.Z = false;
			ctx.R1 = 70;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134769117;
			DungeonWaitFrames_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134769116)) {
				return;
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			// R4 and R5 are restored, then the return address is popped into R0, leaving R13 12
			// bytes higher, at its entry value.
			var local2 = ctx.R13;
			ctx.R4 = Memory.Read32(local2, 1191200512U);
			ctx.R5 = Memory.Read32(local2 + 4, 1191200512U);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(local2, 2);
			ctx.R13 = local2 + 8;
			var local3 = ctx.R13;
			ctx.R0 = Memory.Read32(local3, 0U);
			ctx.R13 = local3 + 4;
			uint target = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
			if ((target & ~1U) != r14Add) {
				// A changed target throws when it lies in the 116-byte window starting at
				// 134769006.
				if ((target & ~1U) - 134769006 < 116) {
					throw Recomp.JumpError("CutsceneLookAroundEffect_Async", 134769120, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}
		/// <summary>
		/// Moves the byte at offset 70 behind the pointer at R0+112 toward the target in R3, one
		/// TransformDirection2 step at a time, waiting R1 frames after each step.
		/// </summary>
		public static void CutsceneLookDir_Async(RecompContext ctx) {
			uint r14Add = ctx.R14 & ~1U;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 2, 4, 0, 2);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			// R4–R7 and R14 are pushed as a 20-byte block.
			var local = ctx.R13;
			Memory.Write32(local - 20, ctx.R4);
			Memory.Write32(local - 20 + 4, ctx.R5);
			Memory.Write32(local - 20 + 8, ctx.R6);
			Memory.Write32(local - 20 + 12, ctx.R7);
			Memory.Write32(local - 20 + 16, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(local - 20, 5);
			ctx.R13 = local - 20;
			// R8 and R9 are copied through R6 and R7 and pushed, because this routine uses them to
			// hold arguments; the epilogue puts them back.
			ctx.R7 = ctx.R9;
			ctx.R6 = ctx.R8;
			var local2 = ctx.R13;
			Memory.Write32(local2 - 8, ctx.R6);
			Memory.Write32(local2 - 8 + 4, ctx.R7);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(local2 - 8, 2);
			ctx.R13 = local2 - 8;
			// R7 holds the object and R9 the wait count. R8 is R2 cut to its low byte (0x1FF
			// becomes 0xFF), and R6 is R3 sign-extended as the target.
			ctx.R7 = ctx.R0;
			ctx.R9 = ctx.R1;
			ctx.R2 = ctx.R2 << 24;
			ctx.R2 = ctx.R2 >> 24;
			ctx.R8 = ctx.R2;
			ctx.R3 = ctx.R3 << 24;
			ctx.R6 = (uint)((int)ctx.R3 >> 24);
			ctx.R0 = Loads.Word(ctx.R7 + 112, 603988992);
			ctx.R0 = ctx.R0 + 70;
			ctx.R4 = 0;
			// R4 takes the current value, read as a signed byte.
			ctx.R4 = (uint)(sbyte)Memory.Read8(ctx.R0 + ctx.R4, 3491024916);
			uint idx = ctx.R4 - ctx.R6;
			ctx.N = (int)idx < 0;
			ctx.Z = idx == 0;
			ctx.C = ctx.R4 >= ctx.R6;
			ctx.V = (int)((ctx.R4 ^ ctx.R6) & (ctx.R4 ^ idx)) < 0;
			// If the value already equals the target, the loop is skipped and no call or wait
			// happens.
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				// R5 keeps the byte's address for the writes inside the loop.
				ctx.R5 = ctx.R0;
				while (true) {
					Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
					// Events are checked on every pass, so a long turn still services the
					// scheduler.
					if (Scheduler.Cycles >= Scheduler.NextEvent) {
						Recomp.HandleEvents(ctx);
					}
					// TransformDirection2 receives the current value (R0), the target (R1) and the
					// R8 byte (R2); its sign-extended result becomes the new current value.
					ctx.R0 = ctx.R4 + 0;
					ctx.N = (int)ctx.R6 < 0;
					ctx.Z = ctx.R6 == 0;
					ctx.C = false;
					ctx.V = false;
					ctx.R1 = ctx.R6 + 0;
					ctx.R2 = ctx.R8 + 0;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134769171;
					TransformDirection2(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134769170)) {
						return;
					}
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 1, 0);
					ctx.R0 = ctx.R0 << 24;
					ctx.R4 = (uint)((int)ctx.R0 >> 24);
					// Only the low three bits are stored, so a result of 9 stores 1, while R4
					// keeps the full sign-extended result.
					ctx.R0 = 7;
					ctx.R0 = ctx.R0 & ctx.R4;
					Memory.Write8(ctx.R5, (byte)ctx.R0);
					// The stored byte is read back into R1 as the second argument of sub_806CE68,
					// with the object in R0.
					ctx.R1 = Memory.Read8(ctx.R5, 4159109094);
					ctx.N = (int)ctx.R7 < 0;
					ctx.Z = ctx.R7 == 0;
					ctx.C = false;
					ctx.V = false;
					ctx.R0 = ctx.R7 + 0;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134769189;
					sub_806CE68(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134769188)) {
						return;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					// Each step waits R9 frames, the count the caller passed in R1.
					ctx.R0 = ctx.R9 + 0;
					ctx.N = false;
					ctx.Z = false;
					ctx.R1 = 70;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134769197;
					DungeonWaitFrames_Async(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134769196)) {
						return;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					// The loop ends only when R4 equals the target exactly; the compare uses R4,
					// not the masked byte that was stored.
					uint idx2 = ctx.R4 - ctx.R6;
					ctx.N = (int)idx2 < 0;
					ctx.Z = idx2 == 0;
					ctx.C = ctx.R4 >= ctx.R6;
					ctx.V = (int)((ctx.R4 ^ ctx.R6) & (ctx.R4 ^ idx2)) < 0;
					if (ctx.Z) {
						break;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			}
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
			var local3 = ctx.R13;
			// The two words pushed after the first block are popped and moved back into R8 and R9
			// before R4–R7 are restored.
			ctx.R3 = Memory.Read32(local3, 1184974497U);
			ctx.R4 = Memory.Read32(local3 + 4, 1184974497U);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(local3, 2);
			ctx.R13 = local3 + 8;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			var local4 = ctx.R13;
			ctx.R4 = Memory.Read32(local4, 1191200512U);
			ctx.R5 = Memory.Read32(local4 + 4, 1191200512U);
			ctx.R6 = Memory.Read32(local4 + 8, 1191200512U);
			ctx.R7 = Memory.Read32(local4 + 12, 1191200512U);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(local4, 4);
			ctx.R13 = local4 + 16;
			var local5 = ctx.R13;
			// The return address is popped last, which returns R13 to its entry value.
			ctx.R0 = Memory.Read32(local5, 1862364929U);
			ctx.R13 = local5 + 4;
			uint target = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
			if ((target & ~1U) != r14Add) {
				// A changed target throws when it lies in the 86-byte window starting at
				// 134769126.
				if ((target & ~1U) - 134769126 < 86) {
					throw Recomp.JumpError("CutsceneLookDir_Async", 134769210, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}
		/// <summary>
		/// Writes 1 to the bytes at offsets 348 and 350 (175 &lt;&lt; 1) behind the pointer held at
		/// R0+112.
		/// </summary>
		public static void sub_8086A3C(RecompContext ctx) {
			uint r14Add = ctx.R14 & ~1U;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 3, 1, 1);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			ctx.R1 = Loads.Word(ctx.R0 + 112, 5374034);
			ctx.R2 = 174;
			ctx.R2 = ctx.R2 << 1;
			ctx.R1 = ctx.R1 + ctx.R2;
			ctx.R2 = 1;
			Memory.Write8(ctx.R1, (byte)ctx.R2);
			ctx.R0 = Loads.Word(ctx.R0 + 112, 4784201);
			ctx.R1 = 175;
			ctx.R1 = ctx.R1 << 1;
			// 350 is added to the reloaded pointer with full ADD flags, exactly as in the routines
			// above.
			uint sum = ctx.R0 + ctx.R1;
			ctx.N = (int)sum < 0;
			ctx.Z = sum == 0;
			ctx.C = sum < ctx.R0;
			ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
			ctx.R0 = sum;
			Memory.Write8(ctx.R0, (byte)ctx.R2);
			uint target = ctx.R14;
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
			if ((target & ~1U) != r14Add) {
				// Targets from 134769214 up to 22 bytes beyond throw; lower targets wrap and fall
				// through to IndirectJump.
				if ((target & ~1U) - 134769214 < 22) {
					throw Recomp.JumpError("sub_8086A3C", 134769234, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}
		/// <summary>
		/// Like sub_8086A3C, but the byte at offset 350 gets 0 from R3 while offset 348 still gets
		/// 1.
		/// </summary>
		public static void sub_8086A54(RecompContext ctx) {
			uint r14Add = ctx.R14 & ~1U;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 1, 1);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			ctx.R1 = Loads.Word(ctx.R0 + 112, 5374034);
			ctx.R2 = 174;
			ctx.R2 = ctx.R2 << 1;
			ctx.R1 = ctx.R1 + ctx.R2;
			ctx.R3 = 0;
			ctx.R2 = 1;
			Memory.Write8(ctx.R1, (byte)ctx.R2);
			ctx.R0 = Loads.Word(ctx.R0 + 112, 4784201);
			ctx.R1 = 175;
			ctx.R1 = ctx.R1 << 1;
			uint sum = ctx.R0 + ctx.R1;
			ctx.N = (int)sum < 0;
			ctx.Z = sum == 0;
			ctx.C = sum < ctx.R0;
			ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
			ctx.R0 = sum;
			// R3 rather than R2 supplies the stored value, which is why this byte becomes 0.
			Memory.Write8(ctx.R0, (byte)ctx.R3);
			uint target = ctx.R14;
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
			if ((target & ~1U) != r14Add) {
				// A changed target throws when it lies in the 24-byte window starting at
				// 134769238.
				if ((target & ~1U) - 134769238 < 24) {
					throw Recomp.JumpError("sub_8086A54", 134769260, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}
	}
}
