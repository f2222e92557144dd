/*
 * Emulated ARM-style routines that work on a RecompContext register file, reach memory through
 * Memory and Loads, and track time in Scheduler.Cycles. sub_80086C8 clips a two-axis start/length
 * range against limits read from a record at R0 + 72*R1. It then walks that range row by row,
 * AND-masking or zeroing 32-bit words in a buffer laid out as 8-row blocks of 32 bytes, and stores
 * in the record the lowest and highest row pointers it touched. sub_80087EC shifts its arguments
 * up one register, supplies a fixed first argument and calls sub_8008818. nullsub_176 only
 * returns. Each routine adds fetch cycles block by block, runs pending events once
 * Scheduler.NextEvent is reached, and finishes by jumping to a popped or link address.
 */
namespace RecompiledFuncs {
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::LibRecomp;
    using global::AGBModern;
    using static LibRecomp.Recomp;

    public static unsafe partial class Funcs
    {
        public static partial class Original
        {
            // 0x80086C8
            public static void sub_80086C8(RecompContext ctx)
            {
                // The entry link address, with bit 0 cleared, is kept so the final jump can tell a
                // plain return from a jump elsewhere.
                ulong ra = ctx.R14 & ~1u;

                // Cycles for the entry block are charged first, so any event that falls due is
                // handled before the body runs.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 2, 3, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // Pushes R4–R7 and LR as 20 bytes in ascending order; the epilogue pops them back
                // in the same layout.
                uint _80086C8_addr_0 = ctx.R13 - 20u;
                Memory.Write32(_80086C8_addr_0, ctx.R4);
                Memory.Write32(_80086C8_addr_0 + 4u, ctx.R5);
                Memory.Write32(_80086C8_addr_0 + 8u, ctx.R6);
                Memory.Write32(_80086C8_addr_0 + 12u, ctx.R7);
                Memory.Write32(_80086C8_addr_0 + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_80086C8_addr_0, 5);
                ctx.R13 = ctx.R13 - 20u;

                // R8–R10 are saved by copying them into R5–R7 and storing those; the restore at
                // the end comes back through R3–R5.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint _80086C8_addr_1 = ctx.R13 - 12u;
                Memory.Write32(_80086C8_addr_1, ctx.R5);
                Memory.Write32(_80086C8_addr_1 + 4u, ctx.R6);
                Memory.Write32(_80086C8_addr_1 + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_80086C8_addr_1, 3);
                ctx.R13 = ctx.R13 - 12u;
                // The second 12-byte drop makes room for locals at SP+0, SP+4 and SP+8 that the
                // row loop uses. The frame is now 44 bytes, so SP+44 and SP+48 are the caller's
                // first and second stack arguments.
                ctx.R13 = ctx.R13 - 12u;

                // Inputs from here on: R9 is the start on the first axis and [SP+44] is its
                // length. R3 is the start on the second axis and R7 (from SP+48) is its length.
                ctx.R9 = ctx.R2;
                ctx.R7 = Loads.Word(ctx.R13 + 48U, 408033362u);
                // R12 = R0 + R1*72, built as ((R1<<3)+R1)<<3; for example R1=2 gives R0+144.
                ctx.R2 = ctx.R1 << 3;
                ctx.R2 = ctx.R2 + ctx.R1;
                ctx.R2 = ctx.R2 << 3;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R12 = ctx.R0;
                ctx.R0 = ctx.R9;
                {
                    // Comparing with zero sets N and V; N==V means the value is signed
                    // non-negative.
                    uint __n = (uint)(0);
                    uint __r = (uint)(ctx.R0 - __n);
                    ctx.N = __r >> 31 != 0;
                    ctx.V = ((((ctx.R0 ^ __n) & (ctx.R0 ^ (uint)__r)) >> 31) != 0);
                }

                // A negative start is clipped to 0 and the overhang is taken off the length kept
                // at SP+44; start -3 with length 10 becomes start 0, length 7.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);

                    ctx.R1 = Loads.Word(ctx.R13 + 44U, 2433454347u);
                    ctx.R1 = ctx.R1 + ctx.R9;
                    Memory.Write32((uint)(ctx.R13 + 44U), ctx.R1);
                    ctx.R2 = 0;
                    ctx.R9 = ctx.R2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                {
                    uint __n = (uint)(0);
                    uint __r = (uint)(ctx.R3 - __n);
                    ctx.N = __r >> 31 != 0;
                    ctx.V = ((((ctx.R3 ^ __n) & (ctx.R3 ^ (uint)__r)) >> 31) != 0);
                }

                // The same clip on the second axis: a negative R3 is added into R7 and R3 becomes
                // 0.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    ctx.R7 = ctx.R7 + ctx.R3;
                    ctx.R3 = 0;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);

