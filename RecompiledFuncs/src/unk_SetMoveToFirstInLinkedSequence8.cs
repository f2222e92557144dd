/*
 * Emulated Thumb routines that work on a table of 8-byte entries whose first byte carries flag
 * bits, with the registers held in a shared RecompContext. The two
 * unk_SetMoveToFirstInLinkedSequence8 methods first mark one entry with bit 0x80. They then pass
 * the table and a 512-byte stack buffer of eight 64-byte blocks to helpers, swap the block a
 * helper picks with the block before it, and finally find and clear the mark to return an entry
 * index. IsMoveSet and IsMoveEnabled test bit 0x8 or 0x4 of one entry and return 0 or 1, while
 * sub_8093318 returns the low byte of TryLinkMovesAfter's result. Every method adds its fetch
 * costs to the global Cycles counter, calls HandleEvents once Cycles reaches NextEvent, and ends
 * by popping a return address that either ends the method normally or goes to IndirectJump.
 */
using System;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Arguments arrive in R0 (table base) and R1 (entry index). The result comes back in
            /// R0, and R4–R8 are restored from the stack before return.
            /// </summary>
            public static void unk_SetMoveToFirstInLinkedSequence8(RecompContext ctx) {
                // The entry link address with its low bit cleared. The popped return address is
                // compared against it at the end to choose between a plain return and
                // IndirectJump.
                uint return_function = ctx.R14 & ~1u;

                // The prologue's cycle cost is charged up front, and pending scheduler events run
                // before any memory is touched once Cycles has reached NextEvent.
                Cycles += 2 + CPUTiming.ROMFetch(9, 4, 4, 1, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint stack = ctx.R13;
                // Five words are stored below the current stack pointer: R4, R5, R6 and R7, then
                // the link register at the highest address, so the return address is the last
                // value popped in the epilogue.
                uint pushBase = stack - 20;
                Write32(pushBase, ctx.R4);
                Write32(pushBase + 4, ctx.R5);
                Write32(pushBase + 8, ctx.R6);
                Write32(pushBase + 12, ctx.R7);
                Write32(pushBase + 16, ctx.R14);
                // The SequentialSaving amount for the five consecutive stores is taken back off
                // Cycles after they have been charged.
                Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = stack - 20;
                // R8 is copied through R7 and pushed as a sixth word below the five-word block.
                // Because it sits lowest, it is the first value restored in the epilogue.
                ctx.R7 = ctx.R8;
                uint highStack = ctx.R13;
                Write32(highStack - 4, ctx.R7);
                ctx.R13 = highStack - 4;
                // Adding 0xfffffe00 lowers R13 by 512 bytes. This reserves the buffer of eight
                // 64-byte blocks used by the helper calls and the swap loop.
                ctx.R4 = 0xfffffe00;
                ctx.R13 = ctx.R13 + ctx.R4;
                // R7 keeps the table base and R8 the entry index for the rest of the method. R8
                // also stays the result if the final scan finds no marked entry.
                ctx.R7 = ctx.R0;
                ctx.R8 = ctx.R1;
                // Entries are 8 bytes wide, so index 3 addresses base + 24. Bit 0x80 is ORed into
                // that entry's first byte as the mark the final loop searches for and clears.
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 = ctx.R7 + ctx.R0;
                ctx.R2 = Read8(ctx.R0, 0x43114311);
                ctx.R1 = 0x80;
                ctx.R1 |= ctx.R2;
                Write8(ctx.R0, (byte)ctx.R1);
                // Adding zero copies the table base into R0 while setting flags. With a zero
                // offset, C and V always come out false.
                uint movesBase = ctx.R7;
                uint movesOffset = 0x0;
                uint movesSum = movesBase + movesOffset;
                ctx.N = (int)movesSum < 0;
                ctx.Z = movesSum == 0;
                ctx.C = movesSum < movesBase;
                ctx.V = (int)((movesBase ^ movesSum) & (movesOffset ^ movesSum)) < 0;
                ctx.R0 = movesSum;
                // R1 points at the 512-byte buffer as the second argument.
                ctx.R1 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the resume address with its low bit set. After the call, TryResumeAt
                // is given the same address with bit 0 cleared (0x080931db versus 0x080931da).
                ctx.R14 = 0x080931db;
                Funcs.unk_GetLinkedSequences8(ctx);
                // While Recomp reports unwinding, execution continues here only if TryResumeAt
                // accepts this point. Otherwise the method returns at once, without restoring
                // registers or the stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080931da)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The second helper receives only the buffer in R0. Its R0 result, called k here,
                // is used as a block number.
                ctx.R0 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080931e1;
                Funcs.unk_FindMarkedMoveInLinkedSequences88(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080931e0)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // k is kept in R1 and k − 1 in R0. The unsigned compare against 6 lets the swap
                // run only for k from 1 to 7. For k = 0, k − 1 wraps to 0xFFFFFFFF and the swap is
                // skipped, as it is for any k above 7.
                ctx.R1 = ctx.R0;
                ctx.R0 = ctx.R1 - 1;
                uint sequenceIndex = ctx.R0;
                uint sequenceLimit = 0x6;
                uint sequenceDiff = sequenceIndex - sequenceLimit;
                ctx.Z = sequenceDiff == 0;
                ctx.C = sequenceIndex >= sequenceLimit;

                // C set with Z clear is the unsigned "higher" condition, so this branch means k −
                // 1 > 6 and only charges the branch cost.
                if (ctx.C && !ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // Shifting by 6 turns block numbers into 64-byte offsets. For k = 3, R4 points
                    // at buffer + 192 (block 3) and R5 at buffer + 128 (block 2).
                    ctx.R1 = ctx.R1 << 6;
                    ctx.R0 = ctx.R0 << 6;
                    ctx.R2 = ctx.R13;
                    ctx.R5 = ctx.R0 + ctx.R2;
                    ctx.R4 = ctx.R1 + ctx.R2;
                    // R6 counts down from 7 and the loop exits once it goes negative. The loop
                    // therefore runs 8 times and exchanges 8 × 8 = 64 bytes, one whole block.
                    ctx.R6 = 0x7;

                    // Each pass reads two words from each block before writing either, so the
                    // exchange needs no scratch space. Both pointers then advance by 8.
                    do {
                        Cycles += 4 + CPUTiming.ROMFetch(2, 0, 1, 5, 1);
                        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R2 = Loads.Word(ctx.R4, 0x68286828);
                        ctx.R3 = Loads.Word(ctx.R4 + 4, 0x68696869);
                        ctx.R0 = Loads.Word(ctx.R5, 0xc403c403);
                        ctx.R1 = Loads.Word(ctx.R5 + 4, 0xc50cc50c);
                        uint firstAddress = ctx.R4;
                        uint firstStore = firstAddress;
                        Write32(firstStore, ctx.R0);
                        Write32(firstStore + 4, ctx.R1);
                        Cycles -= CPUTiming.SequentialSaving(firstStore, 2);
                        ctx.R4 = firstAddress + 8;
                        uint secondAddress = ctx.R5;
                        uint secondStore = secondAddress;
                        Write32(secondStore, ctx.R2);
                        Write32(secondStore + 4, ctx.R3);
                        Cycles -= CPUTiming.SequentialSaving(secondStore, 2);
                        ctx.R5 = secondAddress + 8;
                        // Subtracting zero always leaves V false, so the break is taken exactly
                        // when N is set, which is when R6 drops from 0 to −1.
                        ctx.R6 = ctx.R6 - 1;
                        uint counter = ctx.R6;
                        uint counterZero = 0x0;
                        uint counterDiff = counter - counterZero;
                        ctx.N = (int)counterDiff < 0;
                        ctx.V = (int)((counter ^ counterZero) & (counter ^ counterDiff)) < 0;
                        if (ctx.N != ctx.V) break;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while (true);
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The table base goes in R0 and the buffer, with blocks k − 1 and k exchanged if
                // the swap ran, goes in R1 for unk_LinkedSequencesToMoves8.
                uint linkBase = ctx.R7;
                uint linkOffset = 0x0;
                uint linkSum = linkBase + linkOffset;
                ctx.N = (int)linkSum < 0;
                ctx.Z = linkSum == 0;
                ctx.C = linkSum < linkBase;
                ctx.V = (int)((linkBase ^ linkSum) & (linkOffset ^ linkSum)) < 0;
                ctx.R0 = linkSum;
                ctx.R1 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0809320f;
                Funcs.unk_LinkedSequencesToMoves8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809320e)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Scans entries 0 through 7, 8 bytes apart, for the first one whose first byte has
                // bit 0x80 set. R5 holds that test mask and R4 the 0x7f mask that clears it.
                ctx.R1 = 0x0;
                ctx.R5 = 0x80;
                ctx.R4 = 0x7f;
                ctx.R2 = ctx.R7;
                do {
                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R3 = Read8(ctx.R2, 0x40184018);
                    ctx.R0 = ctx.R5;
                    ctx.R0 &= ctx.R3;
                    uint markedFlag = ctx.R0;
                    ctx.Z = markedFlag == 0;

                    // An unmarked entry only charges the branch cost and falls through to advance
                    // to the next entry.
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        // The first marked entry has its mark removed (0x85 becomes 0x05), and its
                        // index becomes the result in R8. The scan then stops, so only one mark is
                        // cleared even if several are set.
                        uint clearMask = ctx.R4;
                        uint clearOffset = 0x0;
                        uint clearSum = clearMask + clearOffset;
                        ctx.V = (int)((clearMask ^ clearSum) & (clearOffset ^ clearSum)) < 0;
                        ctx.R0 = clearSum;
                        ctx.R0 &= ctx.R3;
                        Write8(ctx.R2, (byte)ctx.R0);
                        ctx.R8 = ctx.R1;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // The signed compare exits once R1 becomes 8, so at most eight entries are
                    // inspected. If none is marked, R8 keeps the index passed in.
                    ctx.R2 += 8;
                    ctx.R1 += 1;
                    uint moveIndex = ctx.R1;
                    uint moveLimit = 0x7;
                    uint moveDiff = moveIndex - moveLimit;
                    ctx.N = (int)moveDiff < 0;
                    ctx.Z = moveDiff == 0;
                    ctx.V = (int)((moveIndex ^ moveLimit) & (moveIndex ^ moveDiff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);

                // The epilogue undoes the prologue in reverse. The result moves to R0, the
                // 512-byte buffer is released, and then the saved R8, R4–R7 and the return address
                // are popped in that order.
                Cycles += 3 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
                ctx.R0 = ctx.R8;
                ctx.R3 = 0x80;
                // 0x80 << 2 rebuilds the 0x200-byte buffer size. Bit 30 of 0x80 is clear, so C
                // ends false.
                uint frameSize = ctx.R3 << 2;
                ctx.N = (int)frameSize < 0;
                ctx.Z = frameSize == 0;
                ctx.C = (ctx.R3 & (1u << 30)) != 0;
                ctx.R3 = frameSize;
                ctx.R13 = ctx.R13 + ctx.R3;
                uint highPop = ctx.R13;
                uint highPopAddress = highPop;
                // The lowest saved word is the old R8. It is loaded through R3, so R3 also ends
                // holding that value.
                ctx.R3 = Read32(highPopAddress, 0xbcf0bcf0);
                ctx.R13 = highPop + 4;
                ctx.R8 = ctx.R3;
                uint popBase = ctx.R13;
                uint popAddress = popBase;
                ctx.R4 = Read32(popAddress, 0x47084708);
                ctx.R5 = Read32(popAddress + 4, 0x47084708);
                ctx.R6 = Read32(popAddress + 8, 0x47084708);
                ctx.R7 = Read32(popAddress + 12, 0x47084708);
                Cycles -= CPUTiming.SequentialSaving(popAddress, 4);
                ctx.R13 = popBase + 16;
                uint returnSlot = ctx.R13;
                uint returnAddress = returnSlot;
                // The pushed link register is popped into R1, overwriting whatever R1 held.
                ctx.R1 = Read32(returnAddress, 0x00000000);
                ctx.R13 = returnSlot + 4;

                // A target equal to the entry link address ends the method normally. Any other
                // target from 0x080931ba up to below 0x0809324a throws JumpError. Targets below
                // 0x080931ba wrap to a large unsigned difference and fail the range test, so they
                // go to IndirectJump like every other outside target.
                uint target = ctx.R1;
                Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != return_function) {
                    if ((target & ~1u) - 0x080931bau < 0x90u) throw Recomp.JumpError("unk_SetMoveToFirstInLinkedSequence8", 0x08093248u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Follows unk_SetMoveToFirstInLinkedSequence8 step for step, with the same arguments,
            /// mark bit 0x80, 512-byte buffer, swap rule and result. It differs only in calling the
            /// _v2 helpers and in its resume addresses and jump range.
            /// </summary>
            public static void unk_SetMoveToFirstInLinkedSequence8_v2(RecompContext ctx) {
                uint return_function = ctx.R14 & ~1u;

                Cycles += 2 + CPUTiming.ROMFetch(9, 4, 4, 1, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint stack = ctx.R13;
                uint pushBase = stack - 20;
                Write32(pushBase, ctx.R4);
                Write32(pushBase + 4, ctx.R5);
                Write32(pushBase + 8, ctx.R6);
                Write32(pushBase + 12, ctx.R7);
                Write32(pushBase + 16, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = stack - 20;
                ctx.R7 = ctx.R8;
                uint highStack = ctx.R13;
                Write32(highStack - 4, ctx.R7);
                ctx.R13 = highStack - 4;
                ctx.R4 = 0xfffffe00;
                ctx.R13 = ctx.R13 + ctx.R4;
                // R0 is the table base and R1 the entry index. The entry at base + index × 8 gets
                // bit 0x80 set before any helper runs.
                ctx.R7 = ctx.R0;
                ctx.R8 = ctx.R1;
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 = ctx.R7 + ctx.R0;
                ctx.R2 = Read8(ctx.R0, 0x43114311);
                ctx.R1 = 0x80;
                ctx.R1 |= ctx.R2;
                Write8(ctx.R0, (byte)ctx.R1);
                uint movesBase = ctx.R7;
                uint movesOffset = 0x0;
                uint movesSum = movesBase + movesOffset;
                ctx.N = (int)movesSum < 0;
                ctx.Z = movesSum == 0;
                ctx.C = movesSum < movesBase;
                ctx.V = (int)((movesBase ^ movesSum) & (movesOffset ^ movesSum)) < 0;
                ctx.R0 = movesSum;
                ctx.R1 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0809326f;
                // unk_GetLinkedSequences8_v2 receives the table base in R0 and the 512-byte buffer
                // in R1. The next helper is then passed R13 directly as the buffer address.
                Funcs.unk_GetLinkedSequences8_v2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809326e)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08093275;
                Funcs.unk_FindMarkedMoveInLinkedSequences88_v2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08093274)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The same rule applies here: only a result k from 1 to 7 swaps blocks k − 1 and
                // k, and k = 0 wraps to 0xFFFFFFFF and skips the swap.
                ctx.R1 = ctx.R0;
                ctx.R0 = ctx.R1 - 1;
                uint sequenceIndex = ctx.R0;
                uint sequenceLimit = 0x6;
                uint sequenceDiff = sequenceIndex - sequenceLimit;
                ctx.Z = sequenceDiff == 0;
                ctx.C = sequenceIndex >= sequenceLimit;

                if (ctx.C && !ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R1 << 6;
                    ctx.R0 = ctx.R0 << 6;
                    ctx.R2 = ctx.R13;
                    ctx.R5 = ctx.R0 + ctx.R2;
                    ctx.R4 = ctx.R1 + ctx.R2;
                    // Eight passes of 8 bytes each exchange the two 64-byte blocks.
                    ctx.R6 = 0x7;

                    do {
                        Cycles += 4 + CPUTiming.ROMFetch(2, 0, 1, 5, 1);
                        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R2 = Loads.Word(ctx.R4, 0x68286828);
                        ctx.R3 = Loads.Word(ctx.R4 + 4, 0x68696869);
                        ctx.R0 = Loads.Word(ctx.R5, 0xc403c403);
                        ctx.R1 = Loads.Word(ctx.R5 + 4, 0xc50cc50c);
                        uint firstAddress = ctx.R4;
                        uint firstStore = firstAddress;
                        Write32(firstStore, ctx.R0);
                        Write32(firstStore + 4, ctx.R1);
                        Cycles -= CPUTiming.SequentialSaving(firstStore, 2);
                        ctx.R4 = firstAddress + 8;
                        uint secondAddress = ctx.R5;
                        uint secondStore = secondAddress;
                        Write32(secondStore, ctx.R2);
                        Write32(secondStore + 4, ctx.R3);
                        Cycles -= CPUTiming.SequentialSaving(secondStore, 2);
                        ctx.R5 = secondAddress + 8;
                        ctx.R6 = ctx.R6 - 1;
                        uint counter = ctx.R6;
                        uint counterZero = 0x0;
                        uint counterDiff = counter - counterZero;
                        ctx.N = (int)counterDiff < 0;
                        ctx.V = (int)((counter ^ counterZero) & (counter ^ counterDiff)) < 0;
                        if (ctx.N != ctx.V) break;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while (true);
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint linkBase = ctx.R7;
                uint linkOffset = 0x0;
                uint linkSum = linkBase + linkOffset;
                ctx.N = (int)linkSum < 0;
                ctx.Z = linkSum == 0;
                ctx.C = linkSum < linkBase;
                ctx.V = (int)((linkBase ^ linkSum) & (linkOffset ^ linkSum)) < 0;
                ctx.R0 = linkSum;
                ctx.R1 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080932a3;
                Funcs.unk_LinkedSequencesToMoves8_v2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080932a2)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Finds and clears the first marked entry among indices 0–7, and its index becomes
                // the result. If no entry is marked, the entry index passed in stays in R8.
                ctx.R1 = 0x0;
                ctx.R5 = 0x80;
                ctx.R4 = 0x7f;
                ctx.R2 = ctx.R7;
                do {
                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R3 = Read8(ctx.R2, 0x40184018);
                    ctx.R0 = ctx.R5;
                    ctx.R0 &= ctx.R3;
                    uint markedFlag = ctx.R0;
                    ctx.Z = markedFlag == 0;

                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        uint clearMask = ctx.R4;
                        uint clearOffset = 0x0;
                        uint clearSum = clearMask + clearOffset;
                        ctx.V = (int)((clearMask ^ clearSum) & (clearOffset ^ clearSum)) < 0;
                        ctx.R0 = clearSum;
                        ctx.R0 &= ctx.R3;
                        Write8(ctx.R2, (byte)ctx.R0);
                        ctx.R8 = ctx.R1;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 += 8;
                    ctx.R1 += 1;
                    uint moveIndex = ctx.R1;
                    uint moveLimit = 0x7;
                    uint moveDiff = moveIndex - moveLimit;
                    ctx.N = (int)moveDiff < 0;
                    ctx.Z = moveDiff == 0;
                    ctx.V = (int)((moveIndex ^ moveLimit) & (moveIndex ^ moveDiff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);

                Cycles += 3 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
                ctx.R0 = ctx.R8;
                ctx.R3 = 0x80;
                // Releases the 0x200-byte buffer before popping R8, R4–R7 and the return address.
                uint frameSize = ctx.R3 << 2;
                ctx.N = (int)frameSize < 0;
                ctx.Z = frameSize == 0;
                ctx.C = (ctx.R3 & (1u << 30)) != 0;
                ctx.R3 = frameSize;
                ctx.R13 = ctx.R13 + ctx.R3;
                uint highPop = ctx.R13;
                uint highPopAddress = highPop;
                ctx.R3 = Read32(highPopAddress, 0xbcf0bcf0);
                ctx.R13 = highPop + 4;
                ctx.R8 = ctx.R3;
                uint popBase = ctx.R13;
                uint popAddress = popBase;
                ctx.R4 = Read32(popAddress, 0x47084708);
                ctx.R5 = Read32(popAddress + 4, 0x47084708);
                ctx.R6 = Read32(popAddress + 8, 0x47084708);
                ctx.R7 = Read32(popAddress + 12, 0x47084708);
                Cycles -= CPUTiming.SequentialSaving(popAddress, 4);
                ctx.R13 = popBase + 16;
                uint returnSlot = ctx.R13;
                uint returnAddress = returnSlot;
                ctx.R1 = Read32(returnAddress, 0x00000000);
                ctx.R13 = returnSlot + 4;

                uint target = ctx.R1;
                Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // Any target other than the entry link address throws JumpError if it lies from
                // 0x0809324e up to below 0x080932de, and otherwise goes to IndirectJump.
                if ((target & ~1u) != return_function) {
                    if ((target & ~1u) - 0x0809324eu < 0x90u) throw Recomp.JumpError("unk_SetMoveToFirstInLinkedSequence8_v2", 0x080932dcu, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Takes the entry index in R0 and the table base in R1, the reverse of the order used
            /// by unk_SetMoveToFirstInLinkedSequence8. It returns 1 in R0 when bit 0x8 of the
            /// entry's first byte is set, and 0 otherwise.
            /// </summary>
            public static void IsMoveSet(RecompContext ctx) {
                uint return_function = ctx.R14 & ~1u;

                Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // Only the link register is pushed, and the body changes no registers besides R0,
                // R1 and the flags.
                uint stack = ctx.R13;
                Write32(stack - 4, ctx.R14);
                ctx.R13 = stack - 4;
                // Index 2 with base B reads the byte at B + 16. A byte of 0x0C gives 0x0C & 0x8 =
                // 0x8, so the result is 1.
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Read8(ctx.R0, 0x40084008);
                ctx.R0 = 0x8;
                ctx.R0 &= ctx.R1;
                uint flag = ctx.R0;
                uint zero = 0x0;
                // Comparing against zero always leaves C set and V clear, so only Z decides the
                // branch.
                uint diff = flag - zero;
                ctx.Z = diff == 0;
                ctx.C = flag >= zero;
                ctx.V = (int)((flag ^ zero) & (flag ^ diff)) < 0;

                // Both branches load a constant rather than the masked value, so the result is
                // exactly 0 or 1, with N clear and Z matching the result.
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint falseResult = 0x0;
                    ctx.N = (int)falseResult < 0;
                    ctx.Z = falseResult == 0;
                    ctx.R0 = falseResult;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint trueResult = 0x1;
                    ctx.N = (int)trueResult < 0;
                    ctx.Z = trueResult == 0;
                    ctx.R0 = trueResult;
                }
                // The saved link register is popped into R1, so R1 no longer holds the byte that
                // was read.
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint returnSlot = ctx.R13;
                uint returnAddress = returnSlot;
                ctx.R1 = Read32(returnAddress, 0x00000000);
                ctx.R13 = returnSlot + 4;

                uint target = ctx.R1;
                Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // Targets in the 0x18 bytes starting at 0x080932e2 throw JumpError. Any other
                // target besides the entry link address goes to IndirectJump.
                if ((target & ~1u) != return_function) {
                    if ((target & ~1u) - 0x080932e2u < 0x18u) throw Recomp.JumpError("IsMoveSet", 0x080932f8u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Same arguments and layout as IsMoveSet, but it tests bit 0x4: a first byte of 0x0C
            /// gives 1, and 0x08 gives 0.
            /// </summary>
            public static void IsMoveEnabled(RecompContext ctx) {
                uint return_function = ctx.R14 & ~1u;

                Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint stack = ctx.R13;
                Write32(stack - 4, ctx.R14);
                ctx.R13 = stack - 4;
                // The entry address is base + index × 8, with the index in R0 and the base in R1.
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Read8(ctx.R0, 0x40084008);
                ctx.R0 = 0x4;
                ctx.R0 &= ctx.R1;
                uint flag = ctx.R0;
                uint zero = 0x0;
                uint diff = flag - zero;
                ctx.Z = diff == 0;
                ctx.C = flag >= zero;
                ctx.V = (int)((flag ^ zero) & (flag ^ diff)) < 0;

                // Z set means bit 0x4 is clear, so R0 becomes 0. Otherwise R0 becomes 1.
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint falseResult = 0x0;
                    ctx.N = (int)falseResult < 0;
                    ctx.Z = falseResult == 0;
                    ctx.R0 = falseResult;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint trueResult = 0x1;
                    ctx.N = (int)trueResult < 0;
                    ctx.Z = trueResult == 0;
                    ctx.R0 = trueResult;
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint returnSlot = ctx.R13;
                uint returnAddress = returnSlot;
                ctx.R1 = Read32(returnAddress, 0x00000000);
                ctx.R13 = returnSlot + 4;

                uint target = ctx.R1;
                Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // Targets in the 0x18 bytes starting at 0x080932fe throw JumpError. Any other
                // target besides the entry link address goes to IndirectJump.
                if ((target & ~1u) != return_function) {
                    if ((target & ~1u) - 0x080932feu < 0x18u) throw Recomp.JumpError("IsMoveEnabled", 0x08093314u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Takes a table base in R0 and passes R1 on unchanged to MemoryCopy8. It returns the
            /// low byte of TryLinkMovesAfter's R0 result.
            /// </summary>
            public static void sub_8093318(RecompContext ctx) {
                uint return_function = ctx.R14 & ~1u;

                Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // Pushes R4 and the link register, then lowers R13 by 64 more bytes for a frame
                // that is freed just before R4 is popped.
                uint stack = ctx.R13;
                uint pushBase = stack - 8;
                Write32(pushBase, ctx.R4);
                Write32(pushBase + 4, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(pushBase, 2);
                ctx.R13 = stack - 8;
                ctx.R13 = ctx.R13 - 64;

                // R4 keeps the table base across the MemoryCopy8 call so it can be passed to
                // TryLinkMovesAfter afterwards. Adding zero leaves C and V false.
                uint movesBase = ctx.R0;
                uint movesOffset = 0x0;
                uint movesSum = movesBase + movesOffset;
                ctx.C = movesSum < movesBase;
                ctx.V = (int)((movesBase ^ movesSum) & (movesOffset ^ movesSum)) < 0;
                ctx.R4 = movesSum;
                // MemoryCopy8 gets the 64-byte frame in R0, the caller's R1 as it arrived, and
                // 0x40 in R2, which matches the frame size.
                ctx.R0 = ctx.R13;
                uint copyLength = 0x40;
                ctx.N = (int)copyLength < 0;
                ctx.Z = copyLength == 0;
                ctx.R2 = copyLength;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08093327;
                Funcs.MemoryCopy8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08093326)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // TryLinkMovesAfter receives the table base in R0 and the 64-byte frame in R1.
                uint linkBase = ctx.R4;
                uint linkOffset = 0x0;
                uint linkSum = linkBase + linkOffset;
                ctx.N = (int)linkSum < 0;
                ctx.Z = linkSum == 0;
                ctx.C = linkSum < linkBase;
                ctx.V = (int)((linkBase ^ linkSum) & (linkOffset ^ linkSum)) < 0;
                ctx.R0 = linkSum;
                ctx.R1 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0809332f;
                Funcs.TryLinkMovesAfter(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809332e)) return;
                Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                // Shifting left and then right by 24 keeps only bits 0–7, so a returned 0x00000101
                // becomes 0x01. The carry taken from bit 23 of the shifted value is always clear,
                // because the left shift zeroed bits 0–23.
                ctx.R0 = ctx.R0 << 24;
                uint result = ctx.R0 >> 24;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = (ctx.R0 & (1u << 23)) != 0;
                ctx.R0 = result;
                // Frees the 64-byte frame so R13 points at the saved R4, then pops R4 and the
                // return address.
                ctx.R13 = ctx.R13 + 64;
                uint popSlot = ctx.R13;
                uint popAddress = popSlot;
                ctx.R4 = Read32(popAddress, 0x47084708);
                ctx.R13 = popSlot + 4;
                uint returnSlot = ctx.R13;
                uint returnAddress = returnSlot;
                ctx.R1 = Read32(returnAddress, 0x00000000);
                ctx.R13 = returnSlot + 4;

                uint target = ctx.R1;
                Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // Targets in the 0x20 bytes starting at 0x0809331a throw JumpError. Any other
                // target besides the entry link address goes to IndirectJump.
                if ((target & ~1u) != return_function) {
                    if ((target & ~1u) - 0x0809331au < 0x20u) throw Recomp.JumpError("sub_8093318", 0x08093338u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

        }
    }
}
