/*
 * Maintains a table of 240 words that starts 244 bytes past a pointer held at one fixed address,
 * and sets up a block obtained from MemoryAlloc. All routines share one register context:
 * arguments arrive in R0 to R2, results leave in R0, R13 is the stack pointer, R14 holds the
 * return address, and N, Z, C and V are set as the matching instructions would set them. Costs are
 * added to Scheduler.Cycles as steps run, and Recomp.HandleEvents runs at the marked points once
 * the count reaches Scheduler.NextEvent. The three table routines count, read or write entries.
 * sub_801D014 fills the block field by field and then calls other routines in a fixed order.
 */
using LibRecomp;
using AGBModern;
using System;
using System.Runtime.CompilerServices;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		/// <summary>
		/// Counts how many of the 240 table words are nonzero and returns that count in R0, leaving
		/// the table unchanged.
		/// </summary>
		public static void sub_801CFB8(RecompContext ctx) {
			// ret is the entry return address with bit 0 cleared. The final jump is compared
			// against it, so a normal return simply leaves the C# method.
			uint ret = ctx.R14 & 4294967294;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			uint _stackPointer = ctx.R13;
			Memory.Write32(_stackPointer - 4, ctx.R14);
			ctx.R13 = _stackPointer - 4;
			ctx.R3 = 0;
			ctx.R0 = 33796676u;
			ctx.R0 = Word(ctx.R0, 838087156);
			ctx.R1 = ctx.R0;
			ctx.R1 += 244;
			ctx.R2 = 239;
			// R2 starts at 239 and the loop exits only after a decrement makes it negative, so the
			// body runs 240 times. It reads the words at base+244 through base+1200.
			while (true) {
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
				if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
				ctx.R0 = Word(ctx.R1, 3489714176);
				ctx.Z = (ctx.R0 == 0);
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					ctx.R3 = ctx.R3 + 1;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R1 = ctx.R1 + 4;
				ctx.R2 = ctx.R2 - 1;
				uint _remaining = ctx.R2;
				uint _zero = 0;
				uint _diff = _remaining - _zero;
				ctx.N = (int)_diff < 0;
				ctx.V = (int)((_remaining ^ _zero) & (_remaining ^ _diff)) < 0;
				// N differing from V is the signed less-than result of comparing R2 with 0. With
				// R2 at 0 the loop runs once more; at -1 as a signed value it stops.
				if (ctx.N != ctx.V) {
					break;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
			// Adding 0 copies the count into R0 and sets the flags from it, so Z is set when every
			// entry was zero.
			uint _count = ctx.R3;
			uint _addend = 0;
			uint _sum = _count + _addend;
			ctx.N = (int)_sum < 0;
			ctx.Z = _sum == 0;
			ctx.C = _sum < _count;
			ctx.V = (int)((_count ^ _sum) & (_addend ^ _sum)) < 0;
			ctx.R0 = _sum;
			uint _stackPointer2 = ctx.R13;
			ctx.R1 = Memory.Read32(_stackPointer2, 2990846532);
			ctx.R13 = _stackPointer2 + 4;
			uint jmpAddr = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(jmpAddr, jmpAddr % 2 != 0);
			// A target inside a fixed 38-byte window raises Recomp.JumpError. Any other target
			// that differs from ret continues through Recomp.IndirectJump.
			if ((jmpAddr & 4294967294) != ret) {
				if ((jmpAddr & 4294967294) - 134336442u < 38u) throw Recomp.JumpError("sub_801CFB8", 134336474u, jmpAddr);
				Recomp.IndirectJump(ctx, jmpAddr);
			}
		}
		/// <summary>
		/// Returns in R0 the table entry picked by the low byte of R0. Shifting left 24 and then
		/// right 22 keeps bits 0 to 7 and multiplies them by 4. For example, R0 = 261 gives 20, so
		/// the word at base+264 (entry 5) is read. The routine returns straight through R14 and
		/// never touches the stack.
		/// </summary>
		public static void sub_801CFE0(RecompContext ctx) {
			uint ret = ctx.R14 & 4294967294;
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			ctx.R0 = ctx.R0 << 24;
			ctx.R1 = 33796676;
			ctx.R1 = Word(ctx.R1, 838087156);
			ctx.R0 = ctx.R0 >> 22;
			ctx.R1 += 244;
			uint _base = ctx.R1;
			uint _offset = ctx.R0;
			uint _address = _base + _offset;
			ctx.N = (int)_address < 0;
			ctx.Z = _address == 0;
			ctx.C = _address < _base;
			ctx.V = (int)((_base ^ _address) & (_offset ^ _address)) < 0;
			ctx.R1 = _address;
			ctx.R0 = Word(ctx.R1, 2990846532);
			uint jmpAddr = ctx.R14;
			Scheduler.Cycles += CPUTiming.JumpCycles(jmpAddr, jmpAddr % 2 != 0);
			if ((jmpAddr & 4294967294) != ret) {
				if ((jmpAddr & 4294967294) - 134336482u < 18u) throw Recomp.JumpError("sub_801CFE0", 134336494u, jmpAddr);
				Recomp.IndirectJump(ctx, jmpAddr);
			}
		}
		/// <summary>
		/// Stores R1 into the table entry picked by the low byte of R0, using the same shift
		/// indexing as sub_801CFE0. For example, R0 = 3 writes the word at base+256. R2 is left
		/// holding the entry address.
		/// </summary>
		public static void sub_801CFF4(RecompContext ctx) {
			uint ret = ctx.R14 & 4294967294;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			ctx.R0 = ctx.R0 << 24;
			ctx.R2 = 33796676;
			ctx.R2 = Word(ctx.R2, 854864628);
			ctx.R0 = ctx.R0 >> 22;
			ctx.R2 += 244;
			uint _base = ctx.R2;
			uint _offset = ctx.R0;
			uint _address = _base + _offset;
			ctx.N = (int)_address < 0;
			ctx.Z = _address == 0;
			ctx.C = _address < _base;
			ctx.V = (int)((_base ^ _address) & (_offset ^ _address)) < 0;
			ctx.R2 = _address;
			Memory.Write32(ctx.R2, ctx.R1);
			uint jmpAddr = ctx.R14;
			Scheduler.Cycles += CPUTiming.JumpCycles(jmpAddr, jmpAddr % 2 != 0);
			if ((jmpAddr & 4294967294) != ret) {
				if ((jmpAddr & 4294967294) - 134336502u < 18u) throw Recomp.JumpError("sub_801CFF4", 134336514u, jmpAddr);
				Recomp.IndirectJump(ctx, jmpAddr);
			}
		}
		/// <summary>
		/// Returns in R0 the table base pointer itself, read from the same fixed address that the
		/// other table routines dereference.
		/// </summary>
		public static void sub_801D008(RecompContext ctx) {
			uint ret = ctx.R14 & 4294967294;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			ctx.R0 = 33796676;
			ctx.R0 = Word(ctx.R0, 0);
			uint jmpAddr = ctx.R14;
			Scheduler.Cycles += CPUTiming.JumpCycles(jmpAddr, jmpAddr % 2 != 0);
			if ((jmpAddr & 4294967294) != ret) {
				if ((jmpAddr & 4294967294) - 134336522u < 10u) throw Recomp.JumpError("sub_801D008", 134336524u, jmpAddr);
				Recomp.IndirectJump(ctx, jmpAddr);
			}
		}
		/// <summary>
		/// Builds the block from the argument in R0 and returns 1 in R0.
		/// </summary>
		public static void sub_801D014(RecompContext ctx) {
			uint ret = ctx.R14 & 4294967294;
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			uint _stackPointer = ctx.R13;
			// R4, R5 and R14 are saved in a 12-byte frame in ascending order. The epilogue
			// restores R4 and R5 and pops the saved R14 into R1 for the return jump.
			uint _frame = _stackPointer - 12;
			Memory.Write32(_frame, ctx.R4);
			Memory.Write32(_frame + 4, ctx.R5);
			Memory.Write32(_frame + 8, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(_frame, 3);
			ctx.R13 = _stackPointer - 12;
			uint _arg = ctx.R0;
			uint _argAddend = 0;
			uint _argSum = _arg + _argAddend;
			ctx.N = (int)_argSum < 0;
			ctx.Z = _argSum == 0;
			ctx.C = _argSum < _arg;
			ctx.V = (int)((_arg ^ _argSum) & (_argAddend ^ _argSum)) < 0;
			ctx.R5 = _argSum;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// R14 is set to the address after the call. While unwinding, TryResumeAt receives that
			// address minus one, and a false result returns at once, skipping every later step.
			// Each call below follows the same pattern.
			ctx.R14 = 134336541;
			Funcs.ResetUnusedInputStruct(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134336540)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
			ctx.R0 = 0;
			ctx.R1 = 1;
			uint _one = 1;
			ctx.N = (int)_one < 0;
			ctx.Z = _one == 0;
			ctx.R2 = _one;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134336551;
			Funcs.ShowWindows(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134336550)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
			ctx.R4 = 33796688;
			ctx.R0 = 140;
			// 140 doubled gives the 280 passed in R0, with 8 in R1. C takes bit 31 of R0 before
			// the shift, which is clear here.
			uint _allocSize = ctx.R0 << 1;
			ctx.C = (ctx.R0 & 2147483648u) != 0;
			ctx.R0 = _allocSize;
			uint _eight = 8;
			ctx.N = (int)_eight < 0;
			ctx.Z = _eight == 0;
			ctx.R1 = _eight;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134336563;
			Funcs.MemoryAlloc(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134336562)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 4, 0);
			ctx.R2 = ctx.R0;
			// The new pointer is stored at the fixed address held in R4, and later steps reload it
			// from there. Offset 20 receives the word at the next fixed address, and offset 0
			// receives the argument.
			Memory.Write32(ctx.R4, ctx.R2);
			ctx.R0 = 33796692;
			ctx.R0 = Word(ctx.R0, 1612013589);
			Memory.Write32(ctx.R2 + 20, ctx.R0);
			Memory.Write32(ctx.R2, ctx.R5);
			uint _id = ctx.R5;
			uint _idZero = 0;
			uint _idDiff = _id - _idZero;
			ctx.N = (int)_idDiff < 0;
			ctx.Z = _idDiff == 0;
			ctx.C = _id >= _idZero;
			ctx.V = (int)((_id ^ _idZero) & (_id ^ _idDiff)) < 0;
			// A zero argument stores 413 as the halfword at offset 4. That is one more than 412,
			// the highest index the search below can report.
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
				ctx.R0 = 413;
				Memory.Write16(ctx.R2 + 4, (ushort)ctx.R0);
			} else {
				// A nonzero argument is matched against base + index*88, where base is the word at
				// a third fixed address, for indexes 0 to 412. Index 0 is tested before the loop.
				// For example, an argument equal to base+264 matches at index 3.
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
				ctx.R3 = 0;
				ctx.R0 = 33797212;
				ctx.R1 = Word(ctx.R0, 1116553869);
				ctx.R4 = ctx.R0;
				uint _wanted = ctx.R5;
				uint _first = ctx.R1;
				uint _firstDiff = _wanted - _first;
				ctx.N = (int)_firstDiff < 0;
				ctx.Z = _firstDiff == 0;
				ctx.C = _wanted >= _first;
				ctx.V = (int)((_wanted ^ _first) & (_wanted ^ _firstDiff)) < 0;
				bool _found = true;
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					while (true) {
						Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
						if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
						ctx.R3 = ctx.R3 + 1;
						ctx.R0 = 206;
						ctx.R0 = ctx.R0 << 1;
						uint _index = ctx.R3;
						uint _limit = ctx.R0;
						uint _limitDiff = _index - _limit;
						ctx.N = (int)_limitDiff < 0;
						ctx.Z = _limitDiff == 0;
						ctx.C = _index >= _limit;
						ctx.V = (int)((_index ^ _limit) & (_index ^ _limitDiff)) < 0;
						// Zero clear with N equal to V is signed greater-than, so the search ends
						// when the index reaches 413. In that case offset 4 is not written.
						if (!ctx.Z && ctx.N == ctx.V) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							_found = false;
							break;
						}
						Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 3, 2, 3);
						ctx.R0 = 33796688;
						ctx.R2 = Word(ctx.R0, 335549440);
						// The low 16 bits of the index are sign-extended before the multiply. For
						// indexes up to 412 this leaves the value unchanged.
						ctx.R0 = ctx.R3 << 16;
						ctx.R0 = (uint)((int)ctx.R0 >> 16);
						ctx.R1 = 88;
						Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
						uint _product = ctx.R0 * ctx.R1;
						ctx.R1 = _product;
						ctx.R0 = Word(ctx.R4, 1745971217);
						ctx.R0 = ctx.R0 + ctx.R1;
						// The value compared is the block's word at offset 0, which still holds
						// the argument stored earlier.
						ctx.R1 = Word(ctx.R2, 3522154991);
						uint _entry = ctx.R1;
						uint _candidate = ctx.R0;
						uint _entryDiff = _entry - _candidate;
						ctx.N = (int)_entryDiff < 0;
						ctx.Z = _entryDiff == 0;
						ctx.C = _entry >= _candidate;
						ctx.V = (int)((_entry ^ _candidate) & (_entry ^ _entryDiff)) < 0;
						if (ctx.Z) {
							break;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
				}
				if (_found) {
					Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
					// R2 is the block pointer on both match paths. It comes from the MemoryAlloc
					// result when index 0 matched, or from the fixed-address reload inside the
					// loop.
					Memory.Write16(ctx.R2 + 4, (ushort)ctx.R3);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134336657;
			// The ground map ID is sign-extended from 16 bits and passed to MapIdToFriendAreaId.
			Funcs.GetGroundMapID(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134336656)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = ctx.R0 << 16;
			uint _mapId = (uint)((int)ctx.R0 >> 16);
			ctx.N = (int)_mapId < 0;
			ctx.Z = _mapId == 0;
			ctx.C = (ctx.R0 & 32768u) != 0;
			ctx.R0 = _mapId;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134336665;
			Funcs.MapIdToFriendAreaId(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134336664)) return;
			Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 2, 3, 5, 1);
			ctx.R4 = 33796688;
			// The low byte of the MapIdToFriendAreaId result goes to offset 6. Offsets 8 and 9 are
			// cleared through R5, which is now 0. The block pointer is reloaded before each write.
			ctx.R1 = Word(ctx.R4, 1904767368);
			uint _clear = 0;
			ctx.N = (int)_clear < 0;
			ctx.Z = _clear == 0;
			ctx.R5 = _clear;
			Memory.Write8(ctx.R1 + 6, (byte)ctx.R0);
			ctx.R0 = Word(ctx.R4, 1746954272);
			Memory.Write8(ctx.R0 + 8, (byte)ctx.R5);
			ctx.R0 = Word(ctx.R4, 4033933424);
			Memory.Write8(ctx.R0 + 9, (byte)ctx.R5);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134336685;
			Funcs.GetLeaderMon1(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134336684)) return;
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 4, 1);
			// GetLeaderMon1's result is stored as the word at offset 12, and offset 7 is cleared
			// while R5 still holds 0.
			ctx.R1 = Word(ctx.R4, 1909289421);
			Memory.Write32(ctx.R1 + 12, ctx.R0);
			Memory.Write8(ctx.R1 + 7, (byte)ctx.R5);
			// The word at offset 0 is the argument again. A zero argument calls sub_801D208 with
			// 0, and any other argument calls it with 5.
			ctx.R0 = Word(ctx.R4, 671098880);
			ctx.R0 = Word(ctx.R0, 3490238472);
			uint _flag = ctx.R0;
			uint _flagZero = 0;
			uint _flagDiff = _flag - _flagZero;
			ctx.Z = _flagDiff == 0;
			ctx.C = _flag >= _flagZero;
			ctx.V = (int)((_flag ^ _flagZero) & (_flag ^ _flagDiff)) < 0;
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				uint _mode = 0;
				ctx.N = (int)_mode < 0;
				ctx.Z = _mode == 0;
				ctx.R0 = _mode;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134336723;
				Funcs.sub_801D208(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134336722)) return;
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				uint _altMode = 5;
				ctx.N = (int)_altMode < 0;
				ctx.Z = _altMode == 0;
				ctx.R0 = _altMode;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134336705;
				Funcs.sub_801D208(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134336704)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			// Returns 1 on every path that reaches here. R4 and R5 are restored, and the saved
			// return address is popped into R1 for the jump.
			uint _result = 1;
			ctx.N = (int)_result < 0;
			ctx.Z = _result == 0;
			ctx.R0 = _result;
			uint _stackPointer2 = ctx.R13;
			ctx.R4 = Memory.Read32(_stackPointer2, 1191724808);
			ctx.R5 = Memory.Read32(_stackPointer2 + 4, 1191724808);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(_stackPointer2, 2);
			ctx.R13 = _stackPointer2 + 8;
			uint _stackPointer3 = ctx.R13;
			ctx.R1 = Memory.Read32(_stackPointer3, 0);
			ctx.R13 = _stackPointer3 + 4;
			uint jmpAddr = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(jmpAddr, jmpAddr % 2 != 0);
			if ((jmpAddr & 4294967294) != ret) {
				// A target inside a fixed 196-byte window raises Recomp.JumpError. Any other
				// target that differs from ret goes through Recomp.IndirectJump.
				if ((jmpAddr & 4294967294) - 134336534u < 196u) throw Recomp.JumpError("sub_801D014", 134336728u, jmpAddr);
				Recomp.IndirectJump(ctx, jmpAddr);
			}
		}
	}
}
