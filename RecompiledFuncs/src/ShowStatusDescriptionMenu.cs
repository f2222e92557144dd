/*
 * Each method performs a fixed sequence of Thumb-style steps on the shared register context ctx,
 * the emulated memory (Read/Write/Word) and the global Cycles counter, which is charged per block
 * and checked against NextEvent so pending events run before a routine's body. Every routine saves
 * its callee-saved registers and the link register on the emulated stack, then calls other
 * routines after first putting a resume address with bit 0 set in R14. After each call, if the
 * context is unwinding and TryResumeAt rejects that address, the method returns at once. At the
 * end, the popped return word decides between a plain C# return, a JumpError for a target inside
 * the routine's own address range, and an IndirectJump anywhere else.
 */
namespace RecompiledFuncs;

using LibRecomp;
using u8 = System.Byte;
using u16 = System.UInt16;
using u32 = System.UInt32;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

public static partial class Funcs
{
  public static partial class Original
  {
    /// <summary>
    /// Saves R0 and R1 in R5 and R6, then runs a fixed call sequence: sub_80140B4 and
    /// DungeonShowWindows on the block at 0x202F278, two PrintFormattedStringOnWindow calls, some
    /// field resets at 0x202EE10, and finally ResetTouchScreenMenuInput with the saved R1.
    /// </summary>
    public static void ShowStatusDescriptionMenu(RecompContext ctx)
    {
      // The caller's return address with the Thumb bit cleared; the epilogue compares the popped
      // return word against it to choose a plain return.
      u32 return_address = ctx.R14 & ~(u32)1;
      Cycles += 1 + ROMFetch(5, 2, 2, 0, 1);
      // Pending scheduler events are handled before the body runs, once the cycle count reaches
      // the next event.
      if (Cycles >= NextEvent)
      {
        Recomp.HandleEvents(ctx);
      }
      u32 sp = ctx.R13;
      // Pushes R4–R6 and the link register, lowest register at the lowest address; the epilogue
      // pops them back in the same layout.
      sp -= 16;
      Write32(sp, ctx.R4);
      Write32(sp + 4, ctx.R5);
      Write32(sp + 8, ctx.R6);
      Write32(sp + 12, ctx.R14);
      Cycles -= SequentialSaving(sp, 4);
      ctx.R13 = sp;
      // Reserves one stack word, which both PrintFormattedStringOnWindow calls read as their
      // argument at [sp]; it is released before the registers are popped.
      ctx.R13 = ctx.R13 - 4;
      // R5 and R6 keep the incoming R0 and R1, because later calls overwrite the argument
      // registers.
      ctx.R5 = ctx.R0;
      ctx.R6 = ctx.R1;
      ctx.R4 = 0x202F278;
      var tmp_2964 = ctx.R4;
      var tmp_2966 = 0u;
      // Adding zero copies R4 into R0 while setting N and Z from the value; C and V always come
      // out clear.
      var cmp_2964_2966 = tmp_2964 + tmp_2966;
      ctx.N = (int)cmp_2964_2966 < 0;
      ctx.Z = cmp_2964_2966 == 0;
      ctx.C = cmp_2964_2966 < tmp_2964;
      ctx.V = (int)((tmp_2964 ^ cmp_2964_2966) & (tmp_2966 ^ cmp_2964_2966)) < 0;
      ctx.R0 = cmp_2964_2966;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      // R14 gets the resume address with bit 0 set. If the callee leaves the context unwinding and
      // execution cannot resume there, this routine returns immediately and skips the rest of its
      // body.
      ctx.R14 = 0x80639F4 + 1;
      sub_80140B4(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80639F4))
      {
        return;
      }
      Cycles += 1 + ROMFetch(4, 1, 1, 1, 1);
      ctx.R0 = 0x8106CC8;
      // Stores the constant 0x8106CC8 as a word at offset 20 of the block that R4 points to.
      Write32(ctx.R4 + 20, ctx.R0);
      var tmp_2973 = ctx.R4;
      var tmp_2975 = 0u;
      var cmp_2973_2975 = tmp_2973 + tmp_2975;
      ctx.C = cmp_2973_2975 < tmp_2973;
      ctx.V = (int)((tmp_2973 ^ cmp_2973_2975) & (tmp_2975 ^ cmp_2973_2975)) < 0;
      ctx.R0 = cmp_2973_2975;
      var tmp_2977 = 1u;
      ctx.N = (int)tmp_2977 < 0;
      ctx.Z = tmp_2977 == 0;
      ctx.R1 = tmp_2977;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8063A00 + 1;
      DungeonShowWindows(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063A00))
      {
        return;
      }
      Cycles += ROMFetch(3, 0, 0, 0, 0);
      var tmp_2979 = 0u;
      ctx.N = (int)tmp_2979 < 0;
      ctx.Z = tmp_2979 == 0;
      ctx.R0 = tmp_2979;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8063A06 + 1;
      sub_80073B8(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063A06))
      {
        return;
      }
      Cycles += 2 + ROMFetch(1, 1, 2, 1, 1);
      ctx.R0 = 0x202DF98;
      // Copies the string whose address is the first word at R5 into the buffer at 0x202DF98.
      ctx.R1 = Word(ctx.R5, 0xFF43FF43);
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8063A0E + 1;
      strcpy(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063A0E))
      {
        return;
      }
      Cycles += 1 + ROMFetch(5, 2, 2, 0, 1);
      ctx.R2 = 0x8106CCC;
      // R4 becomes 0 and serves as the zero for the stack argument and for every store into
      // 0x202EE10 below, so it must survive the calls in between.
      ctx.R4 = 0;
      Write32(ctx.R13, ctx.R4);
      ctx.R0 = 16;
      ctx.R1 = 0;
      var tmp_2996 = 0u;
      ctx.N = (int)tmp_2996 < 0;
      ctx.Z = tmp_2996 == 0;
      ctx.R3 = tmp_2996;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8063A1E + 1;
      // Arguments for this call: R0=16, R1=0, R2=0x8106CCC, R3=0, and 0 in the reserved stack
      // word.
      PrintFormattedStringOnWindow(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063A1E))
      {
        return;
      }
      Cycles += 1 + ROMFetch(4, 0, 1, 1, 1);
      // The second print takes its R2 from the word at R5+4. The other arguments are R0=4, R1=16,
      // R3=0, and 0 again at [sp].
      ctx.R2 = Word(ctx.R5 + 4, 0x20042004);
      Write32(ctx.R13, ctx.R4);
      ctx.R0 = 4;
      ctx.R1 = 16;
      var tmp_3010 = 0u;
      ctx.N = (int)tmp_3010 < 0;
      ctx.Z = tmp_3010 == 0;
      ctx.R3 = tmp_3010;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8063A2C + 1;
      PrintFormattedStringOnWindow(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063A2C))
      {
        return;
      }
      Cycles += ROMFetch(3, 0, 0, 0, 0);
      var tmp_3012 = 0u;
      ctx.N = (int)tmp_3012 < 0;
      ctx.Z = tmp_3012 == 0;
      ctx.R0 = tmp_3012;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8063A32 + 1;
      sub_80073E0(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063A32))
      {
        return;
      }
      Cycles += 1 + ROMFetch(3, 2, 2, 10, 1);
      ctx.R0 = 0x202EE10;
      // Clears halfwords at offsets 4, 12, 14, 20, 24–32 and the word at offset 0 of the block at
      // 0x202EE10. Offset 6 alone gets 16.
      Write16(ctx.R0 + 30, (u16)ctx.R4);
      Write16(ctx.R0 + 32, (u16)ctx.R4);
      Write16(ctx.R0 + 12, (u16)ctx.R4);
      Write16(ctx.R0 + 14, (u16)ctx.R4);
      Write16(ctx.R0 + 20, (u16)ctx.R4);
      Write16(ctx.R0 + 4, (u16)ctx.R4);
      ctx.R1 = 16;
      Write16(ctx.R0 + 6, (u16)ctx.R1);
      Write32(ctx.R0, ctx.R4);
      Write16(ctx.R0 + 24, (u16)ctx.R4);
      Write16(ctx.R0 + 26, (u16)ctx.R4);
      Write16(ctx.R0 + 28, (u16)ctx.R4);
      var tmp_3044 = ctx.R6;
      var tmp_3046 = 0u;
      var cmp_3044_3046 = tmp_3044 + tmp_3046;
      ctx.N = (int)cmp_3044_3046 < 0;
      ctx.Z = cmp_3044_3046 == 0;
      ctx.C = cmp_3044_3046 < tmp_3044;
      ctx.V = (int)((tmp_3044 ^ cmp_3044_3046) & (tmp_3046 ^ cmp_3044_3046)) < 0;
      ctx.R0 = cmp_3044_3046;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8063A52 + 1;
      // Receives the caller's original R1, kept in R6 since entry.
      ResetTouchScreenMenuInput(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063A52))
      {
        return;
      }
      Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
      // Drops the stack-argument slot, so R13 points at the saved R4 again.
      ctx.R13 = ctx.R13 + 4;
      u32 address_488_144 = ctx.R13;
      u32 address_488_144_bak = address_488_144;
      ctx.R4 = Read32(address_488_144, 0x47004700);
      ctx.R5 = Read32(address_488_144 + 4, 0x47004700);
      ctx.R6 = Read32(address_488_144 + 8, 0x47004700);
      Cycles -= SequentialSaving(address_488_144, 3);
      ctx.R13 = address_488_144_bak + 12;
      u32 address_hle_152 = ctx.R13;
      u32 tmp_6669 = address_hle_152;
      // The saved link register is loaded into R0 and used as the jump target.
      ctx.R0 = Read32(tmp_6669, 0);
      ctx.R13 = address_hle_152 + 4;
      // pop { r0 }
      var tmp_3077 = ctx.R0;
      Cycles += JumpCycles(tmp_3077, (tmp_3077 & 1) != 0);
      // A target equal to the caller's return address ends the routine normally. A target inside
      // this routine's own range throws. Any other target goes through IndirectJump.
      if ((tmp_3077 & ~1u) == return_address)
      {
        // bx r0
        return;
      }
      else if ((tmp_3077 & ~1u) >= 0x080639E6 && (tmp_3077 & ~1u) < 0x08063A70)
      {
        throw Recomp.JumpError(nameof(ShowStatusDescriptionMenu), 0x8063A58, tmp_3077);
      }
      else
      {
        // bx r0
        Recomp.IndirectJump(ctx, tmp_3077);
      }
      return;
    }
    /// <summary>
    /// Finds one 8-byte entry through a pointer table, clears bit 3 in up to four neighbouring
    /// entries, sets bit 3 in the chosen entry again if it was clear on entry, and marks bit 1 of
    /// its second byte. It then calls helpers and, when R1's low byte is nonzero, logs one of two
    /// messages and waits.
    /// </summary>
    public static void ActionSetOrUnsetMove(RecompContext ctx)
    {
      u32 return_address = ctx.R14 & ~(u32)1;
      Cycles += 9 + ROMFetch(23, 5, 7, 4, 5);
      if (Cycles >= NextEvent)
      {
        Recomp.HandleEvents(ctx);
      }
      u32 sp = ctx.R13;
      sp -= 20;
      Write32(sp, ctx.R4);
      Write32(sp + 4, ctx.R5);
      Write32(sp + 8, ctx.R6);
      Write32(sp + 12, ctx.R7);
      Write32(sp + 16, ctx.R14);
      Cycles -= SequentialSaving(sp, 5);
      ctx.R13 = sp;
      // R8–R10 are saved by copying them into R5–R7 and pushing those, because this push form only
      // takes low registers.
      ctx.R7 = ctx.R10;
      ctx.R6 = ctx.R9;
      ctx.R5 = ctx.R8;
      sp -= 12;
      Write32(sp, ctx.R5);
      Write32(sp + 4, ctx.R6);
      Write32(sp + 8, ctx.R7);
      Cycles -= SequentialSaving(sp, 3);
      ctx.R13 = sp;
      // Keeps only the low byte of R1 in R10: 0x1FF becomes 0xFF, and 0x100 becomes 0, which later
      // skips the message and wait.
      ctx.R1 = ctx.R1 << 24;
      ctx.R1 = ctx.R1 >> 24;
      ctx.R10 = ctx.R1;
      ctx.R1 = 0x203B418;
      // The slot address is the word at 0x203B418 plus 79228 plus four times the byte at R0+4. For
      // byte 2, the slot lies 79236 bytes past that word's value.
      ctx.R2 = Word(ctx.R1, 0x00890089);
      ctx.R1 = Read8(ctx.R0 + 4, 0x4B254B25);
      ctx.R1 = ctx.R1 << 2;
      ctx.R3 = 79228;
      ctx.R2 = ctx.R2 + ctx.R3;
      ctx.R2 = ctx.R2 + ctx.R1;
      ctx.R6 = Word(ctx.R2, 0x7B007B00);
      ctx.R5 = Word(ctx.R6 + 112, 0x00C000C0);
      ctx.R0 = Read8(ctx.R0 + 12, 0x228C228C);
      // The entry offset is the byte at R0+12 times 8, plus 280. Index 3 gives 24+280=304, so R4 =
      // R5+304.
      ctx.R0 = ctx.R0 << 3;
      ctx.R2 = 140;
      ctx.R2 = ctx.R2 << 1;
      ctx.R0 = ctx.R0 + ctx.R2;
      ctx.R4 = ctx.R5 + ctx.R0;
      ctx.R1 = Read8(ctx.R4, 0x40084008);
      ctx.R0 = 8;
      ctx.R0 = ctx.R0 & ctx.R1;
      ctx.R0 = ctx.R0 << 24;
      ctx.R0 = ctx.R0 >> 24;
      // Turns bit 3 into 0 or 1. For byte 0x09: 8 & 0x09 = 8, 0-8 = 0xFFFFFFF8, and >>31 gives 1.
      // For byte 0x01 the result is 0. R8 keeps this for the later branches.
      ctx.R0 = 0 - ctx.R0;
      ctx.R0 = ctx.R0 >> 31;
      ctx.R8 = ctx.R0;
      ctx.R0 = 0x202DE58;
      ctx.R9 = ctx.R0;
      ctx.R1 = 1;
      ctx.R12 = ctx.R1;
      // Loop setup: R2 is the first entry at R5+280, R12 is the bit-0 mask, R7=247 clears bit 3,
      // and R3=3 is the counter.
      ctx.R2 = ctx.R5 + ctx.R2;
      ctx.R7 = 247;
      ctx.R3 = 3;
    r236:
      Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
      if (Cycles >= NextEvent)
      {
        Recomp.HandleEvents(ctx);
      }
      // An entry with bit 0 set loses bit 3; an entry without it is left unchanged.
      ctx.R1 = Read8(ctx.R2, 0x40084008);
      ctx.R0 = ctx.R12;
      ctx.R0 = ctx.R0 & ctx.R1;
      u32 tmp_3572 = ctx.R0;
      ctx.Z = tmp_3572 == 0;
      if (ctx.Z)
      {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto r243;
      }
      Cycles += ROMFetch(2, 1, 0, 0, 0);
      ctx.R0 = ctx.R7;
      ctx.R0 = ctx.R0 & ctx.R1;
      Write8(ctx.R2, (u8)ctx.R0);
    r243:
      Cycles += ROMFetch(4, 0, 0, 0, 0);
      ctx.R2 = ctx.R2 + 8;
      ctx.R3 = ctx.R3 - 1;
      u32 cmp_3586_3588 = ctx.R3;
      u32 tmp_3588 = 0u;
      cmp_3586_3588 = cmp_3586_3588 - tmp_3588;
      ctx.N = (int)cmp_3586_3588 < 0;
      ctx.V = (int)((ctx.R3 ^ tmp_3588) & (ctx.R3 ^ cmp_3586_3588)) < 0;
      // Exits when R3 becomes negative. With R3 starting at 3 the body runs for the counts 3, 2, 1
      // and 0, so it covers four entries 8 bytes apart.
      if (ctx.N != ctx.V) goto r252;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      goto r236;
    r252:
      Cycles += ROMFetch(5, 0, 0, 0, 0);
      // BufferMoveName gets R0=0x202DE58, R1=the chosen entry and R2=0.
      ctx.R0 = ctx.R9;
      var tmp_3609 = ctx.R4;
      var tmp_3612 = 0u;
      var cmp_3609_3612 = tmp_3609 + tmp_3612;
      ctx.C = cmp_3609_3612 < tmp_3609;
      ctx.V = (int)((tmp_3609 ^ cmp_3609_3612) & (tmp_3612 ^ cmp_3609_3612)) < 0;
      ctx.R1 = cmp_3609_3612;
      var tmp_3624 = 0u;
      ctx.N = (int)tmp_3624 < 0;
      ctx.Z = tmp_3624 == 0;
      ctx.R2 = tmp_3624;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8063ADE + 1;
      BufferMoveName(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063ADE))
      {
        return;
      }
      Cycles += ROMFetch(3, 0, 0, 0, 0);
      ctx.R3 = ctx.R8;
      u32 cmp_3635_3638 = ctx.R3;
      ctx.Z = cmp_3635_3638 == 0;
      // Bit 3 is set on the chosen entry only when it was clear on entry (R8 = 0). When it was
      // already set, the loop may have cleared it.
      if (!ctx.Z) goto r300;
      Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
      ctx.R1 = Read8(ctx.R4, 0x43084308);
      ctx.R0 = 8;
      ctx.R0 = ctx.R0 | ctx.R1;
      Write8(ctx.R4, (u8)ctx.R0);
      goto r303;
    r300:
      Cycles += ROMFetch(1, 1, 0, 0, 0);
    r303:
      Cycles += ROMFetch(5, 0, 0, 0, 0);
      ctx.R1 = 140;
      ctx.R1 = ctx.R1 << 1;
      var tmp_3661 = ctx.R5;
      var tmp_3663 = ctx.R1;
      var cmp_3661_3663 = tmp_3661 + tmp_3663;
      ctx.N = (int)cmp_3661_3663 < 0;
      ctx.Z = cmp_3661_3663 == 0;
      ctx.C = cmp_3661_3663 < tmp_3661;
      ctx.V = (int)((tmp_3661 ^ cmp_3661_3663) & (tmp_3663 ^ cmp_3661_3663)) < 0;
      ctx.R0 = cmp_3661_3663;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8063AF6 + 1;
      // Receives the start of the entry array, R5+280.
      unk_FixLinkedMovesSetEnabled4(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063AF6))
      {
        return;
      }
      Cycles += 2 + ROMFetch(2, 2, 3, 1, 1);
      ctx.R1 = Read8(ctx.R4 + 1, 0x43084308);
      ctx.R0 = 2;
      var tmp_3672 = ctx.R0;
      var cmp_3672 = tmp_3672 | ctx.R1;
      ctx.N = (int)cmp_3672 < 0;
      ctx.Z = cmp_3672 == 0;
      ctx.R0 = cmp_3672;
      // Bit 1 of the entry's second byte is always set, whichever way bit 3 went.
      Write8(ctx.R4 + 1, (u8)ctx.R0);
      ctx.R0 = 307;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8063B04 + 1;
      PlaySoundEffect(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063B04))
      {
        return;
      }
      Cycles += ROMFetch(3, 0, 0, 0, 0);
      ctx.R3 = ctx.R10;
      u32 cmp_3686_3690 = ctx.R3;
      u32 tmp_3688 = 0u;
      cmp_3686_3690 = cmp_3686_3690 - tmp_3688;
      ctx.N = (int)cmp_3686_3690 < 0;
      ctx.Z = cmp_3686_3690 == 0;
      ctx.C = ctx.R3 >= tmp_3688;
      ctx.V = (int)((ctx.R3 ^ tmp_3688) & (ctx.R3 ^ cmp_3686_3690)) < 0;
      // A zero low byte of the incoming R1 skips both the message and the wait.
      if (ctx.Z) goto r356;
      Cycles += ROMFetch(3, 0, 0, 0, 0);
      ctx.R0 = ctx.R8;
      u32 tmp_3698 = ctx.R0;
      ctx.Z = tmp_3698 == 0;
      if (!ctx.Z)
      {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto r363;
      }
      Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
      // Reached when bit 3 was clear on entry: the message id comes from the word at 0x80F8B40,
      // and R0 is the pointer read from the table slot.
      ctx.R0 = 0x80F8B40;
      ctx.R1 = Word(ctx.R0, 0xF7EEF7EE);
      var tmp_3712 = ctx.R6;
      var tmp_3713 = 0u;
      var cmp_3712_3713 = tmp_3712 + tmp_3713;
      ctx.N = (int)cmp_3712_3713 < 0;
      ctx.Z = cmp_3712_3713 == 0;
      ctx.C = cmp_3712_3713 < tmp_3712;
      ctx.V = (int)((tmp_3712 ^ cmp_3712_3713) & (tmp_3713 ^ cmp_3712_3713)) < 0;
      ctx.R0 = cmp_3712_3713;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8063B1A + 1;
      LogMessageByIdWithPopupCheckUser_Async(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063B1A))
      {
        return;
      }
      Cycles += ROMFetch(1, 0, 0, 0, 0);
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      goto r399;
    r363:
      Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
      // Reached when bit 3 was set on entry: same call, with the id from the word at 0x80F8B64.
      ctx.R0 = 0x80F8B64;
      ctx.R1 = Word(ctx.R0, 0xF7EEF7EE);
      var tmp_3747 = ctx.R6;
      var tmp_3748 = 0u;
      var cmp_3747_3748 = tmp_3747 + tmp_3748;
      ctx.N = (int)cmp_3747_3748 < 0;
      ctx.Z = cmp_3747_3748 == 0;
      ctx.C = cmp_3747_3748 < tmp_3747;
      ctx.V = (int)((tmp_3747 ^ cmp_3747_3748) & (tmp_3748 ^ cmp_3747_3748)) < 0;
      ctx.R0 = cmp_3747_3748;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8063B3A + 1;
      LogMessageByIdWithPopupCheckUser_Async(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063B3A))
      {
        return;
      }
    r399:
      Cycles += ROMFetch(4, 0, 0, 0, 0);
      ctx.R0 = 120;
      var tmp_3790 = 31u;
      ctx.N = (int)tmp_3790 < 0;
      ctx.Z = tmp_3790 == 0;
      ctx.R1 = tmp_3790;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8063B42 + 1;
      // Called with R0=120 and R1=31, after either message.
      DungeonWaitFrames_Async(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063B42))
      {
        return;
      }
      goto r406;
    r356:
      Cycles += ROMFetch(1, 1, 0, 0, 0);
    r406:
      Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
      u32 address_488_408 = ctx.R13;
      u32 address_488_408_bak = address_488_408;
      // The saved R8–R10 come back through R3–R5 and are then copied to the high registers, before
      // R4–R7 are popped.
      ctx.R3 = Read32(address_488_408, 0x46A146A1);
      ctx.R4 = Read32(address_488_408 + 4, 0x46A146A1);
      ctx.R5 = Read32(address_488_408 + 8, 0x46A146A1);
      Cycles -= SequentialSaving(address_488_408, 3);
      ctx.R13 = address_488_408_bak + 12;
      ctx.R8 = ctx.R3;
      ctx.R9 = ctx.R4;
      ctx.R10 = ctx.R5;
      u32 address_488_422 = ctx.R13;
      u32 address_488_422_bak = address_488_422;
      ctx.R4 = Read32(address_488_422, 0x47004700);
      ctx.R5 = Read32(address_488_422 + 4, 0x47004700);
      ctx.R6 = Read32(address_488_422 + 8, 0x47004700);
      ctx.R7 = Read32(address_488_422 + 12, 0x47004700);
      Cycles -= SequentialSaving(address_488_422, 4);
      ctx.R13 = address_488_422_bak + 16;
      u32 address_hle_431 = ctx.R13;
      u32 tmp_8855 = address_hle_431;
      // The saved link register becomes the jump target and goes through the same three-way check
      // as in the first routine.
      ctx.R0 = Read32(tmp_8855, 0x8B648B64);
      ctx.R13 = address_hle_431 + 4;
      // pop { r0 }
      var tmp_3833 = ctx.R0;
      Cycles += JumpCycles(tmp_3833, (tmp_3833 & 1) != 0);
      if ((tmp_3833 & ~1u) == return_address)
      {
        // bx r0
        return;
      }
      else if ((tmp_3833 & ~1u) >= 0x08063A72 && (tmp_3833 & ~1u) < 0x08063B54)
      {
        throw Recomp.JumpError(nameof(ActionSetOrUnsetMove), 0x8063B4E, tmp_3833);
      }
      else
      {
        // bx r0
        Recomp.IndirectJump(ctx, tmp_3833);
      }
      return;
    }
    /// <summary>
    /// Uses the same table lookup as ActionSetOrUnsetMove to find one 8-byte entry. It names the
    /// move with BufferMoveName, flips bit 2 of the entry, runs unk_FixLinkedMovesSetEnabled4 on
    /// the entry array, sets bit 1 of the entry's second byte and calls PlaySoundEffect with 307.
    /// </summary>
    public static void ActionToggleMoveUsableForAi(RecompContext ctx)
    {
      u32 return_address = ctx.R14 & ~(u32)1;
      Cycles += 8 + ROMFetch(11, 4, 4, 5, 3);
      if (Cycles >= NextEvent)
      {
        Recomp.HandleEvents(ctx);
      }
      u32 sp = ctx.R13;
      sp -= 16;
      Write32(sp, ctx.R4);
      Write32(sp + 4, ctx.R5);
      Write32(sp + 8, ctx.R6);
      Write32(sp + 12, ctx.R14);
      Cycles -= SequentialSaving(sp, 4);
      ctx.R13 = sp;
      ctx.R1 = 0x203B418;
      ctx.R2 = Word(ctx.R1, 0x00890089);
      ctx.R1 = Read8(ctx.R0 + 4, 0x4B124B12);
      ctx.R1 = ctx.R1 << 2;
      ctx.R3 = 79228;
      ctx.R2 = ctx.R2 + ctx.R3;
      ctx.R2 = ctx.R2 + ctx.R1;
      ctx.R1 = Word(ctx.R2, 0x7B047B04);
      ctx.R5 = Word(ctx.R1 + 112, 0x00E400E4);
      // R4 = R5 + byte at R0+12 times 8 + 280. R6 keeps 280 so the array start can be rebuilt
      // after the call.
      ctx.R4 = Read8(ctx.R0 + 12, 0x268C268C);
      ctx.R4 = ctx.R4 << 3;
      ctx.R6 = 140;
      ctx.R6 = ctx.R6 << 1;
      ctx.R4 = ctx.R4 + ctx.R6;
      ctx.R4 = ctx.R5 + ctx.R4;
      ctx.R0 = 0x202DE58;
      var tmp_4323 = ctx.R4;
      var tmp_4325 = 0u;
      var cmp_4323_4325 = tmp_4323 + tmp_4325;
      ctx.C = cmp_4323_4325 < tmp_4323;
      ctx.V = (int)((tmp_4323 ^ cmp_4323_4325) & (tmp_4325 ^ cmp_4323_4325)) < 0;
      ctx.R1 = cmp_4323_4325;
      var tmp_4335 = 0u;
      ctx.N = (int)tmp_4335 < 0;
      ctx.Z = tmp_4335 == 0;
      ctx.R2 = tmp_4335;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8063B7E + 1;
      BufferMoveName(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063B7E))
      {
        return;
      }
      Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
      ctx.R0 = Read8(ctx.R4, 0x40484048);
      ctx.R1 = 4;
      // XOR with 4 flips bit 2: 0x05 becomes 0x01, and 0x01 becomes 0x05. The other bits are
      // unchanged.
      ctx.R0 = ctx.R0 ^ ctx.R1;
      Write8(ctx.R4, (u8)ctx.R0);
      // R5 now points at the start of the entry array, which is passed in R0.
      ctx.R5 = ctx.R5 + ctx.R6;
      var tmp_4344 = ctx.R5;
      var tmp_4345 = 0u;
      var cmp_4344_4345 = tmp_4344 + tmp_4345;
      ctx.N = (int)cmp_4344_4345 < 0;
      ctx.Z = cmp_4344_4345 == 0;
      ctx.C = cmp_4344_4345 < tmp_4344;
      ctx.V = (int)((tmp_4344 ^ cmp_4344_4345) & (tmp_4345 ^ cmp_4344_4345)) < 0;
      ctx.R0 = cmp_4344_4345;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8063B8E + 1;
      unk_FixLinkedMovesSetEnabled4(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063B8E))
      {
        return;
      }
      Cycles += 2 + ROMFetch(2, 2, 3, 1, 1);
      ctx.R1 = Read8(ctx.R4 + 1, 0x43084308);
      ctx.R0 = 2;
      var tmp_4357 = ctx.R0;
      var cmp_4357 = tmp_4357 | ctx.R1;
      ctx.N = (int)cmp_4357 < 0;
      ctx.Z = cmp_4357 == 0;
      ctx.R0 = cmp_4357;
      Write8(ctx.R4 + 1, (u8)ctx.R0);
      ctx.R0 = 307;
      Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 0x8063B9C + 1;
      PlaySoundEffect(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063B9C))
      {
        return;
      }
      Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
      u32 address_488_349 = ctx.R13;
      u32 address_488_349_bak = address_488_349;
      // Restores R4–R6, then pops the saved link register into R0 for the return check below.
      ctx.R4 = Read32(address_488_349, 0x47004700);
      ctx.R5 = Read32(address_488_349 + 4, 0x47004700);
      ctx.R6 = Read32(address_488_349 + 8, 0x47004700);
      Cycles -= SequentialSaving(address_488_349, 3);
      ctx.R13 = address_488_349_bak + 12;
      u32 address_hle_356 = ctx.R13;
      u32 tmp_12437 = address_hle_356;
      ctx.R0 = Read32(tmp_12437, 0);
      ctx.R13 = address_hle_356 + 4;
      // pop { r0 }
      var tmp_4401 = ctx.R0;
      Cycles += JumpCycles(tmp_4401, (tmp_4401 & 1) != 0);
      if ((tmp_4401 & ~1u) == return_address)
      {
        // bx r0
        return;
      }
      else if ((tmp_4401 & ~1u) >= 0x08063B56 && (tmp_4401 & ~1u) < 0x08063BB4)
      {
        // The target lies inside this routine's own range but is not the caller's return address,
        // so a JumpError is raised.
        throw Recomp.JumpError(nameof(ActionToggleMoveUsableForAi), 0x8063BA0, tmp_4401);
      }
      else
      {
        // bx r0
        Recomp.IndirectJump(ctx, tmp_4401);
      }
      return;
    }
  }
}
