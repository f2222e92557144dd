/*
 * Draws a scrolling log and scrolls it, working on a register context (`ctx`) and emulated memory
 * rather than on C# parameters. Both methods read a pointer at 33797144 and a signed halfword 22
 * bytes into what it points to. From these they pick entries in a 20-slot ring of 64-byte records
 * that starts 114800 bytes past that pointer. A record is drawn only when its first byte is
 * nonzero. Its second byte adds a highlight call, and the address 3 bytes into the record goes to
 * `PrintStringOnWindow`. Drawing is always bracketed by `sub_80073B8` before and `sub_80073E0`
 * after. Each method charges `Scheduler.Cycles` per block, services events when `NextEvent` is
 * reached, and stops early when an unwind cannot resume inside it.
 */
using System.Runtime.CompilerServices;

using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes no argument in registers. It restores R4–R8 and R13 before leaving, draws up to
        /// eight ring entries, and leaves R0 holding the popped link value.
        /// </summary>
        public static void PutStringsOnMessageLog(RecompContext ctx) {
            // The caller's link with bit 0 cleared. The epilogue compares the popped target
            // against it to decide between a plain C# return and an indirect jump.
            uint returnAddress = ctx.R14 & 4294967294u;
            // Cycles are charged before any work in the block, so a pending event is serviced
            // before the first stack write.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 4, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            uint stackTop = ctx.R13;
            // Five words go at `saveBase`: R4, R5, R6, R7, then R14 at +16. The epilogue pops them
            // in the same order.
            uint saveBase = stackTop - 20u;
            Memory.Write32(saveBase, ctx.R4);
            Memory.Write32(saveBase + 4u, ctx.R5);
            Memory.Write32(saveBase + 8u, ctx.R6);
            Memory.Write32(saveBase + 12u, ctx.R7);
            Memory.Write32(saveBase + 16u, ctx.R14);
            // Sequential stores are cheaper than separate accesses, so the saving for the
            // five-word burst is subtracted from the cycles charged above.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saveBase, 5);
            ctx.R13 = stackTop - 20u;

            // R8 is saved by copying it into R7 first and storing that word just below the
            // five-word block. The epilogue pops it back through R3.
            ctx.R7 = ctx.R8;
            uint highSave = ctx.R13;
            Memory.Write32(highSave - 4u, ctx.R7);
            ctx.R13 = highSave - 4u;
            // Reserves one more word at R13. Each call below with a fifth argument writes it to
            // this slot before the call.
            ctx.R13 = ctx.R13 - 4u;

            ctx.R5 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R5, 1581538884u);
            ctx.R1 = 22u;
            // Signed load, so a field value above 32767 comes back negative and the subtraction
            // below stays in signed arithmetic.
            ctx.R4 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 1007172616u);
            ctx.R6 = 16u;
            // The first entry drawn is 8 slots before the field value. For example, a field of 10
            // gives 2.
            ctx.R4 = ctx.R4 - 8u;

            ctx.N = (int)ctx.R4 < 0;
            ctx.C = true;
            ctx.V = false;
            // When the start index is negative, it is wrapped into the ring by adding 20 once. For
            // example, a field of 3 gives 3 − 8 = −5, then 15. A single add is enough only for
            // field values of −12 or more.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint lineIndex = ctx.R4;
                uint wrapped = lineIndex + 20u;
                // C and V are computed as an add would set them, for any later code that reads the
                // flags.
                ctx.C = wrapped < lineIndex;
                ctx.V = (int)((lineIndex ^ wrapped) & (20u ^ wrapped)) < 0;
                ctx.R4 = wrapped;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134558661u;
            // R0 is 0 for this call. R14 holds the resume link with bit 0 set.
            Funcs.sub_80073B8(ctx);
            // During an unwind, control continues here only if the unwinder accepts this resume
            // point, which is the link value with bit 0 cleared (134558661 gives 134558660).
            // Otherwise the method returns without running its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558660u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R8 now keeps the fixed pointer address for the loop, because R5 is reused per entry.
            ctx.R8 = ctx.R5;
            // R7 counts down from 7 and the loop exits when it goes negative, so exactly eight
            // ring slots are visited whether or not they print.
            ctx.R7 = 7u;
            while (true) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = ctx.R4 << 6;
                ctx.R2 = 114800u;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R2 = ctx.R8;
                ctx.R1 = Loads.Word(ctx.R2, 2015918120u);
                // Record address is `*R8 + index*64 + 114800`. For example, index 15 gives `*R8 +
                // 960 + 114800`, which is `*R8 + 115760`.
                ctx.R5 = ctx.R1 + ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R5, 3490959379u);
                ctx.Z = ctx.R0 == 0u;
                // A zero first byte skips the record entirely. R6 then does not advance, so drawn
                // entries pack together with no gaps.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R5 + 1u, 3490172935u);
                    ctx.Z = ctx.R0 == 0u;
                    // The second byte only decides whether a highlight is drawn first. The text is
                    // printed either way.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                        ctx.R0 = 7u;
                        // Highlight arguments: 0 and 0 in R0 and R1, the running R6 in R2, 224 in
                        // R3, and 7 in the reserved stack slot.
                        Memory.Write32(ctx.R13, ctx.R0);
                        ctx.R0 = 0u;
                        ctx.R1 = 0u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R2 = ctx.R6;
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R3 = 224u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134558705u;
                        Funcs.AddDoubleUnderScoreHighlight(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558704u)) {
                            return;
                        }
                    }

                    // Print arguments: 8 in R0, R6 + 3 in R1, the record address + 3 in R2, 0 in
                    // R3, and 13 in the stack slot.
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                    ctx.R1 = ctx.R6 + 3u;
                    uint entry = ctx.R5;
                    uint text = entry + 3u;
                    ctx.C = text < entry;
                    ctx.V = (int)((entry ^ text) & (3u ^ text)) < 0;
                    ctx.R2 = text;
                    ctx.R0 = 13u;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = 8u;
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R3 = 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134558721u;
                    Funcs.PrintStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558720u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // R6 starts at 16 and grows by 14 per printed record, giving 16, 30, 44 and so
                    // on. It is used only in the highlight and print arguments.
                    ctx.R6 = ctx.R6 + 14u;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1u;
                uint nextIndex = ctx.R4;
                uint compared = nextIndex - 19u;
                ctx.N = (int)compared < 0;
                ctx.Z = compared == 0u;
                ctx.V = (int)((nextIndex ^ 19u) & (nextIndex ^ compared)) < 0;
                // A signed compare with 19 keeps indices 0–19. When the increment reaches 20, R4
                // is reset to 0, so slot 19 is followed by slot 0.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 0u;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R7 = ctx.R7 - 1u;
                ctx.N = (int)ctx.R7 < 0;
                ctx.C = true;
                ctx.V = false;
                // The loop exits once the decrement takes R7 from 0 to −1.
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134558743u;
            // Called with R0 = 0 after all eight slots, closing the bracket opened by
            // `sub_80073B8`.
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558742u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134558749u;
            // Also called with R0 = 0, after `sub_80073E0` and before the epilogue.
            Funcs.sub_8007334(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558748u)) {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Drops the argument slot, then pops the saved R8 through R3.
            ctx.R13 = ctx.R13 + 4u;
            uint highRestore = ctx.R13;
            ctx.R3 = Memory.Read32(highRestore, 3169893616u);
            ctx.R13 = highRestore + 4u;
            ctx.R8 = ctx.R3;

            uint restoreBase = ctx.R13;
            // Pops R4–R7 from the four words written in the prologue, in the order they were
            // stored.
            ctx.R4 = Memory.Read32(restoreBase, 1191200512u);
            ctx.R5 = Memory.Read32(restoreBase + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(restoreBase + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(restoreBase + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreBase, 4);
            ctx.R13 = restoreBase + 16u;

            uint linkSlot = ctx.R13;
            // The saved R14 comes back into R0, so this method does not return a value in R0.
            ctx.R0 = Memory.Read32(linkSlot, 3021517848u);
            ctx.R13 = linkSlot + 4u;

            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // When the target equals the caller's link, this simply returns to the C# caller.
            // Unsigned subtraction sends targets below 134558630 to huge values. As a result, only
            // targets in the 138 bytes from 134558630 raise `JumpError`, and any other target goes
            // to `IndirectJump`.
            if ((target & 4294967294u) != returnAddress) {
                if ((target & 4294967294u) - 134558630u < 138u) {
                    throw Recomp.JumpError("PutStringsOnMessageLog", 134558758u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Takes a request value in R0. It returns R0 = 1 after scrolling and decrementing the word
        /// at 33747448, and R0 = 0 when it does nothing further.
        /// </summary>
        public static void TryScrollLogUp(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 4294967294u;
            // Charges cycles for the entry block and services a due event before the prologue
            // writes the stack.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 3, 3, 3, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            uint stackTop = ctx.R13;
            // Pushes R4, R5, R6 and R14, then reserves one more word at R13 as the fifth-argument
            // slot for later calls.
            uint saveBase = stackTop - 16u;
            Memory.Write32(saveBase, ctx.R4);
            Memory.Write32(saveBase + 4u, ctx.R5);
            Memory.Write32(saveBase + 8u, ctx.R6);
            Memory.Write32(saveBase + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saveBase, 4);
            ctx.R13 = stackTop - 16u;
            ctx.R13 = ctx.R13 - 4u;

            // The request is kept in R5, because R0 is overwritten by the loads below.
            ctx.R5 = ctx.R0;
            ctx.R3 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R3, 1585536641u);
            ctx.R2 = 22u;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1745905680u);
            ctx.R2 = 33747448u;
            ctx.R0 = Loads.Word(ctx.R2, 637675010u);
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R6 = 2u;
            // The candidate index is the field at +22 plus the word at 33747448, minus 9. The ring
            // wrapping below takes it into 0–19.
            ctx.R1 = ctx.R1 - 9u;

            ctx.N = (int)ctx.R1 < 0;
            ctx.V = false;
            // A negative index is raised by 20 repeatedly until it is nonnegative, so any negative
            // value is handled. For example, −6 becomes 14.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = ctx.R1 + 20u;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.V = false;
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Indices above 19 are lowered by 20 until they fit. For example, 21 becomes 1. This
            // loop also runs after the negative case and exits at once.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint line = ctx.R1;
                uint compared = line - 19u;
                ctx.N = (int)compared < 0;
                ctx.Z = compared == 0u;
                ctx.V = (int)((line ^ 19u) & (line ^ compared)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = ctx.R1 - 20u;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
            ctx.R0 = Loads.Word(ctx.R3, 406853696u);
            ctx.R1 = ctx.R1 << 6;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R3 = 114800u;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R0 = Memory.Read8(ctx.R0, 671098880u);
            // R4 keeps `index*64` so the record can be found again after the calls in the scroll
            // path.
            ctx.R4 = ctx.R1;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;

            bool scroll = false;
            // An empty record at the computed index means there is nothing to scroll to, and R0 =
            // 0 is returned.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // R2 still holds 33747448, so this rereads the word used in the index. Scrolling
                // continues only while it is greater than −12 as a signed value: −11 passes and
                // −12 does not.
                ctx.R1 = Loads.Word(ctx.R2, 1111507520u);
                ctx.R0 = 12u;
                ctx.R0 = 0u - ctx.R0;
                uint offset = ctx.R1;
                uint limit = ctx.R0;
                uint difference = offset - limit;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.C = offset >= limit;
                ctx.V = (int)((offset ^ limit) & (offset ^ difference)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 3, 1);
                    ctx.R2 = 33747452u;
                    ctx.R0 = Memory.Read8(ctx.R2, 1124614920u);
                    ctx.R1 = 1u;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    // Sets bit 0 of the byte at 33747452 as soon as the range check passes, even
                    // when neither trigger below fires and nothing scrolls.
                    Memory.Write8(ctx.R2, (byte)ctx.R0);
                    ctx.R0 = 33707504u;
                    ctx.R1 = Loads.Halfword(ctx.R0 + 4u, 1074282504u);
                    ctx.R0 = 64u;
                    // Scrolling happens when bit 6 (value 64) of the halfword at 33707508 is set.
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = true;
                    ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        scroll = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint request = ctx.R5;
                        uint requestCompared = request - 1u;
                        ctx.Z = requestCompared == 0u;
                        ctx.C = request >= 1u;
                        ctx.V = (int)((request ^ 1u) & (request ^ requestCompared)) < 0;
                        // Without that bit, scrolling happens only when the request argument was
                        // exactly 1.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            scroll = true;
                        }
                    }
                }
            }

            if (!scroll) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                // Non-scrolling result: R0 = 0 with no calls made. The shared epilogue follows.
                ctx.R0 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134558895u;
                // In the scroll path, `PlayDungeonCursorSE` is called with R0 = 0 before the
                // redraw bracket opens.
                Funcs.PlayDungeonCursorSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558894u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134558901u;
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558900u)) {
                    return;
                }

                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 3, 1, 3);
                ctx.R0 = 33797144u;
                ctx.R2 = 114800u;
                ctx.R1 = ctx.R4 + ctx.R2;
                ctx.R0 = Loads.Word(ctx.R0, 2015393824u);
                // The record address is rebuilt from the saved `index*64` and a fresh read of the
                // pointer at 33797144.
                ctx.R4 = ctx.R0 + ctx.R1;
                ctx.R0 = Memory.Read8(ctx.R4, 3491418138u);
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                // This repeats the empty check on the same slot, now after the calls above. A zero
                // byte skips all drawing but still closes the bracket and runs the frame loop.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                    ctx.R0 = 16u;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = 0u;
                    ctx.R1 = 0u;
                    ctx.R2 = 0u;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R3 = 208u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134558933u;
                    // Before the text, `sub_80087EC` receives 0, 0 and 0 in R0–R2, 208 in R3, and
                    // 16 in the stack slot.
                    Funcs.sub_80087EC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558932u)) {
                        return;
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R4 + 1u, 3490172935u);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                        ctx.R0 = 7u;
                        Memory.Write32(ctx.R13, ctx.R0);
                        ctx.R0 = 0u;
                        ctx.R1 = 0u;
                        ctx.C = false;
                        ctx.V = false;
                        // R6 is fixed at 2 here, so the highlight gets R2 = 2 and the print below
                        // gets R1 = 5.
                        ctx.R2 = ctx.R6;
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R3 = 224u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134558955u;
                        Funcs.AddDoubleUnderScoreHighlight(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558954u)) {
                            return;
                        }
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                    ctx.R1 = ctx.R6 + 3u;
                    uint entry = ctx.R4;
                    uint text = entry + 3u;
                    ctx.C = text < entry;
                    ctx.V = (int)((entry ^ text) & (3u ^ text)) < 0;
                    ctx.R2 = text;
                    ctx.R0 = 13u;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = 8u;
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R3 = 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134558971u;
                    Funcs.PrintStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558970u)) {
                        return;
                    }
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134558977u;
                // Closes the bracket opened by `sub_80073B8`, as in `PutStringsOnMessageLog`.
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558976u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 13u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134558983u;
                // `DungeonRunFrameActions` is called with R0 = 13, once before the loop and once
                // inside each pass.
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558982u)) {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R5 = 33796228u;
                // R4 counts 6 down to −1, so the loop runs seven passes. Each pass calls through
                // the word at 33796228, rereading it every time, and then runs frame actions.
                ctx.R4 = 6u;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = Loads.Word(ctx.R5, 4032688221u);
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R0 = 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134558995u;
                    // `_call_via_r1` is the call through the R1 function pointer just loaded. R0 =
                    // 0 is its argument.
                    Funcs._call_via_r1(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558994u)) {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 13u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134559001u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134559000u)) {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 1u;
                    ctx.N = (int)ctx.R4 < 0;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.N != ctx.V) {
                        // The loop exits when the decrement takes R4 below zero.
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                ctx.R1 = 33747448u;
                ctx.R0 = Loads.Word(ctx.R1, 1611161608u);
                uint scrollOffset = ctx.R0;
                uint decremented = scrollOffset - 1u;
                ctx.C = scrollOffset >= 1u;
                ctx.V = (int)((scrollOffset ^ 1u) & (scrollOffset ^ decremented)) < 0;
                ctx.R0 = decremented;
                // The word at 33747448 is decremented by one. The earlier check required it to be
                // above −12, so after this store it is at least −12.
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.N = false;
                ctx.Z = false;
                // R0 = 1 marks that a scroll happened. It survives the epilogue because the link
                // is popped into R1.
                ctx.R0 = 1u;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the argument slot and pops R4–R6. R0 is left untouched for the caller.
            ctx.R13 = ctx.R13 + 4u;
            uint restoreBase = ctx.R13;
            ctx.R4 = Memory.Read32(restoreBase, 1191724808u);
            ctx.R5 = Memory.Read32(restoreBase + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(restoreBase + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreBase, 3);
            ctx.R13 = restoreBase + 12u;

            uint linkSlot = ctx.R13;
            ctx.R1 = Memory.Read32(linkSlot, 3021517848u);
            ctx.R13 = linkSlot + 4u;

            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // Same return rule as in `PutStringsOnMessageLog`, except targets in the 270 bytes
            // from 134558770 raise `JumpError` for this method.
            if ((target & 4294967294u) != returnAddress) {
                if ((target & 4294967294u) - 134558770u < 270u) {
                    throw Recomp.JumpError("TryScrollLogUp", 134559022u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
