/*
 * Grows a heap region by asking _sbrk_r for more memory and updating the block whose address is
 * kept at 0x0203B7C0 + 8. The request is built from R1 plus the word at 0x0203BBCC, with padding,
 * and passed to _sbrk_r. Memory that begins exactly at the block's end is merged into it.
 * Otherwise the new break is aligned to 8 bytes, a second _sbrk_r call makes the region end on a
 * 4096-byte boundary, the new memory becomes the block, and the old block is shrunk and, when
 * large enough, handed to _free_r. A running total at 0x0203BBDC grows by each amount granted and
 * is copied into 0x0203BBD4 and 0x0203BBD8 when it exceeds them.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void malloc_extend_top(RecompContext ctx) {
            // Entry link register with bit 0 cleared; the epilogue compares the popped return
            // address with it to choose between a plain return and an indirect jump.
            var startAddress = ctx.R14 & ~1u;
            // Charges the entry cost and lets pending scheduler events run before any register or
            // memory is touched.
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(0xF, 0x6, 0x7, 0x3, 0x4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 as one 20-byte block, lowest register at the lowest address, in
            // the order the epilogue reads them back.
            ctx.R13 = ctx.R13 - 20;
            var address16 = ctx.R13;
            Memory.Write32(address16, ctx.R4);
            Memory.Write32(address16 + 4, ctx.R5);
            Memory.Write32(address16 + 8, ctx.R6);
            Memory.Write32(address16 + 12, ctx.R7);
            Memory.Write32(address16 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address16, 5);
            // R8–R10 are copied through R5–R7 and pushed as a second 12-byte block, so R8–R10 can
            // then hold long-lived values: the old block address, -1 and 0x0203BBD0.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 = ctx.R13 - 12;
            var address17 = ctx.R13;
            Memory.Write32(address17, ctx.R5);
            Memory.Write32(address17 + 4, ctx.R6);
            Memory.Write32(address17 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address17, 3);
            // Saved R0 sits at the top of the stack; each call below reloads it from [R13] as its
            // first argument.
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = 0x0203B7C0;
            // R8 gets the block address and R7 its size word with the low two bits cleared by the
            // -4 mask, e.g. 0x109 becomes 0x108; R4 = R8 + R7 is the address just past the block.
            ctx.R0 = Loads.Word(ctx.R0 + 8, 0x68476847);
            ctx.R8 = ctx.R0;
            ctx.R7 = Loads.Word(ctx.R0 + 4, 0x42404240);
            ctx.R0 = 4;
            ctx.R0 = 0 - ctx.R0;
            ctx.R7 = ctx.R7 & ctx.R0;
            ctx.R2 = ctx.R8;
            ctx.R4 = ctx.R2 + ctx.R7;
            ctx.R0 = 0x0203BBCC;
            ctx.R0 = Loads.Word(ctx.R0, 0x1C0E1C0E);
            // Request = R1 + the word at 0x0203BBCC; R6 starts as that sum plus 16.
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R6 = ctx.R6 + 0x10;
            // R10 keeps 0x0203BBD0 and R9 keeps 0xFFFFFFFF, the failure value of _sbrk_r checked
            // below.
            ctx.R3 = 0x0203BBD0;
            ctx.R10 = ctx.R3;
            ctx.R0 = Loads.Word(ctx.R3, 0x42524252);
            ctx.R2 = 1;
            ctx.R2 = 0 - ctx.R2;
            ctx.R9 = ctx.R2;
            var sbrkBaseDiff = ctx.R0 - ctx.R9;
            ctx.Z = sbrkBaseDiff == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            } else {
                // When the word at 0x0203BBD0 is not -1, R6 is instead R1 + 16 rounded up to a
                // multiple of 4096: R1 = 4080 gives (4080 + 4111) & 0xFFFFF000 = 4096, and R1 =
                // 4081 gives 8192.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x2, 0x2, 0x2, 0x0, 0x2);
                ctx.R3 = 4111;
                ctx.R6 = ctx.R1 + ctx.R3;
                ctx.R0 = 0xFFFFF000;
                ctx.R6 = ctx.R6 & ctx.R0;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x2, 0x0, 0x1, 0x0, 0x1);
            // First argument is the saved R0; the flag writes mirror an add of zero that moves R6
            // into R1, the size passed to _sbrk_r.
            ctx.R0 = Loads.Word(ctx.R13, 0xF000F000);
            var sizeLeft = ctx.R6;
            var sizeRight = 0u;
            var sizeSum = sizeLeft + sizeRight;
            ctx.N = (int)sizeSum < 0;
            ctx.Z = sizeSum == 0;
            ctx.C = sizeSum < sizeLeft;
            ctx.V = (int)((sizeLeft ^ sizeSum) & (sizeRight ^ sizeSum)) < 0;
            ctx.R1 = sizeSum;
            Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            // R14 gets the resume address plus one, the same site later passed to TryResumeAt; if
            // the callee leaves an unwind that cannot resume here, the function returns at once
            // without restoring registers or the stack.
            ctx.R14 = 0x080B52A3;
            Funcs._sbrk_r(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B52A2)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0x0, 0x0, 0x0, 0x0);
            // R5 holds the new break; a result of -1 skips everything else and goes to the
            // epilogue.
            ctx.R5 = ctx.R0;
            var brkValue = ctx.R5;
            var failValue = ctx.R9;
            var brkDiff = brkValue - failValue;
            ctx.N = (int)brkDiff < 0;
            ctx.Z = brkDiff == 0;
            ctx.C = brkValue >= failValue;
            ctx.V = (int)((brkValue ^ failValue) & (brkValue ^ brkDiff)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
                var newBrk = ctx.R5;
                var oldEnd = ctx.R4;
                // A break at or above the old end continues; a lower break continues only when the
                // old block address equals 0x0203B7C0 itself, otherwise the function ends with
                // nothing updated.
                ctx.C = newBrk >= oldEnd;
                if (ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x2, 0x1, 0x1, 0x0, 0x1);
                    ctx.R0 = 0x0203B7C0;
                    var oldTop = ctx.R8;
                    var initialTop = ctx.R0;
                    var topDiff = oldTop - initialTop;
                    ctx.N = (int)topDiff < 0;
                    ctx.Z = topDiff == 0;
                    ctx.C = oldTop >= initialTop;
                    ctx.V = (int)((oldTop ^ initialTop) & (oldTop ^ topDiff)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                        goto Label_3;
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x2, 0x2, 0x2, 0x1, 0x1);
                ctx.R1 = 0x0203BBDC;
                // The amount granted in R6 is added to the running total at 0x0203BBDC before
                // checking where the memory landed; R1 and R2 keep that address and the new total
                // for the gap update further down.
                ctx.R0 = Loads.Word(ctx.R1, 0x600A600A);
                ctx.R2 = ctx.R0 + ctx.R6;
                Memory.Write32(ctx.R1, ctx.R2);
                var endDiff = ctx.R5 - ctx.R4;
                ctx.Z = endDiff == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                } else {
                    // Memory that starts exactly at the old end is merged: the block's size
                    // becomes R6 + R7 with bit 0 set, e.g. 0x1000 + 0x100 gives 0x1101, then only
                    // the maximum checks run.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x3, 0x2, 0x2, 0x1, 0x1);
                    ctx.R2 = ctx.R6 + ctx.R7;
                    ctx.R3 = 0x0203B7C0;
                    ctx.R1 = Loads.Word(ctx.R3 + 8, 0x43024302);
                    ctx.R0 = 1;
                    ctx.R2 = ctx.R2 | ctx.R0;
                    Memory.Write32(ctx.R1 + 4, ctx.R2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto Label_2;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x2, 0x0, 0x1, 0x0, 0x1);
                ctx.R3 = ctx.R10;
                // If the word at 0x0203BBD0 is still -1, the new break is stored there; otherwise
                // the gap brk − oldEnd is added to the total already in R2, e.g. total 0x2000 with
                // gap 0x40 becomes 0x2040.
                ctx.R0 = Loads.Word(ctx.R3, 0xD101D101);
                var baseDiff = ctx.R0 - ctx.R9;
                ctx.Z = baseDiff == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x0, 0x1, 0x1, 0x0, 0x0);
                    Memory.Write32(ctx.R3, ctx.R5);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto Label_0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x2, 0x1, 0x0, 0x0, 0x0);
                ctx.R0 = ctx.R5 - ctx.R4;
                ctx.R0 = ctx.R2 + ctx.R0;
                Memory.Write32(ctx.R1, ctx.R0);
            Label_0:;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x6, 0x0, 0x0, 0x0, 0x0);
                // R4 becomes the bytes needed to put brk + 8 on an 8-byte boundary: a break ending
                // in 0x4 gives 0xC & 7 = 4, so R4 = 4 and R5 advances by 4; an aligned break
                // leaves R4 = 0.
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 8;
                ctx.R0 = 7;
                ctx.R1 = ctx.R1 & ctx.R0;
                var misalignment = ctx.R1;
                ctx.Z = misalignment == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x4, 0x0, 0x0, 0x0, 0x0);
                    ctx.R0 = 8;
                    ctx.R4 = ctx.R0 - ctx.R1;
                    ctx.R5 = ctx.R5 + ctx.R4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto Label_1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R4 = 0;
            Label_1:;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0xB, 0x0, 0x1, 0x0, 0x1);
                // 128 * 32 = 4096. R4 grows by 4096 minus the low 12 bits of R5 + R6, so the
                // second request ends the region on a 4096-byte boundary; e.g. R5 + R6 = 0x3F00
                // adds 0x100, and an exact multiple adds the full 4096.
                ctx.R0 = ctx.R5 + ctx.R6;
                ctx.R1 = 128;
                ctx.R1 = ctx.R1 * 32;
                ctx.R1 = ctx.R1 - 1;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = 128;
                ctx.R1 = ctx.R1 * 32;
                ctx.R0 = ctx.R1 - ctx.R0;
                ctx.R4 = ctx.R4 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R13, 0xF000F000);
                var correctionLeft = ctx.R4;
                var correctionRight = 0u;
                var correctionSum = correctionLeft + correctionRight;
                ctx.N = (int)correctionSum < 0;
                ctx.Z = correctionSum == 0;
                ctx.C = correctionSum < correctionLeft;
                ctx.V = (int)((correctionLeft ^ correctionSum) & (correctionRight ^ correctionSum)) < 0;
                ctx.R1 = correctionSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                // Second _sbrk_r for R4 bytes, with the same unwind rule as the first call; a -1
                // result ends the function without changing the block address.
                ctx.R14 = 0x080B5327;
                Funcs._sbrk_r(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B5326)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x5, 0x0, 0x0, 0x0, 0x0);
                ctx.R2 = ctx.R0;
                ctx.R0 = 1;
                ctx.R0 = 0 - ctx.R0;
                var secondBrk = ctx.R2;
                var secondFail = ctx.R0;
                var secondDiff = secondBrk - secondFail;
                ctx.N = (int)secondDiff < 0;
                ctx.Z = secondDiff == 0;
                ctx.C = secondBrk >= secondFail;
                ctx.V = (int)((secondBrk ^ secondFail) & (secondBrk ^ secondDiff)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto Label_3;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0x6, 0x4, 0x3, 0x3, 0x1);
                // The correction is added to the total, R5 becomes the new block, and its size is
                // (second break − R5) + R4 with bit 0 set, covering everything from R5 to the end
                // of both requests.
                ctx.R1 = 0x0203BBDC;
                ctx.R0 = Loads.Word(ctx.R1, 0x60086008);
                ctx.R0 = ctx.R0 + ctx.R4;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = 0x0203B7C0;
                Memory.Write32(ctx.R1 + 8, ctx.R5);
                ctx.R0 = ctx.R2 - ctx.R5;
                ctx.R2 = ctx.R0 + ctx.R4;
                ctx.R3 = 1;
                ctx.R2 = ctx.R2 | ctx.R3;
                Memory.Write32(ctx.R5 + 4, ctx.R2);
                // R1 still holds 0x0203B7C0 here, so the old block is left alone when its address
                // was that value itself.
                var initialDiff = ctx.R8 - ctx.R1;
                ctx.Z = initialDiff == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
                    var oldSize = ctx.R7;
                    // An old block of 15 bytes or less is not kept: the new block's size word is
                    // overwritten with 1 from R3 and the function ends.
                    var minSize = 15u;
                    var oldSizeDiff = oldSize - minSize;
                    ctx.N = (int)oldSizeDiff < 0;
                    ctx.Z = oldSizeDiff == 0;
                    ctx.C = oldSize >= minSize;
                    ctx.V = (int)((oldSize ^ minSize) & (oldSize ^ oldSizeDiff)) < 0;
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x0, 0x1, 0x1, 0x0, 0x0);
                        Memory.Write32(ctx.R5 + 4, ctx.R3);
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                        goto Label_3;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x8, 0x2, 0x3, 0x1, 0x1);
                    // Otherwise the old block shrinks to (size − 12) rounded down to a multiple of
                    // 8, keeping its own bit 0, e.g. 0x108 becomes 0xF8; two words of 5 are then
                    // written at offsets 4 and 8 past its new end.
                    ctx.R7 = ctx.R7 - 12;
                    ctx.R0 = 8;
                    ctx.R0 = 0 - ctx.R0;
                    ctx.R7 = ctx.R7 & ctx.R0;
                    ctx.R2 = ctx.R8;
                    ctx.R0 = Loads.Word(ctx.R2 + 4, 0x43384338);
                    ctx.R0 = ctx.R0 & ctx.R3;
                    ctx.R0 = ctx.R0 | ctx.R7;
                    Memory.Write32(ctx.R2 + 4, ctx.R0);
                    ctx.R1 = ctx.R2 + ctx.R7;
                    ctx.R0 = 5;
                    Memory.Write32(ctx.R1 + 4, ctx.R0);
                    Memory.Write32(ctx.R1 + 8, ctx.R0);
                    // If the shrunk size is still above 15, the block is handed to _free_r as its
                    // address + 8 in R1, with the saved R0 first.
                    var trimmedSize = ctx.R7;
                    var trimmedMin = 15u;
                    var trimmedDiff = trimmedSize - trimmedMin;
                    ctx.Z = trimmedDiff == 0;
                    ctx.C = trimmedSize >= trimmedMin;
                    if (!ctx.C || ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x2, 0x0, 0x2, 0x0, 0x1);
                        ctx.R1 = ctx.R8;
                        var chunkAddress = ctx.R1;
                        var headerSize = 8u;
                        var payloadAddress = chunkAddress + headerSize;
                        ctx.N = (int)payloadAddress < 0;
                        ctx.Z = payloadAddress == 0;
                        ctx.C = payloadAddress < chunkAddress;
                        ctx.V = (int)((chunkAddress ^ payloadAddress) & (headerSize ^ payloadAddress)) < 0;
                        ctx.R1 = payloadAddress;
                        ctx.R0 = Loads.Word(ctx.R13, 0xFC50FC50);
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                        ctx.R14 = 0x080B5385;
                        Funcs._free_r(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B5384)) { return; }
                    }
                }
            Label_2:;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(0x3, 0x2, 0x1, 0x3, 0x1);
                // The total at 0x0203BBDC is written into 0x0203BBD4 and into 0x0203BBD8 whenever
                // it is strictly greater than their current values, so each holds the largest
                // total seen.
                ctx.R0 = 0x0203BBDC;
                ctx.R2 = 0x0203BBD4;
                ctx.R1 = Loads.Word(ctx.R0, 0x42814281);
                ctx.R0 = Loads.Word(ctx.R2, 0xD900D900);
                var totalSize = ctx.R1;
                var firstMax = ctx.R0;
                var firstMaxDiff = totalSize - firstMax;
                ctx.Z = firstMaxDiff == 0;
                ctx.C = totalSize >= firstMax;
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x0, 0x1, 0x0, 0x0, 0x0);
                    Memory.Write32(ctx.R2, ctx.R1);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x2, 0x1, 0x1, 0x1, 0x1);
                ctx.R2 = 0x0203BBD8;
                ctx.R0 = Loads.Word(ctx.R2, 0xD900D900);
                var currentSize = ctx.R1;
                var secondMax = ctx.R0;
                var secondMaxDiff = currentSize - secondMax;
                ctx.N = (int)secondMaxDiff < 0;
                ctx.Z = secondMaxDiff == 0;
                ctx.C = currentSize >= secondMax;
                ctx.V = (int)((currentSize ^ secondMax) & (currentSize ^ secondMaxDiff)) < 0;
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x0, 0x1, 0x0, 0x0, 0x0);
                    Memory.Write32(ctx.R2, ctx.R1);
                }
            }
        Label_3:;
            // Drops the saved R0, restores R8–R10 through R3–R5, then pops R4–R7 and the return
            // address, undoing the prologue in reverse.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x4, 0x0, 0x1, 0x0, 0x1);
            ctx.R13 = ctx.R13 + 4;
            var spi = ctx.R13;
            var address18 = spi;
            ctx.R3 = Memory.Read32(address18, 0x46A146A1);
            ctx.R4 = Memory.Read32(address18 + 4, 0x46A146A1);
            ctx.R5 = Memory.Read32(address18 + 8, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address18, 3);
            ctx.R13 = spi + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var spj = ctx.R13;
            var address19 = spj;
            ctx.R4 = Memory.Read32(address19, 0x02030203);
            ctx.R5 = Memory.Read32(address19 + 4, 0x02030203);
            ctx.R6 = Memory.Read32(address19 + 8, 0x02030203);
            ctx.R7 = Memory.Read32(address19 + 12, 0x02030203);
            var retAddress20 = Memory.Read32(address19 + 16, 0x02030203);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address19, 5);
            ctx.R13 = spj + 20;
            Scheduler.Cycles += CPUTiming.JumpCycles(retAddress20, true);
            // A return address equal to the entry link register simply returns; any other target
            // inside this function's own address range raises a jump error, and every other target
            // goes through IndirectJump.
            if ((retAddress20 & ~1u) != startAddress) {
                if ((retAddress20 & ~1u) is >= 0x080B525A and <= 0x080B53B3) {
                    throw Recomp.JumpError("malloc_extend_top", 0x080B53A6, retAddress20);
                }
                Recomp.IndirectJump(ctx, retAddress20);
            }
        }
    }
}
