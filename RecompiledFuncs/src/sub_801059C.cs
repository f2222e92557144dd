/*
 * Two routines run on emulated ARM Thumb register state in RecompContext and share one data block,
 * whose address each reloads from the word at 0x0203B0E8 before every use. sub_801059C opens seven
 * files through OpenFileAndGetFileDataPtr, one of them named by sprintf from the result of
 * GetLeaderMon1. It keeps two results in its own stack frame, uses them for decompression and
 * closes them before returning, and stores the other five at block offsets 0x1100 to 0x1110. It
 * then records a palette byte, passes the stored data to sub_8005610, ReadAnimatedColorData and
 * the two decompress calls, resets a 1500-entry table and calls ShowWindows. CloseFiles passes
 * each of those five stored words to CloseFile, so it belongs after sub_801059C has filled them.
 */
using System;
using System.Buffers.Binary;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Versioning;
using System.Runtime;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
  public static partial class Original {
		/// <summary>
		/// Takes its arguments and return link from ctx. Callees share the same register file, so
		/// each call's inputs are loaded into R0 to R3 just before it, and its result is read back
		/// from R0.
		/// </summary>
		public static void sub_801059C(RecompContext ctx) {
		// The Thumb bit is cleared so this value can be compared with the popped return target at
		// the end.
		uint lr = ctx.R14 & 0xFFFFFFFE;
      Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
	  if (Scheduler.Cycles >= Scheduler.NextEvent) {
		Recomp.HandleEvents(ctx);
	  }
      // Pushes R4 to R7 and the link register, 20 bytes in all, at addresses rising from the new
      // stack pointer. The matching pops near the end read them back in the same order.
      uint frame = ctx.R13 - 20;
      Memory.Write32(frame, ctx.R4);
      Memory.Write32(frame + 4, ctx.R5);
      Memory.Write32(frame + 8, ctx.R6);
      Memory.Write32(frame + 12, ctx.R7);
      Memory.Write32(frame + 16, ctx.R14);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
      ctx.R13 -= 20;
      // R8 to R10 are copied into low registers before being saved, because a Thumb push or pop
      // reaches only R0 to R7. The restore path reverses this.
      ctx.R7 = ctx.R10;
      ctx.R6 = ctx.R9;
      ctx.R5 = ctx.R8;
      uint highFrame = ctx.R13 - 12;
      Memory.Write32(highFrame, ctx.R5);
      Memory.Write32(highFrame + 4, ctx.R6);
      Memory.Write32(highFrame + 8, ctx.R7);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(highFrame, 3);
      ctx.R13 -= 12;
      // Reserves 20 bytes of locals. sprintf writes its name from SP, and the words at SP+12 and
      // SP+16 hold the first two open results until they are closed.
      ctx.R13 -=   20;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      // The link value is the return address with bit 0 set for Thumb, which is why the resume
      // check below uses the same address without that bit.
      ctx.R14 = 0x080105ADu;
      GetLeaderMon1(ctx);
	  // If the callee left an unwind in progress and it cannot resume at the address after this
	  // call, the method returns at once and skips its remaining steps. The same guard follows
	  // every call below.
	  if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080105ACu)) {
		  return;
	  }
      Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
      // R7 keeps the GetLeaderMon1 result for the two signed-halfword reads at offset 8 further
      // down.
      ctx.R7 = ctx.R0;
      // R6 points to a table of words. Entries +0, +4, +8 and +12 each supply the R0 argument of
      // one open.
      ctx.R6 = 0x080D4014u;
      ctx.R0 = Loads.Word(ctx.R6, 472456233u);
      ctx.R5 = 0x08380000u;
      {
        // Adding zero copies R5 into R1 and sets the flags as an add would. For R5 = 0x08380000
        // this gives N = 0, Z = 0, C = 0 and V = 0, and the same copy is repeated before each open
        // that takes R5.
        uint lhs = ctx.R5, rhs = 0u, sum = lhs + rhs;
        ctx.N = (int)sum < 0;
        ctx.Z = sum == 0u;
        ctx.C = sum < lhs;
        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
        ctx.R1 = sum;
      }
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x080105BBu;
      OpenFileAndGetFileDataPtr(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080105BAu)) {return;}
      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
      // The first open result is parked at SP+12. It is the third argument to
      // DecompressATGlobalFile and is later passed to CloseFile.
      Memory.Write32((ctx.R13 + 12), ctx.R0);
      ctx.R0 = Loads.Word((ctx.R6 + 4), 4160419834u);
      {
        uint lhs = ctx.R5, rhs = 0u, sum = lhs + rhs;
        ctx.N = (int)sum < 0;
        ctx.Z = sum == 0u;
        ctx.C = sum < lhs;
        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
        ctx.R1 = sum;
      }
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x080105C5u;
      OpenFileAndGetFileDataPtr(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080105C4u)) {return;}
      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
      // The second open result goes to SP+16. DecompressATFile and the second CloseFile read it
      // from there.
      Memory.Write32((ctx.R13 + 16), ctx.R0);
      ctx.R1 = 0x080D405Cu;
      ctx.N = (((int)(8) < 0));
      ctx.Z = (((8) == 0));
      ctx.R0 = 8u;
      // sprintf receives the stack buffer in R0, the fixed pointer 0x080D405C in R1, and in R2 the
      // signed halfword at offset 8 of the leader record.
      ctx.R2 = Loads.SignedHalfword((ctx.R7 + ctx.R0), 4037210274u);
      ctx.R0 = ctx.R13;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x080105D3u;
      sprintf(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080105D2u)) {return;}
      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
      // R8 holds 0x08510000 so that the later open of 0x080D406C can reuse it as R1 without
      // rebuilding the constant.
      ctx.R1 = 0x08510000u;
      ctx.R8 = ctx.R1;
      // The name just formatted at SP is opened directly, so the buffer must stay intact until
      // this call.
      ctx.R0 = ctx.R13;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x080105DDu;
      OpenFileAndGetFileDataPtr(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080105DCu)) {return;}
      Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 4, 2, 3, 1);
      // R4 keeps the address of the block pointer. Each store reloads the pointer instead of
      // caching it, and R4 itself becomes R8 for the loop.
      ctx.R4 = 0x0203B0E8u;
      ctx.R1 = Loads.Word(ctx.R4, 411637897u);
      ctx.R2 = 0x110Cu;
      ctx.R1 = ctx.R1 + ctx.R2;
      // Stores this open result at block+0x110C. CloseFiles reads it from the same slot.
      Memory.Write32(ctx.R1, ctx.R0);
      ctx.R0 = 0x080D4064u;
      {
        uint lhs = ctx.R5, rhs = 0u, sum = lhs + rhs;
        ctx.N = (int)sum < 0;
        ctx.Z = sum == 0u;
        ctx.C = sum < lhs;
        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
        ctx.R1 = sum;
      }
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x080105EFu;
      OpenFileAndGetFileDataPtr(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080105EEu)) {return;}
      Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
      ctx.R1 = Loads.Word(ctx.R4, 1184450201u);
      ctx.R3 = 0x1108u;
      // The 0x1108 offset is kept in R9 so that sub_8005610 can read this slot again, after all
      // the opens are done.
      ctx.R9 = ctx.R3;
      ctx.R1 = ctx.R1 + ctx.R9;
      Memory.Write32(ctx.R1, ctx.R0);
      ctx.R0 = Loads.Word((ctx.R6 + 8), 4160419834u);
      {
        uint lhs = ctx.R5, rhs = 0u, sum = lhs + rhs;
        ctx.N = (int)sum < 0;
        ctx.Z = sum == 0u;
        ctx.C = sum < lhs;
        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
        ctx.R1 = sum;
      }
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x08010601u;
      OpenFileAndGetFileDataPtr(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010600u)) {return;}
      Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 2, 2, 1);
      ctx.R1 = Loads.Word(ctx.R4, 1183991442u);
      ctx.R2 = 0x1110u;
      // R10 keeps offset 0x1110 so that ReadAnimatedColorData can read this stored result later.
      ctx.R10 = ctx.R2;
      ctx.R1 = ctx.R1 + ctx.R10;
      Memory.Write32(ctx.R1, ctx.R0);
      ctx.R0 = 0x080D406Cu;
      ctx.R1 = ctx.R8;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x08010613u;
      OpenFileAndGetFileDataPtr(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010612u)) {return;}
      Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
      ctx.R1 = Loads.Word(ctx.R4, 415832265u);
      ctx.R3 = 0x1104u;
      ctx.R1 = ctx.R1 + ctx.R3;
      Memory.Write32(ctx.R1, ctx.R0);
      ctx.R0 = Loads.Word((ctx.R6 + 12), 4160419834u);
      {
        uint lhs = ctx.R5, rhs = 0u, sum = lhs + rhs;
        ctx.N = (int)sum < 0;
        ctx.Z = sum == 0u;
        ctx.C = sum < lhs;
        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
        ctx.R1 = sum;
      }
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x08010623u;
      OpenFileAndGetFileDataPtr(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010622u)) {return;}
      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
      ctx.R1 = Loads.Word(ctx.R4, 22151506u);
      ctx.R2 = 0x88u;
      // 0x88 shifted left by 5 is 0x1100, the fifth slot. Thumb immediates cannot hold it
      // directly.
      ctx.R2 = ctx.R2 << 5;
      {
        uint lhs = ctx.R1, rhs = ctx.R2, sum = lhs + rhs;
        ctx.C = sum < lhs;
        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
        ctx.R1 = sum;
      }
      Memory.Write32(ctx.R1, ctx.R0);
      ctx.R3 = 8u;
      // The same signed halfword that formatted the name now selects the palette, with R1 = 0 as
      // the second argument.
      ctx.R0 = Loads.SignedHalfword((ctx.R7 + ctx.R3), 4034785405u);
      ctx.R1 = 0u;
      ctx.N = (((int)(ctx.R1) < 0));
      ctx.Z = (((ctx.R1) == 0));
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x08010637u;
      GetPokemonOverworldPalette(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010636u)) {return;}
      Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 1, 2);
      ctx.R1 = Loads.Word(ctx.R4, 415897802u);
      ctx.R3 = 0x52D4u;
      {
        uint lhs = ctx.R1, rhs = ctx.R3, sum = lhs + rhs;
        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
        ctx.R2 = sum;
      }
      // The shift pair keeps only the low byte of the result, so 0x1234 becomes 0x34. The pair
      // also sets C from bit 23 of the shifted value.
      ctx.R0 = ctx.R0 << 24;
      {
        uint shifted = ctx.R0 >> 24;
        ctx.C = (ctx.R0 & 0x00800000u) != 0u;
        ctx.R0 = shifted;
      }
      // The byte is stored as a full word at block+0x52D4, which R2 was set to above.
      Memory.Write32(ctx.R2, ctx.R0);
      // R1 still holds the block base, so adding R9 gives the address of the slot at 0x1108, whose
      // word becomes the first argument to sub_8005610.
      ctx.R1 = ctx.R1 + ctx.R9;
      ctx.R0 = Loads.Word(ctx.R1, 572465695u);
      ctx.R1 = 0x40u;
      ctx.R2 = 31u;
      ctx.R3 = 0u;
      ctx.N = (((int)(ctx.R3) < 0));
      ctx.Z = (((ctx.R3) == 0));
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x08010651u;
      sub_8005610(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010650u)) {return;}
      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 3, 0, 2);
      // 0x06008000 lies in the platform's VRAM range. The data read through the first open result
      // is placed there with R1 = 0.
      ctx.R0 = 0x06008000u;
      ctx.R1 = 0u;
      ctx.N = (((int)(ctx.R1) < 0));
      ctx.Z = (((ctx.R1) == 0));
      ctx.R2 = Loads.Word((ctx.R13 + 12), 4226284519u);
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x0801065Bu;
      DecompressATGlobalFile(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801065Au)) {return;}
      Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
      ctx.R1 = Loads.Word(ctx.R4, 411572360u);
      ctx.R2 = 0x5150u;
      {
        uint lhs = ctx.R1, rhs = ctx.R2, sum = lhs + rhs;
        ctx.C = sum < lhs;
        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
        ctx.R0 = sum;
      }
      // R0 already holds block+0x5150 from the add above, and R1 becomes the word stored at
      // block+0x1110, with a count of 0x10 in R2.
      ctx.R1 = ctx.R1 + ctx.R10;
      ctx.R1 = Loads.Word(ctx.R1, 4160026612u);
      ctx.R2 = 0x10u;
      ctx.N = (((int)(ctx.R2) < 0));
      ctx.Z = (((ctx.R2) == 0));
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x0801066Bu;
      ReadAnimatedColorData(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801066Au)) {return;}
      Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 1, 2);
      ctx.R1 = 0x80u;
      // 0x80 shifted left by 7 is 0x4000, passed in R1 with destination block+0x1114 in R0.
      ctx.R1 = ctx.R1 << 7;
      ctx.R0 = Loads.Word(ctx.R4, 415242432u);
      ctx.R3 = 0x1114u;
      {
        uint lhs = ctx.R0, rhs = ctx.R3, sum = lhs + rhs;
        ctx.N = (int)sum < 0;
        ctx.Z = sum == 0u;
        ctx.C = sum < lhs;
        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
        ctx.R0 = sum;
      }
      ctx.R2 = Loads.Word((ctx.R13 + 16), 4195875351u);
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x0801067Bu;
      DecompressATFile(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801067Au)) {return;}
      Scheduler.Cycles += 8 + CPUTiming.ROMFetch(9, 10, 7, 4, 4);
      ctx.R1 = Loads.Word(ctx.R4, 411572360u);
      // Clears the word at block+0x52D0 and the halfwords at 0x52D8 and 0x52DA. The single zero in
      // R2 serves all three stores.
      ctx.R2 = 0x52D0u;
      ctx.R0 = ctx.R1 + ctx.R2;
      ctx.R2 = 0u;
      Memory.Write32(ctx.R0, ctx.R2);
      ctx.R3 = 0x52D8u;
      ctx.R0 = ctx.R1 + ctx.R3;
      Memory.Write16(ctx.R0, (ushort)ctx.R2);
      ctx.R0 = 0x52DAu;
      ctx.R1 = ctx.R1 + ctx.R0;
      Memory.Write16(ctx.R1, (ushort)ctx.R2);
      ctx.R3 = 0u;
      // The loop limit is 0x5DB (1499). Because the test runs after the increment and exits only
      // when the index is greater than the limit, indices 0 through 1499 are processed, which
      // makes 1500 entries.
      ctx.R1 = 0x5DBu;
      ctx.R9 = ctx.R1;
      ctx.R8 = ctx.R4;
      ctx.R7 = 0x52E0u;
      ctx.R2 = 0x0000FFFFu;
      ctx.R4 = ctx.R2;
      ctx.R6 = 0x00005E98u;
      ctx.R5 = 0u;
   // The block pointer is reloaded on each pass through R8, and pending scheduler events are
   // handled each time, so they can run partway through the fill.
   while (true) {
      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 4, 0, 2);
	  if (Scheduler.Cycles >= Scheduler.NextEvent) {
		Recomp.HandleEvents(ctx);
	  }
      ctx.R0 = ctx.R8;
      ctx.R2 = Loads.Word(ctx.R0, 433134033u);
      ctx.R0 = ctx.R3 << 1;
      ctx.R1 = ctx.R2 + ctx.R7;
      ctx.R1 = ctx.R1 + ctx.R0;
      ctx.R0 = Loads.Halfword(ctx.R1, 2148040712u);
      // OR with 0xFFFF forces the low 16 bits, so every halfword at block+0x52E0+2*i ends up
      // 0xFFFF.
      ctx.R0 = ctx.R0 | ctx.R4;
      Memory.Write16(ctx.R1, (ushort)ctx.R0);
      ctx.R2 = ctx.R2 + ctx.R6;
      ctx.R2 = ctx.R2 + ctx.R3;
      // The byte table at block+0x5E98 is one byte per index, so index i clears the byte at offset
      // i.
      Memory.Write8(ctx.R2, (byte)ctx.R5);
      ctx.R3 = ctx.R3 + 1u;
      uint index = ctx.R3;
      uint limit = ctx.R9;
      uint diff = index - limit;
      ctx.N = (int)diff < 0;
      ctx.Z = diff == 0u;
      ctx.C = index >= limit;
      ctx.V = (int)((index ^ limit) & (index ^ diff)) < 0;
      // This is a signed greater-than test on index minus limit. It holds only once the index
      // reaches 1500.
      if (!ctx.Z && (ctx.N == ctx.V)) {
        break;
      }
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
   }
      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
      // The two open results kept on the stack are closed here, while the five stored in the block
      // stay open for CloseFiles.
      ctx.R0 = Loads.Word((ctx.R13 + 12), 4188600744u);
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x080106C5u;
      CloseFile(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080106C4u)) {return;}
      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
      ctx.R0 = Loads.Word((ctx.R13 + 16), 4188404133u);
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x080106CBu;
      CloseFile(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080106CAu)) {return;}
      Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
      // ShowWindows is called with R0 = 0, R1 = 1 and R2 = 1.
      ctx.R0 = 0u;
      ctx.R1 = 1u;
      ctx.R2 = 1u;
      ctx.N = (((int)(ctx.R2) < 0));
      ctx.Z = (((ctx.R2) == 0));
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x080106D5u;
      ShowWindows(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080106D4u)) {return;}
      Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
      // Drops the 20-byte local area, then pops the saved R8 to R10 values through R3 to R5, in
      // reverse of the setup.
      ctx.R13 += 20;
      uint highBase = ctx.R13;
      ctx.R3 = Memory.Read32(highBase, 1184974497u);
      ctx.R4 = Memory.Read32(highBase + 4, 1184974497u);
      ctx.R5 = Memory.Read32(highBase + 8, 1184974497u);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(highBase, 3);
      ctx.R13 = highBase + 12;
      ctx.R8 = ctx.R3;
      ctx.R9 = ctx.R4;
      ctx.R10 = ctx.R5;
      uint lowBase = ctx.R13;
      ctx.R4 = Memory.Read32(lowBase, 1191200512u);
      ctx.R5 = Memory.Read32(lowBase + 4, 1191200512u);
      ctx.R6 = Memory.Read32(lowBase + 8, 1191200512u);
      ctx.R7 = Memory.Read32(lowBase + 12, 1191200512u);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(lowBase, 4);
      ctx.R13 = lowBase + 16;
      uint returnBase = ctx.R13;
      // The saved link value is popped into R0 and then treated as the jump target.
      ctx.R0 = Memory.Read32(returnBase, 1075068948u);
      ctx.R13 = returnBase + 4;
      uint target = ctx.R0;
      Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
      // A target that matches the incoming link returns normally. A target inside this method's
      // own address range, 0x0801059E up to 0x0801073B, raises JumpError, and any other target
      // goes to IndirectJump.
      if ((target & 0xFFFFFFFE) == lr) {return;}
      else if ((target & 0xFFFFFFFE) - 0x0801059Eu < 0x19Eu) {
        throw Recomp.JumpError("sub_801059C", 0x080106E2u, target);
      }
      else {
        Recomp.IndirectJump(ctx, target);
        return;
      }
  }
	/// <summary>
	/// Frees the five block slots filled by sub_801059C, in the order 0x1110, 0x110C, 0x1108,
	/// 0x1100, 0x1104. It saves only R4 and the link, because R4 is the one callee-saved register
	/// it uses.
	/// </summary>
	public static void CloseFiles(RecompContext ctx) {
		uint lr = ctx.R14 & 0xFFFFFFFE;
      Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 3, 3, 3, 1);
	  if (Scheduler.Cycles >= Scheduler.NextEvent) {
		Recomp.HandleEvents(ctx);
	  }
      uint frame = ctx.R13 - 8;
      Memory.Write32(frame, ctx.R4);
      Memory.Write32(frame + 4, ctx.R14);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
      ctx.R13 -= 8;
      // R4 holds the pointer's address, so the block base is fetched again before each slot. That
      // keeps each read current if a CloseFile call changes the pointer.
      ctx.R4 = 0x0203B0E8u;
      ctx.R0 = Loads.Word(ctx.R4, 406853696u);
      ctx.R1 = 0x1110u;
      {
        // The add sets emulated flags only because the Thumb add does. The flags are not tested
        // before the next call.
        uint lhs = ctx.R0, rhs = ctx.R1, sum = lhs + rhs;
        ctx.N = (int)sum < 0;
        ctx.Z = sum == 0u;
        ctx.C = sum < lhs;
        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
        ctx.R0 = sum;
      }
      ctx.R0 = Loads.Word(ctx.R0, 4184144228u);
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x0801074Du;
      CloseFile(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801074Cu)) {return;}
      Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 1, 2);
      ctx.R0 = Loads.Word(ctx.R4, 406853696u);
      ctx.R1 = 0x110Cu;
      {
        uint lhs = ctx.R0, rhs = ctx.R1, sum = lhs + rhs;
        ctx.N = (int)sum < 0;
        ctx.Z = sum == 0u;
        ctx.C = sum < lhs;
        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
        ctx.R0 = sum;
      }
      ctx.R0 = Loads.Word(ctx.R0, 4183751006u);
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x08010759u;
      CloseFile(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010758u)) {return;}
      Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 1, 2);
      ctx.R0 = Loads.Word(ctx.R4, 406853696u);
      ctx.R1 = 0x1108u;
      {
        uint lhs = ctx.R0, rhs = ctx.R1, sum = lhs + rhs;
        ctx.N = (int)sum < 0;
        ctx.Z = sum == 0u;
        ctx.C = sum < lhs;
        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
        ctx.R0 = sum;
      }
      ctx.R0 = Loads.Word(ctx.R0, 4183357784u);
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x08010765u;
      CloseFile(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010764u)) {return;}
      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);
      ctx.R0 = Loads.Word(ctx.R4, 21561673u);
      ctx.R1 = 0x88u;
      // 0x88 shifted left by 5 gives 0x1100, the same slot that sub_801059C reaches with the same
      // pair of instructions.
      ctx.R1 = ctx.R1 << 5;
      {
        uint lhs = ctx.R0, rhs = ctx.R1, sum = lhs + rhs;
        ctx.N = (int)sum < 0;
        ctx.Z = sum == 0u;
        ctx.C = sum < lhs;
        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
        ctx.R0 = sum;
      }
      ctx.R0 = Loads.Word(ctx.R0, 4182899025u);
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x08010773u;
      CloseFile(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010772u)) {return;}
      Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 1, 2);
      ctx.R0 = Loads.Word(ctx.R4, 406853696u);
      ctx.R1 = 0x1104u;
      {
        uint lhs = ctx.R0, rhs = ctx.R1, sum = lhs + rhs;
        ctx.N = (int)sum < 0;
        ctx.Z = sum == 0u;
        ctx.C = sum < lhs;
        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
        ctx.R0 = sum;
      }
      ctx.R0 = Loads.Word(ctx.R0, 4182505803u);
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x0801077Fu;
      CloseFile(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801077Eu)) {return;}
      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
      // Pops R4 first and then the saved link, which is the reverse of the two-word push at entry.
      uint savedBase = ctx.R13;
      ctx.R4 = Memory.Read32(savedBase, 1191200512u);
      ctx.R13 = savedBase + 4;
      uint returnBase = ctx.R13;
      ctx.R0 = Memory.Read32(returnBase, 2968039656u);
      ctx.R13 = returnBase + 4;
      uint target = ctx.R0;
      Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
      // A target that matches the incoming link returns. One inside 0x0801073E up to 0x08010797
      // raises JumpError, and anything else is dispatched through IndirectJump.
      if ((target & 0xFFFFFFFE) == lr) {return;}
      else if ((target & 0xFFFFFFFE) - 0x0801073Eu < 0x5Au) {
        throw Recomp.JumpError("CloseFiles", 0x08010782u, target);
      }
      else {
        Recomp.IndirectJump(ctx, target);
        return;
      }
  }
  }
}
