/*
 * These routines run Thumb code against an emulated register file and memory. Each basic block
 * adds its cost to Scheduler.Cycles, and pending events are handled whenever the count reaches
 * Scheduler.NextEvent, so events can run at entry and at every loop head.
 * unk_LinkedSequencesToMoves4 reads four groups of four 8-byte entries at R1 and notes for each
 * group whether any used entry has bit 3 or bit 2 set. It then copies up to four used entries, in
 * group order, to the buffer at R0 and rewrites bits 1 to 3 of each copy. The two
 * unk_FindMarkedMoveInLinkedSequences88 routines search an 8-by-8 grid of 8-byte entries at R0 and
 * return the row of the first entry with bits 0 and 7 set, or -1. Each routine pushes R4–R7 and
 * R14 on the emulated stack, pops them at the end, and then returns to the C# caller or passes the
 * popped address to Recomp.IndirectJump.
 */
using System;
using LibRecomp;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// R0 is the destination buffer and R1 is a source table of four 32-byte groups, each
            /// holding four 8-byte entries; bit 0 of an entry's first byte marks it as used.
            /// Results go only to memory, and at return R0 holds the popped return address, not a
            /// value.
            /// </summary>
            public static void unk_LinkedSequencesToMoves4(RecompContext ctx) {
                // Return address with the Thumb bit cleared.
                uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
                // The entry cost is charged and any due event is handled before the stack is
                // touched.
                Scheduler.Cycles += CPUTiming.ROMFetch(9, 3, 3, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint sp = ctx.R13;
                // R4–R7 and R14 are stored as five consecutive words, with the lowest register at
                // the lowest address. The burst's charge is then reduced by the sequential-access
                // saving for five words.
                uint pushBase = sp - 20u;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4u, ctx.R5);
                Memory.Write32(pushBase + 8u, ctx.R6);
                Memory.Write32(pushBase + 12u, ctx.R7);
                Memory.Write32(pushBase + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = sp - 20u;
                // R8–R10 are copied into R5–R7 and pushed as a second three-word block below the
                // first. The epilogue pops this block into R3–R5 and moves the values back.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint highSp = ctx.R13;
                uint highPushBase = highSp - 12u;
                Memory.Write32(highPushBase, ctx.R5);
                Memory.Write32(highPushBase + 4u, ctx.R6);
                Memory.Write32(highPushBase + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushBase, 3);
                ctx.R13 = highSp - 12u;
                // This reserves 16 bytes of locals. Bytes 0–3 hold one left flag per group and
                // bytes 4–7 one right flag per group. Word 8 holds the destination pointer taken
                // from R0, and word 12 holds the running byte offset into that buffer.
                ctx.R13 = ctx.R13 - 16u;
                Memory.Write32(ctx.R13 + 8u, ctx.R0);
                // R9 keeps the source table base for both passes. R8 counts the entries copied so
                // far and starts at zero; R6 (group index) and R12 (the zero byte used to clear
                // flags) also start at zero.
                ctx.R9 = ctx.R1;
                ctx.R0 = 0u;
                ctx.R8 = ctx.R0;
                ctx.R6 = 0u;
                // R10 points at the right-flag bytes at sp+4, so R10 + group addresses that
                // group's right flag. R3 holds mask 1, which is also the value written when a flag
                // is set.
                ctx.R1 = ctx.R13 + 4u;
                ctx.R10 = ctx.R1;
                ctx.R12 = ctx.R6;
                ctx.R3 = 1u;
                // The first pass clears each group's two flag bytes and then examines its four
                // entries. The exit test sees the index after it is incremented, so groups 0 to 3
                // are processed: only after group 3 does the index become 4, the first value above
                // 3.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(12, 2, 2, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R2 = ctx.R13;
                    ctx.R0 = ctx.R2 + ctx.R6;
                    ctx.R7 = ctx.R12;
                    // R7 and R5 keep the addresses of this group's left and right flag bytes for
                    // the inner loop to set.
                    Memory.Write8(ctx.R0, (byte)ctx.R7);
                    ctx.R1 = ctx.R13;
                    ctx.R1 = ctx.R1 + ctx.R6;
                    ctx.R1 = ctx.R1 + 4u;
                    ctx.R2 = ctx.R12;
                    Memory.Write8(ctx.R1, (byte)ctx.R2);
                    ctx.R7 = ctx.R0;
                    // Each group spans 32 bytes, so group 2 starts at R9 + 64. The shift uses the
                    // index before the increment on the next line.
                    ctx.R0 = ctx.R6 << 5;
                    ctx.R6 = ctx.R6 + 1u;
                    ctx.R5 = ctx.R1;
                    ctx.R1 = ctx.R9;
                    ctx.R2 = ctx.R0 + ctx.R1;
                    // R4 counts down from 3 and the loop exits once a decrement makes it negative,
                    // so exactly four entries are visited (R4 = 3, 2, 1, 0 before decrementing).
                    ctx.R4 = 3u;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                        // Only entries with bit 0 set count; an unused entry is skipped even if
                        // its bit 3 or bit 2 is set.
                        ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                        ctx.R0 = ctx.R3;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint usedBit = ctx.R0;
                        ctx.Z = usedBit == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 8u;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            uint leftLinkBit = ctx.R0;
                            ctx.Z = leftLinkBit == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                // This writes 1 into the group's left flag. Further matching
                                // entries write the same value again.
                                Memory.Write8(ctx.R7, (byte)ctx.R3);
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // Bit 2 is tested on a fresh read and sets the right flag
                            // independently of bit 3, so one entry can set both flags.
                            ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                            ctx.R0 = 4u;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            uint rightLinkBit = ctx.R0;
                            ctx.Z = rightLinkBit == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                Memory.Write8(ctx.R5, (byte)ctx.R3);
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // This steps to the next 8-byte entry in the same group.
                        ctx.R2 = ctx.R2 + 8u;
                        ctx.R4 = ctx.R4 - 1u;
                        uint remaining = ctx.R4;
                        uint zero = 0u;
                        uint remainingDiff = remaining - zero;
                        // N and V come from comparing the new count with zero, and N != V means
                        // signed less than zero. That happens only when the count drops from 0 to
                        // 0xFFFFFFFF.
                        ctx.N = (int)remainingDiff < 0;
                        ctx.V = (int)((remaining ^ zero) & (remaining ^ remainingDiff)) < 0;
                        if (ctx.N != ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint sequence = ctx.R6;
                    uint sequenceLimit = 3u;
                    uint sequenceDiff = sequence - sequenceLimit;
                    ctx.N = (int)sequenceDiff < 0;
                    ctx.Z = sequenceDiff == 0u;
                    ctx.V = (int)((sequence ^ sequenceLimit) & (sequence ^ sequenceDiff)) < 0;
                    // This is a signed greater-than test: the loop exits only when the incremented
                    // group index exceeds 3.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                // The second pass restarts at group 0. R8 is still zero here, so the stored
                // destination offset R8 * 8 starts at 0. The offset and R8 then advance together,
                // by 8 and by 1 per copy.
                ctx.R6 = 0u;
                ctx.R2 = ctx.R8;
                ctx.R2 = ctx.R2 << 3;
                Memory.Write32(ctx.R13 + 12u, ctx.R2);
                bool allMovesCopied = false;
                // For each group, the four entries are walked in slot order, and every used one
                // goes to the next free destination slot until four copies exist.
                while (true) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 1, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R4 = 0u;
                    ctx.R0 = ctx.R6 << 5;
                    ctx.R7 = ctx.R9;
                    ctx.R5 = ctx.R0 + ctx.R7;
                    // The destination address is rebuilt from the saved base plus the running
                    // offset, so each group continues writing where the previous group stopped.
                    ctx.R0 = Loads.Word(ctx.R13 + 12u, 406984770u);
                    ctx.R1 = Loads.Word(ctx.R13 + 8u, 1180124759u);
                    ctx.R2 = ctx.R0 + ctx.R1;
                    ctx.R7 = ctx.R10;
                    ctx.R7 = ctx.R7 + ctx.R6;
                    // R12 keeps this group's right-flag address for the inner loop; the left flag
                    // is read later as sp + group.
                    ctx.R12 = ctx.R7;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                        // An unused entry (bit 0 clear) is skipped and takes no destination slot.
                        ctx.R1 = Memory.Read8(ctx.R5, 1074282504u);
                        ctx.R0 = 1u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint markedBit = ctx.R0;
                        ctx.Z = markedBit == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 3, 1);
                            // The whole 8-byte entry is copied as two words. From here on only the
                            // copy's first byte is edited; the source is left as it was.
                            ctx.R0 = Loads.Word(ctx.R5, 1611685904u);
                            ctx.R1 = Loads.Word(ctx.R5 + 4u, 1615945809u);
                            Memory.Write32(ctx.R2, ctx.R0);
                            Memory.Write32(ctx.R2 + 4u, ctx.R1);
                            uint firstSlot = ctx.R4;
                            ctx.Z = firstSlot == 0u;
                            // R4 is the entry's slot within its group, not the number of copies
                            // made. Slots 1–3 get bit 1 set in the copy, while slot 0 gets bit 1
                            // cleared by mask 253, which keeps every bit except bit 1.
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = Memory.Read8(ctx.R2, 1124614920u);
                                ctx.R1 = 2u;
                                ctx.R0 = ctx.R0 | ctx.R1;
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                                ctx.R0 = 253u;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 1, 1);
                            // After the bit-1 update, the byte is read back and bits 3 and 2 are
                            // cleared with masks 247 and 251. R3 keeps this cleared value for the
                            // left-flag step below.
                            Memory.Write8(ctx.R2, (byte)ctx.R0);
                            ctx.R0 = Memory.Read8(ctx.R2, 1073954819u);
                            ctx.R3 = 247u;
                            ctx.R3 = ctx.R3 & ctx.R0;
                            ctx.R1 = 0u;
                            ctx.R0 = 251u;
                            ctx.R3 = ctx.R3 & ctx.R0;
                            Memory.Write8(ctx.R2, (byte)ctx.R3);
                            // Only the copy of slot 0 receives bit 3, built from R3, and only when
                            // the group's left flag is set. If slot 0 of a group is unused, no
                            // copy from that group gets bit 3 or bit 2.
                            ctx.R7 = ctx.R13;
                            ctx.R0 = ctx.R7 + ctx.R6;
                            ctx.R0 = Memory.Read8(ctx.R0, 3490041861u);
                            uint leftLinked = ctx.R0;
                            ctx.Z = leftLinked == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint leftSlot = ctx.R4;
                                ctx.Z = leftSlot == 0u;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                                    ctx.R1 = 8u;
                                    ctx.R0 = ctx.R3;
                                    ctx.R0 = ctx.R0 | ctx.R1;
                                    Memory.Write8(ctx.R2, (byte)ctx.R0);
                                }
                            }
                            // The right flag likewise applies only to slot 0. This step reads the
                            // byte again, so a bit 3 set just above survives when bit 2 is added.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = ctx.R12;
                            ctx.R0 = Memory.Read8(ctx.R1, 3490041861u);
                            uint rightLinked = ctx.R0;
                            ctx.Z = rightLinked == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint rightSlot = ctx.R4;
                                ctx.Z = rightSlot == 0u;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                    ctx.R0 = Memory.Read8(ctx.R2, 1124614920u);
                                    ctx.R1 = 4u;
                                    ctx.R0 = ctx.R0 | ctx.R1;
                                    Memory.Write8(ctx.R2, (byte)ctx.R0);
                                }
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                            // The live pointer R2 and the saved offset at sp+12 both advance by 8,
                            // which keeps them in step across groups.
                            ctx.R2 = ctx.R2 + 8u;
                            ctx.R7 = Loads.Word(ctx.R13 + 12u, 2533594883u);
                            ctx.R7 = ctx.R7 + 8u;
                            Memory.Write32(ctx.R13 + 12u, ctx.R7);
                            ctx.R0 = 1u;
                            // When the copy count reaches exactly 4, all scanning stops, so the
                            // destination receives at most four entries. For example, with used
                            // entries at group 0 slots 0 and 2 and group 1 slots 0, 1 and 3, the
                            // copies are g0s0, g0s2, g1s0 and g1s1, and g1s3 is never copied.
                            ctx.R8 = ctx.R8 + ctx.R0;
                            ctx.R1 = ctx.R8;
                            uint moveCount = ctx.R1;
                            uint moveLimit = 4u;
                            uint moveDiff = moveCount - moveLimit;
                            ctx.N = (int)moveDiff < 0;
                            ctx.Z = moveDiff == 0u;
                            ctx.C = moveCount >= moveLimit;
                            ctx.V = (int)((moveCount ^ moveLimit) & (moveCount ^ moveDiff)) < 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // allMovesCopied carries the early exit through the group loop,
                                // which would otherwise go on to the next group.
                                allMovesCopied = true;
                                break;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // This moves to the next source entry. Slots 0 to 3 are visited, and the
                        // loop ends once the incremented slot exceeds 3.
                        ctx.R5 = ctx.R5 + 8u;
                        ctx.R4 = ctx.R4 + 1u;
                        uint slot = ctx.R4;
                        uint slotLimit = 3u;
                        uint slotDiff = slot - slotLimit;
                        ctx.N = (int)slotDiff < 0;
                        ctx.Z = slotDiff == 0u;
                        ctx.V = (int)((slot ^ slotLimit) & (slot ^ slotDiff)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    if (allMovesCopied) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Groups 0 to 3 are copied. If fewer than four used entries exist, the pass
                    // ends after group 3 and the remaining destination slots keep their earlier
                    // contents.
                    ctx.R6 = ctx.R6 + 1u;
                    uint copySequence = ctx.R6;
                    uint copySequenceLimit = 3u;
                    uint copySequenceDiff = copySequence - copySequenceLimit;
                    ctx.N = (int)copySequenceDiff < 0;
                    ctx.Z = copySequenceDiff == 0u;
                    ctx.C = copySequence >= copySequenceLimit;
                    ctx.V = (int)((copySequence ^ copySequenceLimit) & (copySequence ^ copySequenceDiff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // The 16 bytes of locals are dropped, then the high-register block is popped into
                // R3–R5 and moved back to R8–R10. R3 is left holding the saved R8 value.
                ctx.R13 = ctx.R13 + 16u;
                uint highPopBase = ctx.R13;
                ctx.R3 = Memory.Read32(highPopBase, 1184974497u);
                ctx.R4 = Memory.Read32(highPopBase + 4u, 1184974497u);
                ctx.R5 = Memory.Read32(highPopBase + 8u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 3);
                ctx.R13 = highPopBase + 12u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint popBase = ctx.R13;
                // This restores R4–R7 from the first push, in the order they were stored.
                ctx.R4 = Memory.Read32(popBase, 1191200512u);
                ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(popBase + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(popBase + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                ctx.R13 = popBase + 16u;
                uint returnSlot = ctx.R13;
                // The saved R14 is popped into R0, so R0 no longer holds the destination pointer
                // after return.
                ctx.R0 = Memory.Read32(returnSlot, 3052451312u);
                ctx.R13 = returnSlot + 4u;
                uint target = ctx.R0;
                // The jump cost is charged, and bit 0 of the target decides Thumb state in the
                // usual ARM interworking way.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // If the popped address equals the caller's return address, the C# method simply
                // returns. Otherwise a target inside a fixed address window raises
                // Recomp.JumpError with this routine's name, and any other target goes through
                // Recomp.IndirectJump.
                if ((target & 0xFFFFFFFEu) != returnAddr) {
                    if ((target & 0xFFFFFFFEu) - 134821858u < 274u) {
                        throw Recomp.JumpError("unk_LinkedSequencesToMoves4", 134822130u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// R0 is the base of an 8-by-8 grid of 8-byte entries, with rows 64 bytes apart. It
            /// scans rows in order and columns within each row, and returns in R0 the row of the
            /// first entry with bit 0 and bit 7 both set. It returns 0xFFFFFFFF (-1) if no entry
            /// matches, and the matching column is not reported.
            /// </summary>
            public static void unk_FindMarkedMoveInLinkedSequences88(RecompContext ctx) {
                // Return address with the Thumb bit cleared.
                uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint sp = ctx.R13;
                uint pushBase = sp - 20u;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4u, ctx.R5);
                Memory.Write32(pushBase + 8u, ctx.R6);
                Memory.Write32(pushBase + 12u, ctx.R7);
                Memory.Write32(pushBase + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = sp - 20u;
                // R7 keeps the grid base because R0 is reused as scratch. R6 = 1 and R5 = 128 are
                // the masks for bit 0 and bit 7.
                ctx.R7 = ctx.R0;
                ctx.R4 = 0u;
                ctx.R6 = 1u;
                ctx.R5 = 128u;
                bool found = false;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R3 = 0u;
                    // Row r starts at base + r * 64; for example, row 3 starts 192 bytes in.
                    ctx.R0 = ctx.R4 << 6;
                    ctx.R2 = ctx.R0 + ctx.R7;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                        ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                        // Both bits must be set, so an entry with bit 7 but not bit 0 is passed
                        // over.
                        ctx.R0 = ctx.R6;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint usedBit = ctx.R0;
                        ctx.Z = usedBit == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            uint markedBit = ctx.R0;
                            ctx.Z = markedBit == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // The row number is copied to R0 with flags set as by adding zero.
                                // For rows 0–7, Z is set only for row 0, and N, C and V stay
                                // clear.
                                uint row = ctx.R4;
                                uint zero = 0u;
                                uint sum = row + zero;
                                ctx.N = (int)sum < 0;
                                ctx.Z = sum == 0u;
                                ctx.C = sum < row;
                                ctx.V = (int)((row ^ sum) & (zero ^ sum)) < 0;
                                ctx.R0 = sum;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                found = true;
                                // This breaks only the column loop; found then stops the row loop
                                // as well.
                                break;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Columns 0 to 7 are checked, and the loop exits once the incremented
                        // column exceeds 7.
                        ctx.R2 = ctx.R2 + 8u;
                        ctx.R3 = ctx.R3 + 1u;
                        uint column = ctx.R3;
                        uint columnLimit = 7u;
                        uint columnDiff = column - columnLimit;
                        ctx.N = (int)columnDiff < 0;
                        ctx.Z = columnDiff == 0u;
                        ctx.V = (int)((column ^ columnLimit) & (column ^ columnDiff)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    if (found) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Rows 0 to 7 are checked with the same greater-than exit, so all 64 entries
                    // are covered when nothing matches.
                    ctx.R4 = ctx.R4 + 1u;
                    uint nextRow = ctx.R4;
                    uint rowLimit = 7u;
                    uint rowDiff = nextRow - rowLimit;
                    ctx.N = (int)rowDiff < 0;
                    ctx.Z = rowDiff == 0u;
                    ctx.V = (int)((nextRow ^ rowLimit) & (nextRow ^ rowDiff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                if (!found) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // With no match, R0 becomes 0 - 1 = 0xFFFFFFFF. N is set, while Z, V and C are
                    // clear (C is clear because 0 < 1).
                    ctx.R0 = 1u;
                    uint one = ctx.R0;
                    uint zeroValue = 0u;
                    uint negated = zeroValue - one;
                    ctx.N = (int)negated < 0;
                    ctx.Z = negated == 0u;
                    ctx.C = zeroValue >= one;
                    ctx.V = (int)((zeroValue ^ one) & (zeroValue ^ negated)) < 0;
                    ctx.R0 = negated;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint popBase = ctx.R13;
                ctx.R4 = Memory.Read32(popBase, 1191724808u);
                ctx.R5 = Memory.Read32(popBase + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(popBase + 8u, 1191724808u);
                ctx.R7 = Memory.Read32(popBase + 12u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                ctx.R13 = popBase + 16u;
                uint returnSlot = ctx.R13;
                // The saved R14 is popped into R1, so the result in R0 is kept and R1 is
                // overwritten with the return address.
                ctx.R1 = Memory.Read32(returnSlot, 0u);
                ctx.R13 = returnSlot + 4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A matching return address just returns to C#. Otherwise a target inside a fixed
                // window raises JumpError, and any other target goes through Recomp.IndirectJump.
                if ((target & 0xFFFFFFFEu) != returnAddr) {
                    if ((target & 0xFFFFFFFEu) - 134822134u < 60u) {
                        throw Recomp.JumpError("unk_FindMarkedMoveInLinkedSequences88", 134822192u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// This routine performs the same search and returns the same result as
            /// unk_FindMarkedMoveInLinkedSequences88. Only the address window checked before an
            /// indirect jump and the name reported in JumpError differ.
            /// </summary>
            public static void unk_FindMarkedMoveInLinkedSequences88_v2(RecompContext ctx) {
                // Return address with the Thumb bit cleared.
                uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint sp = ctx.R13;
                uint pushBase = sp - 20u;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4u, ctx.R5);
                Memory.Write32(pushBase + 8u, ctx.R6);
                Memory.Write32(pushBase + 12u, ctx.R7);
                Memory.Write32(pushBase + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = sp - 20u;
                // As above, R7 holds the grid base, and R6 and R5 hold the bit-0 and bit-7 masks.
                ctx.R7 = ctx.R0;
                ctx.R4 = 0u;
                ctx.R6 = 1u;
                ctx.R5 = 128u;
                bool found = false;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R3 = 0u;
                    // The row base is base + row * 64, and each column step adds 8.
                    ctx.R0 = ctx.R4 << 6;
                    ctx.R2 = ctx.R0 + ctx.R7;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                        ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                        ctx.R0 = ctx.R6;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint usedBit = ctx.R0;
                        ctx.Z = usedBit == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            uint markedBit = ctx.R0;
                            ctx.Z = markedBit == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint row = ctx.R4;
                                uint zero = 0u;
                                uint sum = row + zero;
                                ctx.N = (int)sum < 0;
                                ctx.Z = sum == 0u;
                                ctx.C = sum < row;
                                ctx.V = (int)((row ^ sum) & (zero ^ sum)) < 0;
                                // R0 receives the matching row, from 0 to 7; the column in R3 is
                                // discarded.
                                ctx.R0 = sum;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                found = true;
                                break;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 8u;
                        ctx.R3 = ctx.R3 + 1u;
                        uint column = ctx.R3;
                        uint columnLimit = 7u;
                        uint columnDiff = column - columnLimit;
                        ctx.N = (int)columnDiff < 0;
                        ctx.Z = columnDiff == 0u;
                        ctx.V = (int)((column ^ columnLimit) & (column ^ columnDiff)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    if (found) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1u;
                    uint nextRow = ctx.R4;
                    uint rowLimit = 7u;
                    uint rowDiff = nextRow - rowLimit;
                    ctx.N = (int)rowDiff < 0;
                    ctx.Z = rowDiff == 0u;
                    ctx.V = (int)((nextRow ^ rowLimit) & (nextRow ^ rowDiff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                if (!found) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // If no entry in the 64 matches, R0 is set to 0xFFFFFFFF.
                    ctx.R0 = 1u;
                    uint one = ctx.R0;
                    uint zeroValue = 0u;
                    uint negated = zeroValue - one;
                    ctx.N = (int)negated < 0;
                    ctx.Z = negated == 0u;
                    ctx.C = zeroValue >= one;
                    ctx.V = (int)((zeroValue ^ one) & (zeroValue ^ negated)) < 0;
                    ctx.R0 = negated;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint popBase = ctx.R13;
                ctx.R4 = Memory.Read32(popBase, 1191724808u);
                ctx.R5 = Memory.Read32(popBase + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(popBase + 8u, 1191724808u);
                ctx.R7 = Memory.Read32(popBase + 12u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                ctx.R13 = popBase + 16u;
                uint returnSlot = ctx.R13;
                // The return address is popped into R1 so that R0 still carries the row result
                // back to the caller.
                ctx.R1 = Memory.Read32(returnSlot, 0u);
                ctx.R13 = returnSlot + 4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // If the target differs from the return address, it leads either to JumpError
                // inside this routine's fixed window or to Recomp.IndirectJump.
                if ((target & 0xFFFFFFFEu) != returnAddr) {
                    if ((target & 0xFFFFFFFEu) - 134822198u < 60u) {
                        throw Recomp.JumpError("unk_FindMarkedMoveInLinkedSequences88_v2", 134822256u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        } // static class Original.
    } // public static partial class Funcs.
} // namespace RecompiledFuncs.
