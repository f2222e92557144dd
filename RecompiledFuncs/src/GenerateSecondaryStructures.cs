/*
 * Two routines run on an emulated ARM register context. Each saves its registers onto the emulated
 * stack at R13, works through calls to other routines, then restores the registers and returns
 * through the popped address. GenerateSecondaryStructures walks 32-byte records from the R0 base,
 * row by row, and calls GenerateSecondaryStructure for each record whose flag bytes match a fixed
 * pattern. AssignRandomGridCellConnections draws two values from DungeonRandInt and passes them,
 * with its own arguments, to AssignGridCellConnections. Both add cycle costs to Scheduler.Cycles
 * and call Recomp.HandleEvents once the count reaches Scheduler.NextEvent, so pending events run
 * partway through a routine.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes R0 as the record base, R1 as the row count and R2 as the outer limit. For each
        /// outer index i from 0 while i &lt; R2 (signed), it visits R1 records starting at base +
        /// i*32 and stepping 480 bytes. For example, i=2 with R1=3 visits base+64, base+544 and
        /// base+1024.
        /// </summary>
        public static void GenerateSecondaryStructures(RecompContext ctx) {
    // The low bit is cleared so this can be compared with the address popped in the epilogue.
    uint returnAddress = ctx.R14 & ~1U;

    Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2);

    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }

    // Pushes R4-R7 and LR as five words (20 bytes) below the incoming stack pointer.
    uint base1 = ctx.R13;
    uint addr1 = base1 - 20;
    Memory.Write32(addr1, ctx.R4);
    Memory.Write32(addr1 + 4, ctx.R5);
    Memory.Write32(addr1 + 8, ctx.R6);
    Memory.Write32(addr1 + 12, ctx.R7);
    Memory.Write32(addr1 + 16, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr1, 5);
    ctx.R13 = base1 - 20;
    // R8 and R9 are copied into low registers before being pushed. Four more bytes are then
    // reserved, making a 32-byte frame that the epilogue unwinds in reverse.
    ctx.R7 = ctx.R9;
    ctx.R6 = ctx.R8;

    uint base2 = ctx.R13;
    uint addr2 = base2 - 8;
    Memory.Write32(addr2, ctx.R6);
    Memory.Write32(addr2 + 4, ctx.R7);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr2, 2);
    ctx.R13 = base2 - 8;
    ctx.R13 -= 4;
    // R3 (base), R7 (row count) and R9 (limit) hold the inputs for the whole loop. R3 is spilled
    // around each call because the callee may change it.
    ctx.R3 = ctx.R0;
    ctx.R7 = ctx.R1;
    ctx.R9 = ctx.R2;
    ctx.R1 = 0;

    uint index = ctx.R1, count = ctx.R9, indexDiff = index - count;
    // These are the flags of comparing R1 with R9, and N != V means signed less-than. So a zero or
    // negative R2 skips straight to the epilogue without any calls.
    ctx.N = (int)indexDiff < 0;
    ctx.Z = indexDiff == 0;
    ctx.C = index >= count;
    ctx.V = (((index ^ count) & (index ^ indexDiff)) >> 31) != 0;

    if (!((ctx.N) != (ctx.V))) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
    } else {
    while (true) {
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }

    ctx.R0 = ctx.R1 + 1;
    // i+1 is kept in R8 so it survives the calls made in the inner loop.
    ctx.R8 = ctx.R0;
    uint rowCount = ctx.R7, rowZero = 0, rowDiff = rowCount - rowZero;
    ctx.N = (int)rowDiff < 0;
    ctx.Z = rowDiff == 0;
    ctx.V = (((rowCount ^ rowZero) & (rowCount ^ rowDiff)) >> 31) != 0;
    // Z or N != V means R7 <= 0 as a signed value. In that case this index visits no records, but
    // the outer index still advances.
    if (ctx.Z || ((ctx.N) != (ctx.V))) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
    } else {
    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0);
    // R1 becomes i*32. R4 points 8 bytes into the record so the flags can be read from it, R5
    // points to the record start, and R6 counts the rows left.
    ctx.R1 = ctx.R1 << 5;
    ctx.R0 = ctx.R1;
    ctx.R0 = ctx.R0 + 8;
    ctx.R4 = ctx.R3 + ctx.R0;
    ctx.R5 = ctx.R3 + ctx.R1;
    ctx.R6 = ctx.R7;
    while (true) {
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
     Recomp.HandleEvents(ctx);
    }
    // Relative to the record start, bytes +8, +14 and +18 must be zero, +10 nonzero, +28 zero and
    // +29 nonzero. Any mismatch falls through to the row advance, and only a full match reaches
    // the call.
    ctx.R0 = Memory.Read8(ctx.R4, 3507736851u);
    uint cellFlag0 = ctx.R0; ctx.Z = (cellFlag0 == 0);
    if (!ctx.Z) {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
    } else {
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    ctx.R0 = Memory.Read8(ctx.R4 + 6, 3507540240u);
    uint cellFlag1 = ctx.R0; ctx.Z = (cellFlag1 == 0);
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
    } else {
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    ctx.R0 = Memory.Read8(ctx.R4 + 10, 3507343629u);
    uint cellFlag2 = ctx.R0; ctx.Z = (cellFlag2 == 0);
    if (!ctx.Z) {
     Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
    } else {
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    ctx.R0 = Memory.Read8(ctx.R4 + 2, 3490369546u);
    uint cellFlag3 = ctx.R0; ctx.Z = (cellFlag3 == 0);
    if (ctx.Z) {
     Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
    } else {
     Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
     ctx.R0 = Memory.Read8(ctx.R4 + 20, 3506950407u);
     uint cellFlag4 = ctx.R0; ctx.Z = (cellFlag4 == 0);
     if (!ctx.Z) {
         Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
     } else {
      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
      ctx.R0 = Memory.Read8(ctx.R4 + 21, 3489976324u);
      uint cellFlag5 = ctx.R0; ctx.Z = (cellFlag5 == 0);
      if (ctx.Z) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
      } else {
         Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2);
         // Adding zero copies R5 into R0 with the flags set, so C and V always come out false. R0
         // then carries the record address to the callee.
         uint cellBase = ctx.R5, addZero = 0, cellSum = cellBase + addZero;
         ctx.N = (int)cellSum < 0;
         ctx.Z = cellSum == 0;
         ctx.C = cellSum < cellBase;
         ctx.V = (((cellBase ^ cellSum) & (addZero ^ cellSum)) >> 31) != 0;
         ctx.R0 = cellSum;
         // R3 is saved in the reserved slot at R13 and reloaded after the call.
         Memory.Write32(ctx.R13, ctx.R3);
         Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
         // If unwinding is in progress and TryResumeAt cannot resume at this return point, the
         // routine returns at once so the unwinding continues upward.
         ctx.R14 = 0x804D58B;
         Funcs.GenerateSecondaryStructure(ctx);
         if (Recomp.IsUnwinding && !Recomp.TryResumeAt((0x804D58Au))) {
             return;
         }

         Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
         ctx.R3 = Loads.Word(ctx.R13, 4194368u);
      }
     }
    }}}}
    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0);
    // Both pointers move on by 0xF0<<1 = 480 bytes. Since R6 starts at a positive R7 and drops by
    // 1 per row, it reaches zero after exactly R7 rows.
    ctx.R0 = 0xF0;
    ctx.R0 = ctx.R0 << 1;
    ctx.R4 = ctx.R4 + ctx.R0;
    ctx.R5 = ctx.R5 + ctx.R0;
    ctx.R6 = ctx.R6 - 1;
    uint rowsLeft = ctx.R6; ctx.Z = (rowsLeft == 0);
    if (ctx.Z) {
     break;
    } else {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
    }
    }
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
    // The next index comes back from R8, and the loop exits once it is at least R2 as a signed
    // value.
    ctx.R1 = ctx.R8;
    uint nextIndex = ctx.R1, limit = ctx.R9, nextDiff = nextIndex - limit;
    ctx.N = (int)nextDiff < 0;
    ctx.Z = nextDiff == 0;
    ctx.C = nextIndex >= limit;
    ctx.V = (((nextIndex ^ limit) & (nextIndex ^ nextDiff)) >> 31) != 0;
    if (ctx.N == ctx.V) {
     break;
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
    }
    }}
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);

    // Releases the 4-byte slot and pops the saved R8 and R9 through R3 and R4. It then pops R4-R7,
    // restoring all the values the caller had.
    ctx.R13 += 4;
    uint base3 = ctx.R13;
    uint addr3 = base3;
    ctx.R3 = Memory.Read32(addr3, 1184974497u);
    ctx.R4 = Memory.Read32(addr3 + 4, 1184974497u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr3, 2);
    ctx.R13 = base3 + 8;
    ctx.R8 = ctx.R3;
    ctx.R9 = ctx.R4;

    uint base4 = ctx.R13;
    uint addr4 = base4;
    ctx.R4 = Memory.Read32(addr4, 1191200512u);
    ctx.R5 = Memory.Read32(addr4 + 4, 1191200512u);
    ctx.R6 = Memory.Read32(addr4 + 8, 1191200512u);
    ctx.R7 = Memory.Read32(addr4 + 12, 1191200512u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr4, 4);
    ctx.R13 = base4 + 16;

    uint base5 = ctx.R13;
    uint addr5 = base5;
    // Pops the return address. If it matches the incoming LR the routine simply returns. A target
    // inside [0x0804D536, +120) throws, since the unsigned subtraction makes lower addresses wrap
    // to large values and fail the one compare. Any other target goes to IndirectJump.
    ctx.R0 = Memory.Read32(addr5, 0u);
    ctx.R13 = base5 + 4;
    uint target5 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(target5, (target5 & 1U) != 0U);
    if ((target5 & ~1U) != returnAddress) {
    if ((target5 & ~1U) - 0x0804D536 < 120) {
        throw Recomp.JumpError("GenerateSecondaryStructures", 0x804D5AC, target5);
    }
    Recomp.IndirectJump(ctx, target5);
    }
}


        /// <summary>
        /// Calls DungeonRandInt with R0 set to the incoming R1, then again with the incoming R2. It
        /// then calls AssignGridCellConnections with R0-R2 as received and the first result in R3.
        /// The second result and the incoming R3 go in the two stack words.
        /// </summary>
        public static void AssignRandomGridCellConnections(RecompContext ctx) {
    uint returnAddress = ctx.R14 & ~1U;

    Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2);

    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }

    // Pushes R4-R6 and LR, then R8 and R9 through low registers, and reserves 8 bytes for the
    // outgoing stack arguments, 32 bytes in all.
    uint base1 = ctx.R13;
    uint addr1 = base1 - 16;
    Memory.Write32(addr1, ctx.R4);
    Memory.Write32(addr1 + 4, ctx.R5);
    Memory.Write32(addr1 + 8, ctx.R6);
    Memory.Write32(addr1 + 12, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr1, 4);
    ctx.R13 = base1 - 16;
    ctx.R6 = ctx.R9;
    ctx.R5 = ctx.R8;

    uint base2 = ctx.R13;
    uint addr2 = base2 - 8;
    Memory.Write32(addr2, ctx.R5);
    Memory.Write32(addr2 + 4, ctx.R6);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr2, 2);
    ctx.R13 = base2 - 8;
    ctx.R13 -= 8;
    // The arguments are moved into saved registers so they survive both DungeonRandInt calls.
    ctx.R9 = ctx.R0;
    ctx.R4 = ctx.R1;
    ctx.R5 = ctx.R2;
    ctx.R6 = ctx.R3;
    // Adding zero copies R4 into R0 with the flags set, so C and V are always false.
    uint xRange = ctx.R4, xZero = 0, xArg = xRange + xZero;
    ctx.N = (int)xArg < 0;
    ctx.Z = xArg == 0;
    ctx.C = xArg < xRange;
    ctx.V = (((xRange ^ xArg) & (xZero ^ xArg)) >> 31) != 0;
    ctx.R0 = xArg;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
    ctx.R14 = 0x804D5C9;
    Funcs.DungeonRandInt(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt((0x804D5C8u))) {
        return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
    // The first result is held in R8 across the second call.
    ctx.R8 = ctx.R0;
    {
    uint yRange = ctx.R5, yZero = 0, yArg = yRange + yZero;
    ctx.N = (int)yArg < 0;
    ctx.Z = yArg == 0;
    ctx.C = yArg < yRange;
    ctx.V = (((yRange ^ yArg) & (yZero ^ yArg)) >> 31) != 0;
    ctx.R0 = yArg;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
    ctx.R14 = 0x804D5D1;
    Funcs.DungeonRandInt(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt((0x804D5D0u))) {
        return;
    }

    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 1, 0);
    // The second result goes to R13 and the incoming R3 to R13+4, the two stack-passed arguments
    // of the call that follows.
    Memory.Write32(ctx.R13, ctx.R0);
    Memory.Write32(ctx.R13 + 4, ctx.R6);
    ctx.R0 = ctx.R9;
    ctx.R1 = ctx.R4;
    {
    uint heightRange = ctx.R5, heightZero = 0, heightArg = heightRange + heightZero;
    ctx.N = (int)heightArg < 0;
    ctx.Z = heightArg == 0;
    ctx.C = heightArg < heightRange;
    ctx.V = (((heightRange ^ heightArg) & (heightZero ^ heightArg)) >> 31) != 0;
    ctx.R2 = heightArg;
    }
    ctx.R3 = ctx.R8;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
    ctx.R14 = 0x804D5E1;
    Funcs.AssignGridCellConnections(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt((0x804D5E0u))) {
        return;
    }

    // Frees the 8-byte argument area and restores R8, R9 and then R4-R6, mirroring the prologue.
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
    ctx.R13 += 8;
    uint base3 = ctx.R13;
    uint addr3 = base3;
    ctx.R3 = Memory.Read32(addr3, 1184974497u);
    ctx.R4 = Memory.Read32(addr3 + 4, 1184974497u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr3, 2);
    ctx.R13 = base3 + 8;
    ctx.R8 = ctx.R3;
    ctx.R9 = ctx.R4;

    uint base4 = ctx.R13;
    uint addr4 = base4;
    ctx.R4 = Memory.Read32(addr4, 1191200512u);
    ctx.R5 = Memory.Read32(addr4 + 4, 1191200512u);
    ctx.R6 = Memory.Read32(addr4 + 8, 1191200512u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr4, 3);
    ctx.R13 = base4 + 12;
    uint base5 = ctx.R13;
    uint addr5 = base5;
    // The same return check as above, except that the range that throws is [0x0804D5B2, +60).
    ctx.R0 = Memory.Read32(addr5, 0u);
    ctx.R13 = base5 + 4;
    uint target5 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(target5, (target5 & 1U) != 0U);
    if ((target5 & ~1U) != returnAddress) {
    if ((target5 & ~1U) - 0x0804D5B2 < 60) {
        throw Recomp.JumpError("AssignRandomGridCellConnections", 0x804D5EC, target5);
    }
    Recomp.IndirectJump(ctx, target5);
    }
}
    }
}
