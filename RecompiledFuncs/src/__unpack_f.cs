/*
 * Unpacks a 32-bit IEEE-754 single-precision word, loaded through the pointer in R0, into a
 * four-word record at the pointer passed in R1. The record holds a code at offset 0, the sign bit
 * at 4, an unbiased exponent at 8 and a fraction at 12. The word is split into a 1-bit sign, an
 * 8-bit exponent and a 23-bit fraction, and the exponent being 0, 255 or anything else picks the
 * branch that sets the code and the other fields. Each step adds emulated cycles to
 * Scheduler.Cycles. Pending events run at entry and on each pass of the one loop.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        public static void __unpack_f(RecompContext ctx) {
            // Bit 0 of the link value is cleared, so the check at return ignores it when comparing
            // the popped address with this target.
            uint returnTarget = ctx.R14 & 4294967294;
            // The entry cost is charged first, so events that come due are handled before any
            // memory is touched.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 and the link value as two words below the stack pointer, and only then
            // lowers R13 by 8. The pop at the end reads them back in the same order.
            uint stackBase = ctx.R13 - 8;
            Memory.Write32(stackBase, ctx.R4); Memory.Write32(stackBase + 4, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(stackBase, 2);
            ctx.R13 = stackBase;
            // R3 keeps the output record pointer for the whole body, because R1 is reused as the
            // exponent.
            ctx.R3 = ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 172624458);
            // Shifting left 9 and then right 9 keeps the low 23 bits, the fraction. Shifting left
            // 1 and then right 24 keeps bits 23 to 30, the exponent. Shifting right 31 leaves the
            // sign.
            ctx.R1 = ctx.R0 << 9;
            ctx.R2 = ctx.R1 >> 9;
            ctx.R1 = ctx.R0 << 1;
            ctx.R1 = ctx.R1 >> 24;
            ctx.R0 = ctx.R0 >> 31;
            Memory.Write32(ctx.R3 + 4, ctx.R0);
            ctx.Z = ctx.R1 == 0;
            // With an exponent field of 0, a zero fraction takes code 2. A nonzero fraction is
            // normalized below.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = (ctx.R2) == 0;
                ctx.C = (ctx.R2) >= 0;
                ctx.V = (int)(((ctx.R2) ^ 0) & ((ctx.R2) ^ (ctx.R2 - 0))) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.N = (int)(ctx.R0 = 2) < 0; ctx.Z = ctx.R0 == 0;
                    Memory.Write32(ctx.R3 + 0, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 3, 2, 1, 0);
                    // R1 is 0 here, so the exponent becomes 0 - 126, which is -126 as a wrapped
                    // uint.
                    ctx.R4 = ctx.R1;
                    ctx.R4 = ctx.R4 - 126;
                    Memory.Write32(ctx.R3 + 8, ctx.R4);
                    // The fraction is moved up 7 bits. The loop then shifts it until it is
                    // unsigned-greater than 0x3FFFFFFF, dropping the exponent by one per shift.
                    ctx.R2 = ctx.R2 << 7;
                    ctx.R0 = 3;
                    Memory.Write32(ctx.R3 + 0, ctx.R0);
                    ctx.R1 = 1073741823;
                    uint difference = ctx.R2 - ctx.R1;
                    ctx.N = (int)difference < 0; ctx.Z = difference == 0;
                    ctx.C = ctx.R2 >= ctx.R1;
                    ctx.V = (int)((ctx.R2 ^ ctx.R1) & (ctx.R2 ^ difference)) < 0;
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        // The loop always ends because R2 is nonzero in this branch. For a
                        // fraction of 1, R2 starts at 128 = 2^7 and needs 23 shifts to reach 2^30,
                        // so the exponent stored at +8 is -126 - 23 = -149.
                        for (;;) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // Events are checked on each pass so that a long normalization still
                            // lets scheduled events run.
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R2 = ctx.R2 << 1;
                            ctx.R0 = ctx.R0 - 1;
                            difference = ctx.R2 - ctx.R1;
                            ctx.N = (int)difference < 0; ctx.Z = difference == 0;
                            ctx.C = ctx.R2 >= ctx.R1;
                            ctx.V = (int)((ctx.R2 ^ ctx.R1) & (ctx.R2 ^ difference)) < 0;
                            if (ctx.C && !ctx.Z) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Memory.Write32(ctx.R3 + 8, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    Memory.Write32(ctx.R3 + 12, ctx.R2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Any exponent other than 255 is a normal value. An exponent of 255 is split on
                // the fraction below.
                ctx.Z = ctx.R1 - 255 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 3, 2, 0, 0);
                    ctx.R0 = ctx.R1;
                    // The stored exponent is the field minus 127. For the word 0x3F800000 the
                    // field is 127, giving 0.
                    ctx.V = (int)(((ctx.R0) ^ 127) & ((ctx.R0) ^ (ctx.R0 -= 127))) < 0;
                    Memory.Write32(ctx.R3 + 8, ctx.R0);
                    ctx.R0 = 3;
                    Memory.Write32(ctx.R3 + 0, ctx.R0);
                    // The fraction shifted left 7 is ORed with 128 << 23 = 2^30, so the implicit
                    // leading one sits at bit 30, the same position the normalization loop
                    // targets.
                    ctx.R0 = ctx.R2 << 7;
                    ctx.R1 = 128;
                    ctx.C = (ctx.R1 & 512) != 0;
                    ctx.R1 = ctx.R1 << (23);
                    ctx.N = (int)(ctx.R0 = ctx.R0 | ctx.R1) < 0; ctx.Z = ctx.R0 == 0;
                    Memory.Write32(ctx.R3 + 12, ctx.R0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = (ctx.R2) == 0;
                    ctx.C = (ctx.R2) >= 0;
                    ctx.V = (int)(((ctx.R2) ^ 0) & ((ctx.R2) ^ (ctx.R2 - 0))) < 0;
                    // An exponent of 255 with a zero fraction takes code 4.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        ctx.N = (int)(ctx.R0 = 4) < 0; ctx.Z = ctx.R0 == 0;
                        Memory.Write32(ctx.R3 + 0, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Tests fraction bit 20 (128 << 13). If it is clear, the AND result 0 is
                        // stored as the code. If it is set, the code is 1.
                        ctx.R0 = 128;
                        ctx.R0 = ctx.R0 << 13;
                        ctx.R0 = ctx.R0 & ctx.R2;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.N = (int)(ctx.R0 = 1) < 0; ctx.Z = ctx.R0 == 0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Memory.Write32(ctx.R3 + 0, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        // In this case the fraction is stored unshifted, unlike the other
                        // branches.
                        Memory.Write32(ctx.R3 + 12, ctx.R2);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint stackTop = ctx.R13;
            // Pops R4 and the return address in the order they were pushed at entry, then raises
            // R13 back by 8.
            ctx.R4 = Memory.Read32(stackTop, 3052451312); var returnAddress = Memory.Read32(stackTop + 4, 3052451312); Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 2);
            ctx.R13 = stackTop + 8;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, true);
            // A popped address that differs from the entry link value throws if it falls within
            // the 120 bytes starting at 134942678. Any other address goes through
            // Recomp.IndirectJump.
            if ((returnAddress & 4294967294) != returnTarget) {
                if ((returnAddress & 4294967294) - 134942678 < 120) throw Recomp.JumpError("__unpack_f", 134942796, returnAddress);
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }
    }
}
}
