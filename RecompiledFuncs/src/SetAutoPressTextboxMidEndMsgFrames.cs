/*
 * Handles text-box state through a structure whose address is read from a fixed memory word; every
 * method works on the CPU state carried in ctx. Each method charges its cost to Scheduler.Cycles,
 * runs pending events once NextEvent is reached, saves R14 on the descending stack at R13 before
 * any nested call, and returns by popping that word and comparing it with the entry return
 * address. The shared structure is used at offsets +0, +4, +8 and +12, and as ten 36-byte records
 * starting at +1084. The two ScriptClearTextbox variants read the word at +0 and either print
 * through ScriptPrintTextInternal or fall back to SetTextboxType(0, 1). The portrait methods reset
 * one record, or all ten, to fixed blank values.
 */
using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
        
            /// <summary>
            /// Stores R0 at +4 and R1 at +8 of the shared structure, then calls
            /// SetDialogueBoxAutoPressFrames with the same R0 and R1. The exit pops the saved
            /// return address into R0, so the callee's R0 is not handed back to the caller.
            /// </summary>
            public static void SetAutoPressTextboxMidEndMsgFrames(RecompContext ctx)
            {
                // Bit 0 of R14 is the Thumb-state flag; it is cleared here so the exit can compare
                // the popped target with the entry return address and finish with a plain C#
                // return.
                uint LR = ctx.R14 & ~1u;
                // The cycle cost is charged before any register work, so pending events run first
                // whenever this charge reaches NextEvent.
                Scheduler.Cycles += 2 + ROMFetch(1,2,2,4,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                {
                    // R14 is pushed because the nested call overwrites it; the matching pop near
                    // the end reads this same word back.
                    uint __sp = ctx.R13;
                    Write32(__sp - 4, ctx.R14);
                    ctx.R13 = __sp - 4;
                }
                ctx.R2 = 50338660u;
                // R2 now holds the structure address read from the fixed word, and the two stores
                // below use it as their base.
                ctx.R2 = LibRecomp.Loads.Word(ctx.R2, 1620140177u);
                // R0 and R1 still hold the caller's arguments here, so they are both stored and
                // passed on unchanged to the callee.
                Write32(ctx.R2 + 4, ctx.R0);
                Write32(ctx.R2 + 8, ctx.R1);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // This is the return address inside this method with the Thumb bit set; with bit 0
                // cleared it is 0x0809A746, which is 134850374, the value passed to TryResumeAt
                // below.
                ctx.R14 = 0x0809A747;
                Funcs.SetDialogueBoxAutoPressFrames(ctx);
                // If an unwind is under way and this return point cannot take it over, the method
                // leaves at once without popping its stack word or charging any further cycles.
                if (IsUnwinding && !TryResumeAt(134850374u)) return;
                Scheduler.Cycles += 1 + ROMFetch(0,0,1,0,1);
                {
                    uint __sp = ctx.R13;
                    uint __address = __sp;
                    ctx.R0 = Read32(__address, 0u);
                    ctx.R13 = __sp + 4;
                }
                // The popped word becomes the branch target, and JumpCycles charges extra cycles
                // according to its Thumb bit.
                uint __jump_or_call_target = ctx.R0;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__jump_or_call_target, (__jump_or_call_target & 1) != 0);
                // A normal return ends here. A mismatched target inside this method's own address
                // range throws JumpError, and any other mismatched target is dispatched through
                // IndirectJump.
                if ((__jump_or_call_target & ~1u) != LR)
                {
                    if ((__jump_or_call_target & ~1u) >= 0x0809A73A && (__jump_or_call_target & ~1u) <= 0x0809A74F) throw Recomp.JumpError("SetAutoPressTextboxMidEndMsgFrames", 0x0809A748, __jump_or_call_target);
                    else Recomp.IndirectJump(ctx, __jump_or_call_target);
                }
            }
            /// <summary>
            /// Passes the address of field +12 of the shared structure to IsTextboxOpen_809B40C and
            /// returns that call's result cut down to its low byte.
            /// </summary>
            public static void IsTextboxOpen_809A750(RecompContext ctx)
            {
                uint LR = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + ROMFetch(3,2,1,2,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                {
                    uint __sp = ctx.R13;
                    Write32(__sp - 4, ctx.R14);
                    ctx.R13 = __sp - 4;
                }
                ctx.R0 = 50338660u;
                // R0 becomes the structure address read from the fixed word, the same pointer used
                // by every method here.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4026593280u);
                {
                    // This addition sets N, Z, C and V as a flag-setting add would. For example, a
                    // base of 0x100 gives 0x10C with all four flags clear.
                    uint sum = ctx.R0 + 12u;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ sum) & (12u ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x0809A75D;
                Funcs.IsTextboxOpen_809B40C(ctx);
                if (IsUnwinding && !TryResumeAt(134850396u)) return;
                Scheduler.Cycles += 1 + ROMFetch(2,0,1,0,1);
                // A left shift by 24 followed by a logical right shift by 24 keeps only bits 0 to
                // 7. For example, 0x00000301 becomes 0x01, and Z then reports whether that byte is
                // zero.
                ctx.R0 = (uint)(((int)ctx.R0) << 24);
                ctx.C = (ctx.R0 & 0x800000u) != 0;
                ctx.R0 = (ctx.R0 >> 24);
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = (ctx.R0) == 0;
                {
                    uint __sp = ctx.R13;
                    uint __address = __sp;
                    // The return address is popped into R1 rather than R0, so the byte result
                    // computed above survives the return.
                    ctx.R1 = Read32(__address, 459545444u);
                    ctx.R13 = __sp + 4;
                }
                uint __jump_or_call_target = ctx.R1;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__jump_or_call_target, (__jump_or_call_target & 1) != 0);
                if ((__jump_or_call_target & ~1u) != LR)
                {
                    if ((__jump_or_call_target & ~1u) >= 0x0809A752 && (__jump_or_call_target & ~1u) <= 0x0809A767) throw Recomp.JumpError("IsTextboxOpen_809A750", 0x0809A762, __jump_or_call_target);
                    else Recomp.IndirectJump(ctx, __jump_or_call_target);
                }
            }
            /// <summary>
            /// Leaf routine with no stack use: it sets R0 to 0 with N clear and Z set, then returns
            /// directly through the R14 it was given.
            /// </summary>
            public static void sub_809A768(RecompContext ctx)
            {
                uint LR = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(2,0,0,0,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = ctx.R0 == 0;
                uint __jump_or_call_target = ctx.R14;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__jump_or_call_target, (__jump_or_call_target & 1) != 0);
                if ((__jump_or_call_target & ~1u) != LR)
                {
                    if ((__jump_or_call_target & ~1u) >= 0x0809A76A && (__jump_or_call_target & ~1u) <= 0x0809A76B) throw Recomp.JumpError("sub_809A768", 0x0809A76A, __jump_or_call_target);
                    else Recomp.IndirectJump(ctx, __jump_or_call_target);
                }
            }
            /// <summary>
            /// Chooses its action from the word at +0 of the shared structure. A value of 1 or 2
            /// calls ScriptPrintTextInternal with R1 = 132, and a value of 3 makes the same call
            /// with R1 = 4; both return the low byte of the result. A value of 0, or any unsigned
            /// value of 4 or more, calls SetTextboxType(0, 1) and returns 0.
            /// </summary>
            public static void ScriptClearTextbox(RecompContext ctx)
            {
                uint LR = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + ROMFetch(2,2,1,3,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                {
                    uint __sp = ctx.R13;
                    Write32(__sp - 4, ctx.R14);
                    ctx.R13 = __sp - 4;
                }
                ctx.R0 = 50338660u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 687941889u);
                // R1 is loaded from offset 0 of the structure, and R0 keeps the structure base for
                // the +12 argument built later.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 3541422869u);
                {
                    // The compare is unsigned, so C is clear only when R1 is 0. That case goes
                    // straight to the SetTextboxType path.
                    uint diff = ctx.R1 - 1u;
                    ctx.C = ctx.R1 >= 1u;
                    ctx.V = (int)((ctx.R1 ^ 1u) & (ctx.R1 ^ diff)) < 0;
                }
                bool printText;
                if (!ctx.C)
                {
                    Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                    printText = false;
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(2,0,0,0,0);
                    {
                        uint diff = ctx.R1 - 2u;
                        ctx.Z = diff == 0;
                        ctx.C = ctx.R1 >= 2u;
                    }
                    // C clear or Z set means R1 is at most 2; together with the earlier test this
                    // path covers only 1 and 2.
                    if (!ctx.C || ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                        Scheduler.Cycles += ROMFetch(4,0,0,0,0);
                        ctx.R0 = ctx.R0 + 12u;
                        ctx.R2 = 1u;
                        {
                            // Negating 1 leaves 0xFFFFFFFF in R2 as the third print argument; C
                            // ends clear because 0 is below 1.
                            uint result = 0u - ctx.R2;
                            ctx.C = 0u >= ctx.R2;
                            ctx.V = (int)((0u ^ ctx.R2) & (0u ^ result)) < 0;
                            ctx.R2 = result;
                        }
                        ctx.R1 = 132u;
                        printText = true;
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(2,0,0,0,0);
                        {
                            uint diff = ctx.R1 - 3u;
                            ctx.Z = diff == 0;
                            ctx.C = ctx.R1 >= 3u;
                            ctx.V = (int)((ctx.R1 ^ 3u) & (ctx.R1 ^ diff)) < 0;
                        }
                        // Only an exact 3 prints here; any other value, such as 7 or 0xFFFFFFFF,
                        // takes the SetTextboxType path.
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                            printText = false;
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(5,0,0,0,0);
                            ctx.R0 = ctx.R0 + 12u;
                            ctx.R2 = 1u;
                            {
                                uint result = 0u - ctx.R2;
                                ctx.C = 0u >= ctx.R2;
                                ctx.V = (int)((0u ^ ctx.R2) & (0u ^ result)) < 0;
                                ctx.R2 = result;
                            }
                            ctx.R1 = 4u;
                            Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                            printText = true;
                        }
                    }
                }
                if (printText)
                {
                    Scheduler.Cycles += ROMFetch(3,0,0,0,0);
                    // R3 is set to 0 as the fourth argument, so ScriptPrintTextInternal receives
                    // R0 = base + 12, R1 = 132 or 4, R2 = 0xFFFFFFFF and R3 = 0.
                    ctx.R3 = 0u;
                    ctx.N = false;
                    ctx.Z = ctx.R3 == 0;
                    Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                    ctx.R14 = 0x0809A79F;
                    Funcs.ScriptPrintTextInternal(ctx);
                    if (IsUnwinding && !TryResumeAt(134850462u)) return;
                    Scheduler.Cycles += ROMFetch(3,0,0,0,0);
                    // The print result is cut down to its low byte, as in IsTextboxOpen_809A750.
                    // For example, 0x00000100 becomes 0, which sets Z.
                    ctx.R0 = (uint)(((int)ctx.R0) << 24);
                    ctx.C = (ctx.R0 & 0x800000u) != 0;
                    ctx.R0 = (ctx.R0 >> 24);
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = (ctx.R0) == 0;
                    Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(4,0,0,0,0);
                    // SetTextboxType receives R0 = 0 and R1 = 1. Whatever it leaves in R0 is then
                    // overwritten with 0 below, so this path always returns 0.
                    ctx.R0 = 0u;
                    ctx.R1 = 1u;
                    ctx.N = false;
                    ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                    ctx.R14 = 0x0809A7AD;
                    Funcs.SetTextboxType(ctx);
                    if (IsUnwinding && !TryResumeAt(134850476u)) return;
                    Scheduler.Cycles += ROMFetch(1,0,0,0,0);
                    ctx.R0 = 0u;
                    ctx.N = false;
                    ctx.Z = ctx.R0 == 0;
                }
                Scheduler.Cycles += 1 + ROMFetch(0,0,1,0,1);
                {
                    uint __sp = ctx.R13;
                    uint __address = __sp;
                    // The return address is popped into R1 so that R0 still carries the result of
                    // whichever branch ran.
                    ctx.R1 = Read32(__address, 0u);
                    ctx.R13 = __sp + 4;
                }
                uint __jump_or_call_target = ctx.R1;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__jump_or_call_target, (__jump_or_call_target & 1) != 0);
                if ((__jump_or_call_target & ~1u) != LR)
                {
                    if ((__jump_or_call_target & ~1u) >= 0x0809A76E && (__jump_or_call_target & ~1u) <= 0x0809A7B1) throw Recomp.JumpError("ScriptClearTextbox", 0x0809A7B0, __jump_or_call_target);
                    else Recomp.IndirectJump(ctx, __jump_or_call_target);
                }
            }
            /// <summary>
            /// Tests the word at +0 in the opposite order from ScriptClearTextbox. Values 1 to 3
            /// all print with R1 = 4 and return the result's low byte; 0, or any unsigned value
            /// above 3, calls SetTextboxType(0, 1) and returns 0.
            /// </summary>
            public static void ScriptClearTextbox2(RecompContext ctx)
            {
                uint LR = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + ROMFetch(2,2,1,3,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                {
                    uint __sp = ctx.R13;
                    Write32(__sp - 4, ctx.R14);
                    ctx.R13 = __sp - 4;
                }
                ctx.R0 = 50338660u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 688072963u);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 3624785933u);
                {
                    uint diff = ctx.R1 - 3u;
                    ctx.Z = diff == 0;
                    ctx.C = ctx.R1 >= 3u;
                    ctx.V = (int)((ctx.R1 ^ 3u) & (ctx.R1 ^ diff)) < 0;
                }
                // Only the print branch sets textPrinted, so both skip paths fall into the
                // SetTextboxType block below.
                bool textPrinted = false;
                // C set with Z clear means R1 is above 3 when read as unsigned. For example, 5
                // skips printing.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(2,0,0,0,0);
                    {
                        uint diff = ctx.R1 - 1u;
                        ctx.C = ctx.R1 >= 1u;
                        ctx.V = (int)((ctx.R1 ^ 1u) & (ctx.R1 ^ diff)) < 0;
                    }
                    // After ruling out values above 3, only 0 leaves C clear and skips printing.
                    if (!ctx.C)
                    {
                        Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(7,0,0,0,0);
                        // These are the same print arguments that ScriptClearTextbox builds for a
                        // value of 3: base + 12, 4, 0xFFFFFFFF and 0.
                        ctx.R0 = ctx.R0 + 12u;
                        ctx.R2 = 1u;
                        {
                            uint result = 0u - ctx.R2;
                            ctx.C = 0u >= ctx.R2;
                            ctx.V = (int)((0u ^ ctx.R2) & (0u ^ result)) < 0;
                            ctx.R2 = result;
                        }
                        ctx.R1 = 4u;
                        ctx.R3 = 0u;
                        ctx.N = false;
                        ctx.Z = ctx.R3 == 0;
                        Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x0809A7D3;
                        Funcs.ScriptPrintTextInternal(ctx);
                        if (IsUnwinding && !TryResumeAt(134850514u)) return;
                        Scheduler.Cycles += ROMFetch(3,0,0,0,0);
                        ctx.R0 = (uint)(((int)ctx.R0) << 24);
                        ctx.C = (ctx.R0 & 0x800000u) != 0;
                        ctx.R0 = (ctx.R0 >> 24);
                        ctx.N = (int)(ctx.R0) < 0;
                        ctx.Z = (ctx.R0) == 0;
                        Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                        textPrinted = true;
                    }
                }
                if (!textPrinted)
                {
                    Scheduler.Cycles += ROMFetch(4,0,0,0,0);
                    ctx.R0 = 0u;
                    ctx.R1 = 1u;
                    ctx.N = false;
                    ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                    ctx.R14 = 0x0809A7E5;
                    Funcs.SetTextboxType(ctx);
                    if (IsUnwinding && !TryResumeAt(134850532u)) return;
                    Scheduler.Cycles += ROMFetch(1,0,0,0,0);
                    ctx.R0 = 0u;
                    ctx.N = false;
                    ctx.Z = ctx.R0 == 0;
                }
                Scheduler.Cycles += 1 + ROMFetch(0,0,1,0,1);
                {
                    uint __sp = ctx.R13;
                    uint __address = __sp;
                    ctx.R1 = Read32(__address, 0u);
                    ctx.R13 = __sp + 4;
                }
                uint __jump_or_call_target = ctx.R1;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__jump_or_call_target, (__jump_or_call_target & 1) != 0);
                if ((__jump_or_call_target & ~1u) != LR)
                {
                    if ((__jump_or_call_target & ~1u) >= 0x0809A7B6 && (__jump_or_call_target & ~1u) <= 0x0809A7E9) throw Recomp.JumpError("ScriptClearTextbox2", 0x0809A7E8, __jump_or_call_target);
                    else Recomp.IndirectJump(ctx, __jump_or_call_target);
                }
            }
            /// <summary>
            /// Resets all ten 36-byte records starting at +1084 of the shared structure to blank
            /// values. Unlike ResetTextboxPortrait, it clears each record's +32 word directly and
            /// calls no other method.
            /// </summary>
            public static void ResetAllTextboxPortraits(RecompContext ctx)
            {
                uint LR = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + ROMFetch(7,4,2,3,1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                {
                    uint __sp = ctx.R13;
                    // R4, R5, R6 and R14 are stored as four consecutive words below R13.
                    // SequentialSaving then takes back cycles for the sequential part of the
                    // burst.
                    uint __address = __sp - 16;
                    Write32(__address, ctx.R4);
                    Write32(__address + 4, ctx.R5);
                    Write32(__address + 8, ctx.R6);
                    Write32(__address + 12, ctx.R14);
                    Scheduler.Cycles -= SequentialSaving(__address, 4);
                    ctx.R13 = __sp - 16;
                }
                ctx.R0 = 50338660u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 411113601u);
                ctx.R2 = 1084u;
                // R1 points at the first record and advances by 36 on each pass of the loop.
                ctx.R1 = ctx.R0 + ctx.R2;
                ctx.R0 = 65535u;
                // Constants are held in registers for the loop: R6 = 0xFFFF, R5 = 255, R2 and R3 =
                // 0, and R4 = 9 as a countdown.
                ctx.R6 = ctx.R0;
                ctx.R3 = 0u;
                ctx.R2 = 0u;
                ctx.R4 = 9u;
                ctx.R5 = 255u;
                while (true)
                {
                    Scheduler.Cycles += 2 + ROMFetch(3,2,3,11,1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                    // ORing with 0xFFFF makes the stored halfword 0xFFFF whatever it held before;
                    // the read still takes place.
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1, 2148040712u);
                    ctx.R0 = ctx.R0 | ctx.R6;
                    Write16(ctx.R1, (ushort)ctx.R0);
                    Write16(ctx.R1 + 2, (ushort)ctx.R2);
                    Write8(ctx.R1 + 4, (byte)ctx.R3);
                    Write8(ctx.R1 + 5, (byte)ctx.R3);
                    // Likewise, ORing with 255 makes the byte at +6 always 0xFF.
                    ctx.R0 = Read8(ctx.R1 + 6u, 1904767368u);
                    ctx.R0 = ctx.R0 | ctx.R5;
                    Write8(ctx.R1 + 6, (byte)ctx.R0);
                    Write8(ctx.R1 + 7, (byte)ctx.R3);
                    // Offsets +8 to +23 and +32 are cleared, while bytes +24 to +27 and +29 to +31
                    // are left untouched.
                    Write32(ctx.R1 + 8, ctx.R2);
                    Write32(ctx.R1 + 12, ctx.R2);
                    Write32(ctx.R1 + 16, ctx.R2);
                    Write32(ctx.R1 + 20, ctx.R2);
                    Write8(ctx.R1 + 28, (byte)ctx.R3);
                    Write32(ctx.R1 + 32, ctx.R2);
                    ctx.R4 = ctx.R4 - 1u;
                    ctx.R1 = ctx.R1 + 36u;
                    {
                        uint val = ctx.R4;
                        uint diff = val - 0u;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0;
                        ctx.C = val >= 0u;
                        ctx.V = (int)((val ^ 0u) & (val ^ diff)) < 0;
                        // V is always clear here because diff equals val, so the loop stops when
                        // R4 turns negative. Starting from 9, the tenth pass brings it to -1, so
                        // ten records at +1084 to +1408 are reset and R1 ends at +1444.
                        if (ctx.N != ctx.V) break;
                    }
                    Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                }
                Scheduler.Cycles += 2 + ROMFetch(0,0,1,1,1);
                {
                    uint __sp = ctx.R13;
                    uint __address = __sp;
                    // Restores the caller's R4 to R6 from the first three pushed words. The fourth
                    // word, the saved R14, is popped separately into R0 and used as the return
                    // target.
                    ctx.R4 = Read32(__address, 1191200512u);
                    ctx.R5 = Read32(__address + 4, 1191200512u);
                    ctx.R6 = Read32(__address + 8, 1191200512u);
                    Scheduler.Cycles -= SequentialSaving(__address, 3);
                    ctx.R13 = __sp + 12;
                }
                {
                    uint __sp = ctx.R13;
                    uint __address = __sp;
                    ctx.R0 = Read32(__address, 459545444u);
                    ctx.R13 = __sp + 4;
                }
                uint __jump_or_call_target = ctx.R0;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__jump_or_call_target, (__jump_or_call_target & 1) != 0);
                if ((__jump_or_call_target & ~1u) != LR)
                {
                    if ((__jump_or_call_target & ~1u) >= 0x0809A7EE && (__jump_or_call_target & ~1u) <= 0x0809A83B) throw Recomp.JumpError("ResetAllTextboxPortraits", 0x0809A82E, __jump_or_call_target);
                    else Recomp.IndirectJump(ctx, __jump_or_call_target);
                }
            }
            /// <summary>
            /// Resets the single record whose index arrives in R0. Both name-like 80-byte slots
            /// belonging to that index receive a copy from one fixed source address, and any
            /// nonzero handle stored at +32 is closed and then zeroed.
            /// </summary>
            public static void ResetTextboxPortrait(RecompContext ctx)
            {
                uint LR = ctx.R14 & ~1u;
                Scheduler.Cycles += 6 + ROMFetch(13,8,9,9,6);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                {
                    uint __sp = ctx.R13;
                    // Five words are pushed: R4 to R7 and R14. R7 is used as a zero that must keep
                    // its value across the nested calls.
                    uint __address = __sp - 20;
                    Write32(__address, ctx.R4);
                    Write32(__address + 4, ctx.R5);
                    Write32(__address + 8, ctx.R6);
                    Write32(__address + 12, ctx.R7);
                    Write32(__address + 16, ctx.R14);
                    Scheduler.Cycles -= SequentialSaving(__address, 5);
                    ctx.R13 = __sp - 20;
                }
                // The shift pair sign-extends the low 16 bits of R0. For example, 5 stays 5, while
                // 0x0001FFFF becomes 0xFFFFFFFF, which is -1.
                ctx.R0 = (uint)(((int)ctx.R0) << 16);
                ctx.R0 = (uint)(((int)ctx.R0) >> 16);
                ctx.R2 = 50338660u;
                // The shifts and add compute R0 × 9 × 4, that is R0 × 36, plus 1084. For example,
                // index 2 gives 72 + 1084 = 1156, so R6 points at the third record.
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 2;
                ctx.R3 = 1084u;
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R2 = LibRecomp.Loads.Word(ctx.R2, 1226131733u);
                ctx.R6 = ctx.R2 + ctx.R1;
                ctx.R1 = 65535u;
                // The record gets the same values as in ResetAllTextboxPortraits, except that +0
                // is written as 0xFFFF without being read first, and +32 is handled after the
                // copies.
                Write16(ctx.R6, (ushort)ctx.R1);
                ctx.R2 = 0u;
                ctx.R7 = 0u;
                Write16(ctx.R6 + 2, (ushort)ctx.R7);
                Write8(ctx.R6 + 4, (byte)ctx.R2);
                Write8(ctx.R6 + 5, (byte)ctx.R2);
                ctx.R1 = 255u;
                Write8(ctx.R6 + 6, (byte)ctx.R1);
                Write8(ctx.R6 + 7, (byte)ctx.R2);
                Write32(ctx.R6 + 8, ctx.R7);
                Write32(ctx.R6 + 12, ctx.R7);
                Write32(ctx.R6 + 16, ctx.R7);
                Write32(ctx.R6 + 20, ctx.R7);
                Write8(ctx.R6 + 28, (byte)ctx.R2);
                // R4 = R0 × 5 × 16 = R0 × 80. For example, index 2 gives 160, which is the offset
                // into both slot areas.
                ctx.R4 = ctx.R0 << 2;
                ctx.R4 = ctx.R4 + ctx.R0;
                ctx.R4 = ctx.R4 << 4;
                // The first copy's destination is 33742744 + R0 × 80.
                ctx.R0 = 33742744u;
                ctx.R0 = ctx.R4 + ctx.R0;
                ctx.R5 = 135356764u;
                {
                    // The add of 0 copies R5, the fixed source address, into R1 as strcpy's second
                    // argument and sets flags from it.
                    uint sum = ctx.R5 + 0u;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < ctx.R5;
                    ctx.V = (int)((ctx.R5 ^ sum) & (0u ^ sum)) < 0;
                    ctx.R1 = sum;
                }
                Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x0809A883;
                Funcs.strcpy(ctx);
                if (IsUnwinding && !TryResumeAt(134850690u)) return;
                Scheduler.Cycles += 1 + ROMFetch(5,1,1,0,1);
                // The second destination is R0 × 80 + 33743544, exactly 800 bytes past the first.
                // Its source is taken again from R5.
                ctx.R0 = 33743544u;
                ctx.R4 = ctx.R4 + ctx.R0;
                ctx.R0 = ctx.R4;
                {
                    uint sum = ctx.R5 + 0u;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < ctx.R5;
                    ctx.V = (int)((ctx.R5 ^ sum) & (0u ^ sum)) < 0;
                    ctx.R1 = sum;
                }
                Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x0809A88F;
                Funcs.strcpy(ctx);
                if (IsUnwinding && !TryResumeAt(134850702u)) return;
                Scheduler.Cycles += 1 + ROMFetch(1,0,1,0,1);
                // The +32 word is tested for zero. Only a nonzero value is passed to CloseFile;
                // after that call the field is overwritten with R7, which this method set to 0
                // earlier.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R6 + 32, 3489845250u);
                {
                    uint val = ctx.R0;
                    uint diff = val - 0u;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = val >= 0u;
                    ctx.V = (int)((val ^ 0u) & (val ^ diff)) < 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(2,0,0,0,0);
                    Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                    ctx.R14 = 0x0809A899;
                    Funcs.CloseFile(ctx);
                    if (IsUnwinding && !TryResumeAt(134850712u)) return;
                    Scheduler.Cycles += ROMFetch(0,1,0,0,0);
                    Write32(ctx.R6 + 32, ctx.R7);
                }
                Scheduler.Cycles += 2 + ROMFetch(0,0,1,1,1);
                {
                    uint __sp = ctx.R13;
                    uint __address = __sp;
                    // Restores R4 to R7 from the first four pushed words, and the saved R14 is
                    // then popped into R0 for the return check.
                    ctx.R4 = Read32(__address, 1191200512u);
                    ctx.R5 = Read32(__address + 4, 1191200512u);
                    ctx.R6 = Read32(__address + 8, 1191200512u);
                    ctx.R7 = Read32(__address + 12, 1191200512u);
                    Scheduler.Cycles -= SequentialSaving(__address, 4);
                    ctx.R13 = __sp + 16;
                }
                {
                    uint __sp = ctx.R13;
                    uint __address = __sp;
                    ctx.R0 = Read32(__address, 459545444u);
                    ctx.R13 = __sp + 4;
                }
                uint __jump_or_call_target = ctx.R0;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__jump_or_call_target, (__jump_or_call_target & 1) != 0);
                if ((__jump_or_call_target & ~1u) != LR)
                {
                    if ((__jump_or_call_target & ~1u) >= 0x0809A83E && (__jump_or_call_target & ~1u) <= 0x0809A8B7) throw Recomp.JumpError("ResetTextboxPortrait", 0x0809A89E, __jump_or_call_target);
                    else Recomp.IndirectJump(ctx, __jump_or_call_target);
                }
            }
        
        }
    }
}
