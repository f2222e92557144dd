/*
 * Works on emulated ARM state held in ctx. It reads a word pair at I/O address 0x04000120 and a
 * halfword at 0x04000128, writes one outgoing halfword to 0x0400012A, then files four incoming
 * halfwords into per-slot buffers in a work-RAM block at 0x0202DCF8. Registers and flags live in
 * ctx, memory goes through the Memory helpers, and the shared Cycles counter is charged block by
 * block, with events handled whenever it reaches NextEvent. R7–R11 and R5–R6 are pushed in two
 * steps and popped together, so R13 ends where it started. At exit, R14 is compared with its entry
 * value to choose between a plain return and an indirect jump.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_8000228(RecompContext ctx) {
                uint r13;
                // The link value is captured before anything else runs, so the exit can tell
                // whether R14 changed meanwhile.
                uint return_address = ctx.R14 & 0xFFFFFFFE;
                // Cycles is raised before each block and lowered by SequentialSaving after
                // multi-word transfers, so the order of these adjustments matters for event
                // timing.
                Cycles += 4 + CPUTiming.CopiedToRAMFetch(28, 14);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // 67108864 + 288 gives 0x04000120. R12 keeps this base until the end, and the
                // later accesses at +8 and +10 depend on it.
                ctx.R12 = 67108864;
                ctx.R12 = ctx.R12 + 288;
                uint base_r12 = ctx.R12;
                ctx.R0 = Read32(base_r12, Recomp.IsCopyInEWRAM ? 3852448000u : 3852448000u);
                ctx.R1 = Read32(base_r12 + 4, Recomp.IsCopyInEWRAM ? 3852448000u : 3852448000u);
                Cycles -= CPUTiming.SequentialSaving(base_r12, 2);
                // Five words are stored below R13 before R13 itself is lowered by 20, matching a
                // full-descending push of R7–R11.
                r13 = ctx.R13;
                Write32(r13 - 20, ctx.R7);
                Write32(r13 - 20 + 4, ctx.R8);
                Write32(r13 - 20 + 8, ctx.R9);
                Write32(r13 - 20 + 12, ctx.R10);
                Write32(r13 - 20 + 16, ctx.R11);
                Cycles -= CPUTiming.SequentialSaving(r13 - 20, 5);
                ctx.R13 = r13 - 20;
                // 33742072 is 0x0202DCF8, the block holding the counters, buffer pointers and flag
                // bytes used below; 254 + 65024 gives the marker value 0xFEFE in R9.
                ctx.R11 = 33742072;
                ctx.R9 = 254;
                ctx.R9 = ctx.R9 + 65024;
                // Only bit 6 (value 64) of the halfword at 0x04000128 is kept, and it is stored as
                // a byte at block offset 9.
                ctx.R3 = Loads.Halfword(ctx.R12 + 8, Recomp.IsCopyInEWRAM ? 3855298569u : 3855298569u);
                ctx.R3 = ctx.R3 & 64;
                Write8(ctx.R11 + 9, (byte)ctx.R3);
                ctx.R10 = Loads.Word(ctx.R11 + 20, Recomp.IsCopyInEWRAM ? 3120562185u : 3120562185u);
                uint temp_r10 = ctx.R10;
                uint temp_r0 = 1;
                uint temp_r3 = temp_r10 + temp_r0;
                ctx.N = (int)temp_r3 < 0;
                ctx.Z = temp_r3 == 0;
                ctx.V = (int)((temp_r10 ^ temp_r3) & (temp_r0 ^ temp_r3)) < 0;
                ctx.R3 = temp_r3;
                // Branches when R10 + 1 is signed non-negative. For example, R10 = 3 takes the
                // load path, R10 = -1 takes the Z path, and R10 = -2 skips both.
                if (!(ctx.N != ctx.V)) {
                    Cycles += CPUTiming.CopiedToRAMFetch(2, 1);
                    // With a counter of -1, the marker 0xFEFE is written out instead of data.
                    if (ctx.Z) {
                        Cycles += 1 + CPUTiming.CopiedToRAMFetch(12, 6);
                        Write16(ctx.R12 + 10, (ushort)ctx.R9);
                        ctx.R8 = ctx.R11 + 40;
                        uint base_r8 = ctx.R8;
                        ctx.R2 = Read32(base_r8, Recomp.IsCopyInEWRAM ? 3901227144u : 3901227144u);
                        ctx.R3 = Read32(base_r8 + 4, Recomp.IsCopyInEWRAM ? 3901227144u : 3901227144u);
                        Cycles -= CPUTiming.SequentialSaving(base_r8, 2);
                        // Copying R2 to R7 and storing R3 then R7 exchanges the two words at block
                        // offsets 40 and 44.
                        ctx.R7 = ctx.R2;
                        uint store_r8 = ctx.R8;
                        Write32(store_r8, ctx.R3);
                        Write32(store_r8 + 4, ctx.R7);
                        Cycles -= CPUTiming.SequentialSaving(store_r8, 2);
                        Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                        goto L_0;
                    }
                    Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    Cycles += 2 + CPUTiming.CopiedToRAMFetch(6, 3);
                    // The pointer at offset 44 is indexed by R10 * 2, so halfword entry R10 is
                    // read; only its low 16 bits reach 0x0400012A. For R10 = 3, the byte offset is
                    // 6.
                    ctx.R3 = Loads.Word(ctx.R11 + 44, Recomp.IsCopyInEWRAM ? 3788251322u : 3788251322u);
                    ctx.R2 = Loads.Word(ctx.R3 + (ctx.R10 << 1), Recomp.IsCopyInEWRAM ? 3814326283u : 3814326283u);
                    Write16(ctx.R12 + 10, (ushort)ctx.R2);
                } else {
                    Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                }
                // The counter grows only while it is signed below 11, so it stops at 11. For
                // example, -1 becomes 0 and 10 becomes 11, while 11 is left unchanged and is not
                // written back.
                L_0:
                Cycles += CPUTiming.CopiedToRAMFetch(10, 5);
                uint temp_r10_2 = ctx.R10;
                uint temp_r0_2 = 11;
                uint temp_r12;
                temp_r12 = temp_r10_2 - temp_r0_2;
                ctx.N = (int)temp_r12 < 0;
                ctx.V = (int)((temp_r10_2 ^ temp_r0_2) & (temp_r10_2 ^ temp_r12)) < 0;
                if (ctx.N != ctx.V) {
                    ctx.R10 = ctx.R10 + 1;
                }
                if (ctx.N != ctx.V) {
                    Write32(ctx.R11 + 20, ctx.R10);
                }
                // Pushing R0 and R1 puts the two words read from 0x04000120 at the new R13, so
                // they can be read back as four halfwords indexed 0–3.
                r13 = ctx.R13;
                Write32(r13 - 16, ctx.R0);
                Write32(r13 - 16 + 4, ctx.R1);
                Write32(r13 - 16 + 8, ctx.R5);
                Write32(r13 - 16 + 12, ctx.R6);
                Cycles -= CPUTiming.SequentialSaving(r13 - 16, 4);
                ctx.R13 = r13 - 16;
                // R6 counts slots 3, 2, 1, 0. Each slot's counter sits at block offset 24 + 4 *
                // R6, and its buffer pointers sit 24 and 40 bytes above that counter.
                ctx.R6 = 3;
                while (true) {
                    Cycles += 2 + CPUTiming.CopiedToRAMFetch(14, 7);
                    if (Cycles >= NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R8 = ctx.R11 + 24;
                    ctx.R8 = ctx.R8 + (ctx.R6 << 2);
                    ctx.R10 = Loads.Word(ctx.R8, Recomp.IsCopyInEWRAM ? 3785183411u : 3785183411u);
                    ctx.R3 = ctx.R6 << 1;
                    // Halfword R6 of the pushed pair is the incoming value for this slot.
                    ctx.R5 = Loads.Halfword(ctx.R13 + ctx.R3, Recomp.IsCopyInEWRAM ? 436207620u : 436207620u);
                    uint temp_r5 = ctx.R5;
                    uint temp_r9 = ctx.R9;
                    uint temp_cmp = temp_r5 - temp_r9;
                    ctx.Z = temp_cmp == 0;
                    if (!(ctx.Z)) {
                        Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    } else {
                        Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                        // A marker arriving with the counter above 9 resets the counter to -1 and
                        // skips the store. At L_4 the -1 then becomes 0; for example, a counter of
                        // 10 is followed by 0.
                        uint temp_r10_3 = ctx.R10;
                        uint temp_r0_3 = 9;
                        uint temp_r0_4;
                        temp_r0_4 = temp_r10_3 - temp_r0_3;
                        ctx.N = (int)temp_r0_4 < 0;
                        ctx.Z = temp_r0_4 == 0;
                        ctx.V = (int)((temp_r10_3 ^ temp_r0_3) & (temp_r10_3 ^ temp_r0_4)) < 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                            Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                        } else {
                            Cycles += CPUTiming.CopiedToRAMFetch(6, 3);
                            ctx.R0 = 1;
                            ctx.R10 = ctx.R0 - 2;
                            Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                            goto L_4;
                        }
                    }
                    // The value is stored at index R10 of the slot's current buffer. When the
                    // index is 9, the current and alternate pointers are exchanged and the slot's
                    // flag byte at block offset 4 + R6 is set to 1.
                    Cycles += 1 + CPUTiming.CopiedToRAMFetch(10, 5);
                    ctx.R0 = Loads.Word(ctx.R8 + 24, Recomp.IsCopyInEWRAM ? 3783282867u : 3783282867u);
                    ctx.R3 = ctx.R10 << 1;
                    Write16(ctx.R0 + ctx.R3, (ushort)ctx.R5);
                    uint temp_r10_4 = ctx.R10 - 9;
                    ctx.Z = temp_r10_4 == 0;
                    if (!(ctx.Z)) {
                        Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    } else {
                        Cycles += 1 + CPUTiming.CopiedToRAMFetch(12, 6);
                        ctx.R1 = Loads.Word(ctx.R8 + 40, Recomp.IsCopyInEWRAM ? 3850899480u : 3850899480u);
                        Write32(ctx.R8 + 40, ctx.R0);
                        Write32(ctx.R8 + 24, ctx.R1);
                        ctx.R3 = ctx.R11 + 4;
                        ctx.R0 = 1;
                        Write8(ctx.R3 + ctx.R6, (byte)ctx.R0);
                    }
                    L_4:
                    Cycles += CPUTiming.CopiedToRAMFetch(10, 5);
                    // The same cap of 11 as the outgoing counter applies here, but the counter
                    // word is stored back on every pass.
                    uint temp_r10_5 = ctx.R10;
                    uint temp_r0_5 = 11;
                    uint temp_r5_2;
                    temp_r5_2 = temp_r10_5 - temp_r0_5;
                    ctx.N = (int)temp_r5_2 < 0;
                    ctx.V = (int)((temp_r10_5 ^ temp_r0_5) & (temp_r10_5 ^ temp_r5_2)) < 0;
                    if (ctx.N != ctx.V) {
                        ctx.R10 = ctx.R10 + 1;
                    }
                    Write32(ctx.R8, ctx.R10);
                    // The loop exits once R6 - 1 goes signed negative, which happens after slot 0
                    // has been handled.
                    uint temp_r6 = ctx.R6;
                    uint temp_r0_6 = 1;
                    uint temp_r0_7;
                    temp_r0_7 = temp_r6 - temp_r0_6;
                    ctx.N = (int)temp_r0_7 < 0;
                    ctx.V = (int)((temp_r6 ^ temp_r0_6) & (temp_r6 ^ temp_r0_7)) < 0;
                    ctx.R6 = temp_r0_7;
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                }
                Cycles += 1 + CPUTiming.CopiedToRAMFetch(6, 3);
                // A non-zero byte at block offset 0 triggers the register sequence below; a zero
                // byte skips it.
                ctx.R0 = Read8(ctx.R11, Recomp.IsCopyInEWRAM ? 167772167u : 167772167u);
                uint temp_r0_8 = ctx.R0;
                uint temp_r0_9 = 0;
                uint temp_r0_10;
                temp_r0_10 = temp_r0_8 - temp_r0_9;
                ctx.N = (int)temp_r0_10 < 0;
                ctx.Z = temp_r0_10 == 0;
                ctx.C = temp_r0_8 >= temp_r0_9; // Reversed for SBC/CMP.
                ctx.V = (int)((temp_r0_8 ^ temp_r0_9) & (temp_r0_8 ^ temp_r0_10)) < 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                } else {
                    Cycles += 2 + CPUTiming.CopiedToRAMFetch(18, 9);
                    // 67109134 is 0x0400010E. It is written with 0, then the halfword at
                    // 0x04000128 gets bit 7 set, then 0x0400010E is written with 192, in that
                    // order.
                    ctx.R7 = 67109134;
                    ctx.R0 = 0;
                    Write16(ctx.R7, (ushort)ctx.R0);
                    ctx.R0 = Loads.Halfword(ctx.R12 + 8, Recomp.IsCopyInEWRAM ? 3788243128u : 3788243128u);
                    ctx.R0 = ctx.R0 | 128;
                    Write16(ctx.R12 + 8, (ushort)ctx.R0);
                    ctx.R0 = 192;
                    Write16(ctx.R7, (ushort)ctx.R0);
                }
                Cycles += 1 + CPUTiming.CopiedToRAMFetch(6, 3);
                // Adding 8 drops the saved R0 and R1. The seven words that follow restore R5–R11
                // from both pushes, and the final +28 brings R13 back to its entry value.
                ctx.R13 = ctx.R13 + 8;
                r13 = ctx.R13;
                ctx.R5 = Read32(r13, Recomp.IsCopyInEWRAM ? 33742072u : 33742072u);
                ctx.R6 = Read32(r13 + 4, Recomp.IsCopyInEWRAM ? 33742072u : 33742072u);
                ctx.R7 = Read32(r13 + 8, Recomp.IsCopyInEWRAM ? 33742072u : 33742072u);
                ctx.R8 = Read32(r13 + 12, Recomp.IsCopyInEWRAM ? 33742072u : 33742072u);
                ctx.R9 = Read32(r13 + 16, Recomp.IsCopyInEWRAM ? 33742072u : 33742072u);
                ctx.R10 = Read32(r13 + 20, Recomp.IsCopyInEWRAM ? 33742072u : 33742072u);
                ctx.R11 = Read32(r13 + 24, Recomp.IsCopyInEWRAM ? 33742072u : 33742072u);
                Cycles -= CPUTiming.SequentialSaving(r13, 7);
                ctx.R13 = r13 + 28;
                uint temp_r14 = ctx.R14;
                Cycles += CPUTiming.JumpCycles(temp_r14, (temp_r14 & 1) != 0);
                // A changed R14 whose masked address, less CopyOffset, falls within 0x11E bytes of
                // 0x0800052A raises a jump error. Any other changed target continues through
                // IndirectJump, while an unchanged one simply returns.
                if ((temp_r14 & 0xFFFFFFFE) != return_address) {
                    if ((temp_r14 & 0xFFFFFFFE) - Recomp.CopyOffset - 0x0800052Au < 0x11Eu) {
                        throw Recomp.JumpError("sub_8000228", 0x0800063Cu, temp_r14);
                    }
                    Recomp.IndirectJump(ctx, temp_r14);
                }
            }
        }
    }
}
