/*
 * Reads a menu state through a shared pointer and runs the routine that state selects, frees that
 * pointer's block along with related resources, and handles one screen's input, all on an emulated
 * ARM-style CPU context. Each method works on registers R0–R14 and the N, Z, C, V flags in ctx,
 * adds cycle costs to Scheduler.Cycles, and keeps its stack pushes and pops in Memory.
 * UpdateWonderMailMenu reads a state byte through the pointer stored at 33797096 and dispatches
 * through a word table to one routine, one of them HandleWonderMailMainScreen. That routine in
 * turn dispatches on a value its helper writes to a stack slot. CleanWonderMailMenu passes the
 * same pointer to MemoryFree, zeroes it, and then calls further release routines in a fixed order.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
  public static partial class Original {
    public static void UpdateWonderMailMenu(RecompContext ctx) {
      // ret is the caller's return address with the low mode bit cleared; the epilogue compares
      // the popped address against it to choose between a plain return and IndirectJump.
      uint ret = ctx.R14 & ~0x1u;
      Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 3, 0);
      // Pending scheduler events run here at entry, once the cycle count has reached NextEvent,
      // before any register or memory work.
      if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

      uint sp = ctx.R13;
      // Pushes R14: the return address is stored one word below the stack pointer and R13 moves
      // down to it, and the epilogue reads it back from that same slot.
      Memory.Write32(sp - 4u, ctx.R14);
      ctx.R13 = sp - 4u;
      ctx.R0 = 33797096u;
      // R0 becomes the pointer stored at that fixed address, and the next line reads one state
      // byte at the address it holds.
      ctx.R0 = Loads.Word(ctx.R0, 939800580u);
      ctx.R0 = Memory.Read8(ctx.R0, 672081935u);
      // Subtracting 4 turns state bytes 4 to 19 into table indices 0 to 15. A byte below 4 wraps
      // to a huge unsigned value (3 - 4 = 4294967295), so it fails the range check just as 20,
      // giving 16, does.
      ctx.R0 = ctx.R0 - 4u;
      {
        uint lhs = ctx.R0;
        uint diff = lhs - 15u;
        ctx.Z = diff == 0u;
        // This is an unsigned compare against 15: C set with Z clear means the index is above 15.
        ctx.C = lhs >= 15u;
        ctx.V = (int)((lhs ^ 15u) & (lhs ^ diff)) < 0;
      }

      // skipClear stays false on every path except one table target, so R0 ends as 0 unless that
      // target sets 3.
      bool skipClear = false;
      // An out-of-range index dispatches nothing and goes straight to the zero result.
      if (ctx.C && !ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      } else {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
        // The index times 4 is the byte offset into a table of 32-bit words at 134453576; for
        // example, index 2 reads the word at 134453584.
        ctx.R0 = ctx.R0 << 2;
        ctx.R1 = 134453576u;
        {
          uint lhs = ctx.R0;
          uint rhs = ctx.R1;
          uint sum = lhs + rhs;
          ctx.N = (int)sum < 0;
          ctx.Z = sum == 0u;
          ctx.C = sum < lhs;
          ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
          ctx.R0 = sum;
        }
        // The loaded word is a code address. Its low bit is masked off before the switch, which
        // maps each known target to a direct call.
        ctx.R0 = Loads.Word(ctx.R0, 3018372072u);
        uint target = ctx.R0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

        switch (target & ~0x1u) {
          case 134453640u:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the resume address with its low bit set. After the call, an unwind in
            // progress either resumes at the even form of that address or makes this method return
            // at once, skipping its epilogue and stack pop.
            ctx.R14 = 134453645u;
            Funcs.HandleWonderMailMainScreen(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453644u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;

          case 134453646u:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
              const uint trunc_val = 3u;
              ctx.N = (int)trunc_val < 0;
              ctx.Z = trunc_val == 0u;
              // This target calls nothing: it puts 3 in R0 and sets skipClear so that value is not
              // overwritten with 0.
              ctx.R0 = trunc_val;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            skipClear = true;
            break;

          case 134453650u:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134453655u;
            Funcs.HandleGameLinkCableMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453654u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;

          case 134453656u:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134453661u;
            Funcs.sub_8039B14(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453660u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;

          case 134453662u:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134453667u;
            Funcs.sub_8039B20(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453666u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;

          case 134453668u:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134453673u;
            Funcs.sub_8039B58(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453672u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;

          case 134453674u:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134453679u;
            Funcs.ReturnToGameLinkCableMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453678u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;

          case 134453680u:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134453685u;
            Funcs.HandlePasswordSuccess(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453684u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;

          case 134453686u:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134453691u;
            Funcs.HandlePrepareSaveScreen(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453690u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;

          case 134453692u:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134453697u;
            Funcs.HandleSaveAdventureScreen(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453696u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;

          case 134453698u:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134453703u;
            Funcs.HandleWonderMailAddedScreen(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453702u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;

          case 134453704u:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134453709u;
            Funcs.ReturnToReceiveWonderMailMainScreen(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453708u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;

          case 134453710u:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134453715u;
            Funcs.AdvanceToPasswordEntryScreen(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453714u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;

          case 134453716u:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134453721u;
            Funcs.HandlePasswordEntryScreen(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453720u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;

          case 134453722u:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134453727u;
            Funcs.HandleInvalidPasswordMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453726u)) return;
            // No cycles are added after this call, unlike the other cases, because its resume
            // address 134453726 is the shared tail itself; the next case is that tail reached
            // straight from the table.
            break;

          case 134453726u:
            break;

          default:
            // A table word that matches none of the cases throws the exception that
            // Recomp.SwitchError builds, instead of jumping to an unknown address.
            throw Recomp.SwitchError("UpdateWonderMailMenu", 134453566u, target);
        }
      }

      if (!skipClear) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        // Every path except the one that set 3 ends with 0 in R0, with N and Z updated as a move
        // of 0 would set them.
        const uint trunc_val = 0u;
        ctx.N = (int)trunc_val < 0;
        ctx.Z = trunc_val == 0u;
        ctx.R0 = trunc_val;
      }

      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
      uint popAddr = ctx.R13;
      // The saved return address is popped into R1, not R0, so the result set above survives in
      // R0.
      ctx.R1 = Memory.Read32(popAddr, 3037771024u);
      ctx.R13 = popAddr + 4u;
      uint jumpTarget = ctx.R1;
      Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
      // When the popped address equals ret, the method simply returns to its C# caller. Otherwise
      // an address inside this method's own range (134453546 up to 186 bytes past it) throws via
      // JumpError, and any other address goes to IndirectJump.
      if ((jumpTarget & ~0x1u) != ret) {
        if ((jumpTarget & ~0x1u) - 134453546u < 186u) {
          throw Recomp.JumpError("UpdateWonderMailMenu", 134453730u, jumpTarget);
        }
        Recomp.IndirectJump(ctx, jumpTarget);
      }
    }

    public static void CleanWonderMailMenu(RecompContext ctx) {
      uint ret = ctx.R14 & ~0x1u;
      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
      if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

      uint sp = ctx.R13;
      uint pushAddr = sp - 8u;
      // R4 and R14 are pushed as a pair, R4 at the lower address, and the epilogue pops them back
      // in that order. SequentialSaving is subtracted for this two-word store.
      Memory.Write32(pushAddr, ctx.R4);
      Memory.Write32(pushAddr + 4u, ctx.R14);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 2);
      ctx.R13 = sp - 8u;
      ctx.R4 = 33797096u;
      // R4 was pushed above and is restored at the end, so it can hold the address of the shared
      // pointer across all the calls below, while R0 gets the pointer itself.
      ctx.R0 = Loads.Word(ctx.R4, 3490697231u);
      {
        uint lhs = ctx.R0;
        uint diff = lhs - 0u;
        ctx.N = (int)diff < 0;
        ctx.Z = diff == 0u;
        ctx.C = lhs >= 0u;
        ctx.V = (int)((lhs ^ 0u) & (lhs ^ diff)) < 0;
      }
      // A zero pointer skips every release call, so a second call after a full release does
      // nothing.
      if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134453747u;
        // MemoryFree receives the pointer in R0.
        Funcs.MemoryFree(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453746u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
        {
          const uint trunc_val = 0u;
          ctx.N = (int)trunc_val < 0;
          ctx.Z = trunc_val == 0u;
          ctx.R0 = trunc_val;
        }
        // The pointer is zeroed right after it is freed and before the other release calls, so any
        // later call sees 0 at the check above.
        Memory.Write32(ctx.R4, ctx.R0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134453755u;
        // The remaining calls run in a fixed order with no arguments set here; R0 still holds 0
        // from the store when the first of them starts.
        Funcs.sub_8030DE4(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453754u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134453759u;
        Funcs.FreeItemDescriptionWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453758u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134453763u;
        Funcs.sub_803084C(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453762u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134453767u;
        Funcs.sub_801CBB8(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453766u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134453771u;
        Funcs.NamingScreen_Free(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453770u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134453775u;
        Funcs.sub_8031E10(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453774u)) return;
      }

      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
      uint popAddr = ctx.R13;
      // R4 is restored first, then the return address is popped into R0, so R0 holds that address
      // rather than a result when this method exits.
      ctx.R4 = Memory.Read32(popAddr, 1191200512u);
      ctx.R13 = popAddr + 4u;
      uint popAddr2 = ctx.R13;
      ctx.R0 = Memory.Read32(popAddr2, 3018372072u);
      ctx.R13 = popAddr2 + 4u;
      uint jumpTarget = ctx.R0;
      Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
      if ((jumpTarget & ~0x1u) != ret) {
        // This is the same return check as above, with this method's own range running from
        // 134453734 to 50 bytes past it.
        if ((jumpTarget & ~0x1u) - 134453734u < 50u) {
          throw Recomp.JumpError("CleanWonderMailMenu", 134453778u, jumpTarget);
        }
        Recomp.IndirectJump(ctx, jumpTarget);
      }
    }

    public static void HandleWonderMailMainScreen(RecompContext ctx) {
      uint ret = ctx.R14 & ~0x1u;
      Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
      if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

      uint sp = ctx.R13;
      Memory.Write32(sp - 4u, ctx.R14);
      ctx.R13 = sp - 4u;
      // A second decrement reserves one 4-byte local slot below the saved R14, and R0 passes that
      // slot's address to sub_80144A4.
      ctx.R13 = ctx.R13 - 4u;
      ctx.R0 = ctx.R13;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 134453795u;
      Funcs.sub_80144A4(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453794u)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
      {
        uint lhs = ctx.R0;
        uint diff = lhs - 0u;
        ctx.N = (int)diff < 0;
        ctx.Z = diff == 0u;
        ctx.C = lhs >= 0u;
        ctx.V = (int)((lhs ^ 0u) & (lhs ^ diff)) < 0;
      }
      // A nonzero R0 from sub_80144A4 skips all state changes; only a zero result continues.
      if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      } else {
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 2, 2, 1);
        ctx.R0 = 33797096u;
        ctx.R1 = Loads.Word(ctx.R0, 9568402u);
        ctx.R2 = 147u;
        ctx.R2 = ctx.R2 << 2;
        ctx.R1 = ctx.R1 + ctx.R2;
        ctx.R2 = 10u;
        // Writes 10 to the word at offset 588 (147 shifted left by 2) in the block behind the
        // shared pointer.
        Memory.Write32(ctx.R1, ctx.R2);
        // R1 reads back the local slot whose address went to sub_80144A4. R2 keeps the fixed
        // address of the shared pointer, not the pointer itself, so each case reloads the pointer
        // through it.
        ctx.R1 = Loads.Word(ctx.R13, 688400648u);
        ctx.R2 = ctx.R0;
        {
          uint lhs = ctx.R1;
          uint diff = lhs - 8u;
          ctx.N = (int)diff < 0;
          ctx.Z = diff == 0u;
          ctx.C = lhs >= 8u;
          ctx.V = (int)((lhs ^ 8u) & (lhs ^ diff)) < 0;
        }
        // Slot values above 8, compared unsigned, select nothing. Values 0 to 8 index a nine-word
        // table at 134453840; for example, value 3 reads the word at 134453852.
        if (ctx.C && !ctx.Z) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
          ctx.R0 = ctx.R1 << 2;
          ctx.R1 = 134453840u;
          {
            uint lhs = ctx.R0;
            uint rhs = ctx.R1;
            uint sum = lhs + rhs;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0u;
            ctx.C = sum < lhs;
            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
            ctx.R0 = sum;
          }
          ctx.R0 = Loads.Word(ctx.R0, 0u);
          uint target = ctx.R0;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

          // Only four targets are listed for nine table slots, so any slot that reaches none of
          // them throws via SwitchError.
          switch (target & ~0x1u) {
            case 134453876u: {
              Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
              ctx.R0 = Loads.Word(ctx.R2, 13172937u);
              ctx.R1 = 146u;
              // 146 shifted left by 3 is 1168. The word at that offset in the shared block is set
              // to 3, and then SetWonderMailMainMenuState is called with 8 in R0.
              ctx.R1 = ctx.R1 << 3;
              uint lhs = ctx.R0;
              uint rhs = ctx.R1;
              uint sum = lhs + rhs;
              ctx.C = sum < lhs;
              ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
              ctx.R0 = sum;
              ctx.R1 = 3u;
              Memory.Write32(ctx.R0, ctx.R1);
              const uint trunc_val = 8u;
              ctx.N = (int)trunc_val < 0;
              ctx.Z = trunc_val == 0u;
              ctx.R0 = trunc_val;
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              ctx.R14 = 134453895u;
              Funcs.SetWonderMailMainMenuState(ctx);
              if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453894u)) return;
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              break;
            }

            case 134453896u: {
              Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
              ctx.R0 = Loads.Word(ctx.R2, 13762770u);
              // This uses the same offset 1168, but stores 5 and passes 17 as the state; R2 is
              // overwritten here and not read again.
              ctx.R2 = 146u;
              ctx.R2 = ctx.R2 << 3;
              uint lhs = ctx.R0;
              uint rhs = ctx.R2;
              uint sum = lhs + rhs;
              ctx.C = sum < lhs;
              ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
              ctx.R0 = sum;
              ctx.R1 = 5u;
              Memory.Write32(ctx.R0, ctx.R1);
              const uint trunc_val = 17u;
              ctx.N = (int)trunc_val < 0;
              ctx.Z = trunc_val == 0u;
              ctx.R0 = trunc_val;
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              ctx.R14 = 134453915u;
              Funcs.SetWonderMailMainMenuState(ctx);
              if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453914u)) return;
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              break;
            }

            case 134453916u: {
              Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
              // This target only calls SetWonderMailMainMenuState with 5 and writes nothing at
              // offset 1168.
              const uint trunc_val = 5u;
              ctx.N = (int)trunc_val < 0;
              ctx.Z = trunc_val == 0u;
              ctx.R0 = trunc_val;
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              ctx.R14 = 134453923u;
              Funcs.SetWonderMailMainMenuState(ctx);
              if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134453922u)) return;
              break;
            }

            // This target equals the previous case's resume address: it does nothing and goes
            // straight to the epilogue.
            case 134453922u:
              break;

            default:
              throw Recomp.SwitchError("HandleWonderMailMainScreen", 134453828u, target);
          }
        }
      }

      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
      // Releases the local slot before the pop, so R13 points back at the saved return address.
      ctx.R13 = ctx.R13 + 4u;
      uint popAddr = ctx.R13;
      // R0 receives the return address, so this method leaves no computed result in R0.
      ctx.R0 = Memory.Read32(popAddr, 3036722432u);
      ctx.R13 = popAddr + 4u;
      uint jumpTarget = ctx.R0;
      Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
      if ((jumpTarget & ~0x1u) != ret) {
        // The own-range check here covers 134453786 up to 142 bytes past it.
        if ((jumpTarget & ~0x1u) - 134453786u < 142u) {
          throw Recomp.JumpError("HandleWonderMailMainScreen", 134453926u, jumpTarget);
        }
        Recomp.IndirectJump(ctx, jumpTarget);
      }
    }
  }
}
