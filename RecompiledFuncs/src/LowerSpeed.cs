/*
 * Runs a Thumb routine against the register context ctx. It adds to Scheduler.Cycles for each
 * block and services events whenever the count reaches Scheduler.NextEvent. The inputs are R0, R1,
 * R2 and the low byte of R3. The routine does nothing more unless EntityIsValid reports true for
 * R1 and SafeguardIsActive reports false. It then saves the CalcSpeedStage result for R1, and if
 * that stage is nonzero it fills empty byte slots R2 times and recomputes the stage. A changed
 * stage plays PlaySpeedDownEffect and shows a stage-indexed message, some unchanged cases show a
 * fixed message only when the R3 byte is nonzero, and every path past the two checks ends with
 * UpdateStatusIconFlags.
 */
using System;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;


namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Callers pass arguments in ctx.R0 to ctx.R3 and the return address in ctx.R14. The
        /// routine hands control back by branching to that address when it pops it in the epilogue.
        /// </summary>
        public static void LowerSpeed(LibRecomp.RecompContext ctx) {
            // The entry return address is kept with its Thumb bit cleared, so the final bx can
            // tell a normal return from any other target.
            uint ira = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(11, 2, 2, 0, 0);
            // Events are checked once on entry, so a long run of earlier work cannot push the
            // scheduler further past NextEvent before this routine starts.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

            // push { r4, r5, r6, r7, r14 }
            uint val_4 = ctx.R13;
            // Five words go below the current stack pointer in ascending register order, with R4
            // at the lowest address and the return address at the highest. The epilogue pops in
            // that same order, so the two must stay matched.
            uint addr_4 = val_4 - 20;
            Memory.Write32(addr_4, ctx.R4);
            Memory.Write32(addr_4 + 4, ctx.R5);
            Memory.Write32(addr_4 + 8, ctx.R6);
            Memory.Write32(addr_4 + 12, ctx.R7);
            Memory.Write32(addr_4 + 16, ctx.R14);
            // A burst of sequential stores costs less than separate accesses, so SequentialSaving
            // gives back part of the cycles already charged for this block.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_4, 5);
            // R13 is lowered only after every store has gone through addr_4, which matches a
            // single push instruction.
            ctx.R13 = val_4 - 20;


            // mov r7, r10
            ctx.R7 = ctx.R10;
            // mov r6, r9
            ctx.R6 = ctx.R9;
            // mov r5, r8
            ctx.R5 = ctx.R8;
            // push { r5, r6, r7 }
            uint val_12 = ctx.R13;
            // R8 to R10 cannot be pushed directly, so they were copied into R5 to R7 first. This
            // second frame of three words sits below the first one.
            uint addr_12 = val_12 - 12;
            Memory.Write32(addr_12, ctx.R5);
            Memory.Write32(addr_12 + 4, ctx.R6);
            Memory.Write32(addr_12 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_12, 3);
            ctx.R13 = val_12 - 12;


            // sub sp, #4
            ctx.R13 -= 4;
            // mov r10, r0
            ctx.R10 = ctx.R0;
            // mov r5, r1
            ctx.R5 = ctx.R1;
            // mov r8, r2
            ctx.R8 = ctx.R2;
            // lsl r3, r3, #24
            ctx.R3 <<= 24;
            // Shifting left 24 and then logically right 24 on a uint keeps only the low byte. For
            // example, 0x1FF becomes 0xFF, so R9 always holds 0 to 255.
            ctx.R3 >>= 24;
            // mov r9, r3
            ctx.R9 = ctx.R3;
            // add r0, r5, #0
            uint op1_278 = ctx.R5;
            // Adding zero is how the code copies R5 while also setting flags. With op2 at 0, C and
            // V always come out false, and Z is true only when R5 is 0.
            uint op2_278 = 0;
            uint res32_278 = op1_278 + op2_278;
            ctx.N = (res32_278 & 0x80000000) != 0;
            ctx.Z = res32_278 == 0;
            ctx.C = res32_278 < op1_278;
            ctx.V = ((int)((op1_278 ^ res32_278) & (op2_278 ^ res32_278)) < 0);
            ctx.R0 = res32_278; 
        
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address is set to the instruction after the call with bit 0 set, so the
            // callee's own bx returns in Thumb state.
            ctx.R14 = 0x8077A0E + 1U;
            Funcs.EntityIsValid(ctx);

            // If the callee started an unwind and TryResumeAt will not resume at this return
            // point, the routine returns at once. It leaves R13 and the saved registers as they
            // are, without running the epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077A0EU)) { return; }

            // Only the low byte of the EntityIsValid result counts. The shift left by 24 moves it
            // to the top, so a result of 0x100 becomes 0 and is treated as false.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsl r0, r0, #24
            ctx.R0 <<= 24;
            // cmp r0, #0
            uint op1_279 = ctx.R0;
            uint op2_279 = 0;
            uint res32_279 = op1_279 - op2_279;
            ctx.N = (res32_279 & 0x80000000) != 0;
            ctx.Z = res32_279 == 0;
            ctx.C = op1_279 >= op2_279;
            ctx.V = ((int)((op1_279 ^ op2_279) & (op1_279 ^ res32_279)) < 0);

            // A zero low byte skips all the work and goes straight to the epilogue.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // This branch calls SafeguardIsActive with R0 as first saved (R10), R1 as the
                // entity (R5), and R2 as the masked byte (R9).
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // mov r0, r10
                ctx.R0 = ctx.R10;
                // add r1, r5, #0
                uint op1_280 = ctx.R5;
                uint op2_280 = 0;
                uint res32_280 = op1_280 + op2_280;
                ctx.N = (res32_280 & 0x80000000) != 0;
                ctx.Z = res32_280 == 0;
                ctx.C = res32_280 < op1_280;
                ctx.V = ((int)((op1_280 ^ res32_280) & (op2_280 ^ res32_280)) < 0);
                ctx.R1 = res32_280; 
                // mov r2, r9
                ctx.R2 = ctx.R9;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8077A1E + 1U;
                Funcs.SafeguardIsActive(ctx);

                // Every call site repeats the same unwind check, each with its own resume address,
                // which matches the R14 value set just before that call.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077A1EU)) { return; }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsl r0, r0, #24
                ctx.R0 <<= 24;
                // cmp r0, #0
                uint op1_281 = ctx.R0;
                uint op2_281 = 0;
                uint res32_281 = op1_281 - op2_281;
                ctx.N = (res32_281 & 0x80000000) != 0;
                ctx.Z = res32_281 == 0;
                ctx.C = op1_281 >= op2_281;
                ctx.V = ((int)((op1_281 ^ op2_281) & (op1_281 ^ res32_281)) < 0);

                // A nonzero low byte from SafeguardIsActive ends the routine early without
                // changing anything.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // R7 receives the word at R5+0x70. Later, the loop reads slot bytes at
                    // R7+0x10D+index.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // ldr r7, [r5, #0x70]
                    ctx.R7 = LibRecomp.Loads.Word(ctx.R5 + 112u, 472456233u);
                    // ldr r0, =0x0202DF98
                    ctx.R0 = 33742744;
                    // add r1, r5, #0
                    uint op1_286 = ctx.R5;
                    uint op2_286 = 0;
                    uint res32_286 = op1_286 + op2_286;
                    ctx.C = res32_286 < op1_286;
                    ctx.V = ((int)((op1_286 ^ res32_286) & (op2_286 ^ res32_286)) < 0);
                    ctx.R1 = res32_286; 
                    // mov r2, #0
                    uint res32_288 = 0;
                    ctx.N = (res32_288 & 0x80000000) != 0;
                    ctx.Z = res32_288 == 0;
                    ctx.R2 = res32_288; 

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8077A30 + 1U;
                    // SubstitutePlaceholderStringTags gets the constant 0x0202DF98 in R0, the
                    // entity in R1 and 0 in R2. Its result in R0 is then overwritten.
                    Funcs.SubstitutePlaceholderStringTags(ctx);

                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077A30U)) { return; }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // add r0, r5, #0
                    uint op1_290 = ctx.R5;
                    uint op2_290 = 0;
                    uint res32_290 = op1_290 + op2_290;
                    ctx.N = (res32_290 & 0x80000000) != 0;
                    ctx.Z = res32_290 == 0;
                    ctx.C = res32_290 < op1_290;
                    ctx.V = ((int)((op1_290 ^ res32_290) & (op2_290 ^ res32_290)) < 0);
                    ctx.R0 = res32_290; 

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8077A36 + 1U;
                    // The first CalcSpeedStage result is the stage before any changes. The next
                    // instruction saves it in the four-byte stack slot reserved by sub sp, #4.
                    Funcs.CalcSpeedStage(ctx);

                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077A36U)) { return; }

                    // The value at [sp] survives the later calls and is read back for the
                    // comparison with the second CalcSpeedStage result.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    // str r0, [sp]
                    Memory.Write32(ctx.R13, ctx.R0);
                    // cmp r0, #0
                    ctx.Z = ctx.R0 == 0;

                    // showMessage merges two paths that each load a table address into R0 and then
                    // share one message call below.
                    bool showMessage = false;
                    // If the saved stage is zero, the slot loop and the second stage check are
                    // skipped entirely. A message is shown only when R9 is nonzero, and
                    // UpdateStatusIconFlags still runs afterwards.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // mov r0, r9
                        ctx.R0 = ctx.R9;
                        // cmp r0, #0
                        ctx.Z = ctx.R0 == 0;
                        // When R9 is zero, nothing is shown and control falls through to
                        // UpdateStatusIconFlags.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            // ldr r0, =0x080FC2D8
                            ctx.R0 = 135250648;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            showMessage = true;
                        }
                    } else {
                        // Here the stage was nonzero, so R0 starts the pass counter at 0 and R8 is
                        // treated as a signed count.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // mov r0, #0
                        ctx.R0 = 0;
                        // cmp r0, r8
                        uint op1_300 = ctx.R0;
                        uint op2_300 = ctx.R8;
                        uint res32_300 = op1_300 - op2_300;
                        ctx.N = (res32_300 & 0x80000000) != 0;
                        ctx.V = ((int)((op1_300 ^ op2_300) & (op1_300 ^ res32_300)) < 0);

                        // After cmp 0, R8, the test N == V means 0 >= R8 as signed numbers. A
                        // count of zero or a negative count therefore skips the loop.
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // The outer loop runs R8 times. R6 holds the next counter value, so
                            // for R8 = 2 the passes use counter 0 and 1, and the loop stops when
                            // R6 reaches 2.
                            while (true) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                                // mov r1, #0
                                ctx.R1 = 0;
                                // add r6, r0, #1
                                ctx.R6 = ctx.R0 + 1;

                                // The inner loop scans slot bytes starting at R7+0x10D, with R1 as
                                // the index. It stops at the first zero byte it finds.
                                while (true) {
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                                    // Events are checked on every inner pass so a long scan still
                                    // lets scheduled events run on time.
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                                    // ldr r2, =0x10D
                                    ctx.R2 = 269;
                                    // add r0, r7, r2
                                    ctx.R0 = ctx.R7 + ctx.R2;
                                    // add r4, r0, r1
                                    ctx.R4 = ctx.R0 + ctx.R1;
                                    // ldrb r0, [r4]
                                    ctx.R0 = Memory.Read8(ctx.R4, 3507278092u);
                                    // cmp r0, #0
                                    ctx.Z = ctx.R0 == 0;

                                    // A nonzero byte means the slot is taken, so the scan moves on
                                    // to the next index.
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        // For the first zero slot, CalculateStatusTurns is called
                                        // with the entity, the constant 0x080F4E48 and 1.
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                                        // add r0, r5, #0
                                        uint op1_310 = ctx.R5;
                                        uint op2_310 = 0;
                                        uint res32_310 = op1_310 + op2_310;
                                        ctx.C = res32_310 < op1_310;
                                        ctx.V = ((int)((op1_310 ^ res32_310) & (op2_310 ^ res32_310)) < 0);
                                        ctx.R0 = res32_310; 
                                        // ldr r1, =0x080F4E48
                                        ctx.R1 = 135220808;
                                        // mov r2, #1
                                        uint res32_312 = 1;
                                        ctx.N = (res32_312 & 0x80000000) != 0;
                                        ctx.Z = res32_312 == 0;
                                        ctx.R2 = res32_312; 

                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x8077A70 + 1U;
                                        Funcs.CalculateStatusTurns(ctx);

                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077A70U)) { return; }

                                        // The stored value is the CalculateStatusTurns result plus
                                        // one, truncated to a byte. A result of 3 stores 4, and a
                                        // result of 255 wraps to 0.
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                        // add r0, #1
                                        ctx.R0 = ctx.R0 + 1;
                                        // strb r0, [r4]
                                        Memory.Write8(ctx.R4, (byte)ctx.R0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        // Only one slot is filled on each outer pass. The break
                                        // skips the rest of the index scan.
                                        break;
                                    }

                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    // add r1, #1
                                    ctx.R1 = ctx.R1 + 1;
                                    // cmp r1, #4
                                    uint op1_315 = ctx.R1;
                                    uint op2_315 = 4;
                                    uint res32_315 = op1_315 - op2_315;
                                    ctx.N = (res32_315 & 0x80000000) != 0;
                                    ctx.Z = res32_315 == 0;
                                    ctx.V = ((int)((op1_315 ^ op2_315) & (op1_315 ^ res32_315)) < 0);
                                    // The exit test is a signed R1 > 4 after the increment, so
                                    // indices 0 through 4 are checked. When all five bytes are
                                    // nonzero, the pass writes nothing.
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }

                                // R0 is reloaded from R6, so the counter moves forward even after
                                // the inner loop has used R0 for the byte and the call result.
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // mov r0, r6
                                ctx.R0 = ctx.R6;
                                // cmp r0, r8
                                uint op1_320 = ctx.R0;
                                uint op2_320 = ctx.R8;
                                uint res32_320 = op1_320 - op2_320;
                                ctx.N = (res32_320 & 0x80000000) != 0;
                                ctx.V = ((int)((op1_320 ^ op2_320) & (op1_320 ^ res32_320)) < 0);
                                // The test N == V after cmp R0, R8 ends the loop once the new
                                // counter is at least R8 as a signed number.
                                if (ctx.N == ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // add r0, r5, #0
                        uint op1_325 = ctx.R5;
                        uint op2_325 = 0;
                        uint res32_325 = op1_325 + op2_325;
                        ctx.N = (res32_325 & 0x80000000) != 0;
                        ctx.Z = res32_325 == 0;
                        ctx.C = res32_325 < op1_325;
                        ctx.V = ((int)((op1_325 ^ res32_325) & (op2_325 ^ res32_325)) < 0);
                        ctx.R0 = res32_325; 

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8077A92 + 1U;
                        // The stage is computed again after the slot writes, and the result is
                        // kept in R4.
                        Funcs.CalcSpeedStage(ctx);

                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077A92U)) { return; }

                        // The new stage in R4 is compared with the old stage read back from [sp].
                        // Only Z is updated, since the branch tests equality alone.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // add r4, r0, #0
                        ctx.R4 = ctx.R0;
                        // ldr r0, [sp]
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 3507278092u);
                        // cmp r0, r4
                        ctx.Z = ctx.R0 - ctx.R4 == 0;

                        // A different stage means the routine plays PlaySpeedDownEffect and then
                        // shows a message chosen by the new stage.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // add r0, r5, #0
                            uint op1_330 = ctx.R5;
                            uint op2_330 = 0;
                            uint res32_330 = op1_330 + op2_330;
                            ctx.N = (res32_330 & 0x80000000) != 0;
                            ctx.Z = res32_330 == 0;
                            ctx.C = res32_330 < op1_330;
                            ctx.V = ((int)((op1_330 ^ res32_330) & (op2_330 ^ res32_330)) < 0);
                            ctx.R0 = res32_330; 

                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8077ABA + 1U;
                            Funcs.PlaySpeedDownEffect(ctx);

                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077ABAU)) { return; }

                            // R1 is set to 0x080FA124 plus newStage times 4, and the word there
                            // becomes the R2 argument. For example, stage 2 reads the word at
                            // 0x080FA12C.
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                            // ldr r0, =0x080FA124
                            ctx.R0 = 135242020;
                            // lsl r1, r4, #2
                            ctx.R1 = ctx.R4 << 2;
                            // add r1, r1, r0
                            ctx.R1 = ctx.R1 + ctx.R0;
                            // ldr r2, [r1]
                            ctx.R2 = LibRecomp.Loads.Word(ctx.R1, 472456233u);
                            // mov r0, r10
                            ctx.R0 = ctx.R10;
                            // add r1, r5, #0
                            uint op1_335 = ctx.R5;
                            uint op2_335 = 0;
                            uint res32_335 = op1_335 + op2_335;
                            ctx.N = (res32_335 & 0x80000000) != 0;
                            ctx.Z = res32_335 == 0;
                            ctx.C = res32_335 < op1_335;
                            ctx.V = ((int)((op1_335 ^ res32_335) & (op2_335 ^ res32_335)) < 0);
                            ctx.R1 = res32_335; 

                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8077ACA + 1U;
                            // The message call gets the saved first argument (R10) and the entity.
                            // In this path, showMessage stays false, so no second message is
                            // shown.
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);

                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077ACAU)) { return; }
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // mov r2, r9
                            ctx.R2 = ctx.R9;
                            // cmp r2, #0
                            ctx.Z = ctx.R2 == 0;
                            // An unchanged stage shows a message only when R9 is nonzero, this
                            // time using the word at 0x080FC298.
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                                // ldr r0, =0x080FC298
                                ctx.R0 = 135250584;
                                showMessage = true;
                            }
                        }
                    }

                    // Both fixed-message paths come here with a table address in R0. The word
                    // stored at that address becomes the message argument in R2.
                    if (showMessage) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // ldr r2, [r0]
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 472456233u);
                        // mov r0, r10
                        ctx.R0 = ctx.R10;
                        // add r1, r5, #0
                        uint op1_385 = ctx.R5;
                        uint op2_385 = 0;
                        uint res32_385 = op1_385 + op2_385;
                        ctx.N = (res32_385 & 0x80000000) != 0;
                        ctx.Z = res32_385 == 0;
                        ctx.C = res32_385 < op1_385;
                        ctx.V = ((int)((op1_385 ^ res32_385) & (op2_385 ^ res32_385)) < 0);
                        ctx.R1 = res32_385; 

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8077AAC + 1U;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);

                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077AACU)) { return; }

                        // These two charges cover the instructions after the call that jump back
                        // to the shared tail.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // add r0, r5, #0
                    uint op1_390 = ctx.R5;
                    uint op2_390 = 0;
                    uint res32_390 = op1_390 + op2_390;
                    ctx.N = (res32_390 & 0x80000000) != 0;
                    ctx.Z = res32_390 == 0;
                    ctx.C = res32_390 < op1_390;
                    ctx.V = ((int)((op1_390 ^ res32_390) & (op2_390 ^ res32_390)) < 0);
                    ctx.R0 = res32_390; 

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8077AD0 + 1U;
                    // UpdateStatusIconFlags runs on every path that passed both early checks,
                    // whether or not a message was shown.
                    Funcs.UpdateStatusIconFlags(ctx);

                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077AD0U)) { return; }
                }
            }

            // The epilogue releases the four-byte slot and then pops in the reverse order of the
            // prologue pushes.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // add sp, #4
            ctx.R13 += 4;
            // pop { r3, r4, r5 }
            uint val_50 = ctx.R13;
            // The saved R8 to R10 values are read into R3 to R5 first and then moved back, which
            // mirrors how they were pushed.
            ctx.R3 = Memory.Read32(val_50, 1184974497u);
            ctx.R4 = Memory.Read32(val_50 + 4, 1184974497u);
            ctx.R5 = Memory.Read32(val_50 + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(val_50, 3);
            ctx.R13 = val_50 + 12;
            // mov r8, r3
            ctx.R8 = ctx.R3;
            // mov r9, r4
            ctx.R9 = ctx.R4;
            // mov r10, r5
            ctx.R10 = ctx.R5;
            // pop { r4, r5, r6, r7 }
            uint val_54 = ctx.R13;
            // R4 to R7 are restored from the first frame. The fifth word, the saved return
            // address, is left for the separate pop into R0.
            ctx.R4 = Memory.Read32(val_54, 1191200512u);
            ctx.R5 = Memory.Read32(val_54 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(val_54 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(val_54 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(val_54, 4);
            ctx.R13 = val_54 + 16;
            // pop { r0 }
            uint addr_57 = ctx.R13;
            // The return address is popped into R0, which overwrites any value in R0. As a result,
            // callers get no meaningful value in R0 from this routine.
            ctx.R0 = Memory.Read32(addr_57, 2703532324u);
            ctx.R13 = addr_57 + 4U;
            // bx r0
            uint target_57 = ctx.R0;
            // Bit 0 of the target is passed to JumpCycles so the branch cost matches the target's
            // instruction set.
            Scheduler.Cycles += CPUTiming.JumpCycles(target_57, (target_57 & 1) != 0);
            // A target equal to the entry return address ends the routine with a normal C# return.
            // Any other target needs special handling.
            if ((target_57 & ~1u) != ira) {
                // A target whose cleared address lies from 0x80779F2 up to, but not including,
                // 0x80779F2 + 242 throws JumpError. Any other target goes through
                // Recomp.IndirectJump.
                if ((target_57 & ~1u) - 0x80779F2 < 242) throw Recomp.JumpError("LowerSpeed", 0x8077ADEU, target_57);
                Recomp.IndirectJump(ctx, target_57);
            }
        }
    }
}
