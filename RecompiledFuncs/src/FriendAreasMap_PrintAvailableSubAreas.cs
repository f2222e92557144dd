/*
 * Collects the entry ids that IsFriendAreaShownOnMap accepts and prints them as a menu, working on
 * emulated registers, stack and memory through a RecompContext. It saves R4–R7 with the link value
 * and then R8–R10, and reserves a 200-byte frame. It picks one 32-byte record from a table reached
 * through the base word at address 33796324 and scans that record's eight bytes at offsets 8–15.
 * Each accepted byte goes into an array at base+19948, and R9 holds the count. It then sets up a
 * menu block at base+19964 and a four-record block on the stack, shows the windows, and prints a
 * header plus one line per kept entry between the sub_80073B8 and sub_80073E0 calls. Cycle costs
 * go to Scheduler throughout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// All input and output goes through ctx. Pushed registers are restored before
            /// returning, and R0 holds the popped return word on exit. If any inner call reports
            /// unwinding that TryResumeAt cannot resume, the routine returns at once, and neither
            /// the frame nor the saved registers are restored.
            /// </summary>
            public static void FriendAreasMap_PrintAvailableSubAreas(RecompContext ctx) {
                // Keeps the entry link value with bit 0 cleared so the epilogue can compare it
                // with the popped return word. For example, 134288583 & 4294967294 gives
                // 134288582.
                uint returnAddress = ctx.R14 & 4294967294u;
                // Each straight-line block adds its cost to Scheduler.Cycles. When the total
                // reaches NextEvent, pending events run before the block continues.
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(14, 6, 6, 3, 4);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // First push, highest register stored last: R4 goes to sp-20 and R14 to sp-4. The
                // epilogue reads these five slots back in the same order.
                uint spBeforeLowPush = ctx.R13;
                uint lowPushBase = spBeforeLowPush - 20u;
                Memory.Write32(lowPushBase, ctx.R4);
                Memory.Write32(lowPushBase + 4u, ctx.R5);
                Memory.Write32(lowPushBase + 8u, ctx.R6);
                Memory.Write32(lowPushBase + 12u, ctx.R7);
                Memory.Write32(lowPushBase + 16u, ctx.R14);
                // Subtracts a saving for the five stores, counted as one sequential run from the
                // lowest address.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPushBase, 5);
                ctx.R13 = spBeforeLowPush - 20u;
                // R8–R10 cannot be stored directly, so they are copied into R5–R7 and pushed as a
                // second 12-byte group. The epilogue restores them through R3–R5 in the same way.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint spBeforeHighPush = ctx.R13;
                uint highPushBase = spBeforeHighPush - 12u;
                Memory.Write32(highPushBase, ctx.R5);
                Memory.Write32(highPushBase + 4u, ctx.R6);
                Memory.Write32(highPushBase + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushBase, 3);
                ctx.R13 = spBeforeHighPush - 12u;
                // Opens a 200-byte local frame. Together with the 32 bytes pushed, sp ends 232
                // bytes below its entry value. Stack offsets 4–99 and 100–195 hold two 96-byte
                // copies of the same block, and offsets 196–199 hold a 4-byte buffer.
                ctx.R13 = ctx.R13 - 200u;
                // R2 keeps the base word for the setup below. Later blocks read it again rather
                // than relying on R2 surviving the calls.
                ctx.R0 = 33796324u;
                ctx.R2 = Loads.Word(ctx.R0, 407902288u);
                ctx.R1 = 18968u;
                ctx.R0 = ctx.R2 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 416356561u);
                ctx.R3 = 16404u;
                ctx.R1 = ctx.R2 + ctx.R3;
                // The index read from base+18968 is shifted left by 5, i.e. scaled by 32. With
                // index 2, the record starts 64 bytes past the table pointer stored at base+16404.
                ctx.R0 = ctx.R0 << 5;
                ctx.R1 = Loads.Word(ctx.R1, 1183336072u);
                ctx.R1 = ctx.R1 + ctx.R0;
                // R8 keeps the chosen record's address for the scan loop, and R7 keeps base+19964
                // for every later menu access.
                ctx.R8 = ctx.R1;
                ctx.R0 = 19964u;
                ctx.R7 = ctx.R2 + ctx.R0;
                ctx.R4 = ctx.R13 + 100u;
                uint memsetDest = ctx.R4;
                uint memsetZero = 0u;
                // Moves through an add of zero so the flags match that instruction. A zero addend
                // makes C and V false, and the value itself is unchanged.
                uint memsetDestSum = memsetDest + memsetZero;
                ctx.C = memsetDestSum < memsetDest;
                ctx.V = (int)((memsetDest ^ memsetDestSum) & (memsetZero ^ memsetDestSum)) < 0;
                ctx.R0 = memsetDestSum;
                ctx.R1 = 0u;
                uint memsetSize = 96u;
                ctx.N = (int)memsetSize < 0;
                ctx.Z = memsetSize == 0u;
                ctx.R2 = memsetSize;
                // R14 gets the resume value plus one. After the call, TryResumeAt receives that
                // value minus one (134288583 becomes 134288582). The same pattern is used at every
                // call below.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134288583u;
                Funcs.memset(ctx);
                // R4 is expected to still hold sp+100 after memset, since the memcpy source below
                // reads it again.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134288582u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 10, 10, 0, 0);
                // Fills the first 24-byte record of the zeroed block at sp+100: a word of 6 at +4,
                // halfwords 7, 2, 21, 2, 2 at +8 to +16, and at +20 a pointer to the 4-byte buffer
                // at sp+196.
                ctx.R0 = 6u;
                Memory.Write32(ctx.R13 + 104u, ctx.R0);
                ctx.R1 = ctx.R13 + 108u;
                ctx.R0 = 7u;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R2 = 2u;
                Memory.Write16(ctx.R1 + 2u, (ushort)ctx.R2);
                ctx.R1 = ctx.R13 + 112u;
                ctx.R0 = 21u;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = ctx.R13;
                ctx.R0 = ctx.R0 + 114u;
                Memory.Write16(ctx.R0, (ushort)ctx.R2);
                ctx.R0 = ctx.R13 + 116u;
                Memory.Write16(ctx.R0, (ushort)ctx.R2);
                ctx.R5 = ctx.R13 + 196u;
                Memory.Write32(ctx.R13 + 120u, ctx.R5);
                // Sets the word at +4 of each of the other three 24-byte records (at sp+124,
                // sp+148, sp+172) to 3. Their remaining bytes stay zero from the memset.
                ctx.R1 = 3u;
                Memory.Write32(ctx.R13 + 128u, ctx.R1);
                ctx.R0 = ctx.R13 + 148u;
                Memory.Write32(ctx.R0 + 4u, ctx.R1);
                ctx.R0 = ctx.R13 + 172u;
                Memory.Write32(ctx.R0 + 4u, ctx.R1);
                // Copies the prepared 96 bytes from sp+100 to sp+4. ShowWindows later receives the
                // copy, so sp+100 can be reused as scratch in the print loop. The copied pointer
                // still refers to sp+196, so bytes written there after the copy are seen through
                // both blocks.
                ctx.R0 = ctx.R13 + 4u;
                uint memcpySource = ctx.R4;
                uint memcpyZero = 0u;
                uint memcpySourceSum = memcpySource + memcpyZero;
                ctx.C = memcpySourceSum < memcpySource;
                ctx.V = (int)((memcpySource ^ memcpySourceSum) & (memcpyZero ^ memcpySourceSum)) < 0;
                ctx.R1 = memcpySourceSum;
                uint memcpySize = 96u;
                ctx.N = (int)memcpySize < 0;
                ctx.Z = memcpySize == 0u;
                ctx.R2 = memcpySize;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134288639u;
                Funcs.memcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134288638u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R9 counts the kept entries, R6 is the scan index, and R10 keeps the sp+196
                // buffer address across the loop's calls.
                ctx.R1 = 0u;
                ctx.R9 = ctx.R1;
                ctx.R6 = 0u;
                ctx.R10 = ctx.R5;
                uint areaTableBase, areaIndexOffset, areaEntryAddress, shownResult, scanIndex, scanLimit, scanDiff;
                // Runs exactly eight times, for R6 = 0 to 7, reading bytes R8+8 to R8+15.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // The record address is rebuilt from R8 on every pass because the call below
                    // may change R0–R3. For example, R6 = 3 reads the byte at R8+11.
                    ctx.R0 = ctx.R8;
                    ctx.R0 = ctx.R0 + 8u;
                    areaTableBase = ctx.R0;
                    areaIndexOffset = ctx.R6;
                    areaEntryAddress = areaTableBase + areaIndexOffset;
                    ctx.N = (int)areaEntryAddress < 0;
                    ctx.Z = areaEntryAddress == 0u;
                    ctx.C = areaEntryAddress < areaTableBase;
                    ctx.V = (int)((areaTableBase ^ areaEntryAddress) & (areaIndexOffset ^ areaEntryAddress)) < 0;
                    ctx.R4 = areaEntryAddress;
                    ctx.R0 = Memory.Read8(ctx.R4, 4251712875u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134288659u;
                    Funcs.IsFriendAreaShownOnMap(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134288658u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The shift by 24 keeps only the low byte of the result, so any nonzero low
                    // byte counts as accepted.
                    ctx.R0 = ctx.R0 << 24;
                    shownResult = ctx.R0;
                    ctx.Z = shownResult == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 3, 2);
                        // Reads the base word again after the call and appends the scanned byte at
                        // base+19948+R9. With two entries already kept, the byte goes to
                        // base+19950 and R9 becomes 3.
                        ctx.R0 = 33796324u;
                        ctx.R0 = Loads.Word(ctx.R0, 411048064u);
                        ctx.R2 = 19948u;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R0 = ctx.R0 + ctx.R9;
                        // Reads the byte again from the record rather than keeping the value
                        // loaded before the call, which was passed in R0 and may have been
                        // changed.
                        ctx.R1 = Memory.Read8(ctx.R4, 587277057u);
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R3 = 1u;
                        ctx.R9 = ctx.R9 + ctx.R3;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R6 = ctx.R6 + 1u;
                    scanIndex = ctx.R6;
                    scanLimit = 7u;
                    scanDiff = scanIndex - scanLimit;
                    ctx.N = (int)scanDiff < 0;
                    ctx.Z = scanDiff == 0u;
                    ctx.V = (int)((scanIndex ^ scanLimit) & (scanIndex ^ scanDiff)) < 0;
                    // Leaves when R6 is greater than 7 as a signed value (Z clear and N equal to
                    // V). After the pass with R6 = 7, R6 becomes 8 and the loop ends.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 9, 8, 14, 1);
                // R5 keeps the base word address for the writes after ShowWindows. The count goes
                // to base+19960 as a word.
                ctx.R5 = 33796324u;
                ctx.R0 = Loads.Word(ctx.R5, 406853696u);
                ctx.R1 = 19960u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = ctx.R9;
                Memory.Write32(ctx.R0, ctx.R2);
                // R4 is zero from here to the end of the routine. It is the zero value for every
                // store below and stays unchanged across the calls.
                ctx.R4 = 0u;
                ctx.R0 = 1u;
                ctx.R3 = ctx.R10;
                // Fills the 4-byte buffer at sp+196 with 1, 0, 18, 0. Both stack blocks point to
                // this buffer at their +20 fields.
                Memory.Write8(ctx.R3, (byte)ctx.R0);
                ctx.R0 = ctx.R13 + 196u;
                Memory.Write8(ctx.R0 + 1u, (byte)ctx.R4);
                ctx.R1 = 18u;
                Memory.Write8(ctx.R0 + 2u, (byte)ctx.R1);
                Memory.Write8(ctx.R0 + 3u, (byte)ctx.R4);
                // Stores the count as halfwords at menu+26 and menu+28, clears the position
                // fields, and sets +6 to 16 and both +8 and +10 to 8. CalcEntriesTotalHeight reads
                // menu+28 back as its first argument.
                Memory.Write16(ctx.R7 + 24u, (ushort)ctx.R4);
                Memory.Write16(ctx.R7 + 26u, (ushort)ctx.R2);
                ctx.R0 = ctx.R9;
                Memory.Write16(ctx.R7 + 28u, (ushort)ctx.R0);
                Memory.Write16(ctx.R7 + 30u, (ushort)ctx.R4);
                Memory.Write16(ctx.R7 + 32u, (ushort)ctx.R4);
                Memory.Write16(ctx.R7 + 4u, (ushort)ctx.R4);
                ctx.R0 = 16u;
                Memory.Write16(ctx.R7 + 6u, (ushort)ctx.R0);
                Memory.Write32(ctx.R7, ctx.R4);
                Memory.Write16(ctx.R7 + 12u, (ushort)ctx.R4);
                Memory.Write16(ctx.R7 + 14u, (ushort)ctx.R4);
                Memory.Write16(ctx.R7 + 20u, (ushort)ctx.R4);
                Memory.Write16(ctx.R7 + 22u, (ushort)ctx.R4);
                ctx.R0 = 8u;
                Memory.Write16(ctx.R7 + 8u, (ushort)ctx.R0);
                Memory.Write16(ctx.R7 + 10u, (ushort)ctx.R0);
                ctx.R0 = ctx.R7;
                // The touch-input state sits at menu+40, so the reset receives that address rather
                // than the menu base.
                uint menuBase = ctx.R0;
                uint touchInputOffset = 40u;
                uint touchInputAddress = menuBase + touchInputOffset;
                ctx.N = (int)touchInputAddress < 0;
                ctx.Z = touchInputAddress == 0u;
                ctx.C = touchInputAddress < menuBase;
                ctx.V = (int)((menuBase ^ touchInputAddress) & (touchInputOffset ^ touchInputAddress)) < 0;
                ctx.R0 = touchInputAddress;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134288761u;
                Funcs.ResetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134288760u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = 28u;
                // Loads the count back as a signed halfword. A count above 32767 would read as
                // negative here.
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 4160288760u);
                uint heightArgument = 0u;
                ctx.N = (int)heightArgument < 0;
                ctx.Z = heightArgument == 0u;
                ctx.R1 = heightArgument;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134288771u;
                Funcs.CalcEntriesTotalHeight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134288770u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 1, 0);
                // Both size halfwords of the first copied record (sp+18 and sp+20) get the
                // returned height plus 2, replacing the template's 2s. R1 gets the height times 8.
                // For example, a returned 4 stores 6 twice and passes 32.
                ctx.R1 = ctx.R0;
                ctx.R3 = ctx.R13 + 4u;
                ctx.R2 = ctx.R3;
                ctx.R0 = ctx.R1 + 2u;
                Memory.Write16(ctx.R2 + 14u, (ushort)ctx.R0);
                Memory.Write16(ctx.R3 + 16u, (ushort)ctx.R0);
                ctx.R1 = ctx.R1 << 3;
                uint menuAddress = ctx.R7;
                uint menuZero = 0u;
                uint menuAddressSum = menuAddress + menuZero;
                ctx.N = (int)menuAddressSum < 0;
                ctx.Z = menuAddressSum == 0u;
                ctx.C = menuAddressSum < menuAddress;
                ctx.V = (int)((menuAddress ^ menuAddressSum) & (menuZero ^ menuAddressSum)) < 0;
                ctx.R0 = menuAddressSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134288791u;
                Funcs.sub_80137B0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134288790u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Passes the copied block at sp+4 with R1 = 1 and R2 = 1.
                ctx.R0 = ctx.R13 + 4u;
                ctx.R1 = 1u;
                uint showArgument = 1u;
                ctx.N = (int)showArgument < 0;
                ctx.Z = showArgument == 0u;
                ctx.R2 = showArgument;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134288801u;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134288800u)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 6, 5, 2, 1);
                // Clears four words at base+19932, +19936, +19940 and +19944 using the zero in R4.
                // The offsets 19940 and 19944 come from adding 8 to the first two.
                ctx.R1 = Loads.Word(ctx.R5, 411572360u);
                ctx.R2 = 19932u;
                ctx.R0 = ctx.R1 + ctx.R2;
                Memory.Write32(ctx.R0, ctx.R4);
                ctx.R3 = 19936u;
                ctx.R0 = ctx.R1 + ctx.R3;
                Memory.Write32(ctx.R0, ctx.R4);
                ctx.R2 = ctx.R2 + 8u;
                ctx.R0 = ctx.R1 + ctx.R2;
                Memory.Write32(ctx.R0, ctx.R4);
                ctx.R3 = ctx.R3 + 8u;
                uint stateBase = ctx.R1;
                uint stateOffset = ctx.R3;
                uint stateFieldAddress = stateBase + stateOffset;
                ctx.C = stateFieldAddress < stateBase;
                ctx.V = (int)((stateBase ^ stateFieldAddress) & (stateOffset ^ stateFieldAddress)) < 0;
                ctx.R1 = stateFieldAddress;
                Memory.Write32(ctx.R1, ctx.R4);
                // Called with R0 = 0. It opens the print section that sub_80073E0 closes after the
                // entry lines.
                uint openArgument = 0u;
                ctx.N = (int)openArgument < 0;
                ctx.Z = openArgument == 0u;
                ctx.R0 = openArgument;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134288833u;
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134288832u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                // The fifth argument goes in the word at sp. The header is printed with R0 = 16,
                // R1 = 0, R2 = the fixed address 135086340, R3 = 0 and stack argument 0.
                ctx.R2 = 135086340u;
                Memory.Write32(ctx.R13, ctx.R4);
                ctx.R0 = 16u;
                ctx.R1 = 0u;
                uint headerArgument = 0u;
                ctx.N = (int)headerArgument < 0;
                ctx.Z = headerArgument == 0u;
                ctx.R3 = headerArgument;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134288847u;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134288846u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Compares 0 with the count as signed values. When the count is 0, N equals V and
                // the whole print loop is skipped.
                ctx.R6 = 0u;
                uint firstIndex = ctx.R6;
                uint subAreaCount = ctx.R9;
                uint firstDiff = firstIndex - subAreaCount;
                ctx.N = (int)firstDiff < 0;
                ctx.C = firstIndex >= subAreaCount;
                ctx.V = (int)((firstIndex ^ subAreaCount) & (firstIndex ^ firstDiff)) < 0;
                uint entryIndex, entryZero, entryIndexSum, nameArea, nameZero, nameAreaSum, friendArea;
                uint noneY, noneZero, noneYSum, noneArgument;
                uint capacityArea, capacityZero, capacityAreaSum, countY, countZero, countYSum, countArgument;
                uint nextIndex, countLimit, nextDiff;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    // R8 now points to sp+100, whose template was already copied, so
                    // GetFriendAreaCapacity can write its output there. R10 keeps the fixed
                    // destination 33742384 for the two values read back.
                    ctx.R0 = ctx.R13 + 100u;
                    ctx.R8 = ctx.R0;
                    ctx.R1 = 33742384u;
                    ctx.R10 = ctx.R1;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // Gets the row's y coordinate from the menu and the row index. R4 keeps it
                        // for the print call after the name has been drawn.
                        ctx.R0 = ctx.R7;
                        entryIndex = ctx.R6;
                        entryZero = 0u;
                        entryIndexSum = entryIndex + entryZero;
                        ctx.N = (int)entryIndexSum < 0;
                        ctx.Z = entryIndexSum == 0u;
                        ctx.C = entryIndexSum < entryIndex;
                        ctx.V = (int)((entryIndex ^ entryIndexSum) & (entryZero ^ entryIndexSum)) < 0;
                        ctx.R1 = entryIndexSum;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134288869u;
                        Funcs.GetMenuEntryYCoord(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134288868u)) {
                            return;
                        }
                        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 3, 2, 3, 2);
                        ctx.R4 = ctx.R0;
                        ctx.R2 = 33796324u;
                        ctx.R0 = Loads.Word(ctx.R2, 415242432u);
                        ctx.R3 = 19948u;
                        ctx.R0 = ctx.R0 + ctx.R3;
                        ctx.R0 = ctx.R0 + ctx.R6;
                        // R5 is the id stored for this row during the scan, read from
                        // base+19948+R6. It must survive PrintFriendAreaNameInMap because the
                        // branch below tests it.
                        ctx.R5 = Memory.Read8(ctx.R0, 472456233u);
                        ctx.R0 = 33742424u;
                        nameArea = ctx.R5;
                        nameZero = 0u;
                        nameAreaSum = nameArea + nameZero;
                        ctx.N = (int)nameAreaSum < 0;
                        ctx.Z = nameAreaSum == 0u;
                        ctx.C = nameAreaSum < nameArea;
                        ctx.V = (int)((nameArea ^ nameAreaSum) & (nameZero ^ nameAreaSum)) < 0;
                        ctx.R1 = nameAreaSum;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134288891u;
                        Funcs.PrintFriendAreaNameInMap(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134288890u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // A zero id prints the line at 135086368 instead of a capacity line. A
                        // nonzero id first asks GetFriendAreaCapacity for values.
                        friendArea = ctx.R5;
                        ctx.Z = friendArea == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 2, 2, 2);
                            ctx.R1 = 33796324u;
                            // R2 gets the byte at base+18988, and R0 and R1 get the id and the
                            // sp+100 output area.
                            ctx.R0 = Loads.Word(ctx.R1, 411048064u);
                            ctx.R2 = 18988u;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R2 = Memory.Read8(ctx.R0, 1178682945u);
                            capacityArea = ctx.R5;
                            capacityZero = 0u;
                            capacityAreaSum = capacityArea + capacityZero;
                            ctx.N = (int)capacityAreaSum < 0;
                            ctx.Z = capacityAreaSum == 0u;
                            ctx.C = capacityAreaSum < capacityArea;
                            ctx.V = (int)((capacityArea ^ capacityAreaSum) & (capacityZero ^ capacityAreaSum)) < 0;
                            ctx.R0 = capacityAreaSum;
                            ctx.R1 = ctx.R8;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134288979u;
                            Funcs.GetFriendAreaCapacity(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134288978u)) {
                                return;
                            }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 5, 1, 3);
                            ctx.R3 = ctx.R8;
                            ctx.R1 = 2u;
                            // Reads the signed halfwords at sp+102 and sp+100 and stores them as
                            // 32-bit words at 33742384 and 33742388 for the format call to use.
                            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 1611685904u);
                            ctx.R2 = ctx.R10;
                            Memory.Write32(ctx.R2, ctx.R0);
                            ctx.R1 = 0u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 536879104u);
                            Memory.Write32(ctx.R2 + 4u, ctx.R0);
                            ctx.R0 = 0u;
                            // Clears the stack argument, then prints at x 12 and the saved y using
                            // the string at 135086372.
                            Memory.Write32(ctx.R13, ctx.R0);
                            ctx.R0 = 12u;
                            countY = ctx.R4;
                            countZero = 0u;
                            countYSum = countY + countZero;
                            ctx.C = countYSum < countY;
                            ctx.V = (int)((countY ^ countYSum) & (countZero ^ countYSum)) < 0;
                            ctx.R1 = countYSum;
                            ctx.R2 = 135086372u;
                            countArgument = 0u;
                            ctx.N = (int)countArgument < 0;
                            ctx.Z = countArgument == 0u;
                            ctx.R3 = countArgument;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134289011u;
                            Funcs.PrintFormattedStringOnWindow(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134289010u)) {
                                return;
                            }
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
                            // Stores the id, which is zero on this path, as the stack argument,
                            // and prints at x 12 and the saved y using the string at 135086368.
                            Memory.Write32(ctx.R13, ctx.R5);
                            ctx.R0 = 12u;
                            noneY = ctx.R4;
                            noneZero = 0u;
                            noneYSum = noneY + noneZero;
                            ctx.C = noneYSum < noneY;
                            ctx.V = (int)((noneY ^ noneYSum) & (noneZero ^ noneYSum)) < 0;
                            ctx.R1 = noneYSum;
                            ctx.R2 = 135086368u;
                            noneArgument = 0u;
                            ctx.N = (int)noneArgument < 0;
                            ctx.Z = noneArgument == 0u;
                            ctx.R3 = noneArgument;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134288909u;
                            Funcs.PrintFormattedStringOnWindow(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134288908u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Steps to the next row and stops once R6 is at or above the count as a
                        // signed value.
                        ctx.R6 = ctx.R6 + 1u;
                        nextIndex = ctx.R6;
                        countLimit = ctx.R9;
                        nextDiff = nextIndex - countLimit;
                        ctx.N = (int)nextDiff < 0;
                        ctx.C = nextIndex >= countLimit;
                        ctx.V = (int)((nextIndex ^ countLimit) & (nextIndex ^ nextDiff)) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Called with R0 = 0 after the header and every entry line have been printed.
                uint closeArgument = 0u;
                ctx.N = (int)closeArgument < 0;
                ctx.Z = closeArgument == 0u;
                ctx.R0 = closeArgument;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134289023u;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134289022u)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Drops the 200-byte frame so sp points back at the second pushed group.
                ctx.R13 = ctx.R13 + 200u;
                uint spBeforeHighPop = ctx.R13;
                uint highPopBase = spBeforeHighPop;
                // Pops the second group into R3–R5 and moves them to R8–R10, which restores those
                // registers to their entry values.
                ctx.R3 = Memory.Read32(highPopBase, 1184974497u);
                ctx.R4 = Memory.Read32(highPopBase + 4u, 1184974497u);
                ctx.R5 = Memory.Read32(highPopBase + 8u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 3);
                ctx.R13 = spBeforeHighPop + 12u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint spBeforeLowPop = ctx.R13;
                uint lowPopBase = spBeforeLowPop;
                // Restores R4–R7 from the first group's first four slots. The fifth slot, which
                // held the entry R14, is read next as the return word.
                ctx.R4 = Memory.Read32(lowPopBase, 1191200512u);
                ctx.R5 = Memory.Read32(lowPopBase + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(lowPopBase + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(lowPopBase + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPopBase, 4);
                ctx.R13 = spBeforeLowPop + 16u;
                uint spBeforeReturnPop = ctx.R13;
                uint returnPopBase = spBeforeReturnPop;
                // R0 receives the saved link value, so the caller does not get any value computed
                // in R0 earlier.
                ctx.R0 = Memory.Read32(returnPopBase, 0u);
                ctx.R13 = spBeforeReturnPop + 4u;
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                // A popped target equal to the entry link value simply returns. Any other target
                // is handed to IndirectJump, except one that lands in the 518-byte span starting
                // at 134288534, which contains every resume address used above. Such a target
                // raises JumpError instead.
                if ((jumpTarget & 4294967294u) != returnAddress) {
                    if ((jumpTarget & 4294967294u) - 134288534u < 518u) {
                        throw Recomp.JumpError("FriendAreasMap_PrintAvailableSubAreas", 134289036u, jumpTarget);
                    }
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }
    }
}
