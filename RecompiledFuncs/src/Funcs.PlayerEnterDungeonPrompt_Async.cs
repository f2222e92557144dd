/*
 * Shows a window whose height is worked out from the number of newline bytes in the string passed
 * in R0. It prints that string and two more strings into the window, then runs a cursor menu once
 * per frame until an input bit or a touch flag ends it. The result goes back in R0: 1 if the menu
 * halfword at SP+4+0x18 is zero when the loop exits, and 0 otherwise. Register state lives in ctx
 * and in a 56-byte stack frame that holds a menu block at SP+4 and a touch-input block at SP+0x2c.
 * After every call the method checks Recomp.IsUnwinding and returns at once when TryResumeAt
 * rejects the resume address.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
public static partial class Original {
    public static void PlayerEnterDungeonPrompt_Async(LibRecomp.RecompContext ctx) {
        // The caller's return address, with bit 0 cleared, is captured here so the final jump can
        // tell a normal return from a redirected one.
        uint _linkReg = ctx.R14 & ~1u;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        {
            // Pushes R4, R5, R6 and R14 below SP in ascending order. The epilogue pops them back
            // in the same layout, ending with the saved R14 loaded into R1. SequentialSaving then
            // refunds the cycles for the sequential stores.
            uint t4 = ctx.R13;
            uint t5 = t4 - 16u;
            Memory.Write32(t5, ctx.R4);
            Memory.Write32(t5 + 4u, ctx.R5);
            Memory.Write32(t5 + 8u, ctx.R6);
            Memory.Write32(t5 + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t5, 4);
            ctx.R13 = t4 - 16u;
            // Reserves 56 bytes for locals. SP+4 is the menu block, SP+0x2c the touch-input block,
            // and the word at SP is the extra stack argument for PrintFormattedStringOnWindow.
            ctx.R13 = ctx.R13 - 56u;
            // R5 keeps the string pointer across every later call. R2 starts the height
            // accumulator at 0, and R6 holds the touch block address for
            // ResetTouchScreenMenuInput.
            ctx.R5 = ctx.R0;
            ctx.R2 = 0u;
            ctx.R0 = Memory.Read8(ctx.R5, 0xae0bae0bU);
            ctx.R3 = 0x203B0EC;
            ctx.R6 = ctx.R13 + 0x2cu;
            {
                uint t6 = ctx.R0;
                ctx.Z = t6 == 0;
            }
            // An empty string, whose first byte is 0, skips the scan, so R2 stays 0.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = ctx.R5;
                do {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Scans the string byte by byte until a 0 byte, adding 12 to R2 for each byte
                    // equal to 10. The event check at the top of each pass keeps scheduled events
                    // running during long strings.
                    ctx.R0 = Memory.Read8(ctx.R1, 0xd100d100U);
                    {
                        uint t6 = ctx.R0 - 10u;
                        ctx.Z = t6 == 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 12u;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = ctx.R1 + 1u;
                    ctx.R0 = Memory.Read8(ctx.R1, 0xd1f7d1f7U);
                    {
                        uint t6 = ctx.R0;
                        ctx.Z = t6 == 0;
                    }
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Works out (R2 + 11) / 8, rounded toward zero. The +7 branch only applies if the sum
            // is negative, which makes the arithmetic shift round like signed division. For
            // example, 2 newlines give 24 + 11 = 35, and 35 >> 3 = 4; no newlines gives 11 >> 3 =
            // 1.
            ctx.R2 = ctx.R2 + 11u;
            ctx.R0 = ctx.R2;
            {
                uint t6 = ctx.R2;
                uint t7 = 0u;
                uint t8 = t6 - t7;
                ctx.N = (int)(t8) < 0;
                ctx.V = (int)((t6 ^ t7) & (t6 ^ t8)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R2 + 7u;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 2, 0);
            ctx.R2 = (uint)((int)(ctx.R0) >> 3);
            // The block at 0x203B0EC gets 0x13 - h at +0xa, h at +0xe and +0x10, and 0xe - h at
            // +0x22, where h is the value computed above. With h = 4 these are 15, 4, 4 and 10. A
            // large h makes the subtractions wrap, because only the low 16 bits are stored.
            ctx.R0 = 0x13u;
            ctx.R0 = ctx.R0 - ctx.R2;
            // R4 stays 0 from here until the menu loop. It is used as the zero stack argument and
            // as the zero value for the menu block fields.
            ctx.R4 = 0u;
            Memory.Write16(ctx.R3 + 0xau, (ushort)(ctx.R0));
            Memory.Write16(ctx.R3 + 0x10u, (ushort)(ctx.R2));
            Memory.Write16(ctx.R3 + 0xeu, (ushort)(ctx.R2));
            ctx.R0 = 0xeu;
            ctx.R0 = ctx.R0 - ctx.R2;
            Memory.Write16(ctx.R3 + 0x22u, (ushort)(ctx.R0));
            {
                uint t6 = ctx.R3;
                uint t7 = 0u;
                uint t8 = t6 + t7;
                ctx.C = t8 < t6;
                ctx.V = (int)((t6 ^ t8) & (t7 ^ t8)) < 0;
                ctx.R0 = t8;
            }
            // ShowWindows is called with R0 set to the block just written, and R1 and R2 both set
            // to 1.
            ctx.R1 = 1u;
            {
                uint t6 = 1u;
                ctx.N = (int)(t6) < 0;
                ctx.Z = t6 == 0;
                ctx.R2 = t6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to a value one above the address given to TryResumeAt; each later call
            // follows the same pattern with its own pair.
            ctx.R14 = 134286501u;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286500u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint t6 = 0u;
                ctx.N = (int)(t6) < 0;
                ctx.Z = t6 == 0;
                ctx.R0 = t6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134286507u;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286506u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            // The word at SP is a fifth argument for PrintFormattedStringOnWindow. Here it is 0,
            // R0 = 4, R1 = 0, R2 is the caller's string and R3 = 0.
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R0 = 4u;
            ctx.R1 = 0u;
            {
                uint t6 = ctx.R5;
                uint t7 = 0u;
                uint t8 = t6 + t7;
                ctx.C = t8 < t6;
                ctx.V = (int)((t6 ^ t8) & (t7 ^ t8)) < 0;
                ctx.R2 = t8;
            }
            {
                uint t6 = 0u;
                ctx.N = (int)(t6) < 0;
                ctx.Z = t6 == 0;
                ctx.R3 = t6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134286521u;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286520u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint t6 = 0u;
                ctx.N = (int)(t6) < 0;
                ctx.Z = t6 == 0;
                ctx.R0 = t6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134286527u;
            // sub_80073B8 and sub_80073E0 bracket the printing, first with argument 0 around the
            // caller's string and then with argument 1 around the two fixed strings.
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286526u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint t6 = 1u;
                ctx.N = (int)(t6) < 0;
                ctx.Z = t6 == 0;
                ctx.R0 = t6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134286533u;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286532u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // Prints the string at 0x80D407C with R0 = 0xa, R1 = 0, R3 = 1 and a zero stack word.
            ctx.R2 = 0x80D407C;
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R0 = 0xau;
            ctx.R1 = 0u;
            {
                uint t6 = 1u;
                ctx.N = (int)(t6) < 0;
                ctx.Z = t6 == 0;
                ctx.R3 = t6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134286547u;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286546u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // Prints the string at 0x80D4080 with the same arguments except R1 = 0xc.
            ctx.R2 = 0x80D4080;
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R0 = 0xau;
            ctx.R1 = 0xcu;
            {
                uint t6 = 1u;
                ctx.N = (int)(t6) < 0;
                ctx.Z = t6 == 0;
                ctx.R3 = t6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134286561u;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286560u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint t6 = 1u;
                ctx.N = (int)(t6) < 0;
                ctx.Z = t6 == 0;
                ctx.R0 = t6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134286567u;
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286566u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 3, 3, 11, 0);
            // Fills the menu block at SP+4. Offset 0 is a word set to 1. The halfwords at +8 and
            // +0xa are 8, +0x18 is 1, and +0x1a and +0x1c are 2. Offsets +4, +6, +0xc, +0xe,
            // +0x14, +0x16, +0x1e and +0x20 are 0. sub_80137B0 then receives this block with R1 =
            // 0x18.
            ctx.R0 = ctx.R13 + 4u;
            ctx.R2 = 1u;
            Memory.Write16(ctx.R0 + 0x18u, (ushort)(ctx.R2));
            ctx.R1 = 2u;
            Memory.Write16(ctx.R0 + 0x1au, (ushort)(ctx.R1));
            Memory.Write16(ctx.R0 + 0x1cu, (ushort)(ctx.R1));
            Memory.Write16(ctx.R0 + 0x1eu, (ushort)(ctx.R4));
            Memory.Write16(ctx.R0 + 0x20u, (ushort)(ctx.R4));
            Memory.Write16(ctx.R0 + 4u, (ushort)(ctx.R4));
            Memory.Write16(ctx.R0 + 6u, (ushort)(ctx.R4));
            Memory.Write32(ctx.R13 + 4u, ctx.R2);
            Memory.Write16(ctx.R0 + 0xcu, (ushort)(ctx.R4));
            Memory.Write16(ctx.R0 + 0xeu, (ushort)(ctx.R4));
            Memory.Write16(ctx.R0 + 0x14u, (ushort)(ctx.R4));
            Memory.Write16(ctx.R0 + 0x16u, (ushort)(ctx.R4));
            ctx.R1 = 8u;
            Memory.Write16(ctx.R0 + 8u, (ushort)(ctx.R1));
            Memory.Write16(ctx.R0 + 0xau, (ushort)(ctx.R1));
            {
                uint t6 = 0x18u;
                ctx.N = (int)(t6) < 0;
                ctx.Z = t6 == 0;
                ctx.R1 = t6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134286609u;
            Funcs.sub_80137B0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286608u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint t6 = ctx.R6;
                uint t7 = 0u;
                uint t8 = t6 + t7;
                ctx.N = (int)(t8) < 0;
                ctx.Z = t8 == 0;
                ctx.C = t8 < t6;
                ctx.V = (int)((t6 ^ t8) & (t7 ^ t8)) < 0;
                // ResetTouchScreenMenuInput gets the touch block at SP+0x2c. The loop later reads
                // its byte at offset 1 (SP+0x2d) as an exit flag.
                ctx.R0 = t8;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134286615u;
            Funcs.ResetTouchScreenMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286614u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            // R4 points at the halfwords read each frame: +4 for the cursor bits and +2 for the
            // confirm bit. R4 is callee-saved here, so it survives the calls in the loop.
            ctx.R4 = 0x20255F0;
            // Each frame redraws the cursor sprite and runs WorldMap_RunFrameActions before any
            // input is tested. Input only changes the menu from the next pass on.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = ctx.R13 + 4u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134286623u;
                Funcs.AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286622u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134286627u;
                Funcs.WorldMap_RunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286626u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // If bit 0x80 of the halfword at R4+4 is set, the cursor moves down and a sound
                // plays; bit 0x40 is tested next for up. When both bits are set, both moves happen
                // in the same frame.
                ctx.R1 = Loads.Halfword(ctx.R4 + 0x4u, 0x40084008U);
                ctx.R0 = 0x80u;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint t6 = ctx.R0;
                    uint t7 = 0u;
                    uint t8 = t6 - t7;
                    ctx.N = (int)(t8) < 0;
                    ctx.Z = t8 == 0;
                    ctx.C = t6 >= t7;
                    ctx.V = (int)((t6 ^ t7) & (t6 ^ t8)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13 + 4u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134286643u;
                    Funcs.MoveMenuCursorDown(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286642u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134286647u;
                    Funcs.PlayCursorUpDownSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286646u)) {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Halfword(ctx.R4 + 0x4u, 0x40084008U);
                ctx.R0 = 0x40u;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint t6 = ctx.R0;
                    uint t7 = 0u;
                    uint t8 = t6 - t7;
                    ctx.N = (int)(t8) < 0;
                    ctx.Z = t8 == 0;
                    ctx.C = t6 >= t7;
                    ctx.V = (int)((t6 ^ t7) & (t6 ^ t8)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13 + 4u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134286663u;
                    Funcs.MoveMenuCursorUp(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286662u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134286667u;
                    Funcs.PlayCursorUpDownSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286666u)) {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Bit 0 of the halfword at R4+2 ends the loop. Without it, a nonzero byte at
                // SP+0x2d also ends it; otherwise the loop runs another frame.
                ctx.R1 = Loads.Halfword(ctx.R4 + 0x2u, 0x40084008U);
                ctx.R0 = 0x1u;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint t6 = ctx.R0;
                    uint t7 = 0u;
                    uint t8 = t6 - t7;
                    ctx.N = (int)(t8) < 0;
                    ctx.Z = t8 == 0;
                    ctx.C = t6 >= t7;
                    ctx.V = (int)((t6 ^ t7) & (t6 ^ t8)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R13;
                ctx.R0 = ctx.R0 + 0x2du;
                ctx.R0 = Memory.Read8(ctx.R0, 0xd0dcd0dcU);
                {
                    uint t6 = ctx.R0;
                    uint t7 = 0u;
                    uint t8 = t6 - t7;
                    ctx.N = (int)(t8) < 0;
                    ctx.Z = t8 == 0;
                    ctx.C = t6 >= t7;
                    ctx.V = (int)((t6 ^ t7) & (t6 ^ t8)) < 0;
                }
                if (!ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134286691u;
            // The accept sound plays on both exit paths, whether the loop ended through the input
            // bit or the touch byte.
            Funcs.PlayAcceptSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286690u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R13 + 4u;
            ctx.R1 = 0x18u;
            // Reads the menu halfword at SP+4+0x18, sign-extended. It was set to 1 before the
            // loop, and the cursor calls get the block that holds it.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xd009d009U);
            {
                uint t6 = ctx.R0;
                uint t7 = 0u;
                uint t8 = t6 - t7;
                ctx.Z = t8 == 0;
                ctx.C = t6 >= t7;
                ctx.V = (int)((t6 ^ t7) & (t6 ^ t8)) < 0;
            }
            // Zero gives R0 = 1 and any other value gives R0 = 0, so the result inverts that
            // field.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    uint t6 = 1u;
                    ctx.N = (int)(t6) < 0;
                    ctx.Z = t6 == 0;
                    ctx.R0 = t6;
                }
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint t6 = 0u;
                    ctx.N = (int)(t6) < 0;
                    ctx.Z = t6 == 0;
                    ctx.R0 = t6;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the 56-byte frame and restores R4, R5 and R6. The saved R14 is then popped
            // into R1 and used as the jump target, so R1 does not keep its value on return.
            ctx.R13 = ctx.R13 + 56u;
            {
                uint t6 = ctx.R13;
                uint t7 = t6;
                ctx.R4 = Memory.Read32(t7, 0x47084708U);
                ctx.R5 = Memory.Read32(t7 + 4u, 0x47084708U);
                ctx.R6 = Memory.Read32(t7 + 8u, 0x47084708U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t7, 3);
                ctx.R13 = t6 + 0xcu;
                {
                    uint t8 = ctx.R13;
                    uint t9 = t8;
                    ctx.R1 = Memory.Read32(t9, 0u);
                    ctx.R13 = t8 + 4u;
                }
                uint _target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
                // The popped target is compared with the address captured at entry. A match simply
                // returns; a target inside this method's range throws; anything else goes to
                // IndirectJump.
                if ((_target & ~1u) != _linkReg) {
                    if ((_target & ~1u) - 0x8010c5au < 0x130) {
                        throw Recomp.JumpError("PlayerEnterDungeonPrompt_Async", 134286728, _target);
                    }
                    Recomp.IndirectJump(ctx, _target);
                }
            }
        }
    }
}
}
