/*
 * Runs the dungeon window that shows one IQ skill's name and description. It is a recompiled ARM
 * Thumb routine that works on guest registers and memory through ctx. It saves R4–R7, LR and
 * R8–R10 on the guest stack, reserves 0x88 bytes of locals, then redraws the window and polls
 * input each frame until the player confirms or cancels. A confirm with a nonzero status value
 * opens ShowStatusesDescriptionMenu and then redraws; a cancel, or a confirm with a zero value,
 * leaves the loop. Cycle costs are charged to Scheduler throughout, every call is followed by an
 * unwinding check, and the exit restores registers and returns through the popped address.
 */
using System;
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// R0 holds the skill id on entry, and only its low byte is used. The jump check at the end
        /// uses 0x806262E as the lower bound of this routine's own address range.
        /// </summary>
        public static void ShowIqDescriptionWindow(RecompContext ctx) {
            // Bit 0 of LR is the Thumb state bit. Clearing it gives the plain address that the
            // popped return value is compared against at the end.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(12, 3, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // This is a Thumb PUSH of R4–R7 and LR. The stack pointer drops 0x14 bytes (five
            // words), and the registers are stored lowest first. SequentialSaving adjusts the
            // cycle total for the five sequential stores.
            var old_sp = ctx.R13;
            ctx.R13 = old_sp - 0x14u;
            Memory.Write32((ctx.R13 + 0u), ctx.R4);
            Memory.Write32((ctx.R13 + 4u), ctx.R5);
            Memory.Write32((ctx.R13 + 8u), ctx.R6);
            Memory.Write32((ctx.R13 + 12u), ctx.R7);
            Memory.Write32((ctx.R13 + 16u), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving((ctx.R13 + 0u), 5);
            ctx.R13 = old_sp - 0x14u;
            // Thumb cannot push R8–R10 directly, so they are copied into R5–R7 and pushed as a
            // second three-word block. The epilogue reverses this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            var old_sp2 = ctx.R13;
            ctx.R13 = old_sp2 - 0xcu;
            Memory.Write32((ctx.R13 + 0u), ctx.R5);
            Memory.Write32((ctx.R13 + 4u), ctx.R6);
            Memory.Write32((ctx.R13 + 8u), ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving((ctx.R13 + 0u), 3);
            ctx.R13 = old_sp2 - 0xcu;
            // Layout of the 0x88 bytes of locals: sp+0 is the stack argument to
            // PrintFormattedStringOnWindow, sp+4 the touch-menu input block, sp+0x10 the window
            // block, sp+0x70 the buffer passed to PrepareStatusStringArrays, sp+0x80 a 4-byte
            // record, and sp+0x84 a saved pointer to sp+0x70.
            ctx.R13 = ctx.R13 - 0x88u;
            // Shifting left and then right by 24 zero-extends the low byte, so 0x1234 becomes
            // 0x34. The result is kept in R10 as the skill id for every later name and description
            // lookup.
            ctx.R0 = ctx.R0 << 24 & 0xFFFFFFFFu;
            ctx.R0 = ctx.R0 >> 24 & 0xFFFFFFFFu;
            ctx.R10 = ctx.R0;
            ctx.R0 = ctx.R13;
            // The C and V flags here model the Thumb ADD but are never read. Only R0 = sp+0x70
            // matters, and it is stored at sp+0x84 so it survives calls that overwrite R0–R3.
            var tmp_0 = ctx.R0;
            var tmp_1 = 0x70u;
            var tmp_2 = tmp_0 + tmp_1;
            ctx.C = tmp_2 < tmp_0;
            ctx.V = ((tmp_0 ^ tmp_2) & (tmp_1 ^ tmp_2)) >> 31 != 0u;
            ctx.R0 = tmp_2;
            Memory.Write32((ctx.R13 + 0x84u), ctx.R0);
            ctx.R0 = ctx.R13 + 0x10u;
            // R8 = sp+0x10 and R9 = 0 stay fixed for the whole routine. R7 points at the input
            // block and R6 at the 4-byte record.
            ctx.R8 = ctx.R0;
            uint tmp_3 = 0u;
            ctx.N = (tmp_3 & 0x80000000u) != 0u;
            ctx.Z = tmp_3 == 0u;
            ctx.R0 = tmp_3;
            ctx.R9 = ctx.R0;
            ctx.R7 = ctx.R13 + 0x4u;
            ctx.R6 = ctx.R13 + 0x80u;
            // Each pass of the outer loop rebuilds and redraws the window, then waits in the inner
            // loop for input. The only way out is the two breaks that follow the inner loop.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // R0 = sp+4 is the same block that GetTouchScreenMenuInput fills later, and it is
                // reset before every redraw.
                ctx.R0 = ctx.R13 + 4;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the guest return address with bit 0 set for Thumb. If the callee is
                // unwinding, TryResumeAt is asked to continue at that address minus one. A failed
                // resume returns immediately without running the epilogue.
                ctx.R14 = 0x8062657u;
                Funcs.ResetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062656u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806265Du;
                Funcs.sub_80140B4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806265Cu)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 5, 5, 0, 0);
                ctx.R0 = ctx.R8;
                // The window block's field at +0x14 is pointed at the record at sp+0x80. That
                // record is then filled with the bytes 1, 0, 0x10, 0, with R9 supplying the zeros.
                Memory.Write32((ctx.R0 + 0x14u), ctx.R6);
                ctx.R1 = 0x1u;
                ctx.R0 = ctx.R13 + 0x80u;
                Memory.Write8((ctx.R0 + 0u), (byte)ctx.R1);
                ctx.R0 = ctx.R9;
                Memory.Write8((ctx.R6 + 0x1u), (byte)ctx.R0);
                uint tmp_4 = 0x10u;
                ctx.N = (tmp_4 & 0x80000000u) != 0u;
                ctx.Z = tmp_4 == 0u;
                ctx.R0 = tmp_4;
                Memory.Write8((ctx.R6 + 0x2u), (byte)ctx.R0);
                ctx.R0 = ctx.R9;
                Memory.Write8((ctx.R6 + 0x3u), (byte)ctx.R0);
                ctx.R0 = ctx.R8;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8062679u;
                Funcs.DungeonShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062678u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp_5 = 0u;
                ctx.N = (tmp_5 & 0x80000000u) != 0u;
                ctx.Z = tmp_5 == 0u;
                ctx.R0 = tmp_5;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806267Fu;
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806267Eu)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // GetIQSkillName returns a string pointer in R0. The flag-setting add of 0 only
                // moves it into R1 as strcpy's source, and the fixed RAM address 0x202DE58 is the
                // destination.
                ctx.R0 = ctx.R10;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8062685u;
                Funcs.GetIQSkillName(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062684u)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                var tmp_6 = ctx.R0;
                uint tmp_7 = 0u;
                var tmp_8 = tmp_6 + tmp_7;
                ctx.N = (tmp_8 & 0x80000000u) != 0u;
                ctx.Z = tmp_8 == 0u;
                ctx.C = tmp_8 < tmp_6;
                ctx.V = ((tmp_6 ^ tmp_8) & (tmp_7 ^ tmp_8)) >> 31 != 0u;
                ctx.R1 = tmp_8;
                ctx.R0 = 0x202DE58u;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806268Du;
                Funcs.strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806268Cu)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                // The format pointer comes from the ROM word at 0x80FE95C. The arguments are R0 =
                // 0x10, R1 = 0, R2 = format and R3 = 0, plus the zero stored at sp+0 as the stack
                // argument.
                ctx.R0 = 0x80FE95Cu;
                ctx.R2 = Loads.Word(ctx.R0, 0x90009000u);
                ctx.R0 = ctx.R9;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0x10u;
                ctx.R1 = 0u;
                uint tmp_9 = 0u;
                ctx.N = (tmp_9 & 0x80000000u) != 0u;
                ctx.Z = tmp_9 == 0u;
                ctx.R3 = tmp_9;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806269Fu;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806269Eu)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R10;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80626A5u;
                Funcs.GetIQSkillDescription(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80626A4u)) { return; }
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                // The description pointer is passed in R2 as the format string. It is printed with
                // R0 = 8 and R1 = 0x10, again with R3 = 0 and a zero stack argument.
                var tmp_10 = ctx.R0;
                uint tmp_11 = 0u;
                var tmp_12 = tmp_10 + tmp_11;
                ctx.C = tmp_12 < tmp_10;
                ctx.V = ((tmp_10 ^ tmp_12) & (tmp_11 ^ tmp_12)) >> 31 != 0u;
                ctx.R2 = tmp_12;
                ctx.R0 = ctx.R9;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0x8u;
                ctx.R1 = 0x10u;
                uint tmp_13 = 0u;
                ctx.N = (tmp_13 & 0x80000000u) != 0u;
                ctx.Z = tmp_13 == 0u;
                ctx.R3 = tmp_13;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80626B5u;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80626B4u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp_14 = 0u;
                ctx.N = (tmp_14 & 0x80000000u) != 0u;
                ctx.Z = tmp_14 == 0u;
                ctx.R0 = tmp_14;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80626BBu;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80626BAu)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The description is fetched again because the print overwrote R0–R3.
                // PrepareStatusStringArrays takes it together with the sp+0x70 buffer pointer
                // reloaded from sp+0x84. The value it returns is kept in R5, and that value gates
                // both the arrow and the statuses submenu.
                ctx.R0 = ctx.R10;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80626C1u;
                Funcs.GetIQSkillDescription(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80626C0u)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                ctx.R1 = Loads.Word((ctx.R13 + 0x84u), 0xFB95FB95u);
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80626C7u;
                Funcs.PrepareStatusStringArrays(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80626C6u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R5 = ctx.R0;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The inner loop runs once per frame. It shows the arrow only when R5 is nonzero,
                // reads touch input, runs frame actions with argument 0x16, then tests the
                // halfword at the fixed address 33707504 + 2.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var tmp_22 = ctx.R5;
                    uint tmp_23 = 0u;
                    var tmp_24 = tmp_22 - tmp_23;
                    ctx.N = (tmp_24 & 0x80000000u) != 0u;
                    ctx.Z = tmp_24 == 0u;
                    ctx.C = tmp_22 >= tmp_23;
                    ctx.V = ((tmp_22 ^ tmp_23) & (tmp_22 ^ tmp_24)) >> 31 != 0u;
                    // The arrow is skipped when R5 is zero, because a confirm in that case closes
                    // the window instead of opening a submenu.
                    if (tmp_24 == 0u) {
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80626F3u;
                        Funcs.ShowStatusDescriptionMenuArrow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80626F2u)) { return; }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13 + 4;
                    uint tmp_25 = 0u;
                    ctx.N = (tmp_25 & 0x80000000u) != 0u;
                    ctx.Z = tmp_25 == 0u;
                    ctx.R1 = tmp_25;
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80626FBu;
                    Funcs.GetTouchScreenMenuInput(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80626FAu)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint tmp_26 = 0x16u;
                    ctx.N = (tmp_26 & 0x80000000u) != 0u;
                    ctx.Z = tmp_26 == 0u;
                    ctx.R0 = tmp_26;
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8062701u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062700u)) { return; }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // A confirm comes from bit 0 of the halfword or from a nonzero byte at input
                    // block +1. Only when both are clear does confirmed become false, so the
                    // cancel tests run. R1 still holds the halfword for the bit 1 test below.
                    ctx.R0 = 33707504u;
                    ctx.R1 = Loads.Halfword((ctx.R0 + 0x2u), 0x40084008u);
                    ctx.R0 = 0x1u;
                    ctx.R0 = ctx.R0 & ctx.R1 & 0xFFFFFFFFu;
                    var tmp_27 = ctx.R0;
                    uint tmp_28 = 0u;
                    var tmp_29 = tmp_27 - tmp_28;
                    ctx.Z = tmp_29 == 0u;
                    ctx.C = tmp_27 >= tmp_28;
                    ctx.V = ((tmp_27 ^ tmp_28) & (tmp_27 ^ tmp_29)) >> 31 != 0u;
                    var confirmed = true;
                    if (tmp_29 != 0u) {
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8((ctx.R7 + 0x1u), 0xD0E0D0E0u) & 0xFFFFFFFFu;
                        var tmp_30 = ctx.R0;
                        uint tmp_31 = 0u;
                        var tmp_32 = tmp_30 - tmp_31;
                        ctx.Z = tmp_32 == 0u;
                        ctx.C = tmp_30 >= tmp_31;
                        ctx.V = ((tmp_30 ^ tmp_31) & (tmp_30 ^ tmp_32)) >> 31 != 0u;
                        if (tmp_32 == 0u) {
                            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            confirmed = false;
                        }
                    }
                    // A confirm sets R4 = 0 before playing the confirm sound, which lets the outer
                    // loop tell it apart from a cancel.
                    if (confirmed) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint tmp_33 = 0u;
                        ctx.N = (tmp_33 & 0x80000000u) != 0u;
                        ctx.Z = tmp_33 == 0u;
                        ctx.R4 = tmp_33;
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8062719u;
                        Funcs.PlayDungeonConfirmationSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062718u)) { return; }
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // A cancel comes from bit 1 of the same halfword or from a nonzero byte at
                    // input block +2. When both are clear, continue moves on to the next frame
                    // without leaving the loop.
                    ctx.R0 = 0x2u;
                    ctx.R0 = ctx.R0 & ctx.R1 & 0xFFFFFFFFu;
                    var tmp_15 = ctx.R0;
                    uint tmp_16 = 0u;
                    var tmp_17 = tmp_15 - tmp_16;
                    ctx.Z = tmp_17 == 0u;
                    ctx.C = tmp_15 >= tmp_16;
                    ctx.V = ((tmp_15 ^ tmp_16) & (tmp_15 ^ tmp_17)) >> 31 != 0u;
                    if (tmp_17 != 0u) {
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8((ctx.R7 + 0x2u), 0xD003D003u) & 0xFFFFFFFFu;
                        var tmp_18 = ctx.R0;
                        uint tmp_19 = 0u;
                        var tmp_20 = tmp_18 - tmp_19;
                        ctx.Z = tmp_20 == 0u;
                        ctx.C = tmp_18 >= tmp_19;
                        ctx.V = ((tmp_18 ^ tmp_19) & (tmp_18 ^ tmp_20)) >> 31 != 0u;
                        if (tmp_20 == 0u) {
                            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            continue;
                        }
                    }
                    // A cancel sets R4 = 1, plays the cancel sound and leaves the inner loop.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint tmp_21 = 0x1u;
                    ctx.N = (tmp_21 & 0x80000000u) != 0u;
                    ctx.Z = tmp_21 == 0u;
                    ctx.R4 = tmp_21;
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80626E9u;
                    Funcs.PlayDungeonCancelSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80626E8u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                // A nonzero R4 (cancel) always leaves the outer loop, and a confirm also leaves
                // when R5 is zero. For example, R5 = 0 with bit 0 set gives R4 = 0 and then the R5
                // test breaks, so the window closes with no submenu.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var tmp_34 = ctx.R4;
                uint tmp_35 = 0u;
                var tmp_36 = tmp_34 - tmp_35;
                ctx.Z = tmp_36 == 0u;
                ctx.C = tmp_34 >= tmp_35;
                ctx.V = ((tmp_34 ^ tmp_35) & (tmp_34 ^ tmp_36)) >> 31 != 0u;
                if (tmp_36 != 0u) {
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var tmp_37 = ctx.R5;
                uint tmp_38 = 0u;
                var tmp_39 = tmp_37 - tmp_38;
                ctx.Z = tmp_39 == 0u;
                ctx.C = tmp_37 >= tmp_38;
                ctx.V = ((tmp_37 ^ tmp_38) & (tmp_37 ^ tmp_39)) >> 31 != 0u;
                if (tmp_39 == 0u) {
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                // A confirm with R5 nonzero passes R5 and the sp+0x70 buffer pointer to
                // ShowStatusesDescriptionMenu. The outer loop then redraws the IQ window from
                // scratch.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                var tmp_40 = ctx.R5;
                uint tmp_41 = 0u;
                var tmp_42 = tmp_40 + tmp_41;
                ctx.N = (tmp_42 & 0x80000000u) != 0u;
                ctx.Z = tmp_42 == 0u;
                ctx.C = tmp_42 < tmp_40;
                ctx.V = ((tmp_40 ^ tmp_42) & (tmp_41 ^ tmp_42)) >> 31 != 0u;
                ctx.R0 = tmp_42;
                ctx.R1 = Loads.Word((ctx.R13 + 0x84u), 0xFF3EFF3Eu);
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8062729u;
                Funcs.ShowStatusesDescriptionMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062728u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Before returning, the routine calls DungeonWaitFrames_Async with R0 = 4 and R1 =
            // 0x3e.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x4u;
            uint tmp_43 = 0x3eu;
            ctx.N = (tmp_43 & 0x80000000u) != 0u;
            ctx.Z = tmp_43 == 0u;
            ctx.R1 = tmp_43;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8062739u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8062738u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // The epilogue mirrors the prologue. It drops the 0x88 bytes of locals, pops three
            // words into R3–R5 and moves them back to R8–R10, pops R4–R7, then pops the saved LR
            // into R0.
            ctx.R13 = ctx.R13 + 0x88u;
            var tmp_44 = ctx.R13;
            var tmp_45 = tmp_44;
            ctx.R3 = Memory.Read32((tmp_45 + 0u), 0x46A146A1u);
            ctx.R4 = Memory.Read32((tmp_45 + 4u), 0x46A146A1u);
            ctx.R5 = Memory.Read32((tmp_45 + 8u), 0x46A146A1u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving((tmp_45 + 0u), 3);
            ctx.R13 = tmp_44 + 0xCu;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var tmp_46 = ctx.R13;
            var tmp_47 = tmp_46;
            ctx.R4 = Memory.Read32((tmp_47 + 0u), 0x47004700u);
            ctx.R5 = Memory.Read32((tmp_47 + 4u), 0x47004700u);
            ctx.R6 = Memory.Read32((tmp_47 + 8u), 0x47004700u);
            ctx.R7 = Memory.Read32((tmp_47 + 12u), 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving((tmp_47 + 0u), 4);
            ctx.R13 = tmp_46 + 0x10u;
            var tmp_48 = ctx.R13;
            var tmp_49 = tmp_48;
            ctx.R0 = Memory.Read32(tmp_49, 0xB5F0B5F0u);
            ctx.R13 = tmp_48 + 4u;
            var tmp_50 = ctx.R0;
            // Returning to the saved caller address ends normally. Any other target is dispatched
            // through IndirectJump, except a target inside this routine's own range starting at
            // 0x806262E, which raises a jump error.
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp_50, (tmp_50 & 1u) != 0u);
            if ((tmp_50 & 0xFFFFFFFEu) != returnAddress) {
                if ((tmp_50 & 0xFFFFFFFEu) - 0x806262Eu < 282u) { throw Recomp.JumpError("ShowIqDescriptionWindow", 0x8062746u, tmp_50); }
                Recomp.IndirectJump(ctx, tmp_50);
            }
        }
    }
}
