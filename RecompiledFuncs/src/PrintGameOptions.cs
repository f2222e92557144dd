/*
 * Runs one routine of the emulated CPU against the register context ctx. It saves R4–R10 and the
 * link value on the emulated stack, builds four 24-byte records in a stack buffer, copies them to
 * a second buffer and fills fields of a block at a fixed address held in R4. It then hands these
 * to the menu, height and window helpers, keeps three Y values from GetMenuEntryYCoord, and makes
 * four PrintFormattedStringOnWindow calls that read them back. Every call passes arguments in ctx
 * registers, and Recomp.IsUnwinding is checked after each one. Cycles are charged to
 * Scheduler.Cycles throughout, and the routine ends by returning or jumping through the popped
 * link value.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;


namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        [SkipLocalsInit]
        public static void PrintGameOptions(RecompContext ctx) {
// Bit 0 of R14 is cleared here so that the link value popped at the end can be compared with it
// whatever that bit holds.
uint returnAddr = ctx.R14 & 4294967294u;
Scheduler.Cycles += CPUTiming.ROMFetch(10, 2, 2, 0, 0);
// Pending events are serviced on entry once the counter reaches Scheduler.NextEvent, before any
// stack write.
if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
uint spEntry = ctx.R13;
// R4–R7 and R14 are stored at ascending addresses from SP−20, and the SequentialSaving amount for
// the five-word run is then subtracted from the charged cycles.
uint pushLow = spEntry - 20u;
Memory.Write32(pushLow, ctx.R4);
Memory.Write32(pushLow + 4, ctx.R5);
Memory.Write32(pushLow + 8, ctx.R6);
Memory.Write32(pushLow + 12, ctx.R7);
Memory.Write32(pushLow + 16, ctx.R14);
Scheduler.Cycles -= CPUTiming.SequentialSaving(pushLow, 5);
ctx.R13 = spEntry - 20u;
// R8–R10 are moved through R5–R7 and pushed as a second block of three. This frees them for the
// buffer pointers and the constant 16 used below, and the epilogue restores them.
ctx.R7 = ctx.R10;
ctx.R6 = ctx.R9;
ctx.R5 = ctx.R8;
uint spHigh = ctx.R13;
uint pushHigh = spHigh - 12u;
Memory.Write32(pushHigh, ctx.R5);
Memory.Write32(pushHigh + 4, ctx.R6);
Memory.Write32(pushHigh + 8, ctx.R7);
Scheduler.Cycles -= CPUTiming.SequentialSaving(pushHigh, 3);
ctx.R13 = spHigh - 12u;
// The 212 bytes of locals are laid out as follows: SP+0..12 hold the print stack argument and
// three Y values, SP+16 and SP+112 are two 96-byte buffers, and SP+208 is a 4-byte block kept in
// R8.
ctx.R13 = ctx.R13 - 212u;
ctx.R0 = ctx.R13 + 16u;
ctx.R10 = ctx.R0;
ctx.R7 = ctx.R13 + 112u;
uint bufBase = ctx.R7;
uint bufOffset = 0u;
uint bufAddr = bufBase + bufOffset;
// Adding 0 can neither carry nor overflow, so C and V come out false here and at every later add
// of 0.
ctx.C = bufAddr < bufBase;
ctx.V = (int)((bufBase ^ bufAddr) & (bufOffset ^ bufAddr)) < 0;
ctx.R0 = bufAddr;
// Funcs.memset gets R0 = SP+112, R1 = 0 and R2 = 96, so the whole buffer is zero before any field
// is set.
ctx.R1 = 0u;
uint fillLength = 96u;
ctx.N = (int)fillLength < 0;
ctx.Z = fillLength == 0;
ctx.R2 = fillLength;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// R14 holds the resume value with bit 0 set. If the callee is unwinding, TryResumeAt gets the same
// value with bit 0 clear, and the routine returns when it cannot resume there.
ctx.R14 = 134632849u;
Funcs.memset(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134632848u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(15, 9, 9, 1, 0);
// The buffer holds four 24-byte records at SP+112, +136, +160 and +184. Record 0 gets 6 at offset
// 4, halfwords 2, 2, 12, 16 and 16 at offsets 8 to 16, and the SP+208 pointer at offset 20.
ctx.R0 = 6u;
Memory.Write32(ctx.R13 + 116u, ctx.R0);
ctx.R0 = ctx.R13 + 120u;
// R6 is set to 0 here and is what every later store of R6 writes.
ctx.R4 = 0u;
ctx.R6 = 0u;
ctx.R1 = 2u;
Memory.Write16(ctx.R0, (ushort)ctx.R1);
Memory.Write16(ctx.R0 + 2u, (ushort)ctx.R1);
ctx.R0 = ctx.R13 + 124u;
ctx.R1 = 12u;
Memory.Write16(ctx.R0, (ushort)ctx.R1);
ctx.R0 = ctx.R0 + 2u;
ctx.R1 = 16u;
// The 16 is also kept in R9 for the store at offset 6 of the fixed block.
ctx.R9 = ctx.R1;
ctx.R1 = ctx.R9;
Memory.Write16(ctx.R0, (ushort)ctx.R1);
ctx.R0 = ctx.R13 + 128u;
Memory.Write16(ctx.R0, (ushort)ctx.R1);
ctx.R0 = ctx.R13 + 132u;
ctx.R1 = ctx.R13 + 208u;
ctx.R8 = ctx.R1;
Memory.Write32(ctx.R0, ctx.R1);
ctx.R0 = ctx.R13 + 136u;
// Records 1 to 3 get 3 at offset 4, and R5 keeps this 3 for two halfword stores into the fixed
// block.
ctx.R5 = 3u;
Memory.Write32(ctx.R0 + 4u, ctx.R5);
ctx.R0 = ctx.R13 + 160u;
Memory.Write32(ctx.R0 + 4u, ctx.R5);
ctx.R0 = ctx.R13 + 184u;
Memory.Write32(ctx.R0 + 4u, ctx.R5);
// Funcs.memcpy gets R0 = SP+16, R1 = SP+112 and R2 = 96, putting the records in the buffer that
// later calls receive through R10.
ctx.R0 = ctx.R10;
uint srcBase = ctx.R7;
uint srcOffset = 0u;
uint srcAddr = srcBase + srcOffset;
ctx.C = srcAddr < srcBase;
ctx.V = (int)((srcBase ^ srcAddr) & (srcOffset ^ srcAddr)) < 0;
ctx.R1 = srcAddr;
uint copyLength = 96u;
ctx.N = (int)copyLength < 0;
ctx.Z = copyLength == 0;
ctx.R2 = copyLength;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134632917u;
Funcs.memcpy(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134632916u)) return;
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 3, 2, 13, 0);
// The SP+208 block gets byte 0 = 1 and bytes 1 and 3 = 0, and byte 2 is set to 10 further down.
ctx.R0 = 1u;
ctx.R1 = ctx.R8;
Memory.Write8(ctx.R1, (byte)ctx.R0);
Memory.Write8(ctx.R1 + 1u, (byte)ctx.R4);
Memory.Write8(ctx.R1 + 3u, (byte)ctx.R4);
// In the fixed block in R4, the word at 0 and the halfwords at 4, 12, 14, 20, 24, 30 and 32 become
// 0, the halfwords at 26 and 28 become 3, and the halfword at 6 becomes 16. Later calls read R4
// again as this pointer.
ctx.R4 = 33746448u;
Memory.Write16(ctx.R4 + 24u, (ushort)ctx.R6);
Memory.Write16(ctx.R4 + 26u, (ushort)ctx.R5);
Memory.Write16(ctx.R4 + 28u, (ushort)ctx.R5);
Memory.Write16(ctx.R4 + 30u, (ushort)ctx.R6);
Memory.Write16(ctx.R4 + 32u, (ushort)ctx.R6);
Memory.Write16(ctx.R4 + 4u, (ushort)ctx.R6);
ctx.R0 = ctx.R9;
Memory.Write16(ctx.R4 + 6u, (ushort)ctx.R0);
Memory.Write16(ctx.R4 + 12u, (ushort)ctx.R6);
Memory.Write16(ctx.R4 + 14u, (ushort)ctx.R6);
Memory.Write16(ctx.R4 + 20u, (ushort)ctx.R6);
Memory.Write32(ctx.R4, ctx.R6);
ctx.R0 = ctx.R4;
// ResetTouchScreenMenuInput receives the address 40 bytes into the fixed block, and the flags
// follow that add.
uint inputBase = ctx.R0;
uint inputOffset = 40u;
uint inputAddr = inputBase + inputOffset;
ctx.N = (int)inputAddr < 0;
ctx.Z = inputAddr == 0;
ctx.C = inputAddr < inputBase;
ctx.V = (int)((inputBase ^ inputAddr) & (inputOffset ^ inputAddr)) < 0;
ctx.R0 = inputAddr;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134632961u;
Funcs.ResetTouchScreenMenuInput(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134632960u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
// The SP+16 record gets 12 at offset 12 before CalcEntriesTotalHeight is called with R0 = 3 and R1
// = 12.
ctx.R0 = 12u;
ctx.R1 = ctx.R10;
Memory.Write16(ctx.R1 + 12u, (ushort)ctx.R0);
ctx.R0 = 3u;
uint entryHeight = 12u;
ctx.N = (int)entryHeight < 0;
ctx.Z = entryHeight == 0;
ctx.R1 = entryHeight;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134632975u;
Funcs.CalcEntriesTotalHeight(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134632974u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(6, 3, 3, 1, 0);
// Two is added to the returned height, and the sum is stored as a halfword at offsets 16 and 14 of
// the SP+16 record. For example, a return of 36 is stored as 38.
uint heightBase = ctx.R0;
uint heightPad = 2u;
uint paddedHeight = heightBase + heightPad;
ctx.C = paddedHeight < heightBase;
ctx.V = (int)((heightBase ^ paddedHeight) & (heightPad ^ paddedHeight)) < 0;
ctx.R0 = paddedHeight;
ctx.R1 = ctx.R10;
Memory.Write16(ctx.R1 + 16u, (ushort)ctx.R0);
Memory.Write16(ctx.R1 + 14u, (ushort)ctx.R0);
// Byte 2 of the SP+208 block becomes 10 and offset 8 of the SP+16 record becomes 2.
// DungeonShowWindows then gets R0 = SP+16 and R1 = 1.
ctx.R0 = 10u;
ctx.R1 = ctx.R8;
Memory.Write8(ctx.R1 + 2u, (byte)ctx.R0);
ctx.R1 = 2u;
ctx.R0 = ctx.R10;
Memory.Write16(ctx.R0 + 8u, (ushort)ctx.R1);
uint showFlag = 1u;
ctx.N = (int)showFlag < 0;
ctx.Z = showFlag == 0;
ctx.R1 = showFlag;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134633001u;
Funcs.DungeonShowWindows(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633000u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// sub_80137B0 gets R0 = the fixed block and R1 = 0.
uint menuBase0 = ctx.R4;
uint menuOffset0 = 0u;
uint menuAddr0 = menuBase0 + menuOffset0;
ctx.C = menuAddr0 < menuBase0;
ctx.V = (int)((menuBase0 ^ menuAddr0) & (menuOffset0 ^ menuAddr0)) < 0;
ctx.R0 = menuAddr0;
uint initArg = 0u;
ctx.N = (int)initArg < 0;
ctx.Z = initArg == 0;
ctx.R1 = initArg;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134633009u;
Funcs.sub_80137B0(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633008u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// GetMenuEntryYCoord is called for entries 0, 1 and 2 of the fixed block, and each R0 result is
// saved at SP+4, SP+8 and SP+12 so that it survives the later calls.
uint menuBase1 = ctx.R4;
uint menuOffset1 = 0u;
uint menuAddr1 = menuBase1 + menuOffset1;
ctx.C = menuAddr1 < menuBase1;
ctx.V = (int)((menuBase1 ^ menuAddr1) & (menuOffset1 ^ menuAddr1)) < 0;
ctx.R0 = menuAddr1;
uint entryIndex0 = 0u;
ctx.N = (int)entryIndex0 < 0;
ctx.Z = entryIndex0 == 0;
ctx.R1 = entryIndex0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134633017u;
Funcs.GetMenuEntryYCoord(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633016u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
Memory.Write32(ctx.R13 + 4u, ctx.R0);
uint menuBase2 = ctx.R4;
uint menuOffset2 = 0u;
uint menuAddr2 = menuBase2 + menuOffset2;
ctx.C = menuAddr2 < menuBase2;
ctx.V = (int)((menuBase2 ^ menuAddr2) & (menuOffset2 ^ menuAddr2)) < 0;
ctx.R0 = menuAddr2;
uint entryIndex1 = 1u;
ctx.N = (int)entryIndex1 < 0;
ctx.Z = entryIndex1 == 0;
ctx.R1 = entryIndex1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134633027u;
Funcs.GetMenuEntryYCoord(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633026u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
Memory.Write32(ctx.R13 + 8u, ctx.R0);
uint menuBase3 = ctx.R4;
uint menuOffset3 = 0u;
uint menuAddr3 = menuBase3 + menuOffset3;
ctx.C = menuAddr3 < menuBase3;
ctx.V = (int)((menuBase3 ^ menuAddr3) & (menuOffset3 ^ menuAddr3)) < 0;
ctx.R0 = menuAddr3;
uint entryIndex2 = 2u;
ctx.N = (int)entryIndex2 < 0;
ctx.Z = entryIndex2 == 0;
ctx.R1 = entryIndex2;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134633037u;
Funcs.GetMenuEntryYCoord(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633036u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
Memory.Write32(ctx.R13 + 12u, ctx.R0);
// sub_80073B8 here and sub_80073E0 after the prints each get R0 = 0, which brackets the four print
// calls.
uint windowArg = 0u;
ctx.N = (int)windowArg < 0;
ctx.Z = windowArg == 0;
ctx.R0 = windowArg;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134633045u;
Funcs.sub_80073B8(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633044u)) return;
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
// Each print takes R2 from a word loaded at a fixed address, R3 = 0 and a 0 written at SP+0. This
// first one passes R0 = 16 and R1 = 0.
ctx.R0 = 135260400u;
ctx.R2 = Loads.Word(ctx.R0, 537927696u);
Memory.Write32(ctx.R13, ctx.R6);
ctx.R0 = 16u;
ctx.R1 = 0u;
uint printArg0 = 0u;
ctx.N = (int)printArg0 < 0;
ctx.Z = printArg0 == 0;
ctx.R3 = printArg0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134633061u;
Funcs.PrintFormattedStringOnWindow(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633060u)) return;
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 3, 1);
// The next three prints pass R0 = 8 and R1 = the Y value saved for entry 0, 1 or 2. Their R2
// addresses lie 12 bytes apart.
ctx.R1 = Loads.Word(ctx.R13 + 4u, 1744988162u);
ctx.R0 = 135259952u;
ctx.R2 = Loads.Word(ctx.R0, 537403400u);
Memory.Write32(ctx.R13, ctx.R6);
ctx.R0 = 8u;
uint printArg1 = 0u;
ctx.N = (int)printArg1 < 0;
ctx.Z = printArg1 == 0;
ctx.R3 = printArg1;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134633077u;
Funcs.PrintFormattedStringOnWindow(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633076u)) return;
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 3, 1);
ctx.R1 = Loads.Word(ctx.R13 + 8u, 1744988162u);
ctx.R0 = 135259964u;
ctx.R2 = Loads.Word(ctx.R0, 537403400u);
Memory.Write32(ctx.R13, ctx.R6);
ctx.R0 = 8u;
uint printArg2 = 0u;
ctx.N = (int)printArg2 < 0;
ctx.Z = printArg2 == 0;
ctx.R3 = printArg2;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134633093u;
Funcs.PrintFormattedStringOnWindow(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633092u)) return;
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 3, 1);
ctx.R1 = Loads.Word(ctx.R13 + 12u, 1744988162u);
ctx.R0 = 135259976u;
ctx.R2 = Loads.Word(ctx.R0, 537403400u);
Memory.Write32(ctx.R13, ctx.R6);
ctx.R0 = 8u;
uint printArg3 = 0u;
ctx.N = (int)printArg3 < 0;
ctx.Z = printArg3 == 0;
ctx.R3 = printArg3;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134633109u;
Funcs.PrintFormattedStringOnWindow(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633108u)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
uint finishArg = 0u;
ctx.N = (int)finishArg < 0;
ctx.Z = finishArg == 0;
ctx.R0 = finishArg;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134633115u;
Funcs.sub_80073E0(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633114u)) return;
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
// Freeing the 212 bytes leaves SP on the block of three words, which go through R3–R5 back into
// R8–R10 in the order they were pushed.
ctx.R13 = ctx.R13 + 212u;
uint highPopBase = ctx.R13;
uint highPopAddr = highPopBase;
ctx.R3 = Memory.Read32(highPopAddr, 1184974497u);
ctx.R4 = Memory.Read32(highPopAddr + 4, 1184974497u);
ctx.R5 = Memory.Read32(highPopAddr + 8, 1184974497u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopAddr, 3);
ctx.R13 = highPopBase + 12u;
ctx.R8 = ctx.R3;
ctx.R9 = ctx.R4;
ctx.R10 = ctx.R5;
uint lowPopBase = ctx.R13;
uint lowPopAddr = lowPopBase;
// R4–R7 are restored next, and the saved R14 is then loaded into R0 as the branch target.
ctx.R4 = Memory.Read32(lowPopAddr, 1191200512u);
ctx.R5 = Memory.Read32(lowPopAddr + 4, 1191200512u);
ctx.R6 = Memory.Read32(lowPopAddr + 8, 1191200512u);
ctx.R7 = Memory.Read32(lowPopAddr + 12, 1191200512u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPopAddr, 4);
ctx.R13 = lowPopBase + 16u;
uint retPopBase = ctx.R13;
uint retPopAddr = retPopBase;
ctx.R0 = Memory.Read32(retPopAddr, 0u);
ctx.R13 = retPopBase + 4u;
uint target = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
// A target equal to the entry link value, ignoring bit 0, ends with a plain return. A target in
// the 330-byte window from 134632822 throws JumpError, and any other target goes to
// Recomp.IndirectJump. A target below the window start wraps in the unsigned subtraction: 2 below
// gives 4294967294, which fails the < 330 test.
if ((target & 4294967294u) != returnAddr) {
    if ((target & 4294967294u) - 134632822u < 330u) {
        throw Recomp.JumpError("PrintGameOptions", 134633128u, target);
    }
    Recomp.IndirectJump(ctx, target);
}
        }
    }
}
