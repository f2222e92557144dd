/*
 * Emulates a group of small routines that work on an ARM-style register file (`RecompContext`),
 * emulated `Memory` and a shared `Scheduler` cycle counter. Every method charges fetch cycles and
 * calls `HandleEvents` once `Scheduler.Cycles` reaches `NextEvent`. The longer routines save
 * registers below R13 and restore them in reverse order. Every method ends by comparing its return
 * address, with bit 0 cleared, against the R14 it saw on entry: a match returns to the C# caller,
 * a mismatch goes through `IndirectJump`, and a mismatch inside a fixed address range throws
 * `JumpError`. Results come back in R0, and arguments arrive in R0 and R1.
 */
using System.Numerics;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Uses R0 as an index into 72-byte records starting at 33715056 and reads four signed
        /// halfwords from that record, at offsets 0, 2, 4 and 6. It then walks a rectangle of
        /// 16-bit cells that extends one past those values on every side. Each cell is patched in
        /// two parallel buffers whose rows are 64 bytes long.
        /// </summary>
        public static void sub_8009524(RecompContext ctx) {
            // Entry link register with bit 0 cleared; the exit code compares the popped return
            // address against it to decide whether this is a plain return.
            uint temp_lr = ctx.R14 & ~(1u);
            // Cycles are charged before the event check, so a pending event runs before any
            // register is saved.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 3, 5, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint temp_r13 = ctx.R13;
            // Pushes R4–R7 and R14 as a 20-byte block in ascending address order below the old
            // stack pointer. R13 is moved only after all five writes.
            Memory.Write32(((temp_r13 - 20u) + 0u), ctx.R4);
            Memory.Write32(((temp_r13 - 20u) + 4u), ctx.R5);
            Memory.Write32(((temp_r13 - 20u) + 8u), ctx.R6);
            Memory.Write32(((temp_r13 - 20u) + 12u), ctx.R7);
            Memory.Write32(((temp_r13 - 20u) + 16u), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13 - 20u, 5);
            ctx.R13 = temp_r13 - 20u;
            // R8–R10 are copied into R5–R7, whose own values are already saved, and pushed as a
            // second 12-byte block. The epilogue undoes both blocks in reverse order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint temp_r13_2 = ctx.R13;
            Memory.Write32(((temp_r13_2 - 12u) + 0u), ctx.R5);
            Memory.Write32(((temp_r13_2 - 12u) + 4u), ctx.R6);
            Memory.Write32(((temp_r13_2 - 12u) + 8u), ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2 - 12u, 3);
            ctx.R13 = temp_r13_2 - 12u;
            // Computes R1 = ((R0 << 3) + R0) << 3 = R0 * 72. For example, R0 = 2 gives 144, so R4
            // = 33715176, the start of the third record.
            ctx.R1 = (ctx.R0 << 3);
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = (ctx.R1 << 3);
            ctx.R0 = 33715056u;
            ctx.R4 = ctx.R1 + ctx.R0;
            ctx.R1 = 2u;
            // The first row index is the halfword at offset 2 minus 1. R3 counts rows from 0, and
            // the number of rows is the halfword at offset 6 plus 2.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 587211520);
            ctx.R1 = ctx.R0 - 1u;
            ctx.R3 = 0u;
            ctx.R2 = 6u;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1115898499);
            ctx.R0 = ctx.R0 + 2u;
            uint temp_r3 = ctx.R3;
            uint temp_r0 = ctx.R0;
            uint temp_r2;
            // Signed test of 0 against the row count, where N == V means 0 >= count. A halfword of
            // -2 or less at offset 6 skips the whole fill; -1 gives one row.
            temp_r2 = temp_r3 - temp_r0;
            ctx.N = ((int) temp_r2 < 0);
            ctx.Z = (temp_r2 == 0);
            ctx.C = (temp_r3 >= temp_r0);
            ctx.V = ((int)((temp_r3 ^ temp_r0) & (temp_r3 ^ temp_r2)) < 0);
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 0, 2);
                // Values that stay the same for the whole fill: R9 holds 62074, the value stored
                // into every cell of the second buffer. R8 is the first buffer at 33730616, and
                // R10 = R8 + (128 << 4) = R8 + 2048 is the second buffer.
                ctx.R6 = 62074u;
                ctx.R9 = ctx.R6;
                ctx.R0 = 33730616u;
                ctx.R8 = ctx.R0;
                ctx.R2 = 128u;
                ctx.R2 = (ctx.R2 << 4);
                ctx.R2 = ctx.R2 + ctx.R8;
                ctx.R10 = ctx.R2;
            
                // One pass per row, with an event check each time so long fills still let
                // scheduled events run.
                while (true) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    // The first column is the halfword at offset 0 minus 1. R5 counts columns from
                    // 0, and the column count is the halfword at offset 4 plus 2. R6 and R7 keep
                    // the next row index and next row count because R1 and R3 are overwritten with
                    // addresses below.
                    ctx.R6 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 620766464);
                    ctx.R2 = ctx.R0 - 1u;
                    ctx.R5 = 0u;
                    ctx.R6 = 4u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 474881102);
                    ctx.R0 = ctx.R0 + 2u;
                    ctx.R6 = ctx.R1 + 1u;
                    ctx.R7 = ctx.R3 + 1u;
                    uint temp_r5;
                    uint temp_r0_2;
                    uint temp_r5_2;
                    temp_r5 = ctx.R5;
                    temp_r0_2 = ctx.R0;
                    // Signed test of 0 against the column count; a count of 0 or less skips the
                    // cell loop for this row but still advances the row.
                    temp_r5_2 = temp_r5 - temp_r0_2;
                    ctx.N = ((int) temp_r5_2 < 0);
                    ctx.V = ((int)((temp_r5 ^ temp_r0_2) & (temp_r5 ^ temp_r5_2)) < 0);
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
                        // R12 = 252 << 8 = 0xFC00, the mask applied to first-buffer cells.
                        ctx.R0 = 252u;
                        ctx.R0 = (ctx.R0 << 8);
                        ctx.R12 = ctx.R0;
                        // Each cell is 2 bytes and each row 64 bytes, so R2 = R8 + row*64 + col*2
                        // and R3 = R10 + row*64 + col*2. For row 3, column 5 the offset is 202,
                        // giving R2 = 33730818 and R3 = 33732866. A stored value of 0 makes the
                        // starting row or column -1, which wraps so the address lands 64 or 2
                        // bytes below the base.
                        ctx.R2 = (ctx.R2 << 1);
                        ctx.R1 = (ctx.R1 << 6);
                        ctx.R3 = ctx.R10;
                        ctx.R0 = ctx.R1 + ctx.R3;
                        ctx.R3 = ctx.R2 + ctx.R0;
                        ctx.R1 = ctx.R1 + ctx.R8;
                        ctx.R2 = ctx.R2 + ctx.R1;
                    
                        // Per cell, the first buffer keeps only its top six bits: 0xF123 becomes
                        // 0xF000. The second buffer is overwritten with R9 whatever it held. Both
                        // pointers then step 2 bytes to the next column.
                        while (true) {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 4, 0, 2);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                            ctx.R0 = Loads.Halfword(ctx.R2, 1073823745);
                            ctx.R1 = ctx.R12;
                            ctx.R1 = ctx.R1 & ctx.R0;
                            Memory.Write16(ctx.R2, (ushort) (ctx.R1));
                            ctx.R0 = ctx.R9;
                            Memory.Write16(ctx.R3, (ushort) (ctx.R0));
                            ctx.R3 = ctx.R3 + 2u;
                            ctx.R2 = ctx.R2 + 2u;
                            ctx.R5 = ctx.R5 + 1u;
                            ctx.R1 = 4u;
                            // The column limit is re-read from the record on every cell rather
                            // than cached. The loop repeats while R5 < halfword[4] + 2, compared
                            // as signed.
                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1116029573);
                            ctx.R0 = ctx.R0 + 2u;
                            uint temp_r5_3;
                            uint temp_r0_3;
                            uint temp_r5_4;
                            temp_r5_3 = ctx.R5;
                            temp_r0_3 = ctx.R0;
                            temp_r5_4 = temp_r5_3 - temp_r0_3;
                            ctx.N = ((int) temp_r5_4 < 0);
                            ctx.V = ((int)((temp_r5_3 ^ temp_r0_3) & (temp_r5_3 ^ temp_r5_4)) < 0);
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // Moves to the next row by restoring R1 and R3 from R6 and R7, then re-reads
                    // the row limit. The loop continues while the row count is below halfword[6] +
                    // 2, compared as signed.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    ctx.R1 = ctx.R6;
                    ctx.R3 = ctx.R7;
                    ctx.R2 = 6u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1115898499);
                    ctx.R0 = ctx.R0 + 2u;
                    uint temp_r3_2;
                    uint temp_r0_4;
                    uint temp_r3_3;
                    temp_r3_2 = ctx.R3;
                    temp_r0_4 = ctx.R0;
                    temp_r3_3 = temp_r3_2 - temp_r0_4;
                    ctx.N = ((int) temp_r3_3 < 0);
                    ctx.Z = (temp_r3_3 == 0);
                    ctx.C = (temp_r3_2 >= temp_r0_4);
                    ctx.V = ((int)((temp_r3_2 ^ temp_r0_4) & (temp_r3_2 ^ temp_r3_3)) < 0);
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Epilogue in reverse order of the prologue: three words go back into R8–R10 through
            // R3–R5, then R4–R7, then the return address into R0. R13 ends 32 bytes higher, back
            // at its entry value.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            uint temp_r13_3 = ctx.R13;
            ctx.R3 = Memory.Read32(temp_r13_3 + 0u, 1184974497);
            ctx.R4 = Memory.Read32(temp_r13_3 + 4u, 1184974497);
            ctx.R5 = Memory.Read32(temp_r13_3 + 8u, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_3, 3);
            ctx.R13 = temp_r13_3 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint temp_r13_4 = ctx.R13;
            ctx.R4 = Memory.Read32(temp_r13_4 + 0u, 1191200512);
            ctx.R5 = Memory.Read32(temp_r13_4 + 4u, 1191200512);
            ctx.R6 = Memory.Read32(temp_r13_4 + 8u, 1191200512);
            ctx.R7 = Memory.Read32(temp_r13_4 + 12u, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_4, 4);
            ctx.R13 = temp_r13_4 + 16u;
            uint temp_r13_5 = ctx.R13;
            ctx.R0 = Memory.Read32(temp_r13_5 + 0u, 1936749424);
            ctx.R13 = temp_r13_5 + 4u;
            uint temp_r0_5 = ctx.R0;
            // A return address equal to the entry R14, ignoring bit 0, falls through to a normal
            // C# return. The range check uses one unsigned compare: t - 134255910 < 162 holds only
            // for 134255910 <= t < 134256072, because a lower t wraps to a huge value. Targets in
            // that range throw `JumpError`; any other mismatch is handed to `IndirectJump`.
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_5, (temp_r0_5 & 1u) != 0);
            if ((temp_r0_5 & ~(1u)) != temp_lr) {
                if (true && ((temp_r0_5 & ~(1u)) - 134255910u) < (134256072u - 134255910u)) {
                    throw JumpError("sub_8009524", 134256058u, temp_r0_5);
                }
                IndirectJump(ctx, temp_r0_5);
                return;
            }
        }
        
        /// <summary>
        /// Does nothing but charge one fetch, service events and return through R14. No code here
        /// writes R14 between the two reads.
        /// </summary>
        public static void nullsub_173(RecompContext ctx) {
            uint temp_lr = ctx.R14 & ~(1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint temp_lr_2 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_lr_2, (temp_lr_2 & 1u) != 0);
            if ((temp_lr_2 & ~(1u)) != temp_lr) {
                IndirectJump(ctx, temp_lr_2);
                return;
            }
        }
        
        /// <summary>
        /// Stores R0 at 33730592 and R1 at the next word, 33730596, then returns. It builds no
        /// stack frame because it calls nothing and uses R14 directly.
        /// </summary>
        public static void sub_80095CC(RecompContext ctx) {
            uint temp_lr = ctx.R14 & ~(1u);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            ctx.R2 = 33730592u;
            Memory.Write32(ctx.R2 + 0u, ctx.R0);
            ctx.R0 = 33730596u;
            Memory.Write32(ctx.R0 + 0u, ctx.R1);
            uint temp_lr_2 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_lr_2, (temp_lr_2 & 1u) != 0);
            if ((temp_lr_2 & ~(1u)) != temp_lr) {
                // Same unsigned range test as the other exits: only 134256078 <= target <
                // 134256096 throws `JumpError`.
                if (true && ((temp_lr_2 & ~(1u)) - 134256078u) < (134256096u - 134256078u)) {
                    throw JumpError("sub_80095CC", 134256084u, temp_lr_2);
                }
                IndirectJump(ctx, temp_lr_2);
                return;
            }
        }
        
        /// <summary>
        /// Identical in behaviour to `nullsub_173`: one fetch, an event check, and a return through
        /// R14.
        /// </summary>
        public static void nullsub_174(RecompContext ctx) {
            uint temp_lr = ctx.R14 & ~(1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint temp_lr_2 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_lr_2, (temp_lr_2 & 1u) != 0);
            if ((temp_lr_2 & ~(1u)) != temp_lr) {
                IndirectJump(ctx, temp_lr_2);
                return;
            }
        }
        
        /// <summary>
        /// Returns in R0 the product R0 * R1 divided by 8, rounded up for positive products. A zero
        /// R1 is replaced by 10 first. For example, R0 = 3 with R1 = 0 becomes 3 * 10 = 30, and 30
        /// / 8 rounds up to 4.
        /// </summary>
        public static void CalcEntriesTotalHeight(RecompContext ctx) {
            uint temp_lr = ctx.R14 & ~(1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint temp_r13 = ctx.R13;
            // Only R14 is pushed, because R1 is reused to pop the return address at the end.
            Memory.Write32(temp_r13 - 4u, ctx.R14);
            ctx.R13 = temp_r13 - 4u;
            // A zero R1 selects the default of 10; any non-zero R1 is used as given.
            ctx.Z = ctx.R1 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 10u;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // The product is a 32-bit wrapping multiply. `Multiply` charges cycles based on the R1
            // operand.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
            uint temp_r1 = ctx.R0 * ctx.R1;
            ctx.R1 = temp_r1;
            ctx.R0 = 7u;
            // The low three bits choose the path. A multiple of 8 yields the exact quotient;
            // anything else yields the truncated quotient plus one.
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R1;
                uint temp_r0_6;
                uint temp_r0_7;
                temp_r0_6 = ctx.R0;
                temp_r0_7 = temp_r0_6 - 0u;
                ctx.N = ((int) temp_r0_7 < 0);
                ctx.V = ((int)((temp_r0_6 ^ 0u) & (temp_r0_6 ^ temp_r0_7)) < 0);
                // N == V after subtracting 0 means the product is non-negative. Only a negative
                // product gets +7, which makes the arithmetic shift round toward zero: -16 becomes
                // -9, then -2.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint temp_r0_8;
                    uint temp_r0_9;
                    uint temp_r0_10;
                    temp_r0_8 = ctx.R0;
                    temp_r0_9 = 7u;
                    temp_r0_10 = temp_r0_8 + temp_r0_9;
                    ctx.V = ((int)((temp_r0_8 ^ temp_r0_10) & (temp_r0_9 ^ temp_r0_10)) < 0);
                    ctx.R0 = temp_r0_10;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Arithmetic shift right by 3. C takes bit 2 of the pre-shift value, the last bit
                // shifted out.
                uint temp_r0_11 = (uint)((int) ctx.R0 >> 3 /*asr*/);
                ctx.N = (((int) temp_r0_11) < 0);
                ctx.Z = (temp_r0_11 == 0u);
                ctx.C = ((ctx.R0 & 4u) != 0);
                ctx.R0 = temp_r0_11;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R1;
                uint temp_r0;
                uint temp_r0_2;
                temp_r0 = ctx.R1;
                temp_r0_2 = temp_r0 - 0u;
                ctx.N = ((int) temp_r0_2 < 0);
                ctx.V = ((int)((temp_r0 ^ 0u) & (temp_r0 ^ temp_r0_2)) < 0);
                // Same sign test as above: a negative product gets +7 before the shift.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R1 + 7u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Examples for the non-multiple path: 30 >> 3 = 3, plus 1 gives 4. For -12: -12 +
                // 7 = -5, >> 3 = -1, plus 1 gives 0.
                ctx.R0 = (uint)((int) ctx.R0 >> 3 /*asr*/);
                uint temp_r0_3;
                uint temp_r0_4;
                uint temp_r0_5;
                temp_r0_3 = ctx.R0;
                temp_r0_4 = 1u;
                temp_r0_5 = temp_r0_3 + temp_r0_4;
                ctx.N = ((int) temp_r0_5 < 0);
                ctx.Z = (temp_r0_5 == 0);
                ctx.C = (temp_r0_5 < temp_r0_3);
                ctx.V = ((int)((temp_r0_3 ^ temp_r0_5) & (temp_r0_4 ^ temp_r0_5)) < 0);
                ctx.R0 = temp_r0_5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint temp_r13_2 = ctx.R13;
            // The saved return address is popped into R1, so R1 no longer holds the multiplier on
            // exit; only R0 carries the result.
            ctx.R1 = Memory.Read32(temp_r13_2 + 0u, 0u);
            ctx.R13 = temp_r13_2 + 4u;
            uint temp_r1_2 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r1_2, (temp_r1_2 & 1u) != 0);
            if ((temp_r1_2 & ~(1u)) != temp_lr) {
                // Only return targets from 134256102 up to but not including 134256146 throw;
                // other mismatches go to `IndirectJump`.
                if (true && ((temp_r1_2 & ~(1u)) - 134256102u) < (134256146u - 134256102u)) {
                    throw JumpError("CalcEntriesTotalHeight", 134256144u, temp_r1_2);
                }
                IndirectJump(ctx, temp_r1_2);
                return;
            }
        }
        
        /// <summary>
        /// Same rounding as `CalcEntriesTotalHeight` but with no default for R1: R1 = 0 gives
        /// product 0 and result 0. For example, 5 * 3 = 15; 15 &amp; 7 is non-zero, so 15 &gt;&gt;
        /// 3 = 1, plus 1 gives 2.
        /// </summary>
        public static void CalcTwoLinesEntriesTotalHeight(RecompContext ctx) {
            uint temp_lr = ctx.R14 & ~(1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4u, ctx.R14);
            ctx.R13 = temp_r13 - 4u;
            // 32-bit wrapping multiply; the two branches below mirror `CalcEntriesTotalHeight`
            // line for line.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
            uint temp_r1 = ctx.R0 * ctx.R1;
            ctx.R1 = temp_r1;
            ctx.R0 = 7u;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R1;
                uint temp_r0_6;
                uint temp_r0_7;
                temp_r0_6 = ctx.R0;
                temp_r0_7 = temp_r0_6 - 0u;
                ctx.N = ((int) temp_r0_7 < 0);
                ctx.V = ((int)((temp_r0_6 ^ 0u) & (temp_r0_6 ^ temp_r0_7)) < 0);
                // Non-negative multiples of 8 shift directly; negative ones get +7 first so the
                // quotient stays exact.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint temp_r0_8;
                    uint temp_r0_9;
                    uint temp_r0_10;
                    temp_r0_8 = ctx.R0;
                    temp_r0_9 = 7u;
                    temp_r0_10 = temp_r0_8 + temp_r0_9;
                    ctx.V = ((int)((temp_r0_8 ^ temp_r0_10) & (temp_r0_9 ^ temp_r0_10)) < 0);
                    ctx.R0 = temp_r0_10;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint temp_r0_11 = (uint)((int) ctx.R0 >> 3 /*asr*/);
                ctx.N = (((int) temp_r0_11) < 0);
                ctx.Z = (temp_r0_11 == 0u);
                ctx.C = ((ctx.R0 & 4u) != 0);
                ctx.R0 = temp_r0_11;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R1;
                uint temp_r0;
                uint temp_r0_2;
                temp_r0 = ctx.R1;
                temp_r0_2 = temp_r0 - 0u;
                ctx.N = ((int) temp_r0_2 < 0);
                ctx.V = ((int)((temp_r0 ^ 0u) & (temp_r0 ^ temp_r0_2)) < 0);
                // Negative non-multiples get +7 before the shift; the +1 that follows completes
                // the round-up.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R1 + 7u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)((int) ctx.R0 >> 3 /*asr*/);
                uint temp_r0_3;
                uint temp_r0_4;
                uint temp_r0_5;
                temp_r0_3 = ctx.R0;
                temp_r0_4 = 1u;
                temp_r0_5 = temp_r0_3 + temp_r0_4;
                ctx.N = ((int) temp_r0_5 < 0);
                ctx.Z = (temp_r0_5 == 0);
                ctx.C = (temp_r0_5 < temp_r0_3);
                ctx.V = ((int)((temp_r0_3 ^ temp_r0_5) & (temp_r0_4 ^ temp_r0_5)) < 0);
                ctx.R0 = temp_r0_5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint temp_r13_2 = ctx.R13;
            // The return address is popped into R1, which overwrites the original multiplier.
            ctx.R1 = Memory.Read32(temp_r13_2 + 0u, 3036722432);
            ctx.R13 = temp_r13_2 + 4u;
            uint temp_r1_2 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r1_2, (temp_r1_2 & 1u) != 0);
            if ((temp_r1_2 & ~(1u)) != temp_lr) {
                // A target from 134256150 up to but not including 134256188 throws `JumpError`;
                // any other mismatch goes through `IndirectJump`.
                if (true && ((temp_r1_2 & ~(1u)) - 134256150u) < (134256188u - 134256150u)) {
                    throw JumpError("CalcTwoLinesEntriesTotalHeight", 134256186u, temp_r1_2);
                }
                IndirectJump(ctx, temp_r1_2);
                return;
            }
        }
        
        /// <summary>
        /// Maps the low byte of R0 to a small value in R0. Bytes 0–15 pass through unchanged, and
        /// bytes 48–63 become 0–15. Bytes 67–87 are looked up through a word table and give 4, 15,
        /// 5, 6, 2 or 7. Every other byte gives 7.
        /// </summary>
        public static void InterpretColorChar(RecompContext ctx) {
            uint temp_lr = ctx.R14 & ~(1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4u, ctx.R14);
            ctx.R13 = temp_r13 - 4u;
            // A left shift then a logical right shift by 24 keeps only the low byte: 0x1234
            // becomes 0x34.
            ctx.R0 = (ctx.R0 << 24);
            ctx.R0 = (ctx.R0 >> 24);
            ctx.R2 = ctx.R0;
            uint temp_r0;
            uint temp_r0_2;
            uint temp_r0_3;
            temp_r0 = ctx.R0;
            temp_r0_2 = 15u;
            temp_r0_3 = temp_r0 - temp_r0_2;
            ctx.N = ((int) temp_r0_3 < 0);
            ctx.Z = (temp_r0_3 == 0);
            ctx.C = (temp_r0 >= temp_r0_2);
            ctx.V = ((int)((temp_r0 ^ temp_r0_2) & (temp_r0 ^ temp_r0_3)) < 0);
            // !C || Z after subtracting 15 means the byte is 15 or less as unsigned, so it is
            // returned unchanged.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                // The byte minus 48 is truncated to 8 bits. Bytes 16–47 wrap to 224–255 and fail
                // the ≤ 15 test, so only bytes 48–63 take the subtract-48 path; byte 52, for
                // example, gives 4.
                ctx.R1 = ctx.R1 - 48u;
                ctx.R0 = ctx.R1 << 24;
                ctx.R0 = (ctx.R0 >> 24);
                uint temp_r0_4;
                uint temp_r0_5;
                uint temp_r0_6;
                temp_r0_4 = ctx.R0;
                temp_r0_5 = 15u;
                temp_r0_6 = temp_r0_4 - temp_r0_5;
                ctx.Z = (temp_r0_6 == 0);
                ctx.C = (temp_r0_4 >= temp_r0_5);
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R2;
                    // Index = byte - 67, compared unsigned against 20. Values above 20, including
                    // bytes below 67 that wrap to huge numbers, return 7 without using the table.
                    ctx.R0 = ctx.R0 - 67u;
                    uint temp_r0_7;
                    uint temp_r0_8;
                    uint temp_r0_9;
                    temp_r0_7 = ctx.R0;
                    temp_r0_8 = 20u;
                    temp_r0_9 = temp_r0_7 - temp_r0_8;
                    ctx.Z = (temp_r0_9 == 0);
                    ctx.C = (temp_r0_7 >= temp_r0_8);
                    ctx.V = ((int)((temp_r0_7 ^ temp_r0_8) & (temp_r0_7 ^ temp_r0_9)) < 0);
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        uint temp_r0_19;
                        temp_r0_19 = 7u;
                        ctx.N = (((int) temp_r0_19) < 0);
                        ctx.Z = (temp_r0_19 == 0);
                        ctx.R0 = temp_r0_19;
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        // Reads the table word at 134256240 + index*4 and dispatches on the
                        // address stored there. Which index maps to which result depends on the
                        // table contents. Any stored address other than the six known ones throws
                        // `SwitchError`.
                        ctx.R0 = (ctx.R0 << 2);
                        ctx.R1 = 134256240u;
                        uint temp_r0_10;
                        uint temp_r1_4;
                        uint temp_r0_11;
                        temp_r0_10 = ctx.R0;
                        temp_r1_4 = ctx.R1;
                        temp_r0_11 = temp_r0_10 + temp_r1_4;
                        ctx.C = (temp_r0_11 < temp_r0_10);
                        ctx.V = ((int)((temp_r0_10 ^ temp_r0_11) & (temp_r1_4 ^ temp_r0_11)) < 0);
                        ctx.R0 = temp_r0_11;
                        ctx.R0 = Loads.Word(ctx.R0, 0u);
                        uint temp_r0_12;
                        temp_r0_12 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        uint jswitch_0 = temp_r0_12 & ~(1u);
                        switch (jswitch_0) {
                            case 134256324u:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint temp_r0_13;
                                temp_r0_13 = 4u;
                                ctx.N = (((int) temp_r0_13) < 0);
                                ctx.Z = (temp_r0_13 == 0);
                                ctx.R0 = temp_r0_13;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            case 134256328u:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint temp_r0_14;
                                temp_r0_14 = 15u;
                                ctx.N = (((int) temp_r0_14) < 0);
                                ctx.Z = (temp_r0_14 == 0);
                                ctx.R0 = temp_r0_14;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            case 134256332u:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint temp_r0_15;
                                temp_r0_15 = 5u;
                                ctx.N = (((int) temp_r0_15) < 0);
                                ctx.Z = (temp_r0_15 == 0);
                                ctx.R0 = temp_r0_15;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            case 134256336u:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint temp_r0_16;
                                temp_r0_16 = 6u;
                                ctx.N = (((int) temp_r0_16) < 0);
                                ctx.Z = (temp_r0_16 == 0);
                                ctx.R0 = temp_r0_16;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            case 134256340u:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint temp_r0_17;
                                temp_r0_17 = 2u;
                                ctx.N = (((int) temp_r0_17) < 0);
                                ctx.Z = (temp_r0_17 == 0);
                                ctx.R0 = temp_r0_17;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            case 134256344u:
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                uint temp_r0_18;
                                temp_r0_18 = 7u;
                                ctx.N = (((int) temp_r0_18) < 0);
                                ctx.Z = (temp_r0_18 == 0);
                                ctx.R0 = temp_r0_18;
                                break;
                            default:
                                throw SwitchError("InterpretColorChar", 134256232u, temp_r0_12);
                        }
                    }
                } else {
                    // Returns R1 + 0, the byte minus 48, with flags set as by an add of zero.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint temp_r1;
                    uint temp_r1_2;
                    uint temp_r1_3;
                    temp_r1 = ctx.R1;
                    temp_r1_2 = 0u;
                    temp_r1_3 = temp_r1 + temp_r1_2;
                    ctx.N = ((int) temp_r1_3 < 0);
                    ctx.Z = (temp_r1_3 == 0);
                    ctx.C = (temp_r1_3 < temp_r1);
                    ctx.V = ((int)((temp_r1 ^ temp_r1_3) & (temp_r1_2 ^ temp_r1_3)) < 0);
                    ctx.R0 = temp_r1_3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint temp_r13_2 = ctx.R13;
            // The return address is popped into R1; R0 already holds the mapped value.
            ctx.R1 = Memory.Read32(temp_r13_2 + 0u, 0u);
            ctx.R13 = temp_r13_2 + 4u;
            uint temp_r1_5 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r1_5, (temp_r1_5 & 1u) != 0);
            if ((temp_r1_5 & ~(1u)) != temp_lr) {
                // A return target from 134256190 up to but not including 134256350 throws
                // `JumpError`; other mismatches go to `IndirectJump`.
                if (true && ((temp_r1_5 & ~(1u)) - 134256190u) < (134256350u - 134256190u)) {
                    throw JumpError("InterpretColorChar", 134256348u, temp_r1_5);
                }
                IndirectJump(ctx, temp_r1_5);
                return;
            }
        }
    }
}
