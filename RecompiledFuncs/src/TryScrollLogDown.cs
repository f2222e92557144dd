/*
 * Two routines work on the emulated registers and flags in RecompContext. They read and write
 * guest memory through Memory and Loads, add cycle costs to Scheduler.Cycles, and call
 * Recomp.HandleEvents once that count reaches Scheduler.NextEvent. TryScrollLogDown folds a signed
 * index into 0..19 and checks a signed word at 0x202f1f8 and then either a halfword bit or its
 * argument. On the accepted path it passes a 64-byte table slot to several calls, runs a repeated
 * frame-action sequence and increments that word, returning 1 in R0 (otherwise 0).
 * CreateMessageLogArrow returns early if bit 3 of the word at 0x202edcc is set. Otherwise it packs
 * four halfwords at 0x202f200 from its two arguments and two signed values, then calls AddSprite.
 * Both routines push registers and LR on entry, pop them at the end, and check the popped return
 * target against the incoming R14.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
	{
        public static partial class Original
        {
            public static void TryScrollLogDown(RecompContext ctx)
            {
                // Bit 0 of R14 is cleared here, and the same mask is applied to the popped target
                // at the end, so a plain return compares equal even if bit 0 differs.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                // The entry cost is charged first; if it reaches NextEvent, pending events run
                // before any register is saved.
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 3, 3, 3, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // This pushes R4, R5 and LR, moving the stack down by 12 in ascending register
                // order: R4 at SP, R5 at SP+4 and LR at SP+8. The pop at TRY_SCROLL_LOG_DOWN_DONE
                // expects this layout.
                uint stackValue1 = ctx.R5;
                uint stackValue2 = ctx.R4;
                uint stackValue3 = ctx.R14;
                ctx.R13 = ctx.R13 - (uint) 12u;

                Memory.Write32(ctx.R13 + (uint) 0u, (uint) stackValue2);
                Memory.Write32(ctx.R13 + (uint) 4u, (uint) stackValue1);
                Memory.Write32(ctx.R13 + (uint) 8u, (uint) stackValue3);
                // The three stores go to consecutive words, so CPUTiming.SequentialSaving takes
                // part of their cost back.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);

                // This reserves one extra word at [SP]. It is filled just before three of the
                // calls below and is released again at the exit.
                ctx.R13 = ctx.R13 - (uint) 4u;

                // The incoming R0 is copied to R3 because R0 is reused for loads; the copy is only
                // compared with 2 later.
                ctx.R3 = ctx.R0;
                // R0 becomes the word stored at 0x203b418 and serves as a base pointer. The signed
                // halfword at base+22 plus the word at 0x202f1f8 gives the starting index in R4.
                ctx.R0 = 0x203b418u;
                ctx.R0 = Loads.Word(ctx.R0, 1581407810u);
                ctx.R1 = 22u;
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 1745381384u);
                // R1 keeps 0x202f1f8 through both normalising loops, so the load after them
                // rereads the same word without reloading the address.
                ctx.R1 = 0x202f1f8u;
                ctx.R0 = Loads.Word(ctx.R1, 629155200u);

                ctx.R4 = (ctx.R2 + ctx.R0);

                // R5 = 128 lasts until the frame-action loop. It is passed as R2 to the highlight
                // calls and, as 131, in R1 to PrintStringOnWindow.
                ctx.R5 = 128u;

                // A compare with zero followed by the N == V test is a signed "R4 >= 0";
                // non-negative indices go straight to the upper-bound loop.
                uint value1 = ctx.R4;
                uint value2 = 0u;
                uint value3 = value1 - value2;
                ctx.N = ((value3 & 0x80000000) != 0);
                ctx.V = ((value1 ^ value2) & (value1 ^ value3)) >> 31 != 0;

                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto OUTER_LOOP_SETUP;
                }

                // A negative index gets 20 added per pass until it is no longer negative: -3
                // becomes 17 in one pass, and -45 becomes 15 in three. Events are checked on every
                // pass.
                WRAP_NEGATIVE_LOOP:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                ctx.R4 = ctx.R4 + (uint) 20u;

                uint wrappedValue = ctx.R4;
                uint wrappedZero = 0u;
                uint wrappedResult = wrappedValue - wrappedZero;
                ctx.N = ((wrappedResult & 0x80000000) != 0);
                ctx.V = ((wrappedValue ^ wrappedZero) & (wrappedValue ^ wrappedResult)) >> 31 != 0;

                // N != V means R4 is still negative, so the loop runs again.
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto WRAP_NEGATIVE_LOOP;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto OUTER_LOOP_SETUP;

                // An index above 19 loses 20 per pass; for example, 45 becomes 25 and then 5.
                // Whichever loop ran, R4 ends in 0..19.
                OUTER_LOOP:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                ctx.R4 = ctx.R4 - (uint) 20u;

                OUTER_LOOP_SETUP:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                uint value4 = ctx.R4;
                uint value5 = 19u;
                uint value6 = value4 - value5;
                ctx.N = ((value6 & 0x80000000) != 0);
                ctx.Z = value6 == 0u;
                ctx.V = ((value4 ^ value5) & (value4 ^ value6)) >> 31 != 0;

                // !Z with N == V is a signed "R4 > 19"; an index of exactly 19 falls through
                // unchanged.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto OUTER_LOOP;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

                // The word at 0x202f1f8 is read again; nothing above has written it. If it is
                // non-negative, the routine returns 0 without writing guest memory outside the
                // stack.
                ctx.R0 = Loads.Word(ctx.R1, 3658275340u);

                uint value7 = ctx.R0;
                uint value8 = 0u;
                uint value9 = value7 - value8;
                ctx.N = ((value9 & 0x80000000) != 0);
                ctx.C = value7 >= value8;
                ctx.V = ((value7 ^ value8) & (value7 ^ value9)) >> 31 != 0;

                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto DONT_INCREMENT_Y;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 3, 1);
                
                // Bit 1 of the byte at 0x202f1fc is set before either test, so it stays set even
                // when the routine then returns 0.
                ctx.R2 = 0x202f1fcu;
                ctx.R0 = Memory.Read8(ctx.R2, 1124614920u);
                ctx.R1 = 2u;
                ctx.R0 = ctx.R0 | ctx.R1;
                Memory.Write8(ctx.R2, (byte) ctx.R0);
                ctx.R0 = 0x20255f0u;

                // If bit 7 of the halfword at 0x20255f0+4 is set, the incoming argument is not
                // checked at all.
                ctx.R1 = Loads.Halfword(ctx.R0 + (uint) 4u, 1074282504u);
                ctx.R0 = 128u;
                ctx.R0 = ctx.R0 & ctx.R1;

                uint value10 = ctx.R0;
                uint value11 = 0u;
                uint value12 = value10 - value11;
                ctx.Z = value12 == 0u;
                ctx.C = value10 >= value11;
                ctx.V = ((value10 ^ value11) & (value10 ^ value12)) >> 31 != 0;

                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto INCREMENT_Y;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                // Otherwise only an incoming R0 of exactly 2 goes on; any other value returns 0.
                uint value13 = ctx.R3;
                uint value14 = 2u;
                uint value15 = value13 - value14;
                ctx.Z = value15 == 0u;
                ctx.C = value13 >= value14;
                ctx.V = ((value13 ^ value14) & (value13 ^ value15)) >> 31 != 0;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto INCREMENT_Y;
                }
                
                // This is the failing exit: R0 = 0, and N and Z are set as a move of zero would
                // leave them.
                DONT_INCREMENT_Y:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                uint value16 = 0u;
                ctx.N = ((value16 & 0x80000000) != 0);
                ctx.Z = value16 == 0u;
                ctx.R0 = value16;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto TRY_SCROLL_LOG_DOWN_DONE;
                
                // On the accepted path, PlayDungeonCursorSE and then sub_80073B8 are each called
                // with R0 = 0.
                INCREMENT_Y:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                uint value17 = 0u;
                ctx.N = ((value17 & 0x80000000) != 0);
                ctx.Z = value17 == 0u;
                ctx.R0 = value17;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // R14 gets the address after the call with bit 0 set. If a call leaves Recomp
                // unwinding and TryResumeAt fails for the matching even address, this method
                // returns at once and skips every later step; the same check follows each call.
                ctx.R14 = 0x80535a7u;
                Funcs.PlayDungeonCursorSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80535a6u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                uint value18 = 0u;
                ctx.N = ((value18 & 0x80000000) != 0);
                ctx.Z = value18 == 0u;
                ctx.R0 = value18;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x80535adu;
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80535acu)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 4, 0, 4);

                // R4 becomes the address of slot R4 in a table of 64-byte slots at base + 0x1c070,
                // using the base pointer from 0x203b418. For index 5 that is base + 320 + 0x1c070.
                // R4 holds this address from here to the exit.
                ctx.R1 = 0x203b418u;
                ctx.R0 = ctx.R4 << 6;
                ctx.R2 = 0x1c070u;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R1 = Loads.Word(ctx.R1, 2015393824u);
                ctx.R4 = ctx.R1 + ctx.R0;
                // If the first byte of the slot is zero, all three drawing calls are skipped and
                // control goes straight to sub_80073E0.
                ctx.R0 = Memory.Read8(ctx.R4, 3491418138u);

                uint value19 = ctx.R0;
                uint value20 = 0u;
                uint value21 = value19 - value20;
                ctx.Z = value21 == 0u;
                ctx.C = value19 >= value20;
                ctx.V = ((value19 ^ value20) & (value19 ^ value21)) >> 31 != 0;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto NO_ADD_HIGHLIGHT;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);

                // sub_80087EC gets R0 = 0, R1 = 0, R2 = 128 copied from R5, R3 = 104, and 16 in
                // the [SP] word. The add of 0 just copies R5 along with its flags.
                ctx.R0 = 16u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0u;
                ctx.R1 = 0u;

                uint value22 = ctx.R5;
                uint value23 = 0u;
                uint value24 = value22 + value23;
                ctx.C = value24 < value22;
                ctx.V = ((value22 ^ value24) & (value23 ^ value24)) >> 31 != 0;

                ctx.R2 = value24;

                uint value25 = 104u;
                ctx.N = ((value25 & 0x80000000) != 0);
                ctx.Z = value25 == 0u;
                ctx.R3 = value25;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x80535cfu;
                Funcs.sub_80087EC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80535ceu)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

                // The slot's second byte decides whether AddDoubleUnderScoreHighlight runs;
                // PrintStringOnWindow follows in both cases.
                ctx.R0 = Memory.Read8(ctx.R4 + (uint) 1u, 3490172935u);

                uint value26 = ctx.R0;
                ctx.Z = value26 == 0u;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto NO_DOUBLE;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);

                // The registers are set as for sub_80087EC, except R3 = 224 and the [SP] word is
                // 7.
                ctx.R0 = 7u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0u;
                ctx.R1 = 0u;

                uint value29 = ctx.R5;
                uint value30 = 0u;
                uint value31 = value29 + value30;
                ctx.C = value31 < value29;
                ctx.V = ((value29 ^ value31) & (value30 ^ value31)) >> 31 != 0;

                ctx.R2 = value31;

                uint value32 = 224u;
                ctx.N = ((value32 & 0x80000000) != 0);
                ctx.Z = value32 == 0u;
                ctx.R3 = value32;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x80535e5u;
                Funcs.AddDoubleUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80535e4u)) return;

                // PrintStringOnWindow gets R0 = 8, R1 = 131 (R5 + 3), R2 = slot address + 3, R3 =
                // 0, and 13 in the [SP] word.
                NO_DOUBLE:
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);

                ctx.R1 = (ctx.R5 + (uint) 3u);

                uint value33 = ctx.R4;
                uint value34 = 3u;
                uint value35 = value33 + value34;
                ctx.C = value35 < value33;
                ctx.V = ((value33 ^ value35) & (value34 ^ value35)) >> 31 != 0;

                ctx.R2 = value35;

                ctx.R0 = 13u;
                Memory.Write32(ctx.R13, ctx.R0);

                ctx.R0 = 8u;

                uint value36 = 0u;
                ctx.N = ((value36 & 0x80000000) != 0);
                ctx.Z = value36 == 0u;
                ctx.R3 = value36;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x80535f5u;
                Funcs.PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80535f4u)) return;

                // Control arrives here both after the drawing calls and when the slot's first byte
                // was zero.
                NO_ADD_HIGHLIGHT:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                uint resetValue = 0u;
                ctx.N = ((resetValue & 0x80000000) != 0);
                ctx.Z = resetValue == 0u;
                ctx.R0 = resetValue;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x80535fbu;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80535fau)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                // DungeonRunFrameActions is called with 13 once here and again on every pass of
                // the loop below.
                uint frameActionValue = 13u;
                ctx.N = ((frameActionValue & 0x80000000) != 0);
                ctx.Z = frameActionValue == 0u;
                ctx.R0 = frameActionValue;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x8053601u;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8053600u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);

                // R4 = 6 counts the passes. The loop repeats while the decremented count is still
                // >= 0, so the body runs seven times, for counts 6 down to 0.
                ctx.R5 = 0x203b080u;
                ctx.R4 = 6u;

                TRY_SCROLL_LOG_DOWN_LOOP:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // The word at 0x203b080 is loaded into R1 and called through _call_via_r1 with R0
                // = 0. The loop never changes R5, so every pass loads from the same address.
                ctx.R1 = Loads.Word(ctx.R5, 4032688221u);

                uint value37 = 0u;
                ctx.N = ((value37 & 0x80000000) != 0);
                ctx.Z = value37 == 0u;
                ctx.R0 = value37;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x805360du;
                Funcs._call_via_r1(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805360cu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                uint loopFrameActionValue = 13u;
                ctx.N = ((loopFrameActionValue & 0x80000000) != 0);
                ctx.Z = loopFrameActionValue == 0u;
                ctx.R0 = loopFrameActionValue;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x8053613u;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8053612u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                // The decrement is followed by a signed test against 0, so a count of 0 still
                // loops and -1 stops.
                ctx.R4 = ctx.R4 - (uint) 1u;

                uint counterValue = ctx.R4;
                uint counterZero = 0u;
                uint counterResult = counterValue - counterZero;
                ctx.N = ((counterResult & 0x80000000) != 0);
                ctx.C = counterValue >= counterZero;
                ctx.V = ((counterValue ^ counterZero) & (counterValue ^ counterResult)) >> 31 != 0;

                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto TRY_SCROLL_LOG_DOWN_LOOP;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);

                // The word at 0x202f1f8 is incremented by one and stored back; R0 = 1 is the
                // success result.
                ctx.R1 = 0x202f1f8u;
                ctx.R0 = Loads.Word(ctx.R1, 1611161608u);

                uint value38 = ctx.R0;
                uint value39 = 1u;
                uint value40 = value38 + value39;
                ctx.C = value40 < value38;
                ctx.V = ((value38 ^ value40) & (value39 ^ value40)) >> 31 != 0;

                ctx.R0 = value40;
                Memory.Write32(ctx.R1, ctx.R0);
                uint value41 = 1u;
                ctx.N = ((value41 & 0x80000000) != 0);
                ctx.Z = value41 == 0u;
                ctx.R0 = 1u;

                // Both results share this exit. It drops the [SP] slot, restores R4 and R5, loads
                // the pushed LR into R1 as the return target and frees its slot, leaving SP as it
                // was on entry.
                TRY_SCROLL_LOG_DOWN_DONE:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 = ctx.R13 + (uint) 4u;

                ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
                ctx.R5 = Memory.Read32(ctx.R13 + (uint) 4u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);

                ctx.R13 = ctx.R13 + (uint) 8u;
                ctx.R1 = Memory.Read32(ctx.R13, 0u);

                ctx.R13 = ctx.R13 + (uint) 4u;

                uint returnTarget = ctx.R1;
                // If the target, ignoring bit 0, equals the caller's address, returning from this
                // C# method is the return. A target from 0x8053542 up to 250 bytes past it raises
                // JumpError; any other target goes to Recomp.IndirectJump.
                Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1u) != 0u);
                if ((returnTarget & 0xFFFFFFFEu) != returnAddress)
                {
                    if ((returnTarget & 0xFFFFFFFEu) - 0x8053542u < 250u)
                    {
                        throw Recomp.JumpError("TryScrollLogDown", 0x8053628u, returnTarget);
                    }
                    Recomp.IndirectJump(ctx, returnTarget);
                }
            }

            public static void CreateMessageLogArrow(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // This pushes R4–R7 and LR, 20 bytes in all, with R4 at SP and LR at SP+16; DOUBLE
                // reloads them from this layout.
                uint stackValue1 = ctx.R5;
                uint stackValue2 = ctx.R7;
                uint stackValue3 = ctx.R6;
                uint stackValue4 = ctx.R4;
                uint stackValue5 = ctx.R14;
                ctx.R13 = ctx.R13 - (uint) 20u;

                Memory.Write32(ctx.R13 + (uint) 0u, (uint) stackValue4);
                Memory.Write32(ctx.R13 + (uint) 4u, (uint) stackValue1);
                Memory.Write32(ctx.R13 + (uint) 8u, (uint) stackValue3);
                Memory.Write32(ctx.R13 + (uint) 12u, (uint) stackValue2);
                Memory.Write32(ctx.R13 + (uint) 16u, (uint) stackValue5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);

                // The second argument is kept in R12, where it is later added to a scaled
                // coordinate.
                ctx.R12 = ctx.R1;

                // Shifting left and then logically right by 24 keeps only the low byte of the
                // first argument, so 0x1FF becomes 0xFF. Later code only tests whether that byte
                // is zero.
                ctx.R0 = ctx.R0 << 24;

                ctx.R2 = ctx.R0 >> 24;

                // R7 points at two signed halfwords: the one at offset 2 feeds the halfword at +6,
                // and the one at offset 0 feeds the halfword at +2.
                ctx.R7 = 0x2027370u;

                ctx.R0 = 0x202edccu;
                // If bit 3 of this word is set, control jumps to DOUBLE and returns without
                // writing anything or calling AddSprite.
                ctx.R0 = Loads.Word(ctx.R0, 1074282504u);

                ctx.R1 = 8u;
                ctx.R0 = ctx.R0 & ctx.R1;

                uint value1 = ctx.R0;
                uint value2 = 0u;
                uint value3 = value1 - value2;
                ctx.N = ((value3 & 0x80000000) != 0);
                ctx.Z = value3 == 0u;
                ctx.C = value1 >= value2;
                ctx.V = ((value1 ^ value2) & (value1 ^ value3)) >> 31 != 0;

                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto DOUBLE;
                }
                Scheduler.Cycles += 16 + CPUTiming.ROMFetch(35, 14, 15, 5, 12);

                // R0 = 0x202f200 stays in R0 for all four halfword writes and is also AddSprite's
                // first argument.
                ctx.R0 = 0x202f200u;
                // The five masks clear bits 8–13 of the halfword at offset 0. After the later
                // 0x3FFF mask and 0x4000 OR, it ends as its own low byte plus 0x4000; for example,
                // 0x1234 becomes 0x4034.
                ctx.R1 = Loads.Halfword(ctx.R0, 1074479115u);
                ctx.R3 = 65279u;
                ctx.R3 = ctx.R3 & ctx.R1;
                ctx.R1 = 65023u;
                ctx.R3 = ctx.R3 & ctx.R1;

                ctx.R1 = 62463u;
                ctx.R3 = ctx.R3 & ctx.R1;

                ctx.R1 = 61439u;
                ctx.R3 = ctx.R3 & ctx.R1;
                ctx.R1 = 57343u;
                ctx.R3 = ctx.R3 & ctx.R1;

                // Negating, ORing with itself and shifting arithmetically by 31 gives all ones for
                // any non-zero byte and zero for 0; for 5, -5 | 5 has bit 31 set. ANDing 0x2000
                // with that result gives 0x2000 or 0.
                ctx.R1 = 0u - ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R2;
                ctx.R1 = (uint) ((int) ctx.R1 >> 31);

                ctx.R2 = 128u;
                ctx.R2 = ctx.R2 << 6;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R1 = Loads.Halfword(ctx.R0 + (uint) 2u, 1074544652u);
                // 49663 is 0xC1FF, which clears bits 9–13 of the offset-2 halfword before bit 13
                // may be set from the argument byte.
                ctx.R4 = 49663u;
                ctx.R4 = ctx.R4 & ctx.R1;
                ctx.R4 = ctx.R4 | ctx.R2;
                ctx.R5 = 15u;
                ctx.R2 = 4095u;

                // The offset-6 halfword keeps its low 4 bits and gets ((halfword at R7+2) * 8 +
                // second argument) & 0xFFF in bits 4–15. For 3 and 100 that is 124, stored as
                // 0x7C0 plus the old low nibble.
                ctx.R6 = 2u;
                ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R6, 1147225185u);
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R1 + ctx.R12;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 << 4;

                ctx.R2 = Loads.Halfword(ctx.R0 + (uint) 6u, 1124942605u);
                ctx.R5 = ctx.R5 & ctx.R2;
                ctx.R5 = ctx.R5 | ctx.R1;
                Memory.Write16(ctx.R0 + (uint) 6u, (ushort) ctx.R5);

                ctx.R2 = 0u;
                // The signed halfword at R7 is multiplied by 8, has 92 added and is wrapped to 9
                // bits: 10 gives 172, and -20 gives -68, which wraps to 444.
                ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 828125532u);
                ctx.R1 = ctx.R1 << 3;

                uint value4 = ctx.R1;
                uint value5 = 92u;
                uint value6 = value4 + value5;
                ctx.V = ((value4 ^ value6) & (value5 ^ value6)) >> 31 != 0;

                ctx.R1 = value6;
                ctx.R2 = 511u;
                ctx.R1 = ctx.R1 & ctx.R2;
                // 254 << 8 = 0xFE00 keeps bits 9–15 of R4 so that the 9-bit value fills the low
                // bits. After the 0x3FFF mask, the stored offset-2 halfword is that value, plus
                // 0x2000 if the argument byte was non-zero.
                ctx.R2 = 254u;
                ctx.R2 = ctx.R2 << 8;
                ctx.R4 = ctx.R4 & ctx.R2;
                ctx.R4 = ctx.R4 | ctx.R1;

                // 128 << 7 = 0x4000, the bit ORed into the offset-0 halfword.
                ctx.R2 = 128u;

                uint value7 = ctx.R2 << 7;
                ctx.C = (ctx.R2 & 0x2000000) != 0;

                ctx.R2 = value7;
                ctx.R1 = 16383u;
                ctx.R3 = ctx.R3 & ctx.R1;
                ctx.R3 = ctx.R3 | ctx.R2;
                Memory.Write16(ctx.R0, (ushort) ctx.R3);
                ctx.R4 = ctx.R4 & ctx.R1;
                Memory.Write16(ctx.R0 + (uint) 2u, (ushort) ctx.R4);
                // The halfword at offset 4 is always overwritten with 0xF3F0.
                ctx.R1 = 62448u;
                Memory.Write16(ctx.R0 + (uint) 4u, (ushort) ctx.R1);

                // AddSprite gets R0 = 0x202f200, R1 = 127, R2 = 0 and R3 = 0.
                ctx.R1 = 127u;
                ctx.R2 = 0u;

                uint value8 = 0u;
                ctx.N = ((value8 & 0x80000000) != 0);
                ctx.Z = value8 == 0u;
                ctx.R3 = value8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x80536c9u;
                Funcs.AddSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80536c8u)) return;

                // This exit is shared: R4–R7 are reloaded from the entry push, and the saved LR is
                // read into R0 as the return target.
                DOUBLE:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

                ctx.R4 = Memory.Read32(ctx.R13 + (uint) 0u, 1191200512u);
                ctx.R5 = Memory.Read32(ctx.R13 + (uint) 4u, 1191200512u);
                ctx.R6 = Memory.Read32(ctx.R13 + (uint) 8u, 1191200512u);
                ctx.R7 = Memory.Read32(ctx.R13 + (uint) 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);

                ctx.R13 = ctx.R13 + (uint) 16u;
                ctx.R0 = Memory.Read32(ctx.R13, 0u);

                ctx.R13 = ctx.R13 + (uint) 4u;

                uint returnTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1u) != 0u);
                // The return check works as in TryScrollLogDown, but this routine's range is
                // 0x805363e plus 198 bytes.
                if ((returnTarget & 0xFFFFFFFEu) != returnAddress)
                {
                    if ((returnTarget & 0xFFFFFFFEu) - 0x805363eu < 198u)
                    {
                        throw Recomp.JumpError("CreateMessageLogArrow", 0x80536ccu, returnTarget);
                    }
                    Recomp.IndirectJump(ctx, returnTarget);
                }
            }
        }
	}
}
