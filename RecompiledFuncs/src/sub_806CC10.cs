/*
 * Three methods work over the shared RecompContext registers and flags, the stack in Memory, and
 * the cycle count in Scheduler. sub_806CC10 and sub_806CC70 each load a table base through a fixed
 * pointer and visit slots 0 through 19. They act only on entries whose EntityIsValid result has a
 * nonzero low byte. sub_806CC70 passes each such entry, with the low byte of sub_806CEBC's result,
 * to sub_806CCB4, which fills several entry fields and calls AxResInitFile on one of two argument
 * paths. After every call, if Recomp.IsUnwinding is set and TryResumeAt declines, the method
 * returns at once without restoring the stack; each method ends by popping its saved return word
 * and returning, throwing, or handing off to Recomp.IndirectJump.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Visits slots 0 to 19 and, for each entry that passes EntityIsValid, counts down a
            /// byte in the record linked from the entry. Each time that counter is decremented to
            /// an even value, sub_806CDD4 is called with the entry in R0 and 0 in R1. R4 and R5 are
            /// saved and restored, and R0 holds the popped return word on exit.
            /// </summary>
            public static void sub_806CC10(RecompContext ctx)
            {
                // Keeps the caller's return address with bit 0 cleared, so the epilogue can tell
                // an ordinary return from a changed return word.
                var savedLinkReg = ctx.R14 & ~1u;
                // Charges the prologue fetch cost and services pending scheduler events once the
                // cycle count reaches the next event time.
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5 and R14 at ascending addresses below the stack top, in the order
                // the epilogue reads them back; one SequentialSaving discount covers all three
                // words.
                var stackTop = ctx.R13;
                var pushBase = stackTop - 12u;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4u, ctx.R5);
                Memory.Write32(pushBase + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
                ctx.R13 = stackTop - 12u;
                // R5 is the slot index; it starts at 0 and the loop continues while it stays at or
                // below 19, giving 20 iterations.
                ctx.R5 = 0u;
                while (true)
                {
                    // Each pass charges its body cost up front and may service scheduler events,
                    // so pending events still run during the 20-pass loop.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // The table base is reloaded through the fixed pointer on every pass, then
                    // base + 79308 + index*4 is formed; for index 3 that is base + 79308 + 12, and
                    // the word there becomes the entry pointer in R4.
                    ctx.R0 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R0, 1242843668u);
                    ctx.R1 = ctx.R5 << 2;
                    ctx.R2 = 79308u;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = Loads.Word(ctx.R0, 4158191576u);
                    {
                        // Copies R4 into R0 as the argument and sets N and Z from it; C and V
                        // always come out false, because adding zero can neither carry nor
                        // overflow.
                        var temp = ctx.R4 + 0u;
                        ctx.N = (int)temp < 0;
                        ctx.Z = temp == 0u;
                        ctx.C = temp < ctx.R4;
                        ctx.V = (int)((ctx.R4 ^ temp) & (0u ^ temp)) < 0;
                        ctx.R0 = temp;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 gets a return marker before the call; if the callee is unwinding,
                    // TryResumeAt is asked about the same marker with bit 0 clear, and when it
                    // declines this method returns at once, leaving its pushed words on the stack.
                    ctx.R14 = 134663209u;
                    EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134663208u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of EntityIsValid's result counts: shifting left by 24
                    // drops the upper bits, so a result of 256 tests as zero while 1 does not.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        // For a valid entry, the word at entry+112 is a record pointer kept in R2,
                        // and the byte at record + 179*2 = record+358 is the countdown.
                        ctx.R2 = Loads.Word(ctx.R4 + 112u, 4784201u);
                        ctx.R1 = 179u;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R0 = ctx.R2 + ctx.R1;
                        ctx.R1 = Memory.Read8(ctx.R0, 3490697231u);
                        ctx.Z = ctx.R1 == 0u;
                        // A zero counter is left untouched, so it never wraps below zero.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                            // Stores the decremented counter; the follow-up call runs only when
                            // the new value is even, so 5 becomes 4 and triggers it, while 4
                            // becomes 3 and does not.
                            ctx.R1 = ctx.R1 - 1u;
                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                            ctx.R0 = 1u;
                            ctx.R1 = ctx.R1 & ctx.R0;
                            ctx.Z = ctx.R1 == 0u;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
                                ctx.R0 = ctx.R2;
                                ctx.R0 = ctx.R0 + 70u;
                                // Reads the byte at record+70, subtracts one and keeps the low
                                // three bits, so 3 gives 2 and 0 wraps to 7; this value stays in
                                // R2 for sub_806CDD4.
                                ctx.R2 = Memory.Read8(ctx.R0, 537337863u);
                                ctx.R2 = ctx.R2 - 1u;
                                ctx.R0 = 7u;
                                ctx.R2 = ctx.R2 & ctx.R0;
                                {
                                    // Passes the entry in R0 and 0 in R1; the flag writes follow
                                    // the two moves, and Z ends set because the last move stores
                                    // zero.
                                    var temp = ctx.R4 + 0u;
                                    ctx.C = temp < ctx.R4;
                                    ctx.V = (int)((ctx.R4 ^ temp) & (0u ^ temp)) < 0;
                                    ctx.R0 = temp;
                                }
                                {
                                    var temp = 0u;
                                    ctx.N = (int)temp < 0;
                                    ctx.Z = temp == 0u;
                                    ctx.R1 = temp;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134663261u;
                                sub_806CDD4(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134663260u))
                                {
                                    return;
                                }
                            }
                        }
                    }
                    // Advances the index and tests it against 19 as a signed value; the loop exits
                    // on signed greater-than, so with R5 = 19 the increment gives 20, the
                    // difference 1 is positive and nonzero, and the loop ends.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 1u;
                    {
                        var temp = ctx.R5 - 19u;
                        ctx.N = (int)temp < 0;
                        ctx.Z = temp == 0u;
                        ctx.C = ctx.R5 >= 19u;
                        ctx.V = (int)((ctx.R5 ^ 19u) & (ctx.R5 ^ temp)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Restores R4 and R5 from the two lowest pushed words, then pops the saved R14
                // word into R0 rather than R14, which overwrites whatever the loop left in R0.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                var popBase = ctx.R13;
                ctx.R4 = Memory.Read32(popBase, 1191200512u);
                ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 2);
                ctx.R13 = popBase + 8u;
                var returnSlot = ctx.R13;
                ctx.R0 = Memory.Read32(returnSlot, 3021517848u);
                ctx.R13 = returnSlot + 4u;
                var lr = ctx.R0;
                // A return word equal to the entry R14, with bit 0 ignored, ends the C# method
                // normally; any other word is either rejected or dispatched below.
                Scheduler.Cycles += CPUTiming.JumpCycles(lr, (lr & 1u) != 0u);
                if ((lr & ~1u) != savedLinkReg)
                {
                    // The range test relies on unsigned wrap-around: addresses below 134663186
                    // underflow to huge values, so only the 94 bytes starting there throw
                    // JumpError and every other mismatch goes to IndirectJump.
                    if ((lr & ~1u) - 134663186u < 94u)
                    {
                        throw Recomp.JumpError("sub_806CC10", 134663270u, lr);
                    }
                    Recomp.IndirectJump(ctx, lr);
                }
            }

            /// <summary>
            /// Same 20-slot walk as sub_806CC10, but each valid entry goes to sub_806CEBC and then,
            /// with the low byte of that result, to sub_806CCB4. Invalid entries get no further
            /// calls.
            /// </summary>
            public static void sub_806CC70(RecompContext ctx)
            {
                var savedLinkReg = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                var stackTop = ctx.R13;
                var pushBase = stackTop - 12u;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4u, ctx.R5);
                Memory.Write32(pushBase + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
                ctx.R13 = stackTop - 12u;
                ctx.R5 = 0u;
                while (true)
                {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // Slot address is recomputed each pass exactly as in sub_806CC10: the base
                    // word from the fixed pointer, plus 79308, plus index*4.
                    ctx.R0 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R0, 1242384909u);
                    ctx.R1 = ctx.R5 << 2;
                    ctx.R2 = 79308u;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = Loads.Word(ctx.R0, 4158191576u);
                    {
                        var temp = ctx.R4 + 0u;
                        ctx.N = (int)temp < 0;
                        ctx.Z = temp == 0u;
                        ctx.C = temp < ctx.R4;
                        ctx.V = (int)((ctx.R4 ^ temp) & (0u ^ temp)) < 0;
                        ctx.R0 = temp;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134663305u;
                    EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134663304u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            // Both calls get the entry in R0; R4 keeps it across them, and the
                            // prologue saved the caller's R4 so it can be reused this way.
                            var temp = ctx.R4 + 0u;
                            ctx.N = (int)temp < 0;
                            ctx.Z = temp == 0u;
                            ctx.C = temp < ctx.R4;
                            ctx.V = (int)((ctx.R4 ^ temp) & (0u ^ temp)) < 0;
                            ctx.R0 = temp;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134663317u;
                        sub_806CEBC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134663316u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // Zero-extends the low byte of sub_806CEBC's result into R1 with an
                        // unsigned shift left then right by 24, so 511 becomes 255.
                        ctx.R1 = ctx.R0;
                        ctx.R1 = ctx.R1 << 24;
                        ctx.R1 = ctx.R1 >> 24;
                        {
                            var temp = ctx.R4 + 0u;
                            ctx.N = (int)temp < 0;
                            ctx.Z = temp == 0u;
                            ctx.C = temp < ctx.R4;
                            ctx.V = (int)((ctx.R4 ^ temp) & (0u ^ temp)) < 0;
                            ctx.R0 = temp;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134663329u;
                        sub_806CCB4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134663328u))
                        {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Same signed exit test as the first loop, so the body runs for indexes 0
                    // through 19.
                    ctx.R5 = ctx.R5 + 1u;
                    {
                        var temp = ctx.R5 - 19u;
                        ctx.N = (int)temp < 0;
                        ctx.Z = temp == 0u;
                        ctx.C = ctx.R5 >= 19u;
                        ctx.V = (int)((ctx.R5 ^ 19u) & (ctx.R5 ^ temp)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Epilogue matches sub_806CC10: R4 and R5 are restored, the return word lands in
                // R0, and the self-span check uses 134663282 with length 66.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                var popBase = ctx.R13;
                ctx.R4 = Memory.Read32(popBase, 1191200512u);
                ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 2);
                ctx.R13 = popBase + 8u;
                var returnSlot = ctx.R13;
                ctx.R0 = Memory.Read32(returnSlot, 3021517848u);
                ctx.R13 = returnSlot + 4u;
                var lr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(lr, (lr & 1u) != 0u);
                if ((lr & ~1u) != savedLinkReg)
                {
                    if ((lr & ~1u) - 134663282u < 66u)
                    {
                        throw Recomp.JumpError("sub_806CC70", 134663338u, lr);
                    }
                    Recomp.IndirectJump(ctx, lr);
                }
            }

            /// <summary>
            /// Sets up an entry's fields from the byte in R1 and from its linked record, then calls
            /// AxResInitFile with four register and three stack arguments, choosing between two
            /// argument sets. Afterwards it clears the byte at entry+110. R4 to R9 are restored
            /// before return.
            /// </summary>
            public static void sub_806CCB4(RecompContext ctx)
            {
                var savedLinkReg = ctx.R14 & ~1u;
                // The fetch cost of the whole prologue is charged at once, before the event check.
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(8, 5, 5, 4, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Saves R4 to R7 and R14; R8 and R9 are then saved by copying them into R6 and R7
                // and pushing that pair, and the epilogue reverses this through R3 and R4.
                var stackTop = ctx.R13;
                var pushBase = stackTop - 20u;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4u, ctx.R5);
                Memory.Write32(pushBase + 8u, ctx.R6);
                Memory.Write32(pushBase + 12u, ctx.R7);
                Memory.Write32(pushBase + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = stackTop - 20u;
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                var highStackTop = ctx.R13;
                var highPushBase = highStackTop - 8u;
                Memory.Write32(highPushBase, ctx.R6);
                Memory.Write32(highPushBase + 4u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushBase, 2);
                ctx.R13 = highStackTop - 8u;
                // Reserves 12 bytes at the stack pointer for the three words written before each
                // AxResInitFile call; the epilogue releases them first.
                ctx.R13 = ctx.R13 - 12u;
                // R5 keeps the entry pointer, R4 the zero-extended low byte of R1, and R7 the
                // record pointer stored at entry+112.
                ctx.R5 = ctx.R0;
                ctx.R1 = ctx.R1 << 24;
                ctx.R4 = ctx.R1 >> 24;
                ctx.R7 = Loads.Word(ctx.R5 + 112u, 1744857088u);
                // From the base reached through the fixed pointer, the byte at base+98832 becomes
                // a selector in R6, and the word at base+98808 is compared with the entry; when
                // they match, R6 is forced to 0.
                ctx.R0 = 33797144u;
                ctx.R0 = Loads.Word(ctx.R0, 411113601u);
                ctx.R2 = 98832u;
                ctx.R1 = ctx.R0 + ctx.R2;
                ctx.R6 = Memory.Read8(ctx.R1, 415242432u);
                ctx.R3 = 98808u;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = Loads.Word(ctx.R0, 3506491648u);
                ctx.Z = ctx.R5 - ctx.R0 == 0u;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 = 0u;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(13, 5, 8, 1, 3);
                // Writes the R1 byte to entry+107 and entry+106, copies the record byte at +70 to
                // entry+109 and entry+108, and clears entry+111; the +70 byte is read separately
                // for each copy.
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 107u;
                ctx.R3 = 0u;
                Memory.Write8(ctx.R0, (byte)ctx.R4);
                ctx.R2 = ctx.R5;
                ctx.R2 = ctx.R2 + 106u;
                Memory.Write8(ctx.R2, (byte)ctx.R4);
                ctx.R4 = ctx.R7;
                ctx.R4 = ctx.R4 + 70u;
                ctx.R0 = Memory.Read8(ctx.R4, 829239661u);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 109u;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = Memory.Read8(ctx.R4, 1879601160u);
                ctx.R1 = ctx.R1 - 1u;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 111u;
                Memory.Write8(ctx.R0, (byte)ctx.R3);
                // entry+111 minus 7 is entry+104; its signed halfword is kept in R9 for the first
                // stack word, so a stored 65535 becomes -1.
                ctx.R0 = ctx.R0 - 7u;
                ctx.R3 = 0u;
                ctx.R4 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 473439288u);
                ctx.R9 = ctx.R4;
                // R0 gets the record byte at +200, while R7 and R8 now hold the addresses
                // entry+106 and entry+108 so that either branch can reread those bytes.
                ctx.R0 = ctx.R7;
                ctx.R0 = ctx.R0 + 200u;
                ctx.R0 = Memory.Read8(ctx.R0, 1183336072u);
                ctx.R7 = ctx.R2;
                ctx.R8 = ctx.R1;
                {
                    // The first AxResInitFile path runs only when the +200 byte is not 2 and the
                    // selector in R6 is 0; initializedFromCurrent records that it ran so the
                    // second path is skipped.
                    var temp = ctx.R0 - 2u;
                    ctx.N = (int)temp < 0;
                    ctx.Z = temp == 0u;
                    ctx.C = ctx.R0 >= 2u;
                    ctx.V = (int)((ctx.R0 ^ 2u) & (ctx.R0 ^ temp)) < 0;
                }
                var initializedFromCurrent = false;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        var temp = ctx.R6 - 0u;
                        ctx.N = (int)temp < 0;
                        ctx.Z = temp == 0u;
                        ctx.C = ctx.R6 >= 0u;
                        ctx.V = (int)((ctx.R6 ^ 0u) & (ctx.R6 ^ temp)) < 0;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134663457u;
                        Rand32Bit(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134663456u))
                        {
                            return;
                        }
                        // First path arguments: R0 = entry+40, R1 = word at entry+100, R2 and R3 =
                        // bytes at entry+106 and entry+108. The stack words are R9, Rand32Bit's
                        // result masked to 0..3 (14 gives 2), and R6, which must be 0 to reach
                        // this branch.
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 4, 3, 2);
                        ctx.R4 = 3u;
                        ctx.R4 = ctx.R4 & ctx.R0;
                        ctx.R0 = ctx.R5;
                        {
                            var temp = ctx.R0 + 40u;
                            ctx.N = (int)temp < 0;
                            ctx.Z = temp == 0u;
                            ctx.C = temp < ctx.R0;
                            ctx.V = (int)((ctx.R0 ^ temp) & (40u ^ temp)) < 0;
                            ctx.R0 = temp;
                        }
                        ctx.R1 = Loads.Word(ctx.R5 + 100u, 1179076167u);
                        ctx.R2 = Memory.Read8(ctx.R7, 2017163323u);
                        ctx.R7 = ctx.R8;
                        ctx.R3 = Memory.Read8(ctx.R7, 2533398272u);
                        ctx.R7 = ctx.R9;
                        Memory.Write32(ctx.R13, ctx.R7);
                        Memory.Write32(ctx.R13 + 4u, ctx.R4);
                        Memory.Write32(ctx.R13 + 8u, ctx.R6);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134663485u;
                        AxResInitFile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134663484u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        initializedFromCurrent = true;
                    }
                }
                if (!initializedFromCurrent)
                {
                    // Second path, taken when the +200 byte is 2 or the selector is nonzero:
                    // GetSpriteData is called with 421, and its result, held in R4, replaces the
                    // entry+100 word as AxResInitFile's R1.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 421u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134663507u;
                    GetSpriteData(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134663506u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        var temp = ctx.R0 + 0u;
                        ctx.N = (int)temp < 0;
                        ctx.Z = temp == 0u;
                        ctx.C = temp < ctx.R0;
                        ctx.V = (int)((ctx.R0 ^ temp) & (0u ^ temp)) < 0;
                        ctx.R4 = temp;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134663513u;
                    Rand32Bit(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134663512u))
                    {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 4, 1, 2);
                    // Rand32Bit's result is masked to 0..3 for the second stack word; R1 is then
                    // cleared for the third word and finally reloaded with the GetSpriteData
                    // result before the call.
                    ctx.R1 = 3u;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 + 40u;
                    ctx.R2 = Memory.Read8(ctx.R7, 2016639027u);
                    ctx.R6 = ctx.R8;
                    ctx.R3 = Memory.Read8(ctx.R6, 2533398272u);
                    ctx.R7 = ctx.R9;
                    Memory.Write32(ctx.R13, ctx.R7);
                    Memory.Write32(ctx.R13 + 4u, ctx.R1);
                    ctx.R1 = 0u;
                    Memory.Write32(ctx.R13 + 8u, ctx.R1);
                    {
                        var temp = ctx.R4 + 0u;
                        ctx.N = (int)temp < 0;
                        ctx.Z = temp == 0u;
                        ctx.C = temp < ctx.R4;
                        ctx.V = (int)((ctx.R4 ^ temp) & (0u ^ temp)) < 0;
                        ctx.R1 = temp;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134663543u;
                    AxResInitFile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134663542u))
                    {
                        return;
                    }
                }
                // Both paths meet here: the byte at entry+110 is cleared and the 12-byte argument
                // area is released before the saved registers are read back.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 1, 2);
                ctx.R1 = ctx.R5;
                {
                    var temp = ctx.R1 + 110u;
                    ctx.C = temp < ctx.R1;
                    ctx.V = (int)((ctx.R1 ^ temp) & (110u ^ temp)) < 0;
                    ctx.R1 = temp;
                }
                {
                    var temp = 0u;
                    ctx.N = (int)temp < 0;
                    ctx.Z = temp == 0u;
                    ctx.R0 = temp;
                }
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R13 = ctx.R13 + 12u;
                // Restores R8 and R9 through R3 and R4, then R4 to R7 from the first push, and
                // pops the return word into R0 as the other two methods do.
                var highPopBase = ctx.R13;
                ctx.R3 = Memory.Read32(highPopBase, 1184974497u);
                ctx.R4 = Memory.Read32(highPopBase + 4u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 2);
                ctx.R13 = highPopBase + 8u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                var popBase = ctx.R13;
                ctx.R4 = Memory.Read32(popBase, 1191200512u);
                ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(popBase + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(popBase + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                ctx.R13 = popBase + 16u;
                var returnSlot = ctx.R13;
                ctx.R0 = Memory.Read32(returnSlot, 27591077u);
                ctx.R13 = returnSlot + 4u;
                var lr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(lr, (lr & 1u) != 0u);
                // Only the 218 bytes starting at 134663350 count as this routine's own span; a
                // mismatched return word inside it throws JumpError, and any other mismatch goes
                // through IndirectJump.
                if ((lr & ~1u) != savedLinkReg)
                {
                    if ((lr & ~1u) - 134663350u < 218u)
                    {
                        throw Recomp.JumpError("sub_806CCB4", 134663562u, lr);
                    }
                    Recomp.IndirectJump(ctx, lr);
                }
            }
        }
    }
}
