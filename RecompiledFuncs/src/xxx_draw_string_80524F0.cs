/*
 * Runs one step of a text routine driven by a state word reached through a pointer read from
 * 0x0203B418. State 1 polls sub_800EC74 and may start printing, state 2 prints one pending line,
 * state 3 runs a counter and a function pointer, and other states skip ahead. Printing walks
 * 64-byte line slots, drawing each character at a cursor kept in the stack frame, then advances a
 * line index, a y position and a 240-step countdown held at fixed offsets from one base. A shared
 * tail decrements that countdown and, when it ends, calls sub_803EAF0 and sub_8052210. R4–R8 and
 * the return address are saved on the emulated stack and restored before the return jump.
 */
using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using Recomp = LibRecomp.Recomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs come from the emulated registers in ctx, and the method returns by jumping to the
        /// address popped from the stack. R13 ends where it started, since the epilogue adds back
        /// the 84 bytes the prologue took.
        /// </summary>
        public static void xxx_draw_string_80524F0(RecompContext ctx) {
            // Bit 0 is cleared here and on the popped target alike, so the final comparison
            // ignores that flag bit, which JumpCycles is given separately.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // Charges the entry fetch cost and services any scheduler event that has come due
            // before the routine touches memory.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 5, 5, 2, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and the link register as five consecutive words below the entry stack
            // pointer, lowest register at the lowest address. The epilogue reads them back in the
            // same layout.
            uint spEntry = ctx.R13;
            uint spPushed = spEntry - 20u;
            Write32(spPushed, ctx.R4);
            Write32(spPushed + 4u, ctx.R5);
            Write32(spPushed + 8u, ctx.R6);
            Write32(spPushed + 12u, ctx.R7);
            Write32(spPushed + 16u, ctx.R14);
            // The five writes are sequential, so the saving reported by SequentialSaving is taken
            // back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spPushed, 5);

            ctx.R13 = spEntry - 20u;
            // R8 is pushed by way of R7 as one more word below the first five, making the saved
            // area 24 bytes.
            ctx.R7 = ctx.R8;
            uint spHigh = ctx.R13;
            Write32(spHigh - 4u, ctx.R7);
            ctx.R13 = spHigh - 4u;
            // Reserves 60 bytes of locals. sp+0 holds a stack argument for the draw calls, sp+4
            // and sp+6 hold the x and y cursor halfwords, sp+20 holds a word set to 7, and sp+56
            // receives the character code from GetNextCharFromStr.
            ctx.R13 = ctx.R13 - 60u;
            ctx.R0 = 0x0203B418u;
            // R0 becomes the base pointer, and both R7 and R5 are derived from it. R0 itself is
            // left untouched until the scroll block uses it again.
            ctx.R0 = Word(ctx.R0, 407312455u);
            ctx.R1 = 114132u;
            // R7 keeps base+114132 for the whole routine, and every later field offset (640 to
            // 664) is relative to it.
            ctx.R7 = ctx.R0 + ctx.R1;
            ctx.R2 = 114796u;
            // R5 points at the state word. The scroll block writes state 2 through it, so R5 must
            // still hold this address on that path.
            ctx.R5 = ctx.R0 + ctx.R2;
            ctx.R1 = Word(ctx.R5, 3490631694u);
            // These are the flags of a compare with 1: Z is set only for state 1, which selects
            // the first branch.
            unchecked {
                uint state = ctx.R1;
                uint stateOne = 1u;
                uint stateDiff = state - stateOne;
                ctx.N = ((int)stateDiff) < 0;
                ctx.Z = stateDiff == 0u;
                ctx.C = state >= stateOne;
                ctx.V = ((int)((state ^ stateOne) & (state ^ stateDiff))) < 0;
            }

            // At most one of these is set. They pick the print block or the scroll block, and
            // every state then falls through to the shared countdown tail.
            bool printText = false;
            bool scrollText = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value passed is the resume point plus 1. If Recomp reports unwinding,
                // TryResumeAt gets the same address with bit 0 clear, and a failed resume makes
                // this method return at once, skipping its epilogue. Every call below follows this
                // pattern.
                ctx.R14 = 134554925u;
                Funcs.sub_800EC74(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134554924u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so the zero test
                // ignores the upper bits. For example, a result of 0x100 tests as zero and starts
                // printing.
                ctx.R0 = ctx.R0 << 24;
                unchecked {
                    uint shifted = ctx.R0;
                    uint zero = 0u;
                    uint diff = shifted - zero;
                    ctx.Z = diff == 0u;
                    ctx.C = shifted >= zero;
                    ctx.V = ((int)((shifted ^ zero) & (shifted ^ diff))) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // sub_803EAF0 is called with R0 = 3 and R1 = 0, and the line is then printed
                    // within this same call.
                    ctx.R0 = 3u;
                    uint cleared = 0u;
                    ctx.N = ((int)cleared) < 0;
                    ctx.Z = cleared == 0u;
                    ctx.R1 = cleared;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134554941u;
                    Funcs.sub_803EAF0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134554940u)) {
                        return;
                    }
                    printText = true;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                // For states other than 1: state 0 gives C false and skips both blocks, 2 prints,
                // 3 scrolls, and 4 or more do nothing here.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint lowCheck = ctx.R1;
                uint lowLimit = 1u;
                ctx.C = lowCheck >= lowLimit;
                if (ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint minusTwo = ctx.R1 - 2u;
                    ctx.Z = minusTwo == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        printText = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint minusThree = ctx.R1 - 3u;
                        ctx.Z = minusThree == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            scrollText = true;
                        }
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // Print block. R4 is the signed index at R7+654 and R0 the one at R7+652 (163 << 2).
            // When they match there is nothing to draw, and only the word at R7+664 is cleared.
            if (printText) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 0, 3);
                ctx.R3 = 654u;
                ctx.R0 = ctx.R7 + ctx.R3;
                ctx.R1 = 0u;
                ctx.R4 = SignedHalfword(ctx.R0 + ctx.R1, 9568402u);
                ctx.R2 = 163u;
                ctx.R2 = ctx.R2 << 2;
                ctx.R0 = ctx.R7 + ctx.R2;
                ctx.R3 = 0u;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R3, 3507015944u);
                uint lineDiff = ctx.R4 - ctx.R0;
                ctx.Z = lineDiff == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 3, 3, 2, 1);
                    // Each line occupies 64 bytes from R7, so index 3 gives a text pointer of
                    // R7+192.
                    ctx.R0 = ctx.R4 << 6;
                    ctx.R5 = ctx.R7 + ctx.R0;
                    // Starts the cursor at x = 4 in the halfword at sp+4 and copies the y value at
                    // R7+658 into sp+6. R6 holds R7+658 only until the underline check.
                    ctx.R1 = ctx.R13 + 4u;
                    ctx.R0 = 4u;
                    Write16(ctx.R1, (ushort)ctx.R0);
                    ctx.R2 = 658u;
                    unchecked {
                        uint basePtr = ctx.R7;
                        uint offset = ctx.R2;
                        uint sum = basePtr + offset;
                        ctx.C = sum < basePtr;
                        ctx.V = ((int)((basePtr ^ sum) & (offset ^ sum))) < 0;
                        ctx.R6 = sum;
                    }
                    ctx.R0 = Halfword(ctx.R6, 587670279u);
                    Write16(ctx.R1 + 2u, (ushort)ctx.R0);
                    // The value 7 goes to both R8 and sp+20. R8 becomes the stack argument for the
                    // underline call, and sp+20 is reloaded as R3 for every DrawCharOnWindow call.
                    ctx.R3 = 7u;
                    ctx.R8 = ctx.R3;
                    Write32(ctx.R13 + 20u, ctx.R3);
                    unchecked {
                        uint cleared = 0u;
                        ctx.N = ((int)cleared) < 0;
                        ctx.Z = cleared == 0u;
                        ctx.R0 = cleared;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134555011u;
                    // sub_80073B8 is called with R0 = 0 before any drawing. sub_80073E0 gets the
                    // same argument after the loop.
                    Funcs.sub_80073B8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134555010u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    // The byte at R7 + 640 + index (160 << 2 = 640) gates the underline. When it
                    // is nonzero and the signed y at R6 is above 7, AddDoubleUnderScoreHighlight
                    // runs with R0 = 0, R1 = 0, R2 = y - 1, R3 = 224 and the stack word 7.
                    ctx.R1 = 160u;
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R0 = ctx.R7 + ctx.R1;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3490500620u);
                    uint flagByte = ctx.R0;
                    ctx.Z = flagByte == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R2 = 0u;
                        ctx.R0 = SignedHalfword(ctx.R6 + ctx.R2, 3708345608u);
                        unchecked {
                            uint value = ctx.R0;
                            uint limit = 7u;
                            uint diff = value - limit;
                            ctx.N = ((int)diff) < 0;
                            ctx.Z = diff == 0u;
                            ctx.V = ((int)((value ^ limit) & (value ^ diff))) < 0;
                        }
                        // Z or N != V is a signed less-than-or-equal test. So y = 7 skips the
                        // call, while y = 8 makes it with R2 = 7.
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                            ctx.R2 = ctx.R0;
                            unchecked {
                                uint value = ctx.R2;
                                uint one = 1u;
                                uint diff = value - one;
                                ctx.C = value >= one;
                                ctx.V = ((int)((value ^ one) & (value ^ diff))) < 0;
                                ctx.R2 = diff;
                            }
                            ctx.R0 = ctx.R8;
                            // R8 still holds 7 here, and it becomes the stack argument at sp+0.
                            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                            ctx.R0 = 0u;
                            ctx.R1 = 0u;
                            unchecked {
                                uint width = 224u;
                                ctx.N = ((int)width) < 0;
                                ctx.Z = width == 0u;
                                ctx.R3 = width;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134555051u;
                            Funcs.AddDoubleUnderScoreHighlight(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134555050u)) {
                                return;
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The next line index is kept in R6 because R4 is reused for each character
                    // code inside the loop.
                    ctx.R6 = ctx.R4 + 1u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    // Runs once per character. HandleSpecialCharFormat gets the text pointer and
                    // the cursor address and returns a possibly advanced pointer. The byte there
                    // ends the line if it is 0, 13 or 10; otherwise GetNextCharFromStr decodes one
                    // character and DrawCharOnWindow draws it.
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        unchecked {
                            uint textPtr = ctx.R5;
                            uint zero = 0u;
                            uint sum = textPtr + zero;
                            ctx.N = ((int)sum) < 0;
                            ctx.Z = sum == 0u;
                            ctx.C = sum < textPtr;
                            ctx.V = ((int)((textPtr ^ sum) & (zero ^ sum))) < 0;
                            ctx.R0 = sum;
                        }
                        ctx.R1 = ctx.R13 + 4u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134555131u;
                        Funcs.HandleSpecialCharFormat(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134555130u)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // The returned pointer replaces R5, so bytes consumed by the format
                        // handler are not read again.
                        ctx.R5 = ctx.R0;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R5, 3489910787u);
                        unchecked {
                            uint character = ctx.R0;
                            uint zero = 0u;
                            uint diff = character - zero;
                            ctx.Z = diff == 0u;
                            ctx.C = character >= zero;
                            ctx.V = ((int)((character ^ zero) & (character ^ diff))) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        unchecked {
                            uint character = ctx.R0;
                            uint carriageReturn = 13u;
                            uint diff = character - carriageReturn;
                            ctx.Z = diff == 0u;
                            ctx.C = character >= carriageReturn;
                            ctx.V = ((int)((character ^ carriageReturn) & (character ^ diff))) < 0;
                        }
                        // A value of 13 also ends the line, and 10 is checked next. All three
                        // terminators lead to the same post-loop code.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        unchecked {
                            uint character = ctx.R0;
                            uint lineFeed = 10u;
                            uint diff = character - lineFeed;
                            ctx.Z = diff == 0u;
                            ctx.C = character >= lineFeed;
                            ctx.V = ((int)((character ^ lineFeed) & (character ^ diff))) < 0;
                        }
                        if (ctx.Z) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // Events are polled once per drawn character, so a long line cannot hold
                        // them off until it finishes.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // GetNextCharFromStr gets the text pointer in R0 and sp+56 in R1. It
                        // returns the next pointer in R0 and leaves the character code in the word
                        // at sp+56.
                        ctx.R1 = ctx.R13 + 56u;
                        unchecked {
                            uint textPtr = ctx.R5;
                            uint zero = 0u;
                            uint sum = textPtr + zero;
                            ctx.N = ((int)sum) < 0;
                            ctx.Z = sum == 0u;
                            ctx.C = sum < textPtr;
                            ctx.V = ((int)((textPtr ^ sum) & (zero ^ sum))) < 0;
                            ctx.R0 = sum;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134555069u;
                        Funcs.GetNextCharFromStr(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134555068u)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R5 = ctx.R0;
                        ctx.R4 = Word(ctx.R13 + 56u, 3506819333u);
                        // Code 96 is not drawn. The cursor x just moves 6 to the right, for
                        // example from 4 to 10, and the loop continues.
                        uint spaceCheck = ctx.R4 - 96u;
                        ctx.Z = spaceCheck == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                            ctx.R1 = ctx.R13 + 4u;
                            ctx.R0 = ctx.R1;
                            ctx.R0 = Halfword(ctx.R0, 2148040712u);
                            ctx.R0 = ctx.R0 + 6u;
                            Write16(ctx.R1, (ushort)ctx.R0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            continue;
                        }
                        // DrawCharOnWindow gets signed x in R0, signed y in R1, the character code
                        // in R2, the value 7 from sp+20 in R3, and 0 in the stack word at sp+0.
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 1, 2);
                        ctx.R0 = ctx.R13 + 4u;
                        ctx.R1 = 0u;
                        ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 570565122u);
                        ctx.R1 = ctx.R13 + 4u;
                        ctx.R2 = 2u;
                        ctx.R1 = SignedHalfword(ctx.R1 + ctx.R2, 570434048u);
                        ctx.R3 = Word(ctx.R13 + 20u, 2449510912u);
                        ctx.R2 = 0u;
                        Write32(ctx.R13, ctx.R2);
                        unchecked {
                            uint character = ctx.R4;
                            uint zero = 0u;
                            uint sum = character + zero;
                            ctx.N = ((int)sum) < 0;
                            ctx.Z = sum == 0u;
                            ctx.C = sum < character;
                            ctx.V = ((int)((character ^ sum) & (zero ^ sum))) < 0;
                            ctx.R2 = sum;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134555113u;
                        Funcs.DrawCharOnWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134555112u)) {
                            return;
                        }
                        // The returned R0 is added to x, so each character advances the cursor by
                        // the width the draw call reports. The sum is cut to 16 bits when stored.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                        ctx.R2 = ctx.R13 + 4u;
                        ctx.R1 = ctx.R2;
                        ctx.R1 = Halfword(ctx.R1, 2148630545u);
                        ctx.R1 = ctx.R1 + ctx.R0;
                        Write16(ctx.R2, (ushort)ctx.R1);
                    }

                    // sub_80073E0 is called with R0 = 0 once the line ends, whichever terminator
                    // stopped it.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    unchecked {
                        uint cleared = 0u;
                        ctx.N = ((int)cleared) < 0;
                        ctx.Z = cleared == 0u;
                        ctx.R0 = cleared;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134555153u;
                    Funcs.sub_80073E0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134555152u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                    // Sets the halfword at R7+656 (164 << 2) to 240, the countdown that the tail
                    // decrements on later calls.
                    ctx.R3 = 164u;
                    ctx.R3 = ctx.R3 << 2;
                    ctx.R1 = ctx.R7 + ctx.R3;
                    ctx.R0 = 240u;
                    Write16(ctx.R1, (ushort)ctx.R0);
                    // The index wraps here: 9 advances to 10 and is stored as 0, so indexes cycle
                    // through 0..9.
                    ctx.R4 = ctx.R6;
                    uint lineCheck = ctx.R4 - 10u;
                    ctx.Z = lineCheck == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 0u;
                    }
                    // Stores the new index at R7+654 and adds 11 to y at R7+658. The sum is
                    // sign-extended from 16 bits before the compare.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 4, 4, 1, 2);
                    ctx.R1 = 654u;
                    ctx.R0 = ctx.R7 + ctx.R1;
                    Write16(ctx.R0, (ushort)ctx.R4);
                    ctx.R2 = 658u;
                    ctx.R1 = ctx.R7 + ctx.R2;
                    ctx.R0 = Halfword(ctx.R1, 2148040712u);
                    ctx.R0 = ctx.R0 + 11u;
                    Write16(ctx.R1, (ushort)ctx.R0);
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = (uint)(((int)ctx.R0) >> 16);
                    unchecked {
                        uint position = ctx.R0;
                        uint limit = 47u;
                        uint diff = position - limit;
                        ctx.N = ((int)diff) < 0;
                        ctx.Z = diff == 0u;
                        ctx.V = ((int)((position ^ limit) & (position ^ diff))) < 0;
                    }
                    // A signed y above 47 resets y to 37, clears the halfword at R7+660 (165 << 2)
                    // and stores 3 at R7+664. For example, y 36 becomes 47 and stays, while y 47
                    // becomes 58 and is reset to 37.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 3, 3, 0, 0);
                        ctx.R0 = 37u;
                        Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R3 = 165u;
                        ctx.R3 = ctx.R3 << 2;
                        ctx.R1 = ctx.R7 + ctx.R3;
                        ctx.R0 = 0u;
                        Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R0 = 166u;
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = ctx.R7 + ctx.R0;
                        ctx.R0 = 3u;
                        Write32(ctx.R1, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                    ctx.R0 = 166u;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = ctx.R7 + ctx.R0;
                    ctx.R0 = 0u;
                    Write32(ctx.R1, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else if (scrollText) {
                // Scroll block. R0 still holds the base pointer read at the start, so R4 is
                // base+114792, a halfword counter that is incremented and stored back with 16-bit
                // truncation.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 3, 2, 2);
                ctx.R1 = 114792u;
                ctx.R4 = ctx.R0 + ctx.R1;
                ctx.R0 = Halfword(ctx.R4, 2149613600u);
                unchecked {
                    uint counter = ctx.R0;
                    uint one = 1u;
                    uint sum = counter + one;
                    ctx.C = sum < counter;
                    ctx.V = ((int)((counter ^ sum) & (one ^ sum))) < 0;
                    ctx.R0 = sum;
                }
                Write16(ctx.R4, (ushort)ctx.R0);
                // Calls the function whose address is the word at 0x0203B08C, through
                // _call_via_r1, with R0 = 0.
                ctx.R0 = 0x0203B08Cu;
                ctx.R1 = Word(ctx.R0, 4032753758u);
                unchecked {
                    uint cleared = 0u;
                    ctx.N = ((int)cleared) < 0;
                    ctx.Z = cleared == 0u;
                    ctx.R0 = cleared;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134555249u;
                Funcs._call_via_r1(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134555248u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = 0u;
                // The counter is reread as a signed halfword after the call. Once it exceeds 10
                // (11 or more), the state word at R5 is set to 2, so a later call takes the print
                // path.
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R2, 3707886849u);
                unchecked {
                    uint counter = ctx.R0;
                    uint limit = 10u;
                    uint diff = counter - limit;
                    ctx.N = ((int)diff) < 0;
                    ctx.Z = diff == 0u;
                    ctx.V = ((int)((counter ^ limit) & (counter ^ diff))) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 2u;
                    Write32(ctx.R5, ctx.R0);
                }
            }

            // Tail run for every state. When the byte at R7+650 is zero, the countdown halfword at
            // R7+656 is decremented if it is nonzero.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R3 = 650u;
            ctx.R0 = ctx.R7 + ctx.R3;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3508064536u);
            unchecked {
                uint busy = ctx.R0;
                uint zero = 0u;
                uint diff = busy - zero;
                ctx.N = ((int)diff) < 0;
                ctx.Z = diff == 0u;
                ctx.C = busy >= zero;
                ctx.V = ((int)((busy ^ zero) & (busy ^ diff))) < 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                ctx.R0 = 164u;
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = ctx.R7 + ctx.R0;
                // R2 holds the unsigned halfword for the decrement and R0 the signed one for the
                // zero test. A countdown already at 0 stays there.
                ctx.R2 = Halfword(ctx.R1, 1590189768u);
                ctx.R3 = 0u;
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R3, 3490762768u);
                unchecked {
                    uint timer = ctx.R0;
                    uint zero = 0u;
                    uint diff = timer - zero;
                    ctx.N = ((int)diff) < 0;
                    ctx.Z = diff == 0u;
                    ctx.C = timer >= zero;
                    ctx.V = ((int)((timer ^ zero) & (timer ^ diff))) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                    // The decremented value is stored and then sign-extended. Only the call that
                    // takes it from 1 to 0 runs the block below, so starting from 240 it is the
                    // 240th call reaching here.
                    ctx.R0 = ctx.R2 - 1u;
                    Write16(ctx.R1, (ushort)ctx.R0);
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R1 = (uint)(((int)ctx.R0) >> 16);
                    unchecked {
                        uint timer = ctx.R1;
                        uint zero = 0u;
                        uint diff = timer - zero;
                        ctx.N = ((int)diff) < 0;
                        ctx.Z = diff == 0u;
                        ctx.C = timer >= zero;
                        ctx.V = ((int)((timer ^ zero) & (timer ^ diff))) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                        ctx.R2 = 166u;
                        ctx.R2 = ctx.R2 << 2;
                        unchecked {
                            uint basePtr = ctx.R7;
                            uint offset = ctx.R2;
                            uint sum = basePtr + offset;
                            ctx.C = sum < basePtr;
                            ctx.V = ((int)((basePtr ^ sum) & (offset ^ sum))) < 0;
                            ctx.R0 = sum;
                        }
                        // R1 is the zero just tested, so this clears the word at R7+664 (166 <<
                        // 2). sub_803EAF0 is then called with (0, 0) and sub_8052210 with 0.
                        Write32(ctx.R0, ctx.R1);
                        ctx.R0 = 0u;
                        unchecked {
                            uint cleared = 0u;
                            ctx.N = ((int)cleared) < 0;
                            ctx.Z = cleared == 0u;
                            ctx.R1 = cleared;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134555315u;
                        Funcs.sub_803EAF0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134555314u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        unchecked {
                            uint cleared = 0u;
                            ctx.N = ((int)cleared) < 0;
                            ctx.Z = cleared == 0u;
                            ctx.R0 = cleared;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134555321u;
                        Funcs.sub_8052210(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134555320u)) {
                            return;
                        }
                    }
                }
            }

            // Frees the 60 bytes of locals, then pops R8 and R4–R7 in the order they were pushed.
            // R0 is overwritten by the popped return target.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 60u;
            uint highPopBase = ctx.R13;
            ctx.R3 = AGBModern.Memory.Read32(highPopBase, 3169893616u);
            ctx.R13 = highPopBase + 4u;
            ctx.R8 = ctx.R3;
            uint regPopBase = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(regPopBase, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(regPopBase + 4u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(regPopBase + 8u, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(regPopBase + 12u, 1191200512u);
            // The four sequential reads get the same SequentialSaving credit as the push did.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(regPopBase, 4);
            ctx.R13 = regPopBase + 16u;
            uint returnSlot = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(returnSlot, 3228090472u);
            ctx.R13 = returnSlot + 4u;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            // If the popped target differs from the entry link value, a target inside the 478-byte
            // window starting at 134554866 raises JumpError, and any other target is dispatched
            // through IndirectJump. A matching target simply returns to the caller.
            if ((jumpTarget & 0xFFFFFFFEu) != returnAddress) {
                if ((jumpTarget & 0xFFFFFFFEu) - 134554866u < 478u) {
                    throw Recomp.JumpError("xxx_draw_string_80524F0", 134555330u, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
