/*
 * Keeps a sprite table in emulated RAM and turns it into OAM writes, each function mirroring Thumb
 * register, flag and stack effects while charging cycles to Scheduler. AddSprite fills an 8-byte
 * record at 0x20262a8 plus count times 8, with the count word at 0x20266a8, and links the 8-byte
 * node at 0x2025ea8 plus count times 8 into the list behind the bucket at 0x20256a0 plus priority
 * times 8. sub_8005180 walks the chain from 0x20256a0 by each node's first word and relinks it.
 * CopySpritesToOam walks the same chain to fill OAM from its top down, then hides leftover
 * entries. SetSavingIconCoords only writes a coordinate pair at 0x2025694. Each function keeps R14
 * on entry and compares it with the address it pops at the end to choose between a plain return,
 * JumpError or Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes a record pointer in R0, a priority in R1, a parts pointer in R2 and an
            /// optional template pointer in R3. When the count at 0x20266a8 is above 127, it only
            /// saves and restores registers.
            /// </summary>
            public static void AddSprite(RecompContext ctx) {
                // The caller's return address with the Thumb bit cleared; the epilogue compares
                // the popped address against it to tell a normal return from a redirected one.
                uint returnAddress = ctx.R14 & ~1u;
                // Cycles for the prologue fetches are charged up front, and pending scheduler
                // events are serviced before any state changes once the total reaches NextEvent.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 3, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint localSP = ctx.R13;
                // Emulates PUSH {R4-R7, LR}: the five registers go to consecutive words below the
                // old SP, lowest register at the lowest address.
                ctx.R13 = localSP - 20;
                Memory.Write32(localSP - 20, ctx.R4);
                Memory.Write32(localSP - 16, ctx.R5);
                Memory.Write32(localSP - 12, ctx.R6);
                Memory.Write32(localSP - 8, ctx.R7);
                Memory.Write32(localSP - 4, ctx.R14);
                // SequentialSaving yields a credit for the multi-word transfer, which is
                // subtracted from the cycle total.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(localSP - 20, 5);
                // Thumb PUSH takes only low registers and LR, so R8 is moved through R7 and pushed
                // as a separate word; the epilogue pops it back through R3.
                ctx.R7 = ctx.R8;
                localSP = ctx.R13;
                Memory.Write32(localSP - 4, ctx.R7);
                ctx.R13 = localSP - 4;
                // Arguments move into registers that survive the later calls: R6 = R0, R7 =
                // priority, R8 = parts pointer, R4 = template pointer.
                ctx.R6 = ctx.R0;
                ctx.R7 = ctx.R1;
                ctx.R8 = ctx.R2;
                ctx.R4 = ctx.R3;
                ctx.R0 = 0x20266a8;
                ctx.R0 = Loads.Word(ctx.R0, 3696286800u);
                uint spriteCount = ctx.R0;
                uint spriteLimit = 0x7f;
                // CMP count, #0x7f followed by a signed greater-than test: at count 128 the table
                // is full and the whole body is skipped, while counts 0 through 127 proceed.
                uint countDiff = spriteCount - spriteLimit;
                ctx.N = (int)countDiff < 0;
                ctx.Z = countDiff == 0;
                ctx.C = spriteCount >= spriteLimit;
                ctx.V = (int)((spriteCount ^ spriteLimit) & (spriteCount ^ countDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // Each record is 8 bytes, so the slot is 0x20262a8 + count*8; for count 3 that
                    // is 0x20262c0.
                    ctx.R1 = ctx.R0 << 3;
                    ctx.R0 = 0x20262a8;
                    ctx.R5 = ctx.R1 + ctx.R0;
                    uint priority = ctx.R7;
                    uint priorityLow = 0;
                    // First half of a signed clamp to 0..255: a negative priority (N != V after
                    // comparing with 0), such as 0xFFFFFFFF read as -1, becomes 0.
                    uint priorityDiff = priority - priorityLow;
                    ctx.N = (int)priorityDiff < 0;
                    ctx.V = (int)((priority ^ priorityLow) & (priority ^ priorityDiff)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R7 = 0;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint clampedPriority = ctx.R7;
                    uint priorityHigh = 0xff;
                    // Second half of the clamp: a priority of 300 gives an excess of 45, which is
                    // neither zero nor negative, so R7 becomes 0xff; 255 and below are kept.
                    uint priorityExcess = clampedPriority - priorityHigh;
                    ctx.N = (int)priorityExcess < 0;
                    ctx.Z = priorityExcess == 0;
                    ctx.V = (int)((clampedPriority ^ priorityHigh) & (clampedPriority ^ priorityExcess)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R7 = 0xff;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // With no template (R3 was 0), the four halfwords of the source record are
                    // copied unchanged into the slot.
                    ctx.Z = ctx.R4 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 0, 2, 6, 2);
                        ctx.R0 = Loads.Halfword(ctx.R6, 2289076336u);
                        Memory.Write16(ctx.R5, (ushort)ctx.R0);
                        ctx.R0 = Loads.Halfword(ctx.R6 + 2, 489758001u);
                        Memory.Write16(ctx.R5 + 2, (ushort)ctx.R0);
                        ctx.R1 = ctx.R6 + 4;
                        ctx.R2 = ctx.R5 + 4;
                        ctx.R0 = Loads.Halfword(ctx.R1, 2286454856u);
                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                        ctx.R0 = Loads.Halfword(ctx.R1 + 2, 3759857690u);
                        Memory.Write16(ctx.R2 + 2, (ushort)ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // With a template, each of the first three halfwords becomes (source AND
                        // template[i]) OR the template halfword at byte offset 6 + 2i, and the
                        // fourth is copied unchanged. Source 0x1234 with mask 0xFF00 and OR value
                        // 0x0056 gives 0x1256.
                        Scheduler.Cycles += 10 + CPUTiming.ROMFetch(1, 3, 7, 6, 5);
                        ctx.R1 = Loads.Halfword(ctx.R6, 1074282504u);
                        ctx.R0 = Loads.Halfword(ctx.R4, 2296482017u);
                        ctx.R0 &= ctx.R1;
                        ctx.R1 = Loads.Halfword(ctx.R4 + 6, 2150137896u);
                        ctx.R0 |= ctx.R1;
                        Memory.Write16(ctx.R5, (ushort)ctx.R0);
                        ctx.R1 = Loads.Halfword(ctx.R6 + 2, 1074282504u);
                        ctx.R0 = Loads.Halfword(ctx.R4 + 2, 2300676385u);
                        ctx.R0 &= ctx.R1;
                        ctx.R1 = Loads.Halfword(ctx.R4 + 8, 2154332264u);
                        ctx.R0 |= ctx.R1;
                        Memory.Write16(ctx.R5 + 2, (ushort)ctx.R0);
                        ctx.R2 = ctx.R6 + 4;
                        ctx.R3 = ctx.R5 + 4;
                        ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u);
                        ctx.R0 = Loads.Halfword(ctx.R4 + 4, 2304870753u);
                        ctx.R0 &= ctx.R1;
                        ctx.R1 = Loads.Halfword(ctx.R4 + 10, 2149089304u);
                        ctx.R0 |= ctx.R1;
                        Memory.Write16(ctx.R3, (ushort)ctx.R0);
                        ctx.R0 = Loads.Halfword(ctx.R2 + 2, 2297202924u);
                        Memory.Write16(ctx.R3 + 2, (ushort)ctx.R0);
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // The slot's fourth halfword shifted right by 4 stays in R4 through the call;
                    // after the call its low byte replaces the low byte of the slot's first
                    // halfword.
                    ctx.R4 = Loads.Halfword(ctx.R5 + 6, 471866400u);
                    ctx.R4 = ctx.R4 >> 4;
                    uint tileIndex = ctx.R4;
                    // These lines set R0 and R1 and the flags the way ADDS R0, R4, #0 and MOVS R1,
                    // #0 do, so nullsub_3 receives the shifted value in R0 and 0 in R1.
                    uint addend = 0;
                    uint tileSum = tileIndex + addend;
                    ctx.C = tileSum < tileIndex;
                    ctx.V = (int)((tileIndex ^ tileSum) & (addend ^ tileSum)) < 0;
                    ctx.R0 = tileSum;
                    uint cleared = 0;
                    ctx.N = (int)cleared < 0;
                    ctx.Z = cleared == 0;
                    ctx.R1 = cleared;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 gets the return address the callee will compare against. If the call
                    // leaves Recomp unwinding and TryResumeAt cannot resume at this call site,
                    // AddSprite returns at once so the unwind continues outward.
                    ctx.R14 = 134238517u;
                    Funcs.nullsub_3(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134238516u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 2, 0, 1);
                    ctx.R0 = 0xff;
                    // A fourth halfword of 0x1234 shifts to 0x123 and masks to 0x23, so a first
                    // halfword of 0xAB56 becomes 0xAB23; the 0xff00 mask keeps its high byte.
                    ctx.R4 = ctx.R4 & ctx.R0;
                    ctx.R1 = Loads.Halfword(ctx.R5, 33554944u);
                    ctx.R0 = 0xff;
                    ctx.R0 = ctx.R0 << 8;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R0 = ctx.R0 | ctx.R4;
                    Memory.Write16(ctx.R5, (ushort)ctx.R0);
                    ctx.R0 = ctx.R8;
                    uint partsPointer = ctx.R0;
                    uint nullPointer = 0;
                    uint partsDiff = partsPointer - nullPointer;
                    ctx.N = (int)partsDiff < 0;
                    ctx.Z = partsDiff == 0;
                    ctx.C = partsPointer >= nullPointer;
                    ctx.V = (int)((partsPointer ^ nullPointer) & (partsPointer ^ partsDiff)) < 0;
                    // RegisterSpriteParts_80052BC runs only when the parts pointer from R2 is
                    // nonzero, and it receives that pointer in R0; a null pointer goes straight to
                    // linking.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134238543u;
                        Funcs.RegisterSpriteParts_80052BC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134238542u)) return;
                    }

                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 4, 3, 4, 3);
                    // Links node 0x2025ea8 + count*8 at the front of bucket 0x20256a0 +
                    // priority*8. The node's first word takes the bucket's old head before the
                    // bucket's first word is overwritten with the node, so the old head is not
                    // lost.
                    ctx.R0 = 0x2025ea8;
                    ctx.R4 = 0x20266a8;
                    ctx.R3 = Loads.Word(ctx.R4, 403838994u);
                    ctx.R2 = ctx.R3 << 3;
                    ctx.R2 = ctx.R2 + ctx.R0;
                    ctx.R1 = 0x20256a0;
                    ctx.R0 = ctx.R7 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R1 = Loads.Word(ctx.R0, 1610768386u);
                    Memory.Write32(ctx.R2, ctx.R1);
                    Memory.Write32(ctx.R0, ctx.R2);
                    // The count goes up only after the slot and the node are filled, so the same
                    // index selects both arrays; the new value is stored back to 0x20266a8.
                    uint oldCount = ctx.R3;
                    uint increment = 1;
                    uint newCount = oldCount + increment;
                    ctx.N = (int)newCount < 0;
                    ctx.Z = newCount == 0;
                    ctx.C = newCount < oldCount;
                    ctx.V = (int)((oldCount ^ newCount) & (increment ^ newCount)) < 0;
                    ctx.R3 = newCount;
                    Memory.Write32(ctx.R4, ctx.R3);
                }

                // Epilogue: R8 is popped first through R3 because it was pushed last, then R4-R7
                // in the order they were pushed.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                localSP = ctx.R13;
                ctx.R3 = Memory.Read32(localSP + 0x0, 3169893616u);
                ctx.R13 = localSP + 0x4;
                ctx.R8 = ctx.R3;
                localSP = ctx.R13;
                ctx.R4 = Memory.Read32(localSP + 0x0, 1191200512u);
                ctx.R5 = Memory.Read32(localSP + 0x4, 1191200512u);
                ctx.R6 = Memory.Read32(localSP + 0x8, 1191200512u);
                ctx.R7 = Memory.Read32(localSP + 0xc, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(localSP + 0x0, 4);
                ctx.R13 = localSP + 0x10;
                localSP = ctx.R13;
                // The saved LR is popped into R0 and jumped to, so R0 does not carry a result out
                // of this function.
                ctx.R0 = Memory.Read32(localSP + 0x0, 0x0);
                ctx.R13 = localSP + 0x4;
                uint jump = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
                // A popped address that differs from the entry R14 means the stack was altered.
                // Unsigned subtraction folds both bounds into one test, so a target from 134238386
                // up to 206 bytes later throws JumpError. Any other target, including one below
                // that start, which wraps to a large value, goes to Recomp.IndirectJump.
                if ((jump & ~1u) != returnAddress) {
                    if ((jump & ~1u) - 134238386u < 206u)
                        throw Recomp.JumpError(nameof(AddSprite), 134238576u, jump);
                    Recomp.IndirectJump(ctx, jump);
                }
            }

            /// <summary>
            /// Walks the chain from the node at 0x20256a0 through each node's first word. Each node
            /// whose word at offset 4 is nonzero is linked to the next such node, and nodes with a
            /// zero word there drop out of the chain. R2 tracks the last kept node, starting at the
            /// head itself.
            /// </summary>
            public static void sub_8005180(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint localSP = ctx.R13;
                Memory.Write32(localSP - 4, ctx.R14);
                ctx.R13 = localSP - 4;
                // The head is a constant, so the null test always fails and the walk always runs.
                ctx.R2 = 0x20256a0;
                ctx.R1 = ctx.R2;
                uint listHead = ctx.R2;
                uint nullPointer = 0;
                uint headDiff = listHead - nullPointer;
                ctx.Z = headDiff == 0;
                ctx.C = listHead >= nullPointer;
                ctx.V = (int)((listHead ^ nullPointer) & (listHead ^ headDiff)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // When a node's data word is nonzero, the last kept node (R2) is pointed
                        // at it and it becomes the new last kept node.
                        ctx.R0 = Loads.Word(ctx.R1 + 4, 3489910787u);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R2 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                Memory.Write32(ctx.R2, ctx.R1);
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = ctx.R1;
                        }

                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // Advance along the link and stop at zero; events are serviced every pass
                        // because the chain length is unbounded here.
                        ctx.R1 = Loads.Word(ctx.R1, 3522548213u);
                        uint next = ctx.R1;
                        uint end = 0;
                        uint nextDiff = next - end;
                        ctx.Z = nextDiff == 0;
                        ctx.C = next >= end;
                        ctx.V = (int)((next ^ end) & (next ^ nextDiff)) < 0;
                        if (ctx.Z) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
                uint cleared = 0;
                ctx.N = (int)cleared < 0;
                ctx.Z = cleared == 0;
                ctx.R0 = cleared;
                // Ends the rebuilt chain: the last kept node's link is cleared. If no node was
                // kept, the head's own link is cleared.
                Memory.Write32(ctx.R2, ctx.R0);
                localSP = ctx.R13;
                ctx.R0 = Memory.Read32(localSP + 0x0, 0x0);
                ctx.R13 = localSP + 0x4;
                uint jump = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
                // Same return check as AddSprite, with the throwing range starting at 134238594
                // and spanning 42 bytes.
                if ((jump & ~1u) != returnAddress) {
                    if ((jump & ~1u) - 134238594u < 42u)
                        throw Recomp.JumpError(nameof(sub_8005180), 134238628u, jump);
                    Recomp.IndirectJump(ctx, jump);
                }
            }

            /// <summary>
            /// Copies the records named by the chain at 0x20256a0 into the 0x7000000–0x7000400 OAM
            /// region from the top down. It then hides the entries left between the copies and
            /// 0x7000008, and stores how many records were copied at 0x2025670.
            /// </summary>
            public static void CopySpritesToOam(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 4, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint localSP = ctx.R13;
                ctx.R13 = localSP - 16;
                Memory.Write32(localSP - 16, ctx.R4);
                Memory.Write32(localSP - 12, ctx.R5);
                Memory.Write32(localSP - 8, ctx.R6);
                Memory.Write32(localSP - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(localSP - 16, 4);
                // R2 is a cursor that starts at 0x7000400, one past OAM, and moves down 8 bytes
                // per entry. R4 counts copied entries, and R6 is where that count is stored at the
                // end.
                ctx.R3 = 0x20256a0;
                ctx.R2 = 0x7000400;
                ctx.R4 = 0;
                ctx.R6 = 0x2025670;
                // R3 is a constant address, so this null test always fails.
                ctx.Z = ctx.R3 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    ctx.R5 = 0x7000008;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // A nonzero word at offset 4 is a record pointer: its halfwords 0, 2 and 4
                        // go to the entry 8 bytes below the cursor, written in reverse order, and
                        // the entry's halfword at +6 is not written.
                        ctx.R1 = Loads.Word(ctx.R3 + 4, 3490304009u);
                        ctx.Z = ctx.R1 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 3, 3, 3);
                            ctx.R2 = ctx.R2 - 4;
                            ctx.R0 = Loads.Halfword(ctx.R1 + 4, 973224450u);
                            Memory.Write16(ctx.R2, (ushort)ctx.R0);
                            ctx.R2 = ctx.R2 - 2;
                            ctx.R0 = Loads.Halfword(ctx.R1 + 2, 973224450u);
                            Memory.Write16(ctx.R2, (ushort)ctx.R0);
                            ctx.R2 = ctx.R2 - 2;
                            ctx.R0 = Loads.Halfword(ctx.R1, 872494081u);
                            Memory.Write16(ctx.R2, (ushort)ctx.R0);
                            ctx.R4 = ctx.R4 + 1;
                        }

                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // The loop stops at the end of the chain or once the cursor is at or below
                        // 0x7000008. After n copies the cursor is 0x7000400 - 8n, so at most 127
                        // entries are written, from 0x70003f8 down to 0x7000008, and the entry at
                        // 0x7000000 is never filled here.
                        ctx.R3 = Loads.Word(ctx.R3, 3489779713u);
                        ctx.Z = ctx.R3 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint oamCursor = ctx.R2;
                        uint oamStart = ctx.R5;
                        uint cursorDiff = oamCursor - oamStart;
                        ctx.Z = cursorDiff == 0;
                        ctx.C = oamCursor >= oamStart;
                        if (!ctx.C || ctx.Z) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                // Entries between 0x7000008 and the cursor get 160 in their first halfword and 0
                // in the next two, stopping at the same bound. With 5 copies the cursor is
                // 0x70003d8 and 122 entries are hidden; a cursor already at 0x7000008 hides none.
                ctx.R1 = 0x7000008;
                uint remaining = ctx.R2;
                uint limit = ctx.R1;
                uint remainingDiff = remaining - limit;
                ctx.N = (int)remainingDiff < 0;
                ctx.Z = remainingDiff == 0;
                ctx.C = remaining >= limit;
                ctx.V = (int)((remaining ^ limit) & (remaining ^ remainingDiff)) < 0;
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.R3 = 160;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 3, 3, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R2 = ctx.R2 - 4;
                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 - 2;
                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 - 2;
                        Memory.Write16(ctx.R2, (ushort)ctx.R3);
                        uint hideCursor = ctx.R2;
                        uint hideLimit = ctx.R1;
                        uint hideDiff = hideCursor - hideLimit;
                        ctx.N = (int)hideDiff < 0;
                        ctx.Z = hideDiff == 0;
                        ctx.C = hideCursor >= hideLimit;
                        ctx.V = (int)((hideCursor ^ hideLimit) & (hideCursor ^ hideDiff)) < 0;
                        if (!ctx.C || ctx.Z) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0);
                // Only copied entries are counted, not hidden ones; the count is stored as a
                // halfword.
                Memory.Write16(ctx.R6, (ushort)ctx.R4);
                localSP = ctx.R13;
                ctx.R4 = Memory.Read32(localSP + 0x0, 1191200512u);
                ctx.R5 = Memory.Read32(localSP + 0x4, 1191200512u);
                ctx.R6 = Memory.Read32(localSP + 0x8, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(localSP + 0x0, 3);
                ctx.R13 = localSP + 0xc;
                localSP = ctx.R13;
                ctx.R0 = Memory.Read32(localSP + 0x0, 0x0);
                ctx.R13 = localSP + 0x4;
                uint jump = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
                // Same return check, with the throwing range starting at 134238638 and spanning
                // 102 bytes.
                if ((jump & ~1u) != returnAddress) {
                    if ((jump & ~1u) - 134238638u < 102u)
                        throw Recomp.JumpError(nameof(CopySpritesToOam), 134238720u, jump);
                    Recomp.IndirectJump(ctx, jump);
                }
            }

            /// <summary>
            /// Takes a pointer to two halfwords in R0. Non-null copies them to 0x2025694 and
            /// 0x2025696 and clears the word at 0x2025698; null writes 0 and 160 to those halfwords
            /// and leaves 0x2025698 unchanged.
            /// </summary>
            public static void SetSavingIconCoords(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint localSP = ctx.R13;
                Memory.Write32(localSP - 4, ctx.R14);
                ctx.R13 = localSP - 4;
                ctx.R3 = ctx.R0;
                uint coords = ctx.R3;
                uint nullPointer = 0;
                uint coordsDiff = coords - nullPointer;
                ctx.Z = coordsDiff == 0;
                ctx.C = coords >= nullPointer;
                ctx.V = (int)((coords ^ nullPointer) & (coords ^ coordsDiff)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                    ctx.R1 = 0x2025694;
                    // R3 is zero on this path, so the first halfword is written as 0; 160 is the
                    // same value CopySpritesToOam uses to hide OAM entries.
                    Memory.Write16(ctx.R1, (ushort)ctx.R3);
                    uint hiddenY = 160;
                    ctx.N = (int)hiddenY < 0;
                    ctx.Z = hiddenY == 0;
                    ctx.R0 = hiddenY;
                    Memory.Write16(ctx.R1 + 2, (ushort)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 3, 1, 5, 1);
                    ctx.R1 = 0x2025694;
                    ctx.R0 = Loads.Halfword(ctx.R3, 2148040712u);
                    // R2 is zeroed here with the flags MOVS sets, and the zero is written to
                    // 0x2025698 once both halfwords are copied.
                    uint cleared = 0;
                    ctx.N = (int)cleared < 0;
                    ctx.Z = cleared == 0;
                    ctx.R2 = cleared;
                    Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    ctx.R0 = Loads.Halfword(ctx.R3 + 2, 1208109058u);
                    Memory.Write16(ctx.R1 + 2, (ushort)ctx.R0);
                    ctx.R0 = 0x2025698;
                    Memory.Write32(ctx.R0, ctx.R2);
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                localSP = ctx.R13;
                ctx.R0 = Memory.Read32(localSP + 0x0, 1452562068u);
                ctx.R13 = localSP + 0x4;
                uint jump = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
                if ((jump & ~1u) != returnAddress) {
                    // Same return check, with the throwing range starting at 134238742 and
                    // spanning 50 bytes.
                    if ((jump & ~1u) - 134238742u < 50u)
                        throw Recomp.JumpError(nameof(SetSavingIconCoords), 134238782u, jump);
                    Recomp.IndirectJump(ctx, jump);
                }
            }
        }
    }
}
