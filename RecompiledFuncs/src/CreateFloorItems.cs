/*
 * Walks a 56-column by 32-row tile grid starting just past a random column and row from
 * DungeonRandInt. For each tile that passes two flag tests, it picks an item with
 * GetRandomFloorItem, builds the item on the stack through CreateItemWithStickyChance and places
 * it with SpawnItem at the packed coordinates. CPU state lives in RecompContext: the prologue
 * saves R4–R10 and the link register on the emulated stack, R5/R6 hold column/row, R8/R10 count
 * the loops and R9 holds the constant 2. Every block charges ROM fetch cycles to the Scheduler,
 * and events are serviced at entry and at each loop head.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {

public static void CreateFloorItems(RecompContext ctx) {
  uint temp_R14;
  // Keeps the caller's return address with the Thumb bit cleared, so the epilogue can tell a plain
  // return from any other popped address.
  temp_R14 = ctx.R14 & ~1u;
  Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
  // Pending scheduler events are handled before the first stack store.
  if (Scheduler.Cycles >= Scheduler.NextEvent) {HandleEvents(ctx);}
  {
    // Pushes R4–R7 and LR as one 20-byte block, lowest register at the lowest address;
    // SequentialSaving then takes back cycles for the sequential stores.
    uint temp_R13 = ctx.R13 - 20;
    Memory.Write32(temp_R13 + 0, (uint)(ctx.R4));
    Memory.Write32(temp_R13 + 4, (uint)(ctx.R5));
    Memory.Write32(temp_R13 + 8, (uint)(ctx.R6));
    Memory.Write32(temp_R13 + 12, (uint)(ctx.R7));
    Memory.Write32(temp_R13 + 16, (uint)(ctx.R14));
    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(temp_R13 + 0), 5);
  }
  ctx.R13 = ctx.R13 - 20;
  // Only low registers can be pushed here, so R8–R10 are first copied into R5–R7 and pushed as a
  // second 12-byte block; the epilogue reverses this through R3–R5.
  ctx.R7 = ctx.R10;
  ctx.R6 = ctx.R9;
  ctx.R5 = ctx.R8;
  {
    uint temp_R13 = ctx.R13 - 12;
    Memory.Write32(temp_R13 + 0, (uint)(ctx.R5));
    Memory.Write32(temp_R13 + 4, (uint)(ctx.R6));
    Memory.Write32(temp_R13 + 8, (uint)(ctx.R7));
    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(temp_R13 + 0), 3);
  }
  ctx.R13 = ctx.R13 - 12;
  // Reserves 8 bytes of locals: sp+0 receives the item record from CreateItemWithStickyChance and
  // sp+4 receives the packed position passed to SpawnItem.
  ctx.R13 = ctx.R13 - 8;
  {
    uint temp_r0;
    uint temp_r1;
    uint temp_r5;
    // DungeonRandInt(56) gives the starting column, copied to R5 by the add-with-zero below, which
    // also sets C and V the way the flag-setting add does.
    temp_r0 = 56;
    ctx.N = ((int)temp_r0 < 0);
    ctx.Z = (temp_r0 == 0);
    ctx.R0 = temp_r0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8045cc3;
    Funcs.DungeonRandInt(ctx);
    // If an unwind is in progress and TryResumeAt does not accept this point, the method returns
    // at once and skips the epilogue; the same test follows every call.
    if (IsUnwinding && !TryResumeAt(0x8045cc2)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    temp_r0 = ctx.R0;
    temp_r1 = 0;
    temp_r5 = temp_r0 + temp_r1;
    ctx.C = temp_r5 < temp_r0;
    ctx.V = (int)((temp_r0 ^ temp_r5) & (temp_r1 ^ temp_r5)) < 0;
    ctx.R5 = temp_r5;
  }
  {
    uint temp_r0;
    // DungeonRandInt(32) gives the starting row, moved into R6 after the call.
    temp_r0 = 32;
    ctx.N = ((int)temp_r0 < 0);
    ctx.Z = (temp_r0 == 0);
    ctx.R0 = temp_r0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8045ccb;
    Funcs.DungeonRandInt(ctx);
    if (IsUnwinding && !TryResumeAt(0x8045cca)) { return; }
  }
  Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 2, 2, 1);
  ctx.R6 = ctx.R0;
  // Reads the pointer stored at 0x203b418 and clears the 16-bit field at offset 0x3904 from it
  // before any item is spawned.
  ctx.R0 = 0x203b418;
  ctx.R0 = Loads.Word((uint) ctx.R0, 0x18401840);
  ctx.R1 = 0x3904;
  {
    uint temp_r0;
    temp_r0 = ctx.R0 + ctx.R1;
    ctx.R1 = 0;
    Memory.Write16((uint) temp_r0, (ushort) ctx.R1);
    // R0 = 0 seeds the row counter; the loop head adds 1 and copies the result into R10.
    ctx.R0 = 0;
  }
  while (true) {
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {HandleEvents(ctx);}
    {
      uint temp_r2;
      uint temp_r2_2;
      // Row advance wraps at 32, so start row 31 goes to 32 and then to 0; because it runs before
      // scanning, the first row scanned is start+1.
      temp_r2 = ctx.R6 + 1;
      temp_r2_2 = temp_r2 - 32;
      ctx.Z = (temp_r2_2 == 0);
      ctx.R6 = temp_r2;
    }
    if (ctx.Z) {
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
      ctx.R6 = 0;
    } else {
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
    // R10 counts rows 1..32. R0 is reloaded from R10 after the inner loop because the calls
    // overwrite R0.
    ctx.R0 = ctx.R0 + 1;
    ctx.R10 = ctx.R0;
    // R9 = 2 serves as the mask for the tile+4 test, as one possible GetRandomFloorItem argument
    // and as the bit ORed into the item record; R8 = 55 counts the inner loop down.
    ctx.R3 = 2;
    ctx.R9 = ctx.R3;
    ctx.R0 = 0x37;
    ctx.R8 = ctx.R0;
    while (true) {
      Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
      if (Scheduler.Cycles >= Scheduler.NextEvent) {HandleEvents(ctx);}
      {
        uint temp_r2;
        uint temp_r2_2;
        // Column wraps 55 to 0; 56 increments per row bring R5 back to where it started, so every
        // row is scanned from the same column offset.
        temp_r2 = ctx.R5 + 1;
        temp_r2_2 = temp_r2 - 56;
        ctx.Z = (temp_r2_2 == 0);
        ctx.R5 = temp_r2;
      }
      if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        ctx.R5 = 0;
      } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      }
      Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
      {
        uint temp_r1;
        uint temp_zero;
        uint temp_r4;
        // GetTile is called with column in R0 and row in R1 and returns a tile pointer, which is
        // kept in R2.
        ctx.R0 = ctx.R5;
        temp_r1 = ctx.R6;
        temp_zero = 0;
        temp_r4 = temp_r1 + temp_zero;
        ctx.N = ((int)temp_r4 < 0);
        ctx.Z = (temp_r4 == 0);
        ctx.C = temp_r4 < temp_r1;
        ctx.V = (int)((temp_r1 ^ temp_r4) & (temp_zero ^ temp_r4)) < 0;
        ctx.R1 = temp_r4;
      }
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8045cff;
      Funcs.GetTile(ctx);
      if (IsUnwinding && !TryResumeAt(0x8045cfe)) { return; }
      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
      ctx.R2 = ctx.R0;
      // Tiles whose first halfword has bit 0x200 (0x80 << 2) set are skipped, as are tiles whose
      // halfword at +4 lacks bit 2.
      ctx.R0 = Loads.Halfword((uint) ctx.R2, 0x9b009b);
      ctx.R3 = 0x80;
      ctx.R3 = ctx.R3 << 2;
      ctx.R1 = ctx.R3;
      ctx.R0 = ctx.R0 & ctx.R1;
      ctx.Z = (ctx.R0 == 0);
      if (ctx.Z == false) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      } else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        ctx.R1 = Loads.Halfword((uint) (ctx.R2 + 4), 0x40084008);
        ctx.R0 = ctx.R9;
        ctx.R0 = ctx.R0 & ctx.R1;
        ctx.Z = (ctx.R0 == 0);
        if (ctx.Z) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
          Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 1, 1, 0);
          ctx.R7 = 0;
          // Packs the position with the column in the low 16 bits and the row in the high 16 bits,
          // e.g. column 5, row 3 gives 0x00030005, stored at sp+4.
          ctx.R0 = ctx.R5 << 16;
          ctx.R1 = ctx.R6 << 16;
          ctx.R0 = ctx.R0 >> 16;
          ctx.R0 = ctx.R0 | ctx.R1;
          Memory.Write32((ctx.R13 + 4), ctx.R0);
          // Chooses the GetRandomFloorItem argument from the first halfword: bit 0x20 set gives 1
          // and sets R7; otherwise low two bits both clear gives 3; otherwise 2 if bit 0x40 is
          // set, else 0.
          ctx.R1 = Loads.Halfword((uint) ctx.R2, 0x40084008);
          ctx.R0 = 0x20;
          ctx.R0 = ctx.R0 & ctx.R1;
          {
            uint temp_r0;
            uint temp_zero;
            uint temp_diff;
            temp_r0 = ctx.R0;
            temp_zero = 0;
            temp_diff = temp_r0 - temp_zero;
            ctx.Z = (temp_diff == 0);
            ctx.C = temp_r0 >= temp_zero;
            ctx.V = (int)((temp_r0 ^ temp_zero) & (temp_r0 ^ temp_diff)) < 0;
          }
          if (ctx.Z == false) {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R7 = 1;
            ctx.R0 = 1;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x3;
            ctx.R0 = ctx.R0 & ctx.R1;
            {
              uint temp_r0;
              uint temp_zero;
              uint temp_diff;
              temp_r0 = ctx.R0;
              temp_zero = 0;
              temp_diff = temp_r0 - temp_zero;
              ctx.Z = (temp_diff == 0);
              ctx.C = temp_r0 >= temp_zero;
              ctx.V = (int)((temp_r0 ^ temp_zero) & (temp_r0 ^ temp_diff)) < 0;
            }
            if (ctx.Z) {
              Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
              ctx.R0 = 0x3;
              ctx.N = ((int)ctx.R0 < 0);
              ctx.Z = (ctx.R0 == 0);
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
              ctx.R0 = 0x40;
              ctx.R0 = ctx.R0 & ctx.R1;
              ctx.R0 = ctx.R0 << 16;
              ctx.R0 = ctx.R0 >> 16;
              {
                uint temp_value;
                uint temp_zero;
                uint temp_neg;
                temp_value = ctx.R0;
                temp_zero = 0;
                // Negating and then shifting arithmetically by 31 turns any nonzero value into all
                // ones and zero into zero, so ANDing with R9 yields 2 or 0; e.g. 0x40 becomes
                // 0xFFFFFFC0, then 0xFFFFFFFF, then 2.
                temp_neg = temp_zero - temp_value;
                ctx.V = (int)((temp_zero ^ temp_value) & (temp_zero ^ temp_neg)) < 0;
                ctx.R0 = temp_neg;
              }
              {
                uint temp_r0_2;
                temp_r0_2 = (uint) ((int) ctx.R0 >> 31);
                ctx.C = (ctx.R0 & 0x40000000) != 0;
                ctx.R0 = temp_r0_2;
              }
              ctx.R1 = ctx.R9;
              {
                uint temp_r0;
                temp_r0 = ctx.R0 & ctx.R1;
                ctx.N = ((int)temp_r0 < 0);
                ctx.Z = (temp_r0 == 0);
                ctx.R0 = temp_r0;
              }
            }
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 0x8045d5d;
          Funcs.GetRandomFloorItem(ctx);
          if (IsUnwinding && !TryResumeAt(0x8045d5c)) { return; }
          Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
          // Only the low byte of the returned item id is kept, in R4, for the next two calls.
          ctx.R0 = ctx.R0 << 24;
          ctx.R0 = ctx.R0 >> 24;
          {
            uint temp_r0;
            uint temp_zero;
            uint temp_sum;
            temp_r0 = ctx.R0;
            temp_zero = 0;
            temp_sum = temp_r0 + temp_zero;
            ctx.N = ((int)temp_sum < 0);
            ctx.Z = (temp_sum == 0);
            ctx.C = temp_sum < temp_r0;
            ctx.V = (int)((temp_r0 ^ temp_sum) & (temp_zero ^ temp_sum)) < 0;
            ctx.R4 = temp_sum;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 0x8045d67;
          Funcs.IsShoppableItem(ctx);
          if (IsUnwinding && !TryResumeAt(0x8045d66)) { return; }
          Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
          // Only the low byte of IsShoppableItem's result is tested; a zero result clears R7, so
          // the extra bit below is not applied.
          ctx.R0 = ctx.R0 << 24;
          ctx.Z = (ctx.R0 == 0);
          if (ctx.Z == false) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R7 = 0;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
          // CreateItemWithStickyChance gets the record address sp, the item id from R4 and 0 as
          // its third argument.
          ctx.R0 = ctx.R13;
          {
            uint temp_r2;
            uint temp_zero;
            uint temp_r1;
            temp_r2 = ctx.R4;
            temp_zero = 0;
            temp_r1 = temp_r2 + temp_zero;
            ctx.C = temp_r1 < temp_r2;
            ctx.V = (int)((temp_r2 ^ temp_r1) & (temp_zero ^ temp_r1)) < 0;
            ctx.R1 = temp_r1;
          }
          {
            uint temp_r2;
            temp_r2 = 0;
            ctx.N = ((int)temp_r2 < 0);
            ctx.Z = (temp_r2 == 0);
            ctx.R2 = temp_r2;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 0x8045d79;
          Funcs.CreateItemWithStickyChance(ctx);
          if (IsUnwinding && !TryResumeAt(0x8045d78)) { return; }
          Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
          {
            uint temp_r7;
            uint temp_zero;
            uint temp_diff;
            temp_r7 = ctx.R7;
            temp_zero = 0;
            temp_diff = temp_r7 - temp_zero;
            ctx.Z = (temp_diff == 0);
            ctx.C = temp_r7 >= temp_zero;
            ctx.V = (int)((temp_r7 ^ temp_zero) & (temp_r7 ^ temp_diff)) < 0;
          }
          if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          } else {
            // When R7 is still set, bit 2 (R9) is ORed into the first byte of the item record at
            // sp.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R0 = ctx.R13;
            ctx.R1 = Memory.Read8((uint) ctx.R0, 0x43084308);
            ctx.R0 = ctx.R9;
            ctx.R0 = ctx.R0 | ctx.R1;
            ctx.R1 = ctx.R13;
            Memory.Write8((uint) ctx.R1, (byte) ctx.R0);
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
          // SpawnItem gets the position at sp+4, the item record at sp and 1 as its third
          // argument.
          ctx.R0 = ctx.R13 + 4;
          ctx.R1 = ctx.R13;
          {
            uint temp_r2;
            temp_r2 = 1;
            ctx.N = ((int)temp_r2 < 0);
            ctx.Z = (temp_r2 == 0);
            ctx.R2 = temp_r2;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 0x8045d93;
          Funcs.SpawnItem(ctx);
          if (IsUnwinding && !TryResumeAt(0x8045d92)) { return; }
        }
      }
      Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
      // R8 is decremented by adding -1; N != V is the signed less-than test, so the loop ends once
      // R8 goes negative, giving 56 passes from 55.
      ctx.R3 = 1;
      ctx.R3 = 0u - ctx.R3;
      ctx.R8 = ctx.R8 + ctx.R3;
      ctx.R0 = ctx.R8;
      {
        uint temp_r0;
        uint temp_zero;
        uint temp_diff;
        temp_r0 = ctx.R0;
        temp_zero = 0;
        temp_diff = temp_r0 - temp_zero;
        ctx.N = ((int)temp_diff < 0);
        ctx.V = (int)((temp_r0 ^ temp_zero) & (temp_r0 ^ temp_diff)) < 0;
      }
      if (ctx.N != ctx.V) {
        break;
      }
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R10;
    {
      uint temp_r0;
      uint temp_r1;
      uint temp_diff;
      // The outer loop exits only when R10 is greater than 31 (not equal and N == V), which
      // happens after the 32nd row.
      temp_r0 = ctx.R0;
      temp_r1 = 31;
      temp_diff = temp_r0 - temp_r1;
      ctx.N = ((int)temp_diff < 0);
      ctx.Z = (temp_diff == 0);
      ctx.C = temp_r0 >= temp_r1;
      ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_diff)) < 0;
    }
    if (ctx.Z == false && ctx.N == ctx.V) {
      break;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
  }
  Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
  // Epilogue frees the 8 local bytes, pops the saved R8–R10 through R3–R5, then pops R4–R7,
  // mirroring the prologue order.
  ctx.R13 = ctx.R13 + 8;
  {
    uint temp_r13 = ctx.R13;
    ctx.R3 = Memory.Read32(temp_r13 + 0, 0x46a146a1);
    ctx.R4 = Memory.Read32(temp_r13 + 4, 0x46a146a1);
    ctx.R5 = Memory.Read32(temp_r13 + 8, 0x46a146a1);
    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(temp_r13 + 0), 3);
  }
  ctx.R13 = ctx.R13 + 12;
  ctx.R8 = ctx.R3;
  ctx.R9 = ctx.R4;
  ctx.R10 = ctx.R5;
  {
    uint temp_r13 = ctx.R13;
    ctx.R4 = Memory.Read32(temp_r13 + 0, 0x47004700);
    ctx.R5 = Memory.Read32(temp_r13 + 4, 0x47004700);
    ctx.R6 = Memory.Read32(temp_r13 + 8, 0x47004700);
    ctx.R7 = Memory.Read32(temp_r13 + 12, 0x47004700);
    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(temp_r13 + 0), 4);
  }
  ctx.R13 = ctx.R13 + 16;
  {
    uint temp_r13 = ctx.R13;
    // The popped LR value is the jump target: if it equals the entry return address the method
    // simply returns; a target inside this function's own address range throws JumpError; any
    // other goes through IndirectJump.
    ctx.R0 = Memory.Read32(temp_r13, 0xb5f0b5f0);
    ctx.R13 = ctx.R13 + 4;
    uint temp = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(temp, (temp & 1) != 0);
    if ((temp & ~1u) != temp_R14) {
      if ((temp & ~1u) >= 0x8045CB2u && (temp & ~1u) < 0x8045DB4u) {
        throw JumpError("CreateFloorItems", 0x8045DB2u, temp);
      }
      IndirectJump(ctx, temp);
    }
  }
}
    }
}
