/*
 * Shows a window for the byte passed in R0 and then runs a per-frame input loop until a cancel or
 * confirm ends it. The window holds a heading made by CopyTacticsNameToBuffer and the text from
 * GetTacticsDescription. A 0x88-byte stack frame holds all shared state: a menu input block at
 * SP+4 (reset by ResetTouchScreenMenuInput, then filled by GetTouchScreenMenuInput), a window
 * block at SP+0x10, a four-byte record at SP+0x80, and at SP+0x84 a saved pointer to SP+0x70. R4
 * records which way the loop ended, and R5 keeps the result of PrepareStatusStringArrays. A
 * confirm with a nonzero R5 opens ShowStatusesDescriptionMenu and then rebuilds the whole window;
 * any other exit waits a few frames and returns.
 */
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// The argument arrives in ctx.R0, the emulated stack pointer is ctx.R13 and the return
        /// address is ctx.R14; all state is kept in ctx and guest memory, not in C# locals.
        /// </summary>
        public static void ShowTacticDescriptionWindow(RecompContext ctx) {
            // The low bit of R14 is cleared so that the final jump target can be compared as a
            // plain address, whatever its mode bit.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEU;
            // Each block adds its fetch cost to Scheduler.Cycles, and once the count reaches
            // NextEvent, pending events run before the block continues.
            Scheduler.Cycles += CPUTiming.ROMFetch(12, 3, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint var_R13_i0 = ctx.R13;
            // Pushes R4-R7 and R14 as five words, with the lowest register at the lowest address,
            // then moves SP down by 0x14.
            uint var_800D532 = var_R13_i0 - 0x00000014U;
            Memory.Write32(var_800D532, ctx.R4);
            Memory.Write32(var_800D532 + 0x00000004U, ctx.R5);
            Memory.Write32(var_800D532 + 0x00000008U, ctx.R6);
            Memory.Write32(var_800D532 + 0x0000000CU, ctx.R7);
            Memory.Write32(var_800D532 + 0x00000010U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_800D532, 5);
            ctx.R13 = var_R13_i0 - 0x00000014U;
            // R8-R10 can only be saved by copying them into R5-R7 first. This second push stores
            // them in the order R8, R9, R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint var_R13_i1 = ctx.R13;
            uint var_800D531 = var_R13_i1 - 0x0000000CU;
            Memory.Write32(var_800D531, ctx.R5);
            Memory.Write32(var_800D531 + 0x00000004U, ctx.R6);
            Memory.Write32(var_800D531 + 0x00000008U, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_800D531, 3);
            ctx.R13 = var_R13_i1 - 0x0000000CU;
            // Reserves 0x88 bytes. The epilogue releases exactly this amount before popping, so
            // the two must stay equal.
            ctx.R13 = ctx.R13 - 0x00000088U;
            // The shift left then right by 24 keeps only the low byte, so an incoming 0x1234
            // becomes 0x34. That value is kept in R10 for the whole function.
            ctx.R0 = ctx.R0 << 24 & 0xFFFFFFFF;
            ctx.R0 = ctx.R0 >> 24 & 0xFFFFFFFF;
            ctx.R10 = ctx.R0;
            ctx.R0 = ctx.R13;
            { uint __a = ctx.R0; uint __b = 0x00000070U; uint __sum = __a + __b; ctx.C = __sum < __a; ctx.V = (((__a ^ __sum) & (__b ^ __sum)) & 0x80000000) != 0; ctx.R0 = __sum; }
            // The pointer SP+0x70 is saved in the frame. R0-R3 are overwritten by every call, so
            // it is reloaded from SP+0x84 each time it is needed.
            Memory.Write32(ctx.R13 + 0x00000084U, ctx.R0);
            ctx.R0 = ctx.R13 + 0x00000010U;
            // The loop uses R8 as the window block pointer, R9 as a zero constant, R7 as the input
            // block and R6 as the record at SP+0x80.
            ctx.R8 = ctx.R0;
            { uint __tmp = 0x00000000U; ctx.N = (__tmp >> 31) != 0; ctx.Z = __tmp == 0U; ctx.R0 = __tmp; }
            ctx.R9 = ctx.R0;
            ctx.R7 = ctx.R13 + 0x00000004U;
            ctx.R6 = ctx.R13 + 0x00000080U;
            // The window is rebuilt from here. The code comes back here after
            // ShowStatusesDescriptionMenu returns.
            nextEntry:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R0 = ctx.R13 + 0x00000004U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // R14 gets the odd return address before each call. If a callee starts unwinding and
            // execution cannot resume at the even address, this function returns at once without
            // running its epilogue.
            ctx.R14 = 0x8062773U;
            Funcs.ResetTouchScreenMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062772U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x8062779U;
            Funcs.sub_80140B4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062778U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 5, 5, 0, 0);
            ctx.R0 = ctx.R8;
            Memory.Write32(ctx.R0 + 0x00000014U, ctx.R6);
            ctx.R1 = 0x00000001U;
            ctx.R0 = ctx.R13 + 0x00000080U;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = ctx.R9;
            Memory.Write8(ctx.R6 + 0x00000001U, (byte)ctx.R0);
            { uint __tmp = 0x00000010U; ctx.N = (__tmp >> 31) != 0; ctx.Z = __tmp == 0U; ctx.R0 = __tmp; }
            Memory.Write8(ctx.R6 + 0x00000002U, (byte)ctx.R0);
            ctx.R0 = ctx.R9;
            Memory.Write8(ctx.R6 + 0x00000003U, (byte)ctx.R0);
            ctx.R0 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x8062795U;
            Funcs.DungeonShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062794U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { uint __tmp = 0x00000000U; ctx.N = (__tmp >> 31) != 0; ctx.Z = __tmp == 0U; ctx.R0 = __tmp; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x806279BU;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806279AU)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // Passes a fixed address in R0 and the byte argument from R10 in R1.
            ctx.R0 = 0x0202DE58U;
            ctx.R1 = ctx.R10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x80627A3U;
            Funcs.CopyTacticsNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80627A2U)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            // R2 is loaded from the word at 0x080FE960. The fifth argument goes on the stack at
            // [SP] as R9, which is zero. The call receives R0=0x10, R1=0 and R3=0.
            ctx.R0 = 0x080FE960U;
            ctx.R2 = Loads.Word(ctx.R0, 0x90009000U);
            ctx.R0 = ctx.R9;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = 0x00000010U;
            ctx.R1 = 0x00000000U;
            { uint __tmp = 0x00000000U; ctx.N = (__tmp >> 31) != 0; ctx.Z = __tmp == 0U; ctx.R3 = __tmp; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x80627B5U;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80627B4U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x80627BBU;
            Funcs.GetTacticsDescription(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80627BAU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // The description result is copied into R2 by adding zero. The flags this sets are not
            // read before the call. It is then printed with R0=8 and R1=0x10, and again gets a
            // zero stack argument.
            uint var_temp_r4_i0 = ctx.R0;
            { uint __a = var_temp_r4_i0; uint __b = 0x00000000U; uint __sum = __a + __b; ctx.C = __sum < __a; ctx.V = (((__a ^ __sum) & (__b ^ __sum)) & 0x80000000) != 0; ctx.R2 = __sum; }
            ctx.R0 = ctx.R9;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = 0x00000008U;
            ctx.R1 = 0x00000010U;
            { uint __tmp = 0x00000000U; ctx.N = (__tmp >> 31) != 0; ctx.Z = __tmp == 0U; ctx.R3 = __tmp; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x80627CBU;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80627CAU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { uint __tmp = 0x00000000U; ctx.N = (__tmp >> 31) != 0; ctx.Z = __tmp == 0U; ctx.R0 = __tmp; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x80627D1U;
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80627D0U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x80627D7U;
            // GetTacticsDescription is called a second time because its earlier result in R0 did
            // not survive the print and sub_80073E0. That result and the saved SP+0x70 pointer go
            // to PrepareStatusStringArrays.
            Funcs.GetTacticsDescription(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80627D6U)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ctx.R1 = Loads.Word(ctx.R13 + 0x00000084U, 0xFB0AFB0AU);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x80627DDU;
            Funcs.PrepareStatusStringArrays(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80627DCU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Only whether R5 is zero or nonzero matters here: a nonzero value shows the arrow and
            // lets a confirm open the submenu.
            ctx.R5 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto nextEntryLoop;
            checkCancel:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R0 = 0x00000002U;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint var_temp_r0 = ctx.R0;
            { uint __a = var_temp_r0; uint __b = 0x00000000U; uint __tmp = __a - __b; ctx.Z = __tmp == 0U; ctx.C = __a >= __b; ctx.V = (((__a ^ __b) & (__a ^ __tmp)) & 0x80000000) != 0; }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto cancelSelected;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // If that bit is clear, the byte at SP+6 in the input block decides. Nonzero means
            // cancel, and zero returns to the loop for another frame.
            ctx.R0 = Memory.Read8(ctx.R7 + 0x00000002U, 0xD003D003U);
            { uint __a = ctx.R0; uint __b = 0x00000000U; uint __tmp = __a - __b; ctx.Z = __tmp == 0U; ctx.C = __a >= __b; ctx.V = (((__a ^ __b) & (__a ^ __tmp)) & 0x80000000) != 0; }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto nextEntryLoop;
            }
            cancelSelected:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { uint __tmp = 0x00000001U; ctx.N = (__tmp >> 31) != 0; ctx.Z = __tmp == 0U; ctx.R4 = __tmp; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x80627FDU;
            Funcs.PlayDungeonCancelSE(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80627FCU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto checkResult;
            // Each frame starts here. The arrow is drawn only while R5 is nonzero.
            nextEntryLoop:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint var_temp_r0_i0 = ctx.R5;
            { uint __a = var_temp_r0_i0; uint __b = 0x00000000U; uint __tmp = __a - __b; ctx.N = (__tmp >> 31) != 0; ctx.Z = __tmp == 0U; ctx.C = __a >= __b; ctx.V = (((__a ^ __b) & (__a ^ __tmp)) & 0x80000000) != 0; }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto readInput;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x8062807U;
            Funcs.ShowStatusDescriptionMenuArrow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062806U)) { return; }
            readInput:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The input block at SP+4 is passed with R1 = 0. Its bytes at offsets 1 and 2 are read
            // by the confirm and cancel tests below.
            ctx.R0 = ctx.R13 + 0x00000004U;
            { uint __tmp = 0x00000000U; ctx.N = (__tmp >> 31) != 0; ctx.Z = __tmp == 0U; ctx.R1 = __tmp; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x806280FU;
            Funcs.GetTouchScreenMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806280EU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { uint __tmp = 0x0000003EU; ctx.N = (__tmp >> 31) != 0; ctx.Z = __tmp == 0U; ctx.R0 = __tmp; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x8062815U;
            // Runs one frame of dungeon actions with 0x3E in R0, so the loop advances one frame
            // per pass.
            Funcs.DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062814U)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x020255F0U;
            // Bit 0 of the halfword at 0x020255F2 confirms, and it is tested before the cancel
            // bit. A halfword of 0x0003 therefore confirms. If bit 0 is clear, a nonzero byte at
            // SP+5 also confirms.
            ctx.R1 = Loads.Halfword(ctx.R0 + 0x00000002U, 0x40084008U);
            ctx.R0 = 0x00000001U;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint var_temp_r0_i1 = ctx.R0;
            { uint __a = var_temp_r0_i1; uint __b = 0x00000000U; uint __tmp = __a - __b; ctx.Z = __tmp == 0U; ctx.C = __a >= __b; ctx.V = (((__a ^ __b) & (__a ^ __tmp)) & 0x80000000) != 0; }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto confirmSelected;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R7 + 0x00000001U, 0xD0E0D0E0U);
            { uint __a = ctx.R0; uint __b = 0x00000000U; uint __tmp = __a - __b; ctx.Z = __tmp == 0U; ctx.C = __a >= __b; ctx.V = (((__a ^ __b) & (__a ^ __tmp)) & 0x80000000) != 0; }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkCancel;
            }
            confirmSelected:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { uint __tmp = 0x00000000U; ctx.N = (__tmp >> 31) != 0; ctx.Z = __tmp == 0U; ctx.R4 = __tmp; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x806282DU;
            Funcs.PlayDungeonConfirmationSE(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806282CU)) { return; }
            // With R4 nonzero (cancel) or R5 zero, the window closes. Otherwise
            // ShowStatusesDescriptionMenu gets R5 in R0 and the SP+0x70 pointer in R1, and then
            // jumps to nextEntry. For example, a confirm with R5 = 3 opens the submenu, while a
            // confirm with R5 = 0 closes the window.
            checkResult:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint var_temp_r4 = ctx.R4;
            { uint __a = var_temp_r4; uint __b = 0x00000000U; uint __tmp = __a - __b; ctx.Z = __tmp == 0U; ctx.C = __a >= __b; ctx.V = (((__a ^ __b) & (__a ^ __tmp)) & 0x80000000) != 0; }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto closeWindow;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint var_temp_r5 = ctx.R5;
            { uint __a = var_temp_r5; uint __b = 0x00000000U; uint __tmp = __a - __b; ctx.Z = __tmp == 0U; ctx.C = __a >= __b; ctx.V = (((__a ^ __b) & (__a ^ __tmp)) & 0x80000000) != 0; }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto closeWindow;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            uint var_wtd_r0 = ctx.R5;
            { uint __a = var_wtd_r0; uint __b = 0x00000000U; uint __sum = __a + __b; ctx.N = (__sum >> 31) != 0; ctx.Z = __sum == 0U; ctx.C = __sum < __a; ctx.V = (((__a ^ __sum) & (__b ^ __sum)) & 0x80000000) != 0; ctx.R0 = __sum; }
            ctx.R1 = Loads.Word(ctx.R13 + 0x00000084U, 0xFEB4FEB4U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x806283DU;
            Funcs.ShowStatusesDescriptionMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806283CU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto nextEntry;
            closeWindow:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // DungeonWaitFrames_Async is called with R0 = 4 and R1 = 0x3E before the frame is
            // released.
            ctx.R0 = 0x00000004U;
            { uint __tmp = 0x0000003EU; ctx.N = (__tmp >> 31) != 0; ctx.Z = __tmp == 0U; ctx.R1 = __tmp; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x806284DU;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806284CU)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Undoes the prologue in reverse. First 0x88 is released. Three words are then popped
            // through R3-R5 into R8-R10, followed by R4-R7, and finally the saved R14 is popped
            // into R0 as the jump target.
            ctx.R13 = ctx.R13 + 0x00000088U;
            uint var_R13_i2 = ctx.R13;
            uint var_800D533 = var_R13_i2;
            ctx.R3 = Memory.Read32(var_800D533, 0x46A146A1U);
            ctx.R4 = Memory.Read32(var_800D533 + 0x00000004U, 0x46A146A1U);
            ctx.R5 = Memory.Read32(var_800D533 + 0x00000008U, 0x46A146A1U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_800D533, 3);
            ctx.R13 = var_R13_i2 + 0x0000000CU;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint var_R13_i3 = ctx.R13;
            uint var_800D534 = var_R13_i3;
            ctx.R4 = Memory.Read32(var_800D534, 0x47004700U);
            ctx.R5 = Memory.Read32(var_800D534 + 0x00000004U, 0x47004700U);
            ctx.R6 = Memory.Read32(var_800D534 + 0x00000008U, 0x47004700U);
            ctx.R7 = Memory.Read32(var_800D534 + 0x0000000CU, 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_800D534, 4);
            ctx.R13 = var_R13_i3 + 0x00000010U;
            uint var_R13_i4 = ctx.R13;
            uint var_800D535 = var_R13_i4;
            ctx.R0 = Memory.Read32(var_800D535, 0xB570B570U);
            ctx.R13 = var_R13_i4 + 0x00000004U;
            uint jump_R0 = ctx.R0;
            // The jump costs cycles according to its target and mode bit. A target equal to the
            // entry return address simply returns. A target inside this function's range,
            // 0x806274A up to 0x806285B, throws JumpError: for example, 0x8062800 - 0x806274A =
            // 0xB6, which is below 0x112. Any other target is handed to IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_R0, (jump_R0 & 1U) != 0U);
            if ((jump_R0 & 0xFFFFFFFEU) != returnAddress) {
                if ((jump_R0 & 0xFFFFFFFEU) - 0x806274AU < 0x112U) {
                    throw Recomp.JumpError("ShowTacticDescriptionWindow", 0x806285AU, jump_R0);
                }
                Recomp.IndirectJump(ctx, jump_R0);
            }
        }
    }
}
