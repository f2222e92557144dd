namespace RecompiledFuncs;

using System;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using AGBModern;

public static partial class Funcs {
public static partial class Original {
    /// <summary>
    /// Closes the menu held through the pointer at 0x0203B260: fills a 24-byte entry of the block
    /// from 0x080DC020, shows windows, frees the block and clears the pointer.
    /// </summary>
    public static void sub_801E2C4(LibRecomp.RecompContext ctx) {
        // Address of the closing bx r0, 0x0801E302, passed to JumpError.
        const uint __addr = 134341378;
            // Captured at entry because every bl below overwrites R14; bit 0, the Thumb bit, is
            // masked so the popped address can be compared with it at the end.
            var __savedReturn = ctx.R14 & ~1u;
        // 01E2C4: push {r4, r5, lr}
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0); // add cycles for 2 code fetch(es), 2 sequential fetch(es), 1 data fetch(es), and 2 optional data fetch(es)
        // This is the only event check in this routine; cycles added later in the body are seen by
        // the next check, in a callee or in a later routine.
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        {
            // R4, R5 and LR go to SP-12, SP-8 and SP-4, lowest register at the lowest address,
            // before SP itself moves, as push stores them.
            var addr = ctx.R13;
            {
                var value = ctx.R4;
                Write32(addr - 12, value);
            }
            {
                var value = ctx.R5;
                Write32(addr - 12 + 4, value);
            }
            {
                var value = ctx.R14;
                Write32(addr - 12 + 8, value);
            }
        }
        // Takes back cycles for the three stores being one sequential burst starting at the new
        // stack top.
        Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 12, 3);
        ctx.R13 = ctx.R13 - 12;
        // 01E2C6: ldr r4, =0x0203B260
        ctx.R4 = 33796704;
        // 01E2C8: ldr r2, [r4]
        ctx.R2 = Loads.Word(ctx.R4, 3491221527);
        // 01E2CA: cmp r2, #0
        {
            // A null pointer at 0x0203B260 takes the beq and skips the whole body, so a second
            // call after the pointer has been cleared does nothing.
            var a = ctx.R2;
            var b = 0u;
            var result = a - b;
            ctx.N = (result << 0) >> 31 != 0;  // sign bit of the result
            ctx.Z = result == 0;
            ctx.C = a >= b;  // no borrow
            ctx.V = (((a ^ b) >> 31) & 1) != 0 && (((a ^ result) >> 31) & 1) != 0;  // signed overflow
        }
        // 01E2CC: beq 0x801E2FE
        if (ctx.Z) {
            // Taken-branch cost only; the other path charges its whole straight-line block up
            // front.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
        } else {
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 4, 2); // add cycles for 5 code fetch(es), 1 sequential fetch(es), 3 data fetch(es), and 4 optional data fetch(es)
            // 01E2CE: ldr r0, [r2, #0x44]
            ctx.R0 = Loads.Word(ctx.R2 + 68, 403249161);
            // 01E2D0: lsl r1, r0, #1
            ctx.R1 = ctx.R0 << 1;
            // 01E2D2: add r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // 01E2D4: lsl r1, r1, #3
            ctx.R1 = ctx.R1 << 3;
            // 01E2D6: add r1, r2, r1
            ctx.R1 = ctx.R2 + ctx.R1;
            // 01E2D8: add r1, #0x4c
            {
                // R1 = block + index*24 + 0x4C, with the index read from offset 0x44; for index 2
                // that is block + 48 + 76 = block + 124.
                var a = ctx.R1;
                var b = 76u;
                var result = a + b;
                ctx.N = (result << 0) >> 31 != 0;  // sign bit of the result
                ctx.Z = result == 0;
                ctx.C = (uint)result < a;  // unsigned overflow
                ctx.V = (((a ^ result) & (b ^ result)) >> 31) != 0;  // signed overflow
                ctx.R1 = result;
            }
            // 01E2DA: ldr r0, =0x080DC020
            ctx.R0 = 135118880;
            // 01E2DC: ldmia r0!, {r2, r3, r5}
            {
                // Copies 24 bytes from 0x080DC020 in two 12-byte bursts; R0 and R1 are written
                // back after each, so the second pair continues at 0x080DC02C and at entry + 12.
                var addr = ctx.R0;
                ctx.R2 = Read32(addr, 3358378028);
                ctx.R3 = Read32(addr + 4, 3358378028);
                ctx.R5 = Read32(addr + 8, 3358378028);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R0 = addr + 12;
            }
            // 01E2DE: stmia r1!, {r2, r3, r5}
            {
                var addr = ctx.R1;
                Write32(addr, ctx.R2);
                Write32(addr + 4, ctx.R3);
                Write32(addr + 8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R1 = addr + 12;
            }
            // 01E2E0: ldmia r0!, {r2, r3, r5}
            {
                var addr = ctx.R0;
                ctx.R2 = Read32(addr, 4159109094);
                ctx.R3 = Read32(addr + 4, 4159109094);
                ctx.R5 = Read32(addr + 8, 4159109094);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R0 = addr + 12;
            }
            // 01E2E2: stmia r1!, {r2, r3, r5}
            {
                var addr = ctx.R1;
                Write32(addr, ctx.R2);
                Write32(addr + 4, ctx.R3);
                Write32(addr + 8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R1 = addr + 12;
            }
            // 01E2E4: bl ResetUnusedInputStruct
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
            // Return address 0x0801E2E9 is the next instruction, 0x0801E2E8, with bit 0 set for
            // Thumb; TryResumeAt takes the same address without that bit.
            ctx.R14 = 134341353;
            ResetUnusedInputStruct(ctx);
            // If the callee is unwinding, execution continues only when TryResumeAt accepts
            // 0x0801E2E8; otherwise this method returns at once, before its own pops.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341352)) return;
            // 01E2E8: ldr r0, [r4]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1); // add cycles for 4 code fetch(es), 0 sequential fetch(es), 1 data fetch(es), and 0 optional data fetch(es)
            // The block pointer is reloaded through R4 because R4 is callee-saved across bl, while
            // R2 and the other scratch registers may have been changed by the call.
            ctx.R0 = Loads.Word(ctx.R4, 553722113);
            // 01E2EA: add r0, #0x4c
            {
                // R0 = block + 0x4C, the same base the index-scaled copy above is offset from.
                var a = ctx.R0;
                var b = 76u;
                var result = a + b;
                ctx.N = (result << 0) >> 31 != 0;  // sign bit of the result
                ctx.Z = result == 0;
                ctx.C = (uint)result < a;  // unsigned overflow
                ctx.V = (((a ^ result) & (b ^ result)) >> 31) != 0;  // signed overflow
                ctx.R0 = result;
            }
            // 01E2EC: mov r1, #1
            ctx.R1 = 1;
            // 01E2EE: mov r2, #1
            {
                // A Thumb mov with an immediate sets N and Z only; C and V keep their earlier
                // values.
                var a = 1u;
                var b = 0u;
                var result = a + b;
                ctx.N = (result << 0) >> 31 != 0;  // sign bit of the result
                ctx.Z = result == 0;
                ctx.R2 = result;
            }
            // 01E2F0: bl ShowWindows
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
            ctx.R14 = 134341365;
            // ShowWindows gets a pointer into the block, so it has to run before MemoryFree
            // releases that block.
            ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341364)) return;
            // 01E2F4: ldr r0, [r4]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1); // add cycles for 0 code fetch(es), 0 sequential fetch(es), 2 data fetch(es), and 0 optional data fetch(es)
            ctx.R0 = Loads.Word(ctx.R4, 4168743033);
            // 01E2F6: bl MemoryFree
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
            ctx.R14 = 134341371;
            MemoryFree(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341370)) return;
            // 01E2FA: mov r0, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
            {
                // R0 becomes 0 and is stored to 0x0203B260 after the free, so the stored pointer
                // no longer refers to the released block and the null check at entry catches a
                // repeated call.
                var a = 0u;
                var b = 0u;
                var result = a + b;
                ctx.N = (result << 0) >> 31 != 0;  // sign bit of the result
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            // 01E2FC: str r0, [r4]
            Write32(ctx.R4, ctx.R0);
        }
        // 01E2FE: pop {r4, r5}
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); // add cycles for 0 code fetch(es), 0 sequential fetch(es), 1 data fetch(es), and 1 optional data fetch(es)
        ctx.R4 = Read32(ctx.R13 + 0, 1191200512);
        ctx.R5 = Read32(ctx.R13 + 4, 1191200512);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 2);
        ctx.R13 = ctx.R13 + 8;
        // 01E300: pop {r0}
        ctx.R0 = Read32(ctx.R13 + 0, 2992681568);
        ctx.R13 = ctx.R13 + 4;
        // 01E302: bx r0
        var tmp__return_to = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(tmp__return_to, (tmp__return_to & 1) != 0);
        // When the popped address matches the caller's R14, returning from this C# method is the
        // return; only a different target needs a jump.
        if ((tmp__return_to & ~1u) != __savedReturn) {
            // A return target from 0x0801E2C6 up to, but not including, 0x0801E30C (0x0801E2C6 +
            // 70) lies inside this routine past its entry, so it is raised as a jump error instead
            // of being dispatched; any other mismatching target goes through IndirectJump.
            if ((tmp__return_to & ~1u) >= 134341318 && (tmp__return_to & ~1u) - 134341318 < 70) {
                throw Recomp.JumpError("sub_801E2C4", __addr, tmp__return_to);
            } else {
                Recomp.IndirectJump(ctx, tmp__return_to);
            }
        }
    }
    /// <summary>
    /// Returns at once. The jump is taken only if HandleEvents changed ctx.R14, since nothing else
    /// runs between reading R14 and comparing it.
    /// </summary>
    public static void nullsub_38(LibRecomp.RecompContext ctx) {
            var __savedReturn = ctx.R14 & ~1u;
        // bx r14
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // add cycles for 1 code fetch(es)
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        var tmp__bx_target = ctx.R14;
        Scheduler.Cycles += CPUTiming.JumpCycles(tmp__bx_target, (tmp__bx_target & 1) != 0);
        if ((tmp__bx_target & ~1u) != __savedReturn) {
            Recomp.IndirectJump(ctx, tmp__bx_target);
        }
    }
    /// <summary>
    /// Prints two labels on the window value read from offset 0x44 of the block at 0x0203B260, then
    /// underlines the entry chosen by the byte at offset 8 of the structure that the block's first
    /// word points to.
    /// </summary>
    public static void CreateOptionsMenu(LibRecomp.RecompContext ctx) {
        // Address of the closing bx r0, 0x0801E3E6, passed to JumpError.
        const uint __addr = 134341606;
            var __savedReturn = ctx.R14 & ~1u;
        // 01E310: push {r4, r5, r6, lr}
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 3, 2, 1); // add cycles for 1 code fetch(es), 2 sequential fetch(es), 3 data fetch(es), and 2 optional data fetch(es)
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        {
            var addr = ctx.R13;
            {
                var value = ctx.R4;
                Write32(addr - 16, value);
            }
            {
                var value = ctx.R5;
                Write32(addr - 16 + 4, value);
            }
            {
                var value = ctx.R6;
                Write32(addr - 16 + 8, value);
            }
            {
                var value = ctx.R14;
                Write32(addr - 16 + 12, value);
            }
        }
        Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 16, 4);
        // A further 4 bytes below the saved registers become the word at [sp] that carries the
        // fifth argument to PrintStringOnWindow and AddDoubleUnderScoreHighlight; add sp, #4
        // releases it before the pop.
        ctx.R13 = ctx.R13 - 16;
        // 01E312: sub sp, #4
        ctx.R13 = ctx.R13 - 4;
        // 01E314: ldr r5, =0x0203B260
        ctx.R5 = 33796704;
        // 01E316: ldr r0, [r5]
        ctx.R0 = Loads.Word(ctx.R5, 4159371242);
        // 01E318: ldr r0, [r0, #0x44]
        ctx.R0 = Loads.Word(ctx.R0 + 68, 4238081179);
        // 01E31A: bl CallPrepareTextbox_8008C54
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
        ctx.R14 = 134341407;
        CallPrepareTextbox_8008C54(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341406)) return;
        // 01E31E: ldr r0, [r5]
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1); // add cycles for 0 code fetch(es), 0 sequential fetch(es), 2 data fetch(es), and 1 optional data fetch(es)
        ctx.R0 = Loads.Word(ctx.R5, 4159305705);
        // 01E320: ldr r0, [r0, #0x44]
        ctx.R0 = Loads.Word(ctx.R0 + 68, 4165597257);
        // 01E322: bl sub_80073B8
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
        ctx.R14 = 134341415;
        sub_80073B8(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341414)) return;
        // 01E326: ldr r2, =0x080DC054
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1); // add cycles for 4 code fetch(es), 2 sequential fetch(es), 2 data fetch(es), and 2 optional data fetch(es)
        // Arguments: R0 = 16, R1 = 0, R2 = 0x080DC054, R3 = the value at offset 0x44, [sp] = 0. R4
        // is set to 0 here and is still 0 at the second print because the callee preserves it.
        ctx.R2 = 135118932;
        // 01E328: ldr r0, [r5]
        ctx.R0 = Loads.Word(ctx.R5, 603988992);
        // 01E32A: ldr r3, [r0, #0x44]
        ctx.R3 = Loads.Word(ctx.R0 + 68, 2483065856);
        // 01E32C: mov r4, #0
        ctx.R4 = 0u;
        // 01E32E: str r4, [sp]
        Write32(ctx.R13, ctx.R4);
        // 01E330: mov r0, #0x10
        ctx.R0 = 16;
        // 01E332: mov r1, #0
        {
            var a = 0u;
            var b = 0u;
            var result = a + b;
            ctx.N = (result << 0) >> 31 != 0;  // sign bit of the result
            ctx.Z = result == 0;
            ctx.R1 = result;
        }
        // 01E334: bl PrintStringOnWindow
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
        ctx.R14 = 134341433;
        PrintStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341432)) return;
        // 01E338: ldr r0, [r5]
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1); // add cycles for 3 code fetch(es), 0 sequential fetch(es), 1 data fetch(es), and 0 optional data fetch(es)
        // GetMenuEntryYCoord gets block + 0x10 and 0; its result is kept in callee-saved R6, for
        // the second label's R1 and, plus 10, for the highlight's R2.
        ctx.R0 = Loads.Word(ctx.R5, 553656576);
        // 01E33A: add r0, #0x10
        {
            var a = ctx.R0;
            var b = 16u;
            var result = a + b;
            ctx.N = (result << 0) >> 31 != 0;  // sign bit of the result
            ctx.Z = result == 0;
            ctx.C = (uint)result < a;  // unsigned overflow
            ctx.V = (((a ^ result) & (b ^ result)) >> 31) != 0;  // signed overflow
            ctx.R0 = result;
        }
        // 01E33C: mov r1, #0
        {
            var a = 0u;
            var b = 0u;
            var result = a + b;
            ctx.N = (result << 0) >> 31 != 0;  // sign bit of the result
            ctx.Z = result == 0;
            ctx.R1 = result;
        }
        // 01E33E: bl GetMenuEntryYCoord
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
        ctx.R14 = 134341443;
        GetMenuEntryYCoord(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341442)) return;
        // 01E342: mov r6, r0
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 1, 3, 1); // add cycles for 5 code fetch(es), 1 sequential fetch(es), 1 data fetch(es), and 3 optional data fetch(es)
        ctx.R6 = ctx.R0;
        // 01E344: ldr r2, =0x080DC064
        ctx.R2 = 135118948;
        // 01E346: ldr r0, [r5]
        ctx.R0 = Loads.Word(ctx.R5, 2483065856);
        // 01E348: ldr r3, [r0, #0x44]
        ctx.R3 = Loads.Word(ctx.R0 + 68, 537403400);
        // 01E34A: str r4, [sp]
        Write32(ctx.R13, ctx.R4);
        // 01E34C: mov r0, #8
        ctx.R0 = 8;
        // 01E34E: mov r1, r6
        {
            var a = ctx.R6;
            var b = 0u;
            var result = a + b;
            ctx.N = (result << 0) >> 31 != 0;  // sign bit of the result
            ctx.Z = result == 0;
            ctx.C = (uint)result < a;  // unsigned overflow
            ctx.V = (((a ^ result) & (b ^ result)) >> 31) != 0;  // signed overflow
            ctx.R1 = result;
        }
        // 01E350: bl PrintStringOnWindow
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
        ctx.R14 = 134341461;
        PrintStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341460)) return;
        // 01E354: ldr r0, [r5]
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1); // add cycles for 1 code fetch(es), 0 sequential fetch(es), 1 data fetch(es), and 2 optional data fetch(es)
        ctx.R0 = Loads.Word(ctx.R5, 2046851584);
        // 01E356: ldr r0, [r0]
        ctx.R0 = Loads.Word(ctx.R0, 671164417);
        // 01E358: ldrb r0, [r0, #8]
        ctx.R0 = Read8(ctx.R0 + 8, 3490893842);
        // 01E35A: cmp r0, #1
        {
            // ldrb zero-extends, so the value is 0..255 and the signed bgt below behaves as
            // unsigned here: 0, 1 and 2 each pick a highlight string, and 3..255 go straight to
            // 0x0801E3D6 with no highlight drawn.
            var a = ctx.R0;
            var b = 1u;
            var result = a - b;
            ctx.N = (result << 0) >> 31 != 0;  // sign bit of the result
            ctx.Z = result == 0;
            ctx.C = a >= b;  // no borrow
            ctx.V = (((a ^ b) >> 31) & 1) != 0 && (((a ^ result) >> 31) & 1) != 0;  // signed overflow
        }
        // Set only for values 0 and 1, which share the highlight code at 0x0801E386; value 2 runs
        // its own copy at 0x0801E3B2, so its return and resume addresses differ from the shared
        // ones.
        var drawHighlight = false;
        // 01E35C: beq
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
            // ldr r0, =0x080DC08C
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
            ctx.R0 = 135118988;
            drawHighlight = true;
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // add cycles for 2 code fetch(es), 0 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
            // 01E35E: cmp r0, #1
            {
                var a = ctx.R0;
                var b = 1u;
                var result = a - b;
                ctx.N = (result << 0) >> 31 != 0;  // sign bit of the result
                ctx.Z = result == 0;
                ctx.V = (((a ^ b) >> 31) & 1) != 0 && (((a ^ result) >> 31) & 1) != 0;  // signed overflow
            }
            // 01E360: bgt 0x801E368
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // add cycles for 2 code fetch(es), 0 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
                // 01E368: cmp r0, #2
                {
                    var a = ctx.R0;
                    var b = 2u;
                    var result = a - b;
                    ctx.N = (result << 0) >> 31 != 0;  // sign bit of the result
                    ctx.Z = result == 0;
                    ctx.C = a >= b;  // no borrow
                    ctx.V = (((a ^ b) >> 31) & 1) != 0 && (((a ^ result) >> 31) & 1) != 0;  // signed overflow
                }
                // 01E36A: beq
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
                    // ldr r0, =0x080DC090
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 2 data fetch(es), and 0 optional data fetch(es)
                    ctx.R0 = 135118992;
                    // 01E3B2: bl GetStringLineWidth
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
                    // 0x0801E3B7 resumes at 0x0801E3B6 with the Thumb bit; the shared copy below
                    // uses 0x0801E38B instead.
                    ctx.R14 = 134341559;
                    GetStringLineWidth(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341558)) return;
                    // 01E3B6: mov r4, r0
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(9, 1, 2, 3, 1); // add cycles for 9 code fetch(es), 1 sequential fetch(es), 2 data fetch(es), and 3 optional data fetch(es)
                    // Same argument layout as the shared copy below: R1 = value*40 + 80, so this
                    // path, taken only for 2, passes 160.
                    ctx.R4 = ctx.R0;
                    // 01E3B8: ldr r1, [r5]
                    ctx.R1 = Loads.Word(ctx.R5, 1745446921);
                    // 01E3BA: ldr r0, [r1, #0x44]
                    ctx.R0 = Loads.Word(ctx.R1 + 68, 2047506954);
                    // 01E3BC: ldr r1, [r1]
                    ctx.R1 = Loads.Word(ctx.R1, 9502865);
                    // 01E3BE: ldrb r2, [r1, #8]
                    ctx.R2 = Read8(ctx.R1 + 8, 411637897);
                    // 01E3C0: lsl r1, r2, #2
                    ctx.R1 = ctx.R2 << 2;
                    // 01E3C2: add r1, r2
                    ctx.R1 = ctx.R1 + ctx.R2;
                    // 01E3C4: lsl r1, r1, #3
                    ctx.R1 = ctx.R1 << 3;
                    // 01E3C6: add r1, #0x50
                    ctx.R1 = ctx.R1 + 80;
                    // 01E3C8: mov r2, r6
                    ctx.R2 = ctx.R6;
                    // 01E3CA: add r2, #0xa
                    ctx.R2 = ctx.R2 + 10;
                    // 01E3CC: mov r3, #7
                    ctx.R3 = 7u;
                    // 01E3CE: str r3, [sp]
                    Write32(ctx.R13, ctx.R3);
                    // 01E3D0: mov r3, r4
                    {
                        var a = ctx.R4;
                        var b = 0u;
                        var result = a + b;
                        ctx.N = (result << 0) >> 31 != 0;  // sign bit of the result
                        ctx.Z = result == 0;
                        ctx.C = (uint)result < a;  // unsigned overflow
                        ctx.V = (((a ^ result) & (b ^ result)) >> 31) != 0;  // signed overflow
                        ctx.R3 = result;
                    }
                    // 01E3D2: bl AddDoubleUnderScoreHighlight
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
                    ctx.R14 = 134341591;
                    AddDoubleUnderScoreHighlight(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341590)) return;
                } else {
                    // 01E36C: b 0x801E3D6
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // add cycles for 1 code fetch(es), 0 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // add cycles for 2 code fetch(es), 0 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
                // 01E362: cmp r0, #0
                {
                    var a = ctx.R0;
                    var b = 0u;
                    var result = a - b;
                    ctx.N = (result << 0) >> 31 != 0;  // sign bit of the result
                    ctx.Z = result == 0;
                    ctx.C = a >= b;  // no borrow
                    ctx.V = (((a ^ b) >> 31) & 1) != 0 && (((a ^ result) >> 31) & 1) != 0;  // signed overflow
                }
                // 01E364: beq 0x801E36E
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
                    // 01E36E: ldr r0, =0x080DC084
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 1 data fetch(es), and 0 optional data fetch(es)
                    ctx.R0 = 135118980;
                    // 01E370: b
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
                    drawHighlight = true;
                } else {
                    // 01E366: b 0x801E3D6
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // add cycles for 1 code fetch(es), 0 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
                }
            }
        }
        if (drawHighlight) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // add cycles for 2 code fetch(es), 0 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
            // 01E386: bl GetStringLineWidth
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
            ctx.R14 = 134341515;
            GetStringLineWidth(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341514)) return;
            // 01E38A: mov r4, r0
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(9, 1, 2, 3, 1); // add cycles for 9 code fetch(es), 1 sequential fetch(es), 2 data fetch(es), and 3 optional data fetch(es)
            // Arguments: R0 = the value at offset 0x44, R1 = value*40 + 80 (0 gives 80, 1 gives
            // 120, 2 gives 160), R2 = R6 + 10, R3 = the string width, [sp] = 7. R4 now holds the
            // width, not the 0 used for the prints.
            ctx.R4 = ctx.R0;
            // 01E38C: ldr r1, [r5]
            ctx.R1 = Loads.Word(ctx.R5, 1745446921);
            // 01E38E: ldr r0, [r1, #0x44]
            ctx.R0 = Loads.Word(ctx.R1 + 68, 2047506954);
            // 01E390: ldr r1, [r1]
            ctx.R1 = Loads.Word(ctx.R1, 9502865);
            // 01E392: ldrb r2, [r1, #8]
            ctx.R2 = Read8(ctx.R1 + 8, 411637897);
            // 01E394: lsl r1, r2, #2
            ctx.R1 = ctx.R2 << 2;
            // 01E396: add r1, r2
            ctx.R1 = ctx.R1 + ctx.R2;
            // 01E398: lsl r1, r1, #3
            ctx.R1 = ctx.R1 << 3;
            // 01E39A: add r1, #0x50
            ctx.R1 = ctx.R1 + 80;
            // 01E39C: mov r2, r6
            ctx.R2 = ctx.R6;
            // 01E39E: add r2, #0xa
            ctx.R2 = ctx.R2 + 10;
            // 01E3A0: mov r3, #7
            ctx.R3 = 7u;
            // 01E3A2: str r3, [sp]
            Write32(ctx.R13, ctx.R3);
            // 01E3A4: mov r3, r4
            {
                var a = ctx.R4;
                var b = 0u;
                var result = a + b;
                ctx.N = (result << 0) >> 31 != 0;  // sign bit of the result
                ctx.Z = result == 0;
                ctx.C = (uint)result < a;  // unsigned overflow
                ctx.V = (((a ^ result) & (b ^ result)) >> 31) != 0;  // signed overflow
                ctx.R3 = result;
            }
            // 01E3A6: bl AddDoubleUnderScoreHighlight
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
            ctx.R14 = 134341547;
            AddDoubleUnderScoreHighlight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341546)) return;
            // 01E3AA: b 0x801E3D6
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // add cycles for 1 code fetch(es), 0 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
        }
        // 01E3D6: ldr r0, =0x0203B260
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 2 data fetch(es), and 2 optional data fetch(es)
        // Reached on every path that is not cut short by unwinding, including values above 2, so
        // sub_80073E0 runs whether or not a highlight was drawn.
        ctx.R0 = 33796704;
        // 01E3D8: ldr r0, [r0]
        ctx.R0 = Loads.Word(ctx.R0, 4159305705);
        // 01E3DA: ldr r0, [r0, #0x44]
        ctx.R0 = Loads.Word(ctx.R0 + 68, 4160813056);
        // 01E3DC: bl sub_80073E0
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // add cycles for 1 code fetch(es), 1 sequential fetch(es), 0 data fetch(es), and 0 optional data fetch(es)
        ctx.R14 = 134341601;
        sub_80073E0(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341600)) return;
        // 01E3E0: add sp, #4
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1); // add cycles for 1 code fetch(es), 0 sequential fetch(es), 1 data fetch(es), and 1 optional data fetch(es)
        ctx.R13 = ctx.R13 + 4;
        // 01E3E2: pop {r4, r5, r6}
        {
            var addr = ctx.R13;
            ctx.R4 = Read32(addr + 0, 1191200512);
            ctx.R5 = Read32(addr + 4, 1191200512);
            ctx.R6 = Read32(addr + 8, 1191200512);
        }
        Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 3);
        ctx.R13 = ctx.R13 + 12;
        // 01E3E4: pop {r0}
        ctx.R0 = Read32(ctx.R13 + 0, 3230711952);
        ctx.R13 = ctx.R13 + 4;
        // 01E3E6: bx r0
        var tmp__return_to = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(tmp__return_to, (tmp__return_to & 1) != 0);
        if ((tmp__return_to & ~1u) != __savedReturn) {
            // A return target from 0x0801E312 up to, but not including, 0x0801E3F0 (0x0801E312 +
            // 222) lies inside this routine past its entry, so it is raised as a jump error
            // instead of being dispatched.
            if ((tmp__return_to & ~1u) >= 134341394 && (tmp__return_to & ~1u) - 134341394 < 222) {
                throw Recomp.JumpError("CreateOptionsMenu", __addr, tmp__return_to);
            } else {
                Recomp.IndirectJump(ctx, tmp__return_to);
            }
        }
    }
}
}
