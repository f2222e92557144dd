/*
 * Advances a small state machine kept in the byte block at 33742072, then builds a packed value in
 * R0 from that block and from the word read at 67109160. The byte at offset 1 picks the path. A
 * value of 0 tests offset 20 and may rewrite several fixed addresses before moving to state 1. A
 * value of 1 runs a counter at offset 10, and 2 goes straight to two calls that receive the entry
 * R1 and R0. sub_800D944, the second call, sets offset 20 to minus one, which is what the state-0
 * path tests for.
 */
using System;

using AGBModern;

using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes arguments in R0 and R1 and leaves its result in R0. R4-R8 are saved in a 24-byte
        /// stack frame and restored before leaving through the saved R14.
        /// </summary>
        public static void sub_800D820(RecompContext ctx) {
            // origin is the incoming R14 with bit 0 cleared; the exit compares the popped target
            // against it to choose between a plain return and IndirectJump.
            uint origin = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 4, 3, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            // Stores R4-R7 and R14 at ascending addresses in the 20 bytes below sp; the epilogue
            // pops them in this order after first popping R8.
            uint ea = unchecked(sp - 20);
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(unchecked(ea + 4), ctx.R5);
            Memory.Write32(unchecked(ea + 8), ctx.R6);
            Memory.Write32(unchecked(ea + 12), ctx.R7);
            Memory.Write32(unchecked(ea + 16), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 5);
            ctx.R13 = unchecked(sp - 20);
            // R8 is pushed on its own through R7, so it lands in the lowest slot and is the first
            // value popped at exit.
            ctx.R7 = ctx.R8;
            uint sp_1 = ctx.R13;
            Memory.Write32(unchecked(sp_1 - 4), ctx.R7);
            ctx.R13 = unchecked(sp_1 - 4);
            // The entry R0 is kept in R8, which is restored on exit and later passed to
            // sub_800D944. The entry R1 is kept in R12 and later passed to sub_800D9B8.
            ctx.R8 = ctx.R0;
            ctx.R12 = ctx.R1;
            ctx.R5 = 67109160;
            // R6 keeps the word from 67109160 for the whole method and is not reloaded after the
            // byte at R5 + 1 is rewritten below.
            ctx.R6 = Loads.Word(ctx.R5 + 0, 2017622082u);
            ctx.R0 = 33742072;
            // R2 is the state byte at offset 1 of the block. R7 keeps the block base for the
            // state-0 path.
            ctx.R2 = Memory.Read8(ctx.R0 + 1, 704719361u);
            ctx.R7 = ctx.R0;
            {
                var c = ctx.R2 - 1;
                ctx.Z = c == 0u;
            }
            // These flags stand in for jumps. runStateCheck runs the offset-10 counter and
            // runCalls runs the two calls; if both stay false, control goes straight to building
            // the result.
            bool runStateCheck = false;
            bool runCalls = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                runStateCheck = true;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    var a = ctx.R2;
                    var b = 1u;
                    var c = a - b;
                    ctx.N = (int)c < 0;
                    ctx.Z = c == 0u;
                    ctx.V = (int)((a ^ b) & (a ^ c)) < 0;
                }
                bool checkLink = false;
                // This is a signed greater-than test against 1, so for a byte it means 2 to 255.
                // Only 2 sets runCalls, while 3 and above skip both blocks.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        var a = ctx.R2;
                        var b = 2u;
                        var c = a - b;
                        ctx.N = (int)c < 0;
                        ctx.Z = c == 0u;
                        ctx.C = a >= b;
                        ctx.V = (int)((a ^ b) & (a ^ c)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        runCalls = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        var c = ctx.R2;
                        ctx.Z = c == 0u;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        checkLink = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // State 0 compares the word at offset 20 with minus one (0u - 1). Any other value
                // leaves setState true, so the state becomes 1 and the counter runs in the same
                // call. Minus one leads on to the tests of R6.
                if (checkLink) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R7 + 20, 1111507520u);
                    ctx.R0 = 1;
                    ctx.R0 = 0u - ctx.R0;
                    {
                        var c = ctx.R1 - ctx.R0;
                        ctx.Z = c == 0u;
                    }
                    bool setState = true;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = 136;
                        ctx.R4 = ctx.R6;
                        // R6 & 136 must equal exactly 8, meaning bit 3 set and bit 7 clear.
                        // Otherwise setState is cleared and the state byte stays 0.
                        ctx.R4 = ctx.R4 & ctx.R0;
                        {
                            var c = ctx.R4 - 8;
                            ctx.Z = c == 0u;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            setState = false;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                            ctx.R1 = 4;
                            ctx.R0 = ctx.R6;
                            // This takes bit 2 of R6; the shift pair keeps only the low byte,
                            // which leaves 0 or 4 unchanged. If the bit is set, the state moves to
                            // 1 without the writes below.
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R0 = ctx.R0 >> 24;
                            {
                                var c = ctx.R0;
                                ctx.Z = c == 0u;
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 8 + CPUTiming.ROMFetch(8, 10, 6, 9, 2);
                                // With bit 2 clear, 0 is written to 67109384 before the
                                // read-modify-writes of the halfword at 67109376, and 1 is written
                                // after them. That halfword first has bit 7 cleared with 65407 and
                                // then bit 6 set with 64, each as a separate read and write.
                                ctx.R3 = 67109384;
                                Memory.Write16(ctx.R3 + 0, (ushort)ctx.R0);
                                ctx.R2 = 67109376;
                                ctx.R1 = Loads.Halfword(ctx.R2 + 0, 1074282504u);
                                ctx.R0 = 65407;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                Memory.Write16(ctx.R2 + 0, (ushort)ctx.R0);
                                ctx.R0 = Loads.Halfword(ctx.R2 + 0, 1124614920u);
                                ctx.R1 = 64;
                                ctx.R0 = ctx.R0 | ctx.R1;
                                Memory.Write16(ctx.R2 + 0, (ushort)ctx.R0);
                                ctx.R0 = 1;
                                Memory.Write16(ctx.R3 + 0, (ushort)ctx.R0);
                                // 0u - 65 equals ~64, so this clears bit 6 of the byte at R5 + 1
                                // and keeps the other bits.
                                ctx.R1 = Memory.Read8(ctx.R5 + 1, 1111507520u);
                                ctx.R0 = 65;
                                ctx.R0 = 0u - ctx.R0;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                Memory.Write8(ctx.R5 + 1, (byte)ctx.R0);
                                ctx.R1 = 67109378;
                                ctx.R0 = 192;
                                Memory.Write16(ctx.R1 + 0, (ushort)ctx.R0);
                                // 67109378 - 246 gives 67109132, the word that receives 45564.
                                ctx.R1 = ctx.R1 - 246;
                                ctx.R0 = 45564;
                                Memory.Write32(ctx.R1 + 0, ctx.R0);
                                // R4 still holds R6 & 136, which is 8 here, so offset 0 becomes 8;
                                // the result builder adds 128 whenever it reads 8 there.
                                Memory.Write8(ctx.R7 + 0, (byte)ctx.R4);
                            }
                        }
                    }
                    // This is reached when offset 20 was not minus one, or after the bit-2 test on
                    // either outcome. It sets state 1 and falls into the counter.
                    if (setState) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R0 = 1;
                        Memory.Write8(ctx.R7 + 1, (byte)ctx.R0);
                        runStateCheck = true;
                    }
                }
            }
            // If offset 2 is zero, nothing changes. Otherwise offset 10 is compared unsigned with
            // 7: values 0 to 7 are incremented and stored, and values above 7 write state 2. For
            // example, 7 becomes 8, and the next call sees 8 > 7 and switches to state 2. In every
            // case runCalls follows.
            if (runStateCheck) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R1 = 33742072;
                ctx.R0 = Memory.Read8(ctx.R1 + 2, 3491024916u);
                {
                    var a = ctx.R0;
                    var b = 0u;
                    var c = a - b;
                    ctx.N = (int)c < 0;
                    ctx.Z = c == 0u;
                    ctx.C = a >= b;
                    ctx.V = (int)((a ^ b) & (a ^ c)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R1 + 10, 3624917007u);
                    {
                        var a = ctx.R0;
                        var b = 7u;
                        var c = a - b;
                        ctx.Z = c == 0u;
                        ctx.C = a >= b;
                        ctx.V = (int)((a ^ b) & (a ^ c)) < 0;
                    }
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        {
                            var c = 2u;
                            ctx.N = (int)c < 0;
                            ctx.Z = c == 0u;
                            ctx.R0 = c;
                        }
                        Memory.Write8(ctx.R1 + 1, (byte)ctx.R0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        {
                            var a = ctx.R0;
                            var b = 1u;
                            var c = a + b;
                            ctx.N = (int)c < 0;
                            ctx.Z = c == 0u;
                            ctx.C = c < a;
                            ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
                            ctx.R0 = c;
                        }
                        Memory.Write8(ctx.R1 + 10, (byte)ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                runCalls = true;
            }
            // R14 is set to a value with bit 0 set before each call. If the callee leaves the
            // context unwinding and TryResumeAt rejects that value minus one, this method returns
            // at once and skips its epilogue.
            if (runCalls) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R12 is read before the first call, so whatever that callee does to R12 cannot
                // affect it.
                ctx.R0 = ctx.R12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134273251;
                Funcs.sub_800D9B8(ctx);
                if (IsUnwinding && !TryResumeAt(134273250u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R8 holds the entry R0, which sub_800D944 forwards unchanged to CpuSet.
                ctx.R0 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134273257;
                Funcs.sub_800D944(ctx);
                if (IsUnwinding && !TryResumeAt(134273256u)) return;
            }
            // Every path reaches this point. The byte at offset 11 is incremented and stored as a
            // byte, so 255 wraps to 0.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 2, 3, 3, 2);
            ctx.R1 = 33742072;
            ctx.R0 = Memory.Read8(ctx.R1 + 11, 1925739208u);
            ctx.R0 = ctx.R0 + 1;
            Memory.Write8(ctx.R1 + 11, (byte)ctx.R0);
            ctx.R3 = Memory.Read8(ctx.R1 + 3, 33686018u);
            ctx.R0 = Memory.Read8(ctx.R1 + 2, 2013820936u);
            // Offset 2 fills bits 8-15 and offset 3 fills bits 0-7. 128 is ORed in when offset 0
            // equals 8.
            ctx.R2 = ctx.R0 << 8;
            ctx.R0 = Memory.Read8(ctx.R1 + 0, 671623176u);
            ctx.R7 = ctx.R1;
            {
                var c = ctx.R0 - 8;
                ctx.Z = c == 0u;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = ctx.R3;
                ctx.R0 = ctx.R0 | ctx.R2;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 | ctx.R2;
                ctx.R0 = ctx.R0 | ctx.R3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R2 = ctx.R0;
            ctx.R0 = Memory.Read8(ctx.R7 + 9, 3489845250u);
            {
                var c = ctx.R0;
                ctx.Z = c == 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // A nonzero offset 9 adds 128 << 5, which is 4096.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 << 5;
                ctx.R2 = ctx.R2 | ctx.R0;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R7 + 10, 62981057u);
            // Offset 10 >> 3 is placed from bit 15 upward. R6 << 26 >> 30 extracts bits 4-5 of R6
            // as a value from 0 to 3.
            ctx.R0 = ctx.R0 >> 3;
            ctx.R1 = ctx.R0 << 15;
            ctx.R0 = ctx.R6 << 26;
            ctx.R0 = ctx.R0 >> 30;
            {
                var a = ctx.R0;
                var b = 1u;
                var c = a - b;
                ctx.Z = c == 0u;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ c)) < 0;
            }
            // This is an unsigned lower-or-same test against 1, so values 0 and 1 take this leg.
            // Adding 0 only copies R2 into R0.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    var a = ctx.R2;
                    var b = 0u;
                    var c = a + b;
                    ctx.C = c < a;
                    ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
                    ctx.R0 = c;
                }
                {
                    var c = ctx.R0 | ctx.R1;
                    ctx.N = (int)c < 0;
                    ctx.Z = c == 0u;
                    ctx.R0 = c;
                }
            } else {
                // Values 2 and 3 add 128 << 6 = 8192. Example: offsets 0 = 8, 2 = 3, 3 = 5, 9 = 1
                // and 10 = 16, with R6 bits 4-5 = 2. That gives 768 | 128 | 5 = 901, plus 4096
                // makes 4997, then 2 << 15 = 65536 and 8192 are added, so R0 = 78725.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 128;
                {
                    var shifted = ctx.R0 << 6;
                    ctx.C = (ctx.R0 & 67108864) != 0;
                    ctx.R0 = shifted;
                }
                ctx.R0 = ctx.R0 | ctx.R1;
                {
                    var c = ctx.R0 | ctx.R2;
                    ctx.N = (int)c < 0;
                    ctx.Z = c == 0u;
                    ctx.R0 = c;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // The epilogue pops 24 bytes: R8 first by way of R3, then R4-R7, then the saved R14
            // into R1 as the target. R0 keeps the result.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            uint sp_2 = ctx.R13;
            ctx.R3 = Memory.Read32(sp_2 + 0, 3169893616u);
            ctx.R13 = sp_2 + 4;
            ctx.R8 = ctx.R3;
            uint sp_3 = ctx.R13;
            ctx.R4 = Memory.Read32(sp_3 + 0, 1191724808u);
            ctx.R5 = Memory.Read32(sp_3 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(sp_3 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(sp_3 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_3, 4);
            ctx.R13 = sp_3 + 16;
            uint sp_4 = ctx.R13;
            ctx.R1 = Memory.Read32(sp_4 + 0, 3039868208u);
            ctx.R13 = sp_4 + 4;
            uint tgt_0800daa8 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tgt_0800daa8, (tgt_0800daa8 & 1) != 0u);
            // A target equal to origin falls out as a plain return. Otherwise, with bit 0 cleared,
            // a target in the 290 values starting at 134273058 throws JumpError. Because the
            // subtraction is unsigned, targets below that start wrap and fail the test, and they
            // go to IndirectJump like all others.
            if ((tgt_0800daa8 & ~1u) != origin) {
                if ((tgt_0800daa8 & ~1u) - 134273058 < 290) {
                    throw JumpError("sub_800D820", 134273346, tgt_0800daa8);
                }
                IndirectJump(ctx, tgt_0800daa8);
                return;
            }
        }
    }
}
