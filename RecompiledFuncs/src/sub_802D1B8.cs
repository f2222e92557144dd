/*
 * Prepares and shows the window set of the block whose address is held at 0x0203B2F8, with the
 * layout chosen by the type word at the block's start. The method first calls RestoreSavedWindows
 * on block+0x1A8. Type 13 or 14 then runs its own helper, copies a 24-byte ROM template into the
 * block, passes it to sub_8012CAC and stores the halfword 6 inside it. Type 2 sets up nothing, and
 * every other type copies four 24-byte records from 0x080DFDD4 to block+0x1A8. All paths finish
 * with ResetUnusedInputStruct and ShowWindows(block+0x1A8, 1, 1). The caller's R8 is saved on
 * entry because the default path uses it as a scratch offset.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_802D1B8(RecompContext ctx) {
            // Holds the result of mov instructions; it is reused for the R8 copy and for the
            // constant 6.
            uint moveVal;
            // Fixes the control flow of collapsed recursion branch-links to prevent stack overflow
            uint origReturn = ctx.R14 & ~1U;
            // The cost of the entry block is charged up front, and due scheduler events are
            // serviced before any memory is touched.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {r4-r7, lr}
            {
                uint sp = ctx.R13;
                uint saveAddress = sp - 0x14;
                Memory.Write32(saveAddress + 0x0, ctx.R4);
                Memory.Write32(saveAddress + 0x4, ctx.R5);
                Memory.Write32(saveAddress + 0x8, ctx.R6);
                Memory.Write32(saveAddress + 0xC, ctx.R7);
                Memory.Write32(saveAddress + 0x10, ctx.R14);
                // For the five-word burst, a SequentialSaving amount is deducted from the cycle
                // count rather than charging five independent stores.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(saveAddress, 5);
                ctx.R13 = sp - 0x14;
            }
            // mov r7, r8
            moveVal = ctx.R8;
            // Thumb push cannot name R8, so it is moved into R7 and pushed on its own below the
            // first five words. The epilogue pops it first, into R3, and copies it back to R8.
            ctx.R7 = moveVal;
            // push {r7}
            {
                uint sp = ctx.R13;
                uint saveAddress = sp - 0x4;
                Memory.Write32(saveAddress, ctx.R7);
                ctx.R13 = sp - 0x4;
            }
            // ldr r4, =0x0203B2F8: R4 = &gCurTutorial
            ctx.R4 = 0x0203B2F8U;
            // ldr r0, [r4]: R0 = gCurTutorial
            ctx.R0 = Loads.Word(ctx.R4, 4784201U);
            // mov r1, 0xD4; lsl r1, 1: R1 = 0x1A8
            ctx.R1 = 212U;
            // 212 << 1 = 424 = 0x1A8. This is the window area that RestoreSavedWindows, the
            // default copy loop and ShowWindows all work on.
            ctx.R1 = ctx.R1 << 1;
            // add r0, r1: R0 = gCurTutorial + 0x1A8
            {
                uint op1 = ctx.R0;
                uint op2 = ctx.R1;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (((op1 ^ result) & (op2 ^ result)) >> 31) != 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl RestoreSavedWindows
            ctx.R14 = 134402509;
            // The only argument is R0 = block+0x1A8. The code after the call relies on R4 still
            // holding 0x0203B2F8, because it reloads the block address through R4.
            Funcs.RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding) {
                // If a callee unwinds and 134402508 is not accepted as the resume point, the
                // method returns before any type-specific setup.
                if (!Recomp.TryResumeAt(134402508)) return;
            }
            // The block address is reloaded because R0 was used up as the argument. The second
            // load reads the type word at offset 0 of the block.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // ldr r0, [r4]
            ctx.R0 = Loads.Word(ctx.R4, 671950861U);
            // ldr r0, [r0]
            ctx.R0 = Loads.Word(ctx.R0, 3490369546U);
            // cmp r0, 13
            {
                uint op1 = ctx.R0;
                uint op2 = 13U;
                uint result = op1 - op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = op1 >= op2;
                ctx.V = (((op1 ^ op2) & (op1 ^ result)) >> 31) != 0;
            }
            // 0: type 13, 1: type 14, 2: default copy loop, 3: nothing to set up
            int path;
            // Type selection, traced: 13 goes directly to path 0. A signed value above 13 is
            // tested against 14, giving path 1, and otherwise path 2. A value below 13 is tested
            // against 2, giving path 3, and otherwise path 2. So type 2 sets nothing up, while
            // types 0, 20 or 0xFFFFFFFF (-1 as signed) all run the default copy loop.
            if (ctx.Z)
            {
                // beq
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                path = 0;
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0, 13
                {
                    uint op1 = ctx.R0;
                    uint op2 = 13U;
                    uint result = op1 - op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (((op1 ^ op2) & (op1 ^ result)) >> 31) != 0;
                }
                // bgt is taken only when Z is clear and N equals V, that is, when the type is
                // signed-greater than 13. The compare before it leaves C untouched, and bgt does
                // not read C.
                if (!ctx.Z && ctx.N == ctx.V) {
                    // bgt
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r0, 14
                    {
                        uint op1 = ctx.R0;
                        uint op2 = 14U;
                        uint result = op1 - op2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = op1 >= op2;
                        ctx.V = (((op1 ^ op2) & (op1 ^ result)) >> 31) != 0;
                    }
                    if (ctx.Z) {
                        // beq
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        path = 1;
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        path = 2;
                    }
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r0, 2
                    {
                        uint op1 = ctx.R0;
                        uint op2 = 2U;
                        uint result = op1 - op2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = op1 >= op2;
                        ctx.V = (((op1 ^ op2) & (op1 ^ result)) >> 31) != 0;
                    }
                    if (ctx.Z) {
                        // beq
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        path = 3;
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        path = 2;
                    }
                }
            }

            // Both type paths follow the same pattern and differ only in the helper they call and
            // in their offsets. Each leaves R0 = block address and R7 = halfword offset for the
            // shared tail below.
            if (path == 0 || path == 1) {
                if (path == 0) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl sub_802D5A4
                    ctx.R14 = 134402543;
                    // sub_802D5A4 runs before the template copy for type 13. R4 must still hold
                    // 0x0203B2F8 when it returns, because the next load reads through it.
                    Funcs.sub_802D5A4(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134402542)) return;
                    }
                    // This charges the whole straight-line stretch up to the next call as one
                    // amount.
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 1, 2, 5, 2);
                    // ldr r2, [r4]
                    ctx.R2 = Loads.Word(ctx.R4, 4194368U);
                    // mov r0, 0xEC; lsl r0, 1
                    ctx.R0 = 236U;
                    // 236 << 1 = 472 = 0x1D8. R0 keeps this offset unchanged through the copy, so
                    // the later add r0, r1, r0 yields block+0x1D8 again.
                    ctx.R0 = ctx.R0 << 1;
                    // add r2, r0
                    {
                        uint op1 = ctx.R2;
                        uint op2 = ctx.R0;
                        uint result = op1 + op2;
                        ctx.R2 = result;
                    }
                    // ldr r1, =0x080DFE04
                    // ldmia r1!, {r3, r5, r6}
                    ctx.R1 = 0x080DFE04U;
                    {
                        // Two ldmia/stmia pairs of three words each copy 24 bytes from 0x080DFE04
                        // to block+0x1D8. Write-back moves R1 and R2 on by 12 after each transfer,
                        // which is how the second pair carries on where the first stopped.
                        uint r1Val = ctx.R1;
                        uint readAddress = r1Val;
                        ctx.R3 = Memory.Read32(readAddress + 0x0, 3383282088U);
                        ctx.R5 = Memory.Read32(readAddress + 0x4, 3383282088U);
                        ctx.R6 = Memory.Read32(readAddress + 0x8, 3383282088U);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(readAddress, 3);
                        ctx.R1 = r1Val + 12;
                    }
                    // stmia r2!, {r3, r5, r6}
                    {
                        uint r2Val = ctx.R2;
                        uint writeAddress = r2Val;
                        Memory.Write32(writeAddress + 0x0, ctx.R3);
                        Memory.Write32(writeAddress + 0x4, ctx.R5);
                        Memory.Write32(writeAddress + 0x8, ctx.R6);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(writeAddress, 3);
                        ctx.R2 = r2Val + 12;
                    }
                    // ldmia r1!, {r3, r5, r7}
                    {
                        uint r1Val = ctx.R1;
                        uint readAddress = r1Val;
                        ctx.R3 = Memory.Read32(readAddress + 0x0, 1747019809U);
                        ctx.R5 = Memory.Read32(readAddress + 0x4, 1747019809U);
                        ctx.R7 = Memory.Read32(readAddress + 0x8, 1747019809U);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(readAddress, 3);
                        ctx.R1 = r1Val + 12;
                    }
                    // stmia r2!, {r3, r5, r7}
                    {
                        uint r2Val   = ctx.R2;
                        uint writeAddress = r2Val;
                        Memory.Write32(writeAddress + 0x0, ctx.R3);
                        Memory.Write32(writeAddress + 0x4, ctx.R5);
                        Memory.Write32(writeAddress + 0x8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(writeAddress, 3);
                        ctx.R2 = r2Val + 12;
                    }
                    // ldr r1, [r4]
                    ctx.R1 = Loads.Word(ctx.R4, 646719116U);
                    // add r0, r1, r0
                    {
                        uint op1 = ctx.R1;
                        uint op2 = ctx.R0;
                        uint result = op1 + op2;
                        ctx.R0 = result;
                    }
                    // mov r6, 0x8C; lsl r6, 1
                    ctx.R6 = 140U;
                    // 140 << 1 = 280 = 0x118. sub_8012CAC therefore receives R0 = block+0x1D8,
                    // where the template was just copied, and R1 = block+0x118.
                    ctx.R6 = ctx.R6 << 1;
                    // add r1, r6
                    {
                        uint op1 = ctx.R1;
                        uint op2 = ctx.R6;
                        uint result = op1 + op2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < op1;
                        ctx.V = (((op1 ^ result) & (op2 ^ result)) >> 31) != 0;
                        ctx.R1 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl sub_8012CAC
                    ctx.R14 = 134402575;
                    Funcs.sub_8012CAC(ctx);
                    if (Recomp.IsUnwinding) {
                        // When resuming at 134402574 is refused during unwinding, the halfword 6
                        // for this type is never written.
                        if (!Recomp.TryResumeAt(134402574)) return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // ldr r0, [r4]
                    ctx.R0 = Loads.Word(ctx.R4, 8323199U);
                    // mov r7, 0xF2; lsl r7, 1
                    ctx.R7 = 242U;
                    // 242 << 1 = 484 = 0x1E4. This is 12 bytes into the template copied to 0x1D8,
                    // so the tail overwrites part of the copied data with 6.
                    ctx.R7 = ctx.R7 << 1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // Type 14 follows the type-13 sequence with its own helper, sub_802D63C. Its
                    // template comes from 0x080DFE1C and goes to block+0x1F0 (248 << 1 = 496).
                    // sub_8012CAC then gets R1 = block+0x158 (172 << 1 = 344). The halfword lands
                    // at block+0x1FC (254 << 1 = 508), again 12 bytes into the copied template.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl sub_802D63C
                    ctx.R14 = 134402593;
                    Funcs.sub_802D63C(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134402592)) return;
                    }
                    // The copy below has the same shape as the type-13 one; only the source and
                    // destination differ.
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 1, 2, 5, 2);
                    // ldr r2, [r4]
                    ctx.R2 = Loads.Word(ctx.R4, 4194368U);
                    // mov r0, 0xF8; lsl r0, 1
                    ctx.R0 = 248U;
                    ctx.R0 = ctx.R0 << 1;
                    // add r2, r0
                    {
                        uint op1 = ctx.R2;
                        uint op2 = ctx.R0;
                        uint result = op1 + op2;
                        ctx.R2 = result;
                    }
                    // ldr r1, =0x080DFE1C
                    // ldmia r1!, {r3, r5, r6}
                    ctx.R1 = 0x080DFE1CU;
                    {
                        uint r1Val = ctx.R1;
                        uint readAddress = r1Val;
                        ctx.R3 = Memory.Read32(readAddress + 0x0, 3383282088U);
                        ctx.R5 = Memory.Read32(readAddress + 0x4, 3383282088U);
                        ctx.R6 = Memory.Read32(readAddress + 0x8, 3383282088U);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(readAddress, 3);
                        ctx.R1 = r1Val + 12;
                    }
                    // stmia r2!, {r3, r5, r6}
                    {
                        uint r2Val = ctx.R2;
                        uint writeAddress = r2Val;
                        Memory.Write32(writeAddress + 0x0, ctx.R3);
                        Memory.Write32(writeAddress + 0x4, ctx.R5);
                        Memory.Write32(writeAddress + 0x8, ctx.R6);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(writeAddress, 3);
                        ctx.R2 = r2Val + 12;
                    }
                    // ldmia r1!, {r3, r5, r7}
                    {
                        uint r1Val = ctx.R1;
                        uint readAddress = r1Val;
                        ctx.R3 = Memory.Read32(readAddress + 0x0, 1747019809U);
                        ctx.R5 = Memory.Read32(readAddress + 0x4, 1747019809U);
                        ctx.R7 = Memory.Read32(readAddress + 0x8, 1747019809U);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(readAddress, 3);
                        ctx.R1 = r1Val + 12;
                    }
                    // stmia r2!, {r3, r5, r7}
                    {
                        uint r2Val   = ctx.R2;
                        uint writeAddress = r2Val;
                        Memory.Write32(writeAddress + 0x0, ctx.R3);
                        Memory.Write32(writeAddress + 0x4, ctx.R5);
                        Memory.Write32(writeAddress + 0x8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(writeAddress, 3);
                        ctx.R2 = r2Val + 12;
                    }
                    // ldr r1, [r4]
                    ctx.R1 = Loads.Word(ctx.R4, 648816300U);
                    // add r0, r1, r0
                    {
                        uint op1 = ctx.R1;
                        uint op2 = ctx.R0;
                        uint result = op1 + op2;
                        ctx.R0 = result;
                    }
                    // mov r6, 0xAC; lsl r6, 1
                    ctx.R6 = 172U;
                    ctx.R6 = ctx.R6 << 1;
                    // add r1, r6
                    {
                        uint op1 = ctx.R1;
                        uint op2 = ctx.R6;
                        uint result = op1 + op2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < op1;
                        ctx.V = (((op1 ^ result) & (op2 ^ result)) >> 31) != 0;
                        ctx.R1 = result;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl sub_8012CAC
                    ctx.R14 = 134402625;
                    Funcs.sub_8012CAC(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134402624)) return;
                    }
                    // R0 is reloaded because sub_8012CAC may have changed it. R7 is set fresh for
                    // the same reason.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // ldr r0, [r4]
                    ctx.R0 = Loads.Word(ctx.R4, 8323199U);
                    // mov r7, 0xFE; lsl r7, 1
                    ctx.R7 = 254U;
                    ctx.R7 = ctx.R7 << 1;
                }

                // Shared tail for types 13 and 14: R0 + R7 is where the 16-bit value 6 is written.
                // For example, a block at 0x02010000 of type 13 gets 6 at 0x020101E4, and of type
                // 14 at 0x020101FC.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // add r0, r7
                {
                    uint op1 = ctx.R0;
                    uint op2 = ctx.R7;
                    uint result = op1 + op2;
                    ctx.C = result < op1;
                    ctx.V = (((op1 ^ result) & (op2 ^ result)) >> 31) != 0;
                    ctx.R0 = result;
                }
                // mov r1, 6
                moveVal = 6U;
                ctx.N = (int)moveVal < 0;
                ctx.Z = moveVal == 0;
                ctx.R1 = moveVal;
                // strh r1, [r0]
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else if (path == 2) {
                // The default path keeps the address 0x0203B2F8 in R12, the offset 0x1A8 in R8,
                // the ROM source cursor in R4, the destination offset in R3 and the loop counter
                // in R2. Using R8 here is allowed because the caller's value was pushed at entry.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 0, 2);
                // ldr r0, =0x0203B2F8
                ctx.R0 = 0x0203B2F8U;
                // mov r12, r0
                ctx.R12 = ctx.R0;
                // mov r1, 0xD4; lsl r1, 1
                ctx.R1 = 212U;
                ctx.R1 = ctx.R1 << 1;
                // mov r8, r1
                ctx.R8 = ctx.R1;
                // ldr r4, =0x080DFDD4
                ctx.R4 = 0x080DFDD4U;
                // mov r3, 0
                ctx.R3 = 0U;
                // mov r2, 3
                ctx.R2 = 3U;

                // The loop runs four times. R2 goes 3, 2, 1, 0 with bge continuing, and only the
                // step from 0 to -1 makes N differ from V. Each pass copies 24 bytes from
                // 0x080DFDD4 + R3 to block + 0x1A8 + R3, with R3 = 0, 24, 48, 72, so 96 bytes in
                // all, ending just before block+0x208.
                while (true) {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
                    // The cycle count is checked against NextEvent on every pass, not only at
                    // entry, so events fall due inside the loop as well.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // mov r5, r12
                    // ldr r1, [r5]
                    ctx.R5 = ctx.R12;
                    // The block address is read again through R12 on every pass. Each copy
                    // therefore targets whatever address 0x0203B2F8 holds at that moment.
                    ctx.R1 = Loads.Word(ctx.R5, 1145128001U);
                    // add r1, r3
                    // add r1, r8
                    ctx.R1 += ctx.R3;
                    // R3 is the running offset and R8 is the fixed 0x1A8 base, so the destination
                    // of pass n is block + 0x1A8 + 24n.
                    ctx.R1 += ctx.R8;
                    // mov r0, r4
                    ctx.R0 = ctx.R4;
                    // ldmia r0!, {r5, r6, r7}
                    {
                        uint r0Val = ctx.R0;
                        uint readAddress = r0Val;
                        ctx.R5 = Memory.Read32(readAddress + 0x0, 3370174688U);
                        ctx.R6 = Memory.Read32(readAddress + 0x4, 3370174688U);
                        ctx.R7 = Memory.Read32(readAddress + 0x8, 3370174688U);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(readAddress, 3);
                        // R0 is a fresh copy of R4 on each pass. The write-back only matters for
                        // the second ldmia within the same pass.
                        ctx.R0 = r0Val + 12;
                    }

                    // stmia r1!, {r5, r6, r7}
                    {
                        uint r1Val = ctx.R1;
                        uint writeAddress = r1Val;
                        Memory.Write32(writeAddress + 0x0, ctx.R5);
                        Memory.Write32(writeAddress + 0x4, ctx.R6);
                        Memory.Write32(writeAddress + 0x8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(writeAddress, 3);
                        ctx.R1 = r1Val + 12;
                    }
                    // ldmia r0!, {r5, r6, r7}
                    {
                        uint r0Val   = ctx.R0;
                        uint readAddress = r0Val;
                        ctx.R5 = Memory.Read32(readAddress + 0x0, 857223960U);
                        ctx.R6 = Memory.Read32(readAddress + 0x4, 857223960U);
                        ctx.R7 = Memory.Read32(readAddress + 0x8, 857223960U);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(readAddress, 3);
                        ctx.R0 = r0Val + 12;
                    }
                    // stmia r1!, {r5, r6, r7}
                    {
                        uint r1Val = ctx.R1;
                        uint writeAddress = r1Val;
                        Memory.Write32(writeAddress + 0x0, ctx.R5);
                        Memory.Write32(writeAddress + 0x4, ctx.R6);
                        Memory.Write32(writeAddress + 0x8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(writeAddress, 3);
                        // After two stores, R1 has moved 24 bytes, but it is rebuilt from the
                        // block address on the next pass rather than carried over.
                        ctx.R1 = r1Val + 12;
                    }

                    // add r4, 24
                    ctx.R4 += 24;

                    // add r3, 24
                    ctx.R3 += 24;

                    // sub r2, 1
                    {
                        uint op1 = ctx.R2;
                        uint op2 = 1U;
                        uint result = op1 - op2;
                        // The flags are not set by the subtraction itself; the separate cmp with 0
                        // below supplies them.
                        ctx.R2 = result;
                    }

                    // cmp r2, 0
                    {
                        uint op1 = ctx.R2;
                        uint op2 = 0U;
                        uint result = op1 - op2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = op1 >= op2;
                        ctx.V = (((op1 ^ op2) & (op1 ^ result)) >> 31) != 0;
                    }
                    // N != V means signed less-than, the inverse of bge, so the loop stops once R2
                    // has become negative.
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    // bge
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // Every path reaches this point, including type 2, which sets nothing up.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl ResetUnusedInputStruct
            ctx.R14 = 134402691;
            // ResetUnusedInputStruct is called without any argument registers being prepared.
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134402690)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
            // ldr r0, =0x0203B2F8
            // ldr r0, [r0]
            ctx.R0 = 0x0203B2F8U;
            ctx.R0 = Loads.Word(ctx.R0, 7733366U);
            // mov r6, 0xD4; lsl r6, 1
            ctx.R6 = 212U;
            ctx.R6 = ctx.R6 << 1;
            {
                // R0 = block+0x1A8 again (212 << 1 = 424). Together with R1 = R2 = 1 set below,
                // these are the three arguments to ShowWindows.
                uint op1 = ctx.R0;
                uint op2 = ctx.R6;
                uint result = op1 + op2;
                ctx.C = result < op1;
                ctx.V = (((op1 ^ result) & (op2 ^ result)) >> 31) != 0;
                ctx.R0 = result;
            }
            // mov r1, 1
            // mov r2, 1
            ctx.R1 = 1U;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;

            ctx.R2 = ctx.R1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl ShowWindows
            ctx.R14 = 134402709;
            // ShowWindows is the last call. If resuming at 134402708 is refused while unwinding,
            // the method returns without restoring R4 to R8.
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134402708)) return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // Epilogue
            // pop {r3}
            {
                uint sp = ctx.R13;
                uint restoreAddress = sp + 0x0;
                ctx.R3 = Memory.Read32(restoreAddress + 0x0, 3169893616U);
                ctx.R13 = sp + 0x4;
            }
            // The value pushed from R7 at entry, which was the caller's R8, is popped into R3 and
            // moved back to R8. It sits below the other five saved words, so it has to be popped
            // before r4-r7.
            ctx.R8 = ctx.R3;
            // pop {r4-r7}
            {
                uint sp = ctx.R13;
                uint restoreAddress = sp + 0x0;
                ctx.R4 = Memory.Read32(restoreAddress + 0x0, 1191200512U);
                ctx.R5 = Memory.Read32(restoreAddress + 0x4, 1191200512U);
                ctx.R6 = Memory.Read32(restoreAddress + 0x8, 1191200512U);
                ctx.R7 = Memory.Read32(restoreAddress + 0xC, 1191200512U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreAddress, 4);
                ctx.R13 = sp + 0x10;
            }
            // pop {r0}
            {
                uint sp = ctx.R13;
                uint restoreAddress = sp + 0x0;
                // This word is the LR pushed at entry; it becomes the branch target below.
                ctx.R0 = Memory.Read32(restoreAddress + 0x0, 0U);
                ctx.R13 = sp + 0x4;
            }
            uint targetBX = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetBX, (targetBX & 1U) != 0U);
            if ((targetBX ^ origReturn) > 1U) {
                // A mismatching target from 0x0802D1BA through 0x0802D2A7 (0xEE bytes) would land
                // inside this routine, so it throws. Any other mismatching target goes to
                // IndirectJump, and a target equal to the entry LR simply returns.
                if ((targetBX & ~1U) - 0x0802D1BAU < 0xEEU) {
                    throw Recomp.JumpError("sub_802D1B8", 134402716U, targetBX);
                }
                Recomp.IndirectJump(ctx, targetBX);
            }
        }
    }
}
