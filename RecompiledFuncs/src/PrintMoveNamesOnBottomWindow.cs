/*
 * Draws a text window for the structure whose pointer arrives in R0, modelled on an emulated CPU
 * context where every value moves through ctx registers, emulated memory and the shared Scheduler
 * cycle counter. It prepares a textbox, substitutes placeholder tags into a string, and prints
 * that string. It then prints one fallback string or a list of up to four entries, each shown only
 * if its flag byte has bit 0 set. Each callee reads its arguments from R0–R3 and the word at
 * [R13], so the register writes before each call are its argument setup. After every call the
 * function checks Recomp.IsUnwinding and stops early unless execution can resume at that call
 * site.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void PrintMoveNamesOnBottomWindow(RecompContext ctx)
        {
            // Keeps the caller's return address with the Thumb bit cleared, so the final return
            // can compare against it after the saved LR is popped.
            uint r14_0 = ctx.R14 & 0xFFFFFFFE;
            // Cycles are charged before any work, so an event that falls due on entry is serviced
            // before the prologue touches memory.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and LR as five consecutive words at R13-20. The epilogue pops them in
            // the same order, so the layout must stay in step with the reads near the end.
            uint old_r13_25 = ctx.R13;
            uint r13_27 = old_r13_25 - 20;
            Memory.Write32(r13_27, ctx.R4);
            Memory.Write32(r13_27 + (uint)4, ctx.R5);
            Memory.Write32(r13_27 + (uint)8, ctx.R6);
            Memory.Write32(r13_27 + (uint)12, ctx.R7);
            Memory.Write32(r13_27 + (uint)16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_27, 5);
            ctx.R13 = old_r13_25 - 20;
            // R8–R10 are pushed through R5–R7 because only low registers are stored by the
            // multi-register writes. The epilogue reverses this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint old_r13_26 = ctx.R13;
            uint r13_28 = old_r13_26 - 12;
            Memory.Write32(r13_28, ctx.R5);
            Memory.Write32(r13_28 + (uint)4, ctx.R6);
            Memory.Write32(r13_28 + (uint)8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_28, 3);
            ctx.R13 = old_r13_26 - 12;
            // Reserves 16 bytes of locals. [R13] holds the stack-passed fifth argument, and
            // [R13+4..+15] is a 12-byte scratch block that the list loop rebuilds for each entry.
            ctx.R13 = ctx.R13 - 16;
            // R10 keeps the incoming R0 pointer for the whole function. R9 keeps the word loaded
            // from offset 112 of that structure, and most later field reads are relative to R9.
            ctx.R10 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R0 + 112, 537010178);
            ctx.R9 = ctx.R0;
            // The N and Z writes reproduce the flag effects of the guest move-immediate
            // instructions, so ctx flags look the same to any code that inspects them later.
            ctx.N = (int)(uint)2 < 0;
            ctx.Z = 2U == 0;
            ctx.R0 = (uint)2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // LR is set to the odd return address, which marks a Thumb-state return. The resume
            // check after the call uses the same address minus one.
            ctx.R14 = 134622093U;
            Funcs.CallPrepareTextbox_8008C54(ctx);
            // When an unwind is in progress and cannot resume here, the function returns at once.
            // The stack frame pushed above is then left as is, because the epilogue does not run.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622092U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = (int)(uint)2 < 0;
            ctx.Z = 2U == 0;
            ctx.R0 = (uint)2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134622099U;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622098U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // SubstitutePlaceholderStringTags takes the structure pointer from R10 in R1 and a
            // zero in R2.
            ctx.R0 = 33742744;
            ctx.R1 = ctx.R10;
            ctx.N = (int)(uint)0 < 0;
            ctx.Z = 0U == 0;
            ctx.R2 = (uint)0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134622109U;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622108U)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            ctx.R0 = 135260536;
            // The string pointer for the first print is loaded from the fixed address put in R0.
            // The zero stored at [R13] is the stack argument of PrintFormattedStringOnWindow.
            ctx.R2 = Loads.Word(ctx.R0, 2415955968);
            ctx.R0 = 0;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = 12;
            ctx.R1 = 0;
            ctx.N = (int)(uint)2 < 0;
            ctx.Z = 2U == 0;
            ctx.R3 = (uint)2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134622127U;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622126U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // R8 is the running value passed as R1 to each later print. It starts at 16 and grows
            // by 12 per printed list entry, giving 16, 28, 40 and 52 when all four entries print.
            ctx.R1 = 16;
            ctx.R8 = ctx.R1;
            ctx.R0 = ctx.R9;
            ctx.R0 = ctx.R0 + 164;
            // Reads the byte at R9+164. A value of 1 sets Z and skips the list checks, so the
            // fallback string is printed.
            ctx.R0 = Memory.Read8(ctx.R0, 3490762768);
            {
                uint r0_0 = ctx.R0;
                uint val_0 = 1;
                uint res_0 = r0_0 - val_0;
                ctx.Z = res_0 == 0;
                ctx.C = r0_0 >= val_0;
                ctx.V = (int)((r0_0 ^ val_0) & (r0_0 ^ res_0)) < 0;
            }
            // printMoveList becomes true only when the byte at +164 is not 1 and the byte at R9+64
            // is neither 74 nor 71.
            bool printMoveList = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R9;
                ctx.R0 = ctx.R0 + 64;
                // Compares the byte at R9+64 with 74 and then with 71. A match on either value
                // yields R0 = 1, which rules the list out.
                ctx.R0 = Memory.Read8(ctx.R0, 3489779713);
                ctx.Z = ctx.R0 - 74U == 0;
                bool isMatch = ctx.Z;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 71U == 0;
                    isMatch = ctx.Z;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                if (isMatch)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r0_1 = ctx.R0;
                uint val_1 = 0;
                uint res_1 = r0_1 - val_1;
                ctx.Z = res_1 == 0;
                ctx.C = r0_1 >= val_1;
                ctx.V = (int)((r0_1 ^ val_1) & (r0_1 ^ res_1)) < 0;
                // R0 is 0 only when neither value matched. For example, a byte of 71 gives R0 = 1,
                // Z stays clear, and the fallback path is taken.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    printMoveList = true;
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            if (!printMoveList)
            {
                // Fallback path: prints the string at the fixed address once, with R1 = R8 = 16
                // and a zero stack argument.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
                ctx.R2 = 135294096;
                ctx.R0 = 0;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 12;
                ctx.R1 = ctx.R8;
                ctx.N = (int)(uint)2 < 0;
                ctx.Z = 2U == 0;
                ctx.R3 = (uint)2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134622191U;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622190U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // List setup: R7 counts entries from 0. R4 = (140 << 1) + R9 = R9 + 280, the first
                // 8-byte entry. R5 walks the same entries and is the pointer passed to the
                // callees.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R7 = 0;
                ctx.R4 = 140;
                ctx.R4 = ctx.R4 << 1;
                ctx.R4 = ctx.R4 + ctx.R9;
                {
                    uint r4_5 = ctx.R4;
                    uint val_2 = 0;
                    uint res_2 = r4_5 + val_2;
                    ctx.C = res_2 < r4_5;
                    ctx.V = (int)((r4_5 ^ res_2) & (val_2 ^ res_2)) < 0;
                }
                ctx.R5 = ctx.R4;
                while (true)
                {
                    // Each iteration checks the scheduler again, so a long list cannot hold off a
                    // pending event.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // Zeroes the 12-byte scratch block at R13+4 before filling it, so no field
                    // carries over from the previous entry.
                    ctx.R0 = ctx.R13 + 4;
                    ctx.R1 = (uint)0;
                    ctx.N = (int)(uint)12 < 0;
                    ctx.Z = 12U == 0;
                    ctx.R2 = (uint)12;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134622217U;
                    Funcs.memset(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622216U)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 1, 0);
                    // The scratch block gets 106 in its second word. Its first word is set to 2 or
                    // 4 below, and its ninth byte holds the usability flag.
                    ctx.R0 = (uint)106;
                    Memory.Write32(ctx.R13 + 8, ctx.R0);
                    // Bit 0 of the entry's first byte decides whether the entry is shown. An entry
                    // with the bit clear only advances the pointers and the counter.
                    ctx.R1 = Memory.Read8(ctx.R4, 1074282504);
                    ctx.R0 = 1;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = ctx.R9;
                        // A nonzero byte at R9+7 stores 2 in the block's first word. A zero byte
                        // stores 4.
                        ctx.R0 = Memory.Read8(ctx.R1 + 7, 3489779713);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R0 = 2;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = 4;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                        Memory.Write32(ctx.R13 + 4, ctx.R0);
                        ctx.R0 = ctx.R10;
                        {
                            uint r1_0 = ctx.R5;
                            uint val_3 = 0;
                            uint res_3 = r1_0 + val_3;
                            ctx.C = res_3 < r1_0;
                            ctx.V = (int)((r1_0 ^ res_3) & (val_3 ^ res_3)) < 0;
                            ctx.R1 = res_3;
                        }
                        ctx.N = (int)(uint)1 < 0;
                        ctx.Z = 1U == 0;
                        ctx.R2 = (uint)1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134622257U;
                        // CanMonsterUseMove receives the structure pointer, the entry pointer and
                        // 1.
                        Funcs.CanMonsterUseMove(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622256U)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R1 = ctx.R13 + 4;
                        ctx.R2 = 0;
                        // Only the low byte of the result counts, because shifting left by 24
                        // discards the upper bits. A zero result stores 1 in the block's ninth
                        // byte, and a nonzero result stores 0.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = 1;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 1, 1, 0);
                        Memory.Write8(ctx.R1 + 8, (byte)ctx.R2);
                        ctx.R0 = 33742424;
                        {
                            uint r5_5 = ctx.R5;
                            uint val_4 = 0;
                            uint res_4 = r5_5 + val_4;
                            ctx.N = (int)(uint)res_4 < 0;
                            ctx.Z = res_4 == 0;
                            ctx.C = res_4 < r5_5;
                            ctx.V = (int)((r5_5 ^ res_4) & (val_4 ^ res_4)) < 0;
                            ctx.R1 = res_4;
                        }
                        ctx.R2 = ctx.R13 + 4;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134622281U;
                        // BufferMoveName takes the entry pointer in R1 and the filled scratch
                        // block in R2.
                        Funcs.BufferMoveName(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622280U)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        // Bit 1 of the entry's first byte chooses the value in R6 that becomes the
                        // print's first argument: 13 when the bit is set, otherwise 8.
                        ctx.R1 = Memory.Read8(ctx.R4, 1074282504);
                        ctx.R0 = 2;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.R6 = 13;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // When bit 1 is clear and this is not the first entry (R7 != 0), a
                            // highlight is drawn first, with R2 = R8 - 2 and the value 7 in the
                            // stack argument. For example, the second shown entry at R8 = 28 gets
                            // R2 = 26.
                            ctx.R6 = 8;
                            ctx.Z = ctx.R7 == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                                ctx.R2 = ctx.R8;
                                {
                                    uint r2_7 = ctx.R2;
                                    uint val_5 = 2;
                                    uint res_5 = r2_7 - val_5;
                                    ctx.C = r2_7 >= val_5;
                                    ctx.V = (int)((r2_7 ^ val_5) & (r2_7 ^ res_5)) < 0;
                                    ctx.R2 = res_5;
                                }
                                ctx.R0 = 7;
                                Memory.Write32(ctx.R13, ctx.R0);
                                ctx.R0 = 2;
                                ctx.R1 = 12;
                                ctx.N = (int)(uint)120 < 0;
                                ctx.Z = 120U == 0;
                                ctx.R3 = (uint)120;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134622317U;
                                Funcs.AddDoubleUnderScoreHighlight(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622316U)) return;
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
                        ctx.R0 = 0;
                        // The zero stored at [R13] replaces the 7 left by the highlight call, so
                        // the print always gets a zero stack argument.
                        Memory.Write32(ctx.R13, ctx.R0);
                        {
                            uint r0_5 = ctx.R6;
                            uint val_6 = 0;
                            uint res_6 = r0_5 + val_6;
                            ctx.C = res_6 < r0_5;
                            ctx.V = (int)((r0_5 ^ res_6) & (val_6 ^ res_6)) < 0;
                            ctx.R0 = res_6;
                        }
                        ctx.R1 = ctx.R8;
                        ctx.R2 = 135294104;
                        ctx.N = (int)(uint)2 < 0;
                        ctx.Z = 2U == 0;
                        ctx.R3 = (uint)2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134622333U;
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622332U)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 12;
                        // R8 advances only after an entry prints, so skipped entries leave no gap.
                        ctx.R8 = ctx.R8 + ctx.R0;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // R4 and R5 move to the next 8-byte entry together.
                    ctx.R4 = ctx.R4 + 8;
                    ctx.R5 = ctx.R5 + 8;
                    ctx.R7 = ctx.R7 + 1;
                    {
                        uint r7_5 = ctx.R7;
                        uint val_7 = 3;
                        uint res_7 = r7_5 - val_7;
                        ctx.N = (int)res_7 < 0;
                        ctx.Z = res_7 == 0;
                        ctx.C = r7_5 >= val_7;
                        ctx.V = (int)((r7_5 ^ val_7) & (r7_5 ^ res_7)) < 0;
                    }
                    // The loop exits on a signed greater-than test against 3. R7 reaching 4 gives
                    // 4 - 3 = 1, which is nonzero and positive, so the loop breaks. R7 equal to 3
                    // gives Z and continues. This means exactly four entries are visited, at
                    // offsets 280, 288, 296 and 304.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = (int)(uint)2 < 0;
            ctx.Z = 2U == 0;
            ctx.R0 = (uint)2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134622353U;
            // sub_80073E0 is called with 2 on both paths before the frame is torn down.
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622352U)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Frees the 16 bytes of locals and pops the three saved high-register values into
            // R3–R5, then moves them back into R8–R10.
            ctx.R13 = ctx.R13 + 16;
            uint old_r13_27 = ctx.R13;
            uint r13_29 = old_r13_27;
            ctx.R3 = Memory.Read32(r13_29, 1184974497);
            ctx.R4 = Memory.Read32(r13_29 + (uint)4, 1184974497);
            ctx.R5 = Memory.Read32(r13_29 + (uint)8, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_29, 3);
            ctx.R13 = old_r13_27 + (uint)12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint old_r13_28 = ctx.R13;
            uint r13_30 = old_r13_28;
            // Restores R4–R7 from the words pushed first in the prologue.
            ctx.R4 = Memory.Read32(r13_30, 1191200512);
            ctx.R5 = Memory.Read32(r13_30 + (uint)4, 1191200512);
            ctx.R6 = Memory.Read32(r13_30 + (uint)8, 1191200512);
            ctx.R7 = Memory.Read32(r13_30 + (uint)12, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_30, 4);
            ctx.R13 = old_r13_28 + (uint)16;
            uint old_r13_29 = ctx.R13;
            uint r13_31 = old_r13_29;
            // The saved LR is popped into R0. This overwrites any return value the last call left
            // in R0.
            ctx.R0 = Memory.Read32(r13_31, 3730366040);
            ctx.R13 = old_r13_29 + (uint)4;
            uint temp_lr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_lr, (temp_lr & 1) != 0);
            // When the popped address matches the entry return address, the function simply
            // returns to its C# caller.
            if ((temp_lr & 0xFFFFFFFE) != r14_0)
            {
                // A target inside this function's own address range cannot be reached by
                // returning, so it raises a jump error instead.
                if ((temp_lr & ~1U) is >= 134622070U and <= 134622375U)
                {
                    throw Recomp.JumpError("PrintMoveNamesOnBottomWindow", 134622366U, temp_lr);
                }
                // Any other target is handed to the indirect-jump dispatcher with the current
                // context.
                Recomp.IndirectJump(ctx, temp_lr);
            }
        }
    }
}