                ctx.R0 = Loads.Word(ctx.R13 + 44U, 1180976740u);
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R4 = ctx.R12;
                ctx.R5 = 4u;
                // The limit is 8 times the signed halfword at R12+4. If start+length exceeds it
                // (signed), the length is cut to limit-start; halfword 4 gives 32, so start 30
                // with length 5 becomes length 2.
                ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 1116226184u);
                ctx.R1 = ctx.R2 << 3;
                {
                    uint __n = (uint)(ctx.R1);
                    uint __r = (uint)(ctx.R0 - __n);
                    ctx.N = __r >> 31 != 0;
                    ctx.Z = __r == 0;
                    ctx.V = ((((ctx.R0 ^ __n) & (ctx.R0 ^ (uint)__r)) >> 31) != 0);
                }

                if (ctx.Z || (ctx.N != ctx.V))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);

                    ctx.R0 = ctx.R9;
                    ctx.R0 = ctx.R1 - ctx.R0;
                    Memory.Write32((uint)(ctx.R13 + 44U), ctx.R0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);

                // The same end clip on the second axis, using 8 times the signed halfword at
                // R12+8, rewrites R7 as limit-R3.
                ctx.R1 = ctx.R3 + ctx.R7;
                ctx.R4 = ctx.R12;
                ctx.R5 = (uint)(8u);
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 1115767425u);
                ctx.R0 = ctx.R0 << 3;
                {
                    uint __n = (uint)(ctx.R0);
                    uint __r = (uint)(ctx.R1 - __n);
                    ctx.N = __r >> 31 != 0;
                    ctx.Z = __r == 0;
                    ctx.V = ((((ctx.R1 ^ __n) & (ctx.R1 ^ (uint)__r)) >> 31) != 0);
                }

                if (ctx.Z || (ctx.N != ctx.V))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

                    ctx.R7 = ctx.R0 - ctx.R3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                // Adding 7 to a negative value before the arithmetic shift makes >>3 round toward
                // zero, like signed division by 8; -9 gives -2>>3 = -1 rather than -2.
                ctx.R1 = ctx.R3;
                {
                    uint __n = (uint)(0);
                    uint __r = (uint)(ctx.R3 - __n);
                    ctx.N = __r >> 31 != 0;
                    ctx.V = ((((ctx.R3 ^ __n) & (ctx.R3 ^ (uint)__r)) >> 31) != 0);
                }

                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

                    ctx.R1 = ctx.R3 + 7u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 1, 0, 1);

                ctx.R1 = (uint)((int)ctx.R1 >> 3);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                // R2 = (R3/8) * halfword at R12+4. The multiply is charged by cycles derived from
                // the R2 operand.
                ctx.R2 = ctx.R1 * ctx.R2;
                ctx.R0 = ctx.R9;
                {
                    uint __n = (uint)(0);
                    uint __r = (uint)(ctx.R0 - __n);
                    ctx.N = __r >> 31 != 0;
                    ctx.V = ((((ctx.R0 ^ __n) & (ctx.R0 ^ (uint)__r)) >> 31) != 0);
                }

                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

                    ctx.R0 = ctx.R0 + 7u;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);

                // Byte offset = (((R3/8)*W + R9/8)*8 + R3%8)*4, where W is the halfword at +4,
                // each 8-unit block spans 32 bytes and each row in it 4 bytes. For R3=10, R9=17,
                // W=4: (4+2)*8 = 48, plus 2 is 50, times 4 is 200.
                ctx.R0 = (uint)((int)ctx.R0 >> 3);
                ctx.R0 = ctx.R2 + ctx.R0;
                ctx.R0 = ctx.R0 << 3;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R3 - ctx.R1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 2;
                ctx.R2 = ctx.R12;
                // The buffer base comes from the word at R12+24. The jump enters at L_8008880,
                // which sets R5 = base + offset before the first row test.
                ctx.R1 = Loads.Word(ctx.R2 + 24U, 472521770u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                goto L_8008880;
// One pass per row. R5 points at the row's first word, and R7 counts the rows left.
L_8008790:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // Per-row working copies: R2 is the write pointer, R4 the length left and R6 the
                // current position.
                ctx.R2 = ctx.R5;
                ctx.R4 = Loads.Word(ctx.R13 + 44U, 1180780129u);
                ctx.R6 = ctx.R9;
                ctx.R1 = ctx.R12;
                // The word at R12+60 is replaced by R5 only when it is unsigned-greater (C set, Z
                // clear), so it keeps the lowest row pointer seen.
                ctx.R0 = Loads.Word(ctx.R1 + 60u, 3640711424u);
                {
                    uint __n = (uint)(ctx.R5);
                    uint __r = (uint)(ctx.R0 - __n);
                    ctx.Z = __r == 0;
                    ctx.C = ctx.R0 >= __n;
                }
                if (!ctx.C || ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(0, 1, 0, 0, 0);

                    Memory.Write32((uint)(ctx.R1 + 60u), ctx.R5);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);

                // R7-1, R3+1 and the word at R12+64 go to locals because the inner loop reuses R7,
                // R3 and R1.
                ctx.R0 = ctx.R7 - 1u;
                Memory.Write32(ctx.R13 + 4, ctx.R0);
                ctx.R3 = ctx.R3 + 1u;
                Memory.Write32(ctx.R13 + 8, ctx.R3);
                ctx.R1 = ctx.R12;
                ctx.R1 = Loads.Word(ctx.R1 + 64u, 489168168u);
                Memory.Write32(ctx.R13 + 0, ctx.R1);
                ctx.R0 = ctx.R5 + 4u;
                // R10 holds the pointer to the next row in the same block, 4 bytes on.
                ctx.R10 = ctx.R0;
                {
                    uint __n = (uint)(0);
                    uint __r = (uint)(ctx.R4 - __n);
                    ctx.N = __r >> 31 != 0;
                    ctx.Z = __r == 0;
                    ctx.V = ((((ctx.R4 ^ __n) & (ctx.R4 ^ (uint)__r)) >> 31) != 0);
                }

                // The inner loop runs only for a signed length above zero.
                if (ctx.Z || (ctx.N != ctx.V))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);

                    // R8 holds a fixed table address and R7 becomes the mask 7. Each pass writes
                    // one word, moves R2 on 32 bytes to the same row of the next block, and
                    // consumes R3 units.
                    ctx.R1 = 134973544u;
                    ctx.R8 = ctx.R1;
                    ctx.R7 = 7u;
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }

                        {
                            uint __n = (uint)(7u);
                            uint __r = (uint)(ctx.R4 - __n);
                            ctx.N = __r >> 31 != 0;
                            ctx.Z = __r == 0;
                            ctx.V = ((((ctx.R4 ^ __n) & (ctx.R4 ^ (uint)__r)) >> 31) != 0);
                        }

                        // A length of 7 or less uses table entry (R4&7)+8 and consumes all of R4,
                        // which ends the loop. R4=3 selects entry 11, at byte offset 44.
                        if (!ctx.Z && (ctx.N == ctx.V))
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 1, 1, 1);

                            ctx.R3 = ctx.R4;
                            ctx.R0 = ctx.R4;
                            ctx.R0 = ctx.R0 & ctx.R7;
                            ctx.R0 = ctx.R0 + 8u;
                            ctx.R0 = ctx.R0 << 2;
                            ctx.R0 = ctx.R0 + ctx.R8;
                            ctx.R1 = Loads.Word(ctx.R2, 1073823745u);
                            ctx.R0 = Loads.Word(ctx.R0, 3759071246u);
                            ctx.R1 = ctx.R1 & ctx.R0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_8008894;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                        // An unaligned position k = R6&7 uses table entry k and consumes 8-k. R6=5
                        // takes entry 5, consumes 3 and leaves R6 at 8.
                        ctx.R1 = ctx.R6;
                        ctx.R1 = ctx.R1 & ctx.R7;
                        ctx.Z = ctx.R1 == 0;

                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);

                            ctx.R0 = 8u;
                            ctx.R3 = ctx.R0 - ctx.R1;
                            ctx.R0 = ctx.R1 << 2;
                            ctx.R0 = ctx.R0 + ctx.R8;
                            ctx.R1 = Loads.Word(ctx.R2, 1073823745u);
                            ctx.R0 = Loads.Word(ctx.R0, 3758153728u);
                            ctx.R1 = ctx.R1 & ctx.R0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_8008894;
                        }
                        // Aligned with 8 or more left: R1 is still 0 from the AND, so the whole
                        // word is written as zero and 8 units are consumed.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

                        ctx.R3 = 8u;
