/*
 * Emulates four Thumb routines against the register context in `ctx`. Arguments arrive in R0–R3
 * and on the stack at R13, data moves through `Memory`, and each block charges cycles to
 * `Scheduler` so timed events fire through `Recomp.HandleEvents`. The first two call a height
 * helper and store its adjusted 16-bit result in two halfword fields of the struct at R0. The
 * other two fill a struct from an array of 8-byte entries: they pick an index by key or by a
 * marker byte, hand the entry count to sub_8013134 and sub_80137B0 for the sub-struct at +0x14,
 * and set the flag fields at +0x48 to +0x4E. Each routine pops its return address into R0 and
 * checks it against the link register seen on entry.
 */
using LibRecomp;
using AGBModern;
using int8_t = System.SByte;
using uint8_t = System.Byte;
using int16_t = System.Int16;
using uint16_t = System.UInt16;
using int32_t = System.Int32;
using uint32_t = System.UInt32;
using int64_t = System.Int64;
using uint64_t = System.UInt64;
using ptrdiff_t = System.Int32;
using size_t = System.UInt32;
using intptr_t = System.Int32;
using uintptr_t = System.UInt32;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the struct pointer in R0 and a value in R1, and calls CalcEntriesTotalHeight with
        /// R0 set to that value and R1 set to 12. The result, raised by 2 when the struct's word at
        /// +4 equals 6, is written to the halfwords at +0xE and +0x10.
        /// </summary>
        public static void sub_8012D08(RecompContext ctx) {
            uint r14 = ctx.R14 & ~1u; // LR exactly as BX Rn set it (for jump targets)

			// The entry block's fetch cost is charged first; if that reaches the next scheduled
			// event, pending events run before any register or memory changes.
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			{
				// Pushes R4 and LR as one two-word block. R4 then holds the struct pointer across
				// the call, and the LR slot is what the final pop returns through.
				uint32_t sp = ctx.R13 - 8;
				Memory.Write32(sp, ctx.R4);
				Memory.Write32(sp + 4, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
				ctx.R13 = sp;
			}
			ctx.R4 = ctx.R0;
			{
				uint32_t op1 = ctx.R1, op2 = 0, res = (uint32_t)(op1 + op2);
				ctx.C = res < op1;
				ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
				ctx.R0 = res;
			}
			{
				uint32_t res = 12;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.R1 = res;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// LR gets the return point with bit 0 set for Thumb state. After the call, an unwind
			// in progress continues here only if TryResumeAt accepts this address; otherwise the
			// method returns so the unwind keeps going outward.
			ctx.R14 = 0x08012d14U | 1U;
			Funcs.CalcEntriesTotalHeight(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08012d14U)) return;

			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
			// Shifting left and then arithmetic-right by 16 sign-extends the result's low halfword
			// into R1; for example, 0x0001FFF0 becomes 0xFFFFFFF0 (-16).
			ctx.R0 = ctx.R0 << 16;
			ctx.R1 = (uint32_t)((int32_t)(ctx.R0) >> 16);
			ctx.R0 = Word(ctx.R4 + 0x4U, 0xd102d102U);
			{
				// Only Z from this compare of the word at +4 with 6 decides the branch.
				uint32_t op1 = ctx.R0, op2 = 6, res = op1 - op2;
				ctx.Z = res == 0;
				ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
			}
			if (!ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				// When the word equals 6, the value grows by 2 and is sign-extended again, so
				// 0x7FFF becomes 0x8001 and reads as -32767.
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				{
					uint32_t op1 = ctx.R1, op2 = 2, res = (uint32_t)(op1 + op2);
					ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
					ctx.R0 = res;
				}
				ctx.R0 = ctx.R0 << 16;
				ctx.R1 = (uint32_t)((int32_t)(ctx.R0) >> 16);
			}

			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 3, 0);
			// Keeps the low 16 bits zero-extended, so -14 (0xFFFFFFF2) becomes 0xFFF2, the value
			// both halfword stores write.
			ctx.R0 = ctx.R1 << 16;
			{
				uint32_t res = ctx.R0 >> 16;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.C = (ctx.R0 & 0x8000U) != 0;
				ctx.R0 = res;
			}
			Memory.Write16(ctx.R4 + 0xeU, (uint16_t)(ctx.R0));
			Memory.Write16(ctx.R4 + 0x10U, (uint16_t)(ctx.R0));

			{
				// Restores R4, then pops the saved LR into R0 instead of PC, so the return passes
				// through the target check below.
				uint32_t sp = ctx.R13;
				ctx.R4 = Memory.Read32(sp, 0x47004700U);
				ctx.R13 = sp + 4;
			}
			{
				uint32_t sp = ctx.R13;
				ctx.R0 = Memory.Read32(sp, 0U);
				ctx.R13 = sp + 4;
			}
			{
				uint32_t target = ctx.R0;
				Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
				// A target equal to the entry LR is a plain return. A target inside this routine's
				// own address span raises JumpError with the routine name and the return
				// instruction's address, and any other target goes to IndirectJump.
				if ((target & ~1u) != r14) {
					if ((target & ~1u) - 0x08012d0aU < 0x28U) throw Recomp.JumpError("sub_8012D08", 0x08012d30U, target);
					Recomp.IndirectJump(ctx, target);
				}
			}
		}

        /// <summary>
        /// Same steps as sub_8012D08, except the helper is CalcTwoLinesEntriesTotalHeight with 24
        /// as its second argument. The +2 rule for a word of 6 at +4 and the two fields written are
        /// unchanged.
        /// </summary>
        public static void sub_8012D34(RecompContext ctx) {
            uint r14 = ctx.R14 & ~1u; // LR exactly as BX Rn set it (for jump targets)

			Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			{
				uint32_t sp = ctx.R13 - 8;
				Memory.Write32(sp, ctx.R4);
				Memory.Write32(sp + 4, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
				ctx.R13 = sp;
			}
			ctx.R4 = ctx.R0;
			{
				uint32_t op1 = ctx.R1, op2 = 0, res = (uint32_t)(op1 + op2);
				ctx.C = res < op1;
				ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
				ctx.R0 = res;
			}
			{
				uint32_t res = 24;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.R1 = res;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08012d40U | 1U;
			Funcs.CalcTwoLinesEntriesTotalHeight(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08012d40U)) return;

			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
			ctx.R0 = ctx.R0 << 16;
			ctx.R1 = (uint32_t)((int32_t)(ctx.R0) >> 16);
			ctx.R0 = Word(ctx.R4 + 0x4U, 0xd102d102U);
			{
				uint32_t op1 = ctx.R0, op2 = 6, res = op1 - op2;
				ctx.Z = res == 0;
				ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
			}
			if (!ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				{
					uint32_t op1 = ctx.R1, op2 = 2, res = (uint32_t)(op1 + op2);
					ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
					ctx.R0 = res;
				}
				ctx.R0 = ctx.R0 << 16;
				ctx.R1 = (uint32_t)((int32_t)(ctx.R0) >> 16);
			}

			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 3, 0);
			ctx.R0 = ctx.R1 << 16;
			{
				uint32_t res = ctx.R0 >> 16;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.C = (ctx.R0 & 0x8000U) != 0;
				ctx.R0 = res;
			}
			Memory.Write16(ctx.R4 + 0xeU, (uint16_t)(ctx.R0));
			Memory.Write16(ctx.R4 + 0x10U, (uint16_t)(ctx.R0));

			{
				uint32_t sp = ctx.R13;
				ctx.R4 = Memory.Read32(sp, 0x47004700U);
				ctx.R13 = sp + 4;
			}
			{
				uint32_t sp = ctx.R13;
				ctx.R0 = Memory.Read32(sp, 0U);
				ctx.R13 = sp + 4;
			}
			{
				uint32_t target = ctx.R0;
				Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
				if ((target & ~1u) != r14) {
					if ((target & ~1u) - 0x08012d36U < 0x28U) throw Recomp.JumpError("sub_8012D34", 0x08012d5cU, target);
					Recomp.IndirectJump(ctx, target);
				}
			}
		}

        /// <summary>
        /// Takes R0 as the struct, R1 as the entry array, R2 as a pointer stored at +8 and R3 as a
        /// value stored at +0xC. It also reads two stack words: a key to search for, and a value
        /// stored at +0x10 and passed to sub_8013134.
        /// </summary>
        public static void sub_8012D60(RecompContext ctx) {
            uint r14 = ctx.R14 & ~1u; // LR exactly as BX Rn set it (for jump targets)

			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 4, 3, 2);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			{
				// Saves R4–R7 and LR, then R8–R10 through R5–R7, because a Thumb push takes only
				// low registers. These eight words put the caller's stack arguments at sp+0x20.
				uint32_t sp = ctx.R13 - 20;
				Memory.Write32(sp, ctx.R4);
				Memory.Write32(sp + 4, ctx.R5);
				Memory.Write32(sp + 8, ctx.R6);
				Memory.Write32(sp + 12, ctx.R7);
				Memory.Write32(sp + 16, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
				ctx.R13 = sp;
			}
			ctx.R7 = ctx.R10;
			ctx.R6 = ctx.R9;
			ctx.R5 = ctx.R8;
			{
				uint32_t sp = ctx.R13 - 12;
				Memory.Write32(sp, ctx.R5);
				Memory.Write32(sp + 4, ctx.R6);
				Memory.Write32(sp + 8, ctx.R7);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
				ctx.R13 = sp;
			}
			ctx.R4 = ctx.R0;
			ctx.R5 = ctx.R3;
			// The first stack argument is the key compared against each entry's word at +4.
			ctx.R7 = Word(ctx.R13 + 0x20U, 0x26012601U);
			// R3 is the entry index, R6 the matched index (starting at -1 for none), and R12 the
			// fallback index (starting at 0).
			ctx.R3 = 0;
			ctx.R6 = 1;
			ctx.R6 = 0u - ctx.R6;
			ctx.R12 = ctx.R3;
			ctx.R0 = Word(ctx.R13 + 0x24U, 0x60616061U);
			Memory.Write32(ctx.R4 + 0x10U, ctx.R0);
			Memory.Write32(ctx.R4 + 0x4U, ctx.R1);
			Memory.Write32(ctx.R4 + 0x8U, ctx.R2);
			// A zero pointer for +8 is replaced by a fixed ROM address, so that field is not left
			// zero.
			ctx.Z = ctx.R2 == 0;
			if (!ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
				ctx.R0 = 0x080d47b8U;
				Memory.Write32(ctx.R4 + 0x8U, ctx.R0);
			}

			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(12, 1, 1, 1, 0);
			Memory.Write32(ctx.R4 + 0xcU, ctx.R5);
			// A zero leading word in the first entry means the array is empty and the scan is
			// skipped.
			ctx.R0 = Word(ctx.R1, 0x35143514U);
			ctx.R5 = ctx.R4;
			// R5 points at the sub-struct at +0x14 used by both calls, and R8–R10 hold the
			// addresses of the three flag bytes so they survive those calls.
			ctx.R5 = ctx.R5 + 0x14U;
			ctx.R2 = 0x4c;
			ctx.R2 = ctx.R2 + ctx.R4;
			ctx.R8 = ctx.R2;
			ctx.R2 = 0x4d;
			ctx.R2 = ctx.R2 + ctx.R4;
			ctx.R9 = ctx.R2;
			ctx.R2 = 0x4e;
			ctx.R2 = ctx.R2 + ctx.R4;
			ctx.R10 = ctx.R2;
			ctx.Z = ctx.R0 == 0;
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				// Walks 8-byte entries whose word 0 points to bytes and whose word 4 is a key. The
				// walk ends when the next entry's word 0 is zero, leaving R3 equal to the entry
				// count.
				while (true) {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					// The event check repeats on every pass, so a long array cannot hold back
					// scheduled events.
					if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
					{
						// A negative key skips the match test. Otherwise each entry whose key
						// equals R7 overwrites R6, so the last match wins.
						uint32_t op1 = ctx.R7, op2 = 0, res = op1 - op2;
						ctx.N = (int)(res) < 0;
						ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
					}
					if (ctx.N != ctx.V) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
						ctx.R0 = Word(ctx.R1 + 0x4U, 0xd100d100U);
						ctx.Z = (uint32_t)(ctx.R7 - ctx.R0) == 0;
						if (!ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							ctx.R6 = ctx.R3;
						}
					}
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
					// An entry whose pointed-to first byte is 42 sets R12, again keeping the last
					// such index.
					ctx.R0 = Word(ctx.R1, 0x282a282aU);
					ctx.R0 = Memory.Read8(ctx.R0, 0xd100d100U);
					ctx.Z = (uint32_t)(ctx.R0 - 42U) == 0;
					if (!ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						ctx.R12 = ctx.R3;
					}
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
					ctx.R1 = ctx.R1 + 0x8U;
					ctx.R3 = ctx.R3 + 1U;
					ctx.R0 = Word(ctx.R1, 0xd1efd1efU);
					ctx.Z = ctx.R0 == 0;
					if (ctx.Z) break;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			}

			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			{
				// If no key matched, R6 takes R12. For example, key 3 with keys [1,3,3] gives 2;
				// key -1 with first bytes [42,0,42] gives 2; no match and no 42 gives 0.
				uint32_t op1 = ctx.R6, op2 = 0, res = op1 - op2;
				ctx.N = (int)(res) < 0;
				ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
			}
			if (ctx.N == ctx.V) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				ctx.R6 = ctx.R12;
			}

			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
			ctx.R0 = ctx.R5;
			{
				uint32_t op1 = ctx.R3, op2 = 0, res = (uint32_t)(op1 + op2);
				ctx.N = (int)(res) < 0;
				ctx.Z = res == 0;
				ctx.C = res < op1;
				ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
				ctx.R1 = res;
			}
			// sub_8013134 receives the sub-struct, the entry count and the second stack argument.
			ctx.R2 = Word(ctx.R13 + 0x24U, 0xf9aff9afU);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08012dd6U | 1U;
			Funcs.sub_8013134(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08012dd6U)) return;

			Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
			// R6 is at least 0 after the fallback, so the halfword at +0x2C holds a real index, or
			// 0 for an empty array.
			Memory.Write16(ctx.R4 + 0x2cU, (uint16_t)(ctx.R6));
			{
				uint32_t op1 = ctx.R5, op2 = 0, res = (uint32_t)(op1 + op2);
				ctx.C = res < op1;
				ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
				ctx.R0 = res;
			}
			{
				uint32_t res = 0;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.R1 = res;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08012de0U | 1U;
			// sub_80137B0 receives the sub-struct and 0.
			Funcs.sub_80137B0(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08012de0U)) return;

			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 4, 5, 2, 1);
			// All three flag bytes are set to 1, and 1 minus 2 leaves -1 (0xFFFFFFFF) for the word
			// at +0x48.
			ctx.R0 = 1;
			ctx.R1 = ctx.R8;
			Memory.Write8(ctx.R1, (uint8_t)(ctx.R0));
			ctx.R2 = ctx.R9;
			Memory.Write8(ctx.R2, (uint8_t)(ctx.R0));
			ctx.R1 = ctx.R10;
			Memory.Write8(ctx.R1, (uint8_t)(ctx.R0));
			{
				uint32_t op1 = ctx.R0, op2 = 2, res = op1 - op2;
				ctx.N = (int)(res) < 0;
				ctx.Z = res == 0;
				ctx.C = op1 >= op2;
				ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
				ctx.R0 = res;
			}
			Memory.Write32(ctx.R4 + 0x48U, ctx.R0);

			{
				// Pops the saved R8–R10 through R3–R5 and moves them back, mirroring the pushes in
				// reverse.
				uint32_t sp = ctx.R13;
				ctx.R3 = Memory.Read32(sp, 0x46a146a1U);
				ctx.R4 = Memory.Read32(sp + 4, 0x46a146a1U);
				ctx.R5 = Memory.Read32(sp + 8, 0x46a146a1U);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
				ctx.R13 = sp + 12;
			}
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			ctx.R10 = ctx.R5;
			{
				uint32_t sp = ctx.R13;
				ctx.R4 = Memory.Read32(sp, 0x47004700U);
				ctx.R5 = Memory.Read32(sp + 4, 0x47004700U);
				ctx.R6 = Memory.Read32(sp + 8, 0x47004700U);
				ctx.R7 = Memory.Read32(sp + 12, 0x47004700U);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
				ctx.R13 = sp + 16;
			}
			{
				uint32_t sp = ctx.R13;
				ctx.R0 = Memory.Read32(sp, 0x47b847b8U);
				ctx.R13 = sp + 4;
			}
			{
				uint32_t target = ctx.R0;
				Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
				if ((target & ~1u) != r14) {
					// Same return check as above, covering this routine's longer span.
					if ((target & ~1u) - 0x08012d62U < 0xa2U) throw Recomp.JumpError("sub_8012D60", 0x08012dfeU, target);
					Recomp.IndirectJump(ctx, target);
				}
			}
		}

        /// <summary>
        /// Uses the same entry scan as sub_8012D60 with different roles. R0 is the struct and R1
        /// the entry array; R2 and R3 go to +8 and +0xC; the first stack word is the key and the
        /// second goes to +0x10 and sub_8013134. Here both calls happen before the struct fields
        /// are written, and the byte at +0x4E is set to 0 instead of 1.
        /// </summary>
        public static void sub_8012E04(RecompContext ctx) {
            uint r14 = ctx.R14 & ~1u; // LR exactly as BX Rn set it (for jump targets)

			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 4, 0, 2);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			{
				uint32_t sp = ctx.R13 - 20;
				Memory.Write32(sp, ctx.R4);
				Memory.Write32(sp + 4, ctx.R5);
				Memory.Write32(sp + 8, ctx.R6);
				Memory.Write32(sp + 12, ctx.R7);
				Memory.Write32(sp + 16, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
				ctx.R13 = sp;
			}
			// Only R8 and R9 are saved as high registers, so seven pushed words put the caller's
			// stack arguments at sp+0x1C.
			ctx.R7 = ctx.R9;
			ctx.R6 = ctx.R8;
			{
				uint32_t sp = ctx.R13 - 8;
				Memory.Write32(sp, ctx.R6);
				Memory.Write32(sp + 4, ctx.R7);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
				ctx.R13 = sp;
			}
			// R7, R8 and R9 keep the entry array and the +8/+0xC values across the calls.
			ctx.R5 = ctx.R0;
			ctx.R7 = ctx.R1;
			ctx.R8 = ctx.R2;
			ctx.R9 = ctx.R3;
			ctx.R3 = Word(ctx.R13 + 0x1cU, 0x26012601U);
			ctx.R1 = 0;
			ctx.R6 = 1;
			ctx.R6 = 0u - ctx.R6;
			ctx.R4 = 0;
			ctx.R0 = Word(ctx.R7, 0xd010d010U);
			ctx.Z = ctx.R0 == 0;
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				// R2 is the walking cursor, R1 the index, R6 the match and R4 the fallback.
				ctx.R2 = ctx.R7;
				while (true) {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
					{
						uint32_t op1 = ctx.R3, op2 = 0, res = op1 - op2;
						ctx.N = (int)(res) < 0;
						ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
					}
					if (ctx.N != ctx.V) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
						ctx.R0 = Word(ctx.R2 + 0x4U, 0xd100d100U);
						ctx.Z = (uint32_t)(ctx.R3 - ctx.R0) == 0;
						if (!ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						} else {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							ctx.R6 = ctx.R1;
						}
					}
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
					ctx.R0 = Word(ctx.R2, 0x282a282aU);
					ctx.R0 = Memory.Read8(ctx.R0, 0xd100d100U);
					ctx.Z = (uint32_t)(ctx.R0 - 42U) == 0;
					if (!ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						ctx.R4 = ctx.R1;
					}
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
					ctx.R2 = ctx.R2 + 0x8U;
					ctx.R1 = ctx.R1 + 1U;
					ctx.R0 = Word(ctx.R2, 0xd1efd1efU);
					ctx.Z = ctx.R0 == 0;
					if (ctx.Z) break;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			}

			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			{
				uint32_t op1 = ctx.R6, op2 = 0, res = op1 - op2;
				ctx.N = (int)(res) < 0;
				ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
			}
			if (ctx.N == ctx.V) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				ctx.R6 = ctx.R4;
			}

			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
			// Once the fallback is folded into R6, R4 is free to hold the sub-struct address for
			// both calls.
			ctx.R4 = ctx.R5;
			ctx.R4 = ctx.R4 + 0x14U;
			{
				uint32_t op1 = ctx.R4, op2 = 0, res = (uint32_t)(op1 + op2);
				ctx.N = (int)(res) < 0;
				ctx.Z = res == 0;
				ctx.C = res < op1;
				ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
				ctx.R0 = res;
			}
			ctx.R2 = Word(ctx.R13 + 0x20U, 0xf96ef96eU);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08012e58U | 1U;
			Funcs.sub_8013134(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08012e58U)) return;

			Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
			Memory.Write16(ctx.R5 + 0x2cU, (uint16_t)(ctx.R6));
			{
				uint32_t op1 = ctx.R4, op2 = 0, res = (uint32_t)(op1 + op2);
				ctx.C = res < op1;
				ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
				ctx.R0 = res;
			}
			{
				uint32_t res = 0;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.R1 = res;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 0x08012e62U | 1U;
			Funcs.sub_80137B0(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08012e62U)) return;

			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
			// The second stack argument is read again because R2 was used for the call.
			ctx.R0 = Word(ctx.R13 + 0x20U, 0x46404640U);
			Memory.Write32(ctx.R5 + 0x10U, ctx.R0);
			ctx.R0 = ctx.R8;
			Memory.Write32(ctx.R5 + 0x8U, ctx.R0);
			ctx.Z = ctx.R0 == 0;
			if (!ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
				// A zero R8 is replaced by the same fixed ROM address that sub_8012D60 uses.
				ctx.R0 = 0x080d47b8U;
				Memory.Write32(ctx.R5 + 0x8U, ctx.R0);
			}

			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 5, 6, 3, 1);
			ctx.R0 = ctx.R9;
			Memory.Write32(ctx.R5 + 0xcU, ctx.R0);
			Memory.Write32(ctx.R5 + 0x4U, ctx.R7);
			ctx.R1 = ctx.R5;
			// Clears the byte at +0x4E and sets +0x4C and +0x4D to 1.
			ctx.R1 = ctx.R1 + 0x4eU;
			ctx.R0 = 0;
			Memory.Write8(ctx.R1, (uint8_t)(ctx.R0));
			ctx.R0 = ctx.R5;
			ctx.R0 = ctx.R0 + 0x4cU;
			ctx.R1 = 1;
			Memory.Write8(ctx.R0, (uint8_t)(ctx.R1));
			ctx.R0 = ctx.R0 + 1U;
			Memory.Write8(ctx.R0, (uint8_t)(ctx.R1));
			ctx.R0 = 1;
			{
				// 0 minus 1 yields -1 for +0x48, the same value sub_8012D60 stores.
				uint32_t op1 = 0, op2 = ctx.R0, res = op1 - op2;
				ctx.N = (int)(res) < 0;
				ctx.Z = res == 0;
				ctx.C = op1 >= op2;
				ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
				ctx.R0 = res;
			}
			Memory.Write32(ctx.R5 + 0x48U, ctx.R0);

			{
				// Restores R8 and R9 through R3 and R4 before popping the low registers.
				uint32_t sp = ctx.R13;
				ctx.R3 = Memory.Read32(sp, 0x46a146a1U);
				ctx.R4 = Memory.Read32(sp + 4, 0x46a146a1U);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
				ctx.R13 = sp + 8;
			}
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			{
				uint32_t sp = ctx.R13;
				ctx.R4 = Memory.Read32(sp, 0x47004700U);
				ctx.R5 = Memory.Read32(sp + 4, 0x47004700U);
				ctx.R6 = Memory.Read32(sp + 8, 0x47004700U);
				ctx.R7 = Memory.Read32(sp + 12, 0x47004700U);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
				ctx.R13 = sp + 16;
			}
			{
				uint32_t sp = ctx.R13;
				ctx.R0 = Memory.Read32(sp, 0U);
				ctx.R13 = sp + 4;
			}
			{
				uint32_t target = ctx.R0;
				Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
				if ((target & ~1u) != r14) {
					// Any target other than the entry LR that falls inside this routine's span
					// raises JumpError.
					if ((target & ~1u) - 0x08012e06U < 0x9eU) throw Recomp.JumpError("sub_8012E04", 0x08012e9cU, target);
					Recomp.IndirectJump(ctx, target);
				}
			}
		}
    }
}
