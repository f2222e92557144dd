/*
 * Lays out a 96-byte menu template on a 220-byte stack frame, shows windows, prints six strings
 * and adds five AddDoubleUnderScoreHighlight calls, all on an emulated ARM Thumb register and
 * memory model. Registers live in ctx, guest memory is reached through Memory and Loads, and every
 * step adds to Scheduler.Cycles. Callees get their arguments in R0–R3, a fifth argument in the
 * word at R13, and their return address in R14. The row positions come from five
 * GetMenuEntryYCoord calls saved on the stack, and which highlight is drawn depends on five bytes
 * read from a fixed address. The epilogue restores the saved registers and either returns to the
 * C# caller or hands the popped address to Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Expects R13 to point at a guest stack with at least 252 free bytes below it, and R14 to
        /// hold the address to return to. On return, R4–R10 and R13 are restored to their values on
        /// entry.
        /// </summary>
        public static void PrintDungeonOptions(RecompContext ctx)
        {
            // Captures the return address with bit 0 cleared before the calls below overwrite R14.
            // The epilogue compares the popped address with this value to tell a plain return from
            // a redirected one.
            uint bigtarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 2, 2, 0, 0);
            // Pending scheduler events are handled only here at entry. Later cycle charges are
            // only added up and are not checked again in this method.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R4–R7 and R14 as one burst. With R13 = S on entry, R4..R7 land at S-20..S-8,
            // R14 lands at S-4, and R13 ends at S-20.
            uint nr0 = ctx.R13;
            uint nr0s = nr0 - 20u;
            Memory.Write32(nr0s, ctx.R4);
            Memory.Write32(nr0s + 4u, ctx.R5);
            Memory.Write32(nr0s + 8u, ctx.R6);
            Memory.Write32(nr0s + 12u, ctx.R7);
            Memory.Write32(nr0s + 16u, ctx.R14);
            // SequentialSaving is subtracted after the five stores, so that burst costs fewer
            // cycles than five separate writes.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(nr0s, 5);
            ctx.R13 = nr0 - 20u;
            // Thumb PUSH only takes low registers, so R8–R10 are copied into R5–R7 first. They are
            // then pushed to S-32..S-24. The epilogue undoes this in reverse order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint nr01 = ctx.R13;
            uint nr01s = nr01 - 12u;
            Memory.Write32(nr01s, ctx.R5);
            Memory.Write32(nr01s + 4u, ctx.R6);
            Memory.Write32(nr01s + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(nr01s, 3);
            ctx.R13 = nr01 - 12u;
            // Reserves a 220-byte frame whose base F = S-252. F+0 holds the fifth argument,
            // F+4..F+20 hold five row coordinates, F+24..F+119 is the copy pointed to by R9,
            // F+120..F+215 is the template pointed to by R7, and F+216..F+219 is a four-byte area
            // reached through R6.
            ctx.R13 = ctx.R13 - 220u;
            ctx.R0 = ctx.R13 + 24u;
            ctx.R9 = ctx.R0;
            ctx.R7 = ctx.R13 + 120u;
            {
                // An add of zero that updates flags. Because the result equals the input, C and V
                // always come out false. N and Z are left untouched. R0 becomes the memset
                // destination F+120.
                uint cf0_a = ctx.R7; uint cf0_b = 0u; uint cf0_r = cf0_a + cf0_b;   ctx.C = cf0_r < cf0_a; ctx.V = ((int)((cf0_a ^ cf0_r) & (cf0_b ^ cf0_r)) < 0); ctx.R0 = cf0_r;
            }
            ctx.R1 = 0u;
            {
                // Sets the length to 96 so that memset(F+120, 0, 96) clears the whole template.
                // Every field not written below stays zero.
                uint movr_tmp = 96u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R2 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address for the callee. If unwinding is in progress afterwards, TryResumeAt
            // receives the same address with bit 0 clear, and a failed resume ends this method at
            // once without restoring the stack.
            ctx.R14 = 134633181u;
            Funcs.memset(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633180u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(16, 9, 9, 1, 0);
            ctx.R0 = 6u;
            // Template entry 0 gets word +4 = 6.
            Memory.Write32(ctx.R13 + 124u, ctx.R0);
            ctx.R0 = ctx.R13 + 128u;
            ctx.R5 = 0u;
            ctx.R1 = 2u;
            ctx.R10 = ctx.R1;
            ctx.R2 = ctx.R10;
            Memory.Write16(ctx.R0, (ushort)(ctx.R2));
            Memory.Write16(ctx.R0 + 2u, (ushort)(ctx.R2));
            ctx.R1 = ctx.R13 + 132u;
            ctx.R0 = 18u;
            Memory.Write16(ctx.R1, (ushort)(ctx.R0));
            ctx.R0 = ctx.R13; ctx.R0 = ctx.R0 + 134u;
            ctx.R3 = 16u;
            ctx.R8 = ctx.R3;
            ctx.R4 = ctx.R8;
            Memory.Write16(ctx.R0, (ushort)(ctx.R4));
            ctx.R0 = ctx.R13 + 136u;
            Memory.Write16(ctx.R0, (ushort)(ctx.R4));
            ctx.R0 = ctx.R13 + 140u;
            ctx.R6 = ctx.R13 + 216u;
            Memory.Write32(ctx.R0, ctx.R6);
            // The entries at F+144, F+168 and F+192 sit 24 bytes apart, so the 96-byte template
            // holds four entries. Each of the last three gets only word +4 = 3.
            ctx.R0 = ctx.R13 + 144u;
            ctx.R1 = 3u;
            Memory.Write32(ctx.R0 + 4u, ctx.R1);
            ctx.R0 = ctx.R13 + 168u;
            Memory.Write32(ctx.R0 + 4u, ctx.R1);
            ctx.R0 = ctx.R13 + 192u;
            Memory.Write32(ctx.R0 + 4u, ctx.R1);
            ctx.R0 = ctx.R9;
            {
                uint cf1_a = ctx.R7; uint cf1_b = 0u; uint cf1_r = cf1_a + cf1_b;   ctx.C = cf1_r < cf1_a; ctx.V = ((int)((cf1_a ^ cf1_r) & (cf1_b ^ cf1_r)) < 0); ctx.R1 = cf1_r;
            }
            {
                uint movr_tmp = 96u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R2 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633251u;
            Funcs.memcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633250u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 6, 5, 12, 1);
            ctx.R1 = ctx.R7;
            ctx.R0 = 135294184u;
            uint ldmr = ctx.R0;
            uint ldmrs = ldmr;
            ctx.R2 = Memory.Read32(ldmrs, 536944641u);
            ctx.R3 = Memory.Read32(ldmrs + 4u, 536944641u);
            ctx.R4 = Memory.Read32(ldmrs + 8u, 536944641u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ldmrs, 3);
            ctx.R0 = ldmr + 12u;
            uint stmia = ctx.R1;
            uint stmias = stmia;
            Memory.Write32(stmias, ctx.R2);
            Memory.Write32(stmias + 4u, ctx.R3);
            Memory.Write32(stmias + 8u, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stmias, 3);
            ctx.R1 = stmia + 12u;
            ctx.R0 = 1u;
            Memory.Write8(ctx.R6, (byte)(ctx.R0));
            ctx.R0 = 0u;
            Memory.Write8(ctx.R6 + 1u, (byte)(ctx.R0));
            Memory.Write8(ctx.R6 + 3u, (byte)(ctx.R0));
            ctx.R4 = 33746448u;
            ctx.R0 = 5u;
            // Fills the block: halfwords +26 and +28 get 5, halfwords +30, +32, +4, +12, +14 and
            // +20 get 0, halfword +6 gets 16 (from R8), and the word at +0 gets 0.
            Memory.Write16(ctx.R4 + 26u, (ushort)(ctx.R0));
            Memory.Write16(ctx.R4 + 28u, (ushort)(ctx.R0));
            Memory.Write16(ctx.R4 + 30u, (ushort)(ctx.R5));
            Memory.Write16(ctx.R4 + 32u, (ushort)(ctx.R5));
            Memory.Write16(ctx.R4 + 4u, (ushort)(ctx.R5));
            ctx.R1 = ctx.R8;
            Memory.Write16(ctx.R4 + 6u, (ushort)(ctx.R1));
            Memory.Write16(ctx.R4 + 12u, (ushort)(ctx.R5));
            Memory.Write16(ctx.R4 + 14u, (ushort)(ctx.R5));
            Memory.Write16(ctx.R4 + 20u, (ushort)(ctx.R5));
            Memory.Write32(ctx.R4, ctx.R5);
            ctx.R0 = ctx.R4;
            {
                // R0 = R4 + 40, computed with all four flags. This sub-block address is the only
                // argument given to ResetTouchScreenMenuInput.
                uint cf8_a = ctx.R0; uint cf8_b = 40u; uint cf8_r = cf8_a + cf8_b;   ctx.N = (int)cf8_r < 0; ctx.Z = cf8_r == 0; ctx.C = cf8_r < cf8_a; ctx.V = ((int)((cf8_a ^ cf8_r) & (cf8_b ^ cf8_r)) < 0); ctx.R0 = cf8_r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633303u;
            Funcs.ResetTouchScreenMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633302u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            // Overwrites halfword +12 of the copy at F+24, changing it from 18 to 24. The template
            // at F+120 keeps 18.
            ctx.R0 = 24u;
            ctx.R2 = ctx.R9;
            Memory.Write16(ctx.R2 + 12u, (ushort)(ctx.R0));
            // Calls CalcEntriesTotalHeight with R0 = 5 and R1 = 12.
            ctx.R0 = 5u;
            {
                uint movr_tmp = 12u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R1 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633317u;
            Funcs.CalcEntriesTotalHeight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633316u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 3, 3, 1, 0);
            {
                // The result plus 2 goes into halfwords +16 and +14 of the copy, replacing 16. For
                // example, a result of 60 stores 62 in both. The ushort cast keeps only the low 16
                // bits.
                uint cf2_a = ctx.R0; uint cf2_b = 2u; uint cf2_r = cf2_a + cf2_b;   ctx.C = cf2_r < cf2_a; ctx.V = ((int)((cf2_a ^ cf2_r) & (cf2_b ^ cf2_r)) < 0); ctx.R0 = cf2_r;
            }
            ctx.R3 = ctx.R9;
            Memory.Write16(ctx.R3 + 16u, (ushort)(ctx.R0));
            Memory.Write16(ctx.R3 + 14u, (ushort)(ctx.R0));
            ctx.R0 = 10u;
            Memory.Write8(ctx.R6 + 2u, (byte)(ctx.R0));
            // Halfword +8 of the copy is set again to 2 from R10, so it matches the template
            // value.
            ctx.R0 = ctx.R10;
            Memory.Write16(ctx.R3 + 8u, (ushort)(ctx.R0));
            // Calls DungeonShowWindows with the copy at F+24 in R0 and 1 in R1.
            ctx.R0 = ctx.R9;
            {
                uint movr_tmp = 1u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R1 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633341u;
            Funcs.DungeonShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633340u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                uint cf3_a = ctx.R4; uint cf3_b = 0u; uint cf3_r = cf3_a + cf3_b;   ctx.C = cf3_r < cf3_a; ctx.V = ((int)((cf3_a ^ cf3_r) & (cf3_b ^ cf3_r)) < 0); ctx.R0 = cf3_r;
            }
            {
                uint movr_tmp = 0u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R1 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633349u;
            Funcs.sub_80137B0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633348u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                // Calls GetMenuEntryYCoord(R4, 0). The five calls use indices 0–4 and store their
                // results at F+4, F+8, F+12, F+16 and F+20. The results are kept on the stack
                // because R0–R3 are overwritten by every call.
                uint cf4_a = ctx.R4; uint cf4_b = 0u; uint cf4_r = cf4_a + cf4_b;   ctx.C = cf4_r < cf4_a; ctx.V = ((int)((cf4_a ^ cf4_r) & (cf4_b ^ cf4_r)) < 0); ctx.R0 = cf4_r;
            }
            {
                uint movr_tmp = 0u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R1 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633357u;
            Funcs.GetMenuEntryYCoord(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633356u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            Memory.Write32(ctx.R13 + 4u, ctx.R0);
            {
                uint cf5_a = ctx.R4; uint cf5_b = 0u; uint cf5_r = cf5_a + cf5_b;   ctx.C = cf5_r < cf5_a; ctx.V = ((int)((cf5_a ^ cf5_r) & (cf5_b ^ cf5_r)) < 0); ctx.R0 = cf5_r;
            }
            {
                uint movr_tmp = 1u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R1 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633367u;
            Funcs.GetMenuEntryYCoord(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633366u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            Memory.Write32(ctx.R13 + 8u, ctx.R0);
            {
                uint cf6_a = ctx.R4; uint cf6_b = 0u; uint cf6_r = cf6_a + cf6_b;   ctx.C = cf6_r < cf6_a; ctx.V = ((int)((cf6_a ^ cf6_r) & (cf6_b ^ cf6_r)) < 0); ctx.R0 = cf6_r;
            }
            {
                uint movr_tmp = 2u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R1 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633377u;
            Funcs.GetMenuEntryYCoord(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633376u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            Memory.Write32(ctx.R13 + 12u, ctx.R0);
            {
                uint cf7_a = ctx.R4; uint cf7_b = 0u; uint cf7_r = cf7_a + cf7_b;   ctx.C = cf7_r < cf7_a; ctx.V = ((int)((cf7_a ^ cf7_r) & (cf7_b ^ cf7_r)) < 0); ctx.R0 = cf7_r;
            }
            {
                uint movr_tmp = 3u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R1 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633387u;
            Funcs.GetMenuEntryYCoord(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633386u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            Memory.Write32(ctx.R13 + 16u, ctx.R0);
            {
                uint cf8_a = ctx.R4; uint cf8_b = 0u; uint cf8_r = cf8_a + cf8_b;   ctx.C = cf8_r < cf8_a; ctx.V = ((int)((cf8_a ^ cf8_r) & (cf8_b ^ cf8_r)) < 0); ctx.R0 = cf8_r;
            }
            {
                uint movr_tmp = 4u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R1 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633397u;
            Funcs.GetMenuEntryYCoord(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633396u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            Memory.Write32(ctx.R13 + 20u, ctx.R0);
            {
                uint movr_tmp = 0u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R0 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633405u;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633404u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
            // First print: R0 = 16, R1 = 0, R2 = a word loaded from a fixed address, R3 = 0, and
            // the fifth argument at F+0 = 0 from R5.
            ctx.R0 = 135259952u;
            ctx.R2 = Loads.Word(ctx.R0, 537927696u);
            Memory.Write32(ctx.R13, ctx.R5);
            ctx.R0 = 16u;
            ctx.R1 = 0u;
            {
                uint movr_tmp = 0u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R3 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633421u;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633420u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 3, 1);
            // Each of the next five prints uses R0 = 8, R1 = the saved coordinate of row 0, 1, 2,
            // 3 or 4 in turn, R2 = a word from its own fixed address, R3 = 0, and a fifth argument
            // of 0. The word at F+0 is rewritten before every call.
            ctx.R1 = Loads.Word(ctx.R13 + 4u, 1744988162u);
            ctx.R0 = 135260004u;
            ctx.R2 = Loads.Word(ctx.R0, 537403400u);
            Memory.Write32(ctx.R13, ctx.R5);
            ctx.R0 = 8u;
            {
                uint movr_tmp = 0u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R3 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633437u;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633436u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 3, 1);
            ctx.R1 = Loads.Word(ctx.R13 + 8u, 1744988162u);
            ctx.R0 = 135260040u;
            ctx.R2 = Loads.Word(ctx.R0, 537403400u);
            Memory.Write32(ctx.R13, ctx.R5);
            ctx.R0 = 8u;
            {
                uint movr_tmp = 0u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R3 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633453u;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633452u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 3, 1);
            ctx.R1 = Loads.Word(ctx.R13 + 12u, 1744988162u);
            ctx.R0 = 135260072u;
            ctx.R2 = Loads.Word(ctx.R0, 537403400u);
            Memory.Write32(ctx.R13, ctx.R5);
            ctx.R0 = 8u;
            {
                uint movr_tmp = 0u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R3 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633469u;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633468u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 3, 1);
            ctx.R1 = Loads.Word(ctx.R13 + 16u, 1744988162u);
            ctx.R0 = 135260096u;
            ctx.R2 = Loads.Word(ctx.R0, 537403400u);
            Memory.Write32(ctx.R13, ctx.R5);
            ctx.R0 = 8u;
            {
                uint movr_tmp = 0u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R3 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633485u;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633484u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 3, 1);
            ctx.R1 = Loads.Word(ctx.R13 + 20u, 1744988162u);
            ctx.R0 = 135260132u;
            ctx.R2 = Loads.Word(ctx.R0, 537403400u);
            Memory.Write32(ctx.R13, ctx.R5);
            ctx.R0 = 8u;
            {
                uint movr_tmp = 0u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R3 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633501u;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633500u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 33747688u;
            ctx.R0 = Memory.Read8(ctx.R0, 671098880u);
            ctx.R4 = ctx.R7;
            {
                uint movs_tmp = ctx.R0; ctx.Z = movs_tmp == 0u;
            }
            // For row 0, a zero byte gives R1 = 80 and R3 = 22, and any other value gives R1 = 136
            // and R3 = 21. Both paths pass R0 = 0, R2 = the row's coordinate + 10 and a fifth
            // argument of 7. For example, byte 3 with a row coordinate of 40 gives R1 = 136, R2 =
            // 50 and R3 = 21.
            if (ctx.Z)
            {
                // The taken branch adds one extra fetch charge that the fall-through path does
                // not.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                ctx.R2 = Loads.Word(ctx.R13 + 4u, 537337863u);
                uint cfa_a = ctx.R2; uint cfa_b = 10u; uint cfa_r = cfa_a + cfa_b;   ctx.C = cfa_r < cfa_a; ctx.V = ((int)((cfa_a ^ cfa_r) & (cfa_b ^ cfa_r)) < 0); ctx.R2 = cfa_r;
                ctx.R0 = 7u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0u;
                ctx.R1 = 80u;
                {
                    uint movr_tmp = 22u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R3 = movr_tmp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134633587u;
                Funcs.AddDoubleUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633586u)) { return; }
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                ctx.R2 = Loads.Word(ctx.R13 + 4u, 537337863u);
                uint cf9_a = ctx.R2; uint cf9_b = 10u; uint cf9_r = cf9_a + cf9_b;   ctx.C = cf9_r < cf9_a; ctx.V = ((int)((cf9_a ^ cf9_r) & (cf9_b ^ cf9_r)) < 0); ctx.R2 = cf9_r;
                ctx.R0 = 7u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0u;
                ctx.R1 = 136u;
                {
                    uint movr_tmp = 21u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R3 = movr_tmp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134633529u;
                Funcs.AddDoubleUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633528u)) { return; }
                // The nonzero path is charged two more fetches after its call, standing in for the
                // jump past the other block.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33747688u;
            // Byte 1 drives row 1 (coordinate at F+8). Zero gives R1 = 80, R3 = 18; nonzero gives
            // R1 = 136, R3 = 22.
            ctx.R0 = Memory.Read8(ctx.R0 + 1u, 3490500620u);
            {
                uint movs_tmp = ctx.R0; ctx.Z = movs_tmp == 0u;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                ctx.R2 = Loads.Word(ctx.R13 + 8u, 537337863u);
                uint cfc_a = ctx.R2; uint cfc_b = 10u; uint cfc_r = cfc_a + cfc_b;   ctx.C = cfc_r < cfc_a; ctx.V = ((int)((cfc_a ^ cfc_r) & (cfc_b ^ cfc_r)) < 0); ctx.R2 = cfc_r;
                ctx.R0 = 7u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0u;
                ctx.R1 = 80u;
                {
                    uint movr_tmp = 18u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R3 = movr_tmp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134633639u;
                Funcs.AddDoubleUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633638u)) { return; }
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                ctx.R2 = Loads.Word(ctx.R13 + 8u, 537337863u);
                uint cfb_a = ctx.R2; uint cfb_b = 10u; uint cfb_r = cfb_a + cfb_b;   ctx.C = cfb_r < cfb_a; ctx.V = ((int)((cfb_a ^ cfb_r) & (cfb_b ^ cfb_r)) < 0); ctx.R2 = cfb_r;
                ctx.R0 = 7u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0u;
                ctx.R1 = 136u;
                {
                    uint movr_tmp = 22u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R3 = movr_tmp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134633613u;
                Funcs.AddDoubleUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633612u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33747688u;
            // Byte 2 drives row 2 (coordinate at F+12). Zero gives R1 = 80, R3 = 12; nonzero gives
            // R1 = 136, R3 = 16.
            ctx.R0 = Memory.Read8(ctx.R0 + 2u, 3490500620u);
            {
                uint movs_tmp = ctx.R0; ctx.Z = movs_tmp == 0u;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                ctx.R2 = Loads.Word(ctx.R13 + 12u, 537337863u);
                uint cfe_a = ctx.R2; uint cfe_b = 10u; uint cfe_r = cfe_a + cfe_b;   ctx.C = cfe_r < cfe_a; ctx.V = ((int)((cfe_a ^ cfe_r) & (cfe_b ^ cfe_r)) < 0); ctx.R2 = cfe_r;
                ctx.R0 = 7u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0u;
                ctx.R1 = 80u;
                {
                    uint movr_tmp = 12u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R3 = movr_tmp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134633691u;
                Funcs.AddDoubleUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633690u)) { return; }
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                ctx.R2 = Loads.Word(ctx.R13 + 12u, 537337863u);
                uint cfd_a = ctx.R2; uint cfd_b = 10u; uint cfd_r = cfd_a + cfd_b;   ctx.C = cfd_r < cfd_a; ctx.V = ((int)((cfd_a ^ cfd_r) & (cfd_b ^ cfd_r)) < 0); ctx.R2 = cfd_r;
                ctx.R0 = 7u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0u;
                ctx.R1 = 136u;
                {
                    uint movr_tmp = 16u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R3 = movr_tmp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134633665u;
                Funcs.AddDoubleUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633664u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33747688u;
            // Byte 3 drives row 3 (coordinate at F+16). Zero gives R1 = 80, R3 = 16; nonzero gives
            // R1 = 136, R3 = 12.
            ctx.R0 = Memory.Read8(ctx.R0 + 3u, 3490500620u);
            {
                uint movs_tmp = ctx.R0; ctx.Z = movs_tmp == 0u;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                ctx.R2 = Loads.Word(ctx.R13 + 16u, 537337863u);
                uint cfg_a = ctx.R2; uint cfg_b = 10u; uint cfg_r = cfg_a + cfg_b;   ctx.C = cfg_r < cfg_a; ctx.V = ((int)((cfg_a ^ cfg_r) & (cfg_b ^ cfg_r)) < 0); ctx.R2 = cfg_r;
                ctx.R0 = 7u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0u;
                ctx.R1 = 80u;
                {
                    uint movr_tmp = 16u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R3 = movr_tmp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134633743u;
                Funcs.AddDoubleUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633742u)) { return; }
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                ctx.R2 = Loads.Word(ctx.R13 + 16u, 537337863u);
                uint cff_a = ctx.R2; uint cff_b = 10u; uint cff_r = cff_a + cff_b;   ctx.C = cff_r < cff_a; ctx.V = ((int)((cff_a ^ cff_r) & (cff_b ^ cff_r)) < 0); ctx.R2 = cff_r;
                ctx.R0 = 7u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0u;
                ctx.R1 = 136u;
                {
                    uint movr_tmp = 12u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R3 = movr_tmp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134633717u;
                Funcs.AddDoubleUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633716u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 2, 4, 1, 3);
            ctx.R0 = 33747688u;
            // Byte 4 is an index k rather than a flag. R0 = 4k and R1 = (4k + k) * 8 + 80 = 40k +
            // 80. R2 = row 4's coordinate + 10.
            ctx.R1 = Memory.Read8(ctx.R0 + 4u, 406919233u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R1 = ctx.R0 + ctx.R1;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + 80u;
            ctx.R2 = Loads.Word(ctx.R13 + 20u, 404756512u);
            ctx.R2 = ctx.R2 + 10u;
            {
                uint cf10_a = ctx.R4; uint cf10_b = ctx.R0; uint cf10_r = cf10_a + cf10_b;   ctx.C = cf10_r < cf10_a; ctx.V = ((int)((cf10_a ^ cf10_r) & (cf10_b ^ cf10_r)) < 0); ctx.R0 = cf10_r;
            }
            ctx.R3 = Loads.Word(ctx.R0, 2415955968u);
            ctx.R0 = 7u;
            Memory.Write32(ctx.R13, ctx.R0);
            {
                uint movr_tmp = 0u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R0 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633773u;
            Funcs.AddDoubleUnderScoreHighlight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633772u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint movr_tmp = 0u; ctx.N = (int)movr_tmp < 0; ctx.Z = movr_tmp == 0u; ctx.R0 = movr_tmp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134633779u;
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134633778u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 220u;
            uint ldmr1 = ctx.R13;
            uint ldmr1s = ldmr1;
            ctx.R3 = Memory.Read32(ldmr1s, 1184974497u);
            ctx.R4 = Memory.Read32(ldmr1s + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(ldmr1s + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ldmr1s, 3);
            ctx.R13 = ldmr1 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint ldmfd = ctx.R13;
            uint ldmfds = ldmfd;
            ctx.R4 = Memory.Read32(ldmfds, 1191200512u);
            ctx.R5 = Memory.Read32(ldmfds + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(ldmfds + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(ldmfds + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ldmfds, 4);
            ctx.R13 = ldmfd + 16u;
            // The return address saved at S-4 is popped into R0, and R13 ends at S, its value on
            // entry.
            uint pop = ctx.R13;
            uint pops = pop;
            ctx.R0 = Memory.Read32(pops, 0u);
            ctx.R13 = pop + 4u;
            uint nrpop = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(nrpop, (nrpop & 1u) != 0);
            if ((nrpop & ~1u) != bigtarget)
            {
                // Unsigned subtraction makes this a single window test. A target equal to
                // 134633154 gives 0 and throws, while a lower target wraps to a value near 4
                // billion and goes to IndirectJump. A target inside the 646-byte window raises
                // Recomp.JumpError naming this method.
                if ((nrpop & ~1u) - 134633154u < 646u) { throw Recomp.JumpError("PrintDungeonOptions", 134633792u, nrpop); }
                Recomp.IndirectJump(ctx, nrpop);
            }
        }
    }
}