L_8008894:
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);

                        Memory.Write32(ctx.R2 + 0, ctx.R1);
                        ctx.R2 = ctx.R2 + 32u;
                        ctx.R4 = ctx.R4 - ctx.R3;
                        ctx.R6 = ctx.R6 + ctx.R3;
                        {
                            uint __n = (uint)(0);
                            uint __r = (uint)(ctx.R4 - __n);
                            ctx.N = __r >> 31 != 0;
                            ctx.Z = __r == 0;
                            ctx.V = ((((ctx.R4 ^ __n) & (ctx.R4 ^ (uint)__r)) >> 31) != 0);
                        }

                        // The loop stops once the remaining length is zero or negative (signed).
                        if (ctx.Z || (ctx.N != ctx.V))
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);

                // Restores the row counter, the row index and the saved R12+64 word after the
                // inner loop has clobbered the registers.
                ctx.R7 = Loads.Word(ctx.R13 + 4, 2583730688u);
                ctx.R3 = Loads.Word(ctx.R13 + 8, 1118454442u);
                ctx.R2 = Loads.Word(ctx.R13 + 0, 3523334657u);
                // The word at R12+64 is replaced by R5 only when it is unsigned-lower, so it keeps
                // the highest row pointer seen.
                ctx.C = ctx.R2 >= ctx.R5;
                if (ctx.C)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    ctx.R4 = ctx.R12;
                    Memory.Write32(ctx.R4 + 64u, ctx.R5);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);

                // While R3&7 is nonzero the next row is in the same block, at R10. After every
                // eighth row the pointer instead moves a further 4 times the word at R12+32; a
                // word of 3 skips 12 more bytes.
                ctx.R5 = ctx.R10;
                ctx.R0 = 7u;
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.Z = ctx.R0 == 0;

                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_80087ba;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);

                ctx.R5 = ctx.R12;
                ctx.R0 = Loads.Word(ctx.R5 + 32u, 1179731537u);
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = ctx.R10;
L_8008880:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

                ctx.R5 = ctx.R1 + ctx.R0;
