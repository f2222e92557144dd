/*
 * Two item routines that work on emulated CPU registers, flags and memory held in the context.
 * Each one saves r4–r7 and the link register on the emulated stack and charges cycles for its
 * fetches and accesses. Both run pending scheduler events on entry and on each loop pass. The
 * first returns 1 in r0 for any item category other than 5, for an HM item, or when a valid team
 * member at index 0–3 can learn the item's move and has no blocking status; otherwise it returns
 * 0. The second zeroes inventory slots and held items whose flag byte matches a mask, with
 * FillInventoryGaps called between the two passes. Each helper call can unwind, and resumes only
 * if its return address is accepted.
 */
#pragma warning disable CS8981 // Type names should not be lowercase.

namespace RecompiledFuncs;

using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;



public static partial class Funcs {
  public static partial class Original {
    /// <summary>
    /// Takes an item pointer in r0; the byte at offset 2 is the only field read, and it is the
    /// argument for GetItemCategory, GetItemMoveID and IsHMItem. The 0 or 1 result is left in r0.
    /// </summary>
    public static void sub_8046F00(RecompContext ctx) {
      // The Thumb bit is cleared so the popped return address can be matched against it at the
      // end, whatever the mode bit.
      uint returnAddr = ctx.R14 & 0xFFFFFFFEU;
      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);
      if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

      // push {r4, r5, r6, r7, lr}
      uint stackTop = ctx.R13;
      // Five 4-byte slots: r4 at the lowest address and the link register at frame+16. The pops at
      // the end read them back in that order.
      uint frame = stackTop - 20U;
      Memory.Write32(frame, ctx.R4);
      Memory.Write32(frame + 4U, ctx.R5);
      Memory.Write32(frame + 8U, ctx.R6);
      Memory.Write32(frame + 12U, ctx.R7);
      Memory.Write32(frame + 16U, ctx.R14);
      // The discount for sequential accesses across the five stores is taken back off the cycle
      // count.
      Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
      ctx.R13 = stackTop - 20U;

