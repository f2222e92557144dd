/*
 * Translated Thumb routines that take one or two entities and, when an entity passes validity,
 * type, byte and display checks, call PointCameraToMonster and DiscoverMinimap for it. sub_806A240
 * tests the entity in R0 and then, unless a camera call was made for it, the entity in R1, calling
 * TryPointCameraToMonster with R1 = 1 for the first one that qualifies. TryPointCameraToMonster
 * skips an entity equal to a word stored in the block at 0x203b418, can run frames until a
 * halfword in that block exceeds 59, then waits frames, points the camera, updates the minimap and
 * zeroes that halfword. Each routine keeps the emulated registers in ctx, charges cycle costs to
 * Scheduler.Cycles and leaves through the saved link address.
 */
using AGBModern;
using LibRecomp;
using System;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects the first entity pointer in R0 and the second in R1. R6 acts as a flag: it
        /// starts at 0 and is written only when an entity's type is 1, and it gates the display
        /// check and the camera call.
        /// </summary>
        public static void sub_806A240(RecompContext ctx) {
  // The entry link address with the Thumb bit cleared, kept so the final pop can be compared with
  // it to tell a plain return to the C# caller from a different stacked target.
  uint reg2 = ctx.R14 & ~1U;
  Scheduler.Cycles += ROMFetch(4,1,1,0,0);
  // Pending scheduler events run once the cycle count reaches NextEvent, before any register or
  // memory work.
  if (Scheduler.Cycles >= Scheduler.NextEvent)
    Recomp.HandleEvents(ctx);

  // Pushes R4, R5, R6 and LR into the 16 bytes below SP, lowest register at lowest address;
  // SequentialSaving then refunds part of the cost of the sequential stores.
  uint reg1 = ctx.R13;
  uint reg0 = reg1 - 16;
  Write32(reg0+0,ctx.R4);
  Write32(reg0+4,ctx.R5);
  Write32(reg0+8,ctx.R6);
  Write32(reg0+12,ctx.R14);
  Scheduler.Cycles -= SequentialSaving(reg0,4);
  ctx.R13 = reg1 - 16;
  // R4 holds the first entity and R5 the second across the calls below, because callees may
  // overwrite R0 to R3.
  ctx.R4 = ctx.R0;
  uint reg3 = ctx.R1;
  uint reg2_1 = 0;
  // Adding zero models a register move that also sets flags; no branch in this method reads these
  // flags before they are overwritten.
  uint reg4 = reg3 + reg2_1;
  ctx.C = reg4 < reg3;
  ctx.V = (int)((reg3 ^ reg4) & (reg2_1 ^ reg4)) < 0;
  ctx.R5 = reg4;
  reg3 = 0x0;
  ctx.N = (int)reg3 < 0;
  ctx.Z = reg3 == 0;
  ctx.R6 = reg3;
  Scheduler.Cycles += ROMFetch(1,1,0,0,0);
  // R14 gets the return address with the Thumb bit set. If the callee leaves the runtime unwinding
  // and TryResumeAt refuses 0x806a24c, this method returns at once, skipping its epilogue.
  ctx.R14 = 0x806a24d;
  Funcs.EntityIsValid(ctx);
  if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806a24c)) return;
  Scheduler.Cycles += ROMFetch(3,0,0,0,0);
  // Shifting left by 24 keeps only the low byte of the result, so a result such as 0x100 counts as
  // zero and ends the method.
  ctx.R0 = ctx.R0 << 24;
  reg3 = ctx.R0;
  reg2_1 = 0;
  reg4 = reg3 - reg2_1;
  ctx.N = (int)reg4 < 0;
  ctx.Z = reg4 == 0;
  ctx.C = reg3 >= reg2_1;
  ctx.V = (int)((reg3 ^ reg2_1) & (reg3 ^ reg4)) < 0;
  if (ctx.Z) {
    Scheduler.Cycles += ROMFetch(1,1,0,0,0);
  }
  else {
    // Set only when the camera call for the first entity is made; it then skips the whole
    // second-entity branch.
    bool pointedAtFirst = false;
    Scheduler.Cycles += ROMFetch(3,0,0,0,0);
    reg3 = ctx.R4;
    reg2_1 = 0;
    reg4 = reg3 + reg2_1;
    ctx.N = (int)reg4 < 0;
    ctx.Z = reg4 == 0;
    ctx.C = reg4 < reg3;
    ctx.V = (int)((reg3 ^ reg4) & (reg2_1 ^ reg4)) < 0;
    ctx.R0 = reg4;
    Scheduler.Cycles += ROMFetch(1,1,0,0,0);
    ctx.R14 = 0x806a259;
    Funcs.GetEntityType(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806a258)) return;
    Scheduler.Cycles += ROMFetch(2,0,0,0,0);
    reg3 = ctx.R0 - 1;
    // Z is set only for type 1; any other type leaves R6 unchanged.
    ctx.Z = reg3 == 0;
    if (!ctx.Z)
      Scheduler.Cycles += ROMFetch(1,1,0,0,0);
    else {
      Scheduler.Cycles += 2+ROMFetch(1,0,2,0,2);
      // Reads the pointer at offset 112 of the entity, then the byte at offset 6 of that block. R1
      // becomes 1 only when the byte is 0, so R6 = (byte == 0).
      ctx.R0 = Loads.Word(ctx.R4 + 112,0x79807980);
      ctx.R1 = 0;
      ctx.R0 = Read8(ctx.R0+6,0xd100d100);
      reg3 = ctx.R0;
      ctx.Z = reg3 == 0;
      if (!ctx.Z)
        Scheduler.Cycles += ROMFetch(1,1,0,0,0);
      else {
        Scheduler.Cycles += ROMFetch(1,0,0,0,0);
        ctx.R1 = 0x1;
      }
      Scheduler.Cycles += ROMFetch(1,0,0,0,0);
      ctx.R6 = ctx.R1;
    }
    Scheduler.Cycles += ROMFetch(2,0,0,0,0);
    reg4 = ctx.R6;
    ctx.Z = reg4 == 0;
    if (ctx.Z)
      Scheduler.Cycles += ROMFetch(1,1,0,0,0);
    else {
      Scheduler.Cycles += ROMFetch(3,0,0,0,0);
      reg3 = ctx.R4;
      reg2_1 = 0;
      reg4 = reg3 + reg2_1;
      ctx.N = (int)reg4 < 0;
      ctx.Z = reg4 == 0;
      ctx.C = reg4 < reg3;
      ctx.V = (int)((reg3 ^ reg4) & (reg2_1 ^ reg4)) < 0;
      ctx.R0 = reg4;
      Scheduler.Cycles += ROMFetch(1,1,0,0,0);
      ctx.R14 = 0x806a275;
      Funcs.ShouldDisplayEntity(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806a274)) return;
      Scheduler.Cycles += ROMFetch(3,0,0,0,0);
      // Only a zero low byte from ShouldDisplayEntity leads to the camera call; a nonzero one
      // falls through to the second entity.
      ctx.R0 = ctx.R0 << 24;
      reg3 = ctx.R0;
      ctx.Z = reg3 == 0;
      if (!ctx.Z)
        Scheduler.Cycles += ROMFetch(1,1,0,0,0);
      else {
        Scheduler.Cycles += ROMFetch(4,0,0,0,0);
        reg3 = ctx.R4;
        reg2_1 = 0;
        reg4 = reg3 + reg2_1;
        ctx.C = reg4 < reg3;
        ctx.V = (int)((reg3 ^ reg4) & (reg2_1 ^ reg4)) < 0;
        ctx.R0 = reg4;
        // R1 = 1 is the flag argument of TryPointCameraToMonster that enables its frame loop.
        reg3 = 0x1;
        ctx.N = (int)reg3 < 0;
        ctx.Z = reg3 == 0;
        ctx.R1 = reg3;
        Scheduler.Cycles += ROMFetch(1,1,0,0,0);
        ctx.R14 = 0x806a283;
        Funcs.TryPointCameraToMonster(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806a282)) return;
        Scheduler.Cycles += ROMFetch(1,0,0,0,0);
        Scheduler.Cycles += ROMFetch(1,1,0,0,0);
        pointedAtFirst = true;
      }
    }
    // The second entity gets the same type, byte and display tests but no EntityIsValid call. If
    // its type is not 1, R6 still holds the value computed for the first entity.
    if (!pointedAtFirst) {
      Scheduler.Cycles += ROMFetch(3,0,0,0,0);
      reg3 = ctx.R5;
      reg2_1 = 0;
      reg4 = reg3 + reg2_1;
      ctx.N = (int)reg4 < 0;
      ctx.Z = reg4 == 0;
      ctx.C = reg4 < reg3;
      ctx.V = (int)((reg3 ^ reg4) & (reg2_1 ^ reg4)) < 0;
      ctx.R0 = reg4;
      Scheduler.Cycles += ROMFetch(1,1,0,0,0);
      ctx.R14 = 0x806a28b;
      Funcs.GetEntityType(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806a28a)) return;
      Scheduler.Cycles += ROMFetch(2,0,0,0,0);
      reg3 = ctx.R0 - 1;
      ctx.Z = reg3 == 0;
      if (!ctx.Z)
        Scheduler.Cycles += ROMFetch(1,1,0,0,0);
      else {
        Scheduler.Cycles += 2+ROMFetch(1,0,2,0,2);
        ctx.R0 = Loads.Word(ctx.R5 + 112,0x79807980);
        ctx.R1 = 0;
        ctx.R0 = Read8(ctx.R0+6,0xd100d100);
        reg3 = ctx.R0;
        ctx.Z = reg3 == 0;
        if (!ctx.Z)
          Scheduler.Cycles += ROMFetch(1,1,0,0,0);
        else {
          Scheduler.Cycles += ROMFetch(1,0,0,0,0);
          ctx.R1 = 0x1;
        }
        Scheduler.Cycles += ROMFetch(1,0,0,0,0);
        ctx.R6 = ctx.R1;
      }
      Scheduler.Cycles += ROMFetch(2,0,0,0,0);
      reg3 = ctx.R6;
      reg2_1 = 0;
      reg4 = reg3 - reg2_1;
      ctx.N = (int)reg4 < 0;
      ctx.Z = reg4 == 0;
      ctx.C = reg3 >= reg2_1;
      ctx.V = (int)((reg3 ^ reg2_1) & (reg3 ^ reg4)) < 0;
      if (ctx.Z)
        Scheduler.Cycles += ROMFetch(1,1,0,0,0);
      else {
        Scheduler.Cycles += ROMFetch(3,0,0,0,0);
        reg3 = ctx.R5;
        reg2_1 = 0;
        reg4 = reg3 + reg2_1;
        ctx.N = (int)reg4 < 0;
        ctx.Z = reg4 == 0;
        ctx.C = reg4 < reg3;
        ctx.V = (int)((reg3 ^ reg4) & (reg2_1 ^ reg4)) < 0;
        ctx.R0 = reg4;
        Scheduler.Cycles += ROMFetch(1,1,0,0,0);
        ctx.R14 = 0x806a2a7;
        Funcs.ShouldDisplayEntity(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806a2a6)) return;
        Scheduler.Cycles += ROMFetch(3,0,0,0,0);
        ctx.R0 = ctx.R0 << 24;
        reg3 = ctx.R0;
        reg2_1 = 0;
        reg4 = reg3 - reg2_1;
        ctx.N = (int)reg4 < 0;
        ctx.Z = reg4 == 0;
        ctx.C = reg3 >= reg2_1;
        ctx.V = (int)((reg3 ^ reg2_1) & (reg3 ^ reg4)) < 0;
        if (!ctx.Z)
          Scheduler.Cycles += ROMFetch(1,1,0,0,0);
        else {
          Scheduler.Cycles += ROMFetch(4,0,0,0,0);
          reg3 = ctx.R5;
          reg2_1 = 0;
          reg4 = reg3 + reg2_1;
          ctx.C = reg4 < reg3;
          ctx.V = (int)((reg3 ^ reg4) & (reg2_1 ^ reg4)) < 0;
          ctx.R0 = reg4;
          reg3 = 0x1;
          ctx.N = (int)reg3 < 0;
          ctx.Z = reg3 == 0;
          ctx.R1 = reg3;
          Scheduler.Cycles += ROMFetch(1,1,0,0,0);
          ctx.R14 = 0x806a2b5;
          Funcs.TryPointCameraToMonster(ctx);
          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806a2b4)) return;
        }
      }
    }
  }
  // Pops R4 to R6 and adds 12 to SP, then pops the return address into R0, so R0 carries no result
  // out of this method.
  Scheduler.Cycles += 2+ROMFetch(0,0,1,1,1);
  uint reg3_1 = ctx.R13;
  uint reg0_1 = reg3_1;
  ctx.R4 = Read32(reg0_1,0x47004700);
  ctx.R5 = Read32(reg0_1+4,0x47004700);
  ctx.R6 = Read32(reg0_1+8,0x47004700);
  Scheduler.Cycles -= SequentialSaving(reg0_1,3);
  ctx.R13 = reg3_1 + 12;
  uint reg1_1 = ctx.R13;
  uint reg0_2 = reg1_1;
  ctx.R0 = Read32(reg0_2,0);
  ctx.R13 = reg1_1 + 4;
  uint reg15 = ctx.R0;
  Scheduler.Cycles += JumpCycles(reg15,(reg15 & 1) != 0);
  // A popped address equal to the entry link address means a plain return. One within 120 bytes of
  // 0x806a242 raises a jump error, and any other is dispatched through IndirectJump.
  if ((reg15 & ~1U) != reg2) {
    if ((reg15 & ~1U) - 0x806a242 < 120) throw Recomp.JumpError("sub_806A240",0x806a2b8,reg15);
    Recomp.IndirectJump(ctx,reg15);
  }
}

