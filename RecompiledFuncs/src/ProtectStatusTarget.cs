/*
 * Each method runs a guest routine on the shared RecompContext register file: it pushes R4–R6 and
 * R14 to the emulated stack, keeps its first two arguments in R6 and R4, and asks EntityIsValid
 * about the entity passed in R1. When that check's low byte is nonzero, it loads a pointer from
 * entity+0x70 and tests the byte at +0xC4 against a method-specific code, 7 or 8. If the code
 * differs, it writes the code, stores CalculateStatusTurns' result plus one at +0xC5 and shows one
 * message. If it matches, it shows a different message. Either path then calls
 * UpdateStatusIconFlags. Every step charges Scheduler.Cycles, and each call site checks
 * Recomp.IsUnwinding.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

public static partial class Funcs {
  public static partial class Original {
    public static void ProtectStatusTarget(LibRecomp.RecompContext ctx) {
      // Return address with the Thumb bit cleared. The epilogue compares the popped target against
      // it to decide whether the jump is a plain return to the C# caller.
      var __returnAddress = ctx.R14 & ~1u;
      Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
      // The entry cost is charged first, so pending scheduler events are serviced before the body
      // touches memory.
      if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
      };
      // Push of R4, R5, R6 and R14 into the 16 bytes below SP, with R4 at the lowest address. The
      // epilogue reads them back in the same layout, so the offsets must stay in step.
      var __backupStackShadow = ctx.R13;
      var __spShadowP1 = __backupStackShadow - 0x10;
      Memory.Write32(__spShadowP1 + 0, ctx.R4);
      Memory.Write32(__spShadowP1 + 0x4, ctx.R5);
      Memory.Write32(__spShadowP1 + 0x8, ctx.R6);
      Memory.Write32(__spShadowP1 + 0xC, ctx.R14);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(__spShadowP1, 4); ctx.R13 = __backupStackShadow - 0x10;
      uint lhs, rhs, result;
      // R0 and R1 are overwritten by every callee. The first argument is kept in R6 and the entity
      // pointer in R4, which are callee-saved registers.
      ctx.R6 = ctx.R0;
      ctx.R4 = ctx.R1;
      // Adding zero copies R4 into R0 and also sets the flags. With rhs fixed at 0, C and V always
      // come out false.
      lhs = ctx.R4;
      rhs = 0x0;
      result = lhs + rhs;
      ctx.N = (int)result < 0;
      ctx.Z = result == 0;
      ctx.C = result < lhs;
      ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
      ctx.R0 = result;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      // R14 gets the guest return address with bit 0 set for Thumb. After the call, TryResumeAt is
      // given the same address with that bit cleared. If it declines, the method returns at once,
      // leaving the pushed registers on the emulated stack.
      ctx.R14 = 0x08079B29;
      EntityIsValid(ctx);
      if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079B28)) { return; } };
      Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
      // Shifting left by 24 keeps only the low byte of EntityIsValid's result. For example, 0x100
      // becomes 0 and counts as invalid, while 0x01 becomes 0x01000000. When Z is set, the whole
      // body is skipped and control goes straight to the epilogue.
      ctx.R0 = ctx.R0 << 24;
      lhs = ctx.R0;
      rhs = 0x0;
      result = lhs - rhs;
      ctx.N = (int)result < 0;
      ctx.Z = result == 0;
      ctx.C = lhs >= rhs;
      ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
      if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        lhs = ctx.R4;
        rhs = 0x0;
        result = lhs + rhs;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R0 = result;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08079B35;
        nullsub_63(ctx);
        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079B34)) { return; } };
        // R5 receives the pointer stored at entity+0x70. The fields at +0xC4 and +0xC5 are reached
        // through it.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
        ctx.R5 = Loads.Word(ctx.R4 + 0x70, 0x31C431C4);
        ctx.R1 = ctx.R5;
        ctx.R1 = ctx.R1 + 0xC4;
        ctx.R0 = Memory.Read8(ctx.R1, 0xD01DD01D);
        // Only Z is updated by this comparison with 7, and the branch below reads only Z. R1 still
        // points at the +0xC4 byte for the store in the else path.
        result = ctx.R0 - 0x7;
        ctx.Z = result == 0;
        if (ctx.Z) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
          // Arguments for SubstitutePlaceholderStringTags: R0 is the fixed address 0x0202DF98, R1
          // is the entity, and R2 is zero.
          ctx.R0 = 0x0202DF98;
          lhs = ctx.R4;
          rhs = 0x0;
          result = lhs + rhs;
          ctx.C = result < lhs;
          ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
          ctx.R1 = result;
          result = 0x0;
          ctx.N = (int)result < 0;
          ctx.Z = result == 0;
          ctx.R2 = result;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 0x08079B87;
          SubstitutePlaceholderStringTags(ctx);
          if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079B86)) { return; } };
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
          // R2 is loaded from the word at 0x080FB9D8. R0 is the first argument saved in R6 and R1
          // is the entity, and these are the three arguments to
          // TryDisplayDungeonLoggableMessage3_Async.
          ctx.R0 = 0x080FB9D8;
          ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
          ctx.R0 = ctx.R6;
          lhs = ctx.R4;
          rhs = 0x0;
          result = lhs + rhs;
          ctx.N = (int)result < 0;
          ctx.Z = result == 0;
          ctx.C = result < lhs;
          ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
          ctx.R1 = result;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 0x08079B93;
          TryDisplayDungeonLoggableMessage3_Async(ctx);
          if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079B92)) { return; } };
        } else {
          Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
          // The byte at +0xC4 is set to 7 through the R1 computed above. A later call on the same
          // entity then takes the equal path.
          ctx.R0 = 0x7;
          Memory.Write8(ctx.R1, (byte)ctx.R0);
          // CalculateStatusTurns is called with R0 as the entity, R1 as 0x080F4ED4 and R2 as zero.
          ctx.R1 = 0x080F4ED4;
          lhs = ctx.R4;
          rhs = 0x0;
          result = lhs + rhs;
          ctx.C = result < lhs;
          ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
          ctx.R0 = result;
          result = 0x0;
          ctx.N = (int)result < 0;
          ctx.Z = result == 0;
          ctx.R2 = result;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 0x08079B4F;
          CalculateStatusTurns(ctx);
          if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079B4E)) { return; } };
          Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 1, 1, 0);
          // The returned count plus one is stored as a byte at +0xC5. The byte cast truncates, so
          // a result of 3 stores 4 and a result of 0xFF stores 0.
          ctx.R0 = ctx.R0 + 0x1;
          ctx.R1 = ctx.R5;
          ctx.R1 = ctx.R1 + 0xC5;
          Memory.Write8(ctx.R1, (byte)ctx.R0);
          ctx.R0 = 0x0202DF98;
          lhs = ctx.R4;
          rhs = 0x0;
          result = lhs + rhs;
          ctx.C = result < lhs;
          ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
          ctx.R1 = result;
          result = 0x0;
          ctx.N = (int)result < 0;
          ctx.Z = result == 0;
          ctx.R2 = result;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 0x08079B61;
          SubstitutePlaceholderStringTags(ctx);
          if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079B60)) { return; } };
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
          // Same message call as the equal path, but the third argument comes from the word at
          // 0x080FB9B0.
          ctx.R0 = 0x080FB9B0;
          ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
          ctx.R0 = ctx.R6;
          lhs = ctx.R4;
          rhs = 0x0;
          result = lhs + rhs;
          ctx.N = (int)result < 0;
          ctx.Z = result == 0;
          ctx.C = result < lhs;
          ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
          ctx.R1 = result;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 0x08079B6D;
          TryDisplayDungeonLoggableMessage3_Async(ctx);
          if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079B6C)) { return; } };
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        // Both branches join here, so UpdateStatusIconFlags always sees the entity after any
        // change to +0xC4 or +0xC5.
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        lhs = ctx.R4;
        rhs = 0x0;
        result = lhs + rhs;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R0 = result;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08079B99;
        UpdateStatusIconFlags(ctx);
        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079B98)) { return; } };
      }
      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
      // Pops R4–R6 from the saved block and moves SP up by 12, leaving the saved R14 on top.
      var __spShadowP2 = ctx.R13;
      ctx.R4 = Memory.Read32(__spShadowP2 + 0x0, 0x47004700);
      ctx.R5 = Memory.Read32(__spShadowP2 + 0x4, 0x47004700);
      ctx.R6 = Memory.Read32(__spShadowP2 + 0x8, 0x47004700);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(__spShadowP2, 3); ctx.R13 = __spShadowP2 + 0xC;
      var __spShadowP3 = ctx.R13;
      // The saved R14 is popped into R0 and used as the jump target. SP then ends 16 bytes higher,
      // back at its entry value.
      ctx.R0 = Memory.Read32(__spShadowP3 + 0x0, 0x0);
      ctx.R13 = __spShadowP3 + 0x4;
      var __jumpTarget = ctx.R0;
      Scheduler.Cycles += CPUTiming.JumpCycles(__jumpTarget, (__jumpTarget & 1u) != 0);
      // A target equal to the entry return address is an ordinary return. Otherwise, a target
      // inside this routine's own range of 138 bytes from 0x08079B1E raises JumpError. For
      // example, 0x08079B30 gives 0x12, which is below 138. Unsigned wraparound pushes addresses
      // below the start out of range, and those go to Recomp.IsIndirectJump.
      if ((__jumpTarget & ~1u) != __returnAddress) {
        if ((__jumpTarget & ~1u) - 0x08079B1Eu < 138u) {
          throw Recomp.JumpError("ProtectStatusTarget", 0x08079B9C, __jumpTarget);
        }
        Recomp.IndirectJump(ctx, __jumpTarget);
      }
    }
    /// <summary>
    /// Same frame, entity check and epilogue as ProtectStatusTarget, with code 8 at +0xC4 and
    /// different table addresses. SubstitutePlaceholderStringTags runs before the byte test in both
    /// branches, and nullsub_64 runs between the +0xC5 store and the message.
    /// </summary>
    public static void MirrorCoatStatusTarget(LibRecomp.RecompContext ctx) {
      var __returnAddress = ctx.R14 & ~1u;
      Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
      if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
      };
      var __backupStackShadow = ctx.R13;
      var __spShadowP1 = __backupStackShadow - 0x10;
      Memory.Write32(__spShadowP1 + 0, ctx.R4);
      Memory.Write32(__spShadowP1 + 0x4, ctx.R5);
      Memory.Write32(__spShadowP1 + 0x8, ctx.R6);
      Memory.Write32(__spShadowP1 + 0xC, ctx.R14);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(__spShadowP1, 4); ctx.R13 = __backupStackShadow - 0x10;
      uint lhs, rhs, result;
      ctx.R6 = ctx.R0;
      ctx.R4 = ctx.R1;
      lhs = ctx.R4;
      rhs = 0x0;
      result = lhs + rhs;
      ctx.N = (int)result < 0;
      ctx.Z = result == 0;
      ctx.C = result < lhs;
      ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
      ctx.R0 = result;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      // As above, the flag-setting move passes the entity in R0, and a declined TryResumeAt
      // returns without popping the frame.
      ctx.R14 = 0x08079BB5;
      EntityIsValid(ctx);
      if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079BB4)) { return; } };
      Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
      // A zero low byte from EntityIsValid skips everything down to the epilogue.
      ctx.R0 = ctx.R0 << 24;
      lhs = ctx.R0;
      rhs = 0x0;
      result = lhs - rhs;
      ctx.N = (int)result < 0;
      ctx.Z = result == 0;
      ctx.C = lhs >= rhs;
      ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
      if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      } else {
        // The +0x70 pointer is read into R5 before SubstitutePlaceholderStringTags, so it survives
        // that call in a callee-saved register.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
        ctx.R5 = Loads.Word(ctx.R4 + 0x70, 0x1C211C21);
        ctx.R0 = 0x0202DF98;
        lhs = ctx.R4;
        rhs = 0x0;
        result = lhs + rhs;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R1 = result;
        result = 0x0;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.R2 = result;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08079BC7;
        SubstitutePlaceholderStringTags(ctx);
        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079BC6)) { return; } };
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        ctx.R1 = ctx.R5;
        ctx.R1 = ctx.R1 + 0xC4;
        // R1 is left pointing at entity+0xC4, which lets the else path write through it. Only Z is
        // compared against 8.
        ctx.R0 = Memory.Read8(ctx.R1, 0xD01BD01B);
        result = ctx.R0 - 0x8;
        ctx.Z = result == 0;
        if (ctx.Z) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
          // When the byte already equals 8, the only remaining step is the message whose third
          // argument is the word at 0x080FBAE4.
          ctx.R0 = 0x080FBAE4;
          ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
          ctx.R0 = ctx.R6;
          lhs = ctx.R4;
          rhs = 0x0;
          result = lhs + rhs;
          ctx.N = (int)result < 0;
          ctx.Z = result == 0;
          ctx.C = result < lhs;
          ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
          ctx.R1 = result;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 0x08079C15;
          TryDisplayDungeonLoggableMessage3_Async(ctx);
          if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079C14)) { return; } };
        } else {
          Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
          // Writes 8 to +0xC4, then calls CalculateStatusTurns with the entity, 0x080F4EE8 and
          // zero.
          ctx.R0 = 0x8;
          Memory.Write8(ctx.R1, (byte)ctx.R0);
          ctx.R1 = 0x080F4EE8;
          lhs = ctx.R4;
          rhs = 0x0;
          result = lhs + rhs;
          ctx.C = result < lhs;
          ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
          ctx.R0 = result;
          result = 0x0;
          ctx.N = (int)result < 0;
          ctx.Z = result == 0;
          ctx.R2 = result;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 0x08079BDF;
          CalculateStatusTurns(ctx);
          if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079BDE)) { return; } };
          Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
          // Result plus one is truncated to a byte and stored at +0xC5, as in ProtectStatusTarget.
          ctx.R0 = ctx.R0 + 0x1;
          ctx.R1 = ctx.R5;
          ctx.R1 = ctx.R1 + 0xC5;
          Memory.Write8(ctx.R1, (byte)ctx.R0);
          lhs = ctx.R4;
          rhs = 0x0;
          result = lhs + rhs;
          ctx.N = (int)result < 0;
          ctx.Z = result == 0;
          ctx.C = result < lhs;
          ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
          ctx.R0 = result;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 0x08079BED;
          nullsub_64(ctx);
          if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079BEC)) { return; } };
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
          // The message argument here comes from the word at 0x080FBAC0.
          ctx.R0 = 0x080FBAC0;
          ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
          ctx.R0 = ctx.R6;
          lhs = ctx.R4;
          rhs = 0x0;
          result = lhs + rhs;
          ctx.N = (int)result < 0;
          ctx.Z = result == 0;
          ctx.C = result < lhs;
          ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
          ctx.R1 = result;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 0x08079BF9;
          TryDisplayDungeonLoggableMessage3_Async(ctx);
          if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079BF8)) { return; } };
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        lhs = ctx.R4;
        rhs = 0x0;
        result = lhs + rhs;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R0 = result;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08079C1B;
        // Runs on both paths, after the +0xC4 and +0xC5 writes.
        UpdateStatusIconFlags(ctx);
        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079C1A)) { return; } };
      }
      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
      var __spShadowP2 = ctx.R13;
      ctx.R4 = Memory.Read32(__spShadowP2 + 0x0, 0x47004700);
      ctx.R5 = Memory.Read32(__spShadowP2 + 0x4, 0x47004700);
      ctx.R6 = Memory.Read32(__spShadowP2 + 0x8, 0x47004700);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(__spShadowP2, 3); ctx.R13 = __spShadowP2 + 0xC;
      var __spShadowP3 = ctx.R13;
      // The saved R14 is popped as the jump target, and SP returns to its entry value.
      ctx.R0 = Memory.Read32(__spShadowP3 + 0x0, 0xBAE4BAE4);
      ctx.R13 = __spShadowP3 + 0x4;
      var __jumpTarget = ctx.R0;
      Scheduler.Cycles += CPUTiming.JumpCycles(__jumpTarget, (__jumpTarget & 1u) != 0);
      if ((__jumpTarget & ~1u) != __returnAddress) {
        // Targets inside this routine's range of 122 bytes from 0x08079BAA throw JumpError. Other
        // non-return targets are handed to Recomp.IndirectJump.
        if ((__jumpTarget & ~1u) - 0x08079BAAu < 122u) {
          throw Recomp.JumpError("MirrorCoatStatusTarget", 0x08079C1E, __jumpTarget);
        }
        Recomp.IndirectJump(ctx, __jumpTarget);
      }
    }
  }
}