      uint item = ctx.R0;
      ctx.N = (int)item < 0;
      ctx.Z = item == 0U;
      ctx.C = false;
      ctx.V = false;
      ctx.R4 = item;
      ctx.R0 = Memory.Read8(ctx.R4 + 2U, 4267966051U);
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      // The return address carries the Thumb bit (…0B). TryResumeAt takes the even address (…0A).
      ctx.R14 = 0x08046F0BU;
      Funcs.GetItemCategory(ctx);
      // If a callee started an unwind that cannot resume here, the method returns at once without
      // restoring registers.
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046F0AU)) return;

      Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
      // Keeps only the low byte of the result, so 0x00000105 becomes 5 and would count as category
      // 5.
      ctx.R0 = ctx.R0 << 24;
      ctx.R0 = ctx.R0 >> 24;
      uint category = ctx.R0;
      uint categoryDiff = category - 5U;
      ctx.N = (int)categoryDiff < 0;
      ctx.Z = categoryDiff == 0U;
      ctx.C = category >= 5U;
      // Signed-overflow flag of category − 5, as a compare would set it. The flags are kept up to
      // date even where only Z decides the branch.
      ctx.V = (int)((category ^ 5U) & (category ^ categoryDiff)) < 0;

      bool usable;
      // Any category other than 5 is usable without further checks.
      if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        usable = true;
      } else {
        usable = false;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
        ctx.R0 = Memory.Read8(ctx.R4 + 2U, 4200266330U);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08046F19U;
        Funcs.GetItemMoveID(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046F18U)) return;

        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
        ctx.R0 = ctx.R0 << 16;
        // The move ID is the low 16 bits of the result. The carry takes bit 15, the last bit
        // shifted out.
        uint moveId = ctx.R0 >> 16;
        ctx.N = (int)moveId < 0;
        ctx.Z = moveId == 0U;
        ctx.C = (ctx.R0 & 0x8000U) != 0U;
        ctx.R7 = moveId;
        ctx.R0 = Memory.Read8(ctx.R4 + 2U, 4215274303U);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08046F23U;
        Funcs.IsHMItem(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046F22U)) return;

        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R0 << 24;
        // Only the low byte of the IsHMItem result counts: 0x100 shifts to 0 and is treated as not
        // HM.
        uint isHm = ctx.R0;
        ctx.Z = isHm == 0U;
        ctx.C = true;
        ctx.V = false;
        if (!ctx.Z) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
          ctx.R6 = 0U;
          // Team member index in r6 starts at 0. The move ID stays in r7 across the calls below.
          while (true) {
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            ctx.R0 = 0x0203B418U;
            ctx.R0 = Loads.Word(ctx.R0, 1242647057U);
            ctx.R1 = ctx.R6 << 2;
            ctx.R2 = 0x1357CU;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 + ctx.R1;
            // Member pointer = word at 0x0203B418 plus 0x1357C plus 4 × index. For index 2 that is
            // base + 0x1357C + 8.
            ctx.R4 = Loads.Word(ctx.R0, 4160681982U);
            uint member = ctx.R4;
            ctx.N = (int)member < 0;
            ctx.Z = member == 0U;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = member;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08046F3FU;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046F3EU)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint isValid = ctx.R0;
            ctx.Z = isValid == 0U;
            if (ctx.Z) {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
              Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
              ctx.R0 = Loads.Word(ctx.R4 + 112U, 1585536641U);
              ctx.R2 = 2U;
              // The second argument to CanMonLearnMove is the signed halfword at offset 2 of the
              // structure whose pointer is stored at member+112.
              ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4031246407U);
              uint move = ctx.R7;
              ctx.N = (int)move < 0;
              ctx.Z = move == 0U;
              ctx.C = false;
              ctx.V = false;
              ctx.R0 = move;
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              ctx.R14 = 0x08046F51U;
              Funcs.CanMonLearnMove(ctx);
              if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046F50U)) return;

              Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
              ctx.R0 = ctx.R0 << 24;
              // r5 keeps the low byte of the learn result, so a member passes only if that byte is
              // nonzero.
              ctx.R5 = ctx.R0 >> 24;
              uint entity = ctx.R4;
              ctx.C = false;
              ctx.V = false;
              ctx.R0 = entity;
              ctx.N = false;
              ctx.Z = true;
              ctx.R1 = 0U;
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              ctx.R14 = 0x08046F5DU;
              // Called with the member in r0 and 0 in r1. A nonzero low byte in the result
              // overrides a successful learn check by zeroing r5.
              Funcs.CheckVariousStatuses2(ctx);
              if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046F5CU)) return;

              Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
              ctx.R0 = ctx.R0 << 24;
              uint hasStatus = ctx.R0;
              ctx.Z = hasStatus == 0U;
              if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 0U;
              }
              Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
              uint canLearn = ctx.R5;
              ctx.Z = canLearn == 0U;
              ctx.C = true;
              ctx.V = false;
              if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                usable = true;
                // The first member that passes ends the search with result 1.
                break;
              }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R6 = ctx.R6 + 1U;
            uint index = ctx.R6;
            uint indexDiff = index - 3U;
            ctx.N = (int)indexDiff < 0;
            ctx.Z = indexDiff == 0U;
            ctx.C = index >= 3U;
            ctx.V = (int)((index ^ 3U) & (index ^ indexDiff)) < 0;
            // The loop exits on a signed greater-than against 3, so indices 0, 1, 2 and 3 are
            // checked (four members).
            if (!ctx.Z && ctx.N == ctx.V) {
              break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          }
        }
        // Reached when category is 5, the item is not HM and no member passed.
        if (!usable) {
          Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
          ctx.N = false;
          ctx.Z = true;
          ctx.R0 = 0U;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
      }
      if (usable) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        ctx.N = false;
        ctx.Z = false;
        ctx.R0 = 1U;
      }

      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
      // pop {r4, r5, r6, r7}
      uint popBase = ctx.R13;
      ctx.R4 = Memory.Read32(popBase, 1191724808U);
      ctx.R5 = Memory.Read32(popBase + 4U, 1191724808U);
      ctx.R6 = Memory.Read32(popBase + 8U, 1191724808U);
      ctx.R7 = Memory.Read32(popBase + 12U, 1191724808U);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
      ctx.R13 = popBase + 16U;
      // pop {r1}
      uint returnSlot = ctx.R13;
      // The saved link register is popped into r1 so the result in r0 survives the return.
      ctx.R1 = Memory.Read32(returnSlot, 3052451312U);
      ctx.R13 = returnSlot + 4U;
      // bx r1
      uint target = ctx.R1;
      Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
      // A return address other than the caller's is a jump. Inside this routine's own range
      // (0x08046F02 up to 0x08046F84) it raises an error; anywhere else it is dispatched
      // indirectly.
      if ((target & 0xFFFFFFFEU) != returnAddr) {
        if ((target & 0xFFFFFFFEU) - 0x08046F02U < 130U) {
          throw Recomp.JumpError("sub_8046F00", 0x08046F82U, target);
        }
        Recomp.IndirectJump(ctx, target);
      }
    }

    /// <summary>
    /// r0 is a flag mask, kept in r7 for both passes. Nothing is returned: r0 is overwritten by the
    /// popped return address.
    /// </summary>
    public static void ClearAllItemsWithFlag(RecompContext ctx) {
      uint returnAddr = ctx.R14 & 0xFFFFFFFEU;
      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
      if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

      // push {r4, r5, r6, r7, lr}
      uint stackTop = ctx.R13;
      uint frame = stackTop - 20U;
      Memory.Write32(frame, ctx.R4);
      Memory.Write32(frame + 4U, ctx.R5);
      Memory.Write32(frame + 8U, ctx.R6);
      Memory.Write32(frame + 12U, ctx.R7);
      Memory.Write32(frame + 16U, ctx.R14);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
      ctx.R13 = stackTop - 20U;

      ctx.R7 = ctx.R0;
      ctx.R5 = 0U;
      // r4 holds the address of the word that points to the inventory. The pointer is reloaded on
      // every pass.
      ctx.R4 = 0x0203B460U;
      ctx.R6 = 1U;
      // r3 supplies the zero bytes for clearing slots. r6 = 1 is the in-use bit.
      ctx.R3 = 0U;

      // Inventory slots
      while (true) {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

        ctx.R1 = ctx.R5 << 2;
        ctx.R0 = Loads.Word(ctx.R4, 2014410769U);
        // Slots are 4 bytes wide: slot 5 is at inventory pointer + 20.
        ctx.R2 = ctx.R0 + ctx.R1;
        ctx.R1 = Memory.Read8(ctx.R2, 1074282504U);
        ctx.R0 = ctx.R6;
        ctx.R0 = ctx.R0 & ctx.R1;
        // Bit 0 of the slot's first byte marks it in use; empty slots are skipped whatever the
        // mask.
        uint inUse = ctx.R0;
        ctx.Z = inUse == 0U;
        if (ctx.Z) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
          Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
          ctx.R0 = Memory.Read8(ctx.R2, 671098880U);
          // Reads the flag byte again and tests it against the mask. With mask 0x08, a byte of
          // 0x09 is cleared, but a byte of 0x08 was already skipped as not in use.
          ctx.R0 = ctx.R0 & ctx.R7;
          uint flagged = ctx.R0;
          ctx.Z = flagged == 0U;
          if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 2, 0);
            // Zeroes bytes 2, 1 and then 0, which also clears the in-use bit. Byte 3 is left as it
            // was.
            Memory.Write8(ctx.R2 + 2U, (byte)ctx.R3);
            Memory.Write8(ctx.R2 + 1U, (byte)ctx.R3);
            Memory.Write8(ctx.R2, (byte)ctx.R3);
          }
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R5 = ctx.R5 + 1U;
        uint slot = ctx.R5;
        uint slotDiff = slot - 19U;
        ctx.N = (int)slotDiff < 0;
        ctx.Z = slotDiff == 0U;
        ctx.C = slot >= 19U;
        ctx.V = (int)((slot ^ 19U) & (slot ^ slotDiff)) < 0;
        // Signed greater-than against 19 ends the loop, so slots 0 through 19 (twenty) are
        // processed.
        if (!ctx.Z && ctx.N == ctx.V) {
          break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      }

      Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x08046FB9U;
      // Runs once, after every inventory slot has been processed and before the held-item pass.
      Funcs.FillInventoryGaps(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046FB8U)) return;

      Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
      // r5 is reset to be the member index, and r6 now supplies the zero bytes for clearing.
      ctx.R5 = 0U;
      ctx.R6 = 0U;

      // Items held by team members
      while (true) {
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

        ctx.R0 = 0x0203B418U;
        ctx.R0 = Loads.Word(ctx.R0, 1242647057U);
        ctx.R1 = ctx.R5 << 2;
        ctx.R2 = 0x1357CU;
        ctx.R0 = ctx.R0 + ctx.R2;
        ctx.R0 = ctx.R0 + ctx.R1;
        // Same member pointer table as in sub_8046F00: word at 0x0203B418 plus 0x1357C plus 4 ×
        // index.
        ctx.R4 = Loads.Word(ctx.R0, 4160681982U);
        uint member = ctx.R4;
        ctx.N = (int)member < 0;
        ctx.Z = member == 0U;
        ctx.C = false;
        ctx.V = false;
        ctx.R0 = member;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08046FD1U;
        Funcs.EntityIsValid(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046FD0U)) return;

        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R0 << 24;
        uint isValid = ctx.R0;
        ctx.Z = isValid == 0U;
        if (ctx.Z) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
          ctx.R0 = Loads.Word(ctx.R4 + 112U, 845165152U);
          ctx.R2 = ctx.R0;
          // The held item is the 4-byte record at 96 bytes into the structure pointed to by
          // member+112. It uses the same in-use bit and mask test as an inventory slot.
          ctx.R2 = ctx.R2 + 96U;
          ctx.R1 = Memory.Read8(ctx.R2, 1074282504U);
          ctx.R0 = 1U;
          ctx.R0 = ctx.R0 & ctx.R1;
          uint holding = ctx.R0;
          ctx.Z = holding == 0U;
          if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          } else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R2, 671098880U);
            ctx.R0 = ctx.R0 & ctx.R7;
            uint flagged = ctx.R0;
            ctx.Z = flagged == 0U;
            if (ctx.Z) {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
              Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 2, 0);
              // Clears bytes 2, 1 and 0 of the held item, leaving byte 3 as it was.
              Memory.Write8(ctx.R2 + 2U, (byte)ctx.R6);
              Memory.Write8(ctx.R2 + 1U, (byte)ctx.R6);
              Memory.Write8(ctx.R2, (byte)ctx.R6);
            }
          }
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R5 = ctx.R5 + 1U;
        uint index = ctx.R5;
        uint indexDiff = index - 3U;
        ctx.N = (int)indexDiff < 0;
        ctx.Z = indexDiff == 0U;
        ctx.C = index >= 3U;
        ctx.V = (int)((index ^ 3U) & (index ^ indexDiff)) < 0;
        // As in the first pass, the signed greater-than against 3 covers member indices 0 to 3.
        if (!ctx.Z && ctx.N == ctx.V) {
          break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      }

      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
      // pop {r4, r5, r6, r7}
      uint popBase = ctx.R13;
      ctx.R4 = Memory.Read32(popBase, 1191200512U);
      ctx.R5 = Memory.Read32(popBase + 4U, 1191200512U);
      ctx.R6 = Memory.Read32(popBase + 8U, 1191200512U);
      ctx.R7 = Memory.Read32(popBase + 12U, 1191200512U);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
      ctx.R13 = popBase + 16U;
      // pop {r0}
      uint returnSlot = ctx.R13;
      // The return address is popped into r0, so r0 no longer holds the mask or any result.
      ctx.R0 = Memory.Read32(returnSlot, 3026236512U);
      ctx.R13 = returnSlot + 4U;
      // bx r0
      uint target = ctx.R0;
      Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
      if ((target & 0xFFFFFFFEU) != returnAddr) {
        // Returns into this routine's own range (0x08046F86 up to 0x08046FFC) raise an error.
        // Other addresses that differ from the caller's are dispatched indirectly.
        if ((target & 0xFFFFFFFEU) - 0x08046F86U < 134U) {
          throw Recomp.JumpError("ClearAllItemsWithFlag", 0x08046FFEU, target);
        }
        Recomp.IndirectJump(ctx, target);
      }
    }
  }
}
