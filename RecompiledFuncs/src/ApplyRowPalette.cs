/*
 * Builds 15-bit colours from 4-byte colour entries in a table at 0x3000400 and hands each one to
 * SetBGPaletteBufferColor, either as stored or scaled by a brightness value. Each method saves
 * R4–R7 and the return address (R14) below R13, reserves a 4-byte stack slot, packs a colour into
 * that slot, and passes its index in R0 and the slot address in R1. ApplyRowPalette and
 * ApplyRowPaletteBrightness do this for 16 consecutive entries; ApplySinglePaletteBrightness does
 * it for one. Scheduler.Cycles is charged per block, and Recomp.HandleEvents runs whenever the
 * count reaches Scheduler.NextEvent, both on entry and on each loop pass.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {

public static partial class Original {
/// <summary>
/// Takes the row number in R0 and sends its 16 entries to the palette buffer unchanged.
/// </summary>
public static void ApplyRowPalette(LibRecomp.RecompContext ctx) {
    // The entry return address, with bit 0 cleared, is kept so the popped return value can be
    // compared against it at exit.
    uint savedLR = ctx.R14 & ~1u;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, 0, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    { uint frameAddr = ctx.R13;
      // Five words (R4–R7, then R14) are stored upward from R13-20, and R13 is lowered to match.
      // The restore at exit reads them back in the same order.
      uint storeBase = frameAddr - 20u;
      Memory.Write32(storeBase, ctx.R4);
      Memory.Write32(storeBase + 4u, ctx.R5);
      Memory.Write32(storeBase + 8u, ctx.R6);
      Memory.Write32(storeBase + 12u, ctx.R7);
      Memory.Write32(storeBase + 16u, ctx.R14);
      // The cycle charge is reduced for a sequential multi-word transfer.
      Scheduler.Cycles -= CPUTiming.SequentialSaving(storeBase, 5);
      ctx.R13 = frameAddr - 20u; }
    // This reserves the scratch slot that receives each packed colour halfword.
    ctx.R13 = ctx.R13 - 4u;
    ctx.R0 = ctx.R0 << 20;
    // The shift pair keeps the low 12 bits of the row and multiplies them by 16, giving the first
    // colour index of the row. For example, row 3 gives R6 = 48, and R4 becomes 0x3000400 + 192.
    ctx.R6 = ctx.R0 >> 16;
    ctx.R1 = ctx.R6 << 2;
    ctx.R0 = 0x3000400u;
    ctx.R4 = ctx.R1 + ctx.R0;
    ctx.R5 = 0u;
    // 248 is 0xF8, which keeps the top five bits of each 8-bit channel.
    ctx.R7 = 248;
    while (true) {
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(11, 1, 4, 0, 3);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        // The byte at +2 goes to bits 10–14, the byte at +1 to bits 5–9 and the byte at +0 to bits
        // 0–4. For example, bytes 0xFF, 0x80, 0x10 at +0, +1, +2 pack to 0x001F | 0x0200 | 0x0800
        // = 0x0A1F.
        ctx.R0 = Memory.Read8(ctx.R4 + 2u, 1073823745u);
        ctx.R1 = ctx.R7;
        ctx.R1 = ctx.R1 & ctx.R0;
        ctx.R1 = ctx.R1 << 7;
        ctx.R2 = Memory.Read8(ctx.R4 + 1u, 1074806800u);
        ctx.R0 = ctx.R7;
        ctx.R0 = ctx.R0 & ctx.R2;
        ctx.R0 = ctx.R0 << 2;
        ctx.R1 = ctx.R1 | ctx.R0;
        ctx.R2 = Memory.Read8(ctx.R4, 1074806800u);
        ctx.R0 = ctx.R7;
        ctx.R0 = ctx.R0 & ctx.R2;
        ctx.R0 = ctx.R0 >> 3;
        ctx.R0 = ctx.R0 | ctx.R1;
        ctx.R1 = ctx.R13;
        Memory.Write16(ctx.R1, (ushort)ctx.R0);
        { uint a = ctx.R6; uint b = ctx.R5; uint r = a + b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = (int)((a ^ r) & (b ^ r)) < 0; ctx.R0 = r; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // R14 is set to the address this call returns to. The callee keeps it as its own expected
        // return address and compares its popped target against it.
        ctx.R14 = 134232749u;
        Funcs.SetBGPaletteBufferColor(ctx);
        // If an unwind is in progress and cannot resume at this point, the method returns at once
        // without finishing the loop or restoring the saved registers.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134232748u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // Entries are 4 bytes apart, so the source pointer advances by 4 while the counter
        // advances by 1.
        ctx.R4 = ctx.R4 + 4u;
        ctx.R5 = ctx.R5 + 1u;
        { uint a = ctx.R5; uint b = 15u; uint r = a - b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = a >= b; ctx.V = (int)((a ^ b) & (a ^ r)) < 0; }
        // The loop exits only when R5 is greater than 15 as a signed value, so R5 runs from 0 to
        // 15 and 16 colours are sent.
        if (!(ctx.Z) && (ctx.N == ctx.V)) break;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    // Drops the scratch slot, then reloads R4–R7. The fifth saved word (the entry R14) is popped
    // into R0 as the return target.
    ctx.R13 = ctx.R13 + 4u;
    { uint loadAddr = ctx.R13;
      ctx.R4 = Memory.Read32(loadAddr, 1191200512u);
      ctx.R5 = Memory.Read32(loadAddr + 4u, 1191200512u);
      ctx.R6 = Memory.Read32(loadAddr + 8u, 1191200512u);
      ctx.R7 = Memory.Read32(loadAddr + 12u, 1191200512u);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(loadAddr, 4);
      ctx.R13 = loadAddr + 16u; }
    { uint loadAddr = ctx.R13; ctx.R0 = Memory.Read32(loadAddr, 67109888u); ctx.R13 = loadAddr + 4u; }
    { uint target = ctx.R0;
      Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
      // A target equal to the entry link address simply returns to the C# caller. Any other target
      // is dispatched through Recomp.IndirectJump.
      if ((target & ~1u) != savedLR) {
          // A target inside this fixed address window is not dispatched and throws a jump error
          // instead.
          if ((target & ~1u) - 134232694u < 74u) {
              throw Recomp.JumpError("ApplyRowPalette", 134232762u, target);
          }
          Recomp.IndirectJump(ctx, target);
      }
    }
}

/// <summary>
/// Takes a record number in R0 and a colour index in R1, and sends that one colour to the palette
/// buffer, scaled by the record's brightness.
/// </summary>
public static void ApplySinglePaletteBrightness(LibRecomp.RecompContext ctx) {
    uint savedLR = ctx.R14 & ~1u;
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 3, 4, 0, 3);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    { uint frameAddr = ctx.R13;
      uint storeBase = frameAddr - 20u;
      Memory.Write32(storeBase, ctx.R4);
      Memory.Write32(storeBase + 4u, ctx.R5);
      Memory.Write32(storeBase + 8u, ctx.R6);
      Memory.Write32(storeBase + 12u, ctx.R7);
      Memory.Write32(storeBase + 16u, ctx.R14);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(storeBase, 5);
      ctx.R13 = frameAddr - 20u; }
    ctx.R13 = ctx.R13 - 4u;
    // Both arguments are cut to their low 16 bits.
    ctx.R0 = ctx.R0 << 16;
    ctx.R0 = ctx.R0 >> 16;
    ctx.R1 = ctx.R1 << 16;
    ctx.R7 = ctx.R1 >> 16;
    ctx.R1 = ctx.R0 << 2;
    ctx.R1 = ctx.R1 + ctx.R0;
    // R1 = R0 * 20 (shift by 2, add, shift by 2), so records are 20 bytes apart from 0x3000C00.
    // For example, record 2 starts at 0x3000C28, and its brightness halfword is read from
    // 0x3000C2A.
    ctx.R1 = ctx.R1 << 2;
    ctx.R0 = 0x3000C00u;
    ctx.R1 = ctx.R1 + ctx.R0;
    ctx.R2 = Loads.Halfword(ctx.R1 + 2u, 0xB900B9u);
    ctx.R6 = ctx.R2;
    ctx.R1 = ctx.R7 << 2;
    ctx.R0 = 0x3000400u;
    // The colour entry address is 0x3000400 + index * 4.
    ctx.R4 = ctx.R1 + ctx.R0;
    bool storeColor = true;
    { uint a = ctx.R2; uint b = 255u; uint r = a - b; ctx.Z = r == 0; ctx.C = a >= b; }
    // The branch is taken when the brightness is at most 255 (unsigned). A value above 255 falls
    // to the else branch and uses the entry unscaled.
    if (!(ctx.C) || (ctx.Z)) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        { uint a = ctx.R2; ctx.Z = a == 0; }
        // For brightness 1–255, each channel is multiplied by the brightness, shifted right by 8,
        // then masked to its top five bits.
        if (!(ctx.Z)) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 0, 3, 3, 3);
            ctx.R0 = Memory.Read8(ctx.R4 + 2u, 301994496u);
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            { uint p = ctx.R2 * ctx.R0; ctx.R0 = p; }
            // The product of two values up to 255 is never negative, so the arithmetic shift acts
            // as a plain divide by 256. For example, channel 0x80 at brightness 128 gives 16384 >>
            // 8 = 0x40. At 255, channel 0xFF still drops to 254, which masks to 0xF8.
            ctx.R0 = (uint)((int)ctx.R0 >> 8);
            ctx.R3 = 248;
            ctx.R0 = ctx.R0 & ctx.R3;
            ctx.R5 = ctx.R0 << 7;
            ctx.R0 = Memory.Read8(ctx.R4 + 1u, 301994496u);
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            { uint p = ctx.R2 * ctx.R0; ctx.R0 = p; }
            ctx.R0 = (uint)((int)ctx.R0 >> 8);
            ctx.R0 = ctx.R0 & ctx.R3;
            ctx.R1 = ctx.R0 << 2;
            ctx.R1 = ctx.R1 | ctx.R5;
            ctx.R0 = Memory.Read8(ctx.R4, 301994496u);
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            { uint p = ctx.R6 * ctx.R0; ctx.R0 = p; }
            ctx.R0 = (uint)((int)ctx.R0 >> 8);
            ctx.R0 = ctx.R0 & ctx.R3;
            ctx.R0 = ctx.R0 >> 3;
            ctx.R1 = ctx.R1 | ctx.R0;
        } else {
            // Brightness 0 stores the zero brightness value itself as the colour, which is black.
            // The common store below is skipped because the slot is already written.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            ctx.R0 = ctx.R13;
            Memory.Write16(ctx.R0, (ushort)ctx.R2);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            storeColor = false;
        }
    } else {
        // Same packing as ApplyRowPalette, used when the brightness exceeds 255.
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 0, 3, 0, 3);
        ctx.R0 = Memory.Read8(ctx.R4 + 2u, 470424586u);
        ctx.R1 = 248;
        ctx.R2 = ctx.R1;
        ctx.R2 = ctx.R2 & ctx.R0;
        ctx.R2 = ctx.R2 << 7;
        ctx.R3 = Memory.Read8(ctx.R4 + 1u, 1075331096u);
        ctx.R0 = ctx.R1;
        ctx.R0 = ctx.R0 & ctx.R3;
        ctx.R0 = ctx.R0 << 2;
        ctx.R2 = ctx.R2 | ctx.R0;
        ctx.R0 = Memory.Read8(ctx.R4, 147392713u);
        ctx.R1 = ctx.R1 & ctx.R0;
        ctx.R1 = ctx.R1 >> 3;
        ctx.R1 = ctx.R1 | ctx.R2;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    if (storeColor) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R0 = ctx.R13;
        Memory.Write16(ctx.R0, (ushort)ctx.R1);
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    { uint a = ctx.R7; uint r = a + 0u; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = (int)((a ^ r) & (0u ^ r)) < 0; ctx.R0 = r; }
    ctx.R1 = ctx.R13;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134232903u;
    Funcs.SetBGPaletteBufferColor(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134232902u)) return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    ctx.R13 = ctx.R13 + 4u;
    { uint loadAddr = ctx.R13;
      ctx.R4 = Memory.Read32(loadAddr, 1191200512u);
      ctx.R5 = Memory.Read32(loadAddr + 4u, 1191200512u);
      ctx.R6 = Memory.Read32(loadAddr + 8u, 1191200512u);
      ctx.R7 = Memory.Read32(loadAddr + 12u, 1191200512u);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(loadAddr, 4);
      ctx.R13 = loadAddr + 16u; }
    { uint loadAddr = ctx.R13; ctx.R0 = Memory.Read32(loadAddr, 0u); ctx.R13 = loadAddr + 4u; }
    { uint target = ctx.R0;
      Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
      if ((target & ~1u) != savedLR) {
          // As in the other methods, an unmatched return target inside this method's address
          // window throws.
          if ((target & ~1u) - 134232770u < 140u) {
              throw Recomp.JumpError("ApplySinglePaletteBrightness", 134232908u, target);
          }
          Recomp.IndirectJump(ctx, target);
      }
    }
}

/// <summary>
/// Takes a record number in R0, reads its brightness, and sends the 16 colours of the matching row
/// to the palette buffer. It uses the same three brightness cases as ApplySinglePaletteBrightness.
/// </summary>
public static void ApplyRowPaletteBrightness(LibRecomp.RecompContext ctx) {
    uint savedLR = ctx.R14 & ~1u;
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(11, 4, 5, 0, 3);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    { uint frameAddr = ctx.R13;
      uint storeBase = frameAddr - 20u;
      Memory.Write32(storeBase, ctx.R4);
      Memory.Write32(storeBase + 4u, ctx.R5);
      Memory.Write32(storeBase + 8u, ctx.R6);
      Memory.Write32(storeBase + 12u, ctx.R7);
      Memory.Write32(storeBase + 16u, ctx.R14);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(storeBase, 5);
      ctx.R13 = frameAddr - 20u; }
    // R8 is saved on the stack through R7, because R8 is used below as a pointer. It is restored
    // near the exit through R3.
    ctx.R7 = ctx.R8;
    { uint pushBase = ctx.R13; Memory.Write32(pushBase - 4u, ctx.R7); ctx.R13 = pushBase - 4u; }
    ctx.R13 = ctx.R13 - 4u;
    ctx.R0 = ctx.R0 << 16;
    ctx.R0 = ctx.R0 >> 16;
    ctx.R1 = ctx.R0 << 2;
    ctx.R1 = ctx.R1 + ctx.R0;
    ctx.R1 = ctx.R1 << 2;
    ctx.R2 = 0x3000C00u;
    ctx.R1 = ctx.R1 + ctx.R2;
    // The brightness halfword is read at 0x3000C00 + record * 20 + 2.
    ctx.R6 = Loads.Halfword(ctx.R1 + 2u, 0xC070C07u);
    ctx.R0 = ctx.R0 << 20;
    // R0 already holds only 16 bits here, so this gives (record & 0xFFF) * 16 as the first colour
    // index, exactly as in ApplyRowPalette.
    ctx.R7 = ctx.R0 >> 16;
    ctx.R1 = ctx.R7 << 2;
    ctx.R0 = 0x3000400u;
    ctx.R4 = ctx.R1 + ctx.R0;
    { uint a = ctx.R6; uint b = 255u; uint r = a - b; ctx.Z = r == 0; ctx.C = a >= b; }
    // A brightness of 1–255 scales all 16 colours, 0 sends black 16 times, and above 255 sends the
    // stored colours unchanged.
    if (!(ctx.C) || (ctx.Z)) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        { uint a = ctx.R6; ctx.Z = a == 0; }
        if (!(ctx.Z)) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R5 = 0u;
            // R8 holds the scratch slot address for the scaled loop's stores.
            ctx.R8 = ctx.R13;
            while (true) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(13, 1, 4, 3, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = Memory.Read8(ctx.R4 + 2u, 301994496u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                { uint p = ctx.R6 * ctx.R0; ctx.R0 = p; }
                // Each channel is scaled as value * brightness >> 8, then masked with 0xF8 before
                // packing.
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R3 = 248;
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.R2 = ctx.R0 << 7;
                ctx.R0 = Memory.Read8(ctx.R4 + 1u, 301994496u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                { uint p = ctx.R6 * ctx.R0; ctx.R0 = p; }
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.R1 = ctx.R0 << 2;
                ctx.R1 = ctx.R1 | ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R4, 301994496u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                { uint p = ctx.R6 * ctx.R0; ctx.R0 = p; }
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.R0 = ctx.R0 >> 3;
                ctx.R1 = ctx.R1 | ctx.R0;
                ctx.R0 = ctx.R8;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                { uint a = ctx.R7; uint b = ctx.R5; uint r = a + b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = (int)((a ^ r) & (b ^ r)) < 0; ctx.R0 = r; }
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134233091u;
                Funcs.SetBGPaletteBufferColor(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134233090u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 4u;
                ctx.R5 = ctx.R5 + 1u;
                { uint a = ctx.R5; uint b = 15u; uint r = a - b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = a >= b; ctx.V = (int)((a ^ b) & (a ^ r)) < 0; }
                // Each of the three loops stops after R5 = 15, so 16 colour indices are sent.
                if (!(ctx.Z) && (ctx.N == ctx.V)) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            ctx.R0 = ctx.R13;
            // The zero halfword is written once before the loop. Each pass sends the same stack
            // slot and only changes the index in R0.
            Memory.Write16(ctx.R0, (ushort)ctx.R6);
            ctx.R5 = 0u;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                { uint a = ctx.R7; uint b = ctx.R5; uint r = a + b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = (int)((a ^ r) & (b ^ r)) < 0; ctx.R0 = r; }
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134233031u;
                Funcs.SetBGPaletteBufferColor(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134233030u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1u;
                { uint a = ctx.R5; uint b = 15u; uint r = a - b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = a >= b; ctx.V = (int)((a ^ b) & (a ^ r)) < 0; }
                if (!(ctx.Z) && (ctx.N == ctx.V)) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
    } else {
        // R6 is free here because the brightness is not needed for unscaled colours, so it is
        // reused to hold the 0xF8 mask.
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.R5 = 0u;
        ctx.R6 = 248;
        while (true) {
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(11, 1, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = Memory.Read8(ctx.R4 + 2u, 1073823745u);
            ctx.R1 = ctx.R6;
            ctx.R1 = ctx.R1 & ctx.R0;
            ctx.R1 = ctx.R1 << 7;
            ctx.R2 = Memory.Read8(ctx.R4 + 1u, 1074806800u);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 & ctx.R2;
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = ctx.R1 | ctx.R0;
            ctx.R2 = Memory.Read8(ctx.R4, 1074806800u);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 & ctx.R2;
            ctx.R0 = ctx.R0 >> 3;
            ctx.R0 = ctx.R0 | ctx.R1;
            ctx.R1 = ctx.R13;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            { uint a = ctx.R7; uint b = ctx.R5; uint r = a + b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = (int)((a ^ r) & (b ^ r)) < 0; ctx.R0 = r; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134232993u;
            Funcs.SetBGPaletteBufferColor(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134232992u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + 4u;
            ctx.R5 = ctx.R5 + 1u;
            { uint a = ctx.R5; uint b = 15u; uint r = a - b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = a >= b; ctx.V = (int)((a ^ b) & (a ^ r)) < 0; }
            if (!(ctx.Z) && (ctx.N == ctx.V)) break;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
    // Drops the scratch slot, then pops the saved R8 value through R3 before the R4–R7 group, the
    // reverse of the order in which they were pushed.
    ctx.R13 = ctx.R13 + 4u;
    { uint loadAddr = ctx.R13; ctx.R3 = Memory.Read32(loadAddr, 3169893616u); ctx.R13 = loadAddr + 4u; }
    ctx.R8 = ctx.R3;
    { uint loadAddr = ctx.R13;
      ctx.R4 = Memory.Read32(loadAddr, 1191200512u);
      ctx.R5 = Memory.Read32(loadAddr + 4u, 1191200512u);
      ctx.R6 = Memory.Read32(loadAddr + 8u, 1191200512u);
      ctx.R7 = Memory.Read32(loadAddr + 12u, 1191200512u);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(loadAddr, 4);
      ctx.R13 = loadAddr + 16u; }
    { uint loadAddr = ctx.R13; ctx.R0 = Memory.Read32(loadAddr, 0u); ctx.R13 = loadAddr + 4u; }
    { uint target = ctx.R0;
      Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
      if ((target & ~1u) != savedLR) {
          // A return target inside this method's own address window throws instead of being
          // dispatched.
          if ((target & ~1u) - 134232914u < 196u) {
              throw Recomp.JumpError("ApplyRowPaletteBrightness", 134233108u, target);
          }
          Recomp.IndirectJump(ctx, target);
      }
    }
}
}
}
