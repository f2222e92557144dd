/*
 * Both methods work on a table of eight 20-byte records. The table's base address is read as a
 * word from 0x203b490, record k's data starts at base + k*20 + 80, and the first byte of each
 * record is treated as a flag. ShiftPelipperJobsDown compacts the table: it moves every flagged
 * record down to the next free slot, then zeroes the flag byte of every slot from the first unused
 * one through 7. SortPelipperJobs runs an exchange sort over the same records, ordered by byte 4
 * and then byte 5, and swaps records through a 20-byte stack buffer. Each method saves its callee
 * registers on the emulated stack and charges ROM fetch cost to Scheduler.Cycles, calling
 * Recomp.HandleEvents whenever the count reaches Scheduler.NextEvent. At the end it pops the saved
 * link value and either returns or dispatches through Recomp.IndirectJump.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
    /// <summary>
    /// Compacts the eight records in place, keeping their order. Example: flags 1,0,1,0,0,1,0,0
    /// leave record 0 in slot 0, copy record 2 to slot 1 and record 5 to slot 2, then clear the
    /// flag bytes of slots 3 to 7.
    /// </summary>
    public static void ShiftPelipperJobsDown(RecompContext ctx) {
        // Entry link value with the Thumb bit cleared. The popped return target is compared
        // against it at the end to decide whether a plain C# return is enough.
        uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 3, 3, 0, 1);
        // Event checks sit at entry and at each loop back edge, so pending events are serviced
        // during the loops and not only after them.
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
        uint entryStack = ctx.R13;
        // Pushes R4-R7 and R14 as five words below the caller's stack pointer, lowest register at
        // the lowest address. The pop sequence at the end reads them back from the same layout.
        uint pushAddress = (entryStack - 20);
        Memory.Write32((pushAddress + 0), ctx.R4);
        Memory.Write32((pushAddress + 4), ctx.R5);
        Memory.Write32((pushAddress + 8), ctx.R6);
        Memory.Write32((pushAddress + 12), ctx.R7);
        Memory.Write32((pushAddress + 16), ctx.R14);
        // Subtracting SequentialSaving after each multi-word transfer lowers the cycles charged
        // for those consecutive accesses.
        Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 5);
        ctx.R13 = (entryStack - 20);
        // R8 and R9 are copied into R7 and R6 because the push below stores only R6 and R7. After
        // that, R8 and R9 are free to serve as loop state.
        ctx.R7 = ctx.R9;
        ctx.R6 = ctx.R8;
        uint highStack = ctx.R13;
        uint highPushAddress = (highStack - 8);
        Memory.Write32((highPushAddress + 0), ctx.R6);
        Memory.Write32((highPushAddress + 4), ctx.R7);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushAddress, 2);
        ctx.R13 = (highStack - 8);
        // Loop state: R2 is the read index and R3 the write index, both starting at 0. R4 and R9
        // both hold read index*20, and R8 holds write index*20. R12 holds 0x203b490, the address
        // of the word that holds the table base.
        ctx.R2 = 0;
        ctx.R3 = 0;
        ctx.R0 = 0x203b490u;
        ctx.R12 = ctx.R0;
        ctx.R8 = ctx.R3;
        ctx.R4 = 0;
        ctx.R9 = ctx.R4;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // Each pass either finds the next flagged record at or after the read index, or runs the
        // read index to 8, which ends the loop.
        while (true) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint readIndex = ctx.R2;
            uint lastIndex = 7u;
            uint readDifference = readIndex - lastIndex;
            // N, Z and V are set as for a signed subtract, so Z or N!=V means readIndex <= 7. The
            // indices stay within 0..8, so V stays clear here.
            ctx.N = (int)(readDifference) < 0; ctx.Z = readDifference == 0; ctx.V = (int)((readIndex ^ lastIndex) & (readIndex ^ readDifference)) < 0;
            if ((ctx.Z == true) || (ctx.N != ctx.V)) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R1 = ctx.R12;
                // The base pointer is read again on each pass. Record k's flag byte is base + k*20
                // + 80, so k = 3 gives base + 140.
                ctx.R0 = (Loads.Word(ctx.R1, 0x30503050u));
                ctx.R0 = (ctx.R0 + ctx.R4);
                ctx.R0 = (ctx.R0 + 80u);
                ctx.R0 = Memory.Read8(ctx.R0, 0xd10ed10eu);
                uint activeFlag = ctx.R0;
                ctx.Z = (activeFlag == 0);
                // A zero flag means the slot at the read index is empty, so the inner scan
                // advances to the next flagged record. A nonzero flag skips the scan, and the
                // record at the read index is the one to keep.
                if (ctx.Z == true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R6 = 0x203b490u;
                    ctx.R1 = ctx.R9;
                    // Each scan step adds 20 to R1, R4 and R9 and adds 1 to R2. It stops at the
                    // first nonzero flag or when R2 passes 7. Example: starting at index 1 with
                    // flags 0 at 1 and 2 and 1 at 3, it stops with R2 = 3 and R4 = 60.
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
                        ctx.R1 = (ctx.R1 + 20u);
                        ctx.R4 = (ctx.R4 + 20u);
                        ctx.R5 = 20u;
                        ctx.R9 = (ctx.R9 + ctx.R5);
                        ctx.R2 = (ctx.R2 + 1u);
                        uint scanIndex = ctx.R2;
                        uint scanLimit = 7u;
                        uint scanDifference = scanIndex - scanLimit;
                        ctx.N = (int)(scanDifference) < 0; ctx.Z = scanDifference == 0; ctx.V = (int)((scanIndex ^ scanLimit) & (scanIndex ^ scanDifference)) < 0;
                        // Signed R2 > 7 means no flagged record remains. R2 is left at 8 for the
                        // end check.
                        if ((ctx.Z == false) && (ctx.N == ctx.V)) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        // The flag is read through R6, a second copy of the pointer address,
                        // because R1 now holds the scan offset instead of R12's value.
                        ctx.R0 = (Loads.Word(ctx.R6, 0x30503050u));
                        ctx.R0 = (ctx.R0 + ctx.R1);
                        ctx.R0 = (ctx.R0 + 80u);
                        ctx.R0 = Memory.Read8(ctx.R0, 0xd0f2d0f2u);
                        uint scanFlag = ctx.R0;
                        ctx.Z = (scanFlag == 0);
                        if (ctx.Z == false) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R2 reaches 8 only once the table is exhausted, so compaction is done. At that point
            // R3 equals the number of flagged records, since R3 rises only after a flagged record
            // is found.
            uint endCheck = ctx.R2 - 8u;
            ctx.Z = endCheck == 0;
            if (ctx.Z == true) {
                break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
            uint readPosition = ctx.R2;
            uint writePosition = ctx.R3;
            // Copies only when the read index is greater than the write index; when they are
            // equal, the record is already in its slot. Read never falls below write, because both
            // rise together and only the scan raises read alone.
            uint positionDifference = readPosition - writePosition;
            ctx.N = (int)(positionDifference) < 0; ctx.Z = positionDifference == 0; ctx.V = (int)((readPosition ^ writePosition) & (readPosition ^ positionDifference)) < 0;
            if ((ctx.Z == false) && (ctx.N == ctx.V)) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 1, 3, 2);
                ctx.R1 = ctx.R12;
                ctx.R0 = (Loads.Word(ctx.R1, 0x19411941u));
                ctx.R5 = ctx.R8;
                // R1 becomes the destination (base + write*20 + 80) and R0 the source (base +
                // read*20 + 80).
                ctx.R1 = (ctx.R0 + ctx.R5);
                ctx.R0 = (ctx.R0 + ctx.R4);
                ctx.R1 = (ctx.R1 + 80u);
                ctx.R0 = (ctx.R0 + 80u);
                uint sourceBase = ctx.R0;
                uint sourceAddress = sourceBase;
                // The 20-byte record moves as three words and then two words. R5-R7 can serve as
                // scratch here because the caller's values are already on the stack.
                ctx.R5 = Memory.Read32(sourceAddress, 0xc8c0c8c0u);
                ctx.R6 = Memory.Read32((sourceAddress + 4), 0xc8c0c8c0u);
                ctx.R7 = Memory.Read32((sourceAddress + 8), 0xc8c0c8c0u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sourceAddress, 3);
                ctx.R0 = (sourceBase + 12u);
                uint destBase = ctx.R1;
                uint destAddress = destBase;
                Memory.Write32(destAddress, ctx.R5);
                Memory.Write32((destAddress + 4), ctx.R6);
                Memory.Write32((destAddress + 8), ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(destAddress, 3);
                ctx.R1 = (destBase + 12u);
                uint sourceTail = ctx.R0;
                uint sourceTailAddress = sourceTail;
                ctx.R6 = Memory.Read32(sourceTailAddress, 0x34143414u);
                ctx.R7 = Memory.Read32((sourceTailAddress + 4), 0x34143414u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sourceTailAddress, 2);
                ctx.R0 = (sourceTail + 8u);
                uint destTail = ctx.R1;
                uint destTailAddress = destTail;
                Memory.Write32(destTailAddress, ctx.R6);
                Memory.Write32((destTailAddress + 4), ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(destTailAddress, 2);
                ctx.R1 = (destTail + 8u);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Both indices and both offsets advance together after a flagged record is kept, so
            // the next pass starts at the slot after it.
            ctx.R4 = (ctx.R4 + 20u);
            ctx.R0 = 20u;
            ctx.R9 = (ctx.R9 + ctx.R0);
            ctx.R2 = (ctx.R2 + 1u);
            ctx.R8 = (ctx.R8 + ctx.R0);
            ctx.R3 = (ctx.R3 + 1u);
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // R3 now counts the records moved to the front. If it is at most 7, every slot from R3
        // through 7 gets its flag byte zeroed; with all eight flagged, R3 is 8 and nothing is
        // cleared.
        uint clearStart = ctx.R3;
        uint clearLimit = 7u;
        uint clearStartDifference = clearStart - clearLimit;
        ctx.N = (int)(clearStartDifference) < 0; ctx.Z = clearStartDifference == 0; ctx.V = (int)((clearStart ^ clearLimit) & (clearStart ^ clearStartDifference)) < 0; ctx.C = clearStart >= clearLimit;
        if ((ctx.Z == true) || (ctx.N != ctx.V)) {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R4 = 0x203b490u;
            ctx.R2 = 0;
            // R1 = R3*20 is computed as (R3*4 + R3)*4. For R3 = 5 that gives 100, so the first
            // cleared byte is base + 180.
            ctx.R0 = ctx.R3 * 4u;
            ctx.R0 = (ctx.R0 + ctx.R3);
            ctx.R1 = ctx.R0 * 4u;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
                // The base word is reloaded each iteration. Only the flag byte is written (R2 is
                // 0), and the other 19 bytes of the slot are left as they were.
                ctx.R0 = (Loads.Word(ctx.R4, 0x30503050u));
                ctx.R0 = (ctx.R0 + ctx.R1);
                ctx.R0 = (ctx.R0 + 80u);
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R1 = (ctx.R1 + 20u);
                ctx.R3 = (ctx.R3 + 1u);
                uint clearIndex = ctx.R3;
                uint clearIndexLimit = 7u;
                uint clearDifference = clearIndex - clearIndexLimit;
                ctx.N = (int)(clearDifference) < 0; ctx.Z = clearDifference == 0; ctx.V = (int)((clearIndex ^ clearIndexLimit) & (clearIndex ^ clearDifference)) < 0; ctx.C = clearIndex >= clearIndexLimit;
                if ((ctx.Z == false) && (ctx.N == ctx.V)) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
        // The epilogue reverses the prologue. The two high words go back to R8 and R9 via R3 and
        // R4, then R4-R7 are popped, then the saved link value.
        uint highPopStack = ctx.R13;
        uint highPopAddress = highPopStack;
        ctx.R3 = (Memory.Read32(highPopAddress, 0x46a146a1u));
        ctx.R4 = (Memory.Read32((highPopAddress + 4), 0x46a146a1u));
        Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopAddress, 2);
        ctx.R13 = (highPopStack + 8);
        ctx.R8 = ctx.R3;
        ctx.R9 = ctx.R4;
        uint lowPopStack = ctx.R13;
        uint lowPopAddress = lowPopStack;
        ctx.R4 = (Memory.Read32(lowPopAddress, 0x47004700u));
        ctx.R5 = (Memory.Read32((lowPopAddress + 4), 0x47004700u));
        ctx.R6 = (Memory.Read32((lowPopAddress + 8), 0x47004700u));
        ctx.R7 = (Memory.Read32((lowPopAddress + 12), 0x47004700u));
        Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPopAddress, 4);
        ctx.R13 = (lowPopStack + 16);
        uint returnPopStack = ctx.R13;
        uint returnPopAddress = returnPopStack;
        // The saved R14 is popped into R0 and used as the jump target, so on return R0 holds that
        // link value.
        ctx.R0 = (Memory.Read32(returnPopAddress, 0xb490b490u));
        ctx.R13 = (returnPopStack + 4);
        uint jumpTarget = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
        // If the target matches the entry return address, the caller resumes through a plain C#
        // return. Otherwise, a target inside this function's own range (0x080965f6 up to 162 bytes
        // past it) throws JumpError; unsigned subtraction wraps lower targets to large values, so
        // only that range is caught. Any other target goes to Recomp.IndirectJump.
        if ((jumpTarget & 0xFFFFFFFEu) != returnAddress) {
            if ((jumpTarget & 0xFFFFFFFEu) - 0x080965f6u < 162) {
                throw Recomp.JumpError("ShiftPelipperJobsDown", 0x08096692u, jumpTarget);
            }
            Recomp.IndirectJump(ctx, jumpTarget);
        }
    }

    /// <summary>
    /// Exchange sort over the eight records: for each i from 0 to 6 and each j from i+1 to 7, 28
    /// comparisons in all. When record j's flag byte is nonzero and record i's key (byte 4, then
    /// byte 5, unsigned) is greater than record j's, the two records swap. Record i's own flag is
    /// not tested, and fully equal keys never swap.
    /// </summary>
    public static void SortPelipperJobs(RecompContext ctx) {
        uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
        uint entryStack = ctx.R13;
        uint pushAddress = (entryStack - 20);
        Memory.Write32((pushAddress + 0), ctx.R4);
        Memory.Write32((pushAddress + 4), ctx.R5);
        Memory.Write32((pushAddress + 8), ctx.R6);
        Memory.Write32((pushAddress + 12), ctx.R7);
        Memory.Write32((pushAddress + 16), ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 5);
        ctx.R13 = (entryStack - 20);
        // R8-R10 are copied into R5-R7 so the push can store them. They are then reused as the
        // pointer address, the i offset and the inner index j.
        ctx.R7 = ctx.R10;
        ctx.R6 = ctx.R9;
        ctx.R5 = ctx.R8;
        uint highStack = ctx.R13;
        uint highPushAddress = (highStack - 12);
        Memory.Write32((highPushAddress + 0), ctx.R5);
        Memory.Write32((highPushAddress + 4), ctx.R6);
        Memory.Write32((highPushAddress + 8), ctx.R7);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushAddress, 3);
        ctx.R13 = (highStack - 12);
        // Reserves a 20-byte buffer at the new stack pointer to hold record i during a swap. The
        // add of 20 in the epilogue releases it.
        ctx.R13 = (ctx.R13 - 20u);
        // R1 is the outer index i. Each pass sets R6 and R10 to j = i+1.
        ctx.R1 = 0;
        while (true) {
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
            ctx.R6 = (ctx.R1 + 1u);
            ctx.R10 = ctx.R6;
            uint nextIndex = ctx.R6;
            uint lastIndex = 7u;
            uint nextDifference = nextIndex - lastIndex;
            ctx.N = (int)(nextDifference) < 0; ctx.Z = nextDifference == 0; ctx.V = (int)((nextIndex ^ lastIndex) & (nextIndex ^ nextDifference)) < 0;
            // Signed j <= 7. Because i stops at 6, this holds on every pass that is reached.
            if ((ctx.Z == true) || (ctx.N != ctx.V)) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 1, 0, 1);
                ctx.R0 = 0x203b490u;
                ctx.R8 = ctx.R0;
                // R9 = i*20 and R4 = j*20, each computed as (n*4 + n)*4. For i = 2 and j = 3 these
                // are 40 and 60.
                ctx.R0 = ctx.R1 * 4u;
                ctx.R0 = (ctx.R0 + ctx.R1);
                ctx.R0 = ctx.R0 * 4u;
                ctx.R9 = ctx.R0;
                ctx.R0 = ctx.R6 * 4u;
                ctx.R0 = (ctx.R0 + ctx.R6);
                ctx.R4 = ctx.R0 * 4u;
                while (true) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); };
                    ctx.R2 = ctx.R8;
                    // The base is reloaded from [R8] on every inner step. R3 is base + j*20, and
                    // R5 is record j's data address at +80, whose first byte is tested as its
                    // flag.
                    ctx.R1 = (Loads.Word(ctx.R2, 0x1c1d1c1du));
                    ctx.R3 = (ctx.R1 + ctx.R4);
                    ctx.R5 = ctx.R3;
                    ctx.R5 = (ctx.R5 + 80u);
                    ctx.R0 = Memory.Read8(ctx.R5, 0xd029d029u);
                    uint otherActive = ctx.R0;
                    ctx.Z = (otherActive == 0);
                    if (ctx.Z == false) {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 1, 1, 1);
                        // R12 = base + i*20, so R12+84 and R12+85 are record i's bytes 4 and 5.
                        // R3+84 and R3+85 are the matching bytes of record j.
                        ctx.R1 = (ctx.R1 + ctx.R9);
                        ctx.R12 = ctx.R1;
                        ctx.R0 = ctx.R12;
                        ctx.R0 = (ctx.R0 + 84u);
                        ctx.R1 = ctx.R3;
                        ctx.R1 = (ctx.R1 + 84u);
                        ctx.R2 = Memory.Read8(ctx.R0, 0x42824282u);
                        ctx.R0 = Memory.Read8(ctx.R1, 0xd808d808u);
                        uint firstKey = ctx.R2;
                        uint secondKey = ctx.R0;
                        uint keyDifference = firstKey - secondKey;
                        // Unsigned compare of the byte 4 keys. C set and Z clear means record i's
                        // key is larger, so the records swap; a smaller key keeps the order, and
                        // equal keys fall through to the byte 5 tie-break. Example: 3 vs 1 swaps,
                        // 1 vs 3 does not.
                        ctx.Z = (keyDifference == 0); ctx.C = firstKey >= secondKey;
                        bool shouldSwap = true;
                        if ((ctx.C == true) && (ctx.Z == false)) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint keyCheck = ctx.R2 - ctx.R0;
                            ctx.Z = keyCheck == 0;
                            if (ctx.Z == false) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                shouldSwap = false;
                            } else {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                                ctx.R0 = ctx.R12;
                                ctx.R0 = (ctx.R0 + 85u);
                                // R1 still holds R3+84 from the primary compare, so adding 1 gives
                                // record j's byte 5.
                                ctx.R1 = (ctx.R1 + 1u);
                                ctx.R0 = Memory.Read8(ctx.R0, 0x42884288u);
                                ctx.R1 = Memory.Read8(ctx.R1, 0xd916d916u);
                                uint firstTieKey = ctx.R0;
                                uint secondTieKey = ctx.R1;
                                uint tieDifference = firstTieKey - secondTieKey;
                                ctx.Z = (tieDifference == 0); ctx.C = firstTieKey >= secondTieKey;
                                // The tie-break swaps only when record i's byte 5 is strictly
                                // greater. 5 vs 4 swaps; 4 vs 4 leaves both records in place.
                                if ((ctx.C == false) || (ctx.Z == true)) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    shouldSwap = false;
                                }
                            }
                        }
                        if (shouldSwap) {
                            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 0, 3, 9, 4);
                            // Three-step swap through the stack buffer: record i to the buffer,
                            // record j to record i, then the buffer to record j. Each step moves
                            // 20 bytes as a three-word transfer followed by a two-word transfer.
                            ctx.R1 = ctx.R13;
                            ctx.R0 = ctx.R12;
                            ctx.R0 = (ctx.R0 + 80u);
                            uint entrySource = ctx.R0;
                            uint entrySourceAddress = entrySource;
                            ctx.R2 = Memory.Read32(entrySourceAddress, 0xc888c888u);
                            ctx.R3 = Memory.Read32((entrySourceAddress + 4), 0xc888c888u);
                            ctx.R7 = Memory.Read32((entrySourceAddress + 8), 0xc888c888u);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(entrySourceAddress, 3);
                            ctx.R0 = (entrySource + 12u);
                            uint tempTarget = ctx.R1;
                            uint tempTargetAddress = tempTarget;
                            Memory.Write32(tempTargetAddress, ctx.R2);
                            Memory.Write32((tempTargetAddress + 4), ctx.R3);
                            Memory.Write32((tempTargetAddress + 8), ctx.R7);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(tempTargetAddress, 3);
                            ctx.R1 = (tempTarget + 12u);
                            uint entrySourceTail = ctx.R0;
                            uint entrySourceTailAddress = entrySourceTail;
                            ctx.R3 = Memory.Read32(entrySourceTailAddress, 0x46614661u);
                            ctx.R7 = Memory.Read32((entrySourceTailAddress + 4), 0x46614661u);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(entrySourceTailAddress, 2);
                            ctx.R0 = (entrySourceTail + 8u);
                            uint tempTargetTail = ctx.R1;
                            uint tempTargetTailAddress = tempTargetTail;
                            Memory.Write32(tempTargetTailAddress, ctx.R3);
                            Memory.Write32((tempTargetTailAddress + 4), ctx.R7);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(tempTargetTailAddress, 2);
                            ctx.R1 = (tempTargetTail + 8u);
                            ctx.R1 = ctx.R12;
                            ctx.R1 = (ctx.R1 + 80u);
                            // R5 still holds record j's data address from the flag test. It is
                            // captured in otherSource before the load below overwrites R5.
                            ctx.R0 = ctx.R5;
                            uint otherSource = ctx.R0;
                            uint otherSourceAddress = otherSource;
                            ctx.R2 = Memory.Read32(otherSourceAddress, 0xc884c884u);
                            ctx.R3 = Memory.Read32((otherSourceAddress + 4), 0xc884c884u);
                            ctx.R5 = Memory.Read32((otherSourceAddress + 8), 0xc884c884u);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(otherSourceAddress, 3);
                            ctx.R0 = (otherSource + 12u);
                            uint entryTarget = ctx.R1;
                            uint entryTargetAddress = entryTarget;
                            Memory.Write32(entryTargetAddress, ctx.R2);
                            Memory.Write32((entryTargetAddress + 4), ctx.R3);
                            Memory.Write32((entryTargetAddress + 8), ctx.R5);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(entryTargetAddress, 3);
                            ctx.R1 = (entryTarget + 12u);
                            uint otherSourceTail = ctx.R0;
                            uint otherSourceTailAddress = otherSourceTail;
                            ctx.R2 = Memory.Read32(otherSourceTailAddress, 0x46434643u);
                            ctx.R7 = Memory.Read32((otherSourceTailAddress + 4), 0x46434643u);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(otherSourceTailAddress, 2);
                            ctx.R0 = (otherSourceTail + 8u);
                            uint entryTargetTail = ctx.R1;
                            uint entryTargetTailAddress = entryTargetTail;
                            Memory.Write32(entryTargetTailAddress, ctx.R2);
                            Memory.Write32((entryTargetTailAddress + 4), ctx.R7);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(entryTargetTailAddress, 2);
                            ctx.R1 = (entryTargetTail + 8u);
                            ctx.R3 = ctx.R8;
                            // The base word is read again from [R8] to rebuild record j's address,
                            // because R3 and R5 served as scratch during the first two copies.
                            ctx.R1 = (Loads.Word(ctx.R3, 0x31503150u));
                            ctx.R1 = (ctx.R1 + ctx.R4);
                            ctx.R1 = (ctx.R1 + 80u);
                            ctx.R0 = ctx.R13;
                            uint tempSource = ctx.R0;
                            uint tempSourceAddress = tempSource;
                            ctx.R2 = Memory.Read32(tempSourceAddress, 0xc828c828u);
                            ctx.R5 = Memory.Read32((tempSourceAddress + 4), 0xc828c828u);
                            ctx.R7 = Memory.Read32((tempSourceAddress + 8), 0xc828c828u);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(tempSourceAddress, 3);
                            ctx.R0 = (tempSource + 12u);
                            uint otherTarget = ctx.R1;
                            uint otherTargetAddress = otherTarget;
                            Memory.Write32(otherTargetAddress, ctx.R2);
                            Memory.Write32((otherTargetAddress + 4), ctx.R5);
                            Memory.Write32((otherTargetAddress + 8), ctx.R7);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(otherTargetAddress, 3);
                            ctx.R1 = (otherTarget + 12u);
                            uint tempSourceTail = ctx.R0;
                            uint tempSourceTailAddress = tempSourceTail;
                            ctx.R3 = Memory.Read32(tempSourceTailAddress, 0x34143414u);
                            ctx.R5 = Memory.Read32((tempSourceTailAddress + 4), 0x34143414u);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(tempSourceTailAddress, 2);
                            ctx.R0 = (tempSourceTail + 8u);
                            uint otherTargetTail = ctx.R1;
                            uint otherTargetTailAddress = otherTargetTail;
                            Memory.Write32(otherTargetTailAddress, ctx.R3);
                            Memory.Write32((otherTargetTailAddress + 4), ctx.R5);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(otherTargetTailAddress, 2);
                            ctx.R1 = (otherTargetTail + 8u);
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Advances j: R4 by 20 and R10 by 1. The inner loop ends once j passes 7.
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R4 = (ctx.R4 + 20u);
                    ctx.R7 = 1;
                    ctx.R10 = (ctx.R10 + ctx.R7);
                    ctx.R0 = ctx.R10;
                    uint innerIndex = ctx.R0;
                    uint innerLimit = 7u;
                    uint innerDifference = innerIndex - innerLimit;
                    ctx.N = (int)(innerDifference) < 0; ctx.Z = innerDifference == 0; ctx.V = (int)((innerIndex ^ innerLimit) & (innerIndex ^ innerDifference)) < 0;
                    if ((ctx.Z == false) && (ctx.N == ctx.V)) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // i becomes the old i+1 held in R6. The outer loop ends once i passes 6, so the last
            // pass compares records 6 and 7.
            ctx.R1 = ctx.R6;
            uint outerIndex = ctx.R1;
            uint outerLimit = 6u;
            uint outerDifference = outerIndex - outerLimit;
            ctx.N = (int)(outerDifference) < 0; ctx.Z = outerDifference == 0; ctx.V = (int)((outerIndex ^ outerLimit) & (outerIndex ^ outerDifference)) < 0; ctx.C = outerIndex >= outerLimit;
            if ((ctx.Z == false) && (ctx.N == ctx.V)) {
                break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
        // Releases the 20-byte swap buffer before popping, so the pops find the saved registers at
        // the addresses the prologue used.
        ctx.R13 = (ctx.R13 + 20u);
        uint highPopStack = ctx.R13;
        uint highPopAddress = highPopStack;
        // R8-R10 are restored through R3-R5, then R4-R7 are popped, then the link value goes into
        // R0.
        ctx.R3 = (Memory.Read32(highPopAddress, 0x46a146a1u));
        ctx.R4 = (Memory.Read32((highPopAddress + 4), 0x46a146a1u));
        ctx.R5 = (Memory.Read32((highPopAddress + 8), 0x46a146a1u));
        Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopAddress, 3);
        ctx.R13 = (highPopStack + 12);
        ctx.R8 = ctx.R3;
        ctx.R9 = ctx.R4;
        ctx.R10 = ctx.R5;
        uint lowPopStack = ctx.R13;
        uint lowPopAddress = lowPopStack;
        ctx.R4 = (Memory.Read32(lowPopAddress, 0x47004700u));
        ctx.R5 = (Memory.Read32((lowPopAddress + 4), 0x47004700u));
        ctx.R6 = (Memory.Read32((lowPopAddress + 8), 0x47004700u));
        ctx.R7 = (Memory.Read32((lowPopAddress + 12), 0x47004700u));
        Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPopAddress, 4);
        ctx.R13 = (lowPopStack + 16);
        uint returnPopStack = ctx.R13;
        uint returnPopAddress = returnPopStack;
        ctx.R0 = (Memory.Read32(returnPopAddress, 0u));
        ctx.R13 = (returnPopStack + 4);
        uint jumpTarget = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
        // Same return rule as ShiftPelipperJobsDown, except this function's range starts at
        // 0x0809669a and spans 178 bytes.
        if ((jumpTarget & 0xFFFFFFFEu) != returnAddress) {
            if ((jumpTarget & 0xFFFFFFFEu) - 0x0809669au < 178) {
                throw Recomp.JumpError("SortPelipperJobs", 0x08096744u, jumpTarget);
            }
            Recomp.IndirectJump(ctx, jumpTarget);
        }
    }
        }
    }
}
