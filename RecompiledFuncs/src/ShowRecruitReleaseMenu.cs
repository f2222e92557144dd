/*
 * Runs a scrolling eight-row list menu over an array of entry pointers, driving the shared ctx
 * registers, emulated memory and the cycle scheduler. R8 holds the entry count and R9 the array
 * base for the whole run, the word at 0x0202F30C is the list offset, and the halfword at
 * 0x0202EE10+24 is the cursor row. ShowMenu redraws the menu and polls input once per frame, and
 * HandleChoice then dispatches on the result code in R7. Confirming opens a three-action sub-menu
 * that sets or clears bit 15 of an entry's halfword. The normal return at CloseMenu happens only
 * once the word at 0x0202F310 has reached the value saved from R1.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using Loads = LibRecomp.Loads;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes a byte in R0, of which only the low 8 bits are kept. R1 holds a value that is
        /// saved at sp+104 and compared with the word at 0x0202F310. R2 holds an entry count and is
        /// moved to R8, and R3 holds an entry-pointer array and is moved to R9. Each entry pointer
        /// leads to a halfword whose bit 15 the menu clears, sets or clears again. Before leaving,
        /// the method restores R4–R10 and R13 and branches to the saved R14.
        /// </summary>
        public static void ShowRecruitReleaseMenu(RecompContext ctx) {
            // Clears bit 0 so the saved R14 can be matched against the popped return target at the
            // end. In ARM interworking, bit 0 marks Thumb state and is not part of the address.
            uint returnAddress = ctx.R14 & ~1U;
            // Charges this block's cost to Scheduler.Cycles before the block runs. Later blocks do
            // the same, so the cycle total follows the path actually taken.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 5, 4, 1, 0);
            // Calls HandleEvents once the counter reaches Scheduler.NextEvent, so pending events
            // run before the work below. The same check is repeated at each loop head, so events
            // are also serviced while the loops run.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                // Pushes R4–R7 and R14 as the five words below R13, lowest register at the lowest
                // address, and lowers R13 by 20. The epilogue pops them using the same layout.
                uint stackTop = ctx.R13;
                uint pushBase = stackTop - 20;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4, ctx.R5);
                Memory.Write32(pushBase + 8, ctx.R6);
                Memory.Write32(pushBase + 12, ctx.R7);
                Memory.Write32(pushBase + 16, ctx.R14);
                // SequentialSaving is subtracted for the five back-to-back stores. The pops at the
                // end make the matching subtractions.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = stackTop - 20;
            }
            // A Thumb push takes only R0–R7 and R14. So the caller's R8–R10 are copied into the
            // already saved R5–R7 and pushed as a second group of three words.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                // Second push: the values taken from R8, R9 and R10 land in that order from the
                // lowest address. R13 drops by another 12, for 32 bytes in all.
                uint stackTop = ctx.R13;
                uint pushBase = stackTop - 12;
                Memory.Write32(pushBase, ctx.R5);
                Memory.Write32(pushBase + 4, ctx.R6);
                Memory.Write32(pushBase + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
                ctx.R13 = stackTop - 12;
            }
            // Reserves 108 bytes of locals. sp+0 is an outgoing argument slot, sp+4 to sp+99
            // receive the 96-byte copy below, sp+100 holds the narrowed R0 and sp+104 the incoming
            // R1.
            ctx.R13 = ctx.R13 - 108;
            // The incoming R1 is kept in the frame because R1 is reused as a scratch and argument
            // register. The cancel path and CloseMenu reload it for their compare with the word at
            // 0x0202F310.
            Memory.Write32(ctx.R13 + 104, ctx.R1);
            // For the rest of the method, R8 and R9 serve as the entry count and the entry-pointer
            // array, and they are passed unchanged to sub_8068310. Their caller values were saved
            // by the pushes above.
            ctx.R8 = ctx.R2;
            ctx.R9 = ctx.R3;
            // Shifting left and then right by 24 keeps only the low byte of R0. For example,
            // 0x12345678 becomes 0x78000000 and then 0x00000078.
            ctx.R0 = ctx.R0 << 24;
            {
                uint narrowed = ctx.R0 >> 24;
                // C takes bit 23 of the shifted value, which the preceding left shift has already
                // cleared, so C ends false here.
                ctx.C = (ctx.R0 & 0x800000U) != 0;
                ctx.R0 = narrowed;
            }
            // The narrowed byte is stored because R0 is overwritten straight away. ShowMenu
            // reloads it from sp+100 as the first argument of sub_8067F00 on every redraw.
            Memory.Write32(ctx.R13 + 100, ctx.R0);
            // Sets up memcpy with destination sp+4, source 0x08106DC8 in the ROM address range,
            // and length 96. The copy fills sp+4 to sp+99 and stops just below the saved byte at
            // sp+100. That buffer is later passed to DungeonShowWindows and
            // CreateDungeonMenuSubWindow.
            ctx.R1 = 0x08106DC8;
            ctx.R0 = ctx.R13 + 4;
            {
                uint imm = 96;
                // Moving an immediate sets N and Z from it. The next flag test in this method
                // reads flags from a later compare, so these writes only mirror the instruction.
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R2 = imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call with bit 0 set, as a Thumb return address.
            // TryResumeAt receives the same address without bit 0.
            ctx.R14 = 0x08067AA3;
            // memcpy receives destination, source and length in R0, R1 and R2, the standard C
            // argument order in the first three registers.
            Funcs.memcpy(ctx);
            // If the callee leaves the context unwinding, this method continues only when
            // TryResumeAt accepts the address of the next instruction. Otherwise it returns at
            // once and skips the rest, the epilogue included.
            if (IsUnwinding && !TryResumeAt(0x08067AA2)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
            // Zeroes the offset word at 0x0202F30C before any drawing. The offset is later added
            // to the cursor row to index the array, and subtracted from R8 to decide which scroll
            // arrows to show.
            ctx.R1 = 0x0202F30C;
            ctx.R0 = 0;
            Memory.Write32(ctx.R1, ctx.R0);
            // R10 starts at 0 and carries the cursor row, which ShowMenu writes into the menu
            // block at +24 on each redraw.
            ctx.R10 = ctx.R0;
            {
                // Compares 0 with R8. V follows the usual signed-overflow rule for subtraction, so
                // N != V means 0 < R8 as signed numbers.
                uint lhs = ctx.R10;
                uint rhs = ctx.R8;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // A count of 0 or a negative count skips the clearing loop and goes straight to
            // CloseMenu. That path still calls sub_8068310 and may open the menu.
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto CloseMenu;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            // Sets up the loop: R5 holds the mask 0x7FFF, R4 walks the pointer array from R9, and
            // R3 counts down from R8, which the check above made at least 1.
            ctx.R5 = 0x7FFF;
            ctx.R4 = ctx.R9;
            ctx.R3 = ctx.R8;
            // Clears bit 15 of the halfword behind each of the R8 entry pointers, so every entry
            // starts with the flag that the sub-menu later sets or clears. For example, a halfword
            // of 0x8123 is written back as 0x0123.
            while (true) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                {
                    uint entryPtr = ctx.R4;
                    // Loads one entry pointer and advances R4 by 4 for the next one.
                    ctx.R2 = Memory.Read32(entryPtr, 472390696u);
                    ctx.R4 = entryPtr + 4;
                }
                // Reads the entry's first halfword. Afterwards only the pointer in R2 is needed,
                // for the write-back.
                ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 & ctx.R1;
                // Writes 16 bits back. The cast drops the upper half of R0, and the mask has
                // already made bit 15 zero.
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                // R3 counts the entries still to do, and the loop stops when it reaches zero, so a
                // count of 3 runs exactly three iterations.
                ctx.R3 = ctx.R3 - 1;
                {
                    uint lhs = ctx.R3;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                // After subtracting 0, Z is simply R3 == 0. The unused N, C and V updates only
                // mirror the compare instruction.
                if (ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // After the loop, control goes to CloseMenu rather than straight into ShowMenu. So
            // sub_8068310 and the 0x0202F310 test decide whether the menu appears at all.
            goto CloseMenu;
        // ShowMenu is the redraw point reached after every action that changes the list or the
        // cursor. Each time, it rebuilds the windows and the menu block from R8, R9, R10 and the
        // offset word.
        ShowMenu: ;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 3, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // R7 is zeroed here and stored as the zero value into several menu fields below.
            // Inside the input loop it later holds the up-arrow flag, and after the loop it holds
            // the result code.
            ctx.R7 = 0;
            ctx.R1 = 0x0202F308;
            ctx.R0 = 1;
            // Writes the four bytes 1, 0, 14 and 0 to 0x0202F308 through 0x0202F30B. This happens
            // just before DungeonShowWindows receives the buffer at sp+4 with R1 = 1.
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            Memory.Write8(ctx.R1 + 1, (byte)ctx.R7);
            ctx.R0 = 14;
            Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
            Memory.Write8(ctx.R1 + 3, (byte)ctx.R7);
            // R0 points at the 96-byte buffer copied at entry, which every redraw reuses
            // unchanged.
            ctx.R0 = ctx.R13 + 4;
            {
                uint imm = 1;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R1 = imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067AED;
            Funcs.DungeonShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067AEC)) {
                return;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 1, 4, 1);
            ctx.R5 = 0x0202F30C;
            // Sets up the arguments for sub_8067F00. R0 is the byte from sp+100, R1 the array in
            // R9, R2 the offset word and R3 the count in R8. The saved R1 value goes to sp+0, the
            // stack slot the ARM procedure call standard uses for a fifth argument.
            ctx.R2 = Loads.Word(ctx.R5, 2415955968u);
            ctx.R0 = Loads.Word(ctx.R13 + 104, 2551814169u);
            // sp+0 is overwritten on each redraw, so the slot holds only the current call's fifth
            // argument.
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R13 + 100, 1178814019u);
            ctx.R1 = ctx.R9;
            ctx.R3 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067AFF;
            // The result of sub_8067F00 is not read, because R4 and R0 are reloaded right after
            // the call.
            Funcs.sub_8067F00(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067AFE)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R4 = 0x0202EE10;
            // The visible row count is min(R8, 8), using a signed compare. A count of 12 gives 8,
            // and a count of 5 stays 5.
            ctx.R0 = ctx.R8;
            {
                uint lhs = ctx.R0;
                uint rhs = 8;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // Z || N != V is the signed less-or-equal test R8 <= 8.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 8;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 4, 4, 7, 0);
            // Fills the menu block at 0x0202EE10. It sets +26 to the visible rows, +24 to the
            // cursor row from R10, +28 to the constant 8 and +6 to 18, and writes zero into +0,
            // +4, +12, +14, +20, +30 and +32. The cursor reads at +24 further down depend on this
            // layout.
            Memory.Write16(ctx.R4 + 26, (ushort)ctx.R0);
            ctx.R1 = ctx.R10;
            Memory.Write16(ctx.R4 + 24, (ushort)ctx.R1);
            ctx.R0 = 8;
            Memory.Write16(ctx.R4 + 28, (ushort)ctx.R0);
            Memory.Write16(ctx.R4 + 30, (ushort)ctx.R7);
            Memory.Write16(ctx.R4 + 32, (ushort)ctx.R7);
            Memory.Write16(ctx.R4 + 4, (ushort)ctx.R7);
            ctx.R0 = 18;
            Memory.Write16(ctx.R4 + 6, (ushort)ctx.R0);
            Memory.Write16(ctx.R4 + 12, (ushort)ctx.R7);
            Memory.Write16(ctx.R4 + 14, (ushort)ctx.R7);
            Memory.Write16(ctx.R4 + 20, (ushort)ctx.R7);
            // The 32-bit store at +0 also covers +2, so bytes +0 through +3 all end up zero.
            Memory.Write32(ctx.R4, ctx.R7);
            ctx.R0 = ctx.R4;
            {
                uint lhs = ctx.R0;
                uint rhs = 40;
                // Computes R0 = 0x0202EE10 + 40 = 0x0202EE38, the sub-block passed to
                // ResetTouchScreenMenuInput. The bytes at +41 and +42 of the menu block, which the
                // input loops poll, lie inside it.
                uint sum = lhs + rhs;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R0 = sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067B2D;
            Funcs.ResetTouchScreenMenuInput(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067B2C)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                // Adding zero is a flag-setting register copy. It makes R0 the menu block base for
                // sub_80137B0, which is called with R1 = 0.
                uint lhs = ctx.R4;
                uint rhs = 0;
                uint sum = lhs + rhs;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R0 = sum;
            }
            {
                uint imm = 0;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R1 = imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067B35;
            Funcs.sub_80137B0(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067B34)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                // R6 keeps the offset word's address, 0x0202F30C, for the loop, because R5 is
                // reused there as the down-arrow flag.
                uint lhs = ctx.R5;
                uint rhs = 0;
                uint sum = lhs + rhs;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R6 = sum;
            }
            // Runs the per-frame input loop. Each pass draws the cursor and arrows and runs one
            // DungeonRunFrameActions(55) step. It then tests inputs in a fixed order: the touch
            // down request, key bit 0x80, the touch up request, key bit 0x40, the sub_80048C8
            // gate, and finally the bits at +2. Paths that change the list or cursor leave through
            // HandleChoice, and the cancel tests leave with break.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R0 = 0x0202EE10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08067B3D;
                // AddMenuCursorSprite is called with R0 = 0x0202EE10 at the start of every pass,
                // before any input is read.
                Funcs.AddMenuCursorSprite(ctx);
                if (IsUnwinding && !TryResumeAt(0x08067B3C)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // R5 and R7 record whether the down and up arrows are shown this frame. The touch
                // handlers below scroll only when the matching flag is set.
                ctx.R5 = 0;
                ctx.R7 = 0;
                ctx.R0 = Loads.Word(ctx.R6, 437262864u);
                ctx.R2 = ctx.R8;
                // The rows left from the offset onward are R8 minus the offset. For example, 12
                // entries at offset 3 leave 9, which is more than 8, so the down arrow is shown;
                // at offset 4 exactly 8 remain and it is not.
                ctx.R0 = ctx.R2 - ctx.R0;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 8;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint imm = 1;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0;
                        ctx.R5 = imm;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08067B51;
                    // R5 is set to 1 before the call because the down-arrow touch test reads it
                    // after further calls.
                    Funcs.ShowDownArrowSprite_080684C4(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08067B50)) {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The up arrow depends only on the offset being nonzero, since earlier rows exist
                // exactly then.
                ctx.R0 = Loads.Word(ctx.R6, 3489845250u);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint imm = 1;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0;
                        ctx.R7 = imm;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08067B5D;
                    // R7 = 1 records that the up arrow was shown, for the touch test at
                    // CheckUpInput.
                    Funcs.ShowUpArrowSprite_08068344(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08067B5C)) {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                {
                    uint imm = 0;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0;
                    ctx.R0 = imm;
                }
                // GetTouchScreenArrowPress is called with R0 = 0 and R1 = 0x08106DA4. Its result
                // is kept in R4, which the tests below read after DungeonRunFrameActions. A result
                // of 2 leads to the offset-increasing path and 1 to the decreasing one.
                ctx.R1 = 0x08106DA4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08067B65;
                Funcs.GetTouchScreenArrowPress(ctx);
                if (IsUnwinding && !TryResumeAt(0x08067B64)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint sum = lhs + rhs;
                    ctx.C = sum < lhs;
                    ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                    ctx.R4 = sum;
                }
                {
                    uint imm = 55;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0;
                    ctx.R0 = imm;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08067B6D;
                // Every DungeonRunFrameActions call in this method passes 55, including each pass
                // of the six-step scroll loops.
                Funcs.DungeonRunFrameActions(ctx);
                if (IsUnwinding && !TryResumeAt(0x08067B6C)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Only the zero result matters, so only Z is updated for this equality test.
                    uint rest = ctx.R4 - 2;
                    ctx.Z = rest == 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // A touch on the down arrow is ignored when the arrow was not drawn this
                        // frame.
                        uint downShown = ctx.R5;
                        ctx.Z = downShown == 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Rechecks R8 minus the offset before scrolling. When 8 or fewer rows
                        // remain, the offset stays put and the cursor is simply placed on the last
                        // row.
                        ctx.R0 = Loads.Word(ctx.R6, 437787160u);
                        ctx.R3 = ctx.R8;
                        ctx.R0 = ctx.R3 - ctx.R0;
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 8;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto SelectLastRow;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        // Runs the scroll animation. The function pointer stored at 0x0203B080 is
                        // called with R0 = 0, followed by one frame step, while R4 counts down
                        // from 5.
                        ctx.R5 = 0x0203B080;
                        ctx.R4 = 5;
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                HandleEvents(ctx);
                            }
                            // The pointer is reloaded on every pass rather than kept in a
                            // register, so the current word at 0x0203B080 is used each time.
                            ctx.R1 = Loads.Word(ctx.R5, 4031377481u);
                            {
                                uint imm = 0;
                                ctx.N = (int)imm < 0;
                                ctx.Z = imm == 0;
                                ctx.R0 = imm;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08067B8B;
                            Funcs._call_via_r1(ctx);
                            if (IsUnwinding && !TryResumeAt(0x08067B8A)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint imm = 55;
                                ctx.N = (int)imm < 0;
                                ctx.Z = imm == 0;
                                ctx.R0 = imm;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08067B91;
                            Funcs.DungeonRunFrameActions(ctx);
                            if (IsUnwinding && !TryResumeAt(0x08067B90)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R4 = ctx.R4 - 1;
                            {
                                uint lhs = ctx.R4;
                                uint rhs = 0;
                                uint result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.C = lhs >= rhs;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            }
                            // N != V after comparing with 0 is the signed test R4 < 0. With R4 at
                            // 0 the loop makes one more pass, and at -1 it stops, so the loop runs
                            // six times in total.
                            if (ctx.N != ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Jumps to ScrollDown, which the key path shares. It adds one to the
                        // offset and then falls into SelectLastRow.
                        goto ScrollDown;
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x020255F0;
                // Reads the halfword at 0x020255F0+4. The same halfword is tested for bit 0x40
                // later in the pass and again in the sub-menu loop.
                ctx.R1 = Loads.Halfword(ctx.R0 + 4, 1074282504u);
                ctx.R0 = 128;
                // ANDing with 128 isolates bit 7, so a nonzero result means the bit was set.
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CheckUpInput;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint imm = 1;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0;
                    ctx.R0 = imm;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08067BBF;
                // The cursor sound is played before the row check, so it plays whether the cursor
                // moves or the list scrolls.
                Funcs.PlayDungeonCursorSE(ctx);
                if (IsUnwinding && !TryResumeAt(0x08067BBE)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R1 = 0x0202EE10;
                ctx.R2 = 24;
                // Loads the cursor row sign-extended from +24. Only row 7, the last of eight
                // visible rows, takes the scroll branch; any other row moves the cursor.
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3508392221u);
                {
                    // Only Z is needed for the equality test against 7.
                    uint rest = ctx.R0 - 7;
                    ctx.Z = rest == 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto MoveCursorDown;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Uses the same bound as the touch path: the list scrolls only if more than 8
                // entries lie past the offset. Otherwise control falls to SelectLastRow with the
                // offset unchanged.
                ctx.R0 = Loads.Word(ctx.R6, 437787160u);
                ctx.R3 = ctx.R8;
                ctx.R0 = ctx.R3 - ctx.R0;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 8;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto SelectLastRow;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                // Runs the same six-pass animation through the pointer at 0x0203B080. Here it
                // falls through into ScrollDown instead of jumping there.
                ctx.R5 = 0x0203B080;
                ctx.R4 = 5;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    ctx.R1 = Loads.Word(ctx.R5, 4031377481u);
                    {
                        uint imm = 0;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0;
                        ctx.R0 = imm;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08067BDF;
                    Funcs._call_via_r1(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08067BDE)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint imm = 55;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0;
                        ctx.R0 = imm;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08067BE5;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08067BE4)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 1;
                    {
                        uint lhs = ctx.R4;
                        uint rhs = 0;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            // Adds one to the list offset. For example, 12 entries at offset 3 move to offset 4,
            // after which R8 minus the offset is 8, and the next redraw shows no down arrow.
            ScrollDown: ;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R6, 1613783088u);
                ctx.R0 = ctx.R0 + 1;
                Memory.Write32(ctx.R6, ctx.R0);
            // Both the scroll case and the cannot-scroll case land here. The cursor row R10
            // becomes 7 and the result code R7 becomes 0, so HandleChoice returns to ShowMenu and
            // redraws with the cursor on the last row.
            SelectLastRow: ;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R7 = 0;
                ctx.R0 = 7;
                ctx.R10 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto HandleChoice;
            // R1 still holds 0x0202EE10 from the row load above, so R0 becomes the menu block. R1
            // = 0 is passed as the second argument, whereas the sub-menu loop passes 1.
            MoveCursorDown: ;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint lhs = ctx.R1;
                    uint rhs = 0;
                    uint sum = lhs + rhs;
                    ctx.C = sum < lhs;
                    ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                {
                    uint imm = 0;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0;
                    ctx.R1 = imm;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08067C0D;
                Funcs.MoveMenuCursorDownWrapAround(ctx);
                if (IsUnwinding && !TryResumeAt(0x08067C0C)) {
                    return;
                }
            // R4 is still read here as the touch result. This point is reached both when key bit
            // 0x80 was clear and after a cursor move.
            CheckUpInput: ;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Touch result 1 is tested with the same zero-only compare used for result 2.
                    uint rest = ctx.R4 - 1;
                    ctx.Z = rest == 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // R7 is the up-arrow flag set this frame, and the touch is ignored when it
                        // is 0.
                        uint upShown = ctx.R7;
                        ctx.Z = upShown == 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // The offset is reread. At 0 the scroll is skipped, but the cursor is
                        // still set to row 0 and the menu redrawn.
                        ctx.R0 = Loads.Word(ctx.R6, 3490631694u);
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 0;
                            uint result = lhs - rhs;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            // Runs the six-pass animation through the function pointer at
                            // 0x0203B084, the word after the one used for scrolling down. The
                            // offset is then reduced by one.
                            ctx.R5 = 0x0203B084;
                            ctx.R4 = 5;
                            while (true) {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    HandleEvents(ctx);
                                }
                                ctx.R1 = Loads.Word(ctx.R5, 4031377481u);
                                {
                                    uint imm = 0;
                                    ctx.N = (int)imm < 0;
                                    ctx.Z = imm == 0;
                                    ctx.R0 = imm;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08067C27;
                                Funcs._call_via_r1(ctx);
                                if (IsUnwinding && !TryResumeAt(0x08067C26)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint imm = 55;
                                    ctx.N = (int)imm < 0;
                                    ctx.Z = imm == 0;
                                    ctx.R0 = imm;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08067C2D;
                                Funcs.DungeonRunFrameActions(ctx);
                                if (IsUnwinding && !TryResumeAt(0x08067C2C)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R4 = ctx.R4 - 1;
                                {
                                    uint lhs = ctx.R4;
                                    uint rhs = 0;
                                    uint result = lhs - rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.C = lhs >= rhs;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                }
                                if (ctx.N != ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R6, 1613783088u);
                            // Decrements the offset by one. The nonzero check above keeps it from
                            // going below 0 on this path.
                            ctx.R0 = ctx.R0 - 1;
                            Memory.Write32(ctx.R6, ctx.R0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Sets both the cursor row and the result code to 0, so HandleChoice
                        // redraws with the cursor on the top row.
                        ctx.R7 = 0;
                        ctx.R1 = 0;
                        ctx.R10 = ctx.R1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto HandleChoice;
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x020255F0;
                // This is the second key test on the same halfword, bit 0x40. On row 0 it is
                // handled like the touch up request.
                ctx.R1 = Loads.Halfword(ctx.R0 + 4, 1074282504u);
                ctx.R0 = 64;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint imm = 1;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0;
                        ctx.R0 = imm;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08067C57;
                    Funcs.PlayDungeonCursorSE(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08067C56)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R1 = 0x0202EE10;
                    ctx.R2 = 24;
                    // A sign-extended load of the cursor row, compared with 0 below.
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3508261147u);
                    {
                        uint cursorRow = ctx.R0;
                        ctx.Z = cursorRow == 0;
                    }
                    // A nonzero row moves the cursor with MoveMenuCursorUpWrapAround, while row 0
                    // takes the scroll-up path instead.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R6, 3490631694u);
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 0;
                            uint result = lhs - rhs;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R5 = 0x0203B084;
                            ctx.R4 = 5;
                            while (true) {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    HandleEvents(ctx);
                                }
                                ctx.R1 = Loads.Word(ctx.R5, 4031377481u);
                                {
                                    uint imm = 0;
                                    ctx.N = (int)imm < 0;
                                    ctx.Z = imm == 0;
                                    ctx.R0 = imm;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08067C73;
                                Funcs._call_via_r1(ctx);
                                if (IsUnwinding && !TryResumeAt(0x08067C72)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint imm = 55;
                                    ctx.N = (int)imm < 0;
                                    ctx.Z = imm == 0;
                                    ctx.R0 = imm;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08067C79;
                                Funcs.DungeonRunFrameActions(ctx);
                                if (IsUnwinding && !TryResumeAt(0x08067C78)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R4 = ctx.R4 - 1;
                                {
                                    uint lhs = ctx.R4;
                                    uint rhs = 0;
                                    uint result = lhs - rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.C = lhs >= rhs;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                }
                                if (ctx.N != ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R6, 1613783088u);
                            ctx.R0 = ctx.R0 - 1;
                            Memory.Write32(ctx.R6, ctx.R0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R7 = 0;
                        ctx.R3 = 0;
                        ctx.R10 = ctx.R3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto HandleChoice;
                    }
                    // Reached only for a nonzero row. R1 still holds 0x0202EE10 and becomes R0,
                    // with R1 = 0 as the second argument.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R1;
                        uint rhs = 0;
                        uint sum = lhs + rhs;
                        ctx.C = sum < lhs;
                        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                        ctx.R0 = sum;
                    }
                    {
                        uint imm = 0;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0;
                        ctx.R1 = imm;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08067CA1;
                    Funcs.MoveMenuCursorUpWrapAround(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08067CA0)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08067CA5;
                // The low byte of sub_80048C8's result gates the rest of the pass. If it is
                // nonzero, the loop restarts at once and the key bits at +2 are not read this
                // frame.
                Funcs.sub_80048C8(ctx);
                if (IsUnwinding && !TryResumeAt(0x08067CA4)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 tests only the low byte of the result. For example, a return
                // of 0x100 becomes 0 and does not restart the loop.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // continue returns to the top of the per-frame loop, which draws the cursor
                    // and arrows again.
                    continue;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x020255F0;
                // Reads the halfword at 0x020255F0+2. Bit 0x08 goes to StartPressed, bit 0x01 to
                // the confirm path and bit 0x02 to the cancel path. R1 keeps this halfword through
                // CheckCancel.
                ctx.R1 = Loads.Halfword(ctx.R0 + 2, 1074282504u);
                ctx.R0 = 8;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                // Bit 0x08 is tested before bits 0x01 and 0x02, so it takes precedence when
                // several are set in the same frame.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto StartPressed;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 1;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                // The confirm path is taken when bit 0x01 is set, or when the bit is clear but the
                // byte at menu+41 is nonzero.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                    ctx.R2 = 0x0202EE10;
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 41;
                    // Reads the byte at 0x0202EE10+41, which acts as a second confirm source.
                    ctx.R0 = Memory.Read8(ctx.R0, 3490172935u);
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 0;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckCancel;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08067CD1;
                // Confirming plays PlayDungeonConfirmationSE and sets result code 1, which
                // HandleChoice sends to the sub-menu path.
                Funcs.PlayDungeonConfirmationSE(ctx);
                if (IsUnwinding && !TryResumeAt(0x08067CD0)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R7 = 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto HandleChoice;
            // Reached only when neither confirm source is set. R2 still holds 0x0202EE10 from the
            // +41 check, and the +42 read below depends on it.
            CheckCancel: ;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 2;
                // R1 still holds the +2 halfword read before the bit 0x08 test.
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Bit 0x02 in the +2 halfword ends the loop with break, which leads to the
                    // cancel sound and result code 2.
                    break;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R2;
                ctx.R0 = ctx.R0 + 42;
                // The byte at menu+42 is the second cancel source. When it is also zero, the loop
                // moves on to the next frame.
                ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067CF5;
            Funcs.PlayDungeonCancelSE(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067CF4)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Result code 2 marks a cancel for HandleChoice.
            ctx.R7 = 2;
        // HandleChoice draws the cursor and runs one frame step, then dispatches on R7. Code 0
        // redraws through ShowMenu, 2 is a cancel, 3 leads to the summary, and any other value
        // opens the sub-menu. On every path that reaches this point, that other value is 1.
        HandleChoice: ;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            ctx.R4 = 0x0202EE10;
            {
                uint lhs = ctx.R4;
                uint rhs = 0;
                uint sum = lhs + rhs;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R0 = sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067CFF;
            // One final cursor draw and frame step run whatever the result code, before the
            // dispatch.
            Funcs.AddMenuCursorSprite(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067CFE)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint imm = 55;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R0 = imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067D05;
            Funcs.DungeonRunFrameActions(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067D04)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R7;
                uint rhs = 0;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // Result 0 needs nothing beyond a redraw.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ShowMenu;
            }
            // Only Z of R7 - 2 is needed to tell a cancel from the other codes.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint rest = ctx.R7 - 2;
                ctx.Z = rest == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto CheckSubMenu;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 2, 2, 2);
            ctx.R1 = 24;
            // The cursor row is copied into R10 so that the redraw after a refused cancel keeps
            // the cursor where it was.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1208502280u);
            ctx.R10 = ctx.R0;
            ctx.R0 = 0x0202F310;
            // A cancel goes on to the prompt only when the word at 0x0202F310 is at least the
            // value saved from R1. For example, a word of 2 against a saved 3 redraws the menu
            // without any prompt.
            ctx.R0 = Loads.Word(ctx.R0, 1116750480u);
            ctx.R2 = Loads.Word(ctx.R13 + 104, 3657488896u);
            {
                uint lhs = ctx.R0;
                uint rhs = ctx.R2;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // N == V is the signed greater-or-equal test; the opposite case goes back to ShowMenu.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ShowMenu;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x080FDFB8;
            // DisplayDungeonYesNoMessage_Async receives R0 = 0, R1 = the word loaded from
            // 0x080FDFB8, and R2 = 1.
            ctx.R1 = Loads.Word(ctx.R0, 570499585u);
            ctx.R0 = 0;
            {
                uint imm = 1;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R2 = imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067D2D;
            Funcs.DisplayDungeonYesNoMessage_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067D2C)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R0;
                uint rhs = 1;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // A return of exactly 1 leads to CloseMenu, and any other value redraws the menu.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto CloseMenu;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ShowMenu;
        // StartPressed calls sub_8083D1C and then sets result code 3, so HandleChoice goes to the
        // summary for the row under the cursor.
        StartPressed: ;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067D45;
            Funcs.sub_8083D1C(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067D44)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R7 = 3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto HandleChoice;
        // Code 3 computes the entry address directly, and any other code that reaches here takes
        // the sub-menu path that follows.
        CheckSubMenu: ;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R7;
                uint rhs = 3;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                ctx.R0 = 24;
                // The row is copied into R10 so that the redraw after the summary keeps the cursor
                // in place.
                ctx.R3 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1208174595u);
                ctx.R10 = ctx.R3;
                ctx.R0 = 0x0202F30C;
                ctx.R0 = Loads.Word(ctx.R0, 8388736u);
                // The entry index is the offset plus the cursor row, scaled by 4 into the pointer
                // array. For example, offset 3 and row 2 give index 5 and address R9+20, whose
                // pointer ShowSummary loads.
                ctx.R0 = ctx.R0 + ctx.R10;
                {
                    uint scaled = ctx.R0 << 2;
                    ctx.N = (int)scaled < 0;
                    ctx.Z = scaled == 0;
                    // C takes bit 30 of the unshifted index, the last bit that the shift by 2
                    // drops.
                    ctx.C = (ctx.R0 & 0x40000000U) != 0;
                    ctx.R0 = scaled;
                }
                ctx.R0 = ctx.R0 + ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ShowSummary;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 4, 1, 3);
            ctx.R2 = 24;
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1209026576u);
            ctx.R10 = ctx.R1;
            ctx.R0 = 0x0202F30C;
            // R4 = offset + row indexes the selected entry for the flag checks below, while R10
            // keeps the row for the next redraw.
            ctx.R0 = Loads.Word(ctx.R0, 1225738511u);
            {
                uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint sum = lhs + rhs;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R4 = sum;
            }
            ctx.R1 = 0x0202EE6C;
            ctx.R0 = 0;
            // Zeroes the word at 0x0202EE6C, then adds actions 41, 42 and 64 in that order, each
            // with R1 = 0. The disable calls below use the same numbers.
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = 41;
            {
                uint imm = 0;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R1 = imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067D7F;
            Funcs.AddActionToDungeonSubMenu(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067D7E)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 42;
            {
                uint imm = 0;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R1 = imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067D87;
            Funcs.AddActionToDungeonSubMenu(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067D86)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 64;
            {
                uint imm = 0;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R1 = imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067D8F;
            Funcs.AddActionToDungeonSubMenu(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067D8E)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 1, 1, 1);
            // Loads the selected entry's halfword and tests bit 0x8000, which is 128 shifted left
            // by 8. If the bit is set, action 41 is disabled; if it is clear, action 42 is.
            // Exactly one of the two calls runs.
            ctx.R0 = ctx.R4 << 2;
            ctx.R0 = ctx.R0 + ctx.R9;
            ctx.R0 = Loads.Word(ctx.R0, 595600256u);
            ctx.R0 = Loads.Halfword(ctx.R0, 35324443u);
            ctx.R3 = 128;
            ctx.R3 = ctx.R3 << 8;
            ctx.R1 = ctx.R3;
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto DisableAction42;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint imm = 41;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R0 = imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067DA9;
            Funcs.SetActionUnusableInDungeonSubMenu(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067DA8)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CheckActionFlags;
        // SubMenuConfirm is placed here but is reached only by a goto from the sub-menu loop,
        // after CanSubMenuItemBeChosen accepts a row. It sets result code 1.
        SubMenuConfirm: ;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067DB9;
            Funcs.PlayDungeonConfirmationSE(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067DB8)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R7 = 1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto SubMenuHandleChoice;
        // DisableAction42 is reached only from the bit-clear branch, and it then falls into
        // CheckActionFlags just as the other branch jumps there.
        DisableAction42: ;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint imm = 42;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R0 = imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067DC3;
            Funcs.SetActionUnusableInDungeonSubMenu(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067DC2)) {
                return;
            }
        // R6 keeps index*4 for SubMenuHandleChoice, which finds the entry again at R9+R6 after the
        // sub-menu closes.
        CheckActionFlags: ;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
            ctx.R0 = ctx.R4 << 2;
            ctx.R2 = ctx.R9;
            ctx.R1 = ctx.R0 + ctx.R2;
            ctx.R2 = Loads.Word(ctx.R1, 470162438u);
            // Action 41 is also disabled when the byte at entry+2 is nonzero, or when that byte is
            // zero and the byte at entry+4 is 64 or 65. For example, +2 = 0 with +4 = 66 goes
            // straight to ShowSubMenu.
            ctx.R1 = Memory.Read8(ctx.R2 + 2, 687876352u);
            ctx.R6 = ctx.R0;
            {
                uint lhs = ctx.R1;
                uint rhs = 0;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // This byte is checked only when the byte at entry+2 is zero.
                ctx.R1 = Memory.Read8(ctx.R2 + 4, 3489779713u);
                {
                    uint lhs = ctx.R1;
                    uint rhs = 64;
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R1;
                        uint rhs = 65;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    // If the byte is neither 64 nor 65, the extra disable is skipped and the
                    // sub-menu opens.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto ShowSubMenu;
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint imm = 41;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R0 = imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067DE3;
            Funcs.SetActionUnusableInDungeonSubMenu(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067DE2)) {
                return;
            }
        ShowSubMenu: ;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067DE7;
            // Calls sub_8045064, then CreateDungeonMenuSubWindow with the buffer at sp+4 and R1 =
            // 21.
            Funcs.sub_8045064(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067DE6)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R13 + 4;
            {
                uint imm = 21;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R1 = imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067DEF;
            Funcs.CreateDungeonMenuSubWindow(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067DEE)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 1, 1);
            // Sets up the sub-menu loop registers: R4 is the menu block, R5 the base of the key
            // halfwords at 0x020255F0, and R7 the address of menu+42 for the cancel test.
            ctx.R4 = 0x0202EE10;
            ctx.R5 = 0x020255F0;
            ctx.R7 = ctx.R4;
            ctx.R7 = ctx.R7 + 42;
            // Each pass draws the cursor and runs one frame step. Bits 0x80 and 0x40 at +4 move
            // the cursor with R1 = 1. Bits 0x01 and 0x02 at +2, together with the bytes at +41 and
            // +42, act as confirm and cancel. This loop has no list scrolling.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                {
                    uint lhs = ctx.R4;
                    uint rhs = 0;
                    uint sum = lhs + rhs;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < lhs;
                    ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08067DFD;
                Funcs.AddMenuCursorSprite(ctx);
                if (IsUnwinding && !TryResumeAt(0x08067DFC)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint imm = 55;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0;
                    ctx.R0 = imm;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08067E03;
                Funcs.DungeonRunFrameActions(ctx);
                if (IsUnwinding && !TryResumeAt(0x08067E02)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The +4 halfword is reread for each bit test rather than kept, and the +2
                // halfword is reread in the same way.
                ctx.R1 = Loads.Halfword(ctx.R5 + 4, 1074282504u);
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint imm = 1;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0;
                        ctx.R0 = imm;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08067E13;
                    Funcs.PlayDungeonCursorSE(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08067E12)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R4;
                        uint rhs = 0;
                        uint sum = lhs + rhs;
                        ctx.C = sum < lhs;
                        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                        ctx.R0 = sum;
                    }
                    {
                        uint imm = 1;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0;
                        ctx.R1 = imm;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08067E1B;
                    // R1 = 1 here, where the main list passes 0.
                    Funcs.MoveMenuCursorDownWrapAround(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08067E1A)) {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Halfword(ctx.R5 + 4, 1074282504u);
                ctx.R0 = 64;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint imm = 1;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0;
                        ctx.R0 = imm;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08067E2B;
                    Funcs.PlayDungeonCursorSE(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08067E2A)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R4;
                        uint rhs = 0;
                        uint sum = lhs + rhs;
                        ctx.C = sum < lhs;
                        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                        ctx.R0 = sum;
                    }
                    {
                        uint imm = 1;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0;
                        ctx.R1 = imm;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08067E33;
                    Funcs.MoveMenuCursorUpWrapAround(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08067E32)) {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Halfword(ctx.R5 + 2, 1074282504u);
                ctx.R0 = 1;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 + 41;
                    // With bit 0x01 clear, a nonzero byte at menu+41 still counts as a confirm
                    // request.
                    ctx.R0 = Memory.Read8(ctx.R0, 3490238472u);
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 0;
                        uint result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto SubMenuCheckCancel;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                {
                    uint imm = 24;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0;
                    ctx.R3 = imm;
                }
                // The row under the cursor is passed to CanSubMenuItemBeChosen, and a nonzero low
                // byte in its result jumps to SubMenuConfirm.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 4168611959u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08067E4F;
                Funcs.CanSubMenuItemBeChosen(ctx);
                if (IsUnwinding && !TryResumeAt(0x08067E4E)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result decides, as with sub_80048C8 above.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto SubMenuConfirm;
                }
                // A refused row plays the cancel sound and stays in the loop, falling into the
                // cancel checks for the same frame.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08067E59;
                Funcs.PlayDungeonCancelSE(ctx);
                if (IsUnwinding && !TryResumeAt(0x08067E58)) {
                    return;
                }
            // Also reached directly when neither confirm source was set.
            SubMenuCheckCancel: ;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Halfword(ctx.R5 + 2, 1074282504u);
                ctx.R0 = 2;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // R7 points at menu+42 here, so a nonzero byte there closes the sub-menu as a
                // cancel.
                ctx.R0 = Memory.Read8(ctx.R7, 3502690502u);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (!ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067E6D;
            Funcs.PlayDungeonCancelSE(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067E6C)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Cancelling the sub-menu sets result code 0, so SubMenuHandleChoice returns to
            // ShowMenu without touching any entry.
            ctx.R7 = 0;
        // Draws the cursor and runs one frame step, then acts on the sub-menu row at menu+24. Row
        // 0 sets bit 15 of the entry's halfword, row 1 clears it, and any other row opens the
        // summary for that entry.
        SubMenuHandleChoice: ;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R4 = 0x0202EE10;
            {
                uint lhs = ctx.R4;
                uint rhs = 0;
                uint sum = lhs + rhs;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R0 = sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067E77;
            Funcs.AddMenuCursorSprite(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067E76)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint imm = 55;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R0 = imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067E7D;
            Funcs.DungeonRunFrameActions(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067E7C)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R7;
                uint rhs = 0;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // R7 is 0 after a cancel and 1 after a confirm, and 0 goes straight back to ShowMenu.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ShowMenu;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 24;
            // The sub-menu row is read from the same +24 field the main list uses for its cursor.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3507409166u);
            {
                uint chosenAction = ctx.R0;
                ctx.Z = chosenAction == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 1, 1);
                ctx.R2 = ctx.R9;
                ctx.R0 = ctx.R6 + ctx.R2;
                ctx.R1 = Loads.Word(ctx.R0, 595600256u);
                // The entry pointer comes from R9+R6, and this halfword is the one the bit-15
                // checks read.
                ctx.R2 = Loads.Halfword(ctx.R1, 35324443u);
                ctx.R3 = 128;
                ctx.R3 = ctx.R3 << 8;
                {
                    uint lhs = ctx.R3;
                    uint rhs = 0;
                    uint sum = lhs + rhs;
                    ctx.C = sum < lhs;
                    ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                {
                    // ORs 0x8000 into the halfword to set bit 15. For example, 0x0123 becomes
                    // 0x8123.
                    uint merged = ctx.R0 | ctx.R2;
                    ctx.N = (int)merged < 0;
                    ctx.Z = merged == 0;
                    ctx.R0 = merged;
                }
                // Writes the 16-bit result back through the entry pointer in R1.
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto RefreshList;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint rest = ctx.R0 - 1;
                ctx.Z = rest == 0;
            }
            // Any row other than 0 and 1 goes to the summary.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto SummaryFromSubMenu;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 2, 1);
            ctx.R1 = ctx.R9;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R2 = Loads.Word(ctx.R0, 1258572548u);
            ctx.R0 = Loads.Halfword(ctx.R2, 471407641u);
            ctx.R3 = 0x7FFF;
            {
                uint lhs = ctx.R3;
                uint rhs = 0;
                uint sum = lhs + rhs;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R1 = sum;
            }
            {
                // Clears bit 15 with the mask 0x7FFF. For example, 0x8123 becomes 0x0123.
                uint masked = ctx.R0 & ctx.R1;
                ctx.N = (int)masked < 0;
                ctx.Z = masked == 0;
                ctx.R0 = masked;
            }
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
        // After a flag change, sub_8068310 runs with R0 = R8 and R1 = R9, the same call CloseMenu
        // makes, before the redraw.
        RefreshList: ;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            ctx.R1 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067EC5;
            Funcs.sub_8068310(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067EC4)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ShowMenu;
        // R6 + R9 is the address of the entry's pointer, the same form that CheckSubMenu builds
        // for code 3.
        SummaryFromSubMenu: ;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R1 = ctx.R9;
            {
                uint lhs = ctx.R6;
                uint rhs = ctx.R1;
                uint sum = lhs + rhs;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R0 = sum;
            }
        // ShowSummary loads the entry pointer from the array slot in R0, passes it to
        // ShowPokemonSummary, and then redraws the menu.
        ShowSummary: ;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ctx.R0 = Loads.Word(ctx.R0, 4174117067u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067ED7;
            Funcs.ShowPokemonSummary(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067ED6)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ShowMenu;
        // CloseMenu is entered at start-up, both after the clearing loop and when R8 is not
        // positive, and after the cancel prompt returns 1. It calls sub_8068310 with R8 and R9 and
        // then repeats the 0x0202F310 test. While that word is below the value saved from R1, the
        // menu opens again, so the normal return happens only once the word has reached it.
        CloseMenu: ;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            ctx.R1 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08067EE1;
            Funcs.sub_8068310(ctx);
            if (IsUnwinding && !TryResumeAt(0x08067EE0)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
            ctx.R0 = 0x0202F310;
            // This is the same signed compare as on the cancel path: a word below the saved value
            // sends control back to ShowMenu.
            ctx.R0 = Loads.Word(ctx.R0, 1116750480u);
            ctx.R2 = Loads.Word(ctx.R13 + 104, 3657488896u);
            {
                uint lhs = ctx.R0;
                uint rhs = ctx.R2;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ShowMenu;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releases the 108 bytes of locals so that R13 is back at the pushed words before the
            // pops.
            ctx.R13 = ctx.R13 + 108;
            {
                uint stackTop = ctx.R13;
                // Pops the three words pushed from R8–R10 into R3–R5 and then moves them back,
                // since a Thumb pop cannot target R8–R10 directly.
                ctx.R3 = Memory.Read32(stackTop, 1184974497u);
                ctx.R4 = Memory.Read32(stackTop + 4, 1184974497u);
                ctx.R5 = Memory.Read32(stackTop + 8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 3);
                ctx.R13 = stackTop + 12;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint stackTop = ctx.R13;
                // Pops the caller's R4–R7 in the order they were pushed.
                ctx.R4 = Memory.Read32(stackTop, 1191200512u);
                ctx.R5 = Memory.Read32(stackTop + 4, 1191200512u);
                ctx.R6 = Memory.Read32(stackTop + 8, 1191200512u);
                ctx.R7 = Memory.Read32(stackTop + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 4);
                ctx.R13 = stackTop + 16;
            }
            {
                uint stackTop = ctx.R13;
                // Pops the saved R14 into R0 rather than into R14, because it is used as the
                // branch target below.
                ctx.R0 = Memory.Read32(stackTop, 4077974288u);
                ctx.R13 = stackTop + 4;
            }
            {
                uint target = ctx.R0;
                // JumpCycles is charged, with bit 0 of the target passed as the Thumb flag.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the entry R14, ignoring bit 0, is a normal return to the
                // caller, and the C# method ends here.
                if ((target & ~1U) != returnAddress) {
                    // Any other target inside 0x08067A82 to 0x08067EFF, this method's own address
                    // range, raises JumpError. The unsigned subtraction makes lower targets wrap
                    // around: 0x08067000 gives 0xFFFFF57E, which is not below 0x47E.
                    if ((target & ~1U) - 0x08067A82U < 0x47EU) {
                        throw JumpError("ShowRecruitReleaseMenu", 0x08067EFA, target);
                    }
                    // Every other target goes to IndirectJump, which receives the full value with
                    // bit 0 included.
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
