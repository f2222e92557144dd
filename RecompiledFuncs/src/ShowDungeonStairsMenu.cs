/*
 * Runs a modal stairs menu on the register and memory state held in a RecompContext, and advances
 * the shared Scheduler cycle count as it goes. It saves the caller's registers on the emulated
 * stack and reserves a 228-byte frame. In that frame it builds a 96-byte window description,
 * copies it to the frame base, and hands both to the menu display and sub-window calls. An inner
 * loop then draws the cursor, runs a frame and reacts to input bits read from the structure
 * addressed by R8, while R5 addresses the menu whose cursor, index and flag fields it reads. The
 * result left in R4 (0 item chosen, 1 cancelled, 2 description shown) decides whether the whole
 * menu is rebuilt before the saved registers are restored and control returns through the popped
 * return address.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Callers pass the owner pointer in R0 and the return address in R14. Any nested call can
        /// start an unwind; in that case this method returns at once without restoring the stack or
        /// registers.
        /// </summary>
        public static void ShowDungeonStairsMenu(RecompContext ctx) {
            // Keeps the entry return address with bit 0 cleared, so the epilogue can tell whether
            // the popped address leads straight back to the C# caller.
            uint funcStart = ctx.R14 & ~1U;
            // Each block of work first adds its fetch cost to Scheduler.Cycles, and any scheduled
            // event that has come due is serviced before the body runs.
            long cycles = Scheduler.Cycles + 2 + CPUTiming.ROMFetch(13, 12, 11, 1, 1);
            Scheduler.Cycles = cycles;
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 as five words below the current stack pointer, with R4 at the
            // lowest address, matching the pops at the end.
            uint lowPushSp = ctx.R13;
            uint lowPushAddress = lowPushSp - 20;
            Memory.Write32(lowPushAddress, ctx.R4);
            Memory.Write32(lowPushAddress + 4, ctx.R5);
            Memory.Write32(lowPushAddress + 8, ctx.R6);
            Memory.Write32(lowPushAddress + 12, ctx.R7);
            Memory.Write32(lowPushAddress + 16, ctx.R14);
            // The burst store is charged by subtracting the sequential-access saving for five
            // words from the cycle count.
            cycles = Scheduler.Cycles - CPUTiming.SequentialSaving(lowPushAddress, 5);
            Scheduler.Cycles = cycles;
            ctx.R13 = lowPushSp - 20;
            // R8–R10 are moved through R5–R7 and pushed as three more words; the epilogue pops
            // these words through R3–R5 in the same order and moves them back.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint highPushSp = ctx.R13;
            uint highPushAddress = highPushSp - 12;
            Memory.Write32(highPushAddress, ctx.R5);
            Memory.Write32(highPushAddress + 4, ctx.R6);
            Memory.Write32(highPushAddress + 8, ctx.R7);
            cycles = Scheduler.Cycles - CPUTiming.SequentialSaving(highPushAddress, 3);
            Scheduler.Cycles = cycles;
            ctx.R13 = highPushSp - 12;
            // Reserves a 228-byte frame. With the 32 bytes already pushed, the saved registers sit
            // between SP+228 and SP+260.
            ctx.R13 -= 228;
            // R7 keeps the incoming owner pointer for the whole call, since R0 is reused for every
            // argument below.
            ctx.R7 = ctx.R0;
            // R9 holds SP+104, the address of the first two halfwords of the block, which each
            // pass fills with 2.
            ctx.R0 = ctx.R13 + 104;
            ctx.R9 = ctx.R0;
            // Stores the addresses of individual fields of the block into frame slots, so each
            // pass can reload them after calls have clobbered the low registers. SP+208 holds
            // SP+108, SP+212 holds SP+110 and SP+216 holds SP+112.
            ctx.R1 = ctx.R13;
            ctx.R1 += 108;
            Memory.Write32(ctx.R13 + 208, ctx.R1);
            ctx.R2 = ctx.R13;
            ctx.R2 += 110;
            Memory.Write32(ctx.R13 + 212, ctx.R2);
            ctx.R0 = ctx.R13;
            ctx.R0 += 112;
            Memory.Write32(ctx.R13 + 216, ctx.R0);
            // R1 was SP+108, so adding 12 stores SP+120 into SP+220. Likewise R2 becomes SP+144
            // for SP+224, and R0 becomes SP+168 for SP+200.
            ctx.R1 += 12;
            Memory.Write32(ctx.R13 + 220, ctx.R1);
            ctx.R2 += 34;
            Memory.Write32(ctx.R13 + 224, ctx.R2);
            ctx.R0 += 56;
            Memory.Write32(ctx.R13 + 200, ctx.R0);
            // R1 is SP+120 here, so subtracting 24 gives SP+96, the start of the 96-byte block.
            // SP+196 keeps this address as the memset target and memcpy source.
            ctx.R1 -= 24;
            Memory.Write32(ctx.R13 + 196, ctx.R1);
            // R10 holds SP+192, just past the end of the 96-byte block. It is stored into the
            // block and passed to the menu display call.
            ctx.R2 = ctx.R13 + 192;
            ctx.R10 = ctx.R2;
            // R5 holds the fixed menu address used for the cursor sprite, the wrap-around moves
            // and the index and flag reads throughout.
            ctx.R5 = 33746448u;
            // Precomputes the owner pointer plus 4 into SP+204, so the description path can reload
            // it after R0 has been reused. The carry and overflow flags are set as for an add of
            // 4.
            uint ownerPtr = ctx.R7;
            uint ownerOffset = 4u;
            uint ownerFieldPtr = ownerPtr + ownerOffset;
            ctx.C = ownerFieldPtr < ownerPtr;
            ctx.V = (int)((ownerPtr ^ ownerFieldPtr) & (ownerOffset ^ ownerFieldPtr)) < 0;
            ctx.R0 = ownerFieldPtr;
            Memory.Write32(ctx.R13 + 204, ctx.R0);
            // R8 holds the fixed address of the structure whose halfwords at +2 and +4 supply the
            // button bits tested each frame.
            ctx.R1 = 33707504u;
            ctx.R8 = ctx.R1;
            // R6 is set to 0 here and not written again in this method; the chosen-item path
            // clears several action fields from it.
            ctx.R6 = 0u;
            // Each pass of the outer loop rebuilds and redisplays the menu. It repeats only when
            // the inner loop ended with result 2, after the description was shown.
            while (true) {
                cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                Scheduler.Cycles = cycles;
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // R4 starts at 0. It supplies the zero written to the menu's +8 and +10 halfwords
                // and later carries the result code.
                ctx.R4 = 0u;
                // Clears the 96 bytes from SP+96 through SP+191 before filling them, so every
                // field not written below is zero on each pass.
                ctx.R0 = Loads.Word(ctx.R13 + 196, 576725600u);
                ctx.R1 = 0u;
                uint clearSize = 96u;
                ctx.N = (int)clearSize < 0;
                ctx.Z = clearSize == 0;
                ctx.R2 = clearSize;
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles = cycles;
                // R14 is set to the resume address with bit 0 set. The same address with bit 0
                // cleared is passed to TryResumeAt if the call unwinds.
                ctx.R14 = 134629441u;
                memset(ctx);
                // If an unwind is in progress and cannot resume at this call site, the method
                // returns immediately. The emulated stack and saved registers are left as they
                // are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629440u)) {
                    return;
                }
                cycles = Scheduler.Cycles + 7 + CPUTiming.ROMFetch(4, 3, 8, 9, 5);
                Scheduler.Cycles = cycles;
                // SP+100 lies inside the cleared range, so it is written after the memset. The
                // halfword values 2, 2, 18, 4 and 16 then go to SP+104, +106, +108, +110 and +112.
                ctx.R0 = 6u;
                Memory.Write32(ctx.R13 + 100, ctx.R0);
                ctx.R0 = 2u;
                ctx.R2 = ctx.R9;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                Memory.Write16(ctx.R2 + 2, (ushort)ctx.R0);
                ctx.R0 = 18u;
                ctx.R1 = Loads.Word(ctx.R13 + 208, 537141252u);
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = 4u;
                ctx.R2 = Loads.Word(ctx.R13 + 212, 537927696u);
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                ctx.R0 = 16u;
                ctx.R1 = Loads.Word(ctx.R13 + 216, 1179797074u);
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R2 = ctx.R10;
                // SP+116 receives SP+192, so the block carries a pointer to the frame area just
                // past its own end.
                Memory.Write32(ctx.R13 + 116, ctx.R2);
                // The word 3 goes 4 bytes past each of the three reloaded addresses, landing at
                // SP+124, SP+148 and SP+172.
                ctx.R0 = 3u;
                ctx.R1 = Loads.Word(ctx.R13 + 220, 2587400760u);
                Memory.Write32(ctx.R1 + 4, ctx.R0);
                ctx.R2 = Loads.Word(ctx.R13 + 224, 2570230066u);
                Memory.Write32(ctx.R2 + 4, ctx.R0);
                ctx.R1 = Loads.Word(ctx.R13 + 200, 1181238888u);
                Memory.Write32(ctx.R1 + 4, ctx.R0);
                // Copies the finished block from SP+96 to SP+0. Pointer fields are copied as
                // values, so the copy's field at SP+20 still points to SP+192.
                ctx.R0 = ctx.R13;
                ctx.R1 = Loads.Word(ctx.R13 + 196, 4031639629u);
                uint copySize = 96u;
                ctx.N = (int)copySize < 0;
                ctx.Z = copySize == 0;
                ctx.R2 = copySize;
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles = cycles;
                ctx.R14 = 134629499u;
                memcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629498u)) {
                    return;
                }
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles = cycles;
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles = cycles;
                ctx.R14 = 134629503u;
                PlayDungeonStartButtonSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629502u)) {
                    return;
                }
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                Scheduler.Cycles = cycles;
                // ShowAndPrintOnStairsMenu gets the owner pointer plus 4 in R0, the copied block
                // at SP in R1 and SP+192 in R2.
                uint printOwner = ctx.R7;
                uint printOffset = 4u;
                uint printTarget = printOwner + printOffset;
                ctx.N = (int)printTarget < 0;
                ctx.Z = printTarget == 0;
                ctx.C = printTarget < printOwner;
                ctx.V = (int)((printOwner ^ printTarget) & (printOffset ^ printTarget)) < 0;
                ctx.R0 = printTarget;
                ctx.R1 = ctx.R13;
                ctx.R2 = ctx.R10;
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles = cycles;
                ctx.R14 = 134629513u;
                ShowAndPrintOnStairsMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629512u)) {
                    return;
                }
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                Scheduler.Cycles = cycles;
                // DungeonRunFrameActions is called with 46 here, in every inner-loop pass and once
                // more after the loop.
                uint frameWaitId = 46u;
                ctx.N = (int)frameWaitId < 0;
                ctx.Z = frameWaitId == 0;
                ctx.R0 = frameWaitId;
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles = cycles;
                ctx.R14 = 134629519u;
                DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629518u)) {
                    return;
                }
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                Scheduler.Cycles = cycles;
                // AddStairsSubMenuOptions receives the owner pointer unchanged; the add of 0 only
                // sets the flags.
                uint optionsOwner = ctx.R7;
                uint optionsOffset = 0u;
                uint optionsTarget = optionsOwner + optionsOffset;
                ctx.N = (int)optionsTarget < 0;
                ctx.Z = optionsTarget == 0;
                ctx.C = optionsTarget < optionsOwner;
                ctx.V = (int)((optionsOwner ^ optionsTarget) & (optionsOffset ^ optionsTarget)) < 0;
                ctx.R0 = optionsTarget;
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles = cycles;
                ctx.R14 = 134629525u;
                AddStairsSubMenuOptions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629524u)) {
                    return;
                }
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                Scheduler.Cycles = cycles;
                // Zeroes the menu halfwords at +8 and +10 from R4, which was set to 0 at the start
                // of the pass, before the sub-window is created.
                Memory.Write16(ctx.R5 + 8, (ushort)ctx.R4);
                Memory.Write16(ctx.R5 + 10, (ushort)ctx.R4);
                // CreateDungeonMenuSubWindow gets the copied block at SP in R0 and 22 in R1.
                ctx.R0 = ctx.R13;
                uint subWindowArg = 22u;
                ctx.N = (int)subWindowArg < 0;
                ctx.Z = subWindowArg == 0;
                ctx.R1 = subWindowArg;
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles = cycles;
                ctx.R14 = 134629537u;
                CreateDungeonMenuSubWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629536u)) {
                    return;
                }
                // itemChosen records whether a selection path already set R4. The cancel sound and
                // result 1 after the loop are applied only when the loop ended through the B bit
                // or the flag byte.
                bool itemChosen = false;
                // Each inner pass is one frame: draw the cursor, run frame actions, handle down,
                // then up, then selection, then the two exit checks.
                while (true) {
                    cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    Scheduler.Cycles = cycles;
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    uint cursorMenu = ctx.R5;
                    uint cursorOffset = 0u;
                    uint cursorTarget = cursorMenu + cursorOffset;
                    ctx.N = (int)cursorTarget < 0;
                    ctx.Z = cursorTarget == 0;
                    ctx.C = cursorTarget < cursorMenu;
                    ctx.V = (int)((cursorMenu ^ cursorTarget) & (cursorOffset ^ cursorTarget)) < 0;
                    ctx.R0 = cursorTarget;
                    cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles = cycles;
                    ctx.R14 = 134629543u;
                    AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629542u)) {
                        return;
                    }
                    cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    Scheduler.Cycles = cycles;
                    uint loopFrameWaitId = 46u;
                    ctx.N = (int)loopFrameWaitId < 0;
                    ctx.Z = loopFrameWaitId == 0;
                    ctx.R0 = loopFrameWaitId;
                    cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles = cycles;
                    ctx.R14 = 134629549u;
                    DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629548u)) {
                        return;
                    }
                    cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    Scheduler.Cycles = cycles;
                    ctx.R2 = ctx.R8;
                    // The down bit (128) in the halfword at R8+4 plays the cursor sound and moves
                    // the cursor one step down with wrap-around. For example, 0x0080 masks to
                    // nonzero and takes the else branch, while 0x0040 masks to zero.
                    ctx.R1 = Loads.Halfword(ctx.R2 + 4, 1074282504u);
                    ctx.R0 = 128u;
                    ctx.R0 &= ctx.R1;
                    uint downPressed = ctx.R0;
                    uint downZero = 0u;
                    uint downDiff = downPressed - downZero;
                    ctx.Z = downDiff == 0;
                    ctx.C = downPressed >= downZero;
                    ctx.V = (int)((downPressed ^ downZero) & (downPressed ^ downDiff)) < 0;
                    // The two branches charge different fetch costs, so the taken and untaken
                    // paths add different cycle counts even when no call follows.
                    if (ctx.Z) {
                        cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles = cycles;
                    }
                    else {
                        cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        Scheduler.Cycles = cycles;
                        uint downSoundArg = 1u;
                        ctx.N = (int)downSoundArg < 0;
                        ctx.Z = downSoundArg == 0;
                        ctx.R0 = downSoundArg;
                        cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles = cycles;
                        ctx.R14 = 134629567u;
                        PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629566u)) {
                            return;
                        }
                        cycles = Scheduler.Cycles + CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        Scheduler.Cycles = cycles;
                        uint downMenu = ctx.R5;
                        uint downOffset = 0u;
                        uint downTarget = downMenu + downOffset;
                        ctx.C = downTarget < downMenu;
                        ctx.V = (int)((downMenu ^ downTarget) & (downOffset ^ downTarget)) < 0;
                        ctx.R0 = downTarget;
                        uint downStep = 1u;
                        ctx.N = (int)downStep < 0;
                        ctx.Z = downStep == 0;
                        ctx.R1 = downStep;
                        cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles = cycles;
                        ctx.R14 = 134629575u;
                        MoveMenuCursorDownWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629574u)) {
                            return;
                        }
                    }
                    cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    Scheduler.Cycles = cycles;
                    ctx.R0 = ctx.R8;
                    // The same test with bit 64 moves the cursor up. Both bits can be set in one
                    // frame; down is then applied first, followed by up.
                    ctx.R1 = Loads.Halfword(ctx.R0 + 4, 1074282504u);
                    ctx.R0 = 64u;
                    ctx.R0 &= ctx.R1;
                    uint upPressed = ctx.R0;
                    uint upZero = 0u;
                    uint upDiff = upPressed - upZero;
                    ctx.Z = upDiff == 0;
                    ctx.C = upPressed >= upZero;
                    ctx.V = (int)((upPressed ^ upZero) & (upPressed ^ upDiff)) < 0;
                    if (ctx.Z) {
                        cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles = cycles;
                    }
                    else {
                        cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        Scheduler.Cycles = cycles;
                        uint upSoundArg = 1u;
                        ctx.N = (int)upSoundArg < 0;
                        ctx.Z = upSoundArg == 0;
                        ctx.R0 = upSoundArg;
                        cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles = cycles;
                        ctx.R14 = 134629593u;
                        PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629592u)) {
                            return;
                        }
                        cycles = Scheduler.Cycles + CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        Scheduler.Cycles = cycles;
                        uint upMenu = ctx.R5;
                        uint upOffset = 0u;
                        uint upTarget = upMenu + upOffset;
                        ctx.C = upTarget < upMenu;
                        ctx.V = (int)((upMenu ^ upTarget) & (upOffset ^ upTarget)) < 0;
                        ctx.R0 = upTarget;
                        uint upStep = 1u;
                        ctx.N = (int)upStep < 0;
                        ctx.Z = upStep == 0;
                        ctx.R1 = upStep;
                        cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles = cycles;
                        ctx.R14 = 134629601u;
                        MoveMenuCursorUpWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629600u)) {
                            return;
                        }
                    }
                    cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    Scheduler.Cycles = cycles;
                    ctx.R2 = ctx.R8;
                    // Bit 1 of the halfword at R8+2 is the aPressed test. The selection is checked
                    // when this bit is set, and also when it is clear but the byte at R5+41 is
                    // nonzero.
                    ctx.R1 = Loads.Halfword(ctx.R2 + 2, 1074282504u);
                    ctx.R0 = 1u;
                    ctx.R0 &= ctx.R1;
                    uint aPressed = ctx.R0;
                    ctx.Z = aPressed == 0;
                    bool checkSelection = true;
                    if (!ctx.Z) {
                        cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles = cycles;
                    }
                    else {
                        cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        Scheduler.Cycles = cycles;
                        ctx.R0 = ctx.R5;
                        ctx.R0 += 41;
                        // With A clear, only a zero byte at R5+41 skips the selection check. Any
                        // nonzero value processes the current item exactly as an A press would.
                        ctx.R0 = Memory.Read8(ctx.R0, 3492728878u);
                        uint menuFlag = ctx.R0;
                        ctx.Z = menuFlag == 0;
                        if (ctx.Z) {
                            cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles = cycles;
                            checkSelection = false;
                        }
                    }
                    if (checkSelection) {
                        cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        Scheduler.Cycles = cycles;
                        ctx.R1 = 24u;
                        // The current index is read as a signed halfword at R5+24, so 0xFFFF
                        // becomes -1 and never equals 1.
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 3507147018u);
                        uint selectedIndex = ctx.R0;
                        // Index 1 takes the description path: confirmation sound, description
                        // shown for owner plus 4, and result 2, which makes the outer loop rebuild
                        // the menu.
                        uint descriptionIndex = 1u;
                        uint indexDiff = selectedIndex - descriptionIndex;
                        ctx.N = (int)indexDiff < 0;
                        ctx.Z = indexDiff == 0;
                        ctx.C = selectedIndex >= descriptionIndex;
                        ctx.V = (int)((selectedIndex ^ descriptionIndex) & (selectedIndex ^ indexDiff)) < 0;
                        if (!ctx.Z) {
                            cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles = cycles;
                        }
                        else {
                            cycles = Scheduler.Cycles + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles = cycles;
                            cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles = cycles;
                            ctx.R14 = 134629635u;
                            PlayDungeonConfirmationSE(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629634u)) {
                                return;
                            }
                            cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                            Scheduler.Cycles = cycles;
                            ctx.R0 = Loads.Word(ctx.R13 + 204, 4170905754u);
                            cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles = cycles;
                            ctx.R14 = 134629641u;
                            ShowStairsDescription(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629640u)) {
                                return;
                            }
                            cycles = Scheduler.Cycles + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles = cycles;
                            uint resultDescription = 2u;
                            ctx.N = (int)resultDescription < 0;
                            ctx.Z = resultDescription == 0;
                            ctx.R4 = resultDescription;
                            cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles = cycles;
                            itemChosen = true;
                            break;
                        }
                        cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                        Scheduler.Cycles = cycles;
                        uint indexOffset = 24u;
                        ctx.N = (int)indexOffset < 0;
                        ctx.Z = indexOffset == 0;
                        ctx.R2 = indexOffset;
                        // Every index other than 1 is passed to CanSubMenuItemBeChosen. It is
                        // reloaded from R5+24 because the comparison above reused R0.
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4212194064u);
                        cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles = cycles;
                        ctx.R14 = 134629661u;
                        CanSubMenuItemBeChosen(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629660u)) {
                            return;
                        }
                        cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        Scheduler.Cycles = cycles;
                        // Shifting left by 24 keeps only the low byte of the returned value for
                        // the zero test. For example, 0x100 becomes 0 and counts as not choosable,
                        // while 0x01 becomes 0x01000000.
                        ctx.R0 <<= 24;
                        uint chosenFlag = ctx.R0;
                        uint chosenZero = 0u;
                        uint chosenDiff = chosenFlag - chosenZero;
                        ctx.N = (int)chosenDiff < 0;
                        ctx.Z = chosenDiff == 0;
                        ctx.C = chosenFlag >= chosenZero;
                        ctx.V = (int)((chosenFlag ^ chosenZero) & (chosenFlag ^ chosenDiff)) < 0;
                        if (ctx.Z) {
                            cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles = cycles;
                        }
                        else {
                            cycles = Scheduler.Cycles + 4 + CPUTiming.ROMFetch(4, 1, 4, 0, 4);
                            Scheduler.Cycles = cycles;
                            // The action record sits 68 bytes past the pointer stored at
                            // owner+112, and R4 keeps its address through the next two calls.
                            ctx.R4 = Loads.Word(ctx.R7 + 112, 1225345289u);
                            ctx.R4 += 68;
                            // The table starts 52 bytes past the menu address held in R5 and has
                            // 4-byte entries, of which only the low halfword is read. For example,
                            // index 3 reads the halfword at table+12.
                            ctx.R1 = 33746500u;
                            ctx.R2 = 24u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 406853696u);
                            ctx.R0 <<= 2;
                            ctx.R0 += ctx.R1;
                            ctx.R1 = Loads.Halfword(ctx.R0, 4158715872u);
                            // SetMonsterActionFields receives the action record address in R0 and
                            // the table halfword in R1.
                            uint actionPtr = ctx.R4;
                            uint actionOffset = 0u;
                            uint actionTarget = actionPtr + actionOffset;
                            ctx.N = (int)actionTarget < 0;
                            ctx.Z = actionTarget == 0;
                            ctx.C = actionTarget < actionPtr;
                            ctx.V = (int)((actionPtr ^ actionTarget) & (actionOffset ^ actionTarget)) < 0;
                            ctx.R0 = actionTarget;
                            cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles = cycles;
                            ctx.R14 = 134629689u;
                            SetMonsterActionFields(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629688u)) {
                                return;
                            }
                            cycles = Scheduler.Cycles + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles = cycles;
                            cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles = cycles;
                            ctx.R14 = 134629693u;
                            PlayDungeonConfirmationSE(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629692u)) {
                                return;
                            }
                            cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 1, 5, 0);
                            Scheduler.Cycles = cycles;
                            // After the sound, clears the bytes at +4 and +12 and the halfwords at
                            // +8, +10, +16 and +18 of the action record from R6, then sets result
                            // 0.
                            Memory.Write8(ctx.R4 + 4, (byte)ctx.R6);
                            Memory.Write16(ctx.R4 + 8, (ushort)ctx.R6);
                            Memory.Write16(ctx.R4 + 10, (ushort)ctx.R6);
                            Memory.Write8(ctx.R4 + 12, (byte)ctx.R6);
                            Memory.Write16(ctx.R4 + 16, (ushort)ctx.R6);
                            Memory.Write16(ctx.R4 + 18, (ushort)ctx.R6);
                            uint resultChosen = 0u;
                            ctx.N = (int)resultChosen < 0;
                            ctx.Z = resultChosen == 0;
                            ctx.R4 = resultChosen;
                            cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles = cycles;
                            itemChosen = true;
                            break;
                        }
                        // An item that cannot be chosen plays the cancel sound but keeps the menu
                        // open, falling through to the exit checks.
                        cycles = Scheduler.Cycles + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles = cycles;
                        cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles = cycles;
                        ctx.R14 = 134629717u;
                        PlayDungeonCancelSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629716u)) {
                            return;
                        }
                    }
                    cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    Scheduler.Cycles = cycles;
                    ctx.R0 = ctx.R8;
                    // Bit 2 of the halfword at R8+2 (bPressed) leaves the inner loop with
                    // itemChosen still false.
                    ctx.R1 = Loads.Halfword(ctx.R0 + 2, 1074282504u);
                    ctx.R0 = 2u;
                    ctx.R0 &= ctx.R1;
                    uint bPressed = ctx.R0;
                    uint bZero = 0u;
                    uint bDiff = bPressed - bZero;
                    ctx.N = (int)bDiff < 0;
                    ctx.Z = bDiff == 0;
                    ctx.C = bPressed >= bZero;
                    ctx.V = (int)((bPressed ^ bZero) & (bPressed ^ bDiff)) < 0;
                    if (!ctx.Z) {
                        cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles = cycles;
                        break;
                    }
                    // Charges the byte load before testing the flag byte, which lies 42 bytes past
                    // the menu address held in R5.
                    cycles = Scheduler.Cycles + 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    Scheduler.Cycles = cycles;
                    // A nonzero byte here also ends the inner loop as a cancel; a zero byte
                    // continues to the next frame.
                    ctx.R1 = 33746490u;
                    ctx.R0 = Memory.Read8(ctx.R1, 3499872411u);
                    uint menuState = ctx.R0;
                    uint stateZero = 0u;
                    uint stateDiff = menuState - stateZero;
                    ctx.N = (int)stateDiff < 0;
                    ctx.Z = stateDiff == 0;
                    ctx.C = menuState >= stateZero;
                    ctx.V = (int)((menuState ^ stateZero) & (menuState ^ stateDiff)) < 0;
                    if (!ctx.Z) {
                        break;
                    }
                    cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles = cycles;
                }
                // Both cancel exits meet here: cancel sound, then result 1.
                if (!itemChosen) {
                    cycles = Scheduler.Cycles + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles = cycles;
                    cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles = cycles;
                    ctx.R14 = 134629741u;
                    PlayDungeonCancelSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629740u)) {
                        return;
                    }
                    cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles = cycles;
                    uint resultCancelled = 1u;
                    ctx.N = (int)resultCancelled < 0;
                    ctx.Z = resultCancelled == 0;
                    ctx.R4 = resultCancelled;
                }
                cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                Scheduler.Cycles = cycles;
                // After the inner loop, the cursor is drawn and one more frame is run, using the
                // same fixed menu address as R5.
                ctx.R0 = 33746448u;
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles = cycles;
                ctx.R14 = 134629749u;
                AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629748u)) {
                    return;
                }
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                Scheduler.Cycles = cycles;
                uint closeFrameWaitId = 46u;
                ctx.N = (int)closeFrameWaitId < 0;
                ctx.Z = closeFrameWaitId == 0;
                ctx.R0 = closeFrameWaitId;
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles = cycles;
                ctx.R14 = 134629755u;
                DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629754u)) {
                    return;
                }
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles = cycles;
                // Only result 2 restarts the outer loop; results 0 and 1 leave it. The flags are
                // set as for a compare with 2.
                uint menuResult = ctx.R4;
                uint retryResult = 2u;
                uint resultDiff = menuResult - retryResult;
                ctx.Z = resultDiff == 0;
                ctx.C = menuResult >= retryResult;
                ctx.V = (int)((menuResult ^ retryResult) & (menuResult ^ resultDiff)) < 0;
                if (!ctx.Z) {
                    cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles = cycles;
                    break;
                }
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles = cycles;
                cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles = cycles;
            }
            cycles = Scheduler.Cycles + CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            Scheduler.Cycles = cycles;
            // Once the outer loop ends, sub_803EAF0 is called with 0 in both R0 and R1.
            ctx.R0 = 0u;
            uint zeroArg = 0u;
            ctx.N = (int)zeroArg < 0;
            ctx.Z = zeroArg == 0;
            ctx.R1 = zeroArg;
            cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles = cycles;
            ctx.R14 = 134629769u;
            sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629768u)) {
                return;
            }
            cycles = Scheduler.Cycles + 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            Scheduler.Cycles = cycles;
            // Drops the 228-byte frame, then pops the three high-register words through R3–R5 and
            // moves them back to R8–R10.
            ctx.R13 += 228;
            uint highPopSp = ctx.R13;
            uint highPopAddress = highPopSp;
            ctx.R3 = Memory.Read32(highPopAddress, 1184974497u);
            ctx.R4 = Memory.Read32(highPopAddress + 4, 1184974497u);
            ctx.R5 = Memory.Read32(highPopAddress + 8, 1184974497u);
            cycles = Scheduler.Cycles - CPUTiming.SequentialSaving(highPopAddress, 3);
            Scheduler.Cycles = cycles;
            ctx.R13 = highPopSp + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint lowPopSp = ctx.R13;
            uint lowPopAddress = lowPopSp;
            // Pops R4–R7, restoring the caller's R4, so the result code does not outlive the loop.
            ctx.R4 = Memory.Read32(lowPopAddress, 1191200512u);
            ctx.R5 = Memory.Read32(lowPopAddress + 4, 1191200512u);
            ctx.R6 = Memory.Read32(lowPopAddress + 8, 1191200512u);
            ctx.R7 = Memory.Read32(lowPopAddress + 12, 1191200512u);
            cycles = Scheduler.Cycles - CPUTiming.SequentialSaving(lowPopAddress, 4);
            Scheduler.Cycles = cycles;
            ctx.R13 = lowPopSp + 16;
            uint returnPopSp = ctx.R13;
            uint returnPopAddress = returnPopSp;
            // The saved R14 word is popped into R0, so R0 holds the return address on exit.
            ctx.R0 = Memory.Read32(returnPopAddress, 3996839482u);
            ctx.R13 = returnPopSp + 4;
            uint returnAddress = ctx.R0;
            // Charges the jump cost, passing whether bit 0 of the return address is set.
            cycles = Scheduler.Cycles + CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
            Scheduler.Cycles = cycles;
            // When the popped address matches the entry return address, the method simply returns
            // to its C# caller. Otherwise it throws if the address lands in the 430-byte window
            // starting at 134629362, and else dispatches through Recomp.IndirectJump.
            if ((returnAddress & ~1u) != funcStart) {
                if ((returnAddress & ~1u) - 134629362 < 430) {
                    throw Recomp.JumpError("ShowDungeonStairsMenu", 134629782u, returnAddress);
                }
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }
    }
}