// Rows continue while R7 is signed-positive. R7 only falls through the R7-1 saved in the local at
// SP+4.
L_80087ba:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                {
                    uint __n = (uint)(0);
                    uint __r = (uint)(ctx.R7 - __n);
                    ctx.N = __r >> 31 != 0;
                    ctx.Z = __r == 0;
                    ctx.C = ctx.R7 >= __n;
                    ctx.V = ((((ctx.R7 ^ __n) & (ctx.R7 ^ (uint)__r)) >> 31) != 0);
                }

                if (!ctx.Z && (ctx.N == ctx.V))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8008790;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);

                // Epilogue: drops the locals, pops three words and moves them into R8–R10, pops
                // R4–R7, then pops the saved LR into R0.
                ctx.R13 = ctx.R13 + 12u;
                uint _8008896_addr_1 = ctx.R13;
                ctx.R3 = Memory.Read32(_8008896_addr_1, 1184974497u);
                ctx.R4 = Memory.Read32(_8008896_addr_1 + 4, 1184974497u);
                ctx.R5 = Memory.Read32(_8008896_addr_1 + 8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_8008896_addr_1, 3);
                ctx.R13 = _8008896_addr_1 + 12u;

                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;

                uint _8008896_addr_2 = ctx.R13;
                ctx.R4 = Memory.Read32(_8008896_addr_2, 1191200512u);
                ctx.R5 = Memory.Read32(_8008896_addr_2 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(_8008896_addr_2 + 8, 1191200512u);
                ctx.R7 = Memory.Read32(_8008896_addr_2 + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_8008896_addr_2, 4);
                ctx.R13 = _8008896_addr_2 + 16u;

                uint _8008896_addr_3 = ctx.R13;
                ctx.R0 = Memory.Read32(_8008896_addr_3, 3044062576u);
                ctx.R13 = _8008896_addr_3 + 4u;
                uint __pc = ctx.R0;
                // If the target matches the entry link address the method simply returns. A target
                // inside the address range checked here raises JumpError; any other target is
                // dispatched through IndirectJump.
                Scheduler.Cycles += CPUTiming.JumpCycles(__pc, (__pc & 0x1u) != 0);
                if ((__pc & ~1u) == (ra & ~1u))
                {
                    return;
                }
                if ((__pc & ~1u) >= 134252234u && (__pc & ~1u) <= 134252523u)
                {
                    throw Recomp.JumpError("sub_80086C8", (uint)134252522u, __pc);
                }
                Recomp.IndirectJump(ctx, __pc);
            }

            // 0x80087EC
            public static void sub_80087EC(RecompContext ctx)
            {
                ulong ra = ctx.R14 & ~1u;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 2, 3, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // Pushes R4–R6 and LR and reserves 8 bytes, so the frame is 24 bytes and SP+24 is
                // the caller's first stack argument.
                uint _80087EC_addr_0 = ctx.R13 - 16u;
                Memory.Write32(_80087EC_addr_0, ctx.R4);
                Memory.Write32(_80087EC_addr_0 + 4u, ctx.R5);
                Memory.Write32(_80087EC_addr_0 + 8u, ctx.R6);
                Memory.Write32(_80087EC_addr_0 + 12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_80087EC_addr_0, 4);
                ctx.R13 = ctx.R13 - 16u;
                ctx.R13 = ctx.R13 - 8u;

                // The call arguments are shifted: incoming R0–R2 move to R1–R3, incoming R3 and
                // the stack argument become the callee's stack arguments at SP+0 and SP+4, and R0
                // takes a fixed value.
                ctx.R4 = ctx.R0;
                ctx.R5 = ctx.R1;
                ctx.R6 = ctx.R2;
                ctx.R1 = Loads.Word(ctx.R13 + 24U, 2466288384u);
                ctx.R0 = 33715056u;
                Memory.Write32((uint)(ctx.R13 + 0U), ctx.R3);
                Memory.Write32((uint)(ctx.R13 + 4U), ctx.R1);
                ctx.R1 = ctx.R4;
                ctx.R2 = ctx.R5;
                ctx.R3 = ctx.R6;
                {
                    // Adding zero only copies R3 and sets N and Z from it. C and V always end
                    // false, because adding 0 can neither carry nor overflow.
                    uint __n = (uint)(0u);
                    uint __res = (uint)(ctx.R3 + __n);
                    ctx.N = __res >> 31 != 0;
                    ctx.Z = __res == 0;
                    ctx.C = __res < ctx.R3;
                    ctx.V = (((ctx.R3 ^ __res) & (__n ^ __res)) >> 31) != 0;
                    ctx.R3 = __res;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // LR is set to the return address with bit 0 set. If an unwind is in progress and
                // TryResumeAt does not resume here, the method leaves at once and skips its own
                // epilogue.
                ctx.R14 = 134252553u;
                Funcs.sub_8008818(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134252552u))
                {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);

                // Frees the 8-byte argument area, restores R4–R6, then pops the saved LR into R0
                // for the exit dispatch.
                ctx.R13 = ctx.R13 + 8u;
                uint _80087EC_addr_1 = ctx.R13 + 0;
                ctx.R4 = Memory.Read32(_80087EC_addr_1, 1191200512u);
                ctx.R5 = Memory.Read32(_80087EC_addr_1 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(_80087EC_addr_1 + 8, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_80087EC_addr_1, 3);
                ctx.R13 = ctx.R13 + 12u;

                uint _80087EC_addr_2 = ctx.R13;
                ctx.R0 = Memory.Read32(_80087EC_addr_2, 1936749424u);
                ctx.R13 = _80087EC_addr_2 + 4u;
                uint __pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__pc, (__pc & 0x1u) != 0);
                if ((__pc & ~1u) == (ra & ~1u))
                {
                    return;
                }
                // The same exit rule as above: return on a match, JumpError for a target in this
                // method's checked range, IndirectJump otherwise.
                if ((__pc & ~1u) >= 134252526u && (__pc & ~1u) <= 134252563u)
                {
                    throw Recomp.JumpError("sub_80087EC", (uint)134252558u, __pc);
                }
                Recomp.IndirectJump(ctx, __pc);
            }

            // 0x8008820
            public static void nullsub_176(RecompContext ctx)
            {
                // Only charges one fetch plus the jump cycles, then leaves through R14. R14 is
                // read again after event handling, so the method returns directly unless that
                // handling changed R14, in which case the new target goes through IndirectJump.
                ulong ra = ctx.R14 & ~1u;

                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                uint __pc = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(__pc, (__pc & 0x1u) != 0);
                if ((__pc & ~1u) == (ra & ~1u))
                {
                    return;
                }
                Recomp.IndirectJump(ctx, __pc);
            }
        }
    }
}
