using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original { 
            /// <summary>
            /// Builds the entry list and then checks the stored selection at offset 244. On exit
            /// R4-R7 are restored from the stack, so the results exist only in memory. R14 must
            /// hold the caller's return address on entry, because the final pop compares the popped
            /// target against it.
            /// </summary>
            public static void sub_8022D2C(LibRecomp.RecompContext ctx) {
                // This is the caller's return address with the Thumb bit cleared. In the epilogue,
                // a popped target equal to this value is treated as a plain return.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                // Charges the fixed cycles and the ROM fetch cost of the entry instructions. The
                // scheduler then runs any event that has fallen due before the body touches
                // memory.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 2, 2, 1, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }

                // push {r4-r7, lr}
                uint entrySp = ctx.R13;
                // Five words are pushed with the lowest register at the lowest address. R4 sits at
                // SP-20 and R14 at SP-4, and the epilogue reads them back in this same layout.
                uint frame = entrySp - 20u;
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4u, ctx.R5);
                AGBModern.Memory.Write32(frame + 8u, ctx.R6);
                AGBModern.Memory.Write32(frame + 12u, ctx.R7);
                AGBModern.Memory.Write32(frame + 16u, ctx.R14);
                // Takes back a timing credit for the five stores, treated as one sequential burst
                // starting at frame.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 5);
                // SP is lowered only after the stores. The pop later raises it by 20 and then by 4
                // more.
                ctx.R13 = frame;

                // R6 counts the list entries written so far. It is callee-saved, which is why the
                // prologue pushed it.
                ctx.R6 = 0u;
                // R4 holds the address of the word that points to the working structure. The code
                // reloads the pointer from that word at each use instead of keeping it in a
                // register across calls.
                ctx.R4 = 33796756u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4784201u);
                // 156 shifted left by one gives 312, the byte offset of the halfword flag array
                // that the later scans read in 2-byte steps.
                ctx.R1 = 156u;
                ctx.R1 = ctx.R1 << 1;
                uint fillBase = ctx.R0;
                uint fillOffset = ctx.R1;
                uint fillStart = fillBase + fillOffset;
                // C and V reproduce the flags of the 32-bit add. C is set when the sum wraps below
                // the base, and V is set when both inputs share a sign that the result lacks.
                ctx.C = fillStart < fillBase;
                ctx.V = (int)((fillBase ^ fillStart) & (fillOffset ^ fillStart)) < 0;
                ctx.R0 = fillStart;
                ctx.R1 = 0u;
                ctx.N = false;
                ctx.Z = false;
                // The arguments to MemoryFill16 are R0 = pointer + 312, R1 = 0 and R2 = 16.
                ctx.R2 = 16u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 receives the address that execution returns to after the call. That address
                // with its low bit cleared is what TryResumeAt is given below.
                ctx.R14 = 134360387u;
                Funcs.MemoryFill16(ctx);
                // If an unwind is in progress and cannot resume at this call's return point, the
                // method returns at once. It skips the epilogue, so R4-R7 and SP stay as the
                // callee left them.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134360386u)) {
                    return;
                }

                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Reloads the structure pointer. The word at offset 72 chooses between two ways of
                // building the first list entries.
                ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 671098880u);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 72u, 3491418138u);
                ctx.Z = ctx.R0 == 0u;
                // When offset 72 is zero, the byte at offset 82 is passed to GetItemCategory. A
                // category of 5 adds one extra entry before the common ones.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                    ctx.R0 = ctx.R2;
                    uint categoryBase = ctx.R0;
                    // Forms the address of the byte at offset 82. The N, Z, C and V updates mirror
                    // the flags of the Thumb add that produces it.
                    uint categoryAddress = categoryBase + 82u;
                    ctx.N = (int)categoryAddress < 0;
                    ctx.Z = categoryAddress == 0u;
                    ctx.C = categoryAddress < categoryBase;
                    ctx.V = (int)((categoryBase ^ categoryAddress) & (82u ^ categoryAddress)) < 0;
                    ctx.R0 = categoryAddress;
                    // Only one byte is loaded into R0, and that byte is the argument
                    // GetItemCategory receives.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 4280549155u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134360459u;
                    Funcs.GetItemCategory(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134360458u)) {
                        return;
                    }

                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Shifting left and then right by 24 keeps only the low 8 bits, so a result
                    // such as 0x105 compares as 5.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    ctx.Z = ctx.R0 == 5u;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // For category 5, writes 135121144 as the first word and 6 as the second
                        // word of entry 0, at offsets 248 and 252, and sets the count R6 to 1.
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 2, 3, 1, 2);
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 855126776u);
                        ctx.R2 = ctx.R1;
                        ctx.R2 = ctx.R2 + 248u;
                        ctx.R0 = 135121144u;
                        AGBModern.Memory.Write32(ctx.R2, ctx.R0);
                        ctx.R1 = ctx.R1 + 252u;
                        ctx.R0 = 6u;
                        AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                        ctx.R6 = 1u;
                    }

                    // Appends an entry at index R6. With R6 = 1 it goes to offsets 256 and 260,
                    // and with R6 = 0 to offsets 248 and 252. Its first word is loaded from
                    // 135088448 and its second word is 4.
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(6, 2, 3, 2, 2);
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 470817808u);
                    // Entries are 8 bytes long, so R6 << 3 is the byte offset of entry R6 in both
                    // columns.
                    ctx.R3 = ctx.R6 << 3;
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 248u;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R1 = 135088448u;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 855388924u);
                    AGBModern.Memory.Write32(ctx.R0, ctx.R1);
                    ctx.R2 = ctx.R2 + 252u;
                    ctx.R2 = ctx.R2 + ctx.R3;
                    ctx.R0 = 4u;
                    AGBModern.Memory.Write32(ctx.R2, ctx.R0);
                    // After this increment the count is 1 or 2, depending on the category check.
                    ctx.R6 = ctx.R6 + 1u;
                } else {
                    // When offset 72 is nonzero, entry 0 gets 135121136 and second word 5, and the
                    // byte at offset 82 is then passed to IsGummiItem.
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 2, 4, 1, 2);
                    ctx.R1 = ctx.R2;
                    ctx.R1 = ctx.R1 + 248u;
                    ctx.R0 = 135121136u;
                    AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                    // R1 + 4 is offset 252, the second word of entry 0.
                    ctx.R1 = ctx.R1 + 4u;
                    ctx.R0 = 5u;
                    AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                    ctx.R0 = ctx.R2;
                    uint itemBase = ctx.R0;
                    uint itemAddress = itemBase + 82u;
                    ctx.N = (int)itemAddress < 0;
                    ctx.Z = itemAddress == 0u;
                    ctx.C = itemAddress < itemBase;
                    ctx.V = (int)((itemBase ^ itemAddress) & (82u ^ itemAddress)) < 0;
                    ctx.R0 = itemAddress;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 4244765953u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134360419u;
                    Funcs.IsGummiItem(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134360418u)) {
                        return;
                    }

                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the IsGummiItem result matters. Shifting left by 24
                    // leaves zero exactly when that byte is zero.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;
                    // A nonzero result writes nothing. A zero result sets flag halfword 0 at
                    // offset 312 to 1, and both later scans then skip entry 0.
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 5374034u);
                        ctx.R2 = 156u;
                        ctx.R2 = ctx.R2 << 1;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R1 = 1u;
                        AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // In this branch the count becomes 1 whatever IsGummiItem returned.
                    ctx.R6 = 1u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // This is the common tail of the list. Entry R6 gets its first word from 135088496
                // and second word 7, and the count is incremented. One more entry with words 0 and
                // 1 is written after it but not counted. For example, with R6 = 1 on arrival,
                // entry 1 becomes (loaded value, 7), R6 becomes 2, and entry 2 becomes (0, 1).
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(16, 5, 5, 3, 2);
                ctx.R4 = 33796756u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 15794417u);
                // R12 keeps the structure pointer for the scan below, because R4 is reused there
                // for the address of offset 244.
                ctx.R12 = ctx.R0;
                ctx.R1 = ctx.R6 << 3;
                ctx.R2 = ctx.R12;
                ctx.R2 = ctx.R2 + 248u;
                ctx.R3 = ctx.R2 + ctx.R1;
                ctx.R0 = 135088496u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1180911203u);
                AGBModern.Memory.Write32(ctx.R3, ctx.R0);
                // From here R3 addresses the second-word column at offset 252. The scan starts
                // from this R3, so it compares second words, not first words.
                ctx.R3 = ctx.R12;
                ctx.R3 = ctx.R3 + 252u;
                ctx.R1 = ctx.R3 + ctx.R1;
                ctx.R0 = 7u;
                AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                ctx.R6 = ctx.R6 + 1u;
                ctx.R1 = ctx.R6 << 3;
                ctx.R2 = ctx.R2 + ctx.R1;
                ctx.R0 = 0u;
                AGBModern.Memory.Write32(ctx.R2, ctx.R0);
                ctx.R1 = ctx.R3 + ctx.R1;
                ctx.R0 = 1u;
                AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                // R5 is the scan index. R7 keeps the address held in R4 so that the fallback path
                // can reload the structure pointer after R4 is overwritten.
                ctx.R5 = 0u;
                ctx.R7 = ctx.R4;

                // Signed compare of index against count: N equal to V means R5 >= R6 and the scan
                // is skipped. Here R6 is 2 or 3, so with R5 = 0 the scan runs.
                uint startIndex = ctx.R5;
                uint entryCount = ctx.R6;
                uint startDiff = startIndex - entryCount;
                ctx.N = (int)startDiff < 0;
                ctx.V = (int)((startIndex ^ entryCount) & (startIndex ^ startDiff)) < 0;
                // Set only when an entry with a zero flag has a second word equal to the word at
                // offset 244. If it stays false, the code below picks a new value for offset 244.
                bool selectionMatched = false;
                if (ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // R4 points at offset 244, the stored value, and R2 at flag halfword 0 at
                    // offset 312. Each pass moves R2 by 2 and R3 by 8, so both stay on the same
                    // index.
                    ctx.R4 = ctx.R12;
                    ctx.R4 = ctx.R4 + 244u;
                    ctx.R2 = 156u;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R2 = ctx.R2 + ctx.R12;
                    while (true) {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // Events are serviced once per pass, as at entry, so the scheduler still
                        // runs during the scan.
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        // A nonzero flag skips the comparison for this entry.
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2, 3506688259u);
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            // Compares the entry's second word with the word at offset 244, which
                            // is reread on every pass. Only Z decides the branch; the other flags
                            // mirror the Thumb compare.
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R3, 1115767425u);
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 3492925489u);
                            uint entryValue = ctx.R1;
                            uint selectedValue = ctx.R0;
                            uint valueDiff = entryValue - selectedValue;
                            ctx.N = (int)valueDiff < 0;
                            ctx.Z = valueDiff == 0u;
                            ctx.C = entryValue >= selectedValue;
                            ctx.V = (int)((entryValue ^ selectedValue) & (entryValue ^ valueDiff)) < 0;
                            // A match ends the scan and leaves the stored value as it is.
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                selectionMatched = true;
                                break;
                            }
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R3 = ctx.R3 + 8u;
                        // The loop exits on the same signed R5 >= R6 test, so the uncounted final
                        // entry at index R6 is never examined.
                        ctx.R5 = ctx.R5 + 1u;
                        uint scanIndex = ctx.R5;
                        uint scanCount = ctx.R6;
                        uint scanDiff = scanIndex - scanCount;
                        ctx.N = (int)scanDiff < 0;
                        ctx.V = (int)((scanIndex ^ scanCount) & (scanIndex ^ scanDiff)) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                // No unflagged entry matched. The word at offset 244 is replaced by the second
                // word of the first entry whose flag is zero, searching again from index 0.
                if (!selectionMatched) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = 0u;
                    uint firstIndex = ctx.R5;
                    uint firstCount = ctx.R6;
                    uint firstDiff = firstIndex - firstCount;
                    ctx.N = (int)firstDiff < 0;
                    ctx.Z = firstDiff == 0u;
                    ctx.C = firstIndex >= firstCount;
                    ctx.V = (int)((firstIndex ^ firstCount) & (firstIndex ^ firstDiff)) < 0;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        // R7 still holds the address saved before the scan, so this reloads the
                        // structure pointer.
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R7, 5374034u);
                        ctx.R2 = 156u;
                        ctx.R2 = ctx.R2 << 1;
                        ctx.R0 = ctx.R1 + ctx.R2;
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0, 3507409166u);
                        ctx.Z = ctx.R0 == 0u;
                        // If flag 0 is nonzero, indices from 1 upward are searched for a zero
                        // flag. If flag 0 is zero, the else branch takes entry 0 directly.
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            bool freeEntryFound = false;
                            while (true) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                                    LibRecomp.Recomp.HandleEvents(ctx);
                                }
                                // The index is incremented before the bounds test, so index 0 is
                                // not checked again. Reaching R6 ends the search with nothing
                                // found and leaves offset 244 unchanged.
                                ctx.R5 = ctx.R5 + 1u;
                                uint nextIndex = ctx.R5;
                                uint nextCount = ctx.R6;
                                uint nextDiff = nextIndex - nextCount;
                                ctx.N = (int)nextDiff < 0;
                                ctx.Z = nextDiff == 0u;
                                ctx.C = nextIndex >= nextCount;
                                ctx.V = (int)((nextIndex ^ nextCount) & (nextIndex ^ nextDiff)) < 0;
                                if (ctx.N == ctx.V) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                                // The pointer is reloaded on each pass. Flag halfword R5 is at
                                // pointer + 312 + 2*R5, so index 2 reads offset 316.
                                ctx.R3 = LibRecomp.Loads.Word(ctx.R7, 580657820u);
                                ctx.R0 = ctx.R5 << 1;
                                ctx.R2 = 156u;
                                ctx.R2 = ctx.R2 << 1;
                                ctx.R1 = ctx.R3 + ctx.R2;
                                ctx.R1 = ctx.R1 + ctx.R0;
                                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1, 3522417139u);
                                ctx.Z = ctx.R0 == 0u;
                                if (ctx.Z) {
                                    freeEntryFound = true;
                                    break;
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            // Copies the second word of entry R5, at offset 252 + 8*R5, into
                            // offset 244. For example, R5 = 1 reads offset 260.
                            if (freeEntryFound) {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 1, 1);
                                ctx.R2 = ctx.R3;
                                ctx.R2 = ctx.R2 + 244u;
                                ctx.R1 = ctx.R5 << 3;
                                ctx.R0 = ctx.R3;
                                ctx.R0 = ctx.R0 + 252u;
                                uint valueBase = ctx.R0;
                                uint valueOffset = ctx.R1;
                                uint valueAddress = valueBase + valueOffset;
                                ctx.N = (int)valueAddress < 0;
                                ctx.Z = valueAddress == 0u;
                                ctx.C = valueAddress < valueBase;
                                ctx.V = (int)((valueBase ^ valueAddress) & (valueOffset ^ valueAddress)) < 0;
                                ctx.R0 = valueAddress;
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3169893616u);
                                AGBModern.Memory.Write32(ctx.R2, ctx.R0);
                            }
                        } else {
                            // Flag 0 is zero, so offset 244 receives the second word of entry 0 at
                            // offset 252.
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = ctx.R0 + 244u;
                            uint firstBase = ctx.R1;
                            uint firstValueAddress = firstBase + 252u;
                            ctx.N = (int)firstValueAddress < 0;
                            ctx.Z = firstValueAddress == 0u;
                            ctx.C = firstValueAddress < firstBase;
                            ctx.V = (int)((firstBase ^ firstValueAddress) & (252u ^ firstValueAddress)) < 0;
                            ctx.R1 = firstValueAddress;
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 3759988764u);
                            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }

                // pop {r4-r7}, pop {r0}, bx r0
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Restores R4-R7 from the four words the prologue stored, undoing the body's
                // register changes. The timing credit mirrors the one taken on entry.
                uint restoreSp = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(restoreSp, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(restoreSp + 4u, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(restoreSp + 8u, 1191200512u);
                ctx.R7 = AGBModern.Memory.Read32(restoreSp + 12u, 1191200512u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(restoreSp, 4);
                ctx.R13 = restoreSp + 16u;
                uint returnSp = ctx.R13;
                // The fifth pushed word, the saved R14, is popped into R0 as the branch target.
                // This overwrites whatever the body left in R0.
                ctx.R0 = AGBModern.Memory.Read32(returnSp, 0u);
                ctx.R13 = returnSp + 4u;
                uint target = ctx.R0;
                // Bit 0 of the target gives JumpCycles the instruction state used for the branch
                // timing.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A target equal to the entry return address is an ordinary return, and the method
                // simply ends.
                if ((target & 0xFFFFFFFEu) != returnAddress) {
                    // Unsigned subtraction turns this into a single test for 134360366 <= address
                    // < 134360694. That range holds this routine's own return points, such as
                    // 134360386, and a jump into it throws JumpError instead of being dispatched.
                    if ((target & 0xFFFFFFFEu) - 134360366u < 328u) {
                        throw LibRecomp.Recomp.JumpError("sub_8022D2C", 134360692u, target);
                    }
                    // Any other target is handed to IndirectJump with the current context.
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Acts on the value that sub_801A6E8 returns for argument 1. For 3 and 4 it fetches a
            /// further result, records that result and a table word derived from it, and calls
            /// sub_8022924. For 2 it calls sub_8022924 with 22. Any other value returns without
            /// further calls.
            /// </summary>
            public static void sub_8022E78(LibRecomp.RecompContext ctx) {
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }

                // push {lr}
                uint entrySp = ctx.R13;
                // Only R14 is pushed, so the frame is 4 bytes and the epilogue pops a single word.
                AGBModern.Memory.Write32(entrySp - 4u, ctx.R14);
                ctx.R13 = entrySp - 4u;

                // N and Z are cleared as the flag effect of moving the constant 1 into R0, the
                // argument for sub_801A6E8.
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134360705u;
                Funcs.sub_801A6E8(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134360704u)) {
                    return;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint choice = ctx.R0;
                // Compares the result with 3, setting the flags as a Thumb CMP would. Z selects
                // this first branch.
                uint choiceDiff = choice - 3u;
                ctx.N = (int)choiceDiff < 0;
                ctx.Z = choiceDiff == 0u;
                ctx.C = choice >= 3u;
                ctx.V = (int)((choice ^ 3u) & (choice ^ choiceDiff)) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134360729u;
                    // R0 still holds 3 when sub_801A8AC is called, because nothing changes it
                    // after the compare.
                    Funcs.sub_801A8AC(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134360728u)) {
                        return;
                    }

                    // Stores the sub_801A8AC result at offset 76 of the structure pointed to by
                    // the word at 33796756. The result is then used as a word index into the table
                    // whose address is stored at 33797216. For example, a result of 6 reads the
                    // word at table + 24, and that word goes to offset 80.
                    AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 5, 2);
                    ctx.R1 = 33796756u;
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R1, 1225148678u);
                    AGBModern.Memory.Write32(ctx.R2 + 76u, ctx.R0);
                    ctx.R1 = 33797216u;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 403249161u);
                    ctx.R0 = ctx.R0 << 2;
                    uint listBase = ctx.R1;
                    uint listOffset = ctx.R0;
                    uint listAddress = listBase + listOffset;
                    ctx.C = listAddress < listBase;
                    ctx.V = (int)((listBase ^ listAddress) & (listOffset ^ listAddress)) < 0;
                    ctx.R1 = listAddress;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 537010178u);
                    AGBModern.Memory.Write32(ctx.R2 + 80u, ctx.R0);
                    ctx.N = false;
                    ctx.Z = false;
                    // Calls sub_8022924 with argument 2 after both stores.
                    ctx.R0 = 2u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134360753u;
                    Funcs.sub_8022924(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134360752u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint upperChoice = ctx.R0;
                    ctx.Z = upperChoice == 3u;
                    ctx.C = upperChoice >= 3u;
                    // C set with Z clear is the unsigned "higher than 3" condition. Results of 4
                    // and above come here, and results 0 to 2 go to the else branch.
                    if (ctx.C && !ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint fourChoice = ctx.R0;
                        uint fourDiff = fourChoice - 4u;
                        ctx.N = (int)fourDiff < 0;
                        ctx.Z = fourDiff == 0u;
                        ctx.C = fourChoice >= 4u;
                        ctx.V = (int)((fourChoice ^ 4u) & (fourChoice ^ fourDiff)) < 0;
                        // Only 4 does work here; 5 and above reach the return without any call.
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134360769u;
                            // Does the same store and lookup as for result 3, with R0 = 4 as the
                            // argument. It is followed by sub_8099690 with R0 = 0 and then
                            // sub_8022924 with 4.
                            Funcs.sub_801A8AC(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134360768u)) {
                                return;
                            }

                            AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 5, 2);
                            ctx.R1 = 33796756u;
                            ctx.R2 = LibRecomp.Loads.Word(ctx.R1, 1225214215u);
                            AGBModern.Memory.Write32(ctx.R2 + 76u, ctx.R0);
                            ctx.R1 = 33797216u;
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 403249161u);
                            ctx.R0 = ctx.R0 << 2;
                            uint itemsBase = ctx.R1;
                            uint itemsOffset = ctx.R0;
                            uint itemsAddress = itemsBase + itemsOffset;
                            ctx.C = itemsAddress < itemsBase;
                            ctx.V = (int)((itemsBase ^ itemsAddress) & (itemsOffset ^ itemsAddress)) < 0;
                            ctx.R1 = itemsAddress;
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 536879104u);
                            AGBModern.Memory.Write32(ctx.R2 + 80u, ctx.R0);
                            ctx.N = false;
                            // Z is set because moving 0 into R0 produces a zero result.
                            ctx.Z = true;
                            ctx.R0 = 0u;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134360793u;
                            Funcs.sub_8099690(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134360792u)) {
                                return;
                            }

                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.N = false;
                            ctx.Z = false;
                            ctx.R0 = 4u;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134360799u;
                            Funcs.sub_8022924(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134360798u)) {
                                return;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint twoChoice = ctx.R0;
                        uint twoDiff = twoChoice - 2u;
                        ctx.N = (int)twoDiff < 0;
                        ctx.Z = twoDiff == 0u;
                        ctx.C = twoChoice >= 2u;
                        ctx.V = (int)((twoChoice ^ 2u) & (twoChoice ^ twoDiff)) < 0;
                        // Among results below 3, only 2 does anything: sub_8022924 receives 22.
                        // Results 0 and 1 return straight away.
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.N = false;
                            ctx.Z = false;
                            ctx.R0 = 22u;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134360815u;
                            Funcs.sub_8022924(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134360814u)) {
                                return;
                            }
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }

                // pop {r0}, bx r0
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Pops the saved R14 into R0 and branches to it. As in sub_8022D2C, a target
                // matching the entry return address simply returns.
                uint returnSp = ctx.R13;
                ctx.R0 = AGBModern.Memory.Read32(returnSp, 0u);
                ctx.R13 = returnSp + 4u;
                uint target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & 0xFFFFFFFEu) != returnAddress) {
                    // Targets from 134360698 up to, but not including, 134360818 lie inside this
                    // routine and raise JumpError. All other targets go to IndirectJump.
                    if ((target & 0xFFFFFFFEu) - 134360698u < 120u) {
                        throw LibRecomp.Recomp.JumpError("sub_8022E78", 134360816u, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }

        }
    }
}
