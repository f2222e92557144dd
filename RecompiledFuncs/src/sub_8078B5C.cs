/*
 * Updates two 32-bit fixed-point fields, at +0x13c and +0x140 of the structure an entity holds at
 * +0x70, and reports the outcome with dungeon messages. An invalid entity ends the routine early.
 * So does one whose structure byte +7 is zero while HasHeldItem(entity, 0x1b) is true. Otherwise
 * one of two updates runs. Either +0x140 grows by the R3 amount, limited through FixedPoint_Min to
 * 200, and +0x13c takes the same value. Or +0x13c grows by the R2 amount, limited by +0x140.
 * Integer parts compared before and after choose a message word, shown only when the stack flag
 * byte is nonzero, and UpdateStatusIconFlags then runs.
 */
using AGBModern;
using LibRecomp;
using System;
using System.Runtime.CompilerServices;
// ReSharper disable InconsistentNaming
// ReSharper disable BadPreprocessorIndent
// ReSharper disable RedundantNameQualifier
// ReSharper disable RedundantAssignment
// ReSharper disable RedundantExplicitArraySize
// ReSharper disable UnusedAssignment
// ReSharper disable RedundantLogicalConversionLine
// ReSharper disable JoinDeclarationAndInitializer
// ReSharper disable CommentTypo
// ReSharper disable IdentifierTypo

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Arguments arrive in ctx. R0 is only passed on as the first argument of
            /// TryDisplayDungeonLoggableMessage3_Async and R1 is the entity. R2 is an integer
            /// amount that also acts as a marker when it equals 999, and R3 is a second integer
            /// amount. The first word above the saved registers is a flag whose low byte gates
            /// every message. R0 ends up holding the return address popped for the final jump, so
            /// no result comes back in it. R4 to R10 and SP are restored to their entry values by
            /// the epilogue.
            /// </summary>
            public static void sub_8078B5C(RecompContext ctx) {
                // Function base address, used by the check on the return jump.
                var base_address = ctx.R14 & ~1u;
                // push {r4, r5, r6, r7, lr}
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 3, 3, 1, 0);
                // Pending scheduler events are serviced only at this point; the later cycle
                // charges in this method are never checked against NextEvent here.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    var address = ctx.R13;
                    // Five registers take 20 bytes below the current SP, with the lowest-numbered
                    // register at the lowest address. For example, SP 0x1000 puts R4 at 0xFEC and
                    // LR at 0xFFC.
                    var address_pre = address - 4 * 5;
                    // R13 = pre-decrement.
                    Memory.Write32(address_pre + 0 * 4, ctx.R4);
                    Memory.Write32(address_pre + 1 * 4, ctx.R5);
                    Memory.Write32(address_pre + 2 * 4, ctx.R6);
                    Memory.Write32(address_pre + 3 * 4, ctx.R7);
                    // This saved LR is the word the epilogue later pops into R0 and jumps through.
                    Memory.Write32(address_pre + 4 * 4, ctx.R14);
                    // Each multi-register transfer in this method reduces the cycle count by
                    // SequentialSaving for its run of consecutive words, here five.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(address_pre, 5);
                    ctx.R13 = address - 4 * 5;
                }
                // mov r7, r10
                ctx.R7 = ctx.R10;
                // mov r6, r9
                ctx.R6 = ctx.R9;
                // mov r5, r8
                ctx.R5 = ctx.R8;
                // push {r5, r6, r7}
                {
                    // R5 to R7 now hold copies of R8 to R10, because a Thumb push cannot name the
                    // high registers. Their own values are already saved above, and the epilogue
                    // brings the high registers back through R3 to R5.
                    var address = ctx.R13;
                    var address_pre = address - 4 * 3;
                    // R13 = pre-decrement.
                    Memory.Write32(address_pre + 0 * 4, ctx.R5);
                    Memory.Write32(address_pre + 1 * 4, ctx.R6);
                    Memory.Write32(address_pre + 2 * 4, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(address_pre, 3);
                    // After both pushes SP sits 32 bytes below its entry value, and the following
                    // sub reserves 40 more, so SP+0x48 is the caller's first stack argument. SP+0
                    // to SP+0x18 are fixed-point slots written by the helpers. SP+0x1c keeps the
                    // R3 amount and SP+0x20 the previous +0x140 word. SP+0x24 holds a flag that is
                    // set when the integer parts of +0x13c and +0x140 matched.
                    ctx.R13 = address - 4 * 3;
                }
                // sub sp, #0x28
                ctx.R13 = ctx.R13 - 0x28;
                // mov r9, r0
                ctx.R9 = ctx.R0;
                // mov r6, r1
                ctx.R6 = ctx.R1;
                // mov r10, r2
                ctx.R10 = ctx.R2;
                // str r3, [sp, #0x1c]
                Memory.Write32(ctx.R13 + 0x1c, ctx.R3);
                // ldr r0, [sp, #0x48]
                ctx.R0 = Loads.Word(ctx.R13 + 0x48, 234884608);
                // lsl r0, r0, #0x18
                ctx.R0 = ctx.R0 << 0x18;
                // lsr r0, r0, #0x18
                ctx.R0 = ctx.R0 >> 0x18;
                // mov r8, r0
                ctx.R8 = ctx.R0;
                // adds r0, r6, #0
                {
                    // From here R9 keeps the first argument, R6 the entity and R10 the R2 amount.
                    // R8 keeps the stack flag cut to its low byte by the shift pair, e.g. 0x1FF
                    // becomes 0xFF. This adds copies R6 into R0 for EntityIsValid, and its flags
                    // are not read before the call replaces them.
                    var lhs = ctx.R6;
                    var rhs = 0u;
                    var result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    // Adding zero never carries or overflows, so C and V always come out false
                    // here, and N and Z just describe the copied value. The same holds for every
                    // adds with #0 further down.
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                }
                // bl EntityIsValid
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // As bl would, the return address with the Thumb bit set goes into R14 before the
                // call.
                ctx.R14 = 0x8078b7e | 1;
                EntityIsValid(ctx);
                // 134712190 is 0x8078B7E, the same return address without the Thumb bit. While an
                // unwind is in progress the method returns at once unless TryResumeAt accepts this
                // point. Every later call repeats this pattern with its own return address.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712190u)) {
                    return;
                }
                // lsls r0, r0, #0x18
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the boolean result counts. Shifting it to the top makes Z
                // depend on bits 0 to 7 alone, so a result of 0x100 becomes 0 and is treated as
                // false.
                ctx.R0 = ctx.R0 << 0x18;
                // cmp r0, #0
                {
                    // Comparing with zero always leaves C set and V clear; the beq reads only Z.
                    var lhs = ctx.R0;
                    var rhs = 0u;
                    var result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                // beq 0x8078D78
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // A failed EntityIsValid skips every update and also UpdateStatusIconFlags,
                    // going straight to the epilogue.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0x8078D78;
                }
                // ldr r7, [r6, #0x70]
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // R7 becomes the pointer held at entity+0x70, and every field read or written
                // below is an offset from it.
                ctx.R7 = Loads.Word(ctx.R6 + 0x70, 671098880);
                // ldrb r0, [r7, #7]
                ctx.R0 = Memory.Read8(ctx.R7 + 0x7, 3507802388);
                // cmp r0, #0
                ctx.Z = ctx.R0 == 0;
                // bne
                if (!ctx.Z) {
                    // A nonzero byte at R7+7 skips the held-item check entirely and continues with
                    // the update logic.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // adds r0, r6, #0
                    {
                        // Only C and V are set here, because the movs that follows sets N and Z
                        // for R1.
                        var lhs = ctx.R6;
                        var rhs = 0u;
                        var result = lhs + rhs;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    // movs r1, #0x1b
                    ctx.R1 = 0x1b /*27*/;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    // bl HasHeldItem
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8078b96 | 1;
                    HasHeldItem(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712214u)) {
                        return;
                    }
                    // lsls r0, r0, #0x18
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 0x18;
                    // cmp r0, #0
                    ctx.Z = ctx.R0 == 0;
                    // beq
                    if (ctx.Z) {
                        // When HasHeldItem reports false, control reaches the update logic just as
                        // if the byte at R7+7 had been nonzero.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // A held item ends the routine without touching either field; only whether
                        // a message appears depends on the flag in R8.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // mov r0, r8
                        ctx.R0 = ctx.R8;
                        // cmp r0, #0
                        {
                            var lhs = ctx.R0;
                            var rhs = 0u;
                            var result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        // beq 0x8078D78
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            // With the flag clear, nothing is displayed and UpdateStatusIconFlags
                            // is skipped as well.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_0x8078D78;
                        }
                        // The display call gets R0 = first argument, R1 = entity and R2 = the word
                        // stored at 0x80FBEA0. The shared step at L_0x8078D4E uses the same
                        // pattern with other addresses.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // ldr r0, =0x80FBEA0
                        ctx.R0 = 0x80FBEA0u;
                        // ldr r2, [r0]
                        ctx.R2 = Loads.Word(ctx.R0, 472980529);
                        // mov r0, r9
                        ctx.R0 = ctx.R9;
                        // adds r1, r6, #0
                        {
                            var lhs = ctx.R6;
                            var rhs = 0u;
                            var result = lhs + rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R1 = result;
                        }
                        // bl TryDisplayDungeonLoggableMessage3_Async
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8078bb0 | 1;
                        TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712240u)) {
                            return;
                        }
                        // b 0x8078D78
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // After this message the routine goes to the epilogue, so
                        // UpdateStatusIconFlags does not run on the held-item path.
                        goto L_0x8078D78;
                    }
                }
                // movs r5, #0
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R5 = 0 /*0x0*/;
                // ldr r1, [sp, #0x1c]
                ctx.R1 = Loads.Word(ctx.R13 + 0x1c, 3490959379);
                // cmp r1, #0
                ctx.Z = ctx.R1 == 0;
                // beq
                if (ctx.Z) {
                    // A zero R3 amount always selects the +0x13c path, whatever R2 holds.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // 0x9e shifted left once gives 0x13c. The word there is converted to its
                    // integer part and kept in R4.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                    // movs r1, #0x9e
                    ctx.R1 = 0x9e /*158*/;
                    // lsls r1, r1, #1
                    ctx.R1 = ctx.R1 << 0x1;
                    // adds r0, r7, r1
                    {
                        var lhs = ctx.R7;
                        var rhs = ctx.R1;
                        var result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    // ldr r0, [r0]
                    ctx.R0 = Loads.Word(ctx.R0, 4232248386);
                    // bl FixedPointToInt
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8078bcc | 1;
                    FixedPointToInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712268u)) {
                        return;
                    }
                    // mov r4, r0
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 1);
                    // R4 keeps the integer of +0x13c while the second conversion reads +0x140,
                    // since 0xa0 shifted left once is 0x140.
                    ctx.R4 = ctx.R0;
                    // movs r1, #0xa0
                    ctx.R1 = 0xa0 /*160*/;
                    // lsls r1, r1, #1
                    ctx.R1 = ctx.R1 << 0x1;
                    // adds r0, r7, r1
                    {
                        var lhs = ctx.R7;
                        var rhs = ctx.R1;
                        var result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    // ldr r0, [r0]
                    ctx.R0 = Loads.Word(ctx.R0, 4231789627);
                    // bl FixedPointToInt
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8078bda | 1;
                    FixedPointToInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712282u)) {
                        return;
                    }
                    // cmp r4, r0
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // This is a signed compare of the two integers, and only N and V feed the
                        // blt.
                        var lhs = ctx.R4;
                        var rhs = ctx.R0;
                        var result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    // blt
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // movs r5, #1
                        ctx.R5 = 0x1 /*1*/;
                    }
                    // An R2 amount of exactly 999 (0x3e7) also selects the +0x140 path, even when
                    // +0x13c is below +0x140.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    // ldr r0, =0x3e7
                    ctx.R0 = 0x3e7 /*999*/;
                    // cmp r10, r0
                    ctx.Z = ctx.R10 - ctx.R0 == 0;
                    // bne
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // movs r5, #1
                        ctx.R5 = 0x1 /*1*/;
                    }
                }
                // cmp r5, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A nonzero R5 runs the +0x140 path in this block; zero skips to the +0x13c path
                // that follows it.
                ctx.Z = ctx.R5 == 0;
                // beq
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // R5 now addresses +0x140, and its current word is saved at SP+0x20 for the
                    // before-and-after check further down.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 3, 1, 2);
                    // movs r0, #0xa0
                    ctx.R0 = 0xa0 /*160*/;
                    // lsls r0, r0, #1
                    ctx.R0 = ctx.R0 << 0x1;
                    // add r5, r7, r0
                    ctx.R5 = ctx.R7 + ctx.R0;
                    // ldr r1, [r5]
                    ctx.R1 = Loads.Word(ctx.R5, 939800580);
                    // str r1, [sp, #0x20]
                    Memory.Write32(ctx.R13 + 0x20, ctx.R1);
                    // sub r0, #4
                    ctx.R0 = ctx.R0 - 0x4;
                    // adds r0, r0, r7
                    {
                        // 0x140 - 4 = 0x13c, so R10 becomes the address of +0x13c. This replaces
                        // the R2 amount, which this path no longer reads.
                        var lhs = ctx.R0;
                        var rhs = ctx.R7;
                        var result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    // mov r10, r0
                    ctx.R10 = ctx.R0;
                    // ldr r0, [r0]
                    ctx.R0 = Loads.Word(ctx.R0, 4230478887);
                    // bl FixedPointToInt
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8078c02 | 1;
                    FixedPointToInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712322u)) {
                        return;
                    }
                    // adds r4, r0, #0
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                    {
                        // Copies the integer of +0x13c into R4 before the next conversion
                        // overwrites R0.
                        var lhs = ctx.R0;
                        var rhs = 0u;
                        var result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R4 = result;
                    }
                    // ldr r0, [r5]
                    ctx.R0 = Loads.Word(ctx.R5, 4230216739);
                    // bl FixedPointToInt
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8078c0a | 1;
                    FixedPointToInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712330u)) {
                        return;
                    }
                    // movs r1, #0
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    // SP+0x24 starts at 0 and becomes 1 only if the integers of +0x13c and +0x140
                    // were equal before the update.
                    ctx.R1 = 0x0 /*0*/;
                    // str r1, [sp, #0x24]
                    Memory.Write32(ctx.R13 + 0x24, ctx.R1);
                    // cmp r4, r0
                    {
                        var lhs = ctx.R4;
                        var rhs = ctx.R0;
                        var result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    // bne
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // movs r0, #1
                        ctx.R0 = 0x1 /*1*/;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        // str r0, [sp, #0x24]
                        Memory.Write32(ctx.R13 + 0x24, ctx.R0);
                    }
                    // mov r0, sp
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                    // IntToFixedPoint receives an output pointer in R0 and the saved R3 amount in
                    // R1; the converted word is then read back from SP+0.
                    ctx.R0 = ctx.R13;
                    // ldr r1, [sp, #0x1c]
                    ctx.R1 = Loads.Word(ctx.R13 + 0x1c, 4223794113);
                    // bl IntToFixedPoint
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8078c1e | 1;
                    IntToFixedPoint(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712350u)) {
                        return;
                    }
                    // ldr r2, [sp]
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    // FixedPoint_Add gets the output slot SP+4 in R0, the current +0x140 word in
                    // R1 and the converted amount in R2. Its result is read back from SP+4.
                    ctx.R2 = Loads.Word(ctx.R13, 2818680833);
                    // ldr r1, [r5]
                    ctx.R1 = Loads.Word(ctx.R5, 4028362779);
                    // add r0, sp, #4
                    ctx.R0 = ctx.R13 + 0x4;
                    // bl FixedPoint_Add
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8078c28 | 1;
                    FixedPoint_Add(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712360u)) {
                        return;
                    }
                    // ldr r4, [sp, #4]
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                    // The sum is written to +0x140 at once and kept in R4 as the first operand of
                    // the limit step.
                    ctx.R4 = Loads.Word(ctx.R13 + 0x4, 2818746370);
                    // str r4, [r5]
                    Memory.Write32(ctx.R5, ctx.R4);
                    // add r0, sp, #8
                    ctx.R0 = ctx.R13 + 0x8;
                    // movs r1, #0xc8
                    ctx.R1 = 0xc8 /*200*/;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    // bl IntToFixedPoint
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8078c34 | 1;
                    IntToFixedPoint(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712372u)) {
                        return;
                    }
                    // ldr r2, [sp, #8]
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // FixedPoint_Min gets the output slot SP+0xc, the new +0x140 word in R1 and
                    // fixed-point 200 from SP+8 in R2.
                    ctx.R2 = Loads.Word(ctx.R13 + 0x8, 471931937);
                    // add r0, sp, #0xc
                    ctx.R0 = ctx.R13 + 0xc;
                    // adds r1, r4, #0
                    {
                        var lhs = ctx.R4;
                        var rhs = 0u;
                        var result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R1 = result;
                    }
                    // bl FixedPoint_Min
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8078c3e | 1;
                    FixedPoint_Min(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712382u)) {
                        return;
                    }
                    // ldr r0, [sp, #0xc]
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                    // The limited value overwrites +0x140 and, through R10, +0x13c as well, so
                    // both fields end up holding the same word.
                    ctx.R0 = Loads.Word(ctx.R13 + 0xc, 1179731537);
                    // str r0, [r5]
                    Memory.Write32(ctx.R5, ctx.R0);
                    // mov r1, r10
                    ctx.R1 = ctx.R10;
                    // str r0, [r1]
                    Memory.Write32(ctx.R1, ctx.R0);
                    // ldr r0, [sp, #0x24]
                    ctx.R0 = Loads.Word(ctx.R13 + 0x24, 3507015944);
                    // cmp r0, #0
                    {
                        // If the integers were already equal before the update, no message is
                        // shown here. The word at 0x80FBE64 is displayed only when they differed
                        // and the flag in R8 is set.
                        var lhs = ctx.R0;
                        var rhs = 0u;
                        var result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    // bne
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // mov r1, r8
                        ctx.R1 = ctx.R8;
                        // cmp r1, #0
                        {
                            var lhs = ctx.R1;
                            var rhs = 0u;
                            var result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        // beq
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            // ldr r0, =0x80FBE64
                            ctx.R0 = 0x80FBE64u;
                            // ldr r2, [r0]
                            ctx.R2 = Loads.Word(ctx.R0, 472980529);
                            // mov r0, r9
                            ctx.R0 = ctx.R9;
                            // adds r1, r6, #0
                            {
                                var lhs = ctx.R6;
                                var rhs = 0u;
                                var result = lhs + rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = result < lhs;
                                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                ctx.R1 = result;
                            }
                            // bl TryDisplayDungeonLoggableMessage3_Async
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8078c5e | 1;
                            TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712414u)) {
                                return;
                            }
                        }
                    }
                    // ldr r0, [sp, #0x20]
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // The saved old +0x140 word and the new one are compared by integer part to
                    // choose the follow-up step.
                    ctx.R0 = Loads.Word(ctx.R13 + 0x20, 4227267574);
                    // bl FixedPointToInt
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8078c64 | 1;
                    FixedPointToInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712420u)) {
                        return;
                    }
                    // mov r4, r0
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 1);
                    ctx.R4 = ctx.R0;
                    // movs r1, #0xa0
                    ctx.R1 = 0xa0 /*160*/;
                    // lsls r1, r1, #1
                    ctx.R1 = ctx.R1 << 0x1;
                    // adds r0, r7, r1
                    {
                        var lhs = ctx.R7;
                        var rhs = ctx.R1;
                        var result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    // ldr r0, [r0]
                    ctx.R0 = Loads.Word(ctx.R0, 4226808815);
                    // bl FixedPointToInt
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8078c72 | 1;
                    FixedPointToInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712434u)) {
                        return;
                    }
                    // cmp r4, r0
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R4 - ctx.R0 == 0;
                    // bne
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // Unchanged integer part: SubstitutePlaceholderStringTags runs with R0 =
                        // 0x202DF98, R1 = entity and R2 = 0. Then, if the flag is set, the word at
                        // 0x80FBDF0 is displayed through L_0x8078D4E.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        // ldr r0, =0x202DF98
                        ctx.R0 = 0x202DF98u;
                        // adds r1, r6, #0
                        {
                            var lhs = ctx.R6;
                            var rhs = 0u;
                            var result = lhs + rhs;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R1 = result;
                        }
                        // movs r2, #0
                        ctx.R2 = 0 /*0x0*/;
                        ctx.N = (int)ctx.R2 < 0;
                        ctx.Z = ctx.R2 == 0;
                        // bl SubstitutePlaceholderStringTags
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8078c80 | 1;
                        SubstitutePlaceholderStringTags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712448u)) {
                            return;
                        }
                        // mov r0, r8
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R8;
                        // cmp r0, #0
                        ctx.Z = ctx.R0 == 0;
                        // beq 0x8078D72
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // With the flag clear the message is skipped, but
                            // UpdateStatusIconFlags still runs.
                            goto L_0x8078D72;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        // ldr r0, =0x80FBDF0
                        ctx.R0 = 0x80FBDF0u;
                        // b 0x8078D4E
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0x8078D4E;
                    }
                    // adds r0, r6, #0
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // Changed integer part: sub_8041DB0 is called with the entity before the
                        // same placeholder substitution, and the message word comes from 0x80FBDC4
                        // instead.
                        var lhs = ctx.R6;
                        var rhs = 0u;
                        var result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    // bl sub_8041DB0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8078ca2 | 1;
                    sub_8041DB0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712482u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // ldr r0, =0x202DF98
                    ctx.R0 = 0x202DF98u;
                    // adds r1, r6, #0
                    {
                        var lhs = ctx.R6;
                        var rhs = 0u;
                        var result = lhs + rhs;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R1 = result;
                    }
                    // movs r2, #0
                    ctx.R2 = 0 /*0x0*/;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0;
                    // bl SubstitutePlaceholderStringTags
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8078cac | 1;
                    SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712492u)) {
                        return;
                    }
                    // mov r1, r8
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R8;
                    // cmp r1, #0
                    ctx.Z = ctx.R1 == 0;
                    // beq 0x8078D72
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0x8078D72;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    // ldr r0, =0x80FBDC4
                    ctx.R0 = 0x80FBDC4u;
                    // b 0x8078D4E
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0x8078D4E;
                }
                // The +0x13c path: R5 addresses +0x13c, and R4 keeps its old word for the
                // before-and-after compare.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                // movs r0, #0x9e
                ctx.R0 = 0x9e /*158*/;
                // lsls r0, r0, #1
                ctx.R0 = ctx.R0 << 0x1;
                // adds r5, r7, r0
                {
                    var lhs = ctx.R7;
                    var rhs = ctx.R0;
                    var result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R5 = result;
                }
                // ldr r4, [r5]
                ctx.R4 = Loads.Word(ctx.R5, 1179731537);
                // add r0, sp, #0x10
                ctx.R0 = ctx.R13 + 0x10;
                // mov r1, r10
                ctx.R1 = ctx.R10;
                // bl IntToFixedPoint
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R0 is the output slot SP+0x10 and R1 the R2 amount still held in R10.
                ctx.R14 = 0x8078cd0 | 1;
                IntToFixedPoint(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712528u)) {
                    return;
                }
                // ldr r2, [sp, #0x10]
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                // FixedPoint_Add receives SP+0x14, the +0x13c word and the converted amount. The
                // sum lands in +0x13c and stays in R1 for the limit call.
                ctx.R2 = Loads.Word(ctx.R13 + 0x10, 2818942981);
                // ldr r1, [r5]
                ctx.R1 = Loads.Word(ctx.R5, 4028362779);
                // add r0, sp, #0x14
                ctx.R0 = ctx.R13 + 0x14;
                // bl FixedPoint_Add
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8078cda | 1;
                FixedPoint_Add(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712538u)) {
                    return;
                }
                // ldr r1, [sp, #0x14]
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
                ctx.R1 = Loads.Word(ctx.R13 + 0x14, 547365024);
                // str r1, [r5]
                Memory.Write32(ctx.R5, ctx.R1);
                // movs r0, #0xa0
                ctx.R0 = 0xa0 /*160*/;
                // lsls r0, r0, #1
                ctx.R0 = ctx.R0 << 0x1;
                // adds r7, r7, r0
                {
                    // R7 is moved to +0x140, so every later read through R7 fetches the upper
                    // bound. R1 still holds the sum, since nothing after its load changed it.
                    var lhs = ctx.R7;
                    var rhs = ctx.R0;
                    var result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R7 = result;
                }
                // ldr r2, [r7]
                ctx.R2 = Loads.Word(ctx.R7, 4028362779);
                // add r0, sp, #0x18
                ctx.R0 = ctx.R13 + 0x18;
                // bl FixedPoint_Min
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // FixedPoint_Min receives SP+0x18, the sum and the +0x140 word, which limits
                // +0x13c to +0x140.
                ctx.R14 = 0x8078cec | 1;
                FixedPoint_Min(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712556u)) {
                    return;
                }
                // ldr r0, [sp, #0x18]
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 0x18, 1208829965);
                // str r0, [r5]
                Memory.Write32(ctx.R5, ctx.R0);
                // ldr r0, =0x3e7
                ctx.R0 = 0x3e7 /*999*/;
                // cmp r10, r0
                ctx.Z = ctx.R10 - ctx.R0 == 0;
                // bne
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // An R2 amount of 999 overrides the limited sum, and +0x13c becomes an exact
                    // copy of the +0x140 word.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    // ldr r0, [r7]
                    ctx.R0 = Loads.Word(ctx.R7, 472914992);
                    // str r0, [r5]
                    Memory.Write32(ctx.R5, ctx.R0);
                }
                // adds r0, r6, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    var lhs = ctx.R6;
                    var rhs = 0u;
                    var result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                }
                // bl nullsub_85
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8078d00 | 1;
                nullsub_85(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712576u)) {
                    return;
                }
                // Placeholder substitution with 0x202DF98, the entity and 0 runs on this path
                // before any message is chosen, after nullsub_85 has been called with the entity.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // ldr r0, =0x202DF98
                ctx.R0 = 0x202DF98u;
                // adds r1, r6, #0
                {
                    var lhs = ctx.R6;
                    var rhs = 0u;
                    var result = lhs + rhs;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R1 = result;
                }
                // movs r2, #0
                ctx.R2 = 0 /*0x0*/;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                // bl SubstitutePlaceholderStringTags
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8078d0a | 1;
                SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712586u)) {
                    return;
                }
                // adds r0, r4, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // The old +0x13c word saved in R4 is converted first and then the new one.
                    // Equal integers mean the update left the whole-number part unchanged.
                    var lhs = ctx.R4;
                    var rhs = 0u;
                    var result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                }
                // bl FixedPointToInt
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8078d10 | 1;
                FixedPointToInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712592u)) {
                    return;
                }
                // adds r4, r0, #0
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                {
                    var lhs = ctx.R0;
                    var rhs = 0u;
                    var result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R4 = result;
                }
                // ldr r0, [r5]
                ctx.R0 = Loads.Word(ctx.R5, 4221369244);
                // bl FixedPointToInt
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8078d18 | 1;
                FixedPointToInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712600u)) {
                    return;
                }
                // cmp r4, r0
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    var lhs = ctx.R4;
                    var rhs = ctx.R0;
                    var result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                // bne
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // Unchanged whole-number part: if the flag is set, the word at 0x80FBE14 is
                    // displayed.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // mov r1, r8
                    ctx.R1 = ctx.R8;
                    // cmp r1, #0
                    ctx.Z = ctx.R1 == 0;
                    // beq 0x8078D72
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0x8078D72;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    // ldr r0, =0x80FBE14
                    ctx.R0 = 0x80FBE14u;
                    // b 0x8078D4E
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0x8078D4E;
                }
                // ldr r0, [r5]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // Changed: the new +0x13c integer is compared with the +0x140 integer, which R7
                // now points at.
                ctx.R0 = Loads.Word(ctx.R5, 4220255115);
                // bl FixedPointToInt
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8078d3a | 1;
                FixedPointToInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712634u)) {
                    return;
                }
                // adds r4, r0, #0
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                {
                    var lhs = ctx.R0;
                    var rhs = 0u;
                    var result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R4 = result;
                }
                // ldr r0, [r7]
                ctx.R0 = Loads.Word(ctx.R7, 4219992967);
                // bl FixedPointToInt
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8078d42 | 1;
                FixedPointToInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712642u)) {
                    return;
                }
                // cmp r4, r0
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    var lhs = ctx.R4;
                    var rhs = ctx.R0;
                    var result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                // blt 0x8078D60
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Still below the bound: handled at L_0x8078D60 with the word at 0x80FBE84.
                    goto L_0x8078D60;
                }
                // mov r0, r8
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // At or above the bound: if the flag is set, the word at 0x80FBE64 is displayed.
                // The +0x140 path shows the same word when its integers differed.
                ctx.R0 = ctx.R8;
                // cmp r0, #0
                ctx.Z = ctx.R0 == 0;
                // beq 0x8078D72
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0x8078D72;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                // ldr r0, =0x80FBE64
                ctx.R0 = 0x80FBE64u;
            // Shared display step. R0 holds an address whose word is passed in R2, with the first
            // argument in R0 and the entity in R1.
            L_0x8078D4E:
                // ldr r2, [r0]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R2 = Loads.Word(ctx.R0, 472980529);
                // mov r0, r9
                ctx.R0 = ctx.R9;
                // adds r1, r6, #0
                {
                    var lhs = ctx.R6;
                    var rhs = 0u;
                    var result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R1 = result;
                }
                // bl TryDisplayDungeonLoggableMessage3_Async
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8078d58 | 1;
                TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712664u)) {
                    return;
                }
                // b 0x8078D72
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // After the message, execution goes on to refresh the status icons.
                goto L_0x8078D72;
            // Reached only from the +0x13c path when its new integer part is below that of +0x140.
            L_0x8078D60:
                // mov r1, r8
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R8;
                // cmp r1, #0
                ctx.Z = ctx.R1 == 0;
                // beq 0x8078D72
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // ldr r0, =0x80FBE84
                    ctx.R0 = 0x80FBE84u;
                    // ldr r2, [r0]
                    ctx.R2 = Loads.Word(ctx.R0, 472980529);
                    // mov r0, r9
                    ctx.R0 = ctx.R9;
                    // adds r1, r6, #0
                    {
                        var lhs = ctx.R6;
                        var rhs = 0u;
                        var result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R1 = result;
                    }
                    // bl TryDisplayDungeonLoggableMessage3_Async
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // This return address equals L_0x8078D72, so execution falls straight through
                    // to the icon refresh.
                    ctx.R14 = 0x8078d72 | 1;
                    TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712690u)) {
                        return;
                    }
                }
            // Every path that passed EntityIsValid and did not stop at the held-item check reaches
            // here to refresh status icons for the entity.
            L_0x8078D72:
                // adds r0, r6, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    var lhs = ctx.R6;
                    var rhs = 0u;
                    var result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                }
                // bl UpdateStatusIconFlags
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8078d78 | 1;
                UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134712696u)) {
                    return;
                }
            // This epilogue is shared by all paths. It drops the 40-byte frame and restores
            // registers in the reverse order of the pushes.
            L_0x8078D78:
                // add sp, #0x28
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 0x28;
                // pop {r3, r4, r5}
                {
                    // The three words pushed from R5 to R7 come back into R3 to R5 and are then
                    // moved into R8 to R10. R3 is therefore left holding the caller's R8.
                    var address = ctx.R13;
                    ctx.R3 = Memory.Read32(address + 0 * 4, 1184974497);
                    ctx.R4 = Memory.Read32(address + 1 * 4, 1184974497);
                    ctx.R5 = Memory.Read32(address + 2 * 4, 1184974497);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 3);
                    // R13 = post-increment.
                    ctx.R13 = address + 4 * 3;
                }
                // mov r8, r3
                ctx.R8 = ctx.R3;
                // mov r9, r4
                ctx.R9 = ctx.R4;
                // mov r10, r5
                ctx.R10 = ctx.R5;
                // pop {r4, r5, r6, r7}
                {
                    // Restores the caller's R4 to R7 from the first push.
                    var address = ctx.R13;
                    ctx.R4 = Memory.Read32(address + 0 * 4, 1191200512);
                    ctx.R5 = Memory.Read32(address + 1 * 4, 1191200512);
                    ctx.R6 = Memory.Read32(address + 2 * 4, 1191200512);
                    ctx.R7 = Memory.Read32(address + 3 * 4, 1191200512);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 4);
                    // R13 = post-increment.
                    ctx.R13 = address + 4 * 4;
                }
                // pop {r0}
                {
                    var address = ctx.R13;
                    var address_post = address + 4 * 1;
                    // The saved LR is popped into R0 rather than PC, and the bx below decides how
                    // the method is left.
                    ctx.R0 = Memory.Read32(address, 3196370564);
                    // R13 = post-increment
                    ctx.R13 = address_post;
                }
                // bx r0
                {
                    var target = ctx.R0;
                    // Bit 0 of the target selects Thumb state for the cycle charge.
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                    // A target equal to the R14 captured at entry is a normal return, so the
                    // method just ends.
                    if ((target & ~1u) != base_address) {
                        // 0x8078B5E up to 0x8078D8C is the body of this routine after its first
                        // instruction. A jump into that range is reported with JumpError, naming
                        // the bx at 0x8078D86, instead of being followed.
                        if ((target & ~1u) is >= 0x8078B5Eu and < 0x8078D8Cu) {
                            throw Recomp.JumpError(
                                "sub_8078B5C",
                                0x8078D86u,
                                target
                            );
                        }
                        // Any other target is passed to IndirectJump with the current context.
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }
    }
}
