/*
 * Six routines run as C# methods against a shared RecompContext register file. Each one charges
 * Scheduler.Cycles for its steps and services any due events on entry. sub_80A5E8C allocates a
 * small block, stores its pointer in a global word, stamps the block and hands a low byte to
 * sub_80A5EDC. sub_80A5EBC runs sub_80A5EDC with zero, then frees that block and clears its
 * pointer. sub_80A5EDC sets a script variable, restamps the block, releases any buffer held in a
 * second global and, when its byte is nonzero, allocates and initializes a new one. Routines that
 * push a frame return through the popped address, ending as a plain C# return when it matches the
 * entry link value.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		public static void sub_80A5E70(RecompContext ctx) {
			// lr keeps the entry link value with bit 0 cleared; the exit code compares the popped
			// return address against it to decide whether a plain C# return is enough.
			uint lr = ctx.R14 & ~1u;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
			// Events run only once the accumulated cycles reach Scheduler.NextEvent, so timed work
			// happens before the body touches memory.
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			uint sp = ctx.R13;
			// The link register is pushed into the word just below the stack pointer, and R13 is
			// lowered only after the store.
			Memory.Write32(sp - 4u, ctx.R14);
			ctx.R13 = sp - 4u;
			ctx.R0 = 50338672u;
			// The global word read here is the only thing that decides whether sub_80A49E8 runs.
			ctx.R0 = Loads.Word(ctx.R0, 3489779713u);
			uint lhs = ctx.R0;
			uint rhs = 0u;
			uint diff = lhs - rhs;
			// This compares against zero. Z is set only when the word is 0, C is always true and V
			// always false, because subtracting 0 neither borrows nor overflows.
			ctx.N = (int)diff < 0;
			ctx.Z = diff == 0u;
			ctx.C = lhs >= rhs;
			ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// R14 gets the resume address with bit 0 set, marking Thumb state, while
				// TryResumeAt gets the same address minus one, e.g. 134897279 and 134897278.
				ctx.R14 = 134897279u;
				Funcs.sub_80A49E8(ctx);
				// If the callee is unwinding and this routine cannot resume at that address, it
				// returns at once and passes the unwind up to its own caller.
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134897278u)) return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134897283u;
			// sub_80A62D0 runs on both paths, whether or not sub_80A49E8 was called.
			Funcs.sub_80A62D0(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134897282u)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			uint popBase = ctx.R13;
			// The saved link value is popped into R0 rather than PC and is then used as the jump
			// target.
			ctx.R0 = Memory.Read32(popBase, 0u);
			ctx.R13 = popBase + 4u;
			uint target = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
			if ((target & ~1u) != lr) {
				// Unsigned subtraction makes this a single range test. A target from 134897266 to
				// 134897291 gives a difference below 26 and throws. A target below 134897266 wraps
				// to a huge value and falls through to IndirectJump.
				if ((target & ~1u) - 134897266u < 26u) {
					throw Recomp.JumpError("sub_80A5E70", 134897284u, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}
		public static void sub_80A5E8C(RecompContext ctx) {
			uint lr = ctx.R14 & ~1u;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, 0, 1);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			uint sp = ctx.R13;
			uint pushBase = sp - 12u;
			Memory.Write32(pushBase, ctx.R4);
			Memory.Write32(pushBase + 4u, ctx.R5);
			Memory.Write32(pushBase + 8u, ctx.R14);
			// Consecutive stores cost less, so SequentialSaving is subtracted from the per-word
			// cost that was already charged.
			Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
			ctx.R13 = sp - 12u;
			uint addend = ctx.R0;
			uint zero = 0u;
			uint sum = addend + zero;
			ctx.V = (int)((addend ^ sum) & (zero ^ sum)) < 0;
			ctx.R4 = sum;
			// Shifting left and then right by 24 keeps only the low byte, so 0x1234 becomes 0x34.
			// Carry ends clear because the left shift leaves bits 0 to 23 zero.
			ctx.R4 = ctx.R4 << 24;
			uint shifted = ctx.R4 >> 24;
			ctx.C = (ctx.R4 & 8388608u) != 0u;
			ctx.R4 = shifted;
			ctx.R5 = 50338676u;
			// MemoryAlloc receives 36 in R0 and 6 in R1.
			ctx.R0 = 36u;
			uint size = 6u;
			ctx.N = (int)size < 0;
			ctx.Z = size == 0u;
			ctx.R1 = size;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134897311u;
			Funcs.MemoryAlloc(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134897310u)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 3, 2, 2, 0);
			// The pointer is stored in the global before sub_80A5EDC runs, because sub_80A5EDC
			// reloads that global and writes through it.
			Memory.Write32(ctx.R5, ctx.R0);
			ctx.R1 = 65535u;
			// The block is stamped with 0xFFFF in its first halfword and 0 in its third byte.
			Memory.Write16(ctx.R0, (ushort)ctx.R1);
			ctx.R1 = 0u;
			Memory.Write8(ctx.R0 + 2u, (byte)ctx.R1);
			uint value = ctx.R4;
			uint offset = 0u;
			uint moved = value + offset;
			ctx.N = (int)moved < 0;
			ctx.Z = moved == 0u;
			ctx.C = moved < value;
			ctx.V = (int)((value ^ moved) & (offset ^ moved)) < 0;
			ctx.R0 = moved;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134897327u;
			Funcs.sub_80A5EDC(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134897326u)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			uint popBase = ctx.R13;
			// R4 and R5 are restored in push order, then the saved link word above them is popped
			// as the return target.
			ctx.R4 = Memory.Read32(popBase, 1191200512u);
			ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 2);
			ctx.R13 = popBase + 8u;
			uint returnBase = ctx.R13;
			ctx.R0 = Memory.Read32(returnBase, 460594036u);
			ctx.R13 = returnBase + 4u;
			uint target = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
			if ((target & ~1u) != lr) {
				if ((target & ~1u) - 134897294u < 46u) {
					throw Recomp.JumpError("sub_80A5E8C", 134897330u, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}
		public static void sub_80A5EBC(RecompContext ctx) {
			uint lr = ctx.R14 & ~1u;
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			uint sp = ctx.R13;
			uint pushBase = sp - 8u;
			Memory.Write32(pushBase, ctx.R4);
			Memory.Write32(pushBase + 4u, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 2);
			ctx.R13 = sp - 8u;
			uint arg = 0u;
			ctx.N = (int)arg < 0;
			ctx.Z = arg == 0u;
			ctx.R0 = arg;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134897349u;
			// sub_80A5EDC runs while the block is still allocated, since it writes through the
			// stored pointer. The free comes only afterwards.
			Funcs.sub_80A5EDC(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134897348u)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
			ctx.R4 = 50338676u;
			ctx.R0 = Loads.Word(ctx.R4, 4203805328u);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134897357u;
			Funcs.MemoryFree(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134897356u)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);
			uint cleared = 0u;
			ctx.N = (int)cleared < 0;
			ctx.Z = cleared == 0u;
			ctx.R0 = cleared;
			// Zeroing the global after the free leaves it holding no stale pointer.
			Memory.Write32(ctx.R4, ctx.R0);
			uint popBase = ctx.R13;
			ctx.R4 = Memory.Read32(popBase, 1191200512u);
			ctx.R13 = popBase + 4u;
			uint returnBase = ctx.R13;
			ctx.R0 = Memory.Read32(returnBase, 0u);
			ctx.R13 = returnBase + 4u;
			uint target = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
			if ((target & ~1u) != lr) {
				if ((target & ~1u) - 134897342u < 30u) {
					throw Recomp.JumpError("sub_80A5EBC", 134897364u, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}
		public static void sub_80A5EDC(RecompContext ctx) {
			uint lr = ctx.R14 & ~1u;
			Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			uint sp = ctx.R13;
			uint pushBase = sp - 16u;
			Memory.Write32(pushBase, ctx.R4);
			Memory.Write32(pushBase + 4u, ctx.R5);
			Memory.Write32(pushBase + 8u, ctx.R6);
			Memory.Write32(pushBase + 12u, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 4);
			ctx.R13 = sp - 16u;
			// This is the same low-byte truncation as in sub_80A5E8C. R5 keeps the byte for the
			// later stamp and for the choice of whether to allocate.
			ctx.R0 = ctx.R0 << 24;
			ctx.R0 = ctx.R0 >> 24;
			ctx.R5 = ctx.R0;
			ctx.R6 = 1u;
			// 0 - 1 wraps to 0xFFFFFFFF, which is -1. R6 holds it for both SetScriptVarValue and
			// sub_80A2FBC.
			ctx.R6 = 0u - ctx.R6;
			ctx.R0 = 0u;
			ctx.R1 = 27u;
			uint varValue = ctx.R6;
			uint zero = 0u;
			uint varSum = varValue + zero;
			ctx.N = (int)varSum < 0;
			ctx.Z = varSum == 0u;
			ctx.C = varSum < varValue;
			ctx.V = (int)((varValue ^ varSum) & (zero ^ varSum)) < 0;
			ctx.R2 = varSum;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134897395u;
			// SetScriptVarValue receives R0 = 0, R1 = 27 and R2 = -1.
			Funcs.SetScriptVarValue(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134897394u)) return;
			Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 3, 1, 6, 1);
			ctx.R0 = 50338676u;
			ctx.R1 = Loads.Word(ctx.R0, 2148040712u);
			ctx.R0 = 65535u;
			Memory.Write16(ctx.R1, (ushort)ctx.R0);
			// The halfword at offset 0 is reset to 0xFFFF and the byte at offset 2 takes the
			// truncated argument; for example, an argument of 0x105 stores 0x05.
			Memory.Write8(ctx.R1 + 2u, (byte)ctx.R5);
			ctx.R4 = 50338680u;
			ctx.R0 = Loads.Word(ctx.R4, 3490107398u);
			uint bgPtr = ctx.R0;
			uint bgZero = 0u;
			uint bgDiff = bgPtr - bgZero;
			ctx.N = (int)bgDiff < 0;
			ctx.Z = bgDiff == 0u;
			ctx.C = bgPtr >= bgZero;
			ctx.V = (int)((bgPtr ^ bgZero) & (bgPtr ^ bgDiff)) < 0;
			// A zero pointer means no buffer is held, so the release path is skipped.
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134897417u;
				Funcs.GroundBg_FreeAll(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134897416u)) return;
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
				// The pointer is reloaded from the global because, under the ARM calling
				// convention, R0 is not preserved across GroundBg_FreeAll.
				ctx.R0 = Loads.Word(ctx.R4, 4201642607u);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134897423u;
				Funcs.MemoryFree(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134897422u)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R0 = 0u;
				// Zeroing the global stops a later call from freeing the same buffer again.
				Memory.Write32(ctx.R4, ctx.R0);
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			uint mode = ctx.R5;
			uint modeZero = 0u;
			uint modeDiff = mode - modeZero;
			ctx.N = (int)modeDiff < 0;
			ctx.Z = modeDiff == 0u;
			ctx.C = mode >= modeZero;
			ctx.V = (int)((mode ^ modeZero) & (mode ^ modeDiff)) < 0;
			// With a zero byte only the old buffer is released. A nonzero byte also builds a new
			// one.
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
				// This request passes 1372 in R0 and the same 6 in R1 that sub_80A5E8C passes with
				// its 36 request.
				ctx.R0 = 1372u;
				uint allocKind = 6u;
				ctx.N = (int)allocKind < 0;
				ctx.Z = allocKind == 0u;
				ctx.R1 = allocKind;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134897439u;
				Funcs.MemoryAlloc(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134897438u)) return;
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
				// R0 still holds the new pointer after this store, so GroundBg_Init receives it
				// together with 135362436 in R1.
				Memory.Write32(ctx.R4, ctx.R0);
				ctx.R1 = 135362436u;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134897447u;
				Funcs.GroundBg_Init(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134897446u)) return;
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
				// The pointer is reloaded from the global for sub_80A2FBC, which receives the
				// buffer and -1.
				ctx.R0 = Loads.Word(ctx.R4, 4160616445u);
				uint argValue = ctx.R6;
				uint argZero = 0u;
				uint argSum = argValue + argZero;
				ctx.N = (int)argSum < 0;
				ctx.Z = argSum == 0u;
				ctx.C = argSum < argValue;
				ctx.V = (int)((argValue ^ argSum) & (argZero ^ argSum)) < 0;
				ctx.R1 = argSum;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134897455u;
				Funcs.sub_80A2FBC(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134897454u)) return;
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			uint popBase = ctx.R13;
			ctx.R4 = Memory.Read32(popBase, 1191200512u);
			ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
			ctx.R6 = Memory.Read32(popBase + 8u, 1191200512u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
			ctx.R13 = popBase + 12u;
			uint returnBase = ctx.R13;
			ctx.R0 = Memory.Read32(returnBase, 460594036u);
			ctx.R13 = returnBase + 4u;
			uint target = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
			if ((target & ~1u) != lr) {
				// This is the same wrap-around test as in sub_80A5E70, here covering targets from
				// 134897374 to 134897479.
				if ((target & ~1u) - 134897374u < 106u) {
					throw Recomp.JumpError("sub_80A5EDC", 134897458u, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}
		public static void nullsub_121(RecompContext ctx) {
			uint lr = ctx.R14 & ~1u;
			// One fetch is charged, then control returns through R14 with no registers or memory
			// changed.
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			uint target = ctx.R14;
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
			if ((target & ~1u) != lr) {
				Recomp.IndirectJump(ctx, target);
			}
		}
		public static void nullsub_122(RecompContext ctx) {
			uint lr = ctx.R14 & ~1u;
			// The body is identical to nullsub_121: one fetch is charged, then control returns
			// through R14.
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}
			uint target = ctx.R14;
			Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
			if ((target & ~1u) != lr) {
				Recomp.IndirectJump(ctx, target);
			}
		}
	}
}
