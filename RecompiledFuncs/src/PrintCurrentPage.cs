/*
 * Runs a Thumb routine on the shared RecompContext registers and emulated Memory. It saves r4-r8
 * and lr, reserves two stack words for call arguments, and reads a structure pointer through a
 * fixed address kept in R4. It passes the word at offset 240 of that structure to sub_8008C54 (via
 * CallPrepareTextbox_8008C54) and sub_80073B8, then prints a string and a number. Next it loops
 * over a count read at offset 214, printing a GetRescueDungeonName result at a GetMenuEntryYCoord
 * row for each index; a byte at offset 184 chooses between a plain loop and one that also prints
 * per-entry marker strings. It then calls sub_80073E0, restores registers and returns through the
 * saved lr, while every block adds its cost to Cycles and every call is followed by an unwinding
 * check.
 */
using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            // void PrintCurrentPage(void)
            public static void PrintCurrentPage(RecompContext ctx) {
                // The incoming link value with its low bit cleared. The epilogue compares the
                // popped lr against it to decide whether returning from this C# method is enough,
                // or whether the pop names some other target that needs an indirect jump or an
                // error.
                ulong returnAddress = ctx.R14 & ~1U;
                // push {r4-r7, lr}
                Cycles += 3 + CPUTiming.ROMFetch(1, 3, 5, 1, 2);
                #region Timer Check
                // Pending scheduler events are serviced once the running cycle count has reached
                // NextEvent, before any of the routine's memory work starts. This keeps event
                // timing close to the instruction stream.
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                #endregion
                // push {r4-r7, lr} takes 20 bytes: R4 lands at the new stack pointer and R14 at
                // +16. The epilogue pops these slots in the same order, so this layout and the
                // pops must change together.
                uint base_sp_63 = ctx.R13;
                uint new_sp_84 = base_sp_63 - 20U;
                Memory.Write32(new_sp_84, ctx.R4);
                Memory.Write32(new_sp_84 + 4U, ctx.R5);
                Memory.Write32(new_sp_84 + 8U, ctx.R6);
                Memory.Write32(new_sp_84 + 12U, ctx.R7);
                Memory.Write32(new_sp_84 + 16U, ctx.R14);
                // The five stores are consecutive words, so the CPUTiming.SequentialSaving amount
                // for that run is taken back off the cycles already charged for the push.
                Cycles -= CPUTiming.SequentialSaving(new_sp_84, 5);
                ctx.R13 = base_sp_63 - 20U;
                // mov r7, r8
                ctx.R7 = ctx.R8;
                // push {r7}
                uint base_sp_102 = ctx.R13;
                // Thumb push can only name r0-r7 and lr, so R8 was first copied into R7 and is
                // saved here through R7. The epilogue pops it into R3 and moves it back to R8,
                // which the second loop uses as a work register.
                uint new_sp_123 = base_sp_102 - 4U;
                Memory.Write32(new_sp_123, ctx.R7);
                ctx.R13 = base_sp_102 - 4U;
                // sub sp, #8
                ctx.R13 = ctx.R13 - 8U;
                // R4 holds a fixed address whose word is the structure pointer. After each call
                // the code reads through R4 again, so it counts on R4 being kept across calls, as
                // the ARM calling convention requires of r4-r7.
                ctx.R4 = 33796884U;
                // ldr r0, [r4]
                ctx.R0 = Loads.Word(ctx.R4, 1744857088U);
                // add r0, #0xF0
                uint op_lhs_158 = ctx.R0;
                uint op_rhs_159 = 240U;
                uint op_res_160 = op_lhs_158 + op_rhs_159;
                // Flags for add: N is bit 31 of the result and Z marks a zero result.
                ctx.N = (int)op_res_160 < 0;
                ctx.Z = op_res_160 == 0U;
                // Unsigned carry shows as a wrapped result smaller than the left operand. For
                // example, 0xFFFFFF20 + 240 gives 0x10, which is less than 0xFFFFFF20, so C is
                // set.
                ctx.C = op_res_160 < op_lhs_158;
                // Signed overflow: bit 31 of (lhs ^ res) & (rhs ^ res) is set only when both
                // operands share a sign the result lacks. For example, 0x7FFFFF80 + 240 =
                // 0x80000070 sets V.
                ctx.V = (((op_lhs_158 ^ op_res_160) & (op_rhs_159 ^ op_res_160)) >> 31) != 0U;
                ctx.R0 = op_res_160;
                // ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 4177066232U);
                // bl sub_8008C54
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is the resume address used just below plus one. The low bit is
                // cleared again by TryResumeAt's argument and by the & ~1U checks in the epilogue.
                ctx.R14 = 134412901U;
                Funcs.CallPrepareTextbox_8008C54(ctx);
                // If the callee left Recomp.IsUnwinding set, execution goes on here only when
                // Recomp.TryResumeAt accepts this call's resume point. Otherwise the method
                // returns at once, so the unwinding carries on to its own caller; every call below
                // repeats this pattern.
                if (Recomp.IsUnwinding) {
                    if (Recomp.TryResumeAt(134412900U)) {
                        // doesnt need fall through
                    } else {
                        return;
                    }
                }
                // ldr r0, [r4]
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2);
                // The structure pointer is read again through R4 instead of reusing R0, because R0
                // holds the callee's result after the call.
                ctx.R0 = Loads.Word(ctx.R4, 1744857088U);
                // add r0, #0xF0
                uint op_lhs_174 = ctx.R0;
                uint op_rhs_175 = 240U;
                uint op_res_176 = op_lhs_174 + op_rhs_175;
                ctx.N = (int)op_res_176 < 0;
                ctx.Z = op_res_176 == 0U;
                ctx.C = op_res_176 < op_lhs_174;
                ctx.V = (((op_lhs_174 ^ op_res_176) & (op_rhs_175 ^ op_res_176)) >> 31) != 0U;
                ctx.R0 = op_res_176;
                // ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 4238736549U);
                // bl sub_80073B8
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134412911U;
                // sub_80073B8 receives the same word from offset 240 that was passed to
                // sub_8008C54 just before.
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding) {
                    if (Recomp.TryResumeAt(134412910U)) {
                        // doesnt need fall through
                    } else {
                        return;
                    }
                }
                Cycles += 3 + CPUTiming.ROMFetch(4, 2, 3, 1, 2);
                // R2 is the string address for the next PrintStringOnWindow call. It is a fixed
                // constant; the arguments are R0 = 10, R1 = 0, R3 = the word at offset 240, and
                // [sp] = 0.
                ctx.R2 = 135137092U;
                // ldr r0, [r4]
                ctx.R0 = Loads.Word(ctx.R4, 1745053699U);
                // adds r0, #0xf0
                uint op_lhs_208 = ctx.R0;
                uint op_rhs_209 = 240U;
                uint op_res_210 = op_lhs_208 + op_rhs_209;
                // Only C and V are computed for this adds. R0 is then overwritten by the load, and
                // N and Z are set again by the movs r1, #0 before the call.
                ctx.C = op_res_210 < op_lhs_208;
                ctx.V = (((op_lhs_208 ^ op_res_210) & (op_rhs_209 ^ op_res_210)) >> 31) != 0U;
                ctx.R0 = op_res_210;
                // ldr r3, [r0]
                ctx.R3 = Loads.Word(ctx.R0, 2415955968U);
                // movs r0, #0
                ctx.R0 = 0U;
                // str r0, [sp]
                Memory.Write32(ctx.R13, ctx.R0);
                // movs r0, #0xa
                ctx.R0 = 10U;
                // movs r1, #0
                uint op_res_214 = 0U;
                // movs of zero always leaves N clear and Z set.
                ctx.N = (int)op_res_214 < 0;
                ctx.Z = op_res_214 == 0U;
                ctx.R1 = op_res_214;
                // bl PrintStringOnWindow
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134412931U;
                // The [sp] slot was written just before with 0, and serves as this call's stack
                // argument.
                Funcs.PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding) {
                    if (Recomp.TryResumeAt(134412930U)) {
                        // doesnt need fall through
                    } else {
                        return;
                    }
                }
                Cycles += 4 + CPUTiming.ROMFetch(11, 1, 5, 1, 4);
                // After the print call, R3 is loaded again from the structure pointer through R4.
                // This starts the argument set for PrintNumOnWindow.
                ctx.R3 = Loads.Word(ctx.R4, 4784201U);
                // movs r1, #0xad
                ctx.R1 = 173U;
                // lsls r1, #1
                ctx.R1 = ctx.R1 << 1;
                // The offset is 173 << 1 = 346, so R0 addresses the byte at structure + 346. That
                // byte times 8 plus 4 becomes R0 for the number print; for example, a byte of 3
                // gives 28.
                ctx.R0 = ctx.R3 + ctx.R1;
                // ldrb r0, [r0]
                ctx.R0 = Memory.Read8(ctx.R0, 805580804U);
                // lsls r0, #3
                ctx.R0 = ctx.R0 << 3;
                // adds r0, #4
                ctx.R0 = ctx.R0 + 4U;
                // mov r1, r3
                ctx.R1 = ctx.R3;
                // adds r1, #0xda
                ctx.R1 = ctx.R1 + 218U;
                // movs r5, #0
                ctx.R5 = 0U;
                // ldrsh r2, [r1, r5]
                ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R5, 554115335U);
                // adds r2, #1
                ctx.R2 = ctx.R2 + 1U;
                // movs r1, #7
                ctx.R1 = 7U;
                // str r1, [sp]
                Memory.Write32(ctx.R13, ctx.R1);
                // mov r1, r3
                ctx.R1 = ctx.R3;
                // adds r1, #0xf0
                uint op_lhs_303 = ctx.R1;
                // R1 becomes structure + 240. The word there is stored at [sp+4] as the second
                // stack argument, the same word passed to the earlier calls.
                uint op_rhs_304 = 240U;
                uint op_res_305 = op_lhs_303 + op_rhs_304;
                ctx.C = op_res_305 < op_lhs_303;
                ctx.V = (((op_lhs_303 ^ op_res_305) & (op_rhs_304 ^ op_res_305)) >> 31) != 0U;
                ctx.R1 = op_res_305;
                // ldr r1, [r1]
                ctx.R1 = Loads.Word(ctx.R1, 553656576U);
                // str r1, [sp, #4]
                Memory.Write32(ctx.R13 + 4U, ctx.R1);
                // movs r1, #0
                ctx.R1 = 0U;
                // movs r3, #2
                uint op_res_306 = 2U;
                // The PrintNumOnWindow arguments are R0 = byte*8+4, R1 = 0, R2 = signed halfword
                // at offset 218 plus one, R3 = 2, [sp] = 7 and [sp+4] = the offset-240 word. For
                // example, a halfword of 0 gives R2 = 1.
                ctx.N = (int)op_res_306 < 0;
                ctx.Z = op_res_306 == 0U;
                ctx.R3 = op_res_306;
                // bl PrintNumOnWindow
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134412975U;
                Funcs.PrintNumOnWindow(ctx);
                if (Recomp.IsUnwinding) {
                    if (Recomp.TryResumeAt(134412974U)) {
                        // doesnt need fall through
                    } else {
                        return;
                    }
                }
                Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                // R1 keeps the structure pointer. The byte at offset 184 and, in both branches,
                // the count at offset 214 are read from it.
                ctx.R1 = Loads.Word(ctx.R4, 817377464U);
                // mov r0, r1
                ctx.R0 = ctx.R1;
                // adds r0, #0xb8
                ctx.R0 = ctx.R0 + 184U;
                // ldrb r0, [r0]
                ctx.R0 = Memory.Read8(ctx.R0, 3495874654U);
                // cmp r0, #0
                uint op_lhs_329 = ctx.R0;
                ctx.Z = op_lhs_329 == 0U;
                // A zero byte at offset 184 selects the plain loop, which prints only names. A
                // nonzero byte selects the loop that also checks per-entry flags and prints names
                // further along.
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // movs r6, #0
                    Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    // R6 is the entry index. It starts at 0, and the loop runs while R6 is less
                    // than the signed halfword count at offset 214.
                    ctx.R6 = 0U;
                    // mov r0, r1
                    ctx.R0 = ctx.R1;
                    // adds r0, #0xd6
                    ctx.R0 = ctx.R0 + 214U;
                    // movs r5, #0
                    ctx.R5 = 0U;
                    // ldrsh r0, [r0, r5]
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R5, 3660044839U);
                    // cmp r6, r0
                    uint op_lhs_370 = ctx.R6;
                    uint op_rhs_371 = ctx.R0;
                    uint op_res_372 = op_lhs_370 - op_rhs_371;
                    ctx.N = (int)op_res_372 < 0;
                    ctx.V = (((op_lhs_370 ^ op_rhs_371) & (op_lhs_370 ^ op_res_372)) >> 31) != 0U;
                    // N == V after cmp means R6 >= count as signed numbers, so the loop is
                    // skipped. A count of 0 or any negative count (for example 0xFFFFFFFF, so 0 -
                    // (-1) = 1 with N and V clear) prints nothing; a count of 3 gives -3, N set, V
                    // clear, and the loop is entered.
                    if (ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // mov r5, r4
                        ctx.R5 = ctx.R4;
                        while (true) {
                            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // Events are checked on every pass, so a long entry list cannot hold
                            // off scheduled events until the whole loop ends.
                            if (Cycles >= NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // ldr r0, [r5]
                            ctx.R0 = Loads.Word(ctx.R5, 472980529U);
                            // adds r0, #0xbc
                            ctx.R0 = ctx.R0 + 188U;
                            // adds r1, r6, #0
                            uint op_lhs_316 = ctx.R6;
                            // adds r1, r6, #0 copies the index into R1 and sets flags. Adding zero
                            // never carries or overflows, so C and V always come out clear here.
                            uint op_rhs_317 = 0U;
                            uint op_res_318 = op_lhs_316 + op_rhs_317;
                            ctx.N = (int)op_res_318 < 0;
                            ctx.Z = op_res_318 == 0U;
                            ctx.C = op_res_318 < op_lhs_316;
                            ctx.V = (((op_lhs_316 ^ op_res_318) & (op_rhs_317 ^ op_res_318)) >> 31) != 0U;
                            ctx.R1 = op_res_318;
                            // bl GetMenuEntryYCoord
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134413203U;
                            // GetMenuEntryYCoord gets R0 = structure + 188 and R1 = the index. Its
                            // result in R0 is kept in R4 for the later print call.
                            Funcs.GetMenuEntryYCoord(ctx);
                            if (Recomp.IsUnwinding) {
                                if (Recomp.TryResumeAt(134413202U)) {
                                    // doesnt need fall through
                                } else {
                                    return;
                                }
                            }
                            // mov r4, r0
                            Cycles += 4 + CPUTiming.ROMFetch(7, 0, 5, 1, 4);
                            ctx.R4 = ctx.R0;
                            // ldr r1, [r5]
                            ctx.R1 = Loads.Word(ctx.R5, 819605722U);
                            // adds r0, r1, #0
                            ctx.R0 = ctx.R1;
                            // adds r0, #0xda
                            ctx.R0 = ctx.R0 + 218U;
                            // movs r3, #0
                            ctx.R3 = 0U;
                            // ldrsh r2, [r0, r3]
                            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 587211520U);
                            // subs r0, #2
                            ctx.R0 = ctx.R0 - 2U;
                            // movs r3, #0
                            ctx.R3 = 0U;
                            // ldrsh r0, [r0, r3]
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 427825536U);
                            // muls r0, r2
                            Cycles += CPUTiming.Multiply(ctx.R0);
                            // An unsigned 32-bit multiply yields the same low 32 bits as a signed
                            // one, so sign-extended negative halfwords still give the right
                            // product. CPUTiming.Multiply charges by the value of R0.
                            uint op_res_322 = ctx.R2 * ctx.R0;
                            ctx.R0 = op_res_322;
                            // adds r0, r6
                            ctx.R0 = ctx.R0 + ctx.R6;
                            // lsls r0, r0, #1
                            ctx.R0 = ctx.R0 << 1;
                            // adds r1, r0
                            uint op_lhs_332 = ctx.R1;
                            uint op_rhs_333 = ctx.R0;
                            // For example, with halfwords 3 at offset 216 and 4 at offset 218, and
                            // index 1: 3*4 + 1 = 13, doubled to 26, so R1 = structure + 26.
                            uint op_res_334 = op_lhs_332 + op_rhs_333;
                            ctx.C = op_res_334 < op_lhs_332;
                            ctx.V = (((op_lhs_332 ^ op_res_334) & (op_rhs_333 ^ op_res_334)) >> 31) != 0U;
                            ctx.R1 = op_res_334;
                            // movs r2, #0
                            uint op_res_335 = 0U;
                            ctx.N = (int)op_res_335 < 0;
                            ctx.Z = op_res_335 == 0U;
                            ctx.R2 = op_res_335;
                            // ldrsh r0, [r1, r2]
                            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4235656310U);
                            // bl GetRescueDungeonName
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134413237U;
                            // GetRescueDungeonName gets the signed halfword loaded from that table
                            // slot. Its R0 result becomes the string argument R2 for the next
                            // print.
                            Funcs.GetRescueDungeonName(ctx);
                            if (Recomp.IsUnwinding) {
                                if (Recomp.TryResumeAt(134413236U)) {
                                    // doesnt need fall through
                                } else {
                                    return;
                                }
                            }
                            // mov r2, r0
                            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
                            ctx.R2 = ctx.R0;
                            // ldr r0, [r5]
                            ctx.R0 = Loads.Word(ctx.R5, 1745053699U);
                            // adds r0, #0xf0
                            ctx.R0 = ctx.R0 + 240U;
                            // ldr r3, [r0]
                            ctx.R3 = Loads.Word(ctx.R0, 2415955968U);
                            // movs r0, #0
                            ctx.R0 = 0U;
                            // str r0, [sp]
                            Memory.Write32(ctx.R13, ctx.R0);
                            // movs r0, #8
                            ctx.R0 = 8U;
                            // adds r1, r4, #0
                            uint op_lhs_417 = ctx.R4;
                            uint op_rhs_418 = 0U;
                            uint op_res_419 = op_lhs_417 + op_rhs_418;
                            ctx.N = (int)op_res_419 < 0;
                            ctx.Z = op_res_419 == 0U;
                            ctx.C = op_res_419 < op_lhs_417;
                            ctx.V = (((op_lhs_417 ^ op_res_419) & (op_rhs_418 ^ op_res_419)) >> 31) != 0U;
                            // The row value saved in R4 goes into R1. R0 = 8, R3 = the offset-240
                            // word and [sp] = 0, so this loop prints each name at column value 8.
                            ctx.R1 = op_res_419;
                            // bl PrintStringOnWindow
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134413257U;
                            Funcs.PrintStringOnWindow(ctx);
                            if (Recomp.IsUnwinding) {
                                if (Recomp.TryResumeAt(134413256U)) {
                                    // doesnt need fall through
                                } else {
                                    return;
                                }
                            }
                            // adds r6, #1
                            Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                            // The index goes up by one, and the count is read from memory again on
                            // every pass rather than kept in a register.
                            ctx.R6 = ctx.R6 + 1U;
                            // ldr r0, [r5]
                            ctx.R0 = Loads.Word(ctx.R5, 587211520U);
                            // adds r0, #0xd6
                            ctx.R0 = ctx.R0 + 214U;
                            // movs r3, #0
                            ctx.R3 = 0U;
                            // ldrsh r0, [r0, r3]
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3688422360U);
                            // cmp r6, r0
                            uint op_lhs_449 = ctx.R6;
                            uint op_rhs_450 = ctx.R0;
                            uint op_res_451 = op_lhs_449 - op_rhs_450;
                            ctx.N = (int)op_res_451 < 0;
                            ctx.V = (((op_lhs_449 ^ op_rhs_450) & (op_lhs_449 ^ op_res_451)) >> 31) != 0U;
                            // The loop exits once R6 >= count (signed). Otherwise the fetch cost
                            // of the backward branch is added and the next pass begins.
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                } else {
                    // movs r6, #0
                    Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    // Second branch: same index start and the same signed count check. Here R1 is
                    // zeroed for the ldrsh offset, so the structure pointer is carried only in R0.
                    ctx.R6 = 0U;
                    // mov r0, r1
                    ctx.R0 = ctx.R1;
                    // adds r0, #0xd6
                    ctx.R0 = ctx.R0 + 214U;
                    // movs r1, #0
                    ctx.R1 = 0U;
                    // ldrsh r0, [r0, r1]
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3674266368U);
                    // cmp r6, r0
                    uint op_lhs_347 = ctx.R6;
                    uint op_rhs_348 = ctx.R0;
                    uint op_res_349 = op_lhs_347 - op_rhs_348;
                    ctx.N = (int)op_res_349 < 0;
                    ctx.V = (((op_lhs_347 ^ op_rhs_348) & (op_lhs_347 ^ op_res_349)) >> 31) != 0U;
                    // N != V means R6 < count, so the loop runs. A zero or negative count goes to
                    // the else branch, which only adds branch fetch costs.
                    if (ctx.N != ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // mov r8, r4
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // R8 holds the fixed address in this loop, because R4, R5 and R7 all carry
                        // per-entry values across calls. R8 was saved in the prologue and is
                        // restored in the epilogue.
                        ctx.R8 = ctx.R4;
                        while (true) {
                            Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            if (Cycles >= NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // mov r2, r8
                            ctx.R2 = ctx.R8;
                            // ldr r0, [r2]
                            ctx.R0 = Loads.Word(ctx.R2, 472980529U);
                            // adds r0, #0xbc
                            ctx.R0 = ctx.R0 + 188U;
                            // adds r1, r6, #0
                            uint op_lhs_380 = ctx.R6;
                            uint op_rhs_381 = 0U;
                            uint op_res_382 = op_lhs_380 + op_rhs_381;
                            ctx.N = (int)op_res_382 < 0;
                            ctx.Z = op_res_382 == 0U;
                            ctx.C = op_res_382 < op_lhs_380;
                            ctx.V = (((op_lhs_380 ^ op_res_382) & (op_rhs_381 ^ op_res_382)) >> 31) != 0U;
                            ctx.R1 = op_res_382;
                            // bl GetMenuEntryYCoord
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134413017U;
                            Funcs.GetMenuEntryYCoord(ctx);
                            if (Recomp.IsUnwinding) {
                                if (Recomp.TryResumeAt(134413016U)) {
                                    // doesnt need fall through
                                } else {
                                    return;
                                }
                            }
                            // mov r5, r0
                            Cycles += 5 + CPUTiming.ROMFetch(11, 0, 5, 1, 5);
                            // The GetMenuEntryYCoord result is kept in R5, so it can serve as R1
                            // for up to two print calls in this pass.
                            ctx.R5 = ctx.R0;
                            // mov r3, r8
                            ctx.R3 = ctx.R8;
                            // ldr r2, [r3]
                            ctx.R2 = Loads.Word(ctx.R3, 819605722U);
                            // adds r0, r2, #0
                            ctx.R0 = ctx.R2;
                            // adds r0, #0xda
                            ctx.R0 = ctx.R0 + 218U;
                            // movs r3, #0
                            ctx.R3 = 0U;
                            // ldrsh r1, [r0, r3]
                            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 587211520U);
                            // subs r0, #2
                            ctx.R0 = ctx.R0 - 2U;
                            // movs r3, #0
                            ctx.R3 = 0U;
                            // ldrsh r0, [r0, r3]
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 427891073U);
                            // muls r0, r1
                            Cycles += CPUTiming.Multiply(ctx.R0);
                            uint op_res_420 = ctx.R1 * ctx.R0;
                            // R1 keeps the unscaled entry number (product + index). It indexes the
                            // byte arrays at offsets 92 and 138, while its doubled value indexes
                            // the halfword table. For example, entry number 13 uses bytes at +105
                            // and +151 and the halfword at +26.
                            ctx.R0 = op_res_420;
                            // adds r1, r0, r6
                            ctx.R1 = ctx.R0 + ctx.R6;
                            // lsls r0, r1, #1
                            ctx.R0 = ctx.R1 << 1;
                            // adds r0, r2, r0
                            ctx.R0 = ctx.R2 + ctx.R0;
                            // movs r3, #0
                            ctx.R3 = 0U;
                            // ldrsh r7, [r0, r3]
                            ctx.R7 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 811348060U);
                            // mov r0, r2
                            ctx.R0 = ctx.R2;
                            // adds r0, #0x5c
                            ctx.R0 = ctx.R0 + 92U;
                            // adds r0, r1
                            ctx.R0 = ctx.R0 + ctx.R1;
                            // ldrb r4, [r0]
                            ctx.R4 = Memory.Read8(ctx.R0, 3490828305U);
                            // cmp r4, #0
                            uint op_lhs_462 = ctx.R4;
                            ctx.Z = op_lhs_462 == 0U;
                            // A nonzero byte at offset 92 prints one marker string. When it is
                            // zero, the byte at offset 138 is checked, and if that is also zero no
                            // marker is printed before the name.
                            if (ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // mov r0, r2
                                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                ctx.R0 = ctx.R2;
                                // adds r0, #0x8a
                                ctx.R0 = ctx.R0 + 138U;
                                // adds r0, r1
                                ctx.R0 = ctx.R0 + ctx.R1;
                                // ldrb r0, [r0]
                                ctx.R0 = Memory.Read8(ctx.R0, 3490238472U);
                                // cmp r0, #0
                                uint op_lhs_491 = ctx.R0;
                                ctx.Z = op_lhs_491 == 0U;
                                // Both flag bytes are zero on this path, so only the branch fetch
                                // cost is added.
                                if (ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // mov r0, r2
                                    Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 1, 2);
                                    ctx.R0 = ctx.R2;
                                    // adds r0, #0xf0
                                    ctx.R0 = ctx.R0 + 240U;
                                    // ldr r3, [r0]
                                    ctx.R3 = Loads.Word(ctx.R0, 537534474U);
                                    // str r4, [sp]
                                    Memory.Write32(ctx.R13, ctx.R4);
                                    // movs r0, #0xa
                                    ctx.R0 = 10U;
                                    // adds r1, r5, #0
                                    uint op_lhs_495 = ctx.R5;
                                    uint op_rhs_496 = 0U;
                                    uint op_res_497 = op_lhs_495 + op_rhs_496;
                                    ctx.N = (int)op_res_497 < 0;
                                    ctx.Z = op_res_497 == 0U;
                                    ctx.C = op_res_497 < op_lhs_495;
                                    ctx.V = (((op_lhs_495 ^ op_res_497) & (op_rhs_496 ^ op_res_497)) >> 31) != 0U;
                                    ctx.R1 = op_res_497;
                                    // R2 is the fixed string address printed when the offset-138
                                    // flag is set. R0 = 10, and the row from R5 is in R1.
                                    ctx.R2 = 135137108U;
                                    // bl PrintStringOnWindow
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134413127U;
                                    Funcs.PrintStringOnWindow(ctx);
                                    if (Recomp.IsUnwinding) {
                                        if (Recomp.TryResumeAt(134413126U)) {
                                            // doesnt need fall through
                                        } else {
                                            return;
                                        }
                                    }
                                }
                            } else {
                                // mov r0, r2
                                Cycles += 2 + CPUTiming.ROMFetch(4, 2, 4, 0, 2);
                                ctx.R0 = ctx.R2;
                                // adds r0, #0xf0
                                ctx.R0 = ctx.R0 + 240U;
                                // ldr r3, [r0]
                                ctx.R3 = Loads.Word(ctx.R0, 2415955968U);
                                // movs r0, #0
                                ctx.R0 = 0U;
                                // str r0, [sp]
                                Memory.Write32(ctx.R13, ctx.R0);
                                // movs r0, #0xa
                                ctx.R0 = 10U;
                                // adds r1, r5, #0
                                uint op_lhs_467 = ctx.R5;
                                uint op_rhs_468 = 0U;
                                uint op_res_469 = op_lhs_467 + op_rhs_468;
                                ctx.N = (int)op_res_469 < 0;
                                ctx.Z = op_res_469 == 0U;
                                ctx.C = op_res_469 < op_lhs_467;
                                ctx.V = (((op_lhs_467 ^ op_res_469) & (op_rhs_468 ^ op_res_469)) >> 31) != 0U;
                                ctx.R1 = op_res_469;
                                // R2 is the fixed string address printed when the offset-92 flag
                                // is set, with [sp] = 0 and R0 = 10.
                                ctx.R2 = 135137104U;
                                // bl PrintStringOnWindow
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134413081U;
                                Funcs.PrintStringOnWindow(ctx);
                                if (Recomp.IsUnwinding) {
                                    if (Recomp.TryResumeAt(134413080U)) {
                                        // doesnt need fall through
                                    } else {
                                        return;
                                    }
                                }
                                // These two fetch costs account for the branch from this path to
                                // the shared name-printing step below.
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            // adds r0, r7, #0
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // The entry's table halfword, kept in R7 across the marker call,
                            // becomes R0 for GetRescueDungeonName.
                            uint op_lhs_540 = ctx.R7;
                            uint op_rhs_541 = 0U;
                            uint op_res_542 = op_lhs_540 + op_rhs_541;
                            ctx.N = (int)op_res_542 < 0;
                            ctx.Z = op_res_542 == 0U;
                            ctx.C = op_res_542 < op_lhs_540;
                            ctx.V = (((op_lhs_540 ^ op_res_542) & (op_rhs_541 ^ op_res_542)) >> 31) != 0U;
                            ctx.R0 = op_res_542;
                            // bl GetRescueDungeonName
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134413133U;
                            Funcs.GetRescueDungeonName(ctx);
                            if (Recomp.IsUnwinding) {
                                if (Recomp.TryResumeAt(134413132U)) {
                                    // doesnt need fall through
                                } else {
                                    return;
                                }
                            }
                            // adds r2, r0, #0
                            Cycles += 2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
                            ctx.R2 = ctx.R0;
                            // mov r1, r8
                            ctx.R1 = ctx.R8;
                            // ldr r0, [r1]
                            ctx.R0 = Loads.Word(ctx.R1, 1745053699U);
                            // adds r0, #0xf0
                            ctx.R0 = ctx.R0 + 240U;
                            // ldr r3, [r0]
                            ctx.R3 = Loads.Word(ctx.R0, 2415955968U);
                            // movs r0, #0
                            ctx.R0 = 0U;
                            // str r0, [sp]
                            Memory.Write32(ctx.R13, ctx.R0);
                            // movs r0, #0x18
                            ctx.R0 = 24U;
                            // adds r1, r5, #0
                            uint op_lhs_549 = ctx.R5;
                            uint op_rhs_550 = 0U;
                            uint op_res_551 = op_lhs_549 + op_rhs_550;
                            ctx.N = (int)op_res_551 < 0;
                            ctx.Z = op_res_551 == 0U;
                            ctx.C = op_res_551 < op_lhs_549;
                            ctx.V = (((op_lhs_549 ^ op_res_551) & (op_rhs_550 ^ op_res_551)) >> 31) != 0U;
                            ctx.R1 = op_res_551;
                            // bl PrintStringOnWindow
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134413155U;
                            Funcs.PrintStringOnWindow(ctx);
                            if (Recomp.IsUnwinding) {
                                if (Recomp.TryResumeAt(134413154U)) {
                                    // doesnt need fall through
                                } else {
                                    return;
                                }
                            }
                            // adds r6, #1
                            Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                            // The index advances and the count at offset 214 is read again through
                            // R8, the same as in the first loop.
                            ctx.R6 = ctx.R6 + 1U;
                            // mov r2, r8
                            ctx.R2 = ctx.R8;
                            // ldr r0, [r2]
                            ctx.R0 = Loads.Word(ctx.R2, 587211520U);
                            // adds r0, #0xd6
                            ctx.R0 = ctx.R0 + 214U;
                            // movs r3, #0
                            ctx.R3 = 0U;
                            // ldrsh r0, [r0, r3]
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3685538732U);
                            // cmp r6, r0
                            uint op_lhs_600 = ctx.R6;
                            uint op_rhs_601 = ctx.R0;
                            uint op_res_602 = op_lhs_600 - op_rhs_601;
                            ctx.N = (int)op_res_602 < 0;
                            ctx.V = (((op_lhs_600 ^ op_rhs_601) & (op_lhs_600 ^ op_res_602)) >> 31) != 0U;
                            // The loop ends when R6 >= count (signed); otherwise the backward
                            // branch cost is added and the next entry is handled.
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        // These fetch costs cover the branches from the end of the loop to the
                        // shared closing code.
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 1, 2);
                // The fixed address is loaded again because both loop branches overwrite R4 with
                // per-entry values.
                ctx.R0 = 33796884U;
                // ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 1744857088U);
                // add r0, #0xf0
                uint op_lhs_511 = ctx.R0;
                uint op_rhs_512 = 240U;
                uint op_res_513 = op_lhs_511 + op_rhs_512;
                ctx.N = (int)op_res_513 < 0;
                ctx.Z = op_res_513 == 0U;
                ctx.C = op_res_513 < op_lhs_511;
                ctx.V = (((op_lhs_511 ^ op_res_513) & (op_rhs_512 ^ op_res_513)) >> 31) != 0U;
                ctx.R0 = op_res_513;
                // ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 4227857407U);
                // bl sub_80073E0
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134413283U;
                // sub_80073E0 receives the offset-240 word, the same value passed to sub_8008C54
                // and sub_80073B8 at the start.
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding) {
                    if (Recomp.TryResumeAt(134413282U)) {
                        // doesnt need fall through
                    } else {
                        return;
                    }
                }
                // add sp, #8
                Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                // This releases the two argument words. R13 then points at the saved R8 slot
                // pushed from R7.
                ctx.R13 = ctx.R13 + 8U;
                // pop {r3}
                uint base_pop_624 = ctx.R13;
                uint addr_pop_625 = base_pop_624;
                // The saved R8 comes back through R3, because Thumb pop cannot name R8 directly.
                // The next step copies it into R8.
                ctx.R3 = Memory.Read32(addr_pop_625, 3169893616U);
                ctx.R13 = base_pop_624 + 4U;
                // mov r8, r3
                ctx.R8 = ctx.R3;
                // pop {r4-r7}
                uint base_sp_628 = ctx.R13;
                uint addr_sp_629 = base_sp_628;
                // R4-R7 are restored from the 20-byte block written in the prologue, and
                // CPUTiming.SequentialSaving again credits the consecutive reads.
                ctx.R4 = Memory.Read32(addr_sp_629, 1191200512U);
                ctx.R5 = Memory.Read32(addr_sp_629 + 4U, 1191200512U);
                ctx.R6 = Memory.Read32(addr_sp_629 + 8U, 1191200512U);
                ctx.R7 = Memory.Read32(addr_sp_629 + 12U, 1191200512U);
                Cycles -= CPUTiming.SequentialSaving(addr_sp_629, 4);
                ctx.R13 = base_sp_628 + 16U;
                // pop {r0}
                uint base_post_631 = ctx.R13;
                uint addr_post_632 = base_post_631;
                // This reads the R14 value saved at the top of the prologue block, and with it the
                // stack is back to its entry height.
                ctx.R0 = Memory.Read32(addr_post_632, 0U);
                ctx.R13 = base_post_631 + 4U;
                // bx r0
                uint pop_target_639 = ctx.R0;
                // The cost of the jump depends on the target and on its low bit, which picks Thumb
                // or ARM state.
                Cycles += CPUTiming.JumpCycles(pop_target_639, (pop_target_639 & 1) != 0);
                // When the popped address matches the entry link value, the method simply returns
                // and its C# caller carries on.
                if ((pop_target_639 & ~1U) != returnAddress) {
                    // The unsigned subtraction tests whether the target lies in the 418 bytes
                    // starting at 134412882. Targets below that start wrap around to huge values
                    // and fail the test; for example, 134412882 + 10 gives 10 < 418 and throws.
                    if ((pop_target_639 & ~1U) - 134412882U < 418U) {
                        throw Recomp.JumpError(nameof(PrintCurrentPage), 134413292U, pop_target_639);
                    }
                    // Any other mismatched target is handed to Recomp.IndirectJump with the full
                    // popped value, low bit included.
                    Recomp.IndirectJump(ctx, pop_target_639);
                }
            }
        }
    }
}
