/*
 * Routines that run on an emulated CPU context: registers live in ctx, memory goes through
 * Write32, Read32, Read8 and Word, and every step adds its cost to the shared Cycles counter. Four
 * of them pick a number and pass it in R0 to SetKecleonBrosState. That choice rests on helper
 * results and on fields of the structure whose pointer is stored at 0x0203B210. CountKecleonItems
 * instead chooses between two counting helpers. Each routine saves its return address on the stack
 * at entry, sets R14 to an odd resume address before each call, and checks IsUnwinding afterwards.
 * At the end it pops the saved address and jumps to it.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {

public static partial class Original {
/// <summary>
/// Runs sub_801A6E8, may call sub_8013114 to fill a local stack word, then branches on that word. A
/// value of 3 leads to a shoppable check and one of states 13, 14 or 30. A value of 7 leads to
/// state 29, and 1 leads to state 27. Any other value sets no state, including the 0 stored at
/// entry, which stays when sub_8013114 is skipped.
/// </summary>
public static void HandleKecleonBrosSellItemMenu(RecompContext ctx) {
  // Return address with the low bit cleared; the epilogue compares the popped address against it
  // to tell a plain return from a jump elsewhere.
  var lr = ctx.R14 & ~1u;
  Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
  // Lets pending scheduled events run before the body once the cycle count has reached the next
  // event time.
  if (Cycles >= NextEvent) HandleEvents(ctx);
  { var ref4_0 = ctx.R13; var ret1 = ref4_0 - 8u; Write32(ret1, ctx.R4); Write32(ret1 + 4u, ctx.R14); Cycles -= CPUTiming.SequentialSaving(ret1, 2); ctx.R13 = ref4_0 - 8u; }
  // Reserves one local word; its address is later passed to sub_8013114 in R1, and it is read back
  // at both selection points.
  ctx.R13 = ctx.R13 - 4u;
  { var res0 = 0u; ctx.N = (int)res0 < 0; ctx.Z = res0 == 0; ctx.R0 = res0; }
  // Zeroes the local word so it still holds 0 if sub_8013114 never runs.
  Write32(ctx.R13, ctx.R0);
  Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
  // R14 carries the resume address with the low bit set. TryResumeAt below uses the same address
  // with the bit clear, so an unwinding call either resumes here or makes this routine return at
  // once.
  ctx.R14 = 0x08019C85u;
  Funcs.sub_801A6E8(ctx);
  if (IsUnwinding && !TryResumeAt(0x08019C84u)) return;
  Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
  // Address of the pointer to the shared structure; Word dereferences it, and 132 is added to form
  // the argument for sub_8012FD8.
  ctx.R4 = 0x0203B210u;
  ctx.R0 = Word(ctx.R4, 4160354297u);
  { var ref0_8 = ctx.R0; var res9 = ref0_8 + 132u; ctx.N = (int)res9 < 0; ctx.Z = res9 == 0; ctx.C = res9 < ref0_8; ctx.V = (int)((ref0_8 ^ res9) & (132u ^ res9)) < 0; ctx.R0 = res9; }
  Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
  ctx.R14 = 0x08019C8Fu;
  Funcs.sub_8012FD8(ctx);
  if (IsUnwinding && !TryResumeAt(0x08019C8Eu)) return;
  Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
  // Shifting left by 24 keeps only the low byte of the result in the zero test, so 0x100 counts as
  // zero and 0x101 as nonzero.
  ctx.R0 = ctx.R0 << 24; ctx.Z = ctx.R0 == 0;
  if (!ctx.Z) {
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
  } else {
    // Taken when that low byte is zero: the same address plus 132 goes in R0 and the local word's
    // address in R1 for sub_8013114.
    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
    ctx.R0 = Word(ctx.R4, 1181304425u);
    { var ref0_13 = ctx.R0; var res14 = ref0_13 + 132u; ctx.N = (int)res14 < 0; ctx.Z = res14 == 0; ctx.C = res14 < ref0_13; ctx.V = (int)((ref0_13 ^ res14) & (132u ^ res14)) < 0; ctx.R0 = res14; }
    ctx.R1 = ctx.R13;
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08019C9Fu;
    Funcs.sub_8013114(ctx);
    if (IsUnwinding && !TryResumeAt(0x08019C9Eu)) return;
    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    ctx.R1 = Word(ctx.R13, 3489779713u);
    { var res20 = ctx.R1 - 1u; ctx.Z = res20 == 0; }
    // Only a local word other than 1 is stored at offset 44 of the structure; a value of 1 leaves
    // that field unchanged.
    if (ctx.Z) {
      Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
      Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
      ctx.R0 = Word(ctx.R4, 2550175744u);
      Write32(ctx.R0 + 44u, ctx.R1);
    }
  }
  Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
  // The local word is reloaded here whether or not sub_8013114 ran, and its value selects the
  // branch below.
  ctx.R0 = Word(ctx.R13, 3490304009u);
  { var res26 = ctx.R0 - 3u; ctx.Z = res26 == 0; ctx.C = ctx.R0 >= 3u; ctx.V = (int)((ctx.R0 ^ 3u) & (ctx.R0 ^ res26)) < 0; }
  // Value 3 first calls sub_8099690 with 0. It then passes the byte at offset 30 of the structure
  // to IsShoppableItem.
  if (ctx.Z) {
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    { var res31 = 0u; ctx.N = (int)res31 < 0; ctx.Z = res31 == 0; ctx.R0 = res31; }
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08019CC9u;
    Funcs.sub_8099690(ctx);
    if (IsUnwinding && !TryResumeAt(0x08019CC8u)) return;
    Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
    ctx.R4 = 0x0203B210u;
    ctx.R0 = Word(ctx.R4, 4034392183u);
    ctx.R0 = Read8(ctx.R0 + 30u, 4228512777u);
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08019CD3u;
    Funcs.IsShoppableItem(ctx);
    if (IsUnwinding && !TryResumeAt(0x08019CD2u)) return;
    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Again only the low byte of the result decides; a zero low byte leads to state 13.
    ctx.R0 = ctx.R0 << 24;
    { var res10 = ctx.R0 - 0u; ctx.Z = res10 == 0; ctx.C = ctx.R0 >= 0u; ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ res10)) < 0; }
    if (!ctx.Z) {
      Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      Cycles += 6 + CPUTiming.ROMFetch(5, 2, 3, 3, 3);
      // Adds the word at offset 16 of the shared structure to the word at offset 608 (152 shifted
      // left by 2) of the structure pointed to from 0x0203B460.
      ctx.R1 = Word(ctx.R4, 1744857088u);
      ctx.R0 = 0x0203B460u;
      ctx.R0 = Word(ctx.R0, 9568402u);
      ctx.R2 = 152u;
      ctx.R2 = ctx.R2 << 2;
      ctx.R0 = ctx.R0 + ctx.R2;
      ctx.R1 = Word(ctx.R1 + 16u, 403249161u);
      ctx.R0 = Word(ctx.R0, 1208240132u);
      ctx.R1 = ctx.R1 + ctx.R0;
      ctx.R0 = 99999u;
      { var ref1 = ctx.R1; var ref0 = ctx.R0; var res = ref1 - ref0; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = ref1 >= ref0; ctx.V = (int)((ref1 ^ ref0) & (ref1 ^ res)) < 0; }
      // Signed less-or-equal test. A sum up to 99999 gives state 30 and anything larger gives 14.
      // For example, 99000 plus 500 is 99500 and gives 30, while 99000 plus 1200 is 100200 and
      // gives 14.
      if (ctx.Z || ctx.N != ctx.V) {
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        { var res33 = 30u; ctx.N = (int)res33 < 0; ctx.Z = res33 == 0; ctx.R0 = res33; }
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08019D13u;
        Funcs.SetKecleonBrosState(ctx);
        if (IsUnwinding && !TryResumeAt(0x08019D12u)) return;
        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      } else {
        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        { var res33 = 14u; ctx.N = (int)res33 < 0; ctx.Z = res33 == 0; ctx.R0 = res33; }
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08019D03u;
        Funcs.SetKecleonBrosState(ctx);
        if (IsUnwinding && !TryResumeAt(0x08019D02u)) return;
        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      }
    } else {
      Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
      { var res29 = 13u; ctx.N = (int)res29 < 0; ctx.Z = res29 == 0; ctx.R0 = res29; }
      Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x08019CDFu;
      Funcs.SetKecleonBrosState(ctx);
      if (IsUnwinding && !TryResumeAt(0x08019CDEu)) return;
      Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
      Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
  } else {
    // Not 3: the same value is compared with 3 again as signed, splitting it into values above 3
    // and values below 3.
    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    { var res27 = ctx.R0 - 3u; ctx.N = (int)res27 < 0; ctx.Z = res27 == 0; ctx.V = (int)((ctx.R0 ^ 3u) & (ctx.R0 ^ res27)) < 0; }
    // Above 3, only 7 acts: it calls sub_8099690 with 0 and then sets state 29. Values 4, 5, 6 and
    // anything above 7 fall through with no state change.
    if (!ctx.Z && ctx.N == ctx.V) {
      Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
      { var res30 = ctx.R0 - 7u; ctx.N = (int)res30 < 0; ctx.Z = res30 == 0; ctx.C = ctx.R0 >= 7u; ctx.V = (int)((ctx.R0 ^ 7u) & (ctx.R0 ^ res30)) < 0; }
      if (ctx.Z) {
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        { var res31 = 0u; ctx.N = (int)res31 < 0; ctx.Z = res31 == 0; ctx.R0 = res31; }
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08019D1Bu;
        Funcs.sub_8099690(ctx);
        if (IsUnwinding && !TryResumeAt(0x08019D1Au)) return;
        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        { var res33 = 29u; ctx.N = (int)res33 < 0; ctx.Z = res33 == 0; ctx.R0 = res33; }
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08019D21u;
        Funcs.SetKecleonBrosState(ctx);
        if (IsUnwinding && !TryResumeAt(0x08019D20u)) return;
        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      } else {
        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      }
    } else {
      // Below 3, only 1 acts and sets state 27; 0, 2 and values that are negative as signed fall
      // through.
      Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
      { var res28 = ctx.R0 - 1u; ctx.N = (int)res28 < 0; ctx.Z = res28 == 0; ctx.C = ctx.R0 >= 1u; ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ res28)) < 0; }
      if (ctx.Z) {
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        { var res33 = 27u; ctx.N = (int)res33 < 0; ctx.Z = res33 == 0; ctx.R0 = res33; }
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08019D29u;
        Funcs.SetKecleonBrosState(ctx);
        if (IsUnwinding && !TryResumeAt(0x08019D28u)) return;
      } else {
        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      }
    }
  }
  // Releases the local word, restores R4, and pops the saved return address into R0 as the jump
  // target.
  Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
  ctx.R13 = ctx.R13 + 4u;
  { var ref4_35 = ctx.R13; var ret36 = ref4_35; ctx.R4 = Read32(ret36, 1191200512u); ctx.R13 = ref4_35 + 4u; }
  { var ref0_37 = ctx.R13; var ret38 = ref0_37; ctx.R0 = Read32(ret38, 3036722432u); ctx.R13 = ref0_37 + 4u; }
  var dest = ctx.R0;
  Cycles += CPUTiming.JumpCycles(dest, (dest & 1u) != 0u);
  // A popped address equal to the entry return address is a normal return. Any other target inside
  // this routine's span throws JumpError. The unsigned subtraction wraps for lower addresses, so
  // only 0x08019C7A up to 0x08019D2F match; for example, 0x08019C80 minus 0x08019C7A is 6 and
  // throws. Everything else goes to IndirectJump.
  if ((dest & ~1u) != lr) {
    if ((dest & ~1u) - 0x08019C7Au < 182u) throw JumpError("HandleKecleonBrosSellItemMenu", 0x08019D2Eu, dest);
    IndirectJump(ctx, dest);
  }
}

/// <summary>
/// Calls sub_801B410 and acts only when it returns 2 or 3 as unsigned: it frees the item
/// description window and sets state 19. Results 0, 1 and anything above 3 change nothing.
/// </summary>
public static void sub_8019D30(RecompContext ctx) {
  var lr = ctx.R14 & ~1u;
  Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
  if (Cycles >= NextEvent) HandleEvents(ctx);
  { var ref14_0 = ctx.R13; Write32(ref14_0 - 4u, ctx.R14); ctx.R13 = ref14_0 - 4u; }
  Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
  ctx.R14 = 0x08019D37u;
  Funcs.sub_801B410(ctx);
  if (IsUnwinding && !TryResumeAt(0x08019D36u)) return;
  Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
  { var res7 = ctx.R0 - 1u; ctx.N = (int)res7 < 0; ctx.Z = res7 == 0; ctx.C = ctx.R0 >= 1u; ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ res7)) < 0; }
  // Unsigned lower-or-same against 1, so results 0 and 1 skip to the exit.
  if (!ctx.C || ctx.Z) {
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
  } else {
    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    { var res8 = ctx.R0 - 3u; ctx.N = (int)res8 < 0; ctx.Z = res8 == 0; ctx.C = ctx.R0 >= 3u; ctx.V = (int)((ctx.R0 ^ 3u) & (ctx.R0 ^ res8)) < 0; }
    // Unsigned higher than 3 also skips; only 2 and 3 reach the calls below.
    if (ctx.C && !ctx.Z) {
      Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
      Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
      Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x08019D43u;
      Funcs.FreeItemDescriptionWindow(ctx);
      if (IsUnwinding && !TryResumeAt(0x08019D42u)) return;
      Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
      { var res14 = 19u; ctx.N = (int)res14 < 0; ctx.Z = res14 == 0; ctx.R0 = res14; }
      Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x08019D49u;
      Funcs.SetKecleonBrosState(ctx);
      if (IsUnwinding && !TryResumeAt(0x08019D48u)) return;
    }
  }
  Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
  { var ref0_16 = ctx.R13; var ret17 = ref0_16; ctx.R0 = Read32(ret17, 3036722432u); ctx.R13 = ref0_16 + 4u; }
  var dest = ctx.R0;
  Cycles += CPUTiming.JumpCycles(dest, (dest & 1u) != 0u);
  // Targets from 0x08019D32 up to 0x08019D4B throw JumpError; other targets that differ from the
  // entry return address go through IndirectJump.
  if ((dest & ~1u) != lr) {
    if ((dest & ~1u) - 0x08019D32u < 26u) throw JumpError("sub_8019D30", 0x08019D4Au, dest);
    IndirectJump(ctx, dest);
  }
}

/// <summary>
/// Applies the same 2-or-3 test as sub_8019D30 to the result of sub_801B410, but sets state 27
/// instead of 19.
/// </summary>
public static void sub_8019D4C(RecompContext ctx) {
  var lr = ctx.R14 & ~1u;
  Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
  if (Cycles >= NextEvent) HandleEvents(ctx);
  { var ref14_0 = ctx.R13; Write32(ref14_0 - 4u, ctx.R14); ctx.R13 = ref14_0 - 4u; }
  Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
  ctx.R14 = 0x08019D53u;
  Funcs.sub_801B410(ctx);
  if (IsUnwinding && !TryResumeAt(0x08019D52u)) return;
  Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
  { var res7 = ctx.R0 - 1u; ctx.N = (int)res7 < 0; ctx.Z = res7 == 0; ctx.C = ctx.R0 >= 1u; ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ res7)) < 0; }
  if (!ctx.C || ctx.Z) {
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
  } else {
    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    { var res8 = ctx.R0 - 3u; ctx.N = (int)res8 < 0; ctx.Z = res8 == 0; ctx.C = ctx.R0 >= 3u; ctx.V = (int)((ctx.R0 ^ 3u) & (ctx.R0 ^ res8)) < 0; }
    if (ctx.C && !ctx.Z) {
      Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
      Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
      Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x08019D5Fu;
      Funcs.FreeItemDescriptionWindow(ctx);
      if (IsUnwinding && !TryResumeAt(0x08019D5Eu)) return;
      Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
      { var res14 = 27u; ctx.N = (int)res14 < 0; ctx.Z = res14 == 0; ctx.R0 = res14; }
      Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x08019D65u;
      Funcs.SetKecleonBrosState(ctx);
      if (IsUnwinding && !TryResumeAt(0x08019D64u)) return;
    }
  }
  Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
  { var ref0_16 = ctx.R13; var ret17 = ref0_16; ctx.R0 = Read32(ret17, 3036722432u); ctx.R13 = ref0_16 + 4u; }
  var dest = ctx.R0;
  Cycles += CPUTiming.JumpCycles(dest, (dest & 1u) != 0u);
  if ((dest & ~1u) != lr) {
    // Targets from 0x08019D4E up to 0x08019D67 throw JumpError; others that differ from the entry
    // return address go through IndirectJump.
    if ((dest & ~1u) - 0x08019D4Eu < 26u) throw JumpError("sub_8019D4C", 0x08019D66u, dest);
    IndirectJump(ctx, dest);
  }
}

/// <summary>
/// Passes the address of a fresh stack word to sub_80144A4. When it returns 0, the word at offset
/// 12 of the structure pointed to from 0x0203B210 becomes the new state. The stack word is never
/// read back here.
/// </summary>
public static void ProceedToKecleonBros1FallbackState(RecompContext ctx) {
  var lr = ctx.R14 & ~1u;
  Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
  if (Cycles >= NextEvent) HandleEvents(ctx);
  { var ref14_0 = ctx.R13; var ret1 = ref14_0 - 4u; Write32(ret1, ctx.R14); ctx.R13 = ref14_0 - 4u; }
  ctx.R13 = ctx.R13 - 4u;
  { var ref13_3 = ctx.R13; ctx.R0 = ref13_3; }
  Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
  ctx.R14 = 0x08019D73u;
  Funcs.sub_80144A4(ctx);
  if (IsUnwinding && !TryResumeAt(0x08019D72u)) return;
  Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
  { var res5 = ctx.R0 - 0u; ctx.N = (int)res5 < 0; ctx.Z = res5 == 0; ctx.C = ctx.R0 >= 0u; ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ res5)) < 0; }
  // Any nonzero result leaves the state unchanged.
  if (!ctx.Z) {
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
  } else {
    Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
    ctx.R0 = 0x0203B210u;
    // Second load reads the field at offset 12 of the structure, which goes straight into R0 as
    // the state number.
    ctx.R0 = Word(ctx.R0, 4160681982u);
    ctx.R0 = Word(ctx.R0 + 12u, 4291624908u);
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08019D81u;
    Funcs.SetKecleonBrosState(ctx);
    if (IsUnwinding && !TryResumeAt(0x08019D80u)) return;
  }
  Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
  // Drops the local stack word before popping the return address.
  ctx.R13 = ctx.R13 + 4u;
  { var ref0_14 = ctx.R13; var ret15 = ref0_14; ctx.R0 = Read32(ret15, 0u); ctx.R13 = ref0_14 + 4u; }
  var dest = ctx.R0;
  Cycles += CPUTiming.JumpCycles(dest, (dest & 1u) != 0u);
  if ((dest & ~1u) != lr) {
    // Targets from 0x08019D6A up to 0x08019D8B throw JumpError; others that differ from the entry
    // return address go through IndirectJump.
    if ((dest & ~1u) - 0x08019D6Au < 34u) throw JumpError("ProceedToKecleonBros1FallbackState", 0x08019D84u, dest);
    IndirectJump(ctx, dest);
  }
}

/// <summary>
/// Chooses a counter from the byte at offset 4 of the structure pointed to from 0x0203B210. A
/// nonzero byte calls CountKecleonShopItems, and zero calls CountKecleonWareItems.
/// </summary>
public static void CountKecleonItems(RecompContext ctx) {
  var lr = ctx.R14 & ~1u;
  Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
  if (Cycles >= NextEvent) HandleEvents(ctx);
  { var ref14_0 = ctx.R13; var ret1 = ref14_0 - 4u; Write32(ret1, ctx.R14); ctx.R13 = ref14_0 - 4u; }
  ctx.R0 = 0x0203B210u;
  ctx.R0 = Word(ctx.R0, 671098880u);
  ctx.R0 = Read8(ctx.R0 + 4u, 3506819333u);
  { var res7 = ctx.R0 - 0u; ctx.N = (int)res7 < 0; ctx.Z = res7 == 0; ctx.C = ctx.R0 >= 0u; ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ res7)) < 0; }
  if (!ctx.Z) {
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08019DA9u;
    Funcs.CountKecleonShopItems(ctx);
    if (IsUnwinding && !TryResumeAt(0x08019DA8u)) return;
  } else {
    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08019D9Du;
    Funcs.CountKecleonWareItems(ctx);
    if (IsUnwinding && !TryResumeAt(0x08019D9Cu)) return;
    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
  }
  Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
  { var ref1_13 = ctx.R13; var ret14 = ref1_13; ctx.R1 = Read32(ret14, 3039868208u); ctx.R13 = ref1_13 + 4u; }
  // The return address is popped into R1, not R0, so whatever the chosen counter left in R0
  // reaches the caller unchanged.
  var dest = ctx.R1;
  Cycles += CPUTiming.JumpCycles(dest, (dest & 1u) != 0u);
  if ((dest & ~1u) != lr) {
    // Targets from 0x08019D8E up to 0x08019DAB throw JumpError; others that differ from the entry
    // return address go through IndirectJump.
    if ((dest & ~1u) - 0x08019D8Eu < 30u) throw JumpError("CountKecleonItems", 0x08019DAAu, dest);
    IndirectJump(ctx, dest);
  }
}
}

}
