/*
 * Walks a byte string of format codes, each introduced by the byte 35, and applies each code to a
 * layout state block addressed by R2, returning in R0 the string position where it stopped. On
 * entry R0 points to a record of signed halfwords that two codes read, R1 is the string and R2 the
 * state. These stay in R8, R4 and R5 for the whole loop. Each pass reads the byte after 35 and
 * compares it against a chain of values. A match updates fields of the state, calls
 * InterpretColorChar, GetStringLineWidth, sub_800915C or a handler stored in the state, and
 * advances R4 past the code; anything else leaves the loop. The epilogue restores the saved
 * registers and returns through the saved link value, falling back to Recomp.IndirectJump when
 * that value differs from the entry R14.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // 0x080091AE
        public static void HandleCharFormatInternal(RecompContext ctx) {
            // The link register's low bit marks Thumb state; clearing it gives the address
            // compared against the popped return target at the end, so an unchanged return becomes
            // a plain C# return rather than an indirect jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // Cycle charges are added as instructions run, and whenever the running count reaches
            // Scheduler.NextEvent, Recomp.HandleEvents is run before continuing.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Saves R4 to R7 and R14 as five words below the stack pointer, lowest register at the
            // lowest address, matching the pop order in the epilogue.
            uint stackPointer = ctx.R13;
            uint lowPushBase = stackPointer - 20u;
            Memory.Write32(lowPushBase, ctx.R4);
            Memory.Write32(lowPushBase + 4u, ctx.R5);
            Memory.Write32(lowPushBase + 8u, ctx.R6);
            Memory.Write32(lowPushBase + 12u, ctx.R7);
            Memory.Write32(lowPushBase + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPushBase, 5);
            ctx.R13 = stackPointer - 20u;
            // R8 and R9 are copied through R7 and R6 so they can be pushed as two more words; the
            // epilogue pops them back through R3 and R4, for 28 bytes of stack in all.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint highStackPointer = ctx.R13;
            uint highPushBase = highStackPointer - 8u;
            Memory.Write32(highPushBase, ctx.R6);
            Memory.Write32(highPushBase + 4u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushBase, 2);
            ctx.R13 = highStackPointer - 8u;
            // R4 is the string cursor and R5 the state base. R9 and R7 get 0 and 1, and the shown
            // code never changes them again, so later stores of R9 and R7 write those constants.
            ctx.R8 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R0 = 0u;
            ctx.R9 = ctx.R0;
            ctx.R7 = 1u;
            // Each pass handles one code at R4. Every case ends either in continue, with R4 moved
            // past the code, or in break, which goes to the epilogue and returns R4.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Any byte other than 35 at the cursor ends the scan, so the result points at the
                // first byte that does not start a code.
                ctx.R0 = Memory.Read8(ctx.R4, 3489714176u);
                uint markerDiff = ctx.R0 - 35u;
                ctx.Z = markerDiff == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // The selector byte is kept in both R1 and R0; the first comparisons use R1 and
                // the later ones R0, but both hold the same value.
                ctx.R0 = Memory.Read8(ctx.R4 + 1u, 693840219u);
                ctx.R1 = ctx.R0;
                uint bracketDiff = ctx.R1 - 91u;
                ctx.Z = bracketDiff == 0u;
                // Selector 91 opens a bracketed code that runs to the next byte 93 or to a zero
                // byte.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 1, 1, 0);
                    // R2 keeps the address of the 35 byte for the handler call. The byte at R5+33
                    // is cleared to 0 (from R9) before scanning, and its address stays in R6 for
                    // the check after the handler.
                    ctx.R2 = ctx.R4;
                    ctx.R4 = ctx.R4 + 2u;
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 + 33u;
                    ctx.R1 = ctx.R9;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R1 = Memory.Read8(ctx.R4, 687876352u);
                    ctx.R6 = ctx.R0;
                    uint firstChar = ctx.R1;
                    ctx.Z = firstChar == 0u;
                    // A zero byte right after the selector leaves R4 on that zero, so the string
                    // end is never skipped.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint closeDiff = ctx.R1 - 93u;
                        ctx.Z = closeDiff == 0u;
                        bool reachedEnd = false;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // Advances one byte at a time; a zero byte stops the scan with R4 on
                            // it and sets reachedEnd, while 93 stops it with R4 on the 93.
                            while (true) {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                ctx.R4 = ctx.R4 + 1u;
                                ctx.R0 = Memory.Read8(ctx.R4, 3489845250u);
                                uint scanChar = ctx.R0;
                                ctx.Z = scanChar == 0u;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    reachedEnd = true;
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint scanCloseDiff = ctx.R0 - 93u;
                                ctx.Z = scanCloseDiff == 0u;
                                if (ctx.Z) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        // R4 is stepped past the closing byte only when the scan stopped on a 93.
                        // Example: for bytes 35, 91, 65, 93 at addresses A to A+3, R4 ends at A+4.
                        if (!reachedEnd) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R4 = ctx.R4 + 1u;
                        }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The word at R5+36 is a handler address; zero means no handler, and the
                    // branch goes straight to the stop check.
                    ctx.R3 = Loads.Word(ctx.R5 + 36u, 3490172935u);
                    uint handler = ctx.R3;
                    ctx.Z = handler == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Handler arguments are R0 = start of the code, R1 = position after it and
                        // R2 = state base. The add of zero sets flags like the matching Thumb
                        // instruction; the call does not depend on them.
                        ctx.R0 = ctx.R2;
                        ctx.R1 = ctx.R4;
                        uint stateBase = ctx.R5;
                        uint stateZero = 0u;
                        uint stateSum = stateBase + stateZero;
                        ctx.N = (int)stateSum < 0;
                        ctx.Z = stateSum == 0u;
                        ctx.C = stateSum < stateBase;
                        ctx.V = (int)((stateBase ^ stateSum) & (stateZero ^ stateSum)) < 0;
                        ctx.R2 = stateSum;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 is loaded with the resume address plus 1 for Thumb. If the call
                        // leaves the runtime unwinding and TryResumeAt does not accept that
                        // address, this method returns at once, skipping the register restore in
                        // the epilogue.
                        ctx.R14 = 0x08009207u;
                        Funcs._call_via_r3(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08009206u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint handlerResult = ctx.R0;
                        ctx.Z = handlerResult == 0u;
                        // A nonzero handler result replaces the cursor, so a handler can move R4
                        // anywhere; zero keeps the position found by the scan.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R4 = ctx.R0;
                        }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The byte at R5+33 was cleared at the start of this branch, so a nonzero
                    // value here means something set it after that, such as the handler; the loop
                    // then ends with R4 as the result.
                    ctx.R0 = Memory.Read8(ctx.R6, 3489714176u);
                    uint stopFlag = ctx.R0;
                    ctx.Z = stopFlag == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint setXDiff = ctx.R1 - 61u;
                ctx.Z = setXDiff == 0u;
                // Selector 61 stores the byte after it, zero-extended, as the halfword at R5+0;
                // selector 121 below does the same for R5+2.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    ctx.R0 = Memory.Read8(ctx.R4 + 2u, 3763134540u);
                    Memory.Write16(ctx.R5, (ushort)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    SkipArgumentAndPeriod();
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint setYDiff = ctx.R1 - 121u;
                ctx.Z = setYDiff == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    ctx.R0 = Memory.Read8(ctx.R4 + 2u, 3762806855u);
                    Memory.Write16(ctx.R5 + 2u, (ushort)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    SkipArgumentAndPeriod();
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Selector 62 calls sub_800915C with R0 = state base and R1 = position after the
                // selector, and takes its R0 result as the new cursor with no further check.
                uint subroutineDiff = ctx.R1 - 62u;
                ctx.Z = subroutineDiff == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4 + 2u;
                    uint subBase = ctx.R5;
                    uint subZero = 0u;
                    uint subSum = subBase + subZero;
                    ctx.N = (int)subSum < 0;
                    ctx.Z = subSum == 0u;
                    ctx.C = subSum < subBase;
                    ctx.V = (int)((subBase ^ subSum) & (subZero ^ subSum)) < 0;
                    ctx.R0 = subSum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08009237u;
                    Funcs.sub_800915C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08009236u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R4 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Selector 46 adds the argument byte to the halfword at R5+0, keeping the low 16
                // bits. Example: halfword 20 and byte 8 give 28, and R4 advances by 3, past 35, 46
                // and the argument.
                uint addXDiff = ctx.R1 - 46u;
                ctx.Z = addXDiff == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R0 = Loads.Halfword(ctx.R5, 411048064u);
                    ctx.R2 = Memory.Read8(ctx.R4 + 2u, 3759398931u);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    Memory.Write16(ctx.R5, (ushort)ctx.R0);
                    ctx.R4 = ctx.R4 + 3u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Selector 110 copies the low halfword of the word at R5+12 to R5+0 and adds 11 to
                // the halfword at R5+2. It takes no argument byte, so R4 advances by 2.
                uint newLineDiff = ctx.R1 - 110u;
                ctx.Z = newLineDiff == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                    ctx.R0 = Loads.Word(ctx.R5 + 12u, 2288552040u);
                    Memory.Write16(ctx.R5, (ushort)ctx.R0);
                    ctx.R0 = Loads.Halfword(ctx.R5 + 2u, 2154332264u);
                    ctx.R0 = ctx.R0 + 11u;
                    Memory.Write16(ctx.R5 + 2u, (ushort)ctx.R0);
                    ctx.R4 = ctx.R4 + 2u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Selector 58 copies the halfword at R5+0 to R5+4, and selector 59 below writes
                // R5+4 plus an argument byte back to R5+0, so the two pair as store and
                // offset-from-stored.
                uint saveXDiff = ctx.R1 - 58u;
                ctx.Z = saveXDiff == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R0 = Loads.Halfword(ctx.R5, 872559618u);
                    Memory.Write16(ctx.R5 + 4u, (ushort)ctx.R0);
                    ctx.R4 = ctx.R4 + 2u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint savedXOffsetDiff = ctx.R1 - 59u;
                ctx.Z = savedXOffsetDiff == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    ctx.R0 = Loads.Halfword(ctx.R5 + 4u, 415242432u);
                    ctx.R3 = Memory.Read8(ctx.R4 + 2u, 2150137896u);
                    ctx.R0 = ctx.R0 + ctx.R3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    Memory.Write16(ctx.R5, (ushort)ctx.R0);
                    ctx.R4 = ctx.R4 + 3u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Selector 43 passes GetStringLineWidth R0 = cursor after the code and uses its R0
                // result below. R4 is not advanced past the measured text.
                uint centerDiff = ctx.R1 - 43u;
                ctx.Z = centerDiff == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 2u;
                    uint lineBase = ctx.R4;
                    uint lineZero = 0u;
                    uint lineSum = lineBase + lineZero;
                    ctx.N = (int)lineSum < 0;
                    ctx.Z = lineSum == 0u;
                    ctx.C = lineSum < lineBase;
                    ctx.V = (int)((lineBase ^ lineSum) & (lineZero ^ lineSum)) < 0;
                    ctx.R0 = lineSum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08009281u;
                    Funcs.GetStringLineWidth(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08009280u)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 4, 0, 2);
                    ctx.R2 = ctx.R8;
                    ctx.R3 = 4u;
                    // The halfword at R5+0 becomes the signed halfword at R8+4 times 8, minus the
                    // width, halved toward zero. Example: 30 at R8+4 and width 100 give 240 - 100
                    // = 140, stored as 70.
                    ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 436804105u);
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R1 = ctx.R1 - ctx.R0;
                    Memory.Write16(ctx.R5, (ushort)ctx.R1);
                    ctx.R1 = 0u;
                    // Re-reading R5+0 as a signed halfword truncates the difference to 16 bits.
                    // Adding the sign bit before the arithmetic shift rounds negative values
                    // toward zero, so -7 becomes -3 rather than -4.
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 406853696u);
                    ctx.R1 = ctx.R0 >> 31;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = (uint)((int)ctx.R0 >> 1);
                    Memory.Write16(ctx.R5, (ushort)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint colorChar = ctx.R1;
                uint colorCode = 67u;
                // Selector 67 saves the word at R5+16 into R5+20 before ApplyColorArgument
                // overwrites R5+16; the flags set here mirror a compare and are not read again.
                uint colorDiff = colorChar - colorCode;
                ctx.N = (int)colorDiff < 0;
                ctx.Z = colorDiff == 0u;
                ctx.C = colorChar >= colorCode;
                ctx.V = (int)((colorChar ^ colorCode) & (colorChar ^ colorDiff)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R5 + 16u, 3759923227u);
                    Memory.Write32(ctx.R5 + 20u, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    if (!ApplyColorArgument()) {
                        return;
                    }
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Shifting left and then right by 24 keeps the low 8 bits; R0 came from Read8, so
                // this leaves the selector unchanged.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                uint paletteDiff = ctx.R0 - 95u;
                ctx.Z = paletteDiff == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Selector 95 also saves R5+16 into R5+20. It then loads a byte from
                    // 0x0202749A plus the argument byte and stores it, zero-extended, as the new
                    // word at R5+16.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 1, 1, 4, 2);
                    ctx.R0 = Loads.Word(ctx.R5 + 16u, 1225083141u);
                    Memory.Write32(ctx.R5 + 20u, ctx.R0);
                    ctx.R1 = 0x0202749Au;
                    ctx.R0 = Memory.Read8(ctx.R4 + 2u, 2013296640u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Memory.Read8(ctx.R0, 872625155u);
                    Memory.Write32(ctx.R5 + 16u, ctx.R0);
                    SkipArgumentAndPeriod();
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Selector 82 restores R5+16 from R5+20, undoing the save done by 67 or 95.
                // Selectors 99 and 114 below do the same using R5+24 as the save slot.
                uint restorePreviousDiff = ctx.R0 - 82u;
                ctx.Z = restorePreviousDiff == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5 + 20u, 677587043u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    Memory.Write32(ctx.R5 + 16u, ctx.R0);
                    ctx.R4 = ctx.R4 + 2u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint savedColorChar = ctx.R0;
                uint savedColorCode = 99u;
                uint savedColorDiff = savedColorChar - savedColorCode;
                ctx.N = (int)savedColorDiff < 0;
                ctx.Z = savedColorDiff == 0u;
                ctx.C = savedColorChar >= savedColorCode;
                ctx.V = (int)((savedColorChar ^ savedColorCode) & (savedColorChar ^ savedColorDiff)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R5 + 16u, 2023782560u);
                    Memory.Write32(ctx.R5 + 24u, ctx.R0);
                    if (!ApplyColorArgument()) {
                        return;
                    }
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint restoreSavedDiff = ctx.R0 - 114u;
                ctx.Z = restoreSavedDiff == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5 + 24u, 872559618u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    Memory.Write32(ctx.R5 + 16u, ctx.R0);
                    ctx.R4 = ctx.R4 + 2u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Selector 83 takes two argument bytes and masks each to 0 to 127. The first picks
                // the byte at 0x020274A6 plus that index, and the second is written there.
                // Example: bytes 0x85 and 0x83 write 3 to 0x020274AB. R4 advances by 4.
                uint setEntryDiff = ctx.R0 - 83u;
                ctx.Z = setEntryDiff == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 3, 1, 2);
                    ctx.R3 = 0x020274A6u;
                    ctx.R2 = Memory.Read8(ctx.R4 + 2u, 469834753u);
                    ctx.R0 = 127u;
                    ctx.R1 = ctx.R0;
                    ctx.R1 = ctx.R1 & ctx.R2;
                    ctx.R1 = ctx.R1 + ctx.R3;
                    ctx.R2 = Memory.Read8(ctx.R4 + 3u, 1879601160u);
                    ctx.R0 = ctx.R0 & ctx.R2;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R4 = ctx.R4 + 4u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Selector 87 sets R5+8 = signed halfword at R8+0 times 8, plus halfword R5+0,
                // minus 2. It sets R5+10 = signed halfword at R8+2 times 8, plus halfword R5+2,
                // plus 3. It then sets the byte at R5+32 and ends the loop. Example: 2 at R8+0 and
                // 10 at R5+0 give 16 + 10 - 2 = 24.
                uint waitDiff = ctx.R0 - 87u;
                ctx.Z = waitDiff == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 6, 0, 4);
                    ctx.R4 = ctx.R4 + 2u;
                    ctx.R2 = ctx.R8;
                    ctx.R3 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 2284423209u);
                    ctx.R0 = ctx.R0 << 3;
                    ctx.R1 = Loads.Halfword(ctx.R5, 939669506u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 - 2u;
                    Memory.Write16(ctx.R5 + 8u, (ushort)ctx.R0);
                    ctx.R3 = 2u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 2288617577u);
                    ctx.R0 = ctx.R0 << 3;
                    ctx.R1 = Loads.Halfword(ctx.R5 + 2u, 805515267u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 + 3u;
                    Memory.Write16(ctx.R5 + 10u, (ushort)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    SetStopFlag();
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Selectors 80 and 112 both set the halfword at R5+2 to 9999, set the byte at
                // R5+32 and stop. They differ only in the word stored at R5+28: 0 from R9 for 80,
                // 1 from R7 for 112.
                uint pageDiff = ctx.R0 - 80u;
                ctx.Z = pageDiff == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                    ctx.R4 = ctx.R4 + 2u;
                    ctx.R0 = 9999u;
                    Memory.Write16(ctx.R5 + 2u, (ushort)ctx.R0);
                    ctx.R2 = ctx.R9;
                    Memory.Write32(ctx.R5 + 28u, ctx.R2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    SetStopFlag();
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint pausePageDiff = ctx.R0 - 112u;
                ctx.Z = pausePageDiff == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 2, 1);
                    ctx.R4 = ctx.R4 + 2u;
                    ctx.R0 = 9999u;
                    Memory.Write16(ctx.R5 + 2u, (ushort)ctx.R0);
                    Memory.Write32(ctx.R5 + 28u, ctx.R7);
                    SetStopFlag();
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Any selector not matched above ends the loop with R4 still on the 35 byte, so
                // the unknown code is left in place for the caller.
                uint optionDiff = ctx.R0 - 126u;
                ctx.Z = optionDiff == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                // Selector 126 stores its argument byte as the word at R5+44 and sets the byte at
                // R5+33 to 1. Within this method R5+33 is read only after the 91 branch has
                // cleared it, so this write does not end the current scan.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
                ctx.R0 = Memory.Read8(ctx.R4 + 2u, 472390696u);
                Memory.Write32(ctx.R5 + 44u, ctx.R0);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 33u;
                Memory.Write8(ctx.R0, (byte)ctx.R7);
                ctx.R4 = ctx.R4 + 3u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Result R0 = final cursor. The flags set by the add of zero are not read again here.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            uint resultBase = ctx.R4;
            uint resultZero = 0u;
            uint resultSum = resultBase + resultZero;
            ctx.N = (int)resultSum < 0;
            ctx.Z = resultSum == 0u;
            ctx.C = resultSum < resultBase;
            ctx.V = (int)((resultBase ^ resultSum) & (resultZero ^ resultSum)) < 0;
            ctx.R0 = resultSum;
            // Pops the two words pushed second back into R8 and R9 via R3 and R4, then R4 to R7,
            // leaving the saved return value on top.
            uint highPopPointer = ctx.R13;
            uint highPopBase = highPopPointer;
            ctx.R3 = Memory.Read32(highPopBase, 1184974497u);
            ctx.R4 = Memory.Read32(highPopBase + 4u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 2);
            ctx.R13 = highPopPointer + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint lowPopPointer = ctx.R13;
            uint lowPopBase = lowPopPointer;
            ctx.R4 = Memory.Read32(lowPopBase, 1191724808u);
            ctx.R5 = Memory.Read32(lowPopBase + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(lowPopBase + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(lowPopBase + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPopBase, 4);
            ctx.R13 = lowPopPointer + 16u;
            uint returnPopPointer = ctx.R13;
            uint returnPopBase = returnPopPointer;
            // The saved return value is popped into R1 and used as a branch target, so R1 is
            // overwritten on return.
            ctx.R1 = Memory.Read32(returnPopBase, 3052451312u);
            ctx.R13 = returnPopPointer + 4u;
            uint jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            // A target equal to the entry return address ends with a normal return. Another target
            // inside the 474 bytes starting at this method's address 0x080091AE raises a
            // JumpError, and any other target goes to Recomp.IndirectJump.
            if ((jumpTarget & 0xFFFFFFFEu) != returnAddress) {
                if ((jumpTarget & 0xFFFFFFFEu) - 0x080091AEu < 474u) {
                    throw Recomp.JumpError("HandleCharFormatInternal", 0x08009386u, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }

            // Shared tail for selectors 61, 121 and 95. It skips the 35 byte, the selector and one
            // argument byte, then also skips one following byte if it equals 46. Example: 35, 61,
            // 5, 46 at A advance R4 to A+4; without the 46, to A+3.
            void SkipArgumentAndPeriod() {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R4 = ctx.R4 + 3u;
                ctx.R0 = Memory.Read8(ctx.R4, 3489714176u);
                uint periodDiff = ctx.R0 - 46u;
                ctx.Z = periodDiff == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Shared tail for selectors 67 and 99. It passes the argument byte at R4+2 in R0 to
            // InterpretColorChar, stores its R0 result as the word at R5+16 and advances R4 by 3.
            // It returns false when the call leaves the runtime unwinding and resumption fails,
            // and the caller then returns without restoring registers.
            bool ApplyColorArgument() {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R4 + 2u, 4188928429u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080092E3u;
                Funcs.InterpretColorChar(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080092E2u)) {
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                Memory.Write32(ctx.R5 + 16u, ctx.R0);
                ctx.R4 = ctx.R4 + 3u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // Writes R7, which is 1 here, to the byte at R5+32; selectors 87, 80 and 112 call it
            // just before ending the loop. This is a different byte from R5+33, which the loop
            // checks.
            void SetStopFlag() {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 32u;
                Memory.Write8(ctx.R0, (byte)ctx.R7);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
    }
}
