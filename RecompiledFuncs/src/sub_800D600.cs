/*
 * Checks two consecutive 264-byte records starting at 0x202D910 and leaves the result in R0: 0 at
 * the first record that fails, 1 when both pass. For each record it adds up unsigned halfwords and
 * compares the low 16 bits of the total with 0xFFFF minus half the word at 0x202DB74. That same
 * word also sets how many halfwords are summed. Guest registers live in RecompContext and are
 * saved on the guest stack at R13. Scheduler.Cycles is charged as the code runs, and
 * Recomp.HandleEvents runs whenever it reaches NextEvent.
 */
using System;
using LibRecomp;
using AGBModern;

#pragma warning disable CS0162

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_800D600(RecompContext ctx) {
                // Bit 0 is cleared so the target popped at the end can be matched against it
                // whatever its low bit. On a match the method just returns to its C# caller.
                uint returnAddress = ctx.R14 & ~1u;
                // The event check happens on entry and again at the top of each loop, so long sums
                // still let scheduled events run.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 4, 4, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Saves R4–R7 and R14 as one 20-byte block below R13; the epilogue pops them back
                // in the same order.
                uint sp182 = ctx.R13;
                uint sp178 = sp182 - 20;
                Memory.Write32(sp178, ctx.R4);
                Memory.Write32(sp178 + 4, ctx.R5);
                Memory.Write32(sp178 + 8, ctx.R6);
                Memory.Write32(sp178 + 12, ctx.R7);
                Memory.Write32(sp178 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp178, 5);
                ctx.R13 = sp182 - 20;
                // R8 cannot be stored directly, so it is copied to R7 and pushed as a separate
                // word below the block; it is popped first on exit.
                ctx.R7 = ctx.R8;
                uint sp170 = ctx.R13;
                Memory.Write32(sp170 - 4, ctx.R7);
                ctx.R13 = sp170 - 4;
                ctx.R6 = 0x0;
                ctx.R0 = 0x202D910;
                ctx.R8 = ctx.R0;
                ctx.R7 = 0x202DB74;
                // R12 = (word >> 1) - 2. For example, a word of 264 gives 132 - 2 = 130.
                ctx.R0 = Loads.Word(ctx.R7, 0x38023802);
                ctx.R0 >>= 1;
                ctx.R0 -= 0x02;
                ctx.R12 = ctx.R0;
                ctx.R5 = 0x0;
                // R6 counts the records finished so far, and R5 is the current record's byte
                // offset from R8.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R4 = 0x0;
                    ctx.R2 = ctx.R8;
                    ctx.R1 = ctx.R5 + ctx.R2;
                    ctx.R3 = 0x0;
                    uint temp_r4 = ctx.R4;
                    uint temp_r12 = ctx.R12;
                    // The inner loop is skipped only when R12 is 0 as an unsigned value, i.e. when
                    // the shifted word is exactly 2.
                    ctx.C = temp_r4 >= temp_r12;
                    if (ctx.C) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // The limit is read again from the same word into R2. The loop tests only
                        // after adding, so at least one halfword is summed even when R2 is 0 or 1.
                        ctx.R0 = Loads.Word(ctx.R7, 0x1E821E82);
                        ctx.R0 >>= 1;
                        ctx.R2 = ctx.R0 - 0x02;
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // The 32-bit total in R4 can run past 16 bits; the comparison below
                            // ignores the upper half.
                            ctx.R0 = Loads.Halfword(ctx.R1, 0x31023102);
                            ctx.R4 += ctx.R0;
                            ctx.R1 += 0x02;
                            ctx.R3 += 0x01;
                            uint temp_r32 = ctx.R3;
                            uint temp_r21 = ctx.R2;
                            ctx.C = temp_r32 >= temp_r21;
                            if (ctx.C) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                    ctx.R0 = Loads.Word(ctx.R7, 0x4A064A06);
                    ctx.R0 >>= 1;
                    ctx.R2 = 0xFFFF;
                    ctx.R1 = ctx.R2;
                    ctx.R1 -= ctx.R0;
                    // Both operands are shifted left 16, so only their low halves are compared.
                    // For a word of 264 the record passes when (sum & 0xFFFF) == 0xFFFF - 132 =
                    // 0xFF7B.
                    ctx.R0 = ctx.R4 << 16;
                    ctx.R1 <<= 16;
                    uint temp_r0 = ctx.R0;
                    uint temp_r1 = ctx.R1;
                    uint cmpResult = temp_r0 - temp_r1;
                    ctx.Z = (cmpResult == 0);
                    ctx.C = (temp_r0 >= temp_r1);
                    ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ cmpResult)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // On a mismatch, R0 becomes 0 and the outer loop ends at once, so the
                        // second record is never checked.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint temp_r02 = 0x0;
                        ctx.N = (int)(temp_r02) < 0;
                        ctx.Z = (temp_r02 == 0);
                        ctx.R0 = temp_r02;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // 0x84 << 1 = 0x108 = 264 is the record stride, which puts the second record
                    // at 0x202DA18.
                    ctx.R0 = 0x84;
                    ctx.R0 <<= 1;
                    ctx.R5 += ctx.R0;
                    ctx.R6 += 0x01;
                    uint temp_r22 = ctx.R6;
                    uint temp_r5 = 0x1;
                    uint temp_r03 = temp_r22 - temp_r5;
                    ctx.Z = (temp_r03 == 0);
                    ctx.C = (temp_r22 >= temp_r5);
                    ctx.V = (int)((temp_r22 ^ temp_r5) & (temp_r22 ^ temp_r03)) < 0;
                    // Unsigned "higher than 1": after the first record R6 is 1 and the loop
                    // repeats; after the second it is 2, and R0 = 1.
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        uint temp_r03_2 = 0x1;
                        ctx.N = (int)(temp_r03_2) < 0;
                        ctx.Z = (temp_r03_2 == 0);
                        ctx.R0 = temp_r03_2;
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                uint temp_r52 = ctx.R13;
                // The first pop restores R8 through R3, and then R4–R7. The return target goes
                // into R1 so the 0 or 1 in R0 survives.
                ctx.R3 = Memory.Read32(temp_r52, 0xBCF0BCF0);
                ctx.R13 = temp_r52 + 4;
                ctx.R8 = ctx.R3;
                uint temp_r62 = ctx.R13;
                ctx.R4 = Memory.Read32(temp_r62, 0x47084708);
                ctx.R5 = Memory.Read32(temp_r62 + 4, 0x47084708);
                ctx.R6 = Memory.Read32(temp_r62 + 8, 0x47084708);
                ctx.R7 = Memory.Read32(temp_r62 + 12, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r62, 4);
                ctx.R13 = temp_r62 + 16;
                uint temp_r1_2 = ctx.R13;
                ctx.R1 = Memory.Read32(temp_r1_2, 0xB500B500);
                ctx.R13 = temp_r1_2 + 4;
                uint targetAddress = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0);
                // A target inside this routine's own range that is not the caller's return address
                // cannot be dispatched and raises JumpError. Any other target is passed to
                // Recomp.IndirectJump.
                if ((targetAddress & ~1u) != returnAddress) {
                    if ((targetAddress & ~1u) >= 0x0800d602 && (targetAddress & ~1u) < 0x0800d670) {
                        throw Recomp.JumpError("sub_800D600", 0x0800d66e, targetAddress);
                    }
                    Recomp.IndirectJump(ctx, targetAddress);
                }
                return;
            }
        }
    }
}

#pragma warning restore CS0162
