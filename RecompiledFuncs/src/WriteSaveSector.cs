/*
 * Emulates three Thumb routines on a shared RecompContext: a save-sector writer, a save-sector
 * reader, and a small routine that returns 1. The writer and reader work the same way. Each saves
 * R4–R6 and the return address on the emulated stack, keeps the caller's R1 in R5, R2 in R4 and
 * the word at address R0 in R6, and calls sub_8011CA8. The writer then calls CalculateChecksum.
 * Each then picks one of two back ends by whether the word at 0x203B184 is zero: WriteFlashData or
 * ReadFlashData, or else sub_800DAB8 followed by sub_800DAB4 or sub_800DAB0. Both report a status
 * of 0, 1 or 2 in R0, add fetch costs to Scheduler.Cycles as they go, and leave through a popped
 * return address that either returns to the C# caller or becomes an indirect jump.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Result in R0 is 1 when the status reaching the final test is 4, 0 when it is 0, and
            /// 2 otherwise, including when sub_800DAB8 reports a zero low byte. On the flash branch
            /// the status is WriteFlashData's R0. On the other branch it is 0 or 3, so that branch
            /// can only end in 0 or 2.
            /// </summary>
            public static void WriteSaveSector(RecompContext ctx)
            {
                // Holds the caller's return address with the low bit cleared; the exit compares
                // the popped address against it to tell a plain return from a jump elsewhere.
                uint varPIntr = (ctx.R14 & ~0x1u);
                // The entry cost is charged first. Pending scheduler events are handled only at
                // this point, once per call, when the cycle count has reached NextEvent.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5, R6 and LR as one 16-byte frame, lowest register at the lowest
                // address. The exit pops the same layout, so these four writes must stay in step
                // with the reads at the end.
                uint varSP = ctx.R13;
                uint varNewSP = varSP - 16;
                Memory.Write32(varNewSP, ctx.R4);
                Memory.Write32(varNewSP + 4, ctx.R5);
                Memory.Write32(varNewSP + 8, ctx.R6);
                Memory.Write32(varNewSP + 12, ctx.R14);
                // Credits back what SequentialSaving gives for a four-word burst at the frame
                // address, on top of the fetch cost already charged.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(varNewSP, 4);
                ctx.R13 = varSP - 16;
                // For the rest of the body R5 holds the caller's R1 and R4 the caller's R2,
                // because R0–R2 are reloaded from them before each call.
                ctx.R5 = ctx.R1;
                ctx.R4 = ctx.R2;
                // R6 keeps the 32-bit word read from the address the caller passed in R0.
                // WriteFlashData receives it whole; sub_800DAB4 receives only its low 16 bits.
                ctx.R6 = Loads.Word(ctx.R0, 0xF7FFFFFF);
                uint varR4 = ctx.R4;
                uint varTemp1_WriteSaveSector = 0;
                // Adding zero models a flag-setting register copy. N and Z follow the copied
                // value, while C and V always come out false: the sum can never be below R4, and
                // the overflow test needs a sign change.
                uint varR4_Plus_Temp1_WriteSaveSector = varR4 + varTemp1_WriteSaveSector;
                ctx.N = (int)(varR4_Plus_Temp1_WriteSaveSector) < 0;
                ctx.Z = varR4_Plus_Temp1_WriteSaveSector == 0;
                ctx.C = varR4_Plus_Temp1_WriteSaveSector < varR4;
                ctx.V = (((varR4 ^ varR4_Plus_Temp1_WriteSaveSector) & (varTemp1_WriteSaveSector ^ varR4_Plus_Temp1_WriteSaveSector)) >> 31) != 0;
                ctx.R1 = varR4_Plus_Temp1_WriteSaveSector;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address after this call, 0x8011CE6, is stored with its low bit set;
                // TryResumeAt below is given the even form of the same address.
                ctx.R14 = 0x8011CE7;
                Funcs.sub_8011CA8(ctx);
                // If the callee left an unwind in progress and execution cannot continue after
                // this call, the method exits at once. The 16-byte frame stays on the stack and
                // R4–R6 keep their current values.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011CE6u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // CalculateChecksum gets R0 = the caller's R1 and R1 = the caller's R2. Its R0
                // result is never read, because R0 is reloaded right after the call.
                ctx.R0 = ctx.R5;
                uint varR4_2_0 = ctx.R4;
                uint varTemp1_WriteSaveSector_1 = 0;
                uint varR4_2_0_Plus_Temp1_WriteSaveSector = varR4_2_0 + varTemp1_WriteSaveSector_1;
                ctx.N = (int)(varR4_2_0_Plus_Temp1_WriteSaveSector) < 0;
                ctx.Z = varR4_2_0_Plus_Temp1_WriteSaveSector == 0;
                ctx.C = varR4_2_0_Plus_Temp1_WriteSaveSector < varR4_2_0;
                ctx.V = (((varR4_2_0 ^ varR4_2_0_Plus_Temp1_WriteSaveSector) & (varTemp1_WriteSaveSector_1 ^ varR4_2_0_Plus_Temp1_WriteSaveSector)) >> 31) != 0;
                ctx.R1 = varR4_2_0_Plus_Temp1_WriteSaveSector;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8011CEF;
                Funcs.CalculateChecksum(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011CEEu))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                // The word at 0x203B184 selects the back end: zero takes the WriteFlashData
                // branch, and any other value takes the sub_800DAB8 branch.
                ctx.R0 = 0x203B184;
                ctx.R0 = Loads.Word(ctx.R0, 0xD108D108);
                uint varR0_WriteSaveSector = ctx.R0;
                uint varTemp1_WriteSaveSector_2 = 0;
                uint varR0_WriteSaveSector_Minus_Temp1_WriteSaveSector = varR0_WriteSaveSector - varTemp1_WriteSaveSector_2;
                ctx.N = (int)(varR0_WriteSaveSector_Minus_Temp1_WriteSaveSector) < 0;
                ctx.Z = varR0_WriteSaveSector_Minus_Temp1_WriteSaveSector == 0;
                // In a compare against zero, C is always set and V always clear; only Z decides
                // the branch.
                ctx.C = varR0_WriteSaveSector >= varTemp1_WriteSaveSector_2;
                ctx.V = (((varR0_WriteSaveSector ^ varTemp1_WriteSaveSector_2) & (varR0_WriteSaveSector ^ varR0_WriteSaveSector_Minus_Temp1_WriteSaveSector)) >> 31) != 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // WriteFlashData receives the three values the caller supplied: the word read
                    // through R0, the original R1 and the original R2.
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R5;
                    uint varR4_WriteSaveSector = ctx.R4;
                    uint varTemp1_WriteSaveSector_3 = 0;
                    uint varR4_WriteSaveSector_Plus_Temp1_WriteSaveSector = varR4_WriteSaveSector + varTemp1_WriteSaveSector_3;
                    ctx.N = (int)(varR4_WriteSaveSector_Plus_Temp1_WriteSaveSector) < 0;
                    ctx.Z = varR4_WriteSaveSector_Plus_Temp1_WriteSaveSector == 0;
                    ctx.C = varR4_WriteSaveSector_Plus_Temp1_WriteSaveSector < varR4_WriteSaveSector;
                    ctx.V = (((varR4_WriteSaveSector ^ varR4_WriteSaveSector_Plus_Temp1_WriteSaveSector) & (varTemp1_WriteSaveSector_3 ^ varR4_WriteSaveSector_Plus_Temp1_WriteSaveSector)) >> 31) != 0;
                    ctx.R2 = varR4_WriteSaveSector_Plus_Temp1_WriteSaveSector;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8011D01;
                    Funcs.WriteFlashData(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011D00u))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The flash status moves into R1, so both branches reach the shared status
                    // test with the value in the same register.
                    ctx.R1 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08011d04;
                }
                // On the non-flash branch, sub_800DAB8 is entered with R0 still holding the
                // nonzero word read from 0x203B184.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8011D0D;
                Funcs.sub_800DAB8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011D0Cu))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte. For example, 0x100 becomes 0 and
                // counts as zero, while 0x1FF becomes 0xFF000000 and counts as nonzero. A zero
                // byte jumps straight to result 2.
                ctx.R0 = ctx.R0 << 24;
                uint varR0_3 = ctx.R0;
                uint varTemp1_WriteSaveSector_4 = 0;
                uint varR0_3_Minus_Temp1_WriteSaveSector = varR0_3 - varTemp1_WriteSaveSector_4;
                ctx.Z = varR0_3_Minus_Temp1_WriteSaveSector == 0;
                ctx.C = varR0_3 >= varTemp1_WriteSaveSector_4;
                ctx.V = (((varR0_3 ^ varTemp1_WriteSaveSector_4) & (varR0_3 ^ varR0_3_Minus_Temp1_WriteSaveSector)) >> 31) != 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08011d20;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // The shift pair zero-extends the low half of R6; for example, 0x12345678 becomes
                // 0x00005678.
                ctx.R0 = ctx.R6 << 16;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R1 = ctx.R5;
                uint varR4_4 = ctx.R4;
                uint varTemp1_WriteSaveSector_5 = 0;
                uint varR4_4_Plus_Temp1_WriteSaveSector = varR4_4 + varTemp1_WriteSaveSector_5;
                ctx.N = (int)(varR4_4_Plus_Temp1_WriteSaveSector) < 0;
                ctx.Z = varR4_4_Plus_Temp1_WriteSaveSector == 0;
                ctx.C = varR4_4_Plus_Temp1_WriteSaveSector < varR4_4;
                ctx.V = (((varR4_4 ^ varR4_4_Plus_Temp1_WriteSaveSector) & (varTemp1_WriteSaveSector_5 ^ varR4_4_Plus_Temp1_WriteSaveSector)) >> 31) != 0;
                ctx.R2 = varR4_4_Plus_Temp1_WriteSaveSector;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8011D1F;
                Funcs.sub_800DAB4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011D1Eu))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                // R1 is preset to 0, so a nonzero low byte from sub_800DAB4 leaves status 0; a
                // zero byte replaces it with 3.
                ctx.R1 = 0;
                uint varR0_4 = ctx.R0;
                ctx.Z = varR0_4 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 3;
                }
            // Shared status test: 4 maps to 1, 0 maps to 0, and any other value falls through to
            // 2. For example, WriteFlashData returning 4 gives 1, while the sub_800DAB4 branch,
            // with status 0 or 3, gives 0 or 2.
            L_08011d04:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint varR1 = ctx.R1;
                uint varTemp1_WriteSaveSector_6 = 4;
                uint varR1_Minus_Temp1_WriteSaveSector = varR1 - varTemp1_WriteSaveSector_6;
                ctx.Z = varR1_Minus_Temp1_WriteSaveSector == 0;
                ctx.C = varR1 >= varTemp1_WriteSaveSector_6;
                ctx.V = (((varR1 ^ varTemp1_WriteSaveSector_6) & (varR1 ^ varR1_Minus_Temp1_WriteSaveSector)) >> 31) != 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_ctx_R0_9355 = 1;
                    ctx.N = (int)(tmp_ctx_R0_9355) < 0;
                    ctx.Z = tmp_ctx_R0_9355 == 0;
                    ctx.R0 = tmp_ctx_R0_9355;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08011d22;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint varR1_4 = ctx.R1;
                uint varTemp1_WriteSaveSector_7 = 0;
                uint varR1_4_Minus_Temp1_WriteSaveSector = varR1_4 - varTemp1_WriteSaveSector_7;
                ctx.Z = varR1_4_Minus_Temp1_WriteSaveSector == 0;
                ctx.C = varR1_4 >= varTemp1_WriteSaveSector_7;
                ctx.V = (((varR1_4 ^ varTemp1_WriteSaveSector_7) & (varR1_4 ^ varR1_4_Minus_Temp1_WriteSaveSector)) >> 31) != 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_ctx_R0_9357 = 0;
                    ctx.N = (int)(tmp_ctx_R0_9357) < 0;
                    ctx.Z = tmp_ctx_R0_9357 == 0;
                    ctx.R0 = tmp_ctx_R0_9357;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08011d22;
                }
            // Reached by falling through for any status other than 0 or 4, or by a jump when
            // sub_800DAB8's low byte is zero.
            L_08011d20:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = (int)(2) < 0;
                ctx.Z = 2 == 0;
                ctx.R0 = 2;
            // Common exit with the result already in R0. R4–R6 are restored from the frame, then
            // the saved LR is popped into R1, so R1 never carries an output.
            L_08011d22:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint varSP_2 = ctx.R13;
                uint varNewSP_2 = varSP_2;
                ctx.R4 = Memory.Read32(varNewSP_2, 0x47084708);
                ctx.R5 = Memory.Read32(varNewSP_2 + 4, 0x47084708);
                ctx.R6 = Memory.Read32(varNewSP_2 + 8, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(varNewSP_2, 3);
                // SP rises by 12 and then by 4, ending 16 above the frame base, which is where the
                // caller's SP was.
                ctx.R13 = varSP_2 + 12;
                uint varSP_3 = ctx.R13;
                uint varNewSP_3 = varSP_3;
                ctx.R1 = Memory.Read32(varNewSP_3, 0xB570B570);
                ctx.R13 = varSP_3 + 4;
                uint varPop1 = ctx.R1;
                // Charges JumpCycles for the popped address, passing whether its low bit is set.
                Scheduler.Cycles += CPUTiming.JumpCycles(varPop1, ((varPop1) & 1) != 0u);
                // If the popped address equals the entry LR, the method simply returns to its C#
                // caller. Otherwise, an address inside this routine's own range throws, and any
                // other address is dispatched through IndirectJump.
                if ((varPop1 & ~0x1u) != varPIntr)
                {
                    // Unsigned subtraction lets one test cover both ends of the range. An address
                    // below 0x8011CDA wraps to a huge value and fails: 0x8011CD8 − 0x8011CDA =
                    // 0xFFFFFFFE. Addresses from 0x8011CDA to 0x8011D3F pass the test and throw.
                    if ((varPop1 & ~0x1u) - 0x8011CDA < 0x66)
                        throw Recomp.JumpError("WriteSaveSector", 0x8011D3E, varPop1);
                    Recomp.IndirectJump(ctx, varPop1);
                }
            }

            /// <summary>
            /// Result in R0 is 0 when ValidateChecksum's low byte is zero and 2 when it is nonzero.
            /// It is 1 when the read step fails first. ValidateChecksum is reached only after
            /// ReadFlashData returns 0, or after sub_800DAB8 and sub_800DAB0 both return a nonzero
            /// low byte.
            /// </summary>
            public static void ReadSaveSector(RecompContext ctx)
            {
                uint varPIntr = (ctx.R14 & ~0x1u);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Same 16-byte frame as WriteSaveSector: R4, R5, R6 and LR, restored in that order
                // at L_08011d86.
                uint varSP = ctx.R13;
                uint varNewSP = varSP - 16;
                Memory.Write32(varNewSP, ctx.R4);
                Memory.Write32(varNewSP + 4, ctx.R5);
                Memory.Write32(varNewSP + 8, ctx.R6);
                Memory.Write32(varNewSP + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(varNewSP, 4);
                ctx.R13 = varSP - 16;
                // R5 = the caller's R1, R4 = the caller's R2, and R6 = the word at the caller's
                // R0, each held across all the calls below.
                ctx.R5 = ctx.R1;
                ctx.R4 = ctx.R2;
                ctx.R6 = Loads.Word(ctx.R0, 0xF7FFFFFF);
                uint varR4 = ctx.R4;
                uint varTemp1_ReadSaveSector = 0;
                uint varR4_Plus_Temp1_ReadSaveSector = varR4 + varTemp1_ReadSaveSector;
                ctx.N = (int)(varR4_Plus_Temp1_ReadSaveSector) < 0;
                ctx.Z = varR4_Plus_Temp1_ReadSaveSector == 0;
                ctx.C = varR4_Plus_Temp1_ReadSaveSector < varR4;
                ctx.V = (((varR4 ^ varR4_Plus_Temp1_ReadSaveSector) & (varTemp1_ReadSaveSector ^ varR4_Plus_Temp1_ReadSaveSector)) >> 31) != 0;
                ctx.R1 = varR4_Plus_Temp1_ReadSaveSector;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8011D4F;
                // Unlike WriteSaveSector, no checksum is computed before the read. sub_8011CA8
                // gets R0 unchanged from the caller and R1 = the caller's R2.
                Funcs.sub_8011CA8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011D4Eu))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                // A zero word at 0x203B184 takes the ReadFlashData branch; any other value takes
                // the sub_800DAB8 branch.
                ctx.R0 = 0x203B184;
                ctx.R0 = Loads.Word(ctx.R0, 0xD108D108);
                uint varR0_ReadSaveSector = ctx.R0;
                uint varTemp1_ReadSaveSector_1 = 0;
                uint varR0_ReadSaveSector_Minus_Temp1_ReadSaveSector = varR0_ReadSaveSector - varTemp1_ReadSaveSector_1;
                ctx.N = (int)(varR0_ReadSaveSector_Minus_Temp1_ReadSaveSector) < 0;
                ctx.Z = varR0_ReadSaveSector_Minus_Temp1_ReadSaveSector == 0;
                ctx.C = varR0_ReadSaveSector >= varTemp1_ReadSaveSector_1;
                ctx.V = (((varR0_ReadSaveSector ^ varTemp1_ReadSaveSector_1) & (varR0_ReadSaveSector ^ varR0_ReadSaveSector_Minus_Temp1_ReadSaveSector)) >> 31) != 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // ReadFlashData gets the same three inputs WriteFlashData gets in the writer:
                    // the loaded word, the original R1 and the original R2.
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R5;
                    uint varR4_ReadSaveSector = ctx.R4;
                    uint varTemp1_ReadSaveSector_3 = 0;
                    uint varR4_ReadSaveSector_Plus_Temp1_ReadSaveSector = varR4_ReadSaveSector + varTemp1_ReadSaveSector_3;
                    ctx.N = (int)(varR4_ReadSaveSector_Plus_Temp1_ReadSaveSector) < 0;
                    ctx.Z = varR4_ReadSaveSector_Plus_Temp1_ReadSaveSector == 0;
                    ctx.C = varR4_ReadSaveSector_Plus_Temp1_ReadSaveSector < varR4_ReadSaveSector;
                    ctx.V = (((varR4_ReadSaveSector ^ varR4_ReadSaveSector_Plus_Temp1_ReadSaveSector) & (varTemp1_ReadSaveSector_3 ^ varR4_ReadSaveSector_Plus_Temp1_ReadSaveSector)) >> 31) != 0;
                    ctx.R2 = varR4_ReadSaveSector_Plus_Temp1_ReadSaveSector;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8011D61;
                    Funcs.ReadFlashData(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011D60u))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // ReadFlashData's status goes to R1. At L_08011d64, zero means success and
                    // leads to ValidateChecksum; any other value gives result 1.
                    ctx.R1 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08011d64;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8011D6D;
                Funcs.sub_800DAB8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011D6Cu))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of sub_800DAB8's result counts; a zero byte jumps to result 1.
                ctx.R0 = ctx.R0 << 24;
                uint varR0_3 = ctx.R0;
                uint varTemp1_ReadSaveSector_4 = 0;
                uint varR0_3_Minus_Temp1_ReadSaveSector = varR0_3 - varTemp1_ReadSaveSector_4;
                ctx.Z = varR0_3_Minus_Temp1_ReadSaveSector == 0;
                ctx.C = varR0_3 >= varTemp1_ReadSaveSector_4;
                ctx.V = (((varR0_3 ^ varTemp1_ReadSaveSector_4) & (varR0_3 ^ varR0_3_Minus_Temp1_ReadSaveSector)) >> 31) != 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08011d80;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Zero-extends the low half of R6 before passing it to sub_800DAB0.
                ctx.R0 = ctx.R6 << 16;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R1 = ctx.R5;
                uint varR4_4 = ctx.R4;
                uint varTemp1_ReadSaveSector_5 = 0;
                uint varR4_4_Plus_Temp1_ReadSaveSector = varR4_4 + varTemp1_ReadSaveSector_5;
                ctx.N = (int)(varR4_4_Plus_Temp1_ReadSaveSector) < 0;
                ctx.Z = varR4_4_Plus_Temp1_ReadSaveSector == 0;
                ctx.C = varR4_4_Plus_Temp1_ReadSaveSector < varR4_4;
                ctx.V = (((varR4_4 ^ varR4_4_Plus_Temp1_ReadSaveSector) & (varTemp1_ReadSaveSector_5 ^ varR4_4_Plus_Temp1_ReadSaveSector)) >> 31) != 0;
                ctx.R2 = varR4_4_Plus_Temp1_ReadSaveSector;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8011D7F;
                Funcs.sub_800DAB0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011D7Eu))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                // R1 is set to 0 so that a nonzero low byte from sub_800DAB0 falls into L_08011d64
                // and passes its zero test. That case therefore always reaches ValidateChecksum.
                ctx.R1 = 0;
                uint varR0_5 = ctx.R0;
                uint varTemp1_ReadSaveSector_6 = 0;
                uint varR0_5_Minus_Temp1_ReadSaveSector = varR0_5 - varTemp1_ReadSaveSector_6;
                ctx.Z = varR0_5_Minus_Temp1_ReadSaveSector == 0;
                ctx.C = varR0_5 >= varTemp1_ReadSaveSector_6;
                ctx.V = (((varR0_5 ^ varTemp1_ReadSaveSector_6) & (varR0_5 ^ varR0_5_Minus_Temp1_ReadSaveSector)) >> 31) != 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08011d80;
                }
            // Shared test: a zero status in R1 goes on to checksum validation, and any other value
            // falls into the result-1 exit.
            L_08011d64:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint varR1 = ctx.R1;
                uint varTemp1_ReadSaveSector_7 = 0;
                uint varR1_Minus_Temp1_ReadSaveSector = varR1 - varTemp1_ReadSaveSector_7;
                ctx.Z = varR1_Minus_Temp1_ReadSaveSector == 0;
                ctx.C = varR1 >= varTemp1_ReadSaveSector_7;
                ctx.V = (((varR1 ^ varTemp1_ReadSaveSector_7) & (varR1 ^ varR1_Minus_Temp1_ReadSaveSector)) >> 31) != 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08011d82;
                }
            // Failure exit, reached from either back end: sets R0 = 1 and skips ValidateChecksum.
            L_08011d80:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_ctx_R0_10680 = 1;
                ctx.N = (int)(tmp_ctx_R0_10680) < 0;
                ctx.Z = tmp_ctx_R0_10680 == 0;
                ctx.R0 = tmp_ctx_R0_10680;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08011d86;
            // ValidateChecksum gets R0 = the caller's R1 and R1 = the caller's R2, the same pair
            // CalculateChecksum gets in WriteSaveSector.
            L_08011d82:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                uint varR4_6 = ctx.R4;
                uint varTemp1_ReadSaveSector_8 = 0;
                uint varR4_6_Plus_Temp1_ReadSaveSector = varR4_6 + varTemp1_ReadSaveSector_8;
                ctx.N = (int)(varR4_6_Plus_Temp1_ReadSaveSector) < 0;
                ctx.Z = varR4_6_Plus_Temp1_ReadSaveSector == 0;
                ctx.C = varR4_6_Plus_Temp1_ReadSaveSector < varR4_6;
                ctx.V = (((varR4_6 ^ varR4_6_Plus_Temp1_ReadSaveSector) & (varTemp1_ReadSaveSector_8 ^ varR4_6_Plus_Temp1_ReadSaveSector)) >> 31) != 0;
                ctx.R1 = varR4_6_Plus_Temp1_ReadSaveSector;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8011D97;
                Funcs.ValidateChecksum(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011D96u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Tests the low byte of the check result: zero gives result 0, and nonzero falls
                // through to result 2.
                ctx.R0 = ctx.R0 << 24;
                uint varR0_7 = ctx.R0;
                uint varTemp1_ReadSaveSector_9 = 0;
                uint varR0_7_Minus_Temp1_ReadSaveSector = varR0_7 - varTemp1_ReadSaveSector_9;
                ctx.Z = varR0_7_Minus_Temp1_ReadSaveSector == 0;
                ctx.C = varR0_7 >= varTemp1_ReadSaveSector_9;
                ctx.V = (((varR0_7 ^ varTemp1_ReadSaveSector_9) & (varR0_7 ^ varR0_7_Minus_Temp1_ReadSaveSector)) >> 31) != 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_ctx_R0_10682 = 0;
                    ctx.N = (int)(tmp_ctx_R0_10682) < 0;
                    ctx.Z = tmp_ctx_R0_10682 == 0;
                    ctx.R0 = tmp_ctx_R0_10682;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08011d86;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = (int)(2) < 0;
                ctx.Z = 2 == 0;
                ctx.R0 = 2;
            // Common exit: restores R4–R6, then pops the saved LR into R1 and returns or jumps
            // through it.
            L_08011d86:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint varSP_2 = ctx.R13;
                uint varNewSP_2 = varSP_2;
                ctx.R4 = Memory.Read32(varNewSP_2, 0x47084708);
                ctx.R5 = Memory.Read32(varNewSP_2 + 4, 0x47084708);
                ctx.R6 = Memory.Read32(varNewSP_2 + 8, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(varNewSP_2, 3);
                ctx.R13 = varSP_2 + 12;
                uint varSP_3 = ctx.R13;
                uint varNewSP_3 = varSP_3;
                ctx.R1 = Memory.Read32(varNewSP_3, 0x20012001);
                ctx.R13 = varSP_3 + 4;
                uint varPop1 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(varPop1, ((varPop1) & 1) != 0u);
                // Same exit rule as the writer: a return to the entry LR ends the method, an
                // address in this routine's own range throws, and anything else goes to
                // IndirectJump.
                if ((varPop1 & ~0x1u) != varPIntr)
                {
                    // Wrap-around subtraction limits the throwing range to 0x8011D42 through
                    // 0x8011DA7.
                    if ((varPop1 & ~0x1u) - 0x8011D42 < 0x66)
                        throw Recomp.JumpError("ReadSaveSector", 0x8011DA6, varPop1);
                    Recomp.IndirectJump(ctx, varPop1);
                }
            }

            /// <summary>
            /// Leaf routine with no stack frame: charges two fetches, may handle pending events,
            /// sets R0 = 1 with N and Z cleared, and returns through LR. Only R0 and those flags
            /// change.
            /// </summary>
            public static void sub_8011DA8(RecompContext ctx)
            {
                uint varPIntr = (ctx.R14 & ~0x1u);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint tmp_ctx_R0_10683 = 1;
                ctx.N = (int)(tmp_ctx_R0_10683) < 0;
                ctx.Z = tmp_ctx_R0_10683 == 0;
                ctx.R0 = tmp_ctx_R0_10683;
                // LR is used directly as the return target, since nothing was pushed.
                uint varPop2 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(varPop2, ((varPop2) & 1) != 0u);
                if ((varPop2 & ~0x1u) != varPIntr)
                {
                    // Only this routine's two-byte range starting at 0x8011DAA throws; any other
                    // address that differs from the caller's is passed to IndirectJump.
                    if ((varPop2 & ~0x1u) - 0x8011DAA < 0x2)
                        throw Recomp.JumpError("sub_8011DA8", 0x8011DAA, varPop2);
                    Recomp.IndirectJump(ctx, varPop2);
                }
            }
        }
    }
}
