/*
 * Sets up and draws a menu for the value passed in R0. It returns 1 in R0 once the menu is drawn,
 * or 0 when HasNoPKMNNews reports a nonzero low byte. The code works on a shared buffer whose
 * pointer is kept at the fixed address 33796812. If that pointer is null, it allocates 212 bytes
 * and stores the result there, so later calls and sub_802B720 reuse the same buffer. The buffer
 * records the R0 argument at offset 108 and a slot pointer at offset 112. The code then fills
 * window data, shows windows, builds a menu at offset 56 and redraws it.
 */
using AGBModern;
using LibRecomp;

using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Arguments arrive in three registers. R0 is stored at buffer offset 108 and passed as the
        /// menu's last argument. R1 is an address whose word goes into the selected slot when R1 is
        /// nonzero. R2 is kept in R8 and passed to sub_8012D08 and CreateMenuOnWindow. R4–R8 are
        /// restored from the stack before returning.
        /// </summary>
        public static void sub_802B640(RecompContext ctx) {
            // Bit 0 is cleared so the exit can compare the popped return target against the
            // caller's link value whatever its low bit is.
            uint returnAddress = ctx.R14 & ~1u;
            // Pending scheduler events run here only once the cycle count has reached NextEvent.
            // Later steps in this method add cycles without checking again.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 as a 20-byte frame below the old stack pointer, with the lowest
            // register at the lowest address. The exit pops them with the same layout.
            uint oldSP = ctx.R13;
            uint frame = oldSP - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = oldSP - 20u;
            // The caller's R8 is pushed through R7 as a further 4-byte slot, so the frame is now
            // 24 bytes. The exit pops this slot first and puts it back into R8.
            ctx.R7 = ctx.R8;
            uint stackTop = ctx.R13;
            Memory.Write32(stackTop - 4u, ctx.R7);
            ctx.R13 = stackTop - 4u;
            // R6 keeps the first argument, R4 the second and R8 the third. The code reads these
            // registers again after the calls below, which overwrite R0–R2.
            ctx.R6 = ctx.R0;
            uint sourceArg = ctx.R1;
            uint noOffset = 0u;
            uint movedArg = sourceArg + noOffset;
            ctx.N = (int)movedArg < 0;
            ctx.Z = movedArg == 0u;
            ctx.C = movedArg < sourceArg;
            ctx.V = (int)((sourceArg ^ movedArg) & (noOffset ^ movedArg)) < 0;
            ctx.R4 = movedArg;
            ctx.R8 = ctx.R2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value has bit 0 set, and the resume address given to TryResumeAt is the
            // same value with bit 0 cleared; every call below follows this pairing. If the callee
            // is unwinding and resuming fails, the method returns at once without restoring
            // registers or the stack.
            ctx.R14 = 134395473u;
            Funcs.HasNoPKMNNews(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395472u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result. Any nonzero low byte
            // takes the else branch and leaves through L0 with R0 = 0. A result of 0x100 becomes 0
            // and continues setting up the menu.
            ctx.R0 = ctx.R0 << 24;
            uint newsFlag = ctx.R0;
            uint newsZero = 0u;
            uint newsDiff = newsFlag - newsZero;
            ctx.Z = newsDiff == 0u;
            ctx.C = newsFlag >= newsZero;
            ctx.V = (int)((newsFlag ^ newsZero) & (newsFlag ^ newsDiff)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint failResult = 0u;
                ctx.N = (int)failResult < 0;
                ctx.Z = failResult == 0u;
                ctx.R0 = failResult;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            // R5 holds the fixed address of the buffer pointer for the rest of the method. Each
            // later Word(ctx.R5, …) reloads the pointer from memory rather than keeping it in a
            // register across calls.
            ctx.R5 = 33796812u;
            ctx.R0 = Word(ctx.R5, 3506753796u);
            uint existingBuffer = ctx.R0;
            uint nullPointer = 0u;
            uint bufferDiff = existingBuffer - nullPointer;
            ctx.Z = bufferDiff == 0u;
            ctx.C = existingBuffer >= nullPointer;
            ctx.V = (int)((existingBuffer ^ nullPointer) & (existingBuffer ^ bufferDiff)) < 0;
            // A nonzero pointer means the buffer already exists and is reused unchanged. Only a
            // null pointer leads to MemoryAlloc.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // MemoryAlloc is called with 212 in R0 and 8 in R1. The pointer it returns in R0
                // is stored at the fixed address in R5.
                ctx.R0 = 212u;
                uint allocTag = 8u;
                ctx.N = (int)allocTag < 0;
                ctx.Z = allocTag == 0u;
                ctx.R1 = allocTag;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134395499u;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395498u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write32(ctx.R5, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            // Stores the first argument at offset 108, then computes the slot pointer buffer +
            // 24*R6 + 116 with shifts and adds. For R6 = 2: 2<<1 = 4, +2 = 6, <<3 = 48, +116 =
            // 164, so offset 112 holds buffer+164.
            ctx.R0 = Word(ctx.R5, 7405681u);
            Memory.Write32(ctx.R0 + 108u, ctx.R6);
            ctx.R1 = ctx.R6 << 1;
            ctx.R1 = ctx.R1 + ctx.R6;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + 116u;
            ctx.R1 = ctx.R0 + ctx.R1;
            Memory.Write32(ctx.R0 + 112u, ctx.R1);
            // RestoreSavedWindows receives buffer+116, the base of the 24-byte entries that the
            // pointer at offset 112 indexes into.
            uint buffer = ctx.R0;
            uint windowOffset = 116u;
            uint windowAddress = buffer + windowOffset;
            ctx.N = (int)windowAddress < 0;
            ctx.Z = windowAddress == 0u;
            ctx.C = windowAddress < buffer;
            ctx.V = (int)((buffer ^ windowAddress) & (windowOffset ^ windowAddress)) < 0;
            ctx.R0 = windowAddress;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134395523u;
            Funcs.RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395522u)) {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 1, 2, 5, 2);
            // Recomputes the selected slot from the index just stored at offset 108. This gives
            // the same buffer + 24*index + 116 address as before, because R0–R2 were not kept
            // across the call.
            ctx.R1 = Word(ctx.R5, 5242960u);
            ctx.R2 = Word(ctx.R1 + 108u, 411048064u);
            ctx.R0 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 + 116u;
            // Copies 24 bytes from the fixed address 135134188 into the selected slot as two
            // 12-byte block transfers. R0 and R1 each advance by 12 after a block, so the second
            // block lands right after the first and the whole slot is overwritten.
            ctx.R0 = 135134188u;
            uint firstSource = ctx.R0;
            ctx.R2 = Memory.Read32(firstSource, 3364669580u);
            ctx.R3 = Memory.Read32(firstSource + 4u, 3364669580u);
            ctx.R7 = Memory.Read32(firstSource + 8u, 3364669580u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(firstSource, 3);
            ctx.R0 = firstSource + 12u;
            uint firstDest = ctx.R1;
            Memory.Write32(firstDest, ctx.R2);
            Memory.Write32(firstDest + 4u, ctx.R3);
            Memory.Write32(firstDest + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(firstDest, 3);
            ctx.R1 = firstDest + 12u;
            uint secondSource = ctx.R0;
            ctx.R2 = Memory.Read32(secondSource, 738208768u);
            ctx.R3 = Memory.Read32(secondSource + 4u, 738208768u);
            ctx.R7 = Memory.Read32(secondSource + 8u, 738208768u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(secondSource, 3);
            ctx.R0 = secondSource + 12u;
            uint secondDest = ctx.R1;
            Memory.Write32(secondDest, ctx.R2);
            Memory.Write32(secondDest + 4u, ctx.R3);
            Memory.Write32(secondDest + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(secondDest, 3);
            ctx.R1 = secondDest + 12u;
            // When the second argument is nonzero, the word it points to is written at buffer +
            // 124 + 24*index, which is 8 bytes into the slot just filled. With index 2 that is
            // offset 172 = 164 + 8. A zero second argument leaves the copied bytes in place.
            uint listArg = ctx.R4;
            uint listZero = 0u;
            uint listDiff = listArg - listZero;
            ctx.N = (int)listDiff < 0;
            ctx.Z = listDiff == 0u;
            ctx.C = listArg >= listZero;
            ctx.V = (int)((listArg ^ listZero) & (listArg ^ listDiff)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 0, 1, 2, 2);
                ctx.R1 = Word(ctx.R5, 5242960u);
                ctx.R2 = Word(ctx.R1 + 108u, 411048064u);
                ctx.R0 = ctx.R2 << 1;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 << 3;
                ctx.R1 = ctx.R1 + 124u;
                uint entryBase = ctx.R1;
                uint entryOffset = ctx.R0;
                uint entryAddress = entryBase + entryOffset;
                ctx.N = (int)entryAddress < 0;
                ctx.Z = entryAddress == 0u;
                ctx.C = entryAddress < entryBase;
                ctx.V = (int)((entryBase ^ entryAddress) & (entryOffset ^ entryAddress)) < 0;
                ctx.R1 = entryAddress;
                ctx.R0 = Word(ctx.R4, 1747478568u);
                Memory.Write32(ctx.R1, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // sub_8012D08 receives the slot pointer read back from offset 112 in R0 and the third
            // argument in R1.
            ctx.R0 = Word(ctx.R5, 1178682945u);
            ctx.R0 = Word(ctx.R0 + 112u, 4159174631u);
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134395579u;
            Funcs.sub_8012D08(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395578u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134395583u;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395582u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // ShowWindows is passed buffer+116 in R0, with R1 and R2 both set to 1.
            ctx.R0 = Word(ctx.R5, 553722113u);
            uint windowBase = ctx.R0;
            uint menuWindowOffset = 116u;
            uint menuWindow = windowBase + menuWindowOffset;
            ctx.C = menuWindow < windowBase;
            ctx.V = (int)((windowBase ^ menuWindow) & (menuWindowOffset ^ menuWindow)) < 0;
            ctx.R0 = menuWindow;
            ctx.R1 = 1u;
            uint showFlag = 1u;
            ctx.N = (int)showFlag < 0;
            ctx.Z = showFlag == 0u;
            ctx.R2 = showFlag;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134395595u;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395594u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // R4 is set to buffer+56 before GetNumPKMNNews so that it is still available after
            // that call as the menu address for CreateMenuOnWindow.
            ctx.R4 = Word(ctx.R5, 4026593280u);
            uint menuBase = ctx.R4;
            uint menuOffset = 56u;
            uint menuAddress = menuBase + menuOffset;
            ctx.N = (int)menuAddress < 0;
            ctx.Z = menuAddress == 0u;
            ctx.C = menuAddress < menuBase;
            ctx.V = (int)((menuBase ^ menuAddress) & (menuOffset ^ menuAddress)) < 0;
            ctx.R4 = menuAddress;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134395603u;
            Funcs.GetNumPKMNNews(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395602u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // CreateMenuOnWindow gets the menu address in R0, the count from GetNumPKMNNews in R1,
            // the third argument in R2 and the first argument in R3.
            ctx.R1 = ctx.R0;
            ctx.R0 = ctx.R4;
            ctx.R2 = ctx.R8;
            uint selection = ctx.R6;
            uint selectionOffset = 0u;
            uint selectionArg = selection + selectionOffset;
            ctx.N = (int)selectionArg < 0;
            ctx.Z = selectionArg == 0u;
            ctx.C = selectionArg < selection;
            ctx.V = (int)((selection ^ selectionArg) & (selectionOffset ^ selectionArg)) < 0;
            ctx.R3 = selectionArg;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134395615u;
            Funcs.CreateMenuOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395614u)) {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 4, 3, 4, 1);
            // Copies the halfwords at the fixed addresses 33796816 and 33796818 into the buffer at
            // offsets 80 and 86, which are 24 and 30 bytes into the menu at buffer+56. These
            // writes happen after CreateMenuOnWindow and before MenuUpdatePagesData runs on that
            // menu.
            ctx.R2 = Word(ctx.R5, 2281801729u);
            ctx.R0 = 33796816u;
            ctx.R1 = Halfword(ctx.R0, 810561616u);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 80u;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R0 = 33796818u;
            ctx.R0 = Halfword(ctx.R0, 827732310u);
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 86u;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R0 = ctx.R2;
            uint pagesBase = ctx.R0;
            uint pagesOffset = 56u;
            uint pagesAddress = pagesBase + pagesOffset;
            ctx.N = (int)pagesAddress < 0;
            ctx.Z = pagesAddress == 0u;
            ctx.C = pagesAddress < pagesBase;
            ctx.V = (int)((pagesBase ^ pagesAddress) & (pagesOffset ^ pagesAddress)) < 0;
            ctx.R0 = pagesAddress;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134395645u;
            Funcs.MenuUpdatePagesData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395644u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134395649u;
            // sub_802B880 and CreatePKMNNewsMenu are called with no registers set up for them
            // here. sub_802B720 ends its redraw path with the same pair.
            Funcs.sub_802B880(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395648u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134395653u;
            Funcs.CreatePKMNNewsMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395652u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Reaching this point means the menu was built, so R0 = 1. The failure branch jumps to
            // L0 with R0 = 0 instead.
            uint successResult = 1u;
            ctx.N = (int)successResult < 0;
            ctx.Z = successResult == 0u;
            ctx.R0 = successResult;
        L0:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // Pops the extra slot into R8 first, then R4–R7, then the saved R14 into R1. This
            // undoes the 24-byte frame in the reverse order of the pushes.
            uint stackPointer = ctx.R13;
            ctx.R3 = Memory.Read32(stackPointer, 3169893616u);
            ctx.R13 = stackPointer + 4u;
            ctx.R8 = ctx.R3;
            uint savedRegisters = ctx.R13;
            ctx.R4 = Memory.Read32(savedRegisters, 1191724808u);
            ctx.R5 = Memory.Read32(savedRegisters + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(savedRegisters + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(savedRegisters + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegisters, 4);
            ctx.R13 = savedRegisters + 16u;
            uint returnSlot = ctx.R13;
            ctx.R1 = Memory.Read32(returnSlot, 2999759564u);
            ctx.R13 = returnSlot + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A popped target equal to the caller's link value ends the method with a normal
            // return. Otherwise, a target inside the 222-byte window starting at 134395458 raises
            // JumpError, and any other target is handed to Recomp.IndirectJump.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 134395458u < 222u) {
                    throw LibRecomp.Recomp.JumpError("sub_802B640", 134395662u, target);
                }

                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
