/*
 * Runs a modal list menu: it shows the bytes that PrintMonTactics writes into a stack buffer, lets
 * the player move and scroll a cursor, opens a two-action sub-menu for the chosen row, and then
 * either stores that row's byte into a record reached through R8 or shows a description window. It
 * keeps doing this until an exit input ends it. All work goes through the register context ctx,
 * shared memory at fixed addresses such as the menu state at 0x202EE10 and the input halfwords at
 * 0x20255F0, and a 124-byte stack frame. That frame carries the scroll offset, the saved cursor,
 * the target pointer and a draw flag from one frame to the next. Each frame ends with
 * DungeonRunFrameActions. The outer loop rebuilds windows, list and menu state after any action
 * that changes them, and the inner loops poll input. Every callee is called with R14 set as its
 * return address, and an unwinding runtime may end this method after any call.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
    /// <summary>
    /// Takes its argument in R0 and keeps it in R5; the byte at R0+4 picks which table word becomes
    /// the target pointer. Saves R4–R10 and the return address on the stack and restores them in
    /// the epilogue before returning through the saved address.
    /// </summary>
    public static void ShowDungeonTacticsMenu(RecompContext ctx) {
// 0x080615EA
// Size: 0x372
uint returnAddress = ctx.R14 & 0xFFFFFFFE;
uint left, right, result;
// Charges the fetch cost of the entry block, then lets due scheduler events run before any state
// is touched; the same check recurs at the top of every loop.
Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
uint stackPointer = ctx.R13;
// Pushes R4–R7 and R14 as five words below SP, lowest register at the lowest address, which is the
// order the epilogue pops them back in.
uint pushAddress = stackPointer - 20;
Memory.Write32(pushAddress, ctx.R4);
Memory.Write32(pushAddress + 4, ctx.R5);
Memory.Write32(pushAddress + 8, ctx.R6);
Memory.Write32(pushAddress + 12, ctx.R7);
Memory.Write32(pushAddress + 16, ctx.R14);
Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 5);
ctx.R13 = stackPointer - 20;
// Thumb PUSH only takes low registers and LR, so R8–R10 are copied into R5–R7 and pushed as a
// second 12-byte block. The epilogue brings them back through R3–R5.
ctx.R7 = ctx.R10;
ctx.R6 = ctx.R9;
ctx.R5 = ctx.R8;
uint highStackPointer = ctx.R13;
uint highPushAddress = highStackPointer - 12;
Memory.Write32(highPushAddress, ctx.R5);
Memory.Write32(highPushAddress + 4, ctx.R6);
Memory.Write32(highPushAddress + 8, ctx.R7);
Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushAddress, 3);
ctx.R13 = highStackPointer - 12;
// Reserves 0x7C bytes of locals. Offsets 0..0x5F hold the block passed as R0 to DungeonShowWindows
// and CreateDungeonMenuSubWindow. SP+0x60 is the list buffer, 108 the scroll offset, 112 the saved
// cursor, 116 the target pointer and 120 the cursor-draw flag.
ctx.R13 = ctx.R13 - 0x7C;
left = ctx.R0;
right = 0;
// C is the unsigned carry and V the signed overflow of the add; with right = 0 both come out
// false, so this is a plain move of the argument into R5.
result = left + right;
ctx.C = result < left;
ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
ctx.R5 = result;
ctx.R4 = ctx.R13;
// memset(SP, 0, 0x60) clears the 96-byte block before its fields are filled. R4 keeps SP as the
// base for the halfword stores that follow the call.
ctx.R0 = ctx.R13;
ctx.R1 = 0x0;
result = 0x60;
ctx.N = (int)result < 0;
ctx.Z = result == 0;
ctx.R2 = result;

Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8061603;
Funcs.memset(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061602)) return;
Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 10, 9, 12, 2);
// Fills the cleared block. The words at offsets 4, 28, 52 and 76 lie 24 bytes apart and get 6, 3,
// 3 and 3. The halfwords at 8..18 get 2, 2, 0x12, 0xE, 0x12 and 2. The word at 20 gets 0x202F270,
// the address whose first four bytes are rewritten at the start of each outer pass.
ctx.R0 = 0x6;
Memory.Write32(ctx.R13 + 4, ctx.R0);
ctx.R1 = 0x2;
Memory.Write16(ctx.R4 + 8, (ushort)ctx.R1);
Memory.Write16(ctx.R4 + 10, (ushort)ctx.R1);
ctx.R2 = 0x12;
Memory.Write16(ctx.R4 + 12, (ushort)ctx.R2);
ctx.R0 = 0xE;
Memory.Write16(ctx.R4 + 14, (ushort)ctx.R0);
Memory.Write16(ctx.R4 + 16, (ushort)ctx.R2);
Memory.Write16(ctx.R4 + 18, (ushort)ctx.R1);
ctx.R0 = 0x202F270;
Memory.Write32(ctx.R13 + 20, ctx.R0);
ctx.R0 = 0x3;
Memory.Write32(ctx.R13 + 28, ctx.R0);
Memory.Write32(ctx.R13 + 52, ctx.R0);
Memory.Write32(ctx.R13 + 76, ctx.R0);
// With b the byte at argument+4, this reads the word at (word at 0x203B418) + 0x1357C + 4*b. For b
// = 2 the index adds 8, so the third word of that array is used. The result is kept at SP+116, and
// the word at its offset 0x70 becomes R8, the record that ApplyTactic writes into.
ctx.R0 = 0x203B418;
ctx.R1 = Loads.Word(ctx.R0, 0x800080);
ctx.R0 = Memory.Read8(ctx.R5 + 4, 0x4A3E4A3E);
ctx.R0 = ctx.R0 << 2;
ctx.R2 = 0x1357C;
ctx.R1 = ctx.R1 + ctx.R2;
left = ctx.R1;
right = ctx.R0;
result = left + right;
ctx.C = result < left;
ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
ctx.R1 = result;
ctx.R1 = Loads.Word(ctx.R1, 0x6F086F08);
Memory.Write32(ctx.R13 + 116, ctx.R1);
ctx.R0 = Loads.Word(ctx.R1 + 0x70, 0x21002100);
ctx.R8 = ctx.R0;
// The scroll offset at SP+108 and the saved cursor at SP+112 start at zero, so the first pass
// prints from offset 0 with the cursor on index 0.
ctx.R1 = 0x0;
Memory.Write32(ctx.R13 + 112, ctx.R1);
ctx.R2 = 0x0;
Memory.Write32(ctx.R13 + 108, ctx.R2);
// R10 points at the list buffer at SP+0x60 for the whole call. PrintMonTactics fills it, and the
// cursor index selects a byte in it.
ctx.R0 = ctx.R13 + 0x60;
ctx.R10 = ctx.R0;

// Outer loop: each pass rebuilds windows, list and menu state from the stack slots, then runs the
// inner input loop until something needs a rebuild or an exit. R7 is the flag that EndFrame reads:
// 0 repeats this loop and 1 leaves it.
while (true) {
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 3, 3, 3, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    // SP+120 = 1 lets EndFrame draw the cursor sprite; only ShowDescription clears it, for one
    // frame. R7 = 0 is what the scroll paths carry into EndFrame, so they repeat the loop.
    ctx.R1 = 0x1;
    Memory.Write32(ctx.R13 + 120, ctx.R1);
    ctx.R7 = 0x0;
    // Writes the bytes 1, 0, 0xA and 0 to the first four bytes at 0x202F270 before
    // DungeonShowWindows(SP, 1) uses the block that points there.
    ctx.R0 = 0x202F270;
    Memory.Write8(ctx.R0, (byte)ctx.R1);
    Memory.Write8(ctx.R0 + 1, (byte)ctx.R7);
    ctx.R1 = 0xA;
    Memory.Write8(ctx.R0 + 2, (byte)ctx.R1);
    Memory.Write8(ctx.R0 + 3, (byte)ctx.R7);
    ctx.R0 = ctx.R13;
    result = 0x1;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0;
    ctx.R1 = result;

    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8061661;
    Funcs.DungeonShowWindows(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061660)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
    // PrintMonTactics receives the scroll offset in R0, the buffer in R1, the record pointer R8 in
    // R2 and 0 in R3.
    ctx.R0 = Loads.Word(ctx.R13 + 108, 0x46424642);
    ctx.R1 = ctx.R10;
    ctx.R2 = ctx.R8;
    result = 0x0;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0;
    ctx.R3 = result;

    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x806166D;
    Funcs.PrintMonTactics(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806166C)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
    // Counts rows. R2 ends as the index of the first byte equal to 0xB in buffer[0..7], or 8 if
    // there is none. Example: bytes 4, 9, 0xB give R2 = 2, and a buffer starting with 0xB gives 0.
    ctx.R2 = 0x0;
    ctx.R1 = ctx.R10;
    ctx.R0 = Memory.Read8(ctx.R1, 0xD006D006);
    result = ctx.R0 - 0xB;
    ctx.Z = result == 0;
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        while (true) {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            ctx.R2 = ctx.R2 + 1;
            left = ctx.R2;
            right = 0x7;
            result = left - right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            // Exits when R2 > 7 in a signed compare, so at most eight bytes are checked and the
            // count never exceeds 8.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R0, 0xD1F8D1F8);
            result = ctx.R0 - 0xB;
            ctx.Z = result == 0;
            if (ctx.Z) {
                break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 4, 4, 7, 1);
    // Sets up the menu state at 0x202EE10. Halfword 26 gets the row count, 28 gets 8, 6 gets 0x10,
    // and the word at 0 and halfwords 4, 12, 14, 20, 30 and 32 get zero. Halfword 0x18 (24) is the
    // cursor index that the rest of this method reads.
    ctx.R4 = 0x202EE10;
    ctx.R1 = 0x0;
    Memory.Write16(ctx.R4 + 26, (ushort)ctx.R2);
    ctx.R0 = 0x8;
    Memory.Write16(ctx.R4 + 28, (ushort)ctx.R0);
    Memory.Write16(ctx.R4 + 30, (ushort)ctx.R1);
    Memory.Write16(ctx.R4 + 32, (ushort)ctx.R1);
    Memory.Write16(ctx.R4 + 4, (ushort)ctx.R1);
    ctx.R0 = 0x10;
    Memory.Write16(ctx.R4 + 6, (ushort)ctx.R0);
    Memory.Write16(ctx.R4 + 12, (ushort)ctx.R1);
    Memory.Write16(ctx.R4 + 14, (ushort)ctx.R1);
    Memory.Write16(ctx.R4 + 20, (ushort)ctx.R1);
    Memory.Write32(ctx.R4, ctx.R1);
    ctx.R0 = ctx.R4;
    // ResetTouchScreenMenuInput receives 0x202EE10+0x28. Bytes 0x29 and 0x2A of the menu state are
    // polled later alongside input bits 0x1 and 0x2.
    left = ctx.R0;
    right = 0x28;
    result = left + right;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0;
    ctx.C = result < left;
    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
    ctx.R0 = result;

    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80616A9;
    Funcs.ResetTouchScreenMenuInput(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80616A8)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    // sub_80137B0 is called with R0 = 0x202EE10 and R1 = 0, after the fields above are in place.
    left = ctx.R4;
    right = 0x0;
    result = left + right;
    ctx.C = result < left;
    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
    ctx.R0 = result;
    result = 0x0;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0;
    ctx.R1 = result;

    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80616B1;
    Funcs.sub_80137B0(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80616B0)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
    // Copies the low halfword of SP+112 into the cursor at offset 0x18, so a rebuild keeps the
    // cursor on the row it was on, or on row 7 or 0 after a scroll. R9 holds 0x202EE10 and R6 the
    // buffer during the inner loop.
    ctx.R2 = ctx.R13 + 112;
    ctx.R2 = Loads.Halfword(ctx.R2, 0x46A146A1);
    Memory.Write16(ctx.R4 + 24, (ushort)ctx.R2);
    ctx.R9 = ctx.R4;
    ctx.R6 = ctx.R10;
    // Inner loop, one pass per frame: draws the cursor and arrows, runs a frame, then tests bits
    // 0x80 and 0x40 of the halfword at 0x20255F0+4 and bits 0x8, 0x1 and 0x2 of the one at +2.
    // Plain cursor moves stay in this loop; scrolling, bit 0x8, a selection and an exit input all
    // reach EndFrame.
    while (true) {
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        ctx.R0 = ctx.R9;

        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80616C1;
        Funcs.AddMenuCursorSprite(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80616C0)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        // A down arrow is shown when buffer[8], the byte just past the eight visible rows, is not
        // 0xB.
        ctx.R0 = Memory.Read8(ctx.R6 + 8, 0xD001D001);
        left = ctx.R0;
        right = 0xB;
        result = left - right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = left >= right;
        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80616CB;
            Funcs.ShowDownArrowSprite(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80616CA)) return;
        }

        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        // An up arrow is shown whenever the scroll offset at SP+108 is non-zero.
        ctx.R0 = Loads.Word(ctx.R13 + 108, 0xD001D001);
        left = ctx.R0;
        right = 0x0;
        result = left - right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = left >= right;
        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80616D5;
            Funcs.ShowUpArrowSprite(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80616D4)) return;
        }

        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // DungeonRunFrameActions(0x3D) advances one frame. The same call with 0x3D closes every
        // frame this method waits on, including the scroll transition frames.
        result = 0x3D;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.R0 = result;

        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80616DB;
        Funcs.DungeonRunFrameActions(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80616DA)) return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
        // Bit 0x80 of the halfword at 0x20255F0+4 plays PlayDungeonCursorSE(1) and moves the
        // cursor down.
        ctx.R0 = 0x20255F0;
        ctx.R1 = Loads.Halfword(ctx.R0 + 4, 0x40084008);
        ctx.R0 = 0x80;
        ctx.R0 = ctx.R0 & ctx.R1;
        left = ctx.R0;
        right = 0x0;
        result = left - right;
        ctx.Z = result == 0;
        ctx.C = left >= right;
        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            result = 0x1;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80616ED;
            Funcs.PlayDungeonCursorSE(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80616EC)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = ctx.R9;
            ctx.R2 = 0x18;
            // On row 7 the list scrolls instead of the cursor wrapping. On any other row,
            // MoveMenuCursorDownWrapAround(R9, 0) moves the cursor.
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0xD120D120);
            left = ctx.R0;
            right = 0x7;
            result = left - right;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // If buffer[8] is 0xB there is nothing below, so the scroll is skipped. The cursor
                // is still saved as 7 and the list is rebuilt.
                ctx.R0 = Memory.Read8(ctx.R6 + 8, 0xD00ED00E);
                result = ctx.R0 - 0xB;
                ctx.Z = result == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 0, 2);
                    // Scroll down: R5 = offset + 1. Before it is stored, six frames run, each
                    // calling the function whose address is the word at 0x203B080 with R0 = 0 and
                    // then DungeonRunFrameActions. R6 is overwritten with that address here; the
                    // next outer pass sets R6 = R10 again.
                    ctx.R5 = Loads.Word(ctx.R13 + 108, 0x4E0C4E0C);
                    left = ctx.R5;
                    right = 0x1;
                    result = left + right;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R5 = result;
                    ctx.R6 = 0x203B080;
                    ctx.R4 = 0x5;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R1 = Loads.Word(ctx.R6, 0xF04FF04F);
                        result = 0x0;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R0 = result;

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806170D;
                        Funcs._call_via_r1(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806170C)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        result = 0x3D;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R0 = result;

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061713;
                        Funcs.DungeonRunFrameActions(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061712)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 - 1;
                        left = ctx.R4;
                        right = 0x0;
                        result = left - right;
                        ctx.N = (int)result < 0;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        // Stops once R4 has been decremented below zero. R4 starts at 5, so the
                        // body runs for R4 = 5, 4, 3, 2, 1 and 0, six times.
                        if (ctx.N != ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    // The new scroll offset is stored only after the six transition frames, so
                    // PrintMonTactics sees it on the next outer pass.
                    Memory.Write32(ctx.R13 + 108, ctx.R5);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                // Saves cursor 7 and jumps to EndFrame with R7 still 0, so the outer loop reprints
                // the list at the new offset with the cursor on the last row.
                ctx.R0 = 0x7;
                Memory.Write32(ctx.R13 + 112, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto EndFrame;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            result = 0x0;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R1 = result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8061741;
            Funcs.MoveMenuCursorDownWrapAround(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061740)) return;
        }

        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
        ctx.R0 = 0x20255F0;
        // Bit 0x40 mirrors the down handling. On row 0 with a non-zero offset, the list scrolls up
        // by one, using the word at 0x203B084 for the six frames. On row 0 with offset 0, the
        // cursor is saved as 0 and the list rebuilt. Otherwise MoveMenuCursorUpWrapAround moves
        // the cursor.
        ctx.R1 = Loads.Halfword(ctx.R0 + 4, 0x40084008);
        ctx.R0 = 0x40;
        ctx.R0 = ctx.R0 & ctx.R1;
        left = ctx.R0;
        right = 0x0;
        result = left - right;
        ctx.Z = result == 0;
        ctx.C = left >= right;
        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            result = 0x1;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8061753;
            Funcs.PlayDungeonCursorSE(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061752)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R1 = 0x202EE10;
            ctx.R2 = 0x18;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0xD11BD11B);
            result = ctx.R0;
            ctx.Z = result == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 108, 0xD00ED00E);
                result = ctx.R0;
                ctx.Z = result == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    // R5 = offset - 1. The offset was checked to be non-zero, so the result is
                    // never below zero.
                    ctx.R5 = ctx.R0;
                    left = ctx.R5;
                    right = 0x1;
                    result = left - right;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    ctx.R5 = result;
                    ctx.R6 = 0x203B084;
                    ctx.R4 = 0x5;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R1 = Loads.Word(ctx.R6, 0xF04FF04F);
                        result = 0x0;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R0 = result;

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061773;
                        Funcs._call_via_r1(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061772)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        result = 0x3D;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R0 = result;

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061779;
                        Funcs.DungeonRunFrameActions(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061778)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 - 1;
                        left = ctx.R4;
                        right = 0x0;
                        result = left - right;
                        ctx.N = (int)result < 0;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        if (ctx.N != ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R13 + 108, ctx.R5);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                ctx.R1 = 0x0;
                Memory.Write32(ctx.R13 + 112, ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto EndFrame;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R1 still holds 0x202EE10 from the cursor load, so this passes the menu state as R0
            // to MoveMenuCursorUpWrapAround with R1 = 0.
            left = ctx.R1;
            right = 0x0;
            result = left + right;
            ctx.C = result < left;
            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
            ctx.R0 = result;
            result = 0x0;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R1 = result;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806179D;
            Funcs.MoveMenuCursorUpWrapAround(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806179C)) return;
        }

        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
        // Tests bit 0x8 of the halfword at 0x20255F0+2. The shift pair keeps the low 16 bits, so
        // R5 ends as 0 or 8. R1 keeps the whole halfword for the tests at CheckAButton and
        // CheckBButton.
        ctx.R4 = 0x20255F0;
        ctx.R1 = Loads.Halfword(ctx.R4 + 2, 0x40084008);
        ctx.R0 = 0x8;
        ctx.R0 = ctx.R0 & ctx.R1;
        ctx.R0 = ctx.R0 << 16;
        ctx.R5 = ctx.R0 >> 16;
        result = ctx.R5;
        ctx.Z = result == 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CheckAButton;
        }
        // Bit 0x8 path: reads the row byte buffer[cursor], saves the cursor, plays
        // PlayDungeonStartButtonSE and passes that byte to ShowTacticDescriptionWindow. It then
        // falls into KeepMenuOpen, so the list is rebuilt.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 3, 1, 2);
        ctx.R2 = ctx.R9;
        ctx.R1 = 0x18;
        ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 0x18111811);
        ctx.R2 = ctx.R10;
        left = ctx.R2;
        right = ctx.R0;
        result = left + right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < left;
        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
        ctx.R1 = result;
        ctx.R4 = Memory.Read8(ctx.R1, 0xF022F022);
        Memory.Write32(ctx.R13 + 112, ctx.R0);

        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80617BF;
        Funcs.PlayDungeonStartButtonSE(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80617BE)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        left = ctx.R4;
        right = 0x0;
        result = left + right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < left;
        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
        ctx.R0 = result;

        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80617C5;
        Funcs.ShowTacticDescriptionWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80617C4)) return;
// Shared tail for every path that keeps the menu. R7 = 0 makes EndFrame start another outer pass,
// which rebuilds the list from the saved scroll offset and cursor.
KeepMenuOpen: ;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        ctx.R7 = 0x0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto EndFrame;
// Reached from the sub-menu once CanSubMenuItemBeChosen allows the choice. The sub-menu cursor at
// 0x202EE10+0x18 picks the action: 0 goes to ApplyTactic with R4 = 0, and any other value goes to
// ShowDescription.
ConfirmTactic: ;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80617D1;
        Funcs.PlayDungeonConfirmationSE(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80617D0)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        ctx.R0 = ctx.R9;
        ctx.R1 = 0x18;
        ctx.R4 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xD000D000);
        left = ctx.R4;
        right = 0x0;
        result = left - right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = left >= right;
        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ShowDescription;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto ApplyTactic;
// A row is selected when bit 0x1 of the +2 halfword is set or byte 0x29 of the menu state is
// non-zero. Otherwise control tests the exit inputs at CheckBButton, with R2 = 0x202EE10.
CheckAButton: ;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = 0x1;
        ctx.R0 = ctx.R0 & ctx.R1;
        result = ctx.R0;
        ctx.Z = result == 0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R2 = 0x202EE10;
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x29;
            ctx.R0 = Memory.Read8(ctx.R0, 0xD100D100);
            result = ctx.R0;
            ctx.Z = result == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto CheckBButton;
            }
        }
        // Selection: R7 = buffer[cursor] is the picked row's byte, which ApplyTactic and
        // ShowDescription use after the sub-menu closes. The cursor is saved so the list comes
        // back on the same row.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 3, 1, 2);
        ctx.R2 = ctx.R9;
        ctx.R0 = 0x18;
        ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 0x18501850);
        ctx.R2 = ctx.R10;
        left = ctx.R2;
        right = ctx.R1;
        result = left + right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < left;
        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
        ctx.R0 = result;
        ctx.R7 = Memory.Read8(ctx.R0, 0xF001F001);
        Memory.Write32(ctx.R13 + 112, ctx.R1);

        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8061807;
        Funcs.ResetDungeonMenu(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061806)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x806180B;
        Funcs.PlayDungeonConfirmationSE(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806180A)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
        // Stores R5 at 0x202EE6C. R5 was last set by the bit-0x8 test, which had to be zero for
        // this path to run.
        ctx.R0 = 0x202EE6C;
        Memory.Write32(ctx.R0, ctx.R5);
        // Builds the sub-menu with action 0x2F and then 0xC. If CheckVariousStatuses2(target
        // pointer, 1) returns a non-zero low byte, 0x2F is marked unusable.
        ctx.R0 = 0x2F;
        result = 0x0;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.R1 = result;

        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8061817;
        Funcs.AddActionToDungeonSubMenu(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061816)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = 0xC;
        result = 0x0;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.R1 = result;

        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x806181F;
        Funcs.AddActionToDungeonSubMenu(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806181E)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        ctx.R0 = Loads.Word(ctx.R13 + 116, 0xF00FF00F);
        result = 0x1;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.R1 = result;

        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8061827;
        Funcs.CheckVariousStatuses2(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061826)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R0 << 24;
        left = ctx.R0;
        right = 0x0;
        result = left - right;
        ctx.Z = result == 0;
        ctx.C = left >= right;
        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            result = 0x2F;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8061833;
            Funcs.SetActionUnusableInDungeonSubMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061832)) return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // CreateDungeonMenuSubWindow(SP, 0x16) opens the sub-menu using the stack block.
        // Afterwards R5 = 0x202EE10, R6 takes the input base 0x20255F0 from R4, and R4 =
        // 0x202EE10+0x2A for the polling loop.
        ctx.R0 = ctx.R13;
        result = 0x16;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.R1 = result;

        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x806183B;
        Funcs.CreateDungeonMenuSubWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806183A)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
        ctx.R5 = 0x202EE10;
        ctx.R6 = ctx.R4;
        ctx.R4 = ctx.R5;
        ctx.R4 = ctx.R4 + 0x2A;
        // Sub-menu loop, one frame per pass: draws the cursor, runs a frame, and moves the
        // sub-menu cursor on bits 0x80 and 0x40 with R1 = 1. It then handles a selection or a
        // request to leave.
        while (true) {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            left = ctx.R5;
            right = 0x0;
            result = left + right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < left;
            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
            ctx.R0 = result;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8061849;
            Funcs.AddMenuCursorSprite(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061848)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            result = 0x3D;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806184F;
            Funcs.DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806184E)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Loads.Halfword(ctx.R6 + 4, 0x40084008);
            ctx.R0 = 0x80;
            ctx.R0 = ctx.R0 & ctx.R1;
            left = ctx.R0;
            right = 0x0;
            result = left - right;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                result = 0x1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806185F;
                Funcs.PlayDungeonCursorSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806185E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                left = ctx.R5;
                right = 0x0;
                result = left + right;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
                result = 0x1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R1 = result;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8061867;
                Funcs.MoveMenuCursorDownWrapAround(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061866)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Loads.Halfword(ctx.R6 + 4, 0x40084008);
            ctx.R0 = 0x40;
            ctx.R0 = ctx.R0 & ctx.R1;
            left = ctx.R0;
            right = 0x0;
            result = left - right;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                result = 0x1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8061877;
                Funcs.PlayDungeonCursorSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061876)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                left = ctx.R5;
                right = 0x0;
                result = left + right;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
                result = 0x1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R1 = result;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806187F;
                Funcs.MoveMenuCursorUpWrapAround(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806187E)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Loads.Halfword(ctx.R6 + 2, 0x40084008);
            ctx.R0 = 0x1;
            ctx.R0 = ctx.R0 & ctx.R1;
            left = ctx.R0;
            right = 0x0;
            result = left - right;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            // A selection is tried when bit 0x1 of the +2 halfword is set or byte 0x29 is
            // non-zero. Otherwise only the leave check runs.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 0x29;
                ctx.R0 = Memory.Read8(ctx.R0, 0xD008D008);
                left = ctx.R0;
                right = 0x0;
                result = left - right;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto SubMenuCheckCancel;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            result = 0x18;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R1 = result;
            // CanSubMenuItemBeChosen receives the sub-menu cursor. A non-zero low byte in its
            // result jumps to ConfirmTactic and leaves this loop. A refusal plays
            // PlayDungeonCancelSE and keeps the sub-menu open.
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0xFB51FB51);

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806189B;
            Funcs.CanSubMenuItemBeChosen(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806189A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            left = ctx.R0;
            right = 0x0;
            result = left - right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ConfirmTactic;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80618A5;
            Funcs.PlayDungeonCancelSE(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80618A4)) return;
// Bit 0x2 or a non-zero byte at 0x202EE10+0x2A leaves the sub-menu, plays PlayDungeonCancelSE and
// returns to the list through KeepMenuOpen.
SubMenuCheckCancel: ;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Loads.Halfword(ctx.R6 + 2, 0x40084008);
            ctx.R0 = 0x2;
            ctx.R0 = ctx.R0 & ctx.R1;
            left = ctx.R0;
            right = 0x0;
            result = left - right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4, 0xD0C6D0C6);
            left = ctx.R0;
            right = 0x0;
            result = left - right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            if (!ctx.Z) {
                break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80618B9;
        Funcs.PlayDungeonCancelSE(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80618B8)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto KeepMenuOpen;
// Plays sound 0x133, then writes into the record at R8. Byte 0x94 gets the row byte R7 and byte
// 0x78 gets 6. Words 0x80 and 0x84 and halfword 0x7C get R4, which is 0 on this path. Example:
// choosing a row whose byte is 3 stores 3 at R8+0x94.
ApplyTactic: ;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        ctx.R0 = 0x133;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80618CB;
        Funcs.PlaySoundEffect(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80618CA)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 5, 6, 0, 1);
        ctx.R0 = ctx.R8;
        ctx.R0 = ctx.R0 + 0x94;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R1 = ctx.R8;
        ctx.R1 = ctx.R1 + 0x78;
        ctx.R0 = 0x6;
        Memory.Write8(ctx.R1, (byte)ctx.R0);
        ctx.R0 = ctx.R8;
        ctx.R0 = ctx.R0 + 0x80;
        Memory.Write32(ctx.R0, ctx.R4);
        ctx.R0 = ctx.R0 + 4;
        Memory.Write32(ctx.R0, ctx.R4);
        // R0 steps back from 0x84 by 8 to 0x7C for the halfword store.
        ctx.R0 = ctx.R0 - 8;
        Memory.Write16(ctx.R0, (ushort)ctx.R4);
        ctx.R2 = ctx.R8;
        // If byte 7 of the record is zero, AIMovement(target pointer from SP+116, 1) runs before
        // the menu reopens; otherwise the menu reopens at once.
        ctx.R0 = Memory.Read8(ctx.R2 + 7, 0xD000D000);
        left = ctx.R0;
        right = 0x0;
        result = left - right;
        ctx.Z = result == 0;
        ctx.C = left >= right;
        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto KeepMenuOpen;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        ctx.R0 = Loads.Word(ctx.R13 + 116, 0xF019F019);
        result = 0x1;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.R1 = result;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80618F9;
        Funcs.AIMovement(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80618F8)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto KeepMenuOpen;
// Shows the description for the row byte in R7 and clears SP+120, so EndFrame skips
// AddMenuCursorSprite for this frame. The next outer pass sets the flag back to 1.
ShowDescription: ;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        left = ctx.R7;
        right = 0x0;
        result = left + right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < left;
        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
        ctx.R0 = result;

        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8061907;
        Funcs.ShowTacticDescriptionWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061906)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
        ctx.R0 = 0x0;
        Memory.Write32(ctx.R13 + 120, ctx.R0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto KeepMenuOpen;
// Bit 0x2 of the +2 halfword, or a non-zero byte 0x2A at 0x202EE10, breaks out of the inner loop
// toward the exit. With neither, the inner loop runs another frame.
CheckBButton: ;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = 0x2;
        ctx.R0 = ctx.R0 & ctx.R1;
        left = ctx.R0;
        right = 0x0;
        result = left - right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = left >= right;
        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        ctx.R0 = ctx.R2;
        ctx.R0 = ctx.R0 + 0x2A;
        ctx.R0 = Memory.Read8(ctx.R0, 0xD100D100);
        left = ctx.R0;
        right = 0x0;
        result = left - right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = left >= right;
        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    // Exit path: plays the cancel sound, then sets R7 = 1 so EndFrame leaves the outer loop after
    // finishing this frame.
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8061925;
    Funcs.PlayDungeonCancelSE(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061924)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    ctx.R7 = 0x1;
// Common end of a frame. Draws the cursor unless SP+120 is 0 and runs one frame. It then leaves
// the outer loop when R7 is non-zero, or starts a new outer pass when R7 is 0.
EndFrame: ;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    ctx.R1 = Loads.Word(ctx.R13 + 120, 0xD002D002);
    left = ctx.R1;
    right = 0x0;
    result = left - right;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0;
    ctx.C = left >= right;
    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        ctx.R0 = 0x202EE10;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8061933;
        Funcs.AddMenuCursorSprite(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061932)) return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    result = 0x3D;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0;
    ctx.R0 = result;

    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8061939;
    Funcs.DungeonRunFrameActions(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061938)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    left = ctx.R7;
    right = 0x0;
    result = left - right;
    ctx.Z = result == 0;
    ctx.C = left >= right;
    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        break;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}

// After the loop, sub_803EAF0(0, 0) is called before the stack frame is released.
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = 0x0;
result = 0x0;
ctx.N = (int)result < 0;
ctx.Z = result == 0;
ctx.R1 = result;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8061947;
Funcs.sub_803EAF0(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8061946)) return;
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
// Releases the 124 bytes of locals, then pops the high-register block into R3–R5 and moves it to
// R8–R10, in the reverse of the entry sequence.
ctx.R13 = ctx.R13 + 124;
uint highPopAddress = ctx.R13;
ctx.R3 = Memory.Read32(highPopAddress, 0x46A146A1);
ctx.R4 = Memory.Read32(highPopAddress + 4, 0x46A146A1);
ctx.R5 = Memory.Read32(highPopAddress + 8, 0x46A146A1);
Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopAddress, 3);
ctx.R13 = highPopAddress + 12;
ctx.R8 = ctx.R3;
ctx.R9 = ctx.R4;
ctx.R10 = ctx.R5;
uint popAddress = ctx.R13;
// Pops the saved R4–R7. The word after them is the R14 pushed at entry, which is read into R0 as
// the return target.
ctx.R4 = Memory.Read32(popAddress, 0x47004700);
ctx.R5 = Memory.Read32(popAddress + 4, 0x47004700);
ctx.R6 = Memory.Read32(popAddress + 8, 0x47004700);
ctx.R7 = Memory.Read32(popAddress + 12, 0x47004700);
Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 4);
ctx.R13 = popAddress + 16;
uint returnSlot = ctx.R13;
ctx.R0 = Memory.Read32(returnSlot, 0);
ctx.R13 = returnSlot + 4;
uint target = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
// A target equal to the entry R14 is a normal return. Any other target inside this method, for
// example 0x8061600 (0x16 past 0x80615EA, below 0x372), raises JumpError. Anything else is passed
// to Recomp.IndirectJump.
if ((target & 0xFFFFFFFE) != returnAddress) {
    if ((target & 0xFFFFFFFE) - 0x80615EA < 0x372) {
        throw Recomp.JumpError("ShowDungeonTacticsMenu", 0x8061954, target);
    }
    Recomp.IndirectJump(ctx, target);
}
    }
    }
}
