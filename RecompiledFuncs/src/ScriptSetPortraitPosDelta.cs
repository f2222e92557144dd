/*
 * Five routines run Thumb guest code against a shared RecompContext. The context holds registers
 * R0–R14 and the N/Z/C/V flags, memory is reached through Memory and Loads, and every step is
 * charged to Scheduler.Cycles. Each routine uses the same frame: it records the caller's link
 * address, charges fetch cycles and services pending events, pushes R4 (plus R5 and R6 in
 * ScriptPrintText) and R14 onto the R13 stack, does its work, then pops the registers and the
 * return address. Two routines work on 36-byte slots chosen by a signed 16-bit index. The other
 * three send a text pointer either to a clearing routine or to SetTextboxType followed by
 * ScriptPrintTextInternal. Arguments arrive in R0–R3 and the result leaves in R0.
 */
using LibRecomp;
using System;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes a signed 16-bit slot index in R0 and a pointer in R1 to two 32-bit words. It
        /// stores those words at slot+8 and slot+12, then writes slot+24 and slot+26 as 16-bit sums
        /// of each word with a halfword from an 8-byte-per-entry table selected by the byte at
        /// slot+7. R0 returns 1 when the update ran, and 0 when the signed halfword at slot+2 is
        /// zero or negative.
        /// </summary>
        public static void ScriptSetPortraitPosDelta(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared. The epilogue compares the
            // popped return address with it to choose between a plain C# return and IndirectJump.
            uint function_entry = ctx.R14 & ~1U;
            // This block's fetch cost is charged before the event check, so the check sees it.
            // Once the total reaches NextEvent, HandleEvents runs before any guest work.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 3, 5, 0, 4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 and then R14 into an 8-byte frame, with R4 at the lower address. R13 moves
            // only after both writes, and the epilogue pops them back in the same order.
            uint var_r13 = ctx.R13;
            uint var_r13_2 = var_r13 - 8U;
            Memory.Write32(var_r13_2, ctx.R4);
            Memory.Write32(var_r13_2 + 4U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_2, 2);
            ctx.R13 = var_r13 - 8U;
            // R4 keeps the delta pointer from R1, because R1 is reused for the offset arithmetic
            // below.
            ctx.R4 = ctx.R1;
            // Shifting left and then arithmetically right by 16 sign-extends the low halfword:
            // 0x0000FFFF becomes -1, while 0x00007FFF stays 32767. The index itself is never
            // range-checked.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = 50338660U;
            // R1 = ((index << 3) + index) << 2 = 36 * index, plus 1084. For index 2 that is 72 +
            // 1084 = 1156, which is added to the word loaded through R2 to give the slot address
            // in R3.
            ctx.R1 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = 1084U;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = Loads.Word(ctx.R2, 553787650U);
            ctx.R3 = ctx.R0 + ctx.R1;
            ctx.R1 = 2U;
            // The signed halfword at slot+2 gates the update. The N != V test below is a signed
            // less-than-zero test and the Z test inside rejects zero, so only a positive value
            // reaches the writes.
            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 3676166941U);
            uint temp_0 = ctx.R0;
            uint temp_1 = 0U;
            uint temp_2 = temp_0 - temp_1;
            ctx.N = ((int)temp_2 < 0);
            ctx.C = temp_0 >= temp_1;
            ctx.V = ((int)((temp_0 ^ temp_1) & (temp_0 ^ temp_2)) < 0);
            bool result_set = false;
            // A negative halfword charges the branch cost and falls through to the result-0 path.
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_3 = ctx.R0;
                uint temp_4 = 0U;
                uint temp_5 = temp_3 - temp_4;
                ctx.Z = temp_5 == 0U;
                ctx.C = temp_3 >= temp_4;
                ctx.V = ((int)((temp_3 ^ temp_4) & (temp_3 ^ temp_5)) < 0);
                // A zero halfword also takes the result-0 path.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 9 + CPUTiming.ROMFetch(4, 3, 5, 8, 3);
                    // Copies the two delta words from the caller's buffer into slot+8 and slot+12.
                    // The sums below read them back from the slot, not from the buffer.
                    ctx.R0 = Loads.Word(ctx.R4, 1620598936U);
                    ctx.R1 = Loads.Word(ctx.R4 + 4U, 1624858841U);
                    Memory.Write32(ctx.R3 + 8U, ctx.R0);
                    Memory.Write32(ctx.R3 + 12U, ctx.R1);
                    ctx.R2 = 135356480U;
                    // The byte at slot+7 times 8 selects a table entry; byte 3, for example, gives
                    // offset 24. The halfwords at entry+0 and entry+2 pair with the words at
                    // slot+8 and slot+12.
                    ctx.R0 = Memory.Read8(ctx.R3 + 7U, 411048064U);
                    ctx.R0 = ctx.R0 << 3;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R1 = Loads.Word(ctx.R3 + 8U, 406853696U);
                    ctx.R0 = Loads.Halfword(ctx.R0, 2199421720U);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // Write16 keeps only the low 16 bits of the sum: halfword 10 plus word 5
                    // stores 15, and so does 10 plus 65541.
                    Memory.Write16(ctx.R3 + 24U, (ushort)ctx.R0);
                    // The index byte is reread and the entry address rebuilt because R0 was
                    // overwritten by the first sum.
                    ctx.R0 = Memory.Read8(ctx.R3 + 7U, 411048064U);
                    ctx.R0 = ctx.R0 << 3;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R1 = Loads.Word(ctx.R3 + 12U, 406853696U);
                    ctx.R0 = Loads.Halfword(ctx.R0 + 2U, 2203616088U);
                    uint temp_6 = ctx.R0;
                    uint temp_7 = ctx.R1;
                    // C and V come from this addition, while N and Z are then set from the
                    // constant 1, so on return the flags mix both.
                    uint temp_8 = temp_6 + temp_7;
                    ctx.C = temp_8 < temp_6;
                    ctx.V = ((int)((temp_6 ^ temp_8) & (temp_7 ^ temp_8)) < 0);
                    ctx.R0 = temp_8;
                    Memory.Write16(ctx.R3 + 26U, (ushort)ctx.R0);
                    uint temp_9 = 1U;
                    ctx.N = ((int)temp_9 < 0);
                    ctx.Z = temp_9 == 0U;
                    ctx.R0 = temp_9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // result_set makes the routine skip the shared zero path, so R0 stays 1.
                    result_set = true;
                }
            }
            // Both rejecting branches reach this block, which leaves 0 in R0 with N clear and Z
            // set.
            if (!result_set) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint temp_10 = 0U;
                ctx.N = ((int)temp_10 < 0);
                ctx.Z = temp_10 == 0U;
                ctx.R0 = temp_10;
            }
            // Pops R4, then pops the saved R14 into R1. Jump cycles depend on the target and its
            // Thumb bit.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint var_r13_3 = ctx.R13;
            uint ptr_r13 = var_r13_3;
            ctx.R4 = Memory.Read32(ptr_r13, 1191724808U);
            ctx.R13 = var_r13_3 + 4U;
            uint var_r13_4 = ctx.R13;
            uint ptr_r13_2 = var_r13_4;
            ctx.R1 = Memory.Read32(ptr_r13_2, 3037771024U);
            ctx.R13 = var_r13_4 + 4U;
            uint temp_r1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r1, (temp_r1 & 1U) != 0U);
            // A popped address equal to the caller's link means a normal return to the C# caller.
            // Any other target is handed to IndirectJump.
            if ((temp_r1 & ~1U) != function_entry) {
                // The unsigned subtraction checks both bounds at once, because a target below
                // 134852058 wraps to a huge value. Only targets inside the 98 bytes starting there
                // raise JumpError instead of jumping.
                if ((temp_r1 & ~1U) - 134852058U < 98U) {
                    throw Recomp.JumpError("ScriptSetPortraitPosDelta", 134852154U, temp_r1);
                }
                Recomp.IndirectJump(ctx, temp_r1);
            }
        }
        /// <summary>
        /// Takes a signed 16-bit index in R0 and returns 0 at once if the index is negative.
        /// Otherwise it returns in R0 the address slot+16 when the word stored there is nonzero,
        /// and 0 when it is zero. Before that word is read, a slot whose halfword at slot+2 is
        /// nonzero and whose byte at slot+6 reads as -1 is passed to ScriptSetPortraitInfo.
        /// </summary>
        public static void GetSpeakerPortrait(RecompContext ctx) {
            uint function_entry = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint var_r13 = ctx.R13;
            uint var_r13_2 = var_r13 - 8U;
            Memory.Write32(var_r13_2, ctx.R4);
            Memory.Write32(var_r13_2 + 4U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_2, 2);
            ctx.R13 = var_r13 - 8U;
            // Sign-extends the index into R2 and compares it with 0. N != V means the index is
            // negative, and in that case no slot memory is read.
            ctx.R0 = ctx.R0 << 16;
            ctx.R2 = (uint)((int)ctx.R0 >> 16);
            uint temp_0 = ctx.R2;
            uint temp_1 = 0U;
            uint temp_2 = temp_0 - temp_1;
            ctx.N = ((int)temp_2 < 0);
            ctx.C = temp_0 >= temp_1;
            ctx.V = ((int)((temp_0 ^ temp_1) & (temp_0 ^ temp_2)) < 0);
            bool result_set = false;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 4, 0, 4);
                // Uses the same slot arithmetic as ScriptSetPortraitPosDelta: the loaded base + 36
                // * index + 1084, kept in R4. R4 was saved in the prologue, and the code after the
                // call reads the slot through it.
                ctx.R1 = 50338660U;
                ctx.R0 = ctx.R2 << 3;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 << 2;
                ctx.R3 = 1084U;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R1 = Loads.Word(ctx.R1, 553787650U);
                ctx.R4 = ctx.R1 + ctx.R0;
                ctx.R1 = 2U;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3490369546U);
                uint temp_3 = ctx.R0;
                ctx.Z = temp_3 == 0U;
                // A zero halfword at slot+2 skips the slot+6 check but still continues to the
                // slot+16 test after this block.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R1 = 6U;
                    // The byte at slot+6 is sign-extended and compared with 0 - 1 = 0xFFFFFFFF, so
                    // only the raw byte 0xFF matches. A byte of 0x7F, for example, gives 127 and
                    // skips the call.
                    ctx.R1 = (uint)(sbyte)Memory.Read8(ctx.R4 + ctx.R1, 1111507520U);
                    ctx.R0 = 1U;
                    ctx.R0 = 0U - ctx.R0;
                    uint temp_4 = ctx.R1 - ctx.R0;
                    ctx.Z = temp_4 == 0U;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Sets up the call arguments: R0 is the sign-extended index (moved from R2
                        // by adding 0), and R1 and R2 are both 0.
                        uint temp_5 = ctx.R2;
                        uint temp_6 = 0U;
                        uint temp_7 = temp_5 + temp_6;
                        ctx.C = temp_7 < temp_5;
                        ctx.V = ((int)((temp_5 ^ temp_7) & (temp_6 ^ temp_7)) < 0);
                        ctx.R0 = temp_7;
                        ctx.R1 = 0U;
                        uint temp_8 = 0U;
                        ctx.N = ((int)temp_8 < 0);
                        ctx.Z = temp_8 == 0U;
                        ctx.R2 = temp_8;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 is the resume address plus 1 with the Thumb bit set, so 134852213
                        // returns to 134852212, the address that TryResumeAt checks below.
                        ctx.R14 = 134852213U;
                        Funcs.ScriptSetPortraitInfo(ctx);
                        // If an unwind is in progress and this point cannot resume it, the routine
                        // returns at once. The epilogue is skipped, so the stack frame and the
                        // saved R4 stay on the stack.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134852212U)) {
                            return;
                        }
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Loads the word at slot+16. A zero value means there is nothing to return, and
                // the 0 path runs.
                ctx.R0 = Loads.Word(ctx.R4 + 16U, 3490107398U);
                uint temp_13 = ctx.R0;
                uint temp_14 = 0U;
                uint temp_15 = temp_13 - temp_14;
                ctx.Z = temp_15 == 0U;
                ctx.C = temp_13 >= temp_14;
                ctx.V = ((int)((temp_13 ^ temp_14) & (temp_13 ^ temp_15)) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Returns the address slot+16 itself, not the loaded word; a slot at address S
                    // returns S + 16. The flags are set from that addition.
                    ctx.R0 = ctx.R4;
                    uint temp_16 = ctx.R0;
                    uint temp_17 = 16U;
                    uint temp_18 = temp_16 + temp_17;
                    ctx.N = ((int)temp_18 < 0);
                    ctx.Z = temp_18 == 0U;
                    ctx.C = temp_18 < temp_16;
                    ctx.V = ((int)((temp_16 ^ temp_18) & (temp_17 ^ temp_18)) < 0);
                    ctx.R0 = temp_18;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    result_set = true;
                }
            }
            if (!result_set) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint temp_19 = 0U;
                ctx.N = ((int)temp_19 < 0);
                ctx.Z = temp_19 == 0U;
                ctx.R0 = temp_19;
            }
            // Uses the same pop-and-return sequence as ScriptSetPortraitPosDelta.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint var_r13_3 = ctx.R13;
            uint ptr_r13 = var_r13_3;
            ctx.R4 = Memory.Read32(ptr_r13, 1191724808U);
            ctx.R13 = var_r13_3 + 4U;
            uint var_r13_4 = ctx.R13;
            uint ptr_r13_2 = var_r13_4;
            ctx.R1 = Memory.Read32(ptr_r13_2, 3044062576U);
            ctx.R13 = var_r13_4 + 4U;
            uint temp_r1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r1, (temp_r1 & 1U) != 0U);
            if ((temp_r1 & ~1U) != function_entry) {
                // Targets inside the 82 bytes starting at 134852158 raise JumpError.
                if ((temp_r1 & ~1U) - 134852158U < 82U) {
                    throw Recomp.JumpError("GetSpeakerPortrait", 134852238U, temp_r1);
                }
                Recomp.IndirectJump(ctx, temp_r1);
            }
        }
        /// <summary>
        /// Takes an index in R0, a 16-bit value in R1 (sign-extended) and a text pointer in R2. A
        /// null pointer calls ScriptClearTextbox and an empty string (first byte 0) calls
        /// ScriptClearTextbox2. Otherwise it reads a textbox type and a halfword from two tables
        /// indexed by R0, then calls SetTextboxType and ScriptPrintTextInternal. R0 on return is
        /// the low byte of the last callee's R0.
        /// </summary>
        public static void ScriptPrintText(RecompContext ctx) {
            uint function_entry = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and R14 into a 16-byte frame, so that R4–R6 can hold the arguments
            // across the calls.
            uint var_r13 = ctx.R13;
            uint var_r13_2 = var_r13 - 16U;
            Memory.Write32(var_r13_2, ctx.R4);
            Memory.Write32(var_r13_2 + 4U, ctx.R5);
            Memory.Write32(var_r13_2 + 8U, ctx.R6);
            Memory.Write32(var_r13_2 + 12U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_2, 4);
            ctx.R13 = var_r13 - 16U;
            // R5 keeps the index from R0, R4 the text pointer from R2, and R6 the sign-extended
            // R1. For example, R1 = 0x0001FFFE gives -2.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R2;
            ctx.R1 = ctx.R1 << 16;
            ctx.R6 = (uint)((int)ctx.R1 >> 16);
            uint temp_0 = ctx.R4;
            uint temp_1 = 0U;
            uint temp_2 = temp_0 - temp_1;
            ctx.N = ((int)temp_2 < 0);
            ctx.Z = temp_2 == 0U;
            ctx.C = temp_0 >= temp_1;
            ctx.V = ((int)((temp_0 ^ temp_1) & (temp_0 ^ temp_2)) < 0);
            // A nonzero pointer has its first byte read. A null pointer goes to ScriptClearTextbox
            // in the else branch, with R0 still holding the first argument.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R4, 3491287064U);
                uint temp_3 = ctx.R0;
                uint temp_4 = 0U;
                uint temp_5 = temp_3 - temp_4;
                ctx.N = ((int)temp_5 < 0);
                ctx.Z = temp_5 == 0U;
                ctx.C = temp_3 >= temp_4;
                ctx.V = ((int)((temp_3 ^ temp_4) & (temp_3 ^ temp_5)) < 0);
                // For an empty string, ScriptClearTextbox2 runs with R0 = 0, the byte just read.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134852321U;
                    Funcs.ScriptClearTextbox2(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134852320U)) {
                        return;
                    }
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                    ctx.R1 = 135356724U;
                    // Entry R5 * 4 of the word table at 135356724 becomes the first SetTextboxType
                    // argument, with R1 = 0; index 3, for example, reads the word at offset 12.
                    ctx.R0 = ctx.R5 << 2;
                    uint temp_6 = ctx.R0;
                    uint temp_7 = ctx.R1;
                    uint temp_8 = temp_6 + temp_7;
                    ctx.C = temp_8 < temp_6;
                    ctx.V = ((int)((temp_6 ^ temp_8) & (temp_7 ^ temp_8)) < 0);
                    ctx.R0 = temp_8;
                    ctx.R0 = Loads.Word(ctx.R0, 4160747519U);
                    uint temp_12 = 0U;
                    ctx.N = ((int)temp_12 < 0);
                    ctx.Z = temp_12 == 0U;
                    ctx.R1 = temp_12;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134852281U;
                    Funcs.SetTextboxType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134852280U)) {
                        return;
                    }
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 3, 1, 3);
                    // ScriptPrintTextInternal receives: R0 = the loaded word plus 12; R1 = the
                    // halfword at entry R5 * 2 of the table at 135356744; R2 = the sign-extended
                    // R1 argument; R3 = the text pointer.
                    ctx.R0 = 50338660U;
                    ctx.R0 = Loads.Word(ctx.R0, 1241926150U);
                    ctx.R0 = ctx.R0 + 12U;
                    ctx.R2 = 135356744U;
                    ctx.R1 = ctx.R5 << 1;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R1 = Loads.Halfword(ctx.R1, 472063011U);
                    ctx.R2 = ctx.R6;
                    uint temp_9 = ctx.R4;
                    uint temp_10 = 0U;
                    uint temp_11 = temp_9 + temp_10;
                    ctx.N = ((int)temp_11 < 0);
                    ctx.Z = temp_11 == 0U;
                    ctx.C = temp_11 < temp_9;
                    ctx.V = ((int)((temp_9 ^ temp_11) & (temp_10 ^ temp_11)) < 0);
                    ctx.R3 = temp_11;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134852303U;
                    Funcs.ScriptPrintTextInternal(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134852302U)) {
                        return;
                    }
                    // Only cycle charges follow, so R0 still carries ScriptPrintTextInternal's
                    // result to the common exit.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134852259U;
                Funcs.ScriptClearTextbox(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134852258U)) {
                    return;
                }
                // R0 still holds ScriptClearTextbox's result for the common exit.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // Keeps the low byte of R0 as the result, so 0x1234 becomes 0x34. C takes bit 23 of
            // the shifted value, which is the last bit shifted out.
            ctx.R0 = ctx.R0 << 24;
            uint temp_r0 = ctx.R0 >> 24;
            ctx.N = ((int)temp_r0 < 0);
            ctx.Z = temp_r0 == 0U;
            ctx.C = (ctx.R0 & 8388608U) != 0U;
            ctx.R0 = temp_r0;
            // Pops R4–R6 with one sequential-read saving for the three words, then pops the return
            // address into R1.
            uint var_r13_3 = ctx.R13;
            uint ptr_r13 = var_r13_3;
            ctx.R4 = Memory.Read32(ptr_r13, 1191724808U);
            ctx.R5 = Memory.Read32(ptr_r13 + 4U, 1191724808U);
            ctx.R6 = Memory.Read32(ptr_r13 + 8U, 1191724808U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr_r13, 3);
            ctx.R13 = var_r13_3 + 12U;
            uint var_r13_4 = ctx.R13;
            uint ptr_r13_2 = var_r13_4;
            ctx.R1 = Memory.Read32(ptr_r13_2, 0U);
            ctx.R13 = var_r13_4 + 4U;
            uint temp_r1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r1, (temp_r1 & 1U) != 0U);
            if ((temp_r1 & ~1U) != function_entry) {
                // Targets inside the 88 bytes starting at 134852242 raise JumpError. Any other
                // target that differs from the caller's link goes to IndirectJump.
                if ((temp_r1 & ~1U) - 134852242U < 88U) {
                    throw Recomp.JumpError("ScriptPrintText", 134852328U, temp_r1);
                }
                Recomp.IndirectJump(ctx, temp_r1);
            }
        }
        /// <summary>
        /// Takes a text pointer in R0. For a non-null, non-empty string it calls SetTextboxType(2,
        /// 1), then ScriptPrintTextInternal with R1 = 194, R2 = -1 and R3 = the pointer. Otherwise
        /// it calls ScriptClearTextbox. R0 on return is the low byte of the last callee's R0.
        /// </summary>
        public static void ScriptPrintTextOnBg(RecompContext ctx) {
            uint function_entry = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint var_r13 = ctx.R13;
            uint var_r13_2 = var_r13 - 8U;
            Memory.Write32(var_r13_2, ctx.R4);
            Memory.Write32(var_r13_2 + 4U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_2, 2);
            ctx.R13 = var_r13 - 8U;
            // R4 holds the pointer across the calls, and this same value is later passed as the
            // text argument in R3.
            ctx.R4 = ctx.R0;
            uint temp_0 = ctx.R4;
            uint temp_1 = 0U;
            uint temp_2 = temp_0 - temp_1;
            ctx.N = ((int)temp_2 < 0);
            ctx.Z = temp_2 == 0U;
            ctx.C = temp_0 >= temp_1;
            ctx.V = ((int)((temp_0 ^ temp_1) & (temp_0 ^ temp_2)) < 0);
            // printed stays false on both the null path and the empty path. On both, R0 is 0 when
            // ScriptClearTextbox is called.
            bool printed = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R4, 3490762768U);
                uint temp_3 = ctx.R0;
                uint temp_4 = 0U;
                uint temp_5 = temp_3 - temp_4;
                ctx.N = ((int)temp_5 < 0);
                ctx.Z = temp_5 == 0U;
                ctx.C = temp_3 >= temp_4;
                ctx.V = ((int)((temp_3 ^ temp_4) & (temp_3 ^ temp_5)) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // R0 = 2 and R1 = 1 are the two SetTextboxType arguments, and the flags are
                    // set from the 1.
                    ctx.R0 = 2U;
                    uint temp_9 = 1U;
                    ctx.N = ((int)temp_9 < 0);
                    ctx.Z = temp_9 == 0U;
                    ctx.R1 = temp_9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134852355U;
                    Funcs.SetTextboxType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134852354U)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                    // The first print argument is the word loaded here plus 12, the same base the
                    // other print routines use.
                    ctx.R0 = 50338660U;
                    ctx.R0 = Loads.Word(ctx.R0, 570499585U);
                    ctx.R0 = ctx.R0 + 12U;
                    // 0 - 1 gives 0xFFFFFFFF, which is the -1 passed in R2.
                    ctx.R2 = 1U;
                    ctx.R2 = 0U - ctx.R2;
                    ctx.R1 = 194U;
                    uint temp_6 = ctx.R4;
                    uint temp_7 = 0U;
                    uint temp_8 = temp_6 + temp_7;
                    ctx.N = ((int)temp_8 < 0);
                    ctx.Z = temp_8 == 0U;
                    ctx.C = temp_8 < temp_6;
                    ctx.V = ((int)((temp_6 ^ temp_8) & (temp_7 ^ temp_8)) < 0);
                    ctx.R3 = temp_8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134852373U;
                    Funcs.ScriptPrintTextInternal(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134852372U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Set only after ScriptPrintTextInternal returns normally, so that the clear
                    // call below is skipped.
                    printed = true;
                }
            }
            if (!printed) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134852385U;
                Funcs.ScriptClearTextbox(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134852384U)) {
                    return;
                }
            }
            // Produces the low-byte result and does the two-step pop as in ScriptPrintText, but
            // only R4 was saved.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = ctx.R0 << 24;
            uint temp_r0 = ctx.R0 >> 24;
            ctx.N = ((int)temp_r0 < 0);
            ctx.Z = temp_r0 == 0U;
            ctx.C = (ctx.R0 & 8388608U) != 0U;
            ctx.R0 = temp_r0;
            uint var_r13_3 = ctx.R13;
            uint ptr_r13 = var_r13_3;
            ctx.R4 = Memory.Read32(ptr_r13, 1191724808U);
            ctx.R13 = var_r13_3 + 4U;
            uint var_r13_4 = ctx.R13;
            uint ptr_r13_2 = var_r13_4;
            ctx.R1 = Memory.Read32(ptr_r13_2, 0U);
            ctx.R13 = var_r13_4 + 4U;
            uint temp_r1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r1, (temp_r1 & 1U) != 0U);
            if ((temp_r1 & ~1U) != function_entry) {
                // Targets inside the 60 bytes starting at 134852334 raise JumpError.
                if ((temp_r1 & ~1U) - 134852334U < 60U) {
                    throw Recomp.JumpError("ScriptPrintTextOnBg", 134852392U, temp_r1);
                }
                Recomp.IndirectJump(ctx, temp_r1);
            }
        }
        /// <summary>
        /// Performs the same steps with the same arguments as ScriptPrintTextOnBg. Only its resume
        /// addresses and the 60-byte span checked at exit, starting at 134852398, differ.
        /// </summary>
        public static void ScriptPrintTextOnBg2(RecompContext ctx) {
            uint function_entry = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint var_r13 = ctx.R13;
            uint var_r13_2 = var_r13 - 8U;
            Memory.Write32(var_r13_2, ctx.R4);
            Memory.Write32(var_r13_2 + 4U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_2, 2);
            ctx.R13 = var_r13 - 8U;
            ctx.R4 = ctx.R0;
            uint temp_0 = ctx.R4;
            uint temp_1 = 0U;
            uint temp_2 = temp_0 - temp_1;
            ctx.N = ((int)temp_2 < 0);
            ctx.Z = temp_2 == 0U;
            ctx.C = temp_0 >= temp_1;
            ctx.V = ((int)((temp_0 ^ temp_1) & (temp_0 ^ temp_2)) < 0);
            // As in ScriptPrintTextOnBg, a null or empty string leaves printed false and R0 at 0
            // for ScriptClearTextbox.
            bool printed = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R4, 3490762768U);
                uint temp_3 = ctx.R0;
                uint temp_4 = 0U;
                uint temp_5 = temp_3 - temp_4;
                ctx.N = ((int)temp_5 < 0);
                ctx.Z = temp_5 == 0U;
                ctx.C = temp_3 >= temp_4;
                ctx.V = ((int)((temp_3 ^ temp_4) & (temp_3 ^ temp_5)) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 2U;
                    uint temp_9 = 1U;
                    ctx.N = ((int)temp_9 < 0);
                    ctx.Z = temp_9 == 0U;
                    ctx.R1 = temp_9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // 134852419 carries the Thumb bit, so the call resumes at 134852418.
                    ctx.R14 = 134852419U;
                    Funcs.SetTextboxType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134852418U)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                    ctx.R0 = 50338660U;
                    ctx.R0 = Loads.Word(ctx.R0, 570499585U);
                    ctx.R0 = ctx.R0 + 12U;
                    ctx.R2 = 1U;
                    ctx.R2 = 0U - ctx.R2;
                    ctx.R1 = 194U;
                    uint temp_6 = ctx.R4;
                    uint temp_7 = 0U;
                    uint temp_8 = temp_6 + temp_7;
                    ctx.N = ((int)temp_8 < 0);
                    ctx.Z = temp_8 == 0U;
                    ctx.C = temp_8 < temp_6;
                    ctx.V = ((int)((temp_6 ^ temp_8) & (temp_7 ^ temp_8)) < 0);
                    ctx.R3 = temp_8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134852437U;
                    Funcs.ScriptPrintTextInternal(ctx);
                    // When an unwind cannot resume here, the routine returns with its frame still
                    // pushed.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134852436U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    printed = true;
                }
            }
            // Reached only when nothing was printed.
            if (!printed) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134852449U;
                Funcs.ScriptClearTextbox(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134852448U)) {
                    return;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // The result is the low byte of whichever callee ran last.
            ctx.R0 = ctx.R0 << 24;
            uint temp_r0 = ctx.R0 >> 24;
            ctx.N = ((int)temp_r0 < 0);
            ctx.Z = temp_r0 == 0U;
            ctx.C = (ctx.R0 & 8388608U) != 0U;
            ctx.R0 = temp_r0;
            uint var_r13_3 = ctx.R13;
            uint ptr_r13 = var_r13_3;
            ctx.R4 = Memory.Read32(ptr_r13, 1191724808U);
            ctx.R13 = var_r13_3 + 4U;
            uint var_r13_4 = ctx.R13;
            uint ptr_r13_2 = var_r13_4;
            ctx.R1 = Memory.Read32(ptr_r13_2, 0U);
            ctx.R13 = var_r13_4 + 4U;
            uint temp_r1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r1, (temp_r1 & 1U) != 0U);
            if ((temp_r1 & ~1U) != function_entry) {
                // The unsigned wrap keeps this a single comparison covering both ends of the
                // 60-byte span.
                if ((temp_r1 & ~1U) - 134852398U < 60U) {
                    throw Recomp.JumpError("ScriptPrintTextOnBg2", 134852456U, temp_r1);
                }
                Recomp.IndirectJump(ctx, temp_r1);
            }
        }
    }
}
