/*
 * Reads a countdown halfword at 0x202EDE8 together with the words after it. While the countdown is
 * nonzero and the entity word at +4 passes EntityIsValid, and the entity's halfword at +38 equals
 * the word at +8, it decrements the countdown. It also lowers the word at +16 by 46 per call,
 * turns the record's values into a screen position, and, if that position is in range, fills the
 * four halfwords at 0x202EDDC and passes them to AddSprite. On an invalid or mismatched entity it
 * zeroes the countdown instead. Registers r4–r10 and the link register are saved on the emulated
 * stack and restored on every path, which all meet at L0.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Runs as the ARM routine at 0x803EDF0, with registers, flags and the stack pointer all
        /// held in ctx, so callers pass arguments and read results through ctx rather than C#
        /// parameters.
        /// </summary>
        public static void sub_803EDF0(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared, kept so the epilogue can
            // tell a normal return from a jump to some other address.
            uint entry_lr = ctx.R14 & ~1u;
            // Function start: refresh cycle timing and process pending events.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 3, 1, 1);
            // Pending scheduler events run before any emulated memory is touched, so timer or
            // interrupt effects are visible to the loads below.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Emulates push {r4-r7, lr}: five words written from the lowest address up, with r14
            // highest, and then sp dropped by 20.
            uint spBefore = (uint) ctx.R13;
            uint pushBase = (uint) (spBefore - 20U);
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4, ctx.R5);
            Memory.Write32(pushBase + 8, ctx.R6);
            Memory.Write32(pushBase + 12, ctx.R7);
            Memory.Write32(pushBase + 16, ctx.R14);
            // Cycles are charged for the whole block transfer as a unit, so the five single writes
            // are refunded here through SequentialSaving.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = (uint) (spBefore - 20U);
            // r8–r10 can only be pushed by way of low registers, so they are copied into r5–r7 and
            // stored as a second block of 12 bytes. L0 undoes this in reverse order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint spHigh = (uint) ctx.R13;
            uint highPushBase = (uint) (spHigh - 12U);
            Memory.Write32(highPushBase, ctx.R5);
            Memory.Write32(highPushBase + 4, ctx.R6);
            Memory.Write32(highPushBase + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushBase, 3);
            ctx.R13 = (uint) (spHigh - 12U);
            ctx.R6 = 0x202EDE8U;
            ctx.R1 = 0U;
            // r6 stays the base of the 0x202EDE8 record for the rest of the routine. Offset 0 is
            // read here as a signed countdown.
            ctx.R0 = Loads.SignedHalfword((uint) (ctx.R6 + ctx.R1), 3506491648U);
            uint countLhs = (uint) ctx.R0;
            uint countRhs = (uint) 0U;
            uint countResult = (uint) (countLhs - countRhs);
            ctx.N = (int) countResult < 0;
            ctx.Z = countResult == 0;
            ctx.C = countLhs >= countRhs;
            ctx.V = (int) ((uint) (countLhs ^ countRhs) & (uint) (countLhs ^ countResult)) < 0;
            // A countdown of zero means nothing to do: go straight to the epilogue with no writes.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // The word at record+4 goes to EntityIsValid in r0. r14 holds the return point
            // 0x803EE0D, which is odd to mark Thumb state.
            ctx.R0 = Loads.Word((uint) (ctx.R6 + 4U), 4184537450U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803EE0DU;
            Funcs.EntityIsValid(ctx);
            // If the callee left the context unwinding, execution goes on here only when
            // TryResumeAt accepts this return point. Otherwise the routine returns at once and
            // skips its own epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803EE0CU)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The shift pair keeps only the low byte of the result. For example 0x100 becomes 0
            // and is taken as invalid, while 0x101 becomes 1.
            ctx.R0 = (uint) ctx.R0 << 24;
            ctx.R0 = (uint) ctx.R0 >> 24;
            uint validLhs = (uint) ctx.R0;
            uint validRhs = (uint) 0U;
            uint validResult = (uint) (validLhs - validRhs);
            ctx.N = (int) validResult < 0;
            ctx.Z = validResult == 0;
            ctx.C = validLhs >= validRhs;
            ctx.V = (int) ((uint) (validLhs ^ validRhs) & (uint) (validLhs ^ validResult)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                // r0 is zero on this path, so this store clears the countdown, and later calls
                // then leave at the first test.
                Memory.Write16(ctx.R6, (ushort) ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
            // r1 now holds the entity pointer from record+4, which is used again below for the
            // word at +112.
            ctx.R1 = Loads.Word((uint) (ctx.R6 + 4U), 2362084554U);
            ctx.R0 = Loads.Word((uint) (ctx.R6 + 8U), 1116750480U);
            ctx.R2 = Loads.Halfword((uint) (ctx.R1 + 38U), 3489845250U);
            uint frameLhs = (uint) ctx.R0;
            uint frameRhs = (uint) ctx.R2;
            uint frameResult = (uint) (frameLhs - frameRhs);
            // Only Z is used by the branch after this compare, so N is left as it was.
            ctx.Z = frameResult == 0;
            ctx.C = frameLhs >= frameRhs;
            ctx.V = (int) ((uint) (frameLhs ^ frameRhs) & (uint) (frameLhs ^ frameResult)) < 0;
            uint clearedValue;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                // When record+8 differs from the entity's halfword at +38, the countdown is zeroed
                // the same way as for an invalid entity.
                clearedValue = (uint) 0U;
                ctx.N = (int) clearedValue < 0;
                ctx.Z = clearedValue == 0;
                ctx.R0 = clearedValue;
                Memory.Write16(ctx.R6, (ushort) ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 2, 4, 3, 2);
            // Matching entity: the countdown goes down by one, so the sprite is drawn once per
            // call until it reaches zero or the entity check fails.
            ctx.R0 = Loads.Halfword((uint) (ctx.R6 + 0U), 2150662192U);
            ctx.R0 = ctx.R0 - 1;
            Memory.Write16(ctx.R6, (ushort) ctx.R0);
            // r4 keeps the old word at record+16 and r3 the new one, 46 lower. The y rounding
            // below needs both.
            ctx.R4 = Loads.Word((uint) (ctx.R6 + 16U), 992885550U);
            ctx.R3 = ctx.R4;
            ctx.R3 = ctx.R3 - 46U;
            Memory.Write32((uint) (ctx.R6 + 16U), ctx.R3);
            // The word at entity+112 points at a block whose signed halfwords at +368 (184<<1) and
            // +370 (185<<1) are the base x and y.
            ctx.R2 = Loads.Word((uint) (ctx.R1 + 112U), 7143533U);
            ctx.R5 = 184U;
            ctx.R5 = ctx.R5 << 1;
            ctx.R0 = ctx.R2 + ctx.R5;
            ctx.R1 = 0U;
            ctx.R0 = Loads.SignedHalfword((uint) (ctx.R0 + ctx.R1), 687876352U);
            // record+12 is a signed value with 8 fractional bits. It is added to the base x after
            // being shifted down.
            ctx.R1 = Loads.Word((uint) (ctx.R6 + 12U), 3657488896U);
            uint xOffsetLhs = (uint) ctx.R1;
            uint xOffsetRhs = (uint) 0U;
            uint xOffsetResult = (uint) (xOffsetLhs - xOffsetRhs);
            ctx.N = (int) xOffsetResult < 0;
            ctx.V = (int) ((uint) (xOffsetLhs ^ xOffsetRhs) & (uint) (xOffsetLhs ^ xOffsetResult)) < 0;
            // N==V after comparing with 0 means the value is signed non-negative. Negative values
            // get 255 added first, so the shift rounds toward zero: -1 gives 254>>8 = 0 rather
            // than -1.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + 255U;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(11, 2, 4, 1, 4);
            // Example: base x 100 and record+12 of 4736 (18.5 in 8.8 form) give r1 = 118. The
            // halfword read from r12+98800 is then taken away.
            ctx.R1 = (uint) ((int) ctx.R1 >> 8);
            ctx.R1 = ctx.R0 + ctx.R1;
            // The word at 0x203B418 is a pointer kept in r12. Its signed halfwords at +98800 and
            // +98802 are subtracted from x and y, and its byte at +98824 is read later.
            ctx.R0 = 0x203B418U;
            ctx.R0 = Loads.Word((uint) (ctx.R0), 1212041278U);
            ctx.R12 = ctx.R0;
            ctx.R0 = 98800U;
            ctx.R0 = ctx.R0 + ctx.R12;
            ctx.R5 = 0U;
            ctx.R0 = Loads.SignedHalfword((uint) (ctx.R0 + ctx.R5), 565780921U);
            // r7 is the final signed x, used both in the bounds checks and, masked to 9 bits, in
            // the sprite data.
            ctx.R7 = ctx.R1 - ctx.R0;
            ctx.R1 = 185U;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R2 + ctx.R1;
            ctx.R2 = 0U;
            ctx.R0 = Loads.SignedHalfword((uint) (ctx.R0 + ctx.R2), 687876352U);
            // The y fraction is the new record+16 value in r3, so the 46 just taken off moves the
            // sprite each call.
            ctx.R1 = ctx.R3;
            uint yOffsetLhs = (uint) ctx.R1;
            uint yOffsetRhs = (uint) 0U;
            uint yOffsetResult = (uint) (yOffsetLhs - yOffsetRhs);
            ctx.N = (int) yOffsetResult < 0;
            ctx.V = (int) ((uint) (yOffsetLhs ^ yOffsetRhs) & (uint) (yOffsetLhs ^ yOffsetResult)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // r4+209 equals r3+255 because r3 = r4-46, so this is the same round-toward-zero
                // step as for x.
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 209U;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 1, 2, 0, 2);
            ctx.R1 = (uint) ((int) ctx.R1 >> 8);
            ctx.R1 = ctx.R0 + ctx.R1;
            ctx.R0 = 98802U;
            ctx.R0 = ctx.R0 + ctx.R12;
            ctx.R3 = 0U;
            ctx.R0 = Loads.SignedHalfword((uint) (ctx.R0 + ctx.R3), 436869642U);
            // 24 is added to the subtracted halfword, so y ends 24 lower than the x pattern would
            // give. r2 holds the final signed y.
            ctx.R0 = ctx.R0 + 24U;
            ctx.R2 = ctx.R1 - ctx.R0;
            // r0 = -32 is the lower x bound. Adding 24 to it later gives -8 as the lower y bound.
            ctx.R0 = 32U;
            ctx.R0 = 0U - ctx.R0;
            uint leftLhs = (uint) ctx.R7;
            uint leftRhs = (uint) ctx.R0;
            uint leftResult = (uint) (leftLhs - leftRhs);
            ctx.N = (int) leftResult < 0;
            ctx.Z = leftResult == 0;
            ctx.C = leftLhs >= leftRhs;
            ctx.V = (int) ((uint) (leftLhs ^ leftRhs) & (uint) (leftLhs ^ leftResult)) < 0;
            uint topLhs;
            uint topRhs;
            uint topResult;
            uint rightLhs;
            uint rightRhs;
            uint rightResult;
            uint bottomLhs;
            uint bottomRhs;
            uint bottomResult;
            uint maskLhs;
            uint maskRhs;
            uint maskResult;
            uint shiftedValue;
            uint zeroValue;
            // Four nested signed checks each skip to L0 on failure. Drawing needs x >= -32, y >=
            // -8, x <= 239 and y <= 159. For example x = 240 fails the third check.
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 24U;
                topLhs = (uint) ctx.R2;
                topRhs = (uint) ctx.R0;
                topResult = (uint) (topLhs - topRhs);
                ctx.N = (int) topResult < 0;
                ctx.Z = topResult == 0;
                ctx.C = topLhs >= topRhs;
                ctx.V = (int) ((uint) (topLhs ^ topRhs) & (uint) (topLhs ^ topResult)) < 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    rightLhs = (uint) ctx.R7;
                    rightRhs = (uint) 239U;
                    rightResult = (uint) (rightLhs - rightRhs);
                    ctx.N = (int) rightResult < 0;
                    ctx.Z = rightResult == 0;
                    ctx.C = rightLhs >= rightRhs;
                    ctx.V = (int) ((uint) (rightLhs ^ rightRhs) & (uint) (rightLhs ^ rightResult)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        bottomLhs = (uint) ctx.R2;
                        bottomRhs = (uint) 159U;
                        bottomResult = (uint) (bottomLhs - bottomRhs);
                        ctx.N = (int) bottomResult < 0;
                        ctx.Z = bottomResult == 0;
                        ctx.C = bottomLhs >= bottomRhs;
                        ctx.V = (int) ((uint) (bottomLhs ^ bottomRhs) & (uint) (bottomLhs ^ bottomResult)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // Builds four halfwords at 0x202EDDC (+0, +2, +4, +6) from masks and
                            // the computed position, then calls AddSprite.
                            Scheduler.Cycles += 20 + CPUTiming.ROMFetch(53, 20, 18, 8, 12);
                            // +6 first takes the low 4 bits of its old value plus y's low 12 bits
                            // shifted up by 4. Later its bits 0–2 are cleared again.
                            ctx.R1 = 4095U;
                            ctx.R1 = ctx.R1 & ctx.R2;
                            ctx.R1 = ctx.R1 << 4;
                            ctx.R0 = 0x202EDDCU;
                            ctx.R2 = Loads.Halfword((uint) (ctx.R0 + 6U), 1184908960U);
                            ctx.R4 = 15U;
                            ctx.R8 = ctx.R4;
                            ctx.R3 = ctx.R8;
                            ctx.R3 = ctx.R3 & ctx.R2;
                            ctx.R3 = ctx.R3 | ctx.R1;
                            Memory.Write16((uint) (ctx.R0 + 6U), (ushort) ctx.R3);
                            // +0 keeps its old low byte. The AND masks clear bits 8 through 15 and
                            // bit 14 is then set (128<<7 = 0x4000).
                            ctx.R2 = Loads.Halfword((uint) (ctx.R0 + 0U), 1074872337U);
                            ctx.R1 = 65279U;
                            ctx.R1 = ctx.R1 & ctx.R2;
                            ctx.R2 = 65023U;
                            ctx.R1 = ctx.R1 & ctx.R2;
                            ctx.R5 = 3U;
                            ctx.R9 = ctx.R5;
                            ctx.R2 = 62463U;
                            ctx.R10 = ctx.R2;
                            ctx.R1 = ctx.R1 & ctx.R2;
                            ctx.R2 = 61439U;
                            ctx.R1 = ctx.R1 & ctx.R2;
                            ctx.R2 = 57343U;
                            ctx.R1 = ctx.R1 & ctx.R2;
                            ctx.R5 = 128U;
                            ctx.R5 = ctx.R5 << 7;
                            ctx.R4 = 16383U;
                            ctx.R1 = ctx.R1 & ctx.R4;
                            ctx.R1 = ctx.R1 | ctx.R5;
                            Memory.Write16(ctx.R0, (ushort) ctx.R1);
                            // +2 ends up as the low 9 bits of x with bit 14 set. The masks 0xFE00,
                            // 0xC1FF and 0x3FFF together remove every bit of its old value.
                            ctx.R1 = 511U;
                            ctx.R7 = ctx.R7 & ctx.R1;
                            ctx.R2 = Loads.Halfword((uint) (ctx.R0 + 2U), 34144777U);
                            ctx.R1 = 254U;
                            ctx.R1 = ctx.R1 << 8;
                            ctx.R1 = ctx.R1 & ctx.R2;
                            ctx.R1 = ctx.R1 | ctx.R7;
                            ctx.R2 = 49663U;
                            ctx.R1 = ctx.R1 & ctx.R2;
                            ctx.R1 = ctx.R1 & ctx.R4;
                            ctx.R1 = ctx.R1 | ctx.R5;
                            Memory.Write16((uint) (ctx.R0 + 2U), (ushort) ctx.R1);
                            // +4 is first stored as 534. The store at the end of this block then
                            // keeps 534 and adds fields from the pointer block and the record.
                            ctx.R4 = 534U;
                            ctx.R2 = Loads.Halfword((uint) (ctx.R0 + 4U), 34144777U);
                            ctx.R1 = 252U;
                            ctx.R1 = ctx.R1 << 8;
                            ctx.R1 = ctx.R1 & ctx.R2;
                            ctx.R1 = ctx.R1 | ctx.R4;
                            ctx.R2 = 0U;
                            ctx.R1 = ctx.R1 | ctx.R2;
                            Memory.Write16((uint) (ctx.R0 + 4U), (ushort) ctx.R1);
                            // Bits 10–11 of +4 come from the low 2 bits of the byte at r12+98824,
                            // after 62463 clears those bits.
                            ctx.R2 = 98824U;
                            ctx.R2 = ctx.R2 + ctx.R12;
                            ctx.R2 = Memory.Read8((uint) (ctx.R2), 1075986466U);
                            ctx.R4 = ctx.R9;
                            ctx.R2 = ctx.R2 & ctx.R4;
                            ctx.R2 = ctx.R2 << 10;
                            ctx.R5 = ctx.R10;
                            ctx.R1 = ctx.R1 & ctx.R5;
                            ctx.R1 = ctx.R1 | ctx.R2;
                            ctx.R4 = 2U;
                            // Bits 12–15 of +4 come from the low 4 bits of the signed halfword at
                            // record+2, placed after masking with 4095.
                            ctx.R2 = Loads.SignedHalfword((uint) (ctx.R6 + ctx.R4), 1076510762U);
                            ctx.R5 = ctx.R8;
                            ctx.R2 = ctx.R2 & ctx.R5;
                            ctx.R2 = ctx.R2 << 12;
                            ctx.R4 = 4095U;
                            ctx.R1 = ctx.R1 & ctx.R4;
                            ctx.R1 = ctx.R1 | ctx.R2;
                            Memory.Write16((uint) (ctx.R0 + 4U), (ushort) ctx.R1);
                            // 65534, 65533 and 65531 clear bits 0, 1 and 2 of the value built for
                            // +6 before it is stored again.
                            ctx.R1 = 65534U;
                            ctx.R3 = ctx.R3 & ctx.R1;
                            ctx.R1 = ctx.R1 - 1;
                            ctx.R3 = ctx.R3 & ctx.R1;
                            maskLhs = (uint) ctx.R1;
                            maskRhs = (uint) 2U;
                            maskResult = (uint) (maskLhs - maskRhs);
                            ctx.V = (int) ((uint) (maskLhs ^ maskRhs) & (uint) (maskLhs ^ maskResult)) < 0;
                            ctx.R1 = maskResult;
                            ctx.R3 = ctx.R3 & ctx.R1;
                            Memory.Write16((uint) (ctx.R0 + 6U), (ushort) ctx.R3);
                            // AddSprite gets r0 = 0x202EDDC, r1 = 256 and r2 = r3 = 0. Its return
                            // lands at 0x803EF43, just before L0.
                            ctx.R1 = 128U;
                            shiftedValue = ctx.R1 << 1;
                            ctx.C = (ctx.R1 & 0x80000000U) != 0U;
                            ctx.R1 = shiftedValue;
                            ctx.R2 = 0U;
                            zeroValue = 0U;
                            ctx.N = (int) zeroValue < 0;
                            ctx.Z = zeroValue == 0;
                            ctx.R3 = zeroValue;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x803EF43U;
                            Funcs.AddSprite(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803EF42U)) {
                                return;
                            }
                        }
                    }
                }
            }
        // All exits meet here. The pops mirror the prologue in reverse: first the three high
        // registers by way of r3–r5, then r4–r7, then the saved return address.
        L0:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            uint highPopSp = (uint) ctx.R13;
            uint highPopBase = (uint) highPopSp;
            ctx.R3 = Memory.Read32(highPopBase, 1184974497U);
            ctx.R4 = Memory.Read32(highPopBase + 4, 1184974497U);
            ctx.R5 = Memory.Read32(highPopBase + 8, 1184974497U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 3);
            ctx.R13 = (uint) (highPopSp + 12U);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint lowPopSp = (uint) ctx.R13;
            uint lowPopBase = (uint) lowPopSp;
            ctx.R4 = Memory.Read32(lowPopBase, 1191200512U);
            ctx.R5 = Memory.Read32(lowPopBase + 4, 1191200512U);
            ctx.R6 = Memory.Read32(lowPopBase + 8, 1191200512U);
            ctx.R7 = Memory.Read32(lowPopBase + 12, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPopBase, 4);
            ctx.R13 = (uint) (lowPopSp + 16U);
            uint returnSp = (uint) ctx.R13;
            uint returnBase = (uint) returnSp;
            ctx.R0 = Memory.Read32(returnBase, 3021517848U);
            ctx.R13 = (uint) (returnSp + 4U);
            uint returnAddress = (uint) ctx.R0;
            // The saved lr is popped into r0, so r0 holds the return address and not a result
            // value.
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 0b1) != 0);
            // When the popped address equals the entry lr, control just returns to the C# caller.
            if ((uint) (returnAddress & ~1u) != entry_lr) {
                // A different address inside this routine's own code range cannot be entered
                // mid-method, so it is reported as a jump error. Any other address goes to
                // IndirectJump.
                if ((uint) (returnAddress & ~1u) - 0x803EDF2U < 0x19eU) {
                    throw Recomp.JumpError("sub_803EDF0", 0x803EF4EU, returnAddress);
                }
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }
    }
}
