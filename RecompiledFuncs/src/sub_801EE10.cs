using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using LibRecomp;
using AGBModern;
using Memory = AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_801EE10(RecompContext ctx) {
            // Entry link address with the Thumb bit cleared. The epilogue compares the popped
            // return target against it to choose a plain return or a dispatched jump.
            uint __addr_801EE10 = ctx.R14 & ~1u;
            // @sub_801EE10:
            // 0x0801EE10	push {r4, r5, r6, r7, lr}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(11, 3, 4, 0, 2);
            // Pending scheduler events run as soon as the cycle count reaches the next event,
            // before any guest state changes.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            {
                _ = ctx.R13;
                uint _addr_801EE10_t = ctx.R13;
                // Five words go in push order from the lowest address: r4 at sp-20 up to lr at
                // sp-4. The pops at the end read them back with the same layout.
                uint _addr_801EE10_push = _addr_801EE10_t - 20;
                Memory.Write32(_addr_801EE10_push + 0, ctx.R4);
                Memory.Write32(_addr_801EE10_push + 4, ctx.R5);
                Memory.Write32(_addr_801EE10_push + 8, ctx.R6);
                Memory.Write32(_addr_801EE10_push + 12, ctx.R7);
                Memory.Write32(_addr_801EE10_push + 16, ctx.R14);
                // The five stores are sequential, so the sequential-access saving is taken back
                // off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_801EE10_push, 5);
                ctx.R13 -= 20;
            }
            // 0x0801EE12	mov r7, r9
            ctx.R7 = ctx.R9;
            // 0x0801EE14	mov r6, r8
            ctx.R6 = ctx.R8;
            // 0x0801EE16	push {r6, r7}
            {
                // Saves the old r8 and r9, which were moved into r6 and r7 just above. Thumb push
                // cannot store high registers directly. The first pop at the end reads them back
                // in this order.
                uint _addr_801EE16_t = ctx.R13;
                uint _addr_801EE16_push = _addr_801EE16_t - 8;
                Memory.Write32(_addr_801EE16_push + 0, ctx.R6);
                Memory.Write32(_addr_801EE16_push + 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_801EE16_push, 2);
                ctx.R13 -= 8;
            }
            // 0x0801EE18	mov r6, r0
            ctx.R6 = ctx.R0;
            // 0x0801EE1A	mov r9, r2
            ctx.R9 = ctx.R2;
            // 0x0801EE1C	adds r4, r3, #0
            {
                // Only V is updated here. r4 is cut to its low byte a few lines below.
                uint x = ctx.R3;
                uint y = 0;
                uint __aluRes = x + y;
                ctx.V = ((int)((x ^ __aluRes) & (y ^ __aluRes)) < 0);
                ctx.R4 = __aluRes;
            }
            // 0x0801EE1E	ldr r0, [sp, #0x20]
            ctx.R0 = Loads.Word(ctx.R13 + 0x20, 0x04090409);
            // 0x0801EE20	mov r8, r0
            ctx.R8 = ctx.R0;
            // 0x0801EE22	lsls r1, r1, #0x10
            ctx.R1 <<= 0x10;
            // 0x0801EE24	asrs r7, r1, #0x10
            ctx.R7 = (uint)((int)ctx.R1 >> 0x10);
            // 0x0801EE26	lsls r4, r4, #0x18
            ctx.R4 <<= 0x18;
            // 0x0801EE28	lsrs r4, r4, #0x18
            uint __r4 = ctx.R4 >> 0x18;
            // For a logical right shift by 24, the carry is bit 23 of the source, the last bit
            // shifted out.
            ctx.C = (ctx.R4 & 0x800000) != 0;
            ctx.R4 = __r4;
            // 0x0801EE2A	ldr r5, =#0x203B270
            ctx.R5 = 0x203B270;
            // 0x0801EE2C	ldr r0, =188
            ctx.R0 = 188;
            // 0x0801EE2E	movs r1, #8
            uint __r1 = 0x8;
            ctx.N = (__r1 & (1u << 31)) != 0;
            ctx.Z = __r1 == 0;
            ctx.R1 = __r1;
            // 0x0801EE30	bl MemoryAlloc
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address for MemoryAlloc. 0x801EE35 is already odd, so the OR only restates
            // the Thumb bit. Execution resumes at 0x801EE34.
            ctx.R14 = 0x801EE35 | 1;
            Funcs.MemoryAlloc(ctx);
            // If an unwind is in progress and cannot resume at the next instruction, this frame
            // stops here and leaves the rest to the unwinder.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801EE34)) { { return; } }
            // 0x0801EE34	str r0, [r5]
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 3, 3, 7, 0);
            // The new record pointer goes into the global at 0x203B270. Every later field access
            // reloads it through r5 or r4, so all writes go to that one record. It is 188 (0xBC)
            // bytes; the last field written, a word at 0xB8, ends exactly at 0xBC.
            Memory.Write32(ctx.R5, ctx.R0);
            // 0x0801EE36	movs r2, #0
            ctx.R2 = 0;
            // 0x0801EE38	strb r4, [r0, #4]
            Memory.Write8(ctx.R0 + 4, (byte)ctx.R4);
            // 0x0801EE3A	ldr r0, [r5]
            ctx.R0 = Loads.Word(ctx.R5, 0x71417141);
            // 0x0801EE3C	movs r1, #1
            ctx.R1 = 1;
            // 0x0801EE3E	strb r1, [r0, #5]
            Memory.Write8(ctx.R0 + 5, (byte)ctx.R1);
            // 0x0801EE40	ldr r0, [r5]
            ctx.R0 = Loads.Word(ctx.R5, 0x68286828);
            // 0x0801EE42	strb r1, [r0, #6]
            Memory.Write8(ctx.R0 + 6, (byte)ctx.R1);
            // 0x0801EE44	ldr r0, [r5]
            ctx.R0 = Loads.Word(ctx.R5, 0x68286828);
            // 0x0801EE46	strb r1, [r0, #7]
            Memory.Write8(ctx.R0 + 7, (byte)ctx.R1);
            // 0x0801EE48	ldr r0, [r5]
            ctx.R0 = Loads.Word(ctx.R5, 0x2E012E01);
            // 0x0801EE4A	str r6, [r0]
            Memory.Write32(ctx.R0 + 0x0, ctx.R6);
            // 0x0801EE4C	cmp r6, #1
            {
                // Unsigned range test on the first argument. Only values 2 and 3 reach the branch
                // that clears bytes 5 to 7. 0, 1 and anything from 4 up, including negatives seen
                // as large unsigned values, keep them at 1.
                uint a = ctx.R6;
                uint b = 0x1;
                uint __aluRes = a - b;
                ctx.Z = (__aluRes == 0);
                ctx.C = (a >= b);
            }
            // 0x0801EE4E	bls @@_0801EE5E
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // 0x0801EE50	cmp r6, #3
                {
                    // Reached only when r6 is above 1. Together with the check above, this keeps 2
                    // and 3.
                    uint a = ctx.R6;
                    uint b = 0x3;
                    uint __aluRes = a - b;
                    ctx.Z = (__aluRes == 0);
                    ctx.C = (a >= b);
                }
                // 0x0801EE52	bhi @@_0801EE5E
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // r0 still holds the record pointer reloaded just before the first compare. r2
                    // is still 0 from earlier.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 0, 4, 0);
                    // 0x0801EE54	strb r2, [r0, #5]
                    Memory.Write8(ctx.R0 + 5, (byte)ctx.R2);
                    // 0x0801EE56	ldr r0, [r5]
                    ctx.R0 = Loads.Word(ctx.R5, 0x68286828);
                    // 0x0801EE58	strb r2, [r0, #6]
                    Memory.Write8(ctx.R0 + 6, (byte)ctx.R2);
                    // 0x0801EE5A	ldr r0, [r5]
                    ctx.R0 = Loads.Word(ctx.R5, 0x4C324C32);
                    // 0x0801EE5C	strb r2, [r0, #7]
                    Memory.Write8(ctx.R0 + 7, (byte)ctx.R2);
                }
            }
            // @@_0801EE5E:
            // 0x0801EE5E	ldr r4, =#0x203B270
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(3, 4, 6, 7, 3);
            ctx.R4 = 0x203B270;
            // 0x0801EE60	ldr r3, [r4]
            ctx.R3 = Loads.Word(ctx.R4, 0x20582058);
            // 0x0801EE62	ldr r2, =#0x203B45C
            ctx.R2 = 0x203B45C;
            // 0x0801EE64	movs r0, #0x58
            ctx.R0 = 0x58;
            // 0x0801EE66	mov r1, r7
            ctx.R1 = ctx.R7;
            // 0x0801EE68	muls r1, r0, r1
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
            {
                // The 32-bit product wraps. Because of that, a negative sign-extended index still
                // forms the right offset. For example, -1 times 0x58 is 0xFFFFFFA8, and adding it
                // to the table base moves back 0x58 bytes.
                uint q = ctx.R0 * ctx.R1;
                ctx.R1 = q;
            }
            // 0x0801EE6A	ldr r0, [r2]
            ctx.R0 = Loads.Word(ctx.R2, 0x60986098);
            // 0x0801EE6C	adds r0, r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // 0x0801EE6E	str r0, [r3, #8]
            Memory.Write32(ctx.R3 + 0x8, ctx.R0);
            // 0x0801EE70	ldrb r0, [r0, #2]
            ctx.R0 = Memory.Read8(ctx.R0 + 2, 0x68206820);
            // 0x0801EE72	strb r0, [r3, #0xc]
            Memory.Write8(ctx.R3 + 0xc, (byte)ctx.R0);
            // 0x0801EE74	ldr r0, [r4]
            ctx.R0 = Loads.Word(ctx.R4, 0x61016101);
            // 0x0801EE76	mov r1, r9
            ctx.R1 = ctx.R9;
            // 0x0801EE78	str r1, [r0, #0x10]
            Memory.Write32(ctx.R0 + 0x10, ctx.R1);
            // 0x0801EE7A	adds r0, #0xb8
            {
                uint x = ctx.R0;
                uint y = 0xb8;
                uint __aluRes = x + y;
                ctx.N = (int)(__aluRes) < 0;
                ctx.Z = (__aluRes == 0);
                ctx.C = (__aluRes < x);
                ctx.V = ((int)((x ^ __aluRes) & (y ^ __aluRes)) < 0);
                ctx.R0 = __aluRes;
            }
            // 0x0801EE7C	ldr r1, [sp, #0x1c]
            ctx.R1 = Loads.Word(ctx.R13 + 0x1c, 0xF000F000);
            // 0x0801EE7E	str r1, [r0]
            Memory.Write32(ctx.R0 + 0x0, ctx.R1);
            // 0x0801EE80	bl sub_801F3F8
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801EE85 | 1;
            Funcs.sub_801F3F8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801EE84)) { { return; } }
            // 0x0801EE84	mov r5, r0
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R5 = ctx.R0;
            // 0x0801EE86	mov r6, r5
            ctx.R6 = ctx.R5;
            // 0x0801EE88	cmp r5, #4
            {
                // Only N and V feed the signed bge below.
                uint a = ctx.R5;
                uint b = 0x4;
                uint __aluRes = a - b;
                ctx.N = ((int)(__aluRes) < 0);
                ctx.V = ((int)((a ^ b) & (a ^ __aluRes)) < 0);
            }
            // 0x0801EE8A	bge @@_0801EE8E
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // 0x0801EE8C	movs r6, #4
                ctx.R6 = 4;
            }
            // @@_0801EE8E:
            // 0x0801EE8E	ldr r0, [r4]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, 0xF7E7F7E7);
            // 0x0801EE90	adds r0, #0x58
            {
                uint x = ctx.R0;
                uint y = 0x58;
                uint __aluRes = x + y;
                ctx.N = (int)(__aluRes) < 0;
                ctx.Z = (__aluRes == 0);
                ctx.C = (__aluRes < x);
                ctx.V = ((int)((x ^ __aluRes) & (y ^ __aluRes)) < 0);
                ctx.R0 = __aluRes;
            }
            // 0x0801EE92	bl RestoreSavedWindows
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801EE97 | 1;
            Funcs.RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801EE96)) { { return; } }
            // 0x0801EE96	ldr r1, [r4]
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(6, 2, 4, 5, 3);
            // r8 is the caller's second stack argument (sp+0x20 after the pushes). It is stored at
            // record+0x50 as a window slot index.
            ctx.R1 = Loads.Word(ctx.R4, 0x650A650A);
            // 0x0801EE98	mov r2, r8
            ctx.R2 = ctx.R8;
            // 0x0801EE9A	str r2, [r1, #0x50]
            Memory.Write32(ctx.R1 + 0x50, ctx.R2);
            // 0x0801EE9C	lsls r0, r2, #1
            ctx.R0 = ctx.R2 << 1;
            // 0x0801EE9E	add r0, r8
            ctx.R0 = ctx.R0 + ctx.R8;
            // 0x0801EEA0	lsls r0, r0, #3
            ctx.R0 = ctx.R0 << 3;
            // 0x0801EEA2	adds r1, r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // 0x0801EEA4	adds r1, #0x58
            ctx.R1 = ctx.R1 + 0x58;
            // 0x0801EEA6	ldr r0, =#0x80DC25C
            ctx.R0 = 0x80DC25C;
            // 0x0801EEA8	ldmia r0!, {r2, r3, r7}
            {
                _ = ctx.R0;
                uint _addr_801EEA8 = ctx.R0;
                ctx.R2 = Memory.Read32(_addr_801EEA8, 0xC88CC88C);
                ctx.R3 = Memory.Read32(_addr_801EEA8 + 4, 0xC88CC88C);
                ctx.R7 = Memory.Read32(_addr_801EEA8 + 8, 0xC88CC88C);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_801EEA8, 3);
            }
            // The ldmia writeback is applied after the loads, so every load in the block uses the
            // original base.
            ctx.R0 = ctx.R0 + 0xc;
            // 0x0801EEAA	stmia r1!, {r2, r3, r7}
            {
                _ = ctx.R1;
                uint _addr_801EEAA = ctx.R1;
                Memory.Write32(_addr_801EEAA + 0, ctx.R2);
                Memory.Write32(_addr_801EEAA + 4, ctx.R3);
                Memory.Write32(_addr_801EEAA + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_801EEAA, 3);
            }
            // stmia writeback: the second copy continues 12 bytes further into the same slot.
            ctx.R1 = ctx.R1 + 0xc;
            // 0x0801EEAC	ldmia r0!, {r2, r3, r7}
            {
                _ = ctx.R0;
                uint _addr_801EEAC = ctx.R0;
                ctx.R2 = Memory.Read32(_addr_801EEAC, 0x68206820);
                ctx.R3 = Memory.Read32(_addr_801EEAC + 4, 0x68206820);
                ctx.R7 = Memory.Read32(_addr_801EEAC + 8, 0x68206820);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_801EEAC, 3);
            }
            ctx.R0 = ctx.R0 + 0xc;
            // 0x0801EEAE	stmia r1!, {r2, r3, r7}
            {
                _ = ctx.R1;
                uint _addr_801EEAE = ctx.R1;
                Memory.Write32(_addr_801EEAE + 0, ctx.R2);
                Memory.Write32(_addr_801EEAE + 4, ctx.R3);
                Memory.Write32(_addr_801EEAE + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_801EEAE, 3);
            }
            ctx.R1 = ctx.R1 + 0xc;
            // 0x0801EEB0	ldr r0, [r4]
            ctx.R0 = Loads.Word(ctx.R4, 0x68006800);
            // 0x0801EEB2	adds r0, #0xb8
            ctx.R0 = ctx.R0 + 0xb8;
            // 0x0801EEB4	ldr r0, [r0]
            ctx.R0 = Loads.Word(ctx.R0 + 0x0, 0xD00ED00E);
            // 0x0801EEB6	cmp r0, #0
            {
                uint a = ctx.R0;
                uint b = 0x0;
                uint __aluRes = a - b;
                ctx.N = (int)(__aluRes) < 0;
                ctx.Z = (__aluRes == 0);
                ctx.C = (a >= b);
                ctx.V = ((int)((a ^ b) & (a ^ __aluRes)) < 0);
            }
            // 0x0801EEB8	beq @@_0801EED8
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 0x0801EEBA	mov r0, r8
                ctx.R0 = ctx.R8;
                // 0x0801EEBC	bl sub_8006544
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801EEC1 | 1;
                Funcs.sub_8006544(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801EEC0)) { { return; } }
                // 0x0801EEC0	ldr r1, [r4]
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 1, 5, 2);
                // sub_8006544's result, computed from r8, becomes the second slot index and is
                // stored at record+0x54. That slot is filled from the template at 0x80DC274, 24
                // bytes past the first one.
                ctx.R1 = Loads.Word(ctx.R4, 0x00420042);
                // 0x0801EEC2	str r0, [r1, #0x54]
                Memory.Write32(ctx.R1 + 0x54, ctx.R0);
                // 0x0801EEC4	lsls r2, r0, #1
                ctx.R2 = ctx.R0 << 1;
                // 0x0801EEC6	adds r2, r2, r0
                ctx.R2 = ctx.R2 + ctx.R0;
                // 0x0801EEC8	lsls r2, r2, #3
                ctx.R2 = ctx.R2 << 3;
                // 0x0801EECA	adds r1, r1, r2
                ctx.R1 = ctx.R1 + ctx.R2;
                // 0x0801EECC	adds r1, #0x58
                ctx.R1 = ctx.R1 + 0x58;
                // 0x0801EECE	ldr r0, =#0x80DC274
                ctx.R0 = 0x80DC274;
                // 0x0801EED0	ldmia r0!, {r2, r3, r7}
                {
                    _ = ctx.R0;
                    uint _addr_801EED0 = ctx.R0;
                    ctx.R2 = Memory.Read32(_addr_801EED0, 0xC88CC88C);
                    ctx.R3 = Memory.Read32(_addr_801EED0 + 4, 0xC88CC88C);
                    ctx.R7 = Memory.Read32(_addr_801EED0 + 8, 0xC88CC88C);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_801EED0, 3);
                }
                ctx.R0 = ctx.R0 + 0xc;
                // 0x0801EED2	stmia r1!, {r2, r3, r7}
                {
                    _ = ctx.R1;
                    uint _addr_801EED2 = ctx.R1;
                    Memory.Write32(_addr_801EED2 + 0, ctx.R2);
                    Memory.Write32(_addr_801EED2 + 4, ctx.R3);
                    Memory.Write32(_addr_801EED2 + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_801EED2, 3);
                }
                ctx.R1 = ctx.R1 + 0xc;
                // 0x0801EED4	ldmia r0!, {r2, r3, r7}
                {
                    _ = ctx.R0;
                    uint _addr_801EED4 = ctx.R0;
                    ctx.R2 = Memory.Read32(_addr_801EED4, 0x68206820);
                    ctx.R3 = Memory.Read32(_addr_801EED4 + 4, 0x68206820);
                    ctx.R7 = Memory.Read32(_addr_801EED4 + 8, 0x68206820);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_801EED4, 3);
                }
                ctx.R0 = ctx.R0 + 0xc;
                // 0x0801EED6	stmia r1!, {r2, r3, r7}
                {
                    _ = ctx.R1;
                    uint _addr_801EED6 = ctx.R1;
                    Memory.Write32(_addr_801EED6 + 0, ctx.R2);
                    Memory.Write32(_addr_801EED6 + 4, ctx.R3);
                    Memory.Write32(_addr_801EED6 + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_801EED6, 3);
                }
                ctx.R1 = ctx.R1 + 0xc;
            }
            // @@_0801EED8:
            // 0x0801EED8	ldr r0, [r4]
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R4, 0x00510051);
            // 0x0801EEDA	ldr r2, [r0, #0x50]
            ctx.R2 = Loads.Word(ctx.R0 + 0x50, 0x18891889);
            // 0x0801EEDC	lsls r1, r2, #1
            ctx.R1 = ctx.R2 << 1;
            // 0x0801EEDE	adds r1, r1, r2
            ctx.R1 = ctx.R1 + ctx.R2;
            // 0x0801EEE0	lsls r1, r1, #3
            ctx.R1 = ctx.R1 << 3;
            // 0x0801EEE2	adds r1, #0x58
            ctx.R1 = ctx.R1 + 0x58;
            // 0x0801EEE4	adds r0, r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // 0x0801EEE6	adds r1, r6, #0
            {
                // sub_8012D08 receives the raised count, which is never below 4.
                uint x = ctx.R6;
                uint y = 0;
                uint __aluRes = x + y;
                ctx.N = (int)(__aluRes) < 0;
                ctx.Z = (__aluRes == 0);
                ctx.C = (__aluRes < x);
                ctx.V = ((int)((x ^ __aluRes) & (y ^ __aluRes)) < 0);
                ctx.R1 = __aluRes;
            }
            // 0x0801EEE8	bl sub_8012D08
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801EEED | 1;
            Funcs.sub_8012D08(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801EEEC)) { { return; } }
            // 0x0801EEEC	bl ResetUnusedInputStruct
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The first charge covers the fall-through from the previous call's return point. The
            // second covers the bl itself.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801EEF1 | 1;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801EEF0)) { { return; } }
            // 0x0801EEF0	ldr r0, [r4]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // ShowWindows gets the base of the slot array at record+0x58, with both following
            // arguments set to 1.
            ctx.R0 = Loads.Word(ctx.R4, 0x21012101);
            // 0x0801EEF2	adds r0, #0x58
            {
                uint x = ctx.R0;
                uint y = 0x58;
                uint __aluRes = x + y;
                ctx.C = (__aluRes < x);
                ctx.V = ((int)((x ^ __aluRes) & (y ^ __aluRes)) < 0);
                ctx.R0 = __aluRes;
            }
            // 0x0801EEF4	movs r1, #1
            ctx.R1 = 1;
            // 0x0801EEF6	movs r2, #1
            {
                uint __r2 = 0x1;
                ctx.N = (int)(__r2) < 0;
                ctx.Z = (__r2 == 0);
                ctx.R2 = __r2;
            }
            // 0x0801EEF8	bl ShowWindows
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801EEFD | 1;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801EEFC)) { { return; } }
            // 0x0801EEFC	ldr r0, [r4]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // CreateMenuOnWindow gets record+0x1C, the unraised sub_801F3F8 result twice, and the
            // first slot index from r8.
            ctx.R0 = Loads.Word(ctx.R4, 0x1C291C29);
            // 0x0801EEFE	adds r0, #0x1c
            ctx.R0 = ctx.R0 + 0x1c;
            // 0x0801EF00	mov r1, r5
            ctx.R1 = ctx.R5;
            // 0x0801EF02	adds r2, r5, #0
            {
                uint x = ctx.R5;
                uint y = 0;
                uint __aluRes = x + y;
                ctx.N = (int)(__aluRes) < 0;
                ctx.Z = (__aluRes == 0);
                ctx.C = (__aluRes < x);
                ctx.V = ((int)((x ^ __aluRes) & (y ^ __aluRes)) < 0);
                ctx.R2 = __aluRes;
            }
            // 0x0801EF04	mov r3, r8
            ctx.R3 = ctx.R8;
            // 0x0801EF06	bl CreateMenuOnWindow
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801EF0B | 1;
            Funcs.CreateMenuOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801EF0A)) { { return; } }
            // 0x0801EF0A	ldr r0, [r4]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, 0x21002100);
            // 0x0801EF0C	adds r0, #0x1c
            {
                uint x = ctx.R0;
                uint y = 0x1c;
                uint __aluRes = x + y;
                ctx.C = (__aluRes < x);
                ctx.V = ((int)((x ^ __aluRes) & (y ^ __aluRes)) < 0);
                ctx.R0 = __aluRes;
            }
            // 0x0801EF0E	movs r1, #0
            {
                uint __r1_zero = 0x0;
                ctx.N = (int)(__r1_zero) < 0;
                ctx.Z = (__r1_zero == 0);
                ctx.R1 = __r1_zero;
            }
            // 0x0801EF10	bl sub_8013780
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801EF15 | 1;
            Funcs.sub_8013780(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801EF14)) { { return; } }
            // 0x0801EF14	movs r0, #1
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // sub_801F280 is called with 1.
                uint __r0 = 0x1;
                ctx.N = (int)(__r0) < 0;
                ctx.Z = (__r0 == 0);
                ctx.R0 = __r0;
            }
            // 0x0801EF16	bl sub_801F280
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801EF1B | 1;
            Funcs.sub_801F280(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801EF1A)) { { return; } }
            // 0x0801EF1A	movs r0, #1
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            {
                // The function returns 1 in r0.
                uint __r0 = 0x1;
                ctx.N = (int)(__r0) < 0;
                ctx.Z = (__r0 == 0);
                ctx.R0 = __r0;
            }
            // 0x0801EF1C	pop {r3, r4}
            {
                // Reads back the old r8 and r9 through r3 and r4. That is safe because r4 to r7
                // are reloaded by the next pop.
                _ = ctx.R13;
                uint _addr_801EF1C = ctx.R13;
                ctx.R3 = Memory.Read32(_addr_801EF1C + 0, 0x46A146A1);
                ctx.R4 = Memory.Read32(_addr_801EF1C + 4, 0x46A146A1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_801EF1C, 2);
                ctx.R13 += 8;
            }
            // 0x0801EF1E	mov r8, r3
            ctx.R8 = ctx.R3;
            // 0x0801EF20	mov r9, r4
            ctx.R9 = ctx.R4;
            // 0x0801EF22	pop {r4, r5, r6, r7}
            {
                _ = ctx.R13;
                uint _addr_801EF22 = ctx.R13;
                ctx.R4 = Memory.Read32(_addr_801EF22 + 0, 0x47084708);
                ctx.R5 = Memory.Read32(_addr_801EF22 + 4, 0x47084708);
                ctx.R6 = Memory.Read32(_addr_801EF22 + 8, 0x47084708);
                ctx.R7 = Memory.Read32(_addr_801EF22 + 12, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_801EF22, 4);
                ctx.R13 += 16;
            }
            // 0x0801EF24	pop {r1}
            // 0x0801EF26	bx r1
            {
                _ = ctx.R13;
                uint _addr_801EF24 = ctx.R13;
                // The saved link register is popped into r1 and used as the branch target. Bit 0
                // selects the instruction set for the jump cost.
                ctx.R1 = Memory.Read32(_addr_801EF24 + 0, 0xB270B270);
                ctx.R13 += 4;
            }
            uint _of_addr_801EE10_target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_of_addr_801EE10_target, (_of_addr_801EE10_target & 1) != 0);
            // A target equal to the entry link address is an ordinary return. Any other target
            // goes through the indirect-jump dispatcher.
            if ((_of_addr_801EE10_target & ~1u) != __addr_801EE10) {
                // The unsigned subtraction wraps for targets below 0x801EE12, so this test matches
                // only 0x801EE12 to 0x801EF37, inside this function's body. Such a target cannot
                // be entered from here and raises a jump error.
                if ((_of_addr_801EE10_target & ~1u) - 0x801EE12 < 0x126) {
                    throw Recomp.JumpError("sub_801EE10", 0x801EF26, _of_addr_801EE10_target);
                }
                Recomp.IndirectJump(ctx, _of_addr_801EE10_target);
            }
            return;
        }
    }
}
