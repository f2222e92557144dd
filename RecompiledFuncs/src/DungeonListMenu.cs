/*
 * Four routines drive a list menu through the CPU registers held in RecompContext, through Memory,
 * and through a shared cycle scheduler. Each one reads the same menu pointer from a fixed address.
 * The structure it points to holds a halfword entry array at its start, an entry count at offset
 * 222, and a sub-block at offset 188 that is passed to the menu helpers. UpdateShowWindow stores
 * the count that bounds MoveMenuTo's search, then redraws. GetInput turns a key press into a
 * result code, and GetCurrentRescueDungeonId reads one entry from a computed index. Each routine
 * ends by comparing its return target with the caller's link value, which decides between a plain
 * return, IndirectJump and JumpError.
 */
using AGBModern;
using LibRecomp;
using System;

namespace RecompiledFuncs
{
  public static partial class Funcs
  {
    public static partial class Original
    {
      /// <summary>
      /// Searches the entry array for the id in the low 16 bits of R0. On a match it moves the
      /// cursor to that index, redraws, and leaves 1 in R0. Otherwise it moves to index 0 and
      /// leaves 0.
      /// </summary>
      public static void DungeonListMenu_MoveMenuTo(RecompContext ctx)
      {
        // This is the entry link value with its low bit cleared. The exit code compares the popped
        // return target against it to decide whether a plain C# return is enough.
        uint r14 = ctx.R14 & 4294967294U;
        // Charges the prologue's cycles and lets the scheduler run any event that is now due
        // before memory is touched.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent)
          Recomp.HandleEvents(ctx);
        uint r13_1 = ctx.R13;
        // Pushes R4, R5 and R14 as one 12-byte block. The exit code pops them from the same
        // offsets, so the two places must change together.
        uint num1 = r13_1 - 12U;
        Memory.Write32(num1, ctx.R4);
        Memory.Write32(num1 + 4U, ctx.R5);
        Memory.Write32(num1 + 8U, ctx.R14);
        // Takes back the cycles saved by storing three consecutive words.
        Scheduler.Cycles -= CPUTiming.SequentialSaving(num1, 3);
        ctx.R13 = r13_1 - 12U;
        // Shifting left and then arithmetically right sign-extends the id, so an input of 65535
        // becomes -1 and can match entries read as signed halfwords.
        ctx.R0 <<= 16;
        ctx.R4 = (uint) ((int) ctx.R0 >> 16);
        // R3 is the entry index, and R1 holds the fixed address of the menu pointer for the whole
        // search.
        ctx.R3 = 0U;
        ctx.R1 = 33796884U;
        // The first pass reads the menu pointer here; later passes take it from R2 at the bottom
        // of the loop.
        ctx.R0 = Loads.Word(ctx.R1, 0U);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        bool found = false;
        while (true)
        {
          Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
          // Offset 222 holds the entry count written by UpdateShowWindow.
          ctx.R0 += 222U;
          ctx.R2 = 0U;
          ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3689339878U);
          uint r3_1 = ctx.R3;
          uint r0 = ctx.R0;
          uint num5 = r3_1 - r0;
          // N equal to V after R3 minus the count is a signed greater-or-equal test. With a count
          // of 3, indices 0, 1 and 2 are checked and the loop leaves at 3. A count of zero or
          // below leaves at once.
          ctx.N = (int) num5 < 0;
          ctx.V = (int) ((r3_1 ^ r0) & (r3_1 ^ num5)) < 0;
          if (ctx.N == ctx.V)
            break;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
          if (Scheduler.Cycles >= Scheduler.NextEvent)
            Recomp.HandleEvents(ctx);
          // Rereads the menu pointer on each pass, so R2 is current for the halfword read and for
          // the +188 argument below.
          ctx.R2 = Loads.Word(ctx.R1, 403707920U);
          // Entries are halfwords, so index 2 is read at byte offset 4 from the menu pointer.
          ctx.R0 = ctx.R3 << 1;
          ctx.R0 += ctx.R2;
          ctx.R5 = 0U;
          ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R5, 3507147018U);
          // Only equality is tested, so the first matching index wins when an id occurs more than
          // once.
          uint diff = ctx.R0 - ctx.R4;
          ctx.Z = diff == 0U;
          if (!ctx.Z)
          {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          }
          else
          {
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The arguments are the sub-block at offset 188 and the matching index in R1. Adding
            // zero also sets the flags from the index.
            ctx.R0 = ctx.R2;
            ctx.R0 += 188U;
            uint r3 = ctx.R3;
            uint num2 = 0;
            uint num3 = r3 + num2;
            ctx.N = (int) num3 < 0;
            ctx.Z = num3 == 0U;
            ctx.C = num3 < r3;
            ctx.V = (int) ((r3 ^ num3) & (num2 ^ num3)) < 0;
            ctx.R1 = num3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 carries the resume value with its low bit set, and TryResumeAt gets the same
            // value with the bit cleared. If unwinding is under way and cannot resume here, the
            // routine returns at once, before its exit code runs.
            ctx.R14 = 134412405U;
            Funcs.MoveMenuToEntryId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134412404U))
              return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134412409U;
            Funcs.ShowWindowWithHeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134412408U))
              return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134412413U;
            Funcs.PrintCurrentPage(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134412412U))
              return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint num4 = 1;
            ctx.N = (int) num4 < 0;
            ctx.Z = num4 == 0U;
            ctx.R0 = num4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Setting found makes the code after the loop skip the fallback to index 0.
            found = true;
            break;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
          // Moves to the next index. R0 is reset to the pointer so that the +222 at the top
          // addresses the count again.
          ctx.R3 = ctx.R3 + 1U;
          ctx.R0 = ctx.R2;
        }
        // Reached on no match or an empty list. The cursor goes to entry 0 with no redraw, and R0
        // ends as 0.
        if (!found)
        {
          Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
          // R1 still holds the fixed address here, because only the match branch changes it.
          ctx.R0 = Loads.Word(ctx.R1, 553656576U);
          uint r0_1 = ctx.R0;
          uint num6 = 188;
          uint num7 = r0_1 + num6;
          ctx.C = num7 < r0_1;
          ctx.V = (int) ((r0_1 ^ num7) & (num6 ^ num7)) < 0;
          ctx.R0 = num7;
          uint num8 = 0;
          ctx.N = (int) num8 < 0;
          ctx.Z = num8 == 0U;
          ctx.R1 = num8;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 134412441U;
          Funcs.MoveMenuToEntryId(ctx);
          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134412440U))
            return;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
          uint num9 = 0;
          ctx.N = (int) num9 < 0;
          ctx.Z = num9 == 0U;
          ctx.R0 = num9;
        }
        // Pops R4 and R5, then pops the saved R14 into R1 as the return target.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        uint r13_2 = ctx.R13;
        uint address1 = r13_2;
        ctx.R4 = Memory.Read32(address1, 1191724808U);
        ctx.R5 = Memory.Read32(address1 + 4U, 1191724808U);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(address1, 2);
        ctx.R13 = r13_2 + 8U;
        uint r13_3 = ctx.R13;
        uint address2 = r13_3;
        ctx.R1 = Memory.Read32(address2, 3037771024U);
        ctx.R13 = r13_3 + 4U;
        uint r1 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(r1, (r1 & 1U) != 0U);
        // A target equal to the entry link value means control returns normally to the C# caller.
        if ((r1 & 4294967294U) != r14)
        {
          // For any other target, an address inside the window checked here raises JumpError, and
          // any address outside it is dispatched through IndirectJump, which takes over control.
          if ((r1 & 4294967294U) - 134412362U < 86U)
          {
            throw Recomp.JumpError(nameof (DungeonListMenu_MoveMenuTo), 134412446U, r1);
          }
          else
          {
            Recomp.IndirectJump(ctx, r1);
            return;
          }
        }
      }

      /// <summary>
      /// Handles one input step. A zero low byte in R0 calls sub_8013660 on the menu sub-block and
      /// yields 0; otherwise the key press picks the result code left in R0.
      /// </summary>
      public static void DungeonListMenu_GetInput(RecompContext ctx)
      {
        uint r14 = ctx.R14 & 4294967294U;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent)
          Recomp.HandleEvents(ctx);
        // Saves R4 and R14 in an 8-byte frame, which the exit code pops in the same order.
        uint r13_1 = ctx.R13;
        uint num1 = r13_1 - 8U;
        Memory.Write32(num1, ctx.R4);
        Memory.Write32(num1 + 4U, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(num1, 2);
        ctx.R13 = r13_1 - 8U;
        // Only the low byte of the argument decides the branch, so an argument of 256 counts as
        // zero and takes the first path.
        ctx.R0 <<= 24;
        uint r0_1 = ctx.R0;
        ctx.Z = r0_1 == 0U;
        if (ctx.Z)
        {
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
          ctx.R0 = 33796884U;
          ctx.R0 = Loads.Word(ctx.R0, 4158912483U);
          uint r0_2 = ctx.R0;
          uint num2 = 188;
          uint num3 = r0_2 + num2;
          ctx.N = (int) num3 < 0;
          ctx.Z = num3 == 0U;
          ctx.C = num3 < r0_2;
          ctx.V = (int) ((r0_2 ^ num3) & (num2 ^ num3)) < 0;
          ctx.R0 = num3;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 134412467U;
          Funcs.sub_8013660(ctx);
          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134412466U))
            return;
          Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
          uint num4 = 0;
          ctx.N = (int) num4 < 0;
          ctx.Z = num4 == 0U;
          ctx.R0 = num4;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
          // R4 keeps the fixed address across GetKeyPress, so the cursor path can reread the menu
          // pointer after the call.
          ctx.R4 = 33796884U;
          ctx.R0 = Loads.Word(ctx.R4, 4158912483U);
          uint r0_3 = ctx.R0;
          uint num5 = 188;
          uint num6 = r0_3 + num5;
          ctx.N = (int) num6 < 0;
          ctx.Z = num6 == 0U;
          ctx.C = num6 < r0_3;
          ctx.V = (int) ((r0_3 ^ num6) & (num5 ^ num6)) < 0;
          ctx.R0 = num6;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 134412487U;
          Funcs.GetKeyPress(ctx);
          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134412486U))
            return;
          Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
          // GetKeyPress results map as follows: 1 plays sound 0 and gives 3, 2 plays sound 1 and
          // gives 2, and any other value goes to the cursor update.
          uint r0_4 = ctx.R0;
          uint num7 = 1;
          uint num8 = r0_4 - num7;
          ctx.Z = num8 == 0U;
          ctx.C = r0_4 >= num7;
          ctx.V = (int) ((r0_4 ^ num7) & (r0_4 ^ num8)) < 0;
          if (!ctx.Z)
          {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r0_5 = ctx.R0;
            uint num9 = 2;
            uint num10 = r0_5 - num9;
            ctx.Z = num10 == 0U;
            ctx.C = r0_5 >= num9;
            ctx.V = (int) ((r0_5 ^ num9) & (r0_5 ^ num10)) < 0;
            if (!ctx.Z)
            {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
              ctx.R0 = Loads.Word(ctx.R4, 553722113U);
              uint r0_6 = ctx.R0;
              uint num15 = 188;
              uint num16 = r0_6 + num15;
              ctx.C = num16 < r0_6;
              ctx.V = (int) ((r0_6 ^ num16) & (num15 ^ num16)) < 0;
              ctx.R0 = num16;
              uint num17 = 1;
              ctx.N = (int) num17 < 0;
              ctx.Z = num17 == 0U;
              ctx.R1 = num17;
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              ctx.R14 = 134412529U;
              // MenuCursorUpdate gets the sub-block in R0 and 1 in R1.
              Funcs.MenuCursorUpdate(ctx);
              if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134412528U))
                return;
              Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
              // Only the low byte of its result counts. Nonzero redraws the window and page and
              // gives 1; zero gives 0 without redrawing.
              ctx.R0 <<= 24;
              uint r0_7 = ctx.R0;
              uint num18 = 0;
              uint num19 = r0_7 - num18;
              ctx.N = (int) num19 < 0;
              ctx.Z = num19 == 0U;
              ctx.C = r0_7 >= num18;
              ctx.V = (int) ((r0_7 ^ num18) & (r0_7 ^ num19)) < 0;
              if (!ctx.Z)
              {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134412543U;
                Funcs.ShowWindowWithHeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134412542U))
                  return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134412547U;
                Funcs.PrintCurrentPage(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134412546U))
                  return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint num21 = 1;
                ctx.N = (int) num21 < 0;
                ctx.Z = num21 == 0U;
                ctx.R0 = num21;
              }
              else
              {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint num20 = 0;
                ctx.N = (int) num20 < 0;
                ctx.Z = num20 == 0U;
                ctx.R0 = num20;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              }
            }
            else
            {
              Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
              uint num11 = 1;
              ctx.N = (int) num11 < 0;
              ctx.Z = num11 == 0U;
              ctx.R0 = num11;
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              ctx.R14 = 134412501U;
              Funcs.PlayMenuSoundEffect(ctx);
              if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134412500U))
                return;
              Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
              uint num12 = 2;
              ctx.N = (int) num12 < 0;
              ctx.Z = num12 == 0U;
              ctx.R0 = num12;
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
          }
          else
          {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint num13 = 0;
            ctx.N = (int) num13 < 0;
            ctx.Z = num13 == 0U;
            ctx.R0 = num13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134412515U;
            Funcs.PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134412514U))
              return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint num14 = 3;
            ctx.N = (int) num14 < 0;
            ctx.Z = num14 == 0U;
            ctx.R0 = num14;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          }
        }
        // Pops R4, then pops the saved R14 into R1 as the return target; the checks that follow
        // match the other routines' exit.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        uint r13_2 = ctx.R13;
        uint address1 = r13_2;
        ctx.R4 = Memory.Read32(address1, 1191724808U);
        ctx.R13 = r13_2 + 4U;
        uint r13_3 = ctx.R13;
        uint address2 = r13_3;
        ctx.R1 = Memory.Read32(address2, 0U);
        ctx.R13 = r13_3 + 4U;
        uint r1 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(r1, (r1 & 1U) != 0U);
        if ((r1 & 4294967294U) != r14)
        {
          if ((r1 & 4294967294U) - 134412450U < 104U)
          {
            throw Recomp.JumpError(nameof (DungeonListMenu_GetInput), 134412552U, r1);
          }
          else
          {
            Recomp.IndirectJump(ctx, r1);
            return;
          }
        }
      }

      /// <summary>
      /// A leaf routine with no stack frame. It leaves in R0 the signed halfword entry at index
      /// (value at +218 times value at +216) plus the value at +212, counted from the menu pointer.
      /// </summary>
      public static void DungeonListMenu_GetCurrentRescueDungeonId(RecompContext ctx)
      {
        uint r14 = ctx.R14 & 4294967294U;
        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 1, 5, 2, 5);
        if (Scheduler.Cycles >= Scheduler.NextEvent)
          Recomp.HandleEvents(ctx);
        ctx.R0 = 33796884U;
        ctx.R2 = Loads.Word(ctx.R0, 819605722U);
        ctx.R0 = ctx.R2;
        // R0 steps from offset 218 down to 216, so both factors are read from one base register.
        ctx.R0 += 218U;
        ctx.R3 = 0U;
        ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 587211520U);
        ctx.R0 -= 2U;
        ctx.R3 = 0U;
        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 470883345U);
        // The multiply's cycle cost depends on the operand in R0.
        Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
        uint num1 = ctx.R1 * ctx.R0;
        ctx.R0 = num1;
        ctx.R1 = ctx.R2;
        ctx.R1 += 212U;
        ctx.R3 = 0U;
        ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 4194368U);
        ctx.R0 += ctx.R1;
        // With 8 at +218, 2 at +216 and 3 at +212, the index is 19 and the byte offset is 38.
        ctx.R0 <<= 1;
        uint r2 = ctx.R2;
        uint num2 = ctx.R0;
        uint num3 = r2 + num2;
        ctx.C = num3 < r2;
        ctx.V = (int) ((r2 ^ num3) & (num2 ^ num3)) < 0;
        ctx.R0 = num3;
        uint num4 = 0;
        ctx.N = (int) num4 < 0;
        ctx.Z = num4 == 0U;
        ctx.R1 = num4;
        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3004478228U);
        // Returns through R14 directly, since nothing was pushed.
        uint r14_1 = ctx.R14;
        Scheduler.Cycles += CPUTiming.JumpCycles(r14_1, (r14_1 & 1U) != 0U);
        if ((r14_1 & 4294967294U) != r14)
        {
          if ((r14_1 & 4294967294U) - 134412558U < 42U)
          {
            throw Recomp.JumpError(nameof (DungeonListMenu_GetCurrentRescueDungeonId), 134412594U, r14_1);
          }
          else
          {
            Recomp.IndirectJump(ctx, r14_1);
            return;
          }
        }
      }

      /// <summary>
      /// Counts the available entries, stores the count, rebuilds page data and redraws the window
      /// and page. A nonzero low byte in R0 also adds the cursor sprite.
      /// </summary>
      public static void DungeonListMenu_UpdateShowWindow(RecompContext ctx)
      {
        uint r14 = ctx.R14 & 4294967294U;
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent)
          Recomp.HandleEvents(ctx);
        uint r13 = ctx.R13;
        uint num1 = r13 - 12U;
        Memory.Write32(num1, ctx.R4);
        Memory.Write32(num1 + 4U, ctx.R5);
        Memory.Write32(num1 + 8U, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(num1, 3);
        ctx.R13 = r13 - 12U;
        // R4 keeps only the argument's low byte, zero-extended, so 256 behaves like 0. It survives
        // the calls because R4 was saved on entry.
        uint r0_1 = ctx.R0;
        uint num2 = 0;
        uint num3 = r0_1 + num2;
        ctx.V = (int) ((r0_1 ^ num3) & (num2 ^ num3)) < 0;
        ctx.R4 = num3;
        ctx.R4 <<= 24;
        uint num4 = ctx.R4 >> 24;
        ctx.N = (int) num4 < 0;
        ctx.Z = num4 == 0U;
        ctx.C = (ctx.R4 & 8388608U) != 0U;
        ctx.R4 = num4;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134412613U;
        // CountAvailableDungeons is called with R0 still holding the full argument, not the masked
        // byte.
        Funcs.CountAvailableDungeons(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134412612U))
          return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
        ctx.R1 = ctx.R0;
        ctx.R5 = 33796884U;
        ctx.R0 = Loads.Word(ctx.R5, 853422814U);
        ctx.R2 = ctx.R0;
        ctx.R2 += 222U;
        // Only the low 16 bits of the count are stored, and MoveMenuTo reads this field back as a
        // signed halfword.
        Memory.Write16(ctx.R2, (ushort) ctx.R1);
        uint r0_2 = ctx.R0;
        uint num5 = 188;
        uint num6 = r0_2 + num5;
        ctx.N = (int) num6 < 0;
        ctx.Z = num6 == 0U;
        ctx.C = num6 < r0_2;
        ctx.V = (int) ((r0_2 ^ num6) & (num5 ^ num6)) < 0;
        ctx.R0 = num6;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134412631U;
        // Page data is rebuilt only after the count is stored, and the window and page are drawn
        // after that.
        Funcs.MenuUpdatePagesData(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134412630U))
          return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134412635U;
        Funcs.ShowWindowWithHeader(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134412634U))
          return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134412639U;
        Funcs.PrintCurrentPage(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134412638U))
          return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        uint r4 = ctx.R4;
        uint num7 = 0;
        uint num8 = r4 - num7;
        ctx.N = (int) num8 < 0;
        ctx.Z = num8 == 0U;
        ctx.C = r4 >= num7;
        ctx.V = (int) ((r4 ^ num7) & (r4 ^ num8)) < 0;
        // The zero flag comes from the saved low byte; zero skips AddMenuCursorSprite.
        if (ctx.Z)
        {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
          Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
          // R5 kept the fixed address across the calls, so the menu pointer is reread here.
          ctx.R0 = Loads.Word(ctx.R5, 4158912483U);
          uint r0_3 = ctx.R0;
          uint num9 = 188;
          uint num10 = r0_3 + num9;
          ctx.N = (int) num10 < 0;
          ctx.Z = num10 == 0U;
          ctx.C = num10 < r0_3;
          ctx.V = (int) ((r0_3 ^ num10) & (num9 ^ num10)) < 0;
          ctx.R0 = num10;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 134412651U;
          Funcs.AddMenuCursorSprite(ctx);
          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134412650U))
            return;
        }
        // Pops R4 and R5, then the saved R14 into R0, so R0 holds that return address when the
        // routine exits.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        uint r13_1 = ctx.R13;
        uint address1 = r13_1;
        ctx.R4 = Memory.Read32(address1, 1191200512U);
        ctx.R5 = Memory.Read32(address1 + 4U, 1191200512U);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(address1, 2);
        ctx.R13 = r13_1 + 8U;
        uint r13_2 = ctx.R13;
        uint address2 = r13_2;
        ctx.R0 = Memory.Read32(address2, 3004478228U);
        ctx.R13 = r13_2 + 4U;
        uint r0_4 = ctx.R0;
        Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(r0_4, (r0_4 & 1U) != 0U);
        if ((r0_4 & 4294967294U) != r14)
        {
          if ((r0_4 & 4294967294U) - 134412602U < 58U)
          {
            throw Recomp.JumpError(nameof (DungeonListMenu_UpdateShowWindow), 134412654U, r0_4);
          }
          else
          {
            Recomp.IndirectJump(ctx, r0_4);
            return;
          }
        }
      }
    }
  }
}
