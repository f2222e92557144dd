/*
 * Fills a run of 32-bit slots reached through the base pointer stored at 0x0203B418, and clears
 * two fixed byte ranges. Four loops point consecutive slots from base+0x1357C at 116-byte records
 * laid end to end from base+0x1381C, zeroing each record's first word. Another loop stores zero
 * into a 20-slot stretch of the same run. Two byte loops clear 0x0202EE70 through 0x0202EE85. R4
 * to R7 are saved and restored on the emulated stack, and R0 ends up holding the popped return
 * address.
 */
using System;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_804513C(RecompContext ctx) {
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 4, 2, 2, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint stackPointer = ctx.R13;
                // Five registers take the 20 bytes below R13, lowest address first, in the order
                // R4, R5, R6, R7, R14. The epilogue reads them back from the same offsets.
                uint pushBase = stackPointer - 20u;
                AGBModern.Memory.Write32(pushBase, ctx.R4);
                AGBModern.Memory.Write32(pushBase + 4u, ctx.R5);
                AGBModern.Memory.Write32(pushBase + 8u, ctx.R6);
                AGBModern.Memory.Write32(pushBase + 12u, ctx.R7);
                AGBModern.Memory.Write32(pushBase + 16u, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = stackPointer - 20u;

                // In the first table loop, slot i at base+0x1357C+4i receives base+0x1381C+116i
                // and that record's first word is cleared. R3 counts slots, R4 walks the records
                // and R5 holds the zero written.
                ctx.R3 = 0u;
                ctx.R7 = 0x0203B418u;
                ctx.R6 = 0x1357Cu;
                ctx.R4 = 0x1381Cu;
                ctx.R5 = 0u;
                while (true) {
                    // Each pass charges its fetch cycles and runs Recomp.HandleEvents if the
                    // counter reached NextEvent, so events can be serviced between slot writes.
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = Loads.Word(ctx.R7, 0x19811981u);
                    ctx.R2 = ctx.R3 << 2;
                    ctx.R1 = ctx.R0 + ctx.R6;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    // For i = 1 the slot at base+0x13580 gets base+0x13890, which is 0x1381C +
                    // 0x74. The next line then zeroes the word at that address.
                    AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                    AGBModern.Memory.Write32(ctx.R0, ctx.R5);
                    ctx.R4 = ctx.R4 + 116u;
                    ctx.R3 = ctx.R3 + 1u;
                    uint counter = ctx.R3;
                    uint limit = 3u;
                    uint difference = counter - limit;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0u;
                    ctx.V = (int)((counter ^ limit) & (counter ^ difference)) < 0;
                    // The exit test is a signed greater-than on the already incremented counter.
                    // At R3 = 3 Z is set and the loop continues, and at R3 = 4 it breaks, so slots
                    // 0 to 3 are filled in four passes.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    // The back-edge fetch cost is charged only when the loop goes round again,
                    // never on the exiting pass.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R1 = 0x0202EE70u;
                ctx.R2 = 0u;
                // Zero is stored from 0x0202EE75 down to 0x0202EE70. After the store at
                // 0x0202EE70, R0 becomes 0x0202EE6F and the signed difference is -1, so N differs
                // from V and the loop stops after clearing six bytes.
                ctx.R0 = ctx.R1 + 5u;
                while (true) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R2);
                    ctx.R0 = ctx.R0 - 1u;
                    uint pointer = ctx.R0;
                    uint start = ctx.R1;
                    uint difference = pointer - start;
                    ctx.N = (int)difference < 0;
                    ctx.V = (int)((pointer ^ start) & (pointer ^ difference)) < 0;
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // The second table loop continues where the first stopped, because 0x1358C is
                // 0x1357C + 4*4 and 0x139EC is 0x1381C + 4*116. Its 16 passes (limit 15) fill the
                // slots and records right after the first four.
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 1, 2, 1);
                ctx.R3 = 0u;
                ctx.R7 = 0x0203B418u;
                ctx.R6 = 0x1358Cu;
                ctx.R4 = 0x139ECu;
                ctx.R5 = 0u;
                while (true) {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = Loads.Word(ctx.R7, 0x19811981u);
                    ctx.R2 = ctx.R3 << 2;
                    ctx.R1 = ctx.R0 + ctx.R6;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                    AGBModern.Memory.Write32(ctx.R0, ctx.R5);
                    ctx.R4 = ctx.R4 + 116u;
                    ctx.R3 = ctx.R3 + 1u;
                    uint counter = ctx.R3;
                    uint limit = 15u;
                    uint difference = counter - limit;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0u;
                    ctx.V = (int)((counter ^ limit) & (counter ^ difference)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R1 = 0x0202EE76u;
                ctx.R2 = 0u;
                // The second byte loop starts at 0x0202EE76, one past the first range, and clears
                // sixteen bytes from 0x0202EE85 down to 0x0202EE76.
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 15u;
                while (true) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R2);
                    ctx.R0 = ctx.R0 - 1u;
                    uint pointer = ctx.R0;
                    uint start = ctx.R1;
                    uint difference = pointer - start;
                    ctx.N = (int)difference < 0;
                    ctx.V = (int)((pointer ^ start) & (pointer ^ difference)) < 0;
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // This loop writes zero into 20 slots (limit 19) from base+0x135CC, which is
                // 0x1358C + 16*4. R4 here is a fixed offset, so no record is assigned or cleared.
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 1, 1);
                ctx.R3 = 0u;
                ctx.R5 = 0x0203B418u;
                ctx.R4 = 0x135CCu;
                ctx.R2 = 0u;
                while (true) {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = Loads.Word(ctx.R5, 0x19001900u);
                    ctx.R1 = ctx.R3 << 2;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    AGBModern.Memory.Write32(ctx.R0, ctx.R2);
                    ctx.R3 = ctx.R3 + 1u;
                    uint counter = ctx.R3;
                    uint limit = 19u;
                    uint difference = counter - limit;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0u;
                    ctx.V = (int)((counter ^ limit) & (counter ^ difference)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // The fourth table loop resumes after the zeroed slots at 0x135CC + 20*4 = 0x1361C
                // and after the last record at 0x139EC + 16*116 = 0x1412C. It fills 64 slots
                // (limit 63).
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 1, 2, 1);
                ctx.R3 = 0u;
                ctx.R7 = 0x0203B418u;
                ctx.R6 = 0x1361Cu;
                ctx.R4 = 0x1412Cu;
                ctx.R5 = 0u;
                while (true) {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = Loads.Word(ctx.R7, 0x19811981u);
                    ctx.R2 = ctx.R3 << 2;
                    ctx.R1 = ctx.R0 + ctx.R6;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                    AGBModern.Memory.Write32(ctx.R0, ctx.R5);
                    ctx.R4 = ctx.R4 + 116u;
                    ctx.R3 = ctx.R3 + 1u;
                    uint counter = ctx.R3;
                    uint limit = 63u;
                    uint difference = counter - limit;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0u;
                    ctx.V = (int)((counter ^ limit) & (counter ^ difference)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // The last loop follows on at 0x1361C + 64*4 = 0x1371C and 0x1412C + 64*116 =
                // 0x15E2C for another 64 slots. Its final slot ends at 0x1381C, where the first
                // record begins, so the slot run covers 168 entries.
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 1, 2, 1);
                ctx.R3 = 0u;
                ctx.R7 = 0x0203B418u;
                ctx.R6 = 0x1371Cu;
                ctx.R4 = 0x15E2Cu;
                ctx.R5 = 0u;
                while (true) {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = Loads.Word(ctx.R7, 0x19811981u);
                    ctx.R2 = ctx.R3 << 2;
                    ctx.R1 = ctx.R0 + ctx.R6;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                    AGBModern.Memory.Write32(ctx.R0, ctx.R5);
                    ctx.R4 = ctx.R4 + 116u;
                    ctx.R3 = ctx.R3 + 1u;
                    uint counter = ctx.R3;
                    uint limit = 63u;
                    uint difference = counter - limit;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0u;
                    // Only this loop also sets C, from an unsigned counter >= limit. C on exit
                    // therefore reflects the final comparison, 64 >= 63, which is true.
                    ctx.C = counter >= limit;
                    ctx.V = (int)((counter ^ limit) & (counter ^ difference)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint popPointer = ctx.R13;
                // The saved R4 to R7 are read back from the four words at R13, and the
                // SequentialSaving credit is applied again for four sequential loads.
                ctx.R4 = AGBModern.Memory.Read32(popPointer, 0x47004700u);
                ctx.R5 = AGBModern.Memory.Read32(popPointer + 4u, 0x47004700u);
                ctx.R6 = AGBModern.Memory.Read32(popPointer + 8u, 0x47004700u);
                ctx.R7 = AGBModern.Memory.Read32(popPointer + 12u, 0x47004700u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(popPointer, 4);
                ctx.R13 = popPointer + 16u;
                uint returnPointer = ctx.R13;
                // The saved R14 slot is popped into R0, not R14. R0 on exit therefore holds the
                // return address, and R14 keeps its entry value.
                ctx.R0 = AGBModern.Memory.Read32(returnPointer, 0u);
                ctx.R13 = returnPointer + 4u;
                uint target = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A return target that differs from the entry R14 and falls inside 0x0804513E to
                // 0x0804522B throws a jump error. Other targets go through Recomp.IndirectJump.
                if ((target & 0xFFFFFFFE) != returnAddress) {
                        if ((target & 0xFFFFFFFE) >= 0x0804513Eu && (target & 0xFFFFFFFE) <= 0x0804522Bu) {
                            throw Recomp.JumpError("sub_804513C", 0x080451F8u, target);
                        }
                        Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
