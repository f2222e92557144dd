/*
 * Walks an array of 24-byte entries and, for each flagged entry, counts down a per-entry timer and
 * refreshes the colour that goes into SetBGPaletteBufferColorRGB. sub_8004C00 drives the loop,
 * using Funcs.sub_8004D14 and Funcs.sub_8004D40 as per-entry tests. The sub_8004D14 shown here
 * reports whether bit 31 of an entry's first word is set, and sub_8004CFC clears that first word
 * across a run of entries. The routines share only ctx registers, flags, the emulated stack and
 * Memory. Each one charges Scheduler.Cycles and calls Recomp.HandleEvents once Cycles reaches
 * NextEvent.
 */
using AGBModern;
using System.Numerics;
using System.Runtime.CompilerServices;
using LibRecomp;
using System;


namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes R0 as the first entry, R1 as the colour index for that entry, R2 as the entry
            /// count and R3 as a value passed through to SetBGPaletteBufferColorRGB. It also takes
            /// two words from the caller's stack. It returns 1 in R0 if any entry's timer was
            /// reloaded during the call, else 0.
            /// </summary>
            public static void sub_8004C00(RecompContext ctx) {
                // The return address with bit 0 cleared; the popped target is compared against it
                // at exit to decide between a plain return and an indirect jump.
                uint ra = (ctx.R14 & ~1U);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 2, 3, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                // Stores R4-R7 and R14 at ascending addresses below sp, and only then moves R13,
                // so the saved block is laid out exactly as the pops at exit expect.
                uint sp = ctx.R13;
                uint pushBase = sp - 20u;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4u, ctx.R5);
                Memory.Write32(pushBase + 8u, ctx.R6);
                Memory.Write32(pushBase + 12u, ctx.R7);
                Memory.Write32(pushBase + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = sp - 20u;

                // R8-R10 can only be saved by copying them into R5-R7 first, so those copies are
                // pushed as a second block and restored through R3-R5 in the epilogue.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                sp = ctx.R13;
                pushBase = sp - 12u;
                Memory.Write32(pushBase, ctx.R5);
                Memory.Write32(pushBase + 4u, ctx.R6);
                Memory.Write32(pushBase + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
                ctx.R13 = sp - 12u;

                // Reserves a 4-byte scratch slot at sp for the packed colour word. The frame is
                // then 36 bytes, so sp+36 and sp+40 reach the caller's first and second stack
                // words.
                ctx.R13 = ctx.R13 - 4u;
                // R4 walks the entries, R7 is the colour index and R10 keeps the caller's R3.
                ctx.R4 = ctx.R0;
                ctx.R7 = ctx.R1;
                ctx.R10 = ctx.R3;
                // R8 holds the caller's second stack word, used below as the address of three
                // signed halfword offsets at +0, +2 and +4.
                ctx.R0 = Loads.Word(ctx.R13 + 40u, 553656576u);
                ctx.R8 = ctx.R0;
                // R9 is the return flag and starts at 0.
                ctx.R1 = 0u;
                ctx.R9 = ctx.R1;

                // Signed compare of 0 against the count; N == V means 0 >= R2. For example, R2 = 0
                // or R2 = -1 skips the loop, and the method returns 0.
                uint lhs = ctx.R9;
                uint rhs = ctx.R2;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // R6 counts the iterations left. Because it is positive here, the loop runs
                    // exactly R2 times.
                    ctx.R6 = ctx.R2;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.C = false;
                        ctx.V = false;
                        // Passes a count of 1, so the check covers only the entry at R4.
                        ctx.R0 = ctx.R4;
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R1 = 1u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 gets the resume address with bit 0 set. After the call, the method
                        // continues only if it is not unwinding or TryResumeAt accepts that
                        // address; otherwise it returns at once without restoring registers or
                        // R13.
                        ctx.R14 = 0x8004C28 | 0x1;
                        Funcs.sub_8004D14(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8004C28)) return;

                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Only the low byte of the result counts: shifting left by 24 drops the
                        // upper bits. For example, a result of 0x100 becomes 0 and is treated as
                        // false.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        // An entry whose check returned 0 gets no timer or colour work and goes
                        // straight to the advance step.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.C = false;
                            ctx.V = false;
                            ctx.R0 = ctx.R4;
                            ctx.N = false;
                            ctx.Z = false;
                            ctx.R1 = 1u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8004C36 | 0x1;
                            Funcs.sub_8004D40(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8004C36)) return;

                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0u;
                            // A nonzero low byte from sub_8004D40 skips the timer and colour work
                            // for this entry.
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                // Decrements the 16-bit value at entry+6 and writes it back as a
                                // halfword.
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                                ctx.R0 = Loads.Halfword(ctx.R4 + 6u, 2162196704u);
                                ctx.R0 = ctx.R0 - 1u;
                                Memory.Write16(ctx.R4 + 6u, (ushort)ctx.R0);
                                // The shift moves the halfword into the sign position. For
                                // example, 5 becomes 4, which is positive, so the value is kept. 1
                                // becomes 0 and 0 wraps to 0xFFFF, which is negative; both take
                                // the reload path.
                                ctx.R0 = ctx.R0 << 16;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0u;
                                ctx.V = false;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 3, 1);
                                    // Reloads the countdown at +6 from the halfword at +4.
                                    ctx.R0 = Loads.Halfword(ctx.R4 + 4u, 1759602913u);
                                    Memory.Write16(ctx.R4 + 6u, (ushort)ctx.R0);
                                    // Treats the word at +12 as a cursor and the word at +16 as
                                    // its end. An unsigned cursor >= end is reset to the word at
                                    // +8. For example, cursor 0x3000100 with end 0x3000100 is
                                    // reset.
                                    ctx.R1 = Loads.Word(ctx.R4 + 12u, 1115767425u);
                                    ctx.R0 = Loads.Word(ctx.R4 + 16u, 3540112129u);
                                    ctx.C = ctx.R1 >= ctx.R0;
                                    if (!ctx.C) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                                        ctx.R0 = Loads.Word(ctx.R4 + 8u, 1759602913u);
                                        Memory.Write32(ctx.R4 + 12u, ctx.R0);
                                    }
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 3, 1);
                                    // Copies the word at the cursor into +20 and advances the
                                    // cursor by 4. Bytes +20..+22 of that word are the per-channel
                                    // additions used below.
                                    ctx.R1 = Loads.Word(ctx.R4 + 12u, 1633706336u);
                                    uint pointer = ctx.R1;
                                    ctx.R0 = Memory.Read32(pointer, 1625383137u);
                                    ctx.R1 = pointer + 4u;
                                    Memory.Write32(ctx.R4 + 20u, ctx.R0);
                                    Memory.Write32(ctx.R4 + 12u, ctx.R1);
                                    // Marks that at least one entry was reloaded, so the method
                                    // returns 1.
                                    ctx.R2 = 1u;
                                    ctx.R9 = ctx.R2;
                                }

                                // Builds three channels, each a sign-extended halfword from R8
                                // plus a zero-extended byte from the entry: R1 from +0 and +20, R3
                                // from +2 and +21, R5 from +4 and +22.
                                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 0, 3, 3, 3);
                                ctx.R3 = ctx.R8;
                                ctx.R5 = 0u;
                                ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R5, 411113601u);
                                ctx.R2 = Memory.Read8(ctx.R4 + 20u, 620897538u);
                                ctx.R1 = ctx.R0 + ctx.R2;
                                ctx.R5 = 2u;
                                ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R5, 411244675u);
                                ctx.R2 = Memory.Read8(ctx.R4 + 21u, 1178945093u);
                                ctx.R3 = ctx.R0 + ctx.R2;
                                ctx.R5 = ctx.R8;
                                ctx.R2 = 4u;
                                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 411375749u);
                                ctx.R2 = Memory.Read8(ctx.R4 + 22u, 704588287u);
                                ctx.R5 = ctx.R0 + ctx.R2;

                                // Signed upper clamp: a channel above 255 becomes 255. Exactly 255
                                // (Z) or less (N != V) is kept.
                                lhs = ctx.R1;
                                rhs = 255u;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0u;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R1 = 255u;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                                lhs = ctx.R3;
                                rhs = 255u;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0u;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R3 = 255u;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                                lhs = ctx.R5;
                                rhs = 255u;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0u;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R5 = 255u;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                                // Signed lower clamp: a negative channel becomes 0. For example,
                                // -20 + 10 = -10 gives 0, and 200 + 100 = 300 had already become
                                // 255.
                                ctx.N = (int)ctx.R1 < 0;
                                ctx.V = false;
                                if (ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R1 = 0u;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                                ctx.N = (int)ctx.R3 < 0;
                                ctx.V = false;
                                if (ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R3 = 0u;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                                ctx.N = (int)ctx.R5 < 0;
                                ctx.V = false;
                                if (ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R5 = 0u;
                                }

                                // Packs the channels into bits 0-7, 8-15 and 16-23 of the scratch
                                // word and keeps its existing top byte. For example, channels
                                // 0x12, 0x34, 0x56 with an old word of 0xAABBCCDD give 0xAA563412.
                                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(14, 4, 6, 1, 4);
                                ctx.R1 = ctx.R1 << 24;
                                ctx.R1 = ctx.R1 >> 24;
                                ctx.R2 = 0xFFFFFF00;
                                ctx.R0 = Loads.Word(ctx.R13, 1124614920u);
                                ctx.R0 = ctx.R0 & ctx.R2;
                                ctx.R0 = ctx.R0 | ctx.R1;
                                ctx.R2 = ctx.R3 << 24;
                                ctx.R2 = ctx.R2 >> 16;
                                ctx.R1 = 0xFFFF00FF;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.R0 = ctx.R0 | ctx.R2;
                                ctx.R2 = ctx.R5 << 24;
                                ctx.R2 = ctx.R2 >> 8;
                                ctx.R1 = 0xFF00FFFF;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.R0 = ctx.R0 | ctx.R2;
                                Memory.Write32(ctx.R13, ctx.R0);

                                // Calls SetBGPaletteBufferColorRGB with the colour index in R0,
                                // the scratch slot's address in R1, the caller's R3 in R2 and the
                                // caller's first stack word in R3.
                                ctx.N = (int)ctx.R7 < 0;
                                ctx.Z = ctx.R7 == 0u;
                                ctx.C = false;
                                ctx.V = false;
                                ctx.R0 = ctx.R7;
                                ctx.R1 = ctx.R13;
                                ctx.R2 = ctx.R10;
                                ctx.R3 = Loads.Word(ctx.R13 + 36u, 4241095881u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8004CD2 | 0x1;
                                Funcs.SetBGPaletteBufferColorRGB(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8004CD2)) return;
                            }
                        }

                        // Advances to the next 24-byte entry and colour index. The loop ends when
                        // R6 reaches 0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R6 = ctx.R6 - 1u;
                        ctx.R4 = ctx.R4 + 24u;
                        ctx.R7 = ctx.R7 + 1u;
                        ctx.N = (int)ctx.R6 < 0;
                        ctx.Z = ctx.R6 == 0u;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.Z) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
                // Sets the return value before the pops overwrite R9.
                ctx.R0 = ctx.R9;
                // Drops the scratch slot, then pops the saved R8-R10 through R3-R5, which leaves
                // R3 changed on return.
                ctx.R13 = ctx.R13 + 4u;
                uint popBase = ctx.R13;
                ctx.R3 = Memory.Read32(popBase, 1184974497u);
                ctx.R4 = Memory.Read32(popBase + 4u, 1184974497u);
                ctx.R5 = Memory.Read32(popBase + 8u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
                ctx.R13 = popBase + 12u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;

                popBase = ctx.R13;
                // Restores the caller's R4-R7 from the first block pushed.
                ctx.R4 = Memory.Read32(popBase, 1191724808u);
                ctx.R5 = Memory.Read32(popBase + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(popBase + 8u, 1191724808u);
                ctx.R7 = Memory.Read32(popBase + 12u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                ctx.R13 = popBase + 16u;

                popBase = ctx.R13;
                // Pops the saved R14 into R1 as the jump target, so R1 does not survive the call.
                ctx.R1 = Memory.Read32(popBase, 0u);
                ctx.R13 = popBase + 4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A target equal to ra is a plain return. Because the subtraction is unsigned,
                // targets below 0x8004C02 wrap to large values, so only a target inside the
                // 250-byte window throws JumpError; any other mismatch goes through IndirectJump.
                if ((target & ~1U) != ra) {
                    if ((target & ~1U) - 0x8004C02 < 250u) throw Recomp.JumpError("sub_8004C00", 0x8004CEC, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Writes 0 to the first word of each of R1 entries spaced 24 bytes apart, starting at
            /// R0. A count of zero or less writes nothing. This clears the bit 31 that sub_8004D14
            /// tests.
            /// </summary>
            public static void sub_8004CFC(RecompContext ctx) {
                uint ra = (ctx.R14 & ~1U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint sp = ctx.R13;
                Memory.Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;

                // The count is tested as signed: with V false, Z or N skips the loop. For example,
                // R1 = 0x80000000 counts as negative and clears nothing.
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = 0u;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // Only the first word of each entry changes; the other 20 bytes keep their
                        // values.
                        Memory.Write32(ctx.R0, ctx.R2);
                        ctx.R0 = ctx.R0 + 24u;
                        ctx.R1 = ctx.R1 - 1u;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0u;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.Z) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                sp = ctx.R13;
                // The popped return target lands in R0, so R0 does not hold the advanced entry
                // pointer after the call.
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1U) != ra) {
                    // Same exit rule as above, with a 20-byte window starting at 0x8004CFE.
                    if ((target & ~1U) - 0x8004CFE < 20u) throw Recomp.JumpError("sub_8004CFC", 0x8004D10, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Scans R1 entries of 24 bytes from R0 and returns 1 in R0 at the first entry whose
            /// first word has bit 31 set. It returns 0 if none does or if R1 is zero or less.
            /// </summary>
            public static void sub_8004D14(RecompContext ctx) {
                uint ra = (ctx.R14 & ~1U);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint sp = ctx.R13;
                uint pushBase = sp - 8u;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 2);
                ctx.R13 = sp - 8u;

                // R2 walks the entries and R3 is the index, so R0 is free to hold each loaded
                // word.
                ctx.R2 = ctx.R0;
                ctx.R3 = 0u;
                // Signed test of 0 against the count; N == V means the count is zero or less and
                // the scan is skipped.
                uint lhs = ctx.R3;
                uint rhs = ctx.R1;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                bool found = false;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Builds the mask 0x80000000 as 128 << 24.
                    ctx.R4 = 128u;
                    ctx.R4 = ctx.R4 << 24;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = Loads.Word(ctx.R2, 671098880u);
                        ctx.R0 = ctx.R0 & ctx.R4;
                        ctx.Z = ctx.R0 == 0u;
                        ctx.C = true;
                        ctx.V = false;
                        // On a hit, the method leaves the loop with R0 = 1 and sets found, so the
                        // not-found assignment below does not overwrite it.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.N = false;
                            ctx.Z = false;
                            ctx.R0 = 1u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            found = true;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Continues while the signed index is below the count. For example, with
                        // R1 = 3 the entries at +0, +24 and +48 are tested.
                        ctx.R2 = ctx.R2 + 24u;
                        ctx.R3 = ctx.R3 + 1u;
                        lhs = ctx.R3;
                        rhs = ctx.R1;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // No entry matched, so the method returns 0 with Z set.
                if (!found) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R0 = 0u;
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                sp = ctx.R13;
                // Restores R4, then pops the return target into R1, so R1 is also overwritten on
                // return.
                ctx.R4 = Memory.Read32(sp, 1191724808u);
                ctx.R13 = sp + 4u;
                sp = ctx.R13;
                ctx.R1 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1U) != ra) {
                    // Same exit rule, with a 40-byte window starting at 0x8004D16.
                    if ((target & ~1U) - 0x8004D16 < 40u) throw Recomp.JumpError("sub_8004D14", 0x8004D3C, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
