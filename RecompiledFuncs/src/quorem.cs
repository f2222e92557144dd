/*
 * Runs a guest Thumb routine in C# that divides the multi-word number b (pointer in R0) by S
 * (pointer in R1), subtracts that multiple of S from b in place, and returns the quotient in R0.
 * Each number keeps its word count at offset 0x10 and its 32-bit words from offset 0x14, lowest
 * word first. The quotient estimate comes from __udivsi3 on the two top words. The product is
 * subtracted in 16-bit halves with a running carry and borrow, and zero top words are then trimmed
 * from b's count. Finally __mcmp decides whether one more S is subtracted, raising the quotient by
 * one. Guest registers and flags live in ctx, stack traffic goes through Memory, and blocks charge
 * Scheduler.Cycles, calling Recomp.HandleEvents once the next event is due.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects R0 = b, R1 = S, R13 = guest stack and R14 = return address, and leaves the
        /// quotient in R0. It restores R4–R10 from the stack before leaving.
        /// </summary>
        public static void quorem(RecompContext ctx) {
            // The entry return address without its Thumb bit is kept so the final pop can tell a
            // plain return to the caller from any other jump.
            uint addr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 3, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Emulates push {r4-r7, lr}: five words go below the old SP, with the lowest
                // register at the lowest address, and SP moves only after every store. The refund
                // from SequentialSaving offsets the charge for a five-word sequential transfer.
                uint __v = ctx.R13;
                __v -= 20u;
                Memory.Write32(__v, ctx.R4);
                Memory.Write32(__v + 4, ctx.R5);
                Memory.Write32(__v + 8, ctx.R6);
                Memory.Write32(__v + 12, ctx.R7);
                Memory.Write32(__v + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__v, 5);
                ctx.R13 = __v;
            }
            // Thumb push only takes low registers, so R8–R10 are copied into R5–R7 to be saved.
            // The epilogue reverses this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                uint __v = ctx.R13;
                __v -= 12u;
                Memory.Write32(__v, ctx.R5);
                Memory.Write32(__v + 4, ctx.R6);
                Memory.Write32(__v + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__v, 3);
                ctx.R13 = __v;
            }
            // The frame is 0x18 bytes: +0 b, +4 S, +8 quotient, +0xC pointer to S's top word,
            // +0x10 start of b's words, +0x14 start of S's words.
            ctx.R13 -= 0x18;
            Memory.Write32(ctx.R13 + 0x00, ctx.R0);
            Memory.Write32(ctx.R13 + 0x04, ctx.R1);
            // Both word counts are loaded, and the flags block below compares b's count with S's.
            ctx.R7 = Loads.Word(ctx.R1 + 0x10, 1119371960u);
            ctx.R0 = Loads.Word(ctx.R0 + 0x10, 3657554433u);
            {
                uint __a = ctx.R0;
                uint __b = ctx.R7;
                uint __r = __a - __b;
                ctx.N = (int)__r < 0;
                ctx.C = __a >= __b;
                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
            }
            // N != V after the subtraction means b's count is less than S's as signed values. The
            // quotient is then 0 and b is left untouched, with flags set as a movs of 0 would set
            // them.
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(9, 1, 4, 1, 3);
                // R8 = start of S's words. R7 becomes n = count − 1, the index of the top word. R1
                // points at S's top word and is saved at +0xC as the loop limit.
                ctx.R0 = Loads.Word(ctx.R13 + 0x04, 1182811776u);
                ctx.R0 += 0x14;
                ctx.R8 = ctx.R0;
                ctx.R7 -= 1;
                ctx.R0 = ctx.R7 << 2;
                ctx.R1 = ctx.R8;
                ctx.R1 = ctx.R1 + ctx.R0;
                Memory.Write32(ctx.R13 + 0x0C, ctx.R1);
                // R4 walks b's words from the bottom, and R5 stays on b's word at the same top
                // index n.
                ctx.R4 = Loads.Word(ctx.R13 + 0x00, 405084197u);
                ctx.R4 += 0x14;
                ctx.R5 = ctx.R4 + ctx.R0;
                // The divisor is S's top word plus one, so the estimate never exceeds the true
                // digit: q·S ≤ q·(top+1)·2^(32n) ≤ b. For example, top words 10 and 3 give q = 10
                // / 4 = 2.
                ctx.R1 = Loads.Word(ctx.R1, 1747609642u);
                {
                    uint __a = ctx.R1;
                    uint __b = 1u;
                    uint __r = __a + __b;
                    ctx.N = (int)__r < 0;
                    ctx.Z = __r == 0u;
                    ctx.C = __r < __a;
                    ctx.V = (int)((__a ^ __r) & (__b ^ __r)) < 0;
                    ctx.R1 = __r;
                }
                ctx.R2 = Loads.Word(ctx.R5, 1179666000u);
                ctx.R10 = ctx.R2;
                ctx.R0 = ctx.R10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 of the return address marks Thumb state. __udivsi3 takes the dividend in
                // R0 and the divisor in R1, and returns the quotient in R0.
                ctx.R14 = 0x080B3C20u | 1;
                __udivsi3(ctx);
                // If the runtime is unwinding after the call, execution continues only when
                // TryResumeAt accepts this return address; otherwise the method returns at once.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B3C20u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 2, 1, 0);
                // The quotient and both word-start pointers are kept in the frame because the
                // registers holding them are reused. The pointers are needed again by the trimming
                // and by the second pass.
                Memory.Write32(ctx.R13 + 0x08, ctx.R0);
                ctx.R3 = ctx.R8;
                Memory.Write32(ctx.R13 + 0x14, ctx.R3);
                Memory.Write32(ctx.R13 + 0x10, ctx.R4);
                {
                    uint __a = ctx.R0;
                    uint __b = 0u;
                    uint __r = __a - __b;
                    ctx.N = (int)__r < 0;
                    ctx.Z = __r == 0u;
                    ctx.C = __a >= __b;
                    ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                }
                // A zero estimate skips the multiply-and-subtract pass, but the __mcmp correction
                // still runs.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    // In this loop, R6 is the signed borrow, R9 the product carry and R12 the
                    // 16-bit mask. R8 walks S and R4 walks b.
                    ctx.R6 = 0u;
                    ctx.R9 = ctx.R6;
                    ctx.R0 = 0xFFFFu;
                    ctx.R12 = ctx.R0;
                    while (true) {
                        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(22, 1, 8, 2, 7);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // Post-increment load: R8 is advanced before the read, so the loop test
                        // below sees the pointer past the word just used.
                        ctx.R2 = ctx.R8;
                        ctx.R2 += 4;
                        ctx.R8 = ctx.R2;
                        ctx.R2 -= 4;
                        {
                            uint __a = ctx.R2;
                            uint __b = __a;
                            ctx.R1 = Memory.Read32(__b, 1180911203u);
                            ctx.R2 = __a + 4;
                        }
                        // The product of q and the S word is formed in halves. ys = low·q + carry,
                        // z = high·q + (ys >> 16), and the new carry is z >> 16. For S word
                        // 0x00020003 with q = 5 and carry 0, ys = 15, z = 10 and the carry stays
                        // 0.
                        ctx.R0 = ctx.R1;
                        ctx.R3 = ctx.R12;
                        ctx.R0 = ctx.R0 & ctx.R3;
                        ctx.R2 = Loads.Word(ctx.R13 + 0x08, 1179338315u);
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                        ctx.R0 = ctx.R2 * ctx.R0;
                        ctx.R3 = ctx.R9;
                        ctx.R2 = ctx.R0 + ctx.R3;
                        ctx.R0 = ctx.R1 >> 16;
                        ctx.R3 = Loads.Word(ctx.R13 + 0x08, 1129923417u);
                        ctx.R1 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                        ctx.R1 = ctx.R3 * ctx.R1;
                        ctx.R0 = ctx.R2 >> 16;
                        ctx.R3 = ctx.R1 + ctx.R0;
                        ctx.R0 = ctx.R3 >> 16;
                        ctx.R9 = ctx.R0;
                        // Low half: (b & 0xFFFF) − (ys & 0xFFFF) + borrow. An arithmetic shift by
                        // 16 turns a negative result into a borrow of −1 for the high half.
                        ctx.R0 = Loads.Word(ctx.R4, 1074282504u);
                        ctx.R1 = ctx.R12;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.R2 = ctx.R2 & ctx.R1;
                        ctx.R0 = ctx.R0 - ctx.R2;
                        ctx.R2 = ctx.R0 + ctx.R6;
                        ctx.R6 = (uint)((int)ctx.R2 >> 16);
                        // High half: (b >> 16) − (z & 0xFFFF) + borrow. For b word 0x000B0005 and
                        // the ys, z above, the low half is 5 − 15 = −10, stored as 0xFFF6 with
                        // borrow −1. The high half is 0xB − 10 − 1 = 0.
                        ctx.R0 = Loads.Word(ctx.R4, 1180714592u);
                        ctx.R1 = ctx.R0 >> 16;
                        ctx.R0 = ctx.R12;
                        ctx.R3 = ctx.R3 & ctx.R0;
                        ctx.R1 = ctx.R1 - ctx.R3;
                        ctx.R0 = ctx.R1 + ctx.R6;
                        ctx.R6 = (uint)((int)ctx.R0 >> 16);
                        // The high-half result is written to offset 0 and the low-half result to
                        // offset 2 of the current b word.
                        Memory.Write16(ctx.R4 + 0x00, (ushort)ctx.R0);
                        Memory.Write16(ctx.R4 + 0x02, (ushort)ctx.R2);
                        ctx.R4 = ctx.R4 + 4;
                        ctx.R1 = Loads.Word(ctx.R13 + 0x0C, 3654801879u);
                        {
                            uint __a = ctx.R8;
                            uint __b = ctx.R1;
                            uint __r = __a - __b;
                            ctx.Z = __r == 0u;
                            ctx.C = __a >= __b;
                        }
                        // C && !Z is unsigned "higher": the loop ends once the advanced S pointer
                        // passes S's top word, so all n + 1 words are processed.
                        if (ctx.C && !ctx.Z) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R5 still points at the top dividend word, so the value after the subtraction
                    // is read from it.
                    ctx.R2 = Loads.Word(ctx.R5, 0u);
                    {
                        uint __a = ctx.R2;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0u;
                        ctx.C = __a >= __b;
                        ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                    }
                    // A nonzero top word means b's count stays as it was. A zero top word leads
                    // into the trimming loop.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                        // The trimming loop steps R5 down from the top word and lowers n for each
                        // zero word, stopping at b's first word or at a nonzero word. For example,
                        // with n = 3, words [3] and [2] zero and word [1] = 5, n ends at 2.
                        ctx.R4 = Loads.Word(ctx.R13 + 0x10, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R5 -= 4;
                            {
                                uint __a = ctx.R5;
                                uint __b = ctx.R4;
                                uint __r = __a - __b;
                                ctx.N = (int)__r < 0;
                                ctx.Z = __r == 0u;
                                ctx.C = __a >= __b;
                                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                            }
                            // !C || Z means R5 ≤ R4 unsigned, so b's lowest word is never examined
                            // and the count cannot fall below one.
                            if (!ctx.C || ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R5, 3505967352u);
                            {
                                uint __a = ctx.R0;
                                uint __b = 0u;
                                uint __r = __a - __b;
                                ctx.N = (int)__r < 0;
                                ctx.Z = __r == 0u;
                                ctx.C = __a >= __b;
                                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                            }
                            if (!ctx.Z) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R7 -= 1;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                        ctx.R3 = Loads.Word(ctx.R13 + 0x00, 2550175744u);
                        // The trimmed n is written back as b's word count.
                        Memory.Write32(ctx.R3 + 0x10, ctx.R7);
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                // __mcmp is called with b and S and returns its result in R0. A negative result
                // skips the correction; zero or positive subtracts S once more.
                ctx.R0 = Loads.Word(ctx.R13 + 0x00, 4026724354u);
                ctx.R1 = Loads.Word(ctx.R13 + 0x04, 4170315921u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080B3CAEu | 1;
                __mcmp(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B3CAEu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint __a = ctx.R0;
                    uint __b = 0u;
                    uint __r = __a - __b;
                    ctx.N = (int)__r < 0;
                    ctx.Z = __r == 0u;
                    ctx.C = __a >= __b;
                    ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                }
                // N != V against 0 is a signed negative test on the __mcmp result.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 3, 1, 3);
                    // The stored quotient is raised by one. Even when the estimate was 0, this
                    // step can make the returned quotient 1.
                    ctx.R0 = Loads.Word(ctx.R13 + 0x08, 2416087042u);
                    ctx.R0 = ctx.R0 + 1u;
                    Memory.Write32(ctx.R13 + 0x08, ctx.R0);
                    ctx.R6 = 0u;
                    ctx.R9 = ctx.R6;
                    ctx.R4 = Loads.Word(ctx.R13 + 0x10, 1183336072u);
                    ctx.R1 = Loads.Word(ctx.R13 + 0x14, 12189882u);
                    ctx.R8 = ctx.R1;
                    // R10 = n·4 uses n after any trimming above, so the top-word check below sees
                    // b's current top word.
                    ctx.R2 = ctx.R7 << 2;
                    ctx.R10 = ctx.R2;
                    ctx.R5 = 0xFFFFu;
                    // This pass is the same subtract loop with a multiplier of 1, so it does no
                    // multiply: ys = low + carry and z = high + (ys >> 16). R5 holds the mask
                    // here.
                    while (true) {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(23, 1, 4, 1, 3);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R3 = ctx.R8;
                        ctx.R3 += 4;
                        ctx.R8 = ctx.R3;
                        ctx.R3 -= 4;
                        {
                            uint __a = ctx.R3;
                            uint __b = __a;
                            ctx.R1 = Memory.Read32(__b, 1076379688u);
                            ctx.R3 = __a + 4;
                        }
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 & ctx.R5;
                        ctx.R3 = ctx.R9;
                        ctx.R2 = ctx.R0 + ctx.R3;
                        ctx.R1 = ctx.R1 >> 16;
                        ctx.R0 = ctx.R2 >> 16;
                        ctx.R3 = ctx.R1 + ctx.R0;
                        ctx.R0 = ctx.R3 >> 16;
                        ctx.R9 = ctx.R0;
                        ctx.R1 = Loads.Word(ctx.R4, 1076379688u);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 & ctx.R5;
                        ctx.R2 = ctx.R2 & ctx.R5;
                        ctx.R0 = ctx.R0 - ctx.R2;
                        ctx.R2 = ctx.R0 + ctx.R6;
                        ctx.R6 = (uint)((int)ctx.R2 >> 16);
                        ctx.R1 = ctx.R1 >> 16;
                        ctx.R3 = ctx.R3 & ctx.R5;
                        ctx.R1 = ctx.R1 - ctx.R3;
                        ctx.R0 = ctx.R1 + ctx.R6;
                        ctx.R6 = (uint)((int)ctx.R0 >> 16);
                        Memory.Write16(ctx.R4 + 0x00, (ushort)ctx.R0);
                        Memory.Write16(ctx.R4 + 0x02, (ushort)ctx.R2);
                        ctx.R4 = ctx.R4 + 4;
                        ctx.R1 = Loads.Word(ctx.R13 + 0x0C, 3655326175u);
                        {
                            uint __a = ctx.R8;
                            uint __b = ctx.R1;
                            uint __r = __a - __b;
                            ctx.Z = __r == 0u;
                            ctx.C = __a >= __b;
                        }
                        if (ctx.C && !ctx.Z) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    // R5 is rebuilt from the saved start of b's words, because it was reused as
                    // the mask.
                    ctx.R4 = Loads.Word(ctx.R13 + 0x10, 413472933u);
                    ctx.R2 = ctx.R10;
                    ctx.R5 = ctx.R4 + ctx.R2;
                    ctx.R0 = Loads.Word(ctx.R5, 3507278092u);
                    {
                        uint __a = ctx.R0;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0u;
                        ctx.C = __a >= __b;
                        ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                    }
                    // Zero top words after the correction are trimmed in the same way as after the
                    // first pass.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R5 -= 4;
                            {
                                uint __a = ctx.R5;
                                uint __b = ctx.R4;
                                uint __r = __a - __b;
                                ctx.N = (int)__r < 0;
                                ctx.Z = __r == 0u;
                                ctx.C = __a >= __b;
                                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                            }
                            if (!ctx.C || ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R5, 3505967352u);
                            {
                                uint __a = ctx.R0;
                                uint __b = 0u;
                                uint __r = __a - __b;
                                ctx.N = (int)__r < 0;
                                ctx.Z = __r == 0u;
                                ctx.C = __a >= __b;
                                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                            }
                            if (!ctx.Z) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R7 -= 1;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                        ctx.R3 = Loads.Word(ctx.R13 + 0x00, 2550306818u);
                        // The count after the second trimming is stored into b.
                        Memory.Write32(ctx.R3 + 0x10, ctx.R7);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                // The result comes from the frame slot, so it holds the estimate plus any
                // correction.
                ctx.R0 = Loads.Word(ctx.R13 + 0x08, 3157834808u);
            }
            // In the epilogue, the early-return path joins here with R0 = 0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // The frame is dropped, then pop {r3-r5} brings back the saved R8–R10 values.
            ctx.R13 += 0x18;
            {
                uint __a = ctx.R13;
                uint __b = __a;
                ctx.R3 = Memory.Read32(__b, 1184974497u);
                ctx.R4 = Memory.Read32(__b + 4, 1184974497u);
                ctx.R5 = Memory.Read32(__b + 8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__b, 3);
                ctx.R13 = __a + 12;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                // Emulates pop {r4-r7, pc}: four registers are restored and the fifth word is the
                // return target, charged through JumpCycles.
                uint __a = ctx.R13;
                uint __b = __a;
                ctx.R4 = Memory.Read32(__b, 1180124759u);
                ctx.R5 = Memory.Read32(__b + 4, 1180124759u);
                ctx.R6 = Memory.Read32(__b + 8, 1180124759u);
                ctx.R7 = Memory.Read32(__b + 12, 1180124759u);
                uint __c = Memory.Read32(__b + 16, 1180124759u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__b, 5);
                ctx.R13 = __a + 20;
                Scheduler.Cycles += CPUTiming.JumpCycles(__c, true);
                // Returning to the entry R14 just ends the method, which hands control back to the
                // caller.
                if ((__c & ~1u) != addr) {
                    // Other targets that fall in [0x080B3BE2, 0x080B3BE2 + 0x15A), which holds
                    // this routine's own call return addresses, raise JumpError. Any remaining
                    // target is dispatched through IndirectJump.
                    if ((__c & ~1u) - 0x080B3BE2u < 0x15Au) throw Recomp.JumpError("quorem", 0x080B3D3Au, __c);
                    Recomp.IndirectJump(ctx, __c);
                }
            }
        }
    }
}
