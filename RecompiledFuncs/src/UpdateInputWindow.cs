/*
 * Runs one guest routine on a RecompContext: it calls two setup routines with r0 = 0, then walks a
 * list of 12-byte records in the ROM table at 0x080DB0F8 and renders each record into a window,
 * then makes four framing calls and a closing call. The block of records is chosen by the byte at
 * offset 25 of the structure whose pointer is stored at 0x0203B1FC. Each record provides bytes at
 * +4 and +5, which become the first two drawing arguments, a kind byte at +6 and a 32-bit code at
 * +8; a code of 265 ends the list. For each record a value in r5 is chosen from the kind byte and
 * the code, and the code then decides whether one glyph is drawn, a formatted string is printed or
 * a fixed string is printed. Every step charges Scheduler.Cycles and runs pending events once
 * NextEvent is reached, and after each call the routine returns at once if unwinding cannot resume
 * at the matching address.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;
using static AGBModern.Memory;

namespace RecompiledFuncs
{
    public static partial class Funcs
  {
    public static partial class Original {
      /// <summary>
      /// Takes no arguments beyond the shared register state and keeps r4-r10 intact for the
      /// caller. It leaves through the return address that it saved on the guest stack.
      /// </summary>
      public static void UpdateInputWindow(RecompContext ctx) {
uint RECOMP_TEMP0;
uint RECOMP_TEMP1;
uint RECOMP_TEMP2;
// The link register with its Thumb bit cleared is kept so that the final return can tell a normal
// return to the caller apart from a jump somewhere else.
uint RECOMP_BASE = ctx.R14 & 0xFFFFFFFE;
Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
// Events are serviced here, before any guest memory is touched, so that scheduled work runs in
// order with this routine's own accesses.
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
// push {r4-r7, lr}
RECOMP_TEMP0 = ctx.R13 - 20u;
Write32(RECOMP_TEMP0, ctx.R4);
Write32(RECOMP_TEMP0 + 4u, ctx.R5);
Write32(RECOMP_TEMP0 + 8u, ctx.R6);
Write32(RECOMP_TEMP0 + 12u, ctx.R7);
Write32(RECOMP_TEMP0 + 16u, ctx.R14);
// A multi-register store is cheaper than separate stores, so the saving for the five sequential
// words is taken back off the charge already made.
Scheduler.Cycles -= CPUTiming.SequentialSaving(RECOMP_TEMP0, 5);
ctx.R13 = RECOMP_TEMP0;
// Thumb push cannot name r8-r10 directly, so they are copied into r5-r7 and pushed as a second
// group; the epilogue restores them the same way in reverse.
ctx.R7 = ctx.R10;
ctx.R6 = ctx.R9;
ctx.R5 = ctx.R8;
// push {r5-r7}
RECOMP_TEMP0 = ctx.R13 - 12u;
Write32(RECOMP_TEMP0, ctx.R5);
Write32(RECOMP_TEMP0 + 4u, ctx.R6);
Write32(RECOMP_TEMP0 + 8u, ctx.R7);
Scheduler.Cycles -= CPUTiming.SequentialSaving(RECOMP_TEMP0, 3);
ctx.R13 = RECOMP_TEMP0;
// 36 bytes of locals: sp+0 holds the fifth argument for drawing calls, and sp+4 and sp+20 are two
// separate text buffers for sprintfStatic.
ctx.R13 = ctx.R13 - 36u;
RECOMP_TEMP0 = 0u;
ctx.N = (int)RECOMP_TEMP0 < 0;
ctx.Z = RECOMP_TEMP0 == 0u;
ctx.R0 = RECOMP_TEMP0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08015A1B;
Funcs.CallPrepareTextbox_8008C54(ctx);
// The resume address is the return address without its Thumb bit, e.g. 0x08015A1B becomes
// 0x08015A1A; every later call site uses the same pattern.
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08015A1A)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
RECOMP_TEMP0 = 0u;
ctx.N = (int)RECOMP_TEMP0 < 0;
ctx.Z = RECOMP_TEMP0 == 0u;
ctx.R0 = RECOMP_TEMP0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08015A21;
Funcs.sub_80073B8(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08015A20)) return;
Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 3, 2, 4, 2);
ctx.R3 = 0x080DB0F8;
ctx.R2 = 0x0203B1FC;
// The record block offset is index*1020, built as ((i<<8)-i)<<2; for example i = 2 gives (512-2)*4
// = 2040.
ctx.R0 = Word(ctx.R2, 0x02080208);
ctx.R1 = Read8(ctx.R0 + 25u, 0x1A401A40);
ctx.R0 = ctx.R1 << 8;
ctx.R0 = ctx.R0 - ctx.R1;
ctx.R0 = ctx.R0 << 2;
ctx.R1 = ctx.R3;
// The code field sits 8 bytes into each record, so the first code is read at table base + block
// offset + 8.
ctx.R1 = ctx.R1 + 8u;
ctx.R0 = ctx.R0 + ctx.R1;
ctx.R4 = Word(ctx.R0, 0x42844284);
ctx.R0 = 265u;
RECOMP_TEMP0 = ctx.R4;
RECOMP_TEMP1 = ctx.R0;
RECOMP_TEMP2 = RECOMP_TEMP0 - RECOMP_TEMP1;
ctx.Z = RECOMP_TEMP2 == 0u; ctx.C = RECOMP_TEMP0 >= RECOMP_TEMP1; ctx.V = (int)((RECOMP_TEMP0 ^ RECOMP_TEMP1) & (RECOMP_TEMP0 ^ RECOMP_TEMP2)) < 0;
// An empty list, where the first code is already 265, skips the loop and goes straight to the
// framing calls.
if (!ctx.Z)
{
  Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
  Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
  Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
  goto Finish;
}
Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
// r2 and r3 may be overwritten by the calls below, so r8 keeps the structure pointer and r7 keeps
// the table base for use after a call. r6 is the byte offset of the current record, and r9 stays 0
// for the whole loop.
ctx.R8 = ctx.R2;
ctx.R7 = ctx.R3;
ctx.R0 = ctx.R13 + 20u;
ctx.R10 = ctx.R0;
ctx.R6 = 0u;
ctx.R9 = ctx.R6;
while (true)
{
  // At the top of each pass, r2 and r3 again hold the pointer and table base, because both the
  // entry code and NextEntry reload them.
  Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
  if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
  ctx.R0 = Word(ctx.R2, 0x02080208);
  ctx.R1 = Read8(ctx.R0 + 25u, 0x1A401A40);
  ctx.R0 = ctx.R1 << 8;
  ctx.R0 = ctx.R0 - ctx.R1;
  ctx.R0 = ctx.R0 << 2;
  ctx.R0 = ctx.R6 + ctx.R0;
  ctx.R0 = ctx.R0 + ctx.R3;
  // Kind byte at +6. Kind 2 falls through to r5 = 2, kind 1 gives 5, kind 3 gives 7, and any other
  // kind goes to CheckSetting.
  ctx.R0 = Read8(ctx.R0 + 6u, 0xD0025D25);
  RECOMP_TEMP0 = ctx.R0 - 2u;
  ctx.Z = RECOMP_TEMP0 == 0u;
  if (ctx.Z)
  {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
  }
  else
  {
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    RECOMP_TEMP0 = ctx.R0;
    RECOMP_TEMP1 = 2u;
    RECOMP_TEMP2 = RECOMP_TEMP0 - RECOMP_TEMP1;
    ctx.N = (int)RECOMP_TEMP2 < 0; ctx.Z = RECOMP_TEMP2 == 0u; ctx.V = (int)((RECOMP_TEMP0 ^ RECOMP_TEMP1) & (RECOMP_TEMP0 ^ RECOMP_TEMP2)) < 0;
    // A signed greater-than test. Because the kind is an unsigned byte that is not 2 here, the
    // else side is reached only for 0 or 1.
    if (!ctx.Z && ctx.N == ctx.V)
    {
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
      Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
      RECOMP_TEMP0 = ctx.R0 - 1u;
      ctx.Z = RECOMP_TEMP0 == 0u;
      if (ctx.Z)
      {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto SetR5To5;
      }
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      goto CheckSetting;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    RECOMP_TEMP0 = ctx.R0 - 3u;
    ctx.Z = RECOMP_TEMP0 == 0u;
    if (ctx.Z)
    {
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      goto SetR5To7;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto CheckSetting;
    SetR5To5:;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    ctx.R5 = 5u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto CheckSpecial;
    SetR5To7:;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    ctx.R5 = 7u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto CheckSpecial;
    // The default value is 7. It changes to 2 only when the byte at +4 of the pointed-to structure
    // is nonzero and the code passes one of the two range tests below.
    CheckSetting:;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
    ctx.R5 = 7u;
    ctx.R1 = ctx.R8;
    ctx.R0 = Word(ctx.R1, 0x28002800);
    ctx.R0 = Read8(ctx.R0 + 4u, 0xD00ED00E);
    RECOMP_TEMP0 = ctx.R0;
    ctx.Z = RECOMP_TEMP0 == 0u;
    if (ctx.Z)
    {
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      goto CheckSpecial;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    RECOMP_TEMP0 = ctx.R4;
    RECOMP_TEMP1 = 255u;
    RECOMP_TEMP2 = RECOMP_TEMP0 - RECOMP_TEMP1;
    ctx.N = (int)RECOMP_TEMP2 < 0; ctx.Z = RECOMP_TEMP2 == 0u; ctx.V = (int)((RECOMP_TEMP0 ^ RECOMP_TEMP1) & (RECOMP_TEMP0 ^ RECOMP_TEMP2)) < 0;
    // The signed test picks the path for codes above 255. For example, a code of 300 gives a
    // difference of 45, with N and V both clear and Z clear, so the path is taken.
    if (!ctx.Z && ctx.N == ctx.V)
    {
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
      Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
      // For codes of 255 or less, including values that are negative as signed, only the low byte
      // is passed to sub_803D0F0. A result byte of exactly 255 selects r5 = 2.
      ctx.R0 = ctx.R4 << 24;
      RECOMP_TEMP0 = ctx.R0 >> 24;
      ctx.N = (int)RECOMP_TEMP0 < 0;
      ctx.Z = RECOMP_TEMP0 == 0u;
      ctx.C = (ctx.R0 & 0x00800000u) != 0u;
      ctx.R0 = RECOMP_TEMP0;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x08015A9B;
      Funcs.sub_803D0F0(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08015A9A)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
      ctx.R0 = ctx.R0 << 24;
      ctx.R0 = ctx.R0 >> 24;
      RECOMP_TEMP0 = ctx.R0 - 255u;
      ctx.Z = RECOMP_TEMP0 == 0u;
      if (!ctx.Z)
      {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto CheckSpecial;
      }
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      goto SetR5To2;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
    ctx.R0 = 257u;
    RECOMP_TEMP0 = ctx.R4;
    RECOMP_TEMP1 = ctx.R0;
    RECOMP_TEMP2 = RECOMP_TEMP0 - RECOMP_TEMP1;
    ctx.N = (int)RECOMP_TEMP2 < 0; ctx.Z = RECOMP_TEMP2 == 0u; ctx.V = (int)((RECOMP_TEMP0 ^ RECOMP_TEMP1) & (RECOMP_TEMP0 ^ RECOMP_TEMP2)) < 0;
    // Codes of 256 and 257 fall through to r5 = 2. Larger codes keep 7.
    if (!ctx.Z && ctx.N == ctx.V)
    {
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      goto CheckSpecial;
    }
  }
  SetR5To2:;
  Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
  ctx.R5 = 2u;
  CheckSpecial:;
  Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
  // 132 << 1 builds 264. A code of 264 goes to the test for 32, while 263 is handled on its own.
  ctx.R0 = 132u;
  ctx.R0 = ctx.R0 << 1;
  RECOMP_TEMP0 = ctx.R4 - ctx.R0;
  ctx.Z = RECOMP_TEMP0 == 0u;
  if (ctx.Z)
  {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
  }
  else
  {
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 - 1u;
    RECOMP_TEMP0 = ctx.R4 - ctx.R0;
    ctx.Z = RECOMP_TEMP0 == 0u;
    if (!ctx.Z)
    {
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
      ctx.R2 = ctx.R8;
      ctx.R0 = Word(ctx.R2, 0x2A002A00);
      // For code 263, the byte at offset 24 of the structure chooses between two fixed ROM
      // strings. Both are printed at x+3 with a zero fifth argument, because the byte is zero on
      // one path and r9 is zero on the other.
      ctx.R2 = Read8(ctx.R0 + 24u, 0xD10FD10F);
      RECOMP_TEMP0 = ctx.R2;
      ctx.Z = RECOMP_TEMP0 == 0u;
      if (!ctx.Z)
      {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      }
      else
      {
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 2, 3);
        ctx.R0 = Read8(ctx.R0 + 25u, 0x1A091A09);
        ctx.R1 = ctx.R0 << 8;
        ctx.R1 = ctx.R1 - ctx.R0;
        ctx.R1 = ctx.R1 << 2;
        ctx.R1 = ctx.R6 + ctx.R1;
        ctx.R1 = ctx.R1 + ctx.R7;
        ctx.R0 = Read8(ctx.R1 + 4u, 0x79497949);
        RECOMP_TEMP0 = ctx.R0;
        RECOMP_TEMP1 = 3u;
        RECOMP_TEMP2 = RECOMP_TEMP0 + RECOMP_TEMP1;
        ctx.C = RECOMP_TEMP2 < RECOMP_TEMP0; ctx.V = (int)((RECOMP_TEMP0 ^ RECOMP_TEMP2) & (RECOMP_TEMP1 ^ RECOMP_TEMP2)) < 0;
        ctx.R0 = RECOMP_TEMP2;
        ctx.R1 = Read8(ctx.R1 + 5u, 0x4A014A01);
        // r2 is known to be zero on this path, so storing it writes the same zero stack argument
        // that the other branch takes from r9.
        Write32(ctx.R13, ctx.R2);
        ctx.R2 = 0x080DB598;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto PrintString;
      }
      Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 4, 1, 3);
      ctx.R0 = Read8(ctx.R0 + 25u, 0x1A091A09);
      ctx.R1 = ctx.R0 << 8;
      ctx.R1 = ctx.R1 - ctx.R0;
      ctx.R1 = ctx.R1 << 2;
      ctx.R1 = ctx.R6 + ctx.R1;
      ctx.R1 = ctx.R1 + ctx.R7;
      ctx.R0 = Read8(ctx.R1 + 4u, 0x79497949);
      RECOMP_TEMP0 = ctx.R0;
      RECOMP_TEMP1 = 3u;
      RECOMP_TEMP2 = RECOMP_TEMP0 + RECOMP_TEMP1;
      ctx.C = RECOMP_TEMP2 < RECOMP_TEMP0; ctx.V = (int)((RECOMP_TEMP0 ^ RECOMP_TEMP2) & (RECOMP_TEMP1 ^ RECOMP_TEMP2)) < 0;
      ctx.R0 = RECOMP_TEMP2;
      ctx.R1 = Read8(ctx.R1 + 5u, 0x93009300);
      ctx.R3 = ctx.R9;
      Write32(ctx.R13, ctx.R3);
      ctx.R2 = 0x080DB5A4;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      goto PrintString;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    RECOMP_TEMP0 = ctx.R4 - 32u;
    ctx.Z = RECOMP_TEMP0 == 0u;
    // Code 32 formats r5 into the buffer at sp+4 with the format at 0x080DB5B0, then prints that
    // buffer at an x offset of +1.
    if (!ctx.Z)
    {
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
      ctx.R0 = ctx.R13 + 4u;
      ctx.R1 = 0x080DB5B0;
      RECOMP_TEMP0 = ctx.R5;
      RECOMP_TEMP1 = 0u;
      RECOMP_TEMP2 = RECOMP_TEMP0 + RECOMP_TEMP1;
      // Adding 0 only moves r5 into r2, the third sprintfStatic argument. The flags it sets are
      // not read afterwards.
      ctx.N = (int)RECOMP_TEMP2 < 0; ctx.Z = RECOMP_TEMP2 == 0u;
      ctx.C = RECOMP_TEMP2 < RECOMP_TEMP0; ctx.V = (int)((RECOMP_TEMP0 ^ RECOMP_TEMP2) & (RECOMP_TEMP1 ^ RECOMP_TEMP2)) < 0;
      ctx.R2 = RECOMP_TEMP2;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x08015B13;
      Funcs.sprintfStatic(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08015B12)) return;
      // The structure pointer and table base are reloaded from r8 and r7, because the call may
      // have overwritten r0-r3.
      Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 1, 4, 1, 3);
      ctx.R1 = ctx.R8;
      ctx.R0 = Word(ctx.R1, 0x02010201);
      ctx.R0 = Read8(ctx.R0 + 25u, 0x1A091A09);
      ctx.R1 = ctx.R0 << 8;
      ctx.R1 = ctx.R1 - ctx.R0;
      ctx.R1 = ctx.R1 << 2;
      ctx.R1 = ctx.R6 + ctx.R1;
      ctx.R1 = ctx.R1 + ctx.R7;
      ctx.R0 = Read8(ctx.R1 + 4u, 0x79497949);
      RECOMP_TEMP0 = ctx.R0;
      RECOMP_TEMP1 = 1u;
      RECOMP_TEMP2 = RECOMP_TEMP0 + RECOMP_TEMP1;
      ctx.C = RECOMP_TEMP2 < RECOMP_TEMP0; ctx.V = (int)((RECOMP_TEMP0 ^ RECOMP_TEMP2) & (RECOMP_TEMP1 ^ RECOMP_TEMP2)) < 0;
      ctx.R0 = RECOMP_TEMP2;
      ctx.R1 = Read8(ctx.R1 + 5u, 0x92009200);
      ctx.R2 = ctx.R9;
      Write32(ctx.R13, ctx.R2);
      ctx.R2 = ctx.R13 + 4u;
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      goto PrintString;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    RECOMP_TEMP0 = ctx.R4;
    RECOMP_TEMP1 = 255u;
    RECOMP_TEMP2 = RECOMP_TEMP0 - RECOMP_TEMP1;
    ctx.N = (int)RECOMP_TEMP2 < 0; ctx.Z = RECOMP_TEMP2 == 0u; ctx.V = (int)((RECOMP_TEMP0 ^ RECOMP_TEMP1) & (RECOMP_TEMP0 ^ RECOMP_TEMP2)) < 0;
    // A signed less-or-equal test: codes of 255 or less, and negative words, draw a single glyph.
    // Codes above 255 other than 263 and 32 are formatted as strings.
    if (ctx.Z || ctx.N != ctx.V)
    {
      Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      goto DrawChar;
    }
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 0, 3);
    ctx.R1 = 0x080DB4F4;
    ctx.R0 = 255u;
    // Only the low byte of the code indexes the 4-byte entries of the table at 0x080DB4F4. For
    // example, code 264 uses index 8, at offset 32. The masked r4 is safe to use here because
    // NextEntry reloads the code.
    ctx.R4 = ctx.R4 & ctx.R0;
    ctx.R0 = ctx.R4 << 2;
    ctx.R0 = ctx.R0 + ctx.R1;
    ctx.R3 = Word(ctx.R0, 0x490C490C);
    ctx.R0 = ctx.R10;
    ctx.R1 = 0x080DB5B8;
    RECOMP_TEMP0 = ctx.R5;
    RECOMP_TEMP1 = 0u;
    RECOMP_TEMP2 = RECOMP_TEMP0 + RECOMP_TEMP1;
    ctx.N = (int)RECOMP_TEMP2 < 0; ctx.Z = RECOMP_TEMP2 == 0u;
    ctx.C = RECOMP_TEMP2 < RECOMP_TEMP0; ctx.V = (int)((RECOMP_TEMP0 ^ RECOMP_TEMP2) & (RECOMP_TEMP1 ^ RECOMP_TEMP2)) < 0;
    ctx.R2 = RECOMP_TEMP2;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08015B4F;
    // Formats into the second buffer at sp+20 with r2 = r5 and r3 = the looked-up table word.
    Funcs.sprintfStatic(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08015B4E)) return;
    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 4, 1, 3);
    ctx.R3 = ctx.R8;
    ctx.R0 = Word(ctx.R3, 0x02010201);
    ctx.R0 = Read8(ctx.R0 + 25u, 0x1A091A09);
    ctx.R1 = ctx.R0 << 8;
    ctx.R1 = ctx.R1 - ctx.R0;
    ctx.R1 = ctx.R1 << 2;
    ctx.R1 = ctx.R6 + ctx.R1;
    ctx.R1 = ctx.R1 + ctx.R7;
    ctx.R0 = Read8(ctx.R1 + 4u, 0x79497949);
    RECOMP_TEMP0 = ctx.R0;
    RECOMP_TEMP1 = 3u;
    RECOMP_TEMP2 = RECOMP_TEMP0 + RECOMP_TEMP1;
    ctx.C = RECOMP_TEMP2 < RECOMP_TEMP0; ctx.V = (int)((RECOMP_TEMP0 ^ RECOMP_TEMP2) & (RECOMP_TEMP1 ^ RECOMP_TEMP2)) < 0;
    ctx.R0 = RECOMP_TEMP2;
    ctx.R1 = Read8(ctx.R1 + 5u, 0x92009200);
    ctx.R2 = ctx.R9;
    Write32(ctx.R13, ctx.R2);
    ctx.R2 = ctx.R10;
    // All three string paths join here with r0/r1 as coordinates, r2 as the string and the stack
    // word set. r3 is forced to 0 for PrintStringOnWindow.
    PrintString:;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    RECOMP_TEMP0 = 0u;
    ctx.N = (int)RECOMP_TEMP0 < 0;
    ctx.Z = RECOMP_TEMP0 == 0u;
    ctx.R3 = RECOMP_TEMP0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08015B71;
    Funcs.PrintStringOnWindow(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08015B70)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto NextEntry;
    DrawChar:;
    // The glyph path passes the two record bytes, the low byte of the code, r5 in r3 and the zero
    // r9 as the stack argument.
    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(9, 1, 3, 2, 2);
    ctx.R3 = ctx.R8;
    ctx.R0 = Word(ctx.R3, 0x02010201);
    ctx.R0 = Read8(ctx.R0 + 25u, 0x1A091A09);
    ctx.R1 = ctx.R0 << 8;
    ctx.R1 = ctx.R1 - ctx.R0;
    ctx.R1 = ctx.R1 << 2;
    ctx.R1 = ctx.R6 + ctx.R1;
    ctx.R1 = ctx.R1 + ctx.R7;
    ctx.R0 = Read8(ctx.R1 + 4u, 0x06220622);
    ctx.R1 = Read8(ctx.R1 + 5u, 0x0E120E12);
    ctx.R2 = ctx.R4 << 24;
    ctx.R2 = ctx.R2 >> 24;
    ctx.R3 = ctx.R9;
    Write32(ctx.R13, ctx.R3);
    RECOMP_TEMP0 = ctx.R5;
    RECOMP_TEMP1 = 0u;
    RECOMP_TEMP2 = RECOMP_TEMP0 + RECOMP_TEMP1;
    ctx.N = (int)RECOMP_TEMP2 < 0; ctx.Z = RECOMP_TEMP2 == 0u;
    ctx.C = RECOMP_TEMP2 < RECOMP_TEMP0; ctx.V = (int)((RECOMP_TEMP0 ^ RECOMP_TEMP2) & (RECOMP_TEMP1 ^ RECOMP_TEMP2)) < 0;
    ctx.R3 = RECOMP_TEMP2;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08015B9F;
    Funcs.DrawCharOnWindowWidth12(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08015B9E)) return;
  }
  NextEntry:;
  Scheduler.Cycles += 6 + CPUTiming.ROMFetch(11, 3, 2, 4, 2);
  // Records are 12 bytes apart. The block base is recomputed from the index byte each pass, so a
  // change to that byte during a call takes effect on the next record.
  ctx.R6 = ctx.R6 + 12u;
  ctx.R3 = 0x080DB0F8;
  ctx.R2 = 0x0203B1FC;
  ctx.R0 = Word(ctx.R2, 0x02080208);
  ctx.R1 = Read8(ctx.R0 + 25u, 0x1A401A40);
  ctx.R0 = ctx.R1 << 8;
  ctx.R0 = ctx.R0 - ctx.R1;
  ctx.R0 = ctx.R0 << 2;
  ctx.R0 = ctx.R6 + ctx.R0;
  ctx.R1 = ctx.R3;
  ctx.R1 = ctx.R1 + 8u;
  ctx.R0 = ctx.R0 + ctx.R1;
  ctx.R4 = Word(ctx.R0, 0x42844284);
  ctx.R0 = 265u;
  RECOMP_TEMP0 = ctx.R4;
  RECOMP_TEMP1 = ctx.R0;
  RECOMP_TEMP2 = RECOMP_TEMP0 - RECOMP_TEMP1;
  ctx.Z = RECOMP_TEMP2 == 0u; ctx.C = RECOMP_TEMP0 >= RECOMP_TEMP1; ctx.V = (int)((RECOMP_TEMP0 ^ RECOMP_TEMP1) & (RECOMP_TEMP0 ^ RECOMP_TEMP2)) < 0;
  // The list ends when a code is exactly 265. If no such code is found, the walk has no other
  // limit.
  if (ctx.Z)
  {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    break;
  }
  Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
  Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
Finish:;
Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
// r4 = 14 becomes the stack argument for the next four calls. It is written before each call
// without being reloaded, which relies on the callees preserving r4.
ctx.R4 = 14u;
Write32(ctx.R13, ctx.R4);
ctx.R0 = 0u;
ctx.R1 = 0u;
ctx.R2 = 0u;
RECOMP_TEMP0 = 224u;
ctx.N = (int)RECOMP_TEMP0 < 0;
ctx.Z = RECOMP_TEMP0 == 0u;
ctx.R3 = RECOMP_TEMP0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08015BD1;
// These calls differ only in r1 and r2 (0/0 then 0/71) with r3 = 224.
Funcs.AddUnderScoreHighlight(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08015BD0)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
Write32(ctx.R13, ctx.R4);
ctx.R0 = 0u;
ctx.R1 = 0u;
ctx.R2 = 71u;
RECOMP_TEMP0 = 224u;
ctx.N = (int)RECOMP_TEMP0 < 0;
ctx.Z = RECOMP_TEMP0 == 0u;
ctx.R3 = RECOMP_TEMP0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08015BDF;
Funcs.AddUnderScoreHighlight(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08015BDE)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
Write32(ctx.R13, ctx.R4);
ctx.R0 = 0u;
ctx.R1 = 0u;
ctx.R2 = 0u;
RECOMP_TEMP0 = 72u;
ctx.N = (int)RECOMP_TEMP0 < 0;
ctx.Z = RECOMP_TEMP0 == 0u;
ctx.R3 = RECOMP_TEMP0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08015BED;
// Two calls to sub_8007A78 with r3 = 72, the second with r1 = 223.
Funcs.sub_8007A78(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08015BEC)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
Write32(ctx.R13, ctx.R4);
ctx.R0 = 0u;
ctx.R1 = 223u;
ctx.R2 = 0u;
RECOMP_TEMP0 = 72u;
ctx.N = (int)RECOMP_TEMP0 < 0;
ctx.Z = RECOMP_TEMP0 == 0u;
ctx.R3 = RECOMP_TEMP0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08015BFB;
Funcs.sub_8007A78(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08015BFA)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
RECOMP_TEMP0 = 0u;
ctx.N = (int)RECOMP_TEMP0 < 0;
ctx.Z = RECOMP_TEMP0 == 0u;
ctx.R0 = RECOMP_TEMP0;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08015C01;
// Closing call with r0 = 0, the counterpart of the sub_80073B8 call made at the start.
Funcs.sub_80073E0(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08015C00)) return;
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
// Releases the 36-byte local frame before the saved registers are popped.
ctx.R13 = ctx.R13 + 36u;
// pop {r3-r5}
RECOMP_TEMP0 = ctx.R13;
// The values saved from r8-r10 come back through r3-r5 and are then moved into the high registers.
// Their stack order matches the second push.
ctx.R3 = Read32(RECOMP_TEMP0, 0x46A146A1);
ctx.R4 = Read32(RECOMP_TEMP0 + 4u, 0x46A146A1);
ctx.R5 = Read32(RECOMP_TEMP0 + 8u, 0x46A146A1);
Scheduler.Cycles -= CPUTiming.SequentialSaving(RECOMP_TEMP0, 3);
ctx.R13 = RECOMP_TEMP0 + 12u;
ctx.R8 = ctx.R3;
ctx.R9 = ctx.R4;
ctx.R10 = ctx.R5;
// pop {r4-r7}
RECOMP_TEMP0 = ctx.R13;
ctx.R4 = Read32(RECOMP_TEMP0, 0x47004700);
ctx.R5 = Read32(RECOMP_TEMP0 + 4u, 0x47004700);
ctx.R6 = Read32(RECOMP_TEMP0 + 8u, 0x47004700);
ctx.R7 = Read32(RECOMP_TEMP0 + 12u, 0x47004700);
Scheduler.Cycles -= CPUTiming.SequentialSaving(RECOMP_TEMP0, 4);
ctx.R13 = RECOMP_TEMP0 + 16u;
// pop {r0}
RECOMP_TEMP0 = ctx.R13;
// The saved link register is popped into r0 and used as the branch target, as a Thumb pop-to-pc
// would.
ctx.R0 = Read32(RECOMP_TEMP0, 0xB0F8B0F8);
ctx.R13 = RECOMP_TEMP0 + 4u;
RECOMP_TEMP1 = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(RECOMP_TEMP1, (RECOMP_TEMP1 & 1u) != 0u);
// A target equal to the entry link register returns straight to the caller. A target inside this
// routine's own 530-byte range cannot be re-entered, so it raises a jump error, and any other
// target is sent to the indirect jump handler.
if ((RECOMP_TEMP1 & 0xFFFFFFFE) != RECOMP_BASE)
{
  if ((RECOMP_TEMP1 & 0xFFFFFFFE) - 0x08015A0A < 530u) throw Recomp.JumpError("UpdateInputWindow", 0x08015C0E, RECOMP_TEMP1);
  Recomp.IndirectJump(ctx, RECOMP_TEMP1);
}
    }
    }
  }
}
