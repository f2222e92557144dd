/*
 * Four routines that run Thumb-style code on a RecompContext register file. Each one charges
 * cycles to the Scheduler and pushes R14 on the emulated stack at R13, along with the R4–R6
 * registers it reuses (sub_8041500 pushes only R14). It then calls other Funcs with arguments in
 * R0–R3 and returns by popping the saved address. MoveHasSpecialEffect and sub_80414C0 read the
 * halfword at offset 2 of the structure passed in R1 and leave 0 or 1 in R0. sub_8041500 and
 * sub_804151C forward their inputs to other routines. After each call, an unwind that cannot
 * resume at the call site ends the routine at once.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
  public static partial class Funcs {
    public static partial class Original {
    public static void MoveHasSpecialEffect(RecompContext ctx) {
    // Path labels. The first if/else picks one of them, and CheckWeather is resolved next and can
    // become ReturnTrue or CheckBide. The final block then turns ReturnFalse, ReturnTrue or
    // CheckBide into the value in R0.
    const int ReturnFalse = 0, ReturnTrue = 1, CheckBide = 2, CheckWeather = 3;
    // Entry return address with the Thumb bit cleared, compared against the popped address at
    // exit.
    uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
    // Pending scheduler events run before the body whenever the cycle count has reached the next
    // event time.
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    uint stack = ctx.R13;
    uint frame = stack - 12u;
    // Pushes R4, R5 and R14 in ascending order, so the epilogue can pop R4 and R5 from the new R13
    // and then the return address.
    Memory.Write32(frame, ctx.R4); Memory.Write32(frame + 4u, ctx.R5); Memory.Write32(frame + 8u, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
    ctx.R13 = stack - 12u;
    // The first argument moves to R4 and the second to R5, so both survive the helper calls below,
    // which overwrite R0 and R1.
    ctx.R4 = ctx.R0;
    ctx.R5 = ctx.R1;
    // R0 keeps this halfword on the non-237 path. The compares against 25, 227 and 151 below all
    // test this same value without reloading it.
    ctx.R0 = Loads.Halfword(ctx.R5 + 2u, 3507933462u);
    ctx.Z = ctx.R0 - 237u == 0u;
    int path;
    if (ctx.Z) {
      Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
      ctx.R0 = ctx.R4; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      // Link value is the resume address plus one, which marks the return as Thumb. TryResumeAt
      // below gets the same address with bit 0 cleared.
      ctx.R14 = 134485071u;
      Funcs.EntityIsValid(ctx);
      // During an unwind the routine returns at once unless execution can resume right after this
      // call.
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485070u)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
      // Shifting left by 24 keeps only the low byte of the helper's result. For example, 0x100
      // becomes 0 and counts as false.
      ctx.R0 = ctx.R0 << 24; ctx.Z = ctx.R0 == 0u;
      if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        path = CheckBide;
      } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R4; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134485083u;
        Funcs.GetEntityType(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485082u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.Z = ctx.R0 - 1u == 0u;
        if (!ctx.Z) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          path = CheckBide;
        } else {
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
          // Loads the word at entity+112, then tests the bytes at offsets 92 and 93 of that block.
          // Either one being 14 gives true, and neither gives false.
          ctx.R1 = Loads.Word(ctx.R4 + 112u, 811348060u);
          ctx.R0 = Memory.Read8(ctx.R1 + 92u, 3491418138u);
          // Sets the flags the way a compare against 14 would. V is the signed-overflow test of R0
          // minus 14.
          ctx.Z = ctx.R0 == 14u; ctx.C = ctx.R0 >= 14u; ctx.V = (int)((ctx.R0 ^ 14u) & (ctx.R0 ^ (ctx.R0 - 14u))) < 0;
          if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            path = ReturnTrue;
          } else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R1 + 93u, 3491090453u);
            ctx.Z = ctx.R0 == 14u; ctx.C = ctx.R0 >= 14u; ctx.V = (int)((ctx.R0 ^ 14u) & (ctx.R0 ^ (ctx.R0 - 14u))) < 0;
            if (ctx.Z) {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              path = ReturnTrue;
            } else {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              path = ReturnFalse;
            }
          }
        }
      }
    } else {
      Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
      // The value 25 and the value 227 both lead to the sleep check. Any other value goes to
      // CheckWeather.
      ctx.Z = ctx.R0 - 25u == 0u;
      bool checkSleep = true;
      if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.Z = ctx.R0 - 227u == 0u;
        if (!ctx.Z) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          checkSleep = false;
        }
      }
      if (checkSleep) {
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R4; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134485125u;
        Funcs.IsMonsterSleeping(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485124u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // A zero low byte from IsMonsterSleeping returns true, and any nonzero low byte returns
        // false.
        ctx.R0 = ctx.R0 << 24; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
        if (ctx.Z) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          path = ReturnTrue;
        } else {
          path = ReturnFalse;
        }
      } else {
        path = CheckWeather;
      }
    }
    if (path == CheckWeather) {
      Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
      // Only the value 151 consults the weather. Every other value falls through to CheckBide.
      ctx.Z = ctx.R0 - 151u == 0u;
      if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        path = CheckBide;
      } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R4; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134485145u;
        Funcs.GetApparentWeather(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485144u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // Sign-extends the low byte of the weather result. Only 1 yields true; for example, 0x101
        // also passes as 1, while 0xFF becomes 0xFFFFFFFF and goes to CheckBide.
        ctx.R0 = ctx.R0 << 24 >> 24;
        ctx.Z = ctx.R0 == 1u; ctx.C = ctx.R0 >= 1u; ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ (ctx.R0 - 1u))) < 0;
        if (!ctx.Z) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          path = CheckBide;
        } else {
          path = ReturnTrue;
        }
      }
    }
    if (path == ReturnFalse) {
      Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
      ctx.R0 = 0u; ctx.N = false; ctx.Z = true;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else if (path == ReturnTrue) {
      Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
      ctx.R0 = 1u; ctx.N = false; ctx.Z = false;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
      Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
      // Restores the two saved arguments into R0 and R1 as the helper's inputs.
      ctx.R0 = ctx.R4;
      ctx.R1 = ctx.R5; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 134485165u;
      Funcs.MoveMatchesBideClassStatus(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485164u)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
      // Sign-extends the helper's low byte.
      ctx.R1 = ctx.R0 << 24 >> 24;
      // OR-ing a value with its negation sets bit 31 for every nonzero input, so the shift by 31
      // turns it into 0 or 1. For example, 5 gives 0xFFFFFFFB | 5 = 0xFFFFFFFF and a result of 1,
      // while 0 stays 0.
      uint negated = 0u - ctx.R1;
      ctx.V = (int)(ctx.R1 & negated) < 0;
      ctx.R0 = negated | ctx.R1;
      uint result = ctx.R0 >> 31;
      ctx.N = (int)result < 0; ctx.Z = result == 0u; ctx.C = (ctx.R0 & 0x40000000u) != 0u;
      ctx.R0 = result;
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    // Pops R4 and R5 first, then loads the saved return address into R1, which overwrites R1 but
    // leaves the result in R0.
    uint saved = ctx.R13;
    ctx.R4 = Memory.Read32(saved, 1191724808u);
    ctx.R5 = Memory.Read32(saved + 4u, 1191724808u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 2);
    ctx.R13 = saved + 8u;
    ctx.R1 = Memory.Read32(ctx.R13, 0u);
    ctx.R13 = ctx.R13 + 4u;
    uint target = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
    // A popped address different from the entry R14 becomes an indirect jump. If it lands within
    // 128 bytes of this routine's start, JumpError is thrown instead.
    if ((target & 0xFFFFFFFEu) != returnAddress) {
      if ((target & 0xFFFFFFFEu) - 134485054u < 128u) throw Recomp.JumpError("MoveHasSpecialEffect", 134485180u, target);
      Recomp.IndirectJump(ctx, target);
    }
    }
    public static void sub_80414C0(RecompContext ctx) {
    uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    uint stack = ctx.R13;
    uint frame = stack - 12u;
    Memory.Write32(frame, ctx.R4); Memory.Write32(frame + 4u, ctx.R5); Memory.Write32(frame + 8u, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
    ctx.R13 = stack - 12u;
    // Here the first argument goes to R5 and the second to R4, the reverse of
    // MoveHasSpecialEffect.
    ctx.R5 = ctx.R0;
    ctx.R4 = ctx.R1;
    ctx.R0 = Loads.Halfword(ctx.R4 + 2u, 3506950407u);
    // For the value 156, a ground tile under the entity returns true directly. Otherwise, and for
    // every other value, the check on the value 8 below decides.
    ctx.Z = ctx.R0 - 156u == 0u;
    bool result;
    bool checkMove = true;
    if (!ctx.Z) {
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
      Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
      ctx.R0 = ctx.R5; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 134485203u;
      Funcs.GetTileAtEntitySafe(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485202u)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
      // IsTileGround receives the tile pointer that GetTileAtEntitySafe left in R0, with no
      // register setup in between.
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 134485207u;
      Funcs.IsTileGround(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485206u)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
      ctx.R0 = ctx.R0 << 24; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
      if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        checkMove = false;
      }
    }
    if (!checkMove) {
      result = true;
    } else {
      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
      // The halfword is reloaded because the 156 path overwrote R0 through its calls.
      ctx.R0 = Loads.Halfword(ctx.R4 + 2u, 3507081481u);
      ctx.Z = ctx.R0 == 8u; ctx.C = ctx.R0 >= 8u; ctx.V = (int)((ctx.R0 ^ 8u) & (ctx.R0 ^ (ctx.R0 - 8u))) < 0;
      if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        result = false;
      } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R5; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134485225u;
        Funcs.GetTileAtEntitySafe(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485224u)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        // Reads the first halfword of the tile and keeps its low two bits. Only the value 1 gives
        // false; for example, 0x0005 gives 1 and returns false, while 0x0006 gives 2 and returns
        // true.
        ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
        ctx.R0 = 3u & ctx.R1;
        ctx.Z = ctx.R0 == 1u; ctx.C = ctx.R0 >= 1u; ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ (ctx.R0 - 1u))) < 0;
        if (ctx.Z) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          result = false;
        } else {
          result = true;
        }
      }
    }
    if (result) {
      Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
      ctx.R0 = 1u; ctx.N = false; ctx.Z = false;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
      // The false path ends here without the extra fetch charged on the true path.
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
      ctx.R0 = 0u; ctx.N = false; ctx.Z = true;
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    uint saved = ctx.R13;
    ctx.R4 = Memory.Read32(saved, 1191724808u);
    ctx.R5 = Memory.Read32(saved + 4u, 1191724808u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 2);
    ctx.R13 = saved + 8u;
    ctx.R1 = Memory.Read32(ctx.R13, 0u);
    ctx.R13 = ctx.R13 + 4u;
    uint target = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
    if ((target & 0xFFFFFFFEu) != returnAddress) {
      // Same exit check as above, with a range of 60 bytes from this routine's start.
      if ((target & 0xFFFFFFFEu) - 134485186u < 60u) throw Recomp.JumpError("sub_80414C0", 134485244u, target);
      Recomp.IndirectJump(ctx, target);
    }
    }
    public static void sub_8041500(RecompContext ctx) {
    uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    uint stack = ctx.R13;
    // Only the return address is pushed, since this routine keeps nothing in R4–R6.
    Memory.Write32(stack - 4u, ctx.R14);
    ctx.R13 = stack - 4u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134485255u;
    // The caller's R0 is passed to sub_800E7D0 unchanged.
    Funcs.sub_800E7D0(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485254u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // A nonzero low byte runs DungeonRunFrameActions with 92 and then sub_8052740 with 93. A zero
    // low byte skips both calls.
    ctx.R0 = ctx.R0 << 24; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
    if (ctx.Z) {
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
      Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
      ctx.R0 = 92u; ctx.N = false; ctx.Z = false;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 134485267u;
      Funcs.DungeonRunFrameActions(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485266u)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
      ctx.R0 = 93u; ctx.N = false; ctx.Z = false;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 134485273u;
      Funcs.sub_8052740(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485272u)) return;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    // The return address is popped into R0, so the results of the calls above do not reach the
    // caller.
    ctx.R0 = Memory.Read32(ctx.R13, 3044062576u);
    ctx.R13 = ctx.R13 + 4u;
    uint target = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
    if ((target & 0xFFFFFFFEu) != returnAddress) {
      if ((target & 0xFFFFFFFEu) - 134485250u < 26u) throw Recomp.JumpError("sub_8041500", 134485274u, target);
      Recomp.IndirectJump(ctx, target);
    }
    }
    public static void sub_804151C(RecompContext ctx) {
    uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
    Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    uint stack = ctx.R13;
    uint frame = stack - 16u;
    // Pushes R4–R6 and R14 into a 16-byte frame. The epilogue releases the extra 8 bytes reserved
    // next before popping them.
    Memory.Write32(frame, ctx.R4); Memory.Write32(frame + 4u, ctx.R5); Memory.Write32(frame + 8u, ctx.R6); Memory.Write32(frame + 12u, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
    ctx.R13 = stack - 16u;
    // Reserves two stack slots for the fifth and sixth arguments of sub_8041550.
    ctx.R13 = ctx.R13 - 8u;
    ctx.R6 = ctx.R0;
    ctx.R5 = ctx.R1;
    // Keeps the sign-extended low byte of the third argument. For example, 0x1FF becomes
    // 0xFFFFFFFF.
    ctx.R4 = ctx.R2 << 24 >> 24;
    ctx.R0 = ctx.R5; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134485295u;
    Funcs.sub_800DC9C(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485294u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
    // The sign-extended low byte of sub_800DC9C's result becomes the fourth argument in R3.
    ctx.R3 = ctx.R0 << 24 >> 24;
    ctx.R0 = 2u;
    // Stores the constants 2 and 0 in the reserved slots as the stacked arguments.
    Memory.Write32(ctx.R13, ctx.R0);
    ctx.R0 = 0u;
    Memory.Write32(ctx.R13 + 4u, ctx.R0);
    // Restores the first three arguments into R0–R2 for sub_8041550. Its result stays in R0,
    // because the return address is popped into R1.
    ctx.R0 = ctx.R6;
    ctx.R1 = ctx.R5;
    ctx.R2 = ctx.R4; ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0u; ctx.C = false; ctx.V = false;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134485319u;
    Funcs.sub_8041550(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485318u)) return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    ctx.R13 = ctx.R13 + 8u;
    uint saved = ctx.R13;
    ctx.R4 = Memory.Read32(saved, 1191724808u);
    ctx.R5 = Memory.Read32(saved + 4u, 1191724808u);
    ctx.R6 = Memory.Read32(saved + 8u, 1191724808u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 3);
    ctx.R13 = saved + 12u;
    ctx.R1 = Memory.Read32(ctx.R13, 0u);
    ctx.R13 = ctx.R13 + 4u;
    uint target = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
    if ((target & 0xFFFFFFFEu) != returnAddress) {
      if ((target & 0xFFFFFFFEu) - 134485278u < 48u) throw Recomp.JumpError("sub_804151C", 134485324u, target);
      Recomp.IndirectJump(ctx, target);
    }
    }
    }
  }
}