/// <summary>
/// Takes an entity in R0 and a byte flag in R1, and saves R4 to R7 plus LR in 20 bytes of stack.
/// </summary>
public static void TryPointCameraToMonster(RecompContext ctx) {
  uint reg2 = ctx.R14 & ~1U;
  Scheduler.Cycles += ROMFetch(4,1,1,0,0);
  if (Scheduler.Cycles >= Scheduler.NextEvent)
    Recomp.HandleEvents(ctx);

  uint reg1 = ctx.R13;
  uint reg0 = reg1 - 20;
  Write32(reg0+0,ctx.R4);
  Write32(reg0+4,ctx.R5);
  Write32(reg0+8,ctx.R6);
  Write32(reg0+12,ctx.R7);
  Write32(reg0+16,ctx.R14);
  Scheduler.Cycles -= SequentialSaving(reg0,5);
  ctx.R13 = reg1 - 20;
  uint reg3;
  uint reg2_1;
  uint reg4;
  reg3 = ctx.R0;
  reg2_1 = 0;
  reg4 = reg3 + reg2_1;
  ctx.V = (int)((reg3 ^ reg4) & (reg2_1 ^ reg4)) < 0;
  ctx.R4 = reg4;
  // Shifting left then right by 24 keeps R1's low byte, so 0x1FF becomes 0xFF in R6.
  ctx.R1 = ctx.R1 << 24;
  reg3 = ctx.R1 >> 24;
  ctx.N = (int)reg3 < 0;
  ctx.Z = reg3 == 0;
  ctx.C = (ctx.R1 & 0x800000) != 0;
  ctx.R6 = reg3;
  Scheduler.Cycles += ROMFetch(1,1,0,0,0);
  ctx.R14 = 0x806a2c9;
  Funcs.EntityIsValid(ctx);
  if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806a2c8)) return;
  Scheduler.Cycles += ROMFetch(3,0,0,0,0);
  ctx.R0 = ctx.R0 << 24;
  reg3 = ctx.R0;
  reg2_1 = 0;
  reg4 = reg3 - reg2_1;
  ctx.N = (int)reg4 < 0;
  ctx.Z = reg4 == 0;
  ctx.C = reg3 >= reg2_1;
  ctx.V = (int)((reg3 ^ reg2_1) & (reg3 ^ reg4)) < 0;
  // A zero low byte from EntityIsValid goes straight to the epilogue, with no further calls.
  if (ctx.Z) {
    Scheduler.Cycles += ROMFetch(1,1,0,0,0);
  }
  else {
    Scheduler.Cycles += ROMFetch(3,0,0,0,0);
    reg3 = ctx.R4;
    reg2_1 = 0;
    reg4 = reg3 + reg2_1;
    ctx.N = (int)reg4 < 0;
    ctx.Z = reg4 == 0;
    ctx.C = reg4 < reg3;
    ctx.V = (int)((reg3 ^ reg4) & (reg2_1 ^ reg4)) < 0;
    ctx.R0 = reg4;
    Scheduler.Cycles += ROMFetch(1,1,0,0,0);
    ctx.R14 = 0x806a2d5;
    Funcs.GetEntityType(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806a2d4)) return;
    Scheduler.Cycles += ROMFetch(2,0,0,0,0);
    reg3 = ctx.R0;
    reg2_1 = 0x1;
    uint reg4_1 = reg3 - reg2_1;
    ctx.N = (int)reg4_1 < 0;
    ctx.Z = reg4_1 == 0;
    ctx.C = reg3 >= reg2_1;
    ctx.V = (int)((reg3 ^ reg2_1) & (reg3 ^ reg4_1)) < 0;
    // Only type 1 continues; every other type returns.
    if (!ctx.Z)
      Scheduler.Cycles += ROMFetch(1,1,0,0,0);
    else {
      Scheduler.Cycles += 4+ROMFetch(3,2,2,2,2);
      // Loads the pointer at 0x203b418, adds 0x181f8 and reads the word there. If it equals the
      // entity pointer, all of the camera work is skipped.
      ctx.R5 = 0x203b418;
      ctx.R0 = Loads.Word(ctx.R5,0x18401840);
      ctx.R1 = 0x181f8;
      ctx.R0 = ctx.R0 + ctx.R1;
      ctx.R0 = Loads.Word(ctx.R0,0xd020d020);
      reg3 = ctx.R0;
      reg2_1 = ctx.R4;
      reg4_1 = reg3 - reg2_1;
      ctx.N = (int)reg4_1 < 0;
      ctx.Z = reg4_1 == 0;
      ctx.C = reg3 >= reg2_1;
      ctx.V = (int)((reg3 ^ reg2_1) & (reg3 ^ reg4_1)) < 0;
      if (ctx.Z)
        Scheduler.Cycles += ROMFetch(1,1,0,0,0);
      else {
        Scheduler.Cycles += ROMFetch(3,0,0,0,0);
        // R7 = entity + 4 is kept for the later DiscoverMinimap call.
        ctx.R7 = ctx.R4+4;
        reg3 = ctx.R6;
        reg2_1 = 0;
        reg4_1 = reg3 - reg2_1;
        ctx.Z = reg4_1 == 0;
        ctx.C = reg3 >= reg2_1;
        ctx.V = (int)((reg3 ^ reg2_1) & (reg3 ^ reg4_1)) < 0;
        // A zero flag skips sub_804178C_Async and the polling loop and goes straight to the fixed
        // frame wait.
        if (ctx.Z)
          Scheduler.Cycles += ROMFetch(1,1,0,0,0);
        else {
          Scheduler.Cycles += ROMFetch(3,0,0,0,0);
          reg3 = 0x1;
          ctx.N = (int)reg3 < 0;
          ctx.Z = reg3 == 0;
          ctx.R0 = reg3;
          Scheduler.Cycles += ROMFetch(1,1,0,0,0);
          ctx.R14 = 0x806a2f3;
          Funcs.sub_804178C_Async(ctx);
          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806a2f2)) return;
          Scheduler.Cycles += ROMFetch(1,0,0,0,0);
          Scheduler.Cycles += ROMFetch(1,1,0,0,0);
          // Each pass reads the signed halfword at offset 0x12 of the block at 0x203b418. For
          // example, 59 or -1 keeps looping and 60 exits. A pass that continues checks events and
          // calls DungeonRunFrameActions with R0 = 0x34.
          while (true) {
            Scheduler.Cycles += 2+ROMFetch(1,0,2,0,2);
            ctx.R0 = Loads.Word(ctx.R5,0x5e405e40);
            ctx.R1 = 0x12;
            ctx.R0 = Loads.SignedHalfword(ctx.R0+ctx.R1,0xddf7ddf7);
            reg3 = ctx.R0;
            reg2_1 = 0x3b;
            reg4_1 = reg3 - reg2_1;
            ctx.N = (int)reg4_1 < 0;
            ctx.Z = reg4_1 == 0;
            ctx.C = reg3 >= reg2_1;
            ctx.V = (int)((reg3 ^ reg2_1) & (reg3 ^ reg4_1)) < 0;
            // The condition !Z && N == V is the signed greater-than test against 0x3b.
            if (!ctx.Z && ctx.N == ctx.V)
              break;
            Scheduler.Cycles += ROMFetch(1,1,0,0,0);
            Scheduler.Cycles += ROMFetch(3,0,0,0,0);
            // Without this check inside the loop, scheduled events could not run while it waits
            // for the halfword to change.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
              Recomp.HandleEvents(ctx);

            reg3 = 0x34;
            ctx.N = (int)reg3 < 0;
            ctx.Z = reg3 == 0;
            ctx.R0 = reg3;
            Scheduler.Cycles += ROMFetch(1,1,0,0,0);
            ctx.R14 = 0x806a303;
            Funcs.DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806a302)) return;
          }
        }
        Scheduler.Cycles += ROMFetch(4,0,0,0,0);
        // Calls DungeonWaitFrames_Async with R0 = 4 and R1 = 0x44.
        ctx.R0 = 0x4;
        reg3 = 0x44;
        ctx.N = (int)reg3 < 0;
        ctx.Z = reg3 == 0;
        ctx.R1 = reg3;
        Scheduler.Cycles += ROMFetch(1,1,0,0,0);
        ctx.R14 = 0x806a315;
        Funcs.DungeonWaitFrames_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806a314)) return;
        Scheduler.Cycles += ROMFetch(3,0,0,0,0);
        reg3 = ctx.R4;
        reg2_1 = 0;
        reg4_1 = reg3 + reg2_1;
        ctx.N = (int)reg4_1 < 0;
        ctx.Z = reg4_1 == 0;
        ctx.C = reg4_1 < reg3;
        ctx.V = (int)((reg3 ^ reg4_1) & (reg2_1 ^ reg4_1)) < 0;
        ctx.R0 = reg4_1;
        Scheduler.Cycles += ROMFetch(1,1,0,0,0);
        ctx.R14 = 0x806a31b;
        Funcs.PointCameraToMonster(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806a31a)) return;
        Scheduler.Cycles += ROMFetch(3,0,0,0,0);
        reg3 = ctx.R7;
        reg2_1 = 0;
        reg4_1 = reg3 + reg2_1;
        ctx.N = (int)reg4_1 < 0;
        ctx.Z = reg4_1 == 0;
        ctx.C = reg4_1 < reg3;
        ctx.V = (int)((reg3 ^ reg4_1) & (reg2_1 ^ reg4_1)) < 0;
        ctx.R0 = reg4_1;
        Scheduler.Cycles += ROMFetch(1,1,0,0,0);
        ctx.R14 = 0x806a321;
        Funcs.DiscoverMinimap(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806a320)) return;
        Scheduler.Cycles += 2+ROMFetch(1,2,1,1,1);
        // Reloads the pointer at 0x203b418 and stores halfword 0 at offset 18. This is the same
        // 0x12 offset the loop compares with 59, so it is zero when this method returns.
        ctx.R0 = 0x203b418;
        ctx.R1 = Loads.Word(ctx.R0,0x82488248);
        reg3 = 0x0;
        ctx.N = (int)reg3 < 0;
        ctx.Z = reg3 == 0;
        ctx.R0 = reg3;
        Write16(ctx.R1+18,(ushort)ctx.R0);
      }
    }
  }
  // Restores R4 to R7 and adds 16 to SP, then pops the return address into R0.
  Scheduler.Cycles += 2+ROMFetch(0,0,1,1,1);
  uint reg3_1 = ctx.R13;
  uint reg0_1 = reg3_1;
  ctx.R4 = Read32(reg0_1,0x47004700);
  ctx.R5 = Read32(reg0_1+4,0x47004700);
  ctx.R6 = Read32(reg0_1+8,0x47004700);
  ctx.R7 = Read32(reg0_1+12,0x47004700);
  Scheduler.Cycles -= SequentialSaving(reg0_1,4);
  ctx.R13 = reg3_1 + 16;
  uint reg1_1 = ctx.R13;
  uint reg0_2 = reg1_1;
  ctx.R0 = Read32(reg0_2,0);
  ctx.R13 = reg1_1 + 4;
  uint reg15 = ctx.R0;
  Scheduler.Cycles += JumpCycles(reg15,(reg15 & 1) != 0);
  // A stacked address within 118 bytes of 0x806a2be raises a jump error; another address that
  // differs from the entry link address goes to IndirectJump.
  if ((reg15 & ~1U) != reg2) {
    if ((reg15 & ~1U) - 0x806a2be < 118) throw Recomp.JumpError("TryPointCameraToMonster",0x806a32c,reg15);
    Recomp.IndirectJump(ctx,reg15);
  }
}

/*nullsub_95*/public static void nullsub_95(RecompContext ctx) {
  // nullsub_95 only charges one fetch, runs due events and returns through R14.
  uint reg2 = ctx.R14 & ~1U;
  Scheduler.Cycles += ROMFetch(1,0,0,0,0);
  if (Scheduler.Cycles >= Scheduler.NextEvent)
    Recomp.HandleEvents(ctx);

  uint reg15 = ctx.R14;
  Scheduler.Cycles += JumpCycles(reg15,(reg15 & 1) != 0);
  // An indirect jump happens only when R14 no longer matches the masked value read on entry.
  if ((reg15 & ~1U) != reg2)
    Recomp.IndirectJump(ctx,reg15);
}
    }
}
